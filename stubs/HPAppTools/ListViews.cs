// Stand-ins for the vendor list view controls and the list view printer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Com.HP.App.HPAppTools
{
    /// <summary>A list view that can be mirrored for right-to-left languages.</summary>
    public class RTLListView : ListView
    {
        public bool Mirrored
        {
            get { return RightToLeftLayout; }
            set
            {
                RightToLeft = value ? RightToLeft.Yes : RightToLeft.No;
                RightToLeftLayout = value;
            }
        }

        /// <summary>The rows' comparer. Rows it finds equal keep their order, as in the vendor's
        /// list view (the runtime's own sort does not keep it).</summary>
        public new IComparer ListViewItemSorter
        {
            get { KeepOrder keep = base.ListViewItemSorter as KeepOrder; return keep == null ? base.ListViewItemSorter : keep.Sorter; }
            set { base.ListViewItemSorter = value == null ? null : new KeepOrder(value, Items); }
        }

        public new void Sort()
        {
            KeepOrder keep = base.ListViewItemSorter as KeepOrder;
            if (keep != null)
                keep.Number(Items);
            base.Sort();
        }

        /// <summary>Breaks the comparer's ties by the rows' order before the sort; a row added
        /// since (the list sorts on each add) comes after them.</summary>
        private class KeepOrder : IComparer
        {
            private readonly Dictionary<ListViewItem, int> _rank = new Dictionary<ListViewItem, int>();
            private int _next;

            public KeepOrder(IComparer sorter, ListViewItemCollection items)
            {
                Sorter = sorter;
                Number(items);
            }

            public IComparer Sorter { get; private set; }

            public void Number(ListViewItemCollection items)
            {
                _rank.Clear();
                foreach (ListViewItem item in items)
                    _rank[item] = _next++;
            }

            public int Compare(object x, object y)
            {
                int result = Sorter.Compare(x, y);
                return result != 0 ? result : Rank((ListViewItem)x).CompareTo(Rank((ListViewItem)y));
            }

            private int Rank(ListViewItem item)
            {
                int rank;
                if (!_rank.TryGetValue(item, out rank))
                    _rank[item] = rank = _next++;
                return rank;
            }
        }
    }

    /// <summary>Prints a list view page by page: the title, the column headers and the rows from
    /// rowCount on, from currentPrinterLineLocation down to the page's bottom margin.</summary>
    public class ListViewPrinter
    {
        private readonly ListView _list;
        private readonly string _title;
        private readonly PrintPageEventArgs _page;

        /// <summary>One line per cell, trimmed to the column; not clipped, as Mono's printer
        /// graphics drops text whose layout box it measures too small.</summary>
        private static readonly StringFormat CellFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip) { Trimming = StringTrimming.EllipsisCharacter };

        /// <summary>The next row to print.</summary>
        public int rowCount;

        /// <summary>Where the next line goes, from the page's top.</summary>
        public int currentPrinterLineLocation;

        /// <summary>How many columns, from the first, are printed.</summary>
        public int printColumnCount;

        public ListViewPrinter(ListView list, PrintDocument document, int rowCount, string title, PrintPageEventArgs e, int currentPrinterLineLocation)
        {
            _list = list;
            _title = title;
            _page = e;
            this.rowCount = rowCount;
            this.currentPrinterLineLocation = currentPrinterLineLocation;
            printColumnCount = list.Columns.Count;
        }

        /// <summary>Draws what fits on this page. True when the last row is drawn; otherwise the
        /// page asks for another (HasMorePages) and rowCount is the row it starts with.</summary>
        public bool DrawListView()
        {
            Graphics g = _page.Graphics;
            Rectangle bounds = _page.MarginBounds;
            int columns = Math.Min(printColumnCount, _list.Columns.Count);
            using (var font = new Font(FontFamily.GenericSansSerif, 9))
            using (var bold = new Font(font, FontStyle.Bold))
            {
                int lineHeight = (int)font.GetHeight(g) + 4;
                int y = Math.Max(currentPrinterLineLocation, bounds.Top);
                if (!string.IsNullOrEmpty(_title))
                {
                    g.DrawString(_title, bold, Brushes.Black, bounds.Left, y);
                    y += lineHeight * 2;
                }
                int total = 0;
                for (int c = 0; c < columns; c++)
                    total += Math.Max(1, _list.Columns[c].Width);
                float[] lefts = new float[columns];
                float x = bounds.Left;
                for (int c = 0; c < columns; c++)
                {
                    lefts[c] = x;
                    x += bounds.Width * Math.Max(1, _list.Columns[c].Width) / (float)total;
                }
                for (int c = 0; c < columns; c++)
                    g.DrawString(_list.Columns[c].Text, bold, Brushes.Black, lefts[c], y);
                y += lineHeight;
                g.DrawLine(Pens.Black, bounds.Left, y - 2, bounds.Right, y - 2);
                while (rowCount < _list.Items.Count && y + lineHeight <= bounds.Bottom)
                {
                    ListViewItem item = _list.Items[rowCount];
                    for (int c = 0; c < columns && c < item.SubItems.Count; c++)
                        g.DrawString(item.SubItems[c].Text, font, Brushes.Black, new RectangleF(lefts[c], y, (c + 1 < columns ? lefts[c + 1] : bounds.Right) - lefts[c], lineHeight), CellFormat);
                    y += lineHeight;
                    rowCount++;
                }
                currentPrinterLineLocation = y;
            }
            bool done = rowCount >= _list.Items.Count;
            _page.HasMorePages = !done;
            return done;
        }
    }
}
