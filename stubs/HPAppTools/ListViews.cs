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

        private IComparer _sorter;

        /// <summary>The rows' sorter. Rows it finds equal keep the order they were added in, as
        /// in the vendor's list view (the platform's own sort may swap them).</summary>
        public new IComparer ListViewItemSorter
        {
            get { return _sorter; }
            set
            {
                _sorter = value;
                base.ListViewItemSorter = value == null ? null : new StableSorter(this, value);
            }
        }

        private class StableSorter : IComparer
        {
            private readonly ListView _list;
            private readonly IComparer _sorter;
            private readonly Dictionary<ListViewItem, int> _added = new Dictionary<ListViewItem, int>();

            public StableSorter(ListView list, IComparer sorter)
            {
                _list = list;
                _sorter = sorter;
            }

            public int Compare(object x, object y)
            {
                int result = _sorter.Compare(x, y);
                return result != 0 ? result : Added((ListViewItem)x).CompareTo(Added((ListViewItem)y));
            }

            /// <summary>A row's rank in the order of adding (a sort follows each add).</summary>
            private int Added(ListViewItem item)
            {
                if (!_added.ContainsKey(item))
                {
                    for (int i = 0; i < _list.Items.Count; i++)
                    {
                        if (!_added.ContainsKey(_list.Items[i]))
                            _added[_list.Items[i]] = _added.Count;
                    }
                }
                return _added[item];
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

        /// <summary>The page's margins in drawing units. Mono's printer graphics draws its units as
        /// points (1/72 in), not the hundredths of an inch the page sizes come in, so rows past a
        /// page's real bottom would be lost.</summary>
        private static Rectangle Printable(Rectangle margins)
        {
            if (Type.GetType("Mono.Runtime") == null)
                return margins;
            return Rectangle.Round(new RectangleF(margins.X * 0.72f, margins.Y * 0.72f, margins.Width * 0.72f, margins.Height * 0.72f));
        }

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
            Rectangle bounds = Printable(_page.MarginBounds);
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
