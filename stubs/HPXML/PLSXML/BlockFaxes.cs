// Part of the device stand-in: the device's blocked fax list (name and number per entry),
// stored as BlockFaxes.xml. A write replaces the whole list.
using System.Xml.Serialization;

namespace Com.HP.HPXML.PLSXML
{
    public class BlockFaxes
    {
        [XmlElement("BlockedFax")]
        public BlockedFaxType[] BlockedFaxes;
    }

    public class BlockedFaxType
    {
        public string Name;
        public string FaxNumber;
    }
}
