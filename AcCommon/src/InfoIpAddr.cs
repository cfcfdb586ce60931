/*
 * Holds one device's network settings as plain settable values: addresses as ints, the MAC as a
 * byte array, a port, mode numbers and on/off switches. Clone gives an independent copy whose MAC
 * array is not shared with the source.
 */
namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 装置のネットワーク設定情報。アドレスは ConvertIp の int 形式（ネットワークバイト順）。
    /// </summary>
    public class InfoIpAddr
    {
        #region プロパティ

        /// <summary>IPアドレス</summary>
        public int IpAddr { get; set; }

        /// <summary>サブネットマスク</summary>
        public int SubnetIpAddr { get; set; }

        /// <summary>デフォルトゲートウェイ</summary>
        public int GatewayIpAddr { get; set; }

        /// <summary>IPアドレス（レコーダーのPC接続ポート）</summary>
        public int IpAddr_Rec_Pc { get; set; }

        /// <summary>サブネットマスク（レコーダーのPC接続ポート）</summary>
        public int SubnetIpAddr_Rec_Pc { get; set; }

        /// <summary>MACアドレス</summary>
        public byte[] MacAddr { get; set; }

        /// <summary>HTTPポート番号</summary>
        public int HttpPortNo { get; set; }

        /// <summary>DNSモード</summary>
        public int DnsMode { get; set; }

        /// <summary>統合機種</summary>
        public int IntegrateModel { get; set; }

        /// <summary>IP自動設定（AutoIP）を使うか</summary>
        public bool EnableAutoIp { get; set; }

        /// <summary>公開（グローバル）設定を使うか</summary>
        public bool EnablePublic { get; set; }

        /// <summary>DHCPを使うか</summary>
        public bool EnableDhcp { get; set; }

        /// <summary>IPv4ネットワークモードを使うか</summary>
        public bool EnableNetWorkModev4 { get; set; }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 複製を作成する（MACアドレスの配列も複製する）。派生クラスはその型のまま複製される。
        /// </summary>
        /// <returns>複製</returns>
        public virtual InfoIpAddr Clone()
        {
            // MemberwiseClone copies every value and keeps the runtime type, so a derived instance
            // clones as that derived type, but it would leave the MAC array reference shared.
            InfoIpAddr clone = (InfoIpAddr)MemberwiseClone();
            if (MacAddr != null)
            {
                // Copying the array means that changing a byte of the clone's MAC leaves the
                // original untouched; a null MAC stays null.
                clone.MacAddr = (byte[])MacAddr.Clone();
            }
            return clone;
        }

        #endregion
    }
}
