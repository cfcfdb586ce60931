using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lorvolin.Bus.AdminConsole.AcControlLibrary;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Text box that filters typed and pasted input by its InputLimit (characters, length, number
    /// range, IME).
    /// </summary>
    public class TextBoxCustom : TextBox
    {
        #region Enums

        /// <summary>Whether the IME may be used in the box.</summary>
        public enum IMEFlagType
        {
            /// <summary>The IME cannot be used.</summary>
            IMEDisabled,
            /// <summary>The IME can be used.</summary>
            IMEEnabled,
        }

        #endregion

        #region Static

        /// <summary>
        /// True: characters typed while a Shift key is held are refused in number boxes (the
        /// setting is shared with the console's other text box type).
        /// </summary>
        public static bool ShiftCheck { get; set; }

        #endregion

        #region Dependency properties

        /// <summary>Input rules of the box.</summary>
        public static readonly DependencyProperty InputLimitProperty =
            DependencyProperty.Register(nameof(InputLimit), typeof(InputLimitSettings), typeof(TextBoxCustom),
                new PropertyMetadata(null, OnInputSettingChanged));

        /// <summary>Input rules of the box.</summary>
        public InputLimitSettings InputLimit
        {
            get { return (InputLimitSettings)GetValue(InputLimitProperty); }
            set { SetValue(InputLimitProperty, value); }
        }

        /// <summary>True: the IME starts switched on when the box gets the focus.</summary>
        public static readonly DependencyProperty IMEActiveProperty =
            DependencyProperty.Register(nameof(IMEActive), typeof(bool), typeof(TextBoxCustom),
                new PropertyMetadata(false, OnInputSettingChanged));

        /// <summary>True: the IME starts switched on when the box gets the focus.</summary>
        public bool IMEActive
        {
            get { return (bool)GetValue(IMEActiveProperty); }
            set { SetValue(IMEActiveProperty, value); }
        }

        /// <summary>Whether the IME may be used (an InputLimit that refuses the IME wins).</summary>
        public static readonly DependencyProperty IMEFlagProperty =
            DependencyProperty.Register(nameof(IMEFlag), typeof(IMEFlagType), typeof(TextBoxCustom),
                new PropertyMetadata(IMEFlagType.IMEEnabled, OnInputSettingChanged));

        /// <summary>Whether the IME may be used (an InputLimit that refuses the IME wins).</summary>
        public IMEFlagType IMEFlag
        {
            get { return (IMEFlagType)GetValue(IMEFlagProperty); }
            set { SetValue(IMEFlagProperty, value); }
        }

        #endregion

        #region Constructor

        /// <summary>Hooks the paste check.</summary>
        public TextBoxCustom()
        {
            DataObject.AddPastingHandler(this, this.OnPasting);
        }

        #endregion

        #region Input filtering

        /// <inheritdoc/>
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (!this.Accepts(e.Text) || (ShiftCheck && this.IsNumberLimited() && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift)))
            {
                e.Handled = true;
                return;
            }
            base.OnPreviewTextInput(e);
        }

        /// <inheritdoc/>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Space does not always come through PreviewTextInput.
            if (e.Key == Key.Space && !this.Accepts(" "))
            {
                e.Handled = true;
                return;
            }
            base.OnPreviewKeyDown(e);
        }

        /// <inheritdoc/>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            // A number under MinNum is raised to MinNum when the user leaves the box.
            InputLimitSettings limit = this.InputLimit;
            if (InputLimitRules.HasRange(limit) && long.TryParse(this.Text, NumberStyles.None, CultureInfo.InvariantCulture, out long value)
                && value < limit.MinNum)
            {
                this.Text = limit.MinNum.ToString(CultureInfo.InvariantCulture);
            }
            base.OnLostFocus(e);
        }

        /// <summary>Refuses pasted text the limit does not accept.</summary>
        private void OnPasting(object sender, DataObjectPastingEventArgs e)
        {
            string text = e.DataObject.GetDataPresent(DataFormats.UnicodeText)
                ? e.DataObject.GetData(DataFormats.UnicodeText) as string
                : null;
            if (text == null || !this.Accepts(text))
            {
                e.CancelCommand();
            }
        }

        /// <summary>True when inserting the text keeps the box within the limit.</summary>
        private bool Accepts(string text)
        {
            InputLimitSettings limit = this.InputLimit;
            if (!InputLimitRules.IsAllowed(limit, text))
            {
                return false;
            }
            if (InputLimitRules.HasRange(limit))
            {
                int start = this.SelectionStart;
                string current = this.Text ?? string.Empty;
                string after = current.Remove(start, this.SelectionLength).Insert(start, text);
                return InputLimitRules.IsWithinMax(limit, after);
            }
            return true;
        }

        /// <summary>True when the box is limited to numbers.</summary>
        private bool IsNumberLimited()
        {
            InputLimitSettings limit = this.InputLimit;
            return limit != null && limit.LimitedMode && limit.InputMode == AcTextBox.InputMode.Number;
        }

        /// <summary>Applies length and IME settings.</summary>
        private static void OnInputSettingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (TextBoxCustom)d;
            InputLimitSettings limit = box.InputLimit;
            if (e.Property == InputLimitProperty && limit != null && limit.MaxLength > 0)
            {
                box.MaxLength = limit.MaxLength;
            }
            bool imeEnabled = box.IMEFlag == IMEFlagType.IMEEnabled && InputLimitRules.ImeAllowed(limit);
            InputMethod.SetIsInputMethodEnabled(box, imeEnabled);
            InputMethod.SetPreferredImeState(box, imeEnabled && box.IMEActive ? InputMethodState.On : InputMethodState.Off);
        }

        #endregion
    }
}
