/*
 * Drives a WPF page for on-site AI learning with two modes, selected by a pair of radio-button
 * properties that swap which panels are visible. SetStartParameter receives a ParameterData and
 * decides from its IsError state which buttons are enabled and which notes are shown. Tool
 * commands start an external offline tool once per start type, passing the stored parameters as
 * quoted positional arguments. Upload and download commands pick a file or folder, then raise
 * console events; progress comes back through UploadUpdateStatus and DownloadUpdateStatus. A
 * guidance flyout owned by the main view model is filled by SetOnsiteLearnInfo, and the nested
 * word model reloads both the flyout and the texts when the language changes.
 */
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcWpfControl.Enum;
using Lorvolin.Bus.AdminConsole.IProSetting.Common;
using Lorvolin.Bus.AdminConsole.IProSetting.Draw.OnsiteLearning.Data;
using Lorvolin.Bus.AdminConsole.IProSetting.Draw.Utils;
using Lorvolin.Bus.AdminConsole.IProSetting.ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using DelegateCommand = Lorvolin.Bus.AdminConsole.AcWpfControl.DelegateCommand;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    // AI学習　相対比較オフラインツール  ViewModel
    public class AiOnsiteLearningViewModel : ViewModelBase
    {
        #region Field
        private AiOnsiteLearningView _view;
        /// <summary>
        /// Re-entrancy flag for ShowDemoPageProcess. It is true only while a show is running and is
        /// set back to false when that show ends.
        /// </summary>
        private bool _isShowDemo;
        /// <summary>
        /// Starts false and becomes true after the first ShowDemoPageProcess call that gets past
        /// its guards. Nothing sets it back, so every later opening of a collapsed flyout rebuilds
        /// the tab header.
        /// </summary>
        private bool _ShowDemoVisibily;
        #endregion
        #region Property
        #region 常時変動Property
        public AiOnsiteLearningView View
        {
            get { return _view; }
            set { _view = value; }
        } 
        /// <summary>
        /// Shared main window view model. The constructor reads the page size from it, and the demo
        /// methods read and write the flyout visibility, data and tab header on it. The nested word
        /// model reaches it through App.Controller.AiOnsiteLearningViewVM rather than through this
        /// reference.
        /// </summary>
        private MainWindowViewModel _mainVM { get; set; }

        #region AiOnsiteLearning 起動受取
        /// <summary>
        /// Captured once in the constructor from the main view model's view width and height. Only
        /// Height is used, as the flyout height, and nothing in this class updates it afterwards.
        /// </summary>
        public System.Windows.Size PageSize { get; set; }   //画面サイズ
        /// <summary>
        /// Set by UploadUpdateStatus on each non-timeout report and read by
        /// StopUploadCommandProcess. The constructor starts it at false, so stopping before any
        /// report uses the upload-phase stop event.
        /// </summary>
        private bool IsLearning { get; set; }  // 学習中
        /// <summary>
        /// Records the category last passed to SetOnsiteLearnInfo. It starts at Connction, and this
        /// class never assigns null to it.
        /// </summary>
        public System.Nullable<IProSetting.Enums.CategoryTypeT> CategoryType { get; private set; } = IProSetting.Enums.CategoryTypeT.Connction;
        #endregion

        #region AiOnsiteLearning　現在選択
        private bool _isColorChange;
        /// <summary>
        /// Assigning this property changes the bound style as a side effect, so it works as a
        /// toggle trigger rather than as a stored state that the view reads back.
        /// </summary>
        public bool IsColorChange
        {
            get
            {
                return _isColorChange;
            }
            set
            {
                _isColorChange = value;
                // This toggles rather than sets StyleBlack, so assigning the same value twice
                // still flips the style.
                StyleBlack = !StyleBlack;
                RaisePropertyChanged("IsColorChange");
            }
        }
        /// <summary>
        /// Only the change notification matters here. WordModel.SetWord assigns false and then
        /// true, so listeners always see a transition after a language reload.
        /// </summary>
        private bool _refreshLanguage;
        public bool RefreshLanguage
        {
            get
            {
                return _refreshLanguage;
            }
            set
            {
                _refreshLanguage = value;
                RaisePropertyChanged("RefreshLanguage");
            }
        }
        #endregion
        #region AiOnsiteLearning 言語格納先
        private WordModel_AiOnsiteLearningView _wordModel;
        /// <summary>
        /// The setter raises no notification. Code that changes the strings inside this model
        /// raises a change for nameof(WordModel) itself, as SetWord and SetStartParameter do.
        /// </summary>
        public WordModel_AiOnsiteLearningView WordModel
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
        #endregion
        #endregion

        #region パターン画像元格納用外部依存Property
        BitmapFrame connctionImage;
        /// <summary>
        /// This image property and the seven after it are filled once in the constructor from
        /// MemoImagesDic. Their setters notify, so a later replacement also reaches the view.
        /// </summary>
        public BitmapFrame ConnctionImage
        {
            get
            {
                return connctionImage;
            }
            set
            {
                connctionImage = value;
                RaisePropertyChanged("ConnctionImage");
            }
        }
        BitmapFrame imageCollectionSrc;
        public BitmapFrame ImageCollectionSrc
        {
            get
            {
                return imageCollectionSrc;
            }
            set
            {
                imageCollectionSrc = value;
                RaisePropertyChanged("ImageCollectionSrc");
            }
        }
        BitmapFrame learnDetSrc;
        public BitmapFrame LearnDetSrc
        {
            get
            {
                return learnDetSrc;
            }
            set
            {
                learnDetSrc = value;
                RaisePropertyChanged("LearnDetSrc");
            }
        }
        BitmapFrame aIOnsiteLearnSetSrc;
        public BitmapFrame AIOnsiteLearnSetSrc
        {
            get
            {
                return aIOnsiteLearnSetSrc;
            }
            set
            {
                aIOnsiteLearnSetSrc = value;
                RaisePropertyChanged("AIOnsiteLearnSetSrc");
            }
        }
        BitmapFrame unconnctionSrc;
        public BitmapFrame UnconnctionSrc
        {
            get
            {
                return unconnctionSrc;
            }
            set
            {
                unconnctionSrc = value;
                RaisePropertyChanged("UnconnctionSrc");
            }
        }
        BitmapFrame arrowSrc;
        public BitmapFrame ArrowSrc
        {
            get
            {
                return arrowSrc;
            }
            set
            {
                arrowSrc = value;
                RaisePropertyChanged("ArrowSrc");
            }
        }
        BitmapFrame leftSrc;
        public BitmapFrame LeftSrc
        {
            get
            {
                return leftSrc;
            }
            set
            {
                leftSrc = value;
                RaisePropertyChanged("LeftSrc");
            }
        }
        BitmapFrame rightSrc;
        public BitmapFrame RightSrc
        {
            get
            {
                return rightSrc;
            }
            set
            {
                rightSrc = value;
                RaisePropertyChanged("RightSrc");
            }
        }
        #endregion

        #region AiOnsiteLearning　画面Visible制御
        private Visibility mainPageVisibility;
        public Visibility MainPageVisibility
        {
            get { return mainPageVisibility; }
            set
            {
                mainPageVisibility = value;
                RaisePropertyChanged("MainPageVisibility");
            }
        }

        private Visibility subPageVisibility;
        public Visibility SubPageVisibility
        {
            get
            {
                return subPageVisibility;
            }
            set
            {
                subPageVisibility = value;
                RaisePropertyChanged("SubPageVisibility");
            }
        }

        private Visibility allProjectVisibility;
        /// <summary>
        /// The radio setters set this to Visible for the all-project mode and to Hidden for the
        /// section mode. Hidden keeps the layout space, unlike the Collapsed used for the memo
        /// panel.
        /// </summary>
        public Visibility AllProjectVisibility
        {
            get
            {
                return allProjectVisibility;
            }
            set
            {
                allProjectVisibility = value;
                RaisePropertyChanged("AllProjectVisibility");
            }
        }
        private Visibility allProjectMemoVisibility;
        /// <summary>
        /// Visible in the all-project mode and Collapsed in the section mode, so the memo panel
        /// gives up its space when the section is shown.
        /// </summary>
        public Visibility AllProjectMemoVisibility
        {
            get
            {
                return allProjectMemoVisibility;
            }
            set
            {
                allProjectMemoVisibility = value;
                RaisePropertyChanged("AllProjectMemoVisibility");
            }
        }
        private Visibility unconnectedStep1Visibility;
        /// <summary>
        /// The constructor sets this to Hidden, and nothing else in this class changes it.
        /// </summary>
        public Visibility UnconnectedStep1Visibility
        {
            get
            {
                return unconnectedStep1Visibility;
            }
            set
            {
                unconnectedStep1Visibility = value;
                RaisePropertyChanged("UnconnectedStep1Visibility");
            }
        }
        #endregion

        #region AiOnsiteLearning　ラジオボタン選択制御
        private bool allProjectIsChecked;
        /// <summary>
        /// AllProjectIsChecked and SectionIsChecked do not clear each other. Whichever one is set
        /// to true last decides AllProjectVisibility, AllProjectMemoVisibility and SectionVisible.
        /// </summary>
        public bool AllProjectIsChecked
        {
            get
            {
                return allProjectIsChecked;
            }
            set
            {
                allProjectIsChecked = value;
                RaisePropertyChanged("AllProjectIsChecked");

                // Only selecting this option changes the visibilities. Clearing it relies on
                // SectionIsChecked to show the section.
                if (value)
                {
                    AllProjectVisibility = Visibility.Visible;
                    AllProjectMemoVisibility = Visibility.Visible;
                    SectionVisible = Visibility.Collapsed;
                }
                // The online flag follows this radio button whenever parameters exist, so both
                // true and false are written through.
                if (ParameterData != null)
                {
                    ParameterData.IsOnlineType = value;
                }
            }
        }

        private bool sectionIsChecked;
        /// <summary>
        /// Only a true value changes the panels. Setting false leaves the visibilities as they are
        /// and, unlike AllProjectIsChecked, never touches ParameterData.
        /// </summary>
        public bool SectionIsChecked
        {
            get
            {
                return sectionIsChecked;
            }
            set
            {
                sectionIsChecked = value;
                RaisePropertyChanged("SectionIsChecked");
                if (value)
                {
                    AllProjectVisibility = Visibility.Hidden;
                    AllProjectMemoVisibility = Visibility.Collapsed;
                    SectionVisible = Visibility.Visible;
                }
            }
        }
        #endregion

        #region AiOnsiteLearning　ボタン制御
        private bool mainPageEnabled;
        /// <summary>
        /// True after construction. SetStartParameter sets it to false only when IsError is true
        /// and back to true only when IsError is null. A false IsError keeps whatever value the
        /// previous call left.
        /// </summary>
        public bool MainPageEnabled
        {
            get
            {
                return mainPageEnabled;
            }
            set
            {
                mainPageEnabled = value;
                RaisePropertyChanged("MainPageEnabled");
            }
        }

        private Visibility sectionVisible;
        /// <summary>
        /// Written only by the two radio setters: Collapsed for the all-project mode and Visible
        /// for the section mode.
        /// </summary>
        public Visibility SectionVisible
        {
            get
            {
                return sectionVisible;
            }
            set
            {
                sectionVisible = value;
                RaisePropertyChanged("SectionVisible");
            }
        }

        private bool styleBlack;
        /// <summary>
        /// SetStartParameter sets this directly from ThemeColor, where any non-zero colour gives
        /// true. The IsColorChange setter flips it.
        /// </summary>
        public bool StyleBlack
        {
            get
            {
                return styleBlack;
            }
            set
            {
                styleBlack = value;
                RaisePropertyChanged("StyleBlack");
            }
        }
        private bool isPlusOpen;
        public bool IsPlusOpen
        {
            get
            {
                return isPlusOpen;
            }
            set
            {
                isPlusOpen = value;
                RaisePropertyChanged("IsPlusOpen");
            }
        }

        private Visibility showMoreInfoVisibility;
        /// <summary>
        /// Collapsed after construction. ShowMoreDetailCommandProcess shows it only when the
        /// command argument's show flag is true.
        /// </summary>
        public Visibility ShowMoreInfoVisibility
        {
            get
            {
                return showMoreInfoVisibility;
            }
            set
            {
                showMoreInfoVisibility = value;
                RaisePropertyChanged("ShowMoreInfoVisibility");
            }
        }

        private bool aiOnsiteLearnSetEnabled;
        /// <summary>
        /// False after construction. SetStartParameter enables it only when IsError is null.
        /// </summary>
        public bool AiOnsiteLearnSetEnabled
        {
            get
            {
                return aiOnsiteLearnSetEnabled;
            }
            set
            {
                aiOnsiteLearnSetEnabled = value;
                // The readiness status always follows the setting's enabled state.
                // LearningPageStatus can override it afterwards.
                AiOnsiteLearnRedayStatusEnabled = value;
                RaisePropertyChanged("AiOnsiteLearnSetEnabled");
            }
        }
        private bool aiOfflineToolsBtnEnabled;
        /// <summary>
        /// SetStartParameter enables this unless IsError is true. A non-null false IsError
        /// therefore still allows the offline tool button.
        /// </summary>
        public bool AiOfflineToolsBtnEnabled
        {
            get
            {
                return aiOfflineToolsBtnEnabled;
            }
            set
            {
                aiOfflineToolsBtnEnabled = value;
                RaisePropertyChanged("AiOfflineToolsBtnEnabled");
            }
        }

        private bool aiOnsiteLearnRedayStatusEnabled;
        /// <summary>
        /// Two paths write this flag: the AiOnsiteLearnSetEnabled setter and LearningPageStatus.
        /// The later write wins, so calling LearningPageStatus and then SetStartParameter discards
        /// the LearningPageStatus value.
        /// </summary>
        public bool AiOnsiteLearnRedayStatusEnabled
        {
            get
            {
                return aiOnsiteLearnRedayStatusEnabled;
            }
            set
            {
                aiOnsiteLearnRedayStatusEnabled = value;
                RaisePropertyChanged("AiOnsiteLearnRedayStatusEnabled");
            }
        }
        #endregion

        #region AiOnsiteLearning　全体状態通知
        private string uploadRunningInfo;
        /// <summary>
        /// Holds the formatted progress text while an upload reports percentages. It is cleared
        /// when a phase reaches 100, and on a timeout it holds the timeout text.
        /// </summary>
        public string UploadRunningInfo
        {
            get
            {
                return uploadRunningInfo;
            }
            set
            {
                uploadRunningInfo = value;
                RaisePropertyChanged("UploadRunningInfo");
            }
        }

        private bool uploadProcessError;
        public bool UploadProcessError
        {
            get
            {
                return uploadProcessError;
            }
            set
            {
                uploadProcessError = value;
                RaisePropertyChanged("UploadProcessError");
            }
        }

        private ActionStatusT uploadActionStatus;
        /// <summary>
        /// Running while an upload or the phase after it is active, Runed when idle.
        /// StartUploadCommandProcess and each non-timeout progress report set Running. Stop,
        /// timeout and second-phase completion set Runed.
        /// </summary>
        public ActionStatusT UploadActionStatus
        {
            get
            {
                return uploadActionStatus;
            }
            set
            {
                uploadActionStatus = value;
                RaisePropertyChanged("UploadActionStatus");
            }
        }

        private int uploadProcessValue;
        /// <summary>
        /// Uses one 0-100 scale for both phases, as mapped in UploadUpdateStatus. The constructor
        /// starts it at 100 so the idle bar appears full.
        /// </summary>
        public int UploadProcessValue
        {
            get
            {
                return uploadProcessValue;
            }
            set
            {
                uploadProcessValue = value;
                RaisePropertyChanged("UploadProcessValue");
            }
        }

        private bool downloadProcessError;
        /// <summary>
        /// Overwritten by every DownloadUpdateStatus call, including the ones that pass the -2
        /// percent.
        /// </summary>
        public bool DownloadProcessError
        {
            get
            {
                return downloadProcessError;
            }
            set
            {
                downloadProcessError = value;
                RaisePropertyChanged("DownloadProcessError");
            }
        }

        private ActionStatusT downloadActionStatus;
        /// <summary>
        /// StartDownloadAfterProcess sets Running once a writable folder has been chosen.
        /// StopDownloadCommandProcess and a report of 100 or more set Runed.
        /// </summary>
        public ActionStatusT DownloadActionStatus
        {
            get
            {
                return downloadActionStatus;
            }
            set
            {
                downloadActionStatus = value;
                RaisePropertyChanged("DownloadActionStatus");
            }
        }

        private int downloadProcessValue;
        /// <summary>
        /// Shows the reported download percent unchanged. Unlike the upload bar, it is not split
        /// into phases.
        /// </summary>
        public int DownloadProcessValue
        {
            get
            {
                return downloadProcessValue;
            }
            set
            {
                downloadProcessValue = value;
                RaisePropertyChanged("DownloadProcessValue");
            }
        }

        private string downloadRunningInfo;
        public string DownloadRunningInfo
        {
            get
            {
                return downloadRunningInfo;
            }
            set
            {
                downloadRunningInfo = value;
                RaisePropertyChanged("DownloadRunningInfo");
            }
        }
        #endregion

        #region Style格納用
        private MaterialDesignThemes.Wpf.IBaseTheme themeType;
        /// <summary>
        /// Copied from ParameterData in SetStartParameter and exposed for binding.
        /// </summary>
        public MaterialDesignThemes.Wpf.IBaseTheme ThemeType
        {
            get
            {
                return themeType;
            }
            set
            {
                themeType = value;
                RaisePropertyChanged("ThemeType");
            }
        }
        #endregion
        #region Core
        /// <summary>
        /// Path of the last .zip file accepted in the upload dialog. It is sent with the upload
        /// start event.
        /// </summary>
        private string ReadFileFullPath { get; set; }

        /// <summary>
        /// Last folder that passed the write test in StartDownloadAfterProcess. It is null until
        /// then, and it is sent as the parameter of the download start, download stop and upload
        /// stop events.
        /// </summary>
        private string DownloadFullPath { get; set; }

        /// <summary>
        /// Null until SetStartParameter stores a value. Every handler that sends a console event
        /// reads DevListId from it, so those handlers assume the parameters are already set.
        /// </summary>
        private ParameterData ParameterData { get; set; }

        /// <summary>
        /// Maps each StartKey string to the tool process started for it, so each start type has at
        /// most one entry.
        /// </summary>
        private Dictionary<string, Process> Processes { get; set; }
        #endregion

        #region Commands
        // AI学習 画面起動
        public DelegateCommand ShowAiOnsiteLearnSetCommand { get; set; }

        /// <summary>
        /// Uses the other DelegateCommand type, whose action takes an object argument.
        /// ShowMoreDetailCommandProcess needs that argument, while every other command here is
        /// parameterless.
        /// </summary>
        public IProSetting.Common.DelegateCommand ShowMoreDetailCommand { get; set; }

        public DelegateCommand ExecDownloadCommand { get; set; }

        public DelegateCommand ShowUnconnectedCommand { get; set; }

        public DelegateCommand ShowImageCollectionCommand { get; set; }

        public DelegateCommand ShowAiOnsiteLearnSetNotificateCommand { get; set; }
        public DelegateCommand SectionImageCollectionNotificateCommand { get; set; }

        public DelegateCommand ShowAiLearnSetCommand { get; set; }

        public DelegateCommand ShowAiLearnSetNotificateCommand { get; set; }

        public DelegateCommand ShowLearnDetCommand { get; set; }

        public DelegateCommand ShowLearnDetNotificateCommand { get; set; }

        public DelegateCommand StartUploadCommand { get; set; }

        public DelegateCommand StopUploadCommand { get; set; }
        public DelegateCommand StartDownloadCommand { get; set; }
        public DelegateCommand StopDownloadCommand { get; set; }
        /// <summary>
        /// Runs the three-call demo sequence in ShowDemoPageCommandProcess, not a single
        /// ShowDemoPageProcess call.
        /// </summary>
        public DelegateCommand ShowDemoPageCommand { get; set; }
        #endregion
        #endregion

        #region Consts
        /// <summary>
        /// X is the guidance image width and Y is its height.
        /// </summary>
        private readonly System.Drawing.Point GuidanceImageWidthHeight = new System.Drawing.Point(400, 130);
        #endregion

        #region Readonly
        /// <summary>
        /// The image URIs are relative, combined from the data folder and a file name. They are
        /// created once per instance.
        /// </summary>
        private Dictionary<ImageType, BitmapFrame> MemoImagesDic = new Dictionary<ImageType, BitmapFrame>()
        {
            //Picture
            { ImageType.Connction, BitmapFrame.Create(new Uri(System.IO.Path.Combine(ImageFolderPath, "Connection.png"), UriKind.Relative)) },
            { ImageType.ImageCollection, BitmapFrame.Create(new Uri(System.IO.Path.Combine(ImageFolderPath, "ImageCollection.png"), UriKind.Relative)) },
            { ImageType.AIOnsiteLearnSet, BitmapFrame.Create(new Uri(System.IO.Path.Combine(ImageFolderPath, "AIOnsiteLearnSet.png"), UriKind.Relative)) },
            { ImageType.LearnDet, BitmapFrame.Create(new Uri(System.IO.Path.Combine(ImageFolderPath, "LearnDet.png"), UriKind.Relative)) },
            { ImageType.Unconnected, BitmapFrame.Create(new Uri(System.IO.Path.Combine(ImageFolderPath, "Unconnected.png"), UriKind.Relative)) },
            //Arrow
            { ImageType.Arrow, BitmapFrame.Create(new Uri(System.IO.Path.Combine(ImageFolderPath, "arrow.png"), UriKind.Relative)) },
            { ImageType.Left, BitmapFrame.Create(new Uri(System.IO.Path.Combine(ImageFolderPath, "Left.png"), UriKind.Relative)) },
            { ImageType.Right, BitmapFrame.Create(new Uri(System.IO.Path.Combine(ImageFolderPath, "Right.png"), UriKind.Relative)) }
        };

        /// <summary>
        /// These file names are keys into the dictionary from
        /// DrawGraphicsUtils.GetOnsiteLearnGuidanceImagePath. A name missing from that dictionary
        /// makes the indexer in SetOnsiteLearnInfo throw KeyNotFoundException. The _False set of
        /// four is used for Un_Connction.
        /// </summary>
        public const string STR_STEP_GUIDANCE4_1_False = "Guidance4-1_False.png";
        public const string STR_STEP_GUIDANCE4_2_False = "Guidance4-2_False.png";
        public const string STR_STEP_GUIDANCE4_3_False = "Guidance4-3_False.png";
        public const string STR_STEP_GUIDANCE4_4_False = "Guidance4-4_False.png";
        
        /// <summary>
        /// The _Loss set of three is used for the Demo category.
        /// </summary>
        public const string STR_STEP_GUIDANCE4_1_Loss = "Guidance4-1_Loss.png";
        public const string STR_STEP_GUIDANCE4_2_Loss = "Guidance4-2_Loss.png";
        public const string STR_STEP_GUIDANCE4_3_Loss = "Guidance4-3_Loss.png";
        
        /// <summary>
        /// The plain set of three is used for Connction and for any other category value.
        /// </summary>
        public const string STR_STEP_GUIDANCE4_1 = "Guidance4-1.png";
        public const string STR_STEP_GUIDANCE4_2 = "Guidance4-2.png";
        public const string STR_STEP_GUIDANCE4_3 = "Guidance4-3.png";

        /// <summary>
        /// Keys for MemoImagesDic. Each of the eight members has exactly one entry there, so the
        /// constructor's lookups cannot miss.
        /// </summary>
        private enum ImageType
        {
            Connction,
            ImageCollection,
            AIOnsiteLearnSet,
            LearnDet,
            Unconnected,
            Arrow,
            Left,
            Right
        }
        #endregion

        #region Static
        
        /// <summary>
        /// Name of the subfolder under SharedInstance.DataPath that holds the page images. It is
        /// declared before ImageFolderPath on purpose: static fields initialize in textual order,
        /// so moving it below would make Path.Combine receive null.
        /// </summary>
        private static string FolderName = "OnsiteLearnOffline";

        /// <summary>
        /// Gives each start type the string that is both the tool's first argument and the key in
        /// Processes. All four StartTypeT members have an entry.
        /// </summary>
        private static readonly Dictionary<StartTypeT, string> StartKey = new Dictionary<StartTypeT, string>()
        {
            { StartTypeT.Learn, "Learn" },
            { StartTypeT.ImageCollection, "ImageCollection" },
            { StartTypeT.Upload, "Upload" },
            { StartTypeT.Download, "Download" }
        };

        private enum StartTypeT
        {
            Learn,
            ImageCollection,
            Upload,
            Download
        }

        /// <summary>
        /// Static, so it is built before any instance field initializer, including MemoImagesDic,
        /// which combines its file names onto this path.
        /// </summary>
        private static string ImageFolderPath = Path.Combine(SharedInstance.DataPath, FolderName);

        #endregion
        #region コンストラクター
        //コンストラクター
        public AiOnsiteLearningViewModel(MainWindowViewModel mainVM)
        {
            // Stored first because later steps depend on it, most directly the PageSize read at
            // the end of the constructor.
            _mainVM = mainVM;
            // All commands are created before any property assignment, so bindings see non-null
            // commands once the view model exists.
            ShowAiOnsiteLearnSetCommand = new DelegateCommand(ShowAiOnsiteLearnSetCommandProcess);
            ShowMoreDetailCommand = new IProSetting.Common.DelegateCommand(ShowMoreDetailCommandProcess);
            ExecDownloadCommand = new DelegateCommand(ExecDownloadCommandProcess);

            ShowUnconnectedCommand = new DelegateCommand(ShowUnconnectedCommandProcess);
            ShowImageCollectionCommand = new DelegateCommand(ShowImageCollectionCommandProcess);
            SectionImageCollectionNotificateCommand = new DelegateCommand(SectionImageCollectionNotificateCommandProcess);
            ShowAiLearnSetCommand = new DelegateCommand(ShowAiLearnSetCommandProcess);
            ShowAiLearnSetNotificateCommand = new DelegateCommand(ShowAiLearnSetNotificateCommandProcess);
            ShowAiOnsiteLearnSetNotificateCommand = new DelegateCommand(ShowAiOnsiteLearnSetNotificateCommandProcess);
            ShowLearnDetCommand = new DelegateCommand(ShowLearnDetCommandProcess);
            ShowLearnDetNotificateCommand = new DelegateCommand(ShowLearnDetNotificateCommandProcess);
            StartUploadCommand = new DelegateCommand(StartUploadCommandProcess);
            StopUploadCommand = new DelegateCommand(StopUploadCommandProcess);

            StartDownloadCommand = new DelegateCommand(StartDownloadCommandProcess);
            StopDownloadCommand = new DelegateCommand(StopDownloadCommandProcess);
            ShowDemoPageCommand = new DelegateCommand(ShowDemoPageCommandProcess);


            // Reads the pre-built frames from MemoImagesDic and publishes them through the
            // notifying properties.
            ConnctionImage = MemoImagesDic[ImageType.Connction];
            ImageCollectionSrc = MemoImagesDic[ImageType.ImageCollection];
            AIOnsiteLearnSetSrc = MemoImagesDic[ImageType.AIOnsiteLearnSet];
            LearnDetSrc = MemoImagesDic[ImageType.LearnDet];
            UnconnctionSrc = MemoImagesDic[ImageType.Unconnected];
            ArrowSrc = MemoImagesDic[ImageType.Arrow];
            LeftSrc = MemoImagesDic[ImageType.Left];
            RightSrc = MemoImagesDic[ImageType.Right];

            MainPageEnabled = true;
            // ParameterData is still null here, so this setter only sets the panel visibilities.
            // SetStartParameter later copies this selection into the online flag.
            AllProjectIsChecked = true;
            UnconnectedStep1Visibility = Visibility.Hidden;
            ShowMoreInfoVisibility = Visibility.Collapsed;
            // Running is set before Runed so that a change notification is raised for the initial
            // state.
            UploadActionStatus = ActionStatusT.Running;
            UploadActionStatus = ActionStatusT.Runed;
            UploadRunningInfo = string.Empty;
            UploadProcessError = false;
            // A full bar at 100 with the status Runed marks the idle state.
            UploadProcessValue = 100;
            DownloadActionStatus = ActionStatusT.Running;
            DownloadActionStatus = ActionStatusT.Runed;
            DownloadRunningInfo = string.Empty;
            DownloadProcessError = false;
            DownloadProcessValue = 100;
            // These start as closed, not learning and no demo shown. ShowDemoPageProcess therefore
            // takes its first-opening path on its first call.
            IsPlusOpen = false;
            IsLearning = false;
            _isShowDemo = false;
            _ShowDemoVisibily = false;
            // オフライン学習アプリのプロセス
            Processes = new Dictionary<string, Process>();
            // Must exist before SetWord runs, because SetWord dereferences WordModel.
            WordModel = new WordModel_AiOnsiteLearningView();
            // The nested SetWord reaches a view model through
            // App.Controller.AiOnsiteLearningViewVM, not through this object. During construction
            // it acts on whatever that property holds at that moment.
            SetWord();
            // _mainVM must be non-null here, because the view size is read from it.
            PageSize = new System.Windows.Size(_mainVM.ViewWidth, _mainVM.ViewHeight);
        }
        #endregion
        #region 初期化処理
        //アイテム
        public override void SetWord()
        {
            // Refreshes every string in place. The call below then raises the change that makes
            // bindings re-read them.
            WordModel.SetWord();

            RaisePropertyChanged(nameof(WordModel));
        }

        //ViewModelBaseのオーバーライド
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
        }

        //ViewModelBaseのオーバーライド
        public override List<ViewItemData> GetItemData()
        {
            // Returns a new empty list on each call, so this page contributes no item data.
            return new List<ViewItemData>();
        }
        #endregion
        #region AiOnsiteLearning　Commandイベント

        public void LearningPageStatus(bool isLearning)
        {
            // Writes the readiness flag directly, without changing AiOnsiteLearnSetEnabled. A
            // later AiOnsiteLearnSetEnabled assignment overwrites it.
            AiOnsiteLearnRedayStatusEnabled = isLearning;
        }

        /// <summary>
        /// Callers report the upload phase with isUpload true, then the second phase with isUpload
        /// false, using percentages from 0 to 100 each time. The bar value truncates. For example,
        /// percent 75 gives 37 during upload and 87 afterwards, and percent 99 in the second phase
        /// gives 99.
        /// </summary>
        public void UploadUpdateStatus(int percent = -2, bool isError = false, bool isUpload = true, bool isTimeout = false, IBaseTheme themeLorD = null)
        {
            // Progress arrives from outside the UI thread. Invoke blocks the caller until the
            // bound properties are updated on the dispatcher.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                // Upload and the follow-up phase share one bar. The upload half maps 0-100 to
                // 0-50, and the second half maps it to 50-100. For example, percent 60 gives 30
                // during upload and 80 afterwards. A percent of -2 also yields a negative value,
                // but it is only shown when percent is not -2.
                var calcProcess = isUpload ? (int)(percent * 0.5) : 50 + (int)(percent * 0.5);
                // A timeout ends the run before any progress is applied. It marks an error, shows
                // the timeout text and leaves the status as Runed, so the Running assignment below
                // is never reached.
                if (isTimeout)
                {
                    UploadProcessError = true;
                    // The timeout text replaces any progress text. The bar value is left where the
                    // last report put it.
                    UploadRunningInfo = SharedInstance.Wording.GetWord((int)WordId.WID_90001_46);
                    UploadActionStatus = ActionStatusT.Runed;
                    return;
                }

                // Any non-timeout report, including the -2 flag-only one, sets the status back to
                // Running. A late report after completion therefore reopens the running state.
                UploadActionStatus = ActionStatusT.Running;
                // IsLearning is true only while the phase after upload is reporting.
                // StopUploadCommandProcess reads it to choose which stop event to send.
                IsLearning = !isUpload;
                UploadProcessError = isError;
                // The default -2 means "update the error flag only". Text, bar value and
                // completion handling are left untouched.
                if (percent != -2)
                {
                    // The text is built from the mapped value, not from the raw percent, so the
                    // text and the bar always show the same number.
                    UploadRunningInfo = string.Format(SharedInstance.Wording.GetWord((int)WordId.WID_90001_39), calcProcess);
                    UploadProcessValue = calcProcess;
                    // The upload phase reaching 100 only clears the text and keeps the status
                    // Running. The run is marked Runed only when the second phase reaches 100.
                    if (percent >= 100)
                    {
                        if (!isUpload)
                        {
                            UploadActionStatus = ActionStatusT.Runed;
                            // The completion message box is shown only when a theme is passed.
                            // Callers that omit it finish silently.
                            if (themeLorD != null)
                            {
                                // ローカルデータ退避完了通知
                                new MessageBoxManager()
                                {
                                    ThemeType = themeLorD,
                                    WindowTitle = SharedInstance.Wording.GetWord(11130047), // ICT管理ビューアー
                                    TextMessage = SharedInstance.Wording.GetWord((int)WordId.WID_90001_75), //ローカルデータ退避終了
                                    MsgBoxButton = MessageBoxButton.OK,
                                    MsgBoxImage = MessageBoxImage.Information   //Infoは使える
                                }.OpenMessageBox();
                            }
                        }
                        // Runs for both phases once they report 100 or more, so the text is empty
                        // between the end of the upload and the first report of the next phase.
                        UploadRunningInfo = string.Empty;
                    }
                }
            });
        }

        /// <summary>
        /// Has no timeout path and never sets Running. Running comes only from
        /// StartDownloadAfterProcess, so a report here cannot reopen a finished download.
        /// </summary>
        public void DownloadUpdateStatus(int percent = -2, bool isError = false)
        {
            // This is marshalled to the UI thread like the upload status. Here percent is shown
            // as-is, with no halving.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                DownloadProcessError = isError;
                // A percent of -2 updates only the error flag. Reaching 100 or more clears the
                // text and marks the download as Runed.
                if (percent != -2)
                {
                    DownloadRunningInfo = string.Format(SharedInstance.Wording.GetWord((int)WordId.WID_90001_41), percent); // Runningされているフォルダを退避中...({0}%)
                    DownloadProcessValue = percent;
                    if (percent >= 100)
                    {
                        DownloadRunningInfo = string.Empty;
                        DownloadActionStatus = ActionStatusT.Runed;
                    }
                }
            }));
        }
        #endregion
        #region DLLImport
        /// <summary>
        /// Win32 call that brings a window to the foreground. Callers here ignore its return value,
        /// including when the handle is zero.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        #endregion
        #region AiOnsiteLearning　関数
        /// <summary>
        /// 起動時パラメーターの反映
        /// </summary>
        /// <param name="parameterData">起動時パラメーター</param>
        public void SetStartParameter(ParameterData parameterData)
        {
            // A null value is stored before the guard. Later calls such as
            // StartAiOnsiteLearnOfflinePath then do nothing, while most other handlers dereference
            // ParameterData.
            ParameterData = parameterData;
            if (parameterData == null)
            {
                return;
            }
            // isWithoutWindow starts true and only the null IsError branch clears it. It decides
            // whether the no-camera note is shown.
            ThemeType = parameterData.ThemeType;
            bool isWithoutWindow = true;
            // The AiOnsiteLearnSetEnabled setter also resets the readiness flag, so any state that
            // LearningPageStatus set earlier is overwritten here.
            AiOnsiteLearnSetEnabled = false;
            AiOfflineToolsBtnEnabled = false;
            // IsError has three states. When true, the main page is disabled. When null,
            // everything is enabled and the no-camera note is hidden. When false, only the offline
            // tool button is enabled.
            if (parameterData.IsError.HasValue && parameterData.IsError.Value)
            {
                AiOfflineToolsBtnEnabled = false;

                MainPageEnabled = false;
            }
            else if (!parameterData.IsError.HasValue)
            {
                isWithoutWindow = false;
                MainPageEnabled = true;
                AiOnsiteLearnSetEnabled = true;
                AiOfflineToolsBtnEnabled = true;
            }
            else
            {
                AiOfflineToolsBtnEnabled = true;
            }
            // Assigns StyleBlack directly instead of going through IsColorChange, so the result
            // does not depend on the previous style.
            StyleBlack = (parameterData.ThemeColor != 0);
            
            // The current radio selection is copied into the new parameters, because the setter of
            // AllProjectIsChecked only wrote to the previous ParameterData.
            ParameterData.IsOnlineType = AllProjectIsChecked;

            // The no-camera note is shown unless IsError was null. The note for the whole page is
            // shown only when the main page is disabled.
            WordModel.UpdateWord(isWithoutWindow, !MainPageEnabled);
            // UpdateWord changed strings inside the model, and the WordModel setter does not
            // notify, so the change is raised here.
            RaisePropertyChanged(nameof(WordModel));
        }   
        
        /// <summary>
        /// 設定値読み込み
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns></returns>
        public Dictionary<string, string> GetCGIValue(string filePath)
        {
            // Loads the JSON file into an OnsiteCgiJsonData. Each public property of that type
            // becomes one request parameter, with the key derived from the property's attribute.
            var jsonData = DrawGraphicsUtils.GetLocalData<OnsiteCgiJsonData>(filePath);
            // GetProperties does not promise declaration order, so callers should look values up
            // by key rather than rely on the order of the result.
            System.Reflection.PropertyInfo[] propertyInfos = typeof(OnsiteCgiJsonData).GetProperties();

            // The request always starts with appMethod=set. A duplicate key produced by GetKey
            // would throw on Add.
            Dictionary<string, string> new_cgiarray = new Dictionary<string, string>(1)
            {
                { "appMethod", "set" }
            };
            foreach (var item in propertyInfos)
            {
                // Every public property of OnsiteCgiJsonData must carry OnsiteExtendAttribute,
                // because attribute.CgiReq is used without a null check.
                var attribute = item.GetCustomAttributes<IProSetting.Draw.Common.OnsiteExtendAttribute>().FirstOrDefault();

                // A null property value gives a null string. It is passed to ValueToStrOrBool as
                // null, except for detection rates, which are replaced first.
                string cgiValue = item.GetValue(jsonData)?.ToString();
                // 暫定対応　検知率が未設定または100の場合は80とする
                switch ((IProSetting.GetCgiRequestT)attribute.CgiReq)
                {
                    case IProSetting.GetCgiRequestT.DETNUM_SETDETRATE_1:
                    case IProSetting.GetCgiRequestT.DETNUM_SETDETRATE_2:
                    case IProSetting.GetCgiRequestT.DETNUM_SETDETRATE_3:
                    case IProSetting.GetCgiRequestT.DETNUM_SETDETRATE_4:
                    case IProSetting.GetCgiRequestT.DETNUM_SETDETRATE_5:
                    case IProSetting.GetCgiRequestT.DETNUM_SETDETRATE_6:
                    case IProSetting.GetCgiRequestT.DETNUM_SETDETRATE_7:
                    case IProSetting.GetCgiRequestT.DETNUM_SETDETRATE_8:
                        {
                            // A missing detection rate, or a rate of 100, is replaced with 80
                            // before being sent.
                            if (string.IsNullOrEmpty(cgiValue) || cgiValue == "100")
                            {
                                cgiValue = "80"; // ハードコード
                            }
                        }
                        break;
                    default:
                        break;
                }

                // The key comes from the attribute's request id and the value is normalized by
                // ValueToStrOrBool, so the JSON property names themselves never reach the request.
                new_cgiarray.Add(IProSetting.CgiParam.CgiParamMgr.GetKey(attribute.CgiReq), DrawGraphicsUtils.ValueToStrOrBool(cgiValue));
            }

            return new_cgiarray;
        }

        /// <summary>
        /// 設定メモTabData取得
        /// </summary>
        /// <returns></returns>
        public List<OnsiteFlyoutTabData> GetOnsiteLearnInfoTab()
        {
            // Builds a new list of three tabs on each call. Each tab's click reloads the memo for
            // its category with isReset false and isOnlyReloadMemo true, so tab clicks never raise
            // the console event.
            return new List<OnsiteFlyoutTabData>()
            {
                new OnsiteFlyoutTabData(){ TabName= SharedInstance.Wording.GetWord((int)WordId.WID_90001_70),
                TabClickCommand = (object sender, MouseButtonEventArgs e) => {
                    ShowDemoPageProcess(IProSetting.Enums.CategoryTypeT.Connction,false,true);
                } },
                new OnsiteFlyoutTabData(){ TabName= SharedInstance.Wording.GetWord((int)WordId.WID_90001_71) ,
                    TabClickCommand = (object sender, MouseButtonEventArgs e) => {
                    ShowDemoPageProcess(IProSetting.Enums.CategoryTypeT.Un_Connction,false,true);
                } },
                new OnsiteFlyoutTabData(){ TabName= SharedInstance.Wording.GetWord((int)WordId.WID_90001_72) ,
                    TabClickCommand = (object sender, MouseButtonEventArgs e) => {
                    ShowDemoPageProcess(IProSetting.Enums.CategoryTypeT.Demo,false,true);
                } }
            };
        }

        /// <summary>
        /// 設定メモ説明文設定
        /// </summary>
        /// <param name="categoryType">タイプ</param>
        /// <returns></returns>
        public OnsiteFlyoutMessageData SetOnsiteLearnInfo(IProSetting.Enums.CategoryTypeT categoryType)
        {
            // Recorded before the message is built, so CategoryType reflects the latest request
            // even if a later step throws.
            CategoryType = categoryType;

            // A new message object is built each time. The main view model's
            // OnsiteFlyoutMessageData is replaced as a whole rather than edited.
            OnsiteFlyoutMessageData onsiteFlyoutMessage = new OnsiteFlyoutMessageData(new WindowBaseViewModel())
            {
                MessageTitle = SharedInstance.Wording.GetWord((int)WordId.WID_90001_73),
                TabData = GetOnsiteLearnInfoTab(),
                FlyoutHeight = PageSize.Height
            };

            // The keys are guidance image file names and the values are paths. These are wrapped
            // as relative URIs, the same way the page images are.
            Dictionary<string, string> memoImagesDic = DrawGraphicsUtils.GetOnsiteLearnGuidanceImagePath();

            // Un_Connction builds ten groups: four images with three link and info pairs between
            // them. Demo and the fallback branch build seven groups: three images with two pairs.
            // Any category other than Un_Connction and Demo uses the fallback.
            if (categoryType == IProSetting.Enums.CategoryTypeT.Un_Connction)
            {
                onsiteFlyoutMessage.LearnTitleText = SharedInstance.Wording.GetWord((int)WordId.WID_90001_50);
                onsiteFlyoutMessage.LearnTitleInfo = SharedInstance.Wording.GetWord((int)WordId.WID_90001_51);
                onsiteFlyoutMessage.GroupFlyoutData = new List<OnsiteFlyoutGroupMessageData>()
                {
                    new OnsiteFlyoutGroupMessageData()
                    {
                        // Every guidance image gets the same size from GuidanceImageWidthHeight:
                        // width 400 from X and height 130 from Y.
                        GroupImageDataSource = BitmapFrame.Create(new Uri(memoImagesDic[STR_STEP_GUIDANCE4_1_False], UriKind.Relative)),
                        GroupImageDataSourceWidth = GuidanceImageWidthHeight.X,
                        GroupImageDataSourceHeight = GuidanceImageWidthHeight.Y,
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        IsLink = true,
                        IsBlack = true,
                        LinkText = SharedInstance.Wording.GetWord((int)WordId.WID_90001_52),
                        LinkTypeObject = new List<OnsiteFlyoutGroupMessageData.LinkType>()
                        {
                            OnsiteFlyoutGroupMessageData.LinkType.オフライン学習アプリ_フォルダビュー設定更新
                        }
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        GroupInfo = SharedInstance.Wording.GetWord((int)WordId.WID_90001_53),
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        GroupImageDataSource = BitmapFrame.Create(new Uri(memoImagesDic[STR_STEP_GUIDANCE4_2_False], UriKind.Relative)),
                        GroupImageDataSourceWidth = GuidanceImageWidthHeight.X,
                        GroupImageDataSourceHeight = GuidanceImageWidthHeight.Y,
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        IsLink = true,
                        IsBlack = true,
                        LinkText = SharedInstance.Wording.GetWord((int)WordId.WID_90001_54),
                        LinkTypeObject = new List<OnsiteFlyoutGroupMessageData.LinkType>()
                        {
                            OnsiteFlyoutGroupMessageData.LinkType.データダウンロード
                        }
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        GroupInfo = SharedInstance.Wording.GetWord((int)WordId.WID_90001_55),
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        GroupImageDataSource = BitmapFrame.Create(new Uri(memoImagesDic[STR_STEP_GUIDANCE4_3_False], UriKind.Relative)),
                         GroupImageDataSourceWidth = GuidanceImageWidthHeight.X,
                        GroupImageDataSourceHeight = GuidanceImageWidthHeight.Y,
                    },

                    new OnsiteFlyoutGroupMessageData()
                    {
                        IsLink = true,
                        IsBlack = true,
                        LinkText = SharedInstance.Wording.GetWord((int)WordId.WID_90001_56),
                        LinkTypeObject = new List<OnsiteFlyoutGroupMessageData.LinkType>()
                        {
                            OnsiteFlyoutGroupMessageData.LinkType.学習結果web取込
                        }
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        GroupInfo = SharedInstance.Wording.GetWord((int)WordId.WID_90001_57),
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        GroupImageDataSource = BitmapFrame.Create(new Uri(memoImagesDic[STR_STEP_GUIDANCE4_4_False], UriKind.Relative)),
                         GroupImageDataSourceWidth = GuidanceImageWidthHeight.X,
                        GroupImageDataSourceHeight = GuidanceImageWidthHeight.Y,
                    }
                };
            }
            else if (categoryType == IProSetting.Enums.CategoryTypeT.Demo)
            {
                // Same layout as the fallback branch, with its own wording ids and the _Loss
                // images.
                onsiteFlyoutMessage.LearnTitleText = SharedInstance.Wording.GetWord((int)WordId.WID_90001_58);
                onsiteFlyoutMessage.LearnTitleInfo = SharedInstance.Wording.GetWord((int)WordId.WID_90001_59);
                onsiteFlyoutMessage.GroupFlyoutData = new List<OnsiteFlyoutGroupMessageData>()
                {
                    new OnsiteFlyoutGroupMessageData()
                    {
                        GroupImageDataSource = BitmapFrame.Create(new Uri(memoImagesDic[STR_STEP_GUIDANCE4_1_Loss], UriKind.Relative)),
                        GroupImageDataSourceWidth = GuidanceImageWidthHeight.X,
                        GroupImageDataSourceHeight = GuidanceImageWidthHeight.Y,
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        IsLink = true,
                        IsBlack = true,
                        LinkText = SharedInstance.Wording.GetWord((int)WordId.WID_90001_60),
                        LinkTypeObject = new List<OnsiteFlyoutGroupMessageData.LinkType>()
                        {
                            OnsiteFlyoutGroupMessageData.LinkType.オフライン学習アプリ_フォルダビュー設定更新
                        }
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        GroupInfo = SharedInstance.Wording.GetWord((int)WordId.WID_90001_61)
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        GroupImageDataSource = BitmapFrame.Create(new Uri(memoImagesDic[STR_STEP_GUIDANCE4_2_Loss], UriKind.Relative)),
                        GroupImageDataSourceWidth = GuidanceImageWidthHeight.X,
                        GroupImageDataSourceHeight = GuidanceImageWidthHeight.Y,
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        IsLink = true,
                        IsBlack = true,
                        LinkText = SharedInstance.Wording.GetWord((int)WordId.WID_90001_62),
                        LinkTypeObject = new List<OnsiteFlyoutGroupMessageData.LinkType>()
                        {
                            OnsiteFlyoutGroupMessageData.LinkType.データダウンロード
                        }
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        GroupInfo = SharedInstance.Wording.GetWord((int)WordId.WID_90001_63)
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        GroupImageDataSource = BitmapFrame.Create(new Uri(memoImagesDic[STR_STEP_GUIDANCE4_3_Loss], UriKind.Relative)),
                        GroupImageDataSourceWidth = GuidanceImageWidthHeight.X,
                        GroupImageDataSourceHeight = GuidanceImageWidthHeight.Y,
                    }
                };
            }
            else
            {
                // Default branch, reached by Connction and by any category value not tested above.
                onsiteFlyoutMessage.LearnTitleText = SharedInstance.Wording.GetWord((int)WordId.WID_90001_64);
                onsiteFlyoutMessage.LearnTitleInfo = SharedInstance.Wording.GetWord((int)WordId.WID_90001_65);
                onsiteFlyoutMessage.GroupFlyoutData = new List<OnsiteFlyoutGroupMessageData>()
                {
                    new OnsiteFlyoutGroupMessageData()
                    {
                        GroupImageDataSource = BitmapFrame.Create(new Uri(memoImagesDic[STR_STEP_GUIDANCE4_1], UriKind.Relative)),
                        GroupImageDataSourceWidth = GuidanceImageWidthHeight.X,
                        GroupImageDataSourceHeight = GuidanceImageWidthHeight.Y,
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        IsLink = true,
                        IsBlack = true,
                        LinkText = SharedInstance.Wording.GetWord((int)WordId.WID_90001_66),
                        LinkTypeObject = new List<OnsiteFlyoutGroupMessageData.LinkType>()
                        {
                            OnsiteFlyoutGroupMessageData.LinkType.オフライン学習アプリ_フォルダビュー設定更新
                        }
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        GroupInfo = SharedInstance.Wording.GetWord((int)WordId.WID_90001_67)
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        GroupImageDataSource = BitmapFrame.Create(new Uri(memoImagesDic[STR_STEP_GUIDANCE4_2], UriKind.Relative)),
                        GroupImageDataSourceWidth = GuidanceImageWidthHeight.X,
                        GroupImageDataSourceHeight = GuidanceImageWidthHeight.Y,
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        IsLink = true,
                        IsBlack = true,
                        LinkText = SharedInstance.Wording.GetWord((int)WordId.WID_90001_68),
                        LinkTypeObject = new List<OnsiteFlyoutGroupMessageData.LinkType>()
                        {
                            OnsiteFlyoutGroupMessageData.LinkType.データダウンロード
                        }
                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        GroupInfo = SharedInstance.Wording.GetWord((int)WordId.WID_90001_69)

                    },
                    new OnsiteFlyoutGroupMessageData()
                    {
                        GroupImageDataSource = BitmapFrame.Create(new Uri(memoImagesDic[STR_STEP_GUIDANCE4_3], UriKind.Relative)),
                        GroupImageDataSourceWidth = GuidanceImageWidthHeight.X,
                        GroupImageDataSourceHeight = GuidanceImageWidthHeight.Y,
                    }
                };
            }

            // The caller is responsible for assigning the result to the main view model, as
            // ShowDemoPageProcess does.
            return onsiteFlyoutMessage;
        }

        private void ShowDemoPageCommandProcess()
        {
            // This is the sequence for a full demo reset. First a reset runs, which applies only
            // if the flyout is open. Then a quiet memo reload and a notifying Connction show
            // follow.
            ShowDemoPageProcess(IProSetting.Enums.CategoryTypeT.Un_Connction, true, true);
            // Traced with the flyout collapsed: the first call returns at the reset check, this
            // call opens the flyout and raises the console event, and the next call sees the
            // flyout open and reloads the memo quietly. With the flyout already open, the first
            // call loads Un_Connction quietly, this one loads Connction and raises the event, and
            // the last reloads quietly.
            ShowDemoPageProcess(IProSetting.Enums.CategoryTypeT.Connction, false, false);
            // In both traces exactly one console event is sent, and it comes from the call just
            // above.
            ShowDemoPageProcess(IProSetting.Enums.CategoryTypeT.Connction, true, true);
        }

        public void ShowDemoPageProcess(IProSetting.Enums.CategoryTypeT categoryType = IProSetting.Enums.CategoryTypeT.Connction,
            bool isReset = false,
            bool isOnlyReloadMemo = false)
        {
            // This is a re-entrancy guard. A call that arrives while a show is in progress clears
            // the flag and returns without doing anything.
            if (_isShowDemo)
            {
                // Because the nested call also resets the flag, a second nested call during the
                // same show is not blocked.
                _isShowDemo = false;
                return;
            }

            // A reset only applies while the flyout is open. When the flyout is collapsed, a reset
            // call does nothing.
            if (isReset)
            {
                // A collapsed flyout plus isReset means there is nothing to reset, so the flag is
                // never set and no state changes.
                if (_mainVM.OnsiteFlyoutMessageVisibility == Visibility.Collapsed)
                {
                    return;
                }
            }

            // Set before any main view model property is touched, so a re-entrant call triggered
            // by these assignments is turned away.
            _isShowDemo = true;

            if (_mainVM.OnsiteFlyoutMessageVisibility == Visibility.Collapsed)
            {

                // The tab header is rebuilt only after the first successful show. On the first
                // opening the flyout gets its tabs from SetOnsiteLearnInfo alone.
                if (_ShowDemoVisibily)
                {
                    // The tab header is built through App.Controller.AiOnsiteLearningViewVM rather
                    // than this instance. Its tab clicks act on whichever view model that property
                    // holds.
                    _mainVM.RefreshTab = new OnsiteFlyoutMessageData(new WindowBaseViewModel())
                    {
                        MessageTitle = SharedInstance.Wording.GetWord((int)WordId.WID_90001_73),
                        TabData = App.Controller.AiOnsiteLearningViewVM?.GetOnsiteLearnInfoTab(),
                        FlyoutHeight = App.Controller.AiOnsiteLearningViewVM.PageSize.Height
                    };
                }

                // Visible, then Collapsed, then Visible forces change notifications so the flyout
                // is opened again even when bindings hold a stale value. Removing the toggle may
                // stop the flyout from refreshing.
                _mainVM.OnsiteFlyoutMessageVisibility = Visibility.Visible;
                _mainVM.OnsiteFlyoutMessageVisibility = Visibility.Collapsed;
                _mainVM.OnsiteFlyoutMessageVisibility = Visibility.Visible;

            }
            // Runs whether the flyout was just opened or was already open. Every call that passes
            // the guards replaces the memo with the requested category.
            _mainVM.OnsiteFlyoutMessageData = SetOnsiteLearnInfo(categoryType);

            // Tab clicks and language reloads pass isOnlyReloadMemo as true, so the console is
            // only notified on a real page open.
            if (!isOnlyReloadMemo)
            {

                // Parameter "1" is sent with the device list id, so ParameterData must already be
                // set by SetStartParameter.
                AdminConsoleEventArgs adminConsoleEventArgs = new AdminConsoleEventArgs()
                {
                    EventID = (Int32)EventIDImpl.EVENT_SELECT_ENV_MODELPAGE,
                    Result_Int = ParameterData.DevListId,
                    Parameter = "1"
                };
                GenerateAdminConsoleEvent(adminConsoleEventArgs);
            }

            // Clearing the flag here, and setting _ShowDemoVisibily after it, only happens when
            // nothing above throws.
            _isShowDemo = false;
            _ShowDemoVisibily = true;
        }

        /// <summary>
        /// AI学習 学習画像撮影・学習
        /// </summary>
        private void ShowAiOnsiteLearnSetCommandProcess()
        {
            // The flyout is closed before the event is raised, so the guidance is not left open
            // over what the event opens.
            _mainVM.OnsiteFlyoutMessageVisibility = Visibility.Collapsed;

            // Carries the same DevListId and Parameter "1" as the demo page event, but with a
            // different event id.
            AdminConsoleEventArgs adminConsoleEventArgs = new AdminConsoleEventArgs()
            {
                EventID = (Int32)EventIDImpl.BT_SELECT_MODELINFO365,
                Result_Int = ParameterData.DevListId,
                Parameter = "1"
            };
            GenerateAdminConsoleEvent(adminConsoleEventArgs);
        }

        /// <summary>
        /// もっと詳しく
        /// </summary>
        /// <param name="obj"></param>
        private void ShowMoreDetailCommandProcess(object obj)
        {
            if (obj == null)
            {
                return;
            }

            // The element at index 1 of the parameter array carries the show flag. Any other
            // argument type is ignored.
            if (obj is object[] parameterArray)
            {
                // Convert.ToBoolean accepts a bool or a "True"/"False" string, and it returns
                // false for null. The array needs at least two elements, or the index throws.
                bool isShow = Convert.ToBoolean(parameterArray[1]);

                // Resetting to Collapsed first means a true flag raises two notifications and a
                // false flag always ends hidden. For example, { x, true } shows the panel and { x,
                // "False" } hides it.
                ShowMoreInfoVisibility = Visibility.Collapsed;
                if (isShow)
                {
                    ShowMoreInfoVisibility = Visibility.Visible;
                }
            }
        }

        private void ExecDownloadCommandProcess()
        {
            // Starts the offline tool in its Download mode. The folder-based download with the
            // write test is StartDownloadAfterProcess.
            StartAiOnsiteLearnOfflinePath(StartTypeT.Download);
        }

        /// <summary>
        /// オフライン学習用アプリケーション起動 オフライン学習アプリで学習
        /// </summary>
        private void ShowUnconnectedCommandProcess()
        {
            // Uses the same Learn start type as ShowAiLearnSetCommandProcess, so both commands
            // share one tool window.
            StartAiOnsiteLearnOfflinePath(StartTypeT.Learn);
        }

        /// <summary>
        /// ダウンロード中止
        /// </summary>
        private void StopDownloadCommandProcess()
        {
            // The local status is set to idle before the cancel event is sent, so the view updates
            // even if the event handler is slow.
            DownloadActionStatus = ActionStatusT.Runed;
            DownloadRunningInfo = string.Empty;

            AdminConsoleEventArgs adminConsoleEventArgs = new AdminConsoleEventArgs()
            {
                EventID = (int)EventIDImpl.DCT_ONSITE_LEARNING_DL_CANCEL_ANS,
                Result_Int = ParameterData.DevListId,
                Parameter = DownloadFullPath,
            };
            GenerateAdminConsoleEvent(adminConsoleEventArgs);
        }

        /// <summary>
        /// ダウンロード実行
        /// </summary>
        private void StartDownloadCommandProcess()
        {
            // Sends the currently stored folder without changing any status. DownloadFullPath is
            // null if no folder has been accepted yet.
            AdminConsoleEventArgs adminConsoleEventArgs = new AdminConsoleEventArgs()
            {
                EventID = (int)EventIDImpl.DCT_ONSITE_LEARNING_DL_EX_ANS,
                Result_Int = ParameterData.DevListId,
                Parameter = DownloadFullPath,
            };
            GenerateAdminConsoleEvent(adminConsoleEventArgs);
        }

        /// <summary>
        /// This probes writability by creating and then deleting a temporary subfolder. Any
        /// exception, such as access denied or an invalid path, counts as not writable.
        /// </summary>
        private bool IsDirSecurity(string folderPath)
        {
            try
            {
                // 適当なフォルダ名を生成
                string folderName;

                // A new GUID name is tried until a non-existing path is found. Note that each
                // retry combines the new name onto the previous candidate, not onto the original
                // folder.
                for (; ; )
                {
                    // Tracing with base C:\data: the first candidate is C:\data\<guid1>. Only if
                    // that exists is the next tried, as C:\data\<guid1>\<guid2>, which does not
                    // exist because its parent does not.
                    folderName = Guid.NewGuid().ToString();
                    folderPath = Path.Combine(folderPath, folderName);

                    if (!Directory.Exists(folderPath))
                    {
                        break;
                    }
                }

                // フォルダ作成
                Directory.CreateDirectory(folderPath);

                // It returns true only when the folder was created and then removed again.
                if (Directory.Exists(folderPath))
                {
                    // Directory.Delete without recursion is enough, because the probe folder was
                    // just created empty.
                    Directory.Delete(folderPath);
                    return true;
                }
                // Reached only if creation did not throw but the folder is not there afterwards,
                // which counts as not writable.
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// ダウンロード
        /// </summary>
        public void StartDownloadAfterProcess(IBaseTheme themeLorD, string defaultPath = null)
        {
            // When no path is given, the dialog starts in the process's current directory.
            if (string.IsNullOrEmpty(defaultPath))
            {
                // Environment.CurrentDirectory is the same directory that
                // StartAiOnsiteLearnOfflinePath uses to find the tool.
                defaultPath = Environment.CurrentDirectory;
            }
            // A WinForms folder dialog shown modally, which blocks until the user picks or
            // cancels.
            var kpdlg = new System.Windows.Forms.FolderBrowserDialog()
            {
                SelectedPath = defaultPath
            };
            if (kpdlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The probe runs on the selected folder, so a folder the user can browse but not
                // write to is rejected before any event.
                if (!IsDirSecurity(kpdlg.SelectedPath))
                {
                    new MessageBoxManager()
                    {
                        ThemeType = themeLorD,
                        WindowTitle = SharedInstance.Wording.GetWord(11130047), // ICT管理ビューアー
                        TextMessage = SharedInstance.Wording.GetWord((int)WordId.WID_90001_74), //保存先は書き込み不可です。別のファイルパスを選択してください
                        MsgBoxButton = MessageBoxButton.OK,
                        MsgBoxImage = MessageBoxImage.Information
                    }.OpenMessageBox();

                    return;
                }

                // Replaced only after the write test passes. A rejected or cancelled selection
                // keeps the previous path for the stop events.
                DownloadFullPath = kpdlg.SelectedPath;
            }
            else
            {
                return;
            }

            // The status changes to Running and the event is sent only after a writable folder has
            // been chosen. A cancelled dialog or a rejected folder returns with no state change.
            DownloadActionStatus = ActionStatusT.Running;

            // The start event carries the chosen folder. Progress then arrives through
            // DownloadUpdateStatus.
            AdminConsoleEventArgs adminConsoleEventArgs = new AdminConsoleEventArgs()
            {
                EventID = (int)EventIDImpl.BT_ONSITE_LEARNING_DL_BT_1,
                Result_Int = ParameterData.DevListId,
                Parameter = DownloadFullPath,
            };
            GenerateAdminConsoleEvent(adminConsoleEventArgs);
        }
        
        /// <summary>
        /// アップロード中止
        /// </summary>
        private void StopUploadCommandProcess()
        {
            // The stop event depends on the phase. UL_BT_1 is used while uploading, and UL_BT_2
            // once the phase after upload has started.
            int eventId = (int)EventIDImpl.BT_ONSITE_LEARNING_UL_BT_1;

            // IsLearning comes from the most recent UploadUpdateStatus report. Until the second
            // phase reports, the upload stop event is chosen.
            if (IsLearning)
            {
                eventId = (int)EventIDImpl.BT_ONSITE_LEARNING_UL_BT_2;
            }
            // Set to idle before the event is sent, the same order as the download stop.
            UploadActionStatus = ActionStatusT.Runed;

            AdminConsoleEventArgs adminConsoleEventArgs = new AdminConsoleEventArgs()
            {
                EventID = eventId,
                Result_Int = ParameterData.DevListId,
                Parameter = DownloadFullPath,
            };
            GenerateAdminConsoleEvent(adminConsoleEventArgs);
        }

        /// <summary>
        /// アップロード実行
        /// </summary>
        private void StartUploadCommandProcess()
        {
            // Only one existing .zip file can be chosen. RestoreDirectory puts the process's
            // current directory back after the dialog closes, and the tool path is built from that
            // directory.
            var kpdlg = new System.Windows.Forms.OpenFileDialog()
            {
                Filter = "Zip|*.zip",
                RestoreDirectory = true,
                Multiselect = false,
                ValidateNames = true,
                CheckPathExists = true,
                CheckFileExists = true
            };
            // Status and event are only updated for a confirmed single existing .zip file. A
            // cancel leaves ReadFileFullPath as it was.
            if (kpdlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Stored before the status change, so the event below always carries the file just
                // confirmed.
                ReadFileFullPath = kpdlg.FileName;
                UploadActionStatus = ActionStatusT.Running;
            }
            else
            {
                return;
            }

            // The upload event sends the zip path. Progress then arrives through
            // UploadUpdateStatus, starting with the upload phase.
            AdminConsoleEventArgs adminConsoleEventArgs = new AdminConsoleEventArgs()
            {
                EventID = (int)EventIDImpl.DCT_ONSITE_LEARNING_UL_EX_ANS,
                Result_Int = ParameterData.DevListId,
                Parameter = ReadFileFullPath
            };
            GenerateAdminConsoleEvent(adminConsoleEventArgs);
        }

        /// <summary>
        /// オフライン学習用アプリケーション起動 画像探索
        /// </summary>
        private void ShowImageCollectionCommandProcess()
        {
            // The ImageCollection start type gets its own entry in Processes, separate from the
            // Learn and Download tool windows.
            StartAiOnsiteLearnOfflinePath(StartTypeT.ImageCollection);
        }

        //第④セクションのラジオボタンの注意ポップアップダイアログ
        private void SectionImageCollectionNotificateCommandProcess()
        {
        }

        //小エリカメラ搭載AIカメラのラジオボタンの注意ポップアップダイアログ
        private void ShowAiLearnSetNotificateCommandProcess()
        {
        }

        private void ShowAiOnsiteLearnSetNotificateCommandProcess()
        {
        }

        /// <summary>
        /// オフライン学習用アプリケーション起動 オフライン学習アプリで学習
        /// </summary>
        private void ShowAiLearnSetCommandProcess()
        {
            // Shares the Learn entry with ShowUnconnectedCommandProcess, so whichever runs second
            // brings the existing window forward.
            StartAiOnsiteLearnOfflinePath(StartTypeT.Learn);
        }
        //小エリカメラ搭載AIカメラの学習および学習データ取込のラジオボタンの注意ポップアップダイアログ
        private void ShowLearnDetNotificateCommandProcess()
        {
        }

        /// <summary>
        /// オフライン学習用アプリケーション起動 学習結果web取込
        /// </summary>
        private void ShowLearnDetCommandProcess()
        {
        }

        /// <summary>
        /// オフライン学習アプリケーション起動
        /// </summary>
        /// <param name="type">起動種別</param>
        private void StartAiOnsiteLearnOfflinePath(StartTypeT type)
        {
            // Without parameters the arguments cannot be built, so nothing starts and no process
            // is recorded.
            if (ParameterData == null)
            {
                return;
            }
            // StartKey has an entry for every StartTypeT member, so this lookup cannot miss.
            string startType = StartKey[type];
            if (Processes.ContainsKey(startType))
            {
                // A stored process is reused only if its Id is still in the running process list.
                // Otherwise the stale entry is dropped and a new instance is started. Each start
                // type keeps at most one tool window.
                if (Process.GetProcesses().Count(x => x.Id == Processes[startType].Id) > 0)
                {
                    // Brings the existing tool window forward instead of starting a second one for
                    // the same start type.
                    SetForegroundWindow(Processes[startType].MainWindowHandle);

                    return;
                }

                // Dropping the stale entry first lets the Add below succeed, because
                // Dictionary.Add throws on an existing key.
                Processes.Remove(startType);
            }

            // The tool reads these arguments by position. The order is the start key, then
            // language, save path, working directory, user, password, URL, network type, port,
            // theme colour, endpoint, online flag and font size. Inserting or reordering an
            // argument shifts every later one.
            var list = new List<string>();
            list.Add(startType);
            // Convert.ToString on the bool gives "True" or "False". FontSize is cast to int before
            // conversion, so the tool receives a whole number.
            list.Add(ParameterData.Lang.ToString());
            list.Add(ParameterData.SavePath);
            list.Add(Directory.GetCurrentDirectory());
            list.Add(ParameterData.UserName);
            list.Add(ParameterData.Password);
            list.Add(ParameterData.Url);
            list.Add(Convert.ToString(ParameterData.NetworkTP));
            list.Add(ParameterData.Port);
            list.Add(ParameterData.ThemeColor.ToString());
            list.Add(ParameterData.IPEndPoint);
            list.Add(Convert.ToString(ParameterData.IsOnlineType));
            list.Add(Convert.ToString((int)ParameterData.FontSize));

            // The tool is expected in an AIOnsiteOfflineTool subfolder of the current directory.
            // The same directory is also passed as the fourth argument.
            var startInfo = new ProcessStartInfo(Path.Combine(Directory.GetCurrentDirectory(), "AIOnsiteOfflineTool", "AiOnsiteOfflineTools.exe"));

            StringBuilder sb = new StringBuilder();

            // Each argument is wrapped in double quotes and followed by a space, so empty values
            // still occupy their position.
            foreach (var item in list)
            {
                // For example, the value C:\My Dir\ is written as "C:\My Dir\\" followed by a
                // space, so the tool reads the path with a single trailing backslash.
                sb.Append('\"');
                sb.Append(EscapeArgument(item));
                sb.Append("\" ");
            }

            startInfo.Arguments = sb.ToString();

            // The started process is recorded right after start, so a second click before its
            // window appears brings that process forward instead of starting another.
            var p = Process.Start(startInfo);

            Processes.Add(startType, p);

            // MainWindowHandle is read right after Start. At that point the tool's window may not
            // exist yet, in which case the handle is zero.
            SetForegroundWindow(p.MainWindowHandle);
        }

        /// <summary>
        /// 引用符で囲む引数のエスケープ
        /// </summary>
        /// <param name="value">引数</param>
        /// <returns></returns>
        private static string EscapeArgument(string value)
        {
            // Null and empty values are returned unchanged. The caller's surrounding quotes then
            // produce an empty argument.
            if (string.IsNullOrEmpty(value))
            {
                // A null value appended by StringBuilder adds nothing, so the caller writes "" for
                // it, the same as for an empty string.
                return value;
            }
            // Backslashes directly before a quote are doubled and the quote itself is escaped. For
            // example, a\" becomes a\\\". This follows the Windows command-line parsing rules so
            // the quote is read as a literal.
            value = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so they do not escape the closing quote added by
            // the caller. For example, C:\dir\ becomes C:\dir\\.
            return Regex.Replace(value, @"(\\+)$", @"$1$1");
        }
        #endregion
        #region WordModel_AiOnsiteLearning
        //設定メモ画面言語格納クラス
        public class WordModel_AiOnsiteLearningView
        {
            #region Property
            /// <summary>
            /// Plain auto-properties without change notification. The view sees new values only
            /// when the owning view model raises the WordModel change.
            /// </summary>
            public string PageHeadStr { get; set; }

            public string AllProjectRatioBtnStr { get; set; }

            public string AllProjectRatioBtnInfo { get; set; }

            public string UnconnectedRatioBtnStr { get; set; }

            public string UnconnectedRatioBtnInfo { get; set; }

            public string BtnShowStr { get; set; }

            public string BtnExecStr { get; set; }

            public string BtnStartStr { get; set; }

            public string BtnStopStr { get; set; }

            public string AllProjectDetailsTitle { get; set; }

            public string AllProjectDetailsInfo { get; set; }

            public string AllProjectDownloadStr { get; set; }

            public string AllProjectDownloadInfoStr { get; set; }

            public string AllProjectUnconnectedPageStr { get; set; }

            public string AllProjectUnconnectedPageInfoStr { get; set; }

            public string AllProjectUploadInfoStr { get; set; }

            public string AllProjectUploadStr { get; set; }

            public string SectionImageCollectionStr { get; set; }

            public string SectionImageCollectionInfoStr { get; set; }

            public string SectionAIOnsiteLearnSetStr { get; set; }

            public string SectionAIOnsiteLearnSetInfoStr { get; set; }

            public string SectionLearnDetConfirmStr { get; set; }

            public string SectionLearnDetConfirmInfoStr { get; set; }

            public string SectionLearnDetDemoPageStr { get; set; }

            public string MemoConnectionTitle { get; set; }

            public string MemoConnectionTitleInfo { get; set; }

            public string MemoConnectionStep1Title { get; set; }

            public string MemoConnectionStep1Info { get; set; }

            public string MemoConnectionStep2Title { get; set; }

            public string MemoConnectionStep2Info { get; set; }

            public string MemoConnectionStep2Info_Detail { get; set; }

            public string MemoConnectionStep3Title { get; set; }

            public string MemoConnectionStep3Info { get; set; }

            public string MemoUnconectionTitle { get; set; }

            public string MemoUnconectionInfo { get; set; }

            /// <summary>
            /// SetWord always fills this with text, while UpdateWord may set it to null. A language
            /// reload after a hiding UpdateWord therefore shows the note again until
            /// SetStartParameter runs.
            /// </summary>
            public string OfflineNotCameraInfo { get; set; }
            /// <summary>
            /// Only UpdateWord writes this, so a language reload keeps its current shown or hidden
            /// state.
            /// </summary>
            public string OfflineNotCameraInfoAll { get; set; }
            #endregion
            #region 言語設定
            /// <summary>
            /// 言語設定
            /// </summary>
            public void SetWord()
            {
                // Every string is fetched again on each call, so calling SetWord after the
                // language changes replaces all texts.
                PageHeadStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_01); //AI学習　相対比較　オフライン学習アプリ

                AllProjectRatioBtnStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_02); // 小エリカメラ搭載AIカメラ
                AllProjectRatioBtnInfo = SharedInstance.Wording.GetWord((int)WordId.WID_90001_03);

                UnconnectedRatioBtnStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_04);
                UnconnectedRatioBtnInfo = SharedInstance.Wording.GetWord((int)WordId.WID_90001_05);

                BtnShowStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_10);
                BtnExecStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_14);
                BtnStartStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_21);
                BtnStopStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_34);
                // Assigned unconditionally here, so this text does not reflect the show or hide
                // state that UpdateWord applies.
                OfflineNotCameraInfo = SharedInstance.Wording.GetWord((int)WordId.WID_90001_43); //オフライン学習はカメラ制御を伴わないため、カメラへの接続は行わない。

                AllProjectDetailsTitle = SharedInstance.Wording.GetWord((int)WordId.WID_90001_11); // もっと詳しく
                AllProjectDetailsInfo = SharedInstance.Wording.GetWord((int)WordId.WID_90001_12);
                AllProjectDownloadStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_13); //データダウンロード
                AllProjectDownloadInfoStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_37);
                AllProjectUnconnectedPageStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_15); //オフライン学習アプリで学習
                AllProjectUnconnectedPageInfoStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_36);
                AllProjectUploadInfoStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_16);
                AllProjectUploadStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_17);

                SectionImageCollectionStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_19); //画像探索
                SectionImageCollectionInfoStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_20);

                SectionAIOnsiteLearnSetStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_22); // 小エリカメラ搭載AIカメラの撮影および学習
                SectionAIOnsiteLearnSetInfoStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_23);

                SectionLearnDetConfirmStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_24); // 小エリカメラ搭載AIカメラの学習および学習データ取込
                SectionLearnDetConfirmInfoStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_25);

                SectionLearnDetDemoPageStr = SharedInstance.Wording.GetWord((int)WordId.WID_90001_49);

                MemoConnectionTitle = SharedInstance.Wording.GetWord((int)WordId.WID_90001_26); //小エリカメラ搭載AIカメラ
                // SetNewLine with its defaults appends one newline after the text, which gives
                // space below each memo paragraph.
                MemoConnectionTitleInfo = SetNewLine(SharedInstance.Wording.GetWord((int)WordId.WID_90001_27));

                // The step titles reuse the section strings assigned above, so those must be set
                // first or the step titles would keep the previous language.
                MemoConnectionStep1Title = SectionImageCollectionStr; //画像探索
                MemoConnectionStep1Info = SetNewLine(SharedInstance.Wording.GetWord((int)WordId.WID_90001_28));

                MemoConnectionStep2Title = SectionAIOnsiteLearnSetStr; // 小エリカメラ搭載AIカメラの撮影および学習
                MemoConnectionStep2Info = SetNewLine(SharedInstance.Wording.GetWord((int)WordId.WID_90001_31));

                MemoConnectionStep3Title = SectionLearnDetConfirmStr; // 小エリカメラ搭載AIカメラの学習および学習データ取込
                MemoConnectionStep3Info = SetNewLine(SharedInstance.Wording.GetWord((int)WordId.WID_90001_32));

                MemoUnconectionTitle = SharedInstance.Wording.GetWord((int)WordId.WID_90001_29);
                MemoUnconectionInfo = SetNewLine(SharedInstance.Wording.GetWord((int)WordId.WID_90001_30));
                // Passing isLeft true puts the single newline before the text rather than after
                // it.
                MemoConnectionStep2Info_Detail = SetNewLine(SharedInstance.Wording.GetWord((int)WordId.WID_90001_33), 1, true);
                //今デモ画面中なのでリロードしてほしい
                if (App.Controller.AiOnsiteLearningViewVM?._mainVM.OnsiteFlyoutMessageVisibility == Visibility.Visible)
                {
                    // Reloads the memo as the Connction category whatever category was showing
                    // before, quietly and without a reset.
                    App.Controller.AiOnsiteLearningViewVM.ShowDemoPageProcess(IProSetting.Enums.CategoryTypeT.Connction, false, true);
                    // The tab header is rebuilt too, so the tab names appear in the new language
                    // as well as the memo.
                    App.Controller.AiOnsiteLearningViewVM._mainVM.RefreshTab = new OnsiteFlyoutMessageData(new WindowBaseViewModel())
                    {
                        MessageTitle = SharedInstance.Wording.GetWord((int)WordId.WID_90001_73),
                        TabData = App.Controller.AiOnsiteLearningViewVM?.GetOnsiteLearnInfoTab(),
                        FlyoutHeight = App.Controller.AiOnsiteLearningViewVM.PageSize.Height
                    };
                }
                // Runs even when the flyout is hidden, so every language change sends the
                // false-then-true notification.
                if (App.Controller.AiOnsiteLearningViewVM != null)
                {
                    // Setting false and then true guarantees a change notification, even when the
                    // value was already true.
                    App.Controller.AiOnsiteLearningViewVM.RefreshLanguage = false;
                    App.Controller.AiOnsiteLearningViewVM.RefreshLanguage = true;
                }
            }

            /// <summary>
            /// This adds lineCount newlines, either after the text or, when isLeft is set, before
            /// it. For example, "A" with the defaults becomes "A" followed by a newline.
            /// </summary>
            private string SetNewLine(string str, int lineCount = 1, bool isLeft = false)
            {
                // Traced: ("B", 2, true) gives two newlines followed by B, a lineCount of 0 or
                // less returns the text unchanged, and a null text with isLeft false becomes just
                // the newlines.
                if (isLeft)
                {
                    string header = string.Empty;
                    for (int i = 0; i < lineCount; i++)
                    {
                        header += Environment.NewLine;
                    }
                    header += str;

                    str = header;
                }
                else
                {
                    for (int i = 0; i < lineCount; i++)
                    {
                        str += Environment.NewLine;
                    }
                }

                return str;
            }

            /// <summary>
            /// isShow controls the no-camera note. isAllShow controls the note for the whole page.
            /// A null value hides each one.
            /// </summary>
            public void UpdateWord(bool isShow, bool isAllShow)
            {
                // Both notes use the same wording id and differ only in which flag controls them.
                // SetStartParameter passes isShow for the no-camera case and isAllShow when the
                // main page is disabled.
                if (isShow)
                {
                    OfflineNotCameraInfo = SharedInstance.Wording.GetWord((int)WordId.WID_90001_43);
                }
                else
                {
                    OfflineNotCameraInfo = null;
                }

                if (isAllShow)
                {
                    OfflineNotCameraInfoAll = SharedInstance.Wording.GetWord((int)WordId.WID_90001_43);
                }
                else
                {
                    OfflineNotCameraInfoAll = null;
                }
            }
            #endregion
        }
        #endregion
    }
}
