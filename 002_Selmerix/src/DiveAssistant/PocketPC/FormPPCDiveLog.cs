/*
 * Shows the current diver's dives in a three-column list and offers new, edit, delete, clone and
 * clone-to-diver actions from the menus. On Load it reads the current diver and the saved show-all
 * or range setting, fills the diver combo and the list, then hides the parent form; Closing shows
 * the parent again. The settings and clone panels are overlays inside the scrolling panel, and the
 * settings panel disables the main menu and list while it is open. New and edited dives go through
 * one FormPPCDive kept in Program.formDive and reused once created. Clicking a column header
 * re-sorts the rows in place.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Selmerix.DiveAssistant;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class FormPPCDiveLog : System.Windows.Forms.Form
	{
		
		// for storing parent form
		private System.Windows.Forms.Form pForm;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemMainNew;
		private System.Windows.Forms.MenuItem menuItemSettings;
		private System.Windows.Forms.MenuItem menuItemStatistics;
		private System.Windows.Forms.Panel panelScroll;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.ListView listViewDives;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItemClone;
		private System.Windows.Forms.MenuItem menuItemCloneToDiver;
		private System.Windows.Forms.Panel panelSettings;
		private System.Windows.Forms.Button buttonSettingsCancel;
		private System.Windows.Forms.Button buttonSettingsOK;
		private System.Windows.Forms.TextBox textBoxRangeTo;
		private System.Windows.Forms.TextBox textBoxRangeFrom;
		private System.Windows.Forms.RadioButton radioButtonShowRange;
		private System.Windows.Forms.RadioButton radioButtonShowAll;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelTotalDives;
		private System.Windows.Forms.ColumnHeader columnHeaderDiveNo;
		private System.Windows.Forms.ColumnHeader columnHeaderLocation;
		private System.Windows.Forms.ColumnHeader columnHeaderDate;
		/// <summary>
		/// Set by EnableControls: true while the settings panel has the menu and list disabled,
		/// false once they are enabled again.
		/// </summary>
		private bool poppedUp = false;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Panel panelClone;
		private System.Windows.Forms.Button buttonCloneCancel;
		private System.Windows.Forms.Button buttonCloneOK;
		private System.Windows.Forms.ComboBox comboBoxDiver;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureBoxPageLogo;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.VScrollBar vScrollBarForm;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		private bool isLoading;
		/// <summary>
		/// Header of the last clicked column; its ascending flag flips on each click, and SortList
		/// reuses it.
		/// </summary>
		private ColHeader clickedCol;
		/// <summary>
		/// Index of the last clicked column, -1 until any column has been clicked.
		/// </summary>
		int column = -1;
		/// <summary>
		/// buttonSettingsOK stores "full" or "range"; menuItemSettings_Click also treats null as
		/// show all, and LoadDiveList tries a range for anything but "full".
		/// </summary>
		string diveLogShow = null;	// none, range, full
		/// <summary>
		/// Range bounds are kept as raw text and only parsed in LoadDiveList, so bad input shows up
		/// there.
		/// </summary>
		string diveLogShowMin = null;
		string diveLogShowMax = null;
		/// <summary>
		/// Current diver's record; its Unit is copied into each new dive.
		/// </summary>
		PPCDiver pDiver;
		/// <summary>
		/// Set by menuItemCloneToDiver_Click and read in buttonCloneOK_Click, because the selection
		/// may change while the clone panel is open.
		/// </summary>
		DiveDetail cloneDetail;	// the dive chosen for Clone To Diver
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The parent is stored before InitializeComponent so Load and Closing can hide and show
		/// it.
		/// </summary>
		public FormPPCDiveLog(System.Windows.Forms.Form aForm)
		{
			//
			// Required for Windows Form Designer support
			//
			pForm = aForm;

			InitializeComponent();

			// A height of 192 means the device scales at twice the 96 dpi design size, so this
			// branch loads a larger logo and doubles every column width (No 30 becomes 60,
			// Location 98 becomes 196, Date 60 becomes 120).
			if(this.CurrentAutoScaleDimensions.Height==192)
			{
				// VGA
				pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.divelogs_vga.gif");
				pictureBoxPageLogo.Bounds = new Rectangle(4, 4, 48, 40);
				// Columns are ColHeader objects because listViewDives_ColumnClick casts each
				// clicked column to ColHeader to read and flip its sort direction.
				listViewDives.Columns.Add(new ColHeader("No",60,HorizontalAlignment.Left,true));
				listViewDives.Columns.Add(new ColHeader("Location",196,HorizontalAlignment.Left,true));
				listViewDives.Columns.Add(new ColHeader("Date",120,HorizontalAlignment.Left,true));
			}
			else
			{
				listViewDives.Columns.Add(new ColHeader("No",30,HorizontalAlignment.Left,true));
				listViewDives.Columns.Add(new ColHeader("Location",98,HorizontalAlignment.Left,true));
				listViewDives.Columns.Add(new ColHeader("Date",60,HorizontalAlignment.Left,true));
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPPCDiveLog));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemMainNew = new System.Windows.Forms.MenuItem();
			this.menuItemSettings = new System.Windows.Forms.MenuItem();
			this.menuItemStatistics = new System.Windows.Forms.MenuItem();
			this.panelScroll = new System.Windows.Forms.Panel();
			this.panelClone = new System.Windows.Forms.Panel();
			this.buttonCloneCancel = new System.Windows.Forms.Button();
			this.buttonCloneOK = new System.Windows.Forms.Button();
			this.comboBoxDiver = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.panelSettings = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonSettingsCancel = new System.Windows.Forms.Button();
			this.buttonSettingsOK = new System.Windows.Forms.Button();
			this.textBoxRangeTo = new System.Windows.Forms.TextBox();
			this.textBoxRangeFrom = new System.Windows.Forms.TextBox();
			this.radioButtonShowRange = new System.Windows.Forms.RadioButton();
			this.radioButtonShowAll = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.labelTotalDives = new System.Windows.Forms.Label();
			this.listViewDives = new System.Windows.Forms.ListView();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItemClone = new System.Windows.Forms.MenuItem();
			this.menuItemCloneToDiver = new System.Windows.Forms.MenuItem();
			this.columnHeaderDiveNo = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderLocation = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
			this.panelMain = new System.Windows.Forms.Panel();
			this.vScrollBarForm = new System.Windows.Forms.VScrollBar();
			this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
			this.label12 = new System.Windows.Forms.Label();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.panelScroll.SuspendLayout();
			this.panelClone.SuspendLayout();
			this.panelSettings.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItemMainNew);
			this.mainMenu1.MenuItems.Add(this.menuItemSettings);
			this.mainMenu1.MenuItems.Add(this.menuItemStatistics);
			// 
			// menuItemMainNew
			// 
			this.menuItemMainNew.Text = "New";
			this.menuItemMainNew.Click += new System.EventHandler(this.menuItemMainNew_Click);
			// 
			// menuItemSettings
			// 
			this.menuItemSettings.Text = "Settings";
			this.menuItemSettings.Click += new System.EventHandler(this.menuItemSettings_Click);
			// 
			// menuItemStatistics
			// 
			this.menuItemStatistics.Text = "Statistics";
			this.menuItemStatistics.Click += new System.EventHandler(this.menuItemStatistics_Click);
			// 
			// panelScroll
			// 
			this.panelScroll.Controls.Add(this.panelClone);
			this.panelScroll.Controls.Add(this.panelSettings);
			this.panelScroll.Controls.Add(this.label2);
			this.panelScroll.Controls.Add(this.labelTotalDives);
			this.panelScroll.Controls.Add(this.listViewDives);
			this.panelScroll.Location = new System.Drawing.Point(0, 0);
			this.panelScroll.Name = "panelScroll";
			this.panelScroll.Size = new System.Drawing.Size(221, 245);
			// 
			// panelClone
			// 
			this.panelClone.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.panelClone.Controls.Add(this.buttonCloneCancel);
			this.panelClone.Controls.Add(this.buttonCloneOK);
			this.panelClone.Controls.Add(this.comboBoxDiver);
			this.panelClone.Controls.Add(this.label4);
			this.panelClone.Location = new System.Drawing.Point(36, 82);
			this.panelClone.Name = "panelClone";
			this.panelClone.Size = new System.Drawing.Size(161, 80);
			this.panelClone.Visible = false;
			// 
			// buttonCloneCancel
			// 
			this.buttonCloneCancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonCloneCancel.Location = new System.Drawing.Point(86, 50);
			this.buttonCloneCancel.Name = "buttonCloneCancel";
			this.buttonCloneCancel.Size = new System.Drawing.Size(72, 20);
			this.buttonCloneCancel.TabIndex = 3;
			this.buttonCloneCancel.Text = "Cancel";
			this.buttonCloneCancel.Click += new System.EventHandler(this.buttonCloneCancel_Click);
			// 
			// buttonCloneOK
			// 
			this.buttonCloneOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonCloneOK.Location = new System.Drawing.Point(3, 50);
			this.buttonCloneOK.Name = "buttonCloneOK";
			this.buttonCloneOK.Size = new System.Drawing.Size(72, 20);
			this.buttonCloneOK.TabIndex = 2;
			this.buttonCloneOK.Text = "OK";
			this.buttonCloneOK.Click += new System.EventHandler(this.buttonCloneOK_Click);
			// 
			// comboBoxDiver
			// 
			this.comboBoxDiver.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxDiver.Location = new System.Drawing.Point(3, 20);
			this.comboBoxDiver.Name = "comboBoxDiver";
			this.comboBoxDiver.Size = new System.Drawing.Size(155, 20);
			this.comboBoxDiver.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(3, 3);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 14);
			this.label4.Text = "Diver";
			// 
			// panelSettings
			// 
			this.panelSettings.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.panelSettings.Controls.Add(this.label1);
			this.panelSettings.Controls.Add(this.label3);
			this.panelSettings.Controls.Add(this.buttonSettingsCancel);
			this.panelSettings.Controls.Add(this.buttonSettingsOK);
			this.panelSettings.Controls.Add(this.textBoxRangeTo);
			this.panelSettings.Controls.Add(this.textBoxRangeFrom);
			this.panelSettings.Controls.Add(this.radioButtonShowRange);
			this.panelSettings.Controls.Add(this.radioButtonShowAll);
			this.panelSettings.Location = new System.Drawing.Point(36, 50);
			this.panelSettings.Name = "panelSettings";
			this.panelSettings.Size = new System.Drawing.Size(161, 127);
			this.panelSettings.Visible = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(28, 73);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(30, 20);
			this.label1.Text = "To";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(28, 46);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 20);
			this.label3.Text = "From";
			// 
			// buttonSettingsCancel
			// 
			this.buttonSettingsCancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonSettingsCancel.Location = new System.Drawing.Point(82, 100);
			this.buttonSettingsCancel.Name = "buttonSettingsCancel";
			this.buttonSettingsCancel.Size = new System.Drawing.Size(72, 20);
			this.buttonSettingsCancel.TabIndex = 5;
			this.buttonSettingsCancel.Text = "Cancel";
			this.buttonSettingsCancel.Click += new System.EventHandler(this.buttonSettingsCancel_Click);
			// 
			// buttonSettingsOK
			// 
			this.buttonSettingsOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonSettingsOK.Location = new System.Drawing.Point(3, 100);
			this.buttonSettingsOK.Name = "buttonSettingsOK";
			this.buttonSettingsOK.Size = new System.Drawing.Size(72, 20);
			this.buttonSettingsOK.TabIndex = 4;
			this.buttonSettingsOK.Text = "OK";
			this.buttonSettingsOK.Click += new System.EventHandler(this.buttonSettingsOK_Click);
			// 
			// textBoxRangeTo
			// 
			this.textBoxRangeTo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxRangeTo.Location = new System.Drawing.Point(67, 73);
			this.textBoxRangeTo.Name = "textBoxRangeTo";
			this.textBoxRangeTo.Size = new System.Drawing.Size(45, 19);
			this.textBoxRangeTo.TabIndex = 3;
			// 
			// textBoxRangeFrom
			// 
			this.textBoxRangeFrom.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxRangeFrom.Location = new System.Drawing.Point(67, 45);
			this.textBoxRangeFrom.Name = "textBoxRangeFrom";
			this.textBoxRangeFrom.Size = new System.Drawing.Size(45, 19);
			this.textBoxRangeFrom.TabIndex = 2;
			// 
			// radioButtonShowRange
			// 
			this.radioButtonShowRange.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.radioButtonShowRange.Location = new System.Drawing.Point(3, 20);
			this.radioButtonShowRange.Name = "radioButtonShowRange";
			this.radioButtonShowRange.Size = new System.Drawing.Size(100, 20);
			this.radioButtonShowRange.TabIndex = 1;
			this.radioButtonShowRange.Text = "Show Range";
			this.radioButtonShowRange.CheckedChanged += new System.EventHandler(this.radioButtonShowRange_CheckedChanged);
			// 
			// radioButtonShowAll
			// 
			this.radioButtonShowAll.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.radioButtonShowAll.Location = new System.Drawing.Point(3, 3);
			this.radioButtonShowAll.Name = "radioButtonShowAll";
			this.radioButtonShowAll.Size = new System.Drawing.Size(100, 20);
			this.radioButtonShowAll.TabIndex = 0;
			this.radioButtonShowAll.Text = "Show All";
			this.radioButtonShowAll.CheckedChanged += new System.EventHandler(this.radioButtonShowAll_CheckedChanged);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(3, 225);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(61, 20);
			this.label2.Text = "Total Dives";
			// 
			// labelTotalDives
			// 
			this.labelTotalDives.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelTotalDives.Location = new System.Drawing.Point(70, 225);
			this.labelTotalDives.Name = "labelTotalDives";
			this.labelTotalDives.Size = new System.Drawing.Size(98, 20);
			this.labelTotalDives.Text = "[TOTAL DIVES]";
			// 
			// listViewDives
			// 
			this.listViewDives.ContextMenu = this.contextMenu1;
			this.listViewDives.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewDives.FullRowSelect = true;
			this.listViewDives.Location = new System.Drawing.Point(3, 3);
			this.listViewDives.Name = "listViewDives";
			this.listViewDives.Size = new System.Drawing.Size(215, 219);
			this.listViewDives.TabIndex = 1;
			this.listViewDives.View = System.Windows.Forms.View.Details;
			this.listViewDives.ItemActivate += new System.EventHandler(this.listViewDives_ItemActivate);
			this.listViewDives.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewDives_ColumnClick);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.Add(this.menuItemNew);
			this.contextMenu1.MenuItems.Add(this.menuItem2);
			this.contextMenu1.MenuItems.Add(this.menuItemEdit);
			this.contextMenu1.MenuItems.Add(this.menuItemDelete);
			this.contextMenu1.MenuItems.Add(this.menuItem5);
			this.contextMenu1.MenuItems.Add(this.menuItemClone);
			this.contextMenu1.MenuItems.Add(this.menuItemCloneToDiver);
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// menuItemNew
			// 
			this.menuItemNew.Text = "New";
			this.menuItemNew.Click += new System.EventHandler(this.menuItemNew_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "-";
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.Text = "Edit";
			this.menuItemEdit.Click += new System.EventHandler(this.menuItemEdit_Click);
			// 
			// menuItemDelete
			// 
			this.menuItemDelete.Text = "Delete";
			this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Text = "-";
			// 
			// menuItemClone
			// 
			this.menuItemClone.Text = "Clone";
			this.menuItemClone.Click += new System.EventHandler(this.menuItemClone_Click);
			// 
			// menuItemCloneToDiver
			// 
			this.menuItemCloneToDiver.Text = "Clone To Diver";
			this.menuItemCloneToDiver.Click += new System.EventHandler(this.menuItemCloneToDiver_Click);
			// 
			// columnHeaderDiveNo
			// 
			this.columnHeaderDiveNo.Text = "ColumnHeader";
			// 
			// columnHeaderLocation
			// 
			this.columnHeaderLocation.Text = "ColumnHeader";
			// 
			// columnHeaderDate
			// 
			this.columnHeaderDate.Text = "ColumnHeader";
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.vScrollBarForm);
			this.panelMain.Controls.Add(this.panelScroll);
			this.panelMain.Location = new System.Drawing.Point(0, 24);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(240, 244);
			// 
			// vScrollBarForm
			// 
			this.vScrollBarForm.Location = new System.Drawing.Point(224, 0);
			this.vScrollBarForm.Maximum = 91;
			this.vScrollBarForm.Name = "vScrollBarForm";
			this.vScrollBarForm.Size = new System.Drawing.Size(13, 160);
			this.vScrollBarForm.TabIndex = 7;
			this.vScrollBarForm.Visible = false;
			this.vScrollBarForm.ValueChanged += new System.EventHandler(this.vScrollBarForm_ValueChanged_1);
			// 
			// pictureBoxPageLogo
			// 
			this.pictureBoxPageLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPageLogo.Image")));
			this.pictureBoxPageLogo.Location = new System.Drawing.Point(2, 2);
			this.pictureBoxPageLogo.Name = "pictureBoxPageLogo";
			this.pictureBoxPageLogo.Size = new System.Drawing.Size(24, 20);
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.label12.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(152)), ((System.Byte)(210)));
			this.label12.Location = new System.Drawing.Point(26, 4);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(157, 17);
			this.label12.Text = "Dives";
			// 
			// inputPanel1
			// 
			this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
			// 
			// FormPPCDiveLog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.pictureBoxPageLogo);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.panelMain);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormPPCDiveLog";
			this.Text = "Dive Assistant";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPPCDiveLog_Closing);
			this.Load += new System.EventHandler(this.FormPPCDiveLog_Load);
			this.panelScroll.ResumeLayout(false);
			this.panelClone.ResumeLayout(false);
			this.panelSettings.ResumeLayout(false);
			this.panelMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion	
		
		#region Form load/close
		private void FormPPCDiveLog_Load(object sender, System.EventArgs e)
		{
			// The current diver id from the diver list is resolved to its PPCDiver object.
			pDiver = ((PPCDiver)(Program.DiverList.getIdDiver(Program.DiverList.getCurrentDiver())));
			
			panelSettings.Visible=false;
			listViewDives.Activation = ItemActivation.OneClick;
			// Persisted view settings are copied into fields so LoadDiveList and the settings
			// panel work from local copies.
			diveLogShow = Settings.DiveLogShow;
			diveLogShowMin = Settings.DiveLogShowMin;
			diveLogShowMax = Settings.DiveLogShowMax;
			panelClone.Visible = false;
			// Fills the clone panel's diver combo before the dive list is drawn.
			LoadDivers();
			LoadDiveList();
			this.Visible=true;
			// The parent is hidden only after this form is visible, so one of the two is always on
			// screen.
			pForm.Hide();
			Cursor.Current = Cursors.Default;
		}
		private void FormPPCDiveLog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The wait cursor covers the parent form's return; that form's own code is expected to
			// reset it.
			Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			pForm.Show();
		}
		private void menuItemMainNew_Click(object sender, System.EventArgs e)
		{
			menuItemNew_Click(sender,e);
		}
		private void menuItemStatistics_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			// The statistics form is cached in Program.formStatistics: the first call creates it
			// with this form as parent, and later calls reuse it and hide it after the dialog
			// returns.
			if(Program.formStatistics==null)
			{
				
				FormPPCStatistics f=new FormPPCStatistics(this);
				Program.formStatistics=f;
				f.ShowDialog();
			}
			else
			{
				FormPPCStatistics f=Program.formStatistics;
				f.ShowDialog();
				f.Hide();

			}
			
		}
		#endregion

		#region ContextMenu
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{

            // Indices follow the order set in InitializeComponent: 2 Edit, 3 Delete, 5 Clone, 6
            // Clone To Diver, while 1 and 4 are separators. Reordering the menu means updating
            // these numbers. Actions that need a row are disabled when none is selected.
            if (listViewDives.SelectedIndices.Count == 0)
            {
                contextMenu1.MenuItems[2].Enabled = false;		// edit
                contextMenu1.MenuItems[3].Enabled = false;		// delete
                contextMenu1.MenuItems[5].Enabled = false;		// clone
                contextMenu1.MenuItems[6].Enabled = false;		// Clone To Diver
            }
            else
            {
                contextMenu1.MenuItems[2].Enabled = true;		// edit
                contextMenu1.MenuItems[3].Enabled = true;		// delete
                contextMenu1.MenuItems[5].Enabled = true;		// clone
                contextMenu1.MenuItems[6].Enabled = true;		// Clone To Diver
            }
		}
		#endregion

		#region All dives code
		private void menuItemNew_Click(object sender, System.EventArgs e)
		{
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            bool bCreateNew = true;
            // Unregistered copies are capped at this many entries in Program.DiveList; with 15
            // dives already stored, 15 >= 15 shows the message and no dive is created.
            int userMaxDives = 15;

            // dive limit code
            if (!Registration.IsRegistered())
            {
                if (Program.DiveList.Count >= userMaxDives)
                {
                    MessageBox.Show("Please register the application. The unregistered version of the Dive Assistant is limited to " +
                                                userMaxDives + " dive entries.");
                    bCreateNew = false;
                }

            }
            if (bCreateNew)
            {
                // now create a new PPCDive object
                PPCDive ppcDive = new PPCDive(-1, Program.DiverList.getCurrentDiver());
                ppcDive.ProvideNewID(Dives.getNextId());
                ppcDive.DiveNo = Program.DiveList.MaxDiveNo + 1;
                ppcDive.Unit = pDiver.Unit;
                ppcDive.DiveProfile = "";

                // The dive form is created once and cached in Program.formDive. Later calls
                // reinitialise the same instance with InitForm and hide it after the modal dialog
                // closes.
                if (Program.formDive == null)
                {
                    FormPPCDive formDive = new FormPPCDive();
                    Program.formDive = formDive;
                    formDive.InitForm(this, ppcDive);
                    formDive.ShowDialog();
                }
                else
                {
                    FormPPCDive formDive = Program.formDive;
                    formDive.InitForm(this, ppcDive);
                    formDive.ShowDialog();
                    formDive.Hide();

                }

                // Only dives the dive form marked as saved join the list, so a cancelled entry is
                // dropped.
                if (ppcDive.IsSaved)
                {
                    Program.DiveList.AddDive(ppcDive);
                }
            }
			// The list is reloaded even when the limit blocked creation. LoadDiveList already
			// updates the total.
			LoadDiveList();
			ShowDiveTotal();
            Cursor.Current = System.Windows.Forms.Cursors.Default;


		}

		/// <summary>
		/// The total is the count of the whole dive list, not the number of rows passing the range
		/// filter.
		/// </summary>
		private void ShowDiveTotal()
		{	
			this.labelTotalDives.Text = Program.DiveList.Count.ToString();
		}

		private void LoadDiveList()
		{
			this.SuspendLayout();
			int start;
			int end;
			ListViewItem item;

            start = 0;
			end = 0;
			
			// Any mode other than "full" tries the range. If either bound is null, empty or not
			// numeric, the view falls back to "full" for this session only, because Settings is
			// not rewritten here.
			if(diveLogShow != "full")
			{
				try
				{
					start = int.Parse(diveLogShowMin);
					end = int.Parse(diveLogShowMax);
				}
				catch
				{
					diveLogShow = "full";
				}
			}

			listViewDives.Items.Clear();
			for(int i=0;i < Program.DiveList.Count;i++)
			{
				DiveDetail detail = Program.DiveList.GetDiveDetail(i);
				// Both bounds are inclusive: From 10 and To 20 shows dives 10 through 20, and From
				// greater than To shows nothing.
				if(diveLogShow == "full" || (detail.DiveNo <= end && detail.DiveNo >= start))
				{
					item = new ListViewItem(detail.DiveNo.ToString());
					item.SubItems.Add(detail.Location);
					item.SubItems.Add(detail.DiveDate.ToShortDateString());
					// The DiveDetail is kept in the row's Tag, so edit, delete and clone find the
					// dive by ID whatever the current sort order.
					item.Tag=detail;
					listViewDives.Items.Add(item);
				}
			}
            
			ShowDiveTotal();
			this.ResumeLayout();
		}

		/// <summary>
		/// Fills the combo with every diver except the current one and preselects the first,
		/// leaving it empty when there is only one diver.
		/// </summary>
		private void LoadDivers()
		{
			this.SuspendLayout();
			comboBoxDiver.Items.Clear();
			for(int i=0;i<Program.DiverList.Count;i++)
			{
				PPCDiver diver  = Program.DiverList.getDiver(i);
				if(diver.ID != Program.DiverList.getCurrentDiver())
					comboBoxDiver.Items.Add(diver.DiverName);
			}
			if(comboBoxDiver.Items.Count > 0)
				comboBoxDiver.SelectedIndex = 0;
			this.ResumeLayout();

		}
		#endregion

		#region Detail code
		/// <summary>
		/// Works on the first selected row. Its detail ID looks up the full PPCDive, which is
		/// opened in the shared dive form.
		/// </summary>
		private void menuItemEdit_Click(object sender, System.EventArgs e)
		{
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (listViewDives.SelectedIndices.Count > 0)
            {
                try
                {
                    int index = listViewDives.SelectedIndices[0];
                    DiveDetail Detail = (DiveDetail)this.listViewDives.Items[index].Tag;
                    PPCDive ppcDive = Program.DiveList.getDiveFromID(Detail.ID);
                    if (Program.formDive == null)
                    {
                        FormPPCDive formDive = new FormPPCDive();
                        Program.formDive = formDive;
                        formDive.InitForm(this, ppcDive);
                        formDive.ShowDialog();
                    }
                    else
                    {
                        FormPPCDive formDive = Program.formDive;
                        formDive.InitForm(this, ppcDive);
                        formDive.ShowDialog();
                        formDive.Hide();
                    }
                    // Refreshes the row's cached detail from the possibly edited dive before the
                    // list is rebuilt.
                    Detail.Repopulate(ppcDive);
                    LoadDiveList();
                }
                catch (System.Exception ex)
                {
                    // Failures are logged and the cursor is reset, and the list keeps its previous
                    // rows.
                    Log.WriteLog("formPPCDiveLog", "menuItemUpdate_Click", ex.ToString());
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                    System.Console.WriteLine(ex.ToString());
                }
            }
		}

        /// <summary>
        /// Load sets one-click activation, so tapping a row opens it for editing.
        /// </summary>
        private void listViewDives_ItemActivate(object sender, System.EventArgs e)
        {
            menuItemEdit_Click(sender, e);
        }

        private void menuItemSettings_Click(object sender, System.EventArgs e)
		{
			// Checking a radio button fires its CheckedChanged handler, which enables or disables
			// the range boxes to match.
			if(this.diveLogShow == "full" || this.diveLogShow == null)
			{
				radioButtonShowAll.Checked = true;
			}
			else
			{
				radioButtonShowRange.Checked = true;
			}
			this.textBoxRangeFrom.Text = this.diveLogShowMin;
			this.textBoxRangeTo.Text = this.diveLogShowMax;
			panelSettings.Visible=true;
            
            
			EnableControls(false);
		
			
		}

	
		
		/// <summary>
		/// Main menu indices 0 to 2 are New, Settings and Statistics. Disabling them and the list
		/// keeps the user on the settings panel until OK or Cancel.
		/// </summary>
		private void EnableControls(bool enable)
		{
			if (enable)
			{
				mainMenu1.MenuItems[0].Enabled=true;
				mainMenu1.MenuItems[1].Enabled=true;
				mainMenu1.MenuItems[2].Enabled=true;
				listViewDives.Enabled=true;
				this.poppedUp=false;
			}
			else
			{
				mainMenu1.MenuItems[0].Enabled=false;
				mainMenu1.MenuItems[1].Enabled=false;
				mainMenu1.MenuItems[2].Enabled=false;
				listViewDives.Enabled=false;
				this.poppedUp=true;
			}
		}
		private void radioButtonShowAll_CheckedChanged(object sender, System.EventArgs e)
		{
				this.textBoxRangeFrom.Enabled = false;
				this.textBoxRangeTo.Enabled = false;
		}

		private void radioButtonShowRange_CheckedChanged(object sender, System.EventArgs e)
		{
				this.textBoxRangeFrom.Enabled = true;
				this.textBoxRangeTo.Enabled = true;
		}
		/// <summary>
		/// Removes the dive from the dive list by ID, then removes only that row instead of
		/// reloading, so the current sort order stays.
		/// </summary>
		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			if(listViewDives.SelectedIndices.Count > 0)
			{
				int index = this.listViewDives.SelectedIndices[0];
				DiveDetail detail = (DiveDetail)this.listViewDives.Items[index].Tag;
				
				Program.DiveList.DeleteDive(detail.ID);
				
				listViewDives.Items.Remove(this.listViewDives.Items[index]);
			}
			ShowDiveTotal();
		}

		/// <summary>
		/// Duplicates the selected dive, saves the copy and adds it to the list, then reloads so
		/// the copy appears. Errors only go to the console.
		/// </summary>
		private void menuItemClone_Click(object sender, System.EventArgs e)
		{
            if (listViewDives.SelectedIndices.Count > 0)
            {
                try
                {
                    int index = this.listViewDives.SelectedIndices[0];

                    DiveDetail Detail = (DiveDetail)this.listViewDives.Items[index].Tag;
                    PPCDive pDive, pNewDive;
                    pNewDive = Program.DiveList.getDiveFromID(Detail.ID);
                    pDive = pNewDive.Duplicate();
                    pDive.Save();
                    Program.DiveList.AddDive(pDive);

                    LoadDiveList();
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine(ex.ToString());
                }


            }
		}
		/// <summary>
		/// Stores the mode and the raw range text without checking it, persists them to Settings,
		/// and relies on LoadDiveList's fallback for bad numbers.
		/// </summary>
		private void buttonSettingsOK_Click(object sender, System.EventArgs e)
		{
			if(radioButtonShowAll.Checked)
			{
				diveLogShow = "full";
			}
			else
			{
				diveLogShow = "range";
			}		
			diveLogShowMax = textBoxRangeTo.Text;
			diveLogShowMin = textBoxRangeFrom.Text;
			
			Settings.DiveLogShow = diveLogShow;
			Settings.DiveLogShowMin = diveLogShowMin;
			Settings.DiveLogShowMax = diveLogShowMax;
			LoadDiveList();
			EnableControls(true);
			panelSettings.Hide();
		}

		private void buttonSettingsCancel_Click(object sender, System.EventArgs e)
		{
			EnableControls(true);
			panelSettings.Hide();
		}

		private void buttonCloneCancel_Click(object sender, System.EventArgs e)
		{
			panelClone.Visible = false;
		}

		/// <summary>
		/// Copies the chosen dive to each diver whose name matches the combo text, giving every
		/// copy that diver's id before saving. Copies are not added to the current diver's list, so
		/// the view is unchanged.
		/// </summary>
		private void buttonCloneOK_Click(object sender, System.EventArgs e)
		{
            DiveDetail Detail = cloneDetail;
            PPCDive pDive, pNewDive;
            pNewDive = Program.DiveList.getDiveFromID(Detail.ID);
			
			for(int j = 0;j<Program.DiverList.Count;j++)
			{
				PPCDiver diver = Program.DiverList.getDiver(j);
                if (diver.DiverName == comboBoxDiver.Text)
                {
                    pDive = pNewDive.Duplicate();
                    pDive.DiverId = diver.ID;
                    pDive.Save();
                }
			}
			panelClone.Visible = false;
		}

		private void menuItemCloneToDiver_Click(object sender, System.EventArgs e)
		{
			// Uses the first selected row. The popup handler disables this item when no row is
			// selected.
			cloneDetail = (DiveDetail)this.listViewDives.Items[this.listViewDives.SelectedIndices[0]].Tag;
			panelClone.Visible = true;
		}

		private void vScrollBarForm_ValueChanged_1(object sender, System.EventArgs e)
		{
			// Moves the content panel up by the scroll value, so a value of 50 sets Top to -50.
			this.panelScroll.Top = -1 * vScrollBarForm.Value ;

		}

		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
			// While the soft keyboard is up, the scroll range covers its height plus 10, so a
			// keyboard 80 pixels high gives a maximum of 90. Hiding the keyboard restores the
			// panel and hides the bar.
			if(inputPanel1.Enabled)
			{
				vScrollBarForm.Minimum = 0;
				vScrollBarForm.Maximum = inputPanel1.Bounds.Height + 10;
				vScrollBarForm.Value = 0;
				vScrollBarForm.Visible = true;
				
			}
			else
			{
				this.panelScroll.Top = 0;
				vScrollBarForm.Value = 0; ;
				vScrollBarForm.Visible = false;
			}
		}

		#endregion

        #region listsort
        /// <summary>
        /// Each click flips the clicked header's ascending flag, so a header created with true
        /// passes false to the comparer on its first click. Rows are wrapped with the column index,
        /// sorted, and re-added in sorted order.
        /// </summary>
        private void listViewDives_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            this.clickedCol = (ColHeader)this.listViewDives.Columns[e.Column];
            column = e.Column;
            this.clickedCol.ascending = !this.clickedCol.ascending;
            int numitems = this.listViewDives.Items.Count;
            listViewDives.BeginUpdate();
            ArrayList SortArray = new ArrayList();
            for (int i = 0; i < numitems; i++)
            {
                SortWrapperDives SW = new SortWrapperDives(listViewDives.Items[i], e.Column);
                SortArray.Add(SW);
            }
            SortArray.Sort(0, SortArray.Count, new SortWrapperDives.SortComparerDives(this.clickedCol.ascending));
            this.listViewDives.Items.Clear();
            for (int i = 0; i < numitems; i++)
            {
                this.listViewDives.Items.Add(((SortWrapperDives)SortArray[i]).sortItem);
            }
            listViewDives.EndUpdate();
        }

        /// <summary>
        /// Repeats the last column sort with its current direction and does not flip it. It needs a
        /// previous column click to have set clickedCol.
        /// </summary>
        private void SortList()
        {
            int numitems = this.listViewDives.Items.Count;
            listViewDives.BeginUpdate();
            ArrayList SortArray = new ArrayList();
            for (int i = 0; i < numitems; i++)
            {
                SortWrapperDives SW = new SortWrapperDives(listViewDives.Items[i], column);
                SortArray.Add(SW);
            }
            SortArray.Sort(0, SortArray.Count, new SortWrapperDives.SortComparerDives(this.clickedCol.ascending));
            this.listViewDives.Items.Clear();
            for (int i = 0; i < numitems; i++)
            {
                this.listViewDives.Items.Add(((SortWrapperDives)SortArray[i]).sortItem);
            }
            listViewDives.EndUpdate();
        }

        #endregion
	}
}
