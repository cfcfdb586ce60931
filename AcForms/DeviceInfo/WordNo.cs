namespace Lorvolin.Bus.AdminConsole.AcForms.DeviceInfo
{
    #region enum宣言
    /// <summary>
    /// ONVIF カメラ設定画面のエラーメッセージの文言ID
    /// </summary>
    public enum WordNo
    {
        /// <summary>入力形式が正しくありません</summary>
        ERR_FORMAT = 11150055,
        /// <summary>予約済みのポート番号です</summary>
        ERR_RESERVE_PORT = 11150054,
    }
    #endregion
}
