namespace Lorvolin.Bus.AdminConsole.IProSetting.Enums
{
    #region enum宣言
    /// <summary>
    /// オンサイト学習の設定メモ(フライアウト)に表示する説明の種類
    /// </summary>
    public enum CategoryTypeT
    {
        /// <summary>カメラ接続時の手順</summary>
        Connction,
        /// <summary>カメラ未接続時(オフライン)の手順</summary>
        Un_Connction,
        /// <summary>デモ(解析)の手順</summary>
        Demo,
    }
    #endregion
}
