namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// ネットワーク装置の状態・種別の定義
    /// </summary>
    public static class NetworkDevice
    {
        /// <summary>
        /// 接続状態（TargetDeviceInfo.State）
        /// </summary>
        public enum NetworkDeviceConnectionState
        {
            /// <summary>接続エラー</summary>
            Err = 0,
            /// <summary>接続済み</summary>
            Connected = 1,
            /// <summary>ファームウェア更新対象外</summary>
            NonFirmClass = 2,
        }

        /// <summary>
        /// 装置種別コード（TargetDeviceInfo.DevType）
        /// </summary>
        public enum DeviceTypeCode
        {
            /// <summary>レコーダー</summary>
            Recorder = 0,
            /// <summary>カメラ</summary>
            Camera = 1,
        }

        /// <summary>
        /// 処理状態
        /// </summary>
        public enum ProcessStatus
        {
            /// <summary>停止</summary>
            Stop = 0,
        }
    }
}
