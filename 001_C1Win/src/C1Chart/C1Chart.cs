using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// The chart control: two chart groups of data drawn in a chart area with axes, under a header,
	/// over a footer, beside a legend, with labels on top.
	/// </summary>
	public class C1Chart : Control, iChartRect
	{
		private baseStyleContext m_styleContext = null;
		private baseChartStyle m_chartStyle = null;
		private Style m_style = null;
		private ArrayList m_elementStyles = new ArrayList();
		private ChartGroups m_groups = null;
		internal ChartArea _chartarea = null;
		private Area m_area = null;
		private Title m_header = null;
		private Title m_footer = null;
		internal ChartLegend m_legend = null;
		private Legend m_legendWrapper = null;
		private ChartLabels m_labels = null;
		// off-screen bitmap for pens and graphics for measuring when no other is at hand
		internal Bitmap m_osBmp = null;
		internal Graphics m_osGraph = null;
		private bool m_painting = false;

		public C1Chart()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint |
				ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);

			m_styleContext = new baseStyleContext();
			m_chartStyle = new baseChartStyle(m_styleContext.AddStyle("Control"));
			m_style = new Style(m_chartStyle);

			m_groups = new ChartGroups(this);

			_chartarea = new ChartArea(newStyle("Area"), this);
			m_area = Area.newAreaFromChartArea(_chartarea);

			baseChartTitle header = new baseChartTitle(newStyle("Header"), this);
			header.m_compass = C1.Win.C1ChartBase.CompassEnum.North;
			m_header = new Title(header);
			baseChartTitle footer = new baseChartTitle(newStyle("Footer"), this);
			footer.m_compass = C1.Win.C1ChartBase.CompassEnum.South;
			m_footer = new Title(footer);

			m_legend = new ChartLegend(newStyle("Legend"), this);
			m_legend.m_visible = false;
			m_legendWrapper = new Legend(m_legend);

			m_labels = new ChartLabels(this);

			m_osBmp = new Bitmap(1, 1);
			m_osGraph = Graphics.FromImage(m_osBmp);

			m_styleContext.StyleChanged += new C1.Util.Styles.StyleEventHandler(onStyleChanged);
		}

		private baseChartStyle newStyle(string name)
		{
			baseChartStyle s = new baseChartStyle(m_styleContext.AddStyle(name, m_chartStyle.utilStyle()));
			m_elementStyles.Add(s);
			return s;
		}

		private void onStyleChanged(object sender, C1.Util.Styles.StyleEventArgs e)
		{
			((iChartRect)this).Invalidate();
		}

		// changes made while the chart draws itself do not ask for another paint
		void iChartRect.Invalidate()
		{
			if (!m_painting)
				Invalidate();
		}

		#region public surface
		public ChartGroups ChartGroups
		{
			get { return m_groups; }
		}

		public Area ChartArea
		{
			get { return m_area; }
		}

		public Title Header
		{
			get { return m_header; }
		}

		public Title Footer
		{
			get { return m_footer; }
		}

		public Legend Legend
		{
			get { return m_legendWrapper; }
		}

		public ChartLabels ChartLabels
		{
			get { return m_labels; }
		}

		public Style Style
		{
			get { return m_style; }
		}

		[Browsable(false)]
		public baseStyleContext StyleContext
		{
			get { return m_styleContext; }
			set
			{
				// the elements take the styles of their names from the new context
				m_styleContext.StyleChanged -= new C1.Util.Styles.StyleEventHandler(onStyleChanged);
				m_styleContext = value;
				m_styleContext.StyleChanged += new C1.Util.Styles.StyleEventHandler(onStyleChanged);
				replaceStyle(m_chartStyle);
				foreach (baseChartStyle s in m_elementStyles)
					replaceStyle(s);
				foreach (baseChartRect e in new baseChartRect[] { _chartarea.AxisX, _chartarea.AxisY, _chartarea.AxisY2, _chartarea.PlotArea })
					replaceStyle(e.m_ChartStyle);
				replaceStyle(m_labels._defaultLabelStyle);
				foreach (Label l in m_labels.LabelsCollection)
					replaceStyle(l._style);
				Invalidate();
			}
		}

		private void replaceStyle(baseChartStyle s)
		{
			string name = s.getStyleName();
			if (m_styleContext.HasStyle(name))
				s.replaceStyle(m_styleContext.GetStyle(name));
		}

		/// <summary>
		/// The chart's layout as XML: titles, legend, area, axes, the groups with their data, styles and labels.
		/// </summary>
		public string SaveChartToString()
		{
			return new Chart2DPropBag(this).Save();
		}

		/// <summary>
		/// Sets the chart's layout from XML written by SaveChartToString.
		/// </summary>
		public void LoadChartFromString(string xml)
		{
			new Chart2DPropBag(this).Load(xml);
		}

		public void SaveChartToFile(string fileName)
		{
			System.IO.File.WriteAllText(fileName, SaveChartToString());
		}

		public void LoadChartFromFile(string fileName)
		{
			LoadChartFromString(System.IO.File.ReadAllText(fileName));
		}

		internal C1.Util.Styles.Style AddStyle(string name, baseChartStyle parent)
		{
			return m_styleContext.AddStyle(name, parent.utilStyle());
		}

		internal string getVersion()
		{
			return GetType().Assembly.GetName().Version.ToString();
		}

		/// <summary>
		/// The chart drawn at its current size.
		/// </summary>
		public Bitmap GetImage()
		{
			int w = Width > 0 ? Width : 1, h = Height > 0 ? Height : 1;
			Bitmap bmp = new Bitmap(w, h);
			Graphics g = Graphics.FromImage(bmp);
			DrawChart(g, new Rectangle(0, 0, w, h));
			g.Dispose();
			return bmp;
		}
		#endregion

		#region painting
		protected override void OnPaint(PaintEventArgs e)
		{
			DrawChart(e.Graphics, ClientRectangle);
			base.OnPaint(e);
		}

		/// <summary>
		/// Lays out the titles and the legend by compass, then the chart area in what is left, and draws:
		/// background, titles, area (plot background, axes, data), legend, labels.
		/// </summary>
		internal void DrawChart(Graphics g, Rectangle r)
		{
			m_painting = true;
			try
			{
				m_chartStyle.Draw(g, r, null, null);
				Rectangle rest = m_chartStyle.GetInnermostRect(r);
				baseChartRect[] outer = new baseChartRect[] { m_header.m_title, m_footer.m_title, m_legend };
				foreach (baseChartRect rc in outer)
				{
					rc.AutoPosition(g, rest);
					rest = rc.RemainingRect(rest);
				}
				_chartarea.AutoPosition(g, rest);

				m_header.m_title.Draw(g, r);
				m_footer.m_title.Draw(g, r);
				_chartarea.Draw(g, r);
				m_legend.Draw(g, r);
				m_labels.DrawLabels(g, r);
			}
			finally
			{
				m_painting = false;
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_osGraph != null)
					m_osGraph.Dispose();
				if (m_osBmp != null)
					m_osBmp.Dispose();
				m_osGraph = null;
				m_osBmp = null;
			}
			base.Dispose(disposing);
		}
	}
}
