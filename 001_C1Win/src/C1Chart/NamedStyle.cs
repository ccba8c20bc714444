/*
 * Converts one style from the styles library to and from flat strings, so it can be stored as XML
 * attributes. When the object wraps a live style, Name, ParentName and StyleData are read from
 * that style. Without one, they return whatever the deserializer set. buildString writes each
 * attribute as "key=value;", and populateStyle reads that form back into a style. Borders are
 * written as style, colour and thickness separated by commas. Only simple types go through the
 * invariant-culture converters.
 */
using System;
using C1.Util.Styles;
using C1.Util.Styles.Borders;
using C1.Win.C1ChartBase;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Named Style</summary>
	internal class NamedStyle
	{
		#region private members
		C1.Util.Styles.Style m_style;
		/// <summary>
		/// m_name is also what buildString checks to decide whether to skip a control's default
		/// colours. It is set only by the constructor or the Name setter, not read from the wrapped
		/// style.
		/// </summary>
		string m_name = string.Empty;
		string m_parentName = string.Empty;
		string m_styleData = string.Empty;
		string m_borderData = string.Empty;
		#endregion
		#region ctors
		public NamedStyle()
		{
		}
		public NamedStyle(string name, C1.Util.Styles.Style style)
		{
			m_name = name;
			m_style = style;
		}
		#endregion
		#region persistence
		[XmlAttribute()]
		public string Name
		{
			get 
			{
				if (m_style != null)
					return m_style.GetName();
				return m_name;
			}
			set { m_name = value; }
		}
		[XmlAttribute(), DefaultValue("")]
		public string ParentName
		{
			get 
			{
				if (m_style != null && m_style.GetParent() != null)
					return m_style.GetParent().GetName();
				return m_parentName;
			}
			set { m_parentName = value; }
		}
		[XmlAttribute(), DefaultValue("")]
		public string StyleData
		{
			get 
			{ 
				if (m_style != null)
					return buildString( m_style);
				return m_styleData;
			}
			set { m_styleData = value; }
		}
		#endregion
		#region internal
		/// <summary>
		/// Returns an empty string for any value that is not a Border.
		/// </summary>
		internal string buildBorder( object val )
		{
			C1.Util.Styles.Borders.Border bval = null;
			if (val is C1.Util.Styles.Borders.Border)
				bval = (C1.Util.Styles.Borders.Border)val;
			string s = string.Empty;
			if (bval != null)
			{
				s = toString(bval.BorderStyle);
				s += "," + toString(bval.Color);
				s += "," + toString(bval.Thickness);
			}
			return s;
		}
		/// <summary>
		/// Any name not listed here throws ArgumentException, and so does null. This means an
		/// unrecognised key in a style's attributes or in stored data stops the whole conversion.
		/// </summary>
		internal StyleAttributesEnum stringToStyleAttributes(string s)
		{
			switch ( s )
			{
				case "AlignHorz":
					return StyleAttributesEnum.AlignHorz;
				case "AlignImage":
					return StyleAttributesEnum.AlignImage;
				case "AlignVert":
					return StyleAttributesEnum.AlignVert;
				case "BackColor":
					return StyleAttributesEnum.BackColor;
				case "BackColor2":
					return StyleAttributesEnum.BackColor2;
				case "Border":
					return StyleAttributesEnum.Border;
				case "Font":
					return StyleAttributesEnum.Font;
				case "ForeColor":
					return StyleAttributesEnum.ForeColor;
				case "GradientStyle":
					return StyleAttributesEnum.GradientStyle;
				case "HatchStyle":
					return StyleAttributesEnum.HatchStyle;
				case "Margins":
					return StyleAttributesEnum.Margins;
				case "Opaque":
					return StyleAttributesEnum.Opaque;
				case "Padding":
					return StyleAttributesEnum.Padding;
				case "Rotation":
					return StyleAttributesEnum.Rotation;
				case "Spacing":
					return StyleAttributesEnum.Spacing;
				case "Trimming":
					return StyleAttributesEnum.Trimming;
				case "Wrap":
					return StyleAttributesEnum.Wrap;
			}
			throw new ArgumentException();
		}
		/// <summary>
		/// Brush values are stored as their colour, and borders through buildBorder. For a style
		/// named "Control.default", a BackColor equal to the system Control colour and a ForeColor
		/// equal to ControlText are left out. Entries come out in the dictionary's enumeration
		/// order.
		/// </summary>
		internal string buildString( C1.Util.Styles.Style style )
		{
			string s = "";
			System.Collections.IDictionaryEnumerator enumer = style.m_Atts.GetEnumerator();
			while ( enumer.MoveNext() )
			{
				string key = toString(enumer.Key);
				object val = enumer.Value;
				StyleAttributesEnum sae = stringToStyleAttributes(key);
				if ( sae == StyleAttributesEnum.Border )
					val = buildBorder(val);
				else if ( val.GetType().Equals(typeof(SolidBrush)) )
				{
					SolidBrush solidBrush = (SolidBrush)val;
					val = solidBrush.Color;

					// skip the default backcolor of controls...
					if ( m_name == "Control.default" )
					{
						if ( (sae == StyleAttributesEnum.BackColor && solidBrush.Color == SystemColors.Control )
							|| (sae == StyleAttributesEnum.ForeColor && solidBrush.Color == SystemColors.ControlText) )
							continue;
					}
				}
				string sval = toString(val);
				s = s + key + "=" + sval + ";";
			}
			return s;
		}
		internal object createBorder( string str )
		{
			// The colour text may itself contain commas, so every part between the first and the
			// last is joined back together. For example, parts [style, 10, 20, 30, 2] give the
			// colour "10,20,30" and a thickness of 2.
			string[] ss = str.Split(',');
			C1.Win.C1ChartBase.BorderStyleEnum bse = (C1.Win.C1ChartBase.BorderStyleEnum)fromString(ss[0], typeof(C1.Win.C1ChartBase.BorderStyleEnum));
			string sc = ss[1];
			if ( ss.Length > 3 )
			{
				for ( int i = 2; i < ss.Length - 1; i++ )
					sc += "," + ss[i];
			}
			Color c = (Color)fromString(sc, typeof(Color));
			int t = (int)fromString(ss[ss.Length - 1], typeof(int));
			return AnyBorder.Create( (C1.Util.Styles.Borders.BorderStyleEnum)bse, c, t );
		}
		internal void populateStyle( string body, C1.Util.Styles.Style style )
		{
			// Each pass takes the key up to the first '=' and the value up to the first ';', then
			// drops that entry. For example, "Wrap=True;Spacing=2;" sets Wrap, then Spacing. Each
			// entry must end with ';', or the substring arithmetic throws.
			while ( body.Length > 0 )
			{
				int split = body.IndexOf('=');
				string key = body.Substring(0, split);
				int split1 = body.IndexOf(';');
				string val = body.Substring(split + 1, split1 - split - 1);
				body = body.Substring(split1 + 1);
				StyleAttributesEnum sae = stringToStyleAttributes(key);
				object objVal = null;
				switch ( sae )
				{
					case StyleAttributesEnum.BackColor:
						objVal = new SolidBrush((Color)fromString(val, typeof(Color)));
						break;
					case StyleAttributesEnum.ForeColor:
						objVal = new SolidBrush((Color)fromString(val, typeof(Color)));
						break;
					case StyleAttributesEnum.Opaque:
						objVal = fromString(val, typeof(bool));
						break;
					case StyleAttributesEnum.Font:
						objVal = fromString(val, typeof(Font));
						break;
					case StyleAttributesEnum.Wrap:
						objVal = fromString(val, typeof(bool));
						break;
					case StyleAttributesEnum.Margins:
						objVal = fromString(val, typeof(Margins));
						break;
					case StyleAttributesEnum.Padding:
						objVal = fromString(val, typeof(Margins));
						break;
					case StyleAttributesEnum.Border:
						objVal = createBorder(val);
						break;
					case StyleAttributesEnum.AlignHorz:
						objVal = fromString(val, typeof(AlignHorzEnum));
						break;
					case StyleAttributesEnum.AlignVert:
						objVal = fromString(val, typeof(AlignVertEnum));
						break;
					case StyleAttributesEnum.AlignImage:
						objVal = fromString(val, typeof(AlignImageEnum));
						break;
					case StyleAttributesEnum.Spacing:
						objVal = fromString(val, typeof(int));
						break;
					case StyleAttributesEnum.Rotation:
						objVal = fromString(val, typeof(RotationEnum));
						break;
					case StyleAttributesEnum.BackColor2:
						objVal = fromString(val, typeof(Color));
						break;
					case StyleAttributesEnum.GradientStyle:
						objVal = fromString(val, typeof(GradientStyleEnum));
						break;
					case StyleAttributesEnum.HatchStyle:
						objVal = fromString(val, typeof(HatchStyleEnum));
						break;
				}
				// fromString returns null for a type that is not simple, and such attributes are
				// left unset on the style.
				if (objVal != null)
					style.SetAttribute(sae, objVal);
			}
		}
		internal string toString( object o )
		{
			if ( C1.Win.C1ChartBase.CFTools.IsSimpleType(o) )
				return C1.Win.C1ChartBase.CFTools.ConvertToInvariantString(o);
			return o.ToString();
		}
		internal object fromString( string s, Type type )
		{
			if ( C1.Win.C1ChartBase.CFTools.IsSimpleType(type) )
				return C1.Win.C1ChartBase.CFTools.ConvertFromInvariantString(type, s);
			return null;
		}
		#endregion
	}
}
