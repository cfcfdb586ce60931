/*
 * Validates a four-column MAC/IP assignment CSV and, only if the whole file passes, keeps the
 * parsed rows for GetDataList. ReadMacIpCsv reads every line, skips the header and blank lines,
 * and checks each row's MAC, IP, subnet mask and gateway, collecting one log entry per problem in
 * a StringBuilder. Duplicate MAC and IP addresses are found across rows through two dictionaries.
 * On any error the collected text is appended to the log file through WriteLog and the stored list
 * is left empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.TORVEZA.MacIp
{
    /// <summary>
    /// MACアドレス-IPアドレス設定CSV。
    /// Reads the CSV that assigns network settings to devices by MAC address (sample:
    /// DataPath\Manual\macIpSample.csv). The first line is the header; each further line is
    /// "MAC address, IP address, subnet mask, default gateway". Empty lines are skipped.
    /// Every problem found is written to the log file; the rows are kept only when none was found.
    /// </summary>
    public class MacIpCsvDataClass
    {
        #region 定数

        /// <summary>正常</summary>
        public const int RESULT_OK = 0;

        /// <summary>ファイルを開けない</summary>
        public const int RESULT_ERR_OPEN_FILE = (int)Define.ErrCode.MacIpAssign_FileOpenErr;

        /// <summary>ファイルの形式が不正（列数不足・データなし）</summary>
        public const int RESULT_ERR_FILE_FORMAT = (int)Define.ErrCode.MacIpAssign_FileFormatErr;

        /// <summary>値が不正・重複している</summary>
        public const int RESULT_ERR_INVALID_VALUE = (int)Define.ErrCode.MacIpAssign_IllegalValue;

        /// <summary>1行の列数</summary>
        private const int COLUMN_COUNT = 4;

        #endregion

        #region フィールド

        /// <summary>読み込んだ行</summary>
        private List<MacIpCsvData> _dataList = new List<MacIpCsvData>();

        #endregion

        #region Method

        /// <summary>
        /// 読み込んだ行を返す（読み込み失敗時は空）
        /// </summary>
        public List<MacIpCsvData> GetDataList()
        {
            // Returns the field itself, not a copy; it is the empty list set at the start of
            // ReadMacIpCsv until a read fully succeeds.
            return _dataList;
        }

        /// <summary>
        /// CSVを読み込む
        /// </summary>
        /// <param name="csvPath">CSVファイルパス</param>
        /// <param name="logPath">ログファイルパス（問題があった時だけ書く）</param>
        /// <returns>RESULT_OK、または RESULT_ERR_*</returns>
        public int ReadMacIpCsv(string csvPath, string logPath)
        {
            // Cleared first so a failed read never leaves rows from an earlier successful read
            // visible through GetDataList.
            _dataList = new List<MacIpCsvData>();
            // Every item label and message written to the log below is taken from this object.
            WordModel_MacIpCsvData word = new WordModel_MacIpCsvData();
            word.SetWord();

            string[] lines;
            try
            {
                // The whole file is read at once. An empty file gives zero lines, which later
                // becomes a file-format error because no rows were kept.
                lines = File.ReadAllLines(csvPath, Encoding.UTF8);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                // Only the four listed exception types become an open error; any other exception
                // propagates to the caller.
                WriteLog(logPath, string.Format("{0}\n{1}\n", word.Msg_ErrOpenFile, csvPath));
                return RESULT_ERR_OPEN_FILE;
            }

            StringBuilder log = new StringBuilder();
            List<MacIpCsvData> rows = new List<MacIpCsvData>();
            // Keys are the normalized MAC text and the parsed IP value; the stored line number is
            // the first row that used them.
            Dictionary<string, int> macLines = new Dictionary<string, int>();
            Dictionary<int, int> ipLines = new Dictionary<int, int>();
            int result = RESULT_OK;

            // 1行目は見出し（サブネットマスク・ゲートウェイのエラーはその列名で記録する）
            string[] header = lines.Length > 0 ? lines[0].Split(',') : new string[0];
            // The subnet and gateway errors are labelled with the file's own header text for those
            // columns, or an empty label if the header has too few columns.
            string subnetName = header.Length > 2 ? header[2].Trim() : string.Empty;
            string gatewayName = header.Length > 3 ? header[3].Trim() : string.Empty;
            for (int i = 1; i < lines.Length; i++)
            {
                int lineNo = i + 1;
                if (lines[i].Trim().Length == 0)
                {
                    continue;
                }
                // Columns past the fourth are ignored; fewer than four is a format error, and the
                // row is not checked any further.
                string[] csv = lines[i].Split(',');
                if (csv.Length < COLUMN_COUNT)
                {
                    log.AppendFormat("{0}: {1}\n", lineNo, word.Msg_ErrFileFormat);
                    // Assigned unconditionally, so a format error wins over an invalid-value
                    // result no matter which was found first.
                    result = RESULT_ERR_FILE_FORMAT;
                    continue;
                }

                MacIpCsvData data = new MacIpCsvData();
                bool valid = true;

                byte[] mac = ConvertMAC.ToByteArry(csv[0].Trim());
                if (mac == null)
                {
                    AppendItemError(log, word, lineNo, word.Item_MacAddress, csv[0], word.Msg_ErrInvalidValue);
                    valid = false;
                }
                else
                {
                    // Duplicates are compared on the text ConvertMAC.ToString produces, not on the
                    // raw cell text.
                    data.MacAddr = ConvertMAC.ToString(mac, "-");
                    if (macLines.ContainsKey(data.MacAddr))
                    {
                        AppendItemError(log, word, lineNo, word.Item_MacAddress, csv[0], word.Msg_ErrDupAnother);
                        valid = false;
                    }
                    else
                    {
                        // A MAC is registered even if a later column of the same row is invalid,
                        // so a later row with the same MAC is still reported as a duplicate.
                        macLines.Add(data.MacAddr, lineNo);
                    }
                }

                int ip;
                // A parsed value of 0 is rejected for the IP address. The gateway check further
                // down has no such test.
                if (!TryParseIp(csv[1], out ip) || ip == 0)
                {
                    AppendItemError(log, word, lineNo, word.Item_IpAddress, csv[1], word.Msg_ErrInvalidValue);
                    valid = false;
                }
                else if (ipLines.ContainsKey(ip))
                {
                    AppendItemError(log, word, lineNo, word.Item_IpAddress, csv[1], word.Msg_ErrDupAnother);
                    valid = false;
                }
                else
                {
                    ipLines.Add(ip, lineNo);
                    data.NwInfo.IpAddr = ip;
                }

                int subnet;
                if (!TryParseIp(csv[2], out subnet) || subnet == 0)
                {
                    AppendItemError(log, word, lineNo, subnetName, csv[2], word.Msg_ErrInvalidValue);
                    valid = false;
                }
                else
                {
                    data.NwInfo.SubnetIpAddr = subnet;
                }

                int gateway;
                if (!TryParseIp(csv[3], out gateway))
                {
                    AppendItemError(log, word, lineNo, gatewayName, csv[3], word.Msg_ErrInvalidValue);
                    valid = false;
                }
                else
                {
                    data.NwInfo.GatewayIpAddr = gateway;
                }

                // A bad row is dropped, but the loop continues so every problem in the file is
                // logged in one pass.
                if (valid)
                {
                    rows.Add(data);
                }
                else if (result == RESULT_OK)
                {
                    result = RESULT_ERR_INVALID_VALUE;
                }
            }

            // A file with a valid header but no data rows, or only blank lines, ends here as a
            // format error.
            if (result == RESULT_OK && rows.Count == 0)
            {
                log.AppendFormat("{0}\n", word.Msg_ErrFileFormat);
                result = RESULT_ERR_FILE_FORMAT;
            }

            if (result != RESULT_OK)
            {
                // The log gets the CSV path and then all the collected row messages.
                WriteLog(logPath, string.Format("{0}\n{1}", csvPath, log));
                return result;
            }

            // Rows are published only when no row had any error.
            _dataList = rows;
            return RESULT_OK;
        }

        /// <summary>
        /// ドット表記のIPv4アドレスを解析する（空欄・不正は false）
        /// </summary>
        private static bool TryParseIp(string text, out int ip)
        {
            // Left at 0 on every failure path.
            ip = 0;
            // The text is trimmed and then split on dots. An empty cell gives one part and fails
            // the count check.
            string[] parts = text.Trim().Split('.');
            if (parts.Length != 4)
            {
                return false;
            }
            foreach (string part in parts)
            {
                byte b;
                if (!byte.TryParse(part, out b))
                {
                    return false;
                }
            }
            ip = ConvertIp.ToInt(text.Trim());
            return true;
        }

        /// <summary>
        /// 項目のエラーを1行追加する
        /// </summary>
        private static void AppendItemError(StringBuilder log, WordModel_MacIpCsvData word, int lineNo, string item, string value, string message)
        {
            log.AppendFormat("{0}: {1}:{2}\t{3}:{4}\t{5}\n", lineNo, word.Title_Item, item, word.Title_Setting, value.Trim(), message);
        }

        /// <summary>
        /// ログファイルに書く（書けない時は何もしない）
        /// </summary>
        private static void WriteLog(string logPath, string text)
        {
            try
            {
                // Text is appended, so repeated failed reads add to the same file. The four listed
                // exception types are swallowed.
                File.AppendAllText(logPath, text, Encoding.UTF8);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
            }
        }

        #endregion
    }
}
