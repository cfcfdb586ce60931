namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 拡張ソフト管理（MainController.ExtSoft）の文言ID。MainController.WordIds と同じ文言はその番号。
    /// </summary>
    public static class WordResources
    {
        #region 共通

        /// <summary>エラー（MainController.WordIds.MsgTitle_Error）</summary>
        public const int COMMON_ERROR = 11130050;
        /// <summary>確認（MainController.WordIds.MsgTitle_Confirm）</summary>
        public const int COMMON_CONFIRMATION = 11130047;
        /// <summary>完了メッセージ（MainController.WordIds.Message_Completed、処理中画面の完了表示にも使う）</summary>
        public const int TOOLTIP_MESSAGE_EXECUTED = 11150001;
        /// <summary>処理中（MainController.WordIds.Loading）</summary>
        public const int PROGRESS_MSG_PROCESSING = 11150092;
        /// <summary>AIリレータブ（MainController.WordIds.AiRelayTabName）。選択中のタブがこれなら AIリレー対象機器だけを選ぶ</summary>
        public const int MAINWINDOW_SERIAL_NUMBER = 13600252;

        #endregion

        #region 画面タイトル

        /// <summary>拡張ソフトウェア（MainController.WordIds.ExtSoftware_Title）</summary>
        public const int EXTENSION_SOFTWARE_VM_TITLE = 13600001;
        /// <summary>アプリケーションインストール（MainController.WordIds.ExtSoft_Install）</summary>
        public const int DEVICE_LIST_EXT_SOFT_INSTALL = 13600201;
        /// <summary>プロダクトキー入力または登録キー入力（MainController.WordIds.ExtSoft_KeyEntry）</summary>
        public const int DEVICE_LIST_EXT_SOFT_KEY_ENTRY = 13600203;
        /// <summary>アプリケーションアンインストール（MainController.WordIds.ExtSoft_Uninstall）</summary>
        public const int DEVICE_LIST_EXT_SOFT_UNINSTALL = 13600205;
        /// <summary>拡張アプリの設定更新</summary>
        public const int DEVICE_LIST_EXTENTION_UPDATE = 13981103;
        /// <summary>アクティベーションキーおよび登録キー発行作業（MainController.WordIds.ExtSoft_KeyIssueLoginTitle）</summary>
        public const int LOGIN_WINDOW_TITLE = 13600421;
        /// <summary>アクティベーションキーおよび登録キー発行中（MainController.WordIds.ExtSoft_KeyIssueProgressTitle）</summary>
        public const int PROGRESS_WINDOW_TITLE = 13600461;
        /// <summary>アクティベーションキーおよび登録キー発行中...（MainController.WordIds.ExtSoft_KeyIssueProgressMsg）</summary>
        public const int COMMON_PROGRESS = 13600462;

        #endregion

        #region メッセージ

        /// <summary>アクティベーションキーおよび登録キー（発行の確認、MainController.WordIds.ExtSoft_KeyIssueConfirm）</summary>
        public const int CONFIRM_ALL_DEV_INSTALL_KEY = 13600441;
        /// <summary>全アプリのアンインストール確認（MainController.WordIds.AllAppDeleteMessage）</summary>
        public const int CONFIRM_ALL_APP_UNINSTALL = 11150152;
        /// <summary>アプリのアンインストール確認（MainController.WordIds.TxtIProAppUnInstall）</summary>
        public const int CONFIRM_UNINSTALL = 13600701;
        /// <summary>エッジコンテナで設定済みのため設定できない（MainController.WordIds.Message_ExtSettingForbiddenByEdgeContainer）</summary>
        public const int AI_RELAY = 13600762;
        /// <summary>マルチアプリのバージョンアップ確認（{0}: 必要なバージョン、MainController.WordIds.MoreThanVersionWhenMultiHighSOpenApp）</summary>
        public const int SETTING_SMART_VIEW_MAX = 11150143;
        /// <summary>拡張ソフトのファイルが見つからない</summary>
        public const int MAINWINDOW_EXT_SOFT_INSTALL_FROMFILE_OUTSIDE = 13981101;
        /// <summary>キー発行でエラーになった機器がある</summary>
        public const int MAINWINDOW_EXT_SOFT_KEY_ISSUE_ERROR = 13981102;
        /// <summary>設定画面を開けなかった</summary>
        public const int EXTSOFT_SETTING_BTN_MSGBOXMSG = 13981104;
        /// <summary>カメラに接続できず設定画面を開けなかった</summary>
        public const int EXTSOFT_SETTING_NETWORKERR_MSGBOXMSG = 13981105;
        /// <summary>マルチカメラでは設定できない</summary>
        public const int NOTMULTICAMERA = 13981106;

        #endregion

        #region ナンバーキャッチ確認

        /// <summary>全エリア（NumberCatchConfirmViewModel と同じ 50096）</summary>
        public const int NUMBER_CATCH_CONFIRM_LABEL_ALL_AREA = 50096;
        /// <summary>選択（NumberCatchConfirmViewModel と同じ 50125）</summary>
        public const int NUMBER_CATCH_CONFIRM_SELECT_LABEL = 50125;
        /// <summary>再解析の確認メッセージ</summary>
        public const int NUMBER_CATCH_CONFIRM_REANALYZE_MSG = 13981107;
        /// <summary>再解析の確認タイトル</summary>
        public const int NUMBER_CATCH_CONFIRM_REANALYZE_TITLE = 13981108;

        #endregion
    }
}
