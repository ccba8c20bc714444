/*
 * A settings screen for the current diver in a Windows CE dive assistant. On load it copies the
 * diver's stored preferences into the controls and hides the form that opened it. When it closes
 * it writes the controls back into the diver and saves, after a Yes/No prompt if the stored
 * confirm flag is set, and then shows the opener again. The default-table combo lists only tables
 * whose unit matches the selected radio button. A separate popup lists every table and supports
 * import, delete and column sorting. Image buttons open shared buddy, location and dive-site
 * forms, and a scroll bar shifts the inner panel while the input panel is up.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Microsoft.Win32;
using Selmerix.Components;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class FormSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// The diver being edited, fetched in Load. Closing reads and writes it, and the buddy and
		/// location buttons pass it on.
		/// </summary>
		private PPCDiver pDiver;
		/// <summary>
		/// The opening form: Load hides it and Closing shows it again.
		/// </summary>
		private Form pForm;


		private Selmerix.Components.ImageButton imageButtonBuddyList;
		private Selmerix.Components.ImageButton imageButtonDiveTables;
		private Selmerix.Components.ImageButton imageButtonDiveSites;
		private Selmerix.Components.ImageButton imageButtonDiveLocations;
		/// <summary>
		/// Header of the last clicked popup column. Its ascending flag is flipped on every click,
		/// so repeated clicks alternate the sort direction.
		/// </summary>
		private ColHeader clickedCol;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panelScroll;
		private System.Windows.Forms.Panel panelDiveTablesPopup;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.ListView listViewDiveTables;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderUnit;
		private System.Windows.Forms.Panel panelPreDives;
		private System.Windows.Forms.Button buttonPreDivesClose;
		private System.Windows.Forms.TextBox textBoxDiveTime;
		private System.Windows.Forms.TextBox textBoxDives;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Panel panelUnit;
		private System.Windows.Forms.RadioButton radioButtonMetric;
		private System.Windows.Forms.RadioButton radioButtonImperial;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Panel panelAlerts;
		private System.Windows.Forms.RadioButton radioNoAlert;
		private System.Windows.Forms.RadioButton radioButtonAlertAdvance;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.RadioButton radioButtonAlertDay;
		private System.Windows.Forms.TextBox textBoxAlertDays;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.CheckBox checkBoxConfirmSave;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.CheckBox checkBoxAllowLocking;
		private System.Windows.Forms.CheckBox checkBoxAutocalcPG;
		private System.Windows.Forms.CheckBox checkBoxShowGas;
		private System.Windows.Forms.CheckBox checkBoxShowDeco;
		private System.Windows.Forms.ComboBox comboBoxDiveTable;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.MenuItem menuItemSync;
		private System.Windows.Forms.MenuItem menuItemResetSync;
		private System.Windows.Forms.MenuItem menuItemSyncProfile;
		private System.Windows.Forms.MenuItem menuItemDivesAndDiveTimes;
		private System.Windows.Forms.ContextMenu contextMenuTables;
		private System.Windows.Forms.MenuItem menuItemImport;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.VScrollBar vScrollBarForm;
		private System.Windows.Forms.PictureBox pictureBoxPageLogo;
		private System.Windows.Forms.Label labelTitle;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.ComponentModel.IContainer components;
		int column = -1;
		public FormSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// The four image buttons are created here rather than in InitializeComponent. They are
        /// added to panelScroll, so they move with the scroll bar like the designer controls.
        /// </summary>
        public FormSettings(Form aForm)
        {
            pForm = aForm;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            imageButtonBuddyList = new ImageButton();
            imageButtonDiveLocations = new ImageButton();
            imageButtonDiveSites = new ImageButton();
            imageButtonDiveTables = new ImageButton();
            // A height of 192 means the display runs at twice the 96 DPI the layout was designed
            // for, so the high-resolution images and doubled bounds are used. For example, the
            // buddy button at (10,192,62,35) becomes (20,384,124,70).
            if (this.CurrentAutoScaleDimensions.Height == 192F)
            {
                // Only the high-resolution branch replaces the logo; otherwise the image loaded
                // from the form's resources stays.
                pictureBoxPageLogo.Image = (Image)Program.GetBitMap(@"Selmerix.DiveAssistant.PocketPC.Images.settings_vga.gif");
                pictureBoxPageLogo.Bounds = new System.Drawing.Rectangle(4, 4, 48, 40);
                imageButtonBuddyList.Image = Program.GetBitMap(@"Selmerix.DiveAssistant.PocketPC.Images.buddies_button_vga.gif");
                imageButtonBuddyList.Bounds = new System.Drawing.Rectangle(20, 384, 124, 70);
                imageButtonDiveLocations.Image = Program.GetBitMap(@"Selmerix.DiveAssistant.PocketPC.Images.locations_button_vga.gif");
                imageButtonDiveLocations.Bounds = new System.Drawing.Rectangle(164, 384, 124, 70);
                imageButtonDiveSites.Image = Program.GetBitMap(@"Selmerix.DiveAssistant.PocketPC.Images.divesite_button_vga.gif");
                imageButtonDiveSites.Bounds = new System.Drawing.Rectangle(308, 384, 124, 70);
                imageButtonDiveTables.Image = Program.GetBitMap(@"Selmerix.DiveAssistant.PocketPC.Images.divetables_vga.gif");
                imageButtonDiveTables.Bounds = new System.Drawing.Rectangle(360, 326, 40, 40);
            }
            else
            {
                imageButtonBuddyList.Image = Program.GetBitMap(@"Selmerix.DiveAssistant.PocketPC.Images.buddies_button.gif");
                imageButtonBuddyList.Bounds = new System.Drawing.Rectangle(10, 192, 62, 35);
                imageButtonDiveLocations.Image = Program.GetBitMap(@"Selmerix.DiveAssistant.PocketPC.Images.locations_button.gif");
                imageButtonDiveLocations.Bounds = new System.Drawing.Rectangle(82, 192, 62, 35);
                imageButtonDiveSites.Image = Program.GetBitMap(@"Selmerix.DiveAssistant.PocketPC.Images.divesite_button.gif");
                imageButtonDiveSites.Bounds = new System.Drawing.Rectangle(154, 192, 62, 35);
                imageButtonDiveTables.Image = Program.GetBitMap(@"Selmerix.DiveAssistant.PocketPC.Images.divetables.gif");
                imageButtonDiveTables.Bounds = new System.Drawing.Rectangle(188, 160, 20, 20);
            }
            // Handlers are wired by hand because these buttons do not exist when
            // InitializeComponent runs.
            imageButtonBuddyList.Click += new System.EventHandler(imageButtonBuddyList_Click);
            panelScroll.Controls.Add(imageButtonBuddyList);
            imageButtonDiveLocations.Click += new System.EventHandler(imageButtonDiveLocations_Click);
            panelScroll.Controls.Add(imageButtonDiveLocations);
            imageButtonDiveSites.Click += new System.EventHandler(imageButtonDiveSites_Click);
            panelScroll.Controls.Add(imageButtonDiveSites);
            imageButtonDiveTables.Click += new System.EventHandler(imageButtonDiveTables_Click);
            panelScroll.Controls.Add(imageButtonDiveTables);

        }

		/// <summary>
		/// Order matters here. The unit radio must be set before LoadDiveTables, which filters by
		/// radioButtonImperial.Checked. SetDefaultTable must come after the combo has been filled.
		/// </summary>
		private void FormSettings_Load(object sender, System.EventArgs e)
		{
			pDiver = (PPCDiver)Program.DiverList.getIdDiver(Program.DiverList.getCurrentDiver());
			// Any unit string other than "metric" is shown as imperial.
			if (pDiver.Unit == "metric")
			{
				radioButtonMetric.Checked = true;
			}
			else
			{
				radioButtonImperial.Checked = true;
			}
			checkBoxShowGas.Checked = pDiver.Gas;
			checkBoxShowDeco.Checked = pDiver.Deco;
			checkBoxAutocalcPG.Checked = pDiver.AutoCalc;

			// An Alert value outside 0 to 2 leaves the designer default, "Do Not Alert", checked.
			switch (pDiver.Alert)
			{
				case 0:
					radioNoAlert.Checked = true;
					break;
				case 1:
					radioButtonAlertDay.Checked = true;
					break;
				case 2:
					radioButtonAlertAdvance.Checked = true;
					break;
			}
			textBoxAlertDays.Text = pDiver.AlertDays;

			checkBoxConfirmSave.Checked = pDiver.ConfirmSave;
			checkBoxAllowLocking.Checked = pDiver.SupportLock;
			textBoxDiveTime.Text = pDiver.DiveTime;
			textBoxDives.Text = pDiver.Dives;
			LoadDiveTables();
			SetDefaultTable();
			// This form is made visible before the opener is hidden; Closing undoes the hide.
			this.Visible = true;
			pForm.Hide();
			Cursor.Current = Cursors.Default;		
		}


		/// <summary>
		/// Rebuilds the combo from Program.Tables, keeping only names whose Unit exactly equals
		/// "imperial" or "metric", whichever radio is checked. Tables with any other unit string
		/// never appear.
		/// </summary>
		private void LoadDiveTables()
		{
			comboBoxDiveTable.Items.Clear();
			for (int i = 0; i < Program.Tables.Count; i++)
			{
				DiveTable dt = Program.Tables.getTable(i);
				
				if (radioButtonImperial.Checked)
				{
					if (dt.Unit == "imperial")
					{
						comboBoxDiveTable.Items.Add(dt.Name);
					}
				}
				else
				{
					if (dt.Unit == "metric")
					{
						comboBoxDiveTable.Items.Add(dt.Name);
					}
				}
			}
		}


		/// <summary>
		/// Selects the entry equal to the diver's stored default table, but only when the diver's
		/// stored unit matches the checked radio. If several entries share that name, the last
		/// match wins because the loop keeps going after a hit.
		/// </summary>
		private void SetDefaultTable()
		{
			for (int i = 0; i < comboBoxDiveTable.Items.Count; i++)
			{
				string tableName = (string)comboBoxDiveTable.Items[i];
				if (tableName == pDiver.DefaultTable)
				{
					if (pDiver.Unit == "metric" && radioButtonMetric.Checked)
					{
						comboBoxDiveTable.SelectedIndex = i;
					}
					else if (pDiver.Unit == "imperial" && radioButtonImperial.Checked)
					{
						comboBoxDiveTable.SelectedIndex = i;
					}
				}
			}
		}

        /// <summary>
        /// The buddy form is created once and cached in Program.formBuddies. Later clicks
        /// re-initialise the cached form with the current diver and show it modally again.
        /// </summary>
        private void imageButtonBuddyList_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (Program.formBuddies == null)
            {
                FormPPCBuddies newForm = new FormPPCBuddies();
                Program.formBuddies = newForm;
                newForm.InitForm(this.pDiver, Program.BuddyList, this);
                newForm.ShowDialog();
            }
            else
            {
                Program.formBuddies.InitForm(this.pDiver, Program.BuddyList, this);
                Program.formBuddies.ShowDialog();
                // Runs after the modal dialog returns, hiding the reused form.
                Program.formBuddies.Hide();
            }

        }

        private void imageButtonDiveLocations_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (Program.formLocations == null)
            {
                FormPPCLocations newForm = new FormPPCLocations();
                Program.formLocations = newForm;
                newForm.InitForm(this.pDiver, Program.LocationList, this);
                newForm.ShowDialog();
            }
            else
            {
                Program.formLocations.InitForm(this.pDiver, Program.LocationList,  this);
                Program.formLocations.ShowDialog();
                Program.formLocations.Hide();
            }

        }

        private void imageButtonDiveSites_Click(object sender, System.EventArgs e)
        {
            // Fetches the current diver again instead of using the field; this local hides the
            // field of the same name.
            PPCDiver pDiver = (PPCDiver)Program.DiverList.getIdDiver(Program.DiverList.getCurrentDiver());
            Cursor.Current = Cursors.WaitCursor;
            if (Program.formDiveSites == null)
            {
                FormPPCDiveSites newForm = new FormPPCDiveSites();
                Program.formDiveSites = newForm;
                newForm.InitForm(pDiver, Program.LocationList, this);
                newForm.ShowDialog();
            }
            else
            {
                Program.formDiveSites.InitForm(pDiver, Program.LocationList,  this);
                Program.formDiveSites.ShowDialog();
                Program.formDiveSites.Hide();
            }

        }

        /// <summary>
        /// The popup list is rebuilt on every open, so it reflects imports and deletes made since
        /// the last time.
        /// </summary>
        private void imageButtonDiveTables_Click(object sender, System.EventArgs e)
        {
            LoadTablePopup();
            panelDiveTablesPopup.Show();
        }

		private void buttonPreDivesClose_Click(object sender, System.EventArgs e)
		{
		
		}
		
		private void radioButtonMetric_CheckedChanged_1(object sender, System.EventArgs e)
		{
		
		}

		private void radioButtonImperial_CheckedChanged_1(object sender, System.EventArgs e)
		{
		
		}

		private void menuItemImport_Click(object sender, System.EventArgs e)
		{
		
		}

		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			if (listViewDiveTables.SelectedIndices.Count > 0)
			{
				int currentSelectedItem = listViewDiveTables.SelectedIndices[0];
				DiveTable dt = (DiveTable)listViewDiveTables.Items[currentSelectedItem].Tag;
				Program.Tables.DeleteTable(dt.ID);
				listViewDiveTables.Items.Remove(listViewDiveTables.Items[currentSelectedItem]);
			}
		}

		private void contextMenuTables_Popup(object sender, System.EventArgs e)
		{
			if (listViewDiveTables.SelectedIndices.Count ==0)
			{
				contextMenuTables.MenuItems[2].Enabled = false;
			}
			else
			{
				contextMenuTables.MenuItems[2].Enabled = true;
			}
		}

		/// <summary>
		/// Overwrites Program.LastSynchronized with a fixed early date, formatted by
		/// Connection.DateString.
		/// </summary>
		private void menuItemResetSync_Click(object sender, System.EventArgs e)
		{
			// reset the last synchronized time
			Program.LastSynchronized = Connection.DateString(new DateTime(2000, 01, 01));
		}


		/// <summary>
		/// Lists every table whatever its unit. Each item's Tag holds its DiveTable so Delete can
		/// reach the table's ID. Items are re-added in Program.Tables order, which drops any column
		/// sort.
		/// </summary>
		private void LoadTablePopup()
		{
			listViewDiveTables.Items.Clear();
			for (int i = 0; i < Program.Tables.Count; i++)
			{
				DiveTable dt = Program.Tables.getTable(i);
				ListViewItem item = new ListViewItem(dt.Name);
				item.SubItems.Add(dt.Unit);
				item.Tag = dt;
				listViewDiveTables.Items.Add(item);
			}
		}

		/// <summary>
		/// Switching units fires CheckedChanged on both radio buttons, so the combo is rebuilt
		/// twice. Each rebuild reads the radio state at the time it runs.
		/// </summary>
		private void radioButtonImperial_CheckedChanged(object sender, System.EventArgs e)
		{
			LoadDiveTables();
		}

		private void radioButtonMetric_CheckedChanged(object sender, System.EventArgs e)
		{
			LoadDiveTables();
		}

		private void buttonClose_Click_1(object sender, System.EventArgs e)
		{
			panelDiveTablesPopup.Visible = false;
		}

		private void buttonPreDivesClose_Click_1(object sender, System.EventArgs e)
		{
			panelPreDives.Visible = false;		
		}

		/// <summary>
		/// Item 2 is Delete (0 is Import, 1 is the separator), so Delete is enabled only when a row
		/// is selected.
		/// </summary>
		private void contextMenuTables_Popup_1(object sender, System.EventArgs e)
		{
			if (listViewDiveTables.SelectedIndices.Count ==0)
			{
				contextMenuTables.MenuItems[2].Enabled = false;
			}
			else
			{
				contextMenuTables.MenuItems[2].Enabled = true;
			}		
		}

		private void menuItemDivesAndDiveTimes_Click(object sender, System.EventArgs e)
		{
			panelPreDives.Visible = true;		
		}

		/// <summary>
		/// Imports a table from a file chosen in a dialog opened at Program.Path.
		/// </summary>
		private void menuItemImport_Click_1(object sender, System.EventArgs e)
		{
            openFileDialog1.InitialDirectory = Program.Path;
            openFileDialog1.Filter = "dive table files (*.tab)|*.tab|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 0;
            
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // make hour glass
                Cursor.Current = Cursors.WaitCursor;
                // get the file name from the dialog and load the table from it
                string inFile = openFileDialog1.FileName;
                // The table gets a fresh ID from DiveTables.getNextId before Import reads the
                // file.
                DiveTable dt = new DiveTable(-1);

                // create a new table and import it
                dt.ProvideNewID( DiveTables.getNextId() );             
                dt.Import(inFile);
		
                // If Program.Tables reports that the table already exists, the imported copy is
                // dropped without a message and nothing is saved. The cursor is reset either way.
                if (!Program.Tables.TableExists(dt))
                {
                    // save to database
                    dt.Save();
                    dt.Cleanup();
                    
                    // add to list
                    Program.Tables.Add(dt);
                    // Only the popup list is refreshed here; the default-table combo keeps its
                    // current contents.
                    LoadTablePopup();
                }
                // turn off hour glass 
                Cursor.Current = Cursors.Default;
                Refresh();	
            }		
		}

		/// <summary>
		/// Acts on the first selected row only. It removes the table from Program.Tables by ID,
		/// then removes the row from the list.
		/// </summary>
		private void menuItemDelete_Click_1(object sender, System.EventArgs e)
		{
			if (listViewDiveTables.SelectedIndices.Count > 0)
			{
				int currentSelectedItem = listViewDiveTables.SelectedIndices[0];
				DiveTable dt = (DiveTable)listViewDiveTables.Items[currentSelectedItem].Tag;
				Program.Tables.DeleteTable(dt.ID);
				listViewDiveTables.Items.Remove(listViewDiveTables.Items[currentSelectedItem]);
			}		
		}

		/// <summary>
		/// The prompt depends on the diver's stored ConfirmSave, not on the checkbox, so changing
		/// the checkbox takes effect at the next close. Answering No discards the edits, but the
		/// close is never cancelled. The opener is shown again on every path.
		/// </summary>
		private void FormSettings_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// hour glass
			Cursor.Current = Cursors.WaitCursor;
			bool saveVal = false;
			// this will tell if the user wants to save
			if (pDiver.ConfirmSave)
			{
				// ask the user to save
				DialogResult messageRet;
				messageRet = MessageBox.Show("Do you want to save the settings?", "Save Settings", MessageBoxButtons.YesNo,MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				if (messageRet == DialogResult.Yes)
				{
					saveVal = true; // save changes
				}
				else
				{
					saveVal = false;
				}
			}
			else
			{
				saveVal = true;
			}
			if (saveVal)
			{
				// Mirrors Load: imperial if that radio is checked, otherwise metric.
				if (radioButtonImperial.Checked)
				{
					pDiver.Unit = "imperial";
				}
				else
				{
					pDiver.Unit = "metric";
				}
				pDiver.Gas = checkBoxShowGas.Checked;
				pDiver.Deco = checkBoxShowDeco.Checked;
				pDiver.AutoCalc = checkBoxAutocalcPG.Checked;
				// always update the check boxes
				pDiver.AlertDaily = true;
				// Alert days, dives and dive time are copied as raw text with no numeric check.
				pDiver.AlertDays = textBoxAlertDays.Text;
				// set the alert levels
				if (radioNoAlert.Checked) { pDiver.Alert = 0; }
				else if (radioButtonAlertDay.Checked) { pDiver.Alert = 1; }
				else { pDiver.Alert = 2; }
				pDiver.ConfirmSave = checkBoxConfirmSave.Checked;
				pDiver.SupportLock = checkBoxAllowLocking.Checked;
				pDiver.LastUpdated = DateTime.Now;
				// set the default table
				pDiver.DefaultTable = comboBoxDiveTable.Text;

				// set the dive stuff
				pDiver.Dives = textBoxDives.Text;
				pDiver.DiveTime = textBoxDiveTime.Text;

				// save it
				pDiver.Save();
			}
			// show the base form
			pForm.Show();				
		}

		private void vScrollBarForm_ValueChanged_1(object sender, System.EventArgs e)
		{
			// Moves the inner panel up by the scroll value; for example, a value of 40 puts its
			// top at -40.
			panelScroll.Top = -1 * vScrollBarForm.Value;		
		}
		
		private void listViewDiveTables_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// The cast assumes the designer created the columns as ColHeader, which
			// InitializeComponent does for both.
			clickedCol = (ColHeader)this.listViewDiveTables.Columns[e.Column];

			column = e.Column;
			// The direction is flipped before sorting, so the sort uses the new direction.
			clickedCol.ascending = !clickedCol.ascending;
			int numitems = this.listViewDiveTables.Items.Count;

			// BeginUpdate and EndUpdate suppress redrawing while the list is cleared and refilled
			// in sorted order.
			this.listViewDiveTables.BeginUpdate();
			ArrayList a = new ArrayList();
			for (int i = 0; i < numitems; i++)
			{
				// Each row is wrapped with the clicked column index so the comparer can sort on
				// that column's text.
				a.Add(new SortWrapper(this.listViewDiveTables.Items[i], e.Column));
			}
			a.Sort(0, a.Count, new SortWrapper.SortComparer(clickedCol.ascending));
			this.listViewDiveTables.Items.Clear();
			for (int i = 0; i < numitems; i++)
			{
				this.listViewDiveTables.Items.Add(((SortWrapper)a[i]).sortItem);
			}
			this.listViewDiveTables.EndUpdate();

		}
		
		/// <summary>
		/// While the input panel is shown, the scroll range covers its height plus 10 pixels; for
		/// example, a panel 80 high gives a Maximum of 90. When it hides, the panel returns to the
		/// top and the bar is hidden.
		/// </summary>
		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
			if (inputPanel1.Enabled)
			{
				vScrollBarForm.Minimum = 0;
				vScrollBarForm.Maximum = inputPanel1.Bounds.Height + 10;
				vScrollBarForm.Value = 0;
				vScrollBarForm.Visible = true;
			}
			else
			{
				panelScroll.Top = 0;
				vScrollBarForm.Value = 0;
				vScrollBarForm.Visible = false;
			}
		}



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemSync = new System.Windows.Forms.MenuItem();
            this.menuItemResetSync = new System.Windows.Forms.MenuItem();
            this.menuItemDivesAndDiveTimes = new System.Windows.Forms.MenuItem();
            this.panelScroll = new System.Windows.Forms.Panel();
            this.panelDiveTablesPopup = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.listViewDiveTables = new System.Windows.Forms.ListView();
            this.columnHeaderName = new ColHeader("Table", 124, System.Windows.Forms.HorizontalAlignment.Left, true);
            this.columnHeaderUnit = new ColHeader("Unit", 60, System.Windows.Forms.HorizontalAlignment.Left, true);
            this.contextMenuTables = new System.Windows.Forms.ContextMenu();
            this.menuItemImport = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItemDelete = new System.Windows.Forms.MenuItem();
            this.panelPreDives = new System.Windows.Forms.Panel();
            this.buttonPreDivesClose = new System.Windows.Forms.Button();
            this.textBoxDiveTime = new System.Windows.Forms.TextBox();
            this.textBoxDives = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.panelUnit = new System.Windows.Forms.Panel();
            this.radioButtonMetric = new System.Windows.Forms.RadioButton();
            this.radioButtonImperial = new System.Windows.Forms.RadioButton();
            this.label14 = new System.Windows.Forms.Label();
            this.panelAlerts = new System.Windows.Forms.Panel();
            this.radioNoAlert = new System.Windows.Forms.RadioButton();
            this.radioButtonAlertAdvance = new System.Windows.Forms.RadioButton();
            this.label15 = new System.Windows.Forms.Label();
            this.radioButtonAlertDay = new System.Windows.Forms.RadioButton();
            this.textBoxAlertDays = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.checkBoxConfirmSave = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.checkBoxAllowLocking = new System.Windows.Forms.CheckBox();
            this.checkBoxAutocalcPG = new System.Windows.Forms.CheckBox();
            this.checkBoxShowGas = new System.Windows.Forms.CheckBox();
            this.checkBoxShowDeco = new System.Windows.Forms.CheckBox();
            this.comboBoxDiveTable = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panelMain = new System.Windows.Forms.Panel();
            this.vScrollBarForm = new System.Windows.Forms.VScrollBar();
            this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.panelScroll.SuspendLayout();
            this.panelDiveTablesPopup.SuspendLayout();
            this.panelPreDives.SuspendLayout();
            this.panelUnit.SuspendLayout();
            this.panelAlerts.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemSync);
            this.mainMenu1.MenuItems.Add(this.menuItemDivesAndDiveTimes);
            // 
            // menuItemSync
            // 
            this.menuItemSync.MenuItems.Add(this.menuItemResetSync);
            this.menuItemSync.Text = "Sync";
            // 
            // menuItemResetSync
            // 
            this.menuItemResetSync.Text = "Reset Sync!";
            this.menuItemResetSync.Click += new System.EventHandler(this.menuItemResetSync_Click);
            // 
            // menuItemDivesAndDiveTimes
            // 
            this.menuItemDivesAndDiveTimes.Text = "Dives And Dive Times";
            this.menuItemDivesAndDiveTimes.Click += new System.EventHandler(this.menuItemDivesAndDiveTimes_Click);
            // 
            // panelScroll
            // 
            this.panelScroll.Controls.Add(this.panelDiveTablesPopup);
            this.panelScroll.Controls.Add(this.panelPreDives);
            this.panelScroll.Controls.Add(this.panelUnit);
            this.panelScroll.Controls.Add(this.panelAlerts);
            this.panelScroll.Controls.Add(this.checkBoxConfirmSave);
            this.panelScroll.Controls.Add(this.label20);
            this.panelScroll.Controls.Add(this.checkBoxAllowLocking);
            this.panelScroll.Controls.Add(this.checkBoxAutocalcPG);
            this.panelScroll.Controls.Add(this.checkBoxShowGas);
            this.panelScroll.Controls.Add(this.checkBoxShowDeco);
            this.panelScroll.Controls.Add(this.comboBoxDiveTable);
            this.panelScroll.Controls.Add(this.label18);
            this.panelScroll.Controls.Add(this.label17);
            this.panelScroll.Location = new System.Drawing.Point(0, 0);
            this.panelScroll.Name = "panelScroll";
            this.panelScroll.Size = new System.Drawing.Size(221, 244);
            // 
            // panelDiveTablesPopup
            // 
            this.panelDiveTablesPopup.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(192)), ((System.Byte)(255)));
            this.panelDiveTablesPopup.Controls.Add(this.buttonClose);
            this.panelDiveTablesPopup.Controls.Add(this.listViewDiveTables);
            this.panelDiveTablesPopup.Location = new System.Drawing.Point(6, 53);
            this.panelDiveTablesPopup.Name = "panelDiveTablesPopup";
            this.panelDiveTablesPopup.Size = new System.Drawing.Size(211, 164);
            this.panelDiveTablesPopup.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonClose.Location = new System.Drawing.Point(63, 137);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(72, 20);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click_1);
            // 
            // listViewDiveTables
            // 
            this.listViewDiveTables.Columns.Add(this.columnHeaderName);
            this.listViewDiveTables.Columns.Add(this.columnHeaderUnit);
            this.listViewDiveTables.ContextMenu = this.contextMenuTables;
            this.listViewDiveTables.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.listViewDiveTables.FullRowSelect = true;
            this.listViewDiveTables.Location = new System.Drawing.Point(3, 5);
            this.listViewDiveTables.Name = "listViewDiveTables";
            this.listViewDiveTables.Size = new System.Drawing.Size(205, 126);
            this.listViewDiveTables.TabIndex = 2;
            this.listViewDiveTables.View = System.Windows.Forms.View.Details;
            this.listViewDiveTables.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewDiveTables_ColumnClick);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Table";
            this.columnHeaderName.Width = 124;
            // 
            // columnHeaderUnit
            // 
            this.columnHeaderUnit.Text = "Unit";
            this.columnHeaderUnit.Width = 60;
            // 
            // contextMenuTables
            // 
            this.contextMenuTables.MenuItems.Add(this.menuItemImport);
            this.contextMenuTables.MenuItems.Add(this.menuItem4);
            this.contextMenuTables.MenuItems.Add(this.menuItemDelete);
            this.contextMenuTables.Popup += new System.EventHandler(this.contextMenuTables_Popup_1);
            // 
            // menuItemImport
            // 
            this.menuItemImport.Text = "Import";
            this.menuItemImport.Click += new System.EventHandler(this.menuItemImport_Click_1);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // menuItemDelete
            // 
            this.menuItemDelete.Text = "Delete";
            this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click_1);
            // 
            // panelPreDives
            // 
            this.panelPreDives.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(192)), ((System.Byte)(255)));
            this.panelPreDives.Controls.Add(this.buttonPreDivesClose);
            this.panelPreDives.Controls.Add(this.textBoxDiveTime);
            this.panelPreDives.Controls.Add(this.textBoxDives);
            this.panelPreDives.Controls.Add(this.label24);
            this.panelPreDives.Controls.Add(this.label25);
            this.panelPreDives.Controls.Add(this.label26);
            this.panelPreDives.Location = new System.Drawing.Point(40, 80);
            this.panelPreDives.Name = "panelPreDives";
            this.panelPreDives.Size = new System.Drawing.Size(155, 107);
            this.panelPreDives.Visible = false;
            // 
            // buttonPreDivesClose
            // 
            this.buttonPreDivesClose.Location = new System.Drawing.Point(38, 79);
            this.buttonPreDivesClose.Name = "buttonPreDivesClose";
            this.buttonPreDivesClose.Size = new System.Drawing.Size(72, 20);
            this.buttonPreDivesClose.TabIndex = 5;
            this.buttonPreDivesClose.Text = "Close";
            this.buttonPreDivesClose.Click += new System.EventHandler(this.buttonPreDivesClose_Click_1);
            // 
            // textBoxDiveTime
            // 
            this.textBoxDiveTime.Location = new System.Drawing.Point(73, 52);
            this.textBoxDiveTime.Name = "textBoxDiveTime";
            this.textBoxDiveTime.Size = new System.Drawing.Size(69, 21);
            this.textBoxDiveTime.TabIndex = 4;
            // 
            // textBoxDives
            // 
            this.textBoxDives.Location = new System.Drawing.Point(73, 28);
            this.textBoxDives.Name = "textBoxDives";
            this.textBoxDives.Size = new System.Drawing.Size(69, 21);
            this.textBoxDives.TabIndex = 3;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(3, 52);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(70, 20);
            this.label24.Text = "Dive Time";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(3, 26);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(64, 20);
            this.label25.Text = "Dives";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(3, 6);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(139, 20);
            this.label26.Text = "Pre Dive Assistant Dives";
            // 
            // panelUnit
            // 
            this.panelUnit.Controls.Add(this.radioButtonMetric);
            this.panelUnit.Controls.Add(this.radioButtonImperial);
            this.panelUnit.Controls.Add(this.label14);
            this.panelUnit.Location = new System.Drawing.Point(2, 4);
            this.panelUnit.Name = "panelUnit";
            this.panelUnit.Size = new System.Drawing.Size(100, 49);
            // 
            // radioButtonMetric
            // 
            this.radioButtonMetric.Checked = true;
            this.radioButtonMetric.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButtonMetric.Location = new System.Drawing.Point(2, 16);
            this.radioButtonMetric.Name = "radioButtonMetric";
            this.radioButtonMetric.Size = new System.Drawing.Size(95, 16);
            this.radioButtonMetric.TabIndex = 10;
            this.radioButtonMetric.Text = "Metric";
            this.radioButtonMetric.CheckedChanged += new System.EventHandler(this.radioButtonMetric_CheckedChanged);
            // 
            // radioButtonImperial
            // 
            this.radioButtonImperial.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButtonImperial.Location = new System.Drawing.Point(0, 31);
            this.radioButtonImperial.Name = "radioButtonImperial";
            this.radioButtonImperial.Size = new System.Drawing.Size(84, 19);
            this.radioButtonImperial.TabIndex = 11;
            this.radioButtonImperial.TabStop = false;
            this.radioButtonImperial.Text = "Imperial";
            this.radioButtonImperial.CheckedChanged += new System.EventHandler(this.radioButtonImperial_CheckedChanged);
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label14.Location = new System.Drawing.Point(2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(34, 17);
            this.label14.Text = "Unit";
            // 
            // panelAlerts
            // 
            this.panelAlerts.Controls.Add(this.radioNoAlert);
            this.panelAlerts.Controls.Add(this.radioButtonAlertAdvance);
            this.panelAlerts.Controls.Add(this.label15);
            this.panelAlerts.Controls.Add(this.radioButtonAlertDay);
            this.panelAlerts.Controls.Add(this.textBoxAlertDays);
            this.panelAlerts.Controls.Add(this.label16);
            this.panelAlerts.Location = new System.Drawing.Point(105, 3);
            this.panelAlerts.Name = "panelAlerts";
            this.panelAlerts.Size = new System.Drawing.Size(112, 99);
            // 
            // radioNoAlert
            // 
            this.radioNoAlert.Checked = true;
            this.radioNoAlert.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioNoAlert.Location = new System.Drawing.Point(3, 17);
            this.radioNoAlert.Name = "radioNoAlert";
            this.radioNoAlert.Size = new System.Drawing.Size(100, 15);
            this.radioNoAlert.TabIndex = 14;
            this.radioNoAlert.Text = "Do Not Alert";
            // 
            // radioButtonAlertAdvance
            // 
            this.radioButtonAlertAdvance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButtonAlertAdvance.Location = new System.Drawing.Point(3, 50);
            this.radioButtonAlertAdvance.Name = "radioButtonAlertAdvance";
            this.radioButtonAlertAdvance.Size = new System.Drawing.Size(100, 18);
            this.radioButtonAlertAdvance.TabIndex = 12;
            this.radioButtonAlertAdvance.TabStop = false;
            this.radioButtonAlertAdvance.Text = "In advance";
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label15.Location = new System.Drawing.Point(53, 70);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(37, 20);
            this.label15.Text = "days";
            // 
            // radioButtonAlertDay
            // 
            this.radioButtonAlertDay.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.radioButtonAlertDay.Location = new System.Drawing.Point(3, 34);
            this.radioButtonAlertDay.Name = "radioButtonAlertDay";
            this.radioButtonAlertDay.Size = new System.Drawing.Size(100, 16);
            this.radioButtonAlertDay.TabIndex = 13;
            this.radioButtonAlertDay.TabStop = false;
            this.radioButtonAlertDay.Text = "On the day";
            // 
            // textBoxAlertDays
            // 
            this.textBoxAlertDays.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxAlertDays.Location = new System.Drawing.Point(18, 70);
            this.textBoxAlertDays.Name = "textBoxAlertDays";
            this.textBoxAlertDays.Size = new System.Drawing.Size(32, 19);
            this.textBoxAlertDays.TabIndex = 15;
            this.textBoxAlertDays.Text = "7";
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label16.Location = new System.Drawing.Point(3, 1);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(47, 17);
            this.label16.Text = "Alerts";
            // 
            // checkBoxConfirmSave
            // 
            this.checkBoxConfirmSave.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxConfirmSave.Location = new System.Drawing.Point(108, 118);
            this.checkBoxConfirmSave.Name = "checkBoxConfirmSave";
            this.checkBoxConfirmSave.Size = new System.Drawing.Size(109, 20);
            this.checkBoxConfirmSave.TabIndex = 34;
            this.checkBoxConfirmSave.Text = "Confirm on OK";
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label20.Location = new System.Drawing.Point(108, 105);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(47, 17);
            this.label20.Text = "Save";
            // 
            // checkBoxAllowLocking
            // 
            this.checkBoxAllowLocking.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxAllowLocking.Location = new System.Drawing.Point(4, 122);
            this.checkBoxAllowLocking.Name = "checkBoxAllowLocking";
            this.checkBoxAllowLocking.Size = new System.Drawing.Size(100, 20);
            this.checkBoxAllowLocking.TabIndex = 33;
            this.checkBoxAllowLocking.Text = "Allow Locking";
            // 
            // checkBoxAutocalcPG
            // 
            this.checkBoxAutocalcPG.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxAutocalcPG.Location = new System.Drawing.Point(4, 105);
            this.checkBoxAutocalcPG.Name = "checkBoxAutocalcPG";
            this.checkBoxAutocalcPG.Size = new System.Drawing.Size(95, 20);
            this.checkBoxAutocalcPG.TabIndex = 32;
            this.checkBoxAutocalcPG.Text = "Autocalc PGs";
            // 
            // checkBoxShowGas
            // 
            this.checkBoxShowGas.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxShowGas.Location = new System.Drawing.Point(4, 70);
            this.checkBoxShowGas.Name = "checkBoxShowGas";
            this.checkBoxShowGas.Size = new System.Drawing.Size(100, 20);
            this.checkBoxShowGas.TabIndex = 31;
            this.checkBoxShowGas.Text = "Show gas";
            // 
            // checkBoxShowDeco
            // 
            this.checkBoxShowDeco.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxShowDeco.Location = new System.Drawing.Point(4, 90);
            this.checkBoxShowDeco.Name = "checkBoxShowDeco";
            this.checkBoxShowDeco.Size = new System.Drawing.Size(100, 15);
            this.checkBoxShowDeco.TabIndex = 30;
            this.checkBoxShowDeco.Text = "Show deco";
            // 
            // comboBoxDiveTable
            // 
            this.comboBoxDiveTable.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxDiveTable.Location = new System.Drawing.Point(4, 167);
            this.comboBoxDiveTable.Name = "comboBoxDiveTable";
            this.comboBoxDiveTable.Size = new System.Drawing.Size(175, 20);
            this.comboBoxDiveTable.TabIndex = 29;
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label18.Location = new System.Drawing.Point(4, 151);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(130, 17);
            this.label18.Text = "Default Dive Table";
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label17.Location = new System.Drawing.Point(4, 56);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(100, 20);
            this.label17.Text = "Dive Log";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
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
            this.vScrollBarForm.TabIndex = 10;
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
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(152)), ((System.Byte)(210)));
            this.labelTitle.Location = new System.Drawing.Point(26, 4);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(157, 17);
            this.labelTitle.Text = "Settings";
            // 
            // inputPanel1
            // 
            this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.pictureBoxPageLogo);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panelMain);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.Text = "Dive Assistant";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormSettings_Closing);
            this.Load += new System.EventHandler(this.FormSettings_Load);
            this.panelScroll.ResumeLayout(false);
            this.panelDiveTablesPopup.ResumeLayout(false);
            this.panelPreDives.ResumeLayout(false);
            this.panelUnit.ResumeLayout(false);
            this.panelAlerts.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
	}
}
