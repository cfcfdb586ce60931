namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ネットワークカード情報。
    /// One IPv4 network adapter of this PC. Addresses are in the int form of ConvertIp.
    /// </summary>
    public class NetworkInterfaceInfo
    {
        #region プロパティ

        /// <summary>ネットワークカード番号（IPv4 インターフェース番号）</summary>
        public int NicNo { get; set; }

        /// <summary>ネットワークカード名称</summary>
        public string NicName { get; set; } = string.Empty;

        /// <summary>MACアドレス</summary>
        public byte[] MacAddr { get; set; } = new byte[0];

        /// <summary>IPv4アドレス</summary>
        public int IPv4Address { get; set; }

        /// <summary>サブネットマスク</summary>
        public int SubnetMask { get; set; }

        /// <summary>デフォルトゲートウェイ（なければ0）</summary>
        public int GatewayAddress { get; set; }

        /// <summary>有線のネットワークカードか（無線ならfalse）</summary>
        public bool WiredNicFlg { get; set; }

        #endregion
    }
}
