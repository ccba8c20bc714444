/*
 * Lists the dive kits in Program.DiveKitList in a Type/Brand/Model ListView, and lets the user
 * add, edit, delete and sort them. Every change goes through EditKit or DeleteDiveKit and then
 * LoadKitList, which rebuilds the rows from Program.DiveKitList and reapplies the last column
 * sort. The form hides the form that opened it when it loads and shows that form again when it
 * closes. Editing uses one dialog kept in formMain.fKit.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Form listing the dive kit of the current diver.
	/// </summary>
	public class formPPCDiveKits : System.Windows.Forms.Form
	{
		/// <summary>
		/// clickedCol and column record the last sort. Null and -1 mean no column has been clicked
		/// yet, so LoadKitList skips sorting.
		/// </summary>
		private ColHeader clickedCol = null;
		private int column = -1;

		/// <summary>
		/// The form that opened this one. It is hidden on Load and shown again on Closing.
		/// </summary>
		private System.Windows.Forms.Form	pForm;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemMainNew;
		private System.Windows.Forms.PictureBox pictureBoxPageLogo;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Panel panelScroll;
		private System.Windows.Forms.ListView listViewKits;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemDelete;

		public formPPCDiveKits(System.Windows.Forms.Form aForm)
		{
			InitializeComponent();

			pForm = aForm;

			// A height of 192 is twice the 96 in the designer's AutoScaleDimensions. At that size
			// the code loads the larger logo and doubles the logo bounds and the column widths
			// (140/120/120 against 70/60/60).
			if (this.CurrentAutoScaleDimensions.Height == 192)
			{
				pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.divekit_vga.gif");
				pictureBoxPageLogo.Bounds = new Rectangle(4, 4, 48, 40);
				listViewKits.Columns.Add(new ColHeader("Type", 140, HorizontalAlignment.Left, true));
				listViewKits.Columns.Add(new ColHeader("Brand", 120, HorizontalAlignment.Left, true));
				listViewKits.Columns.Add(new ColHeader("Model", 120, HorizontalAlignment.Left, true));
			}
			else
			{
				listViewKits.Columns.Add(new ColHeader("Type", 70, HorizontalAlignment.Left, true));
				listViewKits.Columns.Add(new ColHeader("Brand", 60, HorizontalAlignment.Left, true));
				listViewKits.Columns.Add(new ColHeader("Model", 60, HorizontalAlignment.Left, true));
			}
		}

		private void formPPCDiveKits_Load(object sender, System.EventArgs e)
		{
			listViewKits.Activation = System.Windows.Forms.ItemActivation.OneClick;

			LoadKitList();

			this.Visible = true;
			// The parent is hidden only after this form is made visible.
			pForm.Hide();

			Cursor.Current = Cursors.Default;
		}

		private void formPPCDiveKits_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			pForm.Show();
			this.Visible = false;
		}

		private void LoadKitList()
		{
			// The list is cleared and rebuilt in full. Each row's Tag holds its PPCDiveKit, which
			// the edit and delete handlers read back.
			listViewKits.Items.Clear();

			for (int i = 0; i < Program.DiveKitList.Count; i++)
			{
				PPCDiveKit kit = Program.DiveKitList.getDiveKit(i);

				ListViewItem item = new ListViewItem(kit.type);
				item.SubItems.Add(kit.brand);
				item.SubItems.Add(kit.model);
				item.Tag = kit;

				listViewKits.Items.Add(item);
			}

			// Reapplies the user's chosen order after every rebuild.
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
			// ShowDialog blocks, so the IsSaved check below sees the dialog's outcome. A new kit
			// reaches Program.DiveKitList only if it was saved.
			PPCDiveKit kit = new PPCDiveKit(-1);
			kit.ProvideNewID(PPCDiveKits.getNextId());
			kit.DiverID = Program.DiverList.getCurrentDiver();

			EditKit(kit);

			if (kit.IsSaved)
			{
				Program.DiveKitList.Add(kit);
			}

			LoadKitList();
		}

		private void menuItemEdit_Click(object sender, System.EventArgs e)
		{
			if (listViewKits.SelectedIndices.Count == 0)
				return;

			// Only the first selected row is edited.
			int index = listViewKits.SelectedIndices[0];
			EditKit((PPCDiveKit)listViewKits.Items[index].Tag);

			LoadKitList();
		}

		private void EditKit(PPCDiveKit kit)
		{
			Cursor.Current = Cursors.WaitCursor;

			// The first call creates the shared dialog; later calls reinitialise it with the given
			// kit. Hide is called after ShowDialog only on the reuse path.
			if (formMain.fKit == null)
			{
				formMain.fKit = new FormPPCDiveKit();
				formMain.fKit.InitForm(kit, this);
				formMain.fKit.ShowDialog();
			}
			else
			{
				formMain.fKit.InitForm(kit, this);
				formMain.fKit.ShowDialog();
				formMain.fKit.Hide();
			}
		}

		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			// The question is asked before the selection is checked, so answering Yes with no row
			// selected does nothing.
			DialogResult dialogResult = MessageBox.Show("Do you want to delete the kit?",
				"Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.None,
				MessageBoxDefaultButton.Button1);

			if ((dialogResult == DialogResult.Yes) && (listViewKits.SelectedIndices.Count > 0))
			{
				int index = listViewKits.SelectedIndices[0];
				PPCDiveKit kit = (PPCDiveKit)listViewKits.Items[index].Tag;

				Program.DiveKitList.DeleteDiveKit(kit.ID);

				LoadKitList();
			}
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			// Indexes 2 and 3 are Edit and Delete, following the add order in InitializeComponent
			// (New, separator, Edit, Delete). Reordering the menu breaks this.
			bool selected = listViewKits.SelectedIndices.Count > 0;
			contextMenu1.MenuItems[2].Enabled = selected;
			contextMenu1.MenuItems[3].Enabled = selected;
		}

		private void listViewKits_ItemActivate(object sender, System.EventArgs e)
		{
			menuItemEdit_Click(sender, e);
		}

		private void listViewKits_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Each click flips the ascending flag stored on that column's own header, so each
			// column remembers its own direction.
			clickedCol = (ColHeader)listViewKits.Columns[e.Column];
			column = e.Column;
			clickedCol.ascending = !clickedCol.ascending;

			SortList();
		}

		/// <summary>
		/// Wraps each row with the column index, sorts the wrappers with SortComparer, then clears
		/// the list and re-adds the rows in sorted order. It relies on clickedCol being set, which
		/// both callers ensure. BeginUpdate and EndUpdate hold back redrawing until all rows are
		/// re-added.
		/// </summary>
		private void SortList()
		{
			int itemCount = listViewKits.Items.Count;
			listViewKits.BeginUpdate();

			ArrayList sorted = new ArrayList(itemCount);
			for (int i = 0; i < itemCount; i++)
			{
				sorted.Add(new SortWrapper(listViewKits.Items[i], column));
			}

			sorted.Sort(0, sorted.Count, new SortWrapper.SortComparer(clickedCol.ascending));

			listViewKits.Items.Clear();
			for (int i = 0; i < itemCount; i++)
			{
				listViewKits.Items.Add(((SortWrapper)sorted[i]).sortItem);
			}

			listViewKits.EndUpdate();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components may be null; only the disposing path releases it.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formPPCDiveKits));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemMainNew = new System.Windows.Forms.MenuItem();
			this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelMain = new System.Windows.Forms.Panel();
			this.panelScroll = new System.Windows.Forms.Panel();
			this.listViewKits = new System.Windows.Forms.ListView();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.panelMain.SuspendLayout();
			this.panelScroll.SuspendLayout();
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
			this.labelTitle.Text = "Dive Kit";
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.panelScroll);
			this.panelMain.Location = new System.Drawing.Point(0, 24);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(240, 244);
			// 
			// panelScroll
			// 
			this.panelScroll.Controls.Add(this.listViewKits);
			this.panelScroll.Location = new System.Drawing.Point(0, 0);
			this.panelScroll.Name = "panelScroll";
			this.panelScroll.Size = new System.Drawing.Size(221, 245);
			// 
			// listViewKits
			// 
			this.listViewKits.ContextMenu = this.contextMenu1;
			this.listViewKits.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewKits.FullRowSelect = true;
			this.listViewKits.Location = new System.Drawing.Point(3, 3);
			this.listViewKits.Name = "listViewKits";
			this.listViewKits.Size = new System.Drawing.Size(215, 238);
			this.listViewKits.TabIndex = 0;
			this.listViewKits.View = System.Windows.Forms.View.Details;
			this.listViewKits.ItemActivate += new System.EventHandler(this.listViewKits_ItemActivate);
			this.listViewKits.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewKits_ColumnClick);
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
			// formPPCDiveKits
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
			this.Name = "formPPCDiveKits";
			this.Text = "Dive Kit";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.formPPCDiveKits_Closing);
			this.Load += new System.EventHandler(this.formPPCDiveKits_Load);
			this.panelMain.ResumeLayout(false);
			this.panelScroll.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
