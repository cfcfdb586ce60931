/*
 * Uploads a settings file to many devices in parallel and records the outcome. The caller fills
 * the model with InitializeFileUploadModel and then calls ProcessStart. ProcessStart builds a
 * positional parameter array for each device in MakeMethodParam and runs each device on its own
 * task, and ProcessWorker passes that array to DeviceCtrl.ThreadPropUploadSub. IsTargetModel
 * screens devices and reports excluded ones as errors through the state callback. Once all tasks
 * have finished, ProcessStart writes a tab-separated result log and calls CallbackEndProcess, and
 * ChangeErrorText turns a returned code into display text.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcFileIO;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class FileUploadModel : ProcessBaseModel
    {
        /// <summary>
        /// Wording IDs: each value is passed to SharedInstance.Wording.GetWord to fetch display
        /// text, so the numbers are lookup keys and changing one changes which text appears.
        /// </summary>
        private enum eErrMsg : int
        {
            Dummy = 0,
            lblMenuUpConfigFiles = 13140001,    //設定ファイルアップロード(日本語)

            /* -------------------- */
            // SDKエラーコード処理用
            msgErrConnectionWithCode = 11150068,    //接続していません。\n(エラーコード%d)
            msgErrAuthorization = 140000109,    //ユーザー名認証エラー
            msgErrForLegacyModel = 170200042,    //サービス終了機種による応答停止
            msgErrUnsupportedModel = 11150007,   //未対応違反エラー
            msgErrUnsuppotedOrUnauthorized = 11150088,   //未対応違反及び認証NGを含めたエラー
            msgErrUpDataByOtherLogin = 140000110,   //同時にデータをアップロードすることはできません。
            msgErrExtToSelectPCS = 900306011,   //pcsファイル、もしくはcsvファイルを選択してください。
            msgErrExtToSelectCSV = 900306012,   //csvファイルを選択してください。\n管理者アクセス権限を付与したユーザー名/パスワードを使用するか、UAC機能をOFFに設定してください。
            msgErrFileFormatMismatch = 11150061,   //ファイルフォーマットが不正 です。
            msgErrUpLoadSlaveState = 11150114, //アップロード中にディスクが挿抜されました。\n機器のリブートを行いますので\n再度、アップロードを実施してください。
            msgExtAIVMD_NotInstall = 13600016 //本機月は未対応のパフォーマンスです。
        }

        /// <summary>
        /// Passed unchanged to every device's parameter array.
        /// </summary>
        private string _filePath
        {
            get;
            set;
        }

        /// <summary>
        /// Passed to each device's worker as its ping flag; it stays true unless
        /// InitializeFileUploadModel supplies false.
        /// </summary>
        private bool _checkPing
        {
            get;
            set;
        }

        /// <summary>
        /// Full path of the result log, built once in InitializeFileUploadModel and split back into
        /// folder and file name when saving.
        /// </summary>
        private string _logSaveFile;
        private int _modelNo;
        private string _myIPAddr;

        /// <summary>
        /// Set just before the device tasks start and again after all of them finish; both go into
        /// the first line of the log.
        /// </summary>
        private DateTime _dateStart;
        private DateTime _dateEnd;

        /// <summary>
        /// Per-device setting data keyed by device Id; MakeMethodParam reads it only when Category
        /// is 9.
        /// </summary>
        private Dictionary<int, DevSettingData> _devDataDic;

        /// <summary>
        /// Category 9 has two effects: MakeMethodParam uses the stored per-device data, and
        /// IsTargetModel excludes cameras that are not AI models.
        /// </summary>
        public int Category
        {
            get;
            set;
        }

        public FileUploadModel()
        {
            _filePath = string.Empty;
            _checkPing = true;
            Category = 0;
            // Starts as an empty dictionary, so a lookup made before initialization finds nothing
            // instead of failing.
            _devDataDic = new Dictionary<int, DevSettingData>();
        }

        /// <summary>
        /// Must run before ProcessStart, because the log path, model number, local address and
        /// upload flags are set only here.
        /// </summary>
        public void InitializeFileUploadModel(string filePath, bool checkPing, int category, int modelNo, bool isCamTitle, bool isH264MLADD, bool isRecNetwork, string logSaveFolder, string myIPAddr, Dictionary<int, DevSettingData> camDataDic)
        {
            _filePath = filePath;
            _checkPing = checkPing;
            this.Category = category;
            _modelNo = modelNo;
            // The flags are stored in a fixed order: title, H264MLADD, network.
            DeviceCtrl.UploadCam = new bool[] { isCamTitle, isH264MLADD, isRecNetwork };
            _myIPAddr = myIPAddr;
            
            var currDatetime = DateTime.Now;
            // The name takes the form "<wording text>_yyyyMMdd_HHmmss.log" in local time, so two
            // runs started in the same second get the same name.
            string fileName = SharedInstance.Wording.GetWord((int)eErrMsg.lblMenuUpConfigFiles) + "_" + currDatetime.ToString("yyyyMMdd_HHmmss") + ".log";

            _logSaveFile = Path.Combine(logSaveFolder, fileName);

            // The caller's dictionary is kept by reference, not copied, so the caller's later
            // changes are visible to the tasks.
            _devDataDic = camDataDic;
        }

        /// <summary>
        /// Marked async void, so callers cannot await it. CallbackEndProcess is the only completion
        /// signal.
        /// </summary>
        public async override void ProcessStart()
        {
            _dateStart = DateTime.Now;

            List<Task> tasks = new List<Task>();
            foreach (TargetDeviceInfo devInfo in _devInfoList)
            {
                // The array is built on the calling thread before its task starts. The foreach
                // variable is new on each iteration, so each lambda works on its own device.
                object[] threadParm = MakeMethodParam(devInfo);

                Task task = Task.Run(() =>
                {
                    return ProcessWorkerMain(devInfo, threadParm);
                });

                tasks.Add(task);
            }

            // The result log and the end callback must wait until every device task has finished.
            // A task that throws does not stop either step.
            await WaitAllDeviceTasks(tasks);

            _dateEnd = DateTime.Now;

            /* 結果ページの保存処理 */
            SaveResultLogFile();

            // This is the only point where callers learn that the whole run has ended.
            CallbackEndProcess();
        }

        protected override void ProcessWorker(object[] threadParm)
        {
            // The array from MakeMethodParam is passed on unchanged, so its element order is
            // exactly what the worker receives.
            DeviceCtrl.ThreadPropUploadSub(threadParm);
        }

        protected override object[] MakeMethodParam(TargetDeviceInfo devInfo)
        {
            DevSettingData camData;
            // Example: with Category 9 and a dictionary entry for Id 5, device 5 gets that entry.
            // With Category 9 and an unknown Id, or with any other category, it gets a new empty
            // DevSettingData.
            if (this.Category == 9 && _devDataDic.ContainsKey(devInfo.Id))
            {
                camData = _devDataDic[devInfo.Id];
            }
            else
            {
                camData = new DevSettingData();
            }

            // Every device receives the same _cancelTokenSrc object, so cancelling it affects all
            // running tasks.
            return new object[]
            {
                devInfo,
                camData,
                _modelNo,
                this.CallbackChangedExecuteState,
                _checkPing,
                _filePath,
                this.Category,
                _cancelTokenSrc,
            };
        }

        protected override bool IsTargetModel(TargetDeviceInfo devInfo)
        {
            // The flag is only ever cleared, so failing any one camera test excludes the device
            // and a later test cannot restore it.
            bool flag = true;

            switch (devInfo.DevType)
            {
                // Recorders are accepted without further checks.
                case DeviceInfo.eDevType.Recorder:
                    break;
                case DeviceInfo.eDevType.Camera:
                    if (DeviceInfoBasic.IsModelCameraBB((AcCommon.SystemAdmin.ModelCamera)devInfo.ModelNo))
                    {
                        //ＢＢカメラ
                        flag = false;
                    }
                    // Cleared when IsModelUniphierS returns 0, unless the model is SC_NAVI101.
                    if (DeviceInfoBasic.IsModelUniphierS((AcCommon.SystemAdmin.ModelCamera)devInfo.ModelNo) == 0 && devInfo.ModelNo != (int)AcCommon.SystemAdmin.ModelCamera.SC_NAVI101)
                    {
                        // エッジ系以外
                        flag = false;
                    }
                    if (DeviceInfoBasic.IsModelCameraValueCam((AcCommon.SystemAdmin.ModelCamera)devInfo.ModelNo))
                    {
                        // ValueCamシリーズ
                        flag = false;
                    }
                    // This test applies only when Category is 9.
                    if (!DeviceInfoBasic.IsModelAI((AcCommon.SystemAdmin.ModelCamera)devInfo.ModelNo) && this.Category == 9)
                    {
                        // AI以外は除外
                        flag = false;
                    }
                    break;
                // Any device type other than recorder or camera is excluded.
                default:
                    flag = false;
                    break;
            }

            // An excluded device is reported through the same state callback used for running
            // devices: it gets Error state and a fixed result code, and the method returns false.
            if (!flag)
            {
                /* エラー対象機種 */
                devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.Error;
                devInfo.Result = (DeviceCtrl.MakeDllRetCode((int)DeviceCtrl.ModuleCommon.RetCode.LE_SYS_DLL_COM, (int)SharedInstance.WordId.WI_ERR_DLL_FREE05));
                this.CallbackChangedExecuteState(devInfo);
                return false;
            }
            return true;
        }

        /// <summary>
        /// エラーコードから対応するエラーメッセージを返す。
        /// アップロード及びファイルIO両方のエラーコード対応。
        /// </summary>
        /// <param name="nErrorCode">(入力)エラーコード：アップロード時のエラーコード</param>
        /// <returns>対応するエラーメッセージ</returns>
        public string ChangeErrorText(int nErrorCode)
        {
            /* アップロードエラーコード */
            if (ReturnValue.IsErrorClass(ModuleTypes.ErrSdk_DEVICE, DeviceCtrl.GetDllErrClass(nErrorCode)))
            {
                // A device-class code that means success returns an empty string, so an empty
                // result means there is no message to show.
                if (DeviceCtrl.IsSuccess(nErrorCode)) return string.Empty;

                // Only the detail part of the code is compared. Format errors and data errors both
                // map to the same file-format text.
                int nDetailCode = DeviceCtrl.GetDllErrDetail(nErrorCode);
                if ((int)DeviceCtrl.ModuleDevice.ErrCode.LE_DEV_COM_FTPCONNERR == nDetailCode)
                {
                    return SharedInstance.Wording.GetWord((int)eErrMsg.msgErrAuthorization);
                }
                else if ((int)DeviceCtrl.ModuleDevice.ErrCode.LE_DEV_COM_MULTIACCESS == nDetailCode)
                {
                    return SharedInstance.Wording.GetWord((int)eErrMsg.msgErrUpDataByOtherLogin);
                }
                else if ((int)DeviceCtrl.ModuleDevice.ErrCode.LE_DEV_COM_FILE_EXTNAME == nDetailCode)
                {
                    return SharedInstance.Wording.GetWord((int)eErrMsg.msgErrExtToSelectPCS);
                }
                else if ((int)DeviceCtrl.ModuleDevice.ErrCode.LE_DEV_FILE_EXTNAMEERR == nDetailCode)
                {
                    return SharedInstance.Wording.GetWord((int)eErrMsg.msgErrExtToSelectCSV);
                }
                else if((int)DeviceCtrl.ModuleDevice.ErrCode.LE_DEV_FILE_FORMATERR == nDetailCode)
                {
                    return SharedInstance.Wording.GetWord((int)eErrMsg.msgErrFileFormatMismatch);
                }
                else if((int)DeviceCtrl.ModuleDevice.ErrCode.LE_DEV_FILE_DATAERR == nDetailCode)
                {
                    return SharedInstance.Wording.GetWord((int)eErrMsg.msgErrFileFormatMismatch);
                }
                else if((int)DeviceCtrl.ModuleDevice.ErrCode.LE_DEV_COM_FILEMOVE == nDetailCode)
                {
                    return SharedInstance.Wording.GetWord((int)eErrMsg.msgErrUpLoadSlaveState);
                }
                else if((int)DeviceCtrl.ModuleDevice.ErrCode.LE_DEV_COM_UPLOADFILE == nDetailCode)
                {
                    return SharedInstance.Wording.GetWord((int)eErrMsg.msgErrUnsuppotedOrUnauthorized);
                }
                else if((int)DeviceCtrl.ModuleDevice.ErrCode.LE_DEV_COM_FILE_PROPERTY == nDetailCode)
                {
                    return SharedInstance.Wording.GetWord((int)eErrMsg.msgErrUnsupportedModel);
                }
                // VMD(AI)適用時にVMD(AI)機能ライセンスがない場合に発生
                else if((int)DeviceCtrl.ModuleDevice.ErrCode.LE_DEV_COM_IMPROPER_VERSION == nDetailCode)
                {
                    return SharedInstance.Wording.GetWord((int)eErrMsg.msgExtAIVMD_NotInstall);
                }
                // 個体シリアル不一致のためにWBE-R300レガシーモードに対して必要なバージョンアップを実行できない / SCR-WM211既存分布版でWBE-R300レガシーモードに対して必要なバージョンアップを実行できません。
                else if ((int)DeviceCtrl.ModuleDevice.ErrCode.LE_DEV_COM_LEGACY == nDetailCode)
                {
                    return SharedInstance.Wording.GetWord((int)eErrMsg.msgErrForLegacyModel);
                }
                else
                {
                    // An unknown device detail code gets the generic message formatted with the
                    // full nErrorCode, not the detail. A non-device code returns empty only when
                    // it is a file-class success; every other code also ends in this generic
                    // message.
                    return string.Format(SharedInstance.Wording.GetWord((int)eErrMsg.msgErrConnectionWithCode), nErrorCode);
                }

            }
            /* ファイルIOエラーコード(システムファイル確認用) */
            if (ReturnValue.IsErrorClass(ModuleTypes.ErrSdk_FILE, FileCtrl.GetDllErrClass(nErrorCode))
                && (FileCtrl.IsSuccess(nErrorCode))) return string.Empty;

            /* 汎用(ファイルIOエラーコードもここで) */
            return string.Format(SharedInstance.Wording.GetWord((int)eErrMsg.msgErrConnectionWithCode), nErrorCode);
        }

        /// <summary>
        /// 結果をログファイルに保存する（タブ区切り UTF-16）。
        /// The first line holds the start and end time and the PC address, then a header line and
        /// one line per device: IP address, model, MAC address, version, result code, message.
        /// </summary>
        /// <returns>保存結果(TRUE=成功,FALSE=失敗)</returns>
        private bool SaveResultLogFile()
        {
            // ProcessStart ignores the return value. Column headings come from the word-ID array,
            // and the lambda supplies each device's last three columns.
            return WorkLogFile.Save(Path.GetDirectoryName(_logSaveFile), Path.GetFileName(_logSaveFile), WorkLogFile.Times(_dateStart, _dateEnd, _myIPAddr),
                new[] { 11130039, 0, 11130042 }, _devInfoList, d => new[] { d.Version, WorkLogFile.ResultCode(d), d.Message }, string.Empty);
        }
    }
}
