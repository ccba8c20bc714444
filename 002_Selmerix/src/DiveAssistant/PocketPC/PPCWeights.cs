/*
 * Lists one diver's weightings from Weight_tab, ordered by Type. Each item is created as a
 * PPCWeight carrying the list's ID, and the class hands out new row IDs.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The weightings of a diver.
	/// </summary>
	public class PPCWeights : LoadableObjectList
	{
		/// <summary>
		/// -1 means the maximum has not been read yet, so the first getNextId calls LoadMaxId. An
		/// empty table then yields 1, and a largest Id of 3 yields 4.
		/// </summary>
		protected static int maxId = -1;

		public static void LoadMaxId()
		{
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT Max(Id) FROM Weight_tab");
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

		public PPCWeights(int aDiverId)
		{
			TableName = "Weight_tab";
			IdColumnName = "Id";
			OrderByColumnName = "Type";
			restricted = true;
			RestrictionColumnName = "DiverId";
			RestrictionValue = aDiverId;
			Construct(aDiverId);
		}

		protected override LoadableObject CreateNewObject(int anId)
		{
			return new PPCWeight(anId, ID);
		}

		public PPCWeight getWeight(int i)
		{
			EnsureLoaded();
			return (PPCWeight)sList[i];
		}

		public void DeleteWeight(int weightId)
		{
			// Stops at the first item with the ID. The database statements run even if no item
			// matched, and a failure in the first one skips the Delete_tab row.
			for (int i = 0; i < Count; i++)
			{
				if (getWeight(i).ID == weightId)
				{
					Remove(getWeight(i));
					break;
				}
			}
			try
			{
				PPCConnection.RunStatement("DELETE FROM Weight_tab WHERE Id=" + weightId);
				PPCConnection.RunStatement("INSERT INTO Delete_tab VALUES('Weighting', " + weightId + ")");
			}
			catch (Exception e)
			{
				Log.WriteLog("PPCWeights", "DeleteWeight", e.ToString());
			}
		}
	}
}
