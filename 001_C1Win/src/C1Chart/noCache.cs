/*
 * Base plot cache that keeps no geometry: it resolves series and points through the group's
 * ChartData and supplies neutral answers (nopoint, nopointd, false, empty rectangles, no 3D
 * polygons) for subclasses to override with real coordinate mapping. Subclasses share the group
 * and plot references, the conversion helpers and the m_stacks list, which the first
 * addStackedPoint call creates and which then turns isStacked on. getRectFromDataIndex relies on
 * the virtual getChartDataPointPosition, so a subclass that supplies positions gets symbol
 * rectangles without further code.
 */
using System;
using System.Drawing;
using System.Collections;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	internal abstract class noCache : iPlotCache
	{
		// this class does not provide any caching, just data conversions to plot coordinates

		protected stPoints m_stacks = null;

		internal ChartGroup m_group = null;
		internal ChartPlot m_plotarea = null;

		internal noCache(ChartPlot plotarea, ChartGroup group)
		{
			m_plotarea = plotarea;
			m_group = group;
		}

		internal ChartData _data
		{
			get { return m_group.ChartData; }
		}
		internal ChartDataSeriesCollection _seriesList
		{
			get {return _data.SeriesList; }
		}
		internal ChartDataSeries getChartSeries(int seriesIndex)
		{
			return _seriesList[seriesIndex];
		}

		internal bool isPoint(Point p)
		{
			return PointD.isPoint(p);
		}
		internal bool isPoint(PointD pd)
		{
			return PointD.isPoint(pd);
		}
		internal Point nopoint
		{
			get { return PointD.nopoint; }
		}
		internal PointD nopointd
		{
			get { return PointD.nopointd; }
		}

		internal int intDiv(int num, int dvr)
		{
			return baseChartUtils.IntDiv(num, dvr);
		}
		internal int asInt(float fval)
		{
			return baseChartUtils.AsInt(fval);
		}
		internal int asInt(double fval)
		{
			return baseChartUtils.AsInt(fval);
		}
		internal int half(int num)
		{
			return baseChartUtils.Half(num);
		}
		internal PointF asPointF(Point p)
		{
			return new PointF(p.X, p.Y);
		}
		/// <summary>
		/// Include and ExcludeHoles count as displayed; any other Display value drops the series
		/// from lookups and hit tests.
		/// </summary>
		internal bool isDisplayedSeries(ChartDataSeries s)
		{
			return s.Display == SeriesDisplayEnum.Include || s.Display == SeriesDisplayEnum.ExcludeHoles;
		}

		protected virtual bool isStacked
		{
			get { return m_stacks != null; }
		}

		/// <summary>
		/// Points are appended in call order with their series index. xyCache lookups take the
		/// first entry matching series and X, so a second entry with the same pair is never found.
		/// </summary>
		public void addStackedPoint(int series, PointD pd)
		{
			if (m_stacks == null)
				m_stacks = new stPoints();
			m_stacks.Add(new stackedPoint(series, pd));
		}

		/// <summary>
		/// Both indices are checked first, so out-of-range indices yield nopointd instead of an
		/// exception. Only the first two extended values are used, and a hole in either makes the
		/// point missing.
		/// </summary>
		public virtual PointD getChartDataPoint(int seriesIndex, int pointIndex)
		{
			PointD p = nopointd;
			if (seriesIndex < 0 || seriesIndex >= _seriesList.Count)
				return p;
			ChartDataSeries s = getChartSeries(seriesIndex);
			if (isDisplayedSeries(s) && pointIndex >= 0 && pointIndex < s.PointData.Length)
			{
				double[] pd = s.getExtendedPointData(pointIndex);
				p = new PointD(pd[0], pd[1]);
				if (s.IsHole(p.X) || s.IsHole(p.Y))
					p = nopointd;
			}
			return p;
		}

		public virtual Point getCoordFromDataCoord(double x, double y)
		{
			return nopoint;
		}
		public virtual PointD getDataCoordFromCoord(int x, int y)
		{
			return nopointd;
		}

		public virtual Point getChartDataPointPosition(int seriesIndex, int pointIndex)
		{
			return nopoint;
		}

		public virtual PointD getUnitRadialOffsets(int seriesIndex, int pointIndex)
		{
			return nopointd;
		}

		public virtual PointD getUnitOrthogonalOffsets(int seriesIndex, int pointIndex)
		{
			return nopointd;
		}

		public virtual bool getNearestDataPoint(int x, int y, CoordinateFocusEnum focus, out int seriesIndex, out int pointIndex, out int distance)
		{
			seriesIndex = -1;
			pointIndex = -1;
			distance = -1;
			return false;
		}

		/// <summary>
		/// Centers a square the size of the series symbol on the point's pixel position: size 7 at
		/// (50, 40) gives (47, 37, 7, 7), since d / 2 truncates. With no position, as in this base
		/// class, the rectangle stays empty.
		/// </summary>
		public virtual Rectangle getRectFromDataIndex(int seriesIndex, int pointIndex)
		{
			Rectangle r = System.Drawing.Rectangle.Empty;
			Point p = getChartDataPointPosition(seriesIndex, pointIndex);
			if (isPoint(p))
			{
				int d = m_group.ChartData.SeriesList[seriesIndex].SymbolStyle.Size;
				r = new System.Drawing.Rectangle(p.X - d / 2, p.Y - d / 2, d, d);
			}
			return r;
		}

		/// <summary>
		/// Unit vector from the first point toward the second: (0, 0) to (3, 4) gives (0.6, 0.8).
		/// Equal points give a zero norm and NaN components.
		/// </summary>
		public static PointD getUnitOffsets(double xFrom, double yFrom, double xTo, double yTo)
		{
			PointD u = new PointD(xTo - xFrom, yTo - yFrom);
			double norm = Math.Sqrt(u.X * u.X + u.Y * u.Y);
			u.X /= norm;
			u.Y /= norm;
			return u;
		}
		public virtual PointD getChartDataPointPositionD(int seriesIndex, int pointIndex)
		{
			return new PointD(getChartDataPointPosition(seriesIndex, pointIndex));
		}

		public double minDistanceToSegment(double x1, double y1, double x2, double y2, double xp, double yp)
		{
			return baseChartUtils.MinDistanceToSegment(x1, y1, x2, y2, xp, yp);
		}

		/// <summary>
		/// One stacked value: s is the series index, and X and Y are the stacked coordinates.
		/// </summary>
		public class stackedPoint
		{
			public double X = 0; public double Y = 0; public int s = 0;

			public stackedPoint() { }
			
			public stackedPoint(int series, double xval, double yval) { _init(series, xval, yval); }
			public stackedPoint(int series, PointF pf) { _init(series, pf.X, pf.Y); }
			public stackedPoint(int series, PointD pf) { _init(series, pf.X, pf.Y); }
			private void _init(int series, double xval, double yval)
			{
				s = series;
				X = xval;
				Y = yval;
			}
		}

		/// <summary>
		/// No 3D polygons by default; xyCache answers these from polyList.
		/// </summary>
		public virtual int get3DPolyCount()
		{
			return 0;
		}
		public virtual Point get3DPolyDataIndex(int i)
		{
			return Point.Empty;
		}
		public virtual PointF[] get3DPoly(int i)
		{
			return null;
		}

		/// <summary>
		/// ArrayList with a typed getter, so entries come back as stackedPoint without casts.
		/// </summary>
		public class stPoints: ArrayList
		{
			public new stackedPoint this[int index]
			{
				get { return (stackedPoint)base[index]; }
			}
		}
	}
}
