/*
 * Checks input for the admin console: IPv4 dotted text, an address, mask and gateway against
 * chosen rules, a port against a reserved list, and setup folders. The IP checks take the
 * ConvertIp int form and turn it into a number with the first octet in the top byte, so that
 * octet, mask and subnet tests become plain bit operations. IpValid tests the rules in a fixed
 * order and reports the first one that fails. Both setup-folder checks get their data from
 * GetSetupNames and fill their ref outputs only when they succeed, so a caller's arrays stay
 * untouched on FORMAT_NG.
 */
using System;
using System.IO;
using System.Linq;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 入力値のチェック（IPアドレス・ポート番号・セットアップファイル名）
    /// </summary>
    public static class CheckParam
    {
        #region 定数

        /// <summary>IpFormat: 正しいIPv4ドット表記</summary>
        public const int IP_STATUS_OK = 5;

        /// <summary>IpFormat: 不正な表記</summary>
        public const int IP_STATUS_NG = 0;

        /// <summary>IpClassD: クラスD（マルチキャスト 224.0.0.0/4）</summary>
        public const int CLASS_D = 16;

        /// <summary>IpValid 規則: IPアドレスがホストアドレスとして使える</summary>
        public const int RULE_IP = 0x01;
        /// <summary>IpValid 規則: サブネットマスクが正しい（上位から連続した1）</summary>
        public const int RULE_MASK = 0x02;
        /// <summary>IpValid 規則: ゲートウェイがホストアドレスとして使える</summary>
        public const int RULE_GATEWAY = 0x04;
        /// <summary>IpValid 規則: IPアドレスがネットワーク/ブロードキャストアドレスでない</summary>
        public const int RULE_IP_HOST_PART = 0x08;
        /// <summary>IpValid 規則: ゲートウェイがIPアドレスと同じサブネットにある</summary>
        public const int RULE_GATEWAY_SUBNET = 0x10;
        /// <summary>IpValid 規則: ゲートウェイがネットワーク/ブロードキャストアドレスでない</summary>
        public const int RULE_GATEWAY_HOST_PART = 0x20;

        #endregion

        #region 列挙型

        /// <summary>
        /// セットアップファイル名チェックの結果
        /// </summary>
        public enum CheckResult
        {
            /// <summary>形式不正</summary>
            FORMAT_NG = -1,
            /// <summary>セットアップ形式として正しい</summary>
            SETUP_FORMAT_OK = 0,
            /// <summary>拡張アプリ（AIVMD）形式として正しい</summary>
            AIVMD_FORMAT_OK = 1,
        }

        /// <summary>
        /// IPアドレス設定方式（IpValid の規則として渡す）
        /// </summary>
        public enum IpAssignmentMode
        {
            /// <summary>手動設定（IPアドレス・サブネットマスクを検査）</summary>
            Manual = RULE_IP | RULE_MASK | RULE_IP_HOST_PART,
        }

        /// <summary>
        /// パスワード種別
        /// </summary>
        public enum ePasswordType
        {
            /// <summary>カメラ</summary>
            CAMERA = 0,
        }

        #endregion

        #region IPアドレス

        /// <summary>
        /// IPv4ドット表記か（各値 0～255 の10進4項目）
        /// </summary>
        /// <returns>正しければ IP_STATUS_OK、不正なら IP_STATUS_NG</returns>
        public static int IpFormat(string ip)
        {
            if (string.IsNullOrEmpty(ip))
            {
                return IP_STATUS_NG;
            }
            string[] parts = ip.Trim().Split('.');
            if (parts.Length != 4)
            {
                return IP_STATUS_NG;
            }
            foreach (string part in parts)
            {
                // The order of these tests matters: the digit-only test runs before int.Parse, so
                // Parse never throws, and the limit of 3 characters keeps the value small. Leading
                // zeros pass, so "010" counts as 10.
                if (part.Length == 0 || part.Length > 3 || !part.All(c => c >= '0' && c <= '9') || int.Parse(part) > 255)
                {
                    return IP_STATUS_NG;
                }
            }
            return IP_STATUS_OK;
        }

        /// <summary>
        /// クラスD（マルチキャスト）のアドレスか（ConvertIp の int 形式）
        /// </summary>
        /// <returns>クラスDなら CLASS_D、それ以外は 0</returns>
        public static int IpClassD(int ip)
        {
            // Index 0 of ToByteArray is the first octet. Class D means the top four bits are 1110,
            // so the first octet is 224 to 239; for example 239 (0xEF) masks to 0xE0 and matches,
            // but 240 (0xF0) does not.
            byte first = ConvertIp.ToByteArray(ip)[0];
            return (first & 0xF0) == 0xE0 ? CLASS_D : 0;
        }

        /// <summary>
        /// クラスD（マルチキャスト）のアドレスか（ConvertIp の int 形式を符号なしにした値）
        /// </summary>
        /// <returns>クラスDなら CLASS_D、それ以外は 0</returns>
        public static int IpClassD(ulong ip)
        {
            // Only the low 32 bits of the value are kept; any higher bits are dropped before the
            // int check.
            return IpClassD(unchecked((int)(uint)ip));
        }

        /// <summary>
        /// IPアドレス・サブネットマスク・ゲートウェイを規則（RULE_* の組み合わせ）に従って検査する
        /// </summary>
        /// <param name="ip">IPアドレス（ConvertIp の int 形式）</param>
        /// <param name="mask">サブネットマスク</param>
        /// <param name="gateway">デフォルトゲートウェイ</param>
        /// <param name="rule">検査する規則</param>
        /// <returns>0: 正常、それ以外: 最初に満たさなかった規則</returns>
        public static int IpValid(int ip, int mask, int gateway, int rule)
        {
            uint hostIp = ToHostOrder(ip);
            uint hostMask = ToHostOrder(mask);
            uint hostGw = ToHostOrder(gateway);

            // When several rules fail, the order of these tests decides which flag comes back;
            // with Manual, a bad address and a bad mask together return RULE_IP.
            if ((rule & RULE_IP) != 0 && !IsUsableHost(hostIp))
            {
                return RULE_IP;
            }
            if ((rule & RULE_MASK) != 0 && !IsValidMask(hostMask))
            {
                return RULE_MASK;
            }
            if ((rule & RULE_GATEWAY) != 0 && !IsUsableHost(hostGw))
            {
                return RULE_GATEWAY;
            }
            // A zero mask skips this host-part test. Under Manual, a zero mask has already failed
            // RULE_MASK, so it never reaches this line.
            if ((rule & RULE_IP_HOST_PART) != 0 && hostMask != 0 && !IsHostPartValid(hostIp, hostMask))
            {
                return RULE_IP_HOST_PART;
            }
            if ((rule & RULE_GATEWAY_SUBNET) != 0 && (hostIp & hostMask) != (hostGw & hostMask))
            {
                return RULE_GATEWAY_SUBNET;
            }
            if ((rule & RULE_GATEWAY_HOST_PART) != 0 && hostMask != 0 && !IsHostPartValid(hostGw, hostMask))
            {
                return RULE_GATEWAY_HOST_PART;
            }
            return 0;
        }

        #endregion

        #region ポート番号

        /// <summary>
        /// ポート番号が予約ポートでないか
        /// </summary>
        /// <param name="port">ポート番号</param>
        /// <param name="reservedPorts">予約ポート（SaCommonDefine.GetReservedPort_*）</param>
        /// <returns>0: 使用可、1: 予約ポート</returns>
        public static int ProtocolPortNum(int port, int[] reservedPorts)
        {
            // A null list is treated as having no reserved ports, so every port gets 0.
            return reservedPorts != null && reservedPorts.Contains(port) ? 1 : 0;
        }

        #endregion

        #region セットアップファイル名

        /// <summary>
        /// セットアップフォルダの形式か。フォルダにファイルが1つ以上あれば正しい。
        /// setupFileNames[0] はフォルダ名（機種名）、[1] はフォルダのパス、[2] 以降はフォルダ直下のファイル名（序数順）。
        /// </summary>
        /// <param name="path">セットアップフォルダ</param>
        /// <param name="setupFileNames">セットアップ名の一覧</param>
        /// <returns>SETUP_FORMAT_OK または FORMAT_NG</returns>
        public static int IsSetupNameFormat(string path, ref string[] setupFileNames)
        {
            string[] names = GetSetupNames(path);
            if (names == null)
            {
                return (int)CheckResult.FORMAT_NG;
            }
            setupFileNames = names;
            return (int)CheckResult.SETUP_FORMAT_OK;
        }

        /// <summary>
        /// 拡張アプリのセットアップ形式か。フォルダ名が「拡張種別_機種名」（拡張種別は大文字小文字を区別しない）で、
        /// ファイルが1つ以上あれば正しい。ファイルを指定した場合はそのフォルダを調べる。
        /// </summary>
        /// <param name="path">セットアップフォルダまたはその中のファイル</param>
        /// <param name="extKind">拡張種別</param>
        /// <param name="modelName">機種名（フォルダ名の「拡張種別_」より後）</param>
        /// <param name="setupFileNames">セットアップ名の一覧（IsSetupNameFormat と同じ並び）</param>
        /// <returns>AIVMD_FORMAT_OK または FORMAT_NG</returns>
        public static int IsAIVMDSetupNameFormat(string path, string extKind, ref string modelName, ref string[] setupFileNames)
        {
            if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(extKind))
            {
                return (int)CheckResult.FORMAT_NG;
            }
            // A path to an existing file is replaced by its folder; any other path is treated as a
            // folder, and GetSetupNames rejects it if the folder does not exist.
            string dir = File.Exists(path) ? Path.GetDirectoryName(path) : path;
            string[] names = GetSetupNames(dir);
            string prefix = extKind + "_";
            // A non-null names has at least three entries, so names[0] always exists. The length
            // test requires at least one character after the prefix. For example, extKind "aivmd"
            // with folder "AIVMD_XY-1" gives modelName "XY-1", while a folder named just "AIVMD_"
            // fails.
            if (names == null || names[0].Length <= prefix.Length || !names[0].StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                return (int)CheckResult.FORMAT_NG;
            }
            modelName = names[0].Substring(prefix.Length);
            setupFileNames = names;
            return (int)CheckResult.AIVMD_FORMAT_OK;
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// フォルダ名、フォルダのパス、フォルダ直下のファイル名（序数順）。フォルダがない・ファイルがない場合は null。
        /// </summary>
        private static string[] GetSetupNames(string dir)
        {
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
            {
                return null;
            }
            // Only files directly in the folder are listed, without subfolders. Ordinal sorting is
            // culture-independent and case-sensitive, so "B.bin" comes before "a.bin".
            string[] files = Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
            if (files.Length == 0)
            {
                return null;
            }
            // Trailing separators are trimmed first, so "C:\setup\CAM1\" yields "CAM1" and not an
            // empty name.
            string dirName = Path.GetFileName(dir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
            return new[] { dirName, dir }.Concat(files).ToArray();
        }

        /// <summary>ConvertIp の int 形式をホストバイト順の数値にする</summary>
        private static uint ToHostOrder(int ip)
        {
            byte[] b = ConvertIp.ToByteArray(ip);
            return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
        }

        /// <summary>ホストに割り当てられるアドレスか（0.0.0.0、ループバック、クラスD/E以外）</summary>
        private static bool IsUsableHost(uint ip)
        {
            uint first = ip >> 24;
            // Rejects a first octet of 0, 127, or 224 and above; the last covers both class D and
            // class E.
            return first != 0 && first != 127 && first < 224;
        }

        /// <summary>上位から連続した1のサブネットマスクか（0.0.0.0 と 255.255.255.255 は不可）</summary>
        private static bool IsValidMask(uint mask)
        {
            if (mask == 0 || mask == 0xFFFFFFFFu)
            {
                return false;
            }
            uint inverted = ~mask;
            return (inverted & (inverted + 1)) == 0;
        }

        /// <summary>ホスト部が全0（ネットワークアドレス）・全1（ブロードキャスト）でないか</summary>
        private static bool IsHostPartValid(uint ip, uint mask)
        {
            uint host = ip & ~mask;
            return host != 0 && host != ~mask;
        }

        #endregion
    }
}
