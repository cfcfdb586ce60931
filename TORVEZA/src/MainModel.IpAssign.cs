/*
 * Builds the screen data for IP address assignment and MAC/IP editing, and moves edited device
 * settings between the working set _tmpDevDataDic and the master table DevDataDic.
 * SetIPSetTargetDataToTmp or MakeMacIpSetting_DevData first rebuild the working set from clones of
 * eligible DevDataDic entries, and the GetItemData_ methods turn it into view items.
 * ReflectIPSetting writes the dialog's grid rows back into the working set, dropping devices that
 * are unchecked, hidden by a filter or unchanged. The remaining entries become TargetDeviceInfo
 * objects and models for sending; IpSendCompletedWork handles each finished device, promoting a
 * success into DevDataDic and setting PREV_open, which IsDoneAllDevIpAddrChanging polls. For
 * MAC/IP assignment, the path stored by SetItemData_MacIpAssign is read as CSV by
 * MakeMacIpAssignData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.TORVEZA.MacIp;
using System.Windows;
using SystemAdmin = Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using System.Threading;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainModel
    {
        #region IPAssign(自動設定)
        /// <summary>
        /// Builds the auto-setting confirmation view: grid rows made from the current
        /// _tmpDevDataDic through DGDataManager, then a heading item and a back-button item, all in
        /// one list.
        /// </summary>
        public List<ViewItemData> GetItemData_IpSettingAutoConfirm()
        {
            List<ViewItemData> dgDt = new List<ViewItemData>();

            //データグリッドデータ作成
            List<int> colIDList = new List<int>();
            colIDList.Add(403);
            colIDList.Add(405);
            colIDList.Add(407);
            colIDList.Add(437);
            colIDList.Add(410);
            colIDList.Add(447);
            colIDList.Add(412);
            colIDList.Add(428);
            colIDList.Add(429);
            colIDList.Add(409);
            colIDList.Add(434);
            colIDList.Add(413);
            colIDList.Add(415);
            // The HTTP column ID is not fixed here; GetColIDHTTP supplies it at run time, so this
            // slot can differ between calls.
            colIDList.Add(GetColIDHTTP());
            colIDList.Add(417);
            colIDList.Add(419);
            colIDList.Add(432);
            DGDataManager dgMgr = new DGDataManager(false);
            // dgDt is passed by ref, so MakeDgData may fill or replace it; the heading and button
            // below are added to whatever list it leaves behind.
            dgMgr.MakeDgData(_objItemWordCtrl, colIDList, _tmpDevDataDic, ref dgDt);

            ViewItemData itemCtrl;

            //見出し
            itemCtrl = new ViewItemData();
            itemCtrl.ItemID = 10236;
            itemCtrl.Value = GetWord(13070002);
            dgDt.Add(itemCtrl);

            //戻るボタン
            itemCtrl = new ViewItemData();
            itemCtrl.ItemID = 10228;
            // Unlike the heading, which carries text from GetWord, the back button carries the raw
            // word ID 13070021.
            itemCtrl.Value = 13070021;
            dgDt.Add(itemCtrl);

            return dgDt;
        }

        /// <summary>
        ///  IPアドレス設定確認-「デバイス一覧」
        /// </summary>
        public List<ViewItemData> GetItemData_IpSettingEditView()
        {
            // Same grid columns as the auto confirmation in the same order, plus 441 to 444 at the
            // end, followed by the extra items the edit dialog reads: word control, duplicate
            // checker, this PC's address, column visibility and the HTTP-only flag.
            List<ViewItemData> dgDt = new List<ViewItemData>();

            //データグリッドデータ作成
            List<int> colIDList = new List<int>();
            colIDList.Add(403);
            colIDList.Add(405);
            colIDList.Add(407);
            colIDList.Add(437);
            colIDList.Add(410);
            colIDList.Add(447);
            colIDList.Add(412);
            colIDList.Add(428);
            colIDList.Add(429);
            colIDList.Add(409);
            colIDList.Add(434);
            colIDList.Add(413);
            colIDList.Add(415);
            colIDList.Add(GetColIDHTTP());
            colIDList.Add(417);
            colIDList.Add(419);
            colIDList.Add(432);
            colIDList.Add(441);
            colIDList.Add(442);
            colIDList.Add(443);
            colIDList.Add(444);
            DGDataManager dgMgr = new DGDataManager(false);
            dgMgr.MakeDgData(_objItemWordCtrl, colIDList, _tmpDevDataDic, ref dgDt);

            ViewItemData itemCtrl;

            //見出し
            itemCtrl = new ViewItemData();
            itemCtrl.ItemID = 10236;
            itemCtrl.Value = GetWord(13070002);
            dgDt.Add(itemCtrl);

            //【提案】アクセス情報へのショートカットとIPアドレス変更
            itemCtrl = new ViewItemData();
            itemCtrl.ItemID = 10231;
            // The word control object itself is handed to the view, not a text.
            itemCtrl.Value = _objItemWordCtrl;
            dgDt.Add(itemCtrl);

            //重複IPチェックに使うクラス
            itemCtrl = new ViewItemData();
            itemCtrl.ItemID = 10233;
            // Clone is called rather than handing over the shared _ipDuplicateMgr field;
            // IpSendCompletedWork keeps registering addresses on the field itself.
            itemCtrl.Value = _ipDuplicateMgr.Clone();
            dgDt.Add(itemCtrl);

            //ユーザ自身の簡易 IPアドレス
            itemCtrl = new ViewItemData();
            itemCtrl.ItemID = 10232;
            itemCtrl.Value = _itemValue.MyIPAddr;
            dgDt.Add(itemCtrl);

            //サブネットマスク、ゲートウェイ、DNSの表示/非表示
            itemCtrl = new ViewItemData();
            itemCtrl.ItemID = 10238;
            // Fixed at Visible in this view; no setting is checked.
            itemCtrl.Value = Visibility.Visible;
            dgDt.Add(itemCtrl);

            //http
            itemCtrl = new ViewItemData();
            itemCtrl.ItemID = 10388;
            itemCtrl.Value = _itemValue.IsHttpOnly;
            dgDt.Add(itemCtrl);

            return dgDt;
        }
        #endregion

        #region MAC/IPアドレス編集

        #region 機能選択
        /// <summary>
        /// Takes the MAC/IP CSV path from item 10230 and stores it in _itemValue; all other items
        /// are ignored and, if 10230 appears more than once, the last one wins. MakeMacIpAssignData
        /// reads this path later, so this must run first.
        /// </summary>
        public void SetItemData_MacIpAssign(List<ViewItemData> itemDataList)
        {
            //----------------
            // 設定ファイルのファイルパス
            //----------------
            foreach (ViewItemData itemData in itemDataList)
            {
                if (itemData.ItemID == 10230)
                {
                    // A value that is not a string makes this cast throw InvalidCastException;
                    // null passes through and is stored as null.
                    _itemValue.MacIpSettingFirmPath = (string)itemData.Value;
                }
            }
        }
        #endregion

        #region 確認
        /// <summary>
        ///  MAC/IPアドレス編集-確認編集
        /// </summary>
        public List<ViewItemData> GetItemData_MacIpAssignConfirm()
        {
            // Confirmation view for MAC/IP assignment: a column set and order of its own, built
            // from the working set from MakeMacIpSetting_DevData, then heading, back button and
            // theme items.
            List<ViewItemData> dgDt = new List<ViewItemData>();

            //データグリッドデータ作成
            List<int> colIDList = new List<int>();
            colIDList.Add(403);
            colIDList.Add(495);
            colIDList.Add(410);
            colIDList.Add(412);
            colIDList.Add(437);
            colIDList.Add(429);
            colIDList.Add(439);
            colIDList.Add(434);
            colIDList.Add(407);
            colIDList.Add(413);
            colIDList.Add(415);
            colIDList.Add(GetColIDHTTP());
            colIDList.Add(444);
            colIDList.Add(496);
            colIDList.Add(497);
            colIDList.Add(498);
            colIDList.Add(499);
            DGDataManager dgMgr = new DGDataManager(false);
            dgMgr.MakeDgData(_objItemWordCtrl, colIDList, _tmpDevDataDic, ref dgDt);

            ViewItemData itemCtrl;

            //見出し
            itemCtrl = new ViewItemData();
            itemCtrl.ItemID = 10236;
            itemCtrl.Value = GetWord(13070002);
            dgDt.Add(itemCtrl);

            //戻るボタン
            itemCtrl = new ViewItemData();
            itemCtrl.ItemID = 10228;
            // As in the auto confirmation, the back button gets the raw word ID, not resolved
            // text.
            itemCtrl.Value = 13070021;
            dgDt.Add(itemCtrl);

            //テーマの明暗
            itemCtrl = new ViewItemData();
            itemCtrl.ItemID = 10347;
            // ThemeLorD is passed as it stands for the view's light or dark appearance.
            itemCtrl.Value = ThemeLorD;
            dgDt.Add(itemCtrl);

            return dgDt;
        }
        #endregion

        #endregion

        #region Adddition Methods for IP Change

        /// <summary>
        /// 自動設定のモデルを作成する
        /// </summary>
        /// <returns></returns>
        public IPAddrAutoSetModel MakeIPAddrAutoSetModel()
        {
            // Reads _tmpDevDataDic as it is at call time, so the target set must be built first;
            // start IP, sort ID, HTTP and HTTPS values and this PC's address, subnet and gateway
            // all come from _itemValue.
            IPAddrAutoSetModel model = new IPAddrAutoSetModel();

            model.InitializeIPAddrAutoSet(
                _tmpDevDataDic,
                _itemValue.IpAutoStartIP,
                _itemValue.IpAutoSortID,
                _itemValue.IpAutoHttp,
                _itemValue.IpAutoHttps,
                _itemValue.MyIPAddr,
                _itemValue.MySubnet,
                _itemValue.MyGateway);

            return model;
        }

        /// <summary>
        /// IPアドレス設定のモデルを作成する
        /// </summary>
        /// <param name="cancelTokenSrc"></param>
        /// <returns></returns>
        public IPAddrSettingModel MakeIPAddrSettingModel(List<TargetDeviceInfo> devList, CancellationTokenSource cancelTokenSrc)
        {
            // IPアドレス設定用のモデル
            IPAddrSettingModel modelIpSetting = new IPAddrSettingModel(OptionData.NicNumber);

            // Basic
            modelIpSetting.InitializeBasic(
                devList,
                _optionData.ParallelCnt,
                cancelTokenSrc);

            // IP
            modelIpSetting.InitializeIPAddrSettingModel(
                _tmpDevDataDic,
                OptionData.DetectTime);

            // The model is created with OptionData.NicNumber, then given devList, the parallel
            // count and the cancellation source, then _tmpDevDataDic and the detection time, in
            // that order.
            return modelIpSetting;
        }

        /// <summary>
        /// User Editで選択した機器をTmpに抽出する
        /// 工場ならここでTmpData作成する
        /// </summary>
        /// <param name="targetIDList">デバイスIDリスト。内部で決められる場合はnullを指定</param>
        public void SetIPSetTargetDataToTmp(List<int> targetIDList = null)
        {
            // TeDatList
            _tmpDevDataDic = new Dictionary<int, DevSettingData>();

            List<int> targetIdList2 = new List<int>();
            // With targetIDList null, the displayed IDs are copied and only checked devices are
            // kept; with a list given, that list is used and the check state is ignored. Either
            // way the working set has just been replaced by an empty dictionary.
            if (targetIDList == null)
            {
                targetIdList2.AddRange(_dispDevIDList.ToArray());
            }
            else
            {
                // The caller's list is used directly, not copied.
                targetIdList2 = targetIDList;
            }

            foreach (int devId in targetIdList2)
            {
                // An ID missing from DevDataDic makes the indexer throw KeyNotFoundException.
                DevSettingData devData = DevDataDic[devId];

                //チェック状態
                Object check = false;
                // check starts as false and is filled by ref; the cast below assumes a bool comes
                // back.
                devData.GetItemValue(DevSettingData.DeviceProperty.DEV_CHECK, ref check);

                // Example: with targetIDList null an unchecked device is skipped here, while with
                // an explicit list the same device passes this test.
                if (((bool)check) || targetIDList != null)
                {
                    //認証状態
                    Object authState = -1;
                    devData.GetItemValue(DevSettingData.DeviceProperty.DEV_AUTH_STATE, ref authState);

                    // Only authentication state 1 proceeds; -1 is just the starting value passed
                    // by ref. Devices that also pass the model filter below get PREV_open false on
                    // the DevDataDic entry before Clone is called, and a repeated ID in the list
                    // makes Dictionary.Add throw ArgumentException.
                    if ((int)authState == 1)	//認証状態が「認証完了」の場合
                    {
                        //機種ごとの特殊処理
                        int modelType = devData.ModelType;
                        int modelNo = devData.ModelNo;

                        // Cameras pass only when not model 193, not a BB model, and of a UniphierS
                        // type; recorders pass only when IsModelRecorderIPAddrChangeable allows
                        // it; type 4 passes unchecked; every other type is skipped.
                        if (modelType == ModelTypeDefine._ModelTypeCamera)
                        {
                            if (modelNo == 193)
                            {
                                continue;
                            }
                            if (DeviceInfoBasic.IsModelCameraBB((SystemAdmin.ModelCamera)modelNo)) // BB, CSMaid/SMaider
                            {
                                continue;
                            }
                            // Example: modelNo 5 with UniphierS.None is kept, while any other
                            // number with UniphierS.None is skipped.
                            if (DeviceInfoBasic.IsModelUniphierS((SystemAdmin.ModelCamera)modelNo) == UniphierS.None && modelNo != 5)
                            {
                                continue;
                            }
                        }
                        else if (modelType == ModelTypeDefine._ModelTypeRecorder)
                        {
                            if (!DeviceInfoBasic.IsModelRecorderIPAddrChangeable((SystemAdmin.ModelRecorder)modelNo))
                            {
                                continue;
                            }
                        }
                        else if (modelType != 4)
                        {
                            continue;
                        }
                        // IPアドレス設定を完了して、操作再開するときに値を戻すための対応
                        devData.SetItemValue(DevSettingData.DeviceProperty.PREV_open, false);
                        //対象データを記憶しておく
                        _tmpDevDataDic.Add(devId, devData.Clone());
                    }
                }
            }
        }

        /// <summary>
        /// ダイアログでの入力値をデータに反映する
        /// </summary>
        /// <param name="dt"></param>
        public void ReflectIPSetting(DataTable dt, string filterStr, List<int> filterIDList, bool isRefIPdata)
        {
            // Applies the dialog grid to the working set row by row. Rows whose Index is not in
            // _tmpDevDataDic are ignored; unchecked rows and rows hidden by an active filter drop
            // the device; with isRefIPdata true each edited field is compared with the stored
            // value and copied in, and a device with no differences is dropped as well.
            foreach (DataRow row in dt.Rows)
            {
                //ID
                int devID = ((int)row[Define.DataGridColumnName.Index]);

                if (_tmpDevDataDic.ContainsKey(devID))
                {
                    //チェック
                    bool check = (bool)row[Define.DataGridColumnName.Check];
                    if (!check)
                    {
                        _tmpDevDataDic.Remove(devID);
                    }
                    else
                    {
                        // With isRefIPdata false, a checked and visible device stays without any
                        // field comparison.
                        _tmpDevDataDic[devID].SetItemValue(DevSettingData.DeviceProperty.DEV_CHECK, check);

                        //フィルターによって隠されているとき
                        if ((filterStr.Length > 0)
                            && (filterIDList.IndexOf(devID) < 0))
                        {
                            // A non-empty filterStr means a filter is active; a checked device not
                            // in filterIDList is then hidden and leaves the working set.
                            _tmpDevDataDic.Remove(devID);
                        }
                        else if (isRefIPdata)
                        {
                            DevSettingData devData = _tmpDevDataDic[devID];
                            // Set true by any differing field below; at the end it decides whether
                            // the device stays in the working set.
                            bool isChanged = false;

                            //取得情報を上書き
                            InfoIpAddr tmpIpAddrInfo = devData.InfoIpAddress;
                            // An existing InfoIpAddr is edited in place; a new one is made only
                            // when the device has none, and it is assigned back after all fields.
                            if (tmpIpAddrInfo == null)
                            {
                                tmpIpAddrInfo = new InfoIpAddr();
                            }

                            //IPモード
                            string tmpIpselstr = (string)row[Define.DataGridColumnName.ConnectMode];
                            int tmpIpsel = 0;
                            // tmpIpsel starts at 0 and is set by ref from the displayed mode text.
                            _objItemWordCtrl.GetItemStringValue(DevSettingData.DeviceProperty.SET_IP_MODE, tmpIpselstr, ref tmpIpsel);
                            Object tmptrg = null;
                            devData.GetItemValue(DevSettingData.DeviceProperty.SET_IP_MODE, ref tmptrg);

                            // Unboxing with (int) throws if SET_IP_MODE reads back null or a
                            // non-int.
                            if ((int)tmptrg != tmpIpsel)
                            {
                                isChanged = true;
                                // Any mode outside 0 to 3 still sets isChanged but changes no
                                // flags.
                                switch (tmpIpsel)
                                {
                                    // Mode to flags: 0 clears all four, 1 sets DHCP only, 2 sets
                                    // DHCP, AutoIp and NetWorkModev4, 3 sets those three plus
                                    // Public.
                                    case 0: //Manual
                                        devData.SetItemValueFlag(DevSettingData.DeviceProperty.SET_IP_MODE, 0);
                                        tmpIpAddrInfo.EnablePublic = false;
                                        tmpIpAddrInfo.EnableDhcp = false;
                                        tmpIpAddrInfo.EnableAutoIp = false;
                                        tmpIpAddrInfo.EnableNetWorkModev4 = false;
                                        break;
                                    case 1: //Enable DHCP
                                        devData.SetItemValueFlag(DevSettingData.DeviceProperty.SET_IP_MODE, 1);
                                        tmpIpAddrInfo.EnablePublic = false;
                                        tmpIpAddrInfo.EnableDhcp = true;
                                        tmpIpAddrInfo.EnableAutoIp = false;
                                        tmpIpAddrInfo.EnableNetWorkModev4 = false;
                                        break;
                                    case 2: //Auto IP/PureIP & DHCP
                                        devData.SetItemValueFlag(DevSettingData.DeviceProperty.SET_IP_MODE, 2);
                                        tmpIpAddrInfo.EnablePublic = false;
                                        tmpIpAddrInfo.EnableDhcp = true;
                                        tmpIpAddrInfo.EnableAutoIp = true;
                                        tmpIpAddrInfo.EnableNetWorkModev4 = true;
                                        break;
                                    case 3: //Public
                                        devData.SetItemValueFlag(DevSettingData.DeviceProperty.SET_IP_MODE, 3);
                                        tmpIpAddrInfo.EnablePublic = true;
                                        tmpIpAddrInfo.EnableDhcp = true;
                                        tmpIpAddrInfo.EnableAutoIp = true;
                                        tmpIpAddrInfo.EnableNetWorkModev4 = true;
                                        break;
                                    default:
                                        break;
                                }
                            }

                            //IPアドレス
                            tmpIpselstr = (string)row[Define.DataGridColumnName.IPAddr];
                            tmptrg = null;
                            devData.GetItemValue(DevSettingData.DeviceProperty.SET_IPADDR, ref tmptrg);
                            // string.Equals(object) is false when the stored value is null or not
                            // a string, so such a value always counts as a change.
                            if (!tmpIpselstr.Equals(tmptrg))
                            {
                                isChanged = true;
                                devData.SetItemValueFlag(DevSettingData.DeviceProperty.SET_IPADDR, tmpIpselstr);
                                // ConvertIp.ToInt gives the numeric form kept in InfoIpAddr next
                                // to the string setting.
                                tmpIpAddrInfo.IpAddr = ConvertIp.ToInt(tmpIpselstr);
                            }

                            //サブネットマスク
                            tmpIpselstr = (string)row[Define.DataGridColumnName.SubNet];
                            tmptrg = null;
                            devData.GetItemValue(DevSettingData.DeviceProperty.SET_SUBNET, ref tmptrg);
                            if (!tmpIpselstr.Equals(tmptrg))
                            {
                                isChanged = true;
                                devData.SetItemValueFlag(DevSettingData.DeviceProperty.SET_SUBNET, tmpIpselstr);
                                tmpIpAddrInfo.SubnetIpAddr = ConvertIp.ToInt(tmpIpselstr);
                            }

                            //ゲートウェイ
                            tmpIpselstr = (string)row[Define.DataGridColumnName.Gateway];
                            tmptrg = null;
                            devData.GetItemValue(DevSettingData.DeviceProperty.SET_GATEWAY, ref tmptrg);
                            if (!tmpIpselstr.Equals(tmptrg))
                            {
                                isChanged = true;
                                devData.SetItemValueFlag(DevSettingData.DeviceProperty.SET_GATEWAY, tmpIpselstr);
                                tmpIpAddrInfo.GatewayIpAddr = ConvertIp.ToInt(tmpIpselstr);
                            }

                            //HTTPポート番号
                            tmpIpselstr = ((string)row[Define.DataGridColumnName.Http]);
                            // Int32.Parse throws FormatException on non-numeric text and
                            // OverflowException beyond int range; it runs before the comparison,
                            // so even an unchanged port must parse.
                            int intHttpPortNo = Int32.Parse(tmpIpselstr);
                            tmptrg = null;
                            devData.GetItemValue(DevSettingData.DeviceProperty.SET_HTTP_PORT, ref tmptrg);
                            // Raw text is compared but the parsed number is stored: with "080" in
                            // the grid and "80" stored the strings differ, isChanged turns true
                            // and "80" is written back.
                            if (!tmpIpselstr.Equals(tmptrg))
                            {
                                isChanged = true;
                                devData.SetItemValueFlag(DevSettingData.DeviceProperty.SET_HTTP_PORT, intHttpPortNo.ToString());
                                tmpIpAddrInfo.HttpPortNo = intHttpPortNo;
                            }

                            //レコーダ機器の場合のみ以下の項目あり
                            if (devData.ModelType == ModelTypeDefine._ModelTypeRecorder)
                            {
                                //IP(ポート経由)設定
                                if (dt.Columns.Contains(Define.DataGridColumnName.IPAddrPcPort))
                                {
                                    // These recorder fields are read only when the table has the
                                    // column, so a table without one leaves that setting
                                    // untouched.
                                    tmpIpselstr = ((string)row[Define.DataGridColumnName.IPAddrPcPort]);
                                    tmptrg = null;
                                    devData.GetItemValue(DevSettingData.DeviceProperty.SET_IPADDR_PC_PORT, ref tmptrg);
                                    if (!tmpIpselstr.Equals(tmptrg))
                                    {
                                        isChanged = true;
                                        devData.SetItemValueFlag(DevSettingData.DeviceProperty.SET_IPADDR_PC_PORT, tmpIpselstr);
                                        tmpIpAddrInfo.IpAddr_Rec_Pc = ConvertIp.ToInt(tmpIpselstr);
                                    }
                                }
                                //サブネットマスク(ポート経由)設定
                                if (dt.Columns.Contains(Define.DataGridColumnName.SubNetPcPort))
                                {
                                    tmpIpselstr = ((string)row[Define.DataGridColumnName.SubNetPcPort]);
                                    tmptrg = null;
                                    devData.GetItemValue(DevSettingData.DeviceProperty.SET_SUBNET_PC_PORT, ref tmptrg);
                                    if (!tmpIpselstr.Equals(tmptrg))
                                    {
                                        isChanged = true;
                                        devData.SetItemValueFlag(DevSettingData.DeviceProperty.SET_SUBNET_PC_PORT, tmpIpselstr);
                                        tmpIpAddrInfo.SubnetIpAddr_Rec_Pc = ConvertIp.ToInt(tmpIpselstr);
                                    }
                                }
                                //DNS設定
                                if (dt.Columns.Contains(Define.DataGridColumnName.DNS))
                                {
                                    tmpIpselstr = (string)row[Define.DataGridColumnName.DNS];
                                    int tmpIpselint = 0;
                                    // DNS text is mapped back to its numeric code the same way as
                                    // the IP mode.
                                    _objItemWordCtrl.GetItemStringValue(DevSettingData.DeviceProperty.SET_DNS, tmpIpselstr, ref tmpIpselint);
                                    tmptrg = null;
                                    devData.GetItemValue(DevSettingData.DeviceProperty.SET_DNS, ref tmptrg);
                                    // Compared as ints, so SET_DNS must hold an int here or the
                                    // unboxing throws.
                                    if ((int)tmptrg != tmpIpselint)
                                    {
                                        isChanged = true;
                                        devData.SetItemValueFlag(DevSettingData.DeviceProperty.SET_DNS, tmpIpselint);
                                        tmpIpAddrInfo.DnsMode = tmpIpselint;
                                    }
                                }
                            }

                            //整理して更新
                            devData.InfoIpAddress = tmpIpAddrInfo;

                            //変更なし->対象外デバイスに移す
                            if (!isChanged)
                            {
                                // The updated InfoIpAddress has already been assigned, but the
                                // entry leaves the working set, so MakeIPChangeTargetDeviceList
                                // will not include it.
                                _tmpDevDataDic.Remove(devID);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// IPSet対象デバイスを表示変更利用のクラスに作り替える
        /// </summary>
        /// <returns>IPアドレス作成用のクラス</returns>
        public List<TargetDeviceInfo> MakeIPChangeTargetDeviceList()
        {
            List<TargetDeviceInfo> list = new List<TargetDeviceInfo>();

            // One TargetDeviceInfo per remaining entry, in the dictionary's enumeration order; an
            // empty working set gives an empty list.
            foreach (int devID in _tmpDevDataDic.Keys)
            {
                DevSettingData devData = _tmpDevDataDic[devID];

                list.Add(MakeTargetDeviceInfo(devData));
            }

            return list;
        }

        public void IpSendCompletedWork(TargetDeviceInfo devInfo)
        {
            // Handles one device's send result; any state other than EN_FINISHED, or an ID no
            // longer in the working set, changes nothing.
            if (devInfo.DeviceState == SystemAdmin.eProgressDeviceStates.EN_FINISHED)
            {
                if (!_tmpDevDataDic.ContainsKey(devInfo.Id))
                {
                    return;
                }

                DevSettingData mdevData = _tmpDevDataDic[devInfo.Id];
                // Failure: the DevDataDic entry gets AUTH_STATE 2 and the working copy's result
                // code, and the working copy's PREV_open is set true only when that entry exists.
                // The working copy is not moved into DevDataDic.
                if (!DeviceDataInfo.IsSuccess(devInfo.Result))
                {
                    if (DevDataDic.ContainsKey(devInfo.Id))
                    {
                        //本体
                        DevDataDic[devInfo.Id].SetItemValue(DevSettingData.DeviceProperty.AUTH_STATE, 2); //認証失敗→認証不可

                        //エラーコード取得
                        Object mresult = null;
                        mdevData.GetItemValue(DevSettingData.DeviceProperty.DEV_RESULT_CODE, ref mresult);
                        DevDataDic[devInfo.Id].SetItemValue(DevSettingData.DeviceProperty.DEV_RESULT_CODE, mresult);

                        //IPセット用 設定反映失敗
                        mdevData.SetItemValue(DevSettingData.DeviceProperty.PREV_open, true);
                    }
                    //変更失敗したら何もしない
                    return;
                }
                //*********************************************************
                // 完了したデバイスのデータを、_tmpDevDataDicから_DevDataDicに反映
                //*********************************************************

                //変更前データをリセット	IPアドレス
                mdevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.SET_IPADDR);
                // For each setting from here on, the change flag is cleared and the current value
                // becomes the before value, so the applied value is the baseline for later edits.
                Object mipforchange = string.Empty;
                mdevData.GetItemValue(DevSettingData.DeviceProperty.SET_IPADDR, ref mipforchange);
                mdevData.SetItemBeforeValue(DevSettingData.DeviceProperty.SET_IPADDR, mipforchange);
                // The new IP is registered with _ipDuplicateMgr under this device ID; the (string)
                // cast needs a string or null to be read.
                _ipDuplicateMgr.AddIPData((string)mipforchange, devInfo.Id);

                //変更前データをリセット	サブネットマスク
                mdevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.SET_SUBNET);
                Object mipsubforchange = string.Empty;
                mdevData.GetItemValue(DevSettingData.DeviceProperty.SET_SUBNET, ref mipsubforchange);
                mdevData.SetItemBeforeValue(DevSettingData.DeviceProperty.SET_SUBNET, mipsubforchange);

                //変更前データをリセット	ゲートウェイ
                mdevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.SET_GATEWAY);
                Object mipgateforchange = string.Empty;
                mdevData.GetItemValue(DevSettingData.DeviceProperty.SET_GATEWAY, ref mipgateforchange);
                mdevData.SetItemBeforeValue(DevSettingData.DeviceProperty.SET_GATEWAY, mipgateforchange);

                //変更前データをリセット	HTTPポート番号
                mdevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.SET_HTTP_PORT);
                Object mipportforchange = string.Empty;
                mdevData.GetItemValue(DevSettingData.DeviceProperty.SET_HTTP_PORT, ref mipportforchange);
                mdevData.SetItemBeforeValue(DevSettingData.DeviceProperty.SET_HTTP_PORT, mipportforchange);

                //変更前のデータをリセット	SET_IP_MODE
                mdevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.SET_IP_MODE);
                Object mipcamipforchange = string.Empty;
                mdevData.GetItemValue(DevSettingData.DeviceProperty.SET_IP_MODE, ref mipcamipforchange);
                mdevData.SetItemBeforeValue(DevSettingData.DeviceProperty.SET_IP_MODE, mipcamipforchange);

                //変更前のデータをリセット	SET_IPADDR_PC_PORT
                mdevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.SET_IPADDR_PC_PORT);
                Object mipreccamipforchange = string.Empty;
                mdevData.GetItemValue(DevSettingData.DeviceProperty.SET_IPADDR_PC_PORT, ref mipreccamipforchange);
                mdevData.SetItemBeforeValue(DevSettingData.DeviceProperty.SET_IPADDR_PC_PORT, mipreccamipforchange);
                // The PC-port IP is registered for every device that gets here, whatever its model
                // type.
                _ipDuplicateMgr.AddIPPCPprtData((string)mipreccamipforchange, devInfo.Id);

                //変更前のデータをリセット	SET_SUBNET_PC_PORT
                mdevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.SET_SUBNET_PC_PORT);
                Object mipsubreccamipforchange = string.Empty;
                mdevData.GetItemValue(DevSettingData.DeviceProperty.SET_SUBNET_PC_PORT, ref mipsubreccamipforchange);
                mdevData.SetItemBeforeValue(DevSettingData.DeviceProperty.SET_SUBNET_PC_PORT, mipsubreccamipforchange);

                //変更前のデータをリセット	SET_DNS
                mdevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.SET_DNS);
                // eDNS.eError is only the starting value passed by ref.
                Object mdns = eDNS.eError;
                mdevData.GetItemValue(DevSettingData.DeviceProperty.SET_DNS, ref mdns);
                mdevData.SetItemBeforeValue(DevSettingData.DeviceProperty.SET_DNS, mdns);

                // The INPUT_ fields are reset to empty strings and false. After that AUTH_STATE
                // goes back to 1, PREV_open becomes true so IsDoneAllDevIpAddrChanging counts the
                // device, and the working entry replaces, or is added to, DevDataDic under the
                // same ID.
                mdevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.INPUT_IPADD);
                mdevData.SetItemValue(DevSettingData.DeviceProperty.INPUT_IPADD, string.Empty);
                mdevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.INPUT_SUBNET);
                mdevData.SetItemValue(DevSettingData.DeviceProperty.INPUT_SUBNET, string.Empty);
                mdevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.INPUT_GATEWAY);
                mdevData.SetItemValue(DevSettingData.DeviceProperty.INPUT_GATEWAY, string.Empty);
                mdevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.INPUT_HTTP_PORT);
                mdevData.SetItemValue(DevSettingData.DeviceProperty.INPUT_HTTP_PORT, string.Empty);
                mdevData.ClearValueChangeFlag(DevSettingData.DeviceProperty.INPUT_CAM_USE_HTTP);
                mdevData.SetItemValue(DevSettingData.DeviceProperty.INPUT_CAM_USE_HTTP, false);

                //状態を成功にしておく
                mdevData.SetItemValue(DevSettingData.DeviceProperty.AUTH_STATE, 1); //認証状態を認証OKに戻す

                //値変更 対象外デバイスに移す
                mdevData.SetItemValue(DevSettingData.DeviceProperty.PREV_open, true);

                //_dtに登録する
                if (DevDataDic.ContainsKey(devInfo.Id))
                {
                    //本体
                    DevDataDic[devInfo.Id] = _tmpDevDataDic[devInfo.Id];
                }
                else
                {
                    //なかったら追加
                    DevDataDic.Add(devInfo.Id, _tmpDevDataDic[devInfo.Id]);
                }
            }
        }

        /// <summary>
        /// すべてのデバイスが処理完了したか
        /// </summary>
        /// <returns></returns>
        public bool IsDoneAllDevIpAddrChanging()
        {
            // Returns false at the first working entry whose PREV_open is still false and true
            // otherwise; an empty working set returns true at once. Only entries left after
            // ReflectIPSetting are checked.
            foreach (DevSettingData devData in _tmpDevDataDic.Values)
            {
                //処理完了状態
                Object prevDone = null;
                devData.GetItemValue(DevSettingData.DeviceProperty.PREV_open, ref prevDone);
                // The (bool) unboxing throws if PREV_open reads back null.
                if (!((bool)prevDone))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion


        #region MAC/IPアドレス編集
        /// <summary>
        /// テンポラリリストを作成
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, DevSettingData> MakeMacIpSetting_DevData(string filterStr, List<int> filterIDList)
        {
            // TeDatList
            _tmpDevDataDic = new Dictionary<int, DevSettingData>();

            // Rebuilds the working set for MAC/IP editing from every DevDataDic entry: checked,
            // not hidden by an active filter, camera only, not model 193 or a BB model, and of a
            // UniphierS type. Unlike SetIPSetTargetDataToTmp, model 5 gets no exception here.
            foreach (int devID in DevDataDic.Keys)
            {
                Object check = false;
                if (DevDataDic.ContainsKey(devID))
                {
                    DevSettingData devData = DevDataDic[devID];

                    //チェック状態
                    devData.GetItemValue(DevSettingData.DeviceProperty.DEV_CHECK, ref check);
                    // A checked device hidden by the filter falls into the empty branch below and
                    // is not added.
                    if ((bool)check)
                    {
                        //フィルターによって隠されているとき
                        if ((filterStr.Length > 0)
                            && (filterIDList.IndexOf(devID) < 0))
                        {
                        }
                        else
                        {
                            //MAC/IPアドレス編集の対象とする機種
                            int modelType = devData.ModelType;
                            int modelNo = devData.ModelNo;

                            if (modelType != ModelTypeDefine._ModelTypeCamera)
                            {
                                continue;
                            }
                            if (modelNo == 193)
                            {
                                continue;
                            }
                            if (DeviceInfoBasic.IsModelCameraBB((SystemAdmin.ModelCamera)modelNo)) // BB, CSMaid/SMaider
                            {
                                continue;
                            }
                            if (DeviceInfoBasic.IsModelUniphierS((SystemAdmin.ModelCamera)modelNo) == UniphierS.None)
                            {
                                continue;
                            }

                            // IPアドレス設定を完了して、操作再開するときに値を戻すための対応
                            devData.SetItemValue(DevSettingData.DeviceProperty.PREV_open, false);
                            //対象データを記憶しておく
                            _tmpDevDataDic.Add(devID, devData.Clone());
                        }
                    }
                }
            }
            // Returns the same dictionary now held in _tmpDevDataDic, so changes the caller makes
            // to it show in the field.
            return _tmpDevDataDic;
        }

        /// <summary>
        /// Reads the MAC/IP CSV at the path set by SetItemData_MacIpAssign and loads it into the
        /// device table; returns the CSV reader's nonzero code, or otherwise the result of
        /// SetMacIpCsvDataToTable.
        /// </summary>
        public int MakeMacIpAssignData()
        {
            int ret;

            // ログファイルパス作成
            string opePath = Path.Combine(OptionData.OutputDirPath, "WorkLog", DateTime.Now.ToString("yyyyMMdd", null));
            // CreateDirectory also succeeds when the folder exists, so runs on the same day share
            // one folder; that folder is kept in _explorerOpenPath.
            Directory.CreateDirectory(opePath);
            _explorerOpenPath = opePath;

            // ログファイル
            string logFullPath = Path.Combine(opePath, string.Format("{0}_{1}.log", "MAC-IP設定CSV読込", DateTime.Now.ToString("yyyyMMdd_HHmmss", null)));

            // CSV読込み
            _macIpData = new MacIpCsvDataClass();
            // _macIpData is replaced before reading, so after a failed read it holds the new
            // object, not earlier data. The log name is stamped to the second, so runs in
            // different seconds write separate logs.
            ret = _macIpData.ReadMacIpCsv(_itemValue.MacIpSettingFirmPath, logFullPath);
            if (ret != 0)
            {
                // A nonzero code returns here, and SetMacIpCsvDataToTable is not called.
                return ret;
            }

            // 機器一覧データにセット
            ret = SetMacIpCsvDataToTable();
            return ret;
        }

        #endregion
    }
}
