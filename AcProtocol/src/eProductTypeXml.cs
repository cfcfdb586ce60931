namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// 製品タイプ（機種名から求める機種番号。認識できない場合は UNDEFINED）
    /// </summary>
    public enum eProductTypeXml
    {
        /// <summary>未定義（機種名が認識できない）</summary>
        UNDEFINED = -1,
    }
}
