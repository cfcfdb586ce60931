namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 拡張ソフトウェアの処理種別
    /// </summary>
    public enum ProcessExtSoftType
    {
        /// <summary>拡張ソフトのインストール</summary>
        EXT_SOFT_INSTALL = 0,
        /// <summary>キー発行</summary>
        EXT_KEY_ISSUE = 1,
        /// <summary>キー登録</summary>
        EXT_KEY_ENTRY = 2,
        /// <summary>拡張ソフトのアンインストール</summary>
        EXT_SOFT_UNINSTALL = 3,
        /// <summary>パートナーアプリのキー発行</summary>
        EXT_PARTNER_KEY_ISSUE = 4,
        /// <summary>パートナーアプリのインストール</summary>
        PARTNER_APP_INSTALL = 5,
    }
}
