/*
 * Finds devices that answer BOOTP on one interface and sends them batched IP address changes. Each
 * operation runs on its own background thread over a socket opened by the base class. The integer
 * _busy, claimed with Interlocked.CompareExchange, lets only one detection or change run at a
 * time. A failed start releases it, and each worker clears it in its finally block before any
 * callback, so a callback may start the next run. Change requests are stocked first;
 * StartChangeIPAddress then takes the whole stock at once and resends each unanswered request
 * every second until it is answered, the limit passes or cancellation is requested.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// BOOTPによるカメラ・レコーダーの検出とIPアドレス変更。
    /// One instance is bound to one network interface; both operations run in the background and
    /// report through their callbacks. Only one operation runs at a time per instance.
    /// </summary>
    public class BootpCamera : ProtocolBootP
    {
        #region 定数

        /// <summary>要求の再送間隔[ms]</summary>
        private const int RESEND_INTERVAL_MS = 1000;

        #endregion

        #region フィールド

        /// <summary>IPアドレス変更要求（開始まで溜める）</summary>
        private readonly List<BootpInfoDevice> _changeRequests = new List<BootpInfoDevice>();

        /// <summary>実行中フラグ</summary>
        private int _busy;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 使用するネットワークインターフェースを指定して作成する
        /// </summary>
        /// <param name="nicNo">NIC番号（IPv4インターフェースのインデックス）</param>
        public BootpCamera(int nicNo)
            : base(nicNo)
        {
        }

        #endregion

        #region 検出

        /// <summary>
        /// 装置検出を開始する。検出時間が過ぎると callback を一度呼ぶ。
        /// </summary>
        /// <param name="timeoutMs">検出時間[ms]</param>
        /// <param name="callback">検出終了時のコールバック</param>
        /// <param name="detectArgument">コールバックへそのまま渡す引数</param>
        /// <param name="reserved">未使用</param>
        /// <returns>200:開始した それ以外:開始できない</returns>
        public int DetectDevices(int timeoutMs, DelegateCallbackDetectDevice callback, object detectArgument, object reserved)
        {
            // A zero timeout is accepted: the worker's loop never runs, nothing is sent, and the
            // callback gets 2022 with an empty table at once.
            if (timeoutMs < 0 || callback == null)
            {
                return RET_INVALID_PARAM;
            }
            // Atomically moves _busy from 0 to 1; any other value means a detection or change is
            // already running on this instance.
            if (Interlocked.CompareExchange(ref _busy, 1, 0) != 0)
            {
                return RET_BUSY;
            }

            UdpClient client;
            try
            {
                client = OpenSocket();
            }
            catch (SocketException)
            {
                // Releases the claim taken above, because no worker will run to clear it.
                _busy = 0;
                return RET_SOCKET_ERROR;
            }

            // From here the worker owns the socket and closes it. The callback runs on this
            // background thread, not on the caller's thread.
            Thread thread = new Thread(() => DetectWorker(client, timeoutMs, callback, detectArgument));
            thread.IsBackground = true;
            thread.Start();
            return RET_SUCCESS;
        }

        /// <summary>
        /// 検出処理本体：要求を再送しながら期限まで応答を集める
        /// </summary>
        private void DetectWorker(UdpClient client, int timeoutMs, DelegateCallbackDetectDevice callback, object detectArgument)
        {
            Hashtable found = new Hashtable();
            try
            {
                // One xid serves the whole run, so replies to any resend are accepted. Replies
                // still arriving for an earlier run carry another xid and are dropped by the
                // filter below.
                uint xid = NewXid();
                byte[] request = BuildPacket(xid, CMD_DISCOVER, null);
                DateTime limit = DateTime.Now.AddMilliseconds(timeoutMs);
                DateTime nextSend = DateTime.Now;
                // With timeoutMs 3000 the request goes out at about 0, 1 and 2 s, and the loop
                // listens between sends until 3 s.
                while (DateTime.Now < limit)
                {
                    if (DateTime.Now >= nextSend)
                    {
                        Send(client, request);
                        nextSend = DateTime.Now.AddMilliseconds(RESEND_INTERVAL_MS);
                    }
                    // Waits no longer than the next resend or the end of the run, whichever comes
                    // first, so a quiet network delays neither.
                    DateTime waitLimit = nextSend < limit ? nextSend : limit;
                    byte[] packet = Receive(client, waitLimit);
                    // null means this wait ended with no data. The empty array Receive returns on
                    // a receive error goes on to ParsePacket, which rejects it as too short.
                    if (packet == null)
                    {
                        continue;
                    }
                    uint rxid;
                    byte command;
                    byte result;
                    BootpInfoDevice info = ParsePacket(packet, out rxid, out command, out result);
                    // Drops packets that are not device BOOTREQUESTs, that belong to another run,
                    // or that answer another command such as a change acknowledgement.
                    if (info == null || rxid != xid || command != CMD_DISCOVER)
                    {
                        continue;
                    }
                    // A device answering several times keeps one entry holding its last reply.
                    found[ConvertMAC.ToString(info.MacAddr, "-")] = info;
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                // Runs on every exit, including socket errors, so the port is freed and _busy is
                // cleared before the callback below.
                client.Close();
                _busy = 0;
            }
            // Called after the finally block, so a callback that starts a new detection finds the
            // instance free. Devices collected before a socket error are still reported.
            callback(found.Count > 0 ? RET_SUCCESS : RET_NO_RESPONSE, found, detectArgument);
        }

        #endregion

        #region IPアドレス変更

        /// <summary>
        /// IPアドレス変更要求を溜める（送信は StartChangeIPAddress で行う）
        /// </summary>
        /// <param name="newInfo">変更後の設定（MACアドレスが対象装置）</param>
        public void StockChangeIPAddressRequest(BootpInfoDevice newInfo)
        {
            // A null request is ignored and not stocked.
            if (newInfo == null)
            {
                return;
            }
            // Locked because StartChangeIPAddress copies and clears this list under the same lock,
            // possibly from another thread.
            lock (_changeRequests)
            {
                _changeRequests.Add(newInfo);
            }
        }

        /// <summary>
        /// 溜めているIPアドレス変更要求の数
        /// </summary>
        public int GetChangeIpRequestCount()
        {
            lock (_changeRequests)
            {
                return _changeRequests.Count;
            }
        }

        /// <summary>
        /// 溜めた要求のIPアドレス変更を開始する。
        /// Each device that accepts its request is reported with 202 and its MAC address; devices
        /// that refuse or do not answer before the time limit (or cancellation) are reported with
        /// a failure code and their MAC address. When every device accepted, a last 200 is reported
        /// with an all-zero MAC address (no device). A socket failure is reported once with a null
        /// MAC address (the whole batch).
        /// </summary>
        /// <param name="timeoutMs">待ち時間[ms]</param>
        /// <param name="callback">経過通知</param>
        /// <param name="cancelTokenSrc">キャンセル（null可）</param>
        /// <returns>200:開始した それ以外:開始できない</returns>
        public int StartChangeIPAddress(int timeoutMs, DelegateCallbackChangeIP callback, CancellationTokenSource cancelTokenSrc)
        {
            if (timeoutMs < 0 || callback == null)
            {
                return RET_INVALID_PARAM;
            }
            List<BootpInfoDevice> requests;
            lock (_changeRequests)
            {
                // An empty stock counts as an invalid call and leaves _busy untouched.
                if (_changeRequests.Count == 0)
                {
                    return RET_INVALID_PARAM;
                }
                // Claimed inside the lock, so no request can be stocked between this check and the
                // copy. When busy, the stock is left as it is for a later start.
                if (Interlocked.CompareExchange(ref _busy, 1, 0) != 0)
                {
                    return RET_BUSY;
                }
                // Copies and then clears the stock, so requests stocked from now on wait for the
                // next start. If the socket then fails to open, the copied requests are not
                // restored to the stock.
                requests = new List<BootpInfoDevice>(_changeRequests);
                _changeRequests.Clear();
            }

            UdpClient client;
            try
            {
                client = OpenSocket();
            }
            catch (SocketException)
            {
                _busy = 0;
                return RET_SOCKET_ERROR;
            }

            // Without a source the worker gets CancellationToken.None, which is never cancelled,
            // so only replies or the time limit end the run.
            CancellationToken token = cancelTokenSrc != null ? cancelTokenSrc.Token : CancellationToken.None;
            Thread thread = new Thread(() => ChangeIpWorker(client, requests, timeoutMs, callback, token));
            thread.IsBackground = true;
            thread.Start();
            return RET_SUCCESS;
        }

        /// <summary>
        /// IPアドレス変更処理本体
        /// </summary>
        private void ChangeIpWorker(UdpClient client, List<BootpInfoDevice> requests, int timeoutMs, DelegateCallbackChangeIP callback, CancellationToken token)
        {
            // Each request gets its own xid. pending maps the xid back to the request until the
            // device answers, and packets keeps the built bytes so resends reuse them unchanged.
            Dictionary<uint, BootpInfoDevice> pending = new Dictionary<uint, BootpInfoDevice>();
            Dictionary<uint, byte[]> packets = new Dictionary<uint, byte[]>();
            foreach (BootpInfoDevice req in requests)
            {
                uint xid = NewXid();
                pending.Add(xid, req);
                packets.Add(xid, BuildPacket(xid, CMD_CHANGE_IP, req));
            }

            List<BootpInfoDevice> rejected = new List<BootpInfoDevice>();
            bool socketError = false;
            try
            {
                DateTime limit = DateTime.Now.AddMilliseconds(timeoutMs);
                DateTime nextSend = DateTime.Now;
                // Ends early once every request has an answer. Cancellation is checked only
                // between waits, so it takes effect after the current wait, which lasts at most
                // about one second.
                while (pending.Count > 0 && DateTime.Now < limit && !token.IsCancellationRequested)
                {
                    if (DateTime.Now >= nextSend)
                    {
                        // Only requests that have not been answered are resent, because answered
                        // ones were removed from pending.
                        foreach (uint xid in pending.Keys)
                        {
                            Send(client, packets[xid]);
                        }
                        nextSend = DateTime.Now.AddMilliseconds(RESEND_INTERVAL_MS);
                    }
                    DateTime waitLimit = nextSend < limit ? nextSend : limit;
                    byte[] packet = Receive(client, waitLimit);
                    if (packet == null)
                    {
                        continue;
                    }
                    uint rxid;
                    byte command;
                    byte result;
                    BootpInfoDevice info = ParsePacket(packet, out rxid, out command, out result);
                    // Keeps only change acknowledgements whose xid belongs to this batch and has
                    // not been answered yet.
                    if (info == null || command != CMD_CHANGE_IP_ACK || !pending.ContainsKey(rxid))
                    {
                        continue;
                    }
                    BootpInfoDevice req = pending[rxid];
                    // The MAC in the reply must match the targeted device, so an answer that
                    // carries the right xid but comes from another device is ignored.
                    if (!ConvertMAC.Compare(req.MacAddr, info.MacAddr))
                    {
                        continue;
                    }
                    pending.Remove(rxid);
                    // Result 0 means accepted and is reported at once while the loop goes on.
                    // Refusals are held back and reported after the socket is closed.
                    if (result == 0)
                    {
                        callback(RET_CONTINUE, req.MacAddr);
                    }
                    else
                    {
                        rejected.Add(req);
                    }
                }
            }
            catch (SocketException)
            {
                socketError = true;
            }
            catch (ObjectDisposedException)
            {
                socketError = true;
            }
            finally
            {
                client.Close();
                _busy = 0;
            }

            // A socket error gives one callback with a null MAC instead of per-device results.
            // Devices already reported with 202 stay reported.
            if (socketError)
            {
                callback(RET_SOCKET_ERROR, null);
                return;
            }
            foreach (BootpInfoDevice req in rejected)
            {
                callback(RET_REJECTED, req.MacAddr);
            }
            // Chosen once for all unanswered devices: if cancellation was requested by the end,
            // every one of them gets 2018, even when the time limit had also passed.
            int noAnswer = token.IsCancellationRequested ? RET_CANCELED : RET_NO_RESPONSE;
            foreach (BootpInfoDevice req in pending.Values)
            {
                callback(noAnswer, req.MacAddr);
            }
            // Example with three devices, where A accepts, B refuses and C stays silent until the
            // limit: A gets 202 during the loop, then B gets 2016 and C gets 2022, and no final
            // 200 follows.
            if (rejected.Count == 0 && pending.Count == 0)
            {
                // A new zeroed array, so the final success names no device.
                callback(RET_SUCCESS, new byte[6]);
            }
        }

        #endregion
    }
}
