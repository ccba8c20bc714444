/*
 * Lists every diver in Divers_tab, sorted by DiverName with no restriction column, and keeps a
 * static id counter that LoadMaxId seeds from Max(DiverId). The current diver is not stored in the
 * database but as a decimal string under CurrentDiver, through PPCRegistry.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// All divers; the current one is kept in the registry.
	/// </summary>
	public class PPCDivers : LoadableObjectList
	{
		protected static int maxId = 0;

		public static int getNextId()
		{
			maxId++;
			return maxId;
		}

		public static void LoadMaxId()
		{
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT Max(DiverId) FROM Divers_tab");
			try
			{
				reader.Read();
				if (reader.IsDBNull(0))
					maxId = 0;
				else
					maxId = (int)reader.GetInt64(0);
			}
			catch (Exception e)
			{
				Log.WriteLog("PPCDivers", "LoadMaxId", e.ToString());
			}
			finally
			{
				reader.Close();
			}
		}

		public PPCDivers(int anID)
		{
			TableName = "Divers_tab";
			IdColumnName = "DiverId";
			OrderByColumnName = "DiverName";
			restricted = false;
			Construct(anID);
		}

		protected override LoadableObject CreateNewObject(int anId)
		{
			return new PPCDiver(anId);
		}

		/// <summary>
		/// Id of the current diver, -1 if none
		/// </summary>
		public int getCurrentDiver()
		{
			// Any exception, from reading the registry or from int.Parse on an absent or
			// non-numeric value, also gives -1.
			try
			{
				return int.Parse(PPCRegistry.getDAValue("CurrentDiver"));
			}
			catch
			{
				return -1;
			}
		}

		public void setCurrentDiver(int diverId)
		{
			PPCRegistry.setDAValue("CurrentDiver", diverId.ToString());
		}

		public PPCDiver getDiver(int i)
		{
			EnsureLoaded();
			return (PPCDiver)sList[i];
		}

		public PPCDiver getIdDiver(int id)
		{
			EnsureLoaded();
			for (int i = 0; i < sList.Count; i++)
			{
				PPCDiver diver = (PPCDiver)sList[i];
				if (diver.ID == id)
					return diver;
			}
			return null;
		}

		/// <summary>
		/// Only adds to the in-memory list; nothing here writes the diver to the database.
		/// </summary>
		public void addDiver(PPCDiver diver)
		{
			Add(diver);
		}

		public void deleteDiver(int diverId)
		{
			PPCDiver diver = getIdDiver(diverId);
			if (diver != null)
				Remove(diver);
			try
			{
				// The diver's Emergency_tab row, keyed by the same DiverId, is removed with it,
				// but only the diver itself is recorded in Delete_tab.
				PPCConnection.RunStatement("DELETE FROM Divers_tab WHERE DiverId=" + diverId);
				PPCConnection.RunStatement("DELETE FROM Emergency_tab WHERE DiverId=" + diverId);
				PPCConnection.RunStatement("INSERT INTO Delete_tab VALUES('Diver', " + diverId + ")");
			}
			catch (Exception e)
			{
				Log.WriteLog("PPCDivers", "deleteDiver", e.ToString());
			}
		}
	}
}
