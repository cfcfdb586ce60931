namespace Lorvolin.Bus.AdminConsole.TORVEZA.ViewForms
{
    /// <summary>
    /// 機器一覧を作るときのナビメニュー区分（値はナビゲーションメニューID <see cref="Define.MenuId"/>）
    /// </summary>
    public enum MenuCategory
    {
        /// <summary>エッジコンテナ（AIアプリ）の設定メニュー</summary>
        ConfigEdgeAiApps = (int)Define.MenuId.ExtensionContainerSetting,
    }
}
