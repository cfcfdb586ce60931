/*
 * Backs a WPF screen that shows capture results for two detection areas: a device grid, a framed
 * still image, and eleven metric rows, each with a value, advice text and a colour. SetItemData
 * receives the data. It caches the full device table, stores each area's advice list and loads the
 * image file. DeviceFilter then rebuilds the shown table from that cache for the selected area and
 * vehicle ID, and changing SelectedArea also reloads the metric rows through
 * LoadAdjustedAdjustmentAreaContent. Several commands only raise numbered admin-console events,
 * and every screen text comes from SharedInstance.Wording by numeric ID.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// View model for the screen. Its shared state is the cached full device table, the two advice
    /// lists, the selected area index and the two combo texts. DeviceFilter and the advice loader
    /// both read this state, so it must be current before either runs. Area1State, Area2State and
    /// NetState are public fields that raise no notification, and in this class they are read only
    /// by the advice loader.
    /// </summary>
    public class NumberCatchConfirmViewModel : ViewModelBase
    {
        #region 定数
        /// <summary>
        /// この画面の基準幅ピクセル値
        /// </summary>
        private const int VIEWWIDTHBASE = 1280;
        /// <summary>
        /// この画面の基準高さピクセル値
        /// </summary>
        private const int VIEWHEIGHTBASE = 800;
        #endregion

        #region 定義
        /// <summary>
        /// Holder of the localized texts that the view binds through WordModel. Its properties
        /// raise no change notification. After changing any of them, the outer view model must
        /// raise "WordModel" itself, as SetWord and LoadAdjustedAdjustmentAreaContent do. Otherwise
        /// the view keeps showing the old text.
        /// </summary>
        public class WordModel_NumberCatchConfirmView
        {
            public string TopText { get; set; }
            public string SearchFilter { get; set; }
            public string BtnNewCaptureTooltip { get; set; }
            public string BtnOpenFolderTooltip { get; set; }
            public string BtnStartContent { get; set; }
            public string BtnStartTooltip { get; set; }
            public string BtnCameraReset { get; set; }
            public string BtnCameraResetTooltip { get; set; }
            public string LblDataCountTitle { get; set; }
            /// <summary>
            /// Captions of the metric rows. They share their names with the outer view model's
            /// value properties, but they are separate strings that hold only the row labels. The
            /// numbers shown beside them live in the outer class.
            /// </summary>
            public string AppropriateRateOfPixelsNumber { get; set; }
            public string AppropriateRateOfPlateTilt { get; set; }
            public string AppropriateRateOfBrightnessDifference { get; set; }
            public string InternalRatioOfDetectionArea { get; set; }
            public string MatchRateOfRecognitionResults_LandTransportBranch { get; set; }
            public string MatchRateOfRecognitionResults_VehicleType { get; set; }
            public string MatchRateOfRecognitionResults_Type { get; set; }
            public string MatchRateOfRecognitionResults_SerialNumber { get; set; }
            public string NumberOfRecognitionResults { get; set; }
            /// <summary>
            /// Caption of the data-loss row. LoadAdjustedAdjustmentAreaContent reloads it from the
            /// same wording ID on every load, so a language change reaches it on the next area load
            /// too. It is not the outer DataLossRate value property, which has the same name.
            /// </summary>
            public string DataLossRate { get; set; }
            public string MissingReceivedPacket { get; set; }
            public string DetectArea1 { get; set; }
            public string DetectArea2 { get; set; }
            public string CarID { get; set; }
            public string AllCarID { get; set; }
            public string BtnChangeViewTooltip { get; set; }
            public string SettingView { get; set; }
            public string SettingViewTooltip { get; set; }
            public string GuidanceTooltip { get; set; }
            public string TopTitleText { get; set; }
            public string PlateWidthText { get; set; }
            public string PlateTiltText { get; set; }
            public string PoorBrightnessText { get; set; }
            public string DetectionAreaText { get; set; }
            public string ExtractionExpressText { get; set; }
            public string SaveText { get; set; }
            public string SaveToolTip { get; set; }
            public string Area1Text { get; set; }
            public string Area2Text { get; set; }

            /// <summary>
            /// Reads every text from SharedInstance.Wording by its numeric ID and keeps no other
            /// copy. Calling it again re-reads all of them, which is how a language switch reaches
            /// this holder through the outer SetWord override.
            /// </summary>
            public void SetWord()
            {
                TopText = SharedInstance.Wording.GetWord(50008);
                SearchFilter = SharedInstance.Wording.GetWord(11140009);
                BtnNewCaptureTooltip = SharedInstance.Wording.GetWord(50009);
                BtnOpenFolderTooltip = SharedInstance.Wording.GetWord(50153);
                BtnStartContent = SharedInstance.Wording.GetWord(50027);
                BtnStartTooltip = SharedInstance.Wording.GetWord(50028);
                BtnCameraReset = SharedInstance.Wording.GetWord(50181);
                BtnCameraResetTooltip = SharedInstance.Wording.GetWord(50182);
                // The title is followed by " : ", so a count can be appended directly.
                StringBuilder sbDataCountTitle = new StringBuilder();
                sbDataCountTitle.Append(SharedInstance.Wording.GetWord(11130030));
                sbDataCountTitle.Append(" : ");
                LblDataCountTitle = sbDataCountTitle.ToString();
                AppropriateRateOfPixelsNumber = SharedInstance.Wording.GetWord(50085);
                AppropriateRateOfPlateTilt = SharedInstance.Wording.GetWord(50086);
                AppropriateRateOfBrightnessDifference = SharedInstance.Wording.GetWord(50087);
                InternalRatioOfDetectionArea = SharedInstance.Wording.GetWord(50088);
                MatchRateOfRecognitionResults_LandTransportBranch = SharedInstance.Wording.GetWord(50175);
                MatchRateOfRecognitionResults_VehicleType = SharedInstance.Wording.GetWord(50176);
                MatchRateOfRecognitionResults_Type = SharedInstance.Wording.GetWord(50177);
                MatchRateOfRecognitionResults_SerialNumber = SharedInstance.Wording.GetWord(50178);
                NumberOfRecognitionResults = SharedInstance.Wording.GetWord(50089);
                DataLossRate = SharedInstance.Wording.GetWord(50130);
                MissingReceivedPacket = SharedInstance.Wording.GetWord(50092);
                DetectArea1 = SharedInstance.Wording.GetWord(50093);
                DetectArea2 = SharedInstance.Wording.GetWord(50094);
                CarID = SharedInstance.Wording.GetWord(50095);
                // Same composed text as the "all" entry used for the area selectors.
                AllCarID = SharedInstance.Wording.GetWord(50096) + " (" + SharedInstance.Wording.GetWord(50125) + ")";
                BtnChangeViewTooltip = SharedInstance.Wording.GetWord(50118);
                SettingView = SharedInstance.Wording.GetWord(50098);
                SettingViewTooltip = SharedInstance.Wording.GetWord(50119);
                GuidanceTooltip = SharedInstance.Wording.GetWord(50099);
                TopTitleText = SharedInstance.Wording.GetWord(50144);
                PlateWidthText = SharedInstance.Wording.GetWord(50145);
                PlateTiltText = SharedInstance.Wording.GetWord(50146);
                PoorBrightnessText = SharedInstance.Wording.GetWord(50147);
                DetectionAreaText = SharedInstance.Wording.GetWord(50148);
                ExtractionExpressText = SharedInstance.Wording.GetWord(50157);
                SaveText = SharedInstance.Wording.GetWord(50149);
                Area1Text = SharedInstance.Wording.GetWord(50150);
                Area2Text = SharedInstance.Wording.GetWord(50151);
                SaveToolTip = SharedInstance.Wording.GetWord(50138);
            }
        }

        #endregion

        #region メンバ変数
        private WordModel_NumberCatchConfirmView _wordModel;
        /// <summary>
        /// Font size for the mid-level titles. The constructor copies it from the base class's
        /// scaled 13px size.
        /// </summary>
        private double _middleTitleFontSize;
        /// <summary>
        /// Table bound to the device grid. Once a table has been delivered, this holds a filtered
        /// copy that DeviceFilter builds from the cached full table, not the delivered instance
        /// itself.
        /// </summary>
        private DataTable _deviceDataTable;
        private DataGridCustomFilterSetting _filterSet;
        private List<ComboItemInfo> _filterColItems;
        /// <summary>
        /// Column used by the text filter. InitFilter sets it to -1, and each change re-runs
        /// FilteringProcess through the setter.
        /// </summary>
        private int _filterColId;
        private string _filterString;
        private FilterManager _filterMgr;
        private List<DataGridCustomColumnData> _columnList;
        /// <summary>
        /// IDs of the rows that match the text filter. This class only clears it. Its count becomes
        /// DataCount only while a non-empty filter word is also set, as SetDataCount checks.
        /// </summary>
        private List<int> _filterUniqueIdList;
        /// <summary>
        /// Number shown after the data-count caption. SetDataCount picks it, and DeviceFilter also
        /// sets it directly to the area row count.
        /// </summary>
        private int _dataCount;
        /// <summary>
        /// Row count of the table currently shown. SetDataCount falls back to it whenever no text
        /// filter applies.
        /// </summary>
        private int _dtRowsMaxNum;
        private string _projectNameContent;
        private List<string> _fullVehicleArea1ID;
        private List<string> _fullVehicleArea2ID;
        /// <summary>
        /// Result path. Storing it also derives ProjectNameContent, but only when the path contains
        /// the NumberCatch folder marker.
        /// </summary>
        private string _resultCsvFilePath;
        /// <summary>
        /// Vehicle-ID and advice parts split from the area combo texts, or "all". DeviceFilter uses
        /// only the vehicle-ID part, and only when that area's combo text is not the composed "all"
        /// entry.
        /// </summary>
        private string _selectedPlateTypeArea1;
        private string _selectedPlateTypeArea2;
        private string _selectedAdviceNumberArea1;
        private string _selectedAdviceNumberArea2;
        /// <summary>
        /// Index of the selected area. 0 is area 1, and the other branches in this class treat any
        /// other value as area 2.
        /// </summary>
        private int _selectedArea;
        /// <summary>
        /// Advice lists per area, null until delivered. The position of each entry in a list picks
        /// the metric row it fills.
        /// </summary>
        private List<LprAdviceInfo> _area1AdjustData;
        private List<LprAdviceInfo> _area2AdjustData;
        /// <summary>
        /// Values, captions and brushes of the eleven metric rows. ClearAdvice empties the values
        /// and descriptions, but only the loader replaces the brushes.
        /// </summary>
        private string _appropriateRateOfPixelsNumber;
        private string _appropriateRateOfPlateTilt;
        private string _appropriateRateOfBrightnessDifference;
        private string _internalRatioOfDetectionArea;
        private string _matchRateOfRecognitionResults_LandTransportBranch;
        private string _matchRateOfRecognitionResults_VehicleType;
        private string _matchRateOfRecognitionResults_Type;
        private string _matchRateOfRecognitionResults_SerialNumber;
        private string _numberOfRecognitionResults;
        private string _dataLossRate;
        private string _missingReceivedPacket;
        private string _appropriateRateOfPixelsNumberDescription;
        private SolidColorBrush _appropriateRateOfPixelsNumberColor;
        private string _appropriateRateOfPlateTiltDescription;
        private SolidColorBrush _appropriateRateOfPlateTiltColor;
        private string _appropriateRateOfBrightnessDifferenceDescription;
        private SolidColorBrush _appropriateRateOfBrightnessDifferenceColor;
        private string _internalRatioOfDetectionAreaDescription;
        private SolidColorBrush _internalRatioOfDetectionAreaColor;
        private string _matchRateOfRecognitionResults_LandTransportBranchDescription;
        private SolidColorBrush _matchRateOfRecognitionResults_LandTransportBranchColor;
        private string _matchRateOfRecognitionResults_VehicleTypeDescription;
        private SolidColorBrush _matchRateOfRecognitionResults_VehicleTypeColor;
        private string _matchRateOfRecognitionResults_TypeDescription;
        private SolidColorBrush _matchRateOfRecognitionResults_TypeColor;
        private string _matchRateOfRecognitionResults_SerialNumberDescription;
        private SolidColorBrush _matchRateOfRecognitionResults_SerialNumberColor;
        private string _numberOfRecognitionResultsDescription;
        private SolidColorBrush _numberOfRecognitionResultsColor;
        private string _dataLossRateDescription;
        private SolidColorBrush _dataLossRateColor;
        private string _missingReceivedPacketDescription;
        private SolidColorBrush _missingReceivedPacketColor;
        /// <summary>
        /// Combo texts for each area. Each holds either the composed "all" entry or a "vehicle
        /// (advice)" text, which the selection handlers split into the selected fields above.
        /// </summary>
        private string _area1NumberSelected;
        private string _area2NumberSelected;
        private Visibility _isShowArea1Combox;
        private Visibility _isShowArea2Combox;
        private Visibility _isShowAreaAdvice;
        private bool _isScrollToEnd;
        private bool _newCaptureIsEnable;
        private Visibility _isDeviceListShow;
        private Visibility _isPlatePositionConfirmShow;
        /// <summary>
        /// Last loaded framed still, frozen, together with the folder it came from.
        /// </summary>
        private BitmapImage _frameImage;
        private string _imageFilePath;
        /// <summary>
        /// Check marks for metric rows 0 to 3, plus the extraction option. Each setter raises event
        /// 1114.
        /// </summary>
        private bool _isPlateWidthChecked;
        private bool _isPlateTiltChecked;
        private bool _isPoorBrightnessChecked;
        private bool _isDetectionAreaChecked;
        private bool _isExtractionExpressEnabled;
        /// <summary>
        /// Foreground brushes for the two area number selectors. Each is either the ForeColorBase
        /// resource or grey.
        /// </summary>
        private SolidColorBrush _isArea1SelectNumberShow;
        private SolidColorBrush _isArea2SelectNumberShow;
        /// <summary>
        /// Public state flags without change notification. False for the shown area makes the
        /// advice loader show placeholders, and NetState then decides the missing-packet row. A
        /// change has no visible effect until advice is loaded again.
        /// </summary>
        public bool Area1State;
        public bool Area2State;
        public bool NetState;
        /// <summary>
        /// Unfiltered device table as last delivered. DeviceFilter selects from it on every run. It
        /// keeps its old value when a null table arrives.
        /// </summary>
        private DataTable _tempAllDeviceDataDataTable;   // 取得値を退避
        /// <summary>
        /// True while the plate-position view is shown and the device list hidden. The constructor
        /// starts it true, and ChangedView flips it together with both visibilities.
        /// </summary>
        private bool isDeivceListView = true;
        #endregion

        #region コマンド
        /// <summary>
        /// 新規取得コマンド
        /// </summary>
        public DelegateCommand NewCaptureCommand { get; private set; }
        /// <summary>
        /// カメラ/一括画面切換コマンド
        /// </summary>
        public DelegateCommand ChangedViewCommand { get; private set; }
        /// <summary>
        /// ナンバー取得情報フォルダを開くコマンド
        /// </summary>
        public DelegateCommand OpenResultCsvCommand { get; private set; }
        /// <summary>
        ///エリア１セクションボックス変更コマンド
        /// </summary>
        public DelegateCommand Area1SelectItemChangedCommand { get; private set; }
        /// <summary>
        ///エリア２セクションボックス変更コマンド
        /// </summary>
        public DelegateCommand Area2SelectItemChangedCommand { get; private set; }
        /// <summary>
        /// 説明設定画面に戻る場合の更新処理
        /// </summary>
        public DelegateCommand NumberCatchSetViewCommand { get; private set; }
        /// <summary>
        /// 保存コマンド
        /// </summary>
        public TCommand SaveCommand { get; private set; }
        /// <summary>
        /// ナンバー取得情報の再解析を行う
        /// </summary>
        public DelegateCommand MouseLeftClickButtonDownCommand { get; private set; }

   /// <summary>
        /// カメラリセット
        /// </summary>
        public DelegateCommand CameraResetCommand { get; private set; }
        /// <summary>
        /// 手動で解析を開始する
        /// </summary>
        public DelegateCommand OpenNumberCatchManualCommand { get; private set; }

        #endregion

        #region プロパティ
        /// <summary>
        /// The setter raises no notification. SetWord and LoadAdjustedAdjustmentAreaContent raise
        /// "WordModel" themselves after they change texts inside it.
        /// </summary>
        public WordModel_NumberCatchConfirmView WordModel
        {
            get
            {
                return _wordModel;
            }
            set
            {
                _wordModel = value;
            }
        }

        public double MiddleTitleFontSize
        {
            get { return this._middleTitleFontSize; }
            set
            {
                this._middleTitleFontSize = value;
                this.RaisePropertyChanged("MiddleTitleFontSize");
            }
        }

        /// <summary>
        /// DeviceFilter assigns a fresh empty clone here, which raises the notification, and then
        /// imports the rows into that same instance. The view therefore receives the table object
        /// first and its rows afterwards.
        /// </summary>
        public DataTable DeviceDataTable
        {
            get
            {
                return _deviceDataTable;
            }
            set
            {
                _deviceDataTable = value;
                // While SuspendFlag is true, the table changes without notifying the view. The
                // caller must raise the notification after clearing the flag.
                if (!this.SuspendFlag)
                {
                    this.RaisePropertyChanged("DeviceDataTable");
                }
            }
        }

        /// <summary>
        /// Starts false. Within this class it is only read, by the DeviceDataTable setter.
        /// </summary>
        public bool SuspendFlag { get; set; }
        /// <summary>
        /// データグリッド絞り込み条件クラス
        /// </summary>
        public DataGridCustomFilterSetting FilterSet
        {
            get { return this._filterSet; }
            set
            {
                this._filterSet = value;
                this.RaisePropertyChanged("FilterSet");
                // Every filter change recalculates the shown row count.
                SetDataCount();
            }
        }

        /// <summary>
        /// フィルター対象コンボボックス項目配列
        /// </summary>
        public List<ComboItemInfo> FilterColItems
        {
            get { return this._filterColItems; }
            set
            {
                this._filterColItems = value;
                this.RaisePropertyChanged("FilterColItems");
            }
        }
        
        /// <summary>
        /// 検索条件詳細のカラム項目
        /// </summary>
        public int FilterColId
        {
            get { return this._filterColId; }
            set
            {
                this._filterColId = value;
                this.RaisePropertyChanged("FilterColId");
                // Changing the column re-runs the filter, and through FilterSet also the count.
                this.FilteringProcess();
            }
        }
        /// <summary>
        /// 検索条件詳細の絞り込み文字列
        /// </summary>
        public string FilterString
        {
            get { return this._filterString; }
            set
            {
                this._filterString = value;
                this.RaisePropertyChanged("FilterString");
                this.FilteringProcess();
                // SetDataCount runs twice here: once through the FilterSet setter and once
                // directly, which covers the empty-text path where FilterSet is set to null.
                SetDataCount();
            }
        }

        /// <summary>
        /// Setting this alone does not rebuild the filter. SetItemData follows it with InitFilter,
        /// so the FilterManager and the filter combo items match the new columns.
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

        /// <summary>
        /// Setting it only notifies and does not recount. The count is recomputed on the next
        /// FilterSet or FilterString change.
        /// </summary>
        public List<int> FilterUniqueIdList
        {
            get { return this._filterUniqueIdList; }
            set
            {
                this._filterUniqueIdList = value;
                this.RaisePropertyChanged("FilterUniqueIdList");
            }
        }

        public int DataCount
        {
            get
            {
                return _dataCount;
            }
            set
            {
                _dataCount = value;
                this.RaisePropertyChanged("DataCount");
            }
        }

        /// <summary>
        /// Holds the row count of the area-filtered table once DeviceFilter has run. SetItemData
        /// sets the raw count first, and 0 when a null table arrives.
        /// </summary>
        public int DtRowsMaxNum
        {
            get
            {
                return _dtRowsMaxNum;
            }
            set
            {
                // No notification is raised. The view sees the value only through DataCount.
                _dtRowsMaxNum = value;
            }
        }

        /// <summary>
        /// In this class it is set only by the ResultCsvFilePath setter, in the form last part,
        /// camera folder, site folder, joined by underscores.
        /// </summary>
        public string ProjectNameContent
        {
            get
            {
                return _projectNameContent;
            }
            set
            {
                _projectNameContent = value;
                RaisePropertyChanged("ProjectNameContent");
            }
        }

        /// <summary>
        /// Vehicle ID lists per area. They are stored and notified as delivered, and no other code
        /// in this class reads them.
        /// </summary>
        public List<string> FullVehicleArea1ID
        {
            get
            {
                return _fullVehicleArea1ID;
            }
            set
            {
                _fullVehicleArea1ID = value;
                RaisePropertyChanged("FullVehicleArea1ID");
            }
        }

        /// <summary>
        /// Area 2 counterpart of FullVehicleArea1ID, also filled only from SetItemData.
        /// </summary>
        public List<string> FullVehicleArea2ID
        {
            get
            {
                return _fullVehicleArea2ID;
            }
            set
            {
                _fullVehicleArea2ID = value;
                RaisePropertyChanged("FullVehicleArea2ID");
            }
        }

        /// <summary>
        /// Private auto-property that serves as the backing store of IsDetectArea. The constructor
        /// sets it to true without raising a notification.
        /// </summary>
        private bool _isDetectArea { get; set; }
        /// <summary>
        /// 検知エリア表示
        /// </summary>
        public bool IsDetectArea
        {
            get { return this._isDetectArea; }
            set
            {
                this._isDetectArea = value;
                this.RaisePropertyChanged("IsDetectArea");
            }
        }

        /// <summary>
        /// Storing a null value throws at the IndexOf call below, after the field has already been
        /// assigned, so the path field and the view can differ until a later notification.
        /// </summary>
        public string ResultCsvFilePath
        {
            get
            {
                return _resultCsvFilePath;
            }
            set
            {
                _resultCsvFilePath = value;
                
                // The path is expected to hold a "NumberCatch" folder followed by a site folder, a
                // camera folder and a final part. If the marker is absent, ProjectNameContent
                // keeps its previous value and only the path is stored.
                var index = _resultCsvFilePath.IndexOf("NumberCatch");
                if (index >= 0)
                {
                    try
                    {
                        // The 12 characters skipped are the 11 of "NumberCatch" plus the one
                        // separator after it. For "...\NumberCatch\SiteA\01_02\X" this leaves
                        // "SiteA\01_02\X".
                        string strTmp = _resultCsvFilePath.Substring(index + 12);
                        // 現場名部分抽出
                        string strFieldName = strTmp.Substring(0, strTmp.IndexOf("\\"));
                        // Drops the site name and the separator after it. For "SiteA\01_02\X" this
                        // leaves "01_02\X".
                        strTmp = strTmp.Substring(strFieldName.Length + 1);

                        // カメラ名部分：精算機番号_カメラ番号 を抽出
                        string strCameraName = strTmp.Substring(0, strTmp.IndexOf("\\"));
                        // Everything after the camera folder, including any further separators,
                        // becomes the last part. For "01_02\X\Y" the last part is "X\Y".
                        strTmp = strTmp.Substring(strCameraName.Length + 1);

                        // 表示結果(現場名_(精算機番号_カメラ番号))の形式になるよう生成
                        string strNo = strTmp;
                        // The parts are joined in reverse order of the path: last part, then
                        // camera, then site. The example gives "X_01_02_SiteA".
                        ProjectNameContent = strNo + "_" + strCameraName + "_" + strFieldName;
                    }
                    catch
                    {
                        // Any parse failure surfaces as a bare Exception, and the property-changed
                        // notification below is not raised.
                        throw new System.Exception();
                    }
                }

                // Reached only when the marker was absent or all three parts were parsed.
                this.RaisePropertyChanged("ResultCsvFilePath");
            }
        }

        /// <summary>
        /// Written by the area 1 selection handler and by the constructor. DeviceFilter reads it as
        /// the VehicleID value to match.
        /// </summary>
        public string SelectedPlateTypeArea1
        {
            get
            {
                return _selectedPlateTypeArea1;
            }
            set
            {
                _selectedPlateTypeArea1 = value;
                RaisePropertyChanged("SelectedPlateTypeArea1");
            }
        }

        public string SelectedPlateTypeArea2
        {
            get
            {
                return _selectedPlateTypeArea2;
            }
            set
            {
                _selectedPlateTypeArea2 = value;
                RaisePropertyChanged("SelectedPlateTypeArea2");
            }
        }

        /// <summary>
        /// Advice part of the area 1 combo text, or "all". It is stored and notified, but filtering
        /// does not use it.
        /// </summary>
        public string SelectedAdviceNumberArea1
        {
            get
            {
                return this._selectedAdviceNumberArea1;
            }
            set
            {
                this._selectedAdviceNumberArea1 = value;
                RaisePropertyChanged("SelectedAdviceNumberArea1");
            }
        }

        public string SelectedAdviceNumberArea2
        {
            get
            {
                return this._selectedAdviceNumberArea2;
            }
            set
            {
                this._selectedAdviceNumberArea2 = value;
                RaisePropertyChanged("SelectedAdviceNumberArea2");
            }
        }

        /// <summary>
        /// Bound to the area selector. Setting it, even to the value it already has, switches the
        /// combos, refilters the rows and reloads the advice rows.
        /// </summary>
        public int SelectedArea
        {
            get
            {
                return this._selectedArea;
            }
            set
            {
                this._selectedArea = value;
                RaisePropertyChanged("SelectedArea");
                // 0 means area 1, and any other value means area 2. Only the combo for that area
                // stays visible.
                if (_selectedArea == 0) // Area1
                {
                    IsShowArea1Combox = Visibility.Visible;
                    IsShowArea2Combox = Visibility.Hidden;
                }
                else // Area2
                {
                    IsShowArea2Combox = Visibility.Visible;
                    IsShowArea1Combox = Visibility.Hidden;
                }
                // The rows are refiltered before the advice is loaded, so both the list and the
                // metrics show the new area.
                DeviceFilter();
                LoadAdjustedAdjustmentAreaContent();
            }
        }

        /// <summary>
        /// SetItemData writes the backing field directly, so this notification fires only when the
        /// property itself is assigned.
        /// </summary>
        public List<LprAdviceInfo> Area1AdjustData
        {
            get
            {
                return this._area1AdjustData;
            }
            set
            {
                this._area1AdjustData = value;
                this.RaisePropertyChanged("Area1AdjustData");
            }
        }

        public List<LprAdviceInfo> Area2AdjustData
        {
            get
            {
                return this._area2AdjustData;
            }
            set
            {
                this._area2AdjustData = value;
                this.RaisePropertyChanged("Area2AdjustData");
            }
        }

        /// <summary>
        /// Value text of metric row 0, taken from the entry at index 0 of the shown area's advice
        /// list. It is empty after ClearAdvice and "-" as a placeholder.
        /// </summary>
        public string AppropriateRateOfPixelsNumber
        {
            get
            {
                return _appropriateRateOfPixelsNumber;
            }
            set
            {
                _appropriateRateOfPixelsNumber = value;
                RaisePropertyChanged("AppropriateRateOfPixelsNumber");
            }
        }

        /// <summary>
        /// Value text of metric row 1, from index 1. The tilt check follows its colour code.
        /// </summary>
        public string AppropriateRateOfPlateTilt
        {
            get
            {
                return _appropriateRateOfPlateTilt;
            }
            set
            {
                _appropriateRateOfPlateTilt = value;
                RaisePropertyChanged("AppropriateRateOfPlateTilt");
            }
        }

        /// <summary>
        /// Value text of metric row 2, from index 2. The brightness check follows its colour code.
        /// </summary>
        public string AppropriateRateOfBrightnessDifference
        {
            get
            {
                return _appropriateRateOfBrightnessDifference;
            }
            set
            {
                _appropriateRateOfBrightnessDifference = value;
                RaisePropertyChanged("AppropriateRateOfBrightnessDifference");
            }
        }

        /// <summary>
        /// Value text of metric row 3, from index 3. ClearAdvice empties it together with its
        /// description.
        /// </summary>
        public string InternalRatioOfDetectionArea
        {
            get
            {
                return _internalRatioOfDetectionArea;
            }
            set
            {
                _internalRatioOfDetectionArea = value;
                RaisePropertyChanged("InternalRatioOfDetectionArea");
            }
        }

        /// <summary>
        /// Match-rate rows 4 to 7 show a value, advice and colour, but unlike rows 0 to 3 they set
        /// no check mark.
        /// </summary>
        public string MatchRateOfRecognitionResults_LandTransportBranch
        {
            get
            {
                return this._matchRateOfRecognitionResults_LandTransportBranch;
            }
            set
            {
                this._matchRateOfRecognitionResults_LandTransportBranch = value;
                RaisePropertyChanged("MatchRateOfRecognitionResults_LandTransportBranch");
            }
        }

        public string MatchRateOfRecognitionResults_VehicleType
        {
            get
            {
                return this._matchRateOfRecognitionResults_VehicleType;
            }
            set
            {
                this._matchRateOfRecognitionResults_VehicleType = value;
                RaisePropertyChanged("MatchRateOfRecognitionResults_VehicleType");
            }
        }

        public string MatchRateOfRecognitionResults_Type
        {
            get
            {
                return this._matchRateOfRecognitionResults_Type;
            }
            set
            {
                this._matchRateOfRecognitionResults_Type = value;
                RaisePropertyChanged("MatchRateOfRecognitionResults_Type");
            }
        }

        public string MatchRateOfRecognitionResults_SerialNumber
        {
            get
            {
                return _matchRateOfRecognitionResults_SerialNumber;
            }
            set
            {
                _matchRateOfRecognitionResults_SerialNumber = value;
                RaisePropertyChanged("MatchRateOfRecognitionResults_SerialNumber");
            }
        }

        /// <summary>
        /// Value text of metric row 8, from index 8.
        /// </summary>
        public string NumberOfRecognitionResults
        {
            get
            {
                return _numberOfRecognitionResults;
            }
            set
            {
                _numberOfRecognitionResults = value;
                RaisePropertyChanged("NumberOfRecognitionResults");
            }
        }

        /// <summary>
        /// Value text of metric row 9. After the per-list load, LoadAdjustedAdjustmentAreaContent
        /// overwrites it with "-" while a specific vehicle is selected in the shown area.
        /// </summary>
        public string DataLossRate
        {
            get
            {
                return _dataLossRate;
            }
            set
            {
                _dataLossRate = value;
                RaisePropertyChanged("DataLossRate");
            }
        }

        /// <summary>
        /// Value text of metric row 10. With the area state false, it shows "1" unless NetState is
        /// true.
        /// </summary>
        public string MissingReceivedPacket
        {
            get
            {
                return _missingReceivedPacket;
            }
            set
            {
                _missingReceivedPacket = value;
                RaisePropertyChanged("MissingReceivedPacket");
            }
        }

        /// <summary>
        /// Advice text of row 0. It is the entry's Advice for colour codes 1 to 3, and "-" for any
        /// other code.
        /// </summary>
        public string AppropriateRateOfPixelsNumberDescription
        {
            get
            {
                return _appropriateRateOfPixelsNumberDescription;
            }
            set
            {
                _appropriateRateOfPixelsNumberDescription = value;
                RaisePropertyChanged("AppropriateRateOfPixelsNumberDescription");
            }
        }

        /// <summary>
        /// Brush of row 0. A new brush is created on each load. ClearAdvice does not reset it, so a
        /// row that a shorter list does not reach keeps its previous colour.
        /// </summary>
        public SolidColorBrush AppropriateRateOfPixelsNumberColor
        {
            get
            {
                return _appropriateRateOfPixelsNumberColor;
            }
            set
            {
                _appropriateRateOfPixelsNumberColor = value;
                RaisePropertyChanged("AppropriateRateOfPixelsNumberColor");
            }
        }

        public string AppropriateRateOfPlateTiltDescription
        {
            get
            {
                return _appropriateRateOfPlateTiltDescription;
            }
            set
            {
                _appropriateRateOfPlateTiltDescription = value;
                RaisePropertyChanged("AppropriateRateOfPlateTiltDescription");
            }
        }

        public SolidColorBrush AppropriateRateOfPlateTiltColor
        {
            get
            {
                return _appropriateRateOfPlateTiltColor;
            }
            set
            {
                _appropriateRateOfPlateTiltColor = value;
                RaisePropertyChanged("AppropriateRateOfPlateTiltColor");
            }
        }

        public string AppropriateRateOfBrightnessDifferenceDescription
        {
            get
            {
                return _appropriateRateOfBrightnessDifferenceDescription;
            }
            set
            {
                _appropriateRateOfBrightnessDifferenceDescription = value;
                RaisePropertyChanged("AppropriateRateOfBrightnessDifferenceDescription");
            }
        }

        public SolidColorBrush AppropriateRateOfBrightnessDifferenceColor
        {
            get
            {
                return _appropriateRateOfBrightnessDifferenceColor;
            }
            set
            {
                _appropriateRateOfBrightnessDifferenceColor = value;
                RaisePropertyChanged("AppropriateRateOfBrightnessDifferenceColor");
            }
        }

        public string InternalRatioOfDetectionAreaDescription
        {
            get
            {
                return _internalRatioOfDetectionAreaDescription;
            }
            set
            {
                _internalRatioOfDetectionAreaDescription = value;
                RaisePropertyChanged("InternalRatioOfDetectionAreaDescription");
            }
        }

        public SolidColorBrush InternalRatioOfDetectionAreaColor
        {
            get
            {
                return _internalRatioOfDetectionAreaColor;
            }
            set
            {
                _internalRatioOfDetectionAreaColor = value;
                RaisePropertyChanged("InternalRatioOfDetectionAreaColor");
            }
        }

        public string MatchRateOfRecognitionResults_LandTransportBranchDescription
        {
            get
            {
                return this._matchRateOfRecognitionResults_LandTransportBranchDescription;
            }
            set
            {
                this._matchRateOfRecognitionResults_LandTransportBranchDescription = value;
                RaisePropertyChanged("MatchRateOfRecognitionResults_LandTransportBranchDescription");
            }
        }

        public SolidColorBrush MatchRateOfRecognitionResults_LandTransportBranchColor
        {
            get
            {
                return this._matchRateOfRecognitionResults_LandTransportBranchColor;
            }
            set
            {
                this._matchRateOfRecognitionResults_LandTransportBranchColor = value;
                RaisePropertyChanged("MatchRateOfRecognitionResults_LandTransportBranchColor");
            }
        }

        public string MatchRateOfRecognitionResults_VehicleTypeDescription
        {
            get
            {
                return this._matchRateOfRecognitionResults_VehicleTypeDescription;
            }
            set
            {
                this._matchRateOfRecognitionResults_VehicleTypeDescription = value;
                RaisePropertyChanged("MatchRateOfRecognitionResults_VehicleTypeDescription");
            }
        }

        public SolidColorBrush MatchRateOfRecognitionResults_VehicleTypeColor
        {
            get
            {
                return this._matchRateOfRecognitionResults_VehicleTypeColor;
            }
            set
            {
                this._matchRateOfRecognitionResults_VehicleTypeColor = value;
                RaisePropertyChanged("MatchRateOfRecognitionResults_VehicleTypeColor");
            }
        }

        public string MatchRateOfRecognitionResults_TypeDescription
        {
            get
            {
                return this._matchRateOfRecognitionResults_TypeDescription;
            }
            set
            {
                this._matchRateOfRecognitionResults_TypeDescription = value;
                RaisePropertyChanged("MatchRateOfRecognitionResults_TypeDescription");
            }
        }

        public SolidColorBrush MatchRateOfRecognitionResults_TypeColor
        {
            get
            {
                return this._matchRateOfRecognitionResults_TypeColor;
            }
            set
            {
                this._matchRateOfRecognitionResults_TypeColor = value;
                RaisePropertyChanged("MatchRateOfRecognitionResults_TypeColor");
            }
        }

        public string MatchRateOfRecognitionResults_SerialNumberDescription
        {
            get
            {
                return _matchRateOfRecognitionResults_SerialNumberDescription;
            }
            set
            {
                _matchRateOfRecognitionResults_SerialNumberDescription = value;
                RaisePropertyChanged("MatchRateOfRecognitionResults_SerialNumberDescription");
            }
        }

        public SolidColorBrush MatchRateOfRecognitionResults_SerialNumberColor
        {
            get
            {
                return _matchRateOfRecognitionResults_SerialNumberColor;
            }
            set
            {
                _matchRateOfRecognitionResults_SerialNumberColor = value;
                RaisePropertyChanged("MatchRateOfRecognitionResults_SerialNumberColor");
            }
        }

        public string NumberOfRecognitionResultsDescription
        {
            get
            {
                return _numberOfRecognitionResultsDescription;
            }
            set
            {
                _numberOfRecognitionResultsDescription = value;
                RaisePropertyChanged("NumberOfRecognitionResultsDescription");
            }
        }

        public SolidColorBrush NumberOfRecognitionResultsColor
        {
            get
            {
                return _numberOfRecognitionResultsColor;
            }
            set
            {
                _numberOfRecognitionResultsColor = value;
                RaisePropertyChanged("NumberOfRecognitionResultsColor");
            }
        }

        /// <summary>
        /// Description of the data-loss row. It comes from fixed wording IDs, or "-", and never
        /// from the entry's Advice.
        /// </summary>
        public string DataLossRateDescription
        {
            get
            {
                return _dataLossRateDescription;
            }
            set
            {
                _dataLossRateDescription = value;
                RaisePropertyChanged("DataLossRateDescription");
            }
        }

        public SolidColorBrush DataLossRateColor
        {
            get
            {
                return _dataLossRateColor;
            }
            set
            {
                _dataLossRateColor = value;
                RaisePropertyChanged("DataLossRateColor");
            }
        }

        /// <summary>
        /// Description of the missing-packet row. It also comes from fixed wording IDs, or "-", and
        /// never from the entry's Advice.
        /// </summary>
        public string MissingReceivedPacketDescription
        {
            get
            {
                return _missingReceivedPacketDescription;
            }
            set
            {
                _missingReceivedPacketDescription = value;
                RaisePropertyChanged("MissingReceivedPacketDescription");
            }
        }

        public SolidColorBrush MissingReceivedPacketColor
        {
            get
            {
                return _missingReceivedPacketColor;
            }
            set
            {
                _missingReceivedPacketColor = value;
                RaisePropertyChanged("MissingReceivedPacketColor");
            }
        }

        /// <summary>
        /// Text of the area 1 combo. Setting it does not reparse the selection;
        /// Area1SelectItemChangedCommand does that. DeviceFilter and the advice loader compare it
        /// with the composed "all" text.
        /// </summary>
        public string Area1NumberSelected
        {
            get
            {
                return this._area1NumberSelected;
            }
            set
            {
                _area1NumberSelected = value;
                RaisePropertyChanged("Area1NumberSelected");
            }
        }

        public string Area2NumberSelected
        {
            get
            {
                return this._area2NumberSelected;
            }
            set
            {
                _area2NumberSelected = value;
                RaisePropertyChanged("Area2NumberSelected");
            }
        }

        /// <summary>
        /// SelectedArea and the constructor always set the two area combos to opposite
        /// visibilities.
        /// </summary>
        public Visibility IsShowArea1Combox
        {
            get
            {
                return this._isShowArea1Combox;
            }
            set
            {
                _isShowArea1Combox = value;
                RaisePropertyChanged("IsShowArea1Combox");
            }
        }

        public Visibility IsShowArea2Combox
        {
            get
            {
                return this._isShowArea2Combox;
            }
            set
            {
                _isShowArea2Combox = value;
                RaisePropertyChanged("IsShowArea2Combox");
            }
        }

        /// <summary>
        /// Hidden only when both advice lists have arrived and both are empty, as SetItemData
        /// decides.
        /// </summary>
        public Visibility IsShowAreaAdvice
        {
            get
            {
                return this._isShowAreaAdvice;
            }
            set
            {
                _isShowAreaAdvice = value;
                RaisePropertyChanged("IsShowAreaAdvice");
            }
        }

        /// <summary>
        /// Bound to grid scrolling. SetItemData sets it false and then true on every device table
        /// delivery, including a null table.
        /// </summary>
        public bool IsScrollToEnd
        {
            get
            {
                return this._isScrollToEnd;
            }
            set
            {
                _isScrollToEnd = value;
                RaisePropertyChanged("IsScrollToEnd");
            }
        }

        public bool NewCaptureIsEnable
        {
            get
            {
                return this._newCaptureIsEnable;
            }
            set
            {
                _newCaptureIsEnable = value;
                RaisePropertyChanged("NewCaptureIsEnable");
            }
        }

        /// <summary>
        /// The device list and the plate-position view are toggled as a pair by ChangedView and the
        /// constructor, so one is Visible while the other is Hidden.
        /// </summary>
        public Visibility IsDeviceListShow
        {
            get
            {
                return this._isDeviceListShow;
            }
            set
            {
                _isDeviceListShow = value;
                RaisePropertyChanged("IsDeviceListShow");
            }
        }

        public Visibility IsPlatePositionConfirmShow
        {
            get
            {
                return this._isPlatePositionConfirmShow;
            }
            set
            {
                _isPlatePositionConfirmShow = value;
                RaisePropertyChanged("IsPlatePositionConfirmShow");
            }
        }

        /// <summary>
        /// A frozen bitmap read fully into memory. The source file is therefore not held open, and
        /// the next frame delivery can delete it.
        /// </summary>
        public BitmapImage FrameImage
        {
            get
            {
                return this._frameImage;
            }
            set
            {
                _frameImage = value;
                RaisePropertyChanged("FrameImage");
            }
        }

        /// <summary>
        /// Holds the folder of the framed still, not the file name. SetItemData sets it through the
        /// backing field, without notification.
        /// </summary>
        public string ImageFilePath
        {
            get
            {
                return this._imageFilePath;
            }
            set
            {
                _imageFilePath = value;
                RaisePropertyChanged("ImageFilePath");
            }
        }

        public bool IsPlateWidthChecked
        {
            get
            {
                return this._isPlateWidthChecked;
            }
            set
            {
                this._isPlateWidthChecked = value;
                RaisePropertyChanged("IsPlateWidthChecked");
                // Every change, including the reset to false during advice loading, raises the
                // mark-line event.
                ChangeJudgmentMarkLineCondition();
            }
        }

        /// <summary>
        /// The advice loader clears this and may set it again from the colour code of index 1. It
        /// raises event 1114 each time.
        /// </summary>
        public bool IsPlateTiltChecked
        {
            get
            {
                return this._isPlateTiltChecked;
            }
            set
            {
                this._isPlateTiltChecked = value;
                RaisePropertyChanged("IsPlateTiltChecked");
                ChangeJudgmentMarkLineCondition();
            }
        }

        public bool IsPoorBrightnessChecked
        {
            get
            {
                return this._isPoorBrightnessChecked;
            }
            set
            {
                this._isPoorBrightnessChecked = value;
                RaisePropertyChanged("IsPoorBrightnessChecked");
                ChangeJudgmentMarkLineCondition();
            }
        }

        /// <summary>
        /// Driven by the colour code of index 3 in the same way as the other three checks.
        /// </summary>
        public bool IsDetectionAreaChecked
        {
            get
            {
                return this._isDetectionAreaChecked;
            }
            set
            {
                this._isDetectionAreaChecked = value;
                RaisePropertyChanged("IsDetectionAreaChecked");
                ChangeJudgmentMarkLineCondition();
            }
        }

        /// <summary>
        /// The advice loader does not touch it. Only this setter, from the constructor or from a
        /// binding, raises event 1114 for it.
        /// </summary>
        public bool IsExtractionExpressEnabled
        {
            get
            {
                return this._isExtractionExpressEnabled;
            }
            set
            {
                this._isExtractionExpressEnabled = value;
                RaisePropertyChanged("IsExtractionExpressEnabled");
                // Raises the mark-line event as well. The constructor setting it to true raises it
                // once during construction.
                ChangeJudgmentMarkLineCondition();
            }
        }

        /// <summary>
        /// A brush rather than a visibility. It is the normal foreground resource or grey, picked
        /// from the NumCatch_AreaStates tuple.
        /// </summary>
        public SolidColorBrush IsArea1SelectNumberShow
        {
            get
            {
                return _isArea1SelectNumberShow;
            }
            set
            {
                _isArea1SelectNumberShow = value;
                RaisePropertyChanged("IsArea1SelectNumberShow");
            }
        }

        public SolidColorBrush IsArea2SelectNumberShow
        {
            get
            {
                return _isArea2SelectNumberShow;
            }
            set
            {
                _isArea2SelectNumberShow = value;
                RaisePropertyChanged("IsArea2SelectNumberShow");
            }
        }

        /// <summary>
        /// 外周マージン
        /// </summary>
        public Thickness Margin_pnlBaseLayer { get; set; }
        /// <summary>
        /// 帳票名入力マージン
        /// </summary>
        public Thickness Margin_pnlRefineSearch { get; set; }
        /// <summary>
        /// 共通コントロールボタンマージン
        /// </summary>
        public Thickness Margin_btnNewCapture { get; set; }
        /// <summary>
        /// ナンバー取得情報フォルダを開くボタンマージン
        /// </summary>
        public Thickness Margin_btnOpenFolder { get; set; }
        /// <summary>
        /// デバイスリストマージン
        /// </summary>
        public Thickness Margin_cdDeviceList { get; set; }
        /// <summary>
        /// デバイスリストグリッドマージン
        /// </summary>
        public Thickness Margin_dgDeviceList { get; set; }
        /// <summary>
        /// 項目選択件数表示マージン
        /// </summary>
        public Thickness Margin_pnlSelectCount { get; set; }
        /// <summary>
        /// カメラ／一括表示切替ボタンマージン
        /// </summary>
        public Thickness Margin_btnStart { get; set; }
        /// <summary>
        /// 表示切替及び取得結果表示パネルマージン
        /// </summary>
        public Thickness Margin_cdDispInfo { get; set; }
        /// <summary>
        /// 取得結果表示ラベルマージン
        /// </summary>
        public Thickness Margin_lblDispInfo { get; set; }
        /// <summary>
        /// 検索条件マージン
        /// </summary>
        public Thickness Margin_fltrDetectFilter { get; set; }
        /// <summary>
        /// ガイダンスボタンマージン
        /// </summary>
        public Thickness Margin_btnGuidance { get; set; }
        /// <summary>
        /// カメラ一括表示切替ボタンマージン
        /// </summary>
        public Thickness Margin_btnChangeView { get; set; }
        /// <summary>
        /// トップ
        /// </summary>
        public Thickness Margin_topTitleText { get; set; }
        /// <summary>
        /// プレート文字サイズ
        /// </summary>
        public Thickness Margin_plateWidth { get; set; }
        /// <summary>
        /// プレート傾き
        /// </summary>
        public Thickness Margin_plateTilt { get; set; }
        /// <summary>
        /// 明暗差劣化
        /// </summary>
        public Thickness Margin_poorBrightness { get; set; }
        /// <summary>
        /// 検知エリア
        /// </summary>
        public Thickness Margin_detectionArea { get; set; }
        /// <summary>
        /// 車両ID検索短時間化
        /// </summary>
        public Thickness Margin_extractionExpress { get; set; }
        /// <summary>
        /// ToggleBtn
        /// </summary>
        public Thickness Margin_ToggleBtn { get; set; }
        /// <summary>
        /// save
        /// </summary>
        public Thickness Margin_save { get; set; }
        /// <summary>
        ///  area1
        /// </summary>
        public Thickness Margin_area1 { get; set; }
        /// <summary>
        /// area2
        /// </summary>
        public Thickness Margin_area2 { get; set; }
        /// <summary>
        /// area1Value
        /// </summary>
        public Thickness Margin_area1Value { get; set; }
        /// <summary>
        /// area2Value
        /// </summary>
        public Thickness Margin_area2Value { get; set; }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NumberCatchConfirmViewModel()
        {
            // Each DelegateCommand below wraps one private method of this class, and most of those
            // methods only raise an admin-console event.
            this.NewCaptureCommand = new DelegateCommand(this.NewCaptureCommandProcess);
            this.ChangedViewCommand = new DelegateCommand(this.ChangedView);
            this.OpenResultCsvCommand = new DelegateCommand(this.OpenResultCsv);
            this.Area1SelectItemChangedCommand = new DelegateCommand(this.SelectItemChangedArea1);
            this.Area2SelectItemChangedCommand = new DelegateCommand(this.SelectItemChangedArea2);
            this.NumberCatchSetViewCommand = new DelegateCommand(this.NumberCatchSetViewProcess);
            // SaveCommand is created without an action here, unlike the other commands.
            this.SaveCommand = new TCommand();
            this.MouseLeftClickButtonDownCommand = new DelegateCommand(this.GetNumberCatchReanalyze);
            this.CameraResetCommand = new DelegateCommand(this.CameraReset);
            this.OpenNumberCatchManualCommand = new DelegateCommand(this.OpenNumberCatchManual);

            // The holder is created before SetWord, which fills it and then notifies the view.
            this.WordModel = new WordModel_NumberCatchConfirmView();
            // The wording must be loaded before the filter and margins, because the view binds to
            // WordModel from the start.
            this.SetWord();
            // ColumnList is still null here. The filter is built again once SetItemData delivers
            // the columns.
            InitFilter();
            SetMargin();
            base.SetViewWidth(VIEWWIDTHBASE);
            base.SetViewHeight(VIEWHEIGHTBASE);
            // The backing field is set directly, so no notification is raised during construction.
            _isDetectArea = true;
            MiddleTitleFontSize = base.FontSize13px;
            // The "all" values match what the selection handlers write when the "all" entry is
            // chosen.
            SelectedPlateTypeArea1 = "all";
            SelectedAdviceNumberArea1 = "all";
            SelectedPlateTypeArea2 = "all";
            SelectedAdviceNumberArea2 = "all";
            // The initial text equals the "all" entry that the selection handlers and DeviceFilter
            // compare against, so the screen starts unfiltered.
            Area1NumberSelected = SharedInstance.Wording.GetWord(50096) + " (" + SharedInstance.Wording.GetWord(50125) + ")";
            Area2NumberSelected = SharedInstance.Wording.GetWord(50096) + " (" + SharedInstance.Wording.GetWord(50125) + ")";
            // These visibilities match SelectedArea's default of 0. They are set without going
            // through the SelectedArea setter, so no filtering or advice loading runs during
            // construction.
            IsShowArea1Combox = Visibility.Visible;
            IsShowArea2Combox = Visibility.Hidden;
            // The backing field is set directly, so advice stays hidden without a notification
            // until the advice lists arrive.
            this._isShowAreaAdvice = Visibility.Hidden;
            // The plate-position view is shown first, which matches isDeivceListView starting
            // true.
            IsDeviceListShow = Visibility.Hidden;
            IsPlatePositionConfirmShow = Visibility.Visible;
            // Both selectors start with the normal foreground brush. SetItemData greys one when
            // its area flag in the state tuple is false.
            IsArea1SelectNumberShow = (SolidColorBrush)System.Windows.Application.Current.Resources["ForeColorBase"];
            IsArea2SelectNumberShow = (SolidColorBrush)System.Windows.Application.Current.Resources["ForeColorBase"];
            IsExtractionExpressEnabled = true;
            // All states start false, so advice loads show placeholders until these flags are set
            // from outside.
            Area1State = false;
            Area2State = false;
            NetState = false;
        }

        /*##########param set process##########*/

        private void OpenNumberCatchManual()
        {
            // Passed on as admin-console event 1117. Nothing else happens here.
            this.GenerateAdminConsoleEvent(1117);
        }

        private void NewCaptureCommandProcess()
        {
            // Passes the request to the base class's OK handling.
            this.ExecutOKCommand();
        }

        private void CameraReset()
        {
            // Passed on as admin-console event 1115, with no local state change.
            this.GenerateAdminConsoleEvent(1115);
        }

        private void ChangedView()
        {
            // Switches between the device list and the plate-position view. Event 1113 and the
            // mark-line event are raised only when returning to the plate-position view.
            if (!isDeivceListView)
            {
                // Event 1113 is raised before the visibilities change. The mark-line event follows
                // after the flag is set.
                this.GenerateAdminConsoleEvent(1113);
                IsDeviceListShow = Visibility.Hidden;
                IsPlatePositionConfirmShow = Visibility.Visible;
                isDeivceListView = true;
                this.ChangeJudgmentMarkLineCondition();
            }
            else
            {
                // Showing the device list raises no event. Only the return to the plate-position
                // view does.
                IsDeviceListShow = Visibility.Visible;
                IsPlatePositionConfirmShow = Visibility.Hidden;
                isDeivceListView = false;
            }
        }

        private void OpenResultCsv()
        {
            // Passed on as admin-console event 1111.
            this.GenerateAdminConsoleEvent(1111);
        }

        private void GetNumberCatchReanalyze()
        {
            // Re-analysis is requested only when a result path is set. A null path still passes
            // this test, because only the empty string is excluded.
            if (ResultCsvFilePath != string.Empty)
            {
                this.GenerateAdminConsoleEvent(1110);
            }
        }

        private void NumberCatchSetViewProcess()
        {
            // Passed on as admin-console event 1109.
            this.GenerateAdminConsoleEvent(1109);
        }

        private void SelectItemChangedArea1()
        {
            // A null text returns before any selection, filter or event change.
            if (this.Area1NumberSelected == null)
            {
                return;
            }

            // The "all" entry is recognised by rebuilding its display text from the same two
            // wording IDs used in the constructor. Both places must stay identical, or selecting
            // it falls into the parsing branch below.
            if (Area1NumberSelected == SharedInstance.Wording.GetWord(50096) + " (" + SharedInstance.Wording.GetWord(50125) + ")")
            {
                SelectedPlateTypeArea1 = "all";
                SelectedAdviceNumberArea1 = "all";
            }
            else
            {
                // The combo text has the form "plate (advice)". For "ABC (3)" the plate is the
                // text before " (", giving "ABC".
                SelectedPlateTypeArea1 = Area1NumberSelected.Substring(0, Area1NumberSelected.IndexOf(" ("));
                // The advice starts two characters after " (" and runs up to ")". For "ABC (3)":
                // start 3+2=5, length 6-4-1=1, giving "3". Text without " (" or ")" makes
                // Substring throw.
                SelectedAdviceNumberArea1 = Area1NumberSelected.Substring(Area1NumberSelected.IndexOf(" (")+2, Area1NumberSelected.IndexOf(")") - Area1NumberSelected.IndexOf("(")-1);
            }
            // The mark-line event is raised only while the plate-position view is shown. The
            // device filter and event 1112 are raised in either view.
            if(IsPlatePositionConfirmShow == Visibility.Visible )
            {
                this.ChangeJudgmentMarkLineCondition();
            }
            // The refilter runs after the parse, so DeviceFilter sees the new vehicle ID. The
            // advice rows are not reloaded here; only the SelectedArea setter reloads them.
            this.DeviceFilter();
            this.GenerateAdminConsoleEvent(1112);
        }

        private void SelectItemChangedArea2()
        {
            // A null area 2 text also returns before any change.
            if (this.Area2NumberSelected == null)
            {
                return;
            }

            // Compared against the same composed "all" text as area 1 and the constructor.
            if (Area2NumberSelected == SharedInstance.Wording.GetWord(50096) + " (" + SharedInstance.Wording.GetWord(50125) + ")")
            {
                SelectedPlateTypeArea2 = "all";
                SelectedAdviceNumberArea2 = "all";
            }
            else
            {
               // Same "plate (advice)" parsing as for area 1. For "ABC (3)" this gives plate "ABC"
               // and advice "3".
               SelectedPlateTypeArea2 = Area2NumberSelected.Substring(0, Area2NumberSelected.IndexOf(" ("));
               SelectedAdviceNumberArea2 = Area2NumberSelected.Substring(Area2NumberSelected.IndexOf(" (") + 2, Area2NumberSelected.IndexOf(")") - Area2NumberSelected.IndexOf("(") - 1);
            }
            if (IsPlatePositionConfirmShow == Visibility.Visible)
            {
                this.ChangeJudgmentMarkLineCondition();
            }
            // Same order as area 1: parse, mark-line event when the plate-position view is shown,
            // refilter, then event 1112.
            this.DeviceFilter();
            this.GenerateAdminConsoleEvent(1112);
        }
        #region ###言語切替を行う###
        /// <summary>
        /// 言語切替を行う
        /// </summary>
        public override void SetWord()
        {
            // Refreshes the texts and then notifies the whole WordModel, because its own
            // properties raise no notifications.
            this.WordModel.SetWord();
            this.RaisePropertyChanged("WordModel");
        }
        #endregion
        /// <summary>
        /// 各エレメントにマージンを設定
        /// </summary>
        private void SetMargin()
        {
            // Each margin is built from the base class's scaled pixel values: W values for the
            // horizontal sides and H values for the vertical ones, except where noted. These plain
            // properties raise no notification, so a value changed after the view has read it
            // would not reach the view.
            this.Margin_pnlBaseLayer = new Thickness(0.0, 0.0, 0.0, 0.0);
            this.Margin_fltrDetectFilter = new Thickness(0.0, this.Margin4pxH, this.Margin12pxW, this.Margin2pxH);
            this.Margin_pnlRefineSearch = new Thickness(this.Margin8pxW, this.Margin8pxH, this.Margin8pxW, this.Margin8pxH);
            this.Margin_btnNewCapture = new Thickness(this.Margin4pxW, this.Margin4pxH, this.Margin4pxW, this.Margin4pxH);
            this.Margin_btnOpenFolder = new Thickness(this.Margin4pxW, this.Margin4pxH, this.Margin4pxW, this.Margin4pxH);
            this.Margin_cdDeviceList = new Thickness(this.Margin8pxW, this.Margin8pxH, this.Margin8pxW, this.Margin8pxH);
            this.Margin_dgDeviceList = new Thickness(this.Margin4pxW, this.Margin4pxH, this.Margin4pxW, this.Margin4pxH);
            this.Margin_pnlSelectCount = new Thickness(this.Margin8pxW, 0.0, 0.0, 0.0);
            // All four sides use the width-scaled 4px value, including top and bottom.
            this.Margin_btnStart = new Thickness(this.Margin4pxW, this.Margin4pxW, this.Margin4pxW, this.Margin4pxW);
            this.Margin_btnGuidance = new Thickness(this.Margin4pxW, this.Margin4pxW, this.Margin4pxW, this.Margin4pxW);
            this.Margin_btnChangeView = new Thickness(this.Margin4pxW, this.Margin4pxW, this.Margin4pxW, this.Margin4pxW);
            this.Margin_cdDispInfo = new Thickness(this.Margin8pxW, this.Margin4pxH, this.Margin8pxW, this.Margin4pxH);
            this.Margin_lblDispInfo = new Thickness(this.Margin2pxW, this.Margin4pxH, this.Margin2pxW, this.Margin4pxH);
            // The title and the five option rows below it share no left margin and a 24px right
            // margin. Only their top and bottom margins vary.
            this.Margin_topTitleText = new Thickness(0.0, this.Margin10pxH, this.Margin24pxW, this.Margin8pxH);
            this.Margin_plateWidth = new Thickness(0.0, this.Margin8pxH, this.Margin24pxW, this.Margin4pxH);
            this.Margin_plateTilt = new Thickness(0.0, this.Margin4pxH, this.Margin24pxW, this.Margin4pxH);
            this.Margin_poorBrightness = new Thickness(0.0, this.Margin4pxH, this.Margin24pxW, this.Margin4pxH);
            this.Margin_detectionArea = new Thickness(0.0, this.Margin4pxH, this.Margin24pxW, this.Margin8pxH);
            this.Margin_extractionExpress = new Thickness(0.0, this.Margin4pxH, this.Margin24pxW, this.Margin8pxH);
            // The toggle button is offset by a 48px left margin.
            this.Margin_ToggleBtn = new Thickness(this.Margin48pxW, this.Margin4pxH, 0.0, this.Margin8pxH);
            this.Margin_save = new Thickness(this.Margin10pxW, this.Margin4pxH, this.Margin10pxW, this.Margin4pxH);
            this.Margin_area1 = new Thickness(0.0, this.Margin10pxH, 0.0, this.Margin4pxH);
            this.Margin_area2 = new Thickness(0.0, this.Margin4pxH, 0.0, this.Margin4pxH);
            // The left margin uses a height-scaled value, unlike the other left margins, which are
            // width-scaled.
            this.Margin_area1Value = new Thickness(this.Margin8pxH, this.Margin10pxH, 0.0, this.Margin4pxH);
            this.Margin_area2Value = new Thickness(this.Margin8pxH, this.Margin4pxH, 0.0, this.Margin4pxH);
        }

        /// <summary>
        /// Applies the values pushed to this screen, keyed by item ID. Values are cast to the type
        /// each ID carries, so a value of the wrong type throws InvalidCastException. IDs that are
        /// not listed are ignored.
        /// </summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Items are applied in list order. A column list that arrives after the table
            // therefore rebuilds the filter and resets the filter text while the rows are already
            // shown.
            foreach (ViewItemData item in itemDataList)
            {
                if (item.ItemID == (int)Define.ItemID.DeviceListView_ColumnList)
                {
                    // A new column list needs a new FilterManager, so the filter is rebuilt and
                    // its text and column are reset.
                    this.ColumnList = (List<DataGridCustomColumnData>)item.Value;
                    // InitFilter resets FilterString and FilterColId. That reruns
                    // FilteringProcess, sets FilterSet to null, and through SetDataCount sets the
                    // count back to the area row count.
                    this.InitFilter();
                }
                else if (item.ItemID == (int)Define.ItemID.DeviceListView_DataTable)
                {
                    // This assignment notifies the view with the raw table. DeviceFilter replaces
                    // it shortly after with the filtered copy.
                    this.DeviceDataTable = (DataTable)item.Value;
                    if (DeviceDataTable != null)
                    {
                        // This count is replaced at once by DeviceFilter, which recounts only the
                        // rows of the selected area.
                        DtRowsMaxNum = DeviceDataTable.Rows.Count;
                        DataCount = DtRowsMaxNum;
                        // The unfiltered table is kept here. DeviceFilter always rebuilds
                        // DeviceDataTable from this copy, so earlier filters do not accumulate.
                        _tempAllDeviceDataDataTable = DeviceDataTable;
                        this.DeviceFilter();
                    }
                    else
                    {
                        // On a null table the cached full table and DataCount keep their previous
                        // values.
                        DtRowsMaxNum = 0;
                    }
                    // Toggling false then true always produces a change to true, so a view bound
                    // to it scrolls to the end on every new table.
                    IsScrollToEnd = false;
                    IsScrollToEnd = true;
                }
                else if (item.ItemID == (int)Define.ItemID.NumCatch_FullVehicleArea1ID)
                {
                    this.FullVehicleArea1ID = (List<string>)item.Value;
                }
                else if (item.ItemID == (int)Define.ItemID.NumCatch_FullVehicleArea2ID)
                {
                    this.FullVehicleArea2ID = (List<string>)item.Value;
                }
                else if (item.ItemID == (int)Define.ItemID.NumCatch_AdjustmentArea1AdviceContents)
                {
                    _area1AdjustData = (List<LprAdviceInfo>)item.Value;
                    // Advice is hidden only when both area lists are present and empty. A list
                    // that has not arrived yet (null) keeps the advice visible.
                    IsShowAreaAdvice = _area1AdjustData != null && _area1AdjustData.Count == 0 && _area2AdjustData != null && _area2AdjustData.Count == 0 ? Visibility.Hidden : Visibility.Visible;
                }
                else if (item.ItemID == (int)Define.ItemID.NumCatch_AdjustmentArea2AdviceContents)
                {
                    _area2AdjustData = (List<LprAdviceInfo>)item.Value;
                    // Same rule as for NumCatch_AdjustmentArea1AdviceContents, re-evaluated because
                    // either list may arrive first.
                    IsShowAreaAdvice = _area1AdjustData != null && _area1AdjustData.Count == 0 && _area2AdjustData != null && _area2AdjustData.Count == 0 ? Visibility.Hidden : Visibility.Visible;
                }
                else if (item.ItemID == (int)Define.ItemID.NumCatch_FrameImagePath)
                {
                    // A null or empty path skips the whole block, so the previous image stays and
                    // no temporary file is deleted.
                    if (item.Value != null && item.Value.ToString() != "")
                    {
                        // For "dir\Still_ImageWithFrameTemp1.jpeg" this gives "dir", the folder
                        // where the partner file is looked for.
                        var path = Path.GetDirectoryName(item.Value.ToString());
                        // The framed still alternates between two file names, Temp1 and Temp2, in
                        // one folder. The file that was not just delivered is deleted, so at most
                        // the current one remains.
                        if (item.Value.ToString().Contains("Temp1"))
                        {
                            if (File.Exists(path + "\\Still_ImageWithFrameTemp2.jpeg"))
                            {
                                File.Delete(path + "\\Still_ImageWithFrameTemp2.jpeg");
                            }
                        }
                        else
                        {
                            if (File.Exists(path + "\\Still_ImageWithFrameTemp1.jpeg"))
                            {
                                File.Delete(path + "\\Still_ImageWithFrameTemp1.jpeg");
                            }
                        }
                                                      
                        // If the delivered file does not exist, the partner file has still been
                        // deleted, while FrameImage and the folder keep their old values.
                        if (File.Exists(item.Value.ToString()))
                        {
                            var bmp = new BitmapImage();
                            // With CacheOption OnLoad the pixels are read during EndInit. This
                            // lets the stream be closed by the using block while the bitmap stays
                            // usable.
                            using (var stream = new FileStream(item.Value.ToString(), FileMode.Open))
                            {
                                bmp.BeginInit();
                                bmp.CacheOption = BitmapCacheOption.OnLoad;
                                bmp.StreamSource = stream;
                                bmp.EndInit();
                            }
                            // Freezing makes the bitmap read-only, so it can be handed to the view
                            // from a thread other than the one that created it.
                            bmp.Freeze();
                            // Setting null first forces a change notification even when the same
                            // path is loaded again, so the view reloads the image.
                            FrameImage = null;
                            FrameImage = bmp;
                            // The backing field is set directly, so no ImageFilePath notification
                            // is raised. The stored value is the folder, not the file name.
                            _imageFilePath = path;
                        }
                    }
                }
                else if (item.ItemID == (int)Define.ItemID.NumCatch_AreaStates)
                {
                    // A value that is not a Tuple<bool, bool> throws InvalidCastException. A null
                    // value passes the cast and then throws at Item1.
                    Tuple<bool, bool> t = (Tuple<bool, bool>)item.Value;
                    // Item1 and Item2 select the normal foreground for areas 1 and 2. False greys
                    // that area's number selector.
                    IsArea1SelectNumberShow = t.Item1 ? (SolidColorBrush)System.Windows.Application.Current.Resources["ForeColorBase"] : new SolidColorBrush(Colors.Gray);
                    IsArea2SelectNumberShow = t.Item2 ? (SolidColorBrush)System.Windows.Application.Current.Resources["ForeColorBase"] : new SolidColorBrush(Colors.Gray);
                }
            }
        }

        /// <summary>
        /// Nothing is sent back from this screen. The list is always empty.
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // Returns a new empty list on each call.
            return new List<ViewItemData>();
        }

        /// <summary>
        /// Raised on every check-box change. A full advice load can therefore raise it up to four
        /// times in a row.
        /// </summary>
        private void ChangeJudgmentMarkLineCondition()
        {
            // Passed on as admin-console event 1114 with no local state.
            this.GenerateAdminConsoleEvent(1114);
        }

        /*##########DataGridResearchFilter##########*/
        private void FilteringProcess()
        {
            // FilterString must not be null here. InitFilter sets it to empty before setting
            // FilterColId, whose setter calls this method.
            if (this.FilterString.Length > 0)
            {
                // FilterSet's setter then runs SetDataCount, which uses the current match list if
                // one is set.
                this.FilterSet = this._filterMgr.MakeFilterSetting(this.FilterColId, this.FilterString);
            }
            else
            {
                // Clearing the filter also drops the match list, so SetDataCount falls back to the
                // area row count.
                this.FilterSet = null;
                this.FilterUniqueIdList = null;
            }
        }

        /// <summary>
        /// Rebuilds the filter manager from the current ColumnList and resets the filter text and
        /// column. -1 selects no column.
        /// </summary>
        private void InitFilter()
        {
            this._filterMgr = new FilterManager(this.ColumnList);
            // The filter combo items come from the freshly built manager, so they follow the
            // current ColumnList.
            this.FilterColItems = this._filterMgr.MakeFilterItemList();
            // The order matters. FilterString must be non-null before FilterColId is set, because
            // that setter runs FilteringProcess, which reads FilterString.Length.
            this.FilterString = string.Empty;
            this.FilterColId = -1;
        }

        /// <summary>
        /// With 40 area rows, the filter word "AB" and 3 matching IDs, DataCount becomes 3.
        /// Clearing the word sets FilterSet to null, so DataCount returns to 40.
        /// </summary>
        public void SetDataCount()
        {
            // The filtered count is used only while both a match list and a non-empty filter word
            // exist. Otherwise the area row count is shown. The Count >= 0 test is always true.
            if (this.FilterUniqueIdList != null && this.FilterUniqueIdList.Count >= 0 &&
                this.FilterSet != null && this.FilterSet.FilterWord.Length > 0)
            {
                this.DataCount = this.FilterUniqueIdList.Count;
            }
            else
            {
                this.DataCount = this.DtRowsMaxNum;
            }
        }

        /// <summary>
        /// Shows the advice of the selected area. Index 0 is area 1, and any other value is area 2.
        /// </summary>
        public void LoadAdjustedAdjustmentAreaContent()
        {
            if (SelectedArea == 0)
            {
                // The label is reset on each load. WordModel raises no notifications itself, which
                // is why WordModel is raised at the end.
                WordModel.DataLossRate = SharedInstance.Wording.GetWord(50130);
                // The per-list loader runs first, so the override below wins over its rows 9 and
                // 10. For an area 1 text "ABC (3)" and an 11-entry list, data loss and missing
                // packets end as "-" in black.
                LoadAdjustedAdjustmentAreaContent(_area1AdjustData);
                // With a specific plate selected in area 1, data loss and missing packets are
                // overwritten with "-". These two are then shown only for the "all" selection.
                if (_area1AdjustData != null && _area1AdjustData.Count >0 && Area1NumberSelected != SharedInstance.Wording.GetWord(50096) + " (" + SharedInstance.Wording.GetWord(50125) + ")")
                {
                    DataLossRate = "-";
                    DataLossRateDescription = "-";
                    DataLossRateColor = new SolidColorBrush(Colors.Black);
                    MissingReceivedPacket = "-";
                    MissingReceivedPacketDescription = "-";
                    MissingReceivedPacketColor = new SolidColorBrush(Colors.Black);
                }
            }
            else
            {
                WordModel.DataLossRate = SharedInstance.Wording.GetWord(50130);
                // Area 2 follows the same order: reset the caption, load the list, then apply the
                // specific-vehicle override.
                LoadAdjustedAdjustmentAreaContent(_area2AdjustData);
                // Same override for area 2 when a specific plate is selected.
                if ( _area2AdjustData != null && _area2AdjustData.Count > 0 && Area2NumberSelected != SharedInstance.Wording.GetWord(50096) + " (" + SharedInstance.Wording.GetWord(50125) + ")")
                {
                    DataLossRate = "-";
                    DataLossRateDescription = "-";
                    DataLossRateColor = new SolidColorBrush(Colors.Black);
                    MissingReceivedPacket = "-";
                    MissingReceivedPacketDescription = "-";
                    MissingReceivedPacketColor = new SolidColorBrush(Colors.Black);
                }
            }
            // Raised in both branches because WordModel.DataLossRate was just rewritten, and
            // WordModel does not notify by itself.
            RaisePropertyChanged("WordModel");
        }

        /// <summary>
        /// Fills the eleven metric rows from one area's advice list, by position in the list.
        /// </summary>
        private void LoadAdjustedAdjustmentAreaContent(List<LprAdviceInfo> data)
        {
            //エリア特定して表示用項目配列に画面表示情報を格納
            if (data == null)
            {
                // A null list leaves every metric as it was, without clearing.
                return;
            }
            // Old values are wiped first, so metrics beyond the list's length stay empty instead
            // of keeping the previous area's values. The colours and check boxes are not reset
            // here.
            ClearAdvice();

            // When the selected area's state flag is false, each metric that the list covers is
            // shown as "-" in black, and its check is cleared. Only as many metrics are touched as
            // the list has entries.
            if ((SelectedArea == 0 && !Area1State) || (SelectedArea == 1 && !Area2State))
            {
                // The list index selects the metric: 0 pixels, 1 tilt, 2 brightness, 3 detection
                // area, 4 to 7 match rates, 8 result count, 9 data loss, 10 missing packets.
                // Indexes above 10 are ignored.
                for (int i = 0; i < data.Count; i++)
                {
                    // With three entries and the area state false, rows 0 to 2 become "-", while
                    // rows 3 to 10 keep the empty text left by ClearAdvice. Their brushes keep
                    // whatever colour they had before.
                    switch (i)
                    {
                        case 0:
                            AppropriateRateOfPixelsNumber = "-";
                            // Clearing the check raises event 1114 through the setter, once for
                            // each of rows 0 to 3 that the list covers.
                            IsPlateWidthChecked = false;
                            AppropriateRateOfPixelsNumberDescription = "-";
                            AppropriateRateOfPixelsNumberColor = new SolidColorBrush(Colors.Black);
                            break;
                        case 1:
                            AppropriateRateOfPlateTilt = "-";
                            IsPlateTiltChecked = false;
                            AppropriateRateOfPlateTiltDescription = "-";
                            AppropriateRateOfPlateTiltColor = new SolidColorBrush(Colors.Black);
                            break;
                        case 2:
                            AppropriateRateOfBrightnessDifference = "-";
                            IsPoorBrightnessChecked = false;
                            AppropriateRateOfBrightnessDifferenceDescription = "-";
                            AppropriateRateOfBrightnessDifferenceColor = new SolidColorBrush(Colors.Black);
                            break;
                        case 3:
                            InternalRatioOfDetectionArea = "-";
                            IsDetectionAreaChecked = false;
                            InternalRatioOfDetectionAreaDescription = "-";
                            InternalRatioOfDetectionAreaColor = new SolidColorBrush(Colors.Black);
                            break;
                        case 4:
                            MatchRateOfRecognitionResults_LandTransportBranch = "-";
                            MatchRateOfRecognitionResults_LandTransportBranchDescription = "-";
                            MatchRateOfRecognitionResults_LandTransportBranchColor = new SolidColorBrush(Colors.Black);
                            break;
                        case 5:
                            MatchRateOfRecognitionResults_VehicleType = "-";
                            MatchRateOfRecognitionResults_VehicleTypeDescription = "-";
                            MatchRateOfRecognitionResults_VehicleTypeColor = new SolidColorBrush(Colors.Black);
                            break;
                        case 6:
                            MatchRateOfRecognitionResults_Type = "-";
                            MatchRateOfRecognitionResults_TypeDescription = "-";
                            MatchRateOfRecognitionResults_TypeColor = new SolidColorBrush(Colors.Black);
                            break;
                        case 7:
                            MatchRateOfRecognitionResults_SerialNumber = "-";
                            MatchRateOfRecognitionResults_SerialNumberDescription = "-";
                            MatchRateOfRecognitionResults_SerialNumberColor = new SolidColorBrush(Colors.Black);
                            break;
                        case 8:
                            NumberOfRecognitionResults = "-";
                            NumberOfRecognitionResultsDescription = "-";
                            NumberOfRecognitionResultsColor = new SolidColorBrush(Colors.Black);
                            break;
                        case 9:
                            DataLossRate = "-";
                            DataLossRateDescription = "-";
                            DataLossRateColor = new SolidColorBrush(Colors.Black);
                            break;
                        case 10:
                            // The missing-packet row is the exception to the placeholders. Unless
                            // NetState is true, it shows "1" in red with the missing-packet
                            // wording.
                            if(NetState)
                            {
                                MissingReceivedPacket = "-";
                                MissingReceivedPacketDescription = "-";
                                MissingReceivedPacketColor = new SolidColorBrush(Colors.Black);
                            }
                            else
                            {
                                MissingReceivedPacket = "1";
                                MissingReceivedPacketDescription = SharedInstance.Wording.GetWord(50132);
                                MissingReceivedPacketColor = new SolidColorBrush(Colors.Red);
                            }
                            break;
                    }
                }
            }
            else
            {
                // Colour code "1" is blue, "2" orange, "3" red. Anything else shows "-" in black.
                // For metrics 0 to 3, only orange and red set the matching check, which raises the
                // mark-line event.
                for (int i = 0; i < data.Count; i++)
                {
                    // A null entry in the list throws at item.Value.
                    var item = data[i];
                    switch (i)
                    {
                        case 0:
                            AppropriateRateOfPixelsNumber = item.Value;
                            // The check is cleared before the colour decides, so a later "1" or
                            // unknown code never leaves it set from an earlier load.
                            IsPlateWidthChecked = false;
                            // Example: Color "2" clears and then sets IsPlateWidthChecked, which
                            // raises event 1114 twice, and shows the entry's Advice in orange.
                            // Color "5" leaves the check cleared and shows "-" in black.
                            if (item.Color == "1")
                            {
                                 AppropriateRateOfPixelsNumberDescription = item.Advice;
                                AppropriateRateOfPixelsNumberColor = new SolidColorBrush(Colors.Blue);
                            }
                            else if (item.Color == "2")
                            {
                                IsPlateWidthChecked = true;
                                AppropriateRateOfPixelsNumberDescription = item.Advice;
                                AppropriateRateOfPixelsNumberColor = new SolidColorBrush(Colors.Orange);
                            }
                            else if (item.Color == "3")
                            {
                                IsPlateWidthChecked = true;
                                AppropriateRateOfPixelsNumberDescription = item.Advice;
                                AppropriateRateOfPixelsNumberColor = new SolidColorBrush(Colors.Red);
                            }
                            else
                            {
                                AppropriateRateOfPixelsNumberDescription = "-";
                                AppropriateRateOfPixelsNumberColor = new SolidColorBrush(Colors.Black);
                            }
                            break;
                        case 1:
                            AppropriateRateOfPlateTilt = item.Value;
                            // Tilt uses the same colour rules as row 0, with its own check.
                            IsPlateTiltChecked = false;
                            if (item.Color == "1")
                            {
                                AppropriateRateOfPlateTiltDescription = item.Advice;
                                AppropriateRateOfPlateTiltColor = new SolidColorBrush(Colors.Blue);
                            }
                            else if (item.Color == "2")
                            {
                                IsPlateTiltChecked = true;
                                AppropriateRateOfPlateTiltDescription = item.Advice;
                                AppropriateRateOfPlateTiltColor = new SolidColorBrush(Colors.Orange);
                            }
                            else if(item.Color == "3")
                            {
                                IsPlateTiltChecked = true;
                                AppropriateRateOfPlateTiltDescription = item.Advice;
                                AppropriateRateOfPlateTiltColor = new SolidColorBrush(Colors.Red);
                            }
                            else
                            {
                                AppropriateRateOfPlateTiltDescription = "-";
                                AppropriateRateOfPlateTiltColor = new SolidColorBrush(Colors.Black);
                            }
                            break;
                        case 2:
                            AppropriateRateOfBrightnessDifference = item.Value;
                            IsPoorBrightnessChecked = false;
                            if (item.Color == "1")
                            {
                                AppropriateRateOfBrightnessDifferenceDescription = item.Advice;
                                AppropriateRateOfBrightnessDifferenceColor = new SolidColorBrush(Colors.Blue);
                            }
                            else if (item.Color == "2")
                            {
                                IsPoorBrightnessChecked = true;
                                AppropriateRateOfBrightnessDifferenceDescription = item.Advice;
                                AppropriateRateOfBrightnessDifferenceColor = new SolidColorBrush(Colors.Orange);
                            }
                            else if (item.Color == "3")
                            {
                                IsPoorBrightnessChecked = true;
                                AppropriateRateOfBrightnessDifferenceDescription = item.Advice;
                                AppropriateRateOfBrightnessDifferenceColor = new SolidColorBrush(Colors.Red);
                            }
                            else
                            {
                                AppropriateRateOfBrightnessDifferenceDescription = "-";
                                AppropriateRateOfBrightnessDifferenceColor = new SolidColorBrush(Colors.Black);
                            }
                            break;
                        case 3:
                            InternalRatioOfDetectionArea = item.Value;
                            IsDetectionAreaChecked = false;
                            if (item.Color == "1")
                            {
                                InternalRatioOfDetectionAreaDescription = item.Advice;
                                InternalRatioOfDetectionAreaColor = new SolidColorBrush(Colors.Blue);
                            }
                            else if (item.Color == "2")
                            {
                                IsDetectionAreaChecked = true;
                                InternalRatioOfDetectionAreaDescription = item.Advice;
                                InternalRatioOfDetectionAreaColor = new SolidColorBrush(Colors.Orange);
                            }
                            else if (item.Color == "3")
                            {
                                IsDetectionAreaChecked = true;
                                InternalRatioOfDetectionAreaDescription = item.Advice;
                                InternalRatioOfDetectionAreaColor = new SolidColorBrush(Colors.Red);
                            }
                            else
                            {
                                InternalRatioOfDetectionAreaDescription = "-";
                                InternalRatioOfDetectionAreaColor = new SolidColorBrush(Colors.Black);
                            }
                            break;
                        case 4:
                            // Rows 4 to 8 share one pattern. The value is copied, then codes 1 to
                            // 3 show the Advice in blue, orange or red, and any other code shows
                            // "-" in black.
                            MatchRateOfRecognitionResults_LandTransportBranch = item.Value;
                            if (item.Color == "1")
                            {
                                MatchRateOfRecognitionResults_LandTransportBranchDescription = item.Advice;
                                MatchRateOfRecognitionResults_LandTransportBranchColor = new SolidColorBrush(Colors.Blue);
                            }
                            else if (item.Color == "2")
                            {
                                MatchRateOfRecognitionResults_LandTransportBranchDescription = item.Advice;
                                MatchRateOfRecognitionResults_LandTransportBranchColor = new SolidColorBrush(Colors.Orange);
                            }
                            else if (item.Color == "3")
                            {
                                MatchRateOfRecognitionResults_LandTransportBranchDescription = item.Advice;
                                MatchRateOfRecognitionResults_LandTransportBranchColor = new SolidColorBrush(Colors.Red);
                            }
                            else
                            {
                                MatchRateOfRecognitionResults_LandTransportBranchDescription = "-";
                                MatchRateOfRecognitionResults_LandTransportBranchColor = new SolidColorBrush(Colors.Black);
                            }
                            break;
                        case 5:
                            MatchRateOfRecognitionResults_VehicleType = item.Value;
                            if (item.Color == "1")
                            {
                                MatchRateOfRecognitionResults_VehicleTypeDescription = item.Advice;
                                MatchRateOfRecognitionResults_VehicleTypeColor = new SolidColorBrush(Colors.Blue);
                            }
                            else if (item.Color == "2")
                            {
                                MatchRateOfRecognitionResults_VehicleTypeDescription = item.Advice;
                                MatchRateOfRecognitionResults_VehicleTypeColor = new SolidColorBrush(Colors.Orange);
                            }
                            else if (item.Color == "3")
                            {
                                MatchRateOfRecognitionResults_VehicleTypeDescription = item.Advice;
                                MatchRateOfRecognitionResults_VehicleTypeColor = new SolidColorBrush(Colors.Red);
                            }
                            else
                            {
                                MatchRateOfRecognitionResults_VehicleTypeDescription = "-";
                                MatchRateOfRecognitionResults_VehicleTypeColor = new SolidColorBrush(Colors.Black);
                            }
                            break;
                        case 6:
                            MatchRateOfRecognitionResults_Type = item.Value;
                            if (item.Color == "1")
                            {
                                MatchRateOfRecognitionResults_TypeDescription = item.Advice;
                                MatchRateOfRecognitionResults_TypeColor = new SolidColorBrush(Colors.Blue);
                            }
                            else if (item.Color == "2")
                            {
                                MatchRateOfRecognitionResults_TypeDescription = item.Advice;
                                MatchRateOfRecognitionResults_TypeColor = new SolidColorBrush(Colors.Orange);
                            }
                            else if (item.Color == "3")
                            {
                                MatchRateOfRecognitionResults_TypeDescription = item.Advice;
                                MatchRateOfRecognitionResults_TypeColor = new SolidColorBrush(Colors.Red);
                            }
                            else
                            {
                                MatchRateOfRecognitionResults_TypeDescription = "-";
                                MatchRateOfRecognitionResults_TypeColor = new SolidColorBrush(Colors.Black);
                            }
                            break;
                        case 7:
                            MatchRateOfRecognitionResults_SerialNumber = item.Value;
                            if (item.Color == "1")
                            {
                                MatchRateOfRecognitionResults_SerialNumberDescription = item.Advice;
                                MatchRateOfRecognitionResults_SerialNumberColor = new SolidColorBrush(Colors.Blue);
                            }
                            else if (item.Color == "2")
                            {
                                MatchRateOfRecognitionResults_SerialNumberDescription = item.Advice;
                                MatchRateOfRecognitionResults_SerialNumberColor = new SolidColorBrush(Colors.Orange);
                            }
                            else if (item.Color == "3")
                            {
                                MatchRateOfRecognitionResults_SerialNumberDescription = item.Advice;
                                MatchRateOfRecognitionResults_SerialNumberColor = new SolidColorBrush(Colors.Red);
                            }
                            else
                            {
                                MatchRateOfRecognitionResults_SerialNumberDescription = "-";
                                MatchRateOfRecognitionResults_SerialNumberColor = new SolidColorBrush(Colors.Black);
                            }
                            break;
                        case 8:
                            NumberOfRecognitionResults = item.Value;
                            if (item.Color == "1")
                            {
                                NumberOfRecognitionResultsDescription = item.Advice;
                                NumberOfRecognitionResultsColor = new SolidColorBrush(Colors.Blue);
                            }
                            else if (item.Color == "2")
                            {
                                NumberOfRecognitionResultsDescription = item.Advice;
                                NumberOfRecognitionResultsColor = new SolidColorBrush(Colors.Orange);
                            }
                            else if (item.Color == "3")
                            {
                                NumberOfRecognitionResultsDescription = item.Advice;
                                NumberOfRecognitionResultsColor = new SolidColorBrush(Colors.Red);
                            }
                            else
                            {
                                NumberOfRecognitionResultsDescription = "-";
                                NumberOfRecognitionResultsColor = new SolidColorBrush(Colors.Black);
                            }
                            break;
                        case 9:
                            DataLossRate = item.Value;
                            // Data loss ignores codes "1" and "2". Red uses fixed wording. A value
                            // of "-" shows "-". Any other value shows the normal wording in black.
                            // The item's own advice text is never used here.
                            if (item.Color == "3")
                            {
                                DataLossRateDescription = SharedInstance.Wording.GetWord(50131);
                                DataLossRateColor = new SolidColorBrush(Colors.Red);
                            }
                            else if (item.Value == "-")
                            {
                                DataLossRateDescription = "-";
                                DataLossRateColor = new SolidColorBrush(Colors.Black);
                            }
                            else
                            {
                                DataLossRateDescription = SharedInstance.Wording.GetWord(50179);
                                DataLossRateColor = new SolidColorBrush(Colors.Black);
                            }
                            break;
                        case 10:
                            MissingReceivedPacket = item.Value;
                            // Missing packets are red with fixed wording only for code "3". Every
                            // other code shows the normal wording in black.
                            if (item.Color == "3")
                            {
                                MissingReceivedPacketDescription = SharedInstance.Wording.GetWord(50132);
                                MissingReceivedPacketColor = new SolidColorBrush(Colors.Red);
                            }
                            else
                            {
                                MissingReceivedPacketDescription = SharedInstance.Wording.GetWord(50180);
                                MissingReceivedPacketColor = new SolidColorBrush(Colors.Black);
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Empties the value and description of all eleven rows, and each setter raises its own
        /// notification. Brushes and check marks are left as they were, so the loader must set
        /// them.
        /// </summary>
        private void ClearAdvice()
        {
            AppropriateRateOfPixelsNumber = string.Empty;
            AppropriateRateOfPixelsNumberDescription = string.Empty;
            AppropriateRateOfPlateTilt = string.Empty;
            AppropriateRateOfPlateTiltDescription = string.Empty;
            AppropriateRateOfBrightnessDifference = string.Empty;
            AppropriateRateOfBrightnessDifferenceDescription = string.Empty;
            MatchRateOfRecognitionResults_LandTransportBranch = string.Empty;
            MatchRateOfRecognitionResults_LandTransportBranchDescription = string.Empty;
            MatchRateOfRecognitionResults_VehicleType = string.Empty;
            MatchRateOfRecognitionResults_VehicleTypeDescription = string.Empty;
            MatchRateOfRecognitionResults_Type = string.Empty;
            MatchRateOfRecognitionResults_TypeDescription = string.Empty;
            MatchRateOfRecognitionResults_SerialNumber = string.Empty;
            MatchRateOfRecognitionResults_SerialNumberDescription = string.Empty;
            NumberOfRecognitionResults = string.Empty;
            NumberOfRecognitionResultsDescription = string.Empty;
            InternalRatioOfDetectionArea = string.Empty;
            InternalRatioOfDetectionAreaDescription = string.Empty;
            DataLossRate = string.Empty;
            DataLossRateDescription = string.Empty;
            MissingReceivedPacket = string.Empty;
            MissingReceivedPacketDescription = string.Empty;
        }
        /// <summary>
        /// Rebuilds DeviceDataTable from the cached full table for the selected area. For area 1 or
        /// 2 it shows either every row or only rows of the chosen plate.
        /// </summary>
        private void DeviceFilter()
        {
            // Nothing is filtered until a device table has arrived through SetItemData.
            if (_tempAllDeviceDataDataTable == null)
            {
               return;
            }
            // Holds the DataTable.Select expression for the shown area.
            string strFilter = string.Empty;
            
            // The area comes from SelectedArea, and the vehicle comes from that area's combo text
            // only. The other area's selection has no effect on the rows.
            if (this.SelectedArea == 0)
            {
                if (Area1NumberSelected == SharedInstance.Wording.GetWord(50096) + " (" + SharedInstance.Wording.GetWord(50125) + ")")
                {
                    // With "all" selected, only the area number limits the rows.
                    strFilter = "Area = 1";
                }
                else
                {
                    // Single quotes are doubled because DataTable.Select uses quoted string
                    // literals. A plate such as O'B becomes 'O''B' and still matches. A null plate
                    // filters on the empty string.
                    strFilter = "VehicleID = '" + (SelectedPlateTypeArea1 ?? string.Empty).Replace("'", "''") + "' and Area = 1";
                }
            }
            else
            {
                if (Area2NumberSelected == SharedInstance.Wording.GetWord(50096) + " (" + SharedInstance.Wording.GetWord(50125) + ")")
                {
                    // With "all" selected in area 2, only the area number limits the rows, as for
                    // area 1.
                    strFilter = "Area = 2";
                }
                else
                {
                    strFilter = "VehicleID = '" + (SelectedPlateTypeArea2 ?? string.Empty).Replace("'", "''") + "' and Area = 2";
                }

            }
            // Rows are always picked from the full cached table, never from the currently shown
            // one.
            var newDataRow = _tempAllDeviceDataDataTable.Select(strFilter);
            // Clone copies the columns and constraints without rows. ImportRow then adds copies of
            // the matching rows, so the cached table is never changed.
            DeviceDataTable = _tempAllDeviceDataDataTable.Clone();
            // Each matching row is copied into the new table, so the cached rows are never moved
            // out of the cached table.
            foreach(var row in newDataRow)
            {
                DeviceDataTable.ImportRow(row);
            }
            // Both the maximum and the shown count follow the filtered area table. SetDataCount
            // later falls back to this number when no text filter applies.
            DtRowsMaxNum = DeviceDataTable.Rows.Count;
            // DataCount is set directly rather than through SetDataCount, so an active text-filter
            // count is replaced by the area count until the filter changes again.
            this.DataCount = DtRowsMaxNum;
        }
    }
}
