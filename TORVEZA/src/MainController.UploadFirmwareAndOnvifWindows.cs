/*
 * Starts and tracks the long-running device operations of the main controller: data collection,
 * file upload, firmware version-up and download, CU980 firmware version-up and thumbnail fetching.
 * It also opens the ONVIF sub-windows and keeps the device list and thumbnail view in step. Most
 * start methods follow one pattern: return early if `_isProcessing` is set, build a
 * `TargetDeviceInfo` list through `_mainModel`, stop with a message if it is empty, create a new
 * `CancellationTokenSource`, build a model, attach its state and end callbacks, open a progress
 * window and call `ProcessStart`. State callbacks ask `_mainModel` for a progress message and pass
 * it to `_progressDevListWinVM`. End callbacks run `ProccessEndCallBack`, and some are first
 * marshalled to the UI through `_context`. The `_isProcessing` and `_isProcessing_onvif` flags
 * make a second start return while an operation or ONVIF window is active.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance;
using AcCommon = Lorvolin.Bus.AdminConsole.AcCommon;
using AcLib = Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using System.IO;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Reflection;
using Lorvolin.Bus.AdminConsole.IProSetting.Xml;
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainController
    {
        /// <summary>
        /// A null `targetIDList` builds the list from the current device list with fixed arguments;
        /// otherwise only the given IDs are used. On the success path `_isProcessing` stays set
        /// after `ProcessStart`, because this method clears it only on the empty-list exit.
        /// </summary>
        private void StartKazoolData(List<int> targetIDList = null)
        {
            // Re-entry guard: while any operation holds the flag, a second call returns silently
            // with no message.
            if (_isProcessing)
            {
                return;
            }
            _isProcessing = true;
            List<TargetDeviceInfo> devInfos = null;
            if (targetIDList == null)
            {
                devInfos = this._mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            }
            else
            {
                devInfos = this._mainModel.MakeTargetDeviceList(targetIDList);
            }
            // The flag is reset on this exit; if it stayed set, every later start method would
            // stop at its guard.
            if (devInfos.Count <= 0)
            {
                MsgDeviceNone(string.Empty);
                _isProcessing = false;
                return;
            }
            // A new token source is made for each run and handed to the model, so
            // `_cancelTokenSrc` always refers to the most recently started model.
            this._cancelTokenSrc = new CancellationTokenSource();
            KazoolModel kazoolModel = this._mainModel.MakeKazoolModel(devInfos, _cancelTokenSrc);
            // Both callbacks are attached before `ProcessStart`, so the model already has them
            // when it begins reporting.
            kazoolModel.CallbackChangedExecuteState = new Lorvolin.Bus.AdminConsole.AcRecCamCtrl.DeviceCtrl.DelegateCallbackChangedExecuteState(ProccessStateCallBack);
            kazoolModel.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(ProccessEndCallBack);
            OpenProgressDevListWindow(13150013, this._mainModel.GetItemData_ProgressDevListWindowView(devInfos), 11150001, Visibility.Collapsed, 1, 1, 0, 100, null);
            // Records which operation ran last; this path stores `DownloadLog`.
            _lastTimeProcess = MainController.ProcessID.DownloadLog;
            Shared.AppLog.Write(AcCommon.AppLogCtrl.LogLevel.Info, "", "", "ファイルのダウンロード", MethodBase.GetCurrentMethod().Name, "処理開始", "", "");
            kazoolModel.ProcessStart();
        }

        /// <summary>
        /// `state` starts at 2 and `GetProgressMessage` may overwrite it through `ref`. If the
        /// model leaves it unchanged, the view receives 2 together with the message.
        /// </summary>
        private void DownloadLogStateCallBack(TargetDeviceInfo deviceInfo)
        {
            int state = 2;
            string message = this._mainModel.GetProgressMessage(deviceInfo, ref state);
            _progressDevListWinVM.NotifiedDevInfo(deviceInfo, message, state);
        }

        /// <summary>
        /// The common end handling runs first; the explorer is opened only after it.
        /// </summary>
        private void DownloadLogEndCallBack()
        {
            Shared.AppLog.Write(AcCommon.AppLogCtrl.LogLevel.Info, "", "", "ファイルのダウンロード", MethodBase.GetCurrentMethod().Name, "処理終了", "", "");
            ProccessEndCallBack();
            this._mainModel.OpenExplorer();
        }

        /// <summary>
        /// `ReflectDevListStatus` and copying the upload view's item data into the model happen
        /// before the list is built. This lets the later model checks see the user's current
        /// choices. Each of the four early exits below resets `_isProcessing`.
        /// </summary>
        private void StartUploadFile(List<int> targetIDList = null)
        {
            if (_isProcessing)
            {
                return;
            }
            _isProcessing = true;
            ReflectDevListStatus();
            this._mainModel.SetItemData_UploadFileView(_uploadFileVM.GetItemData());
            List<TargetDeviceInfo> devInfos = null;
            if (targetIDList == null)
            {
                devInfos = this._mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            }
            else
            {
                devInfos = this._mainModel.MakeTargetDeviceList(targetIDList);
            }
            // `SetDevInfoFromUpdata` may replace or trim the list through `ref`; a false result is
            // reported as "no device".
            if (!this._mainModel.SetDevInfoFromUpdata(ref devInfos))
            {
                MsgDeviceNone(string.Empty);
                _isProcessing = false;
                return;
            }
            // The count is checked after that call, because the call can leave the list empty
            // while still returning true.
            if (devInfos.Count <= 0)
            {
                MsgDeviceNone(string.Empty);
                _isProcessing = false;
                return;
            }
            string errorMessage = string.Empty;
            // On failure the model fills `errorMessage` through `ref`, and it is shown under the
            // word-table title.
            if (!this._mainModel.IsUpdateUsableFile(ref errorMessage))
            {
                MsgBoxWarning(this._mainModel.GetWord(11130050), errorMessage, MessageBoxButton.OK);
                _isProcessing = false;
                return;
            }
            // The model and its callbacks are built before the upload file is confirmed to exist.
            // If the file is missing, the model is dropped without being started.
            this._cancelTokenSrc = new CancellationTokenSource();
            FileUploadModel uploadModel = this._mainModel.MakeFileUploadModel(devInfos, _cancelTokenSrc);
            uploadModel.CallbackChangedExecuteState = new Lorvolin.Bus.AdminConsole.AcRecCamCtrl.DeviceCtrl.DelegateCallbackChangedExecuteState(UploadFileStateCallBack);
            uploadModel.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(UploadFileEndCallBack);
            if (!this._mainModel.ExistsUploadFile())
            {
                MsgBoxWarning(this._mainModel.GetWord(11130050), this._mainModel.GetWord(11150039), MessageBoxButton.OK);
                _isProcessing = false;
                return;
            }
            // The progress window is opened before `ProcessStart`, so the first state callback
            // already has a window to report into.
            OpenProgressDevListWindow(13140001, this._mainModel.GetItemData_ProgressDevListWindowView(devInfos), 11150001, Visibility.Collapsed, 1, 0, 0, 100, null);
            _lastTimeProcess = MainController.ProcessID.UploadFile;
            uploadModel.ProcessStart();
        }

        private void UploadFileStateCallBack(TargetDeviceInfo deviceInfo)
        {
            int state = 2;
            string message = this._mainModel.GetProgressMessage(deviceInfo, ref state);
            _progressDevListWinVM.NotifiedDevInfo(deviceInfo, message, state);
        }

        /// <summary>
        /// After the common end handling, the group-file notice and `DeleteGroupFileUpload` run
        /// only if at least one device finished OK. With zero OK devices, the group upload data is
        /// kept.
        /// </summary>
        private void UploadFileEndCallBack()
        {
            ProccessEndCallBack();
            if (this._mainModel.IsGrpFileCategory() && _progressDevListWinVM.GetOKCount() > 0)
            {
                string title = this._mainModel.GetWord(11130047);
                string body = this._mainModel.GetWord(900118169);
                MsgBoxInformation(title, body, MessageBoxButton.OK);
                this._mainModel.DeleteGroupFileUpload();
            }
        }

        private void UploadFile_MsgGroupRecording()
        {
            string title = this._mainModel.GetWord(11130047);
            string body = this._mainModel.GetWord(900118161);
            MsgBoxInformation(title, body, MessageBoxButton.OK);
        }

        /// <summary>
        /// Only a No answer writes false; on Yes, `args.Result_Bool` keeps whatever value the
        /// caller put in it.
        /// </summary>
        private void UploadFile_MsgGrpUploadWarning(AdminConsoleEventArgs args)
        {
            string title = this._mainModel.GetWord(11130047);
            string body = this._mainModel.GetWord(900118168);
            if (MsgBoxInformation(title, body, MessageBoxButton.YesNo) == MessageBoxResult.No)
            {
                args.Result_Bool = false;
            }
        }

        /// <summary>
        /// This is an async void method. The firmware search runs on the thread pool while the UI
        /// thread stays free, and the rest of the method resumes after the await. If the user
        /// accepts the confirmation window, a version-up run is started with its own callbacks.
        /// </summary>
        private async void FirmVersionupConfirm(List<int> targetIDList = null)
        {
            // The busy window opens first, and every exit before the confirmation dialog closes it
            // again.
            OpenProgressWindow(13160015, _mainWindow, string.Empty);
            ReflectDevListStatus();
            List<TargetDeviceInfo> devInfos;
            if (targetIDList == null)
            {
                devInfos = this._mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            }
            else
            {
                devInfos = this._mainModel.MakeTargetDeviceList(targetIDList);
            }
            // Only devices that `FilterTargetFirmUpDevList` keeps are considered; for example, a
            // list of 5 that filters to 0 ends here with the "no device" message.
            devInfos = this._mainModel.FilterTargetFirmUpDevList(devInfos);
            if (devInfos.Count <= 0)
            {
                // The busy window is closed before the message box, so the box is not shown behind
                // it.
                CloseProgressWindow();
                MsgDeviceNone(string.Empty);
                return;
            }
            this._mainModel.GetFirmUploadType(devInfos);
            FirmSearchModel firmSearch = new FirmSearchModel();
            // The search gets whatever token source the field holds at this moment; a new one is
            // created only after the user confirms.
            firmSearch.InitializeBasic(devInfos, this._mainModel.OptionData.ParallelCnt, _cancelTokenSrc);
            firmSearch.InitializeFirmSearch(_firmVersionUpVM.FirmSelectFolderPath);
            await Task.Run(() => firmSearch.ProcessStart());

            // The mixed-device warning is informational only, and the flow continues to the
            // confirmation window either way.
            if (this._mainModel.FirmUp_CheckNXCamMixed(devInfos))
            {
                string title = this._mainModel.GetWord(11130047);
                string body = this._mainModel.GetWord(13160020);
                MsgBoxWarning(title, body, MessageBoxButton.OK);
            }
            List<ViewItemData> itemData = this._mainModel.GetItemData_FirmConfirmView(devInfos);
            // The selected folder path is appended as an extra item with ID 10119, so the
            // confirmation view receives it together with the device items.
            ViewItemData folderItem = new ViewItemData();
            folderItem.ItemID = 10119;
            folderItem.Value = _firmVersionUpVM.FirmSelectFolderPath;
            itemData.Add(folderItem);
            // A new view model is created on each call and subscribed to
            // `AdminConsoleEventProcess`. Events raised from the confirmation window, such as the
            // number-limit check, come back through that handler.
            _firmConfirmVM = new FirmConfirmViewModel();
            _firmConfirmVM.SetItemData(itemData);
            _firmConfirmVM.IsFirmUpUsing = true;
            _firmConfirmVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);
            _firmConfirmVM.OptionParallelCnt = this._mainModel.OptionData.ParallelCnt;
            DispDeviceListData();
            CloseProgressWindow();
            // A false result means the user did not accept, and nothing is started.
            if (AcWpfUtility.OpenSimpleWindowView(_firmConfirmVM, 11130047, Utility.GetWindowIcon(), _mainWindow, this._mainModel.ThemeLorD, false, false))
            {
                // The run list is built from the filtered `devInfos` and the confirmation view's
                // `DeviceDataTable`.
                List<TargetDeviceInfo> targetDevInfos = this._mainModel.MakeFirmVerupDevList(devInfos, _firmConfirmVM.DeviceDataTable);
                OpenProgressDevListWindow(11150036, this._mainModel.GetDeviceListDataFirmVersionUp(targetDevInfos), 11150001, Visibility.Collapsed, 1, 0, 10, 90, this._mainModel.GetWord(13160016));
                this._cancelTokenSrc = new CancellationTokenSource();
                // The limit flag is passed as 1 when `IsFirmUpNumLimit` is set and 0 otherwise.
                int numLimit = 0;
                if (_firmConfirmVM.IsFirmUpNumLimit)
                {
                    numLimit = 1;
                }
                FirmVerupModel verupModel = this._mainModel.MakeFirmVerupModel(targetDevInfos, _cancelTokenSrc, numLimit);
                verupModel.CallbackChangedExecuteState = new Lorvolin.Bus.AdminConsole.AcRecCamCtrl.DeviceCtrl.DelegateCallbackChangedExecuteState(FirmVerupStateCallBack);
                verupModel.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(FirmVerupEndCallBack);
                _lastTimeProcess = MainController.ProcessID.FirmVerup;
                verupModel.ProcessStart();
            }
        }

        /// <summary>
        /// This rebuilds the full target list rather than the filtered one and checks it against
        /// the confirmation view's table. It needs `_firmConfirmVM` to be already assigned.
        /// </summary>
        private void CheckFirmVerUpNumLimit(AdminConsoleEventArgs args)
        {
            List<TargetDeviceInfo> devInfos = this._mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            args.Result_Bool = this._mainModel.CheckFirmVerUpNumLimitFlg(devInfos, _firmConfirmVM.DeviceDataTable);
        }

        /// <summary>
        /// `FirmUpComplete` runs before the message and progress are read, so both reflect the
        /// device state after it. The view gets the message, the state (default 2) and a progress
        /// value.
        /// </summary>
        private void FirmVerupStateCallBack(TargetDeviceInfo deviceInfo)
        {
            this._mainModel.FirmUpComplete(deviceInfo);
            int state = 2;
            string message = this._mainModel.GetProgressMessage(deviceInfo, ref state);
            int progress = this._mainModel.GetProgressValue(deviceInfo);
            _progressDevListWinVM.NotifiedDevInfoProgUpdate(deviceInfo, message, state, progress);
        }

        /// <summary>
        /// The work is posted to the UI through `_context` because it updates flyout and view-model
        /// state. `NewFirmCheck` runs before the common end handling.
        /// </summary>
        private void FirmVerupEndCallBack()
        {
            SendOrPostCallback callback = new SendOrPostCallback((object state) =>
            {
                NewFirmCheck();
                ProccessEndCallBack();
            });
            AcWpfUtility.SendEventToUI(_context, callback);
        }

        /// <summary>
        /// A new view model is built on each call. Accepting the window starts the CU980 run, which
        /// calls this method again at its end, so the window keeps reopening until the user does
        /// not accept.
        /// </summary>
        private void FirmVersionupCU980()
        {
            _firmVersionUpCU980VM = new FirmVersionUpCU980ViewModel();
            _firmVersionUpCU980VM.SetItemData(this._mainModel.GetItemData_FirmVersionUpCU980ViewModel());
            if (AcWpfUtility.OpenSimpleWindowView(_firmVersionUpCU980VM, 13161000, Utility.GetWindowIcon(), _mainWindow, this._mainModel.ThemeLorD, false, false))
            {
                StartCU980FWVerup();
            }
        }

        /// <summary>
        /// The view data is copied into the model before the firmware-existence check, so the check
        /// sees the user's current selection. The run goes to the thread pool behind a busy window.
        /// </summary>
        private async void StartCU980FWVerup()
        {
            if (_isProcessing)
            {
                return;
            }
            _isProcessing = true;
            this._mainModel.SetItemData_FirmVersionUpCU980ViewModel(_firmVersionUpCU980VM.GetItemData());
            if (!this._mainModel.IsExistsCU980Firm())
            {
                string errTitle = this._mainModel.GetWord(13161000);
                string errBody = this._mainModel.GetWord(11150039);
                MsgBoxWarning(errTitle, errBody, MessageBoxButton.OK);
                // The flag is reset on this exit, so a later start is not blocked.
                _isProcessing = false;
                return;
            }
            FirmVerupCU980Model cu980FirmModel = this._mainModel.MakeFirmVerupCU980Model();
            OpenProgressWindow(13161000, _mainWindow, string.Empty);
            Shared.AppLog.Write(AcCommon.AppLogCtrl.LogLevel.Info, "", "", "CU980ファームバージョンアップ", MethodBase.GetCurrentMethod().Name, "処理開始", "", "");
            await Task.Run(() => cu980FirmModel.ProcessStart());
            CloseProgressWindow();
            // The flag is cleared right after the run and before the result box, so the window
            // reopened afterwards can start another run.
            _isProcessing = false;
            string title = this._mainModel.GetWord(13161000);
            string body = this._mainModel.GetCU980ResultMessage(cu980FirmModel.FirmUpResult);
            // A result of exactly 48 is shown as information; any other result is shown as a
            // warning with the text from `GetCU980ResultMessage`.
            if (cu980FirmModel.FirmUpResult == 48)
            {
                MsgBoxInformation(title, body, MessageBoxButton.OK);
            }
            else
            {
                MsgBoxWarning(title, body, MessageBoxButton.OK);
            }
            FirmVersionupCU980();
        }

        /// <summary>
        /// The display list is scanned for firmware state. Any device with `State` 3 wins and ends
        /// the loop; otherwise any `State` 2 is noted. For states [2, 3], the new-firmware panel is
        /// shown; for [2, 1], the version-up panel is shown; for [1], neither is shown.
        /// </summary>
        private void NewFirmCheck()
        {
            List<TargetDeviceInfo> devInfos = this._mainModel.MakeFirmDownloadDevList(false);
            List<TargetDeviceInfo> dispInfos = this._mainModel.MakeFirmDownloadDevDispList(devInfos);
            bool hasNewFirm = false;
            bool hasVerUpFirm = false;
            foreach (TargetDeviceInfo info in dispInfos)
            {
                // Breaking here is enough because state 3 takes priority over any state 2 found
                // later.
                if (info.State == 3)
                {
                    hasNewFirm = true;
                    break;
                }
                if (info.State == 2)
                {
                    hasVerUpFirm = true;
                }
            }
            // Panels 1 and 2 are removed first, so a message from an earlier check does not stay
            // when neither state is found.
            _flyoutMessageVM.DeleteMessagePanel(1);
            _flyoutMessageVM.DeleteMessagePanel(2);
            if (hasNewFirm)
            {
                List<ViewItemData> newFirmData = this._mainModel.GetItemData_FlyoutMessage_NewFirm();
                _flyoutMessageVM.SetItemData(newFirmData);
            }
            else if (hasVerUpFirm)
            {
                List<ViewItemData> verUpData = this._mainModel.GetItemData_FlyoutMessage_FirmVerUp();
                _flyoutMessageVM.SetItemData(verUpData);
            }
            // The command-bar notification icon is checked after the flyout panels change, so it
            // reflects the new panels.
            CmdBarNotificateIconCheck();
        }

        //ダウンロード確認
        private void FirmDownloadConfirm()
        {

            ReflectDevListStatus();
            // Unlike `NewFirmCheck`, this builds the download list with `true`, and the display
            // list is derived from it.
            List<TargetDeviceInfo> _devInfos = this._mainModel.MakeFirmDownloadDevList(true);
            List<TargetDeviceInfo> _devDispInfos = this._mainModel.MakeFirmDownloadDevDispList(_devInfos);

            // Nothing opens when the display list is empty; the user only gets the "no device"
            // message.
            if (_devDispInfos.Count <= 0)
            {
                MsgDeviceNone(string.Empty);
            }
            else
            {
                _firmConfirmVM = new FirmConfirmViewModel();
                _firmConfirmVM.SetItemData(this._mainModel.GetItemData_FirmConfirmViewForDownload(_devDispInfos));
                Shared.Wording.GetWord(11100001);
                //ダウンロードパス取得
                _firmConfirmVM.FirmFolderPath = this._mainModel.GetFirmDownloadPath();
                if (AcWpfUtility.OpenSimpleWindowView(_firmConfirmVM, 11130047, Utility.GetWindowIcon(), _mainWindow, this._mainModel.ThemeLorD, false, false))
                {
                    // The devices to download are rebuilt from the display list after the user
                    // accepts.
                    List<TargetDeviceInfo> _targetdevInfos = this._mainModel.MakeFirmDownloadDevList(_devDispInfos);

                    StartFirmDownload(_targetdevInfos);
                }
            }
        }

        /// <summary>
        /// There is no empty-list check here; the caller only reaches this method with a non-empty
        /// display list. The progress window is opened with `Visibility.Visible` for its extra
        /// control.
        /// </summary>
        private void StartFirmDownload(List<TargetDeviceInfo> devInfos)
        {
            if (_isProcessing)
            {
                return;
            }
            _isProcessing = true;
            this._cancelTokenSrc = new CancellationTokenSource();
            FirmDownloadModel downloadModel = this._mainModel.MakeFirmDownloadModel(devInfos, _cancelTokenSrc);
            downloadModel.CallbackChangedExecuteState = new Lorvolin.Bus.AdminConsole.AcRecCamCtrl.DeviceCtrl.DelegateCallbackChangedExecuteState(FirmDownloadStateCallBack);
            downloadModel.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(FirmDownloadEndCallBack);
            OpenProgressDevListWindow(13150001, this._mainModel.GetDeviceListFirmDownload(devInfos), 13160008, Visibility.Visible, 0, 0, 0, 100, null);
            // The flyout error message ID is set after the progress window is opened and before
            // the run starts.
            _progressDevListWinVM.FlyoutErrMsgID = 13160017;
            downloadModel.ProcessStart();
        }

        /// <summary>
        /// Only the device, its `Quantity` and the message are passed to the view; the `state`
        /// computed through `ref` is not forwarded.
        /// </summary>
        private void FirmDownloadStateCallBack(TargetDeviceInfo deviceInfo)
        {
            int quantity = deviceInfo.Quantity;
            int state = 2;
            string message = this._mainModel.GetProgressMessage(deviceInfo, ref state);
            _progressDevListWinVM.NotifiedDevInfoFirmDownload(deviceInfo, quantity, message);
        }

        /// <summary>
        /// This is marshalled to the UI through `_context` like the version-up end. The firmware
        /// check runs before the common end handling.
        /// </summary>
        private void FirmDownloadEndCallBack()
        {
            SendOrPostCallback callback = new SendOrPostCallback((object state) =>
            {
                NewFirmCheck();
                ProccessEndCallBack();
            });
            AcWpfUtility.SendEventToUI(_context, callback);
        }

        /// <summary>
        /// `_isProcessing` is set only around `ReflectDevListStatus` and cleared at once, so just
        /// the ONVIF flag stays set while the window is open. That flag is set before the list is
        /// built and reset on the empty exit.
        /// </summary>
        private void OpenSubwindowONVIFMaintenance(List<int> targetIDList = null)
        {
            List<TargetDeviceInfo> _targetDevList = null;
            if (_isProcessing_onvif || _isProcessing)
            {
                return;
            }
            this._isProcessing_onvif = true;
            _isProcessing = true;
            ReflectDevListStatus();
            _isProcessing = false;
            // Candidates are built with the ONVIF-specific arguments (`false`, `false`, `false`,
            // `2`, `false`) rather than the defaults the operations above use.
            _targetDevList = this._mainModel.MakeTargetDeviceList(false, false, false, 2, false);
            if (_targetDevList.Count <= 0)
            {
                this._isProcessing_onvif = false;
                MsgDeviceNone(string.Empty);
                return;
            }
            // The controller itself is passed to the sub-window together with the device list.
            IctConsole.ViewSubPage.ONVIFMainte.ONVIFMainteSub onvifMainteSub = new IctConsole.ViewSubPage.ONVIFMainte.ONVIFMainteSub(_targetDevList, this);
            onvifMainteSub.Owner = this._mainWindow;
            onvifMainteSub.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The sub-window reports deletions through `DeleteDeviceFunc`, which refreshes the
            // list and thumbnails.
            onvifMainteSub.CallbackPointer += new IctConsole.ViewSubPage.ONVIFMainte.ONVIFMainteSub.DeleteDeviceCBType(DeleteDeviceFunc);
            // The modal `ShowDialog` returns only after the window closes, and the `Closed`
            // handler clears the ONVIF flag. The catch also clears it if `ShowDialog` throws.
            onvifMainteSub.Closed += new EventHandler(onvifMaintewinClosed);
            try
            {
                onvifMainteSub.ShowDialog();
            }
            catch (Exception)
            {
                _isProcessing_onvif = false;
            }
        }

        private void onvifMaintewinClosed(object sender, EventArgs e)
        {
            _isProcessing_onvif = false;
        }

        /// <summary>
        /// Unlike the maintenance window, the ONVIF flag is set only after the list is found
        /// non-empty, so the empty exit has nothing to reset.
        /// </summary>
        private void OpenSubwindowONVIFIPSetting(List<int> targetIDList = null)
        {
            List<TargetDeviceInfo> _targetDevList = null;
            if (_isProcessing_onvif || _isProcessing)
            {
                return;
            }
            _isProcessing = true;
            ReflectDevListStatus();
            _isProcessing = false;
            _targetDevList = this._mainModel.MakeTargetDeviceList(false, false, false, 2, false);
            if (_targetDevList.Count <= 0)
            {
                MsgDeviceNone(string.Empty);
                return;
            }
            this._isProcessing_onvif = true;
            IctConsole.ViewSubPage.ONVIFIPSetting.ONVIFIPSettingSub onvifIPSettingSub = new IctConsole.ViewSubPage.ONVIFIPSetting.ONVIFIPSettingSub(_targetDevList);
            onvifIPSettingSub.Owner = this._mainWindow;
            onvifIPSettingSub.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            onvifIPSettingSub.CallbackPointer += new IctConsole.ViewSubPage.ONVIFIPSetting.ONVIFIPSettingSub.DeleteDeviceCBType(DeleteDeviceFunc);
            onvifIPSettingSub.Closed += new EventHandler(onvifIPwinClosed);
            try
            {
                onvifIPSettingSub.ShowDialog();
            }
            catch (Exception)
            {
                _isProcessing_onvif = false;
            }
        }

        private void onvifIPwinClosed(object sender, EventArgs e)
        {
            _isProcessing_onvif = false;
        }

        /// <summary>
        /// An index of -1 deletes through `DeleteDeviceData` with no index; any other value deletes
        /// that index. Both paths then refresh the device list, the thumbnails and the tab page, in
        /// that order.
        /// </summary>
        private void DeleteDeviceFunc(int devIndex)
        {
            if (devIndex == -1)
            {
                this._mainModel.DeleteDeviceData();
                DispDeviceListData();
                _thumbnailVM.SetItemData(this._mainModel.GetItemData_ThumbnailView());
                ChangeTabPageDeviceList();
                return;
            }
            this._mainModel.DeleteDeviceDatafromIndex(devIndex);
            DispDeviceListData();
            _thumbnailVM.SetItemData(this._mainModel.GetItemData_ThumbnailView());
            ChangeTabPageDeviceList();
        }

        /// <summary>
        /// When no device-list view model is current, the thumbnails are left as they are.
        /// </summary>
        private void DeviceListChangeToThumbnailUpdate()
        {
            DeviceListViewModel devListVM = null;
            devListVM = _currentDevListVM;
            if ((object)devListVM != null)
            {
                List<ViewItemData> source = new List<ViewItemData>();
                // Thumbnails are rebuilt from the current list's draw table and device table, so
                // their order and filtering follow the list view.
                source = this._mainModel.GetItemData_ThumbnailView_Update(devListVM.DrawDataTable, devListVM.DeviceDataTable);
                _thumbnailVM.SetItemData(source);
            }
        }

        private void ThumbnailSelectToDeviceListSelect()
        {
            // The thumbnail selection is pushed to the device list, which scrolls to that ID.
            int selectId = _thumbnailVM.SelectThumbnailID;
            _currentDevListVM.InputSelectIdAutoScroll(selectId);
        }

        private void DeviceListSelectToThumbnailSelect()
        {
            // The reverse direction: the list's selected ID scrolls the thumbnail view.
            int selectId = _currentDevListVM.GetSelectModelListID();
            _thumbnailVM.ThumbnailScroll(selectId);
        }

        /// <summary>
        /// This runs without the `_isProcessing` guard and without a progress window, but it still
        /// replaces `_cancelTokenSrc`.
        /// </summary>
        private void StartThumbnail()
        {
            ReflectDevListStatus();
            List<TargetDeviceInfo> devInfos = this._mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            this._cancelTokenSrc = new CancellationTokenSource();
            ThumbnailModel thumbnailModel = this._mainModel.MakeThumbnailModel(devInfos, _cancelTokenSrc);
            thumbnailModel.CallbackChangedExecuteState = new Lorvolin.Bus.AdminConsole.AcRecCamCtrl.DeviceCtrl.DelegateCallbackChangedExecuteState(ThumbnailStateCallBack);
            thumbnailModel.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(ThumbnailEndCallBack);
            thumbnailModel.ProcessStart();
        }

        /// <summary>
        /// Device callbacks are marshalled to the UI through `_context`. Only devices in the
        /// `Success` state update thumbnails, and one device can yield several thumbnail entries
        /// from `SetCameraJpeg`.
        /// </summary>
        private void ThumbnailStateCallBack(TargetDeviceInfo deviceInfo)
        {
            SendOrPostCallback callback = new SendOrPostCallback((object state) =>
            {
                if (deviceInfo.DeviceState == AcLib.eProgressDeviceStates.Success)
                {
                    foreach (ThumbnailDataClass thumbnail in this._mainModel.SetCameraJpeg(deviceInfo))
                    {
                        _thumbnailVM.UpdataThumbnailData(thumbnail);
                    }
                }
            });
            AcWpfUtility.SendEventToUI(_context, callback);
        }

        /// <summary>
        /// Once all devices have reported, the site list is rebuilt.
        /// </summary>
        private void ThumbnailEndCallBack()
        {
            this._mainModel.CreatSiteList();
        }

        private void ReadJpeg(int devID)
        {
            _thumbnailVM.SetJpegImage(this._mainModel.ReadJpegFile(devID));
        }

        /// <summary>
        /// The data folder is created if it is missing before the XML is read or written. If
        /// nothing was read or the result is null, a new `IProSettingData` is returned, so this
        /// method does not return null.
        /// </summary>
        private IProSettingData GetSettingData(string mac)
        {
            Path.Combine(Shared.AppDataPath, "IProSetting.xml");
            if (!Directory.Exists(Shared.AppDataPath))
            {
                Directory.CreateDirectory(Shared.AppDataPath);
            }
            bool isRead;
            IProSettingData settingData = null;
            object xmlData = XmlHelper.ReadOrWriteXml<IProSettingData>(Shared.AppDataPath, "IProSetting.xml", out isRead);
            if (isRead && xmlData != null)
            {
                settingData = (IProSettingData)xmlData;
            }
            else
            {
                settingData = new IProSettingData();
            }
            return settingData;
        }

        /// <summary>
        /// If the stored `XMLFormatVersion` is not "001", the file is deleted and read again. A
        /// null version also counts as different, because a string compares greater than null. The
        /// second read is returned without checking its version.
        /// </summary>
        private IProSettingData GetOrSetSettingData(string mac)
        {
            IProSettingData settingData = GetSettingData(mac);
            if ((object)settingData != null && "001".CompareTo(settingData.XMLFormatVersion) != 0)
            {
                XmlHelper.DeleteXml(Shared.AppDataPath, "IProSetting.xml");
                settingData = GetSettingData(mac);
            }
            return settingData;
        }

        private void ClearAllIProsettingExe()
        {
            // Every running process with either name is killed, and the kills run in parallel.
            Process.GetProcessesByName("BestShotMatching").AsParallel().ForAll(p => p.Kill());
            Process.GetProcessesByName("iProAdvancedSettings").AsParallel().ForAll(p => p.Kill());
        }

        /// <summary>
        /// Learning data is set only when the view model and its view exist and the view is
        /// visible.
        /// </summary>
        private void SetAiOnsiteStartParameter()
        {
            if ((object)AiOnsiteLearningViewVM != null && (object)AiOnsiteLearningViewVM.View != null && AiOnsiteLearningViewVM.View.IsVisible)
            {
                SetAiOnsiteLearnData();
            }
        }
    }

}
