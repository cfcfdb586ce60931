/*
 * Collects the admin console's message wording IDs in one enum, where each member's value is the
 * number in its name, so casting a member to int gives the ID to look up.
 */
namespace Lorvolin.Bus.AdminConsole.AcForms
{
    /// <summary>
    /// 管理コンソール画面の文言ID
    /// </summary>
    public class AcWord
    {
        #region enum宣言
        /// <summary>
        /// メッセージの文言ID(名前の数字が文言ID)
        /// </summary>
        public enum MSGID
        {
            /// <summary>ICT管理ビューアー(確認・情報のタイトル)</summary>
            L_WORD_ID_11130047 = 11130047,
            /// <summary>エラーのタイトル</summary>
            L_WORD_ID_11130050 = 11130050,
            /// <summary>
            /// Members without a description follow the same rule: the value equals the digits in
            /// the name.
            /// </summary>
            L_WORD_ID_11150001 = 11150001,
            L_WORD_ID_11150120 = 11150120,
            L_WORD_ID_13070001 = 13070001,
            L_WORD_ID_13080001 = 13080001,
            L_WORD_ID_13090001 = 13090001,
            L_WORD_ID_13090020 = 13090020,
            L_WORD_ID_13100002 = 13100002,
            L_WORD_ID_13100018 = 13100018,
            /// <summary>マルチ画面1CH目の表示ストリームが設定されていない警告({0}カメラ一覧)</summary>
            L_WORD_ID_13100019 = 13100019,
            L_WORD_ID_13150013 = 13150013,
        }
        #endregion
    }
}
