namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// オプション保存先画面（OptionSavePathViewModel）の項目ID（値は <see cref="Define.ItemID"/>）
    /// </summary>
    public static class UserItemID
    {
        /// <summary>画像の保存先フォルダ（10041）</summary>
        public const int ImageSaveFolderPath = (int)Define.ItemID.OptionSavePath_SaveInfoPath;
        /// <summary>保存する画像の解像度（10042）</summary>
        public const int RecordSavedResolution = (int)Define.ItemID.OptionResolution;
        /// <summary>メッセージボックスのライト/ダークテーマ（IBaseTheme）</summary>
        public const int MessageBoxTheme = (int)Define.ItemID.ThemeColor;
    }
}
