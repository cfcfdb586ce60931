namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 特殊制御するNXレコーダーの機種番号と機器種別コード
    /// </summary>
    public static class ModelSpCtrl
    {
        /// <summary>NXレコーダーの機器種別コード（DevSettingData.ModelType）</summary>
        public const int TypeNX = (int)SystemAdmin.DevType.Recorder;

        /// <summary>NXレコーダー 1ch</summary>
        public const int NX_1CH = (int)SystemAdmin.ModelRecorder.NX_1CH;

        /// <summary>NXレコーダー 4ch</summary>
        public const int NX_4CH = (int)SystemAdmin.ModelRecorder.NX_4CH;

        /// <summary>NXレコーダー 8ch</summary>
        public const int NX_8CH = (int)SystemAdmin.ModelRecorder.NX_8CH;

        /// <summary>NXレコーダー 16ch</summary>
        public const int NX_16CH = (int)SystemAdmin.ModelRecorder.NX_16CH;

        /// <summary>NXレコーダー 32ch</summary>
        public const int NX_32CH = (int)SystemAdmin.ModelRecorder.NX_32CH;
    }
}
