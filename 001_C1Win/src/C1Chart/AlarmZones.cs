/*
 * Alarm zones are rectangles in data coordinates, stored as a position and size. Their extent
 * properties convert to and from edges. Every setter reports to the owning collection, which
 * passes the change on to its plot. A zone built with AddNewZone is linked to its collection,
 * while one created directly reports nowhere.
 */
using System;
using System.Collections;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// A band of the plot area painted behind the data: from NearExtent to FarExtent along X,
	/// from LowerExtent to UpperExtent along Y.
	/// </summary>
	public class AlarmZone
	{
		internal RectangleD _extents = new RectangleD(0, 0, 0, 0);
		private bool m_visible = true;
		private Color m_backColor = Color.LightPink;
		private Color m_foreColor = Color.Empty;
		internal AlarmZonesCollection m_parent = null;

		public AlarmZone()
		{
		}

		private void NotifyChanges()
		{
			if (m_parent != null)
				m_parent.NotifyChanges();
		}

		public bool Visible
		{
			get { return m_visible; }
			set { m_visible = value; NotifyChanges(); }
		}

		public Color BackColor
		{
			get { return m_backColor; }
			set { m_backColor = value; NotifyChanges(); }
		}

		public Color ForeColor
		{
			get { return m_foreColor; }
			set { m_foreColor = value; NotifyChanges(); }
		}

		public double NearExtent
		{
			get { return _extents.X; }
			// The far edge is read before X changes, so moving the near edge keeps the far one
			// fixed: near 2, far 10, then NearExtent = 4 gives X 4 and width 6.
			set { double far = FarExtent; _extents.X = value; _extents.Width = far - value; NotifyChanges(); }
		}

		public double FarExtent
		{
			get { return _extents.X + _extents.Width; }
			// Only the width changes, so the near edge stays where it was.
			set { _extents.Width = value - _extents.X; NotifyChanges(); }
		}

		public double LowerExtent
		{
			get { return _extents.Y; }
			set { double upper = UpperExtent; _extents.Y = value; _extents.Height = upper - value; NotifyChanges(); }
		}

		public double UpperExtent
		{
			get { return _extents.Y + _extents.Height; }
			set { _extents.Height = value - _extents.Y; NotifyChanges(); }
		}

		internal Brush _getBrush()
		{
			// A new brush is made on each call, so each returned brush needs its own disposal.
			return new SolidBrush(m_backColor);
		}

		// null when the zone has no outline
		internal Pen _getPen()
		{
			if (m_foreColor.IsEmpty)
				return null;
			return new Pen(m_foreColor);
		}
	}

	/// <summary>
	/// The alarm zones of a plot area.
	/// </summary>
	public class AlarmZonesCollection : CollectionBase
	{
		private ChartPlot m_plot = null;

		public AlarmZonesCollection()
		{
		}

		internal AlarmZonesCollection(ChartPlot plot)
		{
			m_plot = plot;
		}

		internal void NotifyChanges()
		{
			if (m_plot != null)
				m_plot.NotifyChanges();
		}

		public AlarmZone AddNewZone()
		{
			AlarmZone z = new AlarmZone();
			z.m_parent = this;
			InnerList.Add(z);
			NotifyChanges();
			return z;
		}

		public AlarmZone this[int index]
		{
			get { return (AlarmZone)InnerList[index]; }
		}

		internal void fromOther(AlarmZonesCollection other)
		{
			// Copying a collection into itself would clear the very list being read.
			if (other == this)
				return;
			InnerList.Clear();
			foreach (AlarmZone z in other.InnerList)
			{
				// The zones are shared, not copied, and are repointed to report to this
				// collection.
				z.m_parent = this;
				InnerList.Add(z);
			}
		}
	}
}
