/*
 * Holds the 3D view settings of a plot area (elevation, rotation, depth and shading) and turns
 * them into pixel offsets by which 3D elements are extruded. It also draws the shaded top and side
 * faces of 3D bars. Public setters clamp their values and notify the chart area and legend.
 * DrawBar3D and the Delta properties read the offsets last stored by CalculateDeltas, and
 * ClearDeltas zeroes dx and dy. SortablePoly is a base for drawn polygons that are ordered by a
 * distance value and can report their series and point index.
 */
namespace C1.Win.C1Chart
{
	using System;
	using System.Drawing;
	using C1.Win.C1ChartBase;

	public class View3D
	{
		#region purebool and Props 
		private float m_dx=0;
		private float m_dy=0;
		private float m_dxg=0;
		private float m_dyg=0;				// for each 3D group
		
		/// <summary>
		/// A pie in the first chart group ignores rotation; every chart type needs depth above
		/// zero.
		/// </summary>
		internal bool Is3D
		{
			get
			{
				if (m_plotarea._chart.ChartGroups[0].ChartType==Chart2DTypeEnum.Pie)
				{
					return m_depth>0 && (m_elevation!=0);
				}
				else
				{
					return m_depth>0 && (m_elevation!=0 || m_rotation!=0);
				}
			}
		}

		/// <summary>
		/// Tests the sign of the extrusion along the category direction (dy for inverted charts, dx
		/// otherwise), with the test flipped for a reversed X axis; false when not 3D.
		/// </summary>
		internal bool IsReverseOrder
		{
			get
			{
				if (Is3D)
				{
					if (m_plotarea._chartarea.Inverted)
						if (m_plotarea._chartarea.AxisX.Reversed)
							return m_dy<0;
						else
							return m_dy>0;
					else
						if (m_plotarea._chartarea.AxisX.Reversed)
							return m_dx>0;
						else
							return m_dx < 0;
				}
				return false;
			}
		}

		/// <summary>
		/// The same test for the value direction of stacked data: dx for inverted charts and dy
		/// otherwise, flipped when the given Y axis is reversed.
		/// </summary>
		internal bool IsReverseOrderStacked(ChartAxis yaxis)
		{
			if (Is3D)
			{
				if (m_plotarea._chartarea.Inverted)
					if (yaxis.Reversed)
						return m_dx>0;
					else
						return m_dx<0;
				else
					if (yaxis.Reversed)
						return m_dy<0;
					else
						return m_dy>0;
			}
			return false;
		}

		internal float DeltaX { get { return m_dx; } }
		internal float DeltaY { get { return m_dy; } }
		internal float DeltaXG { get { return m_dxg; } }
		internal float DeltaYG { get { return m_dyg; } }
		internal int Num3DGroups	{ get { return m_n3d; }	}
		#endregion

		#region priv data members
		private int m_elevation = 0;
		private int m_rotation = 0;
		private int m_depth=0;
		
		private int m_n3d = 0;
		
		private float shadeVert = 0.3f; 
		private float shadeHor = 0.1f; 
		private ShadingEnum m_shading = ShadingEnum.ColorDark; 
		internal ChartPlot m_plotarea = null;
		#endregion

		#region ctors and common fns
		internal View3D(ChartPlot plotarea)
		{
			m_plotarea = plotarea;
		}

		internal void ClearDeltas()
		{
			m_dx = 0;
			m_dy = 0;
		}

		/// <summary>
		/// The extrusion length is depth percent of the width left for the front face, so that the
		/// face width plus the horizontal offset equals the plot width. Example: width 400, depth
		/// 20, rotation 30 and elevation 0 give avail 400/1.1 = 363.6, extrude 72.7, dx 36.4 and dy
		/// 0.
		/// </summary>
		internal void CalculateDeltas()
		{
			double sinr = Math.Sin(m_rotation*Math.PI/180.0);
			double sine = Math.Sin(m_elevation*Math.PI/180.0);
			double cose = Math.Cos(m_elevation*Math.PI/180.0);
			double m_availWidth = m_plotarea.Size.Width/(1+ Math.Abs(sinr)*cose*m_depth*0.01);
			double m_extrude  = m_availWidth*m_depth*0.01;

			m_dx = (float)(m_extrude*sinr*cose);
			// Positive elevation gives a negative dy, moving the extrusion up the screen.
			m_dy = (float)(-m_extrude*sine);

			// this is to avoid overshoot.
			float ady = (float)Math.Abs(m_dy);
			float s;
			// A vertical offset beyond three quarters of the plot height is scaled down to that
			// limit, and dx is scaled by the same factor so the direction is kept.
			if (ady > m_plotarea.Size.Height*0.75f)
			{
				s = m_plotarea.Size.Height*0.75f/ady;
				m_dy *= s;
				m_dx *= s;
			}

			//count 3D groups
			ChartGroups cgroups = m_plotarea._chart.ChartGroups;
			int  n3dgroups= 0;
			foreach (ChartGroup cg in cgroups.ChartGroupsCollection)
				if (cg.Is3DPlot) n3dgroups++;

			// Each 3D group gets an equal share of the total offset; with no 3D groups the shares
			// are zero.
			if (n3dgroups != 0)
			{
				m_dxg = m_dx / n3dgroups;
				m_dyg = m_dy/ n3dgroups;
			}
			else
			{
				m_dxg=0;
				m_dyg=0;
			}
			m_n3d = n3dgroups;
		}

		private void NotifyChanges() 
		{
			if (m_plotarea != null)
			{
				m_plotarea._chartarea.NotifyChanges();
				m_plotarea._chart.m_legend.NotifyChanges();
			}
		}
		#endregion

		#region 3d extrude settings
		/// <summary>
		/// The value is clamped after storing: to 5..85 when the first group is a pie, and to
		/// -45..45 otherwise.
		/// </summary>
		public int Elevation {
			get {return m_elevation;}
			set 
			{
				m_elevation = value;
				adjustElevation();
				NotifyChanges();
			}
		}

		private void adjustElevation()
		{
			if (m_plotarea._chart.ChartGroups[0].ChartType==Chart2DTypeEnum.Pie)
			{
				m_elevation = AdjustToLimits(m_elevation, 5, 85);
			}
			else
			{
				m_elevation = AdjustToLimits(m_elevation, -45, 45);
			}
		}

		public int Rotation														// rotation around vertical axis
		{
			get {return m_rotation;}
			set { 
				m_rotation =  AdjustToLimits(value, -45, 45);
				NotifyChanges();
			}
		}
		
		/// <summary>
		/// Depth is a percentage from 0 to 100; changing it reapplies the elevation limits.
		/// </summary>
		public int Depth 														//total Chart3d depth
		{
			get {return m_depth;}
			set { 
				m_depth = AdjustToLimits(value, 0, 100);
				adjustElevation();
				NotifyChanges();
			}
		}

		public ShadingEnum Shading { 
			get {return m_shading;}
			set { 
				m_shading = value;
				NotifyChanges();
			}
		}
		#endregion 

		#region drawing routines

		/// <summary>
		/// Chooses the bar corner where the extrusion starts from the signs of dx and dy; only NaN
		/// offsets fall through to null.
		/// </summary>
		internal IndexedPoly[] DrawBar3D(Graphics g, Pen pen, Brush brush, Rectangle  rf)
		{
			if (m_dx >= 0 && m_dy < 0)  
				return Draw3DBarInternal(g, pen, brush, rf, 0);
			if (m_dx < 0 && m_dy < 0)  
				return Draw3DBarInternal(g, pen, brush, rf, 1);
			if (m_dx >= 0 && m_dy >= 0)  
				return Draw3DBarInternal(g, pen, brush, rf, 2);
			if (m_dx < 0 && m_dy >= 0)  
				return Draw3DBarInternal(g, pen, brush, rf, 3);
			return null;
		}

		private IndexedPoly[] Draw3DBarInternal(Graphics g, Pen pen, Brush brush, Rectangle  rf, int code)
		{
			Point[] rfp = new Point[5];
			Point sp = Point.Empty;
			Point sp1 = Point.Empty;

			// sp is the front corner toward the extrusion (code 0: right top, for an up-right
			// extrusion) and sp1 is the opposite corner.
			switch(code)
			{
				case 0:
					sp.X = rf.Right;
					sp.Y = rf.Top;
					sp1.X = rf.Left;
					sp1.Y = rf.Bottom;
					break;
				case 1:
					sp.X = rf.Left;
					sp.Y = rf.Top;
					sp1.X = rf.Right;
					sp1.Y = rf.Bottom;
					break;
				case 2:
					sp.X = rf.Right;
					sp.Y = rf.Bottom;
					sp1.X = rf.Left;
					sp1.Y = rf.Top;
					break;
				case 3:
					sp.X= rf.Left;
					sp.Y = rf.Bottom;
					sp1.X = rf.Right;
					sp1.Y = rf.Top;
					break;
			}

			IndexedPoly[] polys = null;
			int n;
			polys = new IndexedPoly[2];
			n = 2;

			SolidBrush br=null;
			Color oldcolor = Color.Empty;
			bool needShadow=false;
			// A solid brush is recoloured in place for each face and restored at the end. A
			// non-opaque colour also makes the hidden back edges from sp1 get drawn, so they show
			// through.
			if (brush is SolidBrush)
			{
				br =  (SolidBrush)brush;
				oldcolor = br.Color;
				br.Color =ShadeColor(oldcolor, PlaneEnum.Horizontal);
				if (oldcolor.A != 255)
					needShadow = true;
			}

			  if (needShadow)
			  {
				g.DrawLine(pen, sp1.X, sp1.Y, sp1.X + CFTools.Round(m_dxg),  sp1.Y + CFTools.Round(m_dyg));
				sp1.X += CFTools.Round(m_dxg);
				sp1.Y += CFTools.Round(m_dyg);
				int rfw = rf.Width;
				int rfh = rf.Height;
				if (m_dxg < 0)
					rfw = -rfw;
				if (m_dyg >= 0)
					rfh = -rfh;
				
				g.DrawLine(pen, sp1.X, sp1.Y, sp1.X +rfw, sp1.Y );
				g.DrawLine(pen, sp1.X, sp1.Y, sp1.X , sp1.Y - rfh);
			  }
			
			// Horizontal face: sp, then sp shifted by the group offset, then back across the bar
			// width on the side opposite dx. rfp[4] repeats rfp[0] to close the outline, and the
			// face is stored as polys[1].
			rfp[0].X = sp.X;		rfp[0].Y = sp.Y;
			rfp[4].X = sp.X;		rfp[4].Y = sp.Y;
			rfp[1].X = sp.X + CFTools.Round(m_dxg);  rfp[1].Y = sp.Y + CFTools.Round(m_dyg);

			if (m_dx >= 0)
			{
				rfp[2].X = rfp[1].X - rf.Width; 
				rfp[3].X = rfp[0].X - rf.Width;	
			}
			else
			{
				rfp[2].X = rfp[1].X + rf.Width; 
				rfp[3].X = rfp[0].X + rf.Width;	
			}
			rfp[2].Y = rfp[1].Y;			
			rfp[3].Y = rfp[0].Y;		
			g.FillPolygon(brush, rfp);
			g.DrawPolygon(pen, rfp);

			polys[n - 1] = new IndexedPoly(Array.ConvertAll(rfp, p => (PointF)p));

			// The side face reuses the first two points and extends them vertically by the bar
			// height, against the direction of dy; it is stored as polys[0].
			if (m_dy >= 0) 
			{
				rfp[2].Y = rfp[1].Y - rf.Height; 
				rfp[3].Y = rfp[0].Y - rf.Height;	
			}
			else
			{
				rfp[2].Y = rfp[1].Y + rf.Height; 
				rfp[3].Y = rfp[0].Y + rf.Height;	
			}
			rfp[2].X = rfp[1].X;			
			rfp[3].X = rfp[0].X;		
			
			if (!oldcolor.IsEmpty)
				br.Color = ShadeColor(oldcolor, PlaneEnum.Vertical);
			g.FillPolygon(brush, rfp);
			g.DrawPolygon(pen, rfp);
			
			polys[0] = new IndexedPoly(Array.ConvertAll(rfp, p => (PointF)p));

			if (!oldcolor.IsEmpty)
				br.Color = oldcolor;

			return polys;
		}
		#endregion

		#region 3D shading
		private Color ChangeBrightness(Color clr, float val)
		{
			Color outc;
			// Scales R, G and B by val with clamping and keeps alpha; e.g. R 200 times 0.7 is 140,
			// and times 1.3 is 260, clamped to 255.
			outc = Color.FromArgb(clr.A, AdjustToLimits((int)(clr.R * val), 0, 255), AdjustToLimits((int)(clr.G * val), 0, 255), AdjustToLimits((int)(clr.B * val), 0, 255));
			return outc;
		}

		private int AdjustToLimits(int val, int minv, int maxv)
		{
			if (val < minv) 
				return minv;
			else if (val > maxv) 
				return maxv;
			return val;
		}

		internal Color ShadeColor(Color clr, PlaneEnum plane)
		{
			// ColorDark darkens and any other shading except None lightens, by 10% for horizontal
			// faces and 30% for vertical ones.
			if (m_shading == ShadingEnum.None) 
				return clr;
			switch (plane)
			{
				case PlaneEnum.Horizontal:
					if (m_shading == ShadingEnum.ColorDark)
						return ChangeBrightness(clr, 1 - shadeHor);
					else
						return ChangeBrightness(clr, 1 + shadeHor);
				case PlaneEnum.Vertical:
					if (m_shading == ShadingEnum.ColorDark)
						return ChangeBrightness(clr, 1 - shadeVert);
					else
						return ChangeBrightness(clr, 1 + shadeVert);
			}
			return clr;
		}

	#endregion

		#region misc
		/// <summary>
		/// Sets all three values at once without notifying the chart area or legend.
		/// </summary>
		internal void SetValues(int depth, int elev, int rot)
		{
			m_depth = AdjustToLimits(depth, 0, 100);
			m_elevation = elev;
			m_rotation = AdjustToLimits(rot, -45, 45);
			adjustElevation();
		}
		#endregion
	}

	#region IndexedPoly
	internal abstract class SortablePoly : IComparable
	{
		internal double dist=0;
		#region IComparable Members
		/// <summary>
		/// Orders by dist ascending; obj must be a SortablePoly, or the cast throws.
		/// </summary>
		public int CompareTo(object obj)
		{
			SortablePoly ysp = (SortablePoly)obj;
			if (dist > ysp.dist) return 1;
			if (dist < ysp.dist) return -1;
			return 0;
		}
		#endregion

		internal int _series=-1;
		internal int _point=-1;
		
		internal Pen pen=null;
		internal Brush brush=null;

		protected SortablePoly() {}

		public virtual void Draw(Graphics g)
		{
		}

		public virtual double Distance(float x, float y)
		{
			// The base class has no shape, so it reports the largest possible distance.
			return double.MaxValue;
		}

		public Point GetIndex()
		{
			// Unset indexes (both -1) give Point.Empty; otherwise X is the series index and Y the
			// point index.
			if (_series ==-1 && _point==-1)
				return Point.Empty;
			else
				return new Point(_series, _point);
		}

		public virtual PointF[] GetPointsOfPoly()
		{
			return null;
		}

	}
	#endregion
}
