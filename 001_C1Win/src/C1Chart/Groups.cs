using System;

using System.Collections;

using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Object that contains a chart's groups
	/// </summary>
	[Serializable]
	public class ChartGroups
	{
		private C1Chart m_chart = null;
		internal ChartGroupsCollection m_groups = null;

		/// <summary>
		/// Creates a new instance of the object.
		/// </summary>
		public ChartGroups()
		{
			m_groups = new ChartGroupsCollection(this);
		}

		/// <summary>
		/// Creates a new instance of the object.
		/// </summary>
		/// <param name="chart">The chart that owns the chart group object.</param>
		public ChartGroups(C1Chart chart)
		{
			m_chart = chart;
			m_groups = new ChartGroupsCollection(this);
		}

		internal C1Chart _chart
		{
			get {return m_chart;}
			set {m_chart = value;}
		}

		internal void NotifyChanges()
		{
			if (m_chart != null)
			{
				m_chart.Invalidate();
			}
		}

		internal void _setDefaultData()
		{
			// Only the first group receives default data.
			this[0]._setDefaultData();
		}

		/// <summary>
		/// ChartGroupsCollection object that holds ChartGroup objects.
		/// </summary>
		public ChartGroupsCollection ChartGroupsCollection
		{
			get {return m_groups;}
		}

		/// <summary>
		/// Get a ChartGroup object that belongs to the ChartGroupsCollection object.
		/// </summary>
		public ChartGroup this[int index] 
		{
			get {return m_groups[index];}
		}

		/// <summary>
		/// The number of ChartGroup objects in the ChartGroups object.
		/// </summary>
		public int Count
		{
			get {return m_groups.Count;}
		}

		/// <summary>
		/// Gets the first ChartGroup object in the ChartGroupsCollection object.
		/// </summary>
		public ChartGroup Group0
		{
			get {return m_groups[0];}
		}

		/// <summary>
		/// Gets the second ChartGroup object in the ChartGroupsCollection object.
		/// </summary>
		public ChartGroup Group1
		{
			get {return m_groups[1];}
		}

		internal bool _hasType(Chart2DTypeEnum ct)
		{
			bool retVal = false;
			foreach(ChartGroup gr in m_groups)
			{
				if (gr.ChartType == ct)
				{
					retVal = true;
					break;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Drops every group's plot cache. Coordinate conversions then return false until a new
		/// cache is assigned.
		/// </summary>
		internal void clearCache()
		{
			foreach(ChartGroup gr in m_groups)
			{
				gr._plotCache = null;
			}
		}

		internal bool Is3DPlot 
		{
			get
			{
				// Looks only at the first two groups. The plot is 3D if either of them is.
				return (m_groups[0].Is3DPlot || m_groups[1].Is3DPlot);
			}
		}
	}

	//
	// This class is used because XmlSerializer doesn't serialize Collection objects that are not arrays.
	internal class ChartGroupsCollectionForSerialization : CollectionBase
	{
		internal ChartGroupsCollectionForSerialization()
		{
		}

		internal ChartGroupsCollectionForSerialization(ChartGroupsCollection groups)
		{
			// Holds the same ChartGroup references as the source collection, in the same order.
			foreach(ChartGroup gr in groups)
				InnerList.Add(gr);
		}

		/// <summary>
		/// Get a ChartGroup object that belongs to the ChartGroupsCollection object.
		/// </summary>
		public ChartGroup this[int index] 
		{
			get {return (ChartGroup)InnerList[index];}
		}
	}

	/// <summary>
	/// Defines a collection of chart groups
	/// </summary>
	[Serializable]
	public class ChartGroupsCollection : CollectionBase 
	{
		internal ChartGroups m_parent = null;

		/// <summary>
		/// Creates a new instance of the object.
		/// </summary>
		/// <param name="parent">The ChartGroups object owning this ChartGroupsCollection object.</param>
		public ChartGroupsCollection(ChartGroups parent)
		{
			initGroups(parent);
		}

		//
		// This is for serialization
		//
		internal ChartGroupsCollectionForSerialization serialGroups()
		{
			return new ChartGroupsCollectionForSerialization(this);
		}

		private void initGroups(ChartGroups parent)
		{
			m_parent = parent;
			// Every collection starts with exactly two groups. Their names are one ahead of their
			// indexes: Group0 returns the group named "Group1".
			InnerList.AddRange(new ChartGroup[] { new ChartGroup(m_parent, "Group1"), new ChartGroup(m_parent, "Group2") });
			InnerList.TrimToSize();
		}

		/// <summary>
		/// Gets a ChartGroup object from the ChartGroupsCollection object.
		/// </summary>
		public ChartGroup this[int index] 
		{
			get {return (ChartGroup) InnerList[index];}
		}

		//
		// Internal methods for drawing order manipulation
		//
		internal int _getDrawingOrder(object obj)
		{
			return InnerList.IndexOf(obj);
		}
		internal void _setDrawingOrder(object obj, int index)
		{
			// Clamps the target index to the existing range. With two groups, 5 becomes 1 and -3
			// becomes 0. The object is removed before being reinserted, so the index counts
			// positions in the list without it.
			if (index < 0)
				index = 0;
			else if (index >= Count)
				index = Count - 1;

			object tmpobj = obj;
			InnerList.Remove(obj);
			InnerList.Insert(index, tmpobj);
			tmpobj = null;

			m_parent.NotifyChanges();
		}
	}
}
