/*
 * Code-behind for a control that takes an IP address and a firmware file path and runs an execute
 * command. After the XAML loads, the constructor binds each named element to a view model property
 * by path through SetBindControl. Text, hints, sizes, margins, enabled state and commands
 * therefore all come from the data context, not from this class.
 */
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// FirmVersionUpCU980View.xaml の相互作用ロジック
    /// </summary>
    public partial class FirmVersionUpCU980View : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FirmVersionUpCU980View()
        {
            // InitializeComponent must run first because the named fields such as txtIpAddress are
            // only assigned when the XAML is loaded, so any SetBindControl call placed before it
            // would hit a null reference.
            InitializeComponent();

            // コントロールの表示用プロパティと ViewModel のプロパティを、それぞれバインドする
            cdFileSelectArea.SetBindControl(Control.MarginProperty, "Margin_cdFileSelectArea");

            txtIpAddress.SetBindControl(IpInputControl.IpAddr_StringProperty, "IpAddress", System.Windows.Data.BindingMode.TwoWay);
            // OneWayToSource sends the control's own format-check result into IpFormatChk and
            // never reads it back, so the view model learns whether the typed address is well
            // formed but cannot overwrite that flag on the control.
            txtIpAddress.SetBindControl(IpInputControl.FormatCheckedFlagProperty, "IpFormatChk", System.Windows.Data.BindingMode.OneWayToSource);
            txtIpAddress.SetBindControl(IpInputControl.HintMessageProperty, "WordModel.TxtIpAddress");
            txtIpAddress.SetBindControl(Control.MarginProperty, "Margin_txtIpAddress");

            // ★IPアドレスエラーラインコントロール
            txtIPErr.SetBindControl(System.Windows.Controls.TextBox.TextProperty, "IpErrTxt");
            txtIPErr.SetBindControl(System.Windows.Controls.TextBox.MarginProperty, "Margin_txtIpErr");

            // ヒントメッセージの文字色を設定
            var brush = (System.Windows.Media.SolidColorBrush)System.Windows.Application.Current.FindResource("HintTextForeGroundBase");
            txtIpAddress.HintMessageForeGround = brush;

            txtFirmSelectFilePath.SetBindControl(TextBox.TextProperty, "FirmSelectFilePath", System.Windows.Data.BindingMode.TwoWay);
            txtFirmSelectFilePath.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.TxtFirmSelectFilePath");
            txtFirmSelectFilePath.SetBindControl(Control.MarginProperty, "Margin_txtFirmSelectFilePath");
            btnFileSelect.SetBindControl(Control.ToolTipProperty, "WordModel.BtnFileSelect");
            btnFileSelect.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "FileSelectCommand");
            btnFileSelect.SetBindControl(Control.MarginProperty, "Margin_btnFileSelect");
            // Width and Height both read FileIconSize, so the file button stays square, e.g. a
            // FileIconSize of 24 gives a 24 by 24 button.
            btnFileSelect.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.WidthProperty, "FileIconSize");
            btnFileSelect.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.HeightProperty, "FileIconSize");
            btnExecute.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "ExecuteCommand");
            // ExecuteEnable is bound TwoWay, unlike the other bindings on this button, so a change
            // to the button's IsEnabled is written back to the view model as well as read from it.
            btnExecute.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.IsEnabledProperty, "ExecuteEnable", System.Windows.Data.BindingMode.TwoWay);
            btnExecute.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.ContentProperty, "WordModel.BtnExecute");
            btnExecute.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.WidthProperty, "ButtonWidth");
            btnExecute.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.MarginProperty, "Margin_btnExecute");
        }
    }
}
