namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ツールの設定
    /// </summary>
    public static class AdminConsoleConfig
    {
        /// <summary>
        /// 言語（OptionData.Language、AcCommon.WordingCtrl.LanguageType と同じ番号）
        /// </summary>
        public enum Languages
        {
            /// <summary>日本語</summary>
            Japanese = (int)AcCommon.WordingCtrl.LanguageType.Japanese,
            /// <summary>英語</summary>
            English = (int)AcCommon.WordingCtrl.LanguageType.ENGLISH,
            /// <summary>フランス語</summary>
            French = (int)AcCommon.WordingCtrl.LanguageType.French,
            /// <summary>イタリア語</summary>
            Italian = (int)AcCommon.WordingCtrl.LanguageType.Italian,
            /// <summary>ドイツ語</summary>
            German = (int)AcCommon.WordingCtrl.LanguageType.German,
            /// <summary>スペイン語</summary>
            Spanish = (int)AcCommon.WordingCtrl.LanguageType.Spanish,
            /// <summary>ロシア語</summary>
            Russian = (int)AcCommon.WordingCtrl.LanguageType.Russian,
            /// <summary>中国語（簡体字）</summary>
            Simple_Chinese = (int)AcCommon.WordingCtrl.LanguageType.S_CHINESE,
            /// <summary>ポルトガル語</summary>
            Portuguese = (int)AcCommon.WordingCtrl.LanguageType.Portuguese,
        }
    }
}
