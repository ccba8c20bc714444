// Stands in for Microsoft.WindowsCE.Forms.InputPanel of the .NET Compact Framework: the Pocket PC's soft keyboard.
// A desktop has a real keyboard, so this panel never shows: Enabled stays false, Bounds empty, EnabledChanged never fires.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel : Component
	{
		public event EventHandler EnabledChanged
		{
			add { }
			remove { }
		}

		public bool Enabled
		{
			get { return false; }
		}

		public Rectangle Bounds
		{
			get { return Rectangle.Empty; }
		}
	}
}
