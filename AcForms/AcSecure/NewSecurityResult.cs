namespace Lorvolin.Bus.AdminConsole.AcSecure
{
    /// <summary>
    /// セキュリティ(認証)対応レベルの判定結果
    /// </summary>
    public class NewSecurityResult
    {
        #region enum宣言
        /// <summary>
        /// カメラが対応する認証レベル(DevSettingData.SupportedLevel と比べる)
        /// </summary>
        public enum LEVEL
        {
            /// <summary>一般ユーザーで設定できる</summary>
            LEVEL1_USER = 1,
            /// <summary>管理者で設定できる</summary>
            LEVEL2_ADMIN = 2,
            /// <summary>拡張管理者(強化セキュリティ)</summary>
            LEVEL3_ADMINEX = 3,
        }
        #endregion
    }
}
