/*
 * Lists the named styles of a style context for XML serialization, and rebuilds a context from a
 * loaded list. The context is the owner's when there is one, and otherwise a private context.
 * SetStyles refills the list from the context. GetStyles first creates every named style with its
 * data, then links parents in a second pass, so that a parent already exists whichever order the
 * list is in.
 */
using System.Collections;
using C1.Util.Styles;
using C1.Win.C1ChartBase;

namespace C1.Win.C1Chart
{
	/// <summary>
	/// Collection of NamedStyle objects</summary>
	internal class NamedStyleCollection : System.Collections.CollectionBase
	{
		C1Chart m_owner;
		baseStyleContext m_styleContext;
		internal void detachFromChart()
		{
			m_owner = null;
			m_styleContext = new baseStyleContext();
		}
		public baseStyleContext StyleContext { get{ return m_owner == null ? m_styleContext : m_owner.StyleContext; } }

		#region private members
		private string baseStyleName = string.Empty;
		#endregion
		#region ctors
		public NamedStyleCollection()
		{
			m_styleContext = new baseStyleContext();
		}

		public NamedStyleCollection(C1Chart owner)
		{
			m_owner = owner;
		}
		#endregion
		/// <summary>
		/// Clears the list first, so repeated calls do not add duplicates.
		/// </summary>
		public void SetStyles()
		{
			base.Clear();	// empty List
			foreach (C1.Util.Styles.Style s in StyleContext.GetStyles())
			{
				base.List.Add(new NamedStyle(s.GetName(), s));
			}
		}
		public NamedStyle this[string name]
		{
			get
			{
				foreach (NamedStyle style in base.List)
				{
					if (style.Name == name)
						return style;
				}
				return null;
			}
		}
		/// <summary>
		/// Entries without a name are skipped. A second pass then looks up both styles by name and
		/// links child to parent. The method returns the private context field, which the
		/// parameterless constructor and detachFromChart set up.
		/// </summary>
		public baseStyleContext GetStyles()
		{
			foreach (NamedStyle style in this)
			{
				if (style != null && style.Name != null && style.Name.Length > 0)
				{
					C1.Util.Styles.Style s = StyleContext.AddStyle(style.Name);
					style.populateStyle(style.StyleData, s);
				}
			}
			foreach (NamedStyle style in this)
			{
				if (style != null && style.ParentName != null && style.ParentName.Length > 0)
				{
					C1.Util.Styles.Style s = StyleContext.GetStyle(style.Name);
					C1.Util.Styles.Style p = StyleContext.GetStyle(style.ParentName);
					s.SetParent(p, false);
				}
			}
			return m_styleContext;
		}
	}
}
