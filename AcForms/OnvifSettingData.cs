namespace Lorvolin.Bus.AdminConsole.AcForms
{
    /// <summary>
    /// ONVIF 機器検出の設定
    /// </summary>
    public static class OnvifSettingData
    {
        #region Property
        /// <summary>
        /// 検出しても一覧に載せない ONVIF カメラの Hardware 名(カンマ区切り)。null なら除外なし。
        /// </summary>
        public static string IgnoreOnvifCameraList { get; set; }
        #endregion
    }
}
