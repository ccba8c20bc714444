/*
 * Lists a diver's operators in a two-column list view and edits one operator at a time in an
 * overlay panel on the same form. InitForm must be called before the form loads, because Load
 * reads pOperators and hides the parent form given there. New and Edit both set pOperator and
 * isNew, and then ShowOperator fills the panel. OK copies the fields back, saves, adds only
 * operators made by New, and reloads the list, which reapplies the last column sort. When the
 * on-screen input panel opens, a scroll bar appears that shifts the content up; Closing shows the
 * parent form again.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Form for listing and editing the dive operators of a diver.
	/// </summary>
	public class FormPPCOperators : System.Windows.Forms.Form
	{
		/// <summary>
		/// Collection shown in the list; it is set by InitForm, read on every reload, and changed
		/// by Add and DeleteOperator.
		/// </summary>
		PPCOperators		pOperators;
		PPCDiver			pDiver;
		/// <summary>
		/// Operator open in the panel: either a fresh instance from New or the very object stored
		/// in the selected item's Tag, so edits to it act on the listed operator itself.
		/// </summary>
		PPCOperator			pOperator;

		/// <summary>
		/// True while the panel holds an operator made by New; buttonOK adds it to pOperators only
		/// in that case.
		/// </summary>
		private bool isNew = false;

		/// <summary>
		/// Last clicked header and its index; -1 means no column has been clicked yet, so reloads
		/// keep collection order.
		/// </summary>
		private ColHeader clickedCol = null;
		private int column = -1;

		/// <summary>
		/// Parent form, hidden on Load and shown again on Closing.
		/// </summary>
		private System.Windows.Forms.Form	pForm;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemMainNew;
		private System.Windows.Forms.PictureBox pictureBoxPageLogo;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.VScrollBar vScrollBarForm;
		private System.Windows.Forms.Panel panelScroll;
		private System.Windows.Forms.ListView listViewOperators;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.Panel panelOperator;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxOperatorName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxEmailAddress;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxPhoneNumber;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxAddress;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

		public FormPPCOperators()
		{
			InitializeComponent();

			// 192 is twice the 96 the form was laid out at, so the larger logo and doubled column
			// widths are used (250 and 130 instead of 125 and 65).
			if (this.CurrentAutoScaleDimensions.Height == 192)
			{
				pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.operators_vga.gif");
				pictureBoxPageLogo.Bounds = new Rectangle(4, 4, 48, 40);
				listViewOperators.Columns.Add(new ColHeader("Operator", 250, HorizontalAlignment.Left, true));
				listViewOperators.Columns.Add(new ColHeader("Phone", 130, HorizontalAlignment.Left, true));
			}
			else
			{
				listViewOperators.Columns.Add(new ColHeader("Operator", 125, HorizontalAlignment.Left, true));
				listViewOperators.Columns.Add(new ColHeader("Phone", 65, HorizontalAlignment.Left, true));
			}
		}

		public void InitForm(PPCDiver aDiver, PPCOperators aOperators, System.Windows.Forms.Form aForm)
		{
			pForm		= aForm;
			pOperators	= aOperators;
			pDiver		= aDiver;
		}

		private void FormPPCOperators_Load(object sender, System.EventArgs e)
		{
			panelOperator.Visible = false;
			listViewOperators.Activation = System.Windows.Forms.ItemActivation.OneClick;

			LoadOperatorList();

			this.Visible = true;
			// pForm comes from InitForm; if InitForm was not called first, this line throws a
			// NullReferenceException.
			pForm.Hide();

			Cursor.Current = Cursors.Default;
		}

		private void FormPPCOperators_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			pForm.Show();
			this.Visible = false;
		}

		private void LoadOperatorList()
		{
			listViewOperators.Items.Clear();

			for (int i = 0; i < pOperators.Count; i++)
			{
				PPCOperator op = pOperators.getOperator(i);

				ListViewItem item = new ListViewItem(op.OperatorName);
				item.SubItems.Add(op.PhoneNumber);
				item.Tag = op;

				listViewOperators.Items.Add(item);
			}

			// Rebuilding the items loses any order, so the last chosen sort is applied again; both
			// checks skip this until a header has been clicked.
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

			// The operator is built with id -1 and the diver's ID, then given an id from the
			// static PPCOperators.getNextId before it is shown.
			pOperator = new PPCOperator(-1, pDiver.ID);
			pOperator.ProvideNewID(PPCOperators.getNextId());

			ShowOperator();
		}

		private void menuItemEdit_Click(object sender, System.EventArgs e)
		{
			// Edit needs a selection, and only the first selected row is used.
			if (listViewOperators.SelectedIndices.Count == 0)
				return;

			isNew = false;

			int index = listViewOperators.SelectedIndices[0];
			pOperator = (PPCOperator)listViewOperators.Items[index].Tag;

			ShowOperator();
		}

		private void ShowOperator()
		{
			textBoxOperatorName.Text = pOperator.OperatorName;
			textBoxEmailAddress.Text = pOperator.EmailAddress;
			textBoxPhoneNumber.Text = pOperator.PhoneNumber;
			textBoxAddress.Text = pOperator.Address;

			// While the panel is open, the context menu is removed and main-menu New is disabled,
			// so no second New or Edit can replace pOperator mid-edit; HideOperator restores both.
			listViewOperators.ContextMenu = null;
			mainMenu1.MenuItems[0].Enabled = false;
			panelOperator.Show();
		}

		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			DialogResult dialogResult = MessageBox.Show("Do you want to delete the operator?",
				"Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.None,
				MessageBoxDefaultButton.Button1);

			// The selection is checked after the dialog, so Yes with nothing selected deletes
			// nothing; the delete is done by the operator's ID.
			if ((dialogResult == DialogResult.Yes) && (listViewOperators.SelectedIndices.Count > 0))
			{
				int index = listViewOperators.SelectedIndices[0];
				PPCOperator op = (PPCOperator)listViewOperators.Items[index].Tag;

				pOperators.DeleteOperator(op.ID);

				LoadOperatorList();
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			pOperator.OperatorName = textBoxOperatorName.Text;
			pOperator.EmailAddress = textBoxEmailAddress.Text;
			pOperator.PhoneNumber = textBoxPhoneNumber.Text;
			pOperator.Address = textBoxAddress.Text;
			pOperator.LastUpdated = DateTime.Now;
			// Save runs for both cases; an edited operator needs no Add because it is already in
			// pOperators through the Tag reference.
			pOperator.Save();

			if (isNew)
			{
				pOperators.Add(pOperator);
			}

			LoadOperatorList();
			HideOperator();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			HideOperator();
		}

		private void HideOperator()
		{
			panelOperator.Hide();
			listViewOperators.ContextMenu = contextMenu1;
			mainMenu1.MenuItems[0].Enabled = true;
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			bool selected = listViewOperators.SelectedIndices.Count > 0;
			// Items 2 and 3 are Edit and Delete (item 1 is the separator); they are enabled only
			// when a row is selected.
			contextMenu1.MenuItems[2].Enabled = selected;
			contextMenu1.MenuItems[3].Enabled = selected;
		}

		private void listViewOperators_ItemActivate(object sender, System.EventArgs e)
		{
			// Load sets OneClick activation, so a single tap on a row opens it for editing.
			menuItemEdit_Click(sender, e);
		}

		private void listViewOperators_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			clickedCol = (ColHeader)listViewOperators.Columns[e.Column];
			column = e.Column;
			// Each header keeps its own direction flag, so clicking the same column again reverses
			// the order, and switching columns keeps that column's previous flag.
			clickedCol.ascending = !clickedCol.ascending;

			SortList();
		}

		/// <summary>
		/// Wraps each item with the chosen column index, sorts the wrappers with
		/// SortWrapper.SortComparer, then clears the list and re-adds the items in that order, all
		/// between BeginUpdate and EndUpdate.
		/// </summary>
		private void SortList()
		{
			int itemCount = listViewOperators.Items.Count;
			listViewOperators.BeginUpdate();

			ArrayList sorted = new ArrayList(itemCount);
			for (int i = 0; i < itemCount; i++)
			{
				sorted.Add(new SortWrapper(listViewOperators.Items[i], column));
			}

			sorted.Sort(0, sorted.Count, new SortWrapper.SortComparer(clickedCol.ascending));

			listViewOperators.Items.Clear();
			for (int i = 0; i < itemCount; i++)
			{
				listViewOperators.Items.Add(((SortWrapper)sorted[i]).sortItem);
			}

			listViewOperators.EndUpdate();
		}

		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
			if (inputPanel1.Enabled)
			{
				vScrollBarForm.Minimum = 0;
				// The scroll range equals the input panel height plus 10, so the content can move
				// up just far enough to uncover fields under the keyboard; when the panel closes,
				// both offsets return to 0.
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
			// Moves the content up by the scroll value in pixels; for example, a value of 30 puts
			// panelScroll's top at -30.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPPCOperators));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemMainNew = new System.Windows.Forms.MenuItem();
			this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelMain = new System.Windows.Forms.Panel();
			this.vScrollBarForm = new System.Windows.Forms.VScrollBar();
			this.panelScroll = new System.Windows.Forms.Panel();
			this.panelOperator = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxOperatorName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxEmailAddress = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxPhoneNumber = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxAddress = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.listViewOperators = new System.Windows.Forms.ListView();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.panelMain.SuspendLayout();
			this.panelScroll.SuspendLayout();
			this.panelOperator.SuspendLayout();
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
			this.labelTitle.Text = "Operators";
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
			this.panelScroll.Controls.Add(this.panelOperator);
			this.panelScroll.Controls.Add(this.listViewOperators);
			this.panelScroll.Location = new System.Drawing.Point(0, 0);
			this.panelScroll.Name = "panelScroll";
			this.panelScroll.Size = new System.Drawing.Size(221, 245);
			// 
			// panelOperator
			// 
			this.panelOperator.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
			this.panelOperator.Controls.Add(this.label1);
			this.panelOperator.Controls.Add(this.textBoxOperatorName);
			this.panelOperator.Controls.Add(this.label2);
			this.panelOperator.Controls.Add(this.textBoxEmailAddress);
			this.panelOperator.Controls.Add(this.label3);
			this.panelOperator.Controls.Add(this.textBoxPhoneNumber);
			this.panelOperator.Controls.Add(this.label4);
			this.panelOperator.Controls.Add(this.textBoxAddress);
			this.panelOperator.Controls.Add(this.buttonOK);
			this.panelOperator.Controls.Add(this.buttonCancel);
			this.panelOperator.Location = new System.Drawing.Point(12, 29);
			this.panelOperator.Name = "panelOperator";
			this.panelOperator.Size = new System.Drawing.Size(197, 146);
			this.panelOperator.Visible = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(3, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 20);
			this.label1.Text = "Operator";
			// 
			// textBoxOperatorName
			// 
			this.textBoxOperatorName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxOperatorName.Location = new System.Drawing.Point(73, 3);
			this.textBoxOperatorName.Name = "textBoxOperatorName";
			this.textBoxOperatorName.Size = new System.Drawing.Size(121, 19);
			this.textBoxOperatorName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(3, 27);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 20);
			this.label2.Text = "Email";
			// 
			// textBoxEmailAddress
			// 
			this.textBoxEmailAddress.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxEmailAddress.Location = new System.Drawing.Point(73, 25);
			this.textBoxEmailAddress.Name = "textBoxEmailAddress";
			this.textBoxEmailAddress.Size = new System.Drawing.Size(121, 19);
			this.textBoxEmailAddress.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(3, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 20);
			this.label3.Text = "Phone";
			// 
			// textBoxPhoneNumber
			// 
			this.textBoxPhoneNumber.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxPhoneNumber.Location = new System.Drawing.Point(73, 47);
			this.textBoxPhoneNumber.Name = "textBoxPhoneNumber";
			this.textBoxPhoneNumber.Size = new System.Drawing.Size(121, 19);
			this.textBoxPhoneNumber.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(3, 71);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(70, 20);
			this.label4.Text = "Address";
			// 
			// textBoxAddress
			// 
			this.textBoxAddress.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxAddress.Location = new System.Drawing.Point(73, 69);
			this.textBoxAddress.Name = "textBoxAddress";
			this.textBoxAddress.Multiline = true;
			this.textBoxAddress.Size = new System.Drawing.Size(121, 41);
			this.textBoxAddress.TabIndex = 4;
			// 
			// buttonOK
			// 
			this.buttonOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonOK.Location = new System.Drawing.Point(24, 119);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 20);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonCancel.Location = new System.Drawing.Point(102, 119);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 20);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// listViewOperators
			// 
			this.listViewOperators.ContextMenu = this.contextMenu1;
			this.listViewOperators.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewOperators.FullRowSelect = true;
			this.listViewOperators.Location = new System.Drawing.Point(3, 3);
			this.listViewOperators.Name = "listViewOperators";
			this.listViewOperators.Size = new System.Drawing.Size(215, 238);
			this.listViewOperators.TabIndex = 0;
			this.listViewOperators.View = System.Windows.Forms.View.Details;
			this.listViewOperators.ItemActivate += new System.EventHandler(this.listViewOperators_ItemActivate);
			this.listViewOperators.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewOperators_ColumnClick);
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
			// FormPPCOperators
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
			this.Name = "FormPPCOperators";
			this.Text = "Operators";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPPCOperators_Closing);
			this.Load += new System.EventHandler(this.FormPPCOperators_Load);
			this.panelMain.ResumeLayout(false);
			this.panelScroll.ResumeLayout(false);
			this.panelOperator.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
