/*
 * Wires the view's data bindings in code rather than in markup. After the XAML tree is built, each
 * named control has its properties bound to string paths: margins, font size, texts under
 * WordModel, and visibility and enabled flags. Almost every binding is one-way, so the bound
 * source drives layout and text. Only the MPR ID text and the selected extension kind ID write
 * back to that source. The class keeps no state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ExtSoftSettingView.xaml の相互作用ロジック
    /// </summary>
    public partial class ExtSoftSettingView : UserControl
    {
        public ExtSoftSettingView()
        {
            // This must run first, because it assigns the named control fields used below; binding
            // before it would pass null targets.
            InitializeComponent();

            AcWpfUtility.SetBindControl(pnlBaseLayer, FrameworkElement.MarginProperty, "Margin_pnlBaseLayer", BindingMode.OneWay);

            // The card gets its data, its display words, and both its outer and inner margins from
            // separate source paths, all one-way.
            AcWpfUtility.SetBindControl(ExtSoftwareDevCard, ExtSoftwareDevCard.ExtSoftDevDataProperty, "ExtSoftDevData", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(ExtSoftwareDevCard, ExtSoftwareDevCard.ExtSoftDispWordProperty, "ExtSoftDispWord", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(ExtSoftwareDevCard, FrameworkElement.MarginProperty, "Margin_extSoftDevCard", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(ExtSoftwareDevCard, ExtSoftwareDevCard.InnerMarginProperty, "Margin_InnerCard", BindingMode.OneWay);

            // The card's Visibility hides the MPR ID box together with its container. The text
            // box's own IsEnabled binding only greys it out.
            AcWpfUtility.SetBindControl(cdMprID, FrameworkElement.MarginProperty, "Margin_card", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(cdMprID, UIElement.VisibilityProperty, "AppMprIdVisible", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(txtMprID, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.MprID", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(txtMprID, Control.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(txtMprID, FrameworkElement.MarginProperty, "Margin_txtMprId", BindingMode.OneWay);
            // The PropertyChanged trigger pushes each edit to AppMprId at once. TextBox.Text would
            // otherwise update its source only when focus leaves the box.
            AcWpfUtility.SetBindControl(txtMprID, TextBox.TextProperty, "AppMprId", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // The input limit comes from a path named for ExtMprId, while the text itself is bound
            // to AppMprId.
            AcWpfUtility.SetBindControl(txtMprID, TextBoxCustom.InputLimitProperty, "ExtMprId_InputLimit", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(txtMprID, UIElement.IsEnabledProperty, "AppMprIdEnable", BindingMode.OneWay);

            // The text and the visibility of this error label come from separate paths, so the
            // message can be set while it stays hidden.
            AcWpfUtility.SetBindControl(lblRamErrorMsg, TextBlock.TextProperty, "WordModel.lblRamErrorMsg", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(lblRamErrorMsg, FrameworkElement.MarginProperty, "Margin_lblRamErrorMsg", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(lblRamErrorMsg, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(lblRamErrorMsg, UIElement.VisibilityProperty, "AppRamErrorMessageVisible", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(grdSplitter, FrameworkElement.MarginProperty, "Margin_grdSplitter", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(lblExtDesc, FrameworkElement.MarginProperty, "Margin_lblExtDesc", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(lblExtDesc, TextBlock.TextProperty, "WordModel.lblExtDesc", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(cdExtSelect, FrameworkElement.MarginProperty, "Margin_cdExtSelect", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(cmbExtSelect, FrameworkElement.MarginProperty, "Margin_cmbExtSelect", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(cmbExtSelect, ComboBoxCustom.ItemListProperty, "ExtSelectItem", BindingMode.OneWay);
            // The selected ID is two-way with no trigger argument, so the control's default update
            // timing applies when a kind is picked.
            AcWpfUtility.SetBindControl(cmbExtSelect, ComboBoxCustom.SelectedIDProperty, "SelectExtKindId", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(cmbExtSelect, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.cmbExtSelect", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(cmbExtSelect, Control.FontSizeProperty, "FontSize", BindingMode.OneWay);

            // カメラソフト用の表記を設定
            AcWpfUtility.SetBindControl(lblAiCameraCaution, FrameworkElement.MarginProperty, "Margin_lblAiCameraCaution", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(lblAiCameraCaution, TextBlock.TextProperty, "WordModel.lblAiCameraCaution", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(lblAiCameraCaution, UIElement.VisibilityProperty, "AiCameraCautionVisible", BindingMode.OneWay);

            // ContentProperty, ToolTipProperty and IsEnabledProperty are unqualified here. They
            // resolve through UserControl's base classes to the shared dependency properties,
            // which the Button also has.
            AcWpfUtility.SetBindControl(btnConfirm, ContentProperty, "WordModel.btnConfirm", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnConfirm, ToolTipProperty, "WordModel.btnConfirmTooltip", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnConfirm, IsEnabledProperty, "ConfirmEnable", BindingMode.OneWay);
            // The button is bound to both an IsEnabled flag and a command, so either one can stop
            // it from being used.
            AcWpfUtility.SetBindControl(btnConfirm, System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "ConfirmButtonCommand", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnConfirm, UIElement.VisibilityProperty, "ButtonConfirmVisible", BindingMode.OneWay);

            // Each panel's Visibility has its own path, so the source decides independently which
            // panels show.
            AcWpfUtility.SetBindControl(pnliPROApp, UIElement.VisibilityProperty, "PnliPROAppVisible", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(pnlAiRelay, UIElement.VisibilityProperty, "PnlAiRelayVisible", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(pnlPartnerApp, UIElement.VisibilityProperty, "PnlPartnerAppVisible", BindingMode.OneWay);
            // Both this label and the partner-app label reuse Margin_lblExtDesc, so changing that
            // one value moves all three description labels.
            AcWpfUtility.SetBindControl(lblAiRelayExtDesc, FrameworkElement.MarginProperty, "Margin_lblExtDesc", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(lblAiRelayExtDesc, TextBlock.TextProperty, "WordModel.lblAiRelayExtDesc", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(lblPartnerAppExtDesc, FrameworkElement.MarginProperty, "Margin_lblExtDesc", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(lblPartnerAppExtDesc, TextBlock.TextProperty, "WordModel.lblPartnerAppExtDesc", BindingMode.OneWay);
        }
    }
}
