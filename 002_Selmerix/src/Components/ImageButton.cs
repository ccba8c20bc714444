using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selmerix.Components
{
	/// <summary>
	/// A button that shows only its image; Click comes from Control.
	/// </summary>
	public class ImageButton : Control
	{
		private Image m_Image;

		public Image Image
		{
			get { return m_Image; }
			set { m_Image = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (m_Image != null)
				e.Graphics.DrawImage(m_Image, ClientRectangle);
			base.OnPaint(e);
		}
	}
}
