/*
 * Holds the values of one planned dive, and every property reads and writes its field directly,
 * with no checks or calculation.
 */
using System;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Summary description for Plan.
	/// </summary>
	public class Plan
	{
		#region Private Variables

		/// <summary>
		/// Nothing links DiveTime to TimeInHours and TimeInMinutes, or the three SI fields to each
		/// other, since each value is stored separately. Unset numbers read as 0, strings as null
		/// and DiveDate as DateTime.MinValue.
		/// </summary>
		private DateTime m_Date;
		private double m_Depth;
		private int m_Time;
		private string m_PGOut;
		private string m_PGIn;
		private int m_SIhours;
		private int m_SIdays;
		private int m_SIminutes;
		private int m_TimeInMinutes;
		private int m_TimeInHours;

		#endregion
	
		public Plan()
		{}
		#region Public Properties
		public DateTime DiveDate
		{
			get{ return m_Date; }
			set{ m_Date = value; }
		}

		public double Depth
		{
			get{ return m_Depth; }
			set{ m_Depth = value; }
		}

		public int DiveTime
		{
			get{ return m_Time; }
			set{ m_Time = value; }
		}

		public string PGOut
		{
			get{ return m_PGOut; }
			set{ m_PGOut = value; }
		}

		public string PGIn
		{
			get{ return m_PGIn; }
			set{ m_PGIn = value; }
		}

		public int SIdays
		{
			get{ return m_SIdays; }
			set{ m_SIdays = value; }
		}

		public int SIhours
		{
			get{ return m_SIhours; }
			set{ m_SIhours = value; }
		}

		public int SIminutes
		{
			get{ return m_SIminutes; }
			set{ m_SIminutes = value; }
		}

		public int TimeInHours
		{
			get{ return m_TimeInHours; }
			set{ m_TimeInHours = value; }
		}

		public int TimeInMinutes
		{
			get{ return m_TimeInMinutes; }
			set{ m_TimeInMinutes = value; }
		}
		#endregion
	}
}
