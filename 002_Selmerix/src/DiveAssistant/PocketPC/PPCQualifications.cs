/*
 * Lists one diver's qualifications from DiverQualification_tab in qualificationId order and
 * numbers new ones from a static counter. Items are built as PPCQualification, and the inherited
 * getIdQualification finds one by ID before it is deleted.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The qualifications of a diver.
	/// </summary>
	public class PPCQualifications : Qualifications
	{
		/// <summary>
		/// Starts at 0, and getNextId never reads the table, so LoadMaxId must be called before the
		/// first new ID is taken. A largest stored ID of 5 then yields 6.
		/// </summary>
		protected static int maxId = 0;

		public static int getNextId()
		{
			maxId++;
			return maxId;
		}

		public static void LoadMaxId()
		{
			SqlCeDataReader reader = PPCConnection.RunQuery("SELECT Max(qualificationId) FROM DiverQualification_tab");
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
				Log.WriteLog("PPCQualifications", "LoadMaxId", e.ToString());
			}
			finally
			{
				reader.Close();
			}
		}

		public PPCQualifications(int aDiverId)
		{
			TableName = "DiverQualification_tab";
			IdColumnName = "qualificationId";
			OrderByColumnName = "qualificationId";
			restricted = true;
			RestrictionColumnName = "DiverId";
			RestrictionValue = aDiverId;
			Construct(aDiverId);
		}

		protected override LoadableObject CreateNewObject(int anId)
		{
			return new PPCQualification(anId, ID);
		}

		public void DeleteQualification(int qualificationId)
		{
			Qualification item = getIdQualification(qualificationId);
			if (item != null)
				Remove(item);
			// Both statements share one try block, so if the delete throws, no Delete_tab row is
			// written.
			try
			{
				PPCConnection.RunStatement("DELETE FROM DiverQualification_tab WHERE qualificationId=" + qualificationId);
				PPCConnection.RunStatement("INSERT INTO Delete_tab VALUES('Qualification', " + qualificationId + ")");
			}
			catch (Exception e)
			{
				Log.WriteLog("PPCQualifications", "DeleteQualification", e.ToString());
			}
		}
	}
}
