/*
 * Drives a screen where the user picks either a file download from devices or a report output,
 * ticks what to include, and presses start, which raises admin console events. FileDownload and
 * Reporting clear each other in their setters. Every setter that can change the start button's
 * state re-raises BtnEnabled, through UpdateButton or, when the mode changes, through UpdateArea.
 * The console pushes values in through SetItemData and reads them back through GetItemData after
 * the start command raises DownloadPage_SetInputData. Display text lives in the nested word model,
 * which SetWord refills in place from the shared wording lookup.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ログダウンロード画面（設定メニュー CONST_MENUID_DOWNLOADDATA）のViewModel
    /// 機器からのファイルのダウンロードか、帳票（レポート）の出力かを選び、開始ボタンで
    /// コンソールに通知する。値は ConstantValueDefine.DNLOADCONFIG_* の項目でやり取りする
    /// （MainModel.GetItemData_DownloadFileView / SetItemData_DownloadConfigView）。
    /// </summary>
    public class DownloadFileViewModel : ViewModelBase_ParentPage
    {
        #region 定数

        /// <summary>
        /// 画面の基準幅
        /// </summary>
        private const Int32 VIEWWIDTHBASE = 340;

        #endregion

        #region 変数宣言

        /// <summary>
        /// Mode flag paired with _reporting. The setters keep at most one of the two true, but both
        /// can be false, because clearing one never sets the other.
        /// </summary>
        private bool _fileDownload;

        private bool _reporting;

        private bool _isConfigurationFiles;

        private bool _isSnapShot;

        private bool _isLogFiles;

        private bool _isSenceFiles;

        /// <summary>
        /// Visibility of the log and scene checkbox group. When it is not Visible, IsLogFiles and
        /// IsSenceFiles keep their values but no longer count toward BtnEnabled.
        /// </summary>
        private Visibility _visibleLogFiles;

        private bool _reportXPS;

        private bool _reportExcel;

        /// <summary>
        /// Availability of the ReportExcel option. A checked ReportExcel only enables the start
        /// button while this is also true.
        /// </summary>
        private bool _reportExcelEnable;

        private bool _makeCover;

        private WordModel_DownloadFileView _wordModel;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DownloadFileViewModel()
        {
            // Defaults are download mode, log group visible, ReportXPS checked and ReportExcel
            // available, with no download item ticked. BtnEnabled therefore starts false: download
            // mode is on, but the configuration, snapshot, log and scene flags are all false.
            this._fileDownload = true;
            this._visibleLogFiles = Visibility.Visible;
            this._reportXPS = true;
            this._reportExcelEnable = true;
            // The command is built without a can-execute check, so the start button's enabled
            // state depends only on the binding to BtnEnabled.
            this.StartProcessButtonCommand = new DelegateCommand(this.StartProcessButtonCommandProcess);
            // WordModel must exist before SetWord, which fills it in place.
            this._wordModel = new WordModel_DownloadFileView();
            // SetWord runs before SetMargin and SetViewWidth. The texts are filled first, and the
            // layout values are then set once for the view to bind.
            this.SetWord();
            this.SetMargin();
            this.SetViewWidth(VIEWWIDTHBASE);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 文言
        /// </summary>
        public WordModel_DownloadFileView WordModel
        {
            get { return this._wordModel; }
            // Replacing the model raises only WordModel. SelectInfoMsg, BtnString and
            // BtnStartTooltip read through _wordModel and are re-raised by SetWord, not by this
            // setter.
            set { this._wordModel = value; this.RaisePropertyChanged(nameof(WordModel)); }
        }

        /// <summary>
        /// ファイルのダウンロードを選択（レポート出力と排他）
        /// </summary>
        public bool FileDownload
        {
            get { return this._fileDownload; }
            set
            {
                this._fileDownload = value;
                this.RaisePropertyChanged(nameof(FileDownload));
                // Writes _reporting directly rather than calling the Reporting setter, so the two
                // setters never call each other. For example, if Reporting is true and
                // FileDownload is set to true, Reporting becomes false and both names are raised.
                // Setting FileDownload to false leaves Reporting untouched, so both end up false.
                if (value && this._reporting)
                {
                    this._reporting = false;
                    this.RaisePropertyChanged(nameof(Reporting));
                }
                // Called on every assignment, including false. This refreshes both area
                // visibilities, the tooltip and BtnEnabled even when no exclusivity change
                // happened.
                this.UpdateArea();
            }
        }

        /// <summary>
        /// レポート出力を選択（ファイルのダウンロードと排他）
        /// </summary>
        public bool Reporting
        {
            get { return this._reporting; }
            set
            {
                this._reporting = value;
                this.RaisePropertyChanged(nameof(Reporting));
                // Mirror of FileDownload: turning reporting on clears download mode through the
                // backing field and raises FileDownload so its radio button unchecks.
                if (value && this._fileDownload)
                {
                    this._fileDownload = false;
                    this.RaisePropertyChanged(nameof(FileDownload));
                }
                this.UpdateArea();
            }
        }

        /// <summary>
        /// ダウンロード選択エリアの表示
        /// </summary>
        public Visibility VisibilDownloadArea
        {
            // Computed from the mode flag, with no field of its own. UpdateArea re-raises it after
            // either mode setter runs.
            get { return this._fileDownload ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// レポート選択エリアの表示
        /// </summary>
        public Visibility VisibilReportingArea
        {
            get { return this._reporting ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// 設定ファイル
        /// </summary>
        public bool IsConfigurationFiles
        {
            get { return this._isConfigurationFiles; }
            // Each item checkbox re-raises BtnEnabled, because whether start is allowed depends on
            // which items are ticked.
            set { this._isConfigurationFiles = value; this.RaisePropertyChanged(nameof(IsConfigurationFiles)); this.UpdateButton(); }
        }

        /// <summary>
        /// スナップショット
        /// </summary>
        public bool IsSnapShot
        {
            get { return this._isSnapShot; }
            set { this._isSnapShot = value; this.RaisePropertyChanged(nameof(IsSnapShot)); this.UpdateButton(); }
        }

        /// <summary>
        /// ログファイル
        /// </summary>
        public bool IsLogFiles
        {
            get { return this._isLogFiles; }
            set { this._isLogFiles = value; this.RaisePropertyChanged(nameof(IsLogFiles)); this.UpdateButton(); }
        }

        /// <summary>
        /// シーンファイル
        /// </summary>
        public bool IsSenceFiles
        {
            get { return this._isSenceFiles; }
            set { this._isSenceFiles = value; this.RaisePropertyChanged(nameof(IsSenceFiles)); this.UpdateButton(); }
        }

        /// <summary>
        /// ログファイル・シーンファイルの表示（キャプチャー情報のグループ）
        /// </summary>
        public Visibility VisibleLogFiles
        {
            get { return this._visibleLogFiles; }
            // Changing the group's visibility can enable or disable start even though no checkbox
            // changed. For example, with only IsLogFiles ticked, collapsing the group turns
            // BtnEnabled from true to false.
            set { this._visibleLogFiles = value; this.RaisePropertyChanged(nameof(VisibleLogFiles)); this.UpdateButton(); }
        }

        /// <summary>
        /// レポートをXPSで出力
        /// </summary>
        public bool ReportXPS
        {
            get { return this._reportXPS; }
            set { this._reportXPS = value; this.RaisePropertyChanged(nameof(ReportXPS)); this.UpdateButton(); }
        }

        /// <summary>
        /// レポートをExcelで出力
        /// </summary>
        public bool ReportExcel
        {
            get { return this._reportExcel; }
            set { this._reportExcel = value; this.RaisePropertyChanged(nameof(ReportExcel)); this.UpdateButton(); }
        }

        /// <summary>
        /// Excel出力の選択可否（Excelがインストールされている場合のみ）
        /// </summary>
        public bool ReportExcelEnable
        {
            get { return this._reportExcelEnable; }
            // Re-raises BtnEnabled because, when ReportExcel is the only format ticked, this flag
            // alone decides whether start is allowed.
            set { this._reportExcelEnable = value; this.RaisePropertyChanged(nameof(ReportExcelEnable)); this.UpdateButton(); }
        }

        /// <summary>
        /// レポートに表紙を付加する
        /// </summary>
        public bool MakeCover
        {
            get { return this._makeCover; }
            // The cover option does not affect BtnEnabled, so it raises only its own name. It is
            // read only when start runs in report mode.
            set { this._makeCover = value; this.RaisePropertyChanged(nameof(MakeCover)); }
        }

        /// <summary>
        /// 案内文言
        /// </summary>
        public string SelectInfoMsg
        {
            get { return this._wordModel.SelectInfoMessage; }
        }

        /// <summary>
        /// 開始ボタンの文言
        /// </summary>
        public string BtnString
        {
            get { return this._wordModel.BtnStart; }
        }

        /// <summary>
        /// 開始ボタンのツールチップ
        /// </summary>
        public string BtnStartTooltip
        {
            // Chooses by _fileDownload alone, so the report tooltip also shows when neither mode
            // is selected.
            get { return this._fileDownload ? this._wordModel.BtnStartDownloadTooltip : this._wordModel.BtnStartReportTooltip; }
        }

        /// <summary>
        /// 開始ボタンの活性状態：ダウンロードは表示中の項目を1つ以上、
        /// レポートは出力形式を1つ以上選んでいる場合に押せる。
        /// </summary>
        public bool BtnEnabled
        {
            get
            {
                // Download mode wins when checked first, although the setters keep both flags from
                // being true at once.
                if (this._fileDownload)
                {
                    bool logVisible = this._visibleLogFiles == Visibility.Visible;
                    // Configuration files and snapshots always count. Log and scene files count
                    // only while their group is Visible. For example, with the group Collapsed and
                    // only IsLogFiles ticked, the result is false.
                    return this._isConfigurationFiles || this._isSnapShot
                        || (logVisible && (this._isLogFiles || this._isSenceFiles));
                }
                if (this._reporting)
                {
                    // ReportXPS alone is enough. ReportExcel counts only if ReportExcelEnable is
                    // also true, so ReportExcel true with ReportExcelEnable false returns false.
                    return this._reportXPS || (this._reportExcel && this._reportExcelEnable);
                }
                // With neither mode selected, start is disabled.
                return false;
            }
        }

        /// <summary>
        /// 開始ボタン
        /// </summary>
        public DelegateCommand StartProcessButtonCommand { get; private set; }

        #endregion

        #region マージン

        /// <summary>
        /// These margins are plain auto-properties with no change notification. The view sees the
        /// values assigned before it binds, and later reassignments are not raised.
        /// </summary>
        public Thickness Margin_pnlBaseLayer { get; set; }
        public Thickness Margin_rbDownload { get; set; }
        public Thickness Margin_lblSelectInfoMessage { get; set; }
        public Thickness Margin_pnlCdDownloadLayer { get; set; }
        public Thickness Margin_pnlCdDownload { get; set; }
        public Thickness Margin_chkConfigurationFiles { get; set; }
        public Thickness Margin_chkSnapShot { get; set; }
        public Thickness Margin_chkLogFiles { get; set; }
        public Thickness Margin_chkSenceFiles { get; set; }
        public Thickness Margin_rbReporting { get; set; }
        public Thickness Margin_pnlCdReportLayer { get; set; }
        public Thickness Margin_pnlCdReportEdit { get; set; }
        public Thickness Margin_lblReportDescript { get; set; }
        public Thickness Margin_lblReportWarning { get; set; }
        public Thickness Margin_lblReportTitle { get; set; }
        public Thickness Margin_chkReportXPS { get; set; }
        public Thickness Margin_chkReportExcel { get; set; }

        /// <summary>
        /// マージンを設定する
        /// </summary>
        public void SetMargin()
        {
            // WPF Thickness takes left, top, right, bottom. The Margin*px values come from the
            // base class.
            this.Margin_pnlBaseLayer = new Thickness(Margin6pxW, 0, Margin6pxW, Margin4pxH);
            this.Margin_rbDownload = new Thickness(0, 0, 0, Margin8pxH);
            this.Margin_lblSelectInfoMessage = new Thickness(0, 0, 0, Margin12pxH);
            this.Margin_pnlCdDownloadLayer = new Thickness(0, 0, 0, Margin8pxH);
            this.Margin_pnlCdDownload = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin6pxH);
            this.Margin_chkConfigurationFiles = new Thickness(0, 0, 0, Margin8pxH);
            this.Margin_chkSnapShot = new Thickness(0, 0, 0, Margin8pxH);
            this.Margin_chkLogFiles = new Thickness(0, 0, 0, Margin8pxH);
            // The last download checkbox gets no bottom margin, unlike the items above it.
            this.Margin_chkSenceFiles = new Thickness(0, 0, 0, 0);
            this.Margin_rbReporting = new Thickness(0, Margin8pxH, 0, Margin8pxH);
            this.Margin_pnlCdReportLayer = new Thickness(0, 0, 0, Margin8pxH);
            this.Margin_pnlCdReportEdit = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin6pxH);
            this.Margin_lblReportDescript = new Thickness(0, 0, 0, Margin8pxH);
            this.Margin_lblReportWarning = new Thickness(0, 0, 0, Margin12pxH);
            this.Margin_lblReportTitle = new Thickness(0, 0, 0, Margin8pxH);
            this.Margin_chkReportXPS = new Thickness(0, 0, 0, Margin8pxH);
            this.Margin_chkReportExcel = new Thickness(0, 0, 0, Margin8pxH);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// ダウンロードとレポートの表示エリアを切り替える
        /// </summary>
        private void UpdateArea()
        {
            // The area visibilities and the tooltip are computed from the mode flags, so they must
            // be raised by name after each mode change.
            this.RaisePropertyChanged(nameof(VisibilDownloadArea));
            this.RaisePropertyChanged(nameof(VisibilReportingArea));
            this.RaisePropertyChanged(nameof(BtnStartTooltip));
            this.UpdateButton();
        }

        /// <summary>
        /// 開始ボタンの活性状態を更新する
        /// </summary>
        private void UpdateButton()
        {
            // BtnEnabled is computed on read, so raising its name is the only refresh it needs.
            this.RaisePropertyChanged(nameof(BtnEnabled));
        }

        /// <summary>
        /// 開始：入力値をコンソールへ渡してから、ダウンロードかレポート出力（表紙を付ける場合は表紙画面）を開始する
        /// </summary>
        private void StartProcessButtonCommandProcess()
        {
            // The console reads the inputs through GetItemData on this event.
            this.GenerateAdminConsoleEvent((Int32)TORVEZA_EventID.DownloadPage_SetInputData);

            // Download mode is checked first. If neither mode is selected, only the SetInputData
            // event goes out.
            if (this._fileDownload)
            {
                this.GenerateAdminConsoleEvent((Int32)TORVEZA_EventID.DownloadPage_StartDownload);
            }
            else if (this._reporting)
            {
                // In report mode, a ticked cover sends the cover event instead of the plain
                // reporting event, so exactly one of the two is raised.
                if (this._makeCover)
                {
                    this.GenerateAdminConsoleEvent((Int32)TORVEZA_EventID.DownloadPage_StartMakeReportCover);
                }
                else
                {
                    this.GenerateAdminConsoleEvent((Int32)TORVEZA_EventID.DownloadPage_StartReporting);
                }
            }
        }

        #endregion

        #region ViewModelBase

        /// <summary>
        /// 言語表示文字の設定
        /// </summary>
        public override void SetWord()
        {
            // Refills the existing word model in place, so the same object stays bound. The view
            // model then re-raises WordModel and the three properties that read text from it.
            this._wordModel.SetWord();
            this.RaisePropertyChanged(nameof(WordModel));
            this.RaisePropertyChanged(nameof(SelectInfoMsg));
            this.RaisePropertyChanged(nameof(BtnString));
            this.RaisePropertyChanged(nameof(BtnStartTooltip));
        }

        /// <summary>
        /// 外部から設定したい値を設定する（ConstantValueDefine.DNLOADCONFIG_* の項目）
        /// </summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // A null list is ignored and no values change.
            if (null == itemDataList)
            {
                return;
            }
            // Items are applied in list order through the public setters, so their side effects
            // run. For example, DNLOADCONFIG_DEVICEFILTER true followed by DNLOADCONFIG_REPORT
            // true leaves Reporting true and FileDownload false, because the later one clears the
            // earlier.
            foreach (ViewItemData itemData in itemDataList)
            {
                // IDs not listed below fall through and are ignored.
                switch (itemData.ItemID)
                {
                    case (int)ConstantValueDefine.DNLOADCONFIG_DEVICEFILTER:
                        // Unboxing requires a boxed bool. A Value of any other type throws
                        // InvalidCastException, and a null Value throws NullReferenceException.
                        this.FileDownload = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_CAMERASET:
                        this.IsConfigurationFiles = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_LOGFILE:
                        this.IsLogFiles = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_SCENELOG:
                        this.IsSenceFiles = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_SNAPSHOTS:
                        this.IsSnapShot = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_GROUP_CAPTUREINFO:
                        // This item carries a Visibility, not a bool, and is the only non-bool
                        // input.
                        this.VisibleLogFiles = (Visibility)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_REPORT:
                        this.Reporting = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_REPORT_XPS:
                        this.ReportXPS = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_REPORT_XLS:
                        this.ReportExcel = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_EXISTSEXCEL:
                        // This is input only. GetItemData does not return it, and neither does it
                        // return the capture-info group visibility.
                        this.ReportExcelEnable = (bool)itemData.Value;
                        break;
                    case (int)ConstantValueDefine.DNLOADCONFIG_REPORT_COVER:
                        this.MakeCover = (bool)itemData.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// 画面の値を返す（値はすべて bool）
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // Returns nine entries, all bools read through the getters, in a fixed order. Each
            // call builds a new list, so callers may change it without affecting the view model.
            List<ViewItemData> list = new List<ViewItemData>();
            list.Add(new ViewItemData { ItemID = (int)ConstantValueDefine.DNLOADCONFIG_DEVICEFILTER, Value = this.FileDownload });
            list.Add(new ViewItemData { ItemID = (int)ConstantValueDefine.DNLOADCONFIG_CAMERASET, Value = this.IsConfigurationFiles });
            list.Add(new ViewItemData { ItemID = (int)ConstantValueDefine.DNLOADCONFIG_LOGFILE, Value = this.IsLogFiles });
            list.Add(new ViewItemData { ItemID = (int)ConstantValueDefine.DNLOADCONFIG_SCENELOG, Value = this.IsSenceFiles });
            list.Add(new ViewItemData { ItemID = (int)ConstantValueDefine.DNLOADCONFIG_SNAPSHOTS, Value = this.IsSnapShot });
            list.Add(new ViewItemData { ItemID = (int)ConstantValueDefine.DNLOADCONFIG_REPORT, Value = this.Reporting });
            list.Add(new ViewItemData { ItemID = (int)ConstantValueDefine.DNLOADCONFIG_REPORT_XPS, Value = this.ReportXPS });
            list.Add(new ViewItemData { ItemID = (int)ConstantValueDefine.DNLOADCONFIG_REPORT_XLS, Value = this.ReportExcel });
            list.Add(new ViewItemData { ItemID = (int)ConstantValueDefine.DNLOADCONFIG_REPORT_COVER, Value = this.MakeCover });
            return list;
        }

        #endregion

        #region 文言

        /// <summary>
        /// ログダウンロード画面の文言
        /// </summary>
        public class WordModel_DownloadFileView
        {
            /// <summary>
            /// 文言ID。ダウンロード・帳票出力・表紙・開始は他の画面と同じID（MainController.WordIds）。
            /// それ以外はコードに番号が無いため、この画面の範囲 1315xxxx の未使用番号。
            /// </summary>
            private enum WordIds
            {
                /// <summary>
                /// The values are passed as int to the shared wording lookup. Entries shared with
                /// other screens must keep the same numbers as those screens.
                /// </summary>
                DownLoad = 13150001,
                Reporting = 13090020,
                MakeCover = 13090001,
                BtnStart = 13700013,
                SelectInfoMessage = 13150002,
                ConfigurationFiles = 13150003,
                SnapShot = 13150004,
                LogFiles = 13150005,
                SceneFiles = 13150006,
                ReportDescript = 13150007,
                ReportWarning = 13150008,
                ReportTitle = 13150010,
                ReportXPS = 13150011,
                ReportExcel = 13150012,
                BtnStartDownloadTooltip = 13150014,
                BtnStartReportTooltip = 13150015,
            }

            /// <summary>
            /// These are plain properties with no notification. The view sees new text when the
            /// view model raises WordModel after SetWord.
            /// </summary>
            public string DownLoad { get; set; }
            public string ConfigurationFiles { get; set; }
            public string SnapShot { get; set; }
            public string LogFiles { get; set; }
            public string SceneFiles { get; set; }
            public string Reporting { get; set; }
            public string ReportDescript { get; set; }
            public string ReportWarning { get; set; }
            public string ReportTitle { get; set; }
            public string ReportXPS { get; set; }
            public string ReportExcel { get; set; }
            public string MakeCover { get; set; }
            public string SelectInfoMessage { get; set; }
            public string BtnStart { get; set; }
            public string BtnStartDownloadTooltip { get; set; }
            public string BtnStartReportTooltip { get; set; }

            /// <summary>
            /// 現在の言語の文言を設定する
            /// </summary>
            public void SetWord()
            {
                // Every text property is overwritten from the current language's wording, so
                // calling this again after a language change refreshes them all.
                this.DownLoad = GetWord(WordIds.DownLoad);
                this.ConfigurationFiles = GetWord(WordIds.ConfigurationFiles);
                this.SnapShot = GetWord(WordIds.SnapShot);
                this.LogFiles = GetWord(WordIds.LogFiles);
                this.SceneFiles = GetWord(WordIds.SceneFiles);
                this.Reporting = GetWord(WordIds.Reporting);
                this.ReportDescript = GetWord(WordIds.ReportDescript);
                this.ReportWarning = GetWord(WordIds.ReportWarning);
                this.ReportTitle = GetWord(WordIds.ReportTitle);
                this.ReportXPS = GetWord(WordIds.ReportXPS);
                this.ReportExcel = GetWord(WordIds.ReportExcel);
                this.MakeCover = GetWord(WordIds.MakeCover);
                this.SelectInfoMessage = GetWord(WordIds.SelectInfoMessage);
                this.BtnStart = GetWord(WordIds.BtnStart);
                this.BtnStartDownloadTooltip = GetWord(WordIds.BtnStartDownloadTooltip);
                this.BtnStartReportTooltip = GetWord(WordIds.BtnStartReportTooltip);
            }

            private static string GetWord(WordIds id)
            {
                // Each lookup goes through AcCommon.SharedInstance.Wording with the enum value as
                // an int.
                return AcCommon.SharedInstance.Wording.GetWord((int)id);
            }
        }

        #endregion
    }
}
