namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// IP設定画面（IpSetupMainViewModel）が上げるイベントID（値は MessageEventID の同じ操作の番号）
    /// </summary>
    public static class EventIDCollection
    {
        /// <summary>自動設定の実行（MessageEventID.OpenIpSetApply）</summary>
        public const int EventIpSetupSearch = 1049;
        /// <summary>個別に指定して編集（MessageEventID.OpenIpAddrEdit）</summary>
        public const int EventPreferencesIpSetup = 1050;
        /// <summary>MAC-IP割当ファイルで設定（MessageEventID.OpenMacIpSelect）</summary>
        public const int EventIpSetupMacAssign = 1051;
    }
}
