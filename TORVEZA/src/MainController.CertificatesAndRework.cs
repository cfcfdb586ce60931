/*
 * Prepares and starts the camera-related jobs run from the main window, each handing a target
 * device list to a model object whose callbacks report progress back here. One method turns a
 * camera's view items and the main window's geometry into a startup object for a configuration
 * tool. Another pushes one camera-setting flag to every view model. Certificate, initialize,
 * rework and extension-install jobs each build a target list, stop with a message if it is empty,
 * then run a model. The rework wizard loops: opening it leads to BootP detection and processing,
 * and a failed detection, an empty result or the progress window's OK reopens it. These flows
 * share the _isProcessing re-entry flag, the _cancelTokenSrc field (replaced at the start of each
 * run) and _lastTimeProcess.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcRecCamCtrl.DeviceCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.TORVEZA.Model;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainController
    {
        /* Show Window View Region */
        #region
        private IProConfigurationToolStartUpClass GetEnlargeThumbnailWithApp(List<ViewItemData> list, int index, string cameraType, int channelNo, string reconfirmWhenNoImage)
        {
            // The result object is created outside the try, so if a cast or lookup throws, the
            // caller still gets an object that holds whatever fields were set before the failure.
            IProConfigurationToolStartUpClass iProConfigurationToolStartUpClass = new IProConfigurationToolStartUpClass();
            try
            {
                // These defaults (empty strings, port 80, HTTPS off) stay in the result for any
                // item ID that is absent from the list.
                string IDNo = string.Empty;
                string IpAddress = string.Empty;
                string Model = string.Empty;
                string MacAddress = string.Empty;
                string Title = string.Empty;
                string Version = string.Empty;
                int HttpPort = 80;
                bool httpsState = false;
                string onvifProfileTokenJPEG = string.Empty;
                string onvifProfileTokenH264 = string.Empty;
                string onvifPTZServiceURI = string.Empty;
                string onvifServiceURI = string.Empty;

                // Each item is matched on its ItemID alone. If an ID appears twice, the later item
                // wins, and IDs not listed fall to default and are ignored.
                foreach (ViewItemData viewData in list)
                {
                    switch (viewData.ItemID)
                    {
                        case 10132:
                            // Convert is used for the flag and the port, so a boxed string such as
                            // "8080" is accepted as well as a number. The string fields below use
                            // direct casts, so a non-string value throws and is caught by the
                            // outer catch.
                            httpsState = System.Convert.ToBoolean(viewData.Value);
                            break;
                        case 10131:
                            HttpPort = System.Convert.ToInt32(viewData.Value);
                            break;
                        case 10123:
                            var image = (Image)viewData.Value;
                            break;
                        case 10124:
                            IDNo = (string)viewData.Value;
                            break;
                        case 10125:
                            MacAddress = (string)viewData.Value;
                            break;
                        case 10126:
                            IpAddress = (string)viewData.Value;
                            break;
                        case 10128:
                            Model = (string)viewData.Value;
                            break;
                        case 10127:
                            Title = (string)viewData.Value;
                            break;
                        case 10129:
                            Version = (string)viewData.Value;
                            // A non-empty version gets a "v" prefix, so "2.10" becomes "v2.10". An
                            // empty version stays empty, so no bare "v" is produced.
                            if (Version.Length > 0)
                            {
                                Version = string.Format("v{0}", Version);
                            }
                            break;

                        case 10439:
                            onvifProfileTokenH264 = (string)viewData.Value;
                            break;
                        case 10440:
                            onvifProfileTokenJPEG = (string)viewData.Value;
                            break;
                        case 10441:
                            onvifPTZServiceURI = (string)viewData.Value;
                            break;
                        case 10442:
                            onvifServiceURI = (string)viewData.Value;
                            break;
                        default:
                            break;
                    }
                }
                // Indices of 10000 or more are reduced modulo 10000 before being used as the key
                // for the user info and DevDataDic lookups. For example, 10003 becomes 3 and 25007
                // becomes 5007, while 42 is left unchanged.
                if (index >= 10000)
                {
                    index %= 10000;
                }
                // The returned pair is used below as Item1 for the user name and Item2 for the
                // password.
                var userInfo = _mainModel.GetCameraUserInfo(index);
                iProConfigurationToolStartUpClass.No = IDNo;
                iProConfigurationToolStartUpClass.IpAddress = IpAddress;
                iProConfigurationToolStartUpClass.Model = Model;
                iProConfigurationToolStartUpClass.MacAddress = MacAddress;
                iProConfigurationToolStartUpClass.Title = Title;
                iProConfigurationToolStartUpClass.Version = Version;
                iProConfigurationToolStartUpClass.UserName = userInfo.Item1;
                iProConfigurationToolStartUpClass.Password = userInfo.Item2;
                iProConfigurationToolStartUpClass.FontName = AcCommon.SharedInstance.StdFontFaceName;
                iProConfigurationToolStartUpClass.FontSize = AcCommon.SharedInstance.FontSize14px;
                iProConfigurationToolStartUpClass.Image = "";
                iProConfigurationToolStartUpClass.OptionDataClass = _mainModel.OptionData;
                // This lookup uses the reduced index. If it throws, the empty catch swallows the
                // exception, and every assignment from here down is skipped in the returned
                // object.
                iProConfigurationToolStartUpClass.EncryptState = _mainModel.DevDataDic[index].EncryptState;
                iProConfigurationToolStartUpClass.HttpPort = HttpPort;
                iProConfigurationToolStartUpClass.HttpsState = httpsState;
                // The owner window's maximized state, position and actual size are read once, at
                // call time. Moving the main window later does not change these values.
                iProConfigurationToolStartUpClass.IsOwnerWindowMaximized = (_mainWindow.WindowState == WindowState.Maximized);
                iProConfigurationToolStartUpClass.OwnerWindowTop = _mainWindow.Top;
                iProConfigurationToolStartUpClass.OwnerWindowLeft = _mainWindow.Left;
                iProConfigurationToolStartUpClass.OwnerWindowWidth = _mainWindow.ActualWidth;
                iProConfigurationToolStartUpClass.OwnerWindowHeight = _mainWindow.ActualHeight;
                iProConfigurationToolStartUpClass.CameraType = cameraType;
                iProConfigurationToolStartUpClass.ChannelNo = channelNo;
                iProConfigurationToolStartUpClass.ToolTipDisplayTime = 4750;
                iProConfigurationToolStartUpClass.ReconfirmWhenNoImage = reconfirmWhenNoImage;
                iProConfigurationToolStartUpClass.OnvifProfileTokenH264 = onvifProfileTokenH264;
                iProConfigurationToolStartUpClass.OnvifProfileTokenJPEG = onvifProfileTokenJPEG;
                iProConfigurationToolStartUpClass.OnvifPTZServiceURI = onvifPTZServiceURI;
                iProConfigurationToolStartUpClass.OnvifServiceURI = onvifServiceURI;
            }
            catch (Exception)
            {

            }
            return iProConfigurationToolStartUpClass;
        }
        #endregion
        /* Navigation Menu Using Camera Setting Begin */
        #region 
        private void CamSettingRestHome(bool isRest = true)
        {

            // The same flag goes to the main, navigation and command-bar view models and to all
            // five device-list view models, so they all hold one value. The branch below reads the
            // flag back from _navigationVM, so these assignments must come first.
            _mainVM.IsCamSettingRestEnable = isRest;
            _navigationVM.IsCamSettingRestEnable = isRest;
            _commandBarVM.IsCamSettingRestEnable = isRest;

            _deviceListVM.IsCamSettingRestEnable = isRest;
            _deviceListVM_Onvif.IsCamSettingRestEnable = isRest;

            _deviceListVM_Err.IsCamSettingRestEnable = isRest;
            _deviceListVM_Err_Onvif.IsCamSettingRestEnable = isRest;
            _deviceListVM_Ext.IsCamSettingRestEnable = isRest;

            // When the flag is off, the settings menu is closed, the flyout panels are reopened if
            // the message panel was open, and the command-bar title is reset to the generic title
            // word. When the flag is on, the command-bar menu is rebuilt for the currently
            // selected navigation menu.
            if (!_navigationVM.IsCamSettingRestEnable)
            {
                _navigationContentVM.SettingMenuOpenClose = false;
                if (_flyoutMessageVM.FlyoutMessagePanelOpen)
                {
                    _flyoutMessageVM.OpenAllPanel();
                }
                _commandBarVM.SelectTitleWord = _mainModel.GetWord((int)Word.Title);
            }
            else
            {
                ChangeCommandBerMenu(_navigationVM.NaviSelectedMenuID);
            }
        }
        #endregion
        /* Navigation Menu Using Camera Setting End */
        /* Thumbnail & PreView Using Camera Setting Begin */
        #region
        private void StartImageUpdate()
        {
            // The list holds only the currently selected thumbnail ID, so only that one device is
            // refreshed.
            List<int> devIDList = new List<int>();
            devIDList.Add(_thumbnailVM.SelectThumbnailID);

            var targetDevList = _mainModel.MakeTargetDeviceList(devIDList);
            // A new cancellation source is stored in the shared field. The other jobs in this
            // class overwrite the same field when they start.
            _cancelTokenSrc = new CancellationTokenSource();
            var model = _mainModel.MakeThumbnailModel(targetDevList, _cancelTokenSrc);
            // Both callbacks are attached before ProcessStart, so no state change raised by the
            // run is missed.
            model.CallbackChangedExecuteState = new DelegateCallbackChangedExecuteState(ImageUpdateStateCallBack);
            model.CallbackEndProcess = ImageUpdateEndCallBack;
            model.ProcessStart();
           
        }

        /// <summary>
        /// Called for each device state change. The work is wrapped in a SendOrPostCallback and
        /// passed with _context to SendEventToUI, so the view models are touched through that
        /// context and not directly on the calling thread.
        /// </summary>
        private void ImageUpdateStateCallBack(TargetDeviceInfo deviceInfo)
        {
            SendOrPostCallback callbackState = (state) =>
            {
                // Only the Success state does any work: it refreshes the preview item, then pushes
                // each JPEG-derived item from SetCameraJpeg to the thumbnail view model. All other
                // states are ignored.
                if (deviceInfo.DeviceState == AcCommon.SystemAdmin.eProgressDeviceStates.Success)
                {
                    _imagePreviewViewVM.SetItemData(_mainModel.GetItemData_ImagePreviewView(deviceInfo.Id, true));
                    var list = _mainModel.SetCameraJpeg(deviceInfo);
                    foreach (var item in list)
                    {
                        _thumbnailVM.UpdataThumbnailData(item);
                    }
                }
            };
            AcWpfUtility.SendEventToUI(_context, callbackState);
        }
        private void ImageUpdateEndCallBack()
        {
        }
        #endregion
        /* Thumbnail & PreView Using Camera Setting End */


        #region
        private void CreateCrtKeyByHttps(List<int> targetIDList = null)
        {
            // The certificate methods below share one flow: refresh the device list status, build
            // the targets from explicit IDs or from the device list, stop with a "no device"
            // message if the list is empty, then hand the list to the model with the main window
            // as owner.
            List<TargetDeviceInfo> targetDevList = null;
            ReflectDevListStatus();
            if (targetIDList == null)
            {
                // A null argument selects the overload with three true flags, which builds the
                // targets from the device list. Passing any list, even an empty one, uses those
                // IDs instead.
                targetDevList = _mainModel.MakeTargetDeviceList(true, true, true);
            }
            else
            {
                targetDevList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            if (targetDevList.Count <= 0)
            {
                MsgDeviceNone();
                // These certificate methods never set _isProcessing themselves. On the empty path,
                // they still clear it, which releases a guard that a caller may have set.
                _isProcessing = false;
                return;
            }
            // This method and CertificateMngConfirm do not call SetItemData_CertManagementView, so
            // the model works with whatever certificate view data it last received.
            _mainModel.CreateCrtKeyByHttps(targetDevList, _mainWindow);
        }
        private void CreateCaProcessByHttps(List<int> targetIDList = null)
        {
            List<TargetDeviceInfo> targetDevList = null;
            ReflectDevListStatus();
            if (targetIDList == null)
            {
                targetDevList = _mainModel.MakeTargetDeviceList(true, true, true);
            }
            else
            {
                targetDevList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            if (targetDevList.Count <= 0)
            {
                MsgDeviceNone();
                _isProcessing = false;
                return;
            }
            // The certificate view's current values are copied into the model just before the
            // operation runs, after the empty check, so nothing is copied when there are no
            // targets.
            _mainModel.SetItemData_CertManagementView(CertManagementVM.GetItemData());
            _mainModel.CreateCaProcessByHttps(targetDevList, _mainWindow);
        }
        private void InstallCaCertificateProcessByHttps(List<int> targetIDList = null)
        {
            List<TargetDeviceInfo> targetDevList = null;
            ReflectDevListStatus();
            if (targetIDList == null)
            {
                targetDevList = _mainModel.MakeTargetDeviceList(true, true, true);
            }
            else
            {
                targetDevList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            if (targetDevList.Count <= 0)
            {
                MsgDeviceNone();
                _isProcessing = false;
                return;
            }
            _mainModel.SetItemData_CertManagementView(CertManagementVM.GetItemData());
            // Same flow as the CA creation above. Only the model operation differs.
            _mainModel.InstallCaCertificateProcessByHttps(targetDevList, _mainWindow);
        }
        private void CertificateMngDeleteCa(List<int> targetIDList = null)
        {
            List<TargetDeviceInfo> targetDevList = null;
            ReflectDevListStatus();
            if (targetIDList == null)
            {
                targetDevList = _mainModel.MakeTargetDeviceList(true, true, true);
            }
            else
            {
                targetDevList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            if (targetDevList.Count <= 0)
            {
                MsgDeviceNone();
                _isProcessing = false;
                return;
            }
            _mainModel.SetItemData_CertManagementView(CertManagementVM.GetItemData());
            // The model receives the refreshed view data before the CA deletion is run.
            _mainModel.CertificateMngDeleteCa(targetDevList, _mainWindow);

        }
        private void CertificateMngConfirm(List<int> targetIDList = null)
        {
            List<TargetDeviceInfo> targetDevList = null;
            ReflectDevListStatus();
            if (targetIDList == null)
            {
                targetDevList = _mainModel.MakeTargetDeviceList(true, true, true);
            }
            else
            {
                targetDevList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            if (targetDevList.Count <= 0)
            {
                MsgDeviceNone();
                _isProcessing = false;
                return;
            }
            // No view data is pushed here. The targets and the main window are the only inputs.
            _mainModel.CertificateMngConfirm(targetDevList, _mainWindow);
        }
        private void CertificateSetHttps(List<int> targetIDList = null)
        {
            List<TargetDeviceInfo> targetDevList = null;
            ReflectDevListStatus();
            if (targetIDList == null)
            {
                targetDevList = _mainModel.MakeTargetDeviceList(true, true, true);
            }
            else
            {
                targetDevList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            if (targetDevList.Count <= 0)
            {
                MsgDeviceNone();
                _isProcessing = false;
                return;
            }
            _mainModel.SetItemData_CertManagementView(CertManagementVM.GetItemData());
            // The view data is copied first, then the model applies the HTTPS certificate setting
            // to each target.
            _mainModel.CertificateSetHttps(targetDevList, _mainWindow);
        }

        private void InstallCaCertificateProcessByIEEE802(List<int> targetIDList = null)
        {
            List<TargetDeviceInfo> targetDevList = null;
            ReflectDevListStatus();
            if (targetIDList == null)
            {
                targetDevList = _mainModel.MakeTargetDeviceList(true, true, true);
            }
            else
            {
                targetDevList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            if (targetDevList.Count <= 0)
            {
                MsgDeviceNone();
                _isProcessing = false;
                return;
            }
            _mainModel.SetItemData_CertManagementView(CertManagementVM.GetItemData());
            // The IEEE802 installs follow the same refresh, build, empty-check, copy and call
            // sequence as the HTTPS operations.
            _mainModel.InstallCaCertificateProcessByIEEE802(targetDevList, _mainWindow);
        }

        private void InstallPrikeyProcessByIEEE802(List<int> targetIDList = null)
        {
            List<TargetDeviceInfo> targetDevList = null;
            ReflectDevListStatus();
            if (targetIDList == null)
            {
                targetDevList = _mainModel.MakeTargetDeviceList(true, true, true);
            }
            else
            {
                targetDevList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            if (targetDevList.Count <= 0)
            {
                MsgDeviceNone();
                _isProcessing = false;
                return;
            }
            _mainModel.SetItemData_CertManagementView(CertManagementVM.GetItemData());
            // Same sequence as the other IEEE802 installs. Only the model call differs.
            _mainModel.InstallPrikeyProcessByIEEE802(targetDevList, _mainWindow);
        }

        private void InstallSignedProcessByIEEE802(List<int> targetIDList = null)
        {
            List<TargetDeviceInfo> targetDevList = null;
            ReflectDevListStatus();
            if (targetIDList == null)
            {
                targetDevList = _mainModel.MakeTargetDeviceList(true, true, true);
            }
            else
            {
                targetDevList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            if (targetDevList.Count <= 0)
            {
                MsgDeviceNone();
                _isProcessing = false;
                return;
            }
            _mainModel.SetItemData_CertManagementView(CertManagementVM.GetItemData());
            // Same sequence. Only the final model call differs.
            _mainModel.InstallSignedProcessByIEEE802(targetDevList, _mainWindow);
        }

        private void StartCertificateMngModel(List<int> targetIDList = null)
        {
            // Every early return below resets _isProcessing. On the path that starts the model,
            // the flag is still set when this method returns.
            if (_isProcessing) return; // prevent re-entry
            _isProcessing = true;
            ReflectDevListStatus();
            // Unlike the methods above, the view data is pushed before the target list is built,
            // so it is copied even when no device is selected.
            _mainModel.SetItemData_CertManagementView(CertManagementVM.GetItemData());
            List<TargetDeviceInfo> targetDevList = null;
            if (targetIDList == null)
            {
                targetDevList = _mainModel.MakeTargetDeviceList(true, true, true);
            }
            else
            {
                targetDevList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            if (targetDevList.Count <= 0)
            {
                MsgDeviceNone();
                _isProcessing = false;
                return;
            }
            // The model and its callbacks are set up before the CA-file check. If the file is
            // missing, that model is dropped without ever being started.
            _cancelTokenSrc = new CancellationTokenSource();
            _mainModel.SetCertificateData(targetDevList);
            var certMngModel = _mainModel.MakeCertificateMngModel(targetDevList, _cancelTokenSrc);
            certMngModel.CallbackChangedExecuteState = ProccessStateCallBack;
            certMngModel.CallbackEndProcess = ProccessEndCallBack;
            // A missing CA file shows a warning, clears the guard and stops before any progress
            // window opens.
            if (!_mainModel.ExistsCertMngCaFileFile())
            {
                MsgBoxWarning(_mainModel.GetWord((int)Word.TITLE_WINDOW), _mainModel.GetWord((int)Word.NOTICE_NOT_EXIST_CA_CERTIFICATE), MessageBoxButton.OK);
                _isProcessing = false;
                return;
            }
            // The progress window is opened before ProcessStart, so it already exists when the
            // first state callback reaches it.
            OpenProgressDevListWindow((int)Word.CAPTION_WINDOW296, _mainModel.GetItemData_ProgressDevListWindowView(targetDevList)
                , (int)Word.WINDOW_HEADER_MODEL_LIST, Visibility.Collapsed);
            // This records which kind of job ran most recently.
            _lastTimeProcess = ProcessID.Certificate;
            certMngModel.ProcessStart();


        }
        #endregion
        /* Navigation Menu Using Initialize Setting Begin */
        #region
        private void StartInitializeSetting(int maintMode, List<int> targetIDList = null)
        {
            if (_isProcessing) return; // prevent re-entry
            _isProcessing = true;
            ReflectDevListStatus();
            List<TargetDeviceInfo> targetDevList = null;
            if (targetIDList == null)
            {
                targetDevList = _mainModel.MakeTargetDeviceList(true, true, true);
            }
            else
            {
                targetDevList = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            if (targetDevList.Count <= 0)
            {
                MsgDeviceNone();
                _isProcessing = false;
                return;
            }
            string strTitleWindow = _mainModel.GetWord((int)Word.TITLE_WINDOW_CONFIRM);
            string strConfMesg = string.Empty;
            // Picks the confirmation text for the mode. INITIALIZE_ALL and
            // INITIALIZE_ALL_WITH_SYSLOG share the same text. Any mode not listed, such as NONE,
            // leaves the text empty.
            switch (maintMode)
            {
                case (int)AC.PSS.InitMode.INITIALIZE_SETTING:
                    strConfMesg = _mainModel.GetWord((int)Word.CONF_INITIALIZED);
                    break;

                case (int)AC.PSS.InitMode.INITIALIZE_WEB_CACHE:
                    strConfMesg = _mainModel.GetWord((int)Word.CONF_INITIALIZED_WEB_CACHE);
                    break;
                case (int)AC.PSS.InitMode.INITIALIZE_ALL:
                    strConfMesg = _mainModel.GetWord((int)Word.CONF_INITIALIZED_OF_SETTING_VALUE);
                    break;

                case (int)AC.PSS.InitMode.INITIALIZE_RESTART:
                    strConfMesg = _mainModel.GetWord((int)Word.CONF_INITIALIZED_OF_RESTART);
                    break;

                case (int)AC.PSS.InitMode.INITIALIZE_ALL_WITH_SYSLOG:
                    strConfMesg = _mainModel.GetWord((int)Word.CONF_INITIALIZED_OF_SETTING_VALUE);
                    break;

                case (int)AC.PSS.InitMode.INITIALIZE_RESET:
                    strConfMesg = _mainModel.GetWord((int)Word.CONF_INITIALIZED_OF_RESET);
                    break;


            }
            // A dialog appears only when there is a text, and answering No clears the guard and
            // returns. With an empty text the job starts without asking: for example, mode NONE
            // runs straight away, and ChangeProcessID records it as BackFocus.
            if (strConfMesg.Length > 0 && MsgBoxInformation(strTitleWindow, strConfMesg, MessageBoxButton.YesNo) == MessageBoxResult.No)
            {
                _isProcessing = false;
                return;
            }
            _cancelTokenSrc = new CancellationTokenSource();
            // The mode is passed into the model as well, so the same model type serves every
            // initialize variant.
            var settingModel = _mainModel.MakeInitializeSettingModel(targetDevList, _cancelTokenSrc, maintMode);
            // The state callback is wrapped by InitializeSettingStateCallBack, so each device's
            // post-maintenance update runs before the shared progress handling.
            settingModel.CallbackChangedExecuteState = InitializeSettingStateCallBack;
            settingModel.CallbackEndProcess = ProccessEndCallBack;
            OpenProgressDevListWindow((int)Word.CAPTION_WINDOW101, _mainModel.GetItemData_ProgressDevListWindowView(targetDevList)
                , (int)Word.WINDOW_HEADER_MODEL_LIST, Visibility.Collapsed);
            // The mode is translated into a ProcessID before the run starts, so _lastTimeProcess
            // is already set when the callbacks arrive.
            _lastTimeProcess = ChangeProcessID(maintMode);
            settingModel.ProcessStart();
        }

        private void InitializeSettingStateCallBack(TargetDeviceInfo devInfo)
        {
            // The model updates its data for this device first, then the shared progress callback
            // runs on the updated data.
            _mainModel.AfterMaintenanceMode(devInfo);
            ProccessStateCallBack(devInfo);
        }
        /// <summary>
        /// Maps an initialize mode to a ProcessID. Modes not listed return Unkown. NONE maps to
        /// BackFocus even though StartInitializeSetting has no confirmation text for it.
        /// </summary>
        private ProcessID ChangeProcessID(int maintMode)
        {
            var process = ProcessID.Unkown;
            switch (maintMode)
            {
                case (int)AC.PSS.InitMode.INITIALIZE_SETTING:
                    process = ProcessID.InitialData;
                    break;

                case (int)AC.PSS.InitMode.INITIALIZE_WEB_CACHE:
                    process = ProcessID.InitialHtml;
                    break;
                case (int)AC.PSS.InitMode.INITIALIZE_ALL:
                    process = ProcessID.InitialAll;
                    break;
                case (int)AC.PSS.InitMode.NONE:
                    process = ProcessID.BackFocus;
                    break;
                case (int)AC.PSS.InitMode.INITIALIZE_RESTART:
                    process = ProcessID.InitialRestart;
                    break;
                case (int)AC.PSS.InitMode.INITIALIZE_ALL_WITH_SYSLOG:
                    process = ProcessID.InitialAllWithSyslog;
                    break;
                case (int)AC.PSS.InitMode.INITIALIZE_RESET:
                    process = ProcessID.InitialReset;
                    break;
                default:
                    break;
            }
            return process;
        }
        #endregion
        /* Navigation Menu Using Initialize Setting End */

        #region Rework 기능

        /// <summary>
        /// Rework 마법사 Window를 open 한다.
        /// </summary>
        private void OpenReworkWizard()
        {
            // Reads the connect mode from the wizard's item data; if several items match, the last
            // one wins. If none matches, _reworkConnectMode keeps the value it held before.
            var itemDataList = _mainModel.GetItemData_ReworkWizardView();
            foreach(ViewItemData itemData in itemDataList)
            {
                if (itemData.ItemID == (int)DataItem.ReworkConnectMode)
                {
                    _reworkConnectMode = (string)itemData.Value;
                }
            }
            // Only DHCP or ADVANCED lets the wizard open. Any other value, including a leftover
            // earlier value, shows a configuration warning and clears the guard.
            if (_reworkConnectMode != AC.PSS.ReworkConnectMode.DHCP && _reworkConnectMode != AC.PSS.ReworkConnectMode.ADVANCED)
            {
                MsgBoxWarning(_mainModel.GetWord((int)Word.TITLE_WINDOW), _mainModel.GetWord((int)Word.RW_NETWORK_CONFIGURATION_ERROR), MessageBoxButton.OK);
                _isProcessing = false;
                return;
            }
            // A new view model is created each time the wizard opens, and the event handler is
            // attached to that new instance.
            _reworkWizardVM = new ReworkWizardViewModel();
            _reworkWizardVM.AdminConsoleEvent += AdminConsoleEventProcess;
            // The item data is fetched again to fill the new view model, separately from the list
            // used for the mode check above.
            _reworkWizardVM.SetItemData(_mainModel.GetItemData_ReworkWizardView());
            // The edited values are written back and detection starts only when
            // OpenSimpleWindowView returns true. Otherwise the rework flow ends here.
            if (AcWpfUtility.OpenSimpleWindowView(_reworkWizardVM, (int)Word.CAPTION_WINDOW335, Utility.GetWindowIcon(), _mainWindow, _mainModel.ThemeLorD))
            {
                _mainModel.SetItemData_ReworkWizardView(_reworkWizardVM.GetItemData());
                StartReworkDeviceDetect();
            }
        }

        /// <summary>
        /// Rework 마법사의 Device 검색을 시작한다.
        /// Mode는 BootP
        /// </summary>
        private void StartReworkDeviceDetect()
        {
            // The progress window is closed in the completion handler on both the failure path and
            // the success path.
            OpenProgressWindow((int)Word.CAPTION_WINDOW174, _mainWindow);
            // The PC's NIC data is refreshed, and its address shown, before detection starts.
            _mainModel.UpdatePCNicData();
            _mainVM.NicIPAddr = _mainModel.GetNicIPSubString();
            var model = _mainModel.MakeDeviceDetect();
            // The completion handler is attached before ProcessStart, which runs detection in
            // BootP mode.
            model.DeviceDetectionCompleted += ReworDeviceDetectionCompletedProcess;
            model.ProcessStart(DeviceDetectModel.IDeviceDetectMode.BootP);
        }

        private void ReworDeviceDetectionCompletedProcess(object sender, EventArgs e)
        {
            var model = sender as DeviceDetectModel;
            // Any result other than OK shows a message: CANCELED shows the NIC-disconnected text,
            // and every other failure shows the packet send/receive text. The progress window is
            // then closed and the wizard reopened, so the loop starts again from its first step.
            if (model.Result != AC.Result.OK)
            {
                MessageBoxManager msgBox = new MessageBoxManager();
                msgBox.ThemeType = _mainModel.ThemeLorD;
                msgBox.WindowTitle = _mainModel.GetWord((int)Word.TITLE_WINDOW);
                msgBox.MsgBoxButton = MessageBoxButton.OK;
                msgBox.MsgBoxImage = MessageBoxImage.Exclamation;
                if(model.Result == AC.Result.CANCELED)
                {
                    msgBox.TextMessage = _mainModel.GetWord((int)Word.RW_NIC_DISCONNECTED);
                    msgBox.OpenMessageBox();


                }else
                {
                    msgBox.TextMessage = _mainModel.GetWord((int)Word.FAILURE_SEND_OR_RECEIVE_PACKET);
                    msgBox.OpenMessageBox();
                }
                CloseProgressWindow();
                OpenReworkWizard();
                return;
            }
            // The detected devices are stored in the model first, because
            // MakeTargetDeviceListForRework builds the rework targets from them.
            _mainModel.SetDetectData(model.DetectDeviceList);
            var targetDevList = _mainModel.MakeTargetDeviceListForRework();
            CloseProgressWindow();
            // A non-empty list starts the rework run. An empty list shows the "no device" message
            // and reopens the wizard.
            if (targetDevList.Count > 0)
            {
                StartReworkWizard(targetDevList);
            }
            else
            {
                MsgDeviceNone();
                OpenReworkWizard();
            }
        }

        /// <summary>
        /// Rework 마법사 처리를 시작한다.
        /// </summary>
        /// <param name="devList">Target 장치 List</param>
        private void StartReworkWizard(List<TargetDeviceInfo> devList)
        {
            _cancelTokenSrc = new CancellationTokenSource();
            // The model is built with a fresh cancellation source that replaces the shared one.
            var model = _mainModel.MakeReworkWizardModel(devList, _cancelTokenSrc);
            model.CallbackChangedExecuteState = ProccessStateCallBack;
            model.CallbackEndProcess = ReworkWizardEndCallBack;
            OpenProgressDevListWindow((int)Word.CAPTION_WINDOW335, _mainModel.GetItemData_ProgressDevListWindowView(devList)
                , (int)Word.WINDOW_HEADER_MODEL_LIST, Visibility.Collapsed);
            // The OK handler is attached after the progress window opens.
            // ReworkWizard_ProgressOKEvent detaches itself, so each run leaves exactly one
            // subscription.
            _progressDevListWinVM.AfterOKCommandEvent += ReworkWizard_ProgressOKEvent;
            _lastTimeProcess = ProcessID.Certificate;
            model.ProcessStart();
        }
        /// <summary>
        /// The end of the run is sent through _context with SendEventToUI before the shared end
        /// handling runs. The certificate flow, by contrast, assigns ProccessEndCallBack directly.
        /// </summary>
        private void ReworkWizardEndCallBack()
        {
            SendOrPostCallback callbackState = (state) =>
            {
                ProccessEndCallBack();
            };
            AcWpfUtility.SendEventToUI(_context, callbackState);
        }
        private void ReworkWizard_ProgressOKEvent(object sender, EventArgs e)
        {
            // Detaching first means repeated runs never stack handlers, so one OK reopens the
            // wizard exactly once.
            _progressDevListWinVM.AfterOKCommandEvent -= ReworkWizard_ProgressOKEvent;
            OpenReworkWizard();
        }
        #endregion

        #region Ext Softwear Managemant 

        /// <summary>
        /// Does nothing unless the current menu is one of the six extension-software menus. For
        /// those menus, it fetches item data for the selected model and that menu, then sends it to
        /// the view model matching the menu.
        /// </summary>
        private void UpdateExtSoftDevData()
        {
            bool exteraSoftware = false;
            switch (_currentMenuID)
            {
                case (int)Menu.EXT_SOFT_MANAGEMENT_INSTALL:
                case (int)Menu.EXT_SOFT_MANAGEMENT_KEY_ISSUE:
                case (int)Menu.EXT_SOFT_MANAGEMENT_KEY_ENTRY:
                case (int)Menu.EXT_SOFT_MANAGEMENT_SETTING:
                case (int)Menu.EXT_SOFT_MANAGEMENT_UNINSTALL:
                case (int)Menu.ADD_ON:
                    exteraSoftware = true;
                    break;
                default:
                    break;
            }
            if (!exteraSoftware) return;


            // The model ID comes from the current device list's selection, so both the data fetch
            // and the ADD_ON item use the same selection.
            int selectModelID = _currentDevListVM.GetSelectModelListID();
            var itemList = _mainModel.GetItemData_ExtSoftDevData(selectModelID, _currentMenuID);
            switch (_currentMenuID)
            {
                case (int)Menu.EXT_SOFT_MANAGEMENT_INSTALL:
                    _extSoftInstallVM.SetItemData(itemList);
                    break;
                case (int)Menu.EXT_SOFT_MANAGEMENT_KEY_ISSUE:
                    _extSoftKeyIssueVM.SetItemData(itemList);
                    break;
                case (int)Menu.EXT_SOFT_MANAGEMENT_KEY_ENTRY:
                    _extSoftKeyEntryVM.SetItemData(itemList);
                    break;
                case (int)Menu.EXT_SOFT_MANAGEMENT_SETTING:
                    _extSoftSettingVM.SetItemData(itemList);
                    break;
                case (int)Menu.EXT_SOFT_MANAGEMENT_UNINSTALL:
                    _extSoftUnInstallVM.SetItemData(itemList);
                    // Uninstall also gets the partner-app combo list, on top of the item data the
                    // other menus receive.
                    _extSoftUnInstallVM.SetPartnerAppComboItemData(_mainModel.GetPartnerAppComboList());
                    break;
                case (int)Menu.ADD_ON:
                    // For ADD_ON only, the selected model ID is added to the list as an extra item
                    // before it goes to the container view model.
                    var itemDataModelId = new ViewItemData { ItemID = (int)DataItem.ExtSoftModelID, Value = selectModelID };
                    itemList.Add(itemDataModelId);
                    _extEdgeContainerVM.SetItemData(itemList);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Picks the scroll column from the selected extension kind in the view model matching
        /// extSort. For uninstall, the column is used only while the AI relay panel is collapsed.
        /// Any other extSort, or a visible panel, leaves the name empty, and the empty name is
        /// still assigned below.
        /// </summary>
        private void ExtSoft_RelocateScroll(int extSort)
        {
            string columnName = string.Empty;
            switch (extSort)
            {
                case (int)Menu.EXT_SOFT_MANAGEMENT_INSTALL:
                    columnName = _mainModel.GetScrollColumnName(_extSoftInstallVM.SelectExtKindId);
                    break;
                case (int)Menu.EXT_SOFT_MANAGEMENT_KEY_ISSUE:
                    columnName = _mainModel.GetScrollColumnName(_extSoftKeyIssueVM.SelectExtKindId);
                    break;
                case (int)Menu.EXT_SOFT_MANAGEMENT_KEY_ENTRY:
                    columnName = _mainModel.GetScrollColumnName(_extSoftKeyEntryVM.SelectExtKindId);
                    break;
                case (int)Menu.EXT_SOFT_MANAGEMENT_SETTING:
                    columnName = _mainModel.GetScrollColumnName(_extSoftSettingVM.SelectExtKindId);
                    break;
                case (int)Menu.EXT_SOFT_MANAGEMENT_UNINSTALL:
                    if(_extSoftUnInstallVM.PnlAiRelayVisible == Visibility.Collapsed)
                        columnName = _mainModel.GetScrollColumnName(_extSoftUnInstallVM.SelectExtKindId);
                    break;
            }
            _currentDevListVM.ScrollColumnName = columnName;
        }


        /// <summary>
        /// targetIDList : null 이면 Device List UC에서 대상 장치를 만든다
        /// </summary>
        /// <param name="targetIDList"></param>
        private async void ExtInstall_StartFileSarch(List<int> targetIDList = null)
        {
            // As an async void method, it returns control to the caller at the first await, and
            // the caller cannot await its completion or catch its exceptions.
            OpenProgressWindow((int)Word.EXT_CAPTION_WINDOW613, _mainWindow);

            // The install view's current values are stored in the model before the targets are
            // built.
            _mainModel.SetItemData_ExtSoftInstallView(_extSoftInstallVM.GetItemData());
            ReflectDevListStatus();
            List<TargetDeviceInfo> devInfos;
            if (targetIDList == null)
            {
                // With no explicit IDs, the extra arguments are 0 and a flag that is true only
                // when the current tab page is the ONVIF model-list header.
                devInfos = _mainModel.MakeTargetDeviceList(true, true, true, 0, GetChangedTabPage() == (int)Word.EXT_WINDOW_HEADER_MODEL_LIST_ONVIF);
            }
            else
            {
                devInfos = _mainModel.MakeTargetDeviceList(targetIDList);
            }
            // The list is filtered first, then updated by reference with the app info for the
            // install file type. The count check comes after both steps, so devices removed by the
            // filter count as no devices.
            devInfos = _mainModel.FilterTargetExtSoftDevList(devInfos);
            _mainModel.SetDevInfoFromExtAppInfo(ref devInfos, (int)SelectExtFileType.installFileType);

            // This empty path closes the progress window and shows the message but leaves
            // _isProcessing unchanged.
            if (devInfos.Count <= 0)
            {
                CloseProgressWindow();
                MsgDeviceNone();
                return;
            }
            // If the directory check fails, a warning is shown, the guard is cleared and the
            // progress window is closed before returning.
            if (!_mainModel.ExistsExtDir())
            {
                MsgBoxWarning(_mainModel.GetWord((int)Word.TITLE_WINDOW), _mainModel.GetWord((int)Word.NOTICE_NOT_EXIST_CA_CERTIFICATE), MessageBoxButton.OK);
                _isProcessing = false;
                CloseProgressWindow();
                return;
            }
            _cancelTokenSrc = new CancellationTokenSource();
            // The search is awaited, so the UI thread stays free while it runs, and the progress
            // window stays open until the confirmation data is ready.
            await _mainModel.MakeExtSoftSearchExtModel(devInfos, _cancelTokenSrc).ProcessStartAsync();
            List<ViewItemData> viewDataList = new List<ViewItemData>();
            viewDataList = _mainModel.GetItemData_FirmConfirmViewForExtInstall(devInfos);
            _firmConfirmVM = new FirmConfirmViewModel();
            _firmConfirmVM.SetItemData(viewDataList);
            CloseProgressWindow();
            // The install runs only when the confirmation window returns true. Otherwise the
            // method ends with nothing installed.
            if (AcWpfUtility.OpenSimpleWindowView(_firmConfirmVM, (int)Word.TITLE_WINDOW_CONFIRM, Utility.GetWindowIcon(), _mainWindow, _mainModel.ThemeLorD))
            {
                // DefaultView.ToTable copies the rows in the view's current order and filter, so
                // sorting or filtering applied in the confirmation grid carries into the install
                // list.
                var _extInstallDevList = _mainModel.MakeExtInstallDevList(devInfos, _firmConfirmVM.DeviceDataTable.DefaultView.ToTable());
                OpenProgressDevListWindow((int)Word.EXT_CAPTION_WINDOW613, _mainModel.GetItemData_ProgressDevListExtSoftInstallWindowView(_extInstallDevList)
                    , (int)Word.WINDOW_HEADER_MODEL_LIST, Visibility.Collapsed);
                // A second cancellation source replaces the one used for the search, so this
                // install run has its own.
                _cancelTokenSrc = new CancellationTokenSource();
                var extInstallModel = _mainModel.MakeExtSoftManagementModel(_extInstallDevList, _cancelTokenSrc);
                // The install mode is set before the callbacks are attached and the process
                // starts.
                extInstallModel.SetMode(ExtSoftManagementModel.MODE.Install);
                extInstallModel.CallbackChangedExecuteState = ProccessStateCallBack;
                extInstallModel.CallbackEndProcess = ProccessEndCallBack;
                // Besides the common state and end callbacks, two extension-specific callbacks
                // report each device's install info and status.
                extInstallModel.NotifiedExtInstallDevInfo = ProccessStateExtCallBack;
                extInstallModel.NotifyExtInstallDevInfoStatus = GetProccessStateExtCallBack;
                _lastTimeProcess = ProcessID.ExtensionInstall;
                extInstallModel.ProcessStart();
            }

        }


        #endregion Ext Softwear Managemant

    }
}
