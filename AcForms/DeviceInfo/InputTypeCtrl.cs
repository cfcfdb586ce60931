namespace Lorvolin.Bus.AdminConsole.AcForms.DeviceInfo
{
    /// <summary>
    /// 設定項目の入力コントロールの種類(DevSettingData.GetItemInputType が返す値)
    /// 値は DevSettingData.DevicePropertyInputType と同じ順。
    /// </summary>
    public static class InputTypeCtrl
    {
        #region Const
        /// <summary>コンボボックス</summary>
        public const int ComboboxControlTyoe = 0;
        /// <summary>数値・文字の入力欄</summary>
        public const int InputControlType = 1;
        /// <summary>パスワード入力欄</summary>
        public const int PasswordControlType = 2;
        /// <summary>テキスト(マスキング名など)</summary>
        public const int TextControlType = 3;
        /// <summary>サマータイム</summary>
        public const int SummerTimeType = 4;
        #endregion
    }
}
