/*
 * Provides the wire format and socket handling shared by the BOOTP operations. A derived class
 * opens a socket bound to LocalPort on the chosen interface, builds a packet with a fresh xid,
 * sends it to DestinationAddress and DevicePort, and polls with deadline-based receives. Replies
 * are parsed into BootpInfoDevice objects, together with the command and result found in option
 * 43, and the caller matches them by xid. The three endpoint settings are static, so a change
 * applies to every instance at its next open or send. Multi-byte xid and vendor values are
 * big-endian, while addresses are copied as BitConverter bytes in both directions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// BOOTP（RFC 951 の形式）による装置検出・IPアドレス変更の共通処理。
    /// The tool plays the BOOTP server: it sends BOOTREPLY packets (op 2) from <see cref="LocalPort"/>
    /// to <see cref="DevicePort"/> at <see cref="DestinationAddress"/>, and devices answer with
    /// BOOTREQUEST packets (op 1) carrying the same xid. The vendor area holds RFC 1048 options
    /// after the magic cookie: 1 subnet mask, 3 gateway, 12 host name (camera title) and 43 with
    /// the sub-options listed in <see cref="VendorSubOption"/>.
    /// </summary>
    public class ProtocolBootP
    {
        #region デリゲート

        /// <summary>
        /// 検出終了時のコールバック
        /// </summary>
        /// <param name="detectRet">200:検出あり 2022:検出なし</param>
        /// <param name="deviceData">検出装置（キー:MACアドレス文字列 値:BootpInfoDevice）の Hashtable</param>
        /// <param name="detectArgument">検出開始時に渡された引数</param>
        public delegate void DelegateCallbackDetectDevice(int detectRet, object deviceData, object detectArgument);

        /// <summary>
        /// IPアドレス変更の経過通知
        /// </summary>
        /// <param name="nRet">202:その装置が変更を受け付けた 200:全装置終了 それ以外:失敗</param>
        /// <param name="macAddr">対象装置のMACアドレス（null は全装置）</param>
        public delegate void DelegateCallbackChangeIP(int nRet, byte[] macAddr);

        #endregion

        #region 定数

        /// <summary>成功</summary>
        protected const int RET_SUCCESS = 200;
        /// <summary>処理継続中（装置ごとの受付）</summary>
        protected const int RET_CONTINUE = 202;
        /// <summary>引数不正・要求なし</summary>
        protected const int RET_INVALID_PARAM = 2011;
        /// <summary>装置が要求を拒否した</summary>
        protected const int RET_REJECTED = 2016;
        /// <summary>キャンセルされた</summary>
        protected const int RET_CANCELED = 2018;
        /// <summary>応答なし</summary>
        protected const int RET_NO_RESPONSE = 2022;
        /// <summary>通信（ソケット）エラー</summary>
        protected const int RET_SOCKET_ERROR = 2030;
        /// <summary>実行中のため開始できない</summary>
        protected const int RET_BUSY = 2034;

        /// <summary>BOOTREQUEST（装置から）</summary>
        protected const byte OP_REQUEST = 1;
        /// <summary>BOOTREPLY（本ツールから）</summary>
        protected const byte OP_REPLY = 2;

        /// <summary>コマンド：検出</summary>
        protected const byte CMD_DISCOVER = 1;
        /// <summary>コマンド：IPアドレス変更</summary>
        protected const byte CMD_CHANGE_IP = 2;
        /// <summary>コマンド：IPアドレス変更の受付（装置から）</summary>
        protected const byte CMD_CHANGE_IP_ACK = 3;

        /// <summary>固定部の長さ（op から file まで）</summary>
        private const int FIXED_LENGTH = 236;
        /// <summary>magic cookie</summary>
        private static readonly byte[] MAGIC_COOKIE = { 99, 130, 83, 99 };

        /// <summary>
        /// オプション43のサブオプション番号
        /// </summary>
        protected enum VendorSubOption : byte
        {
            /// <summary>機種名（文字列）</summary>
            ModelName = 1,
            /// <summary>異名機種名（文字列）</summary>
            AltModelName = 2,
            /// <summary>シリアル番号（文字列）</summary>
            SerialNumber = 3,
            /// <summary>バージョン（2バイト。0x0123 は 1.23）</summary>
            Version = 4,
            /// <summary>HTTPポート番号（2バイト）</summary>
            HttpPort = 5,
            /// <summary>HTTPS使用（1バイト）</summary>
            HttpsState = 6,
            /// <summary>機能ビット（4バイト）</summary>
            FunctionBits = 7,
            /// <summary>ユーザー認証状態（1バイト）</summary>
            UserAuthState = 8,
            /// <summary>DHCP使用（1バイト）</summary>
            Dhcp = 9,
            /// <summary>コマンド（1バイト）</summary>
            Command = 10,
            /// <summary>結果（1バイト。0:受付）</summary>
            Result = 11,
            /// <summary>エラー情報（1バイト）</summary>
            ErrorInformation = 12,
            /// <summary>DNSモード（1バイト）</summary>
            DnsMode = 13,
        }

        #endregion

        #region フィールド

        /// <summary>乱数（xid生成）</summary>
        private static readonly Random _random = new Random();

        /// <summary>使用するNICのIPv4アドレス（見つからない場合は Any）</summary>
        protected IPAddress _localAddress;

        #endregion

        #region 設定

        /// <summary>送信先アドレス（既定はブロードキャスト。特定の装置や同じPC上の装置にだけ送るときはそのアドレスを設定する）</summary>
        public static IPAddress DestinationAddress { get; set; } = IPAddress.Broadcast;

        /// <summary>送信先（装置側）ポート（既定 68：BOOTPクライアント）</summary>
        public static int DevicePort { get; set; } = 68;

        /// <summary>受信（本ツール側）ポート（既定 67：BOOTPサーバー）</summary>
        public static int LocalPort { get; set; } = 67;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 使用するネットワークインターフェースを指定して作成する
        /// </summary>
        /// <param name="nicNo">NIC番号（IPv4インターフェースのインデックス）</param>
        protected ProtocolBootP(int nicNo)
        {
            // Resolved once per instance. The socket binds to this address only on Windows.
            _localAddress = FindNicAddress(nicNo);
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 戻り値が成功かどうか
        /// </summary>
        public bool IsSuccess(int ret)
        {
            // Only 200 counts as success; 202, which marks one device's acceptance, does not.
            return ret == RET_SUCCESS;
        }

        #endregion

        #region 通信

        /// <summary>
        /// 送受信用のソケットを開く
        /// </summary>
        protected UdpClient OpenSocket()
        {
            UdpClient client = new UdpClient();
            // Set before Bind so the option applies to the bind of LocalPort.
            client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            // Needed to send to the default broadcast DestinationAddress.
            client.EnableBroadcast = true;
            // Windows sends broadcasts out of the interface the socket is bound to and still
            // receives broadcasts on it; Linux delivers no broadcast to a socket bound to a unicast
            // address, so there the socket is bound to any address.
            IPAddress bindAddress = Environment.OSVersion.Platform == PlatformID.Win32NT ? _localAddress : IPAddress.Any;
            // A failure here throws SocketException, which the starting methods catch and report
            // as 2030.
            client.Client.Bind(new IPEndPoint(bindAddress, LocalPort));
            return client;
        }

        /// <summary>
        /// 送信先へ送る
        /// </summary>
        protected static void Send(UdpClient client, byte[] packet)
        {
            // The static destination and port are read at every send, so a change takes effect
            // with the next packet.
            client.Send(packet, packet.Length, new IPEndPoint(DestinationAddress, DevicePort));
        }

        /// <summary>
        /// 受信する（期限まで待つ。期限切れは null）
        /// </summary>
        protected static byte[] Receive(UdpClient client, DateTime limit)
        {
            // Example: a limit 250 ms ahead gives wait 250 and a Poll of 250000, because Poll
            // takes microseconds. A limit already passed returns null without polling.
            int wait = (int)(limit - DateTime.Now).TotalMilliseconds;
            if (wait <= 0)
            {
                return null;
            }
            if (!client.Client.Poll(wait * 1000, SelectMode.SelectRead))
            {
                return null;
            }
            IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
            try
            {
                return client.Receive(ref remote);
            }
            catch (SocketException)
            {
                // e.g. an ICMP port-unreachable reported on the socket; keep waiting.
                return new byte[0];
            }
        }

        /// <summary>
        /// 新しいトランザクションID
        /// </summary>
        protected static uint NewXid()
        {
            lock (_random)
            {
                // Gives 1 to int.MaxValue - 1, so a xid is never 0, the value ParsePacket leaves
                // for a rejected packet. The lock is needed because all instances share one Random
                // and it is not thread-safe.
                return (uint)_random.Next(1, int.MaxValue);
            }
        }

        #endregion

        #region パケット

        /// <summary>
        /// 送信パケットを作る
        /// </summary>
        /// <param name="xid">トランザクションID</param>
        /// <param name="command">コマンド</param>
        /// <param name="info">変更要求（検出時は null）</param>
        protected static byte[] BuildPacket(uint xid, byte command, BootpInfoDevice info)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // A zero-filled fixed part: op at 0, htype at 1, hlen at 2 and xid at 4 to 7 are
                // set, plus yiaddr at 16 and chaddr at 28 for change requests. All other fields
                // stay zero.
                byte[] head = new byte[FIXED_LENGTH];
                head[0] = OP_REPLY;
                head[1] = 1;    // htype: Ethernet
                head[2] = 6;    // hlen
                // Example: xid 0x12345678 is written as bytes 12 34 56 78 at offsets 4 to 7.
                WriteUInt32(head, 4, xid);
                if (info != null)
                {
                    // The new address goes into yiaddr as the BitConverter bytes of the int.
                    // ParsePacket reads addresses back with BitConverter.ToInt32, so both
                    // directions use the same byte order.
                    Array.Copy(BitConverter.GetBytes(info.IpAddr), 0, head, 16, 4);    // yiaddr
                    if (info.MacAddr != null)
                    {
                        // At most six bytes are copied into chaddr; a shorter MAC leaves the rest
                        // of it zero.
                        Array.Copy(info.MacAddr, 0, head, 28, Math.Min(6, info.MacAddr.Length));
                    }
                }
                ms.Write(head, 0, head.Length);
                ms.Write(MAGIC_COOKIE, 0, MAGIC_COOKIE.Length);

                List<byte> vendor = new List<byte>();
                AddSub(vendor, VendorSubOption.Command, new[] { command });
                if (info != null)
                {
                    // Options 1 and 3 go straight to the stream. Sub-options are gathered in a
                    // list first, because option 43 needs its total length before its data.
                    WriteOption(ms, 1, BitConverter.GetBytes(info.SubnetIpAddr));
                    WriteOption(ms, 3, BitConverter.GetBytes(info.GatewayIpAddr));
                    // Big-endian port: 8080 gives the bytes 0x1F 0x90.
                    AddSub(vendor, VendorSubOption.HttpPort, new[] { (byte)(info.HttpPortNo >> 8), (byte)info.HttpPortNo });
                    AddSub(vendor, VendorSubOption.Dhcp, new[] { (byte)(info.EnableDhcp ? 1 : 0) });
                    AddSub(vendor, VendorSubOption.DnsMode, new[] { (byte)info.DnsMode });
                }
                // A detection packet is 236 + 4 + 5 (option 43 holding only the command) + 1 end
                // byte = 246 bytes. A change request adds options 1 and 3 (6 bytes each) and ten
                // more bytes in option 43, giving 268 bytes.
                WriteOption(ms, 43, vendor.ToArray());
                ms.WriteByte(255);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 装置からの応答を解析する
        /// </summary>
        /// <param name="packet">受信データ</param>
        /// <param name="xid">トランザクションID</param>
        /// <param name="command">コマンド（なければ 0）</param>
        /// <param name="result">結果（なければ 0）</param>
        /// <returns>装置情報（BOOTREQUESTでなければ null）</returns>
        protected static BootpInfoDevice ParsePacket(byte[] packet, out uint xid, out byte command, out byte result)
        {
            xid = 0;
            command = 0;
            result = 0;
            // Needs at least the fixed part plus the cookie (240 bytes) and op 1. This also
            // rejects the empty array Receive returns after a receive error.
            if (packet == null || packet.Length < FIXED_LENGTH + MAGIC_COOKIE.Length || packet[0] != OP_REQUEST)
            {
                return null;
            }
            // Read big-endian to match WriteUInt32, so it compares equal to the xid that was sent.
            xid = ReadUInt32(packet, 4);

            BootpInfoDevice info = new BootpInfoDevice();
            // The device's address is taken from ciaddr at offset 12, and its MAC from the first
            // six bytes of chaddr.
            info.IpAddr = BitConverter.ToInt32(packet, 12);     // ciaddr
            Array.Copy(packet, 28, info.MacAddr, 0, 6);         // chaddr

            for (int i = 0; i < MAGIC_COOKIE.Length; i++)
            {
                if (packet[FIXED_LENGTH + i] != MAGIC_COOKIE[i])
                {
                    // Without the cookie no options are read, so the device comes back with
                    // address and MAC only, and command and result stay 0. The workers then drop
                    // it as an unknown command.
                    return info;
                }
            }

            int pos = FIXED_LENGTH + MAGIC_COOKIE.Length;
            while (pos < packet.Length)
            {
                byte code = packet[pos++];
                // The pad option 0 has no length byte, so only its code is skipped.
                if (code == 0)
                {
                    continue;
                }
                // End option 255, or a code with no room left for its length byte, stops parsing;
                // values read so far are kept.
                if (code == 255 || pos >= packet.Length)
                {
                    break;
                }
                int len = packet[pos++];
                // A length that runs past the end stops parsing instead of reading outside the
                // packet.
                if (pos + len > packet.Length)
                {
                    break;
                }
                byte[] value = new byte[len];
                Array.Copy(packet, pos, value, 0, len);
                pos += len;

                switch (code)
                {
                    case 1:
                        // The subnet mask is taken only when exactly four bytes long. A longer
                        // gateway option keeps only its first four bytes.
                        if (len == 4) info.SubnetIpAddr = BitConverter.ToInt32(value, 0);
                        break;
                    case 3:
                        if (len >= 4) info.GatewayIpAddr = BitConverter.ToInt32(value, 0);
                        break;
                    case 12:
                        // The host name option becomes the camera title.
                        info.CamTitle = Encoding.UTF8.GetString(value);
                        break;
                    case 43:
                        // command and result are passed by ref, so values found among the
                        // sub-options reach ParsePacket's out parameters.
                        ParseVendor(info, value, ref command, ref result);
                        break;
                }
            }
            return info;
        }

        /// <summary>
        /// オプション43を解析する
        /// </summary>
        private static void ParseVendor(BootpInfoDevice info, byte[] data, ref byte command, ref byte result)
        {
            int pos = 0;
            // Each sub-option is a code byte, a length byte and the value, so at least the two
            // header bytes must remain.
            while (pos + 2 <= data.Length)
            {
                // Any byte is cast, including codes not in the enum. Unknown codes match no case
                // and are skipped by their length at the end of the loop.
                VendorSubOption code = (VendorSubOption)data[pos];
                int len = data[pos + 1];
                pos += 2;
                if (pos + len > data.Length)
                {
                    // A truncated sub-option ends vendor parsing; earlier sub-options stay
                    // applied.
                    break;
                }
                switch (code)
                {
                    case VendorSubOption.ModelName:
                        info.ModelName = Encoding.UTF8.GetString(data, pos, len);
                        break;
                    case VendorSubOption.AltModelName:
                        info.AltModelName = Encoding.UTF8.GetString(data, pos, len);
                        break;
                    case VendorSubOption.SerialNumber:
                        info.SerialNumber = Encoding.UTF8.GetString(data, pos, len);
                        break;
                    case VendorSubOption.Version:
                        // Fixed-size values are taken only when the length matches exactly.
                        // Example: 0x01 0x23 gives 0x0123 (291), which means version 1.23.
                        if (len == 2) info.CamVersion = (data[pos] << 8) | data[pos + 1];
                        break;
                    case VendorSubOption.HttpPort:
                        if (len == 2) info.HttpPortNo = (data[pos] << 8) | data[pos + 1];
                        break;
                    case VendorSubOption.HttpsState:
                        if (len == 1) info.HttpsState = data[pos] != 0;
                        break;
                    case VendorSubOption.FunctionBits:
                        // Read big-endian like the xid. The cast to int makes values with the top
                        // bit set negative.
                        if (len == 4) info.FunctionBits = (int)ReadUInt32(data, pos);
                        break;
                    case VendorSubOption.UserAuthState:
                        if (len == 1) info.UserAuthState = data[pos];
                        break;
                    case VendorSubOption.Dhcp:
                        if (len == 1) info.EnableDhcp = data[pos] != 0;
                        break;
                    case VendorSubOption.Command:
                        if (len == 1) command = data[pos];
                        break;
                    case VendorSubOption.Result:
                        if (len == 1) result = data[pos];
                        break;
                    case VendorSubOption.ErrorInformation:
                        // Cast unchecked, so codes other than NoError are kept as their numbers.
                        if (len == 1) info.ErrorInformation = (DetectedDeviceInfoCamera.eErrorInformation)data[pos];
                        break;
                    case VendorSubOption.DnsMode:
                        if (len == 1) info.DnsMode = data[pos];
                        break;
                }
                pos += len;
            }
        }

        /// <summary>オプションを書く</summary>
        private static void WriteOption(Stream s, byte code, byte[] value)
        {
            s.WriteByte(code);
            // The length is a single byte, so a value must be under 256 bytes. The largest value
            // here is the 13 bytes of vendor data.
            s.WriteByte((byte)value.Length);
            s.Write(value, 0, value.Length);
        }

        /// <summary>サブオプションを加える</summary>
        private static void AddSub(List<byte> list, VendorSubOption code, byte[] value)
        {
            list.Add((byte)code);
            list.Add((byte)value.Length);
            list.AddRange(value);
        }

        /// <summary>ビッグエンディアンで書く</summary>
        private static void WriteUInt32(byte[] buf, int pos, uint value)
        {
            // Most significant byte first, the reverse of the BitConverter order used for
            // addresses on little-endian machines.
            buf[pos] = (byte)(value >> 24);
            buf[pos + 1] = (byte)(value >> 16);
            buf[pos + 2] = (byte)(value >> 8);
            buf[pos + 3] = (byte)value;
        }

        /// <summary>ビッグエンディアンで読む</summary>
        private static uint ReadUInt32(byte[] buf, int pos)
        {
            return ((uint)buf[pos] << 24) | ((uint)buf[pos + 1] << 16) | ((uint)buf[pos + 2] << 8) | buf[pos + 3];
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// NIC番号（IPv4インターフェースのインデックス）からIPv4アドレスを求める
        /// </summary>
        private static IPAddress FindNicAddress(int nicNo)
        {
            try
            {
                // nicNo is matched against the IPv4 interface index, not against the position in
                // this list.
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    IPInterfaceProperties props = ni.GetIPProperties();
                    // An exception thrown while reading any interface is caught below and ends the
                    // whole search with Any.
                    IPv4InterfaceProperties v4 = props.GetIPv4Properties();
                    if (v4 == null || v4.Index != nicNo)
                    {
                        continue;
                    }
                    foreach (UnicastIPAddressInformation uc in props.UnicastAddresses)
                    {
                        if (uc.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            // The first IPv4 unicast address of the matching interface is used;
                            // any others are ignored.
                            return uc.Address;
                        }
                    }
                }
            }
            catch (NetworkInformationException)
            {
            }
            catch (NotSupportedException)
            {
            }
            // Reached when no interface has the index or it has no IPv4 address, so the socket
            // then binds to all addresses.
            return IPAddress.Any;
        }

        #endregion
    }
}
