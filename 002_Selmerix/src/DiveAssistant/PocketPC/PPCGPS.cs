/*
 * Holds GPS coordinates as a LoadableObjectList over GPS_tab and creates PPCGPSCoordinate items
 * through CreateNewObject. New coordinate ids come from a static counter seeded once from the
 * table's largest Id. Coordinates can be looked up by index or id, deleted from both the list and
 * the table, or copied from another PPCGPS under fresh ids.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
    public class PPCGPS : LoadableObjectList
    {
        public PPCGPS()
        {}

        public PPCGPS(int diveId)
		{
			// The table, id column, ordering and a restriction of DiverId to the passed value are
			// all set before Construct runs.
			TableName="GPS_tab";
            IdColumnName="Id";
			OrderByColumnName="Id";
			restricted=true;
			RestrictionColumnName="DiverId";
			RestrictionValue=diveId;
            Construct(diveId);
		}


		protected static int maxId = -1;

		public static int getNextId()
		{
			// Example: a largest Id of 20 gives 21, then 22, without rereading the table.
			if (maxId == -1) LoadMaxId();
			maxId ++;
			return maxId;
		}

        public static void LoadMaxId()
        {
            string query = "SELECT Max(Id) FROM GPS_tab";

            SqlCeDataReader rdr = PPCConnection.RunQuery(query);
            try
            {
                rdr.Read();
                if (rdr.IsDBNull(0))
                {
                    maxId = 0;
                }
                else
                {
                    maxId = (int)rdr.GetInt64(0);
                }
            }
            catch (Exception e)
            {
                // On failure the error is only logged and maxId stays -1, so getNextId then hands
                // out 0.
                Log.WriteLog("PPCGPS", "LoadMaxId", e.ToString());
            }
            finally
            {
                rdr.Close();
            }
        }

		protected override LoadableObject CreateNewObject(int gpsID)
		{
			return new PPCGPSCoordinate(gpsID,ID);
		}

        public void DeleteCoordinate(int gpsID)
        {
            int i;
            PPCGPSCoordinate object2Delete = null;
            bool found = false;
            // Stops after the first match. The database delete and the Delete_tab entry below run
            // even when no coordinate in the list matched.
            for (i = 0; !found && i < this.Count; i++)
            {
                object2Delete = this.getCoordinate(i);
                if (object2Delete.ID == gpsID)
                {
                    this.Remove(object2Delete);
                    object2Delete = null;
                    found = true;
                }
            }

            try
            {
                string statement = "DELETE FROM GPS_tab WHERE Id=" + gpsID.ToString();
                PPCConnection.RunStatement(statement);

                statement = "INSERT INTO Delete_tab VALUES('GPS', " + gpsID + ")";
                PPCConnection.RunStatement(statement);
            }
            catch (Exception e)
            {
                Log.WriteLog("PPCGPS", "DeleteCoordinate", e.ToString());
                Console.WriteLine("Error: {0}", e.ToString());
            }  
        }

        public PPCGPSCoordinate getCoordinate(int i)
        {
            EnsureLoaded();
            return (PPCGPSCoordinate)sList[i];
        }

        public PPCGPSCoordinate getIDCoordinate(int id)
        {
            EnsureLoaded();
            int i;
            PPCGPSCoordinate test = null;
            // Linear search that returns the first coordinate with the id, or null.
            for (i = 0; i < this.Count; i++)
            {
                test = (PPCGPSCoordinate)sList[i];
                if (test.ID == id)
                {
                    return test;
                }
            }
            return null;
        }

        public void Duplicate(PPCGPS origGPS)
        {
            for (int i = 0; i < origGPS.Count; i++)
            {
                PPCGPSCoordinate newCoordinate;
                PPCGPSCoordinate tempCoorinate = origGPS.getCoordinate(i);

                // Each copy gets a new id from getNextId, is saved immediately and is then
                // appended; its LastUpdated is the copy time, not the original's.
                newCoordinate = new PPCGPSCoordinate(-1,this.ID);

                // give the copy a new ID
                newCoordinate.ProvideNewID(getNextId());

                // Update the coordinate with all the values from the original coordinate
                newCoordinate.Latitude = tempCoorinate.Latitude;
                newCoordinate.Longitude = tempCoorinate.Longitude;
                newCoordinate.Comment = tempCoorinate.Comment;
                newCoordinate.GPSTime = tempCoorinate.GPSTime;
                newCoordinate.LastUpdated = DateTime.Now;
                newCoordinate.Save();

                this.Add(newCoordinate);
            }
        }
    }

}
