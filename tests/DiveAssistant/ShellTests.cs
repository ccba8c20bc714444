/*
 * Drives the home screen and the diver, dive log, weight, dive site and settings screens through
 * their menus, fields and buttons. Each test then checks both the screen and a fresh load from the
 * database. Every test starts from a database rebuilt by the constructor, so ids begin again and
 * no rows from another test remain. A modal dialog blocks the click that opens it, so WhenShown
 * arms a timer before the click. The timer's ticks run inside the dialog's message loop and fill
 * or close the dialog, which lets the click return before the assertions run.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Selmerix.DiveAssistant.PocketPC;
using Xunit;

namespace Tests.DiveAssistant
{
	// The home screen and the first commit's screens, driven through their own menus, fields and buttons;
	// formMain fills Program's lists from a fresh log database, as the program does at its start.
	public class ShellTests : IDisposable
	{
		PPCDiver diver;
		formMain home;

		public ShellTests()
		{
			// Closing the log connection first lets the database file be deleted and then created
			// again by SetupDatabase.
			PPCConnection.getLogConnection().Close();
			File.Delete(Program.Path + "DiveLog.sdf");
			PPCConnection.SetupDatabase();
			// Id counters are reloaded from the new empty database, so getNextId hands out ids
			// that match it instead of going on from an earlier test.
			PPCDivers.LoadMaxId();
			Dives.LoadMaxId();
			Settings.DiveLogShow = "full";
			// Program keeps these forms in static fields shared by all tests, so they are cleared
			// to keep a form left by another test out of this one.
			Program.formDive = null;
			Program.formDiveSites = null;
		}

		void SaveDiver()
		{
			// A diver built with -1 gets its id from ProvideNewID before Save, and is then made
			// current through a separate PPCDivers list.
			diver = new PPCDiver(-1);
			diver.ProvideNewID(PPCDivers.getNextId());
			diver.DiverName = "Sylvia";
			diver.Unit = "imperial";
			diver.AlertDays = "15";
			diver.Save();
			new PPCDivers(-1).setCurrentDiver(diver.ID);
		}

		public void Dispose()
		{
			if (home != null)
				home.Dispose();
		}

		static Control Find(Form form, string name)
		{
			// Searches nested controls too; when no control has the name, indexing the empty array
			// throws and fails the test.
			return form.Controls.Find(name, true)[0];
		}

		static object Field(object form, string name)
		{
			// Reads a private instance field by reflection; if the name is wrong, GetField returns
			// null and GetValue throws NullReferenceException.
			return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		// Fills the named fields (name, text, ...) and presses the button named last
		static void Enter(Form form, params string[] fields)
		{
			// Reads pairs two at a time: for ("comboBoxType", "Salt", "buttonOK") it sets one
			// field at i=0, stops at i=2 because 3 < 3 fails, and clicks the last entry.
			for (int i = 0; i + 1 < fields.Length; i += 2)
				Find(form, fields[i]).Text = fields[i + 1];
			((Button)Find(form, fields[fields.Length - 1])).PerformClick();
		}

		// Once the form picked by 'which' shows (a modal dialog or message box), does 'act' to it
		static void WhenShown(Func<Form> which, Action<Form> act)
		{
			// A Windows Forms timer ticks on the UI thread, also inside a modal dialog's message
			// loop, so 'act' can run while ShowDialog blocks the caller.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form f = which();
				// Polls every 50 ms until the form exists and is visible; stopping before 'act'
				// keeps a closed dialog from being acted on twice.
				if (f == null || !f.Visible)
					return;
				timer.Stop();
				act(f);
			};
			timer.Start();
		}

		// The open form of one of these types (Mono's message box is a MessageBoxForm)
		internal static Form Shown(params string[] types)
		{
			// Matching by type name lets a caller wait for whichever of several forms shows first;
			// returns the first visible match, or null.
			foreach (Form f in Application.OpenForms)
				if (f.Visible && Array.IndexOf(types, f.GetType().Name) >= 0)
					return f;
			return null;
		}

		void SaveDives(params int[] numbers)
		{
			foreach (int no in numbers)
			{
				// Only the dive number is set, so SaveDives(1, 5) leaves a gap that separates the
				// highest number from the count.
				PPCDive dive = new PPCDive(-1, diver.ID);
				dive.ProvideNewID(Dives.getNextId());
				dive.DiveNo = no;
				dive.Save();
			}
		}

		[Fact]
		public void FirstDiverAddedBecomesCurrentOnTheHomeScreen()
		{
			new PPCDivers(-1).setCurrentDiver(-1);
			home = new formMain();
			// Clearing these static form fields makes the timers wait for the forms this click
			// opens, not stale ones.
			formMain.fDivers = null;
			formMain.fDiver = null;
			// Both timers are armed before the click. Once shown, the diver form gets its name and
			// is closed; once shown, the divers list has its first menu item clicked and is
			// closed.
			WhenShown(delegate { return formMain.fDiver; }, delegate(Form f) { Find(f, "textBoxName").Text = "Jacques"; f.Close(); });
			WhenShown(delegate { return formMain.fDivers; }, delegate(Form f) { f.Menu.MenuItems[0].PerformClick(); f.Close(); });
			home.Menu.MenuItems[0].PerformClick();

			// The new diver is the only row, hence index 0, and must be current both in Program's
			// list and on the home screen label.
			PPCDiver added = new PPCDivers(-1).getDiver(0);
			Assert.Equal("Jacques", added.DiverName);
			Assert.Equal(added.ID, Program.DiverList.getCurrentDiver());
			Assert.Equal("Jacques", ((Label)Field(home, "labelCurrentUser")).Text);
		}

		[Fact]
		public void NewDiveGetsTheNextDiveNumber()
		{
			SaveDiver();
			// With dives 1 and 5 saved, the added dive must be numbered 6, one past the highest,
			// while the total becomes 3.
			SaveDives(1, 5);
			home = new formMain();
			FormPPCDiveLog log = new FormPPCDiveLog(home);
			log.Show();
			WhenShown(delegate { return Shown("FormPPCDive", "MessageBoxForm"); }, delegate(Form f) { f.Close(); });
			log.Menu.MenuItems[0].PerformClick();


			Assert.Equal(3, Program.DiveList.Count);
			Assert.Equal(6, new PPCDives(diver.ID).MaxDiveNo);
			Assert.Equal("3", Find(log, "labelTotalDives").Text);
			log.Close();
		}

		[Fact]
		public void UnregisteredDiveLogRefusesTheSixteenthDive()
		{
			SaveDiver();
			SaveDives(1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15);
			home = new formMain();
			FormPPCDiveLog log = new FormPPCDiveLog(home);
			log.Show();
			string said = null;
			// An empty caption means the text is read from the private msgbox_text field;
			// otherwise the caption is kept, so a dive form opened in its place fails the
			// StartsWith check.
			WhenShown(delegate { return Shown("MessageBoxForm", "FormPPCDive"); }, delegate(Form f) { said = f.Text == "" ? (string)Field(f, "msgbox_text") : f.Text; f.Close(); });
			log.Menu.MenuItems[0].PerformClick();

			Assert.StartsWith("Please register the application.", said);
			Assert.Null(Program.formDive);
			Assert.Equal(15, new PPCDives(diver.ID).Count);
			log.Close();
		}

		[Fact]
		public void WeightAdded()
		{
			// The constructor does not reload weight ids, so they are reloaded here from the fresh
			// database.
			PPCWeights.LoadMaxId();
			SaveDiver();
			home = new formMain();
			FormPPCWeight form = new FormPPCWeight();
			form.InitForm(home, diver);
			form.Show();
			form.Menu.MenuItems[0].PerformClick();
			Enter(form, "comboBoxType", "Salt", "textBoxConditions", "5mm wetsuit", "textBoxWeight", "6", "buttonOK");

			Assert.Equal("5mm wetsuit", ((ListView)Find(form, "listViewWeights")).Items[0].SubItems[1].Text);
			PPCWeight weight = (PPCWeight)new PPCWeights(diver.ID).getWeight(0);
			Assert.Equal("Salt", weight.Type);
			Assert.Equal("6", weight.DiveWeight);
			form.Close();
		}

		[Fact]
		public void DiveSiteAddedToItsLocation()
		{
			SaveDiver();
			// Two locations are saved so the site can later be moved from Red Sea to Sinai.
			PPCLocations.LoadMaxId();
			PPCLocation location = new PPCLocation(-1, diver.ID);
			location.ProvideNewID(PPCLocations.getNextId());
			location.location = "Red Sea";
			location.Save();
			PPCLocation sinai = new PPCLocation(-1, diver.ID);
			sinai.ProvideNewID(PPCLocations.getNextId());
			sinai.location = "Sinai";
			sinai.Save();
			home = new formMain();
			FormPPCDiveSites form = new FormPPCDiveSites();
			form.InitForm(diver, Program.LocationList, home);
			form.Show();
			form.Menu.MenuItems[0].PerformClick();
			Enter(form, "comboBoxPanelLocation", "Red Sea", "textBoxDiveSite", "Thistlegorm", "textBoxLatitude", "27.81", "buttonOK");

			Assert.Equal("Thistlegorm", ((ListView)Find(form, "listViewDiveSites")).Items[0].Text);
			PPCDiveSite site = new PPCLocations(diver.ID).getIDLocation(location.ID).getDiveSite(0);
			Assert.Equal("Thistlegorm", site.Name);
			Assert.Equal("27.81", site.Latitude);

			// moved to another location: listed there alone, and saved there
			((ListView)Find(form, "listViewDiveSites")).Items[0].Selected = true;
			((MenuItem)Field(form, "menuItemEdit")).PerformClick();
			Enter(form, "comboBoxPanelLocation", "Sinai", "buttonOK");
			// Red Sea, whose sites the list was showing, is left empty once its only site moves.
			Assert.Empty(((ListView)Find(form, "listViewDiveSites")).Items);
			Assert.Equal("Thistlegorm", Program.LocationList.getIDLocation(sinai.ID).getDiveSite(0).Name);
			Assert.Equal("Thistlegorm", new PPCLocations(diver.ID).getIDLocation(sinai.ID).getDiveSite(0).Name);
			form.Close();
		}

		[Fact]
		public void SettingsSavedOnClosing()
		{
			SaveDiver();
			home = new formMain();
			FormSettings form = new FormSettings(home);
			form.Show();
			((RadioButton)Find(form, "radioButtonMetric")).Checked = true;
			((RadioButton)Find(form, "radioButtonAlertAdvance")).Checked = true;
			// Only the controls are changed, so the loaded values show that Close alone wrote them
			// to the diver.
			Find(form, "textBoxAlertDays").Text = "30";
			form.Close();

			PPCDiver loaded = new PPCDivers(-1).getIdDiver(diver.ID);
			Assert.Equal("metric", loaded.Unit);
			// The alert-in-advance option is stored as 2.
			Assert.Equal(2, loaded.Alert);
			Assert.Equal("30", loaded.AlertDays);
		}
	}
}
