/*
 * Starts the admin console and builds its main window. The constructor loads options, adjusts font
 * size, creates the database file and loads the word tables. Run then checks for a second
 * instance, a network card and authentication before it calls Initialize, shows the menu selection
 * view and opens the main window. Initialize prepares the model, theme and certificate options and
 * starts database initialization on a background task. OpenMainWindow builds a new view-model tree
 * each time and subscribes every view model to AdminConsoleEventProcess, so events from all
 * screens go to one handler; the fields below hold those view models and the flags shared between
 * these steps.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    using Lorvolin.Bus.AdminConsole.AcCommon;
    using Lorvolin.Bus.AdminConsole.AcFileIO;
    using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
    using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.ONVIF;
    using Lorvolin.Bus.AdminConsole.AcProtocol;
    using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
    using Lorvolin.Bus.AdminConsole.AcWpfControl;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO.MemoryMappedFiles;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Media;

    public partial class MainController
    {
        // Member Definition
        #region Member Definition
        private MainWindowView _mainWindow = null;
        /// <summary>
        /// Created in the constructor, so the checks in Run can use it before Initialize calls
        /// _mainModel.Initialize; every other method here goes through it.
        /// </summary>
        private MainModel _mainModel = null;
        /// <summary>
        /// Only written in Initialize, where it is set to 0.
        /// </summary>
        private int _currentMenuID = 0;

        /// <summary>
        /// 「PSSCT終了」フラグ
        /// </summary>
        private bool _isToolClosed = false;

        /// <summary>
        /// 「起動時にメニュー選択画面を出すフラグ」フラグ
        /// </summary>
        private bool _isOpenHomeFirst = false;

        /// <summary>
        /// メインウィンドウで管理するHTTPでアクセスをキャンセルするためのトークンソース
        /// </summary>
        private CancellationTokenSource _cancelTokenSrc;

        /// <summary>
        /// 処理中を示すフラグ
        /// true：処理中、false：未処理
        /// </summary>
        private bool _isProcessing = false;

        /// <summary>
        /// 処理中を示すフラグ(onvif)
        /// true：処理中、false：未処理
        /// </summary>
        public bool _isProcessing_onvif = false;

        /// <summary>
        /// 同期コンテキスト
        /// </summary>
        private SynchronizationContext _context;

        /// <summary>
        /// 直前に実行したProcess名
        /// 詳細な処理を行うために使用する
        /// </summary>
        private ProcessID _lastTimeProcess;

        /// <summary>
        /// データベース
        /// </summary>
        private Task _taskDB;

        /// <summary>
        /// Ctrlボタンが押下された場合、「true」になる
        /// </summary>
        private bool _isCtrlKeyDown = false;

        /// <summary>
        /// クライアント常時接続設定画面用VM
        /// </summary>
        private EntryLoginUserViewModel _entryLoginUserVM;

        /// <summary>
        /// オプション設定メインVM(一覧表示）
        /// </summary>
        private OptionMainViewModel _optionMainVM = null;

        /// <summary>
        /// オプション設定転送情報設定VM
        /// </summary>
        private OptionTransInfoViewModel _optionTransInfoVM = null;

        /// <summary>
        /// オプション設定保存先指定VM
        /// </summary>
        private OptionSavePathViewModel _optionSavePathVM = null;

        /// <summary>
        /// オプション設定全般設定VM
        /// </summary>
        private OptionGeneralViewModel _optionGeneralVM = null;

        /// <summary>
        /// オプション設定バージョン情報設定VM
        /// </summary>
        private OptionVersionInfoViewModel _optionVersionInfoVM = null;

        /// <summary>
        /// ナンバーキャッチ設定表示
        /// </summary>
        private OptionNumberCatchViewModel _optionNumberCatchVM = null;

        /// <summary>
        /// メニュー選択画面
        /// </summary>
        private FirstViewModel _firstVM = null;

        /// <summary>
        /// メイン画面
        /// </summary>
        private MainWindowViewModel _mainVM = null;

        /// <summary>
        /// ナビゲーションビュー
        /// </summary>
        private NavigationViewModel _navigationVM = null;

        /// <summary>
        /// ナビゲーションコンテンツ
        /// </summary>
        private NavigationContentViewModel _navigationContentVM = null;

        /// <summary>
        /// ナビゲーションビューのコマンドバー
        /// </summary>
        private CommandBarViewModel _commandBarVM = null;

        /// <summary>
        /// ナビゲーションビューのサムネイルビュー
        /// </summary>
        private ThumbnailViewModel _thumbnailVM = null;

        /// <summary>
        /// 設定ビューiPro詳細設定を表示するフラグ
        /// </summary>
        private bool _iProAdvancedSettingsShowFlag = false;

        /// <summary>
        /// 設定ビューiPro詳細設定が起動中かどうか
        /// </summary>
        private bool _iProAdvancedSettingsShowing = false;

        private bool _IsCameraSoftwareVersionUp = false;
        /// <summary>
        /// 明示的でないタブ変更で、背景の処理を走らせるか制御するフラグ
        /// </summary>
        private bool _isTabChangingInExtensionEdgeContainer = false;
        /// <summary>
        /// PTZサムネイルプレビュー画面
        /// </summary>
        private ImagePreviewViewModel _imagePreviewViewVM = null;

        /// <summary>
        /// タブページViewModel
        /// </summary>
        private TabPageViewModel _tabPageVM = null;

        /// <summary>
        /// フライウトメッセージViewModel
        /// </summary>
        private FlyoutMessageViewModel _flyoutMessageVM = null;

        /// <summary>
        /// デバイスリストのViewModel ※オブジェクト追加時はis_Adminも随時確認
        /// </summary>
        private DeviceListViewModel _deviceListVM = null;
        /// <summary>
        /// デバイスリストのViewModel(onvif)
        /// </summary>
        private DeviceListViewModel _deviceListVM_Onvif = null;


        /// <summary>
        /// Per the creation comment in OpenMainWindow, this is the list for unauthenticated
        /// devices; like the other secondary lists it is rebuilt and wired to
        /// AdminConsoleEventProcess on every OpenMainWindow call, but it is never added to a tab
        /// page.
        /// </summary>
        private DeviceListViewModel _deviceListVM_Err = null;

        /// <summary>
        /// The ONVIF counterpart of _deviceListVM_Err; it is also rebuilt on each main window open
        /// and kept off the tab control.
        /// </summary>
        private DeviceListViewModel _deviceListVM_Err_Onvif = null;

        /// <summary>
        /// Created and subscribed in OpenMainWindow alongside the other secondary device lists; it
        /// is not placed on a tab.
        /// </summary>
        private DeviceListViewModel _deviceListVM_ExtPa = null;
        /// <summary>
        /// デバイスリストのViewModel
        /// </summary>
        private DeviceListViewModel _deviceListVM_AiRelay = null;
        /// <summary>
        /// モード情報を取得するデバイスリストのViewModel
        /// </summary>
        private DeviceListViewModel _deviceListVM_ExtensionEdgeContainer_Common = null;

        /// <summary>
        /// Entry用デバイスリストViewModel
        /// </summary>
        private DeviceListViewModel _deviceListVM_ExtensionEdgeContainer_Entry = null;
        /// <summary>
        /// モード情報を取得するエラーデバイスリストのViewModel
        /// </summary>
        private DeviceListViewModel _deviceListVM_ExtensionEdgeContainer_Err_Common = null;

        /// <summary>
        /// Entry用デバイスリストViewModel
        /// </summary>
        private DeviceListViewModel _deviceListVM_ExtensionEdgeContainer_Err_Entry = null;

        /// <summary>
        /// 拡張ソフトのテナント情報モード管理
        /// </summary>
        private DeviceListViewModel _deviceListVM_Ext = null;
        /// <summary>
        /// 画面表示されている方のデバイスリスト情報
        /// </summary>
        private DeviceListViewModel _currentDevListVM = null;

        /// <summary>
        /// カメラ設定画面のViewModel
        /// </summary>
        private CameraSettingMainViewModel _cameraSettingMainVM = null;

        /// <summary>
        /// カメラ設定画面のViewModel(onvif)
        /// </summary>
        private CameraSettingMainViewModelOnvif _cameraSettingMainVMOnvif = null;

        /// <summary>
        /// ファイルダウンロード画面のViewModel
        /// </summary>
        private DownloadFileViewModel _downloadFileVM = null;

        /// <summary>
        /// ファイルアップロード画面のViewModel
        /// </summary>
        private UploadFileViewModel _uploadFileVM = null;

        /// <summary>
        /// IP設定画面のViewModel
        /// </summary>
        private IpSetupMainViewModel _ipSetupMainVM = null;

        /// <summary>
        /// IP設定(アドレス設定)画面のViewModel
        /// </summary>
        private IpSettingEditViewModel _ipSettingEditVM = null;

        /// <summary>
        /// ファームウェアアップデート画面のViewModel
        /// </summary>
        private FirmVersionUpViewModel _firmVersionUpVM = null;

        /// <summary>
        /// ファーム確認画面のViewModel
        /// </summary>
        private FirmConfirmViewModel _firmConfirmVM = null;

        /// <summary>
        /// ファームアップデート確認画面(CU980) のViewModel
        /// </summary>
        private FirmVersionUpCU980ViewModel _firmVersionUpCU980VM = null;

        /// <summary>
        /// CGI送信リストウィンドウのViewModel
        /// </summary>
        private SendCgiListViewModel _sendCgiListVM = null;

        /// <summary>
        /// レコーダ設定ウィンドウのViewModel
        /// </summary>
        private RecorderSettingsViewModel _recorderSettingsVM = null;

        /// <summary>
        /// レポートカバー出力ウィンドウのViewModel
        /// </summary>
        private ReportCoverViewModel _reportCoverVM = null;

        /// <summary>
        /// クライアント証明書
        /// </summary>
        private CertManagementViewModel _certManagementVM = null;
        /// <summary>
        /// Exposes the certificate management view model with no checks, so a caller may replace it
        /// or set it to null.
        /// </summary>
        public CertManagementViewModel CertManagementVM
        {
            get { return _certManagementVM; }
            set { _certManagementVM = value; }

        }

        /// <summary>
        /// オンサイト学習設定ウィンドウのVim
        /// </summary>
        private AiOnsiteLearningViewModel _aiOnsiteLearningViewVM = null;
        /// <summary>
        /// Plain read/write wrapper over _aiOnsiteLearningViewVM; a null assignment is accepted
        /// unchanged.
        /// </summary>
        public AiOnsiteLearningViewModel AiOnsiteLearningViewVM
        {
            get { return _aiOnsiteLearningViewVM; }
            set { _aiOnsiteLearningViewVM = value; }
        }
        /// <summary>
        /// カメラ初期設定のViewModel
        /// </summary>
        private InitializeSettingsViewModel _initializeSettingsVM = null;

        /// <summary>
        /// 処理中ウィンドウのViewModel
        /// </summary>
        private ProgressWindowViewModel _progressWindowVM = null;

        /// <summary>
        /// 一覧処理中ウィンドウのViewModel
        /// </summary>
        private ProgressDevListWindowViewModel _progressDevListWinVM = null;

        /// <summary>
        /// デバイス一覧情報確認ウィンドウのViewModel
        /// </summary>
        private DeviceListConfirmViewModel _deviceListConfirmVM = null;

        /// <summary>
        /// デバイス一覧情報子ウィンドウのViewModel
        /// </summary>
        private DeviceListSubWindowViewModel _deviceListSubWindowVM = null;

        /// <summary>
        /// デバイス再検索ウィンドウのViewModel
        /// </summary>
        private DetectResultViewModel _detectResultVM = null;

        /// <summary>
        /// デバイス再検索の再チャレンジウィンドウのViewModel
        /// </summary>
        private DetectReChallengeViewModel _detectReChallengeVM = null;

        /// <summary>
        /// イニシャル設定のViewModel
        /// </summary>
        private AdminInitialSetViewModel _adminInitialSetVM = null;

        /// <summary>
        /// アドレス範囲指定のViewModel
        /// </summary>
        private IpAddrRangeSearchViewModel _ipAddrRangeSearchVM = null;

        /// <summary>
        /// デバイス手動追加ウィンドウのViewModel
        /// </summary>
        private ManualAddViewModel _manualAddVM = null;

        /// <summary>
        /// デバイス再設定ウィザードのViewModel
        /// </summary>
        private ReworkWizardViewModel _reworkWizardVM = null;

        /// <summary>
        /// 拡張ソフトインストーラービューモデル
        /// </summary>
        private ExtensionSoftwareViewModel _extensionSoftwareVM = null;

        /// <summary>
        /// デバイスのステータスの表示の為のViewModel
        /// </summary>
        private CamStatusDispViewModel _camStatusDispVM = null;

        /// <summary>
        /// デバイスのナンバーキャッチ画像の転送の為のViewModel
        /// </summary>
        private NumberCatchConfirmViewModel _numberCatchConfirmVM = null;
        /// <summary>
        /// デバイスのナンバーキャッチ画像の転送の為のViewModel
        /// </summary>
        private NewCaptureViewModel _newCaptureVM = null;

        /// <summary>
        /// ナンバー認識確認ウィンドウのViewModel
        /// </summary>
        private NumberRecognitionConfirmationViewModel _numberRecognitionConfirmationVM = null;

        /// <summary>
        /// 拡張ソフトインストール処理ウィンドウのViewModel
        /// </summary>
        private ExtSoftInstallViewModel _extSoftInstallVM = null;

        /// <summary>
        /// 拡張ソフト利用キー発行ウィンドウのViewModel
        /// </summary>
        private ExtSoftKeyIssueViewModel _extSoftKeyIssueVM = null;

        /// <summary>
        /// 拡張ソフトログインウィンドウのViewModel
        /// </summary>
        private ExtSoftLoginWindowViewModel _extSoftLoginWindowVM = null;

        /// <summary>
        /// ライセンスキー入力ウィンドウのViewModel
        /// </summary>
        private ExtSoftKeyEntryViewModel _extSoftKeyEntryVM = null;

        /// <summary>
        /// 拡張ソフト設定ウィンドウのViewModel
        /// </summary>
        private ExtSoftSettingViewModel _extSoftSettingVM = null;

        /// <summary>
        /// 拡張アンインストール処理ウィンドウのViewModel
        /// </summary>
        private ExtSoftUnInstallViewModel _extSoftUnInstallVM = null;

        /// <summary>
        /// テナント情報一括設定用設定ウィンドウのViewModel
        /// </summary>
        private ExtEdgeContainerViewModel _extEdgeContainerVM = null;
        /// <summary>
        /// AI-UnitentrySetting
        /// </summary>
        private KazooLSettingViewModel _kazoolSettingVM = null;
        /// <summary>
        /// メンテナンス情報のViewModel
        /// </summary>
        private OnvifMainteViewModel _OnvifMainteVM=  null;

        /// <summary>
        /// Onvif IP設定画面のViewModel
        /// </summary>
        private OnvifIPSettingViewModel _OnvifIPSettingVM = null;
        /// <summary>
        /// バージョン取得時に一時的に保持する値を定義
        /// 誤差を考慮して変数に設定
        /// </summary>
        private const double VersionWhenMultiHighS = 1.01;
        /// <summary>
        /// バージョン取得時に一時的に保持する値を定義
        /// 誤差を考慮して変数に設定
        /// </summary>
        private const double VersionWhenLowU = 2.10;
        /// <summary>
        /// バージョン取得時に一時的に保持する値を定義
        /// 誤差を考慮して変数に設定
        /// </summary>
        private const double VersionWhenPTZMuliti = 0.00;
        /// <summary>
        /// バージョンサービスの変換テーブル
        /// </summary>
        private Dictionary<(string Type, bool? MultiPtz), double> VersionDicMgr = new Dictionary<(string Type, bool? MultiPtz), double>()
        {
            { (Type: IProConfigurationToolStartUpClass.CAMERA_TYPE_NEXT_MULTI_CAMERA, MultiPtz:false ), VersionWhenMultiHighS}, //NextMultiPTZ
            { (Type: IProConfigurationToolStartUpClass.CAMERA_TYPE_HIGH_S_CAMERA, MultiPtz:null ) , VersionWhenMultiHighS},
            { (Type: IProConfigurationToolStartUpClass.CAMERA_TYPE_MIDDLE_LOW_U_CAMERA, MultiPtz:null) , VersionWhenLowU},
            { (Type: IProConfigurationToolStartUpClass.CAMERA_TYPE_NEXT_MULTI_CAMERA, MultiPtz:true), VersionWhenPTZMuliti},//NextMulti
        };

        private string _reworkConnectMode;
        /// <summary>
        /// アップロード処理を中断したかのフラグ
        /// </summary>
        private bool _uploadIsStop = false;

        /// <summary>
        /// ダウンロード処理を中断したかのフラグ
        /// </summary>
        private bool _downloadIsStop = false;

        /// <summary>
        /// AI_LINK学習済モデルアップロード処理を中断したかのフラグ
        /// </summary>
        private bool _learnIsStop = false;

        /// <summary>
        /// 解凍するファイル名を保持する
        /// </summary>
        private string _unZipFileName;

        /// <summary>
        /// Dictionary<IP,Dictionary<壱番目のプロセス番号、Process>>
        ///     IP: 監視するカメラIP
        ///     壱番目のプロセス番号
        ///         1: 「メイン画面」を起動しているプロセス
        ///         2: 「IiPro詳細設定画面」を起動しているプロセス
        /// </summary>
        private Dictionary<string, Dictionary<int, Process>> _dIProAdvancedSettingsDic = new Dictionary<string, Dictionary<int, Process>>();

        /// <summary>
        /// 「保存先指定」の補足メッセージ（詳細設定の保存がPSSCT0191保護フォルダに切り替わったことのお知らせをする）が、表示されているかどうか
        /// true:表示されている, false:表示されていない
        /// </summary>
        private bool _IsShowAddPositionRefreshMsg = false;

        /// <summary>
        /// 「保存先指定」の補足メッセージ（詳細設定の保存がPSSCT0191保護フォルダに切り替わったことのお知らせをする）を表示するかどうか
        /// true:表示する, false:表示しない
        /// </summary>
        private bool _needShowAddPositionRefreshMsgBox = false;
        /// <summary>
        /// Pass-through property with no validation; it holds the flag until it is read, and
        /// nothing here resets it after it is read.
        /// </summary>
        public bool NeedShowAddPositionRefreshMsgBox//初回起動時に詳細設定を起動する前に、表示するか値を保持しておく。
        {
            get
            {
                return _needShowAddPositionRefreshMsgBox;
            }

            set
            {
                _needShowAddPositionRefreshMsgBox = value;
            }
        }

        /// <summary>
        /// key:URLKey value:MemoryMappedFile
        /// </summary>
        private Dictionary<string, MemoryMappedFile> _memoryMappedFile = new Dictionary<string, MemoryMappedFile>();
        /// <summary>
        /// Has the same string-to-MemoryMappedFile shape as _memoryMappedFile. MemoryMappedFile is
        /// IDisposable, so any code that removes an entry from either dictionary must dispose it,
        /// or its mapping stays open.
        /// </summary>
        private Dictionary<string, MemoryMappedFile> _memoryMappedFileClose = new Dictionary<string, MemoryMappedFile>();

        #endregion
        #region Public Method

        /// <summary>
        /// The steps run in a fixed order: options are loaded first because the font size, database
        /// setup and word language all read OptionData. The LoadOption result is kept and only
        /// acted on at the end, after SetupWordEnvironment, so the warning texts come from GetWord
        /// in the selected language.
        /// </summary>
        public MainController()
        {
            _isOpenHomeFirst = true;

            // モデル
            _mainModel = new MainModel();

            // オプション情報の読込み
            string errMessage = string.Empty;
            // errMessage is passed by ref and filled on failure; the same variable is reused by
            // SaveOption below.
            bool result = _mainModel.LoadOption(ref errMessage);

            // フォントサイズの再調整
            _mainModel.AdjustFontSize();

            // DBファイルが存在しない場合は作成(DB接続はここではしない。テーブル作成だけ)
            _mainModel.CreateDb_IfDbNotExist();

            // IctConsoleModeによるword表示の変更が発生するため、
            // _mainModel.CreateDb_IfDbNotExist()後に WordSetupを実行するようにする。
            _mainModel.SetupWordEnvironment(_mainModel.OptionData.Language);

            // 余白計算
            CalcMargin();

            // SaveOption is reached only when LoadOption returned true; after a load failure, the
            // code shows only the load warning and does not save.
            if (!result)
            {
                string caption = _mainModel.GetWord(WordId._11130050); // エラー
                // The format puts a blank line between the word text and errMessage; when
                // errMessage is empty, the text ends with two newlines.
                string text = string.Format("{0}\n\n{1}", _mainModel.GetWord(WordId._11150065), errMessage); // ファイルから設定を正常に読み込みできませんでした。\n設定ファイルを削除し、再起動してください
                MsgBoxWarning(caption, text, MessageBoxButton.OK);
            }
            else if (!_mainModel.SaveOption(ref errMessage))
            {
                // This branch runs when loading succeeded but SaveOption returned false;
                // errMessage now holds the message from SaveOption.
                string caption = _mainModel.GetWord(WordId._11130050); // エラー
                string text = string.Format("{0}\n\n{1}", _mainModel.GetWord(WordId._11150093), errMessage); // 設定項目「IP待受けポート」と「IP待受けポート保持時間」が同じ値の為、自動で変更しました。
                MsgBoxWarning(caption, text, MessageBoxButton.OK);
            }

        }

        /// <summary>
        /// PSSCTの初期化
        /// </summary>
        public void Initialize()
        {
            // 起動時にPSSCTが開いているIProSettingを終了する
            ClearAllIProsettingExe();

            // Runs after ClearAllIProsettingExe, so the model starts with the leftover settings
            // processes already handled.
            _mainModel.Initialize();

            // MainWindow
            _mainWindow = new MainWindowView();

            // 行うかどうかのフラグ
            _isProcessing = false;

            // 現在選択されているメニュー
            _currentMenuID = 0; // 現在未使用なので、暫定的に0固定

            // 色情報
            _mainModel.ChangeTheme(_mainModel.OptionData.ThemeColor);


            // Captured on the calling thread; when Initialize runs on the WPF UI thread, this is
            // the dispatcher context that later code can use to post work back to the UI. On a
            // thread with no context it is null. The database initialization started just below
            // runs on a thread-pool thread, and its exceptions surface only when _taskDB is
            // awaited or waited on.
            _context = SynchronizationContext.Current;

            // Loadしてリストに載っている情報のうち、PSSCTで持つ必要のある証明書関連情報はここで復号化しておく。
            _mainModel.IsExistsLoad_AuthData();



            //証明書有効期限切れチェック項目有効
            ProtocolHttp.SetCertValidOption( _mainModel.OptionData.CertificateValid, _mainModel.OptionData.CertificateValidTime);
            // 起動チェック
            _taskDB = Task.Run(() =>
            {
                // DBファイル初期化（必要な）かつ存在するかどうかを確認
                _mainModel.InitializeDB();

            });

            // CamStatusLog一時ファイルの削除
            _mainModel.DeleteCamStatusLogTmpDir();

            // ポート競合確認を行う
            if (_mainModel.IsPortCheck)
            {
                // Only shown when IsPortCheck is set; the prompt can appear while the background
                // database task is still running.
                MessageBoxManager oMsgBox = new MessageBoxManager();
                oMsgBox.ThemeType = _mainModel.ThemeLorD;
                oMsgBox.WindowTitle = _mainModel.GetWord(WordId._13800001); //ポート競合の確認
                oMsgBox.TextMessage = _mainModel.GetWord(WordId._13800002); //本ツールが使用しているポートが競合していないか確認しますか？カメラやファイアウォールの設定によっては確認に時間がかかることがあります。
                oMsgBox.MsgBoxButton = MessageBoxButton.YesNo;
                oMsgBox.MsgBoxImage = MessageBoxImage.Exclamation;
                // Only an explicit No clears IsPortCheck; any other result leaves it true.
                if (oMsgBox.OpenMessageBox() == MessageBoxResult.No)
                {
                    _mainModel.IsPortCheck = false;
                }
            }

            // Last step of Initialize, after theme, certificate options and the database task are
            // in place.
            WSLIB_Utility.WSLIB_Init();
        }

        /// <summary>
        /// PSSCTの実行
        /// </summary>
        public void Run()
        {

            //二重起動の確認とミューテックスの確保を行う。
            bool createNew;  // 新しくミューテックスを作成したかどうか
            // A named mutex is visible to every process that opens the same name; createNew is
            // false when another process already created it. The mutex is never acquired
            // (initiallyOwned is false and there is no wait), so only whether it already exists
            // serves as the single-instance test.
            System.Threading.Mutex mtx = new System.Threading.Mutex(false, "I-PRO_CONFIGURATION_TOOL_MAIN", out createNew); //　ミューテックス

            try
            {

                // When this is a second instance, the code returns before Initialize or any window
                // setup, and the finally block still runs.
                if (!createNew) // 既に起動されていた（新規作成ではない）場合はPSSCTを終了させる
                {
                    Process tpProceses = Process.GetCurrentProcess();
                    // GetProcessesByName also returns the current process, so the array holds this
                    // new instance plus every other process with the same name.
                    Process[] processs = Process.GetProcessesByName(tpProceses.ProcessName);
                    string caption = _mainModel.GetWord(WordId._13020007); //警告
                    // ナンバーキャッチ画面が開かれているかを確認
                    // Processは3つあるはずなので、カウントが"2"の場合ナンバーキャッチ画面が開かれているとみなす。そのケースの時は、個別にメッセージを表示し起動させない
                    if (processs.Length == 2)
                    {
                        // Because the array includes this process, a length of 2 means exactly one
                        // other process with this name exists; in that case this message is shown
                        // and startup stops.
                        MessageBoxManager oMsgBox2 = new MessageBoxManager();
                        oMsgBox2.ThemeType = _mainModel.ThemeLorD;
                        oMsgBox2.WindowTitle = caption;
                        oMsgBox2.TextMessage = _mainModel.GetWord(WordId._13020008); // ナンバーキャッチが実行されている場合、本ツールは起動できません
                        oMsgBox2.MsgBoxButton = MessageBoxButton.OK;
                        oMsgBox2.MsgBoxImage = MessageBoxImage.Exclamation;
                        oMsgBox2.OpenMessageBox();
                        // Returns without calling Shutdown; the finally block closes the mutex
                        // handle and removes the temporary folders.
                        return;
                    }

                    // 2重起動を防止しつつ、メッセージは"警告"で固定に見える。
                    IntPtr hWnd = Utility.FindWindow(null, caption);
                    // FindWindow with a null class looks for any top-level window whose title
                    // equals the warning caption, and returns IntPtr.Zero when there is none, so
                    // the switch is skipped.
                    if (hWnd != IntPtr.Zero)
                    {
                        // Brings the found window to the front before this instance exits.
                        Utility.SwitchToThisWindow(hWnd, true);
                    }
                    // Requests WPF application shutdown; the return that follows still passes
                    // through finally.
                    Application.Current.Shutdown();
                    return;
                }

                // NICカードが存在しない場合、起動エラーメッセージを表示して起動できないようにする
                NetworkCardDataClass oNetWorkCard = new NetworkCardDataClass();
                // Startup stops when NetworkCardDataClass finds no entries, because no NIC is
                // available to use.
                if (0 == oNetWorkCard.NicList.Count)
                {
                    MessageBoxManager oMsgBox = new MessageBoxManager();
                    //警告
                    oMsgBox.ThemeType = _mainModel.ThemeLorD;
                    oMsgBox.WindowTitle = _mainModel.GetWord(WordId._13020007);
                    //使用可能なネットワークデバイスがありません。
                    oMsgBox.TextMessage = _mainModel.GetWord(WordId._11150090);
                    oMsgBox.MsgBoxButton = MessageBoxButton.OK;
                    oMsgBox.MsgBoxImage = MessageBoxImage.Exclamation;
                    oMsgBox.OpenMessageBox();

                    // Exits before DisableSuspend is called; the finally block still calls
                    // EnableSuspend.
                    return;
                }

                // 認証情報の初期化
                if (!_mainModel.IsAuthenticate())
                {
                    // Reached when IsAuthenticate returns false; as with the other checks, startup
                    // ends after the message.
                    MessageBoxManager oMsgBox = new MessageBoxManager();
                    //エラー
                    oMsgBox.ThemeType = _mainModel.ThemeLorD;
                    oMsgBox.WindowTitle = _mainModel.GetWord(WordId._11130050);
                    //SSLサーバの証明書を取得できませんでした。再起動後も残る場合はPC再起動を行って下さい。\n※起動中にSSLサーバの証明書を変更された場合、正しく動作しない事があります。
                    oMsgBox.TextMessage = _mainModel.GetWord(WordId._11150004);
                    oMsgBox.MsgBoxButton = MessageBoxButton.OK;
                    oMsgBox.MsgBoxImage = MessageBoxImage.Exclamation;
                    oMsgBox.OpenMessageBox();

                    return;
                }

                //実行中にPCがスリープしないようにする
                WinPowerSupplyMgr.DisableSuspend();

                // Runs only after the single-instance, NIC and authentication checks all pass, and
                // after DisableSuspend, which the finally block undoes.
                Initialize();

                // 初期画面の呼び出し
                if (!_mainModel.OptionData.NoDispFirstView)
                {
                    // Built only when the NoDispFirstView option is off; otherwise Run goes
                    // straight to the main window.
                    _firstVM = new FirstViewModel(880, 730, AcWpfDefine.Margin20pxW, AcWpfDefine.Margin10pxH);
                    // Loads item data with Visibility.Collapsed; OpenFirstView reloads it with
                    // Visibility.Visible just before showing the window.
                    _firstVM.SetItemData(_mainModel.GetItemData_FirstView(Visibility.Collapsed));
                    // A false result (the view was not closed with OK) ends Run without opening
                    // the main window.
                    if (!OpenFirstView(_firstVM, null))
                    {
                        return;
                    }
                }

                // WordはInitializeの段階では、SetupWord済み

                // メインウィンドウ
                _mainModel.Initialize_NaviMenu();
                // Each pass sets _isToolClosed to true before opening the main window, so the loop
                // repeats only when it has been set back to false while that window was open;
                // otherwise one pass ends the run.
                do
                {// menu表示から、pssct終了を制御する為に繰り返すdo-while文
                    _isToolClosed = true;
                    // Each call builds a new window and view-model tree, so repeated passes never
                    // reuse view models from an earlier window.
                    OpenMainWindow();
                }
                while (!_isToolClosed);

            }
            catch (Exception E)
            {
                // Any exception from the startup path or the main window loop is shown in the
                // exception window, and then the finally block runs.
                AcWpfUtility.OpenExceptionWindowView(E);
            }
            finally
            {
                //アプリケーション終了
                mtx.Close();
                // The finally block runs on every exit, including the early returns above. Closing
                // the handle frees the mutex name once no other process holds it, so a later start
                // sees createNew as true. The temporary folders are removed and sleep suspension
                // is allowed again.
                _mainModel.DeleteThumbnailTmpDir();
                _mainModel.DeleteLprResultTmpDir();
                WinPowerSupplyMgr.EnableSuspend();
            }
        }
        #endregion
        #region Private Method

        /// <summary>
        /// メニュー選択画面を開く
        /// </summary>
        /// <param name="firstVM">メニュー選択画面のViewModel</param>
        /// <returns>画面がOKで閉じられた場合はtrue、そうでない場合はfalseを返却</returns>
        public bool OpenFirstView(FirstViewModel firstVM, Window ownerWin = null)
        {
            // ログ 画面名、画面推移の管理
            MethodBase oMethodBase = System.Reflection.MethodInfo.GetCurrentMethod();
            // oMethodBase.Name gives the current method name, here "OpenFirstView", which is
            // logged with the screen name; the matching LogWinClose uses the same pair.
            _mainModel.LogWinOpen("メニュー選択画面", oMethodBase.Name);

            // Uses the _firstVM field, not the firstVM parameter; Run passes _firstVM itself, so
            // on that path both refer to the same object.
            _firstVM.SetItemData(_mainModel.GetItemData_FirstView(Visibility.Visible));
            // Shows firstVM as a simple window with the given title word, icon, owner and theme;
            // the bool it returns is this method's result.
            bool result = AcWpfUtility.OpenSimpleWindowView(firstVM, WordId._13040001, Utility.GetWindowIcon(), ownerWin, _mainModel.ThemeLorD, false, true);

            // ログ 画面名、画面推移の管理
            _mainModel.LogWinClose("メニュー選択画面", oMethodBase.Name);


            // Options and NIC data are updated only on OK; on any other close, the options stay as
            // they were loaded.
            if (result)
            {
                // オプション情報の更新を行う
                _mainModel.SetSaveOptionInfo(_firstVM.GetItemData());
                // Runs after the options are stored, so the NIC data is refreshed from the values
                // just chosen in the menu view.
                _mainModel.UpdatePCNicData();
            }

            // Run treats false as a reason to stop startup.
            return result;
        }


        /// <summary>
        /// メイン画面を開く
        /// </summary>
        private void OpenMainWindow()
        {
            //MainWindowのインスタンスを作成
            _mainWindow = new MainWindowView();

            // ログ 画面名、画面推移の管理
            MethodBase oMethodBase = System.Reflection.MethodInfo.GetCurrentMethod();
            // Logged with the method name as in OpenFirstView; the close entry below is written
            // just before the window is shown.
            _mainModel.LogWinOpen("メイン画面", oMethodBase.Name);

            // メイン画面
            _mainVM = (MainWindowViewModel)(_mainWindow).DataContext;
            // The view model comes from the new window's DataContext. Like every view model
            // created below, it forwards its events to AdminConsoleEventProcess, so one handler
            // serves the whole window.
            _mainVM.AdminConsoleEvent += AdminConsoleEventProcess;
            // Takes its text from the model's NIC data, which OpenFirstView refreshes after an OK
            // close.
            _mainVM.NicIPAddr = _mainModel.GetNicIPSubString();

            // ナビゲーションコンテンツ
            _navigationContentVM = new NavigationContentViewModel();
            _navigationContentVM.AdminConsoleEvent += AdminConsoleEventProcess;
            // The cast to List<ViewItemData> selects that overload of SetItemData for a null
            // argument.
            _navigationContentVM.SetItemData((List<ViewItemData>)null); // 特に無いと思われるが・・・
            _navigationContentVM.SetWord();

            // ナビゲーションビューのコマンドバー
            _commandBarVM = new CommandBarViewModel();
            // The command bar is filled from the model before it is attached to the navigation
            // content.
            _commandBarVM.SetItemData(_mainModel.GetItemData_CommandBarView());
            _commandBarVM.AdminConsoleEvent += AdminConsoleEventProcess;
            // Attached by property so the navigation content holds the same command bar instance
            // that this controller keeps in _commandBarVM.
            _navigationContentVM.CommandBarVM = _commandBarVM;

            // ナビゲーションビューのサムネイルビュー
            _thumbnailVM = new ThumbnailViewModel();
            _thumbnailVM.AdminConsoleEvent += AdminConsoleEventProcess;

            // Same pattern: the controller keeps its own reference to the thumbnail view model and
            // also attaches it to the navigation content.
            _navigationContentVM.ThumbnailVM = _thumbnailVM;

            // タブページ
            _tabPageVM = new TabPageViewModel();
            _tabPageVM.AdminConsoleEvent += AdminConsoleEventProcess;
            // Only one page (the overall list) is added, so the tab control starts with a single
            // tab.
            List<TabPageItem> lTabPageItemList = new List<TabPageItem>();

            TabPageItem tabPageItem;

            // 全体
            tabPageItem = new TabPageItem();
            tabPageItem.HeaderWordID = WordId._13050003;
            tabPageItem.FontSize = SharedInstance.FontSize18px;
            IconItemData oItemData = new IconItemData("entire", (System.Windows.Media.Brush)null);
            tabPageItem.HeaderIcon = oItemData.Icon;
            // The 30-unit icon size is scaled by the width scaling ratio; for example, a ratio of
            // 1.5 gives 30 × 1.5 = 45 for both width and height, so the icon stays square.
            tabPageItem.HeaderIcon.Width = 30 * AcWpfUtility.CalculationWidthScalingRatio();
            tabPageItem.HeaderIcon.Height = 30 * AcWpfUtility.CalculationWidthScalingRatio();

            _deviceListVM = new DeviceListViewModel();
            _deviceListVM.AdminConsoleEvent += AdminConsoleEventProcess;

            // The overall device list is the only view model put on a tab page.
            tabPageItem.PageViewModel = _deviceListVM;
            lTabPageItemList.Add(tabPageItem);

            // Starts as the list shown on screen; the other device lists below exist but are not
            // shown on any tab.
            _currentDevListVM = _deviceListVM;

            // onvifタイプのデバイスリスト
            _deviceListVM_Onvif = new DeviceListViewModel();
            // The ONVIF device list is created and subscribed like the others but not added to
            // lTabPageItemList.
            _deviceListVM_Onvif.AdminConsoleEvent += AdminConsoleEventProcess;

            // 未認証
            _deviceListVM_Err = new DeviceListViewModel();
            _deviceListVM_Err.AdminConsoleEvent += AdminConsoleEventProcess;

            // The ONVIF counterpart of the unauthenticated list, with the same wiring and no tab.
            _deviceListVM_Err_Onvif = new DeviceListViewModel();
            _deviceListVM_Err_Onvif.AdminConsoleEvent += AdminConsoleEventProcess;


            // Created and subscribed with no tab, in the same way as the other secondary lists.
            _deviceListVM_Ext = new DeviceListViewModel();
            _deviceListVM_Ext.AdminConsoleEvent += AdminConsoleEventProcess;

            _deviceListVM_ExtPa = new DeviceListViewModel();
            _deviceListVM_ExtPa.AdminConsoleEvent += AdminConsoleEventProcess;
            // エンジンバージョン表示モード管理
            _deviceListVM_AiRelay = new DeviceListViewModel();
            _deviceListVM_AiRelay.AdminConsoleEvent += AdminConsoleEventProcess;

            // エンジンバージョン表示モード管理
            _deviceListVM_ExtensionEdgeContainer_Common = new DeviceListViewModel();
            // The common and entry lists for the extension container each have a matching error
            // list below; all four are wired to the same event handler.
            _deviceListVM_ExtensionEdgeContainer_Common.AdminConsoleEvent += AdminConsoleEventProcess;

            // エンジンバージョン取得エラーリスト
            _deviceListVM_ExtensionEdgeContainer_Err_Common = new DeviceListViewModel();
            _deviceListVM_ExtensionEdgeContainer_Err_Common.AdminConsoleEvent += AdminConsoleEventProcess;

            // エンジンバージョン表示モード管理
            _deviceListVM_ExtensionEdgeContainer_Entry = new DeviceListViewModel();
            _deviceListVM_ExtensionEdgeContainer_Entry.AdminConsoleEvent += AdminConsoleEventProcess;

            // エンジンバージョン取得エラーリスト
            _deviceListVM_ExtensionEdgeContainer_Err_Entry = new DeviceListViewModel();
            _deviceListVM_ExtensionEdgeContainer_Err_Entry.AdminConsoleEvent += AdminConsoleEventProcess;

            // Passes the one-item list together with index 0, the only valid position in it.
            _tabPageVM.SetTabPage(lTabPageItemList, 0);
            // Runs after SetTabPage so that the words apply to the pages just set.
            _tabPageVM.SetWord();
            _navigationContentVM.TabPageBaseVM = _tabPageVM;

            // フライアウトメッセージ
            _flyoutMessageVM = new FlyoutMessageViewModel();
            _flyoutMessageVM.AdminConsoleEvent += AdminConsoleEventProcess;
            // The flyout panel starts closed.
            _flyoutMessageVM.FlyoutMessagePanelOpen = false;
            // FindResource throws ResourceReferenceKeyNotFoundException when a key is missing, and
            // the cast throws InvalidCastException when the resource is a brush other than
            // SolidColorBrush; either exception ends up in the catch block in Run.
            _flyoutMessageVM.CtrlBackGroundColor = (SolidColorBrush)Application.Current.FindResource("FlyoutBackGroundBase");
            _flyoutMessageVM.CtrlItemBackGroundColor = (SolidColorBrush)Application.Current.FindResource("FlyoutItemBackGroudBase");
            _flyoutMessageVM.CtrlItemForeGroundColor = (SolidColorBrush)Application.Current.FindResource("FlyoutForeGroudBase");
            _flyoutMessageVM.CtrlItemButtonColor = (SolidColorBrush)Application.Current.FindResource("FlyoutButtonBase");

            // The flyout joins the command bar, thumbnails and tab pages on the navigation content
            // before that content is attached to the navigation view.
            _navigationContentVM.FlyoutMessageVM = _flyoutMessageVM;

            //ナビゲーション
            _navigationVM = new NavigationViewModel();
            _navigationVM.AdminConsoleEvent += AdminConsoleEventProcess;
            // Navigation items come from the model, as the command bar items did.
            _navigationVM.SetItemData(_mainModel.GetItemData_NavigationView());
            // Links the fully assembled content tree to the navigation view.
            _navigationVM.NavigationContentVM = _navigationContentVM;

            // メイン画面
            _mainVM.NavigationVM = _navigationVM;

            // Called only after the main view model has its navigation view, so the setting menu
            // is set up on a complete tree.
            Initialize_SettingMenu();

            // Called with 0 after the setting menu is initialized, so the command bar starts from
            // index 0.
            ChangeCommandBerMenu(0);

            // Runs last, after every child view model is attached; OpenWindow then shows the
            // window.
            _mainVM.SetWord();

            // ログ 画面名、画面推移の管理
            _mainModel.LogWinClose("メイン画面", oMethodBase.Name);
            //メインウィンドウを表示
            _mainVM.OpenWindow(null);
        }
        #endregion
    }
}
