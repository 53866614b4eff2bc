// Stand-in for the vendor fax log module's log part: reads the device's fax log (device object
// FaxLog in the state folder) into FaxLogEntry values, keeps the last log read and the last
// error per port, and answers the fax log options from the device settings.
using System.Collections;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.HPXML.PLSXML;

namespace Com.HP.App.HPFaxUtilities
{
    public partial class FaxLogProcessor
    {
        private const int LogTimeout = 30000;
        private readonly Hashtable _logs = new Hashtable();
        private readonly Hashtable _errors = new Hashtable();

        public bool IsFaxEnabled(ClientDevice device)
        {
            return device.IsFaxEnabled;
        }

        /// <summary>True when the log of this device is polled in the background (settings.txt
        /// FaxLogPolling), so the last log read may be used.</summary>
        public bool IsFaxLogPollingTurnedOn(string deviceIdentifier)
        {
            return Device.DeviceIdentifier == deviceIdentifier && Device.GetFlag("FaxLogPolling");
        }

        /// <summary>The device's fax log, one FaxLogEntry per log entry. It is read from the device
        /// when forced or not read yet, else the last log read is given; null on a device error
        /// (see LastError).</summary>
        public Hashtable GetFaxLog(ClientDevice device, bool force)
        {
            if (!force && _logs[device.PortName] != null)
                return (Hashtable)_logs[device.PortName];
            string error = null;
            FaxLog log = (FaxLog)AppUtilities.GetDynamicObject(device, "FaxLog", LogTimeout, ref error);
            _errors[device.PortName] = error;
            if (error != null)
                return null;
            Hashtable entries = new Hashtable();
            foreach (FaxLogRecord record in log.Entries)
                entries[entries.Count] = new FaxLogEntry(record);
            _logs[device.PortName] = entries;
            return entries;
        }

        /// <summary>The error code of the last log read from the device on this port, or null.</summary>
        public string LastError(string portName)
        {
            return (string)_errors[portName];
        }

        /// <summary>Whether the device numbers its fax jobs (settings.txt DisplayJobNumber).</summary>
        public bool DisplayJobNumber()
        {
            return Device.GetFlag("DisplayJobNumber");
        }
    }

    /// <summary>One fax log entry as the pages show it.</summary>
    public class FaxLogEntry
    {
        public FaxLogEntry(FaxLogRecord record)
        {
            SentFaxFlag = record.Direction == "Send";
            DeviceFaxLogID = record.JobID;
            TimeDate = record.TimeStamp;
            FaxNumber = record.RemoteNumber;
            NumberOfPages = record.Pages;
            ResultCode = record.Result;
        }

        public bool SentFaxFlag { get; private set; }

        public string DeviceFaxLogID { get; private set; }

        /// <summary>The device's time stamp, yyyyMMddHHmmss.</summary>
        public string TimeDate { get; private set; }

        public string FaxNumber { get; private set; }

        public int NumberOfPages { get; private set; }

        /// <summary>The device's result code (a string key), or empty.</summary>
        public string ResultCode { get; private set; }
    }
}
