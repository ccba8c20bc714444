/*
 * Builds and draws bar charts. barPointList merges the X-sorted points of every non-excluded
 * series into one list of xSpec entries ordered by ascending X, where each entry holds one pSpec
 * per series point at that X; for stacked charts those values are turned into running totals.
 * BarPlot.DrawData builds that list and derives a bar width from the smallest gap between
 * neighbouring X values and the group's cluster width and overlap settings. It then walks each X
 * cluster, maps each bar's data rectangle to device pixels, and fills and outlines it, also
 * recording polygons in 3D mode. The list and the polygons are kept in a barCache attached to the
 * group, which DrawData clears on entry.
 */
using System;
using System.Collections;
using System.Drawing;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
 	#region barPointList
   // this class keeps the information about points in the right order along the x axis
	internal class barPointList
    {
        #region barPointList private members
        /// <summary>
        /// xSpec entries sorted by ascending X, with no two entries sharing the same X value;
        /// addSeriesData keeps this order as it merges each series in.
        /// </summary>
        private ArrayList m_x = new ArrayList();
        private ChartData m_data = null;
        /// <summary>
        /// Count of series whose Display is not Exclude; it is the initial capacity of each xSpec's
        /// list and, through getSeriesCount, feeds the bar width in DrawData.
        /// </summary>
        private int m_nSeries = 0;
        #endregion

        #region barPointList constructor
        // construct a barPointList from a ChartData object.
        internal barPointList(ChartData data)
        {
            m_data = data;

            // first count the number of visible series
            m_nSeries = 0;
            // Counting is done in its own pass before any series is merged, so every xSpec created
            // later already knows the full visible series count.
            foreach (ChartDataSeries csd in data.SeriesList)
            {
                if (csd.Display != SeriesDisplayEnum.Exclude)
                    ++m_nSeries;
            }
            // add items from the series into the array
            int nS = 0;
            foreach (ChartDataSeries csd in data.SeriesList)
            {
                if (csd.Display != SeriesDisplayEnum.Exclude)
                    addSeriesData(nS, csd);
                // nS advances for excluded series too, so pSpec.series stays an index into
                // data.SeriesList rather than into the visible subset; DrawData looks series up by
                // it.
                ++nS;
            }
        }
        #endregion

        #region barPointList private methods
        private xSpec _x(int i)
        {
            return (xSpec)(m_x[i]);
        }

        // add a series to pointArray
        private void addSeriesData(int s, ChartDataSeries ser)
        {
            // The merge below assumes ascending X, because pos only ever moves forward.
            PointD[] src = ser.getXSortedPoints();
            xSpec thisX = null;
            int srcCount = 0;
            if (src != null)
                srcCount = src.Length;

            // pos is a merge cursor kept across this series' points, so each search resumes where
            // the previous one stopped and a whole series is merged in one pass over m_x.
            int pos = 0;
            int count = 0;
            if (m_x != null)
                count = m_x.Count;
			// Example: m_x holds X 1 and 3, the series has X 2, 3 and 5; 2 is inserted at position
			// 1, 3 reuses the existing entry, and 5 is appended, giving 1, 2, 3, 5.
			for(int j = 0;j<srcCount;j++)
			{
				// skip the hole values
				if(ser.IsHole(src[j].X))
					continue;
				// Under ExcludeHoles a point with a hole Y gets neither a pSpec nor a new xSpec;
				// in other modes the hole Y is stored and DrawData decides how to show it.
				if(ser.Display == SeriesDisplayEnum.ExcludeHoles)
				{
					// skip the hole points
					if(ser.IsHole(src[j].Y))
						continue;
				}
                while (pos < count && _x(pos).X < src[j].X)
                    ++pos;
                if (pos < count)
                {
                    // Exact double comparison, so only identical X values share an entry.
                    if (_x(pos).X != src[j].X)
                    {
                        thisX = new xSpec(src[j].X, m_nSeries);
                        m_x.Insert(pos, thisX);
                        ++count;
                    }
                    else
                        thisX = _x(pos);
                }
                else
                {
                    thisX = new xSpec(src[j].X, m_nSeries);
                    m_x.Add(thisX);
                    ++count;
                }
                // Series are merged in SeriesList order, so each paSpec list is ordered by series
                // index, which stacking depends on; j is the index into the X-sorted array src.
                thisX.paSpec.Add(new pSpec(src[j].Y, s, j));
			}
		}
		#endregion

        #region barPointList public properties
        internal xSpec _xSpec(int p)
        {
            return _x(p);
        }
		internal int Count
		{
			get
			{
                return m_x.Count;
			}
		}
		#endregion

		#region barPointList public methods
        internal int getSeriesCount()
        {
            return m_nSeries;
        }
		/// <summary>
		/// Because m_x is sorted, each difference is a gap between neighbours. Example X 1, 2, 4
		/// gives gaps 1 and 2, so the result is 1; with fewer than two entries no gap exists and
		/// 2.0 is returned.
		/// </summary>
		internal double getMinDX()
		{
			double ret = Double.MaxValue;
			int count = m_x.Count;
			for(int i=1;i<count;++i)
			{
				double temp = _x(i).X - _x(i-1).X;
				if(temp < ret)
					ret = temp;
			}
			if(ret == Double.MaxValue)
				return 2.0;
			else
				return ret;
        }
        // return the xSpec with the given X value, or null
        internal xSpec getSpecWithValue(double x)
        {
            // Linear scan that stops at the first X not below x, because the list is sorted.
            int count = m_x.Count;
            for (int i = 0; i < count; ++i)
            {
                xSpec x1 = _x(i);
                if (x1.X >= x)
                {
                    if (x1.X == x)
                        return x1;
                    else
                        break;
                }
            }
            return null;
        }
        // stack values in each xSpec
        internal void stackValues()
        {
            // for each xSpec
            foreach (xSpec x in m_x)
                x.stackValues();
        }
        // dump
        internal void dumpSeriesData()
        {
            // for each xSpec
            foreach (xSpec x in m_x)
            {
                // for each pSpec
                foreach (pSpec p in x.paSpec)
                {
                }
            }
        }
        #endregion

        #region pSpec class
        // the actual data for one point
        internal class pSpec
        {
            internal pSpec(double y, int s, int p)
            {
                yval = y;
                series = s;
                point = p;
            }
            /// <summary>
            /// Copies the data fields but starts crect empty rather than copying the source's
            /// rectangle.
            /// </summary>
            internal pSpec(barPointList.pSpec other)
            {
                yval = other.yval;
                series = other.series;
                point = other.point;
                crect = Rectangle.Empty;
            }
            /// <summary>
            /// Raw Y value, replaced by the running total once stackValues has run.
            /// </summary>
            internal double yval;
            /// <summary>
            /// series indexes data.SeriesList; point indexes the series' X-sorted point array.
            /// </summary>
            internal int series;
            internal int point;
            /// <summary>
            /// Device rectangle of the drawn bar, written by DrawData.
            /// </summary>
            internal Rectangle crect = Rectangle.Empty;
        }
        #endregion
        #region xSpec class
        // information points which share an X value
        internal class xSpec
        {
            internal xSpec(double xx, int nSeries)
            {
                X = xx;
                paSpec = new ArrayList(nSeries);
            }
            /// <summary>
            /// The returned array holds the same pSpec objects as paSpec, so DrawData's writes to
            /// crect reach the list kept in the cache.
            /// </summary>
            internal pSpec[] _pSpec()
            {
                pSpec[] ret = (pSpec[])Array.CreateInstance(typeof(pSpec), paSpec.Count);
                // hey - CopyTo keeps the order!!!
                paSpec.CopyTo(ret);
                return ret;
            }

            internal pSpec getSeriesPSpec(int series)
            {
                foreach (pSpec p in paSpec)
                {
                    if (p.series == series)
                        return p;
                }
                return null;
            }
            /// <summary>
            /// Running sum in list order: yvals 2, 3, 4 become 2, 5, 9, so each pSpec holds the top
            /// of its segment and DrawData recovers a segment's height by subtracting the previous
            /// entry.
            /// </summary>
            internal void stackValues()
            {
                int i = paSpec.Count;
                if (i > 1)
                {
                    pSpec p = (pSpec)(paSpec[0]);
                    for (int n = 1; n < i; ++n)
                    {
                        pSpec next = (pSpec)(paSpec[n]);
                        next.yval += p.yval;
                        p = next;
                    }
                }
            }

            internal double X;
            internal ArrayList paSpec = null;
        }
        #endregion
 	}
	#endregion

	internal class BarPlot : c1DataDraw
	{
		#region constructor
		public BarPlot(ChartPlot plotarea, ChartGroup group) : base(plotarea, group)
		{
		}
		#endregion
		#region private properties
		/// <summary>
		/// ClusterOverlap and ClusterWidth are percentages turned into fractions, e.g. 50 becomes
		/// 0.5.
		/// </summary>
		private float _clusterOverlap
		{
			get
			{
				return m_group.Bar.ClusterOverlap / 100.0f;
			}
		}
		private float _clusterWidth
		{
			get
			{
				return m_group.Bar.ClusterWidth / 100.0f;
			}
		}
		#endregion

		#region rendering
		public override void DrawData(System.Drawing.Graphics g, System.Drawing.Rectangle r)
        {
            // reset cache
            m_group._plotCache = null;

			bool stacked = m_group.Stacked;

			if(m_plotarea.Visible)
			{
                // The clip is the plot rectangle grown by one pixel on each side; the previous
                // clip is saved and put back at the end.
                Rectangle pr = m_plotarea._rect;
                pr.Inflate(1, 1);
				// intersect g.Clip with plot
				Region clip = g.Clip; 
				g.Clip = new Region(pr);

				ChartData data = m_group.ChartData;

				// axises we will need
                ChartAxis x = _chartarea.AxisX;
                ChartAxis y;
                // Groups with DrawingOrder 0 use the primary Y axis; all others use AxisY2.
                if (m_group.DrawingOrder == 0)
                    y = _chartarea.AxisY;
                else
                    y = _chartarea.AxisY2;

                // The cache is attached before drawing, so the group holds one even when there are
                // no series.
                barCache barcache = new barCache(m_plotarea, m_group);
                m_group._plotCache = barcache;

                int nSeries = data.SeriesList.Count;
 				if(nSeries > 0)
				{
					// Start by translateing the data to the plot rect
					double xScaling = x.Scaling;
					double yScaling = y.Scaling;
					double xTrans = x.Translation;
					double yTrans = y.Translation;
					// lm maps data coordinates to device coordinates and is disposed at the end
					// along with the pen and brush.
					MatrixD lm = getNewMatrixD(xScaling, yScaling, xTrans, yTrans);
					Pen outline = new Pen(_outlineColor);
					SolidBrush brush = new SolidBrush(Color.Empty);
					barcache.setScaling(_inverted, xScaling, yScaling, xTrans, yTrans);

                    // this sorts all values into xSpec structs
				    barPointList barList = new barPointList(data);
                    // Stacking is applied before the list is stored in the cache, so cached yvals
                    // are running totals in stacked mode.
                    if (stacked)
                        barList.stackValues();
                    barcache.barList = barList;
                
                
					int nPts = barList.Count;
					double dx = barList.getMinDX();
					// all is the full cluster width in X units: with a minimum gap of 1 and
					// ClusterWidth 60 it is 0.6.
					double all = dx * _clusterWidth;
					double barW = all;
                    int visSeries = barList.getSeriesCount();
 
					// n bars each step barW*(1-overlap) apart, and the last one adds a full barW,
					// so the cluster spans barW*(n*(1-overlap)+overlap). Example: all 0.6, 3
					// series: overlap 0 gives barW 0.2, and overlap 0.5 gives 0.6/2 = 0.3.
					if( visSeries > 1 && stacked == false )
						barW /= (visSeries* (1.0f - _clusterOverlap) + _clusterOverlap);

                    bool reverseOrder = m_plotarea.m_view3d.IsReverseOrder;
                    bool reverseOrder2 = m_plotarea.m_view3d.IsReverseOrderStacked(y);
                    bool uses3D = m_plotarea.m_view3d.Is3D && m_group.Use3D;
					bool xLog = x.IsLogarithmic;
					bool yLog = y.IsLogarithmic;
                    if(uses3D)
					{
                        // The polygon list is reused between draws rather than reallocated.
                        if(barcache.polyList == null)
                            barcache.polyList = new IndexedPolyList();
                        else
                            barcache.polyList.Clear();
					}

					for(int p=0;p<nPts;++p)
					{
                        int actual = p;
                        // With reverse order the X entries are walked from last to first.
                        if (reverseOrder)
                            actual = nPts - 1 - p;
 
                        barPointList.xSpec xs = barList._xSpec(actual);
                        barPointList.pSpec[] pts = xs._pSpec();
                        bool visible = true;
                        ChartDataSeries csd = null;
                        int nVSPts = pts.Length;
                        int nHSPts = 0;
                        int j = 0;
                        // First pass over the cluster: nVSPts drops for ExcludeHoles holes, while
                        // hidden series and other holes are counted in nHSPts as placeholders that
                        // still take space; the cluster is skipped when nothing is left or
                        // everything is a placeholder.
                        for (j = 0; j < nVSPts; ++j)
                        {
                            csd = data.SeriesList[pts[j].series];
                            visible = (csd.Display != SeriesDisplayEnum.Hide);
                            if (visible && data.IsHole(pts[j].yval))
                            {
                                // remove from visible count (for spacing)
                                if (csd.Display == SeriesDisplayEnum.ExcludeHoles)
                                    --nVSPts;
                                else
                                    ++nHSPts;
                            }
                            if (visible == false)
                                ++nHSPts;
                        }
                        if (nVSPts < 1 || nVSPts == nHSPts)
                            continue;

                        double barSP;
                        // barSP is this cluster's width for its own bar count, so a cluster with
                        // fewer bars is narrower but still centred on X. Example: barW 0.3,
                        // overlap 0.5, 2 bars gives 0.45, so the left edge is X-0.225.
                        if (stacked == true)
							barSP = barW;
						else
                            barSP = barW*((double)nVSPts*(1.0-_clusterOverlap)+_clusterOverlap);
						RectangleD rr;
                        // Reversed, unstacked bars start at the right end of the cluster with the
                        // last pSpec and move left.
                        if (reverseOrder == true && stacked == false)
                            rr = new RectangleD(xs.X + barSP/2.0 - barW, 0, barW, pts[pts.Length - 1].yval);
                        else
						    rr = new RectangleD(xs.X - barSP/2.0, 0, barW, pts[0].yval);
						for(int j2=0;j2<pts.Length;++j2)
						{

                            // j picks the pSpec for this step; stacked charts with reverseOrder2
                            // draw their segments from the top down.
                            if (reverseOrder == true && stacked == false)
                                j = pts.Length - 1 - j2;
                            else if(stacked == true && reverseOrder2 == true)
                                j = pts.Length - 1 - j2;
                            else
                                j = j2;

                            csd = data.SeriesList[pts[j].series];
                            visible = (csd.Display != SeriesDisplayEnum.Hide);
                            // An ExcludeHoles hole is skipped before the position shift, so the
                            // next bar takes its slot; other holes still advance the position but
                            // are not drawn.
                            if (visible && data.IsHole(pts[j].yval))
                            {
                                if (csd.Display == SeriesDisplayEnum.ExcludeHoles)
                                    continue;
                                else
                                    visible = false;
                            }
							// Segment height is its running total minus the previous one, with its
							// base at the previous total: totals 2, 5, 9 give the third segment Y
							// 5 and height 4. For j 0 under reverseOrder2 the base is reset to 0,
							// because earlier steps moved it.
							if(stacked)
							{
                                rr.Height = pts[j].yval;
                                if (reverseOrder2 == true && j == 0)
                                    rr.Y = 0;
                                else if (j > 0)
                                {
                                    rr.Height -= pts[j - 1].yval;
                                    rr.Y = pts[j - 1].yval;
                                }
							}
                            else if (j2 > 0)
                            {
                                if (reverseOrder)
                                    rr.X -= rr.Width * (1f - _clusterOverlap);
                                else
                                    rr.X += rr.Width * (1.0f - _clusterOverlap);
                                rr.Height = pts[j].yval;
                            }
							if(visible == true)
							{
								brush.Color = csd.LineStyle.Color;
								if(_outline == false)
									outline.Color = brush.Color;

								// corner points of the bar
								PointD[] ra = new PointD[2];
								ra[0] = new PointD(rr.X, rr.Y);
								ra[1] = new PointD(rr.X+rr.Width, rr.Y+rr.Height);

								// check log scaling
								ra[0].X = baseChartUtils.AdjustToLimits(ra[0].X, x.Min, x.Max);
								ra[0].Y = baseChartUtils.AdjustToLimits(ra[0].Y, y.Min, y.Max);
								ra[1].X = baseChartUtils.AdjustToLimits(ra[1].X, x.Min, x.Max);
								ra[1].Y = baseChartUtils.AdjustToLimits(ra[1].Y, y.Min, y.Max);
								if(xLog || yLog)
									ra = LogTransform(ra, data.Hole, xLog, yLog);

								ra = lm.TransformDPointsToDPoints(ra);
								double temp = 0;
								// After the transform a corner pair may be reversed, for example
								// for negative values or a downward device Y, so the corners are
								// reordered to give a non-negative width and height.
								if(ra[0].X > ra[1].X)
								{
									temp = ra[0].X;
									ra[0].X = ra[1].X;
									ra[1].X = temp;
								}
								if(ra[0].Y > ra[1].Y)
								{
									temp = ra[0].Y;
									ra[0].Y = ra[1].Y;
									ra[1].Y = temp;
								}

								RectangleD dR = new RectangleD(ra[0].X, ra[0].Y,
											ra[1].X - ra[0].X, ra[1].Y - ra[0].Y);
								Rectangle nR = CFTools.Round(dR);

                                // crect is recorded even for bars that end up with zero size.
                                pts[j].crect = nR;
								if(nR.Width > 0 && nR.Height > 0)
								{
									if(uses3D)
									{
										int p3d = m_plotarea.Pos3D;
										int ng  = m_plotarea.m_view3d.Num3DGroups;
										// Groups are staggered by depth: with 3 groups, Pos3D 0
										// shifts by 2 steps of DeltaXG and DeltaYG, and Pos3D 2
										// not at all.
										int pStagger = ng - p3d - 1;
										nR.X += CFTools.Round(pStagger * m_plotarea.m_view3d.DeltaXG);
										nR.Y += CFTools.Round(pStagger * m_plotarea.m_view3d.DeltaYG);
 
                                        // DrawBar3D's polygons are tagged with series and point;
                                        // the code handles either one or two of them.
                                        IndexedPoly[] ip=m_plotarea.m_view3d.DrawBar3D(g, outline, brush, nR);
                                        ip[0]._series = pts[j].series;
                                        ip[0]._point = pts[j].point;
                                        if(ip.Length == 2)
                                        {
                                            ip[1]._series = pts[j].series;
                                            ip[1]._point = pts[j].point;
                                        }
                                        barcache.polyList.AddRange(ip); 
									    pts[j].crect = Rectangle.Round(nR);
									}
   								    // The front face is filled and outlined on top, in 3D as well.
   								    g.FillRectangle(brush, nR);
                                    g.DrawRectangle(outline, nR);
								}
							}
						}
					}
                    if (uses3D)
                    {
                        // The collected polygons are reversed once all clusters are drawn.
                        barcache.polyList.Reverse();
                    }
					outline.Dispose();
					brush.Dispose();
					lm.Dispose();
				}
				// restore clip
				g.Clip = clip;
			}
		}
		#endregion
	}
}
