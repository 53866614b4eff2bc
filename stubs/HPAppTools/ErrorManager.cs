// Stand-in for the vendor error reporter: logs the device error code and shows its text
// (Strings.resx key res_error_CODE) in a message box titled with the device's model.
using Com.HP.App.HPToolkit;
using Com.HP.App.HPTools.HPDebug;

namespace Com.HP.App.HPAppTools
{
    public static class ErrorManager
    {
        /// <summary>The strings the messages come from; the host window sets it.</summary>
        public static StringFactory Strings { get; set; }

        public static string GetErrorText(int code)
        {
            string key = "res_error_" + code;
            string text = Strings == null ? key : Strings.GetString(key);
            return text == key ? string.Format("Device error {0}.", code) : text;
        }

        public static void ShowAndLogError(int code, string modelName)
        {
            DebugOutput.WriteLine("Device error {0} on {1}", 1, code, modelName);
            OOVMessageBox.Show(modelName, GetErrorText(code), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
        }
    }
}
