/*
 * Wires the recorder settings user control to its data source in code rather than markup: the
 * constructor attaches each named control's dependency properties to property path strings through
 * the SetBindControl extension from AcWpfControl. The form has two sections, each chosen by a
 * radio button. The editor section offers recorder model and version combo boxes. The conversion
 * section offers model and language combo boxes, an output file name and a file select button, and
 * a start button follows. Radio states, combo selections and the file name are passed with
 * BindingMode.TwoWay so user edits flow back, while layout values such as margins, font size and
 * widths reuse shared path names across many controls.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// RecorderSettingsView.xaml の相互作用ロジック
    /// </summary>
    public partial class RecorderSettingsView : UserControl
    {
        public RecorderSettingsView()
        {
            // Must run first because it builds the controls from the XAML and assigns the named
            // fields used below, which are null until then.
            InitializeComponent();
            this.pnlBaseLayer.SetBindControl(FrameworkElement.MarginProperty, "Margin_PnlBaseLayer");
            // Clicking the radio button writes SelectEditor back, while cdEditor's visibility
            // reads EditorVisible; the convert section repeats this pattern with SelectConvert and
            // ConvertVisible.
            this.rbEditor.SetBindControl(ToggleButton.IsCheckedProperty, "SelectEditor", BindingMode.TwoWay);
            this.txtEditor.SetBindControl(TextBlock.TextProperty, "WordModel.SelectRecOfflineEditor");
            this.txtEditor.SetBindControl(FrameworkElement.MarginProperty, "Margin_Ctrl");
            this.txtEditor.SetBindControl(FocusExtension.IsFocusedProperty, "IsFocus");
            this.cdEditor.SetBindControl(FrameworkElement.MarginProperty, "Margin_Rb");
            this.cdEditor.SetBindControl(FrameworkElement.VisibilityProperty, "EditorVisible");
            this.pnlEditor.SetBindControl(FrameworkElement.MarginProperty, "Margin_CardPanel");
            this.cmbEditorRec.SetBindControl(ComboBoxCustom.ItemListProperty, "RecorderItem");
            // ItemListProperty supplies the choices and SelectedIDProperty the chosen entry's ID,
            // two-way so a pick updates EditorRecId; the other combo boxes follow the same
            // pairing.
            this.cmbEditorRec.SetBindControl(ComboBoxCustom.SelectedIDProperty, "EditorRecId", BindingMode.TwoWay);
            this.cmbEditorRec.SetBindControl(Control.FontSizeProperty, "FontSize");
            this.cmbEditorRec.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.RecModel");
            this.cmbEditorRec.SetBindControl(FrameworkElement.MarginProperty, "Margin_Ctrl");
            this.cmbEditorVer.SetBindControl(ComboBoxCustom.ItemListProperty, "EditorVerItem");
            this.cmbEditorVer.SetBindControl(ComboBoxCustom.SelectedIDProperty, "EditorVerId", BindingMode.TwoWay);
            this.cmbEditorVer.SetBindControl(Control.FontSizeProperty, "FontSize");
            this.cmbEditorVer.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.Version");
            this.rbConvert.SetBindControl(ToggleButton.IsCheckedProperty, "SelectConvert", BindingMode.TwoWay);
            this.txtConvert.SetBindControl(TextBlock.TextProperty, "WordModel.SelectRecConvertText");
            this.txtConvert.SetBindControl(FrameworkElement.MarginProperty, "Margin_Ctrl");
            this.cdConvert.SetBindControl(FrameworkElement.VisibilityProperty, "ConvertVisible");
            this.pnlConvert.SetBindControl(FrameworkElement.MarginProperty, "Margin_CardPanel");
            this.cmbCnvtModel.SetBindControl(ComboBoxCustom.ItemListProperty, "ConvertRecItem");
            this.cmbCnvtModel.SetBindControl(ComboBoxCustom.SelectedIDProperty, "ConvertRecId", BindingMode.TwoWay);
            this.cmbCnvtModel.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.RecModel");
            this.cmbCnvtModel.SetBindControl(Control.FontSizeProperty, "FontSize");
            this.cmbCnvtModel.SetBindControl(FrameworkElement.MarginProperty, "Margin_Ctrl");
            this.cmbCnvtLang.SetBindControl(ComboBoxCustom.ItemListProperty, "LanguageItem");
            this.cmbCnvtLang.SetBindControl(ComboBoxCustom.SelectedIDProperty, "LanguageId", BindingMode.TwoWay);
            this.cmbCnvtLang.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.Language");
            this.cmbCnvtLang.SetBindControl(Control.FontSizeProperty, "FontSize");
            this.cmbCnvtLang.SetBindControl(FrameworkElement.MarginProperty, "Margin_Ctrl");
            this.txtCnvtFile.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.FileName");
            // PropertyChanged pushes every keystroke to SaveLocation instead of waiting for the
            // text box to lose focus, which is the TextBox default.
            this.txtCnvtFile.SetBindControl(TextBox.TextProperty, "SaveLocation", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            this.txtCnvtFile.SetBindControl(Control.FontSizeProperty, "FontSize");
            this.txtCnvtFile.SetBindControl(FrameworkElement.MarginProperty, "Margin_Ctrl");
            this.btnOpenFile.SetBindControl(FrameworkElement.ToolTipProperty, "WordModel.OpenFile");
            this.btnOpenFile.SetBindControl(ButtonBase.CommandProperty, "FileSelectCommnd");
            // Height and width read the same FileIconSize value, so the icon button stays square.
            this.btnOpenFile.SetBindControl(FrameworkElement.HeightProperty, "FileIconSize");
            this.btnOpenFile.SetBindControl(FrameworkElement.WidthProperty, "FileIconSize");
            // ContentProperty and IsEnabledProperty are unqualified here and resolve through this
            // UserControl's base classes to ContentControl.ContentProperty and
            // UIElement.IsEnabledProperty.
            this.btnStart.SetBindControl(ContentProperty, "WordModel.StartProcess");
            this.btnStart.SetBindControl(ButtonBase.CommandProperty, "StartCommand");
            this.btnStart.SetBindControl(IsEnabledProperty, "EnableBtnStart");
            this.btnStart.SetBindControl(FrameworkElement.WidthProperty, "ButtonWidth");
            // Tooltip text comes from BtnStartTooltip directly rather than from a WordModel path
            // like the other labels.
            this.btnStart.SetBindControl(FrameworkElement.ToolTipProperty, "BtnStartTooltip");
        }
    }
}
