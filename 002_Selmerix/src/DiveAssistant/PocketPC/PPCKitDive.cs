/*
 * Maps one row of KitDive_tab, which links a kit to a dive by their ids, to an object. doLoad
 * reads the row by ID, and doSave inserts a new object or updates an existing one. The SaveSync
 * methods do the same and return a success result.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A piece of kit used on a dive.
	/// </summary>
	public class PPCKitDive : LoadableObject
	{
		protected int mDiveID;
		protected int mKitID;
		protected DateTime mLastUpdated;

		public PPCKitDive()
		{
		}

		/// <summary>
		/// The dive id is set before Construct; if a row with this ID is loaded, its stored DiveID
		/// replaces the given one.
		/// </summary>
		public PPCKitDive(int anID, int aDiveId)
		{
			mDiveID = aDiveId;
			Construct(anID);
		}

		public int DiveID
		{
			get { EnsureLoaded(); return mDiveID; }
			set { isDirty = true; mDiveID = value; }
		}

		public int KitID
		{
			get { EnsureLoaded(); return mKitID; }
			set { isDirty = true; mKitID = value; }
		}

		public DateTime LastUpdated
		{
			get { EnsureLoaded(); return mLastUpdated; }
			set { isDirty = true; mLastUpdated = value; }
		}

		protected override void doLoad()
		{
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT DiveID, KitID, LastUpdated FROM KitDive_tab WHERE ID=" + ID);
			if (reader.Read())
			{
				mDiveID = PPCConnection.getInt(reader, 0);
				mKitID = PPCConnection.getInt(reader, 1);
				mLastUpdated = PPCConnection.getDate(reader, 2);
			}
			reader.Close();
		}

		protected override void doSave()
		{
			if (isNewObject)
				InsertKitDive();
			else
				UpdateKitDive();
		}

		private bool InsertKitDive()
		{
			bool ret = true;
			try
			{
				// VALUES is positional with no column list, so the table's columns must be in the
				// order ID, DiveID, KitID, LastUpdated.
				PPCConnection.RunStatement("INSERT INTO KitDive_tab VALUES(" + ID + ", " + mDiveID + ", " + mKitID + ", '" +
					Connection.DateString(mLastUpdated) + "')");
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCKitDive", "InsertKitDive", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		private bool UpdateKitDive()
		{
			bool ret = true;
			try
			{
				PPCConnection.RunStatement("UPDATE KitDive_tab SET DiveID=" + mDiveID + ", KitID=" + mKitID +
					", LastUpdated='" + Connection.DateString(mLastUpdated) + "' WHERE ID=" + ID);
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCKitDive", "UpdateKitDive", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		public bool SaveSyncNew()
		{
			return InsertKitDive();
		}

		/// <summary>
		/// Inserts when no row has this ID and updates otherwise, so a record seen for the first
		/// time and one already stored take the same call.
		/// </summary>
		public bool SaveSyncUpdate()
		{
			int count = 0;
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT COUNT(ID) FROM KitDive_tab WHERE ID=" + ID);
			if (reader.Read())
				count = reader.GetInt32(0);
			reader.Close();

			if (count == 0)
				return InsertKitDive();
			else
				return UpdateKitDive();
		}
	}
}
