/*
 * Two plain data holders for the dive tables: DecoItem carries six string values for one table
 * entry, and SurfaceIntervalColumn pairs a position with a value. Neither class checks or converts
 * what it stores, and unset properties return null.
 */
namespace Selmerix.DiveTables.PocketPC
{
	/// <summary>
	/// Summary description for DecoItem.
	/// </summary>
	public class DecoItem
	{
		// Inner Variables
		private string m_depth;
		private string m_row;
		private string m_col;
		private string m_time;
		private string m_stopdepth;
		private string m_stoptime;
		
		//Default Constructor
		public DecoItem()
		{
		}
	
		//Properties
		public string Depth
		{
			get{return m_depth;}
			set{m_depth = value;}
		}
		
		public string Row
		{
			get{return m_row;}
			set{m_row = value;}
		}
			
		public string Column
		{
			get{return m_col;}
			set{m_col = value;}
		}
		
		public string Time
		{
			get{return m_time;}
			set{m_time = value;}
		}
		
		public string StopDepth
		{
			get{return m_stopdepth;}
			set{m_stopdepth = value;}
		}
		
		public string StopTime
		{
			get{return m_stoptime;}
			set{m_stoptime = value;}
		}
		
	}
	
	
	
	/// <summary>
	/// Like DecoItem, both members are free-form strings, so callers parse Pos and Value
	/// themselves.
	/// </summary>
	public class SurfaceIntervalColumn
	{
		// Inner Variables
		private string m_pos;
		private string m_value;
		
		//Default Constructor
		public SurfaceIntervalColumn()
		{
		}
		
		//Properties
		public string Pos
		{
			get{return m_pos;}
			set{m_pos = value;}
		}
		
		public string Value
		{
			get{return m_value;}
			set{m_value = value;}
		}
		
	}
}
