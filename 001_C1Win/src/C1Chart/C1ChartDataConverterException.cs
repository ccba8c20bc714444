using System;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Thrown when a value cannot be converted to or from the chart's doubles.
	/// </summary>
	public class C1ChartDataConverterException : Exception
	{
		public C1ChartDataConverterException(string message, double value)
			: base(message + " (" + value.ToString() + ")")
		{
		}
	}
}
