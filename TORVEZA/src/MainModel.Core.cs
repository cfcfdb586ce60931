/*
 * Builds the model's starting state: every data holder, device dictionary, list and temporary path
 * is created before the shared config XML is read. The config can only adjust values that already
 * exist, and a missing or broken file leaves those defaults in place instead of leaving nulls
 * behind. Loading from the config happens under a catch-all, so a bad entry is logged and never
 * stops construction. The firmware-version object depends on the read mode, so it is built last.
 * It is built here only if the config step did not already create it. DB tables, filter managers
 * and the CSV and thumbnail data are left for later steps.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcForms.ConsoleCoop;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.dbAccess;
using Lorvolin.Bus.AdminConsole.TORVEZA.MacIp;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メインモデル（宣言部：フィールド・プロパティ・コンストラクタ）
    /// </summary>
    public partial class MainModel
    {
        #region 定数

        /// <summary>証明書系の確認処理で、1秒おきに確認する回数の上限（WaitTime + 1 回確認する）</summary>
        private const int WaitTime = 60;

        /// <summary>ツールバージョン情報XML：仕向け地別でない既定のノード</summary>
        private readonly string Node_Version_Default = "/ToolVersionInfo/Default";

        /// <summary>ツールバージョン情報XML：日本向けのノード</summary>
        private readonly string Node_AreaInfo_J = "/ToolVersionInfo/AreaInfo_J";

        /// <summary>ツールバージョン情報XML：海外向けのノード</summary>
        private readonly string Node_AreaInfo_G = "/ToolVersionInfo/AreaInfo_G";

        /// <summary>ツールバージョン情報XML：中国向けのノード</summary>
        private readonly string Node_AreaInfo_CH = "/ToolVersionInfo/AreaInfo_CH";

        /// <summary>ツールバージョン情報XML：P向けのノード</summary>
        private readonly string Node_AreaInfo_P = "/ToolVersionInfo/AreaInfo_P";

        /// <summary>仕向け地ノード配下：最新バージョン</summary>
        private readonly string Node_Version = "/Version";

        /// <summary>仕向け地ノード配下：ツールのダウンロードURL</summary>
        private readonly string Node_ToolDlUrl = "/ToolDlUrl";

        /// <summary>仕向け地ノード配下：通知文言（英語）</summary>
        private readonly string Node_ToolMessage_E = "/ToolMessage_E";

        /// <summary>仕向け地ノード配下：通知文言（日本語）</summary>
        private readonly string Node_ToolMessage_J = "/ToolMessage_J";

        /// <summary>仕向け地ノード配下：通知文言（中国語）</summary>
        private readonly string Node_ToolMessage_CH = "/ToolMessage_CH";

        /// <summary>仕向け地ノード配下：お知らせの更新日（yyyyMMdd）</summary>
        private readonly string Node_LastUpdated = "/LastUpdated";

        /// <summary>仕向け地ノード配下：お知らせのURL</summary>
        private readonly string Node_NotifyURL = "/NotifyURL";

        /// <summary>利用情報送信のノード</summary>
        private readonly string Node_Ictux = "/ToolVersionInfo/Ictux";

        /// <summary>利用情報送信ノード配下：送信先URL</summary>
        private readonly string Node_SendLogURL = "/SendLogURL";

        /// <summary>利用情報送信ノード配下：確認情報URL</summary>
        private readonly string Node_ConfirmInfoURL = "/ConfirmInfoURL";

        /// <summary>共通XMLのファイル名（Dataフォルダ）</summary>
        private const string ADMIN_CONSOLE_CONFIG_FILENAME = "AdminConsoleConfig.xml";

        #endregion

        #region フィールド：データ・設定

        /// <summary>起動時に決まる初期値・サーバURL・画面入力の保持値</summary>
        private ItemInitValueDataClass _itemValue;

        /// <summary>オプション情報</summary>
        private OptionDataClass _optionData;

        /// <summary>認証情報（保存するユーザー名・パスワード）の暗号化</summary>
        private AuthManager _authMgr;

        /// <summary>認証情報（保存するユーザー名・パスワード、暗号化済み）</summary>
        private AuthDataClass _authData;

        /// <summary>拡張アプリの対応情報</summary>
        private ExtAppSupportDataClass _extAppData;

        /// <summary>拡張アプリの種別情報</summary>
        private ExtKindInfoDataClass _extKindData;

        /// <summary>拡張アプリの制限情報</summary>
        private ExtAppRestrictDataClass _extAppRestrictData;

        /// <summary>拡張アプリのインストール照合情報</summary>
        private ExtAppMatchDataClass _extMatchData;

        /// <summary>拡張アプリの機種別最大インストール数</summary>
        private ExtAppMatchDeviceDataClass _extAppMatchDeviceData;

        /// <summary>レポート設定</summary>
        private ReportSettingDataClass _reportSettingData;

        /// <summary>IPアドレス重複の管理</summary>
        private IPDuplicateManager _ipDuplicateMgr;

        /// <summary>機種の対応レベル・ファーム更新組合せ</summary>
        private DeviceModelTable _objDeviceModel;

        /// <summary>カメラステータス表示の起動モード（共通XMLの plat。1 と 8120053 はログ解析モード）</summary>
        public int _CameraStatusDispInitMode;

        /// <summary>SetData変換</summary>
        private SetdataConversion _objSetdataConversion;

        /// <summary>CGI作成</summary>
        private CgiCreate _objCgiCreate;

        /// <summary>サムネイル情報（キー：機器ID）</summary>
        private Dictionary<int, ThumbnailDataClass> _thumbnailDataList;

        /// <summary>DB制御</summary>
        private DBCtrl _objDB;

        /// <summary>ファームバージョン情報</summary>
        private FirmVerDataClass _firmVerData;

        /// <summary>MAC-IP設定CSVの読込データ</summary>
        private MacIpCsvDataClass _macIpData;

        /// <summary>利用統計</summary>
        private UserDataClass _userData;

        /// <summary>ナビゲーションメニュー</summary>
        private NaviMenuDataClass _naviMenuData;

        /// <summary>一時登録の機器（検出結果など。キー：機器ID）</summary>
        private Dictionary<int, DevSettingData> _tmpDevDataDic;

        /// <summary>一時登録の機器その2（IP範囲検索など。キー：機器ID）</summary>
        private Dictionary<int, DevSettingData> _tmp2DevDataDic;

        /// <summary>リワーク（Rework.txt）の接続モード</summary>
        private string _reworkConnectMode;

        /// <summary>リワークウィザードを使う（デスクトップに Rework.txt がある）</summary>
        private bool _isReworkWizard;

        /// <summary>一時登録の機器を対象にしている</summary>
        private bool _isTemp;

        /// <summary>IP範囲検索の範囲がすべてローカルセグメント</summary>
        private bool _isLocalSegment;

        /// <summary>エラーの機器がある</summary>
        private bool _isExistErrDev;

        /// <summary>ログ解析フォルダをエクスプローラーで開いた</summary>
        public bool _isPlatLogExplorerOpened;

        /// <summary>ログ解析で有効な結果が得られた機器</summary>
        public List<TargetDeviceInfo> _logAnalysisValidDeviceList;

        /// <summary>機器ごとのタスクで同時に呼ばれるコールバックの反映を1台ずつにする</summary>
        private readonly object _devCallbackLock = new object();

        /// <summary>並列数を制限する機器</summary>
        private List<TargetDeviceInfo> _parallelLimitDeviceList;

        /// <summary>機種選択コンボの項目</summary>
        private List<ComboItemInfo> _modelComboItemList;

        /// <summary>ナンバーキャッチのプロジェクト名</summary>
        private string _projectName;

        /// <summary>利用情報で送る機器種別・モード（"R-mode" など）</summary>
        private List<string> _sendInformList;

        /// <summary>拡張コンテナ個別設定の対象数</summary>
        private int _extEdgeContainerSpecificSettingTotal;

        /// <summary>拡張コンテナ個別設定の処理済み数</summary>
        private int _extEdgeContainerSpecificSettingProgress;

        /// <summary>人数カウントの設定</summary>
        private KazoolConfigData _kazoolConfigData;

        /// <summary>人数カウントの機器別データ</summary>
        private KazoolDevData _kazoolDevData;

        #endregion

        #region フィールド：DBから作るテーブル

        /// <summary>機種名称の一覧（機器種別ごと）</summary>
        private Dictionary<eSaDeviceKinds, ReadOnlyCollection<ModelInfo>> TypDeviceModelName;

        /// <summary>ファームアップロード方式（キー：カメラ機種）</summary>
        private Dictionary<int, int> _firmUploadTypeTbl;

        /// <summary>ファーム更新の待ち時間（キー：カメラ機種）</summary>
        private Dictionary<int, int> _firmUpWaitTimeTbl_Cam;

        /// <summary>ファーム更新の待ち時間（キー：デコーダー機種）</summary>
        private Dictionary<int, int> _firmUpWaitTimeTbl_Dec;

        /// <summary>ファーム更新の内部待ち時間（キー：レコーダー機種）</summary>
        private Dictionary<int, int> _firmUpWaitTimeTbl_Internal_Rec;

        /// <summary>ファーム更新の表示待ち時間（キー：レコーダー機種）</summary>
        private Dictionary<int, int> _firmUpWaitTimeTbl_Display_Rec;

        /// <summary>チャンネル数（キー：カメラ機種）</summary>
        private Dictionary<int, int> _channelNumTbl_Cam;

        /// <summary>モデルID（キー：カメラ機種）</summary>
        private Dictionary<int, int> _modelIdTbl_Cam;

        /// <summary>モデルID（キー：レコーダー機種）</summary>
        private Dictionary<int, int> _modelIdTbl_Rec;

        /// <summary>モデルID（キー：デコーダー機種）</summary>
        private Dictionary<int, int> _modelIdTbl_Dec;

        /// <summary>共通パラメータ：DBのID → DeviceProperty</summary>
        private Dictionary<int, int> _devicePropertyTbl;

        /// <summary>チャンネル別パラメータ：DBのID → DevicePropertyCh</summary>
        private Dictionary<int, int> _devicePropertyTbl_Ch;

        /// <summary>時間帯別パラメータ：DBのID → DevicePropertyDayTime</summary>
        private Dictionary<int, int> _devicePropertyTbl_DayTime;

        /// <summary>共通パラメータのデータ型</summary>
        private Dictionary<int, int> _propertyDataTypeTbl;

        /// <summary>チャンネル別パラメータのデータ型</summary>
        private Dictionary<int, int> _propertyDataTypeTbl_Ch;

        /// <summary>時間帯別パラメータのデータ型</summary>
        private Dictionary<int, int> _propertyDataTypeTbl_DayTime;

        /// <summary>CGIパラメータ種別：DBのID → CgiParamKinds</summary>
        private Dictionary<int, int> _cgiParamIDTbl;

        /// <summary>ファーム更新組合せ（9999系。[機器のファーム][指定ファーム] → 必要な中間ファーム）</summary>
        private Dictionary<int, Dictionary<int, List<int>>> _firmverupCombination_999;

        /// <summary>ファーム更新組合せ（40x系）</summary>
        private Dictionary<int, Dictionary<int, List<int>>> _firmverupCombination_40x;

        #endregion

        #region フィールド：パス

        /// <summary>処理後にエクスプローラーで開くフォルダ</summary>
        private string _explorerOpenPath;

        /// <summary>サムネイルの一時フォルダ</summary>
        private string _thumbnailTmpPath;

        /// <summary>カメラステータスログの一時フォルダ</summary>
        private string _camStatusLogTmpPath;

        /// <summary>ナンバー認識結果の一時フォルダ</summary>
        private string _lprResultTmpPath;

        /// <summary>ログ解析の出力フォルダ</summary>
        private string _logAnalysisPath;

        /// <summary>人数カウント：最上位フォルダ</summary>
        private string _kazoolTopPath;

        /// <summary>人数カウント：レポート</summary>
        private string _kazoolReportPath;

        /// <summary>人数カウント：ストレージ</summary>
        private string _kazoolStoragePath;

        /// <summary>人数カウント：一時フォルダ</summary>
        private string _kazoolTmpPath;

        /// <summary>人数カウント：システム</summary>
        private string _kazoolSystemPath;

        #endregion

        #region プロパティ

        /// <summary>登録済みの機器（キー：機器ID）</summary>
        public Dictionary<int, DevSettingData> DevDataDic { get; private set; }

        /// <summary>文言（共有の文言管理）</summary>
        public WordingCtrl WordCtrl => SharedInstance.Wording;

        /// <summary>オプション情報</summary>
        public OptionDataClass OptionData => _optionData;

        /// <summary>背景テーマ（明/暗。ChangeTheme で決まる）</summary>
        public IBaseTheme ThemeLorD { get; private set; }

        /// <summary>利用統計</summary>
        public UserDataClass UserData => _userData;

        /// <summary>ポート競合確認を行う（デスクトップに SameIPDifferentPort.txt がある場合）</summary>
        public bool IsPortCheck { get; set; }

        /// <summary>CGI作成</summary>
        public CgiCreate ObjCgiCreate => _objCgiCreate;

        /// <summary>SetData変換</summary>
        public SetdataConversion ObjSetdataConversion => _objSetdataConversion;

        /// <summary>デバイスリストのフィルター</summary>
        public FilterManager FilterMgr { get; private set; }

        /// <summary>デバイスリスト（ONVIF）のフィルター</summary>
        public FilterManager FilterMgr_ONVIF { get; private set; }

        /// <summary>AIリレー一覧のフィルター</summary>
        public FilterManager FilterMgrAiRelay { get; private set; }

        /// <summary>パートナーアプリ一覧のフィルター</summary>
        public FilterManager FilterMgrPartner { get; private set; }

        /// <summary>拡張コンテナ登録一覧のフィルター</summary>
        public FilterManager FilterMgrExtEdgeContainerEntry { get; private set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 作成する。保持データを初期化し、共通XML（Data\AdminConsoleConfig.xml）の起動オプションを読み込む。
        /// オプション情報は LoadOption、DBは InitializeDB、拡張アプリ等の情報は Initialize で読み込む。
        /// </summary>
        public MainModel()
        {
            // Every holder is created before the config XML is read, because
            // LoadAdminConsoleConfigMain and the fallback at the end both read _itemValue
            // (ReadMode) and may write into these objects; reordering so the XML load comes first
            // would hand it null fields.
            _itemValue = new ItemInitValueDataClass();
            _optionData = new OptionDataClass();
            _userData = new UserDataClass();
            _authData = new AuthDataClass();
            _extAppData = new ExtAppSupportDataClass();
            _extKindData = new ExtKindInfoDataClass();
            _extAppRestrictData = new ExtAppRestrictDataClass();
            _extMatchData = new ExtAppMatchDataClass();
            _extAppMatchDeviceData = new ExtAppMatchDeviceDataClass();
            _reportSettingData = new ReportSettingDataClass();
            _ipDuplicateMgr = new IPDuplicateManager();
            _objDeviceModel = new DeviceModelTable();
            _objSetdataConversion = new SetdataConversion();
            _objCgiCreate = new CgiCreate();
            _objDB = new DBCtrl();
            _naviMenuData = new NaviMenuDataClass();
            _kazoolConfigData = new KazoolConfigData();
            _kazoolDevData = new KazoolDevData();

            // The device dictionaries and lists start empty rather than null, so TryGetValue,
            // foreach and Count in the other partial files work from the first call. DevDataDic
            // has a private setter, so only this class can replace the dictionary itself; callers
            // can still add to and remove from it.
            DevDataDic = new Dictionary<int, DevSettingData>();
            _tmpDevDataDic = new Dictionary<int, DevSettingData>();
            _tmp2DevDataDic = new Dictionary<int, DevSettingData>();
            _thumbnailDataList = new Dictionary<int, ThumbnailDataClass>();
            _logAnalysisValidDeviceList = new List<TargetDeviceInfo>();
            _parallelLimitDeviceList = new List<TargetDeviceInfo>();
            _sendInformList = new List<string>();

            // String fields start as empty strings, not null, so later length or emptiness checks
            // on them need no null test. The DB-built tables (TypDeviceModelName, the
            // _firm/_modelId/_deviceProperty dictionaries, the 999/40x combination tables) are not
            // touched here and stay null after construction.
            _explorerOpenPath = string.Empty;
            _logAnalysisPath = string.Empty;
            _projectName = string.Empty;
            _reworkConnectMode = string.Empty;
            // tmpTop is local and only used to place the camera-status-log and LPR-result folders
            // under AppDataPath\Tmp; the thumbnail folder sits directly under AppDataPath instead.
            string tmpTop = Path.Combine(SharedInstance.AppDataPath, "Tmp");
            // ONVIF の取得（001 OnvifDeviceCtrl）と同じフォルダ
            _thumbnailTmpPath = Path.Combine(SharedInstance.AppDataPath, "ThumbnailTmp");
            // Path.Combine only builds the path strings; no folder is created here, so code that
            // writes into these paths must make sure the folder exists first.
            _camStatusLogTmpPath = Path.Combine(tmpTop, "CamStatusLog");
            _lprResultTmpPath = Path.Combine(tmpTop, "LprResult");

            // 共通XMLの読み込み（ReadMode・仕向け地・タイムアウト・サーバURLなど）。
            // FirmVerDataClass は ReadMode が決まってから作る（LoadAdminConsoleConfigMain の中で作る）。
            XmlCtrl adminXmlCtrl = new XmlCtrl();
            // If Load returns false (file missing or not loadable), the whole config step is
            // skipped: every field keeps the default set above, and _firmVerData is still null,
            // which the check after this block handles.
            if (adminXmlCtrl.Load(Path.Combine(SharedInstance.DataPath, ADMIN_CONSOLE_CONFIG_FILENAME)))
            {
                // An entry that does not parse ends the reading there (see LoadAdminConsoleConfigMain);
                // the entries read so far stay and the rest keep their defaults.
                try
                {
                    // The catch-all turns any exception from parsing into a log entry, so
                    // construction of the model never fails because of the config file; whatever
                    // was read before the throw is kept.
                    LoadAdminConsoleConfigMain(adminXmlCtrl);
                }
                catch (System.Exception ex)
                {
                    // Only the exception type name and message are logged, with the file name and
                    // method name as context; the stack trace is not recorded, and execution
                    // continues to the firmware-version fallback.
                    SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.Error, string.Empty, string.Empty, ADMIN_CONSOLE_CONFIG_FILENAME,
                        "LoadAdminConsoleConfigMain", ex.GetType().Name, ex.Message, string.Empty);
                }
            }
            // _firmVerData is still null here when the file was not loaded, or when the config
            // step ended before it created the object (for example an exception earlier in the
            // reading).
            if (_firmVerData == null)
            {
                // ReadMode is whatever _itemValue holds at this point: the value read from the
                // config if reading got that far, otherwise the ItemInitValueDataClass default.
                _firmVerData = new FirmVerDataClass(_itemValue.ReadMode);
            }
        }

        #endregion
    }
}
