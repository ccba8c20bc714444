using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1Chart

{
	internal class AxesCollectionForSerialization:CollectionBase
	{
		public AxesCollectionForSerialization():base()
		{}
		public AxesCollectionForSerialization(AxesCollection axes):base()
		{
			foreach(Axis axis in axes)
				this.InnerList.Add(axis);
		}
		public Axis this[int index]
		{
			get{return (Axis)this.InnerList[index];}
		}
	
	}

	/// <summary>
	/// Represents the inner collection of chart axes retrieved by the Axes 
	/// property in the ChartArea class.
	/// </summary>
	public class AxesCollection : CollectionBase
	{
		/// <summary>
		/// Internal use. The constructor.
		/// </summary>
		internal AxesCollection(ChartArea parent)
			: base()
		{
			m_parent = parent;
			Area area = Area.newAreaFromChartArea(m_parent);
			// Order matters: index 0 is X, 1 is Y and 2 is Y2, and both the name indexer and
			// SetAxes rely on that.
			this.InnerList.AddRange(new Axis[] { area.AxisX, area.AxisY, area.AxisY2 });
			this.InnerList.TrimToSize();
		}

		/// <summary>
		/// Returns the Axis object within the AxesCollection at the specified index.
		/// </summary>
		/// <param name="index">
		/// Sets an index value that corresponds to the location of the axis to be 
		/// retrieved from within the axes collection.
		/// </param>
		public Axis this[int index]
		{
			get { return (Axis)this.InnerList[index]; }
		}

		/// <summary>
		/// Returns the Axis object within the AxesCollection having the specified name.
		/// </summary>
		/// <param name="AxisName">
		/// Sets a string that corresponds to the desired label for the axis returned.
		/// </param>
		public Axis this[string AxisName]
		{
			get
			{
				Int32 i = 0;
				// Names are matched exactly except for the listed case pairs. Any other name,
				// including null, falls through to index 0 and returns the X axis.
				switch (AxisName)
				{
					case "X":
					case "x":
						i = 0;
						break;
					case "Y":
					case "y":
						i = 1;
						break;
					case "Y2":
					case "y2":
						i = 2;
						break;
				}
				return this[i];
			}
		}
		internal AxesCollectionForSerialization serialAxes()
		{
			return new AxesCollectionForSerialization(this);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void SetAxes(ChartAxis axisX, ChartAxis axisY, ChartAxis axisY2)
		{
			// A null argument keeps the axis already in that slot.
			if (axisX != null) { InnerList[0] = axisX; m_parent.AxisX = axisX; }
			if (axisY != null) { InnerList[1] = axisY; m_parent.AxisY = axisY; }
			if (axisY2 != null) { InnerList[2] = axisY2; m_parent.AxisY2 = axisY2; }
			// The owner is reset on all three axes, not only on replaced ones, and NotifyChanges
			// runs once after every replacement is done.
			foreach (Axis axis in this)
				axis._axis._setOwner(m_parent);
			m_parent.NotifyChanges();
		}
		ChartArea m_parent = null;
	}
}
