/*
 * Lets the user edit one qualification record on a Pocket PC form, and also manage the shared list
 * of organisations and each organisation's qualifications. InitForm must be called before the form
 * is shown, because Load reads the record and the calling form from the fields it sets. Load
 * copies the record into the controls and hides the calling form. Closing copies the controls
 * back, saves the record and shows the calling form again. Overlay panels inside panelScroll
 * handle the organisation and qualification lists, and the fields dOrg, dQual, isNew and selOrgId
 * carry the item being edited from a menu handler to its OK handler.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class FormPPCQualification : System.Windows.Forms.Form
	{
        /// <summary>
        /// Hold the index of the last clicked column. They stay -1 until a click.
        /// columnOrganisation is written by the qualifications list handler and columnQualification
        /// by the organisations list handler.
        /// </summary>
        int columnOrganisation = -1;
        int columnQualification = -1;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent so their image and bounds
        /// can follow the screen scale.
        /// </summary>
        Selmerix.Components.ImageButton imageButtonOrganisation;
        private Selmerix.Components.ImageButton imageButtonQualification;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel panelScroll;
		private System.Windows.Forms.DateTimePicker dateTimePickerQualificationDate;
		private System.Windows.Forms.DateTimePicker dateTimePickerQualificationExpiryDate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkBoxExpiryDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxComments;
		private System.Windows.Forms.ComboBox comboBoxOrganisation;
		private System.Windows.Forms.ComboBox comboBoxQualification;
		private System.Windows.Forms.TextBox textBoxInstructor;
		private System.Windows.Forms.TextBox textBoxDiveCentre;
		private System.Windows.Forms.TextBox textBoxQualificationNo;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Panel panelOrganisations;
		private System.Windows.Forms.Button buttonQualificationListClose;
		private System.Windows.Forms.ListView listViewOrganisations;
		private System.Windows.Forms.ColumnHeader columnHeaderOrganisaion;
		private System.Windows.Forms.ContextMenu contextMenuOrganisations;
		private System.Windows.Forms.MenuItem menuItemPanelOrganisationsNew;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemPanelOrganisationsEdit;
		private System.Windows.Forms.MenuItem menuItemPanelOrganisationsDelete;
		private System.Windows.Forms.ContextMenu contextMenuQualifications;
		private System.Windows.Forms.Panel panelOrganisation;
		private System.Windows.Forms.Button buttonOrganisationCancel;
		private System.Windows.Forms.Button buttonOrganisationOK;
		private System.Windows.Forms.TextBox textBoxPanelOrganisationFull;
		private System.Windows.Forms.TextBox textBoxPanelOrganisationShort;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Panel panelQualifications;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox comboBoxQualificationPanelOrganisations;
		private System.Windows.Forms.Button buttonQualificationsClose;
		private System.Windows.Forms.MenuItem menuItemQualificationNew;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItemQualificationEdit;
		private System.Windows.Forms.MenuItem menuItemQualificationDelete;
		private System.Windows.Forms.Panel panelQualification;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button buttonQualificationOK;
		private System.Windows.Forms.TextBox textBoxPanelQualification;
		private System.Windows.Forms.Button buttonQualificationCancel;
		private System.Windows.Forms.ListView listViewQualifications;
		private System.Windows.Forms.ColumnHeader columnHeaderQualifications;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The calling form. Load hides it and Closing shows it again, so it must be set through
		/// InitForm before the form loads.
		/// </summary>
		private Form pForm;
		/// <summary>
		/// The organisation or qualification open in an edit overlay. The New and Edit menu
		/// handlers set it, and the matching OK handler saves it.
		/// </summary>
		private DiveOrganisation dOrg;
		private DiveQualification dQual;
		/// <summary>
		/// Shared by both edit overlays. When true, OK adds the saved item to its owning list as
		/// well as saving it.
		/// </summary>
		private bool isNew;
		/// <summary>
		/// ID of the organisation chosen in the qualifications panel, set by
		/// ChangePanelOrganisation. It keeps its previous value if no organisation name matches.
		/// </summary>
		private int selOrgId;
		
		private PPCQualification pQualification;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.VScrollBar vScrollBarForm;
		private System.Windows.Forms.PictureBox pictureBoxPageLogo;
		private System.Windows.Forms.Label labelTitle;
		/// <summary>
		/// Written by the column click handlers, which keep the header whose sort direction was
		/// just toggled.
		/// </summary>
		private ColHeader clickedColOrganisation;
		private ColHeader clickedColQualification;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

		public FormPPCQualification()
		{
			InitializeComponent();
			imageButtonOrganisation = new Selmerix.Components.ImageButton();
			imageButtonQualification = new Selmerix.Components.ImageButton();
			// With AutoScaleMode.Dpi and a design baseline of 96, a current height of 192 means
			// double scale. In that case the hand-placed controls get doubled coordinates, so the
			// 20x20 button at (196,6) becomes 40x40 at (392,6).
			switch((int)this.CurrentAutoScaleDimensions.Height)
			{
				case 192: // VGA version
					pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.qualification_vga.gif");
					pictureBoxPageLogo.Bounds = new System.Drawing.Rectangle(4, 4, 48, 40);
					this.listViewOrganisations.Columns.Add(new ColHeader("Depth",156,HorizontalAlignment.Left,true));
					this.listViewQualifications.Columns.Add(new ColHeader("Dives",130,HorizontalAlignment.Left,true));
					this.listViewQualifications.Columns.Add(new ColHeader("%",120,HorizontalAlignment.Left,true));
					imageButtonOrganisation.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.organisation_vga.gif");
					imageButtonOrganisation.Bounds  = new System.Drawing.Rectangle(392,6,40,40);
					imageButtonQualification.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.qualification_vga.gif");
					imageButtonQualification.Bounds  = new System.Drawing.Rectangle(392,54,40,40);
					; break;
				default: // standard PPC
					this.listViewOrganisations.Columns.Add(new ColHeader("Depth",78,HorizontalAlignment.Left,true));
					this.listViewQualifications.Columns.Add(new ColHeader("Dives",65,HorizontalAlignment.Left,true));
					this.listViewQualifications.Columns.Add(new ColHeader("%",60,HorizontalAlignment.Left,true));
					imageButtonOrganisation.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.organisation.gif");
					imageButtonOrganisation.Bounds  = new System.Drawing.Rectangle(196,6,20,20);
					imageButtonQualification.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.qualification.gif");
					imageButtonQualification.Bounds  = new System.Drawing.Rectangle(196,30,20,20);
					break;
			}
			// The buttons go into panelScroll so that they move with the other fields when the
			// form is scrolled.
			this.imageButtonOrganisation.Click += new EventHandler(this.imageButtonOrganisation_Click);
			this.panelScroll.Controls.Add(this.imageButtonOrganisation);
			this.imageButtonQualification.Click += new EventHandler(this.imageButtonQualification_Click);
			this.panelScroll.Controls.Add(this.imageButtonQualification);
		}
		
		/// <summary>
		/// Must run before the form is shown. Nothing else sets these two fields.
		/// </summary>
		public void InitForm(PPCQualification aQualification, Form aForm)
		{
			this.pForm = aForm;
			this.pQualification = aQualification;
		}
		
		private void FormPPCQualification_Load(object sender, System.EventArgs e)
		{
			// With OneClick, a single tap raises ItemActivate, and that handler opens the edit
			// overlay for the tapped row.
			this.listViewOrganisations.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listViewQualifications.Activation = System.Windows.Forms.ItemActivation.OneClick;

			this.textBoxInstructor.Text = this.pQualification.Instructor;
			this.textBoxQualificationNo.Text = this.pQualification.QualificationNo;
			this.comboBoxOrganisation.Text = this.pQualification.Organisation;
			this.comboBoxQualification.Text = this.pQualification.QualificationName;
			this.textBoxDiveCentre.Text = this.pQualification.DiveCentre;
            this.textBoxComments.Text = this.pQualification.Comments;
			this.checkBoxExpiryDate.Checked = this.pQualification.Expires;
			// A year of 1900 or earlier is treated as unset, and the picker keeps the value it
			// already holds.
			if(this.pQualification.ExpiryDate.Year > 1900)
			{
      	this.dateTimePickerQualificationExpiryDate.Value = this.pQualification.ExpiryDate;
			}
			if(this.pQualification.QualificationDate.Year > 1900)
			{
      	this.dateTimePickerQualificationDate.Value = this.pQualification.QualificationDate;
			}
			// The order matters. Organisations are loaded first so SetOrganisation can find a
			// match. Selecting it raises SelectedIndexChanged, which fills the qualification combo
			// before SetQualification searches it.
			LoadPPCOrganisations();
			// Set Organisation if there's one
			if(this.pQualification.Organisation != null)
			{
				SetOrganisation(this.pQualification.Organisation);
				if(this.pQualification.QualificationName != null)
				{
					SetQualification(this.pQualification.QualificationName);
				}
			}
			if(this.checkBoxExpiryDate.Checked)
			{
				this.dateTimePickerQualificationExpiryDate.Visible = true;
			}
			else
			{
				this.dateTimePickerQualificationExpiryDate.Visible = false;
			}
			// Shows this form before hiding the caller, so at least one form stays visible.
			this.Visible = true;
			this.pForm.Hide();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}
		/// <summary>
		/// Rebuilds the main organisation combo from the program-wide list. Entries with a null
		/// ShortName are skipped.
		/// </summary>
		private void LoadPPCOrganisations()
		{
			// Fill ComboBox
			comboBoxOrganisation.Items.Clear();
			for(int i=0;i<Program.DiveOrganisationList.Count;i++)
			{
				DiveOrganisation dOrganisation=Program.DiveOrganisationList.getOrganisation(i);
				//remove exception
				if(dOrganisation.ShortName != null)
				{
					comboBoxOrganisation.Items.Add(dOrganisation.ShortName);
				}
			}
		}
		/// <summary>
		/// Selects the combo entry whose text compares equal to the name. The loop does not stop at
		/// a match, so with duplicates the last one wins. If nothing matches and the name is
		/// non-empty, the name is added and selected. For example, "ABC" missing from the list
		/// still shows as a new entry.
		/// </summary>
		private void SetOrganisation(string Organisation)
		{
			int index;
			bool found=false;
			for(index=0;index<comboBoxOrganisation.Items.Count;index++)
			{
				if( Organisation.CompareTo(comboBoxOrganisation.Items[index].ToString())==0)
				{
					comboBoxOrganisation.SelectedIndex = index;
					found=true;
				}
			}
			if(!found && Organisation != "" && Organisation != null)
			{
				index = comboBoxOrganisation.Items.Add(Organisation);
				comboBoxOrganisation.SelectedIndex = index;
			}
		}
		/// <summary>
		/// Same search-or-add as SetOrganisation, but over the qualification combo. That combo must
		/// already have been filled by ChangeOrganisation.
		/// </summary>
		private void SetQualification(string Qualification)
		{
			int index;
			bool found=false;
			for(index=0;index<comboBoxQualification.Items.Count;index++)
			{
				if( Qualification.CompareTo(comboBoxQualification.Items[index].ToString())==0)
				{
					comboBoxQualification.SelectedIndex = index;
					found=true;
				}
			}
			if(!found && Qualification != "" && Qualification != null)
			{
				index = comboBoxQualification.Items.Add(Qualification);
				comboBoxQualification.SelectedIndex = index;
			}
		}
		private void comboBoxOrganisation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangeOrganisation();
		}
		/// <summary>
		/// Refills the main qualification combo with the qualifications of every organisation whose
		/// ShortName equals the combo text. Two organisations with the same short name contribute
		/// both sets, and no match leaves the combo empty.
		/// </summary>
		private void ChangeOrganisation()
		{
			comboBoxQualification.Items.Clear();
			for(int i=0;i<Program.DiveOrganisationList.Count;i++)
			{
				DiveOrganisation dOrganisation=Program.DiveOrganisationList.getOrganisation(i);
				if(dOrganisation.ShortName == comboBoxOrganisation.Text)
				{
					for(int j=0;j<dOrganisation.getDiveQualificationCount();j++)
					{
						DiveQualification dQualification=dOrganisation.getDiveQualification(j);
						comboBoxQualification.Items.Add(dQualification.QualificationName);
					}
				}
			}
		}
		/// <summary>
		/// Rebuilds the qualifications list for the organisation named in the panel's combo. Each
		/// row's Tag holds its DiveQualification, which the edit and delete handlers read back.
		/// </summary>
		private void ChangePanelOrganisation()
		{
			listViewQualifications.Items.Clear();
			for(int i=0;i<Program.DiveOrganisationList.Count;i++)
			{
				DiveOrganisation dOrganisation=Program.DiveOrganisationList.getOrganisation(i);
				if(dOrganisation.ShortName == comboBoxQualificationPanelOrganisations.Text)
				{
					selOrgId = dOrganisation.ID;
					for(int j=0;j<dOrganisation.getDiveQualificationCount();j++)
					{
						DiveQualification dQualification=dOrganisation.getDiveQualification(j);
						ListViewItem myItem;
						myItem = new ListViewItem(dQualification.QualificationName);
						myItem.Tag = dQualification;
						listViewQualifications.Items.Add(myItem);
					}
				}
			}
		}
		/// <summary>
		/// Closing always saves and never cancels. ExpiryDate is copied even when unchecked, and
		/// the Expires flag tells whether it applies.
		/// </summary>
		private void FormPPCQualification_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			this.pQualification.Organisation = this.comboBoxOrganisation.Text;
			this.pQualification.QualificationName = this.comboBoxQualification.Text;
			this.pQualification.QualificationDate = this.dateTimePickerQualificationDate.Value;
			this.pQualification.QualificationNo = this.textBoxQualificationNo.Text;
			this.pQualification.Instructor = this.textBoxInstructor.Text;
			this.pQualification.DiveCentre = this.textBoxDiveCentre.Text;
            this.pQualification.Comments = this.textBoxComments.Text;
			this.pQualification.ExpiryDate = this.dateTimePickerQualificationExpiryDate.Value;
			this.pQualification.Expires = this.checkBoxExpiryDate.Checked;
			this.pQualification.LastUpdated = System.DateTime.Now;
			this.pQualification.Save();
			this.pForm.Show();
			this.Visible = false;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Rebuilds the organisation list before showing it, so it reflects any earlier changes.
		/// </summary>
		private void imageButtonOrganisation_Click(object sender, EventArgs e)
		{
			LoadOrganisationPanel();
			// Show Panel for Organisations
 			panelOrganisations.Show();
		}
		/// <summary>
		/// Clears the qualification list so that nothing is shown until an organisation is picked
		/// in the panel's combo.
		/// </summary>
		private void imageButtonQualification_Click(object sender, EventArgs e)
		{
			// Fill ComboBox in Qualification Panel
			comboBoxQualificationPanelOrganisations.Items.Clear();
			listViewQualifications.Items.Clear();
			for(int i=0;i<Program.DiveOrganisationList.Count;i++)
			{
				comboBoxQualificationPanelOrganisations.Items.Add(Program.DiveOrganisationList.getOrganisation(i).ShortName.ToString());
			}
			// Show Panel for Qualifications
			panelQualifications.Show();
		}
		/// <summary>
		/// Each row's Tag holds the DiveOrganisation itself, so editing through the Tag changes the
		/// object in the program list.
		/// </summary>
		private void LoadOrganisationPanel()
		{
			// Load all Organisations
			listViewOrganisations.Items.Clear();
			for(int i=0;i<Program.DiveOrganisationList.Count;i++)
			{
				ListViewItem myItem;
				DiveOrganisation dOrganisation=Program.DiveOrganisationList.getOrganisation(i);
				myItem = new ListViewItem(dOrganisation.ShortName);
				myItem.Tag = dOrganisation;
				listViewOrganisations.Items.Add(myItem);
			}
		}

		/// <summary>
		/// Reloads the main combo so that organisations added or renamed in the panel appear there.
		/// </summary>
		private void buttonQualificationListClose_Click(object sender, System.EventArgs e)
		{
			// Reload Main ComboBox on Qualification List
			LoadPPCOrganisations();
			// Close Organisations
			panelOrganisations.Hide();
		}


		/// <summary>
		/// Takes a new ID from DiveOrganisations.getNextId before the object is saved. Disabling
		/// panelOrganisations makes the edit overlay act as modal. The text boxes are already blank
		/// because OK and Cancel both clear them.
		/// </summary>
		private void menuItemPanelOrganisationsNew_Click(object sender, System.EventArgs e)
		{
			isNew = true;
			dOrg = new DiveOrganisation(-1);
			dOrg.ProvideNewID(DiveOrganisations.getNextId());
			dOrg.ShortName = "";
			dOrg.FullName = "";
			panelOrganisation.Show();
			panelOrganisations.Enabled = false;
		}

		/// <summary>
		/// Only the first selected row is edited. ItemActivate also routes here.
		/// </summary>
		private void menuItemPanelOrganisationsEdit_Click(object sender, System.EventArgs e)
		{
			if(listViewOrganisations.SelectedIndices.Count > 0)
			{
				try
				{
					isNew = false;
					int index = this.listViewOrganisations.SelectedIndices[0];
					ListViewItem myItem = listViewOrganisations.Items[index];
					dOrg = (DiveOrganisation)listViewOrganisations.Items[index].Tag;
					textBoxPanelOrganisationShort.Text = dOrg.ShortName;
					textBoxPanelOrganisationFull.Text = dOrg.FullName;
					panelOrganisation.Show();
					panelOrganisations.Enabled = false;
				}
				catch(Exception ecp)
				{
					Log.WriteLog("formPPCQualification","menuItemUpdate_Click",e.ToString());
					Console.WriteLine(ecp.ToString());
				}
			}
		}

		/// <summary>
		/// Deletes by ID from the program list and removes the row without asking for confirmation.
		/// </summary>
		private void menuItemPanelOrganisationsDelete_Click(object sender, System.EventArgs e)
		{
			if(listViewOrganisations.SelectedIndices.Count > 0)
			{
				int index = this.listViewOrganisations.SelectedIndices[0];
				DiveOrganisation delOrg = (DiveOrganisation)listViewOrganisations.Items[index].Tag;
				Program.DiveOrganisationList.DeleteOrganisation(delOrg.ID);
				listViewOrganisations.Items.Remove(listViewOrganisations.Items[index]);
			}
		}

		/// <summary>
		/// Discards the typed values. dOrg is left unsaved and the list is unchanged.
		/// </summary>
		private void buttonOrganisationCancel_Click(object sender, System.EventArgs e)
		{
			textBoxPanelOrganisationShort.Text = "";
			textBoxPanelOrganisationFull.Text = "";
			panelOrganisations.Enabled = true;
			panelOrganisation.Hide();
		}

		/// <summary>
		/// Saves first, then adds to the program list only for a new organisation. The list is
		/// rebuilt so that the new or renamed entry shows.
		/// </summary>
		private void buttonOrganisationOK_Click(object sender, System.EventArgs e)
		{
			this.dOrg.ShortName = textBoxPanelOrganisationShort.Text;
			this.dOrg.FullName = textBoxPanelOrganisationFull.Text;
			dOrg.LastUpdated = System.DateTime.Now;
			this.dOrg.Save();
			if(isNew == true)
			{
				Program.DiveOrganisationList.Add(dOrg);
			}
			LoadOrganisationPanel();
			panelOrganisations.Enabled = true;
			panelOrganisation.Hide();
			textBoxPanelOrganisationShort.Text = "";
			textBoxPanelOrganisationFull.Text = "";
		}

		private void comboBoxQualificationPanelOrganisations_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangePanelOrganisation();
		}

		/// <summary>
		/// Indices 2 and 3 are Edit and Delete, and index 1 is the separator. This depends on the
		/// order the items are added in InitializeComponent.
		/// </summary>
		private void contextMenuQualifications_Popup(object sender, System.EventArgs e)
		{
			if(listViewQualifications.SelectedIndices.Count == 0)
			{
				// Change Menu
				contextMenuQualifications.MenuItems[2].Enabled = false;
				contextMenuQualifications.MenuItems[3].Enabled = false;
			}
			else
			{
				contextMenuQualifications.MenuItems[2].Enabled = true;
				contextMenuQualifications.MenuItems[3].Enabled = true;
			}
		}

		/// <summary>
		/// Same index rule as the qualifications menu: Edit and Delete are disabled when no row is
		/// selected.
		/// </summary>
		private void contextMenuOrganisations_Popup(object sender, System.EventArgs e)
		{
			if(listViewOrganisations.SelectedIndices.Count == 0)
			{
				// Change Menu
				contextMenuOrganisations.MenuItems[2].Enabled = false;
				contextMenuOrganisations.MenuItems[3].Enabled = false;
			}
			else
			{
				contextMenuOrganisations.MenuItems[2].Enabled = true;
				contextMenuOrganisations.MenuItems[3].Enabled = true;
			}
		}

		/// <summary>
		/// Needs an organisation chosen in the panel's combo, because the new qualification takes
		/// its OrganisationId from selOrgId. The level starts at 0.
		/// </summary>
		private void menuItemQualificationNew_Click(object sender, System.EventArgs e)
		{
			if(comboBoxQualificationPanelOrganisations.SelectedIndex < 0)
			{
				return;
			}
			isNew = true;
			dQual = new DiveQualification(-1);
			dQual.ProvideNewID(DiveQualifications.getNextId());
			dQual.QualificationLevel = 0;
			dQual.OrganisationId = selOrgId;
			dQual.QualificationName = "";
			textBoxPanelQualification.Text = dQual.QualificationName;
			panelQualification.Show();
			panelQualifications.Enabled = false;
		}

		/// <summary>
		/// Reloads dOrg from selOrgId and puts the tagged qualification into the edit overlay.
		/// </summary>
		private void menuItemQualificationEdit_Click(object sender, System.EventArgs e)
		{
			if(listViewQualifications.SelectedIndices.Count > 0)
			{
				try
				{
					isNew = false;
					dOrg = Program.DiveOrganisationList.getIdOrganisation(selOrgId);
					int index = this.listViewQualifications.SelectedIndices[0];
					dQual = (DiveQualification)listViewQualifications.Items[index].Tag;
					textBoxPanelQualification.Text = dQual.QualificationName;
					panelQualification.Show();
					panelQualifications.Enabled = false;
				}
				catch(Exception ecp)
				{
					Log.WriteLog("formPPCQualification","menuItemQualificationUpdate_Click",e.ToString());
					Console.WriteLine(ecp.ToString());
				}
			}
		}

		/// <summary>
		/// Only closes the overlay. dQual is not saved.
		/// </summary>
		private void buttonQualificationCancel_Click(object sender, System.EventArgs e)
		{
			panelQualifications.Enabled = true;
			panelQualification.Hide();
		}

		/// <summary>
		/// The local dOrg hides the field. A new qualification is attached to the organisation
		/// found by selOrgId, and then the list is rebuilt from that organisation.
		/// </summary>
		private void buttonQualificationOK_Click(object sender, System.EventArgs e)
		{
			this.dQual.QualificationName = textBoxPanelQualification.Text;
			dQual.LastUpdated = System.DateTime.Now;
			this.dQual.Save();
			if(isNew == true)
			{
				DiveOrganisation dOrg = Program.DiveOrganisationList.getIdOrganisation(selOrgId);
				dOrg.AddQualification(dQual);
			}
			ChangePanelOrganisation();
			textBoxPanelQualification.Text = "";
			panelQualifications.Enabled = true;
			panelQualification.Hide();
		}

		/// <summary>
		/// Refreshes the main qualification combo for the organisation selected on the main form.
		/// </summary>
		private void buttonQualificationsClose_Click(object sender, System.EventArgs e)
		{
			ChangeOrganisation();
			panelQualifications.Hide();
		}

		/// <summary>
		/// The expiry picker is visible only while the box is checked. Load applies the same rule.
		/// </summary>
		private void checkBoxExpiryDate_CheckStateChanged(object sender, System.EventArgs e)
		{
			if(checkBoxExpiryDate.Checked)
			{
				this.dateTimePickerQualificationExpiryDate.Visible = true;
			}
			else
			{
				this.dateTimePickerQualificationExpiryDate.Visible = false;
			}
		}

		/// <summary>
		/// Deletes by the tagged qualification's ID from the organisation found by selOrgId, then
		/// rebuilds the list.
		/// </summary>
		private void menuItemQualificationDelete_Click(object sender, System.EventArgs e)
		{
			if(listViewQualifications.SelectedIndices.Count > 0)
			{
				int index = this.listViewQualifications.SelectedIndices[0];
				int id = ((DiveQualification)listViewQualifications.Items[index].Tag).ID;
				DiveOrganisation dOrg = Program.DiveOrganisationList.getIdOrganisation(selOrgId);
				dOrg.DeleteQualification(id);
				ChangePanelOrganisation();
			}
		}

		/// <summary>
		/// Moves the content up by the scroll value. For example, a value of 50 gives Top -50,
		/// bringing lower fields above the soft keyboard.
		/// </summary>
		private void vScrollBarForm_ValueChanged(object sender, System.EventArgs e)
		{
			this.panelScroll.Top = -1 * this.vScrollBarForm.Value;
		}

		/// <summary>
		/// When the soft input panel appears, the scroll range grows with its height. For example,
		/// a panel 80 high gives Maximum 90. When the panel hides, the content and scroll bar are
		/// reset to the top.
		/// </summary>
		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
			if(this.inputPanel1.Enabled)
			{
				this.vScrollBarForm.Minimum = 0;
				this.vScrollBarForm.Maximum = this.inputPanel1.Bounds.Height + 10;
				this.vScrollBarForm.Value = 0;
				this.vScrollBarForm.Visible = true;
			}
			else
			{
				this.panelScroll.Top = 0;
				this.vScrollBarForm.Value = 0;
				this.vScrollBarForm.Visible = false;
			}
		}

        /// <summary>
        /// Both fields were just assigned, so the direction flips on every click. Rows are wrapped
        /// with the clicked column, sorted by SortComparer in that direction, and re-added.
        /// BeginUpdate and EndUpdate suppress redrawing in between.
        /// </summary>
        private void listViewQualifications_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            ColHeader chromeListViewHtmHeader = (ColHeader)this.listViewQualifications.Columns[e.Column];     // Get the selected column
            this.clickedColOrganisation = chromeListViewHtmHeader;
            this.columnOrganisation = e.Column;
 
            if (this.clickedColOrganisation != null && this.columnOrganisation != -1)
            {
				chromeListViewHtmHeader.ascending = !chromeListViewHtmHeader.ascending;
            }
            int nodeCount;
            nodeCount = this.listViewQualifications.Items.Count;                  // Store the node count
            listViewQualifications.BeginUpdate();
            ArrayList sortItems = new ArrayList();   // Create an ArrayList

            for (int i = 0; i < nodeCount; i++)
            {
                sortItems.Add(new SortWrapper(this.listViewQualifications.Items[i], e.Column)); // Add the subs to the array
            }
            sortItems.Sort(0, sortItems.Count, new SortWrapper.SortComparer(chromeListViewHtmHeader.ascending));
 
            this.listViewQualifications.Items.Clear();        // Clear all items from the list
            for (int i = 0; i < nodeCount; i++)
            {
                this.listViewQualifications.Items.Add(((SortWrapper)sortItems[i]).sortItem);   // Add all the sorted items
            }
            listViewQualifications.EndUpdate();
        }

        /// <summary>
        /// Reuses the Edit menu handler, so a tap acts like choosing Edit on the first selected
        /// row.
        /// </summary>
        private void listViewQualifications_ItemActivate(object sender, System.EventArgs e)
        {
            menuItemQualificationEdit_Click(sender,e);
        }

        private void listViewOrganisations_ItemActivate(object sender, System.EventArgs e)
        {
            menuItemPanelOrganisationsEdit_Click(sender,e);
        }

        /// <summary>
        /// Same wrap, sort and re-add sequence as the qualifications list, applied to the
        /// organisations list.
        /// </summary>
        private void listViewOrganisations_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            ColHeader chromeListViewHtmHeader = (ColHeader)this.listViewOrganisations.Columns[e.Column];      // Get the selected column
            
            this.clickedColQualification =  chromeListViewHtmHeader;
            this.columnQualification = e.Column;
 
            chromeListViewHtmHeader.ascending = !chromeListViewHtmHeader.ascending;
            int nodeCount; 
            nodeCount = this.listViewOrganisations.Items.Count;
            listViewOrganisations.BeginUpdate();
            ArrayList sortItems = new ArrayList();   // Create an ArrayList
 
            for (int i = 0; i < nodeCount; i++)
            {
                sortItems.Add(new SortWrapper(this.listViewOrganisations.Items[i], e.Column)); // Add the subs to the array
            }
            sortItems.Sort(0, sortItems.Count, new SortWrapper.SortComparer(chromeListViewHtmHeader.ascending));

            this.listViewOrganisations.Items.Clear();        // Clear all items from the list
            for (int i = 0; i < nodeCount; i++)
            {
                this.listViewOrganisations.Items.Add(((SortWrapper)sortItems[i]).sortItem);   // Add all the sorted items
            }
            listViewOrganisations.EndUpdate();
        }

		/// <summary>
		/// Releases designer components before the base form disposes.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Designer layout. The four overlay panels start hidden inside panelScroll. The context
        /// menu item order fixes the indices used by the Popup handlers. The 96 baseline in
        /// AutoScaleDimensions is what the constructor compares against.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormPPCQualification ) );
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.label8 = new System.Windows.Forms.Label();
			this.panelScroll = new System.Windows.Forms.Panel();
			this.panelQualification = new System.Windows.Forms.Panel();
			this.buttonQualificationCancel = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.buttonQualificationOK = new System.Windows.Forms.Button();
			this.textBoxPanelQualification = new System.Windows.Forms.TextBox();
			this.panelQualifications = new System.Windows.Forms.Panel();
			this.buttonQualificationsClose = new System.Windows.Forms.Button();
			this.listViewQualifications = new System.Windows.Forms.ListView();
			this.contextMenuQualifications = new System.Windows.Forms.ContextMenu();
			this.menuItemQualificationNew = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemQualificationEdit = new System.Windows.Forms.MenuItem();
			this.menuItemQualificationDelete = new System.Windows.Forms.MenuItem();
			this.label11 = new System.Windows.Forms.Label();
			this.comboBoxQualificationPanelOrganisations = new System.Windows.Forms.ComboBox();
			this.panelOrganisation = new System.Windows.Forms.Panel();
			this.buttonOrganisationCancel = new System.Windows.Forms.Button();
			this.buttonOrganisationOK = new System.Windows.Forms.Button();
			this.textBoxPanelOrganisationFull = new System.Windows.Forms.TextBox();
			this.textBoxPanelOrganisationShort = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.panelOrganisations = new System.Windows.Forms.Panel();
			this.buttonQualificationListClose = new System.Windows.Forms.Button();
			this.listViewOrganisations = new System.Windows.Forms.ListView();
			this.contextMenuOrganisations = new System.Windows.Forms.ContextMenu();
			this.menuItemPanelOrganisationsNew = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemPanelOrganisationsEdit = new System.Windows.Forms.MenuItem();
			this.menuItemPanelOrganisationsDelete = new System.Windows.Forms.MenuItem();
			this.comboBoxOrganisation = new System.Windows.Forms.ComboBox();
			this.comboBoxQualification = new System.Windows.Forms.ComboBox();
			this.textBoxInstructor = new System.Windows.Forms.TextBox();
			this.textBoxDiveCentre = new System.Windows.Forms.TextBox();
			this.textBoxQualificationNo = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxComments = new System.Windows.Forms.TextBox();
			this.dateTimePickerQualificationDate = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerQualificationExpiryDate = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.checkBoxExpiryDate = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.columnHeaderQualifications = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderOrganisaion = new System.Windows.Forms.ColumnHeader();
			this.panelMain = new System.Windows.Forms.Panel();
			this.vScrollBarForm = new System.Windows.Forms.VScrollBar();
			this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.panelScroll.SuspendLayout();
			this.panelQualification.SuspendLayout();
			this.panelQualifications.SuspendLayout();
			this.panelOrganisation.SuspendLayout();
			this.panelOrganisations.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.label8.Location = new System.Drawing.Point( 3, 200 );
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size( 37, 17 );
			this.label8.Text = "Date";
			// 
			// panelScroll
			// 
			this.panelScroll.Controls.Add( this.panelQualification );
			this.panelScroll.Controls.Add( this.panelQualifications );
			this.panelScroll.Controls.Add( this.panelOrganisation );
			this.panelScroll.Controls.Add( this.panelOrganisations );
			this.panelScroll.Controls.Add( this.comboBoxOrganisation );
			this.panelScroll.Controls.Add( this.comboBoxQualification );
			this.panelScroll.Controls.Add( this.textBoxInstructor );
			this.panelScroll.Controls.Add( this.textBoxDiveCentre );
			this.panelScroll.Controls.Add( this.textBoxQualificationNo );
			this.panelScroll.Controls.Add( this.label7 );
			this.panelScroll.Controls.Add( this.label6 );
			this.panelScroll.Controls.Add( this.label5 );
			this.panelScroll.Controls.Add( this.label4 );
			this.panelScroll.Controls.Add( this.label3 );
			this.panelScroll.Controls.Add( this.textBoxComments );
			this.panelScroll.Controls.Add( this.dateTimePickerQualificationDate );
			this.panelScroll.Controls.Add( this.dateTimePickerQualificationExpiryDate );
			this.panelScroll.Controls.Add( this.label2 );
			this.panelScroll.Controls.Add( this.checkBoxExpiryDate );
			this.panelScroll.Controls.Add( this.label1 );
			this.panelScroll.Controls.Add( this.label8 );
			this.panelScroll.Location = new System.Drawing.Point( 0, 0 );
			this.panelScroll.Name = "panelScroll";
			this.panelScroll.Size = new System.Drawing.Size( 221, 245 );
			// 
			// panelQualification
			// 
			this.panelQualification.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ) );
			this.panelQualification.Controls.Add( this.buttonQualificationCancel );
			this.panelQualification.Controls.Add( this.label12 );
			this.panelQualification.Controls.Add( this.buttonQualificationOK );
			this.panelQualification.Controls.Add( this.textBoxPanelQualification );
			this.panelQualification.Location = new System.Drawing.Point( 29, 46 );
			this.panelQualification.Name = "panelQualification";
			this.panelQualification.Size = new System.Drawing.Size( 163, 76 );
			this.panelQualification.Visible = false;
			// 
			// buttonQualificationCancel
			// 
			this.buttonQualificationCancel.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Bold );
			this.buttonQualificationCancel.Location = new System.Drawing.Point( 83, 51 );
			this.buttonQualificationCancel.Name = "buttonQualificationCancel";
			this.buttonQualificationCancel.Size = new System.Drawing.Size( 72, 20 );
			this.buttonQualificationCancel.TabIndex = 2;
			this.buttonQualificationCancel.Text = "Cancel";
			this.buttonQualificationCancel.Click += new System.EventHandler( this.buttonQualificationCancel_Click );
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.label12.Location = new System.Drawing.Point( 9, 7 );
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size( 100, 14 );
			this.label12.Text = "Qualification";
			// 
			// buttonQualificationOK
			// 
			this.buttonQualificationOK.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Bold );
			this.buttonQualificationOK.Location = new System.Drawing.Point( 9, 51 );
			this.buttonQualificationOK.Name = "buttonQualificationOK";
			this.buttonQualificationOK.Size = new System.Drawing.Size( 72, 20 );
			this.buttonQualificationOK.TabIndex = 1;
			this.buttonQualificationOK.Text = "OK";
			this.buttonQualificationOK.Click += new System.EventHandler( this.buttonQualificationOK_Click );
			// 
			// textBoxPanelQualification
			// 
			this.textBoxPanelQualification.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.textBoxPanelQualification.Location = new System.Drawing.Point( 9, 24 );
			this.textBoxPanelQualification.Name = "textBoxPanelQualification";
			this.textBoxPanelQualification.Size = new System.Drawing.Size( 146, 19 );
			this.textBoxPanelQualification.TabIndex = 0;
			// 
			// panelQualifications
			// 
			this.panelQualifications.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 128 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
			this.panelQualifications.Controls.Add( this.buttonQualificationsClose );
			this.panelQualifications.Controls.Add( this.listViewQualifications );
			this.panelQualifications.Controls.Add( this.label11 );
			this.panelQualifications.Controls.Add( this.comboBoxQualificationPanelOrganisations );
			this.panelQualifications.Location = new System.Drawing.Point( 37, 22 );
			this.panelQualifications.Name = "panelQualifications";
			this.panelQualifications.Size = new System.Drawing.Size( 150, 160 );
			this.panelQualifications.Visible = false;
			// 
			// buttonQualificationsClose
			// 
			this.buttonQualificationsClose.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Bold );
			this.buttonQualificationsClose.Location = new System.Drawing.Point( 36, 135 );
			this.buttonQualificationsClose.Name = "buttonQualificationsClose";
			this.buttonQualificationsClose.Size = new System.Drawing.Size( 72, 20 );
			this.buttonQualificationsClose.TabIndex = 3;
			this.buttonQualificationsClose.Text = "Close";
			this.buttonQualificationsClose.Click += new System.EventHandler( this.buttonQualificationsClose_Click );
			// 
			// listViewQualifications
			// 
			this.listViewQualifications.ContextMenu = this.contextMenuQualifications;
			this.listViewQualifications.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.listViewQualifications.FullRowSelect = true;
			this.listViewQualifications.Location = new System.Drawing.Point( 3, 45 );
			this.listViewQualifications.Name = "listViewQualifications";
			this.listViewQualifications.Size = new System.Drawing.Size( 144, 87 );
			this.listViewQualifications.TabIndex = 1;
			this.listViewQualifications.View = System.Windows.Forms.View.Details;
			this.listViewQualifications.ItemActivate += new System.EventHandler( this.listViewQualifications_ItemActivate );
			this.listViewQualifications.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler( this.listViewQualifications_ColumnClick );
			// 
			// contextMenuQualifications
			// 
			this.contextMenuQualifications.MenuItems.Add( this.menuItemQualificationNew );
			this.contextMenuQualifications.MenuItems.Add( this.menuItem3 );
			this.contextMenuQualifications.MenuItems.Add( this.menuItemQualificationEdit );
			this.contextMenuQualifications.MenuItems.Add( this.menuItemQualificationDelete );
			this.contextMenuQualifications.Popup += new System.EventHandler( this.contextMenuQualifications_Popup );
			// 
			// menuItemQualificationNew
			// 
			this.menuItemQualificationNew.Text = "New";
			this.menuItemQualificationNew.Click += new System.EventHandler( this.menuItemQualificationNew_Click );
			// 
			// menuItem3
			// 
			this.menuItem3.Text = "-";
			// 
			// menuItemQualificationEdit
			// 
			this.menuItemQualificationEdit.Text = "Edit";
			this.menuItemQualificationEdit.Click += new System.EventHandler( this.menuItemQualificationEdit_Click );
			// 
			// menuItemQualificationDelete
			// 
			this.menuItemQualificationDelete.Text = "Delete";
			this.menuItemQualificationDelete.Click += new System.EventHandler( this.menuItemQualificationDelete_Click );
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.label11.Location = new System.Drawing.Point( 3, 6 );
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size( 100, 14 );
			this.label11.Text = "Organisation";
			// 
			// comboBoxQualificationPanelOrganisations
			// 
			this.comboBoxQualificationPanelOrganisations.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.comboBoxQualificationPanelOrganisations.Location = new System.Drawing.Point( 4, 22 );
			this.comboBoxQualificationPanelOrganisations.Name = "comboBoxQualificationPanelOrganisations";
			this.comboBoxQualificationPanelOrganisations.Size = new System.Drawing.Size( 143, 20 );
			this.comboBoxQualificationPanelOrganisations.TabIndex = 0;
			this.comboBoxQualificationPanelOrganisations.SelectedIndexChanged += new System.EventHandler( this.comboBoxQualificationPanelOrganisations_SelectedIndexChanged );
			// 
			// panelOrganisation
			// 
			this.panelOrganisation.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ) );
			this.panelOrganisation.Controls.Add( this.buttonOrganisationCancel );
			this.panelOrganisation.Controls.Add( this.buttonOrganisationOK );
			this.panelOrganisation.Controls.Add( this.textBoxPanelOrganisationFull );
			this.panelOrganisation.Controls.Add( this.textBoxPanelOrganisationShort );
			this.panelOrganisation.Controls.Add( this.label10 );
			this.panelOrganisation.Controls.Add( this.label9 );
			this.panelOrganisation.Location = new System.Drawing.Point( 26, 54 );
			this.panelOrganisation.Name = "panelOrganisation";
			this.panelOrganisation.Size = new System.Drawing.Size( 165, 115 );
			this.panelOrganisation.Visible = false;
			// 
			// buttonOrganisationCancel
			// 
			this.buttonOrganisationCancel.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Bold );
			this.buttonOrganisationCancel.Location = new System.Drawing.Point( 82, 87 );
			this.buttonOrganisationCancel.Name = "buttonOrganisationCancel";
			this.buttonOrganisationCancel.Size = new System.Drawing.Size( 72, 20 );
			this.buttonOrganisationCancel.TabIndex = 5;
			this.buttonOrganisationCancel.Text = "Cancel";
			this.buttonOrganisationCancel.Click += new System.EventHandler( this.buttonOrganisationCancel_Click );
			// 
			// buttonOrganisationOK
			// 
			this.buttonOrganisationOK.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Bold );
			this.buttonOrganisationOK.Location = new System.Drawing.Point( 4, 86 );
			this.buttonOrganisationOK.Name = "buttonOrganisationOK";
			this.buttonOrganisationOK.Size = new System.Drawing.Size( 72, 20 );
			this.buttonOrganisationOK.TabIndex = 4;
			this.buttonOrganisationOK.Text = "OK";
			this.buttonOrganisationOK.Click += new System.EventHandler( this.buttonOrganisationOK_Click );
			// 
			// textBoxPanelOrganisationFull
			// 
			this.textBoxPanelOrganisationFull.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.textBoxPanelOrganisationFull.Location = new System.Drawing.Point( 3, 62 );
			this.textBoxPanelOrganisationFull.Name = "textBoxPanelOrganisationFull";
			this.textBoxPanelOrganisationFull.Size = new System.Drawing.Size( 159, 19 );
			this.textBoxPanelOrganisationFull.TabIndex = 3;
			// 
			// textBoxPanelOrganisationShort
			// 
			this.textBoxPanelOrganisationShort.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.textBoxPanelOrganisationShort.Location = new System.Drawing.Point( 3, 23 );
			this.textBoxPanelOrganisationShort.Name = "textBoxPanelOrganisationShort";
			this.textBoxPanelOrganisationShort.Size = new System.Drawing.Size( 77, 19 );
			this.textBoxPanelOrganisationShort.TabIndex = 2;
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.label10.Location = new System.Drawing.Point( 3, 47 );
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size( 100, 14 );
			this.label10.Text = "Full Name";
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.label9.Location = new System.Drawing.Point( 3, 7 );
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size( 77, 13 );
			this.label9.Text = "Short Name";
			// 
			// panelOrganisations
			// 
			this.panelOrganisations.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 128 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
			this.panelOrganisations.Controls.Add( this.buttonQualificationListClose );
			this.panelOrganisations.Controls.Add( this.listViewOrganisations );
			this.panelOrganisations.Location = new System.Drawing.Point( 37, 46 );
			this.panelOrganisations.Name = "panelOrganisations";
			this.panelOrganisations.Size = new System.Drawing.Size( 146, 126 );
			this.panelOrganisations.Visible = false;
			// 
			// buttonQualificationListClose
			// 
			this.buttonQualificationListClose.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Bold );
			this.buttonQualificationListClose.Location = new System.Drawing.Point( 32, 102 );
			this.buttonQualificationListClose.Name = "buttonQualificationListClose";
			this.buttonQualificationListClose.Size = new System.Drawing.Size( 72, 20 );
			this.buttonQualificationListClose.TabIndex = 2;
			this.buttonQualificationListClose.Text = "Close";
			this.buttonQualificationListClose.Click += new System.EventHandler( this.buttonQualificationListClose_Click );
			// 
			// listViewOrganisations
			// 
			this.listViewOrganisations.ContextMenu = this.contextMenuOrganisations;
			this.listViewOrganisations.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.listViewOrganisations.FullRowSelect = true;
			this.listViewOrganisations.Location = new System.Drawing.Point( 3, 3 );
			this.listViewOrganisations.Name = "listViewOrganisations";
			this.listViewOrganisations.Size = new System.Drawing.Size( 140, 93 );
			this.listViewOrganisations.TabIndex = 1;
			this.listViewOrganisations.View = System.Windows.Forms.View.Details;
			this.listViewOrganisations.ItemActivate += new System.EventHandler( this.listViewOrganisations_ItemActivate );
			this.listViewOrganisations.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler( this.listViewOrganisations_ColumnClick );
			// 
			// contextMenuOrganisations
			// 
			this.contextMenuOrganisations.MenuItems.Add( this.menuItemPanelOrganisationsNew );
			this.contextMenuOrganisations.MenuItems.Add( this.menuItem2 );
			this.contextMenuOrganisations.MenuItems.Add( this.menuItemPanelOrganisationsEdit );
			this.contextMenuOrganisations.MenuItems.Add( this.menuItemPanelOrganisationsDelete );
			this.contextMenuOrganisations.Popup += new System.EventHandler( this.contextMenuOrganisations_Popup );
			// 
			// menuItemPanelOrganisationsNew
			// 
			this.menuItemPanelOrganisationsNew.Text = "New";
			this.menuItemPanelOrganisationsNew.Click += new System.EventHandler( this.menuItemPanelOrganisationsNew_Click );
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "-";
			// 
			// menuItemPanelOrganisationsEdit
			// 
			this.menuItemPanelOrganisationsEdit.Text = "Edit";
			this.menuItemPanelOrganisationsEdit.Click += new System.EventHandler( this.menuItemPanelOrganisationsEdit_Click );
			// 
			// menuItemPanelOrganisationsDelete
			// 
			this.menuItemPanelOrganisationsDelete.Text = "Delete";
			this.menuItemPanelOrganisationsDelete.Click += new System.EventHandler( this.menuItemPanelOrganisationsDelete_Click );
			// 
			// comboBoxOrganisation
			// 
			this.comboBoxOrganisation.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.comboBoxOrganisation.Location = new System.Drawing.Point( 89, 3 );
			this.comboBoxOrganisation.Name = "comboBoxOrganisation";
			this.comboBoxOrganisation.Size = new System.Drawing.Size( 105, 20 );
			this.comboBoxOrganisation.TabIndex = 33;
			this.comboBoxOrganisation.SelectedIndexChanged += new System.EventHandler( this.comboBoxOrganisation_SelectedIndexChanged );
			// 
			// comboBoxQualification
			// 
			this.comboBoxQualification.Location = new System.Drawing.Point( 89, 26 );
			this.comboBoxQualification.Name = "comboBoxQualification";
			this.comboBoxQualification.Size = new System.Drawing.Size( 105, 22 );
			this.comboBoxQualification.TabIndex = 32;
			// 
			// textBoxInstructor
			// 
			this.textBoxInstructor.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.textBoxInstructor.Location = new System.Drawing.Point( 89, 108 );
			this.textBoxInstructor.Name = "textBoxInstructor";
			this.textBoxInstructor.Size = new System.Drawing.Size( 126, 19 );
			this.textBoxInstructor.TabIndex = 31;
			// 
			// textBoxDiveCentre
			// 
			this.textBoxDiveCentre.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.textBoxDiveCentre.Location = new System.Drawing.Point( 89, 81 );
			this.textBoxDiveCentre.Name = "textBoxDiveCentre";
			this.textBoxDiveCentre.Size = new System.Drawing.Size( 126, 19 );
			this.textBoxDiveCentre.TabIndex = 30;
			// 
			// textBoxQualificationNo
			// 
			this.textBoxQualificationNo.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.textBoxQualificationNo.Location = new System.Drawing.Point( 89, 53 );
			this.textBoxQualificationNo.Name = "textBoxQualificationNo";
			this.textBoxQualificationNo.Size = new System.Drawing.Size( 126, 19 );
			this.textBoxQualificationNo.TabIndex = 29;
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.label7.Location = new System.Drawing.Point( 3, 0 );
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size( 89, 17 );
			this.label7.Text = "Organisation";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.label6.Location = new System.Drawing.Point( 3, 26 );
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size( 89, 17 );
			this.label6.Text = "Qualification";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.label5.Location = new System.Drawing.Point( 3, 53 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 89, 17 );
			this.label5.Text = "Qualification #";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.label4.Location = new System.Drawing.Point( 3, 81 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 70, 17 );
			this.label4.Text = "Dive Centre";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.label3.Location = new System.Drawing.Point( 3, 108 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 70, 17 );
			this.label3.Text = "Instructor";
			// 
			// textBoxComments
			// 
			this.textBoxComments.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.textBoxComments.Location = new System.Drawing.Point( 89, 135 );
			this.textBoxComments.Multiline = true;
			this.textBoxComments.Name = "textBoxComments";
			this.textBoxComments.Size = new System.Drawing.Size( 126, 51 );
			this.textBoxComments.TabIndex = 18;
			// 
			// dateTimePickerQualificationDate
			// 
			this.dateTimePickerQualificationDate.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.dateTimePickerQualificationDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerQualificationDate.Location = new System.Drawing.Point( 89, 192 );
			this.dateTimePickerQualificationDate.Name = "dateTimePickerQualificationDate";
			this.dateTimePickerQualificationDate.Size = new System.Drawing.Size( 126, 20 );
			this.dateTimePickerQualificationDate.TabIndex = 14;
			// 
			// dateTimePickerQualificationExpiryDate
			// 
			this.dateTimePickerQualificationExpiryDate.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.dateTimePickerQualificationExpiryDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerQualificationExpiryDate.Location = new System.Drawing.Point( 89, 217 );
			this.dateTimePickerQualificationExpiryDate.Name = "dateTimePickerQualificationExpiryDate";
			this.dateTimePickerQualificationExpiryDate.Size = new System.Drawing.Size( 126, 20 );
			this.dateTimePickerQualificationExpiryDate.TabIndex = 13;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.label2.Location = new System.Drawing.Point( 3, 135 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 70, 17 );
			this.label2.Text = "Comments";
			// 
			// checkBoxExpiryDate
			// 
			this.checkBoxExpiryDate.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.checkBoxExpiryDate.Location = new System.Drawing.Point( 69, 215 );
			this.checkBoxExpiryDate.Name = "checkBoxExpiryDate";
			this.checkBoxExpiryDate.Size = new System.Drawing.Size( 23, 19 );
			this.checkBoxExpiryDate.TabIndex = 10;
			this.checkBoxExpiryDate.CheckStateChanged += new System.EventHandler( this.checkBoxExpiryDate_CheckStateChanged );
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font( "Tahoma", 8F, System.Drawing.FontStyle.Regular );
			this.label1.Location = new System.Drawing.Point( 3, 217 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 70, 20 );
			this.label1.Text = "Expiry Date";
			// 
			// columnHeaderQualifications
			// 
			this.columnHeaderQualifications.Text = "ColumnHeader";
			// 
			// columnHeaderOrganisaion
			// 
			this.columnHeaderOrganisaion.Text = "ColumnHeader";
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add( this.vScrollBarForm );
			this.panelMain.Controls.Add( this.panelScroll );
			this.panelMain.Location = new System.Drawing.Point( 0, 24 );
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size( 240, 244 );
			// 
			// vScrollBarForm
			// 
			this.vScrollBarForm.Location = new System.Drawing.Point( 224, 0 );
			this.vScrollBarForm.Maximum = 91;
			this.vScrollBarForm.Name = "vScrollBarForm";
			this.vScrollBarForm.Size = new System.Drawing.Size( 13, 160 );
			this.vScrollBarForm.TabIndex = 11;
			this.vScrollBarForm.Visible = false;
			this.vScrollBarForm.ValueChanged += new System.EventHandler( this.vScrollBarForm_ValueChanged );
			// 
			// pictureBoxPageLogo
			// 
			this.pictureBoxPageLogo.Image = ( (System.Drawing.Image)( resources.GetObject( "pictureBoxPageLogo.Image" ) ) );
			this.pictureBoxPageLogo.Location = new System.Drawing.Point( 2, 2 );
			this.pictureBoxPageLogo.Name = "pictureBoxPageLogo";
			this.pictureBoxPageLogo.Size = new System.Drawing.Size( 24, 20 );
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Bold );
			this.labelTitle.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 130 ) ) ) ), ( (int)( ( (byte)( 152 ) ) ) ), ( (int)( ( (byte)( 210 ) ) ) ) );
			this.labelTitle.Location = new System.Drawing.Point( 26, 4 );
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size( 157, 17 );
			this.labelTitle.Text = "Qualification";
			// 
			// inputPanel1
			// 
			this.inputPanel1.EnabledChanged += new System.EventHandler( this.inputPanel1_EnabledChanged );
			// 
			// FormPPCQualification
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size( 240, 268 );
			this.Controls.Add( this.pictureBoxPageLogo );
			this.Controls.Add( this.labelTitle );
			this.Controls.Add( this.panelMain );
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormPPCQualification";
			this.Text = "Dive Assistant";
			this.Closing += new System.ComponentModel.CancelEventHandler( this.FormPPCQualification_Closing );
			this.Load += new System.EventHandler( this.FormPPCQualification_Load );
			this.panelScroll.ResumeLayout( false );
			this.panelQualification.ResumeLayout( false );
			this.panelQualifications.ResumeLayout( false );
			this.panelOrganisation.ResumeLayout( false );
			this.panelOrganisations.ResumeLayout( false );
			this.panelMain.ResumeLayout( false );
			this.ResumeLayout( false );

        }
	}
}
