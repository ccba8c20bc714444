namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The tanks of a dive.
	/// </summary>
	public class Tanks : LoadableObjectList
	{
		public Tanks()
		{
		}

		public Tank getTank(int i)
		{
			EnsureLoaded();
			return (Tank)sList[i];
		}
	}
}
