/*
 * Draws one marker per call, centred on a point in a square of actualSize pixels. Filled shapes
 * use the brush and then the optional outline pen; open shapes and line shapes use a pen of the
 * same colour. Triangles and diamonds are built as polygons on a circle of half the size and drawn
 * after the switch, while the other shapes draw and return at once. Dispose frees the brush and
 * pen made here but not the outline, which the caller passed in.
 */
using System;
using System.Drawing;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Draws the symbol of a series (shape, colour and size in pixels) centred on a point.
	/// </summary>
	public class baseSymbolDraw : IDisposable
	{
		private C1.Win.C1ChartBase.SymbolShapeEnum m_shape;
		private SolidBrush m_brush;
		private Pen m_pen;
		private Pen m_outline;
		private int m_size;

		public baseSymbolDraw(C1.Win.C1ChartBase.SymbolShapeEnum shape, Color color, int size)
			: this(shape, color, size, null)
		{
		}

		public baseSymbolDraw(C1.Win.C1ChartBase.SymbolShapeEnum shape, Color color, int size, Pen outline)
		{
			m_shape = shape;
			m_brush = new SolidBrush(color);
			m_pen = new Pen(color);
			m_outline = outline;
			m_size = size;
		}

		public int Size
		{
			get { return m_size; }
			set { m_size = value; }
		}

		/// <summary>
		/// The size in pixels the symbol is drawn with (at least 1).
		/// </summary>
		public int actualSize
		{
			// Clamped so a zero or negative Size still gives a one-pixel symbol rather than an
			// empty rectangle.
			get { return m_size < 1 ? 1 : m_size; }
		}

		/// <summary>
		/// Vertices at the given angles in degrees, counterclockwise from east; Y is subtracted
		/// because screen Y grows downwards, so 90 is straight up. E.g. centre (10, 10), radius 4
		/// and angle 90 give (10, 6).
		/// </summary>
		private PointF[] polygon(PointF c, float r, double[] angles)
		{
			PointF[] pts = new PointF[angles.Length];
			for (int i = 0; i < angles.Length; i++)
			{
				double a = angles[i] * Math.PI / 180.0;
				pts[i] = new PointF(c.X + (float)(r * Math.Cos(a)), c.Y - (float)(r * Math.Sin(a)));
			}
			return pts;
		}

		public void Draw(Graphics g, PointF c)
		{
			float s = actualSize;
			float h = s / 2f;
			RectangleF r = new RectangleF(c.X - h, c.Y - h, s, s);
			PointF[] poly = null;
			bool fill = true;
			switch (m_shape)
			{
				case C1.Win.C1ChartBase.SymbolShapeEnum.None:
					return;
				case C1.Win.C1ChartBase.SymbolShapeEnum.Dot:
					g.FillEllipse(m_brush, r);
					if (m_outline != null)
						g.DrawEllipse(m_outline, r);
					return;
				case C1.Win.C1ChartBase.SymbolShapeEnum.Circle:
					g.DrawEllipse(m_pen, r);
					return;
				case C1.Win.C1ChartBase.SymbolShapeEnum.Box:
					g.FillRectangle(m_brush, r);
					if (m_outline != null)
						g.DrawRectangle(m_outline, r.X, r.Y, r.Width, r.Height);
					return;
				case C1.Win.C1ChartBase.SymbolShapeEnum.Square:
					g.DrawRectangle(m_pen, r.X, r.Y, r.Width, r.Height);
					return;
				case C1.Win.C1ChartBase.SymbolShapeEnum.Star:
					g.DrawLine(m_pen, c.X - h, c.Y, c.X + h, c.Y);
					g.DrawLine(m_pen, c.X, c.Y - h, c.X, c.Y + h);
					// Each diagonal end lies 0.7 * h along both axes, about 0.99 * h from the
					// centre, so the diagonals reach about as far as the straight arms.
					g.DrawLine(m_pen, c.X - h * 0.7f, c.Y - h * 0.7f, c.X + h * 0.7f, c.Y + h * 0.7f);
					g.DrawLine(m_pen, c.X - h * 0.7f, c.Y + h * 0.7f, c.X + h * 0.7f, c.Y - h * 0.7f);
					return;
				case C1.Win.C1ChartBase.SymbolShapeEnum.Cross:
					g.DrawLine(m_pen, c.X - h, c.Y - h, c.X + h, c.Y + h);
					g.DrawLine(m_pen, c.X - h, c.Y + h, c.X + h, c.Y - h);
					return;
				case C1.Win.C1ChartBase.SymbolShapeEnum.Tri:
					// Vertices 120 degrees apart with one at 90, so the apex points up; the
					// inverted triangle starts at 270 and points down.
					poly = polygon(c, h, new double[] { 90, 210, 330 });
					break;
				case C1.Win.C1ChartBase.SymbolShapeEnum.OpenTri:
					poly = polygon(c, h, new double[] { 90, 210, 330 });
					fill = false;
					break;
				case C1.Win.C1ChartBase.SymbolShapeEnum.InvertedTri:
					poly = polygon(c, h, new double[] { 270, 30, 150 });
					break;
				case C1.Win.C1ChartBase.SymbolShapeEnum.Diamond:
					poly = polygon(c, h, new double[] { 0, 90, 180, 270 });
					break;
				case C1.Win.C1ChartBase.SymbolShapeEnum.OpenDiamond:
					poly = polygon(c, h, new double[] { 0, 90, 180, 270 });
					fill = false;
					break;
			}
			if (poly == null)
				return;
			if (fill)
			{
				g.FillPolygon(m_brush, poly);
				if (m_outline != null)
					g.DrawPolygon(m_outline, poly);
			}
			else
				g.DrawPolygon(m_pen, poly);
		}

		public void Dispose()
		{
			m_brush.Dispose();
			m_pen.Dispose();
		}
	}
}
