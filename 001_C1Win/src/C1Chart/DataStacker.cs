/*
 * Holds one series' points for stacking, built through an interPolater that sorts them by X and
 * may turn off cubic smoothing. The points are fetched lazily and can be reversed in place.
 * SavePoints snapshots them, together with their cubic and discontinuous flags, for use as the
 * previous layer.
 */
namespace C1.Win.C1Chart
{
	internal partial class DataStacker
	{
		private interPolater m_baseVals = null;
		private PointD[] m_points = null;
		private PointD[] m_previousPoints = null;
		private bool[] m_newFlags = null;

		private bool m_cubic = false;
		private bool m_extraLo = false;
		private bool m_extraHi = false;
		private bool m_discontinuous = false;

		private bool m_prevDiscontinuous = false;
		private bool m_prevCubic = false;

		public DataStacker(){}

		public DataStacker(PointD[] pf,bool cubic)
		{
			m_baseVals = new interPolater(pf,cubic);
			// Read from the interpolater after its checks, so cubic can come back false even when
			// it was requested.
			m_discontinuous = m_baseVals.isDiscontinuous;
			m_cubic = m_baseVals.isCubic;
		}

		public PointD[] PointDs
		{
			get 
			{
				if (m_points == null)
				{
					m_points = m_baseVals.getPointDs();
				}
				return m_points; 
			}
		}
		public PointD[] PreviousPointDs
		{
			get { return m_previousPoints; }
		}
		public bool PreviousDiscontinuous
		{
			get { return m_prevDiscontinuous; }
		}
		public bool PreviousCubic
		{
			get { return m_prevCubic; }
		}
		/// <summary>
		/// Built on first call as all true, one flag per point; it stays null when there are no
		/// points. Until then, getNewFlag answers true for any index.
		/// </summary>
		public bool[] getNewPntFlags()
		{
			if (m_newFlags == null)
			{
				PointD[] Points = PointDs;
				if (Points != null)
				{
					int n = Points.Length;
					m_newFlags = new bool[n];
					for (int ii = 0; ii < n; ii++) m_newFlags[ii] = true;
				}
			}
			return m_newFlags;
		}
		public bool getNewFlag (int index)
		{
			if (m_newFlags == null) return true;
			return m_newFlags[index];
		}
		public bool Discontinuous
		{
			get { return m_discontinuous; }
		}
		
		/// <summary>
		/// Swaps pairs from both ends, leaving the middle element of an odd-length array in place.
		/// It works on m_points directly, so PointDs must have been read first.
		/// </summary>
		public void ReversePointOrder ()
		{
			int n = m_points.Length;
			for (int ib = 0, ie = n - 1; ie > ib; ib++,ie--)
			{
				PointD pt = m_points[ib];
				m_points[ib] = m_points[ie];
				m_points[ie] = pt;
			}
		}

		public void SavePoints()
		{
			// Clone makes a new array, so later reordering of m_points leaves the order of the
			// snapshot unchanged.
			m_previousPoints = (PointD[])m_points.Clone();
			m_prevCubic = m_cubic;
			m_prevDiscontinuous = m_discontinuous;
		}
	}
}
