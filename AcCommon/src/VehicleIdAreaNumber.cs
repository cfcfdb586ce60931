namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// ナンバー認識結果のエリア番号
    /// </summary>
    public enum VehicleIdAreaNumber
    {
        /// <summary>エリア1</summary>
        AREA1 = 1,
        /// <summary>エリア2</summary>
        AREA2 = 2,
    }
}
