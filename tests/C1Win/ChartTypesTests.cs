/*
 * Checks drawing for each 2D chart type: where bar, area, bubble, high-low and candle charts put
 * their points, how candles are filled, stacking, the widths of clustered bars, bubble sizes, 3D
 * extrusion and alarm zones. Chart() fills Y, Y1, Y2 and Y3 of each series from the arrays given,
 * in that order, with red then blue dots of size 11. PointOf and Pixel map an index or a data
 * value to a pixel, and ColourNear looks one pixel to either side on the same row.
 */
using System;
using System.Drawing;
using C1.Win.C1Chart;
using Xunit;

namespace C1Win.Tests
{
	public class ChartTypesTests
	{
		static readonly Color[] colours = { Color.Red, Color.Blue };

		// a chart of the type, one series per entry: its Y, Y1, Y2, Y3 at X = 1, 2, 3 ...
		static C1Chart Chart(Chart2DTypeEnum type, params double[][][] series)
		{
			C1Chart chart = new C1Chart();
			chart.Size = new Size(400, 300);
			chart.ChartGroups[0].ChartType = type;
			for (int i = 0; i < series.Length; i++)
			{
				ChartDataSeries s = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
				double[] x = new double[series[i][0].Length];
				for (int k = 0; k < x.Length; k++)
					x[k] = k + 1;
				s.X.CopyDataIn(x);
				// The k-th array goes to the k-th of these, so one array sets only Y and four
				// arrays give a candle its full set.
				ChartDataArray[] ys = { s.Y, s.Y1, s.Y2, s.Y3 };
				for (int k = 0; k < series[i].Length; k++)
					ys[k].CopyDataIn(series[i][k]);
				s.LineStyle.Color = colours[i];
				s.SymbolStyle.Color = colours[i];
				s.SymbolStyle.Shape = SymbolShapeEnum.Dot;
				s.SymbolStyle.Size = 11;
			}
			return chart;
		}

		/// <summary>
		/// Only groups its arrays, so that one series can be written inline as a list of Y arrays.
		/// </summary>
		static double[][] Ys(params double[][] ys)
		{
			return ys;
		}

		static Point PointOf(C1Chart chart, int series, int point)
		{
			int x = 0, y = 0;
			Assert.True(chart.ChartGroups[0].DataIndexToCoord(series, point, ref x, ref y));
			return new Point(x, y);
		}

		static Point Pixel(C1Chart chart, double x, double y)
		{
			int px = 0, py = 0;
			Assert.True(chart.ChartGroups[0].DataCoordToCoord(x, y, ref px, ref py));
			return new Point(px, py);
		}

		static bool ColourNear(Bitmap bmp, int x, int y, Color c)
		{
			for (int dx = -1; dx <= 1; dx++)
				if (bmp.GetPixel(x + dx, y).ToArgb() == c.ToArgb())
					return true;
			return false;
		}

		// Y high (bars, areas, bubbles: the value), Y1 low (bubbles: the size), Y2 open, Y3 close: falling
		[Theory]
		[InlineData(Chart2DTypeEnum.Bar)]
		[InlineData(Chart2DTypeEnum.Area)]
		[InlineData(Chart2DTypeEnum.Bubble)]
		[InlineData(Chart2DTypeEnum.HiLo)]
		[InlineData(Chart2DTypeEnum.HiLoOpenClose)]
		[InlineData(Chart2DTypeEnum.Candle)]
		public void EachTypeDrawsItsPointWhereItsPlotCachePutsIt(Chart2DTypeEnum type)
		{
			C1Chart chart = Chart(type, Ys(new double[] { 5, 8, 6 }, new double[] { 1, 2, 3 },
				new double[] { 4, 6, 5 }, new double[] { 2, 3, 4 }));
			Bitmap bmp = chart.GetImage();

			// Point 1 of series 0 is at X = 2 with Y 8, Y1 2, Y2 6 and Y3 3.
			Point p = PointOf(chart, 0, 1);
			// For every type, the pixel three below where the chart puts the point must be red
			// near its column.
			Assert.True(ColourNear(bmp, p.X, p.Y + 3, Color.Red));
		}

		[Fact]
		public void CandlesAreHollowWhenRisingAndFilledWhenFalling()
		{
			// open 2 close 4 rises, open 6 close 3 falls
			C1Chart chart = Chart(Chart2DTypeEnum.Candle, Ys(new double[] { 5, 8 }, new double[] { 1, 2 },
				new double[] { 2, 6 }, new double[] { 4, 3 }));
			chart.ChartGroups[0].ChartData.SeriesList[0].SymbolStyle.Size = 20;
			Bitmap bmp = chart.GetImage();

			// The rising candle (open 2, close 4) has its middle at 3 and the falling one (open 6,
			// close 3) at 4.5. Five pixels right of the middle lies inside a body 20 wide, and it
			// is red only when the body is filled.
			Point rising = Pixel(chart, 1, 3), falling = Pixel(chart, 2, 4.5);
			Assert.False(ColourNear(bmp, rising.X + 5, rising.Y, Color.Red));
			Assert.True(ColourNear(bmp, falling.X + 5, falling.Y, Color.Red));
		}

		// a stacked series stands on the totals of those before it, on zero past their last point; the Y axis reaches the top and zero
		[Theory]
		[InlineData(Chart2DTypeEnum.Bar)]
		[InlineData(Chart2DTypeEnum.Area)]
		public void StackedSeriesReachTheirTotals(Chart2DTypeEnum type)
		{
			C1Chart chart = Chart(type, Ys(new double[] { 3, 5, 2 }), Ys(new double[] { 4, 6, 1, 7 }));
			chart.ChartGroups[0].Stacked = true;
			chart.GetImage();

			Assert.True(chart.ChartArea.AxisY.Max >= 11);
			// Series 1, point 1 is 6 standing on series 0's 5, so its top is at (2, 11), the
			// largest total. The axis must also keep 0 as its bottom.
			Assert.Equal(0, chart.ChartArea.AxisY.Min);
			Point top = PointOf(chart, 1, 1), total = Pixel(chart, 2, 11);
			Assert.InRange(top.X - total.X, -1, 1);
			Assert.InRange(top.Y - total.Y, -1, 1);
			// Series 0 has only three points, so series 1's fourth value, 7, stands on zero, and
			// its top is at (4, 7).
			Assert.InRange(PointOf(chart, 1, 3).Y - Pixel(chart, 4, 7).Y, -1, 1);
		}

		// a cluster takes ClusterWidth percent of the X spacing, its bars overlapping by ClusterOverlap percent
		[Fact]
		public void ClusteredBarsShareTheClusterWidth()
		{
			C1Chart chart = Chart(Chart2DTypeEnum.Bar, Ys(new double[] { 3, 5, 2 }), Ys(new double[] { 4, 6, 1 }));
			ChartGroup g = chart.ChartGroups[0];
			g.Bar.ClusterWidth = 80;
			g.Bar.ClusterOverlap = 50;
			chart.GetImage();

			// Two bars in 80% of the X spacing, each overlapping the other by half a bar, take 1.5
			// bar widths in all, so one bar is spacing × 0.8 / 1.5. For a spacing of 100 pixels
			// that gives 53.3.
			double bar = (Pixel(chart, 2, 0).X - Pixel(chart, 1, 0).X) * 0.8 / 1.5;
			Rectangle a = g.DataIndexToRect(0, 1), b = g.DataIndexToRect(1, 1);
			Assert.InRange(a.Width - bar, -1.5, 1.5);
			// b starts half a bar right of a, and the pair together is centred on X = 2.
			Assert.InRange(b.X - a.X - bar / 2, -1.5, 1.5);
			Assert.InRange((a.Left + b.Right) / 2.0 - Pixel(chart, 2, 0).X, -1, 1);
			// the part of b not under a is found as b
			int s = -1, p = -1, d = -1;
			// Near b's bottom-right corner, outside a. The hit gives series 1, point 1, at
			// distance 0.
			Assert.True(g.CoordToDataIndex(b.Right - 2, b.Bottom - 2, CoordinateFocusEnum.XandYCoord, ref s, ref p, ref d));
			Assert.Equal(new int[] { 1, 1, 0 }, new int[] { s, p, d });
		}

		[Fact]
		public void BubblesGrowFromMinimumToMaximumSize()
		{
			C1Chart chart = Chart(Chart2DTypeEnum.Bubble, Ys(new double[] { 2, 4, 5, 6, 8 }, new double[] { 3, 1, 5, 3, 3 }));
			ChartGroup g = chart.ChartGroups[0];
			g.Bubble.MinimumSize = 10;
			g.Bubble.MaximumSize = 30;
			chart.GetImage();

			// Y1 gives the size. Point 2 has 5, the largest, and point 1 has 1, the smallest, so
			// with sizes from 10 to 30 their widths are 30 and 10, a ratio of 3.
			Assert.InRange(g.DataIndexToRect(0, 2).Width / (double)g.DataIndexToRect(0, 1).Width, 2.9, 3.1);
		}

		// a 3D view extrudes the bars of a group using 3D with a shaded side; with Use3D off they stay flat
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void View3DExtrudesGroupsUsing3D(bool use3D)
		{
			C1Chart chart = Chart(Chart2DTypeEnum.Bar, Ys(new double[] { 3, 5, 2 }));
			View3D v = chart.ChartArea.PlotArea.View3D;
			v.Depth = 20;
			v.Elevation = 20;
			v.Rotation = 20;
			chart.ChartGroups[0].Use3D = use3D;
			Bitmap bmp = chart.GetImage();

			Rectangle r = chart.ChartGroups[0].DataIndexToRect(0, 1);
			// Just right of the bar's rectangle and 10 pixels up from its bottom, the shaded side
			// must show as (178, 0, 0) only when use3D is true.
			Assert.Equal(use3D, bmp.GetPixel(r.Right + 3, r.Bottom - 10).ToArgb() == Color.FromArgb(178, 0, 0).ToArgb());
		}

		[Fact]
		public void AlarmZonePaintsItsBandWhileVisible()
		{
			C1Chart chart = Chart(Chart2DTypeEnum.Bar, Ys(new double[] { 3, 5, 2 }));
			AlarmZone z = chart.ChartArea.PlotArea.AlarmZones.AddNewZone();
			z.BackColor = Color.Yellow;
			z.NearExtent = 1.5;
			z.FarExtent = 2.5;
			z.LowerExtent = 0;
			z.UpperExtent = 4;
			Bitmap bmp = chart.GetImage();

			// X 1.6 lies inside the zone's 1.5..2.5 and 1.4 lies outside it. Both are at Y 1,
			// inside 0..4.
			Point inside = Pixel(chart, 1.6, 1), outside = Pixel(chart, 1.4, 1);
			Assert.True(ColourNear(bmp, inside.X, inside.Y, Color.Yellow));
			Assert.False(ColourNear(bmp, outside.X, outside.Y, Color.Yellow));
			z.Visible = false;
			// Hiding the zone and drawing again must clear the yellow at the same pixel.
			Assert.False(ColourNear(chart.GetImage(), inside.X, inside.Y, Color.Yellow));
		}
	}
}
