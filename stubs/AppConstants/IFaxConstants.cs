// Stand-in for the vendor's fax constants: the names PC-side fax values are kept under.
namespace Com.HP.App.AppConstants
{
    public static class IFaxConstants
    {
        public const string FaxLogSendSortOrder = "FaxLogSendSortOrder";
    }
}
