namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A point of a dive profile: the depth at a time (minutes into the dive).
	/// </summary>
	public class PPCProfilePoint
	{
		public int Time;
		public double Depth;

		public PPCProfilePoint()
		{
		}

		public PPCProfilePoint(int aTime, double aDepth)
		{
			Time = aTime;
			Depth = aDepth;
		}
	}
}
