namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The summary of a dive shown in the dive log.
	/// </summary>
	public class DiveDetail : Dive
	{
		public DiveDetail()
		{
		}

		/// <summary>
		/// Copies the summary fields again after the dive was edited
		/// </summary>
		public void Repopulate(PPCDive dive)
		{
			// Only the fields below are copied. Any other member keeps its earlier value, so a
			// field added to the summary must be added here.
			Depth = dive.Depth;
			DiveDate = dive.DiveDate;
			DiveNo = dive.DiveNo;
			Location = dive.Location;
			Site = dive.Site;
			SurfaceIntervalHours = dive.SurfaceIntervalHours;
			SurfaceIntervalMinutes = dive.SurfaceIntervalMinutes;
			TimeBottomHours = dive.TimeBottomHours;
			TimeBottomMinutes = dive.TimeBottomMinutes;
			TimeInHours = dive.TimeInHours;
			TimeInMinutes = dive.TimeInMinutes;
			TimeOutHours = dive.TimeOutHours;
			TimeOutMinutes = dive.TimeOutMinutes;
			Unit = dive.Unit;
			DiveBuddy = dive.DiveBuddy;
			ConditionsBoat = dive.ConditionsBoat;
			ConditionsCurrent = dive.ConditionsCurrent;
			ConditionsFresh = dive.ConditionsFresh;
			ConditionsSalt = dive.ConditionsSalt;
			ConditionsShore = dive.ConditionsShore;
			ConditionsSurf = dive.ConditionsSurf;
			ConditionsSurge = dive.ConditionsSurge;
			ConditionsWaves = dive.ConditionsWaves;
		}
	}
}
