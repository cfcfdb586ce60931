namespace Lorvolin.Bus.AdminConsole.AcForms.DB
{
    #region enum宣言
    /// <summary>
    /// 拡張ソフトのログイン画面の表示項目ID(ViewItemData.ItemID)
    /// </summary>
    public enum ViewItemDataID
    {
        /// <summary>登録ID</summary>
        REG_ID,
        /// <summary>パスワード</summary>
        PASSWORD,
        /// <summary>次回も使う</summary>
        USE_AGAIN_CHK,
    }
    #endregion
}
