namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 機器種別コード（DevSettingData.ModelType と比較する）
    /// </summary>
    public static class ModelTypeDefine
    {
        /// <summary>レコーダー</summary>
        public const int _ModelTypeRecorder = (int)SystemAdmin.DevType.Recorder;

        /// <summary>カメラ</summary>
        public const int _ModelTypeCamera = (int)SystemAdmin.DevType.Camera;
    }
}
