using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using MaterialDesignThemes.Wpf;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Password box that can show its text (IsMasked false), applies an InputLimit and exchanges
    /// the password as a SecureString (SecureText, two way).
    /// </summary>
    public class PasswordBoxCustom : UserControl
    {
        #region Fields

        private readonly PasswordBox _passwordBox;
        private readonly TextBox _textBox;

        /// <summary>True while the text is changed by code (not by the user).</summary>
        private bool _isUpdating;

        #endregion

        #region Dependency properties

        /// <summary>The password (binds two way by default).</summary>
        public static readonly DependencyProperty SecureTextProperty =
            DependencyProperty.Register(nameof(SecureText), typeof(SecureString), typeof(PasswordBoxCustom),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSecureTextChanged));

        /// <summary>The password.</summary>
        public SecureString SecureText
        {
            get { return (SecureString)GetValue(SecureTextProperty); }
            set { SetValue(SecureTextProperty, value); }
        }

        /// <summary>Input rules of the box.</summary>
        public static readonly DependencyProperty InputLimitExProperty =
            DependencyProperty.Register(nameof(InputLimitEx), typeof(InputLimitSettings), typeof(PasswordBoxCustom),
                new PropertyMetadata(null, OnInputLimitExChanged));

        /// <summary>Input rules of the box.</summary>
        public InputLimitSettings InputLimitEx
        {
            get { return (InputLimitSettings)GetValue(InputLimitExProperty); }
            set { SetValue(InputLimitExProperty, value); }
        }

        /// <summary>Hint shown in the empty box.</summary>
        public static readonly DependencyProperty HintProperty =
            DependencyProperty.Register(nameof(Hint), typeof(string), typeof(PasswordBoxCustom),
                new PropertyMetadata(null, OnHintChanged));

        /// <summary>Hint shown in the empty box.</summary>
        public string Hint
        {
            get { return (string)GetValue(HintProperty); }
            set { SetValue(HintProperty, value); }
        }

        /// <summary>Font size of the text.</summary>
        public static readonly DependencyProperty FontSizeExProperty =
            DependencyProperty.Register(nameof(FontSizeEx), typeof(double), typeof(PasswordBoxCustom),
                new PropertyMetadata(SystemFonts.MessageFontSize, OnFontSizeExChanged));

        /// <summary>Font size of the text.</summary>
        public double FontSizeEx
        {
            get { return (double)GetValue(FontSizeExProperty); }
            set { SetValue(FontSizeExProperty, value); }
        }

        #endregion

        #region Constructor

        /// <summary>Builds the masked and the plain box.</summary>
        public PasswordBoxCustom()
        {
            _passwordBox = new PasswordBox();
            _textBox = new TextBox { Visibility = Visibility.Collapsed };

            _passwordBox.PasswordChanged += (s, e) => this.OnInnerTextChanged(_passwordBox.Password);
            _textBox.TextChanged += (s, e) => this.OnInnerTextChanged(_textBox.Text);

            foreach (Control inner in new Control[] { _passwordBox, _textBox })
            {
                inner.PreviewTextInput += this.OnInnerPreviewTextInput;
                inner.PreviewKeyDown += this.OnInnerPreviewKeyDown;
                DataObject.AddPastingHandler(inner, this.OnInnerPasting);
                inner.LostFocus += (s, e) => this.LostFocusEx?.Invoke(this, e);
            }

            var grid = new Grid();
            grid.Children.Add(_passwordBox);
            grid.Children.Add(_textBox);
            this.Content = grid;
            this.IsMasked = true;
        }

        #endregion

        #region Properties

        /// <summary>True: the text is masked; False: it is shown as plain text.</summary>
        public bool IsMasked
        {
            get { return _passwordBox.Visibility == Visibility.Visible; }
            set
            {
                _passwordBox.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                _textBox.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>Sets the text by code (the change is not an edit).</summary>
        public string TextEx
        {
            set { this.SetInnerText(value ?? string.Empty); }
        }

        /// <summary>
        /// True when the last text change came from the user editing this box, false when it came
        /// from code or a binding.
        /// </summary>
        public bool IsEdit { get; private set; }

        /// <summary>Called after each text change (a settable handler, not an event).</summary>
        public TextChangedEventHandler TextChanged { get; set; }

        /// <summary>Style of the plain text box (a TextBox style).</summary>
        public Style StyleEx
        {
            get { return _textBox.Style; }
            set
            {
                if (value == null || value.TargetType == null || value.TargetType.IsAssignableFrom(typeof(TextBox)))
                {
                    _textBox.Style = value;
                }
            }
        }

        /// <summary>Hint of both boxes (same as Hint).</summary>
        public string HintEx
        {
            get { return this.Hint; }
            set { this.Hint = value; }
        }

        /// <summary>Scale of the floating hint of both boxes.</summary>
        public double HintScaleEx
        {
            get { return HintAssist.GetFloatingScale(_textBox); }
            set
            {
                HintAssist.SetFloatingScale(_passwordBox, value);
                HintAssist.SetFloatingScale(_textBox, value);
            }
        }

        /// <summary>Called when a box loses the focus.</summary>
        public RoutedEventHandler LostFocusEx { get; set; }

        #endregion

        #region Methods

        /// <summary>Clears the password (by code, not an edit).</summary>
        public void Clear()
        {
            this.SetInnerText(string.Empty);
        }

        #endregion

        #region Private

        /// <summary>Writes the text into both boxes without counting it as an edit.</summary>
        private void SetInnerText(string text)
        {
            this.WriteBoxes(text);
            this.SetSecureText(text);
            this.NotifyTextChanged(false);
        }

        /// <summary>A box was edited by the user: the other box and SecureText follow.</summary>
        private void OnInnerTextChanged(string text)
        {
            if (_isUpdating)
            {
                return;
            }
            this.WriteBoxes(text);
            this.SetSecureText(text);
            this.NotifyTextChanged(true);
        }

        /// <summary>Writes the text into both boxes (no change handling meanwhile).</summary>
        private void WriteBoxes(string text)
        {
            _isUpdating = true;
            try
            {
                if (_passwordBox.Password != text)
                {
                    _passwordBox.Password = text;
                }
                if (_textBox.Text != text)
                {
                    _textBox.Text = text;
                }
            }
            finally
            {
                _isUpdating = false;
            }
        }

        /// <summary>Pushes the text to SecureText (and so to the binding source).</summary>
        private void SetSecureText(string text)
        {
            _isUpdating = true;
            try
            {
                this.SetCurrentValue(SecureTextProperty, ToSecureString(text));
            }
            finally
            {
                _isUpdating = false;
            }
        }

        /// <summary>Sets IsEdit and calls the TextChanged handler.</summary>
        private void NotifyTextChanged(bool isEdit)
        {
            this.IsEdit = isEdit;
            this.TextChanged?.Invoke(this, new TextChangedEventArgs(TextBoxBase.TextChangedEvent, UndoAction.None));
        }

        private void OnInnerPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!InputLimitRules.IsAllowed(this.InputLimitEx, e.Text))
            {
                e.Handled = true;
            }
        }

        private void OnInnerPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space && !InputLimitRules.IsAllowed(this.InputLimitEx, " "))
            {
                e.Handled = true;
            }
        }

        private void OnInnerPasting(object sender, DataObjectPastingEventArgs e)
        {
            string text = e.DataObject.GetDataPresent(DataFormats.UnicodeText)
                ? e.DataObject.GetData(DataFormats.UnicodeText) as string
                : null;
            if (text == null || !InputLimitRules.IsAllowed(this.InputLimitEx, text))
            {
                e.CancelCommand();
            }
        }

        private static void OnSecureTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (PasswordBoxCustom)d;
            if (box._isUpdating)
            {
                return;
            }
            string text = ToPlainString((SecureString)e.NewValue);
            if (box._passwordBox.Password == text && box._textBox.Text == text)
            {
                return;
            }
            box.WriteBoxes(text);
            box.NotifyTextChanged(false);
        }

        private static void OnInputLimitExChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (PasswordBoxCustom)d;
            var limit = (InputLimitSettings)e.NewValue;
            int maxLength = limit != null && limit.MaxLength > 0 ? limit.MaxLength : 0;
            box._passwordBox.MaxLength = maxLength;
            box._textBox.MaxLength = maxLength;
            // A password is never typed through the IME.
            InputMethod.SetIsInputMethodEnabled(box._passwordBox, false);
            InputMethod.SetIsInputMethodEnabled(box._textBox, false);
        }

        private static void OnHintChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (PasswordBoxCustom)d;
            HintAssist.SetHint(box._passwordBox, e.NewValue);
            HintAssist.SetHint(box._textBox, e.NewValue);
        }

        private static void OnFontSizeExChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (PasswordBoxCustom)d;
            box._passwordBox.FontSize = (double)e.NewValue;
            box._textBox.FontSize = (double)e.NewValue;
        }

        /// <summary>Copies the text into a read-only SecureString.</summary>
        private static SecureString ToSecureString(string text)
        {
            var secure = new SecureString();
            foreach (char c in text ?? string.Empty)
            {
                secure.AppendChar(c);
            }
            secure.MakeReadOnly();
            return secure;
        }

        /// <summary>Plain text of a SecureString (empty for null).</summary>
        private static string ToPlainString(SecureString secure)
        {
            if (secure == null || secure.Length == 0)
            {
                return string.Empty;
            }
            IntPtr ptr = Marshal.SecureStringToBSTR(secure);
            try
            {
                return Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                Marshal.ZeroFreeBSTR(ptr);
            }
        }

        #endregion
    }
}
