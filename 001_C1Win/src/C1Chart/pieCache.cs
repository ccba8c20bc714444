using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// What a drawn pie group keeps: the pies' places, radii and slices.
	/// </summary>
	internal class pieCache : noCache
	{
		private RectangleF m_rect;
		private int m_rows, m_cols, m_series, m_pies;
		private int m_radius = 0;
		private double m_radiusX = 0, m_radiusY = 0;
		// per series and pie: centre, start and sweep (degrees, clockwise) of the slice
		private double[,] m_cx, m_cy, m_start, m_sweep;
		// per pie: the faces of its 3D slices, nearest first
		private SortablePolyList[] m_polys;

		internal pieCache(ChartPlot plotarea, ChartGroup group, RectangleF rect, int rows, int cols, int series, int pies)
			: base(plotarea, group)
		{
			m_rect = rect;
			m_rows = rows;
			m_cols = cols;
			m_series = series;
			m_pies = pies;
			m_cx = new double[series, pies];
			m_cy = new double[series, pies];
			m_start = new double[series, pies];
			m_sweep = new double[series, pies];
			m_polys = new SortablePolyList[pies];
		}

		internal void setRadius(int radius)
		{
			m_radius = radius;
		}

		internal void setRadiusXY(double rx, double ry)
		{
			m_radiusX = rx;
			m_radiusY = ry;
		}

		// a hole keeps no sweep
		internal void setSlice(int series, int point, double cx, double cy, double start, double sweep)
		{
			if (series < 0 || series >= m_series || point < 0 || point >= m_pies)
				return;
			if (sweep < 0)
			{
				start += sweep;
				sweep = -sweep;
			}
			m_cx[series, point] = cx;
			m_cy[series, point] = cy;
			m_start[series, point] = start;
			m_sweep[series, point] = sweep;
		}

		internal void setSlice3d(int point, SortablePolyList polys)
		{
			if (point >= 0 && point < m_pies)
				m_polys[point] = polys;
		}

		// an angle in radians, moved to 0..2pi when positive
		internal double convertAngle(double angle, bool positive)
		{
			if (positive)
			{
				double full = 2 * Math.PI;
				angle %= full;
				if (angle < 0)
					angle += full;
			}
			return angle;
		}

		// the slice tops: circles, or ellipses in 3D
		private double _rx
		{
			get { return m_radiusX > 0 ? m_radiusX : m_radius; }
		}
		private double _ry
		{
			get { return m_radiusY > 0 ? m_radiusY : m_radius; }
		}

		private bool hasSlice(int s, int p)
		{
			return s >= 0 && s < m_series && p >= 0 && p < m_pies && m_sweep[s, p] > 0;
		}

		// the rim of slice (s, p) at an angle in degrees
		private PointD rimPoint(int s, int p, double deg)
		{
			double a = deg * Math.PI / 180.0;
			double t = Math.Atan2(_rx * Math.Sin(a), _ry * Math.Cos(a));
			return new PointD(m_cx[s, p] + _rx * Math.Cos(t), m_cy[s, p] + _ry * Math.Sin(t));
		}

		// the middle of the slice's rim
		public override Point getChartDataPointPosition(int seriesIndex, int pointIndex)
		{
			if (!hasSlice(seriesIndex, pointIndex))
				return nopoint;
			return rimPoint(seriesIndex, pointIndex, m_start[seriesIndex, pointIndex] + m_sweep[seriesIndex, pointIndex] / 2).ToPoint();
		}

		// towards the centre of the slice's pie
		public override PointD getUnitRadialOffsets(int seriesIndex, int pointIndex)
		{
			if (!hasSlice(seriesIndex, pointIndex))
				return nopointd;
			PointD d = getChartDataPointPositionD(seriesIndex, pointIndex);
			return getUnitOffsets(d.X, d.Y, m_cx[seriesIndex, pointIndex], m_cy[seriesIndex, pointIndex]);
		}

		// pixels from (x, y) to the top of slice (s, p): 0 inside
		private double sliceDistance(int s, int p, double x, double y)
		{
			double dx = x - m_cx[s, p], dy = y - m_cy[s, p];
			double a = (Math.Atan2(dy, dx) * 180.0 / Math.PI - m_start[s, p]) % 360.0;
			if (a < 0)
				a += 360.0;
			if (a <= m_sweep[s, p])
			{
				double rr = Math.Sqrt(dx * dx / (_rx * _rx) + dy * dy / (_ry * _ry));
				return rr <= 1 ? 0 : Math.Sqrt(dx * dx + dy * dy) * (1 - 1 / rr);
			}
			PointD p1 = rimPoint(s, p, m_start[s, p]), p2 = rimPoint(s, p, m_start[s, p] + m_sweep[s, p]);
			return Math.Min(minDistanceToSegment(m_cx[s, p], m_cy[s, p], p1.X, p1.Y, x, y),
				minDistanceToSegment(m_cx[s, p], m_cy[s, p], p2.X, p2.Y, x, y));
		}

		// the slice whose top or 3D side is nearest (x, y)
		public override bool getNearestDataPoint(int x, int y, CoordinateFocusEnum focus, out int seriesIndex, out int pointIndex, out int distance)
		{
			seriesIndex = -1;
			pointIndex = -1;
			distance = -1;
			double best = double.MaxValue;
			for (int s = 0; s < m_series; s++)
			{
				for (int p = 0; p < m_pies; p++)
				{
					if (!hasSlice(s, p))
						continue;
					double d = sliceDistance(s, p, x, y);
					if (d < best)
					{
						best = d;
						seriesIndex = s;
						pointIndex = p;
					}
				}
			}
			foreach (SortablePolyList polys in m_polys)
			{
				int s, p;
				double d;
				if (polys != null && best > 0 && polys.GetNearestDataPoint(x, y, best, out s, out p, out d))
				{
					best = d;
					seriesIndex = s;
					pointIndex = p;
				}
			}
			if (seriesIndex < 0)
				return false;
			distance = asInt(best);
			return true;
		}
	}
}
