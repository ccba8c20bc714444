using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// The colours given to series in turn.
	/// </summary>
	public class Colorset
	{
		// seven colours: a series' line (index + 7) and symbol (index) get the same one; the first series (index 1 + 16) DarkBlue
		public static Color[] BuiltInColors = new Color[] {
			Color.Purple, Color.Teal, Color.Brown, Color.DarkBlue, Color.Red, Color.DarkGreen, Color.DarkOrange };

		private Colorset()
		{
		}
	}
}
