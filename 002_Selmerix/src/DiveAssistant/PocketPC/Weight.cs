namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A weighting of a diver.
	/// </summary>
	public class Weight : LoadableObject
	{
		public Weight()
		{
		}
	}
}
