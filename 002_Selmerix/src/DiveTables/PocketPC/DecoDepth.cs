using System.Windows.Forms;
using OpenNETCF.Win32;

namespace Selmerix.DiveTables.PocketPC
{
	/// <summary>
	/// Summary description for DecoDepth.
	/// </summary>
	public class DecoDepth
	{
		string m_depth;
	
		public DecoDepth()
		{
		}	

		/// <summary>
		/// The depth is kept as text and is never parsed or validated.
		/// </summary>
		public string Depth{ get{ return m_depth; } set { m_depth = value; } }
	}
}
