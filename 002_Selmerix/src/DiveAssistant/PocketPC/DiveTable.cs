/*
 * A dive table is read from an XML .tab file into memory by Import, written to the table database
 * by doSave and released by Cleanup, while doLoad only reads back its name, unit and deco flag
 * through PPCTableConnection. Import must run before doSave, since the part lists it fills are
 * what doSave inserts, and Cleanup comes after. Every part shares one shape: column and row
 * captions holding a pos and a value, and entries that point at a row pos and a column pos.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Xml;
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

		// The parts read by Import, kept until Save
		private Technical m_Technical;
		private ArrayList m_NoDecoColumns;
		private ArrayList m_NoDecoRows;
		private ArrayList m_NoDecoList;
		private ArrayList m_SIColumns;
		private ArrayList m_SIRows;
		private ArrayList m_SIList;
		private ArrayList m_RDColumns;
		private ArrayList m_RDRows;
		private ArrayList m_RDList;
		private DecoTable m_DecoTable;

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
				// With no row for this tableId the fields keep their defaults.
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

		/// <summary>
		/// Reads a .tab file: name, unit, technical, nodeco, si, repetitive and (optional) deco parts.
		/// Each part holds columns, rows and entries, as the deco part's depths do.
		/// </summary>
		public void Import(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			XmlNode tableNode = doc.DocumentElement;

			// Name and unit are required: for a missing element the indexer returns null and
			// reading InnerText throws.
			m_Name = tableNode["name"].InnerText;
			m_Unit = tableNode["unit"].InnerText;

			XmlNode node = tableNode["technical"];
			// The technical part is optional, and its LastUpdated is the import time rather than a
			// value from the file.
			if (node != null)
			{
				m_Technical = new Technical();
				m_Technical.MixO2 = node["mixO2"].InnerText;
				m_Technical.MixN2 = node["mixN2"].InnerText;
				m_Technical.MixHe = node["mixHe"].InnerText;
				m_Technical.Type = node["type"].InnerText;
				m_Technical.LastUpdated = DateTime.Now;
			}

			// No deco: columns are depths, rows are pressure groups
			node = tableNode["nodeco"];
			m_NoDecoColumns = importHeaders(node, "columns", "column");
			m_NoDecoRows = importHeaders(node, "rows", "row");
			m_NoDecoList = new ArrayList();
			// Only child elements named entry are read, so other nodes such as comments are
			// skipped; the nodeco, si and repetitive parts must all be present.
			foreach (XmlNode entry in node["entries"].ChildNodes)
			{
				if (entry.Name == "entry")
				{
					int row = int.Parse(entry["row"].InnerText);
					int col = int.Parse(entry["column"].InnerText);
					// Depth is the column caption parsed with the invariant culture, so "10.5"
					// reads the same on any locale; an entry whose column has no caption gets ""
					// and double.Parse throws. Flags missing from an entry count as false.
					m_NoDecoList.Add(new NoDeco(row, col,
						double.Parse(headerValue(m_NoDecoColumns, col), CultureInfo.InvariantCulture),
						headerValue(m_NoDecoRows, row), entry["time"].InnerText,
						flag(entry, "limit"), flag(entry, "safetystop"), flag(entry, "none")));
				}
			}

			// Surface interval: rows are start groups, columns end groups, entries "h:mm" from and to
			node = tableNode["si"];
			m_SIColumns = importHeaders(node, "columns", "column");
			m_SIRows = importHeaders(node, "rows", "row");
			m_SIList = new ArrayList();
			foreach (XmlNode entry in node["entries"].ChildNodes)
			{
				if (entry.Name == "entry")
				{
					int row = int.Parse(entry["row"].InnerText);
					int col = int.Parse(entry["column"].InnerText);
					string[] start = entry["start"].InnerText.Split(':');
					string[] end = entry["end"].InnerText.Split(':');
					// Times are split at ':' with hours first: "1:30" gives hours 1 and minutes
					// 30, and the minutes part is passed ahead of the hours part.
					m_SIList.Add(new SurfaceIntervalItem(row, col, headerValue(m_SIRows, row), headerValue(m_SIColumns, col),
						int.Parse(start[1]), int.Parse(start[0]), int.Parse(end[1]), int.Parse(end[0])));
				}
			}

			// Repetitive dive: rows are depths, columns are groups
			node = tableNode["repetitive"];
			m_RDColumns = importHeaders(node, "columns", "column");
			m_RDRows = importHeaders(node, "rows", "row");
			m_RDList = new ArrayList();
			foreach (XmlNode entry in node["entries"].ChildNodes)
			{
				if (entry.Name == "entry")
				{
					RepetitiveDiveItem item = new RepetitiveDiveItem();
					item.Row = int.Parse(entry["row"].InnerText);
					item.Column = int.Parse(entry["column"].InnerText);
					item.Time = entry["time"].InnerText;
					// Depth stays text here and is normalised by Number when saved.
					item.Depth = headerValue(m_RDRows, item.Row);
					item.PressureGroup = headerValue(m_RDColumns, item.Column);
					m_RDList.Add(item);
				}
			}

			node = tableNode["deco"];
			// The deco part is optional, and its presence alone sets m_Deco.
			m_Deco = node != null;
			if (m_Deco)
			{
				m_DecoTable = new DecoTable();
				m_DecoTable.importDecoTable(node);
			}
		}

		// Read a part's column or row captions
		private ArrayList importHeaders(XmlNode partNode, string listName, string itemName)
		{
			ArrayList list = new ArrayList();
			foreach (XmlNode itemNode in partNode[listName].ChildNodes)
			{
				if (itemNode.Name == itemName)
				{
					// NoDecoRow serves as the pos and value holder for the captions of every part,
					// not only the no deco rows.
					NoDecoRow header = new NoDecoRow();
					header.Pos = itemNode["pos"].InnerText;
					header.Value = itemNode["value"].InnerText;
					list.Add(header);
				}
			}
			return list;
		}

		/// <summary>
		/// Linear search for the caption whose pos parses to the given number; "" when none
		/// matches, and callers pass that on as the value.
		/// </summary>
		private string headerValue(ArrayList list, int pos)
		{
			foreach (NoDecoRow header in list)
			{
				if (int.Parse(header.Pos) == pos)
					return header.Value;
			}
			return "";
		}

		private bool flag(XmlNode entry, string name)
		{
			// A missing element gives false; a present one must hold "true" or "false" text for
			// bool.Parse.
			return entry[name] != null && bool.Parse(entry[name].InnerText);
		}

		private static string Number(string value)
		{
			// Rewrites a numeric string in invariant form: "12.50" becomes "12.5" and "10.0"
			// becomes "10"; text that is not a number throws.
			return double.Parse(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
		}

		private void saveHeaders(string tableName, ArrayList list, bool text)
		{
			// One row per caption: the table id, pos as an integer, then the value quoted with
			// doubled quotes when text, else as a number through Number.
			foreach (NoDecoRow header in list)
			{
				PPCTableConnection.RunStatement("INSERT INTO " + tableName + " VALUES(" + ID + ", " + int.Parse(header.Pos) + ", " +
					(text ? "'" + Connection.SQLFix(header.Value) + "'" : Number(header.Value)) + ")");
			}
		}

		/// <summary>
		/// Writes the table and every part read by Import.
		/// </summary>
		protected override void doSave()
		{
			try
			{
				// All statements run inside one try, so the first that throws skips the rest and
				// its exception is logged rather than raised. The table row always goes in with
				// INSERT, so doSave expects an id not yet in DiveTables_tab.
				PPCTableConnection.RunStatement("INSERT INTO DiveTables_tab VALUES(" + ID + ", '" +
					Connection.SQLFix(m_Name) + "', '" + Connection.SQLFix(m_Unit) + "', " + PPCConnection.Bool2Int(m_Deco) + ")");

				if (m_Technical != null)
				{
					PPCTableConnection.RunStatement("INSERT INTO Technical_tab VALUES(" + ID + ", '" +
						Connection.SQLFix(m_Technical.MixO2) + "', '" + Connection.SQLFix(m_Technical.MixN2) + "', '" +
						Connection.SQLFix(m_Technical.MixHe) + "', '" + Connection.SQLFix(m_Technical.Type) + "', '" +
						Connection.DateString(m_Technical.LastUpdated) + "')");
				}

				// Only the no deco column captions, the depths, are stored as numbers; every other
				// caption list is stored as text.
				saveHeaders("noDecoColumn_tab", m_NoDecoColumns, false);
				saveHeaders("noDecoRow_tab", m_NoDecoRows, true);
				foreach (NoDeco nd in m_NoDecoList)
				{
					PPCTableConnection.RunStatement("INSERT INTO NoDeco_tab VALUES(" + ID + ", " + nd.Row + ", " + nd.Column + ", " +
						nd.Depth.ToString(CultureInfo.InvariantCulture) + ", '" + Connection.SQLFix(nd.PressureGroup) + "', '" +
						Connection.SQLFix(nd.Time) + "', " + PPCConnection.Bool2Int(nd.Limit) + ", " +
						PPCConnection.Bool2Int(nd.SafetyStop) + ", " + PPCConnection.Bool2Int(nd.None) + ")");
				}

				saveHeaders("SIColumn_tab", m_SIColumns, true);
				saveHeaders("SIRow_tab", m_SIRows, true);
				foreach (SurfaceIntervalItem si in m_SIList)
				{
					PPCTableConnection.RunStatement("INSERT INTO SI_tab VALUES(" + ID + ", " + si.Row + ", " + si.Column + ", '" +
						Connection.SQLFix(si.StartGroup) + "', '" + Connection.SQLFix(si.EndGroup) + "', " +
						si.StartHours + ", " + si.StartMinutes + ", " + si.EndHours + ", " + si.EndMinutes + ")");
				}

				saveHeaders("RDColumn_tab", m_RDColumns, true);
				saveHeaders("RDRow_tab", m_RDRows, true);
				foreach (RepetitiveDiveItem rd in m_RDList)
				{
					// Time must be integer text, since int.Parse converts it here.
					PPCTableConnection.RunStatement("INSERT INTO RD_tab VALUES(" + ID + ", " + rd.Row + ", " + rd.Column + ", " +
						int.Parse(rd.Time) + ", '" + Connection.SQLFix(rd.PressureGroup) + "', " + Number(rd.Depth) + ")");
				}

				if (m_DecoTable != null)
				{
					m_DecoTable.saveTable(ID);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog("DiveTable", "doSave", ex.ToString());
			}
		}

		/// <summary>
		/// Frees the parts read by Import once they are saved.
		/// </summary>
		public void Cleanup()
		{
			m_Technical = null;
			m_NoDecoColumns = null;
			m_NoDecoRows = null;
			m_NoDecoList = null;
			m_SIColumns = null;
			m_SIRows = null;
			m_SIList = null;
			m_RDColumns = null;
			m_RDRows = null;
			m_RDList = null;
			if (m_DecoTable != null)
			{
				// The deco table gets its own Cleanup before its reference is dropped.
				m_DecoTable.Cleanup();
				m_DecoTable = null;
			}
		}
	}
}
