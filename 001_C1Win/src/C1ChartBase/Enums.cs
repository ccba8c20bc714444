namespace C1.Win.C1ChartBase
{
	public enum CompassEnum
	{
		North, South, East, West
	}

	public enum LegendOrientationEnum
	{
		Auto, Horizontal, Vertical
	}

	/// <summary>
	/// Style of a border; the same values as C1.Util.Styles.Borders.BorderStyleEnum.
	/// </summary>
	public enum BorderStyleEnum
	{
		None, Solid, Double, Dashed
	}

	/// <summary>
	/// Alignment of a string in its rectangle.
	/// </summary>
	public enum StringAlignment
	{
		Near, Center, Far
	}

	/// <summary>
	/// Shape of a symbol; the same values as C1.Win.C1Chart.SymbolShapeEnum.
	/// </summary>
	public enum SymbolShapeEnum
	{
		None, Dot, Box, Tri, Diamond, Star, Cross, Circle, Square, InvertedTri, OpenTri, OpenDiamond
	}

	/// <summary>
	/// Format of axis annotations; the same values as C1.Win.C1Chart.FormatEnum.
	/// </summary>
	public enum AnnotationFormatEnum
	{
		NumericGeneral, NumericManual, NumericCurrency, NumericExponential, NumericPercentage,
		NumericRoundtrip, NumericHexadecimal, DateManual
	}
}
