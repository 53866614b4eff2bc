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

        public bool ValidateEmailAddress(string address)
        {
            return address != null && Regex.IsMatch(address, @"^[^@\s""<>]+@[^@\s""<>]+$")
                && ValidateHostname(address.Substring(address.IndexOf('@') + 1));
        }
    }
}
