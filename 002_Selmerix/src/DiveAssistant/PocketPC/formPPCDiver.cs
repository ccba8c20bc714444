using System;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class formPPCDiver : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Form pForm;

		public formPPCDiver()
		{
			
		}

		public void InitForm(PPCDiver aDiver, Form aForm)
		{
			pForm = aForm;
		}
	}
}
