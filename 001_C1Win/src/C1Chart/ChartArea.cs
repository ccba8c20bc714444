using System;
using System.Drawing;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// The chart area: the three axes and the plot area between them.
	/// </summary>
	internal class ChartArea : baseChartRect, iChartRect
	{
		internal C1Chart _chart = null;
		internal ChartAxis AxisX = null;
		internal ChartAxis AxisY = null;
		internal ChartAxis AxisY2 = null;
		internal ChartPlot PlotArea = null;
		internal axisCache m_axisCache = null;
		// outermost pixels the axis annotations reach (X, Y: least; Width, Height: greatest)
		internal Rectangle m_extraMargins = Rectangle.Empty;
		private bool m_inverted = false;
		private AxesCollection m_axes = null;

		internal ChartArea(baseChartStyle c1Style, C1Chart chart) : base(c1Style, chart)
		{
			_chart = chart;
			m_compass = C1.Win.C1ChartBase.CompassEnum.North;
			AxisX = new ChartAxis(c1Style.createNewStyleFromName("AxisX"), this, AxisIdEnum.X);
			AxisY = new ChartAxis(c1Style.createNewStyleFromName("AxisY"), this, AxisIdEnum.Y);
			AxisY2 = new ChartAxis(c1Style.createNewStyleFromName("AxisY2"), this, AxisIdEnum.Y2);
			PlotArea = new ChartPlot(c1Style.createNewStyleFromName("PlotArea"), this, chart);
		}

		internal ChartPlot _plotarea
		{
			get { return PlotArea; }
		}

		internal AxesCollection Axes
		{
			get
			{
				if (m_axes == null)
					m_axes = new AxesCollection(this);
				return m_axes;
			}
		}

		internal bool Inverted
		{
			get { return m_inverted; }
			set
			{
				if (m_inverted != value)
				{
					m_inverted = value;
					AxisX.invert(value);
					AxisY.invert(value);
					AxisY2.invert(value);
					NotifyChanges();
				}
			}
		}

		internal AreaSerializer areaSerialization
		{
			get
			{
				AreaSerializer a = new AreaSerializer();
				a.Inverted = m_inverted;
				a.Depth = PlotArea.m_view3d.Depth;
				a.Elevation = PlotArea.m_view3d.Elevation;
				a.Rotation = PlotArea.m_view3d.Rotation;
				return a;
			}
			set
			{
				if (value != null)
					Inverted = value.Inverted;
			}
		}

		/// <summary>
		/// The plot rectangle widened by the depth of a 3D view.
		/// </summary>
		internal Rectangle adjustedRect(Rectangle r)
		{
			if (PlotArea.Is3DPlot)
			{
				View3D v = PlotArea.m_view3d;
				Rectangle d = r;
				d.Offset((int)v.DeltaX, (int)v.DeltaY);
				r = Rectangle.Union(r, d);
			}
			return r;
		}

		private ChartAxis[] axes
		{
			get { return new ChartAxis[] { AxisX, AxisY, AxisY2 }; }
		}

		private bool takesSpace(ChartAxis a)
		{
			return a.Visible && a._isShowing;
		}

		/// <summary>
		/// Lays out the axes around the plot area inside r (ChartAxis.AutoPosition measures, then aligns, each axis).
		/// </summary>
		public override void AutoPosition(Graphics g, Rectangle r)
		{
			m_location = r.Location;
			m_size = r.Size;
			Rectangle inner = m_ChartStyle.GetInnermostRect(r);
			int margin = _calculateRectMargin(r.Width, r.Height);
			inner.Inflate(-margin, -margin);
			if (AxisX._isCircular)
			{
				foreach (ChartAxis a in axes)
					a.AutoPosition(g, inner);
				PlotArea.AutoPosition(g, AxisX._circularRect);
				PlotArea.m_view3d.ClearDeltas();
				return;
			}

			// measure each axis against the whole area
			m_extraMargins = Rectangle.Empty;
			foreach (ChartAxis a in axes)
				a.AutoPosition(g, inner);

			// the plot is what the axes leave; the plot's size sets each axis's scale, and with it the width of its
			// labels, so again while an axis placed against the plot comes out thicker or thinner than measured
			Rectangle plot = inner;
			int[] thick = new int[3];
			for (int pass = 0; pass < 4; pass++)
			{
				bool changed = false;
				plot = inner;
				for (int i = 0; i < 3; i++)
				{
					ChartAxis a = axes[i];
					if (!takesSpace(a))
						continue;
					switch (a.m_compass)
					{
						case C1.Win.C1ChartBase.CompassEnum.North:
							thick[i] = a.m_size.Height;
							plot.Y += thick[i];
							plot.Height -= thick[i];
							break;
						case C1.Win.C1ChartBase.CompassEnum.South:
							thick[i] = a.m_size.Height;
							plot.Height -= thick[i];
							break;
						case C1.Win.C1ChartBase.CompassEnum.West:
							thick[i] = a.m_size.Width;
							plot.X += thick[i];
							plot.Width -= thick[i];
							break;
						case C1.Win.C1ChartBase.CompassEnum.East:
							thick[i] = a.m_size.Width;
							plot.Width -= thick[i];
							break;
					}
				}
				// room for the first and last annotations that hang past the ends of an axis
				if (m_extraMargins.Width != 0)
				{
					int left = inner.X - m_extraMargins.X;
					if (left > plot.X - inner.X)
					{
						plot.Width -= left - (plot.X - inner.X);
						plot.X = inner.X + left;
					}
					int right = m_extraMargins.Width - inner.Right;
					if (right > inner.Right - plot.Right)
						plot.Width -= right - (inner.Right - plot.Right);
				}
				if (m_extraMargins.Height != 0)
				{
					int top = inner.Y - m_extraMargins.Y;
					if (top > plot.Y - inner.Y)
					{
						plot.Height -= top - (plot.Y - inner.Y);
						plot.Y = inner.Y + top;
					}
					int bottom = m_extraMargins.Height - inner.Bottom;
					if (bottom > inner.Bottom - plot.Bottom)
						plot.Height -= bottom - (inner.Bottom - plot.Bottom);
				}
				if (plot.Width < 1) plot.Width = 1;
				if (plot.Height < 1) plot.Height = 1;

				// place each axis against the plot; its place and size set its scaling
				for (int i = 0; i < 3; i++)
				{
					ChartAxis a = axes[i];
					Rectangle ar = plot;
					switch (a.m_compass)
					{
						case C1.Win.C1ChartBase.CompassEnum.North:
							ar = new Rectangle(plot.X, plot.Y - thick[i], plot.Width, thick[i]);
							break;
						case C1.Win.C1ChartBase.CompassEnum.South:
							ar = new Rectangle(plot.X, plot.Bottom, plot.Width, thick[i]);
							break;
						case C1.Win.C1ChartBase.CompassEnum.West:
							ar = new Rectangle(plot.X - thick[i], plot.Y, thick[i], plot.Height);
							break;
						case C1.Win.C1ChartBase.CompassEnum.East:
							ar = new Rectangle(plot.Right, plot.Y, thick[i], plot.Height);
							break;
					}
					a.AutoPosition(g, ar);
					// the axis line stands at the plot's edge whatever its labels take
					switch (a.m_compass)
					{
						case C1.Win.C1ChartBase.CompassEnum.North:
							a.m_location.Y = plot.Y - a.m_size.Height;
							break;
						case C1.Win.C1ChartBase.CompassEnum.South:
							a.m_location.Y = plot.Bottom;
							break;
						case C1.Win.C1ChartBase.CompassEnum.West:
							a.m_location.X = plot.X - a.m_size.Width;
							break;
						case C1.Win.C1ChartBase.CompassEnum.East:
							a.m_location.X = plot.Right;
							break;
					}
					bool ns = a.m_compass == C1.Win.C1ChartBase.CompassEnum.North || a.m_compass == C1.Win.C1ChartBase.CompassEnum.South;
					changed |= takesSpace(a) && (ns ? a.m_size.Height : a.m_size.Width) != thick[i];
				}
				if (!changed)
					break;
			}
			PlotArea.AutoPosition(g, plot);
			if (PlotArea.Is3DPlot)
			{
				PlotArea.m_view3d.CalculateDeltas();
				foreach (ChartAxis a in axes)
					a.Adjust3DPosition();
			}
			else
				PlotArea.m_view3d.ClearDeltas();
		}

		/// <summary>
		/// Area and plot background, the axes under the data, the data, the axes on top, then the axis lines again.
		/// </summary>
		public override void Draw(Graphics g, Rectangle r)
		{
			if (!m_visible)
				return;
			base.Draw(g, r);
			PlotArea.BaseDraw(g, r);
			foreach (ChartAxis a in axes)
				if (!a.OnTop)
					a.Draw(g, r);
			PlotArea.Draw(g, r);
			foreach (ChartAxis a in axes)
				if (a.OnTop)
					a.Draw(g, r);
			foreach (ChartAxis a in axes)
				a.RedrawAxisLine(g);
		}
	}

	/// <summary>
	/// Data extremes of the groups, kept while the axes are laid out.
	/// </summary>
	internal class axisCache
	{
		internal double m_xMax = double.NaN;
		internal double m_xMin = double.NaN;
		internal double m_yMax = double.NaN;
		internal double m_yMin = double.NaN;
		internal double m_y2Max = double.NaN;
		internal double m_y2Min = double.NaN;
	}

	/// <summary>
	/// The settings of a chart area that are saved with the chart.
	/// </summary>
	public class AreaSerializer
	{
		private bool m_inverted = false;
		private int m_depth = 0;
		private int m_elevation = 0;
		private int m_rotation = 0;

		public AreaSerializer()
		{
		}

		public bool Inverted
		{
			get { return m_inverted; }
			set { m_inverted = value; }
		}

		// the 3D view of the plot area
		public int Depth
		{
			get { return m_depth; }
			set { m_depth = value; }
		}

		public int Elevation
		{
			get { return m_elevation; }
			set { m_elevation = value; }
		}

		public int Rotation
		{
			get { return m_rotation; }
			set { m_rotation = value; }
		}
	}
}
