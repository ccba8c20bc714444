/*
 * Holds one diver qualification row of DiverQualification_tab, keyed by qualificationId. The row
 * covers its awarding details, an expiry flag and date, and a last update time. Getters call
 * EnsureLoaded before returning a field, and setters mark the object dirty. doLoad and doSave
 * override the base hooks to read the row and to insert or update it, depending on isNewObject.
 * SaveSyncNew and SaveSyncUpdate write the same values directly; the latter chooses insert or
 * update by whether the row already exists.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A qualification (certificate) of a diver.
	/// </summary>
	public class PPCQualification : Qualification
	{
		protected int mDiverId;
		protected string mOrganisation;
		protected string mQualificationName;
		protected DateTime mQualificationDate;
		protected string mQualificationNo;
		protected string mInstructor;
		protected string mDiveCentre;
		protected string mComments;
		/// <summary>
		/// Stored as an integer through Bool2Int and read back with getBool.
		/// </summary>
		protected bool mExpires;
		protected DateTime mExpiryDate;
		protected DateTime mLastUpdated;

		public PPCQualification()
		{
		}

		/// <summary>
		/// The diver id is set before Construct runs. If a row is loaded, its DiverId replaces it.
		/// </summary>
		public PPCQualification(int anID, int aDiverId)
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

		public string QualificationName
		{
			get { EnsureLoaded(); return mQualificationName; }
			set { isDirty = true; mQualificationName = value; }
		}

		public DateTime QualificationDate
		{
			get { EnsureLoaded(); return mQualificationDate; }
			set { isDirty = true; mQualificationDate = value; }
		}

		public string QualificationNo
		{
			get { EnsureLoaded(); return mQualificationNo; }
			set { isDirty = true; mQualificationNo = value; }
		}

		public string Instructor
		{
			get { EnsureLoaded(); return mInstructor; }
			set { isDirty = true; mInstructor = value; }
		}

		public string DiveCentre
		{
			get { EnsureLoaded(); return mDiveCentre; }
			set { isDirty = true; mDiveCentre = value; }
		}

		public string Comments
		{
			get { EnsureLoaded(); return mComments; }
			set { isDirty = true; mComments = value; }
		}

		public bool Expires
		{
			get { EnsureLoaded(); return mExpires; }
			set { isDirty = true; mExpires = value; }
		}

		public DateTime ExpiryDate
		{
			get { EnsureLoaded(); return mExpiryDate; }
			set { isDirty = true; mExpiryDate = value; }
		}

		public DateTime LastUpdated
		{
			get { EnsureLoaded(); return mLastUpdated; }
			set { isDirty = true; mLastUpdated = value; }
		}

		protected override void doLoad()
		{
			// Column names differ from field names here: Qualification fills mQualificationName,
			// and QualifyingDate fills mQualificationDate. Values are read by positions 0 to 10,
			// so the SELECT order and the indexes below must change together. With no row, the
			// fields keep their current values.
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT DiverId, Organisation, Qualification, QualifyingDate, QualificationNo, " +
				"Instructor, DiveCentre, Comments, Expires, ExpiryDate, LastUpdated FROM DiverQualification_tab WHERE qualificationId=" + ID);
			if (reader.Read())
			{
				mDiverId = PPCConnection.getInt(reader, 0);
				mOrganisation = PPCConnection.getString(reader, 1);
				mQualificationName = PPCConnection.getString(reader, 2);
				mQualificationDate = PPCConnection.getDate(reader, 3);
				mQualificationNo = PPCConnection.getString(reader, 4);
				mInstructor = PPCConnection.getString(reader, 5);
				mDiveCentre = PPCConnection.getString(reader, 6);
				mComments = PPCConnection.getString(reader, 7);
				mExpires = PPCConnection.getBool(reader, 8);
				mExpiryDate = PPCConnection.getDate(reader, 9);
				mLastUpdated = PPCConnection.getDate(reader, 10);
			}
			reader.Close();
		}

		protected override void doSave()
		{
			if (isNewObject)
				InsertQualification();
			else
				UpdateQualification();
		}

		private bool InsertQualification()
		{
			bool ret = true;
			try
			{
				// There is no column list, so the twelve values follow the table's column order.
				// Text goes through SQLFix inside quotes and dates through DateString inside
				// quotes. Expires is written unquoted as the Bool2Int result.
				PPCConnection.RunStatement("INSERT INTO DiverQualification_tab VALUES(" +
					ID + ", " +
					mDiverId + ", '" +
					Connection.SQLFix(mOrganisation) + "', '" +
					Connection.SQLFix(mQualificationName) + "', '" +
					Connection.DateString(mQualificationDate) + "', '" +
					Connection.SQLFix(mQualificationNo) + "', '" +
					Connection.SQLFix(mInstructor) + "', '" +
					Connection.SQLFix(mDiveCentre) + "', '" +
					Connection.SQLFix(mComments) + "', " +
					PPCConnection.Bool2Int(mExpires) + ", '" +
					Connection.DateString(mExpiryDate) + "', '" +
					Connection.DateString(mLastUpdated) + "')");
			}
			catch (Exception e)
			{
				// Any exception is logged with the ID and becomes a false result.
				ret = false;
				Log.WriteLog("PPCQualification", "InsertQualification", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		private bool UpdateQualification()
		{
			bool ret = true;
			try
			{
				// Every column is set, including DiverId, so an update also moves the record to
				// another diver if DiverId was changed.
				PPCConnection.RunStatement("UPDATE DiverQualification_tab SET DiverId=" + mDiverId +
					", Organisation='" + Connection.SQLFix(mOrganisation) +
					"', Qualification='" + Connection.SQLFix(mQualificationName) +
					"', QualifyingDate='" + Connection.DateString(mQualificationDate) +
					"', QualificationNo='" + Connection.SQLFix(mQualificationNo) +
					"', Instructor='" + Connection.SQLFix(mInstructor) +
					"', DiveCentre='" + Connection.SQLFix(mDiveCentre) +
					"', Comments='" + Connection.SQLFix(mComments) +
					"', Expires=" + PPCConnection.Bool2Int(mExpires) +
					", ExpiryDate='" + Connection.DateString(mExpiryDate) +
					"', LastUpdated='" + Connection.DateString(mLastUpdated) +
					"' WHERE qualificationId=" + ID);
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCQualification", "UpdateQualification", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		/// <summary>
		/// Writes the record as a new row without checking whether one already exists.
		/// </summary>
		public bool SaveSyncNew()
		{
			return InsertQualification();
		}

		public bool SaveSyncUpdate()
		{
			int count = 0;
			// Chooses the write by whether the row exists. When no row has this qualificationId
			// the record is inserted, otherwise it is updated, regardless of isNewObject.
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT COUNT(qualificationId) FROM DiverQualification_tab WHERE qualificationId=" + ID);
			if (reader.Read())
				count = reader.GetInt32(0);
			reader.Close();

			if (count == 0)
				return InsertQualification();
			else
				return UpdateQualification();
		}
	}
}
