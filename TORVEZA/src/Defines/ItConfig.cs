namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 再検出画面（DetectReChallengeViewModel）の項目ID。値は MainModel.GetItemData_DetectReChallengeView
    /// が使う AcForms.DeviceInitInfoIndex と同じ。
    /// </summary>
    public static class ItConfig
    {
        /// <summary>HTTPSで接続する（bool）</summary>
        public const int DECT_SYSTEM_HTTPS_FLAG = (int)AcForms.DeviceInitInfoIndex.SearchIpHttpConnect;
        /// <summary>HTTPポート番号（文字列）</summary>
        public const int DECT_HTTP_PORT = (int)AcForms.DeviceInitInfoIndex.SearchIpPortNoHttp;
        /// <summary>HTTPSポート番号（文字列）</summary>
        public const int DECT_HTTPS_PORT = (int)AcForms.DeviceInitInfoIndex.SearchIpPortNoHttps;
        /// <summary>コンテンツダウンロード対象（bool）</summary>
        public const int DECT_CONTENT_USE = (int)AcForms.DeviceInitInfoIndex.UseAuthContents;
        /// <summary>カメラのユーザー名</summary>
        public const int DECT_CAMERA_USER_NAME = (int)AcForms.DeviceInitInfoIndex.SearchIpCameraID;
        /// <summary>カメラのパスワード（SecureString）</summary>
        public const int DECT_CAMERA_USER_PASS = (int)AcForms.DeviceInitInfoIndex.SearchIpCameraPW;
        /// <summary>レコーダーのユーザー名</summary>
        public const int DECT_RECORDER_USER_NAME = (int)AcForms.DeviceInitInfoIndex.SearchIpNVR_ID;
        /// <summary>レコーダーのパスワード（SecureString）</summary>
        public const int DECT_RECORDER_USER_PASS = (int)AcForms.DeviceInitInfoIndex.SearchIpNVR_PW;
        /// <summary>見つからなかった機器も一覧に出す（bool）</summary>
        public const int DECT_NOT_TARGETL_USE = (int)AcForms.DeviceInitInfoIndex.NoFindTargetOutPutList;
        /// <summary>HTTPのみで検出する（bool）</summary>
        public const int DECT_HTTPORHTTPS = (int)AcForms.DeviceInitInfoIndex.DetectHttpOnly;
    }
}
