/*
 * Lists dives from the shared formMain.DiveList in a ListView, optionally limited to a dive-number
 * range, and opens a shared dive editor form for new or selected dives. Load copies the filter
 * settings from formMain.App, and LoadDiveList rebuilds the rows from them. Menu actions add,
 * edit, delete or duplicate a dive, then refresh the rows and the total label. The Settings
 * overlay panel disables the menus while it is open and writes the filter back to formMain.App on
 * OK. The form passed to the constructor is hidden once this form loads and shown again when this
 * form closes.
 */
namespace Selmerix.DiveAssistant.PocketPC
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Data.SqlServerCe;
    using System.Resources;
    using Microsoft.WindowsCE.Forms;
    /// <summary>
    /// Summary description for formPPCDiveLog.
    /// </summary>
    public class formPPCDiveLog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.ContextMenu contextMenuPopup;
        private System.Windows.Forms.MenuItem menuNew;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuUpdate;
        private System.Windows.Forms.MenuItem menuDelete;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuDuplicate;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelScroll;
        private System.Windows.Forms.VScrollBar vScrollBarForm;
        private System.Windows.Forms.ListView listViewDives;
        private System.Windows.Forms.MenuItem menuItemNew1;
        private System.Windows.Forms.MenuItem menuItemSettings;
        private System.Windows.Forms.ColumnHeader columnHeaderID;
        private System.Windows.Forms.ColumnHeader columnHeaderDiveNo;
        private System.Windows.Forms.ColumnHeader columnHeaderLocation;
        private System.Windows.Forms.ColumnHeader columnHeaderDate;
        private System.Windows.Forms.Panel panelShow;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label From;
        private System.Windows.Forms.TextBox textBoxFrom;
        private System.Windows.Forms.TextBox textBoxTo;
        private System.Windows.Forms.RadioButton radioButtonShowRange;
        private System.Windows.Forms.RadioButton radioButtonShowAll;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label labelDiveRating;
        private System.Windows.Forms.Label labelTotalDives;
        /// <summary>
        /// Set by EnableControls: true while the Settings overlay is open, false after OK or
        /// Cancel.
        /// </summary>
        private bool poppedUp=false;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonDecoStopsCancel;
        private InputPanel inputPanel1;
        /// <summary>
        /// Caller form; Load hides it and Closing shows it again, so it must not be null.
        /// </summary>
        private System.Windows.Forms.Form pForm;
        private bool isLoading=false;
        /// <summary>
        /// "full" lists every dive; any other value filters on the two bound strings below, and a
        /// null value is treated as "full" by the Settings panel.
        /// </summary>
        private string diveLogShow;
        /// <summary>
        /// Bounds are kept as raw text and only parsed in LoadDiveList, so invalid text can be
        /// stored here.
        /// </summary>
        private string diveLogShowMin;
        private System.Windows.Forms.MenuItem menuItemStatistics;
        private string diveLogShowMax;


        public formPPCDiveLog(System.Windows.Forms.Form aForm)
        {
            pForm = aForm;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(formPPCDiveLog));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemNew1 = new System.Windows.Forms.MenuItem();
            this.menuItemSettings = new System.Windows.Forms.MenuItem();
            this.contextMenuPopup = new System.Windows.Forms.ContextMenu();
            this.menuNew = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuUpdate = new System.Windows.Forms.MenuItem();
            this.menuDelete = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuDuplicate = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelScroll = new System.Windows.Forms.Panel();
            this.labelTotalDives = new System.Windows.Forms.Label();
            this.labelDiveRating = new System.Windows.Forms.Label();
            this.panelShow = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonDecoStopsCancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.From = new System.Windows.Forms.Label();
            this.textBoxFrom = new System.Windows.Forms.TextBox();
            this.textBoxTo = new System.Windows.Forms.TextBox();
            this.radioButtonShowRange = new System.Windows.Forms.RadioButton();
            this.radioButtonShowAll = new System.Windows.Forms.RadioButton();
            this.listViewDives = new System.Windows.Forms.ListView();
            this.columnHeaderID = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDiveNo = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLocation = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
            this.vScrollBarForm = new System.Windows.Forms.VScrollBar();
            this.label21 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.menuItemStatistics = new System.Windows.Forms.MenuItem();
            this.label21.Parent = this;
            this.pictureBox3.Parent = this;
            this.panel1.Parent = this;
            this.panelScroll.Parent = this.panel1;
            this.vScrollBarForm.Parent = this.panel1;
            this.labelTotalDives.Parent = this.panelScroll;
            this.labelDiveRating.Parent = this.panelScroll;
            this.panelShow.Parent = this.panelScroll;
            this.listViewDives.Parent = this.panelScroll;
            this.buttonOK.Parent = this.panelShow;
            this.buttonDecoStopsCancel.Parent = this.panelShow;
            this.label3.Parent = this.panelShow;
            this.From.Parent = this.panelShow;
            this.textBoxFrom.Parent = this.panelShow;
            this.textBoxTo.Parent = this.panelShow;
            this.radioButtonShowRange.Parent = this.panelShow;
            this.radioButtonShowAll.Parent = this.panelShow;
            this.mainMenu1.MenuItems.Add(this.menuItemNew1);
            this.mainMenu1.MenuItems.Add(this.menuItemSettings);
            this.mainMenu1.MenuItems.Add(this.menuItemStatistics);
            this.menuItemNew1.Text = "New";
            this.menuItemNew1.Click += new System.EventHandler(this.menuItemNew1_Click);
            this.menuItemSettings.Text = "Settings";
            this.menuItemSettings.Click += new System.EventHandler(this.menuItemSettings_Click);
            this.contextMenuPopup.MenuItems.Add(this.menuNew);
            this.contextMenuPopup.MenuItems.Add(this.menuItem5);
            this.contextMenuPopup.MenuItems.Add(this.menuUpdate);
            this.contextMenuPopup.MenuItems.Add(this.menuDelete);
            this.contextMenuPopup.MenuItems.Add(this.menuItem6);
            this.contextMenuPopup.MenuItems.Add(this.menuDuplicate);
            this.contextMenuPopup.Popup += new System.EventHandler(this.contextMenuPopup_Popup);
            this.menuNew.Text = "New";
            this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
            this.menuItem5.Text = "-";
            this.menuUpdate.Text = "Update";
            this.menuUpdate.Click += new System.EventHandler(this.menuUpdate_Click);
            this.menuDelete.Text = "Delete";
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            this.menuItem6.Text = "-";
            this.menuDuplicate.Text = "Duplicate";
            this.menuDuplicate.Click += new System.EventHandler(this.menuDuplicate_Click);
            this.panel1.Bounds = new System.Drawing.Rectangle(0, 24, 240, 244);
            this.panelScroll.Size = new System.Drawing.Size(224, 251);
            this.labelTotalDives.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.labelTotalDives.Bounds = new System.Drawing.Rectangle(64, 227, 56, 16);
            this.labelDiveRating.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.labelDiveRating.Bounds = new System.Drawing.Rectangle(8, 227, 64, 16);
            this.labelDiveRating.Text = "Total Dives";
            this.panelShow.BackColor = System.Drawing.Color.Silver;
            this.panelShow.Bounds = new System.Drawing.Rectangle(32, 64, 168, 120);
            this.buttonOK.Bounds = new System.Drawing.Rectangle(8, 88, 72, 24);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonDecoStopsCancel.Bounds = new System.Drawing.Rectangle(88, 88, 72, 24);
            this.buttonDecoStopsCancel.Text = "Cancel";
            this.buttonDecoStopsCancel.Click += new System.EventHandler(this.buttonDecoStopsCancel_Click);
            this.label3.Bounds = new System.Drawing.Rectangle(48, 64, 32, 16);
            this.label3.Text = "To";
            this.From.Bounds = new System.Drawing.Rectangle(48, 40, 32, 16);
            this.From.Text = "From";
            this.textBoxFrom.Bounds = new System.Drawing.Rectangle(80, 40, 48, 20);
            this.textBoxFrom.Text = "";
            this.textBoxTo.Bounds = new System.Drawing.Rectangle(80, 64, 48, 20);
            this.textBoxTo.Text = "";
            this.radioButtonShowRange.Bounds = new System.Drawing.Rectangle(24, 24, 88, 16);
            this.radioButtonShowRange.Text = "Show Range";
            this.radioButtonShowAll.Bounds = new System.Drawing.Rectangle(24, 8, 88, 16);
            this.radioButtonShowAll.Text = "Show All";
            this.listViewDives.Columns.Add(this.columnHeaderID);
            this.listViewDives.Columns.Add(this.columnHeaderDiveNo);
            this.listViewDives.Columns.Add(this.columnHeaderLocation);
            this.listViewDives.Columns.Add(this.columnHeaderDate);
            this.listViewDives.ContextMenu = this.contextMenuPopup;
            this.listViewDives.FullRowSelect = true;
            this.listViewDives.Bounds = new System.Drawing.Rectangle(8, 0, 210, 224);
            this.listViewDives.View = System.Windows.Forms.View.Details;
            this.listViewDives.ItemActivate += new System.EventHandler(this.listViewDives_ItemActivate_1);
            this.columnHeaderID.Text = "ID";
            this.columnHeaderID.Width = 0;
            this.columnHeaderDiveNo.Text = "No";
            this.columnHeaderDiveNo.Width = 33;
            this.columnHeaderLocation.Text = "Location";
            this.columnHeaderLocation.Width = 90;
            this.columnHeaderDate.Text = "Date";
            this.columnHeaderDate.Width = 70;
            this.vScrollBarForm.Maximum = 91;
            this.vScrollBarForm.Bounds = new System.Drawing.Rectangle(224, 0, 13, 160);
            this.vScrollBarForm.Visible = false;
            this.label21.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.label21.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(152)), ((System.Byte)(210)));
            this.label21.Bounds = new System.Drawing.Rectangle(26, 4, 80, 16);
            this.label21.Text = "Dives";
            this.pictureBox3.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Bounds = new System.Drawing.Rectangle(2, 2, 24, 20);
            this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
            this.menuItemStatistics.Text = "Statistics";
            this.menuItemStatistics.Click += new System.EventHandler(this.menuItemStatistics_Click);
            this.ClientSize = new System.Drawing.Size(242, 265);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Text = "Dive Assistant";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.formPPCDiveLog_Closing);
            this.Load += new System.EventHandler(this.formPPCDiveLog_Load);
        }
        #endregion


        // data binding and retrieval //
        private void contextMenuPopup_Popup(object sender, System.EventArgs e)
        {
            // Indices 2, 3 and 5 are Update, Delete and Duplicate (1 and 4 are separators, 0 is
            // New), so reordering the items in InitializeComponent breaks this mapping; these
            // three need a selected row.
            if (this.listViewDives.SelectedIndices.Count == 0)
            {
                this.contextMenuPopup.MenuItems[2].Enabled=false;
                this.contextMenuPopup.MenuItems[3].Enabled=false;
                this.contextMenuPopup.MenuItems[5].Enabled=false;
            }
            else
            {
                this.contextMenuPopup.MenuItems[2].Enabled=true;
                this.contextMenuPopup.MenuItems[3].Enabled=true;
                this.contextMenuPopup.MenuItems[5].Enabled=true;
            }
        }
        private void menuItemNew1_Click(object sender, System.EventArgs e)
        {
            // The main-menu New shares the context-menu path.
            menuNew_Click(sender,e);
        }

        private void menuNew_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.WaitCursor;
            bool registered=true;
            // Unregistered copies stop at 15 dives: with 15 dives Count > 14 blocks the new entry,
            // with 14 the fifteenth is still allowed.
            if (!formMain.App.registration.isRegistered())
            {
                if (formMain.DiveList.Count > 14)
                {
                    MessageBox.Show("Please register the application. The unregistered version of the Dive Assistant is limited to 15 dive entries.");
                    registered=false;
                }
            }
            if (registered)
            {
                PPCDive dive;
                // The dive starts with -1 and the current diver, then receives the next ID and
                // dive number before the editor sees it.
                dive = new PPCDive(-1,formMain.DiverList.getCurrentDiver());
                dive.ProvideNewID(PPCDives.getNextId());
                dive.DiveNo=formMain.DiveList.getNextDiveNo();
                // The editor is created once and cached on formMain.fDive; later calls reuse it
                // and hide it after ShowDialog returns.
                if (formMain.fDive == null)
                {
                    formMain.fDive = new formPPCDive();
                    formMain.fDive.InitForm(this,dive);
                    formMain.fDive.ShowDialog();
                }
                else
                {
                    formMain.fDive.InitForm(this,dive);
                    formMain.fDive.ShowDialog();
                    formMain.fDive.Hide();
                }
                // The dive is added once the dialog returns; no dialog result is read here.
                formMain.DiveList.Add(dive);
            }
            // Rows are rebuilt even when registration blocked the new dive.
            LoadDiveList();
            ShowDiveTotal();
        }
        
        private void ShowDiveTotal()
        {
            // Counts every dive in DiveList, not just the rows the range filter shows.
            this.labelTotalDives.Text = formMain.DiveList.Count.ToString();
        }

        private void LoadDiveList()
        {
            int i;
            int maxNo=0, minNo=0;
            // In range mode both bounds must parse; if either fails (empty, null or non-numeric
            // text), this field falls back to "full" while formMain.App keeps its value. Example:
            // From "10" and To "" makes the second parse throw, so every dive is listed.
            if (diveLogShow != "full")
            {
                try 
                {
                    minNo=Int32.Parse(diveLogShowMin);
                    maxNo=Int32.Parse(diveLogShowMax);
                }
                catch (Exception ex)
                {
                    diveLogShow = "full";
                }
            }
            this.listViewDives.Items.Clear();
            for (i=0;i<formMain.DiveList.Count;i++)
            {
                PPCDive dive = (PPCDive)formMain.DiveList.getDive(i);
                // Bounds are inclusive: min 5 and max 8 lists dives 5, 6, 7 and 8, and min greater
                // than max lists nothing.
                if ((diveLogShow == "full") || ((dive.DiveNo <= maxNo) && (dive.DiveNo >= minNo)))
                {
                    // The first column holds the dive ID at zero width; Update, Delete and
                    // Duplicate parse it back to find the dive.
                    ListViewItem lvi = new ListViewItem(dive.ID.ToString());
                    lvi.SubItems.Add(dive.DiveNo.ToString());
                    lvi.SubItems.Add(dive.Location);
                    lvi.SubItems.Add(dive.DiveDate.ToShortDateString());
                    this.listViewDives.Items.Add(lvi);
                }
            }
            ShowDiveTotal();
        }


        private void formPPCDiveLog_Load(object sender, System.EventArgs e)
        {
            listViewDives.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25,System.Drawing.FontStyle.Regular);
            this.panelShow.Visible=false;
            // One tap raises ItemActivate, which opens the editor for that row.
            listViewDives.Activation = ItemActivation.OneClick;
            // Filter state is copied from formMain.App before the first LoadDiveList, which reads
            // it.
            this.diveLogShow=formMain.App.DiveLogShow;
            this.diveLogShowMin = formMain.App.DiveLogShowMin;
            this.diveLogShowMax = formMain.App.DiveLogShowMax;
            LoadDiveList();
            // This form is made visible before the caller is hidden.
            this.Visible=true;
            this.pForm.Hide();
            System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;
        }

        private void listViewDives_ItemActivate(object sender, System.EventArgs e)
        {
            menuUpdate_Click(sender,e);
        }

        private void menuUpdate_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.WaitCursor;
            // Only the first selected row is used.
            if (listViewDives.SelectedIndices.Count > 0)
            {
                try 
                {
                    int index = listViewDives.SelectedIndices[0];
                    int diveId;
                    PPCDive dive;
                    ListViewItem lvi = listViewDives.Items[(int)index];
                    // The ID comes from the hidden first column, not from the row position,
                    // because filtering makes row indices differ from list positions.
                    diveId = Int32.Parse(lvi.Text);
                    dive=(PPCDive)formMain.DiveList.getIDDive(diveId);
                    if (formMain.fDive == null)
                    {
                        formMain.fDive = new formPPCDive();
                        formMain.fDive.InitForm(this,dive);
                        formMain.fDive.ShowDialog();
                    }
                    else
                    {
                        formMain.fDive.InitForm(this,dive);
                        formMain.fDive.ShowDialog();
                        formMain.fDive.Hide();
                    }
                    LoadDiveList();
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine(ex.ToString());
                }
            }
        }

        private void menuItemSettings_Click(object sender, System.EventArgs e)
        {
            // A null mode is shown as Show All here.
            if ((diveLogShow == "full") || (diveLogShow == null))
            {
                this.radioButtonShowAll.Checked = true;
            }
            else
            {
                this.radioButtonShowRange.Checked = true;
            }
            // Stored bounds are shown even in full mode, so switching to a range keeps earlier
            // values.
            this.textBoxFrom.Text = diveLogShowMin;
            this.textBoxTo.Text = diveLogShowMax;
            this.panelShow.Visible=true;
            // Menus and the context menu are disabled until OK or Cancel closes the panel.
            EnableControls(false);
        }


        /// <summary>
        /// Toggles only main-menu items 0 and 1 (New, Settings); Statistics stays enabled. Dropping
        /// the context menu blocks row actions while the overlay is up.
        /// </summary>
        private void EnableControls(bool enable)
        {
            if (enable)
            {
                this.listViewDives.ContextMenu=this.contextMenuPopup;
                this.mainMenu1.MenuItems[0].Enabled = true;
                this.mainMenu1.MenuItems[1].Enabled = true;
                this.poppedUp=false;
            }
            else
            {
                this.listViewDives.ContextMenu=null;
                this.mainMenu1.MenuItems[0].Enabled = false;
                this.mainMenu1.MenuItems[1].Enabled = false;
                this.poppedUp=true;
            }
        }
        private void radioButtonShowAll_CheckedChanged(object sender, System.EventArgs e)
        {
            textBoxFrom.Enabled=false;
            textBoxTo.Enabled=false;
        }

        private void radioButtonShowRange_CheckedChanged(object sender, System.EventArgs e)
        {
            textBoxFrom.Enabled=true;
            textBoxTo.Enabled=true;
        }

        /// <summary>
        /// The dive is deleted from DiveList by ID, and its row is removed directly instead of
        /// rebuilding the list.
        /// </summary>
        private void menuDelete_Click(object sender, System.EventArgs e)
        {
            if (listViewDives.SelectedIndices.Count > 0)
            {
                int index = listViewDives.SelectedIndices[0];
                int diveId = Int32.Parse(this.listViewDives.Items[(int)index].Text);
                formMain.DiveList.DeleteDive(diveId);
                this.listViewDives.Items.Remove(this.listViewDives.Items[(int)index]);
            }
            // The total is refreshed even when no row was selected.
            ShowDiveTotal();
        }

        private void menuDuplicate_Click(object sender, System.EventArgs e)
        {
            if (listViewDives.SelectedIndices.Count > 0)
            {
                try 
                {
                    int index = listViewDives.SelectedIndices[0];
                    int diveId;
                    PPCDive dive;
                    PPCDive newDive;
                    ListViewItem lvi = listViewDives.Items[(int)index];
                    diveId = Int32.Parse(lvi.Text);
                    dive=(PPCDive)formMain.DiveList.getIDDive(diveId);
                    // The copy is saved and then added to the in-memory list before the rows are
                    // rebuilt; failures only reach the console.
                    newDive = dive.Duplicate();
                    newDive.Save();
                    formMain.DiveList.Add(newDive);
                    LoadDiveList();
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine(ex.ToString());
                }
            }
        }

        private void formPPCDiveLog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing brings the caller form back.
            System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.WaitCursor;
            pForm.Show();
        }

        private void listViewDives_ItemActivate_1(object sender, System.EventArgs e)
        {
            menuUpdate_Click(sender, e);
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Any state other than Show All, including neither radio button checked, selects range
            // mode.
            if (radioButtonShowAll.Checked)
                this.diveLogShow = "full";
            else
                this.diveLogShow = "range";
            
            // Text is stored unvalidated; bounds that fail to parse make LoadDiveList fall back to
            // listing every dive.
            diveLogShowMax = this.textBoxTo.Text;
            diveLogShowMin = this.textBoxFrom.Text;
            // Writing to formMain.App makes the next Load of this form start with the same filter.
            formMain.App.DiveLogShow = diveLogShow;
            formMain.App.DiveLogShowMin = diveLogShowMin;
            formMain.App.DiveLogShowMax = diveLogShowMax;
            LoadDiveList();
            this.EnableControls(true);
            panelShow.Hide();
        }

        /// <summary>
        /// Cancel leaves the stored mode and bounds untouched; edits in the text boxes are ignored.
        /// </summary>
        private void buttonDecoStopsCancel_Click(object sender, System.EventArgs e)
        {
            this.EnableControls(true);
            panelShow.Hide();
        }

        private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
        {
            if (inputPanel1.Enabled)
            {
                vScrollBarForm.Minimum = 0;
                // The scroll range covers the soft input panel's height plus 10, e.g. a panel 80
                // pixels high gives Maximum 90.
                vScrollBarForm.Maximum = inputPanel1.Bounds.Height + 10;
                vScrollBarForm.Value = 0;
                vScrollBarForm.Visible = true;
            }
            else
            {
                // Closing the input panel moves the scroll panel back to its top position.
                panelScroll.Top = 0;
                vScrollBarForm.Value = 0;
                vScrollBarForm.Visible = false;
            }
        }


        // Statistics
        private void menuItemStatistics_Click(object sender, System.EventArgs e)
        {
            Cursor.Current=Cursors.WaitCursor;
            // The statistics form is created once with this form as its owner argument, cached on
            // formMain.pStats, and later reshown and hidden after its dialog returns.
            if (formMain.pStats == null)
            {
                formPPCStatistics pfStats = new formPPCStatistics(this);
                formMain.pStats=pfStats;
                pfStats.ShowDialog();
            }
            else
            {
                formMain.pStats.ShowDialog();
                formMain.pStats.Hide();
            }
        }
    }
}
