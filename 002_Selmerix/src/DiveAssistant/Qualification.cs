namespace Selmerix.DiveAssistant
{
	/// <summary>
	/// A qualification of a diver.
	/// </summary>
	public class Qualification : LoadableObject
	{
		public Qualification()
		{
		}
	}
}
