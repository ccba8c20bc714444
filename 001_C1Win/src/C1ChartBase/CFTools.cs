namespace C1.Win.C1ChartBase
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using C1.Win.C1Chart;

	/// <summary>
	/// Rounding and invariant string conversion helpers.
	/// </summary>
	public class CFTools
	{
		private CFTools()
		{
		}

		public static int Round(double d)
		{ return (int)Math.Floor(d + 0.5); }

		public static Rectangle Round(RectangleD r)
		{
			int x = Round(r.X), y = Round(r.Y);
			return new Rectangle(x, y, Round(r.X + r.Width) - x, Round(r.Y + r.Height) - y);
		}

		/// <summary>
		/// Whether values of the type go to and from an invariant string.
		/// </summary>
		public static bool IsSimpleType(Type t)
		{
			if ( t == null )
				return false;
			if ( t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) )
				return true;
			TypeConverter tc = TypeDescriptor.GetConverter(t);
			return tc.CanConvertFrom(typeof(string)) && tc.CanConvertTo(typeof(string)) && tc.GetType() != typeof(TypeConverter);
		}

		public static bool IsSimpleType(object o)
		{ return o != null && IsSimpleType(o.GetType()); }

		public static string ConvertToInvariantString(object o)
		{ return TypeDescriptor.GetConverter(o).ConvertToInvariantString(o); }

		public static object ConvertFromInvariantString(Type t, string s)
		{ return TypeDescriptor.GetConverter(t).ConvertFromInvariantString(s); }
	}

	/// <summary>
	/// OLE automation dates, the chart's date values.
	/// </summary>
	public class CFDateTime
	{
		private CFDateTime()
		{
		}

		public static double ToOADate(DateTime dt)
		{ return dt.ToOADate(); }

		public static DateTime FromOADate(double d)
		{ return DateTime.FromOADate(d); }
	}
}
