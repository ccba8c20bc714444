using System;
using System.Collections;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
    /// <summary>
    /// Pairs a list view item with the column being sorted, so the comparer can read that column's
    /// text.
    /// </summary>
    public class SortWrapperKitHistory
    {
        /// <summary>
        /// Stores the item being sorted.
        /// </summary>
        internal ListViewItem sortItem;

        /// <summary>
        /// Stores the column being sorted.
        /// </summary>
        internal int sortColumn;


        /// <summary>
        /// Initializes the SortWrapper class.
        /// </summary>
        public SortWrapperKitHistory(ListViewItem Item, int iColumn)
        {
            sortItem = Item;
            sortColumn = iColumn;
        }

        public string Text
        {
            get
            {
                return sortItem.SubItems[sortColumn].Text;
            }
        }

        /// <summary>
        /// Provides an IComparer class used for the SortWrapper class.
        /// </summary>
        public class SortComparerKitHistory : IComparer
        {
            /// <summary>
            /// Stores whether or not to sort results ascending.
            /// </summary>
            private bool ascending;


            /// <summary>
            /// Initializes the SortComparer class.
            /// </summary>
            /// <param name="asc">The new ascending value.</param>
            public SortComparerKitHistory(bool asc)
            {
                ascending = asc;
            }


            /// <summary>
            /// Compares the two specified items.
            /// </summary>
            /// <param name="x">First item.</param>
            /// <param name="y">Second item.</param>
            public int Compare(Object x, Object y)
            {
                // Only item1's sortColumn is checked, so both items must wrap the same column.
                SortWrapperKitHistory item1 = (SortWrapperKitHistory)x;
                SortWrapperKitHistory item2 = (SortWrapperKitHistory)y;

                // Sort the dates correctly.
                if (item1.sortColumn == 1)
                {
                    // Column 1 is parsed as DateTime. If either text fails to parse, the pair
                    // counts as equal.
                    try
                    {
                        DateTime d1 = DateTime.Parse(item1.sortItem.SubItems[item1.sortColumn].Text);
                        DateTime d2 = DateTime.Parse(item2.sortItem.SubItems[item2.sortColumn].Text);

                        // Multiplying by -1 reverses the order for a descending sort.
                        int result = d1.CompareTo(d2) * (ascending ? 1 : -1);
                        return result;
                    }
                    catch
                    {
                        return 0;
                    }
                }
                else
                {
                    // Other columns compare as strings, so numbers sort by text: "10" comes before
                    // "9".
                    string text1 = item1.sortItem.SubItems[item1.sortColumn].Text;
                    string text2 = item2.sortItem.SubItems[item2.sortColumn].Text;

                    return text1.CompareTo(text2) * (ascending ? 1 : -1);
                }
            }
        }
    }
}
