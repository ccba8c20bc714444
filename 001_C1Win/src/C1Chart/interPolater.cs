/*
 * Evaluates Y at any X from a set of base points, either along straight segments or along a
 * natural cubic spline. init copies the points into cPointD, sorts them by X, and marks the data
 * discontinuous when the X values are not strictly monotonic, which forces linear mode. YofX
 * chooses the path. Both paths share a segment cursor, m_lo, that only moves forward, so X values
 * should be non-decreasing between calls to Restart or Reset. The spline's second derivatives are
 * cached in m_ypp until Reset.
 */
using System;

namespace C1.Win.C1Chart
{
	internal class interPolater
	{
		internal cPointD[]	m_baseVal = null;
		internal bool		m_cubic = false;
		internal bool		m_discontinuous = false;
		internal bool       m_extrapolate = false;
		internal double[]	m_ypp = null;
		/// <summary>
		/// Start index of the segment found by the last lookup; -1 means search from the first
		/// point.
		/// </summary>
		private int			m_lo = -1;

		internal interPolater (PointD[] baseVals)
		{
			init(baseVals); 
		}
		internal interPolater (PointD[] baseVals,bool cubic)
		{
			m_cubic = cubic; 
			init(baseVals); 
		}
		internal interPolater (PointD[] baseVals,bool cubic,bool extrapolate)
		{
			m_cubic = cubic; 
			init(baseVals); 
			m_extrapolate = extrapolate;
		}
			
		internal bool isCubic
		{
			get { return m_cubic; }
		}
		internal bool isDiscontinuous
		{
			get { return m_discontinuous; }
		}
		internal double[] getXValues ()
		{
			int n = m_baseVal.Length;
			double[] xVals = new double[n];
			for (int ii = 0; ii < n; ++ii) xVals[ii] = m_baseVal[ii].X;
			return xVals;
		}
		internal PointD[] getPointDs()
		{	
			int n = m_baseVal.Length;
			PointD[] pa = new PointD[n];
			for (int ii = 0; ii < n; ++ii) pa[ii] = m_baseVal[ii].getPointDData();
			return pa;
		}
		/// <summary>
		/// Rewinds the cursor but keeps the cached spline; Reset also drops it, so it is rebuilt on
		/// the next cubic lookup.
		/// </summary>
		internal void Restart ()
		{
			m_lo = -1;
		}
		internal void Reset ()
		{
			m_lo = -1; m_ypp = null;
		}
		private void getSlopeIntercept(cPointD p0,cPointD p1,out double m,out double b)
		{
			m = (p1.Y - p0.Y) / (p1.X - p0.X);
			b = p0.Y - (m * p0.X);
		}
	
		/// <summary>
		/// Returns 0 for fewer than two points. Below the first X it returns 0 unless extrapolating
		/// along the first segment, and in that case m_lo stays -1. Otherwise the cursor advances
		/// to the last point with X &lt;= x. For points (0,0),(10,20) and x=4, the slope is 2 and
		/// the intercept 0, giving 8.
		/// </summary>
		private double getLinearYofX (double x)
		{	
			if (m_baseVal.Length > 0)
			{
				int num = m_baseVal.Length;
				if (num < 2) return 0.0;
				double m = 1.0;  
				double b = 0.0; 	// slope & intercept  
				double ash;
				if (m_lo == -1)				// need to find segment
				{
					if (x <= m_baseVal[0].X)
					{
						if (x == m_baseVal[0].X)
						{
							m_lo = 0;
							return m_baseVal[0].Y;
						}
						if (!m_extrapolate) return 0.0;
						getSlopeIntercept(m_baseVal[0],m_baseVal[1],out m,out b);
					}
					else
						m_lo = 0;
				}
				if (m_lo >= 0) 
				{
					while (m_lo < num - 1 && m_baseVal[m_lo + 1].X <= x) 
					{
						if (x == m_baseVal[m_lo + 1].X  && m_lo < num - 3 && x == m_baseVal[m_lo + 1].X)
						{
							m_lo = m_lo + 1;
							ash = (m_baseVal[m_lo].Y);
							return ash;
						}
						m_lo = m_lo + 1;	// advance to segment containing x
					}
					if (x == m_baseVal[m_lo].X)
					{
						ash = (m_baseVal[m_lo].Y);
						return ash;
					}
					int iseg = m_lo;
					// A cursor on the last point means x lies past the data, so only extrapolation
					// along the final segment yields a value.
					if (iseg >= num-1)
					{
						if (!m_extrapolate) return 0.0;
						iseg = num - 2;
					}
					getSlopeIntercept(m_baseVal[iseg],m_baseVal[iseg + 1],out m,out b);
				}
				ash = (m * x) + b;
				return ash; 	
			}
			return 0;
		}
		/// <summary>
		/// Three or fewer points fall back to linear; m_ypp then stays null. Otherwise the first
		/// call solves for second derivatives that are zero at both ends. Points below the first X,
		/// in the last segment or beyond it are also evaluated linearly.
		/// </summary>
		private double getCubicYofX(double x)
		{
			int i = 0;
			if (m_ypp == null && m_baseVal.Length > 0)
			{
				int n = m_baseVal.Length;
				if (n <= 3)   // do straight lines for three points or less
					return getLinearYofX(x);
				else
				{
					double[] u = new double[n-1];
					double[] ypp = new double[n];

					cPointD[] pa;
					pa = m_baseVal;
					u[0] = 0.0;
					ypp[0] = 0.0;
					ypp[n-1] = 0.0;
					// Forward sweep: ypp[i] temporarily holds the elimination factor and u[i] the
					// reduced right-hand side.
					for (i = 1; i < n - 1; i++)
					{
						double h = (pa[i].X - pa[i - 1].X);
						double hp = (pa[i].Y - pa[i - 1].Y);
						double hn = (pa[i + 1].X - pa[i].X);
						double hpn = (pa[i + 1].Y - pa[i].Y);
						double hns = hn + h;
						double r = h / hns;
						double d = (r * ypp[i - 1] + 2.0);
						ypp[i] = (r - 1.0) / d;
						u[i] = (6.0 * ((hpn / hn) - (hp / h)) / hns - (r * u[i - 1])) / d;
					}
					// Back-substitution; ypp[n-1] stays 0, and ypp[0] ends as 0 because u[0] and
					// ypp[0] start at 0.
					for (i = n - 2; i >= 0; i--)
						ypp[i] = ypp[i] * ypp[i + 1] + u[i];
					m_ypp = ypp;
					pa = null; 
					ypp = null;
				}
			}
			if (m_ypp != null)
			{
				if (m_lo == -1)				// need to find segment
				{
					if (x < m_baseVal[0].X) { return getLinearYofX(x); }	// Use linear for end points
					m_lo = 0;
				}
				int num = m_baseVal.Length;
				while (m_lo < num - 1 && m_baseVal[m_lo + 1].X <= x) m_lo++;
				if (m_lo >= num - 2) return( getLinearYofX(x) );			// use linear for end

				int iLo = m_lo;				// low point of segment
				int iHi = m_lo + 1;			// hi point of segment

				// At x equal to the low X, a=1 and b=0, so y equals the low Y and the cubic term
				// vanishes; the same holds at the high end.
				double h = m_baseVal[iHi].X - m_baseVal[iLo].X;
				double a = (m_baseVal[iHi].X - x) / h;
				double b = (x - m_baseVal[iLo].X) / h;
				double y = a * m_baseVal[iLo].Y + b * m_baseVal[iHi].Y +
					((a*a*a - a) * m_ypp[iLo] + (b*b*b - b)*m_ypp[iHi]) * (h*h)/6.0;
				return y;
			}
			return 0;
		}
		public double YofX (double x)
		{
			double y;
			if (m_cubic)
			{
				y = getCubicYofX(x);
			}
			else
			{
				y = getLinearYofX(x);
			}
			return y;
		} 
		/// <summary>
		/// Discontinuous means at most one point, equal first two X values, or X that repeats or
		/// changes direction. For X values 1,2,2,3 the check breaks at i=2. Strictly decreasing X
		/// counts as continuous, and sorting then reverses it.
		/// </summary>
		internal void init(PointD[] baseVals)
		{
			int num = baseVals.Length;
			int i = 0;
			m_baseVal = new cPointD[num];
			m_discontinuous = (num <= 1) || (baseVals[0].X == baseVals[1].X);
			if (!m_discontinuous)
			{
				// Test for monotonically increasing or decreasing
				i = 2;
				if (baseVals[0].X < baseVals[1].X)
				{
					for (i = 2; i < num; i++)
					{
						if (baseVals[i-1].X >= baseVals[i].X) break;
					}
				}
				else
				{
					for (i = 2; i < num; i++)
					{
						if (baseVals[i-1].X <= baseVals[i].X) break;
					}
				}
				m_discontinuous = !(i == num);
			}

			// The spline needs strictly monotonic X, so discontinuous data always uses linear
			// mode.
			if (m_cubic && m_discontinuous) m_cubic = false;
			// Cubic points all get index 0 while linear points keep their input position; this
			// decides how ties on equal X sort.
			if (m_cubic)
			{
				for (i = 0; i < num; i++)
				{
					m_baseVal[i] = new cPointD(baseVals[i]);
				}
			}
			else
			{
				for (i = 0; i < num; i++)
				{
					m_baseVal[i] = new cPointD(baseVals[i],i);
				}
			}
			Array.Sort(m_baseVal);
		}
		/// <summary>
		/// Orders by X. On equal X it compares Y when the indices match, otherwise the input index,
		/// so duplicate X values keep their input order in linear mode. For example, (5,9) at index
		/// 1 stays before (5,3) at index 4.
		/// </summary>
		internal class cPointD : IComparable
		{
			public double X = 0;
			public double Y = 0;
			private int index = 0;

			public		cPointD (double x,double y)			{ X = x; Y = y; }
			public		cPointD (double x,double y,int ind) { X = x; Y = y; index = ind; }
			public		cPointD (PointD pd)					{ X = pd.X; Y = pd.Y; }
			public		cPointD (PointD pd,int ind)			{ X = pd.X; Y = pd.Y; index = ind; }
			public int CompareTo (Object o)
			{
				int ret = 0;
				cPointD p1 = (cPointD)o;
				if (X < p1.X)
					ret = -1;
				else if (X > p1.X)
					ret = 1;
				else if (index == p1.index) // to preserve originals order in case of same xs, first try Ys
				{
					if (Y < p1.Y)
						ret = -1;
					else if (Y > p1.Y)
						ret = 1;
				}
				else if (index < p1.index)	// if not Y then index
					ret = -1;
				else if (index > p1.index)
					ret = 1;
				return ret;
			}
			public PointD getPointDData() { return new PointD(X,Y); }
		}
	}
}
