using System.IO;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPTools.HPDebug;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.HPXML.PLSXML;
using System.Xml.Serialization;

namespace ZenvaRex
{
    /// <summary>
    /// An implementation of ISetXmlElements for storing email contact information.
    /// </summary>
    internal class EmailContactsSaveRestore : ISetXmlElements
    {
        #region Private Fields

        /// <summary>
        /// Stores the last error that has occurred on SetElements.
        /// </summary>
        private string _lastError = "empty";

        #endregion   // "Private Fields"

        #region Constructors

        public EmailContactsSaveRestore()
        {
        }

        #endregion // "Constructors"

        #region Public Methods

        /// <summary>
        /// Allows the caller to set a element (other than the top level element) in an XML file.
        /// The element being set is specified in the xml string parameter.  It is expected that
        /// the element being set is specified by its parent element.  For example, consider
        /// the following xml file:
        ///
        /// &lt;helloWorlds&gt;
        ///		&lt;helloWorld&gt;
        ///			&lt;name&gt;Hello World!&lt;/name&gt;
        ///			&lt;description foo="true"&gt;My First!&lt;/description&gt;
        ///		&lt;/helloWorld&gt;
        ///	&lt;/helloWorlds&gt;
        ///
        /// someone could specify the xml passed in as:
        ///
        /// &lt;helloWorld&gt;
        ///		&lt;name&gt;Hello World!&lt;/name&gt;
        ///		&lt;description foo="true"&gt;My First!&lt;/description&gt;
        /// &lt;/helloWorld&gt;
        ///
        /// Which would rewrite the entire element of helloWorld.
        ///
        /// See AppUtilities.XpathQuery for more information on setting elements.
        /// </summary>
        /// <param name="device">The device to set the element on.</param>
        /// <param name="xml">The XML that contains the element being set.</param>
        /// <returns>non-fatal errors</returns>
        public string SetElements(ClientDevice device, string xml)
        {
            // Malformed XML makes Deserialize throw, and that exception reaches the caller
            // unchanged.
            TextReader reader = new StringReader(xml);
            XmlSerializer serializer = new XmlSerializer(typeof(EmailContacts));
            EmailContacts contactList = (EmailContacts)serializer.Deserialize(reader);
            reader.Close();

            // When deserialization gives null, nothing is sent and the previous _lastError is
            // returned, which starts as "empty".
            if (contactList != null)
            {
                uint maxContacts = contactList.MaxContacts;
                EmailContacts paddedList = new EmailContacts();
                // The device receives one slot for every ID from 1 to MaxContacts, and unused
                // slots go out blank. For example, MaxContacts 3 with input IDs 2 only sends IDs
                // 1, 2 and 3, with 1 and 3 empty. MaxContacts 0 sends an empty list.
                EmailContactsListEntry[] entries = new EmailContactsListEntry[maxContacts];
                for (uint i = 0; i < maxContacts; ++i)
                {
                    EmailContactsListEntry oEntry = new EmailContactsListEntry();
                    // IDs are 1-based, so slot i holds ID i + 1.
                    oEntry.EntryID = i + 1;
                    oEntry.EmailAddress = "";
                    oEntry.Name = "";
                    entries[i] = oEntry;
                }
                foreach(EmailContactsListEntry oEntry in contactList.ContactList)
                {
                    // IDs outside 1..maxContacts are dropped. When the input repeats an ID, the
                    // later entry overwrites the earlier one.
                    if (oEntry == null || oEntry.EntryID < 1 || oEntry.EntryID > maxContacts)
                    {
                        DebugOutput.WriteLine("Skipping contact entry with out-of-range ID", 1);
                        continue;
                    }
                    // Only the address and name are copied; the slot keeps the EntryID it was
                    // created with.
                    entries[oEntry.EntryID - 1].EmailAddress = oEntry.EmailAddress;
                    entries[oEntry.EntryID - 1].Name = oEntry.Name;
                }
                paddedList.ContactList = entries;
                // The padded list replaces the input, so it is both the list logged and the list
                // sent.
                contactList = paddedList;
                foreach(EmailContactsListEntry oEntry in contactList.ContactList)
                {
                    DebugOutput.WriteLine("Entry: " + oEntry.EntryID + " Name: " + oEntry.Name + " Email: " + oEntry.EmailAddress, 1);
                }

                // _lastError is passed by reference; whatever SetDynamicXMLElements leaves there
                // is what this method returns.
                AppUtilities.SetDynamicXMLElements(device, contactList, 30000, ref _lastError);
            }

            return _lastError;
        }

        #endregion  // "Public Methods"

        #region Properties

        /// <summary>
        /// Same value SetElements returns; holds "empty" until SetDynamicXMLElements writes to it.
        /// </summary>
        public string LastError
        {
            get
            {
                return _lastError;
            }
        }

        #endregion	// "Properties"
    }
}
