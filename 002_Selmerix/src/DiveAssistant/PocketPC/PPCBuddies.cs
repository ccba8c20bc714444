/*
 * Loads and deletes the buddy rows of one diver in BuddyList_tab, and hands out new buddy ids from
 * a static counter shared by all instances. LoadMaxId seeds the counter from the largest stored
 * id, and getNextId then returns ids above it.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The dive buddies of a diver.
	/// </summary>
	public class PPCBuddies : Buddies
	{
		protected static int maxId = 0;

		public static int getNextId()
		{
			maxId++;
			return maxId;
		}

		public static void LoadMaxId()
		{
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT Max(id) FROM BuddyList_tab");
			try
			{
				reader.Read();
				// An empty table makes MAX return NULL, so the counter is set to 0 and the next id
				// handed out is 1.
				if (reader.IsDBNull(0))
					maxId = 0;
				else
					maxId = (int)reader.GetInt64(0);
			}
			catch (Exception e)
			{
				Log.WriteLog("PPCBuddies", "LoadMaxId", e.ToString());
			}
			finally
			{
				reader.Close();
			}
		}

		public PPCBuddies(int aDiverId)
		{
			TableName = "BuddyList_tab";
			IdColumnName = "id";
			OrderByColumnName = "LastName";
			restricted = true;
			RestrictionColumnName = "DiverId";
			RestrictionValue = aDiverId;
			Construct(aDiverId);
		}

		protected override LoadableObject CreateNewObject(int anId)
		{
			return new PPCBuddy(anId, ID);
		}

		public void DeleteBuddy(int buddyId)
		{
			Buddy item = getIDBuddy(buddyId);
			if (item != null)
				Remove(item);
			try
			{
				PPCConnection.RunStatement("DELETE FROM BuddyList_tab WHERE id=" + buddyId);
				// The id is recorded in Delete_tab with the type 'Buddy' even when no buddy with
				// that id was in memory.
				PPCConnection.RunStatement("INSERT INTO Delete_tab VALUES('Buddy', " + buddyId + ")");
			}
			catch (Exception e)
			{
				Log.WriteLog("PPCBuddies", "DeleteBuddy", e.ToString());
			}
		}
	}
}
