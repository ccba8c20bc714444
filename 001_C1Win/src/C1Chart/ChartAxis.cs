/*
 * Computes the value range, tick spacing and screen placement of one chart axis (X, Y or Y2) and
 * draws it for cartesian, polar or radar charts. AutoPosition clears the owning area's shared
 * cache of data extremes, hides the axis when no maximum can be found, picks the side (compass)
 * the axis sits on and then positions it. Cartesian positioning calls calculateParameters, which
 * reads extremes through that cache, rounds min and max outward and derives major and minor steps
 * from how many measured labels fit along the axis. Scaling and Translation turn a value into a
 * pixel as value*Scaling+Translation, and getValuePosition, label measuring and drawing all share
 * that mapping. Draw lets the base class paint the rectangle and then draws either the cartesian
 * axis or the circular one, with X ticks on the rim and Y ticks as concentric rings. When the axis
 * has an owner, the setters for Min, Max, the auto flags and IsLogarithmic recompute the range and
 * then call NotifyChanges.
 */
using System;
using System.Drawing;
using C1.Win.C1ChartBase;
using C1.Win;
using C1.Util.Styles;
using System.ComponentModel; using System.Drawing.Drawing2D;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// baseChartAxis represents the common interface to 
	/// configure axis for 1D,2D,3D charts.
	/// </summary>
	internal partial class ChartAxis : baseChartRect, iNotifyChanges
	{

		#region private constant(maxtickExtent)
		/// <summary>
		/// major size factor
		/// </summary>
		private const int majorSizeFactor = 3;
		/// <summary>
		/// minor size factor
		/// </summary>
		private const int minorSizeFactor = 2;
		/// <summary>
		/// Defines the amount of space, in number of pixels, the Chart displays between axes.
		/// </summary>
		private const float annospace = 1f;
		/// <summary>
		/// Determines ratio denominator.
		/// </summary>
		private const int ratioDenominator = 8;
		#endregion // private constant

		#region internal initialization
		/// <summary>
		/// Initialize baseChartAxis
		/// </summary>
		internal void init(){
			// Used only by the two lighter constructors, which skip the style setup done by the
			// three-argument constructor, so the grid styles stay null here; this is why fromOther
			// checks the source grid styles for null before sharing them.
			m_visible = true;
			m_valueLabels = new ValueLabelsCollection();
		}
		#endregion // internal initialization

		#region fields
		protected AxisIdEnum m_axisId = AxisIdEnum.X;
		protected Rectangle m_axisRect = Rectangle.Empty;
		protected int m_thickness = 2;
		protected bool m_reversed = false;
		/// <summary>
		/// Three-state flag: 0 lets OnTop follow the chart (filled charts put the axis on top), a
		/// positive value forces it on top, and a negative value forces it off.
		/// </summary>
		protected int m_onTop = 0;
		protected bool m_autoMax = true;
		protected bool m_autoMin = true;
		protected bool m_autoMajor = true;
		protected bool m_autoMinor = true;
		/// <summary>
		/// Stays true until the Compass setter runs; while true, AutoPosition chooses the side from
		/// the axis id, the chart kind and inversion, and once false only AdjustCartesianCompass
		/// corrects a side that no longer fits the orientation.
		/// </summary>
		protected bool m_defCompass = true;
		protected bool m_log = false;
		protected TickMarksEnum m_tickMajor = TickMarksEnum.Outside;
		protected TickMarksEnum m_tickMinor = TickMarksEnum.Outside;
		protected TickLabelsEnum m_tickLabels = TickLabelsEnum.NextToAxis;
		protected baseChartAnnotation m_anno = new baseChartAnnotation();
		/// <summary>
		/// Raw data extremes taken from getDataExtreme; m_max and m_min below are the displayed
		/// range after auto rounding, padding or user settings.
		/// </summary>
		protected double m_dataMax = 0.0;
		protected double m_dataMin = 0.0;
		protected double m_max = 0.0;
		protected double m_min = 0.0;
		protected double m_major = 0.0;
		protected double m_minor = 0.0;
		/// <summary>
		/// NaN means ticks start at m_min; bar, HLOC and candle padding store the unpadded minimum
		/// here so tick values still start at the rounded data minimum after m_min is pushed
		/// outward.
		/// </summary>
		protected double m_firstTick = double.NaN;
		/// <summary>
		/// m_prec is the precision of the whole range from NicePrecision and is passed negated to
		/// PrecCeil, PrecFloor and NiceNumber; m_tprec is the precision used when generating tick
		/// values.
		/// </summary>
		protected int m_prec = 1;
		protected int m_tprec = 1;
		protected bool m_isShowing = true;
		protected ChartGridStyle m_gridMajor = null;
		protected ChartGridStyle m_gridMinor = null;
		protected AnnotationMethodEnum m_annoMethod = AnnotationMethodEnum.Values;
		protected ValueLabelsCollection m_valueLabels = null;
		private string m_name = null;
		/// <summary>
		/// Set by DrawCircularAxis to the number of major values; UnitMajor and UnitMinor divide
		/// the circular maximum by it on a radar X axis.
		/// </summary>
		private int m_majorCount = 0;
		private Font m_symFont = null;
		/// <summary>
		/// Set by Adjust3DPosition when the axis lies on the back plane of a 3D view; Translation
		/// then subtracts the view depth offset so values line up with that plane.
		/// </summary>
		private bool isOnBackPlane = false;
		#endregion // fields


		internal ChartAxis(){
			init();
		}
		internal ChartAxis(AxisIdEnum axisId){
			m_axisId = axisId;
			init();
		}

		#region ctor
		/// <summary>
		/// Initializes the new baseChartAxis instance
		/// </summary>
		/// <param name="c1Style">baseChartStyle(C1Style)</param>
		/// <param name="chartarea">chart area(ChartArea)</param>
		/// <param name="axisId">axis id(AxisIdEnum)</param>
		public ChartAxis(baseChartStyle c1Style, ChartArea chartarea, AxisIdEnum axisId) : base(c1Style,chartarea) {
			// The axis border is switched off, and each known axis id gets its default side,
			// rotation, alignment and name: X sits South unrotated and centred, Y sits West
			// rotated 270 and Y2 sits East rotated 90. An id outside these three leaves compass,
			// region code and name unset.
			m_ChartStyle.Border.BorderStyle = BorderStyleEnum.None;
			m_axisId = axisId;
			switch(axisId)
			{
				case AxisIdEnum.X:
					m_ChartStyle.Rotation = RotationEnum.Rotate0 ; 
					m_ChartStyle.HorizontalAlignment = AlignHorzEnum.Center ; 
					m_ChartStyle.VerticalAlignment = AlignVertEnum.Bottom ; 
					m_compass = C1.Win.C1ChartBase.CompassEnum.South;
					m_regionCode = 6;
					m_name = "X";
					break;
				case AxisIdEnum.Y:
					m_ChartStyle.Rotation = RotationEnum.Rotate270 ; 
					m_ChartStyle.HorizontalAlignment = AlignHorzEnum.Near ; 
					m_ChartStyle.VerticalAlignment = AlignVertEnum.Center ; 
					m_compass = C1.Win.C1ChartBase.CompassEnum.West;
					m_regionCode = 7;
					m_name = "Y";
					break;
				case AxisIdEnum.Y2:
					m_ChartStyle.Rotation = RotationEnum.Rotate90 ; 
					m_ChartStyle.HorizontalAlignment = AlignHorzEnum.Far ; 
					m_ChartStyle.VerticalAlignment = AlignVertEnum.Center ; 
					m_compass = C1.Win.C1ChartBase.CompassEnum.East;
					m_regionCode = 8;
					m_name = "Y2";
					break;
			}
			// Grid styles and value labels are created with this axis as owner, so their later
			// changes can notify this axis.
			m_gridMajor = new ChartGridStyle(this);
			m_gridMinor = new ChartGridStyle(this);
			m_valueLabels = new ValueLabelsCollection(this);
			m_visible = true;
		}
		#endregion // ctor

		#region public / protected method
		/// <summary>
		/// NotifyChanges
		/// </summary>
		public override void  NotifyChanges()
		{
 			base.NotifyChanges();
		}

		/// <summary>
		/// making it a copy of other
		/// </summary>
		/// <param name="other">another baseChartAxis</param>
		internal void fromOther(ChartAxis other)
		{
			// Copies the settings of another axis; the grid style objects and the annotation
			// object are shared by reference, and the grid styles are re-pointed so their changes
			// now notify this axis. Value labels are copied into this axis's own collection, while
			// the axis id and name stay those of this instance.
			base.fromOther(other);
			m_axisRect = other.m_axisRect;
			m_thickness = other.m_thickness;
			m_reversed = other.m_reversed;
			m_onTop = other.m_onTop;
			m_autoMax = other.m_autoMax;
			m_autoMin = other.m_autoMin;
			m_autoMajor = other.m_autoMajor;
			m_autoMinor = other.m_autoMinor;
			m_defCompass = other.m_defCompass;
			m_tickMajor = other.m_tickMajor;
			m_tickMinor = other.m_tickMinor;
			m_tickLabels = other.m_tickLabels;
			m_anno = other.m_anno;
			m_dataMax = other.m_dataMax;
			m_dataMin = other.m_dataMin;
			m_max = other.m_max;
			m_min = other.m_min;
			m_major = other.m_major;
			m_minor = other.m_minor;
			m_firstTick = other.m_firstTick;
			m_prec = other.m_prec;
			m_tprec = other.m_tprec;
			m_isShowing = other.m_isShowing;
			if (other.m_gridMajor != null) {
				m_gridMajor = other.m_gridMajor;
				m_gridMajor.setNotifyChanges(this);
			}
			if (other.m_gridMinor != null) {
				m_gridMinor = other.m_gridMinor;
				m_gridMinor.setNotifyChanges(this);
			}
			m_symFont = other.m_symFont;
			m_valueLabels.fromOther(other.m_valueLabels);
			m_annoMethod = other.m_annoMethod;
			m_log = other.m_log;
		}
		#endregion // public / protected method
		#region internal property
#region property "chart"
		/// <summary>
		/// Convenience 
		/// </summary>
		private ChartArea _area
		{
			// Cast of the owner; this is null while the axis has no owner, which the Max, Min,
			// auto-flag and log setters test through m_owner.
			get{return (ChartArea)m_owner;}
		}
		/// <summary>
		/// Convenience 
		/// </summary>
		private C1Chart _chart
		{
			get{
				if(_area==null) return null;
				return _area._chart;
			}
		}
#endregion
		#region property "_groups"
		/// <summary>
		/// Gets ChartGroups.
		/// </summary>
		private ChartGroups _groups
		{
			get {
				// Null when there is no area or chart, so callers such as _isPolar and OnTop need
				// an owned axis inside a chart.
				if(_area==null || _chart==null) return null;
				return _chart.ChartGroups;
			}
		}
		#endregion
		#region property "_isPolar"
		/// <summary>
		/// Determines whether polar or not.
		/// </summary>
		internal bool _isPolar
		{
			get 
			{ 
				// Reads the chart groups, so it is meaningful only once the axis belongs to an
				// area inside a chart.
				return _groups._hasType(Chart2DTypeEnum.Polar);
			}
		}
		#endregion
		#region property "_isRadar"
		/// <summary>
		/// Determines whether Radar or not.
		/// </summary>
		internal bool _isRadar
		{
			get 
			{ 
				return _groups._hasType(Chart2DTypeEnum.Radar);
			}
		}
		#endregion
		#region property "_isCircular"
		/// <summary>
		/// Determines whether circular or not.
		/// </summary>
		internal bool _isCircular
		{
			get 
			{ 
				// Polar or radar groups make every axis of the area circular; any other chart type
				// is treated as cartesian by _isCartesian.
				return _isPolar || _isRadar;
			}
		}
		#endregion
		#region property "_isCartesian"
		/// <summary>
		/// Determines whether cartesian or not.
		/// </summary>
		internal bool _isCartesian
		{
			get 
			{ 
				return !_isCircular;
			}
		}
		#endregion
		#region property "_isAxisX"
		/// <summary>
		/// Determines whether X axis or not.
		/// </summary>
		internal bool _isAxisX
		{
			get 
			{ 
				return m_axisId == AxisIdEnum.X;
			}
		}
		#endregion
		#region property "_isAxisY"
		/// <summary>
		/// Determines whether Y axis or not.
		/// </summary>
		internal bool _isAxisY
		{
			get 
			{ 
				return m_axisId == AxisIdEnum.Y;
			}
		}
		#endregion
		#region property "_isAxisY2"
		/// <summary>
		/// Determines whether Y2 axis or not.
		/// </summary>
		internal bool _isAxisY2
		{
			get 
			{ 
				return m_axisId == AxisIdEnum.Y2;
			}
		}
		#endregion
		#region property "_isInverted"
		/// <summary>
		/// Determines whether this axis is inverted or not.
		/// </summary>
		internal bool _isInverted
		{ 
			// Inversion is a setting of the owning area, not of the axis; it swaps which side each
			// axis takes in AutoPosition and AdjustCartesianCompass.
			get {return  _area.Inverted;}
		}
		#endregion
		#region property "_circularGroup"
		/// <summary>
		/// Gets circular ChartGroup.
		/// </summary>
		internal ChartGroup _circularGroup
		{
			// The circular settings are read from the first chart group only.
			get {return  _groups[0];}
		}
		#endregion
		#region property "_circular"
		/// <summary>
		/// Gets circular.
		/// </summary>
		internal Circular _circular
		{
			get {
				// Returns null when the chart is neither polar nor radar, so _circularStart,
				// _circularDegrees and _circularMax are meant for circular charts.
				Circular c = null;
				if (_isPolar)
				{
					c = _circularGroup.Polar;
				}
				else if (_isRadar)
				{
					c = _circularGroup.Radar;
				}
				return c;
			}
		}
		#endregion
		#region property "_circularStart"
		/// <summary>
		/// Gets circular Start.
		/// </summary>
		internal double _circularStart
		{ 
			get {return  _circular.Start;}
		}
		#endregion
		#region property "_circularDegrees"
		/// <summary>
		/// Gets boolean value that represents circular degrees.
		/// </summary>
		internal bool _circularDegrees
		{ 
			get {return  _circular.Degrees;}
		}
		#endregion
		#region property "_circularMax"
		/// <summary>
		/// Gets max of circular.
		/// </summary>
		internal  double _circularMax
		{ 
			get {return  _circular._circularMax;}
		}
		#endregion
		#region property "_awidth"
		/// <summary>
		/// Represents width.
		/// </summary>
		internal int _awidth
		{
			// Reads and writes height instead of width when the area is inverted.
			get {
				if (_isInverted)
				{
					return _height;
				}
				else 
				{
					return _width;
				}
			}
			set {
				if (_isInverted)
				{
					_height = value;
				}
				else
				{
					_width = value;
				}
			}
		}
		#endregion
		#region property "_isFilled"
		/// <summary>
		/// Determines filled or not.
		/// </summary>
		internal  bool _isFilled
		{
			get {
				// True for area charts or for a filled radar in the first group; OnTop uses this
				// as its default when m_onTop is 0.
				bool f = _groups._hasType(Chart2DTypeEnum.Area) || 
					(_groups._hasType(Chart2DTypeEnum.Radar) && _groups[0].Radar.Filled);
				return f;
			}
		}
		#endregion

		#endregion //internal property

		#region internal method
		#region method "_setOwner"
		/// <summary>
		/// Sets the owner.
		/// </summary>
		/// <param name="area">ChartArea</param>
		internal void _setOwner(ChartArea area)
		{
			// Recomputes the range right after attaching; with no Graphics passed, tick spacing
			// uses the chart's offscreen Graphics or, if that is absent too, the whole range
			// becomes one major step.
			setOwner(area);
			calculateParameters(null);
		}
		#endregion
		#region property "_rotation"
		/// <summary>
		/// Represents rotation.
		/// </summary>
		internal RotationEnum _rotation { 
			get { return m_ChartStyle.Rotation;  }
			set { m_ChartStyle.Rotation = value;  }
		}
		#endregion
		/// <summary>
		/// Finds the largest point count among non-excluded series of a bar group and returns
		/// (max-min)/count*ClusterWidth*0.0125. Example: range 0..10, 5 points, ClusterWidth 80
		/// gives 10/5*80*0.0125 = 2. Non-bar groups and groups with fewer than two points give 0.
		/// </summary>
		private double getBarAdjustment(ChartGroup group) {
			int nPts = 0;
			if (group.ChartType==Chart2DTypeEnum.Bar)
			{
				for (int i=0; i<group.ChartData.SeriesList.Count; i++) 
				{
					if (
						group.ChartData[i].Display != SeriesDisplayEnum.Exclude && 
						nPts < group.ChartData[i].PointData.Length
						)
						nPts = group.ChartData[i].PointData.Length;
				}
			}
			if (nPts>1)
				return ((m_max-m_min) / ((double)nPts) * group.Bar.ClusterWidth * 0.0125);
			return 0.0;
		}
		private bool isTimeFormat
		{
			get {
				// Each numeric format listed returns false; every other format, including the date
				// formats, is handled as a time axis by calculateParameters and the tick
				// generators.
				switch (AnnoFormat)
				{
					case FormatEnum.NumericManual:
					case FormatEnum.NumericCurrency:
					case FormatEnum.NumericGeneral:
					case FormatEnum.NumericExponential:
					case FormatEnum.NumericPercentage:
					case FormatEnum.NumericRoundtrip:
					case FormatEnum.NumericHexadecimal:
						return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Measures the formatted max and min labels, keeps the larger width and height plus one
		/// pixel, counts how many such labels fit along the axis length, divides the range into
		/// that many intervals and turns the result into a readable step. The minor step is then
		/// half the major.
		/// </summary>
		private void calculateMajorMinor(Graphics g, bool isTime, String axisAnno, double tinc)
		{
			if (m_autoMajor || m_autoMinor)
			{
				// When only the minor step is automatic, it becomes half of the user's major step
				// and nothing else is recomputed.
				if (!m_autoMajor)
				{
					m_minor = m_major / 2.0;
					return;
				}
				double delta = m_max - m_min;
				bool bDispose = false;
				// Without a caller-supplied Graphics the chart's offscreen Graphics is used for
				// measuring.
				if(g == null && _chart != null)
					g = _chart.m_osGraph;
				if (g == null)
				{
					// With nothing to measure on, one major step spans the whole range.
					m_major = delta;
				}
				else
				{
					SizeF maxsize, minsize;
					int prec;
					if (isTime)
					{
						maxsize = g.MeasureString(m_anno.getAnnoFormatString(m_max),m_ChartStyle.Font);
						minsize = g.MeasureString(m_anno.getAnnoFormatString(m_min),m_ChartStyle.Font);
					}
					else {
						// Numeric labels are measured after rounding to one more digit than the
						// range precision, so the measured text is close to what will be printed.
						prec = baseChartUtils.NicePrecision(delta) + 1;
						if (prec < 0) prec = 0;
						maxsize = g.MeasureString(m_anno.getAnnoFormatString(Math.Round(m_max,prec)),m_ChartStyle.Font);
						minsize = g.MeasureString(m_anno.getAnnoFormatString(Math.Round(m_min,prec)),m_ChartStyle.Font);
					}

					if (bDispose)
					{
						g.Dispose();
						bDispose = false;
					}

					if (maxsize.Width < minsize.Width) maxsize.Width = minsize.Width;
					if (maxsize.Height < minsize.Height) maxsize.Height = minsize.Height;

					maxsize.Height = maxsize.Height + 1f;
					maxsize.Width = maxsize.Width + 1f;

					// Example: a horizontal axis 400 px long with labels 49 px wide (50 after the
					// extra pixel) fits 8 labels, so a range 0..100 gives delta 12.5 before
					// rounding to a nice step. Zero-size labels give an infinite ratio, which is
					// turned into 0 ticks.
					int ntics = 0;
					double rtics = 0;
					if (!isVertical)
					{
						rtics = m_size.Width / maxsize.Width;
						if (double.IsInfinity(rtics))
						{
							ntics = 0;
						}
						else
						{
							ntics = asInt(rtics);
						}
					}
					else 
					{
						rtics = m_size.Height / maxsize.Height;
						if (double.IsInfinity(rtics)) 
						{
							ntics = 0;
						}
						else 
						{
							ntics = asInt(rtics);
						}
					}
					// rtics is reused as the candidate step; when no label fits (ntics 0), m_major
					// keeps its previous value.
					rtics = delta;
					if (ntics > 0)
					{
						delta /= ntics;
						if (isTime) 
						{
							// A time step is never smaller than tinc, the smallest unit allowed
							// for the current date format.
							if (delta < tinc) 
							{
								m_major = tinc;
							}
							else 
							{
								m_major = TimeAxis.NiceTimeUnit(delta, (AnnotationFormatEnum)AnnoFormat, axisAnno);
							}
						}
						else 
						{
							// Tries a nice number near twice delta first, then a nice number at
							// one finer precision, then NiceTickNumber, moving on only while the
							// candidate is still below delta, so labels are not packed closer than
							// measured.
							m_tprec = baseChartUtils.NicePrecision(delta);
							rtics = baseChartUtils.NiceNumber(2*delta, -m_prec, true);
							if (rtics < delta) 
							{
								rtics = baseChartUtils.NiceNumber(delta, -m_prec+1, false);
							}
							if (rtics < delta) 
							{
								rtics = baseChartUtils.NiceTickNumber(delta);
							}
							if (m_autoMajor) 
							{
								m_major = rtics;
							}
						}
					}
				}
				if (m_autoMinor) 
				{
					m_minor = m_major / 2.0;
				}
			}
		}
		/// <summary>
		/// Runs in a fixed order: read data extremes, force auto limits that a log scale cannot
		/// use, take auto limits from data, widen a zero range, set time defaults, round the limits
		/// outward, derive major and minor, snap limits to the major step, and finally pad the X
		/// axis for bar, HLOC and candle charts.
		/// </summary>
		internal void calculateParameters(Graphics g) {
			bool isTime = isTimeFormat;

			// Cleared on every pass so padding from a previous pass does not keep moving the first
			// tick.
			m_firstTick = double.NaN;
			m_dataMax = getDataMax();
			m_dataMin = getDataMin();

			// A limit at or below zero cannot be taken as a logarithm, so the axis falls back to
			// automatic limits for it.
			if (m_log)
			{
				/* Force autminmax calc if min/max values are incompatible with 
				 * log scaling.
				 */
				if (m_min <= 0.0) 
				{
					m_autoMin = true;
				}
				if (m_max <= 0.0) 
				{
					m_autoMax = true;
				}
			}
			if (m_autoMax) 
			{
				m_max = m_dataMax;
			}
			if (m_autoMin) 
			{
				m_min = m_dataMin;
			}

			// A zero range is widened: 5..5 becomes 4..6, while 0..0 becomes 0..1 so a zero
			// baseline is kept.
			if (m_max == m_min && !m_log) 
			{
				if (m_min != 0.0) {
					m_min -= 1.0;
				}
				m_max += 1.0;
			}           

			double delta = m_max - m_min;

			double tinc = 0.0;
			// axisAnno stays null for numeric axes; for time axes it carries the user format
			// string, or a default derived from the range when the manual date format has no
			// string.
			String axisAnno = null;
			/* If we're dealing with any kind of date/time axis, set default 
			 * format string and smallest permissible tick. 
			 */
			m_anno.DefaultAnnoFormatString = "";
			if (isTime) 
			{
				axisAnno = AnnoFormatString; //For TimeAxis.
				if(AnnoFormat == FormatEnum.DateManual && axisAnno.Length == 0) {
					axisAnno = TimeAxis.GetTimeDefaultFormat(m_max, m_min);
					m_anno.DefaultAnnoFormatString = axisAnno;
				}
				// NiceTimeUnit with a zero span yields the smallest tick unit for the format, used
				// both for rounding the limits and as the lower bound of the major step.
				tinc = TimeAxis.NiceTimeUnit(0.0, (AnnotationFormatEnum)AnnoFormat, axisAnno);
			}

			/* get precision and range */
			m_prec = baseChartUtils.NicePrecision(delta);

			if (m_autoMax) 
			{
				// Example: a data max of 350 gives log10 2.54, ceiling 3, so max becomes 1000.
				if (m_log) 
				{
					/* For log scaling, assure that max is a power of 10. */
					m_max = Math.Pow(10.0,Math.Ceiling(Math.Log10(m_max)));
				} 
				else if (isTime) 
				{
					m_max = TimeAxis.RoundTime(m_max, tinc, true);
				} 
				else 
				{
					// Numeric auto max is rounded up at the precision of the range, using the
					// negated precision.
					m_max = baseChartUtils.PrecCeil(-m_prec, m_max);
				}
			}

			if (m_autoMin) 
			{
				// Example: a data min of 0.03 gives log10 -1.52, floor -2, so min becomes 0.01.
				if (m_log) {
					/* For log scaling, assure that min is a power of 10. */
					m_min = Math.Pow(10.0,Math.Floor(Math.Log10(m_min)));
				} 
				else if (isTime) 
				{
					m_min = TimeAxis.RoundTime(m_min, tinc, false);
				} 
				else 
				{
					m_min = baseChartUtils.PrecFloor(-m_prec, m_min);
				}
			}

			// Example: data that is exactly 10 everywhere rounds to 10..10 and becomes 1..100,
			// with default steps of 10 and 1 unless the user set them.
			if (m_log) 
			{
				/* If we're using log scaling, just assure that max/min are 
				 * different.   Force defaults for major/minor 
				 */
				if (m_max == m_min) 
				{
					m_max *= 10.0;
					m_min /= 10.0;
				}

				if (m_autoMajor) 
				{
					m_major = 10.0;
				}
				if (m_autoMinor) 
				{
					m_minor = 1.0;
				}
			} 
			else if (m_autoMajor || m_autoMinor) 
			{
				// The range is recomputed because the rounding above may have moved both limits.
				delta = m_max - m_min; 

				calculateMajorMinor(g,isTime,axisAnno,tinc);

				// Snaps an auto max up to a multiple of the major step. Example: max 95 with major
				// 20 gives (int)(95/20)=4, remainder 95-80=15, so max becomes 95+5=100. Time axes
				// are left as rounded by RoundTime.
				if (m_autoMax && m_major != 0.0 && !isTime) 
				{
					delta = m_max - ((int) (m_max/m_major)) * m_major;
					if (delta != 0.0) 
					{
						m_max += m_major - delta;
						m_max = baseChartUtils.PrecCeil(-m_prec, m_max);                
					}
				}
				// Snaps an auto min down by its remainder. Example: min 7 with major 5 gives
				// remainder 2, so min becomes 5.
				if (m_autoMin && m_minor != 0.0 && !isTime) 
				{
					delta = m_min - ((int) (m_min/m_major)) * m_major;
					if (delta != 0.0) 
					{
						m_min -= Math.Abs(delta);
						m_min = baseChartUtils.PrecFloor(-m_prec, m_min);          
					}
				}
			}
			// On a linear X axis, bar and HLOC/candle charts get extra room at each auto end so
			// the outermost bars are not cut in half, and the steps are recomputed for the wider
			// range.
			if(_isAxisX && !m_log){
				if (_groups._hasType(Chart2DTypeEnum.Bar)) { // some adjustment for data clusters
					// Both axis groups are asked and the larger padding wins; with no bar padding
					// the minor step is used, and a padding larger than the minor step is floored
					// to a multiple of it. Example: padding 2.3 with minor 0.5 becomes 2.0.
					double adj = Math.Max(getBarAdjustment(_groups[0]), getBarAdjustment(_groups[1]));
					if (adj == 0.0) adj = m_minor;
					else if (m_minor<adj && m_minor != 0.0) { // round the adj to multiple of minor
						adj = Math.Floor(adj/m_minor) * m_minor;
					}
					// Example: range 0..10 with padding 2 becomes -2..12 while m_firstTick stays
					// 0, so the labels still start at 0.
					if (m_autoMin) {
						m_firstTick = m_min;
						m_min -= adj;
					}
					if (m_autoMax)
						m_max += adj;
					calculateMajorMinor(g,isTime,axisAnno,tinc);
				}
				else if (_groups._hasType(Chart2DTypeEnum.HiLoOpenClose) || 
					_groups._hasType(Chart2DTypeEnum.Candle)) 
				{ // HLOC & Candle some adjustment for bar width
					// HLOC and candle charts are padded by one minor step on each auto end.
					if (m_autoMin) 
					{
						m_firstTick = m_min;
						m_min -= m_minor;
					}
					if (m_autoMax) 
					{
						m_max += m_minor;
					}
					calculateMajorMinor(g, isTime, axisAnno, tinc);
				}
			}
		}
		/// <summary>
		/// Circular counterpart of calculateParameters: the X axis spans 0 to the circular maximum,
		/// while the Y axis is a radius scale from a non-negative min to the larger of the data max
		/// and the size of the data min.
		/// </summary>
		private void calculateCircularParameters(Graphics g) {
			bool isAxisX = _isAxisX;

			m_firstTick = double.NaN;
			m_dataMax = getDataMax();
			m_dataMin = getDataMin();

			if (isAxisX)
			{
				m_max = _circularMax;
				m_min = 0.0;
			}
			else 
			{
				if (m_autoMax) 
				{
					m_max = m_dataMax;
					// Example: data from -8 to 5 gives max 8 and min 0, so every magnitude fits on
					// the radius.
					if (Math.Abs(m_dataMin) > m_max) 
						m_max = Math.Abs(m_dataMin);
				}
				if (m_autoMin) 
				{
					if (m_dataMin >= 0.0) 
					{
						m_min = m_dataMin;
					}
					else 
					{
						m_min = 0.0;
					}
				}
			}
			double delta = m_max - m_min;

			/* get precision and range */
			m_prec = baseChartUtils.NicePrecision(delta);

			if (!isAxisX) 
			{
				if (m_autoMax) 
				{
					m_max = baseChartUtils.PrecCeil(-m_prec, m_max);
				}
				if (m_autoMin) 
				{
					m_min = baseChartUtils.PrecFloor(-m_prec, m_min);             
				}
			}

			if (m_autoMajor || m_autoMinor) 
			{
				bool bDispose = false;
					
				// Same Graphics fallback as calculateMajorMinor; without any Graphics the whole
				// range is one major step.
				if(g == null && _chart != null)
					g = _chart.m_osGraph;

				if (g == null)
				{
					m_major = delta;
				}
				else
				{
					SizeF maxsize = SizeF.Empty, minsize = SizeF.Empty;
					// With tick labels turned off, the sizes stay empty and only the partition
					// logic below limits the tick count.
					if (m_tickLabels!=TickLabelsEnum.None) 
					{
						maxsize = g.MeasureString(m_anno.getAnnoFormatString(m_max),m_ChartStyle.Font);
						minsize = g.MeasureString(m_anno.getAnnoFormatString(m_min), m_ChartStyle.Font);
					}
					if (bDispose) 
					{
						g.Dispose();
						bDispose = false;
					}

					if (maxsize.Width < minsize.Width) maxsize.Width = minsize.Width;
					if (maxsize.Height < minsize.Height) maxsize.Height = minsize.Height;

					double major = delta;
					// The label count is measured along the axis rectangle height first; the X and
					// Y branches below then adapt it.
					int ntics = asInt(m_axisRect.Height/ maxsize.Height);
					if (ntics > 0)
					{
						if (isAxisX)
						{
							// For degree or pi-ratio angles, the first table entry not above ntics
							// is chosen and the interval count becomes (entry-1)*2. Example in
							// degrees: ntics 10 stops at 7, giving 12 intervals.
							int[] yPartitions = null;
							if (this._circularDegrees) 
							{
								yPartitions = new int[6] {19,13,7,5,3,0};
							}
							else if (_piRatios) 
							{
								yPartitions = new int[4] {9,5,3,0};
							}
							if (yPartitions != null) 
							{
								int i;
								for (i = 0; i < yPartitions.Length; ++i) 
								{
									if (ntics >= yPartitions[i]) 
										break;
								}
								ntics = (yPartitions[i] - 1) * 2;
							}
							else 
							{
								// Otherwise the count is capped at 5 unless more labels fit across
								// the width, then doubled less two, reduced by 2 when not a
								// multiple of 4 (from 6 up), and capped at 36. Example: 6 fitting
								// labels give 10, then 8.
								if (ntics > 5) 
								{
									ntics = 5;
									int n2 = asInt(m_axisRect.Width / maxsize.Width);
									if (n2 > ntics) 
										ntics = n2;
								}
								ntics = (ntics-1)*2;
								if (ntics >= 6 && ntics % 4 != 0) ntics -= 2;
								if (ntics > 36) ntics = 36;
							}
						}
						else 
						{
							// East and West Y axes measure fit across the width instead; the count
							// is then quartered.
							if (m_compass == C1.Win.C1ChartBase.CompassEnum.East || m_compass == C1.Win.C1ChartBase.CompassEnum.West) 
							{
								ntics = asInt(m_axisRect.Width/maxsize.Width);
							}
							ntics = ntics /  4;    // 4 * (ntics-1) <== M L T B
						}
						if (ntics > 0)
						{
							delta /= ntics;
						}

						if (isAxisX)
						{
							major = delta;
							// A single full-circle step of 360 is halved to 180 so at least two
							// spokes appear.
							if (major == 360.0) 
							{
								major = 180.0;
							}
							m_tprec = 6;            // axis values for degree/2/pi more precise.
						}
						else 
						{
							m_tprec = baseChartUtils.NicePrecision(delta);
							major = baseChartUtils.NiceNumber(2*delta, -m_prec, true);
							if (major < delta) 
							{
								major = baseChartUtils.NiceNumber(delta, -m_prec+1, false);
							}
							if (major < delta) 
							{
								major = baseChartUtils.NiceTickNumber(delta);
							}
						}
						// Only the major step respects the auto flag; the minor step below is half
						// of whatever major is in effect.
						if (m_autoMajor)
						{
							m_major = major;
						}
					}
				}
				if (m_autoMinor) 
				{
					m_minor = m_major / 2.0;
				}
			}
		}
		#endregion //method
		#region internal property
		#region property "_isShowing"
		internal bool _isShowing
		{
			get {return  m_isShowing;}
		}
		#endregion
		#region method "getDataExtreme"
		/// <summary>
		/// Folds one candidate into a running extreme: NaN and values the data marks as holes are
		/// skipped, the first valid value starts the result, and on a log axis a non-positive value
		/// neither starts the result nor lowers a minimum. Example: on a log axis -3 then 2 yields
		/// 2.
		/// </summary>
		private double getExtremeOf(ChartGroup grp, double prevVal, double testVal, bool isMax)
		{
			if (!double.IsNaN(testVal) && !grp.ChartData.IsHole(testVal)) 
			{
				if (double.IsNaN(prevVal))
				{
					if (m_log) 
					{
						if (testVal > 0.0) 
							prevVal = testVal;    // only positive stuff for logs
					}
					else
					{
						prevVal = testVal;
					}
				} 
				else if (isMax) 
				{
					if ((testVal > prevVal))
						prevVal = testVal;
				} 
				else if ((testVal < prevVal)) 
				{    // min
					if (m_log) 
					{
							if (testVal > 0.0) 
								prevVal = testVal;    // only positive stuff for logs
						}
					else 
					{
						prevVal = testVal;
					}
				}
			}
			return prevVal;
		}
		/// <summary>
		/// The extremes are computed once per layout and stored on the area, so every axis reads
		/// the same cache until AutoPosition clears it.
		/// </summary>
		private double getDataExtreme(bool isMax)
		{
			double extreme = double.NaN;
			ChartGroup grp = null;

			// optimization: Don't go thru all this calc for every axis since its constant 
			axisCache ac = _area.m_axisCache;
			if (ac == null) 
			{
				ac = new axisCache();
				_area.m_axisCache = ac;
				// Only groups of an axis type contribute; X extremes are merged across those
				// groups, while Y comes from the first group and Y2 from the second.
				for (int n = _groups.Count, i = 0; i < n; i++) 
				{
					grp = _groups[i];
					if (grp.isAxisType) 
					{
						ChartData d = grp.ChartData;
						double xmax = 0, xmin = 0;
						double yymax=0, yymin=0;
						// On a log axis the positive-only variant is used, told whether X and the
						// matching Y or Y2 axis are logarithmic.
						if (m_log)
						{
							if(i == 0)
								d.getDataExtremesPos(ref xmax, ref xmin, ref yymax, ref yymin, _area.AxisX.IsLogarithmic, _area.AxisY.IsLogarithmic);
							else
								d.getDataExtremesPos(ref xmax, ref xmin, ref yymax, ref yymin, _area.AxisX.IsLogarithmic, _area.AxisY2.IsLogarithmic);
						}
						else
						{
							d.getDataExtremes(ref xmax, ref xmin, ref yymax, ref yymin);
						}
						ac.m_xMax = getExtremeOf(grp, ac.m_xMax, xmax, true);
						ac.m_xMin = getExtremeOf(grp, ac.m_xMin, xmin, false);
						//yymax and yymin need to be only from the respective axis group
						if(i == 0)
						{
							//these belong to 1st axis group only
							ac.m_yMax = yymax;
							ac.m_yMin = yymin;
						}
						else
						{
							//these belong to 2nd axis group only
							ac.m_y2Max = yymax;
							ac.m_y2Min = yymin;
						}
					}
				}
			}
			// AutoPosition hides the axis when the maximum read here is NaN.
			switch (m_axisId)
			{
				case AxisIdEnum.X:
					if (isMax) 
						extreme = ac.m_xMax; 
					else 
						extreme = ac.m_xMin;
					break;
				case AxisIdEnum.Y:
					if (isMax) 
						extreme = ac.m_yMax;
					else 
						extreme = ac.m_yMin;
					break;
				case AxisIdEnum.Y2:
					if (isMax) 
						extreme = ac.m_y2Max;
					else 
						extreme = ac.m_y2Min;
					break;
			}
            return extreme;
		}
		private double getDataMax()
		{
			double extreme = getDataExtreme(true);
			return extreme;
		}
		private double getDataMin()
		{
			double extreme = getDataExtreme(false);
			return extreme;
		}
		#endregion // internal property

		#region chartArea
		private ChartArea chartArea {
			get {
				return (ChartArea)m_owner;
			}
		}
		#endregion // chartArea
		#endregion //internal method
		#region protected method
		#region method "GetContentWidth"
		/// <summary>
		/// Returns the width of the content of this row, for the available height.
		/// </summary>
		/// <param name="height"></param>
		/// <returns></returns>
		protected override int GetContentWidth(Graphics g, int height) {
			int minWidth = base.GetContentWidth(g, height);

			return minWidth;
		}
		#endregion
		#region method "GetContentHeight"
		/// <summary>
		/// Returns the height of the content of this row, for the available width.
		/// </summary>
		/// <param name="width"></param>
		/// <returns></returns>
		protected override int GetContentHeight(Graphics g, int width) {
			int minHeight = base.GetContentHeight(g, width);

			return minHeight;
		}
		#endregion
		#region property "isVertical"
		/// <summary>
		/// East and West axes run vertically; North and South run horizontally, which decides
		/// whether width or height is used for measuring and scaling.
		/// </summary>
		internal bool isVertical { 
			get { return (m_compass == C1.Win.C1ChartBase.CompassEnum.West) || (m_compass == C1.Win.C1ChartBase.CompassEnum.East); }
		}
		#endregion
		#region method "vertToStringAlignment"
		/// <summary>
		/// Maps vertical alignment to a string alignment: Bottom is Near, Top is Far, anything else
		/// is Center. vertFromStringAlignment is the inverse.
		/// </summary>
		internal C1.Win.C1ChartBase.StringAlignment vertToStringAlignment() {
			if (this.Style.VerticalAlignment == C1.Util.Styles.AlignVertEnum.Bottom) 
			{
				return C1.Win.C1ChartBase.StringAlignment.Near;
			} 
			else if (this.Style.VerticalAlignment == C1.Util.Styles.AlignVertEnum.Top) 
			{
				return C1.Win.C1ChartBase.StringAlignment.Far;
			} 
			else 
			{
				return C1.Win.C1ChartBase.StringAlignment.Center;
			}
		}
		#endregion
		#region method "horzToStringAlignment"
		internal C1.Win.C1ChartBase.StringAlignment horzToStringAlignment() {
			if (this.Style.HorizontalAlignment == AlignHorzEnum.Near) 
			{
				return C1.Win.C1ChartBase.StringAlignment.Near;
			} 
			else if (this.Style.HorizontalAlignment == AlignHorzEnum.Far) 
			{
				return C1.Win.C1ChartBase.StringAlignment.Far;
			}
			else 
			{
				return C1.Win.C1ChartBase.StringAlignment.Center;
			}
		}
		#endregion
		#region method "vertFromStringAlignment"
		internal void vertFromStringAlignment(C1.Win.C1ChartBase.StringAlignment sa) {
			if (sa == C1.Win.C1ChartBase.StringAlignment.Near) 
			{
				this.Style.VerticalAlignment = AlignVertEnum.Bottom;
			} 
			else if (sa == C1.Win.C1ChartBase.StringAlignment.Far) 
			{
				this.Style.VerticalAlignment = AlignVertEnum.Top;
			} 
			else 
			{
				this.Style.VerticalAlignment = AlignVertEnum.Center;
			}
		}
		#endregion
		#region method "horzFromStringAlignment"
		internal void horzFromStringAlignment(C1.Win.C1ChartBase.StringAlignment sa) {
			if (sa == C1.Win.C1ChartBase.StringAlignment.Near) 
			{
				this.Style.HorizontalAlignment = AlignHorzEnum.Near;
			} 
			else if (sa == C1.Win.C1ChartBase.StringAlignment.Far) 
			{
				this.Style.HorizontalAlignment = AlignHorzEnum.Far;
			}
			else 
			{
				this.Style.HorizontalAlignment = AlignHorzEnum.Center;
			} 
		}
		#endregion
		#region property "_alignment"
		/// <summary>
		/// Reads and writes vertical alignment for East and West axes and horizontal alignment
		/// otherwise, so the meaning of the value depends on the current compass.
		/// </summary>
		internal C1.Win.C1ChartBase.StringAlignment _alignment
		{ 
			get {return  isVertical ? vertToStringAlignment() : horzToStringAlignment();}
			set {
				if (isVertical) 
				{
					vertFromStringAlignment(value);
				} 
				else 
				{
					horzFromStringAlignment(value);
				}
			}
		}
		#endregion
		#region method "_rotateUp"
		/// <summary>
		/// Uses the rotation's numeric value as an index, steps one forward with wraparound over
		/// the four entries, and assigns that entry.
		/// </summary>
		internal void _rotateUp() {
			RotationEnum[] rotations;
			int i, l;
            
			rotations = new RotationEnum[4]{ 
												RotationEnum.Rotate0,
												RotationEnum.Rotate180,
												RotationEnum.Rotate270,
												RotationEnum.Rotate90};
			i = (int)_rotation;
			l = rotations.Length;
			i = (i + 1) % l;
			_rotation = rotations[i];
		}
		#endregion
		#region method "_rotateDown"
		internal void _rotateDown() {
			RotationEnum[] rotations;
			int i, l;
            
			rotations = new RotationEnum[4]{ 
												RotationEnum.Rotate0,
												RotationEnum.Rotate180,
												RotationEnum.Rotate270,
												RotationEnum.Rotate90};
			i = (int)_rotation;
			l = rotations.Length;
			// Adding the table length before the modulo keeps the index non-negative: index 0
			// steps back to 3, Rotate90.
			i = (i - 1 + l) % l;
			_rotation = rotations[i];
		}
		#endregion
		#region method "invert"
		/// <summary>
		/// Moves the axis between a horizontal and a vertical side when the area's inversion
		/// changes, adjusting alignment and rotation. The first branch runs when an X axis becomes
		/// inverted or a Y axis becomes non-inverted: North goes East and South goes West;
		/// otherwise East goes North and West goes South.
		/// </summary>
		internal void invert(bool newInvertedSetting) {
			CompassEnum c = (CompassEnum)m_compass;
			C1.Win.C1ChartBase.StringAlignment sAlign = _alignment;
			CompassEnum origCompass = c;
			
			if (_isAxisX.Equals(newInvertedSetting)) 
			{
				if (c == CompassEnum.North) 
				{
					c = CompassEnum.East;
					_alignment = C1.Win.C1ChartBase.StringAlignment.Far;
					_rotateUp();
				} 
				else if (c == CompassEnum.South) 
				{
					c = CompassEnum.West;
					_alignment = C1.Win.C1ChartBase.StringAlignment.Near;
					_rotateDown();
				}
			} 
			else 
			{              // vertical
				if (c == CompassEnum.East) 
				{
					c = CompassEnum.North;
					_alignment = C1.Win.C1ChartBase.StringAlignment.Far;
					_rotateDown();
				} 
				else if (c == CompassEnum.West) 
				{
					c = CompassEnum.South;
					_alignment = C1.Win.C1ChartBase.StringAlignment.Near;
					_rotateUp();
				}
			}
           
			// After a side change the saved alignment is written back under the new orientation.
			// Example: a centred South X axis moving West gets horizontal alignment Near from the
			// branch above and vertical alignment Center from this line.
			if (!c.Equals(origCompass)) 
			{
				m_compass = (C1.Win.C1ChartBase.CompassEnum)c;
				_alignment = sAlign;
			}
		}
		#endregion

		#endregion//protected method

		#region public property
		#region public property "Max"
		/// <summary>
		/// Maximum value of axis.
		/// </summary>
		public double Max
		{
			get {
				return m_max;
			}
			// With no owner the value is stored as is. With an owner, auto max is switched off
			// before the checks, so it stays off even when the value is rejected; a value at or
			// below min is rejected when min is manual, otherwise min becomes value-1 and manual.
			// Example: auto min 0 and Max=-5 give -6..-5.
			set {
				if (m_owner == null) 
				{
					m_max = value;
				} 
				else 
				{
					m_autoMax = false;
					if (m_max != value) 
					{
						if (value <= m_min) 
						{
							if (!m_autoMin) 
							{
								return;
							}
							m_autoMin = false;
							m_min = value - 1.0;
						}
						m_max = value;
						// The range is recomputed before notifying, so listeners see the new
						// rounding and steps.
						calculateParameters(null);
						NotifyChanges();
					}
				}
			}
		}
		#endregion
		#region public property "Min"
		/// <summary>
		/// Minimum value of axis.
		/// </summary>
		public double Min
		{
			get {
				return m_min;
			}
			// Mirror of Max: auto min is switched off first; a value at or above max is rejected
			// when max is manual, otherwise max becomes value+1 and manual. Example: auto max 10
			// and Min=12 give 12..13.
			set {
				if (m_owner == null) 
				{
					m_min = value;
				} 
				else 
				{
					m_autoMin = false;
					if (m_min != value)
					{
						if (value >= m_max)
						{
							if (!m_autoMax) 
							{
								return;
							}
							m_autoMax = false;
							m_max = value + 1.0;
						}
						m_min = value;
						calculateParameters(null);
					
						NotifyChanges();
					}
				}
			}
		}
		#endregion
		#region public property "Name"
		/// <summary>
		/// Represents name of axis.
		/// </summary>
		public string Name
		{
			get{return m_name;}
		}
		/// <summary>
		/// Gets string that represents axis's name.
		/// </summary>
		/// <returns>String that represents axis's name.</returns>
		public override string ToString() 
		{
			// Example: the Y2 axis gives "AxisY2"; an axis built without the style constructor has
			// a null name and gives "Axis".
			return "Axis"+m_name;
		}
		#endregion
		#region public property "AnnotationRotation"
		/// <summary>
		/// Determines annotation rotation of axis.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int AnnotationRotation
		{
			get{return m_anno.AnnotationRotation;}
			set{
				m_anno.AnnotationRotation = value;
				NotifyChanges();
			}
		}
		#endregion
		#region public virtual property "AnnoFormat"
		/// <summary>
		/// Displays the values of the axis type.
		/// </summary>
		public virtual FormatEnum AnnoFormat
		{
			get {
				return (FormatEnum)m_anno.AnnoFormat;
			}
			set {
				// The value is cast between the two format enums, so their members have to
				// correspond.
				m_anno.AnnoFormat = (AnnotationFormatEnum)value;
				NotifyChanges();
			}
		}
		#endregion
		#region public virtual property "AnnoFormatString"
		/// <summary>
		/// Displays the values of the axis formatted according to the format string.
		/// </summary>
		public virtual string AnnoFormatString
		{
			get {
				return m_anno.AnnoFormatString;
			}
			set {
				m_anno.AnnoFormatString = value;
				NotifyChanges();
			}
		}
		#endregion
		#region public property "Thickness"
		/// <summary>
		/// Determines thickness of border between this axis's border and neighbor.
		/// </summary>
		public int Thickness
		{
			get {
				return m_thickness;
			}
			// Values at or below zero are stored as 1, so drawing code can multiply by the
			// thickness without getting zero-size ticks.
			set {
				if (value > 0) 
				{
					m_thickness = value;
				}
				else 
				{
					m_thickness = 1;
				}
				NotifyChanges();
			}
		}
		#endregion
		#region public property "Reversed"
		/// <summary>
		/// Determines whether the value displayed on the Axis has been reversed.
		/// </summary>
		public bool Reversed
		{
			get {
				return m_reversed;
			}
			set {
				m_reversed = value;
				NotifyChanges();
			}
		}
		#endregion
		#region public property "UnitMajor"
		public double UnitMajor
		{
			get {
				// On a radar X axis the step is the circular maximum divided by the major count of
				// the last draw. Example: a maximum of 360 and 6 spokes give 60, and UnitMinor
				// gives 30.
				if (_isRadar && _isAxisX && m_majorCount > 0)
				{
					return _circularMax / m_majorCount;
				}
				return m_major;
			}
			// Setting a value without an owner keeps auto major on and does not notify; with an
			// owner the step becomes fixed.
			set {
				m_major = value;
				if (m_owner != null) 
				{
					m_autoMajor = false;
					NotifyChanges();
				}
			}
		}
		#endregion
		#region public property "UnitMinor"
		public double UnitMinor
		{
			get {
				if (_isRadar && _isAxisX && m_majorCount > 0)
				{
					return _circularMax / m_majorCount / 2;
				}
				return m_minor;
			}
			set {
				m_minor = value;
				if (m_owner != null) 
				{
					m_autoMinor = false;
					NotifyChanges();
				}
			}
		}
		#endregion
		#region public property "AutoMajor"
		/// <summary>
		/// Determines whether or not major interval of auto.
		/// </summary>
		public bool AutoMajor
		{
			get {
				return m_autoMajor;
			}
			set {
				m_autoMajor = value;
				NotifyChanges();
			}
		}
		#endregion
		#region public property "AutoMinor"
		/// <summary>
		/// Determines whether or not minor interval of auto.
		/// </summary>
		public bool AutoMinor
		{
			get {
				return m_autoMinor;
			}
			set {
				m_autoMinor = value;
				NotifyChanges();
			}
		}
		#endregion
		#region property "AutoMax"
		/// <summary>
		/// Determines whether or not max value of auto.
		/// </summary>
		public bool AutoMax
		{
			get {
				return m_autoMax;
			}
			set {
				if (m_owner == null) 
				{
					m_autoMax = value;
				} 
				else 
				{
					// Turning auto max on recomputes and notifies; turning it off keeps the
					// current max and does not notify.
					if (value != m_autoMax) 
					{
						m_autoMax = value;
						if (value) 
						{
							calculateParameters(null);
							NotifyChanges();
						}
					}
				}
			}
		}
		#endregion
		#region public property "AutoMin"
		/// <summary>
		/// Determines whether or not min value of auto.
		/// </summary>
		public bool AutoMin
		{
			get {
				return m_autoMin;
			}
			set {
				if (m_owner == null) 
				{
					m_autoMin = value;
				} 
				else 
				{
					if (value != m_autoMin) 
					{
						m_autoMin = value;
						if (value) 
						{
							calculateParameters(null);
							NotifyChanges();
						}
					}
				}
			}
		}
		#endregion
		#region public property "TickMajor"
		/// <summary>
		/// Determines how major tick is displayed in axis.
		/// </summary>
		public  TickMarksEnum TickMajor
		{
			get {
				return m_tickMajor;
			}
			set {
				m_tickMajor = value;
				NotifyChanges();
			}
		}
		#endregion
		#region public property "TickMinor"
		/// <summary>
		/// Determines how minor tick is displayed in axis.
		/// </summary>
		public  TickMarksEnum TickMinor
		{
			get {
				return m_tickMinor;
			}
			set {
				m_tickMinor = value;
				NotifyChanges();
			}
		}
		#endregion
		#region public property "TickLabels"
		/// <summary>
		/// Determines how tick is displayed in axis.
		/// </summary>
		public  TickLabelsEnum TickLabels {
			get { return m_tickLabels;  }
			set {
				m_tickLabels = value;
				NotifyChanges();
			}
		}
		#endregion
		#region public property "GridMajor"
		/// <summary>
		/// Specifies formatting for major grid lines. 
		/// </summary>
		public  ChartGridStyle GridMajor {
			get { return m_gridMajor;  }
			set {value.setNotifyChanges(this); m_gridMajor = value;  NotifyChanges();}
		}
		#endregion
		#region public property "GridMinor"
		/// <summary>
		/// Specifies formatting for minor grid lines. 
		/// </summary>
		public  ChartGridStyle GridMinor {
			get { return m_gridMinor;  }
			set {value.setNotifyChanges(this); m_gridMinor = value;  NotifyChanges();}
		}
		#endregion
		#region public property "AnnoMethod"
		/// <summary>
		/// Determines how labels for the axis are generated.  
		/// </summary>
		public  AnnotationMethodEnum AnnoMethod {
			get { return m_annoMethod;  }
			set { m_annoMethod = value; NotifyChanges();}
		}
		#endregion
		#region public property "ValueLabels"
		/// <summary>
		/// Specifies variable tick mark labels. These may be used to replace corresponding 
		/// values on the axis.
		/// </summary>
		public ValueLabelsCollection ValueLabels {
			get { return m_valueLabels; }
		}
		#endregion
		#region public property "IsLogarithmic"
		/// <summary>
		/// Determines whether axis is Logarithmic scale or not.
		/// </summary>
		public bool IsLogarithmic {
			get { return m_log;  }
			// A change with an owner recomputes the range at once, because log and linear scales
			// round and step differently.
			set {
				if (m_owner == null) 
				{
					m_log = value;
				} 
				else 
				{
					if (m_log != value) 
					{
						m_log = value;
						calculateParameters(null);
						NotifyChanges();
					}
				}
			}
		}
		#endregion
		#region internal property "_onTop"
		/// <summary>
		/// Gets this axis whether or not.
		/// </summary>
		/// <returns></returns>
		internal int _onTop {
			get { return m_onTop; }
			set {m_onTop = value;}
		}
		#endregion
		#region public property "OnTop"
		/// <summary>
		/// Gets this axis whether or not.
		/// </summary>
		/// <returns></returns>
		public bool OnTop {
			get {
				// With the default setting (0) and an owner in a non-3D chart, the answer follows
				// _isFilled; otherwise only a positive setting means on top.
				if ((m_onTop == 0) && (m_owner != null) && !_groups.Is3DPlot) {
					return _isFilled;
				} else {
					return (m_onTop > 0);
				}
			}
			// Without an owner, true stores 1 and false stores 0, the default. With an owner,
			// false stores -1, so an explicit choice no longer follows the filled-chart default.
			set {
				if (m_owner == null) {
					if (value) {
						m_onTop = 1;
					} else {
						m_onTop = 0;
					}
				} else {
					if (value) {
						if (m_onTop <= 0) {
							m_onTop = 1;
						}
					} else {
						if (m_onTop >= 0) {
							m_onTop = -1;
						}
					}
					NotifyChanges();
				}
			}
		}
		#endregion
		#region public property "Compass"
		/// <summary>
		/// Gets or sets the compass value.
		/// </summary>
		public CompassEnum Compass {
			get { return (CompassEnum)base.Compass; }
			// Setting a side stops AutoPosition from choosing one; the side is only corrected
			// later when it clashes with the area's inversion.
			set {
				m_defCompass = false;
				base.Compass = (C1.Win.C1ChartBase.CompassEnum)value;
			}
		}
		#endregion
		#region internal property "Scaling"
		/// <summary>
		/// Represents scaling matrix.
		/// </summary>
		internal  double Scaling
		{
			// Pixels per unit along the axis. Vertical axes use a negative range so larger values
			// sit higher on screen: height 200 for 0..100 gives -2 px per unit. Log scales count
			// decades (1..1000 over 300 px gives -100 px per decade), and Reversed flips the sign.
			// A zero range is replaced by ±1.
			get {
				double range;
				double scaling = 1.0;
				if (_isCartesian)
				{
					if (isVertical)
					{
						if (m_log)
						{
							range = Math.Log10(m_min) - Math.Log10(m_max);
						}
						else 
						{
							range = m_min - m_max;
						}
						if (range == 0.0)
						{
							range = -1.0;
						}
						scaling = m_size.Height;
					}
					else 
					{
						if (m_log) 
						{
							range = Math.Log10(m_max) - Math.Log10(m_min);
						} 
						else 
						{
							range = m_max - m_min; 
						}
						if (range == 0.0) 
						{
							range = 1.0;
						}
						scaling = m_size.Width;
					}

					if (m_reversed) 
					{
						range = -range;
					}
				} 
				else 
				{
					/*
					 * The returned value should be the number of pixels that equal
					 * one unit on Y axis.
					 */
					range = _area.AxisY.m_max - _area.AxisY.m_min;
					if (range == 0.0) 
					{
						range = 1.0;
					}
					// On circular charts this is pixels per Y unit along the radius: half the axis
					// rectangle width over the Y range, whichever axis asks.
					scaling = half(m_axisRect.Width);
				}

				scaling /= range;
				return scaling;
			}
		}
		#endregion
		#region internal property "Translation"
		/// <summary>
		/// Represents translation matrix.
		/// </summary>
		internal  double Translation
		{
			// Pixel where value 0 lands, so that value*Scaling+Translation is a screen coordinate.
			// Example: top 50, Scaling -2, range 0..100 gives 50+200 = 250; value 100 lands on 50
			// and value 0 on 250. Horizontal: left 30 and 4 px per unit put value 25 at 130.
			get {
				double loc = 0;            
				if (_isCartesian) 
				{
					if (isVertical)
					{
						loc = m_location.Y;

						// On the 3D back plane the depth offset is removed so values line up with
						// the back of the plot.
						if (isOnBackPlane) 
						{
							loc -= baseChartUtils.AsInt(this._area._plotarea.m_view3d.DeltaY);
						}
						if (m_log) 
						{
							if (m_reversed) 
							{
								loc -= Scaling * Math.Log10(m_min);
							}
							else 
							{
								loc -= Scaling * Math.Log10(m_max);
							}
						} 
						else if (m_reversed) 
						{
							loc -= Scaling * m_min;
						}       
						else 
						{
							loc -= Scaling * m_max;
						}
					}
					else 
					{
						loc = m_location.X;
						if (isOnBackPlane) 
						{
							loc -= baseChartUtils.AsInt(this._area._plotarea.m_view3d.DeltaX);
						}
						if (!m_log) 
						{
							if (m_reversed) 
							{
								loc -= Scaling * m_max;
							}
							else 
							{
								loc -= Scaling * m_min;
							}
						} 
						else if (m_reversed) 
						{
							loc -= Scaling * Math.Log10(m_max);
						}       
						else 
						{
							loc -= Scaling * Math.Log10(m_min);
						}
					}
				} 
				else if (_isAxisX) 
				{
					// On circular charts the translation is the centre of the axis rectangle,
					// horizontally for X and vertically for Y.
					loc = _circularCenter.X;
				} 
				else 
				{
					loc = _circularCenter.Y;
				}
				return loc;
			}
		}
		#endregion
		#endregion//public property

		#region public method
		#region method "AdjustCartesianCompass"
		/// <summary>
		/// based on the current inverted setting, set the appropriate compass value
		/// </summary>
		private void AdjustCartesianCompass() 
		{ 
			// Used when the user chose the side: a side that no longer matches the orientation is
			// replaced by the axis's default side. Example: an X axis set North on an inverted
			// area moves West; an inverted Y2 moves North.
			switch (m_axisId) 
			{
				case AxisIdEnum.X:
					if (_isInverted) 
					{
						if (m_compass == C1.Win.C1ChartBase.CompassEnum.North || m_compass == C1.Win.C1ChartBase.CompassEnum.South) 
						{
							m_compass = C1.Win.C1ChartBase.CompassEnum.West;
						}
					} 
					else if (m_compass == C1.Win.C1ChartBase.CompassEnum.West || m_compass == C1.Win.C1ChartBase.CompassEnum.East) 
					{
						m_compass = C1.Win.C1ChartBase.CompassEnum.South;
					}
					break;
				case AxisIdEnum.Y:
					if (_isInverted) 
					{
						if (m_compass == C1.Win.C1ChartBase.CompassEnum.West || m_compass == C1.Win.C1ChartBase.CompassEnum.East) 
						{
							m_compass = C1.Win.C1ChartBase.CompassEnum.South;
						}
					} 
					else if (m_compass == C1.Win.C1ChartBase.CompassEnum.North || m_compass == C1.Win.C1ChartBase.CompassEnum.South) 
					{
						m_compass = C1.Win.C1ChartBase.CompassEnum.West;
					}
					break;
				case AxisIdEnum.Y2:
					if (_isInverted) 
					{
						if (m_compass == C1.Win.C1ChartBase.CompassEnum.West || m_compass == C1.Win.C1ChartBase.CompassEnum.East) 
						{
							m_compass = C1.Win.C1ChartBase.CompassEnum.North;
						}
					} 
					else if (m_compass == C1.Win.C1ChartBase.CompassEnum.North || m_compass == C1.Win.C1ChartBase.CompassEnum.South) 
					{
						m_compass = C1.Win.C1ChartBase.CompassEnum.East;
					}
					break;
			}
		}
		#endregion
		#region method "AutoPosition"

		public override void AutoPosition(Graphics g, Rectangle r)
		{
			// The shared cache is cleared before reading, so this axis rebuilds it from current
			// data and later axes in the same pass reuse it.
			_area.m_axisCache = null; // recalc, since axis positions may have changed
            // An axis with no data maximum takes no space at the top-left of the offered rectangle
            // and is skipped by Draw and RedrawAxisLine.
            m_isShowing = !double.IsNaN(getDataExtreme(true));
			if (!m_isShowing) 
			{
				m_location = r.Location;
				m_size = Size.Empty;
				return;
			}
			if (m_defCompass) 
			{
				if (_isCartesian) 
				{
					switch (m_axisId) 
					{
						case AxisIdEnum.X:
							if (_isInverted) 
							{
								m_compass = C1.Win.C1ChartBase.CompassEnum.West;
							} 
							else 
							{
								m_compass = C1.Win.C1ChartBase.CompassEnum.South;
							}
							break;
						case AxisIdEnum.Y:
							if (_isInverted) 
							{
								m_compass = C1.Win.C1ChartBase.CompassEnum.South;
							} 
							else 
							{
								m_compass = C1.Win.C1ChartBase.CompassEnum.West;
							}
							break;
						case AxisIdEnum.Y2:
							if (_isInverted) 
							{
								m_compass = C1.Win.C1ChartBase.CompassEnum.North;
							} 
							else 
							{
								m_compass = C1.Win.C1ChartBase.CompassEnum.East;
							}
							break;
					}
				} 
				else 
				{
					// On circular charts the default sides are X South, Y North and Y2 East; the Y
					// side also decides which spoke carries the ring labels.
					switch (m_axisId) 
					{
						case AxisIdEnum.X:
							m_compass = C1.Win.C1ChartBase.CompassEnum.South;
							break;
						case AxisIdEnum.Y:
							m_compass = C1.Win.C1ChartBase.CompassEnum.North;
							break;
						case AxisIdEnum.Y2:
							m_compass = C1.Win.C1ChartBase.CompassEnum.East;
							break;
					}
				}
			} 
			else 
			{
				if (_isCartesian) 
				{
					AdjustCartesianCompass();
				}
			}
			// The base positioning runs first; the axis-specific positioning then sets the final
			// location and size.
			base.AutoPosition(g, r);

			/* position the element */
			if (_isCartesian) 
			{
				AutoPositionCartesianAxis(g, r);
			} 
			else 
			{
				AutoPositionCircularAxis(g,r);
			}
		}
		#endregion

		internal override int _calculateRectMargin(int width, int height) {
			return 0;
		}

		#region method "Adjust3DPosition"
		/// <summary>
		/// Adjusts the axis position and size for 3D plots.
		/// </summary>
		internal void Adjust3DPosition() 
		{
			// Shrinks the axis by the depth offset along its length and shifts it toward the side
			// the depth moves, then flags the back plane for Translation. Example: South with
			// deltaX 10 and deltaY 5 loses 10 px of width, moves 10 px right and is on the back
			// plane.
			isOnBackPlane = false; /* Assume axis is not on back plane */
			if (_area._plotarea.Is3DPlot) 
			{
				View3D view = _area._plotarea.m_view3d;
				int deltaX = asInt(view.DeltaX);
				int deltaY = asInt(view.DeltaY);
				switch (m_compass) 
				{
					case C1.Win.C1ChartBase.CompassEnum.North:    /* top */
						m_size.Width -= Math.Abs(deltaX);
						if (deltaX > 0 && deltaY <= 0) 
						{
							m_location.X += deltaX;
						} 
						else if (deltaX < 0 && deltaY > 0) 
						{
							m_location.X -= deltaX;
						}
						if (deltaY < 0) 
						{
							isOnBackPlane = true;
						}
						break;
					case C1.Win.C1ChartBase.CompassEnum.South:    /* bottom */
						m_size.Width -= Math.Abs(deltaX);
						if (deltaX > 0 && deltaY > 0) 
						{
							m_location.X += deltaX;
						} 
						else if (deltaX < 0 && deltaY <= 0) 
						{
							m_location.X -= deltaX;
						}
						if (deltaY > 0) 
						{
							isOnBackPlane = true;
						}
						break;
					case C1.Win.C1ChartBase.CompassEnum.East:    /* right */
						m_size.Height -= Math.Abs(deltaY);
						if (deltaX >= 0 && deltaY > 0) 
						{
							m_location.Y += deltaY;
						} 
						else if (deltaX < 0 && deltaY < 0) 
						{
							m_location.Y -= deltaY;
						}
						if (deltaX >= 0) 
						{
							isOnBackPlane = true;
						}
						break;
					case C1.Win.C1ChartBase.CompassEnum.West:    /* left */
						m_size.Height -= Math.Abs(deltaY);
						if (deltaX >= 0 && deltaY < 0) 
						{
							m_location.Y -= deltaY;
						} 
						else if (deltaX < 0 && deltaY > 0) 
						{
							m_location.Y += deltaY;
						}
						if (deltaX < 0) 
						{
							isOnBackPlane = true;
						}
						break;
					default: 
						return;
				}
			}
		}
		#endregion
		#region method "AutoPositionCartesianAxis"
		/// <summary>
		/// Builds the band the axis occupies: title size (zero without text), tick length, axis
		/// thickness and the largest label extent. Location and length along the axis are set
		/// before calculateParameters, because step measuring and getValuePosition read them.
		/// Example: South, no title, thickness 2, outside ticks and 14 px labels give 0+6+2+14 = 22
		/// px, placed at r.Bottom-22.
		/// </summary>
		public void AutoPositionCartesianAxis(Graphics g, Rectangle r)
		{
			int top = r.Top;
			int left = r.Left;
			int width = r.Width;
			int height = r.Height;
			switch(m_compass)
			{
				case C1.Win.C1ChartBase.CompassEnum.North:
				case C1.Win.C1ChartBase.CompassEnum.South:
					width -= 1;
					Rectangle axisRect = new Rectangle(left, top, width, m_thickness) ;
					Rectangle tickRect = getTickRect(true, true, axisRect);
					// The current height is kept as room for the title text when there is one.
					if (Text == null || Text.Length == 0) 
					{
						height = 0;
					} 
					else 
					{
						height = m_size.Height;
					}
					height += tickRect.Height;
					height += axisRect.Height;

					m_location.X = left;
					m_size.Width = width;

					calculateParameters(g);
					tickRect = getMaxExtents(g, axisRect);
                    
					height += tickRect.Height;
					/* Keep track of the largest amount we use to either side.  This
					* permits hanging-outside first/last annotations to be positioned.
					*/
					if (chartArea.m_extraMargins.X == 0 || chartArea.m_extraMargins.X > tickRect.X) 
					{
						// Records the leftmost label start and rightmost label end in the area's
						// extra margins, where 0 means not yet set, so labels hanging past the
						// axis ends can be given room.
						chartArea.m_extraMargins.X = tickRect.X;
					}
					if (chartArea.m_extraMargins.Width == 0 || chartArea.m_extraMargins.Width < tickRect.Right) 
					{
						chartArea.m_extraMargins.Width = tickRect.Right;
					}
					// A South axis is anchored to the bottom of the offered rectangle; a North
					// axis to its top.
					if (m_compass == C1.Win.C1ChartBase.CompassEnum.South)
					{
						top = r.Bottom - height;
					} 
					else 
					{
						top = r.Y;
					}
					break;
				case C1.Win.C1ChartBase.CompassEnum.East:
				case C1.Win.C1ChartBase.CompassEnum.West:
					height -= 1;
					Rectangle axisRecte = new Rectangle(left, top, m_thickness, height) ;
					Rectangle tickRecte = getTickRect(true, true, axisRecte);
					if (Text == null || Text.Length == 0) 
					{
						width = 0;
					} 
					else 
					{
						width = m_size.Width; 
					}
					width += tickRecte.Width;
					width += axisRecte.Width;

					m_location.Y = top;
					m_size.Height = height;

					calculateParameters(g);
					tickRecte = getMaxExtents(g, axisRecte);
                    
					width += tickRecte.Width;
					/* Keep track of the largest amount we use to either side.  This
					* permits hanging-outside first/last annotations to be positioned.
					*/
					if (chartArea.m_extraMargins.Y == 0 || chartArea.m_extraMargins.Y > tickRecte.Y) 
					{
						chartArea.m_extraMargins.Y = tickRecte.Y;
					}
					if (chartArea.m_extraMargins.Height == 0 || chartArea.m_extraMargins.Height < tickRecte.Bottom) 
					{
						chartArea.m_extraMargins.Height = tickRecte.Bottom;
					}
					// A West axis is anchored to the left of the offered rectangle; an East axis
					// to its right.
					if (m_compass == C1.Win.C1ChartBase.CompassEnum.West) 
					{
						left = r.X;
					} 
					else 
					{
						left = r.Right - width;
					}
					break;
			}

			// A band smaller than its parts is clamped to zero instead of being stored negative.
			if (width < 0) width = 0;
			if (height < 0) height = 0;
			m_location.X = left;
			m_location.Y = top;
			m_size.Width = width;
			m_size.Height = height;
		}
		#endregion
		#region method "getMajorTickValuese"
		/// <summary>
		/// Value-label mode returns the labels' values within min..max, except on a radar X axis,
		/// which goes on to compute spokes. Otherwise ticks start at m_firstTick when padding set
		/// one, or at m_min.
		/// </summary>
		internal virtual double[] getMajorTickValues()
		{
			double[] vals = null;
			if (m_annoMethod == AnnotationMethodEnum.ValueLabels)
			{
				vals = m_valueLabels.getSortedDataValues(m_min, m_max);
				if (!_isRadar || !_isAxisX) return vals;
			}
			bool isTime = isTimeFormat;
			double min = m_min;
			if (double.IsNaN(m_firstTick)) 
			{
				if (_isPolar && _isAxisX)
				{
					// remove one "major" so that we have a number before max
					vals = baseChartUtils.getTickValues(_circularMax - m_major, 0.0, m_major, m_tprec);
				} 
				else if (_isRadar && _isAxisX) 
				{
					// A radar X axis gets one spoke per point, and as a side effect the major and
					// minor steps become the circular maximum divided by the point count.
					barPointList pts = new barPointList(_circularGroup.ChartData);
					int n = pts.Count;
					vals = (double[])Array.CreateInstance(typeof(double), n);
					for (int i = 0; i < n; i++) 
					{
						barPointList.xSpec xi = pts._xSpec(i);
						vals[i] = xi.X;
					}
					m_major = _circularMax / n;
					m_minor = m_major;
				} 
				else if (m_log) 
				{
					// Log ticks are produced by getTickValuesLog from the limits and the major
					// step (10 by default).
					vals = baseChartUtils.getTickValuesLog(m_max, m_min, m_major);
				} 
				else 
				{
					vals = baseChartUtils.getTickValues(m_max, min, m_major, m_tprec, !isTime);
				}
			} 
			else 
			{
				min = m_firstTick;
				vals = baseChartUtils.getTickValues(m_max, min, m_major, m_tprec, !isTime);
			}
			return vals;
		}
		#endregion
		#region method "getMinorTickValues"
		internal virtual double[] getMinorTickValues()
		{
			double[] vals;
			if (m_log) 
			{
				vals = baseChartUtils.getTickValuesLog(m_max, m_min, m_minor);
			} 
			else 
			{
				vals = getSpacedValues(m_minor, false);
			}
			return vals;
		}
		#endregion
		#region method "getSpacedValues"
		/// <summary>
		/// Returns values spaced by the given step over the axis range; radar X axes return null,
		/// so they have no minor ticks and no custom-spaced grid. Polar X runs from 0 to the
		/// circular maximum.
		/// </summary>
		internal virtual double[] getSpacedValues(double spacing, bool isMajor)
		{
			double[] vals;
			bool isTime = isTimeFormat;
			if (_isPolar && _isAxisX) 
			{
				vals = baseChartUtils.getTickValues(_circularMax, 0.0, spacing, m_tprec);
			} 
			else if (_isRadar && _isAxisX) 
			{
				vals = null;
			} 
			else if (m_log) 
			{
				vals = baseChartUtils.getTickValuesLog(m_max, m_min, spacing);
			} 
			else 
			{
				vals = baseChartUtils.getTickValues(m_max, m_min, spacing, m_tprec, !isTime);
			}
			return vals;
		}
		#endregion
		#region method "getValuePosition"
		/// <summary>
		/// Applies the shared mapping; on a log axis positive values are logged first and
		/// non-positive ones are used as they are. Ceiling rounds a fractional pixel toward the
		/// larger coordinate. Example from Translation: value 25 on 0..100 over height 200 lands on
		/// 200.
		/// </summary>
		protected virtual int getValuePosition(double fval)
		{
			if (m_log && fval > 0.0)
			{
				fval = Math.Log10(fval);
			}
			double dval = fval * Scaling + Translation;
			return (int)(Math.Ceiling(dval));
		}
		#endregion
		#region method "getValuePositionLog"
		/// <summary>
		/// Same as getValuePosition but subtracts an offset in log space before mapping.
		/// </summary>
		protected virtual int getValuePositionLog (double fval, double offset)
		{
			if (m_log && fval > 0.0) 
			{
				fval = Math.Log10(fval) - offset;
			}
			double dval = fval * Scaling + Translation;
			return (int)(Math.Ceiling(dval));
		}
		#endregion
		#region method "getTickRect"
		/// <summary>
		/// Tick length is the size factor times thickness (6 px for a major tick at thickness 2)
		/// and is 0 for no ticks or for inside ticks measured within the axis rectangle. The
		/// coordinate along the axis stays -1, which getMaxExtents tests to tell a horizontal axis.
		/// </summary>
		protected virtual Rectangle getTickRect(bool isMajor, bool inAxisRect, Rectangle axisRect) 
		{
			int tickLength = 0;
			TickMarksEnum tick;
			if (isMajor) 
			{
				tick = m_tickMajor;
				tickLength = majorSizeFactor;
			} 
			else 
			{
				tick = m_tickMinor;
				tickLength = minorSizeFactor;
			}
			if (tick == TickMarksEnum.None ||
				(tick == TickMarksEnum.Inside && inAxisRect == true)) 
			{
				tickLength = 0;
			}
			int t = m_thickness;
			if (t <= 0) {
				t = 1;
			}
				
			Rectangle tickRect;
			if (isVertical) 
			{
				tickRect = new Rectangle(0, -1, (tickLength * t), t);
				// Ticks point right of a vertical axis for East outside ticks, East cross ticks
				// within the axis rectangle, or West inside ticks; otherwise they point left.
				if ((m_compass == C1.Win.C1ChartBase.CompassEnum.East && 
					(tick == TickMarksEnum.Outside || 
					(tick == TickMarksEnum.Cross && inAxisRect == true))) ||
					(m_compass == C1.Win.C1ChartBase.CompassEnum.West && tick == TickMarksEnum.Inside)) 
				{
					tickRect.X = axisRect.X;
					if (inAxisRect)
					{
						tickRect.X += axisRect.Width;
					} 
					else 
					{
						tickRect.Width += axisRect.Width;
					}

				} 
				else 
				{
					// Example: a West axis with thickness 2 and outside major ticks gets a 6 px
					// wide rectangle ending at the axis's left edge. Outside the axis rectangle,
					// cross ticks double in length and the axis width is added.
					tickRect.X = axisRect.X - (tickLength * t);
					if (!inAxisRect) {
						if (tick == TickMarksEnum.Cross) 
						{
							tickRect.Width = tickRect.Width << 1;
						}
						tickRect.Width += axisRect.Width;
					}
				}
			} 
			else 
			{
				// Horizontal counterpart: ticks point down for South outside or cross ticks and
				// North inside ticks, otherwise up.
				tickRect = new Rectangle(-1, 0, t, (tickLength * (t)));
				if ((m_compass == C1.Win.C1ChartBase.CompassEnum.South && 
					(tick == TickMarksEnum.Outside || (tick == TickMarksEnum.Cross && inAxisRect == true))) ||
					(m_compass == C1.Win.C1ChartBase.CompassEnum.North && tick == TickMarksEnum.Inside)) 
				{
					tickRect.Y = axisRect.Y;
					if (inAxisRect) 
					{
						tickRect.Y += axisRect.Height;
					}
					else 
					{
						tickRect.Height += axisRect.Height;
					}
				} 
				else
				{
					tickRect.Y = axisRect.Y - (tickLength * t);
					if (!inAxisRect) 
					{
						if (tick == TickMarksEnum.Cross) 
						{
							tickRect.Height = tickRect.Height << 1;
						}
						tickRect.Height += axisRect.Height;
					}
				}
			}
			return tickRect;
		}
		#endregion
		#region method "MeasureAnnoText"

		/// <summary>
		/// First moves the anchor to the tick's outer edge, centred on it, plus the annotation gap;
		/// then measures the text and shifts the rectangle so it lies beyond the tick:
		/// right-aligned on West, left-aligned on East, centred on North and South when unrotated.
		/// For rotated North or South labels one end is put at the tick and the anchor moves half a
		/// text height.
		/// </summary>
		private baseChartAnnotation.baseAnnoTextRectData getAnnoTextRectData(Graphics g, String str,float Rotation, Rectangle tickRect)
		{
			RectangleF tr = asRectF(tickRect);
			switch (m_compass)
			{
				case C1.Win.C1ChartBase.CompassEnum.West:
					tr.X -= 1f;
					tr.Y += tr.Height/2;
					break;
				case C1.Win.C1ChartBase.CompassEnum.East:
					tr.X +=  tr.Width+ annospace;
					tr.Y += tr.Height/2;
					break;
				case C1.Win.C1ChartBase.CompassEnum.North:
					tr.X += tr.Width/2;
					tr.Y -= annospace;
					break;
				case C1.Win.C1ChartBase.CompassEnum.South:
					tr.X += tr.Width/2;
					tr.Y += tr.Height+ annospace;
					break;
			}
			PointF p1 = new PointF(tr.X, tr.Y); 
			SizeF ss = g.MeasureString(str,Style.Font);
			tr.Width = ss.Width;
			tr.Height = ss.Height;
			bool isSouthEast = true;
			switch (m_compass)
			{
				case C1.Win.C1ChartBase.CompassEnum.West:
					tr.X -= tr.Width + annospace;
					tr.Y -= tr.Height/2;
					isSouthEast = false;
					break;
				case C1.Win.C1ChartBase.CompassEnum.East:
					tr.X += 1f;
					tr.Y -= tr.Height/2;
					isSouthEast = true;
					break;
				case C1.Win.C1ChartBase.CompassEnum.North:
					tr.Y -= tr.Height + annospace;
					if (Rotation>0)
					{
						tr.X -= tr.Width; 
						p1.Y -= tr.Height/2;
						isSouthEast = false;
					}
					else if (Rotation==0)
					{
						tr.X -= tr.Width/2;
					}
					else
					{
						p1.Y -= tr.Height/2;
						isSouthEast = true;
					}
					break;
				case C1.Win.C1ChartBase.CompassEnum.South:
					tr.Y += 1f;
					if (Rotation<0)
					{
						tr.X -= tr.Width; 
						p1.Y += tr.Height/2;
						isSouthEast = false;
					}
					else if (Rotation==0)
					{
						tr.X -= tr.Width/2;
					}
					else
					{
						p1.Y += tr.Height/2;
						isSouthEast = true;
					}
					break;
			}
			C1.Win.C1ChartBase.baseChartAnnotation.baseAnnoTextRectData ar = new
				C1.Win.C1ChartBase.baseChartAnnotation.baseAnnoTextRectData(isSouthEast,p1,tr);
			return ar;
		}

		/// <summary>
		/// Unrotated labels use the computed rectangle directly; rotated ones ask the annotation
		/// for the extents of the turned text. The result is rounded outward to whole pixels.
		/// </summary>
		protected virtual RectangleF MeasureAnnoText(Graphics g, String str, Rectangle tickRect) 
		{
			baseChartAnnotation.baseAnnoTextRectData bar;
			if(m_anno.AnnotationRotation == 0)
				bar = getAnnoTextRectData(g,str, m_anno.AnnotationRotation, tickRect);
			else
				bar = getAnnoTextRectData(g,str, m_anno.AnnotationRotation, tickRect);
			RectangleF extent;
			if (m_anno.AnnotationRotation == 0)
			{
				extent = bar.rf;
			}
			else
			{
				extent = m_anno.getAnnoExtents(bar);
			}
			bar.Dispose();
			return asRectF(Rectangle.Ceiling(extent));
		}
		#endregion
		#region method "DrawAnnoText"
		/// <summary>
		/// Draws the label at the rounded top-left of the unrotated rectangle; nothing is drawn
		/// when tick labels are off.
		/// </summary>
		protected virtual void DrawAnnoText (Graphics g, Rectangle r, Brush brush, String str, Rectangle tickRect) {
			if (m_tickLabels == TickLabelsEnum.None) 
			{
				return;
			}
			baseChartAnnotation.baseAnnoTextRectData bar=null;
			if(m_anno.AnnotationRotation == 0)
				bar = getAnnoTextRectData(g,str, m_anno.AnnotationRotation, tickRect);
			else
				bar = getAnnoTextRectData(g,str, m_anno.AnnotationRotation, tickRect);

			g.DrawString(str,Style.Font,brush,
				CFTools.Round(bar.rf.X),
				CFTools.Round(bar.rf.Y));
			bar.Dispose();
		}
		#endregion
		#region method "getMaxExtents"
		/// <summary>
		/// Unites the label rectangles of every major tick inside min..max, placed as they will be
		/// drawn, into one extent that positioning adds to the axis band. Returns the axis
		/// rectangle itself when labels are off, when there are no tick values, or when none fall
		/// in range.
		/// </summary>
		private Rectangle getMaxExtents(Graphics g, Rectangle axisRect)
		{
			Rectangle tickRect = getTickRect(true, true, axisRect);
			if (m_tickLabels == TickLabelsEnum.None) 
			{
				return axisRect;
			}
			double[] vals = getMajorTickValues();
			if (vals == null || vals.Length == 0) 
			{
				return axisRect;
			}
			bool isX = tickRect.X == -1;
			RectangleF maxr = RectangleF.Empty;
			if (vals != null) 
			{
				for (int i = 0, l = vals.Length; i < l; ++i) 
				{
					double val = vals[i];
					if (val >= m_min && val <= m_max) 
					{
						int valpos = getValuePosition (val);
						/* Position tick rectangle */
						if (isX) 
						{
							tickRect.X = valpos - half(tickRect.Width);
						} 
						else 
						{
							tickRect.Y = valpos - half(tickRect.Height);
						}
						RectangleF r = RectangleF.Empty;
						switch (m_annoMethod)
						{
							case AnnotationMethodEnum.Values:
								r = MeasureAnnoText(g, m_anno.getAnnoFormatString(val), tickRect);
								break;
							case AnnotationMethodEnum.ValueLabels:
								// In value-label mode the label is looked up by tick index, so
								// tick values and label strings are matched by position.
								r = MeasureAnnoText(g, m_valueLabels.getStringValue(i), tickRect);
								break;
						}
						if (maxr.IsEmpty) 
						{
							/* If first value, then we don't have to do any maximizing. */
							maxr = r;
						} 
						else 
						{
							/* Maximize the dimension of our max rectangle so far. */
							baseChartUtils.MaximizeExtentsF(ref maxr, ref r);
						}
					}
				}
			}
			if (maxr.IsEmpty) 
			{
				return axisRect;
			}
			return Rectangle.Ceiling(maxr);
		}
		#endregion
		#region internal property
		/// <summary>
		/// Integer centre of the axis rectangle; _circularCenterF gives the same centre as floats.
		/// </summary>
		internal Point _circularCenter
		{ 
			get {return  new Point(half(m_axisRect.Left + m_axisRect.Right), half(m_axisRect.Top + m_axisRect.Bottom));}
		}
		internal PointF _circularCenterF
		{ 
			get {return  new PointF(half(m_axisRect.Left + m_axisRect.Right), half(m_axisRect.Top + m_axisRect.Bottom));}
		}

		/// <summary>
		/// Empty on cartesian charts, so callers such as DrawCircularAxisYTick compare against a
		/// zero width there.
		/// </summary>
		internal Rectangle _circularRect
		{
			get 
			{
				if (_isCircular)
				{
					return m_axisRect;
				}
				else
				{
					return Rectangle.Empty;
				}
			}
		}

		internal RectangleF _circularRectF
		{
			get 
			{
				if (_isCircular)
				{
					return asRectF(m_axisRect);
				}
				else
				{
					return RectangleF.Empty;
				}
			}
		}
		#endregion
		#region method "RedrawAxisLine"
		/// <summary>
		/// Cartesian axes fill their rectangle with the fore colour. Circular X axes outline the
		/// circle, and polar Y axes draw a diameter along the start angle plus a second line turned
		/// a quarter turn from it.
		/// </summary>
		public void RedrawAxisLine(Graphics g)
		{
			if (Visible && m_isShowing && m_thickness > 0)
			{
				if (_isCartesian)
				{
					SolidBrush b = new SolidBrush(Style.ForeColor);
					g.FillRectangle(b, m_axisRect);
					b.Dispose();
				}
				else
				{
					Pen p = new Pen(Style.ForeColor);
					if (_isAxisX)
					{
						g.DrawEllipse(p, m_axisRect);
					}
					else
					{
						if (_isPolar)
						{
							double deg = _circular.GetStartRadians();
							double notch = m_axisRect.Width / 2;
							double cosTheta = Math.Cos(deg);
							double sinTheta = -Math.Sin(deg);
							// A reversed X axis mirrors the angle vertically, matching the
							// reversed spoke positions from _computePositionsFromValues.
							if (_area.AxisX.m_reversed)
							{
								sinTheta = -sinTheta;// reverse corrected
							}
							Point center = _circularCenter;
							Size d1 = new Size(asInt(notch*cosTheta), asInt(notch*sinTheta));
							Size d2 = new Size(asInt(-notch*cosTheta), asInt(-notch*sinTheta));
							g.DrawLine(p, center.X + d1.Width, center.Y + d1.Height, center.X + d2.Width, center.Y + d2.Height);
							int h = d1.Width;
							// Rotates the offset a quarter turn: (h, v) becomes (v, -h). Example:
							// start angle 0 gives a horizontal diameter and then a vertical line.
							d1 = new Size(d1.Height, -h);
							if (_isRadar)
							{
								d2 = new Size(0,0);
							}
							else
							{
								d2 = new Size(d2.Height, h);
							}
							g.DrawLine(p, center.X + d1.Width, center.Y + d1.Height, center.X + d2.Width, center.Y + d2.Height);
						}
					}
					p.Dispose();
				}
			}
		}
		#endregion
		#region method "Draw"
		public override void Draw(Graphics g, Rectangle r)
		{
			if (!Visible || !m_isShowing)
			{
				return;
			}
			if (m_ChartStyle != null)
			{
				// The style is marked non-opaque before the base draws the rectangle.
				m_ChartStyle.utilStyle().m_Atts["Opaque"] = false;
			}

			// we need to fill one extra column/row in which the axis' line would be drawn properly,
			// otherwise the axis' border may not get drawn
			this.m_size.Width += 1;
			this.m_size.Height += 1;
			base.Draw(g,r);
			this.m_size.Width -= 1;
			this.m_size.Height -= 1;


			if (_isCartesian)
			{
				DrawCartesianAxis(g,r);
			}
			else
			{
				DrawCircularAxis(g,r);
			}
		}
		#endregion
		#region method "getMaxCircularLabelExtents"
		/// <summary>
		/// Largest width and height over all major labels; adding 0.5 before ToSize, which
		/// truncates, rounds to the nearest pixel: 12.6 becomes 13.
		/// </summary>
		private Size getMaxCircularLabelExtents(Graphics g) 
		{
			double[] vals;

			SizeF maxs = SizeF.Empty;
			vals = getMajorTickValues();
			if (vals != null) 
			{
				for (int i = 0, l = vals.Length; i < l; ++i) 
				{
					double val = vals[i];
					SizeF s = SizeF.Empty;
					switch (m_annoMethod)
					{
						case AnnotationMethodEnum.Values:
							s = g.MeasureString(m_anno.getAnnoFormatString(val), Style.Font);
							break;
						case AnnotationMethodEnum.ValueLabels:
							s = g.MeasureString(m_valueLabels.getStringValue(i), Style.Font);
							break;
					}
					if (maxs.Width < s.Width) 
					{
						maxs.Width = s.Width;
					}
					if (maxs.Height < s.Height) 
					{
						maxs.Height = s.Height;
					}
				}
			}
			maxs.Width += 0.5f;
			maxs.Height += 0.5f;
			return maxs.ToSize();
		}
		#endregion
		#region method "inRange"
		private bool inRange(double lowerLimit, double value, double upperLimit) 
		{
			return (lowerLimit <= value && value <= upperLimit);
		}
		#endregion
		#region method "positionLabelRect"
		/// <summary>
		/// Moves a label rectangle so it sits outside the point at the given screen angle. The
		/// sectors are tested in order with inclusive bounds, so a boundary angle such as 30 goes
		/// to the first sector. Example: 90 centres the label above the point; 180 puts it to the
		/// left, vertically centred.
		/// </summary>
		private void positionLabelRect(double degAngle, ref RectangleF r)
		{
			// A reversed polar X axis runs clockwise, so the angle is mirrored before the sector
			// is chosen.
			if (_area.AxisX.m_reversed && _isPolar) 
			{
				degAngle = 360.0 - degAngle;
			}
			if (inRange(0.0,degAngle,30.0) || inRange(330.0,degAngle,360.0)) 
			{
				r.X += 1f;
				r.Y -= r.Height / 2f;
			} 
			else if (inRange(30.0,degAngle,74.0)) 
			{
				r.X += 1f;
				r.Y -= r.Height ;
			} 
			else if (inRange(74.0, degAngle, 105.0)) 
			{
				r.X -= r.Width / 2f;
				r.Y -= r.Height + 1f;
			} 
			else if (inRange(105.0, degAngle, 150.0)) 
			{
				r.X -= r.Width + 1f;
				r.Y -= r.Height;
			} 
			else if (inRange(150.0, degAngle, 210.0)) 
			{
				r.X -= r.Width + 1f;
				r.Y -= r.Height / 2;
			} 
			else if (inRange(210.0, degAngle, 254.0)) 
			{
				r.X -= r.Width + 1f;
			} 
			else if (inRange(254.0, degAngle, 285.0)) 
			{
				r.X -= r.Width / 2f;
				r.Y += 1f;
			} 
			else if (inRange(285.0, degAngle, 330.0)) 
			{
				r.X += 1f;
			}
		}
		#endregion
		#region property "_piRatios"
		internal bool _piRatios
		{
			get {return (_isPolar && !_circularDegrees && ((Polar)_circular).PiRatioAnnotations);}
		}
		#endregion
		#region method "DrawCircularAxisAnnotation"
		/// <summary>
		/// Radar labels take their angle from the tick direction (sine negated because screen y
		/// grows downward). Polar labels use the tick value, converted between degrees and radians
		/// as set. Pi-ratio values arrive in eighths of pi and are reduced to a fraction.
		/// </summary>
		protected void DrawCircularAxisAnnotation(Brush brush, Graphics g, PointF p1, double angle, double cosTheta, double sinTheta)
		{
			double theta = 0.0;
			double thetaDeg = 0.0;
			int n = 0, d = 8;
			if (_isRadar)
			{
				theta = Math.Atan2(-sinTheta, cosTheta);
				thetaDeg = _circular._degreesFromRadians(theta);
			}
			else
			{
				if (_piRatios) 
				{
					// Example: value 4 gives n 4 and an angle of 4*pi/8 = pi/2.
					n = (int)Math.Round(angle);
					angle = n * Math.PI / d;
				}
				if (_circularDegrees) 
				{
					thetaDeg = angle;
					theta = _circular._radiansFromDegrees(thetaDeg);
				} 
				else 
				{
					theta = angle;
					thetaDeg = _circular._degreesFromRadians(theta);
				}
			}

			// Screen angle including the start offset, wrapped into 0..360 and used only to place
			// the label.
			double deg = (thetaDeg + _circular.GetStartDegrees()) % 360.0;
			if (deg < 0.0) 
			{
				deg += 360.0;
			}

			RectangleF r = RectangleF.Empty;
			string s = "";
			if (m_annoMethod == AnnotationMethodEnum.ValueLabels) 
			{
				n = 0;
				// Value labels are looked up by the angle value, and their text replaces the
				// number.
				ValueLabel vl = m_valueLabels[angle];
				if (vl != null) s = vl.Text;
				SizeF sz = g.MeasureString(s, Style.Font);
				r = new RectangleF((float)Math.Round(p1.X), (float)Math.Round(p1.Y), 
					(float)Math.Round(sz.Width), (float)Math.Round(sz.Height));
			} 
			else 
			{
				if (n == 0) 
				{
					s = m_anno.getAnnoFormatString(angle);
					SizeF sz = g.MeasureString(s, Style.Font);
					r = new RectangleF((float)Math.Round(p1.X), (float)Math.Round(p1.Y), 
						(float)Math.Round(sz.Width), (float)Math.Round(sz.Height));
				} 
				else 
				{
					/* Reduce to lowest terms. */
					while (n % 2 == 0) 
					{
						// Reduces n/8 to lowest terms: 4/8 becomes 1/2 and 6/8 becomes 3/4, while
						// 8/8 becomes 1/1 and prints no fraction.
						n = half(n);
						d = half(d);
					}
					if (n != d) 
					{
						s = n.ToString() + "/" + d.ToString();
					}
					s = s + " ";
					SizeF sz = g.MeasureString(s, Style.Font);
					// d is reused as the pixel width of the fraction text, which is where the
					// symbol-font glyph is drawn.
					d = asInt(sz.Width + 1); 
					sz = g.MeasureString(s + "p", Style.Font);
					r = new RectangleF((float)Math.Round(p1.X),(float)Math.Round( p1.Y), 
						(float)Math.Round(sz.Width),(float)Math.Round(sz.Height));
				}
			}

			// adjustment of rect ensures crisp drawing of the text
			if(r.Width%2 > 0) { r.X += 1; r.Width += 1; }
			if(r.Height%2 > 0) { r.Y += 1; r.Height += 1; }

			positionLabelRect(deg, ref r);
			g.DrawString(s, Style.Font, brush, r);

			// For pi ratios the glyph is drawn after the fraction in the symbol font, raised by a
			// quarter of the text height.
			if (n>0) 
			{
				r.X += d;
				r.Y -= r.Height/4;
				g.DrawString("p", m_symFont, brush, r);
			}
		}
		#endregion
		#region method "isExcludedPoint"
		/// <summary>
		/// Linear search for an exact pixel match; a null list excludes nothing.
		/// </summary>
		private bool isExcludedPoint(Point pt, Point[] exclusionList) 
		{
			bool isExcluded = false;
			if (exclusionList != null) {
				for (int i = 0, l = exclusionList.Length; i < l; ++i) 
				{
					if (pt.X == exclusionList[i].X && pt.Y == exclusionList[i].Y) 
					{
						isExcluded = true;
						break;
					}
				}
			}
			return isExcluded;
		}
		#endregion
		#region method "DrawCircularAxisTick"
		/// <summary>
		/// Draws a tick along the radius through pt: it is shortened inward for inside and cross
		/// ticks and lengthened outward for outside and cross ticks by thickness*(factor+0.5).
		/// Example: thickness 2 and a major outside tick reach 7 px beyond the rim. Major ticks
		/// label at the outer end.
		/// </summary>
		private void DrawCircularAxisTick(Brush brush, Pen pen, Graphics g, Point pt, double labval, bool isMajor, Point[] excluded)
		{
			TickMarksEnum tick;
			if (isMajor) 
			{
				tick = m_tickMajor;
			} 
			else 
			{
				tick = m_tickMinor;
			}
			// Minor ticks at the same pixel as a major tick are skipped so the major tick is not
			// drawn over.
			if (isExcludedPoint(pt, excluded)) 
			{
				return;
			}
			PointF p1 = _circularCenterF;
			PointF p2 = asPointF(pt);

			double dx = p2.X - p1.X;
			double dy = p2.Y - p1.Y;
			double len = Math.Sqrt(dx * dx + dy * dy);
			double len2 = len;
			// A point at the centre has no direction, so no tick or label is drawn.
			if (len == 0.0) 
			{
				return;
			}
			double cosTheta = dx / len;
			double sinTheta = dy / len;

			double factor = 0.5;            // extra factor (see below)
			if (isMajor) 
			{
				factor += majorSizeFactor;
			} 
			else 
			{
				factor += minorSizeFactor;
			}

			switch (tick) 
			{
				case TickMarksEnum.Cross:
					len -= m_thickness * factor;
					len2 += m_thickness * factor;
					break;
				case TickMarksEnum.Inside:
				case TickMarksEnum.None:
					len -= m_thickness * factor;
					break;
				case TickMarksEnum.Outside:
					len2 += m_thickness * factor;
					break;
			}
			p2 = p1;
			p1.X += (float)(len * cosTheta);
			p1.Y += (float)(len * sinTheta);
			p2.X += (float)(len2 * cosTheta);
			p2.Y += (float)(len2 * sinTheta);
			// With no tick marks the label end still comes from the radius, so labels sit on the
			// rim.
			if (!tick.Equals(TickMarksEnum.None)) 
			{
				CFGraphics.DrawLine(g, pen, p1, p2);
			}
			if (isMajor) 
			{
				if (!m_tickLabels.Equals(TickLabelsEnum.None) && !double.IsNaN(labval) && !double.IsInfinity(labval)) 
				{
					DrawCircularAxisAnnotation(brush, g, p2,labval, cosTheta, sinTheta);
				}
			}
		}
		#endregion
		#region method "DrawTickLine"
		/// <summary>
		/// Draws the line directly, or after transforming both ends by the matrix when one is
		/// given.
		/// </summary>
		private void DrawTickLine(Graphics g, Pen pen, Point p1, Point p2, Matrix matrix) {
			if (matrix == null) {
				CFGraphics.DrawLine(g, pen, p1, p2);
			} else {
				Point[] pts = new Point[2] {p1,p2};
				matrix.TransformPoints(pts);
				CFGraphics.DrawLine(g, pen, pts[0], pts[1]);
			}
		}
		#endregion
		#region method "DrawCircularAxisYTick"
        /// <summary>
        /// Marks one Y value as four short ticks crossing the horizontal and vertical radii at
        /// distance valpos from the centre, and draws the label next to the tick on the side named
        /// by the compass. Example: thickness 2 gives half-length asInt(2*3.5) = 7 px for a major
        /// tick. Radar charts get no ticks, only labels.
        /// </summary>
        private void DrawCircularAxisYTick(Brush brush, Pen pen, Graphics g, int valpos, double val, bool isMajor)
        {
            Matrix matrix = null;

			TickMarksEnum tick;
			if (isMajor) {
				tick = m_tickMajor;
			} else {
				tick = m_tickMinor;
			}
			bool doTick = !tick.Equals(TickMarksEnum.None) && !_isRadar;
			RectangleF extent = RectangleF.Empty;
			Point center = _circularCenter;
			int tr = 0;
			if (!_isRadar)
			{
				if (isMajor)
				{
					tr = 3;
				} 
				else 
				{
					tr = 2;
				}
				tr = asInt(m_thickness * (tr+0.5));
			}
			double startDegrees = _circular.GetStartDegrees();
			string s = null;
			if (!double.IsNaN(val) && !double.IsInfinity(val) && 
				!m_tickLabels.Equals(TickLabelsEnum.None)) 
				{
				if (m_annoMethod == AnnotationMethodEnum.ValueLabels) 
				{
					ValueLabel vl = m_valueLabels[val];
					if (vl != null) s = vl.Text;
				} 
				else 
				{
					s = m_anno.getAnnoFormatString(val);
				}

				//need to measure the string for writing radar labels.
				if(s != null && s.Length > 0)
				{
					SizeF sz = g.MeasureString(s, Style.Font);
					extent = new RectangleF(0,0, sz.Width, sz.Height);
				}
			}
			bool isReversed = _area.AxisX.m_reversed;

			// Values whose radius exceeds the circle are not drawn.
			if (valpos > this._circularRect.Width / 2)
				return;
			Point p1 = new Point(center.X - tr, center.Y + valpos);
			Point p2 = p1;
			p2.X = p1.X + tr + tr;
			if (doTick) 
			{
				DrawTickLine(g, pen, p1, p2, matrix);
			}
			// The label anchor is taken from the tick matching the compass, and startDegrees is
			// advanced by the quarter turns of that side before positionLabelRect is called.
			if (m_compass == C1.Win.C1ChartBase.CompassEnum.South) 
			{
				extent.X = asPointF(p2).X;
				extent.Y = asPointF(p2).Y;
				startDegrees += 270.0;
			}
			p1.Y = center.Y - valpos;
			p2.Y = p1.Y;
			if (doTick) 
			{
				DrawTickLine(g, pen, p1, p2, matrix);
			}
			if (m_compass == C1.Win.C1ChartBase.CompassEnum.North) 
			{
				extent.X = asPointF(p1).X;
				extent.Y = asPointF(p1).Y;
				startDegrees += 90.0;
			}
			p1.X = center.X + valpos;
			p2.X = p1.X;
			p1.Y = center.Y - tr;
			p2.Y = center.Y + tr;
			if (doTick) 
			{
				DrawTickLine(g, pen, p1, p2, matrix);
			}
			if (m_compass == C1.Win.C1ChartBase.CompassEnum.East) 
			{
				if (isReversed) 
				{
					extent.X = asPointF(p2).X;
					extent.Y = asPointF(p2).Y;
				} 
				else 
				{
					extent.X = asPointF(p1).X;
					extent.Y = asPointF(p1).Y;
				}
			}
			p1.X = center.X - valpos;
			p2.X = p1.X;
			if (doTick) 
			{
				DrawTickLine(g, pen, p1, p2, matrix);
			}
			if (m_compass == C1.Win.C1ChartBase.CompassEnum.West) 
			{
				if (isReversed) 
				{
					extent.X = asPointF(p1).X;
					extent.Y = asPointF(p1).Y;
				} 
				else 
				{
					extent.X = asPointF(p2).X;
					extent.Y = asPointF(p2).Y;
				}
				startDegrees += 180.0;
			}

			// draw the text in the proper position
			if (extent.X != 0 || extent.Y != 0)
			{
				// must adjust to take into account transformations
				if (matrix != null) 
				{
					PointF[] pt = new PointF[1] {new PointF(extent.X, extent.Y)};
					matrix.TransformPoints(pt);
					extent.X = pt[0].X;
					extent.Y = pt[0].Y;
				}
				// adjust to take into account rotation at compass
				startDegrees += 90.0;
				// The extra quarter turn is added and wrapped into 0..360 so positionLabelRect
				// puts the label outside the chosen spoke.
				startDegrees = startDegrees % 360.0;
				positionLabelRect(startDegrees, ref extent);
				g.DrawString(s, Style.Font, brush, extent);
			}
			if (matrix != null) 
			{
				matrix.Dispose();
			}
		}
		#endregion
		#region method "_computePositionsFromValues"
		/// <summary>
		/// Computes the points on the circle for the given angle values.
		/// </summary>
		private Point[] _computePositionsFromValues(double[] vals, bool isMajor, bool isRadar, 
			double radius, double circStart, double circMax, PointF p0) 
		{
			// Turns angle values into rim points: angle plus start, converted to radians, x from
			// the cosine and y minus the sine because screen y grows downward. Radar majors are
			// spaced evenly as i*max/n regardless of their values, and radar minors yield null.
			if (vals == null || (!isMajor && isRadar)) 
			{
				return null;
			}
			int n = vals.Length;
			Point[] pts = (Point[])Array.CreateInstance(typeof(Point), n);
			double d = 0;
			double theta = 0, c = 0, s = 0;
			PointD p = PointD.Empty;
			for (int i = 0; i < n; i++) 
			{
				if (isMajor && isRadar) 
				{
					d = i * (circMax / n);
				} 
				else 
				{
					d = vals[i];
				}
				theta = d + circStart;
				theta = _circular._toRadians(theta);
				c = radius * Math.Cos(theta);
				s = radius * Math.Sin(theta);
				// Reversing mirrors x on radar charts and y on polar charts.
				if (m_reversed)
				{
					if (isRadar) 
					{
						c = -c;
					} else 
					{
						s = -s; // reverse corrected
					}
				}
				p = new PointD(p0);
				p.X += c;
				p.Y -= s;
				pts[i] = p.ToPoint();
			}
			return pts;
		}
		#endregion
		#region method "DrawCircularAxis"
		/// <summary>
		/// Draws in layers: minor grid, major grid, minor ticks, major ticks with labels, and
		/// finally the axis line on top. The major values are needed before any drawing because
		/// their count is stored for UnitMajor and UnitMinor.
		/// </summary>
		protected void DrawCircularAxis(Graphics g, Rectangle r) 
		{
			bool isPiRatios = _piRatios;
			bool isRadar = _isRadar;

			Pen p = new Pen(this.Style.ForeColor);
			CFPen gridPenMajor = m_gridMajor._createCFPen(_chart.m_osBmp);
			CFPen gridPenMinor = m_gridMinor._createCFPen(_chart.m_osBmp);
			SolidBrush fillBrush = new SolidBrush(this.Style.ForeColor);
			int k;

			int n = 0;

			double labval = 0;
			double radius = m_axisRect.Width / 2;

			PointF p0 = _circularCenterF;
			Point pt = _circularCenter;

			double[] majorVals = getMajorTickValues();
			double[] minorVals = getMinorTickValues();

			// this is needed to correctly give the number of the majors entered
			m_majorCount = majorVals.Length;

			double circularMax = _circularMax;
			double circularStart = _circularStart;
			// Radar angles are shifted by a quarter of the circular maximum.
			if (_isRadar)
			{
				circularStart += circularMax / 4;
			}
			if (_isAxisX)
			{
				Point[] majorPositions = null, minorPositions = null;
				if (majorVals != null) 
				{
					majorPositions = _computePositionsFromValues(majorVals,true, isRadar, radius, circularStart, circularMax, p0);
				}
				if (minorVals != null) 
				{
					minorPositions = _computePositionsFromValues(minorVals,false, isRadar, radius, circularStart, circularMax, p0);
				}

				#region compute grid major positions
				Point[] gMajorPoints = null;
				if (m_gridMajor.Visible) 
				{
					// Radar charts take the major positions for the grid regardless of AutoSpace;
					// the step in use is copied into the grid style's spacing.
					if ((m_gridMajor.AutoSpace && majorPositions != null) || isRadar) 
					{
						gMajorPoints = majorPositions;
						m_gridMajor.m_spacing = UnitMajor;
					} 
					else if (!m_gridMajor.AutoSpace && m_gridMajor.Spacing > 0) 
					{
						double[] gMajorVals = getSpacedValues(m_gridMajor.Spacing, true);
						gMajorPoints = _computePositionsFromValues(gMajorVals, false, isRadar, radius, circularStart, circularMax, p0);
					}
				}
				#endregion compute grid major positions

				// first draw grid minor

				#region draw grid minor lines
				if (m_gridMinor.Visible && !isRadar) 
				{
					double[] gmVals = null;
					Point[] gmPoints = null;
					if (m_gridMinor.AutoSpace && minorPositions != null) 
					{
						gmVals = minorVals;
						gmPoints = minorPositions;
						m_gridMinor.m_spacing = UnitMinor;
					} 
					else if (!m_gridMinor.AutoSpace && m_gridMinor.Spacing > 0) 
					{
						gmVals = getSpacedValues(m_gridMinor.Spacing, false);
						gmPoints = _computePositionsFromValues(gmVals, false, isRadar, radius, circularStart, circularMax, p0);
					}
					if (gmPoints != null) 
					{
						n = gmPoints.Length;
						for (k = 0; k < n; k++) 
						{
							Point mp = gmPoints[k];
							// Minor spokes that coincide with a major spoke are skipped.
							if (!isExcludedPoint(mp, gMajorPoints)) 
							{
								CFGraphics.DrawLine(g, gridPenMinor, pt, mp);
							}
						}
					}
				}
				#endregion draw grid minor lines

				#region draw grid major lines
				if (m_gridMajor.Visible && gMajorPoints != null) 
				{
					n = gMajorPoints.Length;
					for (k = 0; k < n; k++) 
					{
						CFGraphics.DrawLine(g, gridPenMajor, pt, gMajorPoints[k]);
					}
				}
				#endregion draw grid major lines

				#region draw axis minor tick lines
				if (m_tickMinor!=TickMarksEnum.None && minorPositions != null) 
				{
					n = minorPositions.Length;
					for (k = 0; k < n; k++) 
					{
						DrawCircularAxisTick(fillBrush, p, g, minorPositions[k], double.NaN, false, majorPositions);
					}
				}
				#endregion draw axis minor tick lines

				#region draw axis major tick lines
				if (majorPositions != null) 
				{
					n = majorPositions.Length;
					for (k = 0; k < n; k++) 
					{
						labval = majorVals[k];
						// Pi-ratio labels are passed in eighths of pi: pi/2 becomes 4.
						if (isPiRatios && !isRadar) 
						{
							labval = (labval / Math.PI) * 8.0;
						}
						DrawCircularAxisTick(fillBrush, p, g, majorPositions[k], labval, true, null);
					}
				}
				#endregion draw axis major tick lines
			} 
			else 
			{
				// Y values become ring radii in pixels as (value-min)*Scaling, measured from max
				// when reversed. Example: Y 0..100 with an axis rectangle 200 wide gives Scaling
				// 1, so 50 becomes a 50 px radius.
				int[] majorPartitions = null;
				int[] minorPartitions = null;
				if (majorVals != null) 
				{
					n = majorVals.Length;
					majorPartitions = (int[])Array.CreateInstance(typeof(int), n);
					for (k = 0; k < n; k++) 
					{
						labval = majorVals[k] - m_min;
						if (m_reversed) 
						{
							labval = m_max - m_min - labval;
						}
						majorPartitions[k] = CFTools.Round(labval * Scaling); // radian
					}
				}
				if (minorVals != null) 
				{
					n = minorVals.Length;
					minorPartitions = (int[])Array.CreateInstance(typeof(int), n);
					for (k = 0; k < n; k++) 
					{
						labval = minorVals[k] - m_min;
						if (m_reversed) {
							labval = m_max - m_min - labval;
						}
						minorPartitions[k] = CFTools.Round(labval * Scaling); // radian
					}
				}
				#region draw gridlines
				int radPos, diam;
				Rectangle rect;
				double[] gmVals=null;
				int[] gmPartitions = null;
				if (m_gridMajor.Visible) 
				{
					if (m_gridMajor.AutoSpace && majorPartitions != null) 
					{
						gmVals = majorVals;
						gmPartitions = majorPartitions;
						m_gridMajor.m_spacing = UnitMajor;
					} 
					else if (!m_gridMajor.AutoSpace && m_gridMajor.Spacing > 0) 
					{
						gmVals = getSpacedValues(m_gridMajor.Spacing, true);
						n = gmVals.Length;
						gmPartitions = (int[])Array.CreateInstance(typeof(int), n);
						for (k = 0; k < n; k++) 
						{
							labval = gmVals[k] - m_min;
							if (m_reversed) 
							{
								labval = m_max - m_min - labval;
							}
							gmPartitions[k] = CFTools.Round(labval * Scaling); // radian
						}
					}
				}
				if (m_gridMinor.Visible) 
				{
					double[] gmNewVals = null;
					int[] gmNewPartitions = null;
					if (m_gridMinor.AutoSpace && minorPartitions != null) 
					{
						gmNewVals = minorVals;
						gmNewPartitions = minorPartitions;
						m_gridMinor.m_spacing = UnitMinor;
					} 
					else if (!m_gridMinor.AutoSpace && m_gridMinor.Spacing > 0) 
					{
						gmNewVals = getSpacedValues(m_gridMinor.Spacing, false);
						n = gmNewVals.Length;
						gmNewPartitions = (int[])Array.CreateInstance(typeof(int), n);
						for (k = 0; k < n; k++) 
						{
							labval = gmNewVals[k] - m_min;
							if (m_reversed) 
							{
								labval = m_max - m_min - labval;
							}
							gmNewPartitions[k] = CFTools.Round(labval * Scaling); // radian
						}
					}
					if (gmNewPartitions != null) 
					{
						n = gmNewPartitions.Length;
						for (k = 0; k < n; k++) 
						{
							// A minor ring is skipped when its value is among the major grid
							// values or its radius among the major radii; BinarySearch expects
							// both arrays in ascending order. Rings are drawn only when they fit
							// entirely inside the axis rectangle.
							if (gmVals == null || Array.BinarySearch(gmVals, gmNewVals[k]) < 0) 
							{
								radPos = gmNewPartitions[k];
								if (gmPartitions == null || Array.BinarySearch(gmPartitions, radPos) < 0) 
								{
									diam = radPos+radPos+1;
									rect = new Rectangle(pt.X - radPos, pt.Y - radPos, diam, diam);
									if (m_axisRect.Contains(rect)) 
									{
										g.DrawEllipse((Pen)gridPenMinor, rect);
									}
								}
							}
						}
					}
				}
				if (m_gridMajor.Visible && gmPartitions != null) 
				{
					n = gmPartitions.Length;
					for (k = 0; k < n; k++) 
					{
						radPos = gmPartitions[k];
						diam = radPos+radPos+1;
						rect = new Rectangle(pt.X - radPos, pt.Y - radPos, diam, diam);
						if (m_axisRect.Contains(rect)) 
						{
							g.DrawEllipse((Pen)gridPenMajor, rect);
						}
					}
				}
				#endregion draw gridlines
				#region draw minor ticks
				if (m_tickMinor!=TickMarksEnum.None && minorPartitions != null) 
				{
					n = minorPartitions.Length;
					for (k = 0; k < n; k++) 
					{
						int partn = minorPartitions[k];
						// Minor ticks whose radius equals a major radius are skipped.
						if (majorPartitions == null || Array.BinarySearch(majorPartitions, partn) < 0) 
						{
							DrawCircularAxisYTick(fillBrush, p, g, partn, double.NaN, false);
						}
					}
				}
				#endregion draw minor ticks
				#region draw major ticks
				if (majorPartitions != null) 
				{
					n = majorPartitions.Length;
					for (k = 0; k < n; k++) 
					{
						DrawCircularAxisYTick(fillBrush, p, g, majorPartitions[k], majorVals[k], true);
					}
				}
				#endregion draw major ticks
			}
			// The axis line is drawn last so grid lines do not cover it; the pens and brush
			// created above are then released.
			RedrawAxisLine(g);
			if (gridPenMinor != null) gridPenMinor.Dispose();
			if (gridPenMajor != null) gridPenMajor.Dispose();
			fillBrush.Dispose();
			p.Dispose();
		}
		#endregion

		/// <summary>
		/// Draws a grid line shifted by the 3D depth offset plus a connector from the original line
		/// to the shifted one. Shifted endpoints outside the plot fall back to their unshifted
		/// positions, and nothing is drawn when the shifted line itself leaves the plot.
		/// </summary>
		private void Draw3DGridLine(Graphics g,CFPen pen,Point p1, Point p2, int dx,int dy)
		{
			ChartPlot p = _area.PlotArea;
			if(isVertical)
			{
				int x1 = p1.X + dx;
				if(x1 < p._left || x1 > p._right)
					x1 = p1.X;
				int x2 = p2.X + dx;
				if(x2 < p._left || x2 > p._right)
					x2 = p2.X;
				int Y = p1.Y+dy;
				if(Y > p._top && Y < p._bottom)
				{
					CFGraphics.DrawLine(g,pen,x1,Y,x2, Y);
					// The connector starts at the end nearer the shift direction: p2 when shifting
					// left, p1 when shifting right; the vertical case below uses up and down the
					// same way.
					if(dx < 0) //it is on left
						CFGraphics.DrawLine(g,pen,p2.X,p2.Y,x2,Y);
					else //it is on right
						CFGraphics.DrawLine(g,pen,p1.X,p1.Y,x1,Y);
				}
			}
			else
			{
				int Y1 = p1.Y + dy;
				if(Y1 < p._top || Y1 > p._bottom)
					Y1 = p1.Y;
				int Y2 = p2.Y + dy;
				if(Y2 < p._top || Y2 > p._bottom)
					Y2 = p2.Y;
				int X = p1.X + dx;
				if(X > p._left && X < p._right)
				{
					CFGraphics.DrawLine(g,pen,X,Y1,X,Y2);
					if(dy < 0) //it is up
						CFGraphics.DrawLine(g,pen,p2.X,p2.Y,X,Y2);
					else //it is down
						CFGraphics.DrawLine(g,pen,p1.X,p1.Y,X,Y1);
				}
			}
		}

		#endregion // public / protected method
	}
}
