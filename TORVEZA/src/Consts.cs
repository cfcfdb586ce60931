namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Shared literal values used by the controller.
    /// </summary>
    public static class Consts
    {
        /// <summary>
        /// 空文字列
        /// </summary>
        public const string EmptyString = "";
    }
}
