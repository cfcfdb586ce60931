/*
 * Gives the CGI layer numeric command word IDs and loads two kinds of device data from files. One
 * set of classes reads a list of model/version records from an XML file in a given folder. The
 * other two load tables of app-install rules and device limits. For each table, Load first checks
 * for a plain CSV. If one exists, it parses it, writes a rewritten copy to a temp CSV, and
 * encrypts the raw body (minus the header) into an .edf file. Then it always decrypts the .edf and
 * rebuilds the in-memory list from it. Call Load first: until it succeeds, AplMatchingCheck and
 * FindModelFromMatchDeviceData find nothing and return false.
 */
using System;
using System.Xml.Serialization;
using Lorvolin.Bus.AdminConsole.AcCommon;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Permissions;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class DGDataManagerCGI {
        /// <summary>
        /// CGIコマンドワードID
        /// </summary>
        public enum WordIds {
            /// <summary>
            /// Zero is the enum default, so an unset WordIds variable holds Dummy rather than a
            /// real command.
            /// </summary>
            Dummy = 0,

            IpAddr = 11130031,
            /// <summary>
            /// State has the same value as MachineState below, so comparing values or casting from
            /// an int cannot tell the two names apart.
            /// </summary>
            State = 11140027,

            MachineModel = 11140025,    // モデル名
            MachineChNo = 11130008,     // CH番号
            MachineMacAdr = 11140026,   // MacAddress
            MachineState = 11140027,    // State
            MachineConnectMode = 11130041,    // ConnectMode
            MachineSubnetMask = 11130032,   // サブネットマスク
            MachineIPAdrPcPort = 13070007,    // IPアドレス for PC Port
            MachineSubnetMaskPcPort = 13070008, // サブネットマスク for PC Port
            MachineGateway = 11130033, // ゲートウェイ
            MachineHttp = 11130034,    // HTTPポート番号
            MachineDns = 11130040,    // DNSサーバ
            MachineUser = 11130001,    // ユーザ
            MachinePassword = 11130002,    // パスワード
            MachineVersion = 11130039,  // 内部ソフトウェアバージョン
            MachineSerialNo = 11130038,  // シリアルNo

            //// 基本情報
            BasicCameraTitle = 11210001,  // カメラタイトル
            BasicCameraDisplay = 11210002,    // カメラID表示
            BasicCameraID = 11210003, // カメラID
            TimeDisplayFormat = 11210004, // 時刻表示
            BasicDisplayPlace = 11210005, // カメラ名表示場所
            BasicCameraIDDisplayPlace = 11210006, // カメラID表示場所
            BasicLanguageSelect = 11210007, // 言語選択
            BasicImageRotation = 11210017,    // 映像回転

            BasicUpsidedown = 11210008,   // アップサイドダウン

            DateTime = 11210009, // 現在日時
            DateDisplayFormat = 11210012, // 日時表示形式

            SummerTime = 11210014,  // サマータイム
            StartDateTime = 11210015, // 開始日
            EndDateTime = 11210016,   // 終了日

            //// イメージ
            JpegH264ImageCaptureMode = 13100007,    // 映像撮影モード
            JpegH264PlugIn = 11290001,    // JPEG/H.264プラグイン
            UseChannelSelection = 11290002,    // チャンネル選択

            JpegUpdateImgSpeed = 11300001,    // JPEG 更新画像速度
            JpegQualitySelect = 11310001, // JPEG 品質選択
            JpegResolution = 11320001,    // 解像度
            Jpeg2Resolution = 11320004, // 解像度2
            Jpeg3Resolution = 11320007, // 解像度3
            JpegQuality1 = 11320002,  // 品質
            Jpeg2Quality1 = 11320005,   // 品質2
            Jpeg3Quality1 = 11320008,   // 品質3

            /// <summary>
            /// The four H.264 stream groups are numbered in parallel: the same field keeps its last
            /// three digits across streams. For example, Framerate is 11330006, 11331006, 11332006
            /// and 11333006 for streams 1 to 4. Only the fourth digit from the end changes, from 0
            /// to 3.
            /// </summary>
            H264Send1 = 11330001, // H264-1 送出
            H264EncodingFormat1 = 11330002,   // H264-1 圧縮形式
            H264InternetMode1 = 11330003, // H264-1 通信環境
            H264Resolution1 = 11330004,   // H264-1 解像度
            H264TransmissionPriority1 = 11330005, // H264-1 送信フレーム画質優先
            H264Framerate1 = 11330006,    // H264-1 フレームレート
            H264Bandwidth1 = 11330007,    // H264-1 データ量
            /// <summary>
            /// The BandwidthMin members have no comment of their own but sit between Bandwidth and
            /// Quality in every stream's numbering.
            /// </summary>
            H264BandwidthMin1 = 11330008,
            H264Quality1 = 11330009,  // 画質
            H264SmartCoding1 = 11330010,    // H264-1 スマートコーディング
            H264DeliveryType1 = 11330011,   // H264-1 送信方式
            H264UnicastImagePort1 = 11330012,   // H264-1 UnicastポートNo.(映像）
            H264UnicastAudioPort1 = 11330013,   // H264-1 UnicastポートNo.(音声）
            H264MulticastAddr1 = 11330014,  // H264-1 アドレス
            H264MulticastPort1 = 11330015,  // H264-1 ポートNo.
            H264MulticastTtl1 = 11330016,   // H264-1 TTL:
            H264RefreshCycle1 = 11330017,   // H264-1 リフレッシュ周期

            H264Send2 = 11331001, // H264-2 送出
            H264EncodingFormat2 = 11331002,   // H264-2 圧縮形式
            H264InternetMode2 = 11331003, // H264-2 通信環境
            H264Resolution2 = 11331004,   // H264-2 解像度
            H264TransmissionPriority2 = 11331005, // H264-2 送信フレーム画質優先
            H264Framerate2 = 11331006,    // H264-2 フレームレート
            H264Bandwidth2 = 11331007,    // H264-2 データ量
            H264BandwidthMin2 = 11331008,
            H264Quality2 = 11331009,  // H264-2 画質
            H264SmartCoding2 = 11331010,    // H264-2 スマートコーディング
            H264DeliveryType2 = 11331011,   // H264-2 配信方式
            H264UnicastImagePort2 = 11331012,     // ポートNo.(映像）
            H264UnicastAudioPort2 = 11331013,     // ポートNo.(音声）
            H264MulticastAddr2 = 11331014,  // H264-2 アドレス
            H264MulticastPort2 = 11331015,  // H264-2 ポートNo.
            H264MulticastTtl2 = 11331016,   // H264-2 TTL
            H264RefreshCycle2 = 11331017,   // H264-2 リフレッシュ周期

            H264Send3 = 11332001, // H264-3 送出
            H264EncodingFormat3 = 11332002,   // H264-3 圧縮形式
            H264InternetMode3 = 11332003, // H264-3 通信環境
            H264Resolution3 = 11332004,   // H264-3 解像度
            H264TransmissionPriority3 = 11332005, // H264-3 送信フレーム画質優先
            H264Framerate3 = 11332006,    // H264-3 フレームレート
            H264Bandwidth3 = 11332007,    // H264-3 データ量
            H264BandwidthMin3 = 11332008,
            H264Quality3 = 11332009,  // H264-3 画質
            H264SmartCoding3 = 11332010,    // H264-3 スマートコーディング
            H264DeliveryType3 = 11332011,   // H264-3 配信方式
            H264UnicastImagePort3 = 11332012,     // ポートNo.(映像）
            H264UnicastAudioPort3 = 11332013,     // ポートNo.(音声）
            H264MulticastAddr3 = 11332014,  // H264-3 アドレス
            H264MulticastPort3 = 11332015,  // H264-3 ポートNo.
            H264MulticastTtl3 = 11332016,   // H264-3 TTL
            H264RefreshCycle3 = 11332017,   // H264-3 リフレッシュ周期

            H264Send4 = 11333001, // H264-4 送出
            H264EncodingFormat4 = 11333002,   // H264-4 圧縮形式
            H264InternetMode4 = 11333003, // H264-4 通信環境
            H264Resolution4 = 11333004,   // H264-4 解像度
            H264TransmissionPriority4 = 11333005, // H264-4 送信フレーム画質優先
            H264Framerate4 = 11333006,    // H264-4 フレームレート
            H264Bandwidth4 = 11333007,    // H264-4 データ量
            H264BandwidthMin4 = 11333008,
            H264Quality4 = 11333009,  // H264-4 画質
            H264SmartCoding4 = 11333010,    // H264-4 スマートコーディング
            H264DeliveryType4 = 11333011,   // H264-4 配信方式
            H264UnicastImagePort4 = 11333012,     // ポートNo.(映像）
            H264UnicastAudioPort4 = 11333013,     // ポートNo.(音声）
            H264MulticastAddr4 = 11333014,  // H264-4 アドレス
            H264MulticastPort4 = 11333015,  // H264-4 ポートNo.
            H264MulticastTtl4 = 11333016,   // H264-4 TTL
            H264RefreshCycle4 = 11333017,   // H264-4 リフレッシュ周期

            //// 画質調整
            ImageSD_WDR = 11230001, // SD/WDR
            ImageAdaptiveBlackStretch = 11230002, // 逆光補正
            ImageBackLightCompensation = 11230003,    // コントラストSW
            ImageLightControlMode = 11230004, // 露出モード
            ImageAGC = 11230005,  // 画像明るさ 
            ImageAutoSlowShutter = 11230006,  // スローシャッター
            ImageFogCompensation = 11230007, // 霧補正SW
            ImageFogCompensationLevel = 11230008, // 霧補正効果
            ImageHLC = 11230009,  // HLC
            ImageHLCLevel = 11230010,  // HLCレベル
            ImageDayNight = 11230011,  // 白黒SW
            ImageDayNightLevel = 11230012, // 白黒判定レベル
            /// <summary>
            /// ImageDayNightLevelInput has the same value as ImageDayNightLevel, so both names send
            /// the same command ID.
            /// </summary>
            ImageDayNightLevelInput = 11230012, // 白黒判定レベル
            ImageDwellTime = 11230013, // 白黒切換マージン
            ImageIRLEDLight = 11230014, // 赤外補正明るさ
            ImageIntensityControl = 11230015, // IR LEDモード
            ImageWhiteBalance = 11230016, // ホワイトバランス
            ImageDNR = 11230017, // ノイズリダクション
            ImageChromaGainLevel = 11230018, // 色ゲイン
            ImageApertureLevel = 11230019, // 輪郭強調
            ImagePedestalLevel = 11230020, // 黒レベル

            //// 音声
            AudioSens = 11340002, // マイク入力感度
            AudioAgc = 11340003, // マイク入力AGC
            AudioBitrateG726 = 11340004, // 音声圧縮ビットレート（G.726）
            AudioBitrateG711 = 11340005, // 音声圧縮ビットレート（G.711）
            AudioBitrateAac = 11340006, // 音声圧縮ビットレート（AAC-LC）
            Audio = 11340008, // 送出
            AudioInterval = 11340009, // 送出間隔
            AudioOutSens = 11340010, // 音声出力音量
            AudioOutInterval = 11340011, // 出力間隔
            AudioOutTlimit = 11340012, // 時間上限
            AudioOutPort = 11340013, // ポートNo.

            //// アラーム
            AlarmMask = 11240001, // アラームマスク時間

            Vmd = 13100015,  // 動き検知

            NoticeAlarm = 11250001, // アラーム通知先

            NoticePort = 11250002, // 宛先ポートNo.
            NoticeRetry = 11250003, // リトライ

            /// <summary>
            /// The eight notice addresses are consecutive: NoticeAddrN is 11250003 + N, so N=1
            /// gives 11250004 and N=8 gives 11250011.
            /// </summary>
            NoticeAddr1 = 11250004,
            NoticeAddr2 = 11250005,
            NoticeAddr3 = 11250006,
            NoticeAddr4 = 11250007,
            NoticeAddr5 = 11250008,
            NoticeAddr6 = 11250009,
            NoticeAddr7 = 11250010,
            NoticeAddr8 = 11250011,

            /// <summary>
            /// The eight alarm entries follow straight after the addresses: NoticeAlarmN is
            /// 11250011 + N, running from 11250012 to 11250019.
            /// </summary>
            NoticeAlarm1 = 11250012,
            NoticeAlarm2 = 11250013,
            NoticeAlarm3 = 11250014,
            NoticeAlarm4 = 11250015,
            NoticeAlarm5 = 11250016,
            NoticeAlarm6 = 11250017,
            NoticeAlarm7 = 11250018,
            NoticeAlarm8 = 11250019,

            //// セキュリティ

            SecurityUserAuth = 11260001,  // ユーザー認証
            SecurityAuthMethod = 11260002,  // 認証方式

            /// <summary>
            /// There are eighteen user slots with consecutive IDs: SecurityUserNameN is 11260002 +
            /// N, so N=1 gives 11260003 and N=18 gives 11260020.
            /// </summary>
            SecurityUserName1 = 11260003,  // ユーザー名

            SecurityUserName2 = 11260004,
            SecurityUserName3 = 11260005,
            SecurityUserName4 = 11260006,
            SecurityUserName5 = 11260007,
            SecurityUserName6 = 11260008,
            SecurityUserName7 = 11260009,
            SecurityUserName8 = 11260010,
            SecurityUserName9 = 11260011,
            SecurityUserName10 = 11260012,
            SecurityUserName11 = 11260013,
            SecurityUserName12 = 11260014,
            SecurityUserName13 = 11260015,
            SecurityUserName14 = 11260016,
            SecurityUserName15 = 11260017,
            SecurityUserName16 = 11260018,
            SecurityUserName17 = 11260019,
            SecurityUserName18 = 11260020,

            /// <summary>
            /// Passwords follow the user names: SecurityPasswordN is 11260020 + N, running from
            /// 11260021 to 11260038.
            /// </summary>
            SecurityPassword1 = 11260021,  // パスワード

            SecurityPassword2 = 11260022,
            SecurityPassword3 = 11260023,
            SecurityPassword4 = 11260024,
            SecurityPassword5 = 11260025,
            SecurityPassword6 = 11260026,
            SecurityPassword7 = 11260027,
            SecurityPassword8 = 11260028,
            SecurityPassword9 = 11260029,
            SecurityPassword10 = 11260030,
            SecurityPassword11 = 11260031,
            SecurityPassword12 = 11260032,
            SecurityPassword13 = 11260033,
            SecurityPassword14 = 11260034,
            SecurityPassword15 = 11260035,
            SecurityPassword16 = 11260036,
            SecurityPassword17 = 11260037,
            SecurityPassword18 = 11260038,

            /// <summary>
            /// Access entries follow the passwords: SecurityAccessN is 11260038 + N, running from
            /// 11260039 to 11260056.
            /// </summary>
            SecurityAccess1 = 11260039,    // 管理者権限  

            SecurityAccess2 = 11260040,
            SecurityAccess3 = 11260041,
            SecurityAccess4 = 11260042,
            SecurityAccess5 = 11260043,
            SecurityAccess6 = 11260044,
            SecurityAccess7 = 11260045,
            SecurityAccess8 = 11260046,
            SecurityAccess9 = 11260047,
            SecurityAccess10 = 11260048,
            SecurityAccess11 = 11260049,
            SecurityAccess12 = 11260050,
            SecurityAccess13 = 11260051,
            SecurityAccess14 = 11260052,
            SecurityAccess15 = 11260053,
            SecurityAccess16 = 11260054,
            SecurityAccess17 = 11260055,
            SecurityAccess18 = 11260056,

            //// ネットワーク
            NetworkFTPAccess = 11270001, // FTP経由での外部アクセス
            NetworkEasySetEffect = 11270002,    // EasySetの設定を有効にする

            Dscp = 11270004, // DSCP-VIDEO

            DscpAudio = 11270005, // DSCP-AUDIO
            DscpCommand = 11270006, // DSCP-COMMAND
            Streamshaper = 11270007, // QoS

            Mqtt = 11270009, // MQTT
            MqttServerAddress = 11270010, // MQTT:サーバーアドレス
            MqttServerPort = 11270011, // MQTT:ポートNo.
            MqttProtocol = 11270012, // MQTT:プロトコル
            MqttUserName = 11270013, // MQTT:ユーザー名
            MqttPassword = 11270014, // MQTT:パスワード

            /// <summary>
            /// Each MQTT terminal is a block of five consecutive IDs in the same order: switch,
            /// topic, payload, retain, QoS. Terminal 1 starts at 11270015, and each later block
            /// starts 5 higher.
            /// </summary>
            MqttTerminal1 = 11270015, // MQTT一斉送信端子1
            MqttTerminal1Topic = 11270016, // MQTT一斉送信端子1トピック
            MqttTerminal1Payload = 11270017, // MQTT一斉送信端子1ペイロード
            MqttTerminal1Retain = 11270018, // MQTT一斉送信端子1Retain
            MqttTerminal1Qos = 11270019, // MQTT一斉送信端子1QoS

            MqttTerminal2 = 11270020, // MQTT一斉送信端子2
            MqttTerminal2Topic = 11270021, // MQTT一斉送信端子2トピック
            MqttTerminal2Payload = 11270022, // MQTT一斉送信端子2ペイロード
            MqttTerminal2Retain = 11270023, // MQTT一斉送信端子2Retain
            MqttTerminal2Qos = 11270024, // MQTT一斉送信端子2QoS

            MqttTerminal3 = 11270025, // MQTT一斉送信端子3
            MqttTerminal3Topic = 11270026, // MQTT一斉送信端子3トピック
            MqttTerminal3Payload = 11270027, // MQTT一斉送信端子3ペイロード
            MqttTerminal3Retain = 11270028, // MQTT一斉送信端子3Retain
            MqttTerminal3Qos = 11270029, // MQTT一斉送信端子3QoS

            MqttTerminalVmd = 11270030, // MQTT個別送信端子VMD
            MqttTerminalVmdTopic = 11270031, // MQTT個別送信端子VMDトピック
            MqttTerminalVmdPayload = 11270032, // MQTT個別送信端子VMDペイロード
            MqttTerminalVmdRetain = 11270033, // MQTT個別送信端子VMDRetain
            MqttTerminalVmdQos = 11270034, // MQTT個別送信端子VMDQoS

            MqttTerminalAudio = 11270035, // MQTT個別送信端子音声
            MqttTerminalAudioTopic = 11270036, // MQTT個別送信端子音声トピック
            MqttTerminalAudioPayload = 11270037, // MQTT個別送信端子音声ペイロード
            MqttTerminalAudioRetain = 11270038, // MQTT個別送信端子音声Retain
            MqttTerminalAudioQos = 11270039, // MQTT個別送信端子音声QoS

            MqttTerminalCmd = 11270040, // MQTT個別送信端子コマンド
            MqttTerminalCmdTopic = 11270041, // MQTT個別送信端子コマンドトピック
            MqttTerminalCmdPayload = 11270042, // MQTT個別送信端子コマンドペイロード
            MqttTerminalCmdRetain = 11270043, // MQTT個別送信端子コマンドRetain
            MqttTerminalCmdQos = 11270044, // MQTT個別送信端子コマンドQoS

            NTPTimeAdjustment = 11280001, // NTP時刻調整 
            NTPServerAddressSetting = 11280002, // NTPサーバアドレス設定
            NTPServerAddress = 11280003, // NTPサーバアドレス
            NTPPort = 11280004, // NTPポートNo.
            NTPTimeAdjustmentInterval = 11280005, // NTP時刻調整間隔
            NTPTimeZone = 11280006, // NTPタイムゾーン

            /// <summary>
            /// Entries 4 and 5 jump to 13600127 and 13600128, so these IDs cannot be computed from
            /// entry 1 by adding an offset.
            /// </summary>
            AiPartnerApplication1 = 13600121,
            AiPartnerApplication2 = 13600122,
            AiPartnerApplication3 = 13600123,
            AiPartnerApplication4 = 13600127,
            AiPartnerApplication5 = 13600128,

            ExtAINonMaskDetectionCertainAreas = 13600109,
            
            //// アプリケーション情報
            IotExtContainerMode = 13600751, // コンテナアプリケーションモード情報
            IotExtName = 13600752, // コンテナアプリケーション名(ファイル名)情報
            IotExtStatus = 13600753, // コンテナアプリケーションステータス情報

            //// コンテナアプリケーションインストール情報
            ExtEdgeContainerNoInstall = 13600014,
        }
    }

    /// <summary>
    /// Holds the whole record list read from the XML file in a folder. The attributes map it to a
    /// root element named XmlDataListClass.
    /// </summary>
    [Serializable]
    [XmlRoot("XmlDataListClass")]
    [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
    public class EditRecInfoXmlDataClass
    {
        /// <summary>
        /// Load always appends this fixed name to the folder it is given.
        /// </summary>
        private static string FILENAME
            = "EditorRecInfo.xml";

        /// <summary>
        /// Xmlデータ
        /// </summary>
        [XmlElement("XmlDataClass")]
        public List<EditRecInfoXmlOneData> DataList { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EditRecInfoXmlDataClass()
        {
            // The list is created here, so it is empty rather than null before anything is loaded.
            // XmlSerializer also runs this constructor before it fills the list.
            DataList = new List<EditRecInfoXmlOneData>();
        }

        #region メソッド

        /// <summary>
        /// データ取り込み
        /// </summary>
        /// <param name="data">取り込みデータ</param>
        public void ImportData(EditRecInfoXmlDataClass data)
        {
            // Clears this list first and then copies in the items from data. After the call, the
            // two objects hold separate lists with the same entries. data and its DataList must be
            // non-null.
            DataList.Clear();
            DataList.AddRange(data.DataList.ToArray());
        }

        /// <summary>
        /// 読み込み
        /// </summary>
        /// <param name="path"></param>
        public void Load(string path)
        {
            // The file is looked for directly inside path, with no search of subfolders.
            var filepath = Path.Combine(path, FILENAME);

            var xmlclass = new EditRecInfoXmlDataClass();

            // Opening fails with an exception if the file is missing. Load does not catch it, so
            // the caller gets it.
            var fs = new FileStream(filepath, FileMode.Open, FileAccess.Read);

            // The root override names the same root element as the class attribute. Because the
            // list property carries XmlElement, each record is read from a repeated XmlDataClass
            // element directly under the root, with no wrapper element.
            var xmlSerializer = new XmlSerializer(
                                        typeof(EditRecInfoXmlDataClass), new XmlRootAttribute("XmlDataListClass"));

            xmlclass = (EditRecInfoXmlDataClass)xmlSerializer.Deserialize(fs);

            fs.Close();

            // Copies the deserialized records into this instance, replacing any entries loaded
            // before.
            ImportData(xmlclass);
        }
        #endregion

    }


    /// <summary>
    /// One record per XmlDataClass element. The xml_data root name applies only when a record is
    /// serialized on its own, not as an element inside the list.
    /// </summary>
    [Serializable]
    [XmlRoot("xml_data")]
    [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
    public class EditRecInfoXmlOneData
    {
        #region プロパティ

        /// <summary>
        /// 機種
        /// </summary>
        [XmlElement("Model")]
        public int Model { get; set; }

        /// <summary>
        /// 表示バージョン
        /// </summary>
        [XmlElement("DispVer")]
        public string DispVer { get; set; }

        /// <summary>
        /// IF引数バージョン
        /// </summary>
        [XmlElement("ArgVer")]
        public string ArgVer { get; set; }

        /// <summary>
        /// 内部IFバージョン
        /// </summary>
        [XmlElement("BinVer")]
        public string BinVer { get; set; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EditRecInfoXmlOneData()
        {
            // XmlSerializer runs this constructor before reading, so any element missing from the
            // file keeps these defaults: 0 for Model and an empty string for each version.
            Model = 0;
            DispVer = string.Empty;
            ArgVer = string.Empty;
            BinVer = string.Empty;
        }
    }
}

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    using Lorvolin.Bus.AdminConsole.AcCommon;
    using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Holds the app-install rule table, which gives the message ID and install method for a device
    /// type and a set of installed apps. The table's first row is not a rule: AplMatchingCheck
    /// reads it as the list of app names for the columns. Every later row is one rule.
    /// </summary>
    public class ExtAppMatchDataClass
    {
        #region 定数
        // 暗号化ファイル名
        private const string EXTMATCH_AES_FILENAME = "KmsAppMatchData.edf";

        // 元データファイル名
        private const string EXTMATCH_ORIG_FILENAME = "KmsAppMatchData.csv";

        // 暗号化解除後の一時作成ファイル名
        private const string SYSTEM_GET_MATCH_INFO_FILENAME = "_KmsAppMatchData_.csv";

        // ファイル解析時の配列index定義
        private enum eExtMatchCsvColumn
        {
            /// <summary>
            /// Column positions after splitting on commas. Every column from APL_INDEX onward is
            /// one app flag, so the number of app columns is not fixed.
            /// </summary>
            TargetType = 0,     // 対象機種                
            InstallType = 1,    // インストール方式
            MessageID = 2,      // メッセージID
            APL_INDEX = 3,      // プラグイン情報
        }

        #endregion
        #region フィールド
        /// <summary>
        /// Filled by ReadLineToList while the CSV is parsed, then replaced by DecryptEdfFile. After
        /// Load, this holds the decrypted rows that AplMatchingCheck reads.
        /// </summary>
        private List<ExtAppMatchData> _ExtMatchDataList = new List<ExtAppMatchData>();

        #endregion

        #region プロパティ

        #endregion 

        #region public function

        public ExtAppMatchDataClass()
        {
            _ExtMatchDataList = new List<ExtAppMatchData>();
        }

        /// <summary>
        /// The result depends only on the decrypt step. If encryption fails, the error is
        /// swallowed, and any .edf already present is decrypted instead.
        /// </summary>
        public bool Load(string path)
        {
            // CSVファイル存在確認
            if (File.Exists(Path.Combine(path, EXTMATCH_ORIG_FILENAME)))
            {
                // Runs only when the plain CSV is present. With no CSV, the existing .edf is used
                // unchanged.
                EncryptCsvFile(path);
            }

            return DecryptEdfFile(path);
        }

        /// <summary>
        /// csvファイル暗号化
        /// </summary>
        /// <param name="path"></param>
        private void EncryptCsvFile(string path)
        {
            // Any exception here, such as a missing or locked file, ends the method silently. Load
            // still goes on to decrypt the .edf.
            try
            {
                var oldHeaderInfo = "";
                using (var standardReader = new StreamReader(Path.Combine(path, EXTMATCH_ORIG_FILENAME),
                    Encoding.GetEncoding("Shift_JIS")))
                {
                    // ヘッダー情報取得
                    oldHeaderInfo = standardReader.ReadLine();

                    // Every line after the header becomes a row, including blank ones, which give
                    // a row with an empty TargetType.
                    while (!standardReader.EndOfStream)
                    {
                        var line = standardReader.ReadLine();
                        // A plain comma split with no handling of quotes, so a field that contains
                        // a comma is split into extra columns.
                        string[] values = line.Split(',');

                        ReadLineToList(values);
                    }
                }

                // false overwrites the temp file on each run instead of appending to it.
                using (var writer = new StreamWriter(Path.Combine(path, SYSTEM_GET_MATCH_INFO_FILENAME), false))
                {
                    // If the CSV is empty, the header read returns null and this line throws. The
                    // catch then ends the method before any .edf is written.
                    if (oldHeaderInfo.Length > 0)
                    {
                        writer.WriteLine(oldHeaderInfo);
                    }

                    for (var i = 0; i < _ExtMatchDataList.Count; i++)
                    {
                        var sb = new StringBuilder();
                        sb.AppendFormat("{0},", _ExtMatchDataList[i].TargetType);
                        sb.AppendFormat("{0},", _ExtMatchDataList[i].InstallType);
                        sb.AppendFormat("{0},", _ExtMatchDataList[i].MessageID);
                        // Joins the app flags with commas, with no comma after the last one.
                        // Example: a row with A, 1, 5 and flags [0, 1] is written as "A,1,5,0,1".
                        // A row with no flags ends in "A,1,5,".
                        for (var j = 0; j < _ExtMatchDataList[i].AplMutchInfoList.Count; j++)
                        {
                            if (j == _ExtMatchDataList[i].AplMutchInfoList.Count - 1)
                            {
                                sb.AppendFormat("{0}", _ExtMatchDataList[i].AplMutchInfoList[j]);
                            }
                            else
                            {
                                sb.AppendFormat("{0},", _ExtMatchDataList[i].AplMutchInfoList[j]);
                            }
                        }

                        writer.WriteLine(sb.ToString());
                    }
                }


                // Reads the original CSV again instead of the rewritten temp file. The encrypted
                // text is therefore the raw CSV minus its header line.
                var allText = "";
                using (var dataReader = new StreamReader(Path.Combine(path, EXTMATCH_ORIG_FILENAME),
                    Encoding.GetEncoding("Shift_JIS")))
                {
                    // ヘッダー情報は読み飛ばす
                    dataReader.ReadLine();
                    allText = dataReader.ReadToEnd();
                }

                // If the CSV has only a header, nothing is encrypted and any older .edf stays as
                // it was.
                if (allText != "")
                {
                    var encode = "";
                    var cryptMngPass = new AESCryptographyManager(3);
                    if (!string.IsNullOrEmpty(allText))
                    {
                        // The whole body is encrypted as one string, so the line breaks inside it
                        // are kept and come back when it is decrypted.
                        encode = cryptMngPass.EncodeHash(allText);

                        // false replaces the previous .edf. WriteLine adds a newline after the
                        // encrypted text.
                        using (var writer = new StreamWriter(Path.Combine(path, EXTMATCH_AES_FILENAME), false))
                        {
                            writer.WriteLine("{0}", encode);
                        }
                    }
                    else
                    {
                        encode = string.Empty;
                    }
                }
            }
            catch
            {
                // do nothing
            }
        }

        /// <summary>
        /// edfファイル暗号化解除
        /// </summary>
        /// <param name="path"></param>
        private bool DecryptEdfFile(string path)
        {
            try
            {
                // The list is reset before reading. If this method fails, the list is left empty
                // or holds only the rows added before the failure.
                _ExtMatchDataList = new List<ExtAppMatchData>();
                // A missing .edf throws here, and the catch below turns that into a false result.
                using (var fileReader = new StreamReader(Path.Combine(path, EXTMATCH_AES_FILENAME),
                    Encoding.GetEncoding("Shift_JIS")))
                {
                    var cryptMngPass = new AESCryptographyManager(3);
                    var decode = "";
                    if (GetDecryptionExtInfoFile(fileReader.ReadToEnd(), cryptMngPass, ref decode))
                    {
                        // Splits only on Environment.NewLine. If the text ends with a newline, the
                        // last element is empty and becomes a row with an empty TargetType.
                        var delimiters = new string[] { Environment.NewLine };
                        foreach (var lineData in decode.Split(delimiters, StringSplitOptions.None))
                        {
                            string[] values = lineData.Split(',');
                            // Row 0 of the result is the first line after the CSV header, because
                            // the header was left out of the encrypted text.
                            var li = ReadLineToListConvert(values);
                            _ExtMatchDataList.Add(li);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                // do nothing
                return false;
            }
            return true;
        }

        /// <summary>
        /// 解析データを配列に格納
        /// </summary>
        /// <param name="values"></param>
        private void ReadLineToList(string[] values)
        {
            // Used while parsing the CSV. It appends to the field directly, while
            // ReadLineToListConvert returns the row to its caller.
            var li = new ExtAppMatchData();

            // データ種別情報以外
            for (var j = 0; j < values.Length; j++)
            {
                // 対象機種
                if (j == (int)eExtMatchCsvColumn.TargetType)
                {
                    li.TargetType = values[j];
                    continue;
                }
                // インストール方式
                else if (j == (int)eExtMatchCsvColumn.InstallType)
                {
                    li.InstallType = values[j];
                    continue;
                }
                // メッセージID
                else if (j == (int)eExtMatchCsvColumn.MessageID)
                {
                    li.MessageID = values[j];
                    continue;
                }
                else if (j >= (int)eExtMatchCsvColumn.APL_INDEX)
                {
                    li.AplMutchInfoList.Add(values[j]);
                    continue;
                }
            }

            _ExtMatchDataList.Add(li);
        }

        /// <summary>
        /// 解析データを配列に格納
        /// </summary>
        /// <param name="values"></param>
        private ExtAppMatchData ReadLineToListConvert(string[] values)
        {
            // Same column mapping as ReadLineToList, but it returns the row so DecryptEdfFile can
            // add it to the list itself.
            var li = new ExtAppMatchData();

            // データ種別情報以外
            for (var j = 0; j < values.Length; j++)
            {
                // 対象機種
                if (j == (int)eExtMatchCsvColumn.TargetType)
                {
                    li.TargetType = values[j];
                    continue;
                }
                // インストール方式
                else if (j == (int)eExtMatchCsvColumn.InstallType)
                {
                    li.InstallType = values[j];
                    continue;
                }
                // メッセージID
                else if (j == (int)eExtMatchCsvColumn.MessageID)
                {
                    li.MessageID = values[j];
                    continue;
                }
                else if (j >= (int)eExtMatchCsvColumn.APL_INDEX)
                {
                    li.AplMutchInfoList.Add(values[j]);
                    continue;
                }
            }
            return li;
        }

        /// <summary>
        /// ファイルの内容を暗号化解除して戻す
        /// </summary>
        /// <param name="code">暗号化された文字列</param>
        /// <param name="cryptMngPass">暗号制御クラス</param>
        /// <param name="decode">暗号化を解除した文字列</param>
        /// <returns>True：暗号化解除成功、False：暗号化解除失敗</returns>
        private bool GetDecryptionExtInfoFile(string code, AESCryptographyManager cryptMngPass, ref string decode)
        {
            // A null or empty input returns false without calling the decryptor. If the decryptor
            // throws, decode is set to an empty string and the result is false.
            var ret = true;
            if (!string.IsNullOrEmpty(code))
            {
                try
                {
                    decode = cryptMngPass.KmsDecodeHash(code);
                }
                catch (Exception)
                {
                    decode = "";
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// インストールAaplのインストール方式を取得
        /// </summary>
        /// <param name="appInfoList"></param>
        /// <param name="devType"></param>
        /// <param name="installAplName"></param>
        /// <param name="messageId"></param>
        /// <param name="installType"></param>
        /// <returns></returns>
        public bool AplMatchingCheck(List<ExtensionAppInfo> appInfoList, string devType, string installAplName, ref int messageId, ref int installType)
        {
            // The match works like this. Build one "0"/"1" flag for each app named in row 0, based
            // on what is installed now plus the app about to be installed. Join the flags into a
            // string, then look for a later row whose TargetType equals devType and whose joined
            // flags are the same string.
            var ret = false;

            // APLのインストール有無判断用
            const string NONE_INSTALL = "0";        // インストールなし

            // APLが既にインストールされている場合判断用
            const string INSTALLED = "1";           // インストールあり

            // At least two rows are needed: the app-name row and one rule row. With fewer, the
            // method returns false and leaves the ref parameters unchanged.
            if (null != _ExtMatchDataList && _ExtMatchDataList.Count > 1)
            {

                // ***********************************
                // JSONデータに含まれるAPL情報
                // ***********************************
                var matchedPluginList = new List<MatchDataInfo>();

                // 初期化(全プラグインなしとして登録)
                for (var i = 0; i < _ExtMatchDataList[0].AplMutchInfoList.Count; i++)
                {
                    var data = new MatchDataInfo();
                    data.AplName = _ExtMatchDataList[0].AplMutchInfoList[i];
                    // Every app starts as not installed. Example: row 0 names A, B and C, so the
                    // list starts as A=0, B=0, C=0.
                    data.AplInstall = NONE_INSTALL;
                    matchedPluginList.Add(data);
                }

                // 該当プラグインがインストール済みかチェック
                foreach (var apl in appInfoList)
                {
                    // An app with an empty AplVersion is not counted as installed, even if its
                    // ExtKind matches a name.
                    if (apl.AplVersion.Length > 0)
                    {
                        foreach (var aplName in matchedPluginList)
                        {
                            // A case-insensitive exact match of ExtKind against the name. Only the
                            // first matching name is set, then the loop breaks.
                            if (aplName.AplName.ToLower() == apl.ExtKind.ToLower())
                            {
                                aplName.AplInstall = INSTALLED;
                                break;
                            }
                        }
                    }
                }

                // インストールしたいAPLが既にある場合はそれを足す
                foreach (var mAplName in matchedPluginList)
                {
                    // This is a case-insensitive substring test on the file or app name being
                    // installed. The first name contained in it is marked and the loop stops.
                    // Example: "pkg_C_v2.zip" contains "c", so C is set to 1.
                    if (installAplName.ToLower().Contains(mAplName.AplName.ToLower()))
                    {
                        mAplName.AplInstall = INSTALLED;
                        break;
                    }
                }

                // ***********************************
                // インストール対象カメラの現状APL情報
                // ***********************************
                var checkTargetAPLstring = string.Empty;

                // 機種+インストール対象ファイルでのインストール後APL情報を作る
                foreach (var aplInfoS in matchedPluginList)
                {
                    // The flags are joined with no separator. Example: B installed and C being
                    // installed gives "011".
                    checkTargetAPLstring += aplInfoS.AplInstall;
                }

                // ***********************************
                // JSONとインストール対象カメラの現状APL情報の突き合わせ
                // ***********************************
                for (var no = 1; no < _ExtMatchDataList.Count; no++)
                {
                    // An exact, case-sensitive match on the device type string.
                    if (_ExtMatchDataList[no].TargetType == devType)
                    {
                        var aplStatus = string.Empty;
                        foreach (var apl in _ExtMatchDataList[no].AplMutchInfoList)
                        {
                            // The row's flag columns are joined the same way, so ["0","1","1"]
                            // gives "011" and matches the example.
                            aplStatus += apl;
                        }
                        if (checkTargetAPLstring == aplStatus)
                        {
                            var setMessageId = 0;
                            // A field that is not a number gives 0, because TryParse sets the out
                            // value to 0 when it fails.
                            int.TryParse(_ExtMatchDataList[no].MessageID, out setMessageId);
                            messageId = setMessageId;

                            var setInstallType = 0;
                            int.TryParse(_ExtMatchDataList[no].InstallType, out setInstallType);
                            installType = setInstallType;

                            ret = true;
                            // The first matching rule wins, so when rows overlap, their order in
                            // the CSV decides which one applies.
                            break;
                        }
                    }
                }
            }

            return ret;
        }

        #endregion

        #region non-public function
        #endregion
    }

    /// <summary>
    /// One parsed row of the app rule table: a device type, an install method, a message ID and the
    /// app flag columns.
    /// </summary>
    public class ExtAppMatchData
    {
        public string TargetType { get; set; }          // 対象機種
        public string InstallType { get; set; }         // インストール方式
        public string MessageID { get; set; }           // メッセージID
        /// <summary>
        /// AplMatchingCheck treats "1" as installed and "0" as not installed when it compares these
        /// values.
        /// </summary>
        public List<string> AplMutchInfoList { get; set; } // プラグイン情報(インストール済み"0", 未インストール"1")

        public ExtAppMatchData()
        {
            TargetType = string.Empty;
            InstallType = string.Empty;
            // Defaults to "0" so a row that has no message column still parses to message ID 0.
            MessageID = "0";
            AplMutchInfoList = new List<string>();
        }
    }

    /// <summary>
    /// Holds the working state for one app name during AplMatchingCheck: the name from row 0 and
    /// its "0"/"1" flag.
    /// </summary>
    public class MatchDataInfo
    {
        public string AplName { get; set; }
        public string AplInstall { get; set; }
        
        public MatchDataInfo()
        {
            AplName = string.Empty;
            AplInstall = string.Empty;
        }
    }

    /// <summary>
    /// Holds the device table, which maps a model to a target type and the number of apps that can
    /// be installed. It uses the same CSV-to-.edf load flow as ExtAppMatchDataClass. The difference
    /// is that only rows with exactly three fields are kept, and FindModelFromMatchDeviceData
    /// searches by a model number derived from the second field.
    /// </summary>
    public class ExtAppMatchDeviceDataClass
    {
        #region 定数
        /// <summary>
        /// 暗号化ファイル名
        /// </summary> 
        private const string EXTKIND_AES_FILENAME = "KmsMatchDeviceData.edf";
        /// <summary>
        /// 元データファイル名
        /// </summary> 
        private const string EXTKIND_ORIG_FILENAME = "KmsMatchDeviceData.csv";
        /// <summary>
        /// 暗号化解除後の一時作成ファイル名
        /// </summary> 
        private const string SYSTEM_GET_FIRM_INFO_FILENAME = "_KmsMatchDeviceData_.csv";

        /// <summary>
        /// ファイル解析時の配列index定義
        /// </summary> 
        private enum eMatchDeviceCsvColumn
        {
            /// <summary>
            /// There must be exactly these three columns. Rows with any other number of fields are
            /// skipped on both the CSV and the .edf path.
            /// </summary>
            TargetType = 0,                 // 対象機種
            Model = 1,
            AplMaxInstall = 2,              // インストール可能アプリケーション数
        }
        #endregion

        /// <summary>
        /// Replaced by DecryptEdfFile on each load. Only rows built there have ModelNo set, which
        /// is the field that FindModelFromMatchDeviceData checks.
        /// </summary>
        private List<ExtAppMatchDeviceData> _modelTypeList = new List<ExtAppMatchDeviceData>();
        #region プロパティ

        #endregion 

        #region public function

        public ExtAppMatchDeviceDataClass()
        {
            _modelTypeList = new List<ExtAppMatchDeviceData>();
            return;
        }

        /// <summary>
        /// Like the other table, the result comes only from decrypting the .edf. CSV encryption
        /// runs only when the CSV exists, and its errors are ignored.
        /// </summary>
        public bool Load(string path)
        {
            // CSVファイル存在確認
            if (File.Exists(Path.Combine(path, EXTKIND_ORIG_FILENAME)))
            {
                EncryptCsvFile(path);
            }

            return DecryptEdfFile(path);
        }

        /// <summary>
        /// csvファイル暗号化
        /// </summary>
        /// <param name="path"></param>
        private void EncryptCsvFile(string path)
        {
            try
            {
                var headerFlg = false;
                var oldHeaderInfo = "";
                using (var standardReader = new StreamReader(Path.Combine(path, EXTKIND_ORIG_FILENAME),
                    Encoding.GetEncoding("Shift_JIS")))
                {
                    // ヘッダー情報取得
                    oldHeaderInfo = standardReader.ReadLine();

                    while (!standardReader.EndOfStream)
                    {
                        var line = standardReader.ReadLine();
                        string[] values = line.Split(',');
                        // Exactly three fields are needed. "X,Y" has 2 and "X,Y,3,4" has 4, so
                        // both are skipped here. They still go into the encrypted raw text, and
                        // DecryptEdfFile filters them again.
                        if (values.Length - 1 == 2)
                        {
                            ReadLineToList(values);
                        }
                        else
                        {
                            // データが欠損している場合は取込み不可
                            headerFlg = true;
                        }
                    }
                }

                // Overwrites the temp CSV with the accepted rows only, each in the form
                // TargetType,Model,AplMaxInstall.
                using (var writer = new StreamWriter(Path.Combine(path, SYSTEM_GET_FIRM_INFO_FILENAME), false))
                {
                    if (oldHeaderInfo.Length > 0)
                    {
                        writer.WriteLine(oldHeaderInfo);
                    }
                    for (var i = 0; i < _modelTypeList.Count; i++)
                    {
                        var sb = new StringBuilder();
                        sb.AppendFormat("{0},", _modelTypeList[i].TargetType);
                        sb.AppendFormat("{0},", _modelTypeList[i].Model);
                        sb.AppendFormat("{0}", _modelTypeList[i].AplMaxInstall);
                        writer.WriteLine(sb.ToString());
                    }
                }

                var allText = "";
                using (var dataReader = new StreamReader(Path.Combine(path, EXTKIND_ORIG_FILENAME),
                    Encoding.GetEncoding("Shift_JIS")))
                {
                    // Skips the header so the encrypted body starts at the first data row,
                    // including any rows the check above rejected.
                    dataReader.ReadLine();
                    allText = dataReader.ReadToEnd();
                }

                // A CSV with only a header writes no .edf, so an older .edf, if there is one,
                // stays in use.
                if (allText != "")
                {
                    var encode = "";
                    var cryptMngPass = new AESCryptographyManager(3);
                    if (!string.IsNullOrEmpty(allText))
                    {
                        encode = cryptMngPass.EncodeHash(allText);

                        using (var writer = new StreamWriter(Path.Combine(path, EXTKIND_AES_FILENAME), false))
                        {
                            writer.WriteLine("{0}", encode);
                        }
                    }
                    else
                    {
                        encode = string.Empty;
                    }
                }
            }
            catch
            {
                // do nothing
            }
        }

        /// <summary>
        /// edfファイル暗号化解除
        /// </summary>
        /// <param name="path"></param>
        private bool DecryptEdfFile(string path)
        {
            try
            {
                // Reset before decrypting, so a failed decrypt leaves the table empty and every
                // model lookup returns false.
                _modelTypeList = new List<ExtAppMatchDeviceData>();
                using (var fileReader = new StreamReader(Path.Combine(path, EXTKIND_AES_FILENAME),
                    Encoding.GetEncoding("Shift_JIS")))
                {
                    var cryptMngPass = new AESCryptographyManager(3);
                    var decode = "";
                    if (GetDecryptionExtInfoFile(fileReader.ReadToEnd(), cryptMngPass, ref decode))
                    {
                        var delimiters = new string[] { Environment.NewLine };
                        foreach (var lineData in decode.Split(delimiters, StringSplitOptions.None))
                        {
                            string[] values = lineData.Split(',');
                            // The same three-field filter also drops the empty element left by a
                            // trailing newline, since it splits into one field.
                            if (values.Length - 1 == 2)
                            {
                                var li = ReadLineToListConvert(values);
                                _modelTypeList.Add(li);
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                // do nothing
                return false;
            }
            return true;
        }

        /// <summary>
        /// 解析データを配列に格納
        /// </summary>
        /// <param name="values"></param>
        private void ReadLineToList(string[] values)
        {
            var li = new ExtAppMatchDeviceData();
            // The index is used directly. The caller's three-field check is what keeps this from
            // going out of range.
            li.TargetType = values[(int)eMatchDeviceCsvColumn.TargetType];
            li.Model = values[(int)eMatchDeviceCsvColumn.Model];
            var outData = 0;
            // A non-numeric app limit falls back to APLMAXNUM.
            if (!(int.TryParse(values[(int)eMatchDeviceCsvColumn.AplMaxInstall], out outData)))
            {
                outData = ExtAppMatchDeviceData.APLMAXNUM;
            }
            li.AplMaxInstall = outData;
            _modelTypeList.Add(li);
        }

        /// <summary>
        /// 解析データを配列に格納
        /// </summary>
        /// <param name="values"></param>
        private ExtAppMatchDeviceData ReadLineToListConvert(string[] values)
        {
            // This is the decrypt-path version. Unlike ReadLineToList, it also fills in ModelNo,
            // which FindModelFromMatchDeviceData needs.
            var li = new ExtAppMatchDeviceData();
            li.TargetType = values[(int)eMatchDeviceCsvColumn.TargetType];
            li.Model = values[(int)eMatchDeviceCsvColumn.Model];

            var rslt_model = -1;
            var rslt_modelStr = -1;
            // ModelNo comes from the second ref argument of this call. It starts at -1 here, so if
            // the call does not set it, the row keeps -1.
            DeviceInfoBasic.ChangeModelNo(li.Model, ref rslt_model, ref rslt_modelStr);
            li.ModelNo = rslt_modelStr;

            // Same rule as ReadLineToList: "5" gives 5, while an empty or non-numeric field gives
            // APLMAXNUM, which is 3.
            var outData = 0;
            if (!(int.TryParse(values[(int)eMatchDeviceCsvColumn.AplMaxInstall], out outData)))
            {
                outData = ExtAppMatchDeviceData.APLMAXNUM;
            }
            li.AplMaxInstall = outData;

            return li;
        }

        /// <summary>
        /// ファイルの内容を暗号化解除して戻す
        /// </summary>
        /// <param name="code">暗号化された文字列</param>
        /// <param name="cryptMngPass">暗号制御クラス</param>
        /// <param name="decode">暗号化を解除した文字列</param>
        /// <returns>True：暗号化解除成功、False：暗号化解除失敗</returns>
        private bool GetDecryptionExtInfoFile(string code, AESCryptographyManager cryptMngPass, ref string decode)
        {
            // An empty .edf returns false without calling the decryptor. If the decryptor throws,
            // decode is set to an empty string and the result is false.
            var ret = true;
            if (!string.IsNullOrEmpty(code))
            {
                try
                {
                    decode = cryptMngPass.KmsDecodeHash(code);
                }
                catch (Exception)
                {
                    decode = "";
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 機種名からEE対象かを判定
        /// </summary>
        /// <param name="findModel">判定対象機種</param>
        /// <param name="targetType">判定対象機種情報保存領域</param>
        /// <param name="aplMaxNum">インストール可能アプリケーション数</param>
        /// <returns></returns>
        public bool FindModelFromMatchDeviceData(int findModel, ref string targetType, ref int aplMaxNum)
        {
            // A linear search by ModelNo. The first matching row sets both ref values. With no
            // match, the result is false and the refs keep what the caller passed in.
            var ret = false;
            foreach (var device in _modelTypeList)
            {
                if (device.ModelNo == findModel)
                {
                    targetType = device.TargetType;
                    aplMaxNum = device.AplMaxInstall;
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        #endregion

        #region non-public function
        #endregion
    }

    /// <summary>
    /// One row of the device table, holding the raw strings from the file plus the model number and
    /// app limit derived from them.
    /// </summary>
    public class ExtAppMatchDeviceData
    {
        /// <summary>
        /// The app limit used when the file's limit field is not a number, and the constructor
        /// default.
        /// </summary>
        public const int APLMAXNUM = 3;
        public string TargetType { get; set; }
        public string Model { get; set; }
        /// <summary>
        /// Set only on the decrypt path. It stays -1 for rows built while parsing the CSV.
        /// </summary>
        public int ModelNo { get; set; }
        public int AplMaxInstall { get; set; }

        public ExtAppMatchDeviceData()
        {
            TargetType = string.Empty;
            Model = string.Empty;
            ModelNo = -1;
            AplMaxInstall = APLMAXNUM;
        }
    }
}
