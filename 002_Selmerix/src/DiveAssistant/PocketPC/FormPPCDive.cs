/*
 * Edits one logged dive on a Pocket PC. The caller passes in the dive and the form to return to
 * through InitForm. The Load handler copies the dive's fields into five tab pages, and the Closing
 * handler copies them back, saves the dive, its signature and its kit links, and shows the calling
 * form again. While the form is open, lost-focus and change handlers clamp typed times and
 * numbers. When the diver has automatic calculation on, they also recompute the surface interval,
 * residual nitrogen time, total bottom time and pressure groups from the dive tables. Deco stops
 * and tanks are edited in overlay panels whose OK handlers save each entry at once, and child
 * forms cached on Program are reused for the plan, GPS, profile, weight and list editors.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selmerix.Components;
using System.Collections;


namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Summary description for FormPPCDive.
	/// </summary>
	public class FormPPCDive : System.Windows.Forms.Form
	{
        /// <summary>
        /// True when the open deco stop or gas mix panel holds an entry already in the dive, false
        /// for a new one, which the OK handler then adds to the dive's collection; both panels
        /// share this one flag.
        /// </summary>
        private bool isEdit;
        /// <summary>
        /// Set while the kit list is being filled, so listViewKit_ItemCheck does not treat the
        /// checked rows it adds as user changes to the dive's kit links.
        /// </summary>
        private bool isKitLoading;
        /// <summary>
        /// Image buttons built in the constructor rather than by the designer; they open the
        /// location, dive site, buddy and operator list forms, and their images and bounds depend
        /// on screen resolution.
        /// </summary>
        private Selmerix.Components.ImageButton buttonLocations;
        private Selmerix.Components.ImageButton buttonDiveSites;
        private Selmerix.Components.ImageButton buttonBuddies;
        private Selmerix.Components.ImageButton buttonOperators;
		/// <summary>
		/// True while Load or LoadDivePlan fills the fields; most lost-focus and change handlers
		/// return at once while it is set, so they neither recalculate nor write half-loaded values
		/// back to the dive.
		/// </summary>
		private bool isLoading;
		/// <summary>
		/// The form that opened this one; Load hides it and Closing shows it again.
		/// </summary>
		private System.Windows.Forms.Form pForm;
		/// <summary>
		/// Current diver, whose settings (AutoCalc, ConfirmSave, Deco, Gas, SupportLock, default
		/// table and unit) decide much of what this form shows and recalculates.
		/// </summary>
		private PPCDiver pDiver;
		/// <summary>
		/// Dive before pDive in the dive list, taken in InitForm; the surface interval and the
		/// incoming pressure group are computed from it.
		/// </summary>
		private PPCDive prevDive;
		/// <summary>
		/// Dive table for the diver's default table and unit; -1 makes CalcDive stop once the
		/// actual bottom time is shown.
		/// </summary>
		private int tableId;
		/// <summary>
		/// The dive being edited, set by InitForm; it must be set before the form loads.
		/// </summary>
		private PPCDive pDive;
        /// <summary>
        /// Deco stop open in panelDecoStop, either new or the very object held in the selected
        /// row's Tag.
        /// </summary>
        private PPCDecoStop pDecoStop;
        /// <summary>
        /// Tank open in panelGasMix, either new or the object held in the selected row's Tag.
        /// </summary>
        private PPCTank pTank;

		// For decostops and gasmixes
		ColHeader clickedColDecoStop;
		/// <summary>
		/// Header of the column last clicked in each list; its ascending flag gives the current
		/// sort direction.
		/// </summary>
		ColHeader clickedColGasMix;
		/// <summary>
		/// Index of that column, or -1 until a header is clicked; ListDecoStops and ListTanks
		/// re-sort only once it is set.
		/// </summary>
		int columnDecoStop = -1;
		int columnGasMix = -1;

        // Signature
        SignatureControl _signature;

		#region Control generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panelScroll;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageMain;
		private System.Windows.Forms.TabPage tabPageExtra;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxLocation;
		private System.Windows.Forms.ComboBox comboBoxDiveSite;
		private System.Windows.Forms.DateTimePicker dateTimePickerDiveDate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxDive;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage tabPageBuddy;
		private System.Windows.Forms.TabPage tabPageNotes;
		private System.Windows.Forms.PictureBox pictureBoxProfile;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBoxPGIn;
		private System.Windows.Forms.ComboBox comboBoxPGOut;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.PictureBox pictureBoxWeather;
		private System.Windows.Forms.CheckBox checkBoxSafety;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBoxTimeOutMinutes;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBoxTimeOutHours;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textBoxTimeInMinutes;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBoxTimeInHours;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBoxSIMinutes;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBoxSIHours;
		private System.Windows.Forms.TextBox textBoxDepth;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox textBoxBottomTimeMinutes;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox textBoxBottomTimeHours;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.MenuItem menuItemUnit;
		private System.Windows.Forms.MenuItem menuItemPlan;
		private System.Windows.Forms.MenuItem menuItemGPS;
		private System.Windows.Forms.MenuItem menuItemProfile;
		private System.Windows.Forms.MenuItem menuItemWeather;
        private System.Windows.Forms.MenuItem menuItemDecoStop;
        private System.Windows.Forms.TextBox textBoxNotes;
        private System.Windows.Forms.ComboBox comboBoxDiveType;
        private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ComboBox comboBoxDiveRating;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.ComboBox comboBoxOperatorRating;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button buttonSignatureClear;
		private System.Windows.Forms.RadioButton radioButtonBuddy;
		private System.Windows.Forms.ComboBox comboBoxBuddy;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.RadioButton radioButtonInstructor;
		private System.Windows.Forms.RadioButton radioButtonDiveMaster;
		private System.Windows.Forms.CheckBox checkBoxLock;
		private System.Windows.Forms.CheckBox checkBoxProtectionNoSuit;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.CheckBox checkBoxProtectionBoots;
		private System.Windows.Forms.CheckBox checkBoxProtectionGloves;
		private System.Windows.Forms.CheckBox checkBoxProtectionDrySuit;
		private System.Windows.Forms.CheckBox checkBoxProtectionSemiDry;
		private System.Windows.Forms.CheckBox checkBoxProtectionWetSuit;
		private System.Windows.Forms.CheckBox checkBoxProtectionShorty;
		private System.Windows.Forms.CheckBox checkBoxProtectionHood;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.CheckBox checkBoxConditionSurge;
		private System.Windows.Forms.CheckBox checkBoxConditionSurf;
		private System.Windows.Forms.CheckBox checkBoxConditionCurrent;
		private System.Windows.Forms.CheckBox checkBoxConditionWaves;
		private System.Windows.Forms.CheckBox checkBoxConditionBoat;
		private System.Windows.Forms.CheckBox checkBoxConditionShore;
		private System.Windows.Forms.CheckBox checkBoxConditionSalt;
		private System.Windows.Forms.CheckBox checkBoxConditionFresh;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox textBoxTemperatureAir;
		private System.Windows.Forms.TextBox textBoxTemperatureSurface;
		private System.Windows.Forms.PictureBox pictureBoxWaterline;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TextBox textBoxTemperatureBottom;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox textBoxVisibility;
		private System.Windows.Forms.PictureBox pictureBoxVisibility;
		private System.Windows.Forms.TextBox textBoxWeight;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.PictureBox pictureBoxWeight;
		private System.Windows.Forms.PictureBox pictureBoxTank;
		private System.Windows.Forms.TextBox textBoxTankEnd;
		private System.Windows.Forms.TextBox textBoxTankSize;
		private System.Windows.Forms.TextBox textBoxTankStart;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label32;
		/// <summary>
		/// Compact deco stop display on the Main tab, stepped through by vScrollBarDecoStops; Load
		/// shows it only when the diver tracks deco.
		/// </summary>
		private System.Windows.Forms.Panel panelDecoStopShow;
		/// <summary>
		/// Its Value is an index into the dive's deco stops; ListDecoStops sets Maximum to the stop
		/// count minus one.
		/// </summary>
		private System.Windows.Forms.VScrollBar vScrollBarDecoStops;
		/// <summary>
		/// Its Value is an index into the dive's tanks and fills the three tank boxes; Load hides
		/// it when the diver does not track gas.
		/// </summary>
		private System.Windows.Forms.VScrollBar vScrollBarGasMixes;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label labelDecoDepth;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label labelDecoTime;
        private System.Windows.Forms.MenuItem menuItemUnitMetric;
        private System.Windows.Forms.MenuItem menuItemUnitImperial;
        private System.Windows.Forms.ContextMenu contextMenuDecoStops;
        private System.Windows.Forms.MenuItem menuItemDecoStopsNew;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItemDecoStopsEdit;
        private System.Windows.Forms.MenuItem menuItemDecoStopsDelete;
        private System.Windows.Forms.Panel panelWeather;
        private System.Windows.Forms.ComboBox comboBoxWeather;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Button buttonWeatherCancel;
        private System.Windows.Forms.Button buttonWeatherOK;
        private System.Windows.Forms.Panel panelGasMixes;
        private System.Windows.Forms.ListView listViewAir;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private System.Windows.Forms.ColumnHeader columnHeaderIn;
        private System.Windows.Forms.ColumnHeader columnHeaderOut;
        private System.Windows.Forms.ColumnHeader columnHeaderO2;
        private System.Windows.Forms.ColumnHeader columnHeaderN2;
        private System.Windows.Forms.ColumnHeader columnHeaderHe;
        private System.Windows.Forms.Button buttonGasMixesClose;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ContextMenu contextMenuGasMixes;
        private System.Windows.Forms.MenuItem menuItemTankNew;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItemTankEdit;
        private System.Windows.Forms.MenuItem menuItemTankDelete;
		private System.Windows.Forms.Panel panelGasMix;
		private System.Windows.Forms.TextBox textBoxGasMixSize;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.TextBox textBoxGasMixEnd;
		private System.Windows.Forms.TextBox textBoxGasMixStart;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Button buttonGasMixCancel;
		private System.Windows.Forms.Button buttonGasMixOK;
		private System.Windows.Forms.TextBox textBoxGasMixHe;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.TextBox textBoxGasMixN2;
		private System.Windows.Forms.TextBox textBoxGasMixO2;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.MenuItem menuItemAir;
		private System.Windows.Forms.MenuItem menuItemWeight;
		/// <summary>
		/// Filled by CalcDive: ABT is bottom time in minutes, RNT the residual nitrogen time from
		/// the table and TBT their sum.
		/// </summary>
		private System.Windows.Forms.Label labelTBT;
		private System.Windows.Forms.Label labelABT;
		private System.Windows.Forms.Label labelRNT;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label50;
        /// <summary>
        /// Seven 40x40 weather images held in the same order as the names in comboBoxWeather.
        /// </summary>
        private System.Windows.Forms.ImageList imageListWeather;
		/// <summary>
		/// Hidden placeholder whose location and size the constructor copies onto the
		/// SignatureControl.
		/// </summary>
		private System.Windows.Forms.Panel areaSignature;
		private System.Windows.Forms.Panel panelDecoStops;
		private System.Windows.Forms.Button buttonDecoStopsClose;
		private System.Windows.Forms.ListView listViewDecoStops;
		private System.Windows.Forms.ColumnHeader columnHeaderDepth;
		private System.Windows.Forms.ColumnHeader columnHeaderTime;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Panel panelDecoStop;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.TextBox textBoxDecoStopTime;
		private System.Windows.Forms.TextBox textBoxDecoStopDepth;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Button buttonDecoStopCancel;
		private System.Windows.Forms.Button buttonDecoStopOK;
        private System.Windows.Forms.Panel panelMain;
        /// <summary>
        /// Scrolls panelScroll up by its Value while the soft input panel is open, so fields hidden
        /// under the keyboard can be reached.
        /// </summary>
        private System.Windows.Forms.VScrollBar vScrollBarForm;
        /// <summary>
        /// Soft input panel; its EnabledChanged event shows or hides the form scroll bar.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.PictureBox pictureBoxPageLogo;
        private System.Windows.Forms.Label label53;
        /// <summary>
        /// Submenu that the tab change handler fills with Air or Deco, depending on the tab and the
        /// diver's settings.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItemOther;
		private System.Windows.Forms.ComboBox comboBoxOperator;
        private System.Windows.Forms.TabPage tabPageKit;
        private System.Windows.Forms.ListView listViewKit;
        private System.Windows.Forms.CheckBox checkBoxKitShow;
        /// <summary>
        /// Seven 80x80 weather images used in the same order on 192-DPI screens.
        /// </summary>
        private System.Windows.Forms.ImageList imageListWeatherVGA;
		#endregion

		/// <summary>
		/// Builds the designer controls, then adds the resolution-dependent parts: the signature
		/// control, the list view columns and the four image buttons. Any exception is written to
		/// the log.
		/// </summary>
		public FormPPCDive()
		{
			InitializeComponent();

			try
			{
				// Load reads the current diver again, so this copy is only held until the form
				// loads.
				int currentDiverId = Program.DiverList.getCurrentDiver();

				pDiver = (PPCDiver)Program.DiverList.getIdDiver(currentDiverId);

				// Buttons on page
                buttonLocations = new Selmerix.Components.ImageButton();
                buttonBuddies = new Selmerix.Components.ImageButton();
                buttonDiveSites = new Selmerix.Components.ImageButton();
                buttonOperators = new Selmerix.Components.ImageButton();

                // CurrentAutoScaleDimensions reports the screen DPI, while the designer layout
                // assumes 96; a height of 192 selects the double-size VGA images, columns and
                // button bounds below.
                SizeF pixelDimensions = this.CurrentAutoScaleDimensions;

                if (pixelDimensions.Height == 192)
                {
                    // The SignatureControl flag follows the branch taken: true here for VGA, false
                    // in the other branch.
                    _signature = new SignatureControl(true);

                    // 192
                    pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.dive_vga.gif"); ;
                    // Bounds here are in 192-DPI pixels, twice the designer's coordinates; for
                    // example the logo's designer size of 24x20 becomes 48x40.
                    pictureBoxPageLogo.Bounds = new Rectangle(4, 4, 48, 40);

                    pictureBoxVisibility.Image = (Image)Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.visibility_vga.gif");
                    pictureBoxVisibility.Bounds = new Rectangle(320, 228, 68, 40);

                    pictureBoxTank.Image = (Image)Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.air_vga.gif");
                    pictureBoxTank.Bounds = new Rectangle(6, 338, 46, 52);

                    pictureBoxWaterline.Image = (Image)Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.temperature_vga.gif");
                    pictureBoxWaterline.Bounds = new Rectangle(284, 72, 152, 20);

                    pictureBoxWeight.Image = (Image)Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.weight_vga.gif");
                    pictureBoxWeight.Bounds = new Rectangle(320, 338, 68, 56);

                    pictureBoxWeather.Bounds = new Rectangle(158, 194, 94, 76);

                    // Columns are added in code, not by the designer; ColHeader carries the
                    // ascending flag that the column click handlers toggle. Widths are double the
                    // standard ones, e.g. Depth 128 against 64.
                    listViewDecoStops.Columns.Add(new ColHeader("Depth", 128, HorizontalAlignment.Left, true));
                    listViewDecoStops.Columns.Add(new ColHeader("Time", 120, HorizontalAlignment.Left, true));

                    listViewAir.Columns.Add(new ColHeader("Size", 82, HorizontalAlignment.Left, true));
                    listViewAir.Columns.Add(new ColHeader("In", 66, HorizontalAlignment.Left, true));
                    listViewAir.Columns.Add(new ColHeader("Out", 80, HorizontalAlignment.Left, true));
                    listViewAir.Columns.Add(new ColHeader("O2", 48, HorizontalAlignment.Left, true));
                    listViewAir.Columns.Add(new ColHeader("N2", 54, HorizontalAlignment.Left, true));
                    listViewAir.Columns.Add(new ColHeader("He", 54, HorizontalAlignment.Left, true));

                    // The first kit column has no title and holds the row's check box; type, brand
                    // and model go into sub items.
                    listViewKit.Columns.Add(new ColHeader("", 36, HorizontalAlignment.Left, true));
                    listViewKit.Columns.Add(new ColHeader("Type", 126, HorizontalAlignment.Left, true));
                    listViewKit.Columns.Add(new ColHeader("Brand", 124, HorizontalAlignment.Left, true));
                    listViewKit.Columns.Add(new ColHeader("Model", 100, HorizontalAlignment.Left, true));
                    
                    buttonLocations.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.location_vga.gif");
                    buttonLocations.Bounds = new Rectangle(404, 44, 40, 40);

                    buttonDiveSites.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.divesite_vga.gif");
                    buttonDiveSites.Bounds = new Rectangle(404, 88, 40, 40);

                    buttonBuddies.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.divers_vga.gif");
                    buttonBuddies.Bounds = new Rectangle(392, 160, 40, 40);

                    buttonOperators.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.operators_vga.gif");
                    buttonOperators.Bounds = new Rectangle(388, 30, 40, 40);
                }
                else
                {
                    // Standard-resolution branch: the same columns and buttons at designer scale.
                    // The picture boxes keep their designer images, so only the buttons get images
                    // here.
                    _signature = new SignatureControl(false);

                    listViewDecoStops.Columns.Add(new ColHeader("Depth", 64, HorizontalAlignment.Left, true));
                    listViewDecoStops.Columns.Add(new ColHeader("Time", 60, HorizontalAlignment.Left, true));

                    listViewAir.Columns.Add(new ColHeader("Size", 41, HorizontalAlignment.Left, true));
                    listViewAir.Columns.Add(new ColHeader("In", 33, HorizontalAlignment.Left, true));
                    listViewAir.Columns.Add(new ColHeader("Out", 40, HorizontalAlignment.Left, true));
                    listViewAir.Columns.Add(new ColHeader("O2", 24, HorizontalAlignment.Left, true));
                    listViewAir.Columns.Add(new ColHeader("N2", 27, HorizontalAlignment.Left, true));
                    listViewAir.Columns.Add(new ColHeader("He", 27, HorizontalAlignment.Left, true));

                    listViewKit.Columns.Add(new ColHeader("", 18, HorizontalAlignment.Left, true));
                    listViewKit.Columns.Add(new ColHeader("Type", 63, HorizontalAlignment.Left, true));
                    listViewKit.Columns.Add(new ColHeader("Brand", 62, HorizontalAlignment.Left, true));
                    listViewKit.Columns.Add(new ColHeader("Model", 50, HorizontalAlignment.Left, true));

                    buttonLocations.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.location.gif");
                    buttonLocations.Bounds = new Rectangle(195, 24, 20, 20);

                    buttonDiveSites.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.divesite.gif");
                    buttonDiveSites.Bounds = new Rectangle(195, 50, 20, 20);

                    buttonBuddies.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.divers.gif");
                    buttonBuddies.Bounds = new Rectangle(194, 76, 20, 20);

                    buttonOperators.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.operators.gif");
                    buttonOperators.Bounds = new Rectangle(194, 15, 20, 20);
                }

                // The signature control takes the placeholder panel's place on the Buddy tab, and
                // the panel itself stays hidden.
                _signature.Location = areaSignature.Location;
                _signature.Size = areaSignature.Size;              
                this.tabPageBuddy.Controls.Add(_signature);


                // Handlers are wired here because these buttons are created in code; Locations and
                // Dive Sites go on the Main tab, Buddies and Operators on the Buddy tab.
                buttonLocations.Click += new EventHandler(buttonLocations_Click);
				tabPageMain.Controls.Add(buttonLocations);

				buttonDiveSites.Click += new EventHandler(buttonDiveSites_Click);
				tabPageMain.Controls.Add(buttonDiveSites);

                buttonBuddies.Click += new EventHandler(buttonBuddies_Click);
				tabPageBuddy.Controls.Add(buttonBuddies);

				buttonOperators.Click+=new EventHandler(buttonOperators_Click);
				tabPageBuddy.Controls.Add(buttonOperators);

			}
			catch (Exception ex)
			{
				// Construction errors are logged, and the form is still returned to the caller.
				Log.WriteLog("formPPCDive","formPPCDive", ex.ToString());
				ex.InnerException.ToString();
			}
		}

		/// <summary>
		/// Runs when the form is first shown. InitForm must already have set pDive and pForm, since
		/// both are used here without checks.
		/// </summary>
		private void FormPPCDive_Load(object sender, EventArgs e)
		{
			// Held for the whole fill, so handlers that check it do nothing while fields change.
			isLoading = true;

			pDiver = (PPCDiver)Program.DiverList.getIdDiver(Program.DiverList.getCurrentDiver());

			tabControl1.SelectedIndex = 0;		

			// A result of -1 makes CalcDive stop after showing the actual bottom time.
			tableId = Program.Tables.getTableId(pDiver.DefaultTable,pDiver.Unit);
			
			// Set activation of controls
			listViewDecoStops.Activation = ItemActivation.OneClick;
			// One-click activation makes a single tap raise ItemActivate, which opens the edit
			// panel for the row.
			listViewAir.Activation = ItemActivation.OneClick;

			// Deco Stop and Gas Mix panels
			panelDecoStop.Visible = false;
			panelDecoStops.Visible = false;			

			// Clear labels
			labelDecoDepth.Text = "";
			labelDecoTime.Text = "";
			
			// Dive 
			textBoxDive.Text = pDive.DiveNo.ToString();

			// Date, Locations and Dive Site
			if(pDive.DiveDate.Year > 1900)
			{
				// Dates in year 1900 or earlier are treated as unset, so the picker keeps its own
				// value.
				dateTimePickerDiveDate.Value = pDive.DiveDate;
			}
			// Text is set directly here; SetLocation and SetDiveSite later select or add the
			// matching items once the lists are filled.
			comboBoxLocation.Text = pDive.Location;
			comboBoxDiveSite.Text = pDive.Site;

			// Surface Interval
			textBoxSIHours.Text = pDive.SurfaceIntervalHours;
			textBoxSIMinutes.Text = pDive.SurfaceIntervalMinutes;
			
			// Pressure Group
			comboBoxPGIn.Text = pDive.PressureGroupIn;

			// Depth
			textBoxDepth.Text = pDive.Depth;

			// Dive Time
			textBoxTimeInHours.Text = pDive.TimeInHours;
			textBoxTimeInMinutes.Text = pDive.TimeInMinutes;
			textBoxBottomTimeHours.Text = pDive.TimeBottomHours;
			textBoxBottomTimeMinutes.Text = pDive.TimeBottomMinutes;
			textBoxTimeOutHours.Text = pDive.TimeOutHours;
			textBoxTimeOutMinutes.Text = pDive.TimeOutMinutes;

			// Calculated values
			labelRNT.Text = pDive.RNT;
			// Derived values are shown as stored, not recalculated, so opening a dive does not
			// change them.
			labelABT.Text = pDive.ABT;
			labelTBT.Text = pDive.TBT;
			comboBoxPGOut.Text = pDive.PressureGroupOut;

			// Safey Stop
			checkBoxSafety.Checked = pDive.SafetyStop;

			// Protection
			checkBoxProtectionBoots.Checked = pDive.ExposureBoots;
			checkBoxProtectionDrySuit.Checked = pDive.ExposureDrysuit;
			checkBoxProtectionHood.Checked = pDive.ExposureHood;
			checkBoxProtectionNoSuit.Checked = pDive.ExposureSwimSuit;
			checkBoxProtectionSemiDry.Checked = pDive.ExposureSemiDrysuit;
			checkBoxProtectionShorty.Checked = pDive.ExposureShorty;
			checkBoxProtectionWetSuit.Checked = pDive.ExposureWetSuit;
			checkBoxProtectionGloves.Checked = pDive.ExposureGloves;

			// Conditions
			checkBoxConditionBoat.Checked = pDive.ConditionsBoat;
			checkBoxConditionCurrent.Checked = pDive.ConditionsCurrent;
			checkBoxConditionFresh.Checked = pDive.ConditionsFresh;
			checkBoxConditionSalt.Checked = pDive.ConditionsSalt;
			checkBoxConditionShore.Checked = pDive.ConditionsShore;
			checkBoxConditionSurf.Checked = pDive.ConditionsSurf;
			checkBoxConditionSurge.Checked = pDive.ConditionsSurge;
			checkBoxConditionWaves.Checked = pDive.ConditionsWaves;

			// Tank Start, Finish and Size
			textBoxTankEnd.Text = pDive.PressureEnd;
			textBoxTankStart.Text = pDive.PressureStart;
			textBoxTankSize.Text = pDive.TankSize;

			// Temperature
			textBoxTemperatureAir.Text = pDive.TemperatureAir;
			textBoxTemperatureSurface.Text = pDive.TemperatureSurface;
			textBoxTemperatureBottom.Text = pDive.TemperatureBottom;
			
			// Visibility
			textBoxVisibility.Text = pDive.Visibility;

			// Weight
			textBoxWeight.Text = pDive.Weight;
			
			// Weather
			comboBoxWeather.Text = pDive.Weather;

            // Same 192-DPI test as the constructor; it chooses between the 80x80 and 40x40 weather
            // images.
            SizeF pixelDimensions = this.CurrentAutoScaleDimensions;
			if(pixelDimensions.Height == 192)
			{
				SetWeatherImageVGA();
			}
			else
			{
				SetWeatherImage();
			}

			// Operator and rating
			comboBoxOperator.Text = pDive.Operator;
			comboBoxOperatorRating.SelectedValue = pDive.OperatorRating;

			// Buddy and rating
			comboBoxBuddy.Text = pDive.DiveBuddy;
			radioButtonBuddy.Checked = pDive.VerifierBuddy;
			radioButtonDiveMaster.Checked = pDive.VerifierDiveMaster;
			radioButtonInstructor.Checked = pDive.VerifierInstructor;
			
			// Dive Type and rating
			comboBoxDiveType.Text = pDive.DiveType;
			textBoxNotes.Text = pDive.Comment;
			// Selects the rating item whose text equals the stored rating, or leaves none
			// selected.
			LoadDiveRating();
			
			// Air panel
			panelGasMixes.Visible = false;

			// Air panel
			panelGasMix.Visible = false;

			// List the Deco Stops
			ListDecoStops();
			// The compact deco display starts on the first stop, and stays blank when the dive has
			// none.
			if(pDive.Stops().Count > 0)
			{
				PPCDecoStop ds = (PPCDecoStop)pDive.Stops().getDecoStop(0);
				labelDecoDepth.Text = ds.Depth.ToString();
				labelDecoTime.Text = ds.Time.ToString();
			}
			
			// List the Air
			ListTanks();
			// When the dive has tanks, the first tank's values replace the single tank fields
			// loaded from the dive above.
			if(pDive.Tanks().Count > 0)
			{
				PPCTank t = (PPCTank)pDive.Tanks().getTank(0);
				textBoxTankSize.Text = t.Size;
				textBoxTankStart.Text = t.PressureStart;
				textBoxTankEnd.Text = t.PressureEnd;
			}

			// Set Gas and/or Deco Stops visible
			PPCDiver cd = (PPCDiver)Program.DiverList.getIdDiver(Program.DiverList.getCurrentDiver());
			// Without gas tracking, the tank scroll bar is hidden and the tank boxes lose their
			// context menu.
			if(!cd.Gas)
			{
				vScrollBarGasMixes.Visible = false;
				textBoxTankSize.ContextMenu = null;
				textBoxTankStart.ContextMenu = null;
				textBoxTankEnd.ContextMenu = null;
			}

			if(!cd.Deco)
			{
				panelDecoStopShow.Visible = false;
			}
			else
			{
				panelDecoStopShow.Visible = true;
			}

			// Get all the data
			LoadLocations();
			// Runs after LoadLocations because it searches the items just loaded; a stored value
			// missing from the list is added, so it is not lost.
			SetLocation();
		
			// Dive sites depend on the location text, so they are loaded only after the location
			// is set.
			LoadDiveSites();
			SetDiveSite();

			LoadBuddies();
			SetBuddy();

			LoadOperators();
			SetOperator();

			LoadOperatorRating();

            // Starts the Kit tab in used-only mode.
            LoadKit();

			//Signature
            _signature.Clear();
            // The control is cleared before the stored strokes are loaded into it; SaveSignature
            // writes that string.
            _signature.LoadSignature(pDive.Sig.Sig);

            // Lock controls appear only for divers whose settings support locking; a locked dive
            // opens with its editing controls disabled.
            if (pDiver.SupportLock)
            {
                checkBoxLock.Visible = true;
                checkBoxLock.Checked = pDive.Locked;
                if(pDive.Locked)
                {
                    LockDive();
                }
            }
            else
            {
                checkBoxLock.Visible = false;
            }

            if (pDive.Unit == "")   // If its a new dive the default will be the drivers default
            {
                pDive.Unit = pDiver.Unit;
            }
            // Any unit other than "metric" is shown as imperial.
            if (pDive.Unit == "metric")
            {
                menuItemUnitMetric.Checked = true;
                menuItemUnitImperial.Checked = false;
            }
            else
            {
                menuItemUnitMetric.Checked = false;
                menuItemUnitImperial.Checked = true;
            }
			
			// Shows this form and hides the caller; Closing reverses this.
			this.Visible = true;
			pForm.Hide();

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

			// From here on, handlers react to edits.
			isLoading = false;
  		}

		/// <summary>
		/// Must be called before the form is shown. Load and the handlers read pDive and pForm, and
		/// prevDive feeds the surface interval and incoming pressure group lookups.
		/// </summary>
		public void InitForm(System.Windows.Forms.Form aForm, PPCDive aDive)
		{
			pForm = aForm;
			pDive = aDive;

			prevDive = Program.DiveList.PreviousDive(aDive);
		}

        /// <summary>
        /// If the diver wants confirmation, the user is asked whether to save; otherwise the dive
        /// is saved without asking. Saving copies every field back to pDive, then writes the
        /// signature, the kit links and the dive. The close is never cancelled, and exceptions are
        /// logged.
        /// </summary>
        private void FormPPCDive_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			try
			{
				bool save = false;
				
				// Check if we save the dive on close depending on the diver's settings
				if(pDiver.ConfirmSave)
				{
					DialogResult dr = MessageBox.Show("Do you want to save the dive?","Save Dive", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
					if(dr==DialogResult.Yes)
					{
						save = true;
					}
					else
					{
						save = false;
					}
				}
				else
				{
					save = true;
				}

				if(save)
				{
					try
					{
						// A dive number that does not parse leaves the stored number unchanged;
						// textBoxDive_LostFocus normally makes it numeric first.
						pDive.DiveNo = int.Parse(textBoxDive.Text);
					}
					catch
					{
					}
					pDive.DiveDate = dateTimePickerDiveDate.Value;
					pDive.Location = comboBoxLocation.Text;
					pDive.Site = comboBoxDiveSite.Text;
					pDive.PressureGroupIn = comboBoxPGIn.Text;
					pDive.PressureGroupOut = comboBoxPGOut.Text;
					pDive.SurfaceIntervalHours = textBoxSIHours.Text;
					pDive.SurfaceIntervalMinutes = textBoxSIMinutes.Text;
					pDive.Depth = textBoxDepth.Text;
					// The derived labels are saved as text, so "N/A" or an empty string is stored
					// when CalcDive could not compute them.
					pDive.RNT = labelRNT.Text;
					pDive.ABT = labelABT.Text;
					pDive.TBT = labelTBT.Text;
					pDive.SafetyStop = checkBoxSafety.Checked;
					pDive.TimeBottomHours = textBoxBottomTimeHours.Text;
					pDive.TimeBottomMinutes = textBoxBottomTimeMinutes.Text;
					pDive.TimeInHours = textBoxTimeInHours.Text;
					pDive.TimeInMinutes = textBoxTimeInMinutes.Text;
					pDive.TimeOutHours = textBoxTimeOutHours.Text;
					pDive.TimeOutMinutes = textBoxTimeOutMinutes.Text;
                    // The checked Unit menu item decides the unit, which is stored as "metric" or
                    // "imperial".
                    if (menuItemUnitMetric.Checked)
                    {
                        pDive.Unit = "metric";
                    }
                    else
                    {
                        pDive.Unit = "imperial";
                    }
					pDive.Weather = comboBoxWeather.Text;
					pDive.ExposureBoots = checkBoxProtectionBoots.Checked;
					pDive.ExposureDrysuit = checkBoxProtectionDrySuit.Checked;
					pDive.ExposureHood = checkBoxProtectionHood.Checked;
					pDive.ExposureSwimSuit = checkBoxProtectionNoSuit.Checked;
					pDive.ExposureSemiDrysuit = checkBoxProtectionSemiDry.Checked;
					pDive.ExposureShorty = checkBoxProtectionShorty.Checked;
					pDive.ExposureWetSuit = checkBoxProtectionWetSuit.Checked;
					pDive.ExposureGloves = checkBoxProtectionGloves.Checked;
					pDive.ConditionsBoat = checkBoxConditionBoat.Checked;
					pDive.ConditionsCurrent = checkBoxConditionCurrent.Checked;
					pDive.ConditionsFresh = checkBoxConditionFresh.Checked;
					pDive.ConditionsSalt = checkBoxConditionSalt.Checked;
					pDive.ConditionsShore = checkBoxConditionShore.Checked;
					pDive.ConditionsSurf = checkBoxConditionSurf.Checked;
					pDive.ConditionsSurge = checkBoxConditionSurge.Checked;
					pDive.ConditionsWaves = checkBoxConditionWaves.Checked;
					pDive.PressureEnd = textBoxTankEnd.Text;
					pDive.PressureStart = textBoxTankStart.Text;
					pDive.TankSize = textBoxTankSize.Text;
					pDive.TemperatureAir = textBoxTemperatureAir.Text;
					pDive.TemperatureSurface = textBoxTemperatureSurface.Text;
					pDive.TemperatureBottom = textBoxTemperatureBottom.Text;
					pDive.Visibility = textBoxVisibility.Text;
					pDive.Weight = textBoxWeight.Text;
					pDive.Operator = comboBoxOperator.Text;
					// The operator rating is saved from the combo's text; LoadOperatorRating
					// matches that text when the dive is reopened.
					pDive.OperatorRating = comboBoxOperatorRating.Text;
					pDive.DiveBuddy = comboBoxBuddy.Text;
					pDive.VerifierBuddy = radioButtonBuddy.Checked;
					pDive.VerifierDiveMaster = radioButtonDiveMaster.Checked;
					pDive.VerifierInstructor = radioButtonInstructor.Checked;
					pDive.Locked = checkBoxLock.Checked;
					pDive.DiveType = comboBoxDiveType.Text;
					pDive.Comment = textBoxNotes.Text;
                    pDive.DiveRating = comboBoxDiveRating.Text;
                    pDive.LastUpdated=DateTime.Now;

                    // Signature and kit links are stored through their own objects, then the dive
                    // record itself.
                    SaveSignature();
                    SaveKit();

                    pDive.Save();
				}

                // Controls are re-enabled whether or not the dive was saved.
                UnlockDive();

				// Show the previous form
				pForm.Show();
			}

			catch (Exception ex)
			{
				Log.WriteLog("formPPCDive","formPPC_Closing", ex.ToString());
			}

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}
		
		private void tabPageNotes_Click(object sender, System.EventArgs e)
		{
		
		}

		private void checkBox3_CheckStateChanged(object sender, System.EventArgs e)
		{
		
		}

		private void pictureBox4_Click(object sender, System.EventArgs e)
		{
		
		}

		private void tabPageExtra_Click(object sender, System.EventArgs e)
		{
		
		}

        private void contextMenuDecoStops_Popup(object sender, System.EventArgs e)
        {
            // Items 2 and 3 are Edit and Delete, with item 1 the separator; they are enabled only
            // while a row is selected.
            if (listViewDecoStops.SelectedIndices.Count == 0)
            {
                contextMenuDecoStops.MenuItems[2].Enabled = false;
                contextMenuDecoStops.MenuItems[3].Enabled = false;
            }
            else
            {
                contextMenuDecoStops.MenuItems[2].Enabled = true;
                contextMenuDecoStops.MenuItems[3].Enabled = true;
            }
        }

		private void tabPageMain_Click(object sender, System.EventArgs e)
		{
		
		}

		private void contextMenuGasMixes_Popup(object sender, System.EventArgs e)
		{
			// Same rule for the tank menu: Edit and Delete need a selected row.
			if(listViewAir.SelectedIndices.Count == 0)
			{
				contextMenuGasMixes.MenuItems[2].Enabled = false;
				contextMenuGasMixes.MenuItems[3].Enabled = false;
			}
			else
			{
				contextMenuGasMixes.MenuItems[2].Enabled = true;
				contextMenuGasMixes.MenuItems[3].Enabled = true;
			}
		}

		/// <summary>
		/// Opens the dive plan form. The form is created once and kept on Program.formPlan, and
		/// later calls reuse it with this dive; the reused form is hidden after its dialog returns.
		/// </summary>
		private void menuItemPlan_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			
			if (Program.formPlan == null)
			{
				FormPPCDivePlan formPPC = new FormPPCDivePlan();

				Program.formPlan = formPPC;

				formPPC.InitForm(this,pDive);			
				formPPC.ShowDialog();
			}
			else
			{
				FormPPCDivePlan formPPC = Program.formPlan;

				formPPC.InitForm(this,pDive);
				formPPC.ShowDialog();
				
				formPPC.Hide();
			}
		}

		/// <summary>
		/// Same cached-form pattern for the GPS form, and the cursor is reset afterwards.
		/// </summary>
		private void menuItemGPS_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			
			if (Program.formGPS == null)
			{
				Selmerix.DiveAssistant.PocketPC.FormPPCGPS formPPC = new Selmerix.DiveAssistant.PocketPC.FormPPCGPS();

				Program.formGPS = formPPC;

				formPPC.InitForm(this,pDive);			
				formPPC.ShowDialog();
			}
			else
			{
				Selmerix.DiveAssistant.PocketPC.FormPPCGPS formPPC = Program.formGPS;

				formPPC.InitForm(this,pDive);
				formPPC.ShowDialog();
				
				formPPC.Hide();
			}
			
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Same pattern for the profile form; its Locked property is set from the dive on every
		/// opening, so it follows the current lock state.
		/// </summary>
		private void menuItemProfile_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			
			if (Program.formProfile == null)
			{
				Selmerix.DiveAssistant.PocketPC.FormPPCProfile formPPC = new Selmerix.DiveAssistant.PocketPC.FormPPCProfile();

				formPPC.InitForm(this,pDive);			
				Program.formProfile = formPPC;
                formPPC.Locked = pDive.Locked;
				formPPC.ShowDialog();
			}
			else
			{
				Selmerix.DiveAssistant.PocketPC.FormPPCProfile formPPC = Program.formProfile;

				formPPC.InitForm(this,pDive);
                formPPC.Locked = pDive.Locked;
				formPPC.ShowDialog();
				
				formPPC.Hide();
			}
		}

        private void menuItemWeather_Click(object sender, EventArgs e)
        {
            // Weather, deco stops and air are overlay panels on this form rather than separate
            // forms.
            panelWeather.Enabled = true;
            panelWeather.Show();
        }

        private void menuItemDecoStop_Click(object sender, EventArgs e)
        {
            panelDecoStops.Enabled = true;            
            panelDecoStops.Show();
        }

		private void menuItemAir_Click(object sender, EventArgs e)
		{
			panelGasMixes.Enabled = true;            
			panelGasMixes.Show();
		}

		/// <summary>
		/// Same cached-form pattern, but the weight form receives the diver rather than the dive.
		/// </summary>
		private void menuItemWeight_Click(object sender, EventArgs e)
		{

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			
			if (Program.formWeight == null)
			{
				FormPPCWeight formPPC = new FormPPCWeight();

				Program.formWeight = formPPC;

				formPPC.InitForm(this, pDiver);			
				formPPC.ShowDialog();
			}
			else
			{
				FormPPCWeight formPPC = Program.formWeight;

				formPPC.InitForm(this,pDiver);
				formPPC.ShowDialog();
				
				formPPC.Hide();
			}
		}

        /// <summary>
        /// Turns the signature strokes into one string: the points of a stroke are written as x,y
        /// joined by '*', and strokes are joined by '|'. Strokes (1,2),(3,4) and (5,6) give
        /// "1,2*3,4|5,6", and no strokes give an empty string. The result is stored on the dive's
        /// signature object and saved on its own; errors are logged.
        /// </summary>
        private void SaveSignature()
        {
            PPCSignature sig;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            bool first = true;

            try
            {
                for (int i = 0; i < _signature.Lines.Count; i++)
                {
                    // The separator goes before every stroke except the first.
                    if (i != 0)
                    {
                        sb.Append("|");
                    }
                    // Reset for each stroke, so its first point has no '*' in front.
                    first = true;

                    // Each entry of Lines is the array of points for one stroke.
                    System.Drawing.Point[] sigPoints = (System.Drawing.Point[])_signature.Lines[i];

                    foreach (System.Drawing.Point p in sigPoints)
                    {
                        if (first)
                        {
                            first = false;

                            sb.AppendFormat("{0},{1}", p.X, p.Y);
                        }
                        else
                        {
                            sb.AppendFormat("*{0},{1}", p.X, p.Y);
                        }
                    }
                }

                sig = pDive.Sig;
                sig.Sig = sb.ToString();
                sig.LastUpdated = System.DateTime.Now;
                sig.SaveSyncUpdate();
            }
            catch (Exception ex)
            {
                Log.WriteLog("formPPCDive", "SaveSignature", ex.ToString());
            }
        }

        /// <summary>
        /// Replaces the stored kit links for this dive. It removes the links stored under the
        /// dive's ID, then saves each link currently in the dive's in-memory kit list, which
        /// listViewKit_ItemCheck keeps up to date.
        /// </summary>
        public void SaveKit()
        {
            int i;

            PPCKitsDive ki = pDive.Kit;

            // Deleting first means links unchecked in the kit list do not stay in storage.
            ki.DeleteDiveKits(pDive.ID);

            try
            {
                for (i = 0; i < ki.Count; i++)
                {
                    PPCKitDive p = ki.getKitDive(i);
                    p.Save();                    
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("formPPCDive", "SaveKit", ex.ToString());
            }
        }
        /// <summary>
        /// Fills date, depth, time in, surface interval, bottom time and both pressure groups from
        /// a plan, then recalculates. isLoading is held during the fill so the handlers it would
        /// trigger stay quiet.
        /// </summary>
        public void LoadDivePlan(Plan plan)
        {
            isLoading = true;
            if (plan.DiveDate.Year > 1900)
            {
                dateTimePickerDiveDate.Value = plan.DiveDate;
            }

            textBoxDepth.Text = plan.Depth.ToString();

            // Dive Time In
            textBoxTimeInHours.Text = plan.TimeInHours.ToString();
            // Minutes are padded to two digits, so 5 becomes "05".
            if (plan.TimeInMinutes < 10)
            {
                textBoxTimeInMinutes.Text = "0" + plan.TimeInMinutes.ToString();
            }
            else
            {
                textBoxTimeInMinutes.Text = plan.TimeInMinutes.ToString();
            }

            // Surface Interval
            if (plan.SIdays == 0)
            {
                textBoxSIHours.Text = plan.SIhours.ToString();
                if (plan.SIminutes < 10)
                {
                    textBoxSIMinutes.Text = "0" + plan.SIminutes.ToString();
                }
                else
                {
                    textBoxSIMinutes.Text = plan.SIminutes.ToString();
                }
            }
            else
            {
                textBoxSIHours.Text = "";
                textBoxSIMinutes.Text = "";
            }
            // Bottom Time
            int i, j;
            // Plan dive time is in minutes: 75 gives hours "1" and minutes "15", and 65 gives "1"
            // and "05".
            i = plan.DiveTime / 60;
            j = plan.DiveTime % 60;
            textBoxBottomTimeHours.Text = i.ToString();
            if (j < 10)
            {
                textBoxBottomTimeMinutes.Text = "0" + j.ToString();
            }
            else
            {
                textBoxBottomTimeMinutes.Text = j.ToString();
            }

            // Pressure Groups
            pDive.PressureGroupOut = plan.PGOut;
            comboBoxPGOut.Text = pDive.PressureGroupOut;
            pDive.PressureGroupIn = plan.PGIn;
            comboBoxPGIn.Text = pDive.PressureGroupIn;

            isLoading = false;

            // Runs whatever the diver's AutoCalc setting is.
            CalcDive();
        }

		/// <summary>
		/// Selects the item whose text equals the stored dive rating; with no match the index stays
		/// -1 and nothing is selected. The loop does not stop at a match, so the last equal item
		/// wins.
		/// </summary>
		private void LoadDiveRating()
		{
			comboBoxDiveRating.SelectedIndex = -1;
			for(int i=0;i<this.comboBoxDiveRating.Items.Count;i++)
			{
				if(pDive.DiveRating == this.comboBoxDiveRating.Items[i].ToString())
				{
					comboBoxDiveRating.SelectedIndex = i;
				}
			}
		}

		/// <summary>
		/// Same match for the operator rating; the text is cleared first, so a rating with no match
		/// shows blank.
		/// </summary>
		private void LoadOperatorRating()
		{
			comboBoxOperatorRating.Text = "";
			for(int i=0;i<this.comboBoxOperatorRating.Items.Count;i++)
			{
				if(pDive.OperatorRating == this.comboBoxOperatorRating.Items[i].ToString())
				{
					comboBoxOperatorRating.SelectedIndex = i;
				}
			}
		}

		/// <summary>
		/// Starts at index 0, the empty item, so a group outside A to Z shows blank.
		/// </summary>
		private void LoadPressureGroupIn()
		{
			comboBoxPGIn.SelectedIndex = 0;
			for(int i=0;i<this.comboBoxPGIn.Items.Count;i++)
			{
				if(pDive.PressureGroupIn == this.comboBoxPGIn.Items[i].ToString())
				{
					comboBoxPGIn.SelectedIndex = i;
				}
			}
		}

		/// <summary>
		/// Used by CalcDive after it stores a new outgoing group on pDive; index 0 is the empty
		/// item.
		/// </summary>
		private void LoadPressureGroupOut()
		{
			comboBoxPGOut.SelectedIndex = 0;
			for(int i=0;i<this.comboBoxPGOut.Items.Count;i++)
			{
				if(pDive.PressureGroupOut == this.comboBoxPGOut.Items[i].ToString())
				{
					comboBoxPGOut.SelectedIndex = i;
				}
			}
		}

		/// <summary>
		/// Normalises the dive number: "012" becomes "12", and text that does not convert becomes
		/// "0".
		/// </summary>
		private void textBoxDive_LostFocus(object sender, System.EventArgs e)
		{
			int i=0;

			try
			{
				i = Convert.ToInt32(textBoxDive.Text);
			}
			catch
			{
			}

			textBoxDive.Text = i.ToString();			
		}
		
		/// <summary>
		/// Rebuilds the deco stop list from the dive: one row per stop with depth and time, and the
		/// stop object in Tag, which the edit and delete handlers read back. It then resets the
		/// compact scroll bar's range and reapplies any sort the user chose.
		/// </summary>
		private void ListDecoStops()
		{
			listViewDecoStops.SuspendLayout();
			listViewDecoStops.Items.Clear();

			int i;
			ListViewItem lvi;
			PPCDecoStops dss = pDive.Stops();

			for(i=0; i<dss.Count; i++)
			{
				PPCDecoStop ds = (PPCDecoStop)dss.getDecoStop(i);
				lvi = new ListViewItem(ds.Depth.ToString());
				lvi.SubItems.Add(ds.Time.ToString());
				lvi.Tag = ds;
				listViewDecoStops.Items.Add(lvi);
			}

			// With three stops the bar runs from 0 to 2; with none Maximum becomes -1, and the
			// ValueChanged range check ignores it.
			vScrollBarDecoStops.Maximum = dss.Count-1;

			listViewDecoStops.ResumeLayout();

            // Re-sorts only after a header click has chosen a column.
            if (clickedColDecoStop != null && columnDecoStop != -1)
            {
                SortDecoStops();
            }
		}

		/// <summary>
		/// Sorts the rows by the remembered column and direction without toggling the direction,
		/// unlike the column click handler.
		/// </summary>
		private void SortDecoStops()
		{
			int items = listViewDecoStops.Items.Count;

			listViewDecoStops.BeginUpdate();

			ArrayList itemArray = new ArrayList();

			// Put all items in array
			for(int i = 0; i < items; i++)
			{
                itemArray.Add(new SortWrapper(listViewDecoStops.Items[i], columnDecoStop));
			}

			// SortWrapper pairs each row with the column to compare, and the comparer takes the
			// column's current ascending flag.
			itemArray.Sort(0, itemArray.Count, new SortWrapper.SortComparer(clickedColDecoStop.ascending));

			// Remove items in listview and sort order
			listViewDecoStops.Items.Clear();
			// Rows are re-added in sorted order after clearing, and their Tag objects go with
			// them.
			for(int i = 0; i < items; i++)
			{
                listViewDecoStops.Items.Add(((SortWrapper)itemArray[i]).sortItem);
			}

			listViewDecoStops.EndUpdate();
		}


		/// <summary>
		/// Same rebuild for tanks: size, start and end pressure, O2, N2 and He in each row, with
		/// the tank in Tag. It then resets the tank scroll bar's range and reapplies any sort.
		/// </summary>
		private void ListTanks()
		{
			listViewAir.SuspendLayout();
			listViewAir.Items.Clear();

			int i;
			ListViewItem lvi;
			PPCTanks ds = pDive.Tanks();

			for(i=0; i<ds.Count; i++)
			{
				PPCTank t = (PPCTank)ds.getTank(i);
				lvi = new ListViewItem(t.Size.ToString());
				lvi.SubItems.Add(t.PressureStart.ToString());
				lvi.SubItems.Add(t.PressureEnd.ToString());
				lvi.SubItems.Add(t.O2.ToString());
				lvi.SubItems.Add(t.N2.ToString());
				lvi.SubItems.Add(t.He.ToString());
				lvi.Tag = t;
				listViewAir.Items.Add(lvi);
			}

			listViewAir.ResumeLayout();

			vScrollBarGasMixes.Maximum = ds.Count-1;

            if (clickedColGasMix != null && columnGasMix != -1)
            {
                SortGasMix();
            }
		}

		/// <summary>
		/// Tank counterpart of SortDecoStops.
		/// </summary>
		private void SortGasMix()
		{
			int items = listViewAir.Items.Count;

			listViewAir.BeginUpdate();

			ArrayList itemArray = new ArrayList();

			// Put all items in array
			for(int i = 0; i < items; i++)
			{
                itemArray.Add(new SortWrapper(listViewAir.Items[i], columnGasMix));
			}

			itemArray.Sort(0, itemArray.Count, new SortWrapper.SortComparer(clickedColGasMix.ascending));

			// Remove items in listview and sort order
			listViewAir.Items.Clear();
			for(int i = 0; i < items; i++)
			{
                listViewAir.Items.Add(((SortWrapper)itemArray[i]).sortItem);
			}

			listViewAir.EndUpdate();
		}

        /// <summary>
        /// Prepares a new stop for the edit panel. The -1 passed to the constructor is replaced at
        /// once by the next free ID, and the stop joins the dive only when OK is pressed.
        /// </summary>
        private void menuItemDecoStopsNew_Click(object sender, EventArgs e)
        {
			pDecoStop = new PPCDecoStop(-1, pDive.ID);
			pDecoStop.ID = PPCDecoStops.getNextId(); 
			pDecoStop.Depth = 0;
			pDecoStop.Time = 0;
			// Tells the OK handler to add the stop to the dive's list after saving it.
			isEdit = false;

			// Show panel
			panelDecoStop.Show();
        }

        private void menuItemDecoStopsDelete_Click(object sender, EventArgs e)
        {
            if (listViewDecoStops.SelectedIndices.Count > 0)
            {
                int si = listViewDecoStops.SelectedIndices[0];
                PPCDecoStop ds = (PPCDecoStop)listViewDecoStops.Items[si].Tag;
                // Removes the stop from the dive's collection by ID, then removes its row from the
                // list.
                pDive.Stops().DeleteDecoStop(ds.ID);
                listViewDecoStops.Items.Remove(listViewDecoStops.Items[si]);
            }
        }

        /// <summary>
        /// Loads the selected row's stop into the panel. Because pDecoStop is the same object as
        /// the row's Tag, OK updates it in place.
        /// </summary>
        private void menuItemDecoStopsEdit_Click(object sender, EventArgs e)
        {
            if (listViewDecoStops.SelectedIndices.Count > 0)
            {
                try
                {

                    int si = listViewDecoStops.SelectedIndices[0];
                    pDecoStop = (PPCDecoStop)listViewDecoStops.Items[si].Tag;
                    textBoxDecoStopDepth.Text = pDecoStop.Depth.ToString();
                    textBoxDecoStopTime.Text = pDecoStop.Time.ToString();
                    isEdit = true;

                    // Show panel
                    panelDecoStop.Show();
                }
                catch (Exception ex)
                {
                    Log.WriteLog("formPPCDive", "menuItemDecoStopUpdate_Click", e.ToString());
                    System.Console.WriteLine(ex.ToString());
                }

            }
        }

        /// <summary>
        /// Resets the field to "0" when its text does not convert to a number; the converted value
        /// itself is discarded.
        /// </summary>
        private void textBoxDecoStopDepth_LostFocus(object sender, EventArgs e)
        {
            try
            {
                Convert.ToDouble(textBoxDecoStopDepth.Text);
            }
            catch
            {
                textBoxDecoStopDepth.Text = "0";
            }
        }

        /// <summary>
        /// Stop time must be a whole number, so "4.5" or letters become "0".
        /// </summary>
        private void textBoxDecoStopTime_LostFocus(object sender, EventArgs e)
        {
            try
            {
                Convert.ToInt32(textBoxDecoStopTime.Text);
            }
            catch
            {
                textBoxDecoStopTime.Text = "0";
            }
        }

		/// <summary>
		/// Shows the stop at the scroll bar's position and ignores positions outside the stop list.
		/// The index is into pDive.Stops(), not into the list view's sorted row order.
		/// </summary>
		private void vScrollBarDecoStops_ValueChanged(object sender, EventArgs e)
		{
			if (vScrollBarDecoStops.Value < 0 || vScrollBarDecoStops.Value >= pDive.Stops().Count) return;
			PPCDecoStop ds = (PPCDecoStop)pDive.Stops().getDecoStop(vScrollBarDecoStops.Value);
			labelDecoDepth.Text = ds.Depth.ToString();
			labelDecoTime.Text = ds.Time.ToString();
		}

		/// <summary>
		/// Tank counterpart: writes the tank's size and pressures into the three tank boxes on the
		/// Extra tab.
		/// </summary>
		private void vScrollBarGasMixes_ValueChanged(object sender, EventArgs e)
		{
			if (vScrollBarGasMixes.Value < 0 || vScrollBarGasMixes.Value >= pDive.Tanks().Count) return;
			PPCTank t = (PPCTank)pDive.Tanks().getTank(vScrollBarGasMixes.Value);
			textBoxTankSize.Text = t.Size;
			textBoxTankStart.Text = t.PressureStart;
			textBoxTankEnd.Text = t.PressureEnd;
		}

        /// <summary>
        /// Activating a row, a single tap as set in Load, opens it for editing.
        /// </summary>
        private void listViewDecoStops_ItemActivate(object sender, EventArgs e)
        {
            this.menuItemDecoStopsEdit_Click(sender, e);
		}

		/// <summary>
		/// New tank with empty fields and an ID from PPCTanks.getNextId; only the OK handler adds
		/// it to the dive.
		/// </summary>
		private void menuItemTankNew_Click(object sender, EventArgs e)
		{			
			pTank = new PPCTank(-1, pDive.ID);
			pTank.ID = PPCTanks.getNextId(); 
			pTank.Size = "";
			pTank.PressureEnd = "";
			pTank.PressureStart = "";
			pTank.O2 = "";
			pTank.N2 = "";
			pTank.He = "";
			isEdit = false;

			// Show panel
			panelGasMix.Show();
		}

		/// <summary>
		/// Loads the selected row's tank into the panel; OK then updates that same object in place.
		/// </summary>
		private void menuItemTankEdit_Click(object sender, EventArgs e)
		{
			if(listViewAir.SelectedIndices.Count > 0)
			{
				try
				{
					int si = listViewAir.SelectedIndices[0];
					pTank = (PPCTank)listViewAir.Items[si].Tag;
					textBoxGasMixSize.Text = pTank.Size;
					textBoxGasMixStart.Text = pTank.PressureStart;
					textBoxGasMixEnd.Text = pTank.PressureEnd;
					textBoxGasMixO2.Text = pTank.O2;
					textBoxGasMixN2.Text = pTank.N2;
					textBoxGasMixHe.Text = pTank.He;
					isEdit = true;

					// Show panel
					panelGasMix.Show();
				}
				catch(Exception ex)
				{
					Log.WriteLog("formPPCDive", "menuItemTankEdit_Click", e.ToString());
					System.Console.WriteLine(ex.ToString());
				}
			}
		}

		/// <summary>
		/// Removes the tank from the dive's collection by ID, then removes its row from the list.
		/// </summary>
		private void menuItemTankDelete_Click(object sender, EventArgs e)
		{
			if(listViewAir.SelectedIndices.Count > 0)
			{
				int si = listViewAir.SelectedIndices[0];
				PPCTank t = (PPCTank)listViewAir.Items[si].Tag;
				pDive.Tanks().DeleteTank(t.ID);
				listViewAir.Items.Remove(listViewAir.Items[si]);
			}
		}

		/// <summary>
		/// A tap on a tank row opens it for editing.
		/// </summary>
		private void listViewAir_ItemActivate(object sender, EventArgs e)
		{
			this.menuItemTankEdit_Click(sender, e);
		}

        /// <summary>
        /// Opens the buddies form, created once and kept on Program. Afterwards it reloads the
        /// buddy list and reselects the dive's buddy, so edits made there show at once.
        /// </summary>
        private void buttonBuddies_Click(object sender, System.EventArgs e)
        {
            PPCDiver cd = (PPCDiver)Program.DiverList.getIdDiver(Program.DiverList.getCurrentDiver());

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            
            if (Program.formBuddies == null)
            {
                FormPPCBuddies formPPC = new FormPPCBuddies();

                Program.formBuddies = formPPC;

                formPPC.InitForm(cd, Program.BuddyList, this);

                // Show it
                formPPC.ShowDialog();
            }
            else
            {
                FormPPCBuddies formPPC = Program.formBuddies;

                formPPC.InitForm(cd, Program.BuddyList, this);                

                // Show it
                formPPC.ShowDialog();

                formPPC.Hide();
            }			

            // Get all the buddy info
            LoadBuddies();
            this.SetBuddy();
        }

        /// <summary>
        /// Same flow for operators: open the cached form, then reload the operator list and
        /// reselect the dive's operator.
        /// </summary>
        private void buttonOperators_Click(object sender, System.EventArgs e)
        {
			PPCDiver cd = (PPCDiver)Program.DiverList.getIdDiver(Program.DiverList.getCurrentDiver());

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            
			if (Program.formOperators == null)
			{
				FormPPCOperators formPPC = new FormPPCOperators();

				Program.formOperators = formPPC;

				formPPC.InitForm(cd, Program.OperatorList, this);

				// Show it
				formPPC.ShowDialog();
			}
			else
			{
				FormPPCOperators formPPC = Program.formOperators;

				formPPC.InitForm(cd, Program.OperatorList, this);                

				// Show it
				formPPC.ShowDialog();

				formPPC.Hide();
			}			

			// Get all the operator info
			LoadOperators();
			this.SetOperator();
		}


        /// <summary>
        /// Same flow for locations. Afterwards the location list is reloaded and the dive's
        /// location reselected.
        /// </summary>
        private void buttonLocations_Click(object sender, System.EventArgs e)
        {
            PPCDiver cd = (PPCDiver)Program.DiverList.getIdDiver(Program.DiverList.getCurrentDiver());

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            
            if (Program.formLocations == null)
            {
                FormPPCLocations formPPC = new FormPPCLocations();

                Program.formLocations = formPPC;

                formPPC.InitForm(cd, Program.LocationList, this);

                // Show it
                formPPC.ShowDialog();
            }
            else
            {
                FormPPCLocations formPPC = Program.formLocations;

                formPPC.InitForm(cd, Program.LocationList, this);                

                // Show it
                formPPC.ShowDialog();

                formPPC.Hide();
            }			

            // Get all the location info
            LoadLocations();
            this.SetLocation();
		
        }

        /// <summary>
        /// Dive sites are edited through the location list, so Program.LocationList is passed here
        /// as well.
        /// </summary>
        private void buttonDiveSites_Click(object sender, System.EventArgs e)
        {
			PPCDiver cd = (PPCDiver)Program.DiverList.getIdDiver(Program.DiverList.getCurrentDiver());

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            
			if (Program.formDiveSites == null)
			{
				FormPPCDiveSites formPPC = new FormPPCDiveSites();

				Program.formDiveSites = formPPC;

				formPPC.InitForm(cd, Program.LocationList, this);

				// Show it
				formPPC.ShowDialog();
			}
			else
			{
				FormPPCDiveSites formPPC = Program.formDiveSites;

				formPPC.InitForm(cd, Program.LocationList, this);                

				// Show it
				formPPC.ShowDialog();

				formPPC.Hide();
			}			

			// Get all the location info
			LoadDiveSites();
			this.SetDiveSite();		
        }

		/// <summary>
		/// Refills the location combo from Program.LocationList, one item per location name.
		/// </summary>
		private void LoadLocations()
		{
			comboBoxLocation.SuspendLayout();
			comboBoxLocation.Items.Clear();

			for(int i=0;i<Program.LocationList.Count;i++)
			{
				comboBoxLocation.Items.Add(Program.LocationList.getLocation(i).location);
			}

			comboBoxLocation.ResumeLayout();
		}
		
		/// <summary>
		/// Lists the sites of every location whose name equals the current location text; with no
		/// match the site list is empty. It runs again whenever the location selection changes.
		/// </summary>
		private void LoadDiveSites()
		{
			comboBoxDiveSite.SuspendLayout();
			comboBoxDiveSite.Items.Clear();

			for(int i=0;i<Program.LocationList.Count;i++)
			{
				PPCLocation ploc = (PPCLocation)Program.LocationList.getLocation(i);
				if(ploc.location == comboBoxLocation.Text)
				{
					for(int j=0;j<ploc.DiveSitesCount;j++)
					{
						PPCDiveSite pds = ploc.getDiveSite(j);
						comboBoxDiveSite.Items.Add(pds.Name);
					}
				}
			}

			comboBoxDiveSite.ResumeLayout();
		}

		/// <summary>
		/// Each buddy appears as "last, first", so a stored buddy must use the same form for
		/// SetBuddy to match it.
		/// </summary>
		private void LoadBuddies()
		{
			comboBoxBuddy.SuspendLayout();
			comboBoxBuddy.Items.Clear();

			for(int i=0;i<Program.BuddyList.Count;i++)
			{
				comboBoxBuddy.Items.Add(Program.BuddyList.getBuddy(i).lastName+", "+Program.BuddyList.getBuddy(i).firstName);	
			}

			comboBoxBuddy.ResumeLayout();
		}

		/// <summary>
		/// Refills the operator combo with the operator names from Program.OperatorList.
		/// </summary>
		private void LoadOperators()
		{
			comboBoxOperator.SuspendLayout();
			comboBoxOperator.Items.Clear();

			for(int i=0; i<Program.OperatorList.Count; i++)
			{
				comboBoxOperator.Items.Add(Program.OperatorList.getOperator(i).OperatorName);
			}

			comboBoxOperator.ResumeLayout();
		}

        /// <summary>
        /// If the box was unchecked, setting it fires checkBoxKitShow_CheckStateChanged, which also
        /// loads the used kit; the direct call covers the case where it was already checked.
        /// </summary>
        private void LoadKit()
        {
            checkBoxKitShow.Checked = true;
            LoadDiveKitUsed();
        }

		/// <summary>
		/// Selects the item equal to the dive's location. If none matches and the location is not
		/// empty, the location is added to the list and selected, so the stored value is kept; with
		/// duplicates the last match stays selected.
		/// </summary>
		private void SetLocation()
		{
			bool found;
			found = false;
			for(int i=0; i<comboBoxLocation.Items.Count; i++)
			{
				if(comboBoxLocation.Items[i].ToString().Equals(pDive.Location))
				{
					comboBoxLocation.SelectedIndex = i;
					found = true;
				}
			}
			if(!found && pDive.Location != "" && pDive.Location != null)
			{
				// Doesn't exist in list yet, so add of it
				int i = comboBoxLocation.Items.Add(pDive.Location);
				comboBoxLocation.SelectedIndex = i;
			}
		}

		/// <summary>
		/// Same rule for the dive site.
		/// </summary>
		private void SetDiveSite()
		{
			bool found;
			found = false;
			for(int i=0; i<comboBoxDiveSite.Items.Count; i++)
			{
				if(comboBoxDiveSite.Items[i].ToString().Equals(pDive.Site))
				{
					comboBoxDiveSite.SelectedIndex = i;
					found = true;
				}
			}
			if(!found && pDive.Site != "" && pDive.Site != null)
			{
				// Doesn't exist in list yet, so add of it
				int i = comboBoxDiveSite.Items.Add(pDive.Site);
				comboBoxDiveSite.SelectedIndex = i;
			}
		}
		
		/// <summary>
		/// Same rule for the buddy.
		/// </summary>
		private void SetBuddy()
		{
			bool found;
			found = false;
			for(int i=0; i<comboBoxBuddy.Items.Count; i++)
			{
				if(comboBoxBuddy.Items[i].ToString() == pDive.DiveBuddy)
				{
					comboBoxBuddy.SelectedIndex = i;
					found = true;
				}
			}
			
			if(!found && pDive.DiveBuddy != "" && pDive.DiveBuddy != null)
			{
				// Doesn't exist in list yet, so add of it
				int i = comboBoxBuddy.Items.Add(pDive.DiveBuddy);
				comboBoxBuddy.SelectedIndex = i;
			}
		}

		/// <summary>
		/// Same rule for the operator.
		/// </summary>
		private void SetOperator()
		{
			bool found;
			found = false;
			for(int i=0; i<comboBoxOperator.Items.Count; i++)
			{
				if(comboBoxOperator.Items[i].ToString() == pDive.Operator)
				{
					comboBoxOperator.SelectedIndex = i;
					found = true;
				}
			}
			
			if(!found && pDive.Operator != "" && pDive.Operator != null)
			{
				// Doesn't exist in list yet, so add of it
				int i = comboBoxOperator.Items.Add(pDive.Operator);
				comboBoxOperator.SelectedIndex = i;
			}
		}

        /// <summary>
        /// Clears the drawn signature only after the user confirms; the stored signature changes
        /// only when the dive is saved on close.
        /// </summary>
        private void buttonSignatureClear_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Are you sure you want to clear the signature?", "Clear Signature", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            if (dr == DialogResult.Yes)
            {
				_signature.Clear();
            }
        }

        private void buttonGasMixesClose_Click(object sender, System.EventArgs e)
        {
			panelGasMixes.Hide();
        }

		/// <summary>
		/// Hides the panel without touching pTank, so the entry is neither saved nor added.
		/// </summary>
		private void buttonGasMixCancel_Click(object sender, EventArgs e)
		{
			panelGasMix.Hide();
		}

		/// <summary>
		/// Restores the combo to the dive's stored weather before hiding, so an unconfirmed choice
		/// is dropped.
		/// </summary>
		private void buttonWeatherCancel_Click(object sender, System.EventArgs e)
		{
			comboBoxWeather.Text = pDive.Weather;
			panelWeather.Enabled = false;
			panelWeather.Hide();
		}

		private void buttonDecoStopCancel_Click(object sender, EventArgs e)
		{
			panelDecoStop.Hide();
		}
		/// <summary>
		/// Parses the time as an integer and the depth as a float into pDecoStop, stamps and saves
		/// it, adds it to the dive if new, clears the fields and rebuilds the list. A parse or save
		/// failure is logged, and the panel is hidden either way.
		/// </summary>
		private void buttonDecoStopOK_Click(object sender, EventArgs e)
		{
			try
			{
				pDecoStop.Time = int.Parse(textBoxDecoStopTime.Text);
				pDecoStop.Depth = float.Parse(textBoxDecoStopDepth.Text);
                pDecoStop.LastUpdated=DateTime.Now;
				pDecoStop.Save();
				if(!isEdit)
				{
					pDive.Stops().Add(pDecoStop);
				}

				textBoxDecoStopDepth.Text = "";
				textBoxDecoStopTime.Text = "";
				this.ListDecoStops();
			}
			catch
			{
				Log.WriteLog("formPPCDive", "buttonDecoStopsOK_Click", e.ToString());
			}

			// hide panel
			panelDecoStop.Hide();
		}

        /// <summary>
        /// A bottom time change normalises the field and recalculates when AutoCalc is on.
        /// </summary>
        private void textBoxBottomTimeHours_LostFocus(object sender, System.EventArgs e)
        {
			if(isLoading)
				return;
			this.CheckInt(textBoxBottomTimeHours);
			if(pDiver.AutoCalc)
			{
				this.CalcDive();
			}
        }

        private void textBoxBottomTimeMinutes_LostFocus(object sender, System.EventArgs e)
        {
			if(isLoading)
				return;
			this.CheckMinutes(textBoxBottomTimeMinutes);
            if (pDiver.AutoCalc)
            {
                this.CalcDive();
            }
        }

        /// <summary>
        /// Time in feeds the surface interval. SetSI passes pDive to CalcSI, so the edited value is
        /// written to pDive first; CalcDive then runs even without AutoCalc, although SetSI itself
        /// checks AutoCalc.
        /// </summary>
        private void textBoxTimeInMinutes_LostFocus(object sender, System.EventArgs e)
        {
			if(isLoading)
				return;

            this.CheckMinutes(textBoxTimeInMinutes);
           	pDive.TimeInMinutes = this.textBoxTimeInMinutes.Text;

			this.SetSI();

			this.CalcDive();

        }

		/// <summary>
		/// Hour counterpart of the time-in minutes handler.
		/// </summary>
		private void textBoxTimeInHours_LostFocus(object sender, System.EventArgs e)
		{
			if(isLoading)
				return;

			this.CheckHour(textBoxTimeInHours);
			pDive.TimeInHours = this.textBoxTimeInHours.Text;
			
			this.SetSI();
			
			this.CalcDive();
		}

        /// <summary>
        /// Time out is only clamped to a valid hour; no calculation here reads it.
        /// </summary>
        private void textBoxTimeOutHours_LostFocus(object sender, System.EventArgs e)
        {
			if(isLoading)
				return;

			this.CheckHour(textBoxTimeOutHours);
        }

        private void textBoxTimeOutMinutes_LostFocus(object sender, System.EventArgs e)
        {
			if(isLoading)
				return;
        }

		/// <summary>
		/// Clamps a minutes field to 0-59 and pads it to two digits: "75" becomes "59", "7" becomes
		/// "07", and text that is not a number becomes "00".
		/// </summary>
		private void CheckMinutes(System.Windows.Forms.TextBox tBox)
		{
			string newText = tBox.Text;
			int minutes = 0;

			try
			{
				minutes = int.Parse(newText);
				if(minutes >= 60)
				{
					minutes = 59;
					tBox.Text = minutes.ToString();
				}
				if(minutes < 10)
				{
					tBox.Text = "0"+minutes.ToString();
				}
			}
			catch
			{
				tBox.Text = "00";
			}
		}

		/// <summary>
		/// Clamps an hour field: "30" becomes "23", "07" becomes "7", and text that is not a number
		/// becomes "0".
		/// </summary>
		private void CheckHour(System.Windows.Forms.TextBox tBox)
		{
			string newText = tBox.Text;
			int hour;

			try
			{
				hour = int.Parse(newText);
				if(hour > 23)
					hour = 23;
				tBox.Text = hour.ToString();
			}
			catch
			{
				tBox.Text = "0";
			}
		}

		/// <summary>
		/// Rewrites an integer field in canonical form: "007" becomes "7", and anything that is not
		/// an integer, including an empty field, becomes empty.
		/// </summary>
		private void CheckInt(System.Windows.Forms.TextBox tBox)
		{
			string newText = tBox.Text;
			int val;

			try
			{
				val = int.Parse(newText);
				tBox.Text = val.ToString();
			}
			catch
			{
				tBox.Text = "";
			}
		}

        /// <summary>
        /// Adds bottom time to time in and writes the time out, wrapping at midnight. If any of the
        /// four inputs is empty, the time out is left unchanged.
        /// </summary>
        private void CalculateTimeOut()
        {
			try
			{
				if(textBoxTimeInHours.Text == "")
					return;
				int hi = int.Parse(textBoxTimeInHours.Text);
				if(textBoxTimeInMinutes.Text == "")
					return;
				int mi = int.Parse(textBoxTimeInMinutes.Text);

				if(textBoxBottomTimeHours.Text == "")
					return;
				int hb = int.Parse(textBoxBottomTimeHours.Text);
				if(textBoxBottomTimeMinutes.Text == "")
					return;
				int mb = int.Parse(textBoxBottomTimeMinutes.Text);
			
				int h, m, mTot;
				
				// calc time out minute		
				mTot = mi + mb;
				// Carries whole hours out of the minute sum: 10:45 plus 1:30 gives 75 minutes, so
				// one hour carries and 15 minutes remain.
				m = mTot / 60;
				mTot = mTot % 60;
	
				// calc time out hour
				h = hi + hb + m;
				// Hours wrap past midnight: the example gives 10+1+1 = 12, while 23:50 plus 0:20
				// gives 0:10.
				h = h % 24;

				textBoxTimeOutHours.Text = h.ToString();
				if(mTot<10)
				{
					textBoxTimeOutMinutes.Text = "0"+mTot.ToString();
				}
				else
				{
					textBoxTimeOutMinutes.Text = mTot.ToString();
				}
			}
			catch(Exception ex)
			{
				Log.WriteLog("formPPCDive", "CalculateTimeOut", ex.ToString());
			}
        }

        /// <summary>
        /// An empty depth is accepted; a depth that does not parse is cleared and focus goes back
        /// to the field.
        /// </summary>
        private void textBoxDepth_LostFocus(object sender, System.EventArgs e)
        {
			if(isLoading)
				return;

			if(textBoxDepth.Text != "")
			{
				try
				{
					float test;
					// Parsed only to test the text; CalcDive parses it again.
					test = float.Parse(textBoxDepth.Text);

                    if (pDiver.AutoCalc)
                    {
                        CalcDive();
                    }
				}
				catch
				{
					textBoxDepth.Focus();
					textBoxDepth.Text = "";
				}
			}
        }

		private void textBoxSIHours_LostFocus(object sender, System.EventArgs e)
		{
			// Surface interval edits are normalised but never trigger CalcDive, and unlike most
			// handlers these run during loading too.
			this.CheckInt(textBoxSIHours);
		}

		private void textBoxSIMinutes_LostFocus(object sender, System.EventArgs e)
		{
			this.CheckMinutes(textBoxSIMinutes);
		}

		/// <summary>
		/// Recomputes the three derived labels and the outgoing pressure group. ABT is bottom time
		/// in minutes, RNT comes from the table for the depth and incoming group, TBT is ABT plus
		/// RNT, and the table's group for TBT at that depth becomes PG out. A bottom time of 0:45
		/// with an RNT of 12 gives ABT 45 and TBT 57.
		/// </summary>
		private void CalcDive()
		{
			try
			{
				// Reset first, so an early return shows "N/A" rather than stale values.
				labelABT.Text = "N/A";
				labelRNT.Text = "N/A";
				labelTBT.Text = "N/A";

				if(textBoxDepth.Text == "")
					return;
				double depth = double.Parse(textBoxDepth.Text);
			
				if(textBoxBottomTimeHours.Text == "" ||
					textBoxBottomTimeMinutes.Text == "")
					return;
				int h = int.Parse(textBoxBottomTimeHours.Text);
				int m = int.Parse(textBoxBottomTimeMinutes.Text);

				// ABT needs only the bottom time, so it is shown even when no table is available.
				labelABT.Text = (h*60 + m).ToString();

				if(tableId == -1)
				{
					return;
				}

				int rnt, tbt;
				string pgOut;
				string pg; // Pressure group will be taken from the Pressure Group IN combo box

				pg = comboBoxPGIn.Text;
				if(pg == "")
				{
					// Dive has not SI 
					rnt = 0;
					// No incoming group means no earlier dive to count, so RNT is 0.
					labelRNT.Text = "0";
				}
				else
				{
					rnt = PPCDive.calcResidualNitrogen(this.tableId, depth, pg);
					labelRNT.Text = rnt.ToString();
				}

				// -1 from the table means no residual time was found for this depth and group; RNT
				// and TBT are blanked and PG out is left as it was.
				if(rnt == -1)
				{
					labelRNT.Text = "";
					labelTBT.Text = "";
				}
				else
				{
					// convert dive time to minutes
					tbt = (h*60 + m) + rnt;
					labelTBT.Text = tbt.ToString();
					
                    pgOut = PPCDive.findPG(tableId,tbt,depth);
					// Stored on pDive first because LoadPressureGroupOut selects the combo item
					// from pDive.
					pDive.PressureGroupOut = pgOut;
					LoadPressureGroupOut();
				}
			}
			catch(Exception ex)
			{
				Log.WriteLog("formPPCDive", "CalcDive", ex.ToString());
			}
		}

		private void comboBoxPGIn_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(isLoading)
				return;

			// Changing the incoming group reruns the calculation when AutoCalc is on.
			if(pDiver.AutoCalc)
			{
				CalcDive();
			}
		}

		/// <summary>
		/// Copies the panel text into pTank as typed, with no number checks, then stamps and saves
		/// it and adds it to the dive if new. Afterwards it clears the fields and rebuilds the tank
		/// list.
		/// </summary>
		private void buttonGasMixOK_Click(object sender, EventArgs e)
		{
			pTank.Size = textBoxGasMixSize.Text;
			pTank.PressureStart = textBoxGasMixStart.Text;
			pTank.PressureEnd = textBoxGasMixEnd.Text;
			pTank.O2 = textBoxGasMixO2.Text;
			pTank.N2 = textBoxGasMixN2.Text;
			pTank.He = textBoxGasMixHe.Text;
            pTank.LastUpdated=DateTime.Now;
			pTank.Save();
			if(!isEdit)
			{
				pDive.Tanks().Add(pTank);
			}

			// hide panel
			panelGasMix.Hide();

			textBoxGasMixSize.Text = "";
			textBoxGasMixStart.Text = "";
			textBoxGasMixEnd.Text = "";
			textBoxGasMixO2.Text = "";
			textBoxGasMixN2.Text = "";
			textBoxGasMixHe.Text = "";

			this.ListTanks();
		}

		/// <summary>
		/// Rebuilds the tab-dependent menu items on every tab change. Air, Deco, Weather and Weight
		/// are removed wherever they are; Main then adds Weather, plus Deco when the diver tracks
		/// deco, and Extra adds Weight, plus Air when the diver tracks gas. Other tabs get none of
		/// them, and tabs are told apart by their text.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i = tabControl1.SelectedIndex;

            // IndexOf guards each removal, so an item that is already absent is skipped.
            if (menuItemOther.MenuItems.IndexOf(menuItemAir) != -1)
            {
                menuItemOther.MenuItems.Remove(menuItemAir);
            }

            if (menuItemOther.MenuItems.IndexOf(menuItemDecoStop) != -1)
            {
                menuItemOther.MenuItems.Remove(menuItemDecoStop);
            }

			if( mainMenu1.MenuItems.IndexOf(menuItemWeather) != -1)
			{
				mainMenu1.MenuItems.Remove(menuItemWeather);
			}
			
			if( mainMenu1.MenuItems.IndexOf(menuItemWeight) != -1)
			{
				mainMenu1.MenuItems.Remove(menuItemWeight);
			}

			if(tabControl1.TabPages[i].Text == "Main" )
			{
				if(pDiver.Deco)
				{
					menuItemOther.MenuItems.Add(menuItemDecoStop);				
				}
				mainMenu1.MenuItems.Add(menuItemWeather);	
			}
			
			if(tabControl1.TabPages[i].Text == "Extra" )
			{
                if(pDiver.Gas)
				{
					menuItemOther.MenuItems.Add(menuItemAir);				
				}
				mainMenu1.MenuItems.Add(menuItemWeight);			
			}
		}

		private void buttonWeatherOK_Click(object sender, System.EventArgs e)
		{
			// Stores the chosen weather on pDive at once, then refreshes the picture at the
			// screen's resolution.
			pDive.Weather = comboBoxWeather.Text;

            SizeF pixelDimensions = this.CurrentAutoScaleDimensions;
			if(pixelDimensions.Height == 192)
			{
				SetWeatherImageVGA();
			}
			else
			{
				SetWeatherImage();
			}

			panelWeather.Hide();
		}

        /// <summary>
        /// Maps the seven weather names of comboBoxWeather to images 0-6 in the same order. Null
        /// clears the picture; any other text, including an empty one, leaves the previous picture
        /// in place.
        /// </summary>
        public void SetWeatherImage()
        {
            if (pDive.Weather == null)
            {
                pictureBoxWeather.Image = null;
                return;
            }

            switch (pDive.Weather)
            {
                case "Sunny":
                    pictureBoxWeather.Image = this.imageListWeather.Images[0];
                    break;
                case "Partly Cloudy":
                    pictureBoxWeather.Image = this.imageListWeather.Images[1];
                    break;
                case "Mostly Cloudy":
                    pictureBoxWeather.Image = this.imageListWeather.Images[2];
                    break;
                case "Cloudy":
                    pictureBoxWeather.Image = this.imageListWeather.Images[3];
                    break;
                case "Scattered Showers":
                    pictureBoxWeather.Image = this.imageListWeather.Images[4];
                    break;
                case "Showers":
                    pictureBoxWeather.Image = this.imageListWeather.Images[5];
                    break;
                case "Snow":
                    pictureBoxWeather.Image = this.imageListWeather.Images[6];
                    break;
                default:
                    return;
            }
        }

		/// <summary>
		/// Same mapping with the 80x80 images used on 192-DPI screens.
		/// </summary>
		public void SetWeatherImageVGA()
		{
            if (pDive.Weather == null)
            {
                pictureBoxWeather.Image = null;
                return;
            }

			switch (pDive.Weather)
			{
				case "Sunny":
					pictureBoxWeather.Image = this.imageListWeatherVGA.Images[0];
					break;
				case "Partly Cloudy":
					pictureBoxWeather.Image = this.imageListWeatherVGA.Images[1];
					break;
				case "Mostly Cloudy":
					pictureBoxWeather.Image = this.imageListWeatherVGA.Images[2];
					break;
				case "Cloudy":
					pictureBoxWeather.Image = this.imageListWeatherVGA.Images[3];
					break;
				case "Scattered Showers":
					pictureBoxWeather.Image = this.imageListWeatherVGA.Images[4];
					break;
				case "Showers":
					pictureBoxWeather.Image = this.imageListWeatherVGA.Images[5];
					break;
				case "Snow":
					pictureBoxWeather.Image = this.imageListWeatherVGA.Images[6];
					break;
				default:
					return;
			}
		}

        /// <summary>
        /// Checking the box locks editing; unchecking re-enables it and also clears the drawn
        /// signature.
        /// </summary>
        private void checkBoxLock_CheckStateChanged(object sender, System.EventArgs e)
        {
            if (checkBoxLock.Checked)
            {
                LockDive();
            }
            else
            {
                UnlockDive();                
                _signature.Clear();
            }
        }

        /// <summary>
        /// Disables the editing controls and menu commands of a locked dive. The lock box itself
        /// stays enabled so the dive can be unlocked, and the dive is still saved on close.
        /// UnlockDive must cover the same controls.
        /// </summary>
        private void LockDive()
        {
            textBoxDive.Enabled = false;
            comboBoxLocation.Enabled = false;
            comboBoxDiveSite.Enabled = false;
            comboBoxPGIn.Enabled = false;
            comboBoxPGOut.Enabled = false;
            textBoxSIHours.Enabled = false;
            textBoxSIMinutes.Enabled = false;
            textBoxDepth.Enabled = false;
            textBoxTimeInHours.Enabled = false;
            textBoxTimeInMinutes.Enabled = false;
            textBoxSIHours.Enabled = false;
            textBoxSIMinutes.Enabled = false;
            textBoxBottomTimeHours.Enabled = false;
            textBoxBottomTimeMinutes.Enabled = false;
            textBoxTimeOutHours.Enabled = false;
            textBoxTimeOutMinutes.Enabled = false;

            checkBoxConditionFresh.Enabled = false;
            checkBoxConditionBoat.Enabled = false;
            checkBoxConditionCurrent.Enabled = false;
            checkBoxConditionSalt.Enabled = false;
            checkBoxConditionShore.Enabled = false;
            checkBoxConditionSurf.Enabled = false;
            checkBoxConditionSurge.Enabled = false;
            checkBoxConditionWaves.Enabled = false;

            checkBoxProtectionBoots.Enabled = false;
            checkBoxProtectionDrySuit.Enabled = false;
            checkBoxProtectionGloves.Enabled = false;
            checkBoxProtectionHood.Enabled = false;
            checkBoxProtectionNoSuit.Enabled = false;
            checkBoxProtectionSemiDry.Enabled = false;
            checkBoxProtectionShorty.Enabled = false;
            checkBoxProtectionWetSuit.Enabled = false;


            checkBoxSafety.Enabled = false;

            textBoxVisibility.Enabled = false;

            textBoxTankEnd.Enabled = false;
            textBoxTankStart.Enabled = false;
            textBoxTankSize.Enabled = false;

            textBoxWeight.Enabled = false;

            textBoxTemperatureAir.Enabled = false;
            textBoxTemperatureBottom.Enabled = false;
            textBoxTemperatureSurface.Enabled = false;

            comboBoxOperator.Enabled = false;

            comboBoxBuddy.Enabled = false;
            radioButtonBuddy.Enabled = false;
            radioButtonDiveMaster.Enabled = false;
            radioButtonInstructor.Enabled = false;

            areaSignature.Enabled = false;
            _signature.Enabled = false;
            comboBoxDiveType.Enabled = false;
            buttonSignatureClear.Enabled = false;
            dateTimePickerDiveDate.Enabled = false;


            menuItemTankDelete.Enabled = false;
            menuItemTankNew.Enabled = false;
            menuItemTankEdit.Enabled = false;

            menuItemWeather.Enabled = false;

            menuItemDecoStopsDelete.Enabled = false;
            menuItemDecoStopsNew.Enabled = false;
            menuItemDecoStopsEdit.Enabled = false;
        }

        /// <summary>
        /// Mirror of LockDive; Closing also calls it, so the controls are enabled again after every
        /// close.
        /// </summary>
        private void UnlockDive()
        {
            textBoxDive.Enabled = true;
            comboBoxLocation.Enabled = true;
            comboBoxDiveSite.Enabled = true;
            comboBoxPGIn.Enabled = true;
            comboBoxPGOut.Enabled = true;
            textBoxSIHours.Enabled = true;
            textBoxSIMinutes.Enabled = true;
            textBoxDepth.Enabled = true;
            textBoxTimeInHours.Enabled = true;
            textBoxTimeInMinutes.Enabled = true;
            textBoxSIHours.Enabled = true;
            textBoxSIMinutes.Enabled = true;
            textBoxBottomTimeHours.Enabled = true;
            textBoxBottomTimeMinutes.Enabled = true;
            textBoxTimeOutHours.Enabled = true;
            textBoxTimeOutMinutes.Enabled = true;

            checkBoxConditionFresh.Enabled = true;
            checkBoxConditionBoat.Enabled = true;
            checkBoxConditionCurrent.Enabled = true;
            checkBoxConditionSalt.Enabled = true;
            checkBoxConditionShore.Enabled = true;
            checkBoxConditionSurf.Enabled = true;
            checkBoxConditionSurge.Enabled = true;
            checkBoxConditionWaves.Enabled = true;

            checkBoxProtectionBoots.Enabled = true;
            checkBoxProtectionDrySuit.Enabled = true;
            checkBoxProtectionGloves.Enabled = true;
            checkBoxProtectionHood.Enabled = true;
            checkBoxProtectionNoSuit.Enabled = true;
            checkBoxProtectionSemiDry.Enabled = true;
            checkBoxProtectionShorty.Enabled = true;
            checkBoxProtectionWetSuit.Enabled = true;


            checkBoxSafety.Enabled = true;

            textBoxVisibility.Enabled = true;

            textBoxTankEnd.Enabled = true;
            textBoxTankStart.Enabled = true;
            textBoxTankSize.Enabled = true;

            textBoxWeight.Enabled = true;

            textBoxTemperatureAir.Enabled = true;
            textBoxTemperatureBottom.Enabled = true;
            textBoxTemperatureSurface.Enabled = true;

            comboBoxOperator.Enabled = true;

            comboBoxBuddy.Enabled = true;
            radioButtonBuddy.Enabled = true;
            radioButtonDiveMaster.Enabled = true;
            radioButtonInstructor.Enabled = true;

            areaSignature.Enabled = true;
            _signature.Enabled = true;
            comboBoxDiveType.Enabled = true;
            buttonSignatureClear.Enabled = true;
            dateTimePickerDiveDate.Enabled = true;


            menuItemTankDelete.Enabled = true;
            menuItemTankNew.Enabled = true;
            menuItemTankEdit.Enabled = true;

            menuItemWeather.Enabled = true;

            menuItemDecoStopsDelete.Enabled = true;
            menuItemDecoStopsNew.Enabled = true;
            menuItemDecoStopsEdit.Enabled = true;
        }

        private void menuItemUnitMetric_Click(object sender, System.EventArgs e)
        {
            // Only the menu check marks change here; Closing sets pDive.Unit from them when
            // saving.
            menuItemUnitMetric.Checked = true;
            menuItemUnitImperial.Checked = false;
        }

        private void menuItemUnitImperial_Click(object sender, System.EventArgs e)
        {
            menuItemUnitMetric.Checked = false;
            menuItemUnitImperial.Checked = true;
        }

        /// <summary>
        /// A new date changes the interval since the previous dive, so the interval and the dive
        /// calculation are redone; the date is stored on pDive first because CalcSI receives pDive.
        /// </summary>
        private void dateTimePickerDiveDate_ValueChanged(object sender, System.EventArgs e)
        {
            if (isLoading)
                return;

            pDive.DiveDate = dateTimePickerDiveDate.Value;
            SetSI();
            CalcDive();
        }

		/// <summary>
		/// When AutoCalc is on and nothing is loading, computes the interval from the previous dive
		/// to this one. An interval of a day or more, or exactly zero, clears both SI fields and PG
		/// in. Otherwise it shows hours and padded minutes (2 hours 5 minutes as "2" and "05") and
		/// looks up PG in.
		/// </summary>
		private void SetSI()
		{
            if (pDiver.AutoCalc && !isLoading)
			{
                // The result's Days, Hours and Minutes drive the branches below.
                SurfaceInterval si = Program.DiveList.CalcSI(prevDive, pDive);

				if(si.Days > 0 || (si.Days == 0 && si.Hours == 0 && si.Minutes== 0) )
				{
					textBoxSIHours.Text = "";
					textBoxSIMinutes.Text = "";
					comboBoxPGIn.Text = "";
				}
				else
				{
					textBoxSIHours.Text = si.Hours.ToString();
					if(si.Minutes < 10)
					{
						textBoxSIMinutes.Text = "0"+si.Minutes.ToString();
					}
					else
					{
						textBoxSIMinutes.Text = si.Minutes.ToString();
					}
					
					this.SetInPG(si);
				}
			}			
		}

		/// <summary>
		/// Looks up the incoming group in the table from the previous dive's outgoing group and the
		/// interval.
		/// </summary>
		private void SetInPG(SurfaceInterval si)
		{
			comboBoxPGIn.Text = PPCDive.FindSIPG(this.tableId,prevDive.PressureGroupOut,si);
		}

		private void comboBoxLocation_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Changing the location reloads the site list for the new location.
			LoadDiveSites();
		}

		private void buttonDecoStopsClose_Click(object sender, EventArgs e)
		{
			// Closes the deco stop list panel and the single-stop panel together.
			this.Enabled = true;
			this.panelDecoStops.Visible = false;
			this.panelDecoStop.Visible = false;
		}

        private void vScrollBarForm_ValueChanged_1(object sender, EventArgs e)
        {
            // Moves the scrolling panel up by the bar's value, so a value of 40 puts its top at
            // -40.
            this.panelScroll.Top = -1 * this.vScrollBarForm.Value;
        }

        private void inputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            // When the soft keyboard opens, the bar ranges from 0 to the keyboard height plus 10
            // pixels. When it closes, the panel returns to the top and the bar is hidden.
            if (inputPanel1.Enabled)
            {
                vScrollBarForm.Minimum = 0;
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

		/// <summary>
		/// Remembers the clicked column for later refreshes, flips its direction and sorts the
		/// rows, so clicking the same header again reverses the order. Each ColHeader keeps its own
		/// flag, so switching columns flips that column's previous direction.
		/// </summary>
		private void listViewDecoStops_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			ColHeader col = (ColHeader)listViewDecoStops.Columns[e.Column];
			clickedColDecoStop = col;
			columnDecoStop = e.Column;

			// Toggle column sort order
			col.ascending = !col.ascending;

			// Get number of items in the list
			int items = listViewDecoStops.Items.Count;

			listViewDecoStops.BeginUpdate();

			ArrayList itemArray = new ArrayList();

			// Put all items in array
			for(int i=0;i<items;i++)
			{
				itemArray.Add(new SortWrapper(listViewDecoStops.Items[i], e.Column));
			}

			// Sort it
			itemArray.Sort(0,itemArray.Count,new SortWrapper.SortComparer(col.ascending));

			// Remove items in listview and sort order
			listViewDecoStops.Items.Clear();
			for(int i=0;i<items;i++)
			{
				listViewDecoStops.Items.Add(((SortWrapper)itemArray[i]).sortItem);
			}

			listViewDecoStops.EndUpdate();
		}

		/// <summary>
		/// Tank counterpart of the deco stop column click: remember the column, flip its direction,
		/// then sort.
		/// </summary>
		private void listViewAir_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			ColHeader col = (ColHeader)listViewAir.Columns[e.Column];
			clickedColGasMix = col;
			columnGasMix = e.Column;

			// Toggle column sort order
			col.ascending = !col.ascending;

			// Get number of items in the list
			int items = listViewAir.Items.Count;

			listViewAir.BeginUpdate();

			ArrayList itemArray = new ArrayList();

			// Put all items in array
			for(int i=0;i<items;i++)
			{
				itemArray.Add(new SortWrapper(listViewAir.Items[i], e.Column));
			}

			// Sort it
			itemArray.Sort(0,itemArray.Count,new SortWrapper.SortComparer(col.ascending));

			// Remove items in listview and sort order
			listViewAir.Items.Clear();
			for(int i=0;i<items;i++)
			{
				listViewAir.Items.Add(((SortWrapper)itemArray[i]).sortItem);
			}

			listViewAir.EndUpdate();
		}

        /// <summary>
        /// Switches between the kit linked to this dive and the full kit list, in which the linked
        /// items are checked.
        /// </summary>
        private void checkBoxKitShow_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxKitShow.Checked)
                LoadDiveKitUsed();
            else
                LoadDiveKitAll();
        }

        /// <summary>
        /// Lists the dive's linked kit with every row checked and the DiveKit in Tag; the details
        /// are looked up by kit ID in Program.DiveKitList. isKitLoading keeps the check handler
        /// from treating these rows as new links.
        /// </summary>
        private void LoadDiveKitUsed()
        {
            DiveKit ki;
            ListViewItem lvi;
            int i;

            listViewKit.SuspendLayout();
            listViewKit.Items.Clear();
            isKitLoading = true;

            // Gets all the dive kit
            PPCDiveKits dbAllKits = Program.DiveKitList;

            // Get the dive kits for this dive
            PPCKitsDive dkps = pDive.Kit;
            for (i = 0; i < dkps.Count; i++)
            {
                PPCKitDive dkp = dkps.getKitDive(i);
                ki = dbAllKits.getIDDiveKit(dkp.KitID);
                lvi = new ListViewItem();
                // Set before the row is added; the guard flag covers any ItemCheck raised while
                // adding.
                lvi.Checked = true;
                lvi.SubItems.Add(ki.type);
                lvi.SubItems.Add(ki.brand);
                lvi.SubItems.Add(ki.model);
                lvi.Tag = ki;
                listViewKit.Items.Add(lvi);
            }

            listViewKit.ResumeLayout();
            isKitLoading = false;
        }

        /// <summary>
        /// Lists every kit item and checks those whose ID appears among the dive's links. The inner
        /// scan makes this one comparison per kit item and link pair.
        /// </summary>
        private void LoadDiveKitAll()
        {
            DiveKit ki;
            ListViewItem lvi;
            int i, j;

            isKitLoading = true;

            listViewKit.SuspendLayout();
            listViewKit.Items.Clear();

            // Gets all the dive kit
            PPCDiveKits dbAllKits = Program.DiveKitList;

            // Get the dive kits
            PPCKitsDive dkps = pDive.Kit;

            for (i = 0; i < dbAllKits.Count; i++)
            {
                ki = dbAllKits.getDiveKit(i);
                lvi = new ListViewItem();
                lvi.SubItems.Add(ki.type);
                lvi.SubItems.Add(ki.brand);
                lvi.SubItems.Add(ki.model);
                lvi.Tag = ki;
                for (j = 0; j < dkps.Count; j++)
                {
                    PPCKitDive dkp = dkps.getKitDive(j);
                    if (dkp.KitID == ki.ID)
                    {
                        lvi.Checked = true;
                    }
                }
                listViewKit.Items.Add(lvi);
            }

            listViewKit.ResumeLayout();
            isKitLoading = false;
        }
        /// <summary>
        /// Keeps the dive's in-memory kit links in step with the check boxes. Unchecking removes
        /// the link for that kit ID, and checking adds a new link with the next free ID. Nothing
        /// reaches storage until SaveKit runs on close.
        /// </summary>
        private void listViewKit_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!isKitLoading)
            {
                PPCKitsDive dkps = pDive.Kit;
                DiveKit ki = null;
                ListViewItem lvi = listViewKit.Items[e.Index];
                ki = (DiveKit)lvi.Tag;
                // NewValue is the state the box is about to take, not the one it has now.
                if (e.NewValue == CheckState.Unchecked)
                {
                    // Delete the item
                    ki = (DiveKit)lvi.Tag;
                    PPCKitDive dkp = dkps.getKitDiveByKitID(ki.ID);
                    dkps.Remove(dkp);
                }
                else
                {
                    // New item
                    PPCKitDive dkp = new PPCKitDive(-1,pDive.ID);
                    dkp.ID = PPCKitsDive.getNextId();
                    dkp.KitID = ki.ID;
                    dkp.LastUpdated = System.DateTime.Now;
                    dkps.Add(dkp);
                }
            }

        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer components, and base.Dispose handles the controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPPCDive));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemUnit = new System.Windows.Forms.MenuItem();
			this.menuItemUnitMetric = new System.Windows.Forms.MenuItem();
			this.menuItemUnitImperial = new System.Windows.Forms.MenuItem();
			this.menuItemPlan = new System.Windows.Forms.MenuItem();
			this.menuItemProfile = new System.Windows.Forms.MenuItem();
			this.menuItemOther = new System.Windows.Forms.MenuItem();
			this.menuItemGPS = new System.Windows.Forms.MenuItem();
			this.menuItemAir = new System.Windows.Forms.MenuItem();
			this.menuItemDecoStop = new System.Windows.Forms.MenuItem();
			this.menuItemWeight = new System.Windows.Forms.MenuItem();
			this.menuItemWeather = new System.Windows.Forms.MenuItem();
			this.panelScroll = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageMain = new System.Windows.Forms.TabPage();
			this.panelDecoStop = new System.Windows.Forms.Panel();
			this.label40 = new System.Windows.Forms.Label();
			this.textBoxDecoStopTime = new System.Windows.Forms.TextBox();
			this.textBoxDecoStopDepth = new System.Windows.Forms.TextBox();
			this.label39 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.buttonDecoStopCancel = new System.Windows.Forms.Button();
			this.buttonDecoStopOK = new System.Windows.Forms.Button();
			this.panelDecoStops = new System.Windows.Forms.Panel();
			this.buttonDecoStopsClose = new System.Windows.Forms.Button();
			this.listViewDecoStops = new System.Windows.Forms.ListView();
			this.contextMenuDecoStops = new System.Windows.Forms.ContextMenu();
			this.menuItemDecoStopsNew = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItemDecoStopsEdit = new System.Windows.Forms.MenuItem();
			this.menuItemDecoStopsDelete = new System.Windows.Forms.MenuItem();
			this.label37 = new System.Windows.Forms.Label();
			this.labelTBT = new System.Windows.Forms.Label();
			this.labelABT = new System.Windows.Forms.Label();
			this.labelRNT = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.label51 = new System.Windows.Forms.Label();
			this.label50 = new System.Windows.Forms.Label();
			this.panelWeather = new System.Windows.Forms.Panel();
			this.comboBoxWeather = new System.Windows.Forms.ComboBox();
			this.label41 = new System.Windows.Forms.Label();
			this.buttonWeatherCancel = new System.Windows.Forms.Button();
			this.buttonWeatherOK = new System.Windows.Forms.Button();
			this.panelDecoStopShow = new System.Windows.Forms.Panel();
			this.labelDecoTime = new System.Windows.Forms.Label();
			this.labelDecoDepth = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.vScrollBarDecoStops = new System.Windows.Forms.VScrollBar();
			this.textBoxDepth = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.textBoxBottomTimeMinutes = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.textBoxBottomTimeHours = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.textBoxTimeOutMinutes = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.textBoxTimeOutHours = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.textBoxTimeInMinutes = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBoxTimeInHours = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBoxSIMinutes = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBoxSIHours = new System.Windows.Forms.TextBox();
			this.checkBoxSafety = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.pictureBoxWeather = new System.Windows.Forms.PictureBox();
			this.comboBoxPGOut = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxPGIn = new System.Windows.Forms.ComboBox();
			this.pictureBoxProfile = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxLocation = new System.Windows.Forms.ComboBox();
			this.comboBoxDiveSite = new System.Windows.Forms.ComboBox();
			this.dateTimePickerDiveDate = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxDive = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPageExtra = new System.Windows.Forms.TabPage();
			this.panelGasMix = new System.Windows.Forms.Panel();
			this.textBoxGasMixHe = new System.Windows.Forms.TextBox();
			this.label47 = new System.Windows.Forms.Label();
			this.textBoxGasMixN2 = new System.Windows.Forms.TextBox();
			this.textBoxGasMixO2 = new System.Windows.Forms.TextBox();
			this.label48 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.textBoxGasMixSize = new System.Windows.Forms.TextBox();
			this.label46 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.textBoxGasMixEnd = new System.Windows.Forms.TextBox();
			this.textBoxGasMixStart = new System.Windows.Forms.TextBox();
			this.label44 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.buttonGasMixCancel = new System.Windows.Forms.Button();
			this.buttonGasMixOK = new System.Windows.Forms.Button();
			this.panelGasMixes = new System.Windows.Forms.Panel();
			this.listViewAir = new System.Windows.Forms.ListView();
			this.contextMenuGasMixes = new System.Windows.Forms.ContextMenu();
			this.menuItemTankNew = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItemTankEdit = new System.Windows.Forms.MenuItem();
			this.menuItemTankDelete = new System.Windows.Forms.MenuItem();
			this.buttonGasMixesClose = new System.Windows.Forms.Button();
			this.label42 = new System.Windows.Forms.Label();
			this.vScrollBarGasMixes = new System.Windows.Forms.VScrollBar();
			this.label34 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.textBoxTankEnd = new System.Windows.Forms.TextBox();
			this.textBoxTankSize = new System.Windows.Forms.TextBox();
			this.textBoxTankStart = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.pictureBoxTank = new System.Windows.Forms.PictureBox();
			this.pictureBoxWeight = new System.Windows.Forms.PictureBox();
			this.textBoxVisibility = new System.Windows.Forms.TextBox();
			this.pictureBoxVisibility = new System.Windows.Forms.PictureBox();
			this.textBoxWeight = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.textBoxTemperatureBottom = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.pictureBoxWaterline = new System.Windows.Forms.PictureBox();
			this.textBoxTemperatureAir = new System.Windows.Forms.TextBox();
			this.textBoxTemperatureSurface = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.checkBoxConditionSurge = new System.Windows.Forms.CheckBox();
			this.checkBoxConditionSurf = new System.Windows.Forms.CheckBox();
			this.checkBoxConditionCurrent = new System.Windows.Forms.CheckBox();
			this.checkBoxConditionWaves = new System.Windows.Forms.CheckBox();
			this.checkBoxConditionBoat = new System.Windows.Forms.CheckBox();
			this.checkBoxConditionShore = new System.Windows.Forms.CheckBox();
			this.checkBoxConditionSalt = new System.Windows.Forms.CheckBox();
			this.checkBoxConditionFresh = new System.Windows.Forms.CheckBox();
			this.label24 = new System.Windows.Forms.Label();
			this.checkBoxProtectionHood = new System.Windows.Forms.CheckBox();
			this.checkBoxProtectionBoots = new System.Windows.Forms.CheckBox();
			this.checkBoxProtectionGloves = new System.Windows.Forms.CheckBox();
			this.checkBoxProtectionDrySuit = new System.Windows.Forms.CheckBox();
			this.checkBoxProtectionSemiDry = new System.Windows.Forms.CheckBox();
			this.checkBoxProtectionWetSuit = new System.Windows.Forms.CheckBox();
			this.checkBoxProtectionShorty = new System.Windows.Forms.CheckBox();
			this.checkBoxProtectionNoSuit = new System.Windows.Forms.CheckBox();
			this.label23 = new System.Windows.Forms.Label();
			this.tabPageBuddy = new System.Windows.Forms.TabPage();
			this.comboBoxOperator = new System.Windows.Forms.ComboBox();
			this.areaSignature = new System.Windows.Forms.Panel();
			this.checkBoxLock = new System.Windows.Forms.CheckBox();
			this.label22 = new System.Windows.Forms.Label();
			this.radioButtonInstructor = new System.Windows.Forms.RadioButton();
			this.radioButtonDiveMaster = new System.Windows.Forms.RadioButton();
			this.buttonSignatureClear = new System.Windows.Forms.Button();
			this.radioButtonBuddy = new System.Windows.Forms.RadioButton();
			this.comboBoxBuddy = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.comboBoxOperatorRating = new System.Windows.Forms.ComboBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.tabPageNotes = new System.Windows.Forms.TabPage();
			this.comboBoxDiveRating = new System.Windows.Forms.ComboBox();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.textBoxNotes = new System.Windows.Forms.TextBox();
			this.comboBoxDiveType = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.tabPageKit = new System.Windows.Forms.TabPage();
			this.checkBoxKitShow = new System.Windows.Forms.CheckBox();
			this.listViewKit = new System.Windows.Forms.ListView();
			this.columnHeaderDepth = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTime = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderIn = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderOut = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderO2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderN2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderHe = new System.Windows.Forms.ColumnHeader();
			this.imageListWeather = new System.Windows.Forms.ImageList();
			this.panelMain = new System.Windows.Forms.Panel();
			this.vScrollBarForm = new System.Windows.Forms.VScrollBar();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
			this.label53 = new System.Windows.Forms.Label();
			this.imageListWeatherVGA = new System.Windows.Forms.ImageList();
			this.panelScroll.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPageMain.SuspendLayout();
			this.panelDecoStop.SuspendLayout();
			this.panelDecoStops.SuspendLayout();
			this.panelWeather.SuspendLayout();
			this.panelDecoStopShow.SuspendLayout();
			this.tabPageExtra.SuspendLayout();
			this.panelGasMix.SuspendLayout();
			this.panelGasMixes.SuspendLayout();
			this.tabPageBuddy.SuspendLayout();
			this.tabPageNotes.SuspendLayout();
			this.tabPageKit.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItemUnit);
			this.mainMenu1.MenuItems.Add(this.menuItemPlan);
			this.mainMenu1.MenuItems.Add(this.menuItemProfile);
			this.mainMenu1.MenuItems.Add(this.menuItemOther);
			this.mainMenu1.MenuItems.Add(this.menuItemWeight);
			this.mainMenu1.MenuItems.Add(this.menuItemWeather);
			// 
			// menuItemUnit
			// 
			this.menuItemUnit.MenuItems.Add(this.menuItemUnitMetric);
			this.menuItemUnit.MenuItems.Add(this.menuItemUnitImperial);
			this.menuItemUnit.Text = "Unit";
			// 
			// menuItemUnitMetric
			// 
			this.menuItemUnitMetric.Text = "Metric";
			this.menuItemUnitMetric.Click += new System.EventHandler(this.menuItemUnitMetric_Click);
			// 
			// menuItemUnitImperial
			// 
			this.menuItemUnitImperial.Text = "Imperial";
			this.menuItemUnitImperial.Click += new System.EventHandler(this.menuItemUnitImperial_Click);
			// 
			// menuItemPlan
			// 
			this.menuItemPlan.Text = "Plan";
			this.menuItemPlan.Click += new System.EventHandler(this.menuItemPlan_Click);
			// 
			// menuItemProfile
			// 
			this.menuItemProfile.Text = "Profile";
			this.menuItemProfile.Click += new System.EventHandler(this.menuItemProfile_Click);
			// 
			// menuItemOther
			// 
			this.menuItemOther.MenuItems.Add(this.menuItemGPS);
			this.menuItemOther.MenuItems.Add(this.menuItemAir);
			this.menuItemOther.MenuItems.Add(this.menuItemDecoStop);
			this.menuItemOther.Text = "Other";
			// 
			// menuItemGPS
			// 
			this.menuItemGPS.Text = "GPS";
			this.menuItemGPS.Click += new System.EventHandler(this.menuItemGPS_Click);
			// 
			// menuItemAir
			// 
			this.menuItemAir.Text = "Air";
			this.menuItemAir.Click += new System.EventHandler(this.menuItemAir_Click);
			// 
			// menuItemDecoStop
			// 
			this.menuItemDecoStop.Text = "Deco";
			this.menuItemDecoStop.Click += new System.EventHandler(this.menuItemDecoStop_Click);
			// 
			// menuItemWeight
			// 
			this.menuItemWeight.Text = "Weight";
			this.menuItemWeight.Click += new System.EventHandler(this.menuItemWeight_Click);
			// 
			// menuItemWeather
			// 
			this.menuItemWeather.Text = "Weather";
			this.menuItemWeather.Click += new System.EventHandler(this.menuItemWeather_Click);
			// 
			// panelScroll
			// 
			this.panelScroll.Controls.Add(this.tabControl1);
			this.panelScroll.Location = new System.Drawing.Point(0, 0);
			this.panelScroll.Name = "panelScroll";
			this.panelScroll.Size = new System.Drawing.Size(221, 245);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageMain);
			this.tabControl1.Controls.Add(this.tabPageExtra);
			this.tabControl1.Controls.Add(this.tabPageBuddy);
			this.tabControl1.Controls.Add(this.tabPageNotes);
			this.tabControl1.Controls.Add(this.tabPageKit);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(221, 245);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPageMain
			// 
			this.tabPageMain.Controls.Add(this.panelDecoStop);
			this.tabPageMain.Controls.Add(this.panelDecoStops);
			this.tabPageMain.Controls.Add(this.labelTBT);
			this.tabPageMain.Controls.Add(this.labelABT);
			this.tabPageMain.Controls.Add(this.labelRNT);
			this.tabPageMain.Controls.Add(this.label52);
			this.tabPageMain.Controls.Add(this.label51);
			this.tabPageMain.Controls.Add(this.label50);
			this.tabPageMain.Controls.Add(this.panelWeather);
			this.tabPageMain.Controls.Add(this.panelDecoStopShow);
			this.tabPageMain.Controls.Add(this.textBoxDepth);
			this.tabPageMain.Controls.Add(this.label15);
			this.tabPageMain.Controls.Add(this.textBoxBottomTimeMinutes);
			this.tabPageMain.Controls.Add(this.label13);
			this.tabPageMain.Controls.Add(this.textBoxBottomTimeHours);
			this.tabPageMain.Controls.Add(this.label14);
			this.tabPageMain.Controls.Add(this.textBoxTimeOutMinutes);
			this.tabPageMain.Controls.Add(this.label11);
			this.tabPageMain.Controls.Add(this.textBoxTimeOutHours);
			this.tabPageMain.Controls.Add(this.label12);
			this.tabPageMain.Controls.Add(this.textBoxTimeInMinutes);
			this.tabPageMain.Controls.Add(this.label9);
			this.tabPageMain.Controls.Add(this.textBoxTimeInHours);
			this.tabPageMain.Controls.Add(this.label10);
			this.tabPageMain.Controls.Add(this.textBoxSIMinutes);
			this.tabPageMain.Controls.Add(this.label8);
			this.tabPageMain.Controls.Add(this.textBoxSIHours);
			this.tabPageMain.Controls.Add(this.checkBoxSafety);
			this.tabPageMain.Controls.Add(this.label7);
			this.tabPageMain.Controls.Add(this.pictureBoxWeather);
			this.tabPageMain.Controls.Add(this.comboBoxPGOut);
			this.tabPageMain.Controls.Add(this.label6);
			this.tabPageMain.Controls.Add(this.comboBoxPGIn);
			this.tabPageMain.Controls.Add(this.pictureBoxProfile);
			this.tabPageMain.Controls.Add(this.label5);
			this.tabPageMain.Controls.Add(this.label4);
			this.tabPageMain.Controls.Add(this.label3);
			this.tabPageMain.Controls.Add(this.comboBoxLocation);
			this.tabPageMain.Controls.Add(this.comboBoxDiveSite);
			this.tabPageMain.Controls.Add(this.dateTimePickerDiveDate);
			this.tabPageMain.Controls.Add(this.label2);
			this.tabPageMain.Controls.Add(this.textBoxDive);
			this.tabPageMain.Controls.Add(this.label1);
			this.tabPageMain.Location = new System.Drawing.Point(0, 0);
			this.tabPageMain.Name = "tabPageMain";
			this.tabPageMain.Size = new System.Drawing.Size(221, 222);
			this.tabPageMain.Text = "Main";
			this.tabPageMain.Click += new System.EventHandler(this.tabPageMain_Click);
			// 
			// panelDecoStop
			// 
			this.panelDecoStop.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			this.panelDecoStop.Controls.Add(this.label40);
			this.panelDecoStop.Controls.Add(this.textBoxDecoStopTime);
			this.panelDecoStop.Controls.Add(this.textBoxDecoStopDepth);
			this.panelDecoStop.Controls.Add(this.label39);
			this.panelDecoStop.Controls.Add(this.label38);
			this.panelDecoStop.Controls.Add(this.buttonDecoStopCancel);
			this.panelDecoStop.Controls.Add(this.buttonDecoStopOK);
			this.panelDecoStop.Location = new System.Drawing.Point(29, 51);
			this.panelDecoStop.Name = "panelDecoStop";
			this.panelDecoStop.Size = new System.Drawing.Size(162, 95);
			this.panelDecoStop.Visible = false;
			// 
			// label40
			// 
			this.label40.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label40.Location = new System.Drawing.Point(5, 6);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(70, 14);
			this.label40.Text = "Deco Stop";
			// 
			// textBoxDecoStopTime
			// 
			this.textBoxDecoStopTime.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxDecoStopTime.Location = new System.Drawing.Point(49, 46);
			this.textBoxDecoStopTime.Name = "textBoxDecoStopTime";
			this.textBoxDecoStopTime.Size = new System.Drawing.Size(76, 19);
			this.textBoxDecoStopTime.TabIndex = 6;
			this.textBoxDecoStopTime.LostFocus += new System.EventHandler(this.textBoxDecoStopTime_LostFocus);
			// 
			// textBoxDecoStopDepth
			// 
			this.textBoxDecoStopDepth.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxDecoStopDepth.Location = new System.Drawing.Point(49, 23);
			this.textBoxDecoStopDepth.Name = "textBoxDecoStopDepth";
			this.textBoxDecoStopDepth.Size = new System.Drawing.Size(76, 19);
			this.textBoxDecoStopDepth.TabIndex = 5;
			this.textBoxDecoStopDepth.LostFocus += new System.EventHandler(this.textBoxDecoStopDepth_LostFocus);
			// 
			// label39
			// 
			this.label39.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label39.Location = new System.Drawing.Point(12, 46);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(31, 19);
			this.label39.Text = "Time";
			// 
			// label38
			// 
			this.label38.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label38.Location = new System.Drawing.Point(12, 23);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(45, 16);
			this.label38.Text = "Depth";
			// 
			// buttonDecoStopCancel
			// 
			this.buttonDecoStopCancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonDecoStopCancel.Location = new System.Drawing.Point(81, 68);
			this.buttonDecoStopCancel.Name = "buttonDecoStopCancel";
			this.buttonDecoStopCancel.Size = new System.Drawing.Size(72, 20);
			this.buttonDecoStopCancel.TabIndex = 1;
			this.buttonDecoStopCancel.Text = "Cancel";
			this.buttonDecoStopCancel.Click += new System.EventHandler(this.buttonDecoStopCancel_Click);
			// 
			// buttonDecoStopOK
			// 
			this.buttonDecoStopOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonDecoStopOK.Location = new System.Drawing.Point(5, 68);
			this.buttonDecoStopOK.Name = "buttonDecoStopOK";
			this.buttonDecoStopOK.Size = new System.Drawing.Size(72, 20);
			this.buttonDecoStopOK.TabIndex = 0;
			this.buttonDecoStopOK.Text = "OK";
			this.buttonDecoStopOK.Click += new System.EventHandler(this.buttonDecoStopOK_Click);
			// 
			// panelDecoStops
			// 
			this.panelDecoStops.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
			this.panelDecoStops.Controls.Add(this.buttonDecoStopsClose);
			this.panelDecoStops.Controls.Add(this.listViewDecoStops);
			this.panelDecoStops.Controls.Add(this.label37);
			this.panelDecoStops.Location = new System.Drawing.Point(32, 24);
			this.panelDecoStops.Name = "panelDecoStops";
			this.panelDecoStops.Size = new System.Drawing.Size(154, 127);
			this.panelDecoStops.Visible = false;
			// 
			// buttonDecoStopsClose
			// 
			this.buttonDecoStopsClose.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonDecoStopsClose.Location = new System.Drawing.Point(42, 104);
			this.buttonDecoStopsClose.Name = "buttonDecoStopsClose";
			this.buttonDecoStopsClose.Size = new System.Drawing.Size(72, 20);
			this.buttonDecoStopsClose.TabIndex = 2;
			this.buttonDecoStopsClose.Text = "Close";
			this.buttonDecoStopsClose.Click += new System.EventHandler(this.buttonDecoStopsClose_Click);
			// 
			// listViewDecoStops
			// 
			this.listViewDecoStops.ContextMenu = this.contextMenuDecoStops;
			this.listViewDecoStops.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewDecoStops.Location = new System.Drawing.Point(4, 18);
			this.listViewDecoStops.Name = "listViewDecoStops";
			this.listViewDecoStops.Size = new System.Drawing.Size(147, 80);
			this.listViewDecoStops.TabIndex = 1;
			this.listViewDecoStops.View = System.Windows.Forms.View.Details;
			this.listViewDecoStops.ItemActivate += new System.EventHandler(this.listViewDecoStops_ItemActivate);
			this.listViewDecoStops.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewDecoStops_ColumnClick);
			// 
			// contextMenuDecoStops
			// 
			this.contextMenuDecoStops.MenuItems.Add(this.menuItemDecoStopsNew);
			this.contextMenuDecoStops.MenuItems.Add(this.menuItem4);
			this.contextMenuDecoStops.MenuItems.Add(this.menuItemDecoStopsEdit);
			this.contextMenuDecoStops.MenuItems.Add(this.menuItemDecoStopsDelete);
			this.contextMenuDecoStops.Popup += new System.EventHandler(this.contextMenuDecoStops_Popup);
			// 
			// menuItemDecoStopsNew
			// 
			this.menuItemDecoStopsNew.Text = "New";
			this.menuItemDecoStopsNew.Click += new System.EventHandler(this.menuItemDecoStopsNew_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Text = "-";
			// 
			// menuItemDecoStopsEdit
			// 
			this.menuItemDecoStopsEdit.Text = "Edit";
			this.menuItemDecoStopsEdit.Click += new System.EventHandler(this.menuItemDecoStopsEdit_Click);
			// 
			// menuItemDecoStopsDelete
			// 
			this.menuItemDecoStopsDelete.Text = "Delete";
			this.menuItemDecoStopsDelete.Click += new System.EventHandler(this.menuItemDecoStopsDelete_Click);
			// 
			// label37
			// 
			this.label37.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label37.Location = new System.Drawing.Point(3, 1);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(70, 14);
			this.label37.Text = "Deco Stops";
			// 
			// labelTBT
			// 
			this.labelTBT.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelTBT.Location = new System.Drawing.Point(31, 153);
			this.labelTBT.Name = "labelTBT";
			this.labelTBT.Size = new System.Drawing.Size(28, 16);
			this.labelTBT.Text = "N/A";
			// 
			// labelABT
			// 
			this.labelABT.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelABT.Location = new System.Drawing.Point(31, 142);
			this.labelABT.Name = "labelABT";
			this.labelABT.Size = new System.Drawing.Size(28, 16);
			this.labelABT.Text = "N/A";
			// 
			// labelRNT
			// 
			this.labelRNT.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelRNT.Location = new System.Drawing.Point(31, 130);
			this.labelRNT.Name = "labelRNT";
			this.labelRNT.Size = new System.Drawing.Size(28, 16);
			this.labelRNT.Text = "N/A";
			// 
			// label52
			// 
			this.label52.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label52.Location = new System.Drawing.Point(3, 153);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(28, 16);
			this.label52.Text = "TBT";
			// 
			// label51
			// 
			this.label51.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label51.Location = new System.Drawing.Point(3, 142);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(28, 16);
			this.label51.Text = "ABT";
			// 
			// label50
			// 
			this.label50.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label50.Location = new System.Drawing.Point(3, 130);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(28, 16);
			this.label50.Text = "RNT";
			// 
			// panelWeather
			// 
			this.panelWeather.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
			this.panelWeather.Controls.Add(this.comboBoxWeather);
			this.panelWeather.Controls.Add(this.label41);
			this.panelWeather.Controls.Add(this.buttonWeatherCancel);
			this.panelWeather.Controls.Add(this.buttonWeatherOK);
			this.panelWeather.Location = new System.Drawing.Point(29, 59);
			this.panelWeather.Name = "panelWeather";
			this.panelWeather.Size = new System.Drawing.Size(160, 71);
			this.panelWeather.Visible = false;
			// 
			// comboBoxWeather
			// 
			this.comboBoxWeather.Items.Add("Sunny");
			this.comboBoxWeather.Items.Add("Partly Cloudy");
			this.comboBoxWeather.Items.Add("Mostly Cloudy");
			this.comboBoxWeather.Items.Add("Cloudy");
			this.comboBoxWeather.Items.Add("Scattered Showers");
			this.comboBoxWeather.Items.Add("Showers");
			this.comboBoxWeather.Items.Add("Snow");
			this.comboBoxWeather.Location = new System.Drawing.Point(5, 21);
			this.comboBoxWeather.Name = "comboBoxWeather";
			this.comboBoxWeather.Size = new System.Drawing.Size(147, 22);
			this.comboBoxWeather.TabIndex = 2;
			// 
			// label41
			// 
			this.label41.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label41.Location = new System.Drawing.Point(5, 6);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(70, 14);
			this.label41.Text = "Weather";
			// 
			// buttonWeatherCancel
			// 
			this.buttonWeatherCancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonWeatherCancel.Location = new System.Drawing.Point(80, 46);
			this.buttonWeatherCancel.Name = "buttonWeatherCancel";
			this.buttonWeatherCancel.Size = new System.Drawing.Size(72, 20);
			this.buttonWeatherCancel.TabIndex = 1;
			this.buttonWeatherCancel.Text = "Cancel";
			this.buttonWeatherCancel.Click += new System.EventHandler(this.buttonWeatherCancel_Click);
			// 
			// buttonWeatherOK
			// 
			this.buttonWeatherOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonWeatherOK.Location = new System.Drawing.Point(4, 46);
			this.buttonWeatherOK.Name = "buttonWeatherOK";
			this.buttonWeatherOK.Size = new System.Drawing.Size(72, 20);
			this.buttonWeatherOK.TabIndex = 0;
			this.buttonWeatherOK.Text = "OK";
			this.buttonWeatherOK.Click += new System.EventHandler(this.buttonWeatherOK_Click);
			// 
			// panelDecoStopShow
			// 
			this.panelDecoStopShow.Controls.Add(this.labelDecoTime);
			this.panelDecoStopShow.Controls.Add(this.labelDecoDepth);
			this.panelDecoStopShow.Controls.Add(this.label35);
			this.panelDecoStopShow.Controls.Add(this.label36);
			this.panelDecoStopShow.Controls.Add(this.vScrollBarDecoStops);
			this.panelDecoStopShow.Location = new System.Drawing.Point(125, 141);
			this.panelDecoStopShow.Name = "panelDecoStopShow";
			this.panelDecoStopShow.Size = new System.Drawing.Size(96, 35);
			this.panelDecoStopShow.Visible = false;
			// 
			// labelDecoTime
			// 
			this.labelDecoTime.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelDecoTime.Location = new System.Drawing.Point(39, 19);
			this.labelDecoTime.Name = "labelDecoTime";
			this.labelDecoTime.Size = new System.Drawing.Size(37, 14);
			this.labelDecoTime.Text = "TIME";
			// 
			// labelDecoDepth
			// 
			this.labelDecoDepth.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelDecoDepth.Location = new System.Drawing.Point(39, 7);
			this.labelDecoDepth.Name = "labelDecoDepth";
			this.labelDecoDepth.Size = new System.Drawing.Size(37, 14);
			this.labelDecoDepth.Text = "DEPTH";
			// 
			// label35
			// 
			this.label35.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label35.Location = new System.Drawing.Point(3, 7);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(37, 14);
			this.label35.Text = "Depth";
			// 
			// label36
			// 
			this.label36.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label36.Location = new System.Drawing.Point(3, 20);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(30, 13);
			this.label36.Text = "Time";
			// 
			// vScrollBarDecoStops
			// 
			this.vScrollBarDecoStops.Location = new System.Drawing.Point(77, 9);
			this.vScrollBarDecoStops.Name = "vScrollBarDecoStops";
			this.vScrollBarDecoStops.Size = new System.Drawing.Size(16, 25);
			this.vScrollBarDecoStops.TabIndex = 90;
			this.vScrollBarDecoStops.ValueChanged += new System.EventHandler(this.vScrollBarDecoStops_ValueChanged);
			// 
			// textBoxDepth
			// 
			this.textBoxDepth.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxDepth.Location = new System.Drawing.Point(47, 178);
			this.textBoxDepth.MaxLength = 5;
			this.textBoxDepth.Name = "textBoxDepth";
			this.textBoxDepth.Size = new System.Drawing.Size(48, 19);
			this.textBoxDepth.TabIndex = 40;
			this.textBoxDepth.LostFocus += new System.EventHandler(this.textBoxDepth_LostFocus);
			// 
			// label15
			// 
			this.label15.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label15.Location = new System.Drawing.Point(3, 180);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(38, 14);
			this.label15.Text = "Depth";
			// 
			// textBoxBottomTimeMinutes
			// 
			this.textBoxBottomTimeMinutes.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxBottomTimeMinutes.Location = new System.Drawing.Point(198, 178);
			this.textBoxBottomTimeMinutes.MaxLength = 2;
			this.textBoxBottomTimeMinutes.Name = "textBoxBottomTimeMinutes";
			this.textBoxBottomTimeMinutes.Size = new System.Drawing.Size(20, 19);
			this.textBoxBottomTimeMinutes.TabIndex = 36;
			this.textBoxBottomTimeMinutes.LostFocus += new System.EventHandler(this.textBoxBottomTimeMinutes_LostFocus);
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label13.Location = new System.Drawing.Point(191, 178);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(8, 16);
			this.label13.Text = ":";
			// 
			// textBoxBottomTimeHours
			// 
			this.textBoxBottomTimeHours.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxBottomTimeHours.Location = new System.Drawing.Point(171, 178);
			this.textBoxBottomTimeHours.MaxLength = 2;
			this.textBoxBottomTimeHours.Name = "textBoxBottomTimeHours";
			this.textBoxBottomTimeHours.Size = new System.Drawing.Size(20, 19);
			this.textBoxBottomTimeHours.TabIndex = 35;
			this.textBoxBottomTimeHours.LostFocus += new System.EventHandler(this.textBoxBottomTimeHours_LostFocus);
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label14.Location = new System.Drawing.Point(92, 178);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(73, 16);
			this.label14.Text = "Bottom Time";
			this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxTimeOutMinutes
			// 
			this.textBoxTimeOutMinutes.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxTimeOutMinutes.Location = new System.Drawing.Point(198, 200);
			this.textBoxTimeOutMinutes.MaxLength = 2;
			this.textBoxTimeOutMinutes.Name = "textBoxTimeOutMinutes";
			this.textBoxTimeOutMinutes.Size = new System.Drawing.Size(20, 19);
			this.textBoxTimeOutMinutes.TabIndex = 30;
			this.textBoxTimeOutMinutes.LostFocus += new System.EventHandler(this.textBoxTimeOutMinutes_LostFocus);
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label11.Location = new System.Drawing.Point(191, 200);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(8, 16);
			this.label11.Text = ":";
			// 
			// textBoxTimeOutHours
			// 
			this.textBoxTimeOutHours.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxTimeOutHours.Location = new System.Drawing.Point(171, 200);
			this.textBoxTimeOutHours.MaxLength = 2;
			this.textBoxTimeOutHours.Name = "textBoxTimeOutHours";
			this.textBoxTimeOutHours.Size = new System.Drawing.Size(20, 19);
			this.textBoxTimeOutHours.TabIndex = 29;
			this.textBoxTimeOutHours.LostFocus += new System.EventHandler(this.textBoxTimeOutHours_LostFocus);
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label12.Location = new System.Drawing.Point(107, 200);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(58, 16);
			this.label12.Text = "Time Out";
			this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBoxTimeInMinutes
			// 
			this.textBoxTimeInMinutes.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxTimeInMinutes.Location = new System.Drawing.Point(75, 200);
			this.textBoxTimeInMinutes.MaxLength = 2;
			this.textBoxTimeInMinutes.Name = "textBoxTimeInMinutes";
			this.textBoxTimeInMinutes.Size = new System.Drawing.Size(20, 19);
			this.textBoxTimeInMinutes.TabIndex = 24;
			this.textBoxTimeInMinutes.LostFocus += new System.EventHandler(this.textBoxTimeInMinutes_LostFocus);
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label9.Location = new System.Drawing.Point(68, 200);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(8, 16);
			this.label9.Text = ":";
			// 
			// textBoxTimeInHours
			// 
			this.textBoxTimeInHours.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxTimeInHours.Location = new System.Drawing.Point(48, 200);
			this.textBoxTimeInHours.MaxLength = 2;
			this.textBoxTimeInHours.Name = "textBoxTimeInHours";
			this.textBoxTimeInHours.Size = new System.Drawing.Size(20, 19);
			this.textBoxTimeInHours.TabIndex = 23;
			this.textBoxTimeInHours.LostFocus += new System.EventHandler(this.textBoxTimeInHours_LostFocus);
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label10.Location = new System.Drawing.Point(3, 200);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(43, 16);
			this.label10.Text = "Time In";
			// 
			// textBoxSIMinutes
			// 
			this.textBoxSIMinutes.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxSIMinutes.Location = new System.Drawing.Point(48, 108);
			this.textBoxSIMinutes.MaxLength = 2;
			this.textBoxSIMinutes.Name = "textBoxSIMinutes";
			this.textBoxSIMinutes.Size = new System.Drawing.Size(20, 19);
			this.textBoxSIMinutes.TabIndex = 20;
			this.textBoxSIMinutes.LostFocus += new System.EventHandler(this.textBoxSIMinutes_LostFocus);
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label8.Location = new System.Drawing.Point(41, 108);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(8, 16);
			this.label8.Text = ":";
			// 
			// textBoxSIHours
			// 
			this.textBoxSIHours.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxSIHours.Location = new System.Drawing.Point(21, 108);
			this.textBoxSIHours.MaxLength = 2;
			this.textBoxSIHours.Name = "textBoxSIHours";
			this.textBoxSIHours.Size = new System.Drawing.Size(20, 19);
			this.textBoxSIHours.TabIndex = 17;
			this.textBoxSIHours.LostFocus += new System.EventHandler(this.textBoxSIHours_LostFocus);
			// 
			// checkBoxSafety
			// 
			this.checkBoxSafety.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxSafety.Location = new System.Drawing.Point(150, 108);
			this.checkBoxSafety.Name = "checkBoxSafety";
			this.checkBoxSafety.Size = new System.Drawing.Size(68, 20);
			this.checkBoxSafety.TabIndex = 16;
			this.checkBoxSafety.Text = "Safety";
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label7.Location = new System.Drawing.Point(3, 108);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(21, 16);
			this.label7.Text = "SI";
			// 
			// pictureBoxWeather
			// 
			this.pictureBoxWeather.Location = new System.Drawing.Point(79, 97);
			this.pictureBoxWeather.Name = "pictureBoxWeather";
			this.pictureBoxWeather.Size = new System.Drawing.Size(47, 38);
			// 
			// comboBoxPGOut
			// 
			this.comboBoxPGOut.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxPGOut.Items.Add("");
			this.comboBoxPGOut.Items.Add("A");
			this.comboBoxPGOut.Items.Add("B");
			this.comboBoxPGOut.Items.Add("C");
			this.comboBoxPGOut.Items.Add("D");
			this.comboBoxPGOut.Items.Add("E");
			this.comboBoxPGOut.Items.Add("F");
			this.comboBoxPGOut.Items.Add("G");
			this.comboBoxPGOut.Items.Add("H");
			this.comboBoxPGOut.Items.Add("I");
			this.comboBoxPGOut.Items.Add("J");
			this.comboBoxPGOut.Items.Add("K");
			this.comboBoxPGOut.Items.Add("L");
			this.comboBoxPGOut.Items.Add("M");
			this.comboBoxPGOut.Items.Add("N");
			this.comboBoxPGOut.Items.Add("O");
			this.comboBoxPGOut.Items.Add("P");
			this.comboBoxPGOut.Items.Add("Q");
			this.comboBoxPGOut.Items.Add("R");
			this.comboBoxPGOut.Items.Add("S");
			this.comboBoxPGOut.Items.Add("T");
			this.comboBoxPGOut.Items.Add("U");
			this.comboBoxPGOut.Items.Add("V");
			this.comboBoxPGOut.Items.Add("W");
			this.comboBoxPGOut.Items.Add("X");
			this.comboBoxPGOut.Items.Add("Y");
			this.comboBoxPGOut.Items.Add("Z");
			this.comboBoxPGOut.Location = new System.Drawing.Point(184, 74);
			this.comboBoxPGOut.Name = "comboBoxPGOut";
			this.comboBoxPGOut.Size = new System.Drawing.Size(34, 20);
			this.comboBoxPGOut.TabIndex = 12;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label6.Location = new System.Drawing.Point(162, 74);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(20, 20);
			this.label6.Text = "PG";
			// 
			// comboBoxPGIn
			// 
			this.comboBoxPGIn.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxPGIn.Items.Add("");
			this.comboBoxPGIn.Items.Add("A");
			this.comboBoxPGIn.Items.Add("B");
			this.comboBoxPGIn.Items.Add("C");
			this.comboBoxPGIn.Items.Add("D");
			this.comboBoxPGIn.Items.Add("E");
			this.comboBoxPGIn.Items.Add("F");
			this.comboBoxPGIn.Items.Add("G");
			this.comboBoxPGIn.Items.Add("H");
			this.comboBoxPGIn.Items.Add("I");
			this.comboBoxPGIn.Items.Add("J");
			this.comboBoxPGIn.Items.Add("K");
			this.comboBoxPGIn.Items.Add("L");
			this.comboBoxPGIn.Items.Add("M");
			this.comboBoxPGIn.Items.Add("N");
			this.comboBoxPGIn.Items.Add("O");
			this.comboBoxPGIn.Items.Add("P");
			this.comboBoxPGIn.Items.Add("Q");
			this.comboBoxPGIn.Items.Add("R");
			this.comboBoxPGIn.Items.Add("S");
			this.comboBoxPGIn.Items.Add("T");
			this.comboBoxPGIn.Items.Add("U");
			this.comboBoxPGIn.Items.Add("V");
			this.comboBoxPGIn.Items.Add("W");
			this.comboBoxPGIn.Items.Add("X");
			this.comboBoxPGIn.Items.Add("Y");
			this.comboBoxPGIn.Items.Add("Z");
			this.comboBoxPGIn.Location = new System.Drawing.Point(25, 74);
			this.comboBoxPGIn.Name = "comboBoxPGIn";
			this.comboBoxPGIn.Size = new System.Drawing.Size(34, 20);
			this.comboBoxPGIn.TabIndex = 10;
			this.comboBoxPGIn.SelectedIndexChanged += new System.EventHandler(this.comboBoxPGIn_SelectedIndexChanged);
			// 
			// pictureBoxProfile
			// 
			this.pictureBoxProfile.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxProfile.Image")));
			this.pictureBoxProfile.Location = new System.Drawing.Point(0, 97);
			this.pictureBoxProfile.Name = "pictureBoxProfile";
			this.pictureBoxProfile.Size = new System.Drawing.Size(221, 79);
			this.pictureBoxProfile.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label5.Location = new System.Drawing.Point(3, 74);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(20, 20);
			this.label5.Text = "PG";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(0, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(52, 14);
			this.label4.Text = "Location";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(0, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(31, 14);
			this.label3.Text = "Site";
			// 
			// comboBoxLocation
			// 
			this.comboBoxLocation.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxLocation.Location = new System.Drawing.Point(53, 24);
			this.comboBoxLocation.Name = "comboBoxLocation";
			this.comboBoxLocation.Size = new System.Drawing.Size(141, 20);
			this.comboBoxLocation.TabIndex = 5;
			this.comboBoxLocation.SelectedIndexChanged += new System.EventHandler(this.comboBoxLocation_SelectedIndexChanged);
			// 
			// comboBoxDiveSite
			// 
			this.comboBoxDiveSite.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxDiveSite.Location = new System.Drawing.Point(53, 49);
			this.comboBoxDiveSite.Name = "comboBoxDiveSite";
			this.comboBoxDiveSite.Size = new System.Drawing.Size(141, 20);
			this.comboBoxDiveSite.TabIndex = 4;
			// 
			// dateTimePickerDiveDate
			// 
			this.dateTimePickerDiveDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateTimePickerDiveDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerDiveDate.Location = new System.Drawing.Point(116, 0);
			this.dateTimePickerDiveDate.Name = "dateTimePickerDiveDate";
			this.dateTimePickerDiveDate.Size = new System.Drawing.Size(102, 20);
			this.dateTimePickerDiveDate.TabIndex = 3;
			this.dateTimePickerDiveDate.ValueChanged += new System.EventHandler(this.dateTimePickerDiveDate_ValueChanged);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(79, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(31, 16);
			this.label2.Text = "Date";
			// 
			// textBoxDive
			// 
			this.textBoxDive.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxDive.Location = new System.Drawing.Point(31, 0);
			this.textBoxDive.MaxLength = 5;
			this.textBoxDive.Name = "textBoxDive";
			this.textBoxDive.Size = new System.Drawing.Size(40, 19);
			this.textBoxDive.TabIndex = 1;
			this.textBoxDive.LostFocus += new System.EventHandler(this.textBoxDive_LostFocus);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 14);
			this.label1.Text = "Dive";
			// 
			// tabPageExtra
			// 
			this.tabPageExtra.Controls.Add(this.panelGasMix);
			this.tabPageExtra.Controls.Add(this.panelGasMixes);
			this.tabPageExtra.Controls.Add(this.vScrollBarGasMixes);
			this.tabPageExtra.Controls.Add(this.label34);
			this.tabPageExtra.Controls.Add(this.label33);
			this.tabPageExtra.Controls.Add(this.label32);
			this.tabPageExtra.Controls.Add(this.textBoxTankEnd);
			this.tabPageExtra.Controls.Add(this.textBoxTankSize);
			this.tabPageExtra.Controls.Add(this.textBoxTankStart);
			this.tabPageExtra.Controls.Add(this.label31);
			this.tabPageExtra.Controls.Add(this.pictureBoxTank);
			this.tabPageExtra.Controls.Add(this.pictureBoxWeight);
			this.tabPageExtra.Controls.Add(this.textBoxVisibility);
			this.tabPageExtra.Controls.Add(this.pictureBoxVisibility);
			this.tabPageExtra.Controls.Add(this.textBoxWeight);
			this.tabPageExtra.Controls.Add(this.label30);
			this.tabPageExtra.Controls.Add(this.label29);
			this.tabPageExtra.Controls.Add(this.label28);
			this.tabPageExtra.Controls.Add(this.textBoxTemperatureBottom);
			this.tabPageExtra.Controls.Add(this.label27);
			this.tabPageExtra.Controls.Add(this.label26);
			this.tabPageExtra.Controls.Add(this.pictureBoxWaterline);
			this.tabPageExtra.Controls.Add(this.textBoxTemperatureAir);
			this.tabPageExtra.Controls.Add(this.textBoxTemperatureSurface);
			this.tabPageExtra.Controls.Add(this.label25);
			this.tabPageExtra.Controls.Add(this.checkBoxConditionSurge);
			this.tabPageExtra.Controls.Add(this.checkBoxConditionSurf);
			this.tabPageExtra.Controls.Add(this.checkBoxConditionCurrent);
			this.tabPageExtra.Controls.Add(this.checkBoxConditionWaves);
			this.tabPageExtra.Controls.Add(this.checkBoxConditionBoat);
			this.tabPageExtra.Controls.Add(this.checkBoxConditionShore);
			this.tabPageExtra.Controls.Add(this.checkBoxConditionSalt);
			this.tabPageExtra.Controls.Add(this.checkBoxConditionFresh);
			this.tabPageExtra.Controls.Add(this.label24);
			this.tabPageExtra.Controls.Add(this.checkBoxProtectionHood);
			this.tabPageExtra.Controls.Add(this.checkBoxProtectionBoots);
			this.tabPageExtra.Controls.Add(this.checkBoxProtectionGloves);
			this.tabPageExtra.Controls.Add(this.checkBoxProtectionDrySuit);
			this.tabPageExtra.Controls.Add(this.checkBoxProtectionSemiDry);
			this.tabPageExtra.Controls.Add(this.checkBoxProtectionWetSuit);
			this.tabPageExtra.Controls.Add(this.checkBoxProtectionShorty);
			this.tabPageExtra.Controls.Add(this.checkBoxProtectionNoSuit);
			this.tabPageExtra.Controls.Add(this.label23);
			this.tabPageExtra.Location = new System.Drawing.Point(0, 0);
			this.tabPageExtra.Name = "tabPageExtra";
			this.tabPageExtra.Size = new System.Drawing.Size(213, 219);
			this.tabPageExtra.Text = "Extra";
			this.tabPageExtra.Click += new System.EventHandler(this.tabPageExtra_Click);
			// 
			// panelGasMix
			// 
			this.panelGasMix.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			this.panelGasMix.Controls.Add(this.textBoxGasMixHe);
			this.panelGasMix.Controls.Add(this.label47);
			this.panelGasMix.Controls.Add(this.textBoxGasMixN2);
			this.panelGasMix.Controls.Add(this.textBoxGasMixO2);
			this.panelGasMix.Controls.Add(this.label48);
			this.panelGasMix.Controls.Add(this.label49);
			this.panelGasMix.Controls.Add(this.textBoxGasMixSize);
			this.panelGasMix.Controls.Add(this.label46);
			this.panelGasMix.Controls.Add(this.label43);
			this.panelGasMix.Controls.Add(this.textBoxGasMixEnd);
			this.panelGasMix.Controls.Add(this.textBoxGasMixStart);
			this.panelGasMix.Controls.Add(this.label44);
			this.panelGasMix.Controls.Add(this.label45);
			this.panelGasMix.Controls.Add(this.buttonGasMixCancel);
			this.panelGasMix.Controls.Add(this.buttonGasMixOK);
			this.panelGasMix.Location = new System.Drawing.Point(16, 71);
			this.panelGasMix.Name = "panelGasMix";
			this.panelGasMix.Size = new System.Drawing.Size(181, 120);
			this.panelGasMix.Visible = false;
			// 
			// textBoxGasMixHe
			// 
			this.textBoxGasMixHe.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxGasMixHe.Location = new System.Drawing.Point(131, 69);
			this.textBoxGasMixHe.Name = "textBoxGasMixHe";
			this.textBoxGasMixHe.Size = new System.Drawing.Size(44, 19);
			this.textBoxGasMixHe.TabIndex = 17;
			// 
			// label47
			// 
			this.label47.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label47.Location = new System.Drawing.Point(94, 69);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(31, 19);
			this.label47.Text = "He";
			// 
			// textBoxGasMixN2
			// 
			this.textBoxGasMixN2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxGasMixN2.Location = new System.Drawing.Point(131, 46);
			this.textBoxGasMixN2.Name = "textBoxGasMixN2";
			this.textBoxGasMixN2.Size = new System.Drawing.Size(44, 19);
			this.textBoxGasMixN2.TabIndex = 16;
			// 
			// textBoxGasMixO2
			// 
			this.textBoxGasMixO2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxGasMixO2.Location = new System.Drawing.Point(131, 23);
			this.textBoxGasMixO2.Name = "textBoxGasMixO2";
			this.textBoxGasMixO2.Size = new System.Drawing.Size(44, 19);
			this.textBoxGasMixO2.TabIndex = 15;
			// 
			// label48
			// 
			this.label48.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label48.Location = new System.Drawing.Point(94, 46);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(31, 19);
			this.label48.Text = "N2";
			// 
			// label49
			// 
			this.label49.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label49.Location = new System.Drawing.Point(94, 23);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(31, 16);
			this.label49.Text = "O2";
			// 
			// textBoxGasMixSize
			// 
			this.textBoxGasMixSize.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxGasMixSize.Location = new System.Drawing.Point(40, 69);
			this.textBoxGasMixSize.Name = "textBoxGasMixSize";
			this.textBoxGasMixSize.Size = new System.Drawing.Size(44, 19);
			this.textBoxGasMixSize.TabIndex = 10;
			// 
			// label46
			// 
			this.label46.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label46.Location = new System.Drawing.Point(3, 69);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(31, 19);
			this.label46.Text = "Size";
			// 
			// label43
			// 
			this.label43.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label43.Location = new System.Drawing.Point(5, 6);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(70, 14);
			this.label43.Text = "Gas Mix";
			// 
			// textBoxGasMixEnd
			// 
			this.textBoxGasMixEnd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxGasMixEnd.Location = new System.Drawing.Point(40, 46);
			this.textBoxGasMixEnd.Name = "textBoxGasMixEnd";
			this.textBoxGasMixEnd.Size = new System.Drawing.Size(44, 19);
			this.textBoxGasMixEnd.TabIndex = 6;
			// 
			// textBoxGasMixStart
			// 
			this.textBoxGasMixStart.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxGasMixStart.Location = new System.Drawing.Point(40, 23);
			this.textBoxGasMixStart.Name = "textBoxGasMixStart";
			this.textBoxGasMixStart.Size = new System.Drawing.Size(44, 19);
			this.textBoxGasMixStart.TabIndex = 5;
			// 
			// label44
			// 
			this.label44.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label44.Location = new System.Drawing.Point(3, 46);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(31, 19);
			this.label44.Text = "End";
			// 
			// label45
			// 
			this.label45.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label45.Location = new System.Drawing.Point(3, 23);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(45, 16);
			this.label45.Text = "Start";
			// 
			// buttonGasMixCancel
			// 
			this.buttonGasMixCancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonGasMixCancel.Location = new System.Drawing.Point(94, 93);
			this.buttonGasMixCancel.Name = "buttonGasMixCancel";
			this.buttonGasMixCancel.Size = new System.Drawing.Size(72, 20);
			this.buttonGasMixCancel.TabIndex = 1;
			this.buttonGasMixCancel.Text = "Cancel";
			this.buttonGasMixCancel.Click += new System.EventHandler(this.buttonGasMixCancel_Click);
			// 
			// buttonGasMixOK
			// 
			this.buttonGasMixOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonGasMixOK.Location = new System.Drawing.Point(18, 93);
			this.buttonGasMixOK.Name = "buttonGasMixOK";
			this.buttonGasMixOK.Size = new System.Drawing.Size(72, 20);
			this.buttonGasMixOK.TabIndex = 0;
			this.buttonGasMixOK.Text = "OK";
			this.buttonGasMixOK.Click += new System.EventHandler(this.buttonGasMixOK_Click);
			// 
			// panelGasMixes
			// 
			this.panelGasMixes.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
			this.panelGasMixes.Controls.Add(this.listViewAir);
			this.panelGasMixes.Controls.Add(this.buttonGasMixesClose);
			this.panelGasMixes.Controls.Add(this.label42);
			this.panelGasMixes.Location = new System.Drawing.Point(6, 32);
			this.panelGasMixes.Name = "panelGasMixes";
			this.panelGasMixes.Size = new System.Drawing.Size(211, 180);
			this.panelGasMixes.Visible = false;
			// 
			// listViewAir
			// 
			this.listViewAir.ContextMenu = this.contextMenuGasMixes;
			this.listViewAir.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewAir.FullRowSelect = true;
			this.listViewAir.Location = new System.Drawing.Point(3, 19);
			this.listViewAir.Name = "listViewAir";
			this.listViewAir.Size = new System.Drawing.Size(204, 128);
			this.listViewAir.TabIndex = 6;
			this.listViewAir.View = System.Windows.Forms.View.Details;
			this.listViewAir.ItemActivate += new System.EventHandler(this.listViewAir_ItemActivate);
			this.listViewAir.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewAir_ColumnClick);
			// 
			// contextMenuGasMixes
			// 
			this.contextMenuGasMixes.MenuItems.Add(this.menuItemTankNew);
			this.contextMenuGasMixes.MenuItems.Add(this.menuItem5);
			this.contextMenuGasMixes.MenuItems.Add(this.menuItemTankEdit);
			this.contextMenuGasMixes.MenuItems.Add(this.menuItemTankDelete);
			this.contextMenuGasMixes.Popup += new System.EventHandler(this.contextMenuGasMixes_Popup);
			// 
			// menuItemTankNew
			// 
			this.menuItemTankNew.Text = "New";
			this.menuItemTankNew.Click += new System.EventHandler(this.menuItemTankNew_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Text = "-";
			// 
			// menuItemTankEdit
			// 
			this.menuItemTankEdit.Text = "Edit";
			this.menuItemTankEdit.Click += new System.EventHandler(this.menuItemTankEdit_Click);
			// 
			// menuItemTankDelete
			// 
			this.menuItemTankDelete.Text = "Delete";
			this.menuItemTankDelete.Click += new System.EventHandler(this.menuItemTankDelete_Click);
			// 
			// buttonGasMixesClose
			// 
			this.buttonGasMixesClose.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonGasMixesClose.Location = new System.Drawing.Point(62, 153);
			this.buttonGasMixesClose.Name = "buttonGasMixesClose";
			this.buttonGasMixesClose.Size = new System.Drawing.Size(72, 20);
			this.buttonGasMixesClose.TabIndex = 4;
			this.buttonGasMixesClose.Text = "Close";
			this.buttonGasMixesClose.Click += new System.EventHandler(this.buttonGasMixesClose_Click);
			// 
			// label42
			// 
			this.label42.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label42.Location = new System.Drawing.Point(3, 4);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(70, 14);
			this.label42.Text = "Gas Mixes";
			// 
			// vScrollBarGasMixes
			// 
			this.vScrollBarGasMixes.Location = new System.Drawing.Point(6, 194);
			this.vScrollBarGasMixes.Name = "vScrollBarGasMixes";
			this.vScrollBarGasMixes.Size = new System.Drawing.Size(16, 25);
			this.vScrollBarGasMixes.TabIndex = 89;
			this.vScrollBarGasMixes.Visible = false;
			this.vScrollBarGasMixes.ValueChanged += new System.EventHandler(this.vScrollBarGasMixes_ValueChanged);
			// 
			// label34
			// 
			this.label34.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label34.Location = new System.Drawing.Point(85, 201);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(56, 18);
			this.label34.Text = "Tank Size";
			// 
			// label33
			// 
			this.label33.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label33.Location = new System.Drawing.Point(85, 180);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(41, 17);
			this.label33.Text = "End";
			// 
			// label32
			// 
			this.label32.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label32.Location = new System.Drawing.Point(85, 160);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(41, 17);
			this.label32.Text = "Start";
			// 
			// textBoxTankEnd
			// 
			this.textBoxTankEnd.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxTankEnd.Location = new System.Drawing.Point(32, 180);
			this.textBoxTankEnd.Name = "textBoxTankEnd";
			this.textBoxTankEnd.Size = new System.Drawing.Size(50, 19);
			this.textBoxTankEnd.TabIndex = 82;
			// 
			// textBoxTankSize
			// 
			this.textBoxTankSize.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxTankSize.Location = new System.Drawing.Point(32, 201);
			this.textBoxTankSize.Name = "textBoxTankSize";
			this.textBoxTankSize.Size = new System.Drawing.Size(50, 19);
			this.textBoxTankSize.TabIndex = 81;
			// 
			// textBoxTankStart
			// 
			this.textBoxTankStart.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxTankStart.Location = new System.Drawing.Point(32, 159);
			this.textBoxTankStart.Name = "textBoxTankStart";
			this.textBoxTankStart.Size = new System.Drawing.Size(50, 19);
			this.textBoxTankStart.TabIndex = 80;
			// 
			// label31
			// 
			this.label31.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label31.Location = new System.Drawing.Point(3, 152);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(35, 14);
			this.label31.Text = "Air";
			// 
			// pictureBoxTank
			// 
			this.pictureBoxTank.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTank.Image")));
			this.pictureBoxTank.Location = new System.Drawing.Point(3, 169);
			this.pictureBoxTank.Name = "pictureBoxTank";
			this.pictureBoxTank.Size = new System.Drawing.Size(23, 26);
			// 
			// pictureBoxWeight
			// 
			this.pictureBoxWeight.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxWeight.Image")));
			this.pictureBoxWeight.Location = new System.Drawing.Point(160, 169);
			this.pictureBoxWeight.Name = "pictureBoxWeight";
			this.pictureBoxWeight.Size = new System.Drawing.Size(34, 28);
			// 
			// textBoxVisibility
			// 
			this.textBoxVisibility.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxVisibility.Location = new System.Drawing.Point(142, 135);
			this.textBoxVisibility.Name = "textBoxVisibility";
			this.textBoxVisibility.Size = new System.Drawing.Size(72, 19);
			this.textBoxVisibility.TabIndex = 74;
			// 
			// pictureBoxVisibility
			// 
			this.pictureBoxVisibility.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxVisibility.Image")));
			this.pictureBoxVisibility.Location = new System.Drawing.Point(160, 114);
			this.pictureBoxVisibility.Name = "pictureBoxVisibility";
			this.pictureBoxVisibility.Size = new System.Drawing.Size(34, 20);
			// 
			// textBoxWeight
			// 
			this.textBoxWeight.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxWeight.Location = new System.Drawing.Point(142, 200);
			this.textBoxWeight.Name = "textBoxWeight";
			this.textBoxWeight.Size = new System.Drawing.Size(72, 19);
			this.textBoxWeight.TabIndex = 71;
			// 
			// label30
			// 
			this.label30.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label30.Location = new System.Drawing.Point(142, 155);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(72, 14);
			this.label30.Text = "Weight";
			// 
			// label29
			// 
			this.label29.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label29.Location = new System.Drawing.Point(142, 100);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(72, 14);
			this.label29.Text = "Visibility";
			// 
			// label28
			// 
			this.label28.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label28.Location = new System.Drawing.Point(177, 71);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(41, 17);
			this.label28.Text = "Bottom";
			// 
			// textBoxTemperatureBottom
			// 
			this.textBoxTemperatureBottom.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxTemperatureBottom.Location = new System.Drawing.Point(142, 71);
			this.textBoxTemperatureBottom.MaxLength = 5;
			this.textBoxTemperatureBottom.Name = "textBoxTemperatureBottom";
			this.textBoxTemperatureBottom.Size = new System.Drawing.Size(32, 19);
			this.textBoxTemperatureBottom.TabIndex = 65;
			// 
			// label27
			// 
			this.label27.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label27.Location = new System.Drawing.Point(177, 49);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(41, 17);
			this.label27.Text = "Surface";
			// 
			// label26
			// 
			this.label26.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label26.Location = new System.Drawing.Point(177, 16);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(20, 16);
			this.label26.Text = "Air";
			// 
			// pictureBoxWaterline
			// 
			this.pictureBoxWaterline.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxWaterline.Image")));
			this.pictureBoxWaterline.Location = new System.Drawing.Point(142, 36);
			this.pictureBoxWaterline.Name = "pictureBoxWaterline";
			this.pictureBoxWaterline.Size = new System.Drawing.Size(76, 10);
			this.pictureBoxWaterline.Click += new System.EventHandler(this.pictureBox4_Click);
			// 
			// textBoxTemperatureAir
			// 
			this.textBoxTemperatureAir.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxTemperatureAir.Location = new System.Drawing.Point(142, 16);
			this.textBoxTemperatureAir.MaxLength = 5;
			this.textBoxTemperatureAir.Name = "textBoxTemperatureAir";
			this.textBoxTemperatureAir.Size = new System.Drawing.Size(32, 19);
			this.textBoxTemperatureAir.TabIndex = 59;
			// 
			// textBoxTemperatureSurface
			// 
			this.textBoxTemperatureSurface.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxTemperatureSurface.Location = new System.Drawing.Point(142, 49);
			this.textBoxTemperatureSurface.MaxLength = 5;
			this.textBoxTemperatureSurface.Name = "textBoxTemperatureSurface";
			this.textBoxTemperatureSurface.Size = new System.Drawing.Size(32, 19);
			this.textBoxTemperatureSurface.TabIndex = 58;
			// 
			// label25
			// 
			this.label25.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label25.Location = new System.Drawing.Point(142, 0);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(79, 14);
			this.label25.Text = "Temperature";
			// 
			// checkBoxConditionSurge
			// 
			this.checkBoxConditionSurge.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxConditionSurge.Location = new System.Drawing.Point(75, 134);
			this.checkBoxConditionSurge.Name = "checkBoxConditionSurge";
			this.checkBoxConditionSurge.Size = new System.Drawing.Size(66, 20);
			this.checkBoxConditionSurge.TabIndex = 53;
			this.checkBoxConditionSurge.Text = "Surge";
			// 
			// checkBoxConditionSurf
			// 
			this.checkBoxConditionSurf.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxConditionSurf.Location = new System.Drawing.Point(75, 117);
			this.checkBoxConditionSurf.Name = "checkBoxConditionSurf";
			this.checkBoxConditionSurf.Size = new System.Drawing.Size(66, 20);
			this.checkBoxConditionSurf.TabIndex = 52;
			this.checkBoxConditionSurf.Text = "Surf";
			// 
			// checkBoxConditionCurrent
			// 
			this.checkBoxConditionCurrent.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxConditionCurrent.Location = new System.Drawing.Point(75, 100);
			this.checkBoxConditionCurrent.Name = "checkBoxConditionCurrent";
			this.checkBoxConditionCurrent.Size = new System.Drawing.Size(66, 20);
			this.checkBoxConditionCurrent.TabIndex = 51;
			this.checkBoxConditionCurrent.Text = "Current";
			// 
			// checkBoxConditionWaves
			// 
			this.checkBoxConditionWaves.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxConditionWaves.Location = new System.Drawing.Point(75, 83);
			this.checkBoxConditionWaves.Name = "checkBoxConditionWaves";
			this.checkBoxConditionWaves.Size = new System.Drawing.Size(79, 20);
			this.checkBoxConditionWaves.TabIndex = 50;
			this.checkBoxConditionWaves.Text = "Waves";
			// 
			// checkBoxConditionBoat
			// 
			this.checkBoxConditionBoat.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxConditionBoat.Location = new System.Drawing.Point(75, 66);
			this.checkBoxConditionBoat.Name = "checkBoxConditionBoat";
			this.checkBoxConditionBoat.Size = new System.Drawing.Size(79, 20);
			this.checkBoxConditionBoat.TabIndex = 49;
			this.checkBoxConditionBoat.Text = "Boat";
			// 
			// checkBoxConditionShore
			// 
			this.checkBoxConditionShore.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxConditionShore.Location = new System.Drawing.Point(75, 49);
			this.checkBoxConditionShore.Name = "checkBoxConditionShore";
			this.checkBoxConditionShore.Size = new System.Drawing.Size(79, 20);
			this.checkBoxConditionShore.TabIndex = 48;
			this.checkBoxConditionShore.Text = "Shore";
			// 
			// checkBoxConditionSalt
			// 
			this.checkBoxConditionSalt.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxConditionSalt.Location = new System.Drawing.Point(75, 32);
			this.checkBoxConditionSalt.Name = "checkBoxConditionSalt";
			this.checkBoxConditionSalt.Size = new System.Drawing.Size(66, 19);
			this.checkBoxConditionSalt.TabIndex = 47;
			this.checkBoxConditionSalt.Text = "Salt";
			// 
			// checkBoxConditionFresh
			// 
			this.checkBoxConditionFresh.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxConditionFresh.Location = new System.Drawing.Point(75, 15);
			this.checkBoxConditionFresh.Name = "checkBoxConditionFresh";
			this.checkBoxConditionFresh.Size = new System.Drawing.Size(66, 20);
			this.checkBoxConditionFresh.TabIndex = 46;
			this.checkBoxConditionFresh.Text = "Fresh";
			// 
			// label24
			// 
			this.label24.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label24.Location = new System.Drawing.Point(75, 0);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(79, 14);
			this.label24.Text = "Conditions";
			// 
			// checkBoxProtectionHood
			// 
			this.checkBoxProtectionHood.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxProtectionHood.Location = new System.Drawing.Point(3, 134);
			this.checkBoxProtectionHood.Name = "checkBoxProtectionHood";
			this.checkBoxProtectionHood.Size = new System.Drawing.Size(66, 20);
			this.checkBoxProtectionHood.TabIndex = 44;
			this.checkBoxProtectionHood.Text = "Hood";
			// 
			// checkBoxProtectionBoots
			// 
			this.checkBoxProtectionBoots.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxProtectionBoots.Location = new System.Drawing.Point(3, 117);
			this.checkBoxProtectionBoots.Name = "checkBoxProtectionBoots";
			this.checkBoxProtectionBoots.Size = new System.Drawing.Size(66, 20);
			this.checkBoxProtectionBoots.TabIndex = 43;
			this.checkBoxProtectionBoots.Text = "Boots";
			// 
			// checkBoxProtectionGloves
			// 
			this.checkBoxProtectionGloves.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxProtectionGloves.Location = new System.Drawing.Point(3, 100);
			this.checkBoxProtectionGloves.Name = "checkBoxProtectionGloves";
			this.checkBoxProtectionGloves.Size = new System.Drawing.Size(66, 20);
			this.checkBoxProtectionGloves.TabIndex = 41;
			this.checkBoxProtectionGloves.Text = "Gloves";
			// 
			// checkBoxProtectionDrySuit
			// 
			this.checkBoxProtectionDrySuit.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxProtectionDrySuit.Location = new System.Drawing.Point(3, 83);
			this.checkBoxProtectionDrySuit.Name = "checkBoxProtectionDrySuit";
			this.checkBoxProtectionDrySuit.Size = new System.Drawing.Size(79, 20);
			this.checkBoxProtectionDrySuit.TabIndex = 40;
			this.checkBoxProtectionDrySuit.Text = "Dry Suit";
			// 
			// checkBoxProtectionSemiDry
			// 
			this.checkBoxProtectionSemiDry.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxProtectionSemiDry.Location = new System.Drawing.Point(3, 66);
			this.checkBoxProtectionSemiDry.Name = "checkBoxProtectionSemiDry";
			this.checkBoxProtectionSemiDry.Size = new System.Drawing.Size(79, 20);
			this.checkBoxProtectionSemiDry.TabIndex = 39;
			this.checkBoxProtectionSemiDry.Text = "Semi Dry";
			// 
			// checkBoxProtectionWetSuit
			// 
			this.checkBoxProtectionWetSuit.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxProtectionWetSuit.Location = new System.Drawing.Point(3, 49);
			this.checkBoxProtectionWetSuit.Name = "checkBoxProtectionWetSuit";
			this.checkBoxProtectionWetSuit.Size = new System.Drawing.Size(79, 20);
			this.checkBoxProtectionWetSuit.TabIndex = 38;
			this.checkBoxProtectionWetSuit.Text = "Wet Suit";
			// 
			// checkBoxProtectionShorty
			// 
			this.checkBoxProtectionShorty.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxProtectionShorty.Location = new System.Drawing.Point(3, 32);
			this.checkBoxProtectionShorty.Name = "checkBoxProtectionShorty";
			this.checkBoxProtectionShorty.Size = new System.Drawing.Size(66, 19);
			this.checkBoxProtectionShorty.TabIndex = 37;
			this.checkBoxProtectionShorty.Text = "Shorty";
			this.checkBoxProtectionShorty.CheckStateChanged += new System.EventHandler(this.checkBox3_CheckStateChanged);
			// 
			// checkBoxProtectionNoSuit
			// 
			this.checkBoxProtectionNoSuit.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxProtectionNoSuit.Location = new System.Drawing.Point(3, 15);
			this.checkBoxProtectionNoSuit.Name = "checkBoxProtectionNoSuit";
			this.checkBoxProtectionNoSuit.Size = new System.Drawing.Size(66, 20);
			this.checkBoxProtectionNoSuit.TabIndex = 35;
			this.checkBoxProtectionNoSuit.Text = "No Suit";
			// 
			// label23
			// 
			this.label23.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label23.Location = new System.Drawing.Point(3, 0);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(79, 14);
			this.label23.Text = "Protection";
			// 
			// tabPageBuddy
			// 
			this.tabPageBuddy.Controls.Add(this.comboBoxOperator);
			this.tabPageBuddy.Controls.Add(this.areaSignature);
			this.tabPageBuddy.Controls.Add(this.checkBoxLock);
			this.tabPageBuddy.Controls.Add(this.label22);
			this.tabPageBuddy.Controls.Add(this.radioButtonInstructor);
			this.tabPageBuddy.Controls.Add(this.radioButtonDiveMaster);
			this.tabPageBuddy.Controls.Add(this.buttonSignatureClear);
			this.tabPageBuddy.Controls.Add(this.radioButtonBuddy);
			this.tabPageBuddy.Controls.Add(this.comboBoxBuddy);
			this.tabPageBuddy.Controls.Add(this.label21);
			this.tabPageBuddy.Controls.Add(this.comboBoxOperatorRating);
			this.tabPageBuddy.Controls.Add(this.label20);
			this.tabPageBuddy.Controls.Add(this.label19);
			this.tabPageBuddy.Location = new System.Drawing.Point(0, 0);
			this.tabPageBuddy.Name = "tabPageBuddy";
			this.tabPageBuddy.Size = new System.Drawing.Size(213, 219);
			this.tabPageBuddy.Text = "Buddy";
			// 
			// comboBoxOperator
			// 
			this.comboBoxOperator.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxOperator.Location = new System.Drawing.Point(3, 15);
			this.comboBoxOperator.Name = "comboBoxOperator";
			this.comboBoxOperator.Size = new System.Drawing.Size(189, 20);
			this.comboBoxOperator.TabIndex = 3;
			// 
			// areaSignature
			// 
			this.areaSignature.Location = new System.Drawing.Point(6, 135);
			this.areaSignature.Name = "areaSignature";
			this.areaSignature.Size = new System.Drawing.Size(208, 56);
			this.areaSignature.Visible = false;
			// 
			// checkBoxLock
			// 
			this.checkBoxLock.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxLock.Location = new System.Drawing.Point(3, 197);
			this.checkBoxLock.Name = "checkBoxLock";
			this.checkBoxLock.Size = new System.Drawing.Size(100, 20);
			this.checkBoxLock.TabIndex = 33;
			this.checkBoxLock.Text = "Lock/Unlock";
			this.checkBoxLock.CheckStateChanged += new System.EventHandler(this.checkBoxLock_CheckStateChanged);
			// 
			// label22
			// 
			this.label22.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label22.Location = new System.Drawing.Point(3, 118);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(79, 14);
			this.label22.Text = "Verification";
			// 
			// radioButtonInstructor
			// 
			this.radioButtonInstructor.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.radioButtonInstructor.Location = new System.Drawing.Point(142, 99);
			this.radioButtonInstructor.Name = "radioButtonInstructor";
			this.radioButtonInstructor.Size = new System.Drawing.Size(76, 16);
			this.radioButtonInstructor.TabIndex = 29;
			this.radioButtonInstructor.Text = "Instructor";
			// 
			// radioButtonDiveMaster
			// 
			this.radioButtonDiveMaster.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.radioButtonDiveMaster.Location = new System.Drawing.Point(61, 99);
			this.radioButtonDiveMaster.Name = "radioButtonDiveMaster";
			this.radioButtonDiveMaster.Size = new System.Drawing.Size(75, 16);
			this.radioButtonDiveMaster.TabIndex = 28;
			this.radioButtonDiveMaster.Text = "D. Master";
			// 
			// buttonSignatureClear
			// 
			this.buttonSignatureClear.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonSignatureClear.Location = new System.Drawing.Point(142, 199);
			this.buttonSignatureClear.Name = "buttonSignatureClear";
			this.buttonSignatureClear.Size = new System.Drawing.Size(72, 20);
			this.buttonSignatureClear.TabIndex = 27;
			this.buttonSignatureClear.Text = "Clear";
			this.buttonSignatureClear.Click += new System.EventHandler(this.buttonSignatureClear_Click);
			// 
			// radioButtonBuddy
			// 
			this.radioButtonBuddy.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.radioButtonBuddy.Location = new System.Drawing.Point(3, 99);
			this.radioButtonBuddy.Name = "radioButtonBuddy";
			this.radioButtonBuddy.Size = new System.Drawing.Size(63, 16);
			this.radioButtonBuddy.TabIndex = 26;
			this.radioButtonBuddy.Text = "Buddy";
			// 
			// comboBoxBuddy
			// 
			this.comboBoxBuddy.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxBuddy.Items.Add("");
			this.comboBoxBuddy.Items.Add("1");
			this.comboBoxBuddy.Items.Add("2");
			this.comboBoxBuddy.Items.Add("3");
			this.comboBoxBuddy.Items.Add("4");
			this.comboBoxBuddy.Items.Add("5");
			this.comboBoxBuddy.Items.Add("6");
			this.comboBoxBuddy.Items.Add("7");
			this.comboBoxBuddy.Items.Add("8");
			this.comboBoxBuddy.Items.Add("9");
			this.comboBoxBuddy.Items.Add("10");
			this.comboBoxBuddy.Location = new System.Drawing.Point(3, 76);
			this.comboBoxBuddy.Name = "comboBoxBuddy";
			this.comboBoxBuddy.Size = new System.Drawing.Size(189, 20);
			this.comboBoxBuddy.TabIndex = 23;
			// 
			// label21
			// 
			this.label21.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label21.Location = new System.Drawing.Point(50, 37);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(37, 20);
			this.label21.Text = "Rating";
			// 
			// comboBoxOperatorRating
			// 
			this.comboBoxOperatorRating.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxOperatorRating.Items.Add("");
			this.comboBoxOperatorRating.Items.Add("1");
			this.comboBoxOperatorRating.Items.Add("2");
			this.comboBoxOperatorRating.Items.Add("3");
			this.comboBoxOperatorRating.Items.Add("4");
			this.comboBoxOperatorRating.Items.Add("5");
			this.comboBoxOperatorRating.Items.Add("6");
			this.comboBoxOperatorRating.Items.Add("7");
			this.comboBoxOperatorRating.Items.Add("8");
			this.comboBoxOperatorRating.Items.Add("9");
			this.comboBoxOperatorRating.Items.Add("10");
			this.comboBoxOperatorRating.Location = new System.Drawing.Point(93, 37);
			this.comboBoxOperatorRating.Name = "comboBoxOperatorRating";
			this.comboBoxOperatorRating.Size = new System.Drawing.Size(41, 20);
			this.comboBoxOperatorRating.TabIndex = 19;
			// 
			// label20
			// 
			this.label20.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label20.Location = new System.Drawing.Point(3, 59);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(59, 14);
			this.label20.Text = "Buddy";
			// 
			// label19
			// 
			this.label19.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label19.Location = new System.Drawing.Point(3, 0);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(59, 14);
			this.label19.Text = "Operator";
			// 
			// tabPageNotes
			// 
			this.tabPageNotes.Controls.Add(this.comboBoxDiveRating);
			this.tabPageNotes.Controls.Add(this.label18);
			this.tabPageNotes.Controls.Add(this.label17);
			this.tabPageNotes.Controls.Add(this.textBoxNotes);
			this.tabPageNotes.Controls.Add(this.comboBoxDiveType);
			this.tabPageNotes.Controls.Add(this.label16);
			this.tabPageNotes.Location = new System.Drawing.Point(0, 0);
			this.tabPageNotes.Name = "tabPageNotes";
			this.tabPageNotes.Size = new System.Drawing.Size(213, 219);
			this.tabPageNotes.Text = "Notes";
			this.tabPageNotes.Click += new System.EventHandler(this.tabPageNotes_Click);
			// 
			// comboBoxDiveRating
			// 
			this.comboBoxDiveRating.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxDiveRating.Items.Add("0");
			this.comboBoxDiveRating.Items.Add("1");
			this.comboBoxDiveRating.Items.Add("2");
			this.comboBoxDiveRating.Items.Add("3");
			this.comboBoxDiveRating.Items.Add("4");
			this.comboBoxDiveRating.Items.Add("5");
			this.comboBoxDiveRating.Items.Add("6");
			this.comboBoxDiveRating.Items.Add("7");
			this.comboBoxDiveRating.Items.Add("8");
			this.comboBoxDiveRating.Items.Add("9");
			this.comboBoxDiveRating.Items.Add("10");
			this.comboBoxDiveRating.Location = new System.Drawing.Point(71, 197);
			this.comboBoxDiveRating.Name = "comboBoxDiveRating";
			this.comboBoxDiveRating.Size = new System.Drawing.Size(41, 20);
			this.comboBoxDiveRating.TabIndex = 18;
			// 
			// label18
			// 
			this.label18.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label18.Location = new System.Drawing.Point(3, 197);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(62, 20);
			this.label18.Text = "Dive Rating";
			// 
			// label17
			// 
			this.label17.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label17.Location = new System.Drawing.Point(2, 23);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(59, 14);
			this.label17.Text = "Notes";
			// 
			// textBoxNotes
			// 
			this.textBoxNotes.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxNotes.Location = new System.Drawing.Point(3, 40);
			this.textBoxNotes.Multiline = true;
			this.textBoxNotes.Name = "textBoxNotes";
			this.textBoxNotes.Size = new System.Drawing.Size(211, 154);
			this.textBoxNotes.TabIndex = 14;
			// 
			// comboBoxDiveType
			// 
			this.comboBoxDiveType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxDiveType.Items.Add("Cave");
			this.comboBoxDiveType.Items.Add("Cave Spring");
			this.comboBoxDiveType.Items.Add("Cavern");
			this.comboBoxDiveType.Items.Add("Deep");
			this.comboBoxDiveType.Items.Add("Drift");
			this.comboBoxDiveType.Items.Add("Drop");
			this.comboBoxDiveType.Items.Add("Ice");
			this.comboBoxDiveType.Items.Add("Night");
			this.comboBoxDiveType.Items.Add("Wreck");
			this.comboBoxDiveType.Location = new System.Drawing.Point(60, 0);
			this.comboBoxDiveType.Name = "comboBoxDiveType";
			this.comboBoxDiveType.Size = new System.Drawing.Size(154, 20);
			this.comboBoxDiveType.TabIndex = 12;
			// 
			// label16
			// 
			this.label16.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label16.Location = new System.Drawing.Point(3, 0);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(59, 20);
			this.label16.Text = "Dive Type";
			// 
			// tabPageKit
			// 
			this.tabPageKit.Controls.Add(this.checkBoxKitShow);
			this.tabPageKit.Controls.Add(this.listViewKit);
			this.tabPageKit.Location = new System.Drawing.Point(0, 0);
			this.tabPageKit.Name = "tabPageKit";
			this.tabPageKit.Size = new System.Drawing.Size(213, 219);
			this.tabPageKit.Text = "Kit";
			// 
			// checkBoxKitShow
			// 
			this.checkBoxKitShow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.checkBoxKitShow.Location = new System.Drawing.Point(3, 0);
			this.checkBoxKitShow.Name = "checkBoxKitShow";
			this.checkBoxKitShow.Size = new System.Drawing.Size(152, 15);
			this.checkBoxKitShow.TabIndex = 1;
			this.checkBoxKitShow.Text = "Only show dive kit used";
			this.checkBoxKitShow.CheckStateChanged += new System.EventHandler(this.checkBoxKitShow_CheckStateChanged);
			// 
			// listViewKit
			// 
			this.listViewKit.CheckBoxes = true;
			this.listViewKit.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewKit.Location = new System.Drawing.Point(3, 21);
			this.listViewKit.Name = "listViewKit";
			this.listViewKit.Size = new System.Drawing.Size(215, 193);
			this.listViewKit.TabIndex = 0;
			this.listViewKit.View = System.Windows.Forms.View.Details;
			this.listViewKit.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewKit_ItemCheck);
			// 
			// columnHeaderDepth
			// 
			this.columnHeaderDepth.Text = "ColumnHeader";
			// 
			// columnHeaderTime
			// 
			this.columnHeaderTime.Text = "ColumnHeader";
			// 
			// columnHeaderSize
			// 
			this.columnHeaderSize.Text = "ColumnHeader";
			// 
			// columnHeaderIn
			// 
			this.columnHeaderIn.Text = "ColumnHeader";
			// 
			// columnHeaderOut
			// 
			this.columnHeaderOut.Text = "ColumnHeader";
			// 
			// columnHeaderO2
			// 
			this.columnHeaderO2.Text = "ColumnHeader";
			// 
			// columnHeaderN2
			// 
			this.columnHeaderN2.Text = "ColumnHeader";
			// 
			// columnHeaderHe
			// 
			this.columnHeaderHe.Text = "ColumnHeader";
			// 
			// imageListWeather
			// 
			this.imageListWeather.ImageSize = new System.Drawing.Size(40, 40);
			this.imageListWeather.Images.Clear();
			this.imageListWeather.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageListWeather.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.imageListWeather.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.imageListWeather.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
			this.imageListWeather.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
			this.imageListWeather.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
			this.imageListWeather.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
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
			this.vScrollBarForm.TabIndex = 6;
			this.vScrollBarForm.Visible = false;
			this.vScrollBarForm.ValueChanged += new System.EventHandler(this.vScrollBarForm_ValueChanged_1);
			// 
			// inputPanel1
			// 
			this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
			// 
			// pictureBoxPageLogo
			// 
			this.pictureBoxPageLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPageLogo.Image")));
			this.pictureBoxPageLogo.Location = new System.Drawing.Point(2, 2);
			this.pictureBoxPageLogo.Name = "pictureBoxPageLogo";
			this.pictureBoxPageLogo.Size = new System.Drawing.Size(24, 20);
			// 
			// label53
			// 
			this.label53.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.label53.ForeColor = System.Drawing.Color.FromArgb(130, 152, 210);
			this.label53.Location = new System.Drawing.Point(26, 4);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(157, 17);
			this.label53.Text = "Dive";
			// 
			// imageListWeatherVGA
			// 
			this.imageListWeatherVGA.ImageSize = new System.Drawing.Size(80, 80);
			this.imageListWeatherVGA.Images.Clear();
			this.imageListWeatherVGA.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
			this.imageListWeatherVGA.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
			this.imageListWeatherVGA.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
			this.imageListWeatherVGA.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
			this.imageListWeatherVGA.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
			this.imageListWeatherVGA.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
			this.imageListWeatherVGA.Images.Add(((System.Drawing.Image)(resources.GetObject("resource13"))));
			// 
			// FormPPCDive
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.pictureBoxPageLogo);
			this.Controls.Add(this.label53);
			this.Controls.Add(this.panelMain);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormPPCDive";
			this.Text = "Dive Assistant";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPPCDive_Closing);
			this.Load += new System.EventHandler(this.FormPPCDive_Load);
			this.panelScroll.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPageMain.ResumeLayout(false);
			this.panelDecoStop.ResumeLayout(false);
			this.panelDecoStops.ResumeLayout(false);
			this.panelWeather.ResumeLayout(false);
			this.panelDecoStopShow.ResumeLayout(false);
			this.tabPageExtra.ResumeLayout(false);
			this.panelGasMix.ResumeLayout(false);
			this.panelGasMixes.ResumeLayout(false);
			this.tabPageBuddy.ResumeLayout(false);
			this.tabPageNotes.ResumeLayout(false);
			this.tabPageKit.ResumeLayout(false);
			this.panelMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
