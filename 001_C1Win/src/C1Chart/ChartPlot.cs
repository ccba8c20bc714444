/*
 * Acts as a chart's plot area. It takes its bounds from the rectangle given to AutoPosition and
 * hit-tests points against either that rectangle or, for a circular X axis, the inscribed circle.
 * BaseDraw paints the background: an ellipse for a circular axis, otherwise a styled rectangle
 * that is shrunk and given side walls when 3D is active. It then draws alarm zones from the first
 * chart group. Draw renders each group's data through a type-specific c1DataDraw made by
 * getDataDraw, walking groups from last to first. Pos3D and Get3DPos both count the 3D groups that
 * come after a group in that walk.
 */
using System;
using System.Drawing;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	internal class ChartPlot : C1.Win.C1ChartBase.baseChartRect
	{
		/// <summary>
		/// Reset to 0 at the start of each Draw and incremented after each 3D group, so while a
		/// group's drawer runs it equals the number of 3D groups with a higher index.
		/// </summary>
		internal int Pos3D = 0;
		protected C1Chart m_chart = null;
		protected ChartArea m_chartarea = null;
		internal View3D m_view3d = null;

		private AlarmZonesCollection m_alarmZones = null;

		public ChartPlot(C1.Win.C1ChartBase.baseChartStyle c1Style,ChartArea chartarea,C1Chart chart)
			:base(c1Style,chartarea)
		{
			m_visible = true;
			m_chart = chart;
			m_chartarea = chartarea;
			// Returned by getRegionCode when a point lies inside the plot.
			m_regionCode = 9;	// for getRegionCode
			m_view3d = new View3D(this);
		}
		internal ChartArea _chartarea
		{
			get { return m_chartarea; }
		}
		internal C1Chart _chart
		{
			get { return m_chart; }
		}

		/// <summary>
		/// Copies r straight into location and size; g is not used, so the plot fills exactly the
		/// rectangle it is given.
		/// </summary>
		public override void AutoPosition(Graphics g,Rectangle r)
		{
			// Fill the returned rect based on g & r
			int width = r.Width;
			int height = r.Height;
			int left = r.Left;
			int top = r.Top;
			
			m_location.X = left;
			m_location.Y = top;
			m_size.Width  = width;
			m_size.Height = height;
		}
		/// <summary>
		/// Returns 0 when hidden or outside. With a circular X axis the point must lie inside
		/// _circularRect and strictly inside a circle around _circularCenter whose squared radius
		/// is (width+1)^2/4; for example, width 99 gives 2500, a radius of 50. Otherwise the base
		/// rectangle test decides.
		/// </summary>
		internal override int getRegionCode(int XCoord,int YCoord)
		{
			int ret = 0;
			if (Visible)
			{
				if (m_chartarea.AxisX._isCircular )
				{
					ChartAxis a = m_chartarea.AxisX;
					Rectangle rect = a._circularRect;
					if( rect.Contains( XCoord, YCoord ) )
					{
						Point center = a._circularCenter;
						double dx = (double)(center.X - XCoord);
						double dy = (double)(center.Y - YCoord);
						// dx now holds the squared distance and dy the squared radius, so no
						// square root is needed.
						dx = dx * dx + dy * dy;
						dy = intDiv((rect.Width + 1) * (rect.Width + 1),4);
						if (dx < dy)
							ret = m_regionCode;
					}
				}
				else
				{
					ret = base.getRegionCode(XCoord,YCoord);
				}
			}
			return ret;
		}

		internal void setVisibility(bool isVisible)
		{
			m_visible = isVisible;
		}
		/// <summary>
		/// Created on first access and reused afterwards, so the getter never returns null.
		/// </summary>
		public AlarmZonesCollection AlarmZones
		{
			get
			{
				if (m_alarmZones == null)
				{
					m_alarmZones = new AlarmZonesCollection(this);
				}
				return m_alarmZones;
			}
		}
		/// <summary>
		/// Returns null for a null group, a group with no series, or an unlisted chart type. XYPlot
		/// also serves Bubble, and HiLoPlot serves HiLo, HiLoOpenClose and Candle. A new drawer is
		/// built on every call.
		/// </summary>
		private c1DataDraw getDataDraw(ChartGroup grp)
		{
			c1DataDraw cdd = null;
			if (grp != null && grp.ChartData.SeriesList.Count > 0)
			{
				switch (grp.ChartType)
				{
					case Chart2DTypeEnum.XYPlot:
					case Chart2DTypeEnum.Bubble:
						cdd = new XYPlot(this,grp);
						break;
					case Chart2DTypeEnum.Area:
						cdd = new AreaPlot(this,grp);
						break;
					case Chart2DTypeEnum.Pie:
						cdd = new PiePlot(this,grp);
						break;
					case Chart2DTypeEnum.Bar:
						cdd = new BarPlot(this,grp);
						break;
					case Chart2DTypeEnum.HiLo:
					case Chart2DTypeEnum.HiLoOpenClose:
					case Chart2DTypeEnum.Candle:
						cdd = new HiLoPlot(this,grp);
						break;
					case Chart2DTypeEnum.Polar:
						cdd = new PolarPlot(this,grp);
						break;
					case Chart2DTypeEnum.Radar:
						cdd = new RadarPlot(this,grp);
						break;
					default:
						cdd = null;
						break;
				}
			}
			return cdd;
		}
		private void BaseDrawAlarmZones(System.Drawing.Graphics g,System.Drawing.Rectangle r)
		{
			// Only the first chart group's drawer draws alarm zones; if that group yields no
			// drawer, nothing is drawn.
			c1DataDraw cdd = getDataDraw(_chart.ChartGroups[0]);
			if (cdd != null)
				cdd.DrawAlarmZones(g,r);
		}
		/// <summary>
		/// Draws two shaded, outlined quadrilaterals from corner (x,y), each pushed back by
		/// (-dx,-dy): a vertical wall spanning height and a horizontal floor spanning width. The
		/// signs of width and height pick the sides. The second polygon reuses points 0, 3 and 4
		/// and replaces only points 1 and 2.
		/// </summary>
		private void Draw3DWalls(System.Drawing.Graphics g, int x, int y, int dx, int dy, int width, int height)
		{
			System.Drawing.Point[] wall = new System.Drawing.Point[5];

			wall[0].X = x;
			wall[0].Y = y;
			wall[4].X = x;
			wall[4].Y = y;
			wall[1].X = x;
			wall[1].Y = y - height;
			wall[2].X = x - dx;
			wall[2].Y = y - height - dy;
			wall[3].X = x - dx;
			wall[3].Y = y - dy;
			System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.Style.BackColor);
			System.Drawing.Pen pen = new System.Drawing.Pen(this.Style.ForeColor);
			brush.Color = m_view3d.ShadeColor(brush.Color, PlaneEnum.Vertical);
			g.FillPolygon(brush, wall);
			g.DrawPolygon(pen, wall);

			wall[1].X = x + width;
			wall[1].Y = y;
			wall[2].X = x + width - dx;
			wall[2].Y = y - dy;
			brush.Color = m_view3d.ShadeColor(this.Style.BackColor, PlaneEnum.Horizontal);
			g.FillPolygon(brush, wall);
			g.DrawPolygon(pen, wall);
		}
		/// <summary>
		/// Shrinks rect by |DeltaX| and |DeltaY| so the depth offset fits inside it. For example,
		/// (0,0,200,100) with dx=10 and dy=-5 becomes (10,0,190,95). Walls are then drawn from the
		/// corner diagonally opposite the one that the shrunk rectangle shares with the original. A
		/// non-3D plot gets rect back unchanged.
		/// </summary>
		private System.Drawing.Rectangle Adjust3DPosition(System.Drawing.Graphics g, System.Drawing.Rectangle rect)
		{
			if (!Is3DPlot) return rect;
			System.Drawing.Rectangle r = System.Drawing.Rectangle.Empty;
			int dx = (int)m_view3d.DeltaX;
			int dy = (int)m_view3d.DeltaY;

			r.Size = new System.Drawing.Size(rect.Size.Width - Math.Abs(dx), rect.Size.Height - Math.Abs(dy));
			int x, y;
			if (dx > 0) x = dx + rect.Location.X;
			else x = rect.Location.X;

			if (dy < 0) y = rect.Location.Y;
			else y = dy + rect.Location.Y;
			r.Location = new System.Drawing.Point(x, y);
			if ((rect.Left == r.Left) && (rect.Top == r.Top))
				Draw3DWalls(g, r.Right, r.Bottom, dx, dy, -r.Width, r.Height);

			else if ((rect.Right == r.Right) && (rect.Top == r.Top))
				Draw3DWalls(g, r.Left, r.Bottom, dx, dy, r.Width, r.Height);

			else if ((rect.Right == r.Right) && (rect.Bottom == r.Bottom))
				Draw3DWalls(g, r.Left, r.Top, dx, dy, r.Width, -r.Height);

			else if ((rect.Left== r.Left) && (rect.Bottom == r.Bottom))
				Draw3DWalls(g, r.Right, r.Top, dx, dy, -r.Width, -r.Height);

			return r;
		}
		public virtual void BaseDraw(Graphics g,Rectangle r)
		{
			if (Visible)
			{
				if (m_chartarea.AxisX._isCircular)
				{
					SolidBrush PlotBckgndBrush = new SolidBrush(Style.BackColor);
					g.FillEllipse(PlotBckgndBrush,m_chartarea.AxisX._circularRect);
					PlotBckgndBrush.Dispose();
				}
				else
				{
					if (m_ChartStyle.Border.BorderStyle != BorderStyleEnum.None)
					{
						Rectangle rect = new Rectangle(m_location.X,m_location.Y,m_size.Width,m_size.Height);
						rect.Inflate(1,1);
						rect = Adjust3DPosition(g,rect);
						m_ChartStyle.Border.UpdateTransparentColor();
						m_ChartStyle.Draw(g,rect,m_text,null);
					}
					else if (Is3DPlot)
					{
						Rectangle rect = new Rectangle(m_location.X,m_location.Y,m_size.Width,m_size.Height);
						rect = Adjust3DPosition(g,rect);
						m_ChartStyle.Draw(g,rect,m_text,null);
					}
					else
					{
						// With no border and no 3D, the base class draws into r rather than into
						// the stored location and size.
						base.Draw(g,r);
					}
				}
				// Drawn after the background so the zones appear on top, in both the circular and
				// rectangular cases.
				BaseDrawAlarmZones(g,r);
			}
		}
		/// <summary>
		/// Walking groups from the last index down means lower-index groups are painted over higher
		/// ones. ResetClip at the end clears any clip region left by the drawers.
		/// </summary>
		public override void Draw(Graphics g,Rectangle r)
		{
			if (Visible)
			{
				ChartGroups grps = _chart.ChartGroups;

				Pos3D = 0;
				for (int i = grps.Count-1; i >= 0; i--)
				{
					c1DataDraw cdd = getDataDraw(grps[i]);
					if (cdd != null)
					{
						cdd.DrawData(g,r);
					}
					if (grps[i].Is3DPlot)
						Pos3D++;

				}
				g.ResetClip();
			}
		}
		/// <summary>
		/// True only when the view is 3D and the chart groups also report 3D.
		/// </summary>
		internal bool Is3DPlot
		{
			get { return m_view3d.Is3D && m_chart.ChartGroups.Is3DPlot; }
		}
		/// <summary>
		/// Repeats Draw's count for one group: the number of 3D groups with a higher index. For
		/// groups [A,B,C] where B and C are 3D, Get3DPos(A) is 2. A group that is not found also
		/// gives 0.
		/// </summary>
		internal int Get3DPos(ChartGroup grp)
		{
			ChartGroups groups = _chart.ChartGroups;
			int pos = 0;
			for (int i = groups.Count-1; i >= 0; i--)
			{
				if (groups[i].Equals(grp))
					return pos;
				if (groups[i].Is3DPlot)
					pos++;
			}
			return 0;
		}

	}
}
