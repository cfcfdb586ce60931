/*
 * Immutable table cell at a zero-based row and column. It stores its background as a packed ARGB
 * value through ReportColor, and BackColor rebuilds a WPF Color from it on each read.
 */
using System.Windows.Media;

namespace Lorvolin.Bus.AdminConsole.ReportTool
{
    /// <summary>
    /// カメラ設定ページの1セル(行・列の位置を指定する)
    /// </summary>
    public class ReportCellData
    {
        #region コンストラクター
        /// <summary>
        /// コンストラクター(背景は白)
        /// </summary>
        /// <param name="row">行(0始まり)</param>
        /// <param name="column">列(0始まり)</param>
        /// <param name="text">表示文字列</param>
        public ReportCellData(int row, int column, string text)
        {
            Row = row;
            Column = column;
            // A null text becomes an empty string, so Text is never null.
            Text = text ?? string.Empty;
            // 0xFFFFFFFF is opaque white.
            BackArgb = ReportColor.WHITE;
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="row">行(0始まり)</param>
        /// <param name="column">列(0始まり)</param>
        /// <param name="text">表示文字列</param>
        /// <param name="backColor">背景色</param>
        public ReportCellData(int row, int column, string text, Color backColor)
        {
            Row = row;
            Column = column;
            Text = text ?? string.Empty;
            // Packs the color, for example A=255, R=200, G=100, B=50 gives 0xFFC86432.
            BackArgb = ReportColor.ToArgb(backColor);
        }
        #endregion

        #region Property
        /// <summary>行(0始まり)</summary>
        public int Row { get; }
        /// <summary>列(0始まり)</summary>
        public int Column { get; }
        /// <summary>表示文字列</summary>
        public string Text { get; }
        /// <summary>背景色</summary>
        public Color BackColor
        {
            // A new Color is built on every read; the round trip is exact because each channel is
            // stored as a full byte.
            get { return ReportColor.ToColor(BackArgb); }
        }
        /// <summary>背景色(0xAARRGGBB)</summary>
        internal uint BackArgb { get; }
        #endregion
    }
}
