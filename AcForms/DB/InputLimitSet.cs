namespace Lorvolin.Bus.AdminConsole.AcForms.DB
{
    /// <summary>
    /// 入力制限テーブルのID(値は設定項目ID Define.ItemID の Login_User_InputLimit / Login_Password_InputLimit)
    /// </summary>
    public class InputLimitSet
    {
        #region enum宣言
        /// <summary>
        /// 拡張ソフトのログイン画面の入力欄
        /// </summary>
        public enum CTRL
        {
            /// <summary>登録ID(ユーザー名)</summary>
            USER_NAME = 10352,
            /// <summary>パスワード</summary>
            PASSWORD = 10353,
        }
        #endregion
    }
}
