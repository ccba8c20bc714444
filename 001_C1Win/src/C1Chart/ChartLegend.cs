/*
 * Draws and hit-tests the legend entries for a 2D chart's data series. When the base class
 * supplies no series info, a list is built from every chart group. The list skips excluded series
 * and those with LegendEntry off, and records each entry's group and series index plus a rectangle
 * for the swatch. Series are found by label, optionally followed by a null character and the
 * series hash code, which tells apart series with the same label. DrawLegendImage chooses a swatch
 * shape from the series' chart type: a line with a symbol, a filled box, or a two-colour candle.
 */
using C1.Win.C1ChartBase;
using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Chart legend.
	/// </summary>
	internal class ChartLegend : baseChartLegend
	{
		#region ctors

		/// <summary>
		/// Chart legend constructor.
		/// </summary>
		/// <param name="c1Style">Background style.</param>
		/// <param name="ctrl">Chart control.</param>
		public ChartLegend( C1.Win.C1ChartBase.baseChartStyle c1Style, C1Chart ctrl ) : base(c1Style, ctrl)
		{
		}

		#endregion // ctors

		#region internal
		/// <summary>
		/// Keeps whatever series info the base class returns; only when it is null is a fresh list
		/// built from the owner's chart groups.
		/// </summary>
		protected override C1.Win.C1ChartBase.IChartSeriesInfo GetSeriesInfo()
		{
			C1.Win.C1ChartBase.IChartSeriesInfo cserInfo = base.GetSeriesInfo();
			if ( cserInfo == null )
				cserInfo = new c1SeriesList( ((C1Chart)m_owner).ChartGroups.ChartGroupsCollection );
			return cserInfo;

		}

		private c1SeriesList getSeriesList()
		{
			return (c1SeriesList)GetSeriesInfo();
		}

		/// <summary>
		/// The name is split on the null character. For "Sales\0123", the series must be labelled
		/// "Sales" and have hash code "123". For a plain "Sales", the first series with that label
		/// is returned. If nothing matches, the result is null.
		/// </summary>
		private ChartDataSeries getSeries( string sname )
		{
			c1SeriesList seriesList = getSeriesList();
			// see if the name is unique
			string[] parts = sname.Split( '\0' );
			foreach ( c1SeriesList.serInfo sr in seriesList )
			{
				if ( sr.series.Label == parts[0] )
				{
					if ( parts.Length != 1 && (parts.Length <= 1 || parts[1] != sr.series.GetHashCode().ToString()) )
						continue;
					return sr.series;
				}
			}
			return null;
		}

		#endregion // internal
		#region public methods
		/// <summary>
		/// Returns <c>True</c>, chart group index, and series index for a given coordinate. If the string "Series n"
		/// is not at given coordinate, return <c>False</c>.
		/// </summary>
		/// <param name="XCoord">X coordinate.</param>
		/// <param name="YCoord">Y coordinate.</param>
		/// <param name="GroupIndex">Chart group index.</param>
		/// <param name="SeriesIndex">Chart series index.</param>
		public bool SeriesFromCoord( int XCoord, int YCoord, ref int GroupIndex, ref int SeriesIndex )
		{
			bool found = false;
			GroupIndex = -1;
			SeriesIndex = -1;
			c1SeriesList seriesList = getSeriesList();
			foreach ( c1SeriesList.serInfo s in seriesList )
			{
				if ( s.rect.Contains( XCoord, YCoord ) )
				{
					GroupIndex = s.groupIndex;
					SeriesIndex = s.seriesIndex;
					found = true;
					break;
				}
			}
			return found;

		}
		/// <summary>
		///  Returns <c>System.Drawing.Rectangle</c> for a given chart group and series.
		/// </summary>
		/// <param name="GroupIndex">Chart group index.</param>
		/// <param name="SeriesIndex">Chart series index.</param>
		public Rectangle RectFromSeries( int GroupIndex, int SeriesIndex )
		{
			Rectangle rect = Rectangle.Empty;
			c1SeriesList seriesList = getSeriesList();
			foreach ( c1SeriesList.serInfo s in seriesList )
			{
				if ( GroupIndex == s.groupIndex && SeriesIndex == s.seriesIndex )
				{
					rect = s.rect;
					break;
				}
			}
			return rect;
		}
		#endregion // public methods

		#region Implementation of baseChartLegend
		/// <summary>
		/// Draws legend image.
		/// </summary>
		/// <param name="g">Graphics object for painting.</param>
		/// <param name="r">Bounding rectangle for image.</param>
		/// <param name="s">Series name.</param>
		/// <param name="si">Series index.</param>
		public override void DrawLegendImage(Graphics g, Rectangle r, string s, int si)
		{

			// s is expected to name a listed series; a name that matches none makes cd null, and
			// the next line then throws.
			ChartDataSeries cd = getSeries( s );
			Chart2DTypeEnum ct = cd._group.ChartType;
			// First pass: an XYPlot on a 3D plot area and a filled Radar are both treated as Area,
			// so they get a filled box swatch instead of a line.
			switch(ct)
			{
				case Chart2DTypeEnum.XYPlot:
					if ( cd._group._chart._chartarea._plotarea.Is3DPlot )
						ct = Chart2DTypeEnum.Area;
						break;
				case Chart2DTypeEnum.Radar:
					if ( cd._group.Radar.Filled )
						ct = Chart2DTypeEnum.Area;
					break;
			}
			switch ( ct )
			{
				case Chart2DTypeEnum.XYPlot:
				case Chart2DTypeEnum.Polar:
				case Chart2DTypeEnum.Radar:
				case Chart2DTypeEnum.Bubble:
				{
					// The line is inset 3 pixels at each end and drawn across the vertical middle
					// of r. A symbol is centred on top of it.
					int dx = 3;
					CFPen cfPen = cd.LineStyle._createCFPen(cd._group._chart.m_osBmp);
					if ( cfPen != null )
					{
						Point p1 = new Point(r.X + dx, r.Y + r.Height / 2);
						Point p2 = new Point(r.X + r.Width - dx, r.Y + r.Height / 2);
						CFGraphics.DrawLine( g, cfPen, p1, p2 );
					}
					// The symbol is 0.6 times the legend font size; for example, a 10-point font
					// gives a size of 6.
					int symbolSize = asInt(Style.Font.Size * 0.6);
					baseSymbolDraw bsd = new baseSymbolDraw( (C1.Win.C1ChartBase.SymbolShapeEnum)cd.SymbolStyle.Shape, cd.SymbolStyle.Color, symbolSize);

					PointF symbolPt = new PointF(r.X + r.Width / 2, r.Y + r.Height / 2);
					bsd.Draw(g, symbolPt );
					bsd.Dispose();
					if ( cfPen != null )
						cfPen.Dispose();
				}
					break;
				case Chart2DTypeEnum.Pie:
				case Chart2DTypeEnum.Bar:
				case Chart2DTypeEnum.Area:
				case Chart2DTypeEnum.HiLo:
				case Chart2DTypeEnum.HiLoOpenClose:
				{
					// Shrinks the box by a fifth of the size on each side. For example, a 20x10
					// rectangle becomes 12x6, because 4 pixels are taken off each side
					// horizontally and 2 vertically.
					r.Inflate( - r.Width / 5, - r.Height / 5);
					SolidBrush brush = new SolidBrush(cd.LineStyle.Color);
					Pen pen = new Pen(m_ChartStyle.ForeColor);
					g.FillRectangle(brush, r);
					g.DrawRectangle(pen, r);
					pen.Dispose();
					brush.Dispose();
					break;
				}
				case Chart2DTypeEnum.Candle:
				{
					int dx = 3;
					CFPen cfPen = new CFPen(cd.LineStyle.Color, dx);
					Point p1 = new Point(r.X + dx, r.Y + r.Height / 2);
					Point p2 = new Point(r.X + r.Width - dx, r.Y + r.Height / 2);
					CFGraphics.DrawLine(g, cfPen, p1, p2 );
					// fill the rectangle
					Color fillColor;
					// With a transparent fill, the plot area's background colour stands in as the
					// fill colour.
					if ( cd._group.HiLoData.FillTransparent )
						fillColor = cd._group._chart.ChartArea.PlotArea._plotarea.Style.BackColor;
					else
						fillColor = cd.SymbolStyle.Color;
					Color lineColor = cfPen.Color;
					// When falling candles are not filled, the fill and line colours are swapped,
					// so the two halves below show the opposite pair.
					if ( !cd._group.HiLoData.FillFalling )
					{
						Color temp = fillColor;
						fillColor = lineColor;
						lineColor = temp;
					}
					// Shrinks by a quarter on each side, fills and outlines the box, then fills
					// and outlines its right half in the second colour. For example, a 20x12
					// rectangle becomes 10x6, and its right half is then 5 pixels wide.
					r.Inflate( - r.Width / 4, - r.Height / 4);
					SolidBrush b = new SolidBrush(fillColor);
					g.FillRectangle(b, r);
					CFGraphics.DrawRectangle(g, cfPen, r.X, r.Y, r.Width, r.Height);
					r.X += r.Width / 2;
					r.Width /= 2;
					b.Color = lineColor;
					g.FillRectangle(b, r);
					CFGraphics.DrawRectangle(g, cfPen, r.X, r.Y, r.Width, r.Height);
					b.Dispose();
					cfPen.Dispose();
				}
					break;
			}
		}
		#endregion // Implementation of baseChartLegend

		#region c1SeriesList
		/// <summary>
		/// List of data series for this legend.
		/// </summary>
		internal class c1SeriesList : System.Collections.ArrayList, C1.Win.C1ChartBase.IChartSeriesInfo
		{
			#region serInfo class
			internal class serInfo
			{
				internal int				groupIndex	= 0;
				internal int				seriesIndex	= 0;
				internal Rectangle	rect			= Rectangle.Empty;
				internal ChartDataSeries	series = null;
				internal serInfo(int g, int s, ChartDataSeries ser)
				{
					groupIndex = g;
					seriesIndex = s;
					series = ser;
				}
			}
			#endregion // serInfo class
			public c1SeriesList( ChartGroupsCollection cgc )
			{
				// add all series, except with a Display.Exclude
				int groupCount = cgc.Count;
				for ( int i = 0; i < groupCount; i++ )
				{
					ChartDataSeriesCollection coll = cgc[i].ChartData.SeriesList;
					int count = coll.Count;
					for ( int j = 0; j < count; j++ )
					{
						ChartDataSeries cds = coll[j];
						if ( cds.Display != SeriesDisplayEnum.Exclude && cds.LegendEntry )
						{
							serInfo s = new serInfo(i, j, cds);
							Add( s );
						}
					}
				}
			}
			public string[] GetLabels()
			{
				int count = this.Count;
				string[] labs = (string[])System.Array.CreateInstance( typeof(string), count );
				for ( int i = 0; i < count; i++ )
				{
					ChartDataSeries s = ((serInfo)this[i]).series;
					labs[i] = s.Label;
				}
				return labs;
			}
			public string[] GetLabelsUnique()
			{
				int count = this.Count;
				string[] labs = (string[])System.Array.CreateInstance( typeof(string), count );
				for ( int i = 0; i < count; i++ )
				{
					ChartDataSeries s = ((serInfo)this[i]).series;
					// The null character separates the label from the hash code, which is the
					// format getSeries splits on.
					labs[i] = s.Label + '\0' + s.GetHashCode().ToString();
				}
				return labs;
			}
			/// <summary>
			/// series is a position in this list, not a series index within a group.
			/// </summary>
			public void SetSeriesRect( int series, Rectangle rect )
			{
				serInfo s = (serInfo)this[series];
				if (s != null)
				{
					s.rect = rect;
				}
			}
			public override int Count
			{
				get
				{
					return base.Count;
				}
			}
		}
		#endregion // c1SeriesList
	}
}
