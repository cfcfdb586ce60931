/*
 * Code-behind for the device list grid. It builds three right-click menus, binds the grid's check
 * count, filtered-id list and count labels, and keeps the view model's selected device in step
 * with the grid. Before each context menu opens, ContextMenu_ContextMenuOpening asks the view
 * model what kind of row was clicked and swaps in the matching menu, so the menu shown depends on
 * view-model state set elsewhere. A selection change does one of two things. In thumbnail mode it
 * forces the current cell back into view; otherwise it pushes the selected row's id into
 * SelectModelListID and asks the view model to scroll to it. Before the grid sorts, the view model
 * refreshes its table.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Data;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// DeviceListView.xaml の相互作用ロジック
    /// </summary>
    public partial class DeviceListView : UserControl
    {
        // --------------------------------------------------
        // ContextMenu
        // --------------------------------------------------
        private ContextMenu _cntxNormal = null;          // 機器一覧上で右クリックメニュー
        private ContextMenu _cntxErr = null;             // 機種プロファイル不一致警告表示アイコンでコンテキスト表示中
        private ContextMenu _cntxLimitErr = null;        // 機器制限ライセンス不一致警告表示アイコンでコンテキスト表示中

        // -----------------------------------------
        // コンテキストメニューメンバ用
        // -----------------------------------------
        private MenuItem _menuBrowser3 = null;
        /// <summary>
        /// A MenuItem can have only one logical parent in WPF, so each of the three menus gets its
        /// own browser item (_menuBrowser1, _menuBrowser2, _menuBrowser3). All three are bound to
        /// the same header text and OpenBrowser command.
        /// </summary>
        private MenuItem _menuBrowser1 = null;                 // ブラウザ1
        private MenuItem _menuThumbnail = null;                // サムネイル
        private MenuItem _menuBrowser2 = null;                 // ブラウザ2

        /// <summary>
        /// Has no command of its own. It is the submenu parent holding _menuErrSelect and
        /// _menuErrSameAll, and it is placed only in _cntxErr.
        /// </summary>
        private MenuItem _menuErrModify = null;                  // 警告表示 - 一括修正メニュー親
        private MenuItem _menuErrSelect = null;                  // 警告表示 - 選択を修正
        private MenuItem _menuErrSameAll = null;                 // 警告表示 - すべて修正
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceListView()
        {
            InitializeComponent();

            // -------------------------------
            // インスタンスの生成
            // -------------------------------
            // -------------------------------
            // バインド設定
            // -------------------------------
            _menuBrowser1 = new MenuItem();
            // Header, command and margin are bound one-way, so the label follows WordModel.Browser
            // and the item never writes back to the view model.
            _menuBrowser1.SetBindControl(MenuItem.HeaderProperty, "WordModel.Browser", BindingMode.OneWay, UpdateSourceTrigger.Default);
            _menuBrowser1.SetBindControl(MenuItem.CommandProperty, "OpenBrowser", BindingMode.OneWay, UpdateSourceTrigger.Default);
            _menuBrowser1.SetBindControl(MenuItem.MarginProperty, "ControlMargin", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // -------------------------------
            // インスタンスの生成
            // -------------------------------
            // -------------------------------
            // バインド設定
            // -------------------------------
            _menuThumbnail = new MenuItem();
            _menuThumbnail.SetBindControl(MenuItem.HeaderProperty, "WordModel.Thumbnail", BindingMode.OneWay, UpdateSourceTrigger.Default);
            _menuThumbnail.SetBindControl(MenuItem.CommandProperty, "OpenThumbnail", BindingMode.OneWay, UpdateSourceTrigger.Default);
            _menuThumbnail.SetBindControl(MenuItem.MarginProperty, "ControlMargin", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // コンテキストメニューと載せ替え時用
            _cntxNormal = new ContextMenu();
            // _cntxNormal is the grid's starting menu and also the fallback whenever the row check
            // returns neither 1 nor 2.
            _cntxNormal.Items.Add(_menuBrowser1);
            _cntxNormal.Items.Add(_menuThumbnail);

            // -------------------------------
            // インスタンスの生成
            // -------------------------------
            // -------------------------------
            // バインド設定
            // -------------------------------
            _menuBrowser2 = new MenuItem();
            _menuBrowser2.SetBindControl(MenuItem.HeaderProperty, "WordModel.Browser", BindingMode.OneWay, UpdateSourceTrigger.Default);
            _menuBrowser2.SetBindControl(MenuItem.CommandProperty, "OpenBrowser", BindingMode.OneWay, UpdateSourceTrigger.Default);
            _menuBrowser2.SetBindControl(MenuItem.MarginProperty, "ControlMargin", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // -------------------------------
            // インスタンスの生成
            // ---警告表示アイコン上で右クリック
            // -------------------------------
            _menuErrSelect = new MenuItem();
            // Runs the ErrModifySelect command, while _menuErrSameAll below runs ErrModifyAll.
            // Both appear only under the correction submenu.
            _menuErrSelect.SetBindControl(MenuItem.HeaderProperty, "WordModel.SelectErrDev", BindingMode.OneWay, UpdateSourceTrigger.Default);
            _menuErrSelect.SetBindControl(MenuItem.CommandProperty, "ErrModifySelect", BindingMode.OneWay, UpdateSourceTrigger.Default);
            _menuErrSelect.SetBindControl(MenuItem.MarginProperty, "ControlMargin", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // -------------------------------
            // インスタンスの生成
            // -------------------------------
            _menuErrSameAll = new MenuItem();
            _menuErrSameAll.SetBindControl(MenuItem.HeaderProperty, "WordModel.AllErrDev", BindingMode.OneWay, UpdateSourceTrigger.Default);
            _menuErrSameAll.SetBindControl(MenuItem.CommandProperty, "ErrModifyAll", BindingMode.OneWay, UpdateSourceTrigger.Default);
            _menuErrSameAll.SetBindControl(MenuItem.MarginProperty, "ControlMargin", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // -------------------------------
            // インスタンスの生成
            // -------------------------------
            _menuErrModify = new MenuItem();
            // The parent gets only a header and a margin. Clicking it opens its two children
            // rather than running a command.
            _menuErrModify.SetBindControl(MenuItem.HeaderProperty, "WordModel.ErrCorrection", BindingMode.OneWay, UpdateSourceTrigger.Default);
            _menuErrModify.SetBindControl(MenuItem.MarginProperty, "ControlMargin", BindingMode.OneWay, UpdateSourceTrigger.Default);
            _menuErrModify.Items.Add(_menuErrSelect);
            _menuErrModify.Items.Add(_menuErrSameAll);

            // CheckNum is two-way, so a check count changed in the grid is written back to the
            // view model as well as read from it.
            this.dgDeviceList.SetBindControl(DataGridCustom.CheckCountProperty, "CheckNum", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // The ids of the rows the filter leaves shown flow back into FilteringUniqueIdList.
            this.dgDeviceList.SetBindControl(DataGridCustom.FilteringUniqueIdListProperty, "FilteringUniqueIdList", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // The selection-count panel's margin, label text and device count all come from the
            // view model one-way. This view never changes them.
            this.pnl_SelectCount.SetBindControl(FrameworkElement.MarginProperty, "Margin_SelectDeviceCnt", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lbl_SelectOrRegist.SetBindControl(TextBlock.TextProperty, "WordModel.SelectOrRegist", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lbl_DevCount.SetBindControl(TextBlock.TextProperty, "DevCount", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // -------------
            // 右クリック時
            // -------------
            this.dgDeviceList.ContextMenuOpening += new ContextMenuEventHandler(ContextMenu_ContextMenuOpening);
            // Gives the grid a menu before the first right-click. The Opening handler attached
            // above then picks the menu again on every open.
            this.dgDeviceList.ContextMenu = _cntxNormal;


            // コンテキストメニューと載せ替え時用
            _cntxErr = new ContextMenu();
            // Offers the browser plus the correction submenu. It is shown when IsErrDeviceRow
            // returns 1.
            _cntxErr.Items.Add(_menuBrowser2);
            _cntxErr.Items.Add(_menuErrModify);

            // -------------------------------
            // インスタンスの生成
            // -------------------------------
            // -------------------------------
            // バインド設定
            // -------------------------------
            _menuBrowser3 = new MenuItem();
            _menuBrowser3.SetBindControl(MenuItem.HeaderProperty, "WordModel.Browser", BindingMode.OneWay, UpdateSourceTrigger.Default);
            _menuBrowser3.SetBindControl(MenuItem.CommandProperty, "OpenBrowser", BindingMode.OneWay, UpdateSourceTrigger.Default);
            _menuBrowser3.SetBindControl(MenuItem.MarginProperty, "ControlMargin", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // コンテキストメニューに載せ替え時用
            _cntxLimitErr = new ContextMenu();
            // Holds only the browser item, so the correction commands are not offered when
            // IsErrDeviceRow returns 2.
            _cntxLimitErr.Items.Add(_menuBrowser3);
        }

        /// <summary>
        /// 一覧の選択タグが変更になった時
        /// </summary>
        private void dgDeviceList_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // DataContext is cast directly, so it must be a DeviceListViewModel or null. Any other
            // type throws InvalidCastException; null makes the handler do nothing.
            DeviceListViewModel viewModel = (DeviceListViewModel)this.DataContext;

            if (viewModel != null)
            {
                // In thumbnail-selection mode the grid's selection is not copied into the view
                // model. The handler only restores focus and the current cell on the selected row.
                if (viewModel.ThumbnailSelectFlg) {

                    if (dgDeviceList.Items.Count > 0) {
                        // SelectedIndex is clamped into 0..Count-1 before it is used as an item
                        // index. For example, 7 with 5 items becomes 4, and -1 (nothing selected)
                        // becomes 0.
                        int selectedIdx = dgDeviceList.SelectedIndex;
                        if (selectedIdx > dgDeviceList.Items.Count - 1) {
                            selectedIdx = dgDeviceList.Items.Count - 1;
                        }
                        if (selectedIdx < 0) {
                            selectedIdx = 0;
                        }
                         
                        // Layout is brought up to date first, so row containers are measured
                        // before the grid is focused and scrolled to the item.
                        dgDeviceList.UpdateLayout();
                        dgDeviceList.Focus();
                        dgDeviceList.ScrollIntoView(dgDeviceList.Items[selectedIdx]);

                        // Uses column 0, so the grid must have at least one column. Making this
                        // cell current lets keyboard movement continue from the selected row.
                        DataGridCellInfo cellInfo = new DataGridCellInfo(dgDeviceList.Items[selectedIdx], dgDeviceList.Columns[0]);
                        dgDeviceList.CurrentCell = cellInfo;
                    }

                }
                else {
                    // Outside thumbnail mode the current item must be a DataRowView or null, so
                    // the grid is expected to be bound to rows of a DataTable view.
                    DataRowView selectedRow = (DataRowView)dgDeviceList.CurrentItem;

                    if (selectedRow != null)
                    {
                        // The row's Index column becomes SelectModelListID. A negative value skips
                        // the auto-scroll below.
                        viewModel.SelectModelListID = (int)selectedRow[Define.DataGridColumnName.Index];

                        if (viewModel.SelectModelListID >= 0)
                        {
                            // 機種一覧内の矢印移動・タグ切り替え時に、選択状態の機器が画面内に表示されるまで自動スクロールを一度実施
                            viewModel.OutputSelectIdAutoScroll();
                        }
                    }
                    else if (dgDeviceList != null && dgDeviceList.Items.Count > 0)
                    {
                        // There is no current item but rows exist, so an id is picked from the
                        // filtered id list. RowSelectedIndex is used when it lies inside the list,
                        // otherwise the first id; for example, RowSelectedIndex 5 with 3 filtered
                        // ids falls back to the first id.
                        if (viewModel.FilteringUniqueIdList != null && viewModel.FilteringUniqueIdList.Count > 0)
                        {
                            if (0 <= viewModel.RowSelectedIndex && viewModel.RowSelectedIndex < viewModel.FilteringUniqueIdList.Count)
                            {
                                viewModel.SelectModelListID = viewModel.FilteringUniqueIdList[viewModel.RowSelectedIndex];
                            }
                            else
                            {
                                viewModel.SelectModelListID = viewModel.FilteringUniqueIdList[0];
                            }
                        }
                        else if (viewModel.DeviceDataTable.Rows.Count > 0)
                        {
                            // With no filtered list, the first field of the table's first row is
                            // taken as the id. If the table is empty too, SelectModelListID keeps
                            // its previous value, and that value alone decides the scroll below.
                            viewModel.SelectModelListID = (int)viewModel.DeviceDataTable.Rows[0].ItemArray[0];
                        }

                        if (viewModel.SelectModelListID >= 0)
                        {
                            // 機種一覧内の矢印移動・タグ切り替え時に、選択状態の機器が画面内に表示されるまで自動スクロールを一度実施
                            viewModel.OutputSelectIdAutoScroll();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 機種一覧で右クリック時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenu_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Same direct cast as the selection handler: with no view model, the menu last
            // assigned stays, which at first is _cntxNormal.
            DeviceListViewModel viewModel = (DeviceListViewModel)this.DataContext;

            if (viewModel != null)
            {
                // IsErrDeviceRow is called once for each branch tested, so a normal row causes two
                // calls. A return of 1 picks the profile-mismatch menu, 2 the license-limit menu,
                // and anything else the normal menu.
                if ((viewModel.IsErrDeviceRow() == 1))
                {
                    // 機種プロファイル不一致警告表示アイコンでコンテキスト表示中
                    this.dgDeviceList.ContextMenu = _cntxErr;
                }
                else if ((viewModel.IsErrDeviceRow() == 2))
                {
                    // 機器制限ライセンス不一致警告表示アイコンでコンテキスト表示中
                    this.dgDeviceList.ContextMenu = _cntxLimitErr;
                }
                else
                {
                    // 機器ブラウザ/一括修正利用不可時なら
                    this.dgDeviceList.ContextMenu = _cntxNormal;
                }
            }
        }

        /// <summary>
        /// 機器一覧_ソートを行う直前
        /// </summary>
        private void dgDeviceList_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // The event is not marked handled, so the DataGrid still runs its own sort once the
            // view model has refreshed its table.
            DeviceListViewModel viewModel = (DeviceListViewModel)this.DataContext;

            if (viewModel != null)
            {
                //filterTextを適用させたDataTableを更新(既定の挙動は、同じDataColumnの２重加算。)
                viewModel.DataTableUpdateFromView();
            }
        }
    }
}
