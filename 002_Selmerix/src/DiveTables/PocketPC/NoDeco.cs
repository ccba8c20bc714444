/*
 * Holds one no-decompression table cell. The constructor sets the grid position, depth, pressure
 * group and time as text, plus three flags, and the getters hand them back unchanged. Nothing here
 * checks or computes values, so what each row, column and flag means is up to the callers.
 */
namespace Selmerix.DiveTables.PocketPC
{
	/// <summary>
	/// A cell of the no-deco table: the time to reach a pressure group at a depth.
	/// </summary>
	public class NoDeco
	{
		private int m_row;
		private int m_col;
		private double m_depth;
		private string m_pg;
		private string m_time;
		private bool m_limit;
		private bool m_safetyStop;
		private bool m_none;

		public NoDeco(int row, int col, double depth, string pg, string time, bool limit, bool safetyStop, bool none)
		{
			m_row = row;
			m_col = col;
			m_depth = depth;
			m_pg = pg;
			m_time = time;
			m_limit = limit;
			m_safetyStop = safetyStop;
			m_none = none;
		}

		public int Row{ get{return m_row;} }
		public int Column{ get{return m_col;} }
		public double Depth{ get{return m_depth;} }
		public string PressureGroup{ get{return m_pg;} }
		public string Time{ get{return m_time;} }
		public bool Limit{ get{return m_limit;} }
		public bool SafetyStop{ get{return m_safetyStop;} }
		public bool None{ get{return m_none;} }
	}
}
