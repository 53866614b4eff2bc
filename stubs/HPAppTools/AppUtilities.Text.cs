// Part of the AppUtilities stand-in: the character rules of the device's front panel and
// fax dialler.
namespace Com.HP.App.HPAppTools
{
    public static partial class AppUtilities
    {
        private const string FaxNumberChars = "0123456789 -()+*#,";

        /// <summary>True when the text has a character a fax number may not hold.</summary>
        public static bool DoesStringHaveInvalidFaxNumChars(string text)
        {
            foreach (char c in text)
            {
                if (FaxNumberChars.IndexOf(c) < 0)
                    return true;
            }
            return false;
        }

        /// <summary>True when the device's panel can show every character (printable Latin-1).</summary>
        public static bool IsValidGeckoCharString(string text)
        {
            return FindInvalidGeckoChar(text) < 0;
        }

        /// <summary>The index of the first character the panel cannot show, or -1.</summary>
        public static int FindInvalidGeckoChar(string text)
        {
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c < ' ' || (c > '~' && c < '\u00A0') || c > '\u00FF')
                    return i;
            }
            return -1;
        }
    }
}
