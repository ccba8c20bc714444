/*
 * Turns an object into semicolon-separated Name=value pairs of its writable simple-typed
 * properties, written in invariant form, and parses such a string back onto an object. ConvertTo
 * writes the pairs sorted by name; ObjFromString sets them in the order they appear and skips any
 * pair it cannot match.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Converts a chart object to "Name=value;..." of its simple properties, and back.
	/// </summary>
	public class c1ChartToStringTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType != typeof(string) || value == null)
				return base.ConvertTo(context, culture, value, destinationType);
			StringBuilder sb = new StringBuilder();
			// by name, so that a mode (Degrees) is set before the value it reads (Start)
			foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(value).Sort())
			{
				if (pd.IsReadOnly || !C1.Win.C1ChartBase.CFTools.IsSimpleType(pd.PropertyType))
					continue;
				object v = pd.GetValue(value);
				if (v == null)
					continue;
				// The separator goes before every pair but the first, so the text has no leading
				// or trailing semicolon.
				if (sb.Length > 0)
					sb.Append(';');
				sb.Append(pd.Name).Append('=').Append(C1.Win.C1ChartBase.CFTools.ConvertToInvariantString(v));
			}
			return sb.ToString();
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
				return ObjFromString(null, (string)value);
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// Sets the properties named in str on obj and returns it.
		/// </summary>
		protected virtual object ObjFromString(object obj, string str)
		{
			if (obj == null || str == null)
				return obj;
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(obj);
			foreach (string part in str.Split(';'))
			{
				int eq = part.IndexOf('=');
				// eq <= 0 skips pieces with no '=' (IndexOf gives -1) and pieces with an empty
				// name, such as the empty piece after a trailing semicolon.
				if (eq <= 0)
					continue;
				// Looked up by name, the collection gives null for an unknown property, so that
				// pair is skipped like a read-only one.
				PropertyDescriptor pd = props[part.Substring(0, eq).Trim()];
				if (pd == null || pd.IsReadOnly)
					continue;
				pd.SetValue(obj, C1.Win.C1ChartBase.CFTools.ConvertFromInvariantString(pd.PropertyType, part.Substring(eq + 1)));
			}
			return obj;
		}
	}
}
