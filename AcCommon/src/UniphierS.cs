namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// カメラのUniPhier-S系（エッジ系）種別。None は「エッジ系以外」。
    /// </summary>
    public enum UniphierS
    {
        /// <summary>エッジ系以外</summary>
        None = 0,
        /// <summary>UniPhier-S 第1世代</summary>
        S1 = 1,
        /// <summary>UniPhier-S 第2世代</summary>
        S2 = 2,
    }
}
