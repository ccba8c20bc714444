using System;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class FormPPCDivePlan : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Form pForm;

		public FormPPCDivePlan()
		{
			
		}

		public void InitForm(Form aForm, PPCDive aDive)
		{
			pForm = aForm;
		}
	}
}
