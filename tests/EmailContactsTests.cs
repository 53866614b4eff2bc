/*
 * Drives the e-mail contacts page: the slot list it loads from the device, adding, updating in a
 * dialog, deleting, applying, refreshing, sorting, printing, restoring from a file, help and the
 * leave prompt. Contacts are written as "id|name|address" strings and saved to the device before
 * the page is shown. The page fills its list in the background, so Open and WaitForList pump
 * messages until rows appear. Rows read back as the five sub-items joined with '|'; the expected
 * rows show one row per slot up to MaxContacts, where the fourth part is true when the slot holds
 * a contact and the fifth when it changed since loading. Apply, refresh and device settings are
 * then checked against Stored.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Com.HP.App.HPAppTools;
using Com.HP.HPXML.PLSXML;
using Xunit;

namespace ZenvaRex.Tests
{
    public class EmailContactsTests
    {
        private static T Get<T>(object owner, string field) { return TestHost.Get<T>(owner, field); }

        private static ListView List(EmailContactsControl page) { return Get<ListView>(page, "lstEmailContacts"); }

        private static bool Enabled(EmailContactsControl page, string button) { return Get<Button>(page, button).Enabled; }

        private static void Click(object owner, string button) { Get<IButtonControl>(owner, button).PerformClick(); }

        private static EmailContacts Contacts(uint max, params string[] entries)
        {
            return new EmailContacts { MaxContacts = max, ContactList = entries.Select(e => e.Split('|')).Select(e => new EmailContactsListEntry { EntryID = uint.Parse(e[0]), Name = e[1], EmailAddress = e[2] }).ToArray() };
        }

        /// <summary>
        /// Saving before ShowPage matters, because the page reads the device when it is shown;
        /// without the wait the list would still be empty.
        /// </summary>
        internal static EmailContactsControl Open(TestHost host, uint max, params string[] entries)
        {
            host.Device.Save(Contacts(max, entries));
            var page = host.Main.ShowPage<EmailContactsControl>();
            WaitForList(page);
            return page;
        }

        private static void WaitForList(EmailContactsControl page)
        {
            // Pumps messages every 10 ms until the list has rows or 10 s pass. On timeout it
            // returns quietly, so a load that never finishes shows up as a failed assertion later.
            for (DateTime start = DateTime.Now; List(page).Items.Count == 0 && DateTime.Now - start < TimeSpan.FromSeconds(10); Thread.Sleep(10))
                Application.DoEvents();
        }

        private static string Row(EmailContactsControl page, int index)
        {
            return string.Join("|", List(page).Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
        }

        private static string[] Rows(EmailContactsControl page) { return Enumerable.Range(0, List(page).Items.Count).Select(i => Row(page, i)).ToArray(); }

        private static string Stored(TestHost host)
        {
            return string.Join(",", host.Stored<EmailContacts>().ContactList.Select(e => e.EntryID + "|" + e.Name + "|" + e.EmailAddress));
        }

        private static void Add(EmailContactsControl page, string name, string address)
        {
            Get<TextBox>(page, "txtContactName").Text = name;
            Get<TextBox>(page, "txtEmailAddress").Text = address;
            Click(page, "btnAdd");
        }

        internal static void Select(EmailContactsControl page, int index)
        {
            // Clearing first leaves exactly one row selected, even when an earlier step selected
            // another.
            List(page).SelectedItems.Clear();
            List(page).Items[index].Selected = true;
        }

        /// <summary>Fills the update dialog and presses OK after the answer returns.</summary>
        private static Action<Form> Edit(string name, string address)
        {
            // BeginInvoke defers filling and OK until the dialog's message loop is running.
            return form => form.BeginInvoke((Action)(() =>
            {
                Get<TextBox>(form, "txtName").Text = name;
                Get<TextBox>(form, "txtEmailAddress").Text = address;
                Click(form, "btnOk");
            }));
        }

        [Fact]
        public void LoadsEverySlotBehindPleaseWaitBoxOnlyFromAnsweringDevice()
        {
            using (var host = new TestHost())
            {
                // MaxContacts 4 with entries only in slots 2 and 4, so slots 1 and 3 must appear
                // empty.
                host.Device.Save(Contacts(4, "2|Bob|bob@x.com", "4|Carol|carol@x.com"));
                var page = host.Main.ShowPage<EmailContactsControl>();
                var wait = Get<DfAPleaseWait>(page, "_plsWaitUI");
                // The please-wait box is shown at once and the list starts empty, which shows that
                // loading is asynchronous.
                Assert.True(wait.Visible);
                Assert.Empty(List(page).Items);
                WaitForList(page);
                Assert.True(wait.IsDisposed);
                Assert.Equal(new[] { "1|||false|false", "2|Bob|bob@x.com|true|false", "3|||false|false", "4|Carol|carol@x.com|true|false" }, Rows(page));

                // Refreshing while disconnected keeps the same please-wait box and leaves the list
                // empty.
                host.Device.SetSetting("Connected", "false");
                Get<ToolStripItem>(host.Main, "_refresh").PerformClick();
                Assert.Same(wait, Get<DfAPleaseWait>(page, "_plsWaitUI"));
                Assert.Empty(List(page).Items);
            }
        }

        [Fact]
        public void AddFillsFirstFreeSlotWithTrimmedText()
        {
            using (var host = new TestHost())
            {
                var page = Open(host, 3, "1|Bob|bob@x.com");
                // Slot 1 is taken, so the contact lands in slot 2, with spaces trimmed and marked
                // as changed.
                Add(page, " Zed ", " zed@x.com ");
                Assert.Equal("2|Zed|zed@x.com|true|true", Row(page, 1));
                Assert.True(Enabled(page, "btnApply"));
            }
        }

        /// <summary>
        /// Rows: MaxContacts 1 with Bob already in it, so the list is full; " Bob" matches Bob once
        /// trimmed; an address without "@"; a name holding a character the page refuses, which the
        /// message names.
        /// </summary>
        [Theory]
        [InlineData(1, "Ann", "ann@x.com", "The contact list is full. Delete a contact before adding another.")]
        [InlineData(3, " Bob", "bob2@x.com", "A contact with this name already exists.")]
        [InlineData(3, "Ann", "ann.x.com", "The e-mail address is not valid.")]
        [InlineData(3, "An\u4e00n", "ann@x.com", "The name holds a character the device cannot show.\r\n\r\nCharacter not allowed: \u4e00")]
        public void AddRefuses(int max, string name, string address, string message)
        {
            using (var host = new TestHost())
            {
                var page = Open(host, (uint)max, "1|Bob|bob@x.com");
                Assert.Equal(new[] { message }, TestHost.Modal(() => Add(page, name, address), TestHost.Press(DialogResult.OK)));
                // Still exactly one used slot, so a refused add changes nothing.
                Assert.Equal(1, List(page).Items.Cast<ListViewItem>().Count(i => i.SubItems[3].Text == "true"));
                Assert.False(Enabled(page, "btnApply"));
            }
        }

        [Fact]
        public void UpdateByDoubleClickEnterOrButton()
        {
            using (var host = new TestHost())
            {
                var page = Open(host, 3, "1|Bob|bob@x.com");
                Select(page, 0);
                // TestHost.Call invokes the page's named handler directly. A used slot opens the
                // dialog titled for update.
                var shown = TestHost.Modal(() => TestHost.Call(page, "lstEmailContacts_DoubleClick", List(page), EventArgs.Empty), Edit("Rob", "rob@x.com"));
                Assert.Equal(new[] { "Update E-mail Contact" }, shown);
                Assert.Equal("1|Rob|rob@x.com|true|true", Row(page, 0));
                Assert.True(Enabled(page, "btnApply"));

                Select(page, 1);
                // Enter on the empty slot 2 opens the same dialog titled for adding; the update
                // button then edits the contact just added.
                shown = TestHost.Modal(() => TestHost.Call(page, "lstEmailContacts_KeyPress", List(page), new KeyPressEventArgs('\r')), Edit("Ann", "ann@x.com"));
                Assert.Equal(new[] { "Add E-mail Contact" }, shown);
                TestHost.Modal(() => Click(page, "btnUpdate"), Edit("Ann", "ann@x.org"));
                Assert.Equal("2|Ann|ann@x.org|true|true", Row(page, 1));
            }
        }

        [Theory]
        [InlineData("  ", "x@x.com", "Enter a name for the contact.")]
        [InlineData("Bob", "x@x.com", "A contact with this name already exists.")]
        [InlineData("Ann", "x.x.com", "The e-mail address is not valid.")]
        public void UpdateDialogRefuses(string name, string address, string message)
        {
            using (var host = new TestHost())
            {
                var page = Open(host, 3, "1|Bob|bob@x.com", "2|Carol|carol@x.com");
                Select(page, 1);
                Form dialog = null;
                // The first handler fills the dialog and records it. The refusal box is closed
                // with OK, and the dialog is then cancelled, so the row keeps Carol and Apply
                // stays disabled.
                var shown = TestHost.Modal(() => Click(page, "btnUpdate"), form => Edit(name, address)(dialog = form),
                    box => { box.DialogResult = DialogResult.OK; dialog.BeginInvoke((Action)(() => Click(dialog, "btnCancel"))); });
                Assert.Equal(new[] { "Update E-mail Contact", message }, shown);
                Assert.Equal("2|Carol|carol@x.com|true|false", Row(page, 1));
                Assert.False(Enabled(page, "btnApply"));
            }
        }

        [Fact]
        public void UpdateDialogAnswersCancelAndOpensInAddModePastTheLastRow()
        {
            using (var host = new TestHost())
            {
                var page = Open(host, 2, "1|Bob|bob@x.com");
                DialogResult result = DialogResult.None;
                // The dialog is built directly on the page's list; index 0 is Bob's row and Cancel
                // must come back as the result.
                using (var dialog = new UpdateEmailContact(host.Device, (RTLListView)List(page), 0))
                    TestHost.Modal(() => result = dialog.ShowDialog(), form => form.BeginInvoke((Action)(() => Click(form, "btnCancel"))));
                Assert.Equal(DialogResult.Cancel, result);
                // MaxContacts 2 gives rows 0 and 1, so index 2 lies past the last row and the
                // dialog opens in add mode.
                using (var dialog = new UpdateEmailContact(host.Device, (RTLListView)List(page), 2))
                    Assert.Equal("Add E-mail Contact", dialog.Text);
            }
        }

        [Fact]
        public void DeleteSelectedAndDeleteAllAfterConfirmation()
        {
            using (var host = new TestHost())
            {
                var page = Open(host, 3, "1|Bob|bob@x.com", "2|Carol|carol@x.com");
                Select(page, 0);
                // No keeps the row unchanged; Yes empties slot 1 and marks it changed, and Apply
                // leaves only Carol on the device.
                TestHost.Modal(() => Click(page, "btnDelete"), TestHost.Press(DialogResult.No));
                Assert.Equal("1|Bob|bob@x.com|true|false", Row(page, 0));
                Assert.Equal(new[] { "Delete the selected contact?" }, TestHost.Modal(() => Click(page, "btnDelete"), TestHost.Press(DialogResult.Yes)));
                Assert.Equal("1|||false|true", Row(page, 0));
                Click(page, "btnApply");
                Assert.Equal("2|Carol|carol@x.com", Stored(host));

                Assert.Equal(new[] { "Delete all e-mail contacts?" }, TestHost.Modal(() => Click(page, "btnDeleteAll"), TestHost.Press(DialogResult.Yes)));
                // After Apply the change marks were cleared, and slots 1 and 3 were already empty,
                // so only slot 2, which held Carol, is marked changed by delete-all.
                Assert.Equal(new[] { "1|||false|false", "2|||false|true", "3|||false|false" }, Rows(page));
                Click(page, "btnApply");
                Assert.Equal("", Stored(host));
            }
        }

        [Fact]
        public void ApplyWritesChangedSlotsOnlyAndRefreshShowsThem()
        {
            using (var host = new TestHost())
            {
                var page = Open(host, 4, "2|Bob|bob@x.com", "4|Carol|carol@x.com");
                Add(page, "Zed", "zed@x.com");
                // The device changes behind the page: slot 4 becomes Dora. Since Apply writes only
                // the changed slot 1, Dora survives on the device beside the new Zed.
                host.Device.Save(Contacts(4, "2|Bob|bob@x.com", "4|Dora|dora@x.com"));
                Click(page, "btnApply");
                Assert.Equal("1|Zed|zed@x.com,2|Bob|bob@x.com,4|Dora|dora@x.com", Stored(host));
                Assert.False(Enabled(page, "btnApply"));

                Get<ToolStripItem>(host.Main, "_refresh").PerformClick();
                WaitForList(page);
                Assert.Equal(new[] { "1|Zed|zed@x.com|true|false", "2|Bob|bob@x.com|true|false", "3|||false|false", "4|Dora|dora@x.com|true|false" }, Rows(page));
            }
        }

        [Fact]
        public void ApplyToAbsentDeviceShowsErrorAndKeepsEdits()
        {
            using (var host = new TestHost())
            {
                var page = Open(host, 3, "1|Bob|bob@x.com");
                Add(page, "Zed", "zed@x.com");
                host.Device.SetSetting("Connected", "false");
                // A failed apply reports the disconnect and keeps the edit pending, so that
                // reconnecting and applying again stores it.
                Assert.Equal(new[] { "The device is not connected." }, TestHost.Modal(() => Click(page, "btnApply"), TestHost.Press(DialogResult.OK)));
                Assert.True(Enabled(page, "btnApply"));
                host.Device.SetSetting("Connected", "true");
                Click(page, "btnApply");
                Assert.Equal("1|Bob|bob@x.com,2|Zed|zed@x.com", Stored(host));
            }
        }

        [Fact]
        public void RefreshJustBeforeTheLastLoadsWatchdogEndsStillFillsTheList()
        {
            using (var host = new TestHost())
            {
                DateTime start = DateTime.Now;
                var page = Open(host, 2, "1|Bob|bob@x.com");
                // Pumps until 11.5 s after start, so the refresh lands shortly before the load's
                // watchdog, as the test name has it, runs out; the 2 s pump then gives the
                // refreshed load time to fill the list.
                for (; DateTime.Now - start < TimeSpan.FromSeconds(11.5); Thread.Sleep(10))
                    Application.DoEvents();
                Get<ToolStripItem>(host.Main, "_refresh").PerformClick();
                for (DateTime refreshed = DateTime.Now; DateTime.Now - refreshed < TimeSpan.FromSeconds(2); Thread.Sleep(10))
                    Application.DoEvents();
                Assert.Equal(new[] { "1|Bob|bob@x.com|true|false", "2|||false|false" }, Rows(page));
            }
        }

        [Fact]
        public void SortByColumnBothWays()
        {
            using (var host = new TestHost())
            {
                var page = Open(host, 4, "1|bob|b@x.com", "3|Carol|c@x.com", "4|Ann|a@x.com");
                // Clicks the column header through its handler and returns each row's id and name,
                // joined by commas.
                Func<int, string> sort = column =>
                {
                    TestHost.Call(page, "lstEmailContacts_ColumnClick", List(page), new ColumnClickEventArgs(column));
                    return string.Join(",", List(page).Items.Cast<ListViewItem>().Select(i => i.Text + i.SubItems[1].Text));
                };
                // Trace: the first click on the name column sorts ascending, ignoring case (Ann,
                // bob, Carol). The second click reverses the order. The empty slot 2 stays last
                // both times, and column 0 orders by id.
                Assert.Equal("4Ann,1bob,3Carol,2", sort(1));
                Assert.Equal("3Carol,1bob,4Ann,2", sort(1));
                Assert.Equal("1bob,2,3Carol,4Ann", sort(0));
            }
        }

        [Fact]
        public void PrintsTheListPageByPage()
        {
            using (var host = new TestHost())
            {
                // 120 slots make the list span several pages. A second print must print the same
                // number of pages again, so the paging state does not carry over between runs.
                var page = Open(host, 120, "1|Bob|bob@x.com");
                int pages = 0;
                Get<System.Drawing.Printing.PrintDocument>(page, "printDocument").PrintPage += (s, e) => pages++;
                Action print = () => TestHost.Modal(() => Get<ToolStripItem>(host.Main, "_print").PerformClick(), TestHost.Press(DialogResult.OK));
                print();
                int first = pages;
                print();
                Assert.True(first >= 3, "pages: " + first);
                Assert.Equal(2 * first, pages);
            }
        }

        [Fact]
        public void RestoreWritesThePaddedList()
        {
            using (var host = new TestHost())
            {
                host.Device.Save(Contacts(5, "2|Bob|bob@x.com"));
                string file = Path.Combine(host.StateFolder, "restore.xml");
                // The file holds Eve in slot 3 and an entry with id 9, past MaxContacts 5. After
                // the restore the device holds only Eve: Bob's slot 2 is cleared and id 9 is not
                // stored.
                File.WriteAllText(file, "<EmailContacts><MaxContacts>5</MaxContacts><Contact><EntryID>3</EntryID><Name>Eve</Name><EmailAddress>eve@x.com</EmailAddress></Contact>"
                    + "<Contact><EntryID>9</EntryID><Name>Out</Name><EmailAddress>out@x.com</EmailAddress></Contact></EmailContacts>");
                Assert.Equal(new[] { "The settings were restored to the device." }, TestHost.Modal(() => host.Main.Restore(file), TestHost.Press(DialogResult.OK)));
                Assert.Equal("3|Eve|eve@x.com", Stored(host));

                host.Device.SetSetting("Connected", "false");
                // Restoring while disconnected reports the same error as Apply.
                Assert.Equal(new[] { "The device is not connected." }, TestHost.Modal(() => host.Main.Restore(file), TestHost.Press(DialogResult.OK)));
            }
        }

        [Fact]
        public void HelpAndUnsavedChangesPrompt()
        {
            using (var host = new TestHost())
            {
                var page = Open(host, 3);
                // Help is checked through the trace output for the contacts topic.
                Assert.Contains("Help topic EmailContacts: 1002", TestHost.Traced(() => Get<ToolStripItem>(host.Main, "_help").PerformClick()));

                Add(page, "Ann", "ann@x.com");
                // The added contact is unapplied, so leaving prompts; No keeps this page and Yes
                // lets the settings page open.
                var shown = TestHost.Modal(() => Assert.Null(host.Main.ShowPage<EmailConfigurationControl>()), TestHost.Press(DialogResult.No));
                Assert.Equal(new[] { "The changes on this page have not been applied. Leave the page without applying them?" }, shown);
                Assert.Same(page, host.Main.CurrentPage);
                TestHost.Modal(() => Assert.NotNull(host.Main.ShowPage<EmailConfigurationControl>()), TestHost.Press(DialogResult.Yes));
            }
        }
    }
}
