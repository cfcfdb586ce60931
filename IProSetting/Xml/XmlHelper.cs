/*
 * Loads a settings object from an XML file, or creates the file with default values when it is
 * missing; it also deletes such files. A file that exists but cannot be parsed or opened is left
 * untouched and yields null. Callers must therefore use isRead to tell a read file from created
 * defaults, and check for null.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Lorvolin.Bus.AdminConsole.IProSetting.Xml
{
    /// <summary>
    /// 設定XMLファイルの読み書き
    /// </summary>
    public static class XmlHelper
    {
        #region Method
        /// <summary>
        /// 設定XMLファイルを読み込む。ファイルがなければ既定値で作成する。
        /// </summary>
        /// <typeparam name="T">設定の型(XmlSerializer で扱える型)</typeparam>
        /// <param name="dir">フォルダ</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="isRead">既存ファイルを読み込めたとき true。作成した・読めなかったときは false</param>
        /// <returns>読み込んだ設定、作成した既定値、または読めなかったとき null</returns>
        public static object ReadOrWriteXml<T>(string dir, string fileName, out bool isRead) where T : new()
        {
            // This is set first so every return path, including the catches, reports false unless
            // deserializing succeeds.
            isRead = false;
            string path = Path.Combine(dir, fileName);
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            if (File.Exists(path))
            {
                try
                {
                    using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // The result is returned as object, so the caller casts it to T.
                        object data = serializer.Deserialize(stream);
                        isRead = true;
                        return data;
                    }
                }
                catch (InvalidOperationException)
                {
                    // XMLの形式が不正
                    return null;
                }
                catch (IOException)
                {
                    return null;
                }
                catch (UnauthorizedAccessException)
                {
                    return null;
                }
            }

            // ファイルがないので既定値で作成する
            T defaultData = new T();
            try
            {
                // This creates the folder when absent; an existing folder is not an error.
                Directory.CreateDirectory(dir);
                using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    serializer.Serialize(stream, defaultData);
                }
            }
            catch (IOException)
            {
                // 書けなくても既定値は返す
            }
            catch (UnauthorizedAccessException)
            {
            }
            return defaultData;
        }

        /// <summary>
        /// 設定XMLファイルを削除する(なければ何もしない)
        /// </summary>
        /// <param name="dir">フォルダ</param>
        /// <param name="fileName">ファイル名</param>
        public static void DeleteXml(string dir, string fileName)
        {
            string path = Path.Combine(dir, fileName);
            if (File.Exists(path))
            {
                // The check also covers a missing folder, which File.Delete would report with
                // DirectoryNotFoundException; a missing file alone throws nothing.
                File.Delete(path);
            }
        }
        #endregion
    }
}
