/*
 * Integer word IDs for screen and message text. The constants carry no logic; they are only values
 * passed to the wording lookup.
 */
namespace Lorvolin.Bus.AdminConsole.IProSetting.Common
{
    /// <summary>
    /// 画面・メッセージの文言ID(words_IProSetting.csv)
    /// 名前の I の後の数字は画面番号、rXcY は画面上の行・列。値は 画面番号×10000 + 行×100 + 列、
    /// 8桁の番号はそのまま文言IDとする。
    /// </summary>
    public static class WinMsgCode
    {
        #region Const
        /// <summary>ICT管理ビューアー(ウィンドウタイトル)</summary>
        public const int I11130047_billboard = 11130047;
        /// <summary>CSVファイル保存ダイアログのフィルター</summary>
        public const int I11160014_SaveCsvfileSelect = 11160014;
        /// <summary>IPアドレス(見出し)</summary>
        public const int I11114_LabelIpAddress = 111140000;
        /// <summary>確認画面のタイトル</summary>
        public const int I12112_ConfirmationConfirmationTitle = 121120000;

        // 認証情報確認結果の見出し
        public const int I12112_r2c9_AuthInfo_LabelEq = 121120209;
        /// <summary>
        /// Worked from the rule: screen 12112, row 2, column 10 gives 12112 × 10000 + 2 × 100 + 10
        /// = 121120210.
        /// </summary>
        public const int I12112_r2c10_AuthInfo_LabelEq = 121120210;
        public const int I12112_r2c11_AuthInfo_LabelEq = 121120211;
        public const int I12112_r3c2_AuthInfo_LabelEq = 121120302;
        public const int I12112_r3c4_AuthInfo_LabelSelect = 121120304;
        public const int I12112_r3c9_AuthInfo_LabelEq = 121120309;
        public const int I12112_r3c11_AuthInfo_LabelEq = 121120311;
        public const int I12112_r8c2_AuthInfo_LabelEq = 121120802;
        public const int I12112_r8c4_AuthInfo_LabelEq = 121120804;
        public const int I12112_r8c7_AuthInfo_LabelEq = 121120807;
        public const int I12112_r8c10_AuthInfo_LabelEq = 121120810;
        public const int I12112_r8c13_AuthInfo_LabelEq = 121120813;
        public const int I12112_r8c16_AuthInfo_LabelEq = 121120816;
        /// <summary>
        /// Row 8, column 19 gives 121120000 + 800 + 19 = 121120819; a column stays below 100 so it
        /// never carries into the row digits.
        /// </summary>
        public const int I12112_r8c19_AuthInfo_LabelEq = 121120819;
        #endregion
    }
}
