// Stands in for the registry of OpenNETCF.Win32 (the Smart Device Framework on the Pocket PC): the members
// Dive Assistant calls, handing each call on to Microsoft.Win32.Registry (kept under ~/.mono/registry by Mono).
namespace OpenNETCF.Win32
{
	public static class Registry
	{
		public static readonly RegistryKey CurrentUser = new RegistryKey(Microsoft.Win32.Registry.CurrentUser);
		public static readonly RegistryKey LocalMachine = new RegistryKey(Microsoft.Win32.Registry.LocalMachine);
	}

	public class RegistryKey
	{
		private Microsoft.Win32.RegistryKey m_Key;

		internal RegistryKey(Microsoft.Win32.RegistryKey key)
		{
			m_Key = key;
		}

		public RegistryKey CreateSubKey(string subkey)
		{
			return new RegistryKey(m_Key.CreateSubKey(subkey));
		}

		// null if the key does not exist
		public RegistryKey OpenSubKey(string subkey)
		{
			Microsoft.Win32.RegistryKey key = m_Key.OpenSubKey(subkey);
			return key == null ? null : new RegistryKey(key);
		}

		public object GetValue(string name)
		{
			return m_Key.GetValue(name);
		}

		public void SetValue(string name, object value)
		{
			m_Key.SetValue(name, value);
		}

		// Closing writes the key's values out
		public void Close()
		{
			m_Key.Close();
		}
	}
}
