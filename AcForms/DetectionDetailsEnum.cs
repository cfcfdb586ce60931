using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.AcForms
{
    #region enum宣言
    /// <summary>
    /// 機器検出の結果の詳細コード(戻り値の詳細部分)
    /// </summary>
    public enum DetectionDetailsEnum
    {
        /// <summary>応答なし(そのアドレスに機器がない)</summary>
        Nodevices = SettingDefine.ERR_CODE_ICMP_TIMEOUT,
    }
    #endregion
}
