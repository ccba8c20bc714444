/*
 * Turns axis values into annotation text in the chosen format, and measures the room a rotated
 * annotation rectangle takes. getAnnoFormatString picks the conversion from AnnoFormat. For dates
 * it uses AnnoFormatString, or DefaultAnnoFormatString when that is empty. getAnnoExtents turns
 * the corners of a baseAnnoTextRectData rectangle around its anchor p1 and returns their bounding
 * box.
 */
namespace C1.Win.C1ChartBase
{
	using System;
	using System.Drawing;

	/// <summary>
	/// Formats the values of an axis into annotation strings.
	/// </summary>
	public class baseChartAnnotation
	{
		private AnnotationFormatEnum m_format = AnnotationFormatEnum.NumericGeneral;
		private string m_formatString = "";
		private string m_defaultFormatString = "";
		private int m_rotation = 0;

		public baseChartAnnotation()
		{
		}

		public AnnotationFormatEnum AnnoFormat
		{
			get { return m_format; }
			set { m_format = value; }
		}

		public string AnnoFormatString
		{
			get { return m_formatString; }
			// Null is stored as an empty string, so getAnnoFormatString can test Length without a
			// null check.
			set { m_formatString = value == null ? "" : value; }
		}

		public string DefaultAnnoFormatString
		{
			get { return m_defaultFormatString; }
			set { m_defaultFormatString = value == null ? "" : value; }
		}

		public int AnnotationRotation
		{
			get { return m_rotation; }
			set { m_rotation = value; }
		}

		public string getAnnoFormatString(double val)
		{
			// NumericGeneral has no case and falls out of the switch to the rounded G12 conversion
			// below, where 0.1 + 0.2 gives "0.3".
			switch ( m_format )
			{
				case AnnotationFormatEnum.NumericManual:
					return val.ToString(m_formatString);
				case AnnotationFormatEnum.NumericCurrency:
					return val.ToString("C");
				case AnnotationFormatEnum.NumericExponential:
					return val.ToString("E");
				case AnnotationFormatEnum.NumericPercentage:
					return val.ToString("P");
				case AnnotationFormatEnum.NumericRoundtrip:
					return val.ToString("R");
				case AnnotationFormatEnum.NumericHexadecimal:
					// The cast drops the fraction toward zero, so 255.9 gives "FF"; a negative
					// value prints its 64-bit two's complement, so -1 gives sixteen F digits.
					return ((long)val).ToString("X");
				case AnnotationFormatEnum.DateManual:
				{
					// Outside the range DateTime.FromOADate accepts, an empty label is returned
					// instead of letting the conversion throw.
					if ( val < -657435.0 || val > 2958465.99999999 )
						return "";
					string fmt = m_formatString.Length > 0 ? m_formatString : m_defaultFormatString;
					return CFDateTime.FromOADate(val).ToString(fmt);
				}
			}
			// general: drop the noise of binary fractions
			return Math.Round(val, 12).ToString("G12");
		}

		/// <summary>
		/// The bounding box of the annotation rectangle turned by AnnotationRotation degrees around its anchor.
		/// </summary>
		public RectangleF getAnnoExtents(baseAnnoTextRectData ar)
		{
			// The angle is negated, so with screen y growing downward a positive rotation turns
			// the text counterclockwise. At 90 degrees, a 10 by 4 rectangle anchored at its
			// top-left corner (0,0) yields the box from (0,-10) to (4,0).
			double a = -m_rotation * Math.PI / 180.0;
			double c = Math.Cos(a), s = Math.Sin(a);
			RectangleF rf = ar.rf;
			PointF[] pts = new PointF[] {
				new PointF(rf.Left, rf.Top), new PointF(rf.Right, rf.Top),
				new PointF(rf.Right, rf.Bottom), new PointF(rf.Left, rf.Bottom) };
			float minx = float.MaxValue, miny = float.MaxValue, maxx = float.MinValue, maxy = float.MinValue;
			foreach ( PointF p in pts )
			{
				double dx = p.X - ar.p1.X, dy = p.Y - ar.p1.Y;
				float x = (float)(ar.p1.X + dx * c - dy * s);
				float y = (float)(ar.p1.Y + dx * s + dy * c);
				if ( x < minx ) minx = x;
				if ( y < miny ) miny = y;
				if ( x > maxx ) maxx = x;
				if ( y > maxy ) maxy = y;
			}
			return RectangleF.FromLTRB(minx, miny, maxx, maxy);
		}

		/// <summary>
		/// The rectangle of one annotation, its anchor point and on which side of the anchor it hangs.
		/// </summary>
		public class baseAnnoTextRectData : IDisposable
		{
			public bool isSouthEast;
			public PointF p1;
			public RectangleF rf;

			public baseAnnoTextRectData(bool isSouthEast, PointF p1, RectangleF rf)
			{
				this.isSouthEast = isSouthEast;
				this.p1 = p1;
				this.rf = rf;
			}

			public void Dispose()
			{
			}
		}
	}
}
