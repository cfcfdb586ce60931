namespace Lorvolin.Bus.AdminConsole.IProSetting.Common
{
    /// <summary>
    /// iPro設定ツール共通の文言ID(words_IProSetting.csv)
    /// </summary>
    public class Common
    {
        #region enum宣言
        /// <summary>
        /// 文言ID
        /// </summary>
        public enum WordID
        {
            /// <summary>表示スケールが100%でない場合に、2つ以上の設定画面の表示が崩れることの警告</summary>
            mfc_iPro_over_two_warning = 60505,
        }
        #endregion
    }
}
