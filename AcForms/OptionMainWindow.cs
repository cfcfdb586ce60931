namespace Lorvolin.Bus.AdminConsole.AcForms
{
    /// <summary>
    /// オプション画面の定義
    /// </summary>
    public class OptionMainWindow
    {
        #region enum宣言
        /// <summary>
        /// 動作モード(OptionData.ActionMode。0:ベーシック、1:プロフェッショナル)
        /// </summary>
        public enum ACTION_MODE
        {
            /// <summary>レコーダー組み込みモード</summary>
            EMBEDED_RECODER = 2,
        }
        #endregion
    }
}
