/*
 * Saves device setting texts and a readable per-device diff. SaveCGIAndDiffFile pairs the before
 * and after texts by device id, writes both through SaveCGIFile, and writes a diff built by
 * MakeDiff. MakeDiff parses both texts with DeviceCtrl.ParseKeyValues, so keys compare ignoring
 * case and a repeated key keeps its last value. Names pass through DeviceCtrl.SafeFileName and
 * files are written with DeviceCtrl.WriteFile, which creates the folder and overwrites existing
 * files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.AcRecCamCtrl
{
    /// <summary>
    /// 装置の設定値（setdata、"key=value" 行のテキスト）の保存と差分の保存
    /// </summary>
    public class DiffControl
    {
        #region 公開メソッド

        /// <summary>
        /// 設定値テキストをファイルに保存する（テキスト・フォルダ・ファイル名のどれかが空なら何もしない）
        /// </summary>
        /// <param name="setData">設定値テキスト</param>
        /// <param name="folder">保存フォルダ</param>
        /// <param name="fileName">ファイル名</param>
        public void SaveCGIFile(string setData, string folder, string fileName)
        {
            // Because empty text is skipped, an empty "after" text leaves no _after file while the
            // _diff file is still written.
            if (string.IsNullOrEmpty(setData) || string.IsNullOrEmpty(folder) || string.IsNullOrEmpty(fileName))
            {
                return;
            }
            DeviceCtrl.WriteFile(Path.Combine(folder, fileName), Encoding.UTF8.GetBytes(setData));
        }

        /// <summary>
        /// 装置ごとに送信前・送信後の設定値と、その差分を保存する。
        /// Files per device key: "&lt;name&gt;_&lt;key&gt;_before.txt", "_after.txt" and "_diff.txt"; the diff
        /// lists each setting whose value differs as "setting: before -> after".
        /// </summary>
        /// <param name="itemWord">ファイル名に使う名称（キー:装置ID）</param>
        /// <param name="before">送信前の設定値テキスト</param>
        /// <param name="devName">差分ファイルの見出しに使う装置名</param>
        /// <param name="after">送信後の設定値テキスト</param>
        /// <param name="folder">保存フォルダ（空なら何もしない）</param>
        public void SaveCGIAndDiffFile(Dictionary<int, string> itemWord, Dictionary<int, string> before, Dictionary<int, string> devName, Dictionary<int, string> after, string folder)
        {
            // itemWord and devName may be null; only the folder and the two text maps are
            // required.
            if (string.IsNullOrEmpty(folder) || before == null || after == null)
            {
                return;
            }
            foreach (KeyValuePair<int, string> kvp in before)
            {
                string afterText;
                // Only ids present in both maps are saved; ids found only in the after map are
                // never visited.
                if (!after.TryGetValue(kvp.Key, out afterText))
                {
                    continue;
                }
                // Missing entries fall back to an empty word and, for the heading, to the word;
                // e.g. itemWord {5:"cam"} with no devName gives prefix "cam_5" and heading "cam".
                string word = (itemWord != null && itemWord.ContainsKey(kvp.Key)) ? itemWord[kvp.Key] : string.Empty;
                string name = (devName != null && devName.ContainsKey(kvp.Key)) ? devName[kvp.Key] : word;
                string prefix = DeviceCtrl.SafeFileName(string.Format("{0}_{1}", word, kvp.Key));

                SaveCGIFile(kvp.Value, folder, prefix + "_before.txt");
                SaveCGIFile(afterText, folder, prefix + "_after.txt");
                // The diff file is written even when nothing changed, in which case it holds only
                // the heading line.
                DeviceCtrl.WriteFile(Path.Combine(folder, prefix + "_diff.txt"), Encoding.UTF8.GetBytes(MakeDiff(name, kvp.Value, afterText)));
            }
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 2つの設定値テキストの差分を作る
        /// </summary>
        private static string MakeDiff(string name, string beforeText, string afterText)
        {
            Dictionary<string, string> b = DeviceCtrl.ParseKeyValues(beforeText);
            Dictionary<string, string> a = DeviceCtrl.ParseKeyValues(afterText);
            StringBuilder sb = new StringBuilder();
            // The device name heads the file, followed by one line per changed, removed or added
            // setting.
            sb.AppendLine(name);
            foreach (KeyValuePair<string, string> kvp in b)
            {
                string av;
                if (!a.TryGetValue(kvp.Key, out av))
                {
                    // A setting missing after sending is shown with "(none)" as its new value.
                    sb.AppendFormat("{0}: {1} -> (none)", kvp.Key, kvp.Value).AppendLine();
                }
                else if (!string.Equals(av, kvp.Value, StringComparison.Ordinal))
                {
                    // Values compare ordinally, so a change in letter case alone is listed as a
                    // difference.
                    sb.AppendFormat("{0}: {1} -> {2}", kvp.Key, kvp.Value, av).AppendLine();
                }
            }
            foreach (KeyValuePair<string, string> kvp in a)
            {
                if (!b.ContainsKey(kvp.Key))
                {
                    // Added settings are listed after all removed and changed ones.
                    sb.AppendFormat("{0}: (none) -> {1}", kvp.Key, kvp.Value).AppendLine();
                }
            }
            return sb.ToString();
        }

        #endregion
    }
}
