/*
 * Stores the values of one series in up to five parallel double arrays (X, Y and Y1 to Y3), with a
 * recorded Type for each, read and written through _arrayIndexEnum. Reading past the end of an
 * array, or from a null one, yields the hole value; writing past the end grows the array and pads
 * it with holes. How many Y arrays make up a point depends on the group's chart type: two for HiLo
 * and Bubble, four for HiLoOpenClose and Candle, and one otherwise. The point accessors convert
 * these arrays to and from PointD and PointF arrays.
 */
using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// The values of one series: X, Y and Y1..Y3 as doubles, with the type each was given in.
	/// </summary>
	internal class ChartPointData
	{
		internal enum _arrayIndexEnum
		{
			X, Y, Y1, Y2, Y3, PointData
		}

		private ChartDataSeries m_parent;
		internal double[] X = null;
		internal double[] Y = null;
		internal double[] Y1 = null;
		internal double[] Y2 = null;
		internal double[] Y3 = null;
		/// <summary>
		/// One slot each for X, Y, Y1, Y2 and Y3; PointData shares slot 0 with X through index().
		/// </summary>
		private Type[] m_types = new Type[] { typeof(double), typeof(double), typeof(double), typeof(double), typeof(double) };

		internal ChartPointData(ChartDataSeries parent)
		{
			m_parent = parent;
		}

		private double hole
		{
			// Without owning ChartData the hole is NaN, which IsHole also treats as a hole.
			get { return m_parent._parent == null ? double.NaN : m_parent._parent.Hole; }
		}

		private ChartGroup group
		{
			get { return m_parent._group; }
		}

		private int index(_arrayIndexEnum ai)
		{
			return ai == _arrayIndexEnum.PointData ? 0 : (int)ai;
		}

		// how many of Y, Y1, Y2, Y3 make up the value range of a point
		internal int _seriesCountMinMax
		{
			get
			{
				if (group != null)
				{
					switch (group.ChartType)
					{
						case Chart2DTypeEnum.HiLo:
							return 2;
						case Chart2DTypeEnum.HiLoOpenClose:
						case Chart2DTypeEnum.Candle:
							return 4;
					}
				}
				return 1;
			}
		}

		// how many of Y, Y1, Y2, Y3 a point holds
		private int extendedCount
		{
			get
			{
				if (group != null && group.ChartType == Chart2DTypeEnum.Bubble)
					return 2;
				return _seriesCountMinMax;
			}
		}

		internal int Count
		{
			get
			{
				int nx = X == null ? 0 : X.Length;
				int ny = Y == null ? 0 : Y.Length;
				// For example, X of length 3 and Y of length 5 give 5, and the missing X values
				// read as holes.
				return Math.Max(nx, ny);
			}
		}

		#region indexed arrays
		internal double[] _getIndexedArray(_arrayIndexEnum ai)
		{
			switch (ai)
			{
				case _arrayIndexEnum.Y: return Y;
				case _arrayIndexEnum.Y1: return Y1;
				case _arrayIndexEnum.Y2: return Y2;
				case _arrayIndexEnum.Y3: return Y3;
			}
			// X and PointData both fall through to X.
			return X;
		}

		internal void _setIndexedArray(_arrayIndexEnum ai, double[] vals)
		{
			switch (ai)
			{
				case _arrayIndexEnum.Y: Y = vals; break;
				case _arrayIndexEnum.Y1: Y1 = vals; break;
				case _arrayIndexEnum.Y2: Y2 = vals; break;
				case _arrayIndexEnum.Y3: Y3 = vals; break;
				default: X = vals; break;
			}
		}

		internal int _getIndexedArrayLength(_arrayIndexEnum ai)
		{
			double[] a = _getIndexedArray(ai);
			return a == null ? 0 : a.Length;
		}

		internal void _setIndexedArrayLength(_arrayIndexEnum ai, int len)
		{
			double[] a = _getIndexedArray(ai);
			double[] b = new double[len];
			for (int i = 0; i < len; i++)
				b[i] = (a != null && i < a.Length) ? a[i] : hole;
			_setIndexedArray(ai, b);
		}

		internal Type _getIndexedDataType(_arrayIndexEnum ai)
		{
			return m_types[index(ai)];
		}

		internal void _setIndexedDataType(_arrayIndexEnum ai, Type t)
		{
			m_types[index(ai)] = t == null ? typeof(double) : t;
		}

		internal void getArrayElementValue(_arrayIndexEnum ai, int i, ref double val)
		{
			double[] a = _getIndexedArray(ai);
			// A negative or out-of-range index, or a null array, gives the hole instead of
			// throwing.
			val = (a != null && i >= 0 && i < a.Length) ? a[i] : hole;
		}

		internal void setArrayElementValue(_arrayIndexEnum ai, int i, double val)
		{
			// Grows the array to exactly i + 1 elements. For example, writing index 5 into a
			// length-2 array leaves indices 2 to 4 as holes.
			if (_getIndexedArrayLength(ai) <= i)
				_setIndexedArrayLength(ai, i + 1);
			_getIndexedArray(ai)[i] = val;
		}
		#endregion

		#region points
		internal PointD getPoint(int i)
		{
			double x = 0, y = 0;
			getArrayElementValue(_arrayIndexEnum.X, i, ref x);
			getArrayElementValue(_arrayIndexEnum.Y, i, ref y);
			return new PointD(x, y);
		}

		internal void setPoint(PointD p, int i)
		{
			setArrayElementValue(_arrayIndexEnum.X, i, p.X);
			setArrayElementValue(_arrayIndexEnum.Y, i, p.Y);
		}

		internal PointD[] getPointDData()
		{
			int n = Count;
			PointD[] pts = new PointD[n];
			for (int i = 0; i < n; i++)
				pts[i] = getPoint(i);
			return pts;
		}

		internal void setPointDData(PointD[] pts)
		{
			if (pts == null)
			{
				X = null;
				Y = null;
				return;
			}
			X = new double[pts.Length];
			Y = new double[pts.Length];
			for (int i = 0; i < pts.Length; i++)
			{
				X[i] = pts[i].X;
				Y[i] = pts[i].Y;
			}
		}

		internal PointF[] getPointFData()
		{
			PointD[] pd = getPointDData();
			PointF[] pf = new PointF[pd.Length];
			for (int i = 0; i < pd.Length; i++)
				pf[i] = new PointF(C1ChartDataConverter._toFloat(pd[i].X, true, false), C1ChartDataConverter._toFloat(pd[i].Y, true, false));
			return pf;
		}

		internal void setPointFData(PointF[] pts)
		{
			if (pts == null)
			{
				setPointDData(null);
				return;
			}
			PointD[] pd = new PointD[pts.Length];
			for (int i = 0; i < pts.Length; i++)
				pd[i] = new PointD(C1ChartDataConverter._fromFloat(pts[i].X, true, false), C1ChartDataConverter._fromFloat(pts[i].Y, true, false));
			setPointDData(pd);
		}

		internal PointD[] getXSortedPoints()
		{
			PointD[] pts = getPointDData();
			double[] keys = new double[pts.Length];
			for (int i = 0; i < pts.Length; i++)
				keys[i] = pts[i].X;
			// Sorts the points by their X keys; Array.Sort is not stable, so points with equal X
			// may come out in any order.
			Array.Sort(keys, pts);
			return pts;
		}

		// X and the Y values of point i
		internal double[] this[int i]
		{
			get
			{
				// Casting k to _arrayIndexEnum yields X, then Y, Y1, and so on. A candle point
				// gives five values (X, Y, Y1, Y2, Y3), and a bubble point gives three (X, Y, Y1).
				int n = extendedCount;
				double[] vals = new double[n + 1];
				for (int k = 0; k <= n; k++)
					getArrayElementValue((_arrayIndexEnum)k, i, ref vals[k]);
				return vals;
			}
		}

		// rows X, Y, ... of every point
		internal double[,] getDoubleData()
		{
			int n = extendedCount, cnt = Count;
			// Row k holds array k and column i holds point i; short arrays are padded with the
			// hole.
			double[,] d = new double[n + 1, cnt];
			for (int k = 0; k <= n; k++)
				for (int i = 0; i < cnt; i++)
					getArrayElementValue((_arrayIndexEnum)k, i, ref d[k, i]);
			return d;
		}
		#endregion

		#region min and max
		internal double _maxVal(double[] vals)
		{
			// NaN seeds the search and is returned when the array is null or every value is a
			// hole.
			double m = double.NaN;
			if (vals != null)
				foreach (double v in vals)
					if (!m_parent.IsHole(v) && (double.IsNaN(m) || v > m))
						m = v;
			return m;
		}

		internal double _minVal(double[] vals)
		{
			double m = double.NaN;
			if (vals != null)
				foreach (double v in vals)
					if (!m_parent.IsHole(v) && (double.IsNaN(m) || v < m))
						m = v;
			return m;
		}
		#endregion
	}
}
