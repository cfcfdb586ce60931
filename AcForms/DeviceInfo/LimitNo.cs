namespace Lorvolin.Bus.AdminConsole.AcForms.DeviceInfo
{
    #region enum宣言
    /// <summary>
    /// ONVIF カメラ設定画面の入力制限の種類(Utility.CreateInputLimit に渡す)
    /// </summary>
    public enum LimitNo
    {
        /// <summary>ユーザー名</summary>
        USERNAME,
        /// <summary>パスワード</summary>
        PASSWORD,
        /// <summary>日時</summary>
        DATE_TIME,
        /// <summary>VBR 最低ビットレート(H.264)</summary>
        VBR_MIN_BITRATE,
        /// <summary>VBR 最低ビットレート(H.265)</summary>
        VBR_MIN_BITRATE_H265,
        /// <summary>ネットワーク情報のポート番号</summary>
        NET_INFO_PORT,
        /// <summary>RTP マルチキャストのポート番号</summary>
        RTP_DATA_MULTICAST_PORT,
        /// <summary>マルチキャストの TTL</summary>
        MULTICAST_TTL,
        /// <summary>明るさ</summary>
        IMAGING_BRIGHTNESS,
        /// <summary>コントラスト</summary>
        IMAGING_CONTRAST,
        /// <summary>WDR レベル</summary>
        IMAGING_WDR_LEVEL,
        /// <summary>シャープネス</summary>
        IMAGING_SHARPNESS,
        /// <summary>最短露光時間</summary>
        IMAGING_MIN_EXPOSURE_TIME,
        /// <summary>最長露光時間</summary>
        IMAGING_MAX_EXPOSURE_TIME,
        /// <summary>露光時間</summary>
        IMAGING_EXPOSURE_TIME,
        /// <summary>最小ゲイン</summary>
        IMAGING_MIN_GAIN,
        /// <summary>最大ゲイン</summary>
        IMAGING_MAX_GAIN,
        /// <summary>動き検知の感度</summary>
        MOTION_SENSITIVITY,
        /// <summary>通知先アドレス</summary>
        NOTICE_ADDRESS,
        /// <summary>RMS の基準時間</summary>
        REFERENCE_TIME_RMS,
        /// <summary>DSCP</summary>
        DSCP,
    }
    #endregion
}
