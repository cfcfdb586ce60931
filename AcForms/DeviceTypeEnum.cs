namespace Lorvolin.Bus.AdminConsole.AcForms
{
    #region enum宣言
    /// <summary>
    /// 検出した機器の種別コード(機器種別 DevType の続き)
    /// </summary>
    public enum DeviceTypeEnum
    {
        /// <summary>MNOスイッチ</summary>
        Mnoswitch = 4,
        /// <summary>ONVIFカメラ(SystemAdmin.ModelRecorder.Onvif と同じ)</summary>
        OnvifCamera = 5,
    }
    #endregion
}
