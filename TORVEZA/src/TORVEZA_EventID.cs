/*
 * Numbers every UI event that the admin console's views raise, grouped by a prefix naming the view
 * or feature that raises it. A view casts a member to Int32 and passes it to
 * GenerateAdminConsoleEvent, as UploadFileViewModel does for its three UploadFileView_ members, so
 * handlers match on the integer value, not the name. Members up to LogAnalysisOfflineCamera_Start
 * carry explicit values from 1000 through 1103 with no gaps or repeats. Each member after that is
 * numbered implicitly by C# as the previous value plus one.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Events travel as Int32, so values must stay unique and stable, and renumbering a member
    /// changes what every existing handler receives. The implicit tail runs from 1104 for
    /// ExtApp_NumCatchOpenNewCapture through 1133 for ExtEdgeContainerBtnStartUninstall. Inserting
    /// a member anywhere in that tail moves every later value up by one, while appending after the
    /// last member moves nothing.
    /// </summary>
    public enum TORVEZA_EventID
    {
        /// <summary>
        /// NonEvent is the lowest value and no member is 0, so a default-initialized field of this
        /// type, or a zero Int32 cast to it, matches no named member.
        /// </summary>
        NonEvent = 1000,
        /// <summary>
        /// Ok and Cancel are distinct values, so a handler tells the two apart from the ID alone.
        /// </summary>
        ProgressWindow_Ok = 1001,
        ProgressWindow_Cancel = 1002,
        /// <summary>
        /// MainWindow_Detect (1003) and CommandBar_Detect (1012) are separate values, so a handler
        /// that matches one never receives the other. The same holds for any action name that
        /// appears under more than one prefix.
        /// </summary>
        MainWindow_Detect = 1003,
        MainWindow_NewData = 1004,
        MainWindow_FileOpen = 1005,
        MainWindow_FileSave = 1006,
        MainWindow_Manual = 1007,
        MainWindow_Opution = 1008,
        MainWindow_CloseWindow = 1009,
        NavigationView_Selected = 1010,
        /// <summary>
        /// The CommandBar members occupy 1011 through 1019 in one unbroken block.
        /// </summary>
        CommandBar_Filtering = 1011,
        CommandBar_Detect = 1012,
        CommandBar_IPRange = 1013,
        CommandBar_DeviceAdd = 1014,
        CommandBar_UpdateDevData = 1015,
        CommandBar_UpdateJpeg = 1016,
        CommandBar_UserMng = 1017,
        CommandBar_DeleteData = 1018,
        CommandBar_Notificate = 1019,
        /// <summary>
        /// The DeviceListView members run from 1020 through 1034. From 1024 on, the AI onsite
        /// upload and download actions each have a matching _Stop value.
        /// </summary>
        DeviceListView_SelectID = 1020,
        DeviceListView_OpenBrowser = 1021,
        DeviceListView_OpenThumbnail = 1022,
        DeviceListView_OpenThumbnailToPage = 1023,
        /// <summary>
        /// 学習済みファイル更新ボタン押下
        /// </summary>
        DeviceListView_UploadAiOnsiteFile = 1024,
        /// <summary>
        /// 学習済みファイル更新停止ボタン押下
        /// </summary>
        DeviceListView_UploadAiOnsiteFile_Stop = 1025,
        /// <summary>
        /// 追加学習停止ボタン押下
        /// </summary>
        DeviceListView_LearningAiOnsite_Stop = 1026,
        /// <summary>
        /// 学習済みファイル保存ボタン(機種依存)押下
        /// </summary>
        DeviceListView_DownloadAiOnsiteFileBefore = 1027,
        /// <summary>
        /// 学習済みファイル保存ボタン(機種無依存)押下
        /// </summary>
        DeviceListView_DownloadAiOnsiteFileAfter = 1028,
        /// <summary>
        /// 学習済みファイル保存停止ボタン押下
        /// </summary>
        DeviceListView_DownloadAiOnsiteFile_Stop = 1029,
        /// <summary>
        /// 学習済みファイル解析デモボタン押下
        /// </summary>
        DeviceListView_ShowDemoAiOnsite = 1030,
        /// <summary>
        /// 各デバイスに対する強制アップデートボタン押下
        /// </summary>
        DeviceListView_ErrModifySelect = 1031,
        /// <summary>
        /// 一括強制アップデートボタン押下
        /// </summary>
        DeviceListView_ErrModifyAll = 1032,
        /// <summary>
        /// 「♯」ボタン押下処理
        /// </summary>
        DeviceListView_CheckCnt = 1033,
        /// <summary>
        /// 外部アプリ起動ボタン押下
        /// </summary>
        DeviceListView_CmdButton_ExtSoft = 1034,
        /// <summary>
        /// The ThumbnailView members occupy 1035 through 1038.
        /// </summary>
        ThumbnailView_ImageZoom = 1035,
        ThumbnailView_SelectID = 1036,
        ThumbnailView_ListUpDate = 1037,
        ThumbnailView_ReadJpeg = 1038,
        /// <summary>
        /// The DownloadPage members occupy 1039 through 1042.
        /// </summary>
        DownloadPage_SetInputData = 1039,
        DownloadPage_StartDownload = 1040,
        DownloadPage_StartReporting = 1041,
        DownloadPage_StartMakeReportCover = 1042,
        /// <summary>
        /// Raised by UploadFileViewModel.StartCommandProcess. It carries no data of its own.
        /// </summary>
        UploadFileView_Start = 1043,
        /// <summary>
        /// Raised by UploadFileViewModel.FileSelectCommandProcess when category id 0 is selected,
        /// before the file dialog opens. The dialog opens whatever the handler does.
        /// </summary>
        UploadFileView_MsgGroupRecording = 1044,
        /// <summary>
        /// Raised for category id 1 inside an AdminConsoleEventArgs whose Result_Bool is preset to
        /// true. A handler that sets it to false stops the file dialog from opening.
        /// </summary>
        UploadFileView_MsgGrpUploadWarning = 1045,
        ToolBar_ShowResultList = 1046,
        ToolBar_ChangeSelectedMenu = 1047,
        DeviceListSubWindow_ChangeTopText = 1048,
        /// <summary>
        /// The IpSettingView members occupy 1049 through 1052.
        /// </summary>
        IpSettingView_ConfirmAuto = 1049,
        IpSettingView_ConfirmEdit = 1050,
        IpSettingView_MacIpAssign = 1051,
        IpSettingView_Start = 1052,
        ConfirmView_DevNoMessage = 1053,
        CamSetting_SelectRowChange = 1054,
        CamSetting_CanExecute = 1055,
        RecorderSettings_OfflineEditor = 1056,
        RecorderSettings_ConvertText = 1057,
        SendCgiList_Start = 1058,
        /// <summary>
        /// The CertificateMng members occupy 1059 through 1068, and the three IEEE install actions
        /// take the last three values.
        /// </summary>
        CertificateMng_Start = 1059,
        CertificateMng_CreateCrtKey = 1060,
        CertificateMng_CreateCSR = 1061,
        CertificateMng_InstallCa = 1062,
        CertificateMng_DeleteCa = 1063,
        CertificateMng_Confirm = 1064,
        CertificateMng_HttpsSet = 1065,
        CertificateMng_InstallCaIEEE = 1066,
        CertificateMng_InstallPrikeyIEEE = 1067,
        CertificateMng_InstallSignedIEEE = 1068,
        /// <summary>
        /// The FirmVersionUp members occupy 1069 through 1072.
        /// </summary>
        FirmVersionUp_Confirm = 1069,
        FirmVersionUp_Confirm_FromDownload = 1070,
        FirmVersionUp_CU980_Next = 1071,
        FirmVersionUp_CheckNumLimitFlg = 1072,
        /// <summary>
        /// The FlyoutMsg members run from 1073 through 1081. NoFlyoutMsg_SendUserInfo (1080) sits
        /// inside that range.
        /// </summary>
        FlyoutMsg_FirmNewVerDownload = 1073,
        FlyoutMsg_FirmVerUp = 1074,
        FlyoutMsg_ICTNewVerDownload = 1075,
        FlyoutMsg_DiskCapacity = 1076,
        FlyoutMsg_AdvertiseSaveTime = 1077,
        FlyoutMsg_AdvertiseBrowser = 1078,
        FlyoutMsg_SendUserInfo = 1079,
        NoFlyoutMsg_SendUserInfo = 1080,
        FlyoutMsg_ConfirmIctuxInfo = 1081,
        DetectResultView_Next = 1082,
        IpAddrRangeSearchView_BeforeStart = 1083,
        IpAddrRangeSearchView_ChangeNoFindTarget = 1084,
        ImagePreviewView_ImageUpdate = 1085,
        /// <summary>
        /// The Initialize members occupy 1086 through 1091.
        /// </summary>
        Initialize_SetData = 1086,
        Initialize_Html = 1087,
        Initialize_SetDataHtml = 1088,
        Initialize_AutoFocus = 1089,
        Initialize_PositionReflesh = 1090,
        /// <summary>
        /// This is the last value in the undocumented run. The ExtApp, CamStatusDispView and
        /// log-analysis members continue from 1092.
        /// </summary>
        Initialize_CameraRestart = 1091,
        /// <summary>
        /// 外部アプリ ログ参照（クリックでブラウザを開く)
        /// </summary>
        ExtApp_OpenBrowser = 1092,
        /// <summary>
        /// AI異常解析用VMDアプリ ログ参照（クリックでブラウザを開く
        /// </summary>
        ExtApp_AIVMDOpenBrowser = 1093,
        /// <summary>
        /// AIプライバシーガード ログ参照（クリックでブラウザを開く
        /// </summary>
        ExtApp_AIPrivacyGuardOpenBrowser = 1094,
        // 拡張アプリ登録
        ExtApp_Install = 1095,
        // 拡張アプリ登録(再登録)
        ExtApp_InstallDirect = 1096,
        // 拡張アプリ削除
        ExtApp_Uninstall = 1097,
        // ライセンス削除
        ExtApp_DeleteKey = 1098,
        /// <summary>
        /// 拡張アプリ イシューキー
        /// </summary>
        ExtApp_KeyIssueOpenLoginWindow = 1099,
        /// <summary>
        /// 拡張アプリ キー入力ウィンドウ
        /// </summary>
        ExtApp_KeyEntry = 1100,
        /// <summary>
        /// カメラ状態照会
        /// </summary>
        CamStatusDispView_Start = 1101,
        /// <summary>
        /// オフライン解析(RecorderSettings)
        /// </summary>
        LogAnalysisOfflineRecorder_Start = 1102,
        /// <summary>
        /// オフライン解析(CameraSettings)
        /// </summary>
        LogAnalysisOfflineCamera_Start = 1103,
        /// <summary>タイムスタンプキャプチャ(OpenNewCapture)</summary>
        ExtApp_NumCatchOpenNewCapture,
        /// <summary>タイムスタンプキャプチャ(StartCapture)</summary>
        ExtApp_NumCatchStartCapture,
        /// <summary>タイムスタンプキャプチャ(StopCapture)</summary>
        ExtApp_NumCatchStopCapture,
        /// <summary>タイムスタンプキャプチャ(ResetCapture)</summary>
        ExtApp_NumCatchResetCapture,
        /// <summary>タイムスタンプキャプチャ(OpenConfirm)</summary>
        ExtApp_NumCatchOpenConfirm,
        /// <summary>タイムスタンプキャプチャ(OpenBrowser)</summary>
        ExtApp_NumCatchOpenBrowser,
        /// <summary>タイムスタンプキャプチャ(Reanalyze)</summary>
        ExtApp_NumCatchReanalyze,
        /// <summary>タイムスタンプキャプチャ(OpenFolder)</summary>
        ExtApp_NumCatchOpenFolder,
        /// <summary>タイムスタンプキャプチャ(SelectedItemChanged)</summary>
        ExtApp_NumCatchSelectedItemChanged,
        /// <summary>タイムスタンプキャプチャ(OpenPlatePositionConfirmationView)</summary>
        ExtApp_NumCatchOpenPlatePositionConfirmationView,
        /// <summary>タイムスタンプキャプチャ(ChangeJudgmentConditions)</summary>
        ExtApp_NumCatchChangeJudgmentConditions,
        /// <summary>タイムスタンプキャプチャ(CameraReset)</summary>
        ExtApp_NumCatchCameraReset,
        /// <summary>タイムスタンプキャプチャ(ConfirmSnapshot)</summary>
        ExtApp_NumCatchConfrimSnapshot,
        /// <summary>タイムスタンプキャプチャ(OpenNumberCatchManual)</summary>
        ExtApp_NumCatchOpenNumberCatchManual,

        /// <summary>カゾール(OpenKazoolSetting)</summary>
        ExtApp_OpenKazoolSetting,
        /// <summary>カゾール計算へのリンク</summary>
        ExtApp_KazoolCalc,

        /// <summary>ナンバープレートキャプチャ：チェック失敗</summary>
        Option_NumberchValueCheckFailed,
        /// <summary>ナンバープレートキャプチャ：取得失敗</summary>
        Option_NumberchValueReadProjectFileFailed,

        /// <summary>拡張アプリインストール画面スクロール位置へ移動</summary>
        ExtInstApp_ReloacteScroll,
        /// <summary>アクセスキー取得（キー発行）画面スクロール位置へ移動</summary>
        ExtKeyIssueApp_ReloacteScroll,
        /// <summary>アクセスキー発行（キー入力）画面スクロール位置へ移動</summary>
        ExtKeyEntryApp_ReloacteScroll,
        /// <summary>拡張アプリアンインストール画面スクロール位置へ移動</summary>
        ExtUninstApp_ReloacteScroll,
        /// <summary>拡張アプリ設定画面スクロール位置へ移動</summary>
        ExtSettingApp_ReloacteScroll,
        /// <summary>拡張アプリのラジオボタン変更</summary>
        ExtEdgeContainerChangeRadio,
        /// <summary>利用開始設定ボタン</summary>
        ExtEdgeContainerBtnStartUseSet,
        /// <summary>インストールボタン</summary>
        ExtEdgeContainerBtnStartInstall,
        /// <summary>設定ボタン（個別アプリ）</summary>
        ExtEdgeContainerBtnStartSpecificSetting,
        /// <summary>設定ボタン</summary>
        ExtEdgeContainerBtnStartSetting,
        /// <summary>キー入力ボタン</summary>
        ExtEdgeContainerBtnStartKeyEntry,
        /// <summary>アンインストールボタン</summary>
        ExtEdgeContainerBtnStartUninstall,
    }
}
