/*
 * Checks pie, polar and radar charts by where their points land, the colours drawn there and what
 * hit testing finds. Chart() gives every series the same X and one Y array. At maps a series and a
 * point to the pixel the chart reports, Between interpolates between two pixels, Near allows two
 * pixels either way, and Hits requires CoordToDataIndex to report the given series and point at
 * distance 0. For pies each series is one slice, and the centre is taken as the midpoint of the
 * reported points of two opposite slices.
 */
using System;
using System.Drawing;
using C1.Win.C1Chart;
using Xunit;

namespace C1Win.Tests
{
	public class CircularChartTests
	{
		static C1Chart Chart(Chart2DTypeEnum type, double[] x, params double[][] ys)
		{
			C1Chart chart = new C1Chart();
			chart.Size = new Size(400, 300);
			chart.ChartGroups[0].ChartType = type;
			foreach (double[] y in ys)
			{
				ChartDataSeries s = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
				s.X.CopyDataIn(x);
				s.Y.CopyDataIn(y);
			}
			return chart;
		}

		static Point At(C1Chart chart, int s, int p)
		{
			int x = 0, y = 0;
			Assert.True(chart.ChartGroups[0].DataIndexToCoord(s, p, ref x, ref y));
			return new Point(x, y);
		}

		static Point Between(Point a, Point b, double f)
		{
			// Rounds to the nearest pixel. f = 0.5 gives the midpoint, and an f above 1 goes past
			// b.
			return new Point((int)Math.Round(a.X + (b.X - a.X) * f), (int)Math.Round(a.Y + (b.Y - a.Y) * f));
		}

		static void Near(Point expected, Point actual)
		{
			// On failure the message shows both points.
			Assert.True(Math.Abs(expected.X - actual.X) <= 2 && Math.Abs(expected.Y - actual.Y) <= 2, expected + " != " + actual);
		}

		static int ColorOf(C1Chart chart, int s)
		{
			return chart.ChartGroups[0].ChartData.SeriesList[s].LineStyle.Color.ToArgb();
		}

		static void Hits(C1Chart chart, Point pt, int series, int point)
		{
			int s = -1, p = -1, d = -1;
			Assert.True(chart.ChartGroups[0].CoordToDataIndex(pt.X, pt.Y, CoordinateFocusEnum.XandYCoord, ref s, ref p, ref d));
			// Series, point and a distance of 0 must all match at once.
			Assert.Equal(new int[] { series, point, 0 }, new int[] { s, p, d });
		}

		[Fact]
		public void PieSlicesSpanTheAnglesTheirSharesImply()
		{
			// 25 of 100: a quarter turn from east, counterclockwise; its rim's middle (315 degrees) faces the other's
			C1Chart chart = Chart(Chart2DTypeEnum.Pie, new double[] { 1 }, new double[] { 25 }, new double[] { 75 });
			Bitmap bmp = chart.GetImage();
			Point p0 = At(chart, 0, 0), p1 = At(chart, 1, 0), c = Between(p0, p1, 0.5);
			// p0 lies more than 50 pixels right of the centre and the same distance above it, on
			// the up-right diagonal.
			Assert.True(p0.X - c.X > 50);
			Assert.InRange(p0.X - c.X + p0.Y - c.Y, -2, 2);
			// Halfway from the centre to each slice's point lies inside that slice, so the pixel
			// there must have the series colour and hit testing must find the slice.
			Point in0 = Between(c, p0, 0.5), in1 = Between(c, p1, 0.5);
			Assert.Equal(ColorOf(chart, 0), bmp.GetPixel(in0.X, in0.Y).ToArgb());
			Assert.Equal(ColorOf(chart, 1), bmp.GetPixel(in1.X, in1.Y).ToArgb());
			Hits(chart, in0, 0, 0);
			Hits(chart, in1, 1, 0);
		}

		[Fact]
		public void PieStartTurnsItAndAnExplodedSliceKeepsItsRimWhileThePieShrinks()
		{
			C1Chart plain = Chart(Chart2DTypeEnum.Pie, new double[] { 1 }, new double[] { 25 }, new double[] { 75 });
			plain.GetImage();
			Point a0 = At(plain, 0, 0), a1 = At(plain, 1, 0), c = Between(a0, a1, 0.5);

			// 450 is taken as 90: the first slice now starts north, its middle at 225 degrees
			C1Chart turned = Chart(Chart2DTypeEnum.Pie, new double[] { 1 }, new double[] { 25 }, new double[] { 75 });
			turned.ChartGroups[0].Pie.Start = 450;
			turned.GetImage();
			// 450 is one full turn past 90, so the pie turns a quarter. The first slice's point is
			// mirrored across the centre to (2·c.X − a0.X, a0.Y).
			Near(new Point(2 * c.X - a0.X, a0.Y), At(turned, 0, 0));

			C1Chart exploded = Chart(Chart2DTypeEnum.Pie, new double[] { 1 }, new double[] { 25 }, new double[] { 75 });
			exploded.ChartGroups[0].ChartData.SeriesList[0].Offset = 20;
			Bitmap bmp = exploded.GetImage();
			Near(a0, At(exploded, 0, 0));
			// An Offset of 20 acts as 20% of the radius. A pie radius r' with r' × 1.2 = r keeps
			// the exploded rim in place, so the other slice's point moves in to c + (a1 − c) /
			// 1.2.
			Near(Between(c, a1, 1 / 1.2), At(exploded, 1, 0));
			// 8% of the way from the centre toward slice 0 falls in the gap the offset opens, so
			// neither series colour is drawn there.
			Point gap = Between(c, a0, 0.08);
			int gapColor = bmp.GetPixel(gap.X, gap.Y).ToArgb();
			Assert.NotEqual(ColorOf(exploded, 0), gapColor);
			Assert.NotEqual(ColorOf(exploded, 1), gapColor);
			// 60% of the way out toward slice 0 lands inside the moved slice.
			Hits(exploded, Between(c, a0, 0.6), 0, 0);
		}

		[Fact]
		public void Pie3DShowsTheSidesAndCutFacesTurnedToTheViewer()
		{
			// halves: the first one the back, pulled away from the front one
			C1Chart chart = Chart(Chart2DTypeEnum.Pie, new double[] { 1 }, new double[] { 50 }, new double[] { 50 });
			chart.ChartGroups[0].Use3D = true;
			chart.ChartArea.PlotArea.View3D.Depth = 20;
			chart.ChartArea.PlotArea.View3D.Elevation = 45;
			chart.ChartGroups[0].ChartData.SeriesList[0].Offset = 30;
			Bitmap bmp = chart.GetImage();
			Point back = At(chart, 0, 0), front = At(chart, 1, 0);
			Color top = Color.FromArgb(ColorOf(chart, 1));
			// Five pixels below the front slice's point lies its side face. It must differ from
			// the top colour, be no brighter in any channel and not be black, which makes it a
			// darker shade.
			Color side = bmp.GetPixel(front.X, front.Y + 5);
			Assert.NotEqual(top.ToArgb(), side.ToArgb());
			Assert.True(side.R <= top.R && side.G <= top.G && side.B <= top.B && side.R + side.G + side.B > 0, side.ToString());
			// Hit testing counts the side face as part of slice 1.
			Hits(chart, new Point(front.X, front.Y + 5), 1, 0);
			// in the gap between the halves the back one's cut face shows, not the background
			int background = bmp.GetPixel(1, 1).ToArgb();
			for (int y = back.Y + 3; y < front.Y - 3; y++)
				Assert.NotEqual(background, bmp.GetPixel(back.X, y).ToArgb());
		}

		[Fact]
		public void PolarPointsSitAtTheirAngleAndRadius()
		{
			// Angles 0, 90 and 180 at 10 go east, north and west. Point 3 at 0 is the centre, and
			// 45 at 5 lies halfway out on the north-east diagonal.
			C1Chart chart = Chart(Chart2DTypeEnum.Polar, new double[] { 0, 90, 180, 270, 45 }, new double[] { 10, 10, 10, 0, 5 });
			Bitmap bmp = chart.GetImage();
			Point c = At(chart, 0, 3), east = At(chart, 0, 0);
			int r = east.X - c.X;
			Assert.True(r > 50);
			Assert.InRange(east.Y - c.Y, -1, 1);
			Point north = At(chart, 0, 1), ne = At(chart, 0, 4);
			Near(new Point(c.X, c.Y - r), north);
			Near(new Point(c.X - r, c.Y), At(chart, 0, 2));
			// cos 45° × 0.5 = 0.3536, so the north-east point sits 0.3536 r across from the centre
			// and 0.3536 r up.
			Near(new Point(c.X + (int)(r * 0.3536), c.Y - (int)(r * 0.3536)), ne);
			Assert.Equal(ColorOf(chart, 0), bmp.GetPixel(ne.X, ne.Y).ToArgb());
			double x = 0, y = 0;
			// The north point's pixel maps back to about angle 90 and radius 10.
			chart.ChartGroups[0].CoordToDataCoord(north.X, north.Y, ref x, ref y);
			Assert.InRange(x, 89, 91);
			Assert.InRange(y, 9.7, 10.3);
			Hits(chart, ne, 0, 4);
		}

		[Fact]
		public void PolarStartAndReversedAxisTurnTheAngles()
		{
			// Start 90: angle 0 points north, 90 west, 45 north-west
			double[] x = new double[] { 0, 90, 45, 0 }, y = new double[] { 10, 10, 10, 0 };
			C1Chart start = Chart(Chart2DTypeEnum.Polar, x, y);
			start.ChartGroups[0].Polar.Start = 90;
			Bitmap bmp = start.GetImage();
			// Point 3, at radius 0, gives the centre. r comes from point 0, which lies straight
			// above it.
			Point c = At(start, 0, 3), p0 = At(start, 0, 0), nw = At(start, 0, 2);
			// d = r × cos 45°, the offset on each axis of a point at full radius on a diagonal.
			int r = c.Y - p0.Y, d = (int)(r * 0.7071);
			Assert.True(r > 50);
			Near(new Point(c.X - r, c.Y), At(start, 0, 1));
			Near(new Point(c.X - d, c.Y - d), nw);
			// One pixel in toward the centre from the north-west point must have the series
			// colour.
			Assert.Equal(ColorOf(start, 0), bmp.GetPixel(nw.X + 1, nw.Y + 1).ToArgb());
			double dx = 0, dy = 0;
			start.ChartGroups[0].CoordToDataCoord(nw.X, nw.Y, ref dx, ref dy);
			Assert.InRange(dx, 44, 46);

			// a reversed X axis goes clockwise: 90 is south, 45 south-east
			C1Chart reversed = Chart(Chart2DTypeEnum.Polar, x, y);
			reversed.ChartArea.AxisX.Reversed = true;
			bmp = reversed.GetImage();
			Point se = At(reversed, 0, 2);
			// The centre and radius found on the first chart are reused here, so reversing the
			// axis must not move or resize the plot.
			Near(new Point(c.X, c.Y + r), At(reversed, 0, 1));
			Near(new Point(c.X + d, c.Y + d), se);
			Assert.Equal(ColorOf(reversed, 0), bmp.GetPixel(se.X - 1, se.Y - 1).ToArgb());
			reversed.ChartGroups[0].CoordToDataCoord(se.X, se.Y, ref dx, ref dy);
			Assert.InRange(dx, 44, 46);
		}

		[Fact]
		public void RadarSpokesGoCounterclockwiseFromTheTop()
		{
			// Four X values make four spokes. Point 3 at 0 is the centre and point 0 at 10 lies
			// straight above it.
			C1Chart chart = Chart(Chart2DTypeEnum.Radar, new double[] { 1, 2, 3, 4 }, new double[] { 10, 5, 10, 0 });
			Bitmap bmp = chart.GetImage();
			Point c = At(chart, 0, 3), top = At(chart, 0, 0);
			int r = c.Y - top.Y;
			Assert.True(r > 50);
			Assert.InRange(top.X - c.X, -1, 1);
			Point west = At(chart, 0, 1);
			// Point 1 at 5 lies half the radius to the west, and point 2 at 10 the full radius to
			// the south.
			Near(new Point(c.X - r / 2, c.Y), west);
			Near(new Point(c.X, c.Y + r), At(chart, 0, 2));
			Assert.Equal(ColorOf(chart, 0), bmp.GetPixel(west.X, west.Y).ToArgb());
			double x = 0, y = 0;
			chart.ChartGroups[0].CoordToDataCoord(west.X + 3, west.Y - 3, ref x, ref y);
			// A pixel three right of and three above the west point must map to exactly 2, the
			// nearest spoke's X, while Y stays about 5.
			Assert.Equal(2.0, x);
			Assert.InRange(y, 4.5, 5.5);
		}

		[Fact]
		public void StackedRadarDrawsASeriesOnTopOfTheOnesBefore()
		{
			C1Chart chart = Chart(Chart2DTypeEnum.Radar, new double[] { 1, 2, 3, 4 },
				new double[] { 10, 3, 10, 0 }, new double[] { 0, 4, 0, 0 });
			chart.ChartGroups[0].Stacked = true;
			Bitmap bmp = chart.GetImage();
			Point c = At(chart, 0, 3), top = At(chart, 0, 0);
			Point west = At(chart, 1, 1);
			// Stacked, series 1's west point is 4 on series 0's 3, which makes 7 of the top's 10,
			// so it lies 0.7 r west of the centre and is drawn in series 1's colour.
			Near(new Point(c.X - (int)((c.Y - top.Y) * 0.7), c.Y), west);
			Assert.Equal(ColorOf(chart, 1), bmp.GetPixel(west.X, west.Y).ToArgb());
		}
	}
}
