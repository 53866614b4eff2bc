// Stand-ins for the vendor's data grid controls and the data grid printer.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Com.HP.App.HPAppTools
{
    /// <summary>The vendor's data grid: a DataGrid that lays itself out again when a column style
    /// is added or removed, so it paints only the columns it has, and paints its rows again when
    /// its list is reordered.</summary>
    public class FXDataGrid : DataGrid
    {
        public FXDataGrid()
        {
            TableStyles.CollectionChanged += (s, e) =>
            {
                foreach (DataGridTableStyle style in TableStyles)
                {
                    style.GridColumnStyles.CollectionChanged -= ColumnsChanged;
                    style.GridColumnStyles.CollectionChanged += ColumnsChanged;
                }
            };
        }

        private void ColumnsChanged(object sender, CollectionChangeEventArgs e)
        {
            PerformLayout();
        }

        /// <summary>The bound list. The grid hears of the list's changes before its currency manager
        /// does, so that a row added to an empty list is laid out before the current row moves onto it.</summary>
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                IBindingList list = value as IBindingList;
                if (list != null)
                {
                    list.ListChanged -= ListChanged;
                    list.ListChanged += ListChanged;
                }
                base.DataSource = value;
            }
        }

        /// <summary>Paints the rows again when the list is reordered (its sort set from outside), and
        /// binds the list again when its first row is added, which lays the rows out (Mono's grid
        /// would otherwise move onto that row before it has laid it out).</summary>
        private void ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset)
                Invalidate();
            else if (e.ListChangedType == ListChangedType.ItemAdded && sender == base.DataSource && ListManager.Count == 1)
            {
                base.DataSource = null;
                base.DataSource = sender;
            }
        }

        /// <summary>Taking the focus edits the current cell: not when there is no row.</summary>
        protected override void OnEnter(EventArgs e)
        {
            if (ListManager == null || ListManager.Count > 0)
                base.OnEnter(e);
        }
    }

    /// <summary>A text column whose cells show no edit box (no highlighted cell) when clicked.</summary>
    public class DataGridNoHighlightCellColumn : DataGridTextBoxColumn
    {
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
        {
        }
    }

    /// <summary>Prints a data grid's table page by page: the column headers of the table style (bold,
    /// underlined) and the rows of the table's default view (in its sort order), from RowCount on,
    /// from one line below the page's top margin (under the page's own header) to its bottom
    /// margin, with the page number below.</summary>
    public class DataGridPrinter
    {
        private readonly PrintDocument _document;
        private readonly DataGridTableStyle _style;
        private readonly DataTable _table;
        private readonly Font _font;

        /// <summary>One line per cell, trimmed to the column; not clipped, as Mono's printer
        /// graphics drops text whose layout box it measures too small.</summary>
        private static readonly StringFormat CellFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip) { Trimming = StringTrimming.EllipsisCharacter };

        /// <summary>The page being printed, from 1.</summary>
        public int PageNumber;

        /// <summary>The next row to print.</summary>
        public int RowCount;

        public DataGridPrinter(DataGrid grid, PrintDocument document, DataGridTableStyle style, DataTable table, Font font)
        {
            _document = document;
            _style = style;
            _table = table;
            _font = font ?? grid.Font;
        }

        /// <summary>The page's margins in drawing units: Mono's printer graphics draws in points
        /// (1/72 in), not the hundredths of an inch the page sizes come in.</summary>
        private Rectangle Printable()
        {
            PageSettings page = _document.DefaultPageSettings;
            int width = page.Landscape ? page.PaperSize.Height : page.PaperSize.Width;
            int height = page.Landscape ? page.PaperSize.Width : page.PaperSize.Height;
            Rectangle margins = new Rectangle(page.Margins.Left, page.Margins.Top,
                width - page.Margins.Left - page.Margins.Right, height - page.Margins.Top - page.Margins.Bottom);
            if (Type.GetType("Mono.Runtime") == null)
                return margins;
            return Rectangle.Round(new RectangleF(margins.X * 0.72f, margins.Y * 0.72f, margins.Width * 0.72f, margins.Height * 0.72f));
        }

        /// <summary>Draws what fits on this page; true when rows are left for another page.</summary>
        public bool DrawDataGrid(Graphics g)
        {
            Rectangle bounds = Printable();
            GridColumnStylesCollection columns = _style.GridColumnStyles;
            DataView rows = _table.DefaultView;
            using (var bold = new Font(_font, FontStyle.Bold | FontStyle.Underline))
            {
                // Each column is as wide as its widest text; the room left is shared out evenly.
                float[] widths = new float[columns.Count];
                float spare = bounds.Width;
                for (int c = 0; c < columns.Count; c++)
                {
                    widths[c] = g.MeasureString(columns[c].HeaderText, bold).Width;
                    foreach (DataRowView row in rows)
                        widths[c] = Math.Max(widths[c], g.MeasureString(CellText(columns[c], row.Row), _font).Width);
                    spare -= widths[c];
                }
                float[] lefts = new float[columns.Count + 1];
                lefts[0] = bounds.Left;
                for (int c = 0; c < columns.Count; c++)
                    lefts[c + 1] = lefts[c] + widths[c] + spare / columns.Count;
                int lineHeight = (int)_font.GetHeight(g) + 6;
                float y = bounds.Top + lineHeight;
                for (int c = 0; c < columns.Count; c++)
                    g.DrawString(columns[c].HeaderText, bold, Brushes.Black, new RectangleF(lefts[c], y, lefts[c + 1] - lefts[c], lineHeight), CellFormat);
                y += lineHeight;
                while (RowCount < rows.Count && y + 2 * lineHeight <= bounds.Bottom)
                {
                    for (int c = 0; c < columns.Count; c++)
                        g.DrawString(CellText(columns[c], rows[RowCount].Row), _font, Brushes.Black, new RectangleF(lefts[c], y, lefts[c + 1] - lefts[c], lineHeight), CellFormat);
                    y += lineHeight;
                    RowCount++;
                }
                g.DrawString(PageNumber.ToString(), _font, Brushes.Black, bounds.Left + bounds.Width / 2, bounds.Bottom - lineHeight);
            }
            return RowCount < rows.Count;
        }

        /// <summary>The cell's value as the column shows it (its Format for formattable values).</summary>
        private static string CellText(DataGridColumnStyle column, DataRow row)
        {
            object value = row[column.MappingName];
            DataGridTextBoxColumn textColumn = column as DataGridTextBoxColumn;
            IFormattable formattable = value as IFormattable;
            if (textColumn != null && formattable != null && !string.IsNullOrEmpty(textColumn.Format))
                return formattable.ToString(textColumn.Format, textColumn.FormatInfo);
            return value == DBNull.Value ? column.NullText : value.ToString();
        }
    }
}
