// Stand-in for the vendor mapper of the device's blocked fax list: reads and writes the stored
// BlockFaxes object; the number length comes from the device setting BlockedFaxNumberLength.
using System.Collections.Generic;
using Com.HP.HPXML.PLSXML;

namespace Com.HP.HPXML.Mapper
{
    public class BlockedFaxEntry
    {
        public BlockedFaxEntry(string name, string faxNumber)
        {
            Name = name;
            FaxNumber = faxNumber;
        }

        public string Name { get; private set; }

        public string FaxNumber { get; private set; }
    }

    public class FaxBlockListElementMapper : UiElementMapper
    {
        private readonly List<BlockedFaxEntry> _entries = new List<BlockedFaxEntry>();

        public int BlockedFaxNumberStringLength { get { return Device.GetNumber("BlockedFaxNumberLength", 20); } }

        public IList<BlockedFaxEntry> BlockedFaxEntries { get { return _entries.AsReadOnly(); } }

        public void SetBlockedFaxEntry(BlockedFaxEntry entry)
        {
            _entries.Add(entry);
        }

        public void RemoveAllEntries()
        {
            _entries.Clear();
        }

        protected internal override void Read()
        {
            _entries.Clear();
            BlockFaxes stored = (BlockFaxes)Device.Load(typeof(BlockFaxes));
            foreach (BlockedFaxType fax in stored == null || stored.BlockedFaxes == null ? new BlockedFaxType[0] : stored.BlockedFaxes)
                _entries.Add(new BlockedFaxEntry(fax.Name, fax.FaxNumber));
        }

        protected override void Write()
        {
            Device.Save(new BlockFaxes { BlockedFaxes = _entries.ConvertAll(e => new BlockedFaxType { Name = e.Name, FaxNumber = e.FaxNumber }).ToArray() });
        }
    }
}
