using System;
using System.IO;
using System.Xml.Serialization;

namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 設定ファイル（XmlSerializer で書く1クラス1ファイル）の読み書き。
    /// Read and write failures (I/O, access, a file that does not deserialize) come back as a
    /// message instead of an exception.
    /// </summary>
    public static class XmlSettingFile
    {
        #region 公開メソッド

        /// <summary>
        /// フォルダ内の設定ファイルを読み込む
        /// </summary>
        /// <param name="dir">フォルダ</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="errMessage">失敗の理由（成功時は空）</param>
        /// <returns>読み込んだ値。失敗したら null</returns>
        public static T Read<T>(string dir, string fileName, out string errMessage) where T : class
        {
            errMessage = string.Empty;
            try
            {
                using (FileStream stream = new FileStream(Path.Combine(dir, fileName), FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidOperationException)
            {
                errMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// フォルダに設定ファイルを書き込む（フォルダがなければ作る）
        /// </summary>
        /// <param name="dir">フォルダ</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="data">書き込む値</param>
        /// <param name="errMessage">失敗の理由（成功時は空）</param>
        /// <returns>書き込めたら true</returns>
        public static bool Write<T>(string dir, string fileName, T data, out string errMessage)
        {
            errMessage = string.Empty;
            try
            {
                Directory.CreateDirectory(dir);
                using (FileStream stream = new FileStream(Path.Combine(dir, fileName), FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    new XmlSerializer(typeof(T)).Serialize(stream, data);
                }
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidOperationException)
            {
                errMessage = ex.Message;
                return false;
            }
        }

        #endregion
    }
}
