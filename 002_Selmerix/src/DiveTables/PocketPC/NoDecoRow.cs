/*
 * Plain data holder pairing two strings, a position and a value, as get/set properties with no
 * checks or conversion.
 */
namespace Selmerix.DiveTables.PocketPC
{
	/// <summary>
	/// Summary description for NoDecoRow.
	/// </summary>
	public class NoDecoRow
	{
		public NoDecoRow()
		{
		}

		private string		m_pos;
		private string		m_value;

		public string Pos
		{
			get
			{
				return m_pos;
			}
			set
			{
				m_pos = value;
			}
		}
		public string Value
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
			}
		}
	}
}
