/*
 * Shows one dive table on a Pocket PC form across four tabs: no-decompression, surface interval,
 * repetitive and decompression. Each tab has a C1FlexGrid filled from SQL CE queries run through
 * PPCTableConnection.RunQuery. Load fills the no-deco grid at once and adds or removes the Deco
 * page based on pTable.Deco. The other tabs load on their first selection, guarded by the loaded
 * flags. Every loader runs three queries: column headers, then row headers, then cells ordered by
 * rowPos, colPos. Each cell is placed at its stored coordinates and also kept as an item object in
 * an ArrayList.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Data.SqlServerCe;

using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

using C1.Win.C1FlexGrid;

using GeoFramework;
using GeoFramework.PocketPC;
using GeoFramework.Gps;
using GeoFramework.Gps.PocketPC;

using Selmerix.DiveTables.PocketPC;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Summary description for FormPPCDiveTables.
	/// </summary>
	public class FormPPCDiveTables : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panelWindow;
		private System.Windows.Forms.TabControl tabControlTables;
		private System.Windows.Forms.TabPage tabPageNoDeco;
		private System.Windows.Forms.TabPage tabPageSI;
		private System.Windows.Forms.TabPage tabPageRepetitive;
		private System.Windows.Forms.TabPage tabPageDeco;
		private System.Windows.Forms.ComboBox comboDepth;
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGridNoDeco;
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGridSI;
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGridRD;
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGridDeco;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelTableName;
		private System.Windows.Forms.PictureBox pictureBoxPageLogo;
		private System.Windows.Forms.Label labelTitle;
		#region Local Variables
		/// <summary>
		/// Rebuilt by loadNoDeco, holding one NoDeco per NoDeco_tab row in rowPos, colPos order.
		/// </summary>
		ArrayList noDecoArray;
		ArrayList SIArray;
		ArrayList RDArray;
		ArrayList DecoArray;
		/// <summary>
		/// Set only by LoadDeco and read by the depth combo handler when it builds its queries.
		/// </summary>
		int tableId;
		/// <summary>
		/// Each flag becomes true after that tab's first load, so selecting the tab again does not
		/// rerun its queries or add its grid styles a second time.
		/// </summary>
		bool loadedSI;
		bool loadedRepetitive;
		bool loadedDeco;
		/// <summary>
		/// Holds the fourth tab page so Load can remove it and later add it back while keeping the
		/// same page object.
		/// </summary>
		public TabPage decoTab;

		
		/// <summary>
		/// Form passed to the constructor; it is shown again when this form closes.
		/// </summary>
		Form pForm;
		#endregion
		#region Properties
		/// <summary>
		/// Table being displayed: its ID keys every query, its Name fills the header label, and its
		/// Deco flag decides whether the Deco page is present.
		/// </summary>
		private DiveTable pTable;
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Each grid starts with one fixed row and one fixed column, which the loaders grow. The
		/// Deco page also holds the depth label and combo, so its grid starts 29 pixels down and is
		/// 30 pixels shorter.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPPCDiveTables));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.panelWindow = new System.Windows.Forms.Panel();
			this.tabControlTables = new System.Windows.Forms.TabControl();
			this.tabPageNoDeco = new System.Windows.Forms.TabPage();
			this.c1FlexGridNoDeco = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.tabPageSI = new System.Windows.Forms.TabPage();
			this.c1FlexGridSI = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.tabPageRepetitive = new System.Windows.Forms.TabPage();
			this.c1FlexGridRD = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.tabPageDeco = new System.Windows.Forms.TabPage();
			this.c1FlexGridDeco = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.label1 = new System.Windows.Forms.Label();
			this.comboDepth = new System.Windows.Forms.ComboBox();
			this.labelTableName = new System.Windows.Forms.Label();
			this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelWindow.SuspendLayout();
			this.tabControlTables.SuspendLayout();
			this.tabPageNoDeco.SuspendLayout();
			this.tabPageSI.SuspendLayout();
			this.tabPageRepetitive.SuspendLayout();
			this.tabPageDeco.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelWindow
			// 
			this.panelWindow.AutoScroll = true;
			this.panelWindow.Controls.Add(this.tabControlTables);
			this.panelWindow.Location = new System.Drawing.Point(0, 30);
			this.panelWindow.Name = "panelWindow";
			this.panelWindow.Size = new System.Drawing.Size(220, 238);
			// 
			// tabControlTables
			// 
			this.tabControlTables.Controls.Add(this.tabPageNoDeco);
			this.tabControlTables.Controls.Add(this.tabPageSI);
			this.tabControlTables.Controls.Add(this.tabPageRepetitive);
			this.tabControlTables.Controls.Add(this.tabPageDeco);
			this.tabControlTables.Location = new System.Drawing.Point(0, 0);
			this.tabControlTables.Name = "tabControlTables";
			this.tabControlTables.SelectedIndex = 0;
			this.tabControlTables.Size = new System.Drawing.Size(220, 232);
			this.tabControlTables.TabIndex = 1;
			this.tabControlTables.SelectedIndexChanged += new System.EventHandler(this.tabControlTables_SelectedIndexChanged_1);
			// 
			// tabPageNoDeco
			// 
			this.tabPageNoDeco.Controls.Add(this.c1FlexGridNoDeco);
			this.tabPageNoDeco.Location = new System.Drawing.Point(0, 0);
			this.tabPageNoDeco.Name = "tabPageNoDeco";
			this.tabPageNoDeco.Size = new System.Drawing.Size(220, 209);
			this.tabPageNoDeco.Text = "No Deco";
			// 
			// c1FlexGridNoDeco
			// 
			this.c1FlexGridNoDeco.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.c1FlexGridNoDeco.BackColor = System.Drawing.Color.CornflowerBlue;
			this.c1FlexGridNoDeco.Cols.Count = 1;
			this.c1FlexGridNoDeco.ForeColor = System.Drawing.SystemColors.WindowText;
			this.c1FlexGridNoDeco.Location = new System.Drawing.Point(0, 0);
			this.c1FlexGridNoDeco.Name = "c1FlexGridNoDeco";
			this.c1FlexGridNoDeco.Rows.Count = 1;
			this.c1FlexGridNoDeco.Size = new System.Drawing.Size(220, 209);
			this.c1FlexGridNoDeco.StyleInfo = resources.GetString("c1FlexGridNoDeco.StyleInfo");
			this.c1FlexGridNoDeco.SupportInfo = "EQE0AVYBBAHzAKoBnwBNAEIBsACaALUAggApAScBbgAHAYwApwBDAZIAjwBlAHgA0AA9AIwAuQB7AP4A6ABqAHsAdQA=";
			this.c1FlexGridNoDeco.TabIndex = 0;
			// 
			// tabPageSI
			// 
			this.tabPageSI.Controls.Add(this.c1FlexGridSI);
			this.tabPageSI.Location = new System.Drawing.Point(0, 0);
			this.tabPageSI.Name = "tabPageSI";
			this.tabPageSI.Size = new System.Drawing.Size(212, 206);
			this.tabPageSI.Text = "SI";
			// 
			// c1FlexGridSI
			// 
			this.c1FlexGridSI.BackColor = System.Drawing.Color.CornflowerBlue;
			this.c1FlexGridSI.Cols.Count = 1;
			this.c1FlexGridSI.ForeColor = System.Drawing.SystemColors.WindowText;
			this.c1FlexGridSI.Location = new System.Drawing.Point(0, 0);
			this.c1FlexGridSI.Name = "c1FlexGridSI";
			this.c1FlexGridSI.Rows.Count = 1;
			this.c1FlexGridSI.Size = new System.Drawing.Size(220, 209);
			this.c1FlexGridSI.StyleInfo = resources.GetString("c1FlexGridSI.StyleInfo");
			this.c1FlexGridSI.SupportInfo = "GQGdAWMBUAFUAJsB0wDHANwABgEdAfgAdQB0ABkBOAEhARoB2QCZAGYAdgC9AGMAGAHMAKgA8wAwAAcB";
			this.c1FlexGridSI.TabIndex = 0;
			// 
			// tabPageRepetitive
			// 
			this.tabPageRepetitive.Controls.Add(this.c1FlexGridRD);
			this.tabPageRepetitive.Location = new System.Drawing.Point(0, 0);
			this.tabPageRepetitive.Name = "tabPageRepetitive";
			this.tabPageRepetitive.Size = new System.Drawing.Size(212, 206);
			this.tabPageRepetitive.Text = "Repetitive";
			// 
			// c1FlexGridRD
			// 
			this.c1FlexGridRD.BackColor = System.Drawing.Color.CornflowerBlue;
			this.c1FlexGridRD.Cols.Count = 1;
			this.c1FlexGridRD.ForeColor = System.Drawing.SystemColors.WindowText;
			this.c1FlexGridRD.Location = new System.Drawing.Point(0, 0);
			this.c1FlexGridRD.Name = "c1FlexGridRD";
			this.c1FlexGridRD.Rows.Count = 1;
			this.c1FlexGridRD.Size = new System.Drawing.Size(220, 209);
			this.c1FlexGridRD.StyleInfo = resources.GetString("c1FlexGridRD.StyleInfo");
			this.c1FlexGridRD.SupportInfo = "ZQBsAfsA8AA/ACIBOQHvAA8BhwCJAPgACAFwAWsAXQEbASoBzgC8AKgAhwCUAAgBqgB2ALMArABkAJEA";
			this.c1FlexGridRD.TabIndex = 0;
			// 
			// tabPageDeco
			// 
			this.tabPageDeco.Controls.Add(this.c1FlexGridDeco);
			this.tabPageDeco.Controls.Add(this.label1);
			this.tabPageDeco.Controls.Add(this.comboDepth);
			this.tabPageDeco.Location = new System.Drawing.Point(0, 0);
			this.tabPageDeco.Name = "tabPageDeco";
			this.tabPageDeco.Size = new System.Drawing.Size(212, 206);
			this.tabPageDeco.Text = "Deco";
			// 
			// c1FlexGridDeco
			// 
			this.c1FlexGridDeco.BackColor = System.Drawing.Color.CornflowerBlue;
			this.c1FlexGridDeco.Cols.Count = 1;
			this.c1FlexGridDeco.ForeColor = System.Drawing.SystemColors.WindowText;
			this.c1FlexGridDeco.Location = new System.Drawing.Point(0, 29);
			this.c1FlexGridDeco.Name = "c1FlexGridDeco";
			this.c1FlexGridDeco.Rows.Count = 1;
			this.c1FlexGridDeco.Size = new System.Drawing.Size(220, 179);
			this.c1FlexGridDeco.StyleInfo = resources.GetString("c1FlexGridDeco.StyleInfo");
			this.c1FlexGridDeco.SupportInfo = "QgAeAZkBaQF6AB0BtwBMAHMAFAG3AI8A0ABvAb8ARwERAT0BogA8AWYAaQDaAEsAawCZAJ0A4gB4AIIAowARAX0A";
			this.c1FlexGridDeco.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(104, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 14);
			this.label1.Text = "Depth";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// comboDepth
			// 
			this.comboDepth.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboDepth.Location = new System.Drawing.Point(150, 3);
			this.comboDepth.Name = "comboDepth";
			this.comboDepth.Size = new System.Drawing.Size(63, 20);
			this.comboDepth.TabIndex = 4;
			this.comboDepth.SelectedIndexChanged += new System.EventHandler(this.comboDepth_SelectedIndexChanged_1);
			// 
			// labelTableName
			// 
			this.labelTableName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.labelTableName.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(152)), ((System.Byte)(210)));
			this.labelTableName.Location = new System.Drawing.Point(88, 4);
			this.labelTableName.Name = "labelTableName";
			this.labelTableName.Size = new System.Drawing.Size(149, 18);
			this.labelTableName.Text = "[DIVE TABLE]";
			this.labelTableName.TextAlign = System.Drawing.ContentAlignment.TopRight;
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
			this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(152)), ((System.Byte)(210)));
			this.labelTitle.Location = new System.Drawing.Point(26, 4);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(66, 17);
			this.labelTitle.Text = "Dive Table";
			// 
			// FormPPCDiveTables
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.pictureBoxPageLogo);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.labelTableName);
			this.Controls.Add(this.panelWindow);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormPPCDiveTables";
			this.Text = "Dive Assistant";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPPCDiveTables_Closing);
			this.Load += new System.EventHandler(this.FormPPCDiveTables_Load);
			this.panelWindow.ResumeLayout(false);
			this.tabControlTables.ResumeLayout(false);
			this.tabPageNoDeco.ResumeLayout(false);
			this.tabPageSI.ResumeLayout(false);
			this.tabPageRepetitive.ResumeLayout(false);
			this.tabPageDeco.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// This is the pocketPC formdiveTable Class. 
		/// </summary>
		public FormPPCDiveTables(DiveTable aTable,Form aForm)
		{
			pForm = aForm;
			pTable = aTable;

			InitializeComponent();

			// At 192 DPI, which is double the designer's 96, the logo is replaced with a larger
			// image and its bounds doubled, from 24x20 at (2,2) to 48x40 at (4,4).
			if(this.CurrentAutoScaleDimensions.Height ==192)
			{
				this.pictureBoxPageLogo.Image =(System.Drawing.Image)Selmerix.DiveAssistant.PocketPC.Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.divetables_vga.gif");
				this.pictureBoxPageLogo.Bounds = new Rectangle(4, 4, 48, 40);
			}
			
			Cursor.Current=Cursors.Default;

			// All three lazily loaded tabs start unloaded; only the no-deco grid is filled during
			// Load.
			loadedSI = false;
			loadedRepetitive=false;
			loadedDeco=false;

		}

		#region Local Events
		
		private void FormPPCDiveTables_Load(object sender, System.EventArgs e)
		{


			// The wait cursor stays up while the no-deco queries block the UI thread.
			Cursor.Current=Cursors.WaitCursor;

			int pTableId =pTable.ID;
			// Names longer than 17 characters are cut to their first 17; a 20-character name loses
			// its last 3.
			if(pTable.Name.Length>17)
				this.labelTableName.Text = pTable.Name.Substring(0, 17);
			else
				this.labelTableName.Text = pTable.Name;

			// Index 3 is the Deco page, the fourth page added in InitializeComponent. It is
			// captured before any removal so it can be added back.
			decoTab = this.tabControlTables.TabPages[3];
			
			// These repaints draw the form before the blocking load starts; the same calls after
			// the load show the filled grid.
			this.Refresh();
			this.panelWindow.Refresh(); 
			this.c1FlexGridNoDeco.Refresh();
			
			loadNoDeco(pTableId);

			this.Refresh();
			this.panelWindow.Refresh(); 
			this.c1FlexGridNoDeco.Refresh();

			// The page is added only when three pages remain and removed only when four exist, so
			// there is never more than one Deco page.
			if(pTable.Deco)
			{
				if(this.tabControlTables.TabPages.Count == 3)
				{
					decoTab.Text ="Deco";
					this.tabControlTables.TabPages.Add(decoTab);
				}
			}
			else
			{
				if(this.tabControlTables.TabPages.Count == 4)
					this.tabControlTables.TabPages.RemoveAt(3);
			}

			// The first page's text, "No Deco", matches no branch in the tab handler, so selecting
			// it never starts a load.
			this.tabControlTables.SelectedIndex =0;
		
			Cursor.Current=Cursors.Default;

		}
		private void tabPageNoDeco_Click(object sender, System.EventArgs e)
		{
		}

		private void comboDepth_SelectedIndexChanged_1(object sender, System.EventArgs e)
		{
			// The combo text is parsed only to reject non-numeric input; the text itself, not
			// pDepthValue, goes into the queries.
			string pDepth=comboDepth.Text;
			
			pDepth=comboDepth.Text;

			double pDepthValue;
			if(!double.TryParse(pDepth, NumberStyles.Float, CultureInfo.CurrentCulture, out pDepthValue))
				return;
			
			try
			{
				// Grid column 0 holds the row captions, so each header read adds a column. With
				// three headers, Cols.Count ends at 4 and pColumnCounter at 4.
				string pSQL = "SELECT position, value FROM DecoColumn_tab WHERE tableId=" +tableId+" AND depth="+pDepth;
				SqlCeDataReader pDataReader = PPCTableConnection.RunQuery(pSQL);

				this.c1FlexGridDeco.Cols[0].Width=40;

				int pColumnCounter=1;
				while (pDataReader.Read())  
				{
					
					// Counts are set to the number read so far, so a depth with fewer headers
					// shrinks the grid. A depth with no headers leaves the previous depth's count.
					this.c1FlexGridDeco.Cols.Count = pColumnCounter+1 ;
					this.c1FlexGridDeco.Cols[pColumnCounter].Width=50;
					if (!pDataReader.IsDBNull(1))
					{
						this.c1FlexGridDeco.Cols[pColumnCounter].Caption = pDataReader.GetString(1);
					}
					
					pColumnCounter += 1;

				}

				// The rg value of each row goes into the last column, pColumnCounter-1. With three
				// headers, that is column 3, which is given the Data style.
				pSQL = "SELECT position, value, rg FROM decoRow_tab WHERE tableId=" +tableId+" AND depth="+pDepth;
				pDataReader = PPCTableConnection.RunQuery(pSQL);

				int pRowCounter=1;
				while (pDataReader.Read())  
				{
					this.c1FlexGridDeco.Rows.Count = pRowCounter+1;

					if (!pDataReader.IsDBNull(1))
					{
						this.c1FlexGridDeco.Rows[pRowCounter].Caption = pDataReader.GetString(1);
					}

					if (!pDataReader.IsDBNull(2))
					{
						this.c1FlexGridDeco[pRowCounter,pColumnCounter-1]=pDataReader.GetString(2);
						this.c1FlexGridDeco.SetCellStyle(pRowCounter,pColumnCounter-1,
							this.c1FlexGridDeco.Styles["Data"]);
					}
					pRowCounter += 1;

				}

				// rowPos and colPos are used directly as grid indexes, so they rely on the two
				// header queries above having created that many rows and columns.
				pSQL = "SELECT rowPos, colPos, time, stop, stopTime FROM deco_tab WHERE  tableId=" +tableId+" AND depth="+pDepth+" ORDER BY rowPos, colPos";
				pDataReader = PPCTableConnection.RunQuery(pSQL);

				DecoItem pDecoItem;
				
				// Replaced on each depth change, so it holds only the selected depth's items, with
				// every number stored as a string.
				DecoArray = new ArrayList();


				while (pDataReader.Read())  
				{
					int pRPos=pDataReader.GetInt32(0);
					
					int pCPos=pDataReader.GetInt32(1);
					int pRTime=pDataReader.GetInt32(2);
					int pStop=pDataReader.GetInt32(3);
					int pStopTime=pDataReader.GetInt32(4);

					this.c1FlexGridDeco[pRPos,pCPos]=pRTime.ToString();

					this.c1FlexGridDeco.SetCellStyle(pRPos,pCPos,
						this.c1FlexGridDeco.Styles["Data"]);

					pDecoItem = new DecoItem();
					pDecoItem.Row=pRPos.ToString();
					pDecoItem.Column=pCPos.ToString();
					pDecoItem.Time=pRTime.ToString();
					pDecoItem.StopDepth=pStop.ToString();
					pDecoItem.StopTime=pStopTime.ToString();

					DecoArray.Add(pDecoItem);

				}
				
			}
			catch (System.Exception ex)
			{
				Log.WriteLog("formPPCDiveTables", "comboDepth_SelectedIndexChanged", ex.ToString());
				System.Console.WriteLine("Error: {0}",ex.ToString());
			}



		}
		private void loadNoDeco(int tableId)
		{
			try
			{
				// All three styles are added to this grid's style collection; only Data is applied
				// to cells in this method.
				CellStyle style = this.c1FlexGridNoDeco.Styles.Add("Limit");
				style.BackColor = Color.Black;
				style.ForeColor = Color.White;

				CellStyle styleStop = this.c1FlexGridNoDeco.Styles.Add("Stop");
				styleStop.BackColor = Color.LightGray;
				styleStop.ForeColor = Color.Black;

				CellStyle styleData = this.c1FlexGridNoDeco.Styles.Add("Data");
				styleData.BackColor = Color.White;
				styleData.ForeColor = Color.Black;


				// Column headers are ordered by position. The header column is 30 pixels wide and
				// each data column 40.
				string pSQL = "SELECT position, value FROM noDecoColumn_tab WHERE tableId=" +tableId+ " ORDER BY position";
				SqlCeDataReader pDataReader = PPCTableConnection.RunQuery(pSQL);

				this.c1FlexGridNoDeco.Cols[0].Width=30;

				int pColumnCounter=1;
				while (pDataReader.Read())  
				{
					
					this.c1FlexGridNoDeco.Cols.Count = pColumnCounter+1 ;
					this.c1FlexGridNoDeco.Cols[pColumnCounter].Width=40;
					if (!pDataReader.IsDBNull(1))
					{
						this.c1FlexGridNoDeco.Cols[pColumnCounter].Caption = pDataReader["value"].ToString();
					}
					
					pColumnCounter += 1;

				}

				// The row query has no ORDER BY, so row captions appear in whatever order the
				// reader returns.
				pSQL = "SELECT position, value FROM noDecoRow_tab WHERE tableId=" +tableId;
				pDataReader = PPCTableConnection.RunQuery(pSQL);


				int pRowCounter=1;
				while (pDataReader.Read())  
				{
					this.c1FlexGridNoDeco.Rows.Count = pRowCounter+1;

					if (!pDataReader.IsDBNull(1))
					{
						this.c1FlexGridNoDeco.Rows[pRowCounter].Caption = pDataReader.GetString(1);
					}

					pRowCounter += 1;

				}


				// Fields are read by name and converted with Convert, so the column types need not
				// match exactly. The limit column is bracketed in the SQL.
				pSQL = "SELECT rowPos, colPos, depth, pressure_group, time, [limit], safetyStop, none FROM NoDeco_tab WHERE tableId=" +tableId +" ORDER BY rowPos, colPos" ;
				pDataReader = PPCTableConnection.RunQuery(pSQL);
				
				NoDeco pNoDeco;
				
				noDecoArray = new ArrayList();

				while (pDataReader.Read())  
				{
					int pRPos=Convert.ToInt32(pDataReader["rowPos"]);
					int pCPos=Convert.ToInt32(pDataReader["colPos"]);

					double pDepth=Convert.ToDouble(pDataReader["depth"]);
					string pPGroup=Convert.ToString(pDataReader["pressure_group"]);
					string pRTime=Convert.ToString(pDataReader["time"]);
					bool pLimit=Convert.ToBoolean(pDataReader["limit"]);
					bool pSafetyStop=Convert.ToBoolean(pDataReader["safetystop"]);
					bool pNone=Convert.ToBoolean(pDataReader["none"]);

					// Only the time text is shown. Pressure group, limit, safety stop and none are
					// kept only in the NoDeco object, and every filled cell gets the Data style.
					this.c1FlexGridNoDeco[pRPos,pCPos]=pRTime.ToString();

					this.c1FlexGridNoDeco.SetCellStyle(pRPos,pCPos,
						styleData);

					pNoDeco = new NoDeco(pRPos,pCPos,pDepth,pPGroup,pRTime,pLimit,pSafetyStop,pNone);

					noDecoArray.Add(pNoDeco);

				}
				
			}
			catch (System.Exception ex)
			{
				Log.WriteLog("formPPCDiveTables", "loadNoDeco", ex.ToString());
				System.Console.WriteLine("Error: {0}",ex.ToString());
			}
		}
		private void loadSI(int tableId)
		{
			try
			{
				CellStyle styleData = this.c1FlexGridSI.Styles.Add("Data");
				styleData.BackColor = Color.White;
				styleData.ForeColor = Color.Black;

				// The header and row queries have no ORDER BY. Data columns are 65 pixels wide to
				// fit hour:minute text.
				string pSQL = "SELECT position, value FROM SIColumn_tab WHERE tableId=" +tableId;
				SqlCeDataReader pDataReader = PPCTableConnection.RunQuery(pSQL);

				this.c1FlexGridSI.Cols[0].Width=30;

				int pColumnCounter=1;
				while (pDataReader.Read())  
				{
					
					this.c1FlexGridSI.Cols.Count = pColumnCounter+1 ;
					this.c1FlexGridSI.Cols[pColumnCounter].Width=65;
					if (!pDataReader.IsDBNull(1))
					{
						this.c1FlexGridSI.Cols[pColumnCounter].Caption = pDataReader.GetString(1);
					}
					
					pColumnCounter += 1;

				}

				pSQL = "SELECT position, value FROM SIRow_tab WHERE tableId=" +tableId;
				pDataReader = PPCTableConnection.RunQuery(pSQL);


				int pRowCounter=1;
				while (pDataReader.Read())  
				{
					this.c1FlexGridSI.Rows.Count = pRowCounter+1;

					if (!pDataReader.IsDBNull(1))
					{
						this.c1FlexGridSI.Rows[pRowCounter].Caption = pDataReader.GetString(1);
					}

					pRowCounter += 1;

				}

				pSQL = "SELECT rowPos, colPos, start_pg, end_pg, s_time_hrs, s_time_mins, e_time_hrs, e_time_mins FROM SI_tab WHERE tableId=" +tableId +" ORDER BY rowPos, colPos" ;
				pDataReader = PPCTableConnection.RunQuery(pSQL);

				SurfaceIntervalItem pSI;
				
				SIArray = new ArrayList();

				while (pDataReader.Read())  
				{
					int pRPos=pDataReader.GetInt32(0);
					int pCPos=pDataReader.GetInt32(1);
					string pSPG=pDataReader.GetString(2);
					string pEPG=pDataReader.GetString(3);
					// s_time_hrs and s_time_mins go into pEHrs and pEMins, which build the cell
					// text; e_time_hrs and e_time_mins go into pSHrs and pSMins.
					int pEHrs=pDataReader.GetInt32(4);
					int pEMins=pDataReader.GetInt32(5);
					int pSHrs=pDataReader.GetInt32(6);
					int pSMins=pDataReader.GetInt32(7);

					// The constructor takes minutes before hours for both time pairs.
					pSI = new SurfaceIntervalItem(pRPos, pCPos, pSPG, pEPG,pEMins, pEHrs, pSMins, pSHrs);

					SIArray.Add(pSI);
					
					string pMin;
					// Minutes are padded to two digits: 1 hour 5 minutes shows "1:05", and 1 hour
					// 12 minutes shows "1:12". Hours are not padded.
					if(pEMins<10)  // add the "0" in minutes is less then 10.
					{
						pMin=pEHrs+":0"+pEMins;
					}
					else
					{
						pMin=pEHrs+":"+pEMins;
					}

					this.c1FlexGridSI[pRPos, pCPos] = pMin.ToString();

					this.c1FlexGridSI.SetCellStyle(pRPos, pCPos, styleData);

				}

				
			}
			catch (System.Exception ex)
			{
				Log.WriteLog("formPPCDiveTables", "loadSI", ex.ToString());
				System.Console.WriteLine("Error: {0}",ex.ToString());
			}

		}

		void loadRD(int tableId)
		{
			try
			{
				CellStyle style = this.c1FlexGridRD.Styles.Add("Limit");
				style.BackColor = Color.Black;
				style.ForeColor = Color.White;

				CellStyle styleData = this.c1FlexGridRD.Styles.Add("Data");
				styleData.BackColor = Color.White;
				styleData.ForeColor = Color.Black;

				string pSQL = "SELECT position, value FROM RDColumn_tab WHERE tableId=" +tableId;
				SqlCeDataReader pDataReader = PPCTableConnection.RunQuery(pSQL);

				// The header column is 35 pixels wide and each data column 50.
				this.c1FlexGridRD.Cols[0].Width=35;

				int pColumnCounter=1;
				while (pDataReader.Read())  
				{
					
					this.c1FlexGridRD.Cols.Count = pColumnCounter+1 ;
					this.c1FlexGridRD.Cols[pColumnCounter].Width=50;
					if (!pDataReader.IsDBNull(1))
					{
						this.c1FlexGridRD.Cols[pColumnCounter].Caption = pDataReader.GetString(1);
					}
					
					pColumnCounter += 1;

				}

				pSQL = "SELECT position, value FROM RDRow_tab WHERE tableId=" +tableId;
				pDataReader = PPCTableConnection.RunQuery(pSQL);


				int pRowCounter=1;
				while (pDataReader.Read())  
				{
					this.c1FlexGridRD.Rows.Count = pRowCounter+1;

					if (!pDataReader.IsDBNull(1))
					{
						this.c1FlexGridRD.Rows[pRowCounter].Caption = pDataReader.GetString(1);
					}

					pRowCounter += 1;

				}


				// Each cell holds an integer time, written to the grid as text.
				pSQL = "SELECT rowPos, colPos, time FROM RD_tab WHERE tableId=" +tableId +" ORDER BY rowPos, colPos" ;
				pDataReader = PPCTableConnection.RunQuery(pSQL);
				RepetitiveDiveItem pDive;
				
				this.RDArray = new ArrayList();

				while (pDataReader.Read())  
				{
					int pRPos=pDataReader.GetInt32(0);
					int pCPos=pDataReader.GetInt32(1);
					int pRTime=pDataReader.GetInt32(2);

					this.c1FlexGridRD[pRPos,pCPos]=pRTime.ToString();

					this.c1FlexGridRD.SetCellStyle(pRPos,pCPos, styleData);

					// Row and Column are stored as ints, and Time as a string.
					pDive = new RepetitiveDiveItem();
					pDive.Row = pRPos;
					pDive.Column = pCPos;
					pDive.Time = pRTime.ToString();

					this.RDArray.Add(pDive);

				}
			}
			catch (System.Exception ex)
			{
				Log.WriteLog("formPPCDiveTables", "loadRD", ex.ToString());
				System.Console.WriteLine("Error: {0}",ex.ToString());
			}
		}
		private void LoadDeco(int tableId)
		{
			// Must be stored before SelectedIndex is set below, because that setting raises the
			// combo handler, and the handler's queries read this field.
			this.tableId=tableId;

			// Load depths:
			CellStyle style = this.c1FlexGridDeco.Styles.Add("Limit");
			style.BackColor = Color.Black;
			style.ForeColor = Color.White;

			CellStyle styleData = this.c1FlexGridDeco.Styles.Add("Data");
			styleData.BackColor = Color.White;
			styleData.ForeColor = Color.Black;

			// Depths are ordered ascending, so index 0 selects the shallowest depth.
			string pSQL = "SELECT depth FROM decoDepth_tab WHERE tableId=" +tableId+" ORDER BY depth";
			SqlCeDataReader pDataReader = PPCTableConnection.RunQuery(pSQL);

			this.comboDepth.Items.Clear();

			while (pDataReader.Read())  
			{
				// Raw depth values are added as items; the combo handler reads the displayed text
				// and parses it again.
				this.comboDepth.Items.Add(pDataReader["depth"]);
			}

			pDataReader.Close();

			// With no depths for this table, nothing is selected and the Deco grid stays at its
			// initial single cell.
			if(this.comboDepth.Items.Count>0)
			{
				this.comboDepth.SelectedIndex=0;
			}

		}

		#endregion


		#region c1FlexGrid Events

		/// <summary>
		/// Any cell outside the fixed row and column that has text is drawn with the Data style.
		/// </summary>
		private void c1FlexGridNoDeco_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
		{
				if(e.Row != 0 && e.Col != 0 && e.Text != "")
				{
					e.Style = c1FlexGridNoDeco.Styles["Data"];
				}
		}

		private void c1FlexGridSI_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
		{
				if(e.Row != 0 && e.Col != 0 && e.Text != "")
				{
					e.Style = c1FlexGridSI.Styles["Data"];
				}
		}

		private void c1FlexGridRD_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
		{
				if(e.Row != 0 && e.Col != 0 && e.Text != "")
				{
					e.Style = c1FlexGridRD.Styles["Data"];
				}
		}

		/// <summary>
		/// Same rule as the other grids, but a failure while choosing the style is only written to
		/// the console.
		/// </summary>
		private void c1FlexGridDeco_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
		{
			try
			{
					if(e.Row != 0 && e.Col != 0 && e.Text != "")
					{
						e.Style = c1FlexGridDeco.Styles["Data"];
					}
			}
			catch (System.Exception ex)
			{
				System.Console.WriteLine("Error: {0}",ex.ToString());
			}
			
		}
		#endregion

		private void tabControlTables_SelectedIndexChanged_1(object sender, System.EventArgs e)
		{
			// Pages are matched by their text, not by index, so the handler works whether or not
			// the Deco page has been removed.
			if(this.tabControlTables.TabPages[this.tabControlTables.SelectedIndex].Text =="SI" && !loadedSI)
			{
				Cursor.Current=Cursors.WaitCursor;
				this.Refresh();
				this.panelWindow.Refresh(); 
				this.c1FlexGridSI.Refresh();

				// loadSI catches its own exceptions, so the flag is set even when loading fails,
				// and the tab is not loaded again.
				loadSI(pTable.ID);
				loadedSI =true;

				this.Refresh();
				this.panelWindow.Refresh(); 
				this.c1FlexGridSI.Refresh();
				Cursor.Current=Cursors.Default;
			}
			else if(this.tabControlTables.TabPages[this.tabControlTables.SelectedIndex].Text =="Repetitive" && !loadedRepetitive)
			{
				Cursor.Current=Cursors.WaitCursor;
				this.Refresh();
				this.panelWindow.Refresh(); 
				this.c1FlexGridRD.Refresh();

				loadRD(pTable.ID);
				loadedRepetitive =true;

				this.Refresh();
				this.panelWindow.Refresh(); 
				this.c1FlexGridRD.Refresh();
				Cursor.Current=Cursors.Default;
			}
			else if(this.tabControlTables.TabPages[this.tabControlTables.SelectedIndex].Text =="Deco" && !loadedDeco)
			{

				Cursor.Current=Cursors.WaitCursor;
				this.Refresh();
				this.panelWindow.Refresh(); 
				this.c1FlexGridDeco.Refresh();

				// LoadDeco fills the depth combo; selecting its first entry then fills the grid
				// through the combo handler.
				LoadDeco(pTable.ID);
				loadedDeco =true;

				this.Refresh();
				this.panelWindow.Refresh(); 
				this.c1FlexGridDeco.Refresh();
				Cursor.Current=Cursors.Default;
			}
		}

		private void FormPPCDiveTables_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The parent form is shown again; the close is never cancelled.
			pForm.Show();
		}
	}               
}
