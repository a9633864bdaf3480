/*
 * Supplies the IComparer a ListView uses to sort its items by one subitem column, either as text
 * or as integers. The column index is fixed at construction and clamped to zero or above. The
 * direction is read from each item's ListView.Sorting at compare time, and any value other than
 * Ascending gives descending order. Items that lack the column compare as equal.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace UtilityLib
{
    /// <summary>
    /// This class facilitates sorting of ListViews (respons to the 
    /// Sort method call)
    /// </summary>
    public class ListViewItemComparer : IComparer
    {

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ListViewItemComparer()
        {
            m_nColumnSort = 0;
            m_bNumericSort = false;
        }

        /// <summary>
        /// Parameterized constructor
        /// </summary>
        /// <param name="nColSort">integer</param>
        public ListViewItemComparer(int nColSort)
        {
            // A negative column such as -3 becomes column 0.
            m_nColumnSort = Math.Max(nColSort, 0); // make sure we only have positive integers
            m_bNumericSort = false;
        }
        /// <summary>
        /// Parameterized constructor
        /// </summary>
        /// <param name="nColSort">integer</param>
        /// <param name="bNumeric">bool</param>
        public ListViewItemComparer(int nColSort, bool bNumeric)
        {
            m_nColumnSort = Math.Max(nColSort, 0); // make sure we only have positive integers
            m_bNumericSort = bNumeric;
        }

        /// <summary>
        /// This method compares the two supplied ListViewItems
        /// </summary>
        /// <param name="item1">object</param>
        /// <param name="item2">object</param>
        /// <returns>int</returns>
        public int Compare(object item1, object item2)
        {
            int nRetVal = 0;

            // Numeric mode is chosen only through the two-argument constructor.
            if (m_bNumericSort)
            {
                nRetVal = CompareNumeric((ListViewItem)item1, (ListViewItem)item2);
            }
            else if (item1 != null && item2 != null && item1 is ListViewItem && item2 is ListViewItem)
            {
                ListViewItem itemOne = (ListViewItem)item1;
                ListViewItem itemTwo = (ListViewItem)item2;

                // If either item has too few subitems to reach the column index, the result stays
                // 0 and their relative order is left to the sort.
                if (itemOne != null && itemOne.SubItems != null &&
                    itemTwo != null && itemTwo.SubItems != null &&
                    itemOne.SubItems.Count > m_nColumnSort &&
                    itemTwo.SubItems.Count > m_nColumnSort)
                {
                    // Descending order comes from swapping the arguments rather than negating the
                    // result.
                    if (itemOne.ListView.Sorting == SortOrder.Ascending)
                    {
                        // String.Compare is a culture-sensitive text comparison here, so "10"
                        // sorts before "9".
                        nRetVal = String.Compare(
                            itemOne.SubItems[m_nColumnSort].ToString(),
                            itemTwo.SubItems[m_nColumnSort].ToString());
                    }
                    else
                    {
                        nRetVal = String.Compare(
                            itemTwo.SubItems[m_nColumnSort].ToString(),
                            itemOne.SubItems[m_nColumnSort].ToString());
                    }
                }
            }
            return nRetVal;
        }

        /// <summary>
        /// This method compares the two supplied ListViewItems numerically
        /// </summary>
        /// <param name="item1">ListViewItem</param>
        /// <param name="item2">ListViewItem</param>
        /// <returns>int</returns>
        private int CompareNumeric(ListViewItem item1, ListViewItem item2)
        {
            int nRetVal = 0;

            if (item1 != null && item2 != null && item1.SubItems != null && item2.SubItems != null &&
                item1.SubItems.Count > m_nColumnSort && item2.SubItems.Count > m_nColumnSort)
            {
                try
                {
                    string sOne = item1.SubItems[m_nColumnSort].Text;
                    string sTwo = item2.SubItems[m_nColumnSort].Text;
                    int nOne, nTwo;
                    bool bOne = Int32.TryParse(sOne, out nOne);
                    bool bTwo = Int32.TryParse(sTwo, out nTwo);
                    int nCmp;
                    // Worked cases: "10" against "9" gives 1, so ascending order puts 9 first.
                    // "abc" against "5" gives -1 because only the second parses, which places text
                    // before numbers. Two non-numeric values fall back to text comparison.
                    if (bOne && bTwo)
                        nCmp = nOne.CompareTo(nTwo);
                    else if (bOne != bTwo)
                        nCmp = bOne ? 1 : -1; // non-numeric text orders before numbers
                    else
                        nCmp = String.Compare(sOne, sTwo);

                    if (item1.ListView.Sorting == SortOrder.Ascending)
                    {
                        nRetVal = nCmp;
                    }
                    else
                    {
                        // Negating flips the order for Descending or None.
                        nRetVal = -nCmp;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is displayed, and the pair compares as equal.
                    Utility.DisplayExceptionMsg(ex, null, null, null);
                }
            }
            return nRetVal;
        }

        /// <summary>
        /// Subitem index 0 is the item's own text column.
        /// </summary>
        private int m_nColumnSort;
        private bool m_bNumericSort;


    } // end of ListViewItemComparer class

}
