// Stands in for Dive Assistant - Desktop Edition and ActiveSync, for one sync with the program (PPCSync, and
// formMain's "Sync!"): it marks the device connected and the desktop running, waits for "PocketPC Status" 2,
// prints how many records of each kind sync/pocketpc.xml holds, writes sync/desktop.xml (a copy of the file
// named on the command line, else every section present and empty) and steps "Desktop Status" through
// Transferring1 ... Processing2. The registry values are shared through stubs/OpenNETCF.Win32.Registry.cs.
// Usage: DesktopStandIn.exe <Dive Assistant's folder> [desktop.xml]
using System;
using System.IO;
using System.Threading;
using System.Xml;
using OpenNETCF.Win32;

namespace Selmerix.DiveAssistant.Desktop
{
	public class DesktopStandIn
	{
		private const string DAKey = "Software\\Selmerix\\DiveAssistant";
		// Where ActiveSync keeps the number of desktop connections on the device
		private const string DesktopConnectionsKey = "System\\State\\Connections\\Desktop";

		// The sections PPCSync.ProcessDesktopData reads, each with "new" and "update"
		private static readonly string[] Sections = { "divers", "emergencies", "buddies", "locations", "divesites",
			"diver_qualifications", "kits", "kit_services", "dives", "decostops", "signatures", "mixes", "weights",
			"operators", "gpss", "divekits" };

		private static void SetValue(RegistryKey hive, string key, string name, object value)
		{
			RegistryKey k = hive.CreateSubKey(key);
			k.SetValue(name, value);
			k.Close();
		}

		private static string GetDAValue(string name)
		{
			RegistryKey k = Registry.CurrentUser.CreateSubKey(DAKey);
			object value = k.GetValue(name);
			k.Close();
			return value == null ? null : value.ToString();
		}

		private static void SetDesktopStatus(int status, string description)
		{
			SetValue(Registry.CurrentUser, DAKey, "Desktop Status", status);
			Console.WriteLine("Desktop Status " + status + ": " + description);
			Thread.Sleep(3000);
		}

		public static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.WriteLine("Usage: DesktopStandIn.exe <Dive Assistant's folder> [desktop.xml]");
				return 1;
			}
			string syncPath = Path.Combine(args[0], "sync");

			SetValue(Registry.LocalMachine, DesktopConnectionsKey, "Count", 1);
			Console.WriteLine("Connected; waiting for the Pocket PC (Sync!)");
			// the program marks the desktop stopped when it starts, so keep marking it running
			while (GetDAValue("PocketPC Status") != "2")
			{
				SetValue(Registry.CurrentUser, DAKey, "Desktop Running", true);
				Thread.Sleep(500);
			}

			SetDesktopStatus(1, "receiving the Pocket PC's file");
			XmlDocument received = new XmlDocument();
			received.Load(Path.Combine(syncPath, "pocketpc.xml"));
			foreach (XmlNode section in received.DocumentElement.ChildNodes)
			{
				if (!(section.FirstChild is XmlText))
					Console.WriteLine("  received " + section.ChildNodes.Count + " " + section.Name);
			}

			SetDesktopStatus(2, "processing");
			string desktopFile = Path.Combine(syncPath, "desktop.xml");
			if (args.Length > 1)
			{
				File.Copy(args[1], desktopFile, true);
			}
			else
			{
				XmlDocument answer = new XmlDocument();
				XmlNode root = answer.AppendChild(answer.CreateElement("divelog"));
				root.AppendChild(answer.CreateElement("deletes"));
				foreach (string name in Sections)
				{
					XmlNode section = root.AppendChild(answer.CreateElement(name));
					section.AppendChild(answer.CreateElement("new"));
					section.AppendChild(answer.CreateElement("update"));
				}
				answer.Save(desktopFile);
			}
			SetDesktopStatus(3, "sending " + desktopFile);
			SetValue(Registry.CurrentUser, DAKey, "Desktop Status", 4);
			Console.WriteLine("Desktop Status 4: waiting for the Pocket PC to process it");
			while (GetDAValue("PocketPC Status") == "2")
			{
				Thread.Sleep(500);
			}
			Console.WriteLine("Pocket PC Status " + GetDAValue("PocketPC Status") + ": sync over");

			SetValue(Registry.CurrentUser, DAKey, "Desktop Running", false);
			SetValue(Registry.LocalMachine, DesktopConnectionsKey, "Count", 0);
			return 0;
		}
	}
}
