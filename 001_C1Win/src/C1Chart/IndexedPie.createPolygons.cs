using System;
using System.Drawing;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	internal partial class IndexedPie
	{
		/// <summary>
		/// The faces a 3D slice shows under its top (r), depth deep: the rounded side where it faces
		/// the viewer (0..180 degrees, one piece per turn) and each cut face turned towards the viewer.
		/// Slots of hidden faces stay null.
		/// </summary>
		internal SortablePoly[] createPolygons(RectangleF r, float start, float sweep, float depth)
		{
			SortablePoly[] polys = new SortablePoly[4];
			float end = start + sweep;
			for (int turn = 0; turn < 2; turn++)
			{
				float a = Math.Max(start, turn * 360f), b = Math.Min(end, turn * 360f + 180f);
				if (b > a)
					polys[turn] = face(new PieCylindricSide(series, point, r, a, b - a, depth), dist);
			}
			if (sweep < 360f)
			{
				// the start face looks left of the way round, the end face right of it
				if (Math.Cos(start * baseChartUtils.toRadian) < 0)
					polys[2] = face(cutFace(r, start, depth), distSta);
				if (Math.Cos(end * baseChartUtils.toRadian) > 0)
					polys[3] = face(cutFace(r, end, depth), distEnd);
			}
			return polys;
		}

		// the face from the centre to the rim at angle, depth deep
		private IndexedPoly cutFace(RectangleF r, float angle, float depth)
		{
			PointF c = new PointF(r.X + r.Width / 2, r.Y + r.Height / 2);
			PointF p = calcArcPoint(r, angle % 360f);
			return new IndexedPoly(series, point, new PointF[] { c, p, new PointF(p.X, p.Y + depth), new PointF(c.X, c.Y + depth) });
		}

		private SortablePoly face(SortablePoly sp, double d)
		{
			sp.brush = brush;
			sp.pen = pen;
			sp.dist = d;
			return sp;
		}
	}
}
