namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// 装置操作の基本の詳細コード
    /// </summary>
    public enum DllBaseError
    {
        /// <summary>処理成功</summary>
        SuccessProcess = 0,
    }
}
