// Stand-in for the vendor UI configuration: the pages the toolbox lists and how each is built,
// kept as UIConfiguration.xml in the device's state folder (XmlSerializer). Only the members the
// pages use.
using System.Xml.Serialization;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;

namespace Com.HP.App.HPToolkit
{
    public class UIConfiguration
    {
        [XmlArrayItem("Page")]
        public PageType[] PageList = new PageType[0];

        internal ClientDevice Device;
    }

    public class PageType
    {
        [XmlAttribute]
        public string name;

        public PageContent Content;
    }

    public class PageContent
    {
        /// <summary>The page is built with the startup modules.</summary>
        [XmlAttribute]
        public bool needStartupModules;

        [XmlIgnore]
        public bool needStartupModulesSpecified;
    }
}

namespace Com.HP.App.HPAppTools
{
    public partial class ViewProcessor
    {
        /// <summary>The device's UI configuration (an empty one when none is stored).</summary>
        public UIConfiguration GetUIConfigObject(ClientDevice device)
        {
            UIConfiguration config = (UIConfiguration)device.Load(typeof(UIConfiguration)) ?? new UIConfiguration();
            config.Device = device;
            return config;
        }

        public void SerializeUIConfigObject(UIConfiguration config)
        {
            config.Device.Save(config);
        }
    }
}
