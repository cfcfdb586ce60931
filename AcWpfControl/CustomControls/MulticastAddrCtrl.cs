using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Multicast address setting: manual (an address typed in the IP boxes) or automatic. In
    /// manual mode FormatCheckedFlag tells whether the address is a multicast address
    /// (224.0.0.0-239.255.255.255); in automatic mode no address is needed.
    /// </summary>
    public class MulticastAddrCtrl : UserControl
    {
        #region Enums

        /// <summary>How the multicast address is given.</summary>
        public enum Modes
        {
            /// <summary>Typed by hand.</summary>
            ManualMulticast,
            /// <summary>Automatic (single-channel camera).</summary>
            Multicast,
            /// <summary>Automatic (multi-channel camera).</summary>
            MultiChMulticast,
        }

        #endregion

        #region Constants

        /// <summary>Word id of the "manual setting" caption.</summary>
        private const int ManualWordId = 11130015;

        /// <summary>Word id of the "automatic" caption.</summary>
        private const int AutoWordId = 13240002;

        #endregion

        #region Fields

        private readonly TextBlock _hint;
        private readonly IpInputControl _address;
        private Modes _settingMode;

        #endregion

        #region Dependency properties

        /// <summary>The multicast address as "a.b.c.d" (binds two way by default).</summary>
        public static readonly DependencyProperty IpAddr_StringProperty =
            DependencyProperty.Register(nameof(IpAddr_String), typeof(string), typeof(MulticastAddrCtrl),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((MulticastAddrCtrl)d).UpdateFormatCheck()));

        /// <summary>The multicast address as "a.b.c.d".</summary>
        public string IpAddr_String
        {
            get { return (string)GetValue(IpAddr_StringProperty); }
            set { SetValue(IpAddr_StringProperty, value); }
        }

        /// <summary>Font size of the hint.</summary>
        public static readonly DependencyProperty HintMessageFontSizeProperty =
            DependencyProperty.Register(nameof(HintMessageFontSize), typeof(double), typeof(MulticastAddrCtrl),
                new PropertyMetadata(SystemFonts.MessageFontSize, (d, e) => ((MulticastAddrCtrl)d)._hint.FontSize = (double)e.NewValue));

        /// <summary>Font size of the hint.</summary>
        public double HintMessageFontSize
        {
            get { return (double)GetValue(HintMessageFontSizeProperty); }
            set { SetValue(HintMessageFontSizeProperty, value); }
        }

        #endregion

        #region Constructor

        /// <summary>Builds the hint, the manual/automatic choice and the address boxes.</summary>
        public MulticastAddrCtrl()
        {
            _hint = new TextBlock { Visibility = Visibility.Collapsed, Margin = new Thickness(0, 0, 0, 2) };
            this.rbManual = new RadioButton { Content = AcWpfUtility.GetWord(ManualWordId), Margin = new Thickness(0, 0, 12, 0), VerticalAlignment = VerticalAlignment.Center };
            this.rbAuto = new RadioButton { Content = AcWpfUtility.GetWord(AutoWordId), Margin = new Thickness(0, 0, 12, 0), VerticalAlignment = VerticalAlignment.Center };
            _address = new IpInputControl();
            _address.SetBinding(IpInputControl.IpAddr_StringProperty, new Binding(nameof(IpAddr_String)) { Source = this, Mode = BindingMode.TwoWay });

            // The address can only be typed in manual mode; the check follows the choice.
            this.rbManual.Checked += (s, e) => this.OnModeChoiceChanged();
            this.rbAuto.Checked += (s, e) => this.OnModeChoiceChanged();

            var row = new StackPanel { Orientation = Orientation.Horizontal };
            row.Children.Add(this.rbManual);
            row.Children.Add(this.rbAuto);
            row.Children.Add(_address);

            var panel = new StackPanel();
            panel.Children.Add(_hint);
            panel.Children.Add(row);
            this.Content = panel;

            this.SettingMode = Modes.ManualMulticast;
        }

        #endregion

        #region Properties

        /// <summary>"Manual setting" choice.</summary>
        public RadioButton rbManual { get; private set; }

        /// <summary>"Automatic" choice.</summary>
        public RadioButton rbAuto { get; private set; }

        /// <summary>How the address is given; selects the matching choice.</summary>
        public Modes SettingMode
        {
            get { return _settingMode; }
            set
            {
                _settingMode = value;
                if (value == Modes.ManualMulticast)
                {
                    this.rbManual.IsChecked = true;
                }
                else
                {
                    this.rbAuto.IsChecked = true;
                }
                this.OnModeChoiceChanged();
            }
        }

        /// <summary>True for a multi-channel camera.</summary>
        public bool MultiChCamera { get; set; }

        /// <summary>Hint shown above the control.</summary>
        public string HintMessageText
        {
            get { return _hint.Text; }
            set
            {
                _hint.Text = value;
                _hint.Visibility = string.IsNullOrEmpty(value) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>Colour of the hint.</summary>
        public SolidColorBrush HintMessageForeGround
        {
            get { return _hint.Foreground as SolidColorBrush; }
            set
            {
                _hint.Foreground = value;
                _address.HintMessageForeGround = value;
            }
        }

        /// <summary>
        /// True when the setting is complete: automatic mode, or a multicast address in manual mode.
        /// </summary>
        public bool FormatCheckedFlag { get; private set; }

        #endregion

        #region Private

        /// <summary>Enables the address boxes in manual mode and checks again.</summary>
        private void OnModeChoiceChanged()
        {
            bool manual = this.rbManual.IsChecked == true;
            _address.IsEnabled = manual;
            if (!manual)
            {
                _settingMode = this.MultiChCamera ? Modes.MultiChMulticast : Modes.Multicast;
            }
            else
            {
                _settingMode = Modes.ManualMulticast;
            }
            this.UpdateFormatCheck();
        }

        /// <summary>Manual mode needs an address whose first octet is 224-239.</summary>
        private void UpdateFormatCheck()
        {
            if (this.rbManual == null || this.rbManual.IsChecked != true)
            {
                this.FormatCheckedFlag = true;
                return;
            }
            string[] parts = (this.IpAddr_String ?? string.Empty).Split('.');
            bool valid = parts.Length == 4;
            for (int i = 0; valid && i < parts.Length; i++)
            {
                valid = int.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out int octet)
                    && parts[i].Length <= 3 && octet <= 255 && (i != 0 || (octet >= 224 && octet <= 239));
            }
            this.FormatCheckedFlag = valid;
        }

        #endregion
    }
}
