/*
 * Shared constants and numeric IDs for the admin console: device and input limits, file and column
 * names, input-check patterns, and many enums that views and settings code pass around as keys.
 * Most enums take their values from member order, so inserting or reordering a member shifts every
 * later value; explicit assignments pin the values that must not move. Fields marked const are
 * copied into calling code at compile time, while static and static readonly fields are read at
 * run time, so changing a const reaches only callers that are rebuilt. Nothing here holds
 * per-instance state; every member is reached through the type name.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA {
    using System;
    
    
    public partial class Define {
        /// <summary>
        /// 設置可能台数
        /// </summary>
        public const int DEVICEID_MAX = 2000;
        
        /// <summary>
        /// Small integer constants 2 and 1. Being const, each is copied into the calling code at
        /// compile time, so editing one here changes only callers that are rebuilt afterwards.
        /// </summary>
        public const int INT_2 = 2;
        
        public const int INT_1 = 1;
        
        /// <summary>
        /// 基本
        /// </summary>
        public static int ThumbnailCtrlCnt = 20;
        
        /// <summary>
        /// Limit-check count of 1. Unlike the bounds classes below, it is a compile-time int, so it
        /// can be used in switch labels, attribute arguments and other constant expressions, which
        /// static readonly fields cannot.
        /// </summary>
        public const int LimitCheckDecCnt = 1;
        
        /// <summary>
        /// Line-thickness bounds are static readonly doubles rather than an enum, because 0.25 is
        /// not a whole number and enum members must be integral. With an inclusive check, 0.25 and
        /// 3 pass and 0.2 or 3.5 fail; the values are read at run time, so callers see a change
        /// without being rebuilt.
        /// </summary>
        public static class sLimitNumberCatchLineThickness {
            public static readonly double MinNum = 0.25;
            
            public static readonly double MaxNum = 3;
        }
        
        /// <summary>
        /// Alarm mask number bounds, from 0.5 to 600. The largest value, 600, has three characters,
        /// the same as eLimitLength.AlarmMaskLength = 3.
        /// </summary>
        public static class sLimitNumberAlarmMaskNo {
            public static readonly double MinNum = 0.5;
            
            public static readonly double MaxNum = 600;
        }
        
        /// <summary>
        /// 改行
        /// </summary>
        public const string LINE_FEED = "\n";
        
        /// <summary>
        /// Fixed text key for group file upload. C# == on strings is ordinal and case-sensitive, so
        /// "groupfileupload" would not be equal to it.
        /// </summary>
        public const string GROUPFILEUPLOAD = "GroupFileUpload";
        
        /// <summary>
        /// Fixed five-character mask text. Its length is constant, so it does not change with the
        /// length of whatever value it is shown in place of.
        /// </summary>
        public const string PASSWORD_MASK_VIEW = "●●●●●";
        
        /// <summary>
        /// Name text for the offline tools; the two short codes that follow are kept as separate
        /// constants, not built from this name.
        /// </summary>
        public const string AiOnsiteLearnOfflineToolsName = "AiOnsiteOfflineTools";
        
        /// <summary>
        /// Three-letter lowercase code; as with the other string constants, equality tests with ==
        /// are ordinal, so "OOT" does not match.
        /// </summary>
        public const string AiOnsiteLearnOfflineTools_OOT = "oot";
        
        public const string AiOnsiteLearnOfflineTools_COD = "cod";

        /// <summary>
        /// 設定値保存用：AI除外リストの最大値
        /// </summary>
        public const int AiRelayReplaceTargetIdIndex = 100000;

        /// <summary>
        /// 設定値取得用：AI除外の最大値取得
        /// </summary>
        public const int AplInsNumDefNo = 1;
        
        /// <summary>
        /// 追加ソフトウェアバージアップファイルカテゴリー
        /// </summary>
        public static int UPCategory_ExtApp = 10000;
        
        /// <summary>
        /// ファイルを作成する際に使用するファイル名
        /// </summary>
        public const string CAMERALIST_FILE_NAME = "DeviceConfig_{0}.csv";
        
        /// <summary>
        /// ファイルを作成する際に使用するファイル名に関する各文字列
        /// </summary>
        public const string CAMERALIST_FILETYPE = "CameraConfig2";
        /// <summary>
        /// File version is held as the text "1", not as an int, so it can go into text output as it
        /// is; compare it as a string, not numerically.
        /// </summary>
        public const string CAMERALIST_FILEVER = "1";
        /// <summary>
        /// Key text "Language". It differs from the CAMERALIST_FILETYPE and CAMERALIST_FILEVER
        /// values above and is a separate constant, not derived from them.
        /// </summary>
        public const string CAMERALIST_LANGUAGE = "Language";
        
        /// <summary>
        /// IPアドレス入力チェック
        /// </summary>
        public const string IPADRR_REGULAR_EXPRESSION = "^[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}$";
        
        /// <summary>
        /// IPアドレス入力チェック　数字と"."のみ
        /// </summary>
        public const string NUMBER_DOT = "^[0-9\\.]+$";
        
        // 通知先アドレスに使用可能な文字列
        public const string ValidStringsDeviceAccessNoticeAddr = "._-";
        
        // NTPサーバーアドレスに使用可能な文字列
        public const string ValidStringsDeviceAccessNTPServerAddress = ":._-";
        
        /// <summary>
        /// Prefix "EXT" and the three texts App, Version and RegKey that follow. This class does
        /// not join them, so any separator and order come from the code that builds column names
        /// from them.
        /// </summary>
        public const string EXT_COL_PREFIXN = "EXT";
        
        public const string EXT_COL_APP = "App";
        
        public const string EXT_COL_VERSION = "Version";
        
        public const string EXT_COL_REGKEY = "RegKey";
        
        /// <summary>
        /// Eight-character install id of all ones, held as a string so that its exact length and
        /// characters are kept; parsing it to a number would give 11111111, and text comparisons
        /// are exact.
        /// </summary>
        public const string EXT_INSTID_DUMMY = "11111111";
        
        /// <summary>
        /// Up to five partner apps; there are exactly five AiApplication column names
        /// (AiApplication1 to AiApplication5) and five matching ColumnID members (AiApplication1App
        /// to AiApplication5App).
        /// </summary>
        public const int ExtPartnerAppInstallMaxNum = 5;
        
        /// <summary>
        /// Version limit held as a double, so a version is compared as one number: 1.5 is above 1.4
        /// and below 1.6, and the text "1.10" parsed as a double becomes 1.1.
        /// </summary>
        public const double AiCameraSAEASFsupportVer = 1.5;
        
        /// <summary>
        /// HTTPポート 規定値
        /// </summary>
        public const int Http_PortNo = 80;

        /// <summary>
        /// HTTPS状態 規定値
        /// </summary>
        public const bool Https_State = false;

        /// <summary>
        /// App name text; compared with other names as exact, case-sensitive text.
        /// </summary>
        public const string IProAdvancedSettingsName = "iProAdvancedSettings";

        /// <summary>
        /// App name text, separate from the one above; changing either string changes only the name
        /// it is compared against, not any enum ID.
        /// </summary>
        public const string BestShotMatchingAppName = "BestShotMatching";

        /// <summary>
        /// ログ分析モード指定数値
        /// </summary>
        public const int LOGANALYSIS_NORMALMODEL = 1;
        /// <summary>
        /// Second log-analysis mode value, paired with LOGANALYSIS_NORMALMODEL = 1. The two are
        /// distinct ints, so a mode check is an equality test against one of them, not a range.
        /// </summary>
        public const int LOGANALYSIS_ADMINMODEL = 8120053;

        /// <summary>
        /// 各列名格納用のスタティック構造体
        /// </summary>
        public struct DataGridColumnName {
            /// <summary>
            /// 空値
            /// </summary>
            public static string None = string.Empty;
            
            /// <summary>
            /// "Index"を設定
            /// </summary>
            public static string Index = "Index";
            
            /// <summary>
            /// "RegistState"を設定
            /// </summary>
            public static string RegState = "RegistState";
            
            /// <summary>
            /// "IPAddrInt"を設定
            /// </summary>
            public static string IPAddrInt = "IPAddrInt";
            
            /// <summary>
            /// "check"を設定
            /// </summary>
            public static string Check = "check";
            
            /// <summary>
            /// "IPAddr"を設定
            /// </summary>
            public static string IPAddr = "IPAddr";

            /// <summary>
            /// "IPAddrPcPort"を設定
            /// </summary>
            public static string IPAddrPcPort = "IPAddrPcPort";

            /// <summary>
            /// "IPAddrPcPortInt"を設定
            /// </summary>
            public static string IPAddrPcPortInt = "IPAddrPcPortInt";

            /// <summary>
            /// "MachineState"を設定
            /// </summary>
            public static string MachineState = "MachineState";
            
            /// <summary>
            /// "ModelName"を設定
            /// </summary>
            public static string ModelName = "ModelName";

            /// <summary>
            /// "Install_MaxNum"を設定
            /// </summary>
            public static string InstallMaxNum = "Install_MaxNum";

            /// <summary>
            /// "AiRelayTargetIdFlag"を設定
            /// </summary>
            public static string AiRelayTargetIdFlag = "AiRelayTargetIdFlag";

            /// <summary>
            /// "AiRelayExtKindFlag"を設定
            /// </summary>
            public static string AiRelayExtKindFlag = "AiRelayExtKindFlag";

            /// <summary>
            /// "IotExtContainerMode"を設定
            /// </summary>
            public static string IotExtContainerMode = "IotExtContainerMode";

            /// <summary>
            /// "IotExtName"を設定
            /// </summary>
            public static string IotExtName = "IotExtName";

            /// <summary>
            /// "IotExtStatus"を設定
            /// </summary>
            public static string IotExtStatus = "IotExtStatus";

            /// <summary>
            /// "CamTitle"を設定
            /// </summary>
            public static string CamTitle = "CamTitle";
            
            /// <summary>
            /// "MacAddr"を設定
            /// </summary>
            public static string MacAddr = "MacAddr";
            
            /// <summary>
            /// "SubNet"を設定
            /// </summary>
            public static string SubNet = "SubNet";

            /// <summary>
            /// "SubNetPcPort"を設定
            /// </summary>
            public static string SubNetPcPort = "SubNetPcPort";
            
            /// <summary>
            /// "Gateway"を設定
            /// </summary>
            public static string Gateway = "Gateway";
            
            /// <summary>
            /// "HTTP"を設定
            /// </summary>
            public static string Http = "HTTP";
            
            /// <summary>
            /// "SerialNo"を設定
            /// </summary>
            public static string SerialNo = "SerialNo";
            
            /// <summary>
            /// "Version"を設定
            /// </summary>
            public static string Version = "Version";
            
            /// <summary>
            /// "VersionBefore"を設定
            /// </summary>
            public static string VersionBefore = "VersionBefore";
            
            /// <summary>
            /// Column name for the version icon; like most entries here, the text equals the field
            /// name exactly.
            /// </summary>
            public static string Version_Icon = "Version_Icon";
            
            /// <summary>
            /// User name column text. These entries are static string fields, so they are read at
            /// run time and cannot be used where a constant expression is required, such as a
            /// switch case label.
            /// </summary>
            public static string UserName = "UserName";
            
            /// <summary>
            /// Password column text; PasswordHidden below is a separate column name, so the plain
            /// and hidden columns are addressed by different keys.
            /// </summary>
            public static string Password = "Password";
            
            /// <summary>
            /// "PasswordHidden"を設定
            /// </summary>
            public static string PasswordHidden = "PasswordHidden";
            
            /// <summary>
            /// "Message"を設定
            /// </summary>
            public static string Message = "Message";
            
            /// <summary>
            /// Model number column, distinct from ModelName above; both exist as separate keys with
            /// different text.
            /// </summary>
            public static string ModelNo = "ModelNo";
            
            /// <summary>
            /// "DevType"を設定
            /// </summary>
            public static string DevType = "DevType";
            
            /// <summary>
            /// "IntegrateModel"を設定
            /// </summary>
            public static string IntegrateModel = "IntegrateModel";
            
            /// <summary>
            /// "IpAddrInfo"を設定
            /// </summary>
            public static string IpAddrInfo = "IpAddrInfo";
            
            /// <summary>
            /// "HttpState"を設定
            /// </summary>
            public static string HttpState = "HttpState";
            
            /// <summary>
            /// "State"を設定
            /// </summary>
            public static string State = "State";
            
            /// <summary>
            /// "DeviceState"を設定
            /// </summary>
            public static string DeviceState = "DeviceState";
            
            /// <summary>
            /// "FWState"を設定
            /// </summary>
            public static string FWState = "FWState";
            
            /// <summary>
            /// "ConnectMode"を設定
            /// </summary>
            public static string ConnectMode = "ConnectMode";
            
            /// <summary>
            /// "DNS"を設定
            /// </summary>
            public static string DNS = "DNS";
            
            /// <summary>
            /// "ChangeIP"を設定
            /// </summary>
            public static string ChangeIP = "ChangeIP";
            
            /// <summary>
            /// "ManageAdminUser"を設定
            /// </summary>
            public static string MngAdmUsr = "ManageAdminUser";
            
            /// <summary>
            /// "DeviceReport"を設定
            /// </summary>
            public static string DevRep = "DeviceReport";
            
            /// <summary>
            /// "SettingCamera"を設定
            /// </summary>
            public static string SetCam = "SettingCamera";

            /// <summary>
            /// "SettingCameraSubWindow"を設定
            /// </summary>
            public static string SetCamSub = "SettingCammeraSubWindow";

            /// <summary>
            /// "SettingRecorder"を設定
            /// </summary>
            public static string SetRec = "SettingRecorder";
            
            /// <summary>
            /// "SendCGI"を設定
            /// </summary>
            public static string SendCgi = "SendCGI";
            
            /// <summary>
            /// "ManageCertificate"を設定
            /// </summary>
            public static string MngCert = "ManageCertificate";
            
            /// <summary>
            /// "DownloadSettingLog"を設定
            /// </summary>
            public static string DLSet = "DownloadSettingLog";
            
            /// <summary>
            /// "UploadSetting"を設定
            /// </summary>
            public static string ULSet = "UploadSetting";
            
            /// <summary>
            /// "VersionUpSoftware"を設定
            /// </summary>
            public static string VerUpSoft = "VersionUpSoftware";
            
            /// <summary>
            /// "SettingInitialRestart"を設定
            /// </summary>
            public static string InitReset = "SettingInitialRestart";
            
            /// <summary>
            /// "ProcessComplete"を設定
            /// </summary>
            public static string Process = "ProcessComplete";
            
            /// <summary>
            /// "MenuIcon"を設定
            /// </summary>
            public static string MenuIcon = "MenuIcon";
            
            /// <summary>
            /// "MenuName"を設定
            /// </summary>
            public static string MenuName = "MenuName";
            
            /// <summary>
            /// "ToggleButton"を設定
            /// </summary>
            public static string ToggleButton = "ToggleButton";
            
            /// <summary>
            /// "Quantity"を設定
            /// </summary>
            public static string Quantity = "Quantity";
            
            /// <summary>
            /// "CurrentVersion"を設定
            /// </summary>
            public static string CurrentVersion = "CurrentVersion";
            
            /// <summary>
            /// "SelectionFirmVersion"を設定
            /// </summary>
            public static string SelectionFirmVersion = "SelectionFirmVersion";
            
            /// <summary>
            /// "LatestEdition"を設定
            /// </summary>
            public static string LatestEdition = "LatestEdition";
            
            /// <summary>
            /// "StartTime"を設定
            /// </summary>
            public static string StartTime = "StartTime";
            
            /// <summary>
            /// "FinishTime"を設定
            /// </summary>
            public static string FinishTime = "FinishTime";
            
            /// <summary>
            /// "ProgressBar"を設定
            /// </summary>
            public static string ProgressBar = "ProgressBar";
            
            /// <summary>
            /// "FileName"を設定
            /// </summary>
            public static string FileName = "FileName";
            
            /// <summary>
            /// "ExtAppName"を設定
            /// </summary>
            public static string ExtAppName = "ExtAppName";
            
            /// <summary>
            /// "MacAddrHidden"を設定
            /// </summary>
            public static string MacAddrHidden = "MacAddrHidden";
            
            /// <summary>
            /// "VersionHidden"を設定
            /// </summary>
            public static string VersionHidden = "VersionHidden";
            
            /// <summary>
            /// "CamTitleHidden"を設定
            /// </summary>
            public static string CamTitleHidden = "CamTitleHidden";
            
            /// <summary>
            /// "SerialNoHidden"を設定
            /// </summary>
            public static string SerialNoHidden = "SerialNoHidden";
            
            /// <summary>
            /// "MprId"を設定
            /// </summary>
            public static string MprId = "MprId";

            /// <summary>
            /// "AiPrivacyGuardKey"を設定
            /// </summary>
            public static string AiPrivacyGuardKey = "AiPrivacyGuardKey";

            /// <summary>
            /// "AiPrivacyGuardVer"を設定
            /// </summary>
            public static string AiPrivacyGuardVer = "AiPrivacyGuardVer";

            /// <summary>
            /// "AiVMDKey"を設定
            /// </summary>
            public static string AiVMDKey = "AiVMDKey";

            /// <summary>
            /// "AiVMDVer"を設定
            /// </summary>
            public static string AiVMDVer = "AiVMDVer";

            /// <summary>
            /// "RomRemainSize"を設定
            /// </summary>
            public static string RomRemainSize = "RomRemainSize";
            
            /// <summary>
            /// "RamRemainSize"を設定
            /// </summary>
            public static string RamRemainSize = "RamRemainSize";
            
            /// <summary>
            /// "AiVMDInstallId"を設定
            /// </summary>
            public static string AiVMDInstallId = "AiVMDInstallId";
            
            /// <summary>
            /// "AiPrivacyGuardId"を設定
            /// </summary>
            public static string AiPrivacyGuardId = "AiPrivacyGuardId";
            
            /// <summary>
            /// "AiVMDInstallState"を設定
            /// </summary>
            public static string AiVMDInstallState = "AiVMDInstallState";
            
            /// <summary>
            /// "AiPrivacyGuardInstallState"を設定
            /// </summary>
            public static string AiPrivacyGuardInstallState = "AiPrivacyGuardInstallState";
            
            /// <summary>
            /// "AiProcessorKey"を設定
            /// </summary>
            public static string AiProcessorKey = "AiProcessorKey";

            /// <summary>
            /// "AiApplication1"を設定
            /// </summary>
            public static string AiApplication1 = "AiApplication1";

            /// <summary>
            /// "AiApplication2"を設定
            /// </summary>
            public static string AiApplication2 = "AiApplication2";

            /// <summary>
            /// "AiApplication3"を設定
            /// </summary>
            public static string AiApplication3 = "AiApplication3";

            /// <summary>
            /// "AiApplication4"を設定
            /// </summary>
            public static string AiApplication4 = "AiApplication4";

            /// <summary>
            /// "AiApplication5"を設定
            /// </summary>
            public static string AiApplication5 = "AiApplication5";

            /// <summary>
            /// Number-plate analysis result columns begin here. Each text equals its field name,
            /// and the trailing comment says what the column shows.
            /// </summary>
            public static string NumberPlateImg = "NumberPlateImg"; //認識画像
            
            public static string RecognitionResult = "RecognitionResult"; //認識結果
            
            /// <summary>
            /// Plate type column from the width and tilt result; CarType and Type further down are
            /// separate keys for the plate-standard result.
            /// </summary>
            public static string PlateType = "PlateType"; //ナンバープレート幅・傾斜条件　結果 : 種別

            /// <summary>
            /// Reliability column text; the ColumnID member of the same name is 482.
            /// </summary>
            public static string Reliability = "Reliability"; //確実性
            
            public static string Time = "Time"; //撮像時刻
            
            public static string Area = "Area"; //エリア

            public static string Division = "Division"; //管轄

            /// <summary>
            /// Left and right bottom x positions are kept as two columns, so each holds one
            /// coordinate.
            /// </summary>
            public static string PlatePositionLeftCenter = "PlatePositionLeftCenter"; //ナンバープレート幅・傾斜条件　結果 : 左下x座標
            
            public static string PlatePositionRightCenter = "PlatePositionRightCenter"; //ナンバープレート幅・傾斜条件　結果 : 右下x座標
            
            /// <summary>
            /// Percentage of dark pixels over the area: for example, 30 dark pixels in an area of
            /// 600 give 30 * 100 / 600 = 5.
            /// </summary>
            public static string LowBrightnessPixel = "LowBrightnessPixel"; //輝度差百分率条件 黒画素*100 / (面積)
            
            /// <summary>
            /// Same formula for bright pixels: 90 bright pixels in an area of 600 give 90 * 100 /
            /// 600 = 15.
            /// </summary>
            public static string HighBrightnessPixel = "HighBrightnessPixel"; //輝度差百分率条件 白画素*100 / (面積)
            
            /// <summary>
            /// Plate width column; eLimitNumberCatchPlateWidth bounds the related option between 0
            /// and 480.
            /// </summary>
            public static string PlateWidth = "PlateWidth"; //ナンバープレート幅・傾斜条件　結果 : 幅
            
            public static string PPM = "PPM"; //ナンバープレート幅・傾斜条件　結果 : PPM
            
            /// <summary>
            /// Brightness difference percentage column; eLimitNumberCatchRate gives 0 to 100 as the
            /// percentage range used for options.
            /// </summary>
            public static string BrightnessDifference = "BrightnessDifference"; //ナンバープレート幅・傾斜条件　結果 : 輝度差百分率
            
            /// <summary>
            /// Vehicle ID column text; the ColumnID member of the same name is 493.
            /// </summary>
            public static string VehicleID = "VehicleID"; //ナンバープレート幅・傾斜条件　結果 : 車両ID

            /// <summary>
            /// Analysis advice column; in ColumnID, Advice is the last member of the implicit run,
            /// at 494.
            /// </summary>
            public static string Advice = "Advice"; //解析アドバイス
            
            /// <summary>
            /// The four after-change columns are spelled differently in ColumnID
            /// (IpAddr_AfterChange, SubNet_AfterChange, Gateway_AfterChange, Http_AfterChange,
            /// values 496 to 499), so search for both spellings when renaming.
            /// </summary>
            public static string IPAddrAfterChange = "IPAddrAfterChange"; //IP変更後
            
            public static string SubNetAfterChange = "SubNetAfterChange"; //サブネット変更後
            
            public static string GatewayAfterChange = "GatewayAfterChange"; //デフォルトゲートウェイ変更後
            
            /// <summary>
            /// Port after change; ColumnID.Http_AfterChange is 499.
            /// </summary>
            public static string HttpAfterChange = "HttpAfterChange"; //ポート変更後
            
            /// <summary>
            /// Active-time column; ColumnID gives it the explicit value 500 and the certificate
            /// expiry column 501.
            /// </summary>
            public static string CamStatusDispActiveTime = "CamStatusDispActiveTime"; //稼働時間

            public static string CamStatusDispCertExpiratDate = "CamStatusDispCertExpiratDate"; //証明書有効期限

            /// <summary>
            /// Identification result detail column; ColumnID.LandTransportBranch is pinned at 502.
            /// </summary>
            public static string LandTransportBranch = "LandTransportBranch"; // 同定結果詳細画面 : 同定結果数.同定結果1
            
            /// <summary>
            /// Plate-standard result columns CarType, Type and SequenceNumber map to ColumnID
            /// values 503, 504 and 505.
            /// </summary>
            public static string CarType = "CarType"; // ナンバープレート規格条件 : 結果
            
            public static string Type = "Type"; // ナンバープレート規格条件 : 種別
            
            public static string SequenceNumber = "SequenceNumber"; //ナンバープレート規格条件 : シリアル番号

            /// <summary>
            /// Plate tilt column; eLimitNumberCatchPlateTilt limits the related option to 0 through
            /// 90.
            /// </summary>
            public static string PlateTilt = "PlateTilt"; // ナンバープレート幅・傾斜条件 : プレート傾き
            
            /// <summary>
            /// Detection-area position column; ColumnID.PositionArea is 507.
            /// </summary>
            public static string PositionArea = "PositionArea"; // 検知領域解析情報 : エリア
            
            /// <summary>
            /// This column name has no ColumnID member with the same name, unlike its neighbours.
            /// </summary>
            public static string TimeDifferenceEachArea = "TimeDifferenceEachArea";

            /// <summary>
            /// Four app-list column names follow. In ColumnID their counterparts run from 509 to
            /// 512 in the same order.
            /// </summary>
            public static string Kazool_AppName = "Kazool_AppName"; // AKAZOOLの追加アプリ一覧
            public static string Kazool_AppVer = "Kazool_AppVer"; // AKAZOOLの追加アプリ一覧のバージョン
            public static string Kazool_Nickname = "Kazool_Nickname"; // AKAZOOLの追加アプリ一覧のニックネーム
            public static string Kazool_GroupName = "Kazool_GroupName"; // AKAZOOLの追加アプリ一覧のグループ名
            /// <summary>
            /// Multi-device model number column; ColumnID.ModelName_Multi falls at 519 by counting
            /// on from 509.
            /// </summary>
            public static string ModelName_Multi = "ModelName_Multi"; // 複数台同時にサポートする商品型番
            /// <summary>
            /// Support flag column; ColumnID.InstallFlg is 520.
            /// </summary>
            public static string InstallFlg = "InstallFlg"; // サポート
            /// <summary>
            /// The certificate columns from here to DepartmentNm match ColumnID members 521 to 529
            /// by name and order.
            /// </summary>
            public static string CaCertificate = "CaCertificate"; //CA証明書
            public static string CrtAndRsaLength = "CrtAndRsaLength"; //証明書と暗号化アルゴリズム
            public static string CrtUpdateTime = "CrtUpdateTime"; //証明書更新周期
            public static string HostNm = "HostNm"; //ホスト名
            public static string CountryNm = "CountryNm"; //国名
            public static string PrefectureNm = "PrefectureNm"; //都道府県名
            public static string CityNm = "CityNm"; //市区町村名
            public static string OrganizationNm = "OrganizationNm"; //所属会社・団体名
            /// <summary>
            /// Last column name; the matching ColumnID.DepartmentNm is 529, the final member of
            /// that enum.
            /// </summary>
            public static string DepartmentNm = "DepartmentNm"; //部署名
        }
        
        /// <summary>
        /// 動作タブIDを格納する構造体
        /// </summary>
        public enum DebListTabID {
            /// <summary> ALLタブ </summary>
            All,
            
            /// <summary> エラータブ </summary>
            Error,
            
            /// <summary> 追加ソフトウェアタブ </summary>
            ExtSoft
        }

        /// <summary>
        /// デバイス設定保持数
        /// </summary>
        public enum eChNoUI {
            /// <summary> 未確認 </summary>
            Indefinite,

            /// <summary> CH1 </summary>
            Ch1,

            /// <summary> CH2 </summary>
            Ch2,

            /// <summary> CH3 </summary>
            Ch3,

            /// <summary> CH4 </summary>
            Ch4,

            /// <summary> 最大値 </summary>
            Max // 必ず最後に追加する
        }

        /// <summary>
        /// カラムIDを格納する構造体
        /// </summary>
        public enum ColumnID {
            /// <summary>
            /// Column IDs start at 403 and are written out explicitly up to IPAddrPCPort = 417;
            /// after that, values come from member order.
            /// </summary>
            Index = 403,
            
            CheckBox = 404,
            
            CheckBoxAllOn = 405,
            
            CheckBoxFirm = 406,
            
            /// <summary>
            /// Each Ex member sits just before its plain twin: IPAddrEx 407 and IPAddr 408,
            /// SubNetEx 413 and SubNet 414, GatewayEx 415 and Gateway 416.
            /// </summary>
            IPAddrEx = 407,
            
            IPAddr = 408,
            
            MachineState = 409,
            
            /// <summary>
            /// The spacing before the comma does not matter; ModelName is 410 and InstallMaxNumber
            /// 411.
            /// </summary>
            ModelName = 410 ,
            
            InstallMaxNumber = 411 ,
            
            MacAddr = 412,
            
            SubNetEx = 413,
            
            SubNet = 414,
            
            GatewayEx = 415,
            
            Gateway = 416,
            
            /// <summary>
            /// Last explicit value before the implicit run; SubNetPCPort becomes 418,
            /// SubNetPCPortEx 419, HttpEx 420, Http 422 and UserName 424.
            /// </summary>
            IPAddrPCPort = 417,

            SubNetPCPort,
            
            SubNetPCPortEx,

            HttpEx,
            
            HttpOnlyEx,
            
            Http,
            
            HttpOnly,
            
            UserName,
            
            UserNameEx,
            
            Password,
            
            Password_Hidden,
            
            SerialNo,
            
            Version,
            
            VersionBefore,

            /// <summary>
            /// Counting on, Dns is 431 and DnsEx 432; inserting a member earlier in the run would
            /// change both.
            /// </summary>
            Dns,

            DnsEx,

            ConnectMode,

            ConnectModeEx,

            State,

            DeviceState,

            DeviceState_NoColName,

            Message,

            Message_Red,

            Message_NoColName,

            ModelNo,

            DevType,

            IntegrateModel,

            HttpState,

            FWState,

            State_Process,

            /// <summary>
            /// CamTitle is 447 and CamTitleHidden 448, counted from 417.
            /// </summary>
            CamTitle,

            CamTitleHidden,

            Quantity,

            CurrentVersion,

            LatestEdition,

            StartTime,

            FinishTime,

            ProgressBar,

            ExtAppCurVersion,

            ExtAppVersion,

            ExtAppName,

            AiRelayTargetIdFlag,
             
            AiRelayExtKindFlag, 
            
            IotExtContainerMode,
            
            IotExtName,
            
            IotExtStatus,

            FileName,

            MacAddrHidden,

            SerialNoHidden,

            VersionHidden,

            HttpHidden,

            AiPrivacyGuardKey,

            AiPrivacyGuardVer,
            
            AiPrivacyGuardInstallId,
             
            AiVMDKey, 
            
            AiVMDVer,
            
            AiVMDInstallId, 
            
            MprId,
    
            RomRemainSize,
            
            RamRemainSize,
            
            AiVMDInstallState,
            
            AiPrivacyGuardInstallState,

            /// <summary>
            /// The plate-analysis block starts at 479 with NumberPlateImg and runs without gaps to
            /// Advice.
            /// </summary>
            NumberPlateImg, //認識画像
            
            RecognitionResult, //認識結果
            
            PlateType, //ナンバープレート幅・傾斜条件　結果 種別

            Reliability, //確実性
            
            Time, //撮像時刻

            Area, //エリア

            Division, //管轄

            PlatePositionLeftCenter, //ナンバープレート幅・傾斜条件　結果 : 左下x座標
            
            PlatePositionRightCenter, //ナンバープレート幅・傾斜条件　結果 : 右下x座標
            
            LowBrightnessPixel, //輝度差百分率条件 黒画素*100 / (面積)
            
            HighBrightnessPixel, //輝度差百分率条件 白画素*100 / (面積)
            
            PlateWidth, //ナンバープレート幅・傾斜条件　結果 : 幅
            
            PPM, //ナンバープレート幅・傾斜条件　結果 : PPM
            
            BrightnessDifference, //ナンバープレート幅・傾斜条件　結果 : 輝度差百分率
            
            VehicleID, //ナンバープレート幅・傾斜条件　結果 : 車両ID

            /// <summary>
            /// Advice is 494, exactly one below the explicit CheckBoxMacIp = 495. Adding any member
            /// between 417 and here pushes Advice to 495, and two members would then share a value,
            /// which C# allows without error.
            /// </summary>
            Advice, // 解析アドバイス

            /// <summary>
            /// "CheckBoxMacIp"を設定
            /// </summary>
            CheckBoxMacIp = 495,

            /// <summary>
            /// Values 496 to 508 are each written out, so members in this block keep their numbers
            /// even if the run above changes length.
            /// </summary>
            IpAddr_AfterChange = 496, //IP変更後

            SubNet_AfterChange = 497, //サブネット変更後

            Gateway_AfterChange = 498, //デフォルトゲートウェイ変更後

            Http_AfterChange = 499, //ポート変更後

            CamStatusDispActiveTime = 500, //稼働時間

            CamStatusDispCertExpiratDate = 501, //証明書有効期限

            /// <summary>
            /// Pinned at 502; the plate-standard members follow at 503 to 505.
            /// </summary>
            LandTransportBranch = 502, // 同定結果詳細画面 : 同定結果数.同定結果1

            CarType = 503, // ナンバープレート規格条件 : 結果

            Type = 504, // ナンバープレート規格条件 : 種別

            SequenceNumber = 505, //ナンバープレート規格条件 : シリアル番号

            PlateTilt = 506, // ナンバープレート幅・傾斜条件 : プレート傾き

            PositionArea = 507, // 検知領域解析情報 : エリア

            /// <summary>
            /// Checkbox for the linked-software check, pinned at 508.
            /// </summary>
            CheckBoxMatchApp = 508, //連携ソフトをご使用されているかの確認 : ベストショット

            /// <summary>
            /// Explicit 509 restarts counting: the next three are 510 to 512, and the members after
            /// them continue by order.
            /// </summary>
            Kazool_AppName = 509, // AKAZOOLの追加アプリ一覧
            Kazool_AppVer, // AKAZOOLの追加アプリ一覧のバージョン
            Kazool_Nickname, // AKAZOOLの追加アプリ一覧のニックネーム
            Kazool_GroupName, // AKAZOOLの追加アプリ一覧のグループ名

            /// <summary>
            /// AiProcessorKey is 513, and AiApplication1App to AiApplication5App take 514 to 518.
            /// </summary>
            AiProcessorKey,
            
            AiApplication1App,
            
            AiApplication2App,
            
            AiApplication3App,
            
            AiApplication4App,
            
            AiApplication5App,

            /// <summary>
            /// ModelName_Multi is 519 and InstallFlg 520 by counting on from 509.
            /// </summary>
            ModelName_Multi, // 複数台同時にサポートする商品型番
            
            InstallFlg, // サポート

            /// <summary>
            /// Certificate members run from CaCertificate at 521 to DepartmentNm at 529.
            /// </summary>
            CaCertificate, //CA証明書

            CrtAndRsaLength, //証明書と暗号化アルゴリズム

            CrtUpdateTime, //証明書更新周期

            HostNm, //ホスト名

            CountryNm, //国名

            PrefectureNm, //都道府県名

            CityNm, //市区町村名

            OrganizationNm, //所属会社・団体名

            /// <summary>
            /// Final member at 529. Appending after it is the only change here that leaves every
            /// existing value unmoved.
            /// </summary>
            DepartmentNm, //部署名
        }
        
        /// <summary>
        /// 連携ソフトインストール状態コードを格納する構造体
        /// </summary>
        public enum ExtSoftInstallState {
            /// <summary>
            /// Disable is 0 and Enable is 1, so an int flag casts straight to a member. Casting any
            /// other int also succeeds without error but matches no member; Enum.IsDefined tells
            /// them apart.
            /// </summary>
            Disable = 0,
            Enable = 1
        }
        
        /// <summary>
        /// エラーハンドリングを格納する構造体
        /// </summary>
        public enum ErrHandlingID {
            /// <summary> エラーなし </summary>
            NoErr,
            
            /// <summary> IP重複あり </summary>
            IpDoubleRegist,
            
            /// <summary> 未対応機種 </summary>
            ModelUnsettled,
            
            /// <summary> 認可エラー </summary>
            Unauthorized,
            
            /// <summary> 管理者未登録 </summary>
            DevNotRegistAdmin,
            
            /// <summary> カメラ設定値の型リスト違い </summary>
            CamDiffItem,

            /// <summary> 証明書有効化失敗 </summary>
            CertValidError,

            /// <summary> 証明書有効化失敗 :証明書有効性期 </summary>
            CertValidTimeError,

            /// <summary> 接続失敗 </summary>
            FailedConnect
        }

        /// <summary>
        /// その他の定数定義用クラス
        /// </summary>
        public struct ExtKinds {
            /// <summary>
            /// Lowercase text ids. These are static string fields rather than const, so they are
            /// read at run time and cannot serve as switch case labels. Comparisons with == are
            /// case-sensitive.
            /// </summary>
            public static string XAE200W = "xae200";
            public static string XAE201W = "xae201";
            public static string XAE202W = "xae202";
            public static string XAE203W = "xae203";
            public static string XAE207W = "xae207";
            public static string XAE300W = "xae300";
            /// <summary>
            /// Longer lowercase ids follow. Each is a distinct string, so a lookup must match the
            /// full text exactly; a prefix match would not identify one member.
            /// </summary>
            public static string AIPeopleCount = "aivmdaipeoplecountingforfisheye";
            public static string UH264ACT = "h264activation";
            public static string AiOnsiteLearn = "aionsitelearning";
            public static string AiProcessingRelay_P_G = "aiprocessingrelay";
            public static string AiProcessingRelay_J = "aiencoder";
            public static string XAE400W = "xae400";
            public static string AISceneChangeDetection = "aiscenechangedetection";
        }

        /// <summary>
        /// Version thresholds held as const doubles 3 and 9.99, so they are compared as plain
        /// numbers against a version parsed to double.
        /// </summary>
        public struct sKazoolVersionCheck {
            /// <summary>
            /// 3 is compared as 3.0; a version of 2.99 is below it and 3.01 is above it.
            /// </summary>
            public const double XAE200Version = 3;
            public const double XAE207Version = 9.99;
        }
        
        /// <summary>
        /// 端末型番: NX-
        /// </summary>
        public enum ModelCode {
            /// <summary>
            /// Model codes take values from order, starting at 0 here; the name of a member says
            /// nothing about its number.
            /// </summary>
            ND400,
            
            ND300,
            
            ND200,
            
            HD600,
            
            HD700,
            
            NV300,
            
            NV250,
            
            NX400,
            
            NX200,
            
            NX300,
            
            /// <summary>
            /// Values follow position, not the digits in the name: NX200 is 8, NX300 is 9 and NX100
            /// is 10.
            /// </summary>
            NX100,
            
            NX200UX,
            
            NX100UX,

            NU101,

            NU201,

            NU300,

            NU301,

            NX310,

            NX410,

            NX510,

            /// <summary>
            /// All is 20, counted from ND400 at 0; the 20 members before it are 0 to 19.
            /// </summary>
            All,

            /// <summary>
            /// レコーダー設定（プロパティエディタ）の機種。All の値 20 を変えないよう All の後ろに
            /// 置き、21 から順に並ぶ。並びは変換機種ID（ChangeBinConvertRecID）の順。
            /// </summary>
            SERIES0102,

            /// <summary>
            /// OTHER is 22 and LEGACY is 23, following SERIES0102 at 21.
            /// </summary>
            OTHER,

            LEGACY,

            BUS_CH_COM300G,

            ALH_REC_COM800,

            BUS_CH_COM400G,

            PRJ_REC_COM400,

            PDR_REC_COM600,

            BR20_REC_COM620,

            PRJ_REC_COM400_SUBSET,

            BR20_REC_COM620_SUBSET,

            SAMU_KIDS_ENDO_UWD,

            SAMU_KIDS_ENDO,

            KIDS_ENDO,

            KIDS_ENDO_UWD,

            SAMU_KIDS_ENDO_SUBSET,

            KIDS_ENDO_SUBSET,

            /// <summary>
            /// Last member, at 38. New recorder models appended here keep every earlier value,
            /// including All at 20.
            /// </summary>
            KIDS_ENDO_UWD_SUBSET
        }
        
        /// <summary>
        /// IPアドレス／ホスト名の設定種別
        /// </summary>
        public enum SetIpAddressHostNm {
            /// <summary>
            /// IpAddress is 0 and HostNm is 1, so default(SetIpAddressHostNm) is IpAddress.
            /// </summary>
            IpAddress = 0,

            HostNm
        }

        /// <summary>エラーコードを格納する構造体</summary>
        public enum ErrCode {
            /// <summary>正常</summary>
            OK,

            /// <summary>IPアドレス範囲指定: IP数オーバー</summary>
            IPRange_IPCntOver,

            /// <summary>IPアドレス範囲指定: 入力エラー</summary>
            IPRange_InputErr,

            /// <summary>MACIPアドレス一括指定: ファイルフォーマットエラー</summary>
            MacIpAssign_FileFormatErr,

            /// <summary>MACIPアドレス一括指定: ファイル読み込みエラー</summary>
            MacIpAssign_FileOpenErr,

            /// <summary>MACIPアドレス一括指定: 不正値</summary>
            MacIpAssign_IllegalValue,

            /// <summary>MACIPアドレス一括指定: 対象機器無し</summary>
            MacIpAssign_NoTargetDevice,
        }

        /// <summary>選択した連携ソフトの状態</summary>
        public enum ExtSoftSettingKind {
            /// <summary>AIナンバー認識解析</summary>
            AINumberCatchAnalys = 99,

            /// <summary>AKAZOOL</summary>
            KazoolSetting=98,

            /// <summary>
            /// 自動調整（LPR調整アシスト）。拡張アプリ一覧に足される選択項目の値
            /// （ExtAppIDs.LPRAdjustmentAssist）で、AINumberCatchAnalys と同じ 99。独自の拡張アプリ
            /// 種類を持たず、AI数調整として送られる。別名は最後に置くので、99 の ToString() は
            /// AINumberCatchAnalys を返す。
            /// </summary>
            AutoAdjust = AINumberCatchAnalys
        }

        /// <summary>
        /// Support is 0, so an unset field of this type reads as Support; NoSupport is 1 and
        /// VersionErr is 2.
        /// </summary>
        public enum ExtSoftSettingTargetType {
            /// <summary>対応</summary>
            Support = 0,

            /// <summary>非対応</summary>
            NoSupport,

            /// <summary>バージョンエラー</summary>
            VersionErr
        }

        /// <summary>連携ソフトの状態</summary>
        public enum ExtAppState {
            /// <summary>インストール済み</summary>
            Installed = -1,

            /// <summary>試用期間終了</summary>
            TrialEnd = -2,

            /// <summary>試用期間開始前</summary>
            TrialBeforeStart = -3,
        }

        /// <summary>連携ソフトのインストール有効状態</summary>
        public enum ExtAppInstallKind {
            /// <summary>チェック不可</summary>
            CheckOffDisable = 0,
            /// <summary>チェック可能</summary>
            CheckOnEnable = 1,
            /// <summary>チェックは外している</summary>
            CheckOffEnable = 2
        }

        /// <summary>連携ソフトのインストール台数値の種別</summary>
        public enum ExtAppInstallNumFlag {

            /// <summary>
            /// AplMaxNum is 0, AplCurNum 1 and AplInsNum 2; the trailing comma after the last
            /// member is allowed and adds nothing.
            /// </summary>
            AplMaxNum,
            AplCurNum,
            AplInsNum,
        }

        /// <summary>
        /// Ascending is 0, so default(SortType) is Ascending.
        /// </summary>
        public enum SortType {
            Ascending,
            Descending
        }

        /// <summary>デバイスコントロールのモニター条件</summary>
        public enum MonitorOutType {
            /// <summary>
            /// Unknown is pinned at -1, so NTSC becomes 0 and PAL 1. default(MonitorOutType) is
            /// therefore NTSC, not Unknown; a field left unset reads as NTSC.
            /// </summary>
            Unknown = -1,

            NTSC,

            PAL
        }
        
        /// <summary>
        /// 文字フォントの規定値を格納する構造体
        /// </summary>
        public enum WordIds {
            /// <summary>
            /// Dummy is 0 and is the default; the font IDs are pinned at 11000000 and 11000001, far
            /// from it.
            /// </summary>
            Dummy,
            
            /// <summary> 文字フォント名 </summary>
            FontName = 11000000,
            
            /// <summary> 文字フォントのサイズ </summary>
            FontSize = 11000001,
        }

        /// <summary>
        /// 設定項目ID
        /// </summary>
        public enum ItemID {
            /// <summary>
            /// Dummy 0 is the default value of an unset ItemID.
            /// </summary>
            Dummy = 0,
            /// <summary>
            /// STARTID pins 10000, so DevSettingData is 10001 and every later member counts on by
            /// one until the explicit value at the end.
            /// </summary>
            STARTID = 10000,
            DevSettingData,
            ObjItemWordCtrl,
            CommandBar_FilterItem,
            CommandBar_FilterID,
            CommandBar_DetectBtn,
            CommandBar_UpdateBtn,
            CommandBar_Detect,
            CommandBar_IPRange,
            CommandBar_UpdateCamData,
            CommandBar_UpdateJpeg,
            CommandBar_VisibleForEvaluat,
            /// <summary>
            /// Login_User is 10012; inserting a member above changes it and every later ID.
            /// </summary>
            Login_User,
            Login_Password,
            Login_CheckVer,
            Login_SendAnonData,
            First_MenuIDList,
            First_ModeSelect,
            First_SelectNICNo,
            First_SelectNICMacAddr,
            First_DispWirelessNIC,
            First_NextBtnVisible,
            First_Detect,
            First_NoDispFirstView,
            Navigation_MenuIDList,
            Navigation_FlyoutMessage,
            Navigation_DataTable,
            OptionView_ViewModelList,
            OptionGeneral_LangValue,
            OptionGeneral_BrowserValue,
            OptionGeneral_FontSizeValue,
            OptionGeneral_ColorValue,
            OptionTrans_ProcessMax,
            OptionTrans_ProcessNum,
            OptionTrans_DetectTime,
            OptionTrans_PingCheck,
            OptionTrans_Wireless,
            OptionTrans_NetAdapter,
            OptionTrans_SelectIpAddr,
            OptionTrans_NetMacAddr,
            OptionTrans_FarmVerUp,
            OptionSavePath_SaveInfoPath,
            OptionResolution,
            OptionSecure_Visibil,
            OptionSecure_CertValid,
            OptionSecure_CertValidTime,
            /// <summary>
            /// Option settings come in pairs, each followed by its Display twin. The first is 10046
            /// and its twin 10047, and the pattern holds through 10111, so every setting here has
            /// an even value and its twin the next odd one.
            /// </summary>
            OptionNumberCatch_PixelPositiveRateBest,
            OptionNumberCatch_PixelPositiveRateBestDisplay,
            OptionNumberCatch_PixelPositiveRateBetter,
            OptionNumberCatch_PixelPositiveRateBetterDisplay,
            OptionNumberCatch_PlateTiltLimit,
            OptionNumberCatch_PlateTiltLimitDisplay,
            OptionNumberCatch_PlateTiltLimitBest,
            OptionNumberCatch_PlateTiltLimitBestDisplay,
            OptionNumberCatch_PlateTiltLimitBetter,
            OptionNumberCatch_PlateTiltLimitBetterDisplay,
            OptionNumberCatch_BrightnessDifferenceRatioBest,
            OptionNumberCatch_BrightnessDifferenceRatioBestDisplay,
            OptionNumberCatch_BrightnessDifferenceRatioBetter,
            OptionNumberCatch_BrightnessDifferenceRatioBetterDisplay,
            OptionNumberCatch_DetectionAreaRateBest,
            OptionNumberCatch_DetectionAreaRateBestDisplay,
            OptionNumberCatch_DetectionAreaRateBetter,
            OptionNumberCatch_DetectionAreaRateBetterDisplay,
            OptionNumberCatch_NumberOfRecognitionResultsBest,
            OptionNumberCatch_NumberOfRecognitionResultsBestDisplay,
            OptionNumberCatch_NumberOfRecognitionResultsBetter,
            OptionNumberCatch_NumberOfRecognitionResultsBetterDisplay,
            OptionNumberCatch_RecognitionResultAgreementRateBest,
            OptionNumberCatch_RecognitionResultAgreementRateBestDisplay,
            OptionNumberCatch_RecognitionResultAgreementRateBetter,
            OptionNumberCatch_RecognitionResultAgreementRateBetterDisplay,
            OptionNumberCatch_PlateWidthJudgmentConditions,
            OptionNumberCatch_PlateWidthJudgmentConditionsDisplay,
            OptionNumberCatch_PlateTiltJudgmentConditions,
            OptionNumberCatch_PlateTiltJudgmentConditionsDisplay,
            OptionNumberCatch_LuminanceDifferenceJudgmentCondition,
            OptionNumberCatch_LuminanceDifferenceJudgmentConditionDisplay,
            OptionNumberCatch_DetectionAreaRate,
            OptionNumberCatch_DetectionAreaRateDisplay,
            OptionNumberCatch_LineTheTedianOfTheDetectionAreaStates,
            OptionNumberCatch_LineTheTedianOfTheDetectionAreaStatesDisplay,
            OptionNumberCatch_DataDeDetectedDisplayedStates,
            OptionNumberCatch_DataDeDetectedDisplayedStatesDisplay,
            OptionNumberCatch_SavedProjectName,
            OptionNumberCatch_SavedProjectNameDisplay,
            OptionNumberCatch_MaximumNumberatchDetectionTime,
            OptionNumberCatch_MaximumNumberatchDetectionTimeDisplay,
            OptionNumberCatch_DataLossRate,
            OptionNumberCatch_DataLossRateDisplay,
            /// <summary>
            /// Colour channel IDs start at 10090; each R, G and B value fits
            /// eLimitNumberCatchColor, 0 to 255.
            /// </summary>
            OptionNumberCatch_PlatePositionViewColorAccomplishR,
            OptionNumberCatch_PlatePositionViewColorAccomplishRDisplay,
            OptionNumberCatch_PlatePositionViewColorAccomplishG,
            OptionNumberCatch_PlatePositionViewColorAccomplishGDisplay,
            OptionNumberCatch_PlatePositionViewColorAccomplishB,
            OptionNumberCatch_PlatePositionViewColorAccomplishBDisplay,
            OptionNumberCatch_PlatePositionViewColorUnaccomplishR,
            OptionNumberCatch_PlatePositionViewColorUnaccomplishRDisplay,
            OptionNumberCatch_PlatePositionViewColorUnaccomplishG,
            OptionNumberCatch_PlatePositionViewColorUnaccomplishGDisplay,
            OptionNumberCatch_PlatePositionViewColorUnaccomplishB,
            OptionNumberCatch_PlatePositionViewColorUnaccomplishBDisplay,
            OptionNumberCatch_PlatePositionViewBackgroundR,
            OptionNumberCatch_PlatePositionViewBackgroundRDisplay,
            OptionNumberCatch_PlatePositionViewBackgroundG,
            OptionNumberCatch_PlatePositionViewBackgroundGDisplay,
            OptionNumberCatch_PlatePositionViewBackgroundB,
            OptionNumberCatch_PlatePositionViewBackgroundBDisplay,
            /// <summary>
            /// Line thickness is 10108 and its Display twin 10109; its bounds are
            /// sLimitNumberCatchLineThickness, 0.25 to 3.
            /// </summary>
            OptionNumberCatch_PlatePositionViewLineThickness,
            OptionNumberCatch_PlatePositionViewLineThicknessDisplay,
            OptionNumberCatch_PlatePositionViewTransmittance,
            OptionNumberCatch_PlatePositionViewTransmittanceDisplay,
            OptionVersionInfo_LatestVer,
            OptionVersionInfo_LatestGetUrl,
            DeviceListView_ColIDList,
            DeviceListView_ColumnList,
            DeviceListView_DataTable,
            DeviceListView_DrawIdList,
            DeviceListView_ProgUpdate,
            DeviceListView_FolderPath,
            DeviceListView_FolderTitle,
            Thumbnail_DataList,
            ImagePreview_Title,
            ImagePreview_Image,
            ImagePreview_No,
            ImagePreview_MACAddress,
            ImagePreview_IPAddress,
            ImagePreview_CamTitle,
            ImagePreview_Model,
            ImagePreview_Version,
            ImagePreview_SelectInterval,
            ImagePreview_HttpPort,
            ImagePreview_HttpsState,
            ImagePreview_Channel,
            Download_Download,
            Download_ConfigFiles,
            Download_LogFiles,
            Download_SenceFiles,
            Download_SnapShot,
            Download_SaveLocation,
            Download_VisibleCtrl,
            Download_Reporting,
            Download_ReportXPS,
            Download_ReportExcel,
            Download_ReportExcelEnable,
            Download_MakeCover,
            Upload_CategoryItem,
            Upload_SelectCategoryId,
            Upload_IsNetworkOverWrite,
            Upload_IsBasicOverWrite,
            Upload_IsStreamOverWrite,
            Upload_Files,
            Upload_IsGroupFileUp,
            Upload_CategoryId,
            /// <summary>
            /// Upload_Camera1 is 10154, with cameras 2 to 4 at 10155 to 10157; the four match
            /// eChNoUI Ch1 to Ch4 in count.
            /// </summary>
            Upload_Camera1,
            Upload_Camera2,
            Upload_Camera3,
            Upload_Camera4,
            CU980_Visible,
            CU980_IPAddress,
            CU980_FirmFile,
            Firmware_FolderPath,
            Firmware_DispIcon,
            Firmware_StartEnable,
            Firmware_StartTooltip,
            Firmware_FrozenCol,
            Firmware_ExtLinkVisible,
            Firmware_ExtLinkURL,
            Firmware_FirmLinkURL,
            Firmware_AiRelayURL,
            RecSetting_RecSetMode,
            RecSetting_RecModelItem,
            RecSetting_RecVerItem,
            RecSetting_EditorRecId,
            RecSetting_EditorVerId,
            RecSetting_ConvertRecItem,
            RecSetting_ConvertRecId,
            RecSetting_LanguageId,
            RecSetting_SaveLocation,
            CreateReport_SaveLocation,
            CreateReport_DayDispID,
            CreateReport_Recipient,
            CreateReport_ReportTitle,
            CreateReport_SiteName,
            CreateReport_Installer,
            CreateReport_Approval,
            CreateReport_InputLimit,
            SendCgiList_CGIListPath,
            SendCgiList_IsSaveResp,
            SendCgiList_HttpMethod,
            CertificateMng_SelSetting,
            CertificateMng_CaCertFilePath,
            CertificateMng_IEEE8021xOnOff,
            CertificateMng_User,
            CertificateMng_Password,
            CertificateMng_RePassword,
            CertificateMng_EAPMethods,
            CertificateMng_CountryNm,
            CertificateMng_PrefecturesNm,
            CertificateMng_CityNm,
            CertificateMng_OrganizationNm,
            CertificateMng_DepartmentNm,
            CertificateMng_HostNo,
            CertificateMng_SelectHttpsItem,
            CertificateMng_SelectTypeItemId,
            CertificateMng_CertSelectFilePathInstall,
            CertificateMng_CertSelectFilePathSecret,
            CertificateMng_CertSelectFilePathDown,
            CertificateMng_SecretPassword,
            ExtensionSoftwareView_ItemWordCtrl,
            NumCatch_ProjectName,
            NumCatch_FullVehicleArea1ID,
            NumCatch_FullVehicleArea2ID,
            NumCatch_AdjustmentArea1AdviceContents,
            NumCatch_AdjustmentArea2AdviceContents,
            NumCatch_FrameImagePath,
            NumCatch_DrawFrameMark,
            NumCatchConfirm_AreaImage,
            NumCatchConfirm_IsAvailableCamera,
            NumCatch_AreaStates,
            IPSetting_StartIp,
            IPSetting_SortID,
            IPSetting_Http,
            IPSetting_Https,
            IPSetting_Subnet,
            IPSetting_Gateway,
            IPSetting_IPSettableMin,
            IPSetting_IPSettableMax,
            IPSettingConfirmView_StartTooltip,
            IPSetting_IsMacIpAvailable,
            IPSetting_SelectFilePath,
            IpSettingEditView_ItemWordCtrl,
            IpSettingEditView_MyIPAddr,
            IpSettingEditView_IPDuplMgr,
            Initialize_VisibleCtrl,
            SetupEditSubView_SelectDevData,
            DevListSubWindow_TopText,
            DevListSubWindow_SetWindowViewData,
            DevListSubWindow_UpDownVisible,
            DevListSubWindow_CmdBtnVisble,
            DevListSubWindow_CmdCommand,
            DevListSubWindow_CmdIcon,
            DevListSubWindow_CmdBtnTooltip,
            DevListSubWindow_DevCnt,
            ExtSoftCommon_DevData,
            ExtSoftCommon_MPRID,
            ExtSoftCommon_MPRIDEnable,
            ExtSoftCommon_SelectExtKindID,
            ExtSoftCommon_ExtKindItem,
            ExtSoftCommon_ExtDevApp,
            ExtSoftCommon_ExtDevAppCh,
            ExtSoftCommon_ExtSupportApp,
            ExtSoftInstall_DirPath,
            ExtSoftInstall_IsHiddenMode,
            ExtSoftKeyIssue_RegID,
            ExtSoftKeyIssue_Password,
            ExtSoftKeyIssue_UseContent,
            ExtSoftSetting_IsNumberCatch,
            /// <summary>
            /// Install checkboxes come in three sets of four cameras; ExtSoftInstall_chkAplCamera1
            /// is 10258.
            /// </summary>
            ExtSoftInstall_chkAplCamera1,
            ExtSoftInstall_chkAplCamera2,
            ExtSoftInstall_chkAplCamera3,
            ExtSoftInstall_chkAplCamera4,
            ExtSoftInstall_chkPtnCamera1,
            ExtSoftInstall_chkPtnCamera2,
            ExtSoftInstall_chkPtnCamera3,
            ExtSoftInstall_chkPtnCamera4,
            ExtSoftInstall_chkCamera1,
            ExtSoftInstall_chkCamera2,
            ExtSoftInstall_chkCamera3,
            ExtSoftInstall_chkCamera4,
            /// <summary>
            /// AiRelay list IDs start at 10270.
            /// </summary>
            ExtSoftInstall_AiRelayAllList,
            ExtSoftInstall_AiRelayOtherExceptDuplicateList,
            ExtSoftInstall_AiRelaySelectedList,
            /// <summary>
            /// This relay set starts at camera 2 and has three members, unlike the four-camera sets
            /// above; it is 10273.
            /// </summary>
            ExtSoftInstall_chkAiRelayCamera2,
            ExtSoftInstall_chkAiRelayCamera3,
            ExtSoftInstall_chkAiRelayCamera4,
            ExtSoftUnInstall_chkAplCamera1,
            ExtSoftUnInstall_chkAplCamera2,
            ExtSoftUnInstall_chkAplCamera3,
            ExtSoftUnInstall_chkAplCamera4,
            ExtSoftUnInstall_chkPtnCamera1,
            ExtSoftUnInstall_chkPtnCamera2,
            ExtSoftUnInstall_chkPtnCamera3,
            ExtSoftUnInstall_chkPtnCamera4,
            ExtSoftUnInstall_chkCamera1,
            ExtSoftUnInstall_chkCamera2,
            ExtSoftUnInstall_chkCamera3,
            ExtSoftUnInstall_chkCamera4,
            ExtSoftUnInstall_AiRelayAllList,
            ExtSoftUnInstall_AiRelaySelectedList,
            ExtSoftUnInstall_AiRelaySelectExtKindID,
            ExtSoftUnInstall_AiRelayExtKindItem,
            ExtSoftUnInstall_chkAiRelayCamera2,
            ExtSoftUnInstall_chkAiRelayCamera3,
            ExtSoftUnInstall_chkAiRelayCamera4,
            ExtSoftUnInstall_chkAiRelayUninstallCheck,
            ExtSoftKeyIssue_AiRelayAllList,
            ExtSoftKeyEntry_AiRelayAllList,
            ExtEdgeContainer_SupportAppDic,
            ExtEdgeContainer_InstallSelectFilePath,
            ExtEdgeContainer_SpecificSettingSelectFilePath,
            ExtEdgeContainer_UseSetSelectId,
            ExtEdgeContainer_SettingSelExtKind,
            ExtEdgeContainer_SettingExtKindItem,
            ExtEdgeContainer_KeyEntrySelExtKind,
            ExtEdgeContainer_KeyEntryExtKindItem,
            ExtEdgeContainer_IotSetType,
            ExtEdgeContainer_DevDataId,
            ExtSoftUnInstall_PartnerAppSelectExtKindID,
            ExtSoftUnInstall_PartnerAppExtKindItem,
            UploadFiles_ExtAppSupportDataDic,
            DetectResultView_CamUser,
            DetectResultView_CamPass,
            DetectResultView_RecUser,
            DetectResultView_RecPass,
            DetectResultView_OtherUser,
            DetectResultView_OtherPass,
            DetectResultView_UseContent,
            IpAddrRangeSearchView_IpRange,
            IpAddrRangeSearchView_HTTPConnect,
            IpAddrRangeSearchView_PortNumHttp,
            IpAddrRangeSearchView_PortNumHttps,
            IpAddrRangeSearchView_CamUserName,
            IpAddrRangeSearchView_CamPassword,
            IpAddrRangeSearchView_RecUserName,
            IpAddrRangeSearchView_RecPassword,
            IpAddrRangeSearchView_UseContent,
            IpAddrRangeSearchView_NoFindTarget,
            IpAddrRangeSearchView_SegmentHopLimit,
            ManualAddView_ModelName,
            ManualAddView_ModelId,
            ManualAddView_StartIpAddr,
            ManualAddView_EndIpAddr,
            ManualAddView_HTTPConnect,
            ManualAddView_PortNumHttp,
            ManualAddView_PortNumHttps,
            ManualAddView_CamUserName,
            ManualAddView_CamPassword,
            ManualAddView_RecUserName,
            ManualAddView_RecPassword,
            ManualAddView_UseContent,
            ManualAddView_IpDuplicate,
            AdminInitSet_CamUser,
            AdminInitSet_CamPass,
            AdminInitSet_RecUser,
            AdminInitSet_RecPass,
            CamSetting_DrawPanel,
            CamSetting_ThemeLorD,
            ReworkWizard_FirmPath,
            ReworkWizard_FirmFilePath,
            ReworkWizard_IsFirmDirect,
            ReworkWizard_ConnectMode,
            /// <summary>
            /// Input-limit IDs start here at 10352 with Login_User_InputLimit.
            /// </summary>
            Login_User_InputLimit,
            Login_Password_InputLimit,
            CameraAdminUserName_InputLimit,
            CameraAdminPassword_InputLimit,
            RecorderAdminUserName_InputLimit,
            RecorderAdminPassword_InputLimit,
            CameraUserName_InputLimit,
            CameraPassword_InputLimit,
            RecorderUserName_InputLimit,
            RecorderPassword_InputLimit,
            OtherUserName_InputLimit,
            OtherPassword_InputLimit,
            Certificate_User_InputLimit,
            Certificate_Password_InputLimit,
            IPAddressRange_InputLimit,
            IPAddressRange_InputLimitNum,
            TextBox_Numeric,
            PortNumber_InputLimit,
            CamTitle_InputLimit,
            CameraID_InputLimit,
            CameraID_InputLimit_H265,
            IpAddr_InputLimit,
            UniPort_InputLimit,
            TTL_InputLimit,
            BlackStretch_InputLimit,
            AGC_InputLimit,
            FogCompensationLevel_InputLimit,
            HLCLevel_InputLimit,
            DNR_InputLimit,
            ChromaLevel_InputLimit,
            ApertureLevel_InputLimit,
            PedestalLevel_InputLimit,
            AlarmMask_InputLimit,
            NoticeAddr_InputLimit,
            NTPServerAddress_InputLimit,
            H264Bandwidth_InputLimit,
            IsHttpOnly,
            ExtMPRID_InpuLimit,
            ExtBootID_InputLimit,
            ExtPassID_InputLimit,
            ExtKeyNumber_InputLimit,
            ExtSoftLoginRegID_InputLimit,
            ExtSoftLoginPassword_InputLimit,
            /// <summary>
            /// Option input limits from 10395; their numeric bounds are the eLimitNumberCatch enums
            /// and sLimitNumberCatchAreaRate at the end of this class.
            /// </summary>
            OptionNumberCatchRate_InputLimit,
            OptionNumberCatchAreaRate_InputLimit,
            OptionNumberCatchBool_InputLimit,
            OptionNumberCatchProjectName_InputLimit,
            OptionNumberCatchMaximumNumberatchDetectionTime_InputLimit,
            OptionNumberCatchColor_InputLimit,
            OptionNumberCatchLineThickness_InputLimit,
            OptionNumberCatchAngle_InputLimit,
            OptionNumberCatchPlateWidth_InputLimit,
            OptionNumberCatchPlateTilt_InputLimit,
            QosDscp_InputLimit,
            MqttServerAddr_InputLimit,
            MqttServerPort_InputLimit,
            MqttUserName_InputLimit,
            MqttPassword_InputLimit,
            MqttTopic_InputLimit,
            MqttPayload_InputLimit,
            ImageDayNightLevelInput_InputLimit,
            Message_Action,
            Mode_IsPortCheck,
            /// <summary>
            /// IDs for the app-list settings screen start at 10415; the nickname and group-name
            /// limits match eLimitLength values of 32.
            /// </summary>
            KazoolSet_DatePickerLang,
            KazoolSet_SelKazGetData,
            KazoolSet_SelKazReporting,
            KazoolSet_SelKazReportingEnable,
            KazoolSet_SelKazEditData,
            KazoolSet_StartDate,
            KazoolSet_EndDate,
            KazoolSet_IsGetAfterReport,
            KazoolSet_EnterCntOutputId,
            KazoolSet_IsStayCntOutput,
            KazoolSet_OutputTagertId,
            KazoolSet_TargetData,
            KazoolSet_StartHourId,
            KazoolSet_EndHourId,
            KazoolSet_IsDiffData,
            KazoolSet_DateDiffTarget,
            KazoolSet_Nickname,
            KazoolSet_Nickname_InputLimit,
            KazoolSet_GroupName,
            KazoolSet_GroupName_InputLimit,
            Certificate_SecretPassword_InputLimit,
            CertificateConfirm_DataTable,
            CertificateConfirm_ColumnList,
            LogAnalysis_SaveFolderLocation,
            Onvif_ProfileToken_H264,
            Onvif_ProfileToken_JPEG,
            Onvif_PTZ_ServiceURI,
            Onvif_ServiceURI,
            /// <summary>
            /// Alt_Name is 10443, the last member before the documented MaintenanceMode at 10444.
            /// </summary>
            Alt_Name,
            /// <summary>
            /// MT機能（メンテナンスモード）ボタンの表示状態（初期化設定画面、値は Visibility）。
            /// Alt_Name の次の 10444。
            /// </summary>
            InitializeSetting_MaintenanceMode,
            /// <summary>
            /// オプション画面へ渡すページのビューモデル辞書と、現在のテーマ（ライト／ダーク）。
            /// </summary>
            ViewModelDictionary,
            /// <summary>
            /// ThemeColor is 10446, after ViewModelDictionary at 10445; it is the last implicit
            /// value before the pinned 13070003.
            /// </summary>
            ThemeColor,
            /// <summary>
            /// IP自動割振の処理中画面タイトル。呼び出し側はこの値を文言IDとして使うため、
            /// 「IP自動割振状態表示」の文言ID 13070003 を持つ。値を決めてあるので最後に置く。
            /// </summary>
            OpenMsgBoxStartIPAddrAutoSetting = 13070003,
        }
        
        /// <summary>
        /// 通知表示
        /// </summary>
        public enum NotificateKind {
            /// <summary>
            /// NewToolVer is 0 and SendUserInfo is 5 at the end; the values follow member order.
            /// </summary>
            NewToolVer,
            
            NewFirmVer,
            
            FirmVerUp,
            
            DiskSizeErr,
            
            Advertise,
            
            SendUserInfo,
        }

        /// <summary>
        /// 拡張ソフトアプリインストールエラーが発生した時の処理の呼び出し元
        /// </summary>
        public enum FuncId {
            /// <summary>
            /// Dummy 0 is the default. The other IDs are pinned hexadecimal values with gaps, so
            /// stepping by one from one ID does not reach the next.
            /// </summary>
            Dummy = 0,

            /// <summary>
            /// 0x110 is 272 and 0x111 is 273; 0x114 and 0x115 below are 276 and 277.
            /// </summary>
            AIVMD = 0x00000110,

            AIPrivacyGuard = 0x00000111,

            AINumberCatch = 0x00000114,

            AIMaskNotWorn = 0x00000115,

            AIOccupancy = 0x00000119,

            /// <summary>
            /// 0x11D is 285 and 0x125 is 293, so adding 1 to one of these does not give another
            /// member.
            /// </summary>
            AIKazool = 0x0000011D,

            AiOnsiteLearn = 0x00000125,
        }

        /// <summary>
        /// 新アドバタイズ情報取得処理の通知／ログ表示で使用する構造体配列
        /// </summary>
        public struct sBootMonitorId {
            /// <summary>
            /// Monitor ids are const strings, usable in switch case labels; matching is exact and
            /// case-sensitive.
            /// </summary>
            public const string FirmVerup = "firmVersionup";

            public const string FirmDownload = "firmDownload";

            public const string ToolDownload = "toolDownload";

            /// <summary>
            /// This id starts with a capital letter, unlike its neighbours, so lower-casing input
            /// before comparing would miss it.
            /// </summary>
            public const string DeviceListConf = "DeviceListConf";

            public const string NewAdDownload = "newAdDownload";

            public const string SendUsefInform = "sendUserInfo";
        }

        /// <summary>
        /// 再調整ウィザード
        /// </summary>
        public enum ReworkID
        {
            /// <summary>調査</summary>
            Detect,

            /// <summary>IP取得</summary>
            AutoIP,

            /// <summary>IPアドレス設定</summary>
            IPSetting,

            /// <summary>認証処理(当選)</summary>
            AuthConfig,

            /// <summary>ファーム更新</summary>
            FirmVerup,

            /// <summary>アプリ設定</summary>
            SettingInit,

            /// <summary>IPアドレス初期化</summary>
            IPInit,

            /// <summary>確認初期化</summary>
            ConfirmInit,

            /// <summary>
            /// Max is 8, one past ConfirmInit at 7, so it can size an array with one slot per step.
            /// </summary>
            Max
        }

        /// <summary>
        /// Mode values are the strings "10" and "11", not ints; compare them as text, so "010"
        /// would not match.
        /// </summary>
        public struct sMultiTrgetType {
            public const string PanoramaMode = "10";
            public const string QuadMode = "11";
        }
        
        
        /// <summary>
        /// AIVMD ログファイルの各パートIDを定義
        /// </summary>
        public enum eAIVMDFileNameParts {
            /// <summary>
            /// カメラログ
            /// </summary>
            FileCategory,
            /// <summary>
            /// 機能ID
            /// </summary>
            FuncID,
            /// <summary>
            /// 拡張ソフトウェアバージョン
            /// </summary>
            ExtVersion,
            /// <summary>
            /// 機種名
            /// </summary>
            ModelName,
            /// <summary>
            /// IPアドレス
            /// </summary>
            IPAddr,
            /// <summary>
            /// ファームバージョン
            /// </summary>
            FirmVer,

            /// <summary>
            /// MAX
            /// </summary>
            Max
        }

        /// <summary>
        /// AIVMD　ログファイルの フォーマットバージョン
        /// </summary>
        public enum eFileCategory {
            /// <summary>
            /// v1.0
            /// </summary>
            V010,
            /// <summary>
            /// v1.1
            /// </summary>
            V011
        }

        /// <summary>
        /// AIVMD ログファイルの各パートIDを定義
        /// </summary>
        public enum eFileNameParts {
            /// <summary>
            /// 機種名
            /// </summary>
            ModelName,
            /// <summary>
            /// IPアドレス
            /// </summary>
            IPAddr,
            /// <summary>
            /// ファームバージョン
            /// </summary>
            FirmVer,

            /// <summary>
            /// 顔ファイル判別拡張子前のアンダースコア後の文字
            /// </summary>
            FaceFile,

            /// <summary>
            /// MAX
            /// </summary>
            Max
        }

        /// <summary>
        /// RECORDER is 0 and CAMERA is 1; ToString() gives the upper-case names.
        /// </summary>
        public enum LogAnalysisOfflineCategoryNm {
            RECORDER,
            
            CAMERA,
        }
        
        /// <summary>
        /// Values 1 to 7 are listed one by one. AllBrowser at 3 is numerically 1 | 2.
        /// </summary>
        public enum FunctionBits {
            IEAndNotMultiBrowser = 1,
            
            MultiBrowserAndNotIE = 2,
            
            /// <summary>
            /// 3 equals IEAndNotMultiBrowser | MultiBrowserAndNotIE as a bit pattern.
            /// </summary>
            AllBrowser = 3,
            
            BrowseIE = 4,
            
            BrowseEdge = 5,
            
            // それ以外
            BrowseOther = 6,

            /// <summary>
            /// 7 is the largest value; 6, just above it, is the catch-all option.
            /// </summary>
            BrowseEdgeIE = 7
        }
        
        /// <summary>
        /// Off is 0 and On is 1, so (int)SetOnOff.On gives 1 and default(SetOnOff) is Off.
        /// </summary>
        public enum SetOnOff {
            Off = 0,
            
            On = 1,
        }
        
        /// <summary>
        /// HTTPS_HTTP is pinned at 0, making it the default; HTTP is 1.
        /// </summary>
        public enum SetConnectionMethodNm {
            HTTPS_HTTP = 0,
            
            HTTP,
        }

        /// <summary>
        /// FACTORY 0 is the default; CA is 1.
        /// </summary>
        public enum CertificateTypeNm {
            FACTORY = 0,

            CA = 1,
        }
            
        /// <summary>
        /// Values match the Win32 ShowWindow show-command constants, which are passed as ints.
        /// </summary>
        public enum ShowCommands : int     {
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            /// <summary>
            /// SW_NORMAL is another name for 1, as in Win32, so both members are the same value.
            /// </summary>
            SW_NORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_MAXIMIZE = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9,
            SW_SHOWDEFAULT = 10,
            SW_FORCEMINIMIZE = 11,
            /// <summary>
            /// SW_MAX equals SW_FORCEMINIMIZE at 11, so a value of 11 cannot tell which name was
            /// meant.
            /// </summary>
            SW_MAX = 11
        }
        
        /// <summary> カメラ/レコーダ/画像設定タブのヘッダー番号 </summary>
        public enum SelectedTabEnum {
            /// <summary>
            /// AllTab 0 to OnvifErrTab 6 by order; the first three have the same values as
            /// DebListTabID's All, Error and ExtSoft.
            /// </summary>
            AllTab,
            ErrTab,
            ExtsoftTab,
            PartnerApplicationTab,
            AI_RelayTab,
            OnvifTab,
            OnvifErrTab
        }
        
        /// <summary>
        /// noSupport is 0 and the default; trialEnd is 5 at the end.
        /// </summary>
        public enum eAppInst {
            noSupport,

            noInstall,

            install,

            trialDay,

            trialStart,

            trialEnd,
        }

        /// <summary>
        /// Each value is the number of seconds itself, so (int)IntervalSec.Sec30 is 30 and Sec60 is
        /// one minute.
        /// </summary>
        public enum IntervalSec {
            Sec1 = 1,
            Sec3 = 3,
            Sec5 = 5,
            Sec10 = 10,
            Sec30 = 30,
            Sec60 = 60,
        }
        
        /// <summary>
        /// Bandwidth bounds 128 to 12288; 12288 has five digits, matching FreeBandwidthLength = 5
        /// in eLimitLength.
        /// </summary>
        public enum eLimitFreeBandwidth {MinNum = 128, MaxNum = 12288}
        
        /// <summary>
        /// Maximum input lengths in characters. Many members share a value (3, 2, 128, 32), so
        /// casting an int back to eLimitLength does not point to one member; use these only as
        /// numbers, e.g. (int)eLimitLength.ProjectName is 50.
        /// </summary>
        public enum eLimitLength {TtlLength = 3, AdaptiveBlackStretchLength = 3, AGCLength = 2, FogLevelLength = 3, HLCLevelLength = 2, DNRLength = 3, ChromaLevelLength = 3, ApertureLevelLength = 2, PedestalLevelLength = 3, AlarmMaskLength = 3, MaximumNoticeAdder = 128, MaximumNTPAdderNo = 128, FreeBandwidthLength = 5, AreaRateLength = 4, BoolLength = 1, ProjectName = 50, ExtText_19 = 19, ExtText_9 = 9, ExtLogin = 256, DhcpLength = 2, ImgDayNightLevelLength = 1, KazoolSet_Nickname = 32, KazoolSet_GroupName = 32}

        public enum eLimitNum {IpMin = 0, Ip001 = 1, Ip254 = 254, IpMax = 255}

        /// <summary>
        /// Angle bounds 0 to 360, a full turn.
        /// </summary>
        public enum eLimitNumberCatchAngle {MinNum = 0, MaxNum = 360}

        /// <summary>
        /// Bool bounds 0 and 1, matching BoolLength = 1 in eLimitLength.
        /// </summary>
        public enum eLimitNumberCatchBool {MinNum = 0, MaxNum = 1}

        /// <summary>
        /// Colour channel range 0 to 255, one byte per channel.
        /// </summary>
        public enum eLimitNumberCatchColor {MinNum = 0, MaxNum = 255}

        /// <summary>
        /// Detection time bounds 1 to 1800; 1800 has four digits.
        /// </summary>
        public enum eLimitNumberCatchMaximumNumberatchDetectionTime {MinNum = 1, MaxNum = 1800}

        /// <summary>
        /// Tilt bounds 0 to 90, a quarter turn of the 0–360 angle range.
        /// </summary>
        public enum eLimitNumberCatchPlateTilt {MinNum = 0, MaxNum = 90}

        /// <summary>
        /// Plate width bounds 0 to 480.
        /// </summary>
        public enum eLimitNumberCatchPlateWidth {MinNum = 0, MaxNum = 480}

        /// <summary>
        /// Percentage bounds 0 to 100.
        /// </summary>
        public enum eLimitNumberCatchRate {MinNum = 0, MaxNum = 100}

        /// <summary>
        /// Area rate bounds 0 to 240. Although the name starts with s like the double-based classes
        /// above, this is an int enum, so read the bounds with
        /// (int)sLimitNumberCatchAreaRate.MaxNum.
        /// </summary>
        public enum sLimitNumberCatchAreaRate {MinNum = 0, MaxNum = 240}
    }
}
