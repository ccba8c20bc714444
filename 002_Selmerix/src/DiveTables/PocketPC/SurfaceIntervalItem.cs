/*
 * Holds a table cell's grid position, its start and end pressure groups, and the interval's two
 * bounds, each split into hours and minutes. The constructor takes minutes before hours for each
 * bound. Callers must keep that order, because all four are plain ints and a swapped pair still
 * compiles.
 */
namespace Selmerix.DiveTables.PocketPC
{
	/// <summary>
	/// A cell of the surface interval table: the interval that takes a start group to an end group.
	/// </summary>
	public class SurfaceIntervalItem
	{
		private int m_row;
		private int m_col;
		private string m_startPg;
		private string m_endPg;
		private int m_startMins;
		private int m_startHrs;
		private int m_endMins;
		private int m_endHrs;

		public SurfaceIntervalItem(int row, int col, string startPg, string endPg, int startMins, int startHrs, int endMins, int endHrs)
		{
			m_row = row;
			m_col = col;
			m_startPg = startPg;
			m_endPg = endPg;
			m_startMins = startMins;
			m_startHrs = startHrs;
			m_endMins = endMins;
			m_endHrs = endHrs;
		}

		public int Row{ get{return m_row;} }
		public int Column{ get{return m_col;} }
		public string StartGroup{ get{return m_startPg;} }
		public string EndGroup{ get{return m_endPg;} }
		public int StartMinutes{ get{return m_startMins;} }
		public int StartHours{ get{return m_startHrs;} }
		public int EndMinutes{ get{return m_endMins;} }
		public int EndHours{ get{return m_endHrs;} }
	}
}
