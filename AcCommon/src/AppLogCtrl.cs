using System;
using System.IO;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// アプリケーションログ。
    /// Appends one line per call to <c>&lt;AppDataPath&gt;\Log\AppLog_yyyyMMdd.log</c> (UTF-8), while
    /// <see cref="SharedInstance.EnableLog"/> is true. A line holds the time, the level and the
    /// given fields separated by tabs; line breaks inside a field are written as spaces. A
    /// failure to write is ignored, so logging never breaks the caller.
    /// </summary>
    public class AppLogCtrl
    {
        #region 列挙型

        /// <summary>
        /// ログレベル（別名は同じ値を持つ）
        /// </summary>
        public enum LogLevel
        {
            /// <summary>情報</summary>
            Info = 0,
            /// <summary>情報</summary>
            INFO = Info,
            /// <summary>情報</summary>
            EN_LOG_INFO = Info,
            /// <summary>エラー</summary>
            Error = 1,
            /// <summary>エラー</summary>
            ERROR = Error,
            /// <summary>エラー</summary>
            Err = Error,
            /// <summary>デバッグ</summary>
            Debug = 2,
        }

        #endregion

        #region 定数

        /// <summary>ログフォルダ名（AppDataPath 配下）</summary>
        public const string LOG_FOLDER = "Log";

        /// <summary>ログファイル名の書式（日付ごと）</summary>
        public const string LOG_FILE_FORMAT = "AppLog_{0:yyyyMMdd}.log";

        #endregion

        #region フィールド

        /// <summary>排他用（全インスタンス共通）</summary>
        private static readonly object _lock = new object();

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 項目付きのログを書き込む
        /// </summary>
        /// <param name="level">ログレベル</param>
        /// <param name="model">機種名</param>
        /// <param name="ipAddr">IPアドレス</param>
        /// <param name="process">処理名</param>
        /// <param name="method">メソッド名</param>
        /// <param name="message">メッセージ</param>
        /// <param name="detail1">詳細1</param>
        /// <param name="detail2">詳細2</param>
        public void Write(LogLevel level, string model, string ipAddr, string process, string method, string message, string detail1, string detail2 = "")
        {
            string[] fields = { LevelText(level), model, ipAddr, process, method, message, detail1, detail2 };
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < fields.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append('\t');
                }
                sb.Append(Clean(fields[i]));
            }
            WriteLine(sb.ToString());
        }

        /// <summary>
        /// 自由形式のログを書き込む
        /// </summary>
        /// <param name="text">ログ文字列</param>
        public void Write(string text)
        {
            WriteLine(LevelText(LogLevel.Info) + "\t" + Clean(text));
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 当日のログファイルのパス
        /// </summary>
        private static string GetLogFilePath(DateTime now)
        {
            return Path.Combine(Path.Combine(SharedInstance.AppDataPath, LOG_FOLDER), string.Format(LOG_FILE_FORMAT, now));
        }

        /// <summary>
        /// 時刻を付けて1行追記する
        /// </summary>
        private static void WriteLine(string body)
        {
            if (!SharedInstance.EnableLog)
            {
                return;
            }
            DateTime now = DateTime.Now;
            try
            {
                lock (_lock)
                {
                    string path = GetLogFilePath(now);
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.AppendAllText(path, now.ToString("yyyy/MM/dd HH:mm:ss.fff") + "\t" + body + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (Exception)
            {
                // ログ出力の失敗は無視する
            }
        }

        /// <summary>
        /// ログレベルの表記
        /// </summary>
        private static string LevelText(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Error:
                    return "ERROR";
                case LogLevel.Debug:
                    return "DEBUG";
                default:
                    return "INFO";
            }
        }

        /// <summary>
        /// 改行・タブを空白にする（null は空文字列）
        /// </summary>
        private static string Clean(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            return s.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ').Replace('\t', ' ');
        }

        #endregion
    }
}
