namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 機器付き処理中画面（WordModel_ProgressWithDeviceWindowView）の文言ID
    /// </summary>
    public enum eResouceId
    {
        /// <summary>キャンセル中...</summary>
        IDS_SELF_WINDOW_PROGRESS_DEVICE_10002 = 13981401,
        /// <summary>キャンセルしました</summary>
        IDS_SELF_WINDOW_PROGRESS_DEVICE_10003 = 13981402,
        /// <summary>開始日時</summary>
        IDS_SELF_WINDOW_PROGRESS_DEVICE_10027 = 13981403,
        /// <summary>終了日時</summary>
        IDS_SELF_WINDOW_PROGRESS_DEVICE_10028 = 13981404,
        /// <summary>完了数</summary>
        IDS_SELF_WINDOW_PROGRESS_DEVICE_10029 = 13981405,
        /// <summary>待機中</summary>
        IDS_SELF_WINDOW_PROGRESS_DEVICE_10032 = 13981406,
        /// <summary>ダウンロード中</summary>
        IDS_SELF_WINDOW_PROGRESS_DEVICE_10033 = 13981407,
        /// <summary>開始（MainController.WordIds.BtnStartText）</summary>
        IDS_CP_12005 = 13700013,
        /// <summary>キャンセル</summary>
        IDS_CP_12006 = 13981408,
        /// <summary>完了</summary>
        IDS_CP_12007 = 13981409,
        /// <summary>しばらくお待ちください</summary>
        IDS_SM_00005 = 13981410,
    }
}
