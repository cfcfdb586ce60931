using System.Linq;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 共通の設定値（予約ポート番号・使用可能な記号）。
    /// The reserved ports are the IANA well-known ports of the other services a device runs
    /// (FTP, Telnet, SMTP, DNS, DHCP, TFTP, POP3, NTP, SNMP, HTTP/HTTPS, RTSP); a port setting
    /// for one protocol must not take a port of another.
    /// </summary>
    public static class SaCommonDefine
    {
        #region 定数

        /// <summary>HTTP</summary>
        private const int PORT_HTTP = 80;
        /// <summary>HTTPS</summary>
        private const int PORT_HTTPS = 443;
        /// <summary>NTP</summary>
        private const int PORT_NTP = 123;

        /// <summary>各機能に共通の予約ポート（FTP, Telnet, SMTP, DNS, DHCP, TFTP, POP3, SNMP, RTSP）</summary>
        private static readonly int[] _commonReserved = { 20, 21, 23, 25, 53, 67, 68, 69, 110, 161, 162, 554 };

        #endregion

        #region 使用可能な記号

        /// <summary>装置アクセスのユーザー名に使用できる記号</summary>
        public static string ValidSpecialStringsDeviceAccessUserName { get; } = "!#$%'()*+,-./;=?@[]^_`{|}~";

        /// <summary>装置アクセスのユーザー名に使用できる記号（制限版）</summary>
        public static string ValidSpecialStringsDeviceAccessUserName2 { get; } = "!#$%'()*+-.=?@[]^_`{|}~";

        /// <summary>装置アクセスのパスワードに使用できる記号（制限版）</summary>
        public static string ValidSpecialStringsDeviceAccessPassword2 { get; } = "!#$%'()*+,-./;=?@[]^_`{|}~";

        #endregion

        #region 予約ポート

        /// <summary>カメラのHTTPポートに使えないポート</summary>
        public static int[] GetReservedPort_CamHttp()
        {
            return Reserved(PORT_HTTPS, PORT_NTP);
        }

        /// <summary>カメラのHTTPSポートに使えないポート</summary>
        public static int[] GetReservedPort_CamHttps()
        {
            return Reserved(PORT_HTTP, PORT_NTP);
        }

        /// <summary>レコーダーのHTTPポートに使えないポート</summary>
        public static int[] GetReservedPort_RecHttp()
        {
            return Reserved(PORT_HTTPS, PORT_NTP);
        }

        /// <summary>レコーダーのHTTPSポートに使えないポート</summary>
        public static int[] GetReservedPort_RecHttps()
        {
            return Reserved(PORT_HTTP, PORT_NTP);
        }

        /// <summary>ユニキャスト/マルチキャストポートに使えないポート</summary>
        public static int[] GetReservedPort_UniMulchCast()
        {
            return Reserved(PORT_HTTP, PORT_HTTPS, PORT_NTP);
        }

        /// <summary>NTPポートに使えないポート</summary>
        public static int[] GetReservedPort_NTP()
        {
            return Reserved(PORT_HTTP, PORT_HTTPS);
        }

        /// <summary>通知ポートに使えないポート</summary>
        public static int[] GetReservedPort_Notice()
        {
            return Reserved(PORT_HTTP, PORT_HTTPS, PORT_NTP);
        }

        /// <summary>MQTTポートに使えないポート</summary>
        public static int[] GetReservedPort_MQTT()
        {
            return Reserved(PORT_HTTP, PORT_HTTPS, PORT_NTP);
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 共通の予約ポートに指定のポートを加えた一覧
        /// </summary>
        private static int[] Reserved(params int[] ports)
        {
            return _commonReserved.Concat(ports).OrderBy(p => p).ToArray();
        }

        #endregion
    }
}
