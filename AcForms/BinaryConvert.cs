/*
 * Turns a recorder binary file into a text hex dump: BinaryConvertText checks the source file and
 * the model code, writes a header, then writes one dump line per 16 bytes. The outcome is split
 * between ResultMessage, a RESULT_* code, and BinaryConvertResult, which returns the written path
 * or the failure text. Both are reset at the start of each call, so read them after the call they
 * belong to.
 */
using System;
using System.IO;
using System.Text;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.AcForms
{
    /// <summary>
    /// レコーダーのバイナリデータ(解析データ)ファイルをテキストに変換する
    /// 出力は元ファイルと同じ名前の .txt で、見出し(元ファイル・機種・言語・サイズ)の後に
    /// 16バイトずつ「オフセット  16進  |文字|」の行を書く。
    /// </summary>
    public class BinaryConvert
    {
        #region Const
        /// <summary>結果: 成功</summary>
        public const int RESULT_OK = 0;
        /// <summary>結果: 変換元ファイルがない</summary>
        public const int RESULT_FILE_NOT_FOUND = 1;
        /// <summary>結果: 変換できない機種</summary>
        public const int RESULT_UNSUPPORTED_MODEL = 2;
        /// <summary>結果: 読み書きに失敗した</summary>
        public const int RESULT_IO_ERROR = 3;

        /// <summary>変換できる機種コードの最小値</summary>
        public const int MODEL_ID_MIN = 1;
        /// <summary>変換できる機種コードの最大値（MainModel.ChangeBinConvertRecID が渡すコードは 1～13・17～19）</summary>
        public const int MODEL_ID_MAX = 19;

        /// <summary>1行に書くバイト数</summary>
        private const int BYTES_PER_LINE = 16;
        #endregion

        #region Field
        /// <summary>
        /// Backs BinaryConvertResult: the output path after success, the error text after failure,
        /// and empty before any call.
        /// </summary>
        private string _resultText = string.Empty;
        #endregion

        #region Property
        /// <summary>
        /// 変換結果(0:成功、それ以外:失敗の理由 RESULT_*)
        /// </summary>
        public int ResultMessage { get; private set; }

        /// <summary>
        /// 出力したテキストファイルのパス(失敗時は空)
        /// </summary>
        public string OutputFilePath { get; private set; } = string.Empty;
        #endregion

        #region Method
        /// <summary>
        /// バイナリファイルをテキストに変換する
        /// </summary>
        /// <param name="binPath">変換元のバイナリファイル</param>
        /// <param name="outputDir">出力フォルダ</param>
        /// <param name="modelId">機種コード(MODEL_ID_MIN～MODEL_ID_MAX、-1 は非対応機種)</param>
        /// <param name="languageId">言語(WordingCtrl.LanguageType の値)</param>
        public void BinaryConvertText(string binPath, string outputDir, int modelId, int languageId)
        {
            // Resetting all three results first keeps values from an earlier call on the same
            // instance from surviving a new failure.
            ResultMessage = RESULT_OK;
            _resultText = string.Empty;
            OutputFilePath = string.Empty;

            if (string.IsNullOrEmpty(binPath) || !File.Exists(binPath))
            {
                // The exception is only created to borrow the framework's standard file-not-found
                // text, which names binPath; nothing is thrown.
                SetError(RESULT_FILE_NOT_FOUND, new FileNotFoundException(null, binPath).Message);
                return;
            }
            if (modelId < MODEL_ID_MIN || modelId > MODEL_ID_MAX)
            {
                // The range check is inclusive at both ends, so 1 and 19 pass while 0, 20 and -1
                // fail; the message is the standard out-of-range text with the rejected value.
                SetError(RESULT_UNSUPPORTED_MODEL, new ArgumentOutOfRangeException(nameof(modelId), modelId, null).Message);
                return;
            }

            try
            {
                byte[] data = File.ReadAllBytes(binPath);
                string outputPath = MakeOutputPath(binPath, outputDir);

                Directory.CreateDirectory(Path.GetDirectoryName(outputPath));
                // Passing false overwrites any earlier output file, and UTF8Encoding(true) writes
                // a byte-order mark at the start.
                using (var writer = new StreamWriter(outputPath, false, new UTF8Encoding(true)))
                {
                    writer.WriteLine("# Source   : {0}", Path.GetFileName(binPath));
                    writer.WriteLine("# Model    : {0}", modelId);
                    writer.WriteLine("# Language : {0}", LanguageName(languageId));
                    writer.WriteLine("# Size     : {0} bytes", data.Length);
                    writer.WriteLine();
                    WriteDump(writer, data);
                }

                // Set only after the writer is closed, so any caught failure above leaves
                // OutputFilePath empty.
                OutputFilePath = outputPath;
                _resultText = outputPath;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is NotSupportedException || ex is ArgumentException)
            {
                // Only I/O, access, unsupported-path and argument errors become RESULT_IO_ERROR;
                // any other exception leaves the method.
                SetError(RESULT_IO_ERROR, ex.Message);
            }
        }

        /// <summary>
        /// 結果のメッセージ(成功時は出力したファイルのパス、失敗時は理由)
        /// </summary>
        public string BinaryConvertResult()
        {
            return _resultText;
        }

        /// <summary>
        /// 出力ファイルのパス(元ファイル名 + .txt。元ファイルと同じになるときは _conv を付ける)
        /// </summary>
        private static string MakeOutputPath(string binPath, string outputDir)
        {
            string dir = string.IsNullOrEmpty(outputDir) ? Path.GetDirectoryName(Path.GetFullPath(binPath)) : outputDir;
            string name = Path.GetFileNameWithoutExtension(binPath);
            string path = Path.Combine(dir, name + ".txt");
            // The comparison ignores case, so a source named dump.TXT with no outputDir would map
            // onto itself; the output then becomes dump_conv.txt instead of replacing the source.
            if (string.Equals(Path.GetFullPath(path), Path.GetFullPath(binPath), StringComparison.OrdinalIgnoreCase))
            {
                path = Path.Combine(dir, name + "_conv.txt");
            }
            return path;
        }

        /// <summary>
        /// 16バイトずつ「オフセット  16進  |文字|」で書く。表示できない文字は '.'。
        /// </summary>
        private static void WriteDump(TextWriter writer, byte[] data)
        {
            var line = new StringBuilder();
            for (int offset = 0; offset < data.Length; offset += BYTES_PER_LINE)
            {
                line.Clear();
                line.AppendFormat("{0:X8}  ", offset);
                // count is 16 except on a short last line: for 20 bytes, the line at offset 16
                // (00000010) gets min(16, 4) = 4.
                int count = Math.Min(BYTES_PER_LINE, data.Length - offset);
                for (int i = 0; i < BYTES_PER_LINE; i++)
                {
                    // Each missing byte is padded with three spaces, so the ' |' column stays
                    // aligned on the short last line.
                    line.Append(i < count ? data[offset + i].ToString("X2") + " " : "   ");
                    // After the eighth byte (i == 7) an extra space splits the hex column into two
                    // groups of eight.
                    if (i == BYTES_PER_LINE / 2 - 1)
                    {
                        line.Append(' ');
                    }
                }
                line.Append(" |");
                for (int i = 0; i < count; i++)
                {
                    byte b = data[offset + i];
                    // Only printable ASCII from 0x20 to 0x7E appears as itself; every other byte
                    // shows as '.'.
                    line.Append(b >= 0x20 && b < 0x7F ? (char)b : '.');
                }
                line.Append('|');
                writer.WriteLine(line.ToString());
            }
        }

        /// <summary>
        /// 言語の名前(定義にない値は数値のまま)
        /// </summary>
        private static string LanguageName(int languageId)
        {
            Type type = typeof(WordingCtrl.LanguageType);
            // A value not defined in LanguageType is written as its number, e.g. 99 gives "99".
            return Enum.IsDefined(type, languageId) ? Enum.GetName(type, languageId) : languageId.ToString();
        }

        private void SetError(int result, string message)
        {
            ResultMessage = result;
            // A null message is stored as empty, so BinaryConvertResult never returns null.
            _resultText = message ?? string.Empty;
        }
        #endregion
    }
}
