using System;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class FormPPCOperators : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Form pForm;

		public FormPPCOperators()
		{
			
		}

		public void InitForm(PPCDiver aDiver, PPCOperators aList, Form aForm)
		{
			pForm = aForm;
		}
	}
}
