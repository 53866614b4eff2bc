// Stand-in for the vendor view processor: the strings, the value list and the startup modules
// that the host window hands to every page through the device ("ViewProcessor").
using System.Collections;
using Com.HP.App.HPToolkit;

namespace Com.HP.App.HPAppTools
{
    public partial class ViewProcessor
    {
        public ViewProcessor(StringFactory strings, Hashtable valueList, Hashtable startupModules)
        {
            StringFactory = strings;
            ValueList = valueList;
            StartupModules = startupModules;
        }

        public StringFactory StringFactory { get; private set; }

        public Hashtable ValueList { get; private set; }

        public Hashtable StartupModules { get; private set; }
    }
}
