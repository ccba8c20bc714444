/*
 * Holds, as static state, the lists, forms and settings that the Pocket PC program shares. It
 * works out the program's folder and version from the running assembly. It also keeps the last
 * synchronisation time in the registry through PPCRegistry and loads embedded bitmaps.
 */
using System;
using System.Drawing;
using System.Reflection;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The program's shared lists and settings.
	/// </summary>
	public static class Program
	{
		public static PPCDivers DiverList;
		public static PPCDives DiveList;
		public static PPCLocations LocationList;
		public static PPCBuddies BuddyList;
		public static PPCOperators OperatorList;
		public static DiveOrganisations DiveOrganisationList;
		public static DiveTables Tables;
		public static DiveKitTypes KitTypes;
		public static PPCWeights WeightList;
		public static PPCDiveKits DiveKitList;

		// Forms kept once made
		public static FormPPCDive formDive;
		public static FormPPCDiveSites formDiveSites;
		public static FormPPCLocations formLocations;
		public static FormPPCBuddies formBuddies;
		public static FormPPCOperators formOperators;
		public static FormPPCWeight formWeight;
		public static FormPPCGPS formGPS;
		public static FormPPCDivePlan formPlan;
		public static FormPPCProfile formProfile;
		public static FormPPCStatistics formStatistics;

		// The program's own folder, ending with a separator
		public static string Path = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + System.IO.Path.DirectorySeparatorChar;

		/// <summary>
		/// The assembly version in its dotted text form, for example 1.2.0.0.
		/// </summary>
		public static string Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

		/// <summary>
		/// Stored as a string in the registry; the getter returns null until a value has been set.
		/// </summary>
		public static string LastSynchronized
		{
			get { return PPCRegistry.getDAValue("LastSynchronized"); }
			set { PPCRegistry.setDAValue("LastSynchronized", value); }
		}

		// An image embedded in the program, by its resource name
		public static Bitmap GetBitMap(string name)
		{
			// GetManifestResourceStream returns null for a name that matches no embedded resource,
			// and the Bitmap constructor then throws.
			return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(name));
		}
	}
}
