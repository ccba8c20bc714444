/*
 * Draws two strokes on a signature pad through its protected mouse handlers, then checks that they
 * equal the strokes parsed back from the text form of the same points.
 */
using System.Drawing;
using System.Windows.Forms;
using Selmerix.Components;
using Xunit;

namespace Selmerix.DiveAssistant.Tests
{
	public class SignatureControlTests
	{
		class Pad : SignatureControl
		{
			public Pad() : base(false) { }

			/// <summary>
			/// One press, the moves, then one release make a single stroke per call; a lone point
			/// still yields a stroke.
			/// </summary>
			public void Draw(params Point[] points)
			{
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, points[0].X, points[0].Y, 0));
				for (int i = 1; i < points.Length; i++)
					OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, points[i].X, points[i].Y, 0));
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, points[0].X, points[0].Y, 0));
			}
		}

		[Fact]
		public void StrokesDrawnComeBackFromTheTextFormPPCDiveSaves()
		{
			Pad pad = new Pad();
			pad.Draw(new Point(14, 14), new Point(24, 19), new Point(74, 14));
			pad.Draw(new Point(114, 14));

			// FormPPCDive.SaveSignature: '|' between strokes, '*' between points
			SignatureControl loaded = new SignatureControl(false);
			// Two strokes, three points then one, match the two Draw calls above.
			loaded.LoadSignature("14,14*24,19*74,14|114,14");

			Assert.Equal(pad.Lines.ToArray(), loaded.Lines.ToArray());
		}
	}
}
