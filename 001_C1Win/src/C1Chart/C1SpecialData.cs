using System.ComponentModel;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Abstract base class for removing chart specific properties from ChartGroups
	/// </summary>
	public abstract class C1SpecialData
	{
		/// <summary>
		/// Each subclass names the chart types it applies to. NotifyChanges uses this to stay
		/// silent when the owning group shows another chart type.
		/// </summary>
		abstract internal bool isChartType(Chart2DTypeEnum ct);
		/// <summary>
		/// This is null for instances made by the public constructors or the type converters, in
		/// which case NotifyChanges does nothing.
		/// </summary>
		protected ChartGroup m_group = null;

		internal C1SpecialData()
		{
		}

		protected C1SpecialData(ChartGroup group)
        {
			m_group = group;
		}

		internal ChartGroup _group
		{
			get { return m_group; }
			set { m_group = value; }
		}

		/// <summary>
		/// Returns this so attaching an owner can be chained with construction.
		/// </summary>
		internal C1SpecialData setOwner(ChartGroup group)
		{
			m_group = group;
			return this;
		}

        /// <summary>
        /// Notifies owner chart that changes are made.  This will force a refresh for the chart
        /// so long as the group's chart type is compatible with this instance.
        /// </summary>
		internal void NotifyChanges()
		{
			if (m_group != null && isChartType(m_group.ChartType))
				m_group.NotifyChanges();
		}

        internal bool clampInteger(ref int oldValue, int newValue, int lower, int upper)
		{
			// Lower is tested before upper, so when lower exceeds upper a small value ends at
			// lower. Returns true only when the stored value changes, which lets the setters skip
			// notifying; e.g. clamping 150 to 0..100 with 100 stored returns false.
			if (newValue < lower)
				newValue = lower;
			else if (newValue > upper)
				newValue = upper;
			if (newValue != oldValue)
			{
				oldValue = newValue;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Works like clampInteger for doubles. NaN fails both bound tests and compares unequal to
		/// anything, so it is always stored and reported as a change.
		/// </summary>
		internal bool clampDouble(ref double oldValue, double newValue, double lower, double upper)
		{
			if (newValue < lower)
				newValue = lower;
			else if (newValue > upper)
				newValue = upper;
			if (newValue != oldValue)
			{
				oldValue = newValue;
				return true;
			}
			return false;
		}
	}

    /// <summary>
    /// The C1SpecialData for a Pie Chart.
    /// </summary>
	[TypeConverter(typeof(Pie.TypeConverter))]
	public class Pie : C1SpecialData
	{
		internal int m_start = 0;
		internal int m_otherOffset = 0;

		/// <summary>
		/// Creates an instance for a Pie Chart.
		/// </summary>
		public Pie() : base()
		{
		}

		internal Pie(ChartGroup group) : base(group)
		{
		}

		internal override bool isChartType(Chart2DTypeEnum ct)
		{
			return ct == Chart2DTypeEnum.Pie;
		}

        /// <summary>
        /// Gets or sets angle in degrees where Pie Chart starts
        /// by rotating the Pie Chart clockwise.
        /// </summary>
		[DefaultValue(0)]
		public int Start
		{
			get { return m_start; }
			set
			{
				// The upper bound is value % 360, so values from 360 up wrap into 0..359 while
				// negatives clamp to 0. For example, 400 gives 40, 360 gives 0 and -30 gives 0.
				if (clampInteger(ref m_start, value, 0, value % 360))
					NotifyChanges();
			}
		}

        /// <summary>
        /// Gets or sets "other" pie section in a Pie Chart in terms of percent offset from the center.
        /// </summary>
		[DefaultValue(0)]
		public int OtherOffset
		{
			get { return m_otherOffset; }
			set
			{
				if (clampInteger(ref m_otherOffset, value, 0, 100))
					NotifyChanges();
			}
		}

		/// <summary>
		/// TypeConverter for the Pie object.
		/// </summary>
		public class TypeConverter : c1ChartToStringTypeConverter
		{
			override protected object ObjFromString(object obj, string str)
			{
				// This is a fresh instance without a group, so property assignments made while
				// parsing trigger no notification.
				Pie pie = new Pie();
				return base.ObjFromString(pie, str);
			}
		}
	}

    /// <summary>
    /// The C1SpecialData for a Bar Chart.
    /// </summary>
	[TypeConverter(typeof(Bar.TypeConverter))]
	public class Bar : C1SpecialData
	{
		internal int m_width = 50;
		internal int m_overlap = 0;

		/// <summary>
		/// Creates an instance for a Bar Chart.
		/// </summary>
		public Bar() : base()
		{
		}

		internal Bar(ChartGroup group) : base(group)
		{
		}

		internal override bool isChartType(Chart2DTypeEnum ct)
		{
			return ct == Chart2DTypeEnum.Bar;
		}

        /// <summary>
        /// Gets and sets the cluster overlap percentage for a Bar Chart.
        /// </summary>
		[DefaultValue(0)]
		public int ClusterOverlap
		{
			get { return m_overlap; }
			set
			{
				if (clampInteger(ref m_overlap, value, 0, 100))
					NotifyChanges();
			}
		}

		/// <summary>
		/// Gets and sets the cluster width percentage for a Bar Chart.
		/// </summary>
		[DefaultValue(50)]
		public int ClusterWidth
		{
			get { return m_width; }
			set
			{
				if (clampInteger(ref m_width, value, 0, 100))
					NotifyChanges();
			}
		}

		/// <summary>
		/// TypeConverter for the Bar object.
		/// </summary>
		public class TypeConverter : c1ChartToStringTypeConverter
		{
			override protected object ObjFromString(object obj, string str)
			{
				Bar bar = new Bar();
				return base.ObjFromString(bar, str);
			}
		}
	}

    /// <summary>
    /// The C1SpecialData for a Candle or HiLo Open Close Chart.
    /// </summary>
	[TypeConverter(typeof(HiLoData.TypeConverter))]
	public class HiLoData : C1SpecialData
	{
		private bool m_showOpen = true;
		private bool m_showClose = true;
		private bool m_fullWidth = false;
		private bool m_fillTransparent = true;
		private bool m_fillFalling = true;

		/// <summary>
		/// Creates an instance for a Candle or HiLo Open Close Chart.
		/// </summary>
		public HiLoData() : base()
		{
		}
		
		internal HiLoData(ChartGroup group) : base(group)
		{
		}

		internal override bool isChartType(Chart2DTypeEnum ct)
		{
			return ct == Chart2DTypeEnum.HiLoOpenClose || ct == Chart2DTypeEnum.Candle;
		}

		/// <summary>
		/// Gets and sets whether lines mark Open value in chart.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowOpen
		{
			get { return m_showOpen; }
			// Unlike the clamped setters, these notify on every assignment, even when the value is
			// unchanged.
			set { m_showOpen = value; NotifyChanges(); }
		}

        /// <summary>
        /// Gets and sets whether lines mark Close value in chart.
        /// </summary>
		[DefaultValue(true)]
		public bool ShowClose
		{
			get { return m_showClose; }
			set { m_showClose = value; NotifyChanges(); }
		}

        /// <summary>
        /// Gets and sets whether the hi-low line runs the full width of box.
        /// </summary>
		[DefaultValue(false)]
		public bool FullWidth
		{
			get { return m_fullWidth; }
			set { m_fullWidth = value; NotifyChanges(); }
		}
	
        /// <summary>
        /// Gets and sets whether to show up value as clear
        /// </summary>
		[DefaultValue(true)]
		public bool FillTransparent
		{
			get { return m_fillTransparent; }
			set { m_fillTransparent = value; NotifyChanges(); }
		}

		[DefaultValue(true)]
		public bool FillFalling
		{
			get { return m_fillFalling; }
			set { m_fillFalling = value; NotifyChanges(); }
		}

		/// <summary>
		/// TypeConverter for the HiLoData object.
		/// </summary>
		public class TypeConverter : c1ChartToStringTypeConverter
		{
			override protected object ObjFromString(object obj, string str)
			{
				HiLoData data = new HiLoData();
				return base.ObjFromString(data, str);
			}
		}
	}

    /// <summary>
    /// The C1SpecialData for a Bubble Chart.
    /// </summary>
	[TypeConverter(typeof(Bubble.TypeConverter))]
	public class Bubble : C1SpecialData
	{
		private BubbleMethodEnum m_encode = BubbleMethodEnum.Diameter;
		private float m_minSize = 5;
		private float m_maxSize = 20;

		/// <summary>
		/// Creates an instance for a Bubble Chart.
		/// </summary>
		public Bubble() : base()
		{
		}

		internal Bubble(ChartGroup group) : base(group)
		{
		}

		internal override bool isChartType(Chart2DTypeEnum ct)
		{
			return ct == Chart2DTypeEnum.Bubble;
		}

		internal float _bubSizeDiff
		{
			// Neither size setter orders the two, so this is negative when MinimumSize exceeds
			// MaximumSize. With the defaults it is 15.
			get { return m_maxSize - m_minSize; }
		}

		/// <summary>
		/// Gets and sets the encoding method for a Bubble Chart.
		/// </summary>
		[DefaultValue(BubbleMethodEnum.Diameter)]
		public BubbleMethodEnum EncodingMethod
		{
			get { return m_encode; }
			set { m_encode = value; NotifyChanges(); }
		}

		/// <summary>
		/// Gets and sets the minimum bubble size for a Bubble Chart.
		/// </summary>
		[DefaultValue(5f)]
		public float MinimumSize
		{
			get { return m_minSize; }
			set { m_minSize = value; NotifyChanges(); }
		}

		/// <summary>
		/// Gets and sets the maximum bubble size for a Bubble Chart.
		/// </summary>
		[DefaultValue(20f)]
		public float MaximumSize
		{
			get { return m_maxSize; }
			set { m_maxSize = value; NotifyChanges(); }
		}

		/// <summary>
		/// TypeConverter for the Bubble object.
		/// </summary>
		public class TypeConverter : c1ChartToStringTypeConverter
		{
			override protected object ObjFromString(object obj, string str)
			{
				Bubble b = new Bubble();
				return base.ObjFromString(b, str);
			}
		}
	}

    /// <summary>
    /// The C1SpecialData for Circular Charts.
    /// </summary>
	public class Circular : C1SpecialData
	{
		/// <summary>
		/// These are the degree-to-radian and radian-to-degree factors; e.g. 90 * toRadians is
		/// about 1.5708.
		/// </summary>
		private const double toRadians = 0.017453292519943295;
		private const double toDegrees = 57.29577951308232;
		private bool m_degrees = true;
		private double m_start = 0;

		/// <summary>
		/// Creates an instance for a Circular Chart.
		/// </summary>
		public Circular() : base()
		{
		}

		internal Circular(ChartGroup group) : base(group)
		{
		}

		internal override bool isChartType(Chart2DTypeEnum ct)
		{
			// Polar and Radar override this with their single chart type.
			return ct == Chart2DTypeEnum.Polar || ct == Chart2DTypeEnum.Radar;
		}

		internal virtual double _circularMax
		{
			get
			{
				// This is a full turn in the current unit, used as the modulus for Start.
				if (m_degrees)
					return 360;
				return 6.283185307179586;
			}
		}

		internal virtual double _circularMin
		{
			get { return 0; }
		}

		/// <summary>
		/// Converts an angle in the current measurement system to an angle in degrees.
		/// </summary>
		/// <param name="val">The angle to convert</param>
		internal double _toDegrees(double val)
		{
			// When m_degrees is set, val is already in degrees and passes through unchanged.
			if (!m_degrees)
			{
				val *= toDegrees;
			}
			return val;
		}

		/// <summary>
		/// Converts an angle in the current measurement system to an angle in radians.
		/// </summary>
		/// <param name="val">The angle to convert</param>
		internal double _toRadians(double val)
		{
			if (m_degrees)
			{
				val *= toRadians;
			}
			return val;
		}

		/// <summary>
		/// Converts an angle in degrees to an angle in current Circular object's measurement system.
		/// </summary>
		/// <param name="val">The angle in degrees to convert</param>
		internal double _fromDegrees(double val)
		{
			if (m_degrees)
			{
				return val;
			}
			else return _radiansFromDegrees(val);
		}

		/// <summary>
		/// Converts an angle in radians to an angle in the Circular object's measurement system.
		/// </summary>
		/// <param name="val">The angle in radians to convert</param>
		internal double _fromRadians(double val)
		{
			if (m_degrees)
			{
				return _degreesFromRadians(val);
			}
			return val;
		}

		/// <summary>
		/// Converts an angle in degrees to an angle in radians.
		/// </summary>
		/// <param name="degrees">The angle to convert</param>
		internal double _radiansFromDegrees(double degrees)
		{
			return degrees * toRadians;
		}

		internal double _degreesFromRadians(double radians)
		{
			return radians * toDegrees;
		}

        /// <summary>
        /// Gets the angle in degrees where the Circular Chart starts
        /// by rotating the Circular Chart counterclockwise.
        /// </summary>
		public double GetStartDegrees()
		{
			// m_start is kept in the current unit and converted on read, while Start returns it
			// raw.
			return _toDegrees(m_start);
		}

        /// <summary>
        /// Sets the angle in degrees where the Circular Chart starts
        /// by rotating the Circular Chart counterclockwise.
        /// </summary>
		public void SetStartDegrees(double value)
		{
			// Writes m_start directly, bypassing the wrapping, clamping and notification in Start.
			// For example, SetStartDegrees(400) stores 400 in degree mode.
			m_start = _fromDegrees(value);
		}

        /// <summary>
        /// Gets the angle in radians where the Circular Chart starts
        /// by rotating the Circular Chart counterclockwise.
        /// </summary>
		public double GetStartRadians()
		{
			return _toRadians(m_start);
		}

        /// <summary>
        /// Sets the angle in radians where the Circular Chart starts
        /// by rotating the Circular Chart counterclockwise.
        /// </summary>
		public void SetStartRadians(double value)
		{
			m_start = _fromRadians(value);
		}

        /// <summary>
        /// Gets an angle of the unit set in Degrees in where the Circular Chart starts by rotating the Circular Chart counterclockwise..
        /// </summary>
		public double Start
		{
			get { return m_start; }
			set
			{
				// Uses the same wrap scheme as Pie.Start with modulus 360 or 2π. For example, 725
				// in degree mode gives 5, and negative values clamp to 0.
				if (clampDouble(ref m_start, value, 0, value % _circularMax))
					NotifyChanges();
			}
		}

		/// <summary>
		/// Gets and sets whether the Circular Chart angle measurement system is in Degrees or Radians.
		/// </summary>
		[DefaultValue(true)]
		public bool Degrees
		{
			get { return m_degrees; }
			set
			{
				if (value != m_degrees)
				{
					// The stored angle is converted before the flag flips so it keeps denoting the
					// same direction; e.g. 180 in degrees becomes about 3.1416.
					if (m_degrees)
						m_start *= toRadians;
					else
						m_start *= toDegrees;
					m_degrees = value;
					NotifyChanges();
				}
			}
		}
	}

    /// <summary>
    /// The C1SpecialData for a Polar Chart.
    /// </summary>
	[TypeConverter(typeof(Polar.TypeConverter))]
	public class Polar : Circular
	{
        /// <summary>
        /// Creates an instance for a Polar Chart.
        /// </summary>
		public Polar() : base()
		{
		}

		internal Polar(ChartGroup group) : base(group)
		{
		}

		internal override bool isChartType(Chart2DTypeEnum ct)
		{
			return ct == Chart2DTypeEnum.Polar;
		}

		private bool m_piRatio = true;

        /// <summary>
        /// Gets or sets whether to draw pi ratio annotations instead of degree 
        /// annotations for a Polar Chart.
        /// </summary>
		[DefaultValue(true)]
		public bool PiRatioAnnotations
		{
			get { return m_piRatio; }
			set
			{
				m_piRatio = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// TypeConverter for the Polar object.
		/// </summary>
		public class TypeConverter : c1ChartToStringTypeConverter
		{
			override protected object ObjFromString(object obj, string str)
			{
				Polar p = new Polar();
				return base.ObjFromString(p, str);
			}
		}
	}

    /// <summary>
    /// The C1SpecialData for a Radar Chart.
    /// </summary>
	[TypeConverter(typeof(Radar.TypeConverter))]
	public class Radar : Circular
	{
        /// <summary>
        /// Creates an instance for a Radar Chart.
        /// </summary>
		public Radar() : base()
		{
		}

		internal Radar(ChartGroup group) : base(group)
		{
		}

		internal override bool isChartType(Chart2DTypeEnum ct)
		{
			return ct == Chart2DTypeEnum.Radar;
		}

		private bool m_filled = false;
        /// <summary>
        /// Gets or sets whether to fill radar chart or outline data.
        /// </summary>
		[DefaultValue(false)]
		public bool Filled
		{
			get { return m_filled; }
			set
			{
				m_filled = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// TypeConverter for the Radar object.
		/// </summary>
		public class TypeConverter : c1ChartToStringTypeConverter
		{
			override protected object ObjFromString(object obj, string str)
			{
				Radar r = new Radar();
				return base.ObjFromString(r, str);
			}
		}
	}
}
