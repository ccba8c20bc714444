/*
 * Edits one dive kit record and its service history in a two-tab Pocket PC form. The caller must
 * call InitForm with the kit and the opening form before the form loads. Load copies the kit into
 * the controls, lists its history and hides the opening form. Closing may write the controls back
 * to the kit and save it, then shows the opening form again. Hidden overlay panels handle the kit
 * type list, a single type name and one history entry. dType/isNew and pHistory/isEdit carry the
 * record being edited from the menu handler that opens a panel to the OK handler that commits it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class FormPPCDiveKit : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Index of the last clicked history column, set by listViewHistory_ColumnClick; -1 until a
		/// header is tapped.
		/// </summary>
		int columnHistory = -1;
		int columnType = -1;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panelScroll;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageDetails;
		private System.Windows.Forms.TabPage tabPageHistory;
		private System.Windows.Forms.ComboBox comboBoxKitType;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBoxDescription;
		private System.Windows.Forms.TextBox textBoxSerialNo;
		private System.Windows.Forms.TextBox textBoxModel;
		private System.Windows.Forms.TextBox textBoxBrand;
		private System.Windows.Forms.DateTimePicker dateTimePickerServiceDate;
		private System.Windows.Forms.DateTimePicker dateTimePickerPurchase;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView listViewHistory;
		private System.Windows.Forms.ColumnHeader columnHeaderDate;
		private System.Windows.Forms.ColumnHeader columnHeaderServicer;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemDelete;

		private System.Windows.Forms.Panel panelServicer;
		private System.Windows.Forms.TextBox textBoxServicer;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.TextBox textBoxDetails;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.DateTimePicker dateTimePickerServiceHistory;
		private System.Windows.Forms.Label label9;

		private System.Windows.Forms.Panel panelType;
		private System.Windows.Forms.Button buttonTypeClose;
		private System.Windows.Forms.ListView listViewType;

		private System.Windows.Forms.Panel panelTypeEntry;
		private System.Windows.Forms.TextBox textBoxType;
		private System.Windows.Forms.Button buttonTypeCancel;
		private System.Windows.Forms.Button buttonTypeOK;
		private System.Windows.Forms.Label label11;

		private System.Windows.Forms.ContextMenu contextMenuHistory;
		private System.Windows.Forms.MenuItem menuItemHistoryNew;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItemHistoryEdit;
		private System.Windows.Forms.MenuItem menuItemHistoryDelete;
		private System.Windows.Forms.ColumnHeader columnHeaderType;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.VScrollBar vScrollBarForm;
		private System.Windows.Forms.PictureBox pictureBoxPageLogo;
		private System.Windows.Forms.Label label12;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		
		/// <summary>
		/// False after history New and true after history Edit; buttonOK_Click adds pHistory to the
		/// kit's collection only when this is false.
		/// </summary>
		private bool isEdit;
		/// <summary>
		/// True after type New and false after type Edit; buttonTypeOK_Click appends dType to
		/// Program.KitTypes only when this is true.
		/// </summary>
		private bool isNew;
		/// <summary>
		/// Type being edited in panelTypeEntry: either a fresh object from menuItemNew_Click or the
		/// Tag of the selected listViewType item, which is the same object held in
		/// Program.KitTypes.
		/// </summary>
		DiveKitType dType;
		/// <summary>
		/// Form that opened this one; Load hides it and Closing shows it again.
		/// </summary>
		private System.Windows.Forms.Form pForm;
		/// <summary>
		/// Kit being edited; Load dereferences it, so it must be set through InitForm first.
		/// </summary>
		private PPCDiveKit pKit;
		/// <summary>
		/// History entry open in panelServicer; fields are copied into it only when OK is tapped.
		/// </summary>
		private PPCKitServiceHistory pHistory;
		/// <summary>
		/// Current diver, looked up on Load; its ConfirmSave flag decides whether Closing asks
		/// before saving.
		/// </summary>
		private PPCDiver pDiver;
		private bool poppedUp;
		/// <summary>
		/// Built in the constructor rather than the designer; tapping it opens the kit type panel.
		/// </summary>
		Selmerix.Components.ImageButton imageButtonKit;

		/// <summary>
		/// Header of the last sorted history column; its ascending flag is flipped on each tap.
		/// </summary>
		ColHeader clickedColHistory;
		ColHeader clickedColType;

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
		/// Lays out the controls. panelType, panelTypeEntry and panelServicer start hidden and are
		/// shown by the menu and button handlers. vScrollBarForm stays hidden until the input panel
		/// is enabled.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPPCDiveKit));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.panelScroll = new System.Windows.Forms.Panel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageDetails = new System.Windows.Forms.TabPage();
			this.panelTypeEntry = new System.Windows.Forms.Panel();
			this.textBoxType = new System.Windows.Forms.TextBox();
			this.buttonTypeCancel = new System.Windows.Forms.Button();
			this.buttonTypeOK = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.panelType = new System.Windows.Forms.Panel();
			this.buttonTypeClose = new System.Windows.Forms.Button();
			this.listViewType = new System.Windows.Forms.ListView();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.comboBoxKitType = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.textBoxSerialNo = new System.Windows.Forms.TextBox();
			this.textBoxModel = new System.Windows.Forms.TextBox();
			this.textBoxBrand = new System.Windows.Forms.TextBox();
			this.dateTimePickerServiceDate = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerPurchase = new System.Windows.Forms.DateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPageHistory = new System.Windows.Forms.TabPage();
			this.panelServicer = new System.Windows.Forms.Panel();
			this.textBoxDetails = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.dateTimePickerServiceHistory = new System.Windows.Forms.DateTimePicker();
			this.label9 = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.textBoxServicer = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.listViewHistory = new System.Windows.Forms.ListView();
			this.contextMenuHistory = new System.Windows.Forms.ContextMenu();
			this.menuItemHistoryNew = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemHistoryEdit = new System.Windows.Forms.MenuItem();
			this.menuItemHistoryDelete = new System.Windows.Forms.MenuItem();
			this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderServicer = new System.Windows.Forms.ColumnHeader();
			this.panelMain = new System.Windows.Forms.Panel();
			this.vScrollBarForm = new System.Windows.Forms.VScrollBar();
			this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
			this.label12 = new System.Windows.Forms.Label();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.panelScroll.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPageDetails.SuspendLayout();
			this.panelTypeEntry.SuspendLayout();
			this.panelType.SuspendLayout();
			this.tabPageHistory.SuspendLayout();
			this.panelServicer.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelScroll
			// 
			this.panelScroll.Controls.Add(this.tabControl);
			this.panelScroll.Location = new System.Drawing.Point(0, 0);
			this.panelScroll.Name = "panelScroll";
			this.panelScroll.Size = new System.Drawing.Size(219, 243);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageDetails);
			this.tabControl.Controls.Add(this.tabPageHistory);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(219, 244);
			this.tabControl.TabIndex = 0;
			// 
			// tabPageDetails
			// 
			this.tabPageDetails.Controls.Add(this.panelTypeEntry);
			this.tabPageDetails.Controls.Add(this.panelType);
			this.tabPageDetails.Controls.Add(this.comboBoxKitType);
			this.tabPageDetails.Controls.Add(this.label8);
			this.tabPageDetails.Controls.Add(this.label7);
			this.tabPageDetails.Controls.Add(this.textBoxDescription);
			this.tabPageDetails.Controls.Add(this.textBoxSerialNo);
			this.tabPageDetails.Controls.Add(this.textBoxModel);
			this.tabPageDetails.Controls.Add(this.textBoxBrand);
			this.tabPageDetails.Controls.Add(this.dateTimePickerServiceDate);
			this.tabPageDetails.Controls.Add(this.dateTimePickerPurchase);
			this.tabPageDetails.Controls.Add(this.label6);
			this.tabPageDetails.Controls.Add(this.label5);
			this.tabPageDetails.Controls.Add(this.label4);
			this.tabPageDetails.Controls.Add(this.label3);
			this.tabPageDetails.Controls.Add(this.label1);
			this.tabPageDetails.Location = new System.Drawing.Point(0, 0);
			this.tabPageDetails.Name = "tabPageDetails";
			this.tabPageDetails.Size = new System.Drawing.Size(219, 221);
			this.tabPageDetails.Text = "Details";
			// 
			// panelTypeEntry
			// 
			this.panelTypeEntry.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			this.panelTypeEntry.Controls.Add(this.textBoxType);
			this.panelTypeEntry.Controls.Add(this.buttonTypeCancel);
			this.panelTypeEntry.Controls.Add(this.buttonTypeOK);
			this.panelTypeEntry.Controls.Add(this.label11);
			this.panelTypeEntry.Location = new System.Drawing.Point(28, 31);
			this.panelTypeEntry.Name = "panelTypeEntry";
			this.panelTypeEntry.Size = new System.Drawing.Size(164, 77);
			this.panelTypeEntry.Visible = false;
			// 
			// textBoxType
			// 
			this.textBoxType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxType.Location = new System.Drawing.Point(5, 23);
			this.textBoxType.Name = "textBoxType";
			this.textBoxType.Size = new System.Drawing.Size(150, 19);
			this.textBoxType.TabIndex = 3;
			// 
			// buttonTypeCancel
			// 
			this.buttonTypeCancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonTypeCancel.Location = new System.Drawing.Point(83, 50);
			this.buttonTypeCancel.Name = "buttonTypeCancel";
			this.buttonTypeCancel.Size = new System.Drawing.Size(72, 20);
			this.buttonTypeCancel.TabIndex = 2;
			this.buttonTypeCancel.Text = "Cancel";
			this.buttonTypeCancel.Click += new System.EventHandler(this.buttonTypeCancel_Click);
			// 
			// buttonTypeOK
			// 
			this.buttonTypeOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonTypeOK.Location = new System.Drawing.Point(5, 50);
			this.buttonTypeOK.Name = "buttonTypeOK";
			this.buttonTypeOK.Size = new System.Drawing.Size(72, 20);
			this.buttonTypeOK.TabIndex = 1;
			this.buttonTypeOK.Text = "OK";
			this.buttonTypeOK.Click += new System.EventHandler(this.buttonTypeOK_Click);
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label11.Location = new System.Drawing.Point(5, 6);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(100, 14);
			this.label11.Text = "Type";
			// 
			// panelType
			// 
			this.panelType.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
			this.panelType.Controls.Add(this.buttonTypeClose);
			this.panelType.Controls.Add(this.listViewType);
			this.panelType.Location = new System.Drawing.Point(40, 23);
			this.panelType.Name = "panelType";
			this.panelType.Size = new System.Drawing.Size(143, 135);
			this.panelType.Visible = false;
			// 
			// buttonTypeClose
			// 
			this.buttonTypeClose.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonTypeClose.Location = new System.Drawing.Point(33, 111);
			this.buttonTypeClose.Name = "buttonTypeClose";
			this.buttonTypeClose.Size = new System.Drawing.Size(72, 20);
			this.buttonTypeClose.TabIndex = 1;
			this.buttonTypeClose.Text = "Close";
			this.buttonTypeClose.Click += new System.EventHandler(this.buttonTypeClose_Click);
			// 
			// listViewType
			// 
			this.listViewType.ContextMenu = this.contextMenu1;
			this.listViewType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewType.FullRowSelect = true;
			this.listViewType.Location = new System.Drawing.Point(3, 3);
			this.listViewType.Name = "listViewType";
			this.listViewType.Size = new System.Drawing.Size(137, 105);
			this.listViewType.TabIndex = 0;
			this.listViewType.View = System.Windows.Forms.View.Details;
			this.listViewType.ItemActivate += new System.EventHandler(this.listViewType_ItemActivate);
			this.listViewType.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewType_ColumnClick_1);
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
			// comboBoxKitType
			// 
			this.comboBoxKitType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxKitType.Location = new System.Drawing.Point(88, 2);
			this.comboBoxKitType.Name = "comboBoxKitType";
			this.comboBoxKitType.Size = new System.Drawing.Size(104, 20);
			this.comboBoxKitType.TabIndex = 36;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label8.Location = new System.Drawing.Point(3, 57);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(67, 21);
			this.label8.Text = "Model";
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label7.Location = new System.Drawing.Point(3, 84);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(67, 21);
			this.label7.Text = "Serial #";
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxDescription.Location = new System.Drawing.Point(88, 111);
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new System.Drawing.Size(129, 52);
			this.textBoxDescription.TabIndex = 35;
			// 
			// textBoxSerialNo
			// 
			this.textBoxSerialNo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxSerialNo.Location = new System.Drawing.Point(88, 84);
			this.textBoxSerialNo.Name = "textBoxSerialNo";
			this.textBoxSerialNo.Size = new System.Drawing.Size(129, 19);
			this.textBoxSerialNo.TabIndex = 34;
			// 
			// textBoxModel
			// 
			this.textBoxModel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxModel.Location = new System.Drawing.Point(88, 57);
			this.textBoxModel.Name = "textBoxModel";
			this.textBoxModel.Size = new System.Drawing.Size(129, 19);
			this.textBoxModel.TabIndex = 33;
			// 
			// textBoxBrand
			// 
			this.textBoxBrand.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxBrand.Location = new System.Drawing.Point(88, 30);
			this.textBoxBrand.Name = "textBoxBrand";
			this.textBoxBrand.Size = new System.Drawing.Size(129, 19);
			this.textBoxBrand.TabIndex = 32;
			// 
			// dateTimePickerServiceDate
			// 
			this.dateTimePickerServiceDate.CalendarFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateTimePickerServiceDate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateTimePickerServiceDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerServiceDate.Location = new System.Drawing.Point(88, 197);
			this.dateTimePickerServiceDate.Name = "dateTimePickerServiceDate";
			this.dateTimePickerServiceDate.Size = new System.Drawing.Size(129, 20);
			this.dateTimePickerServiceDate.TabIndex = 31;
			// 
			// dateTimePickerPurchase
			// 
			this.dateTimePickerPurchase.CalendarFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateTimePickerPurchase.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateTimePickerPurchase.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerPurchase.Location = new System.Drawing.Point(88, 169);
			this.dateTimePickerPurchase.Name = "dateTimePickerPurchase";
			this.dateTimePickerPurchase.Size = new System.Drawing.Size(129, 20);
			this.dateTimePickerPurchase.TabIndex = 30;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label6.Location = new System.Drawing.Point(1, 197);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(78, 14);
			this.label6.Text = "Service Date";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label5.Location = new System.Drawing.Point(3, 169);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(90, 14);
			this.label5.Text = "Purchase Date";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(3, 111);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(90, 20);
			this.label4.Text = "Description";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(3, 30);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(78, 20);
			this.label3.Text = "Brand";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(3, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 20);
			this.label1.Text = "Type";
			// 
			// tabPageHistory
			// 
			this.tabPageHistory.Controls.Add(this.panelServicer);
			this.tabPageHistory.Controls.Add(this.listViewHistory);
			this.tabPageHistory.Location = new System.Drawing.Point(0, 0);
			this.tabPageHistory.Name = "tabPageHistory";
			this.tabPageHistory.Size = new System.Drawing.Size(211, 218);
			this.tabPageHistory.Text = "History";
			// 
			// panelServicer
			// 
			this.panelServicer.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
			this.panelServicer.Controls.Add(this.textBoxDetails);
			this.panelServicer.Controls.Add(this.label10);
			this.panelServicer.Controls.Add(this.dateTimePickerServiceHistory);
			this.panelServicer.Controls.Add(this.label9);
			this.panelServicer.Controls.Add(this.buttonCancel);
			this.panelServicer.Controls.Add(this.buttonOK);
			this.panelServicer.Controls.Add(this.textBoxServicer);
			this.panelServicer.Controls.Add(this.label2);
			this.panelServicer.Location = new System.Drawing.Point(24, 7);
			this.panelServicer.Name = "panelServicer";
			this.panelServicer.Size = new System.Drawing.Size(171, 197);
			this.panelServicer.Visible = false;
			// 
			// textBoxDetails
			// 
			this.textBoxDetails.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxDetails.Location = new System.Drawing.Point(3, 106);
			this.textBoxDetails.Multiline = true;
			this.textBoxDetails.Name = "textBoxDetails";
			this.textBoxDetails.Size = new System.Drawing.Size(165, 60);
			this.textBoxDetails.TabIndex = 8;
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label10.Location = new System.Drawing.Point(3, 89);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(100, 14);
			this.label10.Text = "Details";
			// 
			// dateTimePickerServiceHistory
			// 
			this.dateTimePickerServiceHistory.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateTimePickerServiceHistory.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerServiceHistory.Location = new System.Drawing.Point(3, 64);
			this.dateTimePickerServiceHistory.Name = "dateTimePickerServiceHistory";
			this.dateTimePickerServiceHistory.Size = new System.Drawing.Size(165, 20);
			this.dateTimePickerServiceHistory.TabIndex = 6;
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label9.Location = new System.Drawing.Point(3, 47);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(100, 14);
			this.label9.Text = "Service Date";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonCancel.Location = new System.Drawing.Point(86, 172);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 20);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonOK.Location = new System.Drawing.Point(8, 172);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 20);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// textBoxServicer
			// 
			this.textBoxServicer.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxServicer.Location = new System.Drawing.Point(3, 23);
			this.textBoxServicer.Name = "textBoxServicer";
			this.textBoxServicer.Size = new System.Drawing.Size(165, 19);
			this.textBoxServicer.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(3, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 14);
			this.label2.Text = "Servicer";
			// 
			// listViewHistory
			// 
			this.listViewHistory.ContextMenu = this.contextMenuHistory;
			this.listViewHistory.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewHistory.FullRowSelect = true;
			this.listViewHistory.Location = new System.Drawing.Point(0, 0);
			this.listViewHistory.Name = "listViewHistory";
			this.listViewHistory.Size = new System.Drawing.Size(219, 220);
			this.listViewHistory.TabIndex = 0;
			this.listViewHistory.View = System.Windows.Forms.View.Details;
			this.listViewHistory.ItemActivate += new System.EventHandler(this.listViewHistory_ItemActivate);
			this.listViewHistory.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewHistory_ColumnClick);
			// 
			// contextMenuHistory
			// 
			this.contextMenuHistory.MenuItems.Add(this.menuItemHistoryNew);
			this.contextMenuHistory.MenuItems.Add(this.menuItem3);
			this.contextMenuHistory.MenuItems.Add(this.menuItemHistoryEdit);
			this.contextMenuHistory.MenuItems.Add(this.menuItemHistoryDelete);
			this.contextMenuHistory.Popup += new System.EventHandler(this.contextMenuHistory_Popup);
			// 
			// menuItemHistoryNew
			// 
			this.menuItemHistoryNew.Text = "New";
			this.menuItemHistoryNew.Click += new System.EventHandler(this.menuItemHistoryNew_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Text = "-";
			// 
			// menuItemHistoryEdit
			// 
			this.menuItemHistoryEdit.Text = "Edit";
			this.menuItemHistoryEdit.Click += new System.EventHandler(this.menuItemHistoryEdit_Click);
			// 
			// menuItemHistoryDelete
			// 
			this.menuItemHistoryDelete.Text = "Delete";
			this.menuItemHistoryDelete.Click += new System.EventHandler(this.menuItemHistoryDelete_Click);
			// 
			// columnHeaderType
			// 
			this.columnHeaderType.Text = "ColumnHeader";
			// 
			// columnHeaderDate
			// 
			this.columnHeaderDate.Text = "ColumnHeader";
			// 
			// columnHeaderServicer
			// 
			this.columnHeaderServicer.Text = "ColumnHeader";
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
			// pictureBoxPageLogo
			// 
			this.pictureBoxPageLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPageLogo.Image")));
			this.pictureBoxPageLogo.Location = new System.Drawing.Point(2, 2);
			this.pictureBoxPageLogo.Name = "pictureBoxPageLogo";
			this.pictureBoxPageLogo.Size = new System.Drawing.Size(24, 20);
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.label12.ForeColor = System.Drawing.Color.FromArgb(130, 152, 210);
			this.label12.Location = new System.Drawing.Point(26, 4);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(157, 17);
			this.label12.Text = "Dive Kit";
			// 
			// inputPanel1
			// 
			this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
			// 
			// FormPPCDiveKit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.pictureBoxPageLogo);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.panelMain);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormPPCDiveKit";
			this.Text = "Dive Assistant";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPPCDiveKit_Closing);
			this.Load += new System.EventHandler(this.FormPPCDiveKit_Load);
			this.panelScroll.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPageDetails.ResumeLayout(false);
			this.panelTypeEntry.ResumeLayout(false);
			this.panelType.ResumeLayout(false);
			this.tabPageHistory.ResumeLayout(false);
			this.panelServicer.ResumeLayout(false);
			this.panelMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Methods

		/// <summary>
		/// Adds the list columns and the kit image button in code, choosing sizes by screen
		/// density. Columns are ColHeader objects so the sort handlers can cast them back and
		/// toggle their ascending flag.
		/// </summary>
		public FormPPCDiveKit()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			imageButtonKit = new Selmerix.Components.ImageButton();

			// The designer scales from 96 DPI, so a height of 192 is a double-density screen and
			// every width is doubled: Type 240 vs 120, Date 120 vs 60, Servicer 278 vs 139.
			if (this.CurrentAutoScaleDimensions.Height == 192)
			{
				this.pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.divekit_vga.gif");
				this.pictureBoxPageLogo.Bounds = new Rectangle(4, 4, 48, 40);
				this.listViewType.Columns.Add(new ColHeader( "Type", 240, HorizontalAlignment.Left, true ) );
				this.listViewHistory.Columns.Add(new ColHeader( "Date", 120, HorizontalAlignment.Left, true)  );
				this.listViewHistory.Columns.Add(new ColHeader( "Servicer", 278, HorizontalAlignment.Left, true) );
			
				this.imageButtonKit.Image = Program.GetBitMap( "Selmerix.DiveAssistant.PocketPC.Images.divekit_vga.gif");
				this.imageButtonKit.Bounds = new Rectangle(392, 8, 40, 40);
			}
			else
			{
				this.listViewType.Columns.Add(new ColHeader( "Type", 120, HorizontalAlignment.Left, true ) );
				this.listViewHistory.Columns.Add(new ColHeader( "Date", 60, HorizontalAlignment.Left, true)  );
				this.listViewHistory.Columns.Add(new ColHeader( "Servicer", 139, HorizontalAlignment.Left, true) );

				this.imageButtonKit.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.divekit.gif");
				this.imageButtonKit.Bounds = new Rectangle(196, 4, 20, 20);
			}

			this.imageButtonKit.Click += new EventHandler(this.imageButtonKit_Click);

			this.tabPageDetails.Controls.Add(this.imageButtonKit);
			
		}

		private void FormPPCDiveKit_Load(object sender, System.EventArgs e)
		{
			// Resolves the current diver id to the diver object.
			this.pDiver = (PPCDiver)Program.DiverList.getIdDiver( Program.DiverList.getCurrentDiver() );
			
			this.tabControl.SelectedIndex = 0;

			//Need to get the dive kit information to display
			this.listViewType.Activation = ItemActivation.OneClick;
			// With OneClick activation, a single tap raises ItemActivate, which opens the item for
			// editing.
			this.listViewHistory.Activation = ItemActivation.OneClick;
			
			this.textBoxBrand.Text = pKit.brand;
			this.textBoxDescription.Text = pKit.description;
			this.textBoxModel.Text = pKit.model;
			this.textBoxSerialNo.Text = pKit.serialNo;

			// A year of 1900 or earlier counts as no date, and the picker keeps its default; for
			// example, DateTime.MinValue (year 1) is skipped.
			if ( pKit.serviceDate.Year > 1900) 
				this.dateTimePickerServiceDate.Value = pKit.serviceDate;
			if ( pKit.purchaseDate.Year > 1900)
				this.dateTimePickerPurchase.Value = pKit.purchaseDate;

			ListServiceHistory();

			// This form is shown before pForm is hidden; Closing reverses this by showing pForm
			// again.
			this.Visible = true;
			pForm.Hide();
			Cursor.Current = Cursors.Default;

			// Fills the combo from Program.KitTypes before selecting the kit's type. SetKitType
			// appends the type if it is not in the list.
			LoadKitTypes();
			if ( pKit.type != null )
				SetKitType(pKit.type);
		}

		/// <summary>
		/// Must run before the form is shown; Load and Closing rely on both fields.
		/// </summary>
		public void InitForm( PPCDiveKit aKit, System.Windows.Forms.Form aForm)
		{
			this.pKit = aKit;
			this.pForm = aForm;
		}

		/// <summary>
		/// Items 2 and 3 are Edit and Delete (item 1 is the separator). They are enabled only while
		/// a type row is selected.
		/// </summary>
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			if (this.listViewType.SelectedIndices.Count == 0)
			{
				contextMenu1.MenuItems[2].Enabled = false;
				contextMenu1.MenuItems[3].Enabled = false;
			}
			else
			{
				contextMenu1.MenuItems[2].Enabled = true;
				contextMenu1.MenuItems[3].Enabled = true;
			}
		}

		/// <summary>
		/// The type list may have changed while the panel was open, so the combo is rebuilt from
		/// Program.KitTypes and the previous text is reselected. A type deleted meanwhile is added
		/// back to the combo only, by SetKitType.
		/// </summary>
		private void buttonTypeClose_Click(object sender, System.EventArgs e)
		{
			string curType = this.comboBoxKitType.Text;
			LoadKitTypes();
			SetKitType(curType);
			this.panelType.Hide();
		}

		/// <summary>
		/// Commits the type entry panel. An edited type is already in Program.KitTypes because Edit
		/// takes it from a list Tag, so only a new one is appended. The list is then rebuilt, and
		/// panelType, disabled while the entry panel was open, is re-enabled.
		/// </summary>
		private void buttonTypeOK_Click(object sender, System.EventArgs e)
		{
			dType.Type = this.textBoxType.Text;
			dType.Save();

			if ( isNew ) 
				Program.KitTypes.Add( dType );												 

			LoadTypePanel();

			this.textBoxType.Text = "";
			this.panelType.Enabled = true;
			this.panelTypeEntry.Hide();
		}

		/// <summary>
		/// Discards the typed name; dType is left unchanged because only OK copies the text into
		/// it.
		/// </summary>
		private void buttonTypeCancel_Click(object sender, System.EventArgs e)
		{
			this.panelType.Enabled = true;
			this.panelTypeEntry.Hide();
			this.textBoxType.Text = "";
		}

		/// <summary>
		/// Scans the combo for an exact match (CompareTo returns 0) and selects it; with duplicates
		/// the last match wins. With no match and a non-empty name, the name is appended and
		/// selected. Example: items [BCD, Regulator] and "Fins" gives Fins at index 2, selected.
		/// </summary>
		private void SetKitType( String pType)
		{
			int idx;
			bool found = false;
			for (idx = 0; idx < comboBoxKitType.Items.Count; idx++)
				if ( pType.CompareTo( comboBoxKitType.Items[idx].ToString()) == 0 ) 
				{
					comboBoxKitType.SelectedIndex = idx;
					found = true;
				}
			if ( (!found) && ( pType != "" ) && ( pType != null ) )
			{
				idx = comboBoxKitType.Items.Add(pType);
				comboBoxKitType.SelectedIndex = idx;
			}
		}

		/// <summary>
		/// Rebuilds the combo from the shared kit type collection, skipping types whose name is
		/// null.
		/// </summary>
		private void LoadKitTypes()
		{
			comboBoxKitType.Items.Clear();
			
			for (int j = 0; j < Program.KitTypes.Count; j++)
			{
				DiveKitType dkt = Program.KitTypes.getKitType(j);
				if ( dkt.Type != null )
					comboBoxKitType.Items.Add( dkt.Type );
			}
		}

		/// <summary>
		/// Runs on every close. With ConfirmSave the user chooses; otherwise the kit is always
		/// saved. Closing is never cancelled, so the form closes and pForm reappears either way.
		/// </summary>
		private void FormPPCDiveKit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			bool doSave = false;
			if ( pDiver.ConfirmSave )
			{
				DialogResult result = MessageBox.Show("Do you want to save the kit?", "Save Kit", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				if ( result == DialogResult.Yes )
					doSave = true;
				else
					doSave = false;
			}
			else
				doSave = true;

			if ( doSave )
			{
				pKit.type = this.comboBoxKitType.Text;
				pKit.brand = this.textBoxBrand.Text;
				pKit.description = this.textBoxDescription.Text;
				pKit.model = this.textBoxModel.Text;
				pKit.serialNo = this.textBoxSerialNo.Text;
				// Dates are parsed from the pickers' short-format text, so the stored values are
				// at midnight with no time of day.
				pKit.serviceDate = System.DateTime.Parse(this.dateTimePickerServiceDate.Text);
				pKit.purchaseDate = System.DateTime.Parse(this.dateTimePickerPurchase.Text);
				pKit.LastUpdated = System.DateTime.Now;
				pKit.Save();
			}

			pForm.Show();
		}

		/// <summary>
		/// Copies the panel fields into pHistory and saves it. Only a new entry is added to the
		/// kit's collection, since an edited one came from a list Tag already in it. The fields are
		/// then cleared for the next use, and the list is rebuilt to show the change.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.pHistory.Servicer = this.textBoxServicer.Text;
			this.pHistory.ServiceDetails = this.textBoxDetails.Text;
			this.pHistory.ServiceDate = this.dateTimePickerServiceHistory.Value;
			this.pHistory.LastUpdated = System.DateTime.Now;
			this.pHistory.Save();

			if (!(this.isEdit))
				this.pKit.KitServiceHistories().Add(pHistory);

			textBoxServicer.Text = "";
			textBoxDetails.Text = "";
			panelServicer.Hide();

			ListServiceHistory();
			EnableControls(true);
		}
		
		/// <summary>
		/// Rebuilds the history rows from the kit's collection, with date then servicer. Tag keeps
		/// the history object for Edit and Delete, and the rebuild drops any column sort order.
		/// </summary>
		private void ListServiceHistory()
		{
			this.listViewHistory.Items.Clear();
			
			for (int j = 0; j < this.pKit.KitServiceHistories().Count; j++)
			{
				ListViewItem tempItem;
				PPCKitServiceHistory dkt = (PPCKitServiceHistory)this.pKit.KitServiceHistories().getHistory(j);

				tempItem = new ListViewItem( dkt.ServiceDate.ToShortDateString());
				tempItem.SubItems.Add( dkt.Servicer );
				tempItem.Tag = dkt;

				this.listViewHistory.Items.Add(tempItem);
			}
		}

		/// <summary>
		/// Closes the history panel without touching pHistory, since fields are copied only on OK.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			textBoxServicer.Text = "";
			textBoxDetails.Text = "";
			
			panelServicer.Hide();
			EnableControls(true);
		}

		/// <summary>
		/// Creates a type with a placeholder id of -1, then assigns the next id from DiveKitTypes.
		/// The type is not added to Program.KitTypes until OK, and the list is disabled while the
		/// entry panel is open.
		/// </summary>
		private void menuItemNew_Click(object sender, System.EventArgs e)
		{
			this.isNew = true;
			this.dType = new DiveKitType(-1);
			this.dType.ProvideNewID(DiveKitTypes.getNextId());
			this.dType.Type = "";

			this.textBoxType.Text = this.dType.Type; 
			this.panelTypeEntry.Show();
			this.panelType.Enabled = false;
		}

		/// <summary>
		/// Also reached by a single tap on a type row. Uses the first selected row; any exception
		/// is written to the console and the panel stays closed.
		/// </summary>
		private void menuItemEdit_Click(object sender, System.EventArgs e)
		{
			if ( this.listViewType.SelectedIndices.Count > 0 ) 
			{
				try 
				{
					this.isNew = false;
					int idx = (int)this.listViewType.SelectedIndices[0];
					DiveKitType dkt = (DiveKitType)this.listViewType.Items[idx].Tag;
					this.dType = dkt;					
					this.textBoxType.Text = this.dType.Type;

					this.panelTypeEntry.Show();
					this.panelType.Enabled = false;		
				} 
				catch (Exception ex) 
				{
					Console.WriteLine( ex.ToString() );
				}
			}

		}

		/// <summary>
		/// Removes the first selected type from the shared collection and rebuilds the list. The
		/// combo box picks up the change only when the panel is closed.
		/// </summary>
		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			if ( this.listViewType.SelectedIndices.Count > 0 ) 
			{
				int idx = (int)this.listViewType.SelectedIndices[0];
				DiveKitType dkt = (DiveKitType)this.listViewType.Items[idx].Tag;
				Program.KitTypes.Remove( dkt );
				this.LoadTypePanel();
			}
		}

		private void SortType()
		{
			int nListItems = listViewType.Items.Count;

			this.listViewType.BeginUpdate();

			ArrayList aList = new ArrayList();
			for( int i = 0; i < nListItems; i++ )
			{
				aList.Add( new SortWrapper( this.listViewType.Items[i], columnType));
			}
			
			aList.Sort( 0, aList.Count, new SortWrapper.SortComparer( this.clickedColType.ascending ) );

			listViewType.Items.Clear();

			for( int i = 0; i < nListItems; i++ )
			{
				listViewType.Items.Add( ((SortWrapper)aList[i]).sortItem );
			}
		
			listViewType.EndUpdate();

		}

		/// <summary>
		/// Fills the type list from Program.KitTypes, tagging each row with its DiveKitType so Edit
		/// and Delete can reach the shared object.
		/// </summary>
		private void LoadTypePanel()
		{
			this.listViewType.Items.Clear();

			for (int j = 0; j < Program.KitTypes.Count; j++)
			{
				ListViewItem tempItem;
				DiveKitType dkt = Program.KitTypes.getKitType(j);

				tempItem = new ListViewItem( dkt.Type );
				tempItem.Tag = dkt;

				this.listViewType.Items.Add(tempItem);
			}
		}

		/// <summary>
		/// Creates an entry tied to pKit.ID with the next history id and today's date. The text
		/// boxes are already empty because OK and Cancel clear them. Nothing is stored until OK.
		/// </summary>
		private void menuItemHistoryNew_Click(object sender, System.EventArgs e)
		{
			this.pHistory = new PPCKitServiceHistory(-1, this.pKit.ID);
			this.pHistory.ID = PPCKitServiceHistories.getNextId();
			this.pHistory.ServiceDetails = "";
			this.pHistory.Servicer = "";
			this.pHistory.ServiceDate = System.DateTime.Now;
			this.dateTimePickerServiceHistory.Value = this.pHistory.ServiceDate;
			EnableControls(false);
			this.isEdit = false;
			panelServicer.Show();
		}

		/// <summary>
		/// Reached from the context menu (enabled only with a selection) and by a single tap on a
		/// row. Because pHistory is the row's own object, OK edits it in place.
		/// </summary>
		private void menuItemHistoryEdit_Click(object sender, System.EventArgs e)
		{
			int idx = (int)this.listViewHistory.SelectedIndices[0];
			this.pHistory = (PPCKitServiceHistory)this.listViewHistory.Items[idx].Tag;
			this.textBoxServicer.Text = pHistory.Servicer;
			this.textBoxDetails.Text = pHistory.ServiceDetails;
			this.dateTimePickerServiceHistory.Value = pHistory.ServiceDate;
			this.isEdit = true;
			panelServicer.Show();
			EnableControls(false);
		}

		/// <summary>
		/// Deletes by ID from the kit's collection and removes just that row instead of rebuilding
		/// the list.
		/// </summary>
		private void menuItemHistoryDelete_Click(object sender, System.EventArgs e)
		{
			if (this.listViewHistory.SelectedIndices.Count > 0)
			{
				int idx = (int)this.listViewHistory.SelectedIndices[0];
				PPCKitServiceHistory selHistory = (PPCKitServiceHistory)this.listViewHistory.Items[idx].Tag;
				this.pKit.KitServiceHistories().DeleteServiceHistory( selHistory.ID);
				this.listViewHistory.Items.Remove( this.listViewHistory.Items[idx]);
			}
		}

		private void EnableControls( bool enable)
		{
			if (enable)
				poppedUp = false;
			else
				poppedUp = true;
		}

		/// <summary>
		/// Same rule as the type menu: Edit (item 2) and Delete (item 3) need a selected history
		/// row.
		/// </summary>
		private void contextMenuHistory_Popup(object sender, System.EventArgs e)
		{
			if (this.listViewHistory.SelectedIndices.Count == 0)
			{
				contextMenuHistory.MenuItems[2].Enabled = false;
				contextMenuHistory.MenuItems[3].Enabled = false;
			}
			else
			{
				contextMenuHistory.MenuItems[2].Enabled = true;
				contextMenuHistory.MenuItems[3].Enabled = true;
			}
		}

		/// <summary>
		/// Refreshes the type list from Program.KitTypes each time before showing the panel.
		/// </summary>
		private void imageButtonKit_Click(object sender, System.EventArgs e)
		{
			this.LoadTypePanel();
			this.panelType.Show();
		}

		private void listViewType_ItemActivate(object sender, System.EventArgs e)
		{
			this.menuItemEdit_Click(sender, e);
		}

		private void listViewHistory_ItemActivate(object sender, System.EventArgs e)
		{
			this.menuItemHistoryEdit_Click(sender, e);
		}
		
		private void vScrollBarForm_ValueChanged(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// While the soft keyboard is up, the scroll bar range 0 to keyboard height plus 10 lets
		/// panelScroll slide up; for example, an 80-pixel keyboard gives Maximum 90. When it goes
		/// away, the panel returns to Top 0 and the bar is hidden.
		/// </summary>
		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
			if(inputPanel1.Enabled) 
			{
				this.vScrollBarForm.Minimum = 0;
				this.vScrollBarForm.Maximum = inputPanel1.Bounds.Height + 10;
				this.vScrollBarForm.Value = 0;
				this.vScrollBarForm.Visible = true;
			}
			else 
			{
				this.panelScroll.Top = 0;
				this.vScrollBarForm.Value = 0;
				this.vScrollBarForm.Visible = false;
			}		
		}

		/// <summary>
		/// Shifts the content up by the bar value; a value of 40 puts panelScroll at Top -40.
		/// </summary>
		private void vScrollBarForm_ValueChanged_1(object sender, System.EventArgs e)
		{
			panelScroll.Top = -1*vScrollBarForm.Value; 
		}
				
		private void listViewType_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			ColHeader clickedCol = (ColHeader)listViewType.Columns[e.Column];
			clickedCol.ascending = !clickedCol.ascending; 

			int nListItems = listViewType.Items.Count;

			this.listViewType.BeginUpdate();

			ArrayList aList = new ArrayList();
			for( int i = 0; i < nListItems; i++ )
			{
				aList.Add( new SortWrapper( this.listViewType.Items[i], e.Column));
			}
			
			aList.Sort( 0, aList.Count, new SortWrapper.SortComparer( clickedCol.ascending ) );

			listViewType.Items.Clear();

			for( int i = 0; i < nListItems; i++ )
			{
				listViewType.Items.Add( ((SortWrapper)aList[i]).sortItem );
			}
		
			listViewType.EndUpdate();
		}

		private void listViewServices_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			ColHeader clickedCol = (ColHeader)listViewHistory.Columns[e.Column];
			columnHistory = e.Column;
			clickedColHistory = clickedCol;
			clickedCol.ascending = !clickedCol.ascending; 

			int nListItems = listViewHistory.Items.Count;

			this.listViewHistory.BeginUpdate();

			ArrayList aList = new ArrayList();
			for( int i = 0; i < nListItems; i++ )
			{
				aList.Add( new SortWrapperKitHistory( listViewHistory.Items[i], e.Column));
			}
			
			aList.Sort( 0, aList.Count, new SortWrapperKitHistory.SortComparerKitHistory( clickedCol.ascending ) );

			listViewHistory.Items.Clear();

			for( int i = 0; i < nListItems; i++ )
			{
				listViewHistory.Items.Add( ((SortWrapperKitHistory)aList[i]).sortItem );
			}
		
			listViewHistory.EndUpdate();
		}

		#endregion

		/// <summary>
		/// Each history header keeps its own direction, flipped on every tap, so repeated taps
		/// alternate the order. Rows are wrapped with the clicked column index, sorted by the
		/// comparer for that direction, then re-added in order. BeginUpdate/EndUpdate hold
		/// repainting until the list is refilled.
		/// </summary>
		private void listViewHistory_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			ColHeader clickedCol = (ColHeader)listViewHistory.Columns[e.Column];
			columnHistory = e.Column;
			clickedColHistory = clickedCol;
			clickedCol.ascending = !clickedCol.ascending; 

			int nListItems = listViewHistory.Items.Count;

			this.listViewHistory.BeginUpdate();

			ArrayList aList = new ArrayList();
			for( int i = 0; i < nListItems; i++ )
			{
				aList.Add( new SortWrapperKitHistory( listViewHistory.Items[i], e.Column));
			}
			
			aList.Sort( 0, aList.Count, new SortWrapperKitHistory.SortComparerKitHistory( clickedCol.ascending ) );

			listViewHistory.Items.Clear();

			for( int i = 0; i < nListItems; i++ )
			{
				listViewHistory.Items.Add( ((SortWrapperKitHistory)aList[i]).sortItem );
			}
		
			listViewHistory.EndUpdate();
		}

		/// <summary>
		/// Same sort as the history list, but over the type rows using SortWrapper and its
		/// comparer.
		/// </summary>
		private void listViewType_ColumnClick_1(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			ColHeader clickedCol = (ColHeader)listViewType.Columns[e.Column];
			clickedCol.ascending = !clickedCol.ascending; 

			int nListItems = listViewType.Items.Count;

			this.listViewType.BeginUpdate();

			ArrayList aList = new ArrayList();
			for( int i = 0; i < nListItems; i++ )
			{
				aList.Add( new SortWrapper( this.listViewType.Items[i], e.Column));
			}
			
			aList.Sort( 0, aList.Count, new SortWrapper.SortComparer( clickedCol.ascending ) );

			listViewType.Items.Clear();

			for( int i = 0; i < nListItems; i++ )
			{
				listViewType.Items.Add( ((SortWrapper)aList[i]).sortItem );
			}
		
			listViewType.EndUpdate();
		}


	}
}
