namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 機器登録・IP設定で使う定数
    /// </summary>
    public static class Constant
    {
        /// <summary>
        /// 対応レベル SL2（DevSettingData.SupportedLevel、DeviceInfoBasic.EncoderFactor.DEVICE_VER_2_FACTOR）
        /// </summary>
        public const int SUPLEVEL_2 = (int)AcCommon.DeviceInfoBasic.EncoderFactor.DEVICE_VER_2_FACTOR;

        /// <summary>
        /// 項目ID 10388: HTTPのみか（<see cref="Define.ItemID.IsHttpOnly"/>）
        /// </summary>
        public const int SettingID10388 = (int)Define.ItemID.IsHttpOnly;
    }
}
