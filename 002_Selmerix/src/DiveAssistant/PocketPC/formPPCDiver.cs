/*
 * Edits one diver: name, password and the diver's qualifications. InitForm must run before the
 * form is shown, because Load reads pDiver and pForm. Qualifications are added or changed through
 * the shared formMain.fQualification dialog, and the list is rebuilt and re-sorted after every
 * change. On closing, the text boxes are written back to the diver, LastUpdated is stamped and
 * Save is called. A scroll bar moves panelScroll when the input panel is enabled.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Form for a diver: name, password and the diver's qualifications.
	/// </summary>
	public class formPPCDiver : System.Windows.Forms.Form
	{
		/// <summary>
		/// Null until InitForm sets it; Load, Closing and the qualification handlers all
		/// dereference it.
		/// </summary>
		PPCDiver			pDiver;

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
		private System.Windows.Forms.ListView listViewQualifications;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Label label3;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

		public formPPCDiver()
		{
			InitializeComponent();

			// Same rule as the other list forms: at height 192 the code loads the larger logo,
			// doubles the logo bounds and widens the columns to 160/220 instead of 80/110.
			if (this.CurrentAutoScaleDimensions.Height == 192)
			{
				pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.divers_vga.gif");
				pictureBoxPageLogo.Bounds = new Rectangle(4, 4, 48, 40);
				listViewQualifications.Columns.Add(new ColHeader("Organisation", 160, HorizontalAlignment.Left, true));
				listViewQualifications.Columns.Add(new ColHeader("Qualification", 220, HorizontalAlignment.Left, true));
			}
			else
			{
				listViewQualifications.Columns.Add(new ColHeader("Organisation", 80, HorizontalAlignment.Left, true));
				listViewQualifications.Columns.Add(new ColHeader("Qualification", 110, HorizontalAlignment.Left, true));
			}
		}

		/// <summary>
		/// Stores the diver to edit and the form to hide while this one is open. It has no other
		/// effect until Load runs.
		/// </summary>
		public void InitForm(PPCDiver aDiver, System.Windows.Forms.Form aForm)
		{
			pForm	= aForm;
			pDiver	= aDiver;
		}

		private void formPPCDiver_Load(object sender, System.EventArgs e)
		{
			// The password is shown in a box whose PasswordChar is '*'.
			textBoxName.Text = pDiver.DiverName;
			textBoxPassword.Text = pDiver.password;
			listViewQualifications.Activation = System.Windows.Forms.ItemActivation.OneClick;

			LoadQualificationList();

			this.Visible = true;
			pForm.Hide();

			Cursor.Current = Cursors.Default;
		}

		private void formPPCDiver_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Every close saves the diver and sets LastUpdated to DateTime.Now, even if nothing
			// was changed.
			pDiver.DiverName = textBoxName.Text;
			pDiver.password = textBoxPassword.Text;
			pDiver.LastUpdated = DateTime.Now;
			pDiver.Save();

			pForm.Show();
			this.Visible = false;
		}

		private void LoadQualificationList()
		{
			listViewQualifications.Items.Clear();

			for (int i = 0; i < pDiver.Qualifications.Count; i++)
			{
				PPCQualification qualification = (PPCQualification)pDiver.Qualifications.getQualification(i);

				ListViewItem item = new ListViewItem(qualification.Organisation);
				item.SubItems.Add(qualification.QualificationName);
				item.Tag = qualification;

				listViewQualifications.Items.Add(item);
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
			// The new qualification carries pDiver.ID. It is added to pDiver.Qualifications only
			// if the blocking dialog left it saved.
			PPCQualification qualification = new PPCQualification(-1, pDiver.ID);
			qualification.ProvideNewID(PPCQualifications.getNextId());

			EditQualification(qualification);

			if (qualification.IsSaved)
			{
				pDiver.Qualifications.Add(qualification);
			}

			LoadQualificationList();
		}

		private void menuItemEdit_Click(object sender, System.EventArgs e)
		{
			if (listViewQualifications.SelectedIndices.Count == 0)
				return;

			// Only the first selected row is edited.
			int index = listViewQualifications.SelectedIndices[0];
			EditQualification((PPCQualification)listViewQualifications.Items[index].Tag);

			LoadQualificationList();
		}

		private void EditQualification(PPCQualification qualification)
		{
			Cursor.Current = Cursors.WaitCursor;

			// The first call creates the shared dialog; later calls reinitialise it and then hide
			// it after ShowDialog returns.
			if (formMain.fQualification == null)
			{
				formMain.fQualification = new FormPPCQualification();
				formMain.fQualification.InitForm(qualification, this);
				formMain.fQualification.ShowDialog();
			}
			else
			{
				formMain.fQualification.InitForm(qualification, this);
				formMain.fQualification.ShowDialog();
				formMain.fQualification.Hide();
			}
		}

		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			DialogResult dialogResult = MessageBox.Show("Do you want to delete the qualification?",
				"Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.None,
				MessageBoxDefaultButton.Button1);

			// With no row selected, a Yes answer does nothing.
			if ((dialogResult == DialogResult.Yes) && (listViewQualifications.SelectedIndices.Count > 0))
			{
				int index = listViewQualifications.SelectedIndices[0];
				PPCQualification qualification = (PPCQualification)listViewQualifications.Items[index].Tag;

				// Removes by ID from the diver's own collection, then rebuilds the list from it.
				pDiver.Qualifications.DeleteQualification(qualification.ID);

				LoadQualificationList();
			}
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			bool selected = listViewQualifications.SelectedIndices.Count > 0;
			// Indexes 2 and 3 are Edit and Delete, by the order the items are added in
			// InitializeComponent.
			contextMenu1.MenuItems[2].Enabled = selected;
			contextMenu1.MenuItems[3].Enabled = selected;
		}

		private void listViewQualifications_ItemActivate(object sender, System.EventArgs e)
		{
			menuItemEdit_Click(sender, e);
		}

		private void listViewQualifications_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Each click flips the direction stored on that column's header, then re-sorts.
			clickedCol = (ColHeader)listViewQualifications.Columns[e.Column];
			column = e.Column;
			clickedCol.ascending = !clickedCol.ascending;

			SortList();
		}

		/// <summary>
		/// Rebuilds the rows in the order set by SortComparer for the remembered column and
		/// direction. itemCount is read before the list is cleared, so the re-add loop covers every
		/// wrapped row.
		/// </summary>
		private void SortList()
		{
			int itemCount = listViewQualifications.Items.Count;
			listViewQualifications.BeginUpdate();

			ArrayList sorted = new ArrayList(itemCount);
			for (int i = 0; i < itemCount; i++)
			{
				sorted.Add(new SortWrapper(listViewQualifications.Items[i], column));
			}

			sorted.Sort(0, sorted.Count, new SortWrapper.SortComparer(clickedCol.ascending));

			listViewQualifications.Items.Clear();
			for (int i = 0; i < itemCount; i++)
			{
				listViewQualifications.Items.Add(((SortWrapper)sorted[i]).sortItem);
			}

			listViewQualifications.EndUpdate();
		}

		/// <summary>
		/// While the input panel is enabled, the scroll bar's Maximum becomes the panel height plus
		/// 10. For example, a panel 80 high gives Maximum 90, so panelScroll can be moved up past
		/// the fields.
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
				// Moving panelScroll back to the top and zeroing the bar leaves the fields
				// unshifted once the input panel is disabled.
				panelScroll.Top = 0;
				vScrollBarForm.Value = 0;
				vScrollBarForm.Visible = false;
			}
		}

		private void vScrollBarForm_ValueChanged(object sender, System.EventArgs e)
		{
			// The panel is offset upward by the bar's value: a value of 40 puts its top at -40.
			panelScroll.Top = -1 * vScrollBarForm.Value;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formPPCDiver));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemMainNew = new System.Windows.Forms.MenuItem();
			this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelMain = new System.Windows.Forms.Panel();
			this.vScrollBarForm = new System.Windows.Forms.VScrollBar();
			this.panelScroll = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.listViewQualifications = new System.Windows.Forms.ListView();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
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
			this.labelTitle.Text = "Diver";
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
			this.panelScroll.Controls.Add(this.label1);
			this.panelScroll.Controls.Add(this.textBoxName);
			this.panelScroll.Controls.Add(this.label2);
			this.panelScroll.Controls.Add(this.textBoxPassword);
			this.panelScroll.Controls.Add(this.label3);
			this.panelScroll.Controls.Add(this.listViewQualifications);
			this.panelScroll.Location = new System.Drawing.Point(0, 0);
			this.panelScroll.Name = "panelScroll";
			this.panelScroll.Size = new System.Drawing.Size(221, 245);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(3, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 20);
			this.label1.Text = "Name";
			// 
			// textBoxName
			// 
			this.textBoxName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxName.Location = new System.Drawing.Point(73, 3);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(145, 19);
			this.textBoxName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(3, 27);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 20);
			this.label2.Text = "Password";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxPassword.Location = new System.Drawing.Point(73, 25);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(145, 19);
			this.textBoxPassword.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(3, 51);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(150, 20);
			this.label3.Text = "Qualifications";
			// 
			// listViewQualifications
			// 
			this.listViewQualifications.ContextMenu = this.contextMenu1;
			this.listViewQualifications.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewQualifications.FullRowSelect = true;
			this.listViewQualifications.Location = new System.Drawing.Point(3, 71);
			this.listViewQualifications.Name = "listViewQualifications";
			this.listViewQualifications.Size = new System.Drawing.Size(215, 170);
			this.listViewQualifications.TabIndex = 3;
			this.listViewQualifications.View = System.Windows.Forms.View.Details;
			this.listViewQualifications.ItemActivate += new System.EventHandler(this.listViewQualifications_ItemActivate);
			this.listViewQualifications.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewQualifications_ColumnClick);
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
			// formPPCDiver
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
			this.Name = "formPPCDiver";
			this.Text = "Diver";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.formPPCDiver_Closing);
			this.Load += new System.EventHandler(this.formPPCDiver_Load);
			this.panelMain.ResumeLayout(false);
			this.panelScroll.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
