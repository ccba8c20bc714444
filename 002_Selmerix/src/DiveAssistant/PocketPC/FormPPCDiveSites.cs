/*
 * Shows the dive sites of one location, picked by name from Program.LocationList, and edits them
 * in an overlay panel on the same form. menuItemNew_Click and menuItemEdit_Click fill pDiveSite
 * and show panelDiveSite. buttonOK_Click writes the fields back, saves, and links the site to the
 * chosen location, using isEdit to tell creation from editing. EnableControls turns off the menus
 * while the panel is open. InitForm must run before the form loads, because Load hides pForm and
 * Closing shows it again.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using OpenNETCF.Win32;
using Microsoft.WindowsCE.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Form for listing and editing the dive sites of a location.
	/// </summary>
	public class FormPPCDiveSites : System.Windows.Forms.Form
	{
		PPCLocations		pLocations;
		PPCDiver			pDiver;

		PPCLocation			pLocation;
		/// <summary>
		/// The site held by the open edit panel: a new object from menuItemNew_Click or the stored
		/// one from menuItemEdit_Click, and buttonOK_Click writes to it.
		/// </summary>
		PPCDiveSite			pDiveSite;		

		/// <summary>
		/// True while the edit panel is up; only EnableControls sets it.
		/// </summary>
		private bool poppedUp = false;
		/// <summary>
		/// Lets buttonOK_Click tell an edit from a new site, which decides whether the site is
		/// removed from or added to a location.
		/// </summary>
		private bool isEdit = false;

		private Selmerix.Components.ImageButton buttonLocations;
		
		/// <summary>
		/// Header and index of the last clicked column; the header's ascending flag flips on each
		/// click.
		/// </summary>
		private ColHeader clickedCol = null;
		private int column = -1; 

		/// <summary>
		/// The form that opened this one: hidden on Load and shown again on Closing.
		/// </summary>
		private System.Windows.Forms.Form	pForm;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.PictureBox pictureBoxPageLogo;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.VScrollBar vScrollBarForm;
		private System.Windows.Forms.Panel panelScroll;
		private System.Windows.Forms.ComboBox comboBoxLocations;
		private System.Windows.Forms.Label labelUnit;
		private System.Windows.Forms.ListView listViewDiveSites;
		private System.Windows.Forms.Panel panelDiveSite;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.ComboBox comboBoxPanelLocation;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox textBoxDescription;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxDiveSite;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		private System.Windows.Forms.MenuItem menuItemMainNew;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxLatitude;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxLongitude;

		#region Windows Form Designer generated code
		/// <summary>
		/// The location button is created here rather than in InitializeComponent, so its image and
		/// bounds can depend on screen scaling.
		/// </summary>
		public FormPPCDiveSites()
		{
			InitializeComponent();

			buttonLocations = new Selmerix.Components.ImageButton();

			// A height of 192 means double the designed 96 DPI, so the sizes double too: a column
			// width of 380 instead of 190, and the button at x 388 instead of 194.
			if (this.CurrentAutoScaleDimensions.Height == 192)
			{
				pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.divesite_vga.gif");
				pictureBoxPageLogo.Bounds = new Rectangle(4, 4, 48, 40);
				listViewDiveSites.Columns.Add(new ColHeader("Dive Sites", 380, HorizontalAlignment.Left, true));

				buttonLocations.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.location_vga.gif");
				buttonLocations.Bounds = new Rectangle(388, 5, 40, 40);
			}
			else
			{
				listViewDiveSites.Columns.Add(new ColHeader("Dive Sites", 190, HorizontalAlignment.Left, true));

				buttonLocations.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.location.gif");
				buttonLocations.Bounds = new Rectangle(194, 3, 20, 20);
			}

			buttonLocations.Click += new EventHandler(buttonLocations_Click);
			// Added to panelScroll, so it moves with the content when the input panel forces
			// scrolling.
			panelScroll.Controls.Add(buttonLocations);
		}

		/// <summary>
		/// One-click activation makes a single tap on a site open it for editing. Setting
		/// SelectedIndex to 0 raises SelectedIndexChanged, which fills the list through
		/// ChangeLocation.
		/// </summary>
		private void FormPPCDiveSites_Load(object sender, System.EventArgs e)
		{
			panelDiveSite.Visible = false;
			listViewDiveSites.Activation = System.Windows.Forms.ItemActivation.OneClick;

			ListLocations();

			if(comboBoxLocations.Items.Count > 0)
			{
				comboBoxLocations.SelectedIndex = 0;
			}
			
			this.Visible=true;
			pForm.Hide();

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Rebuilds the top combo from Program.LocationList and skips locations whose name is null.
		/// </summary>
		private void ListLocations()
		{
			PPCLocation		location;
			
			comboBoxLocations.Items.Clear();
			
			for(int i=0;i<Program.LocationList.Count;i++)
			{
				location = (PPCLocation)Program.LocationList.getLocation(i);					

				if(location.location != null)
					comboBoxLocations.Items.Add(location.location);
			}
		}
		public void InitForm(PPCDiver aDiver, PPCLocations aLocations, System.Windows.Forms.Form aForm)
		{
			pForm			= aForm;		
			pLocations     = aLocations;
			pDiver	  = aDiver;		
		}

		/// <summary>
		/// Brings the calling form back. The close itself is not cancelled.
		/// </summary>
		private void FormPPCDiveSites_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{		
			pForm.Show();
			this.Visible=false;
		}

		/// <summary>
		/// Moves the content up by the scroll value: a Value of 40 puts panelScroll.Top at -40.
		/// </summary>
		private void vScrollBarForm_ValueChanged(object sender, System.EventArgs e)
		{
			panelScroll.Top = -1 * vScrollBarForm.Value;
		}

		private void comboBoxLocations_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangeLocation();
		}

		/// <summary>
		/// Finds locations by their name text, so two locations with the same name both add their
		/// sites. Each item's Tag holds its PPCDiveSite, which Edit and Delete read back.
		/// </summary>
		private void ChangeLocation()
		{
			listViewDiveSites.Items.Clear();

			PPCLocation			location;
			PPCDiveSite			divesite;
			ListViewItem		item = null;

			for(int i=0;i<Program.LocationList.Count;i++)
			{
				location = (PPCLocation)Program.LocationList.getLocation(i);

				if (location.location == comboBoxLocations.Text)
				{
					for(int j=0;j<location.DiveSitesCount;j++)
					{
						divesite = location.getDiveSite(j);

						item = new ListViewItem(divesite.Name );
						item.Tag = divesite;
	
						listViewDiveSites.Items.Add(item);	
					}
				}
			}
		}

		private void listViewDiveSites_ItemActivate(object sender, System.EventArgs e)
		{
			menuItemEdit_Click(sender, e);
		}

		private void menuItemMainNew_Click(object sender, System.EventArgs e)
		{
			menuItemNew_Click(sender, e);
		}

		/// <summary>
		/// The new site takes its ID from PPCDiveSites.getNextId, and its LocationId stays -1 until
		/// OK sets it to the chosen location.
		/// </summary>
		private void menuItemNew_Click(object sender, System.EventArgs e)
		{
			pDiveSite = new PPCDiveSite(-1);
			pDiveSite.ID = PPCDiveSites.getNextId();
			pDiveSite.LocationId = -1;
			pDiveSite.Name = "";
			pDiveSite.Description = "";

			comboBoxPanelLocation.Items.Clear();

			for(int i=0;i<Program.LocationList.Count;i++)
			{
				PPCLocation	location = (PPCLocation)Program.LocationList.getLocation(i);
				comboBoxPanelLocation.Items.Add(location.location);
			}
			
			// Blocks the context menu and the main New item, so a second New or Edit can't replace
			// pDiveSite while the panel is open.
			EnableControls(false);

			isEdit = false;
			panelDiveSite.Show();
		}

		/// <summary>
		/// MenuItems[0] of the main menu is the New item. false locks the list's menus while the
		/// edit panel is open, and true restores them.
		/// </summary>
		private void EnableControls(bool enable)
		{
			if(enable)
			{			
				listViewDiveSites.ContextMenu = contextMenu1;	
				mainMenu1.MenuItems[0].Enabled = true;
				poppedUp = false;

			}
			else
			{
				listViewDiveSites.ContextMenu = null;	
				mainMenu1.MenuItems[0].Enabled = false;				
				poppedUp = true;
			}
		}

		/// <summary>
		/// Needs a selected item, because SelectedIndices[0] throws when nothing is selected. The
		/// Popup handler disables Edit in that case. The site is then looked up again by LocationId
		/// and ID through the location list before its fields fill the panel.
		/// </summary>
		private void menuItemEdit_Click(object sender, System.EventArgs e)
		{
			int				index = listViewDiveSites.SelectedIndices[0];
			pDiveSite = (PPCDiveSite)listViewDiveSites.Items[index].Tag;			

			comboBoxPanelLocation.Items.Clear();

			for(int i=0;i<Program.LocationList.Count;i++)
			{
				PPCLocation	location = (PPCLocation)Program.LocationList.getLocation(i);
				comboBoxPanelLocation.Items.Add(location.location);
			}
			
			PPCLocation location2 = (PPCLocation)Program.LocationList.getIDLocation(pDiveSite.LocationId);
			pDiveSite = location2.getIdDiveSite(pDiveSite.ID);

			textBoxDiveSite.Text = pDiveSite.Name;
			textBoxDescription.Text = pDiveSite.Description;
			textBoxLatitude.Text = pDiveSite.Latitude;
			textBoxLongitude.Text = pDiveSite.Longitude;

			comboBoxPanelLocation.Text = location2.location;

			isEdit = true;
			panelDiveSite.Show();
			EnableControls(false);
		}

		/// <summary>
		/// Removes the site from its owning location first and then from the list view. Nothing
		/// happens without a Yes or a selection.
		/// </summary>
		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			int				index;
			PPCLocation		location=null;

			DialogResult dialogResult = MessageBox.Show("Do you want to delete the dive site?", 
				"Confirm Delete",MessageBoxButtons.YesNo, MessageBoxIcon.None,
				MessageBoxDefaultButton.Button1);

			if (dialogResult == DialogResult.Yes)
			{
				if(listViewDiveSites.SelectedIndices.Count > 0)
				{
					index = listViewDiveSites.SelectedIndices[0];

					PPCDiveSite divesite = (PPCDiveSite)listViewDiveSites.Items[index].Tag;

					location = (PPCLocation)Program.LocationList.getIDLocation(divesite.LocationId);

					location.DeleteDiveSite(divesite.ID);
					

					listViewDiveSites.Items.Remove(listViewDiveSites.Items[index]);
				}
			}
		}

		/// <summary>
		/// While the soft input panel is up, the scroll bar's Maximum is its height plus 10 (an
		/// 80-pixel panel gives 90). When the panel closes, the scroll position goes back to 0.
		/// </summary>
		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
			if(inputPanel1.Enabled)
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
		/// The location is matched by the panel combo's text, and the last match wins. If no name
		/// matches, the method returns and the panel stays open.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			PPCLocation location=null;

			for(int i=0;i<Program.LocationList.Count;i++)
			{
				PPCLocation		l = (PPCLocation)Program.LocationList.getLocation(i);					

				if(l.location == comboBoxPanelLocation.Text)
				{
					location = l; 
				}
			}

			if(location == null)
				return;

			// A site counts as moved only on an edit whose location changed. It must leave the old
			// location before LocationId is overwritten below, because that lookup uses the old
			// ID.
			bool moved = isEdit && pDiveSite.LocationId != location.ID;
			if(moved)
				Program.LocationList.getIDLocation(pDiveSite.LocationId).RemoveDiveSite(pDiveSite);
				
			pDiveSite.LocationId = location.ID;
			pDiveSite.Name = textBoxDiveSite.Text;
			pDiveSite.Description = textBoxDescription.Text;
			pDiveSite.Latitude = textBoxLatitude.Text;
			pDiveSite.Longitude = textBoxLongitude.Text;
			pDiveSite.LastUpdated = DateTime.Now;
			pDiveSite.Save();
	
			// New sites and moved sites are added after Save. Sites edited in place are already
			// held by their location.
			if(!isEdit || moved)
			{
				location.AddDiveSite(pDiveSite);
			}

			textBoxDiveSite.Text = "";
			textBoxDescription.Text = "";
			textBoxLatitude.Text = "";
			textBoxLongitude.Text = "";
			panelDiveSite.Hide();			
			listViewDiveSites.Enabled = true;

			// Redraws the list for the location shown in the top combo, so changes to sites of
			// other locations don't appear.
			ChangeLocation();
			EnableControls(true);
		}

		/// <summary>
		/// Throws away the panel input. pDiveSite is not changed, because only OK writes its
		/// fields.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			textBoxDiveSite.Text = "";
			textBoxDescription.Text = "";

			panelDiveSite.Hide();
			EnableControls(true);
		}

		/// <summary>
		/// Uses one FormPPCLocations, kept in Program.formLocations, for every opening. The
		/// location combo is rebuilt afterward, since locations may have changed, and the previous
		/// selection is restored by name.
		/// </summary>
		private void buttonLocations_Click(object sender, System.EventArgs e)
		{	
			PPCDiver	diver = (PPCDiver)Program.DiverList.getIdDiver(Program.DiverList.getCurrentDiver());

			Cursor.Current = Cursors.WaitCursor;

			FormPPCLocations		locations;

			string aCurrLocation = comboBoxLocations.Text;

			if(Program.formLocations == null)
			{
				locations = new FormPPCLocations();
				Program.formLocations = locations;

				locations.InitForm(diver, Program.LocationList, this);
				locations.ShowDialog();
	
			}
			else
			{		
				locations = Program.formLocations;

				locations.InitForm(diver, Program.LocationList, this);																		
				locations.ShowDialog();						
				locations.Hide();
			}

			ListLocations();
			comboBoxLocations.Text =  aCurrLocation;
		}

		/// <summary>
		/// Sorts by wrapping each item with its column in a SortWrapper, sorting the wrappers with
		/// the flipped direction, and then re-adding the items in order. BeginUpdate and EndUpdate
		/// hold off redrawing in between.
		/// </summary>
		private void listViewDiveSites_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			clickedCol = (ColHeader)listViewDiveSites.Columns[e.Column];
        
			// determine sort order
			column = e.Column;
			clickedCol.ascending = !clickedCol.ascending;

			// set sort order based on selected column
			int itemCount = listViewDiveSites.Items.Count;
			listViewDiveSites.BeginUpdate();

			// build sorted wrapper ArrayList
			ArrayList wrapperAL = new
				ArrayList( itemCount );

			for ( int i = 0; i < itemCount; i++ ) 
			{ 
				wrapperAL.Add( new SortWrapper(
					listViewDiveSites.Items[ i ], 
					e.Column ) );
			}

			wrapperAL.Sort( 0, wrapperAL.Count, new SortWrapper.SortComparer(
				clickedCol.ascending ) );

			// fill listview with sorted data
			listViewDiveSites.Items.Clear();
			for ( int i = 0; i < itemCount; i++ ) 
			{
				  listViewDiveSites.Items.Add( 
					 ( ( SortWrapper ) wrapperAL[ i ] ).sortItem );
			}

			listViewDiveSites.EndUpdate(); 
		}

		/// <summary>
		/// Entries 2 and 3 are Edit and Delete (entry 1 is the separator). They are enabled only
		/// when an item is selected.
		/// </summary>
		private void contextMenu1_Popup_1(object sender, System.EventArgs e)
		{
			if(listViewDiveSites.SelectedIndices.Count == 0)
			{
				contextMenu1.MenuItems[2].Enabled = false;
				contextMenu1.MenuItems[3].Enabled = false;
			}
			else
			{
				contextMenu1.MenuItems[2].Enabled = true;
				contextMenu1.MenuItems[3].Enabled = true;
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPPCDiveSites));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemMainNew = new System.Windows.Forms.MenuItem();
            this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.vScrollBarForm = new System.Windows.Forms.VScrollBar();
            this.panelScroll = new System.Windows.Forms.Panel();
            this.panelDiveSite = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxLongitude = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxLatitude = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.comboBoxPanelLocation = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxDiveSite = new System.Windows.Forms.TextBox();
            this.comboBoxLocations = new System.Windows.Forms.ComboBox();
            this.labelUnit = new System.Windows.Forms.Label();
            this.listViewDiveSites = new System.Windows.Forms.ListView();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItemNew = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemEdit = new System.Windows.Forms.MenuItem();
            this.menuItemDelete = new System.Windows.Forms.MenuItem();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.panelMain.SuspendLayout();
            this.panelScroll.SuspendLayout();
            this.panelDiveSite.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemMainNew);
            // 
            // menuItemMainNew
            // 
            this.menuItemMainNew.Text = "New";
            this.menuItemMainNew.Click += new System.EventHandler(this.menuItemMainNew_Click);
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
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(130, 152, 210);
            this.labelTitle.Location = new System.Drawing.Point(26, 4);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(157, 17);
            this.labelTitle.Text = "Dive Sites";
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
            this.vScrollBarForm.TabIndex = 9;
            this.vScrollBarForm.Visible = false;
            this.vScrollBarForm.ValueChanged += new System.EventHandler(this.vScrollBarForm_ValueChanged);
            // 
            // panelScroll
            // 
            this.panelScroll.Controls.Add(this.panelDiveSite);
            this.panelScroll.Controls.Add(this.comboBoxLocations);
            this.panelScroll.Controls.Add(this.labelUnit);
            this.panelScroll.Controls.Add(this.listViewDiveSites);
            this.panelScroll.Location = new System.Drawing.Point(0, 0);
            this.panelScroll.Name = "panelScroll";
            this.panelScroll.Size = new System.Drawing.Size(221, 245);
            // 
            // panelDiveSite
            // 
            this.panelDiveSite.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
            this.panelDiveSite.Controls.Add(this.label2);
            this.panelDiveSite.Controls.Add(this.textBoxLongitude);
            this.panelDiveSite.Controls.Add(this.label1);
            this.panelDiveSite.Controls.Add(this.textBoxLatitude);
            this.panelDiveSite.Controls.Add(this.buttonCancel);
            this.panelDiveSite.Controls.Add(this.buttonOK);
            this.panelDiveSite.Controls.Add(this.comboBoxPanelLocation);
            this.panelDiveSite.Controls.Add(this.label19);
            this.panelDiveSite.Controls.Add(this.textBoxDescription);
            this.panelDiveSite.Controls.Add(this.label6);
            this.panelDiveSite.Controls.Add(this.label5);
            this.panelDiveSite.Controls.Add(this.textBoxDiveSite);
            this.panelDiveSite.Location = new System.Drawing.Point(21, 29);
            this.panelDiveSite.Name = "panelDiveSite";
            this.panelDiveSite.Size = new System.Drawing.Size(197, 184);
            this.panelDiveSite.Visible = false;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(3, 132);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 20);
            this.label2.Text = "Longitude";
            // 
            // textBoxLongitude
            // 
            this.textBoxLongitude.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxLongitude.Location = new System.Drawing.Point(63, 133);
            this.textBoxLongitude.Name = "textBoxLongitude";
            this.textBoxLongitude.Size = new System.Drawing.Size(131, 19);
            this.textBoxLongitude.TabIndex = 38;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(3, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 20);
            this.label1.Text = "Latitude";
            // 
            // textBoxLatitude
            // 
            this.textBoxLatitude.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxLatitude.Location = new System.Drawing.Point(63, 112);
            this.textBoxLatitude.Name = "textBoxLatitude";
            this.textBoxLatitude.Size = new System.Drawing.Size(131, 19);
            this.textBoxLatitude.TabIndex = 33;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonCancel.Location = new System.Drawing.Point(102, 158);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(72, 20);
            this.buttonCancel.TabIndex = 28;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonOK.Location = new System.Drawing.Point(24, 158);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(72, 20);
            this.buttonOK.TabIndex = 27;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // comboBoxPanelLocation
            // 
            this.comboBoxPanelLocation.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxPanelLocation.Location = new System.Drawing.Point(63, 3);
            this.comboBoxPanelLocation.Name = "comboBoxPanelLocation";
            this.comboBoxPanelLocation.Size = new System.Drawing.Size(131, 20);
            this.comboBoxPanelLocation.TabIndex = 26;
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label19.Location = new System.Drawing.Point(3, 45);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(59, 20);
            this.label19.Text = "Description";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxDescription.Location = new System.Drawing.Point(63, 46);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(131, 64);
            this.textBoxDescription.TabIndex = 23;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(3, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 20);
            this.label6.Text = "Location";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(3, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 20);
            this.label5.Text = "Dive Site";
            // 
            // textBoxDiveSite
            // 
            this.textBoxDiveSite.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxDiveSite.Location = new System.Drawing.Point(63, 25);
            this.textBoxDiveSite.Name = "textBoxDiveSite";
            this.textBoxDiveSite.Size = new System.Drawing.Size(131, 19);
            this.textBoxDiveSite.TabIndex = 22;
            // 
            // comboBoxLocations
            // 
            this.comboBoxLocations.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxLocations.Location = new System.Drawing.Point(49, 3);
            this.comboBoxLocations.Name = "comboBoxLocations";
            this.comboBoxLocations.Size = new System.Drawing.Size(141, 20);
            this.comboBoxLocations.TabIndex = 5;
            this.comboBoxLocations.SelectedIndexChanged += new System.EventHandler(this.comboBoxLocations_SelectedIndexChanged);
            // 
            // labelUnit
            // 
            this.labelUnit.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelUnit.Location = new System.Drawing.Point(3, 3);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new System.Drawing.Size(50, 16);
            this.labelUnit.Text = "Location";
            // 
            // listViewDiveSites
            // 
            this.listViewDiveSites.ContextMenu = this.contextMenu1;
            this.listViewDiveSites.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.listViewDiveSites.FullRowSelect = true;
            this.listViewDiveSites.Location = new System.Drawing.Point(3, 29);
            this.listViewDiveSites.Name = "listViewDiveSites";
            this.listViewDiveSites.Size = new System.Drawing.Size(215, 212);
            this.listViewDiveSites.TabIndex = 4;
            this.listViewDiveSites.View = System.Windows.Forms.View.Details;
            this.listViewDiveSites.ItemActivate += new System.EventHandler(this.listViewDiveSites_ItemActivate);
            this.listViewDiveSites.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewDiveSites_ColumnClick);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItemNew);
            this.contextMenu1.MenuItems.Add(this.menuItem2);
            this.contextMenu1.MenuItems.Add(this.menuItemEdit);
            this.contextMenu1.MenuItems.Add(this.menuItemDelete);
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup_1);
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
            // inputPanel1
            // 
            this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
            // 
            // FormPPCDiveSites
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.pictureBoxPageLogo);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panelMain);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "FormPPCDiveSites";
            this.Text = "Dive Sites";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPPCDiveSites_Closing);
            this.Load += new System.EventHandler(this.FormPPCDiveSites_Load);
            this.panelMain.ResumeLayout(false);
            this.panelScroll.ResumeLayout(false);
            this.panelDiveSite.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
