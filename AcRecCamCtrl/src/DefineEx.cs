namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// 装置操作の追加定義
    /// </summary>
    public static class DefineEx
    {
        /// <summary>
        /// CU980バージョンアップモード（オプション CU980VerUp の値）
        /// </summary>
        public static class VersionUpModeCU980
        {
            /// <summary>バージョンアップする</summary>
            public const int VersionUp = 1;
        }

        /// <summary>
        /// 装置確認結果のエラークラス
        /// </summary>
        public enum DllErrClassType
        {
            /// <summary>装置が見つからない</summary>
            ERR_CLASS_NODEV = 2022,
        }

        /// <summary>
        /// 装置確認結果の詳細
        /// </summary>
        public enum DllErrDetailType
        {
            /// <summary>正常</summary>
            TYPE_OK = 0,
            /// <summary>ポートが閉じている</summary>
            ERR_PORT_CLOSE = 5010,
            /// <summary>更新が必要</summary>
            NeedsUpdate = 5011,
        }
    }
}
