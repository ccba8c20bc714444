namespace C1.Win.C1ChartBase
{
	using System.Drawing;

	/// <summary>
	/// An owner of chart rectangles: it repaints when one of them changes.
	/// </summary>
	public interface iChartRect
	{
		void Invalidate();
	}

	/// <summary>
	/// The series a legend lists.
	/// </summary>
	public interface IChartSeriesInfo
	{
		int Count { get; }
		string[] GetLabels();
		string[] GetLabelsUnique();
		void SetSeriesRect(int series, Rectangle rect);
	}

	public delegate void baseChartStyleEventHandler(object sender, baseChartStyleEventArgs e);
}
