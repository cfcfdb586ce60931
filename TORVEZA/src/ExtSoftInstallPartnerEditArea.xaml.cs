/*
 * Code-behind for a user control that edits partner-application extension settings. After the XAML
 * tree is built, the constructor binds each named control to a source property by path, so the
 * control keeps no state of its own. The whole control's Visibility follows
 * PartnerAppExtEditVisible, labels and tooltips take their text from WordModel entries, and
 * margins, font size and icon size come from layout properties. User input flows back only through
 * the TwoWay bindings: the selected file path and the four camera check boxes. The confirm
 * button's enabled state and action come from StartEnable and StartButtonCommand.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ExtSoftInstallPartnerEditArea.xaml の相互作用ロジック
    /// </summary>
    public partial class ExtSoftInstallPartnerEditArea : UserControl
    {
        public ExtSoftInstallPartnerEditArea()
        {
            // Must stay first: it creates lblExtDesc, txtSelect, btnSelect and the other named
            // fields, which are null until it runs, so every SetBindControl call below depends on
            // it.
            InitializeComponent();
            //表示仕様=編集エリア=共通
            AcWpfUtility.SetBindControl(this, UserControl.VisibilityProperty, "PartnerAppExtEditVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Each call passes a target control, the dependency property to drive, a source path,
            // a BindingMode and an UpdateSourceTrigger; OneWay here means the label's margin
            // follows Margin_lblExtDesc and is never written back.
            AcWpfUtility.SetBindControl(lblExtDesc, TextBlock.MarginProperty,                           "Margin_lblExtDesc",            BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblExtDesc, TextBlock.TextProperty,                             "WordModel.lblPartnerAppExtDesc", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cdSelect, MaterialDesignThemes.Wpf.Card.MarginProperty,         "Margin_card",                  BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(pnlSelect, StackPanel.MarginProperty,                           "Margin_common",                BindingMode.OneWay, UpdateSourceTrigger.Default);
            // txtSelect takes its margin from its own Margin_selectFolder path, while pnlSelect
            // and btnSelect share Margin_common.
            AcWpfUtility.SetBindControl(txtSelect, TextBox.MarginProperty,                              "Margin_selectFolder",          BindingMode.OneWay, UpdateSourceTrigger.Default);
            // TwoWay lets a typed path flow back into SelectFilePath; with
            // UpdateSourceTrigger.Default, TextBox.Text writes back when the box loses focus, not
            // on each keystroke.
            AcWpfUtility.SetBindControl(txtSelect, TextBox.TextProperty,                                "SelectFilePath",               BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // HintAssist.Hint is the Material Design placeholder shown while txtSelect is empty.
            AcWpfUtility.SetBindControl(txtSelect, MaterialDesignThemes.Wpf.HintAssist.HintProperty,    "WordModel.SavedFile",             BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtSelect, TextBox.FontSizeProperty,                            "FontSize",                     BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelect, Button.MarginProperty,                               "Margin_common",                BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The button runs PartnerAppFileSelectCommand; txtSelect shows whatever SelectFilePath
            // holds, so a picked file appears there once SelectFilePath is updated.
            AcWpfUtility.SetBindControl(btnSelect, Button.CommandProperty,                              "PartnerAppFileSelectCommand",  BindingMode.OneWay, UpdateSourceTrigger.Default);
            // TextBox.WidthProperty and HeightProperty are the FrameworkElement properties, so
            // they apply to the button; both read FileIconSize, which keeps it square.
            AcWpfUtility.SetBindControl(btnSelect, TextBox.WidthProperty,                               "FileIconSize",                 BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelect, TextBox.HeightProperty,                              "FileIconSize",                 BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelect, Button.ToolTipProperty,                              "WordModel.OpenFile",             BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblSelectAplCamera, TextBlock.TextProperty,                     "WordModel.lblSelectAplCamera",   BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lablPartnerAppContract, TextBlock.TextProperty,                 "WordModel.lablPartnerAppContract", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(hlUseContractText, TextBlock.TextProperty,                      "WordModel.hlUseContractText", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Each camera check box pairs a TwoWay IsChecked binding to its own ChkPtnCameraNCheck
            // flag with a OneWay caption from WordModel, so toggling a box changes only its own
            // flag; the numbers of each pair must match.
            AcWpfUtility.SetBindControl(chkAplCamera1, CheckBoxCustom.IsCheckedProperty,                "ChkPtnCamera1Check",            BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(chkAplCamera1, CheckBoxCustom.DispTextProperty,                 "WordModel.chkAplCamera1",        BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(chkAplCamera2, CheckBoxCustom.IsCheckedProperty,                "ChkPtnCamera2Check",            BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(chkAplCamera2, CheckBoxCustom.DispTextProperty,                 "WordModel.chkAplCamera2",        BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(chkAplCamera3, CheckBoxCustom.IsCheckedProperty,                "ChkPtnCamera3Check",            BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(chkAplCamera3, CheckBoxCustom.DispTextProperty,                 "WordModel.chkAplCamera3",        BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(chkAplCamera4, CheckBoxCustom.IsCheckedProperty,                "ChkPtnCamera4Check",            BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(chkAplCamera4, CheckBoxCustom.DispTextProperty,                 "WordModel.chkAplCamera4",        BindingMode.OneWay, UpdateSourceTrigger.Default);
            //表示仕様=編集エリア=確定ボタン
            AcWpfUtility.SetBindControl(btnConfirm, Button.ContentProperty,                             "WordModel.btnStart",           BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The button's label comes from WordModel.btnStart, while its tooltip has a separate
            // entry.
            AcWpfUtility.SetBindControl(btnConfirm, Button.ToolTipProperty,                             "WordModel.btnConfirmTooltip",  BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The button is clickable only while StartEnable is true; when the command's
            // CanExecute returns false, WPF's ButtonBase also keeps it disabled.
            AcWpfUtility.SetBindControl(btnConfirm, UIElement.IsEnabledProperty,                        "StartEnable",              BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnConfirm, Button.CommandProperty,                             "StartButtonCommand",       BindingMode.OneWay, UpdateSourceTrigger.Default);
        }
    }
}
