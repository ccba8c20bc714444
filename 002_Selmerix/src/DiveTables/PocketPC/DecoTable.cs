/*
 * Reads a decompression dive table from XML into four flat lists, then writes them as INSERT
 * statements into the table database under a table id the caller gives. Each XML part supplies one
 * depth plus its columns, rows and entries. Every column, row and entry record carries that part's
 * depth text, so the lists can be stored without nesting. Calls run in the order importDecoTable,
 * saveTable, then Cleanup, which drops the lists. DecoRow holds one row's values as the strings
 * read from XML.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using System.Windows.Forms;
using Selmerix.DiveAssistant.PocketPC;

namespace Selmerix.DiveTables.PocketPC
{
	public class DecoTable
	{
		/// <summary>
		/// All four lists hold string-valued records taken straight from the XML; numeric parsing
		/// waits until the save methods.
		/// </summary>
		private ArrayList DecoDepthList;
		private ArrayList DecoList;
		private ArrayList DecoRowList;
		private ArrayList DecoColumnList;

		public DecoTable()
		{
			DecoDepthList = new ArrayList();
			DecoList = new ArrayList();
			DecoRowList = new ArrayList();
			DecoColumnList = new ArrayList();

		}

		/// <summary>
		/// Only children named part are read, and each must contain depth, columns, rows and
		/// entries elements. The XmlNode indexer returns null for a missing element, and reading
		/// InnerText from that throws.
		/// </summary>
		public void importDecoTable(XmlNode xmlTableNode)
		{
			DecoDepth dDepth;
			XmlNodeList xmlDepthList = xmlTableNode.ChildNodes;
			XmlNode xmlNode;
			
			foreach (XmlNode depthNode in xmlDepthList)
			{
				if (depthNode.Name == "part")
				{
					dDepth = new DecoDepth();
					xmlNode = depthNode["depth"];
					dDepth.Depth = xmlNode.InnerText;
					// The depth is added before its children are imported, so DecoDepthList keeps
					// the document order of the parts.
					DecoDepthList.Add(dDepth);
					// Import the children of the depth node.
					importColumns(depthNode, dDepth);
					importRows(depthNode, dDepth);
					importItems(depthNode, dDepth);
				}
			}
		}

		// Import a depth's child nodes
		private void importColumns(XmlNode depthNode, DecoDepth dDepth)
		{
			DecoColumn tuColumn;
			XmlNode xmlNode = depthNode["columns"];
			XmlNodeList xmlDepthList = xmlNode.ChildNodes;
			XmlNode childNode;
			
			foreach (XmlNode columnNode in xmlDepthList)
			{
				if (columnNode.Name == "column")
				{
					tuColumn = new DecoColumn();
					// Note the depth specification of this column.
					tuColumn.Depth = dDepth.Depth;
					childNode = columnNode["pos"];
					tuColumn.Pos = childNode.InnerText;
					childNode = columnNode["value"];
					tuColumn.Value = childNode.InnerText;
					DecoColumnList.Add(tuColumn);
				}
			}
		}

		// Import a depth's child nodes
		private void importRows(XmlNode depthNode, DecoDepth dDepth)
		{
			DecoRow tuRow;
			XmlNode xmlNode = depthNode["rows"];
			XmlNodeList xmlDepthList = xmlNode.ChildNodes;
			XmlNode childNode;
			
			foreach (XmlNode rowNode in xmlDepthList)
			{
				if (rowNode.Name == "row")
				{
					tuRow = new DecoRow();
					// Note the depth specification of this row.
					tuRow.Depth = dDepth.Depth;
					childNode = rowNode["pos"];
					tuRow.Pos = childNode.InnerText;
					childNode = rowNode["value"];
					tuRow.Value = childNode.InnerText;
					childNode = rowNode["rg"];
					tuRow.RepetitiveGroup = childNode.InnerText;
					
					DecoRowList.Add(tuRow);
				}
			}
		}

		// Import a depth's child nodes
		private void importItems(XmlNode depthNode, DecoDepth dDepth)
		{
			DecoItem tuItem;
			XmlNode xmlNode = depthNode["entries"];
			XmlNodeList xmlDepthList = xmlNode.ChildNodes;
			XmlNode childNode;
			
			foreach (XmlNode itemNode in xmlDepthList)
			{
				if (itemNode.Name == "entry")
				{
					tuItem = new DecoItem();
					// Note the depth specification of this item.
					tuItem.Depth = dDepth.Depth;
					childNode = itemNode["row"];
					tuItem.Row = childNode.InnerText;
					childNode = itemNode["column"];
					tuItem.Column = childNode.InnerText;
					childNode = itemNode["time"];
					tuItem.Time = childNode.InnerText;
					childNode = itemNode["stop"];
					tuItem.StopDepth = childNode.InnerText;
					childNode = itemNode["stoptime"];
					tuItem.StopTime = childNode.InnerText;

					DecoList.Add(tuItem);
				}
			}
		}

		/// <summary>
		/// Each Save method catches its own exceptions, so a bad value stops only the rest of that
		/// list. Statements already run stay in the database, and the later lists are still
		/// written.
		/// </summary>
		public void saveTable(int tableId)
		{
			SaveColumns(tableId);
			SaveRows(tableId);
			SaveItems(tableId);
			SaveDepths(tableId);
		}

		// Escape single quotes in a value placed inside a quoted SQL literal.
		private static string SqlQuote(string value)
		{
			// Doubling each single quote keeps the text inside its quoted literal, so O'Ring
			// becomes O''Ring; a null stays null and concatenates as empty text.
			return value == null ? null : value.Replace("'", "''");
		}

		// Format a value placed as a numeric SQL literal.
		private static string SqlNumber(string value)
		{
			// Parsing and printing with the invariant culture and Float style gives a period as
			// the decimal separator on any device culture, so a comma never splits the VALUES
			// list. For example, " 1e2 " becomes 100 and "4.5" stays 4.5, while non-numeric text
			// throws FormatException.
			return decimal.Parse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
		}
		
		/// <summary>
		/// Save the columns for the current dive table.
		/// </summary>
		/// <param name="tableId"></param>
		private void SaveColumns(int tableId)
		{
			// ID(int), depth text, pos int, value text
			try
			{
				string sqlInsert;
				foreach (DecoColumn tuColumn in this.DecoColumnList)
				{
					// Values are positional, so their order must match the column order of
					// decoColumn_tab.
					sqlInsert = "INSERT INTO decoColumn_tab VALUES(" +
						tableId + ", " +
						SqlNumber(tuColumn.Depth) + ", " +
						SqlNumber(tuColumn.Pos) + ", '" +
						SqlQuote(tuColumn.Value) + "')";
					PPCTableConnection.RunStatement(sqlInsert);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog("DecoTable", "SaveColumns", ex.ToString());
				Console.WriteLine("Error: {0}", ex.ToString());
			}
		}

		/// <summary>
		/// Save the data for the dive table rows
		/// </summary>
		/// <param name="tableId">Id of the table to which rows belong.</param>
		private void SaveRows(int tableId)
		{
			// ID(int), depth text, pos int, value int, pg char(1)
			try
			{
				string sqlInsert;
				foreach (DecoRow tuRow in this.DecoRowList)
				{
					sqlInsert = "INSERT INTO decoRow_tab VALUES(" +
						tableId + ", " +
						SqlNumber(tuRow.Depth) + ", " +
						SqlNumber(tuRow.Pos) + ", " +
						SqlNumber(tuRow.Value) + ", '" +
						SqlQuote(tuRow.RepetitiveGroup) + "')";
					PPCTableConnection.RunStatement(sqlInsert);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog("DecoTable", "SaveRows", ex.ToString());
				Console.WriteLine("Error: {0}", ex.ToString());
			}
		}

		private void SaveItems(int tableId)
		{
			// ID(int), depth text, row int, column int, time int, StopDepth int, StopTime int
			try
			{
				string sqlInsert;
				foreach (DecoItem tuItem in this.DecoList)
				{
					// Seven values in table order: table id, depth, row, column, time, stop depth
					// and stop time, all numeric.
					sqlInsert = "INSERT INTO deco_tab VALUES(" +
						tableId + ", " +
						SqlNumber(tuItem.Depth) + ", " +
						SqlNumber(tuItem.Row) + ", " +
						SqlNumber(tuItem.Column) + ", " +
						SqlNumber(tuItem.Time) + ", " +
						SqlNumber(tuItem.StopDepth) + ", " +
						SqlNumber(tuItem.StopTime) + ")";
					PPCTableConnection.RunStatement(sqlInsert);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog("DecoTable", "SaveItems", ex.ToString());
				Console.WriteLine("Error: {0}", ex.ToString());
			}
		}

		private void SaveDepths(int tableId)
		{
			// ID(int), depth int
			try
			{
				string sqlInsert;
				foreach (DecoDepth tuDepth in this.DecoDepthList)
				{
					sqlInsert = "INSERT INTO decoDepth_tab VALUES(" +
						tableId + ", " +
						SqlNumber(tuDepth.Depth) + ")";
					PPCTableConnection.RunStatement(sqlInsert);
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog("DecoTable", "SaveDepths", ex.ToString());
				Console.WriteLine("Error: {0}", ex.ToString());
			}
		}

		/// <summary>
		/// After this the lists are null, so any further import or save on the same instance throws
		/// NullReferenceException.
		/// </summary>
		public void Cleanup()
		{
			DecoDepthList.Clear();
			DecoDepthList = null;
			DecoList.Clear();
			DecoList = null;
			DecoRowList.Clear();
			DecoRowList = null;
			DecoColumnList.Clear();
			DecoColumnList = null;
		}
	}
	/// <summary>
	/// Plain holder for one table row. Pos, Value and Depth are numeric text converted by SqlNumber
	/// at save time, and RepetitiveGroup is quoted text.
	/// </summary>
	public class DecoRow
	{
		private string m_pos;
		private string m_value;
		private string m_depth;
		private string m_rg;

		public DecoRow()
		{
		}

		public string Pos
		{
			get{return m_pos;}
			set{m_pos =  value;}
		}
		public string RepetitiveGroup
		{
			get{return m_rg;}
			set{m_rg =  value;}
		}
		public string Value
		{
			get{return m_value;}
			set{m_value =  value;}
		}
		public string Depth
		{
			get{return m_depth;}
			set{m_depth =  value;}
		}

	}
}
