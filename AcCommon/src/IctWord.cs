namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 再チャレンジ検出画面の文言ID
    /// </summary>
    public static class IctWord
    {
        /// <summary>文言ID</summary>
        public const int WID_COMMON_START = 13980401;
        /// <summary>文言ID</summary>
        public const int WID_COMMON_USER_NAME = 13980402;
        /// <summary>文言ID</summary>
        public const int WID_DETECT_RECHALLENGE_PASSWORD_DRAW = 13980403;
        /// <summary>文言ID</summary>
        public const int WID_DEVICE = 13980404;
        /// <summary>文言ID</summary>
        public const int WID_ENCODE_PASSWORD = 13980405;
        /// <summary>文言ID</summary>
        public const int WID_PORT_LIST_MESSAGE = 13980406;
        /// <summary>文言ID</summary>
        public const int WID_PORT_NAME_HTTP = 13980407;
        /// <summary>文言ID</summary>
        public const int WID_PORT_NAME_HTTPS = 13980408;
        /// <summary>文言ID</summary>
        public const int WID_PORT_NO = 13980409;
        /// <summary>文言ID</summary>
        public const int WID_PSS_CONTENT = 13980410;
        /// <summary>文言ID</summary>
        public const int WID_PSS_NOT_TARGET = 13980411;
        /// <summary>文言ID</summary>
        public const int WID_PSS_START = 13980412;
        /// <summary>文言ID</summary>
        public const int WID_RECORDER = 13980413;
    }
}
