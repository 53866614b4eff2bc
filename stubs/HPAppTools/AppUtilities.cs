// Stand-in for the vendor helper class. Device objects are read and written through the
// ClientDevice's state folder; errors come back as numeric code strings, as from the device.
// Other parts of this class stand in the AppUtilities.*.cs files beside this one.
using System;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.HPXML.PLSXML;

namespace Com.HP.App.HPAppTools
{
    public static partial class AppUtilities
    {
        public const string NotConnected = "904";
        public const string NotFound = "404";

        /// <summary>Reads the device object named (a Com.HP.HPXML.PLSXML class name); null and an
        /// error code when the device is not connected or holds no such object.</summary>
        public static object GetDynamicObject(ClientDevice device, string name, int timeout, ref string error)
        {
            if (!device.IsConnected)
            {
                error = NotConnected;
                return null;
            }
            Type type = typeof(IMergeableElements).Assembly.GetType(typeof(IMergeableElements).Namespace + "." + name);
            object value = type == null ? null : device.Load(type);
            if (value == null)
                error = NotFound;
            return value;
        }

        /// <summary>Writes a device object. One that names only some of its entries
        /// (IMergeableElements) changes those entries of the stored object; any other replaces it.</summary>
        public static void SetDynamicXMLElements(ClientDevice device, object value, int timeout, ref string error)
        {
            if (!device.IsConnected)
            {
                error = NotConnected;
                return;
            }
            var partial = value as IMergeableElements;
            device.Save(partial == null ? value : partial.MergeInto(device.Load(value.GetType())));
        }
    }
}
