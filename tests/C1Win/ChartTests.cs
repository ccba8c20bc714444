/*
 * Checks XY chart output by reading pixels from the drawn bitmap: points at their data positions
 * in their series colours, autoscaled and logarithmic axes, the axis line where it meets the plot,
 * and hidden series. Chart() builds one series per Y array at X = 1, 2, 3 and so on, red then
 * blue, with box symbols. Pixel maps data to pixels once the chart has been drawn, and ColourAt
 * and CountColour search the bitmap.
 */
using System;
using System.Drawing;
using C1.Win.C1Chart;
using Xunit;

namespace C1Win.Tests
{
	public class ChartTests
	{
		/// <summary>
		/// Chart() indexes this array by series, so it takes at most two Y arrays.
		/// </summary>
		static readonly Color[] colours = { Color.Red, Color.Blue };

		// one series per ys, X = 1, 2, 3 ..., each in its own colour with box symbols
		static C1Chart Chart(params double[][] ys)
		{
			C1Chart chart = new C1Chart();
			chart.Size = new Size(400, 300);
			for (int i = 0; i < ys.Length; i++)
			{
				ChartDataSeries s = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
				double[] x = new double[ys[i].Length];
				for (int k = 0; k < x.Length; k++)
					x[k] = k + 1;
				s.X.CopyDataIn(x);
				s.Y.CopyDataIn(ys[i]);
				s.LineStyle.Color = colours[i];
				s.SymbolStyle.Color = colours[i];
				s.SymbolStyle.Shape = SymbolShapeEnum.Box;
				s.SymbolStyle.Size = 7;
			}
			return chart;
		}

		static Point Pixel(C1Chart chart, double x, double y)
		{
			int px = 0, py = 0;
			Assert.True(chart.ChartGroups[0].DataCoordToCoord(x, y, ref px, ref py));
			return new Point(px, py);
		}

		static bool ColourAt(Bitmap bmp, Point p, Color c)
		{
			// Looks at the 3 by 3 pixels around p, so a rounding of one pixel in the mapping still
			// finds the colour. p must lie at least one pixel inside the bitmap.
			for (int dx = -1; dx <= 1; dx++)
				for (int dy = -1; dy <= 1; dy++)
					if (bmp.GetPixel(p.X + dx, p.Y + dy).ToArgb() == c.ToArgb())
						return true;
			return false;
		}

		static int CountColour(Bitmap bmp, Color c)
		{
			int n = 0;
			// Counts exact ARGB matches over the whole image. A shade that differs in any channel
			// does not count.
			for (int x = 0; x < bmp.Width; x++)
				for (int y = 0; y < bmp.Height; y++)
					if (bmp.GetPixel(x, y).ToArgb() == c.ToArgb())
						n++;
			return n;
		}

		[Fact]
		public void PointsAreDrawnAtTheirDataCoordinatesInTheirSeriesColour()
		{
			C1Chart chart = Chart(new double[] { 3, 7, 2, 9 }, new double[] { 5, 1, 8, 4 });
			Bitmap bmp = chart.GetImage();

			// Red (3, 2) is series 0's third point and blue (2, 1) is series 1's second point.
			Point red = Pixel(chart, 3, 2), blue = Pixel(chart, 2, 1);
			Assert.True(ColourAt(bmp, red, Color.Red));
			Assert.True(ColourAt(bmp, blue, Color.Blue));
			// right of and above the blue point, as the data says
			Assert.True(red.X > blue.X && red.Y < blue.Y);
		}

		[Fact]
		public void AutoScaledAxesCoverTheData()
		{
			C1Chart chart = Chart(new double[] { -3.5, 12, 42, 7, 0.5 });
			Bitmap bmp = chart.GetImage();

			Axis x = chart.ChartArea.Axes["X"], y = chart.ChartArea.Axes["Y"];
			// The data span X 1..5 and Y -3.5..42, and each axis must reach both of its extremes.
			Assert.True(x.Min <= 1 && x.Max >= 5);
			Assert.True(y.Min <= -3.5 && y.Max >= 42);
			// The maximum (3, 42) and the minimum (1, -3.5) must both be drawn, not cut off at the
			// edge of the plot.
			Assert.True(ColourAt(bmp, Pixel(chart, 3, 42), Color.Red));
			Assert.True(ColourAt(bmp, Pixel(chart, 1, -3.5), Color.Red));
		}

		[Fact]
		public void LogAxisPlacesDecadesEvenly()
		{
			C1Chart chart = Chart(new double[] { 1, 5, 100 });
			chart.ChartArea.Axes["Y"].IsLogarithmic = true;
			chart.GetImage();

			int y1 = Pixel(chart, 1, 1).Y, y10 = Pixel(chart, 1, 10).Y, y100 = Pixel(chart, 1, 100).Y;
			// 1, 10 and 100 are 10^0, 10^1 and 10^2. The step from 1 to 10 must be more than 20
			// pixels and must equal the step from 10 to 100 within one pixel.
			Assert.True(y1 - y10 > 20);
			Assert.InRange((y1 - y10) - (y10 - y100), -1, 1);
		}

		// at the dive profile's size the Y axis scales to 0..100 against the plot, wider labels than it was measured with;
		// its line still stands at X's minimum
		[Fact]
		public void AxisLineMeetsThePlotWhenItsFinalScaleWidensItsLabels()
		{
			C1Chart chart = new C1Chart();
			chart.Size = new Size(215, 125);
			ChartDataSeries s = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			s.X.CopyDataIn(new double[] { 0, 5, 10, 30, 35, 38, 40 });
			s.Y.CopyDataIn(new double[] { 0, 45, 60, 60, 20, 15, 0 });
			chart.ChartArea.Axes["X"].Text = "Time (min)";
			chart.ChartArea.Axes["Y"].Reversed = true;
			Bitmap bmp = chart.GetImage();

			Assert.True(chart.ChartArea.Axes["Y"].Max > 60);
			// With Y reversed, 90 lies near the bottom of the plot. The pixel just left of (0, 90)
			// must be the black Y axis line at X's minimum.
			Point p = Pixel(chart, 0, 90);
			Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(p.X - 1, p.Y).ToArgb());
		}

		[Fact]
		public void HiddenSeriesIsNotDrawn()
		{
			C1Chart chart = Chart(new double[] { 3, 7, 2 }, new double[] { 5, 1, 8 });
			chart.ChartGroups[0].ChartData.SeriesList[1].Display = SeriesDisplayEnum.Hide;
			// The legend is turned off so that its blue swatch is not drawn. No blue pixel at all
			// then shows that series 1 was skipped.
			chart.Legend.Visible = false;
			Bitmap bmp = chart.GetImage();

			Assert.True(CountColour(bmp, Color.Red) > 0);
			Assert.Equal(0, CountColour(bmp, Color.Blue));
		}
	}
}
