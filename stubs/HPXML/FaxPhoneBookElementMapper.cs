// Stand-in for the vendor fax phone book mapper: the device's speed-dial slots as the phone book
// page sees them, one entry per slot (empty ones included), read from and written to the
// device's stored FaxPhoneBook (FaxPhoneBook.xml in the state folder). The number of slots is
// the device setting FaxPhoneBookCapacity.
using System.Collections;
using System.Collections.Generic;
using Com.HP.HPXML.PLSXML;

namespace Com.HP.HPXML.Mapper
{
    public class FaxPhoneBookElementMapper : UiElementMapper
    {
        private ArrayList _entries = new ArrayList();

        public int NumFaxPhoneBookEntries { get { return Device.GetNumber("FaxPhoneBookCapacity", 100); } }

        /// <summary>The FaxPhoneBookMapperEntry list: after Read one per slot; to write, the
        /// entries the device's phone book is to hold (the other slots become empty).</summary>
        public ArrayList FaxPhoneBookEntries
        {
            get { return _entries; }
            set { _entries = value; }
        }

        protected internal override void Read()
        {
            FaxPhoneBook book = (FaxPhoneBook)Device.Load(typeof(FaxPhoneBook));
            var stored = new Dictionary<int, SpeedDialEntryType>();
            foreach (SpeedDialEntryType dial in (book == null ? null : book.SpeedDials) ?? new SpeedDialEntryType[0])
                stored[dial.EntryID] = dial;
            _entries = new ArrayList();
            for (int id = 1; id <= NumFaxPhoneBookEntries; id++)
            {
                SpeedDialEntryType dial;
                if (!stored.TryGetValue(id, out dial))
                    _entries.Add(new FaxPhoneBookMapperEntry(id, string.Empty, string.Empty));
                else if (string.IsNullOrEmpty(dial.GroupEntries))
                    _entries.Add(new FaxPhoneBookMapperEntry(id, dial.Name ?? string.Empty, dial.FaxNumber ?? string.Empty));
                else
                    _entries.Add(new FaxPhoneBookMapperEntry(id, dial.Name ?? string.Empty, System.Array.ConvertAll(dial.GroupEntries.Split(','), s => int.Parse(s.Trim()))));
            }
        }

        protected override void Write()
        {
            var dials = new List<SpeedDialEntryType>();
            foreach (FaxPhoneBookMapperEntry entry in _entries)
            {
                dials.Add(new SpeedDialEntryType
                {
                    EntryID = (sbyte)entry.IDNumber,
                    Name = entry.Name,
                    FaxNumber = entry.GroupEntries == null ? entry.PhoneNumber : string.Empty,
                    GroupEntries = entry.GroupEntries == null ? null : string.Join(",", entry.GroupEntries)
                });
            }
            dials.Sort((a, b) => a.EntryID.CompareTo(b.EntryID));
            Device.Save(new FaxPhoneBook { SpeedDials = dials.ToArray() });
        }
    }

    /// <summary>One speed-dial slot: an individual (PhoneNumber) or a group (GroupEntries, the
    /// members' speed-dial numbers; null for an individual).</summary>
    public class FaxPhoneBookMapperEntry
    {
        public FaxPhoneBookMapperEntry(int id, string name, string phoneNumber)
        {
            IDNumber = id;
            Name = name;
            PhoneNumber = phoneNumber;
        }

        public FaxPhoneBookMapperEntry(int id, string name, int[] groupEntries)
        {
            IDNumber = id;
            Name = name;
            PhoneNumber = string.Empty;
            GroupEntries = groupEntries;
        }

        public int IDNumber { get; private set; }

        public string Name { get; private set; }

        public string PhoneNumber { get; private set; }

        public int[] GroupEntries { get; private set; }
    }
}
