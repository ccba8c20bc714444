using System;
using System.Collections;

namespace C1.Win.C1Chart
{
	internal partial class DataStacker
	{
		/// <summary>
		/// Stacks a series on the totals of the series stacked before it. The result has the X values of
		/// both; the points taken only from the earlier series are flagged as not new.
		/// </summary>
		public void StacksPoints(PointD[] pts, bool cubic)
		{
			if (m_points != null)
				SavePoints();
			m_cubic = cubic;
			int n = pts.Length;
			PointD[] stacked;
			bool[] flags;
			if (m_baseVals == null || m_points == null)
			{
				stacked = (PointD[])pts.Clone();
				flags = new bool[n];
				for (int i = 0; i < n; i++)
					flags[i] = true;
			}
			else
			{
				ArrayList xs = new ArrayList();
				Hashtable own = new Hashtable();
				for (int i = 0; i < n; i++)
				{
					if (!own.ContainsKey(pts[i].X))
						xs.Add(pts[i].X);
					own[pts[i].X] = pts[i].Y;
				}
				foreach (PointD p in m_points)
				{
					if (!own.ContainsKey(p.X) && !xs.Contains(p.X))
						xs.Add(p.X);
				}
				xs.Sort();
				interPolater ownVals = new interPolater(pts, cubic);
				stacked = new PointD[xs.Count];
				flags = new bool[xs.Count];
				for (int i = 0; i < xs.Count; i++)
				{
					double x = (double)xs[i];
					m_baseVals.Restart();
					ownVals.Restart();
					double y = m_baseVals.YofX(x);
					flags[i] = own.ContainsKey(x);
					y += flags[i] ? (double)own[x] : ownVals.YofX(x);
					stacked[i] = new PointD(x, y);
				}
			}
			m_points = stacked;
			m_newFlags = flags;
			m_baseVals = new interPolater(stacked, cubic);
			m_discontinuous = m_baseVals.isDiscontinuous;
		}
	}
}
