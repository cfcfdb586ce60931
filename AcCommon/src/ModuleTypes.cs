namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 処理結果コードを作るモジュールの種類。
    /// Error classes are split by module: the device modules use the classes 1000–29999 and
    /// 40000–65535, the file modules 30000–39999. The success class 200 belongs to every module.
    /// </summary>
    public enum ModuleTypes
    {
        /// <summary>装置制御（AcRecCamCtrl）</summary>
        AcRecCamCtrl = 0,
        /// <summary>装置SDKのエラー</summary>
        ErrSdk_DEVICE = 1,
        /// <summary>ファイル入出力（AcFileIO）</summary>
        AcFileIO = 2,
        /// <summary>ファイルSDKのエラー</summary>
        ErrSdk_FILE = 3,
    }
}
