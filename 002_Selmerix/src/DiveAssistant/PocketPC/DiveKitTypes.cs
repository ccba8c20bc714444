/*
 * Loads every kit type of KitTypes_tab ordered by KitType, fetched by position through getKitType,
 * and keeps a static id counter that LoadMaxId seeds from the table's largest id.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// All kinds of dive kit.
	/// </summary>
	public class DiveKitTypes : LoadableObjectList
	{
		protected static int maxId = 0;

		public static int getNextId()
		{
			maxId++;
			return maxId;
		}

		public static void LoadMaxId()
		{
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT Max(id) FROM KitTypes_tab");
			try
			{
				reader.Read();
				// A NULL maximum means an empty table; if the query fails, the error is logged and
				// maxId keeps its value.
				if (reader.IsDBNull(0))
					maxId = 0;
				else
					maxId = (int)reader.GetInt64(0);
			}
			catch (Exception e)
			{
				Log.WriteLog("DiveKitTypes", "LoadMaxId", e.ToString());
			}
			finally
			{
				reader.Close();
			}
		}

		public DiveKitTypes()
		{
			TableName = "KitTypes_tab";
			IdColumnName = "id";
			OrderByColumnName = "KitType";
			restricted = false;
			Construct(-1);
		}

		protected override LoadableObject CreateNewObject(int anId)
		{
			return new DiveKitType(anId);
		}

		public DiveKitType getKitType(int i)
		{
			EnsureLoaded();
			return (DiveKitType)sList[i];
		}
	}
}
