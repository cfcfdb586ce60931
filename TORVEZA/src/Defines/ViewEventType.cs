namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// CGIリスト送信画面（SendCgiListViewModel）が上げるイベントID
    /// </summary>
    public static class ViewEventType
    {
        /// <summary>CGIリスト送信（MessageEventID.OpenSendCGIListSetting）</summary>
        public const int CgiListSend = 1058;
    }
}
