/*
 * Runs the main controller's batch jobs against devices: IP address setting (plain and MAC-based),
 * administrator initial setup followed by user authentication, report saving, camera collective
 * setting over CGI or ONVIF, property-editor and binary conversion launches, CGI list sending and
 * log download. Most jobs follow one path: refresh the device-list status, build a target list
 * from the model, show a settings dialog, and on OK create a fresh cancellation token source and a
 * process model. The controller then hooks the model's state and end callbacks, opens the progress
 * device-list window and calls ProcessStart. Every Start method returns at once while the shared
 * _isProcessing flag is set. Dialogs that edit temporary device data discard it with
 * DeleteAllTmpDevData when the user cancels.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.AppLogCtrl;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainController
    {
        #region IP簡単設定

        /// <summary>
        /// IPアドレス設定開く
        /// </summary>
        private void OpenIpSettingEdit(List<int> targetIDList = null)
        {
            // 機器一覧画像ウィンドウのステータスを反映
            ReflectDevListStatus();

            // The optional ID list is first copied into the model's temporary data, and the target
            // list is then built from that temporary copy, so the two calls must stay in this
            // order.
            _mainModel.SetIPSetTargetDataToTmp(targetIDList);
            List<TargetDeviceInfo> targetList = _mainModel.MakeTargetDeviceListForTmp(false, false, false);
            // With no target device, a message keyed to a specific word is shown and nothing is
            // opened.
            if (targetList.Count <= 0)
            {
                MsgDeviceNone(_mainModel.GetWord((int)AcWord.MSGID.L_WORD_ID_11150120));
                return;
            }

            // The same item data list is given to both the edit page and the surrounding
            // sub-window so that they show the same devices.
            List<ViewItemData> data = _mainModel.GetItemData_IpSettingEditView();

            _ipSettingEditVM = new IpSettingEditViewModel();
            _ipSettingEditVM.SetItemData(data);
            _ipSettingEditVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);

            // The sub-window is sized 1280 by 800, and the width of the IP edit page is passed as
            // the third argument.
            _deviceListSubWindowVM = new DeviceListSubWindowViewModel(1280, 800, _ipSettingEditVM.ViewWidth);
            _deviceListSubWindowVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);
            _deviceListSubWindowVM.SetItemData(data);
            _deviceListSubWindowVM.PageViewModel = _ipSettingEditVM;
            _deviceListSubWindowVM.SetTableToEditArea();

            SimpleWindowManager ctrl = MakeSimpleWindowMng();
            ctrl.ChildVM = _deviceListSubWindowVM;
            ctrl.TitleWordID = (int)AcWord.MSGID.L_WORD_ID_13100002;
            ctrl.VisibleButton = false;
            ctrl.ThemeType = _mainModel.ThemeLorD;
            // On OK, the edited table, the filter text and the filtered unique IDs are written
            // back into the model before the IP change starts; on cancel, the temporary device
            // data is dropped so the next dialog starts clean.
            if (ctrl.OpenSimpleRemoveWindowView() == true)
            {
                _mainModel.ReflectIPSetting(_deviceListSubWindowVM.DeviceDataTable, _deviceListSubWindowVM.FilterString, _deviceListSubWindowVM.FilterUniqueIdList, true);
                StartIPAddrSetting();
            }
            else
            {
                _mainModel.DeleteAllTmpDevData();
                return;
            }
        }

        /// <summary>
        /// Builds MAC-based IP assignment data from the current command-bar filter and device-list
        /// filter, and opens a confirmation list only when that build returns 0.
        /// </summary>
        private void OpenMacIpSettingConfirm(Lorvolin.Bus.AdminConsole.AcWpfControl.AdminConsoleEventArgs args)
        {
            // 機器一覧画像ウィンドウのステータスを反映
            ReflectDevListStatus();

            _mainModel.MakeMacIpSetting_DevData(_commandBarVM.FilterString, _deviceListVM.FilteringUniqueIdList);
            List<TargetDeviceInfo> targetList = _mainModel.MakeTargetDeviceListForTmp(false, false, false);
            if (targetList.Count <= 0)
            {
                MsgDeviceNone("");
                return;
            }

            _mainModel.SetItemData_MacIpAssign(_ipSetupMainVM.GetItemData());
            // Result_Int carries the outcome back to the event sender; any nonzero value ends the
            // flow here, after the temporary device data is discarded.
            args.Result_Int = _mainModel.MakeMacIpAssignData();
            if (args.Result_Int != 0)
            {
                _mainModel.DeleteAllTmpDevData();

                //エラーでない場合
                if (args.Result_Int != 6)
                {
                    // Any nonzero result other than 6 also opens Explorer; 6 skips it.
                    _mainModel.OpenExplorer();
                }
                return;
            }

            _deviceListConfirmVM = new DeviceListConfirmViewModel();
            _deviceListConfirmVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);
            List<ViewItemData> data = _mainModel.GetItemData_MacIpAssignConfirm();
            _deviceListConfirmVM.SetItemData(data);

            SimpleWindowManager ctrl = MakeSimpleWindowMng();
            ctrl.ChildVM = _deviceListConfirmVM;
            ctrl.TitleWordID = (int)AcWord.MSGID.L_WORD_ID_11130047;
            ctrl.VisibleButton = false;
            ctrl.ThemeType = _mainModel.ThemeLorD;
            if (ctrl.OpenSimpleRemoveWindowView() == true)
            {
                // The MAC assignment is reflected first and the IP setting second, both taken from
                // the same confirmed table, before the shared IP-setting job starts.
                _mainModel.ReflectMacIpSetting(_deviceListConfirmVM.DeviceDataTable);
                _mainModel.ReflectIPSetting(_deviceListConfirmVM.DeviceDataTable, _deviceListConfirmVM.FilterString, _deviceListConfirmVM.FilterUniqueIdList, true);

                StartIPAddrSetting();
            }
            else
            {
                _mainModel.DeleteAllTmpDevData();
                return;
            }
        }

        /// <summary>
        /// ＩＰアドレス設定開始
        /// </summary>
        private void StartIPAddrSetting()
        {
            // A second request is ignored while any job holds _isProcessing; the flag is set
            // before anything else so that re-entrant calls are blocked.
            if (_isProcessing == true)
            {
                return;
            }

            _isProcessing = true;

            // 対象機器選定
            //TargetId順にソート
            List<TargetDeviceInfo> targetDevInfoList = _mainModel.MakeIPChangeTargetDeviceList();

            // トークンソース新規作成
            _cancelTokenSrc = new System.Threading.CancellationTokenSource();

            // The PC's NIC data is refreshed before the setting model is built, so the model is
            // created with current adapter information.
            _mainModel.UpdatePCNicData();

            // 機器情報処理モデルを作成
            IPAddrSettingModel ipSettingModel = _mainModel.MakeIPAddrSettingModel(targetDevInfoList, _cancelTokenSrc);

            // State changes go to IPAddrSettingStateCallBack and completion goes to
            // IPAddrSettingEndCallBack; both marshal their UI work through _context.
            ipSettingModel.CallbackChangedExecuteState = new DeviceCtrl.DelegateCallbackChangedExecuteState(IPAddrSettingStateCallBack);
            ipSettingModel.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(IPAddrSettingEndCallBack);

            // 進捗状況機器リストウィンドウ展開
            OpenProgressDevListWindow(
                (int)AcWord.MSGID.L_WORD_ID_13070001,
                _mainModel.GetItemData_ProgressDevListWindowView(targetDevInfoList),
                (int)AcWord.MSGID.L_WORD_ID_11150001,
                Visibility.Collapsed,
                1,
                0,
                0,
                100,
                null);

            // _lastTimeProcess records which job ran last, and the model is started only after the
            // progress window is open.
            _lastTimeProcess = ProcessID.IPAddrSetting;
            ipSettingModel.ProcessStart();
        }

        /// <summary>
        /// ＩＰアドレス設定 機器状態確認時ステータス通知
        /// </summary>
        /// <param name="devInfo"></param>
        private void IPAddrSettingStateCallBack(TargetDeviceInfo devInfo)
        {
            // Runs on the UI context: it updates the progress list row for the device and then
            // tells the model that the IP send for that device has completed.
            SendOrPostCallback callbackHandler = new SendOrPostCallback(
                (state) =>
                {
                    // 進捗状況機器リストの更新
                    ProccessStateCallBack(devInfo);
                    _mainModel.IpSendCompletedWork(devInfo);
                });
            AcWpfUtility.SendEventToUI(_context, callbackHandler);
        }

        /// <summary>
        /// ＩＰアドレス設定 終了時
        /// </summary>
        private void IPAddrSettingEndCallBack()
        {
            // Polls up to 30 times with a 10-second sleep, which is at most about 300 seconds,
            // until the model reports that every device finished its IP change. The sleeps block
            // whichever thread invokes this end callback.
            for (int i = 0; i < 30; i++)
            {
                if (_mainModel.IsDoneAllDevIpAddrChanging() == true)
                {
                    break;
                }

                System.Threading.Thread.Sleep(10000);
            }

            // After the wait, the UI-thread work rebuilds the duplicate-IP data, clears the
            // duplicate flag, finishes the progress window and refreshes the thumbnail view, in
            // that order.
            SendOrPostCallback callbackHandler = new SendOrPostCallback(
                (state) =>
                {
                    _mainModel.ReMakeIPDupliData();//重複したIPアドレス送信かをチェック
                    _mainModel.SetIPDupli(false); //IPアドレス重複フラグOFF
                    ProccessEndCallBack();
                    _mainModel.GetItemData_ThumbnailView();
                    DeviceListChangeToThumbnailUpdate();
                });
            AcWpfUtility.SendEventToUI(_context, callbackHandler);
        }

        #endregion // IP簡単設定

        #region 管理者初期設定
        /// <summary>
        /// The view models are created before the target check, so an empty target list leaves
        /// fresh but unshown instances in the fields. A cancelled dialog leaves no temporary data
        /// to discard.
        /// </summary>
        private void OpenSubwindowAdminInitialSet(List<int> targetIDList = null)
        {
            _adminInitialSetVM = new AdminInitialSetViewModel();
            _adminInitialSetVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);

            _deviceListSubWindowVM = new DeviceListSubWindowViewModel(1280, 800, _adminInitialSetVM.ViewWidth);
            _deviceListSubWindowVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);

            // 機器一覧画像ウィンドウのステータスを反映
            ReflectDevListStatus();
            // The admin target list is built from the optional IDs, and the same list is later
            // passed to StartUserAuthConfig on OK.
            List<TargetDeviceInfo> targetList = _mainModel.MakeAdminInitialSetDevList(targetIDList);
            if (targetList.Count <= 0)
            {
                MsgDeviceNone("");
                return;
            }

            List<ViewItemData> data = _mainModel.GetItemData_AdminInitialSetView(targetList);
            _deviceListSubWindowVM.SetItemData(data);
            _adminInitialSetVM.SetItemData(data);
            _deviceListSubWindowVM.PageViewModel = _adminInitialSetVM;
            _deviceListSubWindowVM.SetTableToEditArea();

            SimpleWindowManager ctrl = MakeSimpleWindowMng();
            ctrl.ChildVM = _deviceListSubWindowVM;
            ctrl.TitleWordID = (int)AcWord.MSGID.L_WORD_ID_13080001;
            ctrl.VisibleButton = false;
            ctrl.ThemeType = _mainModel.ThemeLorD;

            if (ctrl.OpenSimpleRemoveWindowView() == true)
            {
                StartUserAuthConfig(targetList);
            }
        }
        #endregion

        #region ユーザ認証設定関連

        /// <summary>
        /// ユーザ認証設定開始
        /// </summary>
        /// <param name="devList"></param>
        private void StartUserAuthConfig(List<TargetDeviceInfo> devList)
        {
            // Shares the _isProcessing guard with the other jobs. Unlike most starts, this one
            // does not set _lastTimeProcess.
            if (_isProcessing == true)
            {
                return;
            }

            _isProcessing = true;

            // The admin initial-set view's current item data is handed to the model before
            // SetAdminUserToData is applied to devList and before the model is created.
            _mainModel.SetItemData_AdminInitialSetView(_adminInitialSetVM.GetItemData());
            _mainModel.SetAdminUserToData(devList);

            // トークンソース新規作成
            _cancelTokenSrc = new System.Threading.CancellationTokenSource();

            UserAuthConfigModel model = _mainModel.MakeUserAuthConfigModel(devList, _cancelTokenSrc);
            model.CallbackChangedExecuteState = new DeviceCtrl.DelegateCallbackChangedExecuteState(UserAuthConfigStateCallBack);
            model.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(UserAuthConfigEndCallBack);

            OpenProgressDevListWindow((int)AcWord.MSGID.L_WORD_ID_13080001,
                                       _mainModel.GetItemData_ProgressDevListWindowView(devList),
                                       (int)AcWord.MSGID.L_WORD_ID_11150001,
                                       Visibility.Collapsed,
                                       1,
                                       0,
                                       0,
                                       100,
                                       null);
            model.ProcessStart();
        }

        /// <summary>
        /// ユーザ認証設定　機器グループ操作時ステータス通知
        /// </summary>
        /// <param name="deviceInfo"></param>
        private void UserAuthConfigStateCallBack(TargetDeviceInfo deviceInfo)
        {
            // The model is updated for the device first, and then the progress row. Unlike the IP
            // flow, this is called as delivered and is not posted through SendEventToUI.
            _mainModel.PostProcessUserAuth(deviceInfo);
            ProccessStateCallBack(deviceInfo);
        }

        /// <summary>
        /// ユーザ認証設定 終了時
        /// </summary>
        private void UserAuthConfigEndCallBack()
        {
            ProccessEndCallBack();
        }
        #endregion // ユーザ認証操作関連

        #region レポート保存関連

        /// <summary>
        /// レポート表紙設定ウィンドウ表示
        /// </summary>
        private void OpenReportCoverView()
        {
            // 機器一覧画像ウィンドウのステータスを反映
            ReflectDevListStatus();

            // The report cover dialog opens only if the default target query returns at least one
            // device; StartReporting rebuilds the list with the same arguments.
            List<TargetDeviceInfo> targetDevSetting = _mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            if (targetDevSetting.Count <= 0)
            {
                MsgDeviceNone("");
                return;
            }

            List<ViewItemData> data = _mainModel.GetItemData_ReportCoverView();

            _reportCoverVM = new ReportCoverViewModel();
            _reportCoverVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);
            _reportCoverVM.SetItemData(data);

            // Opens a modal cover window; on OK its edited items are saved as the report setting
            // before reporting starts, and on cancel nothing else happens.
            if (AcWpfUtility.OpenSimpleWindowView(_reportCoverVM, (int)AcWord.MSGID.L_WORD_ID_13090001, Utility.GetWindowIcon(), _mainWindow, _mainModel.ThemeLorD, false, false) == true)
            {
                _mainModel.SetSaveReportSetting(_reportCoverVM.GetItemData());
                StartReporting();
            }
        }

        /// <summary>
        /// Targets either the default selection or the given IDs, sorted into the order shown in
        /// the current device list's draw table.
        /// </summary>
        private void StartReporting(List<int> targetIDList = null)
        {
            if (_isProcessing == true)
            {
                return;
            }

            _isProcessing = true;

            // 機器一覧画像ウィンドウのステータスを反映
            ReflectDevListStatus();

            List<TargetDeviceInfo> targetList;
            if (targetIDList == null)
            {
                targetList = _mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            }

            else
            {
                targetList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            // Sorting happens before the empty check, so an empty list passes through the sort and
            // then returns with _isProcessing reset so that later jobs are not blocked.
            targetList = _mainModel.SortDeviceListInDisplayOrder(targetList, _currentDevListVM.DrawDataTable);
            if (targetList.Count <= 0)
            {
                MsgDeviceNone("");
                _isProcessing = false;
                return;
            }

            // トークンソース新規作成
            _cancelTokenSrc = new System.Threading.CancellationTokenSource();

            // The reporting model also receives _context, and it is the only model here given an
            // output-file callback.
            ReportingModel model = _mainModel.MakeReportingModel(targetList, _cancelTokenSrc, _context);
            model.CallbackChangedExecuteState = new DeviceCtrl.DelegateCallbackChangedExecuteState(ProccessStateCallBack);
            model.CallbackOutputFile = new ReportingModel.DelegateCallbackOutputFile(ReportingOutputFileCallBack);
            model.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(ReportingEndCallBack);

            OpenProgressDevListWindow((int)AcWord.MSGID.L_WORD_ID_13090020, _mainModel.GetItemData_ProgressDevListWindowView(targetList),
                (int)AcWord.MSGID.L_WORD_ID_11150001,
                Visibility.Collapsed,
                1,
                1,
                0,
                100,
                null);

            _lastTimeProcess = ProcessID.Reporting;
            model.ProcessStart();
        }

        /// <summary>
        /// Shows a flyout in the progress window with the text of the word ID supplied by the
        /// reporting model.
        /// </summary>
        private void ReportingOutputFileCallBack(int wordID)
        {
            _progressDevListWinVM.OpenFlyout(wordID);
        }

        /// <summary>
        /// レポート保存終了時
        /// </summary>
        private void ReportingEndCallBack()
        {
            // After the common end handling, Explorer is opened.
            ProccessEndCallBack();
            _mainModel.OpenExplorer();     //エクスプローラを開く
        }
        #endregion // レポート保存関連

        #region カメラ一括設定関連

        /// <summary>
        /// カメラ一括設定開く
        /// </summary>
        private void OpenSubwindowCamCollectiveSet(bool onlyONVIF, List<int> targetIDList = null)
        {
            // The onlyONVIF argument is overwritten: tab index 1 selects the ONVIF path, and any
            // other tab selects the CGI path. For example, the call from
            // SendCameraCGI_ProgressOKEvent passes false, but still takes the ONVIF path when tab
            // 1 is selected.
            if (_tabPageVM.SelectTabIndex == 1)
            {
                onlyONVIF = true;
            }
            else
            {
                onlyONVIF = false;
            }

            if (onlyONVIF == true)
            {
                // Only the ONVIF path returns early on its own _isProcessing_onvif flag; the CGI
                // path relies on the _isProcessing check inside StartSendCameraCGI.
                if (_isProcessing_onvif)
                {
                    return;
                }

                _cameraSettingMainVMOnvif = new CameraSettingMainViewModelOnvif(onlyONVIF);
                _cameraSettingMainVMOnvif.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);

                // Exactly one of the two camera view models is kept non-null; CamSettingCanExecute
                // decides which checks to run by testing these fields for null.
                _cameraSettingMainVM = null;
            }
            else
            {
                _cameraSettingMainVM = new CameraSettingMainViewModel(onlyONVIF);
                _cameraSettingMainVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);
                _cameraSettingMainVMOnvif = null;
            }

            // 機器一覧画像ウィンドウのステータスを反映
            ReflectDevListStatus();

            // 一括設定直前の設定状態取得
            bool existsDev = false;

            // existsDev is filled by the model through ref and says whether any device qualifies
            // for the chosen mode and IDs.
            List<ViewItemData> data = _mainModel.GetItemData_CameraSettingMainView(
                ref existsDev,
                onlyONVIF,
                targetIDList);

            // 対象機器チェック
            if (existsDev == false)
            {
                MsgDeviceNone("");
                return;
            }

            if (onlyONVIF == true)
            {
                _cameraSettingMainVMOnvif.SetItemData(data);

                SimpleWindowManager ctrl = MakeSimpleWindowMng();
                ctrl.ChildVM = _cameraSettingMainVMOnvif;
                ctrl.TitleWordID = (int)AcWord.MSGID.L_WORD_ID_13100002;
                ctrl.VisibleButton = false;
                ctrl.ThemeType = _mainModel.ThemeLorD;

                // The dialog's items are stored for overwrite-saving whether the user pressed OK
                // or not, and only then does the result decide between sending and discarding the
                // temporary data.
                bool isOKButton = ctrl.OpenSimpleRemoveWindowView();
                // カメラ一括設定の上書き保存用保存
                _mainModel.SetSaveOptionInfo(_cameraSettingMainVMOnvif.GetItemData());
                if (isOKButton == true)
                {
                    StartSendCameraOnvif();
                }
                else
                {
                    _mainModel.DeleteAllTmpDevData();
                    return;
                }
            }
            else
            {
                _cameraSettingMainVM.SetItemData(data);

                SimpleWindowManager ctrl = MakeSimpleWindowMng();
                ctrl.ChildVM = _cameraSettingMainVM;
                ctrl.TitleWordID = (int)AcWord.MSGID.L_WORD_ID_13100002;
                ctrl.VisibleButton = false;
                ctrl.ThemeType = _mainModel.ThemeLorD;

                bool isOKButton = ctrl.OpenSimpleRemoveWindowView();
                // カメラ一括設定の上書き保存用保存
                _mainModel.SetSaveOptionInfo(_cameraSettingMainVM.GetItemData());
                if (isOKButton == true)
                {
                    StartSendCameraCGI();
                }
                else
                {
                    _mainModel.DeleteAllTmpDevData();
                    return;
                }
            }
        }

        /// <summary>
        /// カメラ一括設定の確定チェック
        /// </summary>
        /// <param name="args"></param>
        private void CamSettingCanExecute(Lorvolin.Bus.AdminConsole.AcWpfControl.AdminConsoleEventArgs args)
        {
            // Lists devices in Multi1ChOffIDList whose ID is not in DispDevIDList, and asks
            // whether to add them to the send list. args.Result_Bool is only ever set to false
            // here, so the caller's initial value is the accept result.
            StringBuilder errorMessage = new StringBuilder();
            int ErrorDispCount = 0;
            // At most five devices are listed by management number and IP address; the sixth adds
            // a single ellipsis line and any later ones add nothing. For example, 8 such devices
            // give 5 lines plus "...".
            int ErrorDispMaxCount = 5;
            List<int> errorRecIdList = new List<int>();
            if (_cameraSettingMainVM != null)
            {
                foreach (int id in _cameraSettingMainVM.Multi1ChOffIDList)
                {
                    int targetId = id;
                    // IDs of 10000 or more are reduced modulo 10000 before lookup, for example
                    // 10003 becomes 3, so both forms map to the same device and are counted once.
                    if (targetId >= 10000)
                    {
                        targetId %= 10000;
                    }
                    if (_cameraSettingMainVM.DispDevIDList.IndexOf(targetId) < 0)
                    {
                        // errorRecIdList removes duplicates, so each device is counted and listed
                        // once even if both of its ID forms appear.
                        if (errorRecIdList.IndexOf(targetId) < 0)
                        {
                            ErrorDispCount++;
                            errorRecIdList.Add(targetId);
                            if (ErrorDispCount <= ErrorDispMaxCount)
                            {
                                // The master data is read with the reduced ID, so CamMasterData
                                // must contain every reduced ID that reaches this point.
                                DevSettingData recData = _cameraSettingMainVM.CamMasterData[targetId];
                                object manage_no = null;
                                object ip_adrs = null;
                                recData.GetItemValue(DevSettingData.DeviceProperty.manage_number, ref manage_no);
                                recData.GetItemValue(DevSettingData.DeviceProperty.ip_address, ref ip_adrs);
                                errorMessage.Append(string.Format("    {0}\t{1}\n", manage_no, ip_adrs));
                            }
                            else if (ErrorDispCount == ErrorDispMaxCount + 1)
                            {
                                errorMessage.Append(string.Format("    ...\n"));
                            }
                        }
                    }
                }

                if (errorMessage.Length > 0)
                {
                    string title = _mainModel.GetWord((int)AcWord.MSGID.L_WORD_ID_11130047); //確認/confirmation
                    string message = string.Format(_mainModel.GetWord((int)AcWord.MSGID.L_WORD_ID_13100019), errorMessage.ToString());//次のカカメラにマルチ画面1CH目の表示ストリームが設定されておらず、正常に動画表示されない可能性があります。
                    // Answering Yes appends every collected ID to TargetSendDevIDList, including
                    // those beyond the five shown; answering No leaves the send list unchanged.
                    if (MsgBoxInformation(title, message, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        foreach (int recItem in errorRecIdList)
                        {
                            _cameraSettingMainVM.TargetSendDevIDList.Add(recItem);
                        }
                    }
                    errorMessage.Clear();
                }

                // An empty send list, after the optional additions, shows the no-device message
                // and rejects the confirmation.
                if (_cameraSettingMainVM.TargetSendDevIDList.Count <= 0)
                {
                    MsgDeviceNone("");
                    args.Result_Bool = false;
                }
            }

            // This second pass finds nothing new. Every id was already added to errorRecIdList
            // above, and errorMessage was cleared after the first prompt, so the prompt does not
            // appear again.
            if (_cameraSettingMainVM != null)
            {
                foreach (int id in _cameraSettingMainVM.Multi1ChOffIDList)
                {
                    int targetId = id;
                    if (targetId >= 10000)
                    {
                        targetId %= 10000;
                    }
                    if (_cameraSettingMainVM.DispDevIDList.IndexOf(targetId) < 0)
                    {
                        if (errorRecIdList.IndexOf(targetId) < 0)
                        {
                            ErrorDispCount++;
                            errorRecIdList.Add(targetId);
                            if (ErrorDispCount <= ErrorDispMaxCount)
                            {
                                DevSettingData recData = _cameraSettingMainVM.CamMasterData[targetId];
                                object manage_no = null;
                                object ip_adrs = null;
                                recData.GetItemValue(DevSettingData.DeviceProperty.manage_number, ref manage_no);
                                recData.GetItemValue(DevSettingData.DeviceProperty.ip_address, ref ip_adrs);
                                errorMessage.Append(string.Format("    {0}\t{1}\n", manage_no, ip_adrs));
                            }
                            else if (ErrorDispCount == ErrorDispMaxCount + 1)
                            {
                                errorMessage.Append(string.Format("    ...\n"));
                            }
                        }
                    }
                }

                if (errorMessage.Length > 0)
                {
                    string title = _mainModel.GetWord((int)AcWord.MSGID.L_WORD_ID_11130047); //確認/confirmation
                    string message = string.Format(_mainModel.GetWord((int)AcWord.MSGID.L_WORD_ID_13100019), errorMessage.ToString());//次のカカメラにマルチ画面1CH目の表示ストリームが設定されておらず、正常に動画表示されない可能性があります。
                    if (MsgBoxInformation(title, message, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        foreach (int recItem in errorRecIdList)
                        {
                            _cameraSettingMainVM.TargetSendDevIDList.Add(recItem);
                        }
                    }
                }

                if (_cameraSettingMainVM.TargetSendDevIDList.Count <= 0)
                {
                    MsgDeviceNone("");
                    args.Result_Bool = false;
                }
            }

            // The ONVIF dialog is checked only for an empty send list; it has no multi-screen
            // channel check.
            if (_cameraSettingMainVMOnvif != null)
            {
                if (_cameraSettingMainVMOnvif.TargetSendDevIDList.Count <= 0)
                {
                    MsgDeviceNone("");
                    args.Result_Bool = false;
                }
            }
        }

        /// <summary>
        /// カメラ一括設定開始
        /// </summary>
        private void StartSendCameraCGI()
        {
            if (_isProcessing == true)
            {
                return;
            }

            _isProcessing = true;

            // 通信して更新前にセット値を変換しておく。
            _mainModel.MakeCameraSettingCGI(_cameraSettingMainVM.TargetSendDevIDList);

            // 対象機器選定
            List<TargetDeviceInfo> targetDevInfoList = _mainModel.MakeTargetDeviceListForTmp(_cameraSettingMainVM.TargetSendDevIDList);

            // トークンソース新規作成
            _cancelTokenSrc = new System.Threading.CancellationTokenSource();

            SendCameraCGIModel model = _mainModel.MakeSendCameraCGIModel(targetDevInfoList, _cancelTokenSrc);

            // The model receives the main model's conversion and CGI creation objects, so both
            // operate on the main model's shared instances.
            model.SetdataConvert = _mainModel.ObjSetdataConversion;
            model.CgiCreate = _mainModel.ObjCgiCreate;

            model.CallbackChangedExecuteState = new DeviceCtrl.DelegateCallbackChangedExecuteState(ProccessStateCallBack);
            model.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(SendCameraCGIEndCallBack);

            // 進捗状況機器リストウィンドウ展開
            OpenProgressDevListWindow(
                (int)AcWord.MSGID.L_WORD_ID_13100018,
                _mainModel.GetItemData_ProgressDevListWindowView(targetDevInfoList),
                (int)AcWord.MSGID.L_WORD_ID_11150001,
                Visibility.Collapsed,
                1,
                0,
                0,
                100,
                null);
            // The OK handler is added on every start and removes itself when it runs, so that it
            // fires once per job.
            _progressDevListWinVM.AfterOKCommandEvent += SendCameraCGI_ProgressOKEvent;
            _lastTimeProcess = ProcessID.SendCameraCGI;
            model.ProcessStart();
        }

        /// <summary>
        /// Follows the same steps as StartSendCameraCGI without the pre-send conversion, and uses
        /// the same end callback, OK handler and _lastTimeProcess value.
        /// </summary>
        private void StartSendCameraOnvif()
        {
            if (_isProcessing == true)
            {
                return;
            }

            _isProcessing = true;

            // 対象機器選定
            List<TargetDeviceInfo> targetDevInfoList = _mainModel.MakeTargetDeviceListForTmp(_cameraSettingMainVMOnvif.TargetSendDevIDList);

            // トークンソース新規作成
            _cancelTokenSrc = new System.Threading.CancellationTokenSource();

            SendCameraOnvifModel model = _mainModel.MakeSendCameraOnvifModel(targetDevInfoList, _cancelTokenSrc);

            model.SetdataConvert = _mainModel.ObjSetdataConversion;
            model.CgiCreate = _mainModel.ObjCgiCreate;

            model.CallbackChangedExecuteState = new DeviceCtrl.DelegateCallbackChangedExecuteState(ProccessStateCallBack);
            model.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(SendCameraCGIEndCallBack);
            
            // 進捗状況機器リストウィンドウ展開
            OpenProgressDevListWindow(
                (int)AcWord.MSGID.L_WORD_ID_13100018,
                _mainModel.GetItemData_ProgressDevListWindowView(targetDevInfoList),
                (int)AcWord.MSGID.L_WORD_ID_11150001,
                Visibility.Collapsed,
                1,
                0,
                0,
                100,
                null);

            _progressDevListWinVM.AfterOKCommandEvent += SendCameraCGI_ProgressOKEvent;
            _lastTimeProcess = ProcessID.SendCameraCGI;
            model.ProcessStart();
        }
        
        /// <summary>
        /// カメラ一括設定終了時
        /// </summary>
        private void SendCameraCGIEndCallBack()
        {
            // Unlike the other end callbacks, this one finishes the progress window itself,
            // disposes and clears the token source, and releases _isProcessing.
            _progressDevListWinVM.ProcessFinish();

            if (_cancelTokenSrc != null)
            {
                _cancelTokenSrc.Dispose();
                _cancelTokenSrc = null;
            }

            _isProcessing = false;
        }

        /// <summary>
        /// カメラ一括設定 進捗状況機器リストウィンドウOKボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendCameraCGI_ProgressOKEvent(object sender, EventArgs e)
        {
            // The handler removes itself first so that a repeated OK does not run the refresh
            // twice.
            _progressDevListWinVM.AfterOKCommandEvent -= SendCameraCGI_ProgressOKEvent;

            // カメラ一括設定（別ウィンドウ）の確認
            _mainModel.SendCameraCGIDiffCheck();

            // サブウィンドウ表示用データ作成
            List<TargetDeviceInfo> targetDevSetting = _mainModel.MakeTargetDeviceListForTmp(true, true, true);

            // IDs are collected from the temporary target list before SetTmpToOfficial promotes
            // the temporary data; they are then used to reopen the collective-setting window on
            // the same devices.
            List<Int32> devList = new List<Int32>();
            foreach (TargetDeviceInfo tDev in targetDevSetting)
            {
                devList.Add(tDev.Id);
            }
            _mainModel.SetTmpToOfficial();
            DispDeviceListData();

            _mainModel.GetItemData_ThumbnailView();
            DeviceListChangeToThumbnailUpdate();
            // The false argument is replaced inside the method by the current tab choice.
            OpenSubwindowCamCollectiveSet(false, devList);
        }

        #endregion // カメラ一括設定関連

        #region ファイル入出力関連

        /// <summary>
        /// プロパティエディタ起動
        /// </summary>
        private async void RunPropEditor()
        {
            // Stores the recorder settings view's items, builds the launch parameters, and runs
            // the external editor on a thread-pool task. The main view is disabled until that task
            // finishes.
            _mainModel.SetItemData_RecModelSettings(_recorderSettingsVM.GetItemData());
            _mainVM.IsEnable_MainView = false;
            object[] setParm = _mainModel.MakePropEditorParam();
            await Task.Run(() => _mainModel.LaunchPropEditorExe(setParm));
            _mainVM.IsEnable_MainView = true;
        }

        /// <summary>
        /// BINARY変換処理
        /// </summary>
        private void RunBinaryConvert()
        {
            _mainModel.SetItemData_RecModelSettings(_recorderSettingsVM.GetItemData());

            string message = string.Empty;
            // The model fills message by ref. A result of 0 shows an information box, and any
            // other result shows an error box with a different title. No box appears when message
            // is empty, and Explorer opens in every case.
            int result = _mainModel.RunBinaryConvert(ref message);
            if (message.Length > 0)
            {
                MessageBoxManager msg = new MessageBoxManager();
                msg.TextMessage = message;
                msg.ThemeType = _mainModel.ThemeLorD;
                msg.MsgBoxButton = MessageBoxButton.OK;
                if (result == 0)
                {
                    msg.MsgBoxImage = MessageBoxImage.Asterisk;
                    msg.WindowTitle = _mainModel.GetWord((int)AcWord.MSGID.L_WORD_ID_11130047);
                }
                else
                {
                    msg.MsgBoxImage = MessageBoxImage.Error;
                    msg.WindowTitle = _mainModel.GetWord((int)AcWord.MSGID.L_WORD_ID_11130050);
                }

                msg.OpenMessageBox();
            }

            _mainModel.OpenExplorer();
        }

        /// <summary>
        /// CGI一括送信開始
        /// </summary>
        private void StartSendCGIList(List<int> targetIDList = null)
        {
            if (_isProcessing == true)
            {
                return;
            }

            _isProcessing = true;

            // 機器一覧画像ウィンドウのステータスを反映
            ReflectDevListStatus();

            // The CGI list view's items are stored in the model before the targets and the CGI
            // list file are read.
            _mainModel.SetItemData_SendCgiListView(_sendCgiListVM.GetItemData());
            List<TargetDeviceInfo> targetDevSetting;
            if (targetIDList == null)
            {
                targetDevSetting = _mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            }
            else
            {
                targetDevSetting = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            if (targetDevSetting.Count <= 0)
            {
                MsgDeviceNone("");
                _isProcessing = false;
                return;
            }

            // トークンソース新規作成
            _cancelTokenSrc = new System.Threading.CancellationTokenSource();

            string msg = string.Empty;
            // If the CGI list cannot be read, a warning shows the model's message and
            // _isProcessing is reset so that later jobs can start.
            if (_mainModel.ReadSetCGIList(ref msg) == false)
            {
                MsgBoxWarning(_mainModel.GetWord((int)AcWord.MSGID.L_WORD_ID_11130050), msg, MessageBoxButton.OK);
                _isProcessing = false;
                return;
            }

            // モデル作成
            SendCGIListModel model = _mainModel.MakeSendCGIListModel(targetDevSetting, _cancelTokenSrc);

            model.CallbackChangedExecuteState = new DeviceCtrl.DelegateCallbackChangedExecuteState(ProccessStateCallBack);
            model.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(SendCGIListEndCallBack);
            OpenProgressDevListWindow((int)AcWord.MSGID.L_WORD_ID_13100018,
                                       _mainModel.GetItemData_ProgressDevListWindowView(targetDevSetting),
                                       (int)AcWord.MSGID.L_WORD_ID_11150001,
                                       Visibility.Collapsed,
                                       1,
                                       0,
                                       0,
                                       100,
                                       null);

            _lastTimeProcess = ProcessID.SendCGIList;
            
            //ログ出力 /Logging
            SharedInstance.AppLog.Write(LogLevel.Info, "", "", "CGIList送信",
                MethodBase.GetCurrentMethod().Name, "処理開始", "", "");
            // Start and end log lines bracket the job under the same category text.
            model.ProcessStart();
        }

        /// <summary>
        /// CGI一括送信終了時
        /// </summary>
        private void SendCGIListEndCallBack()
        {
            //ログ出力 /Logging
            SharedInstance.AppLog.Write(LogLevel.Info, "", "", "CGIList送信",
                MethodBase.GetCurrentMethod().Name, "処理終了", "", "");
            // Common end handling runs before Explorer opens on the output location.
            ProccessEndCallBack();
            _mainModel.OpenExplorer();
        }

        /// <summary>
        /// ログダウンロードの実行View表示を反映
        /// </summary>
        private void SetViewDataDownloadLog(Lorvolin.Bus.AdminConsole.AcWpfControl.AdminConsoleEventArgs args)
        {
            // 機器一覧画像ウィンドウのステータスを反映
            ReflectDevListStatus();

            // Copies the download view's current items into the model so that a later
            // StartDownloadLog uses them.
            List<ViewItemData> data = _downloadFileVM.GetItemData();
            _mainModel.SetItemData_DownloadConfigView(data);
        }

        /// <summary>
        /// ログダウンロード開始
        /// </summary>
        private void StartDownloadLog(List<int> targetIDList = null)
        {
            if (_isProcessing == true)
            {
                return;
            }

            _isProcessing = true;

            // 対象機器選定
            List<TargetDeviceInfo> targetDevInfoList;
            // A null ID list selects the default target query; otherwise, exactly the given IDs
            // are used. An empty result resets _isProcessing before returning.
            if (targetIDList == null)
            {
                targetDevInfoList = _mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            }
            else
            {
                targetDevInfoList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            if (targetDevInfoList.Count <= 0)
            {
                MsgDeviceNone("");
                _isProcessing = false;
                return;
            }

            // トークンソース新規作成
            _cancelTokenSrc = new System.Threading.CancellationTokenSource();

            LogDownloadModel model = _mainModel.MakeLogDownloadModel(targetDevInfoList, _cancelTokenSrc);

            // Progress updates go to DownloadLogStateCallBack rather than to the shared
            // ProccessStateCallBack, and completion goes to DownloadLogEndCallBack.
            model.CallbackChangedExecuteState = new DeviceCtrl.DelegateCallbackChangedExecuteState(DownloadLogStateCallBack);
            model.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(DownloadLogEndCallBack);
            OpenProgressDevListWindow((int)AcWord.MSGID.L_WORD_ID_13150013,
                                       _mainModel.GetItemData_ProgressDevListWindowView(targetDevInfoList),
                                       (int)AcWord.MSGID.L_WORD_ID_11150001,
                                       Visibility.Collapsed,
                                       1,
                                       1,
                                       0,
                                       100,
                                       null);
            _lastTimeProcess = ProcessID.DownloadLog;

            //ログ出力 /Logging
            SharedInstance.AppLog.Write(LogLevel.Info, "", "", "ファイルのダウンロード",
                MethodBase.GetCurrentMethod().Name, "処理開始", "", "");
            model.ProcessStart();
        }
        #endregion // ファイル入出力関連
    }
}
