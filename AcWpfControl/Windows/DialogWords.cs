using System;
using System.Runtime.InteropServices;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Captions of the standard dialog buttons in the language of the system.
    /// </summary>
    internal static class DialogWords
    {
        #region Native

        // MB_GetString ids of the standard buttons.
        private const int IDOK = 0;
        private const int IDCANCEL = 1;
        private const int IDYES = 5;
        private const int IDNO = 6;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr MB_GetString(int wBtn);

        #endregion

        #region Captions

        /// <summary>"OK".</summary>
        internal static string Ok => Get(IDOK, "OK");

        /// <summary>"Cancel".</summary>
        internal static string Cancel => Get(IDCANCEL, "Cancel");

        /// <summary>"Yes".</summary>
        internal static string Yes => Get(IDYES, "Yes");

        /// <summary>"No".</summary>
        internal static string No => Get(IDNO, "No");

        /// <summary>The system caption without its access-key marker, or the fallback.</summary>
        private static string Get(int id, string fallback)
        {
            try
            {
                IntPtr ptr = MB_GetString(id);
                string text = ptr != IntPtr.Zero ? Marshal.PtrToStringUni(ptr) : null;
                return string.IsNullOrEmpty(text) ? fallback : text.Replace("&", string.Empty);
            }
            catch (DllNotFoundException)
            {
                return fallback;
            }
            catch (EntryPointNotFoundException)
            {
                return fallback;
            }
        }

        #endregion
    }
}
