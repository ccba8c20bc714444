/*
 * Shows the outcome of a sync in two tabs: a summary list with counts per record type, and a
 * details list with one row per synced record. The caller passes the parent form and the results
 * through InitForm before the form loads. Load fills both lists from those results and hides the
 * parent, and closing this form shows the parent again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class FormPPCSyncResults : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code
	    private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Panel panelScroll;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageSummary;
		private System.Windows.Forms.TabPage tabPageDetails;
		private System.Windows.Forms.ListView listViewSummary;
		private System.Windows.Forms.ColumnHeader columnHeaderType;
		private System.Windows.Forms.ColumnHeader columnHeaderSuccess;
		private System.Windows.Forms.ColumnHeader columnHeaderFailed;
		private System.Windows.Forms.ListView listViewDetails;
		private System.Windows.Forms.ColumnHeader columnHeaderDetailsTyp;
		private System.Windows.Forms.ColumnHeader columnHeaderDetailsID;
		private System.Windows.Forms.ColumnHeader columnHeaderDetailSuccess;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBoxPageLogo;

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		
		
		#endregion

		// Sorting columns for summary and details lists.
		private ColHeader clickedColSummary;
		private int columnSummary = -1;

		private ColHeader clickedColDetails;
		private int columnDetails = -1;

		// variables to access connecting form
		private SyncResults pResults;
		private Form pForm;

		// constructor from main menu
		public FormPPCSyncResults()
		{
			InitializeComponent();

			// resize the logo
			if (this.CurrentAutoScaleDimensions.Height == 192)
			{
				// A height of 192 is double the designed 96 dpi, so the larger logo image is used
				// and its bounds grow from 24x20 to 48x40 to match.
				this.pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.sync_vga.png");
				this.pictureBoxPageLogo.Bounds = new Rectangle(4,4, 48, 40);
			}
		}

		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPPCSyncResults));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.panelMain = new System.Windows.Forms.Panel();
			this.panelScroll = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageSummary = new System.Windows.Forms.TabPage();
			this.listViewSummary = new System.Windows.Forms.ListView();
			this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSuccess = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFailed = new System.Windows.Forms.ColumnHeader();
			this.tabPageDetails = new System.Windows.Forms.TabPage();
			this.listViewDetails = new System.Windows.Forms.ListView();
			this.columnHeaderDetailsTyp = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDetailsID = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDetailSuccess = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
			this.panelMain.SuspendLayout();
			this.panelScroll.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPageSummary.SuspendLayout();
			this.tabPageDetails.SuspendLayout();
			this.SuspendLayout();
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
			this.panelScroll.Controls.Add(this.tabControl1);
			this.panelScroll.Location = new System.Drawing.Point(0, 0);
			this.panelScroll.Name = "panelScroll";
			this.panelScroll.Size = new System.Drawing.Size(223, 244);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageSummary);
			this.tabControl1.Controls.Add(this.tabPageDetails);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(223, 244);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPageSummary
			// 
			this.tabPageSummary.Controls.Add(this.listViewSummary);
			this.tabPageSummary.Location = new System.Drawing.Point(0, 0);
			this.tabPageSummary.Name = "tabPageSummary";
			this.tabPageSummary.Size = new System.Drawing.Size(223, 221);
			this.tabPageSummary.Text = "Summary";
			// 
			// listViewSummary
			// 
			this.listViewSummary.Columns.Add(this.columnHeaderType);
			this.listViewSummary.Columns.Add(this.columnHeaderSuccess);
			this.listViewSummary.Columns.Add(this.columnHeaderFailed);
			this.listViewSummary.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewSummary.FullRowSelect = true;
			this.listViewSummary.Location = new System.Drawing.Point(3, 0);
			this.listViewSummary.Name = "listViewSummary";
			this.listViewSummary.Size = new System.Drawing.Size(217, 221);
			this.listViewSummary.TabIndex = 2;
			this.listViewSummary.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderType
			// 
			this.columnHeaderType.Text = "Type";
			this.columnHeaderType.Width = 89;
			// 
			// columnHeaderSuccess
			// 
			this.columnHeaderSuccess.Text = "Success";
			this.columnHeaderSuccess.Width = 60;
			// 
			// columnHeaderFailed
			// 
			this.columnHeaderFailed.Text = "Failed";
			this.columnHeaderFailed.Width = 50;
			// 
			// tabPageDetails
			// 
			this.tabPageDetails.Controls.Add(this.listViewDetails);
			this.tabPageDetails.Location = new System.Drawing.Point(0, 0);
			this.tabPageDetails.Name = "tabPageDetails";
			this.tabPageDetails.Size = new System.Drawing.Size(215, 218);
			this.tabPageDetails.Text = "Details";
			// 
			// listViewDetails
			// 
			this.listViewDetails.Columns.Add(this.columnHeaderDetailsTyp);
			this.listViewDetails.Columns.Add(this.columnHeaderDetailsID);
			this.listViewDetails.Columns.Add(this.columnHeaderDetailSuccess);
			this.listViewDetails.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewDetails.FullRowSelect = true;
			this.listViewDetails.Location = new System.Drawing.Point(2, 0);
			this.listViewDetails.Name = "listViewDetails";
			this.listViewDetails.Size = new System.Drawing.Size(218, 221);
			this.listViewDetails.TabIndex = 3;
			this.listViewDetails.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderDetailsTyp
			// 
			this.columnHeaderDetailsTyp.Text = "Type";
			this.columnHeaderDetailsTyp.Width = 87;
			// 
			// columnHeaderDetailsID
			// 
			this.columnHeaderDetailsID.Text = "ID";
			this.columnHeaderDetailsID.Width = 35;
			// 
			// columnHeaderDetailSuccess
			// 
			this.columnHeaderDetailSuccess.Text = "Success";
			this.columnHeaderDetailSuccess.Width = 75;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(152)), ((System.Byte)(210)));
			this.label1.Location = new System.Drawing.Point(26, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(93, 16);
			this.label1.Text = "Sync Results";
			// 
			// pictureBoxPageLogo
			// 
			this.pictureBoxPageLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPageLogo.Image")));
			this.pictureBoxPageLogo.Location = new System.Drawing.Point(2, 2);
			this.pictureBoxPageLogo.Name = "pictureBoxPageLogo";
			this.pictureBoxPageLogo.Size = new System.Drawing.Size(24, 20);
			// 
			// FormPPCSyncResults
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.pictureBoxPageLogo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panelMain);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormPPCSyncResults";
			this.Text = "Dive Assistant";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPPCSyncResults_Closing);
			this.Load += new System.EventHandler(this.FormPPCSyncResults_Load);
			this.panelMain.ResumeLayout(false);
			this.panelScroll.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPageSummary.ResumeLayout(false);
			this.tabPageDetails.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region Events

		/// <summary>
		/// InitForm must run before this handler, because both pResults and pForm are used here.
		/// </summary>
		private void FormPPCSyncResults_Load(object sender, System.EventArgs e)
		{
			// load the Summary tab
			SyncResult res;
			ListViewItem item;

			//list to use
			System.Collections.ArrayList list = pResults.Summary;

			//Clear ListView before filling
			listViewSummary.Items.Clear();
			foreach(SyncResultSummary res2 in list)
			{
				item = new ListViewItem(res2.Type);
				// Each cell pairs upload and download counts, so 3 successful uploads and 2
				// successful downloads show as 3/2; the next cell does the same for failures.
				item.SubItems.Add(res2.UploadSuccess + "/" + res2.DownloadSuccess);
				item.SubItems.Add(res2.UploadFail + "/" + res2.DownloadFail);
				listViewSummary.Items.Add(item);
			}

			// clear the details list
			listViewDetails.Items.Clear();
			if (pResults != null)
			{
				for (int i=0; i < pResults.Count; i++)
				{
					res = pResults[i];
					// Any direction other than exactly Upload is labelled Download.
					if (res.Direction == "Upload")
					{
						item = new ListViewItem(res.Type + "(Upload)");
					}
					else
					{
						item = new ListViewItem(res.Type + "(Download)");
					}
					item.SubItems.Add(res.ID.ToString());
					item.SubItems.Add(res.Success.ToString());
					listViewDetails.Items.Add(item);
				}
			}
			this.Visible = true;
			// close the connecting form
			pForm.Hide();
			
			// The cursor is reset to the default only after both lists are filled.
			Cursor.Current = Cursors.Default;
		}
		#endregion

		#region Functions
		/// <summary>
		/// Setup object to interact with the parent form.
		/// </summary>
		/// <param name="aForm">Parent form object.</param>
		/// <param name="aResults">Parent form synce results.</param>
		public void InitForm(Form aForm, SyncResults aResults)
		{
			pForm = aForm;
			pResults = aResults;
		}

		#endregion

		#region callback from syncdata
		private void FormPPCSyncResults_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Showing the parent here reverses the Hide done in Load.
			pForm.Show();
		}
		#endregion
	}
}
