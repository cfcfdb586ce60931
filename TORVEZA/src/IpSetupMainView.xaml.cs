/*
 * Connects the IP initial-setup screen's controls to data through string property paths, and does
 * all of it in the constructor, so the view holds no other logic. Once the XAML is loaded, each
 * named element gets one or more SetBindControl calls, each giving a WPF dependency property, a
 * path name and a binding mode. Labels, margins, visibility, sizes and commands are OneWay. The
 * user's choices and entries are TwoWay so that edits go back to their source properties: the
 * three radio buttons, the fourth start-address octet, both port numbers, the sort selection and
 * the file path. Four title labels also get one shared brush, looked up once from application
 * resources.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// IP初期設定 メインビュー
    /// </summary>
    public partial class IpSetupMainView : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IpSetupMainView()
        {
            // InitializeComponent must run first because it loads the XAML and assigns the named
            // fields such as pnlBaseLayer, cdEditArea and btnConfirm. Before it runs they are
            // null, so a SetBindControl call moved above this line would throw a
            // NullReferenceException.
            InitializeComponent();

            // ルート要素のバインド
            pnlBaseLayer.SetBindControl(MarginProperty, "Margin_PnlBaseLayer", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // IPアドレス自動採番エリア
            SolidColorBrush foreground = (SolidColorBrush)Application.Current.FindResource("HintTextForeGroundBase");
            // The path strings are resolved at run time and the compiler does not check them. A
            // misspelled or wrong-case name, for example "lblIpAutoMsg" against a differently
            // cased property, leaves the target at its default with only a binding trace message.
            // Renaming a source property therefore means changing these strings too. A dotted path
            // such as "WordModel.IpAutoAnnot" reads IpAutoAnnot from the object held in WordModel.
            lblIpAutoAnnot.SetBindControl(TextBlock.TextProperty, "WordModel.IpAutoAnnot", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // IsChecked is TwoWay, so clicking this radio button writes IpAutoAnnotChecked. The
            // buttons below work the same way, writing DevIpIndiviEditChecked and
            // MacIpAssignChecked.
            btnIpAutoAnnot.SetBindControl(RadioButton.IsCheckedProperty, "IpAutoAnnotChecked", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            btnIpAutoAnnot.SetBindControl(MarginProperty, "Margin_BtnIpAutoAnnot", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Focus is bound OneWay from IsFocus, so only the source side moves focus to this
            // button; focus the user moves is not written back.
            btnIpAutoAnnot.SetBindControl(FocusExtension.IsFocusedProperty, "IsFocus", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // IPアドレス詳細設定エリア
            cdEditArea.SetBindControl(MarginProperty, "Margin_CdEditArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // cdEditArea and lblIpAutoMsg both take their visibility from VisibleIpAutoArea, so
            // they always show and hide together.
            cdEditArea.SetBindControl(VisibilityProperty, "VisibleIpAutoArea", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 開始IPアドレス
            lblStartIPTitle.SetBindControl(TextBlock.TextProperty, "WordModel.StartIPTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblStartIPTitle.SetBindControl(MarginProperty, "Margin_StartIPAddr", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Foreground is given the brush object itself, not a resource reference. The four
            // title labels therefore keep the colour found at construction, and a later
            // replacement of the "HintTextForeGroundBase" entry does not reach them. FindResource
            // throws if the key is missing, and the cast throws if the resource is a brush other
            // than SolidColorBrush.
            lblStartIPTitle.Foreground = foreground;

            // In the start address, the first three octets are TextBlocks bound OneWay, so the
            // user cannot edit them here. Only the fourth octet below is a TextBox.
            pnlStartIp.SetBindControl(MarginProperty, "Margin_PnlStartIp", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblIPAddr1.SetBindControl(TextBlock.TextProperty, "StartIPAddr_1", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblIPAddr1.SetBindControl(MarginProperty, "Margin_StartIPAddr_1", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // All three dot separators share Margin_StartIPAddr_dot, so one value spaces every dot
            // the same way.
            lblIPAddr1dot.SetBindControl(MarginProperty, "Margin_StartIPAddr_dot", BindingMode.OneWay, UpdateSourceTrigger.Default);

            lblIPAddr2.SetBindControl(TextBlock.TextProperty, "StartIPAddr_2", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblIPAddr2.SetBindControl(MarginProperty, "Margin_StartIPAddr_2", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblIPAddr2dot.SetBindControl(MarginProperty, "Margin_StartIPAddr_dot", BindingMode.OneWay, UpdateSourceTrigger.Default);

            lblIPAddr3.SetBindControl(TextBlock.TextProperty, "StartIPAddr_3", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblIPAddr3.SetBindControl(MarginProperty, "Margin_StartIPAddr_3", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblIPAddr3dot.SetBindControl(MarginProperty, "Margin_StartIPAddr_dot", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // With the Default trigger, a WPF binding on TextBox.Text writes back on LostFocus.
            // StartIPAddr_4 is therefore updated when focus leaves the box, not on each keystroke.
            // PortHttp, PortHttps and SelectFilePath behave the same way.
            txtIPAddr4.SetBindControl(TextBox.TextProperty, "StartIPAddr_4", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // InputLimit comes OneWay from InputLimitStartIPAddr_4, so the source can change the
            // allowed input while the view is open.
            txtIPAddr4.SetBindControl(TextBoxCustom.InputLimitProperty, "InputLimitStartIPAddr_4", BindingMode.OneWay, UpdateSourceTrigger.Default);
            txtIPAddr4.SetBindControl(MarginProperty, "Margin_StartIPAddr_4", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 並び順
            cmbOrderSort.SetBindControl(ComboBoxCustom.ItemListProperty, "SortComboItems", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The item list is OneWay from SortComboItems, while the selected ID is TwoWay, so the
            // user's choice is written to OrderSortSelectedID.
            cmbOrderSort.SetBindControl(ComboBoxCustom.SelectedIDProperty, "OrderSortSelectedID", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            cmbOrderSort.SetBindControl(MarginProperty, "Margin_SortComboItems", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポート番号
            txtEditNumHttp.SetBindControl(TextBox.TextProperty, "PortHttp", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            txtEditNumHttp.SetBindControl(TextBoxCustom.InputLimitProperty, "InputLimitHttp", BindingMode.OneWay, UpdateSourceTrigger.Default);
            txtEditNumHttp.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.PortNumHttpHint", BindingMode.OneWay, UpdateSourceTrigger.Default);
            txtEditNumHttp.SetBindControl(MarginProperty, "Margin_PortHttp", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Both port boxes read the same FontSize, so one source value sizes their text
            // together.
            txtEditNumHttp.SetBindControl(Control.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);

            txtEditNumHttps.SetBindControl(TextBox.TextProperty, "PortHttps", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            txtEditNumHttps.SetBindControl(TextBoxCustom.InputLimitProperty, "InputLimitHttps", BindingMode.OneWay, UpdateSourceTrigger.Default);
            txtEditNumHttps.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.PortNumHttpsHint", BindingMode.OneWay, UpdateSourceTrigger.Default);
            txtEditNumHttps.SetBindControl(MarginProperty, "Margin_PortHttps", BindingMode.OneWay, UpdateSourceTrigger.Default);
            txtEditNumHttps.SetBindControl(Control.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Only the HTTPS box has a visibility binding. The HTTP box stays visible whenever its
            // panel is shown, so HttpOnlyVisible can hide HTTPS alone.
            txtEditNumHttps.SetBindControl(VisibilityProperty, "HttpOnlyVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);

            lblPortNum.SetBindControl(TextBlock.TextProperty, "WordModel.LblPortNum", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblPortNum.SetBindControl(MarginProperty, "Margin_LblPortNum", BindingMode.OneWay, UpdateSourceTrigger.Default);

            lblPortNum.Foreground = foreground;

            pnlPortNum.SetBindControl(MarginProperty, "Margin_PnlPortNum", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // サブネットマスク
            lblSubnetMaskTitle.SetBindControl(TextBlock.TextProperty, "WordModel.SubnetMaskTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblSubnetMaskTitle.SetBindControl(MarginProperty, "Margin_Subnet", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblSubnetMaskTitle.Foreground = foreground;

            pnlSubnet.SetBindControl(MarginProperty, "Margin_PnlSubnet", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // All four subnet octets, like the four gateway octets below, are OneWay TextBlocks.
            // This view only displays them, and they change only through their source properties.
            lblSubnetMask1.SetBindControl(TextBlock.TextProperty, "Subnet_1", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblSubnetMask1.SetBindControl(MarginProperty, "Margin_Subnet_1", BindingMode.OneWay, UpdateSourceTrigger.Default);

            lblSubnetMask2.SetBindControl(TextBlock.TextProperty, "Subnet_2", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblSubnetMask2.SetBindControl(MarginProperty, "Margin_Subnet_2", BindingMode.OneWay, UpdateSourceTrigger.Default);

            lblSubnetMask3.SetBindControl(TextBlock.TextProperty, "Subnet_3", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblSubnetMask3.SetBindControl(MarginProperty, "Margin_Subnet_3", BindingMode.OneWay, UpdateSourceTrigger.Default);

            lblSubnetMask4.SetBindControl(TextBlock.TextProperty, "Subnet_4", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblSubnetMask4.SetBindControl(MarginProperty, "Margin_Subnet_4", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ゲートウェイ
            lblGatewayTitle.SetBindControl(TextBlock.TextProperty, "WordModel.GatewayTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblGatewayTitle.SetBindControl(MarginProperty, "Margin_Gateway", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblGatewayTitle.Foreground = foreground;

            pnlGateway.SetBindControl(MarginProperty, "Margin_PnlGateway", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblGateway1.SetBindControl(TextBlock.TextProperty, "Gateway_1", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblGateway1.SetBindControl(MarginProperty, "Margin_Gateway_1", BindingMode.OneWay, UpdateSourceTrigger.Default);

            lblGateway2.SetBindControl(TextBlock.TextProperty, "Gateway_2", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblGateway2.SetBindControl(MarginProperty, "Margin_Gateway_2", BindingMode.OneWay, UpdateSourceTrigger.Default);

            lblGateway3.SetBindControl(TextBlock.TextProperty, "Gateway_3", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblGateway3.SetBindControl(MarginProperty, "Margin_Gateway_3", BindingMode.OneWay, UpdateSourceTrigger.Default);

            lblGateway4.SetBindControl(TextBlock.TextProperty, "Gateway_4", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblGateway4.SetBindControl(MarginProperty, "Margin_Gateway_4", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // IPアドレス自動採番エリアの右に表示するメッセージ
            lblIpAutoMsg.SetBindControl(TextBlock.TextProperty, "WordModel.lblIpAutoMsg", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblIpAutoMsg.SetBindControl(MarginProperty, "Margin_lblIpAutoMsg", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblIpAutoMsg.SetBindControl(VisibilityProperty, "VisibleIpAutoArea", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // IPアドレス個別設定エリア
            lblDevIpIndiviEdit.SetBindControl(TextBlock.TextProperty, "WordModel.DevIpIndiviEdit", BindingMode.OneWay, UpdateSourceTrigger.Default);
            btnDevIpIndiviEdit.SetBindControl(RadioButton.IsCheckedProperty, "DevIpIndiviEditChecked", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            btnDevIpIndiviEdit.SetBindControl(MarginProperty, "Margin_BtnDevIpIndiviEdit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // IPアドレス詳細設定エリアの下に表示するメッセージ
            lblIpEditMsg.SetBindControl(TextBlock.TextProperty, "WordModel.lblIpEditMsg", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // This message uses VisibleIpEditArea, a property separate from VisibleIpAutoArea, so
            // its visibility does not follow the detailed-setting card.
            lblIpEditMsg.SetBindControl(VisibilityProperty, "VisibleIpEditArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblIpEditMsg.SetBindControl(MarginProperty, "Margin_lblIpEditMsg", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // IP割り当て方法
            lblMacIpAssign.SetBindControl(TextBlock.TextProperty, "WordModel.lblMacIpAssign", BindingMode.OneWay, UpdateSourceTrigger.Default);
            btnMacIpAssign.SetBindControl(RadioButton.IsCheckedProperty, "MacIpAssignChecked", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            btnMacIpAssign.SetBindControl(MarginProperty, "Margin_BtnMacIpAssign", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // Only this radio button has a bound visibility; the other two are always present in
            // the layout.
            btnMacIpAssign.SetBindControl(VisibilityProperty, "VisibleMacIpButton", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // IPアドレス一覧エリアの下に表示するメッセージ
            lblMacIpAssignMsg.SetBindControl(TextBlock.TextProperty, "WordModel.lblMacIpAssignMsg", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The message and the file selection card both use VisibleMacIpAssignArea, so the file
            // path entry appears only together with this message.
            lblMacIpAssignMsg.SetBindControl(VisibilityProperty, "VisibleMacIpAssignArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblMacIpAssignMsg.SetBindControl(MarginProperty, "Margin_lblMacIpAssignMsg", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ファイル選択エリア
            cdFileSelectArea.SetBindControl(VisibilityProperty, "VisibleMacIpAssignArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            cdFileSelectArea.SetBindControl(MarginProperty, "Margin_cdFileSelectArea", BindingMode.OneWay, UpdateSourceTrigger.Default); 

            // ファイル参照エリア
            txtSelectFilePath.SetBindControl(TextBox.TextProperty, "SelectFilePath", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            txtSelectFilePath.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.TxtFilePathHint", BindingMode.OneWay, UpdateSourceTrigger.Default);
            txtSelectFilePath.SetBindControl(MarginProperty, "Margin_txtSelectFilePath", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ファイル参照ボタン
            btnFileSelect.SetBindControl(ToolTipProperty, "WordModel.BtnFileSelectToolTip", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The browse button has no click handler here; pressing it runs whatever command
            // FileSelectCommand supplies.
            btnFileSelect.SetBindControl(ButtonBase.CommandProperty, "FileSelectCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            btnFileSelect.SetBindControl(MarginProperty, "Margin_btnFileSelect", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Width and height are both bound to FileIconSize, so the button stays square at any
            // size the source gives.
            btnFileSelect.SetBindControl(FrameworkElement.WidthProperty, "FileIconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            btnFileSelect.SetBindControl(FrameworkElement.HeightProperty, "FileIconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 確定ボタン
            btnConfirm.SetBindControl(ContentControl.ContentProperty, "BtnConfirmContent", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Both IsEnabled and Command are bound here. WPF enables the button only when
            // BtnConfirmEnabled is true and ConfirmCommand's CanExecute also returns true, so
            // either source alone can disable it.
            btnConfirm.SetBindControl(UIElement.IsEnabledProperty, "BtnConfirmEnabled", BindingMode.OneWay, UpdateSourceTrigger.Default);
            btnConfirm.SetBindControl(ButtonBase.CommandProperty, "ConfirmCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            btnConfirm.SetBindControl(FrameworkElement.WidthProperty, "ButtonWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The tooltip text comes from BtnConfirmTooltip on the bound object, not from
            // WordModel like the other fixed texts.
            btnConfirm.SetBindControl(FrameworkElement.ToolTipProperty, "BtnConfirmTooltip", BindingMode.OneWay, UpdateSourceTrigger.Default);

        }
    }
}
