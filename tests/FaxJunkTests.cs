/*
 * Tests the junk-fax blocking page (FaxJunkCSID) through TestHost. Each test builds a fresh host,
 * opens the page in the host's main window, and works it through named controls found with Get.
 * Rows reads the list as the page shows it, and Stored reads it as the device keeps it, so tests
 * can tell pending edits from applied ones. Modal runs an action, hands each dialog that opens to
 * the next answer in order, and returns the dialogs' texts. PageWith's entries stay unapplied
 * until btnApply is clicked, and the password and leave-page tests depend on that.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Com.HP.HPXML.PLSXML;
using HPLaserJet;
using Xunit;
using static ZenvaRex.Tests.TestHost;

namespace ZenvaRex.Tests
{
    public class FaxJunkTests
    {
        /// <summary>
        /// Shared answer that closes a message box or dialog with OK.
        /// </summary>
        private static readonly Action<Form> OK = Press(DialogResult.OK);

        /// <summary>
        /// Item texts in display order, which holds only the fax numbers, so a stored entry's Name
        /// never shows up here.
        /// </summary>
        private static string[] Rows(FaxJunkCSID page)
        {
            return Get<ListView>(page, "lstBlockFaxes").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        private static string[] Stored(TestHost host)
        {
            // The device may keep a null list once everything is removed, so null becomes an empty
            // array and Assert.Empty can check it.
            return (host.Stored<BlockFaxes>().BlockedFaxes ?? new BlockedFaxType[0]).Select(f => f.FaxNumber).ToArray();
        }

        /// <summary>
        /// Types into the box and clicks Add, so a refusal opens a message box; callers that expect
        /// one wrap this call in Modal.
        /// </summary>
        private static void Add(FaxJunkCSID page, string number)
        {
            Get<TextBox>(page, "txtFaxID").Text = number;
            Get<Button>(page, "btnAdd").PerformClick();
        }

        /// <summary>
        /// Only adds to the selection and clears nothing, so rows stay selected across calls.
        /// </summary>
        private static void Select(FaxJunkCSID page, params int[] rows)
        {
            foreach (int row in rows)
                Get<ListView>(page, "lstBlockFaxes").Items[row].Selected = true;
        }

        /// <summary>
        /// Every number passes through the page's Add, so they are checked and trimmed like typed
        /// input and left pending.
        /// </summary>
        private static FaxJunkCSID PageWith(TestHost host, params string[] numbers)
        {
            FaxJunkCSID page = host.Main.ShowPage<FaxJunkCSID>();
            foreach (string number in numbers)
                Add(page, number);
            return page;
        }

        [Fact]
        public void LoadsTheDeviceList()
        {
            using (var host = new TestHost())
            {
                // The second entry has no Name, yet it is still listed by its number.
                host.Device.Save(new BlockFaxes { BlockedFaxes = new[] { new BlockedFaxType { Name = "Ads", FaxNumber = "555 0100" }, new BlockedFaxType { FaxNumber = "555 0199" } } });
                Assert.Equal(new[] { "555 0100", "555 0199" }, Rows(host.Main.ShowPage<FaxJunkCSID>()));
            }
        }

        [Fact]
        public void AddsTrimmedAndRefuses()
        {
            using (var host = new TestHost())
            {
                FaxJunkCSID page = PageWith(host, "  555 0100 ");
                Assert.Equal(new[] { "555 0100" }, Rows(page));
                // Blank input, a letter and a repeat of an existing number each bring a message
                // box, and OK closes it.
                Assert.Equal(new[] { "Enter a fax number." }, Modal(() => Add(page, "  "), OK));
                Assert.Equal(new[] { "A fax number may hold only digits, spaces and the characters - ( ) + * # ," }, Modal(() => Add(page, "555-CALL"), OK));
                Assert.Equal(new[] { "This fax number is already in the list." }, Modal(() => Add(page, "555 0100"), OK));
                // Adds 1 to 29, and with the first entry that makes 30, so the next add hits the
                // limit and the row count stays 30.
                for (int i = 1; i < 30; i++)
                    Add(page, i.ToString());
                Assert.Equal(new[] { "The list is full: it holds at most 30 entries." }, Modal(() => Add(page, "99"), OK));
                Assert.Equal(30, Rows(page).Length);
            }
        }

        [Fact]
        public void UpdatesInTheDialogAndRefuses()
        {
            using (var host = new TestHost())
            {
                FaxJunkCSID page = PageWith(host, "1", "2");
                Select(page, 0);
                // An empty number, one with a letter, and a copy of the other row's "2" are each
                // refused inside the dialog.
                foreach (string input in new[] { "", "12a", "2" })
                {
                    Modal(() => Get<Button>(page, "btnUpdate").PerformClick(), dialog =>
                    {
                        Get<TextBox>(dialog, "txtFaxID").Text = input;
                        // Exactly one message per refusal; DialogResult stays None, so the dialog
                        // does not close, and the test cancels it itself.
                        Assert.Single(Modal(() => Get<Button>(dialog, "btnOk").PerformClick(), OK));
                        Assert.Equal(DialogResult.None, dialog.DialogResult);
                        dialog.DialogResult = DialogResult.Cancel;
                    });
                }
                Assert.Equal(new[] { "1", "2" }, Rows(page));
                // With valid input, clicking btnOk alone closes the dialog, and the edit replaces
                // row 0 in place.
                Modal(() => Get<Button>(page, "btnUpdate").PerformClick(), dialog =>
                {
                    Get<TextBox>(dialog, "txtFaxID").Text = "(555) 0101";
                    Get<Button>(dialog, "btnOk").PerformClick();
                });
                Assert.Equal(new[] { "(555) 0101", "2" }, Rows(page));
            }
        }

        [Fact]
        public void RemovesAfterConfirmation()
        {
            using (var host = new TestHost())
            {
                FaxJunkCSID page = PageWith(host, "1", "2", "3");
                Select(page, 1);
                // Answering No keeps all three rows; Yes below removes only the selected middle
                // row.
                Assert.Equal(new[] { "Remove the selected entry?" }, Modal(() => Get<Button>(page, "btnRemove").PerformClick(), Press(DialogResult.No)));
                Assert.Equal(3, Rows(page).Length);
                Modal(() => Get<Button>(page, "btnRemove").PerformClick(), Press(DialogResult.Yes));
                Assert.Equal(new[] { "1", "3" }, Rows(page));
            }
        }

        [Fact]
        public void AppliesAndClearsTheList()
        {
            using (var host = new TestHost())
            {
                FaxJunkCSID page = PageWith(host, "1", "2");
                // Applying writes the list to the device and disables Apply until the next change.
                Get<Button>(page, "btnApply").PerformClick();
                Assert.Equal(new[] { "1", "2" }, Stored(host));
                Assert.False(Get<Button>(page, "btnApply").Enabled);
                // Both rows are selected, and a single confirmation removes them together;
                // applying then leaves the device with no entries.
                Select(page, 0, 1);
                Modal(() => Get<Button>(page, "btnRemove").PerformClick(), Press(DialogResult.Yes));
                Get<Button>(page, "btnApply").PerformClick();
                Assert.Empty(Stored(host));
            }
        }

        [Fact]
        public void ApplyAsksForThePassword()
        {
            // The AdminPassword setting makes Apply ask for a password first.
            using (var host = new TestHost("AdminPassword=secret"))
            {
                FaxJunkCSID page = PageWith(host, "1");
                // Cancelling the password dialog stores nothing.
                Modal(() => Get<Button>(page, "btnApply").PerformClick(), Press(DialogResult.Cancel));
                Assert.Empty(Stored(host));
                Action<Form> wrong = f => { ((PasswordForm)f).Password = "guess"; f.DialogResult = DialogResult.OK; };
                Action<Form> right = f => { ((PasswordForm)f).Password = "secret"; f.DialogResult = DialogResult.OK; };
                // Answers go in order: a wrong password, OK on the refusal message, then the right
                // password, so shown[1] is the refusal.
                var shown = Modal(() => Get<Button>(page, "btnApply").PerformClick(), wrong, OK, right);
                Assert.Equal("The password is not correct. Try again.", shown[1]);
                Assert.Equal(new[] { "1" }, Stored(host));
            }
        }

        [Fact]
        public void PrintsAndShowsHelp()
        {
            using (var host = new TestHost())
            {
                FaxJunkCSID page = PageWith(host, "1", "2");
                int pages = 0;
                // Counts pages as they print; the one dialog PrintPage opens is answered OK, and
                // two rows fit on one page.
                Get<PrintDocument>(page, "printDocument").PrintPage += (s, e) => pages++;
                Modal(() => page.PrintPage(), OK);
                Assert.Equal(1, pages);
                // Traced returns the text the call emits, which must name the help topic.
                Assert.Contains("Help topic FaxBlocking: 1003", Traced(() => page.DisplayHelp()));
            }
        }

        [Fact]
        public void AsksBeforeLeavingUnsavedChanges()
        {
            using (var host = new TestHost())
            {
                PageWith(host, "1");
                // With an unapplied entry, leaving for another page asks first; No keeps the user
                // here, and ShowPage returns null.
                var shown = Modal(() => Assert.Null(host.Main.ShowPage<FaxBlockCSID>()), Press(DialogResult.No));
                Assert.Equal(new[] { "The changes on this page have not been applied. Leave the page without applying them?" }, shown);
                // Yes drops the pending change and opens the other page.
                Modal(() => Assert.NotNull(host.Main.ShowPage<FaxBlockCSID>()), Press(DialogResult.Yes));
            }
        }

        [Fact]
        public void RestoresTheListFromXml()
        {
            using (var host = new TestHost())
            {
                string file = Path.Combine(host.StateFolder, "restore.xml");
                // Root BlockFaxes with one BlockedFax element per entry and no namespace; Name is
                // optional, as in the second entry.
                File.WriteAllText(file, "<BlockFaxes><BlockedFax><Name>Ads</Name><FaxNumber>555 0100</FaxNumber></BlockedFax><BlockedFax><FaxNumber>555 0199</FaxNumber></BlockedFax></BlockFaxes>");
                // Restore writes straight to the device, and the page loads that list the next
                // time it is shown.
                var shown = Modal(() => host.Main.Restore(file), OK);
                Assert.Equal(new[] { "The settings were restored to the device." }, shown);
                Assert.Equal(new[] { "555 0100", "555 0199" }, Stored(host));
                Assert.Equal(new[] { "555 0100", "555 0199" }, Rows(host.Main.ShowPage<FaxJunkCSID>()));
            }
        }

        [Fact]
        public void RestoreReportsAFileItCannotRestoreAndLeavesTheDeviceAsItWas()
        {
            using (var host = new TestHost())
            {
                string file = Path.Combine(host.StateFolder, "restore.xml");
                string before = File.ReadAllText(Path.Combine(host.StateFolder, "BlockFaxes.xml"));
                // A truncated document and a well-formed one in another namespace are both
                // refused.
                foreach (string xml in new[] { "<BlockFaxes><BlockedFax><FaxNumber>555 01", "<BlockFaxes xmlns=\"urn:other\"><BlockedFax><FaxNumber>555 0100</FaxNumber></BlockedFax></BlockFaxes>" })
                {
                    File.WriteAllText(file, xml);
                    Assert.Equal(new[] { "This file holds no settings that can be restored." }, Modal(() => host.Main.Restore(file), OK));
                    // The device's BlockFaxes.xml must match its earlier text byte for byte after
                    // each refused restore.
                    Assert.Equal(before, File.ReadAllText(Path.Combine(host.StateFolder, "BlockFaxes.xml")));
                }
                // A refused restore leaves the main window open.
                Assert.True(host.Main.Visible);
            }
        }
    }
}
