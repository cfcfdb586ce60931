/*
 * Static helpers for the on-site learning screens. GetLocalData reads a UTF-8 JSON file into a
 * typed object and falls back to a new instance when there is nothing to read. ValueToStrOrBool
 * turns a setting string into the text sent to the CGI. GetOnsiteLearnGuidanceImagePath maps each
 * guidance image name to its path under the data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Newtonsoft.Json;

namespace Lorvolin.Bus.AdminConsole.IProSetting.Draw.Utils
{
    /// <summary>
    /// オンサイト学習画面の描画・データ用ユーティリティ
    /// </summary>
    public static class DrawGraphicsUtils
    {
        #region Const
        /// <summary>
        /// オンサイト学習の画像フォルダ名(データフォルダ直下)
        /// </summary>
        private const string ONSITE_LEARN_FOLDER = "OnsiteLearnOffline";

        /// <summary>
        /// 設定メモ(フライアウト)の手順画像ファイル名
        /// </summary>
        private static readonly string[] GuidanceImageFiles = new string[]
        {
            "Guidance4-1.png", "Guidance4-2.png", "Guidance4-3.png",
            "Guidance4-1_False.png", "Guidance4-2_False.png", "Guidance4-3_False.png", "Guidance4-4_False.png",
            "Guidance4-1_Loss.png", "Guidance4-2_Loss.png", "Guidance4-3_Loss.png",
        };
        #endregion

        #region Method
        /// <summary>
        /// ローカルに保存したJSONファイルを読み込む
        /// </summary>
        /// <typeparam name="T">データの型</typeparam>
        /// <param name="filePath">JSONファイルのパス</param>
        /// <returns>読み込んだデータ。ファイルがない・空のときは新しいインスタンス</returns>
        public static T GetLocalData<T>(string filePath) where T : new()
        {
            // A null or empty path, or a missing file, yields a fresh default object instead of an
            // exception; read and parse errors on an existing file still propagate.
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return new T();
            }

            string json = File.ReadAllText(filePath, Encoding.UTF8);
            // Json.NET returns null for empty text or the literal null, which the next line turns
            // into a new instance.
            T data = JsonConvert.DeserializeObject<T>(json);
            return (data == null) ? new T() : data;
        }

        /// <summary>
        /// CGIに送る値に整える
        /// 真偽値("True"/"False" など大文字小文字を問わない)は "true"/"false" に、null は空文字にする。
        /// それ以外の文字列はそのまま返す。
        /// </summary>
        /// <param name="value">設定値</param>
        /// <returns>CGIに送る文字列</returns>
        public static string ValueToStrOrBool(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            bool flag;
            // Trimmed, case-insensitive check: " TRUE " gives "true" and "false" gives "false",
            // while "1" or "on" are not booleans and fall through.
            if (bool.TryParse(value.Trim(), out flag))
            {
                return flag ? "true" : "false";
            }
            // Non-boolean input is returned exactly as given, untrimmed.
            return value;
        }

        /// <summary>
        /// 設定メモの手順画像のパスを取得する
        /// </summary>
        /// <returns>キー:画像ファイル名、値:データフォルダ内の画像パス</returns>
        public static Dictionary<string, string> GetOnsiteLearnGuidanceImagePath()
        {
            // With a null DataPath the folder becomes the relative name alone, resolved against
            // the current directory.
            string folder = Path.Combine(SharedInstance.DataPath ?? string.Empty, ONSITE_LEARN_FOLDER);
            // Ordinal comparison, so lookups must match the file names exactly, case included.
            var paths = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (string fileName in GuidanceImageFiles)
            {
                // Paths are built whether or not the files exist; Add would throw on a repeated
                // name, and the ten names in the array are distinct.
                paths.Add(fileName, Path.Combine(folder, fileName));
            }
            return paths;
        }
        #endregion
    }
}
