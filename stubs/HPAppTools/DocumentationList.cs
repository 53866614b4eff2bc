// Stand-in for the vendor help index: the help file and topic ids of a device, read from the
// state folder (settings.txt HelpFile, topics.txt lines "Topic=id"). Each look-up is logged.
using System.IO;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPTools.HPDebug;

namespace Com.HP.App.HPAppTools
{
    public class DocumentationList
    {
        private readonly ClientDevice _device;

        public DocumentationList(Device device)
        {
            _device = (ClientDevice)device;
        }

        public string GetDocumentFileName()
        {
            string file = _device.GetSetting("HelpFile", null);
            string path = file == null ? null : Path.Combine(_device.StateFolder, file);
            DebugOutput.WriteLine("Help file: {0}", 3, path);
            return path;
        }

        /// <summary>The topic id for the page's topic name, or null when the index lacks it.</summary>
        public string GetTopicLink(string topic)
        {
            string path = Path.Combine(_device.StateFolder, "topics.txt");
            string link = null;
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    if (line.StartsWith(topic + "="))
                        link = line.Substring(topic.Length + 1).Trim();
                }
            }
            DebugOutput.WriteLine("Help topic {0}: {1}", 3, topic, link);
            return link;
        }
    }
}
