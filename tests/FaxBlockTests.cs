/*
 * Drives the fax blocking page (FaxBlockCSID): loading the device list at start, adding and
 * updating with refusals, removing, applying with or without an admin password, printing, help and
 * the leave prompt. Most tests build the list through the page's own Add button with PageWith, so
 * the page starts with unapplied changes. Stored reads what Apply wrote to the device, and Rows
 * reads what the list shows, both as "name|number". Modal boxes are answered through
 * TestHost.Modal, mostly with the shared OK handler.
 */
using System;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Com.HP.HPXML.PLSXML;
using HPLaserJet;
using Xunit;
using static ZenvaRex.Tests.TestHost;

namespace ZenvaRex.Tests
{
    public class FaxBlockTests
    {
        /// <summary>
        /// A shared handler that answers a message box with OK.
        /// </summary>
        private static readonly Action<Form> OK = Press(DialogResult.OK);

        private static string[] Rows(FaxBlockCSID page)
        {
            return Get<ListView>(page, "lstBlockFaxes").Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + "|" + i.SubItems[1].Text).ToArray();
        }

        private static string[] Stored(TestHost host)
        {
            // A device list with no entries may come back as null, which is treated as empty.
            return (host.Stored<BlockFaxes>().BlockedFaxes ?? new BlockedFaxType[0]).Select(f => f.Name + "|" + f.FaxNumber).ToArray();
        }

        private static void Add(FaxBlockCSID page, string name, string number)
        {
            Get<TextBox>(page, "txtName").Text = name;
            Get<TextBox>(page, "txtFaxID").Text = number;
            Get<Button>(page, "btnAdd").PerformClick();
        }

        private static void Select(FaxBlockCSID page, params int[] rows)
        {
            foreach (int row in rows)
                Get<ListView>(page, "lstBlockFaxes").Items[row].Selected = true;
        }

        /// <summary>
        /// Entries are added through the UI rather than saved to the device, so the page is left
        /// with unapplied changes and Apply is enabled.
        /// </summary>
        private static FaxBlockCSID PageWith(TestHost host, params string[] entries)
        {
            FaxBlockCSID page = host.Main.ShowPage<FaxBlockCSID>();
            foreach (string entry in entries)
                Add(page, entry.Split('|')[0], entry.Split('|')[1]);
            return page;
        }

        [Fact]
        public void LoadsTheDeviceListAtStart()
        {
            using (var host = new TestHost())
            {
                host.Device.Save(new BlockFaxes { BlockedFaxes = new[] { new BlockedFaxType { Name = "Ads", FaxNumber = "555 0100" }, new BlockedFaxType { Name = "Spam", FaxNumber = "555 0199" } } });
                // A second MainForm over the same state folder proves that the device list is read
                // when the form starts, not only on refresh.
                using (var main = new MainForm(host.StateFolder))
                {
                    main.Show();
                    Assert.Equal(new[] { "Ads|555 0100", "Spam|555 0199" }, Rows(main.ShowPage<FaxBlockCSID>()));
                }
            }
        }

        [Fact]
        public void FaxOffReports700()
        {
            TestHost host = null;
            // The host is created inside Modal because the fax-off message appears while it starts
            // and shows the page; using then disposes it after the checks.
            var shown = Modal(() => { host = new TestHost("FaxEnabled=false"); host.Main.ShowPage<FaxBlockCSID>(); }, OK);
            using (host)
            {
                Assert.Equal(new[] { "Fax is not configured on the device." }, shown);
                Assert.Equal("700", host.Main.ShowPage<FaxBlockCSID>().RetrieveError());
            }
        }

        [Fact]
        public void AddsAndRefuses()
        {
            using (var host = new TestHost())
            {
                FaxBlockCSID page = PageWith(host, "Ads|555 0100");
                Assert.Equal(new[] { "Ads|555 0100" }, Rows(page));
                Assert.True(Get<Button>(page, "btnApply").Enabled);
                Assert.Equal(new[] { "Enter a name." }, Modal(() => Add(page, "", "1"), OK));
                Assert.Equal(new[] { "Enter a fax number." }, Modal(() => Add(page, "X", ""), OK));
                Assert.Equal(new[] { "This fax number is already in the list." }, Modal(() => Add(page, "Other", "555 0100"), OK));
                // With the one existing entry, 29 more fill the list to 30, so the next add is
                // refused and the count stays 30.
                for (int i = 1; i < 30; i++)
                    Add(page, "N" + i, i.ToString());
                Assert.Equal(new[] { "The list is full: it holds at most 30 entries." }, Modal(() => Add(page, "Last", "99"), OK));
                Assert.Equal(30, Rows(page).Length);
            }
        }

        [Fact]
        public void UpdatesInTheDialogAndRefuses()
        {
            using (var host = new TestHost())
            {
                FaxBlockCSID page = PageWith(host, "Ads|555 0100", "Spam|555 0199");
                Select(page, 0);
                // Empty name, empty number, and a number already held by Spam.
                var refusals = new[] { new[] { "", "1" }, new[] { "X", "" }, new[] { "X", "555 0199" } };
                foreach (string[] input in refusals)
                {
                    Modal(() => Get<Button>(page, "btnUpdate").PerformClick(), dialog =>
                    {
                        Get<TextBox>(dialog, "txtName").Text = input[0];
                        Get<TextBox>(dialog, "txtFaxID").Text = input[1];
                        // A nested Modal answers the single warning; DialogResult None shows the
                        // dialog did not close, and Cancel then closes it without changes.
                        var messages = Modal(() => Get<Button>(dialog, "btnOk").PerformClick(), OK);
                        Assert.Single(messages);
                        Assert.Equal(DialogResult.None, dialog.DialogResult);
                        dialog.DialogResult = DialogResult.Cancel;
                    });
                }
                Assert.Equal(new[] { "Ads|555 0100", "Spam|555 0199" }, Rows(page));
                // Only the name changes; the same number is accepted because it belongs to the
                // entry being updated.
                Modal(() => Get<Button>(page, "btnUpdate").PerformClick(), dialog =>
                {
                    Get<TextBox>(dialog, "txtName").Text = "Adverts";
                    Get<Button>(dialog, "btnOk").PerformClick();
                });
                Assert.Equal(new[] { "Adverts|555 0100", "Spam|555 0199" }, Rows(page));
            }
        }

        [Fact]
        public void RemovesAfterConfirmation()
        {
            using (var host = new TestHost())
            {
                FaxBlockCSID page = PageWith(host, "A|1", "B|2", "C|3");
                // Rows 0 and 2 are selected; No keeps all three rows, and Yes leaves only B.
                Select(page, 0, 2);
                Assert.Equal(new[] { "Remove the selected entries?" }, Modal(() => Get<Button>(page, "btnRemove").PerformClick(), Press(DialogResult.No)));
                Assert.Equal(3, Rows(page).Length);
                Modal(() => Get<Button>(page, "btnRemove").PerformClick(), Press(DialogResult.Yes));
                Assert.Equal(new[] { "B|2" }, Rows(page));
            }
        }

        [Fact]
        public void AppliesTheListAndRefreshShowsIt()
        {
            using (var host = new TestHost())
            {
                FaxBlockCSID page = PageWith(host, "A|1", "B|2");
                Get<Button>(page, "btnApply").PerformClick();
                Assert.Equal(new[] { "A|1", "B|2" }, Stored(host));
                Assert.False(Get<Button>(page, "btnApply").Enabled);
                Select(page, 0, 1);
                Modal(() => Get<Button>(page, "btnRemove").PerformClick(), Press(DialogResult.Yes));
                Get<Button>(page, "btnApply").PerformClick();
                // Removing every entry and applying clears the device list.
                Assert.Empty(Stored(host));
                host.Device.Save(new BlockFaxes { BlockedFaxes = new[] { new BlockedFaxType { Name = "C", FaxNumber = "3" } } });
                // RefreshSettings reloads from the device, showing the list saved behind the page.
                page.RefreshSettings();
                Assert.Equal(new[] { "C|3" }, Rows(page));
            }
        }

        [Fact]
        public void ApplyAsksForThePassword()
        {
            using (var host = new TestHost("AdminPassword=secret"))
            {
                FaxBlockCSID page = PageWith(host, "A|1");
                Action<Form> wrong = f => { ((PasswordForm)f).Password = "guess"; f.DialogResult = DialogResult.OK; };
                Action<Form> right = f => { ((PasswordForm)f).Password = "secret"; f.DialogResult = DialogResult.OK; };
                // Cancel at the password prompt stores nothing and keeps Apply enabled.
                Modal(() => Get<Button>(page, "btnApply").PerformClick(), Press(DialogResult.Cancel));
                Assert.Empty(Stored(host));
                Assert.True(Get<Button>(page, "btnApply").Enabled);
                // Modals in order: password form with the wrong password, the error box at index
                // 1, then the form again with the right one, after which the list is stored.
                var shown = Modal(() => Get<Button>(page, "btnApply").PerformClick(), wrong, OK, right);
                Assert.Equal("The password is not correct. Try again.", shown[1]);
                Assert.Equal(new[] { "A|1" }, Stored(host));
            }
        }

        [Fact]
        public void PrintsTheList()
        {
            using (var host = new TestHost())
            {
                FaxBlockCSID page = PageWith(host, "A|1", "B|2");
                int pages = 0;
                Get<PrintDocument>(page, "printDocument").PrintPage += (s, e) => pages++;
                // Two rows fit on one page once the print dialog is confirmed.
                Modal(() => host.Main.ShowPage<FaxBlockCSID>().PrintPage(), OK);
                Assert.Equal(1, pages);
            }
        }

        [Fact]
        public void ToolbarHelpAsksForTheBlockingTopic()
        {
            using (var host = new TestHost())
            {
                host.Main.ShowPage<FaxBlockCSID>();
                var help = Get<ToolStripItem>(host.Main, "_help");
                Assert.True(help.Enabled);
                // Help is checked through its trace output: the topic name and id, and the help
                // file inside the state folder.
                string trace = Traced(() => help.PerformClick());
                Assert.Contains("Help topic FaxBlocking: 1003", trace);
                Assert.Contains(System.IO.Path.Combine(host.StateFolder, "help/toolbox.chm"), trace);
            }
        }

        [Fact]
        public void AsksBeforeLeavingUnsavedChanges()
        {
            using (var host = new TestHost())
            {
                PageWith(host, "A|1");
                // Leaving for the junk fax page prompts; No keeps the blocking page current, and
                // Yes lets the junk page open.
                var shown = Modal(() => Assert.Null(host.Main.ShowPage<FaxJunkCSID>()), Press(DialogResult.No));
                Assert.Equal(new[] { "The changes on this page have not been applied. Leave the page without applying them?" }, shown);
                Assert.IsType<FaxBlockCSID>(host.Main.CurrentPage);
                Modal(() => Assert.NotNull(host.Main.ShowPage<FaxJunkCSID>()), Press(DialogResult.Yes));
            }
        }
    }
}
