namespace Lorvolin.Bus.AdminConsole.dbAccess
{
    /// <summary>
    /// 機種テーブル（t_model_info）の列値と、テーブルにない場合の既定値
    /// </summary>
    public static class AcDevSetting
    {
        /// <summary>
        /// 対応レベル（t_model_info.supportlevel）のうち、設定対象外のもの。
        /// The other levels are DevSettingModelInfo.DevInfo.ServiceLevelResolveType.
        /// </summary>
        public enum EN_CameraSupportLevel
        {
            /// <summary>未対応</summary>
            EN_AcCrSupNon = 0,
            /// <summary>モニターのみ</summary>
            EN_AcCrSupMonitorOnly = 1,
        }

        /// <summary>
        /// 機種テーブルで特別に扱うカメラ機種番号
        /// </summary>
        public enum ModelCamera
        {
            /// <summary>旧PTZカメラ（PTZ相当の機種の設定範囲・初期値の代表。機種テーブルにない場合は使わない）</summary>
            EN_AcCrMIscAWHE_Old = 110,
        }

        /// <summary>
        /// ファームウェア更新の待ち時間の既定値[s]（t_model_info.timer_internal がない場合）
        /// </summary>
        public enum EN_FirmVerUpWaitTime
        {
            /// <summary>カメラ</summary>
            EN_FirmVerWaitCam = 600,
            /// <summary>レコーダー</summary>
            EN_FirmVerWaitRec = 900,
            /// <summary>デコーダー</summary>
            EN_FirmVerWaitDec = 601,
        }

        /// <summary>
        /// ファームウェアの送信方式（t_model_info.upload_type）
        /// </summary>
        public enum EN_FirmVerUpType
        {
            /// <summary>FTP（既定）</summary>
            EN_FirmVerUpTypeFTP = 0,
        }
    }
}
