namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 操作結果のエラークラス（DLL戻り値のクラス部に使う）
    /// </summary>
    public enum OperateResult
    {
        /// <summary>操作失敗</summary>
        RETOPEFAILED = 5000,
    }
}
