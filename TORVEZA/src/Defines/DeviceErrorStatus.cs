namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 処理結果のエラー状態（DeviceProperty.ERROR_FLAG）
    /// </summary>
    public enum DeviceErrorStatus
    {
        /// <summary>正常</summary>
        Normal = 0,
        /// <summary>エラー</summary>
        Error = 1,
    }
}
