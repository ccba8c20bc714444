namespace Selmerix.DiveTables.PocketPC
{
	/// <summary>
	/// A cell of the repetitive dive table: the residual nitrogen time of a group at a depth.
	/// </summary>
	public class RepetitiveDiveItem
	{
		private int m_row;
		private int m_col;
		private string m_time;
		private string m_pg;
		private string m_depth;

		public RepetitiveDiveItem()
		{
		}

		public int Row{ get{return m_row;} set{m_row = value;} }
		public int Column{ get{return m_col;} set{m_col = value;} }
		public string Time{ get{return m_time;} set{m_time = value;} }
		public string PressureGroup{ get{return m_pg;} set{m_pg = value;} }
		public string Depth{ get{return m_depth;} set{m_depth = value;} }
	}
}
