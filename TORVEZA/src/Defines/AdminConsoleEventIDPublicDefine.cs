namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 機器一覧付きサブウィンドウ（DeviceListSubWindowViewModel）が載せた画面から受けるイベントID
    /// </summary>
    public enum AdminConsoleEventIDPublicDefine
    {
        /// <summary>OK（画面を閉じる通知。検出結果画面の『次へ』が上げる TORVEZA_EventID.DetectResultView_Next）</summary>
        WindowClose = 1082,
        /// <summary>選択の変更で上部の説明文を更新（TORVEZA_EventID.DeviceListSubWindow_ChangeTopText）</summary>
        DeviceSelect = 1048,
    }
}
