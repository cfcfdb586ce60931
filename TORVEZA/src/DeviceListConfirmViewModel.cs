/*
 * Backs a device-list confirmation screen. SetItemData receives column definitions and a DataTable
 * of devices, and GetItemData hands both back to the caller. When the columns arrive, a
 * FilterManager is built and the filter is reset. After that, each change to FilterColId or
 * FilterString rebuilds FilterSet, or clears it when the text is empty. FilteringProcess needs
 * that FilterManager, so the columns must arrive before a non-empty filter text or a column change
 * is applied. DevCount starts as the table's row count; in selection mode (IsCheckCol)
 * SetDeviceCount caps it by the filtered IDs, and the start command reads it to choose between a
 * "nothing selected" event and the OK command.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.WordingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    #region Publicクラス 機器検知一覧画面
    /// <summary>
    /// 機器検知一覧画面
    /// </summary>
    public class DeviceListConfirmViewModel : ViewModelBase
    {
        #region Const
        /// <summary>
        /// 本ページ基盤となる画面横幅
        /// </summary>
        private const int VIEWWIDTHBASE = 1280;
        /// <summary>
        /// 本ページ基盤となる画面縦幅
        /// </summary>
        private const int VIEWHEIGHTBASE = 800;
        #endregion
        #region Privateメンバ

        /// <summary>
        /// ワーディング
        /// </summary>
        private WordModel_DeviceListConfirmView _wordModel;
        /// <summary>
        /// 接続機器データテーブル
        /// </summary>
        private DataTable _deviceDataTable;
        /// <summary>
        /// フィルター入力値
        /// </summary>
        private DataGridCustomFilterSetting _filterSet;
        /// <summary>
        /// 表示行データ格納クラス
        /// </summary>
        private List<DataGridCustomColumnData> _columnList;
        /// <summary>
        /// 選択行
        /// </summary>
        private int _rowSelectedIndex;

        /// <summary>
        /// 機器登録手順設定区画上部テキスト
        /// </summary>
        private string _topText;

        /// <summary>
        /// 機器一覧件数
        /// </summary>
        private int _devCount;

        /// <summary>
        /// 選択列の有無
        /// </summary>
        private bool _isCheckCol;

        /// <summary>
        /// DataGridの表示List
        /// </summary>
        private ItemCollection _drawDataTable;
        /// <summary>
        /// 一覧の絞込用列見出し情報
        /// </summary>
        private List<ComboItemInfo> _filterColItems;
        /// <summary>
        /// 一覧の絞込用列選択ID
        /// </summary>
        private int _filterColId;
        /// <summary>
        /// 一覧の絞込用文字列
        /// </summary>
        private string _filterString;

        /// <summary>
        /// 一覧の絞込用選択肢を判断するためのUniqueIDリスト
        /// </summary>
        private List<int> _filterUniqueIdList;

        /// <summary>
        /// 「次へ」ボタン押下可能かどうか
        /// </summary>
        private bool _startEnable;

        /// <summary>
        /// CSVパス
        /// </summary>
        public static string CsvPath;

        /// <summary>
        /// フィルタ管理クラス
        /// </summary>
        private FilterManager _filterMgr;

        /// <summary>
        /// デバイス一覧でエラーが1つも無いため、「次へ」ボタンが押下が不可となっていることを伝えるツールチップ
        /// </summary>
        private string _startTooltip;
        #endregion
        #region Public プロパティ                DelegateCommand StartCommand
        /// <summary>
        /// Bound to the next button; the constructor wires it to StartCommandProcess, which decides
        /// between the OK command and the no-selection event.
        /// </summary>
        public DelegateCommand StartCommand { get; private set; }
        #endregion
        #region Public プロパティ                WordModel_DeviceListConfirmView WordModel 
        /// <summary>
        /// ワーディング
        /// </summary>
        public WordModel_DeviceListConfirmView WordModel
        {
            get
            {
                return this._wordModel;
            }
            set
            {
                // Assigning the wording object raises no PropertyChanged; SetWord raises
                // "WordModel" itself after refreshing the texts, so the view picks up new labels
                // only through that path.
                this._wordModel = value;
            }
        }
        #endregion
        #region Public プロパティ                DataTable DeviceDataTable
        /// <summary>
        /// 接続機器
        /// </summary>
        public DataTable DeviceDataTable
        {
            get
            {
                return this._deviceDataTable;
            }
            set
            {
                this._deviceDataTable = value;
                // While SuspendFlag is true the new table is stored without a "DeviceDataTable"
                // notification, so bindings are not told about it until a later assignment with
                // the flag cleared.
                if (!this.SuspendFlag)
                {
                    this.RaisePropertyChanged("DeviceDataTable");
                }
            }
        }
        #endregion
        #region Public プロパティ                DataGridCustomFilterSetting FilterSet
        /// <summary>
        /// フィルター文字列情報を設定する
        /// </summary>
        public DataGridCustomFilterSetting FilterSet
        {
            get
            {
                return this._filterSet;
            }
            set
            {
                this._filterSet = value;
                this.RaisePropertyChanged("FilterSet");
            }
        }
        #endregion

        #region Public プロパティ                List<DataGridCustomColumnData> ColumnList
        /// <summary>
        /// 表示行入力情報を設定する
        /// </summary>
        public List<DataGridCustomColumnData> ColumnList
        {
            get
            {
                return this._columnList;
            }
            set
            {
                this._columnList = value;
                this.RaisePropertyChanged("ColumnList");
            }
        }
        #endregion
        #region Public プロパティ                int RowSelectedIndex
        /// <summary>
        /// 現在セレクトされている行のインデックスを返す。
        /// </summary>
        public int RowSelectedIndex
        {
            get
            {
                return (this._rowSelectedIndex);
            }
            set
            {
                this._rowSelectedIndex = value;
                this.RaisePropertyChanged("RowSelectedIndex");
            }
        }
        #endregion

        #region Public プロパティ                TopText
        /// <summary>
        /// 機器登録手順設定区画上部テキスト
        /// </summary>
        public string TopText
        {
            get
            {
                return this._topText;
            }
            set
            {
                this._topText = value;
                this.RaisePropertyChanged("TopText");
            }
        }
        #endregion

        #region Public プロパティ devicelist
        /// <summary>
        /// 機器一覧件数
        /// </summary>
        public int DevCount
        {
            get
            {
                return this._devCount;
            }
            set
            {
                this._devCount = value;
                this.RaisePropertyChanged("DevCount");
            }
        }
        #endregion

        #region Public プロパティ                bool IsCheckCol
        /// <summary>
        /// 一括登録の時のみ選択列を表示する
        /// Visibilty = Visibleの時true
        /// Visibilty = Hidden  の時false
        /// </summary>
        public bool IsCheckCol
        {
            get
            {
                return this._isCheckCol;
            }
            set
            {
                this._isCheckCol = value;
                this.RaisePropertyChanged("IsCheckCol");
            }
        }
        #endregion
        #region Public プロパティ                 ItemCollection DrawDataTable
        /// <summary>
        /// DataGridの表示リスト
        /// </summary>
        public ItemCollection DrawDataTable
        {
            get
            {
                return this._drawDataTable;
            }

            set
            {
                this._drawDataTable = value;
                this.RaisePropertyChanged("DrawDataTable");
            }
        }
        #endregion
        #region Public プロパティ                List<ComboItemInfo> FilterColItems
        /// <summary>
        /// フィルタ項目Combo
        /// </summary>
        public List<ComboItemInfo> FilterColItems
        {
            get
            {
                return this._filterColItems;
            }
            set
            {
                this._filterColItems = value;
                this.RaisePropertyChanged("FilterColItems");
            }
        }
        #endregion
        #region Public プロパティ                int FilterColId
        /// <summary>
        /// フィルタ項目選択肢
        /// </summary>
        public int FilterColId
        {
            get
            {
                return this._filterColId;
            }
            set
            {
                this._filterColId = value;
                this.RaisePropertyChanged("FilterColId");
                // Changing the column rebuilds the filter at once. FilteringProcess reads
                // FilterString.Length, so FilterString must already be non-null when this setter
                // runs; InitFilter keeps that order.
                FilteringProcess();
            }
        }
        #endregion
        #region Public プロパティ                string FilterString
        /// <summary>
        /// フィルタするための検索文字列
        /// </summary>
        public string FilterString
        {
            get
            {
                return this._filterString;
            }
            set
            {
                this._filterString = value;
                this.RaisePropertyChanged("FilterString");
                // FilteringProcess runs before the count update, so SetDeviceCount sees the
                // FilterSet built from the new text, or null once the text has been cleared.
                FilteringProcess();
                // Only in selection mode is the count recomputed. The current DevCount is passed
                // as the upper bound, so the count can shrink to the number of matching IDs but
                // never grows here; clearing the text leaves it unchanged.
                if (this.IsCheckCol)
                {
                    SetDeviceCount(this.DevCount);
                }
            }
        }
        #endregion

        #region Public プロパティ                List<int> FilterUniqueIdList
        /// <summary>
        /// 絞り込み条件に合致したUniqueIDのリスト
        /// </summary>
        public List<int> FilterUniqueIdList
        {
            get
            {
                return this._filterUniqueIdList;
            }
            set
            {
                this._filterUniqueIdList = value;
                this.RaisePropertyChanged("FilterUniqueIdList");
            }
        }
        #endregion

        #region Public プロパティ                StartEnable
        /// <summary>
        /// 「次へ」ボタン押下可能かどうか
        /// </summary>
        public bool StartEnable
        {
            get
            {
                return this._startEnable;
            }
            set
            {
                this._startEnable = value;
                this.RaisePropertyChanged("StartEnable");
            }
        }
        #endregion

        #region Public プロパティ      SelectModelListID
        /// <summary>機種ドロップダウンリストアイテム選択ID(機種一括設定で使用)</summary>
        public int SelectModelListID { get; set; }
        #endregion
        #region Public プロパティ      SuspendFlag
        /// <summary>画面データソース更新抑止フラグ</summary>
        public bool SuspendFlag { get; set; }
        #endregion
        #region Public プロパティ                int StartTooltipID
        /// <summary>
        /// デバイス一覧でエラーが1つも無いため、「次へ」ボタンが押下が不可となっていることを伝えるツールチップのワーディングID
        /// </summary>
        public int StartTooltipID { get; set; }
        #endregion
        #region Public プロパティ                string StartTooltip
        /// <summary>
        /// デバイス一覧でエラーが1つも無いため、「次へ」ボタンが押下が不可となっていることを伝えるツールチップ
        /// </summary>
        public string StartTooltip
        {
            get
            {
                return _startTooltip;
            }
            set
            {
                _startTooltip = value;
                this.RaisePropertyChanged("StartTooltip");
            }
        }
        #endregion
        #region Public プロパティ                ページ内レイアウトに対するマージン設定値
        /// <summary>
        /// ページ内レイアウトに対するマージン設定値
        /// </summary>        
        public System.Windows.Thickness Margin_pnlBaseLayer { get; set; }
        /// <summary>
        /// These Thickness values are filled in by SetMargin, which the constructor calls; none of
        /// them raises PropertyChanged, so a later change is not pushed to the view.
        /// </summary>
        public System.Windows.Thickness Margin_lblTopText { get; set; }
        public System.Windows.Thickness Margin_fltrDetectFilter { get; set; }
        public System.Windows.Thickness Margin_cdDeviceList { get; set; }
        public System.Windows.Thickness Margin_dgDeviceList { get; set; }
        public System.Windows.Thickness Margin_pnlSelectCount { get; set; }
        public System.Windows.Thickness Margin_btnStart { get; set; }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// 標準コンストラクタ
        /// </summary>
        public DeviceListConfirmViewModel()
        {
            //ボタンポリシー設定
            this.StartCommand = new DelegateCommand(this.StartCommandProcess);
            //ワーディング
            WordModel_DeviceListConfirmView wordModel = new WordModel_DeviceListConfirmView();
            // The texts are loaded before the object is assigned, since the WordModel setter sends
            // no change notification.
            wordModel.SetWord();
            this.WordModel = wordModel;

            this.SetMargin();
            //ページ基本となる縦幅と横幅
            this.SetViewWidth(DeviceListConfirmViewModel.VIEWWIDTHBASE);
            // Sets the page's base size to 1280 wide by 800 high.
            this.SetViewHeight(DeviceListConfirmViewModel.VIEWHEIGHTBASE);

            // The next button starts disabled; only SetItemData turns it on, and only when a
            // device table with at least one row arrives.
            this.StartEnable = false;
        }
        #endregion
        #region Public メソッド                            SetWord
        /// <summary>
        /// 画面内ワーディング設定
        /// </summary>
        public override void SetWord()
        {
            // Re-reads every label from SharedInstance.Wording. The explicit "WordModel"
            // notification is needed because the word model's properties are plain auto-properties
            // that raise nothing.
            WordModel.SetWord();

            this.RaisePropertyChanged("WordModel");
        }
        #endregion
        #region Public メソッド                SetItemData
        /// <summary>
        /// 画面が保持する情報と引数で指定された情報内容を反映する
        /// </summary>
        /// <param name="itemDataList"></param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {

            // Items are applied in list order and unknown IDs are ignored. The column item should
            // come before any filter input, because its case creates the FilterManager that
            // FilteringProcess uses.
            foreach (ViewItemData item in itemDataList)
            {
                switch (item.ItemID)
                {
                    // Setting the columns also resets the filter: InitFilter builds a new
                    // FilterManager, empties FilterString and selects column ID -1, leaving
                    // FilterSet null.
                    case Def.idDataTableColumn:
                        this.ColumnList = (List<DataGridCustomColumnData>)item.Value;
                        this.InitFilter();
                        break;
                    case Def.idConfirmDeviceTable:
                        // DevCount is reset to the full row count. StartEnable is only ever
                        // switched on here, so an empty table leaves it at its previous value.
                        // Example: a table of 7 rows gives DevCount 7 and StartEnable true; 0 rows
                        // gives DevCount 0 and no change to StartEnable.
                        this.DeviceDataTable = (DataTable)item.Value;
                        this.DevCount = this.DeviceDataTable.Rows.Count;
                        if (this.DeviceDataTable.Rows.Count > 0)
                        {
                            this.StartEnable = true;
                        }
                        break;
                    case Def.idDeviceListTextID:
                        this.TopText = (string)item.Value;
                        break;
                    // The tooltip text is looked up once, when the item arrives; StartTooltipID
                    // keeps the wording ID itself.
                    case Def.idStartButtonTooltip:
                        this.StartTooltipID = (int)item.Value;
                        this.StartTooltip = SharedInstance.Wording.GetWord(StartTooltipID);
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
        #region Public メソッド                      GetItemData
        /// <summary>
        /// 項目情報 取得
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // Returns only the column list and the device table, in that order, each under the
            // same ID that SetItemData reads. A new ViewItemData is made for the second entry so
            // that the two list entries do not share one object.
            List<ViewItemData> itemList = new List<ViewItemData>();
            ViewItemData item = new ViewItemData();

            item.ItemID = Def.idDataTableColumn;                  // テーブル列情報
            item.Value = this.ColumnList;
            itemList.Add(item);
            item = new ViewItemData();
            item.ItemID = Def.idConfirmDeviceTable;                  // テーブル情報
            item.Value = this.DeviceDataTable;
            itemList.Add(item);
            return itemList;
        }
        #endregion

        #region Private メソッド                StartCommandProcess
        /// <summary>
        /// 次へボタンクリック時のメソッド
        /// </summary>
        private void StartCommandProcess()
        {
            // In selection mode a count of zero or less raises the idEventProcessListDoNotSelect
            // event instead of proceeding; outside selection mode the OK command runs whatever the
            // count. Example: IsCheckCol true with DevCount 0 raises the event; IsCheckCol false
            // with DevCount 0 runs the OK command.
            if (this.IsCheckCol && this.DevCount <= 0)
            {
                //一括登録で何も選択せずに次へを押した時のイベントを通知する
                AdminConsoleEventArgs adminEventArgs = new AdminConsoleEventArgs();
                adminEventArgs.EventID = Def.idEventProcessListDoNotSelect;
                GenerateAdminConsoleEvent(adminEventArgs);
            }
            else
            {
                this.ExecutOKCommand();
            }
        }
        #endregion
        #region Public メソッド                 SetDeviceCount
        /// <summary>
        /// フィルタに合致した件数を設定する
        /// </summary>
        public void SetDeviceCount(int selNum)
        {
            // Caps the count by the filtered ID list only while a filter is active, meaning
            // FilterUniqueIdList and FilterSet are both present and the filter word is non-empty;
            // in every other case DevCount becomes selNum unchanged.
            if (this.FilterUniqueIdList != null && this.FilterUniqueIdList.Count >= 0 && this.FilterSet != null)
            {
                if (this.FilterSet.FilterWord.Length > 0)
                {
                    // Takes the smaller of selNum and the number of matching IDs. Example: selNum
                    // 12 with 5 matching IDs gives 5; selNum 3 with 5 matching gives 3; when both
                    // are equal the list count is taken, which is the same number.
                    if (FilterUniqueIdList.Count > selNum)
                    {
                        this.DevCount = selNum;
                    }
                    else
                    {
                        this.DevCount = FilterUniqueIdList.Count;
                    }
                }
                else
                {
                    this.DevCount = selNum;
                }
            }
            else
            {
                this.DevCount = selNum;
            }
        }
        #endregion
        #region Public メソッド                 SetMargin
        /// <summary>
        /// 画面マージン設定
        /// </summary>
        public void SetMargin()
        {
            // Each Thickness is left, top, right, bottom. The W-suffixed values go on the
            // horizontal sides and the H-suffixed values on the vertical sides throughout.
            Margin_pnlBaseLayer = new System.Windows.Thickness(
                Margin4pxW, Margin4pxH,
                Margin4pxW, Margin6pxH);
            Margin_lblTopText = new System.Windows.Thickness(
                Margin8pxW, MarginNoSpaceH,
                Margin8pxW, Margin12pxH);
            Margin_fltrDetectFilter = new System.Windows.Thickness(
                Margin8pxW, Margin4pxH,
                Margin8pxW, Margin12pxH);
            Margin_cdDeviceList = new System.Windows.Thickness(
                Margin8pxW, MarginNoSpaceH,
                Margin8pxW, Margin12pxH);
            // The grid itself gets no side margin, only the Margin4pxH value above and below.
            Margin_dgDeviceList = new System.Windows.Thickness(MarginNoSpaceW, Margin4pxH, MarginNoSpaceW, Margin4pxH);
            Margin_pnlSelectCount = new System.Windows.Thickness(
                Margin16pxW, MarginNoSpaceH,
                Margin16pxW, MarginNoSpaceH);
            Margin_btnStart = new System.Windows.Thickness(
                Margin8pxW, MarginNoSpaceH,
                Margin8pxW, MarginNoSpaceH);
        }

        #endregion
        #region Private メソッド                 InitFilter
        /// <summary>
        /// FilterComboの初期データ作成処理
        /// </summary>
        private void InitFilter()
        {
            // A fresh FilterManager is built from the current ColumnList, and its combo items
            // replace FilterColItems. FilterString is cleared before FilterColId is set, because
            // the FilterColId setter calls FilteringProcess, which reads FilterString.Length and
            // would throw while FilterString is still null. Because the text is empty, both
            // assignments end with FilterSet null.
            _filterMgr = new FilterManager(this.ColumnList);
            // 絞込み用コンボボックスアイテムのリストを作る
            this.FilterColItems = this._filterMgr.MakeFilterItemList();
            // 文字列は空にしておく。
            this.FilterString = string.Empty;
            // フィルタ項目Idは全項目として-1を指定する。
            this.FilterColId = -1;
        }
        #endregion
        #region Private メソッド                 FilteringProcess
        /// <summary>
        /// 絞込み処理
        /// </summary>
        private void FilteringProcess()
        {
            // An empty filter text clears FilterSet instead of building one. Any non-empty text,
            // including spaces, is passed with the selected column ID to MakeFilterSetting. A null
            // FilterString fails at the Length check, which is why InitFilter sets it to empty
            // first.
            if (this.FilterString.Length <= 0)
            {
                // フィルタ文字列が入力されていない場合は、フィルタリング処理を行わない
                this.FilterSet = null;
                return;
            }
            // フィルタの設定を作成。
            this.FilterSet =
                this._filterMgr.MakeFilterSetting(this.FilterColId, this.FilterString);
        }
        #endregion

        #region Friendクラス 機器検知一覧画面 画面ワーディング保持用   WordModel_DeviceListConfirmView

        /// <summary>
        /// Holds this screen's label texts. Its properties do not notify, so the view sees new
        /// values only when the view model raises "WordModel".
        /// </summary>
        public class WordModel_DeviceListConfirmView
        {
            /// <summary>
            /// 一覧フィルター
            /// </summary>
            public string SearchFilter { get; set; }
            /// <summary>
            /// 機器数
            /// </summary>
            public string DeviceNum { get; set; }
            /// <summary>
            /// 次へボタン
            /// </summary>
            public string BtnStart { get; set; }

            /// <summary>
            /// Looks up each label from SharedInstance.Wording by a fixed ID, so calling it again
            /// refreshes all three texts from the current wording.
            /// </summary>
            public void SetWord()
            {
                //一覧フィルター : 
                this.SearchFilter = SharedInstance.Wording.GetWord(11140009);
                // 機器数
                System.Text.StringBuilder stb = new System.Text.StringBuilder();
                // The device-count label is the looked-up word followed by the literal " : "
                // separator.
                stb.Append(SharedInstance.Wording.GetWord(11130030));
                stb.Append(" : ");
                this.DeviceNum = stb.ToString();

                // 「次へ」ボタン
                this.BtnStart = SharedInstance.Wording.GetWord(Def.wordingIDMarge11140005);
            }
        }
        #endregion
    }
    #endregion
}
