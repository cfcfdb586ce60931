/*
 * Runs the extension container actions and keeps the device lists in step with the extension
 * sub-window. Most action handlers follow the same path. They push the dialog's selected rows into
 * the main model, build and filter a target device list, and stop with a message if it is empty.
 * They then open a progress window, save the dialog parameters, and create an
 * ExtSoftManagementModel in one mode with its callbacks attached before starting it. The handlers
 * share _cancelTokenSrc, _lastTimeProcess and _progressWindowVM with the callbacks, which tear
 * that state down when a run ends.
 */
using Lorvolin.Bus.AdminConsole.TORVEZA.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

using System.Windows.Controls.Primitives;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Threading;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メインウィンドウ制御クラスです。
    /// </summary>
    public partial class MainController
    {
        #region 拡張コンテナ制御
        //--------------- EventProcess   ---------------

        /// <summary>
        /// 拡張コンテナ拡張アプリ設定ボタン 押下時のイベントの処理
        /// </summary>
        private void ExtEdgeContainer_ExtModuleSet(List<int> targetIDList = null)
        {
            // Done first so that the later model calls in this handler work from the rows now
            // selected in the dialog.
            _mainModel.SetItemData_ExtEdgeContainerView(_extEdgeContainerVM.GetItemData()); //拡張ダイアログでリストで選択したデータのリストをセットする
            ReflectDevListStatus();
            List<TargetDeviceInfo> targetDevInfo2 = null;
            // A null ID list means the targets come from the current selection, using the fixed
            // argument set (true, true, true, 0, false). A given ID list builds the targets from
            // exactly those IDs instead.
            if (targetIDList == null)
            {
                targetDevInfo2 = _mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            }
            else
            {
                targetDevInfo2 = _mainModel.MakeTargetDeviceList(targetIDList);
            }

            // Starts as null and is passed by ref, so the filter can hand back a word ID
            // explaining why devices were dropped. Null means it gave no reason.
            MainController.WordIds? exceptionMsgWord = null;
            targetDevInfo2 = _mainModel.FilterTargetExtModuleDevList(targetDevInfo2, ref exceptionMsgWord);

            // An empty list after filtering ends the action before any progress window or
            // cancellation source is created.
            if (targetDevInfo2.Count <= 0)
            {
                // If the filter set a word ID, its int value is looked up in the wording table and
                // shown. Otherwise MsgDeviceNone gets String.Empty.
                string msg = (exceptionMsgWord != null) ? SharedInstance.Wording.GetWord((int)exceptionMsgWord) : String.Empty;
                MsgDeviceNone(msg);
                return;
            }

            // 11150001	設定終了
            OpenProgressDevListWindow(13100018, _mainModel.GetItemData_ProgressDevListWindowView(targetDevInfo2), 11150001, Visibility.Collapsed);

            // Parameters are saved for the same filtered list that the management model is built
            // from on the next lines.
            _mainModel.MekeParam_ExtEdgeContainerView(targetDevInfo2); // 拡張ソフトを設定するとき、必要な設定値を拡張ダイアログから受け取り、それを保存する
            // A new source replaces the field on every run and is handed to the model, so this run
            // can be cancelled through it.
            _cancelTokenSrc = new CancellationTokenSource();
            ExtSoftManagementModel extSoft = _mainModel.MakeExtSoftManagementModel(targetDevInfo2, _cancelTokenSrc);
            // The mode is set before ProcessStart so that the run starts already in this mode.
            extSoft.SetMode(ExtSoftManagementModel.MODE.ExtModuleSet); // モードを設定
            // This handler uses the shared state and end callbacks, not the specific-setting ones.
            extSoft.CallbackChangedExecuteState = new Lorvolin.Bus.AdminConsole.AcRecCamCtrl.DeviceCtrl.DelegateCallbackChangedExecuteState(ProccessStateCallBack); // 処理がおわったとき呼ぶコールバック
            extSoft.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(ProccessEndCallBack);

            // Recorded before ProcessStart, so the value is already in place if a callback runs
            // while the process is starting.
            _lastTimeProcess = ProcessID.ExtModuleSet;
            extSoft.ProcessStart();
        }
        /// <summary>
        /// 拡張コンテナ拡張アプリ インストールボタン 押下時のイベントの処理
        /// </summary>
        private void ExtEdgeContainer_ExtModuleInstall(List<int> targetIDList = null)
        {
            _mainModel.SetItemData_ExtEdgeContainerView(_extEdgeContainerVM.GetItemData());//拡張ダイアログでリストで選択したデータのリストをセットする
            ReflectDevListStatus();
            List<TargetDeviceInfo> targetDevInfo = null;
            if (targetIDList == null)
            {
                targetDevInfo = _mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            }
            else
            {//鍵登録ダイアログからメソッドが呼ばれているので、鍵登録の失敗のデバイスが選択されているかもしれない。なので例外なく指定で降りたコマンドを取得する
                // Targets are taken exactly as given, without the usual selection-based build.
                targetDevInfo = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            MainController.WordIds? exceptionMsgWord = null;
            targetDevInfo = _mainModel.FilterTargetExtModuleDevList(targetDevInfo, ref exceptionMsgWord);

            if (targetDevInfo.Count <= 0)
            {
                // Unlike the set handler, this one ignores any reason word from the filter and
                // always passes an empty message.
                MsgDeviceNone("");
                return;
            }

            // 11150001	設定終了
            OpenProgressDevListWindow(13100018, _mainModel.GetItemData_ProgressDevListWindowView(targetDevInfo), 11150001, Visibility.Collapsed);

            // The saved parameters come from the list that remains after filtering and the empty
            // check.
            _mainModel.MekeParam_ExtEdgeContainerView(targetDevInfo); // 拡張ソフトを設定するとき、必要な設定値を拡張ダイアログから受け取り、それを保存する
            _cancelTokenSrc = new CancellationTokenSource();
            ExtSoftManagementModel extSoft = _mainModel.MakeExtSoftManagementModel(targetDevInfo, _cancelTokenSrc);
            extSoft.SetMode(ExtSoftManagementModel.MODE.ExtModuleInstall); // モードを設定
            extSoft.CallbackChangedExecuteState = new Lorvolin.Bus.AdminConsole.AcRecCamCtrl.DeviceCtrl.DelegateCallbackChangedExecuteState(ProccessStateCallBack); // 処理がおわったとき呼ぶコールバック
            extSoft.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(ProccessEndCallBack);
            _lastTimeProcess = ProcessID.ExtModuleInstall;
            // Started only after the mode, both callbacks and _lastTimeProcess are in place.
            extSoft.ProcessStart();
        }

        /// <summary>
        /// 拡張コンテナ拡張アプリ 拡張アプリ個別設定ボタン 押下時のイベントの処理
        /// </summary>
        private void ExtEdgeContainer_ExtModuleSpecificSetting(List<int> targetIDList = null)
        {
            // Pushes the dialog selection into the model before the target list is built below.
            _mainModel.SetItemData_ExtEdgeContainerView(_extEdgeContainerVM.GetItemData());//拡張ダイアログでリストで選択したデータのリストをセットする
            ReflectDevListStatus();
            List<TargetDeviceInfo> targetDevInfo = null;
            if (targetIDList == null)
            {
                targetDevInfo = _mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            }
            else
            {
                targetDevInfo = _mainModel.MakeTargetDeviceList(targetIDList);
            }

            MainController.WordIds? exceptionMsgWord = null;
            // Same filtering as the other handlers. Any reason word is dropped here too.
            targetDevInfo = _mainModel.FilterTargetExtModuleDevList(targetDevInfo, ref exceptionMsgWord);

            if (targetDevInfo.Count <= 0)
            {
                MsgDeviceNone("");
                return;
            }

            // 専用画面のプログレスのプログレス
            OpenProgressWindow(13600794, this._mainWindow, SharedInstance.Wording.GetWord(13600772));// 運用プロジェクトファイル転送中

            // This mode uses the simple progress window with a centred counter, not the per-device
            // list window.
            _progressWindowVM.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            // The progress wording is formatted with 0 and the device count. For 50 devices the
            // arguments are 0 and 50. The state callback replaces this text as devices finish.
            _progressWindowVM.TextSubMessage = String.Format(SharedInstance.Wording.GetWord(13600795), 0, targetDevInfo.Count);//進捗 0/50台
            _progressWindowVM.HorizontalAlignmentSub = System.Windows.HorizontalAlignment.Center;
            _mainModel.MekeParam_ExtEdgeContainerView(targetDevInfo); // 拡張ソフトを設定するとき、必要な設定値を拡張ダイアログから受け取り、それを保存する
            _cancelTokenSrc = new CancellationTokenSource();
            ExtSoftManagementModel extSoft = _mainModel.MakeExtSoftManagementModel(targetDevInfo, _cancelTokenSrc);
            extSoft.SetMode(ExtSoftManagementModel.MODE.ExtModuleSpecificSetting); // モードを設定
            // Dedicated callbacks are wired here so the counter text is updated and a summary box
            // is shown at the end.
            extSoft.CallbackChangedExecuteState = new Lorvolin.Bus.AdminConsole.AcRecCamCtrl.DeviceCtrl.DelegateCallbackChangedExecuteState(this.ExtModuleSpecificSetting_ProccessStateCallBack); // 処理がおわったとき呼ぶコールバック
            extSoft.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(this.ExtModuleSpecificSetting_ProccessEndCallBack);

            // Recorded before the start so it is set for any callback that runs during
            // ProcessStart.
            _lastTimeProcess = ProcessID.ExtModuleSpecificSetting;
            extSoft.ProcessStart();
        }
        /// <summary>
        /// アプリ個別設定中の状態変更コールバック
        /// </summary>
        /// <param name="deviceInfo">デバイス情報</param>
        private void ExtModuleSpecificSetting_ProccessStateCallBack(TargetDeviceInfo deviceInfo)
        {
            // ファイル転送完了ならば
            if (_mainModel.ExtModuleSpecificSetting_CompletedWork(deviceInfo))
            {
                // 進捗表示ウィンドウのVMがないか、進捗表示ウィンドウの表示用メッセージがない場合はなにもしない
                if (_progressWindowVM == null || string.IsNullOrEmpty(_progressWindowVM.TextSubMessage))
                {
                    // Skips the update when there is no progress VM or its sub message is empty,
                    // so no text is written into a window without one.
                    return;
                }

                // 現在の表示用メッセージを取得する
                string currentMessage = _mainModel.GetExtModuleSpecificSettingTextSubMessage(SharedInstance.Wording.GetWord(13600795));//進捗

                // 表示用メッセージが空ではなければ進捗表示ウィンドウの表示用メッセージを変更する
                if (!string.IsNullOrEmpty(currentMessage))
                {
                    // Changed only when the model produced a non-empty text. An empty result keeps
                    // the previous counter.
                    _progressWindowVM.TextSubMessage = currentMessage;
                }
            }
        }
        /// <summary>
        /// アプリ個別設定中の終了処理
        /// </summary>
        private void ExtModuleSpecificSetting_ProccessEndCallBack()
        {
            // Disposed and set to null so a repeated end call does nothing here and the next run
            // creates its own source.
            if (_cancelTokenSrc != null)
            {
                _cancelTokenSrc.Dispose();
                _cancelTokenSrc = null;
            }
            // 進捗表示ウィンドウを終了する
            CloseProgressWindow();

            // The processing flag is cleared before the list is redrawn and the result box is
            // shown.
            this._isProcessing = false;
            // 機器一覧表へ反映する
            DispDeviceListData();

            MessageBoxManager msgBox = new MessageBoxManager();
            // Any error device gives a warning box with the error title. Otherwise a completion
            // box is shown with the same words the progress list windows use.
            if (_mainModel.IsExistErrDev())
            {
                //エラー件数表示
                msgBox.ThemeType = this._mainModel.ThemeLorD;
                msgBox.WindowTitle = _mainModel.GetWord(11130050);
                msgBox.TextMessage = _mainModel.GetWord(13600771);
                msgBox.MsgBoxButton = MessageBoxButton.OK;
                msgBox.MsgBoxImage = MessageBoxImage.Exclamation;
                msgBox.OpenMessageBox();
            }
            else
            {
                // 処理終了
                msgBox.ThemeType = this._mainModel.ThemeLorD;
                msgBox.WindowTitle = _mainModel.GetWord(11130047); //処理終了
                msgBox.TextMessage = _mainModel.GetWord(11150001); //設定終了
                msgBox.MsgBoxButton = MessageBoxButton.OK;
                msgBox.MsgBoxImage = MessageBoxImage.Asterisk;
                msgBox.OpenMessageBox();
            }
            // The error count is reset only after IsExistErrDev has been read for this run's
            // message.
            _mainModel.ResetErrDevCountExtModuleSpecificSettingProgress();
        }
        /// <summary>
        /// 拡張コンテナ拡張アプリ 拡張アプリ個別設定ボタン 押下時のイベントの処理
        /// </summary>
        private void ExtEdgeContainer_ExtModuleExtSoftwareSetting(List<int> targetIDList = null)
        {
            //拡張ダイアログでリストで選択したデータのリストをセットする
            _mainModel.SetItemData_ExtEdgeContainerView(_extEdgeContainerVM.GetItemData());
            // Refreshes the list status before the targets are built, as in the other handlers.
            ReflectDevListStatus();

            List<TargetDeviceInfo> targetDevInfo = null;
            if (targetIDList == null)
            {
                targetDevInfo = _mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            }
            else
            {
                targetDevInfo = _mainModel.MakeTargetDeviceList(targetIDList);
            }

            MainController.WordIds? exceptionMsgWord = null;
            targetDevInfo = _mainModel.FilterTargetExtModuleDevList(targetDevInfo, ref exceptionMsgWord);

            // An empty filtered list ends here, before parameters are saved or any page is opened.
            if (targetDevInfo.Count <= 0)
            {
                MsgDeviceNone("");
                return;
            }

            // Unlike the other handlers, no progress window or management process follows. Only
            // the first target device decides what opens.
            _mainModel.MekeParam_ExtEdgeContainerView(targetDevInfo); // 拡張ソフトを設定するとき、必要な設定値を拡張ダイアログから受け取り、それを保存する
            // The first device's ExtKind string is compared with the enum name. A match opens the
            // number-catch confirmation in analysis mode.
            if (targetDevInfo[0].ExtKind == Define.ExtSoftSettingKind.AINumberCatchAnalys.ToString())
            {
                this.OpenNumberCatchConfirm(NumberCatchSettingMode.Setting_AINumberCatchAnalys);
            }
            else
            {
                // For any other kind, a function ID is looked up for the first device. An ID of 0
                // means none was found, and the browser step is skipped.
                int extModuleAppID = _mainModel.GetFuncID(null, targetDevInfo[0].ExtKind, DevSettingData.DeviceProperty.ExtPageDispFlg, targetDevInfo[0].Id);          //機能番号)
                if (extModuleAppID != 0)
                {
                    // A successful browser open ends the handler. A failed open, or an ID of 0,
                    // falls through to the warning below.
                    if (_mainModel.ExtApp_OpenAppBrowser(targetDevInfo[0].Id, extModuleAppID, DevSettingData.DeviceProperty.ExtPageDispFlg, DevSettingData.DevicePropertyCh.DispOne))
                    {
                        return;
                    }
                }

                //「拡張アプリ設定」が動作する機器を一覧から選択してください。
                string titleExtModule = SharedInstance.Wording.GetWord(11130050);  // 処理選択エラー
                string msgExtModule = SharedInstance.Wording.GetWord(13600016);    // ボタン操作
                // This warning is reached only when no page could be opened for the first device.
                MsgBoxWarning(titleExtModule, msgExtModule, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// 拡張コンテナ拡張コンテナ鍵登録ボタン 押下時のイベントの処理
        /// </summary>
        private void ExtEdgeContainer_ExtModuleKeyEntry(List<int> targetIDList = null)
        {
            _mainModel.SetItemData_ExtEdgeContainerView(_extEdgeContainerVM.GetItemData()); //拡張ダイアログでリストで選択したデータのリストをセットする
            ReflectDevListStatus();
            List<TargetDeviceInfo> targetDevInfo = null;
            if (targetIDList == null)
            {
                targetDevInfo = _mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            }
            else
            {
                targetDevInfo = _mainModel.MakeTargetDeviceList(targetIDList);
            }

            MainController.WordIds? exceptionMsgWord = null;
            targetDevInfo = _mainModel.FilterTargetExtModuleDevList(targetDevInfo, ref exceptionMsgWord);

            if (targetDevInfo.Count <= 0)
            {
                // An empty filtered list stops here with an empty message, before the progress
                // window opens.
                MsgDeviceNone("");
                return;
            }

            //  11150001	設定終了
            OpenProgressDevListWindow(13600203, _mainModel.GetItemData_ProgressDevListWindowView(targetDevInfo), 11150001, Visibility.Collapsed);

            _mainModel.MekeParam_ExtEdgeContainerView(targetDevInfo); // 拡張コンテナ鍵を設定するとき、必要な設定値を拡張ダイアログから受け取り、それを保存する

            _cancelTokenSrc = new CancellationTokenSource();
            ExtSoftManagementModel extSoft = _mainModel.MakeExtSoftManagementModel(targetDevInfo, _cancelTokenSrc);
            extSoft.SetMode(ExtSoftManagementModel.MODE.ExtModuleKeyEntry); // モードを設定
            extSoft.CallbackChangedExecuteState = new Lorvolin.Bus.AdminConsole.AcRecCamCtrl.DeviceCtrl.DelegateCallbackChangedExecuteState(ProccessStateCallBack); // 処理がおわったとき呼ぶコールバック
            extSoft.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(ProccessEndCallBack);

            // Recorded before the start so callbacks can tell which action produced them.
            _lastTimeProcess = ProcessID.ExtModuleKeyEntry;
            extSoft.ProcessStart();
        }
        /// <summary>
        /// 拡張コンテナ拡張アプリ インストール前アンインストールボタン 押下時のイベントの処理
        /// </summary>
        private void ExtEdgeContainer_ExtModuleUninstall(List<int> targetIDList = null)
        {
            //拡張ダイアログでリストで選択したデータのリストをセットする
            _mainModel.SetItemData_ExtEdgeContainerView(_extEdgeContainerVM.GetItemData());
            ReflectDevListStatus();
            List<TargetDeviceInfo> targetDevInfo = null;
            if (targetIDList == null)
            {
                // Selection-based target build, used when no explicit ID list is passed.
                targetDevInfo = _mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            }
            else
            {
                targetDevInfo = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            MainController.WordIds? exceptionMsgWord = null;
            targetDevInfo = _mainModel.FilterTargetExtModuleDevList(targetDevInfo, ref exceptionMsgWord);

            if (targetDevInfo.Count <= 0)
            {
                // As with install, the filter's reason word is not shown here.
                MsgDeviceNone("");
                return;
            }

            //  11150001	設定終了
            OpenProgressDevListWindow(13100018, _mainModel.GetItemData_ProgressDevListWindowView(targetDevInfo), 11150001, Visibility.Collapsed);

            // Parameters are saved from the filtered list before the management model is created
            // from it.
            _mainModel.MekeParam_ExtEdgeContainerView(targetDevInfo); // 拡張ソフトを設定するとき、必要な設定値を拡張ダイアログから受け取り、それを保存する
            _cancelTokenSrc = new CancellationTokenSource();
            ExtSoftManagementModel extSoft = _mainModel.MakeExtSoftManagementModel(targetDevInfo, _cancelTokenSrc);
            extSoft.SetMode(ExtSoftManagementModel.MODE.ExtModuleUninstall); // モードを設定
            extSoft.CallbackChangedExecuteState = new Lorvolin.Bus.AdminConsole.AcRecCamCtrl.DeviceCtrl.DelegateCallbackChangedExecuteState(ProccessStateCallBack); // 処理がおわったとき呼ぶコールバック
            extSoft.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(ProccessEndCallBack);
            // The process ID is recorded just before the start, after all callbacks are attached.
            _lastTimeProcess = ProcessID.ExtModuleUninstall;
            extSoft.ProcessStart();
        }

        #endregion // 拡張コンテナ制御

        #region 拡張&拡張コンテナ機器一覧表イベント

        /// <summary>
        /// 拡張機器一覧表ビューのイベントの処理
        /// </summary>
        /// <param name="sender">DeviceControlBtnsViewのインスタンス</param>
        /// <param name="args">DeviceControlBtnsViewEventArgsのインスタンス</param>
        private void ExtSoftDevListEventProcess(object sender, DeviceListSubWindowViewEventArgs args)
        {
            // 現在の一覧に合わせてデータも更新する
            int currentDevListID = _currentDevListVM.GetSelectModelListID();
            // The same column change is applied to all six device tables, so each list shows the
            // same selection whichever one is visible.
            _mainModel.ChangedSelectDeviceData(_deviceListVM.DeviceDataTable, currentDevListID,
                args.DevListColName, args.DevListColValue);
            _mainModel.ChangedSelectDeviceData(_deviceListVM_Onvif.DeviceDataTable, currentDevListID,
                args.DevListColName, args.DevListColValue);
            _mainModel.ChangedSelectDeviceData(_deviceListVM_Err.DeviceDataTable, currentDevListID,
                args.DevListColName, args.DevListColValue);
            _mainModel.ChangedSelectDeviceData(_deviceListVM_Err_Onvif.DeviceDataTable, currentDevListID,
                args.DevListColName, args.DevListColValue);
            _mainModel.ChangedSelectDeviceData(_deviceListVM_Ext.DeviceDataTable, currentDevListID,
                args.DevListColName, args.DevListColValue);
            _mainModel.ChangedSelectDeviceData(_deviceListVM_AiRelay.DeviceDataTable, currentDevListID,
                args.DevListColName, args.DevListColValue);

            // 拡張コンテナIoT機器一覧
            _mainModel.ExtReflectChangeToDevData(currentDevListID, args.DevListColName, args.DevListColValue);
        }
        /// <summary>
        /// 拡張コンテナIoT機器一覧表ビューのイベントの処理
        /// </summary>
        /// <param name="sender">DeviceControlBtnsViewのインスタンス</param>
        /// <param name="args">DeviceControlBtnsViewEventArgsのインスタンス</param>
        private void ExtIotEdgeContainerDevListEventProcess(object sender, DeviceListSubWindowViewEventArgs args)
        {
            // 現在の一覧に合わせてデータも更新する
            int currentDevListID = _currentDevListVM.GetSelectModelListID();
            //IoT拡張コンテナ登録
            _mainModel.ChangedSelectDeviceData(_deviceListVM_ExtensionEdgeContainer_Entry.DeviceDataTable, currentDevListID,
               args.DevListColName, args.DevListColValue);
            // Only the two IoT container tables are updated here; the general device tables are
            // not touched.
            _mainModel.ChangedSelectDeviceData(_deviceListVM_ExtensionEdgeContainer_Err_Entry.DeviceDataTable, currentDevListID,
              args.DevListColName, args.DevListColValue);
            // 拡張コンテナIoT機器一覧
            _mainModel.ExtIotEdgeContainerReflectChangeToDevData(currentDevListID, args.DevListColName, args.DevListColValue);
        }

        #endregion

        #region 新規キャプチャ
        /// <summary>
        /// 新規キャプチャ先ダイアログを開く
        /// </summary>
        private void OpenNewCapture()
        {
            // Saved number-catch options, keyed by ItemID enum names.
            Dictionary<string, string> opt = _mainModel.GetOputinNumberCatchSettingDataDictionary();

            // ViewModelを作成する（コールバック処理が1つ増えているので新規作成する）
            _newCaptureVM = new NewCaptureViewModel();
            //保存済みのプロジェクト名を設定
            if (opt[Define.ItemID.OptionNumberCatch_SavedProjectName.ToString()] != string.Empty)
            {
                // The saved project name is copied only when it is non-empty. Otherwise the new
                // view model keeps its own default.
                _newCaptureVM.ProjectName = opt[Define.ItemID.OptionNumberCatch_SavedProjectName.ToString()];
            }

            // The stored detection time must parse as a long for the dialog to open.
            _newCaptureVM.MaxNumCatchTime = long.Parse(opt[Define.ItemID.OptionNumberCatch_MaximumNumberatchDetectionTime.ToString()]);


            // Subscribed before the dialog opens, so events raised while it is shown reach
            // AdminConsoleEventProcess.
            _newCaptureVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(this.AdminConsoleEventProcess);
            // ダイアログを開く
            bool retNewCapture = AcWpfUtility.OpenSimpleWindowView(_newCaptureVM, 50000, Utility.GetWindowIcon(), _mainWindow, _mainModel.ThemeLorD, false);
            // Only a true result, the OK button, moves on to the number-catch confirmation for a
            // new capture.
            if (retNewCapture == true)
            {   // OKボタン押下時動作
                OpenNumberCatchConfirm(NumberCatchSettingMode.Setting_NewCapture);
            }
        }
        #endregion

    }
}
