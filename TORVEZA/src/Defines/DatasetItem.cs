namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// オプション画面のデータ項目
    /// </summary>
    public static class DatasetItem
    {
        /// <summary>
        /// オプション画面（OptionMainViewModel / OptionGeneralViewModel）の項目ID
        /// （値は <see cref="Define.ItemID"/>。MainController.OpenOptionMain が同じ番号で渡す）
        /// </summary>
        public enum ItemOption
        {
            /// <summary>言語の選択ID</summary>
            LanguageSelId = (int)Define.ItemID.OptionGeneral_LangValue,
            /// <summary>連携ブラウザの選択ID</summary>
            CoopBrowserSelId = (int)Define.ItemID.OptionGeneral_BrowserValue,
            /// <summary>文字サイズの選択ID</summary>
            FontSizeSelId = (int)Define.ItemID.OptionGeneral_FontSizeValue,
            /// <summary>テーマカラーの選択ID</summary>
            ThemeColorSelId = (int)Define.ItemID.OptionGeneral_ColorValue,
            /// <summary>各ページのビューモデル（Dictionary&lt;string, ViewModelBase&gt;）</summary>
            viewmodelList = (int)Define.ItemID.ViewModelDictionary,
            /// <summary>ライト/ダークテーマ（IBaseTheme）</summary>
            ThemeLorD = (int)Define.ItemID.ThemeColor,
        }
    }
}
