/*
 * Lists the divers held in Program.DiverList, marks the current one with an icon, and lets the
 * user add, edit, delete or select a diver through the context menu, the main menu or a tap on a
 * row. New and Update both edit a PPCDiver in a formPPCDiver dialog that is created once, kept in
 * formMain.fDiver for reuse, and then the list is rebuilt from Program.DiverList. On load the form
 * records the current diver id and hides the form passed to its constructor. On closing it shows
 * that form again and sets isSameDiver by comparing the recorded id with the current one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Selmerix.DiveAssistant;

namespace Selmerix.DiveAssistant.PocketPC {
	/// <summary>
	/// Summary description for formPPCDivers.
	/// </summary>
	public class formPPCDivers : System.Windows.Forms.Form {
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItemUpdate;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.MenuItem menuItemCurrent;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.ColumnHeader columnHeaderId;
		private System.Windows.Forms.ListView listViewDivers;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderImage;
		private System.Windows.Forms.ImageList imageListDivers;
		private System.Windows.Forms.Form pForm;
		/// <summary>
		/// Id of the diver that was current when the form loaded; read again at closing to decide
		/// bSameDiver.
		/// </summary>
		private int currentDiver;
		private bool bSameDiver=false;
		public formPPCDivers()
		{
			currentDiver = -1;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Closing);
		}
		/// <summary>
		/// True when the current diver at closing equals the one at load, so it only has a meaning
		/// after the form has closed.
		/// </summary>
		public bool isSameDiver
		{
			get {return bSameDiver;}
		}
		public void Form_Closing(Object sender,System.ComponentModel.CancelEventArgs args)
		{
		}
		public formPPCDivers(System.Windows.Forms.Form aForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			pForm = aForm;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose(disposing);
		}
        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(formPPCDivers));
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItemUpdate = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItemCurrent = new System.Windows.Forms.MenuItem();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.listViewDivers = new System.Windows.Forms.ListView();
			this.columnHeaderImage = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderId = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.imageListDivers = new System.Windows.Forms.ImageList();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.Add(this.menuItemNew);
			this.contextMenu1.MenuItems.Add(this.menuItem8);
			this.contextMenu1.MenuItems.Add(this.menuItemUpdate);
			this.contextMenu1.MenuItems.Add(this.menuItemDelete);
			this.contextMenu1.MenuItems.Add(this.menuItem7);
			this.contextMenu1.MenuItems.Add(this.menuItemCurrent);
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// menuItemNew
			// 
			this.menuItemNew.Text = "New";
			this.menuItemNew.Click += new System.EventHandler(this.menuItemNew_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Text = "-";
			// 
			// menuItemUpdate
			// 
			this.menuItemUpdate.Text = "Update";
			this.menuItemUpdate.Click += new System.EventHandler(this.menuItemUpdate_Click);
			// 
			// menuItemDelete
			// 
			this.menuItemDelete.Text = "Delete";
			this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Text = "-";
			// 
			// menuItemCurrent
			// 
			this.menuItemCurrent.Text = "Set as Current";
			this.menuItemCurrent.Click += new System.EventHandler(this.menuItemCurrent_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "New";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// listViewDivers
			// 
			this.listViewDivers.Columns.Add(this.columnHeaderImage);
			this.listViewDivers.Columns.Add(this.columnHeaderId);
			this.listViewDivers.Columns.Add(this.columnHeaderName);
			this.listViewDivers.ContextMenu = this.contextMenu1;
			this.listViewDivers.FullRowSelect = true;
			this.listViewDivers.Location = new System.Drawing.Point(8, 24);
			this.listViewDivers.Size = new System.Drawing.Size(224, 152);
			this.listViewDivers.SmallImageList = this.imageListDivers;
			this.listViewDivers.View = System.Windows.Forms.View.Details;
			this.listViewDivers.EnabledChanged += new System.EventHandler(this.listViewDivers_EnabledChanged);
			this.listViewDivers.ItemActivate += new System.EventHandler(this.listViewDivers_ItemActivate);
			this.listViewDivers.Validating += new System.ComponentModel.CancelEventHandler(this.listViewDivers_Validating);
			this.listViewDivers.Validated += new System.EventHandler(this.listViewDivers_Validated);
			this.listViewDivers.ParentChanged += new System.EventHandler(this.listViewDivers_ParentChanged);
			this.listViewDivers.SelectedIndexChanged += new System.EventHandler(this.listViewDivers_SelectedIndexChanged);
			this.listViewDivers.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewDivers_ItemCheck);
			// 
			// columnHeaderImage
			// 
			this.columnHeaderImage.Text = "";
			this.columnHeaderImage.Width = 19;
			// 
			// columnHeaderId
			// 
			this.columnHeaderId.Text = "ID";
			this.columnHeaderId.Width = 0;
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 190;
			// 
			// imageListDivers
			// 
			this.imageListDivers.Images.Add((System.Drawing.Image)(resources.GetObject("resource")));
			this.imageListDivers.Images.Add((System.Drawing.Image)(resources.GetObject("resource1")));
			this.imageListDivers.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = (System.Drawing.Image)(resources.GetObject("pictureBox1.Image"));
			this.pictureBox1.Location = new System.Drawing.Point(2, 2);
			this.pictureBox1.Size = new System.Drawing.Size(24, 20);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(152)), ((System.Byte)(210)));
			this.label1.Location = new System.Drawing.Point(26, 4);
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.Text = "Divers";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = (System.Drawing.Image)(resources.GetObject("pictureBox2.Image"));
			this.pictureBox2.Location = new System.Drawing.Point(48, 176);
			this.pictureBox2.Size = new System.Drawing.Size(136, 80);
			// 
			// formPPCDivers
			// 
			this.Controls.Add(this.listViewDivers);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Text = "Dive Assistant";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.EnabledChanged += new System.EventHandler(this.formPPCDivers_EnabledChanged);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.formPPCDivers_Closing);
			this.Load += new System.EventHandler(this.formPPCDivers_Load);
		}
		#endregion

		/// <summary>
		/// The new diver takes the next id from PPCDivers.getNextId with an empty name and
		/// password. It is added to Program.DiverList after the modal dialog returns, however the
		/// dialog was closed. If it is the only diver it becomes current, which also reloads the
		/// list.
		/// </summary>
		private void menuItemNew_Click(object sender, System.EventArgs e)
		{
			formPPCDiver d;
			PPCDiver diver = new PPCDiver(-1);

			diver.ProvideNewID(PPCDivers.getNextId());
			diver.DiverName      = "";
			diver.password       = "";

			Cursor.Current = Cursors.WaitCursor;

			// The first call creates the dialog and stores it in formMain.fDiver; later calls
			// reuse that instance and hide it once ShowDialog returns.
			if (formMain.fDiver == null) {
				d = new formPPCDiver();
				formMain.fDiver = d;
				d.InitForm(diver,this);
				d.ShowDialog();
			} else {
				d = formMain.fDiver;
				d.InitForm(diver,this);
				d.ShowDialog();
				d.Hide();
			}

			Program.DiverList.addDiver(diver);

			if (Program.DiverList.Count == 1) 
				this.SetAsCurrent(diver.ID);
			else 
				this.LoadDiversList();
		}
		private void menuItem1_Click(object sender, System.EventArgs e) {
			menuItemNew_Click(sender,e);
		}

		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			if (listViewDivers.SelectedIndices.Count>0) {
				int iIndex = listViewDivers.SelectedIndices[0];
				// The item's Text holds the diver id, because the ID column has width 0, so the id
				// is parsed from it.
				int iIdDiver = int.Parse(listViewDivers.Items[iIndex].Text);
				Program.DiverList.deleteDiver(iIdDiver);
				// If the deleted diver was current, the first remaining diver becomes current.
				// With no divers left, the current id becomes -1 and only the row is removed
				// instead of the list being reloaded.
				if (Program.DiverList.getCurrentDiver() == iIdDiver) {
					if (Program.DiverList.Count > 0) {
						SetAsCurrent(Program.DiverList.getDiver(0).ID);
					} else {
						Program.DiverList.setCurrentDiver(-1);
						listViewDivers.Items.Remove(listViewDivers.Items[iIndex]);
					}
				} else {
					LoadDiversList();
				}
			}
		}

		private void formPPCDivers_Load(object sender, System.EventArgs e)
		{
			currentDiver = Program.DiverList.getCurrentDiver();
			LoadDiversList();

			// With one-click activation a single tap raises ItemActivate, which opens the diver
			// for editing.
			listViewDivers.Activation = ItemActivation.OneClick;
			this.Visible = true;
			pForm.Hide();
			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// Rebuilds every row in Program.DiverList order. Image 0 marks the current diver and image
		/// 1 the others; the second column repeats the id and the third shows the name.
		/// </summary>
		private void LoadDiversList() {
			listViewDivers.Items.Clear();
			for (int i=0;i<Program.DiverList.Count;i++) {
				PPCDiver diver;
				ListViewItem lItem;
				diver = Program.DiverList.getDiver(i);
				lItem = new ListViewItem(diver.ID.ToString());
				if (Program.DiverList.getCurrentDiver() == diver.ID) {
					lItem.ImageIndex = 0;
				} else {
					lItem.ImageIndex = 1;
				}
				lItem.SubItems.Add(diver.ID.ToString());
				lItem.SubItems.Add(diver.DiverName);
				listViewDivers.Items.Add(lItem);
			}
		}

		private void listViewDivers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Indices 2, 3 and 5 are Update, Delete and Set as Current (1 and 4 are separators); they
		/// are enabled only while a row is selected, so reordering the menu means changing these
		/// indices.
		/// </summary>
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
				if (listViewDivers.SelectedIndices.Count == 0) {
					contextMenu1.MenuItems[2].Enabled = false;
					contextMenu1.MenuItems[3].Enabled = false;
					contextMenu1.MenuItems[5].Enabled = false;
				} else {
					contextMenu1.MenuItems[2].Enabled = true;
					contextMenu1.MenuItems[3].Enabled = true;
					contextMenu1.MenuItems[5].Enabled = true;
				}

		}

		private void listViewDivers_EnabledChanged(object sender, System.EventArgs e)
		{
		}

		private void listViewDivers_ItemActivate(object sender, System.EventArgs e)
		{
			menuItemUpdate_Click(sender,e);
		}

		private void listViewDivers_Validated(object sender, System.EventArgs e)
		{
		}

		private void listViewDivers_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{

		}

		private void listViewDivers_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{

		}

		private void listViewDivers_ParentChanged(object sender, System.EventArgs e)
		{

		}

		private void menuItemUpdate_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (listViewDivers.SelectedIndices.Count > 0) {
				// Any failure in the id parse, the lookup or the dialog is written to the console,
				// and the list is then not reloaded.
				try {
					formPPCDiver d;
					int iIndex = listViewDivers.SelectedIndices[0];
					ListViewItem lItem = listViewDivers.Items[iIndex];
					int iIdDiver = int.Parse(lItem.Text);

					PPCDiver diver = (PPCDiver) Program.DiverList.getIdDiver(iIdDiver);
					if (formMain.fDiver == null) {
						d = new formPPCDiver();
						formMain.fDiver = d;
						d.InitForm(diver,this);
						d.ShowDialog();
					} else {
						d = formMain.fDiver;
						d.InitForm(diver,this);
						d.ShowDialog();
						d.Hide();
					}
					LoadDiversList();
				} catch (System.Exception exc) {
					System.Console.WriteLine(exc.ToString());
				}
			}
		}

		/// <summary>
		/// A failure to parse the id or set the current diver is swallowed silently.
		/// </summary>
		private void menuItemCurrent_Click(object sender, System.EventArgs e)
		{
			if (listViewDivers.SelectedIndices.Count>0) {
				try {
					int iIndex = listViewDivers.SelectedIndices[0];
					ListViewItem lItem = listViewDivers.Items[iIndex];
					int iIdDiver = int.Parse(lItem.Text);
					SetAsCurrent(iIdDiver);
				} catch (System.Exception){
				}
			}
		}
		/// <summary>
		/// Stores the new current id and reloads the rows so the current-diver icon moves.
		/// </summary>
		private void SetAsCurrent(int diverId) {
			Program.DiverList.setCurrentDiver(diverId);
			LoadDiversList();
		}

		/// <summary>
		/// Runs after the designer-bound Form_Closing only if the parameterless constructor was
		/// used; both handlers leave the close uncancelled.
		/// </summary>
		private void formPPCDivers_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (currentDiver==Program.DiverList.getCurrentDiver()) bSameDiver=true;
			else bSameDiver=false;
			Cursor.Current = Cursors.WaitCursor;
			pForm.Show();
		}

		private void formPPCDivers_EnabledChanged(object sender, System.EventArgs e)
		{
		}

	}
}
