namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// フライアウトメッセージの定数
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// フライアウトメッセージの文言ID（FlyoutMessageCtrl.CtrlMessageID のキー）
        /// </summary>
        public static class WordID
        {
            /// <summary>ディスクの空き容量（{0}: 空き容量）</summary>
            public const int msgfd_11150057 = 11150057;
            /// <summary>新しいお知らせ</summary>
            public const int msgfd_11150127 = 11150127;
            /// <summary>利用情報の送信のお願い</summary>
            public const int msgfd_13710001 = 13710001;
        }
    }
}
