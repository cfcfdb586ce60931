/*
 * Drives a WPF progress window that lists target devices in a DataGrid and updates each device's
 * row as progress notifications arrive. SetItemData loads the columns, the DataTable and the
 * row-ID list, stamps the start time and can start a one-second timer that advances progress bars
 * between each row's start and expected finish times. The three Notified* methods and the timer
 * callback all edit the shared DeviceDataTable, and a one-slot SemaphoreSlim makes them take
 * turns. Completion state drives the "done / total" counter. ProcessFinish and the cancel command
 * choose the final message, the button states and whether the flyout is shown.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Data;
using System.Timers;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Threading.Tasks;
using System.Linq;
using System.Windows.Threading;
using static Lorvolin.Bus.AdminConsole.TORVEZA.Define;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// View model for the device progress list window; the base class supplies the OK/Cancel
    /// command plumbing, view sizing and CloseWindow.
    /// </summary>
    public class ProgressDevListWindowViewModel : ViewModelBase_Window
    {

        #region Property

        #region Base size of the screen

        /// <summary>
        /// Base sizes in unscaled pixels; the constructor multiplies the flyout, button, icon and
        /// arrow sizes by the width scaling ratio.
        /// </summary>
        private const int VIEWWIDTHBASE = 1100;
        private const int VIEWHEIGHTBASE = 800;
        private const double FLYOUTWIDTHBASE = 360;
        private const int BUTTONWIDTHBASE = 100;
        private const int ICONSIZEBASE = 70;
        private const int ARROWICONSIZEBASE = 170;

        #endregion

        // タイトルテキストの色
        private SolidColorBrush _titleForeGround;
        /// <summary>
        /// Notifies the view on every set, even when the brush is unchanged.
        /// </summary>
        public SolidColorBrush TitleForeGround
        {
            get { return this._titleForeGround; }
            set
            {
                _titleForeGround = value; this.RaisePropertyChanged("TitleForeGround");
            }
        }

        // 表示文字データ
        private WordModel_ProgressWithDeviceWindowView _wordModel;
        /// <summary>
        /// The setter raises no change notification, so SetWord raises "WordModel" itself after
        /// refreshing the texts.
        /// </summary>
        public WordModel_ProgressWithDeviceWindowView WordModel
        {
            get { return this._wordModel; }
            set
            {
                _wordModel = value;
            }
        }

        // 画面メッセージ
        private string _dispMessage;
        public string DispMessage
        {
            get { return this._dispMessage; }
            set
            {
                _dispMessage = value;
                this.RaisePropertyChanged("DispMessage");
            }
        }

        // 開始日時
        private string _startDate;
        public string StartDate
        {
            get { return this._startDate; }
            set
            {
                _startDate = value;
                this.RaisePropertyChanged("StartDate");
            }
        }

        // 終了日時
        private string _endDate;
        public string EndDate
        {
            get { return this._endDate; }
            set
            {
                _endDate = value;
                this.RaisePropertyChanged("EndDate");
            }
        }

        // 完了件数数値型
        private int _completeCnt;

        // 完了件数文字型
        private string _completeCntStr;
        public string CompleteCntStr
        {
            get { return this._completeCntStr; }
            set
            {
                _completeCntStr = value;
                this.RaisePropertyChanged("CompleteCntStr");
            }
        }

        // 処理中で自動更新を行うか
        private bool _isActive;
        public bool IsActive
        {
            get { return this._isActive; }
            set
            {
                _isActive = value;
                this.RaisePropertyChanged("IsActive");
            }
        }

        // 完了ボタン活性切替え
        private bool _isEnabled_BtnComplete;
        public bool IsEnabled_BtnComplete
        {
            get { return this._isEnabled_BtnComplete; }
            set
            {
                _isEnabled_BtnComplete = value;
                this.RaisePropertyChanged("IsEnabled_BtnComplete");
            }
        }

        // 中止ボタン活性制御
        private bool _isEnabled_BtnCancel;
        public bool IsEnabled_BtnCancel
        {
            get { return this._isEnabled_BtnCancel; }
            set
            {
                _isEnabled_BtnCancel = value;
                this.RaisePropertyChanged("IsEnabled_BtnCancel");
            }
        }

        // DataGridデータ
        private DataTable _deviceDataTable;
        /// <summary>
        /// The change notification is skipped while SuspendFlag is true; the flag does not affect
        /// edits made to rows of the existing table.
        /// </summary>
        public DataTable DeviceDataTable
        {
            get { return this._deviceDataTable; }
            set
            {
                _deviceDataTable = value;
                if (!SuspendFlag)
                {
                    this.RaisePropertyChanged("DeviceDataTable");
                }
            }
        }

        /// <summary>
        /// Column definitions handed to the custom DataGrid, supplied through SetItemData.
        /// </summary>
        private List<DataGridCustomColumnData> _columnList;

        /// <summary>
        /// DataGridのカラムリスト
        /// </summary>
        public List<DataGridCustomColumnData> ColumnList
        {
            get { return this._columnList; }
            set { this._columnList = value; this.RaisePropertyChanged("ColumnList"); }
        }

        private DataGridCustomFilterSetting _filterSet;

        /// <summary>
        /// DataGridのフィルタ条件
        /// </summary>
        public DataGridCustomFilterSetting FilterSet
        {
            get { return this._filterSet; }
            set { this._filterSet = value; this.RaisePropertyChanged("FilterSet"); }
        }

        // フライアウトボタンコマンド
        public DelegateCommand FlyoutBtnCommand { get; private set; }

        // フライアウト完了時メッセージID
        public int FlyoutCompMsgID { get; set; }

        // フライアウトメッセージ文字
        private string _flyoutCompMsg;
        public string FlyoutCompMsg
        {
            get
            {
                return this._flyoutCompMsg;
            }
            set
            {
                this._flyoutCompMsg = value;
                this.RaisePropertyChanged("FlyoutCompMsg");
            }
        }

        // フライアウトを開くか
        private bool _isFlyoutMessage;
        public bool IsFlyoutMessage
        {
            get { return this._isFlyoutMessage; }
            set
            {
                _isFlyoutMessage = value;
                this.RaisePropertyChanged("IsFlyoutMessage");
            }
        }

        // フライアウトボタン表示切替フラグ(中止完了時に非表示制御解除で使用)
        private Visibility _flyoutButtonDraw;
        /// <summary>
        /// Visibility of the flyout's action button; CancelCommandProcess hides it and
        /// ProcessFinish restores the value saved in _tmpFlyoutButtonDraw.
        /// </summary>
        public Visibility FlyoutButtonDraw
        {
            get { return this._flyoutButtonDraw; }
            set
            {
                _flyoutButtonDraw = value;
                this.RaisePropertyChanged("FlyoutButtonDraw");
            }
        }

        // フライアウトボタン表示切替フラグ対応用
        private Visibility _tmpFlyoutButtonDraw;

        // フライアウトエラーメッセージID
        // スケジュール時、完了ボタン押下後に更新完了時以下のエラーメッセージを表示する
        public int FlyoutErrMsgID { get; set; }

        // フライアウトエラーメッセージ文字
        private string _flyoutErrMsg;
        public string FlyoutErrMsg
        {
            get
            {
                return this._flyoutErrMsg;
            }
            set
            {
                this._flyoutErrMsg = value;
                this.RaisePropertyChanged("FlyoutErrMsg");
            }
        }

        // フライアウト幅
        private double _isFlyoutWidth;
        /// <summary>
        /// Set once in the constructor as FLYOUTWIDTHBASE times the width scaling ratio.
        /// </summary>
        public double IsFlyoutWidth
        {
            get
            {
                return this._isFlyoutWidth;
            }
            set
            {
                _isFlyoutWidth = value;
                this.RaisePropertyChanged("IsFlyoutWidth");
            }
        }

        // プログレスバーの自動アニメーション開始値
        public double AutoProgMin { get; set; }

        // プログレスバーの自動アニメーション終了値
        public double AutoProgMax { get; set; }

        // 最大台数カウント用
        private int _targetMaxCnt;

        // データグリッドを更新するか
        public bool SuspendFlag { get; set; }

        // データテーブル更新の排他制御
        protected SemaphoreSlim _semaphore;

        // 詳細情報　更新対象カラムリスト
        private List<int> _colIDList;

        // 矢印アイコン振動用横幅
        public double ArrowIconWidth { get; set; }

        // データグリッド制御用
        private DGDataManager _dgDataManager;

        /// <summary>
        /// Set by CancelCommandProcess so that ProcessFinish picks the cancel-branch messages, then
        /// cleared again at the end of ProcessFinish.
        /// </summary>
        private bool _isCancel;



        /// <summary>
        /// Margins bound by the view, filled in by SetMargin from the shared per-pixel margin
        /// values.
        /// </summary>
        public Thickness Margion_lblMessagee { get; set; }
        public Thickness Margion_cdTimeArea { get; set; }
        public Thickness Margion_lblStartDateTitle { get; set; }
        public Thickness Margion_lblStartDate { get; set; }
        public Thickness Margion_lblEndDateTitle { get; set; }
        public Thickness Margion_lblEndDate { get; set; }
        public Thickness Margion_lblCompleteCntTitle { get; set; }
        public Thickness Margion_lblCompleteCnt { get; set; }
        public Thickness Margion_cdDataGridArea { get; set; }
        public Thickness Margion_btnCancel { get; set; }
        public Thickness Margion_btnComplete { get; set; }
        public Thickness Margion_lblFlyoutMessage { get; set; }
        public Thickness Margion_btnFlyoutStart { get; set; }


        #endregion Property

        #region Event

        // 処理停止イベント
        public delegate void ProgressDevListHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised by StopUpdateArrow when processing ends, so the view can stop the arrow icon
        /// animation.
        /// </summary>
        public event ProgressDevListHandler StopUpdateArrowEvent;

        // OKボタン押下イベント
        public event ProgressDevListHandler AfterOKCommandEvent;

        #endregion Event

        #region Constructer

        /// <summary>
        /// Initializes state before any data arrives: a single-slot semaphore, a progress range of
        /// 0 to 100, the word texts, the margins and the scaled sizes.
        /// </summary>
        public ProgressDevListWindowViewModel() : base()
        {
            #region Init
            _dispMessage = string.Empty;
            _startDate = string.Empty;
            _endDate = string.Empty;
            _completeCntStr = string.Empty;

            _isActive = true;
            _deviceDataTable = null;
            _columnList = null;
            SuspendFlag = false;

            _completeCnt = 0;
            _targetMaxCnt = 0;

            IsFlyoutMessage = false;
            FlyoutErrMsgID = 0;
            // Initial count 1 means only one updater at a time may touch DeviceDataTable.
            _semaphore = new SemaphoreSlim(1);

            AutoProgMin = 0;
            AutoProgMax = 100;

            // Helper that copies device fields into a grid row; used by NotifiedDevInfo.
            _dgDataManager = new DGDataManager(false);
            #endregion Init

            // フライアウトボタンコマンド
            this.FlyoutBtnCommand = new DelegateCommand(FlyoutBtnCommandProcess);

            // 文字列設定
            this.WordModel = new WordModel_ProgressWithDeviceWindowView();

            this.WordModel.SetWord();
            SetMargin();

            // 比率適用
            base.SetViewWidth(VIEWWIDTHBASE);
            base.SetViewHeight(VIEWHEIGHTBASE);
            // For example, with a scaling ratio of 1.5 the flyout is 540 wide, buttons 150, icons
            // 105 and the arrow 255.
            this.IsFlyoutWidth = FLYOUTWIDTHBASE * AcWpfUtility.CalculationWidthScalingRatio();
            base.ButtonWidth = BUTTONWIDTHBASE * AcWpfUtility.CalculationWidthScalingRatio();
            base.IconSize = ICONSIZEBASE * AcWpfUtility.CalculationWidthScalingRatio();
            this.ArrowIconWidth = ARROWICONSIZEBASE * AcWpfUtility.CalculationWidthScalingRatio();

            _isCancel = false;
        }

        /// <summary>
        /// Builds every bound Thickness from the shared width and height margin values; the view
        /// reads these properties without change notification, so this runs in the constructor
        /// before binding.
        /// </summary>
        public void SetMargin()
        {
            this.Margion_lblMessagee = new Thickness(Margin12pxW, Margin12pxH, Margin12pxW, Margin12pxH);
            this.Margion_cdTimeArea = new Thickness(Margin12pxW, 0, Margin12pxW, Margin12pxH);
            this.Margion_lblStartDateTitle = new Thickness(Margin8pxW, Margin8pxH, Margin48pxW, 0);
            this.Margion_lblStartDate = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, 0);
            this.Margion_lblEndDateTitle = new Thickness(Margin8pxW, Margin8pxH, Margin48pxW, 0);
            this.Margion_lblEndDate = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, 0);
            this.Margion_lblCompleteCntTitle = new Thickness(Margin8pxW, Margin8pxH, Margin48pxW, Margin8pxH);
            this.Margion_lblCompleteCnt = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin8pxH);
            this.Margion_cdDataGridArea = new Thickness(Margin12pxW, 0, Margin12pxW, Margin12pxH);
            this.Margion_btnCancel = new Thickness(0, 0, Margin12pxW, Margin10pxH);
            this.Margion_btnComplete = new Thickness(0, 0, Margin12pxW, Margin10pxH);
            this.Margion_lblFlyoutMessage = new Thickness(Margin16pxW, Margin16pxH, Margin16pxW, Margin16pxH);
            this.Margion_btnFlyoutStart = new Thickness(Margin20pxW, Margin4pxH, Margin36pxW, Margin20pxH);
        }

        // フライアウトボタン処理
        private void FlyoutBtnCommandProcess()
        {
            // ウィンドウ解放処理を呼び出し
            this.CloseWindow();
            // for AppController.
            GenerateAdminConsoleEvent((int)eAdminConsoleEventID.FlyoutBtnCommandProcess);
        }

        //Wordセット
        public override void SetWord()
        {
            // Reloads the fixed texts first, which also resets WindowTitle to empty before it is
            // set from WindowTitleWordID.
            this.WordModel.SetWord();

            this.WordModel.WindowTitle = SharedInstance.Wording.GetWord(this.WindowTitleWordID);
            this.FlyoutCompMsg = SharedInstance.Wording.GetWord(this.FlyoutCompMsgID);

            // An error message ID of 0 means none is configured, and FlyoutErrMsg keeps its
            // previous value.
            if (this.FlyoutErrMsgID > 0)
            {
                this.FlyoutErrMsg = SharedInstance.Wording.GetWord(this.FlyoutErrMsgID);
            }

            this.RaisePropertyChanged("WordModel");

        }

        /// <summary>
        /// Resets the window for a new run and reads the item list by ItemID. A Datable item must
        /// be present, because the row count read after the loop becomes the denominator of the
        /// completion counter.
        /// </summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Assigns the field directly, so no IsActive change notification is raised here.
            _isActive = true;
            this.IsEnabled_BtnComplete = false;
            this.IsEnabled_BtnCancel = true;

            // 初期データになるのでメッセージを装置処理中で表示しておく
            this.DispMessage = this.WordModel.WaitingMsg;
            
            // The start timestamp shown in the header, taken when the data is loaded.
            this.StartDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

            foreach (ViewItemData viewItemData in itemDataList)
            {
                switch (viewItemData.ItemID)
                {
                    case (int)eItemID.ListObject:
                        // 詳細情報　更新対象項目ID取得
                        this._colIDList = (List<int>)viewItemData.Value;
                        break;
                    case (int)eItemID.DataGlidCustomList:
                        // DataGridのカラムリスト情報
                        this.ColumnList = (List<DataGridCustomColumnData>)viewItemData.Value;
                        break;
                    case (int)eItemID.Datable:
                        // DataGridの有効情報
                        this.DeviceDataTable = (DataTable)viewItemData.Value;
                        break;
                    case (int)eItemID.ValObject:
                        // The item's Value is not read; each ValObject item starts its own
                        // one-second timer whose Elapsed handler runs on a thread-pool thread.
                        System.Timers.Timer timer = new System.Timers.Timer(1000);
                        timer.Elapsed += (sender, e) =>
                        {
                            // The timer keeps calling ProgressUpdate until ProgressUpdate sets
                            // _allDeviceFinish, then stops itself on the next tick.
                            if (!this._allDeviceFinish)
                            {
                                this.ProgressUpdate();
                            }
                            else
                            {
                                timer.Stop();
                            }
                        };

                        timer.Start();

                        break;

                }
            }

            // For example, 8 rows give a counter of "0 / 8" until rows reach a finished state.
            this._targetMaxCnt = this.DeviceDataTable.Rows.Count;
            // 完了件数
            this.UpdateCompleteCntStr();
        }

        /// <summary>
        /// Returns an empty list; this window passes no data back through GetItemData.
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // 未使用
            List<ViewItemData> viewItemDataList = new List<ViewItemData>();
            return viewItemDataList;
        }

        #endregion Constructer

        #region Publick method

        /// <summary>
        /// tmpへのバックアップとの切替え用
        /// </summary>
        /// <param name="visibile"></param>
        public void SetFlyoutButtonDraw(Visibility visibile)
        {
            // Saves the same value as the backup, so after a cancel ProcessFinish restores what
            // was set here.
            this.FlyoutButtonDraw = visibile;
            _tmpFlyoutButtonDraw = visibile;
        }

        /// <summary>
        /// Set by ProgressUpdate once the completed count reaches the row count; read by the timer
        /// to stop itself.
        /// </summary>
        private bool _allDeviceFinish;

        /// <summary>
        /// 更新通知受信時の動作
        /// </summary>
        /// <param name="devInfo"></param>
        /// <param name="message"></param>
        /// <param name="isStateOK"></param>
        public async void NotifiedDevInfo(TargetDeviceInfo devInfo, string message, int isStateOK)
        {
            try
            {
                // Waits for exclusive access to DeviceDataTable, so this edit does not interleave
                // with the timer or the other notifiers.
                await _semaphore.WaitAsync();

                this.SuspendFlag = true;
                // データが存在していたら、更新して、フラグをサスペンドにする
                DataRow[] dataRows = DeviceDataTable.AsEnumerable().Where(row => (int)row[DataGridColumnName.Index] == devInfo.Id).ToArray();
                // Rows are matched on the Index column equal to devInfo.Id; when nothing matches,
                // only the completion counter is refreshed.
                if (dataRows.Count() > 0)
                {
                    dataRows[0].BeginEdit();

                    // The detail columns listed in _colIDList are copied only when the
                    // notification carries a non-empty model name.
                    if (devInfo.ModelName.Length > 0)
                    {
                        this._dgDataManager.PackDataRow(ref dataRows[0], this._colIDList, devInfo);
                    }

                    // The Process column stores the display state as an integer, and
                    // GetCompleteCount and GetOKCount compare against it as text.
                    dataRows[0][DataGridColumnName.Process] = ChangeState(devInfo.DeviceState, isStateOK);
                    dataRows[0][DataGridColumnName.Message] = message;

                    dataRows[0].EndEdit();
                }

                // 完了件数
                UpdateCompleteCntStr();

                // Cleared before the finally block releases the semaphore.
                this.SuspendFlag = false;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// 処理更新通知受信時の動作
        /// </summary>
        /// <param name="devInfo"></param>
        /// <param name="message"></param>
        /// <param name="isStateOK"></param>
        /// <param name="progValue"></param>
        public async void NotifiedDevInfoProgUpdate(TargetDeviceInfo devInfo, string message, int isStateOK, int progValue)
        {
            try
            {
                // Same locking and row lookup as NotifiedDevInfo, and in addition it handles start
                // time, expected finish time, progress and version columns.
                await _semaphore.WaitAsync();
                this.SuspendFlag = true;

                // データが存在していたら、更新して、フラグをサスペンドにする
                DataRow[] dataRows = DeviceDataTable.AsEnumerable().Where(row => (int)row[DataGridColumnName.Index] == devInfo.Id).ToArray();

                if (dataRows.Count() > 0)
                {
                    dataRows[0].BeginEdit();

                    dataRows[0][DataGridColumnName.Process] = ChangeState(devInfo.DeviceState, isStateOK);
                    dataRows[0][DataGridColumnName.Message] = message;
                    

                    // A progress value equal to AutoProgMin (0 by default) marks the moment the
                    // device starts, and the current time is written as the row's start time.
                    if (progValue == this.AutoProgMin)
                    {
                        dataRows[0][DataGridColumnName.StartTime] = DateTime.Now.ToString("HH:mm:ss");
                    }

                    // 処理終了時刻は()かっこカラりで表示
                    if (devInfo.FirmUpEnd > DateTime.MinValue)
                    {

                        // The expected finish time is written in parentheses, for example
                        // "(10:05:30)"; ProgressUpdate strips them to use it, and ProcessEnd later
                        // overwrites it with the actual time without them.
                        dataRows[0][DataGridColumnName.FinishTime] = string.Format("({0})", devInfo.FirmUpEnd.ToString("HH:mm:ss"));
                    }
                    // 負の値の時は、プログレスバーを更新しない
                    // 処理中以外は、-1が入るので更新防止が必要
                    if (progValue != -1)
                    {
                        // Writing the value cancels any timer-driven increment already applied to
                        // this row.
                        dataRows[0][DataGridColumnName.ProgressBar] = progValue;
                    }

                    // Version columns are replaced only by a longer string, so a value already
                    // shown is not overwritten by a shorter one.
                    if (devInfo.DispFirmVerDetails)
                    {
                        // 比較ロジックが入りました。
                        // もし、data に入っているパージョンが more で渡ってきたらそれを加える。
                        string tempStr = (string)dataRows[0][DataGridColumnName.CurrentVersion];
                        if (!string.IsNullOrEmpty(devInfo.PreVersionLog) && tempStr.Length < devInfo.PreVersionLog.Length)
                        {
                            dataRows[0][DataGridColumnName.CurrentVersion] = devInfo.PreVersionLog;

                        }

                        tempStr = (string)dataRows[0][DataGridColumnName.LatestEdition];
                        // Unlike the previous-version check, this one does not check
                        // devInfo.Version for null or empty.
                        if (tempStr.Length < devInfo.Version.Length)
                        {
                            dataRows[0][DataGridColumnName.LatestEdition] = devInfo.Version;

                        }

                    }

                    dataRows[0].EndEdit();  
                }

                // On ProcessEnd the bar is forced to BUTTONWIDTHBASE, whose value 100 equals the
                // default AutoProgMax, and the actual finish time is written, so ProgressUpdate
                // skips this row afterwards.
                if (devInfo.DeviceState == eProgressDeviceStates.ProcessEnd)
                {
                    if (dataRows.Count() > 0)
                    {
                        dataRows[0].BeginEdit();
                        dataRows[0][DataGridColumnName.ProgressBar] = BUTTONWIDTHBASE;
                        dataRows[0][DataGridColumnName.FinishTime] = DateTime.Now.ToString("HH:mm:ss");
                        dataRows[0].EndEdit();
                    }
                    
                    // 完了件数
                    UpdateCompleteCntStr();
                }

                this.SuspendFlag = false;
                // 更新確定
                this.DeviceDataTable.AcceptChanges();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// プログレスバー自動更新処理
        /// </summary>
        private async void ProgressUpdate()
        {
            try
            {
                // Runs on the timer's thread and takes the same semaphore, so ticks never overlap
                // with notification handlers.
                await _semaphore.WaitAsync();
                // Only rows with both a start and an expected finish time and a bar not shown as
                // "100" are advanced.
                foreach (DataRow row in DeviceDataTable.Rows)
                {
                    // 開始時刻取得
                    string startTime = row[DataGridColumnName.StartTime].ToString();

                    // 終了時刻取得
                    string endTime = row[DataGridColumnName.FinishTime].ToString();

                    // プログレスバー現在値取得
                    string progBarVal = row[DataGridColumnName.ProgressBar].ToString();

                    //空白が設定されていない＆プログレスバーの値が１００ではないか
                    if (startTime.Length > 0 && endTime.Length > 0 && progBarVal != "100")
                    {
                        // 現在時刻と装置の処理開始時刻の差
                        TimeSpan startTimeSpan = DateTime.Parse(startTime) - DateTime.Now;

                        // 装置の処理開始時刻と装置の処理終了時刻の差
                        if (startTimeSpan.Seconds <= 0)
                        {
                            // Each tick adds AutoProgMax divided by the planned duration; for
                            // example, start 10:00:00 and finish "(10:00:50)" give 50 s, so 2 per
                            // tick.
                            DateTime stTime = DateTime.Parse(startTime);
                            TimeSpan processTimeSpan = DateTime.Parse(endTime.Trim(new char[] { '(', ')' })) - stTime;
                            // The increment is computed from the planned duration only, not from
                            // the time already elapsed.
                            double autoAddTime = AutoProgMax / processTimeSpan.TotalSeconds;

                            // For example, a bar at 99 plus 2 would exceed 100, so it is clamped
                            // to AutoProgMax instead.
                            if (double.Parse(progBarVal) < AutoProgMax)
                            {
                                //1秒毎の加算でも100を超える場合
                                if (double.Parse(progBarVal) + autoAddTime > AutoProgMax)
                                {
                                    // プログレスバーを更新値（終了）にする
                                    row[DataGridColumnName.ProgressBar] = AutoProgMax;
                                }
                                else
                                {
                                    // プログレスバーに加算値を反映する
                                    row[DataGridColumnName.ProgressBar] = double.Parse(progBarVal) + autoAddTime;
                                }
                            }
                        }
                    }
                }

                // 完了カウントとMAXが同数だったら自動アニメーションを止める
                if (DeviceDataTable.Rows.Count <= this._completeCnt)
                {
                    // GetCompleteCount keeps _completeCnt up to date through the notifiers, so the
                    // animation stops once every row has finished, whether OK, ScheduleOK or
                    // Error.
                    this._allDeviceFinish = true;
                }
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// FirmDownload更新通知受信動作
        /// </summary>
        /// <param name="devInfo"></param>
        /// <param name="progValue"></param>
        /// <param name="message"></param>
        public async void NotifiedDevInfoFirmDownload(TargetDeviceInfo devInfo, int progValue, string message)
        {
            try
            {
                // Download variant: progress -1 means a state change carrying a message, while any
                // other value updates the bar and derives the message.
                await _semaphore.WaitAsync();

                this.SuspendFlag = true;
                // データが存在していたら、更新して、フラグをサスペンドにする
                DataRow[] datarow = DeviceDataTable.AsEnumerable().Where(row => (int)row[DataGridColumnName.Index] == devInfo.Id).ToArray();
                if (datarow.Count() > 0)
                {

                    datarow[0].BeginEdit();

                    // ダウンロード中の更新以外はメッセージとステータスは更新する
                    if (progValue != -1)
                    {
                        // The value is read back as double, which assumes the ProgressBar column
                        // is typed double, so the integer is stored converted.
                        datarow[0][DataGridColumnName.ProgressBar] = progValue;
                        // At 100 or more the row shows the Complete text; above 0 it shows
                        // Downloading; at exactly 0 only the bar changes.
                        if ((double)datarow[0][DataGridColumnName.ProgressBar] >= 100)
                        {
                            datarow[0][DataGridColumnName.Process] = ChangeState(devInfo.DeviceState, 1);
                            datarow[0][DataGridColumnName.Message] = this.WordModel.Complete;
                        }
                        else if ((double)datarow[0][DataGridColumnName.ProgressBar] > 0)
                        {
                            datarow[0][DataGridColumnName.Process] = ChangeState(devInfo.DeviceState, 1);
                            datarow[0][DataGridColumnName.Message] = this.WordModel.Downloading;
                        }
                    }
                    else
                    {
                        // Passes 2 as the success code; ChangeState maps it to Error unless it
                        // equals the integer value of OK or ScheduleOK.
                        datarow[0][DataGridColumnName.Process] = ChangeState(devInfo.DeviceState, 2);
                        datarow[0][DataGridColumnName.Message] = message;
                    }

                    datarow[0].EndEdit();
                }

                if (devInfo.DeviceState == eProgressDeviceStates.ProcessEnd)
                {
                    if (datarow.Count() > 0)
                    {
                        datarow[0].BeginEdit();
                        // ProcessEnd sets the bar to 100 through BUTTONWIDTHBASE but, unlike the
                        // progress variant, leaves the finish time as it is.
                        datarow[0][DataGridColumnName.ProgressBar] = BUTTONWIDTHBASE;
                        datarow[0].EndEdit();
                    }

                     // 完了件数
                    UpdateCompleteCntStr();
                }

                this.SuspendFlag = false;
                // 更新確定
                this.DeviceDataTable.AcceptChanges();

            }
            finally
            {
                _semaphore.Release();
            }

        }

        /// <summary>
        /// 矢印画像のアニメーション停止通知
        /// </summary>
        /// <param name="sender"></param>
        public void StopUpdateArrow(object sender)
        {
            // Raises the event only when the view has subscribed.
            if (this.StopUpdateArrowEvent != null)
            {
                EventArgs e = new EventArgs();
                this.StopUpdateArrowEvent(sender, e);
            }
        }

        /// <summary>
        /// 処理完了時にフライアウトを開く
        /// </summary>
        public async void OpenFlyout(int wordID)
        {
            // 先頭または、一つ前のフライアウトが開かない場合があるので、一度処理を挟む
            await FlyoutClose();

            // Disables cancelling and stops auto-updating before the flyout opens; unlike
            // ProcessFinish, the completion button is not enabled here.
            this.IsEnabled_BtnCancel = false;
            this.IsActive = false;

            // Stops the arrow animation through the subscribed view before the message is shown.
            StopUpdateArrow(this);
            this.FlyoutCompMsg = SharedInstance.Wording.GetWord(wordID);
            this.IsFlyoutMessage = true;
        }

        /// <summary>
        /// 処理完了時の処理をまとめて実施
        /// </summary>
        public async void ProcessFinish()
        {
            // 先頭または、一つ前のフライアウトが開かない場合があるので、一度処理を挟む
            await FlyoutClose();

            
            // End timestamp in the same format as StartDate.
            this.EndDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            this.IsActive = false;


            // ProcessFinish first closes any open flyout, then records the end time, stops updates
            // and restores the button visibility saved before a cancel.
            StopUpdateArrow(this);
            
            //display back the buttons that hid when start cancelling the operation.
            FlyoutButtonDraw = _tmpFlyoutButtonDraw;

            // In a normal finish the error message is used only when an error ID is set and no row
            // is in the OK state; otherwise the completion message is shown.
            if (!_isCancel) 
            {
                // スケジュールのみエラー判定
                // 数台でもエラーあったらエラーメッセージだし、OKボタンがない状態にしておく
                if (this.FlyoutErrMsgID > 0 && GetOKCount() == 0)
                {
                    FlyoutCompMsg = SharedInstance.Wording.GetWord(this.FlyoutErrMsgID);
                    DispMessage = SharedInstance.Wording.GetWord(this.FlyoutErrMsgID);
                    // Hides the flyout's action button so the user cannot proceed from the error
                    // state.
                    this.FlyoutButtonDraw = Visibility.Collapsed;
                }
                else
                {
                    FlyoutCompMsg = SharedInstance.Wording.GetWord(this.FlyoutCompMsgID);
                    DispMessage = SharedInstance.Wording.GetWord(this.FlyoutCompMsgID);
                }
            }
            else
            {
                // キャンセルボタン処理完了時の処理
                if (this.FlyoutButtonDraw == Visibility.Visible)
                {
                    // After a cancel, a restored visible button means the completion message is
                    // shown, and a hidden one means the cancelled message is shown.
                    FlyoutCompMsg = SharedInstance.Wording.GetWord(this.FlyoutCompMsgID);
                    this.DispMessage = SharedInstance.Wording.GetWord(this.FlyoutCompMsgID);
                }
                else
                {
                    FlyoutCompMsg = this.WordModel.CancelledMsg;
                    this.DispMessage = this.WordModel.CancelledMsg;
                }
                
            }

            // Finishing always enables the completion button, disables cancel, opens the flyout
            // and clears the cancel flag for the next run.
            IsEnabled_BtnComplete = true;
            IsEnabled_BtnCancel = false;
            IsFlyoutMessage = true;
            _isCancel = false;

            // 下の装置リスト更新
            App.Controller.ShowAddPositionRefreshMsgBox();
        }

        /// <summary>
        /// 各件数に応じたメッセージ文字列生成
        /// </summary>
        private void UpdateCompleteCntStr()
        {

            // 完了件数
            GetCompleteCount();
            // Recounts finished rows before formatting, for example "3 / 8".
            StringBuilder sbCompleteCnt = new StringBuilder();
            sbCompleteCnt.Append(_completeCnt);
            sbCompleteCnt.Append(" / ");
            sbCompleteCnt.Append(_targetMaxCnt);

            this.CompleteCntStr = sbCompleteCnt.ToString();

        }

        /// <summary>
        /// 完了カウントを実装するファンクション
        /// </summary>
        private void GetCompleteCount()
        {
            // Counts rows whose Process value, compared as text, equals OK, ScheduleOK or Error;
            // Wait and InTheProcess rows are not counted.
            _completeCnt = 0;
            foreach (DataRow row in DeviceDataTable.Rows)
            {
                if (row[DataGridColumnName.Process].ToString() == ((int)eProgressState.OK).ToString() || row[DataGridColumnName.Process].ToString() == ((int)eProgressState.ScheduleOK).ToString() || row[DataGridColumnName.Process].ToString() == ((int)eProgressState.Error).ToString())
                {
                    _completeCnt++;
                }
            }
        }

        public int GetOKCount()
        {
            // Counts only plain OK rows; ScheduleOK and Error are excluded, which the
            // error-message decision in ProcessFinish relies on.
            int okCnt = 0;
            foreach (DataRow row in DeviceDataTable.Rows)
            {
                if(row[DataGridColumnName.Process].ToString() == ((int)eProgressState.OK).ToString())
                {
                    okCnt++;
                }
            }
            return okCnt;
        }

        /// <summary>
        /// 装置とのメッセージ交換用のステートと
        /// 表示用のステートの切替えを行う。
        /// </summary>
        /// <param name="progressDevStates">装置の状態取得用ステート</param>
        /// <param name="isSuccess">処理成功してるか</param>
        /// <returns></returns>
        private int ChangeState(eProgressDeviceStates progressDevStates, int isSuccess)
        {
            // Maps device-reported states to display states. Only ProcessEnd looks at isSuccess,
            // and any unknown state gives Wait.
            int retVal = (int)eProgressState.Wait;

            switch (progressDevStates)
            {
                //装置から来る待機中
                case eProgressDeviceStates.ProcessWaiting:
                    retVal = (int)eProgressState.Wait;
                    break;
                //装置から来る処理開始済み
                case eProgressDeviceStates.ProcessStart:
                    retVal = (int)eProgressState.InTheProcess;
                    break;
                //装置から来る処理終了
                case eProgressDeviceStates.ProcessEnd:
                    //通信正常
                    if(isSuccess == (int)eProgressState.OK)
                    {
                        // isSuccess is compared with the integer values of eProgressState, so
                        // callers pass those values, or the literals 1 and 2 as in the download
                        // handler.
                        retVal = (int)eProgressState.OK;
                    }
                    else if(isSuccess == (int)eProgressState.ScheduleOK)
                    {
                        retVal = (int)eProgressState.ScheduleOK;
                    }
                    else
                    {
                        retVal = (int)eProgressState.Error;
                    }
                    break;
                //上記以外の状態は入ってこないが防御的プログラミングで記載
                default:
                    retVal = (int)eProgressState.Wait;
                    break;
            }

            return retVal;
        }

        #endregion Publick method

        #region Command

        protected override void OkCommandProcess()
        {
            // Sends the OK event to the controller, closes the window, and only then notifies
            // AfterOKCommandEvent subscribers.
            base.GenerateAdminConsoleEvent((int)eAdminConsoleEventID.OkCommandProcess);

            // ウィンドウ解放処理を呼び出し
            this.CloseWindow();

            if (this.AfterOKCommandEvent != null)
            {
                this.AfterOKCommandEvent(this, new EventArgs());
            }
        }

        //Cancel Method. 
        protected override void CancelCommandProcess()
        {
            //disp FlyoutMessage
            _tmpFlyoutButtonDraw = FlyoutButtonDraw;
            // The current visibility is saved before it is hidden, so ProcessFinish can restore it
            // when the cancel completes.
            FlyoutButtonDraw = Visibility.Collapsed;
            FlyoutCompMsg= this.WordModel.CancellingMsg;
            IsFlyoutMessage = true;

            //disable cancel button
            IsEnabled_BtnCancel = false;
            // Marks the run as cancelled so ProcessFinish uses the cancel branch; the actual stop
            // is requested through the controller event below.
            _isCancel = true;
            base.GenerateAdminConsoleEvent((int)eAdminConsoleEventID.CancelCommandProcess);

        }

        private async Task FlyoutClose()
        {
            // If the flyout is open, it is closed and 500 ms pass before the caller reopens it, so
            // the view sees a separate close and open.
            if (this.IsFlyoutMessage == true)
            {
                this.IsFlyoutMessage = false;
               
                await System.Threading.Tasks.Task.Delay(500);
            }

        }


        #endregion Command

    }
}
