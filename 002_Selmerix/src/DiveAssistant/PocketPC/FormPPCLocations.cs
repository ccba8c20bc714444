/*
 * Lists a diver's dive locations in a sortable list and edits them in an overlay panel on the same
 * form. InitForm supplies the diver, the location collection and the calling form, which is hidden
 * on load and shown again on close. New and Edit share pLocation, and isNew decides whether OK
 * appends it to the collection after saving. The panel disables the context menu and the main New
 * item while it is open. The last clicked column is kept so reloads re-apply its sort.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Form for listing and editing the dive locations of a diver.
	/// </summary>
	public class FormPPCLocations : System.Windows.Forms.Form
	{
		/// <summary>
		/// The collection shown in the list. Add and DeleteLocation change it, and LoadLocationList
		/// reads it back after each change.
		/// </summary>
		PPCLocations		pLocations;
		/// <summary>
		/// Used only to give a new location its owner ID.
		/// </summary>
		PPCDiver			pDiver;
		PPCLocation			pLocation;

		private bool isNew = false;

		/// <summary>
		/// Stays null until a column is clicked; LoadLocationList sorts only once this and column
		/// are set.
		/// </summary>
		private ColHeader clickedCol = null;
		private int column = -1;

		private System.Windows.Forms.Form	pForm;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemMainNew;
		private System.Windows.Forms.PictureBox pictureBoxPageLogo;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.VScrollBar vScrollBarForm;
		private System.Windows.Forms.Panel panelScroll;
		private System.Windows.Forms.ListView listViewLocations;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.Panel panelLocation;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxLocation;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxState;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxCountry;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

		public FormPPCLocations()
		{
			InitializeComponent();

			// At 192 DPI, which is twice the designer's 96, the logo and column widths are
			// doubled, for example 125 becomes 250.
			if (this.CurrentAutoScaleDimensions.Height == 192)
			{
				pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.location_vga.gif");
				pictureBoxPageLogo.Bounds = new Rectangle(4, 4, 48, 40);
				listViewLocations.Columns.Add(new ColHeader("Location", 250, HorizontalAlignment.Left, true));
				listViewLocations.Columns.Add(new ColHeader("Country", 130, HorizontalAlignment.Left, true));
			}
			else
			{
				listViewLocations.Columns.Add(new ColHeader("Location", 125, HorizontalAlignment.Left, true));
				listViewLocations.Columns.Add(new ColHeader("Country", 65, HorizontalAlignment.Left, true));
			}

			// Fills the country choices once, in the order Countries returns them.
			for (int i = 0; i < Countries.Count; i++)
			{
				comboBoxCountry.Items.Add(Countries.GetCountry(i));
			}
		}

		/// <summary>
		/// This must run before the form loads, because Load uses pForm and pLocations and New uses
		/// pDiver.
		/// </summary>
		public void InitForm(PPCDiver aDiver, PPCLocations aLocations, System.Windows.Forms.Form aForm)
		{
			pForm		= aForm;
			pLocations	= aLocations;
			pDiver		= aDiver;
		}

		private void FormPPCLocations_Load(object sender, System.EventArgs e)
		{
			panelLocation.Visible = false;
			listViewLocations.Activation = System.Windows.Forms.ItemActivation.OneClick;

			LoadLocationList();

			this.Visible = true;
			pForm.Hide();

			Cursor.Current = Cursors.Default;
		}

		private void FormPPCLocations_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			pForm.Show();
			this.Visible = false;
		}

		/// <summary>
		/// Rebuilds the rows from pLocations and keeps each location object in its Tag for Edit and
		/// Delete.
		/// </summary>
		private void LoadLocationList()
		{
			listViewLocations.Items.Clear();

			for (int i = 0; i < pLocations.Count; i++)
			{
				PPCLocation location = pLocations.getLocation(i);

				ListViewItem item = new ListViewItem(location.location);
				item.SubItems.Add(location.Country);
				item.Tag = location;

				listViewLocations.Items.Add(item);
			}

			if (clickedCol != null && column != -1)
			{
				SortList();
			}
		}

		private void menuItemMainNew_Click(object sender, System.EventArgs e)
		{
			menuItemNew_Click(sender, e);
		}

		private void menuItemNew_Click(object sender, System.EventArgs e)
		{
			isNew = true;

			// The location is created with -1 and then given the next ID from PPCLocations before
			// the panel opens.
			pLocation = new PPCLocation(-1, pDiver.ID);
			pLocation.ProvideNewID(PPCLocations.getNextId());

			ShowLocation();
		}

		private void menuItemEdit_Click(object sender, System.EventArgs e)
		{
			if (listViewLocations.SelectedIndices.Count == 0)
				return;

			isNew = false;

			int index = listViewLocations.SelectedIndices[0];
			pLocation = (PPCLocation)listViewLocations.Items[index].Tag;

			ShowLocation();
		}

		private void ShowLocation()
		{
			textBoxLocation.Text = pLocation.location;
			textBoxState.Text = pLocation.State;
			comboBoxCountry.Text = pLocation.Country;

			// With the context menu removed and New disabled, pLocation cannot be replaced during
			// an edit.
			listViewLocations.ContextMenu = null;
			mainMenu1.MenuItems[0].Enabled = false;
			panelLocation.Show();
		}

		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			DialogResult dialogResult = MessageBox.Show("Do you want to delete the location and its dive sites?",
				"Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.None,
				MessageBoxDefaultButton.Button1);

			// The confirmation comes first; deletion happens only on Yes with a row still
			// selected, using that row's location ID.
			if ((dialogResult == DialogResult.Yes) && (listViewLocations.SelectedIndices.Count > 0))
			{
				int index = listViewLocations.SelectedIndices[0];
				PPCLocation location = (PPCLocation)listViewLocations.Items[index].Tag;

				pLocations.DeleteLocation(location.ID);

				LoadLocationList();
			}
		}

		/// <summary>
		/// Copies the text fields and combo text onto pLocation, saves it, adds it only when it is
		/// new, then reloads the list and closes the panel.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			pLocation.location = textBoxLocation.Text;
			pLocation.State = textBoxState.Text;
			pLocation.Country = comboBoxCountry.Text;
			pLocation.LastUpdated = DateTime.Now;
			pLocation.Save();

			if (isNew)
			{
				pLocations.Add(pLocation);
			}

			LoadLocationList();
			HideLocation();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			HideLocation();
		}

		private void HideLocation()
		{
			panelLocation.Hide();
			listViewLocations.ContextMenu = contextMenu1;
			mainMenu1.MenuItems[0].Enabled = true;
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			bool selected = listViewLocations.SelectedIndices.Count > 0;
			// Edit and Delete sit at indices 2 and 3 after New and the separator, and need a
			// selection.
			contextMenu1.MenuItems[2].Enabled = selected;
			contextMenu1.MenuItems[3].Enabled = selected;
		}

		private void listViewLocations_ItemActivate(object sender, System.EventArgs e)
		{
			menuItemEdit_Click(sender, e);
		}

		private void listViewLocations_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			clickedCol = (ColHeader)listViewLocations.Columns[e.Column];
			column = e.Column;
			// The direction is flipped on the clicked header, so each column keeps its own
			// ascending state.
			clickedCol.ascending = !clickedCol.ascending;

			SortList();
		}

		/// <summary>
		/// The rows are sorted as wrappers keyed on the stored column and re-added in order. Redraw
		/// is held off between BeginUpdate and EndUpdate.
		/// </summary>
		private void SortList()
		{
			int itemCount = listViewLocations.Items.Count;
			listViewLocations.BeginUpdate();

			ArrayList sorted = new ArrayList(itemCount);
			for (int i = 0; i < itemCount; i++)
			{
				sorted.Add(new SortWrapper(listViewLocations.Items[i], column));
			}

			sorted.Sort(0, sorted.Count, new SortWrapper.SortComparer(clickedCol.ascending));

			listViewLocations.Items.Clear();
			for (int i = 0; i < itemCount; i++)
			{
				listViewLocations.Items.Add(((SortWrapper)sorted[i]).sortItem);
			}

			listViewLocations.EndUpdate();
		}

		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
			if (inputPanel1.Enabled)
			{
				vScrollBarForm.Minimum = 0;
				// The extra scroll range equals the keyboard height plus 10; for example, 80 gives
				// a Maximum of 90.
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

		private void vScrollBarForm_ValueChanged(object sender, System.EventArgs e)
		{
			// This moves the content up by the scroll value so fields under the keyboard can be
			// reached.
			panelScroll.Top = -1 * vScrollBarForm.Value;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPPCLocations));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemMainNew = new System.Windows.Forms.MenuItem();
			this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelMain = new System.Windows.Forms.Panel();
			this.vScrollBarForm = new System.Windows.Forms.VScrollBar();
			this.panelScroll = new System.Windows.Forms.Panel();
			this.panelLocation = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxLocation = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxState = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxCountry = new System.Windows.Forms.ComboBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.listViewLocations = new System.Windows.Forms.ListView();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.panelMain.SuspendLayout();
			this.panelScroll.SuspendLayout();
			this.panelLocation.SuspendLayout();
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
			this.labelTitle.Text = "Locations";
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
			this.panelScroll.Controls.Add(this.panelLocation);
			this.panelScroll.Controls.Add(this.listViewLocations);
			this.panelScroll.Location = new System.Drawing.Point(0, 0);
			this.panelScroll.Name = "panelScroll";
			this.panelScroll.Size = new System.Drawing.Size(221, 245);
			// 
			// panelLocation
			// 
			this.panelLocation.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
			this.panelLocation.Controls.Add(this.label1);
			this.panelLocation.Controls.Add(this.textBoxLocation);
			this.panelLocation.Controls.Add(this.label2);
			this.panelLocation.Controls.Add(this.textBoxState);
			this.panelLocation.Controls.Add(this.label3);
			this.panelLocation.Controls.Add(this.comboBoxCountry);
			this.panelLocation.Controls.Add(this.buttonOK);
			this.panelLocation.Controls.Add(this.buttonCancel);
			this.panelLocation.Location = new System.Drawing.Point(12, 29);
			this.panelLocation.Name = "panelLocation";
			this.panelLocation.Size = new System.Drawing.Size(197, 102);
			this.panelLocation.Visible = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(3, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 20);
			this.label1.Text = "Location";
			// 
			// textBoxLocation
			// 
			this.textBoxLocation.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxLocation.Location = new System.Drawing.Point(73, 3);
			this.textBoxLocation.Name = "textBoxLocation";
			this.textBoxLocation.Size = new System.Drawing.Size(121, 19);
			this.textBoxLocation.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(3, 27);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 20);
			this.label2.Text = "State";
			// 
			// textBoxState
			// 
			this.textBoxState.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxState.Location = new System.Drawing.Point(73, 25);
			this.textBoxState.Name = "textBoxState";
			this.textBoxState.Size = new System.Drawing.Size(121, 19);
			this.textBoxState.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(3, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 20);
			this.label3.Text = "Country";
			// 
			// comboBoxCountry
			// 
			this.comboBoxCountry.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxCountry.Location = new System.Drawing.Point(73, 47);
			this.comboBoxCountry.Name = "comboBoxCountry";
			this.comboBoxCountry.Size = new System.Drawing.Size(121, 20);
			this.comboBoxCountry.TabIndex = 3;
			// 
			// 
			// 
			// buttonOK
			// 
			this.buttonOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonOK.Location = new System.Drawing.Point(24, 75);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 20);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonCancel.Location = new System.Drawing.Point(102, 75);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 20);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// listViewLocations
			// 
			this.listViewLocations.ContextMenu = this.contextMenu1;
			this.listViewLocations.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewLocations.FullRowSelect = true;
			this.listViewLocations.Location = new System.Drawing.Point(3, 3);
			this.listViewLocations.Name = "listViewLocations";
			this.listViewLocations.Size = new System.Drawing.Size(215, 238);
			this.listViewLocations.TabIndex = 0;
			this.listViewLocations.View = System.Windows.Forms.View.Details;
			this.listViewLocations.ItemActivate += new System.EventHandler(this.listViewLocations_ItemActivate);
			this.listViewLocations.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewLocations_ColumnClick);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.Add(this.menuItemNew);
			this.contextMenu1.MenuItems.Add(this.menuItem2);
			this.contextMenu1.MenuItems.Add(this.menuItemEdit);
			this.contextMenu1.MenuItems.Add(this.menuItemDelete);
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
			// inputPanel1
			// 
			this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
			// 
			// FormPPCLocations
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
			this.Name = "FormPPCLocations";
			this.Text = "Locations";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPPCLocations_Closing);
			this.Load += new System.EventHandler(this.FormPPCLocations_Load);
			this.panelMain.ResumeLayout(false);
			this.panelScroll.ResumeLayout(false);
			this.panelLocation.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
