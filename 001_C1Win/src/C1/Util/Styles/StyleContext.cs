/*
 * Keeps a named set of Style objects, plus one base style that holds a default for each attribute,
 * and uses a style's attributes to measure and paint a rectangle of text and image. Styles sit in
 * a Hashtable keyed by name. AddStyle, RemoveStyle and Clear change that table, and RemoveStyle
 * and Clear raise StyleChanged through NotifyChange. Render works from the outside in: it fills
 * the background when Opaque, strips margins, draws the border, strips its insets and padding,
 * then RenderContent places the image and text in what is left. GetContentSize and the GetWidth,
 * GetHeight and GetSize methods add up the same margins, padding and border insets to give a size.
 */
namespace C1.Util.Styles
{
using System; 
using System.Drawing.Text; 
using System.Runtime.CompilerServices; 
using System.Collections; 
using System.Drawing; 
using System.Windows.Forms; 

using C1.Win.C1ChartBase; 
using C1.Util.Styles.Borders; 

public class StyleContext
{
	/// <summary>
	/// Held apart from m_Styles, so Count, GetStyles and Clear never include or remove it.
	/// </summary>
	protected internal Style m_BaseStyle; 
	/// <summary>
	/// Maps each style name to its Style; Hashtable.Add throws ArgumentException for a name that is
	/// already present.
	/// </summary>
	protected internal Hashtable m_Styles; 
	private StyleEventHandler styleChanged; 
	/// <summary>
	/// m_BaseStyle must exist before SetBaseAttributes runs, because that method writes straight
	/// into its attribute table.
	/// </summary>
	public StyleContext() : base()
	{
		this.m_Styles = new Hashtable(); 
		this.m_BaseStyle = new Style(this, "Base", null); 
		this.SetBaseAttributes(); 
	} 
	/// <summary>
	/// Keys are the enum names as strings. Render and the measuring code cast these values
	/// directly, so BackColor must stay a SolidBrush and Spacing an int. The method is virtual and
	/// called from the constructor, so a derived override runs before the derived constructor body.
	/// Calling it again on the same base style would Add keys that already exist.
	/// </summary>
	public virtual void SetBaseAttributes()
	{
		this.m_BaseStyle.m_Atts.Add(StyleAttributesEnum.BackColor.ToString(), new SolidBrush(System.Drawing.SystemColors.Control)); 
		this.m_BaseStyle.m_Atts.Add(StyleAttributesEnum.ForeColor.ToString(), new SolidBrush(System.Drawing.SystemColors.ControlText)); 
		this.m_BaseStyle.m_Atts.Add(StyleAttributesEnum.Opaque.ToString(), true); 
		this.m_BaseStyle.m_Atts.Add(StyleAttributesEnum.Font.ToString(), new Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular)); 
		this.m_BaseStyle.m_Atts.Add(StyleAttributesEnum.Wrap.ToString(), true); 
		this.m_BaseStyle.m_Atts.Add(StyleAttributesEnum.Margins.ToString(), new Margins(0, 0, 0, 0)); 
		this.m_BaseStyle.m_Atts.Add(StyleAttributesEnum.Padding.ToString(), new Margins(0, 0, 0, 0)); 
		this.m_BaseStyle.m_Atts.Add(StyleAttributesEnum.Border.ToString(), new Border()); 
		this.m_BaseStyle.m_Atts.Add(StyleAttributesEnum.AlignHorz.ToString(), AlignHorzEnum.General); 
		this.m_BaseStyle.m_Atts.Add(StyleAttributesEnum.AlignVert.ToString(), AlignVertEnum.Top); 
		this.m_BaseStyle.m_Atts.Add(StyleAttributesEnum.AlignImage.ToString(), AlignImageEnum.Left); 
		this.m_BaseStyle.m_Atts.Add(StyleAttributesEnum.Spacing.ToString(), 2); 
		this.m_BaseStyle.m_Atts.Add(StyleAttributesEnum.Rotation.ToString(), RotationEnum.Rotate0); 
		this.m_BaseStyle.m_Atts.Add(StyleAttributesEnum.BackColor2.ToString(), System.Drawing.Color.Empty); 
		this.m_BaseStyle.m_Atts.Add(StyleAttributesEnum.GradientStyle.ToString(), GradientStyleEnum.None); 
		this.m_BaseStyle.m_Atts.Add(StyleAttributesEnum.HatchStyle.ToString(), HatchStyleEnum.None); 
	} 
	/// <summary>
	/// Integer division truncates toward zero, so intDiv(7, 2) is 3 and half(-5) is -2.
	/// </summary>
	internal int intDiv(int num, int dvr)
	{
		return (int) (num / dvr); 
	} 
	internal int half(int num)
	{
		return (intDiv(num, 2)); 
	} 
	/// <summary>
	/// The cast truncates toward zero: 2.7 gives 2 and -2.7 gives -2.
	/// </summary>
	internal int asInt(float fval)
	{
		return (int) (fval); 
	} 
	internal int asInt(double fval)
	{
		return (int) (fval); 
	} 
	protected virtual void AddBaseAttribute(string attname, object attval)
	{
		this.m_BaseStyle.m_Atts.Add(attname, attval); 
	} 
	public event StyleEventHandler StyleChanged
	{
		// Synchronized accessors lock the instance, so adding and removing handlers from several
		// threads do not lose each other's updates.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			styleChanged += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			styleChanged -= value;
		}
	}
	public virtual void OnStyleChanged(StyleEventArgs e)
	{
		// With no subscribers the event is null and nothing is raised.
		if (styleChanged != null)
		{
			styleChanged(this, e);
		} 
	} 
	public virtual void NotifyChange(string message)
	{
		StyleEventArgs e = new StyleEventArgs(message);
		OnStyleChanged(e);
	} 
	public Style AddStyle(string name, Style parent)
	{
		// A null name is replaced by the first free "StyleN"; a duplicate name makes the Hashtable
		// throw, and no style is added.
		if (name == null)
		{
			name = CreateUniqueName(); 
		} 
		Style s = new Style(this, name, parent);
		m_Styles.Add(name, s);
		return s;
	} 
	public Style AddStyle(string name, string parent)
	{
		// An undefined parent name throws ArgumentException from GetStyle before any style is
		// created.
		return (AddStyle(name, GetStyle(parent))); 
	} 
	public Style AddStyle(string name)
	{
		return (AddStyle(name, (Style) null)); 
	} 
	public Style AddStyle()
	{
		return (AddStyle((string) null, (Style) null)); 
	} 
	public void RemoveStyle(string name)
	{
		// An unknown name throws from GetStyle.
		RemoveStyle(GetStyle(name));
	} 
	public void RemoveStyle(Style s)
	{
		// Children of the removed style are moved up to its own parent (possibly null) so they
		// keep an ancestor chain that does not point at a style no longer in the table.
		Style parent = s.GetParent();
		foreach (Style t in GetStyles())
		{
			if (t.GetParent() == s)
			{
				t.SetParent(parent);
			} 
		} 
		string name = s.GetName();
		m_Styles.Remove(name);
		NotifyChange("removed " + name);
	} 
	public void Clear()
	{
		// Only named styles are dropped; the base style and its attributes remain.
		m_Styles.Clear();
		NotifyChange("clear all styles");
	} 
	public int Count()
	{
		return (m_Styles.Count); 
	} 
	public Style GetBaseStyle()
	{
		return (m_BaseStyle); 
	} 
	public Style GetStyle(string name)
	{
		Style s = ((Style) m_Styles[name]);
		if (s == null)
		{
			throw new ArgumentException("Style '" + name + "' not defined");
		} 
		return ((Style) m_Styles[name]);
	} 
	public bool HasStyle(string name)
	{
		return (m_Styles.Contains(name)); 
	} 
	public ICollection GetStyles()
	{
		return m_Styles.Values; 
	} 
	/// <summary>
	/// Peels margins, then the border's insets, then padding. For r=(10,10,100,50) with 2-pixel
	/// margins, a 1-pixel border and no padding, the result is (13,13,94,44).
	/// </summary>
	public virtual Rectangle GetInnermostRect(Style s, Rectangle r)
	{
		r = InnerRect(r, (Margins) s.GetAttribute(StyleAttributesEnum.Margins)); 
		r = ((Border) s.GetAttribute(StyleAttributesEnum.Border)).InnerRect(r); 
		r = InnerRect(r, (Margins) s.GetAttribute(StyleAttributesEnum.Padding)); 
		return r; 
	} 

	private Brush CreateGradientBrush(Style s, Rectangle r, GradientStyleEnum gradtype)
	{
		Color c1 = ((SolidBrush)s.GetAttribute(StyleAttributesEnum.BackColor)).Color;
		Color c2 = (Color)s.GetAttribute(StyleAttributesEnum.BackColor2);
		// Offset(-1,-1) followed by Inflate(1,1) moves the corner by 2 and grows each side by 2:
		// (10,10,100,50) becomes (8,8,102,52).
		r.Offset(-1, -1);
		r.Inflate(1,1);
		return CreateGradientBrush(c1, c2, r, gradtype);
	}

	private Brush CreateHatchBrush(Style s, HatchStyleEnum hatchstyle)
	{
		Color c1 = ((SolidBrush)s.GetAttribute(StyleAttributesEnum.BackColor)).Color;
		Color c2 = (Color)s.GetAttribute(StyleAttributesEnum.BackColor2);
		// Returning null tells Render to fall back to the shared BackColor brush; otherwise a new
		// brush is returned, which Render disposes.
		if (hatchstyle == HatchStyleEnum.None || c2.IsEmpty)
		{
			return null;
		}
		return new SolidBrush(c1);
	}

	/// <summary>
	/// Returns a SolidBrush in color1; color2, r and gradtype do not affect the result.
	/// </summary>
	public static Brush CreateGradientBrush(Color color1, Color color2, Rectangle r, GradientStyleEnum gradtype)
	{
		return new SolidBrush(color1);
	}
	
	public virtual void Render(Style s, System.Drawing.Graphics g, Rectangle r, string str, Image img)
	{
		bool opaque = (bool)s.GetAttribute(StyleAttributesEnum.Opaque);
		if (opaque == true)
		{
			Brush b = null;
			Brush bg = null;
			GradientStyleEnum gs = (GradientStyleEnum)s.GetAttribute(StyleAttributesEnum.GradientStyle);
			HatchStyleEnum hs = (HatchStyleEnum)s.GetAttribute(StyleAttributesEnum.HatchStyle);
			// A gradient style takes precedence; the hatch setting is consulted only when
			// GradientStyle is None.
			if (gs != GradientStyleEnum.None)
			{
				bg = CreateGradientBrush(s, r, gs);
			}
			else
			{
				bg = CreateHatchBrush(s, hs);
			}

			if (bg == null)
			{
				// This brush belongs to the style's attributes and is reused by later renders, so
				// it is not disposed here, unlike bg.
				b = (Brush) s.GetAttribute(StyleAttributesEnum.BackColor);
				g.FillRectangle(b, r); 
			}
			else
			{
				g.FillRectangle(bg, r); 
				bg.Dispose();
			}

		} 
		r = InnerRect(r, (Margins) s.GetAttribute(StyleAttributesEnum.Margins)); 
		Border b2 = (Border) s.GetAttribute(StyleAttributesEnum.Border); 
		b2.Render(g, r); 
		// The border's insets are removed only when it actually draws, so a None border leaves the
		// area unchanged.
		if (b2.BorderStyle != C1.Util.Styles.Borders.BorderStyleEnum.None)
		{
			r = b2.InnerRect(r); 
		} 
		r = InnerRect(r, (Margins) s.GetAttribute(StyleAttributesEnum.Padding)); 
		RenderContent(s, g, r, str, img); 
	} 
	public virtual void Render(Style s, System.Drawing.Graphics g, Rectangle r, string str)
	{
		Render(s, g, r, str, (Image) null); 
	} 
	public virtual void Render(Style s, System.Drawing.Graphics g, Rectangle r, Image img)
	{
		Render(s, g, r, (string) null, img); 
	} 
	public virtual SizeF GetContentSize(Style s, System.Drawing.Graphics g, SizeF sz, string str, Image img)
	{
		SizeF wh = SizeF.Empty; 
		// A negative bound marks "unconstrained".
		if (sz.Height < 0)
		{
			sz.Height = 10000; 
		} 
		if (sz.Width < 0)
		{
			sz.Width = 10000; 
		} 
		Margins m = (Margins) s.GetAttribute(StyleAttributesEnum.Margins); 
		wh.Width += m.Left + m.Right; 
		wh.Height += m.Top + m.Bottom; 
		m = (Margins) s.GetAttribute(StyleAttributesEnum.Padding); 
		wh.Width += m.Left + m.Right; 
		wh.Height += m.Top + m.Bottom; 
		// From here sz holds the measured text size, Empty when there is no text, and the image
		// branches compare against it.
		sz = SizeF.Empty; 
		if (str != null)
		{
			if (str.Length > 0)
			{
				UpdateStringFormat(s, str); 
				Font f = (Font) s.GetAttribute(StyleAttributesEnum.Font); 
				sz = C1.Win.C1ChartBase.CFGraphics.MeasureString(g, str, f, true);
				// Rounding up keeps the measured text from being clipped by a fractional pixel
				// when converted to an int size.
				sz.Width = (float )System.Math.Ceiling(sz.Width);
				sz.Height = (float )System.Math.Ceiling(sz.Height);
				wh.Width += sz.Width; 
				wh.Height += sz.Height; 
			} 
		} 
		if (img != null)
		{
			AlignImageEnum ai = (AlignImageEnum) s.GetAttribute(StyleAttributesEnum.AlignImage); 
			int sp = (int) s.GetAttribute(StyleAttributesEnum.Spacing); 
			// Side-placed images add their width plus spacing, and add height only where they
			// exceed the text. For example, text 50x12 with a 16x16 image and spacing 2 gives
			// 68x16 before margins and padding.
			if (ai == AlignImageEnum.Left || ai == AlignImageEnum.Right)
			{
				wh.Width += img.Width + sp; 
				if (img.Height > sz.Height)
				{
					wh.Height += img.Height - sz.Height; 
				} 
			}
			else if (ai == AlignImageEnum.Top || ai == AlignImageEnum.Bottom)
			{
				wh.Height += img.Height + sp; 
				if (img.Width > sz.Width)
				{
					wh.Width += img.Width - sz.Width; 
				} 
			}
			else if (ai == AlignImageEnum.Scale)
			{
				if (img.Width > sz.Width)
				{
					wh.Width += img.Width - sz.Width; 
				} 
				if (img.Height > sz.Height)
				{
					wh.Height += img.Height - sz.Height; 
				} 
			} 
		} 
		return wh; 
	} 
	/// <summary>
	/// Passing -1 for the width marks it as unconstrained.
	/// </summary>
	public virtual int GetContentWidth(Style s, System.Drawing.Graphics g, int height, string str, Image img)
	{
		return (int) GetContentSize(s, g, new SizeF(-1, height), str, img).Width; 
	} 
	public virtual int GetContentWidth(Style s, System.Drawing.Graphics g, string str, Image img)
	{
		return (int) GetContentSize(s, g, new SizeF(-1, -1), str, img).Width; 
	} 
	/// <summary>
	/// GetContentWidth already includes margins and padding, so only the border insets are added
	/// here.
	/// </summary>
	public virtual int GetWidth(Style s, System.Drawing.Graphics g, int height, string str, Image img)
	{
		int w = GetContentWidth(s, g, height, str, img); 
		Border b = (Border) s.GetAttribute(StyleAttributesEnum.Border); 
		Margins m = (Margins) b.GetInsets(); 
		w += m.Left + m.Right; 
		return w; 
	} 
	public virtual int GetWidth(Style s, System.Drawing.Graphics g, string str, Image img)
	{
		return GetWidth(s, g, -1, str, img); 
	} 
	public virtual int GetContentHeight(Style s, System.Drawing.Graphics g, int wid, string str, Image img)
	{
		return (int) GetContentSize(s, g, new SizeF(wid, -1), str, img).Height; 
	} 
	public virtual int GetHeight(Style s, System.Drawing.Graphics g, int wid, string str, Image img)
	{
		int h = GetContentHeight(s, g, wid, str, img); 
		Border b = (Border) s.GetAttribute(StyleAttributesEnum.Border); 
		Margins m = (Margins) b.GetInsets(); 
		h += m.Top + m.Bottom; 
		return h; 
	} 
	public virtual SizeF GetSize(Style s, System.Drawing.Graphics g, SizeF sz, string str, Image img)
	{
		SizeF wh = GetContentSize(s, g, sz, str, img); 
		Border b = (Border) s.GetAttribute(StyleAttributesEnum.Border); 
		Margins m = (Margins) b.GetInsets(); 
		wh.Width += m.Left + m.Right;
		wh.Height += m.Top + m.Bottom;
		return wh; 
	} 
	public virtual void RenderContent(Style s, System.Drawing.Graphics g, Rectangle r, string str, Image img)
	{
		// An area that is empty or inverted after margins, border and padding are removed draws
		// nothing.
		if (r.Width <= 0 || r.Height <= 0)
		{
			return; 
		} 
		bool isImage = img != null; 
		bool isString = str != null && str.Length > 0; 
		if (!isImage && !isString)
		{
			return; 
		} 
		// The image is drawn into the full area first; the text area is then shrunk by
		// GetTextRectangle so the text does not overlap the image.
		if (isImage)
		{
			RenderImage(s, g, r, img); 
		} 
		if (isImage)
		{
			if (isString)
			{
				r = GetTextRectangle(s, r, img); 
			} 
		} 
		if (isString)
		{
			RenderString(s, g, r, str); 
		} 
	} 
	public virtual void RenderImage(Style s, System.Drawing.Graphics g, Rectangle r, Image img)
	{
		AlignImageEnum ai = (AlignImageEnum) s.GetAttribute(StyleAttributesEnum.AlignImage); 
		switch (ai)
		{
			case AlignImageEnum.Hide:
				break; 
			case AlignImageEnum.Stretch: {
				C1.Win.C1ChartBase.CFGraphics.DrawImage(g, img, r); 
				break; 
			}
			// Covers every other placement, including Tile. Scale draws resized; the rest copy a
			// region of imgr's size from the image's top-left corner at pixel scale, so an image
			// larger than the area is cropped rather than shrunk.
			default: {
				Rectangle imgr = GetImageRectangle(s, r, img); 
				if (imgr.Width > 0 && imgr.Height > 0)
				{
					if (ai == AlignImageEnum.Scale)
					{
						C1.Win.C1ChartBase.CFGraphics.DrawImage(g, img, imgr); 
					}
					else
					{
						Rectangle src = new Rectangle(0, 0, imgr.Width, imgr.Height); 
						g.DrawImage(img, imgr, src, GraphicsUnit.Pixel); 
					} 
				} 
				break; 
			}
		} 
	} 
	public virtual void RenderString(Style s, System.Drawing.Graphics g, Rectangle r, string str)
	{
		if (str.Length == 0 || r.Width <= 0 || r.Height <= 0)
		{
			return; 
		} 
		Font f = (Font) s.GetAttribute(StyleAttributesEnum.Font); 
		Brush b = (Brush) s.GetAttribute(StyleAttributesEnum.ForeColor); 
		UpdateStringFormat(s, str); 
		RotationEnum ro = (RotationEnum) s.GetAttribute(StyleAttributesEnum.Rotation); 
		float left = r.Left;
		float top = r.Top;
		SizeF wh = C1.Win.C1ChartBase.CFGraphics.MeasureString(g, str, f); 
		AlignHorzEnum halign = (AlignHorzEnum) s.GetAttribute(StyleAttributesEnum.AlignHorz); 
		AlignVertEnum valign = (AlignVertEnum) s.GetAttribute(StyleAttributesEnum.AlignVert); 
		// General is treated like Center here, and Near keeps r.Left. For example, r.Left 10,
		// width 100 and text width 40 give left 40. Text wider than r gives a left edge before
		// r.Left.
		switch (halign)
		{
			case AlignHorzEnum.General:
			case AlignHorzEnum.Center: {
				left = r.Left + (r.Width - wh.Width) / 2;
				break; 
			}

			case AlignHorzEnum.Far: {
				left = r.Left + r.Width - wh.Width; 
				break; 
			}
		} 
		// Top and any other value keep r.Top.
		switch (valign)
		{
			case AlignVertEnum.Center: {
				top = r.Top + (r.Height - wh.Height) / 2;
				break; 
			}

			case AlignVertEnum.Bottom: {
				top = r.Top + r.Height - wh.Height; 
				break; 
			}
		} 
		g.DrawString(str, f, b, left, top);
	} 
	protected virtual string CreateUniqueName()
	{
		// Counts up from 1 and takes the first unused name: with Style1 and Style3 present, this
		// returns Style2.
		int idx = 0;
		string s = null; 
		do 
		{ 
			idx++;
			s = "Style" + idx.ToString();
		}
		while (HasStyle(s)); 
		return s;
	} 
	protected virtual Rectangle GetImageRectangle(Style s, Rectangle r, Image img)
	{
		AlignImageEnum ai = (AlignImageEnum) s.GetAttribute(StyleAttributesEnum.AlignImage); 
		switch (ai)
		{
			// These placements use the whole area, so no positioning is done.
			case AlignImageEnum.Hide:
			case AlignImageEnum.Stretch:
			case AlignImageEnum.Tile:
				return r;
		} 
		// The image area is clamped to r, so vdif and hdif are never negative when r has
		// non-negative size.
		Rectangle b = r; 
		Size imgSize = img.Size; 
		if (imgSize.Width < b.Width)
		{
			b.Width = imgSize.Width; 
		} 
		if (imgSize.Height < b.Height)
		{
			b.Height = imgSize.Height; 
		} 
		int vdif = r.Height - b.Height; 
		int hdif = r.Width - b.Width; 
		switch (ai)
		{
			case AlignImageEnum.Left: {
				b.Offset(0, half(vdif)); 
				break; 
			}
			case AlignImageEnum.Top: {
				b.Offset(half(hdif), 0); 
				break; 
			}
			case AlignImageEnum.Right: {
				b.Offset(hdif, half(vdif)); 
				break; 
			}
			case AlignImageEnum.Bottom: {
				b.Offset(half(hdif), vdif); 
				break; 
			}
			case AlignImageEnum.Center: {
				b.Offset(half(hdif), half(vdif)); 
				break; 
			}
			// Fits the aspect ratio inside the clamped box, then centres it. For example, r 30x50
			// with a 40x40 image: the box is 30x40, 1200 is not greater than 1600, so the height
			// becomes 30 and the box is offset by (0,10). Images are never enlarged.
			case AlignImageEnum.Scale: {
				if (b.Width * imgSize.Height > b.Height * imgSize.Width)
				{
					b.Width = intDiv(b.Height * imgSize.Width, imgSize.Height); 
				}
				else
				{
					b.Height = intDiv(b.Width * imgSize.Height, imgSize.Width); 
				} 
				vdif = r.Height - b.Height; 
				hdif = r.Width - b.Width; 
				b.Offset(half(hdif), half(vdif)); 
				break; 
			}
		} 
		return b; 
	} 
	/// <summary>
	/// Uses the full image size plus spacing, not the clamped image rectangle. Left moves and
	/// narrows the text area, Right only narrows it, and Top and Bottom do the same vertically.
	/// Center, Scale and Hide leave the text over the whole area.
	/// </summary>
	protected virtual Rectangle GetTextRectangle(Style s, Rectangle r, Image img)
	{
		AlignImageEnum ai = (AlignImageEnum) s.GetAttribute(StyleAttributesEnum.AlignImage); 
		if (ai == AlignImageEnum.Stretch || ai == AlignImageEnum.Tile)
		{
			return r; 
		} 
		int sp = (int) s.GetAttribute(StyleAttributesEnum.Spacing); 
		int wadj = img.Width + sp; 
		int hadj = img.Height + sp; 
		switch (ai)
		{
			case AlignImageEnum.Left: {
				r.X += wadj; 
				r.Width -= wadj; 
				break; 
			}
			case AlignImageEnum.Top: {
				r.Y += hadj; 
				r.Height -= hadj; 
				break; 
			}
			case AlignImageEnum.Right: {
				r.Width -= wadj; 
				break; 
			}
			case AlignImageEnum.Bottom: {
				r.Height -= hadj; 
				break; 
			}
		} 
		return r; 
	} 
	private C1.Win.C1ChartBase.StringAlignment flipAlignment(C1.Win.C1ChartBase.StringAlignment sa)
	{
		// Swaps Near and Far; Center and any other value pass through unchanged.
		if (sa == C1.Win.C1ChartBase.StringAlignment.Near)
		{
			sa = C1.Win.C1ChartBase.StringAlignment.Far; 
		}
		else if (sa == C1.Win.C1ChartBase.StringAlignment.Far)
		{
			sa = C1.Win.C1ChartBase.StringAlignment.Near; 
		} 
		return sa; 
	} 
	protected virtual void UpdateStringFormat(Style s, string str)
	{
	} 
	internal C1.Win.C1ChartBase.StringAlignment _getGeneralAlignment(string s)
	{
		try
		{
			Convert.ToDouble(s);
			return (C1.Win.C1ChartBase.StringAlignment.Far); 
		}
		catch (FormatException)
		{ 
		} 
		try
		{
			decimal.Parse(s);
			return (C1.Win.C1ChartBase.StringAlignment.Far); 
		}
		catch (FormatException)
		{ 
		} 
		return (C1.Win.C1ChartBase.StringAlignment.Near); 
	} 
	protected virtual C1.Win.C1ChartBase.StringAlignment GetGeneralAlignment(string s)
	{
		return _getGeneralAlignment(s);
	} 
	protected virtual C1.Win.C1ChartBase.StringAlignment GetGeneralAlignment(Style s, string str)
	{
		C1.Win.C1ChartBase.StringAlignment sa = _getGeneralAlignment(str);
		RotationEnum ro = (RotationEnum) s.GetAttribute(StyleAttributesEnum.Rotation); 
		// At 90 or 270 degrees the text's reading direction runs across the other axis, so Near
		// and Far are swapped.
		if (ro == RotationEnum.Rotate90 || ro == RotationEnum.Rotate270)
		{
			sa = flipAlignment(sa); 
		} 
		return sa;
	} 
	/// <summary>
	/// Shrinks r by each margin. For example, (10,10,100,50) with left 2, top 3, right 4 and bottom
	/// 5 becomes (12,13,94,42). Large margins can leave a negative width or height, which
	/// RenderContent and RenderString treat as nothing to draw.
	/// </summary>
	internal static Rectangle InnerRect(Rectangle r, Margins m)
	{
		r.X += m.Left;
		r.Y += m.Top;
		r.Width -= (m.Left + m.Right);
		r.Height -= (m.Top + m.Bottom);
		return r;
	} 
	public void Dump()
	{
		System.Console.WriteLine("=============================================");
		// The count printed excludes the base style, which is printed separately below.
		System.Console.WriteLine("Style Context with {0} styles", m_Styles.Count);
		System.Console.WriteLine("=============================================");
		GetBaseStyle().Dump();
		System.Console.WriteLine("=============================================");
		foreach (Style s in GetStyles())
		{
			s.Dump();
		} 
		System.Console.WriteLine("=============================================\n\n");
	} 
} 

} 
