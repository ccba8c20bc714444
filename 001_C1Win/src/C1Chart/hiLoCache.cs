/*
 * Adapts the xy plot cache to high-low series, whose extended point data hold an X value followed
 * by two span ends, and possibly further values. Each point is handled as a span between those two
 * ends at its X: the representative point is the span's midpoint, the hit rectangle covers the
 * span in pixels, and nearest-point search measures distance to the span. Scaling, inversion and
 * plot ranges come from the inherited xyCache state, so setScaling must have run first.
 */
using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	internal class hiLoCache : xyCache
	{
		#region public methods

		internal hiLoCache(ChartPlot plotarea, ChartGroup group): base(plotarea, group)
		{
		}
		/// <summary>
		/// A point counts only when X and both span ends are not holes. Its Y is their average, so
		/// pd = [3, 10, 4] gives (3, 7); otherwise nopointd is returned.
		/// </summary>
		public override PointD getChartDataPoint(int seriesIndex, int pointIndex)
		{
			PointD p = nopointd;
			ChartDataSeries s = getChartSeries(seriesIndex);
			if (isDisplayedSeries(s))
			{
				double[] pd = s.getExtendedPointData(pointIndex);
				if (!s.IsHole(pd[0]) && !s.IsHole(pd[1]) && !s.IsHole(pd[2]))
				{
					p.X = pd[0];
					p.Y = 0.5 * (pd[1] + pd[2]);
				}
			}
			return p;
		}

		public override Rectangle getRectFromDataIndex(int seriesIndex, int pointIndex)
		{
			Rectangle r = Rectangle.Empty;
			ChartDataSeries s = getChartSeries(seriesIndex);
			if (isDisplayedSeries(s))
			{
				double[] pd = s.getExtendedPointData(pointIndex);
				if (!s.IsHole(pd[0]) && !s.IsHole(pd[1]) && !s.IsHole(pd[2]))
				{
					// The width across the span starts at the line thickness. With more than three
					// values per point it becomes the symbol size, or for HiLoOpenClose the
					// thickness plus one symbol size on each side.
					int plen = pd.Length;
					int l = s.LineStyle.m_thickness;
					if (plen > 3)
					{
						if (m_group.ChartType.Equals(Chart2DTypeEnum.HiLoOpenClose))
							l += 2 * s.SymbolStyle.Size;
						else
							l = s.SymbolStyle.Size;
					}
					// dx is the extent along the span and dy the extent across it; when inverted
					// the span runs along pixel X. Example, not inverted: pd = [2, 10, 6],
					// m_yscale = -5, m_ytrans = 100, m_xscale = 20, m_xtrans = 10 and thickness 1
					// give dx = 20, cx = 50, cy = 60, so the rectangle starts at asInt(49.5), 50
					// and is 1 wide and 20 high.
					double dx, dy, cx, cy;
					if (m_inverted)
					{
						dx = l;
						dy = Math.Round(Math.Abs((pd[1] - pd[2]) * m_xscale));
						cy = pd[0] * m_yscale + m_ytrans;
						cx = 0.5 * (pd[1] + pd[2]) * m_xscale + m_xtrans;
					}
					else
					{
						dx = Math.Round(Math.Abs((pd[1] - pd[2]) * m_yscale));
						dy = l;
						cx = pd[0] * m_xscale + m_xtrans;
						cy = 0.5 * (pd[1] + pd[2]) * m_yscale + m_ytrans;
					}
					r = new System.Drawing.Rectangle(
						asInt(cx - dy / 2), asInt(cy - dx / 2),
						asInt(dy), asInt(dx));
				}
			}
			return r;
		}


		/// <summary>
		/// Scans every displayed, non-hole point whose span overlaps the plot range, and the
		/// strictly-smaller test keeps the first of equally near points. XandYCoord measures pixel
		/// distance to the span segment; XCoord and YCoord measure in data units and are converted
		/// to pixels afterwards.
		/// </summary>
		public override bool getNearestDataPoint(int x, int y, CoordinateFocusEnum focus, out int seriesIndex, out int pointIndex, out int distance)
		{
			bool res = false;
			seriesIndex = -1;
			pointIndex = -1;

			double minDistance = double.MaxValue;
			double dist = 0;

			distance = -1;
			PointD pdw = getDataCoordFromCoord(x, y);
			int nSeries = _seriesList.Count;
			for (int i = 0; i < nSeries; i++)
			{
				ChartDataSeries s = _seriesList[i];
				if (isDisplayedSeries(s))
				{
					int l = s.m_cpdata.Count;
					for (int j = 0; j < l; j++)
					{
						double[] pdex = s.getExtendedPointData(j);
						if ((!s.IsHole(pdex[0])) && !(s.IsHole(pdex[1])) && !(s.IsHole(pdex[2])))
						{
							if (inPlotRange(pdex[0], pdex[1], pdex[2]))
							{
								switch (focus)
								{
								case CoordinateFocusEnum.XandYCoord:
									if (m_inverted)
									{
										pdex[0] = pdex[0]*m_yscale + m_ytrans;
										pdex[1] = pdex[1]*m_xscale + m_xtrans;
										pdex[2] = pdex[2]*m_xscale + m_xtrans;
										dist = minDistanceToSegment(pdex[1], pdex[0], pdex[2], pdex[0], x, y);
									}
									else
									{
										pdex[0] = pdex[0]*m_xscale + m_xtrans;
										pdex[1] = pdex[1]*m_yscale + m_ytrans;
										pdex[2] = pdex[2]*m_yscale + m_ytrans;
										dist = minDistanceToSegment(pdex[0], pdex[1], pdex[0], pdex[2], x, y);
									}
									break;
								case CoordinateFocusEnum.XCoord:
									dist = Math.Abs(pdex[0] - pdw.X);
									break;
								case CoordinateFocusEnum.YCoord:
									// A cursor Y between the span ends, in either order, gives
									// distance 0; otherwise the nearer end counts.
									if (pdex[2] <= pdw.Y && pdw.Y <= pdex[1] ||
										pdex[1] <= pdw.Y && pdw.Y <= pdex[2])
									{
										dist = 0;
									}
									else
									{
										double tmp = Math.Abs(pdex[1] - pdw.Y);
										dist = Math.Abs(pdex[2] - pdw.Y);
										if (tmp < dist)
										{
											dist = tmp;
										}
									}
									break;
								}
								if (dist < minDistance)
								{
									seriesIndex = i;
									pointIndex = j;
									minDistance = dist;
									res = true;
								}
							}
						}
					}
				}
			}
			if (res)
			{
				switch (focus)
				{
				// Inverted plots map data X through m_yscale, so the scales swap here as well.
				case CoordinateFocusEnum.XCoord:
					if(m_inverted)
						minDistance = Math.Abs(m_yscale * minDistance);
					else
						minDistance = Math.Abs(m_xscale * minDistance);
					break;
				case CoordinateFocusEnum.YCoord:
					if(m_inverted)
						minDistance = Math.Abs(m_xscale * minDistance);
					else
						minDistance = Math.Abs(m_yscale * minDistance);
					break;
				case CoordinateFocusEnum.XandYCoord:
					break;
				}
				distance = (int)Math.Round(minDistance);
			}
			return res;
		}

		#endregion
	}
}
