// Stand-in for the fax log processor's history limits ("scrubber"): the days and size limits kept
// on this computer for each device port, one "port=days,megabytes" line each in
// ScrubberLimits.txt in the state folder; 0 means no limit.
using System.Collections.Generic;
using System.IO;

namespace Com.HP.App.HPFaxUtilities
{
    /// <summary>The fax history limits of one port (0 = off).</summary>
    public class ScrubberLimits
    {
        public int _numDays;
        public int _numBytes;
    }

    public partial class FaxLogProcessor
    {
        private string ScrubberFile { get { return Path.Combine(Device.StateFolder, "ScrubberLimits.txt"); } }

        /// <summary>The limits stored for the port, or null when none were ever stored.</summary>
        public ScrubberLimits ScrubberLimits(string port)
        {
            if (!File.Exists(ScrubberFile))
                return null;
            foreach (string line in File.ReadAllLines(ScrubberFile))
            {
                int eq = line.LastIndexOf('=');
                if (eq > 0 && line.Substring(0, eq) == port)
                {
                    string[] values = line.Substring(eq + 1).Split(',');
                    return new ScrubberLimits { _numDays = int.Parse(values[0]), _numBytes = int.Parse(values[1]) };
                }
            }
            return null;
        }

        public void SetScrubberLimits(string port, int days, int size)
        {
            var lines = new List<string>(File.Exists(ScrubberFile) ? File.ReadAllLines(ScrubberFile) : new string[0]);
            lines.RemoveAll(l => l.LastIndexOf('=') > 0 && l.Substring(0, l.LastIndexOf('=')) == port);
            lines.Add(port + "=" + days + "," + size);
            File.WriteAllLines(ScrubberFile, lines.ToArray());
        }
    }
}
