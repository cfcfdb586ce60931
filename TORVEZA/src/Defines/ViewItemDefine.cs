namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ナビゲーションの画面ID
    /// </summary>
    public enum ViewItemDefine
    {
        /// <summary>選択なし</summary>
        ViewID_None = -1,
    }
}
