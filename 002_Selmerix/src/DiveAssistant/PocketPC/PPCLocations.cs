/*
 * Lists one diver's dive locations from Locations_tab, ordered by Location, and numbers new
 * locations from a static counter shared by all instances. Items are made as PPCLocation through
 * CreateNewObject, found by position or by ID, and removed both from the list and from the
 * database.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The dive locations of a diver.
	/// </summary>
	public class PPCLocations : LoadableObjectList
	{
		/// <summary>
		/// getNextId never queries the table, so LoadMaxId has to run first; otherwise numbering
		/// starts at 1. If LoadMaxId fails, the error is logged and the counter keeps its previous
		/// value.
		/// </summary>
		protected static int maxId = 0;

		public static int getNextId()
		{
			maxId++;
			return maxId;
		}

		public static void LoadMaxId()
		{
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT Max(LocationId) FROM Locations_tab");
			try
			{
				reader.Read();
				if (reader.IsDBNull(0))
					maxId = 0;
				else
					maxId = (int)reader.GetInt64(0);
			}
			catch (Exception e)
			{
				Log.WriteLog("PPCLocations", "LoadMaxId", e.ToString());
			}
			finally
			{
				reader.Close();
			}
		}

		public PPCLocations(int aDiverId)
		{
			TableName = "Locations_tab";
			IdColumnName = "LocationId";
			OrderByColumnName = "Location";
			restricted = true;
			RestrictionColumnName = "DiverId";
			RestrictionValue = aDiverId;
			Construct(aDiverId);
		}

		protected override LoadableObject CreateNewObject(int anId)
		{
			return new PPCLocation(anId, ID);
		}

		public PPCLocation getLocation(int i)
		{
			EnsureLoaded();
			return (PPCLocation)sList[i];
		}

		public PPCLocation getIDLocation(int id)
		{
			EnsureLoaded();
			for (int i = 0; i < sList.Count; i++)
			{
				PPCLocation location = (PPCLocation)sList[i];
				if (location.ID == id)
					return location;
			}
			return null;
		}

		public void DeleteLocation(int locationId)
		{
			PPCLocation item = getIDLocation(locationId);
			if (item != null)
				Remove(item);
			// The deletes run even when the location was not in the list. Dive sites with this
			// LocationId are deleted too, and a Delete_tab row records the kind and the ID. If a
			// statement throws, the ones after it are skipped.
			try
			{
				PPCConnection.RunStatement("DELETE FROM Locations_tab WHERE LocationId=" + locationId);
				PPCConnection.RunStatement("DELETE FROM DiveSites_tab WHERE LocationId=" + locationId);
				PPCConnection.RunStatement("INSERT INTO Delete_tab VALUES('Location', " + locationId + ")");
			}
			catch (Exception e)
			{
				Log.WriteLog("PPCLocations", "DeleteLocation", e.ToString());
			}
		}
	}
}
