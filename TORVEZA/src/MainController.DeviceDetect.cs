/*
 * Runs the device discovery flows of the main controller and redraws the device list tabs that
 * each flow ends with. Automatic detection starts a detect model, and its completion callback
 * stores the results as temporary data. If any temporary device is selected, the detect result
 * window lets the user keep or discard them; otherwise the data becomes official and the lists are
 * redrawn. IP range search checks the range, runs behind a reentrance flag with a fresh
 * cancellation source, and can offer a retry window for devices not yet found.
 * SetAiOnsiteLearnData builds the start parameters for the AI on-site learning view from the
 * checked rows.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Interactivity;
using System.Threading;
using System.Threading.Tasks;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// MainControllerクラス
    /// </summary>
    public partial class MainController
    {
        /// <summary>
        /// Builds the start parameters for the AI on-site learning view from the checked rows of
        /// the device list currently shown. The parameters take one of three shapes: more than one
        /// row checked, none checked, or exactly one checked. Only the single-selection case fills
        /// in the URL, port, credentials and extension status.
        /// </summary>
        private void SetAiOnsiteLearnData()
        {
            // When several rows are checked, this ends as the Index of the last checked row. It
            // stays 0 when nothing is checked, and the later ContainsKey check then guards the
            // lookup.
            int devListId = 0;
            string saveDirPath = _mainModel.OptionData.OutputDirPath;
            AcWpfDefine.ViewFontSize fontSize = (AcWpfDefine.ViewFontSize)_mainModel.OptionData.FontSizeType;
            Dictionary<int, DevSettingData> devDataDic = _mainModel.DevDataDic;

            // The table comes from _currentDevListVM, so the tab that is active decides which rows
            // are candidates.
            System.Data.DataTable tbl = _currentDevListVM.DeviceDataTable;
            System.Data.DataTable exportTbl = new System.Data.DataTable();
            foreach (System.Data.DataRow row in tbl.Rows)
            {
                if ((bool)row[Define.DataGridColumnName.Check])
                {
                    // The copied rows are only counted below; the copy keeps the source table
                    // unchanged.
                    exportTbl.ImportRow(row);
                    devListId = (int)row[Define.DataGridColumnName.Index];
                }
            }
            int selectedCameraCount = exportTbl.Rows.Count;
            // A last-checked device that reports edge container support as on is forced to -1.
            // That sends it into the zero-selection branch. For example, one checked
            // edge-container camera gives a count of 1, then -1, and the view receives empty
            // connection fields with IsError false.
            if (devDataDic.ContainsKey(devListId) && devDataDic[devListId].IsSupportEdgeContainerEqualsOn())
            {
                selectedCameraCount = -1;
            }
            // With two or more rows checked, IsError is true and all connection fields stay empty.
            // DevListId still carries the last checked row's index.
            if (selectedCameraCount > 1)
            {
                // 複数台選択時
                AiOnsiteLearningViewVM.SetStartParameter(new ParameterData()
                {
                    ThemeColor = _mainModel.OptionData.ThemeColor,
                    IsError = true,
                    Lang = _mainModel.OptionData.Language,
                    SavePath = saveDirPath,
                    DevListId = devListId,
                    NetworkTP = false,
                    Port = string.Empty,
                    Url = string.Empty,
                    UserName = string.Empty,
                    Password = string.Empty,
                    ThemeType = _mainModel.ThemeLorD,
                    IPEndPoint = _mainModel.OptionData.SelIpAddr,
                    FontSize = fontSize,
                });
            }
            else if (selectedCameraCount < 1)
            {
                // 0台選択時                   
                AiOnsiteLearningViewVM.SetStartParameter(new ParameterData()
                {
                    ThemeColor = _mainModel.OptionData.ThemeColor,
                    IsError = false,
                    Lang = _mainModel.OptionData.Language,
                    SavePath = saveDirPath,
                    DevListId = devListId,
                    NetworkTP = false,
                    Port = string.Empty,
                    Url = string.Empty,
                    UserName = string.Empty,
                    Password = string.Empty,
                    ThemeType = _mainModel.ThemeLorD,
                    IPEndPoint = _mainModel.OptionData.SelIpAddr,
                    FontSize = fontSize,
                });
            }
            else
            {
                // 1台選択時
                object extInfo = new object();
                // ExtInfo is read by ref into an object and later cast to ExtensionAppInfo[] (empty until
                // the extension refresh reads the list); the foreach below throws if it is not that type.
                devDataDic[devListId].GetItemValue(DevSettingData.DeviceProperty.ExtInfo, ref extInfo);

                // The address, network flag and port are picked out of the preview view's item
                // list by fixed item IDs. They are then converted with Convert.ToBoolean and
                // ToString when the parameters are built.
                List<ViewItemData> viewItemDataList = _mainModel.GetItemData_ImagePreviewView(devListId, false);
                object ipAddr = viewItemDataList.Find(v => v.ItemID == 10126).Value;
                object netWorkTP = viewItemDataList.Find(v => v.ItemID == 10132).Value;
                object portNumber = viewItemDataList.Find(v => v.ItemID == 10131).Value;
                // IsError is a three-state value across the branches: true for several selections,
                // false for none, and false or null for one. Here it stays false unless an
                // EdgeAI_A20 extension with a non-empty install ID is found, and then it becomes
                // null.
                bool? exist = false;

                // The loop stops at the first matching extension, because one match is enough to
                // switch the flag to null.
                foreach (ExtensionAppInfo ext in extInfo as ExtensionAppInfo[])
                {
                    if (ext.FuncId == ((int)Define.ExtensionAppId.EdgeAI_A20).ToString()
                        && !string.IsNullOrEmpty(ext.InstallId))
                    {
                        exist = null;
                        break;
                    }
                }

                // The tuple gives the user name in Item1 and the password in Item2. Both are
                // passed through to the view unchanged.
                var userInfo = _mainModel.GetCameraUserInfo(devListId);

                // Convert.ToBoolean accepts either a bool or a "True"/"False" string here. Any
                // other string would make it throw.
                AiOnsiteLearningViewVM.SetStartParameter(new ParameterData()
                {
                    ThemeColor = _mainModel.OptionData.ThemeColor,
                    DevListId = devListId,
                    NetworkTP = Convert.ToBoolean(netWorkTP),
                    Port = portNumber.ToString(),
                    Url = ipAddr.ToString(),
                    UserName = userInfo.Item1,
                    Password = userInfo.Item2,
                    Lang = _mainModel.OptionData.Language,
                    SavePath = saveDirPath,
                    IsError = exist,
                    ThemeType = _mainModel.ThemeLorD,
                    IPEndPoint = _mainModel.OptionData.SelIpAddr,
                    FontSize = fontSize,
                });                
            }
        }

        /// <summary>
        /// メニュー選択時のサブウィンドウOPEN
        /// </summary>
        private void OpenSubwindowMenuSelect()
        {
            // ローカルアドレスの情報最新化
            _mainModel.UpdatePCNicData();
            // The NIC data is refreshed before the first view opens, so the address shown in the
            // main view is current.
            _mainVM.NicIPAddr = _mainModel.GetNicIPSubString();

            // first view
            _firstVM = new FirstViewModel(880, 730, AcWpfDefine.Margin20pxW, AcWpfDefine.Margin10pxH);
            _firstVM.SetItemData(_mainModel.GetItemData_FirstView(System.Windows.Visibility.Collapsed));
            // If the first view does not return true, the method stops. No detection runs and no
            // dependent view is reloaded.
            if (!OpenFirstView(_firstVM, _mainWindow))
            {
                return;
            }

            // 初回自動検出
            if (_mainModel.OptionData.FirstDetect)
            {
                // StartDeviceDetect only opens the progress window and starts the model. Its
                // results arrive later through DeviceDetectionCompletedProcess, so the option
                // checks below run before detection ends.
                StartDeviceDetect();
            }
            // Only the views affected by a changed option are reloaded. When the navigation menu
            // option changed, that means the initialize settings and download file views.
            if (_mainModel.OptionChange_NavigationMenu)
            {
                _initializeSettingsVM.SetItemData(_mainModel.GetItemData_InitializeSettingsView());
                _downloadFileVM.SetItemData(_mainModel.GetItemData_DownloadFileView());
                _downloadFileVM.SetWord();
            }
            // The NIC is read again after a change of NIC selection, so the IP setting view gets
            // data for the newly chosen interface.
            if (_mainModel.OptionChange_SelNic)
            {
                // IP Setting ← 画像出力PC選択変更対策、ローカル関連情報データ再取得
                _mainModel.UpdatePCNicData();
                _mainVM.NicIPAddr = _mainModel.GetNicIPSubString();
                _ipSetupMainVM.SetItemData(_mainModel.GetItemData_IpSetting());
            }

            if(_mainModel != null && _navigationVM != null)
            {
                // The ONVIF menu set is used only while one of the two ONVIF device lists is the
                // current list.
                if (_currentDevListVM == _deviceListVM_Onvif  || _currentDevListVM == _deviceListVM_Err_Onvif)
                {
                    _mainModel.Initialize_NaviMenu_onvif();
                }
                else
                {
                    _mainModel.Initialize_NaviMenu();
                }
                _navigationVM.SetItemData(_mainModel.GetItemData_NavigationView());
            }
        }

        /// <summary>
        /// 装置の自動検出開始
        /// </summary>
        private void StartDeviceDetect()
        {
            // The progress window opened here is closed by DeviceDetectionCompletedProcess, on
            // both its error path and its success path.
            OpenProgressWindow(13060002, _mainWindow, string.Empty);
            _mainModel.UpdatePCNicData();
            // IP Setting ← 画像出力PC選択変更対策、ローカル関連情報データ再取得
            _mainVM.NicIPAddr = _mainModel.GetNicIPSubString();

            // デバイス検出
            DeviceDetectModel deviceDetectModel = _mainModel.MakeDeviceDetect();
            // A new model is made and subscribed on each call. That model then drives the
            // completion callback.
            deviceDetectModel.DeviceDetectionCompleted += new DeviceDetectModel.DeviceDetectionCompletedEventHandler(DeviceDetectionCompletedProcess);
            // 新製品対応
            if (_mainModel.OptionData.DetectOnvifCameraOnly)
            {
                // With the ONVIF-only option, only ONVIF discovery runs; otherwise BootP and ONVIF
                // discovery both run on the local NIC addresses.
                deviceDetectModel.ProcessStart(DeviceDetectModel.IDeviceDetectMode.Onvif, _mainModel.GetNicIPAdrs());
            }
            else
            {
                deviceDetectModel.ProcessStart(DeviceDetectModel.IDeviceDetectMode.BootPAndOnvif,
                    _mainModel.GetNicIPAdrs());
            }
        }

        /// <summary>
        /// デバイス検出完了時のコールバック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void DeviceDetectionCompletedProcess(object sender, EventArgs e)
        {
            // Any Result other than 200 counts as a failure. A warning is shown, the progress
            // window is closed and no detection data is stored.
            DeviceDetectModel detectModel = sender as DeviceDetectModel;
            // エラーが起こった時
            if (detectModel.Result != 200)
            {
                MessageBoxManager msgBox = new MessageBoxManager()
                {
                    ThemeType = _mainModel.ThemeLorD,
                    WindowTitle = _mainModel.GetWord(11130050),
                    MsgBoxButton = MessageBoxButton.OK,
                    MsgBoxImage = MessageBoxImage.Exclamation,
                    TextMessage = _mainModel.GetWord(11150081),
                };
                // The message box is shown while the progress window is still open, and the window
                // is closed after the box returns.
                msgBox.OpenMessageBox();
                CloseProgressWindow();
                return;
            }
            // サブスレッド終了待ち
            await Task.Run(() =>
            {
                // Storing the results runs on a thread-pool thread, so the UI thread is not
                // blocked. The await then resumes on the captured UI context, which the window and
                // view model calls below need.
                _mainModel.SetDetectData(detectModel.DetectDeviceList, false, detectModel.DetectOnvifList);
            });
            // The three true flags ask for the devices that are selected in the temporary
            // detection result. Only the count of that list is used here.
            var targetList = _mainModel.MakeTargetDeviceListForTmp(true, true, true); // 検出結果で選択されているリストを取得

            // 通信用パネルをClose
            CloseProgressWindow();

            // 検出された装置がある場合※Tmp
            if (targetList.Count > 0)
            {
                // 検出結果サブウィンドウ
                OpenSubwindowDetectResult(isTmp: true);
            }
            else
            {
                // 本採用データへ移行
                _mainModel.SetTmpToOfficial();
                // When nothing was selected, the temporary data is promoted without asking the
                // user. A firmware check and a full list and thumbnail redraw follow.
                NewFirmCheck();

                // 各画面表示
                DispDeviceListData();
                _thumbnailVM.SetItemData(_mainModel.GetItemData_ThumbnailView());
            }
        }

        /// <summary>
        /// サブウィンドウのOPEN:検出結果
        /// </summary>
        private void OpenSubwindowDetectResult(bool isTmp = false, List<int> targetIDList = null)
        {
            // Both view models are created fresh on each call, so no state carries over from an
            // earlier result window.
            _detectResultVM = new DetectResultViewModel();
            _deviceListSubWindowVM = new DeviceListSubWindowViewModel(1280, 800, _detectResultVM.ViewWidth);
            // The detect result view is attached to the same handler further down, so events from
            // this window and from that view both reach AdminConsoleEventProcess.
            _deviceListSubWindowVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);
            // Device list status is reflected before the target list is built, so the result
            // window sees current states.
            ReflectDevListStatus();
            List<TargetDeviceInfo> targetDevList = null;
            if (!isTmp)
            {
                // A null ID list means every target that matches the flags is shown; otherwise
                // only the given IDs are shown.
                if (targetIDList == null)
                {
                    targetDevList = _mainModel.MakeTargetDeviceList(false, true, true, 0, false);
                }
                else
                {
                    targetDevList = _mainModel.MakeTargetDeviceList(targetIDList);
                }
                // An empty list shows a "no device" message and returns before any window is
                // opened.
                if (targetDevList.Count <= 0)
                {
                    MsgDeviceNone("");
                    return;
                }
            }
            else
            {
                // In temporary mode the window always opens, even when the list is empty.
                targetDevList = _mainModel.MakeTargetDeviceListForTmp(false, false, false);
            }
            // The same item list feeds the outer window and the inner result page, so both start
            // from identical data.
            var viewItemDataList = _mainModel.GetItemData_DetectResultView(targetDevList, isTmp);
            _deviceListSubWindowVM.SetItemData(viewItemDataList);
            _detectResultVM.SetItemData(viewItemDataList);
            _detectResultVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);
            _deviceListSubWindowVM.PageViewModel = _detectResultVM;
            int titleWordId = isTmp ? 13060004 : 13400001;
            SimpleWindowManager wm = MakeSimpleWindowMng();
            wm.ChildVM = _deviceListSubWindowVM;
            wm.TitleWordID = titleWordId;
            wm.VisibleButton = false;
            wm.ThemeType = _mainModel.ThemeLorD;
            // On confirmation, the options and check states are saved and background data fetching
            // starts for the same IDs. On cancel in temporary mode, the temporary devices are
            // deleted and the IP duplicate data is rebuilt. A cancel in non-temporary mode changes
            // nothing.
            if (/*オープン処理*/wm.OpenSimpleRemoveWindowView())
            {
                _mainModel.SetSaveOptionInfo(_detectResultVM.GetItemData()); // オプション情報のセット
                _mainModel.SetItemData_DetectResultView(_detectResultVM.GetItemData(), targetDevList, isTmp); // デバイスリストにチェック情報をセット
                StartSetDataRequest(isTmp, targetIDList); // バックグラウンド情報取得開始

            } else {
                if (isTmp)
                {
                    _mainModel.DeleteAllTmpDevData();
                    _mainModel.ReMakeIPDupliData();
                }	// キャンセルの場合は、検出情報を破棄する
            }
        }

        /// <summary>
        /// サブウィンドウのOPEN:IPアドレスレンジ検索
        /// </summary>
        private void OpenIpAddrRangeSearchView()
        {
            _needShowAddPositionRefreshMsgBox = false;
            _ipAddrRangeSearchVM = new IpAddrRangeSearchViewModel(650, 700, AcWpfDefine.Margin20pxW, AcWpfDefine.Margin10pxH);
            _ipAddrRangeSearchVM.SetItemData(_mainModel.GetitemData_IpAddrRangeSearchView());
            _ipAddrRangeSearchVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);
            // The search starts only if the range window is confirmed. The entered range is stored
            // first, because the target list is built from it.
            if (AcWpfUtility.OpenSimpleWindowView(_ipAddrRangeSearchVM, 13190001, Utility.GetWindowIcon(), _mainWindow, _mainModel.ThemeLorD, false, false))
            {
                _mainModel.SetItemData_IpAddrRangeSearchView(_ipAddrRangeSearchVM.GetItemData());
                List<TargetDeviceInfo> targetDevList = _mainModel.MakeTargetDeviceListForIPRange();
                StartIPRangeSearch(targetDevList);
            }
        }

        /// <summary>
        /// IP範囲入力チェックと件数取得
        /// </summary>
        /// <param name="args"></param>
        private void BeforeStartIPRangeSearch(AdminConsoleEventArgs args)
        {
            int devicesCount = 0;
            // MakeTargetIPRange returns 0 for a usable range and fills devicesCount with the
            // number of addresses.
            var checkResult = _mainModel.MakeTargetIPRange(_ipAddrRangeSearchVM.IpAddrRange, ref devicesCount);
            string title = string.Empty;
            string message = string.Empty;
            // When the range is usable, the user confirms with the address count; answering No
            // cancels. Args.Result_Bool is only ever set to false here, so on Yes the caller's
            // existing value is left as it is.
            if (checkResult == 0)
            {
                title = _mainModel.GetWord(11130047); // 情報
                message = string.Format(_mainModel.GetWord(11150094), devicesCount);
                if (MsgBoxInformation(title, message, MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    args.Result_Bool = false;
                    return;
                }
            }
            else
            {
                title = _mainModel.GetWord(11130050);
                // A result of 1 gives a message built from the count and the limit 65535; any
                // other non-zero result gives a generic warning.
                if (checkResult == 1)
                {
                    message = string.Format(_mainModel.GetWord(11150096), devicesCount, 65535);
                }
                else
                {
                    message = _mainModel.GetWord(11150095);
                }
                MsgBoxWarning(title, message, MessageBoxButton.OK);
                args.Result_Bool = false;
                return;
            }
        }

        /// <summary>
        /// IPアドレスレンジ検索開始
        /// </summary>
        private void StartIPRangeSearch(List<TargetDeviceInfo> devList)
        {
            // A second call while a search is running is ignored. This covers a retry started from
            // the re-challenge window during a search.
            if (_isProcessing)
            {
                return;
            }
            _isProcessing = true;
            // Each search gets its own cancellation source, which the model receives at creation.
            _cancelTokenSrc = new CancellationTokenSource();

            IPRangeSearchModel model = _mainModel.MakeIPRangeSearchModel(devList, _cancelTokenSrc);
            // The same callback handles both state changes and ping executions, so the progress
            // window counts both.
            model.CallbackChangedExecuteState = ProccessStateCallBack;
            // Ping実行数加算用
            model.CallbackPingExecute = ProccessStateCallBack;
            model.IPRangeSearchModelIdentify = new IPRangeSearchModel.IPRangeSearchModelIdentifyEventHandler(_mainModel.ModelIdentify);
            model.IPRangeSearchCompleted = new IPRangeSearchModel.IPRangeSearchCompletedEventHandler(IPRangeSearchEndCallBack);
            OpenProgressDevListWindow(13060002, _mainModel.GetItemData_ProgressDevListWindowView(devList), 11150001, Visibility.Collapsed, 0, 0, 0, 100, null);
            // The OK handler is removed inside IPRangeSearch_ProgressOKEvent itself. Removing a
            // new delegate instance works because delegates compare by target and method.
            _progressDevListWinVM.AfterOKCommandEvent += new ProgressDevListWindowViewModel.ProgressDevListHandler(IPRangeSearch_ProgressOKEvent);
            // 新製品対応
            if (_mainModel.OptionData.DetectOnvifCameraOnly)
            {
                model.ProcessStart(IPRangeSearchModel.IDeviceDetectMode.Onvif);
            }
            else
            {
                model.ProcessStart(IPRangeSearchModel.IDeviceDetectMode.BootPAndOnvif);
            }
        }

        /// <summary>
        /// IPアドレスレンジ検索完了時の処理
        /// </summary>
        private void IPRangeSearchEndCallBack(object sender, EventArgs e)
        {
            IPRangeSearchModel model = sender as IPRangeSearchModel;
            // Both the found devices and the ones to retry are stored, and the retry list is later
            // read by MakeTargetDeviceListForIPRangeRetry.
            _mainModel.SetIPRangeDetectData(model.DetectDeviceList, model.ReTryDevList);
            // Processing-end handling runs before the thumbnails are restarted and the device
            // lists are redrawn.
            ProccessEndCallBack();
            _thumbnailVM.SetItemData(_mainModel.GetItemData_ThumbnailView());
            StartThumbnail(); 
            NewFirmCheck();
            DispDeviceListData();

        }
        private void IPRangeSearch_ProgressOKEvent(object sender, EventArgs e)
        {
            // The handler unsubscribes first, so a later OK on a reused progress window does not
            // offer the retry again.
            _progressDevListWinVM.AfterOKCommandEvent -= new ProgressDevListWindowViewModel.ProgressDevListHandler(IPRangeSearch_ProgressOKEvent);
            var tmpDevList = _mainModel.MakeTargetDeviceListForIPRangeRetry();
            // テンポラリデータに存在するかどうか
            if (tmpDevList.Count > 0 &&
                MsgBoxInformation(_mainModel.GetWord(11130047), _mainModel.GetWord(13192000), MessageBoxButton.YesNo) ==
                MessageBoxResult.Yes)
            {
                OpenSubwindowDetectReChallenge(tmpDevList);
            }
        }

        /// <summary>
        /// サブウィンドウのOPEN:選択結果
        /// </summary>
        private void OpenSubwindowDetectReChallenge(List<TargetDeviceInfo> devList)
        {
            _detectReChallengeVM = new DetectReChallengeViewModel();
            _detectReChallengeVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);
            // The outer window and the re-challenge page both route events to
            // AdminConsoleEventProcess.
            _deviceListSubWindowVM = new DeviceListSubWindowViewModel(1280, 800, _detectReChallengeVM.ViewWidth);
            _deviceListSubWindowVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);
            var viewItemDataList = _mainModel.GetItemData_DetectReChallengeView(devList, false);
            _deviceListSubWindowVM.SetItemData(viewItemDataList);
            _detectReChallengeVM.SetItemData(viewItemDataList);
            _deviceListSubWindowVM.PageViewModel = _detectReChallengeVM;
            _deviceListSubWindowVM.SetTableToEditArea();
            SimpleWindowManager wm = MakeSimpleWindowMng();
            wm.ChildVM = _deviceListSubWindowVM;
            wm.TitleWordID = 13192001;
            wm.VisibleButton = false;
            wm.ThemeType = _mainModel.ThemeLorD;
            if (/*オープン処理*/wm.OpenSimpleRemoveWindowView())
            {
                // The check states from the window are written before the retry list is rebuilt.
                // That way the list reflects what the user selected.
                _mainModel.SetItemData_DetectReChallengeView(_detectReChallengeVM.GetItemData()); // デバイスリストにチェック情報をセット
                var targetList = _mainModel.MakeTargetDeviceListForIPRangeRetry();
                // If any device is still selected, a new range search starts, subject to the
                // _isProcessing guard. If none is selected, a message is shown and the window
                // reopens with the original list. This repeats until the user cancels or selects a
                // device.
                if (targetList.Count > 0)
                {
                    StartIPRangeSearch(targetList); // IPアドレスレンジ再検索開始
                }
                else
                {
                    MsgDeviceNone("");
                    OpenSubwindowDetectReChallenge(devList);
                }
            }
        }

        /// <summary>
        /// 再検索リスト更新
        /// </summary>
        private void ChangeDetectReChallengeList()
        {
            // Check states are taken from the page without the not-found targets. The list is
            // rebuilt from them and only the outer window's data is replaced.
            _mainModel.SetItemData_DetectReChallengeView(_detectReChallengeVM.GetItemData_NoFindTarget(false));
            var targetList = _mainModel.MakeTargetDeviceListForIPRangeRetry();
            var viewItemDataList = _mainModel.GetItemData_DetectReChallengeView(targetList, true);
            _deviceListSubWindowVM.SetItemData(viewItemDataList);
        }

        /// <summary>
        /// 装置情報手動追加
        /// </summary>
        private void DeviceAddManual()
        {
            _manualAddVM = new ManualAddViewModel();
            _manualAddVM.SetItemData(_mainModel.GetItemData_ManualAddView());
            _manualAddVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);
            // The device is added and the lists are redrawn only when the manual add window is
            // confirmed.
            if (AcWpfUtility.OpenSimpleWindowView(_manualAddVM, 13191000, Utility.GetWindowIcon(), _mainWindow, _mainModel.ThemeLorD, false, false))
            {
                _mainModel.SetItemData_ManualAddView(_manualAddVM.GetItemData());
                _mainModel.ManualAddDevice();
                DispDeviceListData();
                _thumbnailVM.SetItemData(_mainModel.GetItemData_ThumbnailView());
                ChangeTabPageDeviceList();
            }
        }

        /// <summary>
        /// デバイスリスト表示
        /// </summary>
        private void DispDeviceListData()
        {
            ReflectDevListStatus();

            // In control monitor list mode the main "all devices" tab and the error tab are not
            // added. Edge container tabs are built instead.
            bool isCtrlListMode = _currentMenuID == (int)Define.MenuID.CtrlMonitor;

            if (!isCtrlListMode)
            {
                AddTabDeviceList(_deviceListVM, 13050003);
                var viewItemData1 = GetDevListDispData(getErrItem: false, getSupportCam: false, modelTypeOnly: 1, selectedTab: Define.SelectedTabEnum.AllTab);
                _deviceListVM.SetItemData(viewItemData1); // 要求ViewModelにデータを渡す
                _deviceListVM.MakeFont();
            }

            _commandBarVM.SetItemData(_mainModel.GetItemData_CommandBarView());
            _commandBarVM.MakeFont();

            bool isExistsOnvifTab = _mainModel.IsOnvifTabExists(_currentMenuID);
            int dispDevCount = 0;
            if (isExistsOnvifTab)
            {
                var viewItemData4 = GetDevListDispData(getErrItem: false, getSupportCam: false, modelTypeOnly: 2, selectedTab: Define.SelectedTabEnum.AllTab);
                dispDevCount = _mainModel.DeviceListDataCheck(viewItemData4);
                if(dispDevCount > 0)
                {
                    // The error tab at position 1 is removed before the ONVIF tab is added, so the
                    // ONVIF tab takes that position. The error tab is added again further down if
                    // errors exist.
                    if (_tabPageVM.TabPageItems.Count > 1 &&
                        _tabPageVM.TabPageItems[1].HeaderWordID == 13050004)
                    {
                        _tabPageVM.TabPageItems.RemoveAt(1);
                    }
                    if ( AddTabDeviceList(_deviceListVM_Onvif, 20000000))
                    {
                        _tabPageVM.SelectTabIndex = (int)Define.TabPageName.AllDevList;
                    }
                    _deviceListVM_Onvif.SetItemData(viewItemData4); // ここでViewModelにデータを渡す  
                    _deviceListVM_Onvif.MakeFont();
                }
            }
            // A count of 0 means either no ONVIF tab exists for this menu or it has no devices. An
            // existing ONVIF tab is then removed, selection goes to the first tab and the ONVIF
            // view model still receives the current data.
            if(dispDevCount == 0)
            {
                for (int i = 0; i < _tabPageVM.TabPageItems.Count; i++)
                {
                    if (_tabPageVM.TabPageItems[i].HeaderWordID == 20000000)
                    {
                        _tabPageVM.SelectTabIndex = 0;
                        _tabPageVM.TabPageItems.RemoveAt(i);
                        var viewItemData5 = GetDevListDispData(getErrItem: false, getSupportCam: false, modelTypeOnly: 2, selectedTab: Define.SelectedTabEnum.AllTab);
                        _deviceListVM_Onvif.SetItemData(viewItemData5);
                        break;
                    }
                }
            }
            var viewItemData2 = GetDevListDispData(getErrItem: false, getSupportCam: false, modelTypeOnly: 1, selectedTab: Define.SelectedTabEnum.AllTab);
            // The count of error devices among the non-ONVIF devices decides whether the error tab
            // is shown.
            dispDevCount = _mainModel.DeviceListErrDataCheck(viewItemData2);
            if (dispDevCount > 0)
            {
                // 制御モニター一覧以外では「エラー機器」タブを表示する
                if (_tabPageVM.TabPageItems.Count > 2 &&
                    _tabPageVM.TabPageItems[2].HeaderWordID == 20000014)
                {
                    _tabPageVM.TabPageItems.RemoveAt(2);
                }
                if (!isCtrlListMode)
                {
                    if (AddTabDeviceList(_deviceListVM_Err, 13050004) &&
                        _tabPageVM.SelectTabIndex != 1)
                    {
                        _tabPageVM.SelectTabIndex = 0;
                    }
                    // 現在選択されているメニューによって表示しない機器は除外する
                    viewItemData2 = GetDevListDispData(getErrItem: true, getSupportCam: false, modelTypeOnly: 1, selectedTab: Define.SelectedTabEnum.AllTab);
                    _deviceListVM_Err.SetItemData(viewItemData2);
                    _deviceListVM_Err.MakeFont();
                }                
            }
            else
            {
                // With no error devices, the error tab is removed and selection falls back to the
                // first tab.
                for (int i = 0; i < _tabPageVM.TabPageItems.Count; i++)
                {
                    if (_tabPageVM.TabPageItems[i].HeaderWordID == 13050004)
                    {
                        _tabPageVM.SelectTabIndex = 0;
                        _tabPageVM.TabPageItems.RemoveAt(i);
                        viewItemData2 = GetDevListDispData(getErrItem: true, getSupportCam: false, modelTypeOnly: 1, selectedTab: Define.SelectedTabEnum.AllTab);
                        _deviceListVM_Err.SetItemData(viewItemData2);
                        break;
                    }
                }
            }

            if (isExistsOnvifTab)
            {
                var viewItemData6 = GetDevListDispData(getErrItem: false, getSupportCam: false, modelTypeOnly: 2, selectedTab: Define.SelectedTabEnum.AllTab);
                dispDevCount = _mainModel.DeviceListErrDataCheck(viewItemData6);
                if (dispDevCount > 0)
                {
                    if (AddTabDeviceList(_deviceListVM_Err_Onvif, 20000014))
                    {
                        if(_tabPageVM.SelectTabIndex != (int)Define.TabPageName.ErrDevList && 
                            _tabPageVM.SelectTabIndex != (int)Define.TabPageName.OnvifErrDevList)
                        {
                            _tabPageVM.SelectTabIndex = (int)Define.TabPageName.AllDevList;
                        }
                        else
                        {
                            _tabPageVM.SelectTabIndex = (int)Define.TabPageName.ErrDevList;
                        }
                    }
                    // 現在選択されているメニューによって表示しない機器は除外する
                    viewItemData6 = GetDevListDispData(getErrItem: true, getSupportCam: false, modelTypeOnly: 2, selectedTab: Define.SelectedTabEnum.AllTab);
                    _deviceListVM_Err_Onvif.SetItemData(viewItemData6);
                    _deviceListVM_Err_Onvif.MakeFont();
                }                   
            }
            else
            {
                // The count is forced to 0 when there is no ONVIF tab, so the loop below removes
                // any ONVIF error tab left over.
                dispDevCount = 0;
            }
            if (dispDevCount == 0)
            {
                for (int i = 0; i < _tabPageVM.TabPageItems.Count; i++)
                {
                    if (_tabPageVM.TabPageItems[i].HeaderWordID == 20000014)
                    {
                        // The selection goes to the error tab when an error tab was already
                        // selected; otherwise it goes to the all-devices tab.
                        if (_tabPageVM.SelectTabIndex != (int)Define.TabPageName.ErrDevList &&
                            _tabPageVM.SelectTabIndex != (int)Define.TabPageName.OnvifErrDevList)
                        {
                            _tabPageVM.SelectTabIndex = (int)Define.TabPageName.AllDevList;
                        }
                        else
                        {
                            _tabPageVM.SelectTabIndex = (int)Define.TabPageName.ErrDevList;
                        }

                        _tabPageVM.TabPageItems.RemoveAt(i);
                        var viewItemData7 = GetDevListDispData(getErrItem: true, getSupportCam: false, modelTypeOnly: 2, selectedTab: Define.SelectedTabEnum.AllTab);
                        _deviceListVM_Err_Onvif.SetItemData(viewItemData7);
                        break;
                    }
                }
            }    

            // 拡張アプリ関連タブ
            if (_mainModel.IsIProTabExists(_currentMenuID))
            {
                // 拡張アプリタブ
                if(AddTabDeviceList(_deviceListVM_Ext, 13600214))
                {
                    _tabPageVM.SelectTabIndex = 0;
                }
                var viewItemData12 = GetDevListDispData(getErrItem: false, getSupportCam: true, modelTypeOnly: 1, selectedTab: Define.SelectedTabEnum.ExtsoftTab);
                _deviceListVM_Ext.SetItemData(viewItemData12);
                _deviceListVM_Ext.MakeFont();
                //AI再学習タブ
                AddTabDeviceList(_deviceListVM_AiRelay, 13600252); // ai再学習
                var viewItemData14 = GetDevListDispData(getErrItem: false, getSupportCam: true, modelTypeOnly: 1, selectedTab: Define.SelectedTabEnum.AI_RelayTab);
                _deviceListVM_AiRelay.SetItemData(viewItemData14);
                _deviceListVM_AiRelay.MakeFont();

                //アプリケーション機能連携タブ
                AddTabDeviceList(_deviceListVM_ExtPa, 13600247);
                var viewItemData13 = GetDevListDispData(getErrItem: false, getSupportCam: true, modelTypeOnly: 1, selectedTab: Define.SelectedTabEnum.PartnerApplicationTab);
                _deviceListVM_ExtPa.SetItemData(viewItemData13);
                _deviceListVM_ExtPa.MakeFont();

                ClearTabItem(new List<WordIds>(){WordIds.ExtensionEdgeContainerTabName, WordIds.ExtensionEdgeContainerErrTabName});

                ChangeTabPageDeviceList();
            }
            else if (isCtrlListMode)
            {
                // 共通表示に切り替えて表示データを取得する
                AddTabDeviceList(_deviceListVM_ExtensionEdgeContainer_Common, 13600781);
                // GetDevListDispData depends on the edge container display mode. The mode is set
                // to common, then to individual, then reset to null, so later fetches are not
                // affected.
                _extEdgeContainerVM.SetCommonDisp(true);
                var viewItemData15 = GetDevListDispData(getErrItem: false, getSupportCam: false, modelTypeOnly: 0, selectedTab: Define.SelectedTabEnum.AllTab);
                // The error count from the common data decides whether the two edge container
                // error tabs are built or cleared.
                dispDevCount = _mainModel.DeviceListErrDataCheck(viewItemData15);  // Edge Containerアプリ機能連携を持つ機器が存在しなければremove
                _deviceListVM_ExtensionEdgeContainer_Common.SetItemData(viewItemData15);
                _deviceListVM_ExtensionEdgeContainer_Common.MakeFont();

                // 個別表示に切り替えて表示データを取得する
                _extEdgeContainerVM.SetCommonDisp(false);
                var viewItemData16 = GetDevListDispData(getErrItem: false, getSupportCam: false, modelTypeOnly: 0, selectedTab: Define.SelectedTabEnum.AllTab);
                _deviceListVM_ExtensionEdgeContainer_Entry.SetItemData(viewItemData16);
                _deviceListVM_ExtensionEdgeContainer_Entry.MakeFont();
                _extEdgeContainerVM.SetCommonDisp(null);

                var removeWordIds = new List<WordIds>();
                if (dispDevCount > 0)
                {
                    // 共通表示に切り替えて表示データを取得する
                    AddTabDeviceList(_deviceListVM_ExtensionEdgeContainer_Err_Common, 13600782);
                    _extEdgeContainerVM.SetCommonDisp(true);
                    var viewItemData17 = GetDevListDispData(getErrItem: true, getSupportCam: false, modelTypeOnly: 0, selectedTab: Define.SelectedTabEnum.AllTab);
                    _deviceListVM_ExtensionEdgeContainer_Err_Common.SetItemData(viewItemData17);
                    _deviceListVM_ExtensionEdgeContainer_Err_Common.MakeFont();

                    // 個別表示に切り替えて表示データを取得する
                    _extEdgeContainerVM.SetCommonDisp(false);
                    var viewItemData18 = GetDevListDispData(getErrItem: true, getSupportCam: false, modelTypeOnly: 0, selectedTab: Define.SelectedTabEnum.AllTab);
                    _deviceListVM_ExtensionEdgeContainer_Err_Entry.SetItemData(viewItemData18);
                    _deviceListVM_ExtensionEdgeContainer_Err_Entry.MakeFont();
                    _extEdgeContainerVM.SetCommonDisp(null);
                }
                else
                {
                    removeWordIds = new List<WordIds>() { WordIds.ExtensionEdgeContainerErrTabName };
                }

                // The copied list adds the general tabs to any error tab left to remove, so
                // control monitor mode shows only edge container tabs.
                ClearTabItem(new List<WordIds>(removeWordIds) { WordIds.AllTabName, WordIds.ErrTabName, WordIds.ExtsoftTabName, WordIds.PartnerApplicationTabName, WordIds.AiRelayTabName });
            }
            else
            {
                // For other menus, every extension and edge container tab is removed.
                ClearTabItem(new List<WordIds>() { WordIds.ExtsoftTabName, WordIds.PartnerApplicationTabName, WordIds.AiRelayTabName, WordIds.ExtensionEdgeContainerTabName, WordIds.ExtensionEdgeContainerErrTabName});
            }

            // フィルターを適用
            SetDeviceListFilter();
        }
    }
}
