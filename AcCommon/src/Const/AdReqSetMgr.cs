namespace Lorvolin.Bus.AdminConsole.AcCommon.Const
{
    /// <summary>
    /// 初期化要求の設定
    /// </summary>
    public static class AdReqSetMgr
    {
        /// <summary>
        /// 初期化の種類。値は MainController.StartInitializeSetting に渡る保守モードの番号
        /// （TORVEZA の AC.PSS.InitMode / AcForms.BtnReqID と同じ：0 バックフォーカス、1 設定、
        /// 2 Webキャッシュ、3 全て、4 全て（システムログ含む）、5 再起動、6 リセット）。
        /// 各メンバーは MainController のイベント処理で初期化画面のボタン（TORVEZA_EventID.Initialize_*、
        /// 1086-1091）の case が渡す種類なので、そのボタンの意味の番号を持つ。
        /// </summary>
        public enum InitializeSetKind
        {
            /// <summary>システム設定の初期化（1086『設定データの初期化』→ 1 設定）</summary>
            eInit_System = 1,
            /// <summary>レイアウトの初期化（1091『カメラ再起動』→ 5 再起動）</summary>
            eInit_Layout = 5,
            /// <summary>全ログの初期化（1089『オートフォーカス』→ 0 バックフォーカス）</summary>
            eInit_AllLogs = 0,
            /// <summary>アラームログの初期化（1088『設定データとHTMLの初期化』→ 3 全て）</summary>
            eInit_AlarmLogs = 3,
            /// <summary>ユーザー別ログの初期化（1090『位置補正（リフレッシュ）』→ 6 リセット）</summary>
            eInit_ByUsrLogs = 6,
            /// <summary>工場出荷状態に戻す（1087『HTMLの初期化』→ 2 Webキャッシュ）</summary>
            eInit_FactoryDefault = 2,
        }
    }
}
