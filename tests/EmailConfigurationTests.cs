using System;
using System.Diagnostics;
using System.IO;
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
        private static T Get<T>(object owner, string field) { return TestHost.Get<T>(owner, field); }

        private static EmailConfigurationControl Page(TestHost host)
        {
            return (EmailConfigurationControl)host.Main.CurrentPage;
        }

        private static void Fill(EmailConfigurationControl page, string gateway, string port, string from)
        {
            Get<RadioButton>(page, "radioBtnEnableEmail").PerformClick();
            Get<TextBox>(page, "textBoxSMTPGateway").Text = gateway;
            Get<TextBox>(page, "textBoxSMTPPort").Text = port;
            Get<TextBox>(page, "textBoxEmailAddress").Text = from;
            Get<TextBox>(page, "textBoxDisplayName").Text = "Front desk";
            Get<TextBox>(page, "textBoxDefaultSubject").Text = "Scan";
            Get<CheckBox>(page, "ckbAllowSubjectChange").Checked = false;
        }

        [Fact]
        public void OpensOnSettingsPageAndShowsDeviceValues()
        {
            using (var host = new TestHost())
            {
                var page = Page(host);
                Assert.Equal("25", Get<TextBox>(page, "textBoxSMTPPort").Text);
                Assert.True(Get<RadioButton>(page, "radioBtnDisableEmail").Checked);
                Assert.False(Get<TextBox>(page, "textBoxSMTPGateway").Enabled);

                var config = host.Stored<EmailConfig>();
                config.EnabledEmailFeatures.StandAloneEmailEnabled = true;
                config.SmtpInfo.SmtpGateway = "mail.example.com";
                config.EmailFromAddressInfo.FromAddress = "desk@example.com";
                config.EmailFromAddressInfo.FromAlias = "Desk";
                config.EmailInfo.DefaultSubject = "Hello";
                config.EmailInfo.PreventUserReplyTo = true;
                host.Device.Save(config);
                Get<ToolStripButton>(host.Main, "_refresh").PerformClick();

                Assert.True(Get<RadioButton>(page, "radioBtnEnableEmail").Checked);
                Assert.True(Get<TextBox>(page, "textBoxSMTPGateway").Enabled);
                Assert.Equal("mail.example.com", Get<TextBox>(page, "textBoxSMTPGateway").Text);
                Assert.Equal("desk@example.com", Get<TextBox>(page, "textBoxEmailAddress").Text);
                Assert.Equal("Desk", Get<TextBox>(page, "textBoxDisplayName").Text);
                Assert.Equal("Hello", Get<TextBox>(page, "textBoxDefaultSubject").Text);
                Assert.False(Get<CheckBox>(page, "ckbAllowDefaultReply").Checked);
                Assert.True(Get<CheckBox>(page, "ckbAllowSubjectChange").Checked);
                Assert.False(Get<Button>(page, "buttonApply").Enabled);
            }
        }

        [Fact]
        public void ApplyWritesSettingsAndRefreshShowsThem()
        {
            using (var host = new TestHost())
            {
                var page = Page(host);
                Fill(page, "mail.example.com", "587", "desk@example.com");
                Get<Button>(page, "buttonApply").PerformClick();

                var stored = host.Stored<EmailConfig>();
                Assert.True(stored.EnabledEmailFeatures.StandAloneEmailEnabled);
                Assert.Equal("mail.example.com", stored.SmtpInfo.SmtpGateway);
                Assert.Equal("587", stored.SmtpInfo.SmtpGatewayPort);
                Assert.Equal("desk@example.com", stored.EmailFromAddressInfo.FromAddress);
                Assert.Equal("Front desk", stored.EmailFromAddressInfo.FromAlias);
                Assert.Equal("Scan", stored.EmailInfo.DefaultSubject);
                Assert.True(stored.EmailInfo.PreventUserSubject);
                Assert.False(stored.EmailInfo.PreventUserReplyTo);
                Assert.False(Get<Button>(page, "buttonApply").Enabled);

                Get<TextBox>(page, "textBoxSMTPGateway").Text = "edited.example.com";
                Get<ToolStripButton>(host.Main, "_refresh").PerformClick();
                Assert.Equal("mail.example.com", Get<TextBox>(page, "textBoxSMTPGateway").Text);
                Assert.Equal("587", Get<TextBox>(page, "textBoxSMTPPort").Text);
            }
        }

        [Theory]
        [InlineData("bad host!", "desk@example.com", "The SMTP gateway name is not valid.")]
        [InlineData("mail.example.com", "desk.example.com", "The from e-mail address is not valid.")]
        public void ApplyRefusesInvalidGatewayOrFromAddress(string gateway, string from, string message)
        {
            using (var host = new TestHost())
            {
                var page = Page(host);
                Fill(page, gateway, "25", from);
                var shown = TestHost.Modal(() => Get<Button>(page, "buttonApply").PerformClick(), TestHost.Press(DialogResult.OK));
                Assert.Equal(new[] { message }, shown);
                Assert.False(host.Stored<EmailConfig>().EnabledEmailFeatures.StandAloneEmailEnabled);
                Assert.Equal("", host.Stored<EmailConfig>().SmtpInfo.SmtpGateway);
                Assert.False(Get<Button>(page, "buttonApply").Enabled);
            }
        }

        [Fact]
        public void StandAloneEmailTurnsOnAndOff()
        {
            using (var host = new TestHost())
            {
                var page = Page(host);
                Fill(page, "mail.example.com", "25", "desk@example.com");
                Assert.True(Get<TextBox>(page, "textBoxDefaultSubject").Enabled);
                Get<Button>(page, "buttonApply").PerformClick();
                Assert.True(host.Stored<EmailConfig>().EnabledEmailFeatures.StandAloneEmailEnabled);

                Get<RadioButton>(page, "radioBtnDisableEmail").PerformClick();
                Assert.False(Get<TextBox>(page, "textBoxDefaultSubject").Enabled);
                Assert.False(Get<CheckBox>(page, "ckbAllowDefaultReply").Enabled);
                Assert.True(Get<Button>(page, "buttonApply").Enabled);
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
                Task<string> smtp = SmtpListener(out port);
                Fill(page, "127.0.0.1", port.ToString(), "desk@example.com");
                Form dialog = null;
                Action<string> send = to => dialog.BeginInvoke((Action)(() =>
                {
                    Get<TextBox>(dialog, "txtEmailAddress").Text = to;
                    Get<Button>(dialog, "btnOk").PerformClick();
                }));
                var shown = TestHost.Modal(() => Get<Button>(page, "buttonTestSettings").PerformClick(),
                    form => { dialog = form; send("nobody"); },
                    box => { box.DialogResult = DialogResult.OK; send("someone@example.org"); });

                Assert.Equal(new[] { "Test E-mail Settings", "The recipient's e-mail address is not valid." }, shown);
                Assert.True(smtp.Wait(20000), "no mail arrived");
                Assert.Contains("MAIL FROM:<desk@example.com>", smtp.Result);
                Assert.Contains("RCPT TO:<someone@example.org>", smtp.Result);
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
                Get<PrintForm>(page, "printForm").PrintPage += (s, e) => printed++;
                TestHost.Modal(() => Get<ToolStripButton>(host.Main, "_print").PerformClick(), TestHost.Press(DialogResult.OK));
                Assert.Equal(1, printed);

                var trace = new StringWriter();
                var listener = new TextWriterTraceListener(trace);
                Trace.Listeners.Add(listener);
                try { Get<ToolStripButton>(host.Main, "_help").PerformClick(); }
                finally { Trace.Listeners.Remove(listener); }
                Assert.Contains("Help topic EmailConfiguration: 1001", trace.ToString());
                Assert.Contains(Path.Combine(host.StateFolder, "help/toolbox.chm"), trace.ToString());

                Get<TextBox>(page, "textBoxDisplayName").Text = "Changed";
                var shown = TestHost.Modal(() => Assert.Null(host.Main.ShowPage<EmailContactsControl>()), TestHost.Press(DialogResult.No));
                Assert.Equal(new[] { "The changes on this page have not been applied. Leave the page and lose them?" }, shown);
                Assert.Same(page, host.Main.CurrentPage);
                TestHost.Modal(() => Assert.NotNull(host.Main.ShowPage<EmailContactsControl>()), TestHost.Press(DialogResult.Yes));
            }
        }

        /// <summary>Accepts one SMTP session on 127.0.0.1 and returns the lines the client sent.</summary>
        private static Task<string> SmtpListener(out int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            return Task.Run(() =>
            {
                var log = new StringBuilder();
                try
                {
                    var accept = listener.AcceptTcpClientAsync();
                    if (!accept.Wait(20000))
                        return "no connection";
                    using (TcpClient client = accept.Result)
                    {
                        client.ReceiveTimeout = 10000;
                        var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                        var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                        writer.WriteLine("220 localhost");
                        bool data = false;
                        for (string line; (line = reader.ReadLine()) != null; )
                        {
                            log.AppendLine(line);
                            if (data)
                                data = line != "." || Reply(writer, "250 queued");
                            else if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                                data = Reply(writer, "354 go on");
                            else if (line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase) && !Reply(writer, "221 bye"))
                                break;
                            else
                                Reply(writer, "250 ok");
                        }
                    }
                }
                finally { listener.Stop(); }
                return log.ToString();
            });
        }

        private static bool Reply(StreamWriter writer, string line)
        {
            writer.WriteLine(line);
            return line.StartsWith("354");
        }
    }
}
