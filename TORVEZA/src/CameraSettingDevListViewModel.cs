/*
 * Backs a device list grid: SetItemData receives the column settings and the device table, and
 * GetItemData returns them. A device is remembered by the value in its DeviceTreeColNumber column,
 * so when a new table arrives the row holding that device is selected again, with the first row as
 * fallback. The Next and Back commands move RowSelIndex within the table's full row count, and
 * each SelectRowData assignment raises a global admin console event. DevCount holds the device
 * count, limited to the filtered list size while a filter word is set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using System.Windows;
using System.Data;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// CameraSettingDevListViewModel
    /// </summary>
    public class CameraSettingDevListViewModel : ViewModelBase
    {
        #region Constructor
        /// <summary>
        /// CameraSettingDevListViewModel
        /// </summary>
        public CameraSettingDevListViewModel()
        {
            //各コマンドにデリゲートを定義
            NextRowCommand = new DelegateCommand(NextRowCommandProcess);
            BackRowCommand = new DelegateCommand(BackRowCommandProcess);
            WordModel_CameraSettingDevListView modelLogin = new WordModel_CameraSettingDevListView();
            // The word model is filled before it is assigned, since the WordModel setter raises no
            // notification.
            modelLogin.SetWord();
            // WordModelの生成
            WordModel = modelLogin;

            // -1 means no device is remembered yet; SetItemData then selects the first row instead
            // of searching for a previous device.
            _lastSelRowId = -1;

            SetMargin();

            _firstDrawFlg = true;
            // The icon size scales with the width ratio; e.g. a ratio of 1.25 gives 30 * 1.25 =
            // 37.5.
            this.ButtonIconSize = BUTTONICONSIZE * AcWpfUtility.CalculationWidthScalingRatio();
        }
        #endregion

        #region constant
        private const int BUTTONICONSIZE = 30;
        #endregion

        #region フィールド
        private WordModel_CameraSettingDevListView _wordModel;
        private System.Data.DataTable _deviceDataTable;
        private DataGridCustomFilterSetting _filterSet;
        private List<DataGridCustomColumnData> _columnList;
        private List<int> _filterUniqueIdList;
        private int _devCount;
        private DataRowView _selectRowData;
        private int _rowSelIndex;
        #endregion

        #region WordModel
        /// <summary>
        /// WordModel
        /// </summary>
        public WordModel_CameraSettingDevListView WordModel
        {
            get { return _wordModel; }
            set { _wordModel = value; }
        }
        #endregion

        #region DeviceList
        /// <summary>
        /// DataGrid ItemSource用のデバイスリストサイズ
        /// </summary>
        public System.Data.DataTable DeviceDataTable
        {
            get
            {
                return _deviceDataTable;
            }
            set
            {
                _deviceDataTable = value;
                // While SuspendFlag is set the new table is stored without notification, so
                // bindings are not told of it.
                if (!SuspendFlag)
                {
                    RaisePropertyChanged("DeviceDataTable");
                }
            }
        }
        #endregion

        #region FilterSet
        /// <summary>
        /// フィルター設定値
        /// </summary>
        public DataGridCustomFilterSetting FilterSet
        {
            get
            {
                return _filterSet;
            }
            set
            {
                _filterSet = value;
                this.RaisePropertyChanged("FilterSet");
                // A filter change recomputes DevCount from its current value, which SetDeviceCount
                // either keeps or lowers to the filtered list size; e.g. DevCount 10 with 4
                // filtered ids becomes 4.
                SetDeviceCount(DevCount);
            }
        }
        #endregion

        #region ColumnList
        /// <summary>
        /// 列設定リスト
        /// </summary>
        public List<DataGridCustomColumnData> ColumnList
        {
            get
            {
                return _columnList;
            }
            set
            {
                _columnList = value;
                this.RaisePropertyChanged("ColumnList");
            }
        }
        #endregion

        #region FilterUniqueIdList
        /// <summary>
        /// アプリ上でのフィルター以外を行うUniqueIdリスト
        /// </summary>
        public List<int> FilterUniqueIdList
        {
            get
            {
                return _filterUniqueIdList;
            }
            set
            {
                _filterUniqueIdList = value;
                this.RaisePropertyChanged("FilterUniqueIdList");
            }
        }
        #endregion

        #region DevNum
        /// <summary>
        /// DataGrid ItemSource用のデバイスリストサイズ
        /// </summary>
        public int DevCount
        {
            get
            {
                return _devCount;
            }
            set
            {
                _devCount = value;
                this.RaisePropertyChanged("DevCount");
            }
        }
        #endregion

        #region SelectRowData
        /// <summary>
        /// SelectRowData
        /// </summary>
        public System.Data.DataRowView SelectRowData
        {
            get
            {
                return _selectRowData;
            }
            set
            {
                _selectRowData = value;
                // The event is raised on every assignment, even when the same row is set again.
                this.RaisePropertyChanged("SelectRowData");

                //グローバルイベント「ClickCameraSettingDevConfigurationDeviceEvent」発行(1054)
                GenerateAdminConsoleEvent((int)Define.AC_ADMIN_CONSOLE_EVENT_ID.CLICK_CAMERASETTINGDEV_EVENT);
            }
        }
        #endregion

        #region RowSelIndex
        /// <summary>
        /// RowSelIndex
        /// </summary>
        public int RowSelIndex
        {
            get
            {
                return _rowSelIndex;
            }
            set
            {
                _rowSelIndex = value;
                RaisePropertyChanged("RowSelIndex");
                // -1 means no selection and leaves the remembered device untouched; any other
                // index must be valid for DeviceDataTable, whose row indexer throws otherwise, and
                // the row's DeviceTreeColNumber cell must hold a boxed int.
                if (RowSelIndex != -1)
                {
                    // The device is remembered by its column value rather than its index, so it
                    // can be found again after the table is reloaded or reordered.
                    _lastSelRowId = (int)DeviceDataTable.Rows[RowSelIndex][DevSettingData.DeviceProperty.DeviceTreeColNumber.ToString()];
                }
            }
        }
        #endregion

        #region _devNum_Max
        /// <summary>
        /// _devNum_Max
        /// </summary>
        public int _devNum_Max { get; set; }
        #endregion

        #region SuspendFlag
        /// <summary>
        /// SuspendFlag
        /// </summary>
        public bool SuspendFlag { get; set; }
        #endregion

        #region _lastSelRowId
        /// <summary>
        /// _lastSelRowId
        /// </summary>
        private int _lastSelRowId { get; set; }
        #endregion

        #region _firstDrawFlg
        /// <summary>
        /// _firstDrawFlg
        /// </summary>
        private bool _firstDrawFlg { get; set; }
        #endregion

        #region ButtonIconSize
        /// <summary>
        /// ButtonIconSize
        /// </summary>
        public double ButtonIconSize { get; set; }
        #endregion
        #region Margin
        /// <summary>
        /// Margin_SelectDeviceCnt
        /// </summary>
        public Thickness Margin_SelectDeviceCnt { get; set; }

        /// <summary>
        /// Margin_btnNext
        /// </summary>
        public Thickness Margin_btnNext { get; set; }

        /// <summary>
        /// Margin_btnPrev
        /// </summary>
        public Thickness Margin_btnPrev { get; set; }
        #endregion

        #region DelegateCommand
        /// <summary>
        /// 次の行選択コマンド
        /// </summary>
        public DelegateCommand NextRowCommand { get; private set; }

        /// <summary>
        /// 前の行選択コマンド
        /// </summary>
        public DelegateCommand BackRowCommand { get; private set; }
        #endregion
        #region SetWord
        /// <summary>
        /// SetWord
        /// </summary>
        public override void SetWord()
        {
            // The word model raises no notifications itself, so the WordModel notification is what
            // refreshes the bound texts.
            WordModel.SetWord();
            //enableチェックで文言切り替え用
            RaisePropertyChanged("WordModel");
        }
        #endregion

        #region SetItemData
        /// <summary>
        /// 各画面の初期化用データをセットする。
        /// </summary>
        /// <param name="itemDataList">初期データ一覧</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            foreach (ViewItemData viewItemData in itemDataList)
            {
                switch (viewItemData.ItemID)
                {
                    // Column settings are stored as given; items with other ids are ignored.
                    case (int)Define.CAMERA_SETTING_DEV_LIST_DATA_ID.USER_SETTING_DATA_COLUMN_LIST:    //ユーザ設定列データ
                        this.ColumnList = ((List<DataGridCustomColumnData>)viewItemData.Value);
                        break;

                    case (int)Define.CAMERA_SETTING_DEV_LIST_DATA_ID.DEVICE_DATA_TABLE:        //デバイス情報リスト
                        // The table is assigned before RowSelIndex is touched, because the
                        // RowSelIndex setter reads its row from DeviceDataTable.
                        this.DeviceDataTable = ((System.Data.DataTable)viewItemData.Value);
                        // _devNum_Max holds the full row count, which bounds
                        // NextRowCommandProcess; DevCount starts equal to it.
                        _devNum_Max = DeviceDataTable.Rows.Count;
                        DevCount = _devNum_Max;

                        if (DeviceDataTable.Rows.Count > 0)
                        {
                            // Example: with no remembered device and rows whose ids are 3, 7, 9,
                            // row 0 is selected and 3 becomes the remembered id.
                            if (_lastSelRowId == -1)
                            {
                                // 選択用デバイス設定を行う
                                RowSelIndex = 0;
                                // 前回行を初期化
                                _lastSelRowId = (int)DeviceDataTable.Rows[RowSelIndex][DevSettingData.DeviceProperty.DeviceTreeColNumber.ToString()];
                            }
                            else
                            {
                                // The row holding the remembered device is searched for; if it is
                                // no longer present, the first row is selected.
                                bool found = false;
                                // Example: remembered id 7 and a new table with ids 3, 7, 9 select
                                // index 1; if 7 is gone, index 0 is selected and, through the
                                // setter, the first row's id becomes the remembered one.
                                for (int i = 0; i < DeviceDataTable.Rows.Count; i++)
                                {
                                    if ((int)DeviceDataTable.Rows[i][DevSettingData.DeviceProperty.DeviceTreeColNumber.ToString()] == _lastSelRowId)
                                    {
                                        RowSelIndex = i;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    RowSelIndex = 0;
                                }
                            }
                        }
                        else
                        {
                            // An empty table clears the selection but keeps the remembered id, so
                            // that device is selected again when a later table contains it.
                            RowSelIndex = -1;
                        }
                        _firstDrawFlg = false;
                        break;
                }
            }
        }
        #endregion

        #region GetItemData
        /// <summary>
        /// 各画面の更新データを返却する。
        /// </summary>
        /// <returns>初期データ一覧</returns>
        public override List<ViewItemData> GetItemData()
        {
            // Returns the column list and device table under the same ids that SetItemData reads.
            List<ViewItemData> ret = new List<ViewItemData>();
            ViewItemData viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)Define.CAMERA_SETTING_DEV_LIST_DATA_ID.USER_SETTING_DATA_COLUMN_LIST;
            viewItemData.Value = this.ColumnList;
            ret.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)Define.CAMERA_SETTING_DEV_LIST_DATA_ID.DEVICE_DATA_TABLE;
            viewItemData.Value = this.DeviceDataTable;
            ret.Add(viewItemData);

            return ret;
        }
        #endregion

        #region SetMargin
        /// <summary>
        /// SetMargin
        /// </summary>
        public void SetMargin()
        {
            #region SelectDevice
            // Thickness arguments are left, top, right, bottom; the MarginNpx values are inherited
            // from the base view model.
            Margin_SelectDeviceCnt = new Thickness(
                    Margin12pxW, Margin12pxH,
                    0d, Margin8pxH
                );
            #endregion
            #region btnNext
            Margin_btnNext = new Thickness(
                    0, 0,
                    Margin4pxW, 0
                );
            #endregion

            #region btnPrev
            Margin_btnPrev = new Thickness(
                    Margin4pxW, 0,
                    0, 0
                );
            #endregion
        }
        #endregion

        #region 次の行選択コマンド
        /// <summary>
        /// 次の行選択コマンド
        /// </summary>
        protected virtual void NextRowCommandProcess()
        {
            // Bounded by the full row count, not by the filtered DevCount; e.g. with 5 rows the
            // index stops at 4, and from -1 it moves to row 0 when rows exist.
            if (RowSelIndex + 1 < this._devNum_Max)
            {
                RowSelIndex++;
            }
        }
        #endregion

        #region 前の行選択コマンド
        /// <summary>
        /// 前の行選択コマンド
        /// </summary>
        protected virtual void BackRowCommandProcess()
        {
            // The index stops at 0; with no selection (-1) the command does nothing.
            if (RowSelIndex - 1 >= 0)
            {
                RowSelIndex--;
            }
        }
        #endregion

        #region SetDeviceCount
        /// <summary>
        /// SetDeviceCount
        /// </summary>
        /// <param name="selNum"></param>
        public void SetDeviceCount(int selNum)
        {
            // A filter counts as active when FilterUniqueIdList and FilterSet are set and
            // FilterWord is not empty; then DevCount is the smaller of selNum and the list size,
            // e.g. selNum 10 with 4 ids gives 4, and selNum 2 with 4 ids gives 2.
            if ((FilterUniqueIdList != null)
                && (FilterUniqueIdList.Count >= 0)
                && (FilterSet != null)
                && ((FilterSet.FilterWord.Length > 0)))
            {
                if (FilterUniqueIdList.Count > selNum)
                {
                    DevCount = selNum;
                }
                else
                {
                    DevCount = FilterUniqueIdList.Count;
                }
            }
            else
            {
                // Without an active filter, selNum is used unchanged.
                DevCount = selNum;
            }
        }
        #endregion

        #region WordModel_CameraSettingDevListView
        /// <summary>
        /// WordModel_CameraSettingDevListView
        /// </summary>
        public class WordModel_CameraSettingDevListView
        {
            //使用単語（画面表示文言はコメント行に記載）

            #region DeviceList
            /// <summary>
            /// DeviceList
            /// </summary>
            public string DeviceList { get; set; }
            #endregion

            #region Browser
            /// <summary>
            /// Browser
            /// </summary>
            public string Browser { get; set; }
            #endregion

            #region ErrCorrection
            /// <summary>
            /// ErrCorrection
            /// </summary>
            public string ErrCorrection { get; set; }
            #endregion

            #region SelectErrDev
            /// <summary>
            /// SelectErrDev
            /// </summary>
            public string SelectErrDev { get; set; }
            #endregion

            #region AllErrDev
            /// <summary>
            /// AllErrDev
            /// </summary>
            public string AllErrDev { get; set; }
            #endregion


            #region DeviceNum
            /// <summary>
            /// DeviceNum
            /// </summary>
            public string DeviceNum { get; set; }
            #endregion

            #region BtnPrev
            /// <summary>
            /// BtnPrev
            /// </summary>
            public string BtnPrev { get; set; }
            #endregion

            #region BtnNext
            /// <summary>
            /// BtnNext
            /// </summary>
            public string BtnNext { get; set; }
            #endregion
            #region SetWord
            /// <summary>
            /// SetWord
            /// </summary>
            public void SetWord()
            {
                // Texts are looked up by numeric id in the shared wording table; the trailing
                // comments give the display text.
                WordingCtrl wordMgr = SharedInstance.Wording;

                // 文言取得し、プロパティへ格納
                DeviceList = wordMgr.GetWord(13050006);             // 機器一覧
                Browser = wordMgr.GetWord(11130045);                // ブラウザ
                ErrCorrection = wordMgr.GetWord(13220002);          // エラー訂正
                SelectErrDev = wordMgr.GetWord(13220003);           // 選択した機器のステータスを一括変更
                AllErrDev = wordMgr.GetWord(13220004);              // フィルタ中の機器のステータスを一括変更

                // The device count label is the looked-up word followed by " : ".
                StringBuilder sb = new StringBuilder();
                sb.Append(wordMgr.GetWord(11130030));               // 機器の登録
                sb.Append(" : ");
                DeviceNum = sb.ToString();

                BtnPrev = wordMgr.GetWord(11140030);                // ▲
                BtnNext = wordMgr.GetWord(11140003);                // ▼
            }

            #endregion
        }
        #endregion
    }
}
