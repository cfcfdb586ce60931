/*
 * Reads and writes two XML files for people counting (Kazool): a list of per-device records keyed
 * by ModelID and a single settings record, each under a fixed file name inside a folder the caller
 * passes in. Load fills an already constructed instance through ImportData, and only when the file
 * exists, so a missing file leaves the constructor defaults in place; read exceptions are not
 * caught. Save creates the folder if needed, overwrites the file, logs failures through
 * SharedInstance.AppLog and reports them by returning false. KazoolReportManager converts the
 * report workbook to and from a .dat form with AESCryptographyManager, and MacIpCsvData holds one
 * MAC address with its network settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Permissions;
using System.Xml.Serialization;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.TORVEZA;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    #region 人数カウント機起動用データ
    /// <summary>
    /// 人数カウント(Kazool)用機器データ一覧
    /// </summary>
    [Serializable()]
    [XmlRoot("KazoolDevDataXML")]
    [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
    public class KazoolDevData
    {
        /// <summary>
        /// Because XmlElement sits on a List property, each device record is written as a repeated
        /// KazoolDevData element directly under the KazoolDevDataXML root, with no wrapping list
        /// element.
        /// </summary>
        [XmlElement("KazoolDevData")]
        public List<KazoolOneDevData> DataList { get; set; }

        /// <summary>
        /// ファイル名
        /// </summary>
        private static string FILENAME = "KazoolDevData.xml";
       
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KazoolDevData()
        {
            // Starting with an empty list keeps GetDevData, SetDevData and ImportData from hitting
            // null on a fresh instance; XmlSerializer also builds instances through this
            // parameterless constructor.
            DataList = new List<KazoolOneDevData>();
        }

        /// <summary>
        /// グループ・機器データインポート
        /// </summary>
        /// <param name="data"></param>
        public void ImportData(KazoolDevData data)
        {
            //クリアして読み込みデータと置き換え
            DataList.Clear();
            // The list's contents are replaced, not the list object, so references held to
            // DataList stay valid; the array copies only references, so both instances then share
            // the same KazoolOneDevData objects.
            DataList.AddRange(data.DataList.ToArray());
        }

        /// <summary>
        /// xmlフォームファイル読み込み
        /// </summary>
        /// <param name="path"></param>
        public void Load(string path)
        {
            // Only the folder is passed in; for example, Path.Combine("conf", FILENAME) gives
            // "conf\KazoolDevData.xml" on Windows.
            string filePath = Path.Combine(path, FILENAME);  //ファイルパスを作成

            KazoolDevData dataList = new KazoolDevData();

            // With no file the method returns without touching DataList, so entries already in
            // memory survive.
            if (File.Exists(filePath) == true)
            {
                FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                // The root override names the same KazoolDevDataXML root as the class attribute
                // that Save relies on, so files written by Save read back; changing one without
                // the other breaks loading.
                XmlSerializer serializer = new XmlSerializer(typeof(KazoolDevData), new XmlRootAttribute("KazoolDevDataXML"));
                dataList = (KazoolDevData)serializer.Deserialize(stream);

                stream.Close();

                // Merging happens only after deserialization succeeds, so a read failure throws
                // before DataList is cleared.
                ImportData(dataList);
            }
        }

        /// <summary>
        /// xmlフォームファイル保存
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool Save(string path)
        {
            if (Directory.Exists(path) == false)
            {
                // CreateDirectory creates every missing level of the path, not just the last
                // folder.
                Directory.CreateDirectory(path);
            }

            string filePath = Path.Combine(path, FILENAME);  //ファイルパスを作成       

            FileStream fileStream = null;
            try
            {

                // FileMode.Create truncates an existing file or creates a new one; if opening
                // fails, for example because access is denied, the error is logged and false is
                // returned with nothing written.
                fileStream = new FileStream(filePath, FileMode.Create);
            }
            catch (Exception e)
            {
                SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.ERROR, "", "", "人数カウント(Kazool)用機器データ",
                                                System.Reflection.MethodInfo.GetCurrentMethod().Name,
                                                "書込エラー", e.Message, "");
                return false;
            }

            // The writer takes over the stream, so closing it in the finally block also closes
            // fileStream.
            StreamWriter writer = new StreamWriter(fileStream, Encoding.UTF8);
            try
            {
                // With no root override, the serializer uses the class's XmlRoot, which is the
                // root Load asks for.
                XmlSerializer serializer = new XmlSerializer(typeof(KazoolDevData));
                serializer.Serialize(writer, this);
            }
            catch (Exception e)
            {
                SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.ERROR, "", "", "人数カウント(Kazool)用機器データ",
                                                System.Reflection.MethodInfo.GetCurrentMethod().Name,
                                                "書込エラー", e.Message, "");
                // The finally block still runs before this false is returned, so the writer and
                // the file are closed on both paths.
                return false;
            }
            finally
            {
                writer.Flush();
                writer.Close();
            }

            return true;
        }

        /// <summary>
        /// 機器データ取得
        /// </summary>
        /// <returns></returns>
        public KazoolOneDevData GetDevData(string id)
        {
            // The fallback is a new default record that is never added to the list, so the method
            // does not return null; an unknown id yields ModelID "" and the default MultiLine of
            // twelve "1" values.
            KazoolOneDevData data = new KazoolOneDevData();

            foreach (KazoolOneDevData devData in DataList)
            {
                // String == compares ordinally and case-sensitively, so "abc" does not match
                // "ABC"; with duplicate ModelIDs the first in list order wins.
                if (devData.ModelID == id)
                {
                    // The matched object itself is returned, not a copy, so changes made by the
                    // caller alter DataList directly.
                    data = devData;
                    break;
                }
            }

            return data;
        }

        /// <summary>
        /// 機器データ設定
        /// </summary>
        /// <param name="devData"></param>
        public void SetDevData(KazoolOneDevData devData)
        {
            // Insert-or-update by ModelID: the first matching record gets the three descriptive
            // fields copied in, keeps its own ModelID, and any later duplicates are left as they
            // were.
            bool bFound = false;
            foreach (KazoolOneDevData find in DataList)
            {
                if (find.ModelID == devData.ModelID)
                {
                    find.Nickname = devData.Nickname;
                    find.GroupName = devData.GroupName;
                    find.MultiLine = devData.MultiLine;
                    bFound = true;
                    break;
                }
            }

            if (bFound == false)
            {
                // With no match the caller's own object is added, so later changes the caller
                // makes to it also show in DataList.
                DataList.Add(devData);
            }
        }

    }

    /// <summary>
    /// Kazool用機器データ
    /// </summary>
    [Serializable()]
    [XmlRoot("Devdata")]
    [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
    public class KazoolOneDevData
    {
        /// <summary>
        /// ModelID
        /// </summary>
        [XmlElement("ModelID")]
        public string ModelID { get; set; }

        /// <summary>
        /// ニックネーム
        /// </summary>
        [XmlElement("Nickname")]
        public string Nickname { get; set; }

        /// <summary>
        /// グループ（棟）名
        /// </summary>
        [XmlElement("GroupName")]
        public string GroupName { get; set; }

        /// <summary>
        /// 通路数／通路毎の選択
        /// </summary>
        [XmlElement("MultiLine")]
        public string MultiLine { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KazoolOneDevData()
        {
            // Empty strings rather than null keep these elements present when XmlSerializer writes
            // a new record, since null strings are left out of the output.
            ModelID = string.Empty;
            Nickname = string.Empty;
            GroupName = string.Empty; ;
            // The default is twelve comma-separated "1" values held in one string, not a list.
            MultiLine = "1,1,1,1,1,1,1,1,1,1,1,1"; 
        }

    }

    /// <summary>
    /// Kazool設定ファイル
    /// </summary>
    [Serializable()]
    [XmlRoot("KazoolConfigData")]
    [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
    public class KazoolConfigData
    {
        /// <summary>
        /// Version
        /// </summary>
        [XmlElement("CONFIGVER")]
        public string CONFIGVER { get; set; }
        
        /// <summary>
        /// ドアの距離
        /// </summary>        
        [XmlElement("DOOR_DISTANCE")]
        public string DOOR_DISTANCE { get; set; }

        /// <summary>
        /// 処理データ保存期間
        /// </summary>        
        [XmlElement("STORAGE_PERIOD")]
        public int STORAGE_PERIOD { get; set; }

        /// <summary>
        /// Uターン判定値 上限
        /// </summary>        
        [XmlElement("UTURN_UPPER_THRESHU")]
        public int UTURN_UPPER_THRESHU { get; set; }

        /// <summary>
        /// Uターン判定値 下限  
        /// </summary>        
        [XmlElement("UTURN_LOWER_THRESHU")]
        public int UTURN_LOWER_THRESHU { get; set; }
        
        /// <summary>
        /// 手動処理用 開始日時
        /// </summary>        
        [XmlElement("MANUAL_START")]
        public DateTime MANUAL_START { get; set; }

        /// <summary>
        /// 手動処理用 終了日時  
        /// </summary>        
        [XmlElement("MANUAL_END")]
        public DateTime MANUAL_END { get; set; }

        /// <summary>
        /// 手動出力時の集計単位
        /// </summary>        
        [XmlElement("OUTPUT_DURATION")]
        public int OUTPUT_DURATION { get; set; }

        /// <summary>
        /// 出力日 
        /// </summary>        
        [XmlElement("OUTPUT")]
        public DateTime OUTPUT { get; set; }

        /// <summary>
        /// 出力期間 開始時間 
        /// </summary>        
        [XmlElement("OUTPUT_HH1")]
        public int OUTPUT_HH1 { get; set; }

        /// <summary>
        /// 出力期間 終了時間 
        /// </summary>        
        [XmlElement("OUTPUT_HH2")]
        public int OUTPUT_HH2 { get; set; }

        /// <summary>
        /// 比較日 
        /// </summary>        
        [XmlElement("COMPARE")]
        public DateTime COMPARE { get; set; }

        /// <summary>
        /// IN/OUTパラメータ
        /// </summary>        
        [XmlElement("IN_OUT_PARAM")]
        public int IN_OUT_PARAM { get; set; }

        /// <summary>
        /// 出力グラフ 最大表示数 
        /// </summary>        
        [XmlElement("DRAWGRAPH_MAX")]
        public int DRAWGRAPH_MAX { get; set; }

        /// <summary>
        /// 稼働率人数グラフ表示オン（1）・オフ（0）
        /// </summary>        
        [XmlElement("VISITOR_MODE")]
        public int VISITOR_MODE { get; set; }

        /// <summary>
        /// 稼働率人数グラフ集計モード(TOTAL)
        /// </summary>        
        [XmlElement("VISITOR_MODE_TOTAL")]
        public int VISITOR_MODE_TOTAL { get; set; }

        /// <summary>
        /// 稼働率人数グラフ集計モード(グループ毎 0,通路毎 1) 
        /// </summary>        
        [XmlElement("VISITOR_MODE_GROUP")]
        public int VISITOR_MODE_GROUP { get; set; }

        /// <summary>
        /// 0人グラフ表示オン（1）・オフ（0）
        /// </summary>        
        [XmlElement("VISITOR_ZERO")]
        public int VISITOR_ZERO { get; set; }

        /// <summary>
        /// メインカラー
        /// </summary>        
        [XmlElement("VISITOR_INTERIOR_COLOR_R")]
        public int VISITOR_INTERIOR_COLOR_R { get; set; }
        /// <summary>
        /// G and B share the main-colour summary above; together with R they form one colour,
        /// defaulting to 204, 255, 204.
        /// </summary>
        [XmlElement("VISITOR_INTERIOR_COLOR_G")]
        public int VISITOR_INTERIOR_COLOR_G { get; set; }
        [XmlElement("VISITOR_INTERIOR_COLOR_B")]
        public int VISITOR_INTERIOR_COLOR_B { get; set; }

        /// <summary>
        /// 集計モード(TOTAL)
        /// </summary>        
        [XmlElement("AREA_MODE_TOTAL")]
        public int AREA_MODE_TOTAL { get; set; }

        /// <summary>
        /// 集計モード(グループ毎 0,通路毎 1)
        /// </summary>        
        [XmlElement("AREA_MODE_GROUP")]
        public int AREA_MODE_GROUP { get; set; }

        /// <summary>
        /// メインカラー
        /// </summary>        
        [XmlElement("AREA_INTERIOR_COLOR_R")]
        public int AREA_INTERIOR_COLOR_R { get; set; }
        /// <summary>
        /// The same three-part colour for the AREA settings, with the same 204, 255, 204 default.
        /// </summary>
        [XmlElement("AREA_INTERIOR_COLOR_G")]
        public int AREA_INTERIOR_COLOR_G { get; set; }
        [XmlElement("AREA_INTERIOR_COLOR_B")]
        public int AREA_INTERIOR_COLOR_B { get; set; }

        /// <summary>
        /// 自動集計を行う
        /// </summary>
        [XmlElement("IsGetAfterReport")]
        public bool IsGetAfterReport { get; set; }

        /// <summary>
        /// 出力対象
        /// </summary>
        [XmlElement("OutputTagertId")]
        public int OutputTagertId { get; set; }

        /// <summary>
        /// 差分データを集計する
        /// </summary>
        [XmlElement("IsDiffData")]
        public bool IsDiffData { get; set; }

        /// <summary>
        /// Config.xmlファイル
        /// </summary>
        private static string FILENAME = "Config.xml";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KazoolConfigData()
        {
            // These defaults stay whenever Config.xml is absent, and XmlSerializer also starts
            // from them, so an element missing from the file keeps the value set here after Load.
            CONFIGVER = "1000";
            // Sixteen comma-separated values kept as one string: five of 40, five of 30, then six
            // of 25.
            DOOR_DISTANCE = "40,40,40,40,40,30,30,30,30,30,25,25,25,25,25,25";
            STORAGE_PERIOD = 10;
            UTURN_UPPER_THRESHU = 30;
            UTURN_LOWER_THRESHU = 0;
            // The current time at construction; Load cuts loaded dates to midnight, but these keep
            // their time of day when no file is read.
            MANUAL_START = DateTime.Now;
            MANUAL_END = DateTime.Now;
            OUTPUT_DURATION = 2;
            OUTPUT = DateTime.Now;
            OUTPUT_HH1 = 0;
            // With OUTPUT_HH1 at 0, the default window runs from hour 0 to hour 24.
            OUTPUT_HH2 = 24;
            COMPARE = DateTime.Now;
            IN_OUT_PARAM = 0;
            DRAWGRAPH_MAX = 16;

            VISITOR_MODE = 0;
            VISITOR_MODE_TOTAL = 0;
            VISITOR_MODE_GROUP = 0;
            VISITOR_ZERO = 0;
            VISITOR_INTERIOR_COLOR_R = 204;
            VISITOR_INTERIOR_COLOR_G = 255;
            VISITOR_INTERIOR_COLOR_B = 204;

            AREA_MODE_TOTAL = 0;
            AREA_MODE_GROUP = 0;
            AREA_INTERIOR_COLOR_R = 204;
            AREA_INTERIOR_COLOR_G = 255;
            AREA_INTERIOR_COLOR_B = 204;

            IsGetAfterReport = false;
            OutputTagertId = 1; //通路
            IsDiffData = false;
        }

        /// <summary>
        /// データインポート
        /// 引数データには配列を含んでないこと！
        /// </summary>
        /// <param name="data"></param>
        public void ImportData(KazoolConfigData data)
        {
            // Each property is copied by hand; a property added to the class must also be added
            // here, or Load will silently keep its default.
            CONFIGVER = data.CONFIGVER;
            DOOR_DISTANCE = data.DOOR_DISTANCE;
            STORAGE_PERIOD = data.STORAGE_PERIOD;
            UTURN_UPPER_THRESHU = data.UTURN_UPPER_THRESHU;
            UTURN_LOWER_THRESHU = data.UTURN_LOWER_THRESHU;
            // 年月日の引継ぎのみ（時間は切り捨て）
            MANUAL_START = new DateTime(data.MANUAL_START.Year, data.MANUAL_START.Month, data.MANUAL_START.Day);
            MANUAL_END = new DateTime(data.MANUAL_END.Year, data.MANUAL_END.Month, data.MANUAL_END.Day);
            OUTPUT_DURATION = data.OUTPUT_DURATION;
            // Like the manual range, OUTPUT and COMPARE keep only the date, and the rebuilt value
            // has Kind Unspecified; a stored 15:30 becomes 00:00 of that same day.
            OUTPUT = new DateTime(data.OUTPUT.Year, data.OUTPUT.Month, data.OUTPUT.Day);
            OUTPUT_HH1 = data.OUTPUT_HH1;
            OUTPUT_HH2 = data.OUTPUT_HH2;
            COMPARE = new DateTime(data.COMPARE.Year, data.COMPARE.Month, data.COMPARE.Day);
            IN_OUT_PARAM = data.IN_OUT_PARAM;
            DRAWGRAPH_MAX = data.DRAWGRAPH_MAX;
            VISITOR_MODE = data.VISITOR_MODE;
            VISITOR_MODE_TOTAL = data.VISITOR_MODE_TOTAL;
            VISITOR_MODE_GROUP = data.VISITOR_MODE_GROUP;
            VISITOR_ZERO = data.VISITOR_ZERO;
            VISITOR_INTERIOR_COLOR_R = data.VISITOR_INTERIOR_COLOR_R;
            VISITOR_INTERIOR_COLOR_G = data.VISITOR_INTERIOR_COLOR_G;
            VISITOR_INTERIOR_COLOR_B = data.VISITOR_INTERIOR_COLOR_B;
            AREA_MODE_TOTAL = data.AREA_MODE_TOTAL;
            AREA_MODE_GROUP = data.AREA_MODE_GROUP;
            AREA_INTERIOR_COLOR_R = data.AREA_INTERIOR_COLOR_R;
            AREA_INTERIOR_COLOR_G = data.AREA_INTERIOR_COLOR_G;
            AREA_INTERIOR_COLOR_B = data.AREA_INTERIOR_COLOR_B;
            IsGetAfterReport = data.IsGetAfterReport;
            OutputTagertId = data.OutputTagertId;
            IsDiffData = data.IsDiffData;
        }

        /// <summary>
        /// xmlフォームファイル読み込み
        /// </summary>
        /// <param name="path"></param>
        public void Load(string path)
        {
            string filePath = Path.Combine(path, FILENAME);  //ファイルパスを作成

            KazoolConfigData dataList = new KazoolConfigData();

            if (File.Exists(filePath) == true)
            {
                FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                // The override names the same KazoolConfigData root as the class attribute that
                // Save's serializer uses.
                XmlSerializer serializer = new XmlSerializer(typeof(KazoolConfigData), new XmlRootAttribute("KazoolConfigData"));
                dataList = (KazoolConfigData)serializer.Deserialize(stream);

                stream.Close();

                // Values are copied into this object rather than replacing it, so callers holding
                // this instance see the loaded settings, with dates already truncated by
                // ImportData.
                ImportData(dataList);
            }
        }

        /// <summary>
        /// xmlフォームファイル保存
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool Save(string path)
        {
            if (Directory.Exists(path) == false)
            {
                Directory.CreateDirectory(path);
            }

            string filePath = Path.Combine(path, FILENAME);  //ファイルパスを作成       

            FileStream fileStream = null;
            try
            {

                // Same pattern as KazoolDevData.Save: an existing Config.xml is truncated, and an
                // open failure is logged and returns false.
                fileStream = new FileStream(filePath, FileMode.Create);
            }
            catch (Exception e)
            {
                SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.ERROR, "", "", "人数カウント(Kazool)用設定データ",
                                                System.Reflection.MethodInfo.GetCurrentMethod().Name,
                                                "書込エラー", e.Message, "");
                return false;
            }

            StreamWriter writer = new StreamWriter(fileStream, Encoding.UTF8);
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(KazoolConfigData));
                serializer.Serialize(writer, this);
            }
            catch (Exception e)
            {
                SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.ERROR, "", "", "人数カウント(Kazool)用設定データ",
                                                System.Reflection.MethodInfo.GetCurrentMethod().Name,
                                                "書込エラー", e.Message, "");
                // The finally block below still flushes and closes the writer before this false
                // reaches the caller.
                return false;
            }
            finally
            {
                writer.Flush();
                writer.Close();
            }

            return true;
        }

    }
    #endregion

    #region レポート管理クラス
    /// <summary>
    /// 集計レポート用ファイルのコピー・変換を行う
    /// </summary>
    public class KazoolReportManager
    {
        /// <summary>
        /// excelファイル名
        /// </summary>
        public string FILE_EXCEL = "Macro_Result_PeopleCount.xlsm";

        /// <summary>
        /// datファイル名
        /// </summary>
        public string FILE_DAT = "Macro_Result_PeopleCount.dat";

        /// <summary>
        /// Both file names are public instance fields, so a caller can change them on one instance
        /// before calling the methods, which build every path from them.
        /// </summary>
        public KazoolReportManager()
        {
        }

        //ファイルコピー
        public void CopyFile(string sourcePath, string destPath)
        {
            //フォルダ有無確認、なければフォルダ作成
            if (Directory.Exists(destPath) == false)
            {
                Directory.CreateDirectory(destPath);
            }

            // Only the .dat file is copied; the workbook is not.
            string sourceFilePath = Path.Combine(sourcePath, FILE_DAT);
            string destFilePath = Path.Combine(destPath, FILE_DAT);

            //同じファイルがそこにあったら古いファイルを削除
            if (File.Exists(destFilePath) == true)
            {
                // File.Copy without overwrite throws when the target exists, hence the delete; a
                // missing source file still throws from File.Copy below.
                File.Delete(destFilePath);
            }

            //ファイルコピー
            File.Copy(sourceFilePath, destFilePath);
        }

        /// <summary>
        /// ハッシュファイル化
        /// </summary>
        /// <param name="path"></param>
        public void EncryptFile(string path)
        {
            string filePath = Path.Combine(path, FILE_EXCEL);


            if (File.Exists(filePath) == false)
            {
                // A missing workbook ends the method silently, and with no return value the caller
                // cannot tell whether a conversion happened.
                return;
            }

            // ハッシュファイルに変換
            AESCryptographyManager excelAesCryptographyManager = new AESCryptographyManager(3);
            // The manager is built with 3 as given; the code below expects its output beside the
            // input, named with ".nts" appended.
            excelAesCryptographyManager.EncodeHashFile(filePath);

            // For example, "Macro_Result_PeopleCount.xlsm" gives
            // "Macro_Result_PeopleCount.xlsm.nts", which is then renamed to the .dat name in the
            // same folder.
            string hashFilePath = filePath + ".nts";
            string datFilePath = Path.Combine(path, FILE_DAT);
            if (File.Exists(datFilePath) == true)
            {
                File.Delete(datFilePath); //あったら消す
            }
            // If no .nts file was produced, File.Move throws FileNotFoundException here, after any
            // earlier .dat has already been deleted.
            File.Move(hashFilePath, datFilePath);
        }

        /// <summary>
        /// 集計レポートファイルを読み込む
        /// </summary>
        /// <param name="path"></param>
        public void DecryptEdfFile(string path)
        {
            string edfPath = Path.Combine(path, FILE_DAT);

            if (File.Exists(edfPath) == false)
            {
                // A missing .dat ends the method silently, as in EncryptFile.
                return;
            }

            //レポートファイルを解析して、excelファイルにする
            AESCryptographyManager excelAesCryptographyManager = new AESCryptographyManager(3);
            excelAesCryptographyManager.DecodeHashFile(edfPath);

            // Decoding is expected to leave "Macro_Result_PeopleCount.dat.zip" beside the .dat,
            // and that file is renamed to the workbook name.
            string excelFilePath = edfPath + ".zip";
            string destFilePath = Path.Combine(path, FILE_EXCEL);

            // File.Move throws when the target already exists, so an older spreadsheet is deleted
            // before the rename.
            if (File.Exists(destFilePath) == true)
            {
                File.Delete(destFilePath); //あったら消す
            }
            File.Move(excelFilePath, destFilePath);
        }
    }
    #endregion

    #region from バーコードエンジン
    /// <summary>
    /// macアドレス付きコンフィグデータCSV（GDTC/GDTR用）
    /// </summary>
    public class MacIpCsvData
    {
        /// <summary>
        /// GDTC/GDTR用IP
        /// </summary>
        public InfoIpAddr NwInfo { get; set; }

        /// <summary>
        /// GDTC/GDTR用MACアドレス
        /// </summary>
        public string MacAddr { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MacIpCsvData()
        {
            // A new instance never starts with a null NwInfo, so callers can set its fields right
            // away.
            NwInfo = new InfoIpAddr();
            // The CSV has no HTTP port: 0 stands for none (SetMacIpCsvDataToTable keeps the device's own).
            NwInfo.HttpPortNo = 0;   // HTTPポート番号は0固定
            // MacAddr starts empty rather than null.
            MacAddr = string.Empty;
        }

        /// <summary>
        /// データ複製
        /// </summary>
        /// <returns></returns>
        public MacIpCsvData Clone()
        {
            // The initializer replaces the constructor's fresh InfoIpAddr with NwInfo.Clone(), so
            // the copy's port is whatever that clone carries, not the constructor's 0; a null
            // NwInfo throws here.
            MacIpCsvData cloneData = new MacIpCsvData()
            {
                NwInfo = this.NwInfo.Clone(),
                MacAddr = this.MacAddr
            };

            // MacAddr is shared by reference, which is enough because strings are immutable.
            return cloneData;
        }
    }
    #endregion
}
