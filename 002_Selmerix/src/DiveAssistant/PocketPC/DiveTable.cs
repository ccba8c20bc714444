using System;
using System.Data.SqlServerCe;
using Selmerix.DiveTables.PocketPC;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// A dive table (no-deco, surface interval, repetitive and deco parts).
	/// </summary>
	public class DiveTable : LoadableObject
	{
		protected string m_Name;
		protected string m_Unit;
		protected bool m_Deco;

		public DiveTable(int anID)
		{
			Construct(anID);
		}

		public string Name
		{
			get { EnsureLoaded(); return m_Name; }
		}

		public string Unit
		{
			get { EnsureLoaded(); return m_Unit; }
		}

		public bool Deco
		{
			get { EnsureLoaded(); return m_Deco; }
		}

		protected override void doLoad()
		{
			SqlCeDataReader reader = PPCTableConnection.RunQuery("SELECT Name, Unit, Deco FROM DiveTables_tab WHERE tableId=" + ID);
			try
			{
				if (reader.Read())
				{
					m_Name = reader.GetString(0);
					m_Unit = reader.GetString(1);
					m_Deco = reader.GetBoolean(2);
				}
			}
			finally
			{
				reader.Close();
			}
		}
	}
}
