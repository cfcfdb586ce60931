/*
 * Registers devices in DevDataDic, keyed by an integer index, from three sources: a search result
 * hashtable, a manually entered IP range, or the temporary dictionary _tmpDevDataDic, which is
 * copied over when a search ends. New indexes come from GetMaxNextIndex. Because it also looks at
 * the temporary keys, registrations made while a search is still filling _tmpDevDataDic do not
 * take its indexes. SetDevDataState turns each device's error, auth, failover and HTTPS values
 * into a state bit set and a status text. GetIpAddressInfo copies network settings into a device
 * as both current and before values. MakeSetDataRequestModel picks which dictionary a
 * SetDataRequestModel works on and records that choice in _isTemp. The IP setting methods move
 * values between _itemValue and view items keyed by numeric IDs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
// ictux-wpf-control dll
using Lorvolin.Bus.AdminConsole.AcWpfControl;
	// ictux-cshap-common-models dll
using Lorvolin.Bus.AdminConsole.AcCommon;
	// ictux-cshap-rec-cam-ctrl dll
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
	// ictux-cshap-protocol dll
using Lorvolin.Bus.AdminConsole.AcProtocol;
	// ictux-cshap-settingctrl dll
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using System.Windows;
using System.IO;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
	#region メインクラス

	/// <summary>
	/// MainWindowのモデルクラス
	/// </summary>
	public partial class MainModel
	{
		#region デバイス登録関連の関数
		/// <summary>
		/// 探索したデバイス情報を登録する
		/// </summary>
		/// <param name="detectDevList"></param>
		/// <param name="retryDevList"></param>
		public void SetIPRangeDetectData(Hashtable detectDevList, ConcurrentQueue<TargetDeviceInfo> retryDevList)
		{
			// A null hashtable returns before anything else runs, so the duplicate IP data and the
			// retry list are left as they were.
			if (detectDevList == null)
			{
				return;
			}

			// Each found device is matched against the stored entries by MAC, IP and model type. A
			// match is updated in place or replaced. Otherwise a new entry is added, but only
			// while the registration limit allows.
			foreach (DevSettingData dsd in detectDevList.Values)
			{
				object IdxVal = null;
				object MacVal = null;
				object IpVal = null;

				dsd.GetItemValue(DevSettingData.DeviceProperty.MacAddr, ref MacVal);
				dsd.GetItemValue(DevSettingData.DeviceProperty.IpAddr, ref IpVal);
				string checkMac = (string)MacVal;
				int modelNo = dsd.ModelNo;

				// TN-W5002-038:MAC重複ダマシ異常検出(V2.0.0防御機能) 20143/30
				// MAC重複確認時にマルチポートデバイスのポート３のMAC値が重複する為MAC値なかった場合（０）はポート１のMAC値から検索させる
				if (dsd.ModelType == 0 && 0 < checkMac.Length && DeviceCtrl.isMultiPortDevices(modelNo))
				{
					// For a multi-port model with ModelType 0 and a non-empty MAC, the lookup MAC
					// is shifted by passing -1 to ConvertMAC.Add and is then formatted with "-"
					// separators. The stored MAC of dsd itself is not changed.
					checkMac = ConvertMAC.ToString(ConvertMAC.Add(ConvertMAC.ToByteArry(checkMac), -1), "-");
				}

				DevSettingData dsdChkOut = null;
				int newIdx = 0;
				// FindDeviceData fills dsdChkOut with the stored match. newIdx stays 0 until a
				// match or a new registration sets it.
				if (FindDeviceData(checkMac, (string)IpVal, dsd.ModelType, ref dsdChkOut, modelNo))
				{
					// UserAuthStateが認証NGの場合には、UserAuthStateのみ上書きする
					if (dsd.UserAuthState == (int)ConstSetCommon.UserAuthState.AuthNg)
					{
						// With auth NG, only the auth state is copied onto the stored entry. Every
						// other stored value, and the entry's index, is kept, and dsd is not
						// stored.
						dsdChkOut.UserAuthState = dsd.UserAuthState;
					}
					else
					{
						// 既存データの上書きを行う。（取得情報はすべて上書き）
						dsdChkOut.GetItemValue(DevSettingData.DeviceProperty.DeviceIndex, ref IdxVal);
						// The stored entry's index is reused so that the incoming data replaces it
						// under the same key. IdxVal must hold a boxed int, or the cast throws.
						newIdx = (int)IdxVal;
						dsd.SetItemValueFlag(DevSettingData.DeviceProperty.DeviceIndex, newIdx);
						// 新規機器フラグは登録済みの値を引き継ぐ（機器の検出と同じ）
						object isSend = true;
						// The stored IsSend value is carried onto the incoming data before that
						// data replaces the stored entry.
						dsdChkOut.GetItemValue(DevSettingData.DeviceProperty.IsSend, ref isSend);
						dsd.SetItemValueFlag(DevSettingData.DeviceProperty.IsSend, isSend);
						// Remove and then Add replace the value under the same key. Add alone
						// would throw, because the key already exists.
						DevDataDic.Remove(newIdx);
						DevDataDic.Add(newIdx, dsd);
					}
				}
				else
				{
					// 重複するIPがない場合は新規登録
					if (DevDataDic.Count < _itemValue.CameraRegistMax)
					{
						// カメラ登録をクリックした時にも通過するので、第二引数が不足していてもmodelNoは取得可能でなければならない
						newIdx = GetMaxNextIndex(true);
						// A new entry gets the next free index and IsSend true. When the count has
						// reached CameraRegistMax, the device is skipped without any message.
						dsd.SetItemValueFlag(DevSettingData.DeviceProperty.DeviceIndex, newIdx);
						dsd.SetItemValueFlag(DevSettingData.DeviceProperty.IsSend, true);
						DevDataDic.Add(newIdx, dsd);
					}
				}
			}
			// The duplicate IP data is rebuilt only after the dictionary has been changed for
			// every found device.
			ReMakeIPDupliData();
			SetIPDupli(false);

			// 再実行リストを格納
			_itemValue.SearchIPRetryList = new List<TargetDeviceInfo>();
			// SearchIPRetryList is replaced by a fresh list on each call, so earlier retry entries
			// are dropped. Each queued item is copied field by field, and a null queue would throw
			// here.
			foreach (TargetDeviceInfo rdi in retryDevList)
			{
				TargetDeviceInfo addRdi = new TargetDeviceInfo();
				// A new IPAddress is built from the bytes, so the copy does not share an IPAddress
				// instance with the queued item.
				addRdi.IpAddress = new IPAddress(rdi.IpAddress.GetAddressBytes());
				addRdi.HttpPort = rdi.HttpPort;
				addRdi.MacAddr = rdi.MacAddr;
				addRdi.ModelName = rdi.ModelName;
				addRdi.ModelNo = rdi.ModelNo;
				addRdi.DevType = rdi.DevType;
				addRdi.UserName = rdi.UserName;
				addRdi.Password = rdi.Password;
				addRdi.SerialNo = rdi.SerialNo;
				addRdi.Version = rdi.Version;
				addRdi.Id = rdi.Id;
				addRdi.Https = rdi.Https;
				addRdi.Result = rdi.Result;

				// level starts at 2 and is passed by ref to GetProgressMessage. Its value is not
				// read afterwards.
				int level = 2;
				// Message is the only field that is not copied: it is generated again from the
				// retry item.
				addRdi.Message = GetProgressMessage(rdi, ref level);

				_itemValue.SearchIPRetryList.Add(addRdi);
			}

		}

		/// <summary>
		/// IP直接指定による登録
		/// </summary>
		public void ManualAddDevice()
		{
			// Both ends go through HostToNetworkOrder. The loop adds i to the converted start
			// value and converts back with the same call, which undoes itself, so each step moves
			// to the next address.
			int intStartIP = IPAddress.HostToNetworkOrder(_itemValue.ManualStartIpAddr);
			int intEndIP = IPAddress.HostToNetworkOrder(_itemValue.ManualEndIpAddr);

			//ポート番号
			string portNumStr = string.Empty;

			//HTTPS
			if (_itemValue.ManualHTTPConnect)
			{
				// The port follows ManualHTTPConnect: the HTTPS port when true, the HTTP port
				// otherwise. It is kept as a string for the duplicate checks and the HttpPort
				// item.
				portNumStr = _itemValue.ManualPortNumHttps.ToString();
			}
			else
			{
				portNumStr = _itemValue.ManualPortNumHttp.ToString();
			}

			// An end address of 0 means a single address, so the range becomes start to start.
			if (intEndIP == 0) intEndIP = intStartIP;

			// The loop below runs addCntMax + 1 times. For example, an end one higher than the
			// start gives 1, so two addresses are tried.
			uint addCntMax = (uint)(intEndIP - intStartIP);

			DevSettingData tgtData = null;
			int chkType = -1;
			int modelNo = -1;
			// The manual model name is mapped to a device kind (chkType) and a model number. These
			// choose the template and drive the credential and DHCP choices below.
			DeviceInfoBasic.ChangeModelNo(_objDeviceModel.ChangeModelName(_itemValue.ManualDevModelName), ref chkType, ref modelNo);
			// One template is created, and each address gets its own Clone of it. If the template
			// is null, nothing is registered.
			tgtData = DevSettingDataInstanceCreate(chkType, modelNo, string.Empty);
			if (tgtData == null)
			{
				return;
			}

			// The loop stops as soon as the registration limit is reached. Addresses that are
			// invalid or already used are skipped without registering anything.
			for (uint i = 0; i <= addCntMax; i++)
			{
				// 最大登録数チェック
				if (DevDataDic.Count >= _itemValue.CameraRegistMax)
				{
					break;
				}

				// addCntMax分ループ処理させる
				int nowIP = IPAddress.HostToNetworkOrder(intStartIP + (int)i);
				// Only addresses for which CheckParam.IpValid returns Success are registered. Any
				// other result skips the address.
				if (CheckParam.IpValid(nowIP, 0, 0, 1) == (int)MsgInfo.MsgNo.Success)
				{
					string setIpAddr = ConvertIp.ToString(nowIP);

					// 部屋別IP(IP&port重複登録警告)設定が無効の場合はIPアドレス重複のみチェックを行う
					if (IsPortCheck == false)
					{
						// カメラ、レコーダー側のIPアドレスのみチェック
						if (_ipDuplicateMgr.IsUserIPAddr(setIpAddr) == true)
						{
							// With port checking off, an address already in use is skipped
							// whatever its port. With port checking on, only the same address with
							// the same port is skipped.
							continue;
						}
					}
					else
					{
						// カメラ、レコーダーのIPアドレス＆ポート番号をチェック
						if (_ipDuplicateMgr.IsUserIpAndPort(setIpAddr, portNumStr) == true) continue;
					}

					// 取得したDevSettingData基本クラスを使用して登録を作成する
					DevSettingData newData = tgtData.Clone();
					// Model name, support flag, IP and port are written as current values. IP and
					// port also get before-values further down.
					newData.SetItemValue(DevSettingData.DeviceProperty.ModelName, _itemValue.ManualDevModelName);
					newData.SetItemValue(DevSettingData.DeviceProperty.SupportFlg, true);
					newData.SetItemValue(DevSettingData.DeviceProperty.IpAddr, ConvertIp.ToString(nowIP));
					newData.SetItemValue(DevSettingData.DeviceProperty.HttpPort, portNumStr);

					//20130318
					// レコーダー＆デコーダーとカメラでは登録の入力で仕様が違うので
					// 条件決済を行い表示を変える
					if (chkType == ConstSetCommon.DeviceKind.DEVICE_CAMERA)
					{
						// The camera kind takes the camera credentials. Every other kind takes the
						// recorder credentials.
						newData.SetItemValue(DevSettingData.DeviceProperty.SettingUserId, _itemValue.ManualCamUserName); // ユーザーID
						newData.SetItemValue(DevSettingData.DeviceProperty.SettingPassword, _itemValue.ManualCamPassword); //パスワード
					}
					else
					{
						newData.SetItemValue(DevSettingData.DeviceProperty.SettingUserId, _itemValue.ManualRecUserName); // ユーザーID
						newData.SetItemValue(DevSettingData.DeviceProperty.SettingPassword, _itemValue.ManualRecPassword); //パスワード
					}

					//ベース
					newData.SetItemBeforeValue(DevSettingData.DeviceProperty.IpAddr, setIpAddr); //ip
					// The IP and port before-values are set to the same strings that were just
					// written as current values.
					newData.SetItemBeforeValue(DevSettingData.DeviceProperty.HttpPort, portNumStr); //port

					// SL1/SL2の対応追加
					if (newData.SupportedLevel == Constant.SUPLEVEL_2)
					{
						// SL1/SL2の対応追加
						newData.SetItemValue(DevSettingData.DeviceProperty.DigestAuthUserId, _itemValue.ManualCamUserName); // ユーザーID
						// For SL2 devices the digest user and password always come from the camera
						// credentials, even for recorders. Their before-values are set to empty
						// strings.
						newData.SetItemBeforeValue(DevSettingData.DeviceProperty.DigestAuthUserId, String.Empty);
						// SL1/SL2の対応追加
						newData.SetItemValue(DevSettingData.DeviceProperty.DigestAuthPassword, _itemValue.ManualCamPassword); //パスワード
						newData.SetItemBeforeValue(DevSettingData.DeviceProperty.DigestAuthPassword, String.Empty);
					}

					//認証一覧とチャンネルは手動登録では固定値を使用する
					newData.UserAuthState = (int)ConstSetCommon.UserAuthState.AuthOkNotModify;
					// HTTP/HTTPSの対応追加
					newData.HttpsState = false;
					if (_itemValue.ManualHTTPConnect)
					{
						// HttpsState follows ManualHTTPConnect, the same switch that chose the
						// port.
						newData.HttpsState = true;
					}
					// ネットワーク上のデバイスの状態をチェックしてステータスを変更する
					SetDevDataState(newData);

					//20130131
					// カメラがＢＢカメラ、ＵＳカメラの場合はDHCP情報を変える
					if (AcCommon.DeviceInfoBasic.IsModelCameraValueCam((SystemAdmin.ModelCamera)modelNo) || chkType == ConstSetCommon.DeviceKind.DEVICE_RECORDER)
					{
						// Value-camera models and every recorder get DhcpMode 0, and U-series
						// cameras get 1. In each case the before-value matches and the change flag
						// is cleared. Other models keep the DhcpMode from the cloned template.
						newData.SetItemValue(DevSettingData.DeviceProperty.DhcpMode, 0);
						newData.SetItemBeforeValue(DevSettingData.DeviceProperty.DhcpMode, 0);
						newData.ClearValueChangeFlag(DevSettingData.DeviceProperty.DhcpMode);
					}
					else
					{
						if (AcCommon.DeviceInfoBasic.IsModelUSeries((SystemAdmin.ModelCamera)modelNo) == true)
						{
							// A12M以降のUSカメラ対応
							newData.SetItemValue(DevSettingData.DeviceProperty.DhcpMode, 1);
							newData.SetItemBeforeValue(DevSettingData.DeviceProperty.DhcpMode, 1);
							// 変更フラグをクリア
							newData.ClearValueChangeFlag(DevSettingData.DeviceProperty.DhcpMode);
						}
					}

					//20130306
					// レコーダー＆デコーダーの場合はDHCP情報を変更
					if (chkType == ConstSetCommon.DeviceKind.DEVICE_RECORDER)
					{
						if (DeviceInfoBasic.IsModelRecorderNx((SystemAdmin.ModelRecorder)modelNo) == true || DeviceInfoBasic.IsModelDecoder((SystemAdmin.ModelRecorder)modelNo) == true)
						{
							newData.SetItemValue(DevSettingData.DeviceProperty.IpAddrRecPc, "0.0.0.0");
							newData.SetItemBeforeValue(DevSettingData.DeviceProperty.IpAddrRecPc, "0.0.0.0");
							newData.ClearValueChangeFlag(DevSettingData.DeviceProperty.IpAddrRecPc);

							newData.SetItemValue(DevSettingData.DeviceProperty.SubnetMaskRecPc, "0.0.0.0");
							newData.SetItemBeforeValue(DevSettingData.DeviceProperty.SubnetMaskRecPc, "0.0.0.0");
							newData.ClearValueChangeFlag(DevSettingData.DeviceProperty.SubnetMaskRecPc);

							newData.SetItemValue(DevSettingData.DeviceProperty.LocalInfoFlag, 1); // ローカル情報を手動
							newData.SetItemBeforeValue(DevSettingData.DeviceProperty.LocalInfoFlag, 1);
							newData.ClearValueChangeFlag(DevSettingData.DeviceProperty.LocalInfoFlag);
						}
					}

					// The index is taken only after all values are set. The same index keys the IP
					// table, the IP-and-port table and DevDataDic.
					int objIndex = GetMaxNextIndex(true);
					newData.SetItemValueFlag(DevSettingData.DeviceProperty.DeviceIndex, objIndex);

					// IP重複管理情報に登録
					_ipDuplicateMgr.AddIPData(setIpAddr, objIndex);
					// IP&Port重複管理情報に登録
					_ipDuplicateMgr.AddIpAndPortData(setIpAddr, portNumStr, objIndex);

					// デバイスリストに登録
					DevDataDic.Add(objIndex, newData);
				}
			}
		}

		/// <summary>
		/// ネットワーク情報を受け取ってデバイス情報を上書きする
		/// </summary>
		/// <param name="camera">DevData基本クラスの取得</param>
		/// <param name="infoIp">DevDataから取得したIpの追加情報</param>
		/// <param name="modelNo">DevDataから取得したモデル番号</param>
		/// <param name="devType">DevDataから取得したデバイスが配列かどうか</param>
		public void GetIpAddressInfo(DevSettingData camera, InfoIpAddr infoIp, int modelNo, int devType)
		{
			//20130322 追加
			//FullHDレコーダーの場合は、IPアドレス取得情報を変更
			bool isFullHDRecorder = false;
			// Only recorders are checked. isFullHDRecorder becomes true when the model name and
			// AltName map to a model whose IP address can be changed. If ChangeModelNo returns
			// false, it stays false.
			if (devType == ConstSetCommon.DeviceKind.DEVICE_RECORDER)
			{
				object oNowModel = null;
				int chkType = -1, modelNoWk = -1;
				camera.GetItemValue(DevSettingData.DeviceProperty.ModelName, ref oNowModel);
				if (DeviceInfoBasic.ChangeModelNo((string)oNowModel, camera.AltName, ref chkType, ref modelNoWk))
				{
					if (DeviceInfoBasic.IsModelRecorderIPAddrChangeable((SystemAdmin.ModelRecorder)modelNoWk) == true)
					{
						// IPアドレス再設定可能なフルHDレコーダー場合
						isFullHDRecorder = true;
					}
				}
			}

			//20130203
			// DHCPが有効の場合は自動とする
			int sortIpId = 0;
			// IpRegType becomes 1 only when infoIp is a DetectedDeviceInfoCamera with NoError, and
			// the device is either not a recorder or a recorder that allows IP changes. Every
			// other case gives 0.
			if (infoIp is DetectedDeviceInfoCamera)
			{
				if (((DetectedDeviceInfoCamera)infoIp).ErrorInformation == DetectedDeviceInfoCamera.eErrorInformation.NoError)
				{
					bool bSetSorID = false;
					//20130224
					if (devType == ConstSetCommon.DeviceKind.DEVICE_RECORDER)
					{
						if (isFullHDRecorder == true)
						{
							// IPアドレス再設定可能なフルHDレコーダー時のみ
							bSetSorID = true;
						}
					}
					else
					{
						// カメラとエンコーダの場合
						bSetSorID = true;
					}

					if (bSetSorID == true)
					{
						sortIpId = 1;
					}
				}
			}
            // IpRegType is set only as a current value. Unlike the fields below, it gets no
            // before-value and its change flag is not cleared.
            camera.SetItemValue(DevSettingData.DeviceProperty.IpRegType, sortIpId);

			// サブネット
			camera.SetItemValue(DevSettingData.DeviceProperty.SubnetMask, ConvertIp.ToString(infoIp.SubnetIpAddr));
			// The subnet mask and gateway are written for every device type, as both current and
			// before values.
			camera.SetItemBeforeValue(DevSettingData.DeviceProperty.SubnetMask, ConvertIp.ToString(infoIp.SubnetIpAddr));
			// 変更フラグをクリア
			camera.ClearValueChangeFlag(DevSettingData.DeviceProperty.SubnetMask);

			// デフォルトゲートウェイ
			camera.SetItemValue(DevSettingData.DeviceProperty.DefaultGateway, ConvertIp.ToString(infoIp.GatewayIpAddr));
			camera.SetItemBeforeValue(DevSettingData.DeviceProperty.DefaultGateway, ConvertIp.ToString(infoIp.GatewayIpAddr));
			// 変更フラグをクリア
			camera.ClearValueChangeFlag(DevSettingData.DeviceProperty.DefaultGateway);

			//20130224
			// フルHD以外のレコーダーの場合のみ
			if (devType == ConstSetCommon.DeviceKind.DEVICE_RECORDER)
			{
				// Only when isFullHDRecorder is true are the receive PC address and mask copied
				// from infoIp.
				if (isFullHDRecorder == true)
				{
					// 受信確認
					camera.SetItemValue(DevSettingData.DeviceProperty.IpAddrRecPc, ConvertIp.ToString(infoIp.IpAddr_Rec_Pc));
					camera.SetItemBeforeValue(DevSettingData.DeviceProperty.IpAddrRecPc, ConvertIp.ToString(infoIp.IpAddr_Rec_Pc));
					// 変更フラグをクリア
					camera.ClearValueChangeFlag(DevSettingData.DeviceProperty.IpAddrRecPc);

					// 受信確認サブネットマスク
					camera.SetItemValue(DevSettingData.DeviceProperty.SubnetMaskRecPc, ConvertIp.ToString(infoIp.SubnetIpAddr_Rec_Pc));
					camera.SetItemBeforeValue(DevSettingData.DeviceProperty.SubnetMaskRecPc, ConvertIp.ToString(infoIp.SubnetIpAddr_Rec_Pc));
					// 変更フラグをクリア
					camera.ClearValueChangeFlag(DevSettingData.DeviceProperty.SubnetMaskRecPc);
				}
			}

			//20130131
			// DHCPが有効
			int dhcpRegType = ConstSetCommon.SettingDhcpMesNothing;
			// DHCPが有効であればモードを判定して選択する
			if (infoIp.EnableDhcp == true)
			{
				//20130308
				// 13/3/1
				// ・カメラ側で手前のエンコーダーの故障等でS611の影響で
				//  カメラがDHCPの影響が受けてしまう為、エンコーダーの場合は特別処理
				if ((devType == ConstSetCommon.DeviceKind.DEVICE_CAMERA && infoIp.IntegrateModel == ConstSetCommon.Enable)
					|| DeviceInfoBasic.IsModelCameraBB((SystemAdmin.ModelCamera)modelNo))
				{
					//014/11/12 DHCPの透過対応 i-ProX以外 BB月額はIPアドレス/ネットワーク設定(手動)
					if (infoIp.EnableAutoIp || infoIp.EnableNetWorkModev4)
					{
						// With DHCP on, an integrated camera or a BB model gets the device network
						// setting warning only if auto IP or network mode v4 is enabled. Otherwise
						// it gets the no-message value.
						dhcpRegType = ConstSetCommon.SettingDhcpMesDevNwSetting; //DHCPのみだが外部を探索したので警告
					}
					else
					{
						dhcpRegType = ConstSetCommon.SettingDhcpMesNothing; //警告出さない
					}
				}
				else if (infoIp.IntegrateModel == ConstSetCommon.Disable)	//20130308
				{
					//20131112
					dhcpRegType = ConstSetCommon.SettingDhcpMesNothing;
				}
				//20130203
				else if (infoIp.EnableAutoIp == true && infoIp.EnablePublic == false)
				{
					// This branch runs only after the camera/BB branch and the IntegrateModel
					// Disable branch have been ruled out. For example, a non-BB recorder with DHCP
					// on, IntegrateModel Enable, auto IP on and public off gets
					// SettingDhcpMesIPAutoEnable. The same device with public on gets the
					// link-local value.
					dhcpRegType = ConstSetCommon.SettingDhcpMesIPAutoEnable;
				}
				else if (infoIp.EnableAutoIp == true && infoIp.EnablePublic == true)
				{
					dhcpRegType = ConstSetCommon.SettingDhcpMesLinkLocalAddEnable;
				}
				else
				{
					dhcpRegType = ConstSetCommon.SettingDhcpMesNothing;
				}
			}
			else
			{
				// With DHCP off, the result is always the all-disabled value, whatever the model.
				dhcpRegType = ConstSetCommon.SettingDhcpMesAllDisable;
			}
            // The chosen DHCP mode is stored as both the current and the before value, and its
            // change flag is then cleared.
            camera.SetItemValue(DevSettingData.DeviceProperty.DhcpMode, dhcpRegType);
			camera.SetItemBeforeValue(DevSettingData.DeviceProperty.DhcpMode, dhcpRegType);
			// 変更フラグをクリア
			camera.ClearValueChangeFlag(DevSettingData.DeviceProperty.DhcpMode);

			//20130265
			// フルHD以外のレコーダーの場合のみ
			if (devType == ConstSetCommon.DeviceKind.DEVICE_RECORDER)
			{
				if (isFullHDRecorder == true)
				{
					// DNSの状態を設定
					camera.SetItemValue(DevSettingData.DeviceProperty.DnsMode, infoIp.DnsMode);
					camera.SetItemBeforeValue(DevSettingData.DeviceProperty.DnsMode, infoIp.DnsMode);
					// 変更フラグをクリア
					camera.ClearValueChangeFlag(DevSettingData.DeviceProperty.DnsMode);
				}
			}
		}

		/// <summary>
		/// 探索終了時の機能
		/// 新しく探索したデバイス情報をデバイスデータに転記する
		/// </summary>
		public void SetTmpToOfficial()
		{
			// Every temporary entry is copied into DevDataDic under the same key, overwriting any
			// entry already there. The temporary dictionary is then emptied, so later calls copy
			// nothing until it is filled again.
			foreach (int i in this._tmpDevDataDic.Keys)
			{
				// 探索されたデバイス情報を登録するましん
				// 探索クラス側にはチャンネル数が取得できないデバイスはチャンネル数が１で取得される。
				// カメラとエンコーダーはチャンネル数が５１０になってしまう。
				// ここで探索したデバイス情報をチャンネル数が複数ある機種
				DevSettingData targetData = this._tmpDevDataDic[i];
				if (DeviceInfoBasic.IsModelMultiChannel((SystemAdmin.ModelCamera)targetData.ModelNo))
				{
					// Multi-channel models get ChannelNum restored from ChannelNumSave before the
					// copy.
					targetData.ChannelNum = targetData.ChannelNumSave;
				}

				if (DevDataDic.ContainsKey(i))
				{
					DevDataDic[i] = targetData;
				}
				else
				{
					DevDataDic.Add(i, targetData);
				}
			}

			// TmpDevDataDicの要素を全削除
			DeleteAllTmpDevData();
		}
		/// <summary>
		/// デバイス情報登録時にインデックスを一番高いものに数値をくっつける為旧ユーティリティと底は異なる
		/// 　探索開始時には存在しない為
		/// </summary>
		/// <returns></returns>
		private int GetMaxNextIndex(bool isDetect = false)
		{
			// The result is the highest key of DevDataDic plus one, or 0 when it is empty. Gaps
			// are never reused: keys {0,1,5} give 6, not 2.
			int nowIndex = 0;
			if (DevDataDic.Count > 0)
			{
				//最大値の取得　※LINQ使用　Max(int array => array;
				nowIndex = DevDataDic.Keys.Select(array => array).Max();			
				//加算を行い、次の番号を取得する。
				nowIndex++;
			}

			// riv.isDetect=trueで探索停止時に新規探索登録を行った場合に、探索で登録される内容と重複を起こすので
			// Indexの衝突を起こしてしまう場合にはその回避処理を行う。
			if (isDetect == true)
			{
				// With isDetect, the result is at least the highest temporary key plus one. For
				// example, main keys {0,1,5} and temporary keys {6,7} compare 6 with 8 and give 8.
				int tmpIndex = 0;

				if (_tmpDevDataDic.Count > 0)
				{
					tmpIndex = _tmpDevDataDic.Keys.Select(array => array).Max();
					tmpIndex++;
				}

				if (nowIndex < tmpIndex)
				{
					// 次のインデックスに設定する番号の方が仮登録のインデックスの方が大きい場合
					nowIndex = tmpIndex;
				}
			}

			return nowIndex;
		}

		/// <summary>
		/// 取得したデバイスの状態をチェックしてデバイスエラーを返す
		/// </summary>
		public void SetDevDataState()
		{
			// The state is recomputed for every registered device. Only item values change, not
			// the dictionary's keys.
			foreach (DevSettingData devData in this.DevDataDic.Values)
			{
				SetDevDataState(devData);
			}
		}

		/// <summary>
		/// デバイス一覧に設定を表示する
		/// </summary>
		/// <returns></returns>
		private void SetDevDataState(DevSettingData devData)
		{
			// devState is a bit set built with OR. strErr collects message words in order, with no
			// separator between them.
			int devState = 0;
			StringBuilder strErr = new StringBuilder();

			switch (devData.DeviceError)
			{
				// The E_DEVATTR text depends on the model's IsPortCheck, and the device's own
				// IsPortCheck is set to the same value.
				case ConstSetCommon.DeviceErrKind.E_DEVATTR:
					if (!IsPortCheck)
					{
						devData.IsPortCheck = false;

						// 登録失敗
						strErr.Append(WordCtrl.GetWord((int)MsgInfo.MsgSubNo.DEVICELIST_REGIST_RESULT_REGISTED));
					}
					else
					{
						devData.IsPortCheck = true;

						// 再登録中
						strErr.Append(WordCtrl.GetWord((int)MsgInfo.MsgSubNo.DEVICELIST_REGIST_RESULT_REREGIST_IN_PROGRESS));
					}
					break;
				case ConstSetCommon.DeviceErrKind.E_SLOTNOMAX:
					strErr.Append(WordCtrl.GetWord((int)MsgInfo.MsgSubNo.MSGNO_SLOT_EXCESS));
					break;
				case ConstSetCommon.DeviceErrKind.E_REGIST_UNKNOWN:
					// For E_REGIST_UNKNOWN, ImageCaptureModeChangeFlag decides between the
					// capture-mode message and the not-registered message.
					if (devData.ImageCaptureModeChangeFlag == true)
					{
						// スチル撮像無効設定中
						strErr.Append(WordCtrl.GetWord((int)MsgInfo.MsgSubNo.DEVICELIST_REGIST_RESULT_IMAGE_CAPTURE_MODE_DISABLED_SET_IN_PROGRESS));
					}
					else
					{
						// 登録前
						strErr.Append(WordCtrl.GetWord((int)MsgInfo.MsgSubNo.DEVICELIST_REGIST_RESULT_NOT_REGISTED));
					}
					break;
			}

			// Each auth state adds its own bit. AuthNg also appends its text after any error text,
			// so E_SLOTNOMAX with AuthNg yields both words joined.
			switch (devData.UserAuthState)
			{
				case (int)ConstSetCommon.UserAuthState.AuthNg:
					devState |= (int)ConstSetCommon.DevStateKind.AccessNg;
					strErr.Append(WordCtrl.GetWord((int)MsgInfo.MsgSubNo.DEVICELIST_REGIST_RESULT_AUTH_NG));
					break;
				case (int)ConstSetCommon.UserAuthState.AuthOk:
					devState |= (int)ConstSetCommon.DevStateKind.AccessOk;
					break;
				case (int)ConstSetCommon.UserAuthState.AuthOkNotModify:
					devState |= (int)ConstSetCommon.DevStateKind.AccessNotMod;
					break;
			}
			// FailOverState  5.1.27
			if (devData.FailOverState == ConstSetCommon.Disable)
			{
				// A FailOverState of Disable adds the MainsSubs bit.
				devState |= (int)ConstSetCommon.DevStateKind.MainsSubs;
			}

			// HTTPsState
			if (devData.HttpsState)
			{
				// Exactly one of the HTTPs and HTTP bits is set.
				devState |= (int)ConstSetCommon.DevStateKind.HTTPs;
			}
			else
			{
				devState |= (int)ConstSetCommon.DevStateKind.HTTP;
			}

			object objDevErrMsg = null;
			devData.GetItemValue(DevSettingData.DeviceProperty.ErrorDetailNo, ref objDevErrMsg);
			// Priority of the status text: the collected strErr text first. If that is empty,
			// there is no text when ErrorDetailNo is null or 0. Otherwise the text is the word for
			// ErrorDetailNo followed by the ErrorDetailNoBefore string.
			string devErrMsg = string.Empty;
			// 登録失敗以外のメッセージを優先して表示
			if (strErr.Length > 0)
			{
				devErrMsg = strErr.ToString();
			}
			else if (objDevErrMsg == null || (int)objDevErrMsg == 0)
			{
				devErrMsg = string.Empty;
			}
			else
			{
				object objDevErrMsgBefore = null;
				devData.GetItemValue(DevSettingData.DeviceProperty.ErrorDetailNoBefore, ref objDevErrMsgBefore);
				devErrMsg = string.Format("{0}{1}", WordCtrl.GetWord((int)objDevErrMsg), (string)objDevErrMsgBefore);

				switch (devData.DeviceError)
				{
					case ConstSetCommon.DeviceErrKind.E_NG_Certification:
						object objCertificationFinishTime = null;
						devData.GetItemValue(DevSettingData.DeviceProperty.CertificationFinishTime, ref objCertificationFinishTime);
						if (objCertificationFinishTime != null)
						{
							// For E_NG_Certification with a finish time, the word is used as a
							// format string filled with that date as yyyy/MM/dd. This replaces the
							// joined text.
							devErrMsg = string.Format(WordCtrl.GetWord((int)objDevErrMsg), ((DateTime)objCertificationFinishTime).ToString("yyyy/MM/dd"));
						}
						break;
					case ConstSetCommon.DeviceErrKind.E_Certification:
						object objCertificationFinishTimeN = null;
						devData.GetItemValue(DevSettingData.DeviceProperty.CertificationFinishTime, ref objCertificationFinishTimeN);
						if (objCertificationFinishTimeN != null)
						{
							DateTime certificationFinishTime = (DateTime)objCertificationFinishTimeN;
							// nowDate is today at midnight, and (int) truncates the day count. A
							// finish time ten and a half days ahead gives 10, and a past finish
							// time gives a negative number.
							DateTime nowDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
							// 計算による整数部を切り出し
							double aday = (certificationFinishTime - nowDate).TotalDays;
							devErrMsg = string.Format(WordCtrl.GetWord((int)objDevErrMsg), certificationFinishTime.ToString("yyyy/MM/dd"), (int)aday);
						}
						break;
				}
			}
            // The bit set and the text are stored as DeviceState and DeviceStatus before State is
            // adjusted.
            devData.SetItemValue(DevSettingData.DeviceProperty.DeviceState, (object)devState);
            devData.SetItemValue(DevSettingData.DeviceProperty.DeviceStatus, (object)devErrMsg);
			// デバイスに対する処理を行ってエラーが発生している為、デバイスが見つかっているが疑問符で表示される。
			// エラーが発生しているので、ここのステータスとして"見つからない"を表示する。！
			if (devErrMsg.Length > 0)
			{
				// Any non-empty status text sets State to NotFound, except E_Certification, which
				// sets Found. The method then returns.
				int status = ConstSetCommon.DeviceSearchStatus.NotFound;
				if (devData.DeviceError == ConstSetCommon.DeviceErrKind.E_Certification)
				{
					// EOLの場合には登録済の情報とする
					status = ConstSetCommon.DeviceSearchStatus.Found;
				}
                devData.SetItemValue(DevSettingData.DeviceProperty.State, (object)status);
				return;
			}
			else
			{
				object objDeviceState = null;
				devData.GetItemValue(DevSettingData.DeviceProperty.State, ref objDeviceState);
				// With no text, a non-zero State is normalised to 1 and a zero State is left as it
				// is. State must hold a boxed int here, or the cast throws.
				if ((int)objDeviceState != 0)
				{
                    devData.SetItemValue(DevSettingData.DeviceProperty.State, (object)1);
				}
			}
		}

		/// <summary>
		/// デバイス情報設定処理クラスのインスタンスを生成
		/// </summary>
		/// <param name="devList"></param>
		/// <param name="cancelTokenSrc"></param>
		/// <param name="isTmp">検出したデバイスを仮のデバイスに保管するかどうか</param>
		/// <returns></returns>
		public SetDataRequestModel MakeSetDataRequestModel(List< TargetDeviceInfo> devList, CancellationTokenSource cancelTokenSrc, bool isTmp)
		{
            //-- このプロジェクトのファイル保存先ルールは "/出力先指定/◯◯ログ/yyyymmdd" で統一
            // ワークログディレクトリのパス
            string workLogPath = Path.Combine ( _optionData.OutputDirPath, "WorkLog", DateTime.Now.ToString("yyyyMMdd") );

			// Setデータ情報に渡すデータ情報設定
			Dictionary<int, DevSettingData> devDataDic;

			// 検出した情報を仮のデバイスに保管するかどうか
			if (!isTmp)
			{
				// 検出したデバイスを正式に保存する
				devDataDic = this.DevDataDic;
			}
			else
			{
				// 検出したデバイスを仮に保存しておく
				devDataDic = this._tmpDevDataDic;
			}
			// The chosen dictionary object itself, not a copy, is passed to
			// InitializeSetDataRequestModel. _isTemp records which of the two dictionaries it was.
			this._isTemp = isTmp;

			// 処理中止管理クラス
			SetDataRequestModel materSet = new SetDataRequestModel();

			// InitializeBasic runs first, with the parallel count from the options, and then
			// InitializeSetDataRequestModel.
			materSet.InitializeBasic(devList, _optionData.ParallelCnt, cancelTokenSrc);

			materSet.InitializeSetDataRequestModel(_optionData.PingCheck, devDataDic, workLogPath);
			return materSet;
		}
		/// <summary>
		/// 見つかったデバイスをスレッド非同期で取得
		/// </summary>
		/// <param name="devInfo"></param>
		/// <returns></returns>
		public async void SetDataConvert(TargetDeviceInfo devInfo)
		{
			// The method contains no await, so ConnectDeviceProc runs on the calling thread before
			// the call returns.
			ConnectDeviceProc(devInfo);
		}
		#endregion

		#region IP重複確認系
		/// <summary>
		/// IP設定初期値
		/// </summary>
		/// <returns></returns>
		public List<ViewItemData> GetItemData_IpSetting() {
			// The list holds IDs 10220–10227, Constant.SettingID10388, 10229 and 10230, in that
			// fixed order.
			List<ViewItemData> lstView = new List<ViewItemData>();
			ViewItemData item;

			//探索開始アドレス
			item = new ViewItemData();
			item.ItemID = 10220;
			// The start address is shown as a string. SetItemData_IpSetting turns it back with
			// ConvertIp.ToInt.
			item.Value = ConvertIp.ToString(_itemValue.IpAutoStartIP);
			lstView.Add(item);

			//自動割り当て順番
			item = new ViewItemData();
			item.ItemID = 10221;
			item.Value = _itemValue.IpAutoSortID;
			lstView.Add(item);

			//探索対象HTTP
			item = new ViewItemData();
			item.ItemID = 10222;
			item.Value = _itemValue.IpAutoHttp;
			lstView.Add(item);

			//探索対象HTTPS
			item = new ViewItemData();
			item.ItemID = 10223;
			item.Value = _itemValue.IpAutoHttps;
			lstView.Add(item);

			//サブネットマスク
			item = new ViewItemData();
			item.ItemID = 10224;
			item.Value = _itemValue.IpAutoSubNet;
			lstView.Add(item);

			//ゲートウェイアドレス
			item = new ViewItemData();
			item.ItemID = 10225;
			item.Value = _itemValue.IpAutoGateway;
			lstView.Add(item);

			//割り当て開始アドレス
			item = new ViewItemData();
			item.ItemID = 10226;
			item.Value = _itemValue.IPSettableMin;
			lstView.Add(item);

			//割り当て終了アドレス
			item = new ViewItemData();
			item.ItemID = 10227;
			item.Value = _itemValue.IPSettableMax;
			lstView.Add(item);

			// HTTPのみならtrue、HTTPSのみならfalseを返す
			item = new ViewItemData();
			item.ItemID = Constant.SettingID10388;
			item.Value = _itemValue.IsHttpOnly;
			lstView.Add(item);
			//DigestAuth存在確認
			item = new ViewItemData();
			item.ItemID = 10229;
			//DigestAuth存在確認
			if (_optionData.ActionMode == ConstSetCommon.StartUpActionKind.ApolloMode)
			{
				// 10229 is false only in ApolloMode and true in every other mode.
				item.Value = false;
			}
			else
			{

				item.Value = true;
			}
			lstView.Add(item);

			//MACアドレスIP設定ファイル
			string path = string.Empty;
			// An empty stored path falls back to Manual\macIpSample.csv under
			// SharedInstance.DataPath.
			if (_itemValue.MacIpSettingFirmPath.Length <= 0)
			{
				path = Path.Combine(SharedInstance.DataPath, "Manual\\macIpSample.csv");
			}
			else
			{
				path = _itemValue.MacIpSettingFirmPath;
			}
			item = new ViewItemData();
			item.ItemID = 10230;
			item.Value = path;
			lstView.Add(item);

			return lstView;
		}

		/// <summary>
		/// IP重複確認情報登録
		/// </summary>
		/// <param name="itemDataList"></param>
		public void SetItemData_IpSetting(List<ViewItemData> itemDataList)
		{
			// Only IDs 10220–10225 are written back, and every other ID is ignored. IDs
			// 10221–10223 need a boxed int, or the cast throws, while 10224 and 10225 accept any
			// value through ToString.
			foreach (ViewItemData item in itemDataList) {
				switch (item.ItemID)
				{
					case 10220:
						_itemValue.IpAutoStartIP = ConvertIp.ToInt((string)item.Value);
						break;
					case 10221:
						_itemValue.IpAutoSortID = (int)item.Value;
						break;
					case 10222:
						_itemValue.IpAutoHttp = (int)item.Value;
						break;
					case 10223:
						_itemValue.IpAutoHttps = (int)item.Value;
						break;
					case 10224:
						_itemValue.IpAutoSubNet = item.Value.ToString();
						break;
					case 10225:
						_itemValue.IpAutoGateway = item.Value.ToString();
						break;
				}
			}
		}
		#endregion
		/// <summary>
		/// MACIPアドレスファイル名更新
		/// </summary>
		/// <param name="newPath"></param>
		public void UpdateMacIpSelectFilePath(string newPath) {
			// The path is stored as given. GetItemData_IpSetting returns it under 10230 unless it
			// is empty.
			_itemValue.MacIpSettingFirmPath = newPath;
		}
	}
	#endregion
}
