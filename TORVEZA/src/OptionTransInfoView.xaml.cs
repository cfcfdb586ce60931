/*
 * Code-behind for a WPF user control that edits a group of option settings: work number, detection
 * time, a ping check, network adapter choice, certificate checks, firmware update and one more
 * checkbox. The constructor connects most named elements to string paths on the DataContext
 * through AcWpfUtility.SetBindControl. These paths cover text, font size, margins, widths,
 * visibility, enabled state and check states, so sizes and labels are read through the data
 * context rather than fixed in this file. Editable controls pass BindingMode.TwoWay so that user
 * edits flow back to the source. The only logic outside the bindings is the adapter selection
 * handler. It reads NicWiredFlg from the OptionTransInfoViewModel DataContext, switches between
 * two icons built in the constructor, and sets whether chkNetAdapter is enabled.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// OptionTransInfoView.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionTransInfoView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// 配線ネットワークアイテム
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.IconItemData _wiredIcon { get; set; }

        /// <summary>
        /// 無線ネットワークアイテム
        /// </summary>
        private Lorvolin.Bus.AdminConsole.AcWpfControl.IconItemData _wiressIcon { get; set; }

        /// <summary>
        /// ネットワークアイコンの色
        /// </summary>
        private System.Windows.Media.SolidColorBrush _myBrushes { get; set; }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public OptionTransInfoView()
        {
            // InitializeComponent loads the XAML and assigns the named element fields used below,
            // such as cdWorkNumArea, cmbWorkNum and the rest. Every SetBindControl call after it
            // passes those fields, so moving any call above this line would pass a field that is
            // still null.
            this.InitializeComponent();

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.cdWorkNumArea,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_cdWorkNumArea");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlWorkNumTitle,
                System.Windows.Controls.TextBlock.FontSizeProperty,
                "MiddleTitleFontSize");
            // The same TextBlock gets three paths in a row: font size, text and margin. Its label
            // text is read through WordModel.LvlWorkNumTitle, not written as a literal here.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlWorkNumTitle,
                System.Windows.Controls.TextBlock.TextProperty,
                "WordModel.LvlWorkNumTitle");
            // Panel.MarginProperty is the inherited FrameworkElement.MarginProperty reached
            // through Panel, so it applies to this TextBlock even though a TextBlock is not a
            // Panel. The same holds for the Panel.WidthProperty, HeightProperty,
            // VisibilityProperty and IsEnabledProperty identifiers used below.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlWorkNumTitle,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_lvlWorkNumTitle");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlWorkNumHeader,
                System.Windows.Controls.TextBlock.TextProperty,
                "WordModel.LvlWorkNumHeader");
            // The header gets text and margin but no font size path, so, unlike the title, its
            // size does not follow MiddleTitleFontSize.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlWorkNumHeader,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_lvlWorkNumHeader");

            // ComboBoxの表示テキストとリストをバインド
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.cmbWorkNum,
                Lorvolin.Bus.AdminConsole.AcWpfControl.ComboBoxCustom.ItemListProperty,
                "WorkNumCmbList");
            // SelectedID is bound TwoWay, so picking an entry writes its ID back to WorkNumSelId.
            // The list from WorkNumCmbList on the line above is passed without a mode argument.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.cmbWorkNum,
                Lorvolin.Bus.AdminConsole.AcWpfControl.ComboBoxCustom.SelectedIDProperty,
                "WorkNumSelId",
                System.Windows.Data.BindingMode.TwoWay);
            // The width comes from ComboWidth_Small. tbDetectTime below reads the same path, so
            // both inputs take the same width from one value.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.cmbWorkNum,
                System.Windows.Controls.Panel.WidthProperty,
                "ComboWidth_Small");
            // Most margin paths are Margin_ followed by the element name. The string must match a
            // data context property exactly, because WPF does not throw when a binding path fails
            // to resolve; the margin is simply not applied.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.cmbWorkNum,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_cmbWorkNum");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.cdDetectTimeArea,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_cdDetectTimeArea");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlDetectTimeTitle,
                System.Windows.Controls.TextBlock.FontSizeProperty,
                "MiddleTitleFontSize");
            // The detection time title follows the same three-path pattern as the work number
            // title: shared MiddleTitleFontSize, a WordModel text path and its own margin.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlDetectTimeTitle,
                System.Windows.Controls.TextBlock.TextProperty,
                "WordModel.LvlDetectTimeTitle");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlDetectTimeTitle,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_lvlDetectTimeTitle");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlDetectTimeHeader,
                System.Windows.Controls.TextBlock.TextProperty,
                "WordModel.LvlDetectTimeHeader");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlDetectTimeHeader,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_lvlDetectTimeHeader");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.tbDetectTime,
                System.Windows.Controls.TextBox.TextProperty,
                "DispTime",
                System.Windows.Data.BindingMode.TwoWay);
            // The text above is TwoWay with DispTime, so typed input goes back to the source.
            // InputLimitProperty belongs to TextBoxCustom and takes InputLimitDispTime; how that
            // limit is enforced is handled inside that control, not here.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.tbDetectTime,
                Lorvolin.Bus.AdminConsole.AcWpfControl.TextBoxCustom.InputLimitProperty,
                "InputLimitDispTime");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.tbDetectTime,
                System.Windows.Controls.Panel.WidthProperty,
                "ComboWidth_Small");
            // The path string is Margin_tbDetectTimem exactly as written; this margin reads a data
            // context property with that exact name.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.tbDetectTime,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_tbDetectTimem");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlCmbDetectTime,
                System.Windows.Controls.TextBlock.TextProperty,
                "WordModel.LvlCmbDetectTime");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.cdPingBootCheckArea,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_cdPingBootCheckArea");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlPingBootCheckTitle,
                System.Windows.Controls.TextBlock.FontSizeProperty,
                "MiddleTitleFontSize");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlPingBootCheckTitle,
                System.Windows.Controls.TextBlock.TextProperty,
                "WordModel.LvlPingBootCheckTitle");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlPingBootCheckTitle,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_lvlPingBootCheckTitle");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkPingBootCheck,
                System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty,
                "PingCheck",
                System.Windows.Data.BindingMode.TwoWay);
            // The check state above is TwoWay with PingCheck. This line supplies the checkbox's
            // label through CheckBoxCustom.DispTextProperty from WordModel.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkPingBootCheck,
                Lorvolin.Bus.AdminConsole.AcWpfControl.CheckBoxCustom.DispTextProperty,
                "WordModel.ChkPingBootCheck");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkPingBootCheck,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_chkPingBootCheck");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.cdNetAdapterArea,
                System.Windows.Controls.Panel.VisibilityProperty,
                "VisibleNetAdapter");
            // The adapter card's Visibility comes from VisibleNetAdapter. Apart from the four
            // elements bound to VisibilSecureInfo, this is the only visibility path in the
            // constructor.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.cdNetAdapterArea,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_cdNetAdapterArea");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.iconNetAdapter,
                System.Windows.Controls.Panel.WidthProperty,
                "NicIconSize");

            // Width and height both read NicIconSize, so the icon is square. Its Content is not
            // bound; it is assigned in cmbNetAdapter_SelectionChanged.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.iconNetAdapter,
                System.Windows.Controls.Panel.HeightProperty,
                "NicIconSize");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlNetAdapterTitle,
                System.Windows.Controls.TextBlock.FontSizeProperty,
                "MiddleTitleFontSize");
            // The adapter title repeats the title pattern of the other cards, with shared
            // MiddleTitleFontSize, WordModel text and its own margin.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlNetAdapterTitle,
                System.Windows.Controls.TextBlock.TextProperty,
                "WordModel.LvlNetAdapterTitle");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlNetAdapterTitle,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_lvlNetAdapterTitle");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlNetAdapterHeader,
                System.Windows.Controls.TextBlock.TextProperty,
                "WordModel.LvlNetAdapterHeader");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlNetAdapterHeader,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_lvlNetAdapterHeader");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkNetAdapter,
                System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty,
                "Wireless",
                System.Windows.Data.BindingMode.TwoWay);
            // IsEnabled gets a path here, and cmbNetAdapter_SelectionChanged also assigns
            // chkNetAdapter.IsEnabled directly, so both write to the same property of this
            // checkbox. Its check state above is TwoWay with Wireless.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkNetAdapter,
                System.Windows.Controls.Panel.IsEnabledProperty,
                "WirelessChkBoxEnable");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkNetAdapter,
                Lorvolin.Bus.AdminConsole.AcWpfControl.CheckBoxCustom.DispTextProperty,
                "WordModel.ChkNetAdapter");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkNetAdapter,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_chkNetAdapter");

            // ComboBoxの表示テキストとリストをバインド
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.cmbNetAdapter,
                Lorvolin.Bus.AdminConsole.AcWpfControl.ComboBoxCustom.ItemListProperty,
                "NetAdapterCmbList");
            // The selected adapter ID goes back to NetAdapterSelId through TwoWay, while the
            // entries come from NetAdapterCmbList.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.cmbNetAdapter,
                Lorvolin.Bus.AdminConsole.AcWpfControl.ComboBoxCustom.SelectedIDProperty,
                "NetAdapterSelId",
                System.Windows.Data.BindingMode.TwoWay);
            // This combo uses ComboWidth_Big, unlike the ComboWidth_Small shared by the work
            // number combo and the detection time box.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.cmbNetAdapter,
                System.Windows.Controls.Panel.WidthProperty,
                "ComboWidth_Big");

            // The margin is set on pnlNetAdapter, not on cmbNetAdapter, so the combo has no margin
            // path of its own in this constructor.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.pnlNetAdapter,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_pnlNetAdapter");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlNetAdapterName,
                System.Windows.Controls.TextBlock.TextProperty,
                "SelectNetAdapter");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlNetWorkSetting,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_lvlNetWorkSetting");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.cdCertValidArea,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_cdCertCheckArea");
            // Four elements take their Visibility from VisibilSecureInfo, each with TwoWay: this
            // card, its title and both certificate checkboxes. One value therefore shows or hides
            // the whole certificate section. The card's margin above reads Margin_cdCertCheckArea,
            // a name not built from cdCertValidArea.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.cdCertValidArea,
                System.Windows.Controls.Panel.VisibilityProperty,
                "VisibilSecureInfo",
                System.Windows.Data.BindingMode.TwoWay);

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlCertCheckTitle,
                System.Windows.Controls.TextBlock.FontSizeProperty,
                "MiddleTitleFontSize");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlCertCheckTitle,
                System.Windows.Controls.TextBlock.TextProperty,
                "WordModel.CertCheckTitle");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlCertCheckTitle,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_lvlCertCheckTitle");
            // The title has its own visibility binding to the same VisibilSecureInfo path, in
            // addition to the card's binding.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlCertCheckTitle,
                System.Windows.Controls.Panel.VisibilityProperty,
                "VisibilSecureInfo",
                System.Windows.Data.BindingMode.TwoWay);

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkCertValid,
                System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty,
                "CertValid",
                System.Windows.Data.BindingMode.TwoWay);
            // The check state above is TwoWay with CertValid, and this line gives the checkbox its
            // WordModel label.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkCertValid,
                Lorvolin.Bus.AdminConsole.AcWpfControl.CheckBoxCustom.DispTextProperty,
                "WordModel.CertValid");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkCertValid,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_chkCertValid");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkCertValid,
                System.Windows.Controls.Panel.VisibilityProperty,
                "VisibilSecureInfo",
                System.Windows.Data.BindingMode.TwoWay);

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkCertValidTime,
                System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty,
                "CertValidTime",
                System.Windows.Data.BindingMode.TwoWay);
            // chkCertValidTime takes IsEnabled from IsEnableCertValidTime, while chkCertValid has
            // no enabled path. Whether the time check can be toggled is therefore decided by the
            // data context, and its state is TwoWay with CertValidTime.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkCertValidTime,
                System.Windows.Controls.Panel.IsEnabledProperty,
                "IsEnableCertValidTime");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkCertValidTime,
                Lorvolin.Bus.AdminConsole.AcWpfControl.CheckBoxCustom.DispTextProperty,
                "WordModel.CertValidTime");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkCertValidTime,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_chkCertValidTime");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkCertValidTime,
                System.Windows.Controls.Panel.VisibilityProperty,
                "VisibilSecureInfo",
                System.Windows.Data.BindingMode.TwoWay);

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.cdFirmUpdateArea,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_cdFirmUpdateArea");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlFirmUpdateTitle,
                System.Windows.Controls.TextBlock.FontSizeProperty,
                "MiddleTitleFontSize");
            // The firmware title follows the same pattern: shared MiddleTitleFontSize, WordModel
            // text and its own margin.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlFirmUpdateTitle,
                System.Windows.Controls.TextBlock.TextProperty,
                "WordModel.LvlFirmUpdateTitle");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.lvlFirmUpdateTitle,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_lvlFirmUpdateTitle");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkFirmUpdate,
                System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty,
                "FirmVerUp",
                System.Windows.Data.BindingMode.TwoWay);
            // The check state above is TwoWay with FirmVerUp, and this line supplies its label.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkFirmUpdate,
                Lorvolin.Bus.AdminConsole.AcWpfControl.CheckBoxCustom.DispTextProperty,
                "WordModel.ChkFirmUpdate");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkFirmUpdate,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_chkFirmUpdate");

            // バインド設定
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkCu980AreaVisible,
                System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty,
                "Cu980AreaVisible",
                System.Windows.Data.BindingMode.TwoWay);
            // Cu980AreaVisible is bound here only to this checkbox's check state, TwoWay. No
            // element in this constructor takes its Visibility from that path.
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkCu980AreaVisible,
                Lorvolin.Bus.AdminConsole.AcWpfControl.CheckBoxCustom.DispTextProperty,
                "WordModel.ChkCu980AreaVisible");
            Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility.SetBindControl(
                this.chkCu980AreaVisible,
                System.Windows.Controls.Panel.MarginProperty,
                "Margin_chkCu980AreaVisible");

            // ネットワークアイコンの生成
            this._wiredIcon = new Lorvolin.Bus.AdminConsole.AcWpfControl.IconItemData("wiredNetworkAdapter", null);
            // Both icon items are created once here with a name and a null second argument.
            // cmbNetAdapter_SelectionChanged only reads their Icon property and never creates new
            // ones.
            this._wiressIcon = new Lorvolin.Bus.AdminConsole.AcWpfControl.IconItemData("wiressNetworkAdapter", null);
        }

        /// <summary>
        /// ネットワーク アダプター変更時の処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void cmbNetAdapter_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // This is a direct cast. A null DataContext passes the cast and is caught by the check
            // below, but a DataContext of any other type throws InvalidCastException here instead
            // of returning.
            var editModel = (OptionTransInfoViewModel)this.DataContext;

            if (editModel == null)
            {
                // With no view model there is no flag to read, so the icon and checkbox keep
                // whatever state they already had.
                return;
            }

            // The icon follows NicWiredFlg as it reads at the moment the event fires; the event
            // args e are not used. Any value other than true, for example false, takes the
            // wireless branch.
            if (editModel.NicWiredFlg == true)
            {
                // Wired branch: shows the wired item's Icon in iconNetAdapter.
                this.iconNetAdapter.Content = this._wiredIcon.Icon;
                // This direct assignment writes the same IsEnabled property that the constructor
                // bound to WirelessChkBoxEnable.
                this.chkNetAdapter.IsEnabled = true;
            }
            else
            {
                // Wireless branch: shows _wiressIcon's Icon in the same ContentControl slot.
                this.iconNetAdapter.Content = this._wiressIcon.Icon;
                // While NicWiredFlg is not true, the checkbox bound TwoWay to Wireless is
                // disabled, so the user cannot change that value from this control.
                this.chkNetAdapter.IsEnabled = false;
            }
        }
    }
}
