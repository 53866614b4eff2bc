// Stand-in for the vendor device map: maps a device's port name to the device it was made for,
// so PC-side helpers that are given only the port name (PersistenceManager) find the device.
using System.Collections.Generic;
using Com.HP.App.HPToolkit.HPDevice;

namespace Com.HP.App.HPToolkit
{
    public class DeviceStringMap
    {
        private static readonly Dictionary<string, ClientDevice> Devices = new Dictionary<string, ClientDevice>();

        public DeviceStringMap(ClientDevice device)
        {
            Devices[device.PortName] = device;
        }

        /// <summary>The device last mapped on this port name, or null.</summary>
        public static ClientDevice GetDevice(string portName)
        {
            ClientDevice device;
            return Devices.TryGetValue(portName, out device) ? device : null;
        }
    }
}
