using System.Data.SqlServerCe;
using Selmerix.DiveAssistant.PocketPC;

namespace Selmerix.DiveTables.PocketPC
{
	/// <summary>
	/// Connection to the dive tables, which are kept in the log database.
	/// </summary>
	public class PPCTableConnection
	{
		public static SqlCeConnection getLogConnection()
		{
			return PPCConnection.getLogConnection();
		}

		public static SqlCeDataReader RunQuery(string query)
		{
			return PPCConnection.RunQuery(query);
		}

		public static void RunStatement(string statement)
		{
			PPCConnection.RunStatement(statement);
		}

		public static int getInt(SqlCeDataReader reader, int i)
		{
			return PPCConnection.getInt(reader, i);
		}
	}
}
