namespace Lorvolin.Bus.AdminConsole.AcForms
{
    #region enum宣言
    /// <summary>
    /// 処理結果
    /// </summary>
    public enum AppReturnStatus
    {
        /// <summary>成功</summary>
        Normal = 0,
        /// <summary>検出対象が 65535 件を超えた</summary>
        IPAddrCntOver = 1,
        /// <summary>不正な書式</summary>
        Abnormal = 2,
    }
    #endregion
}
