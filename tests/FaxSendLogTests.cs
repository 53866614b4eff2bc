/*
 * Drives the fax send log page against a TestHost device whose default log holds four sent faxes.
 * WriteLog replaces the device log with records parsed from pipe-separated entries, and Jobs reads
 * the job numbers in the order of the page's data view. Header and cell clicks are simulated by
 * invoking the grid's protected mouse handlers. The sort order is persisted per port and read back
 * through PersistenceManager. Tests cover ordering, logs without sends, parsing of time stamps and
 * results, device errors, sort persistence, the job number column, refresh, printing and help.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Com.HP.App.AppConstants;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPTools;
using Com.HP.HPXML.PLSXML;
using Xunit;
using static ZenvaRex.Tests.TestHost;

namespace ZenvaRex.Tests
{
    public class FaxSendLogTests
    {
        /// <summary>
        /// Shared handler that closes a single modal form with OK.
        /// </summary>
        private static readonly Action<Form> OK = Press(DialogResult.OK);

        /// <summary>A log entry "Direction|JobID|TimeStamp|Number|Pages|Result".</summary>
        private static FaxLogRecord Record(string entry)
        {
            // An entry with fewer than six fields throws on indexing, and a Pages field that is
            // not an integer throws on parsing. Fields after the sixth are ignored.
            string[] fields = entry.Split('|');
            return new FaxLogRecord { Direction = fields[0], JobID = fields[1], TimeStamp = fields[2], RemoteNumber = fields[3], Pages = int.Parse(fields[4]), Result = fields[5] };
        }

        private static void WriteLog(TestHost host, params string[] entries)
        {
            // A new FaxLog is built each time, so saving it replaces whatever log the device held.
            // Passing no entries saves an empty log.
            var log = new FaxLog();
            log.Entries.AddRange(entries.Select(Record));
            host.Device.Save(log);
        }

        private static FaxSendLogControl Open(TestHost host)
        {
            return host.Main.ShowPage<FaxSendLogControl>();
        }

        /// <summary>The job numbers of the rows, in the order shown.</summary>
        private static string[] Jobs(FaxSendLogControl page)
        {
            // The order follows the view's current sort, not the table's row order. JobNumber is
            // held as an integer (see the row checked in the first test), hence ToString.
            return Get<DataView>(page, "_faxLogView").Cast<DataRowView>().Select(r => r["JobNumber"].ToString()).ToArray();
        }

        private static string StoredSort(TestHost host)
        {
            return ((PersistedString)PersistenceManager.GetObject(host.Device.PortName, IFaxConstants.FaxLogSendSortOrder)).StringValue;
        }

        /// <summary>A click on the column's header, at its left edge (the grid takes the focus first,
        /// as a user's click gives it).</summary>
        private static void ClickHeader(FaxSendLogControl page, int column)
        {
            var grid = Get<DataGrid>(page, "dataFaxSendLog");
            // Scans x from 0 across the grid width at height 5, inside the header row, and takes
            // the first pixel whose hit test reports the column. First throws if no pixel at that
            // height hits the column.
            int x = Enumerable.Range(0, grid.Width).First(at => grid.HitTest(at, 5).Column == column);
            Click(grid, new Point(x, 5));
        }

        private static void Click(DataGrid grid, Point at)
        {
            var click = new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0);
            // The grid takes the focus before the protected OnMouseDown and OnMouseUp are invoked
            // through Call. Down and up share one set of event args.
            grid.Select();
            Call(grid, "OnMouseDown", click);
            Call(grid, "OnMouseUp", click);
        }

        [Fact]
        public void ShowsTheSentFaxesNewestFirst()
        {
            using (var host = new TestHost())
            {
                FaxSendLogControl page = Open(host);
                Assert.Null(page.RetrieveError());
                // Only the default log's four sends are listed, with the newest first. Row 2 of
                // the view is job 103, whose first five items are time, job number as an integer,
                // remote number, page count and result text.
                Assert.Equal(new[] { "106", "104", "103", "101" }, Jobs(page));
                DataRow row = Get<DataView>(page, "_faxLogView")[2].Row;
                Assert.Equal(new object[] { new DateTime(2026, 1, 6, 14, 3, 5), 103, "555-0175", 12, "Busy" }, row.ItemArray.Take(5).ToArray());
                Assert.False(Get<Label>(page, "lblNoFaxLogEntries").Visible);
            }
        }

        [Theory]
        [InlineData("")]
        [InlineData("Receive|7|20260105111547|555-0199|1|res_fax_result_ok")]
        public void LogWithoutSentFaxesShowsItsMessage(string entry)
        {
            using (var host = new TestHost())
            {
                // The empty string splits into no entries and so gives an empty log; the other
                // case gives a log holding only a received fax. Both show no rows and the label.
                WriteLog(host, entry.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
                FaxSendLogControl page = Open(host);
                Assert.Empty(Jobs(page));
                Assert.True(Get<Label>(page, "lblNoFaxLogEntries").Visible);
                Assert.Equal("The fax log holds no sent faxes.", Get<Label>(page, "lblNoFaxLogEntries").Text);
            }
        }

        [Fact]
        public void LogWithoutSentFaxesTakesClicksAndShowsSentFaxesAfterRefresh()
        {
            using (var host = new TestHost())
            {
                WriteLog(host, "Receive|7|20260105111547|555-0199|1|res_fax_result_ok");
                FaxSendLogControl page = Open(host);
                var grid = Get<DataGrid>(page, "dataFaxSendLog");
                // A header click on an empty grid must not throw, and it still stores the
                // ascending time sort.
                ClickHeader(page, 0);
                Assert.Equal("DateTime ASC", StoredSort(host));
                WriteLog(host, "Receive|7|20260105111547|555-0199|1|res_fax_result_ok", "Send|8|20260105120000|555-0108|2|res_fax_result_ok", "Send|9|20260105130000|555-0109|1|res_fax_result_ok");
                Get<ToolStripItem>(host.Main, "_refresh").PerformClick();
                Assert.False(Get<Label>(page, "lblNoFaxLogEntries").Visible);
                Assert.Equal(new[] { "8", "9" }, Jobs(page));
                // Cell (row 1, column 2) is clicked 5 pixels inside its bounds, which makes row 1
                // current. The next header click on column 0 turns the stored ascending sort into
                // descending, so job 9 comes before job 8.
                Rectangle second = grid.GetCellBounds(1, 2);
                Click(grid, new Point(second.X + 5, second.Y + 5));
                Assert.Equal(1, grid.CurrentRowIndex);
                ClickHeader(page, 0);
                Assert.Equal(new[] { "9", "8" }, Jobs(page));
            }
        }

        [Fact]
        public void DeviceTimeStampsAndResultCodesAreShownAsTheDeviceGivesThem()
        {
            using (var host = new TestHost())
            {
                // The first stamp carries three digits past the seconds, which are dropped. The
                // all-zero stamp is shown as DateTime.Today, a known result code is shown as its
                // text, and an empty code stays empty.
                WriteLog(host, "Send|1|20260301101500123|555-0001|1|res_fax_result_no_answer", "Send|2|00000000000000|555-0002|2|");
                // Rows are ordered by JobNumber here so the indexes do not depend on the view's
                // sort.
                DataRow[] rows = Get<DataView>(Open(host), "_faxLogView").Cast<DataRowView>().Select(r => r.Row).OrderBy(r => r["JobNumber"]).ToArray();
                Assert.Equal(new DateTime(2026, 3, 1, 10, 15, 0), rows[0]["DateTime"]);
                Assert.Equal("No answer", rows[0]["Result"]);
                Assert.Equal(DateTime.Today, rows[1]["DateTime"]);
                Assert.Equal("", rows[1]["Result"]);
            }
        }

        [Fact]
        public void FaxOffReports700OnOpenAndRefresh()
        {
            using (var host = new TestHost())
            {
                // With fax off, opening shows one message and leaves the table empty, and
                // RetrieveError reports "700". A later refresh shows the same message again.
                host.Device.SetSetting("FaxEnabled", "false");
                FaxSendLogControl page = null;
                Assert.Equal(new[] { "Fax is not configured on the device." }, Modal(() => page = Open(host), OK));
                Assert.Equal("700", page.RetrieveError());
                Assert.Equal(0, Get<DataTable>(page, "faxSendLogTable").Rows.Count);
                Assert.Equal(new[] { "Fax is not configured on the device." }, Modal(() => page.RefreshSettings(), OK));
            }
        }

        [Fact]
        public void DisconnectedDeviceReports904AndKeepsTheRowsShown()
        {
            using (var host = new TestHost())
            {
                // Disconnected when opening: the table stays empty and "904" is reported.
                // Disconnected only at refresh: the four rows already loaded stay shown.
                host.Device.SetSetting("Connected", "false");
                FaxSendLogControl page = null;
                Assert.Equal(new[] { "The device is not connected." }, Modal(() => page = Open(host), OK));
                Assert.Equal("904", page.RetrieveError());
                Assert.Equal(0, Get<DataTable>(page, "faxSendLogTable").Rows.Count);
            }
            using (var host = new TestHost())
            {
                FaxSendLogControl page = Open(host);
                host.Device.SetSetting("Connected", "false");
                Assert.Equal(new[] { "The device is not connected." }, Modal(() => page.RefreshSettings(), OK));
                Assert.Equal(4, Jobs(page).Length);
            }
        }

        [Fact]
        public void SortByColumnIsKeptForTheDeviceWhenReopened()
        {
            using (var host = new TestHost())
            {
                FaxSendLogControl page = Open(host);
                // Opening stores the default descending time sort. Column 2 clicked once sorts
                // ascending and twice descending, and column 3 then sorts ascending as "Pages
                // ASC". A new main form on the same state folder reuses that sort, while a host on
                // port USB002 starts from the default.
                Assert.Equal("DateTime DESC", StoredSort(host));
                ClickHeader(page, 2);
                Assert.Equal(new[] { "104", "106", "101", "103" }, Jobs(page));
                ClickHeader(page, 2);
                Assert.Equal(new[] { "103", "101", "106", "104" }, Jobs(page));
                ClickHeader(page, 3);
                Assert.Equal(new[] { "104", "101", "106", "103" }, Jobs(page));
                Assert.Equal("Pages ASC", StoredSort(host));
                using (var again = new MainForm(host.StateFolder))
                {
                    FaxSendLogControl reopened = again.ShowPage<FaxSendLogControl>();
                    Assert.Equal(new[] { "104", "101", "106", "103" }, Jobs(reopened));
                }
            }
            using (var other = new TestHost("PortName=USB002"))
            {
                Open(other);
                Assert.Equal("DateTime DESC", StoredSort(other));
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void JobNumberColumnShownOnlyWhenTheDeviceSaysSo(bool display)
        {
            // The DisplayJobNumber host setting decides whether jobNumberStyle has a non-zero
            // width. After a print, the table style must hold that column only when it is shown.
            using (var host = new TestHost("DisplayJobNumber=" + display))
            {
                FaxSendLogControl page = Open(host);
                var jobColumn = Get<DataGridColumnStyle>(page, "jobNumberStyle");
                Assert.Equal(display, jobColumn.Width > 0);
                Modal(() => page.PrintPage(), OK);
                Assert.Equal(display, Get<DataGridTableStyle>(page, "dataGridTableStyleSendLog").GridColumnStyles.Contains(jobColumn));
            }
        }

        [Fact]
        public void RefreshReadsTheLogAgain()
        {
            using (var host = new TestHost())
            {
                FaxSendLogControl page = Open(host);
                // Saving the log alone leaves the page at four rows until RefreshSettings. After
                // the refresh, send 110 comes first and the received fax 111 is left out.
                FaxLog log = host.Stored<FaxLog>();
                log.Entries.Add(Record("Send|110|20260108120000|555-0150|1|res_fax_result_ok"));
                log.Entries.Add(Record("Receive|111|20260108130000|555-0151|1|res_fax_result_ok"));
                host.Device.Save(log);
                Assert.Equal(4, Jobs(page).Length);
                page.RefreshSettings();
                Assert.Equal(new[] { "110", "106", "104", "103", "101" }, Jobs(page));
            }
        }

        [Fact]
        public void PrintsTheLogPageByPage()
        {
            using (var host = new TestHost())
            {
                // Writes 80 sends whose seconds are i % 60. Cancel prints nothing; OK prints more
                // than one page, the printer has counted all 80 rows, and its PageNumber equals
                // the number of pages raised.
                WriteLog(host, Enumerable.Range(1, 80).Select(i => "Send|" + i + "|202602010900" + (i % 60).ToString("00") + "|555-01" + i + "|1|res_fax_result_ok").ToArray());
                FaxSendLogControl page = Open(host);
                int pages = 0;
                Get<PrintDocument>(page, "printDocument").PrintPage += (s, e) => pages++;
                Modal(() => page.PrintPage(), Press(DialogResult.Cancel));
                Assert.Equal(0, pages);
                Modal(() => page.PrintPage(), OK);
                Assert.True(pages > 1);
                Assert.Equal(80, Get<DataGridPrinter>(page, "_dataGridPrinter").RowCount);
                Assert.Equal(pages, Get<DataGridPrinter>(page, "_dataGridPrinter").PageNumber);
            }
        }

        [Fact]
        public void HelpAsksForTheSendLogTopic()
        {
            using (var host = new TestHost())
            {
                FaxSendLogControl page = Open(host);
                // Clearing SupportsHelp in the view processor's ValueList turns the page's
                // property off, so the property reads that list on each access.
                Assert.True(page.SupportsHelp);
                Assert.Contains("Help topic FaxSend: 1006", TestHost.Traced(() => page.DisplayHelp()));
                ((ViewProcessor)host.Device["ViewProcessor"]).ValueList["SupportsHelp"] = false;
                Assert.False(page.SupportsHelp);
            }
        }
    }
}
