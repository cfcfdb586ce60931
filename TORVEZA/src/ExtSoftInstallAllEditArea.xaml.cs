/*
 * Connects the controls of an edit panel to bound properties and commands by path, so their text,
 * margins, visibility, chosen values and actions all come from that source. The constructor builds
 * the named controls from markup and then registers one binding per control property through
 * AcWpfUtility.SetBindControl. The class keeps no state and handles no events. Input flows back
 * only through the two-way bindings on the path boxes, the kind selector and the camera check
 * boxes, and the buttons run commands supplied by the source.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class ExtSoftInstallAllEditArea : UserControl
    {
        public ExtSoftInstallAllEditArea()
        {
            // InitializeComponent has to run before any binding below because it creates the named
            // controls, such as lblExtDesc and cmbExtKind, from markup; binding earlier would pass
            // controls that don't exist yet.
            InitializeComponent();

            // The host shows or hides the whole area through IProExtEditVisible rather than by
            // calling into this class. This call and the label and caption calls pass no
            // BindingMode, so they get whatever mode SetBindControl uses by default.
            AcWpfUtility.SetBindControl(this, UserControl.VisibilityProperty, "IProExtEditVisible");
            AcWpfUtility.SetBindControl(lblExtDesc, FrameworkElement.MarginProperty, "Margin_lblExtDesc", System.Windows.Data.BindingMode.OneWay);
            // Display strings are read from paths under WordModel, so label, hint and tooltip text
            // changes through that object's values, with no code here.
            AcWpfUtility.SetBindControl(lblExtDesc, TextBlock.TextProperty, "WordModel.lblExtDesc", System.Windows.Data.BindingMode.OneWay);

            AcWpfUtility.SetBindControl(cdSelect, FrameworkElement.MarginProperty, "Margin_card", System.Windows.Data.BindingMode.OneWay);

            // pnlSelect and pnlSelectFile take visibility from separate properties,
            // IsFolderVisible and IsFileVisible; nothing here makes them exclusive, so which
            // panels show depends only on those values.
            AcWpfUtility.SetBindControl(pnlSelect, UIElement.VisibilityProperty, "IsFolderVisible", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(pnlSelect, FrameworkElement.MarginProperty, "Margin_common", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(lblSelectFolder, TextBlock.TextProperty, "WordModel.SelectFolder", System.Windows.Data.BindingMode.OneWay);

            AcWpfUtility.SetBindControl(pnlSelectFile, UIElement.VisibilityProperty, "IsFileVisible", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(pnlSelectFile, FrameworkElement.MarginProperty, "Margin_common", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(lblSelectFile, TextBlock.TextProperty, "WordModel.SelectFile", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(tbSelectExtFile, FrameworkElement.MarginProperty, "Margin_selectFolder", System.Windows.Data.BindingMode.OneWay);
            // This box and txtSelect below both bind two-way to SelectFolderPath, so a path
            // entered in either one is what the other shows once the source reports the change;
            // renaming one path without the other would split them.
            AcWpfUtility.SetBindControl(tbSelectExtFile, TextBox.TextProperty, "SelectFolderPath", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(tbSelectExtFile, HintAssist.HintProperty, "WordModel.tbSelectFile", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(tbSelectExtFile, Control.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnOpenFile, FrameworkElement.ToolTipProperty, "WordModel.OpenFile", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnOpenFile, ButtonBase.CommandProperty, "FileSelectCommand", System.Windows.Data.BindingMode.OneWay);
            // Both icon buttons read width and height from the same FileIconSize, which keeps them
            // square and equal; a FileIconSize of 24 gives two 24 by 24 buttons.
            AcWpfUtility.SetBindControl(btnOpenFile, FrameworkElement.WidthProperty, "FileIconSize", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnOpenFile, FrameworkElement.HeightProperty, "FileIconSize", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnOpenFile, FrameworkElement.MarginProperty, "Margin_common", System.Windows.Data.BindingMode.OneWay);

            AcWpfUtility.SetBindControl(cmbExtKind, HintAssist.HintProperty, "WordModel.cmbExtKind", System.Windows.Data.BindingMode.OneWay);
            // Choices come from ExtKindItem, and the pick goes back as an ID through SelectedID
            // bound two-way to SelectExtKindId.
            AcWpfUtility.SetBindControl(cmbExtKind, ComboBoxCustom.ItemListProperty, "ExtKindItem", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(cmbExtKind, ComboBoxCustom.SelectedIDProperty, "SelectExtKindId", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(cmbExtKind, Control.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay);
            // IsFocused is bound one-way from IsFocus, so the source can move focus to the kind
            // selector by setting it, while focus the user moves elsewhere is not written back.
            AcWpfUtility.SetBindControl(cmbExtKind, FocusExtension.IsFocusedProperty, "IsFocus", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(cmbExtKind, FrameworkElement.MarginProperty, "Margin_cmbExtKind", System.Windows.Data.BindingMode.OneWay);

            AcWpfUtility.SetBindControl(txtSelect, FrameworkElement.MarginProperty, "Margin_selectFolder", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(txtSelect, TextBox.TextProperty, "SelectFolderPath", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(txtSelect, HintAssist.HintProperty, "WordModel.SavedFolder", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(txtSelect, Control.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay);

            AcWpfUtility.SetBindControl(btnSelect, FrameworkElement.MarginProperty, "Margin_common", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnSelect, ButtonBase.CommandProperty, "FolderSelectCommand", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnSelect, FrameworkElement.WidthProperty, "FileIconSize", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnSelect, FrameworkElement.HeightProperty, "FileIconSize", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnSelect, FrameworkElement.ToolTipProperty, "WordModel.FolderSelect", System.Windows.Data.BindingMode.OneWay);

            AcWpfUtility.SetBindControl(lblSelectAplCamera, TextBlock.TextProperty, "WordModel.lblSelectAplCamera");

            // Each of the four camera check boxes writes its state two-way to its own property,
            // ChkAplCamera1Check through ChkAplCamera4Check.
            AcWpfUtility.SetBindControl(chkAplCamera1, ToggleButton.IsCheckedProperty, "ChkAplCamera1Check", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(chkAplCamera1, CheckBoxCustom.DispTextProperty, "WordModel.chkAplCamera1");
            AcWpfUtility.SetBindControl(chkAplCamera2, ToggleButton.IsCheckedProperty, "ChkAplCamera2Check", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(chkAplCamera2, CheckBoxCustom.DispTextProperty, "WordModel.chkAplCamera2");
            AcWpfUtility.SetBindControl(chkAplCamera3, ToggleButton.IsCheckedProperty, "ChkAplCamera3Check", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(chkAplCamera3, CheckBoxCustom.DispTextProperty, "WordModel.chkAplCamera3");
            AcWpfUtility.SetBindControl(chkAplCamera4, ToggleButton.IsCheckedProperty, "ChkAplCamera4Check", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(chkAplCamera4, CheckBoxCustom.DispTextProperty, "WordModel.chkAplCamera4");


            AcWpfUtility.SetBindControl(btnConfirm, ContentControl.ContentProperty, "WordModel.btnConfirm", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnConfirm, FrameworkElement.ToolTipProperty, "WordModel.btnConfirmTooltip", System.Windows.Data.BindingMode.OneWay);
            // The one-way IsEnabled binding lets only the source decide, through ConfirmEnable,
            // when the confirm button is available; while it is false the button can't be clicked
            // to run ConfirmButtonCommand.
            AcWpfUtility.SetBindControl(btnConfirm, UIElement.IsEnabledProperty, "ConfirmEnable", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnConfirm, ButtonBase.CommandProperty, "ConfirmButtonCommand", System.Windows.Data.BindingMode.OneWay);
        }
    }
}
