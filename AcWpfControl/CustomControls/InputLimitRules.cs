using System.Globalization;
using Lorvolin.Bus.AdminConsole.AcControlLibrary;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Checks typed or pasted text against an InputLimitSettings (shared by TextBoxCustom and
    /// PasswordBoxCustom).
    /// </summary>
    internal static class InputLimitRules
    {
        #region Methods

        /// <summary>True when every character of the text is accepted by the limit.</summary>
        internal static bool IsAllowed(InputLimitSettings limit, string text)
        {
            if (limit == null || !limit.LimitedMode || string.IsNullOrEmpty(text))
            {
                return true;
            }
            foreach (char c in text)
            {
                if (!IsAllowed(limit, c))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>True when the character is accepted by the limit's mode.</summary>
        internal static bool IsAllowed(InputLimitSettings limit, char c)
        {
            switch (limit.InputMode)
            {
                case AcTextBox.InputMode.Number:
                    return c >= '0' && c <= '9';
                case AcTextBox.InputMode.AlphaNumericNotHalfKatakana:
                    return IsHalfAlphaNumeric(c);
                case AcTextBox.InputMode.OtherCharsMatched:
                    return IsHalfAlphaNumeric(c) || c == ' '
                        || (!string.IsNullOrEmpty(limit.ValidChars) && limit.ValidChars.IndexOf(c) >= 0);
                default:
                    return true;
            }
        }

        /// <summary>
        /// True when the text (the whole box content after the edit) stays within MaxNum in Number
        /// mode; MinNum/MaxNum are only checked when MinNum &lt; MaxNum.
        /// </summary>
        internal static bool IsWithinMax(InputLimitSettings limit, string text)
        {
            if (!HasRange(limit) || string.IsNullOrEmpty(text))
            {
                return true;
            }
            long value;
            return long.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out value) && value <= limit.MaxNum;
        }

        /// <summary>True when the limit checks a number range.</summary>
        internal static bool HasRange(InputLimitSettings limit)
        {
            return limit != null && limit.LimitedMode && limit.InputMode == AcTextBox.InputMode.Number && limit.MinNum < limit.MaxNum;
        }

        /// <summary>True when the limit lets the IME be used.</summary>
        internal static bool ImeAllowed(InputLimitSettings limit)
        {
            // The limited modes accept half-width characters only, so the IME is off for them.
            return limit == null || (limit.EnableIme && !limit.LimitedMode);
        }

        private static bool IsHalfAlphaNumeric(char c)
        {
            return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');
        }

        #endregion
    }
}
