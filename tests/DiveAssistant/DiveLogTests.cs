/*
 * Drives the dive log through its own forms against a freshly built log database. The constructor
 * deletes DiveLog.sdf, rebuilds it, reloads the id counters and saves one current diver. Each test
 * then seeds dives directly and calls Open, which builds a new formMain and FormPPCDiveLog, so
 * what the log shows is read from the database. Work inside the dive or statistics form is queued
 * with InNext before the menu pick that opens that form. A timer finds the form once it is
 * visible, acts on it and closes it. Saved records are checked through freshly loaded PPCDive,
 * PPCDives, PPCTanks and PPCDecoStops objects.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Selmerix.Components;
using Selmerix.DiveAssistant.PocketPC;
using Xunit;

namespace Tests.DiveAssistant
{
	// The dive log's jobs as the diver runs them: FormPPCDiveLog's menus, and FormPPCDive's fields, panels and
	// menus, which saves on closing; the program is started afresh on the log database to read back what was saved.
	// (The unregistered log refusing the 16th dive: ShellTests.)
	public class DiveLogTests : IDisposable
	{
		/// <summary>
		/// The current diver, and the owner of every dive that SaveDive seeds.
		/// </summary>
		PPCDiver diver;
		/// <summary>
		/// Replaced by each Open. Every test calls Open, so Dispose can dispose it without a null
		/// check.
		/// </summary>
		formMain home;
		/// <summary>
		/// Null until the first Open, which uses that to decide whether there is an earlier log to
		/// close.
		/// </summary>
		FormPPCDiveLog log;

		// What the diver enters on the dive form's tabs: field, text (True/False for boxes and radio buttons)
		static readonly string[] Parts = {
			"dateTimePickerDiveDate", "2007-05-12", "comboBoxLocation", "Red Sea", "comboBoxDiveSite", "Thistlegorm",
			"comboBoxPGIn", "C", "comboBoxPGOut", "F", "textBoxSIHours", "1", "textBoxSIMinutes", "30", "textBoxDepth", "28",
			"textBoxTimeInHours", "10", "textBoxTimeInMinutes", "30", "textBoxBottomTimeHours", "0", "textBoxBottomTimeMinutes", "45",
			"textBoxTimeOutHours", "11", "textBoxTimeOutMinutes", "20", "checkBoxSafety", "True",
			"checkBoxProtectionWetSuit", "True", "checkBoxProtectionHood", "True", "checkBoxConditionSalt", "True", "checkBoxConditionBoat", "True",
			"textBoxTemperatureAir", "30", "textBoxTemperatureSurface", "26", "textBoxTemperatureBottom", "24", "textBoxVisibility", "20",
			"textBoxWeight", "6", "textBoxTankStart", "200", "textBoxTankEnd", "50", "textBoxTankSize", "12",
			"comboBoxOperator", "Blue Planet", "comboBoxOperatorRating", "4", "comboBoxBuddy", "Berg, Anna", "radioButtonDiveMaster", "True",
			"comboBoxDiveType", "Drift", "textBoxNotes", "Wreck, it's big", "comboBoxDiveRating", "6" };

		public DiveLogTests()
		{
			// The log connection is closed before the delete so that SetupDatabase starts from an
			// empty file.
			PPCConnection.getLogConnection().Close();
			File.Delete(Program.Path + "DiveLog.sdf");
			PPCConnection.SetupDatabase();
			// Each counter is reloaded after the rebuild and before its first getNextId below, so
			// new ids follow the empty database.
			PPCDivers.LoadMaxId();
			Dives.LoadMaxId();
			PPCTanks.LoadMaxId();
			PPCDecoStops.LoadMaxId();
			diver = SaveDiver("Sylvia");
			// Made current through a throwaway PPCDivers list; the home screen that Open builds
			// picks it up from there.
			new PPCDivers(-1).setCurrentDiver(diver.ID);
			// Every test starts with the whole log listed; ListShowsTheRangeSortedByColumn
			// switches to a range through the settings panel.
			Settings.DiveLogShow = "full";
		}

		// Leaves no form behind (the log, the home screen and its splash screen, the dive form and statistics kept)
		public void Dispose()
		{
			// OpenForms is copied first, because disposing a form removes it from the collection
			// being walked.
			foreach (Form form in new ArrayList(Application.OpenForms))
				form.Dispose();
			home.Dispose();
			// Cleared, as Open also does, so that the next test starts without this test's dive or
			// statistics form.
			Program.formDive = null;
			Program.formStatistics = null;
		}

		static PPCDiver SaveDiver(string name)
		{
			// Uses ProvideNewID with the next counter value. SupportLock is true, so the dive form
			// shows the lock box; DiveFormFollowsTheCurrentDiver contrasts this with a diver whose
			// SupportLock is false.
			PPCDiver d = new PPCDiver(-1);
			d.ProvideNewID(PPCDivers.getNextId());
			d.DiverName = name;
			d.Unit = "metric";
			d.SupportLock = true;
			d.Save();
			return d;
		}

		// A dive saved with a tank, a deco stop and a signature
		PPCDive SaveDive(int no, string depth, string timeIn, string timeOut)
		{
			PPCDive dive = new PPCDive(-1, diver.ID);
			dive.ProvideNewID(Dives.getNextId());
			dive.DiveNo = no;
			dive.Site = "Thistlegorm";
			dive.Depth = depth;
			// The depth text is also used as the bottom minutes. StatisticsTotalsOfThreeDives
			// relies on this: depths 18, 32 and 25 give 75 bottom minutes.
			dive.TimeBottomMinutes = depth;
			dive.TimeInHours = timeIn;
			dive.TimeInMinutes = "00";
			dive.TimeOutHours = timeOut;
			dive.TimeOutMinutes = "00";
			dive.Save();
			// The signature is saved after the dive so that it sits under the dive's id. The clone
			// tests expect this exact string back.
			dive.Sig.Sig = "14,16*24,11";
			dive.Sig.SaveSyncUpdate();
			// The tank and the stop take their ids straight from the counters and are keyed by the
			// dive's id; the delete and clone tests look them up by that id.
			PPCTank tank = new PPCTank(-1, dive.ID);
			tank.ID = PPCTanks.getNextId();
			tank.Size = "12";
			tank.Save();
			PPCDecoStop stop = new PPCDecoStop(-1, dive.ID);
			stop.ID = PPCDecoStops.getNextId();
			stop.Depth = 5;
			stop.Save();
			return dive;
		}

		// Starts the program on the log database and opens the dive log from the home screen
		void Open()
		{
			// A second Open closes the earlier log and disposes its home screen, so the list is
			// rebuilt from the database rather than kept in memory.
			if (log != null)
			{
				log.Close();
				home.Dispose();
			}
			// Cleared so that the new home screen does not come up with a dive or statistics form
			// kept from the earlier one.
			Program.formDive = null;
			Program.formStatistics = null;
			home = new formMain();
			log = new FormPPCDiveLog(home);
			log.Show();
		}

		static Control Find(Form form, string name)
		{
			// Searches nested controls, such as those on tab pages and panels. Indexing [0] throws
			// if no control has that name, which fails the test.
			return form.Controls.Find(name, true)[0];
		}

		static object Field(object form, string name)
		{
			// Menu items and the signature pad are reached through their private fields by
			// reflection; menu items are not in the Controls tree.
			return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		static void Click(Form form, string menuItem)
		{
			((MenuItem)Field(form, menuItem)).PerformClick();
		}

		// Fills the named fields (name, text, ...) and presses the button named last
		static void Enter(Form form, params string[] fields)
		{
			// The loop stops while a name still lacks its text, so the odd last entry is left for
			// the button. With five strings, the pairs 0/1 and 2/3 are set and the button is entry
			// 4.
			for (int i = 0; i + 1 < fields.Length; i += 2)
				Set(form, fields[i], fields[i + 1]);
			((Button)Find(form, fields[fields.Length - 1])).PerformClick();
		}

		static void Set(Form form, string name, string value)
		{
			// Radio buttons take "True" or "False", date pickers a parsed date such as 2007-05-12,
			// and every other control, combo boxes included, takes its Text.
			Control c = Find(form, name);
			if (c is CheckBox)	// as a tap does: Checked alone raises no CheckStateChanged under Mono
				((CheckBox)c).CheckState = value == "True" ? CheckState.Checked : CheckState.Unchecked;
			else if (c is RadioButton)
				((RadioButton)c).Checked = value == "True";
			else if (c is DateTimePicker)
				((DateTimePicker)c).Value = DateTime.Parse(value);
			else
				c.Text = value;
		}

		static string Get(Form form, string name)
		{
			// Mirrors Set, so entered and shown values compare as the same strings: boxes as True
			// or False, and dates as yyyy-MM-dd.
			Control c = Find(form, name);
			if (c is CheckBox)
				return ((CheckBox)c).Checked.ToString();
			if (c is RadioButton)
				return ((RadioButton)c).Checked.ToString();
			if (c is DateTimePicker)
				return ((DateTimePicker)c).Value.ToString("yyyy-MM-dd");
			return c.Text;
		}

		// The texts of a list's rows, a row's columns joined by '/'
		static string Rows(Form form, string list)
		{
			// Every column, the first included, is followed by '/'. A kit row with an empty first
			// column then reads "/BCD///", and the air row reads "12/200/50/32/68/0/".
			string rows = "";
			foreach (ListViewItem item in ((ListView)Find(form, list)).Items)
				foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
					rows += sub.Text + "/";
			return rows;
		}

		ListView List
		{
			// Looked up on each use, because each Open replaces the log.
			get { return (ListView)Find(log, "listViewDives"); }
		}

		// Picks an item of the dive list's context menu on a row (0 New, 2 Edit, 3 Delete, 5 Clone, 6 Clone To Diver)
		void Pick(int item, int row)
		{
			// A row of -1 leaves the selection alone; Pick uses it with New, which needs no row.
			if (row >= 0)
				List.Items[row].Selected = true;
			List.ContextMenu.MenuItems[item].PerformClick();
		}

		// What the diver will do in the form the next pick opens (the dive form, the statistics), before closing it
		static void InNext(Type type, Action<Form> does)
		{
			// Ticks run on the UI thread every 50 ms while the pick's form is up. The timer is
			// stopped before the action so the action runs once, on the first visible form of
			// exactly that type.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.GetType() == type && form.Visible)
					{
						timer.Stop();
						does(form);
						form.Close();
						return;
					}
				}
			};
			timer.Start();
		}

		// Everything the dive form shows of a dive
		static string[] Shown(Form f)
		{
			// The first Parts.Length / 2 slots follow Parts, in its order. The seven after them
			// hold the weather, the imperial menu check, the air rows, the deco rows with the deco
			// depth label, the kit rows, the signature strokes and the lock box.
			string[] shown = new string[Parts.Length / 2 + 7];
			for (int i = 0; i < Parts.Length; i += 2)
				shown[i / 2] = Get(f, Parts[i]);
			string strokes = "";
			// Each point is written as "X,Y " and lines follow one another without a break, so the
			// stroke drawn below reads "14,16 24,16 ".
			foreach (Point[] line in ((SignatureControl)Field(f, "_signature")).Lines)
				foreach (Point p in line)
					strokes += p.X + "," + p.Y + " ";
			int n = Parts.Length / 2;
			shown[n] = Get(f, "comboBoxWeather");
			shown[n + 1] = ((MenuItem)Field(f, "menuItemUnitImperial")).Checked.ToString();
			shown[n + 2] = Rows(f, "listViewAir");
			shown[n + 3] = Rows(f, "listViewDecoStops") + Get(f, "labelDecoDepth");
			shown[n + 4] = Rows(f, "listViewKit");
			shown[n + 5] = strokes;
			shown[n + 6] = Get(f, "checkBoxLock");
			return shown;
		}

		[Fact]
		public void LoggedDiveComesBackTheSame()
		{
			// A kit of the diver's, so the dive form's kit list has a row to tick.
			PPCDiveKits.LoadMaxId();
			PPCDiveKit kit = new PPCDiveKit(-1);
			kit.ProvideNewID(PPCDiveKits.getNextId());
			kit.DiverID = diver.ID;
			kit.type = "BCD";
			kit.Save();
			Open();
			string[] reopened = null;
			bool clearable = true;
			// Queued before Pick(0, -1) below, which opens the new dive's form.
			InNext(typeof(FormPPCDive), delegate(Form f)
			{
				for (int i = 0; i < Parts.Length; i += 2)
					Set(f, Parts[i], Parts[i + 1]);
				Click(f, "menuItemWeather");
				Enter(f, "comboBoxWeather", "Partly Cloudy", "buttonWeatherOK");
				// Imperial units are switched on before the deco stop is entered; the reopened
				// form still shows 4.5 in both the stop row and labelDecoDepth.
				Click(f, "menuItemUnitImperial");
				Click(f, "menuItemDecoStop");
				Click(f, "menuItemDecoStopsNew");
				Enter(f, "textBoxDecoStopDepth", "4.5", "textBoxDecoStopTime", "3", "buttonDecoStopOK");
				((TabControl)Find(f, "tabControl1")).SelectedIndex = 1;
				Click(f, "menuItemAir");
				Click(f, "menuItemTankNew");
				Enter(f, "textBoxGasMixSize", "12", "textBoxGasMixStart", "200", "textBoxGasMixEnd", "50", "textBoxGasMixO2", "32", "textBoxGasMixN2", "68", "textBoxGasMixHe", "0", "buttonGasMixOK");
				// The row is ticked while checkBoxKitShow is off. The expected "/BCD///" shows the
				// row is still listed once the box is back on.
				Set(f, "checkBoxKitShow", "False");
				((ListView)Find(f, "listViewKit")).Items[0].Checked = true;
				Set(f, "checkBoxKitShow", "True");
				Control pad = (Control)Field(f, "_signature");
				// The pad's protected mouse handlers are called by reflection: down at (14,16), a
				// move to (24,16), then up. All points use y 16.
				string[] strokes = { "OnMouseDown", "14", "OnMouseMove", "24", "OnMouseUp", "24" };
				for (int i = 0; i < strokes.Length; i += 2)
					typeof(Control).GetMethod(strokes[i], BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pad,
						new object[] { new MouseEventArgs(MouseButtons.Left, 1, int.Parse(strokes[i + 1]), 16, 0) });
				Set(f, "checkBoxLock", "True");
				// Read after the lock box is ticked.
				clearable = Find(f, "buttonSignatureClear").Enabled;
			});
			Pick(0, -1);
			// Column 1 of the list holds the location.
			Assert.Equal("Red Sea", List.Items[0].SubItems[1].Text);

			// The log is reopened so that the Edit pick loads the dive from the database.
			Open();
			InNext(typeof(FormPPCDive), delegate(Form f) { reopened = Shown(f); });
			Pick(2, 0);

			string[] entered = new string[Parts.Length / 2 + 7];
			for (int i = 0; i < Parts.Length; i += 2)
				entered[i / 2] = Parts[i + 1];
			// The seven extra slots, in Shown's order. The deco slot is the row "4.5/3/" followed
			// by the label "4.5".
			new string[] { "Partly Cloudy", "True", "12/200/50/32/68/0/", "4.5/3/4.5", "/BCD///", "14,16 24,16 ", "True" }.CopyTo(entered, Parts.Length / 2);
			Assert.Equal(entered, reopened);
			Assert.False(clearable);	// a locked dive's signature is not cleared
		}

		[Fact]
		public void EditedDiveListedAndSaved()
		{
			PPCDive dive = SaveDive(1, "28", "10", "11");
			Open();
			InNext(typeof(FormPPCDive), delegate(Form f)
			{
				Set(f, "comboBoxLocation", "Malta");
				// The dive number is emptied; the saved DiveNo asserted below is still 1.
				Set(f, "textBoxDive", "");
				Set(f, "textBoxDepth", "31");
				Set(f, "textBoxTimeInMinutes", "60");
				// Leaving the field is what checks it. "60" is saved as "59", as asserted below.
				typeof(Control).GetMethod("OnLostFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find(f, "textBoxTimeInMinutes"), new object[] { EventArgs.Empty });
			});
			Pick(2, 0);

			Assert.Equal("Malta", List.Items[0].SubItems[1].Text);
			PPCDive saved = new PPCDive(dive.ID, diver.ID);
			Assert.Equal("Malta", saved.Location);
			Assert.Equal("31", saved.Depth);
			Assert.Equal("59", saved.TimeInMinutes);
			// The site, which this test does not touch, keeps the value SaveDive gave it.
			Assert.Equal("Thistlegorm", saved.Site);
			Assert.Equal(1, saved.DiveNo);
		}

		[Fact]
		public void DiveFormFollowsTheCurrentDiver()
		{
			PPCDiver marco = SaveDiver("Marco");
			// Marco has no lock support, so the second new-dive form should hide the lock box.
			marco.SupportLock = false;
			marco.Save();
			Open();
			bool[] lockShown = new bool[2];
			// In the first pass the current diver is the one from the constructor; after it, Marco
			// is made current and the home screen is refreshed, so the second pass sees Marco.
			for (int i = 0; i < 2; i++)
			{
				InNext(typeof(FormPPCDive), delegate(Form f)
				{
					((TabControl)Find(f, "tabControl1")).SelectedIndex = 2;
					lockShown[i] = Find(f, "checkBoxLock").Visible;
				});
				Pick(0, -1);
				// Divers -> Set as Current; the home screen reloads the diver's lists
				Program.DiverList.setCurrentDiver(marco.ID);
				home.MainRefresh();
			}

			Assert.Equal(new bool[] { true, false }, lockShown);
		}

		[Fact]
		public void DeletedDiveGoesWithItsTanksAndStops()
		{
			PPCDive dive = SaveDive(1, "28", "10", "11");
			Open();
			// Context menu item 3 is Delete, applied to row 0.
			Pick(3, 0);

			Assert.Empty(List.Items);
			// The total label on the log drops to 0 along with the list.
			Assert.Equal("0", Find(log, "labelTotalDives").Text);
			Assert.Equal(0, new PPCDives(diver.ID).Count);
			// The tanks and stops keyed by the deleted dive's id are gone as well.
			Assert.Equal(0, new PPCTanks(dive.ID).Count);
			Assert.Equal(0, new PPCDecoStops(dive.ID).Count);
		}

		[Fact]
		public void ClonedDiveHasItsOwnTankStopAndSignature()
		{
			PPCDive dive = SaveDive(1, "28", "10", "11");
			Open();
			// Context menu item 5 is Clone.
			Pick(5, 0);

			Assert.Equal(2, List.Items.Count);
			PPCDives dives = new PPCDives(diver.ID);
			// Whichever of the two dives is not the original is taken, so the test does not depend
			// on list order.
			PPCDive clone = dives.getDive(dives.GetDiveDetail(0).ID == dive.ID ? 1 : 0);
			Assert.Equal("Thistlegorm", clone.Site);
			Assert.Equal("12", ((PPCTank)new PPCTanks(clone.ID).getTank(0)).Size);
			Assert.Equal(5, new PPCDecoStops(clone.ID).getDecoStop(0).Depth);
			// The signature string saved by SaveDive comes back unchanged under the clone's id.
			Assert.Equal("14,16*24,11", new PPCSignature(clone.ID).Sig);
			// No tank is left under -1, the id of a dive not yet given one, so the clone's tank is
			// stored under the clone's id.
			Assert.Equal(0, new PPCTanks(-1).Count);
		}

		[Fact]
		public void DiveClonedToAnotherDiver()
		{
			SaveDive(1, "28", "10", "11");
			PPCDiver marco = SaveDiver("Marco");
			Open();
			// the log shown a second time loads again
			typeof(FormPPCDiveLog).GetMethod("FormPPCDiveLog_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(log, new object[] { log, EventArgs.Empty });
			// Context menu item 6 is Clone To Diver, on row 0.
			Pick(6, 0);
			// (under Mono the tap on the row also opens the dive; the list comes back from it without a selection)
			List.Items[0].Selected = false;
			ComboBox to = (ComboBox)Find(log, "comboBoxDiver");
			// Only Marco is offered; the current diver is not among the targets.
			Assert.Equal("Marco", Assert.Single(to.Items));
			((Button)Find(log, "buttonCloneOK")).PerformClick();

			PPCDives dives = new PPCDives(marco.ID);
			Assert.Equal(1, dives.Count);
			Assert.Equal("Thistlegorm", dives.getDive(0).Site);
			Assert.Equal("12", ((PPCTank)new PPCTanks(dives.GetDiveDetail(0).ID).getTank(0)).Size);
			// Cloning leaves the original diver's dive in place.
			Assert.Equal(1, new PPCDives(diver.ID).Count);
		}

		[Fact]
		public void StatisticsTotalsOfThreeDives()
		{
			// Bottom times are 18, 32 and 25 min, since SaveDive copies the depth into them.
			SaveDive(1, "18", "9", "10");
			SaveDive(2, "32", "13", "14");
			SaveDive(3, "25", "16", "18");
			Open();
			string[] shown = null;
			InNext(typeof(FormPPCStatistics), delegate(Form f)
			{
				shown = new string[] { Get(f, "labelTotalDiveTime"), Get(f, "labelAvgDiveTime"), Get(f, "labelMaxDiveTime"), Get(f, "labelAvgDepth") };
			});
			// The statistics form opens here; the InNext queued above reads its labels.
			Click(log, "menuItemStatistics");
			log.Close();

			// times in to out: 60, 60 and 120 min
			Assert.Equal(new string[] { "4 hrs 0 mins", "1 hrs 20 mins", "120 mins", "25 m" }, shown);
			// the home screen, shown again, totals the bottom times (75 min) and the deepest dive
			Assert.Equal("3", ((Label)Field(home, "labelTotalDives")).Text);
			Assert.Equal("1 hrs 15 mins", ((Label)Field(home, "labelTotalDiveTime")).Text);
			// The average is 75 / 3 = 25 min of bottom time.
			Assert.Equal("0 hrs 25 mins", ((Label)Field(home, "labelAvgDiveTime")).Text);
			// The deepest of the depths 18, 32 and 25.
			Assert.Equal("32", ((Label)Field(home, "labelMaxDepth")).Text);
		}

		[Fact]
		public void ListShowsTheRangeSortedByColumn()
		{
			// Dive number 10 checks that the list orders by number and not by text, where 10 would
			// sort before 2.
			foreach (int no in new int[] { 1, 2, 3, 10 })
				SaveDive(no, "20", "10", "11");
			Open();
			Click(log, "menuItemSettings");
			// The range runs from 2 to 10, so dive 1 drops out.
			Enter(log, "radioButtonShowRange", "True", "textBoxRangeFrom", "2", "textBoxRangeTo", "10", "buttonSettingsOK");
			Assert.Equal("2 3 10 ", Numbers());
			// A click on column 0 reverses the order: "10 3 2" rather than the text order "3 2
			// 10".
			typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(List, new object[] { new ColumnClickEventArgs(0) });
			Assert.Equal("10 3 2 ", Numbers());

			// After reopening, the range is still applied and the order is ascending again.
			Open();
			Assert.Equal("2 3 10 ", Numbers());
		}

		string Numbers()
		{
			// Column 0, the dive number, of each listed row, each followed by a space.
			string numbers = "";
			foreach (ListViewItem item in List.Items)
				numbers += item.Text + " ";
			return numbers;
		}
	}
}
