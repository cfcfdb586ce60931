namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// 装置へのアクセス方針の定義
    /// </summary>
    public static class DevicePolicyAccess
    {
        /// <summary>
        /// 装置のHTTPS接続方針
        /// </summary>
        public enum ePolicyDeviceHttps
        {
            /// <summary>HTTPSを使わない</summary>
            Invalid = 0,
            /// <summary>HTTPSを使う</summary>
            Valid = 1,
        }
    }
}
