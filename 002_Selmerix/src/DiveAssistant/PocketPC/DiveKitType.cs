/*
 * Reads and writes one dive-kit type name in KitTypes_tab, keyed by the inherited ID. Loading
 * fetches the KitType column for that id, and saving inserts or updates depending on isNewObject.
 * The two SaveSync methods offer a direct insert, or an insert-or-update chosen by whether a row
 * with the id already exists. Database errors are caught, logged and written to the console rather
 * than thrown.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
    public class DiveKitType : LoadableObject
    {
        protected string m_Type;
        protected int m_Id;
        public DiveKitType()
        {}

        public DiveKitType(int anID)
		{
			Construct(anID);
		}

		public string Type
		{
			get {EnsureLoaded(); return m_Type;}
			set {isDirty = true; m_Type = value;}
		}
        // load the data from database
        protected override void doLoad()
        {
            base.doLoad();
            LoadType();
        }
        // load the data from database
        private void LoadType()
        {
            string query = "SELECT KitType FROM KitTypes_tab WHERE id=" + ID;
            try
            {
                SqlCeDataReader rdr = PPCConnection.RunQuery(query);

                // If no row matches the id, m_Type keeps whatever value it had before the load.
                if (rdr.Read())
                {
                    m_Type = PPCConnection.getString(rdr, 0);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog("DiveKitType", "LoadType", e.ToString());
                Console.WriteLine("Error: {0}", e.ToString());
            }
        }

        protected override void doSave()
        {
            if (isNewObject)
            {
                // The bool result of either call is discarded, so a failed save shows only in the
                // log and console output.
                InsertKitType();
            }
            else
            {
                UpdateKitType();
            }
        }

        private bool InsertKitType()
        {
            bool retVal = true;

            // Uses positional VALUES (id, type), so the statement depends on the table having
            // exactly these two columns in this order; SQLFix is applied to the name before it is
            // quoted.
            string stmt = "INSERT INTO KitTypes_tab VALUES("
                            + ID.ToString() + ", '"
                            + Connection.SQLFix(m_Type) + "')";

            SqlCeConnection logConn = PPCConnection.getLogConnection();
            try
            {
                SqlCeCommand command = logConn.CreateCommand();
                command.CommandText = stmt;
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                retVal = false;
                // The log entry records the id and the name, while the exception text itself only
                // goes to the console.
                Log.WriteLog("DiveKitType", "InsertKitType", "ID:" + ID + " Type:" + m_Type);
                Console.WriteLine("Error: {0}", e.ToString());
            }

            return retVal;
        }

        private bool UpdateKitType()
        {
            bool retVal = true;

            string stmt = "UPDATE KitTypes_tab SET KitType='"
                            + Connection.SQLFix(m_Type) 
                            +"' WHERE id=" + ID.ToString();
            
            SqlCeConnection logConn = PPCConnection.getLogConnection();
            try
            {
                SqlCeCommand command = logConn.CreateCommand();
                command.CommandText = stmt;
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                retVal = false;
                Log.WriteLog("DiveKitType", "UpdateKitType", "ID:" + ID + " Type:" + m_Type);
                Console.WriteLine("Error: {0}", e.ToString());
            }
            return retVal;
        }

        public bool SaveSyncNew()
        {
            return InsertKitType();
        }

        public bool SaveSyncUpdate()
        {
            int count = 0;
            // If this count query throws, count stays 0 and the method falls through to an insert.
            // Example: an id already present gives count 1 and an UPDATE, and an absent id gives 0
            // and an INSERT.
            string query = "SELECT COUNT(Id) FROM KitTypes_tab WHERE Id=" + ID;
            try
            {
                SqlCeDataReader rdr = PPCConnection.RunQuery(query);

                if (rdr.Read())
                {
                    count = rdr.GetInt32(0);
                }
                rdr.Close();
            }
            catch (Exception e)
            {
                Log.WriteLog("DiveKitType", "SaveSyncUpdate", e.ToString());
                Console.WriteLine("Error: {0}", e.ToString());
            }

            if (count == 0)
            {
                return InsertKitType();
            }
            else
            {
                return UpdateKitType();
            }
        }
    }
}
