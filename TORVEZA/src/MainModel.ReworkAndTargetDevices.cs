/*
 * Moves device data between the model's setting dictionaries and the per-device records used by
 * the rework wizard, the camera status screen and an external log viewer. MakeTargetDeviceInfo
 * turns a DevSettingData entry into a TargetDeviceInfo. The list builders filter entries from
 * DevDataDic, _tmpDevDataDic or _dispDevIDList and pass each kept entry to it.
 * DeviceInfoToDevSettingData writes results back, and AfterMaintenanceMode and
 * ReflectMaintenanceData apply per-device completion results. Shared state includes _itemValue,
 * _optionData and _CameraStatusDispInitMode, and _logAnalysisValidDeviceList is guarded by
 * _devCallbackLock. MakeCamStatusDispModel chooses and stores the log output folder before the
 * status model runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;


namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メインメニューモデルクラス
    /// </summary>
    public partial class MainModel
    {
        /// <summary>
        /// リワーク完了時状態変化
        /// </summary>
        /// <param name="devInfo">対象カメラの基本情報</param>
        /// <para>作成日  2013.12.25</para>
        public void AfterMaintenanceMode(TargetDeviceInfo devInfo)
        {
            // Only devices that finished in the SUCCESS state are handled, so failed or cancelled
            // devices keep their init-set flags unchanged.
            if (devInfo.DeviceState != SystemAdmin.eProgressDeviceStates.SUCCESS)
            {
                return;
            }

            // An id that is no longer in DevDataDic is ignored, not treated as an error.
            if (!DevDataDic.ContainsKey(devInfo.Id))
            {
                return;
            }

            DevSettingData devData = DevDataDic[devInfo.Id];

            // The current InitSetMode picks exactly one init-set property to clear to 0. For
            // example, mode 2 clears InitSetMode_MTEST and leaves the other six untouched. A mode
            // outside 0 to 6 changes nothing.
            switch (_itemValue.InitSetMode)
            {
                case 0:
                    devData.SetItemValue(DevSettingData.DeviceProperty.InitSetMode_MNORIMEL, 0);
                    return;
                case 1:
                    devData.SetItemValue(DevSettingData.DeviceProperty.InitSetMode_MSELDIST, 0);
                    return;
                case 2:
                    devData.SetItemValue(DevSettingData.DeviceProperty.InitSetMode_MTEST, 0);
                    return;
                case 3:
                    devData.SetItemValue(DevSettingData.DeviceProperty.InitSetMode_MIMAGEHFMT, 0);
                    return;
                case 4:
                    devData.SetItemValue(DevSettingData.DeviceProperty.InitSetMode_SETTINGMODE, 0);
                    return;
                case 5:
                    devData.SetItemValue(DevSettingData.DeviceProperty.InitSetMode_MCOMPLETE, 0);
                    return;
                case 6:
                    devData.SetItemValue(DevSettingData.DeviceProperty.InitSetMode_MMULTIFORMAT, 0);
                    return;
            }

        }

        /// <summary>
        /// リワークウィザードに必要な項目情報を返します
        /// </summary>
        /// <returns></returns>
        public List<ViewItemData> GetItemData_ReworkWizardView()
        {
            // Builds four items whose ItemIDs must match the cases read back in
            // SetItemData_ReworkWizardView, so a changed ID has to be changed in both places.
            List<ViewItemData> itemDataList = new List<ViewItemData>();
            ViewItemData viewItemData;

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10348;
            viewItemData.Value = _itemValue.ReworkFirmPath;
            itemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10349;
            viewItemData.Value = _itemValue.ReworkFirmFilePath;
            itemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10350;
            viewItemData.Value = _itemValue.ReworkIsFirmDirect;
            itemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10351;
            // ID 10351 carries _reworkConnectMode to the view, but SetItemData_ReworkWizardView
            // has no case for it, so edits to this item are not read back.
            viewItemData.Value = _reworkConnectMode;
            itemDataList.Add(viewItemData);

            return itemDataList;
        }

        /// <summary>
        /// ViewItemDataのリストから、項目を抽出して、プロパティに設定します。
        /// </summary>
        /// <param name="itemDataList"></param>
        public void SetItemData_ReworkWizardView(List<ViewItemData> itemDataList)
        {
            // Items with unknown IDs are skipped. A value of the wrong type makes the cast throw
            // InvalidCastException, and a null value for 10350 fails on the unboxing to bool.
            foreach (ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    case 10348:
                        _itemValue.ReworkFirmPath = (string)itemData.Value;
                        break;
                    case 10349:
                        _itemValue.ReworkFirmFilePath = (string)itemData.Value;
                        break;
                    case 10350:
                        _itemValue.ReworkIsFirmDirect = (bool)itemData.Value;
                        break;
                }
            }
        }


        /// <summary>
        /// リワークウィザードのModelクラスとViewクラス作成
        /// </summary>
        /// <param name="devList"></param>
        /// <param name="cancelTokenSrc"></param>
        /// <returns></returns>
        public ReworkWizardModel MakeReworkWizardModel(List<TargetDeviceInfo> devList, System.Threading.CancellationTokenSource cancelTokenSrc)
        {
            // Copies the current network and rework settings into a separate object, so the wizard
            // uses the values as they stand when it is created.
            ItemInitValueDataClass itemInfo = new ItemInitValueDataClass();
            itemInfo.MyIPAddr = _itemValue.MyIPAddr;
            itemInfo.MySubnet = _itemValue.MySubnet;
            itemInfo.MyGateway = _itemValue.MyGateway;
            itemInfo.IpAutoStartIP = _itemValue.IpAutoStartIP;
            itemInfo.ReworkReStart = _itemValue.ReworkReStart;
            itemInfo.ReworkFirmPath = _itemValue.ReworkFirmPath;
            itemInfo.ReworkFirmFilePath = _itemValue.ReworkFirmFilePath;
            itemInfo.ReworkIsFirmDirect = _itemValue.ReworkIsFirmDirect;
            itemInfo.ReworkConnectMode = _reworkConnectMode;

            OptionDataClass optionInfo = _optionData.Clone();

            // The work log folder is OutputDirPath\WorkLog\ followed by today's local date in
            // yyyyMMdd form, so every run on the same day shares one folder.
            string outputDir = System.IO.Path.Combine(OptionData.OutputDirPath, "WorkLog", System.DateTime.Now.ToString("yyyyMMdd"));

            var RWModel = new ReworkWizardModel();
            // Basic initialization runs first, with the device list, the parallel count from
            // option data and the caller's cancellation source. The wizard is then given
            // _tmpDevDataDic, not DevDataDic, together with the copied settings.
            RWModel.InitializeBasic(devList, _optionData.ParallelCnt, cancelTokenSrc);
            RWModel.InitializeReworkWizardModel(_tmpDevDataDic,
                                             optionInfo,
                                             itemInfo,
                                             _objCgiCreate,
                                             outputDir);
            return RWModel;
        }

        /// <summary>
        /// リワークウィザードに使用する、モデルがSTD-Bのデバイスリストを作成します。
        /// </summary>
        /// <returns></returns>
        public List<TargetDeviceInfo> MakeTargetDeviceListForRework()
        {
            // Scans every entry of _tmpDevDataDic, not the displayed list. No error or
            // authentication filter is applied, only the ModelType test below.
            List<TargetDeviceInfo> ret = new List<TargetDeviceInfo>();

            foreach (int id in _tmpDevDataDic.Keys)
            {
                DevSettingData devData = _tmpDevDataDic[id];
                // Model が STD-B のデバイス　を作る
                if (devData.ModelType == 1)
                {
                    ret.Add(MakeTargetDeviceInfo(devData));
                }
            }

            return ret;

        }


        /// <summary>
        /// カメラステータス画面の項目をViewItemDataリストに取り出す
        /// </summary>
        /// <returns></returns>
        public List<ViewItemData> GetItemData_CamStatusDispView()
        {
            // Always returns an empty list, so the camera status view receives no initial items
            // from here.
            List<ViewItemData> ret = new List<ViewItemData>();

            return ret;
        }

        /// <summary>
        /// ViewItemDataのリストから、項目を抽出して、プロパティに設定します。
        /// </summary>
        /// <param name="itemDataList"></param>
        public void SetItemData_CamStatusDispView(List<ViewItemData> itemDataList)
        {
            // Only ItemID 10438 is read; it stores the chosen folder used later by
            // MakePlatRecorderStartParam and GetPlatOfflineFolder.
            foreach (ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    case 10438:    // プレイヤ用フォルダ選択
                        _itemValue.LogAnalysisSelectFolder = (string)itemData.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// プラットレコーダー起動用のパラメータを生成する
        /// </summary>
        /// <returns></returns>
        public string MakePlatRecorderStartParam(bool logAnalysisMode, string param = "")
        {
            // The argument string combines an optional -Admin flag (when _CameraStatusDispInitMode
            // is 8120053), a language flag (-jp when Language is 0, otherwise -en) and an optional
            // quoted folder. For example, Language 1, mode 0 and an existing folder D:\logs give
            // -en "D:\logs".
            string retParm = "";

            if (logAnalysisMode)
            {
                //ログ解析の場合
                if (Directory.Exists(param))
                {
                    if (OptionData.Language == 0)
                    {
                        if(_CameraStatusDispInitMode == 8120053)
                        {
                            retParm = "-Admin -jp \"" + param + "\"";
                        }
                        else
                        {
                            retParm = "-jp \"" + param + "\"";
                        }
                    }
                    else
                    {
                        if (_CameraStatusDispInitMode == 8120053)
                        {
                            retParm = "-Admin -en \"" + param + "\"";
                        }
                        else
                        {
                            retParm = "-en \"" + param + "\"";
                        }
                    }
                }
            }
            else if (Directory.Exists(_itemValue.LogAnalysisSelectFolder))
            {
                if (OptionData.Language == 0)
                {
                    if (_CameraStatusDispInitMode == 8120053)
                    {
                        retParm = "-Admin -jp \"" + _itemValue.LogAnalysisSelectFolder + "\"";
                    }
                    else
                    {
                        retParm = "-jp \"" + _itemValue.LogAnalysisSelectFolder + "\"";
                    }
                }
                else
                {
                    if (_CameraStatusDispInitMode == 8120053)
                    {
                        retParm = "-Admin -en \"" + _itemValue.LogAnalysisSelectFolder + "\"";
                    }
                    else
                    {
                        retParm = "-en \"" + _itemValue.LogAnalysisSelectFolder + "\"";
                    }
                }
            }
            else
            {
                // No usable folder: only the flags are returned, for example -Admin -jp.
                if (OptionData.Language == 0)
                {
                    if (_CameraStatusDispInitMode == 8120053)
                    {
                        retParm = "-Admin -jp";
                    }
                    else
                    {
                        retParm = "-jp";
                    }
                }
                else
                {
                    if (_CameraStatusDispInitMode == 8120053)
                    {
                        retParm = "-Admin -en";
                    }
                    else
                    {
                        retParm = "-en";
                    }
                }
            }

            return retParm;
        }

        /// <summary>
        /// プラットオフライン用に選択されたフォルダを返す
        /// </summary>
        /// <returns></returns>
        public string GetPlatOfflineFolder()
        {
            return _itemValue.LogAnalysisSelectFolder;
        }


        /// <summary>
        /// プラットオフライン　起動用のパラメータを作成する
        /// </summary>
        /// <returns></returns>
        public string MakePlatCameraStartParam()
        {
            // Follows the same flag rule as MakePlatRecorderStartParam but never adds a folder.
            string retParm = "";

            if (OptionData.Language == 0)
            {
                if (_CameraStatusDispInitMode == 8120053)
                {
                    retParm = "-Admin -jp";
                }
                else
                {
                    retParm = "-jp";
                }
            }
            else
            {
                if (_CameraStatusDispInitMode == 8120053)
                {
                    retParm = "-Admin -en";
                }
                else
                {
                    retParm = "-en";
                }
            }

            return retParm;
        }

        /// <summary>
        /// プラットカメラログ解析時親フォルダに入ってるにログファイル名をパラメータを作成して起動する
        /// </summary>
        /// <param name="selFolder"></param>
        /// <param name="pathExe"></param>
        /// <param name="parm"></param>
        public void LaunchPlatCameraExeReady(string selFolder, string pathExe, string parm)
        {
            string retParm = parm;
            // A missing folder skips the file scan, and the parameters are passed to LaunchPlatExe
            // unchanged, with no count appended.
            if (Directory.Exists(selFolder))
            {
                // 親フォルダに入ってる全てのログファイルを再帰的に検索してファイルを取得
                IEnumerable<string> enumerateFiles = Directory.EnumerateFiles(selFolder, "*.tgz",SearchOption.AllDirectories);

                // ファイルパスを改行区切りで並べた文字列を作成する
                StringBuilder sb = new StringBuilder();
                sb.Clear();
                // cnt counts the files found. A line break is added before every file except the
                // first, so the list has no empty first line.
                int cnt = 0;
                foreach (string file in enumerateFiles)
                {
                    if (cnt != 0)
                    {
                        sb.AppendLine();
                    }
                    sb.Append(file);
                    cnt++;
                }
                // The list file is written only when at least one file was found. It is
                // overwritten, not appended, and encoded as Shift_JIS in a fixed file under the
                // roaming application-data folder.
                if (0 < sb.Length)
                {
                    //一時ファイルに書き出す
                    using (var fs = new StreamWriter(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "garsaVik\\iCT\\tmpcameralogparam"), false, Encoding.GetEncoding("Shift_JIS")))
                    {
                        fs.WriteLine(sb);
                    }
                }

                // The file count is appended as the last argument even when it is 0. For example,
                // "-jp" with three files found becomes "-jp 3".
                retParm = retParm + " " + (cnt).ToString();
            }

            LaunchPlatExe(pathExe, retParm);
        }

        /// <summary>
        /// プラット(ロギングviewer or オフライン)を起動し、終了を待つ
        /// </summary>
        /// <param name="pathExe"></param>
        /// <param name="parm"></param>
        public void LaunchPlatExe(string pathExe, string parm)
        {
            // Writes the executable path and arguments to the application log before launching.
            SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.INFO, "", "", "ログ解析(PLAT)", MethodBase.GetCurrentMethod().Name, pathExe, parm);
            // WaitForExit blocks the calling thread until the launched program ends, so this
            // method returns only after the viewer is closed.
            Process proc = Process.Start(pathExe, parm);
            proc.WaitForExit();
            // Refresh updates the cached process information, and Close then releases the process
            // handle held by this Process object.
            proc.Refresh();
            proc.Close();
        }


        /// <summary>
        /// カメラステータス画面モデルクラスとView作成
        /// </summary>
        /// <param name="devList"></param>
        /// <param name="cancelTokenSrc"></param>
        /// <returns></returns>
        public CamStatusDispModel MakeCamStatusDispModel(List<TargetDeviceInfo> devList, System.Threading.CancellationTokenSource cancelTokenSrc)
        {
            CamStatusDispModel camStatusModel = new CamStatusDispModel();
            // Basic initialization takes the device list, the parallel count and the caller's
            // cancellation source before the screen-specific setup.
            camStatusModel.InitializeBasic(devList, _optionData.ParallelCnt, cancelTokenSrc);
            // Modes 1 and 8120053 write to a new folder, OutputDirPath\#Plat\ followed by a
            // yyyyMMdd_HHmmss local timestamp, so each run gets its own folder. Other modes use
            // _camStatusLogTmpPath.
            if (_CameraStatusDispInitMode == 1 || _CameraStatusDispInitMode == 8120053)
            {
                //設定画面OutputDir/#Plat/yyyymmdd_hhmmss
                string workOutputPath = System.IO.Path.Combine(this.OptionData.OutputDirPath, "#Plat", System.DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                // The folder path is kept in _logAnalysisPath as well as being passed to the
                // status model.
                this._logAnalysisPath = workOutputPath;
                camStatusModel.InitializeCamStatusDispModel(_optionData.PingCheck, _logAnalysisPath, _CameraStatusDispInitMode);
            }
            else
            {
                camStatusModel.InitializeCamStatusDispModel(_optionData.PingCheck, _camStatusLogTmpPath, _CameraStatusDispInitMode);
            }
            return camStatusModel;
        }

        /// <summary>
        /// カメラ設定変更で使えない端末除外
        /// </summary>
        /// <para>作成日  2019.10.24</para>
        public List<TargetDeviceInfo> NarrowDownData_CamStatusDisp(List<TargetDeviceInfo> devList)
        {
            // Keeps a device only when it is in DevDataDic and its E_SETTINGCHANGE_STATUS is null
            // or does not parse as an int. For example, a stored "12" excludes the device and a
            // null keeps it. ReflectMaintenanceData writes devInfo.ActiveTime into this same
            // property.
            List<TargetDeviceInfo> ret = new List<TargetDeviceInfo>();
            object currentValue = new object();

            foreach (var device in devList)
            {
                if (DevDataDic.ContainsKey(device.Id))
                {
                    // Reset before each lookup so a value read for the previous device cannot
                    // carry over into this test.
                    currentValue = null;
                    DevDataDic[device.Id].GetItemValue(DevSettingData.DeviceProperty.E_SETTINGCHANGE_STATUS, ref currentValue);
                    int revision = 0;
                    if (currentValue == null || !int.TryParse(currentValue.ToString(), out revision))
                    {
                        ret.Add(device);
                    }
                }
            }
            return ret;
        }


        /// <summary>
        /// カメラステータス画面の状態反映処理
        /// </summary>
        /// <param name="devInfo">含有データ</param>
        /// <para>作成日　2013.11.12</para>
        public void ReflectMaintenanceData(TargetDeviceInfo devInfo)
        {
            //状態が正常終了でない場合は無効
            if (devInfo.DeviceState != SystemAdmin.eProgressDeviceStates.SUCCESS)
            {
                return;
            }

            // Besides the SUCCESS state, the Result value must pass DeviceDataInfo.IsSuccess, or
            // nothing is recorded.
            if (!DeviceDataInfo.IsSuccess(devInfo.Result))
            {
                return;
            }

            //リストに無い場合は該当しない
            if (!DevDataDic.ContainsKey(devInfo.Id))
            {
                return;
            }
            // Uses the same mode split as MakeCamStatusDispModel. Log analysis modes collect
            // devices whose Result3 is true; other modes store the active time in the device's
            // setting data.
            if (_CameraStatusDispInitMode == 1 || _CameraStatusDispInitMode == 8120053)
            {
                if (devInfo.Result3)
                {
                    // 機器ごとのタスクから同時に呼ばれるため、1台ずつ追加する
                    lock (_devCallbackLock)
                    {
                        _logAnalysisValidDeviceList.Add(devInfo);
                    }
                }
            }
            else
            {
                // Storing this value makes NarrowDownData_CamStatusDisp exclude the device if the
                // stored value parses as an int.
                DevDataDic[devInfo.Id].SetItemValue(DevSettingData.DeviceProperty.E_SETTINGCHANGE_STATUS, devInfo.ActiveTime);

            }
        }

        /// <summary>
        /// カメラステータス画面のTmpフォルダ削除
        /// </summary>
        /// <para>作成日　2017.04.12</para>
        public void DeleteCamStatusLogTmpDir()
        {
            try
            {
                // Deletes the folder recursively. Any exception, including a missing folder, is
                // swallowed, so callers get no sign of failure.
                Directory.Delete(_camStatusLogTmpPath, true);
            }
            catch
            {
                ///動いているプロセスがロックしている場合は、削除失敗する。一応無視するようにしておく。
            }
        }


        /// <summary>
        /// DevSettingDataより TargetDeviceInfo を作成し返す
        /// </summary>
        /// <param name="isModelCheck">機種お試しチェック条件</param>
        /// <param name="isNoUserCheck">ユーザー0 チェック条件</param>
        /// <param name="isIPOverlapCheck">IPアドレス重複チェック条件</param>
        /// <param name="modelTypeOnly">処理対象加工解析カメラだけ対象（0:全て　1:加工解析カメラを除く　2:加工解析カメラのみ）</param>
        /// <returns>検知情報情報のリスト</returns>
        /// <para>作成日  2013.12.23</para>
        public List<TargetDeviceInfo> MakeTargetDeviceList(bool isModelCheck = true, bool isNoUserCheck = true, bool isIPOverlapCheck = true, int modelTypeOnly = 0, bool isAiRelay = false)
        {
            // Walks _dispDevIDList, so results follow display order and only displayed ids are
            // considered. Ids missing from DevDataDic are skipped.
            List<TargetDeviceInfo> ret = new List<TargetDeviceInfo>();
            object currentValue = new object();
            //表示される物ID群で回す
            foreach (int id in _dispDevIDList)
            {
                if (DevDataDic.ContainsKey(id))
                {
                    DevSettingData devData = DevDataDic[id];

                    // Each check applies only when its flag is set: DeviceError 1 is skipped under
                    // isIPOverlapCheck, DeviceError 3 under isModelCheck, and UserAuthState 1
                    // under isNoUserCheck. With the defaults, a DeviceError 3 device is dropped;
                    // passing isModelCheck false keeps it.
                    if (isIPOverlapCheck
                        && devData.DeviceError == 1)
                    {
                        continue;
                    }

                    if (isModelCheck
                        && devData.DeviceError == 3)
                    {
                        continue;
                    }
                    if (isNoUserCheck
                        && devData.UserAuthState == 1)
                    {
                        continue;
                    }
                    //処理対象加工解析カメラだけ対象 に応じた処理
                    if(modelTypeOnly == 2)
                    {
                        if(devData.ModelType != 5)
                        {
                            continue;
                        }
                    }
                    else if(modelTypeOnly == 1)
                    {
                        if (devData.ModelType == 5)
                        {
                            continue;
                        }
                    }

                    /// DevSettingDataより TargetDeviceInfo を作る
                    devData.GetItemValue(DevSettingData.DeviceProperty.LBFLAG, ref currentValue);
                    // Only devices whose LBFLAG value is true are added.
                    if ((bool)currentValue)
                    {
                        if (isAiRelay)
                        {
                            // With isAiRelay, a device is kept only when IS_AIR_FILE_SUPPORT holds
                            // a boolean true. A missing or non-boolean value excludes it.
                            devData.GetItemValue(DevSettingData.DeviceProperty.IS_AIR_FILE_SUPPORT, ref currentValue);
                            if (!(currentValue is bool) || !(bool)currentValue)
                            {
                                //機種が、ファイルまとめ対象外ならば除外させる
                                continue;
                            }
                        }

                        ret.Add(MakeTargetDeviceInfo(devData));
                    }
                }
            }

            return ret;

        }

        /// <summary>
        /// Applies the same three error and authentication filters to every entry of
        /// _tmpDevDataDic. Unlike MakeTargetDeviceList, there is no display-list, model-type or
        /// LBFLAG filter.
        /// </summary>
        public List<TargetDeviceInfo> MakeTargetDeviceListForTmp(bool isModelCheck = true, bool isNoUserCheck = true, bool isIPOverlapCheck = true)
        {
            List<TargetDeviceInfo> ret = new List<TargetDeviceInfo>();
            foreach (int id in _tmpDevDataDic.Keys)
            {
                {
                    DevSettingData devData = _tmpDevDataDic[id];

                    if (isIPOverlapCheck
                        && devData.DeviceError == 1)
                    {
                        continue;
                    }

                    if (isModelCheck
                        && devData.DeviceError == 3)
                    {
                        continue;
                    }
                    if (isNoUserCheck
                        && devData.UserAuthState == 1)
                    {
                        continue;
                    }

                    /// DevSettingDataより TargetDeviceInfo を作る
                    ret.Add(MakeTargetDeviceInfo(devData));
                }
            }

            return ret;
        }
        /// <summary>
        /// 引き渡されたリストからTarget情報を作成
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public List<TargetDeviceInfo> MakeTargetDeviceListForTmp(List<int> idList)
        {
            List<TargetDeviceInfo> ret = new List<TargetDeviceInfo>();
            foreach (int id in idList)
            {
                // Ids are looked up without a containment check, so every id passed in must be a
                // key of _tmpDevDataDic.
                DevSettingData devData = _tmpDevDataDic[id];
                // DevSettingDataより TargetDeviceInfo を作る
                ret.Add(MakeTargetDeviceInfo(devData));
            }

            return ret;
        }
        /// <summary>
        /// 引き渡されたリストからTarget情報を作成
        /// また、IDは引き渡されたリストのIDを使用する
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public List<TargetDeviceInfo> MakeTargetDeviceList(List<int> idList)
        {
            List<TargetDeviceInfo> ret = new List<TargetDeviceInfo>();
            foreach (int id in idList)
            {
                int checkId = id;
                // Ids of 10000 or more are reduced modulo 10000 for the lookup, but the returned
                // record keeps the caller's id. For example, 20003 reads entry 3 and returns Id
                // 20003.
                if (id >= 10000)
                {
                    checkId = id % 10000;
                }
                DevSettingData devData = DevDataDic[checkId];
                // DevSettingDataより TargetDeviceInfo を作る
                TargetDeviceInfo targetInfo = MakeTargetDeviceInfo(devData);
                targetInfo.Id = id;

                ret.Add(targetInfo);
            }

            return ret;
        }

        /// <summary>
        /// DevSettingDataより TargetDeviceInfo に転記するとともにValueListに変換しセット
        /// </summary>
        /// <param name="devData"></param>
        /// <returns></returns>
        private TargetDeviceInfo MakeTargetDeviceInfo(DevSettingData devData)
        {
            // Each property is read into currentValue after resetting it to null, so an absent or
            // empty value leaves the TargetDeviceInfo field at its default.
            TargetDeviceInfo ret = new TargetDeviceInfo();
            object currentValue = new object();
            System.Net.IPAddress currentIPValue = null;

            // DevSettingDataより TargetDeviceInfo を作る
            currentValue = null;
            devData.GetItemValue(DevSettingData.DeviceProperty.IP, ref currentValue);
            if (!string.IsNullOrEmpty((string)currentValue))
            {
                // The stored IP string is converted to bytes by ConvertIp and wrapped in an
                // IPAddress.
                currentIPValue = new System.Net.IPAddress(ConvertIp.ToByteArray((string)currentValue));
                ret.IpAddress = currentIPValue;
            }
            currentValue = null;
            devData.GetItemValue(DevSettingData.DeviceProperty.MAC, ref currentValue);
            if (!string.IsNullOrEmpty((string)currentValue))
            {
                ret.MacAddr = ConvertMAC.ToByteArry((string)currentValue);
            }
            currentValue = null;
            devData.GetItemValue(DevSettingData.DeviceProperty.MODEL_NAME, ref currentValue);
            if (!string.IsNullOrEmpty((string)currentValue))
            {
                ret.ModelName = (string)currentValue;
            }
            ret.ModelNo = devData.ModelNo;
            ret.DevType = devData.ModelType;

            currentValue = null;
            devData.GetItemValue(DevSettingData.DeviceProperty.HTTP, ref currentValue);
            if (!string.IsNullOrEmpty((string)currentValue))
            {
                // The HTTP port is stored as a string and parsed with int.Parse, which throws on
                // non-numeric text.
                ret.HttpPort = int.Parse((string)currentValue);
            }

            currentValue = null;
            devData.GetItemValue(DevSettingData.DeviceProperty.USERNAME, ref currentValue);
            if (!string.IsNullOrEmpty((string)currentValue))
            {
                ret.UserName = (string)currentValue;
            }
            currentValue = null;
            devData.GetItemValue(DevSettingData.DeviceProperty.PASSWORD, ref currentValue);
            if (!string.IsNullOrEmpty((string)currentValue))
            {
                ret.Password = (string)currentValue;
            }
            currentValue = null;
            devData.GetItemValue(DevSettingData.DeviceProperty.VERSION, ref currentValue);
            if (!string.IsNullOrEmpty((string)currentValue))
            {
                ret.Version = (string)currentValue;
            }

            currentValue = null;
            devData.GetItemValue(DevSettingData.DeviceProperty.SERIAL_NUMBER, ref currentValue);
            if (!string.IsNullOrEmpty((string)currentValue))
            {
                ret.SerialNo = (string)currentValue;
            }

            currentValue = null;
            devData.GetItemValue(DevSettingData.DeviceProperty.ID, ref currentValue);

            // The ID value is unboxed directly, so DevSettingData must hold it as an int.
            ret.Id = (int)currentValue;

            ret.Https = devData.HttpsState;
            ret.FailOverState = devData.FailOverState;
            ret.FirmVerUpWaitTime = devData.FirmVerUpWaitTimeInternal;
            ret.FirmVerUpType = devData.FirmUploadType;

            if (devData.InfoIpAddress != null)
            {
                ret.IntegrateModel = devData.InfoIpAddress.IntegrateModel;
            }

            // FTP and Telnet ports come from the global option data, not from the device, and
            // every new record starts in the WAIT state.
            ret.FtpPort = _optionData.FTPPortNo;
            ret.TelnetPort = _optionData.TelNetPortNo;
            ret.DeviceState = SystemAdmin.eProgressDeviceStates.WAIT;

            // Without HTTPS, the separate RecPortHttps setting is used; with HTTPS, the device's
            // own HTTP port is reused. For example, Https true with HttpPort 443 gives
            // RecHttpsPort 443.
            if (!ret.Https)
            {
                ret.RecHttpsPort = _itemValue.RecPortHttps;
            }
            else
            {
                ret.RecHttpsPort = ret.HttpPort;
            }

            //中国仕様の場合はHttpsPortは0にする
            if (SharedInstance.CountryDestinationType == CountryDestinationTypes.CHINESE_JAPANESE && _itemValue.CountryIsCh)
            {
                ret.RecHttpsPort = 0;
            }

            ret.DispFirmVerDetails = _itemValue.DispFirmVerDetails;

            // IsUxFlg is set only when GetItemValue reports success for ISUXCAMERA.
            if (devData.GetItemValue(DevSettingData.DeviceProperty.ISUXCAMERA, ref currentValue))
            {
                ret.IsUxFlg = (bool)currentValue;
            }

            currentValue = null;
            devData.GetItemValue(DevSettingData.DeviceProperty.FUNCTION_BITes, ref currentValue);

            // A missing function-bit value becomes 0, so FunctionBits is always assigned.
            if (null == currentValue)
            {
                currentValue = 0;
            }
            ret.FunctionBits = (int)currentValue;

            currentValue = null;
            devData.GetItemValue(DevSettingData.DeviceProperty.ONVIF_SERVICE_URI, ref currentValue);
            if (!string.IsNullOrEmpty((string)currentValue))
            {
                ret.Onvif_ServiceUri = (string)currentValue;
            }
            // The snapshot URI is copied only when the ONVIF control, its device info and its
            // snapshot URI are all non-null.
            OnvifDeviceCtrl odc = (OnvifDeviceCtrl)devData.m_oOnvifDeviceCtrl;
            if (odc != null && odc._OnvifDeviceInfo != null && odc._OnvifDeviceInfo.SnapshotUri != null)
            {
                ret.Onvif_snapshotUri = odc._OnvifDeviceInfo.SnapshotUri.Uri;
            }

            ret.AltName = devData.AltName;
            ret.Firmware = devData.Firmware;
            ret.IsDbRegCamera = devData.IsDbRegCamera;

            return ret;
        }


        /// <summary>
        /// TargetDeviceInfo の内容を DevSettingData に反映する
        /// </summary>
        /// <param name="devInfo"></param>
        private void DeviceInfoToDevSettingData(TargetDeviceInfo devInfo)
        {
            // The temporary dictionary is searched first, so an id in both dictionaries updates
            // the _tmpDevDataDic entry. An id in neither returns without changes.
            DevSettingData devSetting = null;
            if (this._tmpDevDataDic.ContainsKey(devInfo.Id))
            {
                devSetting = this._tmpDevDataDic[devInfo.Id];
            }
            else if (this.DevDataDic.ContainsKey(devInfo.Id))
            {
                devSetting = this.DevDataDic[devInfo.Id];
            }

            if (devSetting == null)
            {
                return;
            }

            object objValue = null;
            devSetting.GetItemValue(DevSettingData.DeviceProperty.MODEL_NAME, ref objValue);
            // The formatted model name is the converted stored name plus the device's suffix.
            // ChangeModelNo derives two candidate model numbers from it, starting at -1.
            string formatDevModel = this._objDeviceModel.ChangeModelName((string)objValue) + devInfo.Suffix;

            int tmpModelNo = -1;
            int tmpModelNo2 = -1;
            TargetDeviceInfo.ChangeModelNo(formatDevModel, ref tmpModelNo, ref tmpModelNo2);

            // The entry is rebuilt when the model type differs, or when devInfo.ModelNo matches
            // neither the stored ModelNo nor the second derived number. For example, stored 10,
            // reported 12 and derived 12 with equal types keeps the entry.
            if ((devSetting.ModelNo != devInfo.ModelNo && tmpModelNo2 != devInfo.ModelNo)
                || devSetting.ModelType != devInfo.DevType)
            {
                //モデル番号が異なる項目、モデルタイプが異なる場合再登録
                DevSettingData tmpDevSetting = this.DevSettingDataInstanceCreate(devInfo.DevType, devInfo.ModelNo, "");
                //最低限の内容のコピー
                this.MininumCopyDevSettingData(ref tmpDevSetting, devSetting);
                // The rebuilt entry replaces the old one under the same id, in the same dictionary
                // where the old one was found.
                if (this._tmpDevDataDic.ContainsKey(devInfo.Id))
                {
                    this._tmpDevDataDic.Remove(devInfo.Id);
                    this._tmpDevDataDic.Add(devInfo.Id, tmpDevSetting);
                }
                else if (this.DevDataDic.ContainsKey(devInfo.Id))
                {
                    this.DevDataDic.Remove(devInfo.Id);
                    this.DevDataDic.Add(devInfo.Id, tmpDevSetting);
                }
                // The writes below go to the replacement, so values copied by
                // MininumCopyDevSettingData are overlaid with the reported device data.
                devSetting = tmpDevSetting;
            }

            //MACアドレス
            if (devInfo.MacAddr != null)
            {
                // The MAC is stored as text with "-" between bytes, and only when the device
                // reported one.
                devSetting.SetItemValue(DevSettingData.DeviceProperty.MAC, ConvertMAC.ToString(devInfo.MacAddr, "-"));
            }

            //バージョン情報
            devSetting.SetItemValue(DevSettingData.DeviceProperty.VERSION, devInfo.Version);

            //シリアルNo
            if (!string.IsNullOrEmpty(devInfo.SerialNo))
            {
                devSetting.SetItemValue(DevSettingData.DeviceProperty.SERIAL_NUMBER, devInfo.SerialNo);
            }

            //モデル名
            devSetting.SetItemValue(DevSettingData.DeviceProperty.MODEL_NAME, devInfo.ModelName);

            //フェイルオーバー
            devSetting.FailOverState = devInfo.FailOverState;

            devSetting.SetItemValue(DevSettingData.DeviceProperty.ISUXCAMERA, devInfo.IsUxFlg);
            devSetting.AltName = devInfo.AltName;
            devSetting.Firmware = devInfo.Firmware;
            devSetting.IsDbRegCamera = devInfo.IsDbRegCamera;
        }
    }
}
