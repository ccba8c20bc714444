using System;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class FormPPCBuddies : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Form pForm;

		public FormPPCBuddies()
		{
			
		}

		public void InitForm(PPCDiver aDiver, PPCBuddies aList, Form aForm)
		{
			pForm = aForm;
		}
	}
}
