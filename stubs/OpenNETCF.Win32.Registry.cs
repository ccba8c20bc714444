// Stands in for the registry of OpenNETCF.Win32 (the Smart Device Framework on the Pocket PC): the members
// Dive Assistant calls. Two processes share these values during a sync (Dive Assistant and the desktop), and
// Mono's Microsoft.Win32.Registry does not serve that: each process holds an open key's values in memory and
// writes them all back on Close, so one process undoes the other's writes, and a read during a write fails.
// Here each value is a file of its own, under <ApplicationData>/OpenNETCF.Win32.Registry/<hive>/<key>/<name>
// (~/.config/... under Mono), read afresh by every GetValue and replaced whole (by a rename) by SetValue.
// Names are case-insensitive, as in the registry; values come back as strings.
using System.IO;

namespace OpenNETCF.Win32
{
	public static class Registry
	{
		private static readonly string Root = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "OpenNETCF.Win32.Registry");
		public static readonly RegistryKey CurrentUser = new RegistryKey(Path.Combine(Root, "hkey_current_user"));
		public static readonly RegistryKey LocalMachine = new RegistryKey(Path.Combine(Root, "hkey_local_machine"));
	}

	public class RegistryKey
	{
		private string m_Dir;

		internal RegistryKey(string dir)
		{
			m_Dir = dir;
		}

		private string SubKeyDir(string subkey)
		{
			return Path.Combine(m_Dir, subkey.ToLowerInvariant().Replace('\\', Path.DirectorySeparatorChar));
		}

		public RegistryKey CreateSubKey(string subkey)
		{
			string dir = SubKeyDir(subkey);
			Directory.CreateDirectory(dir);
			return new RegistryKey(dir);
		}

		// null if the key does not exist
		public RegistryKey OpenSubKey(string subkey)
		{
			string dir = SubKeyDir(subkey);
			return Directory.Exists(dir) ? new RegistryKey(dir) : null;
		}

		public object GetValue(string name)
		{
			try
			{
				return File.ReadAllText(Path.Combine(m_Dir, name.ToLowerInvariant()));
			}
			catch (FileNotFoundException)
			{
				return null;
			}
		}

		public void SetValue(string name, object value)
		{
			string file = Path.Combine(m_Dir, name.ToLowerInvariant());
			string temp = file + "." + System.Diagnostics.Process.GetCurrentProcess().Id + ".tmp";
			File.WriteAllText(temp, value.ToString());
			if (!File.Exists(file))
			{
				try
				{
					File.Move(temp, file);
					return;
				}
				catch (IOException)
				{
					// made meanwhile by another process
				}
			}
			File.Replace(temp, file, null);
		}

		public void Close()
		{
		}
	}
}
