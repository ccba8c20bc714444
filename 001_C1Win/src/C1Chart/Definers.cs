using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.ComponentModel;
using System.Xml;
using C1.Win.C1ChartBase; using C1.Util.Styles;

namespace C1.Win.C1Chart
{
    /// <summary>
    /// Define a class about Pie Side
    /// </summary>
	internal class PieCylindricSide : SortablePoly
	{
		internal RectangleF rf;
		private float start, sweep;
		private float offsety;
		
		/// <summary>
		/// s and p are the series and point indices reported by hit tests. sta and swe are angles
		/// in degrees, and y is the downward depth of the side added to each arc point.
		/// </summary>
		internal PieCylindricSide(int s, int p, RectangleF r, float sta, float swe, float y)
		{
			_series = s;
			_point = p;
			rf = r;
			start = sta;
			sweep = swe;
			offsety = y;
		}
		
		public override void Draw(Graphics g)
		{
			PointF[] bdPoints = GetPointsOfPoly();
			// The fill comes before the outline so the outline is drawn over the filled area.
			if (brush != null)
			{
				CFGraphics.FillPolygon(g, brush, bdPoints);
			}
			if (pen != null)
			{
				CFGraphics.DrawPolygon(g, pen, bdPoints);
			}
		}
		
		/// <summary>
		/// Outside the x span of the side, this is the distance to the nearer vertical edge. Inside
		/// the span it is the vertical gap to the band between the arc and the arc moved down by
		/// offsety. A point inside the band gets 0.
		/// </summary>
		public override double Distance(float x, float y)
		{
			double result = double.MaxValue;
			PointF p0, p1;
			float end = start + sweep;
			// Wraps the end angle so calcArcPoint gets at most 360; start 300 with sweep 100 gives
			// end 40.
			if (end > 360)
				end -= 360;
			p0 = IndexedPie.calcArcPoint(rf, start);
			p1 = IndexedPie.calcArcPoint(rf, end);
			// p1, the end angle, is treated as the left edge and p0, the start, as the right edge.
			// This matches the lower half of the ellipse, where x falls as the angle grows with y
			// pointing down.
			if (x < p1.X)
			{
				result = baseChartUtils.MinDistanceToSegment(p1.X, p1.Y, p1.X, p1.Y + offsety, x, y);
			}
			else if (x > p0.X)
			{
				result = baseChartUtils.MinDistanceToSegment(p0.X, p0.Y, p0.X, p0.Y + offsety, x, y);
			}
			else
			{
				float width, height;
				float centerx, centery;
				float xx = x, yy = y;
				
				width = rf.Width * 0.5f;
				height = rf.Height * 0.5f;
				centerx = rf.X + width;
				centery = rf.Y + height;
				xx -= centerx;
				// This is the y of the lower half of the ellipse at x, the larger y since screen y
				// grows downward. x lies between the two edge points, both on the ellipse, so xx
				// stays within the half-width.
				double yyy = centery + height * Math.Sqrt(1 - (xx * xx) / (width * width));
				// Above the top arc the result is the vertical gap to it. Below the arc moved down
				// by offsety it is the gap to that bottom edge. Otherwise the point is on the
				// face.
				if ((float)yyy > yy)
				{
					result = (float)yyy - yy;
				}
				else if ((float)yyy < yy - offsety)
				{
					result = yy - (float)yyy - offsety;
				}
				else
				{
					result = 0;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Builds the side as a closed band. The arc points from PieToPolygon run forward along the
		/// top edge, then the same points run backward, shifted down by offsety, along the bottom
		/// edge. p[0] is left out of both halves. Example: p.Length 5 gives 8 corners; poly[0..3] =
		/// p[1..4] and poly[4..7] = p[4..1] moved down.
		/// </summary>
		public override PointF[] GetPointsOfPoly()
		{
			// Center and semi-axes are rounded to whole pixels because PieToPolygon takes a Point
			// and integer axes. For rf.X 10.4 and Width 101 the center x is Round(60.9) = 61.
			int cx = CFTools.Round(rf.X + rf.Width * 0.5f);
			int cy = CFTools.Round(rf.Y + rf.Height * 0.5f);
			int a = CFTools.Round(rf.Width * 0.5f);
			int b = CFTools.Round(rf.Height * 0.5f);
			float sa = start;
			float ea = start + sweep;
			Point[] p = baseChartUtils.PieToPolygon(new Point(cx, cy), sa, ea, a, b, 2);
			// The size is p.Length - 1 corners for the top edge plus p.Length - 1 for the bottom
			// edge.
			PointF[] poly = (PointF[])Array.CreateInstance(typeof(PointF), 2 * p.Length - 2);
			int i;
			
			for (i = 1; i < p.Length; i++)
			{
				poly[i - 1].X = p[i].X;
				poly[i - 1].Y = p[i].Y;
			}
			
			// This fills from the end of poly backwards, so the bottom edge is walked in reverse.
			// poly[Length - 1] pairs with p[1], which closes the outline back next to poly[0].
			for (i = 1; i < p.Length; i++)
			{
				poly[poly.Length - i].X = p[i].X;
				// The bottom Y is rounded again so both edges sit on whole pixels, like the
				// integer arc points.
				poly[poly.Length - i].Y = CFTools.Round((float)(p[i].Y + offsety));
			}
			return poly;
		}
	}

	/// <summary>
	/// Define a Index of Pie
	/// </summary>
	internal partial class IndexedPie
	{
		internal float start, sweep;
		internal Rectangle rect;
		internal RectangleF rectf;
		internal Pen pen;
		internal Brush brush;
		private SolidBrush sbr = null;
		internal int series;
		internal int point;
		/// <summary>
		/// dist, distSta and distEnd hold sines of the middle, start and end angles, each between
		/// -1 and 1, rounded through float.
		/// </summary>
		private double dist = 0, distSta, distEnd;

		/// <summary>
		/// Only a SolidBrush can be recolored; for other brushes this method and RestoreBrushColor
		/// do nothing. The brush object itself is changed, so every holder of the same instance
		/// sees the new color until it is restored.
		/// </summary>
		internal void ChangeBrushColor(Color c)
		{
			if (sbr != null)
			{
				sbr.Color = c;
			}
		}

		internal void RestoreBrushColor()
		{
			if (sbr != null)
			{
				sbr.Color = clr;
			}
		}

		/// <summary>
		/// Holds the SolidBrush color captured in the constructor; it stays Color.Empty for other
		/// brushes.
		/// </summary>
		internal Color clr = Color.Empty;
		/// <summary>
		/// Normalizes the slice so sweep is not negative and start is not negative. end = start +
		/// sweep can then go past 360, which is why each angle test below is repeated at +360.
		/// </summary>
		internal IndexedPie(int s, int pnt, Pen p, Brush br, Rectangle r, float st, float sw)
		{
			series = s;
			point = pnt;
			pen = p;
			brush = br;
			sbr = null;
			if (brush is SolidBrush)
			{
				sbr = (SolidBrush)brush;
				clr = sbr.Color;
			}
			start = st;
			sweep = sw;
			rect = r;
			dist = 0;
			// A negative sweep is turned around. Start 30 with sweep -60 becomes start -30 with
			// sweep 60, and the loop below makes the start 330.
			if (sweep < 0)
			{
				start += sweep;
				sweep = -sweep;
			}
			while (start < 0)
			{
				start += 360;
			}
			float end = start + sweep;
			// distance between start and the center line
			if (start <= 270 && end >= 270)
				dist = -1;
			if (start <= 270 + 360 && end >= 270 + 360)
				dist = -1;
			// The 90 degree tests run after the 270 ones, so a slice spanning both ends up with
			// dist = 1.
			if (start <= 90 && end >= 90)
				dist = 1;
			if (start <= 90 + 360 && end >= 90 + 360)
				dist = 1;
			// If neither 90 nor 270 lies inside the slice, the sine of the middle angle is used;
			// start 0 with sweep 60 gives sin 30 = 0.5. The special cases match sin 90 = 1 and sin
			// 270 = -1, so dist stays in [-1, 1].
			if (dist == 0)
			{
				double halfdeg = start + sweep / 2;
				dist = (float)Math.Sin(halfdeg * baseChartUtils.toRadian);
			}
			distSta = (float)Math.Sin(start * baseChartUtils.toRadian);
			distEnd = (float)Math.Sin(end * baseChartUtils.toRadian);
		}
		
		/// <summary>
		/// Returns the point where a ray from the center at the given angle, in degrees, meets the
		/// ellipse inscribed in rf. The ray angle becomes the ellipse parameter t with tan t = (w /
		/// h) * tan angle, so (w cos t, h sin t) lies on that ray. Example: a 200 x 100 rectangle
		/// at 45 degrees gives w / h = 2 and t = atan 2, about 63.4 degrees. The offset from the
		/// center is then about (44.7, 44.7), equal in x and y as a 45 degree ray needs.
		/// </summary>
		public static PointF calcArcPoint(RectangleF rf, float angle)
		{
			float w, h;
			float x, y;
			float rad;
			w = (float)rf.Width / 2.0f;
			h = (float)rf.Height / 2.0f;
			rad = (float)(angle * baseChartUtils.toRadian);
			float tevs = w / h;
			double yyyy = Math.Atan(tevs * Math.Tan(rad));
			// Math.Atan only returns values in (-pi/2, pi/2), so angles over 90 and up to 270
			// degrees are moved by pi into the right quadrant. The test uses the unwrapped angle;
			// Distance keeps its end angle at or below 360 before calling.
			if (rad > Math.PI / 2 && rad <= Math.PI * 1.5)
			{
				yyyy += Math.PI;
			}
			PointF c = new PointF((float)rf.X + w, (float)rf.Y + h);
			PointF p = new PointF(c.X + (float)(w * Math.Cos(yyyy)), c.Y + (float)(h * Math.Sin(yyyy)));
			return p;
		}
	}
	
	/// <summary>
	/// List and Search the Sortable Polygon by Index.
	/// </summary>
	internal class SortablePolyList : ArrayList
	{
        /// <summary>
        /// Get a SortablePoly instance by index.
        /// </summary>
        /// <param name="index">Integer value of index. (Required)</param>
        /// <returns>The SortablePoly at the given index.</returns>
		public new SortablePoly this[int index]
		{
			get
			{
				return (SortablePoly)base[index];
			}
		}
        /// <summary>
        /// Add SortablePoly array to the current list.
        /// Null entries of the array are skipped.
        /// </summary>
        /// <param name="pls">Array of SortablePoly. (Required)</param>
		public void AddRange(SortablePoly[] pls)
		{
			foreach (SortablePoly p in pls)
			{
				if (p != null)
					this.Add(p);
			}
		}
        /// <summary>
        /// Get a nearest neighbor data point of a specified data points group.
        /// </summary>
        /// <param name="x">X position of a data point. (Required)</param>
        /// <param name="y">Y position of a data point. (Required)</param>
        /// <param name="minDist">Largest distance at which a data point is accepted</param>
        /// <param name="seriesIndex">Index of the series</param>
        /// <param name="pointIndex">Index of the point</param>
        /// <param name="distance">Distance of current point to the search point</param>
        /// <returns>True for got one, otherwise return false.</returns>
		public bool GetNearestDataPoint(double x, double y,
			double minDist, out int seriesIndex, out int pointIndex, out double distance)
		{
			// minDist is both the cut-off and the best distance so far, and each hit lowers it.
			// Only a strictly closer polygon replaces the current one, so ties keep the earlier
			// entry. With an empty list, or no polygon under minDist, the result is false and the
			// outputs stay -1.
			bool result = false;
			seriesIndex = -1;
			pointIndex = -1;
			distance = -1.0;
			foreach (SortablePoly sp in this)
			{
				double d = sp.Distance((float)x, (float)y);
				if (d < minDist)
				{
					result = true;
					minDist = d;
					distance = (double)baseChartUtils.AsInt(d);
					seriesIndex = sp._series;
					pointIndex = sp._point;
					// The early exit tests the value after AsInt, not d. A small nonzero d that
					// AsInt turns into 0 also ends the search.
					if (distance == 0)
						return result;
				}
			}
			return result;
		}
	}

	/// <summary>
	/// List and Search the Indexed Pies by Index.
	/// </summary>
	internal class IndexedPieList : ArrayList
	{
        ///<summary>
        ///To Access an Indexed Pie element with a specified index.
        ///</summary>
		public new IndexedPie this[int index]
		{
			get
			{
				return (IndexedPie)base[index];
			}
		}
	}
	
	/// <summary>
	/// Defines a polygon that belongs to a series and a point.
	/// </summary>
	internal class IndexedPoly : SortablePoly
	{
		internal PointF[] pts = null;
        /// <summary>
        /// Save the Series and Points number
        /// </summary>
        /// <param name="s">Integer value of series index.</param>
        /// <param name="p">Integer value of point index.</param>
        /// <param name="ps">Array of PointF holding the corners of the polygon</param>
		internal IndexedPoly(int s, int p, PointF[] ps)
		{
			_series = s;
			_point = p;
			pts = ps;
		}

        /// <summary>
        /// Save the corners of the polygon
        /// </summary>
        /// <param name="ps">Array of PointF holding the corners of the polygon</param>
		internal IndexedPoly(PointF[] ps)
		{
			pts = ps;
		}
        /// <summary>
        /// Find whether a point is on the current polygon.
        /// </summary>
        /// <param name="x">X coordinate of a point. (Required)</param>
        /// <param name="y">Y coordinate of a point.</param>
        /// <returns>True: It is on the current polygon. False: It isn't on the current polygon.</returns>
		internal bool Contains(float x, float y)
		{
			if (pts == null)
				return false;
			else
				return baseChartUtils.IsOnPolygon(pts.Length, pts, x, y);
		}

		/// <summary>
		/// Returns 0 when the point is on the polygon. Otherwise it returns the smallest distance
		/// to the segments from pts[i] to pts[i+1]. With fewer than two points no segment is
		/// measured and double.MaxValue is returned.
		/// </summary>
		public override double Distance(float x, float y)
		{
			if (Contains(x, y))
			{
				return 0.0;
			}
			double dist = double.MaxValue;
			for (int i = 0; i < pts.Length - 1; i ++)
			{
				double d = baseChartUtils.MinDistanceToSegment(pts[i].X, pts[i].Y,
					pts[i+1].X, pts[i+1].Y, x, y);
				
				if (d < dist)
				{
					dist = d;
				}
			}
			return dist;
		}

		public override void Draw(Graphics g)
		{
			if (brush != null)
			{
				CFGraphics.FillPolygon(g, brush, pts);
			}
			if (pen != null)
			{
				CFGraphics.DrawPolygon(g, pen, pts);
			}
		}
        /// <summary>
        /// Returns an array of points which belong to the current polygon.
        /// </summary>
        /// <returns>An array of PointF with current points of current polygon.</returns>
		public override PointF[] GetPointsOfPoly()
		{
			return pts;
		}
	}
	
	/// <summary>
	/// List and Search the Indexed Polygon by Index.
	/// </summary>
	internal class IndexedPolyList : ArrayList
	{
		public IndexedPolyList()
		{
		}
        /// <summary>
        /// Creates an empty list with the given initial capacity.
        /// </summary>
        /// <param name="capacity">new list capacity. (Required)</param>
		public IndexedPolyList(int capacity) : base(capacity)
		{
		}
        /// <summary>
        /// Get a IndexedPoly instance by index.
        /// </summary>
        /// <param name="index">Integer value of index. (Required)</param>
        /// <returns>The IndexedPoly at the given index.</returns>
		public new IndexedPoly this[int index]
		{
			get
			{
				return (IndexedPoly)base[index];
			}
		}
        /// <summary>
        /// Adds all polygons of the array to the list.
        /// </summary>
        /// <param name="pls">An array of IndexedPoly</param>
		public void AddRange(IndexedPoly[] pls)
		{
			// Unlike SortablePolyList.AddRange, null entries are not filtered out here.
			base.AddRange(pls);
		}
        /// <summary>
        /// Get a nearest neighbor data point of a specified data points group.
        /// </summary>
        /// <param name="x">X position of a data point. (Required)</param>
        /// <param name="y">Y position of a data point. (Required)</param>
        /// <param name="minDist">Largest distance at which a data point is accepted</param>
        /// <param name="seriesIndex">Index of the series</param>
        /// <param name="pointIndex">Index of the point</param>
        /// <param name="distance">Distance of current point to the search point</param>
        /// <returns>True for got one, otherwise return false.</returns>
		public bool GetNearestDataPoint(int x, int y,
			double minDist, out int seriesIndex, out int pointIndex, out int distance)
		{
			bool result = false;
			seriesIndex = -1;
			pointIndex = -1;
			distance = -1;
			foreach (IndexedPoly ip in this)
			{
				double d = ip.Distance(x, y);
				// Same rules as SortablePolyList.GetNearestDataPoint: a strict comparison, minDist
				// tightened on each hit, and -1 outputs when nothing is found.
				if (d < minDist)
				{
					result = true;
					minDist = d;
					distance = baseChartUtils.AsInt(d);
					seriesIndex = ip._series;
					pointIndex = ip._point;
					// Stops at the first polygon whose distance converts to 0.
					if (distance == 0)
						return result;
				}
			}
			return result;
		}
	}

    /// <summary>
    /// Specifies the border style for the C1Chart control.
    /// </summary>
    public class Border
    {
        C1.Win.C1ChartBase.baseChartStyle m_style;
        /// <summary>
        /// Creates a new <see cref="Border"/>.
        /// </summary>
        /// <param name="style">The style whose border is wrapped.</param>
        internal Border(C1.Win.C1ChartBase.baseChartStyle style)
        {
            m_style = style;
        }

        /// <summary>
        /// Gets or sets the style of the border.
        /// </summary>
        [DefaultValue(BorderStyleEnum.None)]
        public BorderStyleEnum BorderStyle
        {
            get
            {
                // The value is cast between the two BorderStyleEnum types by number, so their
                // members must keep matching values.
                return (BorderStyleEnum)m_style.Border.BorderStyle;
            }
            set
            {
                m_style.Border.BorderStyle = (C1.Win.C1ChartBase.BorderStyleEnum)value;
            }
        }

        /// <summary>
        /// Gets or sets the border color.
        /// </summary>
        public Color Color
        {
            get
            {
                return m_style.Border.Color;
            }
            set
            {
                m_style.Border.Color = value;
            }
        }

        /// <summary>
        /// Used internally to determine if the <see cref="Color"/> property should be serialized or not.
        /// </summary>
        /// <returns>True if <see cref="Color"/> is not transparent otherwise false.</returns>
        public bool ShouldSerializeColor()
        {
            // Transparent counts as the default color, the same value ResetBorder sets.
            return (!m_style.Border.Color.Equals(Color.Transparent));
        }

        /// <summary>
        /// Gets or sets the width of the border.
        /// </summary>
        [DefaultValue(1)]
        public int Thickness
        {
            get
            {
                return m_style.Border.Thickness;
            }
            set
            {
                m_style.Border.Thickness = value;
            }
        }
    }

	/// <summary>
	/// This class wraps baseChartStyle that is contained in baseChartStyle (but which exists for compatibility
	/// with containers like C1Chart and C1ChartView.
	/// </summary>
    public class Style
    {
        C1.Win.C1ChartBase.baseChartStyle m_style;
        Border m_border;

        /// <summary>
        /// The Border wrapper shares m_style, so border changes go straight to this style.
        /// </summary>
        internal Style(C1.Win.C1ChartBase.baseChartStyle style)
        {
            m_style = style;
            m_border = new Border(m_style);
        }

        internal C1.Win.C1ChartBase.baseChartStyle _style
        {
            get { return m_style; }
        }

        /// <summary>
        /// Returns null for a null style, so an absent style passes through as null.
        /// </summary>
        internal static Style newStyleFromBaseStyle(C1.Win.C1ChartBase.baseChartStyle style)
        {
            if (style == null)
                return null;
            return new Style(style);
        }

        /// <summary>
        /// Gets or sets the background color of the respective chart object.
        /// </summary>
        public Color BackColor
        {
            get { return m_style.BackColor; }
            set { m_style.BackColor = value; }
        }
        /// <summary>
        /// Used internally to determine if the <see cref="BackColor"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeBackColor()
        {
            return m_style._BackColorSpecialized();
        }
        /// <summary>
        /// Used internally to reset the <see cref="BackColor"/> property to its initial value.
        /// </summary>
        public void ResetBackColor()
        {
            m_style._BackColorReset();
        }


		/// <summary>
		/// Gets or sets the color of text in the respective chart object.
		/// </summary>
        public Color ForeColor
        {
            get { return m_style.ForeColor; }
            set { m_style.ForeColor = value; }
        }

        /// <summary>
        /// Used internally to determine if the <see cref="ForeColor"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeForeColor()
        {
            return m_style._ForeColorSpecialized();
        }
        /// <summary>
        /// Used internally to reset the <see cref="ForeColor"/> property to its initial value.
        /// </summary>
        public void ResetForeColor()
        {
            m_style._ForeColorReset();
        }

        /// <summary>
        /// Gets or sets the font of the respective chart object.
        /// </summary>
        public Font Font
        {
            get { return m_style.Font; }
            set { m_style.Font = value; }
        }

        /// <summary>
        /// Used internally to determine if the <see cref="Font"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeFont()
        {
            return m_style._FontSpecialized();
        }
        /// <summary>
        /// Used internally to reset the <see cref="Font"/> property to its initial value.
        /// </summary>
        public void ResetFont()
        {
            m_style._FontReset();
        }

		/// <summary>
		/// Gets or sets a value indicating whether the respective chart object is opaque or transparent.
		/// </summary>
        public bool Opaque
        {
            get { return m_style.Opaque; }
            set { m_style.Opaque = value; }
        }

        /// <summary>
        /// Used internally to determine if the <see cref="Opaque"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeOpaque()
        {
            return m_style._OpaqueSpecialized();
        }
        /// <summary>
        /// Used internally to reset the <see cref="Opaque"/> property to its initial value.
        /// </summary>
        public void ResetOpaque()
        {
            m_style._OpaqueReset();
        }

		/// <summary>
		/// Gets or sets the horizontal alignment of text in a respective chart object.
		/// </summary>
        public AlignHorzEnum HorizontalAlignment
        {
            // The alignment and style enums are cast between namespaces by number, so matching
            // members need equal values.
            get { return (AlignHorzEnum)m_style.HorizontalAlignment; }
            set { m_style.HorizontalAlignment = (C1.Util.Styles.AlignHorzEnum)value; }
        }

        /// <summary>
        /// Used internally to determine if the <see cref="HorizontalAlignment"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeHorizontalAlignment()
        {
            return m_style._HorizontalAlignmentSpecialized();
        }
        /// <summary>
        /// Used internally to reset the <see cref="HorizontalAlignment"/> property to its initial value.
        /// </summary>
        public void ResetHorizontalAlignment()
        {
            m_style._HorizontalAlignmentReset();
        }

		/// <summary>
		/// Gets or sets the vertical alignment of text in a respective chart object.
		/// </summary>
        public AlignVertEnum VerticalAlignment
        {
            get { return (AlignVertEnum)m_style.VerticalAlignment; }
            set { m_style.VerticalAlignment = (C1.Util.Styles.AlignVertEnum)value; }
        }

        /// <summary>
        /// Used internally to determine if the <see cref="VerticalAlignment"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeVerticalAlignment()
        {
            return m_style._VerticalAlignmentSpecialized();
        }
        /// <summary>
        /// Used internally to reset the <see cref="VerticalAlignment"/> property to its initial value.
        /// </summary>
        public void ResetVerticalAlignment()
        {
            m_style._VerticalAlignmentReset();
        }

		/// <summary>
		/// Gets or sets the alignment of picture within a respective chart object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        internal AlignImageEnum ImageAlignment
        {
            get { return (AlignImageEnum)m_style.ImageAlignment; }
            set { m_style.ImageAlignment = (C1.Util.Styles.AlignImageEnum)value; }
        }
        
        /// <summary>
        /// Used internally to determine if the <see cref="ImageAlignment"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeImageAlignment()
        {
            return m_style._ImageAlignmentSpecialized();
        }
        /// <summary>
        /// Used internally to reset the <see cref="ImageAlignment"/> property to its initial value.
        /// </summary>
        public void ResetImageAlignment()
        {
            m_style._ImageAlignmentReset();
        }

		/// <summary>
		/// Gets or sets the styles of the individual corners to draw text of a respective chart object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        internal RotationEnum Rotation
        {
            get { return (RotationEnum)m_style.Rotation; }
            set { m_style.Rotation = (C1.Util.Styles.RotationEnum)value; }
        }

        /// <summary>
        /// Used internally to determine if the <see cref="Rotation"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeRotation()
        {
            return m_style._RotationSpecialized();
        }
        /// <summary>
        /// Used internally to reset the <see cref="Rotation"/> property to its initial value.
        /// </summary>
        public void ResetRotation()
        {
            m_style._RotationReset();
        }

        /// <summary>
        /// Gets the border of the respective chart object.
        /// </summary>
        public Border Border
        {
            get { return m_border; }
        }

        /// <summary>
        /// Used internally to determine if the <see cref="Border"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeBorder()
        {
            return m_style._BorderSpecialized();
        }
        /// <summary>
        /// Used internally to reset the <see cref="Border"/> property to its initial value.
        /// </summary>
        public void ResetBorder()
        {
            // Resets through the Border wrapper to None, Transparent and thickness 1. These are
            // the values its DefaultValue attributes and ShouldSerializeColor treat as defaults.
            Border.BorderStyle = BorderStyleEnum.None;
            Border.Color = Color.Transparent;
            Border.Thickness = 1;
        }

		/// <summary>
		/// Gets or sets the second background color of a respective chart object, allowing you to simulate a gradient by setting this property to a value that differs from the BackColor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public Color BackColor2
        {
            get { return m_style.BackColor2; }
            set { m_style.BackColor2 = value; }
        }

        /// <summary>
        /// Used internally to determine if the <see cref="BackColor2"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeBackColor2()
        {
            // BackColor2 counts as set whenever it is not Color.Empty; this property has no Reset
            // method.
            return (!BackColor2.IsEmpty);
        }

		/// <summary>
		/// Gets or sets the gradient pattern of a respective chart object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(GradientStyleEnum.None)]
        internal GradientStyleEnum GradientStyle
        {
            get { return (GradientStyleEnum)m_style.GradientStyle; }
            set { m_style.GradientStyle = (C1.Util.Styles.GradientStyleEnum)value; }
        }

		/// <summary>
		/// Gets or sets the type of pattern (when it is desired that a hatch should be drawn on the background) to use to display a respective chart object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(HatchStyleEnum.None)]
        internal HatchStyleEnum HatchStyle
        {
            get { return (HatchStyleEnum)m_style.HatchStyle; }
            set { m_style.HatchStyle = (C1.Util.Styles.HatchStyleEnum)value; }
        }

		/// <summary>
		/// Gets or sets whether to autowrap the respective chart object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        internal bool Autowrap
        {
            get { return m_style.Autowrap; }
            set { m_style.Autowrap = value; }
        }
        
        /// <summary>
        /// Used internally to determine if the <see cref="Autowrap"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeAutowrap()
        {
            return m_style._AutowrapSpecialized();
        }
        /// <summary>
        /// Used internally to reset the <see cref="Autowrap"/> property to its initial value.
        /// </summary>
        public void ResetAutowrap()
        {
            m_style._AutowrapReset();
        }
    }

	/// <summary>
	/// This class wraps baseChartTitle that is contained in baseChartStyle (but which exists for compatibility
	/// with containers like C1Chart).
	/// </summary>
    public class Title
    {
        internal C1.Win.C1ChartBase.baseChartTitle m_title = null;
        
        internal Title()
        {
            m_title = new C1.Win.C1ChartBase.baseChartTitle(null, null);
        }
        
        internal Title(C1.Win.C1ChartBase.baseChartTitle title)
        {
            m_title = title;
        }
        
        internal static Title newTitleFromBaseTitle(C1.Win.C1ChartBase.baseChartTitle title)
        {
            if (title == null)
                return null;
            return new Title(title);
        }
        
        /// <summary>
        /// Specifies the exact position to align a Chart title to a Chart relative to its boundaries.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public CompassEnum Compass
        {
            get { return (CompassEnum)m_title.Compass; }
            set { m_title.Compass = (C1.Win.C1ChartBase.CompassEnum)value; }
        }
        
        /// <summary>
        /// Gets or sets the location of the upper left corner of the Chart title's bounding rectangle.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Point Location
        {
            get { return m_title.Location; }
            set { m_title.Location = value; }
        }
        
        /// <summary>
        /// Gets or sets the size of the Chart title's bounding rectangle.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Size Size
        {
            get { return m_title.Size; }
            set { m_title.Size = value; }
        }
        
        /// <summary>
        /// Gets or sets the location of the upper left corner of the Chart title's default bounding rectangle.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public Point LocationDefault
        {
            get { return m_title.LocationDefault; }
            set { m_title.LocationDefault = value; }
        }

        /// <summary>
        /// Used internally to determine if the <see cref="LocationDefault"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeLocationDefault()
        {
            // (-1, -1) marks an unset default location, and the value is serialized if either
            // coordinate differs.
            return m_title.LocationDefault.X != -1 || m_title.LocationDefault.Y != -1;
        }
        /// <summary>
        /// Used internally to reset the <see cref="LocationDefault"/> property to its initial value.
        /// </summary>
        public void ResetLocationDefault()
        {
            // Restores the (-1, -1) marker that ShouldSerializeLocationDefault tests.
            m_title.LocationDefault = new Point(-1, -1);
        }
        
        /// <summary>
        /// Gets or sets the size of the Chart title's default bounding rectangle.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public Size SizeDefault
        {
            get { return m_title.SizeDefault; }
            set { m_title.SizeDefault = value; }
        }

        /// <summary>
        /// Used internally to determine if the <see cref="SizeDefault"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeSizeDefault()
        {
            // (-1, -1) marks an unset default size, and it is serialized if either dimension
            // differs.
            return m_title.SizeDefault.Width != -1 || m_title.SizeDefault.Height != -1;
        }
        /// <summary>
        /// Used internally to reset the <see cref="SizeDefault"/> property to its initial value.
        /// </summary>
        public void ResetSizeDefault()
        {
            m_title.SizeDefault = new Size(-1, -1);
        }
        
		/// <summary>
		/// Gets or sets the title text of the respective chart object.
		/// </summary>
        public string Text
        {
            get { return m_title.Text; }
            set { m_title.Text = value; }
        }
        
        /// <summary>
        /// Gets or sets the visual style of a Chart title.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Style Style
        {
            // A new Style wrapper is made on every get. Two reads give different objects that edit
            // the same underlying style.
            get { return Style.newStyleFromBaseStyle(m_title.Style); }
        }
        
        /// <summary>
        /// Used internally to determine if the <see cref="Style"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeStyle()
        {
            return m_title.Style.isSpecialized();
        }
        /// <summary>
        /// Used internally to reset the <see cref="Style"/> property to its initial value.
        /// </summary>
        public void ResetStyle()
        {
            m_title.Style.clearSpecialization();
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether a Chart title is visible.
        /// </summary>
        [DefaultValue(true)]
        [System.Xml.Serialization.XmlAttribute]
        public bool Visible
        {
            get { return m_title.Visible; }
            set { m_title.Visible = value; }
        }
    }
    
    /// <summary>
    /// Provides direct control over formatting and several other behavior using this class.
    /// </summary>
    public class Legend
    {
        internal ChartLegend m_legend = null;
        
        internal Legend()
        {
            m_legend = new ChartLegend(null, null);
        }
        
        internal Legend(ChartLegend legend)
        {
            m_legend = legend;
        }
        
        internal static Legend newLegendFromChartLegend(ChartLegend legend)
        {
            if (legend == null)
                return null;
            return new Legend(legend);
        }
        
        /// <summary>
        /// Calculates which legend data item is closest to given point coordinates. 
        /// </summary>
        /// <param name="XCoord">X coordinate. (Required)</param>
        /// <param name="YCoord">Y coordinate. (Required)</param>
        /// <param name="GroupIndex">Output the index of the group closest to given point. If no legend item at given coordinates, returns -1.</param>
        /// <param name="SeriesIndex">Output the index of the Legend Data item closest to given point or index of the group if the groups are used. 
        /// If the groups are used, the groupIndex is -1, the value of this parameter contains the index of the group. If no legend item at given coordinates, returns -1.</param>
        /// <returns>The result reported by the underlying legend.</returns>
        public bool SeriesFromCoord(int XCoord, int YCoord, ref int GroupIndex, ref int SeriesIndex)
        {
            return m_legend.SeriesFromCoord(XCoord, YCoord, ref GroupIndex, ref SeriesIndex);
        }
        
        /// <summary>
        /// Calculates the bounding rectangle on the legend of the data item.
        /// </summary>
        /// <param name="GroupIndex">Group index. -1 for the case there is no groups.</param>
        /// <param name="SeriesIndex">Data series index for the data item.</param>
        /// <returns>The bounding rectangle of the data item.</returns>
        public Rectangle RectFromSeries(int GroupIndex, int SeriesIndex)
        {
            return m_legend.RectFromSeries(GroupIndex, SeriesIndex);
        }
        
        /// <summary>
        /// Specifies the exact position to align a Chart legend to a Chart relative to its boundaries.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public CompassEnum Compass
        {
            get { return (CompassEnum)m_legend.Compass; }
            set { m_legend.Compass = (C1.Win.C1ChartBase.CompassEnum)value; }
        }
        
        /// <summary>
        /// Gets or sets the location of the upper left corner of the Chart legend's bounding rectangle.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Point Location
        {
            get { return m_legend.Location; }
            set { m_legend.Location = value; }
        }
        
        /// <summary>
        /// Gets or sets the size of the Chart legend's bounding rectangle.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Size Size
        {
            get { return m_legend.Size; }
            set { m_legend.Size = value; }
        }
        
        /// <summary>
        /// Gets or sets the location of the upper left corner of the Chart legend's default bounding rectangle.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public Point LocationDefault
        {
            get { return m_legend.LocationDefault; }
            set { m_legend.LocationDefault = value; }
        }

        /// <summary>
        /// Used internally to determine if the <see cref="LocationDefault"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeLocationDefault()
        {
            // Same (-1, -1) unset marker as in Title; either coordinate differing makes the value
            // serialized.
            return m_legend.LocationDefault.X != -1 || m_legend.LocationDefault.Y != -1;
        }
        /// <summary>
        /// Used internally to reset the <see cref="LocationDefault"/> property to its initial value.
        /// </summary>
        public void ResetLocationDefault()
        {
            m_legend.LocationDefault = new Point(-1, -1);
        }
        
        /// <summary>
        /// Gets or sets the size of the Chart legend's default bounding rectangle.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public Size SizeDefault
        {
            get { return m_legend.SizeDefault; }
            set { m_legend.SizeDefault = value; }
        }

        /// <summary>
        /// Used internally to determine if the <see cref="SizeDefault"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeSizeDefault()
        {
            // Same (-1, -1) unset marker for the default size of the legend.
            return m_legend.SizeDefault.Width != -1 || m_legend.SizeDefault.Height != -1;
        }
        /// <summary>
        /// Used internally to reset the <see cref="SizeDefault"/> property to its initial value.
        /// </summary>
        public void ResetSizeDefault()
        {
            m_legend.SizeDefault = new Size(-1, -1);
        }
        
        /// <summary>
        /// Gets or sets the Chart legend text.
        /// </summary>
        public string Text
        {
            get { return m_legend.Text; }
            set { m_legend.Text = value; }
        }
        
        /// <summary>
        /// Gets or sets the visual style of a Chart legend.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Style Style
        {
            // As with Title.Style, each get wraps the same legend style in a new object.
            get { return Style.newStyleFromBaseStyle(m_legend.Style); }
        }
        
        /// <summary>
        /// Used internally to determine if the <see cref="Style"/> property is already defined or not.
        /// </summary>
        /// <returns>True if the property is defined otherwise false.</returns>
        public bool ShouldSerializeStyle()
        {
            return m_legend.Style.isSpecialized();
        }
        /// <summary>
        /// Used internally to reset the <see cref="Style"/> property to its initial value.
        /// </summary>
        public void ResetStyle()
        {
            m_legend.Style.clearSpecialization();
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the legend is visible.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public bool Visible
        {
            get { return m_legend.Visible; }
            set { m_legend.Visible = value; }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the legend is displayed horizontally or vertically.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public LegendOrientationEnum Orientation
        {
            get { return (LegendOrientationEnum)m_legend.Orientation; }
            set { m_legend.Orientation = (C1.Win.C1ChartBase.LegendOrientationEnum)value; }
        }
    }
}
