using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Selmerix.Components
{
	/// <summary>
	/// Signature pad: each stroke drawn with the stylus (mouse) is kept in Lines as a Point[].
	/// Points are kept at QVGA scale, so a VGA pad halves them and draws them doubled.
	/// </summary>
	public class SignatureControl : Control
	{
		private ArrayList m_Lines = new ArrayList();
		private ArrayList m_Stroke;
		private int m_Scale;

		public SignatureControl(bool vga)
		{
			m_Scale = vga ? 2 : 1;
			BackColor = Color.White;
			DoubleBuffered = true;
		}

		public ArrayList Lines
		{
			get { return m_Lines; }
		}

		public void Clear()
		{
			m_Lines.Clear();
			m_Stroke = null;
			Invalidate();
		}

		/// <summary>
		/// Reads strokes written as "x,y*x,y|x,y*..." ('|' between strokes, '*' between points).
		/// </summary>
		public void LoadSignature(string signature)
		{
			m_Lines.Clear();
			if (signature != null && signature.Length > 0)
			{
				foreach (string line in signature.Split('|'))
				{
					string[] pairs = line.Split('*');
					Point[] points = new Point[pairs.Length];
					for (int i = 0; i < pairs.Length; i++)
					{
						string[] xy = pairs[i].Split(',');
						points[i] = new Point(int.Parse(xy[0]), int.Parse(xy[1]));
					}
					m_Lines.Add(points);
				}
			}
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			m_Stroke = new ArrayList();
			m_Stroke.Add(new Point(e.X / m_Scale, e.Y / m_Scale));
			m_Lines.Add(m_Stroke.ToArray(typeof(Point)));
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (m_Stroke != null)
			{
				m_Stroke.Add(new Point(e.X / m_Scale, e.Y / m_Scale));
				m_Lines[m_Lines.Count - 1] = m_Stroke.ToArray(typeof(Point));
				Invalidate();
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			m_Stroke = null;
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
			g.ScaleTransform(m_Scale, m_Scale);
			using (Pen pen = new Pen(ForeColor))
			{
				foreach (Point[] points in m_Lines)
				{
					if (points.Length == 1)
						g.DrawRectangle(pen, points[0].X, points[0].Y, 1, 1);
					else
						g.DrawLines(pen, points);
				}
			}
			base.OnPaint(e);
		}
	}
}
