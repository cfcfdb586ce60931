using System;
using System.IO;
using System.Xml;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// XMLファイルの読み込み。
    /// Loads one XML file and reads element texts by a path relative to its root element
    /// ("HttpSendTimeout", "VersionUpSoftware/TimeoutSendVersionUpFile").
    /// </summary>
    public class XmlCtrl
    {
        #region フィールド

        /// <summary>読み込んだ文書（未読込なら null）</summary>
        private XmlDocument _document;

        #endregion

        #region Method

        /// <summary>
        /// XMLファイルを読み込む
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>読み込めたら true（ファイルがない・XMLでない時は false）</returns>
        public bool Load(string path)
        {
            _document = null;
            if (!File.Exists(path))
            {
                return false;
            }
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(path);
                _document = document;
                return true;
            }
            catch (Exception ex) when (ex is XmlException || ex is IOException || ex is UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// 要素のテキストを取得する
        /// </summary>
        /// <param name="path">ルート要素からの要素パス（"/" 区切り）</param>
        /// <param name="text">要素のテキスト（見つからなければ変えない）</param>
        /// <returns>要素があれば true</returns>
        public bool GetXmlText(string path, ref string text)
        {
            if (_document == null || _document.DocumentElement == null || string.IsNullOrEmpty(path))
            {
                return false;
            }
            XmlNode node;
            try
            {
                node = _document.DocumentElement.SelectSingleNode(path);
            }
            catch (System.Xml.XPath.XPathException)
            {
                return false;
            }
            if (node == null)
            {
                return false;
            }
            text = node.InnerText;
            return true;
        }

        #endregion
    }
}
