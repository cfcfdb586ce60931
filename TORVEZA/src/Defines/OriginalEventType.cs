namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// IPアドレス範囲検索画面（IpAddrRangeSearchViewModel）が上げるイベントID
    /// </summary>
    public static class OriginalEventType
    {
        /// <summary>範囲検索の開始（MessageEventID.RangeSearchStart）</summary>
        public const int StartAddIpAddrRangeSearch = 1083;
    }
}
