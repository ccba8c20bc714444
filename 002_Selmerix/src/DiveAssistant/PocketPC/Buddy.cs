/*
 * Holds a buddy's first and last names; each getter calls EnsureLoaded before returning its field,
 * and each setter sets isDirty.
 */
namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A dive buddy.
	/// </summary>
	public class Buddy : LoadableObject
	{
		protected string m_FirstName;
		protected string m_LastName;

		public Buddy()
		{
		}

		public string firstName
		{
			get { EnsureLoaded(); return m_FirstName; }
			set { isDirty = true; m_FirstName = value; }
		}

		public string lastName
		{
			get { EnsureLoaded(); return m_LastName; }
			set { isDirty = true; m_LastName = value; }
		}
	}
}
