/*
 * Shows the diver's weight records in a three-column list and edits them through an inline panel
 * on the same form. InitForm must run before the form loads, because Load hides the form passed in
 * and Closing shows it again. New and Edit both fill the shared dWeight field and show the panel.
 * OK copies the panel fields back, saves, and rebuilds the list. Column clicks flip the sort
 * direction and remember the column, so every later rebuild sorts the same way.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Selmerix.DiveAssistant.PocketPC
{
	public partial class FormPPCWeight : Form
	{
		Form pForm;
        PPCDiver pDiver;

		private PPCWeight dWeight;

		private bool isNew = false;

		/// <summary>
		/// Both start unset; LoadWeightList sorts only after a column click has set both fields.
		/// </summary>
		private int column = -1;
		private ColHeader clickedCol;

		public FormPPCWeight()
		{
			InitializeComponent();

			// A height of 192 means the form runs at twice the 96 dpi base, so the logo and column
			// widths are doubled, e.g. 47 becomes 94 and 96 becomes 192.
			if (this.CurrentAutoScaleDimensions.Height == 192.0F)
			{
				this.pictureBoxPageLogo.Image = Program.GetBitMap("Selmerix.DiveAssistant.PocketPC.Images.weight_vga.gif");
				this.pictureBoxPageLogo.Bounds = new System.Drawing.Rectangle(4, 4, 48, 40);

				this.listViewWeights.Columns.Add(new ColHeader("Type", 94, HorizontalAlignment.Left, true));
				this.listViewWeights.Columns.Add(new ColHeader("Conditions", 192, HorizontalAlignment.Left, true));
				this.listViewWeights.Columns.Add(new ColHeader("Wght", 106, HorizontalAlignment.Left, true));

			}
			else
			{
				this.listViewWeights.Columns.Add(new ColHeader("Type", 47, HorizontalAlignment.Left, true));
				this.listViewWeights.Columns.Add(new ColHeader("Conditions", 96, HorizontalAlignment.Left, true));
				this.listViewWeights.Columns.Add(new ColHeader("Wght", 53, HorizontalAlignment.Left, true));
			}

		}

        public void InitForm(Form aForm, PPCDiver aDiver)
		{
			pForm = aForm;
            pDiver = aDiver;
		}

		private void FormPPCWeight_Load(object sender, System.EventArgs e)
		{
			this.LoadWeightList();

            // With one-click activation, a single tap raises ItemActivate, which opens the edit
            // panel.
            listViewWeights.Activation = ItemActivation.OneClick;

			this.Visible = true;
			pForm.Hide();
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}

		private void FormPPCWeight_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			pForm.Show();
		}

		private void menuItemNew_Click(object sender, System.EventArgs e)
		{
			this.isNew = true;

            // The record gets its ID from PPCWeights.getNextId here, but it joins
            // Program.WeightList only when OK is pressed; Cancel just drops it.
            this.dWeight = new PPCWeight(-1, this.pDiver.ID);
            this.dWeight.ProvideNewID(PPCWeights.getNextId());

			this.dWeight.Type = "";
			this.comboBoxType.Text = this.dWeight.Type;

			this.panelWeight.Show();
		}

		private void menuItemEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.isNew = false;

				// SelectedIndices[0] throws when no row is selected, and the empty catch then
				// makes Edit do nothing.
				int clkItem = this.listViewWeights.SelectedIndices[0];
                this.dWeight = (PPCWeight)this.listViewWeights.Items[clkItem].Tag;

				this.comboBoxType.Text = this.dWeight.Type;
				this.textBoxConditions.Text = this.dWeight.Condition;
				this.textBoxWeight.Text = this.dWeight.DiveWeight;

				this.panelWeight.Show();
			}
			catch
			{
			}

		}

		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			// The question is asked before the selection is checked, so Yes with no row selected
			// deletes nothing.
			DialogResult dialogResult = MessageBox.Show("Do you want to delete the weight?" ,"Confirm Delete",
				MessageBoxButtons.YesNo,MessageBoxIcon.None,MessageBoxDefaultButton.Button1);

			if ((dialogResult == DialogResult.Yes) && (this.listViewWeights.SelectedIndices.Count > 0))
			{
				int clkItem = this.listViewWeights.SelectedIndices[0];

				// The record comes from the row's Tag, so the right record is deleted even after
				// sorting has reordered rows.
				Weight dWeight = (PPCWeight)this.listViewWeights.Items[clkItem].Tag;

				Program.WeightList.DeleteWeight(dWeight.ID);

				LoadWeightList();
			}

		}	


		private void menuItemMainNew_Click(object sender, System.EventArgs e)
		{
			this.menuItemNew_Click(sender,e);
        }

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.panelWeight.Hide();


			this.textBoxConditions.Text = "";
			this.textBoxWeight.Text = "";
			this.comboBoxType.Text = "Fresh";

		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// dWeight must already be set by New or Edit. The record is added to the list only
			// when isNew, so saving an edited record does not add it a second time.
			this.dWeight.Type = this.comboBoxType.Text;
			this.dWeight.Condition = this.textBoxConditions.Text;
			this.dWeight.DiveWeight = this.textBoxWeight.Text;

			//Update the db item
			this.dWeight.LastUpdated = DateTime.Now;
			this.dWeight.Save();

			if (isNew)
			{
				Program.WeightList.Add(this.dWeight);
			}

			this.LoadWeightList();

			this.comboBoxType.Text = "Fresh";
			this.textBoxConditions.Text = "";
			this.textBoxWeight.Text = "";

			this.panelWeight.Hide();

		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			if (this.listViewWeights.SelectedIndices.Count == 0)
			{
				// Indices 2 and 3 are Edit and Delete, and index 1 is the separator, so this
				// depends on the menu item order set in the designer.
				this.contextMenu1.MenuItems[2].Enabled = false;
				this.contextMenu1.MenuItems[3].Enabled = false;
			}
			else
			{
				this.contextMenu1.MenuItems[2].Enabled = true;
				this.contextMenu1.MenuItems[3].Enabled = true;
			}

		}

		private void LoadWeightList()
		{
			this.listViewWeights.Items.Clear();

			// Rows are rebuilt in WeightList order, and each row keeps its record in Tag for Edit
			// and Delete.
			for (int tg = 0; tg < Program.WeightList.Count; tg++)
			{
                PPCWeight dWeight = (PPCWeight)Program.WeightList.getWeight(tg);

                ListViewItem lvItem = new ListViewItem(dWeight.Type);
				lvItem.SubItems.Add(dWeight.Condition);
				lvItem.SubItems.Add(dWeight.DiveWeight);

                lvItem.Tag = dWeight;

				this.listViewWeights.Items.Add(lvItem);
			}

			if (this.clickedCol != null && this.column != -1)
			{
				this.SortList();
			}


		}

		private void listViewWeights_ItemActivate(object sender, System.EventArgs e)
		{
			this.menuItemEdit_Click(sender, e);
		}

		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
			if (this.inputPanel1.Enabled)
			{
				this.vScrollBarForm.Minimum = 0;
				// When the soft input panel opens, the scroll range becomes its height plus 10,
				// e.g. 80 + 10 = 90, so the content can move up past it.
				this.vScrollBarForm.Maximum = this.inputPanel1.Bounds.Height + 10;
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

		private void vScrollBarForm_ValueChanged_1(object sender, System.EventArgs e)
		{
			// A positive scroll value moves the panel up; a value of 30 sets Top to -30.
			this.panelScroll.Top = (-1 * this.vScrollBarForm.Value);
		}

		/// <summary>
		/// Reapplies the last sort after a rebuild, keeping the current direction; ColumnClick does
		/// the same work but flips the direction first.
		/// </summary>
		private void SortList()
		{
			int max = this.listViewWeights.Items.Count;

			this.listViewWeights.BeginUpdate();

			ArrayList sorted = new ArrayList();
			for (int l = 0; l < max; l++)
			{
				sorted.Add(new SortWrapper(this.listViewWeights.Items[l], this.column));
			}

			sorted.Sort(0, sorted.Count, new SortWrapper.SortComparer(clickedCol.ascending));

			this.listViewWeights.Items.Clear();

			for (int l = 0; l < max; l++)
			{
				this.listViewWeights.Items.Add(((SortWrapper)sorted[l]).sortItem);
			}


			this.listViewWeights.EndUpdate();
		}


		private void listViewWeights_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			clickedCol = (ColHeader)this.listViewWeights.Columns[e.Column];
			column = e.Column;

			// Each header keeps its own direction flag, so clicking the same column again reverses
			// the order.
			clickedCol.ascending = !clickedCol.ascending;

			int max = this.listViewWeights.Items.Count;

			this.listViewWeights.BeginUpdate();

			ArrayList sorted = new ArrayList();
			for (int l = 0; l < max; l++)
			{
				sorted.Add(new SortWrapper(this.listViewWeights.Items[l], e.Column));
			}

			sorted.Sort(0, sorted.Count, new SortWrapper.SortComparer(clickedCol.ascending));

			this.listViewWeights.Items.Clear();

			for (int l = 0; l < max; l++)
			{
				this.listViewWeights.Items.Add(((SortWrapper)sorted[l]).sortItem);
			}


			this.listViewWeights.EndUpdate();
		}



	}
}
