// Stand-in for the vendor fax receive-settings module and its settings object: the device's
// receive mode is kept in the state folder (FaxReceiveSettings.xml); what the device can do
// (fax on, receive to a PC, the panel kind) comes from its settings file.
using System.Xml.Serialization;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPToolkit.HPDevice;

namespace Com.HP.App.HPFaxUtilities
{
    public partial class FaxReceiveSettingsModule
    {
        /// <summary>The device's receive settings; null and an error code when the device is not
        /// connected ("904") or holds none ("404").</summary>
        public FaxReceiveSettings GetFaxSettings(ClientDevice device, ref string error)
        {
            FaxReceiveSettings settings = device.IsConnected ? (FaxReceiveSettings)device.Load(typeof(FaxReceiveSettings)) : null;
            if (settings == null)
                error = device.IsConnected ? AppUtilities.NotFound : AppUtilities.NotConnected;
            else
                settings.ReadAbilities(device);
            return settings;
        }

        /// <summary>Writes the receive settings; "401" while the admin password is not given,
        /// "904" when the device is not connected, null when written.</summary>
        public void ChangeFaxSettings(ClientDevice device, FaxReceiveSettings settings, string password, ref string error)
        {
            if (!device.IsConnected)
                error = AppUtilities.NotConnected;
            else if (!device.IsPasswordAccepted(password))
                error = "401";
            else
            {
                device.Save(settings);
                error = null;
            }
        }
    }

    public class FaxReceiveSettings
    {
        public FaxReceiveSettings()
        {
            FaxForwardNumber = MasterHostID = string.Empty;
        }

        public FaxReceiveSettings(ClientDevice device) : this()
        {
            ReadAbilities(device);
        }

        internal void ReadAbilities(ClientDevice device)
        {
            FaxEnabled = device.IsFaxEnabled;
            ReceiveToPCSupported = device.GetFlag("ReceiveToPCSupported");
            IsLedmDevice = device.GetFlag("LedmDevice");
        }

        [XmlIgnore] public bool FaxEnabled { get; private set; }
        [XmlIgnore] public bool ReceiveToPCSupported { get; private set; }
        [XmlIgnore] public bool IsLedmDevice { get; private set; }

        public bool ReceiveToPC { get; set; }
        public string MasterHostID { get; set; }
        public bool FaxForward { get; set; }
        public string FaxForwardNumber { get; set; }
        public bool DisplayMsgWhenFaxPrinted { get; set; }
        public bool DisplayMsgWhenFaxReceived { get; set; }
        public bool DisplayMsgWhenFaxUploaded { get; set; }
    }
}
