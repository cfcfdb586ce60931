namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// コマンドバー・機器一覧が上げるイベントID。値は MainController が振り分ける
    /// ViewModelBase.MessageEventID の同じ操作の番号（TORVEZA_EventID と同じ）。
    /// </summary>
    public static class EventCode
    {
        #region コマンドバー

        /// <summary>フィルタ（MessageEventID.OpenFilter）</summary>
        public const int CommandBar_FilteringCommandProcess = 1011;
        /// <summary>機器検出（MessageEventID.OpenStartDetect）</summary>
        public const int CommandBar_DetectCommandProcess = 1012;
        /// <summary>IPアドレス範囲検索（MessageEventID.OpenIpAddrRangeSearch）</summary>
        public const int CommandBar_IPRangeCommandProcess = 1013;
        /// <summary>手動追加（MessageEventID.OpenManualAdd）</summary>
        public const int CommandBar_DeviceAddCommandProcess = 1014;
        /// <summary>機器データ更新（MessageEventID.OpenSetData_Request）</summary>
        public const int CommandBar_UpdateDevDataCommandProcess = 1015;
        /// <summary>JPEG更新（MessageEventID.OpenThumbnailViewer）</summary>
        public const int CommandBar_UpdateJpegCommandProcess = 1016;
        /// <summary>ユーザー管理＝検出結果ウインドウ（MessageEventID.OpenSearchResult）</summary>
        public const int CommandBar_UserMngCommandProcess = 1017;
        /// <summary>データ削除（MessageEventID.DeleteDLData）</summary>
        public const int CommandBar_DeleteDataCommandProcess = 1018;
        /// <summary>評価通知（MessageEventID.OpenResultNotice）</summary>
        public const int CommandBar_NotificateCommandProcess = 1019;

        #endregion

        #region 機器一覧

        /// <summary>選択機器をサムネイルへ反映（MessageEventID.ThumbSelectedChange）</summary>
        public const int OutputSelectIdAutoScroll = 1020;
        /// <summary>ブラウザで開く（MessageEventID.OpenGUI_Web）</summary>
        public const int OpenBrowser = 1021;
        /// <summary>画像確認（MessageEventID.OpenThumbnailPreview）</summary>
        public const int OpenThumbnail = 1022;
        /// <summary>エラーデバイス選択修正（MessageEventID.OpenRedErrorCellReset_ChageMenu）</summary>
        public const int ErrModifySelect = 1031;
        /// <summary>エラーデバイス一括修正（MessageEventID.OpenRedErrorCellReset_Refresh）</summary>
        public const int ErrModifyAll = 1032;
        /// <summary>チェックデバイス数更新（MessageEventID.UpdateCheckNum）</summary>
        public const int ChangeCheckDevCntorll = 1033;
        /// <summary>表示変更（並べ替え等）をサムネイルへ反映（MessageEventID.DevlistIndexInitiallyNotUpdated）</summary>
        public const int DataTableUpdateFromView = 1037;

        #endregion
    }
}
