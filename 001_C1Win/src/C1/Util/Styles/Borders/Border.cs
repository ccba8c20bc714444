/*
 * Describes a rectangle border by style, color and pen thickness, and derives from these one inset
 * width shared by GetInsets and InnerRect, so layout and drawing agree on the room a border takes.
 * Render draws one or two outlines inside a rectangle with a pen it creates and disposes on each
 * call. AnyBorder builds borders, and can keep the color and thickness of an existing one.
 */
namespace C1.Util.Styles.Borders
{
using System; 
using System.Drawing; 
using System.Drawing.Drawing2D; 

public enum BorderStyleEnum
{
	None, Solid, Double, Dashed
} 

/// <summary>
/// The border of a style: drawn on the edge of a rectangle, it takes its insets from it.
/// </summary>
public class Border
{
	public BorderStyleEnum BorderStyle = BorderStyleEnum.None; 
	public Color Color = Color.Transparent; 
	public int Thickness = 1; 
	public Border()
	{
	} 
	/// <summary>
	/// The inset on each side is 0 for None and three thicknesses for Double, which covers a line,
	/// a gap and a line. Every other style uses one thickness, so Double with Thickness 2 gives 6.
	/// </summary>
	private int width
	{
		get
		{
			switch (BorderStyle)
			{
				case BorderStyleEnum.None:
					return 0; 
				case BorderStyleEnum.Double:
					return 3 * Thickness; 
			} 
			return Thickness; 
		}
	} 
	public Margins GetInsets()
	{
		int w = width; 
		return new Margins(w, w, w, w); 
	} 
	public Rectangle InnerRect(Rectangle r)
	{
		int w = width; 
		r.Inflate(-w, -w); 
		return r; 
	} 
	public void Render(Graphics g, Rectangle r)
	{
		if (BorderStyle == BorderStyleEnum.None || Thickness <= 0 || r.Width <= 0 || r.Height <= 0)
		{
			return; 
		} 
		Pen p = new Pen(Color, Thickness); 
		if (BorderStyle == BorderStyleEnum.Dashed)
		{
			p.DashStyle = DashStyle.Dash; 
		} 
		int t = Thickness; 
		// A pen is centered on its path, so the rectangle moves in by half a thickness and shrinks
		// by one to keep the stroke inside r; t = 3 on (0,0,100,50) draws at (1,1,97,47).
		g.DrawRectangle(p, r.X + t / 2, r.Y + t / 2, r.Width - t, r.Height - t); 
		if (BorderStyle == BorderStyleEnum.Double)
		{
			// The inner line starts two thicknesses in, one thickness of gap after the outer line.
			r.Inflate(-2 * t, -2 * t); 
			g.DrawRectangle(p, r.X + t / 2, r.Y + t / 2, r.Width - t, r.Height - t); 
		} 
		p.Dispose(); 
	} 
} 

public class AnyBorder
{
	public static Border Create(BorderStyleEnum style, Color color, int thickness)
	{
		Border b = new Border(); 
		b.BorderStyle = style; 
		b.Color = color; 
		b.Thickness = thickness; 
		return b; 
	} 
	public static Border NewStyleFromOldStyle(BorderStyleEnum style, Border old)
	{
		if (old == null)
		{
			return Create(style, Color.Transparent, 1); 
		} 
		return Create(style, old.Color, old.Thickness); 
	} 
} 

} 
