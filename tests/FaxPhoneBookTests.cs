/*
 * Tests the fax phone-book page (FaxPhoneBookControl), whose list always has one row per device
 * slot, filled or empty. Store writes entries in a compact "id|name|fax" or "id|name|g:members"
 * form, and Rows and Stored render the page and the device back into that form, so one string can
 * be compared with either. Dialogs are answered through TestHost.Modal in the order they open.
 * Fill and Cancel are answers that type into a dialog and click its buttons through BeginInvoke,
 * so the click runs after the answer returns and a message box it raises becomes the next dialog
 * Modal sees. Refusal messages are compared with resource strings looked up through Text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Com.HP.App.HPAppTools;
using Com.HP.HPXML.PLSXML;
using Xunit;

namespace ZenvaRex.Tests
{
    public class FaxPhoneBookTests
    {
        /// <summary>
        /// Team is a group whose members are slots 1 and 2.
        /// </summary>
        private const string Ann = "1|Ann|555-1000", Bob = "2|Bob|555-2000", Team = "3|Team|g:1,2";

        /// <summary>Stores the phone book ("id|name|fax" or "id|name|g:members") on the device,
        /// then starts a main window on it and shows the page.</summary>
        private static FaxPhoneBookControl Open(TestHost host, params string[] dials)
        {
            // The book must be on the device before the window is built, so the page loads it on
            // first show.
            Store(host, dials);
            // A second main window on the same state folder; it is disposed together with the
            // host's main window.
            var main = new MainForm(host.StateFolder);
            host.Main.Disposed += (s, e) => main.Dispose();
            main.Show();
            // Any dialog this first show opens is not answered here, so Open suits only a device
            // without errors.
            return main.ShowPage<FaxPhoneBookControl>();
        }

        private static void Store(TestHost host, params string[] dials)
        {
            // A "g:" value makes a group: its fax number is empty and GroupEntries holds the
            // comma-separated member ids; plain entries keep GroupEntries null. Ids are parsed as
            // sbyte.
            host.Device.Save(new FaxPhoneBook
            {
                SpeedDials = dials.Select(d => d.Split('|')).Select(p => new SpeedDialEntryType
                {
                    EntryID = sbyte.Parse(p[0]), Name = p[1],
                    FaxNumber = p[2].StartsWith("g:") ? "" : p[2], GroupEntries = p[2].StartsWith("g:") ? p[2].Substring(2) : null
                }).ToArray()
            });
        }

        /// <summary>The rows in use, in list order, in the Store format.</summary>
        private static string[] Rows(FaxPhoneBookControl page)
        {
            // Empty slots have an empty name and fax, so they are dropped; a group's members come
            // from the item's Tag and join with commas, which matches the Store form.
            return List(page).Items.Cast<ListViewItem>().Where(i => i.SubItems[1].Text + i.SubItems[2].Text != "").Select(i =>
            {
                GroupInfo group = ((TagEntryInfo)i.Tag).GroupInfo;
                return i.Text + "|" + i.SubItems[1].Text + "|" + (group.IsGroup ? "g:" + string.Join(",", group.GroupEntryInfo) : i.SubItems[2].Text);
            }).ToArray();
        }

        private static string[] Stored(TestHost host)
        {
            // A non-null GroupEntries marks a group, which mirrors Store; a null SpeedDials
            // becomes empty so a cleared book compares as empty.
            return (host.Stored<FaxPhoneBook>().SpeedDials ?? new SpeedDialEntryType[0]).Select(d => d.EntryID + "|" + d.Name + "|" + (d.GroupEntries != null ? "g:" + d.GroupEntries : d.FaxNumber)).ToArray();
        }

        private static ListView List(FaxPhoneBookControl page) { return TestHost.Get<ListView>(page, "lstPhoneBook"); }

        private static T Field<T>(object owner, string name) { return TestHost.Get<T>(owner, name); }

        /// <summary>
        /// Sets every row, so rows not named are deselected; this replaces the whole selection
        /// rather than adding to it.
        /// </summary>
        private static void Select(FaxPhoneBookControl page, params string[] ids)
        {
            foreach (ListViewItem item in List(page).Items)
                item.Selected = ids.Contains(item.Text);
        }

        private static void Click(object owner, string button) { Field<Button>(owner, button).PerformClick(); }

        /// <summary>An answer that types into the dialog's fields (name, text, ...) and then clicks
        /// its button (after the answer returns, so a message box it opens is the next dialog).</summary>
        private static Action<Form> Fill(string button, params string[] fields)
        {
            return f =>
            {
                // fields comes in control-name and text pairs, for example "txtName", "Anne",
                // "txtFaxID", "555-1001".
                for (int i = 0; i < fields.Length; i += 2)
                    Field<Control>(f, fields[i]).Text = fields[i + 1];
                f.BeginInvoke((Action)(() => Click(f, button)));
            };
        }

        /// <summary>An answer to a dialog's refusal message: OK, then Cancel in the dialog.</summary>
        private static Action<Form> Cancel(Func<Form> dialog)
        {
            // Closes the refusal with OK, then queues a Cancel click on the dialog; dialog is read
            // only when this runs, because the earlier answer stores it after this answer has been
            // built.
            return f => { f.DialogResult = DialogResult.OK; dialog().BeginInvoke((Action)(() => Click(dialog(), "btnCancel"))); };
        }

        private static readonly Action<Form> OK = TestHost.Press(DialogResult.OK), Yes = TestHost.Press(DialogResult.Yes);

        /// <summary>
        /// Looks up the page's text for a resource key, so expected messages follow the resource
        /// table.
        /// </summary>
        private static string Text(string key) { return ErrorManager.Strings.GetString(key); }

        /// <summary>
        /// Orders rows by numeric id, so "4" sorts before "10"; Rows follows list order, which
        /// sorting can change.
        /// </summary>
        private static string[] ById(IEnumerable<string> rows) { return rows.OrderBy(r => int.Parse(r.Split('|')[0])).ToArray(); }

        [Fact]
        public void LoadsOneRowPerDeviceSlot()
        {
            using (var host = new TestHost())
            {
                FaxPhoneBookControl page = Open(host, Ann, Team);
                // Two entries still give 100 rows, one per slot.
                Assert.Equal(100, List(page).Items.Count);
                Assert.Equal(new[] { Ann, Team }, Rows(page));
                Assert.Null(page.RetrieveError());
                // Nothing has changed yet, so Apply starts disabled.
                Assert.False(Field<Button>(page, "btnApply").Enabled);
            }
        }

        [Theory]
        [InlineData("FaxEnabled", "700")]
        [InlineData("Connected", "904")]
        public void DeviceErrorIsShownWhenThePageIsBuilt(string setting, string code)
        {
            using (var host = new TestHost())
            {
                // Turning either setting off makes the page show an error while it is built;
                // RetrieveError then returns the code whose text was shown.
                host.Device.SetSetting(setting, "false");
                FaxPhoneBookControl page = null;
                var shown = TestHost.Modal(() => page = host.Main.ShowPage<FaxPhoneBookControl>(), OK);
                Assert.Equal(new[] { ErrorManager.GetErrorText(int.Parse(code)) }, shown);
                Assert.Equal(code, page.RetrieveError());
            }
        }

        [Fact]
        public void AddFillsTheFirstEmptySlot()
        {
            using (var host = new TestHost())
            {
                // Only slot 2 is in use, so Add puts the new entry into slot 1, the first empty
                // one, and enables Apply.
                FaxPhoneBookControl page = Open(host, Bob);
                Field<TextBox>(page, "txtContactName").Text = "Ann";
                Field<TextBox>(page, "txtFaxNumber").Text = "555-1000";
                Click(page, "btnAdd");
                Assert.Equal(new[] { Ann, Bob }, Rows(page));
                Assert.True(Field<Button>(page, "btnApply").Enabled);
            }
        }

        [Theory]
        [InlineData("Ann", "555-10x0", "res_err_invFaxNum2")]
        [InlineData("Ann\u20ac", "555", "res_err_invDialPrefix2")]
        public void AddRefusesInvalidCharacters(string name, string fax, string message)
        {
            using (var host = new TestHost())
            {
                FaxPhoneBookControl page = Open(host);
                Field<TextBox>(page, "txtContactName").Text = name;
                Field<TextBox>(page, "txtFaxNumber").Text = fax;
                var shown = TestHost.Modal(() => Click(page, "btnAdd"), OK);
                // StartsWith, because the shown message may go on after the resource text.
                Assert.StartsWith(Text(message), shown[0]);
                Assert.Empty(Rows(page));
                // The refused fax text stays in its box for correction, and no row is added.
                Assert.Equal(fax, Field<TextBox>(page, "txtFaxNumber").Text);
            }
        }

        [Theory]
        [InlineData("update")]
        [InlineData("double-click")]
        [InlineData("enter")]
        public void UpdateEditsTheEntryInItsDialog(string how)
        {
            using (var host = new TestHost())
            {
                FaxPhoneBookControl page = Open(host, Ann, Bob);
                Select(page, "1");
                // The Update button, a double-click and the Enter key ('\r') all open the same
                // edit dialog; the two handlers are called by name through TestHost.Call.
                Action open = how == "update" ? () => Click(page, "btnUpdate")
                    : how == "double-click" ? (Action)(() => TestHost.Call(page, "lstPhoneBook_DoubleClick", List(page), EventArgs.Empty))
                    : () => TestHost.Call(page, "lstPhoneBook_KeyPress", List(page), new KeyPressEventArgs('\r'));
                TestHost.Modal(open, Fill("btnOk", "txtName", "Anne", "txtFaxID", "555-1001"));
                Assert.Equal(new[] { "1|Anne|555-1001", Bob }, Rows(page));
            }
        }

        [Theory]
        [InlineData("Ann", "55x", "res_err_invFaxNum2")]
        [InlineData("Ann\u20ac", "555", "res_err_invDialPrefix2")]
        public void UpdateDialogRefusesInvalidEntries(string name, string fax, string message)
        {
            using (var host = new TestHost())
            {
                FaxPhoneBookControl page = Open(host, Ann);
                Select(page, "1");
                Form dialog = null;
                // The first answer stores the dialog and types bad values, and the second closes
                // the refusal and cancels; shown[0] belongs to the dialog itself, so the refusal
                // is shown[1].
                var shown = TestHost.Modal(() => Click(page, "btnUpdate"),
                    f => { dialog = f; Fill("btnOk", "txtName", name, "txtFaxID", fax)(f); }, Cancel(() => dialog));
                Assert.StartsWith(Text(message), shown[1]);
                Assert.Equal(new[] { Ann }, Rows(page));
            }
        }

        [Fact]
        public void NewGroupFromSelectedEntriesThenEditIt()
        {
            using (var host = new TestHost())
            {
                // Slots 3 and 4 are free, so the new group from the two selected entries takes
                // slot 3.
                FaxPhoneBookControl page = Open(host, Ann, Bob, "5|Cy|555-5000");
                Select(page, "1", "2");
                TestHost.Modal(() => Click(page, "btnNewEditGroup"), Fill("btnOK", "txtBoxGroupName", "Team"));
                Assert.Equal(new[] { Ann, Bob, Team, "5|Cy|555-5000" }, Rows(page));
                Select(page, "3");
                // Update on a group row opens the group dialog; selecting entry 5 there and
                // calling addButton_Click adds it to the members before the rename.
                TestHost.Modal(() => Click(page, "btnUpdate"), f =>
                {
                    foreach (ListViewItem item in Field<ListView>(f, "lstViewSpeedDial").Items)
                        item.Selected = item.Text == "5";
                    TestHost.Call(f, "addButton_Click", null, EventArgs.Empty);
                    Fill("btnOK", "txtBoxGroupName", "All")(f);
                });
                // Members stay in ascending order: "1,2" plus 5 gives "1,2,5".
                Assert.Equal("3|All|g:1,2,5", Rows(page)[2]);
            }
        }

        /// <summary>
        /// An empty name is refused first; a named group with no entry selected on the page is
        /// refused for having no member.
        /// </summary>
        [Theory]
        [InlineData("", "res_FSW_Invalid_Entry_Intro")]
        [InlineData("Team", "res_fax_pb_group_select_group_entry")]
        public void GroupNeedsANameAndAMember(string name, string message)
        {
            using (var host = new TestHost())
            {
                FaxPhoneBookControl page = Open(host, Ann);
                Form dialog = null;
                var shown = TestHost.Modal(() => Click(page, "btnNewEditGroup"),
                    f => { dialog = f; Fill("btnOK", "txtBoxGroupName", name)(f); }, Cancel(() => dialog));
                Assert.Equal(Text(message), shown[1]);
                Assert.Equal(new[] { Ann }, Rows(page));
            }
        }

        [Theory]
        [InlineData(false, "4")]
        [InlineData(true, "10")]
        public void MoveTakesGroupsAlongAfterSorting(bool toRow, string to)
        {
            using (var host = new TestHost())
            {
                FaxPhoneBookControl page = Open(host, "1|Zed|555-1000", Bob, Team);
                // Sorting by name puts Bob's row first, so the move has to follow entries by id
                // and not by list position.
                TestHost.Call(page, "lstPhoneBook_ColumnClick", List(page), new ColumnClickEventArgs(1));
                Assert.Equal("2", List(page).Items[0].Text);
                TestHost.Modal(() => Click(page, "btnMove"), f =>
                {
                    // With the radio on, entry 1 goes to row 10; with it off and the box empty, it
                    // goes to the next empty slot, which here is 4.
                    Field<RadioButton>(f, "moveRowToRadioButton").Checked = toRow;
                    Fill("btnOK", "moveRowFromTextBox", "1", "moveRowToTextBox", toRow ? to : "")(f);
                });
                // The group's member id follows the moved entry: "1,2" becomes "2,4" or "2,10",
                // listed in ascending order.
                Assert.Equal(new[] { Bob, "3|Team|g:2," + to, to + "|Zed|555-1000" }, ById(Rows(page)));
                Click(page, "btnApply");
                // The device gets the same entries as the sorted page, kept in id order.
                Assert.Equal(ById(Rows(page)), Stored(host));
            }
        }

        /// <summary>
        /// Cases: an empty source slot 4, a target 2 already in use, and a source that is not a
        /// number or lies past slot 100.
        /// </summary>
        [Theory]
        [InlineData("4", "", "res_fax_pb_entry_empty_msg")]
        [InlineData("1", "2", "res_fax_pb_entry_existing_msg")]
        [InlineData("x", "", "res_fax_pb_entry_valid_number_msg")]
        [InlineData("101", "", "res_fax_pb_entry_valid_number_msg")]
        public void MoveRefusals(string from, string to, string message)
        {
            using (var host = new TestHost())
            {
                FaxPhoneBookControl page = Open(host, Ann, Bob);
                Form dialog = null;
                var shown = TestHost.Modal(() => Click(page, "btnMove"), f =>
                {
                    dialog = f;
                    Field<RadioButton>(f, "moveRowToRadioButton").Checked = to != "";
                    Fill("btnOK", "moveRowFromTextBox", from, "moveRowToTextBox", to)(f);
                }, Cancel(() => dialog));
                Assert.Equal(Text(message), shown[1]);
                // A refused move leaves both entries where they were.
                Assert.Equal(new[] { Ann, Bob }, Rows(page));
            }
        }

        [Fact]
        public void ImportThatFillsTheBookLeavesNoNewGroupAndMoveToNextEmptyIsRefused()
        {
            using (var host = new TestHost())
            {
                // 98 entries fill slots 1 to 98; the two imported contacts take 99 and 100.
                FaxPhoneBookControl page = Open(host, Enumerable.Range(1, 98).Select(i => i + "|N" + i + "|555").ToArray());
                string file = Path.Combine(host.StateFolder, "contacts.csv");
                File.WriteAllText(file, "First Name,Last Name,Business Fax\r\nCy,Dee,555-3000\r\nEd,Fay,555-4000\r\n");
                // The first dialog is answered OK and the next gets the file path, so the default
                // choice does the import.
                TestHost.Modal(() => Click(page, "btnImportExportPhoneBook"), OK, Fill("btnOk", "tbxBrowse", file));
                Assert.Equal(100, Rows(page).Length);
                // No slot is free, so a new group cannot be made.
                Assert.False(Field<Button>(page, "btnNewEditGroup").Enabled);
                TestHost.Modal(() => Click(page, "btnMove"), f =>
                {
                    Field<TextBox>(f, "moveRowFromTextBox").Text = "1";
                    // Moving to the next empty slot is refused, and the move dialog stays open
                    // until it is cancelled.
                    Assert.Equal(new[] { Text("res_fax_pb_no_empty_entry_msg") }, TestHost.Modal(() => Click(f, "btnOK"), OK));
                    Assert.True(f.Visible);
                    Click(f, "btnCancel");
                });
                Assert.Equal("1|N1|555", Rows(page)[0]);
            }
        }

        [Fact]
        public void DeleteDropsMembersAndGroups()
        {
            using (var host = new TestHost())
            {
                // Solo's only member is 2, and Duo's is 5.
                FaxPhoneBookControl page = Open(host, Ann, Bob, Team, "4|Solo|g:2", "5|Cy|555-5000", "6|Duo|g:5");
                Select(page, "2", "6");
                // Deleting entry 2 removes it from Team and leaves Solo with no members, so Solo
                // goes too; deleting group 6 keeps its member Cy.
                Assert.Equal(Text("res_fax_pb_delete_items"), TestHost.Modal(() => Click(page, "btnDelete"), Yes)[0]);
                Assert.Equal(new[] { Ann, "3|Team|g:1", "5|Cy|555-5000" }, Rows(page));
                Click(page, "btnApply");
                Assert.Equal(Rows(page), Stored(host));
            }
        }

        [Fact]
        public void DeleteAllAsksThenEmptiesTheBook()
        {
            using (var host = new TestHost())
            {
                FaxPhoneBookControl page = Open(host, Ann, Bob, Team);
                // No keeps all three entries; Yes empties the book, and applying stores an empty
                // list.
                Assert.Equal(Text("res_phbk_areyousure_del3"), TestHost.Modal(() => Click(page, "btnDeleteAll"), TestHost.Press(DialogResult.No))[0]);
                Assert.Equal(3, Rows(page).Length);
                TestHost.Modal(() => Click(page, "btnDeleteAll"), Yes);
                Assert.Empty(Rows(page));
                Click(page, "btnApply");
                Assert.Empty(Stored(host));
            }
        }

        [Fact]
        public void ApplyAsksForThePasswordUntilItIsRight()
        {
            using (var host = new TestHost("AdminPassword=secret"))
            {
                FaxPhoneBookControl page = Open(host, Ann, Bob, Team);
                Select(page, "1");
                // Only the name is changed; the fax box keeps its loaded 555-1000.
                TestHost.Modal(() => Click(page, "btnUpdate"), Fill("btnOk", "txtName", "Anne"));
                Func<string, Action<Form>> password = text => f => { ((HPLaserJet.PasswordForm)f).Password = text; f.DialogResult = DialogResult.OK; };
                // Answers in order: a wrong password, OK on the refusal, then the right one, so
                // the refusal is shown[1].
                var shown = TestHost.Modal(() => Click(page, "btnApply"), password("guess"), OK, password("secret"));
                Assert.Equal(Text("res_invalid_pw_entry"), shown[1]);
                Assert.Equal(new[] { "1|Anne|555-1000", Bob, Team }, Stored(host));
                Assert.False(Field<Button>(page, "btnApply").Enabled);
                // Changes the device behind the page; RefreshSettings reloads it and drops the
                // page's rows.
                Store(host, Bob);
                page.RefreshSettings();
                Assert.Equal(new[] { Bob }, Rows(page));
            }
        }

        [Fact]
        public void PasswordCancelLeavesTheChangesPending()
        {
            using (var host = new TestHost("AdminPassword=secret"))
            {
                FaxPhoneBookControl page = Open(host, Ann);
                TestHost.Modal(() => Click(page, "btnDeleteAll"), Yes);
                // Cancelling the password leaves the device unchanged and Apply still enabled.
                TestHost.Modal(() => Click(page, "btnApply"), TestHost.Press(DialogResult.Cancel));
                Assert.Equal(new[] { Ann }, Stored(host));
                Assert.True(Field<Button>(page, "btnApply").Enabled);
            }
        }

        [Fact]
        public void ColumnHeadersSortTheList()
        {
            using (var host = new TestHost())
            {
                // Lowercase "ann" checks that the name sort ignores case.
                FaxPhoneBookControl page = Open(host, "1|Cy|5", "2|ann|6", "3|Bob|7");
                Func<int, string> sortBy = column =>
                {
                    TestHost.Call(page, "lstPhoneBook_ColumnClick", List(page), new ColumnClickEventArgs(column));
                    return string.Join(",", List(page).Items.Cast<ListViewItem>().Take(4).Select(i => i.Text));
                };
                // By name, used rows come first and empty slot 4 stays after them; a second click
                // reverses only the used rows.
                Assert.Equal("2,3,1,4", sortBy(1));
                Assert.Equal("1,3,2,4", sortBy(1));
                // A click on column 2 leaves the order as it was.
                Assert.Equal("1,3,2,4", sortBy(2));
                // By id, empty slots sort with the rest, so a second click puts 100 first.
                Assert.Equal("1,2,3,4", sortBy(0));
                Assert.Equal("100,99,98,97", sortBy(0));
            }
        }

        [Fact]
        public void PrintsEveryRow()
        {
            using (var host = new TestHost())
            {
                FaxPhoneBookControl page = Open(host, Ann, Bob);
                var document = Field<System.Drawing.Printing.PrintDocument>(page, "printDocument");
                int pages = 0;
                document.PrintPage += (s, e) => pages++;
                TestHost.Modal(page.PrintPage, OK);
                // Every one of the 100 rows is printed, not just the two entries, so printing
                // takes more than one page.
                Assert.True(pages > 1);
                // The row counter the print handler keeps ends at 0.
                Assert.Equal(0, Field<int>(page, "listViewRowCount"));
            }
        }

        [Fact]
        public void ExportThenImportGivesTheSameRows()
        {
            using (var host = new TestHost())
            {
                // A name holding a comma checks that the export quotes its fields.
                FaxPhoneBookControl page = Open(host, Ann, Bob, Team, "7|Eve, Jr|555-7000");
                string file = Path.Combine(host.StateFolder, "book");
                Action<Form> export = f => { Field<RadioButton>(f, "rdoExport").Checked = true; f.DialogResult = DialogResult.OK; };
                // The answers pick export and give a name without an extension, and ".csv" is
                // added to it.
                TestHost.Modal(() => Click(page, "btnImportExportPhoneBook"), export, Fill("btnOk", "tbxBrowse", file));
                string[] lines = File.ReadAllLines(file + ".csv");
                // A header line and one line per slot, 100 in all.
                Assert.Equal(101, lines.Length);
                Assert.Equal("\"3\",\"Team\",\"1,2\",\"True\"", lines[3]);
                string[] before = Rows(page);
                TestHost.Modal(() => Click(page, "btnDeleteAll"), Yes);
                Action<Form> deviceFile = f => { Field<RadioButton>(f, "rdoExportedPB").Checked = true; Fill("btnOk", "tbxBrowse", file + ".csv")(f); };
                // Importing the exported file back gives the same entries in the same slots.
                TestHost.Modal(() => Click(page, "btnImportExportPhoneBook"), OK, deviceFile);
                Assert.Equal(before, Rows(page));
                Assert.Equal(100, List(page).Items.Count);
            }
        }

        [Theory]
        [InlineData("rdoOutlook", "First Name,Last Name,Business Fax\r\nCy,Dee,555-3000\r\nNo,Fax,\r\nEd,Fay,555-4000\r\n")]
        [InlineData("rdoOutlookExpress", "Name,E-mail Address,Business Fax\r\nCy Dee,cy@example.com,555-3000\r\nEd Fay,,555-4000\r\n")]
        [InlineData("rdoLotusNotes", "FirstName: Cy\r\nLastName: Dee\r\nOfficeFAXPhoneNumber: 555-3000\r\n\fFirstName: Ed\r\nLastName: Fay\r\nOfficeFAXPhoneNumber: 555-4000\r\n")]
        public void ImportMergesContactsIntoFreeSlots(string kind, string content)
        {
            using (var host = new TestHost())
            {
                FaxPhoneBookControl page = Open(host, "1|Ann|555-1000", "3|Bob|555-2000");
                string file = Path.Combine(host.StateFolder, "contacts.txt");
                File.WriteAllText(file, content);
                TestHost.Modal(() => Click(page, "btnImportExportPhoneBook"), OK,
                    f => { Field<RadioButton>(f, kind).Checked = true; Fill("btnOk", "tbxBrowse", file)(f); });
                // Imported contacts fill free slots 2 and 4 in file order.
                Assert.Equal(new[] { Ann, "2|Cy Dee|555-3000", "3|Bob|555-2000", "4|Ed Fay|555-4000" }, Rows(page));
            }
        }

        [Theory]
        [InlineData(null, "res_import_file_not_found")]
        [InlineData("First Name,Last Name,Business Fax\r\nNo,Fax,\r\n", "res_err_no_import_entries")]
        public void ImportReportsAMissingOrEmptyFile(string content, string message)
        {
            using (var host = new TestHost())
            {
                FaxPhoneBookControl page = Open(host, Ann);
                string file = Path.Combine(host.StateFolder, "contacts.csv");
                if (content != null)
                    File.WriteAllText(file, content);
                // The last OK closes the error, whose text is shown[2] with the file path filled
                // in.
                var shown = TestHost.Modal(() => Click(page, "btnImportExportPhoneBook"), OK, Fill("btnOk", "tbxBrowse", file), OK);
                Assert.Equal(string.Format(Text(message), file), shown[2]);
                Assert.Equal(new[] { Ann }, Rows(page));
            }
        }

        [Fact]
        public void HelpAndUnsavedChangesPrompt()
        {
            using (var host = new TestHost())
            {
                FaxPhoneBookControl page = Open(host, Ann);
                Assert.Contains("Help topic FaxPhonebook: 1004", TestHost.Traced(() => page.DisplayHelp()));
                // With nothing changed, leaving needs no question.
                Assert.True(page.SwitchToNextPage());
                TestHost.Modal(() => Click(page, "btnDeleteAll"), Yes);
                bool leave = true;
                // After a pending delete, No keeps the user on the page and returns false; Yes
                // returns true.
                Assert.Equal(Text("res_page_changes_not_saved"), TestHost.Modal(() => leave = page.SwitchToNextPage(), TestHost.Press(DialogResult.No))[0]);
                Assert.False(leave);
                TestHost.Modal(() => leave = page.SwitchToNextPage(), Yes);
                Assert.True(leave);
            }
        }
    }
}
