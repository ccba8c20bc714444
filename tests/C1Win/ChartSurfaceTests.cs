/*
 * Checks the parts of the chart that sit on top of the drawn plot: labels attached to points,
 * mapping between pixels and data and back, typed data arrays, saving and loading the layout as an
 * XML string, the 3D view, the type converter for polar settings and borders per element. Most
 * tests start from Chart(), a drawn two-series chart, and read pixel positions back through
 * PointOf. Where a test changes labels or the view, it calls GetImage again before it compares
 * positions or pixels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using C1.Win.C1Chart;
using Xunit;

namespace C1Win.Tests
{
	public class ChartSurfaceTests
	{
		// two series of four points at X = 1..4, drawn once
		static C1Chart Chart()
		{
			C1Chart chart = new C1Chart();
			chart.Size = new Size(400, 300);
			// Series 1 holds (3, 25), which the hit tests aim at, and (2, 6), which the
			// DataCoordinate label names.
			double[][] ys = { new double[] { 10, 30, 20, 40 }, new double[] { 5, 6, 25, 8 } };
			foreach (double[] y in ys)
			{
				ChartDataSeries s = chart.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
				s.X.CopyDataIn(new double[] { 1, 2, 3, 4 });
				s.Y.CopyDataIn(y);
			}
			// Drawing here means every caller gets a laid-out chart, so PointOf can map points to
			// pixels at once.
			chart.GetImage();
			return chart;
		}

		static Point PointOf(C1Chart chart, int series, int point)
		{
			int x = 0, y = 0;
			// The test fails if the point cannot be mapped, for example an index past the four
			// points. x and y are pixels in the 400 by 300 image.
			Assert.True(chart.ChartGroups[0].DataIndexToCoord(series, point, ref x, ref y));
			return new Point(x, y);
		}

		[Fact]
		public void LabelsSitAtTheirPointByDataIndexAndByDataCoordinate()
		{
			C1Chart chart = Chart();
			// byIndex names series 1, point 2, which is (3, 25). byValue names the data coordinate
			// (2, 6), which is series 1's point 1, so both labels can be checked against PointOf.
			Label byIndex = chart.ChartLabels.LabelsCollection.AddNewLabel();
			byIndex.Text = "peak";
			byIndex.AttachMethod = AttachMethodEnum.DataIndex;
			byIndex.AttachMethodData.GroupIndex = 0;
			byIndex.AttachMethodData.SeriesIndex = 1;
			byIndex.AttachMethodData.PointIndex = 2;
			byIndex.Compass = LabelCompassEnum.North;
			Label byValue = chart.ChartLabels.LabelsCollection.AddNewLabel();
			byValue.Text = "low";
			byValue.AttachMethod = AttachMethodEnum.DataCoordinate;
			byValue.AttachMethodData.GroupIndex = 0;
			byValue.AttachMethodData.X = 2;
			byValue.AttachMethodData.Y = 6;
			byValue.Compass = LabelCompassEnum.East;
			// Drawn again so that the two new labels have a size and a location to compare.
			chart.GetImage();

			// centred above the point, and right of it at half its height
			Point p = PointOf(chart, 1, 2);
			// Location is the label's top-left corner. For a label 40 by 14 on a point at (200,
			// 100) this expects (180, 86).
			Assert.Equal(new Point(p.X - byIndex.Size.Width / 2, p.Y - byIndex.Size.Height), byIndex.Location);
			p = PointOf(chart, 1, 1);
			Assert.Equal(new Point(p.X, p.Y - byValue.Size.Height / 2), byValue.Location);
		}

		[Fact]
		public void HitTestingFindsTheSeriesAndPointUnderTheMouse()
		{
			C1Chart chart = Chart();
			ChartGroup g = chart.ChartGroups[0];
			Point p = PointOf(chart, 1, 2);

			int s = -1, i = -1, d = -1;
			// Two pixels right of and one above (3, 25) still finds series 1, point 2. The d of
			// 1..3 fits a pixel distance of sqrt(2*2 + 1*1), about 2.2.
			Assert.True(g.CoordToDataIndex(p.X + 2, p.Y - 1, CoordinateFocusEnum.XandYCoord, ref s, ref i, ref d));
			Assert.Equal(1, s);
			Assert.Equal(2, i);
			Assert.InRange(d, 1, 3);
			// by X alone the nearest of the two points at X = 3 is the first found
			Assert.True(g.CoordToDataIndex(p.X, 0, CoordinateFocusEnum.XCoord, ref s, ref i, ref d));
			// The second call overwrites s and i, so nothing is carried over from the first.
			Assert.Equal(0, s);
			Assert.Equal(2, i);

			double x = 0, y = 0;
			// Mapping the point's own pixel back gives about (3, 25). The ranges allow for
			// rounding to whole pixels.
			Assert.True(g.CoordToDataCoord(p.X, p.Y, ref x, ref y));
			Assert.InRange(x, 2.9, 3.1);
			Assert.InRange(y, 24, 26);
			// The rectangle for series 1, point 2 must contain the pixel of that same point.
			Assert.True(g.DataIndexToRect(1, 2).Contains(p));
		}

		[Fact]
		public void DataArraysGiveBackWhatWasCopiedInInItsType()
		{
			ChartDataSeries s = Chart().ChartGroups[0].ChartData.SeriesList[0];
			// 1899-12-29 is the OA date -1: it must not turn into DateTime.MinValue
			DateTime[] dates = { new DateTime(1899, 12, 29), new DateTime(2008, 2, 29, 6, 30, 0) };
			// Copying in DateTime values gives X that type, so CopyDataOut without a type returns
			// DateTime[]. Y keeps int in the same way.
			s.X.CopyDataIn(dates);
			s.Y.CopyDataIn(new int[] { 3, -7 });

			Assert.Equal(dates, (DateTime[])s.X.CopyDataOut());
			Assert.Equal(new int[] { 3, -7 }, (int[])s.Y.CopyDataOut());
			// Asking for double converts the values, so 3 and -7 come back as 3.0 and -7.0.
			Assert.Equal(new double[] { 3, -7 }, (double[])s.Y.CopyDataOut(typeof(double)));
			Assert.Equal(-7, s.Y[1]);
			// PointData pairs X with Y. The first pair is (-1, 3), with the date given as its OA
			// date number.
			Assert.Equal(new PointF(-1, 3), ((PointF[])s.PointData.CopyDataOut())[0]);
			// 1e300 is beyond the range of float, so the converter must give positive infinity for
			// it while 3 stays 3.
			Assert.Equal(new float[] { 3, float.PositiveInfinity }, new C1ChartDataConverter(new double[] { 3, 1e300 }).FloatValArray);
		}

		[Fact]
		public void LayoutIsSavedAndLoadedBackEqual()
		{
			// Settings are changed on the header, on a series, on a second chart group, on an axis
			// and on a label, so the XML has to carry each of them.
			C1Chart chart = Chart();
			chart.Header.Text = "Sales";
			chart.Header.Style.Border.BorderStyle = C1.Win.C1ChartBase.BorderStyleEnum.Solid;
			chart.Header.Style.Border.Color = Color.Blue;
			chart.ChartGroups[0].ChartType = Chart2DTypeEnum.Bar;
			chart.ChartGroups[0].ChartData.SeriesList[1].LineStyle.Color = Color.Green;
			chart.ChartGroups[1].Polar.Degrees = false;
			chart.ChartGroups[1].Polar.Start = 1.5;
			chart.ChartArea.Axes["Y"].Max = 50;
			chart.ChartArea.Axes["Y"].GridMajor.Visible = true;
			Label lab = chart.ChartLabels.LabelsCollection.AddNewLabel();
			lab.Text = "note";
			lab.Style.BackColor = Color.Yellow;
			string xml = chart.SaveChartToString();

			C1Chart loaded = Chart();
			// The target already has a label of its own. Assert.Single below shows that loading
			// replaced the labels rather than adding to them.
			loaded.ChartLabels.LabelsCollection.AddNewLabel();
			loaded.LoadChartFromString(xml);

			// the styles come in hashtable order, the rest as it was
			Regex styles = new Regex("<StyleCollection>.*</StyleCollection>");
			Assert.Equal(styles.Replace(xml, ""), styles.Replace(loaded.SaveChartToString(), ""));
			Assert.Single(loaded.ChartLabels.LabelsCollection);
			// These asserts cover colours and borders that live inside the style collection, which
			// the string comparison left out.
			Assert.Equal(Color.Yellow, loaded.ChartLabels[0].Style.BackColor);
			Assert.Equal(Color.Blue, loaded.Header.Style.Border.Color);
			Assert.Equal(C1.Win.C1ChartBase.BorderStyleEnum.Solid, loaded.Header.Style.Border.BorderStyle);
			Assert.Equal(1.5, loaded.ChartGroups[1].Polar.Start);
			Assert.True(loaded.ChartArea.Axes["Y"].GridMajor.Visible);
			Assert.Equal(Color.Green, loaded.ChartGroups[0].ChartData.SeriesList[1].LineStyle.Color);
		}

		[Fact]
		public void ThreeDViewIsSavedWithTheLayout()
		{
			// a pie's elevation of 60 is past the -45..45 of the XY chart it is loaded into
			foreach (Chart2DTypeEnum type in new Chart2DTypeEnum[] { Chart2DTypeEnum.Bar, Chart2DTypeEnum.Pie })
			{
				C1Chart chart = Chart();
				chart.ChartGroups[0].ChartType = type;
				View3D v = chart.ChartArea.PlotArea.View3D;
				v.Depth = 20;
				// The pie's 60 is past that range, so the load must keep the value rather than
				// limit it to the XY range.
				v.Elevation = type == Chart2DTypeEnum.Pie ? 60 : 30;
				v.Rotation = 15;
				Bitmap bmp = chart.GetImage();

				// The target is a fresh chart with no series, only the same size. Its image can
				// match only if the saved string carries the data as well as the view.
				C1Chart loaded = new C1Chart();
				loaded.Size = chart.Size;
				loaded.LoadChartFromString(chart.SaveChartToString());
				Assert.Equal(v.Elevation, loaded.ChartArea.PlotArea.View3D.Elevation);
				Bitmap back = loaded.GetImage();
				// Every pixel of the two 400 by 300 images must be equal, which is 120,000
				// comparisons for each chart type.
				for (int x = 0; x < bmp.Width; x++)
					for (int y = 0; y < bmp.Height; y++)
						Assert.Equal(bmp.GetPixel(x, y), back.GetPixel(x, y));
			}
		}

		[Fact]
		public void ChartSettingsGoToAStringAndBack()
		{
			Polar polar = new Polar();
			polar.Degrees = false;
			polar.Start = 1.5;
			TypeConverter tc = TypeDescriptor.GetConverter(typeof(Polar));
			// ConvertToInvariantString and ConvertFromInvariantString use the invariant culture,
			// so 1.5 round-trips the same whatever the current culture is.
			Polar back = (Polar)tc.ConvertFromInvariantString(tc.ConvertToInvariantString(polar));
			Assert.False(back.Degrees);
			Assert.Equal(1.5, back.Start);
		}

		[Fact]
		public void EachElementKeepsItsOwnBorder()
		{
			C1Chart chart = new C1Chart();
			chart.Header.Style.Border.Thickness = 4;
			chart.Footer.Style.Border.BorderStyle = C1.Win.C1ChartBase.BorderStyleEnum.Solid;
			// The header's thickness was set to 4 and the footer's style changed, yet the footer
			// and the legend both stay at 1, so borders are not shared between elements.
			Assert.Equal(1, chart.Footer.Style.Border.Thickness);
			Assert.Equal(1, chart.Legend.Style.Border.Thickness);
		}
	}
}
