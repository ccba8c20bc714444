using System;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class FormPPCProfile : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Form pForm;

		public FormPPCProfile()
		{
			
		}

		public bool Locked
		{
			set { }
		}

		public void InitForm(Form aForm, PPCDive aDive)
		{
			pForm = aForm;
		}
	}
}
