/*
 * Checks whether hosts answer ICMP echo requests and turns each reply into a Results value
 * returned as an int. The single-address overloads validate their arguments, send one 32-byte ping
 * and map the reply status through ToResult. The range overload builds the addresses of one subnet
 * from a PC address and mask, pings them all as parallel tasks through the single-address
 * overload, and returns the outcomes in host-number order.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// ICMP（Ping）による疎通確認
    /// </summary>
    public class ProtocolIcmp
    {
        #region 列挙型

        /// <summary>
        /// Ping結果
        /// </summary>
        public enum Results
        {
            /// <summary>応答あり</summary>
            eSuccess = 200,
            /// <summary>異常（送信不可・引数不正）</summary>
            eFailed = 2001,
            /// <summary>応答なし（タイムアウト・到達不能・TTL超過）</summary>
            eTimeout = 2010,
        }

        #endregion

        #region 定数

        /// <summary>送信データ（32バイト）</summary>
        private static readonly byte[] _pingBuffer = new byte[32];

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 指定アドレスへPingを送信する
        /// </summary>
        /// <param name="addr">送信先</param>
        /// <param name="timeoutMs">タイムアウト[ms]</param>
        /// <returns>Results の値（応答ありは 200）</returns>
        public int Ping(IPAddress addr, int timeoutMs)
        {
            // Uses a TTL of 128 when the caller gives none.
            return Ping(addr, timeoutMs, 128);
        }

        /// <summary>
        /// 指定アドレスへTTLを指定してPingを送信する
        /// </summary>
        /// <param name="addr">送信先</param>
        /// <param name="timeoutMs">タイムアウト[ms]</param>
        /// <param name="ttl">TTL（経由できるルーター数）</param>
        /// <returns>Results の値（応答ありは 200）</returns>
        public int Ping(IPAddress addr, int timeoutMs, int ttl)
        {
            // A null address or a non-positive timeout or TTL returns eFailed without sending
            // anything.
            if (addr == null || timeoutMs <= 0 || ttl <= 0)
            {
                return (int)Results.eFailed;
            }
            try
            {
                using (Ping ping = new Ping())
                {
                    // The second PingOptions argument sets the don't-fragment flag, and the
                    // 32-byte payload stays all zeros.
                    PingReply reply = ping.Send(addr, timeoutMs, _pingBuffer, new PingOptions(ttl, true));
                    return ToResult(reply);
                }
            }
            catch (PingException)
            {
                // An error raised by Ping.Send counts as eFailed, not as a timeout.
                return (int)Results.eFailed;
            }
            catch (InvalidOperationException)
            {
                return (int)Results.eFailed;
            }
        }

        /// <summary>
        /// PCと同じサブネットのホスト番号の範囲へPingを送信する（並行送信）
        /// </summary>
        /// <param name="pcIpAddr">PCのIPアドレス（ConvertIp の int 形式）</param>
        /// <param name="subnetMask">サブネットマスク（ConvertIp の int 形式）</param>
        /// <param name="hostMin">ホスト番号の開始（含む）</param>
        /// <param name="hostMax">ホスト番号の終了（含む）</param>
        /// <param name="timeoutMs">タイムアウト[ms]</param>
        /// <param name="results">ホスト番号順の結果（hostMax - hostMin + 1 件）</param>
        /// <returns>200:実行した それ以外:引数不正</returns>
        public int Ping(int pcIpAddr, int subnetMask, int hostMin, int hostMax, int timeoutMs, ref PingData[] results)
        {
            // On bad arguments results is set to an empty array, so the caller never receives
            // null.
            if (hostMin < 0 || hostMax < hostMin || timeoutMs <= 0)
            {
                results = new PingData[0];
                return (int)Results.eFailed;
            }

            // ConvertIp keeps the first octet in the lowest byte; work in host order and convert back.
            uint network = (uint)IPAddress.NetworkToHostOrder(pcIpAddr & subnetMask);
            // One entry per host number, both ends included, e.g. hostMin 1 and hostMax 254 give
            // 254 entries.
            PingData[] datas = new PingData[hostMax - hostMin + 1];
            Task[] tasks = new Task[datas.Length];
            for (int i = 0; i < datas.Length; i++)
            {
                uint host = (uint)(hostMin + i);
                int ipInt = IPAddress.HostToNetworkOrder((int)(network | host));
                PingData data = new PingData();
                data.IpAddr = ipInt;
                data.Result = (int)Results.eFailed;
                datas[i] = data;
                // data is declared inside the loop, so each task writes only its own entry. An
                // entry keeps eFailed if its task never sets a result.
                tasks[i] = Task.Run(() =>
                {
                    data.Result = Ping(new IPAddress(BitConverter.GetBytes(data.IpAddr)), timeoutMs);
                });
            }
            // Blocks until every ping has finished, so results are complete when returned.
            Task.WaitAll(tasks);
            results = datas;
            // eSuccess means the sweep ran, not that any host answered; the per-host outcome is in
            // each entry's Result.
            return (int)Results.eSuccess;
        }

        /// <summary>
        /// 戻り値が成功かどうか
        /// </summary>
        public bool IsSuccess(int ret)
        {
            return ret == (int)Results.eSuccess;
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 応答を結果値にする
        /// </summary>
        private static int ToResult(PingReply reply)
        {
            if (reply == null)
            {
                return (int)Results.eFailed;
            }
            // Only Success maps to eSuccess. Local or malformed-request statuses map to eFailed,
            // and all other statuses, such as TimedOut, DestinationHostUnreachable or TtlExpired,
            // map to eTimeout.
            switch (reply.Status)
            {
                case IPStatus.Success:
                    return (int)Results.eSuccess;
                case IPStatus.BadDestination:
                case IPStatus.BadOption:
                case IPStatus.BadRoute:
                case IPStatus.HardwareError:
                case IPStatus.NoResources:
                case IPStatus.PacketTooBig:
                case IPStatus.Unknown:
                    return (int)Results.eFailed;
                default:
                    return (int)Results.eTimeout;
            }
        }

        #endregion
    }
}
