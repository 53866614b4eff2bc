using System;
using System.Collections;
using System.Windows.Forms;

namespace ZenvaRex
{
    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// Specifies the column to be sorted
        /// </summary>
        private int ColumnToSort;
        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private SortOrder OrderOfSort;
        /// <summary>
        /// Case insensitive comparer object
        /// </summary>
        private CaseInsensitiveComparer ObjectCompare;

        /// <summary>
        /// Class constructor.  Initializes various elements
        /// </summary>
        public ListViewColumnSorter()
        {
            // Initialize the column to '0'
            ColumnToSort = 0;

            // Initialize the sort order to 'none'
            OrderOfSort = SortOrder.None;

            // Initialize the CaseInsensitiveComparer object
            ObjectCompare = new CaseInsensitiveComparer();
        }

        /// <summary>
        /// This method is inherited from the IComparer interface.  It compares the two objects
        /// passed using a case insensitive comparison.
        /// </summary>
        /// <param name="x">First object to be compared</param>
        /// <param name="y">Second object to be compared</param>
        /// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive
        /// if 'x' is greater than 'y'</returns>
        public int Compare(Object x, Object y)
        {
            // Both items are cast to ListViewItem. SortColumn must be a valid subitem index for
            // every item, or the indexing below throws.
            int iResult;

            ListViewItem listviewX = (ListViewItem)x;
            ListViewItem listviewY = (ListViewItem)y;

            int iColumnToSort = ColumnToSort;

            // Compare the two items
            if (iColumnToSort == 0)
            {
                // Column 0 is parsed as an int so rows order 1, 2, 10 rather than 1, 10, 2. Text
                // that is not a whole number throws FormatException.
                int numberX = int.Parse(listviewX.SubItems[iColumnToSort].Text);
                int numberY = int.Parse(listviewY.SubItems[iColumnToSort].Text);

                iResult = ObjectCompare.Compare(numberX, numberY);
            }
            else
            {
                string textX = listviewX.SubItems[iColumnToSort].Text;
                string textY = listviewY.SubItems[iColumnToSort].Text;

                // This result is discarded when exactly one text is empty. Two empty texts compare
                // as equal.
                iResult = ObjectCompare.Compare(textX, textY);

                // Exactly one of the subitem texts is empty
                if (!textX.Equals(String.Empty) && textY.Equals(String.Empty))
                {
                    // This returns before the sort order is applied, so empty cells sort after
                    // filled ones in Ascending, Descending and None alike.
                    return -1;
                }
                else if (textX.Equals(String.Empty) && !textY.Equals(String.Empty))
                {
                    return 1;
                }
            }

            // Calculate sorting order
            if (OrderOfSort == SortOrder.Ascending)
            {
                // Ascending sort is selected, return typical result of compare operation
                return iResult;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                // Descending sort is selected, return negative result of compare operation
                return (-iResult);
            }
            else
            {
                // Return '0' to indicate they are equal
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0'
        /// </summary>
        public int SortColumn
        {
            // There is no range check here; the index is only used once Compare runs.
            set
            {
                ColumnToSort = value;
            }
            get
            {
                return ColumnToSort;
            }
        }

        /// <summary>
        /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending',
        /// Defaults to 'None')
        /// </summary>
        public SortOrder Order
        {
            // With None, Compare reports all items as equal except where exactly one column text
            // is empty.
            set
            {
                OrderOfSort = value;
            }
            get
            {
                return OrderOfSort;
            }
        }
    }
}
