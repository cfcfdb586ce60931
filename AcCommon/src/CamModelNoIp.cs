namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// レコーダーに接続されているカメラの情報（TargetDeviceInfo.RecConDeviceList の要素）
    /// </summary>
    public class CamModelNoIp
    {
        /// <summary>カメラ機種番号</summary>
        public int ModelNo { get; set; } = -1;

        /// <summary>カメラのIPアドレス（ドット表記）</summary>
        public string IpAddress { get; set; } = string.Empty;

        /// <summary>カメラの機種名</summary>
        public string ModelName { get; set; } = string.Empty;
    }
}
