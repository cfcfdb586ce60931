/*
 * Code-behind for the general options page: after the XAML loads, the constructor binds four
 * setting groups (language, CoopBrowser, font size and theme color) by calling
 * AcWpfUtility.SetBindControl once for each control property. Every group follows one pattern: a
 * margin for the area, a title whose text comes from WordModel and whose size comes from a shared
 * font-size path, and a combo box whose item list, selected ID, width and margin are bound. Only
 * the selected-ID bindings are two-way, so a user's pick can flow back to the source. Every other
 * value flows one way, to the controls.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// OptionGeneralView.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionGeneralView : UserControl
    {
        public OptionGeneralView()
        {
            // InitializeComponent must run first because it assigns the named controls such as
            // cdLanguageArea from the XAML. The SetBindControl calls below would otherwise receive
            // null controls.
            InitializeComponent();

            // Language group: the area margin, the title text, font size and margin, and the
            // combo's list, selection, width and margin.
            AcWpfUtility.SetBindControl(cdLanguageArea, FrameworkElement.MarginProperty, "Margin_cdLanguageArea");
            AcWpfUtility.SetBindControl(lvlLanguageTitle, TextBlock.TextProperty, "WordModel.LvlLanguageTitle");
            // All four titles bind to MiddleTitleFontSize, so one source property sizes every
            // heading on this page.
            AcWpfUtility.SetBindControl(lvlLanguageTitle, TextBlock.FontSizeProperty, "MiddleTitleFontSize");
            AcWpfUtility.SetBindControl(lvlLanguageTitle, FrameworkElement.MarginProperty, "Margin_lvlLanguageTitle");
            AcWpfUtility.SetBindControl(cmbLanguage, ComboBoxCustom.ItemListProperty, "LanguageCmbList");
            // TwoWay lets a selection in cmbLanguage write its ID back to LanguageSelId, not only
            // receive it from there.
            AcWpfUtility.SetBindControl(cmbLanguage, ComboBoxCustom.SelectedIDProperty, "LanguageSelId", BindingMode.TwoWay);
            // The language, font size and theme color combos share ComboWidth_Small. Only
            // cmbCoopBrowser uses ComboWidth_Big.
            AcWpfUtility.SetBindControl(cmbLanguage, FrameworkElement.WidthProperty, "ComboWidth_Small");
            AcWpfUtility.SetBindControl(cmbLanguage, FrameworkElement.MarginProperty, "Margin_cmbLanguage");
            // CoopBrowser group, bound in the same order as the language group.
            AcWpfUtility.SetBindControl(cdCoopBrowserArea, FrameworkElement.MarginProperty, "Margin_cdCoopBrowserArea");
            AcWpfUtility.SetBindControl(lvlCoopBrowserTitle, TextBlock.TextProperty, "WordModel.LvlCoopBrowserTitle");
            AcWpfUtility.SetBindControl(lvlCoopBrowserTitle, TextBlock.FontSizeProperty, "MiddleTitleFontSize");
            AcWpfUtility.SetBindControl(lvlCoopBrowserTitle, FrameworkElement.MarginProperty, "Margin_lvlCoopBrowserTitle");
            AcWpfUtility.SetBindControl(cmbCoopBrowser, ComboBoxCustom.ItemListProperty, "CoopBrowserCmbList");
            // As with language, only the selected ID is bound two-way, here to CoopBrowserSelId.
            AcWpfUtility.SetBindControl(cmbCoopBrowser, ComboBoxCustom.SelectedIDProperty, "CoopBrowserSelId", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(cmbCoopBrowser, FrameworkElement.WidthProperty, "ComboWidth_Big");
            AcWpfUtility.SetBindControl(cmbCoopBrowser, FrameworkElement.MarginProperty, "Margin_cmbCoopBrowser");
            // Font size group. Its combo chooses among FontSizeCmbList, but the titles still take
            // their size from MiddleTitleFontSize.
            AcWpfUtility.SetBindControl(cdFontSizeArea, FrameworkElement.MarginProperty, "Margin_cdFontSizeArea");
            AcWpfUtility.SetBindControl(lvlFontSizeTitle, TextBlock.TextProperty, "WordModel.LvlFontSizeTitle");
            AcWpfUtility.SetBindControl(lvlFontSizeTitle, TextBlock.FontSizeProperty, "MiddleTitleFontSize");
            AcWpfUtility.SetBindControl(lvlFontSizeTitle, FrameworkElement.MarginProperty, "Margin_lvlFontSizeTitle");
            AcWpfUtility.SetBindControl(cmbFontSize, ComboBoxCustom.ItemListProperty, "FontSizeCmbList");
            AcWpfUtility.SetBindControl(cmbFontSize, ComboBoxCustom.SelectedIDProperty, "FontSizeSelId", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(cmbFontSize, FrameworkElement.WidthProperty, "ComboWidth_Small");
            AcWpfUtility.SetBindControl(cmbFontSize, FrameworkElement.MarginProperty, "Margin_cmbFontSize");
            // Theme color group, the last one, following the same pattern with ThemeColorCmbList
            // and ThemeColorSelId.
            AcWpfUtility.SetBindControl(cdThemeColorArea, FrameworkElement.MarginProperty, "Margin_cdThemeColorArea");
            AcWpfUtility.SetBindControl(lvlThemeColorTitle, TextBlock.TextProperty, "WordModel.LvlThemeColorTitle");
            AcWpfUtility.SetBindControl(lvlThemeColorTitle, TextBlock.FontSizeProperty, "MiddleTitleFontSize");
            AcWpfUtility.SetBindControl(lvlThemeColorTitle, FrameworkElement.MarginProperty, "Margin_lvlThemeColorTitle");
            AcWpfUtility.SetBindControl(cmbThemeColor, ComboBoxCustom.ItemListProperty, "ThemeColorCmbList");
            AcWpfUtility.SetBindControl(cmbThemeColor, ComboBoxCustom.SelectedIDProperty, "ThemeColorSelId", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(cmbThemeColor, FrameworkElement.WidthProperty, "ComboWidth_Small");
            AcWpfUtility.SetBindControl(cmbThemeColor, FrameworkElement.MarginProperty, "Margin_cmbThemeColor");
        }
    }
}
