/*
 * Code-behind for the extension software install view: once the XAML tree exists, the constructor
 * binds its named elements to source properties by path. ExtSoftwareDevCard receives its data,
 * display words and its outer and inner margins. The cdMprID card and its txtMprID box take
 * visibility, enabled state, an input limit and the AppMprId text, the one value written back to
 * the source. lblRamErrorMsg is shown according to AppRamErrorMessageVisible.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ExtSoftInstallView.xaml の相互作用ロジック
    /// </summary>
    public partial class ExtSoftInstallView : UserControl
    {
        public ExtSoftInstallView()
        {
            // Creates pnlBaseLayer, ExtSoftwareDevCard, txtMprID and the other named fields used
            // below, so it has to come before every binding.
            InitializeComponent();

            AcWpfUtility.SetBindControl(pnlBaseLayer, Grid.MarginProperty,                  "Margin_pnlBaseLayer",  BindingMode.OneWay,     UpdateSourceTrigger.Default);

            // ExtSoftDevDataProperty and ExtSoftDispWordProperty are dependency properties of the
            // card type; OneWay means the card only reflects ExtSoftDevData and ExtSoftDispWord
            // and never changes them.
            AcWpfUtility.SetBindControl(ExtSoftwareDevCard, ExtSoftwareDevCard.ExtSoftDevDataProperty, "ExtSoftDevData", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ExtSoftwareDevCard, ExtSoftwareDevCard.ExtSoftDispWordProperty, "ExtSoftDispWord", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(ExtSoftwareDevCard, ExtSoftwareDevCard.MarginProperty, "Margin_extSoftDevCard", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The outer Margin and the InnerMargin come from separate paths, Margin_extSoftDevCard
            // and Margin_InnerCard.
            AcWpfUtility.SetBindControl(ExtSoftwareDevCard, ExtSoftwareDevCard.InnerMarginProperty, "Margin_InnerCard", BindingMode.OneWay, UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(cdMprID,    MaterialDesignThemes.Wpf.Card.MarginProperty,   "Margin_card",          BindingMode.OneWay,     UpdateSourceTrigger.Default);
            // AppMprIdVisible shows or hides the whole card, text box included.
            AcWpfUtility.SetBindControl(cdMprID,    MaterialDesignThemes.Wpf.Card.VisibilityProperty,   "AppMprIdVisible",          BindingMode.OneWay,     UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtMprID,   TextBox.MarginProperty,                         "Margin_txtMprId",      BindingMode.OneWay,     UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtMprID,   TextBox.FontSizeProperty,                         "FontSize",      BindingMode.OneWay,     UpdateSourceTrigger.Default);
            // This TwoWay Text binding is the view's path for user input back into AppMprId.
            AcWpfUtility.SetBindControl(txtMprID,   TextBox.TextProperty,                           "AppMprId",             BindingMode.TwoWay,     UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtMprID,   MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.MprID",     BindingMode.OneWay,     UpdateSourceTrigger.Default);
            // PropertyChanged asks for AppMprId to be updated on each keystroke instead of on
            // focus loss.
            AcWpfUtility.SetBindControl(txtMprID,   TextBox.TextProperty,                           "AppMprId",             BindingMode.TwoWay,     UpdateSourceTrigger.PropertyChanged);
            // TextBoxCustom.InputLimit receives ExtMprId_InputLimit; how input is restricted is
            // decided inside that control.
            AcWpfUtility.SetBindControl(txtMprID,   TextBoxCustom.InputLimitProperty,               "ExtMprId_InputLimit",  BindingMode.OneWay,     UpdateSourceTrigger.Default);
            // AppMprIdEnable can disable the box while the card stays visible.
            AcWpfUtility.SetBindControl(txtMprID,   UIElement.IsEnabledProperty,                    "AppMprIdEnable",       BindingMode.OneWay,     UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cdMprID,    UIElement.VisibilityProperty,                   "AppMprIdVisible",      BindingMode.OneWay,     UpdateSourceTrigger.Default);

            // The message text is always bound; visibility is controlled separately by
            // AppRamErrorMessageVisible.
            AcWpfUtility.SetBindControl(lblRamErrorMsg, TextBlock.TextProperty,                     "WordModel.lblRamErrorMsg",             BindingMode.OneWay,     UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblRamErrorMsg, TextBlock.MarginProperty,                   "Margin_lblRamErrorMsg",                BindingMode.OneWay,     UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblRamErrorMsg, TextBlock.FontSizeProperty,                   "FontSize",                BindingMode.OneWay,     UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(lblRamErrorMsg, TextBlock.VisibilityProperty,               "AppRamErrorMessageVisible",            BindingMode.OneWay,     UpdateSourceTrigger.Default);

            // TextBlock.MarginProperty is FrameworkElement.MarginProperty, so it applies to
            // grdSplitter too.
            AcWpfUtility.SetBindControl(grdSplitter,TextBlock.MarginProperty,                "Margin_grdSplitter",             BindingMode.OneWay,     UpdateSourceTrigger.Default);
        }
    }
}
