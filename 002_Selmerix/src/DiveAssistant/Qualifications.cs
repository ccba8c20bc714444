/*
 * Holds qualifications as a lazily loaded list with lookup by position or by ID, both loading on
 * first use via EnsureLoaded.
 */
using System.Data.SqlServerCe;
using OpenNETCF.Win32;

namespace Selmerix.DiveAssistant
{
	public class Qualifications : LoadableObjectList
	{
		protected int	maxQualificationId = -1;
		
		public Qualifications() 
		{
		}

		public Qualifications(int aDiverID) : base()
		{
			// Replaces the ID of -1 set during base construction with the given diver ID.
			Construct(aDiverID);
		}

		public Qualification getQualification(int i)
		{
			EnsureLoaded();
			return (Qualification) sList[i];
		}
		
		public Qualification getIdQualification(int id)
		{
			EnsureLoaded();
			int i;
			Qualification result = null;
			for(i = 0 ; i < Count ; ++i)
			{
				result = getQualification(i);
				if (result.ID == id) 
				{
					return result;
				}
			}
			return null;
		}	
	}
}
