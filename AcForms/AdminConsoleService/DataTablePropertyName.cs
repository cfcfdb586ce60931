namespace Lorvolin.Bus.AdminConsole.AdminConsoleService
{
    #region enum宣言
    /// <summary>
    /// カメラ設定の機器一覧表(DataTable)の列番号
    /// </summary>
    public enum DataTablePropertyName
    {
        /// <summary>機器ID(先頭列)</summary>
        DeviceID = 0,
    }
    #endregion
}
