namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// ファームウェア更新処理のエラークラス
    /// </summary>
    public enum DevErrMain
    {
        /// <summary>入力チェックエラー</summary>
        InputCheck = 6201,
    }
}
