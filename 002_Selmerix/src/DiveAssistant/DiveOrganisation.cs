/*
 * Represents one dive organisation row from DiveOrganisations_tab together with its
 * qualifications, loaded lazily and saved through the LoadableObject base. Property getters call
 * EnsureLoaded, which leads through doLoad to LoadOrganisation reading the short name, full name
 * and last-updated time by the base ID, while setters only mark the object dirty. Saving goes
 * through doSave, which inserts or updates depending on isNewObject. SaveSyncNew and
 * SaveSyncUpdate let synchronisation code insert directly or choose between insert and update from
 * a row count. Database errors are caught, logged and written to the console rather than thrown.
 */
using System;
using System.Data.SqlServerCe;
using Selmerix.DiveTables.PocketPC;
using Selmerix.DiveAssistant.PocketPC;

namespace Selmerix.DiveAssistant
{
	public class DiveOrganisation : LoadableObject
	{

		protected string m_ShortName;
		protected string m_FullName;
		protected int m_Id;
		protected DateTime m_LastUpdated;
		/// <summary>
		/// Only the id constructor creates this list; the parameterless one leaves it null, so
		/// AddQualification, DeleteQualification and the count and index getters need an instance
		/// built with an id.
		/// </summary>
		protected DiveQualifications m_Qualifications;

		public DiveOrganisation()
		{
			
		}

		public DiveOrganisation(int anID)
		{
			this.Construct(anID);
			m_Qualifications = new DiveQualifications(anID);
		}

		public void AddQualification(DiveQualification dq)
		{
			m_Qualifications.Add(dq);
		}

		public void DeleteQualification(int id)
		{
			string Query;
			// find the qulification 
			DiveQualification deleteThis = m_Qualifications.getIdQualification(id);

			// Delete the qualification from the database as well
			try
			{
				// Any exception here is logged and swallowed, so the qualification is still
				// removed from the in-memory list below.
				Query = "DELETE FROM DiveQualifications_tab WHERE qualificationId=" + id;
				Selmerix.DiveAssistant.PocketPC.PPCConnection.RunStatement(Query);
			}
			catch( Exception e )
			{
				Selmerix.DiveAssistant.PocketPC.Log.WriteLog("DiveOrganisation", "DeleteQualification", e.ToString());
				Console.WriteLine ("Error: {0}", e.ToString ());
			}
			m_Qualifications.Remove(deleteThis);
		}
		public string ShortName
		{
			get 
			{
				this.EnsureLoaded(); 
				return m_ShortName; 
			}
			set
			{ 
				isDirty = true;
				m_ShortName = value; 
			}
		}
		public string FullName
		{
			get 
			{ 
				this.EnsureLoaded(); 
				return m_FullName; 
			}
			set
			{ 
				isDirty = true;
				m_FullName = value; 
			}
		}

		/// <summary>
		/// Backed by m_Id, which LoadOrganisation does not fill; the queries in this class key on
		/// the base ID instead.
		/// </summary>
		public int Id
		{
			get 
			{ 
				this.EnsureLoaded(); 
				return m_Id; 
			}
			set
			{ 
				isDirty = true;
				m_Id = value; 
			}
		}

		public DateTime LastUpdated
		{
			get 
			{ 
				this.EnsureLoaded(); 
				return m_LastUpdated; 
			}
			set
			{ 
				isDirty = true;
				m_LastUpdated = value; 
			}
		}

		protected override void doLoad()
		{
			base.doLoad ();

			LoadOrganisation();
		}

		private void LoadOrganisation()
		{
			// Keys on the base ID; if no row matches, the three fields keep whatever values they
			// held before.
			string qyDiveRegQuery = "SELECT short_name, full_name, lastupdated FROM DiveOrganisations_tab WHERE org_id=" + ID;
			
			try
			{
				SqlCeDataReader rdDiveReg = Selmerix.DiveAssistant.PocketPC.PPCConnection.RunQuery(qyDiveRegQuery);
				
				if (rdDiveReg.Read()) 
				{
					m_ShortName = Selmerix.DiveAssistant.PocketPC.PPCConnection.getString(rdDiveReg, 0);
					m_FullName = Selmerix.DiveAssistant.PocketPC.PPCConnection.getString(rdDiveReg, 1);	
					LastUpdated = Selmerix.DiveAssistant.PocketPC.PPCConnection.getDate(rdDiveReg, 2);
				}

			}
			catch( Exception e )
			{
				Selmerix.DiveAssistant.PocketPC.Log.WriteLog("DiveOrganisation", "LoadOrganisation", e.ToString());
				Console.WriteLine ("Error: {0}", e.ToString ());
			}
		}


		public int getDiveQualificationCount()
		{
			return m_Qualifications.Count;
		}

		public DiveQualification getDiveQualification(int i)
		{
			return m_Qualifications.getQualification(i);
		}
		#region Save procedures
		protected override void doSave()
		{
			if(isNewObject)
			{
				InsertOrganisation();
			}
			else
			{
				UpdateOrganisation();
			}
		}

		private bool InsertOrganisation()
		{
			bool retval = true;
			// The values are positional, so the table's columns must run id, short name, full
			// name, last-updated; the stored time is DateTime.Now, not m_LastUpdated.
			String Query = "INSERT INTO DiveOrganisations_tab VALUES(" + ID + ", '" + Connection.SQLFix(m_ShortName) + "', '" + Connection.SQLFix(m_FullName) + "', '" + Connection.DateString(DateTime.Now) + "')";
			
			SqlCeConnection rdConn = Selmerix.DiveAssistant.PocketPC.PPCConnection.getLogConnection();

			try
			{
				SqlCeCommand rdDiveReg = rdConn.CreateCommand();
				rdDiveReg.CommandText = Query;
				rdDiveReg.ExecuteNonQuery();
			}
			catch( Exception e )
			{
				retval = false;
				// Returns false on any exception; the log gets only the id and short name, while
				// the exception text goes to the console.
				Selmerix.DiveAssistant.PocketPC.Log.WriteLog("DiveOrganisation", "InsertOrganisation", "ID:" + ID + " Organisation:" + m_ShortName);
				Console.WriteLine ("Error: {0}", e.ToString ());
			}
			return retval;
		}

		private bool UpdateOrganisation()
		{
			bool retval = true;
			// Also stamps LastUpdated with the current time; an update that matches no row raises
			// no error and still returns true.
			String Query = "UPDATE DiveOrganisations_tab SET short_name='" + Connection.SQLFix(m_ShortName) +"', full_name='" + Connection.SQLFix(m_FullName) + "', LastUpdated='" + Connection.DateString(DateTime.Now) + "' WHERE org_id=" + ID;

			SqlCeConnection rdConn = Selmerix.DiveAssistant.PocketPC.PPCConnection.getLogConnection();

			try
			{
				SqlCeCommand rdDiveReg = rdConn.CreateCommand();
				rdDiveReg.CommandText = Query;
				rdDiveReg.ExecuteNonQuery();
			}
			catch( Exception e )
			{
				retval = false;
				Selmerix.DiveAssistant.PocketPC.Log.WriteLog("DiveOrganisation", "UpdateOrganisation", "ID:" + ID + " Organisation:" + m_ShortName);
				Console.WriteLine ("Error: {0}", e.ToString ());
			}
			return retval;
		}

		public bool SaveSyncNew()
		{
			return InsertOrganisation();
		}

		public bool SaveSyncUpdate()
		{
			// Chooses insert or update by counting rows with this ID: a count of 1 takes
			// UpdateOrganisation and 0 takes InsertOrganisation. If the count query throws,
			// RowCount stays 0 and an insert is attempted.
			int RowCount = 0;
			string Query = "SELECT COUNT(org_id) FROM DiveOrganisations_tab WHERE org_id=" + ID;

			try
			{
				SqlCeDataReader rdRowCount = Selmerix.DiveAssistant.PocketPC.PPCConnection.RunQuery(Query);
				if (rdRowCount.Read()) 
				{
					// The count is read with GetInt64 and narrowed to int.
					RowCount = (int)rdRowCount.GetInt64(0);
					rdRowCount.Close();
				}
				
			}
			catch( Exception e )
			{
				Selmerix.DiveAssistant.PocketPC.Log.WriteLog("DiveOrganisation", "SaveSyncUpdate", e.ToString());
				Console.WriteLine ("Error: {0}", e.ToString ());
			}

			if(RowCount == 0)
				return InsertOrganisation();
			else
				return UpdateOrganisation();
		}
		#endregion
	}
}
