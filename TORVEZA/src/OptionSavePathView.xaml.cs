/*
 * Builds the bindings for an options panel with two sections: a general save-folder section (a
 * title, a header, a path text box and a folder button) and a resolution section (a title and a
 * selection list). Every binding is set in code in the constructor, one
 * AcWpfUtility.SetBindControl call per control property, each naming a path string, a BindingMode
 * and an UpdateSourceTrigger. Most are OneWay for text, font sizes, margins and widths. Only the
 * folder path and the selected resolution id are TwoWay.
 */
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// OptionSavePathView.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionSavePathView : UserControl
    {
        #region コンストラクタ/デストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OptionSavePathView()
        {
            // InitializeComponent must run first because it assigns the named control fields used
            // below; binding before it would pass null controls.
            InitializeComponent();
            // The general section's container margin, title and header text and margins all come
            // from source paths rather than fixed values.
            AcWpfUtility.SetBindControl(this.cdGeneralArea, UserControl.MarginProperty, "Margin_cdGeneralArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lvlGeneralTitle, TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lvlGeneralTitle, TextBlock.TextProperty, "WordModel.LvlGeneralTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lvlGeneralTitle, TextBlock.MarginProperty, "Margin_lvlGeneralTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lvlGeneralHeader, TextBlock.TextProperty, "WordModel.LvlGeneralHeader", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lvlGeneralHeader, TextBlock.MarginProperty, "Margin_lvlGeneralHeader", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The MaterialDesign hint supplies the text box's placeholder label.
            AcWpfUtility.SetBindControl(this.tbGeneral, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.SavePlace", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // TwoWay lets typed text reach GeneralFolderPath; with the Default trigger,
            // TextBox.Text updates its source on lost focus, not on each keystroke.
            AcWpfUtility.SetBindControl(this.tbGeneral, TextBox.TextProperty, "GeneralFolderPath", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.tbGeneral, TextBox.MarginProperty, "Margin_tbGeneral", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnGeneral, Button.ToolTipProperty, "WordModel.OpenFolder", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Width and height share the FileIconSize path, so the button stays square at whatever
            // size that value gives.
            AcWpfUtility.SetBindControl(this.btnGeneral, Button.WidthProperty, "FileIconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnGeneral, Button.HeightProperty, "FileIconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Clicking the button runs GeneralFolderCommand.
            AcWpfUtility.SetBindControl(this.btnGeneral, Button.CommandProperty, "GeneralFolderCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnGeneral, Button.MarginProperty, "Margin_btnGeneral", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.cdResolution, UserControl.MarginProperty, "Margin_cdResolution", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lvlResolutionTitle, TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lvlResolutionTitle, TextBlock.TextProperty, "WordModel.LvlResolutionTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.lvlResolutionTitle, TextBlock.MarginProperty, "Margin_lvlResolutionTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The list items come from ResolutionListItem, and the chosen entry is tracked by id.
            AcWpfUtility.SetBindControl(this.cmbResolutionList, ComboBoxCustom.ItemListProperty, "ResolutionListItem", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // TwoWay keeps SelectResolutionListId and the list's selection in step in both
            // directions.
            AcWpfUtility.SetBindControl(this.cmbResolutionList, ComboBoxCustom.SelectedIDProperty, "SelectResolutionListId", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.cmbResolutionList, ComboBoxCustom.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.cmbResolutionList, ComboBoxCustom.MarginProperty, "Margin_cmbResolutionList", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.cmbResolutionList, ComboBoxCustom.WidthProperty, "ComboWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
        }
        #endregion
    }
}
