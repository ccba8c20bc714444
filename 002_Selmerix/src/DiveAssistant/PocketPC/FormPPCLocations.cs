using System;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class FormPPCLocations : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Form pForm;

		public FormPPCLocations()
		{
			
		}

		public void InitForm(PPCDiver aDiver, PPCLocations aList, Form aForm)
		{
			pForm = aForm;
		}
	}
}
