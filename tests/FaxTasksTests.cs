/*
 * Tests the fax receive tasks page. Its three modes are printing received faxes, receiving them to
 * this PC, or forwarding them to a number, and each mode has its own controls. Each test saves
 * FaxReceiveSettings to the TestHost device, opens the page through the main form and works its
 * controls by field name. It then reads back what the device stored. Modal dialogs are answered by
 * a queue of handlers, and message texts come from ErrorManager so assertions follow its string
 * table. Tests cover showing each mode, locking by another host, hidden or disabled options,
 * device errors, apply and validation, the password prompt, printing, help and leaving.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPFaxUtilities;
using TMGDevelopment.Windows.Forms;
using Xunit;

namespace ZenvaRex.Tests
{
    public class FaxTasksTests
    {
        /// <summary>
        /// The owner is an object so the same helper can reach fields of the page and of the main
        /// form.
        /// </summary>
        private static T Get<T>(object owner, string field)
        {
            return TestHost.Get<T>(owner, field);
        }

        private static FaxTasksControl Open(TestHost host)
        {
            return host.Main.ShowPage<FaxTasksControl>();
        }

        /// <summary>Shows the page (built on its first showing, when it reads the receive mode)
        /// on a device that holds these receive settings.</summary>
        private static FaxTasksControl Open(TestHost host, FaxReceiveSettings stored)
        {
            // The settings must be saved before the first showing; a save made afterwards reaches
            // the page only through a refresh.
            host.Device.Save(stored);
            return Open(host);
        }

        private static void Click(object owner, string button)
        {
            Get<Button>(owner, button).PerformClick();
        }

        private static void SetForward(FaxTasksControl page, string number)
        {
            // The radio button is clicked rather than checked directly, so the page's click
            // handling runs as it would for a user, before the number is typed.
            Get<RadioButton>(page, "rbFaxForward").PerformClick();
            Get<TextBox>(page, "txtFaxForwardNumber").Text = number;
        }

        private static string Text(string key)
        {
            return ErrorManager.Strings.GetString(key);
        }

        [Fact]
        public void ShowsStoredReceiveMode()
        {
            using (var host = new TestHost())
            {
                // No mode set means print mode. The forward number box is disabled and Apply
                // starts disabled after loading.
                FaxTasksControl page = Open(host, new FaxReceiveSettings { DisplayMsgWhenFaxPrinted = true });
                Assert.True(Get<RadioButton>(page, "rbPrintFaxes").Checked);
                Assert.True(Get<CheckBox>(page, "chkPrintMessage").Checked);
                Assert.False(Get<TextBox>(page, "txtFaxForwardNumber").Enabled);
                Assert.False(Get<Button>(page, "applyButton").Enabled);
            }
            using (var host = new TestHost())
            {
                // This PC counts as the receiving host when MasterHostID equals the computer name,
                // an underscore and the port. Then receive mode is checked and forwarding stays
                // available.
                string me = AppUtilities.ComputerName + "_" + host.Device.PortName;
                FaxTasksControl page = Open(host, new FaxReceiveSettings { ReceiveToPC = true, MasterHostID = me, DisplayMsgWhenFaxUploaded = true });
                Assert.True(Get<RadioButton>(page, "rbReceiveFaxes").Checked);
                Assert.True(Get<CheckBox>(page, "chkReceiveFaxMessage").Checked);
                Assert.True(Get<RadioButton>(page, "rbFaxForward").Enabled);
            }
            using (var host = new TestHost())
            {
                // In forward mode the stored number is shown and the receive message check box is
                // disabled.
                FaxTasksControl page = Open(host, new FaxReceiveSettings { FaxForward = true, FaxForwardNumber = "555 0100" });
                Assert.True(Get<RadioButton>(page, "rbFaxForward").Checked);
                Assert.Equal("555 0100", Get<TextBox>(page, "txtFaxForwardNumber").Text);
                Assert.False(Get<CheckBox>(page, "chkReceiveFaxMessage").Enabled);
                Assert.False(Get<Button>(page, "applyButton").Enabled);
            }
        }

        [Fact]
        public void AnotherHostReceivingLocksThePage()
        {
            using (var host = new TestHost())
            {
                // A MasterHostID naming any other host disables every mode control, even though
                // receive mode is shown as checked.
                FaxTasksControl page = Open(host, new FaxReceiveSettings { ReceiveToPC = true, MasterHostID = "OTHERPC_NET001" });
                Assert.True(Get<RadioButton>(page, "rbReceiveFaxes").Checked);
                foreach (string name in new[] { "rbPrintFaxes", "chkPrintMessage", "rbReceiveFaxes", "chkReceiveFaxMessage", "rbFaxForward", "txtFaxForwardNumber" })
                    Assert.False(Get<Control>(page, name).Enabled, name);
            }
        }

        [Fact]
        public void NetworkReceiveToPCOffDisablesReceiveToPC()
        {
            using (var host = new TestHost("EnableNetworkReceiveToPC=false"))
            {
                FaxTasksControl page = Open(host);
                Assert.False(Get<RadioButton>(page, "rbReceiveFaxes").Enabled);
                Assert.True(Get<RadioButton>(page, "rbFaxForward").Enabled);

                // A refresh in print mode, then in forward mode, keeps it off; forward mode takes no message box.
                Get<ToolStripButton>(host.Main, "_refresh").PerformClick();
                Assert.False(Get<RadioButton>(page, "rbReceiveFaxes").Enabled);
                // The device is switched to forward mode between the two refreshes, so the second
                // refresh reloads forward mode.
                host.Device.Save(new FaxReceiveSettings { FaxForward = true, FaxForwardNumber = "5550100" });
                Get<ToolStripButton>(host.Main, "_refresh").PerformClick();
                Assert.True(Get<RadioButton>(page, "rbFaxForward").Checked);
                foreach (string name in new[] { "rbReceiveFaxes", "chkPrintMessage", "chkReceiveFaxMessage" })
                    Assert.False(Get<Control>(page, name).Enabled, name);
            }
        }

        [Theory]
        [InlineData("FaxEnabled", 700)]
        [InlineData("Connected", 904)]
        public void DeviceErrorShownOnOpening(string setting, int code)
        {
            using (var host = new TestHost())
            {
                // Each switched-off setting maps to its own code: the single message shown is that
                // code's error text, and RetrieveError returns the code as a string.
                host.Device.SetSetting(setting, "false");
                FaxTasksControl page = null;
                var shown = TestHost.Modal(() => page = Open(host), TestHost.Press(DialogResult.OK));
                Assert.Equal(new[] { ErrorManager.GetErrorText(code) }, shown);
                Assert.Equal(code.ToString(), page.RetrieveError());
            }
        }

        [Fact]
        public void RefreshShowsDeviceErrorAtOnce()
        {
            using (var host = new TestHost())
            {
                FaxTasksControl page = Open(host);
                host.Device.SetSetting("Connected", "false");
                // The error appears during the refresh click itself, not on the next opening.
                var shown = TestHost.Modal(() => Get<ToolStripButton>(host.Main, "_refresh").PerformClick(), TestHost.Press(DialogResult.OK));
                Assert.Equal(new[] { ErrorManager.GetErrorText(904) }, shown);
                Assert.Equal("904", page.RetrieveError());
            }
        }

        [Fact]
        public void DeviceWithoutOptionsHidesThem()
        {
            // The print message box is hidden, and the receive option and the note label are
            // removed from their containers rather than only hidden.
            using (var host = new TestHost("LedmDevice=true", "ReceiveToPCSupported=false"))
            {
                FaxTasksControl page = Open(host);
                var table = Get<TableLayoutPanel>(page, "tblPanelFaxOptions");
                table.Refresh();
                Assert.False(Get<CheckBox>(page, "chkPrintMessage").Visible);
                Assert.False(table.Controls.Contains(Get<RadioButton>(page, "rbReceiveFaxes")));
                Assert.False(Get<Panel>(page, "mainPanel").Controls.Contains(Get<Label>(page, "lblNote")));
            }
        }

        [Fact]
        public void ApplyWritesEachModeAndRefreshShowsIt()
        {
            using (var host = new TestHost())
            {
                FaxTasksControl page = Open(host);

                // Brackets and spaces in the number are accepted and stored as typed, and Apply is
                // disabled once the write succeeds.
                SetForward(page, "(555) 0100");
                Click(page, "applyButton");
                FaxReceiveSettings stored = host.Stored<FaxReceiveSettings>();
                Assert.True(stored.FaxForward);
                Assert.Equal("(555) 0100", stored.FaxForwardNumber);
                Assert.False(Get<Button>(page, "applyButton").Enabled);

                // An unsaved choice is dropped by a refresh, which shows the device's mode again.
                Get<RadioButton>(page, "rbPrintFaxes").PerformClick();
                Get<ToolStripButton>(host.Main, "_refresh").PerformClick();
                Assert.True(Get<RadioButton>(page, "rbFaxForward").Checked);
                Assert.Equal("(555) 0100", Get<TextBox>(page, "txtFaxForwardNumber").Text);

                // Applying receive mode records this PC with port NET001 as MasterHostID and
                // clears forwarding.
                Get<RadioButton>(page, "rbReceiveFaxes").PerformClick();
                Get<CheckBox>(page, "chkReceiveFaxMessage").Checked = true;
                Click(page, "applyButton");
                stored = host.Stored<FaxReceiveSettings>();
                Assert.True(stored.ReceiveToPC && stored.DisplayMsgWhenFaxUploaded && !stored.FaxForward);
                Assert.Equal(AppUtilities.ComputerName + "_NET001", stored.MasterHostID);

                // Applying print mode clears both ReceiveToPC and FaxForward.
                Get<RadioButton>(page, "rbPrintFaxes").PerformClick();
                Get<CheckBox>(page, "chkPrintMessage").Checked = true;
                Click(page, "applyButton");
                stored = host.Stored<FaxReceiveSettings>();
                Assert.True(stored.DisplayMsgWhenFaxPrinted && !stored.ReceiveToPC && !stored.FaxForward);

                // After the refresh, only the print mode's message box is ticked; the receive
                // message box is not.
                Get<ToolStripButton>(host.Main, "_refresh").PerformClick();
                Assert.True(Get<RadioButton>(page, "rbPrintFaxes").Checked);
                Assert.True(Get<CheckBox>(page, "chkPrintMessage").Checked);
                Assert.False(Get<CheckBox>(page, "chkReceiveFaxMessage").Checked);
            }
        }

        [Theory]
        [InlineData("")]
        [InlineData("555-CALL")]
        public void ForwardNumberRefused(string number)
        {
            // An empty number and one with letters each raise exactly one message. Nothing is
            // stored and Apply stays enabled.
            using (var host = new TestHost())
            {
                FaxTasksControl page = Open(host);
                SetForward(page, number);
                var shown = TestHost.Modal(() => Click(page, "applyButton"), TestHost.Press(DialogResult.OK));
                Assert.Equal(new[] { Text("res_err_invFaxNum2") }, shown);
                Assert.False(host.Stored<FaxReceiveSettings>().FaxForward);
                Assert.True(Get<Button>(page, "applyButton").Enabled);
            }
        }

        private static System.Action<Form> Password(string password)
        {
            // Fills in the password form and closes it with OK. The cast throws if the modal form
            // shown is of another type.
            return form =>
            {
                ((HPLaserJet.PasswordForm)form).Password = password;
                form.DialogResult = DialogResult.OK;
            };
        }

        [Fact]
        public void PasswordAskedUntilRight()
        {
            using (var host = new TestHost("AdminPassword=secret"))
            {
                FaxTasksControl page = Open(host);
                SetForward(page, "5550100");
                // The handlers are used in order: a wrong password, OK on the error message, then
                // the right password. The password form's caption is the device's model name, and
                // the number is stored only after the right password.
                var shown = TestHost.Modal(() => Click(page, "applyButton"),
                    Password("wrong"), TestHost.Press(DialogResult.OK), Password("secret"));
                Assert.Equal(new[] { host.Device.ModelName, Text("res_invalid_pw_entry"), host.Device.ModelName }, shown);
                Assert.Equal("5550100", host.Stored<FaxReceiveSettings>().FaxForwardNumber);
                Assert.False(Get<Button>(page, "applyButton").Enabled);
            }
        }

        [Fact]
        public void PasswordCancelLeavesDeviceUnchanged()
        {
            using (var host = new TestHost("AdminPassword=secret"))
            {
                FaxTasksControl page = Open(host);
                SetForward(page, "5550100");
                // Cancelling the password form stores nothing and leaves Apply enabled.
                TestHost.Modal(() => Click(page, "applyButton"), TestHost.Press(DialogResult.Cancel));
                Assert.False(host.Stored<FaxReceiveSettings>().FaxForward);
                Assert.True(Get<Button>(page, "applyButton").Enabled);
            }
        }

        [Fact]
        public void PrintsThePage()
        {
            using (var host = new TestHost())
            {
                FaxTasksControl page = Open(host);
                int pages = 0;
                // OK in the print dialog prints exactly one page.
                Get<PrintForm>(page, "printForm").PrintPage += (s, e) => pages++;
                TestHost.Modal(() => Get<ToolStripButton>(host.Main, "_print").PerformClick(), TestHost.Press(DialogResult.OK));
                Assert.Equal(1, pages);
            }
        }

        [Fact]
        public void HelpOpensTheFaxTasksTopic()
        {
            using (var host = new TestHost())
            {
                Open(host);
                // The help button is clicked on the main form, and the traced output must name the
                // page's topic.
                Assert.Contains("Help topic FaxTasks: 1007", TestHost.Traced(() => Get<ToolStripButton>(host.Main, "_help").PerformClick()));
            }
        }

        [Fact]
        public void UnsavedChangesPromptOnLeaving()
        {
            using (var host = new TestHost())
            {
                IPageSwitch page = Open(host);
                // Leaving with no edit gives no prompt. After an edit, No keeps the page and Yes
                // leaves it.
                Assert.True(page.SwitchToNextPage());

                SetForward((FaxTasksControl)page, "5550100");
                bool leave = true;
                var shown = TestHost.Modal(() => leave = page.SwitchToNextPage(), TestHost.Press(DialogResult.No));
                Assert.Equal(new[] { Text("res_page_changes_not_saved") }, shown);
                Assert.False(leave);
                TestHost.Modal(() => leave = page.SwitchToNextPage(), TestHost.Press(DialogResult.Yes));
                Assert.True(leave);
            }
        }
    }
}
