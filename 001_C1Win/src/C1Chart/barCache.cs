using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// What a drawn bar group keeps: its scaling, its bars and their polygons.
	/// A point is found through the rectangle its bar was drawn in.
	/// </summary>
	internal class barCache : xyCache
	{
		internal barPointList barList = null;

		internal barCache(ChartPlot plotarea, ChartGroup group) : base(plotarea, group)
		{
		}

		private barPointList.pSpec getPSpec(int seriesIndex, int pointIndex)
		{
			if (barList == null)
				return null;
			for (int i = 0; i < barList.Count; i++)
			{
				barPointList.pSpec p = barList._xSpec(i).getSeriesPSpec(seriesIndex);
				if (p != null && p.point == pointIndex)
					return p;
			}
			return null;
		}

		public override Rectangle getRectFromDataIndex(int seriesIndex, int pointIndex)
		{
			barPointList.pSpec p = getPSpec(seriesIndex, pointIndex);
			return p == null ? Rectangle.Empty : p.crect;
		}

		// the middle of the end of the bar away from the axis
		public override Point getChartDataPointPosition(int seriesIndex, int pointIndex)
		{
			barPointList.pSpec p = getPSpec(seriesIndex, pointIndex);
			if (p == null || p.crect.IsEmpty || _data.IsHole(p.yval))
				return nopoint;
			Rectangle r = p.crect;
			bool up = p.yval >= 0;
			if (m_inverted)
				return new Point(up == (m_xscale > 0) ? r.Right : r.Left, r.Top + half(r.Height));
			return new Point(r.Left + half(r.Width), up == (m_yscale < 0) ? r.Top : r.Bottom);
		}

		// the bar under (x, y), else the nearest bar along the focus
		public override bool getNearestDataPoint(int x, int y, CoordinateFocusEnum focus, out int seriesIndex, out int pointIndex, out int distance)
		{
			seriesIndex = -1;
			pointIndex = -1;
			distance = -1;
			if (barList == null)
				return false;
			for (int i = 0; i < barList.Count; i++)
			{
				foreach (barPointList.pSpec p in barList._xSpec(i).paSpec)
				{
					Rectangle r = p.crect;
					if (r.IsEmpty)
						continue;
					int dx = x < r.Left ? r.Left - x : (x > r.Right ? x - r.Right : 0);
					int dy = y < r.Top ? r.Top - y : (y > r.Bottom ? y - r.Bottom : 0);
					int d;
					if (focus == CoordinateFocusEnum.XCoord)
						d = m_inverted ? dy : dx;
					else if (focus == CoordinateFocusEnum.YCoord)
						d = m_inverted ? dx : dy;
					else
						d = asInt(Math.Sqrt(dx * dx + dy * dy));
					if (distance < 0 || d < distance)
					{
						distance = d;
						seriesIndex = p.series;
						pointIndex = p.point;
					}
				}
			}
			return distance >= 0;
		}
	}
}
