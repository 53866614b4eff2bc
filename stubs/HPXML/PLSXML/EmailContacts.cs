// Part of the device stand-in: the device's e-mail contact slots 1..MaxContacts, stored as
// EmailContacts.xml. A write names only the slots it changes (an empty name clears a slot); the
// others keep their entries, and the device's capacity stays its own.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Com.HP.HPXML.PLSXML
{
    public class EmailContacts : IMergeableElements
    {
        public uint MaxContacts;

        private EmailContactsListEntry[] _contactList = new EmailContactsListEntry[0];

        /// <summary>The slots in use (never null: a device with no contacts sends an empty list).</summary>
        [XmlElement("Contact")]
        public EmailContactsListEntry[] ContactList
        {
            get { return _contactList; }
            set { _contactList = value ?? new EmailContactsListEntry[0]; }
        }

        public object MergeInto(object stored)
        {
            EmailContacts device = stored as EmailContacts ?? new EmailContacts { MaxContacts = MaxContacts };
            var entries = new List<EmailContactsListEntry>(device.ContactList);
            foreach (EmailContactsListEntry entry in ContactList)
            {
                if (entry == null || entry.EntryID < 1 || entry.EntryID > device.MaxContacts)
                    continue;
                entries.RemoveAll(e => e.EntryID == entry.EntryID);
                if (!string.IsNullOrEmpty(entry.Name))
                    entries.Add(entry);
            }
            entries.Sort((a, b) => a.EntryID.CompareTo(b.EntryID));
            device.ContactList = entries.ToArray();
            return device;
        }
    }

    public class EmailContactsListEntry
    {
        public uint EntryID;
        public string Name = "";
        public string EmailAddress = "";
    }
}
