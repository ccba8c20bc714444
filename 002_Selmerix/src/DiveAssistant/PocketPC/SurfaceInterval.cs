namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Time between two dives.
	/// </summary>
	public class SurfaceInterval
	{
		public int Days;
		public int Hours;
		public int Minutes;

		public SurfaceInterval()
		{
		}
	}
}
