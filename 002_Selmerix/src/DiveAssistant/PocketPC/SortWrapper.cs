using System;
using System.Collections;
using System.Windows.Forms;

namespace Selmerix.DiveAssistant.PocketPC
{
    public class SortWrapper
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
        public SortWrapper(ListViewItem Item, int iColumn)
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
        public class SortComparer : IComparer
        {
            /// <summary>
            /// Stores whether or not to sort results ascending.
            /// </summary>
            private bool ascending;


            /// <summary>
            /// Initializes the SortComparer class.
            /// </summary>
            /// <param name="asc">The new ascending value.</param>
            public SortComparer(bool asc)
            {
                ascending = asc;
            }


            /// <summary>
            /// Compares the two specified items: as numbers where both are numbers, else as text.
            /// </summary>
            /// <param name="x">First item.</param>
            /// <param name="y">Second item.</param>
            public int Compare(Object x, Object y)
            {
                string text1 = ((SortWrapper)x).Text;
                string text2 = ((SortWrapper)y).Text;
                double d1, d2;

                if (double.TryParse(text1, out d1) && double.TryParse(text2, out d2))
                {
                    return d1.CompareTo(d2) * (ascending ? 1 : -1);
                }

                return text1.CompareTo(text2) * (ascending ? 1 : -1);
            }
        }
    }
}
