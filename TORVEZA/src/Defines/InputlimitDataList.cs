namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 入力制限ID（Utility.CreateInputLimit）
    /// </summary>
    public static class InputlimitDataList
    {
        /// <summary>拡張アプリアンインストールのMPR ID（拡張ソフトのMPR IDと同じ制限）</summary>
        public const int ExtAppUninstallMprId = (int)Define.ItemID.ExtMPRID_InpuLimit;
    }
}
