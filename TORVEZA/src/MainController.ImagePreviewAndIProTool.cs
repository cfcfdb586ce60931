/*
 * Opens an enlarged view of one camera, either by launching an external settings executable or by
 * showing the built-in preview window. Launched processes are tracked in
 * _dIProAdvancedSettingsDic, keyed by MAC address and then channel number. The same
 * channel-to-process-id map is mirrored into a named memory-mapped region per MAC, and every read
 * or write of that region is wrapped in a global mutex whose name is the MAC plus a fixed suffix.
 * OpenImagePreviewViewWithApp reconciles existing processes and chooses the route.
 * OpenIProConfigurationToolProcess starts and registers the process, and its Exited handler calls
 * ClearIProAdvancedSettingsDicMemory to undo that registration. The flags
 * _iProAdvancedSettingsShowFlag and _iProAdvancedSettingsShowing block re-entry, and _isProcessing
 * is cleared on the exit paths.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.IProSetting.Common;
using Lorvolin.Bus.AdminConsole.IProSetting.Xml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainController
    {
        /// <summary>
        /// 指定カメラの拡大表示(iPro基本設定用アプリ連携)
        /// </summary>
        private void OpenImagePreviewViewWithApp(int index, Define.FuncId? funcId = null, string startParameter = null)
        {
            // These four ONVIF values are read before the try and before the index check. They are
            // appended to the item list only on the settings-tool route further down.
            string profileTokenH264 = _mainModel.getOnvifProfileTokenH264(index);
            string profileTokenJpeg = _mainModel.getOnvifProfileTokenJPEG(index);
            string ptzServiceURI = _mainModel.getOnvifPTZServiceURI(index);
            string serviceURI = _mainModel.getOnvifServiceURI(index);
            try
            {
                // A negative index returns at once; the finally block still clears the re-entry
                // flag.
                if(index < 0)
                {
                    return ;
                }
                // Re-entry guard: while one call is running, a second call returns without doing
                // anything. The finally block clears the flag on every exit. Because
                // OpenIProConfigurationToolProcess is async void and returns at its first await,
                // the flag is cleared before the tool has finished starting;
                // _iProAdvancedSettingsShowing guards that later stage.
                if (_iProAdvancedSettingsShowFlag == true)
                {        
                    return;
                }
                _iProAdvancedSettingsShowFlag = true;
                _thumbnailVM.ThumbnailScroll(index);

                // Channel number, model and version are looked up by item ID. A missing item makes
                // Find return null, and the resulting exception is caught and logged below.
                List<ViewItemData> itemDataList = _mainModel.GetItemData_ImagePreviewView(index, false);

                int channel_no = Convert.ToInt32(itemDataList.Find(v => v.ItemID == (int)EnumDataItem.Number).Value);
                string product_number = (string)itemDataList.Find(v => v.ItemID == (int)EnumDataItem.Model).Value;
                string version = (string)itemDataList.Find(v => v.ItemID == (int)EnumDataItem.VersionData).Value;

                bool isIconType = false;
                string cameraType = "";
                bool isMultiDevice = false;
                bool isMiddleMultiDevice = false;
                bool isNextX = false;
                // Only the thumbnail whose ID equals index and whose IP answers a ping sets the
                // camera flags. If none matches, every flag stays false and cameraType stays
                // empty. Per the inline notes, model ids 424 and 426 are 4-channel devices and 428
                // to 430 are 2-channel devices.
                foreach (var item in _thumbnailVM.DispThumblDataList)
                {
                    if (item.ID == index && _mainModel.IsPingCheckIpaddress(item.IpAddress) == true)
                    {
                        isIconType = item.IsIconType;
                        int storeModelId = -1;
                        int modelId = -1;
                        DeviceInfoBasic.ChangeModelNo(product_number, version, ref storeModelId, ref modelId);
                        cameraType = Utility.GetCameraTypeByModel(modelId);
                        isMultiDevice = modelId == 424 || modelId == 426; //4ch
                        isMiddleMultiDevice = modelId == 428 || modelId == 429 || modelId == 430; //2ch
                        isNextX = cameraType == IProConfigurationToolStartUpClass.CAMERA_TYPE_NEXT_X_CAMERA;
                        break;
                    }
                }
                // Icon-type cameras and cameras with a non-empty ONVIF service URI go to the
                // external settings tool; all others get the built-in preview.
                if (isIconType || serviceURI != "") 
                {
                    // The MAC address is the key into _dIProAdvancedSettingsDic, _memoryMappedFile
                    // and _memoryMappedFileClose alike.
                    string macAddress = (string)itemDataList.Find(v => v.ItemID == (int)EnumDataItem.MacAddress).Value;
                    bool isShowMode = true;
                    if (_dIProAdvancedSettingsDic.ContainsKey(macAddress))
                    {
                        Dictionary<int, System.Diagnostics.Process> processDic = _dIProAdvancedSettingsDic[macAddress];
                        CameraMemoryData memoryData = new CameraMemoryData();
                        // The reconcile and cleanup below run while this mutex is held. Other
                        // users of the same region therefore see either the old or the updated
                        // channel map.
                        System.Threading.Mutex globalMutex = CommonFunc.LockGlobalMutex(macAddress + "iProAdvancedSettingsMemory");
                        memoryData.ReadData(_memoryMappedFile[macAddress]);
                        // When shared memory lists exactly one channel, the local map is rebuilt
                        // to that one entry. The process id from memory is matched against the
                        // local Process objects and stored under the channel from memory. Example:
                        // memory {2: 500} and local {1: P(500), 3: P(600)} give local {2: P(500)}.
                        // If no local process has that id, a null value is stored.
                        if(memoryData.ChannelIdDic.Count == 1)
                        {
                            var currentItem = memoryData.ChannelIdDic.FirstOrDefault(item => item.Value > 0);
                            int currentChannelId = currentItem.Value;
                            var preItem = processDic.FirstOrDefault(item => item.Value.Id == currentChannelId);
                            processDic.Clear();
                            processDic.Add((int)currentItem.Key, preItem.Value);
                        }

                        // In panorama or EPTZ mode no new tool is started. An open window for this
                        // channel is raised; otherwise a message is shown, worded for dual mode on
                        // 2-channel models, quad mode on 4-channel models, and quad-or-panorama
                        // otherwise.
                        if (memoryData.IsSpecialImageMode == true) //Panoram　or　EPTZ
                        {
                            if (processDic.ContainsKey(channel_no))
                            {
                                SwitchToThisIProSettingWindow(processDic[channel_no].Id);

                            }
                            else
                            {
                                Lorvolin.Bus.AdminConsole.TORVEZA.MainController.WordIds wordId = Lorvolin.Bus.AdminConsole.TORVEZA.MainController.WordIds.RunningInQuadOrPanoramaMode;
                                if (isMiddleMultiDevice)
                                {
                                    wordId = Lorvolin.Bus.AdminConsole.TORVEZA.MainController.WordIds.RunningInDualMode;
                                }
                                else if (isMultiDevice)
                                {
                                    wordId = Lorvolin.Bus.AdminConsole.TORVEZA.MainController.WordIds.RunningInQuadMode;
                                }
                                IProsettingStartMsgBox(wordId);
                            }
                            isShowMode = false;
                        }
                        else if (processDic.ContainsKey(channel_no))
                        {
                            System.Diagnostics.Process process = processDic[channel_no];
                            if (process.HasExited)
                            {
                                processDic.Remove(channel_no);
                                CameraChannelNoT tKey = (CameraChannelNoT)channel_no;
                                if (memoryData.ChannelIdDic.ContainsKey(tKey))
                                {
                                    memoryData.ChannelIdDic.Remove(tKey);
                                }
                                if (processDic.Count == 0)
                                {
                                    _dIProAdvancedSettingsDic.Remove(macAddress);
                                    if (_memoryMappedFile.ContainsKey(macAddress))
                                    {
                                        _memoryMappedFile.Remove(macAddress);
                                    }
                                    if (_memoryMappedFileClose.ContainsKey(macAddress))
                                    {
                                        _memoryMappedFileClose.Remove(macAddress);
                                    }
                                }
                                else
                                {
                                    memoryData.SaveData(_memoryMappedFile[macAddress]);
                                }
                            }
                            else
                            {
                                SwitchToThisIProSettingWindow(process.Id);
                                isShowMode = false;
                            }
                        }

                        // The mutex is released only after both the reconcile and the cleanup, so
                        // the two form one step for other holders.
                        CommonFunc.ReleaseLockGlobalMutex(globalMutex);

                    }
                    
                    // True when no tool is tracked for this channel, or when the tracked one had
                    // exited and was cleaned up above.
                    if (isShowMode)
                    {
                        string settingWindowInfo = string.Empty;
                        // No image, or the Report_NoImage.jpg placeholder, stops the launch with a
                        // message for every camera type except NextX. NextX cameras continue and
                        // pass the AutoTracking word to the tool as window info.
                        Image monitorImage = (Image)itemDataList.FirstOrDefault(v => v.ItemID == (int)EnumDataItem.Monitor).Value;
                        if (monitorImage == null || monitorImage.Source == null || System.IO.Path.GetFileName(monitorImage.Source.ToString()).Equals("Report_NoImage.jpg"))
                        {
                            if(!isNextX)
                            {
                                IProsettingStartMsgBox(WordIds.NoImageWhenOpenApp);
                                _isProcessing = false;
                                return;
                            }
                            settingWindowInfo = _mainModel.GetWord((int)WordIds.AutoTracking);
                        }

                        // Firmware below the configured minimum for this camera type blocks the
                        // launch. The minimum is shown with two decimals, for example 2.2 is shown
                        // as 2.20.
                        if(!IsVersionSupportEnlargeWhenMultiHighSLowU(cameraType, isMultiDevice, itemDataList, out double minVersion))
                        {
                            IProsettingStartMsgBox(WordIds.MoreThanVersionWhenMultiHighSOpenApp, string.Format("{0:0.00}", minVersion));
                            _isProcessing = false;
                            return;
                        }

                        // For icon-type cameras the firmware message is only informational; the
                        // launch still continues.
                        if (isIconType)
                        {
                            // ファームのバージョンアップをお願いします
                            IProsettingStartMsgBox(WordIds.CameraSoftwareVersionUp);
                        }

                        ViewItemData viewItemData;

                        // The four ONVIF values are appended to the item list so that
                        // GetEnlargeThumbnailWithApp can read them by item ID.
                        viewItemData = new ViewItemData();
                        viewItemData.ItemID = (int)EnumDataItem.ProfileTokenH264;//10439
                        viewItemData.Value = profileTokenH264;
                        itemDataList.Add(viewItemData);

                        viewItemData = new ViewItemData();
                        viewItemData.ItemID = (int)EnumDataItem.ProfileTokenJPEG;//10440
                        viewItemData.Value = profileTokenJpeg;
                        itemDataList.Add(viewItemData);

                        viewItemData = new ViewItemData();
                        viewItemData.ItemID = (int)EnumDataItem.PTZServiceURI;//10441
                        viewItemData.Value = ptzServiceURI;
                        itemDataList.Add(viewItemData);

                        viewItemData = new ViewItemData();
                        viewItemData.ItemID = (int)EnumDataItem.ServiceURI;//10442
                        viewItemData.Value = serviceURI;
                        itemDataList.Add(viewItemData);

                        
                        IProConfigurationToolStartUpClass iproInfo = GetEnlargeThumbnailWithApp(itemDataList, index, cameraType, channel_no, settingWindowInfo);

                        // The optional function id travels as its numeric enum value in text form,
                        // together with the raw start parameter.
                        if (funcId != null)
                        {
                            iproInfo.ExtKind = ((int)funcId).ToString();
                            iproInfo.ExtFunStartParameter = startParameter;
                        }
                        // ④　ｉｐｒｏ基本設定ツールの起動
                        OpenIProConfigurationToolProcess(iproInfo, index);
                    }
                }
                else
                {
                    // ②　従来の拡大画像表示
                    _imagePreviewViewVM = new ImagePreviewViewModel();
                    // Each call creates a new view model, replacing the previous reference, and
                    // subscribes the controller's event handler to it.
                    _imagePreviewViewVM.AdminConsoleEvent += AdminConsoleEventProcess;
                    _imagePreviewViewVM.SetItemData(itemDataList);
                    
                    // The width keeps a 16:9 ratio over the window height minus 150. Example:
                    // height 870 gives 720 × 16 / 9 = 1280, truncated to int when passed on.
                    double lwidth = (_mainWindow.ActualHeight - 150) * 16 / 9;

                    string categoryname_pas_disp = "";
                    string name_disp = "";
                    string versionString_disp = "";
                    // Collects category, model and version for the title; a non-empty version gets
                    // a "v" prefix, so "1.23" becomes "v1.23". The three strings go to the
                    // localized title format in that order.
                    foreach (ViewItemData item in itemDataList)
                    {
                        switch (item.ItemID)
                        {
                            case (int)EnumDataItem.Category:
                                categoryname_pas_disp = (string)item.Value;
                                break;
                            case (int)EnumDataItem.Model:
                                name_disp = (string)item.Value;
                                break;
                            case (int)EnumDataItem.VersionData:
                                versionString_disp = (string)item.Value;
                                if (versionString_disp.Length>0)
                                {
                                    versionString_disp= string.Format("v{0}", versionString_disp);
                                }
                                break;
                        }
                    }
                    string viewTitle = string.Format(CommonFunc.GetLanguageStr((int)Janis.WordID.mfc_img_pre), categoryname_pas_disp, name_disp, versionString_disp);
                    AcWpfUtility.OpenSimpleRemoveWindowView(_imagePreviewViewVM, viewTitle, Utility.GetWindowIcon(), _mainWindow, _mainModel.ThemeLorD, (int)lwidth);
                }
                return;
            }
            catch (System.Exception ex)
            {
                // Any failure in the lookups or launch preparation is logged rather than rethrown.
                SharedInstance.AppLog.Write(AcCommon.AppLogCtrl.LogLevel.Error, string.Empty, string.Empty, "IProAdvancedSettings起動",
                   System.Reflection.MethodBase.GetCurrentMethod().Name, "起動失敗", ex.Message, ex.StackTrace);
                return ;
            }
            finally
            {
                // Runs on every path, including the early returns inside the try.
                _iProAdvancedSettingsShowFlag = false;
            }

        }

        /// <summary>
        /// Returns false only when the camera's version is below the applicable minimum. Only the
        /// NEXT_MULTI, HIGH_S and MIDDLE_LOW_U types are checked; any other type keeps MaxValue
        /// against MinValue and returns true. VersionDicMgr entries match on camera type. An entry
        /// whose second key part is non-null applies only when it equals isMultiPTZ. The last
        /// matching entry wins. With no matching entry, or no version item, minVersion stays
        /// MinValue and the result is true. Example: version "2.10" against a minimum of 2.2
        /// returns false.
        /// </summary>
        bool IsVersionSupportEnlargeWhenMultiHighSLowU(string cameraType, bool isMultiPTZ, List<ViewItemData> itemDataList, out double minVersion)
        {
            minVersion = Double.MinValue;
            double currentVersion = Double.MaxValue;
            if (cameraType == IProConfigurationToolStartUpClass.CAMERA_TYPE_NEXT_MULTI_CAMERA
                || cameraType == IProConfigurationToolStartUpClass.CAMERA_TYPE_HIGH_S_CAMERA
                || cameraType == IProConfigurationToolStartUpClass.CAMERA_TYPE_MIDDLE_LOW_U_CAMERA)
            {
                int versionId = (int)EnumDataItem.VersionData;
                if (itemDataList != null && itemDataList.Any(v => v.ItemID == versionId))
                {
                    currentVersion = ((string)itemDataList.FirstOrDefault(v => v.ItemID == versionId).Value).ToDoubleValue(true);
                    foreach (var item in VersionDicMgr)
                    {
                        if (item.Key.Item1 == cameraType)
                        {
                            if (item.Key.Item2 != null)
                            {
                                if ((bool)item.Key.Item2 != isMultiPTZ)
                                {
                                    continue;
                                }
                            }
                            minVersion = item.Value;
                        }
                    }
                } 
                else
                {
                    currentVersion = 0;
                }

            }
            return (currentVersion < minVersion) ? false : true;
        }

        /// <summary>
        /// Chooses which executable to launch: dummy indices (10000 and above, per the note) and
        /// negative indices count as not ONVIF. Otherwise the result is true only when the device
        /// entry has an ONVIF control object.
        /// </summary>
        private bool isOnvifDevice(int index)
        {
            if (index >= 10000) { return false; } //ONVIFの場合は、ダミーId（索引）が振られている為、対象外とする
            if(index < 0) { return false; }
            if (_mainModel.DevDataDic[index].OnvifDeviceCtrl == null) { return false; }

            return true;
        }

        /// <summary>
        /// async void: callers cannot await it, and control returns to them at the Task.Run await.
        /// After a scale warning and a launch-limit check, it builds the command line, then starts
        /// the process and records its id in shared memory on a worker thread. Back on the UI
        /// thread it registers the process for exit tracking, or undoes the registration if no main
        /// window appeared.
        /// </summary>
        private async void OpenIProConfigurationToolProcess(IProConfigurationToolStartUpClass iproInfo, int index = -1)
        {
            try
            {
                // The display-scale check only warns; the launch continues after the message.
                if(!_mainModel.IsWinwdosScale100(_mainWindow))
                {
                    MsgBoxWarning(_mainModel.GetWord((int)Janis.WordID.wn_do_ope_sca100), _mainModel.GetWord((int)Common.WordID.mfc_iPro_over_two_warning), MessageBoxButton.OK);
                }


                //パフォーマンス起動設定情報読み込み
                IProSettingData setting = GetOrSetSettingData(iproInfo.MacAddress);
                // Counts tracked tool processes over all cameras. Example: two cameras with 2 and
                // 1 open channels give 3, which a maximum of 3 refuses.
                int appCount = 0;
                foreach (string macName in _dIProAdvancedSettingsDic.Keys)
                {
                    appCount = appCount + _dIProAdvancedSettingsDic[macName].Count;
                }
                var MaxCount = setting.GetShowMaxNumber();
                if (appCount >= MaxCount)
                {   //カメラの最大起動数に達しています
                    MsgBoxWarning(_mainModel.GetWord((int)Janis.WordID.wn_camControl_max_warning), string.Format(_mainModel.GetWord(60542), MaxCount), MessageBoxButton.OK);
                    _isProcessing = false;
                    return;
                }

                // The default index of -1 is never ONVIF, so the standard executable is used.
                string filename = null;
                if (isOnvifDevice(index))
                {
                    filename = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OnvifIProAdvancedSettings.exe");
                }
                else
                {
                    filename = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "iProAdvancedSettings.exe");
                }

                // If the executable is missing the method returns silently, and the finally block
                // still resets the flags.
                if (System.IO.File.Exists(filename))
                {
                    System.Diagnostics.ProcessStartInfo iproProcessInfo = new System.Diagnostics.ProcessStartInfo(filename);
                    // The startup object is serialized to binary, Base64-encoded, and URL-encoded,
                    // which turns '+', '/' and '=' into percent escapes, then wrapped in quotes as
                    // a single argument. Reading it back means URL-decoding, Base64-decoding, then
                    // deserializing.
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.Append("\"");
                    sb.Append(System.Web.HttpUtility.UrlEncode(System.Convert.ToBase64String(SerializeHelper.SerializeToBinary(iproInfo))));
                    sb.Append("\"");
                    iproProcessInfo.Arguments = sb.ToString();
                    // A second launch arriving while one is in progress does nothing and shows no
                    // message.
                    if (_iProAdvancedSettingsShowing == false)
                    {
                        _iProAdvancedSettingsShowing = true;
                        OpenProgressWindow((int)Janis.WordID.wn_port_ini, _mainWindow);

                        System.Diagnostics.Process IProAdvancedSettingsProcess = null;
                        string key = iproInfo.MacAddress;

                        // Both flags are computed on the UI thread before the worker runs. If this
                        // channel already has a tracked process, nothing is started,
                        // IProAdvancedSettingsProcess stays null and registration is skipped.
                        bool macExitFlag = false;
                        bool processExitFlag = false;
                        if (_dIProAdvancedSettingsDic.ContainsKey(key))
                        {
                            macExitFlag = true;
                            if (_dIProAdvancedSettingsDic[key].ContainsKey(iproInfo.ChannelNo))
                            {
                                processExitFlag = true;
                            }
                        }
                        await System.Threading.Tasks.Task.Run(() =>
                        {
                            if (processExitFlag == false)
                            {
                                IProAdvancedSettingsProcess = System.Diagnostics.Process.Start(iproProcessInfo);
                                CameraMemoryData memoryData = new CameraMemoryData();
                                // For a known MAC the existing channel map is read under the
                                // mutex. For a new MAC the data region is created at TotalSize,
                                // and a separate close region sized for one character is created
                                // with "0" written to it.
                                if (macExitFlag == true)
                                {
                                    System.Threading.Mutex globalMutex = CommonFunc.LockGlobalMutex(key + "iProAdvancedSettingsMemory");
                                    memoryData.ReadData(_memoryMappedFile[key]);
                                    CommonFunc.ReleaseLockGlobalMutex(globalMutex);
                                }
                                else
                                {
                                    _memoryMappedFile.Add(key, CommonFunc.CreateOrOpenMemory(key + "iProAdvancedSettingsMemory", memoryData.TotalSize));
                                    _memoryMappedFileClose.Add(iproInfo.MacAddress, CommonFunc.CreateOrOpenMemory(iproInfo.MacAddress + "iProAdvancedSettingsMemoryClose", "0".Length));
                                    CommonFunc.SaveDataToMemory(_memoryMappedFileClose[iproInfo.MacAddress], "0", iproInfo.MacAddress + "iProAdvancedSettingsMemoryClose");
                                }
                                // Records channel to process id so the tool side and later
                                // reconciles can match windows to channels.
                                memoryData.ChannelIdDic.Add((CameraChannelNoT)iproInfo.ChannelNo, IProAdvancedSettingsProcess.Id);
                                memoryData.SaveData(_memoryMappedFile[key]);

                                // Blocks the worker until the new process's message loop is idle.
                                IProAdvancedSettingsProcess.WaitForInputIdle(); //この処理の終了待ち (アプリがアイドル状態）

                                // Taking and at once releasing the named mutex blocks the worker
                                // until any current holder of that name lets go; nothing is done
                                // while it is held. If an exception leaves the mutex undisposed,
                                // the finally block repeats the wait, release and dispose.
                                System.Threading.Mutex singleMutex = null;
                                try
                                {
                                    singleMutex = new System.Threading.Mutex(false, "iProAdvancedSettingsMutex");
                                    singleMutex.WaitOne();
                                    singleMutex.ReleaseMutex();
                                    singleMutex.Dispose();
                                    singleMutex = null;
                                }
                                catch
                                {
                                }
                                finally
                                {
                                    if (singleMutex != null)
                                    {
                                        singleMutex.WaitOne();
                                        singleMutex.ReleaseMutex();
                                        singleMutex.Dispose();
                                        singleMutex = null;
                                    }
                                }
                            }
                        });

                        // The await resumes on the WPF UI thread, so the progress window is closed
                        // there.
                        CloseProgressWindow();

                        if (IProAdvancedSettingsProcess != null)
                        {
                            // A zero main-window handle means no window could be found. That
                            // launch is then removed from the local map and from shared memory, in
                            // the same way as the cleanup in OpenImagePreviewViewWithApp.
                            IntPtr processHandle = IProAdvancedSettingsProcess.MainWindowHandle;
                            if (processHandle != IntPtr.Zero)
                            {
                                Utility.SwitchToThisWindow(processHandle, true);
                                if (_dIProAdvancedSettingsDic.ContainsKey(iproInfo.MacAddress))
                                {
                                    _dIProAdvancedSettingsDic[iproInfo.MacAddress].Add(iproInfo.ChannelNo, IProAdvancedSettingsProcess);
                                }
                                else
                                {
                                    Dictionary<int, System.Diagnostics.Process> dProcess = new Dictionary<int, System.Diagnostics.Process>();
                                    dProcess.Add(iproInfo.ChannelNo, IProAdvancedSettingsProcess);
                                    _dIProAdvancedSettingsDic.Add(iproInfo.MacAddress, dProcess);
                                }
                                CamSettingRestHome(false);
                                // Exited is raised only with EnableRaisingEvents set. With no
                                // SynchronizingObject, the handler runs on a thread-pool thread.
                                IProAdvancedSettingsProcess.EnableRaisingEvents = true;
                                IProAdvancedSettingsProcess.Exited += new EventHandler(IProAdvancedSettingsProcess_Exited);
                            }
                            else
                            {
                                if (_memoryMappedFile != null && _memoryMappedFile.ContainsKey(iproInfo.MacAddress))
                                {
                                    Dictionary<int, System.Diagnostics.Process> processDic = _dIProAdvancedSettingsDic[iproInfo.MacAddress];
                                    if (processDic.ContainsKey(iproInfo.ChannelNo))
                                    {
                                        processDic.Remove(iproInfo.ChannelNo);
                                        if (processDic.Count == 0)
                                        {
                                            _dIProAdvancedSettingsDic.Remove(iproInfo.MacAddress);
                                            if (_memoryMappedFile.ContainsKey(iproInfo.MacAddress))
                                            {
                                                _memoryMappedFile.Remove(iproInfo.MacAddress);
                                            }
                                            if (_memoryMappedFileClose.ContainsKey(iproInfo.MacAddress))
                                            {
                                                _memoryMappedFileClose.Remove(iproInfo.MacAddress);
                                            }
                                        }
                                        else
                                        {
                                            CameraMemoryData memoryData = new CameraMemoryData();
                                            System.Threading.Mutex globalMutex = CommonFunc.LockGlobalMutex(key + "iProAdvancedSettingsMemory");
                                            memoryData.ReadData(_memoryMappedFile[iproInfo.MacAddress]);
                                            CameraChannelNoT tKey = (CameraChannelNoT)iproInfo.ChannelNo;
                                            if (memoryData.ChannelIdDic.ContainsKey(tKey))
                                            {
                                                memoryData.ChannelIdDic.Remove(tKey);
                                            }
                                            memoryData.SaveData(_memoryMappedFile[iproInfo.MacAddress]);
                                            CommonFunc.ReleaseLockGlobalMutex(globalMutex);
                                        }
                                    }
                                }
                            }
                            // CamSettingRestHome gets false while any tool is still tracked, and
                            // the parameterless form otherwise.
                            if (_dIProAdvancedSettingsDic.Count() > 0)
                            {
                                CamSettingRestHome(false);
                            }
                            else
                            {
                                CamSettingRestHome();   //iProSetting起動情報がなければ、
                            }
                        }
                    }
                }
                else
                {
                    //指定パスに該当のツールが存在しない
                    return ;
                }
            }
            catch (System.Exception ex)
            {
                // Undoes this channel's registration before logging, so a failed launch leaves no
                // stale entry.
                ClearIProAdvancedSettingsDicMemory(iproInfo.MacAddress, iproInfo.ChannelNo);
                SharedInstance.AppLog.Write(AcCommon.AppLogCtrl.LogLevel.Error, string.Empty, string.Empty, "IProAdvancedSettings起動",
                   System.Reflection.MethodBase.GetCurrentMethod().Name, "起動失敗", ex.Message, ex.StackTrace);
                return ;
            }
            finally
            {
                // The progress window is closed here only if _isProcessing is still set. Both
                // flags are then cleared so the next launch is allowed.
                if (_isProcessing)
                {
                    CloseProgressWindow();
                }
                _isProcessing = false;
                _iProAdvancedSettingsShowing = false;
            }
        }
        /// <summary>
        /// Searches only processes named iProAdvancedSettings for the given id; if none matches,
        /// nothing happens.
        /// </summary>
        private void SwitchToThisIProSettingWindow(int processId)
        {
            System.Diagnostics.Process process = System.Diagnostics.Process.GetProcessesByName("iProAdvancedSettings").FirstOrDefault(item => item.Id == processId);
            if (process != null)
            {
                Utility.SwitchToThisWindow(process.MainWindowHandle, true);
            }
        }

        /// <summary>
        /// Finds the MAC and channel of the exited process by scanning every MAC, and the last
        /// match wins. If the process is not found, macName stays null and only the home-state
        /// update in ClearIProAdvancedSettingsDicMemory runs.
        /// </summary>
        private void IProAdvancedSettingsProcess_Exited(object sender, EventArgs e)
        {
            string macName = null;
            int channelId = 0;
            foreach (string key in _dIProAdvancedSettingsDic.Keys)
            {
                if (_dIProAdvancedSettingsDic[key].ContainsValue((System.Diagnostics.Process)sender))
                {
                    KeyValuePair<int, System.Diagnostics.Process> pair = _dIProAdvancedSettingsDic[key].FirstOrDefault(item => item.Value == (System.Diagnostics.Process)sender);
                    macName = key;
                    channelId = pair.Key;
                }
            }
            ClearIProAdvancedSettingsDicMemory(macName, channelId);
        }

        /// <summary>
        /// Removes one channel's registration. If other channels remain for the MAC, the channel is
        /// also removed from shared memory under the mutex; otherwise the MAC is dropped. A null or
        /// empty MAC skips straight to the home-state update.
        /// </summary>
        private void ClearIProAdvancedSettingsDicMemory(string mac, int channelNo)
        {
            if (string.IsNullOrEmpty(mac) != true)
            {
                if (_dIProAdvancedSettingsDic.ContainsKey(mac))
                {
                    if (_dIProAdvancedSettingsDic[mac].ContainsKey(channelNo))
                    {
                        _dIProAdvancedSettingsDic[mac].Remove(channelNo);
                    }
                    if (_dIProAdvancedSettingsDic[mac].Count > 0)
                    {
                        CameraMemoryData memoryData = new CameraMemoryData();
                        System.Threading.Mutex globalMutex = CommonFunc.LockGlobalMutex(mac + "iProAdvancedSettingsMemory");
                        memoryData.ReadData(_memoryMappedFile[mac]);
                        CameraChannelNoT tKey = (CameraChannelNoT)channelNo;
                        if (memoryData.ChannelIdDic.ContainsKey(tKey))
                        {
                            memoryData.ChannelIdDic.Remove(tKey);
                        }
                        memoryData.SaveData(_memoryMappedFile[mac]);
                        CommonFunc.ReleaseLockGlobalMutex(globalMutex);
                    }
                    else
                    {
                        _dIProAdvancedSettingsDic.Remove(mac);
                    }
                }
                // This also covers a MAC that was never in the local map: its mapped-memory
                // entries are dropped as well.
                if (_dIProAdvancedSettingsDic.ContainsKey(mac) == false)
                {
                    if (_memoryMappedFile.ContainsKey(mac))
                    {
                        _memoryMappedFile.Remove(mac);
                    }
                    if (_memoryMappedFileClose.ContainsKey(mac))
                    {
                        _memoryMappedFileClose.Remove(mac);
                    }
                }
            }
            // Same rule as at the end of the launch: false while any tool remains, the
            // parameterless form once none are tracked.
            if (_dIProAdvancedSettingsDic.Count() > 0)
            {
                CamSettingRestHome(false);
            }
            else
            {
                CamSettingRestHome();   //iProSetting起動情報がなければ、
            }
        }
    }
}
