using System;
using System.Drawing;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Multiplot class (HiLo, HiLoOpenClose, Candle) which represent stock market charts for which
	/// there are multiple plotted points and/or range lines
	/// </summary>
	internal class HiLoPlot : c1DataDraw
	{
		// some simple defines to reduce code appearances:
		// obtain missing objects from agregate objects we are part of:
		private HiLoData _hloc { get { return m_group.HiLoData; } }
		private bool _showOpen {get { return _hloc.ShowOpen; }}
		private bool _showClose {get { return _hloc.ShowClose; }}
		private bool _fullWidth {get { return  _hloc.FullWidth; } }
		private bool _isHilo {get { return m_group.ChartType == Chart2DTypeEnum.HiLo; }}
		private bool _isHiloOpenClose {get { return m_group.ChartType == Chart2DTypeEnum.HiLoOpenClose; }}
		private bool _isCandle {get { return m_group.ChartType == Chart2DTypeEnum.Candle; }}
		internal bool _reversedX
		{
			get { return _chartarea.AxisX.Reversed; }
		}

		/// <summary>
		/// Lightweight class used to facilitate translating data points onto the chart area 
		/// </summary>
		private class GPath
		{
			private Graphics g=null;
			private MatrixD		matrix=null;

			/// <summary>
			/// Class constructor
			/// </summary>
            /// <param name="graphic">Graphics object on which we are to trace the path</param>
			/// <param name="mat">Transform from data to chart area space to draw onto</param>
			public GPath(Graphics graphic, MatrixD mat)
			{
				g = graphic;
				matrix = mat;
			}

			/// <summary>
			/// Draw a line in data space onto the chart area
			/// </summary>
			/// <param name="pen">Pen to draw with</param>
			/// <param name="x1">Line start point X</param>
			/// <param name="y1">Line start point Y</param>
			/// <param name="x2">Line end point X</param>
			/// <param name="y2">Line end point Y</param>
			public void DrawLine(CFPen pen, Double x1, Double y1, double x2, double y2)
			{
				PointD[] data;

				PointD[] dat = new PointD[2];
				dat[0] = new PointD(x1,y1);
				dat[1] = new PointD(x2,y2);
				data = dat;
				if (matrix!=null) matrix.TransformPoints(data);

				C1.Win.C1ChartBase.CFGraphics.DrawLine(g, pen,
					CFTools.Round(data[0].X),
					CFTools.Round(data[0].Y),
					CFTools.Round(data[1].X),
					CFTools.Round(data[1].Y));
			}

			/// <summary>
			/// Draw a stock chart candle body in data space onto the chart area
			/// </summary>
			/// <param name="pen">Pen to draw body outline with</param>
			/// <param name="brush">Brush to fill body with, or null to miss filling</param>
			/// <param name="rd">Body rectangle in data space</param>
			public void DrawFilledRect(CFPen pen, Brush brush, RectangleD rd)
			{
				// Unlike DrawLine, this uses the matrix without a null test, so it needs one.
				Rectangle r = matrix.TransformRectangleD(rd).ToRectangle();
				// Zero-width or zero-height rectangles get neither fill nor outline.
				if(r.Width > 0 && r.Height > 0)
				{
					if (brush != null)
					{
						C1.Win.C1ChartBase.CFGraphics.FillRectangle(g,
							brush,
							r.X,
							r.Y,
							r.Width,
							r.Height);
					}
					C1.Win.C1ChartBase.CFGraphics.DrawRectangle(g,
						pen,
						r.X,
						r.Y,
						r.Width,
						r.Height);
				}
			}

			/// <summary>
			/// Release transform object at end
			/// </summary>
			public void Dispose()
			{
				if (matrix!=null)
					matrix.Dispose();
			}
		}

		/// <summary>
		/// Constructor for HiLoPlot class which is multi data point, appropriate for stock charts.
		/// Also supports simple HiLo charts and Candle Charts. Derived from c1DataDraw.
		/// </summary>
		/// <param name="plotarea">The ChartPlot this multiplot data lives in</param>
		/// <param name="group">The ChartGroup this multiplot data belongs to</param>
		public HiLoPlot(ChartPlot plotarea, ChartGroup group) : base(plotarea, group)
		{
		}

		/// <summary>
		/// Overridden DrawData method to handle this class of charts. Overridden here
		/// because we need to link the data into the chart area differently in order
		/// to get the desired results from our line and symbol drawing.
		/// </summary>
		/// <param name="g">Graphics object on which to draw</param>
		/// <param name="r">Drawing rectangle (in absolute drawing coordinate space)</param>
		public override void DrawData(Graphics g, Rectangle r)
		{
			// clear cache used by 3d cone marker legend symbol (see ChartGroup.cs, getComputedLegendSymbol)
			m_group._plotCache = null;

			if(m_plotarea.Visible)
			{
				// inflate the chart area by 1 pixel, so we have a little extra room to display lines:
				Rectangle actarea = new Rectangle(
					_chartarea._left,
					m_plotarea._top,
					_chartarea._width,
					m_plotarea._height);
				// Only the height grows, by one pixel at top and bottom.
				actarea.Inflate(0,1);
				Region oldclip = g.Clip;
				g.Clip = new Region(actarea);

				ChartData       dat = m_group.ChartData;
				ChartAxis       ax_x = _chartarea.AxisX, ax_y;
				ax_y = (m_group.DrawingOrder==0) ? _chartarea.AxisY : _chartarea.AxisY2;

				hiLoCache		cache = new hiLoCache(m_plotarea, m_group);
				m_group._plotCache = cache; // pick up when building legend
				bool			isXLog = ax_x.IsLogarithmic, isYLog = ax_y.IsLogarithmic;

				int		i = 0, num_series = dat.SeriesList.Count;
				if (num_series > 0)
				{
					// get info to transform data onto the chart area:------------>
					double	x_scale		= ax_x.Scaling;
					double	y_scale     = ax_y.Scaling;
					double	x_translation = ax_x.Translation;
					double	y_translation = ax_y.Translation;
					double min = ax_x.Min;
					double max = ax_x.Max;
					cache.setScaling(_inverted, x_scale, y_scale, x_translation, y_translation);

					GPath path = new GPath(g, getNewMatrixD(x_scale, y_scale, x_translation, y_translation));

					foreach (ChartDataSeries ser in dat.SeriesList)
					{
						if (ser.PointData.Length>0 &&
							(ser.Display == SeriesDisplayEnum.Show || ser.Display == SeriesDisplayEnum.ExcludeHoles))
						{
							CFPen pen = ser.LineStyle._createCFPen(_chart.m_osBmp);
							// A series without a pen is skipped entirely.
							if(pen != null)
							{
								double w;
								// Tick or body width in data units: pixel size divided by x_scale.
								// For a non-candle with Size 10 and Thickness 1, 10 + 0.5*2 = 11
								// pixels; with x_scale 2 that is 5.5 data units.
								if (_isCandle)
									w = ser.SymbolStyle.Size/x_scale;
								else
									w = (double)(ser.SymbolStyle.Size+0.5f*(ser.LineStyle.Thickness+1))/x_scale;
								// When the inversion state differs from the X axis reversal, the
								// width is negated so ticks and bodies keep their side on screen.
								if (!this._inverted.Equals(_reversedX))
									w *= -1;

								int num = ser.m_cpdata.Count;
								for(i=0; i<num; i++) // one for each point
								{
									double[] pts = (double[])ser.m_cpdata[i];
									// some cheangery in case of logarithmic mode:
									// they are drawing with logs after all:
									if (isXLog && pts[0]<=0) pts[0] = dat.Hole;
									if (isYLog) 
										for(int j=1; j<pts.Length; ++j) 
											if (pts[j] <= 0)
												pts[j] = dat.Hole;
									// A point needs X, high and low, and an X inside the axis
									// range; open and close may be holes and are then just not
									// drawn. The range test uses raw values, so it comes before
									// the log conversion.
									if(!ser.IsHole(pts[0]) && !ser.IsHole(pts[1])
										&& !ser.IsHole(pts[2]) && pts[0] >= min && pts[0] <= max)
									{
										// more logarithmic feedback loop:
										if (isXLog) pts[0] = Math.Log10(pts[0]);
										if (isYLog) 
											for(int j=1; j<pts.Length; ++j) 
												if(!ser.IsHole(pts[j]))
													pts[j] = Math.Log10(pts[j]);
										if(_isCandle) // do the Candle indicators
										{
											// Index 3 is the open and 4 the close, as the
											// HiLoOpenClose branch shows.
											bool	rising = pts[4] < pts[3];
											double  temp;
											// Makes pts[1] the larger of the two range values, so
											// the wicks below run from the top and bottom in to
											// the body.
											if (pts[1] < pts[2])
											{
												temp = pts[1];
												pts[1] = pts[2];
												pts[2] = temp;					 
											}
											// Each wick runs from an extreme to the nearer end of
											// the body.
											if(rising)
											{
												path.DrawLine(pen, pts[0], pts[1], pts[0], pts[3]);
												path.DrawLine(pen, pts[0], pts[2], pts[0], pts[4]);
											}
											else
											{
												path.DrawLine(pen, pts[0], pts[1], pts[0], pts[4]);	
												path.DrawLine(pen, pts[0], pts[2], pts[0], pts[3]);	
											}
											if (!ser.IsHole(pts[3]) && !ser.IsHole(pts[4]))
											{
												double candletop;
												if(rising)
													candletop = pts[4];
												else
													candletop = pts[3];
												// The body is w wide, centred on X, starting at the
												// lower of open and close and as tall as their
												// difference.
												RectangleD rb = new RectangleD(pts[0]-w/2.0, candletop, w, Math.Abs(pts[4]-pts[3]));
												// Fill with the line color when rising equals
												// FillFalling; otherwise with the symbol color, or
												// no fill when FillTransparent is set.
												Color fillcolor = rising==_hloc.FillFalling ?
													pen.Color :
													(_hloc.FillTransparent ? Color.Transparent : ser.SymbolStyle.Color);
												// DrawFilledRect draws nothing for a zero-height
												// rectangle, so an equal open and close is shown as
												// a flat line.
												if (rb.Height == 0) // just a line from open to close:
												{
													path.DrawLine(pen, rb.Left, rb.Top, rb.Right, rb.Top);
												}
												else
												{
													Brush br = null;
													if (fillcolor != Color.Transparent)
														br = new SolidBrush(fillcolor);
													path.DrawFilledRect(pen, br, rb);
													if (br != null) br.Dispose();
												}
											}

										}
										else // do the Hi-Lo(-Open-Close)
										{
											path.DrawLine(pen, pts[0], pts[1], pts[0], pts[2]);	
											if(_isHiloOpenClose)
											{
												// The open tick goes left of X and the close tick
												// right; with FullWidth each one spans from one side
												// to the other.
												double lobset = 0;
												if (!ser.IsHole(pts[3]) && _showOpen)
												{
													if (_fullWidth)
														lobset = w;
													path.DrawLine(pen, pts[0]+lobset, pts[3], pts[0]-w, pts[3]);
												}
												if (!ser.IsHole(pts[4]) && _showClose)
												{
													if (_fullWidth)
														lobset = -w;
													path.DrawLine(pen, pts[0]+lobset, pts[4], pts[0]+w, pts[4]);
												}
											}
										}
									}
								}
							pen.Dispose();
							}
						}
					}
					path.Dispose();
				}
				g.Clip = oldclip; // restore to what it was when passed in
			}
		}
	}
}
