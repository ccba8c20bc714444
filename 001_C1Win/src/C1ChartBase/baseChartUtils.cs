namespace C1.Win.C1ChartBase
{
	using System;
	using System.Collections;
	using System.Drawing;

	/// <summary>
	/// Number and geometry helpers of the chart: nice numbers and tick values, integer and polygon math.
	/// </summary>
	public class baseChartUtils
	{
		public const double toRadian = Math.PI / 180.0;
		private const int maxTicks = 1000;

		private baseChartUtils()
		{
		}

		#region integer helpers
		public static int IntDiv(int num, int dvr)
		{ return num / dvr; }

		public static int Half(int num)
		{ return IntDiv(num, 2); }

		public static int AsInt(double fval)
		{ return (int)fval; }
		#endregion

		#region nice numbers
		private static bool isFinite(double d)
		{ return !double.IsNaN(d) && !double.IsInfinity(d); }

		/// <summary>
		/// Number of decimals that show a tenth of x (negative for tens, hundreds ...).
		/// </summary>
		public static int NicePrecision(double x)
		{
			x = Math.Abs(x);
			if ( !isFinite(x) || x == 0.0 )
				return 0;
			return 1 - (int)Math.Floor(Math.Log10(x));
		}

		private static double cleanUp(double x)
		{
			if ( !isFinite(x) || x == 0.0 )
				return x;
			int dec = NicePrecision(x) + 5;
			if ( dec < 0 ) dec = 0;
			if ( dec > 15 ) return x;
			return Math.Round(x, dec);
		}

		/// <summary>
		/// 1, 2, 5 or 10 times a power of ten near x: the nearest when round, else the next above.
		/// </summary>
		public static double NiceNumber(double x, int prec, bool round)
		{
			if ( !isFinite(x) || x <= 0.0 )
				return x;
			double exp = Math.Floor(Math.Log10(x));
			double p = Math.Pow(10.0, exp);
			double f = x / p;
			double nf;
			if ( round )
			{
				if ( f < 1.5 ) nf = 1;
				else if ( f < 3 ) nf = 2;
				else if ( f < 7 ) nf = 5;
				else nf = 10;
			}
			else
			{
				if ( f <= 1 ) nf = 1;
				else if ( f <= 2 ) nf = 2;
				else if ( f <= 5 ) nf = 5;
				else nf = 10;
			}
			return cleanUp(nf * p);
		}

		/// <summary>
		/// The smallest of 1, 2, 2.5, 5 and 10 times a power of ten not below x.
		/// </summary>
		public static double NiceTickNumber(double x)
		{
			if ( !isFinite(x) || x <= 0.0 )
				return x;
			double p = Math.Pow(10.0, Math.Floor(Math.Log10(x)));
			double[] steps = new double[] { 1, 2, 2.5, 5, 10 };
			foreach ( double s in steps )
			{
				if ( s * p >= x * (1 - 1e-12) )
					return cleanUp(s * p);
			}
			return cleanUp(10 * p);
		}

		/// <summary>
		/// x rounded up to a multiple of 10^exp.
		/// </summary>
		public static double PrecCeil(int exp, double x)
		{
			if ( !isFinite(x) )
				return x;
			double p = Math.Pow(10.0, exp);
			return cleanUp(Math.Ceiling(x / p - 1e-9) * p);
		}

		/// <summary>
		/// x rounded down to a multiple of 10^exp.
		/// </summary>
		public static double PrecFloor(int exp, double x)
		{
			if ( !isFinite(x) )
				return x;
			double p = Math.Pow(10.0, exp);
			return cleanUp(Math.Floor(x / p + 1e-9) * p);
		}
		#endregion

		#region tick values
		public static double[] getTickValues(double max, double min, double inc, int prec)
		{
			return getTickValues(max, min, inc, prec, true);
		}

		/// <summary>
		/// Values from min to max, inc apart; when aligned they are multiples of inc, else they start at min.
		/// </summary>
		public static double[] getTickValues(double max, double min, double inc, int prec, bool aligned)
		{
			ArrayList vals = new ArrayList();
			if ( isFinite(max) && isFinite(min) && isFinite(inc) && inc > 0.0 && max >= min && (max - min) / inc < maxTicks )
			{
				double eps = inc * 1e-9;
				double first = aligned ? Math.Ceiling((min - eps) / inc) * inc : min;
				int dec = prec;
				int incDec = NicePrecision(inc) + 2;
				if ( incDec > dec ) dec = incDec;
				for ( int i = 0; ; i++ )
				{
					double v = first + i * inc;
					if ( v > max + eps )
						break;
					if ( dec >= 0 && dec <= 15 )
						v = Math.Round(v, dec);
					if ( Math.Abs(v) < eps )
						v = 0.0;
					vals.Add(v);
				}
			}
			return (double[])vals.ToArray(typeof(double));
		}

		/// <summary>
		/// Values of a log axis: powers of ten (inc decades apart) for inc above 1, else each 1..9 step of every decade.
		/// </summary>
		public static double[] getTickValuesLog(double max, double min, double inc)
		{
			ArrayList vals = new ArrayList();
			if ( isFinite(max) && isFinite(min) && min > 0.0 && max >= min && isFinite(inc) && inc > 0.0 )
			{
				int e0 = (int)Math.Floor(Math.Log10(min) + 1e-9);
				int e1 = (int)Math.Ceiling(Math.Log10(max) - 1e-9);
				if ( e1 - e0 < maxTicks )
				{
					if ( inc > 1.0 )
					{
						int step = (int)Math.Round(Math.Log10(inc));
						if ( step < 1 ) step = 1;
						for ( int e = e0; e <= e1; e += step )
						{
							double v = Math.Pow(10.0, e);
							if ( v >= min * (1 - 1e-9) && v <= max * (1 + 1e-9) )
								vals.Add(v);
						}
					}
					else
					{
						for ( int e = e0; e <= e1; e++ )
						{
							double p = Math.Pow(10.0, e);
							for ( int k = 1; k <= 9; k++ )
							{
								double v = cleanUp(k * p);
								if ( v >= min * (1 - 1e-9) && v <= max * (1 + 1e-9) )
									vals.Add(v);
							}
						}
					}
				}
			}
			return (double[])vals.ToArray(typeof(double));
		}
		#endregion

		#region geometry
		public static double AdjustToLimits(double val, double min, double max)
		{
			if ( val < min ) return min;
			if ( val > max ) return max;
			return val;
		}

		/// <summary>
		/// Distance of point (xp, yp) from the segment (x1, y1)-(x2, y2).
		/// </summary>
		public static double MinDistanceToSegment(double x1, double y1, double x2, double y2, double xp, double yp)
		{
			double dx = x2 - x1, dy = y2 - y1;
			double len2 = dx * dx + dy * dy;
			double t = 0.0;
			if ( len2 > 0.0 )
			{
				t = ((xp - x1) * dx + (yp - y1) * dy) / len2;
				if ( t < 0.0 ) t = 0.0;
				if ( t > 1.0 ) t = 1.0;
			}
			double cx = x1 + t * dx - xp, cy = y1 + t * dy - yp;
			return Math.Sqrt(cx * cx + cy * cy);
		}

		/// <summary>
		/// Whether (x, y) lies inside the polygon of its first n points.
		/// </summary>
		public static bool IsOnPolygon(int n, PointF[] pts, float x, float y)
		{
			bool inside = false;
			for ( int i = 0, j = n - 1; i < n; j = i++ )
			{
				if ( ((pts[i].Y > y) != (pts[j].Y > y)) &&
					(x < (pts[j].X - pts[i].X) * (y - pts[i].Y) / (pts[j].Y - pts[i].Y) + pts[i].X) )
					inside = !inside;
			}
			return inside;
		}

		/// <summary>
		/// The pie of the ellipse (half axes a, b) around center from angle start to end (degrees,
		/// clockwise from east): the center followed by the arc points, step degrees apart.
		/// </summary>
		public static Point[] PieToPolygon(Point center, float start, float end, int a, int b, int step)
		{
			if ( step <= 0 ) step = 1;
			int n = (int)Math.Ceiling(Math.Abs(end - start) / step);
			if ( n < 1 ) n = 1;
			Point[] pts = new Point[n + 2];
			pts[0] = center;
			for ( int i = 0; i <= n; i++ )
			{
				double ang = (start + (end - start) * i / n) * toRadian;
				double t = Math.Atan2(a * Math.Sin(ang), b * Math.Cos(ang));
				pts[i + 1] = new Point((int)Math.Round(center.X + a * Math.Cos(t)), (int)Math.Round(center.Y + b * Math.Sin(t)));
			}
			return pts;
		}

		/// <summary>
		/// Grows a to cover b too.
		/// </summary>
		public static void MaximizeExtentsF(ref RectangleF a, ref RectangleF b)
		{
			a = RectangleF.Union(a, b);
		}
		#endregion
	}
}
