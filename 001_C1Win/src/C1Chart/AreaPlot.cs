/*
 * Draws an area chart group in two passes. The first pass turns each shown series into lists of
 * points, stacked on the running totals of earlier series when the group is stacked. The second
 * pass fills and outlines one polygon per list, adding a shaded ribbon and a per-series offset in
 * 3D. Along the way it fills the group's plot cache with scaling, stacked points and, in 3D,
 * polygons. The clip is narrowed to the plot area and restored at the end.
 */
using System;
using System.Drawing;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Draws an Area chart group: each series filled down to the X axis (zero), or when stacked,
	/// down to the totals of the series before it.
	/// </summary>
	internal class AreaPlot : c1DataDraw
	{
		public AreaPlot(ChartPlot plotarea, ChartGroup group) : base(plotarea, group)
		{
		}

		public override void DrawData(Graphics g, Rectangle r)
		{
			// The cache is cleared before the visibility check, so a hidden plot area leaves the
			// group with no cache.
			m_group._plotCache = null;

			if (!m_plotarea.Visible)
				return;
			bool do3d = m_plotarea.m_view3d.Is3D && m_group.Use3D;

			Rectangle actarea = _chartarea.adjustedRect(m_plotarea._rect);
			actarea.Inflate(1, 1);
			Region oldclip = g.Clip;
			g.Clip = new Region(actarea);

			ChartData dat = m_group.ChartData;
			ChartAxis ax_x = _chartarea.AxisX;
			ChartAxis ax_y = (m_group.DrawingOrder == 0) ? _chartarea.AxisY : _chartarea.AxisY2;
			bool isXLog = ax_x.IsLogarithmic, isYLog = ax_y.IsLogarithmic;

			xyCache cache = new xyCache(m_plotarea, m_group);
			m_group._plotCache = cache;
			cache.setScaling(_inverted, ax_x.Scaling, ax_y.Scaling, ax_x.Translation, ax_y.Translation);
			MatrixD matrix = getNewMatrixD(ax_x.Scaling, ax_y.Scaling, ax_x.Translation, ax_y.Translation);

			// the areas stand on zero, or on the bottom of the plot when zero is outside it
			double ybase = isYLog ? Math.Log10(ax_y.Min) : baseChartUtils.AdjustToLimits(0.0, ax_y.Min, ax_y.Max);

			DataStacker stacker = m_group.Stacked ? new DataStacker() : null;
			int num_series = dat.SeriesList.Count;
			PointLists[] tops = new PointLists[num_series];
			PointD[][] bottoms = new PointD[num_series][];

			// the outline of each series' area
			for (int s = 0; s < num_series; s++)
			{
				ChartDataSeries ser = dat.SeriesList[s];
				// A skipped series leaves null in tops and is passed over when drawing.
				if (ser.PointData.Length == 0 ||
					(ser.Display != SeriesDisplayEnum.Show && ser.Display != SeriesDisplayEnum.ExcludeHoles))
					continue;
				PointD[] pdata = ser.PointData.CopyDataOutPD();
				if (isXLog || isYLog)
				{
					// Unstacked points are log-transformed at once. Stacked ones only get
					// LogPrepare here and are transformed after the stacker has added them to the
					// totals.
					if (stacker == null)
						pdata = LogTransform(pdata, dat.Hole, isXLog, isYLog);
					else
						pdata = LogPrepare(pdata, dat.Hole, isXLog, isYLog);
				}
				PointLists lists = new PointLists(dat.Hole, pdata);
				lists.ExcludeHoles = ser.Display == SeriesDisplayEnum.ExcludeHoles;
				lists.WithIndex = true;
				if (stacker != null)
				{
					lists.ZeroHolesEx = true;
					lists.makeLists();
					// Only the first list of the series is stacked. Points whose flag is set are
					// added to the cache, and the totals before this series become the bottom of
					// its area.
					stacker.StacksPoints(lists[0], false);
					pdata = stacker.PointDs;
					bool[] flags = stacker.getNewPntFlags();
					for (int i = 0; i < pdata.Length; i++)
						if (flags[i])
							cache.addStackedPoint(s, pdata[i]);
					bottoms[s] = stacker.PreviousPointDs;
					if (isXLog || isYLog)
					{
						pdata = LogTransform(pdata, dat.Hole, isXLog, isYLog);
						if (bottoms[s] != null)
							bottoms[s] = LogTransform(bottoms[s], dat.Hole, isXLog, isYLog);
					}
					lists = new PointLists(dat.Hole, pdata);
					lists.WithIndex = true;
				}
				lists.makeLists();
				tops[s] = lists;
			}

			Pen pen = new Pen(_outlineColor);
			SolidBrush brush = new SolidBrush(Color.Empty);
			float dx = 0, dy = 0, dsx = 0, dsy = 0;
			bool reverse = false;
			if (do3d)
			{
				// The 3D depth is split among the series that are not excluded; DeltaXG 30 with
				// three such series gives dx 10.
				int vis = 0;
				foreach (ChartDataSeries ser in dat.SeriesList)
					if (ser.Display != SeriesDisplayEnum.Exclude)
						++vis;
				View3D v = m_plotarea.m_view3d;
				dx = v.DeltaXG / vis;
				dy = v.DeltaYG / vis;
				dsx = v.DeltaXG * (v.Num3DGroups - m_plotarea.Pos3D);
				dsy = v.DeltaYG * (v.Num3DGroups - m_plotarea.Pos3D);
				reverse = isReverseDrawing(-dx, -dy);
				calculatePixelLimits(ax_x.Min, ax_y.Min, ax_x.Max, ax_y.Max, matrix);
				cache.polyList = new IndexedPolyList();
			}

			// from back to front: unstacked the first series is at the back, stacked the last
			int listinc = -1;
			for (int k = 0; k < num_series; k++)
			{
				// Stacked 3D charts draw the last series first, so listinc counts series in
				// drawing order rather than list order.
				int s = (m_group.Stacked && do3d) ? num_series - 1 - k : k;
				ChartDataSeries ser = dat.SeriesList[s];
				// listinc advances for every series not excluded, even one that is skipped below
				// for having no outline, so each keeps its depth slot.
				if (ser.Display != SeriesDisplayEnum.Exclude)
					++listinc;
				if (tops[s] == null)
					continue;
				brush.Color = ser.LineStyle.Color;
				// With outlining off, the pen takes the series color, so the outline matches the
				// fill.
				if (!_outline)
					pen.Color = ser.LineStyle.Color;
				float offx = 0, offy = 0;
				if (do3d)
				{
					// Each later series is offset by one slice less; dsx 60, dx 10 and listinc 2
					// give offx 40.
					offx = dsx - dx * listinc;
					offy = dsy - dy * listinc;
				}
				foreach (PointD[] top in tops[s])
				{
					if (top.Length == 0)
						continue;
					PointD[] poly = areaPolygon(top, bottoms[s], ybase);
					PointF[] pf = matrix.TransformDPointsToFPoints(poly);
					if (do3d)
					{
						PointF[] ribbon = matrix.TransformDPointsToFPoints(top);
						brush.Color = m_plotarea.m_view3d.ShadeColor(ser.LineStyle.Color, PlaneEnum.Horizontal);
						drawLines3D(g, brush, pen, ribbon, offx, offy, -dx, -dy, reverse, s, tops[s].getDataIndices(top), cache.polyList, false);
						brush.Color = ser.LineStyle.Color;
						// The filled face is shifted by the series offset plus the same -dx, -dy
						// step that drawLines3D was given for the ribbon.
						for (int i = 0; i < pf.Length; i++)
							pf[i] = new PointF(pf[i].X + offx - dx, pf[i].Y + offy - dy);
					}
					g.FillPolygon(brush, pf);
					g.DrawPolygon(pen, pf);
				}
			}
			if (do3d)
				cache.polyList.Reverse();
			pen.Dispose();
			brush.Dispose();
			matrix.Dispose();
			g.Clip = oldclip;
		}

		// the points of the top, then back along the bottom (the previous totals, or the base line)
		private PointD[] areaPolygon(PointD[] top, PointD[] bottom, double ybase)
		{
			// Without a bottom, two points drop from the last and first top points to ybase. For
			// example, (1,5),(2,7) with ybase 0 becomes (1,5),(2,7),(2,0),(1,0). The caller skips
			// empty tops, so top[n - 1] exists.
			int n = top.Length;
			if (bottom == null)
			{
				PointD[] poly = new PointD[n + 2];
				Array.Copy(top, poly, n);
				poly[n] = new PointD(top[n - 1].X, ybase);
				poly[n + 1] = new PointD(top[0].X, ybase);
				return poly;
			}
			PointD[] res = new PointD[n + bottom.Length];
			Array.Copy(top, res, n);
			// The bottom is appended in reverse, so the outline runs along the top and back along
			// the bottom without crossing.
			for (int i = 0; i < bottom.Length; i++)
				res[n + i] = bottom[bottom.Length - 1 - i];
			return res;
		}
	}
}
