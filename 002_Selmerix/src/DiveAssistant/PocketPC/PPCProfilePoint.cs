namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A point of a dive profile.
	/// </summary>
	public class PPCProfilePoint
	{
		public PPCProfilePoint()
		{
		}
	}
}
