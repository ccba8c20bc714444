/*
 * Pairs a ListViewItem with one column index, so an ArrayList of wrappers can be sorted and then
 * put back into the list view. SortComparerStatistics reads the chosen column's text. It compares
 * columns 1 and 2 as integers and any other column as strings, and flips the sign for descending
 * order.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
	public class SortWrapperStatistics
	{
		internal ListViewItem sortItem;
		internal int sortColumn;

		public SortWrapperStatistics( ListViewItem  Item, int iColumn  )
		{
			sortItem = Item;
			sortColumn = iColumn;
		}

		public string Text
		{
			get { return sortItem.SubItems[ sortColumn ].Text; }
		}

		public class SortComparerStatistics : IComparer
		{
			private bool ascending;

			public SortComparerStatistics( bool asc )
			{
				ascending = asc;
			}

			public int Compare( object x, object y )
			{
				  SortWrapperStatistics a = ( SortWrapperStatistics ) x;
				  SortWrapperStatistics b = ( SortWrapperStatistics ) y;

					// Numeric sort for the second and third columns
					//
					if(a.sortColumn == 1 || a.sortColumn == 2)
					{
						try
						{

							int x1 = int.Parse(a.sortItem.SubItems[ a.sortColumn ].Text);
							int y1 = int.Parse(b.sortItem.SubItems[ b.sortColumn ].Text);

							// Multiplying by -1 reverses the order: comparing 5 with 12 gives -1
							// ascending and 1 descending.
							int result = (x1.CompareTo(y1) *  (ascending ? 1 : -1));

							return result; 
						}
						catch 
						{
							// If either text isn't an integer, the pair counts as equal.
							return 0; 
						}
					}
					else
					{
						string x1 = a.sortItem.SubItems[ a.sortColumn ].Text;
						string y1 = b.sortItem.SubItems[ b.sortColumn ].Text;
			
						// Strings are compared with CompareTo, which follows the current culture.
						return x1.CompareTo( y1 ) * (ascending ? 1 : -1); 
					}
				}
			}
	}
}
