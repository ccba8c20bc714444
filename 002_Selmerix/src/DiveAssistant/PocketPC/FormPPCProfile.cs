/*
 * Shows a dive's profile as a list of time/depth points plus a depth-over-time chart, and edits
 * one point at a time in an overlay panel. InitForm parses the dive's DiveProfile string into
 * pProfile. Each OK rebuilds pProfile in ascending time order and then redraws the list and chart
 * from it. On Closing, unless the form is locked, pProfile is written back to DiveProfile in the
 * same format and the parent form is shown again. Locked must be set before Load, which uses it to
 * remove the context menu and disable New.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Form for the profile of a dive: its time/depth points, kept in the dive's DiveProfile
	/// as "time,depth|time,depth|..."; read-only when the dive is locked.
	/// </summary>
	public class FormPPCProfile : System.Windows.Forms.Form
	{
		PPCDive				pDive;
		/// <summary>
		/// Working copy of the points: built in InitForm, replaced by a time-sorted copy on each
		/// OK, and turned back into a string on Closing.
		/// </summary>
		PPCDiveProfile		pProfile;
		PPCProfilePoint		pPoint;

		/// <summary>
		/// True while the panel holds a point made by New; the fields then start blank, and OK adds
		/// the point.
		/// </summary>
		private bool isNew = false;
		/// <summary>
		/// Set only through the write-only Locked property; Load and menuItemEdit_Click read it.
		/// </summary>
		private bool m_Locked = false;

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
		private System.Windows.Forms.ListView listViewProfile;
		private C1.Win.C1Chart.C1Chart chartProfile;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.Panel panelPoint;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxTime;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxDepth;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

		public FormPPCProfile()
		{
			InitializeComponent();

			// 192 is twice the 96 the form was laid out at, so the larger logo and 190-wide
			// columns are used instead of 95.
			if (this.CurrentAutoScaleDimensions.Height == 192)
			{
				pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.dive_vga.gif");
				pictureBoxPageLogo.Bounds = new Rectangle(4, 4, 48, 40);
				listViewProfile.Columns.Add(new ColHeader("Time (min)", 190, HorizontalAlignment.Left, true));
				listViewProfile.Columns.Add(new ColHeader("Depth", 190, HorizontalAlignment.Left, true));
			}
			else
			{
				listViewProfile.Columns.Add(new ColHeader("Time (min)", 95, HorizontalAlignment.Left, true));
				listViewProfile.Columns.Add(new ColHeader("Depth", 95, HorizontalAlignment.Left, true));
			}
		}

		public bool Locked
		{
			set { m_Locked = value; }
		}

		public void InitForm(System.Windows.Forms.Form aForm, PPCDive aDive)
		{
			pForm	= aForm;
			pDive	= aDive;

			pProfile = new PPCDiveProfile();
			string profile = pDive.DiveProfile;
			// A null or empty profile leaves pProfile empty, so the list and chart start blank.
			if (profile == null || profile == "")
				return;

			// For example, "0,0|5,18.5|30,18.5" gives the points (0, 0), (5, 18.5) and (30, 18.5).
			// Depth is read in the invariant culture, so '.' is always the decimal mark. Every
			// segment must be "int,number", or a Parse call or values[1] throws.
			string[] points = profile.Split('|');
			for (int i = 0; i < points.Length; i++)
			{
				string[] values = points[i].Split(',');
				pProfile.Add(new PPCProfilePoint(int.Parse(values[0]), double.Parse(values[1], CultureInfo.InvariantCulture)));
			}
		}

		private void FormPPCProfile_Load(object sender, System.EventArgs e)
		{
			panelPoint.Visible = false;
			listViewProfile.Activation = System.Windows.Forms.ItemActivation.OneClick;

			LoadPointList();

			// A locked form has no context menu and no New; taps can still activate rows, which
			// menuItemEdit_Click guards against.
			listViewProfile.ContextMenu = m_Locked ? null : contextMenu1;
			mainMenu1.MenuItems[0].Enabled = !m_Locked;

			this.Visible = true;
			pForm.Hide();

			Cursor.Current = Cursors.Default;
		}

		private void FormPPCProfile_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!m_Locked)
			{
				// The string is rebuilt on every unlocked close, even with no changes; for
				// example, points (0, 0) and (5, 18.5) give "0,0|5,18.5". Depth is written in the
				// invariant culture so InitForm can read it back.
				string profile = "";
				for (int i = 0; i < pProfile.Count; i++)
				{
					PPCProfilePoint point = pProfile.getProfilePoint(i);
					if (i > 0)
						profile += "|";
					profile += point.Time + "," + point.Depth.ToString(CultureInfo.InvariantCulture);
				}
				pDive.DiveProfile = profile;
			}
			pForm.Show();
			this.Visible = false;
		}

		private void LoadPointList()
		{
			listViewProfile.Items.Clear();

			// The arrays follow pProfile order, which buttonOK keeps in ascending time, so the
			// chart line runs left to right even when the list is sorted by another column.
			double[] times = new double[pProfile.Count];
			double[] depths = new double[pProfile.Count];
			for (int i = 0; i < pProfile.Count; i++)
			{
				PPCProfilePoint point = pProfile.getProfilePoint(i);
				times[i] = point.Time;
				depths[i] = point.Depth;

				ListViewItem item = new ListViewItem(point.Time.ToString());
				item.SubItems.Add(point.Depth.ToString());
				item.Tag = point;

				listViewProfile.Items.Add(item);
			}

			// the profile drawn as depth over time
			C1.Win.C1Chart.ChartDataSeries series = chartProfile.ChartGroups[0].ChartData.SeriesList[0];
			series.X.CopyDataIn(times);
			series.Y.CopyDataIn(depths);

			// Only the list rows are re-sorted; the chart keeps pProfile order.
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

			// ShowPoint blanks the fields for a new point instead of showing this instance's
			// values.
			pPoint = new PPCProfilePoint();

			ShowPoint();
		}

		private void menuItemEdit_Click(object sender, System.EventArgs e)
		{
			// This check matters because ItemActivate still fires on a locked form and routes
			// here.
			if (m_Locked || listViewProfile.SelectedIndices.Count == 0)
				return;

			isNew = false;

			int index = listViewProfile.SelectedIndices[0];
			pPoint = (PPCProfilePoint)listViewProfile.Items[index].Tag;

			ShowPoint();
		}

		private void ShowPoint()
		{
			textBoxTime.Text = isNew ? "" : pPoint.Time.ToString();
			textBoxDepth.Text = isNew ? "" : pPoint.Depth.ToString();

			listViewProfile.ContextMenu = null;
			mainMenu1.MenuItems[0].Enabled = false;
			panelPoint.Show();
		}

		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			DialogResult dialogResult = MessageBox.Show("Do you want to delete the point?",
				"Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.None,
				MessageBoxDefaultButton.Button1);

			// The selection is checked after the dialog, so Yes with nothing selected removes
			// nothing.
			if ((dialogResult == DialogResult.Yes) && (listViewProfile.SelectedIndices.Count > 0))
			{
				int index = listViewProfile.SelectedIndices[0];
				PPCProfilePoint point = (PPCProfilePoint)listViewProfile.Items[index].Tag;

				// The Tag holds the same object as pProfile, so this removes that point; the
				// reload then refreshes the list and chart.
				pProfile.Remove(point);

				LoadPointList();
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			int time;
			double depth;
			try
			{
				// Time must be a whole number (for example, "5.5" is rejected), and depth is
				// parsed in the current culture. On failure a message is shown, the panel stays
				// open, and pPoint is unchanged.
				time = int.Parse(textBoxTime.Text);
				depth = double.Parse(textBoxDepth.Text);
			}
			catch
			{
				MessageBox.Show("Please enter the time in minutes and the depth as numbers.");
				return;
			}
			// For an edited point this changes the object already in pProfile, so only new points
			// need Add.
			pPoint.Time = time;
			pPoint.Depth = depth;

			if (isNew)
			{
				pProfile.Add(pPoint);
			}

			// keep the points in time order
			PPCDiveProfile sorted = new PPCDiveProfile();
			// Selection sort: each pass finds the earliest time still in pProfile and moves it to
			// sorted. Because of the strict <, equal times keep their current order. For example,
			// times 10, 0, 5 become 0, 5, 10.
			while (pProfile.Count > 0)
			{
				PPCProfilePoint first = pProfile.getProfilePoint(0);
				for (int i = 1; i < pProfile.Count; i++)
				{
					if (pProfile.getProfilePoint(i).Time < first.Time)
						first = pProfile.getProfilePoint(i);
				}
				pProfile.Remove(first);
				sorted.Add(first);
			}
			pProfile = sorted;

			LoadPointList();
			HidePoint();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			HidePoint();
		}

		private void HidePoint()
		{
			panelPoint.Hide();
			// The panel opens only on an unlocked form, so turning the menus back on here matches
			// the state Load set up.
			listViewProfile.ContextMenu = contextMenu1;
			mainMenu1.MenuItems[0].Enabled = true;
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			bool selected = listViewProfile.SelectedIndices.Count > 0;
			// Items 2 and 3 are Edit and Delete; item 1 is the separator.
			contextMenu1.MenuItems[2].Enabled = selected;
			contextMenu1.MenuItems[3].Enabled = selected;
		}

		private void listViewProfile_ItemActivate(object sender, System.EventArgs e)
		{
			menuItemEdit_Click(sender, e);
		}

		private void listViewProfile_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			clickedCol = (ColHeader)listViewProfile.Columns[e.Column];
			column = e.Column;
			// Each header keeps its own direction flag, so clicking the same column again reverses
			// the order.
			clickedCol.ascending = !clickedCol.ascending;

			SortList();
		}

		/// <summary>
		/// Re-orders only the list items by the clicked column, using SortWrapper.SortComparer
		/// between BeginUpdate and EndUpdate.
		/// </summary>
		private void SortList()
		{
			int itemCount = listViewProfile.Items.Count;
			listViewProfile.BeginUpdate();

			ArrayList sorted = new ArrayList(itemCount);
			for (int i = 0; i < itemCount; i++)
			{
				sorted.Add(new SortWrapper(listViewProfile.Items[i], column));
			}

			sorted.Sort(0, sorted.Count, new SortWrapper.SortComparer(clickedCol.ascending));

			listViewProfile.Items.Clear();
			for (int i = 0; i < itemCount; i++)
			{
				listViewProfile.Items.Add(((SortWrapper)sorted[i]).sortItem);
			}

			listViewProfile.EndUpdate();
		}

		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
			if (inputPanel1.Enabled)
			{
				vScrollBarForm.Minimum = 0;
				// The scroll range equals the input panel height plus 10; when the panel closes,
				// the content and the scroll value both return to 0.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPPCProfile));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemMainNew = new System.Windows.Forms.MenuItem();
			this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelMain = new System.Windows.Forms.Panel();
			this.vScrollBarForm = new System.Windows.Forms.VScrollBar();
			this.panelScroll = new System.Windows.Forms.Panel();
			this.panelPoint = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxTime = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxDepth = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.listViewProfile = new System.Windows.Forms.ListView();
			this.chartProfile = new C1.Win.C1Chart.C1Chart();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.panelMain.SuspendLayout();
			this.panelScroll.SuspendLayout();
			this.panelPoint.SuspendLayout();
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
			this.labelTitle.Text = "Profile";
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
			this.panelScroll.Controls.Add(this.panelPoint);
			this.panelScroll.Controls.Add(this.listViewProfile);
			this.panelScroll.Controls.Add(this.chartProfile);
			this.panelScroll.Location = new System.Drawing.Point(0, 0);
			this.panelScroll.Name = "panelScroll";
			this.panelScroll.Size = new System.Drawing.Size(221, 245);
			// 
			// panelPoint
			// 
			this.panelPoint.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
			this.panelPoint.Controls.Add(this.label1);
			this.panelPoint.Controls.Add(this.textBoxTime);
			this.panelPoint.Controls.Add(this.label2);
			this.panelPoint.Controls.Add(this.textBoxDepth);
			this.panelPoint.Controls.Add(this.buttonOK);
			this.panelPoint.Controls.Add(this.buttonCancel);
			this.panelPoint.Location = new System.Drawing.Point(12, 29);
			this.panelPoint.Name = "panelPoint";
			this.panelPoint.Size = new System.Drawing.Size(197, 80);
			this.panelPoint.Visible = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(3, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 20);
			this.label1.Text = "Time (min)";
			// 
			// textBoxTime
			// 
			this.textBoxTime.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxTime.Location = new System.Drawing.Point(73, 3);
			this.textBoxTime.Name = "textBoxTime";
			this.textBoxTime.Size = new System.Drawing.Size(121, 19);
			this.textBoxTime.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(3, 27);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 20);
			this.label2.Text = "Depth";
			// 
			// textBoxDepth
			// 
			this.textBoxDepth.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxDepth.Location = new System.Drawing.Point(73, 25);
			this.textBoxDepth.Name = "textBoxDepth";
			this.textBoxDepth.Size = new System.Drawing.Size(121, 19);
			this.textBoxDepth.TabIndex = 2;
			// 
			// buttonOK
			// 
			this.buttonOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonOK.Location = new System.Drawing.Point(24, 53);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 20);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonCancel.Location = new System.Drawing.Point(102, 53);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 20);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// listViewProfile
			// 
			this.listViewProfile.ContextMenu = this.contextMenu1;
			this.listViewProfile.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewProfile.FullRowSelect = true;
			this.listViewProfile.Location = new System.Drawing.Point(3, 3);
			this.listViewProfile.Name = "listViewProfile";
			this.listViewProfile.Size = new System.Drawing.Size(215, 110);
			this.listViewProfile.TabIndex = 0;
			this.listViewProfile.View = System.Windows.Forms.View.Details;
			this.listViewProfile.ItemActivate += new System.EventHandler(this.listViewProfile_ItemActivate);
			this.listViewProfile.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewProfile_ColumnClick);
			// 
			// chartProfile
			// 
			this.chartProfile.ChartGroups[0].ChartType = C1.Win.C1Chart.Chart2DTypeEnum.XYPlot;
			this.chartProfile.ChartGroups[0].ChartData.SeriesList.AddNewSeries();
			this.chartProfile.ChartArea.Axes["X"].Text = "Time (min)";
			this.chartProfile.ChartArea.Axes["Y"].Reversed = true;
			this.chartProfile.Location = new System.Drawing.Point(3, 116);
			this.chartProfile.Name = "chartProfile";
			this.chartProfile.Size = new System.Drawing.Size(215, 125);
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
			// FormPPCProfile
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
			this.Name = "FormPPCProfile";
			this.Text = "Profile";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPPCProfile_Closing);
			this.Load += new System.EventHandler(this.FormPPCProfile_Load);
			this.panelMain.ResumeLayout(false);
			this.panelScroll.ResumeLayout(false);
			this.panelPoint.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
