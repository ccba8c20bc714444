/*
 * Holds the layout state of one chart rectangle and docks it inside the area its parent still has
 * free. A layout pass calls AutoPosition with the free rectangle. That call sizes the element from
 * its style's content measure, unless SizeDefault fixes the size, and places it on its Compass
 * side. RemainingRect then gives the area left for the next element, so it must follow
 * AutoPosition. Setters call NotifyChanges, which calls the owner's Invalidate; because this class
 * is itself an iChartRect, a change can climb a chain of owners.
 */
namespace C1.Win.C1ChartBase
{
	using System;
	using System.Drawing;
	using C1.Util.Styles;
	using C1.Util.Styles.Borders;

	/// <summary>
	/// A rectangle of the chart (title, legend, axis, plot, label): its style, owner, place and size.
	/// </summary>
	public class baseChartRect : iChartRect
	{
		protected internal baseChartStyle m_ChartStyle = null;
		protected internal iChartRect m_owner = null;
		protected internal CompassEnum m_compass = CompassEnum.North;
		/// <summary>
		/// Returned by getRegionCode when a point falls inside the visible rectangle; 0 means no
		/// hit.
		/// </summary>
		protected internal int m_regionCode = 0;
		protected internal bool m_visible = true;
		protected internal Point m_location = Point.Empty;
		protected internal Size m_size = Size.Empty;
		/// <summary>
		/// A negative component is computed by AutoPosition; a component of 0 or more overrides the
		/// docked coordinate.
		/// </summary>
		protected internal Point m_locationDefault = new Point(-1, -1);
		/// <summary>
		/// A negative component is measured from content; a non-negative one is used as given but
		/// still clipped to the free rectangle.
		/// </summary>
		protected internal Size m_sizeDefault = new Size(-1, -1);
		protected internal string m_text = null;
		/// <summary>
		/// While true, NotifyChanges does not reach the owner.
		/// </summary>
		protected internal bool m_ignoreChanges = false;

		public baseChartRect()
		{
		}

		public baseChartRect(baseChartStyle c1Style)
		{
			m_ChartStyle = c1Style;
		}

		public baseChartRect(baseChartStyle c1Style, iChartRect owner)
		{
			m_ChartStyle = c1Style;
			m_owner = owner;
		}

		/// <summary>
		/// Copies layout and text only; style, owner, region code and m_ignoreChanges stay, and no
		/// change is notified.
		/// </summary>
		internal void fromOther(baseChartRect other)
		{
			m_compass = other.m_compass;
			m_visible = other.m_visible;
			m_location = other.m_location;
			m_size = other.m_size;
			m_locationDefault = other.m_locationDefault;
			m_sizeDefault = other.m_sizeDefault;
			m_text = other.m_text;
		}

		internal void setOwner(iChartRect owner)
		{ m_owner = owner; }

		internal void setStyle(baseChartStyle c1Style)
		{ m_ChartStyle = c1Style; }

		public void Invalidate()
		{ NotifyChanges(); }

		public virtual void NotifyChanges()
		{
			if ( !m_ignoreChanges && m_owner != null )
				m_owner.Invalidate();
		}

		#region size and position
		protected virtual Size GetContentSize(Graphics g, Size sz)
		{
			// Width is filled first, from the given height, so a still-negative height is then
			// measured for the width just found.
			if ( sz.Width < 0 )
				sz.Width = GetContentWidth(g, sz.Height);
			if ( sz.Height < 0 )
				sz.Height = GetContentHeight(g, sz.Width);
			return sz;
		}

		protected virtual int GetContentWidth(Graphics g, int height)
		{
			if ( m_ChartStyle == null )
				return 0;
			return m_ChartStyle.GetContentWidth(g, height, m_text, null) + borderWidth;
		}

		protected virtual int GetContentHeight(Graphics g, int width)
		{
			if ( m_ChartStyle == null )
				return 0;
			return m_ChartStyle.GetContentHeight(g, width, m_text, null) + borderWidth;
		}

		private int borderWidth
		{
			get
			{
				// Reads the style's Border attribute, so it needs m_ChartStyle; both content
				// measures check for it before adding this.
				Margins m = ((Border)m_ChartStyle.utilStyle().GetAttribute(StyleAttributesEnum.Border)).GetInsets();
				return m.Left + m.Right;
			}
		}

		/// <summary>
		/// Gap kept from the edge of the free rectangle. AutoPosition and RemainingRect both ask it
		/// with the same size, so the place given and the space removed agree.
		/// </summary>
		internal virtual int _calculateRectMargin(int width, int height)
		{
			return 2;
		}

		/// <summary>
		/// Sizes the element from its content and places it at its compass side of r
		/// (or where LocationDefault and SizeDefault say).
		/// </summary>
		public virtual void AutoPosition(Graphics g, Rectangle r)
		{
			// A hidden element collapses to an empty size, which also makes RemainingRect return r
			// unchanged.
			if ( !m_visible )
			{
				m_location = r.Location;
				m_size = Size.Empty;
				return;
			}
			bool ns = m_compass == CompassEnum.North || m_compass == CompassEnum.South;
			Size sz = m_sizeDefault;
			if ( sz.Width < 0 || sz.Height < 0 )
			{
				// On north or south the free width stands in for an unset width; on east or west
				// the free height stands in for an unset height. For North in a 400 by 300 area,
				// the height is measured at width 400.
				if ( ns )
					sz = GetContentSize(g, new Size(sz.Width < 0 ? r.Width : sz.Width, sz.Height));
				else
					sz = GetContentSize(g, new Size(sz.Width, sz.Height < 0 ? r.Height : sz.Height));
			}
			if ( sz.Width > r.Width ) sz.Width = r.Width;
			if ( sz.Height > r.Height ) sz.Height = r.Height;
			m_size = sz;
			// Example: North in r = (0,0,400,300) with size 400 by 20 and margin 2 puts Y at 2.
			// East with 80 by 300 puts X at 400 - 80 - 2 = 318.
			int margin = _calculateRectMargin(sz.Width, sz.Height);
			switch ( m_compass )
			{
				case CompassEnum.North:
					m_location = new Point(r.X + half(r.Width - sz.Width), r.Y + margin);
					break;
				case CompassEnum.South:
					m_location = new Point(r.X + half(r.Width - sz.Width), r.Bottom - sz.Height - margin);
					break;
				case CompassEnum.East:
					m_location = new Point(r.Right - sz.Width - margin, r.Y + half(r.Height - sz.Height));
					break;
				case CompassEnum.West:
					m_location = new Point(r.X + margin, r.Y + half(r.Height - sz.Height));
					break;
			}
			if ( m_locationDefault.X >= 0 ) m_location.X = m_locationDefault.X;
			if ( m_locationDefault.Y >= 0 ) m_location.Y = m_locationDefault.Y;
		}

		/// <summary>
		/// The part of r left once the element, with its margin, is taken from its compass side.
		/// </summary>
		internal Rectangle RemainingRect(Rectangle r)
		{
			// A fixed location takes no space from the layout, even when only one coordinate is
			// fixed.
			if ( !m_visible || m_size.IsEmpty || m_locationDefault.X >= 0 || m_locationDefault.Y >= 0 )
				return r;
			int margin = _calculateRectMargin(m_size.Width, m_size.Height);
			switch ( m_compass )
			{
				case CompassEnum.North:
					// Continuing the North example, the height shrinks by 2 + 20 + 2 = 24 to 276
					// and the top moves to 24.
					r.Height -= m_location.Y + m_size.Height + margin - r.Y;
					r.Y = m_location.Y + m_size.Height + margin;
					break;
				case CompassEnum.South:
					r.Height = m_location.Y - margin - r.Y;
					break;
				case CompassEnum.East:
					// In the East example, 318 - 2 - 0 leaves a width of 316.
					r.Width = m_location.X - margin - r.X;
					break;
				case CompassEnum.West:
					r.Width -= m_location.X + m_size.Width + margin - r.X;
					r.X = m_location.X + m_size.Width + margin;
					break;
			}
			return r;
		}

		public void ApplyMargins(ref Rectangle r, int margin)
		{
			r.Inflate(-margin, -margin);
		}

		internal virtual int getRegionCode(int XCoord, int YCoord)
		{
			if ( m_visible && _rect.Contains(XCoord, YCoord) )
				return m_regionCode;
			return 0;
		}
		#endregion

		public virtual void Draw(Graphics g, Rectangle r)
		{
			// Nothing is drawn until a positive size exists, and nothing outside the clip
			// rectangle r.
			if ( !m_visible || m_ChartStyle == null || m_size.Width <= 0 || m_size.Height <= 0 )
				return;
			Rectangle rect = _rect;
			if ( rect.IntersectsWith(r) )
			{
				m_ChartStyle.Border.UpdateTransparentColor();
				m_ChartStyle.Draw(g, rect, m_text, null);
			}
		}

		#region helpers
		protected internal int intDiv(int num, int dvr)
		{ return baseChartUtils.IntDiv(num, dvr); }
		protected internal int half(int num)
		{ return baseChartUtils.Half(num); }
		protected internal int asInt(float fval)
		{ return baseChartUtils.AsInt(fval); }
		protected internal int asInt(double fval)
		{ return baseChartUtils.AsInt(fval); }
		protected internal PointF asPointF(Point p)
		{ return new PointF(p.X, p.Y); }
		protected internal RectangleF asRectF(Rectangle r)
		{ return new RectangleF(r.X, r.Y, r.Width, r.Height); }
		#endregion

		#region properties
		public string Text
		{
			get { return m_text; }
			set
			{
				m_text = value;
				NotifyChanges();
			}
		}

		public CompassEnum Compass
		{
			get { return m_compass; }
			set
			{
				m_compass = value;
				NotifyChanges();
			}
		}

		public bool Visible
		{
			get { return m_visible; }
			set
			{
				m_visible = value;
				NotifyChanges();
			}
		}

		public Point Location
		{
			get { return m_location; }
			set
			{
				m_location = value;
				NotifyChanges();
			}
		}

		public Size Size
		{
			get { return m_size; }
			set
			{
				m_size = value;
				NotifyChanges();
			}
		}

		public Point LocationDefault
		{
			get { return m_locationDefault; }
			set
			{
				m_locationDefault = value;
				NotifyChanges();
			}
		}

		public Size SizeDefault
		{
			get { return m_sizeDefault; }
			set
			{
				m_sizeDefault = value;
				NotifyChanges();
			}
		}

		public baseChartStyle Style
		{ get { return m_ChartStyle; } }

		internal Rectangle _rect
		{ get { return new Rectangle(m_location, m_size); } }
		internal int _left
		{ get { return m_location.X; } }
		internal int _top
		{ get { return m_location.Y; } }
		internal int _right
		{ get { return m_location.X + m_size.Width; } }
		internal int _bottom
		{ get { return m_location.Y + m_size.Height; } }
		/// <summary>
		/// _width and _height change the size without NotifyChanges, unlike the Size property.
		/// </summary>
		internal int _width
		{
			get { return m_size.Width; }
			set { m_size.Width = value; }
		}
		internal int _height
		{
			get { return m_size.Height; }
			set { m_size.Height = value; }
		}
		#endregion
	}
}
