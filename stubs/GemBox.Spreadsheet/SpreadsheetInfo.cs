// Stand-in for GemBox.Spreadsheet: only the licence members the program calls (SpreadsheetInfo.SetLicense, FreeLimitReached).
using System;

namespace GemBox.Spreadsheet
{
    /// <summary>What the library does when the free edition's limit is reached.</summary>
    public enum FreeLimitReachedAction
    {
        ThrowException,
        Stop,
        ContinueAsTrial
    }

    /// <summary>Passed to <see cref="SpreadsheetInfo.FreeLimitReached"/>.</summary>
    public class FreeLimitReachedEventArgs : EventArgs
    {
        public FreeLimitReachedAction FreeLimitReachedAction { get; set; } = FreeLimitReachedAction.ThrowException;
    }

    /// <summary>
    /// Licence settings. The stand-in has no limit: any key, the free one included, is accepted,
    /// and <see cref="FreeLimitReached"/> is never raised.
    /// </summary>
    public static class SpreadsheetInfo
    {
        /// <summary>Accepts any key; only a null key is refused.</summary>
        public static void SetLicense(string serialKey)
        {
            if (serialKey == null) throw new ArgumentNullException(nameof(serialKey));
        }

        /// <summary>Never raised: the stand-in has no free limit.</summary>
        public static event EventHandler<FreeLimitReachedEventArgs> FreeLimitReached
        {
            add { }
            remove { }
        }
    }
}
