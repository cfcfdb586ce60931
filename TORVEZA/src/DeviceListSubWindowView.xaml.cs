/*
 * Code-behind for a device-list sub-window. The constructor binds the grid, the filter, the count
 * labels, the up and down arrow buttons and a footer command button to property paths on the data
 * context, and paints both arrow buttons with the application resource ArrowBrush. Two handlers
 * act on the grid: one numbers each row header from one as rows load, and one, when the selection
 * changes, scrolls the selected row into view and makes its first cell current. That second
 * handler then passes the row's first field to the DeviceListSubWindowViewModel data context as
 * SelectModelListID and calls ChangedSelectDeviceData.
 */
using MaterialDesignThemes.Wpf;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using static Lorvolin.Bus.AdminConsole.AcWpfControl.AcWpfUtility;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class DeviceListSubWindowView : UserControl
    {
        /// <summary>
        /// コンストラクタです
        /// </summary>
        public DeviceListSubWindowView()
        {
            // This must come first, because the named fields such as dg_DeviceList are only set
            // once the XAML has been loaded.
            InitializeComponent();

            // データバインド設定
            this.pnl_BaseLayer.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlBaseLayer");//ベースレイヤー

            // 画面項目(トップテキスト)とアプリ側をバインドさせる
            this.lbl_TopText.SetBindControl(TextBlock.TextProperty, "TopText");

            this.pnl_DeviceList.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlDeviceList");
            this.dg_DeviceList.SetBindControl(FrameworkElement.MarginProperty, "Margin_dg_DeviceList");

            //機器数を取得
            this.dg_DeviceList.SetBindControl(DataGridCustom.CheckCountProperty, "DevCount", System.Windows.Data.BindingMode.TwoWay);
            this.dg_DeviceList.SetBindControl(DataGridCustom.IsCheckColumnProperty, "IsCheckCol", System.Windows.Data.BindingMode.TwoWay);
            // The ids of the rows the filter leaves shown flow back into FilterUniqueIdList.
            this.dg_DeviceList.SetBindControl(DataGridCustom.FilteringUniqueIdListProperty, "FilterUniqueIdList", System.Windows.Data.BindingMode.TwoWay);

            //機器数
            this.lbl_DeviceNum.SetBindControl(TextBlock.TextProperty, "WordModel.DeviceNum");
            // Both count labels use the same Margin_lbl_DevCount path, so they always move
            // together.
            this.lbl_DeviceNum.SetBindControl(TextBlock.MarginProperty, "Margin_lbl_DevCount");
            this.lbl_DevCount.SetBindControl(TextBlock.TextProperty, "DevCount");
            this.lbl_DevCount.SetBindControl(TextBlock.MarginProperty, "Margin_lbl_DevCount");

            // A single binding shows or hides the whole arrow panel, both buttons at once.
            this.pnlUpDown.SetBindControl(VisibilityProperty, "UpDownVisible");

            //デフォルトの設定値
            this.pnl_RefineSearch.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlRefineSearch");//生存監視設定の行
            // The column list is one-way, while the chosen column id and the filter text below are
            // TwoWay, so what the user enters flows back to the data context.
            this.fltr_DetectFilter.SetBindControl(FilterCtrl.ItemListProperty, "FilterColItems");
            this.fltr_DetectFilter.SetBindControl(FilterCtrl.SelectItemIDProperty, "FilterColId", System.Windows.Data.BindingMode.TwoWay);
            this.fltr_DetectFilter.SetBindControl(FilterCtrl.FilterTextProperty, "FilterString", System.Windows.Data.BindingMode.TwoWay);

            this.fltr_DetectFilter.SetBindControl(FilterCtrl.HintTextProperty, "WordModel.SearchFilter");

            //フッターの行部分
            this.pnl_FooterLayer.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlFooterLayer");

            //リソース(ArrowBrush)適用
            var brush = (SolidColorBrush)Application.Current.FindResource("ArrowBrush");

            //▼ボタン(前)
            this.btnNext.SetBindControl(FrameworkElement.ToolTipProperty, "WordModel.BtnNext");
            // Paging goes through bound commands, so this view holds no paging logic.
            this.btnNext.SetBindControl(Button.CommandProperty, "NextCommand");

            // Width and height share IconSize, so the arrow icon stays square; the down arrow does
            // the same.
            this.iconArrowUp.SetBindControl(PackIcon.WidthProperty, "IconSize");
            this.iconArrowUp.SetBindControl(PackIcon.HeightProperty, "IconSize");

            this.btnNext.SetBindControl(Button.MarginProperty, "Margin_btnNext");
            // The brush is set as a local value rather than bound. FindResource throws if
            // ArrowBrush is missing, and the cast fails if the resource is not a SolidColorBrush.
            this.btnNext.Foreground = brush;

            //▲ボタン(後)
            this.btnPrev.SetBindControl(FrameworkElement.ToolTipProperty, "WordModel.BtnPrev");
            this.btnPrev.SetBindControl(Button.CommandProperty, "PrevCommand");
            this.iconArrowDown.SetBindControl(PackIcon.WidthProperty, "IconSize");
            this.iconArrowDown.SetBindControl(PackIcon.HeightProperty, "IconSize");
            this.btnPrev.SetBindControl(Button.MarginProperty, "Margin_btnPrev");
            this.btnPrev.Foreground = brush;

            //フッターのコマンドボタン
            this.btnCmd.SetBindControl(FrameworkElement.ToolTipProperty, "CmdBtnTooltip");
            // Visibility, icon, size and command of the footer button all come from the data
            // context, so it can be hidden or repurposed without changing this view.
            this.btnCmd.SetBindControl(UIElement.VisibilityProperty, "CmdBtnVisible");
            this.btnCmd.SetBindControl(Button.MarginProperty, "Margin_cmdBtn");
            this.btnCmd.SetBindControl(FrameworkElement.WidthProperty, "ButtonIconSize");
            this.btnCmd.SetBindControl(FrameworkElement.HeightProperty, "ButtonIconSize");
            // This is a nested path, so the button shows whatever Icon object the data context's
            // CmdBtnIcon holds.
            this.btnCmd.SetBindControl(ContentControl.ContentProperty, "CmdBtnIcon.Icon");
            this.btnCmd.SetBindControl(ButtonBase.CommandProperty, "CmdBtnCommand");

            //フッターの個別コマンドボタン
            this.pnlUserCtrl.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlUserCtrl");
        }

        /// <summary>
        /// DataGrid_LoadingRow ｲﾍﾞﾝﾄ
        /// </summary>
        /// <param name="sender">DataGrid</param>
        /// <param name="e">ｲﾍﾞﾝﾄの情報</param>
        private void DataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // 行ﾍｯﾀﾞ番号表示
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        /// <summary>
        /// 一覧が変更されたら
        /// </summary>
        /// <param name="sender">イベントの発生源</param>
        /// <param name="e">SelectedCellsChangedイベントの情報</param>
        private void dgDeviceList_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // A direct cast throws if the data context is of another type; a null data context
            // passes the cast and is checked further down.
            DeviceListSubWindowViewModel viewModel = (DeviceListSubWindowViewModel)this.DataContext;

            // SelectedIndex is -1 when nothing is selected, for example after the list is cleared,
            // and then the handler does nothing.
            if (this.dg_DeviceList.SelectedIndex >= 0)
            {
                // Forces a layout pass so the grid's state is current before it is focused and
                // scrolled.
                this.dg_DeviceList.UpdateLayout();
                this.dg_DeviceList.Focus();
                this.dg_DeviceList.ScrollIntoView(this.dg_DeviceList.SelectedItem);
                // Points the current cell at the first column of the selected row; a grid with no
                // columns would throw here.
                DataGridCellInfo currentCell = new DataGridCellInfo(dg_DeviceList.Items[dg_DeviceList.SelectedIndex], dg_DeviceList.Columns[0]);
                this.dg_DeviceList.CurrentCell = currentCell;
                this.dg_DeviceList.SelectedIndex = this.dg_DeviceList.SelectedIndex;
                //更新ダイアログ
                if (viewModel != null)
                {
                    // Rows are expected to be DataRowView items; CurrentItem follows the
                    // CurrentCell set above.
                    System.Data.DataRowView mSelectItem = (System.Data.DataRowView)this.dg_DeviceList.CurrentItem;
                    if (mSelectItem != null)
                    {
                        // Takes the row's first stored field, not the first visible column, as a
                        // string. A value of 17 becomes "17", and a DBNull field becomes an empty
                        // string.
                        viewModel.SelectModelListID = mSelectItem.Row.ItemArray[0].ToString();
                        // Called only after SelectModelListID is set, so anything it reads from
                        // that id sees the new value.
                        viewModel.ChangedSelectDeviceData();
                    }
                }
            }
        }
    }
}
