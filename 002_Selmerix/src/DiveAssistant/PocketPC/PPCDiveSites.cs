/*
 * Lists the dive sites of one location from DiveSites_tab, filtered by LocationID and sorted by
 * Name. New site ids come from a static counter that, unlike the kit and stop lists, loads its own
 * starting value on first use.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The dive sites of a location.
	/// </summary>
	public class PPCDiveSites : LoadableObjectList
	{
		/// <summary>
		/// -1 marks the counter as not yet loaded; LoadMaxId replaces it with the table maximum, or
		/// with 0 when the table is empty.
		/// </summary>
		protected static int maxId = -1;

		public static void LoadMaxId()
		{
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT Max(DiveSiteID) FROM DiveSites_tab");
			// There is no catch here, so a failing query reaches the caller, including getNextId,
			// and leaves maxId unchanged.
			try
			{
				reader.Read();
				if (reader.IsDBNull(0))
					maxId = 0;
				else
					maxId = (int)reader.GetInt64(0);
			}
			finally
			{
				reader.Close();
			}
		}

		public static int getNextId()
		{
			if (maxId == -1)
			{
				LoadMaxId();
			}
			maxId++;
			return maxId;
		}

		public PPCDiveSites(int aLocationId)
		{
			TableName = "DiveSites_tab";
			IdColumnName = "DiveSiteID";
			OrderByColumnName = "Name";
			restricted = true;
			RestrictionColumnName = "LocationID";
			RestrictionValue = aLocationId;
			Construct(aLocationId);
		}

		protected override LoadableObject CreateNewObject(int anId)
		{
			return new PPCDiveSite(anId);
		}

		public PPCDiveSite getDiveSite(int i)
		{
			EnsureLoaded();
			return (PPCDiveSite)sList[i];
		}

		public PPCDiveSite getIdDiveSite(int id)
		{
			EnsureLoaded();
			for (int i = 0; i < sList.Count; i++)
			{
				PPCDiveSite site = (PPCDiveSite)sList[i];
				if (site.ID == id)
					return site;
			}
			return null;
		}

		public void DeleteDiveSite(int id)
		{
			PPCDiveSite site = getIdDiveSite(id);
			if (site != null)
				Remove(site);
			try
			{
				PPCConnection.RunStatement("DELETE FROM DiveSites_tab WHERE DiveSiteID=" + id);
				PPCConnection.RunStatement("INSERT INTO Delete_tab VALUES('DiveSite', " + id + ")");
			}
			catch (Exception e)
			{
				Log.WriteLog("PPCDiveSites", "DeleteDiveSite", e.ToString());
			}
		}
	}
}
