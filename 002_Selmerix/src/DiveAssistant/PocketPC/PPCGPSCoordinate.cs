/*
 * Stores one GPS fix in GPS_tab through the LoadableObject base. The getters call EnsureLoaded, so
 * the row is read on first use, and the setters mark the object dirty. doSave then inserts or
 * updates the row, depending on whether the base considers the object new. SaveSyncNew and
 * SaveSyncUpdate bypass that flag: the first always inserts, and the second first checks whether
 * the Id already exists.
 */
namespace Selmerix.DiveAssistant.PocketPC
{
	using System;
	using System.Data.SqlTypes;
	using System.Data.SqlServerCe;

	public class PPCGPSCoordinate : LoadableObject
	{
		protected string mLatitude;
		protected string mLongitude;
		protected DateTime mTime;
		protected string mComment;
		protected DateTime mLastUpdated;
		private int mDiveId;

		public PPCGPSCoordinate()
		{
			// Starts GPSTime at 1 January 2000, and GPSTime keeps that value when doLoad finds no
			// row.
			this.mTime = new DateTime(2000, 1, 1);
		}

		public PPCGPSCoordinate(int anID)
		{
			this.mTime = new DateTime(2000, 1, 1);
			this.Construct(anID);
		}

		/// <summary>
		/// The dive id is set only here or through DiveId, because doLoad does not read it from the
		/// table.
		/// </summary>
		public PPCGPSCoordinate(int gpsID, int diveID)
		{
			mDiveId = diveID;
			this.mTime = new DateTime(2000, 1, 1);
			this.Construct(gpsID);
		}

		public int DiveId
		{
			get{ this.EnsureLoaded(); return mDiveId;}
			set{	this.isDirty = true; mDiveId = value;}
		}

		public string Latitude
		{
			get{ this.EnsureLoaded(); return mLatitude;}
			set				{	this.isDirty = true; mLatitude = value;}
		}

		public string Longitude
		{
			get{ this.EnsureLoaded(); return mLongitude;}
			set				{	this.isDirty = true; mLongitude = value;}
		}

		public string Comment
		{
			get{ this.EnsureLoaded(); return mComment;}
			set				{	this.isDirty = true; mComment = value;}
		}

		public System.DateTime GPSTime
		{
			get{ this.EnsureLoaded(); return mTime;}
			set				{	this.isDirty = true; mTime = value;}
		}

		public System.DateTime LastUpdated
		{
			get{ this.EnsureLoaded(); return mLastUpdated;}
			set				{	this.isDirty = true; mLastUpdated = value;}
		}

		protected override void doLoad()
		{
			SqlCeConnection sqlConn = PPCConnection.getLogConnection();
			SqlCeDataReader dbRead;
			string SQL;
			
			SQL = "SELECT Latitude, Longitude, Comment, GPSTime, LastUpdated FROM GPS_tab WHERE Id=" + this.ID;
			SqlCeCommand sqlOpenCommand = sqlConn.CreateCommand();
			sqlOpenCommand.CommandText = SQL;
			dbRead = sqlOpenCommand.ExecuteReader();
			// When no row has this Id, the fields keep their defaults and no error is raised.
			if (dbRead.Read())
			{
				this.mLatitude = PPCConnection.getString(dbRead, 0);
				this.mLongitude = PPCConnection.getString(dbRead, 1);
				this.mComment = PPCConnection.getString(dbRead, 2);
				this.mTime = PPCConnection.getDate(dbRead, 3);
				this.mLastUpdated = PPCConnection.getDate(dbRead, 4);
			}
			dbRead.Close();
		}

		protected override void doSave()
		{
			if( this.isNewObject )
				InsertGPS();
			else
				UpdateGPS();
		}

		/// <summary>
		/// Returns false and writes the ids to the log when the insert throws. doSave ignores this
		/// result, while the sync methods pass it on to their callers.
		/// </summary>
		private bool InsertGPS()
		{
			SqlCeConnection sqlConn = PPCConnection.getLogConnection();
			bool bSuccess = true;
			string SQL;
			
			try 
			{
				// VALUES is positional, so the order Id, dive id, latitude, longitude, comment,
				// GPS time, last updated must match the column order of GPS_tab.
				SQL = "INSERT INTO GPS_tab VALUES(" + this.ID + ", " + mDiveId + ", '";
				SQL = SQL + Selmerix.DiveAssistant.PocketPC.Connection.SQLFix( this.mLatitude ) + "', '";
				SQL = SQL + Selmerix.DiveAssistant.PocketPC.Connection.SQLFix( this.mLongitude ) + "', '";
				SQL = SQL + Connection.SQLFix( this.mComment ) + "', ";
				SQL = SQL + "'" + Connection.DateString( this.mTime ) + "', ";
				SQL = SQL + "'" + Connection.DateString( this.mLastUpdated ) + "')";
				SqlCeCommand sqlOpenCommand = sqlConn.CreateCommand();
				sqlOpenCommand.CommandText = SQL;
				sqlOpenCommand.ExecuteNonQuery();
			}
			catch (Exception e) 
			{
				bSuccess = false;
				Log.WriteLog( "PPCGPSCoordinate", "InsertGPS", "ID:" + this.ID + " DiveId:" + mDiveId );
				Console.WriteLine("Error: {0}", e.ToString());
			}

			return bSuccess;
		}

		private bool UpdateGPS()
		{
			SqlCeConnection sqlConn = PPCConnection.getLogConnection();
			bool bSuccess = true;
			string SQL;
			
			// Rewrites every column except Id and the dive id, keyed on Id. If no row matches,
			// nothing changes and no error is raised.
			SQL = "UPDATE GPS_tab SET ";
			SQL = SQL + " Latitude='" + Connection.SQLFix( this.mLatitude ) + "', ";
			SQL = SQL + " Longitude='" + Connection.SQLFix( this.mLongitude ) + "', ";
			SQL = SQL + " Comment='" + Connection.SQLFix( this.mComment ) + "', ";
			SQL = SQL + " GPSTime='" + Connection.DateString( this.mTime ) + "', ";
			SQL = SQL + " LastUpdated='" + Connection.DateString( this.mLastUpdated ) + "'";
			SQL = SQL + " WHERE Id=" + this.ID;
			try 
			{
				SqlCeCommand sqlOpenCommand = sqlConn.CreateCommand();
				sqlOpenCommand.CommandText = SQL;
				sqlOpenCommand.ExecuteNonQuery();
			}
			catch (Exception e) 
			{
				bSuccess = false;
				Log.WriteLog( "PPCGPSCoordinate", "UpdateGPS", "ID:" + this.ID + " DiveId:" + DiveId );
				Console.WriteLine("Error: {0}", e.ToString());
			}

			return bSuccess;
		}

		public bool SaveSyncNew()
		{
			return InsertGPS();
		}

		public bool SaveSyncUpdate()
		{
			int count = 0;
			string SQL;

			SQL = "SELECT COUNT(Id) FROM GPS_tab WHERE Id=" + this.ID;
			try 
			{
				SqlCeDataReader dbRead = PPCConnection.RunQuery( SQL );
				if (dbRead.Read()) 
				{
					count = dbRead.GetInt32(0);
				}
				dbRead.Close();
			}
			catch (Exception e) 
			{
				Log.WriteLog( "PPCGPSCoordinate", "SaveSyncUpdate", e.ToString() );
				Console.WriteLine("Error: {0}", e.ToString());
			}
			

			// If the count query threw, count is still 0 and the method falls back to an insert. A
			// count of 1 means the row exists, so the row is updated instead.
			if(count == 0) //new
			{
				return InsertGPS();
			}
			else //update
			{
				return UpdateGPS();
			}
		}
	}
}
