/*
 * Subclass of StyleContext whose base attribute setup keeps exactly the inherited defaults.
 */
using C1.Util.Styles;

namespace C1.Win.C1ChartBase {
	public class baseStyleContext : C1.Util.Styles.StyleContext {
		public override void SetBaseAttributes() {
			base.SetBaseAttributes ();
		}
		public baseStyleContext() {
		
		}
	}
}
