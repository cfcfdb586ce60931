namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 機器種別（機器種別コードと同じ値）
    /// </summary>
    public enum eDeviceType
    {
        /// <summary>レコーダー</summary>
        RecorderDevice = (int)SystemAdmin.DevType.Recorder,
        /// <summary>カメラ</summary>
        CameraDevice = (int)SystemAdmin.DevType.Camera,
    }
}
