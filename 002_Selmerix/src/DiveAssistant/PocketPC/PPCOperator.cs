/*
 * Holds one dive operator row of Operators_tab, keyed by ID, with its diver, contact details and
 * last update time. Getters call EnsureLoaded before returning a field, and setters mark the
 * object dirty. doLoad reads the row by ID, and doSave inserts or updates it according to
 * isNewObject. SaveSyncNew always inserts, while SaveSyncUpdate looks for the row first, inserting
 * when it is absent and updating when it is present.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A dive operator known to a diver.
	/// </summary>
	public class PPCOperator : LoadableObject
	{
		protected int mDiverID;
		protected string mOperatorName;
		protected string mEmailAddress;
		protected string mPhoneNumber;
		protected string mAddress;
		protected DateTime mLastUpdated;

		/// <summary>
		/// Leaves every field at its default and does not call Construct.
		/// </summary>
		public PPCOperator()
		{
		}

		/// <summary>
		/// The diver id is set before Construct runs. If doLoad later finds the row, DiverId is
		/// taken from there.
		/// </summary>
		public PPCOperator(int anID, int aDiverId)
		{
			mDiverID = aDiverId;
			Construct(anID);
		}

		public int DiverID
		{
			get { EnsureLoaded(); return mDiverID; }
			set { isDirty = true; mDiverID = value; }
		}

		public string OperatorName
		{
			get { EnsureLoaded(); return mOperatorName; }
			set { isDirty = true; mOperatorName = value; }
		}

		public string EmailAddress
		{
			get { EnsureLoaded(); return mEmailAddress; }
			set { isDirty = true; mEmailAddress = value; }
		}

		public string PhoneNumber
		{
			get { EnsureLoaded(); return mPhoneNumber; }
			set { isDirty = true; mPhoneNumber = value; }
		}

		public string Address
		{
			get { EnsureLoaded(); return mAddress; }
			set { isDirty = true; mAddress = value; }
		}

		public DateTime LastUpdated
		{
			get { EnsureLoaded(); return mLastUpdated; }
			set { isDirty = true; mLastUpdated = value; }
		}

		protected override void doLoad()
		{
			// Fields are read by column positions 0 to 5, in the SELECT's order. With no matching
			// row, they keep their current values.
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT DiverId, OperatorName, EmailAddress, PhoneNumber, Address, LastUpdated " +
				"FROM Operators_tab WHERE ID=" + ID);
			if (reader.Read())
			{
				mDiverID = PPCConnection.getInt(reader, 0);
				mOperatorName = PPCConnection.getString(reader, 1);
				mEmailAddress = PPCConnection.getString(reader, 2);
				mPhoneNumber = PPCConnection.getString(reader, 3);
				mAddress = PPCConnection.getString(reader, 4);
				mLastUpdated = PPCConnection.getDate(reader, 5);
			}
			reader.Close();
		}

		protected override void doSave()
		{
			if (isNewObject)
				InsertOperator();
			else
				UpdateOperator();
		}

		private bool InsertOperator()
		{
			bool ret = true;
			try
			{
				// There is no column list, so the seven values follow the table's column order.
				// Strings are escaped with SQLFix inside quotes, and the date is formatted by
				// DateString.
				PPCConnection.RunStatement("INSERT INTO Operators_tab VALUES(" +
					ID + ", " +
					mDiverID + ", '" +
					Connection.SQLFix(mOperatorName) + "', '" +
					Connection.SQLFix(mEmailAddress) + "', '" +
					Connection.SQLFix(mPhoneNumber) + "', '" +
					Connection.SQLFix(mAddress) + "', '" +
					Connection.DateString(mLastUpdated) + "')");
			}
			catch (Exception e)
			{
				// A failure is logged with the ID and returned as false instead of being thrown.
				ret = false;
				Log.WriteLog("PPCOperator", "InsertOperator", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		private bool UpdateOperator()
		{
			bool ret = true;
			try
			{
				PPCConnection.RunStatement("UPDATE Operators_tab SET DiverId=" + mDiverID +
					", OperatorName='" + Connection.SQLFix(mOperatorName) +
					"', EmailAddress='" + Connection.SQLFix(mEmailAddress) +
					"', PhoneNumber='" + Connection.SQLFix(mPhoneNumber) +
					"', Address='" + Connection.SQLFix(mAddress) +
					"', LastUpdated='" + Connection.DateString(mLastUpdated) +
					"' WHERE ID=" + ID);
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCOperator", "UpdateOperator", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		public bool SaveSyncNew()
		{
			return InsertOperator();
		}

		public bool SaveSyncUpdate()
		{
			int count = 0;
			// A count of 0 sends the write to InsertOperator, and any other count to
			// UpdateOperator.
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT COUNT(ID) FROM Operators_tab WHERE ID=" + ID);
			if (reader.Read())
				count = reader.GetInt32(0);
			reader.Close();

			if (count == 0)
				return InsertOperator();
			else
				return UpdateOperator();
		}
	}
}
