/*
 * Main window of the Pocket PC dive assistant. It loads the shared lists for the current diver and
 * preloads the max ids of each table. It shows dive totals and alerts for kit service dates and
 * qualification expiry that are coming up. It opens child forms and keeps them for reuse, shows a
 * popup list of dive tables, and runs a sync with the desktop by writing status values through
 * PPCSync and polling them on a timer. Main must set up the database before the form is built,
 * because the constructor reads from it at once.
 */
#region Using directives

using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.WindowsCE.Forms;
using System.Data.SqlServerCe;

using Selmerix.Components;
using static Selmerix.DiveAssistant.PocketPC.Program;

#endregion

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Holds no per-diver data of its own: every stat and alert is rebuilt from the shared lists
	/// each time LoadStats runs.
	/// </summary>
	public class formMain : System.Windows.Forms.Form
	{
		#region privates
		private System.Windows.Forms.MainMenu mainMenu1;
		#endregion

		private Selmerix.Components.ImageButton imageButtonDiveLog;
		private Selmerix.Components.ImageButton imageButtonKit;
		private Selmerix.Components.ImageButton imageButtonTable;
		private System.Windows.Forms.MenuItem menuItemAbout;
		/// <summary>
		/// Each child form is created on first use and kept in one of these static fields, so later
		/// clicks show the same instance again with its state.
		/// </summary>
		public static FormAbout fAbout = null;
		public static FormSettings fSettings = null;
		public static formPPCDivers fDivers = null;
		public static FormPPCDiveLog fLog = null;
		public static formPPCDiveKits fKits = null;
		public static FormPPCDiveKit fKit = null;
		public static FormPPCQualification fQualification = null;
		public static formPPCDiver fDiver = null;
		private System.Windows.Forms.MenuItem menuItemDivers;
		private System.Windows.Forms.MenuItem menuItemSync;
		private System.Windows.Forms.ContextMenu contextMenu2;
		private System.Windows.Forms.MenuItem menuItemTableImport;
		private System.Windows.Forms.MenuItem menuItemTableDelete;
		private System.Windows.Forms.MenuItem menuItemTableOpen;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label labelMaxDepth;
		private System.Windows.Forms.Label labelAvgDiveTime;
		private System.Windows.Forms.Label labelTotalDiveTime;
		private System.Windows.Forms.Label labelTotalDives;
		private System.Windows.Forms.Label labelCurrentUser;
		private System.Windows.Forms.Label labelAlert;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader id;
		private System.Windows.Forms.ColumnHeader columnDetails;
		private System.Windows.Forms.Label labelAlertm;
		private System.Windows.Forms.ColumnHeader ColumnDays;
		private System.Windows.Forms.ColumnHeader columnHeaderType;
		/// <summary>
		/// Supplies the base path for images and table import, the connection check and the sync
		/// flag; it must exist before the constructor loads the button images.
		/// </summary>
		public static DA_App App;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
        /// <summary>
        /// Set to today's date when the form is built; the refresh timer reloads stats when the
        /// device date no longer matches it.
        /// </summary>
        private System.DateTime DateRefreshed;
		private System.Windows.Forms.Timer timerRefresh;
		private System.Windows.Forms.Timer timerSync;
		/// <summary>
		/// Channel for the status values shared with the desktop during a sync; its results feed
		/// the results dialog.
		/// </summary>
		private PPCSync pSync;
		/// <summary>
		/// Counts timerSync ticks spent in the Waiting state; at 3000 ms per tick, 60 ticks give a
		/// timeout of about three minutes.
		/// </summary>
		private int timerCount;
		private System.Windows.Forms.Panel panelDiveTablePopup;
		private System.Windows.Forms.ListView listViewTables;
		private System.Windows.Forms.Button buttonDiveTableOpen;
		private System.Windows.Forms.ColumnHeader columnHeaderTableId;
		private System.Windows.Forms.ColumnHeader columnHeaderTableName;
		private System.Windows.Forms.ColumnHeader columnHeaderUnit;
		private System.Windows.Forms.Panel panelSync;
		private System.Windows.Forms.Button buttonSyncCancel;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label labelSyncDescription;
		private System.Windows.Forms.ProgressBar progressBarSync;
		private System.Windows.Forms.MenuItem menuItemSettings;

		public formMain()
		{
			InitializeComponent();
            this.DateRefreshed = System.DateTime.Today;
            
            DiverList = new PPCDivers(-1);
            DiveOrganisationList = new DiveOrganisations(-1);

            pSync = new PPCSync();
			App = new DA_App();
			int currentDiver = DiverList.getCurrentDiver();
			LoadDiverData(currentDiver);
			Tables = new DiveTables();
			KitTypes = new DiveKitTypes();
			
			//preload the ids
			PPCDivers.LoadMaxId();
			PPCQualifications.LoadMaxId();
			PPCLocations.LoadMaxId();
			PPCBuddies.LoadMaxId();
            PPCDiveKits.LoadMaxId();
            PPCKitServiceHistories.LoadMaxId();
			PPCDives.LoadMaxId();
			PPCDecoStops.LoadMaxId();
			PPCTanks.LoadMaxId();
			DiveOrganisations.LoadMaxId();
			DiveQualifications.LoadMaxId();
			DiveTables.LoadMaxId();
			DiveKitTypes.LoadMaxId();

			Tables.Load();

			imageButtonDiveLog = new Selmerix.Components.ImageButton();
			imageButtonKit = new Selmerix.Components.ImageButton();
			imageButtonTable = new Selmerix.Components.ImageButton();

			// Images are read from files under App.Path; if a file is missing, the Bitmap
			// constructor throws and the form is never created.
			imageButtonDiveLog.Image = new Bitmap(System.IO.Path.Combine(App.Path, "Images/divelogfolder.gif"));
			imageButtonDiveLog.Location = new System.Drawing.Point(5,8);
			imageButtonDiveLog.Size = new System.Drawing.Size(70, 42);
			imageButtonDiveLog.Click += new System.EventHandler(imageButtonDiveLog_Click);
			this.Controls.Add(imageButtonDiveLog);

			imageButtonKit.Image = new Bitmap(System.IO.Path.Combine(App.Path, "Images/divekitfolder.gif"));
			imageButtonKit.Location = new System.Drawing.Point(77,8);
			imageButtonKit.Size = new System.Drawing.Size(70, 42);
			imageButtonKit.Click += new System.EventHandler(imageButtonKit_Click);
			this.Controls.Add(imageButtonKit);

			imageButtonTable.Image = new Bitmap(System.IO.Path.Combine(App.Path, "Images/divetablesfolder.gif"));
			imageButtonTable.Location = new System.Drawing.Point(152,8);
			imageButtonTable.Size = new System.Drawing.Size(80, 42);
			imageButtonTable.Click += new System.EventHandler(imageButtonTable_Click);
			this.Controls.Add(imageButtonTable);
		}

		/// <summary>
		/// Replaces all six per-diver lists with new instances for the given diver. Code that still
		/// holds an old list keeps stale data, which is why the constructor, MainRefresh and the
		/// sync completion all call this.
		/// </summary>
		private void LoadDiverData(int currentDiver)
		{
			LocationList = new PPCLocations(currentDiver);
			BuddyList = new PPCBuddies(currentDiver);
			DiveKitList = new PPCDiveKits(currentDiver);
			DiveList  = new PPCDives(currentDiver);
			OperatorList = new PPCOperators(currentDiver);
			WeightList = new PPCWeights(currentDiver);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the form. The first column of each list view has width 0, so a row's id travels
		/// with it unseen. timerRefresh runs every 60 s from the start, and timerSync (3 s) is off
		/// until a sync begins. progressBarSync has a Maximum of 5 to match the five sync stages.
		/// The two panels are added to Controls first, which puts them on top of the labels when
		/// they are shown.
		/// </summary>
		private void InitializeComponent()
		{ 
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(formMain));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemDivers = new System.Windows.Forms.MenuItem();
			this.menuItemSettings = new System.Windows.Forms.MenuItem();
			this.menuItemSync = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.contextMenu2 = new System.Windows.Forms.ContextMenu();
			this.menuItemTableOpen = new System.Windows.Forms.MenuItem();
			this.menuItemTableImport = new System.Windows.Forms.MenuItem();
			this.menuItemTableDelete = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.labelMaxDepth = new System.Windows.Forms.Label();
			this.labelAvgDiveTime = new System.Windows.Forms.Label();
			this.labelTotalDiveTime = new System.Windows.Forms.Label();
			this.labelTotalDives = new System.Windows.Forms.Label();
			this.labelCurrentUser = new System.Windows.Forms.Label();
			this.labelAlertm = new System.Windows.Forms.Label();
			this.labelAlert = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.id = new System.Windows.Forms.ColumnHeader();
			this.ColumnDays = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
			this.columnDetails = new System.Windows.Forms.ColumnHeader();
			this.timerRefresh = new System.Windows.Forms.Timer();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.timerSync = new System.Windows.Forms.Timer();
			this.panelDiveTablePopup = new System.Windows.Forms.Panel();
			this.listViewTables = new System.Windows.Forms.ListView();
			this.columnHeaderTableId = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTableName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderUnit = new System.Windows.Forms.ColumnHeader();
			this.buttonDiveTableOpen = new System.Windows.Forms.Button();
			this.panelSync = new System.Windows.Forms.Panel();
			this.buttonSyncCancel = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.labelSyncDescription = new System.Windows.Forms.Label();
			this.progressBarSync = new System.Windows.Forms.ProgressBar();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItemDivers);
			this.mainMenu1.MenuItems.Add(this.menuItemSettings);
			this.mainMenu1.MenuItems.Add(this.menuItemSync);
			this.mainMenu1.MenuItems.Add(this.menuItemAbout);
			// 
			// menuItemDivers
			// 
			this.menuItemDivers.Text = "Divers";
			this.menuItemDivers.Click += new System.EventHandler(this.menuItemDivers_Click);
			// 
			// menuItemSettings
			// 
			this.menuItemSettings.Text = "Settings";
			this.menuItemSettings.Click += new System.EventHandler(this.menuItemSettings_Click_1);
			// 
			// menuItemSync
			// 
			this.menuItemSync.Text = "Sync!";
			this.menuItemSync.Click += new System.EventHandler(this.menuItemSync_Click);
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Text = "Help";
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// contextMenu2
			// 
			this.contextMenu2.MenuItems.Add(this.menuItemTableOpen);
			this.contextMenu2.MenuItems.Add(this.menuItemTableImport);
			this.contextMenu2.MenuItems.Add(this.menuItemTableDelete);
			// 
			// menuItemTableOpen
			// 
			this.menuItemTableOpen.Text = "Open";
			this.menuItemTableOpen.Click += new System.EventHandler(this.menuItemTableOpen_Click);
			// 
			// menuItemTableImport
			// 
			this.menuItemTableImport.Text = "Import";
			this.menuItemTableImport.Click += new System.EventHandler(this.menuItemTableImport_Click);
			// 
			// menuItemTableDelete
			// 
			this.menuItemTableDelete.Text = "Delete";
			this.menuItemTableDelete.Click += new System.EventHandler(this.menuItemTableDelete_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 72);
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.Text = "Current User:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 88);
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.Text = "Total Dives:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 104);
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.Text = "Total Dive Time:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 120);
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.Text = "Avg. Dive Time:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 136);
			this.label5.Size = new System.Drawing.Size(72, 16);
			this.label5.Text = "Max Depth";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.label6.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(152)), ((System.Byte)(210)));
			this.label6.Location = new System.Drawing.Point(8, 56);
			this.label6.Size = new System.Drawing.Size(88, 16);
			this.label6.Text = "Details";
			// 
			// labelMaxDepth
			// 
			this.labelMaxDepth.Location = new System.Drawing.Point(112, 136);
			this.labelMaxDepth.Size = new System.Drawing.Size(120, 16);
			// 
			// labelAvgDiveTime
			// 
			this.labelAvgDiveTime.Location = new System.Drawing.Point(112, 120);
			this.labelAvgDiveTime.Size = new System.Drawing.Size(120, 16);
			// 
			// labelTotalDiveTime
			// 
			this.labelTotalDiveTime.Location = new System.Drawing.Point(112, 104);
			this.labelTotalDiveTime.Size = new System.Drawing.Size(120, 16);
			// 
			// labelTotalDives
			// 
			this.labelTotalDives.Location = new System.Drawing.Point(112, 88);
			this.labelTotalDives.Size = new System.Drawing.Size(120, 16);
			// 
			// labelCurrentUser
			// 
			this.labelCurrentUser.Location = new System.Drawing.Point(112, 72);
			this.labelCurrentUser.Size = new System.Drawing.Size(120, 16);
			// 
			// labelAlertm
			// 
			this.labelAlertm.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.labelAlertm.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(152)), ((System.Byte)(210)));
			this.labelAlertm.Location = new System.Drawing.Point(8, 160);
			this.labelAlertm.Size = new System.Drawing.Size(88, 16);
			this.labelAlertm.Text = "Alerts";
			// 
			// labelAlert
			// 
			this.labelAlert.Location = new System.Drawing.Point(8, 176);
			this.labelAlert.Size = new System.Drawing.Size(104, 16);
			this.labelAlert.Text = "There are no alerts";
			this.labelAlert.Visible = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(48, 176);
			this.pictureBox2.Size = new System.Drawing.Size(136, 80);
			// 
			// listView1
			// 
			this.listView1.Columns.Add(this.id);
			this.listView1.Columns.Add(this.ColumnDays);
			this.listView1.Columns.Add(this.columnHeaderType);
			this.listView1.Columns.Add(this.columnDetails);
			this.listView1.FullRowSelect = true;
			this.listView1.Location = new System.Drawing.Point(8, 176);
			this.listView1.Size = new System.Drawing.Size(216, 80);
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// id
			// 
			this.id.Text = "ColumnID";
			this.id.Width = 0;
			// 
			// ColumnDays
			// 
			this.ColumnDays.Text = "Days";
			this.ColumnDays.Width = 40;
			// 
			// columnHeaderType
			// 
			this.columnHeaderType.Text = "";
			this.columnHeaderType.Width = 23;
			// 
			// columnDetails
			// 
			this.columnDetails.Text = "Details";
			this.columnDetails.Width = 130;
			// 
			// timerRefresh
			// 
			this.timerRefresh.Enabled = true;
			this.timerRefresh.Interval = 60000;
			this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
			// 
			// timerSync
			// 
			this.timerSync.Interval = 3000;
			this.timerSync.Tick += new System.EventHandler(this.timerSync_Tick);
			// 
			// panelDiveTablePopup
			// 
			this.panelDiveTablePopup.BackColor = System.Drawing.Color.DarkGray;
			this.panelDiveTablePopup.Controls.Add(this.listViewTables);
			this.panelDiveTablePopup.Controls.Add(this.buttonDiveTableOpen);
			this.panelDiveTablePopup.Location = new System.Drawing.Point(8, 48);
			this.panelDiveTablePopup.Size = new System.Drawing.Size(224, 152);
			this.panelDiveTablePopup.Visible = false;
			// 
			// listViewTables
			// 
			this.listViewTables.Columns.Add(this.columnHeaderTableId);
			this.listViewTables.Columns.Add(this.columnHeaderTableName);
			this.listViewTables.Columns.Add(this.columnHeaderUnit);
			this.listViewTables.ContextMenu = this.contextMenu2;
			this.listViewTables.FullRowSelect = true;
			this.listViewTables.Location = new System.Drawing.Point(8, 8);
			this.listViewTables.Size = new System.Drawing.Size(208, 104);
			this.listViewTables.View = System.Windows.Forms.View.Details;
			this.listViewTables.ItemActivate += new System.EventHandler(this.listViewTables_ItemActivate_2);
			// 
			// columnHeaderTableId
			// 
			this.columnHeaderTableId.Text = "Id";
			this.columnHeaderTableId.Width = 0;
			// 
			// columnHeaderTableName
			// 
			this.columnHeaderTableName.Text = "Table";
			this.columnHeaderTableName.Width = 130;
			// 
			// columnHeaderUnit
			// 
			this.columnHeaderUnit.Text = "Unit";
			this.columnHeaderUnit.Width = 60;
			// 
			// buttonDiveTableOpen
			// 
			this.buttonDiveTableOpen.Location = new System.Drawing.Point(80, 120);
			this.buttonDiveTableOpen.Size = new System.Drawing.Size(56, 24);
			this.buttonDiveTableOpen.Text = "Close";
			this.buttonDiveTableOpen.Click += new System.EventHandler(this.buttonDiveTableOpen_Click_3);
			// 
			// panelSync
			// 
			this.panelSync.BackColor = System.Drawing.Color.DarkGray;
			this.panelSync.Controls.Add(this.buttonSyncCancel);
			this.panelSync.Controls.Add(this.label7);
			this.panelSync.Controls.Add(this.labelSyncDescription);
			this.panelSync.Controls.Add(this.progressBarSync);
			this.panelSync.Location = new System.Drawing.Point(24, 104);
			this.panelSync.Size = new System.Drawing.Size(192, 120);
			this.panelSync.Visible = false;
			// 
			// buttonSyncCancel
			// 
			this.buttonSyncCancel.Location = new System.Drawing.Point(64, 88);
			this.buttonSyncCancel.Size = new System.Drawing.Size(64, 24);
			this.buttonSyncCancel.Text = "Cancel";
			this.buttonSyncCancel.Click += new System.EventHandler(this.buttonSyncCancel_Click_1);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 8);
			this.label7.Size = new System.Drawing.Size(160, 16);
			// 
			// labelSyncDescription
			// 
			this.labelSyncDescription.Location = new System.Drawing.Point(16, 56);
			this.labelSyncDescription.Size = new System.Drawing.Size(168, 32);
			// 
			// progressBarSync
			// 
			this.progressBarSync.BackColor = System.Drawing.SystemColors.Control;
			this.progressBarSync.Location = new System.Drawing.Point(16, 32);
			this.progressBarSync.Maximum = 5;
			this.progressBarSync.Size = new System.Drawing.Size(160, 16);
			// 
			// formMain
			// 
			this.Controls.Add(this.panelSync);
			this.Controls.Add(this.panelDiveTablePopup);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.labelMaxDepth);
			this.Controls.Add(this.labelAvgDiveTime);
			this.Controls.Add(this.labelTotalDiveTime);
			this.Controls.Add(this.labelTotalDives);
			this.Controls.Add(this.labelCurrentUser);
			this.Controls.Add(this.labelAlertm);
			this.Controls.Add(this.labelAlert);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.listView1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "Dive Assistant";
			this.Load += new System.EventHandler(this.formMain_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.formMain_Closing);

		}

		[STAThread]
		static void Main() 
		{
			// Runs before the form exists, because the constructor loads lists and max ids from
			// the database.
			PPCConnection.SetupDatabase();
			System.Windows.Forms.Application.Run( new formMain() ); 
		}

		/// <summary>
		/// Items in the table list open on a single tap. After the first stats load, the sync
		/// status values are reset to 0, and the desktop flag to false, so polling starts from a
		/// neutral state.
		/// </summary>
		private void formMain_Load(object sender, System.EventArgs e)
		{

			formSplashscreen Splashscreen = new formSplashscreen();
			Splashscreen.Show();
			listView1.Font = new Font("Microsoft Sans Serif",8.25f,FontStyle.Regular);
			listViewTables.Font = new Font("Microsoft Sans Serif",8.25f,FontStyle.Regular);
			listViewTables.Activation = ItemActivation.OneClick;

			
			MainRefresh();
			pSync.SetDesktopStatus(0);
			pSync.SetPocketPCStatus(0);
			pSync.SetDesktopRunning(false);

		}
		
		/// <summary>
		/// Fills the details labels and the alert list for the current diver. With no divers at
		/// all, it blanks the labels and shows the picture instead of alerts. Parse errors in
		/// AlertDays propagate to the caller; MainRefresh swallows them, but the dialog handlers do
		/// not.
		/// </summary>
		public void LoadStats()
		{

			int i;
			PPCDive dive;
			decimal maxDepth = 0;
			decimal tempDepth = 0;
			int h = 0, m = 0;
			if (DiverList.Count  == 0)
			{
				
				this.listView1.Visible = false;
				pictureBox2.Visible = true;
				labelAlertm.Visible = false;
				labelCurrentUser.Text = "";
				labelTotalDives.Text = "";
				labelTotalDiveTime.Text = "";
				labelAvgDiveTime.Text = "";
				return;
			}


			if (DiverList.Count > 0)
			{
                // If the current id matches no diver, the alerts are hidden, but the dive totals
                // below are still computed from DiveList.
                PPCDiver DiverInfo = (PPCDiver)DiverList.getIdDiver(DiverList.getCurrentDiver());
				if (DiverInfo != null)
				{
					// An Alert of 0 hides alerts, 1 gives a one-day window, and any other value
					// uses AlertDays as the window. An empty AlertDays becomes "15", and that
					// value is written back to the diver object.
					if (DiverInfo.Alert == 0)
					{
						listView1.Visible = false;
						this.pictureBox2.Visible = true;
						labelAlertm.Visible = false;
					}
					else
					{
						// LoadAlert only appends rows, so the list is cleared here first.
						listView1.Items.Clear();
						listView1.Visible = true;
						this.pictureBox2.Visible = false;
						labelAlertm.Visible = true;
						if (DiverInfo.Alert == 1)
						{
							LoadAlert(1,DiverInfo);
						}
						else
						{
							if (DiverInfo.AlertDays == "")
							{
								DiverInfo.AlertDays = "15";
							}
							LoadAlert(Int32.Parse(DiverInfo.AlertDays),DiverInfo);
						}
					}
					labelCurrentUser.Text = DiverInfo.DiverName.ToString();
					labelTotalDives.Text = DiveList.Count.ToString();
				}
				else
				{
					this.listView1.Visible = false;
					pictureBox2.Visible = true;
					labelAlertm.Visible = false;
				}
			}

			// A depth that fails to parse counts as 0 for the maximum. Hours or minutes that fail
			// to parse are simply left out of the sums.
			for (i = 0; i < DiveList.Count; i++)
			{
				dive = (PPCDive)DiveList.getDive(i);
				try
				{
					tempDepth = decimal.Parse(dive.Depth);
				}
				catch (Exception e)
				{
					tempDepth = 0;
				}
				if (tempDepth > maxDepth)
				{
					maxDepth = tempDepth;
				}

				try
				{
					h += Int32.Parse(dive.TimeBottomHours);
				}
				catch (Exception e)
				{
				}
				try
				{
					m += Int32.Parse(dive.TimeBottomMinutes);
				}
				catch(Exception e)
				{
				}
			}
			labelMaxDepth.Text = maxDepth.ToString();
			int avgh,avgm;
			if (DiveList.Count == 0)
			{
				h = 0; m = 0; avgh = 0;avgm = 0;
			}
			else
			{
				// Example: dives of 1h20 and 0h50 give h=1, m=70, so m=130. The average u is
				// 130/2=65 and the total is 2 hrs 10 mins. The average shows as 1 hrs 5 mins.
				m = m + (60*h);
				
				// Both operands are int, so the division truncates before the conversion to
				// decimal; 131 minutes over 2 dives gives 65, not 65.5.
				decimal u = m/DiveList.Count;
				h = (int)m / 60;
				m = m % 60;
				

				avgh = (int)u / 60;
				avgm = (int)(u % 60);
			}
			labelTotalDiveTime.Text = h.ToString()+" hrs "+m.ToString()+" mins";
			labelAvgDiveTime.Text = avgh.ToString()+" hrs "+avgm.ToString()+" mins";
			
		}

		/// <summary>
		/// Appends a row for each kit due for service, and for each expiring qualification of the
		/// diver, that falls from today up to `days` days ahead. Each row's hidden text is "K" or
		/// "Q" plus the id, followed by the days left, the type letter and a description.
		/// </summary>
		public void LoadAlert(int days,PPCDiver pDiver)
		{
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			int i;
			PPCDiveKit kit;
			PPCQualification certi;

			DateTime today = DateTime.Now;
			// Dates are measured from midnight, so the difference counts days from the start of
			// today.
			DateTime dtoday =  new DateTime(today.Year,today.Month,today.Day);

			for (i = 0; i < DiveKitList.Count; i++)
			{
				kit = (PPCDiveKit)DiveKitList.getDiveKit(i);

				TimeSpan difference = new TimeSpan(kit.serviceDate.Ticks - dtoday.Ticks);

				// TimeSpan.Days truncates toward zero. A service date 10 days ahead gives 10,
				// which passes for days=15 and fails for days=1.
				if (difference.Days <= days)
				{
					// Past dates have negative Days and would pass the window test, so this check
					// drops them.
					if (kit.serviceDate.Ticks >= dtoday.Ticks)
					{
						ListViewItem li = new ListViewItem("K"+kit.ID);
						li.SubItems.Add(difference.Days.ToString());
						li.SubItems.Add("K");
						li.SubItems.Add(kit.type+"-"+kit.brand);
						listView1.Items.Add(li);
					}
				}
			}

			for (i = 0; i < pDiver.Qualifications.Count; i++)
			{
				certi = (PPCQualification)pDiver.Qualifications.getQualification(i);

				if (certi.Expires)
				{
					
					TimeSpan difference = new TimeSpan(certi.ExpiryDate.Ticks - dtoday.Ticks);
					
					if (difference.Days <= days)
					{
						if (certi.ExpiryDate.Ticks >= dtoday.Ticks)
						{
							ListViewItem li = new ListViewItem("Q"+certi.ID);
							li.SubItems.Add(difference.Days.ToString());
							li.SubItems.Add("Q");
							li.SubItems.Add(certi.Organisation+" - "+certi.QualificationName);
							listView1.Items.Add(li);
						}
					}
				}
			}
		
			System.Windows.Forms.Cursor.Current = Cursors.Default;

		}
		#region events
		private void imageButtonDiveLog_Click(object sender, System.EventArgs e)
		{
			// The dive log needs a current diver; without one, the dialog is never opened.
			if ((DiverList.Count == 0) || (DiverList.getCurrentDiver() == -1))
			{
				MessageBox.Show("Please add a new diver before accessing the dive log","No diver");
				return;
			}

			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			if (fLog == null)
			{
				FormPPCDiveLog f  = new FormPPCDiveLog(this);
				formMain.fLog = f;
				f.ShowDialog();
			}
			else
			{
				FormPPCDiveLog f = formMain.fLog;
				f.ShowDialog();
				f.Hide();
			}

			// Stats are reloaded after the modal dialog closes, because it may have changed the
			// dives.
			LoadStats();
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}

		private void imageButtonKit_Click(object sender, System.EventArgs e)
		{
			if ((DiverList.Count == 0) || (DiverList.getCurrentDiver() == -1))
			{
				MessageBox.Show("Please add a new diver before accessing dive kit","No diver");
				return;
			}

			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			if (fKits == null)
			{
				formPPCDiveKits f = new formPPCDiveKits(this);
				formMain.fKits = f;
				f.ShowDialog();
			}
			else
			{
				formPPCDiveKits f = formMain.fKits;
				f.ShowDialog();
				f.Hide();
			}
			// Reloaded here because kit edits affect the service alerts.
			LoadStats();
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}

		private void imageButtonTable_Click(object sender, System.EventArgs e)
		{
			// The table list is rebuilt on each open, so imports and deletes show up.
			LoadDiveTables();
			panelDiveTablePopup.Show();
		}

		private void menuItemDivers_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			if (fDivers == null)
			{
				formPPCDivers f = new formPPCDivers(this);
				formMain.fDivers = f;
				f.ShowDialog();
			}
			else
			{
				formPPCDivers f = formMain.fDivers;
				f.ShowDialog();
				f.Hide();
			}

			// fDivers is always set by this point. Changing the diver needs the per-diver lists
			// reloaded; otherwise only the stats are recomputed.
			if (fDivers.isSameDiver == false)
			{
				MainRefresh();
			}
			else
				LoadStats();
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}
		#endregion
 
		/// <summary>
		/// The Settings menu is enabled only while a current diver exists. Any exception from
		/// LoadStats is swallowed, so a bad record leaves the labels partly filled instead of
		/// stopping the caller.
		/// </summary>
		public void MainRefresh()
		{
			if ((DiverList.getCurrentDiver()  == -1) || (DiverList.Count == 0))
			{
				menuItemSettings.Enabled = false;
			}
			else
			{
				menuItemSettings.Enabled = true;
			}
			LoadDiverData(DiverList.getCurrentDiver());
			try 
			{
				LoadStats();				
			}
			catch (Exception e)
			{
			}
		}
		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			if (fAbout == null)
			{
				FormAbout f = new FormAbout(this);
				formMain.fAbout = f;
				f.ShowDialog();
			}
			else
			{
				FormAbout f = formMain.fAbout;
				f.ShowDialog();
				f.Hide();
			}
			
		}

		private void menuItemSettings_Click(object sender, System.EventArgs e)
		{
		}
		/* dive tables */
		private void buttonDiveTableOpen_Click(object sender, System.EventArgs e)
		{
			panelDiveTablePopup.Hide();
		}

		/// <summary>
		/// The table id goes in the hidden first column; the delete and open handlers parse it back
		/// from there.
		/// </summary>
		public void LoadDiveTables()
		{
			listViewTables.Items.Clear();
			int i;
			DiveTable temp;
			int id;
			for (i = 0; i < Tables.Count; i++)
			{
				temp = (DiveTable) Tables.getTable(i);
				id = temp.ID;
				ListViewItem lsvitemCurrentRow = new ListViewItem(id.ToString()); 
					lsvitemCurrentRow.SubItems.Add(temp.Name);
					lsvitemCurrentRow.SubItems.Add(temp.Unit);
					this.listViewTables.Items.Add(lsvitemCurrentRow);
			}
		}

		private void listViewTables_ItemActivate(object sender, System.EventArgs e)
		{
			
		}

		private void timerRefresh_Tick(object sender, System.EventArgs e)
		{
            // Runs every 60 s, but stats are reloaded only when the date differs from
            // DateRefreshed.
            if (DateRefreshed.Date != System.DateTime.Today)
            {
                LoadStats();
            }
		}

		private void menuItemTableOpen_Click(object sender, System.EventArgs e)
		{
			// Open from the context menu follows the same path as tapping a row.
			this.listViewTables_ItemActivate_2(sender,e);
		}

		private void menuItemTableImport_Click(object sender, System.EventArgs e)
		{
			// Import is allowed only when the app is registered.
			if (!Registration.IsRegistered())
			{
				MessageBox.Show("This is an unregistered version of Dive Tables. To import other dive tables please register the application.","Unregistered");
			}
			else
			{
				openFileDialog1.InitialDirectory = App.Path;
				openFileDialog1.Filter = "dive table files (*.tab)|*.tab|All files (*.*)|*.*" ;
				openFileDialog1.FilterIndex = 0 ;
				if(openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					DiveTable table ;
					string path = openFileDialog1.FileName;
					table = new DiveTable(-1);
					// The new id is assigned before Import, so the table carries it when it is
					// saved.
					int id = DiveTables.getNextId();
					table.ProvideNewID(id);
					
					table.Import(path);
					
					// A table that TableExists reports as already present is not saved or added,
					// and no message is shown.
					if (!Tables.TableExists(table))
					{
						table.Save();
						Tables.Add(table);
						LoadDiveTables();
					}
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
			}

		}

		private void menuItemTableDelete_Click(object sender, System.EventArgs e)
		{
			if (listViewTables.SelectedIndices.Count > 0)
			{
				int index = listViewTables.SelectedIndices[0];
				// The id comes from the hidden first column; the row at the same index is then
				// removed from the view.
				int id = int.Parse(((ListViewItem)this.listViewTables.Items[index]).SubItems[0].Text);
				Tables.DeleteTable(id);
				listViewTables.Items.Remove(listViewTables.Items[index]);
			}
		}
		/* DESKTOP-SHARE */
		private void menuItemSync_Click(object sender, System.EventArgs e)
		{
			/* step 1: verify if the pocket pc is connected */
			if (!App.isConnected())
			{
				// Each check returns early with a message, so the panel and the timer start only
				// when both sides are ready.
				MessageBox.Show("The Pocket PC is not connected to the PC. ActiveSync must be connected to synchronize between the Pocket PC and Desktop Editions","Not Connected");
				return;
			}

			/* step 2: verify if the desktop is ready to accept pocket pc values */
			if (!pSync.isDesktopRunning())
			{
				MessageBox.Show("Dive Assistant - Desktop Edition is not running. Please start the application your PC.","Not Connected");
				return;
			}

			/* step 3: send pocket pc dives and wait for a returned file from the desktop*/
			App.SetSync(true);
			// Starts a sync: clears earlier results, shows the panel at stage 1, and sets status 1
			// while SendData runs, then status 2 once the data is sent. The timer then watches the
			// desktop's status.
			pSync.ResetResults();
			progressBarSync.Value = 1;
			panelSync.Show();
			panelSync.Refresh();
			pSync.SetDesktopStatus(0);
			pSync.SetPocketPCStatus(1);
			labelSyncDescription.Text = "Processing Pocket PC data";
			panelSync.Refresh();
			pSync.SendData();
			labelSyncDescription.Text = "Sending Pocket PC data";
			panelSync.Refresh();
			pSync.SetPocketPCStatus(2);
			// timerCount restarts at 0 so the Waiting timeout counts from this sync.
			timerSync.Enabled = true;
			timerCount = 0;
			
		}

		/// <summary>
		/// Runs every 3 s during a sync. Each end state sets the bar to 5 and changes the button to
		/// "Close", which the Cancel handler reads as "sync finished". Losing the connection writes
		/// status -4, and timing out in Waiting writes -1.
		/// </summary>
		private void timerSync_Tick(object sender, System.EventArgs e)
		{
			if (!App.isConnected())
			{
				pSync.SetPocketPCStatus(-4);
				timerSync.Enabled = false;
				progressBarSync.Value = 5;
				labelSyncDescription.Text = "Pocket PC is not connect to Desktop";
				this.buttonSyncCancel.Text = "Close";
				return;
			}
			switch (pSync.GetDesktopStatus())
			{
				// Cancel and failure on the desktop stop polling without writing a status back.
				case (DesktopStatus.Cancelled):
					timerSync.Enabled = false;
					progressBarSync.Value = 5;
					labelSyncDescription.Text = "Cancelled on the desktop";
					this.buttonSyncCancel.Text = "Close";
					break;
				case (DesktopStatus.Failed):
					timerSync.Enabled = false;
					progressBarSync.Value = 5;
					this.buttonSyncCancel.Text = "Close";
					labelSyncDescription.Text = "Synchronization failed/cancelled";
					break;
				case (DesktopStatus.Waiting):
					timerCount = timerCount + 1;
					labelSyncDescription.Text = "Waiting for desktop response";
					if (timerCount >= 60)
					{
						timerSync.Enabled = false;
						progressBarSync.Value = 5;
						pSync.SetPocketPCStatus(-1);
						labelSyncDescription.Text = "Timed out waiting for desktop";
						this.buttonSyncCancel.Text = "Close";
					}
					break;
				case (DesktopStatus.Transferring1):
					progressBarSync.Value = 1;
					labelSyncDescription.Text = "Transferring file to desktop";
					break;
				case (DesktopStatus.Transferring2):
					progressBarSync.Value = 2;
					labelSyncDescription.Text = "Desktop is processing data";
					break;
				case (DesktopStatus.Processing):
					progressBarSync.Value = 3;
					labelSyncDescription.Text = "Receiving file from desktop";
					break;
				case (DesktopStatus.Processing2):
					progressBarSync.Value = 4;
					labelSyncDescription.Text = "Processing desktop data";
					this.Refresh();
					timerSync.Enabled = false;
					// The timer is stopped first, so no later tick sees this status and processes
					// the data twice.
					bool processed = pSync.ProcessDesktopData();
					pSync.SetDesktopStatus(0);
					pSync.SetPocketPCStatus(0);
					this.buttonSyncCancel.Text = "Close";
					progressBarSync.Value = 5;
					// Max ids and the diver list are reloaded whether or not processing succeeded.
					this.ReloadMaxIds();
					DiverList = new PPCDivers(-1);
					LoadDiverData(DiverList.getCurrentDiver());
					if (!processed)
					{
						labelSyncDescription.Text = "Synchronization failed/cancelled";
						break;
					}
					// The last sync date is updated and the results dialog shown only on success.
					pSync.UpdateLastSynced();
					pSync.ClearDelete();
					labelSyncDescription.Text = "Synchronization complete";
					FormPPCSyncResults fResults = new FormPPCSyncResults();
					fResults.InitForm(this, pSync.Results);
					fResults.ShowDialog();
					break;
			}
		}

		/// <summary>
		/// Reloads the same id counters the constructor preloads; a new table type must be added to
		/// both lists.
		/// </summary>
		private void ReloadMaxIds()
		{
			PPCDivers.LoadMaxId();
			PPCQualifications.LoadMaxId();
			PPCLocations.LoadMaxId();
			PPCBuddies.LoadMaxId();
            PPCDiveKits.LoadMaxId();
            PPCKitServiceHistories.LoadMaxId();
			PPCDives.LoadMaxId();
			PPCDecoStops.LoadMaxId();
			PPCTanks.LoadMaxId();
			DiveOrganisations.LoadMaxId();
			DiveQualifications.LoadMaxId();
			DiveTables.LoadMaxId();
			DiveKitTypes.LoadMaxId();
		}

		private void panelSync_GotFocus(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Rebuilds the diver list before MainRefresh, so a changed current diver is picked up.
		/// </summary>
		public void SyncRefresh()
		{
			DiverList = new PPCDivers(-1);
			MainRefresh();
		}

		private void formMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			timerSync.Enabled = false;
			// Writes the same status -2 as the Cancel button, so closing during a sync ends it the
			// same way.
			pSync.SetPocketPCStatus(-2);
		}

		private void buttonDiveTableOpen_Click_3(object sender, System.EventArgs e)
		{
			panelDiveTablePopup.Hide();
		}

		private void buttonSyncCancel_Click_1(object sender, System.EventArgs e)
		{
			// The button text serves as state: "Close" means the sync has ended and the view is
			// refreshed; otherwise an active sync is cancelled with status -2.
			if (this.buttonSyncCancel.Text == "Close")
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
				MainRefresh();
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}
			else
			{
				timerSync.Enabled = false;
				pSync.SetPocketPCStatus(-2);
			}
			panelSync.Hide();
		}

		private void listViewTables_ItemActivate_2(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			// With one-click activation, a single tap opens the selected table in a modeless form;
			// the id is parsed from the item text in the hidden column.
			if (listViewTables.SelectedIndices.Count > 0)
			{
				ListViewItem currentItem;
				int index = listViewTables.SelectedIndices[0];
				currentItem = (ListViewItem)listViewTables.Items[index];
				int tableId = int.Parse(currentItem.Text);
				DiveTable temp = Tables.getIdTable(tableId);
				FormPPCDiveTables f = new FormPPCDiveTables(temp,this);
				panelDiveTablePopup.Hide();
				f.Show();
			}
		}

		
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			MainRefresh();
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}

		private void menuItemSettings_Click_1(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			if (fSettings == null)
			{
				FormSettings f = new FormSettings(this);
				formMain.fSettings = f;
				f.ShowDialog();
			}
			else
			{
				FormSettings f = formMain.fSettings;
				f.ShowDialog();
				f.Hide();
			}
			// Stats are reloaded after the settings dialog closes, since alert settings live on
			// the diver and change the alerts shown.
			this.LoadStats();
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}
	}
}
