/*
 * Opens and drives the plate-number "number catch" confirmation window and its helper windows.
 * OpenNumberCatchConfirm builds one list of ViewItemData in one of three modes, passes it to a
 * fresh NumberCatchConfirmViewModel and shows the window; the window's result can lead to
 * OpenNewCapture. The other methods are commands for that window: they re-read settings, redraw
 * the plate-position overlay, refresh camera snapshots, open a camera page or the manual, start or
 * restart a capture, and load a chosen Result.csv. Controller fields such as
 * _numberCatchConfirmVM, _numberRecognitionConfirmationVM, _newCaptureVM and
 * _mainModel._currentLprResultPath carry state between these calls, and most commands return early
 * when the confirm view model is null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using MahApps.Metro.Controls;
using Microsoft.Win32;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcProtocol;

using System.Windows;
using System.Windows.Controls;


namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// MainController
    /// </summary>
    public partial class MainController
    {
        /// <summary>
        /// Number catch confirm open.
        /// </summary>
        private void OpenNumberCatchConfirm(int openType)
        {
            ReflectDevListStatus();

            //Elastic Container
            if (_mainModel.IsSelectDevInfoSupportEdgeContainerEqualsOn() && _currentMenuID != (int)Define.MenuIDs.ExtensionEdgeContainer)
            {
                // When the selected device has the edge-container setting on and the
                // edge-container extension menu is not the current menu, show a warning and stop
                // before any view model is created.
                string title = AcCommon.SharedInstance.Wording.GetWord(11130047);
                string message = AcCommon.SharedInstance.Wording.GetWord(13600762);
                this.MsgBoxWarning(title, message, MessageBoxButton.OK);
                return;
            }


            // A new view model replaces any earlier one on every call, so later commands always
            // act on the most recently opened window.
            _numberCatchConfirmVM = new NumberCatchConfirmViewModel();
            _numberCatchConfirmVM.AdminConsoleEvent += new AcWpfControl.ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);

            List<ViewItemData> viewItemDatas = new List<ViewItemData>();

            // 開始カメラ_IDを取得する。
            int startCameraID = GetNumCatchTargetDevId();
            // NetState starts true; only mode 2 sets it to false.
            _numberCatchConfirmVM.NetState = true;

            // Mode 0 shows the last saved result. With a reachable camera it uses that camera's
            // result folder; otherwise it uses the fallback from GetTheLastResultPath(null).
            if (openType == 0)
            {
                // GetNumCatchTargetDevId returns -1 when there is no camera. In that case, or with
                // no network, the last result is loaded without a camera folder and new capture is
                // disabled.
                if (-1 == startCameraID || // カメラなしの場合、編集しましょう
                    !Utility.IsNetWorkConnect())
                {
                    _numberCatchConfirmVM.ResultCsvFilePath = this._mainModel.GetTheLastResultPath(null);
                    _numberCatchConfirmVM.NewCaptureIsEnable = false;
                }
                else
                {
                    // カメラ編集画面に選択したカメラのIDを取得する。
                    List<int> devIdList = GetNumCatchTargetDevIdList();
                    // Only the first entry of this list is used from here on.
                    List<TargetDeviceInfo> targetDeviceInfoList = this._mainModel.MakeTargetDeviceList(devIdList);//ターゲットデバイスリスト
                    _numberCatchConfirmVM.NewCaptureIsEnable = true;

                    bool isNetWorkConnect = false;
                    if (targetDeviceInfoList.Count > 0)
                    {
                        // Item1 and Item2 of this tuple are passed unchanged to IsAvailableCamera
                        // and GetAreaImage.
                        var tplValue = this._mainModel.GetIntstallIdAndIotMode(targetDeviceInfoList[0].Id, Define.ExtKinds.XAE202W);

                        // Camera availability is only asked for after a successful ping, so an
                        // unpingable camera leaves isNetWorkConnect false.
                        if (this._mainModel.IsPingCheckIpaddress(targetDeviceInfoList[0].IpAddress.ToString()))
                        {
                            isNetWorkConnect = this._mainModel.IsAvailableCamera(targetDeviceInfoList[0], tplValue.Item1, tplValue.Item2);
                        }

                        if (isNetWorkConnect)
                        {
                            // The recognition confirmation window, which shows the camera's area
                            // image, opens before the number catch window.
                            _numberRecognitionConfirmationVM = new NumberRecognitionConfirmationViewModel();
                            _numberRecognitionConfirmationVM.AdminConsoleEvent += new AcWpfControl.ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);

                            if (targetDeviceInfoList.Any())
                            {
                                _numberRecognitionConfirmationVM.SetItemData(this._mainModel.GetAreaImage(targetDeviceInfoList[0], tplValue.Item1, tplValue.Item2));
                            }

                            SimpleWindowManager sWinRecog = MakeSimpleWindowMng();
                            sWinRecog.ChildVM = _numberRecognitionConfirmationVM;
                            sWinRecog.TitleWordID = 50183;
                            sWinRecog.VisibleButton = false;
                            sWinRecog.ThemeType = this._mainModel.ThemeLorD;
                            sWinRecog.OpenSimpleRemoveWindowView();

                            // The result subfolder name is "<ip>_<model name without its first
                            // three characters>". OpenResultCsv builds the same name. Substring(3)
                            // throws when the model name has fewer than three characters.
                            string target_ip = targetDeviceInfoList[0].IpAddress.ToString();
                            string model = targetDeviceInfoList[0].ModelName.Substring(3);
                            string target_folder = target_ip + "_" + model;

                            _numberCatchConfirmVM.ResultCsvFilePath = this._mainModel.GetTheLastResultPath(target_folder);

                            // When the camera has no earlier result, control goes straight to a
                            // new capture and the confirmation window is not opened in this call.
                            if (_numberCatchConfirmVM.ResultCsvFilePath == String.Empty)
                            {
                                OpenNewCapture();
                                return;
                            }

                        }
                        else
                        {
                            _numberCatchConfirmVM.ResultCsvFilePath = this._mainModel.GetTheLastResultPath(null);
                            _numberCatchConfirmVM.NewCaptureIsEnable = false;
                        }
                    }
                    else
                    {
                        // A device ID was found but no device info came back, so the empty path
                        // leads to placeholder data below.
                        _numberCatchConfirmVM.ResultCsvFilePath = string.Empty;
                    }
                }

                // An empty path means there is no result to show, so the view gets placeholder
                // items from GetNullData_NumberCatchConfirmView.
                if (_numberCatchConfirmVM.ResultCsvFilePath == String.Empty)
                {
                    try
                    {
                        viewItemDatas.AddRange(this._mainModel.GetNullData_NumberCatchConfirmView());
                    }
                    catch
                    {
                        ShowNumberCatchFileReadWarning();
                    }

                    _numberCatchConfirmVM.SetItemData(viewItemDatas);
                }
                else
                {
                    // The project name is the folder after "NumberCatch". For
                    // "...\NumberCatch\ProjA\<ip>_<model>\Result.csv", subPath is
                    // "ProjA\<ip>_<model>\Result.csv" and modelName is "ProjA". A path without
                    // "NumberCatch" sets no item data.
                    int resultPathIndex = _numberCatchConfirmVM.ResultCsvFilePath.IndexOf("NumberCatch");
                    if (resultPathIndex >= 0)
                    {
                        try
                        {
                            // The +12 offset skips the 11 characters of "NumberCatch" plus the
                            // separator after them.
                            string subPath = _numberCatchConfirmVM.ResultCsvFilePath.Substring(resultPathIndex + 12);
                            string modelName = subPath.Substring(0, subPath.IndexOf("\\"));
                            // The stored project name is read back by GetResultModelProjectName in
                            // OpenResultCsv to pick the dialog's starting folder.
                            this._mainModel.SetResultModelProjectName(modelName);

                            // The CSV file is parsed first, and the parsed rows are then turned
                            // into view items.
                            viewItemDatas.AddRange(this._mainModel.GetResultCsvData_NumberCatchConfirmView(this._mainModel.LoadLprResultFile_NumberCatchConfirmView(_numberCatchConfirmVM.ResultCsvFilePath)));

                            // The project name is added as its own item so the view can display
                            // it.
                            List<ViewItemData> modelNameViewItem = new List<ViewItemData>();
                            ViewItemData modelNameItemData = new ViewItemData();
                            modelNameItemData.ItemID = (int)ItemIDDefine.ModelProjectName;
                            modelNameItemData.Value = modelName;
                            modelNameViewItem.Add(modelNameItemData);
                            viewItemDatas.AddRange(modelNameViewItem);

                            viewItemDatas.AddRange(this._mainModel.GetFullVehicleIDData_NumberCatchConfirmView(1));
                            viewItemDatas.AddRange(this._mainModel.GetFullVehicleIDData_NumberCatchConfirmView(2));
                            // The advice contents depend on the plate type and advice number
                            // currently selected in the view model, one call for each of areas 1
                            // and 2.
                            viewItemDatas.AddRange(this._mainModel.GetAdjustmentAreaAdviceContents_NumberCatchConfirmView(_numberCatchConfirmVM.SelectedPlateTypeArea1, _numberCatchConfirmVM.SelectedAdviceNumberArea1, 1));
                            viewItemDatas.AddRange(this._mainModel.GetAdjustmentAreaAdviceContents_NumberCatchConfirmView(_numberCatchConfirmVM.SelectedPlateTypeArea2, _numberCatchConfirmVM.SelectedAdviceNumberArea2, 2));
                            // All five check flags are false here. Area1State and Area2State are
                            // written back into the view model through ref.
                            viewItemDatas.AddRange(this._mainModel.GetAreaMarkLinePoints_PlatePositionConfirmation(_numberCatchConfirmVM.Area1NumberSelected, _numberCatchConfirmVM.Area2NumberSelected, false, false, false, false, false, ref _numberCatchConfirmVM.Area1State, ref _numberCatchConfirmVM.Area2State));
                        }
                        catch
                        {
                            // If any step throws, the items added before the failure stay in
                            // viewItemDatas and are still passed to SetItemData below.
                            ShowNumberCatchFileReadWarning();
                        }

                        _numberCatchConfirmVM.SetItemData(viewItemDatas);
                    }
                }
            }
            else if (openType == 1)
            {
                // Mode 1 shows the result of the capture that just finished, and new capture stays
                // enabled unless there is no camera or no network.
                _numberCatchConfirmVM.NewCaptureIsEnable = true;

                if (-1 == startCameraID || // カメラなしの場合、編集しましょう
                    !Utility.IsNetWorkConnect())
                {
                    _numberCatchConfirmVM.NewCaptureIsEnable = false;
                }

                // captureした結果
                _numberCatchConfirmVM.ResultCsvFilePath = _mainModel._currentLprResultPath;

                // startCameraID can be -1 here, since this branch does not check it. _newCaptureVM
                // must already exist for this mode.
                viewItemDatas.AddRange(this._mainModel.GetItemData_NumberCatchConfirmView(startCameraID));
                viewItemDatas.AddRange(_newCaptureVM.GetItemData());
                viewItemDatas.AddRange(_mainModel.GetFullVehicleIDData_NumberCatchConfirmView(startCameraID, 1));
                viewItemDatas.AddRange(_mainModel.GetFullVehicleIDData_NumberCatchConfirmView(startCameraID, 2));
                viewItemDatas.AddRange(_mainModel.GetAdjustmentAreaAdviceContents_NumberCatchConfirmView(_numberCatchConfirmVM.SelectedPlateTypeArea1, _numberCatchConfirmVM.SelectedAdviceNumberArea1, 1));
                viewItemDatas.AddRange(_mainModel.GetAdjustmentAreaAdviceContents_NumberCatchConfirmView(_numberCatchConfirmVM.SelectedPlateTypeArea2, _numberCatchConfirmVM.SelectedAdviceNumberArea2, 2));
                viewItemDatas.AddRange(_mainModel.GetAreaMarkLinePoints_PlatePositionConfirmation(_numberCatchConfirmVM.Area1NumberSelected, _numberCatchConfirmVM.Area2NumberSelected, false, false, false, false, false, ref _numberCatchConfirmVM.Area1State, ref _numberCatchConfirmVM.Area2State));

                _numberCatchConfirmVM.SetItemData(viewItemDatas);
            }
            else if (openType == 2)
            {
                // Mode 2 opens an empty window after a capture could not reach the camera. It also
                // clears the model's shared current result path, so later reads get an empty path.
                _numberCatchConfirmVM.NetState = false;
                _numberCatchConfirmVM.NewCaptureIsEnable = false;
                _numberCatchConfirmVM.ResultCsvFilePath = "";
                _mainModel._currentLprResultPath = "";

                // Adding an empty list adds nothing, so the first real items come from the
                // new-capture view model.
                viewItemDatas.AddRange(new List<ViewItemData>());
                viewItemDatas.AddRange(_newCaptureVM.GetItemData());

                List<string> progressDetectCSVMessage = new List<string>();
                // A single message built from two wording entries. Distinct on this one-element
                // list leaves it unchanged, and the same text fills both the message item and the
                // error-code item.
                progressDetectCSVMessage.Add(AcCommon.SharedInstance.Wording.GetWord(50096) + " (" + AcCommon.SharedInstance.Wording.GetWord(50125) + ")");
                List<ViewItemData> progressdetectcsvmessage = new List<ViewItemData>();
                ViewItemData progressdetectcsvData = new ViewItemData();
                progressdetectcsvData.ItemID = (int)ItemIDDefine.ProgressDetectCSVMessage;
                progressdetectcsvData.Value = progressDetectCSVMessage.Distinct().ToList();
                progressdetectcsvmessage.Add(progressdetectcsvData);
                viewItemDatas.AddRange(progressdetectcsvmessage);

                List<ViewItemData> progressdetectcsverrorcode = new List<ViewItemData>();
                ViewItemData progressdetectcsverrorcodeData = new ViewItemData();
                progressdetectcsverrorcodeData.ItemID = (int)ItemIDDefine.ProgressDetectCSVErrorCode;
                progressdetectcsverrorcodeData.Value = progressDetectCSVMessage.Distinct().ToList();
                progressdetectcsverrorcode.Add(progressdetectcsverrorcodeData);
                viewItemDatas.AddRange(progressdetectcsverrorcode);

                List<ViewItemData> connectcamera_result = new List<ViewItemData>();
                ViewItemData connectcameraresultData = new ViewItemData();
                connectcameraresultData.ItemID = (int)ItemIDDefine.ConnectCameraResult;
                // Eleven blank LprAdviceInfo entries act as empty rows for the camera-result list;
                // the detail list below gets the same eleven.
                connectcameraresultData.Value = new List<LprAdviceInfo>() { new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo() };
                connectcamera_result.Add(connectcameraresultData);
                viewItemDatas.AddRange(connectcamera_result);

                List<ViewItemData> progressDetectCSVDetailMessage = new List<ViewItemData>();
                ViewItemData progressdetectcsvdetailmessageData = new ViewItemData();
                progressdetectcsvdetailmessageData.ItemID = (int)ItemIDDefine.ProgressDetectCSVDetailMessage;
                progressdetectcsvdetailmessageData.Value = new List<LprAdviceInfo>() { new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo(), new LprAdviceInfo() };
                progressDetectCSVDetailMessage.Add(progressdetectcsvdetailmessageData);
                viewItemDatas.AddRange(progressDetectCSVDetailMessage);

                List<ViewItemData> modelName = new List<ViewItemData>();
                ViewItemData modelNameData = new ViewItemData();
                // The project name is empty because no capture result exists in this mode.
                modelNameData.ItemID = (int)ItemIDDefine.NewCaptureModelProjectName;
                modelNameData.Value = "";
                modelName.Add(modelNameData);

                // The current Area1State and Area2State pair is stored as the
                // NewCaptureNotCompleted item.
                var area1 = new Tuple<bool, bool>(_numberCatchConfirmVM.Area1State, _numberCatchConfirmVM.Area2State);
                modelNameData = new ViewItemData();
                modelNameData.ItemID = (int)ItemIDDefine.NewCaptureNotCompleted;
                modelNameData.Value = area1;
                modelName.Add(modelNameData);
                viewItemDatas.AddRange(modelName);


                _numberCatchConfirmVM.SetItemData(viewItemDatas);
            }

            // Runs for every mode, including an openType outside 0 to 2, where no item data was
            // set.
            _numberCatchConfirmVM.LoadAdjustedAdjustmentAreaContent();

            // The option menu runs OptionCommandProcess. The key handlers toggle _isCtrlKeyDown,
            // and closing the window deletes the temporary framed images.
            SimpleWindowManager sWin = MakeSimpleWindowMng();
            sWin.ChildVM = _numberCatchConfirmVM;
            sWin.TitleWordID = 50007;
            sWin.VisibleButton = false;
            sWin.ThemeType = this._mainModel.ThemeLorD;
            sWin.OpenOptionWindow = OptionCommandProcess;
            sWin.IsShowOptionMenu = true;
            sWin.KeyDownCommand = this.NumberCatchWindowKeyDown;
            sWin.KeyUpCommand = this.NumberCatchWindowKeyUp;
            sWin.WindowClosingCommand = this.OnNumberCatchWindowViewClose;
            // A true result from the window starts a new capture.
            if (sWin.OpenSimpleRemoveWindowView())
            {
                OpenNewCapture();
            }
        }

        private void OptionCommandProcess()
        {
            // The option view model is built fresh each time and filled from the model's current
            // setting data.
            _optionNumberCatchVM = new OptionNumberCatchViewModel();
            _optionNumberCatchVM.SetItemData(_mainModel.GetItemData_OputinNumberCatchSettingData());
            _optionNumberCatchVM.AdminConsoleEvent += new AcWpfControl.ViewModelBase.AdminConsoleEventHandler(AdminConsoleEventProcess);

            // Settings are saved and the view refreshed only when the option window returns true.
            if (AcWpfUtility.OpenSimpleWindowView(_optionNumberCatchVM, 11140024, Utility.GetWindowIcon(), _mainWindow, _mainModel.ThemeLorD, false, false))
            {
                bool isRead = false;

                try
                {
                    // The folder name is read from the model before saving, so it can be compared
                    // with the value chosen in the option window.
                    List<ViewItemData> selectFolder = _mainModel.GetItemData_OputinNumberCatchSettingData();
                    List<ViewItemData> saveViewItemData = _optionNumberCatchVM.GetItemData();

                    // Whether folder name defined in MainModel was changed.
                    string selectFolderBefore = "";
                    foreach (var item in selectFolder)
                    {
                        if (item.ItemID == (int)ItemIDDefine.PlateConfirmationFolderName)
                        {
                            selectFolderBefore = item.Value.ToString();
                            break;
                        }
                    }
                    //save opiton value
                    SaveNumberCatchSettingData(saveViewItemData);

                    string selectFolderAfter = "";
                    foreach (var item in saveViewItemData)
                    {
                        if (item.ItemID == (int)ItemIDDefine.PlateConfirmationFolderName)
                        {
                            selectFolderAfter = item.Value.ToString();
                            break;
                        }
                    }

                    // The comparison is ordinal and case-sensitive, so a change in letter case
                    // alone also counts as a new folder and triggers reanalysis.
                    if (!selectFolderBefore.Equals(selectFolderAfter))
                    {
                        // Determine reading necessity.
                        isRead = true;
                    }
                }
                catch
                {
                    // On any failure isRead stays false, so the code below reloads the current
                    // result instead of reanalyzing.
                    MsgBoxWarning(
                        "エラー",
                        "構成ファイルストレージで例外が発生しました。 確認してリセットしてください。",
                        MessageBoxButton.OK);
                }
                //再設定の場合、解析し直すが、起動時の場合は設定を読み込むだけ
                if (_numberCatchConfirmVM != null)
                {
                    // A changed confirmation folder needs the result analyzed again. Otherwise the
                    // same CSV path is reloaded so the new option values take effect.
                    if (isRead)
                    {
                        ReanalyzeNumberCatchResult(false);

                    }
                    else
                    {
                        ReloadNumberCatchConfirmVM(_numberCatchConfirmVM.ResultCsvFilePath);
                    }
                    // The plate-position overlay is redrawn last, after the result data has been
                    // reloaded.
                    ChangeJudgmentConditions();
                }
            }
        }

        private void NumberCatchWindowKeyDown()
        {
            // Set on the window's key-down command and cleared on key-up; the flag is controller
            // state shared with other members.
            _isCtrlKeyDown = true;
        }

        private void NumberCatchWindowKeyUp()
        {
            _isCtrlKeyDown = false;
        }

        public void OnNumberCatchWindowViewClose()
        {
            // Nothing to clean up when the confirmation window was never created.
            if (this._numberCatchConfirmVM == null)
            {
                return;
            }

            // The two temporary framed still images in ImageFilePath are deleted when the window
            // closes, one file per area.
            if (File.Exists(_numberCatchConfirmVM.ImageFilePath + "\\Still_ImageWithFrameTemp1.jpeg"))
            {
                File.Delete(_numberCatchConfirmVM.ImageFilePath + "\\Still_ImageWithFrameTemp1.jpeg");
            }
            if (File.Exists(_numberCatchConfirmVM.ImageFilePath + "\\Still_ImageWithFrameTemp2.jpeg"))
            {
                File.Delete(_numberCatchConfirmVM.ImageFilePath + "\\Still_ImageWithFrameTemp2.jpeg");
            }
        }

        /// <summary>
        /// Plate position confirmation window
        /// </summary>
        private void OpenPlatePositionConfirmation()
        {
            // The overlay is drawn only when the current project's data file is complete;
            // otherwise the view is left as it is.
            if (!_mainModel.CheckWhetherCurrentProjectDataFileIsComplete())
            {
                return;
            }

            List<ViewItemData> viewItemDatas = new List<ViewItemData>();
            // Unlike ChangeJudgmentConditions, this passes false for all five check flags, so the
            // overlay is drawn without the judgment checks.
            viewItemDatas.AddRange(_mainModel.GetAreaMarkLinePoints_PlatePositionConfirmation(_numberCatchConfirmVM.Area1NumberSelected, _numberCatchConfirmVM.Area2NumberSelected, false, false, false, false, false, ref _numberCatchConfirmVM.Area1State, ref _numberCatchConfirmVM.Area2State));
            _numberCatchConfirmVM.SetItemData(viewItemDatas);
        }

        /// <summary>
        /// Show number catch file read warning message.
        /// </summary>
        private void ShowNumberCatchFileReadWarning()
        {
        }

        /// <summary>
        /// Update Camera.
        /// </summary>
        private void NumCatchCameraReset()
        {
            // Only the first target camera is used. With no devices, nothing is opened.
            List<int> devIdList = GetNumCatchTargetDevIdList();
            List<TargetDeviceInfo> targetDeviceInfoList = null;
            targetDeviceInfoList = this._mainModel.MakeTargetDeviceList(devIdList);

            if (targetDeviceInfoList.Any())
            {
                // With a null IP address the null-conditional yields an empty host in the URL.
                string strUrl = @"http://" + targetDeviceInfoList[0].IpAddress?.ToString() + "/admin/index.html?Language=1&ViewMode=pull";
                this._mainModel.OpenBrowser_Url(strUrl);
            }
        }

        /// <summary>
        /// Update Snapshot Image.
        /// </summary>
        private void NumCatchConfrimSnapshot()
        {
            // A snapshot refresh needs the recognition window opened in mode 0, which is the only
            // place its view model is created.
            if (_numberRecognitionConfirmationVM == null)
            {
                return;
            }

            List<int> devIdList = GetNumCatchTargetDevIdList();
            List<TargetDeviceInfo> targetDeviceInfoList = this._mainModel.MakeTargetDeviceList(devIdList);
            if (targetDeviceInfoList.Any())
            {
                // Same lookup as in OpenNumberCatchConfirm, so the refreshed image comes from the
                // same camera and settings.
                var tplValue = this._mainModel.GetIntstallIdAndIotMode(targetDeviceInfoList[0].Id, Define.ExtKinds.XAE202W);
                _numberRecognitionConfirmationVM.SetItemData(this._mainModel.GetAreaImage(targetDeviceInfoList[0], tplValue.Item1, tplValue.Item2));
            }
        }

        /// <summary>
        /// Open number catch manual.
        /// </summary>
        private void NumCatchOpenNumberCatchManual()
        {
            // A false return from OpenNumberCatchManual shows a warning. No other handling is
            // done.
            if (!_mainModel.OpenNumberCatchManual())
            {
                string title = _mainModel.GetWord(13300007);
                string message = _mainModel.GetWord(13300008);
                MsgBoxWarning(title, message, MessageBoxButton.OK);
            }

            return;
        }

        /// <summary>
        /// Update setting value for Judgment_conditions_ via Editor.
        /// </summary>
        private void ChangeJudgmentConditions()
        {
            // Returns early when the confirmation window was never opened.
            if (this._numberCatchConfirmVM == null)
            {
                return;
            }

            //Check for option setting path
            if (!_mainModel.CheckWhetherCurrentProjectDataFileIsComplete())
            {
                // With an incomplete project data file, the frame image is cleared instead of
                // showing a stale overlay.
                _numberCatchConfirmVM.FrameImage = null;
                return;
            }

            List<ViewItemData> viewItemDatas = new List<ViewItemData>();
            // The overlay is drawn with the view model's five checkbox states, and the resulting
            // area states are written back through ref.
            viewItemDatas.AddRange(_mainModel.GetAreaMarkLinePoints_PlatePositionConfirmation(_numberCatchConfirmVM.Area1NumberSelected, _numberCatchConfirmVM.Area2NumberSelected, _numberCatchConfirmVM.IsPlateWidthChecked, _numberCatchConfirmVM.IsPlateTiltChecked, _numberCatchConfirmVM.IsPoorBrightnessChecked, _numberCatchConfirmVM.IsDetectionAreaChecked, _numberCatchConfirmVM.IsExtractionExpressEnabled, ref _numberCatchConfirmVM.Area1State, ref _numberCatchConfirmVM.Area2State));
            _numberCatchConfirmVM.SetItemData(viewItemDatas);
        }

        /// <summary>
        /// Edit new capture.
        /// </summary>
        private void StartCapture()
        {
            // isNetWorkConnect ends up true when the first camera fails the ping, or when it
            // answers the ping but IsAvailableCamera returns false. With no devices it stays false
            // and capture starts.
            List<int> devIdList = GetNumCatchTargetDevIdList();
            List<TargetDeviceInfo> targetDeviceInfoList = this._mainModel.MakeTargetDeviceList(devIdList);
            bool isNetWorkConnect = false;
            if (targetDeviceInfoList.Count > 0 && !this._mainModel.IsPingCheckIpaddress(targetDeviceInfoList[0].IpAddress.ToString()))
            {
                isNetWorkConnect = true;
            }
            else if (targetDeviceInfoList.Count > 0)
            {
                var tplValue = this._mainModel.GetIntstallIdAndIotMode(targetDeviceInfoList[0].Id, Define.ExtKinds.XAE202W);
                if (targetDeviceInfoList.Count > 0 && !this._mainModel.IsAvailableCamera(targetDeviceInfoList[0], tplValue.Item1, tplValue.Item2))
                {
                    isNetWorkConnect = true;
                }
            }

            // カメラを再認識する
            if (isNetWorkConnect)
            {
                // An unreachable camera closes the currently active window and reopens the
                // confirmation window in mode 2. The return skips starting the measurement.
                Application.Current.Windows.OfType<Window>().SingleOrDefault(w => w.IsActive).Close();
                OpenNumberCatchConfirm(2);
                return;
            }

            // 計測をStartする。
            StartLprResult(devIdList);
        }

        /// <summary>
        /// 結果CSVを開く
        /// </summary>
        private void OpenResultCsv()
        {
            // The dialog lists only .csv files and restores the working directory after it closes.
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.RestoreDirectory = true;
            dlg.DefaultExt = ".csv";
            dlg.Filter = "(.csv)|*.csv";

            // The target device list decides whether the dialog starts in the camera's own result
            // folder.
            List<int> devIdList = GetNumCatchTargetDevIdList();
            List<TargetDeviceInfo> targetDeviceInfoList = null;
            targetDeviceInfoList = this._mainModel.MakeTargetDeviceList(devIdList);

            // 「NumberCatch」がなければ作る
            if (!Directory.Exists(Path.Combine(this._mainModel.OptionData.OutputDirPath, "NumberCatch")))
            {
                // The NumberCatch folder is created when missing, so the fallback starting folder
                // below always exists.
                Directory.CreateDirectory(Path.Combine(this._mainModel.OptionData.OutputDirPath, "NumberCatch"));
            }

            if (targetDeviceInfoList.Count > 0)
            {
                // カメラのIPアドレスと型式名で「(カメラのIPアドレス)_(カメラの型式名)」のような名前にする
                string model = targetDeviceInfoList[0].ModelName.Substring(3);
                // The folder is NumberCatch\<project>\<ip>_<model>. The project comes from
                // GetResultModelProjectName, and the last part follows the same naming as in
                // OpenNumberCatchConfirm.
                string target_ip = targetDeviceInfoList[0].IpAddress.ToString();

                string dir = this._mainModel.GetResultModelProjectName();
                if (Directory.Exists(Path.Combine(this._mainModel.OptionData.OutputDirPath, "NumberCatch", dir, target_ip + "_" + model)))
                {
                    dlg.InitialDirectory = Path.Combine(this._mainModel.OptionData.OutputDirPath, "NumberCatch", dir, target_ip + "_" + model);
                }
                else
                {
                    dlg.InitialDirectory = Path.Combine(this._mainModel.OptionData.OutputDirPath, "NumberCatch");
                }
            }
            else if (_numberCatchConfirmVM.ResultCsvFilePath == String.Empty)
            {
                // Without devices or a loaded result, the dialog starts at the NumberCatch root.
                dlg.InitialDirectory = Path.Combine(this._mainModel.OptionData.OutputDirPath, "NumberCatch");
            }
            else
            {
                // Otherwise the dialog starts in the folder of the loaded result, taken from
                // everything before the last backslash.
                string path = _numberCatchConfirmVM.ResultCsvFilePath.Substring(0, _numberCatchConfirmVM.ResultCsvFilePath.LastIndexOf("\\"));
                dlg.InitialDirectory = path;
            }

            if (!Directory.Exists(dlg.InitialDirectory))
            {
                // Any starting folder that does not exist falls back to the NumberCatch root.
                dlg.InitialDirectory = Path.Combine(this._mainModel.OptionData.OutputDirPath, "NumberCatch");
            }

            Nullable<bool> result = dlg.ShowDialog();
            if (result == true)
            {
                // Only a file named exactly "Result.csv" (case-sensitive) is accepted; any other
                // name shows a warning and nothing is loaded.
                if (Path.GetFileName(dlg.FileName) != "Result.csv")
                {
                    MsgBoxWarning(AcCommon.SharedInstance.Wording.GetWord(50141),
                                AcCommon.SharedInstance.Wording.GetWord(50159),
                                MessageBoxButton.OK);
                    return;
                }

                // The folder containing the chosen file is passed, not the file path itself.
                ReloadNumberCatchConfirmVM(Path.GetDirectoryName(dlg.FileName));
            }
        }
    }
}
