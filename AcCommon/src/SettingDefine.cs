namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 設定処理の詳細コードと証明書状態の値。
    /// The detail codes share the detail space of <see cref="RetValErr"/> and differ from all of its values.
    /// </summary>
    public static class SettingDefine
    {
        #region 詳細コード

        /// <summary>設定処理のエラー詳細</summary>
        public const int PROXY_ERROR_EXP = 30400;
        /// <summary>設定処理のエラー詳細</summary>
        public const int PROXY_NOT_GET_RESPONSE = 30401;
        /// <summary>設定処理のエラー詳細</summary>
        public const int PROXY_CONNECT_EXP = 30402;
        /// <summary>設定処理のエラー詳細</summary>
        public const int PROXY_WARNING = 30403;
        /// <summary>設定処理のエラー詳細</summary>
        public const int ERROR_RCV_RESULT_YOUR_PWD = 30404;
        /// <summary>設定処理のエラー詳細</summary>
        public const int ERROR_RCV_RESULT_CREATE_SERVER_CERTIFICATE = 30405;
        /// <summary>設定処理のエラー詳細</summary>
        public const int ERROR_RCV_RESULT_USE_HTTP = 30406;
        /// <summary>設定処理のエラー詳細</summary>
        public const int FILE_READ_EXIT_EXP = 30407;
        /// <summary>設定処理のエラー詳細</summary>
        public const int MESSAGE_RC_ERROR_CERT_PASSWORD_INCORRECT = 30408;
        /// <summary>設定処理のエラー詳細</summary>
        public const int MESSAGE_RC_ERROR_NETWORK_PARAM_INVALID = 30409;
        /// <summary>設定処理のエラー詳細</summary>
        public const int MESSAGE_RC_ERROR_CERT_REQUEST_RETRY_OVER = 30410;
        /// <summary>設定処理のエラー詳細</summary>
        public const int MESSAGE_RC_ERROR_NVR_CONNECT_BUSY = 30411;
        /// <summary>設定処理のエラー詳細</summary>
        public const int MESSAGE_RC_ERROR_CAMERA_OFFLINE = 30412;
        /// <summary>設定処理のエラー詳細</summary>
        public const int MESSAGE_RC_ERROR_NVR_OFFLINE = 30413;
        /// <summary>設定処理のエラー詳細</summary>
        public const int MESSAGE_RC_ERROR_PARAM_SIZE_OVER = 30414;
        /// <summary>設定処理のエラー詳細</summary>
        public const int ERR_CODE_ICMP_TIMEOUT = 30415;
        /// <summary>設定処理のエラー詳細</summary>
        public const int ERR_CODE_HTTP_TIMEOUT = 30416;
        /// <summary>設定処理のエラー詳細</summary>
        public const int ERR_CODE_HTTP_INVALID = 30417;
        /// <summary>設定処理のエラー詳細</summary>
        public const int ERR_CODE_HTTPS_TIMEOUT = 30418;
        /// <summary>設定処理のエラー詳細</summary>
        public const int ERR_CODE_HTTPS_INVALID = 30419;
        /// <summary>設定処理のエラー詳細</summary>
        public const int ERR_CODE_FTP_TIMEOUT = 30420;
        /// <summary>設定処理のエラー詳細</summary>
        public const int ERR_CODE_FTP_INVALID = 30421;
        /// <summary>設定処理のエラー詳細</summary>
        public const int ERR_CODE_NO_AVAILABLE = 30422;

        #endregion

        #region 認証状態（DeviceProperty.CERTIFICATION_STATUS: 機器情報取得のログイン結果、成功 1・失敗 2）

        /// <summary>未設定</summary>
        public const int CERTIFICATION_UNSET = 0;
        /// <summary>正常</summary>
        public const int CERTIFICATION_OK = 1;
        /// <summary>異常</summary>
        public const int CERTIFICATION_NG = 2;

        #endregion
    }
}
