// Stand-in for the vendor's PC-side value store: values kept per device (found by port name
// through DeviceStringMap) under a name, in the device's state folder (PersistedObjects.xml).
using System.Collections.Generic;
using System.Xml.Serialization;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;

namespace Com.HP.App.HPTools
{
    public static class PersistenceManager
    {
        /// <summary>The value kept under the name for the device on this port, or null.</summary>
        public static object GetObject(string portName, string name)
        {
            ClientDevice device = DeviceStringMap.GetDevice(portName);
            PersistedObjects stored = device == null ? null : (PersistedObjects)device.Load(typeof(PersistedObjects));
            if (stored != null)
            {
                foreach (PersistedEntry entry in stored.Entries)
                {
                    if (entry.Name == name)
                        return entry.Value;
                }
            }
            return null;
        }

        /// <summary>Keeps the value under the name for the device on this port; nothing is kept
        /// for a port with no known device.</summary>
        public static void SetObject(string portName, string name, object value)
        {
            ClientDevice device = DeviceStringMap.GetDevice(portName);
            if (device == null)
                return;
            PersistedObjects stored = (PersistedObjects)device.Load(typeof(PersistedObjects)) ?? new PersistedObjects();
            stored.Entries.RemoveAll(e => e.Name == name);
            stored.Entries.Add(new PersistedEntry { Name = name, Value = value });
            device.Save(stored);
        }
    }

    public class PersistedString
    {
        public PersistedString() { }

        public PersistedString(string value)
        {
            StringValue = value;
        }

        public string StringValue { get; set; }
    }

    public class PersistedObjects
    {
        [XmlElement("Entry")]
        public List<PersistedEntry> Entries = new List<PersistedEntry>();
    }

    [XmlInclude(typeof(PersistedString))]
    public class PersistedEntry
    {
        [XmlAttribute] public string Name;
        public object Value;
    }
}
