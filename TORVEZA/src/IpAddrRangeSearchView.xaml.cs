/*
 * Sets up a WPF user control whose inputs are an IP address range, an HTTP or HTTPS port, and user
 * names and passwords for a camera and a recorder, plus a use-content option and a start button.
 * All wiring happens in the constructor, which calls SetBindControl once per control property to
 * pair it with a named path such as "IpAddrRange" or "WordModel.Start". The WordModel paths supply
 * display text and hints, and the Margin_, FontSize and IconSize paths supply layout. The one
 * event handler flips password masking for both password boxes from a single checkbox.
 */
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// IpAddrRangeSearchView.xaml の相互作用ロジック
    /// </summary>
    public partial class IpAddrRangeSearchView : UserControl
    {
        public IpAddrRangeSearchView()
        {
            // Must come first: the named controls used below are only assigned by
            // InitializeComponent, so calling SetBindControl on them earlier would dereference
            // null.
            InitializeComponent();

            pnlBaseLayer.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlBaseLayer", System.Windows.Data.BindingMode.OneWay);
            lblMessage.SetBindControl(TextBlock.TextProperty, "SegmentHopLimitMessage", System.Windows.Data.BindingMode.OneWay);
            lblMessage.SetBindControl(FrameworkElement.MarginProperty, "Margin_lblMessage", System.Windows.Data.BindingMode.OneWay);

            cdAddDeviceIpRange.SetBindControl(FrameworkElement.MarginProperty, "Margin_cdAddDeviceIpRange", System.Windows.Data.BindingMode.OneWay);

            pnlCdIpRange.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlCdIpRange", System.Windows.Data.BindingMode.OneWay);

            // TwoWay with UpdateSourceTrigger.PropertyChanged pushes each keystroke to the source
            // rather than waiting for focus loss, so anything bound to IpAddrRange, such as the
            // start button's enabled state, can react while the user types.
            txtIpAddrRange.SetBindControl(TextBox.TextProperty, "IpAddrRange", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            txtIpAddrRange.SetBindControl(TextBoxCustom.InputLimitProperty, "IpAddrRange_InputLimit");
            txtIpAddrRange.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.IpAddr_hint");
            txtIpAddrRange.SetBindControl(Control.FontSizeProperty, "FontSize");
            lblDescriptionIpRange.SetBindControl(TextBlock.TextProperty, "WordModel.DescriptionIpRange");

            cdPortNum.SetBindControl(FrameworkElement.MarginProperty, "Margin_cdPortNum");

            pnlCdPortNum.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlCdPortNum");

            lblPortNum.SetBindControl(TextBlock.TextProperty, "WordModel.PortNum");
            lblPortNum.SetBindControl(FrameworkElement.MarginProperty, "Margin_lblPortNum");

            // The radio's checked state and the port box's IsEnabled share the IsPortNumHttp path.
            // The box is editable only while its scheme is selected, and the HTTPS pair below
            // follows the same pattern with IsPortNumHttps.
            rbPortNumHttp.SetBindControl(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "IsPortNumHttp", System.Windows.Data.BindingMode.TwoWay);
            rbPortNumHttp.SetBindControl(FrameworkElement.VisibilityProperty, "HttpOnlyVisible");
            txtPortNumHttp.SetBindControl(Control.FontSizeProperty, "FontSize");
            txtPortNumHttp.SetBindControl(TextBox.TextProperty, "PortNumHttp", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            txtPortNumHttp.SetBindControl(FrameworkElement.IsEnabledProperty, "IsPortNumHttp");
            txtPortNumHttp.SetBindControl(TextBoxCustom.InputLimitProperty, "PortNum_InputLimit");

            rbPortNumHttps.SetBindControl(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "IsPortNumHttps", System.Windows.Data.BindingMode.TwoWay);
            // The HTTPS radio and the HTTPS port box are both bound to HttpOnlyVisible, so they
            // show and hide together.
            rbPortNumHttps.SetBindControl(FrameworkElement.VisibilityProperty, "HttpOnlyVisible");
            txtPortNumHttps.SetBindControl(Control.FontSizeProperty, "FontSize");
            txtPortNumHttps.SetBindControl(TextBox.TextProperty, "PortNumHttps", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            txtPortNumHttps.SetBindControl(FrameworkElement.IsEnabledProperty, "IsPortNumHttps");
            txtPortNumHttps.SetBindControl(TextBoxCustom.InputLimitProperty, "PortNum_InputLimit");
            txtPortNumHttps.SetBindControl(FrameworkElement.VisibilityProperty, "HttpOnlyVisible");

            pnlCamera.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlCamera");

            lblCamera.SetBindControl(TextBlock.TextProperty, "WordModel.Camera");

            iconCamera.SetBindControl(FrameworkElement.WidthProperty, "IconSize");
            iconCamera.SetBindControl(FrameworkElement.HeightProperty, "IconSize");

            pnlRecorder.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlRecorder");
            lblRecorder.SetBindControl(TextBlock.TextProperty, "WordModel.Recorder");
            iconRecorder.SetBindControl(FrameworkElement.WidthProperty, "IconSize");
            iconRecorder.SetBindControl(FrameworkElement.HeightProperty, "IconSize");

            cdPanel.SetBindControl(FrameworkElement.MarginProperty, "Margin_cdPanel");

            txtCamUserName.SetBindControl(TextBox.TextProperty, "CamUserName", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            txtCamUserName.SetBindControl(Control.FontSizeProperty, "FontSize");
            txtCamUserName.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.CamUserName_hint");
            txtCamUserName.SetBindControl(TextBoxCustom.InputLimitProperty, "UserName_InputLimit");
            txtCamUserName.SetBindControl(FrameworkElement.MarginProperty, "Margin_txtCamUserName");

            // The password boxes bind SecureText instead of a plain Text property, and they use
            // their own FontSizeEx, Hint and InputLimitEx properties rather than the ones the text
            // boxes use.
            txtCamPassword.SetBindControl(PasswordBoxCustom.SecureTextProperty, "CamPassword", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            txtCamPassword.SetBindControl(PasswordBoxCustom.FontSizeExProperty, "PasswordBoxFontSize");
            txtCamPassword.SetBindControl(PasswordBoxCustom.HintProperty, "WordModel.CamPassword_hint");
            txtCamPassword.SetBindControl(PasswordBoxCustom.InputLimitExProperty, "Password_InputLimit");
            txtCamPassword.SetBindControl(FrameworkElement.MarginProperty, "Margin_txtCamPassword");

            txtRecUserName.SetBindControl(TextBox.TextProperty, "RecUserName", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            txtRecUserName.SetBindControl(Control.FontSizeProperty, "FontSize");
            txtRecUserName.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.RecUserName_hint");
            txtRecUserName.SetBindControl(TextBoxCustom.InputLimitProperty, "UserName_InputLimit");
            txtRecUserName.SetBindControl(FrameworkElement.MarginProperty, "Margin_txtRecUserName");

            txtRecPassword.SetBindControl(PasswordBoxCustom.SecureTextProperty, "RecPassword", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            txtRecPassword.SetBindControl(PasswordBoxCustom.FontSizeExProperty, "PasswordBoxFontSize");
            txtRecPassword.SetBindControl(PasswordBoxCustom.HintProperty, "WordModel.RecPassword_hint");
            txtRecPassword.SetBindControl(PasswordBoxCustom.InputLimitExProperty, "Password_InputLimit");
            txtRecPassword.SetBindControl(FrameworkElement.MarginProperty, "Margin_txtRecPassword");

            chkPasswordDraw.SetBindControl(CheckBoxCustom.DispTextProperty, "WordModel.ChkPasswordDraw");
            // Besides the IsChecked binding, the two event subscriptions below apply the masking
            // directly to the password boxes, so masking follows the checkbox in both directions.
            chkPasswordDraw.SetBindControl(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "PasswordDraw");
            chkPasswordDraw.SetBindControl(FrameworkElement.MarginProperty, "Margin_chkPasswordDraw");
            chkPasswordDraw.Checked += new RoutedEventHandler(chkPasswdDraw_Checkd);
            chkPasswordDraw.Unchecked += new RoutedEventHandler(chkPasswdDraw_Checkd);

            chkUseContent.SetBindControl(CheckBoxCustom.DispTextProperty, "WordModel.UseContent");
            chkUseContent.SetBindControl(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "UseContent", System.Windows.Data.BindingMode.TwoWay);
            chkUseContent.SetBindControl(FrameworkElement.MarginProperty, "Margin_chkUseContent");

            // IsEnabled is bound to BtnEnabled, but when a Command is set WPF also disables the
            // button whenever the command's CanExecute returns false, so both must allow it for
            // the button to be clickable.
            btnStart.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "StartCommand");
            btnStart.SetBindControl(ContentControl.ContentProperty, "WordModel.Start");
            btnStart.SetBindControl(FrameworkElement.WidthProperty, "ButtonWidth");
            btnStart.SetBindControl(FrameworkElement.IsEnabledProperty, "BtnEnabled");

            // FindResource throws if "IconColorBase" is not found, and the cast throws if the
            // resource is not a SolidColorBrush. One brush instance colours both icons.
            var mdIcon = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("IconColorBase");
            var iconCam = new IconItemData("camera", mdIcon);
            var iconRec = new IconItemData("recorder", mdIcon);
            // Only the Icon of each IconItemData becomes the content, while size still comes from
            // the IconSize bindings above.
            iconCamera.Content = iconCam.Icon;
            iconRecorder.Content = iconRec.Icon;
        }
        /// <summary>
        /// Handles both Checked and Unchecked, so it reads the checkbox's current state instead of
        /// relying on which event fired. IsChecked is a nullable bool. Only true unmasks, while
        /// false and null, the indeterminate state, both mask. For example, checking the box gives
        /// true and shows both passwords in clear, and unchecking it gives false and masks both
        /// again.
        /// </summary>
        private void chkPasswdDraw_Checkd(object sender, RoutedEventArgs e)
        {
            var isChecked = chkPasswordDraw.IsChecked;
            if (isChecked == true)
            {
                // Camera and recorder passwords always change together; there is no way here to
                // reveal just one of them.
                txtCamPassword.IsMasked = false;
                txtRecPassword.IsMasked = false;
            }
            else
            {
                txtCamPassword.IsMasked = true;
                txtRecPassword.IsMasked = true;
            }
        }

    }
}
