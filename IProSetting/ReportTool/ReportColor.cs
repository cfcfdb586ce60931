/*
 * Converts between WPF Color and a packed 0xAARRGGBB integer, one byte per channel. The two
 * methods are exact inverses.
 */
using System.Windows.Media;

namespace Lorvolin.Bus.AdminConsole.ReportTool
{
    /// <summary>
    /// セルの背景色の変換
    /// 色は 0xAARRGGBB で持ち、WPF の Color は受け渡しのときだけ使う(Excel 出力は WPF なしで動く)。
    /// </summary>
    internal static class ReportColor
    {
        #region Const
        /// <summary>白</summary>
        internal const uint WHITE = 0xFFFFFFFFu;
        #endregion

        #region Method
        internal static uint ToArgb(Color color)
        {
            // Each channel is shifted into its byte, e.g. R=200 (0xC8) shifted by 16 gives
            // 0x00C80000.
            return ((uint)color.A << 24) | ((uint)color.R << 16) | ((uint)color.G << 8) | color.B;
        }

        internal static Color ToColor(uint argb)
        {
            // Each byte cast keeps only the low 8 bits after the shift, e.g. 0xFFC86432 >> 16 is
            // 0xFFC8, which becomes 0xC8 (200) for red.
            return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        }
        #endregion
    }
}
