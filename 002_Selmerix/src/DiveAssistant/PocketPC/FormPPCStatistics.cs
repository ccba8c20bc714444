using System;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class FormPPCStatistics : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Form pForm;

		public FormPPCStatistics(Form aForm)
		{
			pForm = aForm;
		}

	}
}
