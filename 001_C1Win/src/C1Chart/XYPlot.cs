using System;
using System.Drawing;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// XYPlot class which allows XY plotting of data
	/// </summary>
	internal class XYPlot : c1DataDraw
	{
		private double	m_bubMax = 0;
		private double	m_bubMin = 0;
		private double	m_bubDiff = 0; // == m_bubMax-m_bubMin

		/// <summary>
		/// Constructor for XYPLot class which is really a multi data series object in that there are
		/// multiple X and Y coordinates per series
		/// </summary>
		/// <param name="plotarea">The PlotArea object behind this data drawing object</param>
		/// <param name="group">The chart group object we are part of</param>
		public XYPlot(ChartPlot plotarea, ChartGroup group) : base(plotarea, group)
		{
		}

		// easy access to some other members of the chart family we are part of:
		internal Chart2DTypeEnum _chType { get { return m_group.ChartType; } }
		internal bool _isXYPlot { get { return _chType==Chart2DTypeEnum.XYPlot; } }
		internal bool _isBubble { get { return _chType==Chart2DTypeEnum.Bubble; } }
		internal double _bubMaxSize { get { return m_group.Bubble.MaximumSize; } }
		internal double _bubMinSize { get { return m_group.Bubble.MinimumSize; } }
		internal double _bubSizeDiff { get { return m_group.Bubble._bubSizeDiff; } }

		/// <summary>
		/// Method to transform a data item into a bubble symbol size
		/// </summary>
		/// <param name="yval">Data value to transform to a bubble symbol size</param>
		/// <returns>Symbol size; in pixels</returns>
		private int bubbleTransform(double yval)
		{
			yval	-= m_bubMin;		// first, zero basis relative to smallest bubble in data
			// A near-zero spread means every bubble value is equal, so all take the middle of the
			// size range instead of dividing by zero.
			if (m_bubDiff < 1E-323)
			{
				yval = 0.5; // all bubbles are the same size
			}
			else 
				yval	/= m_bubDiff;		// secondly, normalize to 0<yval<1
			yval	*= _bubSizeDiff;	// then, apply bubble minimum to maximum size difference
			yval	+= _bubMinSize;  // finally, apply minimum bubble size 

			Size		ptsz = m_plotarea.Size;
			double sc;

			if (ptsz.Width < ptsz.Height)
				sc = ptsz.Width;
			else
				sc = ptsz.Height;
			sc /= 100;

			// Sizes are percentages of the smaller plot side. Example: values 10 to 30, value 20
			// gives 0.5; with minimum size 5 and size difference 20 that is 15, and a 400x300 plot
			// gives sc 3, so 45 pixels.
			yval *= sc;			// scale bubble size to percent of axis
			return (int)Math.Round(yval);
		}

		// find data min and max for bubble transform:
		private bool prepBubbleData(ChartData dat)
		{
			bool doit = false;
			
			m_bubMax = 0;
			m_bubMin = 0;
			// Non-bubble groups return false, so no bubble sizes are prepared.
			if (!_isBubble)
				return doit;
			double min = double.MaxValue;
			double max = double.MinValue;

			foreach(ChartDataSeries ser in dat.SeriesList)
			{
				double[,] data = ser.getExtendedData();				
				int numAxes = data.GetLength(0);
				int numPoints = data.GetLength(1);
				for(int i=0; i<numPoints; ++i)
				{
					bool ishole = false;
					// A point is skipped if any of its values is a hole; row 2 holds the bubble
					// value.
					for(int j=0; j<numAxes; ++j)
					{
						if(dat.IsHole(data[j,i]))
						{
							ishole = true;
							break;
						}
					}
					if(!ishole)
					{
						if(data[2,i] > max) max = data[2,i];
						if(data[2,i] < min) min = data[2,i];
					}
				}
			}
			// With no usable point the limits stay at zero and false is returned.
			if(min<double.MaxValue && max>double.MinValue)
			{
				m_bubMax = max;
				m_bubMin = min;
				m_bubDiff = m_bubMax-m_bubMin;
				doit = true;
			}
			return doit;
		}

		/// <summary>
		/// Overridden DrawData routine to do XYPlot special drawing. Overridden so XYPlot class can
		/// loop differently through its data
		/// </summary>
		/// <param name="g">Graphics object on which to draw</param>
		/// <param name="r">Drawing rectangle (in absolute drawing coordinate space)</param>
		public override void DrawData(Graphics g, Rectangle r)
		{
			// clear cache used by 3d cone marker legend symbol (see ChartGroup.cs, getComputedLegendSymbol)
			m_group._plotCache = null;

			if(m_plotarea.Visible)
			{
				// 3D is used only for a 3D view, a non-bubble group and Use3D set; symbols are
				// then not drawn.
				bool do3d = m_plotarea.m_view3d.Is3D && !_isBubble ? m_group.Use3D : false;

				// inflate the chart area by 1 pixel, so we have a little extra room to display lines:
				Rectangle actarea = _chartarea.adjustedRect(m_plotarea._rect);
				actarea.Inflate(1,1);

				// XYPlots are so complicated we can't just rely on symbols not showing outside the
				// chart area, because a) we may be doing reverse drawing and need to draw past the right
				// edge of the chart area to draw the z line from that point back onto the edge for that
				// side of the 3d polygon and b) we actually want to clip at the very edges of the chart
				// area and we know don't undersize by the symbol size.  This is because we are doing
				// bar charter style axis intersections and we don't want any leakout of symbols or
				// extended lines at any edges.

				Region oldclip = g.Clip;
				g.Clip = new Region(actarea); // clips at all edges, not cepcially for non 3d

				ChartData       dat = m_group.ChartData;
				ChartAxis       ax_x = _chartarea.AxisX, ax_y;
				ax_y = (m_group.DrawingOrder==0) ? _chartarea.AxisY : _chartarea.AxisY2;
				bool			isXLog = ax_x.IsLogarithmic, isYLog = ax_y.IsLogarithmic;
				double			xMin, xMax, yMin, yMax;

				// Limits are put into log10 units so they compare with the log-transformed points
				// in the symbol range test.
				if (isXLog)
				{
					xMin = Math.Log10(ax_x.Min);
					xMax = Math.Log10(ax_x.Max);
				}
				else
				{
					xMin = ax_x.Min;
					xMax = ax_x.Max;
				}
				if (isYLog)
				{
					yMin = Math.Log10(ax_y.Min);
					yMax = Math.Log10(ax_y.Max);
				}
				else
				{
					yMin = ax_y.Min;
					yMax = ax_y.Max;
				}

				xyCache cache = new xyCache(m_plotarea, m_group);
				m_group._plotCache = cache; // pick up when building legend

				int		num_series = dat.SeriesList.Count;
				if (num_series > 0)
				{
					// get info to transform data onto the chart area:------------>
					double	x_scale		= ax_x.Scaling;
					double	y_scale     = ax_y.Scaling;
					double	x_translation = ax_x.Translation;
					double	y_translation = ax_y.Translation;
					cache.setScaling(_inverted, x_scale, y_scale, x_translation, y_translation);
					MatrixD matrix = getNewMatrixD(x_scale, y_scale, x_translation, y_translation);

					// calculate bubble sizes: (if data can't be used to make bubbles, skip:
					int[][]	bubsizes = null;
					// bubsizes has one entry per series; the cache holds the same array, so sizes
					// filled in while drawing are seen through the cache.
					if (prepBubbleData(dat))
					{
						bubsizes	= (int[][])Array.CreateInstance(typeof(int[]), num_series);
						bubsizes.Initialize();
						cache.setBubbleSizes(bubsizes);
					}

					// setup data stacking:-------------------------------------->
					DataStacker stacker = null;
					if (m_group.Stacked && !_isBubble)
					{
						stacker = new DataStacker();
					}
					int		num_lines = dat.SeriesList.Count;
					PointLists[] savelistlist = null;
					if (do3d)
						savelistlist = (PointLists[])Array.CreateInstance(typeof(PointLists), num_lines);

					int					ser_index = -1, index = 0, calcindex=0;
					foreach(ChartDataSeries ser in dat.SeriesList)
					{
						++ser_index;
						if (ser.PointData.Length>0 &&
							(ser.Display == SeriesDisplayEnum.Show || ser.Display == SeriesDisplayEnum.ExcludeHoles))
						{
							FitTypeEnum	fittype = ser.FitType;
							// Stacked series with Bezier fitting are not drawn at all.
							if (stacker==null || fittype!=FitTypeEnum.Beziers)// dont do stacked beziers
							{
								// set up some symbol representative variables to save time later:
								CFPen		 linepen = ser.LineStyle._createCFPen(_chart.m_osBmp);
								baseSymbolDraw sym = null;
								if (ser.SymbolStyle.Shape != SymbolShapeEnum.None && !do3d)
									sym = new baseSymbolDraw((Win.C1ChartBase.SymbolShapeEnum)ser.SymbolStyle.Shape, ser.SymbolStyle.Color, ser.SymbolStyle.Size, null);

								PointD[]	pdata = ser.PointData.CopyDataOutPD();

								// Prepare data points for logarithmic drawing:
								if (isXLog || isYLog)
								{
									// When stacking, the log transform is held back until the
									// points are stacked, below.
									if (stacker==null)
										pdata = this.LogTransform(pdata, dat.Hole, isXLog, isYLog);
									else
										pdata = this.LogPrepare(pdata, dat.Hole, isXLog, isYLog);
								}

								// convert data values to PointD's, and get continuous lists of them:
								PointLists ptslists = new PointLists(dat.Hole, pdata);
								ptslists.ExcludeHoles = ser.Display == SeriesDisplayEnum.ExcludeHoles;
								// Indices map each drawn point back to its data row, needed for
								// bubble sizes and 3D.
								ptslists.WithIndex = _isBubble || do3d;
								if (stacker!=null)
								{
									// Only the first list is stacked; the result is rebuilt into a
									// new PointLists that keeps the ExcludeHoles setting.
									ptslists.ZeroHolesEx = true;
									ptslists.makeLists();
									bool eh = ptslists.ExcludeHoles;
									stacker.StacksPoints(ptslists[0], fittype==FitTypeEnum.Spline);
									// Discontinuous stacked data falls back to straight lines.
									if (stacker.Discontinuous)
										fittype = FitTypeEnum.Line;
									if (isXLog || isYLog)
										pdata = LogTransform(stacker.PointDs, dat.Hole, isXLog, isYLog);
									else
										pdata = stacker.PointDs;
									ptslists = new PointLists(dat.Hole, pdata);
									ptslists.ExcludeHoles = eh;
									ptslists.WithIndex = _isBubble || do3d;
								}

								ptslists.makeLists();
								if (do3d) savelistlist[ser_index] = ptslists;

								// convert data points to drawing points and draw symbols:--------------->
								foreach(PointD[] ptrlist in ptslists)
								{
									PointF[]	pnts = null;

									if (! do3d)
									{
										pnts = matrix.TransformDPointsToFPoints(ptrlist);
										if(pnts.Length > 1 && linepen != null)
											CFGraphics.DrawLines(g, linepen, pnts);
										index = 0;

										if (sym != null)
										{
											if (_isBubble)
											{
												int[] realIndices = ptslists.getDataIndices(ptrlist);
												double[] y1data = null;
												if (ser.Y1.Length > 0)
													y1data = (double[])ser.Y1.CopyDataOut(typeof(double));
												if (y1data != null)
												{
													// Sizes are stored by data index; points that are
													// holes or beyond Y1 keep size zero.
													int[] indexmap = (int[])Array.CreateInstance(typeof(int), y1data.Length);
													indexmap.Initialize();
													calcindex = 0;
													foreach(PointF p in pnts)
													{
														index = realIndices[calcindex++];
														if(index < y1data.Length && !ser.IsHole(y1data[index]))
														{
															sym.Size = bubbleTransform(y1data[index]);
															sym.Draw(g, p);
															indexmap[index] = sym.actualSize;
														}
													}
													bubsizes[ser_index] = indexmap;
												}
											}
											else 
											{
												int np = pnts.Length;
												bool[]	stackpflags = null;
												
												if (stacker!=null)
													stackpflags = stacker.getNewPntFlags();

												// clip, avoid exceeding right chart edge with extra bubble etc:
												g.Clip = new Region(_chartarea._rect);
												for(index=0; index<np; ++index)
												{
													// Points flagged false by the stacker are skipped;
													// the range test uses data units, or log units on
													// log axes.
													if (stackpflags == null || stackpflags[index])
														// make sure we dont plot into the left axis either:
														if (ptrlist[index].X>=xMin && ptrlist[index].X<=xMax && ptrlist[index].Y>=yMin && ptrlist[index].Y<=yMax)
															sym.Draw(g, pnts[index]);
												}
												g.Clip = new Region(actarea); // restore as before
											}
										}
									}
									if (stacker!=null)
									{
										int pns = ptrlist.Length;
										bool[]	stackpflags = stacker.getNewPntFlags();
										for(index = 0; index < pns; ++index)
										{
											if (stackpflags[index]) // don't show zero stacked points in tips etc
												cache.addStackedPoint(ser_index, ptrlist[index]);
										}
									}
								}
								if (sym != null)
								{
									sym.Dispose();
									sym = null;
								}
								if (linepen!=null) 
									linepen.Dispose();
							}
						}
					}

					// xyplots 3d data lines handling:------------------------------->
					if (do3d)
					{
						long	minzorder = m_plotarea.Pos3D, num3dgroups = m_plotarea.m_view3d.Num3DGroups;
						int		visx = 0;
						float	dx=0, dy=0, dsx=0, dsy=0;
						Pen	 pn = null;
						SolidBrush sb = null;
						int		num_line_pts = 0;

						// work out the number of points of 3d surface containing line in use:
						calculatePixelLimits(xMin, yMin, xMax, yMax, matrix);

						foreach(ChartDataSeries ser in dat.SeriesList)
						{
							if (ser.Display != SeriesDisplayEnum.Exclude)
							{
								// visx counts every series not excluded, including ones that drew
								// nothing, so the depth steps stay even.
								++visx;
								num_line_pts += ser.Length;
							}
						}

						if (cache.polyList == null)
							cache.polyList = new IndexedPolyList(num_line_pts);

						// Example: DeltaXG 20 with 4 visible series gives dx 5; with 2 3D groups
						// and Pos3D 1, dsx is 20, so the third visible series (listinc 2) is
						// offset 10.
						dx = (float)m_plotarea.m_view3d.DeltaXG/(float)visx;
						dy = (float)m_plotarea.m_view3d.DeltaYG/(float)visx;
						dsx = (float)(m_plotarea.m_view3d.DeltaXG*(num3dgroups-minzorder));
						dsy = (float)(m_plotarea.m_view3d.DeltaYG*(num3dgroups-minzorder));

						// With an outline the pen keeps the outline color; otherwise it takes each
						// series' line color below.
						if (_outline)
							pn = new Pen(_outlineColor);
						else
							pn = new Pen(Color.Empty);
						sb = new SolidBrush(Color.Empty);

						bool reverseDrawing = this.isReverseDrawing(-dx, -dy);

						// trace each series on 3d surface:
						int listinc = -1;
						for(ser_index=0; ser_index<num_lines; ++ser_index)
						{
							int act_ser_index = ser_index;
							// Stacked series are traced from the last to the first.
							if (m_group.Stacked)
								act_ser_index = num_lines-1 - ser_index;

							ChartDataSeries ser = dat.SeriesList[act_ser_index];
							if (ser.Display != SeriesDisplayEnum.Exclude)
								++listinc;
							if (savelistlist[act_ser_index] != null)
							{
								sb.Color = ser.LineStyle.Color;
								if (!_outline)
									pn.Color = ser.LineStyle.Color;
								// Reverse changes the saved list in place; it is not used again
								// afterwards.
								if (reverseDrawing)
									savelistlist[act_ser_index].Reverse();
								foreach (PointD[] ptrlist in savelistlist[act_ser_index])
								{
									PointF[] ptrl2 = matrix.TransformDPointsToFPoints(ptrlist);
									int[] realIndices = savelistlist[act_ser_index].getDataIndices(ptrlist);
									this.drawLines3D(g, sb, pn, ptrl2, dsx-dx*listinc, dsy-dy*listinc, -dx, -dy, reverseDrawing, act_ser_index, realIndices, cache.polyList, false);
								}
							}
						}
						pn.Dispose();
						sb.Dispose();

						cache.polyList.Reverse();
					}
					matrix.Dispose();
				}
				g.Clip = oldclip; // restore to what it was when passed in

			}
		}
	}

}
