using System;
using System.Collections;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
    public class SortWrapperDives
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
        /// Initializes the SortWrapperDives class.
        /// </summary>
        public SortWrapperDives(ListViewItem Item, int iColumn)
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
        /// Provides an IComparer class used for the SortWrapperDives class.
        /// </summary>
        public class SortComparerDives : IComparer
        {
            /// <summary>
            /// Stores whether or not to sort results ascending.
            /// </summary>
            private bool ascending;


            /// <summary>
            /// Initializes the SortComparerDives class.
            /// </summary>
            /// <param name="asc">The new ascending value.</param>
            public SortComparerDives(bool asc)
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
                SortWrapperDives item1 = (SortWrapperDives)x;
                SortWrapperDives item2 = (SortWrapperDives)y;

                try
                {
                    // Sort the dive numbers as numbers.
                    if (item1.sortColumn == 0)
                    {
                        int n1 = int.Parse(item1.Text);
                        int n2 = int.Parse(item2.Text);

                        return n1.CompareTo(n2) * (ascending ? 1 : -1);
                    }

                    // Sort the dates correctly.
                    if (item1.sortColumn == 2)
                    {
                        DateTime d1 = DateTime.Parse(item1.Text);
                        DateTime d2 = DateTime.Parse(item2.Text);

                        return d1.CompareTo(d2) * (ascending ? 1 : -1);
                    }
                }
                catch
                {
                    return 0;
                }

                return item1.Text.CompareTo(item2.Text) * (ascending ? 1 : -1);
            }
        }
    }
}
