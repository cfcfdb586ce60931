/*
 * Part of MainModel that handles device detection: it prepares and saves the settings for the
 * re-detection / IP range screen, merges detection results into the pending device tables, and
 * turns an IP range string into the addresses and search task to scan. The Get/SetItemData pair
 * converts between _itemValue/_optionData and the screen's ViewItemData rows. SetDetectData merges
 * broadcast-style camera results first and then passes ONVIF probe results to SetDetectOnvifData.
 * Both fill _tmpDevDataDic, _tmp2DevDataDic and _ipDuplicateMgr. MakeTargetIPRange fills
 * _itemValue.SearchIPAddress, which MakeTargetDeviceListForIPRange needs. That method also sets
 * _isLocalSegment, which MakeIPRangeSearchModel reads to choose the hop limit, so these three
 * calls must run in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Security;
using System.Threading;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Discovery;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcForms;
using System.Xml.Serialization;
using System.Windows;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainModel
    {
        #region 再検出/IPレンジ検出設定画面
        /// <summary>
        /// 3.12で追加した、データ取得処理
        /// </summary>
        public List<ViewItemData> GetItemData_DetectReChallengeView(List<TargetDeviceInfo> devList, bool isOnlyDevList = false)
        {
            // Rows are added in a fixed order: first the device grid rows that DGDataManager
            // builds from devList, then, unless isOnlyDevList is true, one row per search setting
            // keyed by its DeviceInitInfoIndex value.
            List<ViewItemData> itemDataList = new List<ViewItemData>();
            ViewItemData viewItemData;
            // Column IDs are passed straight to MakeDgData. The HTTP column comes from
            // GetColIDHTTP() rather than a constant, so it is worked out at call time.
            List<int> colIDList = new List<int> { 403, 408, 437, GetColIDHTTP(), 438 };
            DGDataManager dgMgr = new DGDataManager(false);
            dgMgr.MakeDgData(colIDList, devList, ref itemDataList);

            //カメラ認証
            if (!isOnlyDevList)
            {
                // This row has a fixed display word from GetWord instead of a stored setting, and
                // SetItemData_DetectReChallengeView has no case for it.
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)DeviceInitInfoIndex.SettingAuthCtlStruct;
                viewItemData.Value = GetWord(13192005);
                itemDataList.Add(viewItemData);

                //検索IPアドレス：HTTPS使用
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)DeviceInitInfoIndex.SearchIpHttpConnect;
                // HTTPS use is stored as a bool, and SetItemData casts this row's value back with
                // (bool).
                viewItemData.Value = _itemValue.IPRangeHTTPConnect;
                itemDataList.Add(viewItemData);

                //検索IPアドレス：HTTPポート番号
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)DeviceInitInfoIndex.SearchIpPortNoHttp;
                // Port numbers are put into the row as strings. The matching case in
                // SetItemData_DetectReChallengeView casts with (int), so the value it receives
                // must be a boxed int.
                viewItemData.Value = _itemValue.IPRangePortNumHttp.ToString();
                itemDataList.Add(viewItemData);

                //検索IPアドレス：HTTPSポート番号
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)DeviceInitInfoIndex.SearchIpPortNoHttps;
                viewItemData.Value = _itemValue.IPRangePortNumHttps.ToString();
                itemDataList.Add(viewItemData);

                //[認証情報ファイル使用]
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)DeviceInitInfoIndex.UseAuthContents;
                viewItemData.Value = OptionData.UseContent;
                itemDataList.Add(viewItemData);

                //DeviceInitInfoIndex.SearchIpCameraID
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)DeviceInitInfoIndex.SearchIpCameraID;
                viewItemData.Value = _itemValue.IPRangeCamUser;
                itemDataList.Add(viewItemData);

                //DeviceInitInfoIndex.SearchIpCameraPW
                SecureString devCamPass = new SecureString();
                // Passwords go to the view wrapped in a new SecureString built from the stored
                // plain string. SetItemData converts them back with
                // SecureStringEx.ConvertToString.
                SecureStringEx.AppendString(devCamPass, _itemValue.IPRangeCamPass);
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)DeviceInitInfoIndex.SearchIpCameraPW;
                viewItemData.Value = devCamPass;
                itemDataList.Add(viewItemData);

                //DeviceInitInfoIndex.SearchIpNVR_ID
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)DeviceInitInfoIndex.SearchIpNVR_ID;
                viewItemData.Value = _itemValue.IPRangeRecUser;
                itemDataList.Add(viewItemData);

                //DeviceInitInfoIndex.SearchIpNVR_PW
                SecureString devRecPass = new SecureString();
                SecureStringEx.AppendString(devRecPass, _itemValue.IPRangeRecPass);
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)DeviceInitInfoIndex.SearchIpNVR_PW;
                viewItemData.Value = devRecPass;
                itemDataList.Add(viewItemData);

                //「対象機器が見つからないときにカメラ/NVRをリストに表示する」
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)DeviceInitInfoIndex.NoFindTargetOutPutList;
                viewItemData.Value = _itemValue.IPRangeNoFindTarget;
                itemDataList.Add(viewItemData);

                //「HTTP通信をしているカメラ/NVRのみを検索する」
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)DeviceInitInfoIndex.DetectHttpOnly;
                viewItemData.Value = _itemValue.IsHttpOnly;
                itemDataList.Add(viewItemData);
            }

            return itemDataList;
        }

        /// <summary>
        /// 3.12で追加 再検出/IPレンジ検出設定画面の変更点の保持
        /// </summary>
        public void SetItemData_DetectReChallengeView(List<ViewItemData> itemDataList)
        {
            // Rows are applied one at a time, and unknown IDs fall through with no effect. Each
            // cast assumes the row carries the exact type named: a wrong type throws
            // InvalidCastException, and a null Value throws on the bool and int unboxing.
            foreach (ViewItemData viewItemData in itemDataList)
            {
                switch (viewItemData.ItemID)
                {
                    //検索IPアドレス：HTTPS使用
                    case (int)DeviceInitInfoIndex.SearchIpHttpConnect:
                        _itemValue.IPRangeHTTPConnect = (bool)viewItemData.Value;
                        break;
                    //検索IPアドレス：HTTPポート番号
                    case (int)DeviceInitInfoIndex.SearchIpPortNoHttp:
                        _itemValue.IPRangePortNumHttp = (int)viewItemData.Value;
                        break;
                    //検索IPアドレス：HTTPSポート番号
                    case (int)DeviceInitInfoIndex.SearchIpPortNoHttps:
                        _itemValue.IPRangePortNumHttps = (int)viewItemData.Value;
                        break;
                    //検索IPアドレス：ユーザ名
                    case (int)DeviceInitInfoIndex.SearchIpCameraID:
                        _itemValue.IPRangeCamUser = (string)viewItemData.Value;
                        break;
                    //検索IPアドレス：パスワード
                    case (int)DeviceInitInfoIndex.SearchIpCameraPW:
                        _itemValue.IPRangeCamPass = SecureStringEx.ConvertToString((SecureString)viewItemData.Value);
                        break;
                    //検索IPアドレス：ユーザ名
                    case (int)DeviceInitInfoIndex.SearchIpNVR_ID:
                        _itemValue.IPRangeRecUser = (string)viewItemData.Value;
                        break;
                    //検索IPアドレス：パスワード
                    case (int)DeviceInitInfoIndex.SearchIpNVR_PW:
                        _itemValue.IPRangeRecPass = SecureStringEx.ConvertToString((SecureString)viewItemData.Value);
                        break;
                    //[認証情報ファイル使用]
                    case (int)DeviceInitInfoIndex.UseAuthContents:
                        // Unlike the other cases, this setting is written to disk right away
                        // through _optionData.Save, instead of waiting for a later save.
                        _optionData.UseContent = (bool)viewItemData.Value;
                        _optionData.Save(SharedInstance.AppDataPath);
                        break;
                    //「対象機器が見つからないときにカメラ/NVRをリストに表示する」
                    case (int)DeviceInitInfoIndex.NoFindTargetOutPutList:
                        _itemValue.IPRangeNoFindTarget = (bool)viewItemData.Value;
                        break;
                }
            }

            // This check runs after the loop, so it sees a UseContent value changed in this same
            // call. When the value is on, all four IP-range credentials are encoded through
            // _authMgr and written to the auth file. When it is off, _authData is left unchanged.
            if (_optionData.UseContent)
            {
                _authData.Camera.User = _authMgr.EncodeUserPass(_itemValue.IPRangeCamUser);
                _authData.Camera.Password = _authMgr.EncodeUserPass(_itemValue.IPRangeCamPass);
                _authData.RecNX.User = _authMgr.EncodeUserPass(_itemValue.IPRangeRecUser);
                _authData.RecNX.Password = _authMgr.EncodeUserPass(_itemValue.IPRangeRecPass);

                // 認証情報のファイル保存
                SaveAuthData();
            }
        }
        #endregion
       
        #region 機器検索
        /// <summary>
        /// 対象機器の検出
        /// </summary>
        public DeviceDetectModel MakeDeviceDetect()
        {
            // The detector gets the configured NIC number and detection time. DeleteAllTmpDevData
            // then runs before the model is returned, so a new detection pass does not start on
            // results left by an earlier one.
            DeviceDetectModel deviceDetectModel = new DeviceDetectModel(_optionData.NicNumber);
            deviceDetectModel.DetectionTime = _optionData.DetectTime;

            DeleteAllTmpDevData();
            return deviceDetectModel;
        }

        /// <summary>
        /// 3.12で再実装 対象機器の検出 機器の検出
        /// </summary>
        public void SetDetectData(Hashtable detectDeviceList, bool isRework = false, Hashtable detectOnvifList = null)
        {
            // A null table means nothing was detected. The method returns before timing, before
            // the IP-duplicate update and before any ONVIF merge, so detectOnvifList is ignored in
            // that case.
            if (detectDeviceList == null)
            {
                return;
            }

            Stopwatch stw = new Stopwatch();

            stw.Start();

            // Every value must be both a DetectedDeviceInfoCamera and a BootpInfoDevice, because
            // the loop casts each entry to both types.
            foreach (DetectedDeviceInfoCamera infoIpAddr in detectDeviceList.Values)
            {
                // The IP and the dash-separated MAC text are the keys used to match an existing
                // device in FindDeviceData. Later, SetDetectOnvifData matches ONVIF results
                // against this same MAC format.
                string ip = ConvertIp.ToString(infoIpAddr.IpAddr);
                string mac = ConvertMAC.ToString(infoIpAddr.MacAddr, "-");
                int modeltype = -1;
                int modelno = -1;

                //3.11　AltModelNameを見るようにする
                DeviceInfoBasic.ChangeModelNo(((BootpInfoDevice)infoIpAddr).ModelName, ((BootpInfoDevice)infoIpAddr).AltModelName, ref modeltype, ref modelno);

                //3.11　MNOスイッチ対応
                if (DeviceInfoBasic.IsMNOSwitch(ConvertMAC.ToString(infoIpAddr.MacAddr, "-")))
                {
                    // For a device recognised as an MNO switch, the HTTPS state on the detection
                    // record itself is forced to false and the model type is overridden. The
                    // rework fallbacks below are skipped for it.
                    infoIpAddr.HttpsState = false;
                    modeltype = (int)DeviceTypeEnum.Mnoswitch;
                }
                else if (isRework)
                {
                    //3.11　AltModelにIDが登録されていない場合は、暫定の値付けを行う
                    if (modelno == -1)
                    {
                        // On re-detection, an unknown model number (-1) is retried from
                        // AltModelName alone. If that also fails, the fixed "S1132" model name is
                        // used, so a reworked entry always leaves with some model number.
                        DeviceInfoBasic.ChangeModelNo(((BootpInfoDevice)infoIpAddr).AltModelName, ref modeltype, ref modelno);
                    }
                    if (modelno == -1)
                    {
                        DeviceInfoBasic.ChangeModelNo("S1132", ref modeltype, ref modelno);
                    }
                }

                DevSettingData devSettingData = null;

                // FindDeviceData fills devSettingData when it returns true. It also receives
                // modeltype and modelno.
                bool isAlreadyReg = FindDeviceData(mac, ip, modeltype, ref devSettingData, modelno);

                //再検出だった場合は、一度、登録されていないものとして扱う
                if (isRework)
                {
                    // On re-detection every device is handled as new. It therefore gets a fresh
                    // index, an entry in _tmp2DevDataDic and the new-device defaults below, even
                    // if FindDeviceData matched it.
                    isAlreadyReg = false;
                }

                int index = 0;
                if (isAlreadyReg)
                {
                    object objIndex = null;
                    // Property 0 holds the device's index. For a known device, that index is
                    // reused as the key in the pending tables.
                    devSettingData.GetItemValue((DevSettingData.DeviceProperty)0 , ref objIndex);
                    index = (int)objIndex;

                    //モデルタイプ、モデルNo違いだったら入れ替え
                    if (devSettingData.ModelType != modeltype || devSettingData.ModelNo != modelno)
                    {
                        // When the detected model differs from the stored one, a fresh instance of
                        // the right model replaces the stored one. Only the index is carried over;
                        // every other stored value is rebuilt from the detection result below.
                        devSettingData = DevSettingDataInstanceCreate(modeltype, modelno, "");
                        devSettingData.SetItemValue((DevSettingData.DeviceProperty)0 , objIndex);
                    }
                }
                else
                {
                    //3.12　カメラとONVIF対応デバイスの登録数の制限
                    if (DevDataDic.Count + _tmpDevDataDic.Count >= _itemValue.CameraRegistMax)
                    {
                        // The limit counts registered devices plus those already pending in this
                        // pass. Once the limit is reached, further new devices are dropped
                        // silently. For example, with CameraRegistMax 64, 60 registered and 4
                        // pending, the next new device is skipped, but known devices are still
                        // updated.
                        continue;
                    }

                    devSettingData = DevSettingDataInstanceCreate(modeltype, modelno, "");
                    // A new device gets the next free index from GetMaxNextIndex(true). It is
                    // stored with SetItemValueFlag, while a known device's index is stored with
                    // SetItemValue.
                    index = GetMaxNextIndex(true);
                    devSettingData.SetItemValueFlag((DevSettingData.DeviceProperty)0 , index);
                }

                //検索結果反映
                devSettingData.SetItemValue((DevSettingData.DeviceProperty)382, infoIpAddr.FunctionBits);
                // Detection results overwrite the model name, IP, MAC, HTTP port, title, protocol
                // version and serial number on both new and known devices.
                devSettingData.SetItemValue((DevSettingData.DeviceProperty)4 , ((BootpInfoDevice)infoIpAddr).ModelName);
                devSettingData.SetItemValue((DevSettingData.DeviceProperty)3 , ip);
                devSettingData.SetItemValue((DevSettingData.DeviceProperty)6 , mac);
                devSettingData.SetItemValue((DevSettingData.DeviceProperty)13, infoIpAddr.HttpPortNo.ToString());
                devSettingData.SetItemValue((DevSettingData.DeviceProperty)19, ((BootpInfoDevice)infoIpAddr).CamTitle);
                devSettingData.SetItemValue((DevSettingData.DeviceProperty)17, Utility.ConvertIPProtocolVer(infoIpAddr.CamVersion));
                devSettingData.SetItemValue((DevSettingData.DeviceProperty)18, ((BootpInfoDevice)infoIpAddr).SerialNumber);
                devSettingData.InfoIpAddress = infoIpAddr;
                // Network details from the detection record are handed to GetIpAddressInfo. It
                // runs after InfoIpAddress has been set on devSettingData.
                GetIpAddressInfo(devSettingData, infoIpAddr, modelno, modeltype);

                // The detected IP and port are also stored as the before values, and their change
                // flags are cleared. Because of this, these two properties start with no pending
                // change; a later edit shows up as a difference from what was detected.
                devSettingData.SetItemBeforeValue((DevSettingData.DeviceProperty)3, ip);
                devSettingData.SetItemBeforeValue((DevSettingData.DeviceProperty)13, infoIpAddr.HttpPortNo.ToString());
                devSettingData.ClearValueChangeFlag((DevSettingData.DeviceProperty)3);
                devSettingData.ClearValueChangeFlag((DevSettingData.DeviceProperty)13);

                devSettingData.UserAuthState = infoIpAddr.UserAuthState;
                devSettingData.HttpsState = infoIpAddr.HttpsState;
                devSettingData.AltName = ((BootpInfoDevice)infoIpAddr).AltModelName;
                if (!isAlreadyReg)
                {
                    // Only new (or reworked) devices get properties 15 and 16 set to empty and
                    // flag 2 set. Known devices keep their stored values for these.
                    devSettingData.SetItemValue((DevSettingData.DeviceProperty)15, string.Empty);
                    devSettingData.SetItemValue((DevSettingData.DeviceProperty)16, string.Empty);
                    devSettingData.SetItemValueFlag((DevSettingData.DeviceProperty)2, true);
                }

                // SetDevDataState runs on the fully filled instance, just before it is added to
                // the pending tables.
                SetDevDataState(devSettingData);

                // _tmpDevDataDic gets every accepted device, and _tmp2DevDataDic gets only the new
                // ones. Both use the same index key and the same instance, so an edit through
                // either table is seen in both.
                _tmpDevDataDic.Add(index, devSettingData);
                if (!isAlreadyReg)
                {
                    _tmp2DevDataDic.Add(index, devSettingData);
                }
                // The IP is recorded against the index twice: by address alone, and by address
                // plus port. SetIPDupli(true) then evaluates duplicates once, after the whole
                // batch.
                _ipDuplicateMgr.AddIPData(ip, index);
                _ipDuplicateMgr.AddIpAndPortData(ip, infoIpAddr.HttpPortNo.ToString(), index);
            }
            SetIPDupli(true);

            stw.Stop();
            // Elapsed time for the camera pass is logged at Debug level. The timing does not
            // include the ONVIF pass started below.
            SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.Debug, "", "", "機器の検出", MethodBase.GetCurrentMethod().Name, "処理時間", stw.Elapsed.ToString(), "");

            if (detectOnvifList != null)
            {
                // ONVIF results are merged only after the camera results are in _tmpDevDataDic.
                // This order lets SetDetectOnvifData skip ONVIF devices whose MAC was already
                // found as a camera.
                SetDetectOnvifData(detectOnvifList, isRework);
            }
        }

        /// <summary>
        /// 3.12　ProbeMatchInfoからカメラタイトルを取得する
        /// </summary>
        private string GetCameraTitleFromPobeMatch(ProbeMatchInfo pminfo)
        {
            // Returns the text after the header from the first scope that contains it, with only
            // %20 turned back into spaces. For example, "odm:name:Front%20Gate" gives "Front
            // Gate". If no scope matches, pminfo.Name is returned.
            const string Name_Header = "odm:name:";
            string ret = pminfo.Name;
            foreach (string scope in pminfo.Scopes)
            {
                int headerIndex = scope.IndexOf(Name_Header);
                if (headerIndex >= 0)
                {
                    string getname = scope;
                    int headerlen = Name_Header.Length;
                    if (getname.Length >= headerlen)
                    {
                        ret = getname.Substring(headerlen);
                        ret = ret.Replace("%20", " ");
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// ONVIF機器の検出
        /// </summary>
        public void SetDetectOnvifData(Hashtable detectOnvifList, bool isRework = false)
        {
            if (detectOnvifList == null)
            {
                return;
            }

            // The ignore list is a comma-separated string of hardware names. Each entry is
            // compared to pminfo.Hardware by exact, case-sensitive string equality, and spaces
            // after commas are not trimmed.
            string ignoreOnvifCameraList = OnvifSettingData.IgnoreOnvifCameraList;
            string[] ignoreOnvifDevices = new string[1];
            if (ignoreOnvifCameraList != null)
            {
                ignoreOnvifDevices = ignoreOnvifCameraList.Split(',');
            }
            else
            {
                ignoreOnvifDevices[0] = "";
            }

            Stopwatch stw = new Stopwatch();

            stw.Start();

            // Each value must be a ProbeMatchInfo. The IP used for this device is the host part of
            // its ONVIF access URI, not an address taken from a broadcast reply.
            foreach (ProbeMatchInfo pminfo in detectOnvifList.Values)
            {
                DevSettingData devSettingData = null;
                var uriObj = pminfo.GetONVIFAccessURI();
                var mac = ConvertMAC.ToString(pminfo.MacAddr, "-");
                var uriHost = uriObj.Host;

                //3.12対象外になっている機種はスキップする
                bool isIgnnoreDevice = false;
                foreach (string str in ignoreOnvifDevices)
                {
                    if (str == pminfo.Hardware)
                    {
                        isIgnnoreDevice = true;
                        break;
                    }
                }
                if (isIgnnoreDevice)
                {
                    continue;
                }

                int modeltype = (int)DeviceTypeEnum.OnvifCamera;
                int modelno = -1;
                var port = uriObj.Port;
                // A port of 0 from the URI is replaced by 80. That value is then stored as the
                // HTTP port and used for the IP+port duplicate check.
                if (port == 0)
                {
                    //ポートが不明だった場合は 80
                    port = 80;
                }

                //3.12 カメラ機器と重複する場合はスキップ
                bool isFindDevice = false;
                // A probe result whose MAC equals a device already pending is skipped. Because
                // SetDetectData runs first, the camera-detection record wins when one device
                // answers both ways.
                foreach (DevSettingData dsettingdata in _tmpDevDataDic.Values)
                {
                    object objmac = null;
                    dsettingdata.GetItemValue((DevSettingData.DeviceProperty)6, ref objmac);
                    if ((string)objmac == mac)
                    {
                        isFindDevice = true;
                        break;
                    }
                }
                if (isFindDevice)
                {
                    continue;
                }

                bool isAlreadyReg;
                // ONVIF devices are looked up with model type OnvifCamera and model number -1.
                // Unlike SetDetectData, this method does not set isAlreadyReg to false when
                // isRework is true.
                isAlreadyReg = FindDeviceData(mac, uriHost, modeltype, ref devSettingData, modelno);

                //状態保持
                int index = 0;
                if (isAlreadyReg)
                {
                    object objIndex = null;
                    object objName = null;
                    // For a known ONVIF device, property 19 (the stored title) is compared with
                    // pminfo.Name. A change in either the name or the model type rebuilds the
                    // instance and keeps only the index.
                    devSettingData.GetItemValue((DevSettingData.DeviceProperty)0, ref objIndex);
                    index = (int)objIndex;
                    //名前が変わっていないか確認する
                    devSettingData.GetItemValue((DevSettingData.DeviceProperty)19, ref objName);

                    //モデルタイプ、名前違いだったら入れ替え
                    if (devSettingData.ModelType != modeltype
                        || (string)objName != pminfo.Name)
                    {
                        devSettingData = DevSettingDataInstanceCreate(modeltype, modelno, "");
                        devSettingData.SetItemValue((DevSettingData.DeviceProperty)0, objIndex);
                    }
                }
                else
                {
                    //3.12　カメラとONVIF対応デバイスの登録数の制限
                    if (DevDataDic.Count + _tmpDevDataDic.Count >= _itemValue.CameraRegistMax)
                    {
                        continue;
                    }
                    // The limit check above works the same as in SetDetectData: it counts
                    // registered plus pending devices, and only new ONVIF devices are dropped once
                    // the limit is reached.
                    devSettingData = DevSettingDataInstanceCreate(modeltype, modelno, "");
                    index = GetMaxNextIndex(true);
                    devSettingData.SetItemValueFlag((DevSettingData.DeviceProperty)0, index);
                }

                //検索結果反映
                //ONVIF　Access URIを登録する
                devSettingData.SetItemValue((DevSettingData.DeviceProperty)399, uriObj.ToString()); 
                // The full access URI is stored as well as its host and port. The hardware string
                // fills the model-name property, and the title comes from the ONVIF name scope
                // instead of pminfo.Name.
                devSettingData.SetItemValue((DevSettingData.DeviceProperty)4, pminfo.Hardware);
                devSettingData.SetItemValue((DevSettingData.DeviceProperty)3, uriHost);
                devSettingData.SetItemValue((DevSettingData.DeviceProperty)6, mac);
                devSettingData.SetItemValue((DevSettingData.DeviceProperty)13, port.ToString());
                devSettingData.SetItemValue((DevSettingData.DeviceProperty)19, GetCameraTitleFromPobeMatch(pminfo));
                if (!isAlreadyReg)
                {
                    devSettingData.SetItemValue((DevSettingData.DeviceProperty)15, string.Empty);
                    devSettingData.SetItemValue((DevSettingData.DeviceProperty)16, string.Empty);
                    devSettingData.SetItemValueFlag((DevSettingData.DeviceProperty)2, true);
                }

                SetDevDataState(devSettingData);

                // Unlike SetDetectData, no before values are written and no change flags are
                // cleared here, and InfoIpAddress is not set.
                _tmpDevDataDic.Add(index, devSettingData);
                if (!isAlreadyReg)
                {
                    _tmp2DevDataDic.Add(index, devSettingData);
                }
                // The URI host is registered as the device's IP for duplicate checks.
                // SetIPDupli(true) then recomputes duplicates over camera and ONVIF entries
                // together.
                _ipDuplicateMgr.AddIPData(uriHost, index);
                _ipDuplicateMgr.AddIpAndPortData(uriHost, port.ToString(), index);
            }
            SetIPDupli(true);

            stw.Stop();
            SharedInstance.AppLog.Write(AppLogCtrl.LogLevel.Debug, "", "", "機器の検出", MethodBase.GetCurrentMethod().Name, "処理時間", stw.Elapsed.ToString(), "");
        }

        /// <summary>
        /// 3.12・IPレンジ検索の設定を取得する
        /// </summary>
        /// <returns>0:成功, 1:検出対象65535超え, 2:不正な書式</returns>
        public int MakeTargetIPRange(string ipRangeStr, ref int ipAddrCnt)
        {
            // An empty string is rejected at once with Abnormal. Every other error in parsing also
            // returns Abnormal, and ipAddrCnt is left unchanged in those cases.
            if (ipRangeStr.Length <= 0)
            {
                return (int)AppReturnStatus.Abnormal;
            }

            bool isBreak = false;
            string[] ipSplits = ipRangeStr.Split(',');
            int[,] ipNums = new int[ipSplits.Length, 8];

            //入力チェック
            for (int loop1 = 0; loop1 < ipSplits.Length; loop1++)
            {
                //ワイルドカードの回数
                int wildCardCnt = 0;
                //IPアドレスで分ければ本来は .が3つあるはず
                string[] splitStr = ipSplits[loop1].Split('.');
                // Each entry must split into exactly four dot-separated parts. "192.168.1" and
                // "1.2.3.4.5" are both rejected.
                if (splitStr.Length != 4)
                {
                    return (int)AppReturnStatus.Abnormal;
                }

                for (int loop2 = 0; loop2 < splitStr.Length; loop2++)
                {
                    //桁の上限チェック
                    if (splitStr[loop2].IndexOf('*') == 0)
                    {
                        //ワイルドカード
                        if (splitStr[loop2].Length == 1)
                        {
                            // A lone "*" means the full 0–255 range for that octet. Text such as
                            // "*5" is rejected. A "*" that appears later than the first character
                            // falls to the final else and is also rejected.
                            wildCardCnt++;
                            ipNums[loop1, loop2 * 2] = 0;
                            ipNums[loop1, loop2 * 2 + 1] = 255;
                        }
                        else
                        {
                            isBreak = true;
                            break;
                        }
                    }
                    else if (splitStr[loop2].IndexOf('*') == -1)
                    {
                        //ワイルドカードがない
                        if (loop2 < 2)
                        {
                            //2桁目までは数字が1つであること
                            if (splitStr[loop2].IndexOf('-') != -1)
                            {
                                isBreak = true;
                                break;
                            }

                            if (!int.TryParse(splitStr[loop2], out int intTmp) || intTmp > 255)
                            {
                                isBreak = true;
                                break;
                            }
                            ipNums[loop1, loop2 * 2] = intTmp;
                            ipNums[loop1, loop2 * 2 + 1] = ipNums[loop1, loop2 * 2];
                        }
                        else
                        {
                            //3桁目、4桁目
                            int seikakuIndex = splitStr[loop2].IndexOf('-');
                            // The third and fourth octets may hold a range "a-b". A dash at the
                            // start or end is rejected, and so is a second dash, as in "1-2-3".
                            if (seikakuIndex == 0 || seikakuIndex == (splitStr[loop2].Length - 1))
                            {
                                //最初か最後が-なので不正
                                isBreak = true;
                                break;
                            }

                            // Without a dash, the octet is a single value, so its low and high
                            // bounds are equal and it adds no factor to the count.
                            if (seikakuIndex == -1)
                            {
                                //-が無いので確定既定
                                if (!int.TryParse(splitStr[loop2], out int intTmp32) || intTmp32 > 255)
                                {
                                    isBreak = true;
                                    break;
                                }
                                ipNums[loop1, loop2 * 2] = intTmp32;
                                ipNums[loop1, loop2 * 2 + 1] = ipNums[loop1, loop2 * 2];
                            }
                            else
                            {
                                //-が途中にある
                                if (splitStr[loop2].IndexOf('-', seikakuIndex + 1) != -1)
                                {
                                    //-が複数あるのはダメ
                                    isBreak = true;
                                    break;
                                }

                                //-をはさんで数字が2つにならないとダメ
                                if (!int.TryParse(splitStr[loop2].Substring(0, seikakuIndex), out int intTmp321)
                                    || !int.TryParse(splitStr[loop2].Substring(seikakuIndex + 1), out int intTmp322)
                                    || intTmp321 >= intTmp322 || intTmp321 > 255 || intTmp322 > 255)
                                {
                                    isBreak = true;
                                    break;
                                }
                                // A range needs its low value strictly below its high value. "5-5"
                                // and "9-3" are rejected, while "1-254" is kept as bounds 1 and
                                // 254.
                                ipNums[loop1, loop2 * 2] = intTmp321;
                                ipNums[loop1, loop2 * 2 + 1] = intTmp322;
                            }
                        }
                    }
                    else
                    {
                        //それ以外
                        isBreak = true;
                        break;
                    }
                }

                // An entry with more than one "*" is rejected even when each one is valid. For
                // example, "10.0.*.*" fails, but "10.0.1-2.*" is allowed.
                if (wildCardCnt > 1 || isBreak)
                {
                    return (int)AppReturnStatus.Abnormal;
                }
            }

            //IPアドレス数カウント
            _itemValue.SearchIPAddrCnt = 0;
            // The count for each entry is the product of (high − low + 1) over the octets with a
            // range, and the entry counts are summed. For example, "10.0.1-2.*" gives 2 × 256 =
            // 512. Addresses listed in more than one entry are counted again each time.
            for (int loop1 = 0; loop1 < ipSplits.Length; loop1++)
            {
                int tmpcnt = 1;
                for (int loop2 = 0; loop2 < 4; loop2++)
                {
                    if (ipNums[loop1, loop2 * 2] != ipNums[loop1, loop2 * 2 + 1])
                    {
                        tmpcnt *= (ipNums[loop1, loop2 * 2 + 1] - ipNums[loop1, loop2 * 2] + 1);
                    }
                }
                _itemValue.SearchIPAddrCnt += tmpcnt;
            }

            //65535超えはダメ
            if (_itemValue.SearchIPAddrCnt > 65535)
            {
                // When the total is over 65535, the count is reported through ipAddrCnt and also
                // left in _itemValue.SearchIPAddrCnt, but SearchIPAddress is not rebuilt. For
                // example, "10.0-255.*.1" is rejected at the parsing stage, while "10.0.0-255.*"
                // gives 65536 and ends here.
                ipAddrCnt = _itemValue.SearchIPAddrCnt;
                return (int)AppReturnStatus.IPAddrCntOver;
            }

            //IPアドレス取得
            _itemValue.SearchIPAddress = new int[_itemValue.SearchIPAddrCnt, 4];
            int tmpIndex2 = 0;
            for (int loop1 = 0; loop1 < ipSplits.Length; loop1++)
            {
                for (int loop2 = ipNums[loop1, 0]; loop2 < ipNums[loop1, 1] + 1; loop2++)
                {
                    for (int loop3 = ipNums[loop1, 2]; loop3 < ipNums[loop1, 3] + 1; loop3++)
                    {
                        for (int loop4 = ipNums[loop1, 4]; loop4 < ipNums[loop1, 5] + 1; loop4++)
                        {
                            for (int loop5 = ipNums[loop1, 6]; loop5 < ipNums[loop1, 7] + 1; loop5++)
                            {
                                _itemValue.SearchIPAddress[tmpIndex2, 0] = loop2;
                                _itemValue.SearchIPAddress[tmpIndex2, 1] = loop3;
                                _itemValue.SearchIPAddress[tmpIndex2, 2] = loop4;
                                _itemValue.SearchIPAddress[tmpIndex2, 3] = loop5;
                                tmpIndex2++;
                            }
                        }
                    }
                }
            }
            // After a successful run, the number of rows written is equal to SearchIPAddrCnt,
            // because both come from the same bounds.
            ipAddrCnt = tmpIndex2;

            return (int)AppReturnStatus.Normal;
        }

        /// <summary>
        /// TargetDeviceInfoのリストを作る
        /// </summary>
        public List<TargetDeviceInfo> MakeTargetDeviceListForIPRange()
        {
            // One target is built per row of _itemValue.SearchIPAddress, so MakeTargetIPRange must
            // already have succeeded. Every target gets blank credentials and the HTTP or HTTPS
            // setting and port chosen on the screen.
            List<TargetDeviceInfo> retTargetDeviceList = new List<TargetDeviceInfo>();

            IPAddress iPAddr = null;

            // Target IDs start at 50000 and follow the row number. The third address, for example,
            // gets Id 50002.
            int DEVICEINDEX = 50000;

            // The flag starts as true and is tested only while it is still true. It therefore
            // stays true only if every address is in 10.x.x.x, 172.16–31.x.x or 192.168.x.x; the
            // first other address turns it false for the rest of the call.
            _isLocalSegment = true;

            for (int loop1 = 0; loop1 < _itemValue.SearchIPAddrCnt; loop1++)
            {
                //TargetDeviceInfo作成
                TargetDeviceInfo tmpTargetDeviceInfo = new TargetDeviceInfo();
                
                tmpTargetDeviceInfo.Id = DEVICEINDEX + loop1;

                // Packs the four octets into one int, with octet 0 in the lowest 8 bits and octet
                // 3 in the highest. ConvertIp.ToByteArray turns that int into the IPAddress bytes.
                int ip32 = ((_itemValue.SearchIPAddress[loop1, 0] | _itemValue.SearchIPAddress[loop1, 1] << 8)
                    | _itemValue.SearchIPAddress[loop1, 2] << 16) | _itemValue.SearchIPAddress[loop1, 3] << 24;
                iPAddr = new IPAddress(ConvertIp.ToByteArray(ip32));

                tmpTargetDeviceInfo.IpAddress = iPAddr;
                tmpTargetDeviceInfo.UserName = string.Empty;
                tmpTargetDeviceInfo.Password = string.Empty;
                // HTTPS on means every target uses the HTTPS port setting. HTTPS off means every
                // target uses the HTTP port.
                if (_itemValue.IPRangeHTTPConnect) {
                    tmpTargetDeviceInfo.Https = true;
                    tmpTargetDeviceInfo.HttpPort = _itemValue.IPRangePortNumHttps;
                }
                else {
                    tmpTargetDeviceInfo.Https = false;
                    tmpTargetDeviceInfo.HttpPort = _itemValue.IPRangePortNumHttp;
                }

                //3.12 タスク数を減らす為のローカルセグメントへの向き合いを検出する
                string strIpaddr = $"{iPAddr}";
                if(_isLocalSegment)
                {
                    if (Regex.IsMatch(strIpaddr, @"^10\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])$"))
                    {
                        _isLocalSegment = true;
                    }
                    else if (Regex.IsMatch(strIpaddr, @"^172\.(1[6-9]|2[0-9]|3[0-1])\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])$"))
                    {
                        _isLocalSegment = true;
                    }
                    else if (Regex.IsMatch(strIpaddr, @"^192\.168\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])$"))
                    {
                        _isLocalSegment = true;
                    }
                    else
                    {
                        _isLocalSegment = false;
                    }
                }

                retTargetDeviceList.Add(tmpTargetDeviceInfo);
            }

            return retTargetDeviceList;
        }

        /// <summary>
        /// TargetDeviceInfoのリストを作る
        /// 再検索用、
        /// </summary>
        public List<TargetDeviceInfo> MakeTargetDeviceListForIPRangeRetry()
        {
            // An empty list is returned when registered devices alone have already reached
            // CameraRegistMax. Unlike the detection merges, pending devices are not counted here.
            List<TargetDeviceInfo> retTargetDeviceList = new List<TargetDeviceInfo>();

            //3.12　カメラとONVIF対応デバイスの登録数の制限
            if (DevDataDic.Count >= _itemValue.CameraRegistMax)
            {
                return retTargetDeviceList;
            }

            // The HTTPS flag and port are set directly on the entries of SearchIPRetryList, so the
            // stored list itself now carries the current screen setting.
            foreach (TargetDeviceInfo tmpdevinfo in _itemValue.SearchIPRetryList)
            {
                if (_itemValue.IPRangeHTTPConnect) {
                    tmpdevinfo.Https = true;
                    tmpdevinfo.HttpPort = _itemValue.IPRangePortNumHttps;
                }
                else {
                    tmpdevinfo.Https = false;
                    tmpdevinfo.HttpPort = _itemValue.IPRangePortNumHttp;
                }

                // An entry whose error detail is Nodevices is left out, unless the option to list
                // targets even when no device is found is on. Every other result is retried.
                if(_itemValue.IPRangeNoFindTarget || Utility.GetDllErrDetail(tmpdevinfo.Result) != (int)DetectionDetailsEnum.Nodevices)
                {
                    retTargetDeviceList.Add(tmpdevinfo);
                }
            }

            return retTargetDeviceList;
        }

        /// <summary>
        /// 3.12 タスク分割方法を変更
        /// 初期化削除、カメラタイプ/CRTやONVIFの初期化を削除
        /// </summary>
        public IPRangeSearchModel MakeIPRangeSearchModel(List<TargetDeviceInfo> devList, CancellationTokenSource cancelTokenSrc)
        {
            // Work logs go in a per-day folder, named with yyyyMMdd, under OutputDirPath\WorkLog.
            string workLogDirPath = Path.Combine(OptionData.OutputDirPath, "WorkLog", DateTime.Now.ToString(@"yyyyMMdd"));

            IPRangeSearchModel ipRangeSearchModel = new IPRangeSearchModel();
            // The task list is split by the configured parallel count and shares the caller's
            // cancellation source, so cancelling that source is what stops the search.
            ipRangeSearchModel.InitializeBasic(devList, _optionData.ParallelCnt, cancelTokenSrc);

            int hopLimit;
            // _isLocalSegment reflects the last call to MakeTargetDeviceListForIPRange.
            // Private-only ranges use SegmentHopLimitLocal, and any other range uses
            // SegmentHopLimit.
            if(_isLocalSegment)
            {
                hopLimit = _itemValue.SegmentHopLimitLocal;
            }
            else
            {
                hopLimit = _itemValue.SegmentHopLimit;
            }
            // Plain-text camera and recorder credentials from _itemValue are passed on, together
            // with the ping timeout, the conversion object, the log folder and the NIC addresses
            // from GetNicIPAdrs.
            ipRangeSearchModel.InitializeIPRangeSearchModel(
                hopLimit,
                _itemValue.PingTimeOut,
                _itemValue.IPRangeCamUser,
                _itemValue.IPRangeCamPass,
                _itemValue.IPRangeRecUser,
                _itemValue.IPRangeRecPass,
                _objSetdataConversion,
                workLogDirPath,
                GetNicIPAdrs()
                );

            return ipRangeSearchModel;
        }

#endregion
    }
}
