/*
 * Keeps an IPv4 address in four three-character boxes and in the IpAddr_String property, each
 * following the other. Keystrokes and pastes are filtered per box. OnOctetChanged joins the boxes
 * into the property, and OnIpAddrChanged splits a new property value back into the boxes. The
 * shared _isUpdating flag stops each direction from starting the other, and both directions end by
 * recomputing FormatCheckedFlag from the four boxes.
 */
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// IPv4 address input of four octet boxes with a hint line. IpAddr_String holds the address
    /// ("a.b.c.d"); FormatCheckedFlag tells whether the four octets form a valid address.
    /// </summary>
    public class IpInputControl : UserControl
    {
        #region Enums

        /// <summary>Kind of address the control takes.</summary>
        public enum Modes
        {
            /// <summary>An address typed by hand (all four octets 0-255).</summary>
            ManualIPAddr,
        }

        #endregion

        #region Fields

        /// <summary>
        /// Each box's Tag holds its index here, which MoveNext and the Back key handling read to
        /// find the neighbouring box.
        /// </summary>
        private readonly TextBox[] _octets = new TextBox[4];
        private readonly TextBlock _hint;

        /// <summary>True while the boxes are filled from IpAddr_String.</summary>
        private bool _isUpdating;

        #endregion

        #region Dependency properties

        /// <summary>The address as "a.b.c.d" (binds two way by default).</summary>
        public static readonly DependencyProperty IpAddr_StringProperty =
            DependencyProperty.Register(nameof(IpAddr_String), typeof(string), typeof(IpInputControl),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIpAddrChanged));

        /// <summary>The address as "a.b.c.d".</summary>
        public string IpAddr_String
        {
            get { return (string)GetValue(IpAddr_StringProperty); }
            set { SetValue(IpAddr_StringProperty, value); }
        }

        /// <summary>Hint shown above the boxes.</summary>
        public static readonly DependencyProperty HintMessageProperty =
            DependencyProperty.Register(nameof(HintMessage), typeof(string), typeof(IpInputControl),
                new PropertyMetadata(null, OnHintMessageChanged));

        /// <summary>Hint shown above the boxes.</summary>
        public string HintMessage
        {
            get { return (string)GetValue(HintMessageProperty); }
            set { SetValue(HintMessageProperty, value); }
        }

        /// <summary>Result of the format check (the control only pushes it to the view model).</summary>
        public static readonly DependencyProperty FormatCheckedFlagProperty =
            DependencyProperty.Register(nameof(FormatCheckedFlag), typeof(bool), typeof(IpInputControl),
                new FrameworkPropertyMetadata(false));

        /// <summary>Result of the format check.</summary>
        public bool FormatCheckedFlag
        {
            get { return (bool)GetValue(FormatCheckedFlagProperty); }
            set { SetValue(FormatCheckedFlagProperty, value); }
        }

        #endregion

        #region Constructor

        /// <summary>Builds the hint line and the four octet boxes.</summary>
        public IpInputControl()
        {
            // Stays collapsed until OnHintMessageChanged receives a non-empty hint.
            _hint = new TextBlock { Visibility = Visibility.Collapsed, Margin = new Thickness(0, 0, 0, 2) };

            var row = new StackPanel { Orientation = Orientation.Horizontal };
            for (int i = 0; i < _octets.Length; i++)
            {
                var box = new TextBox
                {
                    MaxLength = 3,
                    MinWidth = 36,
                    HorizontalContentAlignment = HorizontalAlignment.Center,
                    Tag = i,
                };
                // Turning off the IME means characters reach OnOctetPreviewTextInput directly
                // rather than as composed text.
                InputMethod.SetIsInputMethodEnabled(box, false);
                box.PreviewTextInput += this.OnOctetPreviewTextInput;
                box.PreviewKeyDown += this.OnOctetPreviewKeyDown;
                box.TextChanged += (s, e) => this.OnOctetChanged();
                DataObject.AddPastingHandler(box, this.OnOctetPasting);
                _octets[i] = box;
                row.Children.Add(box);
                if (i < _octets.Length - 1)
                {
                    // Adds a dot after each of the first three boxes only, giving the a.b.c.d
                    // layout.
                    row.Children.Add(new TextBlock { Text = ".", VerticalAlignment = VerticalAlignment.Bottom, Margin = new Thickness(2, 0, 2, 0) });
                }
            }

            var panel = new StackPanel();
            panel.Children.Add(_hint);
            panel.Children.Add(row);
            this.Content = panel;
            // ManualIPAddr is the only member of Modes, so this is the only value the constructor
            // can set.
            this.SettingMode = Modes.ManualIPAddr;
        }

        #endregion

        #region Properties

        /// <summary>Kind of address the control takes.</summary>
        public Modes SettingMode { get; set; }

        /// <summary>Colour of the hint.</summary>
        public SolidColorBrush HintMessageForeGround
        {
            // Returns null if the hint's Foreground has been set to a brush that is not a
            // SolidColorBrush.
            get { return _hint.Foreground as SolidColorBrush; }
            set { _hint.Foreground = value; }
        }

        #endregion

        #region Private

        /// <summary>Digits only; "." moves to the next octet.</summary>
        private void OnOctetPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var box = (TextBox)sender;
            if (e.Text == ".")
            {
                this.MoveNext(box);
                e.Handled = true;
                return;
            }
            // char.IsDigit also accepts non-ASCII digits, whose code points are above '9', so the
            // second test leaves only '0' to '9'.
            if (!e.Text.All(char.IsDigit) || e.Text.Any(c => c > '9'))
            {
                e.Handled = true;
                return;
            }
            // Builds the box text as it would be after the keystroke by replacing the selection
            // with the typed text. For example, "25" with the caret at the end plus "6" gives
            // "256", which is refused, while "5" gives "255", which is accepted.
            string after = (box.Text ?? string.Empty).Remove(box.SelectionStart, box.SelectionLength).Insert(box.SelectionStart, e.Text);
            if (!int.TryParse(after, NumberStyles.None, CultureInfo.InvariantCulture, out int value) || value > 255)
            {
                e.Handled = true;
            }
        }

        /// <summary>Space is refused; Back in an empty octet goes to the previous one.</summary>
        private void OnOctetPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var box = (TextBox)sender;
            int index = (int)box.Tag;
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
            else if (e.Key == Key.Back && box.Text.Length == 0 && index > 0)
            {
                // Moves to the previous box with the caret at its end. Marking the key handled
                // keeps this press from also deleting a character there.
                _octets[index - 1].Focus();
                _octets[index - 1].CaretIndex = _octets[index - 1].Text.Length;
                e.Handled = true;
            }
        }

        /// <summary>A pasted address fills all four boxes; other text is refused.</summary>
        private void OnOctetPasting(object sender, DataObjectPastingEventArgs e)
        {
            string text = e.DataObject.GetDataPresent(DataFormats.UnicodeText)
                ? (e.DataObject.GetData(DataFormats.UnicodeText) as string ?? string.Empty).Trim()
                : string.Empty;
            // The default paste is always cancelled, so only the two accepted shapes below change
            // any text.
            e.CancelCommand();
            string[] parts = text.Split('.');
            if (parts.Length == 4 && parts.All(IsOctet))
            {
                this.SetCurrentValue(IpAddr_StringProperty, text);
            }
            else if (parts.Length == 1 && IsOctet(text))
            {
                ((TextBox)sender).Text = text;
            }
        }

        /// <summary>Three digits typed move to the next box; the address and the check follow the boxes.</summary>
        private void OnOctetChanged()
        {
            // Set while OnIpAddrChanged is writing the boxes; returning here keeps a half-split
            // address from being written back into the property.
            if (_isUpdating)
            {
                return;
            }
            foreach (TextBox box in _octets)
            {
                // Advances only when the user has just typed the third digit at the end of the
                // focused box, not when a full octet is edited in the middle.
                if (box.IsKeyboardFocused && box.Text.Length == 3 && box.CaretIndex == 3)
                {
                    this.MoveNext(box);
                    break;
                }
            }

            bool allEmpty = _octets.All(b => b.Text.Length == 0);
            // Empty boxes stay as empty parts, so "10", "", "", "1" gives "10...1"; only four
            // empty boxes give an empty string.
            string address = allEmpty ? string.Empty : string.Join(".", _octets.Select(b => b.Text));
            // The guard makes OnIpAddrChanged skip re-splitting, which would rewrite the boxes and
            // move the caret. Because that handler returns early, the check is run below instead.
            _isUpdating = true;
            try
            {
                // SetCurrentValue changes the value without replacing a binding on the property,
                // so the two-way binding still carries it to the source.
                this.SetCurrentValue(IpAddr_StringProperty, address);
            }
            finally
            {
                _isUpdating = false;
            }
            this.UpdateFormatCheck();
        }

        /// <summary>Focuses the next octet box.</summary>
        private void MoveNext(TextBox box)
        {
            int index = (int)box.Tag;
            if (index < _octets.Length - 1)
            {
                _octets[index + 1].Focus();
                // Selecting the next box's text lets the next digits replace its octet; the last
                // box has no next and nothing happens.
                _octets[index + 1].SelectAll();
            }
        }

        /// <summary>FormatCheckedFlag is true when all four octets hold 0-255.</summary>
        private void UpdateFormatCheck()
        {
            bool valid = _octets.All(b => IsOctet(b.Text));
            // The metadata isn't two-way by default, so a binding needs an explicit mode to carry
            // this flag to its source.
            this.SetCurrentValue(FormatCheckedFlagProperty, valid);
        }

        private static bool IsOctet(string text)
        {
            // Leading zeros pass ("007" counts as 7). The length and digit tests come first, so
            // int.Parse only ever sees one to three ASCII digits.
            return !string.IsNullOrEmpty(text) && text.Length <= 3 && text.All(c => c >= '0' && c <= '9')
                && int.Parse(text, CultureInfo.InvariantCulture) <= 255;
        }

        private static void OnIpAddrChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (IpInputControl)d;
            if (control._isUpdating)
            {
                return;
            }
            // A null value becomes one empty part. Parts past the fourth are ignored, and missing
            // ones leave boxes empty, so "10.0.0" leaves the last box empty and the check false.
            string[] parts = ((string)e.NewValue ?? string.Empty).Split('.');
            control._isUpdating = true;
            try
            {
                for (int i = 0; i < control._octets.Length; i++)
                {
                    // Text set here is not filtered the way typing is. Each assignment raises
                    // TextChanged, which OnOctetChanged ignores while the flag is set.
                    control._octets[i].Text = i < parts.Length ? parts[i].Trim() : string.Empty;
                }
            }
            finally
            {
                control._isUpdating = false;
            }
            control.UpdateFormatCheck();
        }

        private static void OnHintMessageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (IpInputControl)d;
            control._hint.Text = (string)e.NewValue;
            // Both null and an empty string hide the hint line, so it takes no space.
            control._hint.Visibility = string.IsNullOrEmpty((string)e.NewValue) ? Visibility.Collapsed : Visibility.Visible;
        }

        #endregion
    }
}
