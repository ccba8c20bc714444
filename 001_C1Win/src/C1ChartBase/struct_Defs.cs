namespace C1.Win.C1ChartBase
{
	using System;
	using System.Xml.Serialization;
	using System.ComponentModel.Design;
	using System.Drawing;
	using C1.Util.Styles;
	using C1.Util.Styles.Borders;

	
	/// <summary>
	/// Represents the margin, a four-dimensional area around the <see cref="baseChartStyle"/>.
	/// </summary>
	/// <remarks><para>
	/// All chart's elements inherit values of margin from associated style.</para><para>
	/// If value of certain margin size is below zero (the default) then initial value of
	/// margin is retrieved from parent style of style which is tested.
	/// </para><para>
	/// Normally, changing this object does not lead to any reaction of associated chart. To
	/// notify chart and style about the change, the programmer should call
	/// <see cref="NotifyChanges"/>.
	/// </para></remarks>
	internal class baseChartMargin
	{
		private baseChartRect m_owner = null;
		private int m_top = -1;
		private int m_left = -1;
		private int m_bottom = -1;
		private int m_right = -1;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public baseChartMargin() 
		{
		}
		
		/// <summary>
		/// The owner receives NotifyChanges from every setter. The public constructors leave it
		/// null until setOwner is called.
		/// </summary>
		internal baseChartMargin(baseChartRect owner)
		{
			m_owner = owner;
		}
		
		/// <summary>
		/// Creates an instance of the <see cref="baseChartMargin"/> class using the 
		/// specified parameters.
		/// </summary>
		/// <param name="all">Size of all margins.</param>
		public baseChartMargin(int all)
		{
			m_top    = all;
			m_left   = all;
			m_bottom = all;
			m_right  = all;
		}

		/// <summary>
		/// Creates an instance of the <see cref="baseChartMargin"/> class using the 
		/// specified parameters.
		/// </summary>
		/// <param name="top">Top margin's size.</param>
		/// <param name="left">Left margin's size.</param>
		/// <param name="bottom">Bottom margin's size.</param>
		/// <param name="right">Right margin's size.</param>
		public baseChartMargin(int top, int left, int bottom, int right)
		{
			m_top    = top;
			m_left   = left;
			m_bottom = bottom;
			m_right  = right;
		}

		internal void setOwner(baseChartRect owner)
		{ m_owner = owner; }

		/// <summary>
		/// Gets or sets size of top margin.
		/// </summary>
		/// <value>Size of top margin.</value>
		public int Top
		{ 
			get { return m_top; } 
			set
			{ 
				m_top = value;
				NotifyChanges();
			}
		}
		
		/// <summary>
		/// Gets or sets size of left margin.
		/// </summary>
		/// <value>Size of left margin.</value>
		public int Left
		{ 
			get { return m_left; } 
			set
			{ 
				m_left = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// Gets or sets size of bottom margin.
		/// </summary>
		/// <value>Size of bottom margin.</value>
		public int Bottom
		{ 
			get { return m_bottom; } 
			set
			{ 
				m_bottom = value;
				NotifyChanges();
			}
		}
		
		/// <summary>
		/// Gets or sets the size of right margin.
		/// </summary>
		/// <value>Size of right margin.</value>
		public int Right
		{ 
			get { return m_right; } 
			set
			{ 
				m_right = value;
				NotifyChanges();
			}
		}
		
		/// <summary>
		/// Checks whether all margins are undefined.
		/// </summary>
		/// <value> is true when all four margins are undefined.</value>
		public bool isDefault
		{ get { return m_top < 0 && m_bottom < 0 && m_left < 0 && m_right < 0; } }

		/// <summary>
		/// Merges defined values of margins from other object to this.
		/// </summary>
		/// <param name="other">Source margin to be merged to this object.</param>
		/// <remarks>
		/// Made for internal use: Such margin is used in subsequent call to 
		/// <see cref="baseChartRect.MarginResolved(Graphics, System.Drawing.Rectangle)"/>. The 
		/// method produces merged margin of this object and parent's style. 
		/// </remarks>
		public void Merge(baseChartMargin other) 
		{
			if ( other.m_top >= 0 )
				m_top = other.m_top;
			
			if ( other.m_bottom >= 0 )
				m_bottom = other.m_bottom;
			
			if ( other.m_left >= 0 )
				m_left = other.m_left;
			
			if ( other.m_right >= 0 )
				m_right = other.m_right;
		}

		/// <summary>
		/// Copies values from the given margins object.
		/// </summary>
		/// <param name="other">Source margin to be copied to this object.</param>
		public void fromOther(baseChartMargin other)
		{
			m_top = other.m_top;
			m_left = other.m_left;
			m_bottom = other.m_bottom;
			m_right = other.m_right;
		}

		public void NotifyChanges()
		{
			if ( m_owner != null )
				m_owner.NotifyChanges();
		}
	}
	
	/// <summary>
	/// The wrapper class of <see cref="Border"/> in C1Chart.
	/// </summary>
	public class baseChartBorder
	{
		private baseChartStyle m_ChartStyle = null;
		private bool m_inherits = false;
		private System.Drawing.Color m_Color = Color.Transparent;

		private baseChartBorder()
		{ }

		internal baseChartBorder(baseChartStyle ownerStyle)
		{
			m_ChartStyle = ownerStyle;
			this.border = new Border();
		}
		
		/// <summary>
		/// An inheriting border creates no Border of its own. It reads the attribute through the
		/// style until SpecializeBorder copies it.
		/// </summary>
		internal baseChartBorder(baseChartStyle ownerStyle, bool inherits)
		{
			m_ChartStyle = ownerStyle;
			m_inherits = inherits;
			if (!inherits)
				this.border = new Border();
		}

		/// <summary>
		/// Gives the style its own Border before the first write, unless the style reports it is
		/// already specialized.
		/// </summary>
		private void SpecializeBorder()
		{
			if ( !inherits || m_ChartStyle._BorderSpecialized() )
				return;

			Border bs = this.border;
			bs = AnyBorder.Create(bs.BorderStyle, bs.Color, bs.Thickness);
			this.border = bs;
		}

		internal bool inherits
		{ get { return m_inherits; } }

		internal void refreshBorderInternals()
		{
			m_Color = this.border.Color;
		}
		
		private Style c1Style
		{ get { return m_ChartStyle.utilStyle(); } }

		private Border border
		{ 
			get { return (Border)c1Style.GetAttribute(StyleAttributesEnum.Border); }
			set { this.c1Style.SetAttribute(StyleAttributesEnum.Border, value); }
		}
		
		private void NotifyChange(string msg, object oldValue, object newValue)
		{ c1Style.NotifyChange(msg, oldValue, newValue); }
		
		private void _borderFromBorderStyle(BorderStyleEnum bs)
		{ this.border = AnyBorder.NewStyleFromOldStyle((C1.Util.Styles.Borders.BorderStyleEnum)bs, this.border); }

		/// <summary>
		/// Gets or sets the border style of the border.
		/// </summary>
		/// <value>A <see cref="BorderStyleEnum"/> enumeration defining style of border. Initial
		/// value is the <see cref="BorderStyleEnum.None"/> value.</value>
		/// <returns>The set value.</returns>
		/// <remarks>Sets the <see cref="Color"/> property to the transparent color
		/// if it has not been explicitly set before.</remarks>
		public BorderStyleEnum BorderStyle
		{
			get { return (BorderStyleEnum)this.border.BorderStyle; }
			set
			{
				// A new style can change whether ForeColor or BackColor applies. Reassigning
				// Transparent resolves the color again.
				object oldValue = this.border.BorderStyle;
				this._borderFromBorderStyle(value);
				if ( m_Color.Equals( Color.Transparent ) )
					this.Color = Color.Transparent;
				this.c1Style.NotifyChange("BorderStyleEnum", oldValue, value);
			}
		}
		
		/// <summary>
		/// Walks from this style up through its parents to the first color that is not transparent.
		/// An attribute that is missing or not a SolidBrush ends the walk with the last value
		/// found.
		/// </summary>
		private System.Drawing.Color _resolveColor(string cname)
		{ 
			Style tmpStyle = m_ChartStyle.utilStyle();
			Color c = System.Drawing.Color.Transparent;
			do
			{
				try
				{ c = ((System.Drawing.SolidBrush)tmpStyle.GetAttribute( cname)).Color; }
				catch (Exception)
				{ break; }
				if ( !c.Equals(Color.Transparent) )
					break;
				tmpStyle = tmpStyle.GetParent();
			}
			while ( tmpStyle != null );
			return c;
		}

		internal void Reset()
		{ this.c1Style.RemoveAttribute("Border"); }
		
		/// <exclude />
		/// <returns>true if color has been updated.</returns>
		internal bool UpdateTransparentColor()
		{
			if ( m_Color.Equals(Color.Transparent) )
			{
				Color neoColor = m_Color;
				
				switch (this.BorderStyle)
				{
					case BorderStyleEnum.Solid:
					case BorderStyleEnum.Double:
					case BorderStyleEnum.Dashed:
						neoColor = this._resolveColor( "ForeColor");
						break;
					default:
						neoColor = this._resolveColor( "BackColor");
						break;
				}

				if ( !this.border.Color.Equals( neoColor ) )
				{
					this.SpecializeBorder();
					this.border.Color = neoColor;
					return true;
				}
			}
			 return false;
		}

		/// <summary>
		/// Gets or sets the color of the border.
		/// </summary>
		/// <value>A <see cref="Color"/> that specifies the color of the border. Default value is 
		/// <b>Transparent</b>. If the Color property is set to Transparent (by setting
		/// <b>BorderStyle</b> property or explicitly), the border uses the value 
		/// of the inherited <b>ForeColor</b> or <b>BackColor</b> properties, depending on 
		/// the BorderStyle property value of any border in the element's style hierarchy.</value>
		/// <returns>The set value.</returns>
		public Color Color
		{
			get { return m_Color; }
			set
			{
				object oldValue = m_Color;
				// Must be stored before UpdateTransparentColor, which decides from m_Color whether
				// to resolve the color or to use this value.
				m_Color = value;
				if ( !this.UpdateTransparentColor() )
				{
					this.SpecializeBorder();
					this.border.Color = value;
				}
				this.c1Style.NotifyChange("BorderColor", oldValue, value);
			}
		}

		/// <summary>
		/// Gets or sets the thickness of the border (in pixels).
		/// </summary>
		/// <value>The number of pixels describing the thickness of the border.</value>
		/// <returns>The width in pixels of the border.</returns>
		public int Thickness
		{
			get { return this.border.Thickness; }
			set
			{
				int oldValue = this.border.Thickness;
				// Copies the border before writing, so the thickness is set on this style's own
				// Border.
				this.SpecializeBorder();
				this.border.Thickness = value;
				this.c1Style.NotifyChange("BorderThickness", oldValue, value);
			}
		}
	}
	
	/// <summary>
	/// The event arguments class for certain events of <see cref="baseChartStyle"/>.
	/// </summary>
	public class baseChartStyleEventArgs : EventArgs
	{
		/// <summary>
		/// The object on which the Event initially occurred.
		/// </summary>
		public readonly baseChartStyle style;
		/// <summary>
		/// Gets the name of attribute caused event.
		/// </summary>
		public readonly string attributeName = "";
		/// <summary>
		/// Gets the value of attribute caused event before it has been set.
		/// </summary>
		public readonly object oldValue = null;
		/// <summary>
		/// Gets the value to which the attribute has been set.
		/// </summary>
		public readonly object newValue = null;

		public baseChartStyleEventArgs(baseChartStyle s)
		{ style = s; }
		
		public baseChartStyleEventArgs(baseChartStyle s, string attname)
		{
			style = s;
			attributeName = attname;
		}
		
		/// <summary>
		/// Copies the attribute name and both values. The other constructors leave the name empty
		/// and the values null.
		/// </summary>
		public baseChartStyleEventArgs(baseChartStyle s, StyleEventArgs e)
		{
			style = s;
			attributeName = e.attName;
			oldValue = e.oldValue;
			newValue = e.newValue;
		}
	}
}
