/*
 * Holds one row of BuddyList_tab, read lazily and written back as an insert or an update. Getters
 * call EnsureLoaded before returning a field, while setters only mark the object dirty, and doSave
 * picks the statement by isNewObject. SaveSyncNew and SaveSyncUpdate write directly and report
 * success as a bool; SaveSyncUpdate first checks whether the row exists.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A dive buddy of a diver.
	/// </summary>
	public class PPCBuddy : Buddy
	{
		protected int mDiverId;
		protected string mOrganisation;
		protected string mQualification;
		protected string mMembershipNumber;
		protected DateTime mLastUpdated;

		public PPCBuddy(int anID, int aDiverId)
		{
			mDiverId = aDiverId;
			Construct(anID);
		}

		public int DiverId
		{
			get { EnsureLoaded(); return mDiverId; }
			set { isDirty = true; mDiverId = value; }
		}

		public string Organisation
		{
			get { EnsureLoaded(); return mOrganisation; }
			set { isDirty = true; mOrganisation = value; }
		}

		public string Qualification
		{
			get { EnsureLoaded(); return mQualification; }
			set { isDirty = true; mQualification = value; }
		}

		public string MembershipNumber
		{
			get { EnsureLoaded(); return mMembershipNumber; }
			set { isDirty = true; mMembershipNumber = value; }
		}

		public DateTime LastUpdated
		{
			get { EnsureLoaded(); return mLastUpdated; }
			set { isDirty = true; mLastUpdated = value; }
		}

		protected override void doLoad()
		{
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT DiverId, FirstName, LastName, Organisation, Qualification, " +
				"MembershipNumber, LastUpdate FROM BuddyList_tab WHERE id=" + ID);
			// If no row has this id, the fields keep their current values. NULL columns become an
			// empty string, 0 or DateTime.MinValue through the PPCConnection getters.
			if (reader.Read())
			{
				mDiverId = PPCConnection.getInt(reader, 0);
				m_FirstName = PPCConnection.getString(reader, 1);
				m_LastName = PPCConnection.getString(reader, 2);
				mOrganisation = PPCConnection.getString(reader, 3);
				mQualification = PPCConnection.getString(reader, 4);
				mMembershipNumber = PPCConnection.getString(reader, 5);
				mLastUpdated = PPCConnection.getDate(reader, 6);
			}
			reader.Close();
		}

		protected override void doSave()
		{
			if (isNewObject)
				InsertBuddy();
			else
				UpdateBuddy();
		}

		private bool InsertBuddy()
		{
			bool ret = true;
			try
			{
				// Values are given by position, so their order must match the BuddyList_tab
				// columns in PPCConnection: id, DiverId, FirstName, LastName, Organisation,
				// Qualification, MembershipNumber, LastUpdate.
				PPCConnection.RunStatement("INSERT INTO BuddyList_tab VALUES(" +
					ID + ", " +
					mDiverId + ", '" +
					Connection.SQLFix(m_FirstName) + "', '" +
					Connection.SQLFix(m_LastName) + "', '" +
					Connection.SQLFix(mOrganisation) + "', '" +
					Connection.SQLFix(mQualification) + "', '" +
					Connection.SQLFix(mMembershipNumber) + "', '" +
					Connection.DateString(mLastUpdated) + "')");
			}
			catch (Exception e)
			{
				// Failures are logged and returned as false, not thrown.
				ret = false;
				Log.WriteLog("PPCBuddy", "InsertBuddy", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		private bool UpdateBuddy()
		{
			bool ret = true;
			try
			{
				PPCConnection.RunStatement("UPDATE BuddyList_tab SET DiverId=" + mDiverId +
					", FirstName='" + Connection.SQLFix(m_FirstName) +
					"', LastName='" + Connection.SQLFix(m_LastName) +
					"', Organisation='" + Connection.SQLFix(mOrganisation) +
					"', Qualification='" + Connection.SQLFix(mQualification) +
					"', MembershipNumber='" + Connection.SQLFix(mMembershipNumber) +
					"', LastUpdate='" + Connection.DateString(mLastUpdated) +
					"' WHERE id=" + ID);
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCBuddy", "UpdateBuddy", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		public bool SaveSyncNew()
		{
			return InsertBuddy();
		}

		public bool SaveSyncUpdate()
		{
			int count = 0;
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT COUNT(id) FROM BuddyList_tab WHERE id=" + ID);
			if (reader.Read())
				count = reader.GetInt32(0);
			reader.Close();

			// Inserts when no row has this id and updates otherwise, so the same call serves rows
			// new to this database and rows already in it.
			if (count == 0)
				return InsertBuddy();
			else
				return UpdateBuddy();
		}
	}
}
