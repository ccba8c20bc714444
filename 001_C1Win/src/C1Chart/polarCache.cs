using System;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// What a drawn polar group keeps.
	/// </summary>
	internal class polarCache : noCache
	{
		internal polarCache(ChartPlot plotarea, ChartGroup group) : base(plotarea, group)
		{
		}
	}
}
