namespace Lorvolin.Bus.AdminConsole.AcCommon.Const
{
    /// <summary>
    /// 初期化要求の設定
    /// </summary>
    public static class AdReqSetMgr
    {
        /// <summary>
        /// 初期化の種類
        /// </summary>
        public enum InitializeSetKind
        {
            /// <summary>システム設定の初期化</summary>
            eInit_System = 0,
            /// <summary>レイアウトの初期化</summary>
            eInit_Layout = 1,
            /// <summary>全ログの初期化</summary>
            eInit_AllLogs = 2,
            /// <summary>アラームログの初期化</summary>
            eInit_AlarmLogs = 3,
            /// <summary>ユーザー別ログの初期化</summary>
            eInit_ByUsrLogs = 4,
            /// <summary>工場出荷状態に戻す</summary>
            eInit_FactoryDefault = 5,
        }
    }
}
