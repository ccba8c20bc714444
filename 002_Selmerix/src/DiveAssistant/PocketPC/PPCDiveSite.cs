using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A dive site row in the log database. Getters load the row on first read; setters mark the
	/// object dirty without loading.
	/// </summary>
	public class PPCDiveSite : LoadableObject
	{
		#region  Constructors  
		/// <summary>
		/// Default constructor
		/// </summary>
		public PPCDiveSite()
		{
		}

		/// <summary>
		/// Constructor with ID
		/// </summary>
		/// <param name="anID">ID for the dive site object</param>
		public PPCDiveSite(int anID)
		{
			Construct(anID);
		}
		#endregion

		// stores values loaded from DiveSite of log database
		protected int mLocationId;
		protected string mName;
		protected string mDescription;
		protected string mLatitude;
		protected string mLongitude;
		protected DateTime mLastUpdated;
		
		// access to locationId value
		public int LocationId
		{
			// Reading any property triggers the load; assigning one never does.
			get 
			{
				EnsureLoaded(); 
				return mLocationId; 
			}
			set 
			{ 
				isDirty = true; 
				mLocationId = value;
			}
		}
		// access to name value
		public string Name
		{
			get 
			{
				EnsureLoaded(); 
				return mName; 
			}
			set 
			{ 
				isDirty = true; 
				mName = value;
			}
		}

		// access to description value
		public string Description
		{
			get 
			{
				EnsureLoaded(); 
				return mDescription; 
			}
			set 
			{ 
				isDirty = true; 
				mDescription = value;
			}
		}

		// access to latitude value
		public string Latitude
		{
			get 
			{
				EnsureLoaded(); 
				return mLatitude; 
			}
			set 
			{ 
				isDirty = true; 
				mLatitude = value;
			}
		}

		// access to longitude value
		public string Longitude
		{
			get 
			{
				EnsureLoaded(); 
				return mLongitude; 
			}
			set 
			{ 
				isDirty = true; 
				mLongitude = value;
			}
		}

		// access to last updated value
		public DateTime LastUpdated
		{
			get 
			{
				EnsureLoaded(); 
				return mLastUpdated; 
			}
			set 
			{ 
				isDirty = true; 
				mLastUpdated = value;
			}
		}

		/// <summary>
		/// Get the DiveSite data from the database
		/// </summary>
		protected override void doLoad()
		{
			SqlCeConnection connect = PPCConnection.getLogConnection();
			string sqlDiveSite = "SELECT locationId, name, " +
					"description, latitude, longitude, lastupdated FROM DiveSites_tab" +
					" WHERE DiveSiteID=" + this.ID;
			SqlCeCommand DiveSiteBook = connect.CreateCommand();
			DiveSiteBook.CommandText = sqlDiveSite;
			
			SqlCeDataReader reader = DiveSiteBook.ExecuteReader();
			// When no row has this ID, the fields keep their defaults: 0, null strings and
			// DateTime.MinValue.
			if (reader.Read())
			{
				// note getString is a custom function to deal with DbNull columns
				this.mLocationId = PPCConnection.getInt(reader, 0);
				this.mName = PPCConnection.getString(reader, 1);
				this.mDescription = PPCConnection.getString(reader, 2);
				this.mLatitude = PPCConnection.getString(reader, 3);
				this.mLongitude = PPCConnection.getString(reader, 4);
				this.mLastUpdated = PPCConnection.getDate(reader, 5);

			}
			reader.Close();
		}

		protected override void doSave()
		{
			// Decides between insert and update. Their success flags are ignored here.
			if (isNewObject)
				this.InsertDiveSite();
			else
				this.UpdateDiveSite();
		}

		private bool InsertDiveSite()
		{
			// ID, mLocationId, mName, mDescription, LastUpdated, Latitude, Longitude
			bool returnVal = true;
			SqlCeConnection connect = PPCConnection.getLogConnection();
			try
			{
				// There is no column list, so the values must follow the table's column order.
				// LastUpdated comes before Latitude here, unlike the SELECT.
				string DiveSiteInsert = "INSERT INTO DiveSites_tab VALUES(" +
						this.ID + ", " +
						this.mLocationId + ", '" +
						Connection.SQLFix(this.mName) + "', '" +
						Connection.SQLFix(this.mDescription) + "', '" +
						Connection.DateString(this.LastUpdated) + "', '" +
						Connection.SQLFix(this.Latitude) + "', '" +
						Connection.SQLFix(this.Longitude) + "')";
				SqlCeCommand InsertDiveSite = connect.CreateCommand();
				InsertDiveSite.CommandText = DiveSiteInsert;
				InsertDiveSite.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				// Failure is logged and reported through the return value, not rethrown.
				returnVal = false;
				Log.WriteLog("PPCDiveSite", "InsertDiveSite", "ID:" + this.ID + "Location:" + this.mLocationId);
				System.Console.WriteLine("Error: {0}", ex.ToString());
			}
			
			return returnVal;;
		}

		/// <summary>
		/// Update an existing PPCDiveSite
		/// </summary>
		/// <returns>bool true=success, false = failure</returns>
		private bool UpdateDiveSite()
		{
			// ID, mLocationId, mName, mDescription, LastUpdated, Latitude, Longitude
			bool returnVal = true;
			// Rewrites every column except the key, matched on DiveSiteId.
			string DiveSiteUpdate = "UPDATE DiveSites_tab SET " + 
					"LocationID=" + this.mLocationId + 
					", Name='" + Connection.SQLFix(this.mName) + 
					"', Description='" + Connection.SQLFix(this.mDescription) +
					"', Latitude='" + Connection.SQLFix(this.mLatitude) +
					"', Longitude='" + Connection.SQLFix(this.mLongitude)+
					"', LastUpdated='" + Connection.DateString(this.LastUpdated) +
					"' WHERE DiveSiteId=" + this.ID;
			SqlCeConnection connect = PPCConnection.getLogConnection();
			try
			{
				SqlCeCommand UpdateDiveSite = connect.CreateCommand();
				UpdateDiveSite.CommandText = DiveSiteUpdate;
				UpdateDiveSite.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				returnVal = false;
				Log.WriteLog("PPCLocation", "UpdateLocation", "ID:" + this.ID + "Location:" + this.mLocationId);
				System.Console.WriteLine("Error: {0}", ex.ToString());
			}
			// Runs whether or not the update failed.
			connect.Close();
			return returnVal;
		}

		/// <summary>
		/// Save the PPCDiveSite as a new PPCDiveSite during synch.
		/// </summary>
		/// <returns>True if success false if failure</returns>
		public bool SaveSyncNew()
		{
			// Always inserts, without checking whether the ID already exists.
			return InsertDiveSite();
		}

		/// <summary>
		/// Determine if the DiveSite object is new or exists in the local database. 
		/// If new then insert. If not then update.
		/// </summary>
		/// <returns></returns>
		public bool SaveSyncUpdate()
		{
			// If the count query fails, count stays 0 and an insert is attempted.
			int count = 0;
			// Determine if the DiveSite exists in the local database.
			string sqlQuery = "SELECT COUNT(DiveSiteId) FROM DiveSites_tab WHERE DiveSiteId=" + this.ID;
			try
			{
				SqlCeDataReader connect = PPCConnection.RunQuery(sqlQuery);
				if (connect.Read())
				{
					count = connect.GetInt32(0);
				}
				connect.Close();
			}
			catch (Exception ex)
			{
				Log.WriteLog("PPCDiveSite", "SaveSyncUpdate", ex.ToString());
				System.Console.WriteLine("Error: {0}", ex.ToString());
			}
			
			if (count == 0)
				return InsertDiveSite();
			else
				return UpdateDiveSite();
		}

		
	}
}
