// Stand-ins for the vendor fax modules the host window starts once and hands to the pages
// (startupModules "FaxLogProcessor" and "FaxReceiveSettings"). Their members stand in the
// FaxLogProcessor.*.cs and FaxReceiveSettingsModule.*.cs files beside this one.
using Com.HP.App.HPToolkit.HPDevice;

namespace Com.HP.App.HPFaxUtilities
{
    public partial class FaxLogProcessor
    {
        public FaxLogProcessor(ClientDevice device)
        {
            Device = device;
        }

        public ClientDevice Device { get; private set; }
    }

    public partial class FaxReceiveSettingsModule
    {
    }
}
