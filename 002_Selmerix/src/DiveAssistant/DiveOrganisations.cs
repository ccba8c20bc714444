/*
 * Keeps the dive organisations of DiveOrganisations_tab, ordered by short name, and hands out new
 * organisation ids from a static counter. LoadMaxId seeds that counter from the table's largest
 * org_id, so ids from getNextId come after it. Deleting an organisation takes it out of the loaded
 * list and removes its row and its qualifications.
 */
using System;
using System.Data.SqlServerCe;
using Selmerix.DiveAssistant.PocketPC;

namespace Selmerix.DiveAssistant
{
	/// <summary>
	/// All dive organisations.
	/// </summary>
	public class DiveOrganisations : LoadableObjectList
	{
		/// <summary>
		/// Shared by all instances and 0 until LoadMaxId runs.
		/// </summary>
		protected static int maxId = 0;

		public static int getNextId()
		{
			maxId++;
			return maxId;
		}

		public static void LoadMaxId()
		{
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT Max(org_id) FROM DiveOrganisations_tab");
			try
			{
				reader.Read();
				// An empty table gives a NULL maximum, so the counter restarts at 0 and the first
				// new id is 1; a failing query is logged and leaves maxId as it was.
				if (reader.IsDBNull(0))
					maxId = 0;
				else
					maxId = (int)reader.GetInt64(0);
			}
			catch (Exception e)
			{
				Log.WriteLog("DiveOrganisations", "LoadMaxId", e.ToString());
			}
			finally
			{
				reader.Close();
			}
		}

		public DiveOrganisations(int anID)
		{
			TableName = "DiveOrganisations_tab";
			IdColumnName = "org_id";
			OrderByColumnName = "short_name";
			restricted = false;
			Construct(anID);
		}

		protected override LoadableObject CreateNewObject(int anId)
		{
			return new DiveOrganisation(anId);
		}

		public DiveOrganisation getOrganisation(int i)
		{
			EnsureLoaded();
			return (DiveOrganisation)sList[i];
		}

		/// <summary>
		/// Linear search by ID that returns null when none matches, whereas getOrganisation takes a
		/// list position.
		/// </summary>
		public DiveOrganisation getIdOrganisation(int id)
		{
			EnsureLoaded();
			for (int i = 0; i < sList.Count; i++)
			{
				DiveOrganisation organisation = (DiveOrganisation)sList[i];
				if (organisation.ID == id)
					return organisation;
			}
			return null;
		}

		public void DeleteOrganisation(int id)
		{
			DiveOrganisation organisation = getIdOrganisation(id);
			if (organisation != null)
				Remove(organisation);
			try
			{
				PPCConnection.RunStatement("DELETE FROM DiveOrganisations_tab WHERE org_id=" + id);
				PPCConnection.RunStatement("DELETE FROM DiveQualifications_tab WHERE org_id=" + id);
			}
			catch (Exception e)
			{
				Log.WriteLog("DiveOrganisations", "DeleteOrganisation", e.ToString());
			}
		}
	}
}
