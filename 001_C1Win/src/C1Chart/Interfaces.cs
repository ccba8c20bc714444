using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// An object told when one of its parts changes.
	/// </summary>
	public interface iNotifyChanges
	{
		void NotifyChanges();
	}

	/// <summary>
	/// What a drawn group keeps to map between data and pixels and to find points under the mouse.
	/// </summary>
	internal interface iPlotCache
	{
		Point getCoordFromDataCoord(double x, double y);
		PointD getDataCoordFromCoord(int x, int y);
		Point getChartDataPointPosition(int seriesIndex, int pointIndex);
		PointD getUnitRadialOffsets(int seriesIndex, int pointIndex);
		PointD getUnitOrthogonalOffsets(int seriesIndex, int pointIndex);
		bool getNearestDataPoint(int x, int y, CoordinateFocusEnum focus, out int seriesIndex, out int pointIndex, out int distance);
		Rectangle getRectFromDataIndex(int seriesIndex, int pointIndex);
	}

	public delegate void ChartDataSeriesEventHandler(object sender, ChartDataSeriesEventArgs e);
}
