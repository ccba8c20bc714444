/*
 * Holds one weighting row of Weight_tab, keyed by Id: the diver, a kit type, a condition and the
 * weight as text, plus the last update time. Getters call EnsureLoaded first, and setters mark the
 * object dirty. doLoad and doSave override the base hooks to read the row and to insert or update
 * it. SaveSyncNew always inserts, and SaveSyncUpdate chooses by whether the row exists.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A weighting of a diver for some kit and conditions.
	/// </summary>
	public class PPCWeight : Weight
	{
		protected int mDiverID;
		protected string mType;
		protected string mCondition;
		/// <summary>
		/// Kept and written as quoted text after SQLFix, not as a number; the matching column is
		/// named Weight.
		/// </summary>
		protected string mDiveWeight;
		protected DateTime mLastUpdated;

		public PPCWeight()
		{
		}

		/// <summary>
		/// The diver id is set before Construct runs. If doLoad finds the row, its value replaces
		/// this one.
		/// </summary>
		public PPCWeight(int anID, int aDiverId)
		{
			mDiverID = aDiverId;
			Construct(anID);
		}

		public int DiverID
		{
			get { EnsureLoaded(); return mDiverID; }
			set { isDirty = true; mDiverID = value; }
		}

		public string Type
		{
			get { EnsureLoaded(); return mType; }
			set { isDirty = true; mType = value; }
		}

		public string Condition
		{
			get { EnsureLoaded(); return mCondition; }
			set { isDirty = true; mCondition = value; }
		}

		public string DiveWeight
		{
			get { EnsureLoaded(); return mDiveWeight; }
			set { isDirty = true; mDiveWeight = value; }
		}

		public DateTime LastUpdated
		{
			get { EnsureLoaded(); return mLastUpdated; }
			set { isDirty = true; mLastUpdated = value; }
		}

		protected override void doLoad()
		{
			// Values are read by position, and the Weight column fills mDiveWeight. With no
			// matching row, the fields keep their current values.
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT DiverId, Type, Condition, Weight, LastUpdated FROM Weight_tab WHERE Id=" + ID);
			if (reader.Read())
			{
				mDiverID = PPCConnection.getInt(reader, 0);
				mType = PPCConnection.getString(reader, 1);
				mCondition = PPCConnection.getString(reader, 2);
				mDiveWeight = PPCConnection.getString(reader, 3);
				mLastUpdated = PPCConnection.getDate(reader, 4);
			}
			reader.Close();
		}

		protected override void doSave()
		{
			if (isNewObject)
				InsertWeight();
			else
				UpdateWeight();
		}

		private bool InsertWeight()
		{
			bool ret = true;
			try
			{
				// There is no column list, so the six values follow the table's column order.
				PPCConnection.RunStatement("INSERT INTO Weight_tab VALUES(" +
					ID + ", " +
					mDiverID + ", '" +
					Connection.SQLFix(mType) + "', '" +
					Connection.SQLFix(mCondition) + "', '" +
					Connection.SQLFix(mDiveWeight) + "', '" +
					Connection.DateString(mLastUpdated) + "')");
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCWeight", "InsertWeight", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		private bool UpdateWeight()
		{
			bool ret = true;
			try
			{
				PPCConnection.RunStatement("UPDATE Weight_tab SET DiverId=" + mDiverID +
					", Type='" + Connection.SQLFix(mType) +
					"', Condition='" + Connection.SQLFix(mCondition) +
					"', Weight='" + Connection.SQLFix(mDiveWeight) +
					"', LastUpdated='" + Connection.DateString(mLastUpdated) +
					"' WHERE Id=" + ID);
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCWeight", "UpdateWeight", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		public bool SaveSyncNew()
		{
			return InsertWeight();
		}

		public bool SaveSyncUpdate()
		{
			int count = 0;
			// A count of 0 leads to InsertWeight, and any other count to UpdateWeight. The
			// returned bool is that method's result.
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT COUNT(Id) FROM Weight_tab WHERE Id=" + ID);
			if (reader.Read())
				count = reader.GetInt32(0);
			reader.Close();

			if (count == 0)
				return InsertWeight();
			else
				return UpdateWeight();
		}
	}
}
