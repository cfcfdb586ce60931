/*
 * Backs the firmware update confirmation view. It takes the device table, grid columns, texts and
 * link targets from the caller through SetItemData, hands three of them back through GetItemData,
 * and decides whether the start button is enabled. Start runs ExecutOKCommand directly, unless a
 * firmware update is already in progress; then it first asks the host through an event and may
 * show an OK/Cancel limit message. For ImageAI-Relay it builds one CheckBoxModel per camera (2 to
 * 4) and per offered app, ticks those named by the selected list, and rebuilds the DataView
 * RowFilter of DeviceDataTable whenever a box changes. StartEnable is recomputed after each filter
 * rebuild and each DgCheckCount change.
 */
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using static Lorvolin.Bus.AdminConsole.TORVEZA.FirmConfirmViewModel;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>FirmConfirmView用ビューモデル</summary>
    public class FirmConfirmViewModel : ViewModelBase
    {
        /// <summary>
        /// Base view width, height and icon size; the constructor passes these on and scales the
        /// icon size.
        /// </summary>
        private const int VIEWWIDTHBASE = 880;
        private const int VIEWHEIGHTBASE = 770;
        private const int ICONSIZEBASE = 40;

        /// <summary>
        /// Joins the localized camera word and the camera digit into a camera checkbox label.
        /// </summary>
        private const string STR_CAMERA_WORD_FORMAT = "{0}{1}";
        /// <summary>
        /// Used as the only LIKE term of the row filter when some box is enabled but unticked and
        /// no camera box is ticked; any app terms are then dropped.
        /// </summary>
        private const string STR_CAMERA_FILTER_NO_ANY_MATCH = "CameraXXXXX";
        /// <summary>
        /// Fragments for DataView RowFilter expressions. SetStrFilter wraps the column name in
        /// square brackets and emits LIKE '%value%'. OR joins the terms within one group, and ")
        /// AND (" joins the camera group to the app group.
        /// </summary>
        public const string STR_LEFT_MIDDLE_BRACKET = "[";
        public const string STR_RIGHT_MIDDLE_BRACKET = "]";
        private const string STR_LIKE_PERCENTAGESIGN = " LIKE '%";
        private const string STR_PERCENTAGESIGN = "%'";
        private const string STR_OR = " OR ";
        private const string STR_LEFT_BRACKET_AND_RIGHT_BRACKET = ") AND (";
        public const string STR_LEFT_SMALL_BRACKET = "(";
        public const string STR_RIGHT_SMALL_BRACKET = ")";

        #region メンバ変数
        private WordModel_FirmConfirmView _wordModel;
        private DataTable _deviceDataTable;
        private List<DataGridCustomColumnData> _columnList;
        /// <summary>
        /// Number of ticked rows reported by the grid; see the DgCheckCount setter.
        /// </summary>
        private int _dgCheckCount;
        private DataGridCustomFilterSetting _filterSet;
        private string _firmFolderPath;
        private string _folderTitle;
        private string _updateMessage;
        private Viewbox _dispIcon;
        private bool _startEnable;
        /// <summary>
        /// Set once ColumnList contains a CheckBox column; no shown code resets it to false.
        /// IsStartEnable and the device-table case of SetItemData both depend on it.
        /// </summary>
        private bool _isCheckCol;
        private string _startTooltip;
        private int _gridFrozenColumn;
        private Visibility _extLinkVisible;
        /// <summary>
        /// Selected ImageAI-Relay entries. Setting this property re-ticks the checkbox models;
        /// setting the list below rebuilds them.
        /// </summary>
        private List<ExtAppSupportData> _aiRelaySelectedList;
        private List<ExtAppSupportData> _aiRelayOtherExceptDuplicateList;
        /// <summary>
        /// App checkboxes keyed by ExtKind; the three camera models are kept in their own fields
        /// instead.
        /// </summary>
        private Dictionary<string, CheckBoxModel> _extCheckBoxModels = new Dictionary<string, CheckBoxModel>();
        private Visibility _aiRelayAreaVisibility = Visibility.Collapsed;

        private CheckBoxModel _chkAiRelayCamera2Model;
        private CheckBoxModel _chkAiRelayCamera3Model;
        private CheckBoxModel _chkAiRelayCamera4Model;
        #endregion

        #region プロパティ
        /// <summary>スタートボタン実行コマンド</summary>
        public DelegateCommand StartButtonCommand { get; private set; }

        /// <summary>Wording用モデル</summary>
        public WordModel_FirmConfirmView WordModel { get => _wordModel; set => _wordModel = value; }

        /// <summary>デバイス情報データテーブル</summary>
        public System.Data.DataTable DeviceDataTable
        {
            get { return _deviceDataTable; }
            set
            {
                _deviceDataTable = value;
                RaisePropertyChanged("DeviceDataTable");
            }
        }

        /// <summary>DataGridカスタム列リスト</summary>
        public List<DataGridCustomColumnData> ColumnList
        {
            get { return _columnList; }
            set
            {
                _columnList = value;
                RaisePropertyChanged("ColumnList");
            }
        }

        /// <summary>DataGrid列チェックボックス数<br/>-1：リフレッシュ要求のみ</summary>
        public int DgCheckCount
        {
            get { return _dgCheckCount; }
            set
            {
                _dgCheckCount = value;
                RaisePropertyChanged("DgCheckCount");
                // Every assignment recomputes StartEnable. A value of -1 or 0 fails the
                // DgCheckCount > 0 test in IsStartEnable, so the button turns off.
                StartEnable = IsStartEnable();
            }
        }

        /// <summary>DataGridカスタムフィルター設定</summary>
        public DataGridCustomFilterSetting FilterSet
        {
            get { return _filterSet; }
            set
            {
                _filterSet = value;
                RaisePropertyChanged("FilterSet");
            }
        }

        /// <summary>ファームファイルURL</summary>
        public string FirmFolderPath
        {
            get { return _firmFolderPath; }
            set
            {
                _firmFolderPath = value;
                RaisePropertyChanged("FirmFolderPath");
            }
        }

        /// <summary>ファームファイル参照のURL用のWordId</summary>
        public int FolderTitleID { get; set; }

        /// <summary>ファームファイル参照のURL</summary>
        public string FolderTitle
        {
            get { return _folderTitle; }
            set
            {
                _folderTitle = value;
                RaisePropertyChanged("FolderTitle");
            }
        }

        /// <summary>アップデートメッセージ用のWordId</summary>
        public int UpdateMessageID { get; set; }

        /// <summary>アップデートメッセージ</summary>
        public string UpdateMessage
        {
            get { return _updateMessage; }
            set
            {
                _updateMessage = value;
                RaisePropertyChanged("UpdateMessage");
            }
        }

        /// <summary>表示するアイコン</summary>
        public Viewbox DispIcon
        {
            get { return _dispIcon; }
            set
            {
                _dispIcon = value;
                RaisePropertyChanged("DispIcon");
            }
        }

        /// <summary>スタートボタン有効フラグ</summary>
        public bool StartEnable
        {
            get { return _startEnable; }
            set
            {
                _startEnable = value;
                RaisePropertyChanged("StartEnable");
            }
        }

        /// <summary>スタートボタンツールチップ用のWordId</summary>
        public int StartTooltipID { get; set; }

        /// <summary>スタートボタンツールチップ</summary>
        public string StartTooltip
        {
            get { return _startTooltip; }
            set
            {
                _startTooltip = value;
                RaisePropertyChanged("StartTooltip");
            }
        }

        /// <summary>フリーズ表示する列番号</summary>
        public int GridFrozenColumn
        {
            get { return _gridFrozenColumn; }
            set
            {
                _gridFrozenColumn = value;
                RaisePropertyChanged("GridFrozenColumn");
            }
        }

        /// <summary>アプリストア-ダウンロードリンク表示フラグ</summary>
        public Visibility ExtLinkVisible
        {
            get { return _extLinkVisible; }
            set
            {
                _extLinkVisible = value; 
                RaisePropertyChanged("ExtLinkVisible");
            }
        }

        /// <summary>ImageAI-Relay選択リスト</summary>
        public List<ExtAppSupportData> AiRelaySelectedList
        {
            get { return _aiRelaySelectedList; }
            set
            {
                _aiRelaySelectedList = value;
                // The models are re-ticked before the change is raised, so bindings see them
                // already updated.
                CheckBoxModelsStatusCtrl();
                RaisePropertyChanged("AiRelaySelectedList");
            }
        }

        /// <summary>ImageAI-Relay表示対象リスト（重複除く）</summary>
        public List<ExtAppSupportData> AiRelayOtherExceptDuplicateList
        {
            get { return _aiRelayOtherExceptDuplicateList; }
            set
            {
                _aiRelayOtherExceptDuplicateList = value;
                // Creating the models also calls CheckBoxModelsStatusCtrl. The current selected
                // list is therefore applied at once, whichever of the two lists arrives first.
                CheckBoxModelsCreate();
                RaisePropertyChanged("AiRelayOtherExceptDuplicateList");
            }
        }

        /// <summary>カメラ毎のチェックボックス情報　ImageAI-Relayアプリ毎</summary>
        public Dictionary<string, CheckBoxModel> ExtCheckBoxModels
        {
            get { return _extCheckBoxModels; }
            set
            {
                _extCheckBoxModels = value;
                RaisePropertyChanged("ExtCheckBoxModels");
            }
        }

        public Visibility AiRelayAreaVisibility
        {
            get { return _aiRelayAreaVisibility; }
            set
            {
                _aiRelayAreaVisibility = value;
                RaisePropertyChanged("AiRelayAreaVisibility");
            }
        }

        /// <summary>AiRelayCheckBox情報 カメラ毎</summary>
        public CheckBoxModel ChkAiRelayCamera2Model
        {
            get { return _chkAiRelayCamera2Model; }
            set
            {
                _chkAiRelayCamera2Model = value;
                RaisePropertyChanged("ChkAiRelayCamera2Model");
            }
        }
        /// <summary>AiRelayCheckBox情報 カメラ毎</summary>
        public CheckBoxModel ChkAiRelayCamera3Model
        {
            get { return _chkAiRelayCamera3Model; }
            set
            {
                _chkAiRelayCamera3Model = value;
                RaisePropertyChanged("ChkAiRelayCamera3Model");
            }
        }
        /// <summary>AiRelayCheckBox情報 カメラ毎</summary>
        public CheckBoxModel ChkAiRelayCamera4Model
        {
            get { return _chkAiRelayCamera4Model; }
            set
            {
                _chkAiRelayCamera4Model = value;
                RaisePropertyChanged("ChkAiRelayCamera4Model");
            }
        }

        /// <summary>ファームアップ中フラグ</summary>
        public bool IsFirmUpUsing { get; set; }

        /// <summary>ファームアップ数が上限以上フラグ</summary>
        public bool IsFirmUpNumLimit { get; set; }

        /// <summary>
        /// Theme received through SetItemData (10347) and handed to the message box in
        /// MsgNumberLimit.
        /// </summary>
        private IBaseTheme _themeLorD { get; set; }

        /// <summary>ファームアップ並列数</summary>
        public int OptionParallelCnt { get; set; }
        #endregion

        #region Thickeness
        /// <summary>アップデートメッセージ マージン</summary>
        public Thickness Margion_UpdateMessage { get; set; }

        /// <summary>ファームファイル表示領域 マージン</summary>
        public Thickness Margion_FirmFolderDrawArea { get; set; }

        /// <summary>ファームファイル参照 マージン</summary>
        public Thickness Margion_FirmFolder { get; set; }

        /// <summary>ファームファイルパス マージン</summary>
        public Thickness Margion_FirmFolderPath { get; set; }

        /// <summary>フォルダアイコンボタン マージン</summary>
        public Thickness Margion_BtnFolderIcon { get; set; }

        /// <summary>デバイスリスト部 マージン</summary>
        public Thickness Margion_DeviceListArea { get; set; }

        /// <summary>デバイスリスト部 マージン</summary>
        public Thickness Margion_DgDeviceList { get; set; }

        /// <summary>スタートボタン マージン</summary>
        public Thickness Margion_BtnStart { get; set; }

        /// <summary>[NEW] ExtApplicatioNDownloadLink リンクエリア マージン</summary>
        public Thickness Margion_ExtDownload { get; set; }

        /// <summary>[NEW] CAM_FIRM_FW_UPDATE_LINK リンクエリア マージン</summary>
        public Thickness Margion_CamDownload { get; set; }

        /// <summary>AiRelayDownloadLink リンクエリア マージン</summary>
        public Thickness Margin_AiRelayDownload { get; set; }

        /// <summary>AiRelayBox ExtCheckBoxリンクエリア マージン</summary>

        public Thickness Margin_AiRelayArea { get; set; }

        #endregion

        #region コンストラクタ
        /// <summary>コンストラクタ</summary>
        public FirmConfirmViewModel()
        {
            // SetWord runs first. The camera models are still null at this point, and
            // SetAiRelayCheckWord skips them.
            StartButtonCommand = new DelegateCommand(this.StartButtonCommandProcess);
            WordModel = new WordModel_FirmConfirmView();
            SetWord();
            SetMargin();
            SetViewWidth(VIEWWIDTHBASE);
            SetViewHeight(VIEWHEIGHTBASE);
            // The icon size follows the width scaling ratio; for example, a ratio of 1.5 gives 40
            // * 1.5 = 60.
            IconSize = ICONSIZEBASE * AcWpfUtility.CalculationWidthScalingRatio();
            _isCheckCol = false;
            FolderTitleID = 0;
            // GridFrozenColumn (10165) and ExtLinkVisible (10166) are defaults that SetItemData
            // may overwrite. OptionParallelCnt is the number put into the limit message.
            GridFrozenColumn = 2;
            ExtLinkVisible = Visibility.Collapsed;
            IsFirmUpUsing = false;
            IsFirmUpNumLimit = false;
            OptionParallelCnt = 4;
        }
        #endregion

        /// <summary>Thickness定義</summary>
        public void SetMargin()
        {
            Margion_UpdateMessage = new Thickness(Margin12pxW, Margin12pxH, Margin12pxW, Margin8pxH);
            Margion_FirmFolderDrawArea = new Thickness(Margin12pxW, Margin10pxH, Margin12pxW, Margin4pxH);
            Margion_FirmFolder = new Thickness(Margin12pxW, Margin12pxH, Margin12pxW, Margin4pxH);
            Margion_FirmFolderPath = new Thickness(Margin24pxW, 0, Margin12pxW, Margin10pxH);
            Margion_BtnFolderIcon = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin8pxH);
            Margion_DeviceListArea = new Thickness(Margin12pxW, 0, Margin12pxW, Margin4pxH);
            Margion_DgDeviceList = new Thickness(5);
            Margion_BtnStart = new Thickness(Margin12pxW, Margin8pxH, Margin12pxW, Margin8pxH);
            Margion_ExtDownload = new Thickness(Margin12pxW, Margin5pxH, Margin12pxW, 0);
            Margion_CamDownload = new Thickness(Margin12pxW, Margin5pxH, Margin12pxW, Margin8pxH);
            Margin_AiRelayArea = new Thickness(Margin12pxW, Margin12pxH, Margin12pxW, Margin8pxH);
            // The top margin is Margin5pxH minus Margin8pxH, so the link area is pulled upward
            // whenever the 8px value is the larger one.
            Margin_AiRelayDownload = new Thickness(Margin12pxW, Margin5pxH - Margin8pxH, Margin12pxW, Margin8pxH);
        }

        #region AiRelay機能

        /// <summary>
        /// Matches the single digit that follows ChkAiRelayCamera, using a lookbehind.
        /// "ChkAiRelayCamera3Model" yields "3", and the whole match (Groups[0]) is that digit
        /// alone.
        /// </summary>
        private static readonly Regex Camera_No_Regex = new Regex(@"(?<=(ChkAiRelayCamera))\d{1}");

        /// <summary>
        ///  Checkboxリストの状態制御
        /// </summary>
        private void CheckBoxModelsStatusCtrl()
        {
            // Does nothing until app checkboxes exist. CheckBoxModelsCreate calls this again after
            // building them, which covers a selected list that arrives first.
            if (ExtCheckBoxModels != null && ExtCheckBoxModels.Count > 0)
            {
                // A copy lets the three camera models be searched together with the app models
                // without adding them to ExtCheckBoxModels.
                var dCloneAll = new Dictionary<string, CheckBoxModel>(ExtCheckBoxModels);
                dCloneAll.Add(@"ChkAiRelayCamera2Model", ChkAiRelayCamera2Model);
                dCloneAll.Add(@"ChkAiRelayCamera3Model", ChkAiRelayCamera3Model);
                dCloneAll.Add(@"ChkAiRelayCamera4Model", ChkAiRelayCamera4Model);

                foreach (var model in dCloneAll)
                {
                    // Init unticks and disables each box and refreshes its label. Once a model's
                    // callback is attached, each of these IsChecked writes also reruns
                    // CheckBoxModelCheckedCallBack.
                    model.Value.Init();
                }

                // 既存CheckBoxのチェック制御
                foreach (var info in AiRelaySelectedList ?? new List<ExtAppSupportData>())
                {
                    // 対象外はカメラ番号
                    var findKey = info.IsRelayAppOnlyRelay() == false ? (object)info : info.GetCameraNo();

                    // Only the first matching model is enabled and ticked. Entries without a
                    // matching box are ignored, and boxes not named by any entry stay disabled.
                    if (dCloneAll.Any(m => m.Value.FindModel(findKey)))
                    {
                        var model = dCloneAll.FirstOrDefault(m => m.Value.FindModel(findKey)).Value;

                        model.IsEnabled = true;
                        model.IsChecked = true;
                    }
                }
            }
        }

        /// <summary>
        /// CheckBoxModel生成
        /// </summary>
        private void CheckBoxModelsCreate()
        {
            // A null or empty list leaves the area hidden and the existing models untouched.
            if (AiRelayOtherExceptDuplicateList != null && AiRelayOtherExceptDuplicateList.Count > 0)
            {
                AiRelayAreaVisibility = Visibility.Visible;

                // The camera models are replaced on each rebuild, so ticks on the previous
                // instances are lost.
                ChkAiRelayCamera2Model = CheckBoxModelCreate("ChkAiRelayCamera2Model");
                ChkAiRelayCamera3Model = CheckBoxModelCreate("ChkAiRelayCamera3Model");
                ChkAiRelayCamera4Model = CheckBoxModelCreate("ChkAiRelayCamera4Model");

                // The same dictionary instance is cleared and refilled, so no PropertyChanged is
                // raised for ExtCheckBoxModels here.
                ExtCheckBoxModels.Clear();
                foreach (var info in AiRelayOtherExceptDuplicateList)
                {
                    // Dictionary.Add throws if the list repeats an ExtKind.
                    ExtCheckBoxModels.Add(info.ExtKind, CheckBoxModelCreate(null, info));
                }

                CheckBoxModelsStatusCtrl();
            }
        }

        private CheckBoxModel CheckBoxModelCreate(string cameraNo = null, ExtAppSupportData data = null)
        {
            if (cameraNo != null)
            {
                // The camera model's number is the digit taken by the regex. A name without a
                // digit after ChkAiRelayCamera gives an empty string.
                return new CheckBoxModel(Camera_No_Regex.Match(cameraNo).Groups[0].Value.ToString(), CheckBoxModelCheckedCallBack);
            }
            else if (data != null)
            {
                return new CheckBoxModel(data, CheckBoxModelCheckedCallBack);
            }

            // With neither argument given, no model is returned.
            return null;
        }

        /// <summary>
        /// Check状態に変化があった場合に呼ばれます
        /// </summary>
        /// <param name="model"></param>
        private void CheckBoxModelCheckedCallBack(CheckBoxModel model)
        {
            // Set by SetStrFilter when any enabled box is left unticked; a row filter is applied
            // only then.
            var isFilter = false;

            // AiRelay対象はカメラNo、アプリ毎情報の同時活性On、Offはしないので、対象状態のAiRelay情報を持っているか調べる
            var isAiRelay = this.AiRelaySelectedList.Any(v => v.IsRelayAppOnlyRelay());

            if (isAiRelay)
            {
                // The first relay-only entry supplies the app term that is added with the first
                // ticked camera.
                var extAppInfo = this.AiRelaySelectedList.FirstOrDefault(v => v.IsRelayAppOnlyRelay());

                var sbCameraFilter = new StringBuilder();
                var sbExtAppFilter = new StringBuilder();

                // Cameras are processed before the app boxes, so the relay entry's term, if any,
                // is the first term of the app group.
                SetStrFilter(ChkAiRelayCamera2Model, sbCameraFilter, ref isFilter, sbExtAppFilter, extAppInfo);
                SetStrFilter(ChkAiRelayCamera3Model, sbCameraFilter, ref isFilter, sbExtAppFilter, extAppInfo);
                SetStrFilter(ChkAiRelayCamera4Model, sbCameraFilter, ref isFilter, sbExtAppFilter, extAppInfo);

                foreach (var modelDic in ExtCheckBoxModels)
                {
                    // App boxes add their labels to the app group only.
                    SetStrFilter(modelDic.Value, sbExtAppFilter, ref isFilter);
                }

                var sbFilter = new StringBuilder();
                if (isFilter)
                {
                    // With no camera ticked, the app group is discarded and only the fixed camera
                    // constant is filtered on.
                    if (sbCameraFilter.Length == 0)
                    {
                        SetStrFilter(sbFilter, STR_CAMERA_FILTER_NO_ANY_MATCH);
                    }
                    // カメラNo、アプリ指で、それぞれフィルターあった場合は括弧付きで
                    else if(sbCameraFilter.Length > 0 && sbExtAppFilter.Length > 0)
                    {
                        // sbFilter ( sbCameraFilter ) AND ( sbExtAppFilter )
                        sbFilter.Append(STR_LEFT_SMALL_BRACKET).Append(sbCameraFilter).Append(STR_LEFT_BRACKET_AND_RIGHT_BRACKET).Append(sbExtAppFilter).Append(STR_RIGHT_SMALL_BRACKET);
                    }
                    else
                    {
                        // Reached only when the app group is empty, so this is the camera group
                        // alone.
                        sbFilter.Append(sbCameraFilter).Append(sbExtAppFilter);
                    }

                    // Example: camera 2 ticked, camera 3 enabled but unticked, and app A ticked.
                    // This gives ([col] LIKE '%cam2%') AND ([col] LIKE '%relay%' OR [col] LIKE
                    // '%A%'). The terms are the localized camera text, the relay entry's display
                    // word and A's label.
                    DeviceDataTable.DefaultView.RowFilter = sbFilter.ToString();
                }
                else
                {
                    // Every enabled box is ticked, or none is enabled, so all rows are shown.
                    DeviceDataTable.DefaultView.RowFilter = string.Empty;
                }

                // The filter changes which rows count as visible and ticked, so the start button
                // is re-evaluated.
                StartEnable = IsStartEnable();
            }
        }

        /// <summary>
        /// RowFilter用絞込み文字設定 Append(StringBuilder)
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="strFilter"></param>
        private void SetStrFilter(StringBuilder sb, string strFilter)
        {
            // Terms within one group are OR-ed; two calls with a and b give [col] LIKE '%a%' OR
            // [col] LIKE '%b%'.
            if (sb.Length > 0)
            {
                sb.Append(STR_OR);
            }
            sb.Append(STR_LEFT_MIDDLE_BRACKET);
            sb.Append(Define.DataGridColumnName.ExtAppName);
            sb.Append(STR_RIGHT_MIDDLE_BRACKET);
            sb.Append(STR_LIKE_PERCENTAGESIGN);
            // The value is escaped so that its characters match literally inside the quoted LIKE
            // pattern.
            sb.Append(EscapeLikeValue(strFilter));
            sb.Append(STR_PERCENTAGESIGN);
        }

        /// <summary>
        /// RowFilterのLIKE用に値をエスケープする
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeLikeValue(string value)
        {
            // Null and empty values are returned unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var sb = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '*':
                    case '%':
                    case '[':
                    case ']':
                        // In DataView LIKE, * and % are wildcards and square brackets escape, so
                        // each of these is wrapped in brackets; a%b becomes a[%]b.
                        sb.Append('[').Append(ch).Append(']');
                        break;
                    case '\'':
                        // A single quote would end the string literal in the filter expression, so
                        // it is doubled; it's becomes it''s.
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// チェック情報を見てfilterStr生成
        /// </summary>
        /// <param name="chkModel"></param>
        /// <param name="sbCamera"></param>
        /// <param name="isFilter"></param>
        /// <param name="sbExtApp"></param>
        /// <param name="data"></param>
        private void SetStrFilter(CheckBoxModel chkModel, StringBuilder sbCamera, ref bool isFilter, StringBuilder sbExtApp = null, ExtAppSupportData data = null)
        {
            // A null or disabled box is ignored entirely: it neither adds a term nor turns
            // filtering on.
            if (chkModel != null && chkModel.IsEnabled == true)
            {
                if (chkModel.IsChecked == true)
                {
                    this.SetStrFilter(sbCamera, chkModel.GetFilterStr());

                    // Append(sbExtApp内容なしかつdata NotNullの時のみ)
                    if (sbExtApp != null && sbExtApp.Length == 0 && data != null)
                    {
                        this.SetStrFilter(sbExtApp, chkModel.GetAiRelayFilterStr(data));
                    }
                }
                else
                {
                    // An enabled but unticked box means the list is narrowed, so filtering is
                    // turned on.
                    isFilter = true;
                }
            }
        }

        /// <summary>
        /// 表示wording設定
        /// </summary>
        private void SetAiRelayCheckWord()
        {
            // ウィンドウ表示時のWording設定
            Dictionary<string, CheckBoxModel> dCloneAll;
            // Copied as in CheckBoxModelsStatusCtrl. Null models are allowed here because this
            // also runs from the constructor, before any model exists.
            if (ExtCheckBoxModels != null)
            {
                dCloneAll = new Dictionary<string, CheckBoxModel>(ExtCheckBoxModels);
            }
            else
            {
                dCloneAll = new Dictionary<string, CheckBoxModel>();
            }
            dCloneAll.Add(@"ChkAiRelayCamera2Model", ChkAiRelayCamera2Model);
            dCloneAll.Add(@"ChkAiRelayCamera3Model", ChkAiRelayCamera3Model);
            dCloneAll.Add(@"ChkAiRelayCamera4Model", ChkAiRelayCamera4Model);

            foreach (var modelDic in dCloneAll)
            {
                if (modelDic.Value != null)
                {
                    modelDic.Value.SetWord();
                }
            }
        }
        #endregion

        #region イベント発生時処理
        /// <summary>開始ボタン実行コマンド処理</summary>
        void StartButtonCommandProcess()
        {
            // ファームアップ中かつ、ファームアップ上限目標台数超えている場合はメッセージ表示
            if (IsFirmUpUsing == true)
            {
                // ファームアップ中の台数と、ファーム
                AdminConsoleEventArgs args = new AdminConsoleEventArgs();
                // The host answers through args.Result_Bool. The value is stored in
                // IsFirmUpNumLimit and also decides whether the message is shown.
                args.EventID = 1072;
                GenerateAdminConsoleEvent(args);
                IsFirmUpNumLimit = (bool)args.Result_Bool;

                if ((bool)args.Result_Bool == true)
                {
                    // メッセージ出し、結果がOKの場合はOK返して終了
                    if (MsgNumberLimit() == true)
                    {
                        ExecutOKCommand();
                    }
                }
                else
                {
                    ExecutOKCommand();
                }
            }
            else
            {
                ExecutOKCommand();
            }
        }
        #endregion

        #region IAdminConsoleStatus メンバ

        /// <summary>表示文字設定</summary>
        public override void SetWord()
        {
            WordModel.SetWord();
            RaisePropertyChanged("WordModel");
            // A title ID received from SetItemData (10120) keeps the caller's title; only the
            // default title is refreshed here.
            if (FolderTitleID == 0)
            {
                FolderTitle = WordModel.FirmFolder;
            }

            SetAiRelayCheckWord();
        }

        /// <summary>引数用データ設定（Viewから引き渡された引数の反映）</summary>
        /// <param name="itemDataList">引き渡された引数用のデータをまとめたリスト</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Items are applied in list order, and unknown IDs are ignored.
            if (itemDataList == null)
            {
                return;
            }

            foreach (ViewItemData item in itemDataList)
            {
                switch (item.ItemID)
                {
                    case 10115:
                        // DataGridカスタム列リスト
                        ColumnList = (List<DataGridCustomColumnData>)item.Value;
                        // Only the first CheckBox column matters. Finding one fixes _isCheckCol
                        // for the device-table case below.
                        foreach (DataGridCustomColumnData column in ColumnList)
                        {
                            if (column.Type == DataGridCustomColumnData.ColumnType.CheckBox)
                            {
                                _isCheckCol = true;
                                break;
                            }
                        }
                        break;
                    case 10116:
                        // デバイス情報データテーブル
                        DeviceDataTable = (DataTable)item.Value;
                        // Without a checkbox column, any non-empty table enables start at once;
                        // with one, start waits for DgCheckCount. This relies on 10115 arriving
                        // before 10116.
                        if (!_isCheckCol && DeviceDataTable.Rows.Count > 0)
                        {
                            StartEnable = true;
                        }
                        break;
                    case 10119:
                        FirmFolderPath = (string)item.Value;
                        break;
                    case 10120:
                        FolderTitleID = (int)item.Value;
                        // The ID is kept so that SetWord later skips resetting FolderTitle to the
                        // default.
                        FolderTitle = SharedInstance.Wording.GetWord(FolderTitleID);
                        break;
                    case 10413:
                        UpdateMessageID = (int)item.Value;
                        UpdateMessage = SharedInstance.Wording.GetWord(UpdateMessageID);
                        break;
                    case 10162:
                        DispIcon = (Viewbox)item.Value;
                        break;
                    case 10163:
                        // Overrides what the device-table case set. A later DgCheckCount or filter
                        // change recomputes the value.
                        StartEnable = (bool)item.Value;
                        break;
                    case 10164:
                        StartTooltipID = (int)item.Value;
                        StartTooltip = SharedInstance.Wording.GetWord(StartTooltipID);
                        break;
                    case 10165:
                        GridFrozenColumn = (int)item.Value;
                        break;
                    case 10166:
                        ExtLinkVisible = (Visibility)item.Value;
                        break;
                    case 10167:
                        // Link targets are written into the word model; its SetWord does not touch
                        // them.
                        _wordModel.ExtHyperLinkUri = (string)item.Value;
                        break;
                    case 10168:
                        _wordModel.CamFirmHyperLinkUri = (string)item.Value;
                        break;
                    case 10347:
                        _themeLorD = (IBaseTheme)item.Value;
                        break;
                    case 10271:
                        // 10271 builds the boxes and 10272 ticks them. Either order ends with the
                        // selected entries applied.
                        AiRelayOtherExceptDuplicateList = (List<ExtAppSupportData>)item.Value;
                        break;
                    case 10272:
                        AiRelaySelectedList = (List<ExtAppSupportData>)item.Value;
                        break;
                    case 10169:
                        _wordModel.AiRelayFirmHyperLinkUri = (string)item.Value;
                        break;
                }
            }
        }

        /// <summary>引数用データクラス作成（Viewに引き渡す引数用）</summary>
        /// <returns>渡すViewに引き渡す引数用のデータをまとめたリスト</returns>
        public override List<ViewItemData> GetItemData()
        {
            // Returns the column list, device table and folder path as three items, each in its
            // own ViewItemData.
            List<ViewItemData> ret = new List<ViewItemData>();

            ViewItemData wkData = new ViewItemData();

            wkData.ItemID = 10115;
            wkData.Value = ColumnList;
            ret.Add(wkData);

            wkData = new ViewItemData();
            wkData.ItemID = 10116;
            wkData.Value = DeviceDataTable;
            ret.Add(wkData);

            wkData = new ViewItemData();
            wkData.ItemID = 10119;
            wkData.Value = FirmFolderPath;
            ret.Add(wkData);

            return ret;
        }
        
        /// <summary>
        /// タスク数が指定数より多い場合のメッセージを表示
        /// </summary>
        /// <returns>true OK押下、false キャンセル押下</returns>
        private bool MsgNumberLimit()
        {
            var showMassage = new MessageBoxManager();
            showMassage.ThemeType = this._themeLorD;
            showMassage.WindowTitle = WordModel.MsgTitleConfirm;
            // OptionParallelCnt fills the first placeholder of the localized limit text.
            showMassage.TextMessage = string.Format(WordModel.MsgNumLimitNX100, this.OptionParallelCnt);
            showMassage.MsgBoxButton = MessageBoxButton.OKCancel;
            showMassage.MsgBoxImage = MessageBoxImage.Asterisk;

            // Any result other than OK counts as cancel.
            if (showMassage.OpenMessageBox() == MessageBoxResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        /// <summary>スタートボタン活性条件判定</summary>
        /// <returns></returns>
        private bool IsStartEnable()
        {
            // Requires a checkbox column, at least one ticked row reported by the grid, and a
            // non-empty table.
            if (_isCheckCol == true && DgCheckCount > 0 &&
                DeviceDataTable != null && DeviceDataTable.Rows != null && DeviceDataTable.Rows.Count > 0)
            {
                // With no row filter, the grid's count alone decides.
                if (string.IsNullOrEmpty(DeviceDataTable.DefaultView.RowFilter))
                {
                    return true;
                }
                else
                {
                    // With a filter, at least one visible row must be ticked. ToTable copies only
                    // the filtered rows, so a tick hidden by the filter does not enable start.
                    foreach (DataRow row in DeviceDataTable.DefaultView.ToTable().Rows)
                    {
                        if ((bool)row[Define.DataGridColumnName.Check])
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        #region 内部クラス
        /// <summary>FirmConfirmView の Wording用モデル</summary>
        public class WordModel_FirmConfirmView
        {
            #region wordのプロパティ
            /// <summary>アップデート確認メッセージ</summary>
            public string UpdateMessage { get; set; }

            /// <summary>ファームファイル参照</summary>
            public string FirmFolder { get; set; }

            /// <summary>開始ボタン</summary>
            public string Start { get; set; }

            /// <summary>[NEW] ExtApplicatioN ダウンロードリンク</summary>
            public string ExtDownloadText { get; set; }

            /// <summary>[NEW] ExtApplicatioN ダウンロードリンク ツールチップ</summary>
            public string ExtDownloadTextToolTip { get; set; }

            /// <summary>[NEW] ExtApplicatioN ダウンロードリンク URI</summary>
            public string ExtHyperLinkUri { get; set; }

            /// <summary>[NEW] CAM_FIRM_FW_UPDATE_LINK ダウンロードリンク</summary>
            public string CamDownloadText { get; set; }

            /// <summary>[NEW] CAM_FIRM_FW_UPDATE_LINK ダウンロードリンク ツールチップ </summary>
            public string CamDownloadTextToolTip { get; set; }

            /// <summary>[NEW] CAM_FIRM_FW_UPDATE_LINK ダウンロードリンク URI </summary>
            public string CamFirmHyperLinkUri { get; set; }

            /// <summary>お知らせメッセージタイトル</summary>
            public string MsgTitleConfirm { get; set; }

            /// <summary>[NEW] ファームアップ並列数が上限に達している時のメッセージ</summary>
            public string MsgNumLimitNX100 { get; set; }

            /// <summary>[NEW] ImageAI-Relay更新パッケージ ダウンロードリンク</summary>
            public string AiRelayDownloadText { get; set; }

            /// <summary>[NEW] ImageAI-Relay更新パッケージ ダウンロードリンク ツールチップ</summary>
            public string AiRelayDownloadTextToolTip { get; set; }

            /// <summary>[NEW] ImageAI-Relay更新パッケージ ダウンロードリンク用 URL </summary> 
            public string AiRelayFirmHyperLinkUri { get; set; }

            #endregion
            /// <summary>表示文字設定</summary>
            public void SetWord()
            {
                // Each text comes from the shared wording table by a fixed ID. UpdateMessage and
                // the three link URIs are not set here.
                FirmFolder = SharedInstance.Wording.GetWord(13160005);
                Start = SharedInstance.Wording.GetWord(11140005);
                ExtDownloadText = SharedInstance.Wording.GetWord(13600305);
                ExtDownloadTextToolTip = SharedInstance.Wording.GetWord(13600306);
                CamDownloadText = SharedInstance.Wording.GetWord(13600307);
                CamDownloadTextToolTip = SharedInstance.Wording.GetWord(13600308);
                MsgTitleConfirm = SharedInstance.Wording.GetWord(11130047);
                MsgNumLimitNX100 = SharedInstance.Wording.GetWord(13160022);
                AiRelayDownloadText = SharedInstance.Wording.GetWord(13600357);
                AiRelayDownloadTextToolTip = SharedInstance.Wording.GetWord(13600358);

            }
        }

        /// <summary>
        /// AiRelay用チェックボックス挙動制御
        /// </summary>
        public class CheckBoxModel : INotifyPropertyChanged
        {
            /// <summary>
            /// Camera boxes carry a word ID and a digit; app boxes carry an ExtAppSupportData.
            /// Which of the two is set decides the branch taken by SetWord, GetFilterStr and
            /// FindModel.
            /// </summary>
            private bool _isChecked;
            private bool _isEnabled;
            private string _dispText;

            // カメラNo.1～4制御情報
            private int? m_CameraNoWordId;

            // アプリストア制御情報
            private ExtAppSupportData m_ExtAppSupportData;

            // どちらも何かしらの更新があった場合、紐づいたVMの処理を行う為のActionコールバック
            private Action<CheckBoxModel> m_CheckedAction;

            /// <summary>
            /// チェック状態
            /// </summary>
            public bool IsChecked
            {
                get { return _isChecked; }
                set
                {
                    _isChecked = value;
                    // The view model is called on every assignment, even when the value is
                    // unchanged, and before the property change is raised.
                    if (m_CheckedAction != null)
                    {
                        m_CheckedAction(this);
                    }
                    this.OnPropertyChanged("IsChecked");
                }
            }

            /// <summary>
            /// 活性、非活性
            /// </summary>
            public bool IsEnabled
            {
                get { return _isEnabled; }
                set
                {
                    _isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }

            /// <summary>
            /// 表示メッセージ
            /// </summary>
            public string DispText
            {
                get { return _dispText; }
                set
                {
                    _dispText = value;
                    OnPropertyChanged("DispText");
                }
            }

            private string m_CameraNo;

            /// <summary>
            ///  コンストラクタ アプリストアのチェックボックス用
            /// </summary>
            /// <param name="data"></param>
            /// <param name="checkedAction"></param>
            public CheckBoxModel(ExtAppSupportData data, Action<CheckBoxModel> checkedAction)
            {
                // The callback is attached later through the application dispatcher at Background
                // priority. IsChecked writes made before that queued action runs, such as the Init
                // and ticking right after creation, therefore do not call the view model.
                this.m_ExtAppSupportData = data;

                // 返して良いかわからず、一旦Appに依存させる
                Application.Current.Dispatcher.BeginInvoke(new Action(
                    () => { m_CheckedAction = checkedAction; })
                    , DispatcherPriority.Background, null);
            }
            
            /// <summary>
            /// コンストラクタ カメラNoのチェックボックス用
            /// </summary>
            /// <param name="no"></param>
            /// <param name="checkedAction"></param>
            public CheckBoxModel(string no, Action<CheckBoxModel> checkedAction)
            {
                // Camera boxes use word 11130005 for their label and keep the digit as text.
                this.m_CameraNoWordId = 11130005;
                this.m_CameraNo = no;

                // 返して良いかわからず、一旦Appに依存させる
                Application.Current.Dispatcher.BeginInvoke(new Action(
                    () => { m_CheckedAction = checkedAction;})
                    , DispatcherPriority.Background, null);
            }

            /// <summary>
            /// 初期化(表示名を更新する前提で処理)
            /// </summary>
            public void Init()
            {
                // The box is unticked while still enabled, so an attached callback sees it as
                // enabled but unticked during that rebuild.
                IsChecked = false;
                IsEnabled = false;
                SetWord();
            }

            /// <summary>
            /// 表示名を更新する
            /// </summary>
            public void SetWord()
            {
                // A camera label is the camera word followed by the digit; an app label is the
                // entry's display word.
                if (this.m_CameraNoWordId != null)
                {
                    // カメラNo.1～4
                    DispText = string.Format(STR_CAMERA_WORD_FORMAT
                        , SharedInstance.Wording.GetWord(m_CameraNoWordId.Value)
                        , this.m_CameraNo);
                }
                else if (this.m_ExtAppSupportData != null)
                {
                    // アプリストア情報
                    DispText = this.m_ExtAppSupportData.GetDispWord();
                }
            }
    
            /// <summary>
            /// フィルター用絞込みTAG作成用 カメラNoか、アプリストアかで分けてるのは、カメラNoの場合、指定文字のOnly制御が必要になる為
            /// </summary>
            /// <returns></returns>
            public string GetFilterStr()
            {
                // カメラNo.1～4
                if (!string.IsNullOrEmpty(this.m_CameraNo))
                {
                    // The camera filter text is a separate localized format with the digit
                    // inserted, so it can differ from the label.
                    return string.Format(SharedInstance.Wording.GetWord(13600254), this.m_CameraNo);
                }

                // その他
                return DispText;
            }

            public string GetAiRelayFilterStr(ExtAppSupportData data)
            {
                // Ignores this model and returns the display word of the given entry.
                return data.GetDispWord();
            }

            /// <summary>
            /// この情報に紐づく情報かの判定 情報＝カメラNo or アプリストア 情報
            /// </summary>
            /// <param name="findKey"></param>
            /// <returns></returns>
            public bool FindModel(object findKey)
            {
                // Entries are matched by WordId, and strings by exact equality with the camera
                // digit. Any other key type never matches.
                if (findKey as ExtAppSupportData != null) // アプリストアAiRelay
                {
                    return this.m_ExtAppSupportData != null && ((ExtAppSupportData)findKey).WordId == this.m_ExtAppSupportData.WordId;
                }
                else if (findKey as string != null)  // カメラNo.1～4
                {
                    return (string)findKey == this.m_CameraNo;
                }

                return false;
            }

            public event PropertyChangedEventHandler PropertyChanged;
            public void OnPropertyChanged([CallerMemberName] string info = "")
            {
                // The default property name is the calling member's name, supplied by
                // CallerMemberName.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion
    }
}
