/*
 * Holds a chart's floating text labels and a shared default label style, and handles painting and
 * hit-testing for them. The chart-bound constructor creates the default style under the chart's
 * own style and repaints the chart whenever that style changes. DrawLabels paints visible labels
 * in collection order. getLabelAtCoord searches in reverse order, so where labels overlap, the one
 * painted last is the one found.
 */
using System.Drawing;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Chart labels.
	/// </summary>
	public class ChartLabels
	{
		#region private members
		C1Chart m_chart = null;
		baseChartStyle m_defStyle = null;
		LabelsCollection m_labelsCollection = null;
		/// <summary>
		/// Counter behind _unique; it only grows, so each call gets a number not handed out before
		/// by this instance.
		/// </summary>
		int m_unique = 0;
		#endregion
		#region constructors
		/// <summary>
		/// Prototype constructor.
		/// </summary>
		public ChartLabels()
		{
			m_labelsCollection = new LabelsCollection( this );
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="chart">Chart object.</param>
		public ChartLabels( C1Chart chart )
		{
			m_chart = chart;
			// The default label style is a child of the chart's base style, so it inherits
			// everything except the transparent background set below.
			m_defStyle = new baseChartStyle( m_chart.AddStyle( "LabelStyleDefault",  m_chart.Style._style ) );
			m_defStyle.BackColor = System.Drawing.Color.Transparent;
			m_defStyle.setAsDefaultStyle();
			m_defStyle.StyleChanged += new baseChartStyleEventHandler(onDefStyleChanged);
			m_labelsCollection = new LabelsCollection( this );
		}
		#endregion

		#region protected methods
		/// <summary>
		/// Number used for label control naming.
		/// </summary>
		internal int _unique()
		{
			int idx = m_unique;
			m_unique++;
			return idx;
		}
		#endregion

		#region internal properties/methods
		internal void setChart( C1Chart chart )
		{
			m_chart = chart;
		}
		/// <summary>
		/// The handler is detached while the style is swapped and then reattached, so the swap
		/// itself does not trigger NotifyChanges.
		/// </summary>
		internal void setDefaultStyle( C1.Util.Styles.Style bcStyle )
		{
			m_defStyle.StyleChanged -= new baseChartStyleEventHandler(onDefStyleChanged);
			m_defStyle.setStyle( bcStyle );
			m_defStyle.StyleChanged += new baseChartStyleEventHandler(onDefStyleChanged);
		}
		internal void replaceContext( baseChartStyle styleInNewContext )
		{
			m_defStyle.replaceStyle( styleInNewContext.utilStyle() );
		}
		internal C1Chart _chart
		{
			get { return m_chart; }
		}
		internal int Count
		{
			get { return m_labelsCollection.Count; }
		}
		/// <summary>
		/// Returns <c>True</c> and label index for a given coordinate. If there is no label at given coordinate,
		/// return <c>False</c>.
		/// </summary>
		/// <param name="XCoord">X Coordinate.</param>
		/// <param name="YCoord">Y Coordinate.</param>
		/// <param name="LabelIndex">Label index.</param>
		public bool LabelFromCoord( int XCoord, int YCoord, ref int LabelIndex)
		{
			int regionCode;
			// A label index of -1 means no hit, so the method returns false in that case.
			LabelIndex = getLabelAtCoord( XCoord, YCoord, out regionCode);
			return LabelIndex >= 0;
		}
		/// <summary>
		/// Walks from the last label to the first, skipping null and hidden labels, and returns the
		/// first label whose region code is non-zero. For example, with labels 0 and 1 both
		/// covering the point, it returns 1. When nothing is hit, regionCode is 0 and the result is
		/// -1.
		/// </summary>
		internal int getLabelAtCoord( int XCoord, int YCoord, out int regionCode )
		{
			int count = Count;
			if ( count > 0 )
			{
				for ( int i = count - 1; i >= 0; i-- )
				{
					ChartLabel label = this[i]._label;
					if ( label != null && label.Visible )
					{
						int localRegionCode = label.getRegionCode( XCoord, YCoord);
						if ( localRegionCode != 0 )
						{
							regionCode = localRegionCode;
							return i;
						}
					}
				}
			}
			regionCode = 0;
			return -1;
		}
		/// <summary>
		/// Returns only the region code of the topmost visible label under the point, or 0 if there
		/// is none.
		/// </summary>
		internal int getRegionCode( int XCoord, int YCoord )
		{
			int regionCode;
			getLabelAtCoord( XCoord, YCoord, out regionCode);
			return regionCode;
		}
		internal void setLabelsCollection(LabelsCollection labColl)
		{
			m_labelsCollection = labColl;
		}

		/// <summary>
		/// Paints in ascending index order, so later labels cover earlier ones; this matches the
		/// reverse search in getLabelAtCoord.
		/// </summary>
		internal void DrawLabels(Graphics g, Rectangle r)
		{
			int labelsCount = m_labelsCollection.Count;
			if (labelsCount > 0)
			{
				for (int i = 0; i < labelsCount; i++)
				{
					Label lab = this[i];
					ChartLabel cLab = lab._label;
					if (cLab.Visible)
					{
						cLab.Draw(g, r);
					}
				}
			}
		}
		#endregion
		#region internal members
		internal void NotifyChanges()
		{
			m_chart.Invalidate();
		}

		private void onDefStyleChanged(object sender, baseChartStyleEventArgs e)
		{
			NotifyChanges();
		}

		#endregion
		#region public properties/methods
		internal baseChartStyle _defaultLabelStyle
		{
			get { return m_defStyle; }
			// Assigning a new default style repaints the chart straight away, but does not attach
			// the change handler to the new style.
			set { m_defStyle = value; NotifyChanges(); }
		}
		public Style DefaultLabelStyle
		{
			// Each read wraps the same underlying style in a new public Style object.
			get { return new Style(m_defStyle); }
		}
		/// <summary>
		/// Returns labels collection.
		/// </summary>
		public LabelsCollection LabelsCollection
		{
			get { return m_labelsCollection; }
		}
		/// <summary>
		/// Returns <see cref="C1.Win.C1Chart.Label"/> at a give index.
		/// </summary>
		public Label this[int index]
		{
			get { return m_labelsCollection[index]; }
		}
		/// <summary>
		/// Returns Label with given name.
		/// </summary>
		public Label this[string name]
		{
			get { return m_labelsCollection[name]; }
		}

		#endregion

	}
}
