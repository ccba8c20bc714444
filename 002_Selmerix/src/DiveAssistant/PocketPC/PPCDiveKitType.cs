/*
 * Loads and saves one dive-kit record in DiveKit_tab, extending DiveKit with the owning diver's id
 * and a lazily built service history. doLoad reads a single row by KitId into the inherited
 * fields. doSave picks insert or update from isNewObject, while SaveSyncUpdate decides by counting
 * rows with the same KitId. The insert and update statements are built as strings, with SQLFix on
 * text fields and DateString on dates.
 */
using System;
using System.Data.SqlServerCe;


namespace Selmerix.DiveAssistant.PocketPC
{
	public class PPCDiveKit : DiveKit
	{
        protected int mDiverID;
        protected PPCKitServiceHistories pServiceHistories;

        public PPCDiveKit()
		{}

		public PPCDiveKit(int KitId)
		{
			Construct(KitId);
		}

        public int DiverID
        {
            get { EnsureLoaded(); return mDiverID; }
            set { isDirty = true; mDiverID = value; }
        }

        public PPCKitServiceHistories KitServiceHistories()
        {
            // Built on the first call from the current ID and reused afterwards, so a later ID
            // change does not rebuild it.
            if (pServiceHistories == null)
                pServiceHistories = new PPCKitServiceHistories(ID);
            return pServiceHistories;
        }

        protected override void CompleteConstruction()
		{
			base.CompleteConstruction();

		}


        protected override void doLoad()
        {
            SqlCeConnection logConn = PPCConnection.getLogConnection();
            string query = "SELECT Type, Brand, ServiceDate, Model, SerialNo, Description, PurchaseDate, LastUpdate "
                + "FROM DiveKit_tab WHERE KitId=" + ID;

            SqlCeCommand command = logConn.CreateCommand();
            command.CommandText = query;
            SqlCeDataReader rdr = command.ExecuteReader();
            // If no row matches, the fields keep their previous values; mDiverID is not read by
            // this query.
            if (rdr.Read())
            {
                mType = PPCConnection.getString(rdr, 0);
                mBrand = PPCConnection.getString(rdr, 1);
                mServiceDate = PPCConnection.getDate(rdr, 2);
                mModel = PPCConnection.getString(rdr, 3);
                mSerialNo = PPCConnection.getString(rdr, 4);
                mDescription = PPCConnection.getString(rdr, 5);
                mPurchaseDate = PPCConnection.getDate(rdr, 6);
                mLastUpdated = PPCConnection.getDate(rdr, 7);
            }
            rdr.Close();
        } 

        protected override void doSave()
        {
            // Return values are dropped, so failures surface only as console output.
            if (isNewObject)
            {
                InsertDiveKit();
            }
            else
            {
                UpdateDiveKit();
            }
        }

        private bool InsertDiveKit()
        {
            bool retVal = true;
            string stmt;
            SqlCeCommand command;
            SqlCeConnection logConn = PPCConnection.getLogConnection();
            try
            {
                // Uses positional VALUES in the order id, diver id, type, brand, service date,
                // model, serial number, description, purchase date, last update, so it must match
                // the column order of DiveKit_tab. LastUpdated is read through its property, which
                // calls EnsureLoaded.
                stmt = "INSERT INTO DiveKit_tab VALUES("
                            + ID.ToString() + ", "
                            + mDiverID.ToString() + ", '"
                            + Connection.SQLFix(mType) + "', '"
                            + Connection.SQLFix(mBrand) + "', '"
                            + Connection.DateString(mServiceDate) + "', '"
                            + Connection.SQLFix(mModel) + "', '"
                            + Connection.SQLFix(mSerialNo) + "', '"
                            + Connection.SQLFix(mDescription) + "', '"
                            + Connection.DateString(mPurchaseDate) + "', '"
                            + Connection.DateString(LastUpdated) + "')";


                command = logConn.CreateCommand();
                command.CommandText = stmt;
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                retVal = false;
                Console.WriteLine("Error: {0}", e.ToString());
            }
            return retVal;
        }

        private bool UpdateDiveKit()
        {
            // Updates type, brand, service date, model, serial number, description and last
            // update; diver id and purchase date are written only by the insert.
            string stmt = "UPDATE DiveKit_tab SET Type='" + Connection.SQLFix(mType) + "', ";
            stmt += " Brand='" + Connection.SQLFix(mBrand) + "', ";
            stmt += " ServiceDate='" + Connection.DateString(mServiceDate) + "', ";
            stmt += " Model='" + Connection.SQLFix(mModel) + "', ";
            stmt += " SerialNo='" + Connection.SQLFix(mSerialNo) + "', ";
            stmt += " Description='" + Connection.SQLFix(mDescription) + "', ";

            stmt += "LastUpdate='" + Connection.DateString(LastUpdated) + "' ";
            stmt += "WHERE KitId=" + ID.ToString();

            bool retVal = true;
            SqlCeCommand command;
            SqlCeConnection logConn = PPCConnection.getLogConnection();
            try
            {
                command = logConn.CreateCommand();
                command.CommandText = stmt;
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                retVal = false;
                Console.WriteLine("Error: {0}", e.ToString());
            }

            // The connection from getLogConnection is closed after the update, whether or not the
            // update succeeded.
            logConn.Close();
            return retVal;
        }

        public bool SaveSyncNew()
        {
            return InsertDiveKit();
        }

        public bool SaveSyncUpdate()
        {
            int count = 0;
            // There is no try here, so a failing count query throws to the caller; a count of 0
            // means insert, and any other count means update.
            SqlCeDataReader rdr = PPCConnection.RunQuery("SELECT COUNT(KitId) FROM DiveKit_tab WHERE KitId=" + ID);
            if (rdr.Read())
            {
                count = rdr.GetInt32(0);
            }
            rdr.Close();

            if (count == 0)
                return InsertDiveKit();
            else
                return UpdateDiveKit();
        }
	}
}
