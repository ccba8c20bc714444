/*
 * Measures and draws a chart legend that lists series labels, each with an image slot, arranged in
 * columns when vertical or in rows when horizontal. getOrientation picks the layout from the
 * Orientation setting or, on Auto, from the compass side. The measuring methods store layout
 * fields (column and row counts, entries per column or row, cell width, row height, header height,
 * inset width), and the draw methods read them back, so a size pass must run before drawing. Every
 * measure and draw method first nulls m_seriesInfo, and the base GetSeriesInfo returns that field,
 * so entries appear only when an override supplies series info. A draw pass stores its series info
 * in m_seriesInfo and writes each entry's rectangle back through SetSeriesRect.
 */
namespace C1.Win.C1ChartBase
{
	using System;
	using System.Drawing;
	using C1.Util.Styles;
	using System.Xml.Serialization;
	using System.ComponentModel;
	using System.ComponentModel.Design;

	/// <summary>
	/// Defines appearance and position in 2D area of  chart's element <see cref="Legend"/>.
	/// </summary>
	public class baseChartLegend : baseChartRect
	{
		/// <summary>
		/// Set only at the end of a draw pass with entries, and cleared at the start of every
		/// measure and draw pass.
		/// </summary>
		protected internal IChartSeriesInfo m_seriesInfo = null;
		/// <summary>
		/// Width of the image slot in front of each label, taken from GetImageWidth.
		/// </summary>
		protected internal int m_imageWidth = 0;
		internal LegendOrientationEnum m_orientation = LegendOrientationEnum.Auto;
		/// <summary>
		/// Vertical layout: m_col is the column count, m_colw the width of one entry cell including
		/// its image slot, and m_colser the number of entries per column.
		/// </summary>
		protected internal int m_col                         = 1;
		protected internal int m_colw                        = 0;
		protected internal int m_colser                      = 0;
		/// <summary>
		/// Height above the first entry: the base content height plus one title line when Text is
		/// set. GetContentWidthVert subtracts it to find the space left for rows.
		/// </summary>
		protected internal int m_hh                          = 0;
		/// <summary>
		/// Vertical alignment of labels within their rows, used only by DrawHor.
		/// </summary>
		protected internal AlignVertEnum m_alignvert				 = AlignVertEnum.Center;
		/// <summary>
		/// Horizontal layout: m_row is the row count, m_rowh the tallest label height (used by both
		/// layouts), and m_rowser the number of entries per row.
		/// </summary>
		protected internal int m_row                         = 1;
		protected internal int m_rowh                        = 0;
		protected internal int m_rowser                      = 0;
		/// <summary>
		/// Width the style's insets take in horizontal layout. GetContentHeightHor subtracts it
		/// before counting how many cells fit in a row.
		/// </summary>
		protected internal int m_dx                          = 0;
		
		public baseChartLegend(baseChartStyle c1Style, iChartRect ctrl) : base(c1Style, ctrl)
		{
			// Wrapping is turned off on the given style, so each label is measured on a single
			// line.
			if ( c1Style != null )
				m_ChartStyle.utilStyle().SetAttribute(StyleAttributesEnum.Wrap, false);
			
			m_compass         = CompassEnum.East;
			m_regionCode      = 4;
			if ( m_ChartStyle != null )
				m_ChartStyle.setAsDefaultStyle(true);
		}
		
		protected virtual IChartSeriesInfo GetSeriesInfo()
		{	return m_seriesInfo; }
		
		/// <summary>
		/// The order matters. In horizontal layout, GetContentHeightHor sets m_row and m_rowser,
		/// which GetContentWidthHor then reads. In vertical layout, GetContentWidthVert sets m_col
		/// and m_colser, which GetContentHeightVert then reads.
		/// </summary>
		protected override Size GetContentSize(Graphics g, Size sz)
		{
			Size size = new Size(-1, -1);
			LegendOrientationEnum legendorientation = this.getOrientation();
			if ( legendorientation == LegendOrientationEnum.Horizontal )
			{
				size.Height = this.GetContentHeight(g, sz.Width);
				size.Width  = this.GetContentWidth(g, sz.Height); }
			else
			{
				size.Width  = this.GetContentWidth(g, sz.Height);
				size.Height = this.GetContentHeight(g, sz.Width); }
			return size;
		}
		
		protected override  int GetContentWidth(Graphics g, int height)
		{
			LegendOrientationEnum legendorientation = this.getOrientation();
			if ( legendorientation == LegendOrientationEnum.Horizontal )
				return this.GetContentWidthHor(g, height);
			else
				return this.GetContentWidthVert(g, height);
		}
		
		/// <summary>
		/// Splits the entries into enough columns to fit the given height, then returns the column
		/// cell width times the column count, plus the style insets, or the base width if that is
		/// larger.
		/// </summary>
		protected int GetContentWidthVert(Graphics g, int height)
		{
			m_seriesInfo = null;
			int result = base.GetContentWidth(g, height);
			IChartSeriesInfo seriesinfo = this.GetSeriesInfo();
			if ( seriesinfo != null && seriesinfo.Count > 0 )
			{
				int num = 0;
				m_col = 1;
				// Measures the single-column height with a practically unlimited width. Because
				// m_col was just reset to 1, this counts all labels and also refreshes m_hh and
				// m_rowh.
				int num1 = this.GetContentHeightVert(g, 100000);
				// A legend placed above or below the chart is given only half of the height.
				if ( m_compass == CompassEnum.North || m_compass == CompassEnum.South )
					height = baseChartUtils.Half(height);
				if ( num1 > height )
				{
					// Sets the column count to the list height over the room below the header,
					// plus one. If the header alone fills the height, each entry gets its own
					// column.
					if ( height > m_hh )
						m_col = baseChartUtils.IntDiv(num1 - m_hh, height - m_hh) + 1;
					else
						m_col = seriesinfo.Count;
					if ( m_rowh != 0 )
					{
						// num is the most rows that fit below the header, at least 1. If it stays
						// 0, it means no limit and is replaced by the entry count further down.
						num = baseChartUtils.IntDiv(height - m_hh, m_rowh);
						if ( num < 1 )
							num = 1; }
				}
				int num2 = 0;
				string[] labels = seriesinfo.GetLabels();
				foreach ( string text1 in labels )
				{
					int num3 = m_ChartStyle.GetContentWidth(g, height, text1, null);
					if ( num3 > num2 )
						num2 = num3; }
				m_imageWidth = this.GetImageWidth(g, height);
				// Each cell is the widest label plus the image slot plus a 4-unit gap.
				num2 += m_imageWidth + 4;
				m_colser = baseChartUtils.IntDiv(seriesinfo.Count, m_col);
				if ( num == 0 )
					num = seriesinfo.Count;
				// Grows the entries per column up to the row limit, then adds columns until every
				// entry has a place. For example, with 10 entries, 3 columns, at most 4 rows and
				// m_colser at 3: 9 is less than 10, so m_colser becomes 4, and 12 is at least 10,
				// so the loop stops.
				while ( true )
				{
					if ( m_colser > num )
						m_colser = num;
					if ( m_colser < 1 )
						m_colser = 1;
					if ( m_colser * m_col >= seriesinfo.Count )
						break;
					if ( m_colser < num )
						m_colser++;
					else
					{
						m_col++;
						m_colser = baseChartUtils.IntDiv(seriesinfo.Count, m_col); }
				}
				// Drops the last column when the other columns already hold every entry. In the
				// example, 4 × 2 = 8 is less than 10, so all 3 columns stay.
				if ( m_colser * (m_col - 1) >= seriesinfo.Count )
					m_col--;
				if ( m_col > seriesinfo.Count )
					m_col = seriesinfo.Count;
				m_colw = num2;
				if ( m_col > 1 )
					num2 *= m_col;
				// The innermost rectangle shows how much width the style's borders and margins
				// take, and that amount is added to the result.
				Rectangle rectangle1 = new Rectangle(0, 0, num2, height);
				rectangle1 = m_ChartStyle.GetInnermostRect(rectangle1);
				num2 += num2 - rectangle1.Width;
				if ( num2 > result )
					result = num2; }
			return result;
		}
		
		/// <summary>
		/// Returns the widest label plus image slot, times the entries per row when wrapped or
		/// times all labels otherwise, plus the style insets. It also stores m_colw and m_dx.
		/// </summary>
		protected virtual int GetContentWidthHor(Graphics g, int height)
		{
			m_seriesInfo = null;
			int result = base.GetContentWidth(g, height);
			IChartSeriesInfo seriesinfo = this.GetSeriesInfo();
			if ( seriesinfo != null && seriesinfo.Count > 0 )
			{
				int num1 = 0;
				string[] labels = seriesinfo.GetLabels();
				m_imageWidth = this.GetImageWidth(g, height);
				foreach ( string text1 in labels )
				{
					int num3 = m_ChartStyle.GetContentWidth(g, height, text1, null);
					if ( num3 > num1 )
						num1 = num3; }
				num1 += m_imageWidth;
				m_colw = num1;
				if ( m_row > 1 )
					num1 *= m_rowser;
				else
					num1 *= labels.Length;
				Rectangle rectangle1 = new Rectangle(0, 0, num1, height);
				rectangle1 = m_ChartStyle.GetInnermostRect(rectangle1);
				m_dx = num1 - rectangle1.Width;
				num1 += num1 - rectangle1.Width;
				if ( num1 > result )
					result = num1; }
			return result;
		}
		
		protected override int GetContentHeight(Graphics g, int width)
		{
			LegendOrientationEnum legendorientation = this.getOrientation();
			if ( legendorientation == LegendOrientationEnum.Horizontal )
				return this.GetContentHeightHor(g, width);
			else
				return this.GetContentHeightVert(g, width);
		}
		
		/// <summary>
		/// Returns the header height plus row height times the number of rows in a column: m_colser
		/// when there are several columns, otherwise all labels.
		/// </summary>
		protected virtual int GetContentHeightVert(Graphics g, int width)
		{
			m_seriesInfo = null;
			int result = base.GetContentHeight(g, width);
			IChartSeriesInfo seriesinfo = this.GetSeriesInfo();
			m_hh = result;
			if ( seriesinfo != null && seriesinfo.Count > 0 )
			{
				if ( this.Text != null && this.Text.Length > 0 )
					result += m_ChartStyle.GetContentHeight(g, width, "Ag", null);
				m_hh = result;
				string[] labels = seriesinfo.GetLabels();
				m_rowh = 0;
				foreach ( string text1 in labels )
				{
					int num2 = m_ChartStyle.GetContentHeight(g, width, text1, null);
					if ( num2 > m_rowh )
						m_rowh = num2; }
				if ( m_col > 1 )
					result += m_rowh * m_colser;
				else
					result += m_rowh * labels.Length; }
			return result;
		}
		
		/// <summary>
		/// Finds how many rows the entries need for the given width and returns the header height
		/// plus the row count times the row height.
		/// </summary>
		protected int GetContentHeightHor(Graphics g, int width)
		{
			m_seriesInfo = null;
			int num1 = 0;
			// Resetting these fields makes the nested width call measure every label on a single
			// row.
			m_row        = 1;
			m_rowser     = 0;
			int num2 = this.GetContentWidthHor(g, 100000);
			if ( m_compass == CompassEnum.East || m_compass == CompassEnum.West )
				width = baseChartUtils.Half(width);
			if ( num2 > width )
			{
				m_row = baseChartUtils.IntDiv(num2, width) + 1;
				if ( m_colw != 0 )
				{
					// The most cells that fit in one row after the insets, at least 1. A value of
					// 0 means no limit.
					num1 = baseChartUtils.IntDiv(width - m_dx,m_colw);
					if ( num1 < 1 )
						num1 = 1; }
			}
			int result = base.GetContentHeight(g, width);
			IChartSeriesInfo seriesinfo = this.GetSeriesInfo();
			if ( seriesinfo != null && seriesinfo.Count > 0 )
			{
				m_rowser = baseChartUtils.IntDiv(seriesinfo.Count, m_row);
				if ( num1 == 0 )
					num1 = seriesinfo.Count;
				// Same search as in the vertical layout, applied to entries per row and the row
				// count.
				while ( true )
				{
					if ( m_rowser > num1 )
						m_rowser = num1;
					if ( m_rowser < 1 )
						m_rowser = 1;
					if ( m_rowser * m_row >= seriesinfo.Count )
						break;
					if ( m_rowser < num1 )
						m_rowser++;
					else
					{
						m_row++;
						m_rowser = baseChartUtils.IntDiv(seriesinfo.Count, m_row); }
				}
				if ( m_row > seriesinfo.Count )
					m_row = seriesinfo.Count;
				int num3 = m_ChartStyle.GetContentHeight(g, width, "Ag", null);
				if ( this.Text != null && this.Text.Length > 0 )
					result += num3;
				string[] labels = seriesinfo.GetLabels();
				m_rowh = 0;
				foreach ( string text1 in labels )
				{
					int num5 = m_ChartStyle.GetContentHeight(g, width, text1, null);
					if ( num5 > m_rowh )
						m_rowh = num5; }
				// The row height is stored after the override hook, so DrawHor uses the adjusted
				// value.
				m_rowh = AdjustRowHeight(m_rowh);
				result += m_row * m_rowh; }
			return result;
		}

		/// <summary>
		/// Hook for horizontal layout row height; it returns the value unchanged here.
		/// </summary>
		protected virtual int AdjustRowHeight(int rh)
		{ return rh; }
		
		/// <summary>
		/// The image slot is as wide as the text "00000" in the style's font.
		/// </summary>
		protected virtual int GetImageWidth(Graphics g, int height)
		{
			return m_ChartStyle.GetContentWidth(g, height, "00000", null);
		}
		
		/// <summary>
		/// Draws nothing here. It is called once per entry with the image slot, the full label and
		/// the entry index.
		/// </summary>
		public virtual void DrawLegendImage(Graphics g, System.Drawing.Rectangle r, string s, int si)
		{
		}
		
		public override void Draw(Graphics g, System.Drawing.Rectangle r)
		{
			LegendOrientationEnum legendorientation = this.getOrientation();
			if ( legendorientation == LegendOrientationEnum.Horizontal )
				this.DrawHor(g, r);
			else
				this.DrawVert(g, r);
		}
		
		/// <summary>
		/// Draws the frame and title, then fills columns from top to bottom with m_colser entries
		/// each. Alignment and m_ignoreChanges are changed for the loop and restored afterwards.
		/// </summary>
		protected void DrawVert(Graphics g, System.Drawing.Rectangle r)
		{
			m_seriesInfo = null;
			if ( m_visible )
			{
				System.Drawing.Rectangle rectangle1 = new Rectangle(m_location.X, m_location.Y, m_size.Width, m_size.Height);
				if ( rectangle1.IntersectsWith(r) )
				{
					m_ChartStyle.Border.UpdateTransparentColor();
					m_ChartStyle.Draw(g, rectangle1, m_text, null);
					IChartSeriesInfo seriesinfo = this.GetSeriesInfo();
					if ( seriesinfo != null && seriesinfo.Count > 0 )
					{
						rectangle1 = m_ChartStyle.GetInnermostRect(rectangle1);
						// Moves the entry area down past the title text and, when Text is set, one
						// more "Ag" line.
						int num1 = m_ChartStyle.GetContentHeight(g, rectangle1.Width, m_text, null);
						if ( this.Text != null && this.Text.Length > 0 )
							num1 += m_ChartStyle.GetContentHeight(g, rectangle1.Width, "Ag", null);
						rectangle1.Y += num1;
						rectangle1.Height = m_rowh;
						System.Drawing.Rectangle rectangle2 = rectangle1;
						rectangle2.Width = m_imageWidth;
						rectangle1.X += m_imageWidth;
						rectangle1.Width -= m_imageWidth;
						bool ignorechanges = m_ignoreChanges;
						m_ignoreChanges = true;
						AlignHorzEnum alignhorz = m_ChartStyle.HorizontalAlignment;
						m_ChartStyle.HorizontalAlignment = AlignHorzEnum.Near;
						AlignVertEnum alignvert = m_ChartStyle.VerticalAlignment;
						m_ChartStyle.VerticalAlignment = AlignVertEnum.Center;
						string[] labels = seriesinfo.GetLabelsUnique();
						System.Drawing.Rectangle rectangle3 = rectangle1;
						int num2 = 0;
						int num3 = 0;
						foreach ( string text1 in labels )
						{
							string text2 = text1;
							// Only the text before a '\0' is shown, but DrawLegendImage receives
							// the full string.
							int num4 = text1.IndexOf('\0');
							if ( num4 >= 0 )
								text2 = text1.Substring(0, num4);
							// When a column is full, the label rectangle returns to the saved top
							// and both it and the image slot move right by one cell width.
							if ( num2 >= m_colser )
							{
								rectangle3.X += m_colw;
								rectangle1 = rectangle3;
								rectangle2.X += m_colw;
								num2 = 0; }
							m_ChartStyle.DrawContent(g, rectangle1, text2, null);
							num1 = m_ChartStyle.GetContentHeight(g, rectangle1.Width, text2, null);
							rectangle2.Y = rectangle1.Y;
							rectangle2.Height = m_rowh;
							DrawLegendImage(g, rectangle2, text1, num3);
							rectangle1.Y += m_rowh;
							// Records the entry's cell as one column width by one row height,
							// starting at the image slot.
							seriesinfo.SetSeriesRect(num3, new Rectangle(rectangle2.X, rectangle2.Y, m_colw, m_rowh));
							num3++;
							num2++; }
						m_ChartStyle.HorizontalAlignment = alignhorz;
						m_ChartStyle.VerticalAlignment = alignvert;
						m_ignoreChanges = ignorechanges;
						m_seriesInfo = seriesinfo; }
				}
			}
		}
		
		/// <summary>
		/// Draws the frame and title, then fills rows from left to right with m_rowser entries
		/// each, placing the image slot just left of each label.
		/// </summary>
		protected void DrawHor(Graphics g, System.Drawing.Rectangle r)
		{
			m_seriesInfo = null;
			if ( m_visible )
			{
				System.Drawing.Rectangle rectangle1 = new Rectangle(m_location.X, m_location.Y, m_size.Width, m_size.Height);
				if (rectangle1.IntersectsWith(r))
				{
					m_ChartStyle.Border.UpdateTransparentColor();
					m_ChartStyle.Draw(g, rectangle1, m_text, null);
					IChartSeriesInfo seriesinfo = this.GetSeriesInfo();
					if ( seriesinfo != null && seriesinfo.Count > 0 )
					{
						rectangle1 = m_ChartStyle.GetInnermostRect(rectangle1);
						int num1 = m_ChartStyle.GetContentHeight(g, rectangle1.Width, m_text, null);
						if (this.Text != null && this.Text.Length > 0)
							num1 += m_ChartStyle.GetContentHeight(g, rectangle1.Width, "Ag", null);
						rectangle1.Y += num1;
						rectangle1.Height = m_rowh;
						System.Drawing.Rectangle rectangle2 = rectangle1;
						rectangle2.Width = m_imageWidth;
						rectangle1.X += m_imageWidth;
						rectangle1.Width -= m_imageWidth;
						bool ignorechanges = m_ignoreChanges;
						m_ignoreChanges = true;
						AlignHorzEnum alignhorz = m_ChartStyle.HorizontalAlignment;
						m_ChartStyle.HorizontalAlignment = AlignHorzEnum.Near;
						AlignVertEnum alignvert = m_ChartStyle.VerticalAlignment;
						m_ChartStyle.VerticalAlignment = m_alignvert;
						string[] labels = seriesinfo.GetLabelsUnique();
						int num2 = 0;
						System.Drawing.Rectangle rectangle3 = rectangle1;
						int num3 = 0;
						foreach ( string text1 in labels )
						{
							string text2 = text1;
							int num4 = text1.IndexOf('\0');
							if ( num4 >= 0 )
								text2 = text1.Substring(0, num4);
							// When a row is full, the label rectangle returns to the saved left
							// edge one row lower.
							if ( num3 >= m_rowser )
							{
								rectangle3.Y += m_rowh;
								rectangle1 = rectangle3;
								rectangle2.Y += m_rowh;
								num3 = 0; }
							m_ChartStyle.DrawContent(g, rectangle1, text2, null);
							num1 = m_ChartStyle.GetContentHeight(g, rectangle1.Width, text2, null);
							rectangle2.Y = rectangle1.Y;
							rectangle2.X = rectangle1.X - rectangle2.Width;
							rectangle2.Height = m_rowh;
							DrawLegendImage(g, rectangle2, text1, num2);
							rectangle1.X += m_colw;
							rectangle1.Width -= m_colw;
							// The recorded height is the label's measured height, not m_rowh.
							seriesinfo.SetSeriesRect(num2, new Rectangle(rectangle2.X, rectangle2.Y, m_colw, num1));
							num2++;
							num3++; }
						m_ChartStyle.HorizontalAlignment = alignhorz;
						m_ChartStyle.VerticalAlignment = alignvert;
						m_ignoreChanges = ignorechanges;
						m_seriesInfo = seriesinfo; }
				}
			}
		}
		
		/// <summary>
		/// Gets or sets a value indicating the orientation of <see cref="Legend"/>.
		/// </summary>
		/// <value><para>
		/// <b>Auto</b>. <see cref="Legend"/> has vertical orientation for left and right
		/// compass label position, otherwise legend has horizontal orientation.
		/// </para><para>
		/// <b>Vertical</b>.
		/// </para>
		/// </value>
		/// <remarks>
		/// In Designer Legend's orientation is defined by Legend.Orientation property.
		/// </remarks>
		[System.ComponentModel.DefaultValue(LegendOrientationEnum.Auto)]
		[XmlAttribute]
		internal LegendOrientationEnum Orientation
		{
			get { return m_orientation; }
			set
			{
				m_orientation = value;
				NotifyChanges();
			}
		}
		
		/// <summary>
		/// Auto resolves to Vertical for East or West and to Horizontal for any other compass
		/// value. An explicit setting is returned as is.
		/// </summary>
		internal LegendOrientationEnum getOrientation()
		{
			if ( m_orientation == LegendOrientationEnum.Auto )
			{
				if ( Compass == CompassEnum.East || Compass == CompassEnum.West )
					return LegendOrientationEnum.Vertical;
				else
					return LegendOrientationEnum.Horizontal;
			}
			return m_orientation;
		}

		/// <summary>
		/// Copies only the base state and the orientation. The layout fields are left as they are;
		/// the next size pass sets them.
		/// </summary>
		internal void fromOther(baseChartLegend other)
		{
			base.fromOther(other);
			this.m_orientation = other.m_orientation;
		}
	}
}
