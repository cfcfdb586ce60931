/*
 * Settings read from XML through XmlSerializer: a format version and how many setting tools may
 * run at once. The constructor sets both defaults, so a file missing an element keeps the default
 * value after deserializing.
 */
using System.Xml.Serialization;

namespace Lorvolin.Bus.AdminConsole.IProSetting.Xml
{
    /// <summary>
    /// iPro設定ツールの起動設定(IProSetting.xml)
    /// </summary>
    [XmlRoot("IProSetting")]
    public class IProSettingData
    {
        #region Const
        /// <summary>現在のXML形式のバージョン</summary>
        public const string CURRENT_FORMAT_VERSION = "001";

        /// <summary>同時に起動できるツール数の既定値</summary>
        public const int DEFAULT_SHOW_MAX_NUMBER = 4;
        #endregion

        #region コンストラクター
        /// <summary>
        /// コンストラクター(既定値)
        /// </summary>
        public IProSettingData()
        {
            XMLFormatVersion = CURRENT_FORMAT_VERSION;
            ShowMaxNumber = DEFAULT_SHOW_MAX_NUMBER;
        }
        #endregion

        #region Property
        /// <summary>
        /// XML形式のバージョン("001")
        /// </summary>
        [XmlElement("XMLFormatVersion")]
        public string XMLFormatVersion { get; set; }

        /// <summary>
        /// 同時に起動できるiPro設定ツールの数(全カメラ・全チャンネルの合計)
        /// </summary>
        [XmlElement("ShowMaxNumber")]
        public int ShowMaxNumber { get; set; }
        #endregion

        #region Method
        /// <summary>
        /// 同時に起動できるiPro設定ツールの数を取得する。1 未満の設定は既定値とする。
        /// </summary>
        public int GetShowMaxNumber()
        {
            // Guards against a zero or negative value read from the file: 0 or -3 give 4, while 2
            // stays 2.
            return (ShowMaxNumber < 1) ? DEFAULT_SHOW_MAX_NUMBER : ShowMaxNumber;
        }
        #endregion
    }
}
