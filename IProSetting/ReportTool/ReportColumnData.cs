/*
 * Immutable list cell at a zero-based column, built either as a heading with bold and centering
 * flags on white or as a value with a chosen background. Like ReportCellData, it keeps the
 * background as packed ARGB and rebuilds the Color on read.
 */
using System.Windows.Media;

namespace Lorvolin.Bus.AdminConsole.ReportTool
{
    /// <summary>
    /// 機器一覧の1列分のセル(見出しまたは1機器の値)
    /// </summary>
    public class ReportColumnData
    {
        #region コンストラクター
        /// <summary>
        /// コンストラクター(見出し用。背景は白)
        /// </summary>
        /// <param name="column">列(0始まり)</param>
        /// <param name="text">表示文字列</param>
        /// <param name="isBold">太字にする</param>
        /// <param name="isCenter">中央揃えにする</param>
        public ReportColumnData(int column, string text, bool isBold, bool isCenter)
        {
            Column = column;
            // A null text becomes an empty string, so Text is never null.
            Text = text ?? string.Empty;
            IsBold = isBold;
            IsCenter = isCenter;
            // Headings always get opaque white; no background can be chosen here.
            BackArgb = ReportColor.WHITE;
        }

        /// <summary>
        /// コンストラクター(値用。標準の太さ・左揃え)
        /// </summary>
        /// <param name="column">列(0始まり)</param>
        /// <param name="text">表示文字列</param>
        /// <param name="backColor">背景色</param>
        public ReportColumnData(int column, string text, Color backColor)
        {
            // This constructor never sets IsBold or IsCenter, so both stay false.
            Column = column;
            Text = text ?? string.Empty;
            // Packs the given color to 0xAARRGGBB through ReportColor.
            BackArgb = ReportColor.ToArgb(backColor);
        }
        #endregion

        #region Property
        /// <summary>列(0始まり)</summary>
        public int Column { get; }
        /// <summary>表示文字列</summary>
        public string Text { get; }
        /// <summary>太字</summary>
        public bool IsBold { get; }
        /// <summary>中央揃え</summary>
        public bool IsCenter { get; }
        /// <summary>背景色</summary>
        public Color BackColor
        {
            // Rebuilt from the packed value on each read.
            get { return ReportColor.ToColor(BackArgb); }
        }
        /// <summary>背景色(0xAARRGGBB)</summary>
        internal uint BackArgb { get; }
        #endregion
    }
}
