using System;
using System.IO;
using System.Windows.Forms;

namespace ZenvaRex
{
    internal static class Program
    {
        /// <summary>Starts the toolbox on the device whose state folder is the first argument,
        /// else the "device" folder beside the program.</summary>
        [STAThread]
        private static void Main(string[] args)
        {
            string stateFolder = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "device");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(stateFolder));
        }
    }
}
