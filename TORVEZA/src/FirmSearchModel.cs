/*
 * Picks, for each target device, the firmware in the chosen folder that fits it, after first
 * checking that the device answers on its HTTP(S) port. ProcessStart lists the folder once and
 * shares that read-only list with one task per device. A semaphore limits how many tasks run at
 * once. Each task runs ProcessWorker, which calls CheckConnection and then SelectFirmware.
 * SelectFirmware uses IsDeviceFirm, VersionKey and VersionComparer to fill in the device entry.
 * Notify then marks the device finished. CallbackEndProcess fires only after every task has
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ファーム検索モデル。
    /// Looks in the chosen firmware folder for the firmware of each target device and records it
    /// in the device entry for the confirm view and FirmVerupModel: FirmwarePath1 (and
    /// FirmwarePath2 when a preinstall V999 firmware has to go first), AfterVersion, and a Result
    /// that GetItemData_FirmConfirmView reads (ERR_CLASS_NODEV, ERR_PORT_CLOSE, NeedsUpdate, TYPE_OK,
    /// or 5017 when no firmware matches).
    /// Firmware entries are files (zip files excluded) or unpacked folders named
    /// "&lt;firmware name&gt;_&lt;version&gt;[...]"; a folder stands for the largest file in it.
    /// </summary>
    public class FirmSearchModel : ProcessBaseModel
    {
        #region 定数

        /// <summary>
        /// スレッドメソッドパラメータIndex
        /// </summary>
        private enum eParmFirmSearch
        {
            /// <summary>対象機器</summary>
            DeviceInfo = 0,
            /// <summary>ファーム一覧</summary>
            FirmList,
            /// <summary>要素数</summary>
            Max,
        }

        /// <summary>ポート確認のタイムアウト[ms]</summary>
        private const int PORT_CHECK_TIMEOUT_MS = 3000;

        /// <summary>ファーム未検出の詳細コード（FirmVerupModel.ChangeErrorText と同じ）</summary>
        private const int DETAIL_FIRM_NOT_FOUND = 5017;

        /// <summary>プリインストールファームの版数の先頭</summary>
        private const string PREINSTALL_VERSION = "999";

        #endregion

        #region フィールド

        /// <summary>ファーム選択フォルダ</summary>
        private string _firmSelectFolderPath;

        #endregion

        #region 初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FirmSearchModel()
        {
            // Stays empty until InitializeFirmSearch is called, so a search started before that
            // finds no firmware and every reachable device gets the not-found result.
            _firmSelectFolderPath = string.Empty;
        }

        /// <summary>
        /// 設定反映
        /// </summary>
        /// <param name="firmSelectFolderPath">ファーム選択フォルダ</param>
        public void InitializeFirmSearch(string firmSelectFolderPath)
        {
            // Null is stored as empty, which ListFirmEntries treats like a missing folder.
            _firmSelectFolderPath = firmSelectFolderPath ?? string.Empty;
        }

        #endregion

        #region 処理

        /// <summary>
        /// 検索を実行し、全機器の終了まで戻らない（呼出し元は Task.Run で待つ）。
        /// Callbacks are optional here: the caller reads the device entries afterwards.
        /// </summary>
        public override void ProcessStart()
        {
            // The folder is read once per search, so files added while devices are being processed
            // are not seen.
            List<FirmEntry> firmList = ListFirmEntries(_firmSelectFolderPath);
            // When the base class supplies no semaphore, a new one is made with at least one slot,
            // so a process count of zero or less still lets devices run one at a time.
            SemaphoreSlim semaphore = _semaphore ?? new SemaphoreSlim(Math.Max(1, _processCnt));
            List<Task> taskList = new List<Task>();
            foreach (TargetDeviceInfo devInfo in _devInfoList)
            {
                object[] threadParm = MakeMethodParam(devInfo);
                // Every task gets the same list instance, which is safe to share because nothing
                // changes it after ListFirmEntries returns.
                threadParm[(int)eParmFirmSearch.FirmList] = firmList;
                taskList.Add(Task.Run(() =>
                {
                    // Waiting inside the task, not in the loop, lets all tasks be queued at once
                    // while only the semaphore's count of them work at any moment.
                    semaphore.Wait();
                    try
                    {
                        // Cancellation is checked only when a task gets a slot, so devices already
                        // in ProcessWorker finish their search.
                        if (IsCanceled())
                        {
                            devInfo.Result = DeviceCtrl.MakeDllRetCode(18001, (int)DllRetCodeDltail.REBOOT_CONFIRM_CANCEL);
                            Notify(devInfo);
                            return;
                        }
                        // A device that is not a target model gets no Result and no Notify call.
                        if (IsTargetModel(devInfo))
                        {
                            ProcessWorker(threadParm);
                        }
                    }
                    finally
                    {
                        // The slot is released in finally, so a failing device cannot block the
                        // devices still waiting.
                        semaphore.Release();
                    }
                }));
            }
            // This blocks the calling thread until every device task has ended.
            Task.WaitAll(taskList.ToArray());
            CallbackEndProcess?.Invoke();
        }

        /// <summary>
        /// 1機器の検索：接続確認のあとフォルダからファームを選ぶ
        /// </summary>
        protected override void ProcessWorker(object[] threadParm)
        {
            TargetDeviceInfo devInfo = (TargetDeviceInfo)threadParm[(int)eParmFirmSearch.DeviceInfo];
            List<FirmEntry> firmList = (List<FirmEntry>)threadParm[(int)eParmFirmSearch.FirmList];
            try
            {
                // A non-zero value is already a complete result code, so it is stored as it is and
                // the folder is not searched.
                int connect = CheckConnection(devInfo);
                if (connect != 0)
                {
                    devInfo.Result = connect;
                    Notify(devInfo);
                    return;
                }
                // SelectFirmware fills in the paths and version, and its code becomes the result
                // even when no firmware matched.
                devInfo.Result = SelectFirmware(devInfo, firmList);
            }
            catch (Exception ex)
            {
                // Any unexpected failure, such as an IO error or a failing model lookup, is logged
                // with the device's name and address. The device still ends with a result code and
                // a Notify call, so the search never stops part way through.
                SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.Error, devInfo.ModelName, devInfo.IpAddress != null ? devInfo.IpAddress.ToString() : string.Empty,
                    "ファーム検索", "ProcessWorker", ex.Message, string.Empty, string.Empty);
                devInfo.Result = DeviceCtrl.MakeDllRetCode(2001, 1);
            }
            Notify(devInfo);
        }

        /// <summary>
        /// スレッド起動用 オブジェクト生成
        /// </summary>
        protected override object[] MakeMethodParam(TargetDeviceInfo devInfo)
        {
            // The firmware list slot is left null here and filled by ProcessStart, because
            // ProcessWorker casts it to a list.
            return new object[(int)eParmFirmSearch.Max] { devInfo, null };
        }

        #endregion

        #region ファーム選択

        /// <summary>
        /// ファーム一覧の1件
        /// </summary>
        internal class FirmEntry
        {
            /// <summary>ファーム名（"_" の前）</summary>
            public string FirmName { get; set; }
            /// <summary>版数（"_" の次）</summary>
            public string Version { get; set; }
            /// <summary>送信するファイル</summary>
            public string FilePath { get; set; }
        }

        /// <summary>
        /// フォルダのファーム一覧を作る（フォルダがなければ空）
        /// </summary>
        internal static List<FirmEntry> ListFirmEntries(string folder)
        {
            // The entries come back in filesystem order, files first and then folders.
            // SelectFirmware keeps this order when versions tie or when it picks a preinstall
            // entry.
            List<FirmEntry> list = new List<FirmEntry>();
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return list;
            }
            foreach (string file in Directory.GetFiles(folder))
            {
                // Zip archives are skipped because only a file that can be sent as it is, or an
                // unpacked folder, counts as an entry.
                if (string.Equals(Path.GetExtension(file), ".zip", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                // The extension is dropped, so "ABC_V1.23.bin" gives the name "ABC_V1.23".
                AddEntry(list, Path.GetFileNameWithoutExtension(file), file);
            }
            foreach (string dir in Directory.GetDirectories(folder))
            {
                // Subfolders are searched too. Each file's length is read once, and of files that
                // tie for size the first one listed is kept.
                string largest = Directory.GetFiles(dir, "*", SearchOption.AllDirectories)
                    .OrderByDescending(f => new FileInfo(f).Length).FirstOrDefault();
                if (largest != null)
                {
                    // The full folder name is used with no extension removed, because a dot in a
                    // folder name belongs to the version.
                    AddEntry(list, Path.GetFileName(dir), largest);
                }
            }
            return list;
        }

        /// <summary>
        /// "&lt;ファーム名&gt;_&lt;版数&gt;" の名前なら一覧に加える
        /// </summary>
        private static void AddEntry(List<FirmEntry> list, string name, string filePath)
        {
            // Only the first two parts count: "ABC_V1.23_x" gives firmware name "ABC" and version
            // "V1.23". Names such as "ABC", "_V1" or "ABC_" are not added.
            string[] div = name.Split('_');
            if (div.Length < 2 || div[0].Length == 0 || div[1].Length == 0)
            {
                return;
            }
            list.Add(new FirmEntry { FirmName = div[0], Version = div[1], FilePath = filePath });
        }

        /// <summary>
        /// 機器に合うファームを選んで機器情報に入れる
        /// </summary>
        /// <returns>結果コード</returns>
        internal static int SelectFirmware(TargetDeviceInfo devInfo, List<FirmEntry> firmList)
        {
            // Preinstall and normal firmware are matched by the same name rules, so the preinstall
            // entry must carry a name that fits this device.
            List<FirmEntry> matched = firmList.Where(f => IsDeviceFirm(devInfo, f.FirmName)).ToList();
            // Versions are ordered by their digit groups, not as text. "V1.10" (1,10) ranks above
            // "V1.9" (1,9), while a plain string order would put "V1.9" first.
            FirmEntry latest = matched.Where(f => !IsPreinstall(f.Version))
                .OrderByDescending(f => VersionKey(f.Version), VersionComparer.Instance).FirstOrDefault();
            if (latest == null)
            {
                // The device entry is left unchanged when no non-preinstall firmware matches, so
                // paths from an earlier search stay in place.
                return DeviceCtrl.MakeDllRetCode((int)OperateResult.RETOPEFAILED, DETAIL_FIRM_NOT_FOUND);
            }

            devInfo.AfterVersion = latest.Version;
            devInfo.FirmwarePath1 = latest.FilePath;
            // The other paths are cleared so that values from an earlier search are not sent along
            // with the new firmware.
            devInfo.FirmwarePath2 = string.Empty;
            devInfo.FirmwarePath3 = string.Empty;
            devInfo.FirmwarePath4 = string.Empty;
            devInfo.FirmwarePath5 = string.Empty;

            // UniPhier-S機種でV999が未適用なら、先にプリインストールファームを送る
            int uniphier9999State = -1;
            if (DeviceCtrl.FirmUploadTwoStepModelContentCheck(devInfo, ref uniphier9999State) == 2 && uniphier9999State == 0)
            {
                FirmEntry preinstall = matched.FirstOrDefault(f => IsPreinstall(f.Version));
                if (preinstall == null)
                {
                    // The latest firmware is still recorded, but the result asks for an update
                    // step first, because the needed preinstall firmware is not in the folder.
                    return DeviceCtrl.MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_OK, (int)DefineEx.DllErrDetailType.NeedsUpdate);
                }
                // The preinstall firmware goes first and the latest firmware second. AfterVersion
                // still shows the latest version.
                devInfo.FirmwarePath1 = preinstall.FilePath;
                devInfo.FirmwarePath2 = latest.FilePath;
            }
            return DeviceCtrl.MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_OK, (int)DefineEx.DllErrDetailType.TYPE_OK);
        }

        /// <summary>
        /// ファーム名が機器のものか（ファーム種別名・機種名、または同じファーム系列の機種。UX機は末尾 "UX" のもの）
        /// </summary>
        private static bool IsDeviceFirm(TargetDeviceInfo devInfo, string firmName)
        {
            string name = firmName;
            // The UX suffix must agree with the device both ways: a UX device accepts only names
            // ending in "UX", and any other device accepts none of them.
            bool isUxName = name.EndsWith("UX", StringComparison.OrdinalIgnoreCase);
            if (devInfo.IsUxFlg != isUxName)
            {
                return false;
            }
            if (isUxName)
            {
                // Removing the suffix lets "ABCUX" match a UX device whose firmware name or model
                // name is "ABC".
                name = name.Substring(0, name.Length - 2);
            }
            if (string.Equals(name, devInfo.Firmware, StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, devInfo.ModelName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            int devType1 = -1;
            int model1 = -1;
            int devType2 = -1;
            int model2 = -1;
            // Both names must convert to a device type and model number, and the types must be
            // equal. Only then does IsFriendFirmwareType decide whether the two models share
            // firmware.
            if (!DeviceInfoBasic.ChangeModelNo(devInfo.ModelName, devInfo.AltName, ref devType1, ref model1)
                || !DeviceInfoBasic.ChangeModelNo(name, ref devType2, ref model2)
                || devType1 != devType2)
            {
                return false;
            }
            return DeviceCtrl.IsFriendFirmwareType((SystemAdmin.eSaDeviceKinds)devType1, model1, model2);
        }

        /// <summary>
        /// プリインストールファーム（版数が "999" で始まる）か
        /// </summary>
        private static bool IsPreinstall(string version)
        {
            // The test is an ordinal prefix check on the text after the first "_", so "9990100"
            // counts as preinstall.
            return version.StartsWith(PREINSTALL_VERSION, StringComparison.Ordinal);
        }

        /// <summary>
        /// 版数の数字の並び（"V1.23" → 1, 23）
        /// </summary>
        internal static int[] VersionKey(string version)
        {
            // Each non-digit becomes a separator and each digit run becomes one number. Runs
            // longer than nine digits are cut to their first nine so they fit in an int. Null or
            // digit-free text gives an empty array.
            return new string((version ?? string.Empty).Select(c => char.IsDigit(c) ? c : ' ').ToArray())
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => int.Parse(p.Length > 9 ? p.Substring(0, 9) : p, CultureInfo.InvariantCulture))
                .ToArray();
        }

        /// <summary>
        /// 版数の数字の並びを先頭から比べる
        /// </summary>
        private class VersionComparer : IComparer<int[]>
        {
            /// <summary>共通インスタンス</summary>
            public static readonly VersionComparer Instance = new VersionComparer();

            /// <summary>比較</summary>
            public int Compare(int[] x, int[] y)
            {
                // A shorter array is padded with zeros, so (1,2) equals (1,2,0) and an empty key
                // equals (0).
                for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
                {
                    int a = i < x.Length ? x[i] : 0;
                    int b = i < y.Length ? y[i] : 0;
                    if (a != b)
                    {
                        return a.CompareTo(b);
                    }
                }
                return 0;
            }
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 接続確認：HTTP(S)ポートに接続できなければ、Pingが通るならポート閉、通らなければ機器なし
        /// </summary>
        /// <returns>0:接続できた それ以外:結果コード</returns>
        private static int CheckConnection(TargetDeviceInfo devInfo)
        {
            if (devInfo.IpAddress == null)
            {
                return DeviceCtrl.MakeDllRetCode((int)DefineEx.DllErrClassType.ERR_CLASS_NODEV, 0);
            }
            // A positive stored port is used as it is. Otherwise the port is 443 for HTTPS and 80
            // for HTTP.
            int port = devInfo.HttpPort > 0 ? devInfo.HttpPort : (devInfo.Https ? 443 : 80);
            try
            {
                using (TcpClient client = new TcpClient(devInfo.IpAddress.AddressFamily))
                {
                    // If Wait times out it returns false, and disposing the client then drops the
                    // pending connect. A refused connection throws instead and is caught below.
                    if (client.ConnectAsync(devInfo.IpAddress, port).Wait(PORT_CHECK_TIMEOUT_MS) && client.Connected)
                    {
                        return 0;
                    }
                }
            }
            catch (Exception)
            {
                // 接続できない場合は下でPingを確認する
            }
            // The ping runs on a copy so that its result does not overwrite the device's Result.
            // Only the detail is carried over at 365.
            TargetDeviceInfo pingInfo = devInfo.Clone();
            new PingControl().PingDevices(pingInfo);
            if (PingControl.IsSuccess(pingInfo.Result))
            {
                // The device answers ping but not on the port, so it is reported as a closed port
                // rather than a missing device.
                return DeviceCtrl.MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_OK, (int)DefineEx.DllErrDetailType.ERR_PORT_CLOSE);
            }
            return DeviceCtrl.MakeDllRetCode((int)DefineEx.DllErrClassType.ERR_CLASS_NODEV, DeviceCtrl.GetDllErrDetail(pingInfo.Result));
        }

        /// <summary>
        /// キャンセル要求があるか（破棄済みのトークンソースも可）
        /// </summary>
        private bool IsCanceled()
        {
            // A null token source means the search cannot be cancelled.
            return _cancelTokenSrc != null && _cancelTokenSrc.IsCancellationRequested;
        }

        /// <summary>
        /// 終了状態にして、通知先があれば通知する
        /// </summary>
        private void Notify(TargetDeviceInfo devInfo)
        {
            // The state is set before the callback, so a handler always sees the device as
            // finished. The callback runs on the worker task's thread.
            devInfo.DeviceState = SystemAdmin.eProgressDeviceStates.ProcessEnd;
            CallbackChangedExecuteState?.Invoke(devInfo);
        }

        #endregion
    }
}
