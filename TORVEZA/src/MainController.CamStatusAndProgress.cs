/*
 * Drives the main controller's long-running device jobs and the windows that report on them:
 * loading a recognition result CSV into the confirmation view, the Kazool setting and calculation,
 * the camera status display with its follow-up log analysis tools, recognition result capture, and
 * the camera list export. The Kazool, camera status and recognition result start methods each
 * follow the same steps. They check and set the shared _isProcessing flag, create _cancelTokenSrc,
 * build a model from a target device list, attach state and end callbacks, and call ProcessStart
 * last. Apart from the recognition result run, the state callbacks write to _progressDevListWinVM,
 * so the progress window is opened before the run starts. End callbacks dispose the token source
 * and clear _isProcessing, and CancelExecute cancels through that same token source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.VisualBasic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using Microsoft.Win32;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Drawing;
using System.Windows.Shapes;
using System.Web.UI;
using System.Xml.XPath;
using System.Windows.Media.TextFormatting;
using System.Windows.Forms;
using MahApps.Metro.Controls;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using Point = System.Windows.Point;
using System.Security.AccessControl;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using System.Runtime.Serialization.Json;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Security.Policy;

/// <summary>
/// メイン処理コントローラー
/// </summary>
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainController
    {
        #region 認識結果確認画面のCSV読込関数
        /// <summary>
        /// 認識結果確認画面のCSV読込関数
        /// </summary>
        /// <param name="path">ファイルパス</param>
        private void ReloadNumberCatchConfirmVM(string path)
        {
            // viewData is built before the try block, so any items added before a failure are
            // still applied at the end of the method.
            List<ViewItemData> viewData = new List<ViewItemData>();
            // Every reload starts on area 1. Both area labels are reset to the same "word (word)"
            // text, joined with a plain space.
            _numberCatchConfirmVM.SelectedArea = 0;
            _numberCatchConfirmVM.Area1NumberSelected = SharedInstance.Wording.GetWord(Define.StringItem.StringItem_WID_50096) + "\u0020" + "(" + SharedInstance.Wording.GetWord(Define.StringItem.StringItem_WID_50125) + ")";
            _numberCatchConfirmVM.Area2NumberSelected = SharedInstance.Wording.GetWord(Define.StringItem.StringItem_WID_50096) + "\u0020" + "(" + SharedInstance.Wording.GetWord(Define.StringItem.StringItem_WID_50125) + ")";
            try
            {
                _numberCatchConfirmVM.ResultCsvFilePath = path;
                // The project name is the folder directly after "NumberCatch" in the path.
                // "NumberCatch" is 11 characters, so the offset of 12 also skips the separator
                // after it. For example, "...\NumberCatch\ProjA\r.csv" gives temp "ProjA\r.csv"
                // and projectName "ProjA". If no backslash follows, IndexOf returns -1, Substring
                // throws, and the catch block shows the read warning.
                var indexFirst = _numberCatchConfirmVM.ResultCsvFilePath.IndexOf("NumberCatch");
                var projectName = string.Empty;
                if (indexFirst >= 0)
                {
                    var temp = _numberCatchConfirmVM.ResultCsvFilePath.Substring(indexFirst + 12);

                    projectName = temp.Substring(0, temp.IndexOf("\\"));
                    _mainModel.SetResultModelProjectName(projectName);
                }
                // The CSV is loaded by the model first, then turned into view items. This also
                // sets up the result data that later area selections read.
                viewData.AddRange(_mainModel.GetResultCsvData_NumberCatchConfirmView((_mainModel.LoadLprResultFile_NumberCatchConfirmView(_numberCatchConfirmVM.ResultCsvFilePath))));

                // Item 10210 carries the project name to the view. When the path has no
                // "NumberCatch" segment, it is sent as an empty string.
                var temp1 = (new List<ViewItemData>
                     {
                        // プロジェクト名表示更新
                        new ViewItemData
                       {
                            ItemID = 10210,
                            Value = projectName
                        },
                 });

                viewData.AddRange(temp1);


                // 全体ID表示更新
                viewData.AddRange(_mainModel.GetFullVehicleIDData_NumberCatchConfirmView(1));
                viewData.AddRange(_mainModel.GetFullVehicleIDData_NumberCatchConfirmView(2));
                
                // 調整枠エリア更新
                viewData.AddRange(_mainModel.GetAdjustmentAreaAdviceContents_NumberCatchConfirmView(_numberCatchConfirmVM.SelectedPlateTypeArea1, _numberCatchConfirmVM.SelectedAdviceNumberArea1, 1));
                viewData.AddRange(_mainModel.GetAdjustmentAreaAdviceContents_NumberCatchConfirmView(_numberCatchConfirmVM.SelectedPlateTypeArea2, _numberCatchConfirmVM.SelectedAdviceNumberArea2, 2));

                // 監視画面更新(任意枠)
                ChangeJudgmentConditions();
            }
            catch
            {
                // Any failure while reading or converting the file ends up here. The warning is
                // shown and the frame image cleared, but the items collected so far are still
                // pushed to the view below.
                ShowNumberCatchFileReadWarning();
                _numberCatchConfirmVM.FrameImage = null;
            }

            // These steps run on both success and failure, so the view is always refreshed and its
            // filter always reset.
            _numberCatchConfirmVM.SetItemData(viewData);
            _numberCatchConfirmVM.LoadAdjustedAdjustmentAreaContent();
            // Writing 0 before -1 guarantees the final assignment differs from the previous value.
            // Any change handling in the setter therefore runs even when the filter was already
            // -1.
            _numberCatchConfirmVM.FilterColId = 0;
            _numberCatchConfirmVM.FilterColId = -1;
        }
        #endregion
        #region 専用枠選択変更処理
        /// <summary>
        /// Refreshes only the selected area. SelectedArea 0 means area 1, and any other value is
        /// treated as area 2. The data comes from _currentLprResultInfo as left by the last CSV
        /// load.
        /// </summary>
        private void AreaAdviceNumberSelectedChanged()
        {
            List<ViewItemData> viewData = new List<ViewItemData>();

            if (_numberCatchConfirmVM.SelectedArea == 0)
            {
                viewData.AddRange(_mainModel.GetAreaData_NumberCatchConfirmView(_mainModel._currentLprResultInfo, _numberCatchConfirmVM.SelectedPlateTypeArea1, _numberCatchConfirmVM.SelectedAdviceNumberArea1, 1));
            }
            else
            {
                viewData.AddRange(_mainModel.GetAreaData_NumberCatchConfirmView(_mainModel._currentLprResultInfo, _numberCatchConfirmVM.SelectedPlateTypeArea2, _numberCatchConfirmVM.SelectedAdviceNumberArea2, 2));
            }
            _numberCatchConfirmVM.SetItemData(viewData);
            _numberCatchConfirmVM.LoadAdjustedAdjustmentAreaContent();
        }
        #endregion

        /// <summary>
        /// Stopping a capture goes through the shared cancel path, so it also opens the log
        /// explorer under the same conditions as CancelExecute.
        /// </summary>
        private void StopCapture()
        {
            CancelExecute();
        }

        /// <summary>
        /// 認識結果取得リセット処理
        /// </summary>
        private void ResetCapture(AdminConsoleEventArgs args)
        {
            var caption = SharedInstance.Wording.GetWord(Define.StringItem.StringItem_WID_11130047);
            var message = SharedInstance.Wording.GetWord(Define.StringItem.StringItem_WID_50029);

            // Result_Int 0 asks the user for confirmation first. Any other value deletes the
            // result data without asking. Result_Bool tells the caller whether the deletion
            // happened.
            if (args.Result_Int == 0)
            {
                // Answering No leaves the result file untouched and reports false.
                if (MsgBoxInformation(caption, message, MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    args.Result_Bool = false;
                    return;
                }

                _mainModel.DelteResultDataFile();
                args.Result_Bool = true;
            }
            else
            {
                _mainModel.DelteResultDataFile();
                args.Result_Bool = true;
            }
        }

        /// <summary>
        /// Returns the last ID in the model's target list, or -1 when the list is empty. For
        /// example, [3, 7] gives 7.
        /// </summary>
        private int GetNumCatchTargetDevId()
        {
            var targetIdList = GetNumCatchTargetDevIdList();

            int ret = -1;
            foreach (var id in targetIdList)
            {
                ret = id;
            }
            return ret;
        }

        private List<int> GetNumCatchTargetDevIdList()
        {
            return _mainModel.GetNumCatchTargetId();
        }

        /// <summary>
        /// けざおるＹ設定　開始イベント発生時(Exec_KazooLSetting)の処理実体
        /// </summary>
        private void OpenKazoolSetting(List<int> targetIDList = null)
        {
            // Device list status is pulled into the model first, so the temporary target set is
            // built from the current selection.
            this.ReflectDevListStatus();

            bool isOutKO = false;
            // isOutKO comes back true when the KO exclusion removed the targets. It decides which
            // message explains an empty target set.
            _mainModel.SetKazoolTargetDataToTmp(targetIDList, ref isOutKO);

            // With no remaining targets, nothing is opened and no temporary data is created beyond
            // this point.
            if (0 >= _mainModel.MakeTargetDeviceListForTmp(true, true, true).Count)
            {
                if (isOutKO)
                {
                    // ＫＯ除外で対象機器無し
                    var caption = SharedInstance.Wording.GetWord(Define.StringItem.StringItem_WID_11130047);
                    var message = SharedInstance.Wording.GetWord(Define.StringItem.StringItem_WID_13600762);
                    this.MsgBoxWarning(caption, message, MessageBoxButton.OK);

                }
                else
                {
                    // 未選択
                    MsgDeviceNone(Consts.EmptyString);

                }
                return;
            }

            List<ViewItemData> viewData = _mainModel.GetItemData_KazooLSettingView(false);

            // 機器リストのサブ画面を初期化
            _kazoolSettingVM = new KazooLSettingViewModel();
            // Both the page view model and the sub-window route their events to
            // AdminConsoleEventProcess. The sub-window is sized 1280 by 800 and takes the page's
            // view width.
            _kazoolSettingVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);
            _deviceListSubWindowVM = new DeviceListSubWindowViewModel(1280, 800, _kazoolSettingVM.ViewWidth);
            _deviceListSubWindowVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);
            _deviceListSubWindowVM.SetItemData(viewData);

            _deviceListSubWindowVM.PageViewModel = _kazoolSettingVM;

            // The same item data is given to the sub-window and to the page, and then the table is
            // copied into the edit area.
            _kazoolSettingVM.SetItemData(viewData);
            _deviceListSubWindowVM.SetTableToEditArea();
            SimpleWindowManager dlg = this.MakeSimpleWindowMng();
            dlg.ChildVM = _deviceListSubWindowVM;
            dlg.TitleWordID = 13100002;
            dlg.VisibleButton = false;
            dlg.ThemeType = _mainModel.ThemeLorD;

            // A true result confirms the dialog. The edited page data and the device table are
            // written back to the model, and the selected IDs come back in idList.
            if (dlg.OpenSimpleRemoveWindowView())
            {
                _mainModel.SetItemData_KazooLSettingView(_kazoolSettingVM.GetItemData());
                List<int> idList = new List<int>();
                _mainModel.ReflectKazoolData(_deviceListSubWindowVM.DeviceDataTable, _deviceListSubWindowVM.FilterString, _deviceListSubWindowVM.FilterUniqueIdList, _deviceListSubWindowVM.DrawDataTable, ref idList);
                // When the edit-data option is selected, the edits are the whole job. The
                // temporary device data is discarded and no calculation starts.
                if (_mainModel.IsSelectKazoolEditData())
                {
                    _mainModel.DeleteAllTmpDevData();
                    return;
                }

                this.StartKazoolCalc(idList);
            }
            else
            {
                // Closing the dialog without confirming discards the temporary device data.
                _mainModel.DeleteAllTmpDevData();
            }
        }

        /// <summary>
        /// けざおるＹ設定　計算開始処理
        /// </summary>
        private void StartKazoolCalc(List<int> idList)
        {
            // Only one job may run at a time. A call made while _isProcessing is set is ignored
            // without a message.
            if (_isProcessing)
            {
                return;
            }

            _isProcessing = true;

            // 指定された機器
            var targetDevInfoList = _mainModel.MakeKazoolTargetDeviceList(idList);
            // An empty target list shows a warning and clears the flag, because no end callback
            // will ever run to clear it.
            if (1 > targetDevInfoList.Count)
            {
                MsgBoxWarning(_mainModel.GetWord(11130050), _mainModel.GetWord(11150141), MessageBoxButton.OK);
                _isProcessing = false;
                return;
            }

            // The token source is shared with CancelExecute, so cancelling from the progress
            // window reaches this model.
            _cancelTokenSrc = new CancellationTokenSource();
            var kazoolModel = _mainModel.MakeKazoolModel(targetDevInfoList, _cancelTokenSrc);
            kazoolModel.CallbackChangedExecuteState = ProccessStateCallBack;
            kazoolModel.CallbackEndProcess = KazoolSettingEndCallBack;
            // The progress window must exist before ProcessStart, because ProccessStateCallBack
            // writes to _progressDevListWinVM.
            this.OpenProgressDevListWindow( 13600608, _mainModel.GetItemData_ProgressDevListWindowView(targetDevInfoList), 11150001, Visibility.Collapsed, 1, 1 );
            // The OK handler is attached only for the after-report and reporting options. Pressing
            // OK then leads into a second Kazool pass.
            if (_mainModel.IsSelectKazoolGetData_AfterReport() || _mainModel.IsSelectKazoolReporting())
            {
                // OKイベントを設定
                _progressDevListWinVM.AfterOKCommandEvent += new ProgressDevListWindowViewModel.ProgressDevListHandler(KazoolSetting_ProgressOKEvent);
            }
            this._lastTimeProcess = ProcessID.KazoolSetting;

            // ProcessStart comes last so that both callbacks and the progress window are in place
            // before any state change can be reported.
            kazoolModel.ProcessStart();
        }

        /// <summary>
        /// けざおるＹ設定　計算終了コールバック
        /// </summary>
        private void KazoolSettingEndCallBack()
        {
            // The progress window is told the run is over before the token source is disposed and
            // the processing flag is cleared.
            _progressDevListWinVM.ProcessFinish();
            if (this._cancelTokenSrc != null)
            {
                this._cancelTokenSrc.Dispose();
                this._cancelTokenSrc = null;
            }

            _isProcessing = false;

            // In reporting mode, the explorer is opened after the run so the output can be
            // reached.
            if (_mainModel.IsSelectKazoolReporting())
            {
                _mainModel.OpenExplorer();
            }
        }

        /// <summary>
        /// OKボタン押下
        /// </summary>
        private void KazoolSetting_ProgressOKEvent(object sender, EventArgs e)
        {
            // The handler detaches itself before doing anything else, so one subscription produces
            // at most one follow-up pass.
            _progressDevListWinVM.AfterOKCommandEvent -= new ProgressDevListWindowViewModel.ProgressDevListHandler(KazoolSetting_ProgressOKEvent);                            

            // The selection switches to reporting, so the reopened setting and its end callback
            // follow the reporting path.
            _mainModel.ChangeSelectKazoolGetDataToReporting();
            var idList = new List<int>();
            // The follow-up pass targets exactly the devices listed in the progress window, taken
            // from their Index column.
            foreach (DataRow row in _progressDevListWinVM.DeviceDataTable.Rows)
            {
                idList.Add((int)row[Define.DataGridColumnName.Index]);
            }

            OpenKazoolSetting(idList);
        }

        /// <summary>
        /// カメラのステータス表示　開始イベント発生時(Exec_CamStatusDisp)の処理実体
        /// </summary>
        private void StartCamStatusDisp(List<int> targetIDList = null)
        {
            // Same single-job guard as the Kazool run. A second start while busy is dropped.
            if (_isProcessing)
            {
                return;
            }

            _isProcessing = true;
            ReflectDevListStatus();
            // The view's current settings are stored in the model before targets are chosen,
            // because the model reads them during the run.
            _mainModel.SetItemData_CamStatusDispView(_camStatusDispVM.GetItemData());
            List<TargetDeviceInfo> targetDevInfoList = null;
            // With no explicit IDs, targets come from the device list selection. Otherwise the
            // given IDs are used. Either list is then narrowed by the camera status rules.
            if(targetIDList == null)
            {
                targetDevInfoList = _mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            }
            else
            {
                targetDevInfoList = _mainModel.MakeTargetDeviceList(targetIDList);
            }

            targetDevInfoList = _mainModel.NarrowDownData_CamStatusDisp(targetDevInfoList);

            if (0 >= targetDevInfoList.Count)
            {
                this.MsgDeviceNone(Consts.EmptyString);
                _isProcessing = false;
                return;
            }

            _cancelTokenSrc = new CancellationTokenSource();
            // The valid log device list and the explorer-opened flag are reset per run. The end
            // callback and CancelExecute read both to decide whether to open the log explorer.
            _mainModel._logAnalysisValidDeviceList.Clear();
            _mainModel._isPlatLogExplorerOpened = false;
            var proceccess = _mainModel.MakeCamStatusDispModel(targetDevInfoList, _cancelTokenSrc);
            proceccess.CallbackChangedExecuteState = CamStatusDispStateCallBack;
            proceccess.CallbackEndProcess = CamStatusDispEndCallBack;

            //処理中画面を表示
            if (_mainModel._CameraStatusDispInitMode == 1 || _mainModel._CameraStatusDispInitMode == 8120053)
            {
                this.OpenProgressDevListWindow(13700012, _mainModel.GetItemData_ProgressDevListWindowView(targetDevInfoList), 11150001, Visibility.Collapsed, 1, 1, 0, 100, null);
            }
            else
            {
                string dispMsg = _mainModel.GetWord(13700006);
                this.OpenProgressDevListWindow(13700005, _mainModel.GetItemData_ProgressDevListWindowView(targetDevInfoList), 11150001, Visibility.Collapsed, 1, 1, 0, 100, dispMsg);
            }
            this._lastTimeProcess = ProcessID.CamStatusDisp;

            SharedInstance.AppLog.Write(AcCommon.AppLogCtrl.LogLevel.Info, Consts.EmptyString, Consts.EmptyString, "カメラのステータス表示", MethodBase.GetCurrentMethod().Name, "処理開始", Consts.EmptyString, Consts.EmptyString);

            proceccess.ProcessStart();
        }

        /// <summary>
        /// カメラログの表示　開始イベント発生時(Exec_StartLogAnalysisOfflineRecorder)の処理実体
        /// </summary>
        private async void StartLogAnalysisOfflineRecorder(List<int> targetIDList = null)
        {
            // The current view settings are stored before the start parameter is built from them.
            // The tool is then launched on a worker thread, so the UI thread is not held while it
            // starts.
            _mainModel.SetItemData_CamStatusDispView(_camStatusDispVM.GetItemData());
            string setParm = _mainModel.MakePlatRecorderStartParam(false, Consts.EmptyString);
            string pathExe = Directory.GetCurrentDirectory() + "\\PLATs\\Recorder\\NwdrLogAnalysisAssistTool.exe";
            await Task.Run(() => _mainModel.LaunchPlatExe(pathExe, setParm));

            return;
        }

        /// <summary>
        /// カメラログの表示　開始イベント発生時(Exec_StartLogAnalysisOfflineCamera)の処理実体
        /// </summary>
        private async void StartLogAnalysisOfflineCamera(List<int> targetIDList = null)
        {
            // Same order as the recorder launch: store the settings, build the parameter, choose
            // the offline log folder, then start the camera tool off the UI thread.
            _mainModel.SetItemData_CamStatusDispView(_camStatusDispVM.GetItemData());
            string setParm = _mainModel.MakePlatCameraStartParam();
            string selectLogFolder = _mainModel.GetPlatOfflineFolder();
            string pathExe = Directory.GetCurrentDirectory() + "/PLATs/Camera/CameraLogAnalysisAssistTool.exe";
            await Task.Run(() => _mainModel.LaunchPlatCameraExeReady(selectLogFolder, pathExe, setParm));
            return;
        }

        /// <summary>
        /// カメラのステータス表示　中間コールバック
        /// </summary>
        private void CamStatusDispStateCallBack(TargetDeviceInfo devInfo)
        {
            // Maintenance data from the device is stored in the model before the shared progress
            // update runs.
            _mainModel.ReflectMaintenanceData(devInfo);
            ProccessStateCallBack(devInfo);
        }

        /// <summary>
        /// カメラのステータス表示　終了コールバック
        /// </summary>
        private void CamStatusDispEndCallBack()
        {
            SharedInstance.AppLog.Write(AcCommon.AppLogCtrl.LogLevel.Info, Consts.EmptyString, Consts.EmptyString, "カメラのステータス表示", MethodBase.GetCurrentMethod().Name, "処理終了", Consts.EmptyString, Consts.EmptyString);
            // The shared end handling runs first. In modes 1 and 8120053 the log explorer is
            // opened once if any device produced valid logs. In other modes the temporary log
            // directory is deleted.
            ProccessEndCallBack();
            if(_mainModel._CameraStatusDispInitMode == 1 || _mainModel._CameraStatusDispInitMode == 8120053)
            {
                if (!_mainModel._isPlatLogExplorerOpened && _mainModel._logAnalysisValidDeviceList.Count > 0)
                {
                    _mainModel.OpenPlatLogExplorer();
                }
            }
            else
            {
                _mainModel.DeleteCamStatusLogTmpDir();
            }
        }

        /// <summary>
        /// カメラのステータス表示　OKイベント発生時(CamStatusDisp)の処理実体
        /// </summary>
        private void CamStatusDisp_ProgressOKEvent(object sender, EventArgs e)
        {
            // Detaching first keeps this handler to a single run per subscription.
            _progressDevListWinVM.AfterOKCommandEvent -= new ProgressDevListWindowViewModel.ProgressDevListHandler(CamStatusDisp_ProgressOKEvent);
            string cameraparam = "";
            string recorderParm = "";

            System.Text.StringBuilder _paramsb = new StringBuilder();
            _paramsb.Clear();
            var _pathInvalidCount = 0;
            // Devices whose download log folder no longer exists are skipped.
            foreach (var devInfo in _mainModel._logAnalysisValidDeviceList)
            {
                var logFolder = devInfo.DownloadLogPath;
                if (!System.IO.Directory.Exists(logFolder))
                {
                    continue;
                }
                switch (devInfo.DevType)
                {
                    case (int)eDeviceType.RecorderDevice:
                        // Only the first recorder with an existing folder sets the recorder
                        // parameter. Its argument is the parent of that device's log folder.
                        if (recorderParm == "")
                        {
                            recorderParm = _mainModel.MakePlatRecorderStartParam(true, logFolder.Substring(0, logFolder.LastIndexOf("\\")));
                        }
                        break;
                    case (int)eDeviceType.CameraDevice:
                        // The device ID is the last folder name in the log path. For example,
                        // "...\logs\cam01" searches all subfolders for "cam01.tgz".
                        string deviceId = logFolder.Substring(logFolder.LastIndexOf("\\") + 1);
                        string targetfile = deviceId + ".tgz";
                        foreach (string str in Directory.EnumerateFiles(logFolder, targetfile, System.IO.SearchOption.AllDirectories))
                        {
                            // Paths are joined with line breaks, and _pathInvalidCount counts each
                            // path appended. With two matches the builder holds
                            // "a\ncam01.tgz"-style lines and the count is 2.
                            if (_pathInvalidCount != 0)
                            {
                                _paramsb.AppendLine();
                            }
                            _paramsb.Append(str);
                            _pathInvalidCount++;
                        }
                        break;
                    default:
                        break;
                }
            }
            if (recorderParm != "")
            {
                string pathExe = Directory.GetCurrentDirectory() + "/PLATs/Recorder/NwdrLogAnalysisAssistTool.exe";
                // The launch runs in the background and is not awaited, so the OK handler returns
                // at once.
                _ = Task.Run(() => _mainModel.LaunchPlatExe(pathExe, recorderParm));
            }

            if (_paramsb.Length > 0)
            {
                // The camera path list is written as a file under the application data folder, in
                // Shift_JIS. The number of paths is appended to the start parameter.
                string tmpInfoFolderPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "garsaVik\\iCT");
                using (var writer = new System.IO.StreamWriter(System.IO.Path.Combine(tmpInfoFolderPath, @"tmpcameralogparam"), false, System.Text.Encoding.GetEncoding("Shift_JIS")))
                {
                    writer.WriteLine(_paramsb);
                }
                string pathExe = Directory.GetCurrentDirectory() + "/PLATs/Camera/CameraLogAnalysisAssistTool.exe";
                cameraparam = _mainModel.MakePlatCameraStartParam();
                cameraparam = cameraparam + " " + _pathInvalidCount.ToString();
                // Like the recorder launch, the camera tool starts in the background without being
                // awaited.
                _ = Task.Run(() => _mainModel.LaunchPlatExe(pathExe, cameraparam));
            }
        }

        /// <summary>
        /// 認識結果取得　開始イベント発生時(Exec_LprResult)の処理実体
        /// </summary>
        private void StartLprResult(List<int> targetIDList = null)
        {
            if (_isProcessing)
            {
                return;
            }

            // Besides the busy guard, the send CGI list and the capture settings are saved before
            // targets are resolved, so the run uses what is on screen.
            _isProcessing = true;
            ReflectDevListStatus();
            this._mainModel.SetItemData_SendCgiListView(_sendCgiListVM.GetItemData());
            this.SaveNumberCatchSettingData( _newCaptureVM.GetItemData() );
            List<TargetDeviceInfo> targetDevInfoList = null;
            if (targetIDList == null)
            {
                targetDevInfoList = _mainModel.MakeTargetDeviceList(true, true, true, 0, false);
            }
            else
            {
                targetDevInfoList = _mainModel.MakeTargetDeviceList(targetIDList);
            }

            // An empty target list also resets the capture view through NumCatchCancel, because no
            // end callback will run.
            if (0 >= targetDevInfoList.Count)
            {
                this.MsgDeviceNone(Consts.EmptyString);
                _isProcessing = false;
                this._newCaptureVM.NumCatchCancel();
                return;
            }

            _cancelTokenSrc = new CancellationTokenSource();
            // The project name from the capture view names the result folder and must be set
            // before the model is built.
            _mainModel.SetResultModelProjectName(_newCaptureVM.ProjectName);         // 認識結果フォルダ名を設定
            var proceccess = _mainModel.MakeLprResultModel(targetDevInfoList, _cancelTokenSrc);
            // No progress window is opened for this run. The dummy state callback only updates
            // _newCaptureVM and never touches _progressDevListWinVM.
            proceccess.CallbackChangedExecuteState = ProccessStateCallBackDummy;
            proceccess.CallbackEndProcess = LprResultEndCallBack;
            this._lastTimeProcess = ProcessID.LprResultGet;

            SharedInstance.AppLog.Write(AcCommon.AppLogCtrl.LogLevel.Info, Consts.EmptyString, Consts.EmptyString, "認識結果取得", MethodBase.GetCurrentMethod().Name, "処理開始", Consts.EmptyString, Consts.EmptyString);

            proceccess.ProcessStart();
        }

        /// <summary>
        /// 認識結果取得処理／ダミー処理
        /// </summary>
        private void ProccessStateCallBackDummy(TargetDeviceInfo deviceInfo)
        {
            // A result button is shown only for devices that finished with CompletedOK or
            // CompletedMPG. Other states are ignored.
            if (null != _newCaptureVM)
            {
                if (eProgressDeviceStates.CompletedOK == deviceInfo.DeviceState || (eProgressDeviceStates)SystemAdmin.APIExecStates.CompletedMPG == deviceInfo.DeviceState)
                {
                    _newCaptureVM.SetResultButtonVisible(deviceInfo.DeviceState);
                }
            }
        }

        /// <summary>
        /// 認識結果取得　終了コールバック
        /// </summary>
        private void LprResultEndCallBack()
        {
            SharedInstance.AppLog.Write(AcCommon.AppLogCtrl.LogLevel.Info, Consts.EmptyString, Consts.EmptyString, "認識結果取得", MethodBase.GetCurrentMethod().Name, "処理終了", Consts.EmptyString, Consts.EmptyString);

            // Unlike ProccessEndCallBack, this does not notify a progress window. It only releases
            // the token, clears the flag and re-enables the capture view.
            if (this._cancelTokenSrc != null)
            {
                this._cancelTokenSrc.Dispose();
                this._cancelTokenSrc = null;
            }

            _isProcessing = false;
            _newCaptureVM.SwitchItemVisibility(  );
            _newCaptureVM.StartButtonIsEnable = true;
        }

        /// <summary>
        /// 処理中画面を開く
        /// </summary>
        private void OpenProgressWindow(int titleWordID, System.Windows.Window owner, string message = "")
        {
            var progressWindow = new AcWpfControl.ProgressWindowView();
            // The view creates its own view model, and that view model is used for the rest of the
            // setup.
            _progressWindowVM = (AcWpfControl.ProgressWindowViewModel)progressWindow.DataContext;
            _progressWindowVM.WindowTitleWordID = titleWordID;
            _progressWindowVM.TextMessage = message;
            _progressWindowVM.TitleForeGround = (SolidColorBrush)System.Windows.Application.Current.Resources["TitleForeGroundBase"];
            progressWindow.Owner = owner;
            progressWindow.Icon = null;

            // 親画面位置から処理中画面位置を算出
            double backupMainWindowTop = _mainWindow.Top;
            double backupMainWindowLeft = _mainWindow.Left;
            if (_mainWindow.WindowState == WindowState.Maximized)
            {
                _mainWindow.Top = 0;
                _mainWindow.Left = 0;
            }
            progressWindow.Top = _mainWindow.Top + (int)(_mainWindow.Height / 2) - (int)(_progressWindowVM.ViewHeight / 2);
            progressWindow.Left = _mainWindow.Left + (int)(_mainWindow.Width / 2) - (int)(_progressWindowVM.ViewWidth / 2);
            _mainWindow.Top = backupMainWindowTop;
            _mainWindow.Left = backupMainWindowLeft;

            // The main view stays disabled until CloseProgressWindow turns it back on.
            _mainVM.IsEnable_MainView = false;
            _progressWindowVM.OpenWindow(owner);
        }

        /// <summary>
        /// 処理中画面を閉じる
        /// </summary>
        private void CloseProgressWindow()
        {
            // Closing also clears _isProcessing and drops the view model reference, so the next
            // job can open a fresh window.
            _progressWindowVM.CloseWindow();
            _progressWindowVM = null;
            _mainVM.IsEnable_MainView = true;
            _isProcessing = false;
        }

        /// <summary>
        /// 機器情報付き処理中画面を開く
        /// </summary>
        private void OpenProgressDevListWindow(int titleWordID, List<ViewItemData> itemDataList, int flyoutMsgId, Visibility flyoutButtonDraw, 
            int iconType = 0, int arrowDir = 0,
            int autoProgMin = 0, int autoProgMax = 100, string dispMsg = null)
        {
            // iconType and arrowDir go to the view constructor. The auto progress range defaults
            // to 0 to 100.
            var progressDevListWindow = new ProgressDevListWindowView(iconType, arrowDir);
            _progressDevListWinVM = (ProgressDevListWindowViewModel)progressDevListWindow.DataContext;
            _progressDevListWinVM.FlyoutCompMsgID = flyoutMsgId;
            _progressDevListWinVM.SetFlyoutButtonDraw(flyoutButtonDraw);
            _progressDevListWinVM.WindowTitleWordID = titleWordID;

            _progressDevListWinVM.AutoProgMin = autoProgMin;
            _progressDevListWinVM.AutoProgMax = autoProgMax;

            // フォーカス表示時の文字色反転をOFF
            _progressDevListWinVM.TitleForeGround = (SolidColorBrush)System.Windows.Application.Current.Resources["TitleForeGroundBase"];

            _progressDevListWinVM.SetWord();
            _progressDevListWinVM.AdminConsoleEvent += new ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);
            _progressDevListWinVM.SetItemData(itemDataList);
            // Only the camera status title 13700012 gets the log analysis OK handler. The Kazool
            // run attaches its own handler after this method returns.
            if (13700012 == titleWordID)
            {
                _progressDevListWinVM.AfterOKCommandEvent += new ProgressDevListWindowViewModel.ProgressDevListHandler(CamStatusDisp_ProgressOKEvent);
            }

            // A null dispMsg leaves the view model's default message in place.
            if (dispMsg != null)
            {
                _progressDevListWinVM.DispMessage = dispMsg;
            }
            // 親画面位置から処理中画面位置を算出
            double backupMainWindowTop = _mainWindow.Top;
            double backupMainWindowLeft = _mainWindow.Left;
            if (_mainWindow.WindowState == WindowState.Maximized)
            {
                _mainWindow.Top = 0;
                _mainWindow.Left = 0;
            }
            progressDevListWindow.Owner = _mainWindow;
            progressDevListWindow.Top = _mainWindow.Top + (int)(_mainWindow.Height / 2) - (int)(_progressDevListWinVM.ViewHeight / 2);
            progressDevListWindow.Left = _mainWindow.Left + (int)(_mainWindow.Width / 2) - (int)(_progressDevListWinVM.ViewWidth / 2);
            _mainWindow.Top = backupMainWindowTop;
            _mainWindow.Left = backupMainWindowLeft;

            _mainVM.IsEnable_MainView = false;
            _progressDevListWinVM.OpenWindow(_mainWindow);
        }

        /// <summary>
        /// 機器情報付き処理中画面を閉じる
        /// </summary>
        private void CloseProgressWithDeviceWindow()
        {
            // Mirrors CloseProgressWindow for the device list window, re-enabling the main view
            // and clearing the busy flag.
            _progressDevListWinVM.CloseWindow();
            _progressDevListWinVM = null;
            _mainVM.IsEnable_MainView = true;
            _isProcessing = false;
        }

        /// <summary>
        /// キャンセル処理
        /// </summary>
        private void CancelExecute()
        {
            // With no active run there is no token source, and only the log explorer check below
            // runs.
            if (_cancelTokenSrc != null)
            {
                _cancelTokenSrc.Cancel();
            }
            // In modes 1 and 8120053, cancelling opens the log explorer for logs collected so far.
            // The end callback makes the same check, and both test _isPlatLogExplorerOpened first.
            if (_mainModel._CameraStatusDispInitMode == 1 || _mainModel._CameraStatusDispInitMode == 8120053)
            {
                if (!_mainModel._isPlatLogExplorerOpened && _mainModel._logAnalysisValidDeviceList.Count > 0)
                {
                    _mainModel.OpenPlatLogExplorer();
                }
            }
        }

        /// <summary>
        /// 処理内のステータス変更コールバック
        /// </summary>
        private void ProccessStateCallBack(TargetDeviceInfo deviceInfo)
        {
            // The state starts at Level_OK. GetProgressMessage may change it through the ref
            // parameter while building the text shown for the device.
            int isStateOK = (int)IProgressDevListWindow.StateOKNG.Level_OK;
            string message = _mainModel.GetProgressMessage(deviceInfo, ref isStateOK);
            _progressDevListWinVM.NotifiedDevInfo(deviceInfo, message, isStateOK);
        }

        /// <summary>
        /// 処理内のステータス変更コールバック 機器情報付き処理中画面へメッセージと終了判定を渡す拡張版
        /// </summary>
        private void ProccessStateExtCallBack(TargetDeviceInfo deviceInfo, string message, int isStateOK)
        {
            // A null message is replaced with an empty string before it reaches the window.
            _progressDevListWinVM.NotifiedDevInfo(deviceInfo, message ?? Consts.EmptyString, isStateOK);
        }

        /// <summary>
        /// 処理内のステータス変更コールバック そのタイミングで表示したい情報を返す
        /// </summary>
        private (int, string) GetProccessStateExtCallBack(TargetDeviceInfo deviceInfo)
        {
            // Computes the same message and state as ProccessStateCallBack but returns them as a
            // tuple without touching the window.
            int isStateOK = (int)IProgressDevListWindow.StateOKNG.Level_OK;
            string message = _mainModel.GetProgressMessage(deviceInfo, ref isStateOK);
            return (isStateOK, message);
        }

        /// <summary>
        /// 全処理終了コールバック
        /// </summary>
        private void ProccessEndCallBack()
        {
            // Finishes the window, releases the token source and clears the busy flag. It then
            // refreshes the device list and switches to its tab so the updated status is visible.
            _progressDevListWinVM.ProcessFinish();

            if (this._cancelTokenSrc != null)
            {
                this._cancelTokenSrc.Dispose();
                this._cancelTokenSrc = null;
            }

            _isProcessing = false;

            DispDeviceListData();
            ChangeTabPageDeviceList();
        }

        /// <summary>
        /// プロパティファイルのエクスポート
        /// </summary>
        private async Task<bool >StartFileSave()
        {
            // エクスポート先選択ダイアログ
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.RestoreDirectory = true;

            // デフォルトのファイル名を作成
            var now = DateTime.Now;
            // The default name carries a yyyyMMdd_HHmmss stamp of the current local time, and the
            // dialog starts in the configured output folder.
            var fileName = string.Format("DeviceConfig_{0}.csv", now.ToString("yyyyMMdd_HHmmss"));

            // ファイル保存ダイアログの各プロパティを設定
            dlg.InitialDirectory = _mainModel.OptionData.OutputDirPath;
            dlg.FileName = fileName;
            bool? result = dlg.ShowDialog();

            // 保存
            if (result == true)
            {
                var title = string.Empty;
                var message = string.Empty;

                // 処理実行中画面を表示
                var progMsgID = 11140035;
                this.OpenProgressWindow(progMsgID, _mainWindow, string.Empty);
                // The save runs on a worker thread while the progress window is shown. message is
                // captured by the lambda, so text set through ref is visible after the await.
                var task = Task.Run(() =>
                {
                    return this._mainModel.SaveCameraList(dlg.FileName, ref message);
                });

                await task;
                // The task has already completed at this point, so reading Result does not block.
                bool result2 = task.Result;
                // 処理中画面を閉じる
                this.CloseProgressWindow();

                // The same message text goes in an information box on success and in a warning box
                // on failure.
                if (result2)
                {
                    title = _mainModel.GetWord(Define.StringItem.StringItem_WID_11130047);
                    this.MsgBoxInformation(title, message, MessageBoxButton.OK);
                }
                else
                {
                    title = _mainModel.GetWord(Define.StringItem.StringItem_WID_11130050);
                    this.MsgBoxWarning(title, message, MessageBoxButton.OK);
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

    }
}
