using System;
using System.Drawing;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// The faces of a 3D pie slice.
	/// </summary>
	internal static class IndexedPieExt
	{
		// the rounded side of the slice (its cut faces are issue 8's)
		internal static SortablePoly[] createPolygons(this IndexedPie ip, RectangleF r, float start, float sweep, float depth)
		{
			PieCylindricSide side = new PieCylindricSide(ip.series, ip.point, r, start, sweep, depth);
			side.brush = ip.brush;
			side.pen = ip.pen;
			return new SortablePoly[] { side };
		}
	}
}
