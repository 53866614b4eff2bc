/*
 * Checks that each entry dialog refuses a bad entry without closing and then accepts a good one
 * with OK. A single test walks the dialogs in turn: the test-settings recipient, a contact update,
 * an update on each of the two fax blocking pages, a phone book update and the path of the phone
 * book export. Each run goes through RefusesThenTakes, which types both entries from inside the
 * dialog's message loop and records whether the dialog stayed open. Leave and the Yes answers move
 * between pages whose changes were not applied. The state built up in one step, such as the
 * updated phone book row, is used by the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.HP.HPXML.PLSXML;
using Xunit;
using static ZenvaRex.Tests.TestHost;

#pragma warning disable xUnit1031 // the dialogs run on this (UI) thread; the SMTP session is awaited by blocking
namespace ZenvaRex.Tests
{
    public class EntryDialogTests
    {
        /// <summary>Answers the forms that lead to the entry dialog, then in the dialog types the
        /// refused entry, presses OK and dismisses the warning; then checks that the dialog has not
        /// begun to close and still holds the entry, types the taken entry and presses OK.</summary>
        private static void RefusesThenTakes(Action open, string field, string refused, string taken, params Action<Form>[] leadIn)
        {
            // dialog and kept are set inside the BeginInvoke callback and read back after Modal
            // returns.
            Form dialog = null;
            string kept = null;
            Action<Form> entry = form => form.BeginInvoke((Action)(() =>
            {
                dialog = form;
                bool closing = false;
                // Any start of closing, even one cancelled later, marks the refused entry as
                // having tried to close the dialog.
                form.FormClosing += (s, e) => closing = true;
                Get<TextBox>(form, field).Text = refused;
                Get<Button>(form, "btnOk").PerformClick();
                // The refused text is kept only if the dialog neither began closing nor was
                // hidden, so kept equal to refused proves it stayed open with the entry intact.
                if (!closing && form.Visible)
                    kept = Get<TextBox>(form, field).Text;
                Get<TextBox>(form, field).Text = taken;
                Get<Button>(form, "btnOk").PerformClick();
            }));
            // The modals shown are the lead-in forms, the dialog and the warning box; subtracting
            // the lead-ins must leave exactly 2. For the export, one lead-in gives 3 shown, minus
            // 1, which is 2.
            Assert.Equal(2, Modal(open, leadIn.Concat(new[] { entry, Press(DialogResult.OK) }).ToArray()).Count - leadIn.Length);
            Assert.True(refused == kept, dialog.Text + " closed after refusing " + refused);
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
        }

        /// <summary>Shows the page of type T, leaving the current page's unapplied changes.</summary>
        private static T Leave<T>(TestHost host) where T : Control
        {
            T page = null;
            // Yes answers the prompt for unapplied changes on the page being left.
            Modal(() => page = host.Main.ShowPage<T>(), Press(DialogResult.Yes));
            return page;
        }

        [Fact]
        public void EntryDialogsStayOpenAfterARefusalAndCloseWithOKOnATakenEntry()
        {
            using (var host = new TestHost())
            {
                int port;
                Task<string> smtp = EmailConfigurationTests.SmtpListener(out port);
                var settings = (EmailConfigurationControl)host.Main.CurrentPage;
                EmailConfigurationTests.Fill(settings, "127.0.0.1", port.ToString(), "desk@x.com");
                // The refused address lacks "@"; the taken one must reach the listener as the
                // recipient.
                RefusesThenTakes(() => Get<Button>(settings, "buttonTestSettings").PerformClick(), "txtEmailAddress", "lisa.example.org", "lisa@example.org");
                Assert.True(smtp.Wait(20000) && smtp.Result.Contains("RCPT TO:<lisa@example.org>"));
                EmailContactsControl contacts = null;
                // Yes answers the leave prompt raised by the unapplied Fill changes on the
                // settings page.
                Modal(() => contacts = EmailContactsTests.Open(host, 2, "1|Bob|bob@x.com"), Press(DialogResult.Yes));
                EmailContactsTests.Select(contacts, 0);
                RefusesThenTakes(() => Get<Button>(contacts, "btnUpdate").PerformClick(), "txtEmailAddress", "bob.example.org", "bob@example.org");
                Assert.Equal("bob@example.org", Get<ListView>(contacts, "lstEmailContacts").Items[0].SubItems[2].Text);
                Assert.True(Get<Button>(contacts, "btnApply").Enabled);

                // Two entries, so changing the first to 555 0199 duplicates the second and is
                // refused, while 555 0101 is accepted. The same saved list serves both pages of
                // the loop.
                host.Device.Save(new BlockFaxes { BlockedFaxes = new[] { new BlockedFaxType { Name = "A", FaxNumber = "555 0100" }, new BlockedFaxType { Name = "B", FaxNumber = "555 0199" } } });
                foreach (Func<Control> show in new Func<Control>[] { () => Leave<FaxBlockCSID>(host), () => Leave<FaxJunkCSID>(host) })
                {
                    Control page = show();
                    Get<ListView>(page, "lstBlockFaxes").Items[0].Selected = true;
                    RefusesThenTakes(() => Get<Button>(page, "btnUpdate").PerformClick(), "txtFaxID", "555 0199", "555 0101");
                    Assert.Contains("555 0101", Get<ListView>(page, "lstBlockFaxes").Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                }

                host.Device.Save(new FaxPhoneBook { SpeedDials = new[] { new SpeedDialEntryType { EntryID = 1, Name = "Ann", FaxNumber = "555-1000" } } });
                var book = Leave<FaxPhoneBookControl>(host);
                Get<ListView>(book, "lstPhoneBook").Items[0].Selected = true;
                // The refused number has letters O in place of zeros.
                RefusesThenTakes(() => Get<Button>(book, "btnUpdate").PerformClick(), "txtFaxID", "555-O4O4", "555-0404");
                Assert.Equal("555-0404", Get<ListView>(book, "lstPhoneBook").Items[0].SubItems[2].Text);

                string file = Path.Combine(host.StateFolder, "book");
                // The lead-in presses OK on the first wizard form. The path inside a missing
                // directory is refused, and the taken path is written with ".csv" added.
                RefusesThenTakes(() => book.StartImportExportWizard(TransferPhoneBookMethod.Export), "tbxBrowse", "/nonexistent_dir/sub/book", file,
                    form => Get<Button>(form, "btnOk").PerformClick());
                Assert.Contains("555-0404", File.ReadAllText(file + ".csv"));
            }
        }
    }
}
