namespace C1.Win.C1ChartBase
{
	using System;
	using C1.Util.Styles.Borders;
	using C1.Util.Styles;
	using System.Xml.Serialization;
	using System.ComponentModel.Design;

	/// <summary>
	/// The event arguments class for events of <see cref="baseChartRect"/>.
	/// </summary>
	public class baseChartRectEventArgs : EventArgs
	{
		/// <summary>
		/// The object on which the Event initially occurred.
		/// </summary>
		public readonly baseChartRect rect;
		/// <summary>
		/// Keeps the rectangle the event refers to.
		/// </summary>
		public baseChartRectEventArgs(baseChartRect l)
		{ rect = l; }
	}
}
