namespace Lorvolin.Bus.AdminConsole.AcForms.DB
{
    #region enum宣言
    /// <summary>
    /// 拡張ソフトのログイン画面の表示項目ID(ViewItemData.ItemID)。MainModel の
    /// Get/SetItemData_ExtSoftKeyIssueLoginView が読み書きする番号（10254〜10256）と同じ。
    /// </summary>
    public enum ViewItemDataID
    {
        /// <summary>登録ID</summary>
        REG_ID = 10254,
        /// <summary>パスワード</summary>
        PASSWORD = 10255,
        /// <summary>次回も使う</summary>
        USE_AGAIN_CHK = 10256,
    }
    #endregion
}
