/*
 * One qualification row of DiveQualifications_tab, keyed by qualificationId and tied to an
 * organisation by org_id. Getters call EnsureLoaded before returning a field, and setters only set
 * isDirty and the field. doSave chooses insert or update by isNewObject, while the sync methods
 * choose by what the table holds. Insert and update return false after logging a failed statement.
 */
using System;
using System.Data.SqlServerCe;
using Selmerix.DiveAssistant.PocketPC;

namespace Selmerix.DiveAssistant
{
	/// <summary>
	/// A qualification that a dive organisation awards.
	/// </summary>
	public class DiveQualification : LoadableObject
	{
		protected int m_OrganisationId;
		protected int m_QualificationLevel;
		protected string m_QualificationName;
		protected DateTime m_LastUpdated;

		public DiveQualification()
		{
		}

		public DiveQualification(int anID)
		{
			Construct(anID);
		}

		public int OrganisationId
		{
			get { EnsureLoaded(); return m_OrganisationId; }
			set { isDirty = true; m_OrganisationId = value; }
		}

		public int QualificationLevel
		{
			get { EnsureLoaded(); return m_QualificationLevel; }
			set { isDirty = true; m_QualificationLevel = value; }
		}

		public string QualificationName
		{
			get { EnsureLoaded(); return m_QualificationName; }
			set { isDirty = true; m_QualificationName = value; }
		}

		public DateTime LastUpdated
		{
			get { EnsureLoaded(); return m_LastUpdated; }
			set { isDirty = true; m_LastUpdated = value; }
		}

		protected override void doLoad()
		{
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT org_id, qualification_level, qualification_name, lastupdated " +
				"FROM DiveQualifications_tab WHERE qualificationId=" + ID);
			// With no row for this id the fields keep their defaults: 0, null and
			// DateTime.MinValue.
			if (reader.Read())
			{
				m_OrganisationId = PPCConnection.getInt(reader, 0);
				m_QualificationLevel = PPCConnection.getInt(reader, 1);
				m_QualificationName = PPCConnection.getString(reader, 2);
				m_LastUpdated = PPCConnection.getDate(reader, 3);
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
				// VALUES names no columns, so the order id, org_id, level, name, date must match
				// the table's column order; the name goes through SQLFix, which doubles its
				// quotes.
				PPCConnection.RunStatement("INSERT INTO DiveQualifications_tab VALUES(" +
					ID + ", " +
					m_OrganisationId + ", " +
					m_QualificationLevel + ", '" +
					Connection.SQLFix(m_QualificationName) + "', '" +
					Connection.DateString(m_LastUpdated) + "')");
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("DiveQualification", "InsertQualification", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		private bool UpdateQualification()
		{
			bool ret = true;
			try
			{
				PPCConnection.RunStatement("UPDATE DiveQualifications_tab SET org_id=" + m_OrganisationId +
					", qualification_level=" + m_QualificationLevel +
					", qualification_name='" + Connection.SQLFix(m_QualificationName) +
					"', lastupdated='" + Connection.DateString(m_LastUpdated) +
					"' WHERE qualificationId=" + ID);
			}
			catch (Exception e)
			{
				ret = false;
				Log.WriteLog("DiveQualification", "UpdateQualification", "ID:" + ID + " " + e.ToString());
			}
			return ret;
		}

		public bool SaveSyncNew()
		{
			// Inserts without checking whether the id is already in the table.
			return InsertQualification();
		}

		public bool SaveSyncUpdate()
		{
			// Counts the rows with this id first: 0 leads to an insert and anything else to an
			// update, so one call serves records both new to the device and already on it.
			int count = 0;
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT COUNT(qualificationId) FROM DiveQualifications_tab WHERE qualificationId=" + ID);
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
