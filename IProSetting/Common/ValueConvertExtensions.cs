/*
 * Extension methods that round a double to int and parse a string to double, with 0 returned
 * whenever parsing fails.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Lorvolin.Bus.AdminConsole.IProSetting.Common
{
    /// <summary>
    /// 数値変換の拡張メソッド
    /// </summary>
    public static class ValueConvertExtensions
    {
        #region Field
        /// <summary>
        /// バージョン文字列の先頭の数値部分("v1.50E" → "1.50")
        /// </summary>
        private static readonly Regex LeadingNumber = new Regex(@"^\s*[vV]?\s*(?<num>\d+(\.\d+)?)", RegexOptions.Compiled);
        #endregion

        #region Method
        /// <summary>
        /// 四捨五入して int にする(0.5 は 0 から遠い方へ)
        /// </summary>
        public static int ToInt(this double value)
        {
            // AwayFromZero turns 2.5 into 3 and -2.5 into -3, where Math.Round's default would
            // give 2 and -2.
            return (int)Math.Round(value, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 文字列を double にする。変換できないときは 0。
        /// </summary>
        /// <param name="value">文字列</param>
        /// <param name="isVersion">true のときバージョン表記として先頭の数値部分だけを読む(先頭の v と末尾の文字を無視)</param>
        public static double ToDoubleValue(this string value, bool isVersion)
        {
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }

            string text = value;
            if (isVersion)
            {
                // For example, " v1.50E" yields "1.50"; a string such as "E1.0", with no leading
                // number, fails the match and returns 0.
                Match match = LeadingNumber.Match(value);
                if (!match.Success)
                {
                    return 0;
                }
                text = match.Groups["num"].Value;
            }

            double result;
            // InvariantCulture reads "1.50" with a dot as the decimal separator whatever the
            // current locale is.
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0;
        }
        #endregion
    }
}
