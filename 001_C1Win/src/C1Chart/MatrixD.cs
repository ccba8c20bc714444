/*
 * Maps double points with a scale and a shift per axis, swapping the two results when inverted;
 * every array, point and rectangle method goes through transform, and Dispose frees nothing.
 */
using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Maps data values to pixels: x * xScale + xTrans and y * yScale + yTrans,
	/// the data x going up or down the screen when inverted.
	/// </summary>
	internal class MatrixD : IDisposable
	{
		private double m_xscale, m_yscale, m_xtrans, m_ytrans;
		private bool m_inverted;

		internal MatrixD(double xscale, double yscale, double xtrans, double ytrans, bool inverted)
		{
			m_xscale = xscale;
			m_yscale = yscale;
			m_xtrans = xtrans;
			m_ytrans = ytrans;
			m_inverted = inverted;
		}

		/// <summary>
		/// The swap comes after scaling, so the x factors still act on the data X; e.g. (2, 5) with
		/// scales 10, -1 and shifts 0, 100 gives (20, 95), or (95, 20) when inverted, so the data X
		/// then becomes the vertical pixel.
		/// </summary>
		private PointD transform(PointD p)
		{
			double x = p.X * m_xscale + m_xtrans;
			double y = p.Y * m_yscale + m_ytrans;
			if (m_inverted)
				return new PointD(y, x);
			return new PointD(x, y);
		}

		public void TransformPoints(PointD[] pts)
		{
			for (int i = 0; i < pts.Length; i++)
				pts[i] = transform(pts[i]);
		}

		public PointD[] TransformDPointsToDPoints(PointD[] pts)
		{
			PointD[] res = (PointD[])pts.Clone();
			TransformPoints(res);
			return res;
		}

		public PointF TransformDPointToFPoint(PointD p)
		{
			return transform(p).ToPointF();
		}

		public PointF[] TransformDPointsToFPoints(PointD[] pts)
		{
			PointF[] res = new PointF[pts.Length];
			for (int i = 0; i < pts.Length; i++)
				res[i] = transform(pts[i]).ToPointF();
			return res;
		}

		public RectangleD TransformRectangleD(RectangleD r)
		{
			PointD p1 = transform(new PointD(r.X, r.Y));
			PointD p2 = transform(new PointD(r.X + r.Width, r.Y + r.Height));
			// A negative scale or the swap can put the far corner first, so the result is rebuilt
			// from the smaller coordinates and absolute sizes.
			return new RectangleD(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Abs(p2.X - p1.X), Math.Abs(p2.Y - p1.Y));
		}

		public void Dispose()
		{
		}
	}
}
