namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// DNS設定（DeviceProperty.SET_DNS）の値
    /// </summary>
    public static class eDNS
    {
        /// <summary>取得できなかった（選択肢に無い値）</summary>
        public const int eError = -1;
    }
}
