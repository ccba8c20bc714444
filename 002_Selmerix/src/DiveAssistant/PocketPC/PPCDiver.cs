/*
 * Maps one row of Divers_tab, keyed by DiverId, to a diver and the diver's settings. Every getter
 * goes through EnsureLoaded and every setter marks the object dirty. doLoad fills all fields from
 * one query, and doSave inserts a new object or updates an existing one. Before they go into the
 * SQL text, strings pass through Connection.SQLFix, dates through Connection.DateString and bools
 * through PPCConnection.Bool2Int. The qualifications are kept separately and created on demand
 * from the diver's ID.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A diver and the diver's settings.
	/// </summary>
	public class PPCDiver : LoadableObject
	{
		protected string mDiverName;
		protected string mUnit;
		protected string mDefaultTable;
		protected bool mAutoCalc;
		protected bool mDeco;
		protected bool mGas;
		protected int mAlert;
		protected string mAlertDays;
		protected bool mAlertDaily;
		protected bool mSupportLock;
		protected bool mConfirmSave;
		protected string mDiveTime;
		protected string mDives;
		protected DateTime mLastUpdated;
		/// <summary>
		/// Stays null until Qualifications is first read, and the same object is reused after that;
		/// doLoad and doSave do not touch it.
		/// </summary>
		protected PPCQualifications pQualifications;

		// Not stored
		public string password;

		public PPCDiver()
		{
		}

		public PPCDiver(int anID)
		{
			Construct(anID);
		}

		public string DiverName
		{
			get { EnsureLoaded(); return mDiverName; }
			set { isDirty = true; mDiverName = value; }
		}

		public string Unit
		{
			get { EnsureLoaded(); return mUnit; }
			set { isDirty = true; mUnit = value; }
		}

		public string DefaultTable
		{
			get { EnsureLoaded(); return mDefaultTable; }
			set { isDirty = true; mDefaultTable = value; }
		}

		public bool AutoCalc
		{
			get { EnsureLoaded(); return mAutoCalc; }
			set { isDirty = true; mAutoCalc = value; }
		}

		public bool Deco
		{
			get { EnsureLoaded(); return mDeco; }
			set { isDirty = true; mDeco = value; }
		}

		public bool Gas
		{
			get { EnsureLoaded(); return mGas; }
			set { isDirty = true; mGas = value; }
		}

		// 0 none, 1 daily, otherwise every AlertDays days
		public int Alert
		{
			get { EnsureLoaded(); return mAlert; }
			set { isDirty = true; mAlert = value; }
		}

		public string AlertDays
		{
			get { EnsureLoaded(); return mAlertDays; }
			set { isDirty = true; mAlertDays = value; }
		}

		public bool AlertDaily
		{
			get { EnsureLoaded(); return mAlertDaily; }
			set { isDirty = true; mAlertDaily = value; }
		}

		public bool SupportLock
		{
			get { EnsureLoaded(); return mSupportLock; }
			set { isDirty = true; mSupportLock = value; }
		}

		public bool ConfirmSave
		{
			get { EnsureLoaded(); return mConfirmSave; }
			set { isDirty = true; mConfirmSave = value; }
		}

		public string DiveTime
		{
			get { EnsureLoaded(); return mDiveTime; }
			set { isDirty = true; mDiveTime = value; }
		}

		public string Dives
		{
			get { EnsureLoaded(); return mDives; }
			set { isDirty = true; mDives = value; }
		}

		public DateTime LastUpdated
		{
			get { EnsureLoaded(); return mLastUpdated; }
			set { isDirty = true; mLastUpdated = value; }
		}

		/// <summary>
		/// Has no setter and calls no EnsureLoaded; it builds the list from ID alone.
		/// </summary>
		public PPCQualifications Qualifications
		{
			get
			{
				if (pQualifications == null)
					pQualifications = new PPCQualifications(ID);
				return pQualifications;
			}
		}

		protected override void doLoad()
		{
			// Column positions 0 to 13 in this query match the indexes read below, so adding or
			// reordering a column means changing both.
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT DiverName, Unit, DefaultTable, AutoCalc, Deco, Gas, Alert, AlertDays, " +
				"AlertDaily, SupportLock, ConfirmSave, DiveTime, Dives, LastUpdated FROM Divers_tab WHERE DiverId=" + ID);
			// When no row has this DiverId, nothing is read and the fields keep whatever values
			// they had.
			if (reader.Read())
			{
				mDiverName = PPCConnection.getString(reader, 0);
				mUnit = PPCConnection.getString(reader, 1);
				mDefaultTable = PPCConnection.getString(reader, 2);
				mAutoCalc = PPCConnection.getBool(reader, 3);
				mDeco = PPCConnection.getBool(reader, 4);
				mGas = PPCConnection.getBool(reader, 5);
				mAlert = PPCConnection.getInt(reader, 6);
				mAlertDays = PPCConnection.getString(reader, 7);
				mAlertDaily = PPCConnection.getBool(reader, 8);
				mSupportLock = PPCConnection.getBool(reader, 9);
				mConfirmSave = PPCConnection.getBool(reader, 10);
				mDiveTime = PPCConnection.getString(reader, 11);
				mDives = PPCConnection.getString(reader, 12);
				mLastUpdated = PPCConnection.getDate(reader, 13);
			}
			reader.Close();
		}

		/// <summary>
		/// The bool returned by InsertDiver or UpdateDiver is dropped here, so failures show only
		/// in the log.
		/// </summary>
		protected override void doSave()
		{
			if (isNewObject)
				InsertDiver();
			else
				UpdateDiver();
		}

		private bool InsertDiver()
		{
			bool ret = true;
			try
			{
				// The column list is given explicitly, with ConfirmSave last, so the values must
				// follow this list rather than the table's own column order or the SELECT order.
				PPCConnection.RunStatement("INSERT INTO Divers_tab (DiverId, DiverName, Unit, DefaultTable, AutoCalc, Deco, Gas, Alert, " +
					"AlertDays, AlertDaily, SupportLock, DiveTime, Dives, LastUpdated, ConfirmSave) VALUES(" +
					ID + ", '" +
					Connection.SQLFix(mDiverName) + "', '" +
					Connection.SQLFix(mUnit) + "', '" +
					Connection.SQLFix(mDefaultTable) + "', " +
					PPCConnection.Bool2Int(mAutoCalc) + ", " +
					PPCConnection.Bool2Int(mDeco) + ", " +
					PPCConnection.Bool2Int(mGas) + ", " +
					mAlert + ", '" +
					Connection.SQLFix(mAlertDays) + "', " +
					PPCConnection.Bool2Int(mAlertDaily) + ", " +
					PPCConnection.Bool2Int(mSupportLock) + ", '" +
					Connection.SQLFix(mDiveTime) + "', '" +
					Connection.SQLFix(mDives) + "', '" +
					Connection.DateString(mLastUpdated) + "', " +
					PPCConnection.Bool2Int(mConfirmSave) + ")");
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCDiver", "InsertDiver", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		private bool UpdateDiver()
		{
			bool ret = true;
			try
			{
				// Rewrites every stored column except the key from the current fields and matches
				// the row by DiverId.
				PPCConnection.RunStatement("UPDATE Divers_tab SET DiverName='" + Connection.SQLFix(mDiverName) +
					"', Unit='" + Connection.SQLFix(mUnit) +
					"', DefaultTable='" + Connection.SQLFix(mDefaultTable) +
					"', AutoCalc=" + PPCConnection.Bool2Int(mAutoCalc) +
					", Deco=" + PPCConnection.Bool2Int(mDeco) +
					", Gas=" + PPCConnection.Bool2Int(mGas) +
					", Alert=" + mAlert +
					", AlertDays='" + Connection.SQLFix(mAlertDays) +
					"', AlertDaily=" + PPCConnection.Bool2Int(mAlertDaily) +
					", SupportLock=" + PPCConnection.Bool2Int(mSupportLock) +
					", ConfirmSave=" + PPCConnection.Bool2Int(mConfirmSave) +
					", DiveTime='" + Connection.SQLFix(mDiveTime) +
					"', Dives='" + Connection.SQLFix(mDives) +
					"', LastUpdated='" + Connection.DateString(mLastUpdated) +
					"' WHERE DiverId=" + ID);
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCDiver", "UpdateDiver", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		/// <summary>
		/// Inserts without checking for an existing row, and returns false with a log entry when
		/// the statement throws.
		/// </summary>
		public bool SaveSyncNew()
		{
			return InsertDiver();
		}

		/// <summary>
		/// Chooses the statement by row count: with no Divers_tab row for this id it inserts,
		/// otherwise it updates, so the same call serves records that are new or already present.
		/// </summary>
		public bool SaveSyncUpdate()
		{
			int count = 0;
			// COUNT yields one row even when nothing matches, so count is 0 for a missing diver.
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT COUNT(DiverId) FROM Divers_tab WHERE DiverId=" + ID);
			if (reader.Read())
				count = reader.GetInt32(0);
			reader.Close();

			if (count == 0)
				return InsertDiver();
			else
				return UpdateDiver();
		}
	}
}
