/*
 * Shows summary figures for the current dive list and a table of how many dives fall in each depth
 * band, in the current diver's units. The constructor sizes the columns for the screen. The Load
 * handler fills the labels and the list through LoadStatistics and then hides the parent form, and
 * Closing shows the parent again. A header click records the column and flips its sort flag, and
 * SortList reorders the rows; LoadStatistics repeats that sort so a reload keeps the chosen order.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Form showing the totals of the dive log and how many dives went to each depth.
	/// </summary>
	public class FormPPCStatistics : System.Windows.Forms.Form
	{
		/// <summary>
		/// Header and index of the last clicked column. Both stay unset until the first header
		/// click, and LoadStatistics sorts only once both are set.
		/// </summary>
		private ColHeader clickedCol = null;
		private int column = -1;

		/// <summary>
		/// The form that opened this one. It is hidden while this form is shown and shown again
		/// when this form closes.
		/// </summary>
		private System.Windows.Forms.Form	pForm;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBoxPageLogo;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelTotalDives;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelTotalDiveTime;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelAvgDiveTime;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelMaxDiveTime;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labelMaxDepth;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label labelAvgDepth;
		private System.Windows.Forms.ListView listViewDepths;

		public FormPPCStatistics(System.Windows.Forms.Form aForm)
		{
			InitializeComponent();

			pForm = aForm;

			// A height of 192 is twice the 96 dpi the layout was designed for, so the large logo
			// is loaded and the logo bounds and column widths are doubled, e.g. 85 becomes 170.
			if (this.CurrentAutoScaleDimensions.Height == 192)
			{
				pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.divelogs_vga.gif");
				pictureBoxPageLogo.Bounds = new Rectangle(4, 4, 48, 40);
				listViewDepths.Columns.Add(new ColHeader("Depth", 170, HorizontalAlignment.Left, true));
				listViewDepths.Columns.Add(new ColHeader("Dives", 110, HorizontalAlignment.Left, true));
				listViewDepths.Columns.Add(new ColHeader("%", 100, HorizontalAlignment.Left, true));
			}
			else
			{
				listViewDepths.Columns.Add(new ColHeader("Depth", 85, HorizontalAlignment.Left, true));
				listViewDepths.Columns.Add(new ColHeader("Dives", 55, HorizontalAlignment.Left, true));
				listViewDepths.Columns.Add(new ColHeader("%", 50, HorizontalAlignment.Left, true));
			}
		}

		private void FormPPCStatistics_Load(object sender, System.EventArgs e)
		{
			LoadStatistics();

			this.Visible = true;
			pForm.Hide();

			Cursor.Current = Cursors.Default;
		}

		private void FormPPCStatistics_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			pForm.Show();
			this.Visible = false;
		}

		/// <summary>
		/// Splits a minute count into hours and the remaining minutes, e.g. 135 gives "2 hrs 15
		/// mins".
		/// </summary>
		private static string Minutes(int minutes)
		{
			return (minutes / 60).ToString() + " hrs " + (minutes % 60).ToString() + " mins";
		}

		private void LoadStatistics()
		{
			PPCDives dives = Program.DiveList;
			PPCDiver diver = (PPCDiver)Program.DiverList.getIdDiver(Program.DiverList.getCurrentDiver());
			// Any unit other than "imperial" is shown in metres.
			string unit = diver.Unit == "imperial" ? " ft" : " m";

			labelTotalDives.Text = dives.TotalDives.ToString();
			labelTotalDiveTime.Text = Minutes(dives.TotalDiveTime);
			labelAvgDiveTime.Text = dives.TotalDives > 0 ? Minutes(dives.AvgDiveTime) : "";
			labelMaxDiveTime.Text = dives.MaxDiveTime.ToString() + " mins";
			labelMaxDepth.Text = dives.MaxDepth.ToString("0.#") + unit;
			labelAvgDepth.Text = dives.Count > 0 ? dives.AvgDepth.ToString("0.#") + unit : "";

			// dives per depth band: 10 m or 30 ft
			int band = diver.Unit == "imperial" ? 30 : 10;
			// One slot per band up to the deepest dive, e.g. a max depth of 25 m with 10 m bands
			// gives 25/10+1 = 3 slots for 0-10, 10-20 and 20-30; a dive at 18 m is counted in slot
			// 1.
			int[] count = new int[(int)(dives.MaxDepth / band) + 1];
			for (int i = 0; i < dives.Count; i++)
			{
				count[(int)(dives.GetDiveDetail(i).DiverDepth(diver.Unit) / band)]++;
			}

			listViewDepths.Items.Clear();
			// The dives.Count check adds no rows for an empty log, which also keeps the percentage
			// below from dividing by zero.
			for (int i = 0; i < count.Length && dives.Count > 0; i++)
			{
				ListViewItem item = new ListViewItem((i * band).ToString() + "-" + ((i + 1) * band).ToString() + unit);
				item.SubItems.Add(count[i].ToString());
				// Integer percentage rounded down, e.g. 3 of 7 dives gives 300/7 = 42, so the
				// column can total less than 100.
				item.SubItems.Add((count[i] * 100 / dives.Count).ToString());
				listViewDepths.Items.Add(item);
			}

			if (clickedCol != null && column != -1)
			{
				SortList();
			}
		}

		private void listViewDepths_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			clickedCol = (ColHeader)listViewDepths.Columns[e.Column];
			column = e.Column;
			// The flag is flipped before sorting, so each further click on the same column
			// reverses the previous order.
			clickedCol.ascending = !clickedCol.ascending;

			SortList();
		}

		/// <summary>
		/// Wraps each item with the clicked column index, sorts the wrappers with a comparer built
		/// from the header's ascending flag, then re-adds the items in that order; BeginUpdate and
		/// EndUpdate hold off redrawing between the clear and the re-adds.
		/// </summary>
		private void SortList()
		{
			int itemCount = listViewDepths.Items.Count;
			listViewDepths.BeginUpdate();

			ArrayList sorted = new ArrayList(itemCount);
			for (int i = 0; i < itemCount; i++)
			{
				sorted.Add(new SortWrapperStatistics(listViewDepths.Items[i], column));
			}

			sorted.Sort(0, sorted.Count, new SortWrapperStatistics.SortComparerStatistics(clickedCol.ascending));

			listViewDepths.Items.Clear();
			for (int i = 0; i < itemCount; i++)
			{
				listViewDepths.Items.Add(((SortWrapperStatistics)sorted[i]).sortItem);
			}

			listViewDepths.EndUpdate();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPPCStatistics));
			this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelTotalDives = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelTotalDiveTime = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelAvgDiveTime = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.labelMaxDiveTime = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.labelMaxDepth = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.labelAvgDepth = new System.Windows.Forms.Label();
			this.listViewDepths = new System.Windows.Forms.ListView();
			this.SuspendLayout();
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
			this.labelTitle.Text = "Statistics";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.Text = "Total dives";
			// 
			// labelTotalDives
			// 
			this.labelTotalDives.Location = new System.Drawing.Point(110, 28);
			this.labelTotalDives.Name = "labelTotalDives";
			this.labelTotalDives.Size = new System.Drawing.Size(125, 16);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(5, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.Text = "Total dive time";
			// 
			// labelTotalDiveTime
			// 
			this.labelTotalDiveTime.Location = new System.Drawing.Point(110, 44);
			this.labelTotalDiveTime.Name = "labelTotalDiveTime";
			this.labelTotalDiveTime.Size = new System.Drawing.Size(125, 16);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(5, 60);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.Text = "Avg dive time";
			// 
			// labelAvgDiveTime
			// 
			this.labelAvgDiveTime.Location = new System.Drawing.Point(110, 60);
			this.labelAvgDiveTime.Name = "labelAvgDiveTime";
			this.labelAvgDiveTime.Size = new System.Drawing.Size(125, 16);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(5, 76);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.Text = "Longest dive";
			// 
			// labelMaxDiveTime
			// 
			this.labelMaxDiveTime.Location = new System.Drawing.Point(110, 76);
			this.labelMaxDiveTime.Name = "labelMaxDiveTime";
			this.labelMaxDiveTime.Size = new System.Drawing.Size(125, 16);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(5, 92);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 16);
			this.label5.Text = "Max depth";
			// 
			// labelMaxDepth
			// 
			this.labelMaxDepth.Location = new System.Drawing.Point(110, 92);
			this.labelMaxDepth.Name = "labelMaxDepth";
			this.labelMaxDepth.Size = new System.Drawing.Size(125, 16);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(5, 108);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 16);
			this.label6.Text = "Avg depth";
			// 
			// labelAvgDepth
			// 
			this.labelAvgDepth.Location = new System.Drawing.Point(110, 108);
			this.labelAvgDepth.Name = "labelAvgDepth";
			this.labelAvgDepth.Size = new System.Drawing.Size(125, 16);
			// 
			// listViewDepths
			// 
			this.listViewDepths.FullRowSelect = true;
			this.listViewDepths.Location = new System.Drawing.Point(3, 128);
			this.listViewDepths.Name = "listViewDepths";
			this.listViewDepths.Size = new System.Drawing.Size(234, 137);
			this.listViewDepths.TabIndex = 0;
			this.listViewDepths.View = System.Windows.Forms.View.Details;
			this.listViewDepths.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewDepths_ColumnClick);
			// 
			// FormPPCStatistics
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.pictureBoxPageLogo);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.labelTotalDives);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.labelTotalDiveTime);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelAvgDiveTime);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.labelMaxDiveTime);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.labelMaxDepth);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.labelAvgDepth);
			this.Controls.Add(this.listViewDepths);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.MinimizeBox = false;
			this.Name = "FormPPCStatistics";
			this.Text = "Statistics";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPPCStatistics_Closing);
			this.Load += new System.EventHandler(this.FormPPCStatistics_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
