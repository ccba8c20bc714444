using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// What a drawn pie group keeps: the pies' places, radii and slices.
	/// </summary>
	internal class pieCache : noCache
	{
		private RectangleF m_rect;
		private int m_rows, m_cols, m_series, m_pies;
		private int m_radius = 0;
		private double m_radiusX = 0, m_radiusY = 0;

		internal pieCache(ChartPlot plotarea, ChartGroup group, RectangleF rect, int rows, int cols, int series, int pies)
			: base(plotarea, group)
		{
			m_rect = rect;
			m_rows = rows;
			m_cols = cols;
			m_series = series;
			m_pies = pies;
		}

		internal void setRadius(int radius)
		{
			m_radius = radius;
		}

		internal void setRadiusXY(double rx, double ry)
		{
			m_radiusX = rx;
			m_radiusY = ry;
		}

		internal void setSlice(int series, int point, double cx, double cy, double start, double sweep)
		{
		}

		internal void setSlice3d(int point, SortablePolyList polys)
		{
		}

		// an angle in radians, moved to 0..2pi when positive
		internal double convertAngle(double angle, bool positive)
		{
			if (positive)
			{
				double full = 2 * Math.PI;
				angle %= full;
				if (angle < 0)
					angle += full;
			}
			return angle;
		}
	}
}
