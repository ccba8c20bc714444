/*
 * Maps one row of Locations_tab, keyed by this object's ID, to a location of a diver, and gives
 * access to that location's dive sites. Each property getter calls EnsureLoaded before returning
 * its field, and each setter marks the object dirty. doLoad and doSave are the overrides the
 * LoadableObject base uses to read and write the row. The sync code calls SaveSyncNew and
 * SaveSyncUpdate directly, which write the row whether or not the object is new.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A dive location of a diver, with its dive sites.
	/// </summary>
	public class PPCLocation : LoadableObject
	{
		protected int mDiverId;
		protected string mLocation;
		protected string mState;
		protected string mCountry;
		protected DateTime mLastUpdated;
		protected PPCDiveSites pDiveSites;

		public PPCLocation(int anID, int aDiverId)
		{
			mDiverId = aDiverId;
			Construct(anID);
		}

		public int DiverId
		{
			get { EnsureLoaded(); return mDiverId; }
			set { isDirty = true; mDiverId = value; }
		}

		public string location
		{
			get { EnsureLoaded(); return mLocation; }
			set { isDirty = true; mLocation = value; }
		}

		public string State
		{
			get { EnsureLoaded(); return mState; }
			set { isDirty = true; mState = value; }
		}

		public string Country
		{
			get { EnsureLoaded(); return mCountry; }
			set { isDirty = true; mCountry = value; }
		}

		public DateTime LastUpdated
		{
			get { EnsureLoaded(); return mLastUpdated; }
			set { isDirty = true; mLastUpdated = value; }
		}

		#region Dive sites
		/// <summary>
		/// The dive-site list is built from ID on first use and then cached, so every dive-site
		/// member below works on the same list.
		/// </summary>
		private PPCDiveSites DiveSites()
		{
			if (pDiveSites == null)
				pDiveSites = new PPCDiveSites(ID);
			return pDiveSites;
		}

		public int DiveSitesCount
		{
			get { return DiveSites().Count; }
		}

		public PPCDiveSite getDiveSite(int i)
		{
			return DiveSites().getDiveSite(i);
		}

		public PPCDiveSite getIdDiveSite(int id)
		{
			return DiveSites().getIdDiveSite(id);
		}

		public void AddDiveSite(PPCDiveSite site)
		{
			DiveSites().Add(site);
		}

		public void RemoveDiveSite(PPCDiveSite site)
		{
			DiveSites().Remove(site);
		}

		public void DeleteDiveSite(int id)
		{
			DiveSites().DeleteDiveSite(id);
		}
		#endregion

		protected override void doLoad()
		{
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT DiverId, Location, State, Country, LastUpdated FROM Locations_tab WHERE LocationId=" + ID);
			// If no row has this ID, the fields are left as they were; mDiverId keeps the value
			// given to the constructor.
			if (reader.Read())
			{
				mDiverId = PPCConnection.getInt(reader, 0);
				mLocation = PPCConnection.getString(reader, 1);
				mState = PPCConnection.getString(reader, 2);
				mCountry = PPCConnection.getString(reader, 3);
				mLastUpdated = PPCConnection.getDate(reader, 4);
			}
			reader.Close();
		}

		protected override void doSave()
		{
			if (isNewObject)
				InsertLocation();
			else
				UpdateLocation();
		}

		private bool InsertLocation()
		{
			bool ret = true;
			try
			{
				// Values follow the table's column order. Text is quoted after SQLFix doubles any
				// quote, so Lake's Edge is written as 'Lake''s Edge'. A null text is written as
				// ''.
				PPCConnection.RunStatement("INSERT INTO Locations_tab VALUES(" +
					ID + ", " +
					mDiverId + ", '" +
					Connection.SQLFix(mLocation) + "', '" +
					Connection.SQLFix(mState) + "', '" +
					Connection.SQLFix(mCountry) + "', '" +
					Connection.DateString(mLastUpdated) + "')");
			}
			catch (Exception e)
			{
				// The error is logged with the ID and not rethrown, so callers see only the false
				// result.
				ret = false;
				Log.WriteLog("PPCLocation", "InsertLocation", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		private bool UpdateLocation()
		{
			bool ret = true;
			try
			{
				PPCConnection.RunStatement("UPDATE Locations_tab SET DiverId=" + mDiverId +
					", Location='" + Connection.SQLFix(mLocation) +
					"', State='" + Connection.SQLFix(mState) +
					"', Country='" + Connection.SQLFix(mCountry) +
					"', LastUpdated='" + Connection.DateString(mLastUpdated) +
					"' WHERE LocationId=" + ID);
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("PPCLocation", "UpdateLocation", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		public bool SaveSyncNew()
		{
			return InsertLocation();
		}

		public bool SaveSyncUpdate()
		{
			int count = 0;
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT COUNT(LocationId) FROM Locations_tab WHERE LocationId=" + ID);
			if (reader.Read())
				count = reader.GetInt32(0);
			reader.Close();

			// A count of 0 means the device has no row with this ID yet, so it is inserted; a
			// count of 1 means the row is updated in place.
			if (count == 0)
				return InsertLocation();
			else
				return UpdateLocation();
		}
	}
}
