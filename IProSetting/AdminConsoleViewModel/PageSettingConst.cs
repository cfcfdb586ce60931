namespace Lorvolin.Bus.AdminConsole.ViewModel
{
    /// <summary>
    /// 設定ページの定数
    /// </summary>
    public static class PageSettingConst
    {
        #region Const
        /// <summary>ファイル選択ダイアログの種類: インストールファイル</summary>
        public const int FILE_TYPE_INSTALL = 0;
        /// <summary>ファイル選択ダイアログの種類: 特定設定規格データファイル</summary>
        public const int FILE_TYPE_SPECIFIC_SETTING = 1;
        #endregion
    }
}
