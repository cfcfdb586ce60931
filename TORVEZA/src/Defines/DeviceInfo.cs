namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 機器情報の定数（FileUploadModel の対象機種判定で TargetDeviceInfo.DevType と比較する）
    /// </summary>
    public static class DeviceInfo
    {
        /// <summary>
        /// 機器種別。DevType は int なので、case ラベルに使えるよう int 定数で持つ。
        /// </summary>
        public static class eDevType
        {
            /// <summary>レコーダー</summary>
            public const int Recorder = (int)AcCommon.SystemAdmin.DevType.Recorder;
            /// <summary>カメラ</summary>
            public const int Camera = (int)AcCommon.SystemAdmin.DevType.Camera;
        }
    }
}
