/*
 * Lists the kit of one diver from DiveKit_tab, filtered by DiverId and sorted by Type, with a
 * static id counter that LoadMaxId seeds from Max(KitId). Items are found by position or by id,
 * and deletion updates both the list and the table.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The dive kit of a diver.
	/// </summary>
	public class PPCDiveKits : LoadableObjectList
	{
		protected static int maxId = 0;

		public static int getNextId()
		{
			maxId++;
			return maxId;
		}

		public static void LoadMaxId()
		{
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT Max(KitId) FROM DiveKit_tab");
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
				Log.WriteLog("PPCDiveKits", "LoadMaxId", e.ToString());
			}
			finally
			{
				reader.Close();
			}
		}

		public PPCDiveKits(int aDiverId)
		{
			TableName = "DiveKit_tab";
			IdColumnName = "KitId";
			OrderByColumnName = "Type";
			restricted = true;
			RestrictionColumnName = "DiverId";
			RestrictionValue = aDiverId;
			Construct(aDiverId);
		}

		protected override LoadableObject CreateNewObject(int anId)
		{
			return new PPCDiveKit(anId);
		}

		public PPCDiveKit getDiveKit(int i)
		{
			EnsureLoaded();
			return (PPCDiveKit)sList[i];
		}

		/// <summary>
		/// Searches the loaded items one by one and returns null when no kit has that id.
		/// </summary>
		public PPCDiveKit getIDDiveKit(int id)
		{
			EnsureLoaded();
			for (int i = 0; i < sList.Count; i++)
			{
				PPCDiveKit kit = (PPCDiveKit)sList[i];
				if (kit.ID == id)
					return kit;
			}
			return null;
		}

		public void DeleteDiveKit(int kitId)
		{
			PPCDiveKit item = getIDDiveKit(kitId);
			if (item != null)
				Remove(item);
			// The row is deleted and recorded in Delete_tab even when the kit was not in the list.
			// If the DELETE throws, the Delete_tab insert is skipped and only a log entry remains.
			try
			{
				PPCConnection.RunStatement("DELETE FROM DiveKit_tab WHERE KitId=" + kitId);
				PPCConnection.RunStatement("INSERT INTO Delete_tab VALUES('Kit', " + kitId + ")");
			}
			catch (Exception e)
			{
				Log.WriteLog("PPCDiveKits", "DeleteDiveKit", e.ToString());
			}
		}
	}
}
