using System;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Windows.Forms;
using Selmerix.DiveAssistant.PocketPC;

namespace Selmerix.DiveAssistant
{
	public class DiveQualifications : LoadableObjectList
	{
		/// <summary>
		/// Shared by every instance. LoadMaxId must run first, or ids restart at 1 even when rows
		/// already exist.
		/// </summary>
		protected static int maxId;
		/// <summary>
		/// Increments before returning, so after LoadMaxId reads 7 the next call returns 8.
		/// </summary>
		public static int getNextId()
		{
			maxId++;
			return maxId;
		}
		public static void LoadMaxId()
		{
			string sqlMaxId = "SELECT Max(qualificationId) FROM DiveQualifications_tab";
			SqlCeDataReader reader = PPCConnection.RunQuery(sqlMaxId);
			try
			{
				reader.Read();
				// Max over an empty table returns NULL, so the counter starts at 0 and the first
				// id handed out is 1.
				if (reader.IsDBNull(0))
					maxId = 0;
				else
					maxId = (int)reader.GetInt64(0);
			}
			catch (Exception ex)
			{
				// On failure maxId keeps whatever value it had, and the reader is still closed in
				// finally.
				Log.WriteLog("DiveQualifications", "LoadMaxId", ex.ToString());
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// get the ith element
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		public DiveQualification getQualification(int i)
		{
			EnsureLoaded(); 
			// i is a position in the loaded list, not a qualification ID.
			return (DiveQualification) sList[i];
		}

		/// <summary>
		/// Initialize table to load qualifications for select organization
		/// </summary>
		/// <param name="orgId"></param>
		public DiveQualifications(int orgId)
		{
			this.TableName = "DiveQualifications_tab";
			this.IdColumnName = "qualificationId";
			this.OrderByColumnName = "qualification_name";
			// Only qualifications with this org_id are loaded, sorted by qualification_name.
			this.restricted = true;
			this.RestrictionColumnName = "org_id";
			this.RestrictionValue = orgId;
		}

		/// <summary>
		/// Create a DiveQualification object
		/// </summary>
		/// <param name="anId"></param>
		/// <returns></returns>
		protected override LoadableObject CreateNewObject(int anId)
		{
			return new DiveQualification(anId);
		}

		/// <summary>
		/// Get the qualification by ID
		/// </summary>
		/// <param name="orgId"></param>
		/// <returns></returns>
		public DiveQualification getIdQualification(int orgId)
		{
			EnsureLoaded();

			DiveQualification qualification = null;

			// The parameter is compared to each qualification's ID. The first match is returned,
			// and null if none matches.
			for (int i = 0; i < Count; i++)
			{
				qualification = getQualification(i);
				if (qualification.ID == orgId)
					return qualification;
				
			}
			
			return null;

		}
	}
}
