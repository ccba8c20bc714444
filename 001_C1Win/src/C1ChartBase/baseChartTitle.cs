namespace C1.Win.C1ChartBase
{
	/// <summary>
	/// A title of the chart (header or footer): its text drawn in its style at its compass side.
	/// </summary>
	public class baseChartTitle : baseChartRect
	{
		public baseChartTitle(baseChartStyle c1Style, iChartRect owner) : base(c1Style, owner)
		{
		}
	}
}
