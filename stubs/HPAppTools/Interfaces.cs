// Stand-in for the vendor page interfaces: what a page offers its host window.
using Com.HP.App.HPToolkit.HPDevice;

namespace Com.HP.App.HPAppTools
{
    public interface IToolBarItems { }

    public interface IPrintablePage { void PrintPage(); }

    public interface IRefreshable { void RefreshSettings(); }

    public interface INeedsHelp
    {
        bool SupportsHelp { get; }
        void DisplayHelp();
    }

    /// <summary>Asked before the host leaves the page; false keeps the page.</summary>
    public interface IPageSwitch { bool SwitchToNextPage(); }

    /// <summary>The numeric error code the page met while loading, or null.</summary>
    public interface IDeviceError { string RetrieveError(); }

    /// <summary>Writes the device object given as XML (its root element) to the device.</summary>
    public interface ISetXmlElements
    {
        string SetElements(ClientDevice device, string xml);
        string LastError { get; }
    }
}
