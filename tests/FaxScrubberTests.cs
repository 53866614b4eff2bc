/*
 * Drives the fax scrubber page through a TestHost and checks it against the limits the fax log
 * processor holds for each port. The helpers reach the page's private controls by field name and
 * fill or clear each limit's check box and text box pair. They also assert what the page shows.
 * Stored limits are read from the FaxLogProcessor found among the view processor's startup
 * modules, so each test can compare what the page shows with what the device keeps. Tests cover
 * showing, applying, refreshing, reopening, refused input, the page configuration flag, printing
 * and the prompt on leaving.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPFaxUtilities;
using Com.HP.App.HPToolkit;
using TMGDevelopment.Windows.Forms;
using Xunit;

namespace ZenvaRex.Tests
{
    public class FaxScrubberTests
    {
        private static FaxLogProcessor Processor(TestHost host)
        {
            // Both casts throw if the objects registered under these keys are of another type.
            return (FaxLogProcessor)((ViewProcessor)host.Device["ViewProcessor"]).StartupModules["FaxLogProcessor"];
        }

        private static string Text(TestHost host, string key)
        {
            return ((ViewProcessor)host.Device["ViewProcessor"]).StringFactory.GetString(key);
        }

        private static T Get<T>(Control page, string field)
        {
            return TestHost.Get<T>(page, field);
        }

        /// <summary>
        /// A null text stands for an unticked limit: the check box is cleared and the text box
        /// keeps its old text. Any other text, the empty string included, ticks the box first and
        /// then writes the text.
        /// </summary>
        private static void Set(Control page, string box, string text)
        {
            Get<CheckBox>(page, box + "CheckBox").Checked = text != null;
            if (text != null)
                Get<TextBox>(page, box + "TextBox").Text = text;
        }

        private static void Click(TestHost host, string button)
        {
            TestHost.Get<ToolStripButton>(host.Main, button).PerformClick();
        }

        /// <summary>
        /// A null expectation means that limit is off: its check box is unticked and its text box
        /// disabled, and its text is not compared. Every call also requires Apply to be disabled,
        /// so a call only fits where no unapplied edit should remain.
        /// </summary>
        private static void AssertShows(Control page, string days, string size)
        {
            Assert.Equal(days != null, Get<CheckBox>(page, "numDaysCheckBox").Checked);
            Assert.Equal(days != null, Get<TextBox>(page, "numDaysTextBox").Enabled);
            if (days != null)
                Assert.Equal(days, Get<TextBox>(page, "numDaysTextBox").Text);
            Assert.Equal(size != null, Get<CheckBox>(page, "numBytesCheckBox").Checked);
            Assert.Equal(size != null, Get<TextBox>(page, "numBytesTextBox").Enabled);
            if (size != null)
                Assert.Equal(size, Get<TextBox>(page, "numBytesTextBox").Text);
            Assert.False(Get<OOVButton>(page, "applyButton").Enabled);
        }

        [Fact]
        public void ShowsStoredLimits()
        {
            using (var host = new TestHost())
            {
                // A size of 0 is stored, and the page shows that limit as off, which is why the
                // expectation is null. A freshly built main form and a page built straight from
                // the device must both show it.
                Processor(host).SetScrubberLimits("NET001", 30, 0);
                using (var main = new MainForm(host.StateFolder))
                    AssertShows(main.ShowPage<FaxScrubberControl>(), "30", null);
                using (var page = new FaxScrubberControl(host.Device))
                    AssertShows(page, "30", null);
            }
        }

        [Fact]
        public void ApplyStoresLimitsAndRefreshOrReopenShowsThem()
        {
            using (var host = new TestHost())
            {
                var page = host.Main.ShowPage<FaxScrubberControl>();
                AssertShows(page, null, null);
                Set(page, "numDays", "45");
                Set(page, "numBytes", "200");
                Get<OOVButton>(page, "applyButton").PerformClick();
                ScrubberLimits stored = Processor(host).ScrubberLimits("NET001");
                // The limits are stored only under NET001. The USB001 port stays null, so limits
                // are kept per port.
                Assert.Equal(new[] { 45, 200 }, new[] { stored._numDays, stored._numBytes });
                Assert.Null(Processor(host).ScrubberLimits("USB001"));
                Assert.False(Get<OOVButton>(page, "applyButton").Enabled);

                // Edits made after Apply are dropped by a refresh. They are also not seen by a new
                // main form over the same state folder.
                Set(page, "numDays", "7");
                Set(page, "numBytes", null);
                Click(host, "_refresh");
                AssertShows(page, "45", "200");
                using (var reopened = new MainForm(host.StateFolder))
                    AssertShows(reopened.ShowPage<FaxScrubberControl>(), "45", "200");

                // Unticking a limit and applying stores it as 0, and after a refresh the page
                // shows that limit as off.
                Set(page, "numBytes", null);
                Get<OOVButton>(page, "applyButton").PerformClick();
                stored = Processor(host).ScrubberLimits("NET001");
                Assert.Equal(new[] { 45, 0 }, new[] { stored._numDays, stored._numBytes });
                Click(host, "_refresh");
                AssertShows(page, "45", null);
            }
        }

        /// <summary>
        /// Zero, empty, fractional and non-numeric texts each raise exactly one message box, which
        /// the handler closes with OK. Nothing is stored for the port, and Apply stays enabled so
        /// the value can be corrected.
        /// </summary>
        [Theory]
        [InlineData("numDays", "0")]
        [InlineData("numDays", "")]
        [InlineData("numBytes", "1.5")]
        [InlineData("numBytes", "ten")]
        public void ValueNotAWholeNumberOfAtLeastOneIsRefused(string box, string text)
        {
            using (var host = new TestHost())
            {
                var page = host.Main.ShowPage<FaxScrubberControl>();
                Set(page, "numDays", "30");
                Set(page, box, text);
                var shown = TestHost.Modal(() => Get<OOVButton>(page, "applyButton").PerformClick(), TestHost.Press(DialogResult.OK));
                Assert.Equal(new[] { Text(host, "res_invalid_errors") }, shown);
                Assert.Null(Processor(host).ScrubberLimits("NET001"));
                Assert.True(Get<OOVButton>(page, "applyButton").Enabled);
            }
        }

        [Fact]
        public void OneArgumentConstructorMarksPageAsNeedingStartupModules()
        {
            using (var host = new TestHost())
            {
                // Showing the page through the main form leaves needStartupModulesSpecified false.
                // The one-argument constructor sets both flags and writes them to
                // UIConfiguration.xml in the state folder, as the file read back from disk shows.
                host.Main.ShowPage<FaxScrubberControl>();
                PageType scrubber = host.Stored<UIConfiguration>().PageList.Single(p => p.name == "FaxScrubber");
                Assert.False(scrubber.Content.needStartupModulesSpecified);

                new FaxScrubberControl(host.Device).Dispose();
                scrubber = host.Stored<UIConfiguration>().PageList.Single(p => p.name == "FaxScrubber");
                Assert.True(scrubber.Content.needStartupModulesSpecified);
                Assert.True(scrubber.Content.needStartupModules);
                Assert.Contains("needStartupModules=\"true\"", File.ReadAllText(Path.Combine(host.StateFolder, "UIConfiguration.xml")));
            }
        }

        /// <summary>
        /// Cancel in the print dialog prints no page, while OK prints exactly one.
        /// </summary>
        [Theory]
        [InlineData(DialogResult.OK, 1)]
        [InlineData(DialogResult.Cancel, 0)]
        public void PrintsThePageWhenThePrintDialogIsAccepted(DialogResult answer, int pages)
        {
            using (var host = new TestHost())
            {
                var page = host.Main.ShowPage<FaxScrubberControl>();
                int printed = 0;
                Get<PrintForm>(page, "printForm").PrintPage += (s, e) => printed++;
                TestHost.Modal(() => Click(host, "_print"), TestHost.Press(answer));
                Assert.Equal(pages, printed);
            }
        }

        [Fact]
        public void LeavingWithUnappliedChangesAsksFirst()
        {
            using (var host = new TestHost())
            {
                IPageSwitch page = host.Main.ShowPage<FaxScrubberControl>();
                // With no edit made, the page can be left without any prompt. After an edit, No
                // keeps the page, while Yes leaves it and drops the edit, so nothing is stored.
                Assert.True(page.SwitchToNextPage());
                Set((Control)page, "numDays", "30");
                bool leave = true;
                var shown = TestHost.Modal(() => leave = page.SwitchToNextPage(), TestHost.Press(DialogResult.No));
                Assert.Equal(new[] { Text(host, "res_page_changes_not_saved") }, shown);
                Assert.False(leave);
                TestHost.Modal(() => leave = page.SwitchToNextPage(), TestHost.Press(DialogResult.Yes));
                Assert.True(leave);
                Assert.Null(Processor(host).ScrubberLimits("NET001"));
            }
        }
    }
}
