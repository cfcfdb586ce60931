/*
 * Decides whether a string is an assigned ISO 3166-1 alpha-2 code by looking it up in a fixed set
 * of two-letter codes, with letter case ignored. A length check runs first, so only two-character
 * strings reach the lookup, and the set is built once when the class is first used.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.AC2Common
{
    /// <summary>
    /// ISO 3166-1 の国・地域コード(2文字)の判定
    /// 証明書の国名(C=)の入力チェックに使う。
    /// </summary>
    public static class Iso3166Helper
    {
        #region Field
        /// <summary>
        /// ISO 3166-1 alpha-2 で正式に割り当てられているコード
        /// </summary>
        private static readonly HashSet<string> Alpha2Codes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "AD", "AE", "AF", "AG", "AI", "AL", "AM", "AO", "AQ", "AR", "AS", "AT", "AU", "AW", "AX", "AZ",
            "BA", "BB", "BD", "BE", "BF", "BG", "BH", "BI", "BJ", "BL", "BM", "BN", "BO", "BQ", "BR", "BS",
            "BT", "BV", "BW", "BY", "BZ", "CA", "CC", "CD", "CF", "CG", "CH", "CI", "CK", "CL", "CM", "CN",
            "CO", "CR", "CU", "CV", "CW", "CX", "CY", "CZ", "DE", "DJ", "DK", "DM", "DO", "DZ", "EC", "EE",
            "EG", "EH", "ER", "ES", "ET", "FI", "FJ", "FK", "FM", "FO", "FR", "GA", "GB", "GD", "GE", "GF",
            "GG", "GH", "GI", "GL", "GM", "GN", "GP", "GQ", "GR", "GS", "GT", "GU", "GW", "GY", "HK", "HM",
            "HN", "HR", "HT", "HU", "ID", "IE", "IL", "IM", "IN", "IO", "IQ", "IR", "IS", "IT", "JE", "JM",
            "JO", "JP", "KE", "KG", "KH", "KI", "KM", "KN", "KP", "KR", "KW", "KY", "KZ", "LA", "LB", "LC",
            "LI", "LK", "LR", "LS", "LT", "LU", "LV", "LY", "MA", "MC", "MD", "ME", "MF", "MG", "MH", "MK",
            "ML", "MM", "MN", "MO", "MP", "MQ", "MR", "MS", "MT", "MU", "MV", "MW", "MX", "MY", "MZ", "NA",
            "NC", "NE", "NF", "NG", "NI", "NL", "NO", "NP", "NR", "NU", "NZ", "OM", "PA", "PE", "PF", "PG",
            "PH", "PK", "PL", "PM", "PN", "PR", "PS", "PT", "PW", "PY", "QA", "RE", "RO", "RS", "RU", "RW",
            "SA", "SB", "SC", "SD", "SE", "SG", "SH", "SI", "SJ", "SK", "SL", "SM", "SN", "SO", "SR", "SS",
            "ST", "SV", "SX", "SY", "SZ", "TC", "TD", "TF", "TG", "TH", "TJ", "TK", "TL", "TM", "TN", "TO",
            "TR", "TT", "TV", "TW", "TZ", "UA", "UG", "UM", "US", "UY", "UZ", "VA", "VC", "VE", "VG", "VI",
            "VN", "VU", "WF", "WS", "YE", "YT", "ZA", "ZM", "ZW",
        };
        #endregion

        #region Method
        /// <summary>
        /// ISO 3166-1 alpha-2 の国・地域コードか判定する(大文字小文字は区別しない)
        /// </summary>
        /// <param name="name">国・地域コード</param>
        /// <returns>割り当て済みのコードなら true。null・空・3文字以上は false</returns>
        public static bool IsIos3166Name(string name)
        {
            // Null, empty and any length other than two are rejected before the lookup, so "J" or
            // "JPN" returns false without consulting the set.
            if (string.IsNullOrEmpty(name) || name.Length != 2)
            {
                return false;
            }
            // The set was built with StringComparer.OrdinalIgnoreCase, so "jp", "Jp" and "JP" all
            // match the "JP" entry; a two-letter string that is absent from the set returns false.
            return Alpha2Codes.Contains(name);
        }
        #endregion
    }
}
