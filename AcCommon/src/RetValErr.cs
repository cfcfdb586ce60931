namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 装置処理結果のエラークラス・詳細コード。
    /// Detail codes are the lower part of a result built with <see cref="DeviceDataInfo.MakeDllRetCode"/>;
    /// every value is distinct so that they can be used together as <c>case</c> labels.
    /// </summary>
    public static class RetValErr
    {
        #region 正常系の詳細コード

        /// <summary>正常</summary>
        public const int RESPONSE_OK = 0;
        /// <summary>正常（警告・付帯情報あり）</summary>
        public const int RESPONSE_DETAIL_OK_NO_CHANGE = 30001;
        /// <summary>正常（警告・付帯情報あり）</summary>
        public const int RESPONSE_OK_REBOOT_READY = 30002;
        /// <summary>正常（警告・付帯情報あり）</summary>
        public const int RESPONSE_WARNING_NO_RECORD = 30003;
        /// <summary>正常（警告・付帯情報あり）</summary>
        public const int RESPONSE_WARNING_SCHEDULE = 30004;
        /// <summary>正常（警告・付帯情報あり）</summary>
        public const int RESPONSE_WARNING_PREV_NO_REG = 30005;
        /// <summary>正常（警告・付帯情報あり）</summary>
        public const int RESPONSE_WARNING_INITIALIZING = 30006;
        /// <summary>正常（警告・付帯情報あり）</summary>
        public const int RESPONSE_WARNING_RECORDER_FACTOR = 30007;

        #endregion

        #region 異常系の詳細コード

        /// <summary>エラー詳細</summary>
        public const int ERROR_CERT_EXPIRAT_DATE = 30100;
        /// <summary>エラー詳細</summary>
        public const int ERROR_CERT_NOT_VALID_CHECKSUM = 30101;
        /// <summary>エラー詳細</summary>
        public const int ERROR_CERT_UPDATE_FAILED_RECORDER = 30102;
        /// <summary>エラー詳細</summary>
        public const int ERROR_COULD_NOT_OVERWRITE_REC_IN_FILE = 30103;
        /// <summary>エラー詳細</summary>
        public const int ERROR_GET_FILE_FAILUE = 30104;
        /// <summary>エラー詳細</summary>
        public const int ERROR_HOST_TIME_IS_DBL = 30105;
        /// <summary>エラー詳細</summary>
        public const int ERROR_KMS_INCOMPLETED = 30106;
        /// <summary>エラー詳細</summary>
        public const int ERROR_KMS_INVALID_SEC_LEVEL = 30107;
        /// <summary>エラー詳細</summary>
        public const int ERROR_KMS_REBOOT = 30108;
        /// <summary>エラー詳細</summary>
        public const int ERROR_OVERWRITE_REC_IN_FILE_MISMATCH = 30109;
        /// <summary>エラー詳細</summary>
        public const int ERROR_REC_IN_FILE_NON_EXIST = 30110;
        /// <summary>エラー詳細</summary>
        public const int ERROR_UPD64_UPDATE_CERT = 30111;
        /// <summary>エラー詳細</summary>
        public const int HTTP_MESSAGE_RECEIVE_KEEP_ALIVE = 30112;
        /// <summary>エラー詳細</summary>
        public const int MESSAGE_RESPONSE_INVALID_MYADDRESS = 30113;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_APPUPDATE_APP_ALREADY_EXIST = 30114;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_APPUPDATE_APP_NO_DETECTABLE = 30115;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_APPUPDATE_APP_NO_EXECUTABLE = 30116;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_APPUPDATE_BR_INCORRECT = 30117;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_APPUPDATE_KBD100_UPDATE_FAILED = 30118;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_APPUPDATE_KEYMAP_ONLY = 30119;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_APPUPDATE_NO_APP = 30120;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_APPUPDATE_NO_FILESPACE = 30121;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_APPUPDATE_NO_MODEL = 30122;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_APPUPDATE_NO_RUNNING_APP = 30123;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_APPUPDATE_NO_TRANSFERSPACE = 30124;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_APPUPDATE_UPDRC1_INCORRECT = 30125;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_APPUPDATE_VERUP_INCORRECT = 30126;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_APPUPDATE_VZVERUP_CONTENTDL_FAILED = 30127;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_APPUPDATE_VZVERUP_DATEBASE_FAILED = 30128;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_APPUPDATE_VZVERUP_FILEDL_FAILED = 30129;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_CERT_METHOD_NOLOGIN = 30130;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_CERT_NOT_MATCH = 30131;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_CERT_NO_PASS_LEVEL = 30132;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_CERT_USER_AUTH = 30133;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_DISK_FULL = 30134;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_ALREADY_LOGIN = 30135;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_ALREADY_RUNNING_SYS = 30136;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_API_FORBIDDEN = 30137;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_APPLICATION_UPDATE_FAILUE = 30138;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_CANNOT_DELIVERY_FILE = 30139;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_CANNOT_TRANSFERRING_FILE = 30140;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_CERT_INVALID_METHOD = 30141;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_CERT_LOST_USE = 30142;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_CERT_NOT_USE = 30143;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_CH_UNMATCH = 30144;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_EXECUTING_ANOTHER = 30145;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_INVALID_DISK_EMPTY = 30146;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_INVALID_FILE = 30147;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_INVALID_FIRMWARE_FILE = 30148;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_INVALID_FIRMWARE_FILE_SID = 30149;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_INVALID_NTP = 30150;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_INVALID_TIME = 30151;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_LOST_FILE = 30152;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_MAX_CH_UNMATCH = 30153;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_MURATA_OTHER = 30154;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_NOT_SUPPORTED = 30155;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_NO_UPDATE_FILE = 30156;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_NVR_CAM_UNMATCH = 30157;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_NVR_UNMATCH = 30158;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_PLATFORM_PORT = 30159;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_RL_ALREADY_LOGIN = 30160;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_ROOT_CERT = 30161;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_STOP_KEEP_ALIVE = 30162;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_SYSTEM_ABORT = 30163;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_USER_AUTHENTICATION_FAIL = 30164;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_ERROR_WDT_DISABLE = 30165;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_LOGIN_INVALID_PARAM = 30166;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_OTHER_ERR_EXP = 30167;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_OTHER_ERR_KMS_INSTALL_OVER = 30168;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_OTHER_ERR_KMS_INVALID_CONFIG = 30169;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_OTHER_ERR_KMS_INVALID_KEYMAP = 30170;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_OTHER_ERR_KMS_INVALID_USER = 30171;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_OTHER_REBOOT_ERR_KMS_INSTALL_OVER = 30172;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_OTHER_REBOOT_ERR_KMS_INVALID_CONFIG = 30173;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_OTHER_REBOOT_ERR_KMS_INVALID_KEYMAP = 30174;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_OTHER_REBOOT_ERR_KMS_INVALID_USER = 30175;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_OVER_REG_CAM = 30176;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_RC_ERROR_SFCODE_VERSION = 30177;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_RC_ERROR_SOFTWARE_VERSION = 30178;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_REDIRECT_HTTP = 30179;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_SEARCH_EXTERNAL_DEVICE_ERR_COMMUNICATION = 30180;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_SEARCH_EXTERNAL_DEVICE_ERR_PING = 30181;
        /// <summary>エラー詳細</summary>
        public const int RESPONSE_SEARCH_EXTERNAL_DEVICE_ERR_UNSUPPORTED = 30182;
        /// <summary>エラー詳細</summary>
        public const int SETTING_DEVICE_BONNOU_NO_MATCH = 30183;

        #endregion

        #region 入れ子の型

        /// <summary>
        /// ONVIF処理のエラークラス。CODE_ERR (200) は「エラー未記録」＝成功を表す。
        /// </summary>
        public enum eErrClasses
        {
            /// <summary>エラーなし（成功）</summary>
            CODE_ERR = 200,
            /// <summary>エラークラス</summary>
            CODE_ACCESS = 4101,
            /// <summary>エラークラス</summary>
            CODE_AUTHENTICATION_FAILED = 4102,
            /// <summary>エラークラス</summary>
            CODE_EXECUTESETING_FAILE_MEDIA_SET_1 = 4103,
            /// <summary>エラークラス</summary>
            CODE_EXECUTESETING_FAILE_MEDIA_SET_2 = 4104,
            /// <summary>エラークラス</summary>
            CODE_EXECUTESETING_FAILE_MEDIA_SET_3 = 4105,
            /// <summary>エラークラス</summary>
            CODE_EXECUTESETING_FAILE_NEED_DEVICE = 4106,
            /// <summary>エラークラス</summary>
            CODE_HTTPS = 4107,
            /// <summary>エラークラス</summary>
            CODE_ONVIF_INIT = 4108,
            /// <summary>エラークラス</summary>
            CODE_ONVIF_SERVICE = 4109,
            /// <summary>エラークラス</summary>
            CODE_ONVIF_SERVICE_NETWORK = 4110,
        }

        /// <summary>
        /// ONVIF処理のエラー詳細。CODE_DUMMY (0) は詳細なし。
        /// </summary>
        public enum eErrDetails
        {
            /// <summary>詳細なし</summary>
            CODE_DUMMY = 0,
            /// <summary>エラー詳細</summary>
            CODE_ACCESS_FAILED_SEND = 4201,
            /// <summary>エラー詳細</summary>
            CODE_AUTHENTICATION_FAILED = 4202,
            /// <summary>エラー詳細</summary>
            CODE_EXECUTESETING_FAILE_NEED_DEVICE_H264_SENCOND_STREAM = 4203,
            /// <summary>エラー詳細</summary>
            CODE_EXECUTESETING_FAILE_PROFILE = 4204,
            /// <summary>エラー詳細</summary>
            CODE_EXECUTESETING_FAILE_PROFILE_ADD = 4205,
            /// <summary>エラー詳細</summary>
            CODE_EXECUTESETING_FAILE_PROFILE_CHECK_AUDIO_ENCODER = 4206,
            /// <summary>エラー詳細</summary>
            CODE_EXECUTESETING_FAILE_PROFILE_CHECK_AUDIO_SOURCE = 4207,
            /// <summary>エラー詳細</summary>
            CODE_EXECUTESETING_FAILE_PROFILE_CHECK_PTZ = 4208,
            /// <summary>エラー詳細</summary>
            CODE_EXECUTESETING_FAILE_PROFILE_CHECK_VIDEO_ENCODER = 4209,
            /// <summary>エラー詳細</summary>
            CODE_EXECUTESETING_FAILE_PROFILE_CHECK_VIDEO_SOURCE = 4210,
            /// <summary>エラー詳細</summary>
            CODE_EXECUTESETING_NG_NAME_SET = 4211,
            /// <summary>エラー詳細</summary>
            CODE_EXECUTESETING_NG_NTP_SET = 4212,
            /// <summary>エラー詳細</summary>
            CODE_EXECUTESETING_NG_SERVER_TIME_SET = 4213,
            /// <summary>エラー詳細</summary>
            CODE_HTTPS_MAKE_DEVICE = 4214,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_DEVICE_INIT_NG = 4215,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_AUDIO_ENCODERS = 4216,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_AUDIO_SOURCES = 4217,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_AUDIO_USE = 4218,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_H264_AUDIO_BITRATE_NUM = 4219,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_H264_AUDIO_SAMPLE_RATE_NUM = 4220,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_H264_BITRATE = 4221,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_H264_CODEC_NUM = 4222,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_H264_FRAME_RATE = 4223,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_H264_IMAGE_SIZE_NUM = 4224,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_IPADDR_MAC_GATEWAY = 4225,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_JPEG_FRAME_RATE_NUM = 4226,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_JPEG_IMAGE_SIZE_NUM = 4227,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_JPEG_QUALITY = 4228,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_MP_ID_PRODUCT_NO_VERSION = 4229,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_DEVICE_INFO_TIME_NTP_DHCP = 4230,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_INTERFACE = 4231,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_PROFILE = 4232,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_VIDEO_ENCODER = 4233,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_VIDEO_ENCODER_OPT = 4234,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_VIDEO_SOURCES = 4235,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_NETWORK_VIDEO_SOURCE_CONFIG = 4236,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_PARAM_NG = 4237,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_PTZ_CONFIG = 4238,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_PTZ_GET_NODE = 4239,
            /// <summary>エラー詳細</summary>
            CODE_ONVIF_SERVICE_SNAPSHOT = 4240,
        }

        /// <summary>
        /// 検出処理の途中経過を表すエラークラス（段階順）
        /// </summary>
        public static class RESPONSE_DISCOVER_RESULT_EXT
        {
            /// <summary>検出段階 1</summary>
            public const int CLASS_PING_AVAILABLE = 301;
            /// <summary>検出段階 2</summary>
            public const int CLASS_AVAILABLE_UNMATCH = 302;
            /// <summary>検出段階 3</summary>
            public const int CLASS_PING_AVAILABLE_UNMATCH = 303;
            /// <summary>検出段階 4</summary>
            public const int CLASS_AVAILABLE_CERT = 304;
            /// <summary>検出段階 5</summary>
            public const int CLASS_AVAILABLE_UPDATE_FILE = 305;
            /// <summary>検出段階 6</summary>
            public const int CLASS_AVAILABLE_EXEC_APP = 306;
            /// <summary>検出段階 7</summary>
            public const int CLASS_AVAILABLE_RUNNING_APP = 307;
            /// <summary>検出段階 8</summary>
            public const int CLASS_AVAILABLE_RUNNING_SYS = 308;
        }

        #endregion
    }
}
