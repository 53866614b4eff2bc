// Stand-in for the vendor network argument checks.
using System;
using System.Text.RegularExpressions;

namespace Com.HP.App.HPAppTools
{
    public class NetArgValidate
    {
        private static readonly NetArgValidate _instance = new NetArgValidate();

        public static NetArgValidate Instance()
        {
            return _instance;
        }

        /// <summary>An IPv4 address or a host name (RFC 1123 labels).</summary>
        public bool ValidateHostname(string name)
        {
            return Uri.CheckHostName(name) == UriHostNameType.Dns || Uri.CheckHostName(name) == UriHostNameType.IPv4;
        }

        /// <summary>0 for a valid address; 1 when it is not of the form name@domain, 2 when the
        /// domain is not a host name.</summary>
        public int ValidateEmailAddress(string address)
        {
            if (address == null || !Regex.IsMatch(address, @"^[^@\s""<>]+@[^@\s""<>]+$"))
                return 1;
            return ValidateHostname(address.Substring(address.IndexOf('@') + 1)) ? 0 : 2;
        }
    }
}
