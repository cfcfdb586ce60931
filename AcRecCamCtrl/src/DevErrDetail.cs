namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// ファームウェア更新処理の詳細コード（経過と入力チェック）
    /// </summary>
    public enum DevErrDetail
    {
        /// <summary>更新ファイルを送信し、適用待ち（進捗10%）</summary>
        UpgradeApply_WaitReady = 6301,
        /// <summary>更新後の再接続が完了（進捗90%）</summary>
        Upgrade_Starting = 6302,
        /// <summary>NXレコーダーとNXカメラの同時更新数の制限</summary>
        Input_FirmVerupLimitCountNxCamMix = 6303,
    }
}
