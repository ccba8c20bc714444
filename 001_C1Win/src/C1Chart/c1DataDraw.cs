/*
 * Base class for the per-chart-type drawers of one chart group, holding that group and its plot
 * area; subclasses override DrawData, while shared code here paints alarm zones and maps data to
 * pixels. Alarm zones and drawn points go through a MatrixD built from the X and Y axis scaling
 * and translation, after log10 on any logarithmic axis. calculatePixelLimits stores the plot's
 * pixel bounds, which drawLines3D then uses to skip ribbon segments lying wholly left or right of
 * the plot. It must run before drawLines3D for that culling to take effect.
 */
using System;
using System.Drawing;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Base of the drawers of a chart group's data (one per chart type).
	/// </summary>
	internal abstract class c1DataDraw
	{
		internal ChartGroup m_group = null;
		internal ChartPlot m_plotarea = null;
		// pixel limits of the plot (set by calculatePixelLimits)
		private float m_pixLeft = float.MinValue, m_pixTop = float.MinValue;
		private float m_pixRight = float.MaxValue, m_pixBottom = float.MaxValue;

		internal c1DataDraw(ChartPlot plotarea, ChartGroup group)
		{
			m_plotarea = plotarea;
			m_group = group;
		}

		internal ChartArea _chartarea
		{
			get { return m_plotarea._chartarea; }
		}

		internal C1Chart _chart
		{
			get { return m_plotarea._chart; }
		}

		internal bool _inverted
		{
			get { return _chartarea.Inverted; }
		}

		internal bool _outline
		{
			get { return m_group.ShowOutline; }
		}

		internal Color _outlineColor
		{
			get { return m_plotarea.Style.ForeColor; }
		}

		public virtual void DrawData(Graphics g, Rectangle r)
		{
		}

		/// <summary>
		/// Paints the visible alarm zones of the plot area through the X and Y axes.
		/// </summary>
		public virtual void DrawAlarmZones(Graphics g, Rectangle r)
		{
			AlarmZonesCollection zones = m_plotarea.AlarmZones;
			if (zones.Count == 0)
				return;
			ChartAxis ax = _chartarea.AxisX, ay = _chartarea.AxisY;
			MatrixD m = getNewMatrixD(ax.Scaling, ay.Scaling, ax.Translation, ay.Translation);
			// The old clip is saved so zones reaching past the plot rectangle are cut at its edge;
			// it is put back once all zones are drawn.
			Region oldclip = g.Clip;
			g.SetClip(m_plotarea._rect);
			for (int i = 0; i < zones.Count; i++)
			{
				AlarmZone z = zones[i];
				if (!z.Visible)
					continue;
				RectangleD ext = z._extents;
				if (ax.IsLogarithmic)
				{
					// The far edge is taken from the raw X before X is replaced. For example, X=10
					// and Width=90 give Width=log10(100)=2, then X=1 and Width=2-1=1.
					ext.Width = Math.Log10(ext.X + ext.Width);
					ext.X = Math.Log10(ext.X);
					ext.Width -= ext.X;
				}
				if (ay.IsLogarithmic)
				{
					ext.Height = Math.Log10(ext.Y + ext.Height);
					ext.Y = Math.Log10(ext.Y);
					ext.Height -= ext.Y;
				}
				// The extents, now in axis units, map through the matrix to a pixel rectangle.
				Rectangle zr = m.TransformRectangleD(ext).ToRectangle();
				Brush b = z._getBrush();
				g.FillRectangle(b, zr);
				b.Dispose();
				Pen p = z._getPen();
				if (p != null)
				{
					g.DrawRectangle(p, zr);
					p.Dispose();
				}
			}
			g.Clip = oldclip;
			m.Dispose();
		}

		#region transformations
		internal MatrixD getNewMatrixD(double xscale, double yscale, double xtrans, double ytrans)
		{
			return getNewMatrixD(xscale, yscale, xtrans, ytrans, _inverted);
		}

		internal MatrixD getNewMatrixD(double xscale, double yscale, double xtrans, double ytrans, bool inverted)
		{
			return new MatrixD(xscale, yscale, xtrans, ytrans, inverted);
		}

		// log10 of the values of a log axis; values not above zero become holes
		internal PointD[] LogTransform(PointD[] pts, double hole, bool xlog, bool ylog)
		{
			PointD[] res = new PointD[pts.Length];
			for (int i = 0; i < pts.Length; i++)
			{
				PointD p = pts[i];
				// A value already equal to the hole is left as it is; values at or below zero have
				// no log and become holes.
				if (xlog && p.X != hole)
					p.X = p.X > 0.0 ? Math.Log10(p.X) : hole;
				if (ylog && p.Y != hole)
					p.Y = p.Y > 0.0 ? Math.Log10(p.Y) : hole;
				res[i] = p;
			}
			return res;
		}

		// values a log axis cannot show become holes (before stacking)
		internal PointD[] LogPrepare(PointD[] pts, double hole, bool xlog, bool ylog)
		{
			PointD[] res = new PointD[pts.Length];
			for (int i = 0; i < pts.Length; i++)
			{
				PointD p = pts[i];
				// Only unplottable values are marked here, and no log is taken, so stacking later
				// sums the raw values.
				if (xlog && p.X <= 0.0)
					p.X = hole;
				if (ylog && p.Y <= 0.0)
					p.Y = hole;
				res[i] = p;
			}
			return res;
		}

		internal void calculatePixelLimits(double xMin, double yMin, double xMax, double yMax, MatrixD matrix)
		{
			PointF p1 = matrix.TransformDPointToFPoint(new PointD(xMin, yMin));
			PointF p2 = matrix.TransformDPointToFPoint(new PointD(xMax, yMax));
			// The two corners can map in either order when the matrix flips or inverts an axis, so
			// min and max put the bounds in order.
			m_pixLeft = Math.Min(p1.X, p2.X);
			m_pixRight = Math.Max(p1.X, p2.X);
			m_pixTop = Math.Min(p1.Y, p2.Y);
			m_pixBottom = Math.Max(p1.Y, p2.Y);
		}

		// whether 3D ribbons going (dx, dy) deep must be drawn from the last point back
		internal bool isReverseDrawing(float dx, float dy)
		{
			// With the chart inverted the axes swap, so the vertical depth decides the drawing
			// order.
			if (_inverted)
				return dy < 0;
			return dx < 0;
		}
		#endregion

		#region 3D lines
		/// <summary>
		/// Draws a line as a ribbon (dx, dy) deep, moved by (offx, offy): one face per segment,
		/// each kept in polys for hit testing.
		/// </summary>
		internal void drawLines3D(Graphics g, SolidBrush brush, Pen pen, PointF[] pts, float offx, float offy,
			float dx, float dy, bool reverse, int series, int[] indices, IndexedPolyList polys, bool close)
		{
			int n = pts.Length;
			for (int k = 0; k < n - 1; k++)
			{
				// In reverse the segments are walked from last to first; with n=4, i takes 2, 1,
				// 0.
				int i = reverse ? n - 2 - k : k;
				PointF a = new PointF(pts[i].X + offx, pts[i].Y + offy);
				PointF b = new PointF(pts[i + 1].X + offx, pts[i + 1].Y + offy);
				// A segment wholly left or right of the plot limits, shifted by offx like the
				// points, is skipped.
				if (Math.Max(a.X, b.X) < m_pixLeft + offx || Math.Min(a.X, b.X) > m_pixRight + offx)
					continue;
				PointF[] face = new PointF[] { a, b, new PointF(b.X + dx, b.Y + dy), new PointF(a.X + dx, a.Y + dy) };
				// Maps the segment to its data point index when indices covers i; otherwise i
				// itself is used.
				int point = indices != null && i < indices.Length ? indices[i] : i;
				IndexedPoly ip = new IndexedPoly(series, point, face);
				ip.brush = brush;
				ip.pen = pen;
				ip.Draw(g);
				// Clearing the brush and pen after drawing means the poly kept for hit testing
				// holds no reference to them.
				ip.brush = null;
				ip.pen = null;
				if (polys != null)
					polys.Add(ip);
			}
			// A closed line gets one more face from the last point back to the first, recorded
			// under point index n-1.
			if (close && n > 1)
			{
				PointF a = new PointF(pts[0].X + offx, pts[0].Y + offy);
				PointF b = new PointF(pts[n - 1].X + offx, pts[n - 1].Y + offy);
				PointF[] face = new PointF[] { a, b, new PointF(b.X + dx, b.Y + dy), new PointF(a.X + dx, a.Y + dy) };
				IndexedPoly ip = new IndexedPoly(series, n - 1, face);
				ip.brush = brush;
				ip.pen = pen;
				ip.Draw(g);
				ip.brush = null;
				ip.pen = null;
				if (polys != null)
					polys.Add(ip);
			}
		}
		#endregion

		#region helpers
		internal int intDiv(int num, int dvr)
		{
			return baseChartUtils.IntDiv(num, dvr);
		}
		internal int half(int num)
		{
			return baseChartUtils.Half(num);
		}
		internal int asInt(double fval)
		{
			return baseChartUtils.AsInt(fval);
		}
		internal RectangleF asRectF(Rectangle r)
		{
			return new RectangleF(r.X, r.Y, r.Width, r.Height);
		}
		#endregion
	}
}
