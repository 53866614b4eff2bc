/*
 * Exercises Waiting, which reads a named object from the device or writes changed list rows to it,
 * and SelectImportPhoneBook, which picks an import source and file. Slot builds stored speed-dial
 * entries, and Row builds list rows whose Tag carries the dirty flag and group members. Each test
 * shows a dialog, then reads LastError and DynamicObject or compares what the device stored.
 * Failures come back as string codes: "404" for an unknown object and "904" for a failed read or
 * save, a timeout included. The late-answer test makes a named pipe with libc's mkfifo, so it
 * needs a Unix-like host.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Com.HP.HPXML.PLSXML;
using Xunit;

namespace ZenvaRex.Tests
{
    /// <summary>The wait dialog and the import-source dialog, used as a caller would.</summary>
    public class WaitingTests
    {
        private static SpeedDialEntryType Slot(int id, string name, string fax, string members = null)
        {
            // The id is cast to sbyte to fit EntryID; the ids used here are small.
            return new SpeedDialEntryType { EntryID = (sbyte)id, Name = name, FaxNumber = fax, GroupEntries = members };
        }

        private static ListViewItem Row(string id, string name, string fax, bool dirty, int[] members = null)
        {
            // The Tag pairs the dirty flag with a GroupInfo whose first argument is whether
            // members were given.
            return new ListViewItem(new[] { id, name, fax }) { Tag = new TagEntryInfo(dirty, new GroupInfo(members != null, members)) };
        }

        /// <summary>
        /// mkfifo returns 0 when it made the pipe.
        /// </summary>
        [DllImport("libc")]
        private static extern int mkfifo(string path, uint mode);

        private static void Click(Control control)
        {
            // PictureBox has no PerformClick, so the protected OnClick is called by reflection to
            // raise Click.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void ReadsTheNamedObjectFromTheDevice()
        {
            using (var host = new TestHost())
            {
                host.Device.Save(new FaxPhoneBook { SpeedDials = new[] { Slot(1, "Ann", "555 0101") } });
                // The read runs while the dialog is shown, and ShowDialog returns once it is done;
                // the last argument is the shown text, and null is accepted.
                using (var wait = new Waiting(host.Device, "FaxPhoneBook", null))
                {
                    wait.ShowDialog();
                    Assert.Null(wait.LastError);
                    Assert.Equal("Ann", ((FaxPhoneBook)wait.DynamicObject).SpeedDials[0].Name);
                }
                using (var wait = new Waiting(host.Device, "NoSuchObject", "Reading..."))
                {
                    wait.ShowDialog();
                    // An unknown object name gives "404" and leaves DynamicObject null.
                    Assert.Equal("404", wait.LastError);
                    Assert.Null(wait.DynamicObject);
                }
            }
        }

        [Fact]
        public void SendsTheChangedRowsToTheDevice()
        {
            using (var host = new TestHost())
            {
                // The device holds slots 1, 2 and 4. Dirty row 1 replaces "Old" with Ann. Row 2 is
                // clean, so its edit is not sent and Bob keeps 555 0202. Dirty row 3 adds the
                // group with members 1,2,4, and its "{ Group }" text is not stored as a fax. Slot
                // 4 has no row and is kept, so the result is ordered by id.
                host.Device.Save(new FaxPhoneBook { SpeedDials = new[] { Slot(1, "Old", "1"), Slot(2, "Bob", "555 0202"), Slot(4, "Dee", "555 0404") } });
                var list = new ListView();
                list.Items.AddRange(new[] {
                    Row("1", "Ann", "555 0101", true), Row("2", "Bob changed here only", "9", false),
                    Row("3", "Sales", "{ Group }", true, new[] { 1, 2, 4 }) });
                using (var wait = new Waiting(host.Device, list))
                {
                    wait.ShowDialog();
                    Assert.Null(wait.LastError);
                }
                var stored = host.Stored<FaxPhoneBook>().SpeedDials;
                // The trailing space comes from an empty GroupEntries; the group's fax field is
                // empty, which gives the double space.
                Assert.Equal(new[] { "1 Ann 555 0101 ", "2 Bob 555 0202 ", "3 Sales  1,2,4", "4 Dee 555 0404 " },
                    stored.Select(s => s.EntryID + " " + s.Name + " " + s.FaxNumber + " " + s.GroupEntries));
                // A successful send clears every row's dirty flag.
                Assert.All(list.Items.Cast<ListViewItem>(), item => Assert.False(((TagEntryInfo)item.Tag).EntryDirty));
            }
        }

        [Fact]
        public void AFailedSaveOrReadIsReportedAndTheRowsStayToSend()
        {
            using (var host = new TestHost())
            {
                var list = new ListView();
                list.Items.Add(Row("1", "Ann", "555 0101", true));
                // With the device disconnected the save fails with "904".
                host.Device.SetSetting("Connected", "false");
                using (var wait = new Waiting(host.Device, list))
                {
                    wait.ShowDialog();
                    Assert.Equal("904", wait.LastError);
                }
                // The row stays dirty, so a later send will try it again.
                Assert.True(((TagEntryInfo)list.Items[0].Tag).EntryDirty);
                host.Device.SetSetting("Connected", "true");
                // Unreadable stored XML makes both a send and a plain read fail with "904", and
                // the row still stays dirty.
                File.WriteAllText(Path.Combine(host.StateFolder, "FaxPhoneBook.xml"), "not a phone book");
                using (var wait = new Waiting(host.Device, list))
                {
                    wait.ShowDialog();
                    Assert.Equal("904", wait.LastError);
                }
                using (var wait = new Waiting(host.Device, "FaxPhoneBook", null))
                {
                    wait.ShowDialog();
                    Assert.Equal("904", wait.LastError);
                }
                Assert.True(((TagEntryInfo)list.Items[0].Tag).EntryDirty);
            }
        }

        [Fact]
        public void ADeviceThatAnswersAfterTheTimeoutLeavesTheClosedDialogAlone()
        {
            // The short PhoneBookTimeout makes the dialog give up on the blocked read and close
            // with "904" while the read is still pending.
            using (var host = new TestHost("PhoneBookTimeout=300"))
            using (var wait = new Waiting(host.Device, "FaxPhoneBook", null))
            {
                // A pipe in place of the stored phone book: the read waits until it is written.
                string pipe = Path.Combine(host.StateFolder, "FaxPhoneBook.xml");
                File.Delete(pipe);
                // The mode is parsed as octal 600, read and write for the owner.
                Assert.Equal(0, mkfifo(pipe, Convert.ToUInt32("600", 8)));
                wait.ShowDialog();
                Assert.Equal("904", wait.LastError);
                // The write waits until the late read opens the pipe (no child process: under Mono a
                // wait for one can hang for good).
                var write = new Thread(() => File.WriteAllText(pipe, "<FaxPhoneBook/>")) { IsBackground = true };
                write.Start();
                Assert.True(write.Join(10000), "the read never opened the pipe");
                // The pause gives the late read time to finish and try to deliver its result
                // before the dialog's state is checked.
                Thread.Sleep(1000);
                // The late answer stays out of the closed dialog (the program also died on its call into the form).
                Assert.Null(wait.DynamicObject);
                Assert.Equal("904", wait.LastError);
            }
        }

        [Fact]
        public void ShowsTheMessageUntilThePictureIsClicked()
        {
            using (var host = new TestHost())
            using (var wait = new Waiting(host.Device, "Please wait"))
            {
                string message = null;
                TestHost.Modal(() => wait.ShowDialog(), form =>
                {
                    message = TestHost.Get<Label>(form, "lblMessage").Text;
                    // Clicking the pctrWait picture closes the dialog, so it is no longer visible
                    // afterwards.
                    Click(TestHost.Get<PictureBox>(form, "pctrWait"));
                });
                Assert.Equal("Please wait", message);
                Assert.False(wait.Visible);
            }
        }

        [Fact]
        public void SelectImportOpensWithItsLayoutAndBackReturnsRetry()
        {
            using (var host = new TestHost())
            using (var select = new SelectImportPhoneBook(host.Device))
            {
                DialogResult result = DialogResult.None;
                TestHost.Modal(() => result = select.ShowDialog(), form =>
                {
                    // Each control must be visible, have a nonzero size and lie wholly inside the
                    // client area, comparing its screen rectangle mapped into form coordinates.
                    foreach (string name in new[] { "rdoOutlook", "rdoOutlookExpress", "rdoLotusNotes", "tbxBrowse", "btnBrowse", "btnHelp", "btnBack", "btnOk" })
                    {
                        Control control = TestHost.Get<Control>(form, name);
                        Assert.True(control.Visible && control.Width > 0 && control.Height > 0, name);
                        Assert.True(form.ClientRectangle.Contains(form.RectangleToClient(control.RectangleToScreen(control.ClientRectangle))), name);
                    }
                    // Here the exported phone book option is hidden, Outlook is the default and OK
                    // stays disabled until a path is given.
                    Assert.False(TestHost.Get<Control>(form, "rdoExportedPB").Visible);
                    Assert.True(TestHost.Get<RadioButton>(form, "rdoOutlook").Checked);
                    Assert.False(TestHost.Get<Button>(form, "btnOk").Enabled);
                    TestHost.Get<Button>(form, "btnBack").PerformClick();
                });
                Assert.Equal(DialogResult.Retry, result);
            }
        }

        [Fact]
        public void SelectImportBrowseFillsThePath()
        {
            // GetTempFileName makes a real empty file, so the open dialog can accept it; it is
            // deleted after the host is disposed.
            string file = Path.GetTempFileName();
            using (var host = new TestHost())
            using (var select = new SelectImportPhoneBook(host.Device))
            {
                select.Show();
                TestHost.Modal(() => TestHost.Get<Button>(select, "btnBrowse").PerformClick(), dialog =>
                {
                    // The exact-type test skips ComboBox subclasses; the empty plain one takes the
                    // typed file name before Open is pressed.
                    dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = file;
                    dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                });
                Assert.Equal(file, select.File);
                // A path returned by Browse enables OK.
                Assert.True(TestHost.Get<Button>(select, "btnOk").Enabled);
            }
            File.Delete(file);
        }

        [Theory]
        [InlineData("rdoOutlook", typeof(ImportOutlookPhoneBook))]
        [InlineData("rdoOutlookExpress", typeof(ImportOutlookExpressPhoneBook))]
        [InlineData("rdoLotusNotes", typeof(ImportLotusNotesPhoneBook))]
        public void SelectImportGivesTheChosenImporter(string choice, Type importer)
        {
            using (var host = new TestHost())
            using (var select = new SelectImportPhoneBook(host.Device))
            {
                TestHost.Modal(() => select.ShowDialog(), form =>
                {
                    TestHost.Get<RadioButton>(form, choice).Checked = true;
                    // Typing into tbxBrowse is enough to enable OK, and File returns the path as
                    // typed.
                    TestHost.Get<TextBox>(form, "tbxBrowse").Text = "/tmp/contacts.csv";
                    TestHost.Get<Button>(form, "btnOk").PerformClick();
                });
                Assert.Equal(DialogResult.OK, select.DialogResult);
                Assert.IsType(importer, select.PhoneBook);
                Assert.Equal("/tmp/contacts.csv", select.File);
            }
        }

        [Fact]
        public void SelectImportHelpAsksForItsTopic()
        {
            // Help writes its request to Trace, so a listener on a StringWriter captures it;
            // finally removes the listener so later tests don't write into it.
            var log = new StringWriter();
            var listener = new TextWriterTraceListener(log);
            Trace.Listeners.Add(listener);
            try
            {
                using (var host = new TestHost())
                using (var select = new SelectImportPhoneBook(host.Device))
                {
                    select.Show();
                    TestHost.Get<Button>(select, "btnHelp").PerformClick();
                }
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            // The log line names the topic and its number.
            Assert.Contains("Help topic ImportFaxPhoneBook: 1005", log.ToString());
        }
    }
}
