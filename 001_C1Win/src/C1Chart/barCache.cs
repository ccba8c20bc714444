using System;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// What a drawn bar group keeps: its scaling, its bars and their polygons.
	/// </summary>
	internal class barCache : xyCache
	{
		internal barPointList barList = null;

		internal barCache(ChartPlot plotarea, ChartGroup group) : base(plotarea, group)
		{
		}
	}
}
