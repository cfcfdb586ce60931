/*
 * Extends MainModel with the console's firmware work. It picks upgrade targets from the checked
 * rows of the on-screen table, reports upgrade progress and records the new version when a device
 * finishes. It restricts mixed or parallel upgrades on certain NX models and prepares the CU980
 * upgrade settings and model. It also works out which firmware zips, including intermediate
 * versions and a preinstall package, must be downloaded, builds the download model and creates
 * flyout notices. Devices are read from the shared DevDataDic by ID, catalogue lookups go through
 * _firmVerData (filled by LoadFirmVerData), and selections are matched on a
 * model-name-plus-version key.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using static Lorvolin.Bus.AdminConsole.TORVEZA.Define;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// MainModel
    /// </summary>
    public partial class MainModel
    {
        #region ファームバージョンアップ
        /// <summary>
        /// Returns the devices whose model name and current version match a checked row of dispDT.
        /// Matching works by group, not by row: if a row for model "A" with version "1.00" is
        /// checked, every device in devInfos with key "A1.00" is returned, even one without its own
        /// row. Order follows devInfos, and an empty or all-unchecked table yields an empty list.
        /// </summary>
        public List<TargetDeviceInfo> MakeFirmVerupDevList(List<TargetDeviceInfo> devInfos, DataTable dispDT)
        {
            // Only the presence of a key matters; the bool value is never read. Keys already
            // present are skipped, so Add never throws on repeated rows.
            Dictionary<string, bool> checkvalue = new Dictionary<string, bool>();
            foreach (DataRow rows in dispDT.Rows)
            {
                if ((bool)rows[Define.DataGridColumnName.Check])
                {
                    // The key is the two cell values joined with no separator, e.g. ModelName "A"
                    // and CurrentVersion "1.00" give "A1.00". The device side builds its key the
                    // same way from ModelName and Version, or nothing would match.
                    string key = string.Format("{0}{1}", rows[Define.DataGridColumnName.ModelName], rows[Define.DataGridColumnName.CurrentVersion]);
                    if (!checkvalue.ContainsKey(key))
                    {
                        checkvalue.Add(key, true);
                    }
                }
            }

            List<TargetDeviceInfo> retDevInfo = new List<TargetDeviceInfo>();
            foreach (TargetDeviceInfo devInfo in devInfos)
            {
                string key = string.Format("{0}{1}", devInfo.ModelName, devInfo.Version);
                if (checkvalue.ContainsKey(key))
                {
                    retDevInfo.Add(devInfo);
                }
            }

            return retDevInfo;
        }

        /// <summary>
        /// 進捗値取得
        /// </summary>
        /// <param name="devInfo">デバイス情報</param>
        /// <returns>進捗値(-1は不定)</returns>
        public int GetProgressValue(TargetDeviceInfo devInfo)
        {
            // Stays -1 for every detail code except the two handled below, and also for WaitReady
            // when Result2 is true.
            int retValue = -1; //不定
            // Only the detail code that Utility.GetDllErrDetail takes from Result decides the
            // value.
            switch (Utility.GetDllErrDetail(devInfo.Result))
            {
                // While waiting after the apply request, the progress value 10 is given only if
                // Result2 is false.
                case (int)DevErrDetail.UpgradeApply_WaitReady: //UpdateApply送信 UpdateApplyの戻り値false
                    if (!devInfo.Result2)
                    {
                        retValue = 10;
                    }
                    break;
                case (int)DevErrDetail.Upgrade_Starting: //Upgrade後の再接続が完了
                    retValue = 90;
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// ファームアップグレード完了処理
        /// </summary>
        /// <param name="devInfo">デバイス情報</param>
        public void FirmUpComplete(TargetDeviceInfo devInfo)
        {
            // Only a device that has reached State_End with a successful Result changes its stored
            // versions. Any other device leaves DevDataDic untouched.
            if (devInfo.DeviceState != SystemAdmin.eProgressDeviceStates.State_End)
            {
                return;
            }

            if (!DeviceDataInfo.IsSuccess(devInfo.Result))
            {
                return;
            }

            // A device whose Id is not in DevDataDic is ignored without error.
            if (DevDataDic.ContainsKey(devInfo.Id))
            {
                //Firmバージョンが更新されるので、これまでのFirmを旧Firmにコピー
                object prevFw = null;
                // The old value must be read before BeforeUpgradeFirmVer is overwritten with
                // AfterVersion. In the reverse order, OldFirmVer would receive the new version.
                DevDataDic[devInfo.Id].GetItemValue(DevSettingData.DeviceProperty.BeforeUpgradeFirmVer, ref prevFw);
                DevDataDic[devInfo.Id].SetItemValue(DevSettingData.DeviceProperty.OldFirmVer, prevFw);
                //Firmバージョン項目更新
                DevDataDic[devInfo.Id].SetItemValue(DevSettingData.DeviceProperty.BeforeUpgradeFirmVer, devInfo.AfterVersion);
            }
        }

        /// <summary>
        /// ファームバージョンアップ　NX-Cam機器の混在チェック
        /// </summary>
        /// <param name="devInfos">ファームバージョンアップ対象機器情報</param>
        /// <returns>true:該当機器あり、false:該当機器なし</returns>
        public bool FirmUp_CheckNXCamMixed(List<TargetDeviceInfo> devInfos)
        {
            //< チェック処理 >
            // - ファームバージョンアップ対象機器がNX-Camか
            bool isCheckNxCam = false;
            // First pass looks for a checked entry of DevType 1 whose ModelNo is not NX_WV1D and
            // stops at the first hit. If there is none, nothing is changed and false is returned.
            foreach (TargetDeviceInfo info in devInfos)
            {
                if (info.DevType == 1 && info.ModelNo != (int)ModelCamera.NX_WV1D && info.CheckBox)
                {
                    //NX-CamがOFFでは無い場合
                    isCheckNxCam = true;
                    break;
                }
            }
            if (!isCheckNxCam)
            {
                //NX-CamがONの機器が無いため終了
                return false;
            }

            //< 該当機器のアンチェック >
            bool isNxCam = false;
            // Second pass unchecks every checked entry that is a DevType 0 entry with one of the
            // five NX channel models, or a DevType 1 NX_WV1D. It stamps that entry's Result with
            // the InputCheck / Input_FirmVerupLimitCountNxCamMix code. The list items are changed
            // in place.
            foreach (TargetDeviceInfo info in devInfos)
            {
                bool isTargetDev = false;
                if (info.DevType == 0 &&
                   (info.ModelNo == (int)ModelSpCtrl.NX_1CH ||
                    info.ModelNo == (int)ModelSpCtrl.NX_4CH ||
                    info.ModelNo == (int)ModelSpCtrl.NX_8CH ||
                    info.ModelNo == (int)ModelSpCtrl.NX_16CH ||
                    info.ModelNo == (int)ModelSpCtrl.NX_32CH))
                {
                    isTargetDev = true;
                }
                if (info.DevType == 1 && info.ModelNo == (int)ModelCamera.NX_WV1D)
                {
                    isTargetDev = true;
                }

                if (isTargetDev && info.CheckBox)
                {
                    //ファームバージョンアップ対象機器をアンチェック
                    info.CheckBox = false;
                    info.Result = Utility.MakeDllRetCode((int)DevErrMain.InputCheck, (int)DevErrDetail.Input_FirmVerupLimitCountNxCamMix);
                    isNxCam = true;
                }
            }
            // True only if the second pass unchecked at least one entry. The devices found in the
            // first pass stay checked.
            return isNxCam;
        }

        /// <summary>
        /// 同時ファームアップ可否確認
        /// </summary>
        /// <param name="devInfos">ファームアップ機器一覧</param>
        /// <param name="dispDT">画面に表示されている一覧</param>
        /// <returns></returns>
        public bool CheckFirmVerUpNumLimitFlg(List<TargetDeviceInfo> devInfos, DataTable dispDT)
        {
            bool retValue = false;
            // The list is replaced on every call, including the early return below. After a false
            // result it is therefore always empty.
            _parallelLimitDeviceList = new List<TargetDeviceInfo>();

            // 画面に設定されているファームアップ台数が1台のときは制限無し。
            if (_optionData.ParallelCnt <= 1)
            {
                return retValue;
            }

            //UniPhier-S2 DevTypeカメラで、以下の機器か確認
            List<TargetDeviceInfo> targetDeviceInfo = new List<TargetDeviceInfo>();
            // Collects each NX recorder model in DevDataDic. For each one,
            // DeviceCtrl.RecGetConnectCamInfo fills RecConDeviceList with the cameras that
            // recorder reports.
            foreach (int devID in DevDataDic.Keys)
            {
                if (DevDataDic.ContainsKey(devID))
                {
                    if (DevDataDic[devID].ModelNo == (int)ModelSpCtrl.NX_8CH ||    //NX-8CH
                        DevDataDic[devID].ModelNo == (int)ModelSpCtrl.NX_16CH ||   //NX-16CH
                        DevDataDic[devID].ModelNo == (int)ModelSpCtrl.NX_32CH ||   //NX-32CH
                        DevDataDic[devID].ModelNo == (int)ModelSpCtrl.NX_1CH ||   //NX-1CH
                        DevDataDic[devID].ModelNo == (int)ModelSpCtrl.NX_4CH)      //NX-4CH
                    {
                        TargetDeviceInfo newInfo = MakeTargetDeviceInfo(DevDataDic[devID]);
                        DeviceCtrl.RecGetConnectCamInfo(newInfo);
                        targetDeviceInfo.Add(newInfo);
                    }
                }
            }
            // With no NX recorder present, the result stays false and the limit list stays empty.
            if (targetDeviceInfo.Count > 0)
            {
                //選択された機器情報を作成
                Dictionary<string, bool> checkvalue = new Dictionary<string, bool>();
                // Rebuilds the selection with the same model-plus-version key as
                // MakeFirmVerupDevList, then keeps only Uniphier-S2 models.
                foreach (DataRow rows in dispDT.Rows)
                {
                    if ((bool)rows[Define.DataGridColumnName.Check])
                    {
                        string key = string.Format("{0}{1}", rows[Define.DataGridColumnName.ModelName], rows[Define.DataGridColumnName.CurrentVersion]);
                        if (!checkvalue.ContainsKey(key))
                        {
                            checkvalue.Add(key, true);
                        }
                    }
                }

                List<TargetDeviceInfo> retDevInfo = new List<TargetDeviceInfo>();
                foreach (TargetDeviceInfo devInfo in devInfos)
                {
                    string key = string.Format("{0}{1}", devInfo.ModelName, devInfo.Version);
                    if (checkvalue.ContainsKey(key))
                    {
                        if (DeviceInfoBasic.IsModelUniphierS2((ModelCamera)devInfo.ModelNo))
                        {
                            retDevInfo.Add(devInfo);
                        }
                    }
                }

                if (retDevInfo.Count > 0)
                {
                    // A selected Uniphier-S2 device is limited when its IP address equals that of
                    // a Uniphier-S2 camera connected to an NX recorder and its model name contains
                    // that camera's model name. For example, a connected entry named "XY" matches
                    // a selected "XY-2" at the same address.
                    foreach (TargetDeviceInfo addData in targetDeviceInfo)
                    {
                        if (addData.RecConDeviceList.Count > 0)
                        {
                            List<CamModelNoIp> wkConlist = new List<CamModelNoIp>();
                            foreach (CamModelNoIp conInfo in addData.RecConDeviceList)
                            {
                                if (DeviceInfoBasic.IsModelUniphierS2((ModelCamera)conInfo.ModelNo))
                                {
                                    wkConlist.Add(conInfo);
                                }
                            }
                            if (wkConlist.Count > 0)
                            {
                                for (int index = 0; index < wkConlist.Count; index++)
                                {
                                    for (int targetdevArrayNum = 0; targetdevArrayNum < retDevInfo.Count; targetdevArrayNum++)
                                    {
                                        if (retDevInfo[targetdevArrayNum].IpAddress.ToString() == wkConlist[index].IpAddress &&
                                            retDevInfo[targetdevArrayNum].ModelName.ToString().Contains(wkConlist[index].ModelName))
                                        {
                                            // A device is added once per matching recorder camera
                                            // entry, so the list may hold the same device more
                                            // than once.
                                            _parallelLimitDeviceList.Add(retDevInfo[targetdevArrayNum]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Returns true whenever at least one device was collected into
                // _parallelLimitDeviceList.
                if (_parallelLimitDeviceList.Count > 0)
                {
                    retValue = true;
                }
            }

            return retValue;
        }

        /// <summary>
        /// 品番バージョン不正用別データ作成
        /// </summary>
        /// <returns>別データリスト</returns>
        public List<ViewItemData> GetItemData_FirmVersionUpCU980ViewModel()
        {
            // Packs the CU980 IP address and firmware path from _itemValue into two ViewItemData
            // entries. SetItemData_FirmVersionUpCU980ViewModel reads the same ItemIDs back.
            var itemDataList = new List<ViewItemData>();
            ViewItemData item;

            //CU980IP
            item = new ViewItemData();
            item.ItemID = ViewData.CU980_IPAddr;
            item.Value = _itemValue.CU980IPAddr;
            itemDataList.Add(item);

            //フォルダ指定（ファイル選択時のみ）
            item = new ViewItemData();
            item.ItemID = ViewData.CU980_RomFolder;
            item.Value = _itemValue.CU980FirmPath;
            itemDataList.Add(item);

            return itemDataList;
        }

        /// <summary>
        /// 品番バージョン不正用情報更新処理
        /// </summary>
        /// <param name="itemDataList">アイテムデータリスト</param>
        public void SetItemData_FirmVersionUpCU980ViewModel(List<ViewItemData> itemDataList)
        {
            // Unrecognised ItemIDs are ignored. Both recognised values are cast to string, so a
            // non-string Value throws InvalidCastException, while null is stored as null.
            foreach (ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    //CU980IPアドレス
                    case ViewData.CU980_IPAddr:
                        _itemValue.CU980IPAddr = (string)itemData.Value;
                        break;
                    //フォルダ指定（ファイル選択時のみ）
                    case ViewData.CU980_RomFolder:
                        _itemValue.CU980FirmPath = (string)itemData.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// モデル作成（ファームバージョンアップ）
        /// </summary>
        public FirmVerupCU980Model MakeFirmVerupCU980Model()
        {
            string workLogOutDir = Path.Combine(OptionData.OutputDirPath, "WorkLog", DateTime.Now.ToString("yyyyMMdd"));
            FirmVerupCU980Model model = new FirmVerupCU980Model();
            // The console's own address in _itemValue.MyIPAddr is turned into text with
            // ConvertIp.ToString and passed after the target IP and firmware path.
            model.InitializeFirmVerupCU980(_itemValue.CU980IPAddr, _itemValue.CU980FirmPath, ConvertIp.ToString(_itemValue.MyIPAddr));

            return model;
        }

        /// <summary>
        /// CU980ファームアップ結果メッセージ取得
        /// </summary>
        /// <param name="resultID">結果ID</param>
        /// <returns>メッセージ文</returns>
        public string GetCU980ResultMessage(int resultID)
        {
            string message = string.Empty;
            // Any resultID other than the five listed yields an empty string, so an empty message
            // means the ID was not recognised.
            switch (resultID)
            {
                case (int)Define.CU980FirmVerupResultId.Success:
                    message = WordCtrl.GetWord(11150001);
                    break;
                case (int)Define.CU980FirmVerupResultId.Failed_I_O_ERROR:
                    message = WordCtrl.GetWord(11150106);
                    break;
                case (int)Define.CU980FirmVerupResultId.Failed_UnzipError:
                    message = WordCtrl.GetWord(11150107);
                    break;
                case (int)Define.CU980FirmVerupResultId.Failed_Close:
                    message = WordCtrl.GetWord(11150108);
                    break;
                case (int)Define.CU980FirmVerupResultId.Failed:
                    message = WordCtrl.GetWord(11150105);
                    break;
            }
            return message;
        }

        /// <summary>
        /// ファームファイルパス存在チェック
        /// </summary>
        /// <returns>ファーム存在結果</returns>
        public bool IsExistsCU980Firm()
        {
            // File.Exists returns false for a null, empty or missing path and for a directory, so
            // selecting a folder instead of a file fails this check.
            return File.Exists(_itemValue.CU980FirmPath);
        }

        #endregion

        #region ファーム自動ダウンロード

        /// <summary>
        /// ファーム保存ディレクトリパスを取得
        /// </summary>
        /// <returns>ファーム保存ディレクトリパス</returns>
        public string GetFirmDownloadPath()
        {
            // Every download path here is rooted in this folder under OptionData.OutputDirPath:
            // the zip targets, the folder scan and the download model.
            return Path.Combine(OptionData.OutputDirPath, "#FirmWare");
        }

        /// <summary>
        /// モデル作成（ファーム自動ダウンロード）
        /// </summary>
        /// <param name="devList">ファーム自動ダウンロード処理対象機器リスト</param>
        /// <param name="cancelTokenSrc">キャンセルトークン</param>
        /// <returns></returns>
        public FirmDownloadModel MakeFirmDownloadModel(List<TargetDeviceInfo> devList, System.Threading.CancellationTokenSource cancelTokenSrc)
        {
            // The folder is created on demand, so the download model always receives an existing
            // directory.
            string path = GetFirmDownloadPath();
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // Each device's FirmwarePath2 becomes its local save path: the text after the last '/'
            // of FirmwarePath1 joined to the folder. For example, "a/b/fw_1.zip" gives "fw_1.zip"
            // inside the folder. With no '/', LastIndexOf gives -1 and the whole FirmwarePath1 is
            // used as the file name.
            foreach (TargetDeviceInfo info in devList)
            {
                //ZIPファイル名を取得
                int urlPos = info.FirmwarePath1.LastIndexOf('/');
                string firmFilename = info.FirmwarePath1.Substring(urlPos + 1);
                info.FirmwarePath2 = Path.Combine(path, firmFilename);
            }

            FirmDownloadModel model = new FirmDownloadModel();
            // The device list, the parallel count from the options and the cancellation source are
            // handed over first. The folder and the IsRecFirmNameAddUX setting follow.
            model.InitializeBasic(devList, _optionData.ParallelCnt, cancelTokenSrc);
            model.InitializeFirmDownload(path, _itemValue.IsRecFirmNameAddUX);

            return model;
        }

        /// <summary>
        /// ファーム自動ダウンロード処理対象機器リスト作成
        /// </summary>
        /// <param name="checkOnOnly">チェックボックスON機器のみ作成</param>
        /// <returns>ファーム自動ダウンロード処理対象機器リスト</returns>
        public List<TargetDeviceInfo> MakeFirmDownloadDevList(bool checkOnOnly = false)
        {
            // Returns one TargetDeviceInfo for each device whose current version has a newer
            // catalogue entry. With checkOnOnly, the candidates are the IDs in _dispDevIDList
            // whose CHECKED value is true; otherwise every device in DevDataDic is considered.
            List<TargetDeviceInfo> devList = new List<TargetDeviceInfo>();

            List<int> devIDList = new List<int>();
            if (checkOnOnly)
            {
                devIDList.AddRange(_dispDevIDList.ToArray());
            }
            else
            {
                devIDList.AddRange(DevDataDic.Keys.ToArray());
            }

            foreach (int devID in devIDList)
            {
                // Each candidate ID must be in DevDataDic; the indexer throws KeyNotFoundException
                // otherwise.
                DevSettingData features = DevDataDic[devID];

                object itemValue = null;
                if (checkOnOnly)
                {
                    //チェックボックスをONにした機器のみ抽出
                    features.GetItemValue(DevSettingData.DeviceProperty.CHECKED, ref itemValue);
                    if (!(bool)itemValue)
                    {
                        continue;
                    }
                }
                //次ファーム情報取得
                features.GetItemValue(DevSettingData.DeviceProperty.ModelName, ref itemValue);
                string modelName = (string)itemValue;
                features.GetItemValue(DevSettingData.DeviceProperty.BeforeUpgradeFirmVer, ref itemValue);
                string nowVersion = (string)itemValue;
                // A device with an empty current version is never offered for download.
                if (nowVersion.Length > 0)
                {
                    if (features.ModelType == ModelSpCtrl.TypeNX)
                    {
                        // For NX_16CH and NX_1CH with UX_Flg set, the catalogue is searched under
                        // the model name plus "UX", e.g. "M" is looked up as "MUX". Because ug
                        // starts as false and a failed read short-circuits, the plain name is kept
                        // when the flag cannot be read.
                        if (features.ModelNo == (int)ModelSpCtrl.NX_16CH || 
                            features.ModelNo == (int)ModelSpCtrl.NX_1CH)
                        {
                            object ug = false;
                            if (features.GetItemValue(DevSettingData.DeviceProperty.UX_Flg, ref ug) &&
                                (bool)ug)
                            {
                               modelName += "UX";
                            }
                        }
                    }

                    //自機器最新ファームあるか
                    if (_firmVerData.SearchLatestFirmInfo(modelName, nowVersion) != null)
                    {
                        // Only the existence of a newer entry matters here. Target version and
                        // paths are worked out in MakeFirmDownloadDevDispList.
                        devList.Add(MakeTargetDeviceInfo(features));
                    }
                }
            }
            return devList;
        }

        /// <summary>
        /// 画面一覧作成用ファーム自動ダウンロード処理対象機器リスト作成
        /// </summary>
        /// <param name="devInfos">全ファーム自動ダウンロード処理対象機器リスト</param>
        /// <returns>画面一覧作成用ファーム自動ダウンロード処理対象機器リスト</returns>
        public List<TargetDeviceInfo> MakeFirmDownloadDevDispList(List<TargetDeviceInfo> devInfos)
        {
            // Groups the candidate devices by model name plus current version and gives one
            // display row per group with target version, URI, local zip path and download state.
            // It adds extra rows for intermediate firmware whose zip is missing. As a side effect,
            // DeviceFirmDownloadFolderErr is set on devices whose relevant row is in
            // State_FirmInfoGeted or State_RequestUnprocessing.
            List<TargetDeviceInfo> retInfos = new List<TargetDeviceInfo>();
            string firmDownloadDir = GetFirmDownloadPath();
            Dictionary<string, TargetDeviceInfo> unitInfos = new Dictionary<string, TargetDeviceInfo>();
            TargetDeviceInfo unitInfo = null;

            //Firm保存Dirにある全ファイル
            List<string> fileList = Utility.FileListUp(firmDownloadDir);

            //全データ取得
            foreach (DevSettingData features in DevDataDic.Values)
            {
                // The flag is cleared on every device first, so only devices handled in this pass
                // can end up flagged.
                features.SetItemValue(DevSettingData.DeviceProperty.DeviceFirmDownloadFolderErr, false);
            }

            //ファーム保存DirにあるファームをDLして、メッセージを出す
            foreach (TargetDeviceInfo info in devInfos)
            {
                DevSettingData features = null;
                // An entry whose Id is not in DevDataDic adds no row and is not counted.
                if (DevDataDic.ContainsKey(info.Id))
                {
                    features = DevDataDic[info.Id];

                    string key = string.Format("{0}{1}", info.ModelName, info.Version);
                    // The first device of a group creates the row with Quantity 1 and goes on to
                    // the firmware lookup. Later devices of that group only raise Quantity and are
                    // flagged from the group row's current State. Three devices of one group
                    // therefore give one row with Quantity 3.
                    if (!unitInfos.ContainsKey(key))
                    {
                        unitInfo = new TargetDeviceInfo();
                        unitInfo.ModelName = info.ModelName;
                        unitInfo.Version = info.Version;
                        unitInfo.Quantity = 1;
                        unitInfos.Add(key, unitInfo);
                    }
                    else
                    {
                        //台数をプラス１
                        unitInfos[key].Quantity++;

                        if (unitInfos[key].State == (int)Define.FirmDLState.State_FirmInfoGeted ||
                            unitInfos[key].State == (int)Define.FirmDLState.State_RequestUnprocessing)
                        {
                            
                            features.SetItemValue(DevSettingData.DeviceProperty.DeviceFirmDownloadFolderErr, true);
                        }
                        continue;
                    }

                    //自機器最新ファーム情報
                    FirmInfoData latestFirmInfo = _firmVerData.SearchLatestFirmInfo(unitInfo.ModelName, unitInfo.Version);
                    // For DevType 0 NX_16CH or NX_1CH devices with IsUxFlg, the UX catalogue
                    // result replaces the plain one, even when the UX result is null.
                    if (info.DevType == 0)
                    {
                        if (info.ModelNo == (int)ModelSpCtrl.NX_16CH ||
                            info.ModelNo == (int)ModelSpCtrl.NX_1CH)
                        {
                            if (info.IsUxFlg)
                            {
                                latestFirmInfo = _firmVerData.SearchLatestFirmInfo(unitInfo.ModelName + "UX", unitInfo.Version);
                            }
                        }
                    }

                    // When no newer firmware is found, the group row stays in unitInfos with no
                    // State or paths and is not returned. Further devices of the group then only
                    // raise its Quantity.
                    if (latestFirmInfo != null)
                    {
                        unitInfo.AfterVersion = latestFirmInfo.FwVersion;
                        unitInfo.FirmwarePath1 = latestFirmInfo.FwUri;
                        unitInfo.FirmwarePath2 = MakeUriToZipPath(latestFirmInfo.FwUri, firmDownloadDir);
						unitInfo.FirmwarePath3 = latestFirmInfo.FirmID;

                        //ファイル名に「.zip」が無ければ付加する。
                        if (!Path.GetFileName(unitInfo.FirmwarePath2).Contains(".zip"))
                        {
                            // For example, a URI ending in "fw_100" gives "fw_100.zip", so the
                            // existence check below looks for the zip file.
                            unitInfo.FirmwarePath2 = unitInfo.FirmwarePath2 + ".zip";
                        }

                        // State_FirmInfoGeted means the zip is already in the folder and no
                        // message is shown. Otherwise the row asks for a download with the
                        // INF_SETTING_FIRM_DL_27 message.
                        if (File.Exists(unitInfo.FirmwarePath2))
                        {
                            unitInfo.State = (int)Define.FirmDLState.State_FirmInfoGeted;
                            unitInfo.Message = string.Empty;
                        }
                        else
                        {
                            //保存先にzipファイルが存在しない場合
                            unitInfo.State = (int)Define.FirmDLState.State_RequestUnprocessing;
                            unitInfo.Message = WordCtrl.GetWord((int)WORDID.INF_SETTING_FIRM_DL_27);
                        }

                        // The row is added before the checks below. Because the same object is
                        // referenced, those checks can still change its State and Message.
                        retInfos.Add(unitInfo);

                        //Uniphier FlashMemory容量エラー対応（V999ファーム有無確認）
                        int uniphier9999State = -1;
                        // Preinstall is required only when three conditions hold: the two-step
                        // check returns 2, uniphier9999State comes back 0, and
                        // SearchV999FWFileName finds no matching file in the folder. The row's
                        // state is then replaced and the intermediate-version walk is skipped.
                        if (DeviceCtrl.FirmUploadTwoStepModelContentCheck(info, ref uniphier9999State) == 2 &&
                        uniphier9999State == 0
                        && !SearchV999FWFileName(Path.GetFileNameWithoutExtension(unitInfo.FirmwarePath2), fileList)
                        )
                        {
                            //Uniphierプリインストールファームが必要な場合
                            unitInfo.State = (int)Define.FirmDLState.State_RequestUniphierPreinstall;
                            unitInfo.Message = WordCtrl.GetWord((int)WORDID.INF_SETTING_FIRM_DL_30);
                        }
                        else
                        {
                            //Ver中継ファームのチェック
                            //MinimalfwVersion項目から検索
                            FirmInfoData fi = latestFirmInfo;   //新ファーム
                            // Walks the chain of minimum versions: while the current target has a
                            // MinimalfwVersion that IsNeedMiddleFW says is needed first, that
                            // version's catalogue entry becomes the next step. Each step whose zip
                            // is missing becomes a row keyed by model plus the step's version,
                            // with Version left as the device's version and AfterVersion set to
                            // the step's. A row that already exists just gains Quantity, and steps
                            // whose zip is present add nothing.
                            while (fi != null &&
                                    fi.MinimalfwVersion.Length > 0 &&
                                    _firmVerData.IsNeedMiddleFW(unitInfo.Version, fi.MinimalfwVersion))
                            {
                                fi = _firmVerData.SearchVerMatchFWFirmInfo(unitInfo.ModelName, fi.MinimalfwVersion);
                                if (fi == null)
                                {
                                    // A step with no catalogue entry ends the walk, and no earlier
                                    // versions are examined.
                                    break;
                                }

                                //URIからzipファイルパスを作成
                                string firmwarePath2 = MakeUriToZipPath(fi.FwUri, firmDownloadDir);
                                if (!File.Exists(firmwarePath2))
                                {
                                    key = string.Format("{0}{1}", unitInfo.ModelName, fi.FwVersion);
                                    if (!unitInfos.ContainsKey(key))
                                    {
                                        TargetDeviceInfo newInfo = new TargetDeviceInfo();
                                        newInfo.ModelName = unitInfo.ModelName;
                                        newInfo.Version = unitInfo.Version;
                                        newInfo.AfterVersion = fi.FwVersion;
                                        newInfo.Quantity = 1;
                                        newInfo.FirmwarePath1 = fi.FwUri;
                                        newInfo.FirmwarePath2 = firmwarePath2;
                                        newInfo.FirmwarePath3 = fi.FirmID;
                                        newInfo.State = (int)Define.FirmDLState.State_RequestUnprocessing;
                                        newInfo.Message = WordCtrl.GetWord((int)WORDID.INF_SETTING_FIRM_DL_27);

                                        retInfos.Add(newInfo);

                                        unitInfos.Add(key, newInfo);
                                    }
                                    else
                                    {
                                        //台数をプラス１
                                        unitInfos[key].Quantity++;
                                    }
                                }
                            }

                            // key now names the last intermediate step whose zip was missing, or
                            // the group key when there was none. The device is flagged from that
                            // row's state.
                            if (unitInfos[key].State == (int)Define.FirmDLState.State_FirmInfoGeted ||
                            unitInfos[key].State == (int)Define.FirmDLState.State_RequestUnprocessing)
                            {
                                features.SetItemValue(DevSettingData.DeviceProperty.DeviceFirmDownloadFolderErr, true);
                            }

                        }
                    }
                }
            }

            return retInfos;
        }

        /// <summary>
        /// ファームダウンロード実行対象機器リスト作成
        /// </summary>
        /// <param name="devInfos">ファーム自動ダウンロード処理対象機器リスト</param>
        /// <returns>ファームダウンロード実行対象機器リスト</returns>
        public List<TargetDeviceInfo> MakeFirmDownloadDevList(List<TargetDeviceInfo> devInfos)
        {
            //ファーム保存DirにあるファームをDLして、メッセージを出す
            List<TargetDeviceInfo> retInfos = new List<TargetDeviceInfo>();
            // Reduces display rows to one download job per distinct zip file name among rows in
            // State_RequestUnprocessing. Rows that are already downloaded or that need the
            // preinstall package are dropped.
            Dictionary<string, TargetDeviceInfo> unitInfos = new Dictionary<string, TargetDeviceInfo>();
            // Job IDs start at 1000000 and rise by one per distinct file, so three files get
            // 1000000, 1000001 and 1000002.
            int uniqueId = 1000000;
            foreach (TargetDeviceInfo info in devInfos)
            {
                if (info.State == (int)Define.FirmDLState.State_RequestUnprocessing)
                {
                    // The first row for a file name is kept and later ones are skipped. Kept rows
                    // are the same objects as in devInfos, so their overwritten ModelName and Id
                    // also appear in the caller's list.
                    string fileName = Path.GetFileName(info.FirmwarePath2);
                    if (!unitInfos.ContainsKey(fileName))
                    {
                        info.ModelName = fileName;   //機器情報画面では未使用のため、ダウンロードファイル名を仮セットする
                        info.Id = uniqueId;       //機器情報画面では未使用のため、ユニークIDを仮セットする
                        retInfos.Add(info);
                        unitInfos.Add(fileName, info);
                        uniqueId++;
                    }
                }
            }
            return retInfos;
        }

        /// <summary>
        /// Takes the text after the last '/' of uri, or the whole uri if it has none, and joins it
        /// to saveDir. The file name is used unchanged.
        /// </summary>
        private string MakeUriToZipPath(string uri, string saveDir)
        {
            int pos = uri.LastIndexOf('/');
            string fileName = uri.Substring(pos + 1);
            return Path.Combine(saveDir, fileName);
        }

        /// <summary>
        /// Reports whether the folder listing already holds a non-zip entry whose name part after
        /// the first underscore starts with "999", for a model related to fileName. fileName must
        /// split on '_' into exactly two parts with a second part of at least three characters,
        /// e.g. "MODEL_123"; otherwise the method returns false at once.
        /// </summary>
        bool SearchV999FWFileName(string fileName, List<string> fileList)
        {
            bool ret = false;
            string[] divFileName = fileName.Split(new char[] { '_' });
            if (divFileName.Count() != 2)
            {
                return ret;
            }
            if (divFileName[1].Length < 3)
            {
                return ret;
            }

            int devType1 = -1;
            int modeltype1 = -1;
            // The model part is converted to a device type and model number. IsFriendFirmwareType
            // compares them with each listed entry's model number.
            DeviceInfoBasic.ChangeModelNo(divFileName[0], ref devType1, ref modeltype1);
            foreach (string file in fileList)
            {
                string[] div = file.Split(new char[] { '_' });
                // Entries with a .zip extension, in any letter case, are skipped, so only non-zip
                // entries can satisfy the check.
                if (Path.GetExtension(file).ToUpper() == ".ZIP")
                {
                    continue;
                }
                if (div.Count() < 2)
                {
                    continue;
                }
                int devType2 = -1;
                int modeltype2 = -1;
                DeviceInfoBasic.ChangeModelNo(div[0], ref devType2, ref modeltype2);
                if (DeviceCtrl.IsFriendFirmwareType((eSaDeviceKinds)devType1, modeltype1, modeltype2))
                {
                    // An entry like "MODEL_999x" counts. "MODEL_99" is too short and does not.
                    if (div[1].Length >= 3 && div[1].Substring(0, 3) == "999")
                    {
                        return true;
                    }
                }
            }

            return ret;
        }

        #endregion

        #region ファームバージョンデータ

        /// <summary>
        /// ファーム情報データを読込む
        /// </summary>
        public void LoadFirmVerData()
        {
            // The catalogue is loaded from FirmVerDataURL for the destination from
            // GetCountryDestination, but only when VersionUpCheck is on.
            if (_optionData.VersionUpCheck)
            {
                _firmVerData.Load(_itemValue.FirmVerDataURL, GetCountryDestination());
            }
        }

        #endregion

        #region フライアウトメッセージ

        /// <summary>
        /// フライアウトメッセージ別データ作成（ファーム自動ダウンロード）
        /// </summary>
        public List<ViewItemData> GetItemData_FlyoutMessage_NewFirm()
        {
            var itemDataList = new List<ViewItemData>();
            ViewItemData item;

            // Builds a single flyout item. The message ID is mapped to null, so it carries no
            // arguments, the control ID picks the button word, and EventID ViewData.FirmDownload
            // is the event tied to the button.
            FlyoutMessageCtrl flyMessageCtrl = new FlyoutMessageCtrl();
            flyMessageCtrl.Name = "firmDownload";

            var ctrlMessage = new Dictionary<int, object[]>();
            ctrlMessage.Add(13160006, null);   //「ファーム自動ダウンロード処理」
            flyMessageCtrl.CtrlMessageID = ctrlMessage;
            flyMessageCtrl.CtrlControlID = (int)WORDID.BTN_SETTING_FIRM_DL_1;  //「ダウンロード実行」
            flyMessageCtrl.EventID = ViewData.FirmDownload;
            flyMessageCtrl.MessageKind = (int)FlyoutMessageCtrl.FlyMessageType.UpdateMessage;
            item = new ViewItemData();
            item.ItemID = ViewData.FLYOUT;
            item.Value = flyMessageCtrl;
            itemDataList.Add(item);

            return itemDataList;
        }

        /// <summary>
        /// フライアウトメッセージ別データ作成（ファームバージョンアップ）
        /// </summary>
        public List<ViewItemData> GetItemData_FlyoutMessage_FirmVerUp()
        {
            var itemDataList = new List<ViewItemData>();
            ViewItemData item;

            FlyoutMessageCtrl flyMessageCtrl = new FlyoutMessageCtrl();
            // Uses the same Name as the download flyout but its own message, button, event and the
            // TreeMessage kind.
            flyMessageCtrl.Name = "firmDownload";

            var ctrlMessage = new Dictionary<int, object[]>();
            ctrlMessage.Add(13160013, null);   //「ファームバージョンアップ」
            flyMessageCtrl.CtrlMessageID = ctrlMessage;
            flyMessageCtrl.CtrlControlID = (int)WORDID.BTN_FIRM_VERSION_1;  //「バージョンアップ実行」
            flyMessageCtrl.EventID = ViewData.FirmVerUp;
            flyMessageCtrl.MessageKind = (int)FlyoutMessageCtrl.FlyMessageType.TreeMessage;
            item = new ViewItemData();
            item.ItemID = ViewData.FLYOUT;
            item.Value = flyMessageCtrl;
            itemDataList.Add(item);

            return itemDataList;
        }

        /// <summary>
        /// フライアウトメッセージ別データ作成（最新バージョンのセットアップファイルをダウンロードし、パッケージマネージャからアップデートする文言）
        /// </summary>
        public List<ViewItemData> GetItemData_FlyoutMessage_NewVersion()
        {
            // Returns null rather than an empty list when update checks are off or when
            // ProductVersionCheck returns true, so null means no notice is shown.
            if (!_optionData.VersionUpCheck)
                return null;

            var itemDataList = new List<ViewItemData>();
            ViewItemData item;

            string versionNumberOld = string.Empty;
            String versionNumberNew = string.Empty;
            if (ProductVersionCheck(ref versionNumberOld, ref versionNumberNew))
            {
                return null;
            }

            // The arguments for message 11150056 are passed in the order new version, then old.
            object[] obj = new object[] { versionNumberNew, versionNumberOld };
            // The new version is stored in _itemValue before UpdateNewToolVersionNotification is
            // called.
            _itemValue.ToolVer_New = versionNumberNew;

            FlyoutMessageCtrl flyMessageCtrl = new FlyoutMessageCtrl();
            flyMessageCtrl.Name = "toolDownload";

            UpdateNewToolVersionNotification();

            var ctrlMessage = new Dictionary<int, object[]>();
            ctrlMessage.Add(11150056, obj);
            flyMessageCtrl.CtrlMessageID = ctrlMessage;
            flyMessageCtrl.CtrlControlID = (int)WORDID.BTN_SETTING_FIRM_DL_1;  //「ダウンロード実行」
            flyMessageCtrl.EventID = ViewData.ToolDownload;
            flyMessageCtrl.MessageKind = (int)FlyoutMessageCtrl.FlyMessageType.ToolVerUp;
            item = new ViewItemData();
            item.ItemID = ViewData.FLYOUT;
            item.Value = flyMessageCtrl;
            itemDataList.Add(item);

            return itemDataList;
        }
        #endregion
    }
}
