using System;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// What a drawn radar group keeps: its points by X value.
	/// </summary>
	internal class radarCache : polarCache
	{
		private barPointList m_points = null;

		internal radarCache(ChartPlot plotarea, ChartGroup group) : base(plotarea, group)
		{
		}

		internal void setBarPointList(barPointList points)
		{
			m_points = points;
		}
	}
}
