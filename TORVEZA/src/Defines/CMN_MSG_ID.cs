namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 共通メッセージのイベントID（オプション画面が上げる）
    /// </summary>
    public static class CMN_MSG_ID
    {
        /// <summary>ナンバーキャッチ設定値エラーの通知（MessageEventID.NumberCatchDanger）</summary>
        public const int MSGID_1120 = 1120;
    }
}
