/*
 * Keeps one dive's tanks in memory and in the GasMixes_tab rows of a SQL CE database. Ids come
 * from a static counter, shared by all instances, that LoadMaxId seeds from the table's highest
 * CylinderId. LoadMaxId should run before getNextId, or new ids restart at 1 and may clash with
 * stored rows. DeleteTank drops a tank from the list and from the table, then logs its id in
 * Delete_tab. Duplicate copies another dive's tanks under fresh ids.
 */
using System.Collections.Generic;
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
    public class PPCTanks : Tanks
    {
        protected static int maxId = 0;

        public static int getNextId()
        {
            // Increment comes first, so after LoadMaxId reads 7 this returns 8.
            maxId++;
            return maxId;
        }

        public static void LoadMaxId()
        {
            string query = "SELECT Max(CylinderId) FROM GasMixes_tab";
            SqlCeDataReader sqldr = PPCConnection.RunQuery(query);
            try
            {
                // An aggregate query yields exactly one row, and its value is NULL when the table
                // is empty, which resets the counter to 0.
                sqldr.Read();
                if (sqldr.IsDBNull(0))
                {
                    maxId = 0;
                }
                else
                {
                    maxId = (int)sqldr.GetInt64(0);
                }
            }
            catch (Exception e)
            {
                // On failure maxId keeps its previous value, and the finally block still closes
                // the reader.
                Log.WriteLog("PPCTanks", "LoadMaxId", e.ToString());
            }
            finally
            {
                sqldr.Close();
            }
        }

        public PPCTanks()
            :base()
        {
        }

        public PPCTanks(int diveId)
        {
            TableName = "GasMixes_tab";
            IdColumnName = "CylinderId";
            OrderByColumnName = "CylinderId";
            restricted = true;
            RestrictionColumnName = "DiveId";
            // Restricts loading to rows whose DiveId matches, so only this dive's tanks are
            // loaded.
            RestrictionValue = diveId;

            Construct(diveId);
        }

        /// <summary>
        /// Creates the tank object with a certain ID
        /// </summary>
        /// <param name="anId">Id of the LoadableObject</param>
        protected override LoadableObject CreateNewObject(int anId)
        {
            return new PPCTank(anId, this.ID);
        }

        public void DeleteTank(int tankId)
        {
            int i;
            string query;
            Tank thisTank = null;
            bool found = false;
            // The found flag ends the loop at the first match, so Remove never disturbs a loop
            // that is still running.
            for (i = 0; !found && i < this.Count; i++)
            {
                thisTank = this.getTank(i);
                if (thisTank.ID == tankId)
                {
                    this.Remove(thisTank);
                    thisTank = null;
                    found = true;
                }
            }
            // These statements run even when no tank in memory had this id.
            try
            {
                // delete tank / gas
                query = "DELETE FROM GasMixes_tab WHERE CylinderId=" + tankId;
                PPCConnection.RunStatement(query);
                // add tank / gas to delete table
                query = "INSERT INTO Delete_tab VALUES('Air', " + tankId + ")";
                PPCConnection.RunStatement(query);
            }
            catch (Exception e)
            {
                Log.WriteLog("PPCTanks", "DeleteTank", e.ToString());
                Console.WriteLine("Error: {0}", e.ToString());
            }
        }

        public void Duplicate(PPCTanks origTanks)
        {
            for (int curTank = 0; curTank < origTanks.Count; curTank++)
            {
                PPCTank aTank = (PPCTank)origTanks.getTank(curTank);
                // Starts at -1, then takes a fresh counter id, and is owned by this dive rather
                // than the source dive.
                PPCTank newTank = new PPCTank(-1, this.ID);
                newTank.ProvideNewID(getNextId());
                newTank.N2 = aTank.N2;
                newTank.O2 = aTank.O2;
                newTank.He = aTank.He;
                newTank.PressureEnd = aTank.PressureEnd;
                newTank.PressureStart = aTank.PressureStart;
                newTank.Size = aTank.Size;
                newTank.LastUpdated = DateTime.Now;
                // Each copy is saved to the table before it joins the list.
                newTank.Save();
                this.Add(newTank);
            }
        }
    }
}
