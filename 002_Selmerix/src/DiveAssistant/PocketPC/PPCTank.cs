/*
 * Stores one tank's gas mix and pressure readings in the GasMixes_tab table on the handheld, with
 * the tank ID as CylinderId. The base Tank class loads and saves it through the doLoad and doSave
 * overrides. SaveSyncNew and SaveSyncUpdate let a sync step write the row directly. Database
 * errors are logged rather than thrown, and show up as a false return or as fields left unchanged.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Summary description for PPCTank.
	/// </summary>
	public class PPCTank:Tank
	{

		/// <summary>
		/// The dive this tank belongs to; only InsertTank writes it, as the second value of the
		/// row.
		/// </summary>
		int diveId;

		public PPCTank ()
		{
		}

		public PPCTank (int tankId,int aDiveId)
		{
			// Set before Construct so the dive link is already in place when Construct runs.
			diveId=aDiveId;

			Construct (tankId);

		}

		/// <summary>
		/// Reading first calls EnsureLoaded; setting marks the tank dirty so the next save writes
		/// it.
		/// </summary>
		public int DiveId
		{
			get {
				EnsureLoaded();
				return diveId;
			}
			set
			{
				isDirty=true;
				diveId=value;
			}
		}

		protected override void doLoad ()
		{

			SqlCeConnection conn;
			SqlCeCommand comm;
			SqlCeDataReader reader;
			string sql;

			conn=PPCConnection.getLogConnection();

			try
			{
				// Values are read by position, so this column order must match indexes 0 to 6
				// below; if no row matches, the fields keep their previous values.
				sql="SELECT TankSize, PressureStart, PressureEnd, O2, N2, He, "+
					"LastUpdated "+
					"FROM GasMixes_tab WHERE CylinderId="+ID;

				comm=conn.CreateCommand();
				comm.CommandText=sql;
				reader=comm.ExecuteReader();

				if (reader.Read())
				{
					m_Size = PPCConnection.getString(reader, 0);
					m_PressureStart=PPCConnection.getString(reader, 1);
					m_PressureEnd=PPCConnection.getString(reader, 2);
					m_O2=PPCConnection.getString(reader, 3);
					m_N2=PPCConnection.getString(reader, 4);
					m_He=PPCConnection.getString(reader, 5);
					m_LastUpdated=PPCConnection.getDate(reader, 6);
				}
				reader.Close();

			}
			catch (Exception e)
			{
				Log.WriteLog ("PPCTank","doLoad",e.ToString());
			}

		}

		protected override void doSave ()
		{

			if (isNewObject)
			{
				InsertTank();
			}
			else
			{
				UpdateTank();
			}

		}

		private bool InsertTank()
		{
			bool ret = true;
			string sql;
			SqlCeConnection conn;
			SqlCeCommand comm;

			conn=PPCConnection.getLogConnection();

			try
			{
				// VALUES has no column list, so it relies on the table's column order: CylinderId,
				// dive ID, size, both pressures, O2, N2, He, LastUpdated.
				sql = "INSERT INTO GasMixes_tab VALUES(" +
						ID + ", " +
						diveId + ", '" +
						Connection.SQLFix(m_Size) + "', '" +
						Connection.SQLFix(m_PressureStart) + "', '" +
						Connection.SQLFix(m_PressureEnd) + "', '" +
						Connection.SQLFix(m_O2) + "', '" +
						Connection.SQLFix(m_N2) + "', '" +
						Connection.SQLFix(m_He) + "', '" +
						Connection.DateString(LastUpdated) + "')";

				comm=conn.CreateCommand();
				comm.CommandText=sql;
				comm.ExecuteNonQuery();

			}
			catch (Exception e)
			{
				ret=false;
				Log.WriteLog ("PPCTank","InsertTank","ID:"+ID+" DiveID:"+diveId);
				Console.WriteLine ("Error: {0}",e.ToString());
			}

			return ret;
		}

		private bool UpdateTank()
		{
			bool ret = true;
			string sql;
			SqlCeConnection conn;
			SqlCeCommand comm;


			// Only size, pressures, gas columns and LastUpdated are rewritten; the dive ID is not
			// in the SET list.
			sql = "UPDATE GasMixes_tab SET ";
			sql+=" TankSize='"+Connection.SQLFix(m_Size)+"',";
			sql+=" PressureStart='"+Connection.SQLFix(m_PressureStart)+"',";
			sql+=" PressureEnd='"+Connection.SQLFix(m_PressureEnd)+"',";
			sql+=" O2='"+Connection.SQLFix(m_O2)+"',";
			sql+=" N2='"+Connection.SQLFix(m_N2)+"',";
			sql+=" He='"+Connection.SQLFix(m_He)+"',";
			sql+=" LastUpdated='"+Connection.DateString(LastUpdated)+"'";
			sql+=" WHERE CylinderId="+ID;

			conn=PPCConnection.getLogConnection();

			try
			{

				comm=conn.CreateCommand();
				comm.CommandText=sql;
				comm.ExecuteNonQuery();

			}
			catch (Exception e)
			{
				ret=false;
				Log.WriteLog ("PPCTank","UpdateTank","ID:"+ID+" DiveID:"+diveId);
				Console.WriteLine ("Error: {0}",e.ToString());
			}
			conn.Close();
			return ret;
		}

		public bool SaveSyncNew()
		{
			bool ret=true;

			ret=InsertTank();

			return ret;
		}

		public bool SaveSyncUpdate()
		{
			bool ret=true;
			string sql;
			SqlCeDataReader reader;
			int count = 0;

			// Checks whether the row exists: a count of 0 leads to InsertTank and a count of 1
			// leads to UpdateTank.
			sql = "SELECT COUNT(CylinderId) FROM GasMixes_tab WHERE CylinderId="+ID;

			try
			{

				reader=PPCConnection.RunQuery(sql);

				if (reader.Read())
				{
					count = reader.GetInt32(0);
				}

				reader.Close();
			}
			catch (Exception e)
			{
				Log.WriteLog ("PPCTank","SaveSyncUpdate",e.ToString());
				Console.WriteLine ("Error: {0}",e.ToString());
			}

				// If the count query fails, count stays 0 and an insert is attempted.
				if (count == 0) 
				{
					ret = InsertTank();
				}
				else
				{
					ret = UpdateTank();
				}


			return ret;
		}

	}
}
