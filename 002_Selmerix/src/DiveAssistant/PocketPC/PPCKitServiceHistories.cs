/*
 * Loads and deletes the service history entries of one kit in DiveKitServiceHistory_tab. It also
 * hands out new ServiceId values from a static counter shared by all instances.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class PPCKitServiceHistories : KitServiceHistories
	{
		protected static int maxId;

		/// <summary>
		/// This counter is not seeded on its own: LoadMaxId must run first, or numbering starts
		/// from whatever maxId already holds, which is 0 at first. After LoadMaxId reads a maximum
		/// of 41, the next call returns 42.
		/// </summary>
		public static int getNextId()
		{
			maxId++;
			return maxId;
		}

		public static void LoadMaxId()
		{
			string SQL;
			SqlCeDataReader dbMax;

			SQL = "SELECT Max(ServiceId) ";
			SQL = SQL + "FROM DiveKitServiceHistory_tab";
 
			dbMax = PPCConnection.RunQuery(SQL);
			try
			{
				dbMax.Read();
				// An empty table gives a NULL maximum, so numbering restarts at 0 and the first id
				// handed out is 1.
				if (dbMax.IsDBNull(0))
				{
					maxId = 0;
				}
				else
				{
					maxId = (int)dbMax.GetInt64(0);
				}
			}
			catch (Exception e) 
			{
				Log.WriteLog("PPCKitServiceHistories", "LoadMaxId", e.ToString());
			}
			finally
			{
				dbMax.Close();
			}

		}

		public PPCKitServiceHistories()
		{
		}

		public PPCKitServiceHistories( int kitId )
		{
			// The table, key, ordering and kit restriction are all set before base.Construct, so
			// the base class already has them when it runs.
			base.TableName = "DiveKitServiceHistory_tab";
			base.IdColumnName = "ServiceId";
			base.OrderByColumnName = "ServiceId";

			base.restricted = true;
			base.RestrictionColumnName = "KitId";
			base.RestrictionValue = kitId;
			base.Construct( kitId );
		}

		protected override LoadableObject CreateNewObject( int anId )
		{
			return new PPCKitServiceHistory( anId, this.ID );
		}

		/// <summary>
		/// Drops the first in-memory entry with this id, then deletes the row and records the id
		/// under 'KitHistory' in Delete_tab. The database steps run even when no entry was found in
		/// memory, and a failed delete skips the Delete_tab insert.
		/// </summary>
		public void DeleteServiceHistory( int serviceId )
		{
			int i;
			string SQL;
			KitServiceHistory aServiceHistory = null;
			bool found = false;
			for (i = 0; !found && i < this.Count; i++)
			{
				aServiceHistory = this.getHistory( i );
				if (aServiceHistory.ID == serviceId)
				{
					this.Remove( aServiceHistory );
					aServiceHistory = null;
					found = true;
				}
			}

			try
			{
				SQL = "DELETE FROM DiveKitServiceHistory_tab WHERE ServiceId=" + serviceId;
				PPCConnection.RunStatement( SQL );

				SQL = "INSERT INTO Delete_tab VALUES('KitHistory', " + serviceId + ")";
				PPCConnection.RunStatement( SQL );
			}
			catch(Exception e)
			{
				Log.WriteLog("PPCKitServiceHistories", "DeleteServiceHistory", e.ToString());
				Console.WriteLine("Error: {0}", e.ToString());
			}
		}

	}
}
