using System;
using System.ComponentModel;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// The chart area: its axes, plot area and style.
	/// </summary>
	public class Area
	{
		internal ChartArea _area = null;

		internal Area(ChartArea area)
		{
			_area = area;
		}

		internal static Area newAreaFromChartArea(ChartArea area)
		{
			if (area == null)
				return null;
			return new Area(area);
		}

		public Axis AxisX
		{
			get { return new Axis(_area.AxisX); }
		}

		public Axis AxisY
		{
			get { return new Axis(_area.AxisY); }
		}

		public Axis AxisY2
		{
			get { return new Axis(_area.AxisY2); }
		}

		/// <summary>
		/// The axes by index (0, 1, 2) or by name ("X", "Y", "Y2").
		/// </summary>
		public AxesCollection Axes
		{
			get { return _area.Axes; }
		}

		public PlotArea PlotArea
		{
			get { return new PlotArea(_area.PlotArea); }
		}

		/// <summary>
		/// Whether the X axis runs up the side and the Y axes along the bottom and top.
		/// </summary>
		[DefaultValue(false)]
		public bool Inverted
		{
			get { return _area.Inverted; }
			set { _area.Inverted = value; }
		}

		public Style Style
		{
			get { return Style.newStyleFromBaseStyle(_area.Style); }
		}

		[DefaultValue(true)]
		public bool Visible
		{
			get { return _area.Visible; }
			set { _area.Visible = value; }
		}
	}

	/// <summary>
	/// The plot area: the rectangle the data is drawn in.
	/// </summary>
	public class PlotArea
	{
		internal ChartPlot _plotarea = null;

		internal PlotArea(ChartPlot plot)
		{
			_plotarea = plot;
		}

		public Style Style
		{
			get { return Style.newStyleFromBaseStyle(_plotarea.Style); }
		}

		public AlarmZonesCollection AlarmZones
		{
			get { return _plotarea.AlarmZones; }
		}

		public View3D View3D
		{
			get { return _plotarea.m_view3d; }
		}
	}
}
