using System;
using System.Globalization;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Helpers for building SQL strings.
	/// </summary>
	public class Connection
	{
		/// <summary>
		/// Doubles the quotes of a string put into a SQL literal
		/// </summary>
		public static string SQLFix(string value)
		{
			if (value == null)
				return "";
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Date as written into the database and the sync files
		/// </summary>
		public static string DateString(DateTime date)
		{
			return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}
	}
}
