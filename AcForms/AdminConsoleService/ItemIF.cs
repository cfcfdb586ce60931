namespace Lorvolin.Bus.AdminConsole.AdminConsoleService
{
    #region enum宣言
    /// <summary>
    /// 設定入力欄の種類(SettingInputCtrl.ItemKind)
    /// 値は SettingInputCtrl.ControlKind と同じ番号。
    /// </summary>
    public enum ItemIF
    {
        /// <summary>コンボボックス</summary>
        ITEM_COMBO = 0,
        /// <summary>文字列の入力欄</summary>
        ITEM_STRING = 1,
        /// <summary>パスワード</summary>
        ITEM_PASSWDBOX = 2,
        /// <summary>日時</summary>
        ITEM_DATETIME = 5,
        /// <summary>サマータイム</summary>
        ITEM_SUMMERTIME = 6,
        /// <summary>ビットレート</summary>
        ITEM_BITRATE = 7,
        /// <summary>マルチキャストアドレス</summary>
        ITEM_MULTICAST = 8,
        /// <summary>チェックボックス</summary>
        ITEM_CHECKBOX = 9,
    }
    #endregion
}
