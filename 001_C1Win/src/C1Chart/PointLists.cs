/*
 * Splits a point array into runs of usable points, stored as PointD[] entries of this list; a hole
 * is NaN, infinity or the configured hole value. With ExcludeHoles or ZeroHolesEx, all kept points
 * go into one list, and ZeroHolesEx keeps points whose only hole is Y by setting Y to 0. Otherwise
 * each hole ends a run, and ZeroHoles treats Y holes as 0 instead. When indices are kept, a
 * parallel list stores each run's source positions. makeLists appends, so options must be set
 * before it runs.
 */
using System;
using System.Collections;

namespace C1.Win.C1Chart
{
	internal class PointLists : ArrayList
	{
	    /// <summary>
	    /// Setting true creates an empty index list and setting false drops it; entries line up
	    /// with the runs added afterwards.
	    /// </summary>
	    internal bool WithIndex
		{
			get 
			{ 
				return (bool)(m_indices != null);
			}
			set
			{				
				if (value && m_indices == null ) m_indices = new ArrayList();
				if (!value && m_indices != null) m_indices = null;
			}
				
		}
		
				
		private double m_hole = Double.NaN;
		private PointD[] m_refPoints = null;
		private bool m_excludeHoles = false;
		private bool m_zeroHolesEx = false;
		private bool m_zeroHoles = false;
			
		private ArrayList m_indices = null;	
		
		internal bool isHole(double x)
		{
			return (Double.IsNaN(x) || Double.IsInfinity(x) || x == m_hole);
		}

		/// <summary>
		/// Builds no lists; makeLists must be called once options are set.
		/// </summary>
		internal PointLists(double hole,PointD[] points)
		{
			m_hole = hole;
			m_refPoints = points;
		}
		
		internal PointLists(double hole,PointD[]points,bool excludeHoles)
		{
			m_hole = hole;
			m_refPoints = points;
			m_excludeHoles = excludeHoles;
			makeLists();
		}

		internal PointLists(double hole,PointD[]points,bool excludeHoles,bool saveIndices)
		{
			m_hole = hole;
			m_refPoints = points;
			m_excludeHoles = excludeHoles;
			
			if (saveIndices)
				m_indices = new ArrayList();
			else
				m_indices = null;

			makeLists();
		}
		
		/// <summary>
		/// ArrayList.IndexOf compares arrays by reference, so pa must be a run array taken from
		/// this list, and indices must have been kept.
		/// </summary>
		internal int[] getDataIndices(PointD[] pa)
		{
			int ii = this.IndexOf(pa);
			return (int[])m_indices[ii];
		}
		
		/// <summary>
		/// offset is a position within the run; the result is that point's position in the source
		/// array.
		/// </summary>
		internal int getDataIndex(PointD[] pa,int offset)
		{
			int[] a = getDataIndices(pa);
			return a[offset];
		}
		/// <summary>
		/// Copies pts[ista] up to, but not including, pts[iend]; ista 2 and iend 5 copy indices 2,
		/// 3 and 4.
		/// </summary>
		internal void _addPList(int ista,int iend, PointD[] pts)
		{
			int n = iend - ista;
			PointD[] pa = new PointD[n];
			
			if (WithIndex)
			{
				int[] ia = new int[n];
				for (int i = 0; i < n; i++)
				{
					ia[i] = ista + i;
					pa[i] = pts[ista + i];

					if (m_zeroHoles && isHole(pa[i].Y))
						pa[i].Y = 0.0;
				}
				m_indices.Add(ia);
			}
			else
			{
				for (int i = 0; i < n; i++)
				{
					pa[i] = pts[ista + i];
					if (m_zeroHoles && isHole(pa[i].Y))
						pa[i].Y = 0.0;
				}
			}
			Add(pa);
		}
	
		internal void makeLists()
		{

			PointD[] refpts = m_refPoints;		//unspiked points
			int n = refpts.Length;
			int ista = 0;
			if (n == 0) return;

			int i;
			if (m_excludeHoles || m_zeroHolesEx)
			{
				// Survivors are counted first so the single array has exactly the right size.
				int size = n;
				for (i = 0; i < n; i++)
				{
					if (isHole(refpts[i].X) || (!m_zeroHolesEx && isHole(refpts[i].Y)))
						size--;
				}
				int j = 0;
				PointD[] pa = new PointD[size];
				if (WithIndex )
				{
					int[] ia = new int[size];
					for (i = 0; i < n; i++)
					{
						if (!isHole(refpts[i].X))
							if (m_zeroHolesEx || !isHole(refpts[i].Y))
							{
								ia[j] = i;			// save xs index
								pa[j] = refpts[i];	// and xs point
								if(m_zeroHolesEx && isHole(pa[j].Y))
									pa[j].Y = 0;
								j++;
							}
					}
					m_indices.Add(ia);
				}
				else
				{
					for (i = 0; i < n; i++)
					{
						if (!isHole(refpts[i].X))
							if (m_zeroHolesEx || !isHole(refpts[i].Y))
							{
								pa[j] = refpts[i];	// and xs point
								if(m_zeroHolesEx && isHole(pa[j].Y))
									pa[j].Y = 0;
								j++;
							}
					}
				}
				Add(pa);
				return;
			}
			
			// For 5 points with a hole at index 2, this yields runs [0,1] and [3,4]. Leading or
			// consecutive holes only move ista forward, so no empty runs are added.
			for (i = 0; i < n; i++)
			{
				if (isHole(refpts[i].X) ||(isHole(refpts[i].Y) && !m_zeroHoles))
				{
					if (i <= ista)
						ista++;
					else if (i > ista)
					{
						_addPList(ista,i,refpts);
						ista = i + 1;
					}
				}
			}
			// After the loop i equals n; any trailing run that did not end at a hole is added
			// here.
			if (i > ista && ista < n)			// catch final bunch of values if we can
			{
				_addPList(ista,i,refpts);
			}
		}
		// *** Indexers ***
		public PointD[] this[int index]
		{
			get { return (PointD[])base[index]; }
		}
		// *** Properties ***
		internal bool ExcludeHoles
		{
			get { return m_excludeHoles; }
			set { m_excludeHoles = value; }
		}
		internal bool ZeroHoles
		{
			get { return m_zeroHoles; }
			set { m_zeroHoles = value; }
		}
		internal bool ZeroHolesEx
		{
			get { return m_zeroHolesEx; }
			set { m_zeroHolesEx = value; }
		}
		internal double Hole
		{
			get { return m_hole; }
			set { m_hole = value; }
		}
	}
}
