namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 状態取得（SetDataRequestModel）の対象機器種別（DeviceInfoBasic.DevType、SystemAdmin.ModelRecorder の値）
    /// </summary>
    public enum eTargetDevType
    {
        /// <summary>レコーダー</summary>
        RECORDER = (int)AcCommon.SystemAdmin.ModelRecorder.Rec,
        /// <summary>カメラ</summary>
        CAMERA = (int)AcCommon.SystemAdmin.ModelRecorder.Cam,
        /// <summary>ONVIF機器（ONVIFで取得する）</summary>
        SETDATA_ONVIF = (int)AcCommon.SystemAdmin.ModelRecorder.Onvif,
    }
}
