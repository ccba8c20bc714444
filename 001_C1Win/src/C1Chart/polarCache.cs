using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// What a drawn polar group keeps: the circle it was drawn in, to map an angle (X) and
	/// a radius (Y) to pixels and back.
	/// </summary>
	internal class polarCache : noCache
	{
		protected ChartAxis m_xaxis;
		protected double m_cx, m_cy, m_scale, m_yMin, m_yMax;
		protected bool m_xReversed, m_yReversed;

		internal polarCache(ChartPlot plotarea, ChartGroup group) : base(plotarea, group)
		{
			m_xaxis = plotarea._chartarea.AxisX;
			ChartAxis yaxis = plotarea._chartarea.AxisY;
			m_cx = m_xaxis.Translation;
			m_cy = yaxis.Translation;
			m_scale = yaxis.Scaling;
			m_yMin = yaxis.Min;
			m_yMax = yaxis.Max;
			m_xReversed = m_xaxis.Reversed;
			m_yReversed = yaxis.Reversed;
		}

		// the angle (radians, counterclockwise from east) of an X value, and back
		protected virtual double angleOf(double x)
		{
			double a = m_xaxis._circular._toRadians(x + m_xaxis._circularStart);
			return m_xReversed ? -a : a;
		}
		protected virtual double xOf(double angle)
		{
			if (m_xReversed)
				angle = -angle;
			double max = m_xaxis._circularMax;
			double x = (m_xaxis._circular._fromRadians(angle) - m_xaxis._circularStart) % max;
			return x < 0 ? x + max : x;
		}

		// the data point as drawn (stacked if so), or nopointd
		protected virtual PointD getDrawnPoint(int seriesIndex, int pointIndex)
		{
			PointD d = getChartDataPoint(seriesIndex, pointIndex);
			if (!isPoint(d))
				return nopointd;
			if (m_stacks != null)
			{
				int i = 0;
				for (; i < m_stacks.Count; i++)
				{
					if (m_stacks[i].s == seriesIndex && m_stacks[i].X == d.X)
					{
						d.Y = m_stacks[i].Y;
						break;
					}
				}
				if (i == m_stacks.Count)
					return nopointd;
			}
			// points off the scale show no symbol
			if (Math.Abs(d.Y) > m_yMax || Math.Abs(d.Y) < m_yMin)
				return nopointd;
			return d;
		}

		public override Point getCoordFromDataCoord(double x, double y)
		{
			double r = (m_yReversed ? m_yMax - y : y - m_yMin) * m_scale;
			double a = angleOf(x);
			return new PointD(m_cx + r * Math.Cos(a), m_cy - r * Math.Sin(a)).ToPoint();
		}

		public override PointD getDataCoordFromCoord(int x, int y)
		{
			double dx = x - m_cx, dy = m_cy - y;
			double r = Math.Sqrt(dx * dx + dy * dy) / m_scale;
			return new PointD(xOf(Math.Atan2(dy, dx)), m_yReversed ? m_yMax - r : r + m_yMin);
		}

		public override Point getChartDataPointPosition(int seriesIndex, int pointIndex)
		{
			PointD d = getDrawnPoint(seriesIndex, pointIndex);
			if (!isPoint(d))
				return nopoint;
			return getCoordFromDataCoord(d.X, d.Y);
		}

		// towards the centre of the circle
		public override PointD getUnitRadialOffsets(int seriesIndex, int pointIndex)
		{
			PointD d = getChartDataPointPositionD(seriesIndex, pointIndex);
			if (!isPoint(d))
				return nopointd;
			return getUnitOffsets(d.X, d.Y, m_cx, m_cy);
		}

		// nearest by pixels (XandYCoord), along the circle through the point (XCoord) or along its ray (YCoord)
		public override bool getNearestDataPoint(int x, int y, CoordinateFocusEnum focus, out int seriesIndex, out int pointIndex, out int distance)
		{
			seriesIndex = -1;
			pointIndex = -1;
			distance = -1;
			double best = double.MaxValue;
			double rm = Math.Sqrt((x - m_cx) * (x - m_cx) + (y - m_cy) * (y - m_cy));
			double am = Math.Atan2(m_cy - y, x - m_cx);
			for (int s = 0; s < _seriesList.Count; s++)
			{
				int n = getChartSeries(s).PointData.Length;
				for (int p = 0; p < n; p++)
				{
					Point pt = getChartDataPointPosition(s, p);
					if (!isPoint(pt))
						continue;
					double dx = pt.X - m_cx, dy = m_cy - pt.Y;
					double rp = Math.Sqrt(dx * dx + dy * dy), d;
					if (focus == CoordinateFocusEnum.XCoord)
						d = rp * Math.Abs(Math.IEEERemainder(Math.Atan2(dy, dx) - am, 2 * Math.PI));
					else if (focus == CoordinateFocusEnum.YCoord)
						d = Math.Abs(rp - rm);
					else
						d = Math.Sqrt((pt.X - x) * (pt.X - x) + (pt.Y - y) * (pt.Y - y));
					if (d < best)
					{
						best = d;
						seriesIndex = s;
						pointIndex = p;
					}
				}
			}
			if (seriesIndex < 0)
				return false;
			distance = asInt(best);
			return true;
		}
	}
}
