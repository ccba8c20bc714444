/*
 * Plans a dive against the current diver's table. On load it gets the diver, the table id and the
 * previous dive, fills the inputs from the dive given to InitForm, and hides the calling form
 * until this one closes. The surface interval boxes are refilled from the previous dive whenever
 * the date or time in changes after the form is shown. Calculate reads every input into a Plan,
 * finds the group in from the previous group out and the interval, then the residual nitrogen,
 * group out and maximum time. InitForm must run before the form is shown, because Load uses both
 * of its values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Dive planner: from the surface interval, depth and bottom time it finds the pressure groups
	/// in the diver's table, and hands the plan to the dive form.
	/// </summary>
	public class FormPPCDivePlan : System.Windows.Forms.Form
	{
		/// <summary>
		/// Dive being planned, set by InitForm; it supplies the starting values and is the key for
		/// finding the previous dive.
		/// </summary>
		PPCDive				pDive;
		/// <summary>
		/// Null when there is no earlier dive; the interval boxes then stay blank and no group in
		/// is looked up.
		/// </summary>
		PPCDive				prevDive;
		PPCDiver			pDiver;

		/// <summary>
		/// -1 when the lookup finds no table; Calculate then leaves every result at N/A.
		/// </summary>
		private int tableId;

		/// <summary>
		/// Caller form, hidden while this one is open; Use Plan casts it to FormPPCDive.
		/// </summary>
		private System.Windows.Forms.Form	pForm;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemUsePlan;
		private System.Windows.Forms.PictureBox pictureBoxPageLogo;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dateTimePickerDiveDate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxTimeInHours;
		private System.Windows.Forms.TextBox textBoxTimeInMinutes;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxSIDays;
		private System.Windows.Forms.TextBox textBoxSIHours;
		private System.Windows.Forms.TextBox textBoxSIMinutes;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxDepth;
		private System.Windows.Forms.Label labelUnit;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxDiveTime;
		private System.Windows.Forms.Button buttonCalculate;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label labelPGIn;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label labelRNT;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label labelPGOut;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label labelMaxTime;

		public FormPPCDivePlan()
		{
			InitializeComponent();

			// Design scale is 96, so 192 means double resolution: the 24x20 logo at (2,2) is
			// swapped for a larger image at 48x40, (4,4).
			if (this.CurrentAutoScaleDimensions.Height == 192)
			{
				pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.divetables_vga.gif");
				pictureBoxPageLogo.Bounds = new Rectangle(4, 4, 48, 40);
			}
		}

		public void InitForm(System.Windows.Forms.Form aForm, PPCDive aDive)
		{
			pForm	= aForm;
			pDive	= aDive;
		}

		private void FormPPCDivePlan_Load(object sender, System.EventArgs e)
		{
			pDiver = (PPCDiver)Program.DiverList.getIdDiver(Program.DiverList.getCurrentDiver());
			tableId = Program.Tables.getTableId(pDiver.DefaultTable, pDiver.Unit);
			prevDive = Program.DiveList.PreviousDive(pDive);

			labelUnit.Text = pDiver.Unit == "imperial" ? "ft" : "m";
			// Dates in or before 1900 are not copied, so the picker keeps its own value.
			if (pDive.DiveDate.Year > 1900)
				dateTimePickerDiveDate.Value = pDive.DiveDate;
			textBoxTimeInHours.Text = pDive.TimeInHours;
			textBoxTimeInMinutes.Text = pDive.TimeInMinutes;
			textBoxDepth.Text = pDive.Depth;
			// Bottom time starts empty and must be typed, otherwise Calculate fails on it.
			textBoxDiveTime.Text = "";
			// The field changes above fire the change handlers, which do nothing while the form is
			// hidden, so the interval is filled once here.
			ShowSI();

			this.Visible = true;
			// This form is made visible before the caller is hidden.
			pForm.Hide();

			Cursor.Current = Cursors.Default;
		}

		private void FormPPCDivePlan_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Also runs when Use Plan closes the form.
			pForm.Show();
			this.Visible = false;
		}

		// The surface interval since the previous dive, from the planned date and time in
		private void ShowSI()
		{
			textBoxSIDays.Text = "";
			textBoxSIHours.Text = "";
			textBoxSIMinutes.Text = "";
			// Boxes left empty read as 0 in Calculate.
			if (prevDive == null)
				return;

			// Temporary dive holding only the planned date and time in, for CalcSI to compare with
			// the previous dive.
			PPCDive planned = new PPCDive();
			planned.DiveDate = dateTimePickerDiveDate.Value;
			planned.TimeInHours = textBoxTimeInHours.Text;
			planned.TimeInMinutes = textBoxTimeInMinutes.Text;

			SurfaceInterval si = Program.DiveList.CalcSI(prevDive, planned);
			textBoxSIDays.Text = si.Days.ToString();
			textBoxSIHours.Text = si.Hours.ToString();
			textBoxSIMinutes.Text = si.Minutes.ToString();
		}

		private static int ReadInt(TextBox textBox)
		{
			// Empty reads as 0; other non-numeric text throws and is caught by Calculate.
			if (textBox.Text == "")
				return 0;
			return int.Parse(textBox.Text);
		}

		// Fills the pressure groups; false if depth or time cannot be read
		private bool Calculate(Plan plan)
		{
			try
			{
				plan.DiveDate = dateTimePickerDiveDate.Value;
				plan.TimeInHours = ReadInt(textBoxTimeInHours);
				plan.TimeInMinutes = ReadInt(textBoxTimeInMinutes);
				plan.SIdays = ReadInt(textBoxSIDays);
				plan.SIhours = ReadInt(textBoxSIHours);
				plan.SIminutes = ReadInt(textBoxSIMinutes);
				// Unlike the other fields these use Parse directly, so an empty depth or bottom
				// time fails; bad time in or interval text also ends in the same message.
				plan.Depth = double.Parse(textBoxDepth.Text);
				plan.DiveTime = int.Parse(textBoxDiveTime.Text);
			}
			catch
			{
				MessageBox.Show("Please enter the depth and the bottom time as numbers.");
				return false;
			}

			// Results are reset first so values from an earlier calculation never remain; with no
			// table the plan is still accepted, with empty groups.
			plan.PGIn = "";
			plan.PGOut = "";
			labelPGIn.Text = "N/A";
			labelRNT.Text = "N/A";
			labelPGOut.Text = "N/A";
			labelMaxTime.Text = "N/A";
			if (tableId == -1)
				return true;

			SurfaceInterval si = new SurfaceInterval();
			si.Days = plan.SIdays;
			si.Hours = plan.SIhours;
			si.Minutes = plan.SIminutes;
			if (prevDive != null)
				plan.PGIn = PPCDive.FindSIPG(tableId, prevDive.PressureGroupOut, si);

			int rnt = 0;
			if (plan.PGIn != "")
				rnt = PPCDive.calcResidualNitrogen(tableId, plan.Depth, plan.PGIn);
			// Residual time is added to bottom time: 30 minutes with an RNT of 12 looks up the
			// group for 42 minutes at this depth.
			plan.PGOut = PPCDive.findPG(tableId, plan.DiveTime + rnt, plan.Depth);

			labelPGIn.Text = plan.PGIn;
			labelRNT.Text = rnt.ToString();
			labelPGOut.Text = plan.PGOut;
			// PGIn may be empty here when there is no previous dive.
			labelMaxTime.Text = PPCDive.CalcMaxTime(tableId, plan.Depth, plan.PGIn).ToString();
			return true;
		}

		private void buttonCalculate_Click(object sender, System.EventArgs e)
		{
			// Result ignored; the button only shows values.
			Calculate(new Plan());
		}

		private void menuItemUsePlan_Click(object sender, System.EventArgs e)
		{
			Plan plan = new Plan();
			// On unreadable input the form stays open and the caller gets nothing.
			if (!Calculate(plan))
				return;

			((FormPPCDive)pForm).LoadDivePlan(plan);
			this.Close();
		}

		private void textBoxTimeIn_TextChanged(object sender, System.EventArgs e)
		{
			// Skipped while Load fills the fields before the form is visible.
			if (this.Visible)
				ShowSI();
		}

		private void dateTimePickerDiveDate_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.Visible)
				ShowSI();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPPCDivePlan));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemUsePlan = new System.Windows.Forms.MenuItem();
			this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.dateTimePickerDiveDate = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxTimeInHours = new System.Windows.Forms.TextBox();
			this.textBoxTimeInMinutes = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxSIDays = new System.Windows.Forms.TextBox();
			this.textBoxSIHours = new System.Windows.Forms.TextBox();
			this.textBoxSIMinutes = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxDepth = new System.Windows.Forms.TextBox();
			this.labelUnit = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxDiveTime = new System.Windows.Forms.TextBox();
			this.buttonCalculate = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.labelPGIn = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.labelRNT = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.labelPGOut = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.labelMaxTime = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItemUsePlan);
			// 
			// menuItemUsePlan
			// 
			this.menuItemUsePlan.Text = "Use Plan";
			this.menuItemUsePlan.Click += new System.EventHandler(this.menuItemUsePlan_Click);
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
			this.labelTitle.Text = "Dive Plan";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.Text = "Date";
			// 
			// dateTimePickerDiveDate
			// 
			this.dateTimePickerDiveDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerDiveDate.Location = new System.Drawing.Point(90, 28);
			this.dateTimePickerDiveDate.Name = "dateTimePickerDiveDate";
			this.dateTimePickerDiveDate.Size = new System.Drawing.Size(110, 20);
			this.dateTimePickerDiveDate.TabIndex = 1;
			this.dateTimePickerDiveDate.ValueChanged += new System.EventHandler(this.dateTimePickerDiveDate_ValueChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(5, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 20);
			this.label2.Text = "Time in (h:m)";
			// 
			// textBoxTimeInHours
			// 
			this.textBoxTimeInHours.Location = new System.Drawing.Point(90, 52);
			this.textBoxTimeInHours.Name = "textBoxTimeInHours";
			this.textBoxTimeInHours.Size = new System.Drawing.Size(30, 19);
			this.textBoxTimeInHours.TabIndex = 2;
			this.textBoxTimeInHours.TextChanged += new System.EventHandler(this.textBoxTimeIn_TextChanged);
			// 
			// textBoxTimeInMinutes
			// 
			this.textBoxTimeInMinutes.Location = new System.Drawing.Point(124, 52);
			this.textBoxTimeInMinutes.Name = "textBoxTimeInMinutes";
			this.textBoxTimeInMinutes.Size = new System.Drawing.Size(30, 19);
			this.textBoxTimeInMinutes.TabIndex = 3;
			this.textBoxTimeInMinutes.TextChanged += new System.EventHandler(this.textBoxTimeIn_TextChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(5, 78);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 20);
			this.label3.Text = "SI (d h m)";
			// 
			// textBoxSIDays
			// 
			this.textBoxSIDays.Location = new System.Drawing.Point(90, 76);
			this.textBoxSIDays.Name = "textBoxSIDays";
			this.textBoxSIDays.Size = new System.Drawing.Size(30, 19);
			this.textBoxSIDays.TabIndex = 4;
			// 
			// textBoxSIHours
			// 
			this.textBoxSIHours.Location = new System.Drawing.Point(124, 76);
			this.textBoxSIHours.Name = "textBoxSIHours";
			this.textBoxSIHours.Size = new System.Drawing.Size(30, 19);
			this.textBoxSIHours.TabIndex = 5;
			// 
			// textBoxSIMinutes
			// 
			this.textBoxSIMinutes.Location = new System.Drawing.Point(158, 76);
			this.textBoxSIMinutes.Name = "textBoxSIMinutes";
			this.textBoxSIMinutes.Size = new System.Drawing.Size(30, 19);
			this.textBoxSIMinutes.TabIndex = 6;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(5, 102);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 20);
			this.label4.Text = "Depth";
			// 
			// textBoxDepth
			// 
			this.textBoxDepth.Location = new System.Drawing.Point(90, 100);
			this.textBoxDepth.Name = "textBoxDepth";
			this.textBoxDepth.Size = new System.Drawing.Size(64, 19);
			this.textBoxDepth.TabIndex = 7;
			// 
			// labelUnit
			// 
			this.labelUnit.Location = new System.Drawing.Point(158, 102);
			this.labelUnit.Name = "labelUnit";
			this.labelUnit.Size = new System.Drawing.Size(30, 20);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(5, 126);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 20);
			this.label5.Text = "Bottom time";
			// 
			// textBoxDiveTime
			// 
			this.textBoxDiveTime.Location = new System.Drawing.Point(90, 124);
			this.textBoxDiveTime.Name = "textBoxDiveTime";
			this.textBoxDiveTime.Size = new System.Drawing.Size(64, 19);
			this.textBoxDiveTime.TabIndex = 8;
			// 
			// buttonCalculate
			// 
			this.buttonCalculate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonCalculate.Location = new System.Drawing.Point(90, 150);
			this.buttonCalculate.Name = "buttonCalculate";
			this.buttonCalculate.Size = new System.Drawing.Size(80, 20);
			this.buttonCalculate.TabIndex = 9;
			this.buttonCalculate.Text = "Calculate";
			this.buttonCalculate.Click += new System.EventHandler(this.buttonCalculate_Click);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(5, 180);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 20);
			this.label6.Text = "PG in";
			// 
			// labelPGIn
			// 
			this.labelPGIn.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelPGIn.Location = new System.Drawing.Point(90, 180);
			this.labelPGIn.Name = "labelPGIn";
			this.labelPGIn.Size = new System.Drawing.Size(100, 20);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(5, 200);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 20);
			this.label7.Text = "RNT (min)";
			// 
			// labelRNT
			// 
			this.labelRNT.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelRNT.Location = new System.Drawing.Point(90, 200);
			this.labelRNT.Name = "labelRNT";
			this.labelRNT.Size = new System.Drawing.Size(100, 20);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(5, 220);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 20);
			this.label8.Text = "PG out";
			// 
			// labelPGOut
			// 
			this.labelPGOut.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelPGOut.Location = new System.Drawing.Point(90, 220);
			this.labelPGOut.Name = "labelPGOut";
			this.labelPGOut.Size = new System.Drawing.Size(100, 20);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(5, 240);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 20);
			this.label9.Text = "Max time (min)";
			// 
			// labelMaxTime
			// 
			this.labelMaxTime.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelMaxTime.Location = new System.Drawing.Point(90, 240);
			this.labelMaxTime.Name = "labelMaxTime";
			this.labelMaxTime.Size = new System.Drawing.Size(100, 20);
			// 
			// FormPPCDivePlan
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.pictureBoxPageLogo);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dateTimePickerDiveDate);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxTimeInHours);
			this.Controls.Add(this.textBoxTimeInMinutes);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxSIDays);
			this.Controls.Add(this.textBoxSIHours);
			this.Controls.Add(this.textBoxSIMinutes);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBoxDepth);
			this.Controls.Add(this.labelUnit);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBoxDiveTime);
			this.Controls.Add(this.buttonCalculate);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.labelPGIn);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.labelRNT);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.labelPGOut);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.labelMaxTime);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormPPCDivePlan";
			this.Text = "Dive Plan";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPPCDivePlan_Closing);
			this.Load += new System.EventHandler(this.FormPPCDivePlan_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
