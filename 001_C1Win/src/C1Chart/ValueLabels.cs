using System;
using System.Collections;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// A text shown on an axis at a value in place of the value.
	/// </summary>
	public class ValueLabel
	{
		private double m_value;
		private string m_text;
		internal ValueLabelsCollection m_parent = null;

		public ValueLabel(double value, string text)
		{
			m_value = value;
			m_text = text;
		}

		public double NumericValue
		{
			get { return m_value; }
			set
			{
				m_value = value;
				if (m_parent != null) m_parent.NotifyChanges();
			}
		}

		public string Text
		{
			get { return m_text; }
			set
			{
				m_text = value;
				if (m_parent != null) m_parent.NotifyChanges();
			}
		}
	}

	/// <summary>
	/// The value labels of an axis.
	/// </summary>
	public class ValueLabelsCollection : CollectionBase
	{
		private iNotifyChanges m_notify = null;
		private ValueLabel[] m_sorted = new ValueLabel[0];

		public ValueLabelsCollection()
		{
		}

		public ValueLabelsCollection(iNotifyChanges notify)
		{
			m_notify = notify;
		}

		internal void NotifyChanges()
		{
			if (m_notify != null)
				m_notify.NotifyChanges();
		}

		public ValueLabel Add(double value, string text)
		{
			ValueLabel vl = new ValueLabel(value, text);
			vl.m_parent = this;
			InnerList.Add(vl);
			NotifyChanges();
			return vl;
		}

		public ValueLabel this[int index]
		{
			get { return (ValueLabel)InnerList[index]; }
		}

		// the label at the value, or null
		public ValueLabel this[double value]
		{
			get
			{
				foreach (ValueLabel vl in InnerList)
					if (vl.NumericValue == value)
						return vl;
				return null;
			}
		}

		/// <summary>
		/// The values of the labels from min to max, in order; getStringValue(i) gives the text of the i-th.
		/// </summary>
		internal double[] getSortedDataValues(double min, double max)
		{
			ArrayList labs = new ArrayList();
			foreach (ValueLabel vl in InnerList)
				if (vl.NumericValue >= min && vl.NumericValue <= max)
					labs.Add(vl);
			double[] vals = new double[labs.Count];
			m_sorted = (ValueLabel[])labs.ToArray(typeof(ValueLabel));
			for (int i = 0; i < vals.Length; i++)
				vals[i] = m_sorted[i].NumericValue;
			Array.Sort(vals, m_sorted);
			return vals;
		}

		internal string getStringValue(int i)
		{
			if (i < 0 || i >= m_sorted.Length)
				return "";
			return m_sorted[i].Text;
		}

		internal void fromOther(ValueLabelsCollection other)
		{
			if (other == this)
				return;
			InnerList.Clear();
			foreach (ValueLabel vl in other.InnerList)
				Add(vl.NumericValue, vl.Text);
		}
	}
}
