/*
 * Code-behind for the options main page, which pairs a menu of six list items with an area that
 * hosts the selected option content. After the XAML loads, the constructor binds each item's
 * caption to WordModel text, its IsSelected state two-way to its own flag such as IsFirstSelect,
 * and its height to MenuItemHeight. The heading, the hosted content from TargetVM and the OK
 * button, whose command is OkCommand, are bound to further paths. All bindings go through
 * AcWpfUtility.SetBindControl, which takes a control, a dependency property, a path and an
 * optional mode.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// OptionMainView.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionMainView : UserControl
    {
        public OptionMainView()
        {
            // The named controls exist only after InitializeComponent, so every binding below
            // depends on this call coming first.
            InitializeComponent();

            // Margins for the menu area and the list itself are bound before the six items.
            AcWpfUtility.SetBindControl(cdMenuArea, FrameworkElement.MarginProperty, "Margin_cdMenuArea");
            AcWpfUtility.SetBindControl(lvMenu, FrameworkElement.MarginProperty, "Margin_lvMenu");
            AcWpfUtility.SetBindControl(lviFirstInfo, ContentControl.ContentProperty, "WordModel.LviFirstInfo");
            // The two-way IsSelected binding lets a click set IsFirstSelect in the source and lets
            // the source select this item itself. Each of the six items has a separate flag.
            AcWpfUtility.SetBindControl(lviFirstInfo, ListBoxItem.IsSelectedProperty, "IsFirstSelect", BindingMode.TwoWay);
            // All six items share MenuItemHeight, and their height bindings are two-way, unlike
            // the caption bindings.
            AcWpfUtility.SetBindControl(lviFirstInfo, FrameworkElement.HeightProperty, "MenuItemHeight", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(lviConnectInfo, ContentControl.ContentProperty, "WordModel.LviConnectInfo");
            AcWpfUtility.SetBindControl(lviConnectInfo, ListBoxItem.IsSelectedProperty, "IsTransInfoSelect", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(lviConnectInfo, FrameworkElement.HeightProperty, "MenuItemHeight", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(lviSavePathInfo, ContentControl.ContentProperty, "WordModel.LviSavePathInfo");
            AcWpfUtility.SetBindControl(lviSavePathInfo, ListBoxItem.IsSelectedProperty, "IsSavePathSelect", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(lviSavePathInfo, FrameworkElement.HeightProperty, "MenuItemHeight", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(lviGeneralInfo, ContentControl.ContentProperty, "WordModel.LviGeneralInfo");
            AcWpfUtility.SetBindControl(lviGeneralInfo, ListBoxItem.IsSelectedProperty, "IsGeneralSelect", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(lviGeneralInfo, FrameworkElement.HeightProperty, "MenuItemHeight", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(lviLoginInfo, ContentControl.ContentProperty, "WordModel.LviLoginInfo");
            AcWpfUtility.SetBindControl(lviLoginInfo, ListBoxItem.IsSelectedProperty, "IsLoginSelect", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(lviLoginInfo, FrameworkElement.HeightProperty, "MenuItemHeight", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(lviVersionInfo, ContentControl.ContentProperty, "WordModel.LviVersionInfo");
            AcWpfUtility.SetBindControl(lviVersionInfo, ListBoxItem.IsSelectedProperty, "IsVersionSelect", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(lviVersionInfo, FrameworkElement.HeightProperty, "MenuItemHeight", BindingMode.TwoWay);
            // The item area holds the heading, the hosted content and the OK button.
            AcWpfUtility.SetBindControl(cdItemArea, FrameworkElement.MarginProperty, "Margin_cdItemArea");
            // The heading reads SelectMenuName directly, not a WordModel entry like the other
            // texts.
            AcWpfUtility.SetBindControl(lblMenuTitle, TextBlock.TextProperty, "SelectMenuName");
            AcWpfUtility.SetBindControl(lblMenuTitle, FrameworkElement.MarginProperty, "Margin_lblMenuTitle");
            AcWpfUtility.SetBindControl(cdSelectMenuItemArea, FrameworkElement.MarginProperty, "Margin_cdSelectMenuItem");
            // crlMenuItemVM displays whatever object TargetVM holds, which is how the chosen
            // option content appears in the item area. This binding is two-way.
            AcWpfUtility.SetBindControl(crlMenuItemVM, ContentControl.ContentProperty, "TargetVM", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(btnOK, ContentControl.ContentProperty, "WordModel.BtnOk");
            // Clicking btnOK runs OkCommand. Its label, margin, width and tooltip are bound
            // separately below.
            AcWpfUtility.SetBindControl(btnOK, Button.CommandProperty, "OkCommand");
            AcWpfUtility.SetBindControl(btnOK, FrameworkElement.MarginProperty, "Margin_btnOK");
            AcWpfUtility.SetBindControl(btnOK, FrameworkElement.WidthProperty, "ButtonWidth");
            // The tooltip text comes from WordModel.SaveSettingTooltip, so it is worded like the
            // other captions and labels.
            AcWpfUtility.SetBindControl(btnOK, FrameworkElement.ToolTipProperty, "WordModel.SaveSettingTooltip");
        }
    }
}
