namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The dives of a diver.
	/// </summary>
	public class PPCDives : Dives
	{
		public PPCDives(int diverID) : base(diverID)
		{
		}

		public PPCDive getDive(int i)
		{
			return getDiveFromID(GetDiveDetail(i).ID);
		}
	}
}
