/*
 * Installs an IEEE 802.1X certificate on a set of devices in parallel and builds the data lists
 * for the extension application screen. For the install, each known device runs on its own
 * background task and records its result in a shared dictionary and error list under a lock and a
 * per-IP global mutex. A separate polling task waits until the number of recorded devices equals
 * the number of requested devices found in DevDataDic, then closes the progress window on the UI
 * thread. SetExtensionSoftwareTargetDataToTmp fills _tmpDevDataDic, which
 * GetItemData_ExtensionSoftwareView then feeds to DGDataManager, so the list is only as current as
 * the last refill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Media;

using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.IProSetting.Common;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Mainアプリケーションのモデルクラスです。
    /// </summary>
    public partial class MainModel
    {
        #region Public Method 証明書インストール
        /// <summary>
        /// Returns at once, with no progress window, when none of devList is in DevDataDic;
        /// otherwise the main view is re-enabled only by the polling task once every counted device
        /// has reported.
        /// </summary>
        public void InstallSignedProcessByIEEE802(List<TargetDeviceInfo> devList, MainWindowView mainWindow)
        {
            // Holds the IP text of every device whose install or confirmation failed; it is shared
            // by all device tasks and guarded by locking cameraCtrKeyStatusDic.
            List<string> errIpList = new List<string>();
            // One entry per finished device, keyed by IP, always set to true, so its count is the
            // completion count whether the device succeeded or failed.
            var cameraCtrKeyStatusDic = new Dictionary<IPAddress, bool>();

            // 取得した情報を元にDB取得
            var dbRes = (from main in DevDataDic
                         join sub in devList on main.Key equals sub.Id into temp
                         from t in temp
                         select t.Id);

            // The query is deferred, so each Count() here and in the polling loop re-runs the join
            // against DevDataDic.
            if (dbRes.Count() <= 0)
            {
                return;
            }

            ProgressWindowViewModel progressWindowVM = null;
            // The returned view model is captured by the polling task, which closes it when all
            // devices are done.
            progressWindowVM = ConfirmationCrtKeyOpenProgressWindow(11130047, mainWindow);

            // 証明書インストール
            foreach (TargetDeviceInfo devInfo in devList)
            {
                // Each foreach iteration gets its own devInfo variable, so every task works on its
                // own device.
                Task.Run(() =>
                {
                    bool reLogin = false;
                    // Starting from WaitTime, the loop below runs while count >= 0, giving
                    // WaitTime + 1 confirmation attempts one second apart; with WaitTime 3 that is
                    // four attempts, about four seconds.
                    int count = WaitTime;

                    // A device missing from DevDataDic records nothing and is also left out of the
                    // dbRes count, so the totals still match.
                    if (!(DevDataDic.ContainsKey(devInfo.Id)))
                    {
                        return;
                    }

                    // 証明書のインストール
                    if (!DeviceCtrl.InstallPortauthInstallSignedByIEEE802(devInfo.IpAddress,
                                                                          ConvertMAC.ToString(devInfo.MacAddr),
                                                                          devInfo.HttpPort,
                                                                          devInfo.UserName,
                                                                          devInfo.Password,
                                                                          devInfo.Https,
                                                                          _itemValue.CertMngCertSelectFilePathDown))
                    {
                        // A failed install is recorded both as an error and as done, so the
                        // polling task can still reach its target count.
                        var errMutex = CommonFunc.LockGlobalMutex(devInfo.IpAddress.ToString());
                        lock (cameraCtrKeyStatusDic)
                        {
                            errIpList.Add(ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()));
                            cameraCtrKeyStatusDic.Add(devInfo.IpAddress, true);
                        }
                        CommonFunc.ReleaseLockGlobalMutex(errMutex);
                        return;
                    }

                    // Polls the device until it confirms the certificate or the attempts run out.
                    while (count >= 0)
                    {
                        if (DeviceCtrl.ConfirmationInstallPortauthInstallSignedByIEEE802(devInfo.IpAddress, ConvertMAC.ToString(devInfo.MacAddr),
                            devInfo.HttpPort,
                            devInfo.UserName,
                            devInfo.Password,
                            devInfo.Https))
                        {
                            // reLogin is true only when confirmation succeeded; a device that
                            // never confirms is reported as an error below.
                            reLogin = true;
                            break;
                        }
                        Thread.Sleep(1000);
                        count--;
                    }

                    // The global mutex per IP, together with the lock, serialises recording
                    // results for the same address.
                    var mutex = CommonFunc.LockGlobalMutex(devInfo.IpAddress.ToString());
                    lock (cameraCtrKeyStatusDic)
                    {
                        if (!reLogin)
                        {
                            errIpList.Add(ConvertIp.ToString(devInfo.IpAddress.GetAddressBytes()));
                        }
                        cameraCtrKeyStatusDic.Add(devInfo.IpAddress, true);
                    }
                    CommonFunc.ReleaseLockGlobalMutex(mutex);
                });
            }

            // 完了待ち
            Task.Run(() =>
            {
                // Checks once a second until every counted device has recorded a result.
                while (true)
                {
                    int doneCount;
                    lock (cameraCtrKeyStatusDic)
                    {
                        // Counted under the same lock the device tasks write under, so the count
                        // never reads a dictionary that is being changed.
                        doneCount = cameraCtrKeyStatusDic.Where(x => x.Value == true).Count();
                    }
                    // When the counts match, the rest runs on the WPF dispatcher because it
                    // touches the window and its view model.
                    if (doneCount == dbRes.Count())
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            // 時間かかる場合モーダレスで出してることを考慮
                            progressWindowVM.CloseWindow();
                            // Cleared so the closed progress view model is not used again.
                            progressWindowVM = null;
                            ((MainWindowViewModel)mainWindow.DataContext).IsEnable_MainView = true;

                            // トータルでインストールできなかったカメラがある場合エラーメッセージを出力
                            if (errIpList.Count > 0)
                            {
                                // Lists every failed IP in one message, joined with "、", for
                                // example "IP-A、IP-B"; the stepper only moves on when no device
                                // failed.
                                ShowInstallErrorMessage(string.Join("、", errIpList.ToArray()));
                            }
                            else
                            {
                                // Stepper画面に戻る
                                App.Controller.CertManagementVM.Stepper.Controller.Continue();
                            }
                        });
                        // Ends the polling task after the UI work is dispatched.
                        break;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
            });
        }

        /// <summary>
        /// Copies the certificate settings held in _itemValue into the IEEE802_1x data of each
        /// device in devList that is in DevDataDic, then builds that device's CGI data from it;
        /// unknown Ids are skipped.
        /// </summary>
        public void SetCertificateData(List<TargetDeviceInfo> devList)
        {
            foreach (var devInfo in devList)
            {
                if (DevDataDic.ContainsKey(devInfo.Id))
                {
                    DevSettingData devData = DevDataDic[devInfo.Id];

                    devData.IEEE802_1x.ExecutionType = _itemValue.CertMngSetting;
                    devData.IEEE802_1x.IEEE802_1x_Setting = _itemValue.CertMngIEEE8021xOnOff;
                    devData.IEEE802_1x.UserId = _itemValue.CertMngUser;
                    devData.IEEE802_1x.Password = _itemValue.CertMngPassword;
                    devData.IEEE802_1x.RePassword = _itemValue.CertMngRePassword;
                    devData.IEEE802_1x.EAPMethods = _itemValue.CertMngEAPMethods;
                    devData.IEEE802_1x.CaCertificatePath = _itemValue.CertMngCertSelectFilePathInstall;

                    // Runs after all fields are set so the CGI is created from the full new
                    // settings; devData is passed by ref as the method requires.
                    _objCgiCreate.CreateCgiIEEE802_1x(ref devData);
                }
            }
        }

        /// <summary>
        /// Returns File.Exists for the CA file only when CertMngSetting is 1; any other setting
        /// returns true, so the check never blocks in that case.
        /// </summary>
        public bool ExistsCertMngCaFileFile()
        {
            if (_itemValue.CertMngSetting == 1)
            {
                return File.Exists(_itemValue.CertMngCaFilePath);
            }

            // 設定OFFは存在しない条件にしない
            return true;
        }
        #endregion


        #region [ 拡張アプリケーション一覧 ]
        /// <summary>
        /// Builds the item list for the extension application screen: grid rows from DGDataManager
        /// over _tmpDevDataDic, then fixed entries keyed by item ID for labels, visibility, icon
        /// and buttons.
        /// </summary>
        public List<ViewItemData> GetItemData_ExtensionSoftwareView()
        {
            List<ViewItemData> viewItemData = new List<ViewItemData>();

            // 一覧データリスト作成
            ViewItemData itemData;
            // Item IDs of the grid columns, passed to MakeDgData as given.
            var itemIdList = new List<int>()
            {
                403, 405, 407, 437, 410, 464, 465, 448, 467, 444, 466, 468, 469, 470, 471, 472, 473, 474, 475, 476, 477, 478               // 拡張アプリ情報
            };

            // データリスト作成
            DGDataManager dgDM = new DGDataManager((false));
            // Rows come from _tmpDevDataDic, so SetExtensionSoftwareTargetDataToTmp must be called
            // first or the grid reflects an older selection.
            dgDM.MakeDgData(_objItemWordCtrl, itemIdList, _tmpDevDataDic, ref viewItemData, false, null, -1, null, 0, 0, Define.SelectedTabEnum.AllTab);

            itemData = new ViewItemData();
            itemData.ItemID = 10236;
            itemData.Value = GetWord(13600003);
            viewItemData.Add(itemData);

            // 左下一覧選択時用データ
            itemData = new ViewItemData();
            itemData.ItemID = 10209;
            // The word control object itself is passed so the view can use it when a row in the
            // lower-left list is selected.
            itemData.Value = _objItemWordCtrl;
            viewItemData.Add(itemData);

            // フォルダダウンロードオン時の表示
            itemData = new ViewItemData();
            itemData.ItemID = 10238;
            itemData.Value = Visibility.Visible;
            viewItemData.Add(itemData);
            itemData = new ViewItemData();
            itemData.ItemID = 10239;
            itemData.Value = Visibility.Visible;
            viewItemData.Add(itemData);

            // 一覧更新ボタン
            itemData = new ViewItemData();
            itemData.ItemID = 10241;
            // The brush is read from the application resources, so the "IconColorBase" resource
            // must exist or FindResource throws.
            IconItemData iconData = new IconItemData("updateDevice", (SolidColorBrush)App.Current.FindResource("IconColorBase"));
            itemData.Value = iconData;
            viewItemData.Add(itemData);

            // ダウンロード先設定ボタン
            itemData = new ViewItemData();
            itemData.ItemID = 10242;
            itemData.Value = SharedInstance.Wording.GetWord(11130013);
            viewItemData.Add(itemData);

            // 自動サムネイル設定ボタン
            itemData = new ViewItemData();
            itemData.ItemID = 10240;
            // The view receives this number as the value of item 10240 as given.
            itemData.Value = 1034;
            viewItemData.Add(itemData);

            return viewItemData;
        }

        /// <summary>
        /// 拡張アプリケーション一覧の下部のデータリスト更新
        /// </summary>
        /// <param name="targetIDList">選択カメラリスト</param>
        public void SetExtensionSoftwareTargetDataToTmp(List<int> targetIDList = null)
        {
            // 一度破棄
            _tmpDevDataDic = new Dictionary<int, DevSettingData>();

            // With no argument, the IDs come from _dispDevIDList; with an argument, the caller's
            // list is used directly.
            List<int> listTemp = new List<int>();
            if (targetIDList == null)
            {
                // Copied into a new list so _dispDevIDList itself is left untouched by this
                // method.
                listTemp.AddRange(_dispDevIDList.ToArray());
            }
            else
            {
                listTemp = targetIDList;
            }

            foreach (int id in listTemp)
            {
                // The indexer throws KeyNotFoundException for an id that is not in DevDataDic, so
                // every id must be known.
                DevSettingData ds = DevDataDic[id];

                object value = false;
                ds.GetItemValue(DevSettingData.DeviceProperty.CameraState, ref value);

                // Without an explicit list only devices whose CameraState is true are taken; an
                // explicit list skips that check.
                if (((bool)value) || (targetIDList != null))
                {
                    int modelType = ds.ModelType;
                    int modelNo = ds.ModelNo;

                    // Only devices with ModelType 1 and a KMS model enter the temporary
                    // dictionary; all others are dropped.
                    if ((modelType == 1) &&
                        (DeviceInfoBasic.IsModelKMS((ModelCamera)modelNo)))
                    {
                        _tmpDevDataDic.Add(id, ds.Clone());
                    }
                }
            }
        }


        /// <summary>
        /// Returns six fixed items for one device; an unknown targetID still yields all six with
        /// empty data, an empty string, false and empty lists.
        /// </summary>
        public List<ViewItemData> GetItemData_ExtSoftDevData(int targetID, int menuId = 0)
        {
            List<ViewItemData> viewItemData = new List<ViewItemData>();

            // 機種情報のデータ作成
            ViewItemData itemData;
            ExtSoftwareDevData extSoftData = new ExtSoftwareDevData(); ;                //　基本情報
            string sd_num = string.Empty;                                               //　SDカード装着率（文字列型）
            bool mc_trans_state = false;                                                //　メーカー証明書転送状態
            List<ExtensionAppInfo> appInfoList = new List<ExtensionAppInfo>();          //　ライセンス情報
            Dictionary<int, List<ExtensionAppInfo>> channelAppInfoList = new Dictionary<int, List<ExtensionAppInfo>>(); //　マルチセンサー時のアプリ情報を格納する配列

            // menuIdをもとにアプリ情報リスト格納プロパティを切り替える
            // 0:拡張アプリ情報
            // 24:ビデオ解析アプリ情報設定
            var isVideoAnalyticsAppInfo = (menuId > 0 && menuId == 24);
            // menuId 24 switches every read below to the video analytics properties; any other
            // value uses the extension app properties.
            var startNumLicenseInfo = isVideoAnalyticsAppInfo ? DevSettingData.DeviceProperty.VAppLicenseInfo : DevSettingData.DeviceProperty.AppLicenseInfo;

            if (DevDataDic.ContainsKey(targetID))
            {
                DevSettingData devdata = DevDataDic[targetID];

                object value = null;
                devdata.GetItemValue(DevSettingData.DeviceProperty.Model, ref value);
                // These basic properties are converted with ToString() directly, so each must have
                // a non-null value.
                extSoftData.Model = value.ToString();                                   /* 名称 */
                devdata.GetItemValue(DevSettingData.DeviceProperty.IpAddr, ref value);
                extSoftData.IpAddr = value.ToString();                                  /* IPアドレス */
                devdata.GetItemValue(DevSettingData.DeviceProperty.MacAddr, ref value);
                extSoftData.MacAddr = value.ToString();                                 /* MACアドレス */
                devdata.GetItemValue(DevSettingData.DeviceProperty.SerialNo, ref value);
                extSoftData.SerialNo = value.ToString();                                /* シリアルNo */
                devdata.GetItemValue(DevSettingData.DeviceProperty.Title, ref value);
                extSoftData.CamTitle = value.ToString();                                /* カメラタイトル */
                devdata.GetItemValue(DevSettingData.DeviceProperty.Version, ref value);
                extSoftData.Version = value.ToString();                                 /* カメラファームバージョン */
                // Resetting before each optional read keeps the previous property's value from
                // showing here if GetItemValue leaves value unchanged.
                value = null;    // 値のない項目は null のまま読む
                devdata.GetItemValue(isVideoAnalyticsAppInfo ? DevSettingData.DeviceProperty.VideoAnalyticsSdkVersion : DevSettingData.DeviceProperty.ExtensionAppSdkVersion, ref value);
                extSoftData.SDK = value == null ? string.Empty : value.ToString();/* SDKバージョン */
                value = null;
                devdata.GetItemValue(isVideoAnalyticsAppInfo ? DevSettingData.DeviceProperty.VideoAnalyticsMemorySize : DevSettingData.DeviceProperty.ExtensionAppMemorySize, ref value);	/* メモリサイズ */
                // A missing size becomes Int32.MaxValue, which marks "no value" below.
                int size = value == null ? Int32.MaxValue : (int)value;
                // On KMS models a real size is shown with its unit, for example 2048 becomes "2048
                // kbytes"; the marker value and every non-KMS model give an empty string.
                if (DeviceInfoBasic.IsModelKMS((ModelCamera)devdata.ModelNo))
                {
                    if (size == Int32.MaxValue)
                    {
                        extSoftData.ROM = string.Empty;
                    }
                    else
                    {
                        extSoftData.ROM = size.ToString() + " kbytes";
                    }
                }
                else
                {
                    extSoftData.ROM = string.Empty;
                }

                value = null;
                devdata.GetItemValue(isVideoAnalyticsAppInfo ? DevSettingData.DeviceProperty.VideoAnalyticsImageBufferSize : DevSettingData.DeviceProperty.ExtensionAppImageBufferSize, ref value);	/* イメージバッファサイズ */
                // The image buffer size follows the same rule as the memory size: missing means
                // Int32.MaxValue, which shows as empty.
                int buff = value == null ? Int32.MaxValue : (int)value;
                if (DeviceInfoBasic.IsModelKMS((ModelCamera)devdata.ModelNo))
                {
                    if (buff == Int32.MaxValue)
                    {
                        extSoftData.RAM = string.Empty;
                    }
                    else
                    {
                        extSoftData.RAM = buff.ToString() + " kbytes";
                    }
                }
                else
                {
                    extSoftData.RAM = string.Empty;
                }
                value = null;
                devdata.GetItemValue(isVideoAnalyticsAppInfo ? DevSettingData.DeviceProperty.VideoAnalyticsSdCardCapacity : DevSettingData.DeviceProperty.ExtensionAppSdCardCapacity, ref value);	/* SDカード装着率 */
                sd_num = value == null ? string.Empty : (string)value;
                StringBuilder buf = new StringBuilder();
                // Only a 16-character value is shown, split into four groups of four, so
                // "ABCDEFGHIJKLMNOP" becomes "ABCD-EFGH-IJKL-MNOP"; any other length leaves buf
                // empty and the result is an empty string.
                if (sd_num.Length == 16)
                {
                    buf.Append(sd_num.Substring(0, 4));
                    buf.Append("-");
                    buf.Append(sd_num.Substring(4, 4));
                    buf.Append("-");
                    buf.Append(sd_num.Substring(8, 4));
                    buf.Append("-");
                    buf.Append(sd_num.Substring(12, 4));
                }
                sd_num = buf.ToString();

                // UserAuthState 0 or 3 sets the transfer state to true; every other value gives
                // false.
                if (devdata.UserAuthState == 0 ||
                    devdata.UserAuthState == 3)
                {
                    // メーカー証明書転送
                    mc_trans_state = true;
                }
                else
                {
                    mc_trans_state = false;
                }

                // value is not reset first, so the license property must return an
                // ExtensionAppInfo array or the cast below throws.
                devdata.GetItemValue(startNumLicenseInfo, ref value);	/* 拡張アプリライセンス情報 */
                foreach (var infolist in (ExtensionAppInfo[])value)
                {
                    appInfoList.Add(infolist);
                }

                // マルチセンサー時のアプリ情報のデータ
                if (DeviceInfoBasic.IsModelMultiChannel((ModelCamera)devdata.ModelNo))
                {
                    // Reads ChannelNum - 2 channels, indexed from 0; with ChannelNum 6 that is
                    // channels 0 to 3, and with 2 or fewer no channel is read.
                    for (int i = 0; i < devdata.ChannelNum - 2; i++)
                    {
                        var tmpAppInfoList = new List<ExtensionAppInfo>();

                        devdata.GetItemValue(DevSettingData.DevicePropertyCh.AppInfoARLM, ref value, i);	/* 拡張アプリライセンス情報 */
                        foreach (var infolist in (ExtensionAppInfo[])value)
                        {
                            tmpAppInfoList.Add(infolist);
                        }
                        // Keys are the channel index i, so each channel appears once.
                        channelAppInfoList.Add(i, tmpAppInfoList);
                    }
                }
            }

            // 機種情報のデータ作成
            itemData = new ViewItemData();
            // The view looks these results up by item ID, so the IDs must match what the view
            // expects.
            itemData.ItemID = 10244;
            itemData.Value = extSoftData;
            viewItemData.Add(itemData);

            itemData = new ViewItemData();
            itemData.ItemID = 10245;
            itemData.Value = sd_num;
            viewItemData.Add(itemData);

            itemData = new ViewItemData();
            itemData.ItemID = 10246;
            itemData.Value = mc_trans_state;
            viewItemData.Add(itemData);

            itemData = new ViewItemData();
            itemData.ItemID = 10249;
            itemData.Value = appInfoList;
            viewItemData.Add(itemData);

            itemData = new ViewItemData();
            itemData.ItemID = 10250;
            itemData.Value = channelAppInfoList;
            viewItemData.Add(itemData);

            itemData = new ViewItemData();
            itemData.ItemID = 10251;
            // This list comes from _extAppData and does not depend on targetID.
            itemData.Value = _extAppData.GetInfoList();
            viewItemData.Add(itemData);

            return viewItemData;
        }

        public List<ComboItemInfo> GetExtAppComboList(int naviMenuID)
        {
            // The combo list depends on the navigation menu, the country destination type and the
            // current language.
            return _extAppData.MakeExtAppComboList(naviMenuID, (int)SharedInstance.CountryDestinationType, OptionData.Language);
        }

        /// <summary>
        /// 対象拡張アプリ一覧用ディクショナリ値取得
        /// </summary>
        /// <param name="extAppSupportDataDic">対象拡張アプリ一覧</param>
        /// <returns>対象拡張アプリ一覧用ディクショナリ</returns>
        public List<ComboItemInfo> GetAiRelayComboList(Dictionary<int, ExtAppSupportData> extAppSupportDataDic)
        {
            // Builds combo entries for relay-only apps, keeping only the first key for each
            // displayed word, in the dictionary's enumeration order.
            List<ComboItemInfo> comboItemInfoList = new List<ComboItemInfo>();

            // Duplicate checks compare the localized text, so two apps sharing a WordId produce
            // one entry.
            foreach (var itemData in extAppSupportDataDic)
            {
                // リレーアプリ対象で、リストにまだ入っていない
                if (itemData.Value.IsRelayAppOnlyOthers() && !comboItemInfoList.Any(w => w.ValueString.Equals(SharedInstance.Wording.GetWord(itemData.Value.WordId))))
                {
                    ComboItemInfo combo = new ComboItemInfo();
                    combo.Value = itemData.Key;
                    combo.ValueString = SharedInstance.Wording.GetWord(itemData.Value.WordId);

                    comboItemInfoList.Add(combo);
                }
            }

            return comboItemInfoList;
        }

        /// <summary>
        /// 対象拡張アプリ一覧用ディクショナリ値取得
        /// </summary>
        /// <param name="extAppSupportDataDic">対象拡張アプリ一覧</param>
        /// <returns>対象拡張アプリ一覧用ディクショナリ</returns>
        public List<ComboItemInfo> GetAiProcessingRelayAppComboList(Dictionary<int, ExtAppSupportData> extAppSupportDataDic)
        {
            // Same as the relay list, but keeps apps for which IsAiProcessingRelayApp is true,
            // again deduplicated by displayed text.
            List<ComboItemInfo> comboItemInfoList = new List<ComboItemInfo>();

            foreach (var itemData in extAppSupportDataDic)
            {
                // AiProcessingリレーアプリ対象で、リストにまだ入っていない
                if (itemData.Value.IsAiProcessingRelayApp() && !comboItemInfoList.Any(w => w.ValueString.Equals(SharedInstance.Wording.GetWord(itemData.Value.WordId))))
                {
                    ComboItemInfo combo = new ComboItemInfo();
                    combo.Value = itemData.Key;
                    combo.ValueString = SharedInstance.Wording.GetWord(itemData.Value.WordId);

                    comboItemInfoList.Add(combo);
                }
            }

            return comboItemInfoList;
        }

        /// <summary>
        /// 対象拡張アプリ一覧用ディクショナリ値取得
        /// </summary>
        /// <returns>対象拡張アプリ一覧用ディクショナリ</returns>
        public Dictionary<int, ExtAppSupportData> GetExtAppDic(int naviMenuID)
        {
            // Uses the same menu, country and language inputs as GetExtAppComboList, but returns
            // the support data keyed by ID.
            return _extAppData.MakeExtAppDic(naviMenuID, (int)SharedInstance.CountryDestinationType, OptionData.Language);
        }

        /// <summary>
        ///  パートナーアプリ用ディクショナリ値取得
        /// </summary>
        /// <returns>パートナーアプリ用ディクショナリ</returns>
        public List<ComboItemInfo> GetPartnerAppComboList()
        {
            // Returns five fixed entries with values 0 to 4, each labelled with its own word ID,
            // in that order.
            List<ComboItemInfo> comboList = new List<ComboItemInfo>();

            var combo0 = new ComboItemInfo();
            combo0.Value = 0;
            combo0.ValueString = SharedInstance.Wording.GetWord(13600121);
            comboList.Add(combo0);

            var combo1 = new ComboItemInfo();
            combo1.Value = 1;
            combo1.ValueString = SharedInstance.Wording.GetWord(13600122);
            comboList.Add(combo1);

            var combo2 = new ComboItemInfo();
            combo2.Value = 2;
            combo2.ValueString = SharedInstance.Wording.GetWord(13600123);
            comboList.Add(combo2);

            var combo3 = new ComboItemInfo();
            combo3.Value = 3;
            combo3.ValueString = SharedInstance.Wording.GetWord(13600127);
            comboList.Add(combo3);

            var combo4 = new ComboItemInfo();
            combo4.Value = 4;
            combo4.ValueString = SharedInstance.Wording.GetWord(13600128);
            comboList.Add(combo4);

            return comboList;
        }

        #endregion
    }
}
