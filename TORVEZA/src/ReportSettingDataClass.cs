/*
 * Holds the report output settings and stores them as XML in ReportSetting.xml inside a
 * caller-given directory. The constructor sets the defaults. Load deserializes the file into a
 * temporary instance, replaces its title with a wording lookup, and copies the settings across
 * with ImportData, so this instance changes only when the whole file parses. A file that fails to
 * parse is logged and deleted. Save overwrites the file with this instance and reports failure
 * through ErrMessage and a false return.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    [XmlRoot("ReportSetting")]
    public class ReportSettingDataClass
    {
        [XmlElement("OutputXPS")]
        public bool OutputXPS { get; set; }
        [XmlElement("OutputExcel")]
        public bool OutputExcel { get; set; }
        [XmlElement("MakeCover")]
        public bool MakeCover { get; set; }
       /// <summary>
       /// DayDisp defaults to 0 in the constructor.
       /// </summary>
       [XmlElement("DayDisp")]
        public int DayDisp { get; set; }
        /// <summary>
        /// Because of XmlIgnore, Load never fills Recipient and SiteName, and ImportData does not
        /// copy them either. They therefore keep whatever value this instance already had.
        /// </summary>
        [XmlIgnore] //逆シリアル化時はSiteほうが優先=任意設定としていたのでXmlIgnoreに変更)
        public string Recipient { get; set; }
        [XmlIgnore] //逆シリアル化時はSiteほうが優先=任意設定としていたのでXmlIgnoreに変更)
        public string ReportTitle { get; set; }
        [XmlIgnore] //逆シリアル化時はSiteほうが優先=任意設定としていたのでXmlIgnoreに変更)
        public string SiteName { get; set; }
        [XmlElement("Installer")]
        public string Installer { get; set; }
        [XmlElement("Approval")]
        public string Approval { get; set; }
        [XmlElement("Margin")]
        public int Margin { get; set; }
        [XmlElement("BackColor")]
        public string BackColor { get; set; }
        [XmlElement("StringLenLimit")]
        public int StringLenLimit { get; set; }

        /// <summary>
        /// With no attribute, XmlSerializer still writes and reads this public property. It starts
        /// out null, so it is not written until Save has failed once. ImportData does not copy it,
        /// so a value read from the file never reaches this instance.
        /// </summary>
        public string ErrMessage { get; set; }


        /// <summary>
        /// ファイル出力先保存用ファイル
        /// </summary>
        private static string FILENAME = "ReportSetting.xml";

        /// <summary>
        /// XmlSerializer runs this constructor before filling in elements, so any element missing
        /// from the file keeps the default set here.
        /// </summary>
        public ReportSettingDataClass()
        {
            OutputXPS = true;
            OutputExcel = false;
            MakeCover = true;
            DayDisp = 0;
            Recipient = string.Empty;
            ReportTitle = string.Empty;
            SiteName = string.Empty;
            Installer = string.Empty;
            Approval = string.Empty;
            Margin = 40;
            StringLenLimit = 20;
            BackColor = "#FFFFFAF0";
        }

        /// <summary>
        /// データインポート
        /// </summary>
        public void ImportData(ReportSettingDataClass data)
        {
            // This copies every setting except Recipient, SiteName and ErrMessage. A null argument
            // throws NullReferenceException.
            OutputXPS = data.OutputXPS;
            OutputExcel = data.OutputExcel;
            MakeCover = data.MakeCover;
            DayDisp = data.DayDisp;
            ReportTitle = data.ReportTitle;           
            Installer = data.Installer;
            Approval = data.Approval;
            Margin = data.Margin;
            BackColor = data.BackColor;
            StringLenLimit = data.StringLenLimit;
        }

        /// <summary>
        /// レポート設定ファイルの読込
        /// </summary>
        /// <returns></returns>
        public bool Load(string path)
        {
            // Load, Save and IsExistFile all build the file path the same way, so they always
            // refer to the same file.
            string file = Path.Combine(path, FILENAME);
            ReportSettingDataClass loaddata = new ReportSettingDataClass();
            if (File.Exists(file))
            {
                try
                {
                    XmlDocument xml = new XmlDocument() { PreserveWhitespace = true };

                    xml.Load(file);
                    using (XmlNodeReader reader = new XmlNodeReader(xml.DocumentElement))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ReportSettingDataClass));
                        loaddata = (ReportSettingDataClass)serializer.Deserialize(reader);
                        // ReportTitle is XmlIgnore and so comes back empty from the file. Setting
                        // it here gives the loaded settings a title on every successful load.
                        loaddata.ReportTitle = SharedInstance.Wording.GetWord(13090019)/*IDX19*/;  //常に名称が割り当たるようここで固定
                    }

                    // The copy runs only after deserialization succeeds, so a failed parse leaves
                    // this instance's values untouched.
                    ImportData(loaddata);
                    return true;
                }
                catch (Exception ex)
                {
                    SharedInstance.AppLog.Write(AcCommon.AppLogCtrl.LogLevel.ERROR, "", "",
                        "レポート設定ファイル", MethodBase.GetCurrentMethod().Name, "読込エラー",
                        ex.Message, "");

                    // エラーとなったファイルは削除して保存のみ可能な状態とする
                    try
                    {
                        // The unreadable file is deleted so that the next Save starts clean.
                        // Errors during the delete are swallowed, so Load still returns false
                        // instead of throwing.
                        File.Delete(file);
                    }
                    catch { }
                    return false;
                }     
            }
            // A missing file returns false without changing any property.
            return false;
        }

        /// <summary>
        /// レポート設定ファイルの保存
        /// </summary>
        /// <returns></returns>
        public bool Save(string path)
        {
            string file = Path.Combine(path, FILENAME);
            FileStream fs = null;

            try
            {
                // FileMode.Create truncates an existing file. If opening fails, nothing is written
                // and the old file stays as it was.
                fs = new FileStream(file, FileMode.Create);
            }
            catch (Exception ex)
            {
                SharedInstance.AppLog.Write(AcCommon.AppLogCtrl.LogLevel.ERROR, "", "",
                    "レポート設定ファイル", MethodBase.GetCurrentMethod().Name, "書込エラー",
                    ex.Message, "");

                ErrMessage = ex.Message;
                return false;
            }

            // ファイルストリーム, 書き込む文字のエンコードを渡して、StreamWriter を取得
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8);

            try
            {
                // XML シリアル化のインスタンス生成
                XmlSerializer serializer = new XmlSerializer(typeof(ReportSettingDataClass));
                // シリアル化する
                serializer.Serialize(sw, this);
            }
            catch (Exception ex)
            {
                // By this point the file has already been truncated, so a serialization failure
                // can leave a partial or empty file. A later Load would then fail to parse it and
                // delete it.
                SharedInstance.AppLog.Write(AcCommon.AppLogCtrl.LogLevel.ERROR, "", "",
                    "レポート設定ファイル", MethodBase.GetCurrentMethod().Name, "書込エラー",
                    ex.Message, "");

                ErrMessage = ex.Message;
                return false;
            }
            finally
            {
                sw.Flush();
                // This runs on both success and failure. Closing the StreamWriter also closes the
                // underlying FileStream.
                sw.Close();
            }

            return true;
        }

        /// <summary>
        /// ファイル存在チェック
        /// </summary>
        /// <param name="dirPath">ファイルディレクトリ</param>
        /// <returns></returns>
        public bool IsExistFile(string dirPath)
        {
            string file = Path.Combine(dirPath, FILENAME);
            // This checks only that the file exists, not that Load could parse it.
            return File.Exists(file);
        }
    }
}
