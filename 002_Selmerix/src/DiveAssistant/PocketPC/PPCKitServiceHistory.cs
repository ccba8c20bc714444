/*
 * Keeps one kit service record in the local SQL Server CE table DiveKitServiceHistory_tab, keyed
 * by ServiceId. Property getters call EnsureLoaded before returning a field, and setters set
 * isDirty. doLoad and doSave override the base hooks: one reads the row by ID, the other writes it
 * as an INSERT or an UPDATE, chosen by isNewObject. SaveSyncNew and SaveSyncUpdate write the same
 * fields outside that flow; the first always inserts, and the second checks whether the row exists
 * and then inserts or updates.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A service of a piece of a diver's kit.
	/// </summary>
	public class PPCKitServiceHistory : KitServiceHistory
	{
		protected int mKitId;
		protected DateTime mServiceDate;
		protected string mServicer;
		protected string mServiceDetails;
		protected DateTime mLastUpdated;

		/// <summary>
		/// The kit id is stored before Construct(anID) runs. If doLoad later finds the row, it
		/// replaces this value with the stored KitId.
		/// </summary>
		public PPCKitServiceHistory(int anID, int aKitId)
		{
			mKitId = aKitId;
			Construct(anID);
		}

		public int KitId
		{
			get { EnsureLoaded(); return mKitId; }
			set { isDirty = true; mKitId = value; }
		}

		public DateTime ServiceDate
		{
			get { EnsureLoaded(); return mServiceDate; }
			set { isDirty = true; mServiceDate = value; }
		}

		public string Servicer
		{
			get { EnsureLoaded(); return mServicer; }
			set { isDirty = true; mServicer = value; }
		}

		public string ServiceDetails
		{
			get { EnsureLoaded(); return mServiceDetails; }
			set { isDirty = true; mServiceDetails = value; }
		}

		public DateTime LastUpdated
		{
			get { EnsureLoaded(); return mLastUpdated; }
			set { isDirty = true; mLastUpdated = value; }
		}

		protected override void doLoad()
		{
			// Columns are read back by position, so the SELECT order must match the indexes passed
			// to getInt, getDate and getString below. The LastUpdate column fills mLastUpdated. If
			// no row has this ServiceId, the fields keep their current values.
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT KitId, ServiceDate, Servicer, ServiceDetails, LastUpdate " +
				"FROM DiveKitServiceHistory_tab WHERE ServiceId=" + ID);
			if (reader.Read())
			{
				mKitId = PPCConnection.getInt(reader, 0);
				mServiceDate = PPCConnection.getDate(reader, 1);
				mServicer = PPCConnection.getString(reader, 2);
				mServiceDetails = PPCConnection.getString(reader, 3);
				mLastUpdated = PPCConnection.getDate(reader, 4);
			}
			reader.Close();
		}

		protected override void doSave()
		{
			if (isNewObject)
				InsertHistory();
			else
				UpdateHistory();
		}

		private bool InsertHistory()
		{
			bool ret = true;
			try
			{
				// There is no column list, so the six values must follow the table's own column
				// order. Strings are passed through SQLFix and dates through DateString before
				// they are quoted.
				PPCConnection.RunStatement("INSERT INTO DiveKitServiceHistory_tab VALUES(" +
					ID + ", " +
					mKitId + ", '" +
					Connection.DateString(mServiceDate) + "', '" +
					Connection.SQLFix(mServicer) + "', '" +
					Connection.SQLFix(mServiceDetails) + "', '" +
					Connection.DateString(mLastUpdated) + "')");
			}
			catch (Exception e)
			{
				// A failing statement is logged with the ID and reported as false instead of being
				// thrown.
				ret = false;
				Log.WriteLog("PPCKitServiceHistory", "InsertHistory", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		private bool UpdateHistory()
		{
			bool ret = true;
			try
			{
				PPCConnection.RunStatement("UPDATE DiveKitServiceHistory_tab SET KitId=" + mKitId +
					", ServiceDate='" + Connection.DateString(mServiceDate) +
					"', Servicer='" + Connection.SQLFix(mServicer) +
					"', ServiceDetails='" + Connection.SQLFix(mServiceDetails) +
					"', LastUpdate='" + Connection.DateString(mLastUpdated) +
					"' WHERE ServiceId=" + ID);
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCKitServiceHistory", "UpdateHistory", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		public bool SaveSyncNew()
		{
			return InsertHistory();
		}

		/// <summary>
		/// Chooses the write by whether the row exists. A COUNT of 0 for this ServiceId leads to
		/// InsertHistory, and any other count to UpdateHistory, whatever isNewObject holds.
		/// </summary>
		public bool SaveSyncUpdate()
		{
			int count = 0;
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT COUNT(ServiceId) FROM DiveKitServiceHistory_tab WHERE ServiceId=" + ID);
			if (reader.Read())
				count = reader.GetInt32(0);
			reader.Close();

			if (count == 0)
				return InsertHistory();
			else
				return UpdateHistory();
		}
	}
}
