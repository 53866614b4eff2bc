// Stand-in for the vendor debug log: every line goes to System.Diagnostics.Trace.
using System;
using System.Diagnostics;

namespace Com.HP.App.HPTools.HPDebug
{
    public static class DebugOutput
    {
        public enum TraceLevel { Error = 1, Warning = 2, Info = 3, Verbose = 4 }

        public enum ErrorLevel { Critical = 1, Major = 2, Minor = 3 }

        [Flags]
        public enum LogBitFlags { INFO = 1, THROW = 2 }

        public static void WriteLine(string format, int level, params object[] args)
        {
            Trace.WriteLine(args == null || args.Length == 0 ? format : string.Format(format, args), "Level" + level);
        }

        public static void WriteLine(string format, TraceLevel level, params object[] args)
        {
            WriteLine(format, (int)level, args);
        }

        public static void WriteLine(string format, ErrorLevel level, params object[] args)
        {
            WriteLine(format, (int)level, args);
        }

        public static void PrintStackTrace(Exception e, int level)
        {
            WriteLine("{0}", level, e.ToString());
        }
    }
}
