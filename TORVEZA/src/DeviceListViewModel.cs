/*
 * Keeps the device list grid's data, filter, selection and count text, and reports user actions as
 * console events. The DataTable and column list arrive through SetItemData; the total taken there,
 * or the filtered ID list, sets the selected/total text built by SetDeviceCount, which is rebuilt
 * on every CheckNum or FilterSet assignment, each also raising the checked-count event. Selection
 * is tracked by device ID: InputSelectIdAutoScroll turns an ID into a row index of the current
 * view, GetSelectModelListID reads it back from the current row, and IsErrDeviceRow maps its State
 * column to an error kind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// デバイスリスト画面のViewModelクラス
    /// </summary>
    public class DeviceListViewModel : ViewModelBase
    {
        /// <summary>
        /// デバイスタイプ
        /// </summary>
        public enum DeviceType : int
        {
            /// <summary>
            /// 通常デバイス
            /// </summary>
            NormalDevice = 0,
            /// <summary>
            /// エラーデバイス（5デバイスの契約外である場合）
            /// </summary>
            ErrDevice = 1,
            /// <summary>
            /// データ強制修正対象デバイス
            /// </summary>
            LimitErrDevice = 2
        }

        /// <summary>
        /// CSVファイルパス
        /// </summary>
        public static string CsvPath;

        #region プロパティ
        /// <summary>
        /// デバイスリスト画面のワディング情報
        /// </summary>
        private WordModel_DeviceListView _wordModel;
        /// <summary>
        /// カメラ登録/ブラウザ操作/画像確認コマンドボタンのIsEnabled値
        /// </summary>
        private bool _isCamSettingRestEnable;

        #region プロパティ
        /// <summary>
        /// デバイスリストテーブル情報
        /// </summary>
        private DataTable _deviceDataTable;

        /// <summary>
        /// フィルター設定
        /// </summary>
        private DataGridCustomFilterSetting _filterSet;
        /// <summary>
        /// 表示列名用リスト
        /// デバイスリストにてフィルターリストに表示させる項目をカスタマイズするのに使う。
        /// </summary>
        private List<DataGridCustomColumnData> _columnList;
        /// <summary>
        /// 表示デバイスリスト用ユニークIDリスト
        /// </summary>
        private List<int> _filteringUniqueIdList;
        /// <summary>
        /// 選択行番号
        /// 初期値 or デバイスリストでフィルタリングを行いデータ行数の変化が起きた際に参照・リセットされる
        /// フィルタリング行適用後の行番号が格納される
        /// </summary>
        private int _rowSelectedIndex;

        /// <summary>
        /// Backing fields: _devCount holds the text built by SetDeviceCount, _checkNum the number
        /// of checked rows, and _currentItem whatever the grid reports as its current item, which
        /// GetSelectModelListID reads as a DataRowView.
        /// </summary>
        private string _devCount;
        private int _checkNum;
        private ItemCollection _drawDataTable;
        private string _scrollColumnName;
        private object _currentItem;
        #endregion

        #region コマンド定義
        /// <summary>
        /// カメラビューワを開く
        /// </summary>
        public DelegateCommand OpenBrowser { get; private set; }
        /// <summary>
        /// 画像確認
        /// </summary>
        public DelegateCommand OpenThumbnail { get; private set; }

        /// <summary>
        /// エラーデバイス選択修正（データ取り込み時にカメラバージョン・IPv6アドレス取得処理アすることにより今後未使用と思われる）
        /// </summary>
        public DelegateCommand ErrModifySelect { get; private set; }
        /// <summary>
        /// エラーデバイス一括修正（データ取り込み時にカメラバージョン・IPv6アドレス取得処理アすることにより今後未使用と思われる）
        /// </summary>
        public DelegateCommand ErrModifyAll { get; private set; }
        #endregion

        /// <summary>
        /// デバイスリスト画面のワディング情報
        /// </summary>
        public WordModel_DeviceListView WordModel
        {
            get { return this._wordModel; }
            set { this._wordModel = value; }
        }

        /// <summary>
        /// カメラ登録/ブラウザ操作/画像確認コマンドボタンのIsEnabled値
        /// </summary>
        public bool IsCamSettingRestEnable
        {
            get { return _isCamSettingRestEnable; }
            set { _isCamSettingRestEnable = value; RaisePropertyChanged("IsCamSettingRestEnable"); }
        }

        /// <summary>
        /// デバイスリストテーブル情報
        /// </summary>
        public DataTable DeviceDataTable
        {
            get { return _deviceDataTable; }
            set
            {
                // With SuspendFlag set the table is stored but no notification is raised, so bound
                // controls keep showing the old table until DeviceDataTable is notified again.
                _deviceDataTable = value;
                if (!SuspendFlag)
                {
                    RaisePropertyChanged("DeviceDataTable");
                }
            }
        }

        /// <summary>
        /// フィルター設定
        /// </summary>
        public DataGridCustomFilterSetting FilterSet
        {
            get { return _filterSet; }
            set
            {
                // Setting a filter rebuilds the count text with the current CheckNum and raises
                // the checked-count event, because SetDeviceCount switches to the filtered ID list
                // as its total once FilterSet carries a non-empty FilterWord.
                _filterSet = value;
                RaisePropertyChanged("FilterSet");
                SetDeviceCount(CheckNum);
                ChangeCheckDevCnt();
            }
        }

        /// <summary>
        /// 表示列名用リスト
        /// </summary>
        public List<DataGridCustomColumnData> ColumnList
        {
            get { return _columnList; }
            set { _columnList = value; RaisePropertyChanged("ColumnList"); }
        }

        /// <summary>
        /// 表示デバイスリスト用ユニークIDリスト
        /// </summary>
        public List<int> FilteringUniqueIdList
        {
            get { return _filteringUniqueIdList; }
            // SetDeviceCount uses its Count as the total while a filter word is set; assigning the
            // list does not rebuild DevCount by itself.
            set { _filteringUniqueIdList = value; RaisePropertyChanged("FilteringUniqueIdList"); }
        }

        /// <summary>
        /// 選択行番号
        /// </summary>
        public int RowSelectedIndex
        {
            get { return _rowSelectedIndex; }
            // InputSelectIdAutoScroll writes an index into the view's current row order here, not
            // an index into the unfiltered table.
            set { _rowSelectedIndex = value; RaisePropertyChanged("RowSelectedIndex"); }
        }

        /// <summary>
        /// デバイス数表示
        /// </summary>
        public string DevCount
        {
            get { return _devCount; }
            set { _devCount = value; RaisePropertyChanged("DevCount"); }
        }

        /// <summary>
        /// チェックデバイス数
        /// </summary>
        public int CheckNum
        {
            get { return _checkNum; }
            set
            {
                // Each assignment, even with an unchanged number, rebuilds DevCount and raises the
                // checked-count event, so the counter text and its listener stay in step with the
                // check boxes.
                _checkNum = value;
                RaisePropertyChanged("CheckNum");
                SetDeviceCount(CheckNum);
                ChangeCheckDevCnt();
            }
        }

        /// <summary>
        /// 描画データ
        /// </summary>
        public ItemCollection DrawDataTable
        {
            get { return _drawDataTable; }
            set { _drawDataTable = value; RaisePropertyChanged("DrawDataTable"); }
        }

        /// <summary>
        /// スクロール対象列名
        /// </summary>
        public string ScrollColumnName
        {
            get { return _scrollColumnName; }
            set { _scrollColumnName = value; RaisePropertyChanged("ScrollColumnName"); }
        }

        /// <summary>
        /// 現在選択行
        /// </summary>
        public object CurrentItem
        {
            get { return _currentItem; }
            set { _currentItem = value; RaisePropertyChanged("CurrentItem"); }
        }

        /// <summary>
        /// 抽出総デバイス数
        /// </summary>
        private int _devNum_Max { get; set; }

        /// <summary>
        /// 選択デバイス数
        /// </summary>
        private int _devNum_Sel { get; set; }

        /// <summary>
        /// 選択デバイスID
        /// </summary>
        public int SelectModelListID { get; set; }

        /// <summary>
        /// 変更通知抑止フラグ
        /// </summary>
        public bool SuspendFlag { get; set; }

        /// <summary>
        /// 画像確認からの選択中フラグ
        /// </summary>
        public bool ThumbnailSelectFlg { get; set; }

        /// <summary>
        /// 選択デバイス数表示マージン
        /// </summary>
        public Thickness Margin_SelectDeviceCnt { get; set; }
        #endregion
        /// <summary>
        /// デバイスリスト画面データViewModelクラス
        /// </summary>
        public DeviceListViewModel()
        {
            // The wording is filled before it is assigned, so the first read of WordModel already
            // has its texts; SetDeviceCount(0) then shows 0/0 because no table and no filter exist
            // yet.
            WordModel_DeviceListView wording = new WordModel_DeviceListView();
            wording.SetWord();
            this.WordModel = wording;
            this.OpenBrowser = new DelegateCommand(OpenBrowserProcess);
            this.OpenThumbnail = new DelegateCommand(OpenThumbnailProcess);
            this.ErrModifySelect = new DelegateCommand(ErrModifySelectProcess);
            this.ErrModifyAll = new DelegateCommand(ErrModifyAllProcess);
            SetDeviceCount(0);
            IsCamSettingRestEnable = true;
            SetMargin();
            return;
        }

        #region 各コマンド
        /// <summary>
        /// カメラビューワー起動
        /// </summary>
        private void OpenBrowserProcess()
        {
            GenerateAdminConsoleEvent(EventCode.OpenBrowser);
            return;
        }

        /// <summary>
        /// 画像確認
        /// </summary>
        private void OpenThumbnailProcess()
        {
            AdminConsoleEventArgs e = new AdminConsoleEventArgs();
            e.EventID = EventCode.OpenThumbnail;                // 画像確認
            // Unlike the other commands it carries a payload: Result_Int is the stored
            // SelectModelListID, not the ID read from the current row by GetSelectModelListID.
            e.Result_Int = SelectModelListID;
            GenerateAdminConsoleEvent(e);
            return;
        }

        /// <summary>
        /// エラーデバイス選択修正
        /// データ取り込み時にカメラバージョン・IPv6アドレス取得処理を行うことにより処理内容は消失
        /// </summary>
        private void ErrModifySelectProcess()
        {
            GenerateAdminConsoleEvent(EventCode.ErrModifySelect);      // エラーデバイス選択修正
            return;
        }

        /// <summary>
        /// エラーデバイス一括修正
        /// データ取り込み時にカメラバージョン・IPv6アドレス取得処理を行うことにより処理内容は消失
        /// </summary>
        private void ErrModifyAllProcess()
        {
            GenerateAdminConsoleEvent(EventCode.ErrModifyAll);      // エラーデバイス一括修正
            return;
        }
        #endregion

        /// <summary>
        /// 画面データのデバイスを選択する処理
        /// </summary>
        /// <param name="targetId"></param>
        public void InputSelectIdAutoScroll(int targetId)
        {

            DataTable dataTable = null;
            if (DeviceDataTable != null)
            {
                // ToTable copies the rows of DefaultView in its current sort and filter order, so
                // the loop index equals the row's position on screen; the device ID is read from
                // column 0 and unboxed as int.
                dataTable = DeviceDataTable.DefaultView.ToTable();
                for(int rowindex = 0; rowindex < dataTable.Rows.Count;rowindex++)
                {
                    // The first matching row wins; if none matches, or there is no table,
                    // RowSelectedIndex is left unchanged.
                    if ((int)dataTable.Rows[rowindex].ItemArray[0] == targetId)
                    {
                        // ThumbnailSelectFlg is true only while RowSelectedIndex is being
                        // assigned, so code reacting to that change during the assignment can tell
                        // the selection came from the thumbnail path.
                        ThumbnailSelectFlg = true;
                        RowSelectedIndex = rowindex;
                        ThumbnailSelectFlg = false;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// データを更新する
        /// </summary>
        public void DataTableUpdateFromView()
        {
            // Requires DrawDataTable to be set; the update event is raised only when the drawn
            // collection holds at least one item.
            if (DrawDataTable.Count > 0)
            {
                GenerateAdminConsoleEvent(EventCode.DataTableUpdateFromView);
            }
        }

        /// <summary>
        /// 選択したデバイスのIdを返す
        /// </summary>
        /// <returns></returns>
        public void OutputSelectIdAutoScroll()
        {
            // It returns nothing; it only raises the OutputSelectIdAutoScroll event.
            GenerateAdminConsoleEvent(EventCode.OutputSelectIdAutoScroll);
        }
        
        /// <summary>
        /// 選択デバイスのエラー種別を返す
        /// </summary>
        /// <returns></returns>
        public int IsErrDeviceRow()
        {
            // 画面デバイスリスト状態
            
            // メインPCで登録しているデバイスから選択しているデバイスIDを取得
            int targetRowId = this.SelectModelListID;
            // 対象1件を抽出
            var targetDevice = from data in DeviceDataTable.AsEnumerable()
                               where (int)data[Define.DataGridColumnName.Index] == targetRowId
                               select (int)data[Define.DataGridColumnName.State];
            // グリッド存在確認
            int[] result = targetDevice.ToArray();
            // The query scans the whole DeviceDataTable, not its DefaultView, so a device hidden
            // by the filter is still found; DeviceDataTable must not be null, and only the State
            // value of the first match is used.
            if (result.Count() > 0)
            {
                // AITrend機能かどうかで処理を判断
                if (IsCamSettingRestEnable)
                {
                    // 通常機能の場合
                    // エラーデバイスの場合のみ
                    // デバイス許容数オーバーエラー
                    if (result[0] == (int)DeviceType.LimitErrDevice)
                    {
                        // Only state 2 (LimitErrDevice) is reported: a row with State 2 returns 1
                        // (ErrDevice) while IsCamSettingRestEnable is true, and 2 when it is
                        // false.
                        return (int)DeviceType.ErrDevice;
                    }
                }
                else
                {
                    // AITrend機能の場合
                    // デバイス許容数オーバーエラー
                    if (result[0] == (int)DeviceType.LimitErrDevice)
                    {
                        return (int)DeviceType.LimitErrDevice;
                    }
                }
            }
            // Reached for no matching row and for states 0 and 1, so a row stored as ErrDevice (1)
            // also yields NormalDevice (0).
            return (int)DeviceType.NormalDevice;
        }

        /// <summary>
        /// ワードを設定する
        /// </summary>
        public override void SetWord()
        {
            // The word class's properties do not notify, so raising WordModel after SetWord makes
            // bindings re-read every text.
            WordModel.SetWord();

            RaisePropertyChanged("WordModel");
        }
        
        /// <summary>
        /// View⇔ViewModel間のデータのやり取りを行う
        /// </summary>
        /// <param name="itemDataList">View⇔ViewModel間のデータリスト</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Items are handled in list order and unknown IDs are ignored; values are cast
            // directly, so a wrong type throws InvalidCastException.
            foreach (var item in itemDataList)
            {
                //ビューから渡されるitemIDを格納している
                switch (item.ItemID)
                {
                    // 表示列名リスト
                    case ViewItemID.DeviceList_ColumnList:
                        ColumnList = (List<DataGridCustomColumnData>)item.Value;
                        break;
                    // デバイスリストテーブル
                    case ViewItemID.DeviceList_Index:
                        DeviceDataTable = (DataTable)item.Value;
                        // The total is taken from DefaultView.Count, the rows the view shows at
                        // this moment, and must be stored before SetDeviceCount reads it; with the
                        // selection reset to 0 and no filter word, 12 visible rows show 0/12.
                        _devNum_Max = this.DeviceDataTable.DefaultView.Count;
                        SetDeviceCount(0);
                        break;
                    default:
                        //同期処理のため何もしない
                        break;
                }
            }
        }
        
        /// <summary>
        /// ViewModelのデータを提供する
        /// </summary>
        /// <returns></returns>
        public override List<ViewItemData> GetItemData()
        {
            List<ViewItemData> itemList = new List<ViewItemData>();
            ViewItemData item = new ViewItemData();
            
            item.ItemID = ViewItemID.DeviceList_ColumnList;
            item.Value = ColumnList;
            itemList.Add(item);
            
            item.ItemID = ViewItemID.DeviceList_Index;
            item.Value = DeviceDataTable;
            itemList.Add(item);

            return(itemList);
        }

        /// <summary>
        /// デバイス数表示設定処理（フィルタリングによる変動）
        /// </summary>
        /// <param name="selNum"></param>
        public void SetDeviceCount(int selNum)
        {
            // The total is the filtered ID count when an ID list exists and FilterSet has a
            // non-empty FilterWord, otherwise the total stored by SetItemData; selNum is capped at
            // that total, so with 8 filtered IDs selNum 3 gives 3/8 and selNum 10 gives 8/8, and
            // with no filter and a total of 12, selNum 0 gives 0/12.
            if(this.FilteringUniqueIdList != null && 0 <= this.FilteringUniqueIdList.Count &&
                FilterSet != null && 0 < FilterSet.FilterWord.Length)
            {
                if(this.FilteringUniqueIdList.Count > selNum)
                {
                    this.DevCount = selNum.ToString() + "/" + this.FilteringUniqueIdList.Count.ToString();
                }
                else
                {
                    this.DevCount = this.FilteringUniqueIdList.Count.ToString() + "/" + this.FilteringUniqueIdList.Count.ToString();
                }
            }
            else
            {
                if (this._devNum_Max > selNum)
                {
                    this.DevCount = selNum.ToString() + "/" + this._devNum_Max.ToString();
                }
                else
                {
                    this.DevCount = this._devNum_Max.ToString() + "/" + this._devNum_Max.ToString();
                }
            }
        }

        /// <summary>
        /// 抽出総デバイス数取得するメソッド
        /// </summary>
        /// <returns></returns>
        public int GetDevNumMax()
        {
            // Returns the count stored at the last DeviceList_Index item; later changes to the
            // view's filter do not update it.
            return this._devNum_Max;
        }

        /// <summary>
        /// 選択したチェックボックスの数を通知する
        /// </summary>
        public void ChangeCheckDevCnt()
        {
            AdminConsoleEventArgs e = new AdminConsoleEventArgs();
            e.EventID = EventCode.ChangeCheckDevCntorll;            // チェックデバイス数更新
            // Result_Int carries CheckNum, so listeners get the number of checked rows rather than
            // the count text.
            e.Result_Int = CheckNum;
            GenerateAdminConsoleEvent(e);
            return;
        }

        /// <summary>
        /// サイズ設定
        /// </summary>
        public void SetMargin()
        {
            // Thickness takes left, top, right, bottom; the values come from the base class and
            // the property raises no notification, so the constructor sets it before any binding
            // reads it.
            Margin_SelectDeviceCnt = new Thickness(Margin12pxW, Margin4pxH, 0, Margin4pxH);               // 「CustomFilterController.SelectDeviceCnt」
        }

        /// <summary>
        /// 現在選択行のデバイスIDを取得する
        /// 取得できない場合は保持している選択デバイスIDを返す
        /// </summary>
        /// <returns></returns>
        public int GetSelectModelListID()
        {
            // Starts from the stored SelectModelListID and replaces it with the Index column of
            // the current row when CurrentItem is a DataRowView; the stored ID itself is not
            // updated.
            int selectId = SelectModelListID;
            DataRowView rowView = CurrentItem as DataRowView;
            if (rowView != null)
            {
                try
                {
                    // Unboxing throws when the cell is not an int, such as DBNull, and reading a
                    // missing column throws too; the error is logged and the stored ID is returned
                    // instead.
                    selectId = (int)rowView[Define.DataGridColumnName.Index];
                }
                catch (Exception ex)
                {
                    SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.Error, "", "", "オプション", MethodBase.GetCurrentMethod().Name, "rowView", rowView.ToString(), ex.Message);
                }
            }
            return selectId;
        }

        /// <summary>
        /// デバイスリスト画面のワード格納クラス
        /// </summary>
        public class WordModel_DeviceListView
        {
            /// <summary>
            /// デバイス一覧（ビジネス対応クリア）
            /// </summary>
            public string DeviceList { get; set; }
            /// <summary>
            /// カメラビューワ（ビジネス対応クリア）
            /// </summary>
            public string Browser { get; set; }
            /// <summary>
            /// 画像確認（ビジネス対応クリア）
            /// </summary>
            public string Thumbnail { get; set; }
            /// <summary>
            /// エラーデバイス修正 ヘッダ
            /// データ取り込み時にカメラバージョン・IPv6アドレス取得処理を行うことにより処理内容は消失
            /// </summary>
            public string ErrCorrection { get; set; }
            /// <summary>
            /// エラー対象デバイスから選択して変更する
            /// </summary>
            public string SelectErrDev { get; set; }
            /// <summary>
            /// エラー対象デバイスを全て変更する
            /// </summary>
            public string AllErrDev { get; set; }
            /// <summary>
            /// エラー対象デバイスから選択して変更する/エラー対象デバイスを全て変更する
            /// </summary>
            public string SelectOrRegist { get; set; }

            /// <summary>
            /// ワードを設定する
            /// </summary>
            public void SetWord()
            {
                // Every text is looked up by a fixed numeric word ID in the shared wording table,
                // overwriting whatever the properties held before.
                DeviceList = SharedInstance.Wording.GetWord(13050006);     // デバイス一覧
                Browser = SharedInstance.Wording.GetWord(11130045);      // カメラビューワ
                Thumbnail = SharedInstance.Wording.GetWord(11130064);   // 画像確認
                ErrCorrection = SharedInstance.Wording.GetWord(13220002);         // エラーデバイス修正(データ取り込み時にカメラバージョン・IPv6アドレス取得処理アすることにより今後未使用と思われる)
                SelectErrDev = SharedInstance.Wording.GetWord(13220003);        // エラーデバイス選択修正(データ取り込み時にカメラバージョン・IPv6アドレス取得処理アすることにより今後未使用と思われる)
                AllErrDev = SharedInstance.Wording.GetWord(13220004);              // エラーデバイス一括修正(データ取り込み時にカメラバージョン・IPv6アドレス取得処理アすることにより今後未使用と思われる)
                SelectOrRegist = SharedInstance.Wording.GetWord(13050005);       // エラーデバイス修正
            }
        }
    }
}
