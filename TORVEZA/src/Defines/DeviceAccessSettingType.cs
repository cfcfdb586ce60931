namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// IPアドレス範囲検索画面（IpAddrRangeSearchViewModel）の項目ID。値は
    /// MainModel.GetItemData_IpAddrRangeSearchView / SetItemData_IpAddrRangeSearchView が使う
    /// <see cref="Define.ItemID"/> の IpAddrRangeSearchView_* と同じ。
    /// </summary>
    public static class DeviceAccessSettingType
    {
        /// <summary>HTTPポート番号</summary>
        public const int PortNumForHttp = (int)Define.ItemID.IpAddrRangeSearchView_PortNumHttp;
        /// <summary>HTTPSポート番号</summary>
        public const int PortNumForHttps = (int)Define.ItemID.IpAddrRangeSearchView_PortNumHttps;
        /// <summary>カメラのユーザー名</summary>
        public const int CameraUserName = (int)Define.ItemID.IpAddrRangeSearchView_CamUserName;
        /// <summary>カメラのパスワード（SecureString）</summary>
        public const int CameraPassword = (int)Define.ItemID.IpAddrRangeSearchView_CamPassword;
        /// <summary>レコーダーのユーザー名</summary>
        public const int RecorderUserName = (int)Define.ItemID.IpAddrRangeSearchView_RecUserName;
        /// <summary>レコーダーのパスワード（SecureString）</summary>
        public const int RecorderPassword = (int)Define.ItemID.IpAddrRangeSearchView_RecPassword;
        /// <summary>コンテンツダウンロード対象（bool）</summary>
        public const int DownloadContentTarget = (int)Define.ItemID.IpAddrRangeSearchView_UseContent;
        /// <summary>HTTPのみの通信（bool、MainModel の IsHttpOnly 項目）</summary>
        public const int OnlyHttpCommunicationEnabled = (int)Define.ItemID.IsHttpOnly;
        /// <summary>検索できるセグメント数の上限（int）</summary>
        public const int SegmentHopLimit = (int)Define.ItemID.IpAddrRangeSearchView_SegmentHopLimit;
        /// <summary>開始要求（値は読まない。送る側は無い）</summary>
        public const int IsStartRequest = (int)Define.ItemID.Dummy;
    }
}
