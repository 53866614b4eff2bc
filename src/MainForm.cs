/*
 * Host window that lists the pages on the left and shows one at a time. The constructor registers
 * device modules, pages and restore classes, then selects the first entry. A selection calls
 * ShowPage, which asks the leaving page for consent, builds the new page on its first visit and
 * caches it. It also enables each toolbar button only when the page implements that button's
 * interface. Restore reads an XML backup and hands it to the class registered for its root element
 * name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPFaxUtilities;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.HPXML;

namespace ZenvaRex
{
    /// <summary>The host window: lists the pages, shows one at a time and offers the toolbar
    /// actions the current page supports.</summary>
    public class MainForm : Form
    {
        /// <summary>
        /// _titles, _types and _builders are parallel lists filled by AddPage, and one index
        /// addresses the same page in them and in _pageList.
        /// </summary>
        private readonly List<string> _titles = new List<string>();
        private readonly List<Type> _types = new List<Type>();
        private readonly List<Func<Control>> _builders = new List<Func<Control>>();
        /// <summary>
        /// Built pages keyed by that index; a hidden page stays here, so it keeps its state for the
        /// next visit.
        /// </summary>
        private readonly Dictionary<int, Control> _built = new Dictionary<int, Control>();
        /// <summary>
        /// Restore classes keyed by the local name of the XML root element each accepts.
        /// </summary>
        private readonly Dictionary<string, Func<ISetXmlElements>> _restorers = new Dictionary<string, Func<ISetXmlElements>>();
        private readonly ListBox _pageList = new ListBox { Dock = DockStyle.Left, Width = 200, IntegralHeight = false };
        private readonly Panel _content = new Panel { Dock = DockStyle.Fill };
        private readonly ToolStripButton _print, _refresh, _help, _restore;
        private int _current = -1;

        public MainForm(string stateFolder)
        {
            Device = new ClientDevice(stateFolder);
            StringFactory strings = new StringFactory(new ResourceManager("ZenvaRex.Strings", typeof(MainForm).Assembly));
            ErrorManager.Strings = strings;
            Hashtable valueList = new Hashtable();
            valueList["SupportsHelp"] = true;
            Hashtable startupModules = new Hashtable();
            startupModules["FaxLogProcessor"] = new FaxLogProcessor(Device);
            startupModules["FaxReceiveSettings"] = new FaxReceiveSettingsModule();
            // Pages and dialogs read their localized strings through this entry, so it is set
            // before any page is built.
            Device["ViewProcessor"] = new ViewProcessor(strings, valueList, startupModules);
            Device["XmlObjectManager"] = new XmlObjectManager(Device);
            Device["enableNetworkReceiveToPC"] = Device.GetFlag("EnableNetworkReceiveToPC");
            Device["PhoneBookTimeout"] = Device.GetNumber("PhoneBookTimeout", 30000);

            // The pages, in the order listed.
            AddPage("res_email_config", () => new EmailConfigurationControl(Device));
            AddPage("res_email_contacts", () => new EmailContactsControl(Device));
            AddPage("res_fax_block_fax_page", () => new FaxBlockCSID(Device));
            AddPage("res_Junk_Faxes", () => new FaxJunkCSID(Device));
            // These pages share the startupModules table handed to the ViewProcessor.
            AddPage("res_pos_fax_data_prop_title", () => new FaxScrubberControl(Device, startupModules));
            AddPage("res_pos_fax_send_log_title", () => new FaxSendLogControl(Device, startupModules));
            AddPage("res_pos_fax_tasks_title", () => new FaxTasksControl(Device, startupModules));
            AddPage("res_pos_fax_ph_bk_title", () => new FaxPhoneBookControl(Device));
            // A key must equal a backup file's root element name for Restore to find it.
            _restorers["EmailContacts"] = () => new EmailContactsSaveRestore();
            _restorers["BlockFaxes"] = () => new FaxJunkSaveRestore();

            Text = strings.GetString("res_HP_ToolboxFX") + " - " + Device.ModelName;
            ClientSize = new Size(980, 640);
            var toolbar = new ToolStrip();
            // The handlers cast CurrentPage unchecked. ShowPage enables each button only while the
            // page implements the matching interface, and all three start disabled.
            _print = new ToolStripButton(strings.GetString("res_toolbar_print"), null, (s, e) => ((IPrintablePage)CurrentPage).PrintPage());
            _refresh = new ToolStripButton(strings.GetString("res_toolbar_refresh"), null, (s, e) => ((IRefreshable)CurrentPage).RefreshSettings());
            _help = new ToolStripButton(strings.GetString("res_toolbar_help"), null, (s, e) => ((INeedsHelp)CurrentPage).DisplayHelp());
            _restore = new ToolStripButton(strings.GetString("res_toolbar_restore"), null, (s, e) => AskRestore());
            toolbar.Items.AddRange(new ToolStripItem[] { _print, _refresh, _help, _restore });
            foreach (string title in _titles)
                _pageList.Items.Add(strings.GetString(title));
            // ShowPage sets SelectedIndex itself, and the event this raises returns early because
            // the index equals _current.
            _pageList.SelectedIndexChanged += (s, e) => ShowPage(_pageList.SelectedIndex);
            Controls.Add(_content);
            Controls.Add(_pageList);
            Controls.Add(toolbar);
            _restore.Enabled = _restorers.Count > 0;
            _print.Enabled = _refresh.Enabled = _help.Enabled = false;
            // Page 0 is built and shown through the SelectedIndexChanged handler, as on a click.
            if (_titles.Count > 0)
                _pageList.SelectedIndex = 0;
        }

        public ClientDevice Device { get; private set; }

        /// <summary>
        /// _current is set only after its page is stored in _built, so this lookup finds it.
        /// </summary>
        public Control CurrentPage { get { return _current < 0 ? null : _built[_current]; } }

        /// <summary>
        /// Nothing is built here. typeof(T) is kept for ShowPage&lt;T&gt;, and the call order fixes
        /// each page's index.
        /// </summary>
        private void AddPage<T>(string title, Func<T> builder) where T : Control
        {
            _titles.Add(title);
            _types.Add(typeof(T));
            _builders.Add(() => builder());
        }

        /// <summary>Shows the page listed at index, once the current page lets go (IPageSwitch);
        /// a page is built on its first showing, and its device error is shown then.</summary>
        public bool ShowPage(int index)
        {
            // The current index again, or -1 from a cleared selection, counts as success and
            // changes nothing.
            if (index == _current || index < 0)
                return true;
            IPageSwitch leaving = CurrentPage as IPageSwitch;
            // A page that refuses to be left stays on screen, and the list selection is moved back
            // to it.
            if (leaving != null && !leaving.SwitchToNextPage())
            {
                _pageList.SelectedIndex = _current;
                return false;
            }
            Control page;
            // isNew also decides below whether the page's device error is reported.
            bool isNew = !_built.TryGetValue(index, out page);
            if (isNew)
            {
                page = _builders[index]();
                page.Dock = DockStyle.Fill;
                _built[index] = page;
            }
            // Clear only detaches the old page; it stays cached in _built.
            _content.Controls.Clear();
            _content.Controls.Add(page);
            _current = index;
            // Keeps the list in step when the call comes from code such as ShowPage<T>.
            _pageList.SelectedIndex = index;
            _print.Enabled = page is IPrintablePage;
            _refresh.Enabled = page is IRefreshable;
            _help.Enabled = page is INeedsHelp && ((INeedsHelp)page).SupportsHelp;
            IDeviceError deviceError = page as IDeviceError;
            int code;
            // Only on a page's first build, and only when RetrieveError returns an integer. For
            // example, "12" shows error 12, while null or non-numeric text shows nothing.
            if (isNew && deviceError != null && int.TryParse(deviceError.RetrieveError(), out code))
                ErrorManager.ShowAndLogError(code, Device.ModelName);
            return true;
        }

        /// <summary>Shows the first page of type T and returns it (null when it may not be left).</summary>
        public T ShowPage<T>() where T : Control
        {
            // Matches the exact registered type, not a subclass, and takes the first page listed
            // with it.
            for (int i = 0; i < _builders.Count; i++)
            {
                if (_types[i] == typeof(T))
                    return ShowPage(i) ? (T)_built[i] : null;
            }
            // null when T was never registered, as well as when the current page refuses to be
            // left.
            return null;
        }

        private void AskRestore()
        {
            using (var dialog = new OpenFileDialog { Filter = "XML (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Restore(dialog.FileName);
            }
        }

        /// <summary>Gives the XML file to the ISetXmlElements class for its root element and
        /// reports the outcome.</summary>
        public void Restore(string path)
        {
            // Fetched before the try so the catch block can still show its message.
            StringFactory strings = ((ViewProcessor)Device["ViewProcessor"]).StringFactory;
            try
            {
                string xml = File.ReadAllText(path);
                var document = new XmlDocument();
                document.LoadXml(xml);
                Func<ISetXmlElements> restorer;
                // The root's local name, ignoring any namespace prefix, picks the class. For
                // example, <BlockFaxes> gets a FaxJunkSaveRestore, while an unregistered root gets
                // the unknown-file message.
                if (!_restorers.TryGetValue(document.DocumentElement.LocalName, out restorer))
                {
                    OOVMessageBox.Show(strings.GetString("res_HP_ToolboxFX"), strings.GetString("res_restore_unknown"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
                    return;
                }
                // A new restore object per call, so LastError describes only this restore.
                ISetXmlElements target = restorer();
                // The restorer is handed the raw XML text; the parsed document served only to
                // choose the restorer.
                target.SetElements(Device, xml);
                int code;
                // An integer LastError is shown as an error code; anything else counts as success.
                if (int.TryParse(target.LastError, out code))
                    ErrorManager.ShowAndLogError(code, Device.ModelName);
                else
                    OOVMessageBox.Show(strings.GetString("res_HP_ToolboxFX"), strings.GetString("res_restore_done"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Information);
            }
            catch (Exception)
            {
                // A file that cannot be read or parsed, and a failure the restore class hands on.
                OOVMessageBox.Show(strings.GetString("res_HP_ToolboxFX"), strings.GetString("res_restore_unknown"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
            }
        }
    }
}
