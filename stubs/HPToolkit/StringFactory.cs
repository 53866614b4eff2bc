// Stand-in for the vendor string table: looks each key up in the program's Strings.resx.
using System.Resources;

namespace Com.HP.App.HPToolkit
{
    public class StringFactory
    {
        private readonly ResourceManager _resources;

        public StringFactory(ResourceManager resources)
        {
            _resources = resources;
        }

        /// <summary>The text for the key; a key with no text comes back as itself.</summary>
        public string GetString(string key)
        {
            return _resources.GetString(key) ?? key;
        }
    }
}
