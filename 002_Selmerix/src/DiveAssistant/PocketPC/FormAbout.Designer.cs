using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class FormAbout : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.PictureBox pictureBoxPageLogo;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.VScrollBar vScrollBarForm;
		private System.Windows.Forms.Panel panelScroll;
		private System.Windows.Forms.Label labelRegistrationCode;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelOwnerName;
		private System.Windows.Forms.PictureBox pictureBoxAbout;
		private System.Windows.Forms.TextBox textBoxRegistrationCode;
		private System.Windows.Forms.Button buttonRegister;
		private Form aForm;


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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.pictureBoxPageLogo = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelMain = new System.Windows.Forms.Panel();
			this.vScrollBarForm = new System.Windows.Forms.VScrollBar();
			this.panelScroll = new System.Windows.Forms.Panel();
			this.labelRegistrationCode = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelOwnerName = new System.Windows.Forms.Label();
			this.pictureBoxAbout = new System.Windows.Forms.PictureBox();
			this.textBoxRegistrationCode = new System.Windows.Forms.TextBox();
			this.buttonRegister = new System.Windows.Forms.Button();
			this.panelMain.SuspendLayout();
			this.panelScroll.SuspendLayout();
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
			this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(152)), ((System.Byte)(210)));
			this.labelTitle.Location = new System.Drawing.Point(26, 4);
            this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(64, 18);
			this.labelTitle.Text = "About";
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
			// 
			// panelScroll
			// 
            this.panelScroll.Controls.Add(this.labelRegistrationCode);
            this.panelScroll.Controls.Add(this.labelVersion);
            this.panelScroll.Controls.Add(this.labelStatus);
            this.panelScroll.Controls.Add(this.label5);
            this.panelScroll.Controls.Add(this.label4);
            this.panelScroll.Controls.Add(this.label2);
            this.panelScroll.Controls.Add(this.label3);
            this.panelScroll.Controls.Add(this.labelOwnerName);
            this.panelScroll.Controls.Add(this.pictureBoxAbout);
            this.panelScroll.Controls.Add(this.textBoxRegistrationCode);
            this.panelScroll.Controls.Add(this.buttonRegister);
			this.panelScroll.Location = new System.Drawing.Point(0, 0);
            this.panelScroll.Name = "panelScroll";
			this.panelScroll.Size = new System.Drawing.Size(221, 245);
			// 
			// labelRegistrationCode
			// 
			this.labelRegistrationCode.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelRegistrationCode.Location = new System.Drawing.Point(73, 151);
            this.labelRegistrationCode.Name = "labelRegistrationCode";
			this.labelRegistrationCode.Size = new System.Drawing.Size(100, 13);
			this.labelRegistrationCode.Text = "[REGCODE]";
			// 
			// labelVersion
			// 
			this.labelVersion.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelVersion.Location = new System.Drawing.Point(73, 188);
            this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(145, 18);
			this.labelVersion.Text = "[VERSION]";
			// 
			// labelStatus
			// 
			this.labelStatus.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelStatus.Location = new System.Drawing.Point(73, 173);
            this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(140, 13);
			this.labelStatus.Text = "[STATUS]";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label5.Location = new System.Drawing.Point(3, 188);
            this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(44, 13);
			this.label5.Text = "Version";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(3, 173);
            this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(44, 20);
			this.label4.Text = "Status";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(3, 151);
            this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.Text = "Reg Code";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(3, 133);
            this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 13);
			this.label3.Text = "Owner Name";
			// 
			// labelOwnerName
			// 
			this.labelOwnerName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelOwnerName.Location = new System.Drawing.Point(73, 133);
            this.labelOwnerName.Name = "labelOwnerName";
			this.labelOwnerName.Size = new System.Drawing.Size(145, 13);
			this.labelOwnerName.Text = "[OWNER]";
			// 
			// pictureBoxAbout
			// 
			this.pictureBoxAbout.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxAbout.Image")));
			this.pictureBoxAbout.Location = new System.Drawing.Point(41, 3);
            this.pictureBoxAbout.Name = "pictureBoxAbout";
			this.pictureBoxAbout.Size = new System.Drawing.Size(143, 127);
			// 
			// textBoxRegistrationCode
			// 
			this.textBoxRegistrationCode.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxRegistrationCode.Location = new System.Drawing.Point(73, 151);
            this.textBoxRegistrationCode.Name = "textBoxRegistrationCode";
			this.textBoxRegistrationCode.Size = new System.Drawing.Size(100, 19);
			this.textBoxRegistrationCode.TabIndex = 11;
			// 
			// buttonRegister
			// 
			this.buttonRegister.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.buttonRegister.Location = new System.Drawing.Point(73, 221);
            this.buttonRegister.Name = "buttonRegister";
			this.buttonRegister.Size = new System.Drawing.Size(72, 20);
			this.buttonRegister.TabIndex = 9;
			this.buttonRegister.Text = "Register";
			this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click);
			// 
			// FormAbout
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.pictureBoxPageLogo);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panelMain);
			this.AutoScroll = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormAbout";
			this.Text = "Dive Assistant";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormAbout_Closing);
			this.Load += new System.EventHandler(this.FormAbout_Load);
			this.panelMain.ResumeLayout(false);
			this.panelScroll.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public FormAbout(Form pForm)
		{
			InitializeComponent();

			if(this.CurrentAutoScaleDimensions.Height == 192)
			{
				this.pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.about_vga.gif");
				this.pictureBoxPageLogo.Bounds = new Rectangle(4, 4, 48, 40);

				this.pictureBoxAbout.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.aboutscreen_vga.png");
				this.pictureBoxAbout.Bounds = new Rectangle(82,6,286,254);
			}
			aForm = pForm;
		}

		private void FormAbout_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			aForm.Show();
		}

		private void FormAbout_Load(object sender, System.EventArgs e)
		{
			this.labelOwnerName.Text = Registration.OwnerName;
			this.labelVersion.Text = Program.Version;

			bool bRegistered = Registration.IsRegistered();
			if(bRegistered)
			{
				this.labelRegistrationCode.Visible = true;
				this.labelRegistrationCode.Text = Registration.RegCode;
				
				this.labelRegistrationCode.Visible = true;
				this.labelStatus.Text = "Registered";
				this.textBoxRegistrationCode.Visible = false;
				this.buttonRegister.Visible = false;
			}
			else
			{
				this.labelRegistrationCode.Visible = false;
				this.textBoxRegistrationCode.Visible = true;
				this.labelStatus.Text = "Not Registered";
				this.buttonRegister.Visible = true;
			}
			this.Visible = true;
			this.aForm.Hide();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void labelStatus_ParentChanged(object sender, System.EventArgs e)
		{
		
		}

		private void buttonRegister_Click(object sender, System.EventArgs e)
		{
			bool bOK = Registration.Register(this.textBoxRegistrationCode.Text);
			if(bOK)
			{
				this.labelOwnerName.Visible = true;
				this.labelOwnerName.Text = Registration.OwnerName;

				this.labelRegistrationCode.Visible = true;
				this.labelRegistrationCode.Text = Registration.RegCode;
				this.textBoxRegistrationCode.Visible = false;

				this.labelStatus.Text = "Registered";
				this.buttonRegister.Visible = false;
			}
		}
		private void labelStatus_ParentChanged_1(object sender, System.EventArgs e)
		{
		
		}

		private void vScrollBarForm_ValueChanged(object sender, System.EventArgs e)
		{
		
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
		
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
		
		}

		private void comboBoxLocations_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		private void listViewDiveSites_ItemActivate(object sender, System.EventArgs e)
		{
		
		}

		private void listViewDiveSites_ColumnClick(object sender, ColumnClickEventArgs e)
		{
		
		}
	}

}
