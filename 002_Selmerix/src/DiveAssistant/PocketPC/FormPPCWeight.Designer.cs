namespace Selmerix.DiveAssistant.PocketPC
{
    partial class FormPPCWeight
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPPCWeight));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemMainNew = new System.Windows.Forms.MenuItem();
            this.panelScroll = new System.Windows.Forms.Panel();
            this.panelWeight = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxConditions = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.textBoxWeight = new System.Windows.Forms.TextBox();
            this.listViewWeights = new System.Windows.Forms.ListView();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItemNew = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemEdit = new System.Windows.Forms.MenuItem();
            this.menuItemDelete = new System.Windows.Forms.MenuItem();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCondition = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderWeight = new System.Windows.Forms.ColumnHeader();
            this.panelMain = new System.Windows.Forms.Panel();
            this.vScrollBarForm = new System.Windows.Forms.VScrollBar();
            this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.panelScroll.SuspendLayout();
            this.panelWeight.SuspendLayout();
            this.panelMain.SuspendLayout();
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
            // panelScroll
            // 
            this.panelScroll.Controls.Add(this.panelWeight);
            this.panelScroll.Controls.Add(this.listViewWeights);
            this.panelScroll.Location = new System.Drawing.Point(0, 0);
            this.panelScroll.Name = "panelScroll";
            this.panelScroll.Size = new System.Drawing.Size(221, 245);
            // 
            // panelWeight
            // 
            this.panelWeight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.panelWeight.Controls.Add(this.label3);
            this.panelWeight.Controls.Add(this.textBoxConditions);
            this.panelWeight.Controls.Add(this.label2);
            this.panelWeight.Controls.Add(this.buttonCancel);
            this.panelWeight.Controls.Add(this.buttonOK);
            this.panelWeight.Controls.Add(this.label1);
            this.panelWeight.Controls.Add(this.comboBoxType);
            this.panelWeight.Controls.Add(this.textBoxWeight);
            this.panelWeight.Location = new System.Drawing.Point(18, 38);
            this.panelWeight.Name = "panelWeight";
            this.panelWeight.Size = new System.Drawing.Size(176, 175);
            this.panelWeight.Visible = false;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(3, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 14);
            this.label3.Text = "Conditions";
            // 
            // textBoxConditions
            // 
            this.textBoxConditions.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxConditions.Location = new System.Drawing.Point(3, 58);
            this.textBoxConditions.Multiline = true;
            this.textBoxConditions.Name = "textBoxConditions";
            this.textBoxConditions.Size = new System.Drawing.Size(170, 46);
            this.textBoxConditions.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(3, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 15);
            this.label2.Text = "Conditions";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonCancel.Location = new System.Drawing.Point(91, 147);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(72, 20);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.buttonOK.Location = new System.Drawing.Point(13, 147);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(72, 20);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(3, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 15);
            this.label1.Text = "Weight";
            // 
            // comboBoxType
            // 
            this.comboBoxType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxType.Items.Add("Fresh");
            this.comboBoxType.Items.Add("Salt");
            this.comboBoxType.Location = new System.Drawing.Point(3, 21);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(72, 20);
            this.comboBoxType.TabIndex = 1;
            // 
            // textBoxWeight
            // 
            this.textBoxWeight.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxWeight.Location = new System.Drawing.Point(3, 122);
            this.textBoxWeight.Name = "textBoxWeight";
            this.textBoxWeight.Size = new System.Drawing.Size(92, 19);
            this.textBoxWeight.TabIndex = 0;
            // 
            // listViewWeights
            // 
            this.listViewWeights.ContextMenu = this.contextMenu1;
            this.listViewWeights.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.listViewWeights.FullRowSelect = true;
            this.listViewWeights.Location = new System.Drawing.Point(0, 0);
            this.listViewWeights.Name = "listViewWeights";
            this.listViewWeights.Size = new System.Drawing.Size(217, 240);
            this.listViewWeights.TabIndex = 0;
            this.listViewWeights.View = System.Windows.Forms.View.Details;
            this.listViewWeights.ItemActivate += new System.EventHandler(this.listViewWeights_ItemActivate);
            this.listViewWeights.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewWeights_ColumnClick);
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
            // columnHeaderType
            // 
            this.columnHeaderType.Text = "ColumnHeader";
            // 
            // columnHeaderCondition
            // 
            this.columnHeaderCondition.Text = "ColumnHeader";
            // 
            // columnHeaderWeight
            // 
            this.columnHeaderWeight.Text = "ColumnHeader";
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
            this.vScrollBarForm.TabIndex = 12;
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
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(152)))), ((int)(((byte)(210)))));
            this.labelTitle.Location = new System.Drawing.Point(26, 4);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(57, 17);
            this.labelTitle.Text = "Weight";
            // 
            // inputPanel1
            // 
            this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
            // 
            // FormPPCWeight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.pictureBoxPageLogo);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panelMain);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "FormPPCWeight";
            this.Text = "Dive Assistant";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPPCWeight_Closing);
            this.Load += new System.EventHandler(this.FormPPCWeight_Load);
            this.panelScroll.ResumeLayout(false);
            this.panelWeight.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Panel panelScroll;
        private System.Windows.Forms.ListView listViewWeights;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.ColumnHeader columnHeaderCondition;
        private System.Windows.Forms.ColumnHeader columnHeaderWeight;
        private System.Windows.Forms.MenuItem menuItemMainNew;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItemNew;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItemEdit;
        private System.Windows.Forms.MenuItem menuItemDelete;
        private System.Windows.Forms.Panel panelWeight;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.TextBox textBoxWeight;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxConditions;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.PictureBox pictureBoxPageLogo;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.VScrollBar vScrollBarForm;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
    }
}
