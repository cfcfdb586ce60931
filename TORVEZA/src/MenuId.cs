namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Navigation menu ids kept in the option data's menu use list (MenuUsedOneData.MenuID) and in
    /// the first view's menu table. They are the navigation menu ids of Define.MenuId, the numbers
    /// that MainModel reports for each menu.
    /// </summary>
    public static class MenuId
    {
        /// <summary>IP設定</summary>
        public const int IpSetting = (int)Define.MenuId.IPSet;

        /// <summary>管理者設定</summary>
        public const int AdminUser = (int)Define.MenuId.AdminInitial;

        /// <summary>カメラ一括設定</summary>
        public const int CamSetting = (int)Define.MenuId.CamGroupingAdmin;

        /// <summary>レコーダ設定</summary>
        public const int RecSetting = (int)Define.MenuId.RecoderSettingsSetting;

        /// <summary>カメラ制御用CGI</summary>
        public const int CgiListSend = (int)Define.MenuId.AdvancedFunc;

        /// <summary>拡張アプリ</summary>
        public const int EXT_SOFTWARE = (int)Define.MenuId.ExtensionSoftware;

        /// <summary>ダウンロード設定</summary>
        public const int Download = (int)Define.MenuId.DownloadData;

        /// <summary>アップロード設定</summary>
        public const int Upload = (int)Define.MenuId.UploadData;

        /// <summary>カメラソフト・バージョンアップ</summary>
        public const int FirmVerUp = (int)Define.MenuId.FirmVerUp;

        /// <summary>初期化設定</summary>
        public const int Initialize = (int)Define.MenuId.CameraInitialSet;

        /// <summary>ONVIF（保守）</summary>
        public const int ONVIF_Exec = (int)Define.MenuId.Onvif;

        /// <summary>ONVIF IPアドレス設定</summary>
        public const int ONVIF_Setting = (int)Define.MenuId.OnvifIpSet;

        /// <summary>AIオンサイト学習</summary>
        public const int AiOnsite = (int)Define.MenuId.AI_ONSITE_LEARNING;
    }
}
