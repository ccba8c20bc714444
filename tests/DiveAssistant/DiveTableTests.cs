using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Data.SqlServerCe;
using Selmerix.DiveAssistant.PocketPC;
using Selmerix.DiveTables.PocketPC;
using Xunit;

namespace Tests.DiveAssistant
{
	// The shipped table file, imported into a fresh database through DiveTable and read by PPCDive's table methods.
	public class DiveTableTests
	{
		// Each table's rows against the file's nodes they come from
		static readonly string[,] Parts = {
			{ "DiveTables_tab", "." }, { "Technical_tab", "technical" },
			{ "noDecoColumn_tab", "nodeco/columns/column" }, { "noDecoRow_tab", "nodeco/rows/row" }, { "NoDeco_tab", "nodeco/entries/entry" },
			{ "SIColumn_tab", "si/columns/column" }, { "SIRow_tab", "si/rows/row" }, { "SI_tab", "si/entries/entry" },
			{ "RDColumn_tab", "repetitive/columns/column" }, { "RDRow_tab", "repetitive/rows/row" }, { "RD_tab", "repetitive/entries/entry" },
			{ "decoDepth_tab", "deco/part" }, { "decoColumn_tab", "deco/part/columns/column" }, { "decoRow_tab", "deco/part/rows/row" },
			{ "deco_tab", "deco/part/entries/entry" } };

		public DiveTableTests()
		{
			PPCConnection.getLogConnection().Close();
			File.Delete(Program.Path + "DiveLog.sdf");
			PPCConnection.SetupDatabase();
		}

		static int Rows(string table, int id)
		{
			// COUNT(*) comes back as a 64-bit value.
			SqlCeDataReader reader = PPCTableConnection.RunQuery("SELECT COUNT(*) FROM " + table + " WHERE tableId=" + id);
			reader.Read();
			int n = (int)reader.GetInt64(0);
			reader.Close();
			return n;
		}

		// A row or column caption of a part of the file
		static string Header(XmlNode entry, string list)
		{
			// The entry's position is looked up in the sibling list's items by their pos.
			string pos = entry[list == "rows" ? "row" : "column"].InnerText;
			return entry.SelectSingleNode("../../" + list + "/*[pos='" + pos + "']/value").InnerText;
		}

		static SurfaceInterval Interval(string hm)
		{
			SurfaceInterval si = new SurfaceInterval();
			// Text in the form "h:m".
			si.Hours = int.Parse(hm.Split(':')[0]);
			si.Minutes = int.Parse(hm.Split(':')[1]);
			return si;
		}

		// Imports the shipped file as Settings does
		static string Import()
		{
			string path = Program.Path + "USNavy.tab";
			DiveTables.LoadMaxId();
			DiveTable table = new DiveTable(-1);
			table.ProvideNewID(DiveTables.getNextId());
			table.Import(path);
			table.Save();
			// Import, then Save, then Cleanup, in that order.
			table.Cleanup();
			return path;
		}

		[Fact]
		public void ShippedTableImportedReloadedReadAndDeleted()
		{
			string path = Import();
			// A fresh DiveTables read from the database checks that the import was stored.
			Program.Tables = new DiveTables();
			Program.Tables.Load();
			Assert.Equal(1, Program.Tables.Count);
			DiveTable loaded = Program.Tables.getTable(0);
			Assert.Equal("US Navy", loaded.Name);
			Assert.Equal("imperial", loaded.Unit);
			Assert.True(loaded.Deco);
			int id = loaded.ID;

			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			XmlElement root = doc.DocumentElement;
			// Each table holds one row per node of its path, under this table's id.
			for (int i = 0; i < Parts.GetLength(0); i++)
				Assert.Equal(root.SelectNodes(Parts[i, 1]).Count, Rows(Parts[i, 0], id));

			// Group out: each time at its depth, and a foot shallower (the next deeper column is read)
			foreach (XmlNode e in root.SelectNodes("nodeco/entries/entry"))
			{
				double depth = double.Parse(Header(e, "columns"));
				int time = int.Parse(e["time"].InnerText);
				Assert.Equal(Header(e, "rows"), PPCDive.findPG(id, time, depth));
				// A depth between columns reads the next deeper column.
				Assert.Equal(Header(e, "rows"), PPCDive.findPG(id, time, depth - 1));
			}
			// 201 min at 40 is past the table and gives an empty group.
			Assert.Equal("", PPCDive.findPG(id, 201, 40));

			// New group after a surface interval, at both ends of each interval
			foreach (XmlNode e in root.SelectNodes("si/entries/entry"))
			{
				// Both ends of each interval belong to it.
				Assert.Equal(Header(e, "columns"), PPCDive.FindSIPG(id, Header(e, "rows"), Interval(e["start"].InnerText)));
				Assert.Equal(Header(e, "columns"), PPCDive.FindSIPG(id, Header(e, "rows"), Interval(e["end"].InnerText)));
			}

			// Residual nitrogen time of a group at a depth
			foreach (XmlNode e in root.SelectNodes("repetitive/entries/entry"))
			{
				double depth = double.Parse(Header(e, "rows"));
				Assert.Equal(int.Parse(e["time"].InnerText), PPCDive.calcResidualNitrogen(id, depth, Header(e, "columns")));
				Assert.Equal(int.Parse(e["time"].InnerText), PPCDive.calcResidualNitrogen(id, depth - 1, Header(e, "columns")));
			}

			Program.Tables.DeleteTable(id);
			Assert.Equal(0, Program.Tables.Count);
			// Deleting the table removes its rows from every table.
			for (int i = 0; i < Parts.GetLength(0); i++)
				Assert.Equal(0, Rows(Parts[i, 0], id));
		}

		// Types into a field of the dive form and leaves it, as the diver does
		static void Enter(Form form, string name, string text)
		{
			Control field = form.Controls.Find(name, true)[0];
			field.Text = text;
			// The form computes on leaving a field, so focus loss is raised by hand.
			typeof(Control).GetMethod("OnLostFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(field, new object[] { EventArgs.Empty });
		}

		// The current diver (imperial, US Navy table, AutoCalc) with a first dive out at 10:50 in group H on firstDay,
		// and the dive form open on a second dive made as the dive log makes a new one (dated now)
		static FormPPCDive SecondDiveForm(DateTime firstDay, out formMain home)
		{
			Import();
			PPCDivers.LoadMaxId();
			Dives.LoadMaxId();
			PPCDiver diver = new PPCDiver(-1);
			diver.ProvideNewID(PPCDivers.getNextId());
			diver.Unit = "imperial";
			diver.DefaultTable = "US Navy";
			diver.AutoCalc = true;
			diver.Save();
			new PPCDivers(-1).setCurrentDiver(diver.ID);
			PPCDive first = new PPCDive(-1, diver.ID);
			first.ProvideNewID(Dives.getNextId());
			first.DiveNo = 1;
			first.DiveDate = firstDay;
			first.TimeOutHours = "10";
			first.TimeOutMinutes = "50";
			first.PressureGroupOut = "H";
			first.Save();
			home = new formMain();
			PPCDive dive = new PPCDive(-1, diver.ID);
			dive.ProvideNewID(Dives.getNextId());
			dive.DiveNo = 2;
			FormPPCDive form = new FormPPCDive();
			form.InitForm(home, dive);
			form.Show();
			// In at 12:50 after the first dive's 10:50 out: a surface interval of 2:00.
			Enter(form, "textBoxTimeInHours", "12");
			Enter(form, "textBoxTimeInMinutes", "50");
			Enter(form, "textBoxDepth", "50");
			Enter(form, "textBoxBottomTimeHours", "0");
			Enter(form, "textBoxBottomTimeMinutes", "20");
			return form;
		}

		// H after 2:00 on the surface is E; E at 50 ft carries 38 min; 20 + 38 min at 50 ft ends in H
		static void AssertRepetitiveDive(Form form)
		{
			Assert.Equal("2", form.Controls.Find("textBoxSIHours", true)[0].Text);
			Assert.Equal("E", form.Controls.Find("comboBoxPGIn", true)[0].Text);
			Assert.Equal("38", form.Controls.Find("labelRNT", true)[0].Text);
			Assert.Equal("20", form.Controls.Find("labelABT", true)[0].Text);
			Assert.Equal("58", form.Controls.Find("labelTBT", true)[0].Text);
			Assert.Equal("H", form.Controls.Find("comboBoxPGOut", true)[0].Text);
		}

		[Fact]
		public void DiveFormFillsGroupsFromTheDefaultTable()
		{
			formMain home;
			FormPPCDive form = SecondDiveForm(DateTime.Today, out home);
			AssertRepetitiveDive(form);
			form.Close();
			home.Dispose();
		}

		// a first dive some days back, and the second dive's date picked to that day
		[Fact]
		public void DivePickedOnTheFirstDivesDayGetsItsGroups()
		{
			formMain home;
			FormPPCDive form = SecondDiveForm(DateTime.Today.AddDays(-3), out home);
			// With the first dive on another day, no surface interval is filled until the date
			// matches.
			Assert.Equal("", form.Controls.Find("textBoxSIHours", true)[0].Text);
			((DateTimePicker)form.Controls.Find("dateTimePickerDiveDate", true)[0]).Value = DateTime.Today.AddDays(-3);
			AssertRepetitiveDive(form);
			form.Close();
			home.Dispose();
		}
	}
}
