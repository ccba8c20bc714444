/*
 * Connects a C1Chart to the XML serializer in two modes. With an owner, each property getter hands
 * out the live chart objects so that saving writes the current chart. Without an owner, the bag is
 * a blank target: setters fill the temporary fields as XML is read. initChart then runs on the
 * owner's bag with the loaded bag as its argument, and copies each part into the chart. It copies
 * the chart groups before the 3D view values and the named styles.
 */
using C1.Util.Styles; using System.ComponentModel;
using C1.Win.C1ChartBase;
using System.Xml.Serialization;

namespace C1.Win.C1Chart
{
	internal class Chart2DPropBag : baseChartPropBag
	{
		#region Private members
		/// <summary>
		/// Null in a bag made by the parameterless constructor; every getter tests it to choose
		/// between live chart data and the temporary fields.
		/// </summary>
		C1Chart m_owner;
		Title m_header; // temporary store for deserialization
		Title m_footer; // temporary store for deserialization
		Legend m_legend; // temporary store for deserialization
		AreaSerializer m_chartArea; // temporary store for deserialization
		AlarmZonesCollection m_alarmZones; // temporary store for deserialization
		AxesCollectionForSerialization m_axes; //temporary store for deserialization
		ChartGroupsCollectionForSerialization m_groups; //temporary store for deserialization
		LabelsCollection m_labels; //temporary store for deserialization
		/// <summary>
		/// Returned by Version only when there is no owner or the owner's getVersion call throws.
		/// </summary>
		string			m_version = string.Empty; // C1Chart version
		NamedStyleCollection m_namedStyles;
		#endregion // private members

		/// <summary>
		/// Bag used for saving: all other getters read from the owner, so the temporary fields stay
		/// unset.
		/// </summary>
		public Chart2DPropBag(C1Chart owner )
		{
			m_owner = owner;
			m_namedStyles = new NamedStyleCollection( owner);
		}
		/// <summary>
		/// Bag used for loading: every temporary field starts as an empty object so the
		/// deserializer can fill it and initChart can read it without null checks.
		/// </summary>
		public Chart2DPropBag()
		{
			m_header = new Title();
			m_footer = new Title();
			m_legend = new Legend();
			m_chartArea = new AreaSerializer();
			m_alarmZones = new AlarmZonesCollection();
			m_axes = new AxesCollectionForSerialization();
			m_groups = new ChartGroupsCollectionForSerialization();
			m_labels = new LabelsCollection();
			m_namedStyles = new NamedStyleCollection();
		}

		#region overrides
		/// <summary>
		/// Turns on the serializer's NonPublic option; the other settings passed in are left as
		/// they are.
		/// </summary>
		public override void adjustSerializer(Serializer sz)
		{
			sz.NonPublic = true;
		}
		#endregion // overrides

		#region persistence

		[XmlAttribute()]
		public string Version
		{
			// Any exception from the owner's version lookup is swallowed, and the stored string is
			// returned instead.
			get
			{
				try
				{
					if (m_owner != null)
						return m_owner.getVersion();
				}
				catch{}
				return m_version;
			}
			set { m_version = value; }
		}
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		CollectionElementType(typeof(NamedStyle))
		]
		public NamedStyleCollection StyleCollection
		{
			// Rebuilds the list from the current style context on every read, so the returned
			// collection always mirrors the context at that moment.
			get
			{ 
				m_namedStyles.SetStyles();
				return m_namedStyles; 
			}
		}

		#region ChartGroups collection
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		CollectionElementType(typeof(ChartGroup))
		]
		public ChartGroupsCollectionForSerialization ChartGroupsCollection
		{
			get { return m_owner == null ? this.m_groups : m_owner.ChartGroups.ChartGroupsCollection.serialGroups(); }
			set { this.m_groups = value; }
		}
		#endregion
		#region Header
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Title Header
		{
			get { return m_owner == null ? this.m_header : m_owner.Header; }
			set { this.m_header = value; }
		}
		#endregion
		#region Footer
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Title Footer
		{
			get { return m_owner == null ? this.m_footer : m_owner.Footer; }
			set { this.m_footer = value; }
		}
		#endregion
		#region Legend
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Legend Legend
		{
			get { return m_owner == null ? this.m_legend : m_owner.Legend; }
			set { this.m_legend = value; }
		}
		#endregion
		#region ChartArea
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AreaSerializer ChartArea
		{
			get { return m_owner == null ? this.m_chartArea : m_owner.ChartArea._area.areaSerialization; }
			set { this.m_chartArea = value; }
		}
		#endregion
		#region Axes
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		CollectionElementType(typeof(Axis))
		]
		public AxesCollectionForSerialization Axes
		{
			// The saved collection is read positionally in initChart: entry 0 goes to AxisX, 1 to
			// AxisY and 2 to AxisY2.
			get { return m_owner == null ? m_axes : m_owner.ChartArea.Axes.serialAxes();}
			set
			{
				Axis ax = m_axes[0];
				ax = m_axes[1];
				ax = m_axes[2];
				this.m_axes = value;
			}
		}
		#endregion
		#region AlarmZones
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		CollectionElementType(typeof(AlarmZone))
		]
		public AlarmZonesCollection AlarmZones
		{
			get { return m_owner == null ? this.m_alarmZones : m_owner.ChartArea._area.PlotArea.AlarmZones; }
			set { this.m_alarmZones = value; }
		}
		#endregion
		#region LabelsCollection
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		CollectionElementType(typeof(Label))
		]
		public LabelsCollection LabelsCollection
		{
			get
			{
				return m_owner == null ? this.m_labels : m_owner.ChartLabels.LabelsCollection;
			}
			set
			{
				this.m_labels = value;
			}
		}
		#endregion
		#endregion

		#region protected
		/// <summary>
		/// Runs on the owner's bag; b is the loaded bag, and anything that is not a Chart2DPropBag
		/// is ignored. Most parts are copied into the existing chart objects with fromOther. The
		/// chart area is the exception: it is assigned from the loaded bag's AreaSerializer. The
		/// loaded bag's named styles are turned into a style context, which then replaces the
		/// chart's StyleContext.
		/// </summary>
		protected override void initChart(C1.Win.C1ChartBase.baseChartPropBag b)
		{
			Chart2DPropBag pb = null;

			if (b is Chart2DPropBag)
				pb = (Chart2DPropBag)b;
			else
				return;
			// Title.m_title
			m_owner.Header.m_title.fromOther(pb.m_header.m_title);
			m_owner.Footer.m_title.fromOther(pb.m_footer.m_title);
			// Legend.m_legend
			m_owner.Legend.m_legend.fromOther(pb.m_legend.m_legend);
			// Area
			m_owner.ChartArea._area.areaSerialization = pb.ChartArea;
			// AlarmZones
			m_owner.ChartArea._area.PlotArea.AlarmZones.fromOther(pb.m_alarmZones);
			// Axes
			m_owner.ChartArea._area.AxisX.fromOther(pb.m_axes[0]._axis);
			// The loaded axes must hold at least three entries and the groups at least two, or the
			// indexing here throws.
			m_owner.ChartArea._area.AxisY.fromOther(pb.m_axes[1]._axis);
			m_owner.ChartArea._area.AxisY2.fromOther(pb.m_axes[2]._axis);
			// ChartGroups
			m_owner.ChartGroups.m_groups[0].fromOther(pb.m_groups[0]);
			m_owner.ChartGroups.m_groups[1].fromOther(pb.m_groups[1]);
			// 3D view, once the groups are in: the elevation's limits follow the first group's type
			m_owner.ChartArea._area.PlotArea.m_view3d.SetValues(pb.ChartArea.Depth, pb.ChartArea.Elevation, pb.ChartArea.Rotation);
			// StyleContext
			m_owner.StyleContext = pb.m_namedStyles.GetStyles();
			// Labels
			m_owner.ChartLabels.LabelsCollection.fromOther(pb.m_labels);
		}

		#endregion // protected
	}
}
