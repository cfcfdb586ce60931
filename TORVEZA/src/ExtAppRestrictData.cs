/*
 * Holds one row of the install restriction table: the device type and application it applies to,
 * the install type and message to report, and inclusive lower and upper version bounds for the
 * device software and the application, all kept as text.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>拡張機能の制約情報</summary>
    public class ExtAppRestrictData
    {
        /// <summary>ターゲット種別</summary>
        public string TargetType { get; set; }
        /// <summary>実行アプリ</summary>
        public string AplType { get; set; }
        /// <summary>インストール種別</summary>
        public string InstallType { get; set; }
        /// <summary>メッセージID</summary>
        public string MessageID { get; set; }
        /// <summary>メッセージ表示の時に使用するアプリソフトのバージョン</summary>
        public string MsgInsertVersion { get; set; }
        /// <summary>対象デバイスの下限</summary>
        public string CamVersionLower { get; set; }
        /// <summary>対象デバイスの上限</summary>
        public string CamVersionUpper { get; set; }
        /// <summary>対象アプリの下限</summary>
        public string AplVersionLower { get; set; }
        /// <summary>対象アプリの上限</summary>
        public string AplVersionUpper { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExtAppRestrictData()
        {
            // Every field starts as an empty string rather than null, so a fresh instance can be
            // compared or lowercased without a null check.
            this.TargetType = string.Empty;
            this.AplType = string.Empty;
            this.InstallType = string.Empty;
            this.MessageID = string.Empty;
            this.MsgInsertVersion = string.Empty;
            this.CamVersionLower = string.Empty;
            this.CamVersionUpper = string.Empty;
            this.AplVersionLower = string.Empty;
            this.AplVersionUpper = string.Empty;
        }
    }
}
