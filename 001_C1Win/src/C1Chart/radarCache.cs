using System;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// What a drawn radar group keeps: its points by X value, one spoke each, the first one up.
	/// </summary>
	internal class radarCache : polarCache
	{
		private barPointList m_points = null;

		internal radarCache(ChartPlot plotarea, ChartGroup group) : base(plotarea, group)
		{
		}

		// the stacked points; unstacked ones are read from the data
		internal void setBarPointList(barPointList points)
		{
			m_points = points;
		}

		private barPointList _points
		{
			get
			{
				if (m_points == null)
					m_points = new barPointList(_data);
				return m_points;
			}
		}

		// the spokes are Max / (number of X values) apart
		private double _step
		{
			get { return m_xaxis._circular._toRadians(m_xaxis._circularMax / _points.Count); }
		}

		// the first spoke is up
		private double _start
		{
			get { return m_xaxis._circular.GetStartRadians() + Math.PI / 2.0; }
		}

		// the angle of a spoke number
		protected override double angleOf(double i)
		{
			double a = i * _step + _start;
			return m_xReversed ? Math.PI - a : a;
		}

		// the X value of the spoke nearest an angle
		protected override double xOf(double angle)
		{
			if (m_xReversed)
				angle = Math.PI - angle;
			int n = _points.Count;
			if (n == 0)
				return double.NaN;
			int i = (int)Math.Round((angle - _start) / _step) % n;
			return _points._xSpec(i < 0 ? i + n : i).X;
		}

		// Y as drawn (stacked if so)
		protected override PointD getDrawnPoint(int seriesIndex, int pointIndex)
		{
			PointD d = getChartDataPoint(seriesIndex, pointIndex);
			if (!isPoint(d))
				return nopointd;
			barPointList.xSpec xs = _points.getSpecWithValue(d.X);
			barPointList.pSpec ps = xs == null ? null : xs.getSeriesPSpec(seriesIndex);
			if (ps == null || ps.yval > m_yMax || ps.yval < m_yMin)
				return nopointd;
			return new PointD(d.X, ps.yval);
		}

		// X is a spoke's X value
		public override System.Drawing.Point getCoordFromDataCoord(double x, double y)
		{
			for (int i = 0; i < _points.Count; i++)
				if (_points._xSpec(i).X == x)
					return base.getCoordFromDataCoord(i, y);
			return nopoint;
		}
	}
}
