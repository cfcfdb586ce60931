namespace Lorvolin.Bus.AdminConsole.IProSetting.Common
{
    /// <summary>
    /// iPro設定ツールの文言ID(words_IProSetting.csv)
    /// </summary>
    public class Janis
    {
        #region enum宣言
        /// <summary>
        /// 文言ID
        /// </summary>
        public enum WordID
        {
            /// <summary>拡大表示画面のタイトル({0}カテゴリ名 {1}機種名 {2}バージョン)</summary>
            mfc_img_pre = 60501,
            /// <summary>表示スケールが100%でない場合の警告タイトル</summary>
            wn_do_ope_sca100 = 60502,
            /// <summary>カメラの最大起動数に達した場合の警告タイトル</summary>
            wn_camControl_max_warning = 60503,
            /// <summary>ツール起動中の進捗表示</summary>
            wn_port_ini = 60504,
        }
        #endregion
    }
}
