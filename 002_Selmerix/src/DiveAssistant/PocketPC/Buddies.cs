/*
 * Holds buddies as a lazily loaded list with lookup by position or by ID; each lookup calls
 * EnsureLoaded, so the database load happens on first use.
 */
using System.Data.SqlServerCe;
using OpenNETCF.Win32;
using Selmerix.DiveAssistant.PocketPC;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class Buddies : LoadableObjectList
	{
		protected int	maxBuddyId = -1;

		public Buddies()
		{

		}

		public Buddies(int aDiverID) : base()
		{
			Construct(aDiverID);
		}

		public Buddy getBuddy(int i)
		{
			EnsureLoaded();
			return (Buddy) sList[i];
		}
		
		public Buddy getIDBuddy(int id)
		{
			EnsureLoaded();
			Buddy result = null;
			for(var i = 0 ; i < Count ; ++i)
			{
				result = (Buddy)sList[i];
				if (result.ID == id) 
				{
					return result;
				}
			}
			// Reached when no loaded entry matches, including an empty list.
			return null;
		
		}
	}
}
