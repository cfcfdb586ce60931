namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ファーム更新まわりの項目IDとフライアウトメッセージのイベントID
    /// </summary>
    public static class ViewData
    {
        #region 項目ID（Define.ItemID）

        /// <summary>CU980のIPアドレス（FirmVersionUpCU980ViewModel の 10159）</summary>
        public const int CU980_IPAddr = (int)Define.ItemID.CU980_IPAddress;
        /// <summary>CU980のファームウェア（FirmVersionUpCU980ViewModel の 10160）</summary>
        public const int CU980_RomFolder = (int)Define.ItemID.CU980_FirmFile;
        /// <summary>フライアウトメッセージ（FlyoutMessageCtrl）</summary>
        public const int FLYOUT = (int)Define.ItemID.Navigation_FlyoutMessage;

        #endregion

        #region フライアウトのイベントID（MessageEventID）

        /// <summary>新しいファームのダウンロード（MessageEventID.OpenDownloadFirm）</summary>
        public const int FirmDownload = 1073;
        /// <summary>ファームのバージョンアップ（MessageEventID.OpenDownloadPathFirmUp: ダウンロードフォルダのファームで更新）</summary>
        public const int FirmVerUp = 1074;
        /// <summary>ツールのダウンロード（MessageEventID.OpenDownload）</summary>
        public const int ToolDownload = 1075;

        #endregion
    }
}
