using System;

using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Defines a chart group
	/// </summary>
	[Serializable]
	public class ChartGroup
	{
		//
		// Chart Group specifics
		// (Each Chart Group will have its own data source,
		// chart type and display style)
		//
		private ChartGroups m_groups = null;

		private ChartData m_data = null;
		private string m_name = "";

		private Pie m_pie = null;
		private Bar m_bar = null;
		private HiLoData m_hiLoData = null;
		private Bubble m_bubble = null;
		private Polar m_polar = null;
		private Radar m_radar = null;
		private bool m_use3d = true;

		internal iPlotCache m_plotCache = null;

		//
		// Serialization specifics
		//
		internal ChartDataSerializer m_cds = null;

		internal bool m_stacked = false;
		protected Chart2DTypeEnum m_chartType = Chart2DTypeEnum.XYPlot;

		/// <summary>
		/// Creates a new ChartGroup object.
		/// </summary>
		public ChartGroup()
		{
		}

		/// <summary>
		/// Creates a new ChartGroup object.
		/// </summary>
		/// <param name="groups">The parent ChartGroups object</param>
		/// <param name="name">The name of the ChartGroup object</param>
		public ChartGroup(ChartGroups groups, string name)
		{
			// Each part is created with this group as owner. The parameterless constructor creates
			// none of them.
			m_groups = groups;
			m_data = new ChartData(this);

			m_name = name;

			m_pie = new Pie(this);
			m_bar = new Bar(this);
			m_hiLoData = new HiLoData(this);
			m_bubble = new Bubble(this);
			m_polar = new Polar(this);
			m_radar = new Radar(this);
		}

		/// <summary>
		/// Copies settings from other. Each part that other holds is re-pointed to this group
		/// through setOwner, and the returned object is kept. Where other's part is null, this
		/// group keeps its own.
		/// </summary>
		internal void fromOther(ChartGroup other)
		{
			m_name = other.m_name;
			m_outline = other.m_outline;
			m_stacked = other.m_stacked;
			m_chartType = other.m_chartType;

			if(other.m_pie != null)
				m_pie = (Pie)other.m_pie.setOwner(this);
			if(other.m_bar != null)
				m_bar = (Bar)other.m_bar.setOwner(this);
			if (other.m_hiLoData != null)
				m_hiLoData = (HiLoData)other.m_hiLoData.setOwner(this);
			if(other.m_bubble != null)
				m_bubble = (Bubble)other.m_bubble.setOwner(this);
			if(other.m_polar != null)
				m_polar = (Polar)other.m_polar.setOwner(this);
			if(other.m_radar != null)
				m_radar = (Radar)other.m_radar.setOwner(this);

			// The parameterless constructor leaves m_data null, so it is created here before any
			// serialized data is applied to it.
			if(m_data == null)
				m_data = new ChartData(this);

			// Serialized data carried by other is loaded into this group's ChartData, then dropped
			// from other so it is applied only once.
			if(other.m_cds != null)
			{
				other.m_cds.SetChartData(m_data);
				other.m_cds = null;
			}

			m_use3d = other.Use3D;
		}

		//
		// Serialization specifics
		//
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		internal ChartDataSerializer DataSerializer
		{
			get
			{
				// Every read discards the previous serializer and builds a new one from the
				// current data. It returns null when there is no ChartData.
				if(m_cds != null)
					m_cds = null;
				if(m_data != null)
					m_cds = new ChartDataSerializer(m_data);
				return m_cds;
			}
			set
			{
				m_cds = value;
			}
		}

		internal void NotifyChanges()
		{
			// Does nothing until the group belongs to a ChartGroups that is attached to a chart.
			if (m_groups != null)
			{
				if (m_groups._chart != null)
				{
					m_groups._chart.Invalidate();
				}
			}
		}

		internal C1Chart _chart 
		{
			get
			{
				if (m_groups == null)
					return null;
				return m_groups._chart;
			}
		}

		internal void _setDefaultData()
		{
			// Needs m_data, which the parameterless constructor does not create.
			m_data._setDefaultData();
		}

		internal bool isAxisType
		{
			get
			{
				bool retVal = false;
				// A group with no series is never an axis type, whatever its ChartType. Any type
				// not listed is not one either.
				if (ChartData.SeriesList.Count > 0)
				{
					switch (this.m_chartType)
					{
						case Chart2DTypeEnum.XYPlot:
						case Chart2DTypeEnum.Bar:
						case Chart2DTypeEnum.Area:
						case Chart2DTypeEnum.Polar:
						case Chart2DTypeEnum.Radar:
						case Chart2DTypeEnum.Bubble:
						case Chart2DTypeEnum.HiLo:
						case Chart2DTypeEnum.HiLoOpenClose:
						case Chart2DTypeEnum.Candle:
							retVal = true;
							break;
					}
				}
				return retVal;
			}
		}

		internal void RefreshData()
		{
			// Recalculates the X, Y and Y2 axes only when the group is attached to a chart.
			if (this._chart != null)
			{	
				ChartArea rca = this._chart.ChartArea._area;
				rca.AxisX.calculateParameters(null);
				rca.AxisY.calculateParameters(null);
				rca.AxisY2.calculateParameters(null);
			}
		}

		/// <summary>
		/// The name of this particular ChartGroup.
		/// </summary>
		/// <remarks>This value is useful for identification purposes.</remarks>
		public string Name 
		{
			get { return m_name; }
			set { m_name = value; }
		}

		/// <summary>
		/// Sets the chart to draw up from the previous chart
		/// </summary>
		[DefaultValue(false)]
		public bool Stacked 
		{
			get 
			{
				return m_stacked ;
			}
			set 
			{
					m_stacked = value;
					NotifyChanges();
			}
		}

		internal bool _isStacked 
		{
			get 
			{
				// Stacked is honored only for the listed types. For example, Stacked = true on a
				// HiLo group yields false here, while the public Stacked property still returns
				// true.
				bool retVal = m_stacked;
				if (retVal)
				{
					switch (m_chartType)
					{
						case Chart2DTypeEnum.XYPlot:
						case Chart2DTypeEnum.Bar:
						case Chart2DTypeEnum.Area:
						case Chart2DTypeEnum.Polar:
						case Chart2DTypeEnum.Radar:
							retVal = true;
							break;
						default:
							retVal = false;
							break;
					}
				}
				return retVal;
			}
		}

		/// <summary>
		/// Sets the Chart Type of this ChartGroup.
		/// </summary>
		public Chart2DTypeEnum ChartType
		{
			get 
			{ 
				return m_chartType; 
			}
			set
			{
				m_chartType = value; 
				NotifyChanges();
			}
		}

		/// <summary>
		/// The ChartData object of this ChartGroup.
		/// </summary>
		/// <remarks>This object holds the data associated with the ChartGroup object.</remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartData ChartData
		{
			get
			{
				return m_data;
			}
		}
		/// <summary>
		/// Pie object that defines pie chart information for this chart group
		/// </summary>
		public Pie Pie
		{
			get 
			{
				return m_pie; 
			}
			set
			{
				// A part is claimed only when it has no group yet. A part already tied to another
				// group keeps that group.
				if (value._group == null)
					value._group = this;
				m_pie = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// Bar object that defines bar and area chart information for this chart group
		/// </summary>
		public Bar Bar
		{
			get 
			{
				return m_bar; 
			}
			set
			{
				if (value._group == null)
					value._group = this;
				m_bar = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// HiLoData object that defines hiLo chart information for this chart group
		/// </summary>
		public HiLoData HiLoData
		{
			get 
			{ 
				return m_hiLoData; 
			}
			set
			{
				if (value._group == null)
					value._group = this;
				m_hiLoData = value; 
				NotifyChanges();
			}
		}

		/// <summary>
		/// Bubble object that defines bubble chart information for this chart group
		/// </summary>
		public Bubble Bubble
		{
			get 
			{
				return m_bubble; 
			}
			set
			{
				if (value._group == null)
					value._group = this;
				m_bubble = value; 
				NotifyChanges();
			}
		}

		/// <summary>
		/// Polar object that defines polar chart information for this chart group
		/// </summary>
		public Polar Polar
		{
			get 
			{
				return m_polar; 
			}
			set
			{
				if (value._group == null)
					value._group = this;
				m_polar = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// Radar object that defines radar chart information for this chart group
		/// </summary>
		public Radar Radar
		{
			get 
			{
				return m_radar;
			}
			set
			{
				if (value._group == null)
					value._group = this;
				m_radar = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// True if data points for this chart group should be displayed in a 3D plot.
		/// </summary>
		[DefaultValue(true)]
		public bool Use3D
		{
			get 
			{
				return m_use3d; 
			}
			set
			{
					m_use3d = value; 
					NotifyChanges();
			}
		}

		/// <summary>
		/// Converts the pixel coordinates of a point to data coordinates. This method provides an accurate conversion for any plot (3D view causes distorted coordinate mappings when using ChartArea._area.coordToDataCoord).
		/// </summary>
		/// <param name="XCoord">The x-coordinate of chart representation (screen or page) to be transformed.</param>
		/// <param name="YCoord">The y-coordinate of chart representation (screen or page) to be transformed.</param>
		/// <param name="XDataCoord">The x-coordinate in data units of the mapped value to be transformed.</param>
		/// <param name="YDataCoord">The y-coordinate in data units of the mapped value to be transformed.</param>
		public bool CoordToDataCoord (int XCoord, int YCoord, ref float XDataCoord, ref float YDataCoord)
		{
			// Seeds the doubles from the caller's values and narrows back only on success. When
			// there is no plot cache the double overload's double.MinValue stays in these locals,
			// so the float arguments come back unchanged.
			double x = XDataCoord, y = YDataCoord;
			if (CoordToDataCoord (XCoord, YCoord, ref x, ref y))
			{
				XDataCoord = (float)x;
				YDataCoord = (float)y;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Converts the pixel coordinates of a point to data coordinates. This method provides an accurate conversion for any plot (3D view causes distorted coordinate mappings when using ChartArea._area.coordToDataCoord).
		/// </summary>
		/// <param name="XCoord">The x-coordinate of chart representation (screen or page) to be transformed.</param>
		/// <param name="YCoord">The y-coordinate of chart representation (screen or page) to be transformed.</param>
		/// <param name="XDataCoord">The x-coordinate in data units of the mapped value to be transformed.</param>
		/// <param name="YDataCoord">The y-coordinate in data units of the mapped value to be transformed.</param>
		public bool CoordToDataCoord (int XCoord, int YCoord, ref double XDataCoord, ref double YDataCoord)
		{									 
			// There is no plot cache until one is assigned, and ChartGroups.clearCache removes it.
			// Both outputs are then set to double.MinValue and false is returned.
			if (_plotCache == null)
			{
				XDataCoord = double.MinValue;
				YDataCoord = double.MinValue;
				return false;
			}
			PointD ptd = _plotCache.getDataCoordFromCoord(XCoord, YCoord);

			XDataCoord = ptd.X;
			YDataCoord = ptd.Y;
			return true;
		}

		/// <summary>
		/// Converts the data coordinates of a point to screen coordinates. This method provides an accurate conversion for any plot (3D view causes distorted coordinate mappings when using ChartArea._area.coordToDataCoord).
		/// </summary>
		/// <param name="XDataCoord">The x-coordinate in data units of the value to be transformed.</param>
		/// <param name="YDataCoord">The y-coordinate in data units of the value to be transformed.</param>
		/// <param name="XCoord">The x-pixel coordinate of the mapped value to be transformed.</param>
		/// <param name="YCoord">The y-pixel coordinate of the mapped value to be transformed.</param>
		public bool DataCoordToCoord (double XDataCoord, double YDataCoord, ref int XCoord, ref int YCoord)
		{
			// -1, -1 marks a failed conversion when there is no plot cache.
			if (_plotCache == null)
			{
				XCoord = -1;
				YCoord = -1;				
				return false;
			}
			System.Drawing.Point pt = _plotCache.getCoordFromDataCoord(XDataCoord, YDataCoord);

			XCoord = pt.X;
			YCoord = pt.Y;
			return true;
		}

		/// <summary>
		/// Converts the pixel coordinates of a point to a Data[SeriesIndex][PointIndex] index. This method provides an accurate conversion for any plot (3D view causes distorted coordinate mappings when using ChartArea._area.coordToDataCoord).
		/// </summary>
		/// <param name="XCoord">The x-coordinate of chart representation (screen or page) to be transformed.</param>
		/// <param name="YCoord">The y-coordinate of chart representation (screen or page) to be transformed.</param>
		/// <param name="focus">The type of calculation to perform (iso-distance, iso-abscissa, iso-ordinate, iso-distance radial).</param>
		/// <param name="SeriesIndex">The index of the Data object [SeriesIndex] associated with the mapped value.</param>
		/// <param name="PointIndex">The index of the Data object[SeriesIndex][PointIndex] associated with the mapped value.</param>
		/// <param name="Distance">The distance (in pixel units) to the data point resulting in calculation.</param>
		public bool CoordToDataIndex (int XCoord, int YCoord, CoordinateFocusEnum focus,
			ref int SeriesIndex, ref int PointIndex, ref int Distance)
		{									 
			// All three outputs are -1 without a plot cache. Otherwise the cache sets them and
			// decides the result.
			if (_plotCache == null)
			{
				SeriesIndex = -1;
				PointIndex = -1;
				Distance = -1;
				return false;
			}			
			return _plotCache.getNearestDataPoint(XCoord, YCoord, focus, out SeriesIndex, out PointIndex, out Distance);
		}

		/// <summary>
		/// Converts the data index (Data[SeriesIndex][PointIndex]) of a point to screen coordinates. This method provides an accurate conversion for any plot (3D view causes distorted coordinate mappings when using ChartArea._area.coordToDataCoord).
		/// </summary>
		/// <param name="SeriesIndex">The index of the Data object [SeriesIndex] associated with the mapped value to be transformed.</param>
		/// <param name="PointIndex">The index of the Data object[SeriesIndex][PointIndex] associated with the mapped value to be transformed.</param>
		/// <param name="XCoord">The x-pixel coordinate of the mapped value to be transformed.</param>
		/// <param name="YCoord">The y-pixel coordinate of the mapped value to be transformed.</param>
		public bool DataIndexToCoord (int SeriesIndex, int PointIndex, ref int XCoord, ref int YCoord)
		{
			if (_plotCache == null)
			{
				XCoord = -1;
				YCoord = -1;				
				return false;
			}
			System.Drawing.Point pt = _plotCache.getChartDataPointPosition(SeriesIndex, PointIndex);

			XCoord = pt.X;
			YCoord = pt.Y;
			return true;
		}

		/// <summary>
		/// Converts the data index (Data[SeriesIndex][PointIndex]) of a point to rectangle approximation. This method provides an accurate conversion for any plot (3D view causes distorted coordinate mappings when using ChartArea._area.coordToDataCoord).
		/// </summary>
		/// <param name="SeriesIndex">The index of the Data object [SeriesIndex] associated with the mapped value to be transformed.</param>
		/// <param name="PointIndex">The index of the Data object[SeriesIndex][PointIndex] associated with the mapped value to be transformed.</param>
		public System.Drawing.Rectangle DataIndexToRect (int SeriesIndex, int PointIndex)
		{
			// Rectangle.Empty stands for "no cache" and carries no position.
			if (_plotCache == null)
				return System.Drawing.Rectangle.Empty;
			System.Drawing.Rectangle rect = _plotCache.getRectFromDataIndex(SeriesIndex, PointIndex);
			return rect;
		}

		/// <summary>
		/// The drawing order for ChartGroup objects.
		/// </summary>
		/// <remarks>The drawing order affects the layering of ChartGroup objects.</remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DrawingOrder
		{
			get
			{
				// The drawing order is this group's index in the parent collection. It needs
				// m_groups, which the parameterless constructor leaves null.
				return m_groups.ChartGroupsCollection._getDrawingOrder(this);
			}
			set
			{
				m_groups.ChartGroupsCollection._setDrawingOrder(this, value);
			}
		}

		//
		// coloring specifics
		//
		internal bool m_outline = true;
		/// <summary>
		/// Sets whether or not an outline will drawn on Chart Group objects.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowOutline
		{
			get
			{
				return m_outline;
			}
			set
			{
					m_outline = value;
					NotifyChanges();
			}
		}

		internal iPlotCache _plotCache
		{
			get
			{
				return m_plotCache;
			}
			set
			{
				m_plotCache = value;
			}
		}

		internal bool Is3DPlot 
		{
			get
			{
				// Only XYPlot, Bar and Area groups with at least one series honor Use3D. For
				// example, a Polar group with Use3D true still reports false.
				if ((this.ChartType == Chart2DTypeEnum.XYPlot || this.ChartType == Chart2DTypeEnum.Bar || this.ChartType == Chart2DTypeEnum.Area) &&
					this.ChartData.SeriesList.Count > 0)
				{
					return this.m_use3d;
				}
				return false;
			}
		}
	}
}
