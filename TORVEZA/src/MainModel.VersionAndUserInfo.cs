using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using System.Xml;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.AppLogCtrl;
using Lorvolin.Bus.AdminConsole.AcForms.ConsoleCoop;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.IctuxCommon;
using SystemAdmin = Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
	public partial class MainModel
	{
		/// <summary>
		/// Returns false only when the server version is newer. Empty URL, equal or older version,
		/// different segment counts or any failure give true. appVersion is set from the assembly
		/// before the try, so the caller gets it even on failure. For P, G and J destinations it
		/// also refreshes ToolDownloadURL and the three tool messages.
		/// </summary>
		public bool ProductVersionCheck(ref string appVersion, ref string getVersion)
		{
			bool result = true;
			WebClient webClient = new WebClient();
			Stream stream = null;
			StreamReader streamReader = null;
			AssemblyInfo assemblyInfo = new AssemblyInfo(Assembly.GetExecutingAssembly());
			appVersion = assemblyInfo.Version.ToString();
			try
			{
				// An empty URL skips the network and counts as up to date. A null URL throws here
				// and ends in the catch.
				if (this._itemValue.ToolVerDataURL.Length <= 0)
				{
					return true;
				}
				stream = webClient.OpenRead(this._itemValue.ToolVerDataURL);
				// "unicode" is .NET's name for UTF-16 little-endian, so the server file must be in
				// that encoding.
				Encoding encoding = Encoding.GetEncoding("unicode");
				streamReader = new StreamReader(stream, encoding);
				// Loading from a StringReader gives the parser text that is already decoded, so an
				// encoding declaration inside the XML does not change how the bytes are read.
				StringReader textReader = new StringReader(streamReader.ReadToEnd());
				XmlDocument xmlDocument = new XmlDocument();
				// With no resolver, the parser does not fetch external DTDs or entities named in
				// the downloaded document.
				xmlDocument.XmlResolver = null;
				xmlDocument.Load(textReader);
				// Destinations other than P, G and J keep the default node prefix and leave flag
				// false, so their values are used as read, without decoding.
				string text = this.Node_Version_Default;
				string text2 = string.Empty;
				bool flag = false;
				AESCryptographyManager aescryptographyManager = new AESCryptographyManager(3, this._itemValue.ReadMode);
				SystemAdmin.CountryDestinationTypes countryDestinationType = SharedInstance.CountryDestinationType;
				if (countryDestinationType != SystemAdmin.CountryDestinationTypes.P)
				{
					if (countryDestinationType != SystemAdmin.CountryDestinationTypes.G)
					{
						if (countryDestinationType == SystemAdmin.CountryDestinationTypes.J)
						{
							text = this.Node_AreaInfo_J;
							flag = true;
						}
					}
					else
					{
						// Under destination G, CountryIsCh switches to the CH node set.
						if (!this._itemValue.CountryIsCh)
						{
							text = this.Node_AreaInfo_G;
						}
						else
						{
							text = this.Node_AreaInfo_CH;
						}
						flag = true;
					}
				}
				else
				{
					text = this.Node_AreaInfo_P;
					flag = true;
				}

				// A missing node makes SelectSingleNode return null, and InnerText then throws
				// into the catch.
				XmlNode xmlNode = xmlDocument.SelectSingleNode(text + this.Node_Version);
				getVersion = xmlNode.InnerText;
				if (flag)
				{
					getVersion = aescryptographyManager.DecodeHash(getVersion);
				}

				string[] array = appVersion.Split(new char[]
				{
					'.'
				});
				string[] array2 = getVersion.Split(new char[]
				{
					'.'
				});
				if (array.Length != array2.Length)
				{
					return true;
				}
				for (int i = 0; i < array.Length; i++)
				{
					// An empty segment on either side, as in "1..2", counts as equal. A
					// non-numeric segment makes int.Parse throw into the catch.
					if (!string.IsNullOrEmpty(array[i]) && !string.IsNullOrEmpty(array2[i]))
					{
						int num = int.Parse(array[i]);
						int num2 = int.Parse(array2[i]);
						// The first differing segment decides the result. If every segment
						// matches, result stays true.
						if (num < num2)
						{
							result = false;
							break;
						}
						if (num > num2)
						{
							result = true;
							break;
						}
					}
				}
				// All four nodes must exist, or the catch runs and the earlier values in
				// _itemValue stay. With flag false they are read but not stored.
				XmlNode xmlNode2 = xmlDocument.SelectSingleNode(text + this.Node_ToolDlUrl);
				XmlNode xmlNode3 = xmlDocument.SelectSingleNode(text + this.Node_ToolMessage_E);
				XmlNode xmlNode4 = xmlDocument.SelectSingleNode(text + this.Node_ToolMessage_J);
				XmlNode xmlNode5 = xmlDocument.SelectSingleNode(text + this.Node_ToolMessage_CH);
				text2 = xmlNode2.InnerText;
				string innerText = xmlNode3.InnerText;
				string innerText2 = xmlNode4.InnerText;
				string innerText3 = xmlNode5.InnerText;
				if (flag)
				{
					this._itemValue.ToolDownloadURL = aescryptographyManager.DecodeHashUnLimit(text2);
					// An empty message node keeps the message already held. The download URL is
					// decoded even when empty.
					if (innerText != "")
					{
						this._itemValue.ToolMessage_E = aescryptographyManager.DecodeHashUnLimit(innerText);
					}
					if (innerText2 != "")
					{
						this._itemValue.ToolMessage_J = aescryptographyManager.DecodeHashUnLimit(innerText2);
					}
					if (innerText3 != "")
					{
						this._itemValue.ToolMessage_CH = aescryptographyManager.DecodeHashUnLimit(innerText3);
					}
					// Literal backslash-n pairs in the text, whether decoded or kept, become real
					// line breaks.
					this._itemValue.ToolMessage_E = this._itemValue.ToolMessage_E.Replace("\\n", "\n");
					this._itemValue.ToolMessage_J = this._itemValue.ToolMessage_J.Replace("\\n", "\n");
					this._itemValue.ToolMessage_CH = this._itemValue.ToolMessage_CH.Replace("\\n", "\n");
				}
			}
			catch (Exception)
			{
				// Any failure, whether network, parse or missing node, raises no update prompt and
				// records GetVerErr on the option version info word model.
				result = true;
				OptionVersionInfoViewModel.WordModel_OptionVersionInfoView.GetVerErr = true;
			}
			finally
			{
				// The reader is closed before the stream it wraps. Each is checked separately
				// because either may never have been created.
				if (streamReader != null)
				{
					streamReader.Close();
				}
				if (stream != null)
				{
					stream.Close();
				}
			}
			return result;
		}

		/// <summary>
		/// Only absolute http or https URLs go to Process.Start. An empty, null or other-scheme
		/// value is ignored without notice.
		/// </summary>
		public void OpenToolDownloadURL()
		{
			if (!MainModel.IsWebUrl(this._itemValue.ToolDownloadURL))
			{
				return;
			}
			Process.Start(this._itemValue.ToolDownloadURL);
		}

		/// <summary>
		/// Uri.TryCreate returns false for null, so null, relative paths and schemes such as file
		/// or ftp all give false.
		/// </summary>
		private static bool IsWebUrl(string url)
		{
			Uri uri;
			return Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
		}

		/// <summary>
		/// Only checks that Rework.txt exists on the current user's desktop. Its contents are read
		/// in ConnectModeCheck.
		/// </summary>
		private bool IsUseReworkWizard()
		{
			string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			string fileName = "Rework.txt";
			string path = Path.Combine(folderPath, fileName);
			return File.Exists(path);
		}

		/// <summary>
		/// When _isReworkWizard is set, returns the first line of the desktop Rework.txt in upper
		/// case. Otherwise it returns an empty string. An empty first line comes back unchanged,
		/// and an empty file yields null from ReadLine.
		/// </summary>
		private string ConnectModeCheck()
		{
			string text = string.Empty;
			if (this._isReworkWizard)
			{
				// The file is opened again here, so if it has been removed since IsUseReworkWizard
				// ran, FileNotFoundException goes to the caller.
				string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
				string fileName = "Rework.txt";
				string path = Path.Combine(folderPath, fileName);
				StreamReader streamReader = new StreamReader(path);
				text = streamReader.ReadLine();
				if (string.IsNullOrEmpty(text))
				{
					return text;
				}
			}
			return text.ToUpper();
		}

		public int GetColIDHTTP()
		{
			if (!this._itemValue.IsHttpOnly)
			{
				return 420;
			}
			return 421;
		}

		public bool IsHttpOnly()
		{
			return this._itemValue.IsHttpOnly;
		}

		/// <summary>
		/// Returns true when pcTime is 0 or smaller than the numeric LastUpdated value. An empty
		/// URL, an equal or larger pcTime, or any failure gives false. The notification URL and ad
		/// messages are updated before that test, so they are fresh even when false is returned.
		/// </summary>
		public bool NewAdCheck(int pcTime)
		{
			bool result = false;
			WebClient webClient = new WebClient();
			Stream stream = null;
			StreamReader streamReader = null;
			try
			{
				if (this._itemValue.AdvertisementSdtURL.Length <= 0)
				{
					return false;
				}
				stream = webClient.OpenRead(this._itemValue.AdvertisementSdtURL);
				Encoding encoding = Encoding.GetEncoding("unicode");
				streamReader = new StreamReader(stream, encoding);
				StringReader textReader = new StringReader(streamReader.ReadToEnd());
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;
				xmlDocument.Load(textReader);
				string text = this.Node_Version_Default;
				bool flag = false;
				AESCryptographyManager aescryptographyManager = new AESCryptographyManager(3, this._itemValue.ReadMode);
				// Picks the node prefix and decode flag the same way as ProductVersionCheck.
				switch (SharedInstance.CountryDestinationType)
				{
				case SystemAdmin.CountryDestinationTypes.P:
					text = this.Node_AreaInfo_P;
					flag = true;
					break;
				case SystemAdmin.CountryDestinationTypes.G:
					if (!this._itemValue.CountryIsCh)
					{
						text = this.Node_AreaInfo_G;
					}
					else
					{
						text = this.Node_AreaInfo_CH;
					}
					flag = true;
					break;
				case SystemAdmin.CountryDestinationTypes.J:
					text = this.Node_AreaInfo_J;
					flag = true;
					break;
				}
				XmlNode xmlNode = xmlDocument.SelectSingleNode(text + this.Node_LastUpdated);
				// LastUpdated must exist and parse as an int. Otherwise the catch makes the result
				// false.
				int num = int.Parse(xmlNode.InnerText);
				XmlNode xmlNode2 = xmlDocument.SelectSingleNode(text + this.Node_NotifyURL);
				// NotifyURL is optional. When present it is decoded whatever the destination,
				// unlike the messages below.
				if (xmlNode2 != null && xmlNode2.InnerText.Length > 0)
				{
					this._itemValue.GotoAdBrowserURL = aescryptographyManager.DecodeHashUnLimit(xmlNode2.InnerText);
				}
				XmlNode xmlNode3 = xmlDocument.SelectSingleNode(text + this.Node_ToolMessage_E);
				XmlNode xmlNode4 = xmlDocument.SelectSingleNode(text + this.Node_ToolMessage_J);
				XmlNode xmlNode5 = xmlDocument.SelectSingleNode(text + this.Node_ToolMessage_CH);
				string innerText = xmlNode3.InnerText;
				string innerText2 = xmlNode4.InnerText;
				string innerText3 = xmlNode5.InnerText;
				if (flag)
				{
					if (innerText != "")
					{
						this._itemValue.AdMessage_E = aescryptographyManager.DecodeHashUnLimit(innerText);
					}
					if (innerText2 != "")
					{
						this._itemValue.AdMessage_J = aescryptographyManager.DecodeHashUnLimit(innerText2);
					}
					if (innerText3 != "")
					{
						this._itemValue.AdMessage_CH = aescryptographyManager.DecodeHashUnLimit(innerText3);
					}
					this._itemValue.AdMessage_E = this._itemValue.AdMessage_E.Replace("\\n", "\n");
					this._itemValue.AdMessage_J = this._itemValue.AdMessage_J.Replace("\\n", "\n");
					this._itemValue.AdMessage_CH = this._itemValue.AdMessage_CH.Replace("\\n", "\n");
				}
				// pcTime of 0 always counts as new, whatever LastUpdated holds.
				if (pcTime == 0 || pcTime < num)
				{
					return true;
				}
			}
			catch (Exception)
			{
				// A failed download or parse counts as no new notification.
				result = false;
			}
			finally
			{
				if (streamReader != null)
				{
					streamReader.Close();
				}
				if (stream != null)
				{
					stream.Close();
				}
			}
			return result;
		}

		public void OpenAdvertiseBrowser()
		{
			if (!MainModel.IsWebUrl(this._itemValue.GotoAdBrowserURL))
			{
				return;
			}
			Process.Start(this._itemValue.GotoAdBrowserURL);
		}

		public void SaveOptionNowTime()
		{
			// Stores the current day as a yyyyMMdd integer, which orders correctly when compared
			// as a number. The option file is saved at once.
			this._optionData.Advertisement = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
			this.OptionData.Save(SharedInstance.AppDataPath);
		}

		/// <summary>
		/// modelType 0 checks the Rec reserved-port lists, and any other value checks the Cam
		/// lists. httpsState chooses the HTTPS list over the HTTP list. Any non-zero result from
		/// ProtocolPortNum marks the port as reserved.
		/// </summary>
		public bool IsReservedPort(int modelType, int portNo, bool httpsState)
		{
			bool result = false;
			if (modelType == 0)
			{
				if (!httpsState)
				{
					if (CheckParam.ProtocolPortNum(portNo, SaCommonDefine.GetReservedPort_RecHttp()) != 0)
					{
						result = true;
					}
				}
				else if (CheckParam.ProtocolPortNum(portNo, SaCommonDefine.GetReservedPort_RecHttps()) != 0)
				{
					result = true;
				}
			}
			else
			{
				if (!httpsState)
				{
					if (CheckParam.ProtocolPortNum(portNo, SaCommonDefine.GetReservedPort_CamHttp()) != 0)
					{
						result = true;
					}
				}
				else if (CheckParam.ProtocolPortNum(portNo, SaCommonDefine.GetReservedPort_CamHttps()) != 0)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Presence of SameIPDifferentPort.txt on the desktop is the whole test. Its contents are
		/// not read.
		/// </summary>
		private bool IsUsePortCheck()
		{
			string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			string fileName = "SameIPDifferentPort.txt";
			string path = Path.Combine(folderPath, fileName);
			return File.Exists(path);
		}

		/// <summary>
		/// Collection is enabled only when the destination is not CH and the anonymous-data option
		/// is shown. Then the user's SendAnonData choice decides. In every other case it is forced
		/// off.
		/// </summary>
		public void InitializeDeviceCtrlIsUserInfo()
		{
			if (!this._itemValue.CountryIsCh && this.DispSendAnonData())
			{
				DeviceCtrl.SetIsUserInfo(this._optionData.SendAnonData);
				return;
			}
			DeviceCtrl.SetIsUserInfo(false);
		}

		public bool DispSendAnonData()
		{
			return this._itemValue.DispSendAnonData;
		}

		/// <summary>
		/// Builds a key of a device-kind letter and the open mode, for example "R-X" for a recorder
		/// whose OPEN_MODE is X. Other device kinds and an empty mode add nothing, and a key
		/// already present is not added twice.
		/// </summary>
		public void EnrollSendList(DevSettingData devData)
		{
			string left = string.Empty;
			SystemAdmin.eSaDeviceKinds modelType = (SystemAdmin.eSaDeviceKinds)devData.ModelType;
			if (modelType != SystemAdmin.eSaDeviceKinds.RECORDER)
			{
				if (modelType == SystemAdmin.eSaDeviceKinds.CAMERA)
				{
					left = "C";
				}
			}
			else
			{
				left = "R";
			}
			object obj = string.Empty;
			devData.GetItemValue(DevSettingData.DeviceProperty.OPEN_MODE, ref obj);
			string text = obj.ToString();
			if (left != string.Empty && text != string.Empty && !this._sendInformList.Contains(string.Format("{0}-{1}", left, text)))
			{
				this._sendInformList.Add(string.Format("{0}-{1}", left, text));
			}
		}

		/// <summary>
		/// Fills the record in this order: identity and install fields, then the LogTime stamp
		/// (saved to the option file at once), then locale, OS and screens, then options, counters
		/// and the enrolled device list. It then serializes, encodes and writes it as
		/// info_yyyyMMdd_HHmmss.dat. Two calls in the same second write the same name, and
		/// FileMode.Create replaces the earlier file.
		/// </summary>
		public void MakeUserInfo()
		{
			IctuxJson ictuxJson = new IctuxJson();
			ictuxJson.guid = this.OptionData.UserGUID;
			ictuxJson.install = this.OptionData.LogStratTime;
			AssemblyInfo assemblyInfo = new AssemblyInfo(Assembly.GetExecutingAssembly());
			ictuxJson.version = assemblyInfo.Version.ToString();
			ictuxJson.destination = SharedInstance.CountryDestinationType.ToString();
			ictuxJson.start = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
			this.OptionData.LogTime = DateTime.Now.ToString("yyyy/MM/dd");
			this.OptionData.Save(SharedInstance.AppDataPath);
			ictuxJson.local_info.locale = CultureInfo.CurrentCulture.ToString();
			ictuxJson.local_info.os = Environment.OSVersion.ToString();
			StringBuilder stringBuilder = new StringBuilder();
			foreach (Screen screen in System.Windows.Forms.Screen.AllScreens)
			{
				// Each screen adds width x height and a comma, so two 1920 by 1080 screens give
				// "1920x1080,1920x1080," with the trailing comma.
				stringBuilder.Append(screen.Bounds.Width.ToString() + "x" + screen.Bounds.Height.ToString() + ",");
			}
			ictuxJson.local_info.resolution = stringBuilder.ToString();
			this.SetOptionDataToUserInfo(ref ictuxJson);
			this.SetOperationDataToUserInfo(ref ictuxJson);
			ictuxJson.unit_list = this._sendInformList;
			byte[] data = null;
			UTF8Encoding utf8Encoding = new UTF8Encoding(false);
			AESCryptographyManager aescryptographyManager = new AESCryptographyManager(0);
			string text = IctuxJson.Serialize(ictuxJson, false);
			// The file holds the encoded text as UTF-8 without a byte-order mark, not the plain
			// JSON.
			string s = aescryptographyManager.Encode(text);
			data = utf8Encoding.GetBytes(s);
			string text2 = string.Empty;
			string text3 = string.Empty;
			text2 = Path.Combine(SharedInstance.AppDataPath, "userdata", IctuxConstants.UNIT_DIRECTORY_TOOL);
			if (!Directory.Exists(text2))
			{
				Directory.CreateDirectory(text2);
			}
			text3 = "info_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".dat";
			// SaveBinary's result is not checked here, so a failed write leaves no file and
			// reports nothing.
			this.SaveBinary(Path.Combine(text2, text3), data, false);
		}

		/// <summary>
		/// ActionMode 0 records "Basic" and any other value records "professional". Only menus
		/// marked used are listed. IDs 5, 15, 18 to 22, 24 and any ID not in the switch add no
		/// name.
		/// </summary>
		private void SetOptionDataToUserInfo(ref IctuxJson userInfo)
		{
			userInfo.setup_option.select_menu.mode = ((OptionData.ActionMode == 0) ? "Basic" : "professional");
			List<string> list = new List<string>();
			foreach (MenuUsedOneData menuUsedOneData in this.OptionData.MenuUsedList)
			{
				if (menuUsedOneData.IsUsed)
				{
					switch (menuUsedOneData.MenuID)
					{
					case 2:
						list.Add("IpSetting");
						break;
					case 3:
						list.Add("AdminUser");
						break;
					case 4:
						list.Add("CamSetting");
						break;
					case 5:
					case 15:
					case 18:
					case 19:
					case 20:
					case 21:
					case 22:
					case 24:
						break;
					case 6:
						list.Add("CgiListSend");
						break;
					case 7:
						list.Add("CaCertificate");
						break;
					case 8:
						list.Add("Download");
						break;
					case 9:
						list.Add("Upload");
						break;
					case 10:
						list.Add("FirmVerUp");
						break;
					case 11:
						list.Add("Initialize");
						break;
					case 12:
						list.Add("Initialize_pro");
						break;
					case 13:
						list.Add("ReworkWizard");
						break;
					case 14:
						list.Add("ExtensionSoftware");
						break;
					case 16:
						list.Add("ONVIFMaintenance");
						break;
					case 17:
						list.Add("ONVIFIPSetting");
						break;
					case 23:
						list.Add("AiOnsiteLearning");
						break;
					}
				}
			}
			userInfo.setup_option.select_menu.menu_items = list;
			userInfo.setup_option.select_menu.auto_detection = this.OptionData.FirstDetect;
			userInfo.setup_option.select_menu.hide_startup = this.OptionData.NoDispFirstView;
			userInfo.setup_option.communication.operations = this.OptionData.ParallelCnt;
			userInfo.setup_option.communication.detection = this.OptionData.DetectTime;
			userInfo.setup_option.communication.ping = this.OptionData.PingCheck;
			userInfo.setup_option.communication.backup = this.OptionData.FirmUpWithLog;
			// Only a CU980VerUp value of 1 records true.
			userInfo.setup_option.communication.cu980 = (this.OptionData.CU980VerUp == 1);
			userInfo.setup_option.communication.operations = this.OptionData.ParallelCnt;
			userInfo.setup_option.general.language = this.OptionData.Language;
			userInfo.setup_option.general.browser = this.OptionData.CoopBrowser;
			userInfo.setup_option.general.character_size = this.OptionData.FontSizeType;
			userInfo.setup_option.general.theme = this.OptionData.ThemeColor;
		}

		/// <summary>
		/// Copies the click counters into the record. A counter outside 0 to 65535 makes
		/// Convert.ToUInt16 throw OverflowException, which MakeUserInfo does not catch.
		/// </summary>
		private void SetOperationDataToUserInfo(ref IctuxJson userInfo)
		{
			userInfo.operation.menu.select_menu = Convert.ToUInt16(this.UserData.ButtonClicked.NavigationView_Selected);
			userInfo.operation.menu.ipaddress = Convert.ToUInt16(this.UserData.MenuClicked.IpSetting);
			userInfo.operation.menu.administrator = Convert.ToUInt16(this.UserData.MenuClicked.AdminUser);
			userInfo.operation.menu.configure_cameras = Convert.ToUInt16(this.UserData.MenuClicked.CamSetting);
			userInfo.operation.menu.configure_recorders = Convert.ToUInt16(this.UserData.MenuClicked.RecSetting);
			userInfo.operation.menu.cgi = Convert.ToUInt16(this.UserData.MenuClicked.CgiListSend);
			userInfo.operation.menu.configure_8021x = Convert.ToUInt16(this.UserData.MenuClicked.CaCertificate);
			userInfo.operation.menu.extensionInstall = Convert.ToUInt16(this.UserData.MenuClicked.ExtensionInstall);
			userInfo.operation.menu.extensionKeyEntry = Convert.ToUInt16(this.UserData.MenuClicked.ExtensionKeyEntry);
			userInfo.operation.menu.extensionKeyIssue = Convert.ToUInt16(this.UserData.MenuClicked.ExtensionKeyIssue);
			userInfo.operation.menu.extensionSetting = Convert.ToUInt16(this.UserData.MenuClicked.ExtensionSetting);
			userInfo.operation.menu.extensionUnInstall = Convert.ToUInt16(this.UserData.MenuClicked.ExtensionUnInstall);
			userInfo.operation.menu.upload = Convert.ToUInt16(this.UserData.MenuClicked.Upload);
			userInfo.operation.menu.download = Convert.ToUInt16(this.UserData.MenuClicked.Download);
			userInfo.operation.menu.firmware = Convert.ToUInt16(this.UserData.MenuClicked.FirmVerUp);
			userInfo.operation.menu.restart = Convert.ToUInt16(this.UserData.MenuClicked.RecSetting);
			userInfo.operation.menu.status_camera = Convert.ToUInt16(this.UserData.MenuClicked.CamStatusDisp);
			userInfo.operation.button.load = Convert.ToUInt16(this.UserData.ButtonClicked.MainWindow_FileOpen);
			userInfo.operation.button.save = Convert.ToUInt16(this.UserData.ButtonClicked.MainWindow_FileSave);
			userInfo.operation.button.manual = Convert.ToUInt16(this.UserData.ButtonClicked.MainWindow_Manual);
			userInfo.operation.button.option = Convert.ToUInt16(this.UserData.ButtonClicked.MainWindow_Opution);
			userInfo.operation.button.detection_auto = Convert.ToUInt16(this.UserData.ButtonClicked.CommandBar_Detect);
			userInfo.operation.button.detection_range = Convert.ToUInt16(this.UserData.ButtonClicked.CommandBar_IPRange);
			userInfo.operation.button.detection_manual = Convert.ToUInt16(this.UserData.ButtonClicked.CommandBar_UpdateDevData);
		}

		/// <summary>
		/// Only the listed event IDs increase a counter. Other IDs are ignored.
		/// </summary>
		public void CountEventClick(int eventID)
		{
			switch (eventID)
			{
			case 1004:
				this.UserData.ButtonClicked.MainWindow_NewData++;
				return;
			case 1005:
				this.UserData.ButtonClicked.MainWindow_FileOpen++;
				return;
			case 1006:
				this.UserData.ButtonClicked.MainWindow_FileSave++;
				return;
			case 1007:
				this.UserData.ButtonClicked.MainWindow_Manual++;
				return;
			case 1008:
				this.UserData.ButtonClicked.MainWindow_Opution++;
				return;
			case 1010:
				this.UserData.ButtonClicked.NavigationView_Selected++;
				return;
			case 1012:
				this.UserData.ButtonClicked.CommandBar_Detect++;
				return;
			case 1013:
				this.UserData.ButtonClicked.CommandBar_IPRange++;
				return;
			case 1014:
				this.UserData.ButtonClicked.CommandBar_DeviceAdd++;
				return;
			case 1015:
				this.UserData.ButtonClicked.CommandBar_UpdateDevData++;
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Uses the same menu ID numbering as SetOptionDataToUserInfo for 2 to 13, 16 and 17. IDs
		/// 14, 23 and any unlisted ID are not counted.
		/// </summary>
		public void CountNaviMenuClick(int eventID)
		{
			switch (eventID)
			{
			case 2:
				this.UserData.MenuClicked.IpSetting++;
				return;
			case 3:
				this.UserData.MenuClicked.AdminUser++;
				return;
			case 4:
				this.UserData.MenuClicked.CamSetting++;
				return;
			case 5:
				this.UserData.MenuClicked.RecSetting++;
				return;
			case 6:
				this.UserData.MenuClicked.CgiListSend++;
				return;
			case 7:
				this.UserData.MenuClicked.CaCertificate++;
				return;
			case 8:
				this.UserData.MenuClicked.Download++;
				return;
			case 9:
				this.UserData.MenuClicked.Upload++;
				return;
			case 10:
				this.UserData.MenuClicked.FirmVerUp++;
				return;
			case 11:
				this.UserData.MenuClicked.Initialize++;
				return;
			case 12:
				this.UserData.MenuClicked.Initialize_pro++;
				return;
			case 13:
				this.UserData.MenuClicked.ReworkWizard++;
				return;
			case 15:
				this.UserData.MenuClicked.CamStatusDisp++;
				return;
			case 16:
				this.UserData.MenuClicked.ONVIFMaintenance++;
				return;
			case 17:
				this.UserData.MenuClicked.ONVIFIPSetting++;
				return;
			case 18:
				this.UserData.MenuClicked.ExtensionInstall++;
				return;
			case 19:
				this.UserData.MenuClicked.ExtensionKeyIssue++;
				return;
			case 20:
				this.UserData.MenuClicked.ExtensionKeyEntry++;
				return;
			case 21:
				this.UserData.MenuClicked.ExtensionSetting++;
				return;
			case 22:
				this.UserData.MenuClicked.ExtensionUnInstall++;
				return;
			case 24:
				this.UserData.MenuClicked.ExtensionEdgeContainer++;
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Always returns true and never sets errMessage. For CH it skips the file entirely. A
		/// missing or unreadable file is replaced by saving the current UserData.
		/// </summary>
		public bool LoadUserInfo(ref string errMessage)
		{
			bool result = true;
			if (this._itemValue.CountryIsCh)
			{
				return result;
			}
			if (this.UserData.IsExistFile(SharedInstance.AppDataPath))
			{
				if (!this.UserData.Load(SharedInstance.AppDataPath))
				{
					this.UserData.Save(SharedInstance.AppDataPath);
				}
			}
			else
			{
				this.UserData.Save(SharedInstance.AppDataPath);
			}
			return result;
		}

		/// <summary>
		/// Saves only when the user data file already exists, so without one nothing is written and
		/// true is returned. If a save fails, the counters are replaced by a fresh UserDataClass
		/// and saved again. Only a second failure fills errMessage with the file name and error and
		/// returns false.
		/// </summary>
		public bool SaveUserInfo(ref string errMessage)
		{
			bool result = true;
			if (this._itemValue.CountryIsCh)
			{
				return result;
			}
			if (this.UserData.IsExistFile(SharedInstance.AppDataPath) && !this._userData.Save(SharedInstance.AppDataPath))
			{
				this._userData = new UserDataClass();
				if (!this._userData.Save(SharedInstance.AppDataPath))
				{
					errMessage = string.Format("{0}\n{1}", UserDataClass.FILENAME, this._userData.ErrMessage);
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Creates the target folder if needed and refuses a read-only folder. append adds to an
		/// existing file, and otherwise FileMode.Create truncates it. Any exception, including null
		/// data, closes the stream and returns false.
		/// </summary>
		public bool SaveBinary(string path, byte[] data, bool append = false)
		{
			FileStream fileStream = null;
			try
			{
				FileInfo fileInfo = new FileInfo(path);
				if (!Directory.Exists(fileInfo.DirectoryName))
				{
					Directory.CreateDirectory(fileInfo.DirectoryName);
				}
				if ((System.IO.File.GetAttributes(fileInfo.DirectoryName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
				{
					return false;
				}
				if (append)
				{
					fileStream = new FileStream(path, FileMode.Append);
				}
				else
				{
					fileStream = new FileStream(path, FileMode.Create);
				}
				fileStream.Write(data, 0, data.Length);
				fileStream.Close();
				fileStream = null;
				return true;
			}
			catch
			{
				if (fileStream != null)
				{
					fileStream.Close();
					fileStream = null;
				}
			}
			return false;
		}

		/// <summary>
		/// Always returns true, even when nothing was read. It reads the same XML as
		/// ProductVersionCheck under the Ictux node. If the SendLogURL lookup fails,
		/// ConfirmIctuxInfo is not touched, and both keep their earlier values.
		/// </summary>
		public bool GetSendUserDataURL()
		{
			bool result = true;
			WebClient webClient = new WebClient();
			Stream stream = null;
			StreamReader streamReader = null;
			try
			{
				if (this._itemValue.ToolVerDataURL.Length <= 0)
				{
					return true;
				}
				stream = webClient.OpenRead(this._itemValue.ToolVerDataURL);
				Encoding encoding = Encoding.GetEncoding("unicode");
				streamReader = new StreamReader(stream, encoding);
				StringReader textReader = new StringReader(streamReader.ReadToEnd());
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.XmlResolver = null;
				xmlDocument.Load(textReader);
				string str = this.Node_Ictux;
				string str2 = this.Node_SendLogURL;
				AESCryptographyManager aescryptographyManager = new AESCryptographyManager(3, this._itemValue.ReadMode);
				string innerText = xmlDocument.SelectSingleNode(str + str2).InnerText;
				this._itemValue.SendUserDataURL = aescryptographyManager.DecodeHash(innerText);
				str2 = this.Node_ConfirmInfoURL;
				string innerText2 = xmlDocument.SelectSingleNode(str + str2).InnerText;
				this._itemValue.ConfirmIctuxInfo = aescryptographyManager.DecodeHash(innerText2);
			}
			catch (Exception)
			{
				result = true;
			}
			finally
			{
				if (streamReader != null)
				{
					streamReader.Close();
				}
				if (stream != null)
				{
					stream.Close();
				}
			}
			return result;
		}

		public void OpenConfirmIctuxInfo()
		{
			if (!MainModel.IsWebUrl(this._itemValue.ConfirmIctuxInfo))
			{
				return;
			}
			Process.Start(this._itemValue.ConfirmIctuxInfo);
		}

		/// <summary>
		/// Expects the three-element array from MakeUserInfoParam: the executable, then two
		/// arguments joined by spaces with a trailing space. Fewer elements throw
		/// IndexOutOfRangeException, and non-strings throw InvalidCastException.
		/// </summary>
		public void RunIctux(object[] argments)
		{
			string fileName = (string)argments[0];
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append((string)argments[1]);
			stringBuilder.Append(" ");
			stringBuilder.Append((string)argments[2]);
			stringBuilder.Append(" ");
			Process.Start(fileName, stringBuilder.ToString());
		}

		/// <summary>
		/// Ictux.exe is taken from the executing assembly's folder. Both arguments are wrapped in
		/// double quotes, so a path or URL with spaces stays a single argument.
		/// </summary>
		public object[] MakeUserInfoParam()
		{
			string arg = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Ictux.exe");
			return new object[]
			{
				arg,
				string.Format("\"{0}\"", Path.Combine(SharedInstance.AppDataPath, "userdata")),
				string.Format("\"{0}\"", this._itemValue.SendUserDataURL)
			};
		}

		/// <summary>
		/// M11 and M22 of TransformToDevice are the horizontal and vertical DPI scales. 96 DPI
		/// gives 1.0, and 125% scaling gives 1.25 and returns false. FromVisual returns null for a
		/// window not yet shown, and the next line then throws. Both scales are logged at INFO
		/// before the comparison.
		/// </summary>
		public bool IsWinwdosScale100(Window window)
		{
			PresentationSource presentationSource = System.Windows.PresentationSource.FromVisual(window);
			Matrix transformToDevice = presentationSource.CompositionTarget.TransformToDevice;
			double m = transformToDevice.M11;
			double m2 = transformToDevice.M22;
			SharedInstance.AppLog.Write(LogLevel.INFO, "", "", "Windowsの拡大縮小判定", MethodBase.GetCurrentMethod().Name, "dpiWidthScale = " + m.ToString(), "dpiHeightScale = " + m2.ToString(), "");
			return m == 1.0 && m2 == 1.0;
		}
	}
}
