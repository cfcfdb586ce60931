/*
 * Converts MAC addresses between byte arrays and hex text, adds a signed offset to an address as
 * if it were one number, and compares two addresses byte by byte. Parsing returns null for bad
 * text rather than throwing, and it only ever produces 6 bytes. Formatting, Add and Compare accept
 * arrays of any length.
 */
using System;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// MACアドレスの変換・比較
    /// </summary>
    public static class ConvertMAC
    {
        #region 定数

        /// <summary>既定の区切り文字</summary>
        public const string DEFAULT_SEPARATOR = ":";

        /// <summary>MACアドレスのバイト数</summary>
        private const int MAC_LENGTH = 6;

        #endregion

        #region 公開メソッド

        /// <summary>
        /// MACアドレスを既定の区切り文字（:）で大文字16進の文字列にする
        /// </summary>
        public static string ToString(byte[] mac)
        {
            return ToString(mac, DEFAULT_SEPARATOR);
        }

        /// <summary>
        /// MACアドレスを指定の区切り文字で大文字16進の文字列にする（null は空文字列）
        /// </summary>
        /// <param name="mac">MACアドレス</param>
        /// <param name="separator">区切り文字（"-"、":"、"" など）</param>
        public static string ToString(byte[] mac, string separator)
        {
            if (mac == null)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            // No length check is made here, so an array of any size is formatted, with two digits
            // per byte.
            for (int i = 0; i < mac.Length; i++)
            {
                if (i > 0)
                {
                    // A null separator counts as none, so the bytes run together, as in
                    // "0011AABBCCDD".
                    sb.Append(separator ?? string.Empty);
                }
                sb.Append(mac[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 文字列のMACアドレスをバイト列にする。
        /// 区切りは "-"、":"、"."、空白、またはなし（12桁）。不正な文字列は null。
        /// </summary>
        public static byte[] ToByteArry(string mac)
        {
            if (string.IsNullOrWhiteSpace(mac))
            {
                return null;
            }
            StringBuilder hex = new StringBuilder();
            foreach (char c in mac.Trim())
            {
                // Separators are dropped wherever they appear, not only between pairs, so
                // "00-11:22.33 44-55" and "0011.2233.4455" both parse to the same bytes.
                if (c == '-' || c == ':' || c == '.' || c == ' ')
                {
                    continue;
                }
                // Uri.IsHexDigit accepts both upper- and lower-case letters, so "aa:BB:..." is
                // valid.
                if (!Uri.IsHexDigit(c))
                {
                    return null;
                }
                hex.Append(c);
            }
            // Exactly 12 hex digits must remain after the separators are removed; any other count
            // returns null.
            if (hex.Length != MAC_LENGTH * 2)
            {
                return null;
            }
            byte[] bytes = new byte[MAC_LENGTH];
            for (int i = 0; i < MAC_LENGTH; i++)
            {
                bytes[i] = Convert.ToByte(hex.ToString(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// MACアドレスに値を加算する（48ビットの数として。桁上がり・桁下がりあり）
        /// </summary>
        /// <param name="mac">MACアドレス</param>
        /// <param name="delta">加算値（負も可）</param>
        /// <returns>加算結果（新しい配列）</returns>
        public static byte[] Add(byte[] mac, int delta)
        {
            if (mac == null)
            {
                return null;
            }
            long value = 0;
            foreach (byte b in mac)
            {
                // The first byte ends up most significant, so the last byte is the one that
                // changes first when a value is added.
                value = (value << 8) | b;
            }
            int bits = mac.Length * 8;
            // For a 6-byte address the mask is 2^48−1, so the result wraps around. For example,
            // 00:00:00:00:00:00 plus −1 gives FF:FF:FF:FF:FF:FF, and FF:FF:FF:FF:FF:FF plus 1
            // gives all zeros.
            long mask = bits >= 64 ? -1L : (1L << bits) - 1;
            value = (value + delta) & mask;
            byte[] result = new byte[mac.Length];
            // Bytes are filled from the end, so the result keeps the byte order of the input.
            for (int i = mac.Length - 1; i >= 0; i--)
            {
                result[i] = (byte)(value & 0xFF);
                value >>= 8;
            }
            return result;
        }

        /// <summary>
        /// 2つのMACアドレスが等しいか（両方 null も等しい）
        /// </summary>
        public static bool Compare(byte[] a, byte[] b)
        {
            if (a == null || b == null)
            {
                // If exactly one side is null, the result is false.
                return a == null && b == null;
            }
            if (a.Length != b.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
