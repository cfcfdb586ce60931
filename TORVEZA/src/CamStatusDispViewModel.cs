/*
 * Backs the screen that starts the network camera status display and, in log analysis mode,
 * offline analysis of saved recorder or camera logs. Each button command only raises an admin
 * console event carrying a MessageEventID, and whatever handles that event does the work; the
 * folder button instead opens a folder dialog and stores the chosen path. The chosen folder is the
 * one value exchanged with the caller: SetItemData sets it under the
 * LogAnalysis_SaveFolderLocation item ID and GetItemData returns it under the same ID. The mode is
 * fixed in the constructor, so the offline section's visibility does not change afterwards.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ネットワークカメラ状態一括表示（設定メニュー CONST_MENUID_CAM_STATUS_DISP）のViewModel
    /// 起動モード（MainModel._CameraStatusDispInitMode）が 1 か 8120053 ならログ解析モードで、
    /// 機器からのログ解析の開始に加え、保存済みログのオフライン解析（レコーダー／カメラ）と
    /// そのフォルダの選択を表示する。それ以外のモードは開始ボタンのみ。
    /// </summary>
    public class CamStatusDispViewModel : ViewModelBase
    {
        #region 定数

        /// <summary>
        /// オフライン解析用に選択したフォルダの項目ID（MainModel.SetItemData_CamStatusDispView）
        /// </summary>
        private const int ITEM_LOGANALYSIS_SELECTFOLDER = (int)Define.ItemID.LogAnalysis_SaveFolderLocation;

        /// <summary>
        /// 画面の基準幅
        /// </summary>
        private const int VIEWWIDTHBASE = 340;

        #endregion

        #region 変数宣言

        /// <summary>
        /// Fixed for the lifetime of the view model; IsLogAnalysisMode compares it with the two log
        /// analysis constants, so VisibleLogAnalysis needs no change notification.
        /// </summary>
        private readonly int _initMode;

        /// <summary>
        /// Starts as empty rather than null, and the property setter turns null into empty, so
        /// GetItemData and the folder dialog never receive null from it.
        /// </summary>
        private string _logAnalysisSelectFolder = string.Empty;

        private WordModel_CamStatusDispView _wordModel;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="initMode">起動モード（1, 8120053:ログ解析モード）</param>
        public CamStatusDispViewModel(int initMode)
        {
            this._initMode = initMode;
            // The three event commands take no arguments and differ only in the MessageEventID
            // they raise; the selected folder is not passed with the event.
            this.StartCommand = new DelegateCommand(() => this.GenerateAdminConsoleEvent((int)MessageEventID.OpenCamStatusDisp));
            this.OfflineRecorderCommand = new DelegateCommand(() => this.GenerateAdminConsoleEvent((int)MessageEventID.LogAnalysisStartOffline_REC));
            this.OfflineCameraCommand = new DelegateCommand(() => this.GenerateAdminConsoleEvent((int)MessageEventID.LogAnalysisStartOffline_CAM));
            this.FolderSelectCommand = new DelegateCommand(this.FolderSelectCommandProcess);
            // Created before SetWord on the next line, because SetWord dereferences _wordModel and
            // would throw on null.
            this._wordModel = new WordModel_CamStatusDispView();
            this.SetWord();
            this.SetViewWidth(VIEWWIDTHBASE);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 文言
        /// </summary>
        public WordModel_CamStatusDispView WordModel
        {
            get { return this._wordModel; }
            // Replacing the whole word model raises a change for WordModel, so bindings to its
            // members read them again.
            set { this._wordModel = value; this.RaisePropertyChanged(nameof(WordModel)); }
        }

        /// <summary>
        /// ログ解析モードか
        /// </summary>
        public bool IsLogAnalysisMode
        {
            // True only for the two log analysis constants; any other initMode, including 0, gives
            // false and collapses the offline section.
            get { return this._initMode == Define.LOGANALYSIS_NORMALMODEL || this._initMode == Define.LOGANALYSIS_ADMINMODEL; }
        }

        /// <summary>
        /// オフライン解析（フォルダ選択とオフライン解析の開始）の表示
        /// </summary>
        public Visibility VisibleLogAnalysis
        {
            get { return this.IsLogAnalysisMode ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// オフライン解析に使う保存済みログのフォルダ
        /// </summary>
        public string LogAnalysisSelectFolder
        {
            get { return this._logAnalysisSelectFolder; }
            // A null value, for example from SetItemData with a null item value, is stored as an
            // empty string; the change is raised even when the value is unchanged.
            set { this._logAnalysisSelectFolder = value ?? string.Empty; this.RaisePropertyChanged(nameof(LogAnalysisSelectFolder)); }
        }

        /// <summary>
        /// 開始（機器の状態表示・ログ解析）
        /// </summary>
        public DelegateCommand StartCommand { get; private set; }

        /// <summary>
        /// レコーダーログのオフライン解析
        /// </summary>
        public DelegateCommand OfflineRecorderCommand { get; private set; }

        /// <summary>
        /// カメラログのオフライン解析
        /// </summary>
        public DelegateCommand OfflineCameraCommand { get; private set; }

        /// <summary>
        /// オフライン解析のフォルダ選択
        /// </summary>
        public DelegateCommand FolderSelectCommand { get; private set; }

        #endregion

        #region メソッド

        /// <summary>
        /// フォルダ選択：前回のフォルダから選び、キャンセル・空の選択では変えない
        /// </summary>
        private void FolderSelectCommandProcess()
        {
            // The using block disposes the WinForms dialog whether or not the user confirms.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // Pre-selects the last folder; with an empty string the dialog opens at its own
                // default location.
                dialog.SelectedPath = this.LogAnalysisSelectFolder;
                // ShowDialog blocks until the dialog closes, and the setter below, with its change
                // notification, runs only for a confirmed non-empty path.
                if (dialog.ShowDialog() == DialogResult.OK && dialog.SelectedPath.Length > 0)
                {
                    this.LogAnalysisSelectFolder = dialog.SelectedPath;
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
            // The word properties are plain auto-properties with no change notification, so after
            // refilling them the WordModel change is raised to make bindings read every string
            // again.
            this._wordModel.SetWord();
            this.RaisePropertyChanged(nameof(WordModel));
        }

        /// <summary>
        /// 外部から設定したい値を設定する
        /// </summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // A null list is ignored and the folder keeps its value.
            if (itemDataList == null)
            {
                return;
            }
            foreach (ViewItemData itemData in itemDataList)
            {
                // Unknown item IDs are skipped, and if the folder ID appears twice the last entry
                // wins. The cast throws InvalidCastException when the value is not a string, while
                // a null value becomes an empty folder through the setter.
                switch (itemData.ItemID)
                {
                    case ITEM_LOGANALYSIS_SELECTFOLDER:
                        this.LogAnalysisSelectFolder = (string)itemData.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// 画面の値を返す（オフライン解析のフォルダ）
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // A new list holding the single folder entry is built on every call, so SetItemData
            // followed by GetItemData returns the same folder, with null turned into empty.
            return new List<ViewItemData>
            {
                new ViewItemData { ItemID = ITEM_LOGANALYSIS_SELECTFOLDER, Value = this.LogAnalysisSelectFolder },
            };
        }

        #endregion

        #region 文言

        /// <summary>
        /// ネットワークカメラ状態一括表示画面の文言
        /// </summary>
        public class WordModel_CamStatusDispView
        {
            /// <summary>
            /// 文言ID。タイトル・ツールチップ・開始は他の画面と同じID（FirstView、MainController.WordIds）。
            /// それ以外はコードに番号が無いため、この画面の範囲 1370xxxx の未使用番号。
            /// </summary>
            private enum WordIds
            {
                Title = 13700001,
                StartTooltip = 13700002,
                BtnStart = 13700013,
                LogAnalysisFolder = 13700004,
                BtnFolderSelect = 13700008,
                BtnOfflineRecorder = 13700010,
                BtnOfflineCamera = 13700011,
            }

            public string Title { get; set; }
            public string StartTooltip { get; set; }
            public string BtnStart { get; set; }
            public string LogAnalysisFolder { get; set; }
            public string BtnFolderSelect { get; set; }
            public string BtnOfflineRecorder { get; set; }
            public string BtnOfflineCamera { get; set; }

            /// <summary>
            /// 現在の言語の文言を設定する
            /// </summary>
            public void SetWord()
            {
                // Each string is read once here, so a language change shows only after SetWord is
                // called again.
                this.Title = GetWord(WordIds.Title);
                this.StartTooltip = GetWord(WordIds.StartTooltip);
                this.BtnStart = GetWord(WordIds.BtnStart);
                this.LogAnalysisFolder = GetWord(WordIds.LogAnalysisFolder);
                this.BtnFolderSelect = GetWord(WordIds.BtnFolderSelect);
                this.BtnOfflineRecorder = GetWord(WordIds.BtnOfflineRecorder);
                this.BtnOfflineCamera = GetWord(WordIds.BtnOfflineCamera);
            }

            private static string GetWord(WordIds id)
            {
                // Casts the enum value to int and looks it up in the shared wording; the enum is
                // private, so this class only ever requests these seven IDs.
                return AcCommon.SharedInstance.Wording.GetWord((int)id);
            }
        }

        #endregion
    }
}
