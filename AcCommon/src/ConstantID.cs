namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 共通の識別子
    /// </summary>
    public static class ConstantID
    {
        /// <summary>
        /// 画面イベントID（AdminConsoleEvent の EventID）
        /// </summary>
        public enum AdminConsoleEventID
        {
            /// <summary>フォーカスが外れた</summary>
            FocusOut = 1055,
            /// <summary>タブページの切替</summary>
            ChangeTabPage = 1047,
        }
    }
}
