/*
 * Imports MAC/IP CSV rows into the working device table `_tmpDevDataDic`, checks each matched
 * device, and moves the admin-initialisation and recorder-settings screen values to and from
 * `_itemValue`. A CSV import resets every working device and matches rows by MAC address. It then
 * validates each matched device, marks IP clashes against all known devices and reorders the table
 * so accepted devices come first. Only after that can the accepted grid rows be copied into their
 * current-address columns. For admin initialisation, credentials typed on the view are held in
 * `_itemValue` and later copied onto devices by type. Devices are filtered by check state, model
 * and authentication result before connection checks, and successful results are written back
 * through `DevDataDic`.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Security;
using System.Threading;
using System.Windows;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using static Lorvolin.Bus.AdminConsole.TORVEZA.Define;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
	/// <summary>
	///機器情報データ
	/// </summary>
	public partial class MainModel
	{
		/// <summary>
		/// Macアドレス/IPアドレス一括設定画面のIPアドレスにMac/Ipデータを反映する。
		/// </summary>
		/// <returns></returns>
		public int SetMacIpCsvDataToTable()
		{
			/* 貼り付け処理 */
			// 該当機器に貼り付ける。DevDataDicにて該当機器有無を判断する
			// Macアドレスと合致した場合、該当データをDevDataDicに反映する
			int iRet = (int)Define.eMacIPSetResult.NotFound;

			// チェックボックスをクリアする
			foreach (DevSettingData tmpDevData in _tmpDevDataDic.Values)
			{
				// Checkboxes, error text and new address are reset first so that each import starts clean.
				// Otherwise marks left by an earlier import would survive into this one.
				tmpDevData.SetItemValue(DevSettingData.DeviceProperty.CheckBox, false);
				tmpDevData.SetItemValue(DevSettingData.DeviceProperty.AllErrorMessage, string.Empty);
				tmpDevData.SetItemValue(DevSettingData.DeviceProperty.IPAddressAfterChange, string.Empty);
			}

			// macアドレス一致するデータを反映する
			foreach (MacIpCsvData macIpData in _macIpData.GetDataList())
			{
				// Every CSV row is compared with every working device by exact, case-sensitive
				// string comparison. A row matching several devices writes to all of them. A
				// device matching several rows keeps the values of the last row. One match
				// anywhere is enough to return `Success`.
				foreach (DevSettingData tmpDevData in _tmpDevDataDic.Values)
				{
					object temp = null;
					tmpDevData.GetItemValue(DevSettingData.DeviceProperty.MacAddress, ref temp);
					if ((string)temp != macIpData.MacAddr)
					{
						continue;
					}
					// The subnet mask and gateway are written even though the device's own address
					// stays untouched. `Netmask` has no after-change property here, so the
					// imported mask overwrites it directly.
					tmpDevData.SetItemValue(DevSettingData.DeviceProperty.IPAddressAfterChange, ConvertIp.ToString(macIpData.NwInfo.IpAddr));
					tmpDevData.SetItemValue(DevSettingData.DeviceProperty.Netmask, ConvertIp.ToString(macIpData.NwInfo.SubnetIpAddr));
					tmpDevData.SetItemValue(DevSettingData.DeviceProperty.DG_GATEWAY_AFTER_CHANGE, ConvertIp.ToString(macIpData.NwInfo.GatewayIpAddr));
					// The CSV has no port (MacIpCsvData's 0): the device keeps its own HTTP port.
					object httpPort = null;
					tmpDevData.GetItemValue(DevSettingData.DeviceProperty.SET_HTTP_PORT, ref httpPort);
					// `Convert.ToInt32` turns a null `SET_HTTP_PORT` into 0, so `HTTPPort` always
					// ends up holding a boxed int.
					tmpDevData.SetItemValue(DevSettingData.DeviceProperty.HTTPPort, Convert.ToInt32(httpPort));

					// 成功とする
					iRet = (int)Define.eMacIPSetResult.Success;
				}
			}

			// チェックを行い、成功ならば反映する。
			if (iRet == (int)Define.eMacIPSetResult.Success)
			{
				// エラーチェック確認
				foreach (DevSettingData devData in _tmpDevDataDic.Values)
				{
					// チェック確認
					string strErrorMsg = MacIpCheckError(devData);
					// エラーが存在すならば反映しない
					if (strErrorMsg.Length > 0)
					{
						// A failing device keeps the false checkbox set by the reset above.
						// `CheckIpDuplication` therefore counts its current address, not the
						// imported one, and `SortDevDataByCheckBox` places it after the accepted
						// devices.
						devData.SetItemValue(DevSettingData.DeviceProperty.AllErrorMessage, strErrorMsg);
						continue;
					}
					// OKならば反映する
					devData.SetItemValue(DevSettingData.DeviceProperty.CheckBox, true);
					// The checkbox must be set before `CheckIpDuplication` runs, because that
					// method picks the new or the current address by this flag. The sort has to
					// come last, since the duplicate check can clear checkboxes set here.
					devData.SetItemValue(DevSettingData.DeviceProperty.MacIpCheckFlag, true);
				}
				// IPアドレス重複チェックを行い、重複である場合は設定できないようにする。
				CheckIpDuplication();

				// メモリ上でデータを並び替える
				SortDevDataByCheckBox();
			}
			// `NotFound` means no row matched any MAC. No validation ran in that case, but the
			// checkboxes, messages and new addresses were still cleared by the reset loop.
			return iRet;
		}

		/// <summary>
		/// Macアドレス/IPアドレス一括で設定した機器の内容をテーブルに反映する
		/// </summary>
		/// <param name="dt">反映するデータテーブル</param>
		public void ReflectMacIpSetting(DataTable dt)
		{
			/* テーブルデータ反映 */
			foreach (DataRow row in dt.Rows)
			{
				// Only rows whose `Check` cell holds true are changed, and that cell must hold a
				// bool for the cast to succeed.
				if ((bool)row[Define.DataGridColumnName.Check])
				{
					// The imported after-change values become the row's current address, mask,
					// gateway and HTTP port.
					row[Define.DataGridColumnName.IPAddr] = row[Define.DataGridColumnName.IPAddrAfterChange];
					row[Define.DataGridColumnName.SubNet] = row[Define.DataGridColumnName.SubNetAfterChange];
					row[Define.DataGridColumnName.Gateway] = row[Define.DataGridColumnName.GatewayAfterChange];
					row[Define.DataGridColumnName.Http] = row[Define.DataGridColumnName.HttpAfterChange];
					// 接続方式 (管理者初期化 CSV設定) テキストボックス用
					string strConnectMode = string.Empty;
					// The label looked up is the one for the MAC/IP setting mode, so every
					// accepted row shows the same connect-mode text.
					_objItemWordCtrl.GetItemStringValue(DevSettingData.DeviceProperty.NWConnectMode, (int)DevSettingData.eNWSettingMode.MacIp, ref strConnectMode);
					// 接続方式　リボリューショングリッド用
					row[Define.DataGridColumnName.ConnectMode] = strConnectMode;
				}
			}
		} // end of void ReflectMacIpSetting(DataTable dt)

		/// <summary>
		/// Mac/Ipアドレスチェックのエラー情報を取得する
		/// </summary>
		/// <param name="devData">機器データ</param>
		/// <returns></returns>
		public string MacIpCheckError(DevSettingData devData)
		{
			// エラー情報を作成する。
			System.Text.StringBuilder sbErr = new System.Text.StringBuilder();
			// ======================================================
			// MACアドレスチェック
			// エラーがあるならば設定できないようにして、エラー情報を末尾に付け足す
			object obj = null;
			devData.GetItemValue(DevSettingData.DeviceProperty.IPAddressAfterChange, ref obj);
			// 値がないならば、MACアドレスが存在しない。エラー情報を返却する
			if ((string)obj == string.Empty)
			{
				// An empty new address can only mean no CSV row matched this device's MAC, because
				// the import clears it and only a match fills it. This message is returned alone,
				// without a trailing line break, and the remaining checks are skipped.
				return GetWord((int)Define.WORDID.STR_INITIAL_INF_LAN055);
			}
			// ======================================================
			// LAN接続方式が手動設定でないとエラー
			obj = null;
			devData.GetItemValue(DevSettingData.DeviceProperty.NWConnectMode, ref obj);
			// The stored mode is unboxed as int. Any mode other than `Manual` adds `Err01`, but
			// the remaining checks still run.
			if ((int)obj != (int)DevSettingData.eNWSettingMode.Manual)
			{
				// \nを含むメッセージで連結する。
				sbErr.Append(GetWord((int)Define.WORDID.STR_MacAddressErr01));
				// A word of the table is one line (WordingCtrl), so its line break is added after it.
				sbErr.Append('\n');
			}

			// IPアドレス、サブネットマスク、デフォルトゲートウェイ、IPアドレッシング設定のチェックに使用するための値を取得する
			// IPアドレス
			obj = null;
			devData.GetItemValue(DevSettingData.DeviceProperty.IPAddressAfterChange, ref obj);
			// The address, mask and gateway are converted to ints so they can go to
			// `CheckParam.IpValid` and the equality tests below.
			int nNewIp = ConvertIp.ToInt((string)obj);
			// サブネットマスク
			obj = null;
			devData.GetItemValue(DevSettingData.DeviceProperty.Netmask, ref obj);
			int nNewSubNet = ConvertIp.ToInt((string)obj);
			// デフォルトゲートウェイ
			obj = null;
			devData.GetItemValue(DevSettingData.DeviceProperty.DG_GATEWAY_AFTER_CHANGE, ref obj);
			// The assignment mode given to `IpValid` is fixed to `Manual`, whatever the device
			// reports. Any result other than `SucceedUse` adds `Err02`.
			int nNewGateway = ConvertIp.ToInt((string)obj);
			// IPアドレッシング値
			int nNewIpAssignmentMode = (int)CheckParam.IpAssignmentMode.Manual;

			// 値チェック
			if (CheckParam.IpValid(nNewIp, nNewSubNet, nNewGateway, nNewIpAssignmentMode) != (int)Define.eIpValidResult.SucceedUse)
			{
				// \nを含むメッセージで連結する
				sbErr.Append(GetWord((int)Define.WORDID.STR_MacAddressErr02));
				sbErr.Append('\n');
			}

			// IPアドレスが、本体IPアドレスでないこと
			if (nNewIp == _itemValue.MyIPAddr)
			{
				// \nを含むメッセージで連結する
				sbErr.Append(GetWord((int)Define.WORDID.STR_MacAddressErr04));
				// The new address must differ from `_itemValue.MyIPAddr`, the value compared here
				// as this machine's own address.
				sbErr.Append('\n');
			}

			// IPアドレスとデフォルトゲートウェイが同じIPアドレスではないこと
			if (nNewIp == nNewGateway)
			{
				// \nを含むメッセージで連結する
				sbErr.Append(GetWord((int)Define.WORDID.STR_MacAddressErr03));
				sbErr.Append('\n');
			}

			// HTTP、HTTPSポートが予約ポート番号と合致しないこと
			obj = null;
			// The port cast assumes HTTPPort holds a boxed int. That holds for imported rows,
			// because SetMacIpCsvDataToTable stores the device's port into it as an int.
			devData.GetItemValue(DevSettingData.DeviceProperty.HTTPPort, ref obj);
			// 予約ポート番号リストに存在するかどうか
			if(IsReservedPort(devData.ModelType, (int)obj, devData.HttpsState))
			{
				// \nを含むメッセージで連結する
				sbErr.Append(GetWord((int)Define.WORDID.STR_MacAddressErrHTTP));
				// The reserved-port test depends on the model type and HTTPS state, so the same
				// port can pass on one device and fail on another. An empty result means every
				// check passed, and each message ends with a line break so the caller can show
				// them one per line.
				sbErr.Append('\n');
            }

			// エラー返却
			return sbErr.ToString();
		}

		/// <summary>
		/// IPアドレス重複チェック　
		/// _tmpDevDataDicにMacIpCsvDataを貼り付け後に呼ぶこと
		/// </summary>
		public void CheckIpDuplication()
		{
			// Maps each device ID to the address it will have after the import, covering both the
			// working devices and every other known device.
			Dictionary<int, string> allIpDic = new Dictionary<int, string>();

			// _tmpDevDataDicにあるMacIpCsvDataのリストにIPアドレスデータを格納する
			foreach (KeyValuePair<int, DevSettingData> pair in _tmpDevDataDic)
			{
				object obj = null;
				pair.Value.GetItemValue(DevSettingData.DeviceProperty.CheckBox, ref obj);
				// Checked devices take part with their imported address, unchecked ones with their
				// current address.
				if ((bool)obj)
				{
					obj = null;
					pair.Value.GetItemValue(DevSettingData.DeviceProperty.IPAddressAfterChange, ref obj);
					allIpDic.Add(pair.Key, (string)obj);
				}
				else
				{
					obj = null;
					pair.Value.GetItemValue(DevSettingData.DeviceProperty.IPAddress, ref obj);
					allIpDic.Add(pair.Key, (string)obj);
				}
			}

			// 貼り付け対象にないデータを追加する
			foreach (KeyValuePair<int, DevSettingData> pairDevSettingData in DevDataDic)
			{
				// Devices outside the import still count with their current address, so an
				// imported address that clashes with any of them is caught as well.
				if (!_tmpDevDataDic.ContainsKey(pairDevSettingData.Key))
				{
					object obj = null;
					pairDevSettingData.Value.GetItemValue(DevSettingData.DeviceProperty.IPAddress, ref obj);
					if (!allIpDic.ContainsKey(pairDevSettingData.Key))
					{
						allIpDic.Add(pairDevSettingData.Key, (string)obj);
					}
				}
			}

			// 重複の判定を行う
			List<int> dupIpList = new List<int>();
			foreach (KeyValuePair<int, string> allIpPair in allIpDic)
			{
				int ipCount = 0;
				// 同じIPの数を数える
				foreach (KeyValuePair<int, string> pair in allIpDic)
				{
					if (allIpPair.Value == pair.Value)
					{
						ipCount++;
					}
				}

				// 同じIPが2つ以上存在するならば、重複リストに追加する
				if ((ipCount > 1) && (!dupIpList.Contains(allIpPair.Key)))
				{
					dupIpList.Add(allIpPair.Key);
				}
			}

			// 重複リストに登録されているItemIdの情報を_tmpDevDataDicから持ってくる
			foreach (KeyValuePair<int, DevSettingData> pair in _tmpDevDataDic)
			{
				// 重複リストにItemIdが登録されているなら、TMPデータを更新する
				if (dupIpList.Contains(pair.Key))
				{
					// Only working devices get the message. A listed device outside
					// `_tmpDevDataDic` gets no message. The duplicate text is appended straight
					// after any existing error text.
					System.Text.StringBuilder sbDupErr = new System.Text.StringBuilder();
					// エラー情報に文字を追加する
					// 取得する
					object obj = null;
					pair.Value.GetItemValue(DevSettingData.DeviceProperty.AllErrorMessage, ref obj);
					// 追加する
					sbDupErr.Append((string)obj);
					string wordDup = GetWord((int)Define.WORDID.constwindows_failureipaddressduplicated);
					sbDupErr.Append(wordDup);
					// 登録する
					pair.Value.SetItemValue(DevSettingData.DeviceProperty.AllErrorMessage, sbDupErr.ToString());
					// Both sides of a clash are unchecked and lose the MAC/IP flag, so neither
					// address is applied, even the one that came from the CSV.
					pair.Value.SetItemValue(DevSettingData.DeviceProperty.CheckBox, false);
					pair.Value.SetItemValue(DevSettingData.DeviceProperty.MacIpCheckFlag, false);
				}
			}
		}   // end of void CheckIpDuplication()


		/// <summary>
		/// チェックボックスがオンのものを先頭にしたデータをMAPに並び替える
		/// </summary>
		void SortDevDataByCheckBox()
		{
			/* データクローン */
			Dictionary<int, DevSettingData> onDataDic = new Dictionary<int, DevSettingData>();
			// Two passes over the same keys insert the checked devices first and the unchecked
			// ones second, each in their existing order.
			foreach (int id in _tmpDevDataDic.Keys)
			{
				object obj = null;
				_tmpDevDataDic[id].GetItemValue(DevSettingData.DeviceProperty.CheckBox, ref obj);
				if ((bool)obj)
				{
					onDataDic.Add(id, _tmpDevDataDic[id]);
				}
			}
			// チェックボックスがオフの機器の情報をコピーする
			foreach (int id in _tmpDevDataDic.Keys)
			{
				object obj = null;
				_tmpDevDataDic[id].GetItemValue(DevSettingData.DeviceProperty.CheckBox, ref obj);
				if (!((bool)obj))
				{
					onDataDic.Add(id, _tmpDevDataDic[id]);
				}
			}

			/* データをWorkerに貼り付ける */
			if (onDataDic.Count > 0)
			{
				// The new dictionary replaces `_tmpDevDataDic` and shares the same
				// `DevSettingData` objects. With no devices the field is left as it was.
				_tmpDevDataDic = onDataDic;
			}
		}   // end of void SortDevDataByCheckBox()

		/// <summary>
		/// 管理者初期化設定ビューに表示するリストを取得する
		/// </summary>
		/// <returns>管理者初期化設定ビューに表示するリスト</returns>
        public List<ViewItemData> GetItemData_AdminInitialSetView(List<TargetDeviceInfo> devInfos)
		{
			/* 初期処理 */
			List<ViewItemData> itemList = new List<ViewItemData>();
			// The property IDs collected here are handed, in this order, to `MakeDgData` to build
			// the grid data for `devInfos`.
			ViewItemData viewItem = null;
			List<int> dispItemIDList = new List<int>();


			/* データグリッドのデータを構築する ここから */
			dispItemIDList.Add((int)DevSettingData.DeviceProperty.SID);							// SID
			dispItemIDList.Add((int)DevSettingData.DeviceProperty.CameraRecorderType);			// 種別
			dispItemIDList.Add((int)DevSettingData.DeviceProperty.ModelNo4TORVEZA);				// 機種名
			dispItemIDList.Add((int)DevSettingData.DeviceProperty.AdminChange);                 // 管理者変更
			dispItemIDList.Add((int)DevSettingData.DeviceProperty.NWConnectMode);				// ネットワーク設定方法
			dispItemIDList.Add((int)DevSettingData.DeviceProperty.NWcheckResult);				// 疎通確認結果
			dispItemIDList.Add((int)DevSettingData.DeviceProperty.ModelRegisterCheckResult);	// 機種登録結果
			dispItemIDList.Add((int)DevSettingData.DeviceProperty.AuthCheckResult);				// 認証確認結果
			// The HTTP column ID comes from `GetColIDHTTP` rather than a fixed property.
			dispItemIDList.Add(GetColIDHTTP());													// HTTP Port No.
            dispItemIDList.Add((int)DevSettingData.DeviceProperty.Http2State);                    // HTTP/2             
            // 新しいリストを作成する。
            DGDataManager objDGDataManager = new DGDataManager(false);
			objDGDataManager.MakeDgData(dispItemIDList, devInfos, ref itemList);

			// 表示非表示状態のみ取得する
			viewItem = new ViewItemData();
			// Two extra items follow the grid data: a visible-state value carrying a word text,
			// and the admin-change column state.
			viewItem.ItemID = (int)Itemdefine.IDGROUP_ADMIN_INITIAL_SET_VIEW.VISIBLE_STATE;
			viewItem.Value = GetWord((int)WORDID.STR_InitCmdSettingIni);
			itemList.Add(viewItem);

			// 管理者変更列の表示非表示を制御する。
			viewItem = new ViewItemData();
			// The admin-change column is always sent as `Collapsed` from this view.
			viewItem.ItemID = (int)Itemdefine.IDGROUP_ADMIN_INITIAL_SET_VIEW.DG_ADMIN_CHANGE_VISIBLE_STATE;
			viewItem.Value = Visibility.Collapsed;
			itemList.Add(viewItem);
			/* データグリッドのデータを構築する ここまで */
			return itemList;
		}


		/// <summary>
		/// 管理者初期化設定ビューからデータを受け取る。
		/// </summary>
		/// <param name="itemDataList"></param>
		public void SetItemData_AdminInitialSetView(List<ViewItemData> itemDataList)
		{
			/* 初期処理 */
			foreach (ViewItemData itemData in itemDataList)
			{
				// Unknown item IDs fall through to `default` and are ignored. Each value must have
				// the type its case casts to.
				switch (itemData.ItemID)
				{
					// 管理者情報
					case (int)Itemdefine.IDGROUP_ADMIN_INITIAL_SET_VIEW.AdminInitCamUser:
						_itemValue.AdminInitCamUser = (string)itemData.Value;
						break;

					case (int)Itemdefine.IDGROUP_ADMIN_INITIAL_SET_VIEW.AdminInitCamPass:
						// Passwords arrive as `SecureString` and are stored as plain strings in
						// `_itemValue`. `SetAdminUserToData` later copies them onto devices.
						SecureString objPass = (SecureString)itemData.Value;
						_itemValue.AdminInitCamPass = objPass.ConvertToString();
						break;

					case (int)Itemdefine.IDGROUP_ADMIN_INITIAL_SET_VIEW.AdminInitRecUser:
						_itemValue.AdminInitRecUser = (string)itemData.Value;
						break;

					case (int)Itemdefine.IDGROUP_ADMIN_INITIAL_SET_VIEW.AdminInitRecPass:
						SecureString objPass2 = (SecureString)itemData.Value;
						_itemValue.AdminInitRecPass = objPass2.ConvertToString();
						break;

					default:
						// 何もしない。
						break;
				}
			}

			/* IDGROUP_ADMIN_INITIAL_SET_VIEW グループ終了 */
		}


		/// <summary>
		/// 疎通確認することができる機器に設定できる情報を作成する。
		/// </summary>
		/// <returns>疎通確認する情報</returns>
		public UserAuthConfigModel MakeUserAuthConfigModel(List<TargetDeviceInfo> devList, CancellationTokenSource cancelTokenSrc)
		{
			/* 初期処理 */
			UserAuthConfigModel objUserAuthConfig = new UserAuthConfigModel();
			// 並列接続数とキャンセルトークンを設定する。
			objUserAuthConfig.InitializeBasic(devList, _optionData.ParallelCnt, cancelTokenSrc);
			// それ以外を設定する
			objUserAuthConfig.InitializeUserAuthConfigModel(_optionData.PingCheck, DevDataDic);

			// H.265モデルチェック
			foreach (TargetDeviceInfo item in devList)
			{
				// Only H.265 models that exist in `DevDataDic` get a `RegionInfo`. It is 1 when
				// the UI language is Japanese and 0 otherwise.
				if (DevDataDic.ContainsKey(item.Id)
					&& DeviceInfoBasic.IsModelH265((ModelCamera)item.ModelNo))
				{
					if (SharedInstance.Language == WordingCtrl.LanguageType.Japanese)
					{
						DevDataDic[item.Id].RegionInfo = 1;
					}
					else
					{
						DevDataDic[item.Id].RegionInfo = 0;
					}
				}
			}
			/* 終了 */
			return objUserAuthConfig;
		}


		/// <summary>
		/// 管理者初期化設定に使用するための機器情報をデータグリッドから
		/// 作成する。
		/// </summary>
		/// <returns></returns>
		public List<TargetDeviceInfo> MakeAdminInitialSetDevList(List<int> targetIDList = null)
		{
			/* 初期処理 */
			List<TargetDeviceInfo> returnData = new List<TargetDeviceInfo>();
			// `GetItemValue` overwrites this value through `ref` on each iteration, so the
			// placeholder object is never read.
			object isCameraChecked = new object();

			List<int> idList = new List<int>();
			// With no list given, the displayed devices are used and each must also be checked. A
			// given list is used as-is, and its checkbox state is ignored.
			if (targetIDList == null)
			{
				idList.AddRange(_dispDevIDList);
			}
			else
			{
				idList = targetIDList;
			}
			foreach (int dispDevID in idList)
			{
				// Every ID must exist in `DevDataDic`, otherwise the indexer throws.
				DevSettingData devData = DevDataDic[dispDevID];
				// The condition below also excludes devices flagged with ID duplication, cameras
				// for which `IsModelUniphierS` returns 0, and adapters. It excludes any device
				// whose model number `IsModelHD616` accepts as well, and keeps only devices whose
				// user authentication succeeded or was skipped.
				devData.GetItemValue(DevSettingData.DeviceProperty.CheckBox, ref isCameraChecked);
				
				// 接続確認ボタンを押して認証完了している機器はデータにいれる。
				if (((bool)isCameraChecked || targetIDList != null)
					&& (devData.DeviceError != (int)DevSettingData.eDeviceError.IDDuplication)
					&& !(devData.ModelType == (int)SystemAdmin.DevType.Camera && DeviceInfoBasic.IsModelUniphierS((ModelCamera)devData.ModelNo) == 0)
					&& devData.ModelType != (int)SystemAdmin.DevType.Adapter
					&& !DeviceInfoBasic.IsModelHD616((ModelRecorder)devData.ModelNo)
					&& ((devData.UserAuthState == (int)DevSettingData.eUserAuthState.Success) || (devData.UserAuthState == (int)DevSettingData.eUserAuthState.Skip)))
				{
					returnData.Add(MakeTargetDeviceInfo(devData));
				}
			}
			return returnData;
		}

		/// <summary>
		/// 管理者初期化の情報を機器の情報に登録する。
		/// </summary>
		/// <param name="devList">機器情報リスト</param>
		public void SetAdminUserToData(List<TargetDeviceInfo> devList)
		{
			foreach (TargetDeviceInfo item in devList)
			{
				if (DevDataDic.ContainsKey(item.Id))
				{
					DevSettingData devData = DevDataDic[item.Id];
					// The branch follows `item.DevType`: recorders get the recorder credentials
					// and cameras the camera credentials. Other types, and IDs missing from
					// `DevDataDic`, are left unchanged.
					switch (item.DevType)
					{
						case (int)SystemAdmin.DevType.Recorder:
							devData.UserAuth_User = _itemValue.AdminInitRecUser;
							devData.UserAuth_Password = _itemValue.AdminInitRecPass;
							break;
						case (int)SystemAdmin.DevType.Camera:
							devData.UserAuth_User = _itemValue.AdminInitCamUser;
							devData.UserAuth_Password = _itemValue.AdminInitCamPass;
							break;
						default:
							// 何もしない
							break;
					}
				}
			}
		}


		/// <summary>
		/// 疎通確認処理の後処理を行う
		/// </summary>
		/// <param name="devInfo">機器情報</param>
		public void PostProcessUserAuth(TargetDeviceInfo devInfo)
		{
			// 疎通確認結果を設定する。
			if (devInfo.DeviceState == SystemAdmin.eProgressDeviceStates.UserAuthChecked)
			{
				// 結果が成功でないならば終了
				if (!DeviceDataInfo.IsSuccess(devInfo.Result))
				{
					// Only devices in the `UserAuthChecked` state with a successful result reach
					// `SetDevDataState`. Anything else returns without changes.
					return;
				}

				// 機器情報がないならば終了
				if (!DevDataDic.ContainsKey(devInfo.Id))
				{
					return;
				}


				// 疎通確認結果を反映
				DevSettingData devData = DevDataDic[devInfo.Id];
				// `devData` is the shared entry in `DevDataDic`, so the state set here is visible
				// to every later lookup of that device.
				SetDevDataState(devData);
			}
		}   // end of public void PostProcessUserAuth(TargetDeviceInfo devInfo)

		/// <summary>
		/// （レコーダー設定変更画面） 機種を含む情報を接続確認前の機種と該当機種バージョンに上書きさせるBooleanフラグを保ち指定されたリスト項目リスト
		/// </summary>
		/// <returns></returns>
		public List<ViewItemData> GetItemData_RecModelSettings()
		{
			// 作成
			List<ViewItemData> retItem = new List<ViewItemData>();
			// 編集レコーダーと希望するレコーダーバージョンのリストを読み込
			LoadEditorRecInfo();

			// 接続確認に使うボタンによるレコーダー情報チェック・機種リストと全機種がスキャンできるため、 リストを表示方式　デフォルトにより対象機種だけ設置
			// データ生成
			ViewItemData objItem = new ViewItemData();
			// `LoadEditorRecInfo` runs before any of these fields are read. The checkbox mode,
			// combo lists and current selections are then packed with view item IDs.
			objItem.ItemID = (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.CHK_BOX;
			objItem.Value = _itemValue.RecSetMode;
			retItem.Add(objItem);
			
			// 「レコーダーバージョン接続確認」
			objItem = new ViewItemData();
			objItem.ItemID = (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.CMB_MODEL_LIST;
			objItem.Value = _itemValue.RecModelCmbList;
			retItem.Add(objItem);

			objItem = new ViewItemData();
			objItem.ItemID = (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.CMB_VERSION_DIC;
			objItem.Value = _itemValue.RecVerCmbDic;
			retItem.Add(objItem);

			objItem = new ViewItemData();
			objItem.ItemID = (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_RECEDIT;
			objItem.Value = _itemValue.EditorRecId;
			retItem.Add(objItem);

			objItem = new ViewItemData();
			objItem.ItemID = (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_VERSION;
			objItem.Value = _itemValue.EditorVerId;
			retItem.Add(objItem);

			// 「バージョンコンバート」
			objItem = new ViewItemData();
			objItem.ItemID = (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.CMB_CONVERT_LIST;
			objItem.Value = _itemValue.RecConvertCmbList;
			retItem.Add(objItem);

			objItem = new ViewItemData();
			objItem.ItemID = (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_CONVERT_REC;
			objItem.Value = _itemValue.ConvertRecId;
			retItem.Add(objItem);

			// 言語・保存場所
			objItem = new ViewItemData();
			objItem.ItemID = (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_LANGUAGE;
			objItem.Value = _itemValue.LanguageId;
			retItem.Add(objItem);

			objItem = new ViewItemData();
			objItem.ItemID = (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_SAVE_BIN_TXT;
			objItem.Value = _itemValue.BinTxtSaveLocation;
			retItem.Add(objItem);

			// リストに入れる
			return retItem;
		}

		/// <summary>
		/// （レコーダー設定変更画面） コンボボックス設定を保った指定されたリスト項目リスト
		/// </summary>
		/// <returns></returns>
		public List<ViewItemData> GetItemData_RecComboSettings()
		{
			// 作成
			List<ViewItemData> retItem = new List<ViewItemData>();

			// 編集レコーダーと希望するレコーダーバージョンのリストを読み込
			LoadEditorRecInfo();

			// 管理者初期化(アップデートで使用)用
			ViewItemData objItem = new ViewItemData();
			// Only the three combo-box sources are returned here, without the checkbox or the
			// selected IDs.
			objItem.ItemID = (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.CMB_MODEL_LIST;
			objItem.Value = _itemValue.RecModelCmbList;
			retItem.Add(objItem);

			objItem = new ViewItemData();
			objItem.ItemID = (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.CMB_VERSION_DIC;
			objItem.Value = _itemValue.RecVerCmbDic;
			retItem.Add(objItem);

			// 「バージョンコンバート」
			objItem = new ViewItemData();
			objItem.ItemID = (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.CMB_CONVERT_LIST;
			objItem.Value = _itemValue.RecConvertCmbList;
			retItem.Add(objItem);

			// リストに入れる
			return retItem;
		}


		/// <summary>
		/// （レコーダー設定変更画面） - このデータはチェックボックスがクリックした場合に保存
		/// </summary>
		/// <param name="itemDataList"></param>
		public void SetItemData_RecModelSettings(List<ViewItemData> itemDataList)
		{
			foreach (ViewItemData itemData in itemDataList)
			{
				// Only the checkbox, the selected IDs and the save location are written back.
				// Combo-list items and unknown IDs fall through to `default`.
				switch (itemData.ItemID)
				{
					case (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.CHK_BOX:
						// 画面情報をItemValueに登録する。
						_itemValue.RecSetMode = (bool)itemData.Value;
						break;

					case (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_RECEDIT:
						// 編集レコーダー
						_itemValue.EditorRecId = (int)itemData.Value;
						break;

					case (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_VERSION:
						// 以下所望バージョン
						_itemValue.EditorVerId = (int)itemData.Value;
						break;

					case (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_CONVERT_REC:
						// 以下コンバート
						_itemValue.ConvertRecId = (int)itemData.Value;
						break;

					case (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_LANGUAGE:
						// 言語
						_itemValue.LanguageId = (int)itemData.Value;
						break;

					case (int)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_SAVE_BIN_TXT:
						// BIN/TXTファイル保存場所
						_itemValue.BinTxtSaveLocation = (string)itemData.Value;
						break;

					default:
						// 何もしない。
						break;
				}
			}
		}
	}   // end of  public class MainModel
}   // end of namespace  Lorvolin.Bus.AdminConsole.TORVEZA
