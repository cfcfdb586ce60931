namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// IP設定画面（IpSetupMainViewModel）の項目ID。値は MainModel.GetItemData_IpSetting /
    /// SetItemData_IpSetting が使う <see cref="Define.ItemID"/> の IPSetting_* と同じ。
    /// </summary>
    public static class ScreenItemIDCollection
    {
        /// <summary>開始IPアドレス</summary>
        public const int SearchIpStartIp = (int)Define.ItemID.IPSetting_StartIp;
        /// <summary>並び順</summary>
        public const int SearchIpSortOrder = (int)Define.ItemID.IPSetting_SortID;
        /// <summary>HTTPポート番号</summary>
        public const int SearchIpPortHttp = (int)Define.ItemID.IPSetting_Http;
        /// <summary>HTTPSポート番号</summary>
        public const int SearchIpPortHttps = (int)Define.ItemID.IPSetting_Https;
        /// <summary>サブネットマスク</summary>
        public const int SearchIpSubnetMask = (int)Define.ItemID.IPSetting_Subnet;
        /// <summary>デフォルトゲートウェイ</summary>
        public const int SearchIpGatway = (int)Define.ItemID.IPSetting_Gateway;
        /// <summary>設定できるIPアドレスの下限</summary>
        public const int SearchIpMinIpValue = (int)Define.ItemID.IPSetting_IPSettableMin;
        /// <summary>設定できるIPアドレスの上限</summary>
        public const int SearchIpMaxIpValue = (int)Define.ItemID.IPSetting_IPSettableMax;
        /// <summary>HTTPのみ（bool、MainModel の IsHttpOnly 項目）</summary>
        public const int SearchIpIsHttpOnly = (int)Define.ItemID.IsHttpOnly;
        /// <summary>MAC-IP割当ファイルを使えるか（bool）</summary>
        public const int SearchIpMacIpAssignMode = (int)Define.ItemID.IPSetting_IsMacIpAvailable;
        /// <summary>MAC-IP割当ファイルのパス</summary>
        public const int SearchIpMacIpAssignFile = (int)Define.ItemID.IPSetting_SelectFilePath;
        /// <summary>ライト/ダークテーマ（IBaseTheme）</summary>
        public const int CmnThemeLorD = (int)Define.ItemID.ThemeColor;
    }
}
