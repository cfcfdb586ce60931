/*
 * Gathers the numbers that the screens, MainController, MainModel and both grid managers must
 * agree on. Many members are casts of another enum (MenuId, ItemID, TORVEZA_EventID, ErrCode,
 * ExtSoftSettingKind), so changing the source value moves every alias with it. Several names share
 * a value on purpose: repeated word IDs point at one text, and DataGridColumnID aliases select one
 * column. Two such aliases can't both be case labels in one switch or keys in one dictionary.
 * DataGridColumnID values are what the grid managers switch on and look up, and COLUMN_ID (403) is
 * the bound DGDataManagerCGI uses between raw DeviceProperty IDs and grid column IDs.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA {
    
    /// <summary>
    /// The rest of Define: menu ids, data grid column ids, item ids and word ids that the screens
    /// and the controller read through Define. Where the code fixes a number (a literal twin, a
    /// comment, a word id in a sibling screen, a value another part compares with), that number is
    /// used; every other member counts up from 0.
    /// </summary>
    public partial class Define {
        #region ナビゲーションメニューID
        
        /// <summary>
        /// ナビゲーションメニューのID（NavigationViewModel.NaviSelectedMenuID、MainController の
        /// _currentMenuID）。2-24 は操作回数の集計（MainModel.CountNaviMenuClick）と利用情報の
        /// メニュー名（MainModel.SetOptionDataToUserInfo）の番号。0 は「Topに戻る」で戻る画面
        /// （MainController.OpenInfoSave）で、機器一覧を表示する。番号の無い「選択」は続く 1。
        /// </summary>
        public enum MenuId {
            /// <summary>PDM04 デバイスリスト専用メニュー画面（Top）</summary>
            DeviceList = 0,
            
            /// <summary>
            /// PDM02 選択。ナビゲーション一覧では 1 が空白行、25 が拡張アプリの親メニューなので、
            /// 0〜25 と重ならない 26 とする。
            /// </summary>
            Select = 26,
            
            /// <summary>PDM05 IP設定画面</summary>
            IPSet = 2,
            
            /// <summary>PDM03 管理者モード画面</summary>
            AdminInitial = 3,
            
            /// <summary>PDM68 管理者モード:起動前選択（カメラ一括設定）</summary>
            CamGroupingAdmin = 4,
            
            /// <summary>レコーダ設定</summary>
            RecoderSettingsSetting = 5,
            
            /// <summary>カメラ制御用CGI</summary>
            AdvancedFunc = 6,
            
            /// <summary>証明書管理</summary>
            CertificateSet = 7,
            
            /// <summary>PDM13 ダウンロード設定</summary>
            DownloadData = 8,
            
            /// <summary>PDM14 アップロード設定</summary>
            UploadData = 9,
            
            /// <summary>PDM30 カメラソフト・バージョンアップ</summary>
            FirmVerUp = 10,
            
            /// <summary>初期化設定</summary>
            CameraInitialSet = 11,
            
            /// <summary>ログ収集（初期化設定の画面を使う）</summary>
            LogCollect = 12,
            
            /// <summary>再設定ウィザード</summary>
            ReWorkWizard = 13,
            
            /// <summary>拡張アプリ</summary>
            ExtensionSoftware = 14,
            
            /// <summary>ネットワークカメラ状態一括表示</summary>
            CAM_STATUS_DISP = 15,
            
            /// <summary>PDM16 ONVIF（保守）</summary>
            Onvif = 16,
            
            /// <summary>ONVIF IPアドレス設定</summary>
            OnvifIpSet = 17,
            
            /// <summary>PDM06 拡張アプリの一覧</summary>
            ExtensionInstall = 18,
            
            /// <summary>PDM07 キー発行</summary>
            ExtensionIssue = 19,
            
            /// <summary>PDM08 キー登録</summary>
            ExtensionKeyEntry = 20,
            
            /// <summary>PDM09 拡張アプリ設定</summary>
            ExtensionSetting = 21,
            
            /// <summary>PDM10 アンインストール</summary>
            ExtensionUninstall = 22,
            
            /// <summary>PDM17 AIオンサイト学習</summary>
            AI_ONSITE_LEARNING = 23,
            
            /// <summary>PDM12 IoTエッジコンテナ環境設定</summary>
            ExtensionContainerSetting = 24,
        }
        
        /// <summary>
        /// 機器一覧の取得先を選ぶメニューID（MainController.GetDevListDispData）。値は MenuId と同じ。
        /// </summary>
        public enum MenuIDs {
            /// <summary>
            /// Each member is a cast of its MenuId member, so comparing a menu ID with either enum
            /// gives the same result; IPSet is 2 and CertDriverUpdate is FirmVerUp's 10.
            /// </summary>
            IPSet = (int)MenuId.IPSet,
            
            /// <summary>ファームウェア更新（カメラソフト・バージョンアップ）の機器一覧</summary>
            CertDriverUpdate = (int)MenuId.FirmVerUp,
            
            /// <summary>
            /// CamStatusDisp is 15, the same value as CONST_MENUID_CAM_STATUS_DISP.
            /// </summary>
            CamStatusDisp = (int)MenuId.CAM_STATUS_DISP,
            
            /// <summary>
            /// ExtensionInstall through ExtensionUnInstall are 18, 19, 20, 21 and 22, the same
            /// values CapNaviMenuIDs uses for the extension-software screens.
            /// </summary>
            ExtensionInstall = (int)MenuId.ExtensionInstall,
            
            ExtensionKeyIssue = (int)MenuId.ExtensionIssue,
            
            ExtensionKeyEntry = (int)MenuId.ExtensionKeyEntry,
            
            ExtensionSetting = (int)MenuId.ExtensionSetting,
            
            ExtensionUnInstall = (int)MenuId.ExtensionUninstall,
            
            /// <summary>機器拡張エッジコンテナ（24、MainController.NumberCatch も 24 と比べる）</summary>
            ExtensionEdgeContainer = (int)MenuId.ExtensionContainerSetting,
        }
        
        /// <summary>
        /// 拡張アプリ一覧の絞込みに使う設定メニューID（ExtAppSupportDataClass.MakeExtAppComboList /
        /// MakeExtAppDic）。拡張ソフトの各画面は 18-22, 24 で一覧を取る（MainController.ProgressCallbacksAndControlBar）。
        /// </summary>
        public enum CapNaviMenuIDs {
            /// <summary>アプリインストール・更新（18）</summary>
            ExtInstallUpdate = (int)MenuId.ExtensionInstall,
            
            /// <summary>キー発行（19）</summary>
            ExtKeyManagement = (int)MenuId.ExtensionIssue,
            
            /// <summary>キー登録（20）</summary>
            ExtKeyInstallation = (int)MenuId.ExtensionKeyEntry,
            
            /// <summary>拡張アプリ設定（21）</summary>
            ExtSoftSetting = (int)MenuId.ExtensionSetting,
            
            /// <summary>アンインストール（22）</summary>
            ExtUnInstall = (int)MenuId.ExtensionUninstall,
            
            /// <summary>IoTエッジコンテナ環境設定（24）</summary>
            ExtEdgeContainerSetting = (int)MenuId.ExtensionContainerSetting,
            
            /// <summary>
            /// その他ソフトファイル更新。アップロード画面（9）の拡張アプリ一覧で、アップロード可能な
            /// アプリだけを載せる。
            /// </summary>
            ExtOtherSetting = (int)MenuId.UploadData,
            
            /// <summary>拡張アプリ（14）の情報・ライセンス管理。全アプリを載せる。</summary>
            ExtSoftInfoLicenseManagement = (int)MenuId.ExtensionSoftware,
        }
        
        /// <summary>
        /// 制御モニター一覧のメニュー。この画面では一覧・エラー機器タブを表示しない
        /// （MainController.DispDeviceListData）。このツールのナビゲーションメニュー（0-26、1 は空白行、
        /// 25 は拡張アプリの親メニュー）には無いため、どのメニューIDとも重ならない 27 とする。
        /// </summary>
        public enum MenuID {
            /// <summary>
            /// A literal rather than a cast, so a MenuId member numbered 27 would collide with it.
            /// </summary>
            CtrlMonitor = 27,
        }
        
        /// <summary>
        /// 画面IDのまとまり。
        /// </summary>
        public static class ID {
            /// <summary>
            /// コマンドバーのタイトルに使う画面ID。Top は「Topに戻る」で設定する 0（機器一覧）。
            /// </summary>
            public enum MenuID {
                /// <summary>
                /// Top is 0 through the cast, equal to MenuId.DeviceList and
                /// CONST_MENUID_DEVICELIST.
                /// </summary>
                Top = (int)MenuId.DeviceList,
            }
        }
        
        #region 設定メニュー画面の辞書キー
        
        /// <summary>
        /// 設定メニュー画面の辞書（MainController.Initialize_SettingMenu）のキー。選択された
        /// ナビゲーションメニューIDでそのまま引くので、値は MenuId と同じ。
        /// </summary>
        public const int CONST_MENUID_DEVICELIST = (int)MenuId.DeviceList;
        
        /// <summary>
        /// Each key is a cast of its MenuId member, so a renumbered menu still finds its settings
        /// page: IPSETTING 2, RECODER 5, ADVANCE 6, CERTIFICATE 7.
        /// </summary>
        public const int CONST_MENUID_IPSETTING = (int)MenuId.IPSet;
        
        public const int CONST_MENUID_RECODER = (int)MenuId.RecoderSettingsSetting;
        
        public const int CONST_MENUID_ADVANCE = (int)MenuId.AdvancedFunc;
        
        public const int CONST_MENUID_CERTIFICATE = (int)MenuId.CertificateSet;
        
        /// <summary>
        /// DOWNLOADDATA 8, UPLOADDATA 9, CAMERASOFTWAREVERSIONUP 10, CAMERAINITIALSET 11 and
        /// LOGCOLLECT 12 follow MenuId in the same way.
        /// </summary>
        public const int CONST_MENUID_DOWNLOADDATA = (int)MenuId.DownloadData;
        
        public const int CONST_MENUID_UPLOADDATA = (int)MenuId.UploadData;
        
        public const int CONST_MENUID_CAMERASOFTWAREVERSIONUP = (int)MenuId.FirmVerUp;
        
        public const int CONST_MENUID_CAMERAINITIALSET = (int)MenuId.CameraInitialSet;
        
        public const int CONST_MENUID_LOGCOLLECT = (int)MenuId.LogCollect;
        
        /// <summary>
        /// EXTENSIONSOFTWARE is 14, the value CapNaviMenuIDs.ExtSoftInfoLicenseManagement also
        /// carries.
        /// </summary>
        public const int CONST_MENUID_EXTENSIONSOFTWARE = (int)MenuId.ExtensionSoftware;
        
        public const int CONST_MENUID_CAM_STATUS_DISP = (int)MenuId.CAM_STATUS_DISP;
        
        /// <summary>
        /// The five extension keys run 18 to 22, the same values as CapNaviMenuIDs, so one selected
        /// menu ID finds both the settings page and the app-list filter.
        /// </summary>
        public const int CONST_MENUID_EXTENSION_INSTALL = (int)MenuId.ExtensionInstall;
        
        public const int CONST_MENUID_EXTENSION_ISSUE = (int)MenuId.ExtensionIssue;
        
        public const int CONST_MENUID_EXTENSION_ENTRY_KEY = (int)MenuId.ExtensionKeyEntry;
        
        public const int CONST_MENUID_EXTENSION_SETTING = (int)MenuId.ExtensionSetting;
        
        public const int CONST_MENUID_EXTENSION_UNINSTALL = (int)MenuId.ExtensionUninstall;
        
        /// <summary>
        /// AI_ONSITE_LEARNING is 23; IOTEDGE_CONTAINER is 24, like MenuIDs.ExtensionEdgeContainer
        /// and CapNaviMenuIDs.ExtEdgeContainerSetting.
        /// </summary>
        public const int CONST_MENUID_AI_ONSITE_LEARNING = (int)MenuId.AI_ONSITE_LEARNING;
        
        public const int CONST_MENUID_IOTEDGE_CONTAINER = (int)MenuId.ExtensionContainerSetting;
        
        #endregion
        
        #endregion
        
        #region タブページ
        
        /// <summary>
        /// メイン画面のタブ位置（SelectTabIndex）。全機器が先頭、エラー機器が 1、ONVIFエラー機器が 2
        /// （MainController.DispDeviceListData）。
        /// </summary>
        public enum TabPageName {
            /// <summary>
            /// Members take 0, 1 and 2 in declaration order, which is the tab position; inserting a
            /// member ahead of one shifts its value.
            /// </summary>
            AllDevList,
            
            ErrDevList,
            
            OnvifErrDevList,
        }
        
        /// <summary>
        /// 拡張ソフト画面で選択中タブの見出し文言ID（TabPageItem.HeaderWordID）。ChangeTabPageEditArea
        /// はこの値で編集エリアを切り替える。
        /// </summary>
        public static class TabPageWordId {
            /// <summary>パートナーアプリ（パートナーアプリケーションタブ）</summary>
            public const int EXT_APP_AICAM_TAB_PARTNERAPP = 13600247;
            
            /// <summary>AI Relay（AIリレータブ）</summary>
            public const int EXT_APP_AICAM_AIRELAY = 13600252;
            
            /// <summary>
            /// 自社カメラ用の拡張アプリの編集エリアを出すタブ。拡張アプリ設定画面と同じ5つの見出し（全機器
            /// 13050003、接続不可機器 13050004、拡張ソフトウェア 13600214、ONVIF対応機器 20000000、
            /// ONVIF接続不可機器 20000014）で、名前はこの順に割り当てる。
            /// </summary>
            public const int PRO_APP_RECREATION = 13050003;
            
            /// <summary>
            /// Like the other four constants, this is a word ID, compared with
            /// TabPageItem.HeaderWordID and not with a tab index.
            /// </summary>
            public const int PRO_APP_PACKINSTALL = 13050004;
            
            public const int PRO_APP_APPINSTALL = 13600214;
            
            public const int PRO_APP_EXTSETTING = 20000000;
            
            public const int PRO_APP_APPLAUNCHERINSTALL = 20000014;
        }
        
        #endregion
        
        #region 画面イベントID
        
        /// <summary>
        /// アンインストール画面（ExtSoftUnInstallViewModel）が上げるイベント。値は同じ操作の
        /// TORVEZA_EventID で、MainController のイベント処理はこの番号で振り分ける。
        /// </summary>
        public static class AcEventId {
            /// <summary>『削除開始』: 登録キーの削除</summary>
            public const int ExtApp_StartDel_Click = (int)TORVEZA_EventID.ExtApp_DeleteKey;
            
            /// <summary>『アンインストール開始』</summary>
            public const int ExtApp_StartUninstall_Click = (int)TORVEZA_EventID.ExtApp_Uninstall;
            
            /// <summary>編集エリアの位置合わせ: アンインストール欄へスクロール</summary>
            public const int ExtApp_Reset_Scroll = (int)TORVEZA_EventID.ExtUninstApp_ReloacteScroll;
        }
        
        /// <summary>
        /// 拡張アプリ設定画面（ExtSoftSettingViewModel）が上げるイベント。確定（自社カメラ用の拡張アプリ、AIリレー）は
        /// 選択中の拡張アプリの設定を開く MainController.ExtApp_OpenBrowser の番号。選択ID 98 / 99（ExtAppIDs）の確定は
        /// その項目の処理（人流計数データ確認、LPR調整アシスト）の番号。
        /// </summary>
        public enum AdminConsoleEventType {
            /// <summary>確定（自社カメラ用の拡張アプリ、AIリレー）</summary>
            ProAppConfirm = (int)TORVEZA_EventID.ExtApp_OpenBrowser,
            
            /// <summary>確定（選択ID 98 人流計数データ確認）</summary>
            AiCameraConfirm = (int)TORVEZA_EventID.ExtApp_OpenKazoolSetting,
            
            /// <summary>確定（選択ID 99 LPR調整アシスト）</summary>
            EyeAppConfirm = (int)TORVEZA_EventID.ExtApp_NumCatchOpenConfirm,
            
            /// <summary>
            /// 切り替え表示用Boxの位置合わせ（拡張アプリ設定の欄へスクロール）。
            /// </summary>
            ReLoacteExtEditPageScroll = (int)TORVEZA_EventID.ExtSettingApp_ReloacteScroll,
        }
        
        /// <summary>
        /// カメラ設定の機器一覧（CameraSettingDevListViewModel）が上げるイベント。
        /// </summary>
        public enum AC_ADMIN_CONSOLE_EVENT_ID {
            /// <summary>グローバルイベント「ClickCameraSettingDevConfigurationDeviceEvent」(1054)</summary>
            CLICK_CAMERASETTINGDEV_EVENT = (int)TORVEZA_EventID.CamSetting_SelectRowChange,
        }
        
        /// <summary>
        /// 機器付き処理中画面（ProgressDevListWindowViewModel）が上げるイベント。OK とキャンセルは
        /// 処理中画面の TORVEZA_EventID（1001 / 1002）。MainController は OK でメイン画面を戻し、
        /// キャンセルで処理を取り消す。フライアウトのボタン（ファームのダウンロード完了後だけ表示）は
        /// ダウンロード確認画面のフォルダでバージョンアップする TORVEZA_EventID.FirmVersionUp_Confirm_FromDownload。
        /// </summary>
        public enum eAdminConsoleEventID {
            /// <summary>
            /// Written as a literal, not a cast of TORVEZA_EventID like the two below, so it does
            /// not follow a renumbering of that table.
            /// </summary>
            FlyoutBtnCommandProcess = 1070, // MessageEventID.FirmFolderPathUpdate2
            
            /// <summary>
            /// OK and Cancel are casts of the progress-window events, so MainController's handlers
            /// match them without translation.
            /// </summary>
            OkCommandProcess = (int)TORVEZA_EventID.ProgressWindow_Ok,
            
            CancelCommandProcess = (int)TORVEZA_EventID.ProgressWindow_Cancel,
        }
        
        #endregion
        
        #region 画面データID
        
        /// <summary>
        /// 機器付き処理中画面（ProgressDevListWindowViewModel.SetItemData）のデータID。列ID一覧は
        /// MainModel が 10114 で渡し、列定義と表は DGDataManager が機器一覧と同じ 10115 / 10116 で
        /// 渡す（FirmConfirmViewModel 等）。進捗更新タイマーを動かす項目は進捗更新の 10118。
        /// </summary>
        public enum eItemID {
            /// <summary>更新対象の列ID一覧</summary>
            ListObject = (int)ItemID.DeviceListView_ColIDList,
            
            /// <summary>DataGridのカラムリスト情報</summary>
            DataGlidCustomList = (int)ItemID.DeviceListView_ColumnList,
            
            /// <summary>DataGridの有効情報</summary>
            Datable = (int)ItemID.DeviceListView_DataTable,
            
            /// <summary>進捗更新タイマーの開始（値は読まない）</summary>
            ValObject = (int)ItemID.DeviceListView_ProgUpdate,
        }
        
        /// <summary>
        /// 管理者初期化設定画面（AdminInitialSetViewModel）のデータID。表は DGDataManager の機器一覧の
        /// 表（10116）、ユーザー名・パスワードは ItemID の AdminInitSet_* と同じ。
        /// </summary>
        public enum ViewItemDataID {
            /// <summary>デバイス情報</summary>
            DeviceDataTable = (int)ItemID.DeviceListView_DataTable,
            
            /// <summary>
            /// The four account members are casts of ItemID's AdminInitSet_* values, so the screen
            /// and MainModel use one number per field.
            /// </summary>
            UserName_Camera = (int)ItemID.AdminInitSet_CamUser,
            
            Password_Camera = (int)ItemID.AdminInitSet_CamPass,
            
            UserName_Recorder = (int)ItemID.AdminInitSet_RecUser,
            
            Password_Recorder = (int)ItemID.AdminInitSet_RecPass,
        }
        
        /// <summary>
        /// カメラ設定の機器一覧（CameraSettingDevListViewModel）のデータID。DGDataManager の列定義・表と
        /// 同じ値。
        /// </summary>
        public enum CAMERA_SETTING_DEV_LIST_DATA_ID {
            /// <summary>ユーザ設定列データ</summary>
            USER_SETTING_DATA_COLUMN_LIST = (int)ItemID.DeviceListView_ColumnList,
            
            /// <summary>デバイス情報リスト</summary>
            DEVICE_DATA_TABLE = (int)ItemID.DeviceListView_DataTable,
        }
        
        /// <summary>
        /// アンインストール画面（ExtSoftUnInstallViewModel）とのデータID。MainModel の
        /// GetItemData_ExtSoftUninstallView / SetItemData_ExtSoftUninstallView が使う ItemID と同じ値。
        /// </summary>
        public static class EditViewItemID {
            /// <summary>機器の拡張ソフト情報</summary>
            public const int ExtSoftDevData = (int)ItemID.ExtSoftCommon_DevData;
            
            /// <summary>
            /// The MPR ID and its enable flag are the ExtSoftCommon_* item IDs, like the kind
            /// selection and combo items below.
            /// </summary>
            public const int ExtAppMrpId = (int)ItemID.ExtSoftCommon_MPRID;
            
            public const int ExtAppMrpIdEnable = (int)ItemID.ExtSoftCommon_MPRIDEnable;
            
            /// <summary>拡張アプリ選択状態</summary>
            public const int ExtAppExtSelectId = (int)ItemID.ExtSoftCommon_SelectExtKindID;
            
            /// <summary>拡張アプリコンボ</summary>
            public const int ExtAppExtSelectItem = (int)ItemID.ExtSoftCommon_ExtKindItem;
            
            /// <summary>
            /// Application, partner-app and other camera checks 1 to 4 each map one-to-one onto the
            /// ExtSoftUnInstall_chk* item ID with the same number.
            /// </summary>
            public const int ExtAppAplCamera1Check = (int)ItemID.ExtSoftUnInstall_chkAplCamera1;
            
            public const int ExtAppAplCamera2Check = (int)ItemID.ExtSoftUnInstall_chkAplCamera2;
            
            public const int ExtAppAplCamera3Check = (int)ItemID.ExtSoftUnInstall_chkAplCamera3;
            
            public const int ExtAppAplCamera4Check = (int)ItemID.ExtSoftUnInstall_chkAplCamera4;
            
            public const int ExtAppPtnCamera1Check = (int)ItemID.ExtSoftUnInstall_chkPtnCamera1;
            
            public const int ExtAppPtnCamera2Check = (int)ItemID.ExtSoftUnInstall_chkPtnCamera2;
            
            public const int ExtAppPtnCamera3Check = (int)ItemID.ExtSoftUnInstall_chkPtnCamera3;
            
            public const int ExtAppPtnCamera4Check = (int)ItemID.ExtSoftUnInstall_chkPtnCamera4;
            
            /// <summary>カメラ１～４ チェック状態（MainModel の ChkCamera1～4）</summary>
            public const int ExtAppOtherCame1Check = (int)ItemID.ExtSoftUnInstall_chkCamera1;
            
            public const int ExtAppOtherCame2Check = (int)ItemID.ExtSoftUnInstall_chkCamera2;
            
            public const int ExtAppOtherCame3Check = (int)ItemID.ExtSoftUnInstall_chkCamera3;
            
            public const int ExtAppOtherCame4Check = (int)ItemID.ExtSoftUnInstall_chkCamera4;
            
            /// <summary>拡張アプリ影響機器（拡張アプリの辞書）</summary>
            public const int AiRelayAppPrmDicEvent = (int)ItemID.ExtSoftUnInstall_AiRelayAllList;
            
            /// <summary>AI処理中継アプリの選択リスト</summary>
            public const int AiRelayAppPrmSelectedEvent = (int)ItemID.ExtSoftUnInstall_AiRelaySelectedList;
            
            /// <summary>
            /// The AI-relay combo selection and items use the uninstall screen's own AI-relay item
            /// IDs, separate from the common ExtSoftCommon_* combo IDs above.
            /// </summary>
            public const int AiRelayAppComboBoxSelectedId = (int)ItemID.ExtSoftUnInstall_AiRelaySelectExtKindID;
            
            public const int AiRelayAppComboBoxItems = (int)ItemID.ExtSoftUnInstall_AiRelayExtKindItem;
            
            /// <summary>
            /// AI-relay camera checks start at 2: cameras 2 to 4 and the uninstall check are the
            /// only AI-relay checks with IDs here.
            /// </summary>
            public const int AiRelayAppAplCamera2Check = (int)ItemID.ExtSoftUnInstall_chkAiRelayCamera2;
            
            public const int AiRelayAppAplCamera3Check = (int)ItemID.ExtSoftUnInstall_chkAiRelayCamera3;
            
            public const int AiRelayAppAplCamera4Check = (int)ItemID.ExtSoftUnInstall_chkAiRelayCamera4;
            
            public const int AiRelayAppUninstallCheck = (int)ItemID.ExtSoftUnInstall_chkAiRelayUninstallCheck;
        }
        
        #endregion
        
        #region 文言ID
        
        /// <summary>
        /// ファイル更新画面（UploadFileViewModel）、MAC/IP一括設定のチェック（MainModel）、ファーム
        /// ダウンロード一覧と再設定ウィザードの文言ID。同じ意味の文言を他の画面が使う番号はその番号、
        /// 無いものはその画面の範囲の空き番号（ファイル更新 1314xxxx、IPアドレス設定 1307xxxx、
        /// ファーム更新 1316xxxx、手配り直し 1350xxxx）で、文言表（words_TORVEZA.csv）に行がある。
        /// </summary>
        public enum WORDID {
            /// <summary>ファイル更新画面の案内・ラベル・ファイル選択の絞込み</summary>
            MsgInfomationUpload = 13140002,
            
            /// <summary>
            /// Upload labels 13140003 to 13140006 continue the 1314xxxx range after the guidance
            /// message.
            /// </summary>
            LblNetworkOverWrite = 13140003,
            
            LblBasicCamTitleOverWrite = 13140004,
            
            LblStreamMulticastOverWrite = 13140005,
            
            LblCategory = 13140006,
            
            LblFile = 11130004, // ファイル名
            
            LblDirectory = 13160011, // フォルダ
            
            /// <summary>
            /// Three filters share 11160009 with FIRM_FILE_SELECT_FILTER. Enum members may share a
            /// value, but Enum.ToString on 11160009 then returns one of these names with no
            /// guaranteed choice.
            /// </summary>
            MsgFilterRecFirm = 11160009, // ファームウェアファイル (*.*)|*.*
            
            MsgFilterCameraFirm = 11160009,
            
            /// <summary>
            /// The auto-setup, new-setting and extension-app filters have their own 1314xxxx word
            /// IDs, unlike the firmware and certificate filters.
            /// </summary>
            MsgFilterAutoSetup = 13140014,
            
            MsgFilterNewSetting = 13140015,
            
            MsgFilterAerialCameraFirmware = 11160009,
            
            MsgFilterCertificateFile = 11160010, // 証明書ファイル (*.*)|*.*
            
            MsgFilterExtApp = 13140016,
            
            /// <summary>
            /// LblBtnFileSelect, LblBtnFolderSelect and BUTTON_FOLDER_SELECT are one word ID,
            /// 11140016, so they show the same text.
            /// </summary>
            LblBtnFileSelect = 11140016, // 参照（証明書管理のファイルを開く）
            
            LblBtnFolderSelect = 11140016, // 参照（ファームウェア更新のフォルダ選択）
            
            /// <summary>
            /// LblBtnStart and BUTTON_START are both 11140005.
            /// </summary>
            LblBtnStart = 11140005, // 開始
            
            LblUploadStartTooltip = 13050015, // ファイルを機器に送信して更新します（ナビメニューの説明）
            
            LblSelectKMS = 13140017,
            
            ChkCameraSupport = 13980118, // カメラ（番号を続けるチェックボックス）
            
            /// <summary>MAC/IPアドレス一括設定のエラー文言と管理者初期化設定の案内</summary>
            STR_INITIAL_INF_LAN055 = 13070030,
            
            /// <summary>
            /// MAC address errors 01 and 03 use 13070031 and 13070032, while 02 and 04 reuse the
            /// word IDs noted beside them.
            /// </summary>
            STR_MacAddressErr01 = 13070031,
            
            STR_MacAddressErr02 = 13070035, // 値が正しくありません（WordModel_MacIpCsvData.Msg_ErrInvalidValue）
            
            STR_MacAddressErr03 = 13070032,
            
            /// <summary>
            /// Same value as constwindows_failureipaddressduplicated, so the two messages are one
            /// text.
            /// </summary>
            STR_MacAddressErr04 = 13070010, // 他の機器またはこのPCで使用されているIPアドレス
            
            STR_MacAddressErrHTTP = 11150054, // 予約ポート（CameraSettingManagerCGI.ErrMes_ReservePort）
            
            constwindows_failureipaddressduplicated = 13070010, // IPアドレスの重複（WordModel_MacIpCsvData.Msg_ErrDupAnother）
            
            STR_InitCmdSettingIni = 13050009, // カメラとレコーダーの管理者アカウントを初期設定します
            
            /// <summary>ファームウェアダウンロード一覧（MainModel.FirmwareUpdate）と再設定ウィザード（ReworkWizardViewModel）の文言</summary>
            INF_SETTING_FIRM_DL_27 = 11150032, // 待機中（ファームダウンロード一覧の開始前の行）
            
            INF_SETTING_FIRM_DL_30 = 11150085, // 最新バージョン（V9.99）を先に適用してください（FirmVerupModel）
            
            /// <summary>
            /// The firmware buttons and labels stay in the 1316xxxx range apart from the shared
            /// Browse, Start, Select file and filter words.
            /// </summary>
            BTN_FIRM_VERSION_1 = 13160010,
            
            BTN_SETTING_FIRM_DL_1 = 13160007,
            
            TEXT_FIRM_SELECT_PATH = 13160005, // ファームウェアフォルダ
            
            BUTTON_FOLDER_SELECT = 11140016, // 参照
            
            BUTTON_START = 11140005, // 開始
            
            TEXT_FIRM_SELECT_FILE = 13161002, // ファームウェアファイル
            
            BUTTON_FILE_SELECT = 11140015, // ファイルを選択
            
            FIRM_FILE_SELECT_FILTER = 11160009, // ファームウェアファイル (*.*)|*.*
            
            TXT_NETWORK_CONNECTMODE = 11130041, // 接続モード
            
            /// <summary>
            /// The DHCP and advanced labels are word IDs; the ReworkConnectMode item carries the
            /// strings DHCP and ADVANCED, not these numbers.
            /// </summary>
            TXT_NETWORK_DHCP = 13500007,
            
            TXT_NETWORK_ADVANCEDSETING = 13500008,
        }
        
        /// <summary>
        /// 拡張アプリ設定画面（ExtSoftSettingViewModel）の文言ID。同じ見出しを持つ他の画面が使う
        /// 文言ID（機器一覧の列見出し、MainController.WordIds の拡張ソフト文言）を持つ。
        /// </summary>
        public enum WordId {
            /// <summary>ソフト種別 (SDK)（SDKバージョン 13600024）</summary>
            SoftType = 13600024,
            
            /// <summary>ソフト運転状態(ROM)（ROM残量 13600008）</summary>
            SoftStat = 13600008,
            
            /// <summary>ソフト再生状態(RAM)（RAM残量 13600009）</summary>
            SoftPlayback = 13600009,
            
            /// <summary>設定情報説明1（13600777）</summary>
            lblExtDesc = 13600777,
            
            /// <summary>設定状態確認へ遷移ボタン（13600607）</summary>
            btnConfirm = 13600607,
            
            /// <summary>設定更新ツールチップ（13600787）</summary>
            btnConfirmTooltip = 13600787,
            
            /// <summary>AIカメラ注意文（13600324）</summary>
            lblAiCameraCaution = 13600324,
            
            /// <summary>型番（機器一覧の列見出し 11140025）</summary>
            Model = 11140025,
            
            /// <summary>IPアドレス（11130031）</summary>
            IPAddress = 11130031,
            
            /// <summary>MACアドレス（11140026）</summary>
            MacAddress = 11140026,
            
            /// <summary>バージョン（内部ソフトウェアバージョン 11130039）</summary>
            Version = 11130039,
            
            /// <summary>MPRID（13600007）</summary>
            AppMPRID = 13600007,
            
            /// <summary>RAM容量エラーメッセージ（13600251）</summary>
            RamErrorMsg = 13600251,
            
            /// <summary>コンボボックスの文言（13600213）</summary>
            cmbExtSelect = 13600213,
            
            /// <summary>名称が違う場合（11150055）</summary>
            ErrMsg_NoMatchType = 11150055,
            
            /// <summary>設定更新　AIリレー拡張ソフト（13600319）</summary>
            lblAiRelayExtDesc = 13600319,
            
            /// <summary>設定更新　パートナーアプリ（13600320）</summary>
            lblPartnerAppExtDesc = 13600320,
        }
        
        /// <summary>
        /// 名前に文言IDを持つ文字列項目。値はその文言ID。
        /// </summary>
        public static class StringItem {
            /// <summary>
            /// Each value equals the number in its name, e.g. StringItem_WID_50029 is 50029, so a
            /// new member's name and value must match.
            /// </summary>
            public const int StringItem_WID_50029 = 50029;
            
            public const int StringItem_WID_50096 = 50096;
            
            public const int StringItem_WID_50125 = 50125;
            
            public const int StringItem_WID_11130047 = 11130047;
            
            public const int StringItem_WID_11130050 = 11130050;
            
            public const int StringItem_WID_13600762 = 13600762;
        }
        
        /// <summary>
        /// 機器一覧サブウィンドウ（DeviceListSubWindowViewModel）の文言ID。同じ部品を持つ他の一覧画面
        /// （CameraSettingDevListViewModel、DeviceListConfirmViewModel）と同じ文言ID。
        /// </summary>
        public enum Wording_DeviceListSubPage {
            /// <summary>機器数（後ろに " : " を付けて表示）</summary>
            DeviceNum = 11130030,
            
            /// <summary>検索フィルタ</summary>
            SarchFilter = 11140009,
            
            /// <summary>▼</summary>
            Next = 11140003,
            
            /// <summary>▲</summary>
            Src = 11140030,
        }
        
        #endregion
        
        #region 状態・結果
        
        /// <summary>
        /// 拡張アプリのソフトウェア更新ファイル確認一覧で行に付ける状態（TargetDeviceInfo.State）。
        /// 一覧の状態付きチェック列は状態 2 の行だけチェックできる（DGDataManagerOnvif.CellValuesAndTargetRows）ので、
        /// 更新対象の ENABLED は 2。他の2つは 0 から順。
        /// </summary>
        public static class DataGridState {
            /// <summary>対象外（同じバージョン、上限超過、通信エラーなど）</summary>
            public const int SKIP = 0;
            
            /// <summary>表示のみ（インストール対象から外した行）</summary>
            public const int NORMAL = 1;
            
            /// <summary>更新対象</summary>
            public const int ENABLED = 2;
        }
        
        /// <summary>
        /// ファームダウンロード一覧の行の状態（TargetDeviceInfo.State）。新しいファームの通知
        /// （MainController.NewFirmCheck）では 3 がダウンロードの必要なファーム、2 が更新できるファーム。
        /// </summary>
        public enum FirmDLState {
            /// <summary>ファームが保存先にある</summary>
            State_FirmInfoGeted = 2,
            
            /// <summary>保存先に無く、ダウンロード待ち</summary>
            State_RequestUnprocessing = 3,
            
            /// <summary>Uniphierプリインストールファームが先に必要</summary>
            State_RequestUniphierPreinstall,
        }
        
        /// <summary>
        /// CU980ファームアップの結果ID（FirmVerupCU980Model.FirmUpResult）。成功は装置の応答文字 '0'
        /// の 48（FirmVerupCU980Model.CU980ResultID.OK、MainController も 48 を成功として扱う）。
        /// 失敗はその後に続き、装置の結果 49-52 がそれぞれ一つの文言に当たる。
        /// </summary>
        public enum CU980FirmVerupResultId {
            /// <summary>
            /// Success is 48, and the members after it count up: Failed_I_O_ERROR 49,
            /// Failed_UnzipError 50, Failed_Close 51, Failed 52. Reordering them changes which
            /// device result each one matches.
            /// </summary>
            Success = 48,
            
            Failed_I_O_ERROR,
            
            Failed_UnzipError,
            
            Failed_Close,
            
            Failed,
        }
        
        /// <summary>
        /// 機器付き処理中画面の処理状態（Process 列の値）。処理結果の値（MainModel.GetProgressMessage:
        /// 1 正常、2 後続処理を行う）と比べるので OK は 1、ScheduleOK は 2。列の初期値 0 が待機中、
        /// 対象にならない機器の 4 がエラー（DGDataManager の PackDataRow）。
        /// </summary>
        public enum eProgressState {
            /// <summary>
            /// Process cells start at Wait (0), the value DGDataManagerCGI writes into every new
            /// row.
            /// </summary>
            Wait = 0,
            
            OK = 1,
            
            ScheduleOK = 2,
            
            /// <summary>
            /// InTheProcess 3 lies between the result codes 1 and 2 and Error 4.
            /// </summary>
            InTheProcess = 3,
            
            Error = 4,
        }
        
        /// <summary>
        /// MAC/IPアドレスCSVの反映結果（MainModel.SetMacIpCsvDataToTable）。IP設定画面の結果コード
        /// （ErrCode）として返るので、成功は 0、該当機器無しは 6。
        /// </summary>
        public enum eMacIPSetResult {
            /// <summary>
            /// Both are casts of ErrCode, so the IP setting screen reads the result as its own
            /// code: Success 0, NotFound 6.
            /// </summary>
            Success = (int)ErrCode.OK,
            
            NotFound = (int)ErrCode.MacIpAssign_NoTargetDevice,
        }
        
        /// <summary>
        /// CheckParam.IpValid の結果。0 が成功。
        /// </summary>
        public enum eIpValidResult {
            /// <summary>
            /// Only the success value 0 has a member; other IpValid results are compared as plain
            /// numbers.
            /// </summary>
            SucceedUse = 0,
        }
        
        /// <summary>
        /// 拡張アプリの登録キー状態（ExtensionAppInfo.RegKeyState）。インストール済みは 1
        /// （H.264 アクティベーションの判定は他の箇所でも RegKeyState != 1 で行う）。
        /// </summary>
        public enum UhAppInstallationStatus {
            /// <summary>
            /// KeyData.REGKEY_ON is derived from this value, so the two stay equal.
            /// </summary>
            InstallationCompleted = 1,
        }
        
        /// <summary>
        /// 登録キーの状態（ExtensionAppInfo.RegKeyState と比べる値）。
        /// </summary>
        public static class KeyData {
            /// <summary>登録キー有効（UhAppInstallationStatus.InstallationCompleted と同じ）</summary>
            public const int REGKEY_ON = (int)UhAppInstallationStatus.InstallationCompleted;
        }
        
        #endregion
        
        #region 拡張アプリ
        
        /// <summary>
        /// 拡張アプリ一覧に足される特別な選択項目の値（ExtAppSupportDataClass.MakeExtAppComboList）。
        /// 拡張ソフト設定の一覧が返す種類（ExtSoftSettingKind）と同じ値で、99 は定義のみの XAE202W
        /// （ExtAppSupportDataClass.GetExtKindIncludeExtSoftSettingKind）。
        /// </summary>
        public enum ExtAppIDs {
            /// <summary>人流計数データ確認（XAE300W 等、拡張アプリ設定のみ）</summary>
            ConfirmPeopleCountData = (int)ExtSoftSettingKind.KazoolSetting,
            
            /// <summary>LPR調整アシスト（XAE202W、拡張アプリ設定とエッジコンテナ設定）</summary>
            LPRAdjustmentAssist = (int)ExtSoftSettingKind.AINumberCatchAnalys,
        }
        
        /// <summary>
        /// 拡張アプリの機能ID（ExtensionAppInfo.FuncId の10進数）。番号はコードに無いため 0 から。
        /// </summary>
        public enum ExtensionAppId {
            EdgeAI_A20,
        }
        
        /// <summary>
        /// エッジコンテナのモジュールセット種別。名前の番号が値。
        /// </summary>
        public enum eExtModuleSetType {
            /// <summary>軽量標準（不要処理なし）。フレームレートの制限を受けない。</summary>
            _1_LightStandardWithoutUnnecessaryProcess = 1,
        }
        
        #endregion
        
        #region データグリッド
        
        /// <summary>
        /// 列ごとの書式情報列の名前に付ける接尾辞（例: "Check_CellStyleInfo"）。
        /// </summary>
        public const string CELLSTYLE_INFO = "_CellStyleInfo";
        
        /// <summary>
        /// 列ごとの並べ替え用列の名前に付ける接尾辞（例: "IPAddr_Sort"）。
        /// </summary>
        public const string SORT_INFO = "_Sort";
        
        /// <summary>
        /// データグリッドの列ID。列IDの一覧（List&lt;int&gt;）を受けた DGDataManager が、この値ごとに
        /// 列を作り（MakeDataTable）、列定義を作り、行を詰める（PackDataRow）。値は数値で書かれた
        /// 対の実装（DGDataManagerOnvif / DGDataManagerCGI の列定義の switch と
        /// DGDataManagerOnvif.CellValuesAndTargetRows の PackDataRow）と、呼び出し側の列ID一覧（403, 408, 422 …）から取った
        /// もの。名前付きの各IDは、作る列（DataGridColumnName、_CellStyleInfo・_Sort の有無）が
        /// 同じ数値の列定義に合うように割り当ててある。同じ値を持つ別名は、同じ switch に並ばない
        /// ものだけ。DGDataManagerCGI.DataTable の数値の case（0, 2, 3, 19-321, 346）とは重ならない。
        /// </summary>
        public static class DataGridColumnID {
            #region 行の詰め込み用（PackDataRow）

            /// <summary>
            /// COLUMN_* are the IDs used when packing rows; each equals a creation ID in the next
            /// region. COLUMN_ID is Index (403), and COLUMN_IP is 408 (the IP column with only a
            /// sort column), not IPAddr (407).
            /// </summary>
            public const int COLUMN_ID = 403;
            public const int COLUMN_CHECK = 404;
            public const int COLUMN_ALLCHECK = 405;
            /// <summary>
            /// COLUMN_CHECK, COLUMN_ALLCHECK, COLUMN_STATECHECK and COLUMN_STATECHECK_EXD (404,
            /// 405, 406, 508) are all check-box IDs that DGDataManagerCGI writes into the one Check
            /// column.
            /// </summary>
            public const int COLUMN_STATECHECK = 406;
            public const int COLUMN_IP = 408;
            /// <summary>
            /// COLUMN_MODEL 410 and COLUMN_MAC 412 are ModelName and MacAddr, both read through
            /// _devListSource.
            /// </summary>
            public const int COLUMN_MODEL = 410;
            public const int COLUMN_MAC = 412;
            /// <summary>
            /// COLUMN_HTTP and COLUMN_HTTP_HTTPS_POLICY are Http and HttpIntegrateManage, the HTTP
            /// port IDs that have a style column.
            /// </summary>
            public const int COLUMN_HTTP = 420;
            public const int COLUMN_HTTP_HTTPS_POLICY = 421;
            /// <summary>
            /// COLUMN_PORT_0 and COLUMN_PORT_1 are HttpAidb and HttpIntegrateMain, HTTP port IDs
            /// without a style column.
            /// </summary>
            public const int COLUMN_PORT_0 = 422;
            public const int COLUMN_PORT_1 = 423;
            /// <summary>
            /// COLUMN_SERIALNO 428 and COLUMN_VERSION 429 are SerialNo and Version.
            /// </summary>
            public const int COLUMN_SERIALNO = 428;
            public const int COLUMN_VERSION = 429;
            /// <summary>
            /// COLUMN_STATE and COLUMN_DEVICESTATE are State and DeviceState, read from
            /// DeviceProperty.State and DeviceState.
            /// </summary>
            public const int COLUMN_STATE = 435;
            public const int COLUMN_DEVICESTATE = 436;
            public const int COLUMN_MESSAGE = 438;
            /// <summary>
            /// 439 is MessageCell, whose style DGDataManagerCGI always sets to red.
            /// </summary>
            public const int COLUMN_MESSAGE_RED_EXD = 439;
            public const int COLUMN_MESSAGE_EXD = 440;
            /// <summary>
            /// 441 and 442 are ModelNo and DevType, filled from the device data's ModelNo and
            /// ModelType.
            /// </summary>
            public const int COLUMN_MODELNO = 441;
            public const int COLUMN_DEVTYPE = 442;
            public const int COLUMN_INTEGRATEMODEL = 443;
            /// <summary>
            /// COLUMN_FWSTATE 445 is FWState, also Result in the firmware lists; COLUMN_PROCESS 446
            /// is Process.
            /// </summary>
            public const int COLUMN_FWSTATE = 445;
            public const int COLUMN_PROCESS = 446;
            /// <summary>
            /// COLUMN_QUANTITY 449 is Quantity, alias Terminal; 450 and 451 are the before and
            /// after versions of the firmware lists.
            /// </summary>
            public const int COLUMN_QUANTITY = 449;
            public const int COLUMN_VERSIONFROM_EXD = 450;
            public const int COLUMN_VERSIONTO2_EXD = 451;
            /// <summary>
            /// 454 is ProgressBar, also VersionRegistrationResult.
            /// </summary>
            public const int COLUMN_PROGRESSBAR_EXTAPP = 454;
            public const int COLUMN_VERSIONEXT_EXD = 455;
            /// <summary>
            /// 455 and 456 are EgnVersion and VersionFwReg; 456 reads the version property through
            /// _devListSource.
            /// </summary>
            public const int COLUMN_VERSIONTO_EXD = 456;
            public const int COLUMN_APPNAME_EXD = 457;
            /// <summary>
            /// 458 is AiRelayTargetIdFlag, whose cell gets the unit ID modulo 100000 when it is
            /// 100000 or more; 459 is AiRelayExtKindFlag.
            /// </summary>
            public const int COLUMN_AIRELAYTARGET = 458;
            public const int COLUMN_AIRELAYTARGET_EXTKIND = 459;
            public const int COLUMN_FILENAME_EXD = 463;
            /// <summary>
            /// 464 to 467 are the hidden Fw columns, reading MAC, serial, version and HTTP port
            /// through _devListSource.
            /// </summary>
            public const int COLUMN_MAC_EXD = 464;
            public const int COLUMN_SERIALNO_EXD = 465;
            public const int COLUMN_VERSION_EXD = 466;
            public const int COLUMN_SET_HTTPS = 467;
            public const int COLUMN_STATECHECK_EXD = 508;
            /// <summary>
            /// 519 and 520 are ModelName_Multi and InstallFlg.
            /// </summary>
            public const int COLUMN_MODEL_MULTI = 519;
            public const int COLUMN_INSTALLFLG = 520;

            #endregion

            #region 列の作成用（MakeDataTable）

            /// <summary>
            /// Index is also COLUMN_ID, the bound in DGDataManagerCGI.PackDevDataCell: IDs below
            /// 403 are read as DeviceProperty values, and IDs from 403 up go through
            /// _devListSource.
            /// </summary>
            public const int Index = 403;
            /// <summary>
            /// チェックボックス列。404, 405, 406, 495, 508 は同じ列を作り、CGI側
            /// （Check, CheckFwAssign, …）とONVIF側（Check, GroupSelectionAll, …）の名前をその順に割り当てる。
            /// </summary>
            public const int Check = 404;
            public const int CheckFwAssign = 405;
            /// <summary>
            /// GroupSelectionAll shares 405 with CheckFwAssign. C# rejects two case labels with one
            /// constant value in a switch, so only one name of such a pair can appear in any
            /// switch.
            /// </summary>
            public const int GroupSelectionAll = 405;
            public const int CheckFWUpdateAssign = 406;
            public const int GroupSelection1 = 406;
            /// <summary>IPアドレス（書式情報あり 407、並べ替え列のみ 408）</summary>
            public const int IPAddr = 407;
            /// <summary>
            /// IPAddrAidb and IPAddr_StringOnly are both 408, and only IPAddrAidb is a key of
            /// _devListSource. Adding the alias there too would throw on the duplicate key when
            /// that dictionary is built.
            /// </summary>
            public const int IPAddrAidb = 408;
            public const int IPAddr_StringOnly = 408;
            public const int MachineState = 409;
            public const int ModelName = 410;
            public const int InstallMaxNum = 411;
            public const int MacAddr = 412;
            public const int SubNetAidb = 413;
            /// <summary>
            /// SubNetCellStType and GatewayCellStType alias 413 and 415 in the same way.
            /// </summary>
            public const int SubNetCellStType = 413;
            public const int SubNet = 414;
            public const int GatewayAidb = 415;
            public const int GatewayCellStType = 415;
            public const int Gateway = 416;
            public const int IPAddrPcPort = 417;
            public const int SubNetPcPort = 418;
            public const int SubNetPcPortAidb = 419;
            /// <summary>
            /// SubNetPcPortCellStType shares 419 with SubNetPcPortAidb.
            /// </summary>
            public const int SubNetPcPortCellStType = 419;
            /// <summary>
            /// HTTPポート（420-423, 467）。列定義では書式情報ありが 420/421、なしが 422/423/467。
            /// </summary>
            public const int Http = 420;
            public const int HttpIntegrateManage = 421;
            /// <summary>
            /// PortNum, PortNumCell, Http_Cell and Http_Cell_UpdateStatus are further names for
            /// HTTP port IDs 421, 422, 423 and 467.
            /// </summary>
            public const int PortNum = 421;
            public const int HttpAidb = 422;
            public const int PortNumCell = 422;
            public const int HttpIntegrateMain = 423;
            public const int Http_Cell = 423;
            public const int UserName = 424;
            public const int UserNameAidb = 425;
            public const int UserNameCellStType = 425;
            /// <summary>
            /// Password 426 and PasswordHidden 427 are masked by DGDataManagerCGI whenever their
            /// column is neither int nor bool.
            /// </summary>
            public const int Password = 426;
            public const int PasswordHidden = 427;
            public const int SerialNo = 428;
            public const int Version = 429;
            public const int VersionBefore = 430;
            public const int DNS = 431;
            public const int DNSAidb = 432;
            /// <summary>
            /// DNSCellStType and ConnectModeCellStType share 432 and 434 with the Aidb IDs.
            /// </summary>
            public const int DNSCellStType = 432;
            public const int ConnectMode = 433;
            public const int ConnectModeAidb = 434;
            public const int ConnectModeCellStType = 434;
            public const int State = 435;
            /// <summary>機器状態（列名あり 436、列名なし 437）</summary>
            public const int DeviceState = 436;
            /// <summary>
            /// StatusIcon and InitState name 436 and 437.
            /// </summary>
            public const int StatusIcon = 436;
            public const int DeviceState_ForImageAndMessage = 437;
            public const int InitState = 437;
            /// <summary>メッセージ（通常 438、赤字 439、列名なし 440）</summary>
            public const int Message = 438;
            public const int MessageCell = 439;
            public const int MessageCellStType = 439;
            public const int DeviceDispMessage = 440;
            public const int MessageDetail = 440;
            /// <summary>
            /// 441, 442 and 444 bypass _devListSource and take ModelNo, ModelType and HttpsState
            /// straight from the device data.
            /// </summary>
            public const int ModelNo = 441;
            public const int DevType = 442;
            public const int IntegrateModel = 443;
            public const int HttpState = 444;
            public const int FWState = 445;
            /// <summary>
            /// DGDataManagerCGI writes 0 into this column for every row it packs.
            /// </summary>
            public const int Process = 446;
            public const int CamTitle = 447;
            public const int CamTitleAidb = 448;
            /// <summary>
            /// FolderName_UpdateStatus shares 448 with CamTitleAidb, so it gets the column
            /// MakeDataTable creates for 448.
            /// </summary>
            public const int FolderName_UpdateStatus = 448;
            public const int Quantity = 449;
            /// <summary>
            /// CurrentVersion and LatestEdition are BeforeVersion and VersionAfter of the firmware
            /// lists.
            /// </summary>
            public const int CurrentVersion = 450;
            public const int LatestEdition = 451;
            public const int StartTime = 452;
            public const int FinishTime = 453;
            public const int ProgressBar = 454;
            public const int CurrentVersionAidb = 455;
            public const int EgnVersion = 455;
            public const int VersionFwReg = 456;
            public const int Version_UpdateStatus = 456;
            /// <summary>
            /// ExtAppName and ExtAppVersion are both 457, so they select one column.
            /// </summary>
            public const int ExtAppName = 457;
            public const int ExtAppVersion = 457;
            public const int AiRelayTargetIdFlag = 458;
            public const int AiRelayExtKindFlag = 459;
            /// <summary>
            /// DGDataManagerCGI turns mode and status into text through Utility.GetIotEnumTxt and
            /// copies the name as is.
            /// </summary>
            public const int IotExtContainerMode = 460;
            public const int IotExtName = 461;
            public const int IotExtStatus = 462;
            public const int FileName = 463;
            /// <summary>非表示列（464-467）は *Fw / *_ProV431 / *_UpdateStatus の名前でも使う。</summary>
            public const int MacAddrFw = 464;
            public const int MacAddress = 464;
            public const int MacAddress_ProV431 = 465;
            public const int SerialNoFw = 465;
            public const int CurrentVersion_ProV431 = 466;
            public const int VersionFw = 466;
            public const int HttpFw = 467;
            public const int Http_Cell_UpdateStatus = 467;
            public const int AiPrivacyGuardKey = 468;
            public const int AiPrivacyGuardVer = 469;
            public const int AiPrivacyGuardId = 470;
            public const int AiVMDKey = 471;
            public const int AiVMDVer = 472;
            public const int AiVMDInstallId = 473;
            public const int MprId = 474;
            public const int RomRemainSize = 475;
            public const int RamRemainSize = 476;
            public const int AiVMDInstallState = 477;
            public const int AiPrivacyGuardInstallState = 478;
            public const int NumberPlateImg = 479;
            public const int RecognitionResult = 480;
            public const int PlateType = 481;
            public const int Reliability = 482;
            public const int Time = 483;
            public const int Area = 484;
            public const int Division = 485;
            public const int PlatePositionLeftCenter = 486;
            public const int PlatePositionRightCenter = 487;
            public const int LowBrightnessPixel = 488;
            public const int HighBrightnessPixel = 489;
            public const int PlateWidth = 490;
            public const int PPM = 491;
            public const int BrightnessDifference = 492;
            public const int VehicleID = 493;
            public const int Advice = 494;
            /// <summary>
            /// When CheckFwRegDelete (495) is in the column list, DGDataManagerCGI reads CheckBox
            /// for the check, disables unchecked rows and fills MessageCell from AllErrorMessage.
            /// </summary>
            public const int CheckFwRegDelete = 495;
            public const int GroupSelection2 = 495;
            /// <summary>
            /// 496 to 499 read IPAddressAfterChange, Netmask, DG_GATEWAY_AFTER_CHANGE and HTTPPort
            /// through _devListSource.
            /// </summary>
            public const int IPAddrAfterChange = 496;
            public const int SubNetAfterChange = 497;
            public const int GatewayAfterChange = 498;
            public const int HttpAfterChange = 499;
            /// <summary>
            /// 500 and 501 read the camera status active time and certificate expiration date.
            /// </summary>
            public const int CamStatusDispActiveTime = 500;
            public const int CamStatusDispCertExpiratDate = 501;
            public const int LandTransportBranch = 502;
            public const int CarType = 503;
            public const int Type = 504;
            public const int SequenceNumber = 505;
            public const int PlateTilt = 506;
            public const int PositionArea = 507;
            /// <summary>
            /// CheckPswChange 508 is also GroupSelection3 and COLUMN_STATECHECK_EXD.
            /// </summary>
            public const int CheckPswChange = 508;
            public const int GroupSelection3 = 508;
            public const int Kazool_AppName = 509;
            public const int Kazool_AppVer = 510;
            /// <summary>
            /// 511 and 512 come from kazool_Nickname and kazool_GroupName, while 509 and 510 have
            /// no _devListSource entry.
            /// </summary>
            public const int Kazool_Nickname = 511;
            public const int Kazool_GroupName = 512;
            /// <summary>AIプロセッサキー。AIアプリ1-5（514-518、DGDataManagerOnvif.FirmwareAndAppColumns）の直前の 513。</summary>
            public const int AiProcessorKey = 513;
            /// <summary>
            /// Five consecutive AI application IDs, 514 to 518.
            /// </summary>
            public const int AiApplication1 = 514;
            public const int AiApplication2 = 515;
            public const int AiApplication3 = 516;
            public const int AiApplication4 = 517;
            public const int AiApplication5 = 518;
            public const int ModelName_Multi = 519;
            public const int InstallFlg = 520;
            /// <summary>
            /// 証明書の列（521-529）は数値で書かれた対の実装に無いため、空いている 521 から順。
            /// DGDataManagerCGI の列定義は DeviceProperty.CERT_* で選ぶので、その値と揃える。
            /// </summary>
            public const int CaCertificate = 521;
            public const int CrtAndRsaLength = 522;
            public const int CrtUpdateTime = 523;
            public const int HostNm = 524;
            public const int CountryNm = 525;
            public const int PrefectureNm = 526;
            public const int CityNm = 527;
            public const int OrganizationNm = 528;
            public const int DepartmentNm = 529;

            #endregion

            #region ファームアップ・ファームダウンロード一覧用（MainModel.FileUploadAndFirmConfirm）

            /// <summary>
            /// ファーム確認・ファームアップ・ファームダウンロードの一覧（MainModel.FileUploadAndFirmConfirm）が使う列ID。どれも上の
            /// 列と同じ列を作る別名。処理中画面は行を Index で探すので、機器（Camera）は "#" 列（403）。
            /// </summary>
            public const int Camera = 403;
            /// <summary>台数（同じ機種・バージョンの機器数）</summary>
            public const int Terminal = 449;
            /// <summary>更新前バージョン（TargetDeviceInfo.Version）</summary>
            public const int BeforeVersion = 450;
            /// <summary>更新後バージョン（TargetDeviceInfo.AfterVersion）</summary>
            public const int VersionAfter = 451;
            /// <summary>処理結果（TargetDeviceInfo.State のアイコン）</summary>
            public const int Result = 445;
            /// <summary>詳細メッセージ（列名なし）</summary>
            public const int Detail = 440;
            /// <summary>バージョン登録（ダウンロード）の進捗</summary>
            public const int VersionRegistrationResult = 454;
            /// <summary>MACアドレス（ファームアップ用の非表示列）</summary>
            public const int Mac = 464;
            /// <summary>HTTPポート（ファームアップ用）</summary>
            public const int Port = 467;
            /// <summary>
            /// デコードログ・EZファームアップ結果・出荷確認結果。どちらの DGDataManager もこの列を作らない
            /// （対応する値が TargetDeviceInfo に無い）ので、DataGridColumnID の範囲外の番号。
            /// </summary>
            public const int DecodeLog = 530;
            /// <summary>
            /// EZUpResult 531 and ShippingConfirmResult 532 follow DecodeLog, above the 521-529
            /// certificate block.
            /// </summary>
            public const int EZUpResult = 531;
            public const int ShippingConfirmResult = 532;

            #endregion
        }
        
        #endregion
    }
}
