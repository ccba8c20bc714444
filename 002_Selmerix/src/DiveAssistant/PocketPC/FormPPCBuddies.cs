/*
 * Lists a diver's buddies and edits them in place. InitForm must supply the diver, the buddy list
 * and the calling form before the form loads, since Load fills the list from it and hides the
 * caller, which Closing shows again. New and Edit fill panelBuddy over the list; while it shows,
 * the context menu and the New menu are off, and OK copies the text boxes into the buddy, saves
 * it, adds it if new and reloads. The last clicked column and its order survive each reload.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Form for listing and editing the dive buddies of a diver.
	/// </summary>
	public class FormPPCBuddies : System.Windows.Forms.Form
	{
		PPCBuddies			pBuddies;
		PPCDiver			pDiver;
		/// <summary>
		/// The buddy shown in panelBuddy, into which OK writes.
		/// </summary>
		PPCBuddy			pBuddy;

		/// <summary>
		/// Set by New so that OK adds the saved buddy to pBuddies; Edit clears it.
		/// </summary>
		private bool isNew = false;

		private ColHeader clickedCol = null;
		/// <summary>
		/// Index of the sort column, -1 until a column is clicked, so no sort runs before then.
		/// </summary>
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
		private System.Windows.Forms.ListView listViewBuddies;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.Panel panelBuddy;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxFirstName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxLastName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxOrganisation;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxQualification;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxMembershipNumber;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

		public FormPPCBuddies()
		{
			InitializeComponent();

			// A height of 192 is twice the designed 96 dpi, so the VGA logo is used and the
			// columns are twice as wide: 250 and 130 pixels against 125 and 65.
			if (this.CurrentAutoScaleDimensions.Height == 192)
			{
				pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.divers_vga.gif");
				pictureBoxPageLogo.Bounds = new Rectangle(4, 4, 48, 40);
				listViewBuddies.Columns.Add(new ColHeader("Name", 250, HorizontalAlignment.Left, true));
				listViewBuddies.Columns.Add(new ColHeader("Organisation", 130, HorizontalAlignment.Left, true));
			}
			else
			{
				listViewBuddies.Columns.Add(new ColHeader("Name", 125, HorizontalAlignment.Left, true));
				listViewBuddies.Columns.Add(new ColHeader("Organisation", 65, HorizontalAlignment.Left, true));
			}
		}

		public void InitForm(PPCDiver aDiver, PPCBuddies aBuddies, System.Windows.Forms.Form aForm)
		{
			pForm		= aForm;
			pBuddies	= aBuddies;
			pDiver		= aDiver;
		}

		private void FormPPCBuddies_Load(object sender, System.EventArgs e)
		{
			panelBuddy.Visible = false;
			// One tap activates an item, which opens it for editing.
			listViewBuddies.Activation = System.Windows.Forms.ItemActivation.OneClick;

			LoadBuddyList();

			this.Visible = true;
			// This form is shown before the calling form is hidden.
			pForm.Hide();

			Cursor.Current = Cursors.Default;
		}

		private void FormPPCBuddies_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			pForm.Show();
			this.Visible = false;
		}

		private void LoadBuddyList()
		{
			// Items are rebuilt from pBuddies each time, labelled "last, first", and carry the
			// buddy in Tag for Edit and Delete.
			listViewBuddies.Items.Clear();

			for (int i = 0; i < pBuddies.Count; i++)
			{
				PPCBuddy buddy = (PPCBuddy)pBuddies.getBuddy(i);

				ListViewItem item = new ListViewItem(buddy.lastName + ", " + buddy.firstName);
				item.SubItems.Add(buddy.Organisation);
				item.Tag = buddy;

				listViewBuddies.Items.Add(item);
			}

			if (clickedCol != null && column != -1)
			{
				// Re-applies the current order without toggling it.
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

			// The new buddy belongs to the diver and takes its id from the shared counter; it
			// joins pBuddies only on OK, and Cancel drops it.
			pBuddy = new PPCBuddy(-1, pDiver.ID);
			pBuddy.ProvideNewID(PPCBuddies.getNextId());

			ShowBuddy();
		}

		private void menuItemEdit_Click(object sender, System.EventArgs e)
		{
			if (listViewBuddies.SelectedIndices.Count == 0)
				return;

			isNew = false;

			// Only the first selected item is edited.
			int index = listViewBuddies.SelectedIndices[0];
			pBuddy = (PPCBuddy)listViewBuddies.Items[index].Tag;

			ShowBuddy();
		}

		private void ShowBuddy()
		{
			textBoxFirstName.Text = pBuddy.firstName;
			textBoxLastName.Text = pBuddy.lastName;
			textBoxOrganisation.Text = pBuddy.Organisation;
			textBoxQualification.Text = pBuddy.Qualification;
			textBoxMembershipNumber.Text = pBuddy.MembershipNumber;

			listViewBuddies.ContextMenu = null;
			// MenuItems[0] is the New item, the main menu's only entry.
			mainMenu1.MenuItems[0].Enabled = false;
			panelBuddy.Show();
		}

		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			DialogResult dialogResult = MessageBox.Show("Do you want to delete the buddy?",
				"Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.None,
				MessageBoxDefaultButton.Button1);

			// The confirmation comes before the selection check, so with nothing selected, Yes
			// does nothing.
			if ((dialogResult == DialogResult.Yes) && (listViewBuddies.SelectedIndices.Count > 0))
			{
				int index = listViewBuddies.SelectedIndices[0];
				PPCBuddy buddy = (PPCBuddy)listViewBuddies.Items[index].Tag;

				pBuddies.DeleteBuddy(buddy.ID);

				LoadBuddyList();
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			pBuddy.firstName = textBoxFirstName.Text;
			pBuddy.lastName = textBoxLastName.Text;
			pBuddy.Organisation = textBoxOrganisation.Text;
			pBuddy.Qualification = textBoxQualification.Text;
			pBuddy.MembershipNumber = textBoxMembershipNumber.Text;
			pBuddy.LastUpdated = DateTime.Now;
			// Save runs before Add, and both before the list is rebuilt, so the reload shows the
			// new values.
			pBuddy.Save();

			if (isNew)
			{
				pBuddies.Add(pBuddy);
			}

			LoadBuddyList();
			HideBuddy();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			HideBuddy();
		}

		private void HideBuddy()
		{
			panelBuddy.Hide();
			listViewBuddies.ContextMenu = contextMenu1;
			mainMenu1.MenuItems[0].Enabled = true;
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			bool selected = listViewBuddies.SelectedIndices.Count > 0;
			// Indexes 2 and 3 are Edit and Delete, 1 being the separator; New stays enabled.
			contextMenu1.MenuItems[2].Enabled = selected;
			contextMenu1.MenuItems[3].Enabled = selected;
		}

		private void listViewBuddies_ItemActivate(object sender, System.EventArgs e)
		{
			menuItemEdit_Click(sender, e);
		}

		private void listViewBuddies_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			clickedCol = (ColHeader)listViewBuddies.Columns[e.Column];
			column = e.Column;
			// Each click flips the column's order, and headers are created ascending, so the first
			// click passes false.
			clickedCol.ascending = !clickedCol.ascending;

			SortList();
		}

		private void SortList()
		{
			// Wraps each item with the sort column, sorts the wrappers by clickedCol's order and
			// re-adds the items; BeginUpdate and EndUpdate keep the list from repainting for each
			// item.
			int itemCount = listViewBuddies.Items.Count;
			listViewBuddies.BeginUpdate();

			ArrayList sorted = new ArrayList(itemCount);
			for (int i = 0; i < itemCount; i++)
			{
				sorted.Add(new SortWrapper(listViewBuddies.Items[i], column));
			}

			sorted.Sort(0, sorted.Count, new SortWrapper.SortComparer(clickedCol.ascending));

			listViewBuddies.Items.Clear();
			for (int i = 0; i < itemCount; i++)
			{
				listViewBuddies.Items.Add(((SortWrapper)sorted[i]).sortItem);
			}

			listViewBuddies.EndUpdate();
		}

		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
			if (inputPanel1.Enabled)
			{
				vScrollBarForm.Minimum = 0;
				// While the input panel is up, the scroll range is its height plus 10 pixels, so
				// the content can be lifted above it; when it goes down, the content returns to
				// the top.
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
			// A value of 40 moves panelScroll's top to -40.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPPCBuddies));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemMainNew = new System.Windows.Forms.MenuItem();
			this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelMain = new System.Windows.Forms.Panel();
			this.vScrollBarForm = new System.Windows.Forms.VScrollBar();
			this.panelScroll = new System.Windows.Forms.Panel();
			this.panelBuddy = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxFirstName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxLastName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxOrganisation = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxQualification = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxMembershipNumber = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.listViewBuddies = new System.Windows.Forms.ListView();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.panelMain.SuspendLayout();
			this.panelScroll.SuspendLayout();
			this.panelBuddy.SuspendLayout();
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
			this.labelTitle.Text = "Buddies";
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
			this.panelScroll.Controls.Add(this.panelBuddy);
			this.panelScroll.Controls.Add(this.listViewBuddies);
			this.panelScroll.Location = new System.Drawing.Point(0, 0);
			this.panelScroll.Name = "panelScroll";
			this.panelScroll.Size = new System.Drawing.Size(221, 245);
			// 
			// panelBuddy
			// 
			this.panelBuddy.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
			this.panelBuddy.Controls.Add(this.label1);
			this.panelBuddy.Controls.Add(this.textBoxFirstName);
			this.panelBuddy.Controls.Add(this.label2);
			this.panelBuddy.Controls.Add(this.textBoxLastName);
			this.panelBuddy.Controls.Add(this.label3);
			this.panelBuddy.Controls.Add(this.textBoxOrganisation);
			this.panelBuddy.Controls.Add(this.label4);
			this.panelBuddy.Controls.Add(this.textBoxQualification);
			this.panelBuddy.Controls.Add(this.label5);
			this.panelBuddy.Controls.Add(this.textBoxMembershipNumber);
			this.panelBuddy.Controls.Add(this.buttonOK);
			this.panelBuddy.Controls.Add(this.buttonCancel);
			this.panelBuddy.Location = new System.Drawing.Point(12, 29);
			this.panelBuddy.Name = "panelBuddy";
			this.panelBuddy.Size = new System.Drawing.Size(197, 146);
			this.panelBuddy.Visible = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(3, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 20);
			this.label1.Text = "First name";
			// 
			// textBoxFirstName
			// 
			this.textBoxFirstName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxFirstName.Location = new System.Drawing.Point(73, 3);
			this.textBoxFirstName.Name = "textBoxFirstName";
			this.textBoxFirstName.Size = new System.Drawing.Size(121, 19);
			this.textBoxFirstName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(3, 27);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 20);
			this.label2.Text = "Last name";
			// 
			// textBoxLastName
			// 
			this.textBoxLastName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxLastName.Location = new System.Drawing.Point(73, 25);
			this.textBoxLastName.Name = "textBoxLastName";
			this.textBoxLastName.Size = new System.Drawing.Size(121, 19);
			this.textBoxLastName.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(3, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 20);
			this.label3.Text = "Organisation";
			// 
			// textBoxOrganisation
			// 
			this.textBoxOrganisation.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxOrganisation.Location = new System.Drawing.Point(73, 47);
			this.textBoxOrganisation.Name = "textBoxOrganisation";
			this.textBoxOrganisation.Size = new System.Drawing.Size(121, 19);
			this.textBoxOrganisation.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(3, 71);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(70, 20);
			this.label4.Text = "Qualification";
			// 
			// textBoxQualification
			// 
			this.textBoxQualification.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxQualification.Location = new System.Drawing.Point(73, 69);
			this.textBoxQualification.Name = "textBoxQualification";
			this.textBoxQualification.Size = new System.Drawing.Size(121, 19);
			this.textBoxQualification.TabIndex = 4;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label5.Location = new System.Drawing.Point(3, 93);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(70, 20);
			this.label5.Text = "Member No";
			// 
			// textBoxMembershipNumber
			// 
			this.textBoxMembershipNumber.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxMembershipNumber.Location = new System.Drawing.Point(73, 91);
			this.textBoxMembershipNumber.Name = "textBoxMembershipNumber";
			this.textBoxMembershipNumber.Size = new System.Drawing.Size(121, 19);
			this.textBoxMembershipNumber.TabIndex = 5;
			// 
			// buttonOK
			// 
			this.buttonOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonOK.Location = new System.Drawing.Point(24, 119);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 20);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonCancel.Location = new System.Drawing.Point(102, 119);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 20);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// listViewBuddies
			// 
			this.listViewBuddies.ContextMenu = this.contextMenu1;
			this.listViewBuddies.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewBuddies.FullRowSelect = true;
			this.listViewBuddies.Location = new System.Drawing.Point(3, 3);
			this.listViewBuddies.Name = "listViewBuddies";
			this.listViewBuddies.Size = new System.Drawing.Size(215, 238);
			this.listViewBuddies.TabIndex = 0;
			this.listViewBuddies.View = System.Windows.Forms.View.Details;
			this.listViewBuddies.ItemActivate += new System.EventHandler(this.listViewBuddies_ItemActivate);
			this.listViewBuddies.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewBuddies_ColumnClick);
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
			// FormPPCBuddies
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
			this.Name = "FormPPCBuddies";
			this.Text = "Buddies";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPPCBuddies_Closing);
			this.Load += new System.EventHandler(this.FormPPCBuddies_Load);
			this.panelMain.ResumeLayout(false);
			this.panelScroll.ResumeLayout(false);
			this.panelBuddy.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
