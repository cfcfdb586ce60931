/*
 * Wraps two protocol-specific data managers, one for ONVIF and one for CGI, behind a single class
 * so callers that build DataGrid rows, columns and DataRows need not know which protocol a camera
 * uses. The constructor fixes the mode once and creates only the matching backend. Every instance
 * member then checks that mode and forwards its arguments to that backend, so each result comes
 * entirely from it. Some calls exist only for CGI and do nothing in ONVIF mode, and some CGI calls
 * receive extra arguments the ONVIF side never sees. The WordIds enum gives named numeric IDs for
 * setting items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using static Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
	/// <summary>
	/// Holds no data of its own beyond the mode flag and one backend, and the mode cannot change
	/// after construction, so each instance serves exactly one protocol.
	/// </summary>
	public class DGDataManager
	{
		/// <summary>
		/// Maps setting names to numeric item IDs; repeated groups follow fixed strides, so an ID
		/// can be derived from its group and index as worked out at the groups below.
		/// </summary>
		public enum WordIds
		{
			Dummy = 0,
			IpAddr = 11130031,
			/// <summary>
			/// State and MachineState share 11140027, so the two names compare equal, and turning
			/// that number back into a name through Enum can return either one.
			/// </summary>
			State = 11140027,
			MachineModel = 11140025,
			MachineChNo = 11130008,
			MachineMacAdr = 11140026,
			MachineState = 11140027,
			MachineConnectMode = 11130041,
			MachineSubnetMask = 11130032,
			MachineIPAdrPcPort = 13070007,
			MachineSubnetMaskPcPort = 13070008,
			MachineGateway = 11130033,
			MachineHttp = 11130034,
			MachineDns = 11130040,
			MachineUser = 11130001,
			MachinePassword = 11130002,
			MachineVersion = 11130039,
			MachineSerialNo = 11130038,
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
			JpegH264ImageCaptureMode = 13100007,

			JpegH264PlugIn = 11290001,
			UseChannelSelection = 11290002,
			JpegUpdateImgSpeed = 11300001,
			JpegQualitySelect = 11310001,
			/// <summary>
			/// JPEG resolution entries step by 3 per stream with quality one above: Jpeg2Resolution
			/// is 11320001 + 3 = 11320004 and Jpeg2Quality1 is 11320005.
			/// </summary>
			JpegResolution = 11320001,
			Jpeg2Resolution = 11320004,
			Jpeg3Resolution = 11320007,
			JpegQuality1 = 11320002,
			Jpeg2Quality1 = 11320005,
			Jpeg3Quality1 = 11320008,
			/// <summary>
			/// The four H264 stream groups reuse the same field suffixes in consecutive blocks;
			/// stream n starts at 11330000 + (n - 1) * 1000, so H264Resolution3 is 11330000 + 2000
			/// + 4 = 11332004.
			/// </summary>
			H264Send1 = 11330001,
			H264EncodingFormat1 = 11330002,
			H264InternetMode1 = 11330003,
			H264Resolution1 = 11330004,
			H264TransmissionPriority1 = 11330005,
			H264Framerate1 = 11330006,
			H264Bandwidth1 = 11330007,
			H264BandwidthMin1 = 11330008,
			H264Quality1 = 11330009,
			H264SmartCoding1 = 11330010,
			H264DeliveryType1 = 11330011,
			H264UnicastImagePort1 = 11330012,
			H264UnicastAudioPort1 = 11330013,
			H264MulticastAddr1 = 11330014,
			H264MulticastPort1 = 11330015,
			H264MulticastTtl1 = 11330016,
			H264RefreshCycle1 = 11330017,
			H264Send2 = 11331001,
			H264EncodingFormat2 = 11331002,
			H264InternetMode2 = 11331003,
			H264Resolution2 = 11331004,
			H264TransmissionPriority2 = 11331005,
			H264Framerate2 = 11331006,
			H264Bandwidth2 = 11331007,
			H264BandwidthMin2 = 11331008,
			H264Quality2 = 11331009,
			H264SmartCoding2 = 11331010,
			H264DeliveryType2 = 11331011,
			H264UnicastImagePort2 = 11331012,
			H264UnicastAudioPort2 = 11331013,
			H264MulticastAddr2 = 11331014,
			H264MulticastPort2 = 11331015,
			H264MulticastTtl2 = 11331016,
			H264RefreshCycle2 = 11331017,
			H264Send3 = 11332001,
			H264EncodingFormat3 = 11332002,
			H264InternetMode3 = 11332003,
			H264Resolution3 = 11332004,
			H264TransmissionPriority3 = 11332005,
			H264Framerate3 = 11332006,
			H264Bandwidth3 = 11332007,
			H264BandwidthMin3 = 11332008,
			H264Quality3 = 11332009,
			H264SmartCoding3 = 11332010,
			H264DeliveryType3 = 11332011,
			H264UnicastImagePort3 = 11332012,
			H264UnicastAudioPort3 = 11332013,
			H264MulticastAddr3 = 11332014,
			H264MulticastPort3 = 11332015,
			H264MulticastTtl3 = 11332016,
			H264RefreshCycle3 = 11332017,
			H264Send4 = 11333001,
			H264EncodingFormat4 = 11333002,
			H264InternetMode4 = 11333003,
			H264Resolution4 = 11333004,
			H264TransmissionPriority4 = 11333005,
			H264Framerate4 = 11333006,
			H264Bandwidth4 = 11333007,
			H264BandwidthMin4 = 11333008,
			H264Quality4 = 11333009,
			H264SmartCoding4 = 11333010,
			H264DeliveryType4 = 11333011,
			H264UnicastImagePort4 = 11333012,
			H264UnicastAudioPort4 = 11333013,
			H264MulticastAddr4 = 11333014,
			H264MulticastPort4 = 11333015,
			H264MulticastTtl4 = 11333016,
			H264RefreshCycle4 = 11333017,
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
			/// Same value as ImageDayNightLevel, so the two names are interchangeable as enum
			/// values and cannot be told apart by number.
			/// </summary>
			ImageDayNightLevelInput = 11230012,
			ImageDwellTime = 11230013,
			ImageIRLEDLight = 11230014,
			ImageIntensityControl = 11230015,
			ImageWhiteBalance = 11230016,
			ImageDNR = 11230017,
			ImageChromaGainLevel = 11230018,
			ImageApertureLevel = 11230019,
			ImagePedestalLevel = 11230020,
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
			AlarmMask = 11240001,
			Vmd = 13100015,

			NoticeAlarm = 11250001,
			NoticePort = 11250002,
			NoticeRetry = 11250003,
			/// <summary>
			/// Notice address n is 11250003 + n and notice alarm n is 11250011 + n, e.g.
			/// NoticeAddr8 = 11250011 and NoticeAlarm8 = 11250019.
			/// </summary>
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
			SecurityUserAuth = 11260001,
			SecurityAuthMethod = 11260002,
			/// <summary>
			/// For user slot n of 18, the name is 11260002 + n, the password 11260020 + n and the
			/// access entry 11260038 + n; slot 5 gives 11260007, 11260025 and 11260043.
			/// </summary>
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
			NetworkFTPAccess = 11270001,
			NetworkEasySetEffect = 11270002,
			Dscp = 11270004,
			DscpAudio = 11270005,
			DscpCommand = 11270006,
			Streamshaper = 11270007,
			Mqtt = 11270009,
			MqttServerAddress = 11270010,
			MqttServerPort = 11270011,
			MqttProtocol = 11270012,
			MqttUserName = 11270013,
			MqttPassword = 11270014,
			/// <summary>
			/// Each MQTT terminal takes five consecutive IDs in the order switch, Topic, Payload,
			/// Retain, Qos, and terminals start every 5: 1 at 11270015, 2 at 11270020, 3 at
			/// 11270025, Vmd at 11270030, Audio at 11270035 and Cmd at 11270040.
			/// </summary>
			MqttTerminal1 = 11270015,
			MqttTerminal1Topic = 11270016,
			MqttTerminal1Payload = 11270017,
			MqttTerminal1Retain = 11270018,
			MqttTerminal1Qos = 11270019,
			MqttTerminal2 = 11270020,
			MqttTerminal2Topic = 11270021,
			MqttTerminal2Payload = 11270022,
			MqttTerminal2Retain = 11270023,
			MqttTerminal2Qos = 11270024,
			MqttTerminal3 = 11270025,
			MqttTerminal3Topic = 11270026,
			MqttTerminal3Payload = 11270027,
			MqttTerminal3Retain = 11270028,
			MqttTerminal3Qos = 11270029,
			MqttTerminalVmd = 11270030,
			MqttTerminalVmdTopic = 11270031,
			MqttTerminalVmdPayload = 11270032,
			MqttTerminalVmdRetain = 11270033,
			MqttTerminalVmdQos = 11270034,
			MqttTerminalAudio = 11270035,
			MqttTerminalAudioTopic = 11270036,
			MqttTerminalAudioPayload = 11270037,
			MqttTerminalAudioRetain = 11270038,
			MqttTerminalAudioQos = 11270039,
			MqttTerminalCmd = 11270040,
			MqttTerminalCmdTopic = 11270041,
			MqttTerminalCmdPayload = 11270042,
			MqttTerminalCmdRetain = 11270043,
			MqttTerminalCmdQos = 11270044,
			NTPTimeAdjustment = 11280001,
			NTPServerAddressSetting = 11280002,
			NTPServerAddress = 11280003,
			NTPPort = 11280004,
			NTPTimeAdjustmentInterval = 11280005,
			NTPTimeZone = 11280006,
			/// <summary>
			/// These IDs are not consecutive, 13600123 being followed by 13600127, so an
			/// application index cannot be turned into an ID by adding an offset.
			/// </summary>
			AiPartnerApplication1 = 13600121,
			AiPartnerApplication2 = 13600122,
			AiPartnerApplication3 = 13600123,
			AiPartnerApplication4 = 13600127,
			AiPartnerApplication5 = 13600128,
		}

		/// <summary>
		/// Public column-name strings for callers; nothing in this class reads them.
		/// </summary>
		public const string VERSIONCOL = "_Ver";
		public const string KEYSTATECOL = "_KeyState";
		public const string KEYNUMCOL = "_KeyNum";
		public const string AKIDCOL = "_AkID";
		public const string CRYPTIDCOL = "_CryptID";

		/// <summary>
		/// Set only in the constructor and read by every forwarding member to pick the backend.
		/// </summary>
		private bool _bOnvifMode;
		/// <summary>
		/// Exactly one of this and _mCGI is created, by the constructor; the other stays null, so
		/// every access to either must sit behind a _bOnvifMode check.
		/// </summary>
		private DGDataManagerOnvif _mOnvif;
		private DGDataManagerCGI _mCGI;

		/// <summary>制御プロトコルによる管理機能差異を除去したマルチ画面機能マネージャ</summary>
		public bool IsMultiMode
		{
			// Reads the flag from whichever backend is active; no copy is kept here, so the value
			// always reflects that backend's own state.
			get =>
				_bOnvifMode
					? _mOnvif.IsMultiMode
					: _mCGI.IsMultiMode;
			// Writes through to the active backend only, since the inactive one was never created.
			set
			{
				if (_bOnvifMode)
					_mOnvif.IsMultiMode = value;
				else
					_mCGI.IsMultiMode = value;
			}
		}

		/// <summary>プロトコルモード別データ管理クラスの初期化</summary>
		public DGDataManager(bool bOnvifMode = false)
		{
			// The mode defaults to CGI when no argument is given; because the other backend is
			// never built, switching protocols means creating a new DGDataManager.
			_bOnvifMode = bOnvifMode;
			if (_bOnvifMode)
				_mOnvif = new DGDataManagerOnvif();
			else
				_mCGI = new DGDataManagerCGI();
		}

		/// <summary>プロトコル別DataGrid用データ作成を制御する</summary>
		public void MakeDgData(ItemWordCtrl objItemWordCtrl, List<int> colList,
			Dictionary<int, DevSettingData> camDataDic, ref List<ViewItemData> itemDataList, bool getErrItem = false,
			List<ExtAppSupportData> supAppList = null, int naviMenuID = -1, List<int> expansionList = null, int language = 0, int ModelTypeOnly = 0, Define.SelectedTabEnum selectedTab = Define.SelectedTabEnum.AllTab)
		{
			// ONVIF receives only the first nine arguments, so ModelTypeOnly and selectedTab
			// affect the result only in CGI mode; itemDataList is passed by reference so the
			// backend can fill or replace the caller's list.
			if (_bOnvifMode)
				_mOnvif.MakeDgData(objItemWordCtrl, colList,
					camDataDic, ref itemDataList, getErrItem, supAppList, naviMenuID, expansionList, language);
			else
				_mCGI.MakeDgData(objItemWordCtrl, colList,
					camDataDic, ref itemDataList, getErrItem, supAppList, naviMenuID, expansionList, language, ModelTypeOnly, selectedTab);
		}

		/// <summary>プロトコル別DataGrid用データ作成を制御する。</summary>
		public void MakeDgDataUnit(ItemWordCtrl objItemWordCtrl, List<int> colList,
			DevSettingData camData, ref List<ViewItemData> itemDataList, bool getErrItem = false)
		{
			// Only the CGI backend builds data for a single device; in ONVIF mode the call returns
			// at once and itemDataList is left as the caller passed it.
			if (!_bOnvifMode)
				_mCGI.MakeDgDataUnit(objItemWordCtrl, colList, camData, ref itemDataList, getErrItem);
		}

		/// <summary>プロトコル別DataGrid用データ作成を制御する(一括設定画面)</summary>
		public void MakeDgData(List<int> colList, List<TargetDeviceInfo> devInfos, ref List<ViewItemData> itemDataList)
		{
			// Bulk-setting variant that takes device info records instead of a camera dictionary;
			// both backends accept the same three arguments.
			if (_bOnvifMode)
				_mOnvif.MakeDgData(colList, devInfos, ref itemDataList);
			else
				_mCGI.MakeDgData(colList, devInfos, ref itemDataList);
		}

		/// <summary>プロトコル別DataGrid用データ作成を制御する(カメラ設定)</summary>
		public void MakeDgData_CamSetting(ItemWordCtrl objItemWordCtrl, List<int> colList,
			Dictionary<int, DevSettingData> camDataDic, ref List<ViewItemData> itemDataList, bool getErrItem = false)
		{
			// The CGI call gets a fixed 0 as an extra final argument that the ONVIF call does not
			// take.
			if (_bOnvifMode)
				_mOnvif.MakeDgData_CamSetting(objItemWordCtrl, colList,
					camDataDic, ref itemDataList, getErrItem);
			else
				_mCGI.MakeDgData_CamSetting(objItemWordCtrl, colList,
					camDataDic, ref itemDataList, getErrItem, 0);
		}

		/// <summary>プロトコル別DataGrid用列定義作成を制御する(機種選択)</summary>
		public void MakeColumnList(ref List<DataGridCustomColumnData> colDataList)
		{
			// Column definitions are written into colDataList through the ref parameter by
			// whichever backend is active.
			if (_bOnvifMode)
				_mOnvif.MakeColumnList(ref colDataList);
			else
				_mCGI.MakeColumnList(ref colDataList);
		}

		/// <summary>プロトコル別DataGrid用列定義作成を制御する(カメラ設定)</summary>
		public void MakeColumnList(ref List<DataGridCustomColumnData> colDataList,
			List<ExtAppSupportData> supportAppList, int naviMenuID)
		{
			// CGI only, always with SelectedTabEnum.AllTab; in ONVIF mode colDataList is not
			// touched.
			if (!_bOnvifMode)
				_mCGI.MakeColumnList(ref colDataList, supportAppList, naviMenuID, Define.SelectedTabEnum.AllTab);
		}

		/// <summary>
		/// Returns the active backend's state string and passes appIndex through by reference, so
		/// the backend may update the caller's index.
		/// </summary>
		public string GetInstallAppState(ExtensionAppInfo devAppInfo, ref int appIndex) =>
			_bOnvifMode
				? _mOnvif.GetInstallAppState(devAppInfo, ref appIndex)
				: _mCGI.GetInstallAppState(devAppInfo, ref appIndex);

		/// <summary>プロトコル別DataRow詰込みを制御する。</summary>
		public void PackDataRow(ref DataRow rw, List<int> colIDList,
			TargetDeviceInfo devInfo)
		{
			// The row is passed by reference so the active backend fills the given DataRow, or may
			// replace it, for the columns listed in colIDList.
			if (_bOnvifMode)
				_mOnvif.PackDataRow(ref rw, colIDList, devInfo);
			else
				_mCGI.PackDataRow(ref rw, colIDList, devInfo);
		}

		/// <summary>
		/// Static, so it needs no instance and ignores the protocol mode: it always uses the CGI
		/// implementation, whatever mode any instance was built with.
		/// </summary>
		public static string GetWordDevProp(DevSettingData.DeviceProperty propID) =>
			DGDataManagerCGI.GetWordDevProp(propID);
	}
}
