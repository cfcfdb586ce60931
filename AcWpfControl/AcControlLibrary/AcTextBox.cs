namespace Lorvolin.Bus.AdminConsole.AcControlLibrary
{
    /// <summary>
    /// Input kinds of the console's text boxes (InputLimitSettings.InputMode). Callers name it
    /// AcControlLibrary.AcTextBox.InputMode; it ships with AcWpfControl, whose text boxes apply it.
    /// </summary>
    public static class AcTextBox
    {
        #region Enums

        /// <summary>Characters a limited text box accepts.</summary>
        public enum InputMode
        {
            /// <summary>Digits 0-9.</summary>
            Number = 0,
            /// <summary>Half-width letters and digits (no half-width katakana).</summary>
            AlphaNumericNotHalfKatakana = 1,
            /// <summary>Half-width letters, digits, spaces and InputLimitSettings.ValidChars.</summary>
            OtherCharsMatched = 2,
        }

        #endregion
    }
}
