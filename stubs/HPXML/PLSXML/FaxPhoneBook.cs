// Part of the device stand-in: the device's fax phone book (speed dials and groups), stored as
// FaxPhoneBook.xml. A write names only the slots it changes; the others keep their entries.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Com.HP.HPXML.PLSXML
{
    public class FaxPhoneBook : IMergeableElements
    {
        [XmlElement("SpeedDial")]
        public SpeedDialEntryType[] SpeedDials;

        public object MergeInto(object stored)
        {
            FaxPhoneBook book = stored as FaxPhoneBook ?? new FaxPhoneBook();
            var entries = new List<SpeedDialEntryType>(book.SpeedDials ?? new SpeedDialEntryType[0]);
            foreach (SpeedDialEntryType entry in SpeedDials ?? new SpeedDialEntryType[0])
            {
                int index = entries.FindIndex(e => e.EntryID == entry.EntryID);
                if (index < 0)
                    entries.Add(entry);
                else
                    entries[index] = entry;
            }
            entries.Sort((a, b) => a.EntryID.CompareTo(b.EntryID));
            book.SpeedDials = entries.ToArray();
            return book;
        }
    }

    /// <summary>One slot: a fax number, or a group whose members are listed in GroupEntries ("3,5,9").</summary>
    public class SpeedDialEntryType
    {
        public sbyte EntryID;
        public string Name;
        public string FaxNumber;
        public string GroupEntries;
    }
}
