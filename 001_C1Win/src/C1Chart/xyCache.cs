/*
 * Maps chart data to plot pixels using a linear scale and offset per axis, optional log10 axes,
 * and an inverted mode in which data X and Y swap pixel axes. setScaling stores the transform and
 * reads the axis ranges, so it must run before any conversion or range test. On top of that
 * mapping the class positions points, including stacked values and 3D group offsets. It also
 * builds symbol or bubble hit rectangles and derives label offset directions. To find the point
 * nearest a pixel, it searches m_stacks instead of the series once stacked points exist.
 */
using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	internal class xyCache : noCache
	{
		#region inner variables
		// inner variables

		protected bool m_inverted = false;

		/// <summary>
		/// Pixel = value * scale + trans. The X pair always acts on pixel X, which carries data Y
		/// when m_inverted is set.
		/// </summary>
		protected double m_xscale = 1;
		protected double m_yscale = 1;
		protected double m_xtrans = 0;
		protected double m_ytrans = 0;

		/// <summary>
		/// These stay NaN until setPlotRanges runs, and every comparison with NaN is false, so
		/// until then every range test fails.
		/// </summary>
		private double m_xmin = double.NaN;
		private double m_xmax = double.NaN;
		private double m_ymin = double.NaN;
		private double m_ymax = double.NaN;
		private int[][] m_bubbleSizes = null;

		internal IndexedPolyList polyList = null;

		protected bool m_xlog = false;
		protected bool m_ylog = false;
		#endregion

		internal xyCache(ChartPlot plotarea, ChartGroup group): base(plotarea, group)
		{
		}

		#region package level methods
		// package level methods

		internal void setScaling(bool inverted, double xscale, double yscale, double xtrans, double ytrans)
		{
			m_inverted = inverted;
			// The incoming pairs are stored swapped, matching the swap of data X and Y in
			// getCoordFromDataCoord.
			if (inverted)
			{
				m_xscale = yscale;
				m_yscale = xscale;
				m_xtrans = ytrans;
				m_ytrans = xtrans;
			}
			else
			{
				m_xscale = xscale;
				m_yscale = yscale;
				m_xtrans = xtrans;
				m_ytrans = ytrans;
			}
			setPlotRanges();
		}

		internal void setBubbleSizes(int[][] bubSizes)
		{
			m_bubbleSizes = bubSizes;
		}

		/// <summary>
		/// Copies limits and log flags from the axes of the chart area, so it must be called again
		/// after those axes change.
		/// </summary>
		internal void setPlotRanges()
		{
			// set actual plot rect coordinates

			m_xmin = m_plotarea._chartarea.AxisX.Min;
			m_xmax = m_plotarea._chartarea.AxisX.Max;
			m_xlog = m_plotarea._chartarea.AxisX.IsLogarithmic;
			// Group1 is range-checked against AxisY2, every other group against AxisY.
			if (_data._group.Equals(_data._chart.ChartGroups.Group1))
			{
				m_ymin = m_plotarea._chartarea.AxisY2.Min;
				m_ymax = m_plotarea._chartarea.AxisY2.Max;
				m_ylog = m_plotarea._chartarea.AxisY2.IsLogarithmic;
			}
			else
			{
				m_ymin = m_plotarea._chartarea.AxisY.Min;
				m_ymax = m_plotarea._chartarea.AxisY.Max;
				m_ylog = m_plotarea._chartarea.AxisY.IsLogarithmic;
			}
		}

		internal bool inPlotRange(double x, double y)
		{
			return (x >= m_xmin && x <= m_xmax && y >= m_ymin && y <= m_ymax);
		}

		/// <summary>
		/// On logarithmic axes the arguments are treated as log10 values and raised back to data
		/// units before the range test; stacked points are checked this way.
		/// </summary>
		private bool inPlotRangeLog(double x, double y)
		{
			if (m_xlog)
				x = Math.Pow(10, x);
			if (m_ylog)
				y = Math.Pow(10, y);

			return inPlotRange(x, y);
		}

		/// <summary>
		/// True when X is in range and the span from y to y1 overlaps the Y range, in either order.
		/// With Y range 0..10, (12, 5) and (-5, 20) pass, while (12, 15) and (-2, -1) fail.
		/// </summary>
		internal bool inPlotRange(double x, double y, double y1)
		{
			bool r = false;
			if (x >= m_xmin && x <= m_xmax)
				if (y >= m_ymin)
					r = (y <= m_ymax) || (y1 <= m_ymax);
				else
					r = (y1 >= m_ymin);
			return r;
		}

		#endregion

		#region public overrides
		// public overrides
		public override System.Drawing.Point getCoordFromDataCoord(double x, double y)
		{
			// Swaps for inverted plots, takes log10 on log axes, then applies scale and offset. On
			// a log axis, a value that is zero, negative or NaN returns Point.Empty, which is (0,
			// 0) and not nopoint. Example: x = 100 with m_xscale = 50 and m_xtrans = 10 gives 2 *
			// 50 + 10 = 110.
			double t;
			if (m_inverted)
			{
				t = x; x = y; y = t;
			}

			// ca be NaNs
			if (m_xlog)
				if (x > 0)
					x = Math.Log10(x);
				else
					return Point.Empty;
			if (m_ylog)
				if (y > 0)
					y = Math.Log10(y);
				else
					return Point.Empty;
			x = x * m_xscale + m_xtrans;
			y = y * m_yscale + m_ytrans;
			PointD pd = new PointD(x, y);
			return pd.ToPoint();
		}
		/// <summary>
		/// Inverse of getCoordFromDataCoord: with the numbers above, 110 gives (110 - 10) / 50 = 2,
		/// then 10^2 = 100, in data units and swapped back when inverted.
		/// </summary>
		public override PointD getDataCoordFromCoord(int x, int y)
		{
			double rx = (x - m_xtrans) / m_xscale;
			double ry = (y - m_ytrans) / m_yscale;
			if (m_xlog)
				rx = Math.Pow(10, rx);
			if (m_ylog)
				ry = Math.Pow(10, ry);
			PointD pd;
			if (m_inverted)
				pd = new PointD(ry, rx);
			else
				pd = new PointD(rx, ry);
			return pd;
		}

		public override Point getChartDataPointPosition(int seriesIndex, int pointIndex)
		{
			// get position of data point in coordinates of chart
			// used to get the select square position

			// data point - position of symbol, assuming
			// that for bar chart it is position of tip of the bar

			PointD d = getChartDataPoint(seriesIndex, pointIndex);
			if (!isPoint(d))
				return nopoint;

			// now see if data point is within automatic plot range
			// (has effect on automatic xy group y-axis scale)
			// if plot is stacked, the discard is done in stack
			// preparation loop., not here
			if (!m_group.m_stacked && !inPlotRange(d.X, d.Y))
				return nopoint;
			// adjust if there is stacking
			if (m_stacks != null)
			{
				// Once stacked points exist, Y is taken from the first entry with the same series
				// and X. A point with no entry is hidden.
				int sno = 0;
				int cnt = m_stacks.Count;
				for (; sno < cnt; sno++)
				{
					stackedPoint sp = m_stacks[sno];
					if (sp.s == seriesIndex && sp.X == d.X)
					{
						d.Y = sp.Y;
						break;
					}
				}
				if (sno == cnt)
					return nopoint;
			}

			Point pt = getCoordFromDataCoord(d.X, d.Y);

			#region adjust for mch group displacements
			if (m_plotarea.m_view3d.Is3D)
			{
				if (m_group.Is3DPlot)
				{
					// Counts groups from the back: with three 3D groups, the one at position 0
					// gets p = 2 and the largest shift.
					int p = m_plotarea.m_view3d.Num3DGroups - m_plotarea.Get3DPos(m_group) - 1;
					float dswcoef = 0;
					if (m_group.ChartType == Chart2DTypeEnum.XYPlot || m_group.ChartType == Chart2DTypeEnum.Area)
					{
						// care for symbol widths for xypoints (and areas since they are join of
						// consecutive xy plots) otherwise symbols overlap

						int cnt = 0;
						int sv = 0;
						for (int j = 0; j < _seriesList.Count; j++)
						{
							if (getChartSeries(j).Display != SeriesDisplayEnum.Exclude)
							{
								if (j < seriesIndex) sv++;
								cnt++;
							}
						}

						// Spreads series by rank among non-excluded series. With four such series
						// and one before this one (sv = 1), stacked gives 0.25 and unstacked 1 -
						// 2/4 = 0.5. A cnt of 0 leaves the coefficient at 0.
						if (cnt != 0)
							if (m_group.Stacked)
								dswcoef = (float)sv / cnt;
							else
								dswcoef = 1 - (float)(sv + 1) / cnt;

						// dswcoefs affect both x, y and z
					}
					float dx3g = m_plotarea.m_view3d.DeltaXG * (p + dswcoef);
					float dy3g = m_plotarea.m_view3d.DeltaYG * (p + dswcoef);
					pt.X = (int)(pt.X + dx3g);
					pt.Y = (int)(pt.Y + dy3g);
				}
				else if (m_group._chart.ChartGroups.ChartGroupsCollection._getDrawingOrder(m_group) != 0)
				{
					pt.X = (int)(pt.X + m_plotarea.m_view3d.DeltaX);
					pt.Y = (int)(pt.Y + m_plotarea.m_view3d.DeltaY);
				}
			}
			#endregion

			return pt;
		}

		/// <summary>
		/// When a positive bubble size exists, a bs by bs square on the same center replaces the
		/// symbol square and is clipped to the plot rectangle: (40, 40, 7, 7) with bs = 21 becomes
		/// (33, 33, 21, 21). Any exception while reading the size arrays leaves the symbol square.
		/// </summary>
		public override Rectangle getRectFromDataIndex(int seriesIndex, int pointIndex)
		{
			Rectangle r = base.getRectFromDataIndex(seriesIndex, pointIndex);
			if (m_bubbleSizes != null)
				if (!r.IsEmpty)
				{
					try
					{
						int[] q = m_bubbleSizes[seriesIndex];
						if (q != null)
						{
							int bs = 0;
							if (m_bubbleSizes[seriesIndex] != null)
								bs = q[pointIndex];
							if (bs > 0)
							{
								r.X += (r.Width - bs) / 2;
								r.Y += (r.Height - bs) / 2;
								r.Width = bs;
								r.Height = bs;
								r.Intersect(m_plotarea._rect);
							}
						}
					}
					catch
					{
					}
				}
			return r;
		}

		public override PointD getUnitRadialOffsets(int seriesIndex, int pointIndex)
		{
			PointD d = getChartDataPointPositionD(seriesIndex, pointIndex);
			if (!isPoint(d))
				return nopointd;
			ChartPlot pl = m_plotarea;
			PointD c = new PointD((pl._left + pl._right) / 2, (pl._top + pl._bottom) / 2);
			d = getUnitOffsets(d.X, d.Y, c.X, c.Y);
			return d;
		}

		/// <summary>
		/// Uses the pixel positions of the nearest earlier and later points that have one. The
		/// result is a unit vector perpendicular to the line through them, and the turn from that
		/// line to the current point picks which perpendicular.
		/// </summary>
		public override PointD getUnitOrthogonalOffsets(int seriesIndex, int pointIndex)
		{
			// curr point 
			PointD c = getChartDataPointPositionD(seriesIndex, pointIndex);
			if (!isPoint(c))
				return nopointd;

			#region find prev non-missing point
			// preceeding point
			PointD p = nopointd;

			// search backward for non-missing value
			int i = pointIndex;
			for (; i > 0 && !isPoint(p); )
				p = getChartDataPointPositionD(seriesIndex, --i);
			#endregion

			#region find next non-missing point
			// following point
			PointD f = nopointd;

			// serach foward for non-missing value
			i = pointIndex;
			for (int last = getChartSeries(seriesIndex).PointData.Length - 1; i < last && !isPoint(f); )
				f = getChartDataPointPositionD(seriesIndex, ++i);
			#endregion

			// Equal neighbors, including both missing, give no direction. When only one is
			// missing, the current point stands in for it.
			if (p.Equals(f))
				return nopointd;

			// substitute if something missing
			if (!isPoint(p))
				p = c;
			else
				if (!isPoint(f))
					f = c;

			// the unit offsets are orthogonal to the line through
			// p and f
			f.X -= p.X;
			f.Y -= p.Y;

			// Example: p = (0, 10), c = (5, 0), f = (10, 10). Then a = 0 and va = atan2(-10, 5) <
			// a, so a becomes -pi/2 and the result is (0, -1), toward smaller pixel Y on the same
			// side as c.
			double a = Math.Atan2(f.Y, f.X);
			double va = Math.Atan2(c.Y - p.Y, c.X - p.X);

			// check dependent on the turn of the line (in plot coords)
			if (va >= a)
				a += Math.PI / 2;
			else
				a -= Math.PI / 2;

			c.X = Math.Cos(a);
			c.Y = Math.Sin(a);
			return c;
		}

		/// <summary>
		/// Requires m_stacks to exist. Stacked coordinates are log10 values on log axes, so the
		/// cursor coordinate goes through Log10 before subtracting. XandYCoord compares squared
		/// pixel distances; the other modes compare data distances and scale them to pixels
		/// afterwards.
		/// </summary>
		public virtual bool getNearestStackedDataPoint(int x, int y, CoordinateFocusEnum focus, out int seriesIndex, out int pointIndex, out int distance)
		{
			bool res = false;
			seriesIndex = -1;
			pointIndex = -1;
			distance = -1;
			PointD pdw = getDataCoordFromCoord(x, y);
			PointD pdr = nopointd;
			double minDist = double.MaxValue;
			double d = 0;
			int mini = -1;
			int cnt = m_stacks.Count;
			stackedPoint sp = null;
			for (int i = 0; i < cnt; i++)
			{
				sp = m_stacks[i];
				if (inPlotRangeLog(sp.X, sp.Y))
				{
					switch (focus)
					{
					case CoordinateFocusEnum.XandYCoord:
						if (m_inverted)
						{
							if (m_xlog)
								pdr.X = (sp.Y - Math.Log10(pdw.Y)) * m_xscale;
							else
								pdr.X = (sp.Y - pdw.Y) * m_xscale;
							if (m_ylog)
								pdr.Y = (sp.X - Math.Log10(pdw.X)) * m_yscale;
							else
								pdr.Y = (sp.X - pdw.X) * m_yscale;
						}
						else
						{
							if (m_xlog)
								pdr.X = (sp.X - Math.Log10(pdw.X)) * m_xscale;
							else
								pdr.X = (sp.X - pdw.X) * m_xscale;
							if (m_ylog)
								pdr.Y = (sp.Y - Math.Log10(pdw.Y)) * m_yscale;
							else
								pdr.Y = (sp.Y - pdw.Y) * m_yscale;
						}
						d = pdr.X * pdr.X + pdr.Y * pdr.Y;
						break;
					case CoordinateFocusEnum.XCoord:
						if (m_xlog)
							d = Math.Abs(sp.X - Math.Log10(pdw.X));
						else
							d = Math.Abs(sp.X - pdw.X);
						break;
					case CoordinateFocusEnum.YCoord:
						if (m_ylog)
							d = Math.Abs(sp.Y - Math.Log10(pdw.Y));
						else
							d = Math.Abs(sp.Y - pdw.Y);
						break;
					}
					if (d < minDist)
					{
						mini = i;
						minDist = d;
						res = true;
					}
				}
			}
			if (res)
			{
				switch (focus)
				{
				case CoordinateFocusEnum.XandYCoord:
					minDist = Math.Sqrt(minDist);
					break;
				case CoordinateFocusEnum.XCoord:
					if (m_inverted)
						minDist = Math.Abs(m_yscale * minDist);
					else
						minDist = Math.Abs(m_xscale * minDist);
					break;
				case CoordinateFocusEnum.YCoord:
					if (m_inverted)
						minDist = Math.Abs(m_xscale * minDist);
					else
						minDist = Math.Abs(m_yscale * minDist);
					break;
				}
				distance = (int)Math.Round(minDist);
			}
			// Maps the winning entry back to its series and to the first point whose X equals the
			// entry's X. If none matches, pointIndex stays -1 while the result is still true.
			if (mini < 0 || mini >= m_stacks.Count)
				return res;

			sp = m_stacks[mini];
			seriesIndex = sp.s;
			ChartDataSeries s = _seriesList[seriesIndex];
			PointD[] pds = s.PointData.CopyDataOutPD();
			int l = pds.Length;
			mini = 0;
			for (; mini < l; mini++)
				if ((pds[mini].X == sp.X) && inPlotRange(sp.X, sp.Y))
				{
					pointIndex = mini;
					break;
				}
			return res;
		}

		/// <summary>
		/// Hands off to the stacked search once stacked points exist. Otherwise it compares every
		/// displayed, non-hole, in-range point, and the strict test keeps the first of equal
		/// distances.
		/// </summary>
		public override bool getNearestDataPoint(int x, int y, CoordinateFocusEnum focus, out int seriesIndex, out int pointIndex, out int distance)
		{
			if (m_stacks != null)
				return getNearestStackedDataPoint(x, y, focus, out seriesIndex, out pointIndex, out distance);

			bool res = false;
			seriesIndex = -1;
			pointIndex = -1;
			distance = -1;
			PointD pdw = getDataCoordFromCoord(x, y);
			PointD pdr = nopointd;
			double minDist = double.MaxValue;
			double d = 0;
			int nSeries = _seriesList.Count;
			for (int i = 0; i < nSeries; i++)
			{
				ChartDataSeries s = _seriesList[i];
				if (isDisplayedSeries(s))
				{
					PointD[] pds = s.PointData.CopyDataOutPD();
					int l = pds.Length;
					for (int j = 0; j < l; j++)
					{
						PointD pd = pds[j];
						if (!s.IsHole(pd.X) && !s.IsHole(pd.Y) && inPlotRange(pd.X, pd.Y))
						{
						switch (focus)
						{
						case CoordinateFocusEnum.XandYCoord:
							if (m_inverted)
							{
								if (m_xlog)
									pdr.X = Math.Log10(pd.Y/pdw.Y)*m_xscale;
								else
									pdr.X = (pd.Y - pdw.Y)*m_xscale;
								if (m_ylog) 
									pdr.Y = Math.Log10(pd.X/pdw.X)*m_yscale;
								else
									pdr.Y = (pd.X - pdw.X)*m_yscale;
							}
							else
							{
								if (m_xlog)
									pdr.X = Math.Log10(pd.X/pdw.X)*m_xscale;
								else
									pdr.X = (pd.X - pdw.X)*m_xscale;
								if (m_ylog) 
									pdr.Y = Math.Log10(pd.Y/pdw.Y)*m_yscale;
								else
									pdr.Y = (pd.Y - pdw.Y)*m_yscale;
							}
							// Squared pixel distance; on log axes Log10 of the ratio equals the
							// difference of logs. Example, linear: pd = (3, 4), cursor (1, 1) and
							// scales 10 and -10 give pdr = (20, -30), d = 1300 and distance 36.
							d = pdr.X * pdr.X + pdr.Y * pdr.Y;
							break;
						case CoordinateFocusEnum.XCoord:
							if (m_xlog)
								d = Math.Abs(Math.Log10(pd.X / pdw.X));
							else
								d = Math.Abs(pd.X - pdw.X);
							break;
						case CoordinateFocusEnum.YCoord:
							if (m_ylog)
								d = Math.Abs(Math.Log10(pd.Y / pdw.Y));
							else
								d = Math.Abs(pd.Y - pdw.Y);
							break;
						}
						if (d < minDist)
						{
							seriesIndex = i;
							pointIndex = j;
							minDist = d;
							res = true;
						}
						}
					}
				}
			}
			if (res)
			{
				switch (focus)
				{
				case CoordinateFocusEnum.XandYCoord:
					minDist = Math.Sqrt(minDist);
					break;
				case CoordinateFocusEnum.XCoord:
					if (m_inverted)
						minDist = Math.Abs(m_yscale * minDist);
					else
						minDist = Math.Abs(m_xscale * minDist);
					break;
				case CoordinateFocusEnum.YCoord:
					if (m_inverted)
						minDist = Math.Abs(m_xscale * minDist);
					else
						minDist = Math.Abs(m_yscale * minDist);
					break;
				}
				distance = (int)Math.Round(minDist);
			}
			return res;
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Shifts by the group's full depth offset, adding on X and subtracting on Y, with the same
		/// back-to-front index as getChartDataPointPosition.
		/// </summary>
		protected PointD adjust3D(PointD p)
		{
			if (m_group.Is3DPlot)
			{
				int po = m_plotarea.m_view3d.Num3DGroups - m_plotarea.Get3DPos(m_group) - 1;
				float maxdx3g = m_plotarea.m_view3d.DeltaXG * po;
				float maxdy3g = m_plotarea.m_view3d.DeltaYG * po;
				p.X = p.X + maxdx3g;
				p.Y = p.Y - maxdy3g;
			}
			return p;
		}
		#endregion

		#region 3D access
		public override int get3DPolyCount()
		{
			if (polyList != null)
				return polyList.Count;
			return 0;
		}
		public override Point get3DPolyDataIndex(int i)
		{
			if (polyList != null)
				return polyList[i].GetIndex();
			return Point.Empty;
		}
		/// <summary>
		/// Returns null for an index outside polyList and whenever no polygons exist.
		/// </summary>
		public override PointF[] get3DPoly(int i)
		{
			if (polyList != null)
				if (i >= 0 && i < polyList.Count)
					return polyList[i].GetPointsOfPoly();
			return null;
		}

		#endregion
	}
}
