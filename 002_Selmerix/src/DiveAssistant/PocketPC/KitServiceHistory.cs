namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A service of a piece of dive kit.
	/// </summary>
	public class KitServiceHistory : LoadableObject
	{
		public KitServiceHistory()
		{
		}
	}
}
