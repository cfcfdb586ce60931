/*
 * Keeps the device registry in DevDataDic for this partial MainModel. It matches discovered
 * devices against stored entries by MAC or IP, copies grid check states into the registry, counts
 * error and visible rows, and removes entries along with their thumbnails and IP-duplicate
 * records. Duplicate marking works in two steps: ReMakeIPDupliData rebuilds _ipDuplicateMgr from
 * DevDataDic, then SetIPDupli sets or clears IP_ADDR_DUPLI_ERR on each entry through that manager.
 * ReflectDevListStatus fills _dispDevIDList, and DeleteDeviceData later deletes exactly those IDs.
 * ModelIdentify and MininumCopyDevSettingData build a fresh settings object and seed it with a
 * minimal set of properties.
 */
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.TORVEZA.Define;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using System.Windows.Ink;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using System.Web.UI.WebControls;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainModel
    {
        /// <summary>
        /// MACアドレス、IPアドレス、機器種別から、検知Dicに入っているデータを確認しTrueを返す
        /// また、Devdata引数に、一致していたデータを入れて返してくる。                    
        /// </summary>
        /// <param name="macAddr">検索対象のMACアドレス</param>
        /// <param name="ipAddr">検索対象のIPアドレス</param>
        /// <param name="devType">機器種別</param>
        /// <param name="devData">一致したデータのDevdata</param>
        /// <returns></returns>
        private bool FindDeviceData(string macAddr, string ipAddr, int devType, ref DevSettingData devData, int modelNo)
        {
            // Shared out-buffers for GetItemValue; each is overwritten by every read, so a value
            // is only valid right after the call that filled it.
            object work1 = null;
            object workMac = null;
            object workIp = null;
            // An empty MAC skips the MAC pass entirely, so the lookup goes straight to IP
            // matching.
            if (macAddr.Length > 0)
            {
                // The incoming MAC plus one, as computed by ConvertMAC.Add and formatted with
                // hyphens; it is built once and used only in the multi-port recorder branch below.
                string changeMacAdd = ConvertMAC.ToString(ConvertMAC.Add(ConvertMAC.ToByteArry(macAddr), 1), "-");
                foreach (var selData in DevDataDic)
                {
                    selData.Value.GetItemValue(DevSettingData.DeviceProperty.MAC_ADDRESS, ref workMac);
                    if (workMac != null)
                    {
                        // Stored entries are scanned in dictionary enumeration order, and the
                        // first exact MAC match returns before any IP comparison is made.
                        if (macAddr.CompareTo(workMac) == 0)
                        {
                            devData = selData.Value;
                            return true;
                        }
                        //マルチポート機器拡張　マルチポート機種かつ機器種別がレコーダ
                        else if ((devType == (int)eSaDeviceKinds.RECORDER) && DeviceCtrl.isMultiPortDevices(modelNo) && (changeMacAdd.CompareTo(workMac) == 0))
                        {
                            devData = selData.Value;
                            return true;
                        }
                    }
                }
            }
            // Reached when the caller gave no MAC or no stored MAC matched; candidates are then
            // found by exact string equality on IP_ADDRESS.
            foreach (var selData in DevDataDic)
            {
                selData.Value.GetItemValue(DevSettingData.DeviceProperty.IP_ADDRESS, ref workIp);

                if ((workIp != null) && (ipAddr == (string)workIp))
                {
                    // The stored MAC decides the branch: entries without a MAC can match by IP
                    // alone, while entries with a MAC match by IP only when the caller also has no
                    // MAC.
                    selData.Value.GetItemValue(DevSettingData.DeviceProperty.MAC_ADDRESS, ref workMac);
                    //登録されているデータのMACAddressが存在しない場合（違うネットワーク内の機器場合）
                    if (((string)workMac).Length <= 0)
                    {
                        // An entry whose ID is already a key of _tmpDevDataDic is passed over and
                        // the scan continues, so such entries are never returned by IP.
                        selData.Value.GetItemValue(DevSettingData.DeviceProperty.ID, ref work1);
                        if (_tmpDevDataDic.ContainsKey((int)work1))
                        {
                            continue;
                        }
                        devData = selData.Value;
                        return true;
                    }
                    else
                    {
                        // MACアドレスが無効な場合のみ有効
                        if (macAddr.Length <= 0)
                        {
                            // Reached only when the caller has no MAC; if the caller supplied a
                            // MAC that matched nothing, a stored entry that has a MAC is never
                            // matched by IP.
                            selData.Value.GetItemValue(DevSettingData.DeviceProperty.ID, ref work1);
                            //新IPが見つからないので、tmp-Dicに入っていなければ、、、
                            if (!_tmpDevDataDic.ContainsKey((int)work1))
                            {
                                devData = selData.Value;
                                return true;
                            }
                        }
                    }
                }//応答させた機器と一致したIPアドレス
            }//foreach(登録されているすべてのDevSettingdata)
            // On failure devData is left as the caller passed it.
            return false;
        }

        /// <summary>
        /// データリストテーブルの状態を反映させる
        /// </summary>
        /// <param name="dt">データテーブル</param>
        /// <returns>LOAD対象が１つでもあればTrue</returns>
        public bool ReflectDevListStatus(DataTable dt, string filterStr, List<int> filterIDList)
        {
            // Replaced before the null check, so a null table leaves an empty display list rather
            // than the previous one.
            _dispDevIDList = new List<int>();

            bool ret = false;
            List<int> makeIDList = new List<int>();
            if (dt == null)
            {
                return ret;
            }

            foreach (DataRow dataRow in dt.Rows)
            {
                // Each row must carry an int Index and a bool Check, because both are cast
                // directly.
                int id = (int)dataRow[DataGridColumnName.Index];
                bool chk = (bool)dataRow[DataGridColumnName.Check];
                // Rows whose ID is not in DevDataDic are ignored: they are neither marked nor
                // listed.
                if (DevDataDic.ContainsKey(id))
                {
                    //機器データにチェックフラグがあるためセットする
                    DevDataDic[id].SetItemValue(DevSettingData.DeviceProperty.CHECKED, chk);
                    if (chk)
                    {
                        makeIDList.Add(id);
                        ret = true;
                    }
                }
            }

            // An empty filter string means no filter. Otherwise only checked IDs also present in
            // filterIDList are kept, e.g. checked {3,5,8} with filter {5,9} gives {5}. The return
            // value still reports any checked row, including ones the filter dropped.
            if (filterStr.Length == 0)
            {
                _dispDevIDList.AddRange(makeIDList.ToArray());
            }
            else
            {
                foreach (var data in makeIDList)
                {
                    if (filterIDList.IndexOf(data) >= 0)
                    {
                        _dispDevIDList.Add(data);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// データリストにエラーメッセージを持つ行があるかどうか
        /// </summary>
        /// <param name="itemDataList">ForObjectDataの項目リスト</param>
        /// <returns>エラー項目件数、またはリストにデータがない場合0</returns>
        public int DeviceListErrDataCheck(List<ViewItemData> itemDataList)
        {
            int ret = 0;

            // If several items have ItemID ID_DEVICE, the last one wins; if none does, this empty
            // table is counted and the result is 0.
            DataTable dataTable = new DataTable();
            foreach (var data in itemDataList)
            {
                if (data.ItemID == DevSettingData.ID_DEVICE)
                {
                    dataTable = (DataTable)data.Value;
                }
            }

            if (dataTable == null)
            {
                return ret;
            }

            foreach (DataRow rowData in dataTable.Rows)
            {
                // A table without a Message column counts nothing, since every row fails this
                // test.
                if (rowData.Table.Columns.Contains(DataGridColumnName.Message))
                {
                    // DBNull converts to an empty string, so rows with a null message are not
                    // counted as errors.
                    string s = rowData[DataGridColumnName.Message].ToString();
                    if (s.Length > 0)
                    {
                        ret++;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns DefaultView.Count, the rows visible through the view's current filter and row
        /// state, not Rows.Count; it is 0 when no ID_DEVICE item exists or its table is null.
        /// </summary>
        public int DeviceListDataCheck(List<ViewItemData> itemDataList)
        {
            int ret = 0;
            DataTable dataTable = new DataTable();
            foreach (var data in itemDataList)
            {
                if (data.ItemID == DevSettingData.ID_DEVICE)
                {
                    dataTable = (DataTable)data.Value;
                    if (dataTable != null)
                    {
                        ret = dataTable.DefaultView.Count;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 機器情報データを削除
        /// 削除した機器情報データのサムネイルデータを削除
        /// </summary>
        public void DeleteDeviceData()
        {
            // Deletes the IDs chosen by the last ReflectDevListStatus; the list itself is not
            // cleared here. The JPEG is deleted before the thumbnail entry is removed, because
            // that entry is what identifies the file.
            foreach (int id in _dispDevIDList)
            {
                DevDataDic.Remove(id);
                DeleteJpegFile(_thumbnailDataList[id]);
                _thumbnailDataList.Remove(id);
                _ipDuplicateMgr.DeleteIPData(id);
                _ipDuplicateMgr.DeleteIPPCPprtData(id);
            }
        }

        /// <summary>
        /// 機器情報を指定したindexのものを削除
        /// </summary>
        /// <param name="index"></param>
        public void DeleteDeviceDatafromIndex(int index)
        {
            // index is a DevDataDic key (a device ID), not a position; the steps are the same as
            // one iteration of DeleteDeviceData.
            DevDataDic.Remove(index);
            DeleteJpegFile(_thumbnailDataList[index]);
            _thumbnailDataList.Remove(index);
            _ipDuplicateMgr.DeleteIPData(index);
            _ipDuplicateMgr.DeleteIPPCPprtData(index);
        }

        /// <summary>
        /// Clears the registry, thumbnail list, duplicate manager and both temporary dictionaries,
        /// then removes the temporary LPR-result and thumbnail directories.
        /// </summary>
        public void DeleteAllDeviceData()
        {
            DevDataDic.Clear();
            _thumbnailDataList.Clear();
            _ipDuplicateMgr.Clear();
            DeleteAllTmpDevData();
            DeleteLprResultTmpDir();
            DeleteThumbnailTmpDir();
        }

        public void DeleteAllTmpDevData()
        {
            // Emptying _tmpDevDataDic also changes FindDeviceData, which skips IP matches whose ID
            // is a key of this dictionary.
            _tmpDevDataDic.Clear();
            _tmp2DevDataDic.Clear();
        }

        /// <summary>
        /// 設定変更があるかどうか
        /// </summary>
        /// <returns>機器データが１つでもあったらTrue</returns>
        public bool IsChangeDevSettingData()
        {
            bool ret = false;
            // True simply means at least one device is registered; no per-field change is
            // examined.
            if (DevDataDic.Keys.Count > 0)
            {
                ret = true;
            }

            return ret;
        }
        /// <summary>
        /// 機器毎のIPアドレス、IPアドレスとポート番号を追加する。
        /// </summary>
        public void ReMakeIPDupliData()
        {
            // Cleared first so IDs of devices removed since the last rebuild leave no stale IP
            // records.
            _ipDuplicateMgr.Clear();
            foreach (var id in DevDataDic.Keys)
            {
                DevSettingData devData = DevDataDic[id];
                object value = null;
                devData.GetItemValue(DevSettingData.DeviceProperty.IP_ADDRESS, ref value);
                _ipDuplicateMgr.AddIPData((String)value, id);
                // value is reused, so after this call it holds MAIN_IP_ADDRESS rather than
                // IP_ADDRESS.
                devData.GetItemValue(DevSettingData.DeviceProperty.MAIN_IP_ADDRESS, ref value);
                _ipDuplicateMgr.AddIPPCPprtData((String)value, id);
                // IPアドレスとポート番号マップ
                object value2 = null;
                // IP_ADDRESS is read again because the previous read overwrote value with
                // MAIN_IP_ADDRESS; without it, the port map would be keyed by the main IP.
                devData.GetItemValue(DevSettingData.DeviceProperty.IP_ADDRESS, ref value);
                devData.GetItemValue(DevSettingData.DeviceProperty.HTTP_PORT_1, ref value2);
                // This IP plus HTTP_PORT_1 map is what SetIPDupli consults when IsPortCheck is
                // true.
                _ipDuplicateMgr.AddIpAndPortData((String)value, (String)value2, id);
            }
        }
        /// <summary>
        /// 最新のデータから、IP重複のデータを作成する。
        /// </summary>
        public void SetIPDupli(Boolean isTmp = false)
        {
            Dictionary<int, DevSettingData> workDevDataDic;

            // isTmp only chooses which entries get flagged; the same _ipDuplicateMgr is consulted
            // in both cases.
            if (!isTmp)
            {
                workDevDataDic = DevDataDic;
            }
            else
            {
                workDevDataDic = _tmpDevDataDic;
            }

            foreach (var id in workDevDataDic.Keys)
            {
                object ipAddr = null;
                object http = null;
                workDevDataDic[id].GetItemValue(DevSettingData.DeviceProperty.IP_ADDRESS, ref ipAddr);
                workDevDataDic[id].GetItemValue(DevSettingData.DeviceProperty.HTTP_PORT_1, ref http);
                // IsPortCheck selects the mode: when false the manager is asked about the IP
                // alone, and when true about the IP and HTTP_PORT_1 pair.
                if (!IsPortCheck && _ipDuplicateMgr.IsIPDupliData((String)ipAddr))
                {
                    workDevDataDic[id].DeviceError = (int)DevSettingData.DeviceErr.IP_ADDR_DUPLI_ERR;
                }
                // IPとポート番号の重複チェック
                else if (IsPortCheck && _ipDuplicateMgr.IsIpAndPortDupliData((String)ipAddr, (String)http))
                {
                    workDevDataDic[id].DeviceError = (int)DevSettingData.DeviceErr.IP_ADDR_DUPLI_ERR;
                }
                else
                {
                    // Only a duplicate error is cleared; any other error, such as MODEL_ERR, is
                    // kept. A detected duplicate, by contrast, overwrites whatever error was set
                    // before.
                    if (workDevDataDic[id].DeviceError == (int)DevSettingData.DeviceErr.IP_ADDR_DUPLI_ERR)
                    {
                        workDevDataDic[id].DeviceError = (int)DevSettingData.DeviceErr.NONE;
                    }
                }
                // Called for every entry, flagged or not, so each entry's state follows its
                // current DeviceError.
                SetDevDataState(workDevDataDic[id]);
            }
        }

        /// <summary>
        /// 機器データ変換（機器モデル情報から機器種別が不明な機器対用）
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="devType"></param>
        /// <param name="modelNo"></param>
        /// <returns>機器設定データ</returns>
        public DevSettingData ModelIdentify(String modelName, String altName, ref int devType, ref int modelNo)
        {
            // The model name is tried first and the alternate name only if that lookup fails; the
            // result of the second lookup is not checked.
            if (modelName.Length > 0)
            {
                // モデル名称からモデル番号を取得する
                if (!DeviceInfoBasic.ChangeModelNo(modelName, ref devType, ref modelNo))
                {
                    // モデル名称の取得に失敗した時、異名モデル名称でモデル番号の取得を行う
                    DeviceInfoBasic.ChangeModelNo(altName, ref devType, ref modelNo);
                }
            }
            else
            {
                // An empty model name falls back to this fixed model number with the camera device
                // type.
                modelNo = 476;
                devType = (int)eSaDeviceKinds.CAMERA;
            }
            // The settings object is created from whatever devType and modelNo hold after the
            // lookup or fallback.
            DevSettingData newDevInfo = DevSettingDataInstanceCreate(devType, modelNo, "");

            // Only an empty model name marks the entry as LOAD_TYPE ERROR_ with MODEL_ERR; a
            // non-empty name whose lookups failed is not flagged here.
            if (modelName.Length == 0)
            {
                //MODE ERRORとしておく。
                //LoadType= RESULTとしておく。
                newDevInfo.SetItemValue(DevSettingData.DeviceProperty.LOAD_TYPE, (int)LoadType.ERROR_);
                newDevInfo.DeviceError = (int)DevSettingData.DeviceErr.MODEL_ERR;
            }
            return newDevInfo;
        }

        /// <summary>
        /// MainModelへの初期設定として、コピーコンストラクタを作成してみる。
        /// </summary>
        /// <param name="destDevData"></param>
        /// <param name="originDevData">ロードされたあと、ユーザが編集した機器設定データ</param>
        public void MininumCopyDevSettingData(ref DevSettingData destDevData, DevSettingData originDevData)
        {
            // One buffer carries each property from origin to destination, so each Set uses the
            // value from the Get just before it.
            object value = null;
            originDevData.GetItemValue(DevSettingData.DeviceProperty.ID, ref value);
            destDevData.SetItemValue(DevSettingData.DeviceProperty.ID, value);

            originDevData.GetItemValue(DevSettingData.DeviceProperty.IP_ADDRESS, ref value);
            destDevData.SetItemValue(DevSettingData.DeviceProperty.IP_ADDRESS, value);

            originDevData.GetItemValue(DevSettingData.DeviceProperty.MAC_ADDRESS, ref value);
            destDevData.SetItemValue(DevSettingData.DeviceProperty.MAC_ADDRESS, value);

            originDevData.GetItemValue(DevSettingData.DeviceProperty.MODEL_NAME, ref value);
            destDevData.SetItemValue(DevSettingData.DeviceProperty.MODEL_NAME, value);

            originDevData.GetItemValue(DevSettingData.DeviceProperty.HTTP_PORT_1, ref value);
            destDevData.SetItemValue(DevSettingData.DeviceProperty.HTTP_PORT_1, value);

            originDevData.GetItemValue(DevSettingData.DeviceProperty.PRODUCT_NUMBER, ref value);
            destDevData.SetItemValue(DevSettingData.DeviceProperty.PRODUCT_NUMBER, value);

            if (destDevData.SupportedLevel == (int)DeviceInfoBasic.EncoderFactor.DEVICE_VER_2_FACTOR)
            {
                // value still holds PRODUCT_NUMBER here, so NEW_LANGUAGE_KEY receives the product
                // number, and its before-value is set to an empty string.
                destDevData.SetItemValue(DevSettingData.DeviceProperty.NEW_LANGUAGE_KEY, value);
                destDevData.SetItemBeforeValue(DevSettingData.DeviceProperty.NEW_LANGUAGE_KEY, "");
            }
            originDevData.GetItemValue(DevSettingData.DeviceProperty.MODEL_CODE, ref value);
            destDevData.SetItemValue(DevSettingData.DeviceProperty.MODEL_CODE, value);

            if (destDevData.SupportedLevel == (int)DeviceInfoBasic.EncoderFactor.DEVICE_VER_2_FACTOR)
            {
                // Likewise, NEW_MODEL_CODE receives the MODEL_CODE just read, with an empty
                // before-value.
                destDevData.SetItemValue(DevSettingData.DeviceProperty.NEW_MODEL_CODE, value);
                destDevData.SetItemBeforeValue(DevSettingData.DeviceProperty.NEW_MODEL_CODE, "");
            }
            originDevData.GetItemValue(DevSettingData.DeviceProperty.PRODUCT_INFO_VERSION, ref value);
            destDevData.SetItemValue(DevSettingData.DeviceProperty.PRODUCT_INFO_VERSION, value);

            originDevData.GetItemValue(DevSettingData.DeviceProperty.LOCATION, ref value);
            destDevData.SetItemValue(DevSettingData.DeviceProperty.LOCATION, value);

            originDevData.GetItemValue(DevSettingData.DeviceProperty.CHECKED, ref value);
            destDevData.SetItemValue(DevSettingData.DeviceProperty.CHECKED, value);

            // IPV6対応
            if (originDevData.InfoIpAddress != null)
            {
                // Cloned so the destination does not share the origin's IP info object; when there
                // is none, a new empty one is created.
                destDevData.InfoIpAddress = originDevData.InfoIpAddress.Clone();
            }
            else
            {
                destDevData.InfoIpAddress = new InfoIpAddr();
            }
            // Runs after InfoIpAddress is assigned, so it works on the destination's own object.
            GetIpAddressInfo(destDevData, destDevData.InfoIpAddress, destDevData.ModelType, destDevData.ModelType);

            originDevData.GetItemValue(DevSettingData.DeviceProperty.CAMERA_STATION_ID, ref value);
            destDevData.SetItemValue(DevSettingData.DeviceProperty.CAMERA_STATION_ID, value);
            // Error, authentication and HTTPS states are copied as they are, so an existing
            // duplicate or model error carries over.
            destDevData.DeviceError = originDevData.DeviceError;
            destDevData.UserAuthState = originDevData.UserAuthState;
            destDevData.HttpsState = originDevData.HttpsState;

            //モード設定部分
            //最新データからDefaultモードの値を上書きする
            if (destDevData.ModelType == (int)EnumModelType.RECORDER)
            {
                // For recorders the value and before-value are set equal and the change flag is
                // cleared, so this default is not counted as an edit.
                destDevData.SetItemValue(DevSettingData.DeviceProperty.MAIN_IP_ADDR_TYPE, 0);
                destDevData.SetItemBeforeValue(DevSettingData.DeviceProperty.MAIN_IP_ADDR_TYPE, 0);
                destDevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.MAIN_IP_ADDR_TYPE);

                if (DeviceInfoBasic.IsModelRecorderNx((ModelRecorder)destDevData.ModelNo) ||
                    DeviceInfoBasic.IsModelDecoder((ModelRecorder)destDevData.ModelNo))
                {
                    destDevData.SetItemValue(DevSettingData.DeviceProperty.MAIN_IP_ADDRESS, "0.0.0.0");
                    destDevData.SetItemBeforeValue(DevSettingData.DeviceProperty.MAIN_IP_ADDRESS, "0.0.0.0");
                    destDevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.MAIN_IP_ADDRESS);
                    destDevData.SetItemValue(DevSettingData.DeviceProperty.SUBNET_MASK, "0.0.0.0");
                    destDevData.SetItemBeforeValue(DevSettingData.DeviceProperty.SUBNET_MASK, "0.0.0.0");
                    destDevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.SUBNET_MASK);
                    destDevData.SetItemValue(DevSettingData.DeviceProperty.NET_CAM_US_DEVICE, (int)DevSettingData.NetCamus.DISABLED);
                    destDevData.SetItemBeforeValue(DevSettingData.DeviceProperty.NET_CAM_US_DEVICE, (int)DevSettingData.NetCamus.DISABLED);
                    destDevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.NET_CAM_US_DEVICE);
                }
            }
            //モード設定部分終わり
            SetDevDataState(destDevData);
        }

        /// <summary>
        /// 選択されていた機器リストを機器情報リスト表示順にして再発行する
        /// </summary>
        /// <param name="devList"></param>
        /// <param name="drawDataTable"></param>
        /// <returns></returns>
        public List<TargetDeviceInfo> SortDeviceListInDisplayOrder(List<TargetDeviceInfo> devList, ItemCollection drawDataTable)
        {
            // Walks the grid rows in display order and takes the first devList item whose Id
            // matches each row. For example, grid IDs 7,2,5 with devList [5,2,9] gives [2,5].
            // Devices not in the grid are dropped, and later items sharing an Id are ignored.
            List<TargetDeviceInfo> retList = new List<TargetDeviceInfo>();
            if (drawDataTable != null)
            {
                for (int rowIdx = 0; rowIdx < drawDataTable.Count; rowIdx++)
                {
                    // Every grid item must be a DataRowView with an int Index column, because the
                    // cast has no check.
                    int id = (int)((DataRowView)drawDataTable[rowIdx])[DataGridColumnName.Index];
                    foreach (TargetDeviceInfo data in devList)
                    {
                        if (data.Id == id)
                        {
                            retList.Add(data);
                            break;
                        }
                    }
                }
            }
            else
            {
                // Without a grid, the caller's own list instance is returned unchanged rather than
                // a copy.
                retList = devList;
            }
            return retList;
        }

    }
}
