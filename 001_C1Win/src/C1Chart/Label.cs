using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using C1.Win.C1ChartBase;


namespace C1.Win.C1Chart
{
	/// <summary>
	/// Computed reference surrounding attachment coordinates.
	/// </summary>
	[TypeConverter(typeof(AttachMethodData.TypeConverter))]
	public class AttachMethodData 
	{
		internal void NotifyChanges()
		{
			if (m_owner != null)
			{
					m_owner.Invalidate();
			}
		}

		/// <summary>
		/// All fields default to -1 until they are set.
		/// </summary>
		private int		m_group = -1;
		private int		m_series = -1;
		private int		m_index = -1;
		private double	m_X = -1; 
		private double 	m_Y = -1; 
		private iChartRect m_owner = null;

		/// <summary>
		/// Creates a new instance of the AttachMethodData class.
		/// </summary>
		public AttachMethodData()
		{
		}

		/// <summary>
		/// Constructor that creates an AttachMethodData object with a specific parent.
		/// </summary>
		/// <param name="owner">The parent object of the AttachMethodData object</param>
		internal AttachMethodData(iChartRect owner)
		{
			m_owner = owner;
		}

		internal void setOwner(iChartRect owner)
		{
			m_owner = owner;
		}

		/// <summary>
		/// Copies values only. The owner stays as it was.
		/// </summary>
		internal void fromOther(AttachMethodData other)
		{
			m_group = other.m_group;
			m_series = other.m_series;
			m_index = other.m_index;
			m_X = other.m_X;
			m_Y = other.m_Y;
		}

		/// <summary>
		/// ChartGroup's collection index used to reference attachment point.
		/// </summary>
		/// <remarks>Set to -1 to use a chart group on which drawing is currently taking place (useful for shared Axis definitions)</remarks>
		public int GroupIndex
		{
			get
			{
				return m_group;
			}
			set
			{
				m_group = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// Series collection index used to reference attachment point.
		/// </summary>
		public int SeriesIndex
		{
			get
			{
				return m_series;
			}
			set
			{
				m_series = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// Index into the target series used for attaching the calling Label object (-1 refers to attachment to first point).
		/// </summary>
		public int PointIndex
		{
			get
			{
				return m_index;
			}
			set
			{
				m_index = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// X-axis chart view value.
		/// </summary>
		public double X
		{
			get
			{
				return m_X;
			}
			set
			{
				m_X = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// Y-axis chart view value.
		/// </summary>
		public double Y
		{
			get
			{
				return m_Y;
			}
			set
			{
				m_Y = value;
				NotifyChanges();
			}
		}

		/// <summary>
		/// Compares values only, not owner. X and Y must match exactly as doubles.
		/// </summary>
		internal bool isEqual(AttachMethodData dc)
		{
			return dc.m_X == m_X && dc.m_Y == m_Y && dc.m_index == m_index && 
				dc.m_series == m_series && dc.m_group == m_group;
		}

		public class TypeConverter : c1ChartToStringTypeConverter
		{
			protected override object ObjFromString(object obj, string str)
			{
				AttachMethodData cl = new AttachMethodData();
				return base.ObjFromString(cl, str);
			}
		}
	}

	//
	// Can not serialize to object yet. However, might be useful for anntations.
	//

	/// <summary>
	/// Defines a label that may be used in one or more chart groups
	/// (as a text label, logo, etc.).
	/// </summary>
	[Serializable]
	internal class ChartLabel : baseChartRect, IDisposable
	{
		private void initLabel()
		{
			m_regionCode = 10;
		}

		private AttachMethodEnum m_attachMethod = AttachMethodEnum.Coordinate;
		private AttachMethodData m_attachData = new AttachMethodData();

		// draw connect line supplemental

		private bool m_connected = false;
		private int	m_offset = 0;
		private System.Drawing.Point[] m_pointConnect = new Point [] {PointD.nopoint, PointD.nopoint};

		private bool m_valid = true;
		
		//
		// Orientation specifics. Determine position relative to plot data and other information. 
		//

		private LabelCompassEnum m_lcompass = LabelCompassEnum.East;

		/// <summary>
		/// Used for referencing purposes in chart labels collections. This should be unique for each label object.
		/// </summary>
		private string m_name = null;

		private string m_styleName = String.Empty;

		/// <summary>
		/// Default constructor
		/// </summary>
		public ChartLabel() :
			base(null)
		{
			initLabel();
		}

		/// <summary>
		/// Constructor that creates the object with a specific style and chart parent.
		/// </summary>
		/// <param name="c1Style">The style to give the object.</param>
		/// <param name="chart">The chart parent to give the object.</param>
		internal ChartLabel(baseChartStyle c1Style, C1Chart chart) :
			base (c1Style, chart)
		{
			initLabel();
			// Attach data shares the label's owner so that its setters can invalidate the chart.
			m_attachData.setOwner(m_owner);
		}

		internal ChartLabel createNewChartLabel(C1Chart chart, baseChartStyle parentStyle)
		{
			// The style is rebuilt under the given parent style from the stored name.
			baseChartStyle s = parentStyle.createNewStyleFromName(m_styleName);
			return new ChartLabel(s, chart);
		}

		internal void fromOther(ChartLabel other)
		{
			base.fromOther(other);

			m_attachMethod = other.m_attachMethod;
			// Values are copied into the existing instance, so it keeps this label's owner.
			m_attachData.fromOther(other.m_attachData);
			m_connected = other.m_connected;
			m_offset = other.m_offset;
			// The array is assigned by reference, so both labels share one pair of connect points.
			// AutoPosition on either label overwrites them for both.
			m_pointConnect = other.m_pointConnect;
			m_valid = other.m_valid;
			m_lcompass = other.m_lcompass;
			m_name = other.m_name;
			m_styleName = other.m_styleName;
		}

		internal string StyleName 
		{ 
			get 
			{ 
				string retVal = String.Empty;
				// An explicit style name wins. Otherwise the name of the current style is used,
				// but only while the label has an owner.
				if (m_styleName != null && m_styleName != String.Empty)
				{
					retVal = m_styleName;
				}
				else if (m_owner != null && m_ChartStyle != null)
				{
					retVal = m_ChartStyle.getStyleName();
				}
				return retVal;
			}
			set 
			{ 
				m_styleName = value; 
			}
		}

		internal C1Chart _chart 
		{ 
			get 
			{
				// The owner must be a C1Chart or null.
				return (C1Chart)m_owner; 
			}
			set 
			{
				m_owner = value;
				m_attachData.setOwner(m_owner);
			}
		}

		internal iPlotCache mCache 
		{
			get 
			{
				// Any GroupIndex outside 0..Count-1, including the default -1, gives no cache
				// here. This needs _chart to be set.
				int index = m_attachData.GroupIndex;
				if (index >= 0 && index < _chart.ChartGroups.Count)
					return _chart.ChartGroups[index]._plotCache;
				return null;
			}
		}

		internal System.Drawing.Point nopoint 
		{
			get 
			{	
				return PointD.nopoint;
			}
		}

		internal PointF nopointf 
		{
			get 
			{	
				return PointD.nopointf;
			}
		}

		internal bool isPoint(System.Drawing.Point p)
		{	return PointD.isPoint(p); }
		internal bool isPoint(PointF pf)
		{	return PointD.isPoint(pf); }

		//
		// Implementation of IDisposable
		//
		public void Dispose()
		{
			// The style is released once. Later calls find it null and do nothing.
			if (m_ChartStyle != null)
			{
				m_ChartStyle.RemoveFromContext();
				m_ChartStyle = null;
			}
		}

		/// <summary>
		/// The name of the ChartLabel object.
		/// </summary>
		/// <remarks>This property is used when the ChartLabel object belongs to the LabelsCollection object.  Accessing a ChartLabel from LabelsCollection by name allows you to manipulate ChartLabel objects dynamically without knowing the index value.</remarks>
		public string Name
		{
			get
			{
				// With no explicit name, the text is used, or ToString() when the text is empty.
				// An explicitly set empty string is returned as is.
				if (m_name == null)
				{
					if (m_text == null || m_text.Equals(String.Empty))
						return this.ToString();
					else
						return m_text;
				}
				else
				{
					return m_name;
				}
			}
			set
			{
				m_name = value;
			}
		}

		/// <summary>
		/// Gets/sets AttachMethodData of label.
		/// </summary>
		public AttachMethodData AttachMethodData
		{
			get { return m_attachData; }
			set 
			{ 
				// A value equal in all five fields is ignored. Otherwise the new object replaces
				// the old one and takes this label's owner.
				if (!m_attachData.isEqual(value))
				{
					m_attachData = value;
					m_attachData.setOwner(m_owner);
					NotifyChanges();
				}
			}
		}

		/// <summary>
		/// Sets how the Label attaches to data points.
		/// </summary>
		public AttachMethodEnum AttachMethod
		{
			get { return m_attachMethod; }
			set 
			{ 
				if (value != m_attachMethod)
				{
					m_attachMethod = value;
					NotifyChanges();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether or not a perpendicular line is to be drawn between the label and the corresponding point.
		/// </summary>
		public bool Connected
		{
			get { return m_connected;	}
			set 
			{ 
				m_connected = value; 
				NotifyChanges();
			}
		}

		/// <summary>
		/// Sets the distance of the Label from the point (offset) it is attached to.
		/// </summary>
		public int Offset
		{
			get { return m_offset; }
			set 
			{ 
				m_offset = value; 
				NotifyChanges();
			}
		}

		/// <summary>
		/// Sets which direction the Label is drawn with respect to the attach point it is attached to.
		/// </summary>
		public LabelCompassEnum Compass
		{
			get { return m_lcompass; }
			set 
			{
				m_lcompass = value;
				NotifyChanges();
			}			
		}

		/// <summary>
		/// Gets the style of the ChartLabel object.
		/// </summary>
		public baseChartStyle Style
		{
			get { return m_ChartStyle; }
		}

		//
		// override this method (automatically called for each draw)
		//
		/// <summary>
		/// This method is automatically called by C1Chart for each label draw operation.
		/// </summary>
		/// <remarks>You may override this method to modify the location of ChartLabel objects.</remarks>
		/// <param name="g">The System.Drawing.Graphics object of the chart.</param>
		/// <param name="r">The System.Drawing.Rectangle object in which the object is being drawn.</param>
		public override void AutoPosition(System.Drawing.Graphics g, System.Drawing.Rectangle r)
		{
			// Endpoints are reset on every pass, so a failed placement never reuses the previous
			// connect line.
			m_pointConnect[0] = PointD.nopoint;
			m_pointConnect[1] = PointD.nopoint;
			// Without a group cache only Coordinate attachment can be placed. Otherwise the label
			// is marked invalid and Draw skips it.
			if (mCache == null && m_attachMethod != AttachMethodEnum.Coordinate)
			{
				m_valid = false;
				return;
			}

			m_valid = true;
			switch (m_attachMethod)
			{
				case AttachMethodEnum.Coordinate: // All points are in view-space and do not move updates..
					m_location = new PointD(m_attachData.X, m_attachData.Y).ToPoint();
					// Both connect points start at the anchor. Only the end is moved by the offset
					// below.
					if (m_offset != 0)
						m_pointConnect[0] = m_pointConnect[1] = m_location;

					break;
				case AttachMethodEnum.DataCoordinate:
				{
					System.Drawing.Point pointToView = mCache.getCoordFromDataCoord(m_attachData.X, m_attachData.Y);
					if (!isPoint(pointToView))
					{
						m_location = System.Drawing.Point.Empty;
						m_valid = false;
						return;
					}
					m_location = pointToView;
					if (m_offset != 0)
						m_pointConnect[0] = m_pointConnect[1] = m_location;

					break;
				}
				case AttachMethodEnum.DataIndex:
				{
					System.Drawing.Point pointDataView = nopoint;
					// Any exception from the cache, such as for indexes out of range, leaves
					// nopoint, and the label becomes invalid.
					try { pointDataView = mCache.getChartDataPointPosition(m_attachData.SeriesIndex, m_attachData.PointIndex); }
					catch (Exception) {}

					if (!isPoint(pointDataView))
					{
						m_location = System.Drawing.Point.Empty;
						m_valid = false;
						return;
					}
					m_location = pointDataView;
					if (m_offset != 0)
						m_pointConnect[0] = m_pointConnect[1] = m_location;
					break;
				}
				case AttachMethodEnum.DataIndexY:
				{
					System.Drawing.Point pointDataView = nopoint;
					try { pointDataView = mCache.getChartDataPointPosition(m_attachData.SeriesIndex, m_attachData.PointIndex); }
					catch (Exception) {}

					if (!isPoint(pointDataView))
					{
						m_location = System.Drawing.Point.Empty;
						m_valid = false;
						return;
					}
					PointF pointY = nopointf;
					// The Y pixel comes from the data Y value mapped at data X 0. The X pixel is
					// then replaced by the data point's X.
					pointY = asPointF(mCache.getCoordFromDataCoord(0, m_attachData.Y));

					if (!isPoint(pointY))
					{
						m_location = System.Drawing.Point.Empty;
						m_valid = false;
						return;
					}
					pointY.X = pointDataView.X;
					// The location is rounded to whole pixels.
					m_location.X = CFTools.Round(pointY.X);
					m_location.Y = CFTools.Round(pointY.Y);

					if (m_offset != 0)
						m_pointConnect[0] = m_pointConnect[1] = m_location;
					break;
				}
				default: 
					m_location = m_locationDefault; // base class can handle it.
					break;
			}

			m_size = m_sizeDefault;
			// -1 in either dimension means the size is measured from the text or image content.
			if (m_size.Height == -1 || m_size.Width == -1) // we need if of the (text/image) content
				m_size = GetContentSize(g, m_size);

			PointF unit = PointF.Empty;

			//
			// Determine angle to target:
			//
			switch (m_lcompass)
			{
				case LabelCompassEnum.Orthogonal:
				{
					// Orthogonal and Radial directions come from the series and point when a cache
					// exists. Without one they are computed from X, Y relative to the plot area
					// center.
					if (mCache != null) // Chart-specific cache, query
						unit = mCache.getUnitOrthogonalOffsets(m_attachData.SeriesIndex, m_attachData.PointIndex).ToPointF();
					else // Baseline cache, compute logically relative to center
					{
						PlotArea pa = _chart.ChartArea.PlotArea;
						ChartPlot plot = pa._plotarea;
						unit = noCache.getUnitOffsets(m_attachData.X, m_attachData.Y, (plot._left + plot._right) / 2, (plot._top + plot._bottom)/2).ToPointF();
					}

					break;
				}
				case LabelCompassEnum.Radial:
				{
					if (mCache != null) // Chart-specific cache, query
						unit = mCache.getUnitRadialOffsets(m_attachData.SeriesIndex, m_attachData.PointIndex).ToPointF();
					else // Baseline cache, compute logically relative to center
					{
						PlotArea pa = _chart.ChartArea.PlotArea;
						ChartPlot plot = pa._plotarea;
						unit = noCache.getUnitOffsets(m_attachData.X, m_attachData.Y, (plot._left + plot._right) / 2, (plot._top + plot._bottom)/2).ToPointF();
					}
					break;
				}
				// Fixed compass directions are unit vectors. The diagonals use sqrt(1/2) for each
				// component.
				case LabelCompassEnum.North: unit.X = 0.00f; unit.Y = -1.00f; break;
				case LabelCompassEnum.NorthEast: unit.X = 0.70710677f; unit.Y = -0.70710677f; break;
				case LabelCompassEnum.East: unit.X = 1.00f; unit.Y = 0.00f; break;
				case LabelCompassEnum.SouthEast: unit.X = 0.70710677f; unit.Y = 0.70710677f; break;
				case LabelCompassEnum.South: unit.X = 0.00f; unit.Y = 1.00f; break;
				case LabelCompassEnum.SouthWest: unit.X = -0.70710677f; unit.Y = 0.70710677f; break;
				case LabelCompassEnum.West: unit.X = -1.00f; unit.Y = 0.00f; break;
				case LabelCompassEnum.NorthWest: unit.X = -0.70710677f; unit.Y = -0.70710677f; break;
			}
			// Rounding maps each component to -1, 0 or 1 to pick which edge of the label meets the
			// anchor. Diagonals at 0.707 round to ±1, and a radial component such as 0.3 rounds to
			// 0, which centers the label on that axis.
			int dx = (int) Math.Round(unit.X), dy = (int) Math.Round(unit.Y);

			// adjust location relative to compass direction:
			switch (dx)
			{
				// -1 puts the right edge at the anchor, 0 centers the label, and 1 leaves the left
				// edge at the anchor. The same rule applies to dy with the bottom and top edges.
				case -1: m_location.X -= m_size.Width; break;
				case 0: m_location.X -= m_size.Width/2; break;
				case 1: break;
			}

			switch (dy)
			{
				case -1: m_location.Y -= m_size.Height; break;
				case 0: m_location.Y -= m_size.Height/2; break;
				case 1: break;
			}
			// Offset is applied along the unit vector. For example, NorthEast with Offset 10 moves
			// the label about +7, -7. Only the connect line's end follows, so the line runs from
			// the anchor to the shifted label.
			int tmp = asInt(unit.X * m_offset);
			m_location.X += tmp; m_pointConnect[1].X += tmp;
			tmp = asInt(unit.Y * m_offset);
			m_location.Y += tmp; m_pointConnect[1].Y += tmp;
		}

		//
		// The draw of a ChartLabel first automatically positions it (with respect to 
		// the AutoPosition virtual method).
		// Next, it draws itself (same as base class).
		// Finally, it draws its connect line.
		//
		/// <summary>
		/// This method is called by the chart to redraw Label objects.
		/// This is automatically called when the chart draws itself.
		/// </summary>
		/// <param name="g">The System.Drawing.Graphics object of the chart.</param>
		/// <param name="r">The System.Drawing.Rectangle object in which the object is being drawn.</param>
		public override void Draw(System.Drawing.Graphics g, System.Drawing.Rectangle r)
		{
			// Position is recomputed on every draw. An invalid label draws nothing, not even its
			// connect line.
			AutoPosition(g, r);
			if (m_valid)
			{
				base.Draw(g, r);
				if (m_connected && m_offset != 0 && !m_pointConnect.Equals(Point.Empty))
				{
					// The pen takes the style's ForeColor and is disposed after the single line is
					// drawn.
					Pen p = new Pen(Style.ForeColor);
					CFGraphics.DrawLine(g, p, m_pointConnect[0], m_pointConnect[1]);
					p.Dispose();
				}
			}
		}
	}

	/// <summary>
	/// A label (annotation) in the chart.
	/// </summary>
	public class Label 
	{
		private ChartLabel m_label = null;

		/// <summary>
		/// Creates an instance of the object.
		/// </summary>
		public Label()
		{
			// The new label has no chart or style until a collection attached to a chart
			// initializes it.
			m_label = new ChartLabel();
		}

		internal Label(ChartLabel label)
		{
			m_label = label;
		}

		internal ChartLabel _label
		{
			get {return m_label;}
		}

		/// <summary>
		/// Implementation of IDisposable.
		/// </summary>
		public void Dispose()
		{
			if (m_label != null)
				m_label.Dispose();
		}

		internal void NotifyChanges()
		{
			if (m_label != null)
			{
				m_label.NotifyChanges();
			}
		}

		/// <summary>
		/// Computed reference surrounding attachment coordinates.
		/// </summary>
		public AttachMethodData AttachMethodData
		{
			get { return m_label.AttachMethodData; }
			set { m_label.AttachMethodData = value; }
		}

		/// <summary>
		/// Sets how the Label attaches to data points.
		/// </summary>
		[XmlAttribute]
		public AttachMethodEnum AttachMethod
		{
			get { return m_label.AttachMethod; }
			set { m_label.AttachMethod = value; }
		}

		/// <summary>
		/// Gets or sets whether or not a perpendicular line is to be drawn between the label and the corresponding point.
		/// </summary>
		[XmlAttribute]
		public bool Connected
		{
			get { return m_label.Connected; }
			set { m_label.Connected = value; }
		}

		/// <summary>
		/// Sets the distance of the Label from the point (offset) it is attached to.
		/// </summary>
		[XmlAttribute]
		public int Offset
		{
			get { return m_label.Offset; }
			set { m_label.Offset = value; }
		}

		/// <summary>
		/// Sets which direction the Label is drawn with respect to the attach point it is attached to.
		/// </summary>
		[XmlAttribute]
		public LabelCompassEnum Compass
		{
			get { return m_label.Compass; }
			set 
			{
				m_label.Compass = value;
			}			
		}

		internal baseChartStyle _style
		{
			get {return m_label.Style;}
		}

		/// <summary>
		/// The style of the text to be displayed.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Style Style
		{
			get 
			{
				return Style.newStyleFromBaseStyle(m_label.Style);
			}
		}

		/// <doc exclude="true"/>
		/// <summary>
		/// Used by the designer to determine if the Style property should be serialized. Not intended for general use.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerializeStyle()
		{
			return Style._style.isSpecialized();
		}

		/// <doc exclude="true"/>
		/// <summary>
		/// Used by the designer to reset the Style property to default value. Not intended for general use.
		/// </summary>
		/// <returns></returns>
		public void ResetStyle()
		{
			Style._style.clearSpecialization();
		}

		/// <doc exclude="true"/>
		/// <summary>
		/// StyleName.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		internal string StyleName
		{
			get
			{
				return m_label.StyleName;
			}
			set
			{
				m_label.StyleName = value;
			}
		}

		/// <summary>
		/// Location of this Label.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[XmlAttribute]
		public Point Location
		{
			get
			{
				return m_label.Location;
			}
		}

		/// <summary>
		/// Size of object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[XmlAttribute]
		public Size Size
		{
			get
			{
				return m_label.Size;
			}
		}

		/// <summary>
		/// Label text.
		/// </summary>
		public string Text
		{
			get
			{
				return m_label.Text;
			}
			set
			{
				m_label.Text = value;
			}
		}

		/// <summary>
		/// The name of the Label object.
		/// </summary>
		/// <remarks>This property is used when the Label object belongs to the LabelsCollection object.  Accessing a Label from LabelsCollection by name allows you to manipulate Label objects dynamically without knowing the index value.</remarks>
		public string Name
		{
			get
			{
				// A null inner label gives a null Name. The setter has no such check.
				if (m_label == null)
					return null;
				return m_label.Name;
			}
			set
			{
				m_label.Name = value;
			}
		}

		/// <summary>
		/// Make object Visible or Invisible
		/// </summary>
		[XmlAttribute]
		public bool Visible
		{
			get
			{
				return m_label.Visible;
			}
			set
			{
				m_label.Visible = value;
			}
		}
	}

	/// <summary>
	/// Defines a collection of Label objects.
	/// </summary>
	public class LabelsCollection : CollectionBase
	{
		private ChartLabels m_labels = null;

		/// <summary>
		/// Creates an instance of the object.
		/// </summary>
		public LabelsCollection() { }

		internal void fromOther(LabelsCollection labs)
		{
			// InnerList.Clear skips the OnClear and OnRemove hooks, so the labels dropped here are
			// not disposed. Each source label is rebuilt for this collection's chart and default
			// style, then its settings are copied. This requires m_labels.
			InnerList.Clear();
			foreach(Label lab in labs)
			{
				ChartLabel cl = lab._label.createNewChartLabel(m_labels._chart, m_labels._defaultLabelStyle);
				cl.fromOther(lab._label);
				Label l = new Label(cl);
				Add(l);
			}
		}

		/// <summary>
		/// Creates an instance of the object.
		/// </summary>
		/// <param name="labels">The parent ChartLabels object.</param>
		public LabelsCollection(ChartLabels labels) { m_labels = labels; }

		internal void setLabels(ChartLabels labels) { m_labels = labels; }

		internal void NotifyChanges()
		{
			if (m_labels != null)
			{
				m_labels.NotifyChanges();
			}
		}

		/// <summary>
		/// Gets a Label object from the LabelsCollection object.
		/// </summary>
		public Label this[int index] 
		{
			get {return (Label)InnerList[index];}
		}

		/// <summary>
		/// Gets a Label object from the LabelsCollection object.
		/// </summary>
		public Label this[string name] 
		{
			get 
			{
				// Returns the first label whose Name matches, or null when none does. Name falls
				// back to the label text.
				for (int i = 0, n = this.Count; i < n; i++)
				{
					Label l = this[i];
					if (l.Name == name)
						return l;
				}
				return null;
			}
		}

		internal C1Chart _chart 
		{
			get 
			{
				if (m_labels == null)
					return null;
				return (m_labels._chart);
			}
		}

		internal void _initLabel(ChartLabel label)
		{
			// Without a chart the label is left without chart and style. A label's existing chart
			// or style is never replaced.
			if (_chart != null)
			{
				if (label._chart == null)
				{
					label._chart = _chart;
				}
				if (label.Style == null)
				{
					// A fresh style is created and its generated name is stored, so
					// createNewChartLabel can recreate it by name.
					baseChartStyle cs = m_labels._defaultLabelStyle.createNewStyleFromName(null);
					label.StyleName = cs.getStyleName();
					label.setStyle(cs);
				}
			}
		}

		internal int Add(Label label)
		{
			_initLabel(label._label);
			// InnerList.Add bypasses OnInsert, so no change notification is raised here.
			return InnerList.Add(label);
		}

		internal void Insert(int index, Label label)
		{
			_initLabel(label._label);
			InnerList.Insert(index, label);
		}

		/// <summary>
		/// Creates a new Label object and adds it to the LabelsCollection object.
		/// </summary>
		/// <returns>The new Label object.</returns>
		public Label AddNewLabel()
		{
			Label lab = new Label(new ChartLabel());
			Add(lab);
			return lab;
		}

		/// <summary>
		/// Creates a new Label object and inserts it into the LabelsCollection object.
		/// </summary>
		/// <returns>The new Label object.</returns>
		public Label InsertNewLabel(int index)
		{
			Label lab = new Label(new ChartLabel());
			Insert(index, lab);
			return lab;
		}

		/// <summary>
		/// Removes the label at the specified index.
		/// </summary>
		public void Remove(Label label)
		{
			// A label that is not in the collection is ignored. RemoveAt runs OnRemove, which
			// disposes it.
			int index = InnerList.IndexOf(label);
			if (index >= 0)
				RemoveAt(index);
		}

		/// <summary>
		/// Called when a label is adding to the collection. It initializes the label for the owning chart.
		/// </summary>
		/// <param name="index">Index, where the label to be added</param>
		/// <param name="value"></param>
		protected override void OnInsert(int index, object value)
		{
			// Runs only for inserts made through CollectionBase's List, not for InnerList.
			_initLabel(((Label)value)._label);
			base.OnInsert (index, value);
			NotifyChanges();
		}

		/// <summary>
		/// Releases all resources used by deleted Label
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		protected override void  OnRemove(int index, object value)
		{
			Label l = (Label)value;
			// Disposing releases the removed label's style, so that Label no longer has one.
			l.Dispose();
			NotifyChanges();
		}

		/// <summary>
		/// Called when the collection is cleared.
		/// </summary>
		protected override void OnClear()
		{
			base.OnClear();
		}

		/// <summary>
		/// Called after the collection is cleared.
		/// </summary>
		protected override void OnClearComplete()
		{
			base.OnClearComplete();
		}
	}
}
