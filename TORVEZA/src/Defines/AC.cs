namespace Lorvolin.Bus.AdminConsole.TORVEZA.Model
{
    /// <summary>
    /// 初期化設定・リワークウィザードで使う定数
    /// </summary>
    public static class AC
    {
        /// <summary>
        /// 機器の保守設定
        /// </summary>
        public static class PSS
        {
            /// <summary>
            /// 初期化モード（MainModel.SetMaintenanceMode の maintMode、AcForms.BtnReqID と同じ番号）
            /// </summary>
            public enum InitMode
            {
                /// <summary>初期化なし（バックフォーカス）</summary>
                NONE = 0,
                /// <summary>設定データの初期化</summary>
                INITIALIZE_SETTING = 1,
                /// <summary>HTMLファイル（Webキャッシュ）の初期化</summary>
                INITIALIZE_WEB_CACHE = 2,
                /// <summary>全初期化</summary>
                INITIALIZE_ALL = 3,
                /// <summary>全初期化（システムログも含む）</summary>
                INITIALIZE_ALL_WITH_SYSLOG = 4,
                /// <summary>再起動</summary>
                INITIALIZE_RESTART = 5,
                /// <summary>リセット</summary>
                INITIALIZE_RESET = 6,
            }

            /// <summary>
            /// リワークウィザードのサーバ接続方法（ItemInitValueDataClass.ReworkConnectMode の文字列）
            /// </summary>
            public static class ReworkConnectMode
            {
                /// <summary>DHCP</summary>
                public const string DHCP = "DHCP";
                /// <summary>詳細設定</summary>
                public const string ADVANCED = "ADVANCED";
            }
        }

        /// <summary>
        /// 機器検出の完了結果（DeviceDetectModel.Result、BootP検出の戻り値）
        /// </summary>
        public static class Result
        {
            /// <summary>成功</summary>
            public const int OK = 200;
            /// <summary>キャンセルされた（NIC切断など）</summary>
            public const int CANCELED = 2018;
        }
    }
}
