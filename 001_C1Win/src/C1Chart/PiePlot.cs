/*
 * Draws pie charts, one pie per point index: pie i has a slice for each non-excluded series, sized
 * by that series' i-th Y value as a share of the sum of those values. pieLayout picks the grid of
 * rows and columns that gives the largest square cell. DrawData places each pie in its cell and
 * shrinks it to leave room for slices pushed outward by Offset. It then either draws the slices
 * directly or, in 3D, collects them, builds and depth-sorts their side polygons, draws those, and
 * paints the tops last. Slice centres and angles are stored in a pieCache attached to the group.
 */
using System;
using System.Drawing;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	internal class PiePlot : c1DataDraw
	{
		private const int m_rectMargin = 5;
		#region constructor
		public PiePlot(ChartPlot plotarea, ChartGroup group) : base(plotarea, group)
		{
		}
		#endregion
		
		#region private properties
		private int _start
		{
			get
			{
				return m_group.Pie.Start;
			}
		}
		private int _otherOffset
		{
			get
			{
				return m_group.Pie.OtherOffset;
			}
		}

		#endregion

		#region private support methods
		// arrange the pies
		private int pieLayout(int nPies, Rectangle r, out int nRows, out int nCols)
		{
			nCols = nPies;
			nRows = 1;
			// No pies or an empty rectangle yields 0, and DrawData then restores the clip and
			// returns.
			if(nPies < 1)
				return 0;
			if(r.Height <= 0 || r.Width <= 0)
				return 0;
			int best = 0;
			int n, rr, rc, cc;
			// For each column count n, rr is the rows needed and the cell side is the smaller of
			// width/n and height/rr; the largest side wins, and ties keep fewer columns. With
			// whole-number division, 5 pies in 300 by 200 give sides 40, 66, 100, 75 and 60, so 3
			// columns and 2 rows with side 100.
			for(n=1;n<=nPies;++n)
			{
				rr = intDiv(nPies + (n-1), n);
				rc = intDiv(r.Width, n);
				cc = intDiv(r.Height, rr);
				if(cc < rc)
					rc = cc;
				if(rc > best)
				{
					best = rc;
					nCols = n;
					nRows = rr;
				}
			}
			Size pie = new Size(intDiv(r.Width, nCols), intDiv(r.Height, nRows));
			if(pie.Width < pie.Height)
				return pie.Width;
			return pie.Height;
		}
		private Rectangle getOffsetRect(Rectangle pdr, int offset, double start, double yval)
		{
			// phi is the slice's middle angle in radians (callers pass a negative sweep), and
			// delta is Offset percent of half the width: width 100 with offset 20 moves the
			// rectangle 10 pixels along that bisector.
			double phi = (start + (yval/2))*Math.PI/180.0;
			double delta = (double)offset * (double)pdr.Width * 0.5 / 100.0;
			pdr.Offset(CFTools.Round(delta*Math.Cos(phi)), CFTools.Round(delta*Math.Sin(phi)));
			return pdr;
		}
		#endregion

		#region Piechart rendering
		public override void DrawData(System.Drawing.Graphics g, System.Drawing.Rectangle r)
		{
			// reset cache
			m_group._plotCache = null;

			if(m_plotarea.Visible)
			{
				bool uses3D = false;
				IndexedPieList dList = null;
				uses3D = m_plotarea.m_view3d.Is3D && m_group.Use3D;
				if(uses3D)
					dList = new IndexedPieList();

				Rectangle pr = m_plotarea._rect;
				m_plotarea.ApplyMargins(ref pr,PiePlot.m_rectMargin);

				// intersect g.Clip with plot
				Region clip = g.Clip; 
				g.Clip = new Region(pr);

				ChartData data = m_group.ChartData;
				int nSeries = data.SeriesList.Count;
				int nPies = 0;
				int otherOffset = _otherOffset;
				int nPts = 0;
				double val = 0;
				// nPies becomes the longest non-excluded series length, and otherOffset the
				// largest slice Offset, starting from the group's OtherOffset.
				foreach(ChartDataSeries csd in data.SeriesList)
				{
					if( csd.Display != SeriesDisplayEnum.Exclude )
					{
						nPts = csd.PointData.Length;
						if(nPts > 0)
						{
							if(nPts > nPies)
								nPies = nPts;
							if(csd.Offset > otherOffset)
								otherOffset = csd.Offset;
						}
					}
				}

				int nRows, nCols;
				int d = pieLayout(nPies, pr, out nRows, out nCols);
				if( d <= 0 )
				{
					g.Clip = clip;
					return; // nothing to do
				}
				// Space left after the cells is split into nCols+1 and nRows+1 equal gaps around
				// the pies.
				Size pp = new Size(intDiv(pr.Width - nCols*d, nCols+1), intDiv(pr.Height - nRows*d, nRows+1));
				Rectangle pdr = new Rectangle(pr.X, pr.Y, d, d);
				pieCache pcache = new pieCache(m_plotarea, m_group, asRectF(pr), nRows, nCols, nSeries, nPies);
				m_group._plotCache = pcache;

				// do one pie each loop
				for(int i=0;i<nPies;++i)
				{
					// the sum of all the non Hole values
					double sum = 0;
					// number of visible series
					int nVSeries = 0;
					// compute the total
					foreach(ChartDataSeries csd in data.SeriesList)
					{
						// The sum counts every non-hole value of the included series at this
						// index, and series shorter than i contribute a hole.
						if(csd.Display != SeriesDisplayEnum.Exclude)
						{
							nPts = csd.PointData.Length;
							if(nPts > 0)
							{
								if(i < nPts)
									val = csd.Y.GetElementAsDouble(i);
								else
									val = data.Hole;
								if(!csd.IsHole(val))
									sum += val;
								++nVSeries;
							}
						}
					}

					double sangle = 0; // sum of angles
					Rectangle pirect = pdr;
					// Pies are placed row by row: column i % nCols and row i / nCols, each after a
					// leading gap.
					pirect.X += (i % nCols) * (d + pp.Width) + pp.Width;
					pirect.Y += (i / nCols) * (d + pp.Height) + pp.Height;
					pirect.Inflate(intDiv(-d,20), intDiv(-d,20));

					if(otherOffset > 0)
					{
						// The radius shrinks so the offset slices still fit: width 100 with offset
						// 20 gives 50*20/120, about 8 pixels off each side.
						int cadj= asInt((double)pirect.Width * 0.5 * ((double)(otherOffset)/(100.0+(double)(otherOffset))));
						pirect.Inflate(-cadj, -cadj);
					}
					// Width is forced even so the centre falls on a whole pixel, and height is set
					// equal to width.
					int piecenter = CFTools.Round((double)pirect.Width/2.0);
					pirect.Width = piecenter*2;
					pirect.Height = pirect.Width;
					pcache.setRadius(piecenter);

					// nVSeries now serves as the slice index, counting included series with
					// points, hole values included.
					nVSeries = 0;
					foreach(ChartDataSeries csd in data.SeriesList)
					{
						if(csd.Display != SeriesDisplayEnum.Exclude)
						{
							nPts = csd.PointData.Length;
							if(nPts > 0)
							{
								if(i < nPts)
									val = csd.Y.GetElementAsDouble(i);
								else
									val = data.Hole;
								if(!data.IsHole(val) && val > 0)
								{
									// Each slice spans value*360/sum degrees, while the slice at
									// index nSeries-1 takes whatever remains of 360. Example
									// values 1, 1, 2 give 90, 90, then 180.
									if(nVSeries < nSeries - 1)
										val = (val*360.0) / sum;
									else
										val = 360.0 + sangle;

									Brush fbr = null;
									Pen pen = null;
									// Only Show series get a brush and pen; others still take
									// their angle but paint nothing.
									if( csd.Display == SeriesDisplayEnum.Show )
									{
										fbr = new SolidBrush(csd.LineStyle.Color);
										if(_outline)
											pen = new Pen(_outlineColor);
										else
											pen = new Pen(csd.LineStyle.Color);
									}
									// sangle falls as slices are added, and sweeps are passed
									// negated, so the slices follow one another from the Start
									// angle.
									double start = sangle - _start;
									if(csd.Offset > 0)    // move this slice
									{
										Rectangle ptr = getOffsetRect(pirect, csd.Offset, start, -val);
										if(uses3D) 
										{
											// special 3D handling because of the elevation
											float adj = (float)(pirect.Y - ptr.Y);
											adj = (float)(Math.Sin(m_plotarea.m_view3d.Elevation * Math.PI/180.0)*adj);
											ptr.Y = (int)((float)pirect.Y - adj);
											dList.Add(new IndexedPie(nVSeries, i, pen, fbr, ptr,
												(float)start, (float)-val));
										}
										else
										{
											if(fbr != null)
												CFGraphics.FillPie(g, fbr, ptr ,(float)start ,(float)-val);
											if(pen != null)
												CFGraphics.DrawPie(g, pen, ptr ,(float)start ,(float)-val);
											// The cached centre is the moved rectangle's corner
											// plus the radius.
											pcache.setSlice(nVSeries, i, ptr.X + piecenter, ptr.Y + piecenter, start, -val);
										}
									}
									else
									{
										if(uses3D) 
										{
											dList.Add(new IndexedPie(nVSeries, i, pen, fbr, pirect,
												(float)start, (float)-val));
										}
										else
										{
											if(fbr != null)
												CFGraphics.FillPie(g, fbr, pirect ,(float)start ,(float)-val);
											if(pen != null)
												CFGraphics.DrawPie(g, pen, pirect ,(float)start ,(float)-val);
											pcache.setSlice(nVSeries, i, pirect.X + half(pirect.Width), 
												pirect.Y + half(pirect.Height), start, -val);
										}
									}
									sangle -= val;
									// In 3D the pen and brush live on in the IndexedPie and are
									// disposed after the tops are painted.
									if(uses3D == false) 
									{
										if(pen != null)
											pen.Dispose();
										if(fbr != null)
											fbr.Dispose();
									}
								}
								else
									pcache.setSlice(nVSeries, i, data.Hole, data.Hole, 0, 0);
								++nVSeries;
							}
						}
					}
					if(uses3D)
					{

						// Side depth is Depth percent of the width times the cosine of the
						// elevation, and the ellipse height is the sine times the height; if both
						// together exceed the square they are scaled down. Example: height 100 at
						// 30 degrees gives altitude 50.
						float depth = (float)(m_plotarea.m_view3d.Depth * pirect.Width/100 * Math.Cos(m_plotarea.m_view3d.Elevation * Math.PI/180.0));
						float altitude = (float)(Math.Sin(m_plotarea.m_view3d.Elevation * Math.PI/180.0)*pirect.Height);
						float whole = altitude + depth;
						float adj3d = 1;
						if(whole > pirect.Height)
						{
							adj3d = (float)pirect.Height/whole;
							depth *= adj3d;
							whole *= adj3d;
						}
						float ellipseYadj = (float)(pirect.Height - whole)/2;
						pcache.setRadiusXY(pirect.Width*adj3d/2.0, altitude*adj3d/2f);
						
						// get a sorted list of all the polygons and log their locations
						SortablePolyList plist = new SortablePolyList();
						foreach(IndexedPie ip in dList)
						{
							// Each slice gets an ellipse of height altitude, centred vertically in
							// the remaining space.
							RectangleF temp = new RectangleF(ip.rect.X, ip.rect.Y,ip.rect.Width, altitude);
							temp.Y += ellipseYadj;
							if(adj3d != 1)
							{
								temp.X += (pirect.Width)*(1-adj3d)/2;
								temp.Height *= adj3d;
								temp.Width *= adj3d;
							}
							// angles are direction-dependant
							double st = pcache.convertAngle(ip.start * Math.PI/180.0, true);
							double se = pcache.convertAngle((ip.start + ip.sweep) * Math.PI/180.0, true);
							// The end angle is wrapped past the start, so the sweep is always
							// positive.
							if(se < st)
								se += (Math.PI*2);

							float wedgeStart = (float)(st * 180/Math.PI);
							float wedgeSweep = (float)((se - st)*180/Math.PI);
							// these need to be based on integers for exact
							// results in filling the hidden sections
							temp.X = (float)CFTools.Round((double)temp.X);
							temp.Y = (float)CFTools.Round((double)temp.Y);

							int itemp = CFTools.Round((double)temp.Width);
							if(itemp %2 != 0)
								++itemp;
							temp.Width = (float)itemp;
							itemp = CFTools.Round((double)temp.Height);
							if(itemp %2 != 0)
								++itemp;
							temp.Height = (float)itemp;
							
							pcache.setSlice(ip.series, ip.point, temp.X + temp.Width/2, temp.Y + temp.Height/2,
								wedgeStart, wedgeSweep);
							// change the rect to the more exact form
							ip.start = wedgeStart;
							ip.sweep = wedgeSweep;
							ip.rectf = temp;

							Color clr;
							if(!ip.clr.IsEmpty)
							{
								// paint the top
								clr = m_plotarea.m_view3d.ShadeColor(ip.clr,PlaneEnum.Vertical);
								ip.ChangeBrushColor(clr);
								if(_outline == false && ip.pen != null)
									ip.pen.Color = clr;
							}
							plist.AddRange(ip.createPolygons(temp, wedgeStart, wedgeSweep, depth));
						}
						// sort the polygons
						plist.Sort();
						// draw the polygons
						foreach(SortablePoly spoly in plist)
							spoly.Draw(g);
						//restore list to original order for mouse detection
						plist.Reverse();
						pcache.setSlice3d(i, plist);

						// Tops are painted after every side polygon so they cover the sides;
						// brushes and pens are disposed here.
						foreach(IndexedPie ip in dList)
						{
							// paint the top of the slice
							if(ip.brush != null)
							{
								ip.RestoreBrushColor();
								CFGraphics.FillPie(g, ip.brush, ip.rectf.X, ip.rectf.Y, ip.rectf.Width, ip.rectf.Height,
												   ip.start, ip.sweep);
								ip.brush.Dispose();
							}
							if(ip.pen != null)
							{
								if(_outline == false && !ip.clr.IsEmpty)
									ip.pen.Color = ip.clr;
								CFGraphics.DrawPie(g, ip.pen, ip.rectf, 
									ip.start, ip.sweep);
								ip.pen.Dispose();
							}
						}
						// The list is emptied so the next pie starts fresh.
						dList.Clear();
					}
				}

				g.Clip = clip;
			}
		}
		#endregion
	}
}
