/*
 * Wraps one style of a C1.Util.Styles context and exposes its attributes as typed properties. Each
 * setter goes through set, which reads the old value, stores the new one on the wrapped style and
 * raises StyleChanged with both values. Resets and clearSpecialization raise the event with null
 * values. Drawing and measuring forward to the context together with the wrapped style. Attributes
 * stored on the wrapped style itself count as specialized, and the reset helpers remove them.
 */
namespace C1.Win.C1ChartBase
{
	using System;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using C1.Util.Styles;

	/// <summary>
	/// The style of a chart element: a C1.Util.Styles.Style of the chart's style context.
	/// </summary>
	public class baseChartStyle
	{
		private Style m_style = null;
		/// <summary>
		/// Created in the constructor with a back reference to this style; replaceStyle refreshes
		/// it when the wrapped style changes.
		/// </summary>
		private baseChartBorder m_border = null;
		/// <summary>
		/// Set by setAsDefaultStyle; a default style never reports itself specialized.
		/// </summary>
		private bool m_isDefault = false;
		private baseChartStyleEventHandler styleChanged;

		public baseChartStyle(Style style)
		{
			m_style = style;
			m_border = new baseChartBorder(this, true);
		}

		public event baseChartStyleEventHandler StyleChanged
		{
			// Synchronized add and remove lock on this instance while the handler list changes.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { styleChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { styleChanged -= value; }
		}

		#region style and context
		public Style utilStyle()
		{ return m_style; }

		private StyleContext context
		{ get { return m_style.m_Context; } }

		/// <summary>
		/// Swaps the style silently, unlike replaceStyle, which also refreshes the border and
		/// raises StyleChanged named "Style".
		/// </summary>
		internal void setStyle(Style style)
		{ m_style = style; }

		internal void replaceStyle(Style style)
		{
			m_style = style;
			m_border.refreshBorderInternals();
			OnStyleChanged("Style", null, style);
		}

		internal string getStyleName()
		{ return m_style.GetName(); }

		internal void setAsDefaultStyle()
		{ setAsDefaultStyle(true); }

		internal void setAsDefaultStyle(bool isDefault)
		{ m_isDefault = isDefault; }

		/// <summary>
		/// A style of the given name in the same context (made as a child of this one when missing).
		/// </summary>
		internal baseChartStyle createNewStyleFromName(string name)
		{
			// An existing name gets a new wrapper over the same context style, so changes made
			// through either wrapper are shared. An empty name reaches AddStyle as null; any other
			// name adds a style with this one as parent.
			if ( name != null && name.Length > 0 && context.HasStyle(name) )
				return new baseChartStyle(context.GetStyle(name));
			if ( name != null && name.Length == 0 )
				name = null;
			return new baseChartStyle(context.AddStyle(name, m_style));
		}

		internal void RemoveFromContext()
		{
			// Removes only when the context holds a style of this name.
			if ( context.HasStyle(m_style.GetName()) )
				context.RemoveStyle(m_style);
		}

		private object get(StyleAttributesEnum att)
		{ return m_style.GetAttribute(att); }

		private void set(StyleAttributesEnum att, object val)
		{
			// The old value is read before the write so handlers receive both values.
			object old = get(att);
			m_style.SetAttribute(att, val);
			OnStyleChanged(att.ToString(), old, val);
		}

		private void OnStyleChanged(string name, object oldValue, object newValue)
		{
			// No event arguments are built when no handler is attached.
			if ( styleChanged != null )
			{
				StyleEventArgs e = new StyleEventArgs(name);
				e.oldValue = oldValue;
				e.newValue = newValue;
				styleChanged(this, new baseChartStyleEventArgs(this, e));
			}
		}

		/// <summary>
		/// Looks only at attributes stored on this style, keyed by the enum member's name, the same
		/// key reset removes.
		/// </summary>
		private bool specialized(StyleAttributesEnum att)
		{ return m_style.m_Atts.Contains(att.ToString()); }

		private void reset(StyleAttributesEnum att)
		{
			m_style.RemoveAttribute(att.ToString());
			// Handlers get null for both values, whatever the attribute held before.
			OnStyleChanged(att.ToString(), null, null);
		}

		/// <summary>
		/// True when this is not the default style and at least one attribute is stored on it.
		/// </summary>
		internal bool isSpecialized()
		{ return !m_isDefault && m_style.m_Atts.Count > 0; }

		internal void clearSpecialization()
		{
			// The names are copied first so that removing attributes does not change the
			// collection being enumerated. A single StyleChanged with an empty name follows, not
			// one per attribute.
			string[] names = new string[m_style.m_Atts.Count];
			m_style.m_Atts.Keys.CopyTo(names, 0);
			foreach ( string name in names )
				m_style.RemoveAttribute(name);
			OnStyleChanged("", null, null);
		}
		#endregion

		#region drawing
		public void Draw(Graphics g, Rectangle r, string str, Image img)
		{ context.Render(m_style, g, r, str, img); }

		public void DrawContent(Graphics g, Rectangle r, string str, Image img)
		{ context.RenderContent(m_style, g, r, str, img); }

		public int GetContentWidth(Graphics g, int height, string str, Image img)
		{ return context.GetContentWidth(m_style, g, height, str, img); }

		public int GetContentHeight(Graphics g, int width, string str, Image img)
		{ return context.GetContentHeight(m_style, g, width, str, img); }

		public Rectangle GetInnermostRect(Rectangle r)
		{ return context.GetInnermostRect(m_style, r); }
		#endregion

		#region properties
		public baseChartBorder Border
		{ get { return m_border; } }

		public Color BackColor
		{
			// Colors are stored as SolidBrush: the setter wraps the color in a new brush, and the
			// getter needs the attribute to hold a SolidBrush.
			get { return ((SolidBrush)get(StyleAttributesEnum.BackColor)).Color; }
			set { set(StyleAttributesEnum.BackColor, new SolidBrush(value)); }
		}

		public Color ForeColor
		{
			get { return ((SolidBrush)get(StyleAttributesEnum.ForeColor)).Color; }
			set { set(StyleAttributesEnum.ForeColor, new SolidBrush(value)); }
		}

		public Color BackColor2
		{
			// Unlike BackColor, the second color is stored as a plain Color.
			get { return (Color)get(StyleAttributesEnum.BackColor2); }
			set { set(StyleAttributesEnum.BackColor2, value); }
		}

		public Font Font
		{
			get { return (Font)get(StyleAttributesEnum.Font); }
			set { set(StyleAttributesEnum.Font, value); }
		}

		public bool Opaque
		{
			get { return (bool)get(StyleAttributesEnum.Opaque); }
			set { set(StyleAttributesEnum.Opaque, value); }
		}

		public bool Autowrap
		{
			// Autowrap maps onto the Wrap attribute, as _AutowrapSpecialized and _AutowrapReset
			// do.
			get { return (bool)get(StyleAttributesEnum.Wrap); }
			set { set(StyleAttributesEnum.Wrap, value); }
		}

		public AlignHorzEnum HorizontalAlignment
		{
			get { return (AlignHorzEnum)get(StyleAttributesEnum.AlignHorz); }
			set { set(StyleAttributesEnum.AlignHorz, value); }
		}

		public AlignVertEnum VerticalAlignment
		{
			get { return (AlignVertEnum)get(StyleAttributesEnum.AlignVert); }
			set { set(StyleAttributesEnum.AlignVert, value); }
		}

		public AlignImageEnum ImageAlignment
		{
			get { return (AlignImageEnum)get(StyleAttributesEnum.AlignImage); }
			set { set(StyleAttributesEnum.AlignImage, value); }
		}

		public RotationEnum Rotation
		{
			get { return (RotationEnum)get(StyleAttributesEnum.Rotation); }
			set { set(StyleAttributesEnum.Rotation, value); }
		}

		public GradientStyleEnum GradientStyle
		{
			get { return (GradientStyleEnum)get(StyleAttributesEnum.GradientStyle); }
			set { set(StyleAttributesEnum.GradientStyle, value); }
		}

		public HatchStyleEnum HatchStyle
		{
			get { return (HatchStyleEnum)get(StyleAttributesEnum.HatchStyle); }
			set { set(StyleAttributesEnum.HatchStyle, value); }
		}
		#endregion

		#region specialization
		internal bool _BackColorSpecialized() { return specialized(StyleAttributesEnum.BackColor); }
		internal bool _ForeColorSpecialized() { return specialized(StyleAttributesEnum.ForeColor); }
		internal bool _FontSpecialized() { return specialized(StyleAttributesEnum.Font); }
		internal bool _OpaqueSpecialized() { return specialized(StyleAttributesEnum.Opaque); }
		internal bool _AutowrapSpecialized() { return specialized(StyleAttributesEnum.Wrap); }
		internal bool _HorizontalAlignmentSpecialized() { return specialized(StyleAttributesEnum.AlignHorz); }
		internal bool _VerticalAlignmentSpecialized() { return specialized(StyleAttributesEnum.AlignVert); }
		internal bool _ImageAlignmentSpecialized() { return specialized(StyleAttributesEnum.AlignImage); }
		internal bool _RotationSpecialized() { return specialized(StyleAttributesEnum.Rotation); }
		internal bool _BorderSpecialized() { return specialized(StyleAttributesEnum.Border); }

		internal void _BackColorReset() { reset(StyleAttributesEnum.BackColor); }
		internal void _ForeColorReset() { reset(StyleAttributesEnum.ForeColor); }
		internal void _FontReset() { reset(StyleAttributesEnum.Font); }
		internal void _OpaqueReset() { reset(StyleAttributesEnum.Opaque); }
		internal void _AutowrapReset() { reset(StyleAttributesEnum.Wrap); }
		internal void _HorizontalAlignmentReset() { reset(StyleAttributesEnum.AlignHorz); }
		internal void _VerticalAlignmentReset() { reset(StyleAttributesEnum.AlignVert); }
		internal void _ImageAlignmentReset() { reset(StyleAttributesEnum.AlignImage); }
		internal void _RotationReset() { reset(StyleAttributesEnum.Rotation); }
		#endregion
	}
}
