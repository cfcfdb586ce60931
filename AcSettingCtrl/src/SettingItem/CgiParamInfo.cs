namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl.SettingItem
{
    /// <summary>
    /// CGIパラメータ情報。
    /// One row of the CGI parameter tables: the CGI parameter name and the value text that stand
    /// for one value of a setting item.
    /// </summary>
    public class CgiParamInfo
    {
        #region プロパティ

        /// <summary>CGI (or setdata) parameter name.</summary>
        public string CgiParamName { get; set; } = string.Empty;

        /// <summary>Item value this row stands for (-2 = any value, sent as text).</summary>
        public int CgiParamValue { get; set; } = -1;

        /// <summary>Text of the value in the CGI (or setdata).</summary>
        public string CgiValueName { get; set; } = string.Empty;

        /// <summary>Common property (DeviceProperty value), -1 when none.</summary>
        public int DeviceProperty { get; set; } = -1;

        /// <summary>Per-channel property (DevicePropertyCh value), -1 when none.</summary>
        public int DevicePropertyCh { get; set; } = -1;

        /// <summary>CGI kind (key of CgiCreate.CgiKindTable), -1 when none.</summary>
        public int CgiParamKinds { get; set; } = -1;

        /// <summary>Channel of a setdata row: 0 the device itself, n the extra channel n-1 (channel n+1 of the device).</summary>
        public int ChNo { get; set; }

        #endregion
    }
}
