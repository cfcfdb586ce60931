namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    /// <summary>
    /// 調整アドバイス情報。
    /// One measure of the plate capture advice: its value, its rating colour ("1" best, "2" better,
    /// "3" not good) and the advice text.
    /// </summary>
    public class LprAdviceInfo
    {
        #region プロパティ

        /// <summary>Measured value (rate or count) as text.</summary>
        public string Value { get; set; } = string.Empty;

        /// <summary>Rating: "1" blue (best), "2" orange, "3" red.</summary>
        public string Color { get; set; } = string.Empty;

        /// <summary>Advice text.</summary>
        public string Advice { get; set; } = string.Empty;

        /// <summary>Result folder the measure was taken from.</summary>
        public string ProjectName { get; set; } = string.Empty;

        #endregion
    }
}
