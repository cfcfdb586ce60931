namespace Lorvolin.Bus.AdminConsole.AC2Common
{
    /// <summary>
    /// 入力チェックのメッセージの文言ID
    /// </summary>
    public static class WordIds
    {
        #region Const
        /// <summary>送信が許可されていない(予約済みの)番号です</summary>
        public const int MESSAGE_ID_11150054 = 11150054;
        /// <summary>入力形式が正しくありません</summary>
        public const int MESSAGE_ID_11150055 = 11150055;
        #endregion
    }
}
