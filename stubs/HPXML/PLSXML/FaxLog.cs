// Stand-in for the device's fax log object (state folder FaxLog.xml): one entry per fax sent
// ("Send") or received ("Receive"), time stamps yyyyMMddHHmmss, result codes as string keys.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Com.HP.HPXML.PLSXML
{
    public class FaxLog
    {
        [XmlElement("Entry")]
        public List<FaxLogRecord> Entries = new List<FaxLogRecord>();
    }

    public class FaxLogRecord
    {
        [XmlAttribute] public string Direction;
        [XmlAttribute] public string JobID;
        [XmlAttribute] public string TimeStamp;
        [XmlAttribute] public string RemoteNumber;
        [XmlAttribute] public int Pages;
        [XmlAttribute] public string Result;
    }
}
