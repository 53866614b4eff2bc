// Part of the AppUtilities stand-in: the device's static tree is there to read only while the
// device answers (connected).
using Com.HP.App.HPToolkit.HPDevice;

namespace Com.HP.App.HPAppTools
{
    public static partial class AppUtilities
    {
        /// <summary>The device's static tree; null and "904" when the device is not connected.</summary>
        public static object GetStaticTreeObject(ClientDevice device, int timeout, ref string error)
        {
            if (!device.IsConnected)
            {
                error = NotConnected;
                return null;
            }
            return new object();
        }
    }
}
