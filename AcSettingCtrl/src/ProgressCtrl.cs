namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    /// <summary>
    /// 進捗管理。
    /// </summary>
    public static class ProgressCtrl
    {
        /// <summary>
        /// Result states of a device in a progress list: 0 error, 1 OK, 2 follow-up processing.
        /// </summary>
        public static class DevProgressInfo
        {
            /// <summary>The certificate expires within 30 days.</summary>
            public const int ERROR_CERT_CV = 3;
        }
    }
}
