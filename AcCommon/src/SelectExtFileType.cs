namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 選択した拡張ソフトファイルの種類（値は ProcessExtSoftType の対応する処理と同じ）
    /// </summary>
    public enum SelectExtFileType
    {
        /// <summary>インストールファイル</summary>
        installFileType = (int)ProcessExtSoftType.EXT_SOFT_INSTALL,
        /// <summary>キー発行ファイル</summary>
        keyFileType = (int)ProcessExtSoftType.EXT_KEY_ISSUE,
        /// <summary>キー登録ファイル</summary>
        keyEntryFileType = (int)ProcessExtSoftType.EXT_KEY_ENTRY,
        /// <summary>アンインストール</summary>
        uninstallFileType = (int)ProcessExtSoftType.EXT_SOFT_UNINSTALL,
    }
}
