namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 共通入力項目の識別子（入力制限の種類として渡す）
    /// </summary>
    public static class ItCommWord
    {
        /// <summary>入力項目</summary>
        public const int WID_PASSWORD = 13980501;
        /// <summary>入力項目</summary>
        public const int WID_PORT_NO = 13980502;
        /// <summary>入力項目</summary>
        public const int WID_USERNAME = 13980503;
    }
}
