/*
 * Holds a signature string and its last-update time as a loadable object keyed by the base ID;
 * every getter calls EnsureLoaded first and every setter marks the object dirty.
 */
using System;
using System.Data.SqlServerCe;
using Selmerix.DiveTables.PocketPC;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class Signature : LoadableObject
	{
		protected string m_Signature;
		protected DateTime m_LastUpdated;

		public Signature()
		{

		}
	
		public Signature(int anID)
		{
			this.Construct(anID);
		}

		public int Id
		{
			get { EnsureLoaded();return ID; }
			set { isDirty = true; ID = value;}
		}

		public string Sig
		{
			get { EnsureLoaded();return m_Signature; }
			set { isDirty = true; m_Signature = value; }
		}

		public DateTime LastUpdated
		{
			get { EnsureLoaded();return m_LastUpdated; }
			set { isDirty = true; m_LastUpdated = value; }
		}
	}

}
