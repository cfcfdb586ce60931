/*
 * Routes every AdminConsoleEvent raised by the view models to the controller action for its
 * EventID, and drives navigation between settings pages. AdminConsoleEventProcess counts the click
 * when anonymous-data display is on, then switches on the ID. The first OpenHomeOrRefresh waits
 * for the database task and runs startup checks. Exit goes through ConfirmCloseWindow, which can
 * veto the close through args.Result_Bool and otherwise kills helper processes.
 * Initialize_SettingMenu must run before navigation, because it builds the settings view models,
 * maps them to menu IDs and subscribes them to this dispatcher. NavigationSelectedMenu uses that
 * map to refresh device data, close the open page and open the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Diagnostics;
using System.Windows;


using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcCommon.Const;
using Lorvolin.Bus.AdminConsole.AcWpfControl;


namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainController
    {
        #region イベント処理


        /// <summary>
        /// AdminConsoleEventイベント発生時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private async void AdminConsoleEventProcess(object sender, AdminConsoleEventArgs args)
        {
            // The click is counted before the switch, so every event ID is tallied while
            // anonymous-data display is on, including IDs that no case below handles.
            if (_mainModel.DispSendAnonData())
            {
                // ボタンタイプ毎のクリック回数を集計する [AC引数引渡し]
                _mainModel.CountEventClick(args.EventID);
            }

            // The switch has no default, so an event ID without a case is ignored after the click
            // count. The method is async void and runs synchronously up to its first await. Only
            // the cases that await (OpenHomeOrRefresh on first open, OpenRefresh,
            // OpenSaveCameraSetFile) return control to the raiser early. Every other case, Exit
            // included, has finished before the raiser's call returns.
            switch (args.EventID)
            {
                // Startup and home refresh share this case. _isOpenHomeFirst separates the
                // one-time work from the steps that repeat on every refresh.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenHomeOrRefresh:      // アプリ立ち上げ+表示更新時
                    // True only until the end of this case sets it false. The progress window, the
                    // wait on _taskDB and the startup device detection therefore happen on the
                    // first open only.
                    if (_isOpenHomeFirst)
                    {
                        // デバイス情報同期中表示開始イメージ前にDB更新後にdispListDataの場合にタイムラグある
                        OpenProgressWindow(MessageResourceID.IDPG_ADMCON_00008, _mainWindow, "");
                        // Device list, thumbnail and check data are read from the model after this
                        // line, so they are loaded only once the database task has completed. If
                        // the task already finished, the await continues at once.
                        await _taskDB;
                        // Closed before the checks below, so any message boxes they raise are not
                        // stacked behind the progress window.
                        CloseProgressWindow();
                    }

                    //個別チェック
                    NewFirmCheck();
                    //起動時:デバイスリスト情報初期化
                    DispDeviceListData();
                    //起動時:サムネイル情報初期化
                    //DBより取得する場合
                    _thumbnailVM.SetItemData(_mainModel.GetItemData_ThumbnailView());

                    // ツールの新規バージョンチェック
                    this.ToolNewVerCheck();

                    //空き容量チェック
                    this.DiskCapaCheck();

                    //広告情報取得チェック
                    this.NewAdCheck();

                    // Device control setup runs on every home open or refresh, after the list and
                    // thumbnail data have been pushed to the views.
                    _mainModel.InitializeDeviceCtrl();

                    // アナライズのアンケート表示制御
                    if (_mainModel.DispSendAnonData())
                    {
                        // The user-information message is shown before
                        // InitializeDeviceCtrlIsUserInfo, so the user-info defaults are set after
                        // the user has seen it. Both run only while DispSendAnonData is true.
                        UserInformMessage();
                        // This call also appears in the OpenIctuxContract case, after SendAnonData
                        // is set to true there.
                        _mainModel.InitializeDeviceCtrlIsUserInfo();

                    }

                    // 起動時検出が有効な場合、デバイス検出開始
                    if (this._mainModel.OptionData.FirstDetect && this._isOpenHomeFirst)
                    {
                        // Detection starts automatically only when the FirstDetect option is on
                        // and this is the first home open. Later refreshes never start it; the
                        // OpenStartDetect event starts it by hand.
                        StartDeviceDetect();
                    }

                    // ホーム表示済みフラグを設定
                    this._isOpenHomeFirst = false;

                    // The flag is cleared even when the option check fails, so a later refresh
                    // never reruns the first-open path.
                    break;
                // A plain refresh only reloads the device list. It skips the firmware, tool, disk
                // and ad checks of the home case.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenRefresh:      // 表示更新時
                    // Awaited inside an async void handler. The raiser regains control as soon as
                    // this call yields, before the refresh finishes.
                    await NewDataDeviceList();
                    break;
                // The load and save cases differ: loading is not awaited, saving is awaited at the
                // next case.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenCameraSetFile:      // カメラ設定保存パス取込
                    StartFileLoad();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenSaveCameraSetFile:  // カメラ設定保存パス保存
                    // Awaited, so the raiser regains control before the save finishes.
                    await StartFileSave();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenManual:             // マニュアル
                    OpenManual();
                    break;
                // All menu navigation enters here; NavigationSelectedMenu reads the chosen and
                // previous menu IDs from the navigation view model itself.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.ChangeMenuPage:         // 画面切り替え
                    NavigationSelectedMenu();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenOption:             // オプション設定
                    OpenOptionMain();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenDownload:           // ツールダウンロード（外部ブラウザでHPを開く）
                    _mainModel.OpenToolDownloadURL();
                    break;
                // The raiser reads args.Result_Bool after this event to decide whether the window
                // closes. ConfirmCloseWindow sets it false to cancel. This case has no await, so
                // the value is final when the handler returns.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.Exit:                   // アプリ終了
                    // When _isToolClosed is false nothing is done, and args.Result_Bool keeps
                    // whatever value the raiser gave it.
                    if (this._isToolClosed)
                    {
                        // アプリ終了時の処理
                        ConfirmCloseWindow(args);
                    }
                    break;
                // An empty string is passed as the device argument.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.DeviceNone:             // デバイス自動削除
                    MsgDeviceNone("");
                    break;
                // The notification icon is rechecked after the browser opens, so a clicked ad can
                // change the icon state.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenAdvertiseBrowser:       // 広告バナー・テキストクリック
                    _mainModel.OpenAdvertiseBrowser();   //外部ブラウザで開く
                    CmdBarNotificateIconCheck(); // コマンドバーの通知アイコンチェック
                    break;
                // 通知パネル上部文言クリック イベント発生時の処理
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenNotificate:
                    // Unlike the ad case, this click also stores the current time as the last
                    // notification display time in the options.
                    CmdBarNotificateIconCheck(); // コマンドバーの通知アイコンチェック
                    this._mainModel.SaveOptionNowTime();   // オプション.最終通知表示日時を保存（ない場合はツール起動時間をセット）
                    break;
                // The three ICTUX cases act only while DispSendAnonData is true; otherwise the
                // click does nothing beyond the earlier count.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenIctuxContract:       // 通知クリック.ICTUX.個別同意時
                    if (this._mainModel.DispSendAnonData()) // アンケート表示判定
                    {
                        // 個別同意表示.同意クリック
                        this._mainModel.OptionData.SendAnonData = true;

                        // ICTUXのデフォルト選択を「はい」にする(アンケート送信仕様にあわせる)
                        this._mainModel.InitializeDeviceCtrlIsUserInfo();

                        // コマンドバー上部のアイコンおよび設定ツールチップテキスト変更
                        CmdBarNotificateIconCheck();
                    }
                    // Without the survey display the consent click leaves SendAnonData unchanged.
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenIctuxNotice:       // 通知クリック.ICTUX
                    if (this._mainModel.DispSendAnonData()) // アンケート表示判定
                    {
                        // コマンドバー上部のアイコンおよび設定ツールチップテキスト変更
                        CmdBarNotificateIconCheck();
                    }
                    // The notice click only refreshes the command bar icon and tooltip; it changes
                    // no option.
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenIctuxConfirm:       // 通知クリック.ICTUX.個別同意時ツールチップ
                    if (this._mainModel.DispSendAnonData()) // アンケート表示判定
                    {
                        // 確認タブページを開く
                        this._mainModel.OpenConfirmIctuxInfo();

                        // コマンドバー上部のアイコンおよび設定ツールチップテキスト変更
                        CmdBarNotificateIconCheck();
                    }
                    // The confirm page opens before the icon refresh, matching the order of the
                    // consent case.
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenFilter:              // デバイスリストフィルタ
                    SetDeviceListFilter();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenStartDetect:              // デバイス検出開始
                    StartDeviceDetect();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenIpAddrRangeSearch:         // IPアドレス範囲検索
                    OpenIpAddrRangeSearchView();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenManualAdd:                // デバイス手動追加
                    DeviceAddManual();
                    break;
                // false and null are passed; the inline comment marks this as the request for data
                // not manually added to the device list.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenSetData_Request:          // データ取得(デバイスリストへ手動入力追加していないデータ)
                    StartSetDataRequest(false, null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenThumbnailViewer:         // Now画像取得開始
                    StartThumbnail();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenSearchResult:             // 検出結果ウインドウ
                    // The result window opens with false and null as its two arguments.
                    OpenSubwindowDetectResult(false, null);
                    break;
                // The view returns to the device list tab after the delete, whatever the delete
                // did.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.DeleteDLData:                 // デバイスリスト データ削除
                    DeleteDeviceData();
                    ChangeTabPageDeviceList();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenResultNotice:             // カスタムトーストパネル(検出結果)
                    CmdBarNotificatePanelOpen();
                    break;
                // This starts the automatic IP set described inline as a temporary preview apply.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenIpSetApply:             // IPアドレス一時保存実行(プレビュー)
                    StartIPAutoSet();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenIpAddrEdit:          // IPアドレス編集
                    // Opens the IP setting editor with a null argument; the event supplies no data
                    // to it.
                    OpenIpSettingEdit(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenMacIpSelect:              // MAC-IPアドレス入力ファイル選択ボタン押下。小画面。
                    // The whole args object is passed on, so the handler can read its fields or
                    // write results back through it.
                    OpenMacIpSettingConfirm(args);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenCameraSet:                       // カメラ設定実行処理
                    // Receives args, like the MAC-IP select case.
                    CamSettingCanExecute(args);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenPropEditor:                       // デバイスプロパティ編集
                    RunPropEditor();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenBinaryConvert:                    // バイナリ変換起動
                    RunBinaryConvert();
                    break;
                // The three firmware confirm cases all call FirmVersionupConfirm(null). They
                // differ only in the folder path set on _firmVersionUpVM beforehand.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenUpdateConfirm:
                    FirmVersionupConfirm(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.FirmFolderPathUpdate2:
                    // The folder chosen in the confirm view model is copied into the version-up
                    // view model before the confirm runs, so the confirm sees the new path.
                    _firmVersionUpVM.FirmSelectFolderPath = this._firmConfirmVM.FirmFolderPath;
                    FirmVersionupConfirm(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenDownloadPathFirmUp: // ダウンロードフォルダのURLパスから参照して更新
                    // The download path from the model replaces the selected folder, so the update
                    // uses the downloaded firmware.
                    _firmVersionUpVM.FirmSelectFolderPath = this._mainModel.GetFirmDownloadPath();
                    FirmVersionupConfirm(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.FirmvUpNumLimit:         // ファーム・バージョンアップのチェック処理(同一バージョンの場合アップデートを実行しない)
                    this.CheckFirmVerUpNumLimit(args);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenDownloadFirm:
                    FirmDownloadConfirm();
                    break;
                // The main view is re-enabled before returning to the device list tab.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenCancel:
                    _mainVM.IsEnable_MainView = true;
                    ChangeTabPageDeviceList();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenExecute:
                    CancelExecute();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenBatchFirmVersionSet:         //ファーム・バージョンアップ 一括設定
                    FirmVersionupCU980();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.ChangeTabDeviceList:
                    ChangeTabPageDeviceList();
                    break;

                // Thumbnail selection follows the device list selection, then the extension
                // software device data is refreshed for the new selection.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.ThumbSelectedChange:     // デバイスリスト→サムネイル ヌルを考慮 delegate
                    DeviceListSelectToThumbnailSelect();
                    this.UpdateExtSoftDevData();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenGUI_Web:             // カメラアプリ起動
                    // sender is passed on so the browser opens for the list that raised the click.
                    DeviceListOpenBrowser(sender);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenThumbnailPreview:

                    // Result_Int is passed on as the item to preview. The AI learn case below
                    // calls an overload that also takes a function ID and args.Parameter.
                    OpenImagePreviewViewWithApp(args.Result_Int);

                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenAiLearnPreview:

                    OpenImagePreviewViewWithApp(args.Result_Int, Define.FuncId.AiOnsiteLearn, args.Parameter);

                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenImageUpload:
                    UploadAiOnsiteFile(args.Result_Int, args.Parameter);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.StopAiOnsiteUpload:
                    UploadAiOnsiteFileStop();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenLearnExecute:
                    LearnStopAiOnsite(args.Result_Int);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenDownloadWeight:
                    // The last argument is true for the weight download and false for the learn
                    // model download; otherwise the two cases are identical.
                    DownloadAiOnsiteFile(args.Result_Int, args.Parameter, true);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenDownloadLearnModel:
                    DownloadAiOnsiteFile(args.Result_Int, args.Parameter, false);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.StopAiOnsiteDownload:
                    // This sets a stop flag rather than cancelling anything directly. The view's
                    // download status is then set to 100 with false.
                    _downloadIsStop = true;
                    AiOnsiteLearningViewVM.DownloadUpdateStatus(100, false);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.AiOnsiteShowDemoProcess:
                    // Result_Int is forwarded as-is.
                    AiOnsiteShowDemoProcess(args.Result_Int);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenRedErrorCellReset_ChageMenu:
                    // Both red-cell reset cases share one method; true comes with a menu change
                    // and false with a refresh.
                    DeviceListErrModif(sender, true);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenRedErrorCellReset_Refresh:
                    DeviceListErrModif(sender, false);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenExtensionSoftware:
                    // 拡張アプリ一括更新 (サブウィンドウの状態を取得し、ビューに合わせたデバイス一覧の対象となるユニークIDを取得し、更新させる)
                    List<int> lUniqueId = this._mainModel.GetTargetExtSoft(this._deviceListSubWindowVM.DeviceDataTable, this._deviceListSubWindowVM.FilterString, this._deviceListSubWindowVM.FilterUniqueIdList);
                    // The update receives only those IDs. An empty list is passed on unchanged.
                    this.StartExtensionSoftwareUpdate(lUniqueId);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.UpdateCheckNum:         //チェック数更新
                    //同一クラスでない場合、除外
                    if (sender == _currentDevListVM)
                    {
                        // Result_Int carries the checked count from the raising list.
                        this.ChangeCheckDevCnt(args.Result_Int);
                    }
                    break;
                // The reverse of ThumbSelectedChange; no extension data refresh follows in this
                // direction.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.ThumbSelectedChangeToDeviceList: // サムネイル→デバイスリスト
                    ThumbnailSelectToDeviceListSelect();
                    break;
                // This runs the same preview call as OpenThumbnailPreview.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenThumbnailUpdate:
                    OpenImagePreviewViewWithApp(args.Result_Int);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenAllThumbnailUpdate:
                    StartImageUpdate();
                    break;
                // Runs when the device list display changes, per the inline comment.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.DevlistIndexInitiallyNotUpdated:
                    //表示変更時
                    DeviceListChangeToThumbnailUpdate();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenReadJpeg:
                    // Result_Int is passed through to ReadJpeg.
                    ReadJpeg(args.Result_Int);
                    break;
                // The certificate cases below each map one event to one handler and pass null, so
                // the event supplies no extra data to them.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenCertificateMng:
                    StartCertificateMngModel(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.CreateCrtKeyByHttps:
                    CreateCrtKeyByHttps(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.CreateCaByHttps:
                    CreateCaProcessByHttps(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.InstallCaByHttps:
                    InstallCaCertificateProcessByHttps(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.DeleteCaByHttps:
                    CertificateMngDeleteCa(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.CheckCertificateByHttps:
                    CertificateMngConfirm(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.SetCertificateByHttps:
                    CertificateSetHttps(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.InstallCaByIEEE802:
                    InstallCaCertificateProcessByIEEE802(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.InstallPriKeyByIEEE802:
                    InstallPrikeyProcessByIEEE802(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.InstallSignedByIEEE802:
                    InstallSignedProcessByIEEE802(null);
                    break;
                // Each recorder and log case passes null, or args where the handler reads or
                // writes event data.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.RecorderFileTransfer:
                    StartUploadFile(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.RecorderGroupRecording:
                    UploadFile_MsgGroupRecording();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.UploadFile_GrpUploadWarning:
                    UploadFile_MsgGrpUploadWarning(args);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.DownloadLog_ViewData:
                    SetViewDataDownloadLog(args);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.Download_Log:
                    StartDownloadLog(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.StartReporting:
                    StartReporting(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenReportCoverView:
                    OpenReportCoverView();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenSendCGIListSetting:
                    StartSendCGIList(null);
                    break;
                // The six initialize and delete cases call StartInitializeSetting and differ only
                // in the InitializeSetKind value cast to int.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.InitializeCameraSettingsStart:
                    StartInitializeSetting((int)AdReqSetMgr.InitializeSetKind.eInit_System, null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.InitializeFactoryDefaultStart:
                    StartInitializeSetting((int)AdReqSetMgr.InitializeSetKind.eInit_FactoryDefault, null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.InitializeDelAllAlarmLogsStart:
                    StartInitializeSetting((int)AdReqSetMgr.InitializeSetKind.eInit_AlarmLogs, null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.DeleteAllLogsStart:
                    StartInitializeSetting((int)AdReqSetMgr.InitializeSetKind.eInit_AllLogs, null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.DeleteAllByUsrLogsStart:
                    StartInitializeSetting((int)AdReqSetMgr.InitializeSetKind.eInit_ByUsrLogs, null);
                    break;

                // Layout deletion goes through the same initialize path with its own kind.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.DeleteAllLayoutStart:
                    StartInitializeSetting((int)AdReqSetMgr.InitializeSetKind.eInit_Layout, null);
                    break;
                // The range search gets args, so the handler can read the request from it.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.RangeSearchStart:
                    BeforeStartIPRangeSearch(args);
                    break;
                // Runs when the row selection changes in the re-detect list.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.ReDetectRowSelectChange:
                    this.ChangeDetectReChallengeList();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenExtensionSoftware_App:
                    this.ExtApp_OpenBrowser();
                    break;
                // The extension install, key and uninstall starts below pass null.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.DeviceImport_Start:
                    this.ExtInstall_StartFileSarch(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.DirectInstall_Start:
                    this.ExtInstall_StartDirectInstall(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.ReleaseNoticestart:
                    this.ExtSoftOpenLoginWindow(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.KeyEntry_Start:
                    this.ExtKeyEntry_StartKeyEntry(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.Uninstall_Start:
                    // Uninstall and key unregistration share one method; the ProcessID value picks
                    // which is run.
                    this.ExtUninstall_UninsOrDeleteKey(ProcessID.ExtensionUnInstall, null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.KeyUnRegistStart:
                    this.ExtUninstall_UninsOrDeleteKey(ProcessID.ExtensionKeyUnRegist, null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.ExtRowInstallActive:
                    // The five row-activation cases share ExtSoft_RelocateScroll; each passes its
                    // own Define.MenuId value as an int to pick the scroll target.
                    this.ExtSoft_RelocateScroll((int)Define.MenuId.ExtensionInstall);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.ExtRowKeyIssueActive:
                    this.ExtSoft_RelocateScroll((int)Define.MenuId.ExtensionIssue);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.ExtRowKeyEntryActive:
                    this.ExtSoft_RelocateScroll((int)Define.MenuId.ExtensionKeyEntry);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.ExtRowKeyUninstallActive:
                    this.ExtSoft_RelocateScroll((int)Define.MenuId.ExtensionUninstall);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.ExtRowKeySettingActive:
                    this.ExtSoft_RelocateScroll((int)Define.MenuId.ExtensionSetting);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenKazoolSetting:
                    this.OpenKazoolSetting(null);
                    break;
                // Closing the rework wizard returns the view to the device list tab.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.ReWorkWizardClose:
                    ChangeTabPageDeviceList();
                    break;
                // Each IoT edge container action maps to one handler and passes null.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.IotEdgeContainer_ExtModuleSet:
                    this.ExtEdgeContainer_ExtModuleSet(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.IotEdgeContainer_ExtModuleInstall:
                    this.ExtEdgeContainer_ExtModuleInstall(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.IotEdgeContainer_ExtModuleSpecificSetting:
                    this.ExtEdgeContainer_ExtModuleSpecificSetting(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.IotEdgeContainer_ExtModuleExtSoftwareSetting:
                    this.ExtEdgeContainer_ExtModuleExtSoftwareSetting(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.IotEdgeContainer_ExtModuleKeyEntry:
                    this.ExtEdgeContainer_ExtModuleKeyEntry(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.IotEdgeContainer_ExtModuleUninstall:
                    this.ExtEdgeContainer_ExtModuleUninstall(null);
                    break;
                // The status display and offline log analysis starts pass null.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.OpenCamStatusDisp:
                    StartCamStatusDisp(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.LogAnalysisStartOffline_REC:
                    StartLogAnalysisOfflineRecorder(null);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.LogAnalysisStartOffline_CAM:
                    StartLogAnalysisOfflineCamera(null);
                    break;
                // Number-catch actions map one to one to handlers; the confirm opens with 0 and
                // reanalysis runs with true.
                case (int)AcWpfControl.ViewModelBase.MessageEventID.NumberCatchOpenNewCapture:
                    OpenNewCapture();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.NumberCathcOpenConfirm:
                    OpenNumberCatchConfirm(0);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.NumberCatcOpentBrowser:
                    OpenNumberCatchBrowser();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.NumberCatchReanalyze:
                    ReanalyzeNumberCatchResult(true);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.NumberCatchCapture:
                    StartCapture();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.NumberCatchStopCapture:
                    StopCapture();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.NumberCatchCaptureImageCancel:
                    // args goes to the capture reset so it can read the cancel details.
                    ResetCapture(args);
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.NumberCatchExportResult:
                    OpenResultCsv();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.NumberCatchAdvSelected:
                    AreaAdviceNumberSelectedChanged();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.NumberCatchOpenPlatePosition:
                    OpenPlatePositionConfirmation();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.NumberCatchJudge:
                    ChangeJudgmentConditions();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.NumberCatchDanger:
                    // The danger warning is shown directly here, with both strings read from the
                    // shared Wording table and only an OK button.
                    MsgBoxWarning(
                        AcCommon.SharedInstance.Wording.GetWord((int)MessageResourceID.IDPG_NUMCH_10050),
                        AcCommon.SharedInstance.Wording.GetWord((int)MessageResourceID.IDPG_NUMCH_10051),
                        MessageBoxButton.OK
                        );
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.NumberCatchCsvReadWarning:
                    this.ShowNumberCatchFileReadWarning();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.NumberCatchCameraReset:
                    this.NumCatchCameraReset();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.NumberCatchConfirmingSnapshot:
                    this.NumCatchConfrimSnapshot();
                    break;
                case (int)AcWpfControl.ViewModelBase.MessageEventID.NumberCatchShowManual:
                    this.NumCatchOpenNumberCatchManual();
                    break;
            }
        }
        #endregion イベント処理
        #region ユーザーアクション処理
        /// <summary>
        /// Asks the user to confirm exit, and cancels by setting args.Result_Bool to false. If any
        /// processes are tracked in _dIProAdvancedSettingsDic, it only informs and cancels. After a
        /// Yes, it saves and may send user information while anonymous-data display is on, then
        /// ends the helper processes. On the continue path, Result_Bool is left as the raiser set
        /// it.
        /// </summary>
        private void ConfirmCloseWindow(AdminConsoleEventArgs args)
        {
            // One title serves both the blocking notice and the yes/no question; only the content
            // text changes.
            string title = this._mainModel.GetWord(MessageResourceID.IDSB_ADMCON_0000001);
            // This is the default exit question. It is replaced below when tracked processes
            // exist.
            string content = this._mainModel.GetWord(MessageResourceID.IDMG_ADMCON_00019);
            //プロセス起動
            if (this._dIProAdvancedSettingsDic.Count() > 0 )
            {
                // A non-empty process dictionary blocks exit entirely. An OK-only notice is shown
                // and no question is asked.
                content = this._mainModel.GetWord(MessageResourceID.IDMG_ADMCON_00036);
                this.MsgBoxInformation(title, content, MessageBoxButton.OK);
                // false tells the raiser to keep the window open.
                args.Result_Bool = false;
                return;
            }
            // The question is reached only when the process dictionary is empty.
            var result = this.MsgBoxInformation(title, content, MessageBoxButton.YesNo);
            if (result == MessageBoxResult.No)
            {
                // 画面クローズ処理中断
                args.Result_Bool = false;
                // Returning here skips both the user-info step and the helper shutdown, so nothing
                // is ended when the user declines.
                return;
            }

            // ツール終了時には、ユーザー情報送信の処理を実施 「送信する」が選択されていた場合のみ
            if (this._mainModel.DispSendAnonData())
            {
                // Any exception from saving, making or sending user information is caught and
                // dropped, so ExitAppProcess below still runs.
                try
                {
                    // SaveUserInfo runs even when sending is off. It reports a failure through
                    // errMessage, which is not shown here.
                    string errMessage = string.Empty;
                    // ユーザー情報保存先の設定
                    this._mainModel.SaveUserInfo(ref errMessage);

                    // The consent flag decides sending; the ICTUX consent case sets it true while
                    // the tool runs.
                    if (_mainModel.OptionData.SendAnonData)
                    {
                        //ユーザー情報作成
                        this._mainModel.MakeUserInfo();

                        //ユーザー情報送信
                        object[] obj = this._mainModel.MakeUserInfoParam();
                        // The parameter array from MakeUserInfoParam is handed to RunIctux, after
                        // MakeUserInfo has built the data.
                        this._mainModel.RunIctux(obj);
                    }
                }
                catch (Exception)
                {

                }
            }

            // アプリケーション 終了処理
            this.ExitAppProcess();
        }



        /// <summary>
        /// アプリケーション終了時の処理
        /// </summary>
        private void ExitAppProcess()
        {
            // プロセスを検索し、終了する。
            Process.GetProcessesByName("BestShotMatching").AsParallel().ForAll(p => p.Kill());
            // Every running process with each of the four names is killed, each name's matches in
            // parallel through PLINQ. A name with no running process yields an empty set, and
            // nothing happens. The four names are handled one after another.
            Process.GetProcessesByName("AiOnsiteOfflineTools").AsParallel().ForAll(p => p.Kill());
            Process.GetProcessesByName("cod").AsParallel().ForAll(p => p.Kill());
            Process.GetProcessesByName("oot").AsParallel().ForAll(p => p.Kill());
        }
        #endregion ユーザーアクション処理


        /// <summary>
        /// ナビゲーションメニューに設定項目を表示
        /// </summary>
        private void Initialize_SettingMenu()
        {
            // This list is replaced twice below before use; only the value from
            // GetItemData_IpSetting reaches the view model.
            List<ViewItemData> listItemData = new List<ViewItemData>();

            // Every settings view model is built here and filled from the model. Each must exist
            // before it is registered in the menu map, and before the event cases that use it run.
            this._ipSetupMainVM = new IpSetupMainViewModel();

            listItemData = new List<ViewItemData>();
            listItemData = this._mainModel.GetItemData_IpSetting();
            this._ipSetupMainVM.SetItemData(listItemData);

            this._downloadFileVM = new DownloadFileViewModel();
            this._downloadFileVM.SetItemData(this._mainModel.GetItemData_DownloadFileView());

            this._uploadFileVM = new UploadFileViewModel();
            this._uploadFileVM.SetItemData(this._mainModel.GetItemData_UploadFileView());

            this._firmVersionUpVM = new FirmVersionUpViewModel();
            this._firmVersionUpVM.SetItemData(this._mainModel.GetItemData_FirmVersionUpView());


            this._sendCgiListVM = new SendCgiListViewModel();
            this._sendCgiListVM.SetItemData(this._mainModel.GetItemData_SendCgiListView());

            // The AI onsite learning view model gets the main view model in its constructor and no
            // item data here; SetAiOnsiteLearnData fills it when its menu is chosen.
            this.AiOnsiteLearningViewVM = new AiOnsiteLearningViewModel(this._mainVM);

            this._recorderSettingsVM = new RecorderSettingsViewModel();
            this._recorderSettingsVM.SetItemData(this._mainModel.GetItemData_RecModelSettings());


            this.CertManagementVM = new CertManagementViewModel();
            this.CertManagementVM.SetItemData(this._mainModel.GetItemData_CertManagementView());

            this._initializeSettingsVM = new InitializeSettingsViewModel();
            this._initializeSettingsVM.SetItemData(this._mainModel.GetItemData_InitializeSettingsView());

            this._extensionSoftwareVM = new ExtensionSoftwareViewModel();

            // The camera status view model is built with the model's init mode before its item
            // data is set.
            this._camStatusDispVM = new CamStatusDispViewModel(this._mainModel._CameraStatusDispInitMode);
            this._camStatusDispVM.SetItemData(this._mainModel.GetItemData_CamStatusDispView());

            #region 拡張アプリ
            this._extSoftInstallVM = new ExtSoftInstallViewModel();
            this._extSoftInstallVM.SetItemData(this._mainModel.GetItemData_ExtSoftInstallView());
            // Each extension view model's sub-window events go to ExtSoftDevListEventProcess,
            // besides the AdminConsoleEvent link added below.
            this._extSoftInstallVM.DeviceListSubWindowViewEvent += ExtSoftDevListEventProcess;

            this._extSoftKeyIssueVM = new ExtSoftKeyIssueViewModel();
            this._extSoftKeyIssueVM.SetItemData(this._mainModel.GetItemData_ExtSoftKeyIssueView());
            // The relay combo list is built from the view model's own ExtAppSupportDataDic, so
            // this call comes after the view model is built and given its item data.
            this._extSoftKeyIssueVM.SetAiRelayComboItemData(this._mainModel.GetAiProcessingRelayAppComboList(this._extSoftKeyIssueVM.ExtAppSupportDataDic));
            this._extSoftKeyIssueVM.DeviceListSubWindowViewEvent += ExtSoftDevListEventProcess;

            this._extSoftKeyEntryVM = new ExtSoftKeyEntryViewModel();
            this._extSoftKeyEntryVM.DeviceListSubWindowViewEvent += ExtSoftDevListEventProcess;
            // Here the event is wired before SetItemData. The combo call still follows
            // SetItemData, as in the key issue view model.
            this._extSoftKeyEntryVM.SetItemData(this._mainModel.GetItemData_ExtSoftKeyEntryView());
            this._extSoftKeyEntryVM.SetAiRelayComboItemData(this._mainModel.GetAiProcessingRelayAppComboList(this._extSoftKeyEntryVM.ExtAppSupportDataDic));

            this._extSoftSettingVM = new ExtSoftSettingViewModel();
            // The setting view's item data is requested with false.
            this._extSoftSettingVM.SetItemData(this._mainModel.GetItemData_ExtSoftSettingView(false));
            this._extSoftSettingVM.DeviceListSubWindowViewEvent += ExtSoftDevListEventProcess;

            this._extSoftUnInstallVM = new ExtSoftUnInstallViewModel();
            this._extSoftUnInstallVM.SetItemData(this._mainModel.GetItemData_ExtSoftUninstallView());
            // The uninstall view model gets both a partner app combo and a relay combo. Its relay
            // list comes from GetAiRelayComboList, not the AI processing relay call used above.
            this._extSoftUnInstallVM.SetPartnerAppComboItemData(this._mainModel.GetPartnerAppComboList());
            this._extSoftUnInstallVM.SetAiRelayComboItemData(this._mainModel.GetAiRelayComboList(this._extSoftUnInstallVM.ExtAppSupportDataDic));
            this._extSoftUnInstallVM.DeviceListSubWindowViewEvent += ExtSoftDevListEventProcess;
            #endregion
            this._extEdgeContainerVM = new ExtEdgeContainerViewModel();
            this._extEdgeContainerVM.SetItemData(this._mainModel.GetItemData_ExtEdgeContainerView());
            // The edge container view model reports table key changes through its own event to a
            // separate handler.
            this._extEdgeContainerVM.ChangeDataTableKeyNumberEvent += ExtIotEdgeContainerDevListEventProcess;
            // The two ONVIF view models are not placed in the menu map below, so this method does
            // not subscribe them to AdminConsoleEvent.
            this._OnvifMainteVM = new OnvifMainteViewModel();
            this._OnvifIPSettingVM = new OnvifIPSettingViewModel();

            // 設定メニューの表示を設定
            Dictionary<int, ViewModelBase> dicSettingMenuDisp = new Dictionary<int, ViewModelBase>();

            // Add throws on a duplicate key, so each menu ID constant used here must be distinct.
            // The map decides which view model DispView shows for a menu ID.
            dicSettingMenuDisp.Add(Define.CONST_MENUID_IPSETTING, this._ipSetupMainVM);
            dicSettingMenuDisp.Add(Define.CONST_MENUID_DOWNLOADDATA, this._downloadFileVM);
            dicSettingMenuDisp.Add(Define.CONST_MENUID_UPLOADDATA, this._uploadFileVM);
            dicSettingMenuDisp.Add(Define.CONST_MENUID_CAMERASOFTWAREVERSIONUP, this._firmVersionUpVM);
            dicSettingMenuDisp.Add(Define.CONST_MENUID_ADVANCE,           this._sendCgiListVM);
            dicSettingMenuDisp.Add(Define.CONST_MENUID_CERTIFICATE,       this.CertManagementVM );
            dicSettingMenuDisp.Add(Define.CONST_MENUID_EXTENSIONSOFTWARE, this._extensionSoftwareVM);
            // Camera initial set and log collect share one view model, so both menu IDs show the
            // same page object.
            dicSettingMenuDisp.Add(Define.CONST_MENUID_CAMERAINITIALSET,  this._initializeSettingsVM);
            dicSettingMenuDisp.Add(Define.CONST_MENUID_LOGCOLLECT,        this._initializeSettingsVM);
            dicSettingMenuDisp.Add(Define.CONST_MENUID_RECODER,           this._recorderSettingsVM);
            dicSettingMenuDisp.Add(Define.CONST_MENUID_CAM_STATUS_DISP,   this._camStatusDispVM);
            dicSettingMenuDisp.Add(Define.CONST_MENUID_EXTENSION_INSTALL, this._extSoftInstallVM);
            dicSettingMenuDisp.Add(Define.CONST_MENUID_EXTENSION_ISSUE,   this._extSoftKeyIssueVM);
            dicSettingMenuDisp.Add(Define.CONST_MENUID_EXTENSION_ENTRY_KEY, this._extSoftKeyEntryVM);
            dicSettingMenuDisp.Add(Define.CONST_MENUID_EXTENSION_SETTING, this._extSoftSettingVM);
            dicSettingMenuDisp.Add(Define.CONST_MENUID_EXTENSION_UNINSTALL, this._extSoftUnInstallVM);
            dicSettingMenuDisp.Add(Define.CONST_MENUID_IOTEDGE_CONTAINER, this._extEdgeContainerVM);
            // This entry reads _aiOnsiteLearningViewVM, while the object built above was assigned
            // to AiOnsiteLearningViewVM.
            dicSettingMenuDisp.Add(Define.CONST_MENUID_AI_ONSITE_LEARNING, this._aiOnsiteLearningViewVM);

            // Values holds _initializeSettingsVM twice because two keys share it, so the loop
            // reaches it twice.
            foreach (ViewModelBase childElement in dicSettingMenuDisp.Values)
            {
                // Removing before adding keeps one subscription per view model. Without it, the
                // shared view model, or a second call of this method, would attach the handler
                // twice and dispatch each event twice.
                childElement.AdminConsoleEvent -= new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);
                childElement.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);
            }
            // A new page host is created on each call and given the menu map. Closed is the
            // starting state, so no settings page shows until a menu is chosen.
            this._navigationContentVM.SettingMenuBaseVM = new ParentPageViewModel();
            this._navigationContentVM.SettingMenuBaseVM.DispPageDic = dicSettingMenuDisp;
            this._navigationContentVM.SettingMenuOpenClose = false;
        }

        /// <summary>
        /// Shows the settings page for menuID and marks the settings area open. beforeOpened is the
        /// menuClose flag from NavigationSelectedMenu, true when a settings page was open and has
        /// just been closed there.
        /// </summary>
        private void ChangePage_SettingMenu(int menuID, int beforeMenuID, bool beforeOpened)
        {
            // Choosing the page that was already open returns here. NavigationSelectedMenu has
            // already closed it, so a second click on the same open menu leaves it closed.
            // Example: IPSet open, IPSet chosen again → closed at the open-state check, menuClose
            // true, return, stays closed.
            if (beforeMenuID == menuID && beforeOpened)
            {
                //同じ画面に遷移する場合は、画面を閉じない
                return;
            }

            // The page host picks the view model registered for menuID in the map built by
            // Initialize_SettingMenu.
            this._navigationContentVM.SettingMenuBaseVM.DispView(menuID);

            // Marking it open lets the next navigation close the page and log the close.
            this._navigationContentVM.SettingMenuOpenClose = true;

            // The open is logged under the menu's display name, with the method name read through
            // reflection.
            this._mainModel.LogWinOpen(this._mainModel.GetNaviMenuName(menuID), MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Handles a menu choice in three steps. It refreshes device list data when entering or
        /// leaving a menu that shows it. It closes any open settings page and logs the close. It
        /// updates the command bar title, then opens the chosen page or sub-window.
        /// </summary>
        private void NavigationSelectedMenu()
        {
            // Both IDs come from the navigation view model, which holds the new choice and the one
            // before it.
            int selected = this._navigationVM.NaviSelectedMenuID;
            int beforeSelected = this._navigationVM.BeforeNaviMenuID;

            bool menuClose = false;

            // _currentMenuID is stored before the click count and the command bar update, which
            // both read it.
            this._currentMenuID = selected;

            if (this._mainModel.DispSendAnonData())
            {
                // アナライズ送信ボタンクリック回数カウント [ナビメニュー用]
                this._mainModel.CountNaviMenuClick(this._currentMenuID);
            }

            //PDM04 デバイスリスト専用メニュー画面
            if (selected == Define.CONST_MENUID_DEVICELIST)
            {
                //デバイスリスト情報更新
                if (beforeSelected != Define.CONST_MENUID_DEVICELIST)
                {
                    DispDeviceListData();
                }
            }
            //カメラソフト・バージョンアップ
            else if(selected == Define.CONST_MENUID_CAMERASOFTWAREVERSIONUP)
            {
                if (beforeSelected != Define.CONST_MENUID_CAMERASOFTWAREVERSIONUP)
                {
                    DispDeviceListData();
                }
            }
            //ネットワークカメラ状態一括表示
            else if (selected == Define.CONST_MENUID_CAM_STATUS_DISP)
            {
                if (beforeSelected != Define.CONST_MENUID_CAM_STATUS_DISP)
                {
                    DispDeviceListData();
                }
            }
            //PDM06 拡張アプリの一覧
            else if (selected == Define.CONST_MENUID_EXTENSION_INSTALL)
            {
                if (beforeSelected != Define.CONST_MENUID_EXTENSION_INSTALL)
                {
                    //KMSウィンドウ実行時:メインビュー非アクティブ時にKMSデバイス情報をデバイスリスト情報へ取り込むため、先に取り込み。
                    KmsHeadsupMsgBox();
                    //起動時:デバイスリスト情報初期化
                    DispDeviceListData();
                }
            }
            //PDM07 キー発行
            else if (selected == Define.CONST_MENUID_EXTENSION_ISSUE)
            {
                if (beforeSelected != Define.CONST_MENUID_EXTENSION_ISSUE)
                {
                    //KMSウィンドウ実行時:メインビュー非アクティブ時にKMSデバイス情報をデバイスリスト情報へ取り込むため、先に取り込み。
                    KmsHeadsupMsgBox();
                    //起動時:デバイスリスト情報初期化
                    DispDeviceListData();
                }
            }
            //PDM08 キー登録
            else if (selected == Define.CONST_MENUID_EXTENSION_ENTRY_KEY)
            {
                if (beforeSelected != Define.CONST_MENUID_EXTENSION_ENTRY_KEY)
                {
                    //起動時:デバイスリスト情報初期化
                    DispDeviceListData();
                }
            }
            //PDM09 拡張アプリ設定
            else if (selected == Define.CONST_MENUID_EXTENSION_SETTING)
            {
                if (beforeSelected != Define.CONST_MENUID_EXTENSION_SETTING)
                {
                    //起動時:デバイスリスト情報初期化
                    DispDeviceListData();
                }
            }
            //PDM10 アンインストール
            else if (selected == Define.CONST_MENUID_EXTENSION_UNINSTALL)
            {
                if (beforeSelected != Define.CONST_MENUID_EXTENSION_UNINSTALL)
                {
                    //起動時:デバイスリスト情報初期化
                    DispDeviceListData();
                }
            }
            //PDM12 IoTエッジコンテナ環境設定
            else if (selected == Define.CONST_MENUID_IOTEDGE_CONTAINER)
            {
                if (beforeSelected != Define.CONST_MENUID_IOTEDGE_CONTAINER)
                {
                    //起動時:デバイスリスト情報初期化
                    DispDeviceListData();
                }
            }
            else
            {

                // Leaving a device-list-based menu for a menu outside the chain above also reloads
                // the data. Example: DeviceList → DownloadData reloads. DownloadData → UploadData
                // matches no case and does not reload. The chain tests Define.CONST_MENUID_*
                // constants, while these cases test Define.MenuId values.
                switch (beforeSelected)
                {
                    //PDM04 デバイスリスト専用メニュー画面
                    case (int)Define.MenuId.DeviceList:
                    //カメラソフト・バージョンアップ
                    case (int)Define.MenuId.FirmVerUp:
                    //拡張アプリ
                    case (int)Define.MenuId.ExtensionSoftware:
                    //ネットワークカメラ状態一括表示
                    case (int)Define.MenuId.CAM_STATUS_DISP:
                    //PDM06 拡張アプリの一覧
                    case (int)Define.MenuId.ExtensionInstall:
                    //PDM07 キー発行
                    case (int)Define.MenuId.ExtensionIssue:
                    //PDM08 キー登録
                    case (int)Define.MenuId.ExtensionKeyEntry:
                    //PDM09 拡張アプリ設定
                    case (int)Define.MenuId.ExtensionSetting:
                    //PDM10 アンインストール
                    case (int)Define.MenuId.ExtensionUninstall:
                    //PDM12 IoTエッジコンテナ環境設定
                    case (int)Define.MenuId.ExtensionContainerSetting:
                        DispDeviceListData();
                        break;
                    default:
                        break;
                }
            }

            // An open settings page is always closed on a new choice. menuClose records this for
            // ChangePage_SettingMenu, and the close is logged under the previous menu's name.
            if (this._navigationContentVM.SettingMenuOpenClose)
            {
                this._navigationContentVM.SettingMenuOpenClose = false;

                //共通処理
                menuClose = true;    //メニュー画面を閉じることを示す。

                this._mainModel.LogWinClose(this._mainModel.GetNaviMenuName(beforeSelected), MethodBase.GetCurrentMethod().Name);
            }

            // コマンドバーの表示制御
            this.ChangeCommandBerMenu(this._currentMenuID);

            // Select, admin, grouping, extension software, rework wizard and ONVIF menus open
            // sub-windows. The others show a settings page through ChangePage_SettingMenu. A menu
            // with no case here, such as the device list, gets only the refresh and title update
            // above.
            switch (selected)
            {
                // PDM02 選択
                case (int)Define.MenuId.Select:
                    this.OpenSubwindowMenuSelect();
                    break;
                // PDM03 管理者モード画面
                case (int)Define.MenuId.AdminInitial:
                    this.OpenSubwindowAdminInitialSet(null);
                    break;
                // PDM68 管理者モード:起動前選択
                case (int)Define.MenuId.CamGroupingAdmin:
                    this.OpenSubwindowCamCollectiveSet(false, null);
                    break;
                // PDM05 IP設定画面
                case (int)Define.MenuId.IPSet:
                    // モデルのリスト情報をビューモデルへ受け渡す
                    this._mainModel.UpdatePCNicData();
                    this._mainVM.NicIPAddr = this._mainModel.GetNicIPSubString();
                    this._mainModel.UpdateMacIpSelectFilePath(this._ipSetupMainVM.SelectFilePath);
                    this._ipSetupMainVM.SetItemData(this._mainModel.GetItemData_IpSetting());
                    this.ChangePage_SettingMenu(selected, beforeSelected, menuClose);
                    break;
                // カメラ制御用CGI
                case (int)Define.MenuId.AdvancedFunc:
                // 証明書管理
                case (int)Define.MenuId.CertificateSet:
                // 初期化設定
                case (int)Define.MenuId.CameraInitialSet:
                // ログ収集
                case (int)Define.MenuId.LogCollect:
                // レコーダ設定
                case (int)Define.MenuId.RecoderSettingsSetting:
                //ネットワークカメラ状態一括表示
                case (int)Define.MenuId.CAM_STATUS_DISP:
                    ChangePage_SettingMenu(selected, beforeSelected, menuClose);
                    break;
                //PDM17
                case (int)Define.MenuId.AI_ONSITE_LEARNING:
                    // The learning data is loaded before the page is shown.
                    SetAiOnsiteLearnData();
                    ChangePage_SettingMenu(selected, beforeSelected, menuClose);
                    break;
                //PDM06 拡張アプリの一覧
                case (int)Define.MenuId.ExtensionInstall:
                //PDM07 キー発行
                case (int)Define.MenuId.ExtensionIssue:
                //PDM08 キー登録
                case (int)Define.MenuId.ExtensionKeyEntry:
                //PDM09 拡張アプリ設定
                case (int)Define.MenuId.ExtensionSetting:
                //PDM10 アンインストール
                case (int)Define.MenuId.ExtensionUninstall:
                //PDM12 IoTエッジコンテナ環境設定
                case (int)Define.MenuId.ExtensionContainerSetting:
                    //デバイスリスト情報更新
                    UpdateExtSoftDevData();
                    ChangePage_SettingMenu(selected, beforeSelected, menuClose);
                    // The device count is read after the refresh. With no devices for the
                    // container menu, the page is still opened and then the device-none message is
                    // shown.
                    if ((selected == (int)Define.MenuId.ExtensionContainerSetting) && (this._deviceListVM_ExtensionEdgeContainer_Common.GetDevNumMax() == 0))
                    {
                        this.MsgDeviceNone("");    //対象なし:デバイス削除確認
                    }
                    break;
                // PDM13 ダウンロード設定
                case (int)Define.MenuId.DownloadData:
                    ChangePage_SettingMenu(selected, beforeSelected, menuClose);
                    break;
                // PDM14  アップロード設定
                case (int)Define.MenuId.UploadData:
                    ChangePage_SettingMenu(selected, beforeSelected, menuClose);
                    break;

                // PDM30  カメラソフト・バージョンアップ
                case (int)Define.MenuId.FirmVerUp:
                    ChangePage_SettingMenu(selected, beforeSelected, menuClose);
                    break;

                // 拡張アプリ
                case (int)Define.MenuId.ExtensionSoftware:
                    this.OpenSubwindowExtensionSoftware(null);
                    break;

                // 再設定ウィザード
                case (int)Define.MenuId.ReWorkWizard:
                    this.OpenReworkWizard();
                    break;

                // PDM16 ONVIF（保守）
                case (int)Define.MenuId.Onvif:
                    this.OpenSubwindowONVIFMaintenance(null);
                    break;

                case (int)Define.MenuId.OnvifIpSet:
                    this.OpenSubwindowONVIFIPSetting(null);
                    break;

            }
        }



        /// <summary>
        /// 指定した画面のコマンドバー左側のメニュー表示を変更
        /// </summary>
        /// <param name="menuID"></param>
        private void ChangeCommandBerMenu(int menuID)
        {
            // The left command bar title shows the display name of the given menu ID.
            this._commandBarVM.SelectTitleWord = this._mainModel.GetNaviMenuName(menuID);
        }
    }
}
