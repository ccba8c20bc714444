/*
 * Lists the kit records of one dive from KitDive_tab and hands out new row IDs for that table. The
 * constructor sets the base list to filter rows by DiveID and order them by ID. CreateNewObject
 * builds each PPCKitDive with the list's ID, and the lookups call EnsureLoaded before scanning
 * sList.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The kit used on a dive.
	/// </summary>
	public class PPCKitsDive : LoadableObjectList
	{
		/// <summary>
		/// -1 means the maximum has not been read yet, so the first getNextId loads it. With a
		/// largest ID of 7, the next calls return 8 and then 9. An empty table gives 0, so the
		/// first ID is 1.
		/// </summary>
		protected static int maxId = -1;

		public static void LoadMaxId()
		{
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT Max(ID) FROM KitDive_tab");
			try
			{
				reader.Read();
				if (reader.IsDBNull(0))
					maxId = 0;
				else
					maxId = (int)reader.GetInt64(0);
			}
			finally
			{
				reader.Close();
			}
		}

		public static int getNextId()
		{
			if (maxId == -1)
			{
				LoadMaxId();
			}
			maxId++;
			return maxId;
		}

		public PPCKitsDive(int aDiveId)
		{
			TableName = "KitDive_tab";
			IdColumnName = "ID";
			OrderByColumnName = "ID";
			restricted = true;
			RestrictionColumnName = "DiveID";
			RestrictionValue = aDiveId;
			Construct(aDiveId);
		}

		protected override LoadableObject CreateNewObject(int anId)
		{
			return new PPCKitDive(anId, ID);
		}

		public PPCKitDive getKitDive(int i)
		{
			EnsureLoaded();
			return (PPCKitDive)sList[i];
		}

		public PPCKitDive getKitDiveByKitID(int kitId)
		{
			EnsureLoaded();
			for (int i = 0; i < sList.Count; i++)
			{
				PPCKitDive kitDive = (PPCKitDive)sList[i];
				if (kitDive.KitID == kitId)
					return kitDive;
			}
			return null;
		}

		/// <summary>
		/// Deletes the dive's rows; the items stay in the list, marked new, to be saved again
		/// </summary>
		public void DeleteDiveKits(int diveId)
		{
			EnsureLoaded();
			// If either statement throws, the catch only logs it, and the loop below still runs
			// over every item.
			try
			{
				PPCConnection.RunStatement("DELETE FROM KitDive_tab WHERE DiveID=" + diveId);
				PPCConnection.RunStatement("INSERT INTO Delete_tab VALUES('DiveKit', " + diveId + ")");
			}
			catch (Exception e)
			{
				Log.WriteLog("PPCKitsDive", "DeleteDiveKits", e.ToString());
			}
			for (int i = 0; i < sList.Count; i++)
			{
				PPCKitDive kitDive = (PPCKitDive)sList[i];
				kitDive.ProvideID(kitDive.ID, true);
			}
		}
	}
}
