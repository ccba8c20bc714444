/*
 * Holds a tank's size, start and end pressures and the O2, N2 and He values, all as strings, plus
 * a last-updated time, on top of LoadableObject. Each getter calls EnsureLoaded before it returns
 * its field, and each setter sets isDirty before it stores the value.
 */
using System;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A tank (gas mix) used on a dive.
	/// </summary>
	public class Tank : LoadableObject
	{
		/// <summary>
		/// The fields are protected, so derived code can write them directly without setting
		/// isDirty.
		/// </summary>
		protected string m_Size;
		protected string m_PressureStart;
		protected string m_PressureEnd;
		protected string m_O2;
		protected string m_N2;
		protected string m_He;
		protected DateTime m_LastUpdated;

		public Tank()
		{
		}

		public string Size
		{
			get { EnsureLoaded(); return m_Size; }
			// isDirty is set even when the new value equals the old one. The setter does not call
			// EnsureLoaded.
			set { isDirty = true; m_Size = value; }
		}

		public string PressureStart
		{
			get { EnsureLoaded(); return m_PressureStart; }
			set { isDirty = true; m_PressureStart = value; }
		}

		public string PressureEnd
		{
			get { EnsureLoaded(); return m_PressureEnd; }
			set { isDirty = true; m_PressureEnd = value; }
		}

		public string O2
		{
			get { EnsureLoaded(); return m_O2; }
			set { isDirty = true; m_O2 = value; }
		}

		public string N2
		{
			get { EnsureLoaded(); return m_N2; }
			set { isDirty = true; m_N2 = value; }
		}

		public string He
		{
			get { EnsureLoaded(); return m_He; }
			set { isDirty = true; m_He = value; }
		}

		public DateTime LastUpdated
		{
			get { EnsureLoaded(); return m_LastUpdated; }
			set { isDirty = true; m_LastUpdated = value; }
		}
	}
}
