/*
 * Stores a gas mix as O2, N2 and He values along with a type and a last-updated time. Every
 * property is a plain get and set with no checking.
 */
using System;
using System.Windows.Forms;
using OpenNETCF.Win32;

namespace Selmerix.DiveTables.PocketPC
{
	/// <summary>
	/// Summary description for Technical.
	/// </summary>
	public class Technical
	{
		/// <summary>
		/// The mix parts are kept as strings, and nothing here parses them or checks that they add
		/// up.
		/// </summary>
		string m_mixO2;
		string m_mixN2;
		string m_mixHe;
		string m_type;
		DateTime m_LastUpdated;

		public Technical()
		{
		}

		public string MixO2 {get { return m_mixO2;} set { m_mixO2 = value;} }
		public string MixN2 {get { return m_mixN2;} set { m_mixN2 = value;} }
		public string MixHe {get { return m_mixHe;} set { m_mixHe = value;} }
		public string Type {get { return m_type;} set { m_type = value;} }
		public DateTime LastUpdated {get { return m_LastUpdated;} set { m_LastUpdated = value;} }
	}
}
