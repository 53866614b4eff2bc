/*
 * Drives the phone book import, wizard and export dialogs through TestHost.Modal. Modal runs an
 * action that blocks in ShowDialog and hands the shown form to a callback, which sets controls and
 * clicks buttons. The Import helper writes the sample text into the host's state folder and picks
 * a source and that file in ImportPhoneBook. It then has the dialog's importer parse the file, and
 * the theories check the parsed entries or the recorded fault. Other tests check the choice the
 * wizard returns, the stream the export dialog opens, and that a file which cannot be made keeps
 * the export dialog open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZenvaRex.Tests
{
    /// <summary>The phone book's import/export dialogs and the importers, as the page uses them.</summary>
    public class PhoneBookImportExportTests
    {
        /// <summary>Picks the source and the file in the import dialog, finishes it and parses the file.</summary>
        private static IPhoneBookImport Import(TestHost host, string source, string text, out bool parsed)
        {
            // The name is fixed. A null text skips the write, so the missing-file row in
            // RefusesAMissingFileOrOneWithoutEntries expects parsing to fail with
            // FileNotFoundException.
            string file = Path.Combine(host.StateFolder, "import.txt");
            if (text != null)
                File.WriteAllText(file, text);
            using (var dialog = new ImportPhoneBook(host.Device))
            {
                DialogResult result = DialogResult.None;
                // ShowDialog blocks until the form closes, so result is assigned only after the
                // callback has clicked OK.
                TestHost.Modal(() => result = dialog.ShowDialog(), form =>
                {
                    // source is a radio button name such as rdoOutlook; it decides which importer
                    // dialog.PhoneBook gives back.
                    TestHost.Get<RadioButton>(form, source).Checked = true;
                    TestHost.Get<TextBox>(form, "tbxBrowse").Text = file;
                    TestHost.Get<Button>(form, "btnOk").PerformClick();
                });
                // Parsing happens only after the dialog closed with OK, and the importer is taken
                // out before the using block disposes the dialog.
                Assert.Equal(DialogResult.OK, result);
                IPhoneBookImport book = dialog.PhoneBook;
                // Success comes back as a bool; the importer keeps its entries, OverwriteEntries
                // and LastException for the caller to read.
                parsed = book.ParsePhoneBook(dialog.File);
                return book;
            }
        }

        /// <summary>
        /// Rows give the source, the expected OverwriteEntries, the file, then entries as speed
        /// dial|name|fax|members|is group. For Outlook, Ann's name joins first, middle and last
        /// names and takes Business Fax 555 0101, not Business Phone. Bob has no fax and is
        /// dropped. The company-only row takes its company as name and Home Fax, and becomes number
        /// 2. Only the exported phone book keeps the file's own numbers, such as 7, keeps an empty
        /// row, and puts members in GroupEntries with no fax.
        /// </summary>
        [Theory]
        [InlineData("rdoOutlook", false,
            "\"Title\",\"First Name\",\"Middle Name\",\"Last Name\",\"Company\",\"Business Fax\",\"Business Phone\",\"Home Fax\"\r\n" +
            "\"\",\"Ann\",\"M.\",\"Lee\",\"Acme\",\"555 0101\",\"555 0100\",\"\"\r\n" +
            "\"\",\"Bob\",\"\",\"Ray\",\"\",\"\",\"555 0200\",\"\"\r\n" +
            "\"\",\"\",\"\",\"\",\"Blue Shop, Inc.\",\"\",\"\",\"555 0303\"\r\n",
            "1|Ann M. Lee|555 0101||False", "2|Blue Shop, Inc.|555 0303||False")]
        [InlineData("rdoOutlookExpress", false,
            "Name,E-mail Address,Home Fax,Business Fax\r\nCarl Dunn,carl@example.com,,555 0404\r\nDana,dana@example.com,555 0505,\r\n",
            "1|Carl Dunn|555 0404||False", "2|Dana|555 0505||False")]
        [InlineData("rdoLotusNotes", false,
            "FirstName:  Eve\r\nLastName:  Stone\r\nOfficeFAXPhoneNumber:  555 0606\r\n\fFullName:  Frank Hill\r\nMailAddress:  frank@example.com\r\nHomeFAXPhoneNumber:  555 0707\r\n",
            "1|Eve Stone|555 0606||False", "2|Frank Hill|555 0707||False")]
        [InlineData("rdoExportedPB", true,
            "\"SpeedDialNum\",\"Name\",\"FaxNumberOrGroupInfo\",\"IsGroup\"\r\n\"1\",\"Ann\",\"555 0101\",\"False\"\r\n\"2\",\"\",\"\",\"False\"\r\n\"7\",\"Sales\",\"1,5\",\"True\"\r\n",
            "1|Ann|555 0101||False", "2||||False", "7|Sales||1,5|True")]
        public void ImportsTheChosenSourcesFile(string source, bool overwrite, string text, params string[] expected)
        {
            using (var host = new TestHost())
            {
                bool parsed;
                IPhoneBookImport book = Import(host, source, text, out parsed);
                // On a failed parse the assertion shows the importer's exception message.
                Assert.True(parsed, book.LastException == null ? "" : book.LastException.Message);
                Assert.Equal(overwrite, book.OverwriteEntries);
                // Null and empty fields join to nothing, which gives the runs of "|" in the
                // expected strings.
                Assert.Equal(expected, book.PhoneBookEntries.Select(e => string.Join("|", e.SpeedDialNumber, e.Name, e.FaxNumber, e.GroupEntries, e.IsGroup)));
            }
        }

        /// <summary>
        /// Text null means no file is written. A format fault is matched by message, any other by
        /// type name. An Outlook file with only Business Phone has no fax column and gives
        /// NoEntrySet, and so does a header-only exported file. A wrong header gives InvalidHeader,
        /// and a group with no members gives InvalidEntry.
        /// </summary>
        [Theory]
        [InlineData("rdoOutlook", null, "FileNotFoundException")]
        [InlineData("rdoOutlook", "\"First Name\",\"Last Name\",\"Business Phone\"\r\n\"Bob\",\"Ray\",\"555 0200\"\r\n", "NoEntrySet")]
        [InlineData("rdoLotusNotes", "", "NoEntrySet")]
        [InlineData("rdoExportedPB", "\"SpeedDialNum\",\"Name\",\"FaxNumberOrGroupInfo\",\"IsGroup\"\r\n", "NoEntrySet")]
        [InlineData("rdoExportedPB", "\"Name\",\"Fax\"\r\n\"Ann\",\"555\"\r\n", "InvalidHeader")]
        [InlineData("rdoExportedPB", "\"SpeedDialNum\",\"Name\",\"FaxNumberOrGroupInfo\",\"IsGroup\"\r\n\"3\",\"Sales\",\"\",\"True\"\r\n", "InvalidEntry")]
        public void RefusesAMissingFileOrOneWithoutEntries(string source, string text, string fault)
        {
            using (var host = new TestHost())
            {
                bool parsed;
                IPhoneBookImport book = Import(host, source, text, out parsed);
                Assert.False(parsed);
                // A failed parse leaves no entries at all, not the rows read before the fault.
                Assert.Empty(book.PhoneBookEntries);
                if (book.LastException is ImportPhoneBookFormatException)
                    Assert.Equal(fault, book.LastException.Message);
                else
                    Assert.Equal(fault, book.LastException.GetType().Name);
            }
        }

        [Fact]
        public void WizardStartsWithTheGivenMethodAndGivesThePick()
        {
            using (var host = new TestHost())
            using (var wizard = new ImportExportPhoneBook(host.Device))
            {
                // Set before ShowDialog, this checks rdoExport on open; switching to import then
                // shows Choice follows the button at OK, not the initial value.
                wizard.InitialTransferMethod = TransferPhoneBookMethod.Export;
                DialogResult result = DialogResult.None;
                TestHost.Modal(() => result = wizard.ShowDialog(), form =>
                {
                    Assert.True(TestHost.Get<RadioButton>(form, "rdoExport").Checked);
                    TestHost.Get<RadioButton>(form, "rdoImport").Checked = true;
                    TestHost.Get<Button>(form, "btnOk").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(TransferPhoneBookMethod.Import, wizard.Choice);
            }
        }

        [Fact]
        public void ExportOpensTheFileWithCsvAdded()
        {
            using (var host = new TestHost())
            using (var export = new ExportPhoneBook(host.Device))
            {
                // The name has no extension; at OK the dialog adds ".csv" and opens the stream
                // itself.
                string file = Path.Combine(host.StateFolder, "book");
                DialogResult result = DialogResult.None;
                TestHost.Modal(() => result = export.ShowDialog(), form =>
                {
                    TestHost.Get<TextBox>(form, "tbxBrowse").Text = file;
                    TestHost.Get<Button>(form, "btnOk").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(file + ".csv", export.ExportFileStream.Name);
                // The caller closes the stream the dialog opened, releasing the file in the state
                // folder.
                export.ExportFileStream.Close();
                Assert.True(File.Exists(file + ".csv"));
            }
        }

        /// <summary>
        /// One path names a missing folder; the other treats settings.txt in the state folder as a
        /// folder.
        /// </summary>
        [Theory]
        [InlineData("no-such-folder/book.csv")]
        [InlineData(@"settings.txt\book")]
        public void ExportStaysOpenWhenTheFileCannotBeMadeAndBackReturnsRetry(string path)
        {
            using (var host = new TestHost())
            using (var export = new ExportPhoneBook(host.Device))
            {
                DialogResult result = DialogResult.None;
                var shown = TestHost.Modal(() => result = export.ShowDialog(), form =>
                {
                    TestHost.Get<TextBox>(form, "tbxBrowse").Text = Path.Combine(host.StateFolder, path);
                    // OK raises a message box; the nested Modal presses its OK button and returns
                    // the texts shown.
                    var messages = TestHost.Modal(() => TestHost.Get<Button>(form, "btnOk").PerformClick(), TestHost.Press(DialogResult.OK));
                    Assert.Equal(new[] { "The file cannot be written. Check the file name and that you may write to that folder." }, messages);
                    // After the message the dialog stays shown for another path; Back then closes
                    // it with Retry and leaves no stream.
                    Assert.True(form.Visible);
                    TestHost.Get<Button>(form, "btnBack").PerformClick();
                });
                Assert.Equal(DialogResult.Retry, result);
                Assert.Null(export.ExportFileStream);
            }
        }
    }
}
