using Lorvolin.Bus.AdminConsole.AcControlLibrary;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Input rules of a TextBoxCustom or PasswordBoxCustom.
    /// </summary>
    public class InputLimitSettings
    {
        #region Properties

        /// <summary>Characters accepted while LimitedMode is on.</summary>
        public AcTextBox.InputMode InputMode { get; set; }

        /// <summary>Maximum number of characters (0: no limit).</summary>
        public int MaxLength { get; set; }

        /// <summary>True: InputMode (and MinNum/MaxNum) are enforced.</summary>
        public bool LimitedMode { get; set; }

        /// <summary>Extra characters accepted in OtherCharsMatched mode (for example <c>-._"+/</c>).</summary>
        public string ValidChars { get; set; }

        /// <summary>True: the IME may be used in the box.</summary>
        public bool EnableIme { get; set; } = true;

        /// <summary>Smallest number accepted in Number mode (checked when MinNum &lt; MaxNum).</summary>
        public int MinNum { get; set; }

        /// <summary>Largest number accepted in Number mode (checked when MinNum &lt; MaxNum).</summary>
        public int MaxNum { get; set; }

        #endregion
    }
}
