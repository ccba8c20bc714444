/*
 * Holds the series of a chart group and the value that marks a hole, and works out the data range
 * the axes need. getDataExtremesPos scans the X and Y arrays of each series that is not excluded,
 * adding Y1 to Y3 for HiLo and candle types. It then widens Y to the stacked totals for stacked
 * groups, and pulls zero into the range for bars and areas on a linear Y axis. The two serializer
 * classes carry the series and the hole through serialization, writing each array as a type name,
 * a colon and semicolon-separated invariant round-trip numbers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// The data of a chart group: its series and the value that marks a hole.
	/// </summary>
	public class ChartData
	{
		private ChartGroup m_group = null;
		private ChartDataSeriesCollection m_series = null;
		/// <summary>
		/// Any value equal to this field is a hole, in addition to NaN and infinities.
		/// </summary>
		private double m_hole = double.MaxValue;
		/// <summary>
		/// Counter behind unique(): the first call returns 1, the next 2, and so on.
		/// </summary>
		private int m_unique = 0;

		public ChartData(ChartGroup group)
		{
			m_group = group;
			m_series = new ChartDataSeriesCollection(this);
		}

		internal ChartGroup _group
		{
			get { return m_group; }
		}

		internal C1Chart _chart
		{
			get { return m_group == null ? null : m_group._chart; }
		}

		public ChartDataSeriesCollection SeriesList
		{
			get { return m_series; }
		}

		public ChartDataSeries this[int index]
		{
			get { return m_series[index]; }
		}

		public double Hole
		{
			get { return m_hole; }
			set
			{
				m_hole = value;
				NotifyChanges();
			}
		}

		public bool IsHole(double val)
		{
			// NaN and both infinities are holes whatever Hole is set to.
			return double.IsNaN(val) || double.IsInfinity(val) || val == m_hole;
		}

		internal void NotifyChanges()
		{
			if (m_group != null)
				m_group.NotifyChanges();
		}

		internal int unique()
		{
			return ++m_unique;
		}

		// the data a new chart shows: four series of five points
		internal void _setDefaultData()
		{
			double[] x = new double[] { 1, 2, 3, 4, 5 };
			double[][] y = new double[][] {
				new double[] { 20, 22, 19, 24, 25 }, new double[] { 8, 12, 10, 12, 15 },
				new double[] { 10, 16, 17, 15, 23 }, new double[] { 16, 19, 15, 22, 18 } };
			// Clears the series first, so a repeated call replaces the data instead of adding four
			// more series.
			m_series.RemoveAll();
			foreach (double[] ys in y)
			{
				ChartDataSeries s = m_series.AddNewSeries();
				s.X.CopyDataIn(x);
				s.Y.CopyDataIn(ys);
			}
		}

		/// <summary>
		/// Largest and smallest X and Y of the series that are not excluded (MinValue/MaxValue when none).
		/// </summary>
		internal void getDataExtremes(ref double xmax, ref double xmin, ref double ymax, ref double ymin)
		{
			getDataExtremesPos(ref xmax, ref xmin, ref ymax, ref ymin, false, false);
		}

		/// <summary>
		/// The same, counting on a log axis only the values above zero.
		/// </summary>
		internal void getDataExtremesPos(ref double xmax, ref double xmin, ref double ymax, ref double ymin, bool xlog, bool ylog)
		{
			// Seeds are reversed extremes, so when no value is counted ymin stays above ymax; this
			// tells the caller the data is empty and makes the method return early.
			xmax = double.MinValue;
			xmin = double.MaxValue;
			ymax = double.MinValue;
			ymin = double.MaxValue;
			foreach (ChartDataSeries s in m_series)
			{
				if (s.Display == SeriesDisplayEnum.Exclude)
					continue;
				ChartPointData cpd = s.m_cpdata;
				extremes(cpd.X, xlog, ref xmax, ref xmin);
				extremes(cpd.Y, ylog, ref ymax, ref ymin);
				// HiLo gives 2, so Y and Y1 are scanned; HiLoOpenClose and Candle give 4, so Y
				// through Y3 are scanned; every other type scans only Y.
				int n = cpd._seriesCountMinMax;
				if (n > 1) extremes(cpd.Y1, ylog, ref ymax, ref ymin);
				if (n > 2) extremes(cpd.Y2, ylog, ref ymax, ref ymin);
				if (n > 3) extremes(cpd.Y3, ylog, ref ymax, ref ymin);
			}
			if (m_group == null || ymin > ymax)
				return;
			// Stacked totals can only widen the range, because extreme only raises max and lowers
			// min.
			if (m_group._isStacked)
				stackedExtremes(ylog, ref ymax, ref ymin);
			// bars and areas stand on zero
			Chart2DTypeEnum t = m_group.ChartType;
			// For example, a bar range of [5,20] becomes [0,20] and one of [-8,-2] becomes [-8,0].
			// This is skipped on a log Y axis, where zero cannot be shown.
			if (!ylog && (t == Chart2DTypeEnum.Bar || t == Chart2DTypeEnum.Area))
			{
				ymin = Math.Min(ymin, 0.0);
				ymax = Math.Max(ymax, 0.0);
			}
		}

		// the totals each stacked series reaches, as the bar and the other plots stack them
		private void stackedExtremes(bool ylog, ref double ymax, ref double ymin)
		{
			// Bars are stacked by barPointList, and every stacked y value of every X position is
			// counted.
			if (m_group.ChartType == Chart2DTypeEnum.Bar)
			{
				barPointList bl = new barPointList(this);
				bl.stackValues();
				for (int i = 0; i < bl.Count; i++)
					foreach (barPointList.pSpec p in bl._xSpec(i).paSpec)
						extreme(p.yval, ylog, ref ymax, ref ymin);
				return;
			}
			DataStacker stacker = new DataStacker();
			foreach (ChartDataSeries s in m_series)
			{
				// Only series shown as Show or ExcludeHoles that have points take part; Hide and
				// Exclude series are skipped.
				if (s.PointData.Length == 0 || (s.Display != SeriesDisplayEnum.Show && s.Display != SeriesDisplayEnum.ExcludeHoles))
					continue;
				PointLists lists = new PointLists(m_hole, s.PointData.CopyDataOutPD());
				lists.ZeroHolesEx = true;
				lists.makeLists();
				// One stacker is reused across the series, so each series is stacked on the totals
				// of the series before it, and the running totals are what get counted.
				stacker.StacksPoints(lists[0], s.FitType == FitTypeEnum.Spline);
				foreach (PointD p in stacker.PointDs)
					extreme(p.Y, ylog, ref ymax, ref ymin);
			}
		}

		private void extremes(double[] vals, bool log, ref double max, ref double min)
		{
			if (vals == null)
				return;
			foreach (double v in vals)
				extreme(v, log, ref max, ref min);
		}

		private void extreme(double v, bool log, ref double max, ref double min)
		{
			// On a log axis, zero and negative values are ignored as well as holes.
			if (IsHole(v) || (log && v <= 0.0))
				return;
			if (v > max) max = v;
			if (v < min) min = v;
		}
	}

	/// <summary>
	/// Carries the series of a group through serialization.
	/// </summary>
	internal class ChartDataSerializer
	{
		private ArrayList m_series = new ArrayList();
		private double m_hole = double.MaxValue;

		public ChartDataSerializer()
		{
		}

		public ChartDataSerializer(ChartData data)
		{
			m_hole = data.Hole;
			foreach (ChartDataSeries s in data.SeriesList)
				m_series.Add(new ChartDataSeriesSerializer(s));
		}

		[XmlAttribute]
		public double Hole
		{
			get { return m_hole; }
			set { m_hole = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[CollectionElementType(typeof(ChartDataSeriesSerializer))]
		public ArrayList SeriesList
		{
			get { return m_series; }
		}

		/// <summary>
		/// Replaces every series of data with the saved ones. Setting Hole here also notifies the
		/// group.
		/// </summary>
		public void SetChartData(ChartData data)
		{
			data.SeriesList.RemoveAll();
			data.Hole = m_hole;
			foreach (ChartDataSeriesSerializer ss in m_series)
			{
				ChartDataSeries s = ss.Series;
				// a saved series keeps its own colors and symbol
				s.LineStyle.m_colorModified = true;
				s.SymbolStyle.m_colorModified = true;
				s.SymbolStyle.m_shapeModified = true;
				// Reattaches the deserialized series to its new owner before it is added.
				s._parent = data;
				data.SeriesList.Add(s);
			}
		}
	}

	/// <summary>
	/// One series through serialization: its settings, and each data array as "type:value;value;...".
	/// </summary>
	internal class ChartDataSeriesSerializer
	{
		private ChartDataSeries m_series;

		public ChartDataSeriesSerializer()
		{
			m_series = new ChartDataSeries();
		}

		public ChartDataSeriesSerializer(ChartDataSeries s)
		{
			m_series = s;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartDataSeries Series
		{
			get { return m_series; }
		}

		[DefaultValue("")]
		public string X
		{
			get { return getData(m_series.X); }
			set { setData(m_series.X, value); }
		}

		[DefaultValue("")]
		public string Y
		{
			get { return getData(m_series.Y); }
			set { setData(m_series.Y, value); }
		}

		[DefaultValue("")]
		public string Y1
		{
			get { return getData(m_series.Y1); }
			set { setData(m_series.Y1, value); }
		}

		[DefaultValue("")]
		public string Y2
		{
			get { return getData(m_series.Y2); }
			set { setData(m_series.Y2, value); }
		}

		[DefaultValue("")]
		public string Y3
		{
			get { return getData(m_series.Y3); }
			set { setData(m_series.Y3, value); }
		}

		private string getData(ChartDataArray a)
		{
			double[] vals = m_series.m_cpdata._getIndexedArray(a.m_arrayIndex);
			if (vals == null || vals.Length == 0)
				return "";
			string[] s = new string[vals.Length];
			for (int i = 0; i < vals.Length; i++)
				s[i] = vals[i].ToString("R", CultureInfo.InvariantCulture);
			// For example, an X array {1, 2.5} recorded as double gives "System.Double:1;2.5".
			return a.DataType.FullName + ":" + string.Join(";", s);
		}

		private void setData(ChartDataArray a, string str)
		{
			int colon = str.IndexOf(':');
			string[] s = str.Substring(colon + 1).Split(';');
			double[] vals = new double[s.Length];
			for (int i = 0; i < s.Length; i++)
				vals[i] = double.Parse(s[i], CultureInfo.InvariantCulture);
			m_series.m_cpdata._setIndexedArray(a.m_arrayIndex, vals);
			// Type.GetType returns null for a name it cannot resolve, and _setIndexedDataType then
			// records double.
			m_series.m_cpdata._setIndexedDataType(a.m_arrayIndex, Type.GetType(str.Substring(0, colon)));
		}
	}
}
