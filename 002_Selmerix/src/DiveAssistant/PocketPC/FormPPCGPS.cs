using System;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class FormPPCGPS : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Form pForm;

		public FormPPCGPS()
		{
			
		}

		public void InitForm(Form aForm, PPCDive aDive)
		{
			pForm = aForm;
		}
	}
}
