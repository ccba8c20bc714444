using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using C1.Win.C1Chart;

namespace C1ChartExample
{
	/// <summary>
	/// Draws the series of a CSV file (first column X, one series per further column, or per 2 columns
	/// for bubble charts and 4 for hi-lo and candle charts) as a chart of the type named on the command line
	/// (or stackedbar) and saves it as a PNG.
	/// </summary>
	class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 3)
			{
				Console.Error.WriteLine("usage: ChartExample.exe <chart type, e.g. XYPlot> <data.csv> <chart.png>");
				return 1;
			}
			bool stacked = string.Compare(args[0], "stackedbar", true) == 0;
			Chart2DTypeEnum chartType = stacked ? Chart2DTypeEnum.Bar : (Chart2DTypeEnum)Enum.Parse(typeof(Chart2DTypeEnum), args[0], true);
			// columns a point takes: Y and the bubble size Y1; high Y, low Y1, open Y2, close Y3 (hi-lo shows the first two)
			int perPoint = 1;
			if (chartType == Chart2DTypeEnum.Bubble)
				perPoint = 2;
			else if (chartType == Chart2DTypeEnum.HiLo || chartType == Chart2DTypeEnum.HiLoOpenClose || chartType == Chart2DTypeEnum.Candle)
				perPoint = 4;

			// read the columns
			string[] lines = File.ReadAllLines(args[1]);
			string[] names = lines[0].Split(',');
			ArrayList[] cols = new ArrayList[names.Length];
			for (int c = 0; c < names.Length; c++)
				cols[c] = new ArrayList();
			for (int i = 1; i < lines.Length; i++)
			{
				if (lines[i].Trim().Length == 0)
					continue;
				string[] vals = lines[i].Split(',');
				for (int c = 0; c < names.Length; c++)
					cols[c].Add(double.Parse(vals[c], CultureInfo.InvariantCulture));
			}
			double[] x = (double[])cols[0].ToArray(typeof(double));

			// build the chart
			C1Chart chart = new C1Chart();
			chart.Size = new Size(640, 400);
			chart.Header.Text = Path.GetFileNameWithoutExtension(args[1]);
			chart.Legend.Visible = true;
			ChartGroup group = chart.ChartGroups[0];
			group.ChartType = chartType;
			group.Stacked = stacked;
			for (int c = 1; c + perPoint <= names.Length; c += perPoint)
			{
				ChartDataSeries series = group.ChartData.SeriesList.AddNewSeries();
				series.Label = names[c];
				series.X.CopyDataIn(x);
				ChartDataArray[] ys = { series.Y, series.Y1, series.Y2, series.Y3 };
				for (int k = 0; k < perPoint; k++)
					ys[k].CopyDataIn(cols[c + k].ToArray(typeof(double)));
				if (chartType == Chart2DTypeEnum.Bubble)
				{
					series.SymbolStyle.Shape = SymbolShapeEnum.Dot;
					series.LineStyle.Thickness = 0;
				}
				else if (perPoint == 4)
					series.SymbolStyle.Size = 10;
			}
			Axis axisX = chart.ChartArea.Axes["X"];
			axisX.Text = names[0];
			axisX.GridMajor.Visible = true;
			chart.ChartArea.Axes["Y"].GridMajor.Visible = true;

			Bitmap bmp = chart.GetImage();
			bmp.Save(args[2], ImageFormat.Png);
			bmp.Dispose();
			chart.Dispose();
			Console.WriteLine("saved " + args[2]);
			return 0;
		}
	}
}
