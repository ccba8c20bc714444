namespace C1.Win.C1Chart
{
	public enum AxisIdEnum
	{
		X, Y, Y2
	}

	public enum Chart2DTypeEnum
	{
		XYPlot, Pie, Bar, Area, HiLo, HiLoOpenClose, Candle, Polar, Radar, Bubble
	}

	/// <summary>
	/// How a series takes part in the chart (Include is Show).
	/// </summary>
	public enum SeriesDisplayEnum
	{
		Show = 0, Include = 0, Hide = 1, Exclude = 2, ExcludeHoles = 3
	}

	public enum FitTypeEnum
	{
		Line, Spline, Beziers
	}

	public enum CoordinateFocusEnum
	{
		XandYCoord, XCoord, YCoord
	}

	public enum LabelCompassEnum
	{
		North, NorthEast, East, SouthEast, South, SouthWest, West, NorthWest, Radial, Orthogonal
	}

	public enum AttachMethodEnum
	{
		Coordinate, DataCoordinate, DataIndex, DataIndexY
	}

	public enum BubbleMethodEnum
	{
		Diameter, Area
	}

	public enum TickMarksEnum
	{
		None, Inside, Outside, Cross
	}

	public enum TickLabelsEnum
	{
		None, NextToAxis
	}

	public enum AnnotationMethodEnum
	{
		Values, ValueLabels
	}

	/// <summary>
	/// Format of axis annotations; the same values as C1.Win.C1ChartBase.AnnotationFormatEnum.
	/// </summary>
	public enum FormatEnum
	{
		NumericGeneral, NumericManual, NumericCurrency, NumericExponential, NumericPercentage,
		NumericRoundtrip, NumericHexadecimal, DateManual
	}

	public enum ShadingEnum
	{
		None, ColorDark
	}

	public enum PlaneEnum
	{
		Horizontal, Vertical
	}

	/// <summary>
	/// Side of the chart; the same values as C1.Win.C1ChartBase.CompassEnum.
	/// </summary>
	public enum CompassEnum
	{
		North, South, East, West
	}

	/// <summary>
	/// Shape of a symbol; the same values as C1.Win.C1ChartBase.SymbolShapeEnum.
	/// </summary>
	public enum SymbolShapeEnum
	{
		None, Dot, Box, Tri, Diamond, Star, Cross, Circle, Square, InvertedTri, OpenTri, OpenDiamond
	}
}
