/*
 * Styles form a chain through their parents. Each style keeps its own attributes in a hashtable
 * keyed by attribute name. A lookup walks the chain and then falls back to the base style of the
 * context. Setting, removing or reparenting reports the change to the context through
 * NotifyChange, which does nothing when the style has no context.
 */
namespace C1.Util.Styles
{
using System; 
using System.Collections; 

/// <summary>
/// A named set of attributes; what it does not hold it takes from its parent, and at last from the base style.
/// </summary>
public class Style
{
	protected internal Hashtable m_Atts; 
	protected internal StyleContext m_Context; 
	private string m_name; 
	private Style m_parent; 
	public Style(StyleContext context, string name, Style parent)
	{
		this.m_Context = context; 
		this.m_name = name; 
		this.m_parent = parent; 
		this.m_Atts = new Hashtable(); 
	} 
	public string GetName()
	{
		return m_name; 
	} 
	public Style GetParent()
	{
		return m_parent; 
	} 
	public void SetParent(Style parent)
	{
		SetParent(parent, true); 
	} 
	public void SetParent(Style parent, bool notify)
	{
		m_parent = parent; 
		if (notify)
		{
			NotifyChange("parent", null, parent); 
		} 
	} 
	public object GetAttribute(StyleAttributesEnum att)
	{
		return GetAttribute(att.ToString()); 
	} 
	/// <summary>
	/// Returns from the first style in the chain that contains the name, even when its stored value
	/// is null. When no style holds the name, the context's base style answers, and with no context
	/// the result is null.
	/// </summary>
	public object GetAttribute(string name)
	{
		for (Style s = this; s != null; s = s.m_parent)
		{
			if (s.m_Atts.Contains(name))
			{
				return s.m_Atts[name]; 
			} 
		} 
		if (m_Context != null)
		{
			return m_Context.m_BaseStyle.m_Atts[name]; 
		} 
		return null; 
	} 
	public void SetAttribute(StyleAttributesEnum att, object val)
	{
		string name = att.ToString(); 
		// The Hashtable indexer yields null for a missing key, so the first set of a name reports
		// null as the old value.
		object old = m_Atts[name]; 
		m_Atts[name] = val; 
		NotifyChange(name, old, val); 
	} 
	public void RemoveAttribute(string name)
	{
		// Removing a name this style does not hold raises no change, even if a parent holds it.
		if (m_Atts.Contains(name))
		{
			object old = m_Atts[name]; 
			m_Atts.Remove(name); 
			NotifyChange(name, old, null); 
		} 
	} 
	public void NotifyChange(string attName, object oldValue, object newValue)
	{
		if (m_Context != null)
		{
			StyleEventArgs e = new StyleEventArgs(attName); 
			e.oldValue = oldValue; 
			e.newValue = newValue; 
			m_Context.OnStyleChanged(e); 
		} 
	} 
	public void Dump()
	{
		System.Console.WriteLine("Style '{0}' (parent '{1}')", m_name, m_parent == null ? "" : m_parent.GetName()); 
		foreach (DictionaryEntry de in m_Atts)
		{
			System.Console.WriteLine("  {0} = {1}", de.Key, de.Value); 
		} 
	} 
} 

public class Margins
{
	public int Left; 
	public int Right; 
	public int Top; 
	public int Bottom; 
	public Margins(int left, int right, int top, int bottom)
	{
		Left = left; 
		Right = right; 
		Top = top; 
		Bottom = bottom; 
	} 
} 

public class StyleEventArgs : EventArgs
{
	public string attName; 
	public object oldValue; 
	public object newValue; 
	public StyleEventArgs(string attName)
	{
		this.attName = attName; 
	} 
} 

public delegate void StyleEventHandler(object sender, StyleEventArgs e); 

} 
