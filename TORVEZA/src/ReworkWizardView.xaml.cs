/*
 * Code-behind that connects each named control of the view to a property or command of
 * ReworkWizardViewModel through AcWpfUtility.SetBindControl, with no event handlers of its own.
 * The controls form two groups, folder and file, and each group has a selection radio button, a
 * path text box and a browse button. Each group is tied to its own selection flag, path, command
 * and enable flag, so the view model alone decides which group is active and when the start button
 * can be used. Labels and tooltips bind through nested WordModel paths, and margins bind to the
 * view model's Thickness properties.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    using System.Windows.Controls;
    using Lorvolin.Bus.AdminConsole.AcWpfControl;
    using System.Windows.Data;
    using System.Windows;
    using MaterialDesignThemes.Wpf;
    using System.Windows.Controls.Primitives;
    using System.Windows.Interactivity;

    public partial class ReworkWizardView : UserControl
    {
        public ReworkWizardView()
        {
            // Must run before the bindings below, because it creates the named controls they
            // reference.
            this.InitializeComponent();

            // Each call passes the control, the target dependency property and a path string
            // naming a ReworkWizardViewModel property. Only the selection flags and path text use
            // TwoWay, so that user input flows back.
            AcWpfUtility.SetBindControl(cdFileSelectArea, FrameworkElement.MarginProperty, "Margin_cdFileSelectArea", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // Checking this radio button writes true to IsDirSelect, whose setter turns on
            // DirEnable for the folder controls below and turns off FileEnable for the file
            // controls.
            AcWpfUtility.SetBindControl(rbFirmDir, ToggleButton.IsCheckedProperty, "IsDirSelect", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(rbFirmDir, ContentControl.ContentProperty, "WordModel.TxtFirmSelectPath", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(rbFirmDir, FrameworkElement.MarginProperty, "Margin_rbFirmDir", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // With UpdateSourceTrigger.Default, WPF pushes TextBox.Text to its source on
            // LostFocus. Typed paths therefore reach FirmSelectPath, and re-evaluate the start
            // button, only when focus leaves the box.
            AcWpfUtility.SetBindControl(txtFirmPath, TextBox.TextProperty, "FirmSelectPath", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtFirmPath, FrameworkElement.MarginProperty, "Margin_txtFirmSelectPath", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The text box and its browse button share DirEnable, so both switch together when the
            // folder option is chosen.
            AcWpfUtility.SetBindControl(txtFirmPath, UIElement.IsEnabledProperty, "DirEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnFolderSelect, FrameworkElement.ToolTipProperty, "WordModel.BtnFolderSelect", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnFolderSelect, ButtonBase.CommandProperty, "FolderSelectCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnFolderSelect, FrameworkElement.MarginProperty, "Margin_btnFolderSelect", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnFolderSelect, UIElement.IsEnabledProperty, "DirEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // Mirrors the folder group: IsFileSelect turns FileEnable on and DirEnable off.
            AcWpfUtility.SetBindControl(rbFirmFile, ToggleButton.IsCheckedProperty, "IsFileSelect", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(rbFirmFile, ContentControl.ContentProperty, "WordModel.TxtFirmSelectFile", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(rbFirmFile, FrameworkElement.MarginProperty, "Margin_rbFirmFile", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtFirmFile, TextBox.TextProperty, "FirmFilePath", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtFirmFile, FrameworkElement.MarginProperty, "Margin_txtFirmFilePath", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtFirmFile, UIElement.IsEnabledProperty, "FileEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnFileSelect, FrameworkElement.ToolTipProperty, "WordModel.BtnFileSelect", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnFileSelect, ButtonBase.CommandProperty, "FileSelectCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnFileSelect, FrameworkElement.MarginProperty, "Margin_btnFileSelect", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnFileSelect, UIElement.IsEnabledProperty, "FileEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // Read-only text that SetItemData fills when a connection mode arrives.
            AcWpfUtility.SetBindControl(txtConnectMode, TextBlock.TextProperty, "ConnectModeMessage", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtConnectMode, FrameworkElement.MarginProperty, "Margin_txtConnectMode", BindingMode.OneWay, UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(btnStart, ButtonBase.CommandProperty, "StartCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Enabled only while StartEnableCheck finds a non-empty path for the active mode.
            AcWpfUtility.SetBindControl(btnStart, UIElement.IsEnabledProperty, "StartEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnStart, ContentControl.ContentProperty, "WordModel.BtnStart", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnStart, FrameworkElement.MarginProperty, "Margin_btnStart", BindingMode.OneWay, UpdateSourceTrigger.Default);
        }
    }
}
