using System;
using System.Collections.Generic;
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcRecCamCtrl.DeviceCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA {
    ///--------------------------------------------------------------------------------
    /// <summary>
    /// This partial class is responsible for the execution of Extension software。
    /// This class manages the execution of Extension software. This class receives the start request from the MainWindowView class (View) of the GUI,
    /// and generates an instance of the model class corresponding to the request,
    /// Perform screen drawing and data updating of each outer frame.
    /// This class is also responsible for notification of contention execution start in comparison with other controllers. (Shared resources: Connect execution right to device)
    /// </summary>
    public partial class MainController {
        /// <summary>
        /// Carry out direct installation of internal storage of iPRO brand camera.
        /// </summary>
        /// <param name="targetIDList">serialized identifier list</param>
        private void ExtInstall_StartDirectInstall(List<int> targetIDList = null) {
            // Set the screen information of the extension software installation window in the main model
            _mainModel.SetItemData_ExtSoftInstallView(_extSoftInstallVM.GetItemData());

            // Updates the device list status
            ReflectDevListStatus();

            // Device descent list creation
            List<TargetDeviceInfo> targetDevInfoList = null;
            if (targetIDList == null) {
                targetDevInfoList = _mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            } else {
                // Create execution target device list
                targetDevInfoList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            // Target device list creation (extension software / consolidation FWUP targeted models only)
            targetDevInfoList = _mainModel.FilterTargetExtSoftDevList(targetDevInfoList);
            // When the iPRO edit panel is not visible, partner app information is used. The first
            // count from GetExistExtPartnerAppCount, or 0 for an empty list, is passed as the
            // existing install target count.
            if (_extSoftInstallVM.IProExtEditVisible != System.Windows.Visibility.Visible) {
                // Add a device-specific extension software version
                var existDevInstallTargetCount = 0;
                var existDevList = _mainModel.GetExistExtPartnerAppCount(targetDevInfoList);
                if (existDevList.Count > 0) {
                    existDevInstallTargetCount += existDevList[0];
                }
                // Append extension application information to the device information at execution
                _mainModel.SetDevInfoFromExtPartnerAppInfo(ref targetDevInfoList, (int)SelectExtFileType.installFileType, existDevInstallTargetCount, false);
            } else {
                // Append extension application information to the device information at execution
                _mainModel.SetDevInfoFromExtAppInfo(ref targetDevInfoList, (int)SelectExtFileType.installFileType);
            }

            // Restoration FWUP directory settings
            _mainModel.SetDirectInstallPath(ref targetDevInfoList);

            // The emptiness check comes after all the filtering and info-append steps, so a device
            // removed by any of those steps counts as absent.
            if (targetDevInfoList.Count <= 0) {
                // If execution target device does not exist, device information None window is displayed.
                MsgDeviceNone();
                return;
            }

            // Check that the extension file exists
            if (!_mainModel.ExistsExtFile()) {
                MsgBoxWarning(_mainModel.GetWord(WordResources.COMMON_ERROR),
                    _mainModel.GetWord(WordResources.MAINWINDOW_EXT_SOFT_INSTALL_FROMFILE_OUTSIDE), System.Windows.MessageBoxButton.OK);
                _isProcessing = false;
                return;
            }

            // Create execution device list window
            OpenProgressDevListWindow(WordResources.DEVICE_LIST_EXT_SOFT_INSTALL, _mainModel.GetItemData_ProgressDevListWindowView(targetDevInfoList)
                , WordResources.TOOLTIP_MESSAGE_EXECUTED, System.Windows.Visibility.Collapsed);

            // Generate extended software installation process
            _cancelTokenSrc = new System.Threading.CancellationTokenSource();
            var extSoftModel = _mainModel.MakeExtSoftManagementModel(targetDevInfoList, _cancelTokenSrc);

            // build a process
            extSoftModel.SetMode(ExtSoftManagementModel.MODE.InstallDirect);
            // These callbacks update the progress device list window and end the run. They must be
            // set before ProcessStart, or early state changes would not be reported.
            extSoftModel.CallbackChangedExecuteState = ProccessStateCallBack;
            extSoftModel.CallbackEndProcess = ProccessEndCallBack;

            // update processID
            _lastTimeProcess = ProcessID.ExtensionInstallDirect;

            // Start the process
            extSoftModel.ProcessStart();
        }

        /// <summary>
        /// Open extension soft issuing login window
        /// </summary>
        /// <param name="targetIDList">serialized identifier list</param>
        private void ExtSoftOpenLoginWindow(List<int> targetIDList = null){
            
            // Set the screen information for the key issue window in the main model
            _mainModel.SetItemData_ExtSoftKeyIssueView(_extSoftKeyIssueVM.GetItemData());

            // Updates the device list status
            ReflectDevListStatus();
            
            // Device descent list creation
            List<TargetDeviceInfo> targetDevInfoList = null;
            if (targetIDList == null) {
                // Devices are added from the serial number tab only when that tab is the one
                // currently shown.
                targetDevInfoList = _mainModel.MakeTargetDeviceList(true, true, true, 0, GetChangedTabPage() == WordResources.MAINWINDOW_SERIAL_NUMBER);
            } else {
                // Create execution target device list
                targetDevInfoList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            // Target device list creation (extension software / consolidation FWUP targeted models only)
            targetDevInfoList = _mainModel.FilterTargetExtSoftDevList(targetDevInfoList);

            // Append extension application information to the device information at execution
            targetDevInfoList = _mainModel.FilterTargetExtSoftInfoChangegd(targetDevInfoList, (int)SelectExtFileType.keyFileType, ProcessID.ExtensionKeyIssue
                , -1, _extSoftKeyIssueVM.SelectPartnerAppKeyEntry, -1);

            // The key source depends on the selection. For an iPRO key entry the iPRO app
            // information is used; otherwise partner app information is used, with kind 0.
            if (_extSoftKeyIssueVM.SelectIProKeyEntry) {
                _mainModel.SetDevInfoFromExtAppInfo(ref targetDevInfoList, (int)SelectExtFileType.keyFileType);
            } else {
                _mainModel.SetDevInfoFromExtPartnerAppInfo(ref targetDevInfoList, (int)SelectExtFileType.keyFileType, 0, false);
            }

            if (targetDevInfoList.Count <= 0) {
                // If execution target device does not exist, device information None window is displayed.
                MsgDeviceNone();
                return;
            }

            //open login window
            _extSoftLoginWindowVM = new ExtSoftLoginWindowViewModel(650, 360, AcWpfDefine.Margin20pxW, AcWpfDefine.Margin10pxH);
            _extSoftLoginWindowVM.AdminConsoleEvent += this.AdminConsoleEventProcess;

            var itemDataList = _mainModel.GetItemData_ExtSoftKeyIssueLoginView();
            _extSoftLoginWindowVM.SetItemData(itemDataList);

            // A confirmation and the key issue follow only when the login window returns true.
            // Cancelling the login does nothing further.
            if (AcWpfUtility.OpenSimpleWindowView(_extSoftLoginWindowVM, WordResources.LOGIN_WINDOW_TITLE, Utility.GetWindowIcon(), _mainWindow, _mainModel.ThemeLorD)) {

                // Display confirmation dialog
                MessageBoxManager msgBox = new MessageBoxManager() {
                    ThemeType = _mainModel.ThemeLorD,
                    WindowTitle = _mainModel.GetWord(WordResources.COMMON_CONFIRMATION),
                    TextMessage = _mainModel.GetWord(WordResources.CONFIRM_ALL_DEV_INSTALL_KEY),
                    MsgBoxButton = System.Windows.MessageBoxButton.YesNo,
                    MsgBoxImage = System.Windows.MessageBoxImage.Information,
                };

                // Confirmation return
                if (msgBox.OpenMessageBox() == System.Windows.MessageBoxResult.No) {
                    // If you choose not to proceed with the process
                    return;
                }

                // Add entry information to the executing device information
                List<ViewItemData> AuthenticationInfoVM = _extSoftLoginWindowVM.GetItemData();
                // Save option settings
                _mainModel.SetSaveOptionInfo(AuthenticationInfoVM);
                // The entered authentication data is copied into every target device's information
                // before the issue starts. The option settings are saved first.
                _mainModel.SetItemData_ExtSoftKeyIssueLoginView(ref targetDevInfoList, AuthenticationInfoVM);

                // Carry out issuing key installation.
                ExtKeyIssue_StartKeyIssue(targetDevInfoList);
            }
        }

        /// <summary>
        /// Carry out key issuing installation.
        /// </summary>
        /// <param name="devInfos">Deice Information</param>
        private void ExtKeyIssue_StartKeyIssue(List<TargetDeviceInfo> devInfos) {

            // Display execution screen
            string progressText = _mainModel.GetWord(WordResources.COMMON_PROGRESS);
            // Key issue uses the simple progress window rather than the device list window. For
            // this reason it has its own state and end callbacks.
            OpenProgressWindow(WordResources.PROGRESS_WINDOW_TITLE, _mainWindow, progressText);

            _cancelTokenSrc = new System.Threading.CancellationTokenSource();

            var extSoftModel = _mainModel.MakeExtSoftManagementModel(devInfos, _cancelTokenSrc);

            // build a process
            extSoftModel.SetMode(ExtSoftManagementModel.MODE.KeyIssue);
            extSoftModel.CallbackChangedExecuteState = ExtKeyIssue_ProccessStateCallBack;
            extSoftModel.CallbackEndProcess = ExtKeyIssue_ProccessEndCallBack;

            // update processID
            _lastTimeProcess = ProcessID.ExtensionKeyIssue;

            // Start the process
            extSoftModel.ProcessStart();
        }

        /// <summary>
        /// Accumulating the number of completed processing for key issuing processing (ProgressWindow)
        /// </summary>
        /// <param name="deviceInfo">device Information</param>
        private void ExtKeyIssue_ProccessStateCallBack(TargetDeviceInfo deviceInfo) {
            _mainModel.ExtKeyIssue_CompletedWork(deviceInfo);
        }

        /// <summary>
        /// key issuing the End Procedure for the extension application。
        /// </summary>
        ///<remarks> 
        /// If it ends normally, it will display completion.
        /// Otherwise, it will display error dialog.
        ///</remarks> 
        private void ExtKeyIssue_ProccessEndCallBack() {
            // The token source is disposed and set to null before the UI is updated, so a later
            // run starts without an old source.
            if (_cancelTokenSrc != null) {
                _cancelTokenSrc.Dispose();
                _cancelTokenSrc = null;
            }
            CloseProgressWindow();

            _isProcessing = false;

            // Update device list display
            DispDeviceListData();

            // The error count is read to choose between the error message and the completion
            // message. It is then reset so that the next run starts from zero.
            if (_mainModel.IsExistErrDev()) {
                // If there are devices that ended in error
                new MessageBoxManager() {
                    ThemeType = _mainModel.ThemeLorD,
                    WindowTitle = _mainModel.GetWord(WordResources.COMMON_ERROR),
                    TextMessage = _mainModel.GetWord(WordResources.MAINWINDOW_EXT_SOFT_KEY_ISSUE_ERROR),
                    MsgBoxButton = System.Windows.MessageBoxButton.OK,
                    MsgBoxImage = System.Windows.MessageBoxImage.Warning
                }.OpenMessageBox();
            } else {
                // Display completion dialog
                new MessageBoxManager() {
                    ThemeType = _mainModel.ThemeLorD,
                    WindowTitle = _mainModel.GetWord(WordResources.COMMON_CONFIRMATION),
                    TextMessage = _mainModel.GetWord(WordResources.TOOLTIP_MESSAGE_EXECUTED),
                    MsgBoxButton = System.Windows.MessageBoxButton.OK,
                    MsgBoxImage = System.Windows.MessageBoxImage.Information,
                }.OpenMessageBox();
            }
            _mainModel.ResetErrDevCount();
        }

        /// <summary>
        /// Carry out key entry installation.
        /// </summary>
        /// <param name="targetIDList">serialized identifier list</param>
        private void ExtKeyEntry_StartKeyEntry(List<int> targetIDList = null) {

            // Set the screen information for the key entry window in the main model
            _mainModel.SetItemData_ExtSoftKeyEntryView(_extSoftKeyEntryVM.GetItemData());

            // Updates the device list status
            ReflectDevListStatus();

            // Device descent list creation
            List<TargetDeviceInfo> targetDevInfoList = null;
            if (targetIDList == null) {
                targetDevInfoList = _mainModel.MakeTargetDeviceList(true, true, true, 0, GetChangedTabPage() == WordResources.MAINWINDOW_SERIAL_NUMBER);
            } else {
                // Create execution target device list
                targetDevInfoList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            // Target device list creation (extension software / consolidation FWUP targeted models only)
            targetDevInfoList = _mainModel.FilterTargetExtSoftDevList(targetDevInfoList);
            
            // Append extension application information to the device information at execution
            targetDevInfoList = _mainModel.FilterTargetExtSoftInfoChangegd(targetDevInfoList, (int)SelectExtFileType.keyEntryFileType, ProcessID.ExtensionKeyEntry
                , -1, _extSoftKeyEntryVM.SelectPartnerAppKeyEntry, -1);

            if (_extSoftKeyEntryVM.SelectIProKeyEntry) {
                _mainModel.SetDevInfoFromExtAppInfo(ref targetDevInfoList, (int)SelectExtFileType.keyEntryFileType);
            } else {
                _mainModel.SetDevInfoFromExtPartnerAppInfo(ref targetDevInfoList, (int)SelectExtFileType.keyEntryFileType, 0, false);
            }

            if (targetDevInfoList.Count <= 0) {
                // If execution target device does not exist, device information None window is displayed.
                MsgDeviceNone();
                return;
            }

            // Create execution device list window
            OpenProgressDevListWindow(WordResources.DEVICE_LIST_EXT_SOFT_KEY_ENTRY, _mainModel.GetItemData_ProgressDevListWindowView(targetDevInfoList)
                , WordResources.TOOLTIP_MESSAGE_EXECUTED, System.Windows.Visibility.Collapsed);

            // Generate extended software installation process
            _cancelTokenSrc = new System.Threading.CancellationTokenSource();
            var extSoftModel = _mainModel.MakeExtSoftManagementModel(targetDevInfoList, _cancelTokenSrc);

            // build a process
            extSoftModel.SetMode(ExtSoftManagementModel.MODE.KeyEntry);
            extSoftModel.CallbackChangedExecuteState = ProccessStateCallBack;
            extSoftModel.CallbackEndProcess = ProccessEndCallBack;

            // update processID
            _lastTimeProcess = ProcessID.ExtensionKeyEntry;

            // Start the process
            extSoftModel.ProcessStart();
        }

        /// <summary>
        /// Implement extended software uninstall and key deletion (all programs)
        /// </summary>
        /// <param name="mode">Execution mode</param>
        private void ExtUninstall_UninsOrDeleteKey(ProcessID mode, List<int> targetIDList = null) {
            // The confirmation is shown before any device list is built, so answering No leaves
            // the model and the device status untouched.
            var msgBox = new MessageBoxManager();
            msgBox.ThemeType = _mainModel.ThemeLorD;
            msgBox.WindowTitle = _mainModel.GetWord(WordResources.COMMON_CONFIRMATION);
            bool allAppUninstall = false;
            // Display confirmation dialog
            if (_extSoftUnInstallVM.PnliPROAppVisible == System.Windows.Visibility.Visible &&
                _extSoftUnInstallVM.SelectAllAppUnInstall)
            {
                msgBox.TextMessage = _mainModel.GetWord(WordResources.CONFIRM_ALL_APP_UNINSTALL);
                allAppUninstall = true;
            }
            else
            {
                msgBox.TextMessage = _mainModel.GetWord(WordResources.CONFIRM_UNINSTALL);
            }
            msgBox.MsgBoxButton = System.Windows.MessageBoxButton.YesNo;
            msgBox.MsgBoxImage = System.Windows.MessageBoxImage.Information;

            // Confirmation return
            if (msgBox.OpenMessageBox() == System.Windows.MessageBoxResult.No) {
                // No need to proceed if you select No
                return;
            }

            // Set the screen information for the extended software uninstall window in the main model
            _mainModel.SetItemData_ExtSoftUninstallView(_extSoftUnInstallVM.GetItemData());

            // Updates the device list status
            ReflectDevListStatus();
            // Device descent list creation
            List<TargetDeviceInfo> targetDevInfoList = null;
            if (targetIDList == null){
                targetDevInfoList = _mainModel.MakeTargetDeviceList(true, true, true, 0, GetChangedTabPage() == WordResources.MAINWINDOW_SERIAL_NUMBER);
            } else {
                // Create execution target device list
                targetDevInfoList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            // Target device list creation (extension software / consolidation FWUP targeted models only)
            targetDevInfoList = _mainModel.FilterTargetExtSoftDevList(targetDevInfoList);

            // -1 means no kind is selected. Only uninstall mode sets a kind: the iPRO app kind
            // when single-app uninstall is chosen, otherwise the partner app kind when that panel
            // is visible.
            Int32 selectAppExtKindId = -1;
            Int32 selectKeyExtKindId = -1;
            if (mode == ProcessID.ExtensionUnInstall) {
                if(_extSoftUnInstallVM.PnliPROAppVisible == System.Windows.Visibility.Visible &&
                    _extSoftUnInstallVM.SelectUninstall) {
                    selectAppExtKindId = _extSoftUnInstallVM.SelectExtKindId;
                } else {
                    if (_extSoftUnInstallVM.PnlPartnerAppVisible == System.Windows.Visibility.Visible) {
                        selectKeyExtKindId = _extSoftUnInstallVM.PartnerAppSelectExtKindId;
                    }
                }
                
            }

            // Append extension application information to the device information at execution
            if (_extSoftUnInstallVM.PnlPartnerAppVisible == System.Windows.Visibility.Visible) {
                _mainModel.SetDevInfoFromExtPartnerAppInfo(ref targetDevInfoList, (int)SelectExtFileType.uninstallFileType, selectKeyExtKindId, false);
            }
            else
            {
                _mainModel.SetDevInfoFromExtAppInfo(ref targetDevInfoList, (int)SelectExtFileType.uninstallFileType);
                if (allAppUninstall)
                {
                    _mainModel.SetDevInfoFromExtPartnerAppInfo(ref targetDevInfoList, (int)SelectExtFileType.uninstallFileType, selectKeyExtKindId, msgBox.MsgBoxButton == System.Windows.MessageBoxButton.YesNo);
                }
            }
            // Append extension application information to the device information at execution
            targetDevInfoList = _mainModel.FilterTargetExtSoftInfoChangegd(targetDevInfoList, (int)SelectExtFileType.uninstallFileType, mode
                , selectAppExtKindId, _extSoftUnInstallVM.PnlPartnerAppVisible == System.Windows.Visibility.Visible, selectKeyExtKindId, _extSoftUnInstallVM.PnlAiRelayVisible == System.Windows.Visibility.Visible, allAppUninstall);

            // A false result from SetDevInfoFromUpdata cancels the run and clears _isProcessing.
            // The empty-list check that follows covers the case where the call succeeds but no
            // devices are left.
            if (!_mainModel.SetDevInfoFromUpdata(ref targetDevInfoList)) {
                // Not eligible for execution, so cancel
                MsgDeviceNone();
                _isProcessing = false;
                return;
            }

            if (targetDevInfoList.Count <= 0) {
                // If execution target device does not exist, device information None window is displayed.
                MsgDeviceNone();
                return;
            }

            // Create execution device list window
            var devListVMList = new List<ViewItemData>();
            // Uninstall uses the extension-install style device list view, and key deletion uses
            // the plain device list view.
            if (mode == ProcessID.ExtensionUnInstall){
                devListVMList = _mainModel.GetItemData_ProgressDevListExtSoftInstallWindowView(targetDevInfoList);
            } else {
                devListVMList = _mainModel.GetItemData_ProgressDevListWindowView(targetDevInfoList);
            }
            OpenProgressDevListWindow(WordResources.DEVICE_LIST_EXT_SOFT_UNINSTALL, devListVMList
                , WordResources.TOOLTIP_MESSAGE_EXECUTED, System.Windows.Visibility.Collapsed);

            // Generate extended software update process
            _cancelTokenSrc = new System.Threading.CancellationTokenSource();
            var extSoftModel = _mainModel.MakeExtSoftManagementModel(targetDevInfoList, _cancelTokenSrc);

            // build a process
            if (mode == ProcessID.ExtensionUnInstall){
                extSoftModel.SetMode(ExtSoftManagementModel.MODE.UnInstall);
            } else {
                extSoftModel.SetMode(ExtSoftManagementModel.MODE.KeyDelete);
            }
            
            extSoftModel.CallbackChangedExecuteState = ProccessStateCallBack;
            extSoftModel.CallbackEndProcess = ProccessEndCallBack;
            // Only uninstall and key deletion register the per-device extension info notification
            // callbacks.
            extSoftModel.NotifiedExtInstallDevInfo = ProccessStateExtCallBack;
            extSoftModel.NotifyExtInstallDevInfoStatus = GetProccessStateExtCallBack;
            
            // update processID
            _lastTimeProcess = mode;

            // Start the process
            extSoftModel.ProcessStart();
        }

        /// <summary>
        /// Start extension software update
        /// </summary>
        /// <param name="targetIDList">serialized identifier list</param>
        private void OpenSubwindowExtensionSoftware(List<int> targetIDList = null) {

            // There is a possibility that there is residual data because tmp data is not always deleted, so when the subwindow is opened, tmp deletes all data.
            _mainModel.DeleteAllTmpDevData();

            // Updates the device list status
            ReflectDevListStatus();

            // Save Device List Of Target EXT APP Of ExtensionSoftware to Tmp
            _mainModel.SetExtensionSoftwareTargetDataToTmp(targetIDList);

            // Device descent list creation
            var targetDevInfoList = _mainModel.MakeTargetDeviceListForTmp(true,true,true);

            if (targetDevInfoList.Count <= 0) {
                // If execution target device does not exist, device information None window is displayed.
                MsgDeviceNone();
                return;
            }

            List<ViewItemData> SubWindowVM = _mainModel.GetItemData_ExtensionSoftwareView();

            // Generate VM for display subwindow
            _extensionSoftwareVM = new ExtensionSoftwareViewModel();
            _extensionSoftwareVM.SetItemData(SubWindowVM);
            _extensionSoftwareVM.AdminConsoleEvent += AdminConsoleEventProcess;

            // The subwindow is 1280 by 800. The width of the extension software page is passed in
            // so the device list host can lay out the page's edit area.
            _deviceListSubWindowVM = new DeviceListSubWindowViewModel(
                                        1280,
                                        800,
                                        _extensionSoftwareVM.ViewWidth);
            _deviceListSubWindowVM.AdminConsoleEvent += AdminConsoleEventProcess;
            _deviceListSubWindowVM.SetItemData(SubWindowVM);
            _deviceListSubWindowVM.PageViewModel = _extensionSoftwareVM;
            _deviceListSubWindowVM.SetTableToEditArea();

            // Create and open subwindow window
            var simpleWindowMng = MakeSimpleWindowMng();
            simpleWindowMng.ChildVM = _deviceListSubWindowVM;
            simpleWindowMng.TitleWordID = WordResources.EXTENSION_SOFTWARE_VM_TITLE;
            simpleWindowMng.VisibleButton = false;
            simpleWindowMng.ThemeType = _mainModel.ThemeLorD;

            // Tmp data is deleted only when the window reports false. On a true result the tmp
            // data stays for the operation that follows.
            if (!simpleWindowMng.OpenSimpleRemoveWindowView()) {

                // Tmp data cleanup
                _mainModel.DeleteAllTmpDevData();
            }
        }

        /// <summary>
        /// open extension software subwindow
        /// </summary>
        /// <param name="sender">the object that calls this method</param>
        /// <param name="e">extra date for this method</param>
        private void ExtentionUpdate_ProgressOKEvent(object sender, EventArgs e) {
            // The handler unsubscribes itself before reopening the subwindow. Without this, each
            // further update run would add another subscription, and one OK press would open the
            // subwindow several times.
            _progressDevListWinVM.AfterOKCommandEvent -= ExtentionUpdate_ProgressOKEvent;
            // finish DeviceListWindow and open ExtentionUpdateSubWindow
            OpenSubwindowExtensionSoftware(null);
        }

        /// <summary>
        /// Start extended application browser
        /// </summary>
        private void ExtApp_OpenBrowser(){

            Int32 extAppKind = _extSoftSettingVM.SelectExtKindId;

            // Updates the device list status
            ReflectDevListStatus();

            // When "Auto Scene Recognition Service Enabled ON" is checked, Setting is disabled.
            if (_mainModel.IsSelectDevInfoSupportEdgeContainerEqualsOn()) {
                string msgTextTitle = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.COMMON_CONFIRMATION);
                string msgText = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.AI_RELAY);
                MsgBoxWarning(msgTextTitle, msgText, System.Windows.MessageBoxButton.OK);
                return;
            }

            Int32 drType = _mainModel.GetExtSoftSettingDisplay(extAppKind);
            bool blAiRelay = (_extSoftSettingVM.PnlAiRelayVisible == System.Windows.Visibility.Visible);
            // A display type of 0 without the relay panel opens the browser. Every other
            // combination goes on to the configuration tool path. The setting check is skipped
            // when the relay panel is visible.
            if (drType == 0 && !blAiRelay) {
                if (!_mainModel.ExtApp_OpenBrowser(extAppKind)) {
                    // May not exist
                    string msgTextTitle = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.COMMON_ERROR);
                    string msgText = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.EXTSOFT_SETTING_BTN_MSGBOXMSG);
                    MsgBoxWarning(msgTextTitle, msgText, System.Windows.MessageBoxButton.OK);
                }
                
            } else {
                if (!blAiRelay) {
                    // A return value of 0 lets the setting continue. A value of 1 or 2 shows a
                    // specific warning. Any other non-zero value returns without a message.
                    Int32 er = _mainModel.IsExtSoftSetting(extAppKind);
                    if (er != 0) {
                        string msgTextTitle = string.Empty;
                        string msgText = string.Empty;
                        switch (er) {
                            case 1:
                                msgTextTitle = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.COMMON_ERROR);
                                msgText = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.NOTMULTICAMERA);
                                MsgBoxWarning(msgTextTitle, msgText, System.Windows.MessageBoxButton.OK);
                                break;
                            case 2:
                                msgTextTitle = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.COMMON_ERROR);
                                // The fixed value 1.5 is formatted with two decimals, giving
                                // "1.50", and is inserted into the worded maximum message.
                                msgText = string.Format(Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.SETTING_SMART_VIEW_MAX), 1.5.ToString("F2"));
                                MsgBoxWarning(msgTextTitle, msgText, System.Windows.MessageBoxButton.OK);
                                break;
                            default:
                                break;
                        }
                        return;                        
                    }
                }

                bool isCameraNetConnectionError = false;
                int channelNo = 0;
                // When this returns null, isCameraNetConnectionError and channelNo are set
                // by reference. The error flag chooses between the network-error message and the
                // general message below.
                IProConfigurationToolStartUpClass StartCameraInfo = _mainModel.GetExtSet_IProConfiglStartUpClass(extAppKind, ref isCameraNetConnectionError, ref channelNo, blAiRelay);
                
                if (StartCameraInfo != null) { // Success in carrying external app to execution targets.
                    var macAddress = StartCameraInfo.MacAddress;
                    bool startIProSettingProcess = true;

                    var isOpenProcess = false;
                    // Both levels of the dictionary are checked before indexing. The outer key is
                    // the MAC address and the inner key is the channel number; indexing a missing
                    // key would throw.
                    if (_dIProAdvancedSettingsDic.ContainsKey(macAddress)) {
                        if (_dIProAdvancedSettingsDic[macAddress].ContainsKey(StartCameraInfo.ChannelNo)) {
                            isOpenProcess = true;
                        }
                    }

                    if (isOpenProcess) {
                        // If a tool window is already running for this camera and channel, that
                        // window is brought to the front and no second process is started.
                        if (!_dIProAdvancedSettingsDic[macAddress][StartCameraInfo.ChannelNo].HasExited) {
                            SwitchToThisIProSettingWindow(_dIProAdvancedSettingsDic[macAddress][StartCameraInfo.ChannelNo].Id);
                            startIProSettingProcess = false;
                        } else {
                            // The tool process for this channel has exited, so its entry is
                            // dropped. When it was the last channel of the camera, the camera's
                            // entry and both memory-mapped file references are dropped with it.
                            // The next launch then starts from an empty state.
                            _dIProAdvancedSettingsDic[macAddress].Remove(StartCameraInfo.ChannelNo);
                            if (_dIProAdvancedSettingsDic[macAddress].Count == 0) {
                                _dIProAdvancedSettingsDic.Remove(StartCameraInfo.MacAddress);
                                if (_memoryMappedFile.ContainsKey(StartCameraInfo.MacAddress)) {
                                    _memoryMappedFile.Remove(StartCameraInfo.MacAddress);
                                }
                                if (_memoryMappedFileClose.ContainsKey(StartCameraInfo.MacAddress)) {
                                    _memoryMappedFileClose.Remove(StartCameraInfo.MacAddress);
                                }
                            }
                            else {
                                // memory information update
                                
                                var memoryData = new CameraMemoryData();
                                // The cross-process mutex named after the MAC address guards the
                                // shared memory block. The configuration tool processes for the
                                // same camera read and write this block too. The read-remove-save
                                // sequence must stay inside the lock so that no other process
                                // writes in between.
                                var mutex = IProSetting.Common.CommonFunc.LockGlobalMutex(macAddress + "iProAdvancedSettingsMemory");
                                
                                memoryData.ReadData(_memoryMappedFile[macAddress]);
                                CameraChannelNoT cameraChannelNo = (CameraChannelNoT)StartCameraInfo.ChannelNo;
                                // Only the channel whose tool process has exited is removed from
                                // the shared channel table. The other channels of the same camera
                                // keep their entries and their memory-mapped file.
                                if (memoryData.ChannelIdDic.ContainsKey(cameraChannelNo)) {
                                    memoryData.ChannelIdDic.Remove(cameraChannelNo);
                                }
                                memoryData.SaveData(_memoryMappedFile[macAddress]);
                                
                                IProSetting.Common.CommonFunc.ReleaseLockGlobalMutex(mutex);
                                
                            }
                        }
                    }

                    if (startIProSettingProcess) {
                        // Setting of IProConfigurationToolStartUpClass main
                        StartCameraInfo.IsOwnerWindowMaximized = _mainWindow.WindowState == System.Windows.WindowState.Maximized;
                        StartCameraInfo.OwnerWindowTop = _mainWindow.Top;
                        StartCameraInfo.OwnerWindowLeft = _mainWindow.Left;
                        StartCameraInfo.OwnerWindowWidth = _mainWindow.ActualWidth;
                        StartCameraInfo.OwnerWindowHeight = _mainWindow.ActualHeight;
                        StartCameraInfo.ChannelNo = channelNo;
                        OpenIProConfigurationToolProcess(StartCameraInfo);
                    }

                } else { // Failed to switch to the execution target
                    if (isCameraNetConnectionError) {
                        string msgTextTitle = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.COMMON_ERROR);
                        string msgText = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.EXTSOFT_SETTING_NETWORKERR_MSGBOXMSG);
                        MsgBoxWarning(msgTextTitle, msgText, System.Windows.MessageBoxButton.OK);
                    } else {
                        string msgTextTitle = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.COMMON_ERROR);
                        string msgText = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.EXTSOFT_SETTING_BTN_MSGBOXMSG);
                        MsgBoxWarning(msgTextTitle, msgText, System.Windows.MessageBoxButton.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Start number catch browser
        /// </summary>
        private void OpenNumberCatchBrowser(){
            // Updates the device list status
            ReflectDevListStatus();
            if(!_mainModel.OpenNumberCatchBrowser()){
                // May not exist
                string msgTextTitle = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.COMMON_ERROR);
                string msgText = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.EXTSOFT_SETTING_BTN_MSGBOXMSG);
                MsgBoxWarning(msgTextTitle, msgText, System.Windows.MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Re-analyze the result of number cath, and could be halt
        /// </summary>
        /// <param name="hasMessage">ask for confirmation before the analysis</param>
        private async void ReanalyzeNumberCatchResult(bool hasMessage){
            var msgText = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.NUMBER_CATCH_CONFIRM_REANALYZE_MSG);
            var title = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.NUMBER_CATCH_CONFIRM_REANALYZE_TITLE);
            if (hasMessage) {
                // Press the re-analysis only when CTRL is pressed first
                if(!_isCtrlKeyDown) {
                    return;
                }
                _isCtrlKeyDown = false;
                if (MsgBoxInformation(title, msgText, System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.No) {
                    return;
                }
            }
            var filterItemDataList = new List<ViewItemData>();

            // Open the progress window
            OpenProgressWindow(WordResources.PROGRESS_MSG_PROCESSING, _mainWindow, string.Empty);

            // The re-analysis runs on a worker thread so the UI thread stays free to draw the
            // progress window. Only the model call belongs inside the lambda; view-model and
            // window calls must stay after the await, which returns to the UI thread.
            var task = System.Threading.Tasks.Task.Run(() =>
            {
                // Execute re-analysis and save the result
                return _mainModel.ReanalyzeNumberCatchResult();
            });
            await task;
            // Result is read only after the await, so it is already complete and does not block.
            // An exception thrown inside the task would surface at the await, before this line.
            var isSuccess = task.Result;


            // Close the Progress window
            CloseProgressWindow();
            if(!isSuccess) {
                // If re-analysis fails, only this message is shown and the area labels and the
                // filter are not touched.
                MsgBoxWarning(_mainModel.GetWord(WordResources.COMMON_ERROR), $"構成ファイルストレージで例外が発生しました。 確認してリセットしてください。", System.Windows.MessageBoxButton.OK);
                return;
            }
            // Both area labels are reset to the "all area (select)" text, and the selected area is
            // set back to 0, before the new results are loaded.
            _numberCatchConfirmVM.SelectedArea = 0;
            _numberCatchConfirmVM.Area1NumberSelected = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.NUMBER_CATCH_CONFIRM_LABEL_ALL_AREA) + " (" + Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.NUMBER_CATCH_CONFIRM_SELECT_LABEL) + ")";
            _numberCatchConfirmVM.Area2NumberSelected = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.NUMBER_CATCH_CONFIRM_LABEL_ALL_AREA) + " (" + Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(WordResources.NUMBER_CATCH_CONFIRM_SELECT_LABEL) + ")";
            // A failure while reading the result, project name, vehicle ID or advice data only
            // shows a warning. The view is still filled with whatever was added to
            // filterItemDataList before the failure, which may be an empty list.
            try {
                // Update of filter and display contents
                // Reset the filter once (need to re-extract with all select)
                _numberCatchConfirmVM.FilterColId = 0;

                // Refresh display contents
                _numberCatchConfirmVM.FilterColId = -1;

                // Updating the result
                filterItemDataList.AddRange(_mainModel.GetResultCsvData_NumberCatchConfirmView(_mainModel.LoadLprResultFileCopy_NumberCatchConfirmView()));

                // Update of project name
                var resultList = new List<ViewItemData>();
                var viewItemDataProjectName = new ViewItemData();
                viewItemDataProjectName.ItemID = AcWpfDefine.CommonTag_ProjectName;
                viewItemDataProjectName.Value = _mainModel.GetResultModelProjectName();
                resultList.Add(viewItemDataProjectName);
                filterItemDataList.AddRange(resultList);

                // Updating the Full Value of Vehicle ID
                filterItemDataList.AddRange(_mainModel.GetFullVehicleIDData_NumberCatchConfirmView((int)VehicleIdAreaNumber.AREA1));
                filterItemDataList.AddRange(_mainModel.GetFullVehicleIDData_NumberCatchConfirmView((int)VehicleIdAreaNumber.AREA2));

                // Update of proposal
                filterItemDataList.AddRange(_mainModel.GetAdjustmentAreaAdviceContents_NumberCatchConfirmView(
                    _numberCatchConfirmVM.SelectedPlateTypeArea1, _numberCatchConfirmVM.SelectedAdviceNumberArea1, (int)VehicleIdAreaNumber.AREA1));
                filterItemDataList.AddRange(_mainModel.GetAdjustmentAreaAdviceContents_NumberCatchConfirmView(
                    _numberCatchConfirmVM.SelectedPlateTypeArea2, _numberCatchConfirmVM.SelectedAdviceNumberArea2, (int)VehicleIdAreaNumber.AREA2));

            } catch {
                ShowNumberCatchFileReadWarning();
            }

            _numberCatchConfirmVM.SetItemData(filterItemDataList);

            // Load the adjusted adjustment area content
            _numberCatchConfirmVM.LoadAdjustedAdjustmentAreaContent();

            // Filter the result display with area 1, all area 2, all display
            _numberCatchConfirmVM.FilterColId = 0;
            // Setting FilterColId to 0 and then to -1 makes the view model re-extract with every
            // row selected and then redraw. The result list, proposals and adjusted area content
            // must already be loaded before this, or the filter would run on stale data.
            _numberCatchConfirmVM.FilterColId = -1;
        }

        /// <summary>
        /// Start extension software update
        /// </summary>
        /// <param name="targetIDList">serialized identifier list</param>
        private void StartExtensionSoftwareUpdate(List<int> targetIDList = null) {
            // Avoiding multiple updates
            if (_isProcessing) {
                return;
            }
            _isProcessing = true;

            // Updates the device list status
            ReflectDevListStatus();

            // Device descent list creation
            List<TargetDeviceInfo> targetDevInfoList = null;

            if (targetIDList == null) {
                targetDevInfoList = _mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            } else {
                // Create execution target device list
                targetDevInfoList = _mainModel.MakeTargetDeviceList(targetIDList);
            }

            if (targetDevInfoList.Count <= 0) {
                // If execution target device does not exist, device information None window is displayed.
                MsgDeviceNone();
                _isProcessing = false;
                // When no device is eligible, the flag is cleared and the extension software
                // subwindow is reopened, so the user can pick targets again.
                OpenSubwindowExtensionSoftware(null);
                return;
            }

            // Generate extended software update process
            _cancelTokenSrc = new System.Threading.CancellationTokenSource();
            var extSoftwareModel = _mainModel.MakeExtensionSoftwareModel(targetDevInfoList, _cancelTokenSrc);
            extSoftwareModel.CallbackChangedExecuteState = ExtensionSoftwareUpdateStateCallBack;
            extSoftwareModel.CallbackEndProcess = ProccessEndCallBack;

            // Create execution device list window
            OpenProgressDevListWindow(WordResources.DEVICE_LIST_EXTENTION_UPDATE, _mainModel.GetItemData_ProgressDevListWindowView(targetDevInfoList)
                , WordResources.TOOLTIP_MESSAGE_EXECUTED, System.Windows.Visibility.Collapsed);

            // This subscribes after the progress device list window is created, because
            // _progressDevListWinVM refers to that window. Pressing OK there returns the user to
            // the extension software subwindow.
            _progressDevListWinVM.AfterOKCommandEvent += ExtentionUpdate_ProgressOKEvent;

            // Start the process
            extSoftwareModel.ProcessStart();
        }

        /// <summary>
        /// Accumulating the number of extended software update completion executions (completion when updating to the latest version)
        /// </summary>
        /// <param name="devInfo">device Information</param>
        private void ExtensionSoftwareUpdateStateCallBack(TargetDeviceInfo devInfo) {
            ProccessStateCallBack(devInfo);
            // This copies the device's tmp extension data into the main data after the shared
            // state callback has counted the device as completed.
            _mainModel.CopyExtSoft_TmpToMain(devInfo);
        }
    }
}
