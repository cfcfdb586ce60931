/*
 * Wires an IP settings editing panel to its source properties in code rather than in markup, and
 * keeps a paste-to-all button's enabled state in step with four checkboxes. The constructor first
 * builds the visual tree. It then pairs each named control property with a source path and a
 * BindingMode through AcWpfUtility.SetBindControl, grouped by card: read-only device information,
 * the editable network fields, the recorder-side address fields, and two buttons. Display words
 * come from paths under WordModel, while values, margins and enabled flags come from top-level
 * paths. The checkbox handler reads only the four checkboxes' current states and writes
 * btnAllPaste.IsEnabled directly, outside any binding.
 */
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// IpSettingEditView.xaml の相互作用ロジック
    /// </summary>
    public partial class IpSettingEditView : UserControl
    {
        /// <summary>コンストラクタ</summary>
        public IpSettingEditView()
        {
            // This call must stay first. The named elements used below are fields that WPF assigns
            // while it loads the markup here, so they are null until this call returns, and every
            // binding after it depends on that.
            InitializeComponent();

            //--- カード ---
            AcWpfUtility.SetBindControl(this.cdBasicInfo, MarginProperty, "Margin_cdBasicInfo", System.Windows.Data.BindingMode.OneWay);
            // The basic info, edit and recorder cards all take Visibility from the same
            // RowChangeVisible path, so they appear and disappear together. A card moved to its
            // own path would stop following the other two.
            AcWpfUtility.SetBindControl(this.cdBasicInfo, VisibilityProperty, "RowChangeVisible", System.Windows.Data.BindingMode.OneWay);

            //--- カード -  LEFT
            AcWpfUtility.SetBindControl(this.lblModelName_Title, TextBlock.TextProperty, "WordModel.LblModelName_Title", System.Windows.Data.BindingMode.OneWay);
            // The title label and its value label share the Margin_lblModelName path, so one
            // source value positions both. The same pairing repeats for the MAC address, camera
            // title and state rows below.
            AcWpfUtility.SetBindControl(this.lblModelName_Title, MarginProperty, "Margin_lblModelName", System.Windows.Data.BindingMode.OneWay);
            // The value labels are bound OneWay, so this panel only shows model name, MAC address,
            // camera title and state; nothing typed here can change them.
            AcWpfUtility.SetBindControl(this.lblModelName, TextBlock.TextProperty, "ModelName", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblModelName, MarginProperty, "Margin_lblModelName", System.Windows.Data.BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.lblMacAddr_Title, TextBlock.TextProperty, "WordModel.LblMacAddr_Title", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblMacAddr_Title, MarginProperty, "Margin_lblMacAddr", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblMacAddr, TextBlock.TextProperty, "MacAddr", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblMacAddr, MarginProperty, "Margin_lblMacAddr", System.Windows.Data.BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.lblCamtitle_Title, TextBlock.TextProperty, "WordModel.LblCamtitle_Title", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblCamtitle_Title, MarginProperty, "Margin_lblCamtitle", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblCamtitle, TextBlock.TextProperty, "Camtitle", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblCamtitle, MarginProperty, "Margin_lblCamtitle", System.Windows.Data.BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.lblState_Title, TextBlock.TextProperty, "WordModel.LblState_Title", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblState_Title, MarginProperty, "Margin_lblState", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblState, TextBlock.TextProperty, "State", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblState, MarginProperty, "Margin_lblState", System.Windows.Data.BindingMode.OneWay);




            //--- カード ---
            AcWpfUtility.SetBindControl(this.cdEdit, MarginProperty, "Margin_cdEdit", System.Windows.Data.BindingMode.OneWay);
            // The edit card binds its own margin path but the shared RowChangeVisible path.
            AcWpfUtility.SetBindControl(this.cdEdit, VisibilityProperty, "RowChangeVisible", System.Windows.Data.BindingMode.OneWay);

            // 接続モード
            AcWpfUtility.SetBindControl(this.cmbConnectMode, ComboBoxCustom.ItemListProperty, "ConnectModeItems", System.Windows.Data.BindingMode.OneWay);
            // SelectedID is the only TwoWay binding on this combo, so the user's choice is written
            // back to ConnectModeID. The item list, hint, margin and enabled flag flow only from
            // the source to the control.
            AcWpfUtility.SetBindControl(this.cmbConnectMode, ComboBoxCustom.SelectedIDProperty, "ConnectModeID", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.cmbConnectMode, HintAssist.HintProperty, "WordModel.CmbConnectMode", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cmbConnectMode, MarginProperty, "Margin_cmbConnectMode", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cmbConnectMode, IsEnabledProperty, "ConnectModeEnable", System.Windows.Data.BindingMode.OneWay);
            // The connect mode checkbox shares ConnectModeEnable with the combo, so disabling the
            // field also disables its checkbox. The subnet, gateway and port checkboxes instead
            // have their own *AllPasteEnable paths.
            AcWpfUtility.SetBindControl(this.chkConnectMode, ToggleButton.IsCheckedProperty, "ConnectModeAllPaste", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.chkConnectMode, IsEnabledProperty, "ConnectModeEnable", System.Windows.Data.BindingMode.OneWay);
            // All four paste-to-all checkboxes read their margin from the single Margin_chkBox
            // path, so one value moves them together.
            AcWpfUtility.SetBindControl(this.chkConnectMode, MarginProperty, "Margin_chkBox", System.Windows.Data.BindingMode.OneWay);

            // IPアドレス
            var hintMsgFore = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("HintTextForeGroundBase");
            AcWpfUtility.SetBindControl(this.txtIpAddress, IpInputControl.IpAddr_StringProperty, "IpAddress", System.Windows.Data.BindingMode.TwoWay);
            // With OneWayToSource the control pushes its own format-check result into IpFormatChk,
            // and nothing written to IpFormatChk on the source side flows back into the control.
            // Every address field's format flag below uses the same mode.
            AcWpfUtility.SetBindControl(this.txtIpAddress, IpInputControl.FormatCheckedFlagProperty, "IpFormatChk", System.Windows.Data.BindingMode.OneWayToSource);
            AcWpfUtility.SetBindControl(this.txtIpAddress, IpInputControl.HintMessageProperty, "WordModel.TxtIpAddress", System.Windows.Data.BindingMode.OneWay);
            // The hint colour is assigned once as a plain value, not bound, and the same brush
            // object goes to all four address controls. FindResource above throws if the
            // HintTextForeGroundBase key is missing, and the cast throws if that resource holds a
            // brush other than a SolidColorBrush.
            this.txtIpAddress.HintMessageForeGround = hintMsgFore;
            AcWpfUtility.SetBindControl(this.txtIpAddress, MarginProperty, "Margin_txtIpAddress", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtIpAddress, IsEnabledProperty, "IpEnable", System.Windows.Data.BindingMode.OneWay);
            // The error box only displays IpErrTxt. The message itself is produced on the source
            // side, not by this view.
            AcWpfUtility.SetBindControl(this.txtIPErr, TextBox.TextProperty, "IpErrTxt", System.Windows.Data.BindingMode.OneWay);

            // サブネット
            AcWpfUtility.SetBindControl(this.txtSubnet, IpInputControl.IpAddr_StringProperty, "Subnet", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.txtSubnet, IpInputControl.FormatCheckedFlagProperty, "SubnetFormatChk", System.Windows.Data.BindingMode.OneWayToSource);
            AcWpfUtility.SetBindControl(this.txtSubnet, IpInputControl.HintMessageProperty, "WordModel.TxtSubnet", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtSubnet, MarginProperty, "Margin_txtSubnet", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtSubnet, IsEnabledProperty, "SubnetEnable", System.Windows.Data.BindingMode.OneWay);
            this.txtSubnet.HintMessageForeGround = hintMsgFore;
            AcWpfUtility.SetBindControl(this.txtSubnetErr, TextBox.TextProperty, "SubnetErrTxt", System.Windows.Data.BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.chkSubnet, ToggleButton.IsCheckedProperty, "SubnetAllPaste", System.Windows.Data.BindingMode.TwoWay);
            // The checkbox's enabled state comes from SubnetAllPasteEnable, separate from
            // SubnetEnable on the text field, so the field and its checkbox can be enabled
            // independently.
            AcWpfUtility.SetBindControl(this.chkSubnet, IsEnabledProperty, "SubnetAllPasteEnable", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.chkSubnet, MarginProperty, "Margin_chkBox", System.Windows.Data.BindingMode.OneWay);

            // デフォルトゲートウェイ
            AcWpfUtility.SetBindControl(this.txtGateway, IpInputControl.IpAddr_StringProperty, "Gateway", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.txtGateway, IpInputControl.FormatCheckedFlagProperty, "GatewayFormatChk", System.Windows.Data.BindingMode.OneWayToSource);
            AcWpfUtility.SetBindControl(this.txtGateway, IpInputControl.HintMessageProperty, "WordModel.TxtGateway", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtGateway, MarginProperty, "Margin_txtGateway", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtGateway, IsEnabledProperty, "GatewayEnable", System.Windows.Data.BindingMode.OneWay);
            this.txtGateway.HintMessageForeGround = hintMsgFore;
            AcWpfUtility.SetBindControl(this.txtGatewayErr, TextBox.TextProperty, "GatewayErrTxt", System.Windows.Data.BindingMode.OneWay);

            // The gateway pair follows the same split: GatewayAllPaste holds the check state, and
            // GatewayAllPasteEnable gates the checkbox apart from GatewayEnable.
            AcWpfUtility.SetBindControl(this.chkGateway, ToggleButton.IsCheckedProperty, "GatewayAllPaste", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.chkGateway, IsEnabledProperty, "GatewayAllPasteEnable", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.chkGateway, MarginProperty, "Margin_chkBox", System.Windows.Data.BindingMode.OneWay);

            // ポート番号
            AcWpfUtility.SetBindControl(this.lblPort, TextBlock.TextProperty, "WordModel.LblPort", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblPort, MarginProperty, "Margin_lblPort", System.Windows.Data.BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.txtHttpPort, TextBox.TextProperty, "HttpPort", System.Windows.Data.BindingMode.TwoWay);
            // Each port box takes its own input-limit path, so the HTTP and HTTPS limits can
            // differ.
            AcWpfUtility.SetBindControl(this.txtHttpPort, TextBoxCustom.InputLimitProperty, "InputLimitHttp", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtHttpPort, HintAssist.HintProperty, "WordModel.TxtHttpPort", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtHttpPort, MarginProperty, "Margin_txtHttpPort", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtHttpPort, IsEnabledProperty, "HttpPortEnable", System.Windows.Data.BindingMode.OneWay);

            // chkPort is the only port checkbox, and it is bound to HttpPortAllPaste. The HTTPS
            // box below has no checkbox of its own, and the handler below counts only this one for
            // ports.
            AcWpfUtility.SetBindControl(this.chkPort, ToggleButton.IsCheckedProperty, "HttpPortAllPaste", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.chkPort, IsEnabledProperty, "HttpPortAllPasteEnable", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.chkPort, MarginProperty, "Margin_chkBox", System.Windows.Data.BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.txtHttpsPort, TextBox.TextProperty, "HttpsPort", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.txtHttpsPort, TextBoxCustom.InputLimitProperty, "InputLimitHttps", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtHttpsPort, HintAssist.HintProperty, "WordModel.TxtHttpsPort", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtHttpsPort, MarginProperty, "Margin_txtHttpsPort", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtHttpsPort, IsEnabledProperty, "HttpsPortEnable", System.Windows.Data.BindingMode.OneWay);
            // Only the HTTPS port box has a Visibility binding, through HttpOnlyVisible. The HTTP
            // box and lblPort stay visible whenever the edit card is.
            AcWpfUtility.SetBindControl(this.txtHttpsPort, VisibilityProperty, "HttpOnlyVisible", System.Windows.Data.BindingMode.OneWay);


            //--- カード ---
            AcWpfUtility.SetBindControl(this.cdRecorder, MarginProperty, "Margin_cdRecorder", System.Windows.Data.BindingMode.OneWay);
            // The recorder card follows the same RowChangeVisible path as the other two cards.
            AcWpfUtility.SetBindControl(this.cdRecorder, VisibilityProperty, "RowChangeVisible", System.Windows.Data.BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.lblRecTitle, TextBlock.TextProperty, "WordModel.LblRecTitle", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblRecTitle, MarginProperty, "Margin_lblRecTitle", System.Windows.Data.BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.txtIpPcAddr, IpInputControl.IpAddr_StringProperty, "IpPcAddress", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.txtIpPcAddr, IpInputControl.FormatCheckedFlagProperty, "IpPcFormatChk", System.Windows.Data.BindingMode.OneWayToSource);
            // The recorder address and subnet boxes reuse the WordModel.TxtIpAddress and
            // WordModel.TxtSubnet hint words from the edit card. They keep their own value, format
            // flag, margin and enabled paths, so the two sets of addresses are held in separate
            // source properties.
            AcWpfUtility.SetBindControl(this.txtIpPcAddr, IpInputControl.HintMessageProperty, "WordModel.TxtIpAddress", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtIpPcAddr, MarginProperty, "Margin_txtIpAddr_Pc", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtIpPcAddr, IsEnabledProperty, "IpPcEnable", System.Windows.Data.BindingMode.OneWay);
            this.txtIpPcAddr.HintMessageForeGround = hintMsgFore;
            AcWpfUtility.SetBindControl(this.txtIpPcErr, TextBox.TextProperty, "IpPcErrTxt", System.Windows.Data.BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.txtSubnetPc, IpInputControl.IpAddr_StringProperty, "SubnetPc", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.txtSubnetPc, IpInputControl.FormatCheckedFlagProperty, "SubnetPcFormatChk", System.Windows.Data.BindingMode.OneWayToSource);
            AcWpfUtility.SetBindControl(this.txtSubnetPc, IpInputControl.HintMessageProperty, "WordModel.TxtSubnet", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtSubnetPc, MarginProperty, "Margin_txtSubnet_Pc", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtSubnetPc, IsEnabledProperty, "SubnetPcEnable", System.Windows.Data.BindingMode.OneWay);
            this.txtSubnetPc.HintMessageForeGround = hintMsgFore;
            AcWpfUtility.SetBindControl(this.txtSubnetPcErr, TextBox.TextProperty, "SubnetPcErrTxt", System.Windows.Data.BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.cmbDns, ComboBoxCustom.ItemListProperty, "DnsItems", System.Windows.Data.BindingMode.OneWay);
            // The DNS combo follows the connect mode pattern: DnsItems supplies the list, and only
            // the selected ID is written back TwoWay.
            AcWpfUtility.SetBindControl(this.cmbDns, ComboBoxCustom.SelectedIDProperty, "DnsSelectedID", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.cmbDns, HintAssist.HintProperty, "WordModel.CmbDns", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cmbDns, MarginProperty, "Margin_cmbDns", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cmbDns, IsEnabledProperty, "DnsEnable", System.Windows.Data.BindingMode.OneWay);


            //--- 一括貼付 ---
            AcWpfUtility.SetBindControl(this.btnAllPaste, ToolTipProperty, "WordModel.BtnAllPaste", System.Windows.Data.BindingMode.OneWay);
            // What pasting does is decided by the bound command. This view's handler only turns
            // the button on or off.
            AcWpfUtility.SetBindControl(this.btnAllPaste, ButtonBase.CommandProperty, "AllPaseteCommand", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.btnAllPaste, MarginProperty, "Margin_btnAllPaste", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.btnAllPaste, WidthProperty, "ButtonIconSize", System.Windows.Data.BindingMode.OneWay);
            // Width and height both come from ButtonIconSize, which keeps the icon button square.
            AcWpfUtility.SetBindControl(this.btnAllPaste, HeightProperty, "ButtonIconSize", System.Windows.Data.BindingMode.OneWay);


            //--- IPアドレス変更適用 ---
            AcWpfUtility.SetBindControl(this.btnStart, ContentControl.ContentProperty, "WordModel.BtnStart", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.btnStart, ButtonBase.CommandProperty, "StartCommand", System.Windows.Data.BindingMode.OneWay);
            // btnStart's enabled state is bound to StartEnable. btnAllPaste's IsEnabled, by
            // contrast, is set directly by the handler below.
            AcWpfUtility.SetBindControl(this.btnStart, IsEnabledProperty, "StartEnable", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.btnStart, MarginProperty, "Margin_btnStart", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.btnStart, WidthProperty, "ButtonWidth", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnStart, ToolTipProperty, "WordModel.IpSettingStartTooltip", System.Windows.Data.BindingMode.OneWay);

        }

        /// <summary>
        /// 全貼り付けボタン制御
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void chkBox_CheckedChangeEvent(object sender, RoutedEventArgs e)
        {
            // The handler ignores sender and recomputes from all four boxes each time, whichever
            // one raised it. IsChecked is a nullable bool, so an indeterminate (null) box is not
            // equal to false and counts as on. Example: connect mode false, subnet null, gateway
            // false, port false makes the condition false, so the button is enabled.
            if ((chkConnectMode.IsChecked == false)
                && (chkSubnet.IsChecked == false)
                && (chkGateway.IsChecked == false)
                && (chkPort.IsChecked == false))
            {// 全チェックボックスがオフの時
                // This is reached only when all four boxes are exactly false.
                btnAllPaste.IsEnabled = false;
            }
            else
            {// 全チェックボックスがオン又は一つでもオンになっているとき
                // A single box that is checked or indeterminate is enough. For example, with only
                // chkGateway true, the button is enabled.
                btnAllPaste.IsEnabled = true;
            }
        }

    }
}
