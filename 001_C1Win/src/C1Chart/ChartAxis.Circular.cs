using System;
using System.Drawing;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	internal partial class ChartAxis
	{
		#region method "AutoPositionCircularAxis"
		/// <summary>
		/// Polar and radar axes: the X axis takes the largest circle that leaves room for its title
		/// (placed at its compass side) and for its annotations around it; the Y axes share that circle.
		/// </summary>
		private void AutoPositionCircularAxis(Graphics g, Rectangle r)
		{
			if (m_symFont == null)
				m_symFont = new Font("Symbol", Style.Font.Size);
			if (!_isAxisX)
			{
				m_axisRect = _area.AxisX.m_axisRect;
				calculateCircularParameters(g);
				return;
			}
			if (m_text != null && m_text.Length > 0)
				r = RemainingRect(r);
			m_axisRect = circle(r, Size.Empty);
			calculateCircularParameters(g);
			Size ext = getMaxCircularLabelExtents(g);
			m_axisRect = circle(r, ext);
			calculateCircularParameters(g);
		}

		private Rectangle circle(Rectangle r, Size ext)
		{
			int tick = m_thickness * (majorSizeFactor + 1);
			int d = Math.Min(r.Width - 2 * (ext.Width + tick), r.Height - 2 * (ext.Height + tick));
			if (d < 1) d = 1;
			return new Rectangle(r.X + half(r.Width - d), r.Y + half(r.Height - d), d, d);
		}
		#endregion
	}
}
