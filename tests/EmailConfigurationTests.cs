/*
 * Drives the e-mail settings page through its private controls, its toolbar buttons and the device
 * stored in TestHost, and checks what reaches the page and the device. Values flow both ways: a
 * test saves an EmailConfig to the device and presses refresh to see the boxes filled, or fills
 * the boxes with Fill and presses Apply to read the stored EmailConfig back. SmtpListener stands
 * in for a mail server on the loopback address, so the Test Settings button sends real SMTP to a
 * port owned by the test. Other tests in this document call Fill and SmtpListener, so their fixed
 * values (display name, subject, "Scan") are relied on elsewhere. Every modal box is answered
 * through TestHost.Modal, whose returned list of shown texts the assertions compare.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Com.HP.HPXML.PLSXML;
using TMGDevelopment.Windows.Forms;
using Xunit;

#pragma warning disable xUnit1031 // the page runs on this (UI) thread; the SMTP session is awaited by blocking
namespace ZenvaRex.Tests
{
    public class EmailConfigurationTests
    {
        /// <summary>
        /// Looks up a member of owner by its name through TestHost.Get and casts it to T; every
        /// control on the page is reached by its field name as a string.
        /// </summary>
        private static T Get<T>(object owner, string field) { return TestHost.Get<T>(owner, field); }

        private static Control C(Control page, string field) { return Get<Control>(page, field); }

        /// <summary>
        /// The host is expected to open on the e-mail settings page, so the current page is cast
        /// directly.
        /// </summary>
        private static EmailConfigurationControl Page(TestHost host) { return (EmailConfigurationControl)host.Main.CurrentPage; }

        /// <summary>
        /// Clicking the enable radio button first matters: while e-mail is disabled the gateway box
        /// is disabled, as the first test shows. Leaving ckbAllowSubjectChange unchecked makes
        /// Apply store PreventUserSubject as true.
        /// </summary>
        internal static void Fill(EmailConfigurationControl page, string gateway, string port, string from)
        {
            // PerformClick rather than setting Checked, so that the page's click handler runs and
            // enables the other boxes.
            Get<RadioButton>(page, "radioBtnEnableEmail").PerformClick();
            C(page, "textBoxSMTPGateway").Text = gateway;
            C(page, "textBoxSMTPPort").Text = port;
            C(page, "textBoxEmailAddress").Text = from;
            C(page, "textBoxDisplayName").Text = "Front desk";
            C(page, "textBoxDefaultSubject").Text = "Scan";
            Get<CheckBox>(page, "ckbAllowSubjectChange").Checked = false;
        }

        /// <summary>
        /// Clicks a toolbar item of the main form, such as "_refresh", "_print" or "_help".
        /// </summary>
        private static void Press(TestHost host, string button) { Get<ToolStripItem>(host.Main, button).PerformClick(); }

        [Fact]
        public void OpensOnSettingsPageAndShowsDeviceValues()
        {
            using (var host = new TestHost())
            {
                var page = Page(host);
                // With nothing saved yet, the page shows port 25 and e-mail disabled.
                Assert.Equal("25", C(page, "textBoxSMTPPort").Text);
                Assert.True(Get<RadioButton>(page, "radioBtnDisableEmail").Checked);
                Assert.False(C(page, "textBoxSMTPGateway").Enabled);

                var config = host.Stored<EmailConfig>();
                // The chained assignment sets both flags to true. PreventUserReplyTo true must
                // appear as an unchecked ckbAllowDefaultReply, and PreventUserSubject, left false,
                // as a checked ckbAllowSubjectChange.
                config.EnabledEmailFeatures.StandAloneEmailEnabled = config.EmailInfo.PreventUserReplyTo = true;
                config.SmtpInfo.SmtpGateway = "mail.x.com";
                config.EmailFromAddressInfo.FromAddress = "desk@x.com";
                config.EmailFromAddressInfo.FromAlias = "Desk";
                config.EmailInfo.DefaultSubject = "Hello";
                // The device is changed behind the page, so only the refresh below brings the new
                // values onto it.
                host.Device.Save(config);
                Press(host, "_refresh");

                Assert.True(C(page, "textBoxSMTPGateway").Enabled);
                Assert.Equal("mail.x.com desk@x.com Desk Hello", string.Join(" ", new[] { "textBoxSMTPGateway", "textBoxEmailAddress", "textBoxDisplayName", "textBoxDefaultSubject" }.Select(f => C(page, f).Text)));
                Assert.False(Get<CheckBox>(page, "ckbAllowDefaultReply").Checked);
                Assert.True(Get<CheckBox>(page, "ckbAllowSubjectChange").Checked);
                // Loading values by refresh must not count as an edit, so Apply stays disabled.
                Assert.False(C(page, "buttonApply").Enabled);
            }
        }

        [Fact]
        public void ApplyWritesSettingsAndRefreshShowsThem()
        {
            using (var host = new TestHost())
            {
                var page = Page(host);
                Fill(page, "mail.x.com", "587", "desk@x.com");
                Get<Button>(page, "buttonApply").PerformClick();
                var stored = host.Stored<EmailConfig>();
                // Fill left the subject box unchecked, so PreventUserSubject is stored as true,
                // while reply-to stays allowed.
                Assert.True(stored.EnabledEmailFeatures.StandAloneEmailEnabled && stored.EmailInfo.PreventUserSubject && !stored.EmailInfo.PreventUserReplyTo);
                Assert.Equal("mail.x.com 587 desk@x.com Front desk Scan", string.Join(" ", stored.SmtpInfo.SmtpGateway, stored.SmtpInfo.SmtpGatewayPort,
                    stored.EmailFromAddressInfo.FromAddress, stored.EmailFromAddressInfo.FromAlias, stored.EmailInfo.DefaultSubject));
                Assert.False(C(page, "buttonApply").Enabled);

                // An edit that was never applied is dropped by refresh without a prompt, and the
                // device values come back.
                C(page, "textBoxSMTPGateway").Text = "edited.x.com";
                Press(host, "_refresh");
                Assert.Equal("mail.x.com", C(page, "textBoxSMTPGateway").Text);
                Assert.Equal("587", C(page, "textBoxSMTPPort").Text);
            }
        }

        /// <summary>
        /// Each row gives inputs and the one message expected. The third row has valid inputs, so
        /// only the disconnected device can cause its refusal.
        /// </summary>
        [Theory]
        [InlineData("bad host!", "desk@x.com", "The SMTP gateway name is not valid.")]
        [InlineData("mail.x.com", "desk.x.com", "The from e-mail address is not valid.")]
        [InlineData("mail.x.com", "desk@x.com", "The device is not connected.")]
        public void ApplyRefusesInvalidGatewayOrFromAddressOrAbsentDevice(string gateway, string from, string message)
        {
            using (var host = new TestHost())
            {
                var page = Page(host);
                // The setting becomes "False" only for the row whose message mentions the device;
                // the other rows run connected, so their refusal must come from validation.
                host.Device.SetSetting("Connected", (!message.Contains("device")).ToString());
                Fill(page, gateway, "25", from);
                // The single message box is answered with OK; shown collects the text of each
                // modal that appeared.
                var shown = TestHost.Modal(() => Get<Button>(page, "buttonApply").PerformClick(), TestHost.Press(DialogResult.OK));
                Assert.Equal(new[] { message }, shown);
                // Nothing reached the device, and Apply stays enabled so that the user can correct
                // the entry and retry.
                Assert.False(host.Stored<EmailConfig>().EnabledEmailFeatures.StandAloneEmailEnabled);
                Assert.True(C(page, "buttonApply").Enabled);
            }
        }

        [Fact]
        public void StandAloneEmailTurnsOnAndOff()
        {
            using (var host = new TestHost())
            {
                var page = Page(host);
                Fill(page, "mail.x.com", "25", "desk@x.com");
                Assert.True(C(page, "textBoxDefaultSubject").Enabled);
                Get<Button>(page, "buttonApply").PerformClick();
                Assert.True(host.Stored<EmailConfig>().EnabledEmailFeatures.StandAloneEmailEnabled);

                Get<RadioButton>(page, "radioBtnDisableEmail").PerformClick();
                // Joined with ||, so the assertion fails if either control is still enabled after
                // e-mail is disabled.
                Assert.False(C(page, "textBoxDefaultSubject").Enabled || C(page, "ckbAllowDefaultReply").Enabled);
                Get<Button>(page, "buttonApply").PerformClick();
                Assert.False(host.Stored<EmailConfig>().EnabledEmailFeatures.StandAloneEmailEnabled);
            }
        }

        [Fact]
        public void TestSettingsRefusesBadRecipientThenSendsMailToPageGateway()
        {
            using (var host = new TestHost())
            {
                var page = Page(host);
                int port;
                // The listener must be started before Fill, because the page needs the port it was
                // given.
                Task<string> smtp = SmtpListener(out port);
                Fill(page, "127.0.0.1", port.ToString(), "desk@x.com");
                Form dialog = null;
                // BeginInvoke defers typing and OK until the dialog's own message loop is running;
                // dialog is assigned by the first modal handler before send first runs.
                Action<string> send = to => dialog.BeginInvoke((Action)(() =>
                {
                    C(dialog, "txtEmailAddress").Text = to;
                    Get<Button>(dialog, "btnOk").PerformClick();
                }));
                // The modals come in order: first the test dialog, which gets the bad recipient
                // "nobody"; then the refusal box, whose handler closes it and sends a valid
                // recipient through the dialog that is still open.
                var shown = TestHost.Modal(() => Get<Button>(page, "buttonTestSettings").PerformClick(),
                    form => { dialog = form; send("nobody"); },
                    box => { box.DialogResult = DialogResult.OK; send("someone@x.org"); });

                Assert.Equal(new[] { "Test E-mail Settings", "The recipient's e-mail address is not valid." }, shown);
                // 20 s matches the listener's accept timeout. The sender and subject checked below
                // come from Fill.
                Assert.True(smtp.Wait(20000), "no mail arrived");
                Assert.Contains("MAIL FROM:<desk@x.com>", smtp.Result);
                Assert.Contains("RCPT TO:<someone@x.org>", smtp.Result);
                Assert.Contains("Subject: Scan", smtp.Result);
            }
        }

        [Fact]
        public void PrintHelpAndUnsavedChangesPrompt()
        {
            using (var host = new TestHost())
            {
                var page = Page(host);
                int printed = 0;
                // Counts the pages printed once the print dialog is confirmed with OK.
                Get<PrintForm>(page, "printForm").PrintPage += (s, e) => printed++;
                TestHost.Modal(() => Press(host, "_print"), TestHost.Press(DialogResult.OK));
                Assert.Equal(1, printed);

                // Help is checked through its trace output: the topic name and id, and the help
                // file inside the state folder.
                string trace = TestHost.Traced(() => Press(host, "_help"));
                Assert.Contains("Help topic EmailConfiguration: 1001", trace);
                Assert.Contains(Path.Combine(host.StateFolder, "help/toolbox.chm"), trace);

                C(page, "textBoxDisplayName").Text = "Changed";
                // With an unapplied change, answering No cancels the switch, so ShowPage returns
                // null and the page stays current.
                var shown = TestHost.Modal(() => Assert.Null(host.Main.ShowPage<EmailContactsControl>()), TestHost.Press(DialogResult.No));
                Assert.Equal(new[] { "The changes on this page have not been applied. Leave the page without applying them?" }, shown);
                Assert.Same(page, host.Main.CurrentPage);
                // Answering Yes to the same prompt lets the contacts page open.
                TestHost.Modal(() => Assert.NotNull(host.Main.ShowPage<EmailContactsControl>()), TestHost.Press(DialogResult.Yes));
            }
        }

        /// <summary>Accepts one SMTP session on 127.0.0.1 and returns the lines the client sent.</summary>
        internal static Task<string> SmtpListener(out int port)
        {
            // Port 0 lets the operating system pick a free port, which is read back from
            // LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            return Task.Run(() =>
            {
                var log = new StringBuilder();
                try
                {
                    // Only one connection is accepted; a client that never connects ends the task
                    // with "no connection" instead of a log.
                    var accept = listener.AcceptTcpClientAsync();
                    if (!accept.Wait(20000))
                        return "no connection";
                    using (TcpClient client = accept.Result)
                    {
                        // A stalled client makes ReadLine fail after 10 s instead of blocking the
                        // task forever.
                        client.ReceiveTimeout = 10000;
                        var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                        // SMTP needs CRLF line ends, and AutoFlush sends each reply at once so
                        // that the client is not left waiting.
                        var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                        writer.WriteLine("220 localhost");
                        bool data = false;
                        // The log append sits in the loop's iterator, so every line read is
                        // logged, including the closing ".", but the QUIT that ends the loop is
                        // not.
                        for (string line; (line = reader.ReadLine()) != null && !line.StartsWith("QUIT"); log.AppendLine(line))
                        {
                            // Outside DATA every command gets "250 ok", and DATA gets "354".
                            // Inside DATA only the lone "." is answered ("250 queued"); header and
                            // body lines such as "Subject: Scan" get no reply.
                            if (!data || line == ".")
                                writer.WriteLine(data ? "250 queued" : line.StartsWith("DATA") ? "354 go on" : "250 ok");
                            // Trace: "DATA" sets data to true; body lines keep it true; "." sets
                            // it back to false, so the next command is answered normally again.
                            data = data ? line != "." : line.StartsWith("DATA");
                        }
                        writer.WriteLine("221 bye");
                    }
                }
                finally { listener.Stop(); }
                return log.ToString();
            });
        }
    }
}
