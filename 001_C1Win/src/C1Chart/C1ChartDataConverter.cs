using System;
using System.ComponentModel;
using C1.Win.C1Chart;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Handles type conversions and data validity checking for C1Chart data.
	/// </summary>
	public class C1ChartDataConverter
	{
		/// <summary>
		/// Returns the double value of f.
		/// * if check is true, handle infinite and undefined values
		/// </summary>
		internal static double _fromFloat(float f, bool check, bool except)
		{
			// Widening float to double is exact, so infinities, NaN and every finite value keep
			// their meaning; e.g. 1.5f becomes 1.5 on either path.
			double d = 0.0;
			if (check)
			{
				if (float.IsInfinity(f) == true)
				{
					if (float.IsNegativeInfinity(f) == true)
						d = Double.NegativeInfinity;
					else
						d = Double.PositiveInfinity;
				}
				else if (float.IsNaN(f) == true)
					d = Double.NaN;
				else
					d = (double)f;
			}
			else
				d = (double)f;

			return d;
		}

		/// <summary>
		/// Returns a float whose value is the given double value.
		/// * if check is true, handle extreme & special values
		/// </summary>
		internal static float _toFloat(double d, bool check, bool except)
		{
			float f = 0.0f;
			if (check)
			{
				// Infinite doubles also satisfy these range tests, so with except set an infinity
				// throws instead of passing through. NaN fails every comparison and reaches the
				// final cast, staying NaN. Nonzero magnitudes below float.Epsilon, the smallest
				// positive float, become 0; e.g. 1e-46 returns 0.0f.
				if (d > float.MaxValue)
				{
					if (except) throw new C1ChartDataConverterException("Double value > Single.PositiveInfinity", d);
					f = float.PositiveInfinity;
				}
				else if (d < float.MinValue)
				{
					if (except) throw new C1ChartDataConverterException("Double value < Single.NegativeInfinity", d);
					f = float.NegativeInfinity;
				}
				else if ((d > 0.0) && (d < float.Epsilon))
					f = 0.0f;
				else if ((d < 0.0) && (d > -float.Epsilon))
					f = 0.0f;
				else
					f = (float)d;
			}
			else
				f = (float)d;

			return f;
		}

		/// <summary>
		/// Returns the Int32 value of d.
		/// * if check is true, handle infinite and undefined values
		/// </summary>
		internal static int _toInt32(double d, bool check, bool except)
		{
			// With check on, NaN and infinities do not return early; they fall through to the
			// rounding step. Rounded NaN fails every comparison and the IsNaN guard, so it stays
			// 0. Rounded infinity hits the matching range branch and yields the same extreme
			// again.
			int iVal = 0;
			// Without check, the plain cast truncates toward zero, e.g. 2.7 gives 2, and applies
			// no range handling.
			if (check)
			{
				if (Double.IsInfinity(d))
				{
					if (except) throw new C1ChartDataConverterException("Infinite value encountered", d);
					if (Double.IsNegativeInfinity(d))
						iVal = Int32.MinValue;
					else
						iVal = Int32.MaxValue;
				}
				else if (Double.IsNaN(d))
				{
					if (except) throw new C1ChartDataConverterException("Undefined value encountered", d);
					iVal = 0;
				}

                // Math.Round sends midpoints to the even neighbour before the range test. For
                // example, 2.5 gives 2 and 3.5 gives 4, and 2147483647.4 rounds to 2147483647 and
                // still fits.
                double dVal = Math.Round(d);
				if (dVal > (double)Int32.MaxValue)
				{
					if (except) throw new C1ChartDataConverterException("Largest Int32 value exceeded", dVal);
					iVal = Int32.MaxValue;
				}
				else if (dVal < (double)Int32.MinValue)
				{
					if (except) throw new C1ChartDataConverterException("Smallest Int32 value exceeded", dVal);
					iVal = Int32.MinValue;
				}
				else if (!Double.IsNaN(dVal))
					iVal = (Int32)dVal;
			}
			else
				iVal = ((Int32)d);

			return iVal;
		}

		/// <summary>
		/// Returns a double whose value is the given Int32 value.
		/// </summary>
		internal static double _fromInt32(int i, bool check, bool except)
		{
			double d = (double)i;
			return d;
		}

		/// <summary>
		/// Returns the Int64 value of d.
		/// * if check is true, handle infinite and undefined values
		/// </summary>
		internal static Int64 _toInt64(double d, bool check, bool except)
		{
			// Follows the same fall-through and rounding rules as _toInt32, with Int64 limits.
			Int64 iVal = 0;
			if (check)
			{
				if (Double.IsInfinity(d))
				{
					if (except) throw new C1ChartDataConverterException("Infinite value encountered", d);
					if (Double.IsNegativeInfinity(d))
						iVal = Int64.MinValue;
					else
						iVal = Int64.MaxValue;
				}
				else if (Double.IsNaN(d))
				{
					if (except) throw new C1ChartDataConverterException("Undefined value encountered", d);
					iVal = 0;
				}

				double dVal = (double)Math.Round(d);
				if (dVal > (double)Int64.MaxValue)
				{
					if (except) throw new C1ChartDataConverterException("Largest Int64 value exceeded", dVal);
					iVal = Int64.MaxValue;
				}
				else if (dVal < (double)Int64.MinValue)
				{
					if (except) throw new C1ChartDataConverterException("Smallest Int64 value exceeded", dVal);
					iVal = Int64.MinValue;
				}
				else if (!Double.IsNaN(dVal))
					iVal = (Int64)dVal;
			}
			else
				iVal = (Int64)d;

			return iVal;
		}

		/// <summary>
		/// Returns a double whose value is the given Int64 value.
		/// </summary>
		internal static double _fromInt64(Int64 i, bool check, bool except)
		{
			double d = (double)i;
			return d;
		}

		/// <summary>
		/// Returns a new instance of DateTime whose value is given by val.
		/// * check handles infinite, undefined, extreme, and precision values
		/// </summary>
		/// <param name="d">Value to convert to a DateTime</param>
		/// <param name="check">True to do checking</param>
		/// <param name="except">True to throw exception of error encountered</param>
		/// <returns>The converted value</returns>
		internal static DateTime _toDateTime(double d, bool check, bool except)
		{
			// DateTime.MinValue is the result for NaN, negative infinity and values at or below
			// the first OA day when no exception is thrown. Because the test is <=, -657435.0
			// itself counts as too small.
			DateTime dtVal = DateTime.MinValue;
			if (check)
			{
				if (Double.IsInfinity(d))
				{
					if (except) throw new C1ChartDataConverterException("Infinite value encountered", d);
					if (Double.IsNegativeInfinity(d))
						dtVal = DateTime.MinValue;
					else
						dtVal = DateTime.MaxValue;
				}
				else if (Double.IsNaN(d))
				{
					if (except) throw new C1ChartDataConverterException("Undefined value encountered", d);
					dtVal = DateTime.MinValue;
				}
                else if (d > CFDateTime.ToOADate(DateTime.MaxValue))
				{
					if (except) throw new C1ChartDataConverterException("Largest DateTime value exceeded", d);
					dtVal = DateTime.MaxValue;
				}
                else if (d <= -657435.0) // the first OA date is in year 100 (DateTime.MinValue.ToOADate() is 0)
				{
					if (except) throw new C1ChartDataConverterException("Smallest DateTime value exceeded", d);
					dtVal = DateTime.MinValue;
				}
				else
					dtVal = CFDateTime.FromOADate(d);
			}
			else
				dtVal = CFDateTime.FromOADate(d);

			return dtVal;
		}

		/// <summary>
		/// Returns a double whose value is the given DateTime value.
		/// </summary>
		internal static double _fromDateTime(DateTime dt, bool check, bool except)
		{
			double d = CFDateTime.ToOADate(dt);
			return d;
		}

		/// <summary>
		/// Returns the Decimal value of d.
		/// * if check is true, handle infinite and undefined values
		/// </summary>
		internal static Decimal _toDecimal(double d, bool check, bool except)
		{
			// Here NaN maps to Decimal.MinValue rather than to zero as in the integer conversions.
			Decimal decVal = Decimal.MinValue;
			if (check)
			{
				if (Double.IsInfinity(d))
				{
					if (except) throw new C1ChartDataConverterException("Infinite value encountered", d);
					if (Double.IsNegativeInfinity(d))
						decVal = Decimal.MinValue;
					else
						decVal = Decimal.MaxValue;
				}
				else if (Double.IsNaN(d))
				{
					if (except) throw new C1ChartDataConverterException("Undefined value encountered", d);
					decVal = Decimal.MinValue;
				}
                else if (d > Decimal.ToDouble(Decimal.MaxValue))
                {
                    if (except) throw new C1ChartDataConverterException("Largest decimal value exceeded", d);
                    decVal = Decimal.MaxValue;
                }
                else if (d < Decimal.ToDouble(Decimal.MinValue))
                {
                    if (except) throw new C1ChartDataConverterException("Smallest decimal value exceeded", d);
                    decVal = Decimal.MinValue;
                }
                else
                    decVal = (Decimal)d;
            }
			else
				decVal = (Decimal)d;

			return decVal;
		}

        /// <summary>
        /// Returns a double whose value is the given Decimal value.
        /// </summary>
        internal static double _fromDecimal(Decimal dc, bool check, bool except)
        {
            double d = Decimal.ToDouble(dc);
            return d;
        }

        /// <summary>
        /// The scalar and array stores are separate. Scalar accessors use only m_value and array
        /// accessors only m_valueArray, so setting one leaves the other as it was.
        /// </summary>
        private double m_value = 0.0;
		private double[] m_valueArray = null;
		private bool m_checked = true;
		private bool m_throw = false;
		/// <summary>
		/// Any value of 0 or below, including this -1, disables padding in the array getters.
		/// </summary>
		private int m_minCount = -1;
		/// <summary>
		/// This is the padding value when no default is given. With checking on, the typed getters
		/// turn it into Int32.MaxValue, Int64.MaxValue, Decimal.MaxValue or DateTime.MaxValue,
		/// since it exceeds all those ranges. With ErrorException set they throw instead.
		/// </summary>
		private double m_default = float.MaxValue;

		/// <summary>
		/// Create an instance based on a single of data.
		/// </summary>
		/// <param name="d">The double value.</param>
		public C1ChartDataConverter(double d)
		{
			m_value = d;
		}

		/// <summary>
		/// Create an instance based on a single of data.
		/// </summary>
		/// <param name="d">The double value.</param>
		/// <param name="defval">Default value</param>
		public C1ChartDataConverter(double d, double defval)
		{
			m_value = d;
			m_default = defval;
		}

		/// <summary>
		/// Create an instance based an array of data.
		/// </summary>
		/// <param name="d">The double array value.</param>
		public C1ChartDataConverter(double[] d)
		{
			// The property setter stores a copy of d, so later edits to the caller's array do not
			// reach the converter.
			DoubleValArray = d;
		}

		/// <summary>
		/// Create an instance based an array of data.
		/// </summary>
		/// <param name="d">The double array value.</param>
		/// <param name="defval">Default value</param>
		public C1ChartDataConverter(double[] d, double defval)
		{
			DoubleValArray = d;
			m_default = defval;
		}

		/// <summary>
		/// Create an instance based an array of data.
		/// </summary>
		/// <param name="d">The double array value.</param>
		/// <param name="minCount">The minimum size of the array to return</param>
		/// <remarks>This is a convenience constructor used for chart data inspection.</remarks>
		public C1ChartDataConverter(double[] d, int minCount)
		{
			DoubleValArray = d;
			m_minCount = minCount;
		}

		/// <summary>
		/// Create an instance based an array of data.
		/// </summary>
		/// <param name="f">The double array value.</param>
		/// <param name="minCount">The minimum size of the array to return</param>
		/// <param name="defval">Default value</param>
		/// <remarks>This is a convenience constructor used for chart data inspection.</remarks>
		public C1ChartDataConverter(double[] f, int minCount, double defval)
		{
			DoubleValArray = f;
			m_minCount = minCount;
			m_default = defval;
		}

		/// <summary>
		/// Creates a new ChartDataConverter instance from a data object.
		/// * determines if the data object 'o' is singular or array data and  creates the corresponding converter
		/// </summary>
		/// <param name="o">The data object to create the converter from.</param>
		/// <remarks>This is a convenience constructor to avoid using fromObject.</remarks>
		public C1ChartDataConverter(object o)
		{
			fromObject(o);
		}

		/// <summary>
		/// Indicates whether data conversions check for ranges, etc.
		/// </summary>
		internal bool Checked
		{
			get { return m_checked; }
			set { m_checked = value; }
		}

		/// <summary>
		/// Indicates whether data conversion generates exceptions.
		/// </summary>
		internal bool ErrorException
		{
			get { return m_throw; }
			set { m_throw = value; }
		}

		/// <summary>
		/// Return the object value of the given type from the internal representation.
		/// </summary>
		/// <remarks>This is typically used in the getValue from a chart for inspection purposes.</remarks>
		internal object toObject(Type t)
		{
			// Whether an array or a scalar comes back depends on the stored state, not on t. An
			// array type and its element type behave the same, and a stored array wins whenever
			// one is set.
			object o = null;
			if (t.IsArray)
				t = t.GetElementType();
			if (m_valueArray != null)
			{
				if (t.Equals(typeof(System.Single)))
					o = FloatValArray;
				else if (t.Equals(typeof(System.Double)))
					o = DoubleValArray;
				else if (t.Equals(typeof(System.DateTime)))
					o = DateValArray;
				else if (t.Equals(typeof(System.Int32)))
					o = Int32ValArray;
				else if (t.Equals(typeof(System.Int64)))
					o = Int64ValArray;
				else if (t.Equals(typeof(System.Decimal)))
					o = DecimalValArray;
				else
					throw new System.ArgumentException("Invalid data array type");
			}
			else
			{
				if (t.Equals(typeof(System.Single)))
					o = FloatVal;
                else if (t.Equals(typeof(System.Double)))
					o = DoubleVal;
				else if (t.Equals(typeof(System.DateTime)))
					o = DateVal;
				else if (t.Equals(typeof(System.Int32)))
					o = Int32Val;
				else if (t.Equals(typeof(System.Int64)))
					o = Int64Val;
				else if (t.Equals(typeof(System.Decimal)))
					o = DecimalVal;
				else
					throw new System.ArgumentException("Invalid data type");
			}
			return o;
		}

		/// <summary>
		/// Populate the converter based on a data object
		/// * determines if the data object is singular or array data and  creates the corresponding converter
		/// </summary>
		/// <param name="o">The object with the data value.</param>
		internal void fromObject(object o)
		{
			// Types must match exactly, so a boxed short or an object[] holding doubles is
			// rejected with ArgumentException. A null o is not an Array and reaches GetType, which
			// throws NullReferenceException.
			if (o is System.Array)
			{
				Type t = o.GetType();
				if (t.Equals(typeof(System.Single[])))
					FloatValArray = (Single[])o;
                else if (t.Equals(typeof(System.Double[])))
					DoubleValArray = (Double[])o;
				else if (t.Equals(typeof(System.DateTime[])))
					DateValArray = (DateTime[])o;
				else if (t.Equals(typeof(System.Int32[])))
					Int32ValArray = (Int32[])o;
				else if (t.Equals(typeof(System.Int64[])))
					Int64ValArray = (Int64[])o;
				else if (t.Equals(typeof(System.Decimal[])))
					DecimalValArray = (Decimal[])o;
				else
					throw new System.ArgumentException("Invalid data array type");
			}
			else
			{
				Type t = o.GetType();
				if (t.Equals(typeof(System.Single)))
					FloatVal = (Single)o;
                else if (t.Equals(typeof(System.Double)))
					DoubleVal = (Double)o;
				else if (t.Equals(typeof(System.DateTime)))
					DateVal = (DateTime)o;
				else if (t.Equals(typeof(System.Int32)))
					Int32Val = (Int32)o;
				else if (t.Equals(typeof(System.Int64)))
					Int64Val = (Int64)o;
				else if (t.Equals(typeof(System.Decimal)))
					DecimalVal = (Decimal)o;
				else
					throw new System.ArgumentException("Invalid data type");
			}
		}

		// Accessors to the internal representation and it's default value

		/// <summary>
		/// Gets or sets the default value for the converter.
		/// </summary>
		/// <remarks>This value is used when padding out the value array.</remarks>
		public double DefaultValue
		{
			get { return m_default; }
			set { m_default = value; }
		}

		// Double accessors

		/// <summary>
		/// Gets or sets the Double data value.
		/// </summary>
		public double DoubleVal
		{
			get { return (m_value); }
			set { m_value = value; }
		}

		/// <summary>
		/// Gets or sets the Double data array value.
		/// </summary>
		/// <remarks>
		/// When getting the array, the array returned is at least the length of the
		/// minCount if it was specified when the converter was constructed and it is
		/// padded with the default value.
		/// </remarks>
		public double[] DoubleValArray
		{
			get
			{
				// Padding only happens when minCount is positive and the stored array is missing
				// or shorter. A null array with a positive minCount yields an array made entirely
				// of the default value, while the other typed getters return null in that case.
				if (m_minCount > 0 && (m_valueArray == null || m_valueArray.Length < m_minCount))
				{
					double[] d = (double[])Array.CreateInstance(typeof(double), m_minCount);
					if (m_valueArray != null && m_valueArray.Length > 0)
						m_valueArray.CopyTo(d, 0);
					for (int i = (m_valueArray == null ? 0 : m_valueArray.Length); i < m_minCount; i++)
						d[i] = m_default;
					return d;
				}
				// This returns the stored array itself, not a copy, so changes made by the caller
				// alter the converter's data. The padded path above returns a new array.
				return m_valueArray;
			}
			set
			{
				if (value == null)
					m_valueArray = null;
				else
				{
					int nVals = value.Length;
					double[] d = (double[])Array.CreateInstance(typeof(double), nVals);
					value.CopyTo(d, 0);
					m_valueArray = d;
				}
			}
		}

		// Float accessors

		internal float toFloat(double d) { return _toFloat(d, m_checked, m_throw); }
		internal double fromFloat(float f) { return _fromFloat(f, m_checked, m_throw); }

		/// <summary>
		/// Gets or sets the Float data value.
		/// </summary>
		public float FloatVal
		{
			get { return toFloat(m_value); }
			set { m_value = fromFloat(value); }
		}

		/// <summary>
		/// Gets or sets the Float data array value.
		/// </summary>
		/// <remarks>
		/// When getting the array, the array returned is at least the length of  the
		/// minCount if it was specified when the converter was constructed and it  is
		/// padded with the default value.
		/// </remarks>
		public float[] FloatValArray
		{
			get
			{
				if (m_valueArray == null)
					return null;
				int minCount = m_valueArray.Length;
				int count = minCount;
				if (m_minCount > count)
					count = m_minCount;
				// For example, stored {1, 2} with minCount 4 and default 0 gives {1f, 2f, 0f, 0f}.
				float[] f = (float[])Array.CreateInstance(typeof(float), count);
				int n;
				for (n = 0; n < minCount; n++)
					f[n] = toFloat(m_valueArray[n]);
				if (count > minCount)
				{
					for (n = minCount; n < count; n++)
						f[n] = toFloat(m_default);
				}
				return f;
			}
			set
			{
				if (value == null) { m_valueArray = null; return; }
				int nVals = value.Length;
				double[] d = (double[])Array.CreateInstance(typeof(double), nVals);
				for (int n = 0; n < nVals; n++)
					d[n] = fromFloat(value[n]);
				m_valueArray = d;
			}
		}

		// Int32 accessors

		internal int toInt32(double d) { return _toInt32(d, m_checked, m_throw); }
		internal double fromInt32(int i) { double d = (double)i; return d; }

		/// <summary>
		/// Gets or sets the Int32 data value.
		/// </summary>
		public int Int32Val
		{
			get { return toInt32(m_value); }
			set { m_value = fromInt32(value); }
		}

		/// <summary>
		/// Gets or sets the Int32 data array value.
		/// </summary>
		/// <remarks>
		/// When getting the array, the array returned is at least the length of the minCount if it was
		/// specified when the converter was constructed and it is padded with the default value.
		/// </remarks>
		public int[] Int32ValArray
		{
			get
			{
				if (m_valueArray == null)
					return null;
				int minCount = m_valueArray.Length; // true size
				int count = minCount;
				if (m_minCount > count)
					count = m_minCount;
				int[] i = (int[])Array.CreateInstance(typeof(int), count);
				int n;
				for (n = 0; n < minCount; n++)
					i[n] = toInt32(m_valueArray[n]);
				if (count > minCount)
				{
					for (n = minCount; n < count; n++)
						i[n] = toInt32(m_default);
				}
				return i;
			}
			set
			{
				if (value == null) { m_valueArray = null; return; }
				int nVals = value.Length;
				double[] d = (double[])Array.CreateInstance(typeof(double), nVals);
				for (int n = 0; n < nVals; n++)
					d[n] = fromInt32(value[n]);
				m_valueArray = d;
			}
		}

		// Int accessors

		/// <summary>
		/// Gets or sets the Int data value.
		/// </summary>
		public int IntVal
		{
			// IntVal and IntValArray are aliases for the Int32 accessors.
			get { return Int32Val; }
			set { Int32Val = value; }
		}

		/// <summary>
		/// Gets or sets the Int data array value.
		/// </summary>
		/// <remarks>
		/// When getting the array, the array returned is at least the length of the minCount if it was
		/// specified when the converter was constructed and it is  padded with the default value.
		/// </remarks>
		public int[] IntValArray
		{
			get { return Int32ValArray; }
			set { Int32ValArray = value; }
		}

		// Int64 accessors

		internal long toInt64(double d) { return _toInt64(d, m_checked, m_throw); }
		internal double fromInt64(long i) { double d = (double)i; return d; }

		/// <summary>
		/// Gets or sets the Int64 data value.
		/// </summary>
		public long Int64Val
		{
			get { return toInt64(m_value); }
			// Every typed setter converts to double at once, so values round-trip through double.
			// For example, Int64Val = 9007199254740993 reads back as 9007199254740992.
			set { m_value = fromInt64(value); }
		}

		/// <summary>
		/// Gets or sets the Int64 data array value.
		/// </summary>
		/// <remarks>
		/// When getting the array, the array returned is at least the length of the minCount if it was
		/// specified when the converter was constructed and it is  padded with the default value.
		/// </remarks>
		public long[] Int64ValArray
		{
			get
			{
				if (m_valueArray == null)
					return null;
				// Here count is the stored length and minCount the padded length, the reverse of
				// the names in the other typed getters.
				int minCount = m_valueArray.Length;
				int count = minCount;
				if (m_minCount > minCount)
					minCount = m_minCount;
				long[] i = (long[])Array.CreateInstance(typeof(long), minCount);
				int n;
				for (n = 0; n < count; n++)
					i[n] = toInt64(m_valueArray[n]);
				if (minCount > count)
				{
					for (n = count; n < minCount; n++)
						i[n] = toInt64(m_default);
				}
				return i;
			}
			set
			{
				if (value == null) { m_valueArray = null; return; }
				int nVals = value.Length;
				double[] d = (double[])Array.CreateInstance(typeof(double), nVals);
				for (int n = 0; n < nVals; n++)
					d[n] = fromInt64(value[n]);
				m_valueArray = d;
			}
		}

		// DateTime accessors

		internal DateTime toDateTime(double d) { return _toDateTime(d, m_checked, m_throw); }
		internal double fromDateTime(DateTime dt) { double d = CFDateTime.ToOADate(dt); return d; }

		/// <summary>
		/// Gets or sets the DateTime data value.
		/// </summary>
		public DateTime DateVal
		{
			get { return toDateTime(m_value); }
			set { m_value = fromDateTime(value); }
		}

		/// <summary>
		/// Gets or sets the DateTime data array value.
		/// </summary>
		/// <remarks>
		/// When getting the array, the array returned is at least the length of the minCount if it was
		/// specified when the converter was constructed and it is  padded with the default value.
		/// </remarks>
		public DateTime[] DateValArray
		{
			get
			{
				if (m_valueArray == null)
					return null;
				int minCount = m_valueArray.Length;
				int count = minCount;
				if (m_minCount > count)
					count = m_minCount;
				DateTime[] dt = (DateTime[])Array.CreateInstance(typeof(DateTime), count);
				int n;
				for (n = 0; n < minCount; n++)
					dt[n] = toDateTime(m_valueArray[n]);
				if (count > minCount)
				{
					for (n = minCount; n < count; n++)
						dt[n] = toDateTime(m_default);
				}
				return dt;
			}
			set
			{
				if (value == null) { m_valueArray = null; return; }
				int nVals = value.Length;
				double[] d = (double[])Array.CreateInstance(typeof(double), nVals);
				for (int n = 0; n < nVals; n++)
					d[n] = fromDateTime(value[n]);
				m_valueArray = d;
			}
		}

		// Decimal accessors

		internal Decimal toDecimal(double d) { return _toDecimal(d, m_checked, m_throw); }
		internal double fromDecimal(Decimal dc) { double d = (double)Decimal.ToDouble(dc); return d; }

		/// <summary>
		/// Gets or sets the Decimal data value.
		/// </summary>
		public Decimal DecimalVal
		{
			get { return toDecimal(m_value); }
            set { m_value = fromDecimal(value); }
		}

		/// <summary>
		/// Gets or sets the Decimal data array value.
		/// </summary>
		/// <remarks>
		/// When getting the array, the array returned is at least the length of the minCount if it was
		/// specified when the converter was constructed and it is padded with the default value.
		/// </remarks>
		public Decimal[] DecimalValArray
		{
			get
			{
				if (m_valueArray == null)
					return null;
				int minCount = m_valueArray.Length;
				int count = minCount;
				if (m_minCount > count)
					count = m_minCount;
				Decimal[] dec = (Decimal[])Array.CreateInstance(typeof(Decimal), count);
				int n;
				for (n = 0; n < minCount; n++)
					dec[n] = toDecimal(m_valueArray[n]);
				if (count > minCount)
				{
					for (n = minCount; n < count; n++)
						dec[n] = toDecimal(m_default);
				}
				return dec;
			}
			set
			{
				if (value == null) { m_valueArray = null; return; }
				int nVals = value.Length;
				double[] d = (double[])Array.CreateInstance(typeof(double), nVals);
				for (int n = 0; n < nVals; n++)
					d[n] = fromDecimal(value[n]);
				m_valueArray = d;
			}
		}
	}
}
