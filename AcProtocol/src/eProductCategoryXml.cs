namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// 製品カテゴリ（機種名から求める機器種別。値は AcCommon.SystemAdmin.eSaDeviceKinds と同じ）
    /// </summary>
    public enum eProductCategoryXml
    {
        /// <summary>未定義（機種名が認識できない）</summary>
        UNDEFINED = -1,
        /// <summary>カメラ</summary>
        CAM = 1,
    }
}
