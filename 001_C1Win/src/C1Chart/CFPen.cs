using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// A pen of the chart; it stands wherever a System.Drawing.Pen is asked for.
	/// </summary>
	public class CFPen : IDisposable
	{
		private Pen m_pen;

		public CFPen(Color color)
		{
			m_pen = new Pen(color);
		}

		public CFPen(Color color, float width)
		{
			m_pen = new Pen(color, width);
		}

		public Color Color
		{
			get { return m_pen.Color; }
			set { m_pen.Color = value; }
		}

		public static implicit operator Pen(CFPen p)
		{
			return p == null ? null : p.m_pen;
		}

		public void Dispose()
		{
			m_pen.Dispose();
		}
	}
}
