namespace C1.Win.C1ChartBase
{
	using System;

	/// <summary>
	/// Base of a chart's property bag, the object that is saved and loaded for a chart.
	/// </summary>
	public class baseChartPropBag
	{
		public virtual void adjustSerializer(Serializer sz)
		{
		}

		protected virtual void initChart(baseChartPropBag b)
		{
		}
	}

	/// <summary>
	/// Settings of the serializer that saves a property bag.
	/// </summary>
	public class Serializer
	{
		public bool NonPublic = false;
	}

	/// <summary>
	/// Names the type of the elements of a serialized collection.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class CollectionElementTypeAttribute : Attribute
	{
		private Type m_type;

		public CollectionElementTypeAttribute(Type type)
		{ m_type = type; }

		public Type ElementType
		{ get { return m_type; } }
	}
}
