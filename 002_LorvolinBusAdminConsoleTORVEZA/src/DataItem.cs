namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Item ids the controller reads from or adds to a view's item list. The code gives no numbers,
    /// so they count up from 0.
    /// </summary>
    public enum DataItem
    {
        /// <summary>
        /// 再設定ウィザードのサーバ接続方法（"DHCP" / "ADVANCED"）
        /// </summary>
        ReworkConnectMode,

        /// <summary>
        /// エッジコンテナ画面へ渡す選択中の機種ID
        /// </summary>
        ExtSoftModelID,
    }
}
