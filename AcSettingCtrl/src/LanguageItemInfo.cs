namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    /// <summary>
    /// 文言項目。
    /// One dropdown entry: the text shown and the value it stands for.
    /// </summary>
    public class LanguageItemInfo
    {
        #region コンストラクタ

        /// <summary>Creates an entry.</summary>
        public LanguageItemInfo(string valueStr, int value)
        {
            ValueStr = valueStr;
            Value = value;
        }

        #endregion

        #region プロパティ

        /// <summary>Text shown.</summary>
        public string ValueStr { get; set; }

        /// <summary>Value of the entry.</summary>
        public int Value { get; set; }

        #endregion
    }
}
