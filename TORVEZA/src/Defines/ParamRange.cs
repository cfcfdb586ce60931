namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 入力値の範囲
    /// </summary>
    public static class ParamRange
    {
        /// <summary>
        /// 入力制限ID（Utility.CreateInputLimit）
        /// </summary>
        public static class ID
        {
            /// <summary>IPアドレス入力欄（オクテットの最小・最大は呼出し側で設定する）</summary>
            public const int Any = (int)Define.ItemID.IpAddr_InputLimit;
            /// <summary>1-65535 の整数（ポート番号）</summary>
            public const int IntegerAdmin1_65535 = (int)Define.ItemID.PortNumber_InputLimit;
        }

        /// <summary>
        /// 範囲チェックの結果（CheckParam.ProtocolPortNum の戻り値: 0 使用可、1 予約ポート）
        /// </summary>
        public enum Result
        {
            /// <summary>使用できる</summary>
            Success = 0,
        }
    }
}
