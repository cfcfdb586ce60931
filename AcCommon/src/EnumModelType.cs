namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 機器種別コード（DevSettingData.ModelType と比較）
    /// </summary>
    public enum EnumModelType
    {
        /// <summary>レコーダー</summary>
        RECORDER = (int)SystemAdmin.DevType.Recorder,
    }
}
