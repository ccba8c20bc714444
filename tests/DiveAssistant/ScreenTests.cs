/*
 * Drives the diver, kit, buddy, location, operator, GPS, profile, statistics and dive-plan screens
 * through their menus and buttons against a freshly rebuilt log database. Each test builds its
 * screen on the bare parent form, uses its first menu item to add, and reads the saved records
 * back through new list objects. Modal dialogs are answered by OnDialog, which is queued before
 * the click that opens the dialog; a timer polls a getter until that dialog is visible, fills it
 * and closes it. Dispose releases the parent and the static kit and qualification dialogs that
 * formMain keeps.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1Chart;
using Selmerix.DiveAssistant.PocketPC;
using Selmerix.DiveTables.PocketPC;
using Xunit;

namespace Tests.DiveAssistant
{
	// The screens driven through their own menus, fields and buttons, against a fresh log database.
	public class ScreenTests : IDisposable
	{
		/// <summary>
		/// The parent passed to each screen's InitForm; it is disposed after each test.
		/// </summary>
		Form parent = new Form();
		/// <summary>
		/// Imperial, with US Navy as the default table, and made current through Program.DiverList.
		/// </summary>
		PPCDiver diver;

		public ScreenTests()
		{
			// Closed before the delete so that SetupDatabase builds a fresh file.
			PPCConnection.getLogConnection().Close();
			File.Delete(Program.Path + "DiveLog.sdf");
			PPCConnection.SetupDatabase();
			PPCDivers.LoadMaxId();
			Dives.LoadMaxId();
			diver = new PPCDiver(-1);
			diver.ProvideNewID(PPCDivers.getNextId());
			diver.DiverName = "Sylvia";
			diver.Unit = "imperial";
			diver.DefaultTable = "US Navy";
			diver.Save();
			// A new list replaces any left on Program by an earlier test, so the screens see this
			// test's diver as current.
			Program.DiverList = new PPCDivers(-1);
			Program.DiverList.setCurrentDiver(diver.ID);
		}

		public void Dispose()
		{
			parent.Dispose();
			// Disposed and nulled, so that a later test's OnDialog waits for the dialog its own
			// screen opens.
			if (formMain.fKit != null)
				formMain.fKit.Dispose();
			if (formMain.fQualification != null)
				formMain.fQualification.Dispose();
			formMain.fKit = null;
			formMain.fQualification = null;
		}

		static Control Find(Form form, string name)
		{
			// Throws if no control has that name, which fails the test.
			return form.Controls.Find(name, true)[0];
		}

		// Fills the named fields (name, text, name, text, ...) and presses the button named last
		static void Enter(Form form, params string[] fields)
		{
			// Unlike the dive log tests' Enter, every field, box or not, is set through Text.
			for (int i = 0; i + 1 < fields.Length; i += 2)
				Find(form, fields[i]).Text = fields[i + 1];
			((Button)Find(form, fields[fields.Length - 1])).PerformClick();
		}

		// Fills the dialog the form opens next (modal), then closes it
		static void OnDialog(Func<Form> dialog, params string[] fields)
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// The getter runs on each tick, because the dialog may not exist until the screen
				// creates it. A null or hidden dialog means wait.
				Form d = dialog();
				if (d == null || !d.Visible)
					return;
				timer.Stop();
				for (int i = 0; i + 1 < fields.Length; i += 2)
					Find(d, fields[i]).Text = fields[i + 1];
				// The dialog is closed without pressing a button; DiverNameAndQualificationSaved
				// shows that the values entered this way are saved.
				d.Close();
			};
			timer.Start();
		}

		static PPCDive SaveDive(int diverId, int no, string depth, string timeOutHours)
		{
			PPCDive dive = new PPCDive(-1, diverId);
			dive.ProvideNewID(Dives.getNextId());
			dive.DiveNo = no;
			// The date is fixed, time in is 9:00 and the group out is E.
			// PlanHandsPressureGroupsToTheDive uses a time out of 10:00 to get a 1:30 surface
			// interval before 11:30.
			dive.DiveDate = new DateTime(2007, 5, 12);
			dive.Depth = depth;
			dive.Unit = "imperial";
			dive.TimeInHours = "9";
			dive.TimeInMinutes = "00";
			dive.TimeOutHours = timeOutHours;
			dive.TimeOutMinutes = "00";
			dive.PressureGroupOut = "E";
			dive.Save();
			return dive;
		}

		[Fact]
		public void DiverNameAndQualificationSaved()
		{
			PPCQualifications.LoadMaxId();
			Program.DiveOrganisationList = new Selmerix.DiveAssistant.DiveOrganisations(-1);
			PPCDiver added = new PPCDiver(-1);
			added.ProvideNewID(PPCDivers.getNextId());
			formPPCDiver form = new formPPCDiver();
			form.InitForm(added, parent);
			form.Show();
			Find(form, "textBoxName").Text = "Jacques";
			// Queued before the first menu item opens the qualification dialog.
			OnDialog(delegate { return formMain.fQualification; }, "comboBoxOrganisation", "CMAS", "comboBoxQualification", "Two Star");
			form.Menu.MenuItems[0].PerformClick();
			form.Close();

			// Read back through a new PPCDivers list, not the form's own diver object.
			PPCDiver loaded = new PPCDivers(-1).getIdDiver(added.ID);
			Assert.Equal("Jacques", loaded.DiverName);
			PPCQualification q = (PPCQualification)loaded.Qualifications.getQualification(0);
			Assert.Equal("CMAS", q.Organisation);
			Assert.Equal("Two Star", q.QualificationName);

			// the qualifications panel: New before an organisation is picked opens nothing to save
			FormPPCQualification quals = new FormPPCQualification();
			quals.InitForm(q, parent);
			quals.Show();
			// Called directly by reflection with a null sender, to show the qualifications panel
			// before New.
			typeof(FormPPCQualification).GetMethod("imageButtonQualification_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(quals, new object[] { null, EventArgs.Empty });
			((MenuItem)typeof(FormPPCQualification).GetField("menuItemQualificationNew", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(quals)).PerformClick();
			((Button)Find(quals, "buttonQualificationOK")).PerformClick();
			Assert.False(Find(quals, "panelQualification").Visible);
			quals.Dispose();
		}

		[Fact]
		public void KitAddedThroughKitScreen()
		{
			PPCDiveKits.LoadMaxId();
			Program.DiveKitList = new PPCDiveKits(diver.ID);
			Program.KitTypes = new DiveKitTypes();
			formPPCDiveKits form = new formPPCDiveKits(parent);
			form.Show();
			// Queued before the first menu item opens the kit dialog.
			OnDialog(delegate { return formMain.fKit; }, "comboBoxKitType", "Regulator", "textBoxBrand", "Apeks");
			form.Menu.MenuItems[0].PerformClick();

			// The new kit shows in the screen's list and its brand is saved for the diver.
			Assert.Equal("Regulator", ((ListView)Find(form, "listViewKits")).Items[0].Text);
			PPCDiveKit kit = new PPCDiveKits(diver.ID).getDiveKit(0);
			Assert.Equal("Apeks", kit.brand);
			form.Close();
		}

		[Fact]
		public void BuddyAdded()
		{
			PPCBuddies.LoadMaxId();
			FormPPCBuddies form = new FormPPCBuddies();
			form.InitForm(diver, new PPCBuddies(diver.ID), parent);
			form.Show();
			// The first menu item opens the entry fields on this same form, which Enter fills
			// before pressing OK.
			form.Menu.MenuItems[0].PerformClick();
			Enter(form, "textBoxFirstName", "Jacques", "textBoxLastName", "Mayol", "textBoxOrganisation", "CMAS", "buttonOK");
			form.Close();

			PPCBuddy buddy = (PPCBuddy)new PPCBuddies(diver.ID).getBuddy(0);
			Assert.Equal("Mayol", buddy.lastName);
			Assert.Equal("CMAS", buddy.Organisation);
		}

		[Fact]
		public void LocationAddedWithCountry()
		{
			PPCLocations.LoadMaxId();
			FormPPCLocations form = new FormPPCLocations();
			form.InitForm(diver, new PPCLocations(diver.ID), parent);
			form.Show();
			form.Menu.MenuItems[0].PerformClick();
			((ComboBox)Find(form, "comboBoxCountry")).SelectedItem = "Egypt";
			Enter(form, "textBoxLocation", "Red Sea", "buttonOK");
			form.Close();

			PPCLocation location = new PPCLocations(diver.ID).getLocation(0);
			Assert.Equal("Red Sea", location.location);
			Assert.Equal("Egypt", location.Country);
		}

		[Fact]
		public void OperatorAdded()
		{
			FormPPCOperators form = new FormPPCOperators();
			form.InitForm(diver, new PPCOperators(diver.ID), parent);
			form.Show();
			form.Menu.MenuItems[0].PerformClick();
			Enter(form, "textBoxOperatorName", "Blue Planet", "textBoxPhoneNumber", "555 0100", "buttonOK");
			form.Close();

			// Read back for the same diver through a new PPCOperators list.
			PPCOperator op = new PPCOperators(diver.ID).getOperator(0);
			Assert.Equal("Blue Planet", op.OperatorName);
			Assert.Equal("555 0100", op.PhoneNumber);
		}

		[Fact]
		public void GPSPointAddedToDive()
		{
			PPCDive dive = SaveDive(diver.ID, 1, "60", "9");
			FormPPCGPS form = new FormPPCGPS();
			form.InitForm(parent, dive);
			form.Show();
			form.Menu.MenuItems[0].PerformClick();
			Enter(form, "textBoxLatitude", "27.81N", "textBoxLongitude", "33.92E", "textBoxComment", "Wreck", "buttonOK");
			form.Close();

			// Read back through a dive loaded fresh by its id.
			PPCGPSCoordinate point = new PPCDive(dive.ID, diver.ID).GPS().getCoordinate(0);
			Assert.Equal("27.81N", point.Latitude);
			Assert.Equal("Wreck", point.Comment);
		}

		[Fact]
		public void ProfilePointsKeptInTimeOrderUnlessLocked()
		{
			PPCDive dive = new PPCDive(-1, diver.ID);
			// Points are time,depth pairs joined by '|'. The point at time 10 added below lands
			// between times 0 and 20.
			dive.DiveProfile = "0,0|20,18.5";
			FormPPCProfile form = new FormPPCProfile();
			form.InitForm(parent, dive);
			form.Locked = false;
			form.Show();
			form.Menu.MenuItems[0].PerformClick();
			Enter(form, "textBoxTime", "10", "textBoxDepth", "12", "buttonOK");
			form.Close();
			Assert.Equal("0,0|10,12|20,18.5", dive.DiveProfile);

			form = new FormPPCProfile();
			form.InitForm(parent, dive);
			// A locked profile disables adding and has no context menu on its list.
			form.Locked = true;
			form.Show();
			Assert.False(form.Menu.MenuItems[0].Enabled);
			Assert.Null(Find(form, "listViewProfile").ContextMenu);
			form.Close();
		}

		// editing a point to a depth that is no number is refused; after Cancel the point is as it was
		[Fact]
		public void RefusedProfileEditLeavesThePoint()
		{
			PPCDive dive = new PPCDive(-1, diver.ID);
			dive.DiveProfile = "0,0|20,18.5";
			FormPPCProfile form = new FormPPCProfile();
			form.InitForm(parent, dive);
			form.Show();
			ListView list = (ListView)Find(form, "listViewProfile");
			// The second point, (20, 18.5), is the one edited.
			list.Items[1].Selected = true;
			list.ContextMenu.MenuItems[2].PerformClick();
			// No fields are filled; the message box raised by the refused depth is only closed.
			OnDialog(delegate { return ShellTests.Shown("MessageBoxForm"); });
			Enter(form, "textBoxTime", "12", "textBoxDepth", "x", "buttonOK");
			((Button)Find(form, "buttonCancel")).PerformClick();
			form.Close();
			Assert.Equal("0,0|20,18.5", dive.DiveProfile);
		}

		[Fact]
		public void ProfileChartDrawsTheSavedPointsWhenReopened()
		{
			PPCDive dive = SaveDive(diver.ID, 1, "60", "10");
			FormPPCProfile form = new FormPPCProfile();
			form.InitForm(parent, dive);
			form.Show();
			// Points are entered out of time order: (0,0), (3,18), (25,16), (10,18), (42,0).
			string[] points = { "0", "0", "3", "18", "25", "16", "10", "18", "42", "0" };
			for (int i = 0; i < points.Length; i += 2)
			{
				form.Menu.MenuItems[0].PerformClick();
				Enter(form, "textBoxTime", points[i], "textBoxDepth", points[i + 1], "buttonOK");
			}
			form.Close();
			// The dive is saved before it is reloaded by id for the second form.
			dive.Save();

			form = new FormPPCProfile();
			form.InitForm(parent, new PPCDive(dive.ID, diver.ID));
			form.Show();
			ChartDataSeries series = ((C1Chart)Find(form, "chartProfile")).ChartGroups[0].ChartData.SeriesList[0];
			// The chart lists the points by time, and each depth stays with its time: (10,18)
			// comes before (25,16).
			Assert.Equal(new double[] { 0, 3, 10, 25, 42 }, (double[])series.X.CopyDataOut());
			Assert.Equal(new double[] { 0, 18, 18, 16, 0 }, (double[])series.Y.CopyDataOut());
			form.Close();
		}

		[Fact]
		public void StatisticsOfTheDiveLog()
		{
			// Depths of 25, 40 and 95 ft; the deepest gives "95 ft".
			SaveDive(diver.ID, 1, "25", "9");
			SaveDive(diver.ID, 2, "40", "10");
			SaveDive(diver.ID, 3, "95", "10");
			Program.DiveList = new PPCDives(diver.ID);
			FormPPCStatistics form = new FormPPCStatistics(parent);
			form.Show();

			Assert.Equal("3", Find(form, "labelTotalDives").Text);
			Assert.Equal("95 ft", Find(form, "labelMaxDepth").Text);
			ListView depths = (ListView)Find(form, "listViewDepths");
			// Four depth bands. Only the 40 ft dive falls in "30-60 ft", and the third band counts
			// none.
			Assert.Equal(4, depths.Items.Count);
			Assert.Equal("30-60 ft", depths.Items[1].Text);
			Assert.Equal("1", depths.Items[1].SubItems[1].Text);
			Assert.Equal("0", depths.Items[2].SubItems[1].Text);
			Assert.Equal("33", depths.Items[3].SubItems[2].Text);
			form.Close();
		}

		[Fact]
		public void PlanHandsPressureGroupsToTheDive()
		{
			// The shipped table is imported under a new id, which FindSIPG and findPG use below.
			DiveTables.LoadMaxId();
			DiveTable table = new DiveTable(-1);
			table.ProvideNewID(DiveTables.getNextId());
			table.Import(Program.Path + "USNavy.tab");
			table.Save();
			// The first dive, out at 10:00 in group E; the planned dive starts at 11:30, 1:30
			// later.
			SaveDive(diver.ID, 1, "60", "10");
			formMain home = new formMain();
			PPCDive dive = new PPCDive(-1, diver.ID);
			dive.ProvideNewID(Dives.getNextId());
			dive.DiveNo = 2;
			dive.DiveDate = new DateTime(2007, 5, 12);
			dive.TimeInHours = "11";
			dive.TimeInMinutes = "30";

			FormPPCDive diveForm = new FormPPCDive();
			// The dive form is initialised but never shown; the plan form writes its groups to the
			// dive it was given.
			diveForm.InitForm(parent, dive);
			FormPPCDivePlan form = new FormPPCDivePlan();
			form.InitForm(diveForm, dive);
			form.Show();
			Assert.Equal("1", Find(form, "textBoxSIHours").Text);
			Assert.Equal("30", Find(form, "textBoxSIMinutes").Text);
			Find(form, "textBoxDepth").Text = "50";
			Find(form, "textBoxDiveTime").Text = "30";
			// The first menu item applies the plan and hides the plan form.
			form.Menu.MenuItems[0].PerformClick();

			SurfaceInterval si = new SurfaceInterval();
			si.Hours = 1;
			si.Minutes = 30;
			// The expected groups are computed with the same table methods and are not fixed
			// letters.
			string pgIn = PPCDive.FindSIPG(table.ID, "E", si);
			Assert.NotEqual("", pgIn);
			Assert.Equal(pgIn, dive.PressureGroupIn);
			// The group out is the one for 30 min plus the residual nitrogen time of the group in
			// at 50 ft.
			Assert.Equal(PPCDive.findPG(table.ID, 30 + PPCDive.calcResidualNitrogen(table.ID, 50, pgIn), 50), dive.PressureGroupOut);
			Assert.False(form.Visible);
			diveForm.Close();
			home.Dispose();
		}
	}
}
