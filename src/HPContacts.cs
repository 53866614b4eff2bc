/*
 * Enums giving two tables' columns integer indexes counted from zero, and the direction of a phone
 * book transfer.
 */
namespace ZenvaRex
{
    internal enum ECColumnNames
    {
        EmailAddress = 2,
        EntryNumber = 0,
        HasChanged = 4,
        IsUsed = 3,
        Name = 1
    }

    internal enum PhoneBookColumnNames
    {
        FaxNumber = 2,
        ContactName = 1,
        IdNumber = 0
    }

    public enum TransferPhoneBookMethod
    {
        /// <summary>
        /// Import, not Export, is zero, so it is this enum's default value.
        /// </summary>
        Export = 1,
        Import = 0
    }
}
