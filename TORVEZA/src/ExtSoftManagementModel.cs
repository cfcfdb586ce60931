/*
 * Runs one extension-software operation (install, uninstall, key issue, key entry, key delete, or
 * an IoT module setting) across a list of target devices, then writes a tab-separated result log.
 * A caller sets paths and device settings with InitializeExtSoftManagementModel and picks an
 * operation with SetMode before ProcessStart. The stored mode then decides which handler from the
 * static table runs, which callback goes into the parameter array, and which label goes into the
 * log. For Install and UnInstall, entries sharing a device Id are grouped so one task per Id runs
 * them in sequence. _taskResultByDevId carries the status shared between that task and the state
 * callback.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class ExtSoftManagementModel : ProcessBaseModel
    {
        /// <summary>
        /// Maps each mode except unknown to the DeviceCtrl handler that receives the nine-slot
        /// parameter array. All six ExtModule modes share one handler and are told apart only by
        /// the cgi set type in slot 8.
        /// </summary>
        private static readonly Dictionary<MODE, Action<object>> ThreadExtensionApiProcessDic =
            new Dictionary<MODE, Action<object>>
                {
                    { MODE.Install, DeviceCtrl.ThreadExtensionApiInstall },
                    { MODE.InstallDirect, DeviceCtrl.ThreadExtensionApiInstallDirect},
                    { MODE.KeyIssue, DeviceCtrl.ThreadExtensionApiKeyGet },
                    { MODE.KeyEntry, DeviceCtrl.ThreadExtensionApiKeyRegist },
                    { MODE.UnInstall, DeviceCtrl.ThreadExtensionApiUninstall },
                    { MODE.KeyDelete,DeviceCtrl.ThreadExtensionApiKeyUnregist},
                    { MODE.ExtModuleSet , DeviceCtrl.ThreadSetIotDataCgiSend},
                    { MODE.ExtModuleInstall , DeviceCtrl.ThreadSetIotDataCgiSend},
                    { MODE.ExtModuleUninstall , DeviceCtrl.ThreadSetIotDataCgiSend},
                    { MODE.ExtModuleKeyEntry , DeviceCtrl.ThreadSetIotDataCgiSend},
                    { MODE.ExtModuleSpecificSetting , DeviceCtrl.ThreadSetIotDataCgiSend},
                    { MODE.ExtModuleSoftwareSetting , DeviceCtrl.ThreadSetIotDataCgiSend},
                };

        public enum MODE
        {
            unknown = -1,
            Install = 0,
            InstallDirect,
            KeyIssue,
            KeyEntry,
            UnInstall,
            KeyDelete,
            ExtModuleSet,
            ExtModuleInstall,
            ExtModuleUninstall,
            ExtModuleKeyEntry,
            ExtModuleSpecificSetting,
            ExtModuleSoftwareSetting,
        }
        const int VersionUpdateForceCountMax = 1;
        private bool _checkPing;
        private Dictionary<int, AcSettingCtrl.DevSettingData> _devDataDic;
        private MODE _mode;
        private string _extSoftServerURL;
        private string _logSaveFile;
        private string _extSoftServerURL_Secondary;

        /// <summary>
        /// Groups device entries by Id for Install and UnInstall. It is rebuilt on each such
        /// ProcessStart, and a count above one for an Id makes the reported after-version blank.
        /// </summary>
        private Dictionary<int, List<TargetDeviceInfo>> _taskDicByDevId;
        /// <summary>
        /// Holds a (result code, message) pair per Id for Install and UnInstall. Each pair is
        /// seeded to (1, null) and overwritten by the state callback; any code other than 1 stops
        /// the remaining entries for that Id.
        /// </summary>
        private Dictionary<int, (int, string)> _taskResultByDevId;

        /// <summary>
        /// Queried by the state callback to get a (result code, message) pair for a device whose
        /// state changed.
        /// </summary>
        public Func<TargetDeviceInfo, (int, string)> NotifyExtInstallDevInfoStatus;
        /// <summary>
        /// Receives a cloned device info with the message and result code, and is only raised for
        /// Ids present in _taskResultByDevId.
        /// </summary>
        public Action<TargetDeviceInfo, string, int> NotifiedExtInstallDevInfo;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExtSoftManagementModel()
        {
            this._checkPing = false;
            this._mode = MODE.unknown;
        }
        /// <param name="extSoftServerURL">プライマリの拡張ソフト管理サーバURL</param>
        /// <param name="extSoftServerURL_Secondary">セカンダリの拡張ソフト管理サーバURL</param>
        public void InitializeExtSoftManagementModel(bool checkPing, Dictionary<int, AcSettingCtrl.DevSettingData> camDataDic, string extSoftServerURL, string logSaveFolder, string extSoftServerURL_Secondary)
        {
            DateTime now = DateTime.Now;
            // The timestamp is taken once, so the folder and the file carry the same stamp. The
            // folder is prefix plus "_yyyyMMdd_HHmmss", and the file is prefix, "_", the same
            // stamp and ".log". Only the combined file path is kept; SaveResultLogFile creates the
            // folder later.
            string logSaveFolderFullPath = System.IO.Path.Combine(logSaveFolder, SharedInstance.Wording.GetWord(13600001) + now.ToString("_yyyyMMdd_HHmmss"));
            string logSaveFileName = SharedInstance.Wording.GetWord(13600001) + "_" + now.ToString("yyyyMMdd_HHmmss") + ".log";

            this._checkPing = checkPing;
            this._devDataDic = camDataDic;
            this._extSoftServerURL = extSoftServerURL;
            this._logSaveFile = System.IO.Path.Combine(logSaveFolderFullPath,logSaveFileName);
            this._extSoftServerURL_Secondary = extSoftServerURL_Secondary;
        }

        /// <summary>
        /// Call this before ProcessStart, because MakeMethodParam, ProcessWorker and the log all
        /// branch on the stored mode. KeyIssue also resets the process count to 1 and builds a
        /// one-slot semaphore.
        /// </summary>
        public void SetMode(MODE mode)
        {
            this._mode = mode;
            if (mode == MODE.KeyIssue)
            {
                _processCnt = 1;
                _semaphore = new System.Threading.SemaphoreSlim(_processCnt);
            }
        }

        /// <summary>
        /// Starts one task per device Id for Install and UnInstall, or one per list entry for other
        /// modes. It waits for all of them, then fires the end callback and writes the log. Being
        /// async void, it cannot be awaited; completion is signalled through CallbackEndProcess.
        /// </summary>
        public override async void ProcessStart()
        {
            List<Task> taskList = new List<Task>();

            switch (_mode) {
                case MODE.Install:
                case MODE.UnInstall:
                    _taskDicByDevId = new Dictionary<int, List<TargetDeviceInfo>>();
                    _taskResultByDevId = new Dictionary<int, (int, string)>();
                    Dictionary <int, List<TargetDeviceInfo>> taskDevInfoByDevId = new Dictionary<int, List<TargetDeviceInfo>>();
                    // Example: entries A (Id 3), B (Id 3) and C (Id 5) give {3: [A, B], 5: [C]}
                    // and two tasks. Each Id's result starts at (1, null), so the worker loop
                    // proceeds until a callback records a different code.
                    foreach (TargetDeviceInfo targetDevInfo in this._devInfoList)
                    {
                        if (!taskDevInfoByDevId.ContainsKey(targetDevInfo.Id))
                        {
                            taskDevInfoByDevId.Add(targetDevInfo.Id, new List<TargetDeviceInfo> { targetDevInfo });

                        }
                        else
                        {
                            taskDevInfoByDevId[targetDevInfo.Id].Add(targetDevInfo);
                            
                        }
                        _taskResultByDevId[targetDevInfo.Id] = (1,null);
                    }
                    _taskDicByDevId = taskDevInfoByDevId;

                    foreach (KeyValuePair<int, List<TargetDeviceInfo>> kvp in taskDevInfoByDevId)
                    {
                        // Only the first entry per Id seeds the task; ProcessWorker then looks up
                        // the whole list by that entry's Id.
                        TargetDeviceInfo devInfo = kvp.Value.FirstOrDefault();
                        object[] threadParm = MakeMethodParam(devInfo);
                        Task task = Task.Run(() =>
                        {
                            return ProcessWorkerMain(devInfo, threadParm);
                        });
                        taskList.Add(task);
                    }
                    break;

                default:
                    foreach (TargetDeviceInfo devInfo in _devInfoList)
                    {
                        object[] threadParm = MakeMethodParam(devInfo);
                        Task task = Task.Run(() =>
                        {
                            return ProcessWorkerMain(devInfo, threadParm);
                        });
                        taskList.Add(task);
                    }
                    break;
            }
            // The end callback and the log file only run after every device task has finished.
            await WaitAllDeviceTasks(taskList);

            this.CallbackEndProcess();
            this.SaveResultLogFile();
        }

        /// <summary>
        /// For Install and UnInstall, runs the handler for each entry of the Id in order, building
        /// fresh parameters per entry. It stops early once the Id's recorded code leaves 1, then
        /// reports the final result once. Other modes invoke their handler directly with the given
        /// array, and unknown does nothing.
        /// </summary>
        protected override void ProcessWorker(object[] threadParm)
        {
            switch (_mode)
            {
                case MODE.Install:
                case MODE.UnInstall:
                    // 機種毎のタスク化
                    // 機種毎の処理を実行
                    if (threadParm == null || threadParm.Length != 9 || !ThreadExtensionApiProcessDic.ContainsKey(_mode))
                    {
                        break;
                    }

                    // If a check here fails, the task ends without any notification for the Id.
                    if (threadParm[0] is not TargetDeviceInfo targetDevInfo || 
                        _taskDicByDevId == null ||
                        !_taskDicByDevId.ContainsKey(targetDevInfo.Id))
                    {
                        break;
                    }

                    List<TargetDeviceInfo> targetDevInfoList = _taskDicByDevId[targetDevInfo.Id];
                    if (targetDevInfoList == null || targetDevInfoList.Count <= 0)
                    {
                        break;
                    }

                    foreach (TargetDeviceInfo tdi in targetDevInfoList)
                    {
                        object[] subThreadParm = MakeMethodParam(tdi);
                        // The handler runs synchronously on this task. It reports progress through
                        // the slot-2 callback, which can overwrite this Id's entry in
                        // _taskResultByDevId before the checks below.
                        ThreadExtensionApiProcessDic[_mode].Invoke(subThreadParm);
                        if(!_taskResultByDevId.ContainsKey(targetDevInfo.Id))
                        {
                            break;
                        }
                        // A code other than 1 means the callback recorded a completion or failure,
                        // so later entries for this Id are skipped.
                        if (_taskResultByDevId[targetDevInfo.Id].Item1 != 1)
                        {
                            break;
                        }
                    }
                    var deviceInfo = targetDevInfo.Clone();
                    // Reports whatever pair the Id ended on, which is still (1, null) if no
                    // callback changed it.
                    NotifiedExtInstallDevInfoProcess(deviceInfo, _taskResultByDevId[targetDevInfo.Id].Item2, _taskResultByDevId[targetDevInfo.Id].Item1);
                    break;

                case MODE.unknown:
                    break;

                default:
                    // Every mode other than unknown has a table entry, so this lookup finds a
                    // handler.
                    ThreadExtensionApiProcessDic[_mode].Invoke(threadParm);
                    break;
            }
        }

        /// <summary>
        /// Blanks AfterVersion when an Id has more than one entry, since several sequential updates
        /// have no single after-version. For example, Id 3 with two entries reports an empty value,
        /// while Id 5 with one entry keeps its own. It only notifies for Ids tracked in the result
        /// table.
        /// </summary>
        private void NotifiedExtInstallDevInfoProcess(TargetDeviceInfo deviceInfo, string message, int isStateOK)
        {

            // １機種複数バージョンアップ対応
            if (_taskDicByDevId != null
                && _taskDicByDevId.ContainsKey(deviceInfo.Id)
                && _taskDicByDevId[deviceInfo.Id] != null
                && _taskDicByDevId[deviceInfo.Id].Count > 1)
            {
                deviceInfo.AfterVersion = string.Empty;
            }
            if (NotifiedExtInstallDevInfo != null
                && _taskResultByDevId.ContainsKey(deviceInfo.Id))
            {
                this.NotifiedExtInstallDevInfo(deviceInfo, message, isStateOK);
            }
        }

        /// <summary>
        /// Builds the nine-slot array every handler takes, in this order: device, its settings,
        /// state callback, ping flag, install flag, cancel source, primary URL, secondary URL and
        /// cgi set type. The settings slot gets a default-constructed object when the Id has no
        /// entry.
        /// </summary>
        protected override object[] MakeMethodParam(TargetDeviceInfo devInfo)
        {
            object[] threadParm = null;
            AcSettingCtrl.DevSettingData devData;
            if (this._devDataDic.ContainsKey(devInfo.Id))
            {
                devData = _devDataDic[devInfo.Id];
            }
            else
            {
                devData = new AcSettingCtrl.DevSettingData();
            }

            // The install flag starts true only when the device reports no extension version.
            // ExtModule modes replace it with whether IoT is not yet installed according to the
            // device settings.
            bool isExtSettingInstall = true;
            if (!(string.IsNullOrEmpty(devInfo.VersionExt)))
            {
                isExtSettingInstall = false;
            }
            // Ext接続先機能拡張ソフト管理モジュールの処理を追加（IoT接続先）
            DeviceCtrl.eThreadCamIotSetType cgiSetType = DeviceCtrl.eThreadCamIotSetType.Unknown;

            threadParm = new Object[9];
            threadParm[0] = devInfo;
            threadParm[1] = devData;

            // 処理関数処理
            switch (this._mode)
            {
                case MODE.Install:
                case MODE.UnInstall:
                    // Install and UnInstall route state changes to ProccessStateExtInstallCallBack
                    // so the per-Id result gets recorded; other modes use the base callback.
                    DeviceCtrl.DelegateCallbackChangedExecuteState changedExecuteState = new DeviceCtrl.DelegateCallbackChangedExecuteState(this.ProccessStateExtInstallCallBack);
                    threadParm[2] = changedExecuteState;
                    break;

                case MODE.ExtModuleSet:
                case MODE.ExtModuleInstall:
                case MODE.ExtModuleUninstall:
                case MODE.ExtModuleKeyEntry:
                case MODE.ExtModuleSpecificSetting:
                    cgiSetType = this.GetThreadCamIotSet();
                    isExtSettingInstall = !(devData.IsIotInstalled());

                    threadParm[2] = this.CallbackChangedExecuteState;
                    break;
                // This mode takes the same callback and cgi set type handling as the modes above.
                case MODE.ExtModuleSoftwareSetting:
                    cgiSetType = this.GetThreadCamIotSet();
                    isExtSettingInstall = !(devData.IsIotInstalled());

                    threadParm[2] = this.CallbackChangedExecuteState;
                    break;

                default:
                    threadParm[2] = this.CallbackChangedExecuteState;
                    break;
            }

            threadParm[3] = this._checkPing;
            threadParm[4] = isExtSettingInstall;
            threadParm[5] = this._cancelTokenSrc;
            threadParm[6] = this._extSoftServerURL;
            threadParm[7] = this._extSoftServerURL_Secondary;
            threadParm[8] = cgiSetType;

            return threadParm;
        }

        /// <summary>
        /// ExtModuleSet maps to GetExtData, and every other ExtModule mode maps to its same-named
        /// type. Any other mode stays Unknown.
        /// </summary>
        private DeviceCtrl.eThreadCamIotSetType GetThreadCamIotSet()
        {
            DeviceCtrl.eThreadCamIotSetType cgiSetType = DeviceCtrl.eThreadCamIotSetType.Unknown;
            switch (this._mode)
            {
                case MODE.ExtModuleSet:
                    cgiSetType = DeviceCtrl.eThreadCamIotSetType.GetExtData;
                    break;
                case MODE.ExtModuleInstall:
                    cgiSetType = DeviceCtrl.eThreadCamIotSetType.ExtModuleInstall;
                    break;
                case MODE.ExtModuleKeyEntry:
                    cgiSetType = DeviceCtrl.eThreadCamIotSetType.ExtModuleKeyEntry;
                    break;
                case MODE.ExtModuleSpecificSetting:
                    cgiSetType = DeviceCtrl.eThreadCamIotSetType.ExtModuleSpecificSetting;
                    break;
                case MODE.ExtModuleUninstall:
                    cgiSetType = DeviceCtrl.eThreadCamIotSetType.ExtModuleUninstall;
                    break;
                case MODE.ExtModuleSoftwareSetting:
                    cgiSetType = DeviceCtrl.eThreadCamIotSetType.ExtModuleSoftwareSetting;
                    break;

                default:
                    break;
            }
            return cgiSetType;
        }

        /// <summary>
        /// 結果をログファイルに保存する
        /// </summary>
        /// <returns>保存結果(TRUE=成功,FALSE=失敗</returns>
        private bool SaveResultLogFile()
        {
            // 指定したフォルダが存在するかどうかチェック
            String folderPath = System.IO.Path.GetDirectoryName(this._logSaveFile);
            // Creates the timestamped folder named at initialization when it is absent; the writer
            // then overwrites the file as UTF-16.
            if (!System.IO.Directory.Exists(folderPath))
            {
                // 存在しなかったらフォルダを作成
                System.IO.Directory.CreateDirectory(folderPath);
            }
            // ファイル作成
            System.IO.StreamWriter sw = new System.IO.StreamWriter(this._logSaveFile, false, System.Text.Encoding.Unicode);

            StringBuilder sb = new StringBuilder();
            // wordId stays 0 for the ExtModule modes, leaving the process-type column empty.
            int wordId = 0;
            switch (this._mode)
            {
                case MODE.Install:
                case MODE.InstallDirect:
                    wordId = 13600201;
                    break;
                case MODE.KeyIssue:
                    wordId = 13600202;
                    break;
                case MODE.KeyEntry:
                    wordId = 13600203;
                    break;
                case MODE.UnInstall:
                    wordId = 13600701;
                    break;
                case MODE.KeyDelete:
                    wordId = 13600703;
                    break;
            }
            string processType = string.Empty;
            if (wordId != 0)
            {
                processType = SharedInstance.Wording.GetWord(wordId);
            }

            sb.Append("");
            sb.Append("\t");
            sb.Append(SharedInstance.Wording.GetWord(11130031));
            sb.Append("\t");
            sb.Append(SharedInstance.Wording.GetWord(11140025));
            sb.Append("\t");
            sb.Append(SharedInstance.Wording.GetWord(11140026));
            sb.Append("\t");
            sb.Append(SharedInstance.Wording.GetWord(170200401));
            sb.Append("\t");
            sb.Append(SharedInstance.Wording.GetWord(11130039));
            sb.Append("\t");
            // Install and InstallDirect add an after-version column in both the header and each
            // row, so the columns stay aligned.
            if (this._mode == MODE.Install
                || this._mode == MODE.InstallDirect)
            {
                sb.Append(SharedInstance.Wording.GetWord(11130026));
                sb.Append("\t");
            }
            sb.Append(SharedInstance.Wording.GetWord(11130042));

            sw.WriteLine(sb);
            // Writes one row per list entry, not per Id, so grouped entries each get their own
            // line.
            foreach (TargetDeviceInfo deviceInfo in this._devInfoList)
            {
                sb.Clear();
                sb.Append(processType);
                sb.Append("\t");
                sb.Append(ConvertIp.ToString(deviceInfo.IpAddress.GetAddressBytes()));
                sb.Append("\t");
                sb.Append(deviceInfo.ModelName);
                sb.Append("\t");
                sb.Append(ConvertMAC.ToString(deviceInfo.MacAddr, "-"));
                sb.Append("\t");
                sb.Append(deviceInfo.KMS_AppName);
                sb.Append("\t");
                sb.Append(deviceInfo.VersionExt);
                sb.Append("\t");
                if (this._mode == MODE.Install
                    || this._mode == MODE.InstallDirect)
                {
                    sb.Append(deviceInfo.AfterVersion);
                    sb.Append("\t");
                }
                sb.Append(deviceInfo.Message);
                sw.WriteLine(sb);
            }
            // クローズ
            sw.Close();

            // Returns true whenever it reaches here; an IO error surfaces as an exception rather
            // than false.
            return true;
        }

        /// <summary>
        /// 拡張ソフトインストール、拡張ソフト削除時のステータス変更コールバック処理
        /// </summary>
        private void ProccessStateExtInstallCallBack(TargetDeviceInfo deviceInfo)
        {
            // Asks the subscriber for a (code, message) pair. On an OK state, only the three
            // completion codes are stored; other codes count as progress and are not reported
            // here. A non-OK state is stored and reported at once, and if its code is not 1 it
            // stops the worker loop for that Id.
            if (NotifyExtInstallDevInfoStatus != null)
            {
                (int, string) retInfo = this.NotifyExtInstallDevInfoStatus(deviceInfo);
                
                if (deviceInfo.DeviceState == SystemAdmin.eProgressDeviceStates.OK)
                {
                    if ((retInfo.Item1 == (int)DeviceCtrl.RESULT_CODE.EXTENSION_API_EXTINSTALL) ||
                        (retInfo.Item1 == (int)DeviceCtrl.RESULT_CODE.EXTENSION_API_EXTUNINSTALL) ||
                        (retInfo.Item1 == (int)DeviceCtrl.RESULT_CODE.EXTENSION_API_EXTAUTOINSTALLDISABLE))
                    {
                        if (_taskResultByDevId.ContainsKey(deviceInfo.Id))
                        {
                            _taskResultByDevId[deviceInfo.Id] = retInfo;
                        }
                    }
                }
                else
                {
                    if (_taskResultByDevId.ContainsKey(deviceInfo.Id))
                    {
                        _taskResultByDevId[deviceInfo.Id] = retInfo;
                    }
                    var tmpDevInfo = deviceInfo.Clone();
                    NotifiedExtInstallDevInfoProcess(tmpDevInfo, retInfo.Item2, retInfo.Item1);
                }
            }
        }
    }
}
