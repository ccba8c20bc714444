using System;
using OpenNETCF.Win32;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Dive Assistant's values in the registry.
	/// </summary>
	public class PPCRegistry
	{
		private const string DAKey = "Software\\Selmerix\\DiveAssistant";

		/// <summary>
		/// Returns the value, or null if it is not set
		/// </summary>
		public static string getDAValue(string name)
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(DAKey);
			object value = key.GetValue(name);
			key.Close();
			if (value == null)
				return null;
			return value.ToString();
		}

		public static void setDAValue(string name, string value)
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(DAKey);
			key.SetValue(name, value);
			key.Close();
		}
	}
}
