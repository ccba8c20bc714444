/*
 * Lists one diver's operators from Operators_tab, ordered by OperatorName, and issues new operator
 * IDs from a static counter. Items are built as PPCOperator objects carrying the list's ID.
 */
using System;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The dive operators of a diver.
	/// </summary>
	public class PPCOperators : LoadableObjectList
	{
		/// <summary>
		/// -1 marks the counter as unread, so the first getNextId reads the table maximum. A
		/// largest ID of 12 gives 13 next, and an empty table gives 1.
		/// </summary>
		protected static int maxId = -1;

		public static int getNextId()
		{
			if (maxId == -1)
			{
				SqlCeDataReader reader = PPCConnection.RunQuery("SELECT Max(ID) FROM Operators_tab");
				reader.Read();
				maxId = reader.IsDBNull(0) ? 0 : (int)reader.GetInt64(0);
				reader.Close();
			}
			maxId++;
			return maxId;
		}

		public PPCOperators(int aDiverId)
		{
			TableName = "Operators_tab";
			IdColumnName = "ID";
			OrderByColumnName = "OperatorName";
			restricted = true;
			RestrictionColumnName = "DiverId";
			RestrictionValue = aDiverId;
			Construct(aDiverId);
		}

		protected override LoadableObject CreateNewObject(int anId)
		{
			return new PPCOperator(anId, ID);
		}

		public PPCOperator getOperator(int i)
		{
			EnsureLoaded();
			return (PPCOperator)sList[i];
		}

		public void DeleteOperator(int operatorId)
		{
			// Only the first item with the ID is removed. The database delete and the Delete_tab
			// entry follow whether or not an item was found.
			for (int i = 0; i < Count; i++)
			{
				if (getOperator(i).ID == operatorId)
				{
					Remove(getOperator(i));
					break;
				}
			}
			try
			{
				PPCConnection.RunStatement("DELETE FROM Operators_tab WHERE ID=" + operatorId);
				PPCConnection.RunStatement("INSERT INTO Delete_tab VALUES('Operator', " + operatorId + ")");
			}
			catch (Exception e)
			{
				Log.WriteLog("PPCOperators", "DeleteOperator", e.ToString());
			}
		}
	}
}
