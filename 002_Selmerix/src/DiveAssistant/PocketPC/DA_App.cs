using System;
using OpenNETCF.Win32;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The application: its folder and its ActiveSync connection.
	/// </summary>
	public class DA_App
	{
		// Where ActiveSync keeps the number of desktop connections on the device
		private const string DesktopConnectionsKey = "System\\State\\Connections\\Desktop";

		public DA_App()
		{
		}

		public string Path
		{
			get { return Program.Path; }
		}

		/// <summary>
		/// Checks if ActiveSync connects the device to a desktop
		/// </summary>
		public bool isConnected()
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey(DesktopConnectionsKey);
			if (key == null)
				return false;
			object count = key.GetValue("Count");
			key.Close();
			return count != null && Convert.ToInt32(count) > 0;
		}

		/// <summary>
		/// Marks a sync with the desktop as started or ended
		/// </summary>
		public void SetSync(bool sync)
		{
			PPCRegistry.setDAValue("Sync", sync.ToString());
		}
	}
}
