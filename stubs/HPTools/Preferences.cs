// Stand-in for the vendor's program preferences: named values the program reads, each with the
// program's setting (the phone book connection timeout in milliseconds).
using System.Collections;

namespace Com.HP.App.HPTools
{
    public static class Preferences
    {
        private static readonly Hashtable _values = new Hashtable { { "PhoneBookConnectionTimeout", 30000 } };

        /// <summary>The preference's value, or null when there is none of that name.</summary>
        public static object GetValue(string name)
        {
            return _values[name];
        }
    }
}
