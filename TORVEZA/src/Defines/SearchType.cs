namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// IPアドレス範囲検索画面（IpAddrRangeSearchViewModel.GetItemData）の検索条件の項目ID
    /// （値は <see cref="Define.ItemID"/> の IpAddrRangeSearchView_*）
    /// </summary>
    public static class SearchType
    {
        /// <summary>検索するIPアドレス範囲</summary>
        public const int SearchIpAddrRange = (int)Define.ItemID.IpAddrRangeSearchView_IpRange;
        /// <summary>HTTPSで接続する（bool）</summary>
        public const int isPortNumHttps = (int)Define.ItemID.IpAddrRangeSearchView_HTTPConnect;
    }
}
