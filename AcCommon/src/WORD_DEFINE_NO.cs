namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 一覧の列見出しの文言ID
    /// </summary>
    public enum WORD_DEFINE_NO
    {
        /// <summary>ユーザー名</summary>
        NW_SETTING_USER = 11130001,
        /// <summary>パスワード</summary>
        PASSWORD = 11130002,
        /// <summary>IPアドレス</summary>
        NW_SETTING_IP_ADDRESS = 11130031,
        /// <summary>サブネットマスク</summary>
        NW_SETTING_SUBNET_MASK = 11130032,
        /// <summary>デフォルトゲートウェイ</summary>
        NW_SETTING_DEFAULT_GATEWAY = 11130033,
        /// <summary>HTTPポート番号</summary>
        NW_SETTING_HTTP_PORT_NO = 11130034,
        /// <summary>HTTPポート番号（中国向け）</summary>
        NW_SETTING_HTTP_PORT_NO_CH = 11130035,
        /// <summary>製造番号</summary>
        DEV_SETTING_SERIAL_NUMBER = 11130038,
        /// <summary>バージョン</summary>
        DEV_SETTING_VERSION = 11130039,
        /// <summary>DNS</summary>
        NW_SETTING_DNS = 11130040,
        /// <summary>接続モード</summary>
        PSSC_SETTING_CONNECT_MODE = 11130041,
        /// <summary>メッセージ</summary>
        PSSC_SETTING_MESSAGE = 11130042,
        /// <summary>更新前バージョン</summary>
        AC_UPGRADE_BEFORE = 11130051,
        /// <summary>機種</summary>
        MNT507_MODEL = 11140025,
        /// <summary>MACアドレス</summary>
        DEV_SETTING_MAC_ADDRESS = 11140026,
        /// <summary>状態</summary>
        DEV_SETTING_STATE = 11140027,
        /// <summary>PC接続ポートのIPアドレス</summary>
        FTP_SET_PC_IP_ADDRESS = 13070007,
        /// <summary>PC接続ポートのサブネットマスク</summary>
        FTP_SET_PC_SUBNET_MASK = 13070008,
    }
}
