namespace Lorvolin.Bus.AdminConsole.TORVEZA.Model
{
    /// <summary>
    /// 初期化設定・リワーク・証明書・拡張ソフトのインストール（MainController.CertificatesAndRework）の文言ID。
    /// MainController.WordIds と同じ文言はその番号。
    /// </summary>
    public enum Word
    {
        #region タイトル

        /// <summary>機器一覧（設定メニューを閉じたときのコマンドバーのタイトル）</summary>
        Title = 13050006,
        /// <summary>確認（メッセージボックスのタイトル、MainController.WordIds.Confirm）</summary>
        TITLE_WINDOW = 11130047,
        /// <summary>確認（MainController.WordIds.MsgTitle_Confirm）</summary>
        TITLE_WINDOW_CONFIRM = 11130047,
        /// <summary>初期化設定の処理中画面</summary>
        CAPTION_WINDOW101 = 13981002,
        /// <summary>ネットワーク内を探索しています（MainController.WordIds.SearchNetwork）</summary>
        CAPTION_WINDOW174 = 13060002,
        /// <summary>証明書管理（MainController.WordIds.CertificateMng）</summary>
        CAPTION_WINDOW296 = 13140001,
        /// <summary>手配り直し（MainController.WordIds.Rework_Title）</summary>
        CAPTION_WINDOW335 = 13500001,
        /// <summary>アプリケーションインストール（MainController.WordIds.ExtSoft_Install）</summary>
        EXT_CAPTION_WINDOW613 = 13600201,
        /// <summary>完了メッセージ（処理中画面の完了表示、MainController.WordIds.Message_Completed）</summary>
        WINDOW_HEADER_MODEL_LIST = 11150001,
        /// <summary>AIリレータブ（MainController.WordIds.AiRelayTabName）。選択中のタブがこれなら AIリレー対象機器だけを選ぶ</summary>
        EXT_WINDOW_HEADER_MODEL_LIST_ONVIF = 13600252,

        #endregion

        #region 初期化の確認（MainController.WordIds.MsgInitial*）

        /// <summary>カメラ設定を初期化...</summary>
        CONF_INITIALIZED = 13170012,
        /// <summary>機器画面を初期化...</summary>
        CONF_INITIALIZED_WEB_CACHE = 13170013,
        /// <summary>機器を初期化...</summary>
        CONF_INITIALIZED_OF_SETTING_VALUE = 13170014,
        /// <summary>リセット（MainController.WordIds.MsgInitialReset）</summary>
        CONF_INITIALIZED_OF_RESET = 13170015,
        /// <summary>再起動（MainController.WordIds.MsgInitialRestart）</summary>
        CONF_INITIALIZED_OF_RESTART = 13170016,

        #endregion

        #region メッセージ

        /// <summary>CA証明書ファイルが見つからない</summary>
        NOTICE_NOT_EXIST_CA_CERTIFICATE = 13981001,
        /// <summary>リワークのサーバ接続方法が正しくない</summary>
        RW_NETWORK_CONFIGURATION_ERROR = 13981003,
        /// <summary>NICが検出できなかった（MainController.WordIds.MessageNICnotFound）</summary>
        RW_NIC_DISCONNECTED = 11150090,
        /// <summary>パケットの送受信に失敗した</summary>
        FAILURE_SEND_OR_RECEIVE_PACKET = 13981004,

        #endregion
    }
}
