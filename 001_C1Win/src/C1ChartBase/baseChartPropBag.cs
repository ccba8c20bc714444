namespace C1.Win.C1ChartBase
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Reflection;
	using System.Xml;
	using System.Xml.Serialization;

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

		/// <summary>
		/// The bag as XML.
		/// </summary>
		public string Save()
		{
			return serializer.Serialize(this);
		}

		/// <summary>
		/// Reads a bag of this type from XML and sets the chart from it.
		/// </summary>
		public void Load(string xml)
		{
			initChart((baseChartPropBag)serializer.Deserialize(xml, GetType()));
		}

		private Serializer serializer
		{
			get
			{
				Serializer sz = new Serializer();
				adjustSerializer(sz);
				return sz;
			}
		}
	}

	/// <summary>
	/// Writes an object's properties to XML and reads them back, as their attributes say:
	/// DesignerSerializationVisibility (Hidden: left out; Content: the object or collection is filled in place;
	/// else the property must be settable), XmlAttribute (an attribute, else an element), DefaultValue and
	/// ShouldSerializeX (left out when default), CollectionElementType (what a collection holds).
	/// Values of simple types go as invariant strings. NonPublic also takes non-public types and constructors,
	/// and the non-public properties that carry a DesignerSerializationVisibility.
	/// </summary>
	public class Serializer
	{
		public bool NonPublic = false;

		private BindingFlags flags
		{
			get { return BindingFlags.Instance | BindingFlags.Public | (NonPublic ? BindingFlags.NonPublic : 0); }
		}

		public string Serialize(object o)
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(write(doc, o.GetType().Name, o));
			return doc.OuterXml;
		}

		public object Deserialize(string xml, Type t)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			object o = Activator.CreateInstance(t, NonPublic);
			read(doc.DocumentElement, o);
			return o;
		}

		private XmlElement write(XmlDocument doc, string name, object o)
		{
			XmlElement e = doc.CreateElement(name);
			foreach (PropertyInfo p in o.GetType().GetProperties(flags))
			{
				object v;
				if (!saved(p, o, out v))
					continue;
				if (CFTools.IsSimpleType(p.PropertyType))
				{
					string s = CFTools.ConvertToInvariantString(v);
					if (Attribute.IsDefined(p, typeof(XmlAttributeAttribute)))
						e.SetAttribute(p.Name, s);
					else
						e.AppendChild(doc.CreateElement(p.Name)).InnerText = s;
				}
				else if (v is IList && visibility(p) == DesignerSerializationVisibility.Content)
				{
					XmlElement c = doc.CreateElement(p.Name);
					foreach (object item in (IList)v)
						c.AppendChild(write(doc, item.GetType().Name, item));
					e.AppendChild(c);
				}
				else
					e.AppendChild(write(doc, p.Name, v));
			}
			return e;
		}

		private void read(XmlElement e, object o)
		{
			foreach (XmlAttribute a in e.Attributes)
			{
				PropertyInfo p = property(o, a.Name);
				if (p != null)
					p.SetValue(o, CFTools.ConvertFromInvariantString(p.PropertyType, a.Value), null);
			}
			foreach (XmlNode n in e.ChildNodes)
			{
				XmlElement c = n as XmlElement;
				PropertyInfo p = c == null ? null : property(o, c.Name);
				if (p == null)
					continue;
				if (CFTools.IsSimpleType(p.PropertyType))
				{
					p.SetValue(o, CFTools.ConvertFromInvariantString(p.PropertyType, c.InnerText), null);
					continue;
				}
				object v = p.GetValue(o, null);
				if (v is IList && visibility(p) == DesignerSerializationVisibility.Content)
				{
					CollectionElementTypeAttribute et = (CollectionElementTypeAttribute)Attribute.GetCustomAttribute(p, typeof(CollectionElementTypeAttribute));
					foreach (XmlNode i in c.ChildNodes)
					{
						if (!(i is XmlElement))
							continue;
						object item = Activator.CreateInstance(et.ElementType, NonPublic);
						read((XmlElement)i, item);
						((IList)v).Add(item);
					}
				}
				else
				{
					if (v == null)
						v = Activator.CreateInstance(p.PropertyType, NonPublic);
					read(c, v);
					if (p.GetSetMethod(NonPublic) != null)
						p.SetValue(o, v, null);
				}
			}
		}

		private DesignerSerializationVisibility visibility(PropertyInfo p)
		{
			DesignerSerializationVisibilityAttribute a = (DesignerSerializationVisibilityAttribute)Attribute.GetCustomAttribute(p, typeof(DesignerSerializationVisibilityAttribute));
			return a == null ? DesignerSerializationVisibility.Visible : a.Visibility;
		}

		private PropertyInfo property(object o, string name)
		{
			PropertyInfo p = o.GetType().GetProperty(name, flags);
			return p != null && usable(p) ? p : null;
		}

		// a property that is saved: public or marked, not Hidden, settable unless Content
		private bool usable(PropertyInfo p)
		{
			if (p.GetIndexParameters().Length > 0 || p.GetGetMethod(NonPublic) == null)
				return false;
			if (p.GetGetMethod() == null && !Attribute.IsDefined(p, typeof(DesignerSerializationVisibilityAttribute)))
				return false;
			DesignerSerializationVisibility vis = visibility(p);
			if (vis == DesignerSerializationVisibility.Hidden)
				return false;
			return vis == DesignerSerializationVisibility.Content || p.GetSetMethod(NonPublic) != null;
		}

		// whether p is saved for o (not when it is null or default), and its value
		private bool saved(PropertyInfo p, object o, out object v)
		{
			v = null;
			if (!usable(p))
				return false;
			MethodInfo should = o.GetType().GetMethod("ShouldSerialize" + p.Name, flags, null, Type.EmptyTypes, null);
			if (should != null && !(bool)should.Invoke(o, null))
				return false;
			v = p.GetValue(o, null);
			DefaultValueAttribute dv = (DefaultValueAttribute)Attribute.GetCustomAttribute(p, typeof(DefaultValueAttribute));
			return v != null && (dv == null || !v.Equals(dv.Value));
		}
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
