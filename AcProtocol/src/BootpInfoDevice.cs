/*
 * Holds one device's BOOTP data in both directions. An empty instance is filled by the packet
 * parser from a device's reply. The copying constructor turns a new network setting into a change
 * request, whose MAC address selects the target device.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// BOOTPで検出した装置の情報、またはBOOTPで送るIPアドレス変更要求の内容
    /// </summary>
    public class BootpInfoDevice : DetectedDeviceInfoCamera
    {
        #region コンストラクタ

        /// <summary>
        /// 空の情報を作成する（受信した応答の解析用）
        /// </summary>
        public BootpInfoDevice()
        {
            // Always six bytes, so the parser can copy the hardware address straight into it.
            MacAddr = new byte[6];
        }

        /// <summary>
        /// 新しいネットワーク設定から変更要求を作成する
        /// </summary>
        /// <param name="info">変更後のネットワーク設定（MACアドレスが対象装置）</param>
        public BootpInfoDevice(InfoIpAddr info)
            : this()
        {
            // A null setting leaves a request with default values and a six-byte zeroed MAC.
            if (info == null)
            {
                return;
            }
            IpAddr = info.IpAddr;
            SubnetIpAddr = info.SubnetIpAddr;
            GatewayIpAddr = info.GatewayIpAddr;
            IpAddr_Rec_Pc = info.IpAddr_Rec_Pc;
            SubnetIpAddr_Rec_Pc = info.SubnetIpAddr_Rec_Pc;
            // Cloned so that later changes to the caller's array do not alter a stocked request. A
            // missing MAC still gives six bytes.
            MacAddr = info.MacAddr != null ? (byte[])info.MacAddr.Clone() : new byte[6];
            HttpPortNo = info.HttpPortNo;
            DnsMode = info.DnsMode;
            IntegrateModel = info.IntegrateModel;
            EnableAutoIp = info.EnableAutoIp;
            EnablePublic = info.EnablePublic;
            EnableDhcp = info.EnableDhcp;
            EnableNetWorkModev4 = info.EnableNetWorkModev4;
        }

        #endregion

        #region プロパティ

        /// <summary>機種名</summary>
        public string ModelName { get; set; } = string.Empty;

        /// <summary>異名機種名</summary>
        public string AltModelName { get; set; } = string.Empty;

        /// <summary>カメラタイトル（装置名）</summary>
        public string CamTitle { get; set; } = string.Empty;

        /// <summary>シリアル番号</summary>
        public string SerialNumber { get; set; } = string.Empty;

        #endregion
    }
}
