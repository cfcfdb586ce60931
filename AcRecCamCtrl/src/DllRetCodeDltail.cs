namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// 装置操作の戻り値の詳細コード（DeviceCtrl.MakeDllRetCode の詳細部）
    /// </summary>
    public enum DllRetCodeDltail
    {
        /// <summary>認証失敗（HTTP 401）</summary>
        HTTP_STATUS_UNAUTHORIZED = 401,
        /// <summary>同じファームウェアバージョンのため更新しなかった（成功扱い）</summary>
        CGIERROR_FIRM_UPDATE = 5040,
        /// <summary>JPEG画像の取得に失敗した</summary>
        JPEG_GET_FAIL = 5041,
        /// <summary>再起動後に復帰しなかった（PTZドライバ切替の失敗）</summary>
        REBOOT_BOOT_ERROR = 5042,
        /// <summary>ONVIF拡張の対象外機種</summary>
        ONVIF_NO_TARGET_EXTENSION = 5045,
        /// <summary>コマンドの対象外機種</summary>
        COMMAND_NO_TARGET = 5046,
        /// <summary>キャンセルされた</summary>
        REBOOT_CONFIRM_CANCEL = 5059,
    }
}
