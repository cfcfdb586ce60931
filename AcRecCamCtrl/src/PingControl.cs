/*
 * Pings devices over ICMP and stores each outcome in the device's Result as a packed return code.
 * On an answer it is DeviceCtrl.RetOk; otherwise it is the ICMP timeout class with the raw
 * ProtocolIcmp result as detail. PingDevices pings one device synchronously with TTL 128.
 * PingDevicesTTL starts one task per device, lets at most 32 ping at once through a semaphore, and
 * blocks until every task ends. The callback may run concurrently on worker threads and receives
 * the same TargetDeviceInfo objects that the tasks keep changing.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;

namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// 装置へのPingによる疎通確認。結果は装置情報の Result に入る
    /// （成功: クラス200、失敗: クラス SettingDefine.ERR_CODE_ICMP_TIMEOUT、詳細は ProtocolIcmp.Results）。
    /// </summary>
    public class PingControl
    {
        #region デリゲート

        /// <summary>
        /// 1装置のPing結果の通知
        /// </summary>
        /// <param name="devInfo">装置情報</param>
        public delegate void DelegateCallbackPingExecute(TargetDeviceInfo devInfo);

        #endregion

        #region 定数

        /// <summary>Ping中の詳細コード</summary>
        private const int DETAIL_PINGING = 28027;

        /// <summary>同時に送るPingの数</summary>
        private const int PARALLEL_COUNT = 32;

        /// <summary>通常のTTL</summary>
        private const int DEFAULT_TTL = 128;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 作成する（タイムアウト 3000ms）
        /// </summary>
        public PingControl()
        {
            // Each ping reads PingTimeOut when it runs, so a change made before a call applies to
            // every device of that call.
            PingTimeOut = DeviceCtrl.PING_TIMEOUT_MS;
        }

        #endregion

        #region プロパティ

        /// <summary>Pingのタイムアウト[ms]</summary>
        public int PingTimeOut { get; set; }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 1装置へPingを送り、結果を devInfo.Result に入れる
        /// </summary>
        public void PingDevices(TargetDeviceInfo devInfo)
        {
            if (devInfo == null)
            {
                return;
            }
            devInfo.Result = PingAddress(devInfo.IpAddress, PingTimeOut, DEFAULT_TTL);
        }

        /// <summary>
        /// 複数装置へTTLを指定してPingを送る（並行送信）。
        /// Each device is reported as pinging (200/28027) before its ping; a device that does not
        /// answer is reported once more as ended with the failure result. Devices not yet pinged
        /// when cancellation is requested end with the cancel result.
        /// </summary>
        /// <param name="devInfos">対象装置</param>
        /// <param name="hopLimit">TTL（経由できるルーター数）</param>
        /// <param name="callback">結果の通知（null可）</param>
        /// <param name="cancelTokenSrc">キャンセル（null可）</param>
        public void PingDevicesTTL(TargetDeviceInfo[] devInfos, int hopLimit, DelegateCallbackPingExecute callback, CancellationTokenSource cancelTokenSrc)
        {
            if (devInfos == null)
            {
                return;
            }
            // A hop limit of zero or less falls back to the default: hopLimit 0 gives TTL 128,
            // while hopLimit 3 stays 3.
            int ttl = hopLimit > 0 ? hopLimit : DEFAULT_TTL;
            using (SemaphoreSlim sem = new SemaphoreSlim(PARALLEL_COUNT))
            {
                List<Task> tasks = new List<Task>();
                foreach (TargetDeviceInfo devInfo in devInfos)
                {
                    if (devInfo == null)
                    {
                        continue;
                    }
                    TargetDeviceInfo target = devInfo;
                    tasks.Add(Task.Run(() =>
                    {
                        // Waiting inside the task queues every device at once while only 32 reach
                        // the ping together; the finally block frees the slot even when the
                        // callback throws.
                        sem.Wait();
                        try
                        {
                            // Cancellation is checked only after a slot is taken, so devices still
                            // waiting end with the cancel result and one ProcessEnd callback,
                            // while pings already running finish normally.
                            if (DeviceCtrl.IsCanceled(cancelTokenSrc))
                            {
                                target.Result = DeviceCtrl.RetCanceled;
                                target.DeviceState = SystemAdmin.eProgressDeviceStates.ProcessEnd;
                                callback?.Invoke(target);
                                return;
                            }
                            target.Result = DeviceCtrl.MakeDllRetCode(SystemAdmin.RESPONSE_CLASS_OK, DETAIL_PINGING);
                            target.DeviceState = SystemAdmin.eProgressDeviceStates.ProcessStart;
                            callback?.Invoke(target);

                            target.Result = PingAddress(target.IpAddress, PingTimeOut, ttl);
                            // A successful ping gets no second callback, so the device stays in
                            // ProcessStart holding the OK result, which the caller reads after the
                            // method returns.
                            if (!IsSuccess(target.Result))
                            {
                                target.DeviceState = SystemAdmin.eProgressDeviceStates.ProcessEnd;
                                callback?.Invoke(target);
                            }
                        }
                        finally
                        {
                            sem.Release();
                        }
                    }));
                }
                // WaitAll returns only after all tasks finish, so the semaphore is not disposed
                // while in use; an exception from a ping or callback surfaces here as an
                // AggregateException.
                Task.WaitAll(tasks.ToArray());
            }
        }

        /// <summary>
        /// 戻り値が成功か
        /// </summary>
        public static bool IsSuccess(int result)
        {
            return DeviceDataInfo.IsSuccess(result);
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// Pingを送って戻り値にする
        /// </summary>
        internal static int PingAddress(IPAddress ip, int timeoutMs, int ttl)
        {
            // A new ProtocolIcmp per call means parallel tasks never share one instance.
            int ret = new ProtocolIcmp().Ping(ip, timeoutMs, ttl);
            if (ret == (int)ProtocolIcmp.Results.eSuccess)
            {
                return DeviceCtrl.RetOk;
            }
            // Any non-success ICMP result keeps its value as the detail part, so callers can tell
            // failure kinds apart.
            return DeviceCtrl.MakeDllRetCode(SettingDefine.ERR_CODE_ICMP_TIMEOUT, ret);
        }

        #endregion
    }
}
