/*
 * Shows a dive's GPS points in a sortable list and edits them in an overlay panel on the same
 * form. InitForm must run before the form loads, because loading hides the calling form and fills
 * the list from the dive. New and Edit both load the shared pCoordinate into the panel, and isNew
 * tells OK whether to append it to the dive's collection after saving. While the panel is open,
 * the context menu and the main New item are turned off, so the coordinate being edited cannot be
 * swapped out. A column click stores the header and index, so every later reload re-applies that
 * sort.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Form for listing and editing the GPS points of a dive.
	/// </summary>
	public class FormPPCGPS : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by InitForm; every list operation reads and writes the dive's GPS collection through
		/// this field.
		/// </summary>
		PPCDive				pDive;
		/// <summary>
		/// The coordinate currently in the edit panel, either a new one or the Tag of the selected
		/// row.
		/// </summary>
		PPCGPSCoordinate	pCoordinate;

		private bool isNew = false;

		/// <summary>
		/// Together with column, this remembers the last sorted header; both stay unset until the
		/// first column click, and LoadGPSList skips sorting until then.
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
		private System.Windows.Forms.ListView listViewGPS;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.Panel panelGPS;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxLatitude;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxLongitude;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxComment;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dateTimePickerTime;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

		public FormPPCGPS()
		{
			InitializeComponent();

			// A height of 192 is twice the designer's 96 DPI, so the logo and column widths are
			// doubled (for example 60 becomes 120). Otherwise the designer sizes are kept.
			if (this.CurrentAutoScaleDimensions.Height == 192)
			{
				pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.dive_vga.gif");
				pictureBoxPageLogo.Bounds = new Rectangle(4, 4, 48, 40);
				listViewGPS.Columns.Add(new ColHeader("Latitude", 120, HorizontalAlignment.Left, true));
				listViewGPS.Columns.Add(new ColHeader("Longitude", 120, HorizontalAlignment.Left, true));
				listViewGPS.Columns.Add(new ColHeader("Comment", 140, HorizontalAlignment.Left, true));
			}
			else
			{
				listViewGPS.Columns.Add(new ColHeader("Latitude", 60, HorizontalAlignment.Left, true));
				listViewGPS.Columns.Add(new ColHeader("Longitude", 60, HorizontalAlignment.Left, true));
				listViewGPS.Columns.Add(new ColHeader("Comment", 70, HorizontalAlignment.Left, true));
			}
		}

		/// <summary>
		/// This must be called before the form is shown, because the Load and Closing handlers
		/// dereference pForm and pDive.
		/// </summary>
		public void InitForm(System.Windows.Forms.Form aForm, PPCDive aDive)
		{
			pForm	= aForm;
			pDive	= aDive;
		}

		private void FormPPCGPS_Load(object sender, System.EventArgs e)
		{
			panelGPS.Visible = false;
			listViewGPS.Activation = System.Windows.Forms.ItemActivation.OneClick;

			LoadGPSList();

			this.Visible = true;
			// Hiding the caller makes this form take its place; the Closing handler shows the
			// caller again.
			pForm.Hide();

			Cursor.Current = Cursors.Default;
		}

		private void FormPPCGPS_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			pForm.Show();
			this.Visible = false;
		}

		/// <summary>
		/// Rebuilds every row from the dive's collection. The Tag keeps the coordinate object,
		/// which Edit and Delete read back without searching by text.
		/// </summary>
		private void LoadGPSList()
		{
			listViewGPS.Items.Clear();

			for (int i = 0; i < pDive.GPS().Count; i++)
			{
				PPCGPSCoordinate coordinate = pDive.GPS().getCoordinate(i);

				ListViewItem item = new ListViewItem(coordinate.Latitude);
				item.SubItems.Add(coordinate.Longitude);
				item.SubItems.Add(coordinate.Comment);
				item.Tag = coordinate;

				listViewGPS.Items.Add(item);
			}

			// Without this, a reload after OK or Delete would show rows in collection order and
			// drop the user's sort.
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

			// The constructor takes -1 as the ID, and ProvideNewID then replaces it with the next
			// ID from PPCGPS. The time defaults to now so the picker starts from the current
			// moment.
			pCoordinate = new PPCGPSCoordinate(-1, pDive.ID);
			pCoordinate.ProvideNewID(PPCGPS.getNextId());
			pCoordinate.GPSTime = DateTime.Now;

			ShowCoordinate();
		}

		/// <summary>
		/// Also reached by a one-click activation on a row. It does nothing when no row is
		/// selected.
		/// </summary>
		private void menuItemEdit_Click(object sender, System.EventArgs e)
		{
			if (listViewGPS.SelectedIndices.Count == 0)
				return;

			isNew = false;

			int index = listViewGPS.SelectedIndices[0];
			pCoordinate = (PPCGPSCoordinate)listViewGPS.Items[index].Tag;

			ShowCoordinate();
		}

		private void ShowCoordinate()
		{
			textBoxLatitude.Text = pCoordinate.Latitude;
			textBoxLongitude.Text = pCoordinate.Longitude;
			textBoxComment.Text = pCoordinate.Comment;
			dateTimePickerTime.Value = pCoordinate.GPSTime;

			// Removing the context menu and disabling the main New item stops a second New or Edit
			// from replacing pCoordinate while the panel is open.
			listViewGPS.ContextMenu = null;
			mainMenu1.MenuItems[0].Enabled = false;
			panelGPS.Show();
		}

		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			DialogResult dialogResult = MessageBox.Show("Do you want to delete the GPS point?",
				"Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.None,
				MessageBoxDefaultButton.Button1);

			// The selection is checked only after the user answers, so a Yes with nothing selected
			// deletes nothing.
			if ((dialogResult == DialogResult.Yes) && (listViewGPS.SelectedIndices.Count > 0))
			{
				int index = listViewGPS.SelectedIndices[0];
				PPCGPSCoordinate coordinate = (PPCGPSCoordinate)listViewGPS.Items[index].Tag;

				pDive.GPS().DeleteCoordinate(coordinate.ID);

				LoadGPSList();
			}
		}

		/// <summary>
		/// Fields are copied from the controls onto pCoordinate and it is saved before a new point
		/// is added. The list is then rebuilt so edited values show up.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			pCoordinate.Latitude = textBoxLatitude.Text;
			pCoordinate.Longitude = textBoxLongitude.Text;
			pCoordinate.Comment = textBoxComment.Text;
			pCoordinate.GPSTime = dateTimePickerTime.Value;
			pCoordinate.LastUpdated = DateTime.Now;
			pCoordinate.Save();

			if (isNew)
			{
				pDive.GPS().Add(pCoordinate);
			}

			LoadGPSList();
			HideCoordinate();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			HideCoordinate();
		}

		private void HideCoordinate()
		{
			panelGPS.Hide();
			listViewGPS.ContextMenu = contextMenu1;
			mainMenu1.MenuItems[0].Enabled = true;
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			bool selected = listViewGPS.SelectedIndices.Count > 0;
			// Indices 2 and 3 are Edit and Delete; index 1 is the separator. Both need a selected
			// row.
			contextMenu1.MenuItems[2].Enabled = selected;
			contextMenu1.MenuItems[3].Enabled = selected;
		}

		private void listViewGPS_ItemActivate(object sender, System.EventArgs e)
		{
			menuItemEdit_Click(sender, e);
		}

		private void listViewGPS_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			clickedCol = (ColHeader)listViewGPS.Columns[e.Column];
			column = e.Column;
			// Each header keeps its own direction flag, so clicking the same column again reverses
			// the order.
			clickedCol.ascending = !clickedCol.ascending;

			SortList();
		}

		/// <summary>
		/// Wraps each row with the sort column index, sorts the wrappers with the header's
		/// direction, then re-adds the rows in that order. It assumes clickedCol has been set.
		/// </summary>
		private void SortList()
		{
			int itemCount = listViewGPS.Items.Count;
			listViewGPS.BeginUpdate();

			ArrayList sorted = new ArrayList(itemCount);
			for (int i = 0; i < itemCount; i++)
			{
				sorted.Add(new SortWrapper(listViewGPS.Items[i], column));
			}

			sorted.Sort(0, sorted.Count, new SortWrapper.SortComparer(clickedCol.ascending));

			listViewGPS.Items.Clear();
			for (int i = 0; i < itemCount; i++)
			{
				listViewGPS.Items.Add(((SortWrapper)sorted[i]).sortItem);
			}

			listViewGPS.EndUpdate();
		}

		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
			if (inputPanel1.Enabled)
			{
				vScrollBarForm.Minimum = 0;
				// When the on-screen keyboard opens, the scroll range grows to cover its height
				// plus 10 pixels. For example, an 80-pixel keyboard gives a range of 0 to 90.
				vScrollBarForm.Maximum = inputPanel1.Bounds.Height + 10;
				vScrollBarForm.Value = 0;
				vScrollBarForm.Visible = true;
			}
			else
			{
				// When the keyboard closes, the content snaps back to the top and the scroll bar
				// is hidden.
				panelScroll.Top = 0;
				vScrollBarForm.Value = 0;
				vScrollBarForm.Visible = false;
			}
		}

		private void vScrollBarForm_ValueChanged(object sender, System.EventArgs e)
		{
			// A scroll value v moves the content up by v pixels; for example, 30 sets Top to -30.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPPCGPS));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemMainNew = new System.Windows.Forms.MenuItem();
			this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelMain = new System.Windows.Forms.Panel();
			this.vScrollBarForm = new System.Windows.Forms.VScrollBar();
			this.panelScroll = new System.Windows.Forms.Panel();
			this.panelGPS = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxLatitude = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxLongitude = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxComment = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.dateTimePickerTime = new System.Windows.Forms.DateTimePicker();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.listViewGPS = new System.Windows.Forms.ListView();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.panelMain.SuspendLayout();
			this.panelScroll.SuspendLayout();
			this.panelGPS.SuspendLayout();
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
			this.labelTitle.Text = "GPS";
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
			this.panelScroll.Controls.Add(this.panelGPS);
			this.panelScroll.Controls.Add(this.listViewGPS);
			this.panelScroll.Location = new System.Drawing.Point(0, 0);
			this.panelScroll.Name = "panelScroll";
			this.panelScroll.Size = new System.Drawing.Size(221, 245);
			// 
			// panelGPS
			// 
			this.panelGPS.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
			this.panelGPS.Controls.Add(this.label1);
			this.panelGPS.Controls.Add(this.textBoxLatitude);
			this.panelGPS.Controls.Add(this.label2);
			this.panelGPS.Controls.Add(this.textBoxLongitude);
			this.panelGPS.Controls.Add(this.label3);
			this.panelGPS.Controls.Add(this.textBoxComment);
			this.panelGPS.Controls.Add(this.label4);
			this.panelGPS.Controls.Add(this.dateTimePickerTime);
			this.panelGPS.Controls.Add(this.buttonOK);
			this.panelGPS.Controls.Add(this.buttonCancel);
			this.panelGPS.Location = new System.Drawing.Point(12, 29);
			this.panelGPS.Name = "panelGPS";
			this.panelGPS.Size = new System.Drawing.Size(197, 124);
			this.panelGPS.Visible = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(3, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 20);
			this.label1.Text = "Latitude";
			// 
			// textBoxLatitude
			// 
			this.textBoxLatitude.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxLatitude.Location = new System.Drawing.Point(73, 3);
			this.textBoxLatitude.Name = "textBoxLatitude";
			this.textBoxLatitude.Size = new System.Drawing.Size(121, 19);
			this.textBoxLatitude.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(3, 27);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 20);
			this.label2.Text = "Longitude";
			// 
			// textBoxLongitude
			// 
			this.textBoxLongitude.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxLongitude.Location = new System.Drawing.Point(73, 25);
			this.textBoxLongitude.Name = "textBoxLongitude";
			this.textBoxLongitude.Size = new System.Drawing.Size(121, 19);
			this.textBoxLongitude.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(3, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 20);
			this.label3.Text = "Comment";
			// 
			// textBoxComment
			// 
			this.textBoxComment.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxComment.Location = new System.Drawing.Point(73, 47);
			this.textBoxComment.Name = "textBoxComment";
			this.textBoxComment.Size = new System.Drawing.Size(121, 19);
			this.textBoxComment.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(3, 71);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(70, 20);
			this.label4.Text = "Time";
			// 
			// dateTimePickerTime
			// 
			this.dateTimePickerTime.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateTimePickerTime.Location = new System.Drawing.Point(73, 69);
			this.dateTimePickerTime.Name = "dateTimePickerTime";
			this.dateTimePickerTime.CustomFormat = "dd/MM/yy HH:mm";
			this.dateTimePickerTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerTime.Size = new System.Drawing.Size(121, 20);
			this.dateTimePickerTime.TabIndex = 4;
			// 
			// 
			// 
			// buttonOK
			// 
			this.buttonOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonOK.Location = new System.Drawing.Point(24, 97);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 20);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonCancel.Location = new System.Drawing.Point(102, 97);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 20);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// listViewGPS
			// 
			this.listViewGPS.ContextMenu = this.contextMenu1;
			this.listViewGPS.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewGPS.FullRowSelect = true;
			this.listViewGPS.Location = new System.Drawing.Point(3, 3);
			this.listViewGPS.Name = "listViewGPS";
			this.listViewGPS.Size = new System.Drawing.Size(215, 238);
			this.listViewGPS.TabIndex = 0;
			this.listViewGPS.View = System.Windows.Forms.View.Details;
			this.listViewGPS.ItemActivate += new System.EventHandler(this.listViewGPS_ItemActivate);
			this.listViewGPS.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewGPS_ColumnClick);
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
			// FormPPCGPS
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
			this.Name = "FormPPCGPS";
			this.Text = "GPS";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPPCGPS_Closing);
			this.Load += new System.EventHandler(this.FormPPCGPS_Load);
			this.panelMain.ResumeLayout(false);
			this.panelScroll.ResumeLayout(false);
			this.panelGPS.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
