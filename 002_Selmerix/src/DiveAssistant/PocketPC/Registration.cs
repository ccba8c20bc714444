using System;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Stands in for the maker's registration check, which is not in this tree.
	/// No code is made here, so nothing registers: the unregistered limits stay in force.
	/// </summary>
	public class Registration
	{
		public static string OwnerName
		{
			get { return PPCRegistry.getDAValue("OwnerName"); }
		}

		public static string RegCode
		{
			get { return PPCRegistry.getDAValue("RegCode"); }
		}

		public static bool IsRegistered()
		{
			return false;
		}

		// Refuses every code and stores nothing
		public static bool Register(string code)
		{
			return false;
		}
	}
}
