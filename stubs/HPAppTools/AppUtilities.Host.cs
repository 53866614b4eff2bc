// Part of the AppUtilities stand-in: the name of the computer the program runs on.
using System;

namespace Com.HP.App.HPAppTools
{
    public static partial class AppUtilities
    {
        public static string ComputerName
        {
            get { return Environment.MachineName; }
        }
    }
}
