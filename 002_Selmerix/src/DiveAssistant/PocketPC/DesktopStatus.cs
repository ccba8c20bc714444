namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The values the desktop writes to "Desktop Status" during a sync, in the order of the progress bar.
	/// </summary>
	public class DesktopStatus
	{
		public const int Cancelled = -2;
		public const int Failed = -1;
		public const int Waiting = 0;
		public const int Transferring1 = 1;
		public const int Transferring2 = 2;
		public const int Processing = 3;
		public const int Processing2 = 4;
	}
}
