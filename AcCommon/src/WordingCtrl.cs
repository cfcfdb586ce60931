using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 文言テーブル管理。
    /// Loads the word tables (CSV files under <see cref="SharedInstance.DataPath"/>) for one
    /// language and answers word IDs with their text.
    /// File format (UTF-8): one row per word, <c>wordId,text(lang 0),text(lang 1),...</c>; the
    /// text column of a language is <c>1 + (int)LanguageType</c>. Rows whose first field is not an
    /// integer (such as a header row) are skipped. A field may be quoted with double quotes
    /// (<c>""</c> inside a quoted field is one quote). An empty or missing text for the chosen
    /// language falls back to the English text, and to the first text column where that is empty
    /// too. A later row or file overrides an earlier row with the same ID.
    /// </summary>
    public class WordingCtrl
    {
        #region 列挙型

        /// <summary>
        /// 言語種別（値は言語ID。別名は同じ値を持つ）
        /// </summary>
        public enum LanguageType
        {
            /// <summary>日本語</summary>
            JAPAN = 0,
            /// <summary>日本語</summary>
            Japanese = JAPAN,
            /// <summary>日本語</summary>
            JAPANESE = JAPAN,
            /// <summary>英語</summary>
            US = 1,
            /// <summary>英語</summary>
            ENGLISH = US,
            /// <summary>フランス語</summary>
            French = 2,
            /// <summary>フランス語</summary>
            FRENCH = French,
            /// <summary>イタリア語</summary>
            Italian = 3,
            /// <summary>イタリア語</summary>
            ITALY = Italian,
            /// <summary>ドイツ語</summary>
            German = 4,
            /// <summary>ドイツ語</summary>
            GERMAN = German,
            /// <summary>スペイン語</summary>
            Spanish = 5,
            /// <summary>スペイン語</summary>
            SPANISH = Spanish,
            /// <summary>ロシア語</summary>
            Russian = 6,
            /// <summary>ロシア語</summary>
            RUSSIAN = Russian,
            /// <summary>中国語（簡体字）</summary>
            CH = 7,
            /// <summary>中国語</summary>
            ChineseC = CH,
            /// <summary>中国語</summary>
            ChineseCH = CH,
            /// <summary>中国語</summary>
            Chinese = CH,
            /// <summary>中国語（簡体字）</summary>
            S_CHINESE = CH,
            /// <summary>タイ語</summary>
            THAI = 8,
            /// <summary>ベトナム語</summary>
            VIETNAM = 9,
            /// <summary>ポルトガル語</summary>
            Portuguese = 10,
        }

        #endregion

        #region 定数

        /// <summary>英語の文言の列（文言が無い言語はこの列、それも空なら先頭の列を使う）</summary>
        private const int ENGLISH_COLUMN = 1 + (int)LanguageType.ENGLISH;

        #endregion

        #region フィールド

        /// <summary>文言テーブル（文言ID → 文言）</summary>
        private readonly Dictionary<int, string> _words = new Dictionary<int, string>();

        /// <summary>排他用</summary>
        private readonly object _lock = new object();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 空の文言テーブルを作成する
        /// </summary>
        public WordingCtrl()
        {
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 文言IDに対応する文言を返す。未登録のIDは空文字列（例外にしない）。
        /// </summary>
        /// <param name="wordId">文言ID</param>
        /// <returns>文言</returns>
        public string GetWord(int wordId)
        {
            lock (_lock)
            {
                string word;
                return _words.TryGetValue(wordId, out word) ? word : string.Empty;
            }
        }

        /// <summary>
        /// 文言IDに対応する文言を返す（uint のID用）
        /// </summary>
        /// <param name="wordId">文言ID</param>
        /// <returns>文言</returns>
        public string GetWord(uint wordId)
        {
            return GetWord(unchecked((int)wordId));
        }

        /// <summary>
        /// 文言を置き換える（未登録なら追加する）
        /// </summary>
        /// <param name="wordId">文言ID</param>
        /// <param name="text">文言</param>
        public void SetWord(int wordId, string text)
        {
            lock (_lock)
            {
                _words[wordId] = text ?? string.Empty;
            }
        }

        /// <summary>
        /// 指定言語の文言ファイルを順に読み込む。存在しないファイルは読み飛ばす。
        /// </summary>
        /// <param name="langId">言語ID（LanguageType の値）</param>
        /// <param name="files">文言ファイルのパス</param>
        public void LoadFile(int langId, string[] files)
        {
            Load(langId, files, false);
        }

        /// <summary>
        /// 文言ファイルを読み込み、各文言の先頭に【文言ID】を付ける（画面確認用）
        /// </summary>
        /// <param name="langId">言語ID（LanguageType の値）</param>
        /// <param name="files">文言ファイルのパス</param>
        public void LoadFileWithWordId(int langId, string[] files)
        {
            Load(langId, files, true);
        }

        /// <summary>
        /// CSVの1項目を整形する。ダブルクォートで囲まれていれば外し、"" を " に戻す。
        /// </summary>
        /// <param name="word">項目（整形結果で置き換える）</param>
        public static void AdjustWording(ref string word)
        {
            if (string.IsNullOrEmpty(word))
            {
                return;
            }
            string s = word;
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
            {
                s = s.Substring(1, s.Length - 2);
            }
            else if (s[0] == '"')
            {
                s = s.Substring(1);
            }
            word = s.Replace("\"\"", "\"");
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 文言ファイルを読み込む
        /// </summary>
        private void Load(int langId, string[] files, bool withWordId)
        {
            if (files == null)
            {
                return;
            }
            int column = 1 + Math.Max(0, langId);
            foreach (string file in files)
            {
                if (string.IsNullOrEmpty(file) || !File.Exists(file))
                {
                    continue;
                }
                foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                {
                    List<string> fields = SplitCsvLine(line);
                    int wordId;
                    if (fields.Count < 2 || !int.TryParse(fields[0].Trim(), out wordId))
                    {
                        continue;
                    }
                    string text = column < fields.Count ? fields[column] : string.Empty;
                    if (string.IsNullOrEmpty(text) && ENGLISH_COLUMN < fields.Count)
                    {
                        text = fields[ENGLISH_COLUMN];
                    }
                    if (string.IsNullOrEmpty(text))
                    {
                        text = fields[1];
                    }
                    if (withWordId)
                    {
                        text = "【" + wordId + "】" + text;
                    }
                    SetWord(wordId, text);
                }
            }
        }

        /// <summary>
        /// CSVの1行を項目に分ける（"..." の引用と "" のエスケープに対応）
        /// </summary>
        public static List<string> SplitCsvLine(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c == '"')
                    {
                        if (i + 1 < line.Length && line[i + 1] == '"')
                        {
                            sb.Append('"');
                            i++;
                        }
                        else
                        {
                            quoted = false;
                        }
                    }
                    else
                    {
                        sb.Append(c);
                    }
                }
                else if (c == '"')
                {
                    quoted = true;
                }
                else if (c == ',')
                {
                    fields.Add(sb.ToString());
                    sb.Clear();
                }
                else
                {
                    sb.Append(c);
                }
            }
            fields.Add(sb.ToString());
            return fields;
        }

        #endregion
    }
}
