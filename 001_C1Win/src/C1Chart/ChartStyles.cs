/*
 * Line, symbol and grid styles for series and axes. Each setter stores its value and then calls
 * NotifyChanges on the attached iNotifyChanges, if any. Thickness and Size clamp negative input to
 * zero. Some fields are internal because other classes write them: ChartDataSerializer sets the
 * modified flags on loaded series, and drawGrid writes the grid spacing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// The line of a series: colour and thickness.
	/// </summary>
	public class ChartLineStyle
	{
		internal iNotifyChanges m_notify = null;
		/// <summary>
		/// Set to true by ChartDataSerializer.SetChartData for series loaded from saved data.
		/// </summary>
		internal bool m_colorModified = false;
		internal Color m_color = Color.Black;
		internal int m_thickness = 1;

		public ChartLineStyle(iNotifyChanges notify)
		{
			m_notify = notify;
		}

		private void NotifyChanges()
		{
			if (m_notify != null)
				m_notify.NotifyChanges();
		}

		public Color Color
		{
			get { return m_color; }
			set
			{
				m_color = value;
				NotifyChanges();
			}
		}

		public int Thickness
		{
			get { return m_thickness; }
			set
			{
				// Negative values become 0; for example, -3 gives 0, and _createCFPen then returns
				// null.
				m_thickness = value < 0 ? 0 : value;
				NotifyChanges();
			}
		}

		// null when no line is drawn
		internal CFPen _createCFPen(Bitmap bmp)
		{
			// Callers get null, not a pen, for a zero thickness or a fully transparent colour, and
			// must check for it.
			if (m_thickness <= 0 || m_color.A == 0)
				return null;
			return new CFPen(m_color, m_thickness);
		}
	}

	/// <summary>
	/// The symbol of a series: shape, colour and size in pixels.
	/// </summary>
	public class ChartSymbolStyle
	{
		internal iNotifyChanges m_notify = null;
		internal bool m_colorModified = false;
		internal bool m_shapeModified = false;
		private SymbolShapeEnum m_shape = SymbolShapeEnum.None;
		private Color m_color = Color.Black;
		private int m_size = 5;

		public ChartSymbolStyle(iNotifyChanges notify)
		{
			m_notify = notify;
		}

		private void NotifyChanges()
		{
			if (m_notify != null)
				m_notify.NotifyChanges();
		}

		public SymbolShapeEnum Shape
		{
			get { return m_shape; }
			set
			{
				m_shape = value;
				NotifyChanges();
			}
		}

		public Color Color
		{
			get { return m_color; }
			set
			{
				m_color = value;
				NotifyChanges();
			}
		}

		public int Size
		{
			get { return m_size; }
			set
			{
				m_size = value < 0 ? 0 : value;
				NotifyChanges();
			}
		}
	}

	/// <summary>
	/// The grid lines of an axis: shown or not, and spaced by the axis ticks or by Spacing.
	/// </summary>
	public class ChartGridStyle
	{
		private iNotifyChanges m_notify = null;
		private bool m_visible = false;
		private bool m_autoSpace = true;
		/// <summary>
		/// Internal because drawGrid stores UnitMajor or UnitMinor here when AutoSpace is on.
		/// </summary>
		internal double m_spacing = 0.0;
		private Color m_color = Color.LightGray;

		/// <summary>
		/// Creates a grid with no notifier; setNotifyChanges can attach one later.
		/// </summary>
		internal ChartGridStyle()
		{
		}

		public ChartGridStyle(iNotifyChanges notify)
		{
			m_notify = notify;
		}

		internal void setNotifyChanges(iNotifyChanges notify)
		{
			m_notify = notify;
		}

		private void NotifyChanges()
		{
			if (m_notify != null)
				m_notify.NotifyChanges();
		}

		public bool Visible
		{
			get { return m_visible; }
			set
			{
				m_visible = value;
				NotifyChanges();
			}
		}

		public bool AutoSpace
		{
			get { return m_autoSpace; }
			set
			{
				m_autoSpace = value;
				NotifyChanges();
			}
		}

		public double Spacing
		{
			get { return m_spacing; }
			set
			{
				m_spacing = value;
				NotifyChanges();
			}
		}

		public Color Color
		{
			get { return m_color; }
			set
			{
				m_color = value;
				NotifyChanges();
			}
		}

		internal CFPen _createCFPen(Bitmap bmp)
		{
			// Grid lines are always dashed and use the grid colour at the pen's default width.
			CFPen p = new CFPen(m_color);
			((Pen)p).DashStyle = DashStyle.Dash;
			return p;
		}
	}
}
