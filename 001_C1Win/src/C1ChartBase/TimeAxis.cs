namespace C1.Win.C1ChartBase
{
	using System;

	/// <summary>
	/// Date and time axis helpers; values are OLE automation dates (days).
	/// </summary>
	public class TimeAxis
	{
		private const double second = 1.0 / 86400.0;
		private const double minute = 1.0 / 1440.0;
		private const double hour = 1.0 / 24.0;
		private static readonly double[] units = new double[] {
			second, 2 * second, 5 * second, 10 * second, 15 * second, 30 * second,
			minute, 2 * minute, 5 * minute, 10 * minute, 15 * minute, 30 * minute,
			hour, 2 * hour, 3 * hour, 6 * hour, 12 * hour,
			1, 2, 7, 14, 30.4375, 2 * 30.4375, 3 * 30.4375, 6 * 30.4375,
			365.25, 2 * 365.25, 5 * 365.25, 10 * 365.25, 20 * 365.25, 50 * 365.25, 100 * 365.25 };

		private TimeAxis()
		{
		}

		/// <summary>
		/// The smallest unit the format shows: seconds, minutes, hours, days, months or years.
		/// </summary>
		private static double smallestUnit(string format)
		{
			if ( format == null || format.Length == 0 )
				return 1;
			if ( format.IndexOf('s') >= 0 ) return second;
			if ( format.IndexOf('m') >= 0 ) return minute;
			if ( format.IndexOf('h') >= 0 || format.IndexOf('H') >= 0 ) return hour;
			if ( format.IndexOf('d') >= 0 ) return 1;
			if ( format.IndexOf('M') >= 0 ) return 30.4375;
			return 365.25;
		}

		/// <summary>
		/// The first time unit not below delta nor below the smallest unit the format shows.
		/// </summary>
		public static double NiceTimeUnit(double delta, AnnotationFormatEnum format, string formatString)
		{
			double min = smallestUnit(formatString);
			if ( delta < min || double.IsNaN(delta) )
				delta = min;
			foreach ( double u in units )
			{
				if ( u >= delta * (1 - 1e-9) )
					return u;
			}
			return Math.Ceiling(delta / units[units.Length - 1]) * units[units.Length - 1];
		}

		public static string GetTimeDefaultFormat(double max, double min)
		{
			double range = Math.Abs(max - min);
			if ( range < 2 * minute ) return "HH:mm:ss";
			if ( range < 2 ) return "HH:mm";
			if ( range < 120 ) return "d MMM";
			if ( range < 3 * 365.25 ) return "MMM yy";
			return "yyyy";
		}

		/// <summary>
		/// t rounded up (or down) to a whole multiple of unit.
		/// </summary>
		public static double RoundTime(double t, double unit, bool up)
		{
			if ( unit <= 0.0 || double.IsNaN(t) || double.IsInfinity(t) )
				return t;
			double n = t / unit;
			n = up ? Math.Ceiling(n - 1e-9) : Math.Floor(n + 1e-9);
			return n * unit;
		}
	}
}
