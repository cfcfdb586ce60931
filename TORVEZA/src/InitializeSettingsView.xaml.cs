/*
 * Builds the settings screen's bindings in code: after the XAML tree is created, the constructor
 * ties each named panel, label and button to a property path on the data context through
 * AcWpfUtility.SetBindControl, every one OneWay with the default update trigger. The screen has a
 * description line followed by six rows, each a label plus an execute button whose command,
 * caption, width, margin and tooltip come from the view model. Five of the row panels share the
 * VisibleButton visibility source; the camera-restart row has no visibility binding here. The data
 * context is not set in this file, so the paths resolve against whatever the control receives.
 */
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// InitializeSettingsView.xaml の相互作用ロジック
    /// </summary>
    public partial class InitializeSettingsView : UserControl
    {
        /// <summary>
        /// 【コンストラクタ】
        /// </summary>
        public InitializeSettingsView()
        {
            // Must run before every binding call below: the named fields such as pnlBaseLayer are
            // created by the XAML loading done here, so binding earlier would hand null controls
            // to SetBindControl.
            InitializeComponent();

            // 共通部品
            AcWpfUtility.SetBindControl(this.pnlBaseLayer, Panel.MarginProperty, "Margin_PanelBaseLayer", BindingMode.OneWay, UpdateSourceTrigger.Default);    // 表示スペース
            AcWpfUtility.SetBindControl(this.lblDescription, TextBlock.TextProperty, "WordModel.Description", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // MarginProperty here is the inherited FrameworkElement.MarginProperty, the same
            // dependency property reached below through Panel.MarginProperty and
            // Button.MarginProperty.
            AcWpfUtility.SetBindControl(this.lblDescription, MarginProperty, "Margin_Description", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The inner panel layer has its own margin source, separate from Margin_PanelCdLayer,
            // which all six row panels share.
            AcWpfUtility.SetBindControl(this.cdPanelLayer, MarginProperty, "Margin_PanelLayer", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // イニシャライズ実施
            AcWpfUtility.SetBindControl(this.pnlInitializeSetData, Panel.MarginProperty, "Margin_PanelCdLayer", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // This row's visibility follows VisibleButton, the same source used by the next four
            // rows, so one change to it shows or hides all five together.
            AcWpfUtility.SetBindControl(this.pnlInitializeSetData, UIElement.VisibilityProperty, "VisibleButton", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblInitializeSetData, TextBlock.TextProperty, "WordModel.InitializeSetData", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The command is matched to the view model only by the property name
            // InitializeSetData; renaming that property needs this string changed too.
            AcWpfUtility.SetBindControl(this.btnInitialSetData, Button.CommandProperty, "InitializeSetData", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // All six buttons take their caption from WordModel.Execute, their width from BtnWidth
            // and their margin from Margin_Button, so editing any of these values changes every
            // row; only the command, label text and tooltip differ per row.
            AcWpfUtility.SetBindControl(this.btnInitialSetData, Button.ContentProperty, "WordModel.Execute", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnInitialSetData, Button.WidthProperty, "BtnWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnInitialSetData, Button.MarginProperty, "Margin_Button", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Each tooltip is a separate WordModel entry, so every row can explain its own action
            // while sharing the common caption.
            AcWpfUtility.SetBindControl(this.btnInitialSetData, Button.ToolTipProperty, "WordModel.InitSetDataTooltip", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // イニシャライズHTML
            AcWpfUtility.SetBindControl(this.pnlInitialHTML, Panel.MarginProperty, "Margin_PanelCdLayer", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.pnlInitialHTML, UIElement.VisibilityProperty, "VisibleButton", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblInitialHTML, TextBlock.TextProperty, "WordModel.InitializeHtml", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The command path InitializeHtml shares its name with the label path
            // WordModel.InitializeHtml, but one reads the view model directly and the other reads
            // its word model.
            AcWpfUtility.SetBindControl(this.btnInitialHTML, Button.CommandProperty, "InitializeHtml", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnInitialHTML, Button.ContentProperty, "WordModel.Execute", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnInitialHTML, Button.WidthProperty, "BtnWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnInitialHTML, Button.MarginProperty, "Margin_Button", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnInitialHTML, Button.ToolTipProperty, "WordModel.InitHTMLTooltip", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // イニシャライズ実施HTML
            AcWpfUtility.SetBindControl(this.pnlInitialSetDataHTML, Panel.MarginProperty, "Margin_PanelCdLayer", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.pnlInitialSetDataHTML, UIElement.VisibilityProperty, "VisibleButton", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblInitialSetDataHTML, TextBlock.TextProperty, "WordModel.InitializeSetDataHtml", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The paths here mix spellings, InitializeSetDataHtml for command and label but
            // InitSetDataHTMLTooltip for the tooltip, and each must match its view-model property
            // exactly.
            AcWpfUtility.SetBindControl(this.btnInitialSetDataHTML, Button.CommandProperty, "InitializeSetDataHtml", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnInitialSetDataHTML, Button.ContentProperty, "WordModel.Execute", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnInitialSetDataHTML, Button.WidthProperty, "BtnWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnInitialSetDataHTML, Button.MarginProperty, "Margin_Button", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnInitialSetDataHTML, Button.ToolTipProperty, "WordModel.InitSetDataHTMLTooltip", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // レンズ制御実施
            AcWpfUtility.SetBindControl(this.pnlAutoFocus, Panel.MarginProperty, "Margin_PanelCdLayer", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.pnlAutoFocus, UIElement.VisibilityProperty, "VisibleButton", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblAutoFocus, TextBlock.TextProperty, "WordModel.AutoFocus", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // This row alone binds a margin on its label, through Margin_TextBox; the other row
            // labels get their spacing only from panel and button margins.
            AcWpfUtility.SetBindControl(this.lblAutoFocus, Panel.MarginProperty, "Margin_TextBox", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnAutoFocus, Button.CommandProperty, "AutoFocus", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnAutoFocus, Button.ContentProperty, "WordModel.Execute", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnAutoFocus, Button.WidthProperty, "BtnWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnAutoFocus, Button.MarginProperty, "Margin_Button", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnAutoFocus, Button.ToolTipProperty, "WordModel.AutoFocusTooltip", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 位置校正実行
            AcWpfUtility.SetBindControl(this.pnlPositionReflesh, Panel.MarginProperty, "Margin_PanelCdLayer", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // This is the last panel tied to VisibleButton; the row after it is not.
            AcWpfUtility.SetBindControl(this.pnlPositionReflesh, UIElement.VisibilityProperty, "VisibleButton", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lblPositionReflesh, TextBlock.TextProperty, "WordModel.PositionReflesh", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Like the other buttons, the click runs whatever command object the PositionReflesh
            // property holds; nothing in this view handles the click itself.
            AcWpfUtility.SetBindControl(this.btnPositionReflesh, Button.CommandProperty, "PositionReflesh", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnPositionReflesh, Button.ContentProperty, "WordModel.Execute", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnPositionReflesh, Button.WidthProperty, "BtnWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnPositionReflesh, Button.MarginProperty, "Margin_Button", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnPositionReflesh, Button.ToolTipProperty, "WordModel.PositionRefleshTooltip", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // カメラ再起動
            AcWpfUtility.SetBindControl(this.pnlCameraRestart, Panel.MarginProperty, "Margin_PanelCdLayer", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The camera-restart panel gets a margin but no Visibility binding, so VisibleButton
            // does not hide this row; its visibility stays as the XAML sets it.
            AcWpfUtility.SetBindControl(this.lblCameraRestart, TextBlock.TextProperty, "WordModel.CameraRestart", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnCameraRestart, Button.CommandProperty, "CameraRestart", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnCameraRestart, Button.ContentProperty, "WordModel.Execute", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnCameraRestart, Button.WidthProperty, "BtnWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnCameraRestart, Button.MarginProperty, "Margin_Button", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Every binding in this constructor is OneWay, so the view never writes back to
            // WordModel or to the command and layout properties.
            AcWpfUtility.SetBindControl(this.btnCameraRestart, Button.ToolTipProperty, "WordModel.CameraRestartTooltip", BindingMode.OneWay, UpdateSourceTrigger.Default);
        }
    }
}
