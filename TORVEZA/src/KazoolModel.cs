/*
 * Runs one of two jobs, chosen by the screen selection: a per-device download of people-count
 * data, or building a report folder from local files only. For the download, ProcessStart builds a
 * parameter array for each device with MakeMethodParam and runs ProcessWorker on its own task.
 * Each worker fetches into a per-device temporary folder through
 * DeviceCtrl.ThreadKazoolDataGetSub, moves the files into the storage folder on success, and only
 * then reports the end state. After all tasks finish, one work log is written. For reporting,
 * MakeReport fills one time-stamped folder and gives every device the same result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 人数カウント（Kazool）モデル。
    /// "Get data" (ItemInitValueDataClass.KazoolSelKazGetData) downloads the counting data of the
    /// people-count application on each camera (DeviceCtrl.ThreadKazoolDataGetSub) into
    /// Tmp\&lt;identifyID&gt; and then moves it to Storage\Project000\&lt;identifyID&gt;, and writes a
    /// work log. "Reporting" (KazoolSelKazReporting) contacts no camera: it makes
    /// Report\yyyyMMdd_HHmmss with the report workbook (Macro_Result_PeopleCount.dat from the System
    /// folder, turned into the .xlsm by KazoolReportManager) and the counting settings (Config.xml).
    /// </summary>
    public class KazoolModel : ProcessBaseModel
    {
        #region 定数

        /// <summary>
        /// スレッドメソッドパラメータIndex（DeviceCtrl.ThreadKazoolDataGetSub の並び）
        /// </summary>
        private enum eParmKazool
        {
            /// <summary>対象機器</summary>
            DeviceInfo = 0,
            /// <summary>一時保存フォルダ</summary>
            TmpPath,
            /// <summary>状態変更通知</summary>
            Callback,
            /// <summary>Pingチェック</summary>
            PingCheck,
            /// <summary>キャンセル</summary>
            Cancel,
            /// <summary>アプリのID</summary>
            AppId,
            /// <summary>インストールID</summary>
            InstallId,
            /// <summary>保存フォルダ（モデルが使う）</summary>
            StoragePath,
            /// <summary>要素数</summary>
            Max,
        }

        /// <summary>作業ログ名の文言（人数カウント）</summary>
        private const int WORD_LOG_NAME = 13600608;

        #endregion

        #region フィールド

        private bool _checkPing;
        /// <summary>
        /// Keyed by TargetDeviceInfo.Id. A device missing here is rejected by IsTargetModel, and
        /// MakeMethodParam falls back to its Id as the folder name.
        /// </summary>
        private Dictionary<int, DevSettingData> _devDataDic;
        private string _pathWorkingLog;
        private string _reportPath;
        private string _storagePath;
        private string _tmpPath;
        private string _systemPath;
        private ItemInitValueDataClass _itemValue;
        /// <summary>
        /// Set once at the start of ProcessStart. The work log name and the report folder name are
        /// both built from it, so one run uses one time stamp.
        /// </summary>
        private DateTime _dateStart;

        #endregion

        #region プロパティ

        /// <summary>
        /// 人数カウントの設定（集計時にレポートフォルダへ保存する）
        /// </summary>
        public KazoolConfigData KazoolConfigData { get; set; }

        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KazoolModel()
        {
            // These defaults keep the model usable before InitializeKazoolModel is called: ping
            // checks on, no device settings, an empty selection and empty counting settings.
            _checkPing = true;
            _devDataDic = new Dictionary<int, DevSettingData>();
            _itemValue = new ItemInitValueDataClass();
            KazoolConfigData = new KazoolConfigData();
        }

        /// <summary>
        /// 設定反映
        /// </summary>
        /// <param name="pingCheck">Pingチェック</param>
        /// <param name="devDataDic">対象機器の一時設定（identifyID と拡張アプリ情報を持つ）</param>
        /// <param name="extSoftServerURL">拡張ソフトサーバーURL（データ取得・集計はカメラとローカルのファイルだけで行うため使わない）</param>
        /// <param name="pathWorkingLog">作業ログの出力フォルダ</param>
        /// <param name="topPath">#PeopleCount フォルダ（下の各フォルダはその中にあり、個別に渡される）</param>
        /// <param name="reportPath">レポートフォルダ</param>
        /// <param name="storagePath">計測データの保存フォルダ</param>
        /// <param name="tmpPath">取得中の一時フォルダ</param>
        /// <param name="systemPath">レポートの元ファイルのフォルダ</param>
        /// <param name="itemValue">画面の選択（データ取得／集計）</param>
        /// <param name="language">表示言語（レポートのブックが自身で切り替えるため使わない）</param>
        public void InitializeKazoolModel(bool pingCheck, Dictionary<int, DevSettingData> devDataDic, string extSoftServerURL, string pathWorkingLog, string topPath, string reportPath, string storagePath, string tmpPath, string systemPath, ItemInitValueDataClass itemValue, int language)
        {
            _checkPing = pingCheck;
            // Null inputs are replaced by empty objects, so later lookups and flag reads need no
            // null check on these fields.
            _devDataDic = devDataDic ?? new Dictionary<int, DevSettingData>();
            _pathWorkingLog = pathWorkingLog;
            _reportPath = reportPath;
            _storagePath = storagePath;
            _tmpPath = tmpPath;
            _systemPath = systemPath;
            _itemValue = itemValue ?? new ItemInitValueDataClass();
        }

        #endregion

        #region 処理

        /// <summary>
        /// データ取得または集計を行い、終了を通知する
        /// </summary>
        public override async void ProcessStart()
        {
            // Taken before either branch because SaveResultLogFile and MakeReport both name their
            // output from this time.
            _dateStart = DateTime.Now;
            // The download branch is tested first, so if both flags were set only data would be
            // fetched. If neither flag is set, nothing runs and only the end is reported.
            if (_itemValue.KazoolSelKazGetData)
            {
                List<Task> taskList = new List<Task>();
                foreach (TargetDeviceInfo devInfo in _devInfoList)
                {
                    // Parameters are built on the calling thread before the task starts, so each
                    // task gets its own array and its own pair of folders.
                    object[] threadParm = MakeMethodParam(devInfo);
                    taskList.Add(Task.Run(() => ProcessWorkerMain(devInfo, threadParm)));
                }
                // The log is written only after every device task has ended, because each log line
                // reads that device's final Quantity, result code and message.
                await WaitAllDeviceTasks(taskList);
                SaveResultLogFile();
            }
            else if (_itemValue.KazoolSelKazReporting)
            {
                // Report building touches only local files, so it runs once on a single task
                // rather than once per device.
                await Task.Run(() => MakeReport());
            }
            CallbackEndProcess();
        }

        /// <summary>
        /// 1台分のデータ取得：一時フォルダに取得し、成功したら保存フォルダへ移す
        /// </summary>
        protected override void ProcessWorker(object[] threadParm)
        {
            TargetDeviceInfo devInfo = (TargetDeviceInfo)threadParm[(int)eParmKazool.DeviceInfo];
            string tmpDir = (string)threadParm[(int)eParmKazool.TmpPath];
            string storageDir = (string)threadParm[(int)eParmKazool.StoragePath];

            // Files left from an earlier run are removed first, so that only this fetch's files
            // can be moved into storage.
            DeleteDirectory(tmpDir);
            // Keeps the model's own notifier. The wrapper below forwards every state except
            // ProcessEnd to it, and this method sends ProcessEnd itself after the move.
            DeviceCtrl.DelegateCallbackChangedExecuteState callback = this.CallbackChangedExecuteState;
            // 保存フォルダへ移してから終了を通知するため、終了の通知はここで受ける
            threadParm[(int)eParmKazool.Callback] = new DeviceCtrl.DelegateCallbackChangedExecuteState(d =>
            {
                // Without this filter, the screen could show the device as ended while its files
                // are still in the temporary folder.
                if (d.DeviceState != SystemAdmin.eProgressDeviceStates.ProcessEnd)
                {
                    callback(d);
                }
            });
            // Blocks until the device fetch ends. The fetch writes into the temporary folder and
            // sets devInfo.Result.
            DeviceCtrl.ThreadKazoolDataGetSub(threadParm);
            try
            {
                // Files are kept only after a successful fetch. A failed fetch leaves storage
                // untouched, and the finally block still clears the temporary folder.
                if (DeviceCtrl.IsSuccess(devInfo.Result) && Directory.Exists(tmpDir))
                {
                    // Same-named files already in storage are replaced, so fetching the same
                    // device again overwrites earlier data of the same name.
                    MoveFiles(tmpDir, storageDir);
                }
            }
            catch (Exception ex)
            {
                SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.Error, devInfo.ModelName, string.Empty, "人数カウント(Kazool)",
                    "ProcessWorker", "保存エラー", ex.Message, string.Empty);
                // A move failure turns the device result into an error even though the fetch
                // itself succeeded. Files that were already moved stay in storage.
                devInfo.Result = DeviceCtrl.MakeDllRetCode(2001, 1);
            }
            finally
            {
                // Runs on success, failure and exception alike. A folder that cannot be deleted is
                // left in place without an error.
                DeleteDirectory(tmpDir);
            }
            // The end is reported only now, after the move, through the original notifier captured
            // above.
            devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.ProcessEnd;
            callback(devInfo);
        }

        /// <summary>
        /// スレッド起動用 オブジェクト生成
        /// </summary>
        protected override object[] MakeMethodParam(TargetDeviceInfo devInfo)
        {
            // If the device has no settings or no count app, the app ID and install ID stay empty
            // in the parameter array.
            string identifyId = string.Empty;
            string appId = string.Empty;
            string installId = string.Empty;
            DevSettingData devData;
            if (_devDataDic.TryGetValue(devInfo.Id, out devData))
            {
                object idObj = null;
                devData.GetItemValue(DevSettingData.DeviceProperty.identifyID, ref idObj);
                identifyId = idObj as string ?? string.Empty;
                ExtensionAppInfo app = FindCountApp(devData);
                if (app != null)
                {
                    appId = app.FuncId ?? string.Empty;
                    installId = app.InstallId;
                }
            }
            // A device with no identifyID uses its numeric Id as the folder name. For example, Id
            // 7 gives _tmpPath\7 and _storagePath\7.
            if (identifyId.Length == 0)
            {
                identifyId = devInfo.Id.ToString();
            }
            // Element order must follow eParmKazool, which follows the order that
            // DeviceCtrl.ThreadKazoolDataGetSub reads. The last slot, StoragePath, is read by
            // ProcessWorker.
            return new object[(int)eParmKazool.Max]
            {
                devInfo,
                Path.Combine(_tmpPath ?? string.Empty, identifyId),
                this.CallbackChangedExecuteState,
                _checkPing,
                _cancelTokenSrc,
                appId,
                installId,
                Path.Combine(_storagePath ?? string.Empty, identifyId),
            };
        }

        /// <summary>
        /// 人数カウントアプリのない機器は対象外（失敗として通知）
        /// </summary>
        protected override bool IsTargetModel(TargetDeviceInfo devInfo)
        {
            DevSettingData devData;
            // Uses the same app search as MakeMethodParam, so a device accepted here also gets its
            // app ID and install ID there.
            if (_devDataDic.TryGetValue(devInfo.Id, out devData) && FindCountApp(devData) != null)
            {
                return true;
            }
            // A rejected device is marked Failed with a no-target code and notified at once, so it
            // shows as ended without being contacted.
            devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.Failed;
            devInfo.Result = DeviceCtrl.MakeDllRetCode(5005, (int)DllRetCodeDltail.COMMAND_NO_TARGET);
            CallbackChangedExecuteState(devInfo);
            return false;
        }

        #endregion

        #region 集計

        /// <summary>
        /// レポートフォルダを作り、ブックと設定を置く。各機器は成功（失敗時はその結果）で通知する
        /// </summary>
        private void MakeReport()
        {
            // Starts as OK. Every device receives this one value at the end, because the report is
            // a single shared folder.
            int result = DeviceCtrl.MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_OK, 0);
            try
            {
                KazoolReportManager manager = new KazoolReportManager();
                // System フォルダにブックがなければ、アプリのデータフォルダのものを置く
                string systemDat = Path.Combine(_systemPath, manager.FILE_DAT);
                string dataDat = Path.Combine(SharedInstance.DataPath ?? string.Empty, manager.FILE_DAT);
                // The workbook is copied only if the System folder lacks it, so an existing copy
                // there is not overwritten. If neither file exists, the copy is skipped.
                if (!File.Exists(systemDat) && File.Exists(dataDat))
                {
                    Directory.CreateDirectory(_systemPath);
                    File.Copy(dataDat, systemDat);
                }

                // Named from _dateStart with the pattern yyyyMMdd_HHmmss, the same time stamp
                // format used in the work log name.
                string reportDir = Path.Combine(_reportPath, _dateStart.ToString("yyyyMMdd_HHmmss"));
                // CopyFile runs before DecryptEdfFile because the workbook must be in the report
                // folder before it is turned into the .xlsm there.
                manager.CopyFile(_systemPath, reportDir);
                manager.DecryptEdfFile(reportDir);
                // Null settings skip the save and leave the result OK. A failed save gives every
                // device the error code, but the copied workbook stays in the folder.
                if (KazoolConfigData != null && !KazoolConfigData.Save(reportDir))
                {
                    result = DeviceCtrl.MakeDllRetCode(2001, 1);
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining steps, for example the settings save after a
                // failed copy, and every device then gets the error code.
                SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.Error, string.Empty, string.Empty, "人数カウント(Kazool)",
                    "MakeReport", "集計エラー", ex.Message, string.Empty);
                result = DeviceCtrl.MakeDllRetCode(2001, 1);
            }
            // Each device ends as ProcessEnd whatever the outcome, so only Result tells success
            // from failure.
            foreach (TargetDeviceInfo devInfo in _devInfoList)
            {
                devInfo.Result = result;
                devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.ProcessEnd;
                CallbackChangedExecuteState(devInfo);
            }
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 人数カウントの拡張アプリ（MainModel.MakeKazoolTargetDeviceList と同じ種類・版数の条件で、インストールIDがあるもの）
        /// </summary>
        private static ExtensionAppInfo FindCountApp(DevSettingData devData)
        {
            object extObj = null;
            devData.GetItemValue(DevSettingData.DeviceProperty.EXTAPP, ref extObj);
            ExtensionAppInfo[] apps = extObj as ExtensionAppInfo[];
            if (apps == null)
            {
                return null;
            }
            // Returns the first qualifying app in array order. Entries whose version is not a
            // number, or that have no install ID, are skipped before the kind check.
            foreach (ExtensionAppInfo app in apps)
            {
                double ver;
                if (!double.TryParse(app.AplVersion, out ver) || string.IsNullOrEmpty(app.InstallId))
                {
                    continue;
                }
                // XAE300W and AIPeopleCount qualify at any numeric version. XAE200W needs 3 or
                // higher, so "2.5" is skipped and "3.0" accepted. XAE207W needs 9.99 or higher.
                if (app.ExtKind == Define.ExtKinds.XAE300W || app.ExtKind == Define.ExtKinds.AIPeopleCount
                    || (app.ExtKind == Define.ExtKinds.XAE200W && ver >= 3) || (app.ExtKind == Define.ExtKinds.XAE207W && ver >= 9.99))
                {
                    return app;
                }
            }
            return null;
        }

        /// <summary>
        /// フォルダの中身を移す（同名のファイルは置き換える）
        /// </summary>
        private static void MoveFiles(string srcDir, string destDir)
        {
            foreach (string file in Directory.GetFiles(srcDir, "*", SearchOption.AllDirectories))
            {
                // Rebuilds the path below srcDir. With srcDir Tmp\A and file Tmp\A\sub\x.csv,
                // Substring leaves \sub\x.csv, trimming gives sub\x.csv, and the target becomes
                // destDir\sub\x.csv.
                string dest = Path.Combine(destDir, file.Substring(srcDir.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                // File.Move fails if the target exists, so an existing file is deleted first. This
                // is what makes a refetch replace older files.
                if (File.Exists(dest))
                {
                    File.Delete(dest);
                }
                File.Move(file, dest);
            }
        }

        /// <summary>
        /// フォルダを削除する（ないとき・使用中は何もしない）
        /// </summary>
        private static void DeleteDirectory(string dir)
        {
            // Only IO and access errors are swallowed, so a folder held open elsewhere just stays.
            // Other exceptions still reach the caller.
            try
            {
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// 作業ログ（タブ区切り UTF-16）を保存する：IPアドレス、機種、MACアドレス、取得ファイル数、結果コード、メッセージ
        /// </summary>
        private void SaveResultLogFile()
        {
            // The name is the wording text for WORD_LOG_NAME, an underscore, the start time as
            // yyyyMMdd_HHmmss, and ".log".
            string fileName = SharedInstance.Wording.GetWord(WORD_LOG_NAME) + "_" + _dateStart.ToString("yyyyMMdd_HHmmss") + ".log";
            // Passes null where the file download log passes its time header line. Each device row
            // adds Quantity, the result code text and Message.
            WorkLogFile.Save(_pathWorkingLog, fileName, null, new[] { 0, 0, 11130042 }, _devInfoList,
                d => new[] { d.Quantity.ToString(), WorkLogFile.ResultCode(d), d.Message }, "人数カウント(Kazool)");
        }

        #endregion
    }
}
