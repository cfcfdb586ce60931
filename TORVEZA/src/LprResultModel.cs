/*
 * Captures plate recognition results from each device in a polling loop and writes them to a
 * result folder. ProcessWorker first optionally pings a copy of the device, finds the install ID
 * and IoT mode from the device settings, and saves the recognition area image. It then polls
 * DeviceCtrl.GetLprResult until the limit from GetMaxTimeSec passes, a read fails, or cancellation
 * is requested. Each new result is numbered, its plate image is saved by SavePlateImage, and the
 * progress count is reported. Result.csv and result_info.txt are written only if at least one read
 * succeeded, and End sets the final state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ナンバーキャッチ結果取得モデル。
    /// Captures the plate recognition results of the camera into the result folder
    /// (NumberCatch\&lt;project&gt;\&lt;ip&gt;_&lt;model&gt;\yyyyMMdd_HHmmss) until the maximum detection time
    /// passes or the capture is stopped (cancellation): every DeviceCtrl.LprResultCgiCycTime ms the
    /// latest DeviceCtrl.LprResultNum results are read, new ones (by PlateCountID) are kept and their
    /// plate images saved under "Plate". The folder then holds Result.csv (header = LprResultInfo
    /// property names, read back by DeviceCtrl.LoadLprResultFile), result_info.txt (read by
    /// LoadLprResultFileBaseInfo), Still_ImageWithFrame.jpeg (the recognition area) and an empty
    /// Advice_Info folder for the advice files. A stop by the user ends the device as completed.
    /// </summary>
    public class LprResultModel : ProcessBaseModel
    {
        #region 定数

        /// <summary>
        /// スレッドメソッドパラメータIndex
        /// </summary>
        private enum eParmLprResult
        {
            /// <summary>対象機器</summary>
            DeviceInfo = 0,
            /// <summary>設定構造体</summary>
            DevSettingData,
            /// <summary>Pingチェック</summary>
            PingCheck,
            /// <summary>結果フォルダ</summary>
            ResultPath,
            /// <summary>要素数</summary>
            Max,
        }

        /// <summary>認識結果ファイル</summary>
        private const string RESULT_FILE = "Result.csv";

        /// <summary>基本情報ファイル</summary>
        private const string RESULT_INFO_FILE = "result_info.txt";

        /// <summary>認識エリア画像</summary>
        private const string STILL_IMAGE_FILE = "Still_ImageWithFrame.jpeg";

        /// <summary>アドバイス出力フォルダ</summary>
        private const string ADVICE_FOLDER = "Advice_Info";

        /// <summary>プレート画像フォルダ（JpegSavePath の先頭）</summary>
        private const string PLATE_FOLDER = "Plate";

        /// <summary>最大検出時間の既定値[s]（設定がない場合）</summary>
        private const int DEFAULT_MAX_TIME_SEC = 60;

        #endregion

        #region フィールド

        private bool _checkPing;
        /// <summary>
        /// Keyed by TargetDeviceInfo.Id. A device missing here gets an empty DevSettingData in
        /// MakeMethodParam.
        /// </summary>
        private Dictionary<int, DevSettingData> _devDataDic;
        /// <summary>
        /// The same path goes into every device's parameter array, and ProcessWorker writes
        /// directly into it.
        /// </summary>
        private string _resultPath;
        /// <summary>
        /// Option values as strings, keyed by Define.ItemID names. Only GetMaxTimeSec reads them.
        /// </summary>
        private Dictionary<string, string> _numberCatchSetting;

        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LprResultModel()
        {
            // These defaults keep the model usable before InitializeLprResultModel is called: ping
            // on, no settings, an empty path and no options.
            _checkPing = true;
            _devDataDic = new Dictionary<int, DevSettingData>();
            _resultPath = string.Empty;
            _numberCatchSetting = new Dictionary<string, string>();
        }

        /// <summary>
        /// 設定反映
        /// </summary>
        /// <param name="pingCheck">Pingチェック</param>
        /// <param name="devDataDic">機器設定（インストールID・IoTモードの取得に使う）</param>
        /// <param name="resultPath">結果フォルダ</param>
        /// <param name="numberCatchSetting">ナンバーキャッチのオプション設定（キーは Define.ItemID の名前）</param>
        public void InitializeLprResultModel(bool pingCheck, Dictionary<int, DevSettingData> devDataDic, string resultPath, Dictionary<string, string> numberCatchSetting)
        {
            _checkPing = pingCheck;
            // Null inputs become empty dictionaries, so GetMaxTimeSec and MakeMethodParam never
            // see null. resultPath is kept as given.
            _devDataDic = devDataDic ?? new Dictionary<int, DevSettingData>();
            _resultPath = resultPath;
            _numberCatchSetting = numberCatchSetting ?? new Dictionary<string, string>();
        }

        #endregion

        #region 処理

        /// <summary>
        /// 1台分の結果取得
        /// </summary>
        protected override void ProcessWorker(object[] threadParm)
        {
            TargetDeviceInfo devInfo = (TargetDeviceInfo)threadParm[(int)eParmLprResult.DeviceInfo];
            DevSettingData devData = (DevSettingData)threadParm[(int)eParmLprResult.DevSettingData];
            string resultPath = (string)threadParm[(int)eParmLprResult.ResultPath];

            // Executing is reported before the ping, so the screen shows activity even if the ping
            // then fails.
            devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.Executing;
            CallbackChangedExecuteState(devInfo);
            try
            {
                if ((bool)threadParm[(int)eParmLprResult.PingCheck])
                {
                    // The ping runs on a clone, so a successful ping does not change devInfo. On
                    // failure, only the ping's result code is carried over through End.
                    TargetDeviceInfo pingInfo = devInfo.Clone();
                    new PingControl().PingDevices(pingInfo);
                    if (!PingControl.IsSuccess(pingInfo.Result))
                    {
                        End(devInfo, SystemAdmin.eProgressDeviceStates.Failed, pingInfo.Result);
                        return;
                    }
                }

                bool isIotMode;
                string installId;
                // IoT mode chooses which settings property holds the app list. Both values are
                // passed to every camera call below.
                GetInstallIdAndIotMode(devData, out isIotMode, out installId);
                // This call also creates the result folder itself and any missing parents, so the
                // later file writes can rely on it existing.
                Directory.CreateDirectory(Path.Combine(resultPath, ADVICE_FOLDER));

                // 認識エリアの画像
                System.Drawing.Image areaImage = null;
                // A missing image is allowed: the folder then lacks Still_ImageWithFrame.jpeg, but
                // capture goes on. The using block disposes the image after saving.
                DeviceCtrl.GetAreaImage(devInfo, isIotMode, installId, ref areaImage);
                if (areaImage != null)
                {
                    using (areaImage)
                    {
                        areaImage.Save(Path.Combine(resultPath, STILL_IMAGE_FILE), System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }

                // Each GetLprResult call overwrites these values, so only those from the last
                // successful read are written to result_info.txt.
                int screenMode = 0;
                string selectDir = string.Empty;
                string lprMode = string.Empty;
                int resolution = 0;
                List<LprResultInfo> results = new List<LprResultInfo>();
                // Keys of the results already kept. Each read returns the latest LprResultNum
                // entries, which overlap earlier reads, and this set drops the repeats.
                HashSet<string> known = new HashSet<string>();
                int result = DeviceCtrl.MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_OK, 0);
                // Set after the first successful read. If the very first read fails, neither
                // Result.csv nor result_info.txt is written.
                bool received = false;
                // The deadline is fixed once. With the option set to 120, it is now plus 120 s.
                DateTime limit = DateTime.Now.AddSeconds(GetMaxTimeSec());

                // 最大検出時間まで、または停止（キャンセル）まで周期的に取得する
                while (!IsCanceled() && DateTime.Now < limit)
                {
                    List<LprResultInfo> latest = null;
                    int ret = DeviceCtrl.GetLprResult(devInfo, isIotMode, installId, DeviceCtrl.LprResultNum, ref latest,
                        ref screenMode, ref selectDir, ref lprMode, ref resolution);
                    // A failed read ends polling but keeps the results gathered so far. The
                    // failure code becomes the device result.
                    if (!DeviceCtrl.IsSuccess(ret))
                    {
                        result = ret;
                        break;
                    }
                    received = true;
                    foreach (LprResultInfo info in latest)
                    {
                        // Results without a PlateCountID are identified by start time and plate
                        // text: StartTime T and plate P give the key "T|P".
                        string key = string.IsNullOrEmpty(info.PlateCountID) ? (info.StartTime + "|" + info.OutPutPlateNumber) : info.PlateCountID;
                        if (!known.Add(key))
                        {
                            continue;
                        }
                        // Numbering uses the count before adding, so the first new result gets
                        // Plate\00001.jpg and the next 00002, continuing across all reads.
                        SavePlateImage(resultPath, info, results.Count + 1);
                        results.Add(info);
                    }
                    // Quantity is the number of distinct results so far and is reported after
                    // every read.
                    devInfo.Quantity = results.Count;
                    CallbackChangedExecuteState(devInfo);
                    // Waits one cycle but never past the deadline, and returns early when a stop
                    // is requested.
                    WaitCycle(limit);
                }

                // Both files are written once, after the loop, so an exception during polling
                // leaves only the images already saved.
                if (received)
                {
                    SaveResultFile(resultPath, results);
                    SaveResultInfoFile(resultPath, screenMode, selectDir, lprMode, resolution);
                }
                // A stop by cancellation leaves result OK, so the device ends CompletedOK. Only a
                // failed read makes it Failed.
                End(devInfo, DeviceCtrl.IsSuccess(result) ? SystemAdmin.eProgressDeviceStates.CompletedOK : SystemAdmin.eProgressDeviceStates.Failed, result);
            }
            catch (Exception ex)
            {
                SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.Error, devInfo.ModelName, string.Empty, "認識結果取得",
                    MethodBase.GetCurrentMethod().Name, ex.Message, ex.StackTrace ?? string.Empty, string.Empty);
                // Any exception, including a file write error, is logged with its stack trace and
                // ends the device as Failed with an error code.
                End(devInfo, SystemAdmin.eProgressDeviceStates.Failed, DeviceCtrl.MakeDllRetCode(2001, 1));
            }
        }

        /// <summary>
        /// スレッド起動用 オブジェクト生成
        /// </summary>
        protected override object[] MakeMethodParam(TargetDeviceInfo devInfo)
        {
            DevSettingData devData;
            // A device missing from the settings gets an empty DevSettingData, so the cast in
            // ProcessWorker receives an object.
            if (!_devDataDic.TryGetValue(devInfo.Id, out devData))
            {
                devData = new DevSettingData();
            }
            // Element order must match eParmLprResult, which ProcessWorker uses to read the array.
            return new object[(int)eParmLprResult.Max]
            {
                devInfo,
                devData,
                _checkPing,
                _resultPath,
            };
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 最大検出時間[s]（オプション OptionNumberCatch_MaximumNumberatchDetectionTime）
        /// </summary>
        private int GetMaxTimeSec()
        {
            string text;
            int sec;
            // The option must parse as a positive invariant-culture integer. "120" gives 120,
            // while "0", "-5", "abc" or a missing key give the 60 s default.
            if (_numberCatchSetting.TryGetValue(Define.ItemID.OptionNumberCatch_MaximumNumberatchDetectionTime.ToString(), out text)
                && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out sec) && sec > 0)
            {
                return sec;
            }
            return DEFAULT_MAX_TIME_SEC;
        }

        /// <summary>
        /// 取得周期だけ待つ（終了時刻・キャンセルで打ち切る）
        /// </summary>
        private void WaitCycle(DateTime limit)
        {
            // Reads are at least 100 ms apart even if the configured cycle is shorter: a cycle of
            // 50 gives 100.
            int wait = Math.Max(100, DeviceCtrl.LprResultCgiCycTime);
            int remain = (int)Math.Max(0, (limit - DateTime.Now).TotalMilliseconds);
            // Capped by the time left: a 1000 ms cycle with 300 ms to the deadline waits 300, and
            // a passed deadline waits 0.
            wait = Math.Min(wait, remain);
            if (_cancelTokenSrc != null)
            {
                try
                {
                    // The token's wait handle is signalled on cancellation, so WaitOne returns as
                    // soon as a stop is requested instead of waiting the full cycle.
                    _cancelTokenSrc.Token.WaitHandle.WaitOne(wait);
                    return;
                }
                catch (ObjectDisposedException)
                {
                }
            }
            // Reached when there is no token source or it has been disposed. In that case the wait
            // cannot be cut short.
            Thread.Sleep(wait);
        }

        /// <summary>
        /// キャンセル（撮影停止）要求があるか
        /// </summary>
        private bool IsCanceled()
        {
            // Without a token source, the capture can only end at the deadline or on a failed
            // read.
            return _cancelTokenSrc != null && _cancelTokenSrc.IsCancellationRequested;
        }

        /// <summary>
        /// ナンバー認識アプリ（XAE202W）のインストールIDとIoTモード（MainModel.GetIntstallIdAndIotMode と同じ判定）
        /// </summary>
        private static void GetInstallIdAndIotMode(DevSettingData devData, out bool isIotMode, out string installId)
        {
            // IoT mode selects the app list under the SP_ENV_ON property instead of the basic one.
            isIotMode = devData.IsSupportEdgeContainerEqualsOn();
            installId = string.Empty;
            DevSettingData.DeviceProperty prop = isIotMode
                ? DevSettingData.DeviceProperty.CH0_EXT_APP_INFO_BASICS_SP_ENV_ON
                : DevSettingData.DeviceProperty.CH0_EXT_APP_INFO_BASICS;
            object obj = null;
            devData.GetItemValue(prop, ref obj);
            ExtensionAppInfo[] apps = obj as ExtensionAppInfo[];
            if (apps == null)
            {
                return;
            }
            // Takes the first XAE202W entry. Without one, or without an app list, installId stays
            // empty and is passed on as it is.
            ExtensionAppInfo app = apps.FirstOrDefault(a => a.ExtKind == Define.ExtKinds.XAE202W);
            if (app != null)
            {
                installId = app.InstallId;
            }
        }

        /// <summary>
        /// プレート画像を Plate フォルダに保存して JpegSavePath（結果フォルダからの相対パス）を設定する。
        /// The relative path starts with a separator: the review screen puts the result folder in
        /// front of it as it is (LoadLprResultFile_NumberCatchConfirmView).
        /// </summary>
        private static void SavePlateImage(string resultPath, LprResultInfo info, int number)
        {
            // Jpeg is cleared on every result, with or without image data, so the kept results
            // hold no image bytes.
            byte[] jpeg = info.Jpeg as byte[];
            info.Jpeg = null;
            if (jpeg == null)
            {
                return;
            }
            // Number 3 gives \Plate\00003.jpg on Windows. The leading separator means plain
            // concatenation joins it to resultPath; Path.Combine would treat the rooted second
            // part as the whole path.
            string relative = Path.DirectorySeparatorChar + Path.Combine(PLATE_FOLDER, number.ToString("D5", CultureInfo.InvariantCulture) + ".jpg");
            string path = resultPath + relative;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, jpeg);
            // Set only after the file is written. Results without image data keep their
            // JpegSavePath unchanged.
            info.JpegSavePath = relative;
        }

        /// <summary>
        /// Result.csv（1行目は LprResultInfo の書込み可能なプロパティ名）を書く
        /// </summary>
        private static void SaveResultFile(string resultPath, List<LprResultInfo> results)
        {
            // Properties of type object are left out. The same array drives the header and every
            // row, so the columns line up.
            PropertyInfo[] props = typeof(LprResultInfo).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanWrite && p.PropertyType != typeof(object)).ToArray();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Join(",", props.Select(p => p.Name)));
            foreach (LprResultInfo info in results)
            {
                sb.AppendLine(string.Join(",", props.Select(p => CsvCell(CellText(p.GetValue(info, null))))));
            }
            // Written as UTF-8 without a byte order mark. An existing Result.csv is overwritten.
            File.WriteAllText(Path.Combine(resultPath, RESULT_FILE), sb.ToString(), new UTF8Encoding(false));
        }

        /// <summary>
        /// 値の文字列（bool は 1/0）
        /// </summary>
        private static string CellText(object value)
        {
            // Booleans become 1 or 0 rather than True or False. Other values use invariant
            // culture, so decimals use a dot, and null gives an empty cell.
            if (value is bool)
            {
                return (bool)value ? "1" : "0";
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
        }

        /// <summary>
        /// CSVのセル（カンマ・引用符・改行を含む場合は引用する）
        /// </summary>
        private static string CsvCell(string text)
        {
            // Plain text is returned as it is. Otherwise quotes are doubled and the cell is
            // wrapped, so a"b becomes "a""b".
            if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
            {
                return text;
            }
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// result_info.txt（"key=value" 行）を書く
        /// </summary>
        private static void SaveResultInfoFile(string resultPath, int screenMode, string selectDir, string lprMode, int resolution)
        {
            StringBuilder sb = new StringBuilder();
            // Numbers are written in invariant culture and null strings as empty values, giving
            // lines such as "selectDir=".
            sb.AppendLine("screenMode=" + screenMode.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("selectDir=" + (selectDir ?? string.Empty));
            sb.AppendLine("lprMode=" + (lprMode ?? string.Empty));
            sb.AppendLine("resolution=" + resolution.ToString(CultureInfo.InvariantCulture));
            File.WriteAllText(Path.Combine(resultPath, RESULT_INFO_FILE), sb.ToString(), new UTF8Encoding(false));
        }

        /// <summary>
        /// 結果を設定して通知する
        /// </summary>
        private void End(TargetDeviceInfo devInfo, SystemAdmin.eProgressDeviceStates state, int result)
        {
            // Result is set before the state, so the notification carries both together.
            devInfo.Result = result;
            devInfo.DeviceState = state;
            CallbackChangedExecuteState(devInfo);
        }

        #endregion
    }
}
