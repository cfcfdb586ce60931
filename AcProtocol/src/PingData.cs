namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// 範囲Pingの1アドレス分の結果
    /// </summary>
    public class PingData
    {
        /// <summary>IPアドレス（AcCommon.ConvertIp の int 形式）</summary>
        public int IpAddr { get; set; }

        /// <summary>結果（ProtocolIcmp.Results の値）</summary>
        public int Result { get; set; }
    }
}
