/*
 * Backs a sub-window that lists devices in a DataGrid, with a condition search and previous/next
 * row navigation, and passes its state on to the page view model that holds the edit area. The
 * configuration side pushes in columns, the device DataTable and button settings through
 * SetItemData, and reads the columns and table back through GetItemData. Setting the search column
 * or word runs FilteringProcess. The FilterSet and FilterUniqueIdList setters it triggers forward
 * the table and the matching ids to PageViewModel, and the DevCount setter forwards the count the
 * same way. InitFilter must run, through the ColumnList item, before the search properties are
 * set, because FilteringProcess reads FilterString and the FilterManager that InitFilter creates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// DeviceListSubWindowView用のVeiwModelクラスです。
    /// </summary>
    public class DeviceListSubWindowViewModel : ViewModelBase_ParentPage
    {
        #region 変数

        #region ユーザ定義変数
        /// <summary>
        /// ボタンアイコンのサイズを固定
        /// </summary>
        private const double BUTTONICONSIZE = 24d;
        #endregion

        #region プロパティ変数
        /// <summary>
        /// SubWindowWidth
        /// </summary>
        private double _subWindowWidth;

        /// <summary>
        /// WordModel
        /// </summary>
        private WordModel_DeviceListSubWindowView _wordModel;

        /// <summary>
        /// ColumnList
        /// </summary>
        private List<DataGridCustomColumnData> _columnList;

        /// <summary>
        /// DeviceDataTable
        /// </summary>
        private DataTable _deviceDataTable;

        /// <summary>
        /// FilterUniqueIdList
        /// </summary>
        private List<int> _filterUniqueIdList;

        /// <summary>
        /// RowSelectedIndex
        /// </summary>
        private int _rowSelectedIndex;

        /// <summary>
        /// TopText
        /// </summary>
        private string _topText;

        /// <summary>
        /// DevCount
        /// </summary>
        private int _devCount;

        /// <summary>
        /// IsCheckCol
        /// </summary>
        private bool _isCheckCol;

        /// <summary>
        /// UpDownVisible
        /// </summary>
        private Visibility _upDownVisible;


        /// <summary>
        /// 条件検索の列リスト
        /// </summary>
        private List<ComboItemInfo> _filterColItems;

        /// <summary>
        /// 条件検索の型名
        /// </summary>
        private int _filterColId;

        /// <summary>
        /// 条件検索の検索ワード
        /// </summary>
        private string _filterString;

        /// <summary>
        /// 条件検索の設定
        /// </summary>
        private DataGridCustomFilterSetting _filterSet;

        /// <summary>
        /// DrwaDataTable
        /// </summary>
        private System.Windows.Controls.ItemCollection _drawDataTable;

        /// <summary>
        /// 条件検索
        /// </summary>
        private FilterManager _filterMgr;

        /// <summary>
        /// CmdBtnVisible
        /// </summary>
        private Visibility _cmdBtnVisible;
        #endregion

        #region 他WindowConfig定義のプラパティアクセス用変数
        #endregion

        #region 他WindowView定義プロパティへのアクセス用変数
        #endregion
        #endregion

        #region コマンド

        /// <summary>
        /// 次へボタンコマンド
        /// </summary>
        public DelegateCommand NextCommand { get; private set; }

        /// <summary>
        /// 前へボタンコマンド
        /// </summary>
        public DelegateCommand PrevCommand { get; private set; }

        /// <summary>
        /// Bound to the optional footer button whose visibility, event id, icon and tooltip all
        /// arrive as separate items through SetItemData.
        /// </summary>
        public DelegateCommand CmdBtnCommand { get; private set; }
        #endregion

        #region プロパティ
        /// <summary>
        /// Set from the constructor argument; the setter raises a change on every assignment, even
        /// when the value is unchanged.
        /// </summary>
        public double SubWindowWidth
        {
            get { return _subWindowWidth; }
            set
            {
                _subWindowWidth = value;
                RaisePropertyChanged("SubWindowWidth");
            }
        }

        /// <summary>
        /// Wording定義取得
        /// </summary>
        public WordModel_DeviceListSubWindowView WordModel
        {
            get { return _wordModel; }
            // This setter raises no change notification; SetWord raises it for WordModel after the
            // texts are reloaded.
            set { _wordModel = value; }
        }

        /// <summary>
        /// テーブルカラムリスト
        /// </summary>
        public List<DataGridCustomColumnData> ColumnList
        {
            get { return _columnList; }
            set
            {
                _columnList = value;
                RaisePropertyChanged("ColumnList");
            }
        }

        /// <summary>
        /// デバイスリストテーブル
        /// </summary>
        public DataTable DeviceDataTable
        {
            get { return _deviceDataTable; }
            set
            {
                _deviceDataTable = value;
                // While SuspendFlag is true, the new table is stored without notifying the view,
                // so the bound grid is not refreshed by this assignment.
                if (!SuspendFlag)
                {
                    RaisePropertyChanged("DeviceDataTable");
                }
            }
        }

        /// <summary>
        /// フィルターIDリスト
        /// </summary>
        public List<int> FilterUniqueIdList
        {
            get { return _filterUniqueIdList; }
            set
            {
                // Every assignment, null included, is also sent to PageViewModel through
                // SetTableToEditArea, together with the current table.
                _filterUniqueIdList = value;
                RaisePropertyChanged("FilterUniqueIdList");
                //インデックス番号を入力枠に乗せる
                SetTableToEditArea();
            }
        }

        /// <summary>
        /// 次へ、前へのインデックスナンバー
        /// </summary>
        public int RowSelectedIndex
        {
            get { return _rowSelectedIndex; }
            set
            {
                // Within this class, only RowNext and RowPrev change this index, one step at a
                // time.
                _rowSelectedIndex = value;
                RaisePropertyChanged("RowSelectedIndex");
            }
        }

        /// <summary>
        /// Header text; set from SetItemData and replaced with PageViewModel.FreeString on a
        /// DeviceSelect event.
        /// </summary>
        public string TopText
        {
            get { return _topText; }
            set
            {
                _topText = value;
                RaisePropertyChanged("TopText");
            }
        }

        /// <summary>
        /// デバイス数
        /// </summary>
        public int DevCount
        {
            get { return _devCount; }
            set
            {
                _devCount = value;
                RaisePropertyChanged("DevCount");
                // Every change is pushed to PageViewModel as a DevCount item, so assigning
                // DevCount is how the edit area learns the count.
                ChangeCheckDevCnt();
            }
        }

        /// <summary>
        /// 指定列のみの検索有無
        /// </summary>
        public bool IsCheckCol
        {
            get { return _isCheckCol; }
            set
            {
                _isCheckCol = value;
                RaisePropertyChanged("IsCheckCol");
            }
        }

        /// <summary>
        /// 前へ次への表示非表示
        /// </summary>
        public Visibility UpDownVisible
        {
            get { return _upDownVisible; }
            set
            {
                _upDownVisible = value;
                RaisePropertyChanged("UpDownVisible");
            }
        }

        /// <summary>
        /// 条件検索の列リスト
        /// </summary>
        public List<ComboItemInfo> FilterColItems
        {
            get { return _filterColItems; }
            set
            {
                _filterColItems = value;
                RaisePropertyChanged("FilterColItems");
            }
        }

        /// <summary>
        /// 条件検索の型名
        /// </summary>
        public int FilterColId
        {
            get { return _filterColId; }
            set
            {
                _filterColId = value;
                RaisePropertyChanged("FilterColId");
                // Changing the column reruns the search with the current word. FilterString must
                // already be non-null here, which InitFilter ensures by clearing it first.
                FilteringProcess();
            }
        }

        /// <summary>
        /// 条件検索の検索ワード
        /// </summary>
        public string FilterString
        {
            get { return _filterString; }
            set
            {
                _filterString = value;
                RaisePropertyChanged("FilterString");
                FilteringProcess();
                // With IsCheckCol on, the current count is clamped to the number of search hits
                // through SetDeviceCount. FilterUniqueIdList is null at this point if the word was
                // just emptied; otherwise it still holds the last list assigned.
                if (IsCheckCol)
                {
                    SetDeviceCount(DevCount);
                }
            }
        }

        /// <summary>
        /// 条件検索の設定
        /// </summary>
        public DataGridCustomFilterSetting FilterSet
        {
            get { return _filterSet; }
            set
            {
                _filterSet = value;
                RaisePropertyChanged("FilterSet");
                // Because of this call, every new FilterSet, including the null set when the word
                // is emptied, refreshes the table and id list in the edit area.
                SetTableToEditArea();
            }
        }

        /// <summary>
        /// 条件検索を書いた結果DataTable
        /// </summary>
        public System.Windows.Controls.ItemCollection DrawDataTable
        {
            get { return _drawDataTable; }
            set
            {
                _drawDataTable = value;
                RaisePropertyChanged("DrawDataTable");
            }
        }
        
        /// <summary>
        /// DataGridで選択されているデバイス情報
        /// </summary>
        public string SelectModelListID { get; set; }

        /// <summary>
        /// データバインドを一時的に止める
        /// </summary>
        public bool SuspendFlag { get; set; }

        /// <summary>
        /// ボタンアイコンのサイズ
        /// </summary>
        public double ButtonIconSize { get; set; }

        /// <summary>
        /// 表示非表示
        /// </summary>
        public Visibility CmdBtnVisible
        {
            get { return _cmdBtnVisible; }
            set
            {
                _cmdBtnVisible = value;
                RaisePropertyChanged("CmdBtnVisible");
            }
        }

        /// <summary>
        /// CmdBtnEventID
        /// </summary>
        public int CmdBtnEventId { get; set; }

        /// <summary>
        /// CmdBtnIcon
        /// </summary>
        public IconItemData CmdBtnIcon { get; set; }

        /// <summary>
        /// CmdBtnTooltip
        /// </summary>
        public string CmdBtnTooltip { get; set; }
        #endregion
        #region 他WindowConfig定義プラパティ
        #endregion
        #region 他WindowView定義プロパティ
        #endregion

        #region Thickness設定
        /// <summary>
        /// Thickness設定用
        /// </summary>
        public Thickness Margin_pnlBaseLayer { get; set; }

        /// <summary>
        /// Thickness設定用
        /// </summary>
        public Thickness Margin_pnlDeviceList { get; set; }

        /// <summary>
        /// Thickness設定用
        /// </summary>
        public Thickness Margin_pnlRefineSearch { get; set; }

        /// <summary>
        /// Thickness設定用
        /// </summary>
        public Thickness Margin_dg_DeviceList { get; set; }

        /// <summary>
        /// Thickness設定用
        /// </summary>
        public Thickness Margin_pnlUserCtrl { get; set; }

        /// <summary>
        /// Thickness設定用
        /// </summary>
        public Thickness Margin_btnNext { get; set; }

        /// <summary>
        /// Thickness設定用
        /// </summary>
        public Thickness Margin_btnPrev { get; set; }

        /// <summary>
        /// Thickness設定用
        /// </summary>
        public Thickness Margin_lbl_DevCount { get; set; }

        /// <summary>
        /// Thickness設定用
        /// </summary>
        public Thickness Margin_pnlFooterLayer { get; set; }

        /// <summary>
        /// Thickness設定用
        /// </summary>
        public Thickness Margin_cmdBtn { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// DeviceListSubWindowViewModelクラスのコンストラクタ
        /// </summary>
        /// <param name="viewWidthBase"></param>
        /// <param name="viewHeightBase"></param>
        /// <param name="subWindowWidth"></param>
        public DeviceListSubWindowViewModel(int viewWidthBase, int viewHeightBase, double subWindowWidth)
        {
            NextCommand = new DelegateCommand(NextCommandProcess);
            PrevCommand = new DelegateCommand(PrevCommandProcess);
            CmdBtnCommand = new DelegateCommand(CmdBtnCommandProcess);
            
            SubWindowWidth = subWindowWidth;
            SetViewWidth(viewWidthBase);
            SetViewHeight(viewHeightBase);
            //ボタンアイコンのサイズを倍率考慮
            ButtonIconSize = BUTTONICONSIZE * AcWpfUtility.CalculationHeightScalingRatio();
            WordModel = new WordModel_DeviceListSubWindowView();
            SetWord();
            SetMargin();

            // The previous/next buttons and the extra command button both start hidden;
            // SetItemData shows them through the UpDownVisible and BtnVisible items.
            UpDownVisible = Visibility.Collapsed;
            CmdBtnVisible = Visibility.Collapsed;
        }

        /// <summary>
        /// メッセージ等の文言をViewに設定する
        /// </summary>
        public override void SetWord()
        {
            WordModel.SetWord();
            // WordModel's setter does not notify, so the change is raised here after its texts are
            // reloaded.
            RaisePropertyChanged("WordModel");
        }

        private void SetMargin()
        {
            Margin_pnlBaseLayer = new Thickness(Margin12pxW, 0, 0, 0);
            Margin_pnlDeviceList = new Thickness(0, 0, Margin12pxW, 0);
            Margin_pnlRefineSearch = new Thickness(0, Margin4pxH, 0, Margin11pxH);
            Margin_pnlUserCtrl = new Thickness(0, 0, 0, 0);
            Margin_pnlFooterLayer = new Thickness(0, Margin4pxH, 0, 0);
            Margin_dg_DeviceList = new Thickness(Margin5pxW, Margin5pxH, 0, 0);
            Margin_lbl_DevCount = new Thickness(0, Margin13pxH, 0, Margin8pxH);
            Margin_btnNext = new Thickness(0, 0, Margin4pxW, 0);
            Margin_btnPrev = new Thickness(Margin4pxW, 0, 0, 0);
            Margin_cmdBtn = new Thickness(0, 0L, Margin8pxW, 0L);
        }
        #endregion

        #region 公開メソッド
        /// <summary>
        /// 画面表示データの反映処理（コンフィグ側から画面表示用データを送るために使用）
        /// </summary>
        /// <param name="itemDataList">ViewModelで展開する画面データのリスト</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Items are applied in list order, and unknown ids are ignored. Each Value is cast
            // directly, so a value of the wrong type throws InvalidCastException.
            foreach (var itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    case (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.ColumnList:
                        ColumnList = (List<DataGridCustomColumnData>)itemData.Value;
                        // A new column list rebuilds the FilterManager and resets the search, so
                        // any active filter is dropped whenever the columns are replaced.
                        InitFilter();
                        break;
                    case (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.DataTable:
                        DeviceDataTable = (DataTable)itemData.Value;
                        // The row count goes through the DevCount setter, which also sends it to
                        // PageViewModel; this needs a non-null DataTable.
                        DevCount = DeviceDataTable.Rows.Count;
                        break;
                    case (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.EditViewReceivingData:
                        // The nested item list is handed unchanged to the page view model, so
                        // PageViewModel must already be set when this item arrives.
                        PageViewModel.SetItemData((List<ViewItemData>)itemData.Value);
                        break;
                    case (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.TopText:
                        TopText = (string)itemData.Value;
                        break;
                    case (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.UpDownVisible:
                        UpDownVisible = (Visibility)itemData.Value;
                        break;
                    case (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.BtnVisible:
                        CmdBtnVisible = (Visibility)itemData.Value;
                        break;
                    case (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.BtnEventID:
                        CmdBtnEventId = (int)itemData.Value;
                        break;
                    case (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.CmdBtnIcon:
                        CmdBtnIcon = (IconItemData)itemData.Value;
                        break;
                    case (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.CmdBtnTooltip:
                        CmdBtnTooltip = (string)itemData.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// 画面表示データの取り出し処理（コンフィグ側から画面表示用データを取り出す際に使用）
        /// </summary>
        /// <returns>ViewModelで展開する画面データのリスト</returns>
        public override List<ViewItemData> GetItemData()
        {
            // Only the columns and the table are returned, as the same objects the properties
            // hold; the search state, count and button settings are left out.
            var itemDataList = new List<ViewItemData>();

            #region ColumnList
            var itemData = new ViewItemData();
            itemData.ItemID = (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.ColumnList;
            itemData.Value = ColumnList;
            itemDataList.Add(itemData);
            #endregion

            #region SettingDataTable
            itemData = new ViewItemData();
            itemData.ItemID = (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.DataTable;
            itemData.Value = DeviceDataTable;
            itemDataList.Add(itemData);
            #endregion
            return itemDataList;
        }
        #endregion

        #region 非公開メソッド
        /// <summary>
        /// テーブルから条件検索フィルターリストの作成
        /// </summary>
        private void InitFilter()
        {
            // The manager is built from the columns and supplies the combo items used to choose
            // the search column.
            _filterMgr = new FilterManager(ColumnList);
            FilterColItems = _filterMgr.MakeFilterItemList();
            // FilterString is cleared before FilterColId is touched. Each FilterColId assignment
            // runs FilteringProcess, which reads FilterString.Length and, with an empty word, only
            // clears FilterSet and FilterUniqueIdList.
            FilterString = string.Empty;
            // The setter does not compare values, so both assignments run and each raises a
            // change, ending at -1; with the word empty, neither one reaches the FilterManager.
            FilterColId = int.MinValue;
            FilterColId = -1;
        }

        /// <summary>
        /// テーブルのフィルター条件にそって検索
        /// </summary>
        private void FilteringProcess()
        {
            // An empty word means no filter: FilterSet and FilterUniqueIdList become null, and
            // both setters forward the unfiltered table to PageViewModel. A null FilterString
            // throws here.
            if (FilterString.Length <= 0)
            {
                FilterSet = null;
                FilterUniqueIdList = null;
                return;
            }
            // FilterManager turns the column id and word into the grid's filter setting, and the
            // FilterSet setter forwards it to the edit area.
            FilterSet = _filterMgr.MakeFilterSetting(FilterColId, FilterString);
            //検索で一致する列からデバイス名を取得して編集エリアに入れる
            SelectModelListID = "-1";

            // Since SelectModelListID was just reset to "-1", the edit area receives the row whose
            // Index column equals -1, or null if no row has that value.
            ChangedSelectDeviceData();
        }

        /// <summary>
        /// 前へ次への時にデバイス数表示する
        /// </summary>
        /// <param name="selNum"></param>
        public void SetDeviceCount(int selNum)
        {
            // A filter counts as active only when an id list exists and FilterSet has a non-empty
            // word; Count >= 0 is true for any list. With a filter, DevCount becomes the smaller
            // of selNum and the hit count. For example, selNum 8 with 5 hits gives 5, and selNum 3
            // with 5 hits gives 3. Without a filter, selNum is used as it is.
            if (FilterUniqueIdList != null && FilterUniqueIdList.Count >= 0 && FilterSet != null && FilterSet.FilterWord.Length > 0)
            {
                if (FilterUniqueIdList.Count > selNum)
                {
                    //編集エリアにある行
                    DevCount = selNum;
                }
                else
                {
                    //フィルタリングの行
                    DevCount = FilterUniqueIdList.Count;
                }
            }
            else
            {
                //編集エリアにある行
                DevCount = selNum;
            }
        }
        #endregion

        #region イベントメソッド

        /// <summary>
        /// PageViewModelの変更を受けて行う処理
        /// NOTE:ParentPage
        /// </summary>
        /// <remarks>
        /// PageViewModelは、表示するデバイスの応じて変わる可能性があります。
        /// その際に登録される必要のある共通内容があれば、このメソッドをオーバーライドして記述してください。
        /// 共通内容がなければ、オーバーライド不要です。
        /// </remarks>
        protected override void PageViewModelChanged()
        {
            // Links this list to the page's global events, its cell-update event, and its OK and
            // Cancel events each time a page view model is assigned.
            PageViewModel.AdminConsoleEvent += AdminConsoleEventProcess;
            PageViewModel.DeviceListSubWindowViewEvent += UpdateDeviceListData;
            PageViewModel.OKCommondEvent += OkCommandProcess;
            PageViewModel.CancelCommondEvent += CancelCommandProcess;
        }

        /// <summary>
        /// 次の行へボタンコマンドの処理
        /// </summary>
        protected virtual void NextCommandProcess()
        {
            RowNext();
        }

        /// <summary>
        /// 前の行へボタンコマンドの処理
        /// </summary>
        protected virtual void PrevCommandProcess()
        {
            RowPrev();
        }

        /// <summary>
        /// CmdBtnコマンドの処理
        /// 不具合等の場合は、上位クラスの処理を呼んでください。
        /// </summary>
        protected virtual void CmdBtnCommandProcess()
        {
            // The OK step runs before the event is raised. The event id is whatever BtnEventID
            // last supplied, or 0 if that item never arrived.
            ExecutOKCommand();
            GenerateAdminConsoleEvent(CmdBtnEventId);
        }

        /// <summary>
        /// OK処理
        /// NOTE: ParentPage
        /// </summary>
        protected virtual void OkCommandProcess()
        {
            ExecutOKCommand();
        }

        /// <summary>
        /// キャンセル処理
        /// NOTE: ParentPage
        /// </summary>
        protected virtual void CancelCommandProcess()
        {
            // Cancel takes the same ExecutOKCommand path as OK.
            ExecutOKCommand();
        }

        /// <summary>
        /// 全体通知
        /// </summary>
        /// <param name="sender">イベント発行元</param>
        /// <param name="args">イベント引数</param>
        private void AdminConsoleEventProcess(object sender, AdminConsoleEventArgs args)
        {
            switch (args.EventID)
            {
                //デバイス選択(OkCancel前)
                case (int)AdminConsoleEventIDPublicDefine.DeviceSelect:
                    // On device selection, the header text is taken from the page's FreeString.
                    TopText = PageViewModel.FreeString;
                    break;
                //画面Close通知
                case (int)AdminConsoleEventIDPublicDefine.WindowClose:
                    // Closing the window also runs the OK step.
                    ExecutOKCommand();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 公開メソッド
        /// <summary>
        /// 編集エリアに入っているデバイス名を探す
        /// </summary>
        public void ChangedSelectDeviceData()
        {
            // Int32.Parse throws on null or non-numeric text, so SelectModelListID must hold an
            // integer string before this is called, as FilteringProcess ensures with "-1".
            int devInfo = Int32.Parse(SelectModelListID);
            // Finds the rows whose Index column equals the id. The cast expects that column to
            // hold int values, and DeviceDataTable must be non-null because this runs before the
            // PageViewModel check.
            var rows = DeviceDataTable.AsEnumerable().Where(data => ((int)data[Define.DataGridColumnName.Index] == devInfo)).ToArray();
            if (PageViewModel != null)
            {
                DataRow devData = null;
                // Only the first match is sent; with no match, the SelectDevData item carries
                // null.
                if (rows.Count() > 0)
                {
                    devData = rows[0];
                }
                List<ViewItemData> getViewItemData = new List<ViewItemData>();
                ViewItemData viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.SelectDevData;
                viewItemData.Value = devData;
                getViewItemData.Add(viewItemData);
                PageViewModel.SetItemData(getViewItemData);
            }
        }

        /// <summary>
        /// データリストの更新
        /// </summary>
        /// <param name="sender">FBFView</param>
        /// <param name="e">FBFView定義</param>
        public void UpdateDeviceListData(object sender, DeviceListSubWindowViewEventArgs e)
        {
            // Nothing is updated until a device id has been recorded in SelectModelListID; the
            // same integer-string rule as ChangedSelectDeviceData applies.
            if (SelectModelListID != null)
            {
                //更新前
                int devInfo = Int32.Parse(SelectModelListID);
                var rows = DeviceDataTable.AsEnumerable().Where(data => ((int)data[Define.DataGridColumnName.Index] == devInfo)).ToArray();
                //データがあれば更新
                if (rows.Count() > 0)
                {
                    // The cell is written only when the new text differs, so an unchanged value
                    // leaves the row's styling as it was. The cast expects the cell to hold a
                    // string.
                    if ((string)rows[0][e.DevListColName] != e.DevListColValue)
                    {
                        rows[0][e.DevListColName] = e.DevListColValue;
                        // A data column may have a companion style column named with this suffix.
                        // For example, an update to column Name marks Name_CellStyleInfo as bold,
                        // but only if the table has that column.
                        string styleStr = e.DevListColName + "_CellStyleInfo";
                        if (rows[0].Table.Columns.Contains(styleStr))
                        {
                            rows[0][styleStr] = DataGridCustom.CELLSTYLE_BOLD;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 指定行リストを次の行に変更
        /// </summary>
        private void RowNext()
        {
            // The index may advance up to Rows.Count: with 3 rows, an index of 2 moves to 3, and 3
            // stays at 3.
            if (RowSelectedIndex + 1 <= DeviceDataTable.Rows.Count)
            {
                RowSelectedIndex++;
            }
        }

        /// <summary>
        /// 指定行リストを前の行に変更
        /// </summary>
        private void RowPrev()
        {
            // Stops at 0, with no wrap to the last row.
            if (RowSelectedIndex - 1 >= 0)
            {
                RowSelectedIndex--;
            }
        }

        /// <summary>
        /// 編集エリアにインデックス番号を渡す処理
        /// </summary>
        public void SetTableToEditArea()
        {
            if (PageViewModel != null)
            {
                List<ViewItemData> getViewItemData = new List<ViewItemData>();
                ViewItemData viewItem = new ViewItemData();

                viewItem = new ViewItemData();
                viewItem.ItemID = (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.DataTable;
                viewItem.Value = DeviceDataTable;
                getViewItemData.Add(viewItem);

                List<int> filterList = null;
                // The id list is sent only while a search word exists; otherwise null is sent,
                // even if FilterUniqueIdList still holds ids. FilterString must be non-null here.
                if (FilterString.Length > 0)
                {
                    filterList = FilterUniqueIdList;
                }

                viewItem = new ViewItemData();
                viewItem.ItemID = (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.FilterUniqueIdList;
                viewItem.Value = filterList;
                getViewItemData.Add(viewItem);

                // Both items go in a single call, the table first and the id list second.
                PageViewModel.SetItemData(getViewItemData);
            }
        }

        /// <summary>
        /// 項目数の更新
        /// </summary>
        public void ChangeCheckDevCnt()
        {
            if (PageViewModel != null)
            {
                List<ViewItemData> getViewItemData = new List<ViewItemData>();
                ViewItemData viewItem = new ViewItemData();

                viewItem = new ViewItemData();
                viewItem.ItemID = (int)ViewItemIDPublicDefine.ViewItemData_ListSubWindowView.DevCount;
                // Carries the current DevCount; this runs on every DevCount assignment, even when
                // the number is unchanged.
                viewItem.Value = DevCount;
                getViewItemData.Add(viewItem);

                PageViewModel.SetItemData(getViewItemData);
            }
        }
        #endregion

        #region 画面文言クラスの定義

        /// <summary>
        /// 画面文言クラス
        /// </summary>
        public class WordModel_DeviceListSubWindowView
        {
            #region プロパティ

            /// <summary>
            /// 項目数
            /// </summary>
            public string DeviceNum { get; set; }

            /// <summary>
            /// 検索条件
            /// </summary>
            public string SearchFilter { get; set; }

            /// <summary>
            /// 前検索結果へボタン
            /// </summary>
            public string BtnNext { get; set; }

            /// <summary>
            /// 後検索結果へボタン
            /// </summary>
            public string BtnPrev { get; set; }

            #endregion

            #region メソッド

            /// <summary>
            /// 初期化します。
            /// Wording通りにデータを設定します。
            /// </summary>
            public void SetWord()
            {
                // Texts are read from the shared wording table on each call, so calling SetWord
                // again reloads them; the outer SetWord does this before notifying.
                var word = SharedInstance.Wording;
                var str = new StringBuilder();
                // DeviceNum is the localized label with " : " appended after it.
                str.Append(word.GetWord((int)Define.Wording_DeviceListSubPage.DeviceNum));
                str.Append(" : ");
                DeviceNum = str.ToString();
                SearchFilter = word.GetWord((int)Define.Wording_DeviceListSubPage.SarchFilter);
                BtnNext = word.GetWord((int)Define.Wording_DeviceListSubPage.Next);
                BtnPrev = word.GetWord((int)Define.Wording_DeviceListSubPage.Src);
            }
            #endregion
        }
        #endregion
    }
}
