using System;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class formPPCDiveKits : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Form pForm;

		public formPPCDiveKits(Form aForm)
		{
			pForm = aForm;
		}

	}
}
