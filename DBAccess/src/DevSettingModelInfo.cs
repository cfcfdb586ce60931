namespace Lorvolin.Bus.AdminConsole.dbAccess
{
    /// <summary>
    /// 機器設定データを作るときの機器種別と対応レベル
    /// </summary>
    public static class DevSettingModelInfo
    {
        /// <summary>
        /// 対象機器の情報
        /// </summary>
        public static class TargetMasterInfo
        {
            /// <summary>
            /// 機器種別（AcCommon.SystemAdmin.eSaDeviceKinds と同じ値、ツインは別）
            /// </summary>
            public enum EN_TargetModelKind
            {
                /// <summary>レコーダー</summary>
                EN_TargetModelKindRecorder = 0,
                /// <summary>カメラ</summary>
                EN_TargetModelKindCamera = 1,
                /// <summary>ツイン</summary>
                EN_TargetModelKindTwin = 2,
                /// <summary>デコーダー</summary>
                EN_TargetModelKindDecoder = 3,
            }
        }

        /// <summary>
        /// 機器の情報
        /// </summary>
        public static class DevInfo
        {
            /// <summary>
            /// 対応レベル（t_model_info.supportlevel。0 未対応と 1 モニターのみは AcDevSetting.EN_CameraSupportLevel）
            /// </summary>
            public enum ServiceLevelResolveType
            {
                /// <summary>略対応（旧PTZカメラの値を使う）</summary>
                EN_ServiceLevelLow = 2,
                /// <summary>PTZ相当（旧PTZカメラの値を使う）</summary>
                EN_ServiceLevelPTZ = 3,
                /// <summary>対応（機種の値を使う）</summary>
                EN_ServiceLevelHigh = 4,
            }
        }
    }
}
