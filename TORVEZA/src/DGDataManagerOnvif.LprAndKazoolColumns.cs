/*
 * Defines integer IDs for named device setting items, and builds the column definitions for the
 * result grid. Each private factory method returns a new DataGridCustomColumnData. It sets the
 * cell type (plain text or button), a text header, a column key from Define.DataGridColumnName,
 * and a header caption looked up through SharedInstance.Wording.GetWord by a numeric wording ID.
 * Some factories also set the cell-style and sort flags. The methods share no state and none calls
 * another, so they can be called in any order. Because the caption is fetched at each call, a
 * column built after the wording changes shows the new text.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    ///  結果表示テーブルデータマネージャクラス(ONVIF機器版)
    /// </summary>
    public partial class DGDataManagerOnvif
    {
        /// <summary>
        /// Each member maps a setting item to a fixed integer ID, and IDs in one category share
        /// their leading digits. Two pairs share a value: State and MachineState are both 11140027,
        /// and ImageDayNightLevel and ImageDayNightLevelInput are both 11230012. Comparing the
        /// members of a pair gives equal, and converting either number back to a name returns only
        /// one of the pair. A switch cannot list both members of a pair as separate case labels,
        /// because the compiler rejects duplicate labels.
        /// </summary>
        public enum WordIds
        {
            /// <summary>
            /// Zero is the default value of the enum, so an unassigned WordIds field or a
            /// default(WordIds) reads as Dummy.
            /// </summary>
            Dummy = 0,
            IpAddr = 11130031,
            /// <summary>
            /// Same value as MachineState, so code cannot tell the two apart once they are stored
            /// as a number.
            /// </summary>
            State = 11140027,
            MachineModel = 11140025,
            MachineChNo = 11130008,
            MachineMacAdr = 11140026,
            /// <summary>
            /// Duplicate of State's value: an equality check against State also matches here.
            /// </summary>
            MachineState = 11140027,
            MachineConnectMode = 11130041,
            MachineSubnetMask = 11130032,
            /// <summary>
            /// These two IDs come from the 1307 range, unlike the 1113 and 1114 IDs around them, so
            /// a check of the value range by category prefix would not group them with the other
            /// Machine items.
            /// </summary>
            MachineIPAdrPcPort = 13070007,
            MachineSubnetMaskPcPort = 13070008, //13070008サブネットマスク
            MachineGateway = 11130033,
            MachineHttp = 11130034,
            MachineDns = 11130040,
            MachineUser = 11130001,
            MachinePassword = 11130002,
            MachineVersion = 11130039,
            MachineSerialNo = 11130038,

            /// <summary>
            /// The basic block runs from 11210001 upward, but members are not listed in numeric
            /// order: BasicImageRotation (11210017) sits between 11210007 and 11210008, so sorting
            /// by value puts it after EndDateTime (11210016).
            /// </summary>
            BasicCameraTitle = 11210001,
            BasicCameraDisplay = 11210002,
            BasicCameraID = 11210003,
            TimeDisplayFormat = 11210004,
            BasicDisplayPlace = 11210005,
            BasicCameraIDDisplayPlace = 11210006,
            BasicLanguageSelect = 11210007,
            BasicImageRotation = 11210017,
            BasicUpsidedown = 11210008,
            DateTime = 11210009,
            DateDisplayFormat = 11210012,
            SummerTime = 11210014,
            StartDateTime = 11210015,
            EndDateTime = 11210016,

            /// <summary>
            /// The capture mode ID is in the 1310 range, while the other JPEG and H.264 items here
            /// use 1129 to 1132.
            /// </summary>
            JpegH264ImageCaptureMode = 13100007,
            JpegH264PlugIn = 11290001,
            UseChannelSelection = 11290002,
            JpegUpdateImgSpeed = 11300001,
            JpegQualitySelect = 11310001,
            /// <summary>
            /// The three resolution and quality pairs step by three: Jpeg is 11320001/11320002,
            /// Jpeg2 is 11320004/11320005 and Jpeg3 is 11320007/11320008. The offsets 003, 006 and
            /// 009 have no member.
            /// </summary>
            JpegResolution = 11320001,
            Jpeg2Resolution = 11320004,
            Jpeg3Resolution = 11320007,
            JpegQuality1 = 11320002,
            Jpeg2Quality1 = 11320005, //2021/05/12～
            Jpeg3Quality1 = 11320008, //2021/05/12～

            /// <summary>
            /// Each of the four H.264 stream blocks keeps the same last three digits for the same
            /// setting, with the thousands digit rising by one per block. For example,
            /// H264Framerate1 is 11330006 and H264Framerate3 is 11332006, so stream N's ID equals
            /// stream 1's ID plus (N-1)*1000.
            /// </summary>
            H264Send1 = 11330001,
            H264EncodingFormat1 = 11330002,
            H264InternetMode1 = 11330003,
            H264Resolution1 = 11330004,
            H264TransmissionPriority1 = 11330005,
            H264Framerate1 = 11330006,
            H264Bandwidth1 = 11330007,
            H264BandwidthMin1 = 11330008,  //2021/07/30
            H264Quality1 = 11330009,
            H264SmartCoding1 = 11330010,
            H264DeliveryType1 = 11330011,
            H264UnicastImagePort1 = 11330012,
            H264UnicastAudioPort1 = 11330013,
            H264MulticastAddr1 = 11330014,
            H264MulticastPort1 = 11330015,
            H264MulticastTtl1 = 11330016,
            H264RefreshCycle1 = 11330017,

            /// <summary>
            /// Second stream block: the stream 1 value plus 1000, for example H264Quality1 11330009
            /// against H264Quality2 11331009.
            /// </summary>
            H264Send2 = 11331001,
            H264EncodingFormat2 = 11331002,
            H264InternetMode2 = 11331003,
            H264Resolution2 = 11331004,
            H264TransmissionPriority2 = 11331005,
            H264Framerate2 = 11331006,
            H264Bandwidth2 = 11331007,
            H264BandwidthMin2 = 11331008,  //2021/07/30
            H264Quality2 = 11331009,
            H264SmartCoding2 = 11331010,
            H264DeliveryType2 = 11331011,
            H264UnicastImagePort2 = 11331012,
            H264UnicastAudioPort2 = 11331013,
            H264MulticastAddr2 = 11331014,
            H264MulticastPort2 = 11331015,
            H264MulticastTtl2 = 11331016,
            H264RefreshCycle2 = 11331017,

            /// <summary>
            /// Third stream block: the stream 1 value plus 2000, for example H264MulticastPort3 is
            /// 11332015.
            /// </summary>
            H264Send3 = 11332001,
            H264EncodingFormat3 = 11332002,
            H264InternetMode3 = 11332003,
            H264Resolution3 = 11332004,
            H264TransmissionPriority3 = 11332005,
            H264Framerate3 = 11332006,
            H264Bandwidth3 = 11332007,
            H264BandwidthMin3 = 11332008,  //2021/07/30
            H264Quality3 = 11332009,
            H264SmartCoding3 = 11332010,
            H264DeliveryType3 = 11332011,
            H264UnicastImagePort3 = 11332012,
            H264UnicastAudioPort3 = 11332013,
            H264MulticastAddr3 = 11332014,
            H264MulticastPort3 = 11332015,
            H264MulticastTtl3 = 11332016,
            H264RefreshCycle3 = 11332017,

            /// <summary>
            /// Fourth stream block: the stream 1 value plus 3000, ending at H264RefreshCycle4 =
            /// 11333017.
            /// </summary>
            H264Send4 = 11333001,
            H264EncodingFormat4 = 11333002,
            H264InternetMode4 = 11333003,
            H264Resolution4 = 11333004,
            H264TransmissionPriority4 = 11333005,
            H264Framerate4 = 11333006,
            H264Bandwidth4 = 11333007,
            H264BandwidthMin4 = 11333008,  //2021/07/30
            H264Quality4 = 11333009,
            H264SmartCoding4 = 11333010,
            H264DeliveryType4 = 11333011,
            H264UnicastImagePort4 = 11333012,
            H264UnicastAudioPort4 = 11333013,
            H264MulticastAddr4 = 11333014,
            H264MulticastPort4 = 11333015,
            H264MulticastTtl4 = 11333016,
            H264RefreshCycle4 = 11333017,

            /// <summary>
            /// The image block runs without gaps from 11230001 to 11230020. The one repeated value
            /// at 11230012 is the only place where two members share an ID.
            /// </summary>
            ImageSD_WDR = 11230001,
            ImageAdaptiveBlackStretch = 11230002,
            ImageBackLightCompensation = 11230003,
            ImageLightControlMode = 11230004,
            ImageAGC = 11230005,
            ImageAutoSlowShutter = 11230006,
            ImageFogCompensation = 11230007,
            ImageFogCompensationLevel = 11230008,
            ImageHLC = 11230009,
            ImageHLCLevel = 11230010,
            ImageDayNight = 11230011,
            ImageDayNightLevel = 11230012,
            /// <summary>
            /// Shares 11230012 with ImageDayNightLevel, so both names resolve to one ID.
            /// </summary>
            ImageDayNightLevelInput = 11230012, //2021/08/27
            ImageDwellTime = 11230013,
            ImageIRLEDLight = 11230014,
            ImageIntensityControl = 11230015,
            ImageWhiteBalance = 11230016,
            ImageDNR = 11230017,
            ImageChromaGainLevel = 11230018,
            ImageApertureLevel = 11230019,
            ImagePedestalLevel = 11230020,

            /// <summary>
            /// The audio block starts at 11340002 and skips 11340007, so Audio is 11340008 rather
            /// than the next number after AudioBitrateAac.
            /// </summary>
            AudioSens = 11340002,
            AudioAgc = 11340003,
            AudioBitrateG726 = 11340004,
            AudioBitrateG711 = 11340005,
            AudioBitrateAac = 11340006,
            Audio = 11340008,
            AudioInterval = 11340009,
            AudioOutSens = 11340010,
            AudioOutInterval = 11340011,
            AudioOutTlimit = 11340012,
            AudioOutPort = 11340013,

            /// <summary>
            /// AlarmMask is the only member in the 1124 range.
            /// </summary>
            AlarmMask = 11240001,

            //2013/09/19 Vmd ロードマップ仕様変更
            Vmd = 13100015,

            /// <summary>
            /// NoticeAlarm (11250001) is separate from NoticeAlarm1 (11250012). The eight addresses
            /// use 11250004 to 11250011 and the eight alarms 11250012 to 11250019, so NoticeAlarmN
            /// is NoticeAddrN plus 8; NoticeAddr3 is 11250006 and NoticeAlarm3 is 11250014.
            /// </summary>
            NoticeAlarm = 11250001,
            NoticePort = 11250002,
            NoticeRetry = 11250003,
            NoticeAddr1 = 11250004,
            NoticeAddr2 = 11250005,
            NoticeAddr3 = 11250006,
            NoticeAddr4 = 11250007,
            NoticeAddr5 = 11250008,
            NoticeAddr6 = 11250009,
            NoticeAddr7 = 11250010,
            NoticeAddr8 = 11250011,
            NoticeAlarm1 = 11250012,
            NoticeAlarm2 = 11250013,
            NoticeAlarm3 = 11250014,
            NoticeAlarm4 = 11250015,
            NoticeAlarm5 = 11250016,
            NoticeAlarm6 = 11250017,
            NoticeAlarm7 = 11250018,
            NoticeAlarm8 = 11250019,

            /// <summary>
            /// After the two single items come three runs of 18: user names at 11260003 to
            /// 11260020, passwords at 11260021 to 11260038 and access items at 11260039 to
            /// 11260056. So SecurityPasswordN is SecurityUserNameN plus 18 and SecurityAccessN is
            /// plus 36. For example, SecurityUserName1 is 11260003, SecurityPassword1 is 11260021
            /// and SecurityAccess1 is 11260039.
            /// </summary>
            SecurityUserAuth = 11260001,
            SecurityAuthMethod = 11260002,
            SecurityUserName1 = 11260003,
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
            SecurityPassword1 = 11260021,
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
            SecurityAccess1 = 11260039,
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

            /// <summary>
            /// The network block skips 11270003, so Dscp is 11270004 rather than following
            /// NetworkEasySetEffect directly.
            /// </summary>
            NetworkFTPAccess = 11270001,
            NetworkEasySetEffect = 11270002,
            Dscp = 11270004,
            DscpAudio = 11270005,
            DscpCommand = 11270006,
            Streamshaper = 11270007,

            /// <summary>
            /// The NTP block is contiguous from 11280001 to 11280006.
            /// </summary>
            NTPTimeAdjustment = 11280001,
            NTPServerAddressSetting = 11280002,
            NTPServerAddress = 11280003,
            NTPPort = 11280004,
            NTPTimeAdjustmentInterval = 11280005,
            NTPTimeZone = 11280006,

            /// <summary>
            /// Entries 1 to 3 are consecutive (13600121 to 13600123), but 4 and 5 jump to 13600127
            /// and 13600128. A base value plus the entry number therefore gives the right ID only
            /// for the first three.
            /// </summary>
            AiPartnerApplication1 = 13600121,
            AiPartnerApplication2 = 13600122,
            AiPartnerApplication3 = 13600123,
            AiPartnerApplication4 = 13600127, //2020/12/18 (4,5)追加
            AiPartnerApplication5 = 13600128, //2020/12/18
        }


        /// <summary>
        /// カラムデータ生成(PPM)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakePPMColumn()
        {
            // A button cell with a text header. The caption comes from wording ID 50022, and the
            // cell-style and sort flags are left at whatever DataGridCustomColumnData sets by
            // default.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Button,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.PPM,
                HeaderDispWord = SharedInstance.Wording.GetWord(50022)
            };
        }

        /// <summary>
        /// カラムデータ生成(濃さ差)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeBrightnessDefferenceColumn()
        {
            // Same shape as the PPM column, a button cell with no flags set, but keyed to
            // BrightnessDifference with caption wording 50023.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Button,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.BrightnessDifference,
                HeaderDispWord = SharedInstance.Wording.GetWord(50023)
            };
        }
        /// <summary>
        /// カラムデータ生成(車体番号)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeVehicleIDColumn()
        {
            // A plain text cell, unlike the two button columns before it. No cell-style or sort
            // flag is set, and the caption comes from wording 50024.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.VehicleID,
                HeaderDispWord = SharedInstance.Wording.GetWord(50024)
            };
        }
        /// <summary>
        /// カラムデータ生成(アドバイス)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeAdviceColumn()
        {
            // A text cell like the vehicle ID column, with caption wording 50025 and no flags set.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Advice,
                HeaderDispWord = SharedInstance.Wording.GetWord(50025)
            };
        }
        /// <summary>
        /// カラムデータ生成(IPアドレス変更後)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeIPaddrAfterChangeColumn()
        {
            // This is the first of four columns for values after a change: IP address, subnet
            // mask, gateway and HTTP port. All four request cell-style info, but only the IP
            // address and HTTP port columns also request sorting.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.IPAddrAfterChange,
                HeaderDispWord = SharedInstance.Wording.GetWord(13070026), //IDX93 IPｱﾄﾞﾚｽ(変更後)
                IsNeedCellStyleInfo = true,
                IsNeedSortCol = true
            };
        }
        /// <summary>
        /// カラムデータ生成(サブネットマスク変更後)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeSubnetAfterChangeColumn()
        {
            // Requests cell-style info like the other after-change columns, but leaves
            // IsNeedSortCol unset, unlike the IP address column.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.SubNetAfterChange,
                HeaderDispWord = SharedInstance.Wording.GetWord(13070027),//IDX94 サブネットマスク(変更後)
                IsNeedCellStyleInfo = true
            };
        }
        /// <summary>
        /// カラムデータ生成(ゲートウェイ変更後)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeGatewayAfterChangeColumn()
        {
            // Same flag pattern as the subnet column: cell-style info on, sort flag left at its
            // default.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.GatewayAfterChange,
                HeaderDispWord = SharedInstance.Wording.GetWord(13070028),//IDX95 ｹﾞｰﾄｳｪｲ(変更後)
                IsNeedCellStyleInfo = true
            };
        }
        /// <summary>
        /// カラムデータ生成(HTTP変更後)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeHTTPAfterChangexColumn()
        {
            // Requests both cell-style info and sorting, matching the IP address after-change
            // column rather than the subnet and gateway ones.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.HttpAfterChange,
                HeaderDispWord = SharedInstance.Wording.GetWord(13070029),//IDX96 ＨTTPﾎﾟｰﾄ(変更後)
                IsNeedCellStyleInfo = true,
                IsNeedSortCol = true
            };
        }
        /// <summary>
        /// カラムデータ生成 (カメラ ステータス表示 アクティブ時間）
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeCamStatusDispActiveTimeColumn()
        {
            // This status column requests sorting but leaves IsNeedCellStyleInfo unset, the
            // reverse of the subnet and gateway columns.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.CamStatusDispActiveTime,
                HeaderDispWord = SharedInstance.Wording.GetWord(13700003),
                IsNeedSortCol = true
            };
        }
        /// <summary>
        /// カラムデータ生成 (カメラ ステータス表示 証明書 有効期限）
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeCamStatusDispCertExpiratDateColumn()
        {
            // Same flags as the active-time status column (sort only), with caption wording
            // 13700009.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.CamStatusDispCertExpiratDate,
                HeaderDispWord = SharedInstance.Wording.GetWord(13700009),
                IsNeedSortCol = true
            };
        }
        /// <summary>
        /// 汎用テキスト列カラムデータ生成
        /// </summary>
        /// <param name="colName"></param>
        /// <param name="wordID"></param>
        /// <param name="isNeedCellStyleInfo"></param>
        /// <returns></returns>
        private DataGridCustomColumnData MakeTextTypeColumn(string colName, int wordID, bool isNeedCellStyleInfo = false)
        {
            // The caller supplies the column key and the wording ID, and the cell and header are
            // always text. The cell-style flag defaults to false when omitted. IsNeedSortCol is
            // never set here, so columns built this way can never request sorting through this
            // method. For example, MakeTextTypeColumn(name, id, true) gives a text column with
            // cell-style info on and the sort flag at its default.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = colName,
                HeaderDispWord = SharedInstance.Wording.GetWord(wordID),
                IsNeedCellStyleInfo = isNeedCellStyleInfo
            };
        }
        /// <summary>
        /// 陸運局支局
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeLandTransportBranchColumn()
        {
            // This and the following six columns use wording IDs 50122 to 50128 in the order they
            // appear. Each sets IsNeedCellStyleInfo to false and IsNeedSortCol to true explicitly
            // instead of relying on defaults.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.LandTransportBranch,
                HeaderDispWord = SharedInstance.Wording.GetWord(50122),
                IsNeedCellStyleInfo = false,
                IsNeedSortCol = true
            };
        }

        /// <summary>
        /// カラムデータ生成(車種)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeCarTypeColumn()
        {
            // A text cell, sortable and with no cell-style info, using caption wording 50123.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.CarType,
                HeaderDispWord = SharedInstance.Wording.GetWord(50123),
                IsNeedCellStyleInfo = false,
                IsNeedSortCol = true
            };
        }
        /// <summary>
        /// カラムデータ生成(種類)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeTypeColumn()
        {
            // A text cell with the same explicit flags as the neighbouring columns and caption
            // wording 50124.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Type,
                HeaderDispWord = SharedInstance.Wording.GetWord(50124),
                IsNeedCellStyleInfo = false,
                IsNeedSortCol = true
            };
        }
        /// <summary>
        /// カラムデータ生成(連番)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeSequenceNumberColumn()
        {
            // The key is SequenceNumber and the caption uses wording 50125. Sorting is requested,
            // though the cell is still text-typed.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.SequenceNumber,
                HeaderDispWord = SharedInstance.Wording.GetWord(50125),
                IsNeedCellStyleInfo = false,
                IsNeedSortCol = true
            };
        }
        /// <summary>
        /// カラムデータ作成(プレート傾き)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakePlateTiltColumn()
        {
            // A button cell, unlike the text columns around it, yet it is still sortable with no
            // cell-style info. The caption uses wording 50126.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Button,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.PlateTilt,
                HeaderDispWord = SharedInstance.Wording.GetWord(50126),
                IsNeedCellStyleInfo = false,
                IsNeedSortCol = true
            };
        }
        /// <summary>
        /// カラムデータ作成 (濃さ判定箇所)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakePositionAreaColumn()
        {
            // Also a button cell with sort on, with caption wording 50127.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Button,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.PositionArea,
                HeaderDispWord = SharedInstance.Wording.GetWord(50127),
                IsNeedCellStyleInfo = false,
                IsNeedSortCol = true
            };
        }
        /// <summary>
        /// カラムデータ作成 (場所間時間差)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeTimeDifferenceEachAreaColumn()
        {
            // Back to a text cell, the last of the 50122 to 50128 run, with sort on and no
            // cell-style info.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.TimeDifferenceEachArea,
                HeaderDispWord = SharedInstance.Wording.GetWord(50128),
                IsNeedCellStyleInfo = false,
                IsNeedSortCol = true
            };
        }
        /// <summary>
        /// カラムデータ作成 (K-AI:アプリ名)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeKazoolAppNameColumn()
        {
            // These four columns set neither flag, so both stay at the class defaults. Their
            // wording IDs are 13601014 to 13601017, but in a different order from the methods: app
            // name uses 016, version 017, nickname 014 and group name 015.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Kazool_AppName,
                HeaderDispWord = SharedInstance.Wording.GetWord(13601016)
            };
        }
        /// <summary>
        /// カラムデータ作成 (K-AIバージョン)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeKazoolAppVerColumn()
        {
            // A text cell with caption wording 13601017 and no flags set.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Kazool_AppVer,
                HeaderDispWord = SharedInstance.Wording.GetWord(13601017)
            };
        }
        /// <summary>
        /// カラムデータ作成 (K-AI:ニックネーム)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeKazoolNicknameColumn()
        {
            // Its caption uses wording 13601014, the lowest ID of the four columns, though the
            // method comes third.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Kazool_Nickname,
                HeaderDispWord = SharedInstance.Wording.GetWord(13601014)
            };
        }
        /// <summary>
        /// カラムデータ作成 (K-AI:管理コード)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeKazoolGroupNameColumn()
        {
            // A text cell with caption wording 13601015 and no cell-style or sort flag set.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Kazool_GroupName,
                HeaderDispWord = SharedInstance.Wording.GetWord(13601015)
            };
        }

    }
}
