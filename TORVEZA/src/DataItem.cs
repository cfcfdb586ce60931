namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Item ids the controller reads from or adds to a view's item list. ReworkConnectMode is the id
    /// that MainModel.GetItemData_ReworkWizardView gives the connect mode (Define.ItemID.ReworkWizard_ConnectMode).
    /// </summary>
    public enum DataItem
    {
        /// <summary>
        /// 再設定ウィザードのサーバ接続方法（"DHCP" / "ADVANCED"）
        /// </summary>
        ReworkConnectMode = (int)Define.ItemID.ReworkWizard_ConnectMode,

        /// <summary>
        /// エッジコンテナ画面へ渡す選択中の機種ID
        /// </summary>
        ExtSoftModelID,
    }
}
