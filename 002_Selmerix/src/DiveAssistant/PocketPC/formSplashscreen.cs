/*
 * A borderless, topmost 240 by 268 window that shows a stretched resource image with a title label
 * over it, and closes itself on the first tick of a two-second timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// Shown while formMain loads; closes itself.
	/// </summary>
	public class formSplashscreen : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBoxSplash;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Timer timerClose;

		public formSplashscreen()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(formSplashscreen));
			this.components = new System.ComponentModel.Container();
			this.pictureBoxSplash = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.timerClose = new System.Windows.Forms.Timer(this.components);
			// 
			// pictureBoxSplash
			// 
			this.pictureBoxSplash.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSplash.Image")));
			this.pictureBoxSplash.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxSplash.Size = new System.Drawing.Size(240, 268);
			this.pictureBoxSplash.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
			this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(152)), ((System.Byte)(210)));
			this.labelTitle.Location = new System.Drawing.Point(0, 120);
			this.labelTitle.Size = new System.Drawing.Size(240, 28);
			this.labelTitle.Text = "Dive Assistant";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// timerClose
			// 
			this.timerClose.Enabled = true;
			this.timerClose.Interval = 2000;
			this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
			// 
			// formSplashscreen
			// 
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.pictureBoxSplash);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.Text = "Dive Assistant";
		}

		private void timerClose_Tick(object sender, System.EventArgs e)
		{
			// The timer is stopped before Close so the tick handler runs only once.
			this.timerClose.Enabled = false;
			this.Close();
		}
	}
}
