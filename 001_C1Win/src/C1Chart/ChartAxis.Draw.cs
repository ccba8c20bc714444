/*
 * Draws a Cartesian axis. It first sets the rectangle of the axis line from the compass side, then
 * paints the minor and major grid lines across the plot, the minor ticks, and the major ticks with
 * their annotations, and it redraws the axis line last. Every value becomes a pixel position
 * through valuePosition, so the grid, the ticks and the labels share one mapping. When grid
 * spacing follows the ticks, drawGrid writes the spacing it used back into the grid style.
 */
using System;
using System.Drawing;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	internal partial class ChartAxis
	{
		#region method "DrawCartesianAxis"
		/// <summary>
		/// Uses the logarithmic mapping when m_log is set and the linear one otherwise.
		/// </summary>
		private int valuePosition(double val)
		{
			if (m_log)
				return getValuePositionLog(val, 0.0);
			return getValuePosition(val);
		}

		/// <summary>
		/// The axis line on the side facing the plot, the grid lines across the plot,
		/// the minor and major ticks and the annotations of the major ticks.
		/// </summary>
		private void DrawCartesianAxis(Graphics g, Rectangle r)
		{
			int t = m_thickness;
			switch (m_compass)
			{
				case C1.Win.C1ChartBase.CompassEnum.North:
					// The line lies along the edge of the axis area that faces the plot, widened
					// by t on each side plus one pixel. For example, a North axis at location
					// (10,20) with size 100x30 and t=2 gets the rectangle (8,48,105,2).
					m_axisRect = new Rectangle(m_location.X - t, m_location.Y + m_size.Height - t, m_size.Width + 1 + 2 * t, t);
					break;
				case C1.Win.C1ChartBase.CompassEnum.South:
					m_axisRect = new Rectangle(m_location.X - t, m_location.Y, m_size.Width + 1 + 2 * t, t);
					break;
				case C1.Win.C1ChartBase.CompassEnum.East:
					// An East axis has its line along its left edge and a West axis along its
					// right edge, each t wide.
					m_axisRect = new Rectangle(m_location.X, m_location.Y, t, m_size.Height + 1);
					break;
				case C1.Win.C1ChartBase.CompassEnum.West:
					m_axisRect = new Rectangle(m_location.X + m_size.Width - t, m_location.Y, t, m_size.Height + 1);
					break;
			}
			bool vertical = isVertical;
			double[] majorVals = getMajorTickValues();
			double[] minorVals = getMinorTickValues();

			// grid lines, minor first
			drawGrid(g, m_gridMinor, minorVals, false);
			drawGrid(g, m_gridMajor, majorVals, true);

			SolidBrush brush = new SolidBrush(Style.ForeColor);
			// minor ticks, where no major one is
			if (m_tickMinor != TickMarksEnum.None && minorVals != null)
			{
				foreach (double val in minorVals)
				{
					// Skips values outside [m_min, m_max] and any minor value exactly equal to a
					// major one, so a major tick is never overdrawn by a minor tick.
					if (val < m_min || val > m_max || (majorVals != null && Array.IndexOf(majorVals, val) >= 0))
						continue;
					g.FillRectangle(brush, placeTick(getTickRect(false, false, m_axisRect), valuePosition(val), vertical));
				}
			}
			// major ticks and their annotations (one that would overlap the last one drawn is left out)
			RectangleF lastLabel = RectangleF.Empty;
			if (majorVals != null)
			{
				for (int i = 0; i < majorVals.Length; i++)
				{
					double val = majorVals[i];
					if (val < m_min || val > m_max)
						continue;
					int pos = valuePosition(val);
					if (m_tickMajor != TickMarksEnum.None)
						g.FillRectangle(brush, placeTick(getTickRect(true, false, m_axisRect), pos, vertical));
					// With ValueLabels, the label is picked by the index i in the major array,
					// counting out-of-range values as well, not by the value itself.
					string s = m_annoMethod == AnnotationMethodEnum.ValueLabels ?
						m_valueLabels.getStringValue(i) : m_anno.getAnnoFormatString(val);
					Rectangle tickRect = placeTick(getTickRect(true, true, m_axisRect), pos, vertical);
					// With labels off, the major ticks are still drawn but no text is placed.
					if (m_tickLabels == TickLabelsEnum.None)
						continue;
					RectangleF label = MeasureAnnoText(g, s, tickRect);
					// Both this label and the stored one are inflated, so labels less than about 6
					// px apart horizontally or 2 px vertically count as overlapping. The check is
					// made only against the last label drawn.
					label.Inflate(3f, 1f);
					if (!lastLabel.IsEmpty && label.IntersectsWith(lastLabel))
						continue;
					DrawAnnoText(g, r, brush, s, tickRect);
					lastLabel = label;
				}
			}
			brush.Dispose();
			RedrawAxisLine(g);
		}

		/// <summary>
		/// Centres the tick rectangle on pos along the axis direction and leaves the other
		/// coordinate unchanged.
		/// </summary>
		private Rectangle placeTick(Rectangle tickRect, int pos, bool vertical)
		{
			if (vertical)
				tickRect.Y = pos - half(tickRect.Height);
			else
				tickRect.X = pos - half(tickRect.Width);
			return tickRect;
		}

		/// <summary>
		/// Grid lines across the plot at the tick values (AutoSpace) or Spacing apart.
		/// </summary>
		private void drawGrid(Graphics g, ChartGridStyle grid, double[] tickVals, bool isMajor)
		{
			// A hidden grid draws nothing and leaves m_spacing as it was.
			if (!grid.Visible)
				return;
			double[] vals = null;
			if (grid.AutoSpace)
			{
				vals = tickVals;
				// Stores the tick unit actually used, so Spacing then reports the effective
				// spacing of an auto-spaced grid.
				grid.m_spacing = isMajor ? UnitMajor : UnitMinor;
			}
			else if (grid.Spacing > 0)
				vals = getSpacedValues(grid.Spacing, isMajor);
			// A grid that is not auto-spaced and has a Spacing of zero or less draws no lines.
			if (vals == null)
				return;
			ChartPlot p = _area.PlotArea;
			View3D v = p.m_view3d;
			bool is3d = p.Is3DPlot;
			CFPen pen = grid._createCFPen(_chart.m_osBmp);
			foreach (double val in vals)
			{
				if (val < m_min || val > m_max)
					continue;
				int pos = valuePosition(val);
				Point p1, p2;
				// A vertical axis gets horizontal lines from the plot's left to its right edge,
				// and a horizontal axis gets vertical lines from top to bottom.
				if (isVertical)
				{
					p1 = new Point(p._left, pos);
					p2 = new Point(p._right, pos);
				}
				else
				{
					p1 = new Point(pos, p._top);
					p2 = new Point(pos, p._bottom);
				}
				// In 3D the line is offset by the view's X and Y depth deltas.
				if (is3d)
					Draw3DGridLine(g, pen, p1, p2, asInt(v.DeltaX), asInt(v.DeltaY));
				else
					CFGraphics.DrawLine(g, pen, p1, p2);
			}
			pen.Dispose();
		}
		#endregion
	}
}
