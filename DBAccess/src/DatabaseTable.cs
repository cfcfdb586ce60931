namespace Lorvolin.Bus.AdminConsole.dbAccess
{
    /// <summary>
    /// データベースの列値の定義（t_model_info.model_types の値）
    /// </summary>
    public static class DatabaseTable
    {
        /// <summary>
        /// 機器種別（t_model_info.model_types）
        /// </summary>
        public enum DeviceKinds
        {
            /// <summary>カメラ</summary>
            Camera = 0,
            /// <summary>STBカメラ</summary>
            STBCamera = 1,
            /// <summary>レコーダー</summary>
            Recorder = 2,
        }

        /// <summary>
        /// カメラの種類（t_model_info.model_types のうちカメラの値）
        /// </summary>
        public enum ModelCamTypes
        {
            /// <summary>内蔵型カメラ</summary>
            Internal = 0,
            /// <summary>STBカメラ</summary>
            STBCamera = 1,
        }
    }
}
