/*
 * Static helpers that pass drawing and measuring calls on to a System.Drawing Graphics, skipping
 * the call when there are too few points or the rectangle has no area. DrawLinesClippedByCircle
 * narrows the clip to a circle for one call and then puts the earlier clip back; ArcToPointsF
 * turns an arc into rounded integer points.
 */
namespace C1.Win.C1ChartBase
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// Graphics calls in the form the chart code makes them (compact framework style).
	/// </summary>
	public class CFGraphics
	{
		private CFGraphics()
		{
		}

		public static void DrawLine(Graphics g, Pen pen, Point p1, Point p2)
		{ g.DrawLine(pen, p1, p2); }

		public static void DrawLine(Graphics g, Pen pen, PointF p1, PointF p2)
		{ g.DrawLine(pen, p1, p2); }

		public static void DrawLine(Graphics g, Pen pen, int x1, int y1, int x2, int y2)
		{ g.DrawLine(pen, x1, y1, x2, y2); }

		public static void DrawLines(Graphics g, Pen pen, PointF[] pts)
		{
			// A single point makes no segment, so nothing is drawn.
			if ( pts.Length > 1 )
				g.DrawLines(pen, pts);
		}

		public static void DrawLinesClippedByCircle(Graphics g, Pen pen, PointF[] pts, Point center, int radius)
		{
			DrawLinesClippedByCircle(g, pen, pts, center, radius, false);
		}

		/// <summary>
		/// Draws the lines (closed when closed) inside the circle only.
		/// </summary>
		public static void DrawLinesClippedByCircle(Graphics g, Pen pen, PointF[] pts, Point center, int radius, bool closed)
		{
			if ( pts.Length < 2 )
				return;
			// Saved first so only this call is limited to the circle; it is set back once the
			// lines are drawn.
			Region old = g.Clip;
			// Width and height are 2 * radius + 1 so the box covers center - radius to center +
			// radius inclusive; e.g. radius 10 at (50, 50) gives the box from 40 to 60.
			Region circle = CreateEllipseRegion(new Rectangle(center.X - radius, center.Y - radius, 2 * radius + 1, 2 * radius + 1));
			// Intersect keeps any clip already in place, so the lines stay inside both it and the
			// circle.
			g.SetClip(circle, CombineMode.Intersect);
			if ( closed )
				g.DrawPolygon(pen, pts);
			else
				g.DrawLines(pen, pts);
			g.Clip = old;
			circle.Dispose();
		}

		public static void DrawPolygon(Graphics g, Pen pen, PointF[] pts)
		{
			if ( pts.Length > 1 )
				g.DrawPolygon(pen, pts);
		}

		public static void FillPolygon(Graphics g, Brush brush, PointF[] pts)
		{
			// A fill needs at least three points to enclose an area.
			if ( pts.Length > 2 )
				g.FillPolygon(brush, pts);
		}

		public static void DrawPie(Graphics g, Pen pen, Rectangle r, float start, float sweep)
		{
			if ( r.Width > 0 && r.Height > 0 )
				g.DrawPie(pen, r, start, sweep);
		}

		public static void DrawPie(Graphics g, Pen pen, RectangleF r, float start, float sweep)
		{
			if ( r.Width > 0 && r.Height > 0 )
				g.DrawPie(pen, r.X, r.Y, r.Width, r.Height, start, sweep);
		}

		public static void FillPie(Graphics g, Brush brush, Rectangle r, float start, float sweep)
		{
			if ( r.Width > 0 && r.Height > 0 )
				g.FillPie(brush, r, start, sweep);
		}

		public static void FillPie(Graphics g, Brush brush, float x, float y, float width, float height, float start, float sweep)
		{
			if ( width > 0 && height > 0 )
				g.FillPie(brush, x, y, width, height, start, sweep);
		}

		public static void DrawRectangle(Graphics g, Pen pen, int x, int y, int width, int height)
		{ g.DrawRectangle(pen, x, y, width, height); }

		public static void FillRectangle(Graphics g, Brush brush, int x, int y, int width, int height)
		{ g.FillRectangle(brush, x, y, width, height); }

		/// <summary>
		/// Points of the arc of the given radius around center, from start over sweep degrees (clockwise from east).
		/// </summary>
		public static Point[] ArcToPointsF(Point center, float radius, float start, float sweep)
		{
			// One step per 5 degrees, rounded up and at least one; e.g. a sweep of 92 gives 19
			// steps and 20 points, both ends included.
			int n = (int)Math.Ceiling(Math.Abs(sweep) / 5.0);
			if ( n < 1 ) n = 1;
			Point[] pts = new Point[n + 1];
			for ( int i = 0; i <= n; i++ )
			{
				// Computing each angle from i / n puts the last point exactly at start + sweep; a
				// negative sweep walks the other way.
				double a = (start + sweep * i / n) * Math.PI / 180.0;
				// Y is added because screen Y grows downwards, so positive angles turn clockwise.
				pts[i] = new Point((int)Math.Round(center.X + radius * Math.Cos(a)), (int)Math.Round(center.Y + radius * Math.Sin(a)));
			}
			return pts;
		}

		public static Region CreateEllipseRegion(Rectangle r)
		{
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse(r);
			Region rg = new Region(path);
			// The caller owns the returned region and disposes it, as DrawLinesClippedByCircle
			// does.
			path.Dispose();
			return rg;
		}

		public static void DrawImage(Graphics g, Image img, Rectangle r)
		{ g.DrawImage(img, r); }

		public static SizeF MeasureString(Graphics g, string str, Font font)
		{ return g.MeasureString(str, font); }

		/// <summary>
		/// The size of str; when typographic, measured without the padding GDI+ adds around text.
		/// </summary>
		public static SizeF MeasureString(Graphics g, string str, Font font, bool typographic)
		{
			if ( !typographic )
				return g.MeasureString(str, font);
			return g.MeasureString(str, font, new PointF(0, 0), System.Drawing.StringFormat.GenericTypographic);
		}
	}
}
