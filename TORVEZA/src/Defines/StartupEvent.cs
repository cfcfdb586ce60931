namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 起動・オプション画面の定義
    /// </summary>
    public static class StartupEvent
    {
        /// <summary>
        /// 画面見出しの文言ID
        /// </summary>
        public enum LabelDefSysKind
        {
            /// <summary>オプション画面の見出し</summary>
            SystemMain = 11140024,
        }

        /// <summary>
        /// エラー定義
        /// </summary>
        public static class ErrDef
        {
            /// <summary>
            /// 機器一覧のエラー修正ID（MainController.ErrDeviceCorrection の 6 / 7）
            /// </summary>
            public enum ID
            {
                /// <summary>カメラ証明書の有効期限切れ（証明書管理 指定要求 パスなし）</summary>
                CertificateEnabled = 6,
                /// <summary>カメラ証明書はあるが無効（証明書管理 指定要求 パスあり）</summary>
                NotCertificateEnabled = 7,
            }
        }
    }
}
