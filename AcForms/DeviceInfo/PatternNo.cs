namespace Lorvolin.Bus.AdminConsole.AcForms.DeviceInfo
{
    #region enum宣言
    /// <summary>
    /// 設定のチャンネル区分
    /// Ch1 は機器共通(1ch)。2ch 以降はチャンネル番号-2 (0 始まり)の値で表す。
    /// 機器共通は 3（編集欄の ChNo を読む CameraSettingMainViewModelOnvif・SettingInputCtrl・Utility の機器単位の chNo）。
    /// </summary>
    public enum PatternNo
    {
        /// <summary>1ch(機器共通の設定)</summary>
        Ch1 = 3,
    }
    #endregion
}
