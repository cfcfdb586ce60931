/*
 * Code-behind for a device-list confirmation view. After the XAML tree is built, the constructor
 * binds margins, texts, the filter control, the device grid's check state and the start button to
 * property paths on the view's data context. The view keeps no state of its own, and every value
 * it shows or sends back goes through these bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using static Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class DeviceListConfirmView : UserControl
    {
        /// <summary>
        /// コンストラクタです
        /// </summary>
        public DeviceListConfirmView()
        {
            // This must run before any binding below, because the named elements such as
            // pnlBaseLayer and filterCtrl only exist once the XAML has been loaded.
            InitializeComponent();

            // データバインド設定
            this.pnlBaseLayer.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlBaseLayer");//ベースレイヤー

            // 画面項目(トップテキスト)とアプリ側をバインドさせる
            this.lblTopText.SetBindControl(TextBlock.TextProperty, "TopText");

            // 画面項目(生死監視用フィルタデザイン)とアプリ側をバインドさせる
            this.lblTopText.SetBindControl(FrameworkElement.MarginProperty, "Margin_lblTopText");

            //デフォルトの設定値
            this.filterCtrl.SetBindControl(FilterCtrl.ItemListProperty, "FilterColItems");
            // TwoWay here and on the filter text, so the column the user picks and the text they
            // type are written back to the data context as well as shown.
            this.filterCtrl.SetBindControl(FilterCtrl.SelectItemIDProperty, "FilterColId", System.Windows.Data.BindingMode.TwoWay);
            this.filterCtrl.SetBindControl(FilterCtrl.FilterTextProperty, "FilterString", System.Windows.Data.BindingMode.TwoWay);
            this.filterCtrl.SetBindControl(FilterCtrl.MarginProperty, "Margin_fltrDetectFilter");

            // The hint comes from the nested path WordModel.SearchFilter, so it follows the word
            // set the data context holds.
            this.filterCtrl.SetBindControl(FilterCtrl.HintTextProperty, "WordModel.SearchFilter");


            // The card and the grid inside it take separate margin paths, so each can be spaced on
            // its own.
            this.cdDeviceList.SetBindControl(FrameworkElement.MarginProperty, "Margin_cdDeviceList");
            this.dgDeviceList.SetBindControl(FrameworkElement.MarginProperty, "Margin_dgDeviceList");

            //機器数を取得
            this.dgDeviceList.SetBindControl(DataGridCustom.CheckCountProperty, "DevCount", System.Windows.Data.BindingMode.TwoWay);
            // TwoWay, so the grid's check-column switch and the data context stay in step in both
            // directions.
            this.dgDeviceList.SetBindControl(DataGridCustom.IsCheckColumnProperty, "IsCheckCol", System.Windows.Data.BindingMode.TwoWay);
            // The ids of the rows the filter leaves shown flow back into FilterUniqueIdList.
            this.dgDeviceList.SetBindControl(DataGridCustom.FilteringUniqueIdListProperty, "FilterUniqueIdList", System.Windows.Data.BindingMode.TwoWay);

            //機器数
            this.pnlSelectCount.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlSelectCount");
            this.lblDevCountTitle.SetBindControl(TextBlock.TextProperty, "WordModel.DeviceNum");
            // This is the same DevCount that the grid writes back through its two-way CheckCount
            // binding, so the label follows the grid's check count with no extra code.
            this.lblDevCount.SetBindControl(TextBlock.TextProperty, "DevCount");

            this.btnStart.SetBindControl(ContentControl.ContentProperty, "WordModel.BtnStart");
            this.btnStart.SetBindControl(ButtonBase.CommandProperty, "StartCommand");
            // IsEnabledProperty and ToolTipProperty used unqualified resolve through inheritance
            // to the static fields on UIElement and FrameworkElement, which also apply to the
            // button.
            this.btnStart.SetBindControl(IsEnabledProperty, "StartEnable");

            // The width comes from ButtonWidth on the data context rather than from fixed XAML.
            this.btnStart.SetBindControl(Button.WidthProperty, "ButtonWidth");
            this.btnStart.SetBindControl(Button.MarginProperty, "Margin_btnStart");

            // 開始ボタンにツールチップ設定
            this.btnStart.SetBindControl(ToolTipProperty, "StartTooltip");
        }
    }
}
