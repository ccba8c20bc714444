using System;
using System.Drawing;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Draws an Area chart group.
	/// </summary>
	internal class AreaPlot : c1DataDraw
	{
		public AreaPlot(ChartPlot plotarea, ChartGroup group) : base(plotarea, group)
		{
		}

		// the area between each series and the X axis is issue 8's
		public override void DrawData(Graphics g, Rectangle r)
		{
			m_group._plotCache = null;
		}
	}
}
