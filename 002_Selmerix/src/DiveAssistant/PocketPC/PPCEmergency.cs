/*
 * Holds the medical, emergency-contact and insurance details of one diver as a row of
 * Emergency_tab keyed by DiverId. Every getter goes through EnsureLoaded and every setter marks
 * the object dirty. In this class the statements are reached through SaveSyncNew, which inserts,
 * and SaveSyncUpdate, which inserts or updates depending on whether a row for this DiverId exists;
 * both return false and log on failure. Strings pass through Connection.SQLFix and dates through
 * Connection.DateString before they are quoted into the SQL.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Medical, contact and insurance details of a diver; its ID is the diver's.
	/// </summary>
	public class PPCEmergency : LoadableObject
	{
		/// <summary>
		/// The row key: every statement and log entry here uses mDiverId rather than the ID of the
		/// base object.
		/// </summary>
		protected int mDiverId;
		protected string mBloodType;
		protected string mAllergies;
		protected string mCondition;
		protected string mContactName;
		protected string mContactPhone;
		protected string mInsuranceCompany;
		protected string mInsurancePolicy;
		protected string mInsurancePhone;
		protected string mInsuranceContact;
		protected string mInsuranceAddress;
		protected string mInsuranceEmail;
		/// <summary>
		/// Like mLastUpdated, the insurance dates are written as quoted DateString text; a DateTime
		/// that was never set is DateTime.MinValue and goes to DateString with that value.
		/// </summary>
		protected DateTime mInsuranceStart;
		protected DateTime mInsuranceEnd;
		protected string mDANMembership;
		/// <summary>
		/// The cost is kept as text, so it is quoted and passed through SQLFix like the other
		/// strings rather than written as a number.
		/// </summary>
		protected string mInsuranceCost;
		protected string mInsuranceRestrictions;
		protected DateTime mLastUpdated;

		/// <summary>
		/// No id is taken here, so DiverId must be set before a sync save; otherwise the statements
		/// target diver 0, the default int.
		/// </summary>
		public PPCEmergency()
		{
		}

		public int DiverId
		{
			get { EnsureLoaded(); return mDiverId; }
			set { isDirty = true; mDiverId = value; }
		}

		public string BloodType
		{
			get { EnsureLoaded(); return mBloodType; }
			set { isDirty = true; mBloodType = value; }
		}

		public string Allergies
		{
			get { EnsureLoaded(); return mAllergies; }
			set { isDirty = true; mAllergies = value; }
		}

		public string Condition
		{
			get { EnsureLoaded(); return mCondition; }
			set { isDirty = true; mCondition = value; }
		}

		public string ContactName
		{
			get { EnsureLoaded(); return mContactName; }
			set { isDirty = true; mContactName = value; }
		}

		public string ContactPhone
		{
			get { EnsureLoaded(); return mContactPhone; }
			set { isDirty = true; mContactPhone = value; }
		}

		public string InsuranceCompany
		{
			get { EnsureLoaded(); return mInsuranceCompany; }
			set { isDirty = true; mInsuranceCompany = value; }
		}

		public string InsurancePolicy
		{
			get { EnsureLoaded(); return mInsurancePolicy; }
			set { isDirty = true; mInsurancePolicy = value; }
		}

		public string InsurancePhone
		{
			get { EnsureLoaded(); return mInsurancePhone; }
			set { isDirty = true; mInsurancePhone = value; }
		}

		public string InsuranceContact
		{
			get { EnsureLoaded(); return mInsuranceContact; }
			set { isDirty = true; mInsuranceContact = value; }
		}

		public string InsuranceAddress
		{
			get { EnsureLoaded(); return mInsuranceAddress; }
			set { isDirty = true; mInsuranceAddress = value; }
		}

		public string InsuranceEmail
		{
			get { EnsureLoaded(); return mInsuranceEmail; }
			set { isDirty = true; mInsuranceEmail = value; }
		}

		public DateTime InsuranceStart
		{
			get { EnsureLoaded(); return mInsuranceStart; }
			set { isDirty = true; mInsuranceStart = value; }
		}

		public DateTime InsuranceEnd
		{
			get { EnsureLoaded(); return mInsuranceEnd; }
			set { isDirty = true; mInsuranceEnd = value; }
		}

		public string DANMembership
		{
			get { EnsureLoaded(); return mDANMembership; }
			set { isDirty = true; mDANMembership = value; }
		}

		public string InsuranceCost
		{
			get { EnsureLoaded(); return mInsuranceCost; }
			set { isDirty = true; mInsuranceCost = value; }
		}

		public string InsuranceRestrictions
		{
			get { EnsureLoaded(); return mInsuranceRestrictions; }
			set { isDirty = true; mInsuranceRestrictions = value; }
		}

		public DateTime LastUpdated
		{
			get { EnsureLoaded(); return mLastUpdated; }
			set { isDirty = true; mLastUpdated = value; }
		}

		// The columns are read with GetString by the sync, so none is left NULL
		private bool InsertEmergency()
		{
			bool ret = true;
			try
			{
				// No column list is given, so the values must follow the table's column order:
				// DiverId, the three medical fields, contact name and phone, the insurance fields,
				// DANMembership, cost, restrictions and LastUpdated.
				PPCConnection.RunStatement("INSERT INTO Emergency_tab VALUES(" +
					mDiverId + ", '" +
					Connection.SQLFix(mBloodType) + "', '" +
					Connection.SQLFix(mAllergies) + "', '" +
					Connection.SQLFix(mCondition) + "', '" +
					Connection.SQLFix(mContactName) + "', '" +
					Connection.SQLFix(mContactPhone) + "', '" +
					Connection.SQLFix(mInsuranceCompany) + "', '" +
					Connection.SQLFix(mInsurancePolicy) + "', '" +
					Connection.SQLFix(mInsurancePhone) + "', '" +
					Connection.SQLFix(mInsuranceContact) + "', '" +
					Connection.SQLFix(mInsuranceAddress) + "', '" +
					Connection.SQLFix(mInsuranceEmail) + "', '" +
					Connection.DateString(mInsuranceStart) + "', '" +
					Connection.DateString(mInsuranceEnd) + "', '" +
					Connection.SQLFix(mDANMembership) + "', '" +
					Connection.SQLFix(mInsuranceCost) + "', '" +
					Connection.SQLFix(mInsuranceRestrictions) + "', '" +
					Connection.DateString(mLastUpdated) + "')");
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCEmergency", "InsertEmergency", "DiverId:" + mDiverId + " " + e.ToString());
			}
			return ret;
		}

		private bool UpdateEmergency()
		{
			bool ret = true;
			try
			{
				// The column names differ in style: some have an underscore, such as
				// Medical_BloodType, and some do not, such as InsuranceContact. They must match
				// the table exactly. DiverId is not rewritten; it is only used to find the row.
				PPCConnection.RunStatement("UPDATE Emergency_tab SET Medical_BloodType='" + Connection.SQLFix(mBloodType) +
					"', Medical_Allergies='" + Connection.SQLFix(mAllergies) +
					"', Medical_Condition='" + Connection.SQLFix(mCondition) +
					"', Contact_Name='" + Connection.SQLFix(mContactName) +
					"', Contact_Phone='" + Connection.SQLFix(mContactPhone) +
					"', Insurance_Company='" + Connection.SQLFix(mInsuranceCompany) +
					"', Insurance_Policy='" + Connection.SQLFix(mInsurancePolicy) +
					"', Insurance_Phone='" + Connection.SQLFix(mInsurancePhone) +
					"', InsuranceContact='" + Connection.SQLFix(mInsuranceContact) +
					"', InsuranceAddress='" + Connection.SQLFix(mInsuranceAddress) +
					"', InsuranceEmail='" + Connection.SQLFix(mInsuranceEmail) +
					"', InsuranceStart='" + Connection.DateString(mInsuranceStart) +
					"', InsuranceEnd='" + Connection.DateString(mInsuranceEnd) +
					"', DANMembership='" + Connection.SQLFix(mDANMembership) +
					"', InsuranceCost='" + Connection.SQLFix(mInsuranceCost) +
					"', InsuranceRestrictions='" + Connection.SQLFix(mInsuranceRestrictions) +
					"', LastUpdated='" + Connection.DateString(mLastUpdated) +
					"' WHERE DiverId=" + mDiverId);
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCEmergency", "UpdateEmergency", "DiverId:" + mDiverId + " " + e.ToString());
			}
			return ret;
		}

		/// <summary>
		/// Inserts without a prior check; if the statement throws, the exception is logged with the
		/// DiverId and false is returned.
		/// </summary>
		public bool SaveSyncNew()
		{
			return InsertEmergency();
		}

		/// <summary>
		/// Counts the Emergency_tab rows for mDiverId: 0 inserts a new row and any other count
		/// updates, so two calls in a row insert once and then update.
		/// </summary>
		public bool SaveSyncUpdate()
		{
			int count = 0;
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT COUNT(DiverId) FROM Emergency_tab WHERE DiverId=" + mDiverId);
			// COUNT returns one row even when nothing matches, so count is 0 in that case.
			if (reader.Read())
				count = reader.GetInt32(0);
			reader.Close();

			if (count == 0)
				return InsertEmergency();
			else
				return UpdateEmergency();
		}
	}
}
