// Stand-in for the vendor device classes. The printer is not here: a ClientDevice keeps the
// device's state in a state folder, one XML file per device object (XmlSerializer) plus
// settings.txt (key=value lines). A new or empty state folder is first filled from the seed
// files in the "device" folder beside this assembly.
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

namespace Com.HP.App.HPToolkit.HPDevice
{
    public class Device
    {
        private readonly Hashtable _entries = new Hashtable();

        public object this[string key]
        {
            get { return _entries[key]; }
            set { _entries[key] = value; }
        }

        public bool Contains(string key)
        {
            return _entries.ContainsKey(key);
        }
    }

    public class ClientDevice : Device
    {
        public const string SettingsFile = "settings.txt";

        public ClientDevice(string stateFolder)
        {
            StateFolder = Path.GetFullPath(stateFolder);
            Directory.CreateDirectory(StateFolder);
            string seed = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ClientDevice).Assembly.CodeBase).LocalPath), "device");
            if (Directory.GetFiles(StateFolder).Length == 0 && Directory.Exists(seed))
            {
                foreach (string file in Directory.GetFiles(seed))
                    File.Copy(file, Path.Combine(StateFolder, Path.GetFileName(file)));
            }
        }

        public string StateFolder { get; private set; }

        public string ModelName { get { return GetSetting("ModelName", ""); } }

        public string PortName { get { return GetSetting("PortName", ""); } }

        public string DeviceIdentifier { get { return ModelName + "_" + PortName; } }

        public bool IsNetworked { get { return GetFlag("Networked"); } }

        public bool IsConnected { get { return GetFlag("Connected"); } }

        public bool IsFaxEnabled { get { return GetFlag("FaxEnabled"); } }

        /// <summary>True when the device has no admin password or the given one is it.</summary>
        public bool IsPasswordAccepted(string password)
        {
            string admin = GetSetting("AdminPassword", "");
            return admin.Length == 0 || admin == password;
        }

        public bool GetFlag(string key)
        {
            return bool.Parse(GetSetting(key, "false"));
        }

        public int GetNumber(string key, int fallback)
        {
            return int.Parse(GetSetting(key, fallback.ToString()));
        }

        public string GetSetting(string key, string fallback)
        {
            string path = Path.Combine(StateFolder, SettingsFile);
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && line.Substring(0, eq).Trim() == key)
                        return line.Substring(eq + 1).Trim();
                }
            }
            return fallback;
        }

        public void SetSetting(string key, string value)
        {
            string path = Path.Combine(StateFolder, SettingsFile);
            var lines = new System.Collections.Generic.List<string>(File.Exists(path) ? File.ReadAllLines(path) : new string[0]);
            int index = lines.FindIndex(l => l.IndexOf('=') > 0 && l.Substring(0, l.IndexOf('=')).Trim() == key);
            if (index < 0)
                lines.Add(key + "=" + value);
            else
                lines[index] = key + "=" + value;
            File.WriteAllLines(path, lines.ToArray());
        }

        /// <summary>The stored device object of this type (state folder, TypeName.xml), or null.</summary>
        public object Load(Type type)
        {
            string path = Path.Combine(StateFolder, type.Name + ".xml");
            if (!File.Exists(path))
                return null;
            using (var reader = File.OpenText(path))
                return new XmlSerializer(type).Deserialize(reader);
        }

        public void Save(object value)
        {
            string path = Path.Combine(StateFolder, value.GetType().Name + ".xml");
            using (var writer = File.CreateText(path))
                new XmlSerializer(value.GetType()).Serialize(writer, value);
        }
    }
}
