/*
 * Binds each named control of a manual camera and recorder add form to a property path on the
 * view's data context through AcWpfUtility.SetBindControl, all in the constructor rather than in
 * XAML. The bindings carry layout margins and sizes, localized text under WordModel, and the
 * user's inputs: model choice, start and end IP address, HTTP or HTTPS port, and camera and
 * recorder credentials. Most input bindings are TwoWay, while the two IP format flags flow only
 * from control to source. Two icons and the hint brush are assigned directly instead of bound. The
 * view keeps no state of its own; its only logic unmasks or masks both password boxes when the
 * show-password check box changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// File name : ManualAddView.xaml.cs
    /// Overview  : Class to configure camera recorder manually
    /// </summary>
    public partial class ManualAddView : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ManualAddView()
        {
            // This must run before any SetBindControl call, because it creates the named control
            // fields such as pnlBaseLayer and cmbModel from the XAML; otherwise they would still
            // be null.
            InitializeComponent();

            AcWpfUtility.SetBindControl(pnlBaseLayer,
                FrameworkElement.MarginProperty, "Margin_pnlBaseLayer");

            AcWpfUtility.SetBindControl(lblMessage,
                TextBlock.TextProperty, "WordModel.Message");
            AcWpfUtility.SetBindControl(lblMessage,
                FrameworkElement.MarginProperty, "Margin_lblMessage");

            // begin add device card
            AcWpfUtility.SetBindControl(cdAddDevice,
                FrameworkElement.MarginProperty, "Margin_cdAddDevice");

            AcWpfUtility.SetBindControl(pnlCdAddDevice,
                FrameworkElement.MarginProperty, "Margin_pnlCdAddDevice");

            // The combo box gets its item list from ModelItem, and its selected ID is written back
            // to SelectModelId, so choosing a model updates the source.
            AcWpfUtility.SetBindControl(cmbModel,
                ComboBoxCustom.ItemListProperty, "ModelItem");

            AcWpfUtility.SetBindControl(cmbModel,
                ComboBoxCustom.SelectedIDProperty, "SelectModelId", BindingMode.TwoWay, UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(cmbModel,
                FrameworkElement.WidthProperty, "ComboWidth");

            AcWpfUtility.SetBindControl(cmbModel,
                FrameworkElement.MarginProperty, "Margin_cmbModel");

            AcWpfUtility.SetBindControl(cmbModel,
                HintAssist.HintProperty, "WordModel.Model_hint");

            // The start address is exchanged as a string in both directions, using the Default
            // update trigger rather than updating on each keystroke.
            AcWpfUtility.SetBindControl(txtStartIpAddr,
                IpInputControl.IpAddr_StringProperty, "StartIpAddr", BindingMode.TwoWay, UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtStartIpAddr,
                FrameworkElement.MarginProperty, "Margin_txtStartIpAddr");

            AcWpfUtility.SetBindControl(txtStartIpAddr,
                IpInputControl.HintMessageProperty, "WordModel.StartIpAddr_hint");

            // OneWayToSource lets the control push its own format-check result into IpFormatChk
            // without the source ever overwriting it. The end address reports separately to
            // IpEndFormatChk.
            AcWpfUtility.SetBindControl(txtStartIpAddr,
                IpInputControl.FormatCheckedFlagProperty, "IpFormatChk", BindingMode.OneWayToSource, UpdateSourceTrigger.Default);

            // Both casts are direct, so a missing HintTextForeGroundBase resource or one that is
            // not a SolidColorBrush throws here and stops construction. The one brush is shared by
            // the start and end IP controls.
            System.Windows.Media.SolidColorBrush hintBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("HintTextForeGroundBase");
            this.txtStartIpAddr.HintMessageForeGround = hintBrush;

            // Shows the start-address error text held in StartIpErrTxt. This binding is
            // one-directional because no mode is passed.
            AcWpfUtility.SetBindControl(txtStartIpAddrErr,
                TextBox.TextProperty, "StartIpErrTxt");

            AcWpfUtility.SetBindControl(lblTilde,
            FrameworkElement.MarginProperty, "Margin_lblTilde");
            // The end address is bound like the start address: a two-way string, a hint, a format
            // flag and an error text box.
            AcWpfUtility.SetBindControl(txtEndIpAddr,
                IpInputControl.IpAddr_StringProperty, "EndIpAddr", BindingMode.TwoWay, UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtEndIpAddr,
                IpInputControl.HintMessageProperty, "WordModel.EndIpAddr_hint");

            AcWpfUtility.SetBindControl(txtEndIpAddr,
                IpInputControl.FormatCheckedFlagProperty, "IpEndFormatChk", BindingMode.OneWayToSource, UpdateSourceTrigger.Default);
            txtEndIpAddr.HintMessageForeGround = hintBrush;

            AcWpfUtility.SetBindControl(txtEndIpAddrErr,
                TextBox.TextProperty, "EndIpErrTxt");
            // end add device card

            // begin port number card
            AcWpfUtility.SetBindControl(cdPortNum,
                FrameworkElement.MarginProperty, "Margin_cdPortNum");

            AcWpfUtility.SetBindControl(pnlCdPortNum,
                FrameworkElement.MarginProperty, "Margin_pnlCdPortNum");

            AcWpfUtility.SetBindControl(lblPortNum,
                TextBlock.TextProperty, "WordModel.PortNum");
            AcWpfUtility.SetBindControl(lblPortNum,
                FrameworkElement.MarginProperty, "Margin_lblPortNum");

            // IsPortNumHttp both checks this radio button and enables txtPortNumHttp, so the HTTP
            // port box can be edited only while its radio button is selected.
            AcWpfUtility.SetBindControl(rbPortNumHttp,
                System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "IsPortNumHttp", BindingMode.TwoWay, UpdateSourceTrigger.Default);

            // HttpOnlyVisible controls the visibility of both radio buttons and the HTTPS port
            // box, but not the HTTP port box, so the HTTP box stays shown whatever that value is.
            AcWpfUtility.SetBindControl(rbPortNumHttp,
                FrameworkElement.VisibilityProperty, "HttpOnlyVisible");

            AcWpfUtility.SetBindControl(txtPortNumHttp,
                TextBox.TextProperty, "PortNumHttp", BindingMode.TwoWay, UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtPortNumHttp,
                FrameworkElement.IsEnabledProperty, "IsPortNumHttp");

            // Both port boxes share PortNum_InputLimit and TextBoxPortNumWidth, so changing either
            // value in the source affects HTTP and HTTPS alike.
            AcWpfUtility.SetBindControl(txtPortNumHttp,
                TextBoxCustom.InputLimitProperty, "PortNum_InputLimit");

            AcWpfUtility.SetBindControl(txtPortNumHttp,
                FrameworkElement.WidthProperty, "TextBoxPortNumWidth");

            AcWpfUtility.SetBindControl(txtPortNumHttp,
                HintAssist.HintProperty, "WordModel.Http_hint");

            AcWpfUtility.SetBindControl(txtPortNumHttp,
                Control.FontSizeProperty, "FontSize");

            AcWpfUtility.SetBindControl(rbPortNumHttps,
                System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "IsPortNumHttps", BindingMode.TwoWay, UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(rbPortNumHttps,
                FrameworkElement.VisibilityProperty, "HttpOnlyVisible");


            // Mirrors the HTTP port box, but its enabled state follows IsPortNumHttps instead.
            AcWpfUtility.SetBindControl(txtPortNumHttps,
                TextBox.TextProperty, "PortNumHttps", BindingMode.TwoWay, UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtPortNumHttps,
                FrameworkElement.IsEnabledProperty, "IsPortNumHttps");

            AcWpfUtility.SetBindControl(txtPortNumHttps,
                TextBoxCustom.InputLimitProperty, "PortNum_InputLimit");

            AcWpfUtility.SetBindControl(txtPortNumHttps,
                FrameworkElement.WidthProperty, "TextBoxPortNumWidth");

            AcWpfUtility.SetBindControl(txtPortNumHttps,
                HintAssist.HintProperty, "WordModel.Https_hint");

            AcWpfUtility.SetBindControl(txtPortNumHttps,
                Control.FontSizeProperty, "FontSize");

            AcWpfUtility.SetBindControl(txtPortNumHttps,
                FrameworkElement.VisibilityProperty, "HttpOnlyVisible");
            // end port number card

            // begin edit area
            // begin camera panel
            AcWpfUtility.SetBindControl(pnlCamera,
                FrameworkElement.MarginProperty, "Margin_pnlCamera");

            AcWpfUtility.SetBindControl(lblCamera,
                TextBlock.TextProperty, "WordModel.Camera");

            AcWpfUtility.SetBindControl(iconCamera,
                FrameworkElement.WidthProperty, "IconSize");

            AcWpfUtility.SetBindControl(iconCamera,
                FrameworkElement.HeightProperty, "IconSize");
            // The camera icon is built once from the "camera" key and the IconColorBase resource
            // and placed as content. Only its size is bound, so its colour does not follow later
            // changes to that resource.
            IconItemData iconCameraData = new IconItemData("camera", (System.Windows.Media.Brush)System.Windows.Application.Current.FindResource("IconColorBase"));
            iconCamera.Content = iconCameraData.Icon;
            // end camera panel

            // begin recorder panel
            AcWpfUtility.SetBindControl(pnlRecorder, FrameworkElement.MarginProperty, "Margin_pnlRecorder");

            AcWpfUtility.SetBindControl(lblRecorder,
                TextBlock.TextProperty, "WordModel.Recorder");

            AcWpfUtility.SetBindControl(iconRecorder,
                FrameworkElement.WidthProperty, "IconSize");

            AcWpfUtility.SetBindControl(iconRecorder,
                FrameworkElement.HeightProperty, "IconSize");
            // Built the same way as the camera icon, but with the "recorder" key.
            IconItemData iconRecorderData = new IconItemData("recorder", (System.Windows.Media.Brush)System.Windows.Application.Current.FindResource("IconColorBase"));
            iconRecorder.Content = iconRecorderData.Icon;
            // end recorder panel

            AcWpfUtility.SetBindControl(cdPanel,
                FrameworkElement.MarginProperty, "Margin_cdPanel");

            // PropertyChanged pushes every keystroke into CamUserName immediately. The IP and port
            // fields use Default, which for TextBox.Text updates the source only when focus
            // leaves.
            AcWpfUtility.SetBindControl(txtCamUserName,
                TextBox.TextProperty, "CamUserName", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            AcWpfUtility.SetBindControl(txtCamUserName,
                Control.FontSizeProperty, "FontSize");

            AcWpfUtility.SetBindControl(txtCamUserName,
                HintAssist.HintProperty, "WordModel.CamUserName_hint");

            AcWpfUtility.SetBindControl(txtCamUserName,
                TextBoxCustom.InputLimitProperty, "UserName_InputLimit");

            AcWpfUtility.SetBindControl(txtCamUserName,
                FrameworkElement.MarginProperty, "Margin_txtCamUserName");

            // EnableCamAuth enables or disables the camera user name and password boxes together.
            AcWpfUtility.SetBindControl(txtCamUserName,
                FrameworkElement.IsEnabledProperty, "EnableCamAuth");

            // The password is bound through the custom box's SecureText property in both
            // directions, also updating on each change.
            AcWpfUtility.SetBindControl(txtCamPassword,
                PasswordBoxCustom.SecureTextProperty, "CamPassword", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            // The password boxes take their font size from PasswordBoxFontSize, while the plain
            // text boxes use FontSize.
            AcWpfUtility.SetBindControl(txtCamPassword,
                PasswordBoxCustom.FontSizeExProperty, "PasswordBoxFontSize");

            AcWpfUtility.SetBindControl(txtCamPassword,
                PasswordBoxCustom.HintProperty, "WordModel.CamPassword_hint");

            AcWpfUtility.SetBindControl(txtCamPassword,
                PasswordBoxCustom.InputLimitExProperty, "Password_InputLimit");

            AcWpfUtility.SetBindControl(txtCamPassword,
                FrameworkElement.MarginProperty, "Margin_txtCamPassword");

            AcWpfUtility.SetBindControl(txtCamPassword,
                FrameworkElement.IsEnabledProperty, "EnableCamAuth");

            // The recorder credentials repeat the camera pattern, sharing the UserName_InputLimit
            // and Password_InputLimit values with it.
            AcWpfUtility.SetBindControl(txtRecUserName,
                TextBox.TextProperty, "RecUserName", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            AcWpfUtility.SetBindControl(txtRecUserName,
                Control.FontSizeProperty, "FontSize");

            AcWpfUtility.SetBindControl(txtRecUserName,
                HintAssist.HintProperty, "WordModel.RecUserName_hint");

            AcWpfUtility.SetBindControl(txtRecUserName,
                TextBoxCustom.InputLimitProperty, "UserName_InputLimit");

            AcWpfUtility.SetBindControl(txtRecUserName,
                FrameworkElement.MarginProperty, "Margin_txtRecUserName");

            // EnableRecAuth switches the recorder user name and password boxes independently of
            // the camera pair.
            AcWpfUtility.SetBindControl(txtRecUserName,
                FrameworkElement.IsEnabledProperty, "EnableRecAuth");

            AcWpfUtility.SetBindControl(txtRecPassword,
                PasswordBoxCustom.SecureTextProperty, "RecPassword", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            AcWpfUtility.SetBindControl(txtRecPassword,
                Control.FontSizeProperty, "PasswordBoxFontSize");

            AcWpfUtility.SetBindControl(txtRecPassword,
                PasswordBoxCustom.HintProperty, "WordModel.RecPassword_hint");

            AcWpfUtility.SetBindControl(txtRecPassword,
                PasswordBoxCustom.InputLimitExProperty, "Password_InputLimit");

            AcWpfUtility.SetBindControl(txtRecPassword,
                FrameworkElement.MarginProperty, "Margin_txtRecPassword");

            AcWpfUtility.SetBindControl(txtRecPassword,
                FrameworkElement.IsEnabledProperty, "EnableRecAuth");

            AcWpfUtility.SetBindControl(chkPasswordDraw,
                CheckBoxCustom.DispTextProperty, "WordModel.ChkPasswordDraw");

            // Only the checked state is bound here. Masking itself is applied in code by the
            // handler attached below.
            AcWpfUtility.SetBindControl(chkPasswordDraw,
                System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "PasswordDraw");

            AcWpfUtility.SetBindControl(chkPasswordDraw,
                FrameworkElement.MarginProperty, "Margin_chkPasswordDraw");
            // Checked and Unchecked share one handler, which reads IsChecked again rather than
            // relying on which event fired.
            chkPasswordDraw.Checked += new RoutedEventHandler(chkPasswdDraw_Checkd);
            chkPasswordDraw.Unchecked += new RoutedEventHandler(chkPasswdDraw_Checkd);
            // end edit area

            AcWpfUtility.SetBindControl(chkUseContent,
                CheckBoxCustom.DispTextProperty, "WordModel.UseContent");

            // UseContent is exchanged in both directions, so the source can set the check box and
            // also receives the user's toggle.
            AcWpfUtility.SetBindControl(chkUseContent,
                System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "UseContent", BindingMode.TwoWay, UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(chkUseContent,
                FrameworkElement.MarginProperty, "Margin_chkUseContent");

            // The button runs AddCommand, and its enabled state also follows BtnEnabled.
            AcWpfUtility.SetBindControl(btnAdd,
                System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "AddCommand");

            AcWpfUtility.SetBindControl(btnAdd,
                ContentControl.ContentProperty, "WordModel.Add");

            AcWpfUtility.SetBindControl(btnAdd,
                FrameworkElement.WidthProperty, "ButtonWidth");

            AcWpfUtility.SetBindControl(btnAdd,
                FrameworkElement.IsEnabledProperty, "BtnEnabled");

            AcWpfUtility.SetBindControl(btnAdd,
            FrameworkElement.ToolTipProperty, "WordModel.BtnAddTooltip");
        }

        /// <summary>
        /// Event method to receive Passwd Draw Checkd 
        /// </summary>
        /// <param name="sender">Action object</param>
        /// <param name="e">Event argument</param>
        private void chkPasswdDraw_Checkd(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool. Comparing with true treats both false and null
            // (indeterminate) as unchecked, so in those cases the passwords stay masked.
            if (chkPasswordDraw.IsChecked == true)
            {
                // Both password boxes are unmasked together, so the camera and recorder passwords
                // are always shown or hidden as a pair.
                txtCamPassword.IsMasked = false;
                txtRecPassword.IsMasked = false;
            }
            else
            {
                // Masking is restored on both boxes whenever the check box is not definitely
                // checked.
                txtCamPassword.IsMasked = true;
                txtRecPassword.IsMasked = true;
            }
        }
    }
}
