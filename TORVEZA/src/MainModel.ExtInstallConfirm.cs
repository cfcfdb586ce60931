/*
 * Builds the confirmation grid for installing an extension app on the selected devices, and later
 * turns the rows the user checked back into an install list.
 * GetItemData_FirmConfirmViewForExtInstall expands each device into one or more rows (per device,
 * per product group or per checked channel). It sets each row's checkbox, state and message from a
 * version comparison, live device queries, the app count and the matching and restriction tables,
 * then sorts and packs the rows through DGDataManager. MakeExtInstallDevList decodes the grid row
 * Index values back to device ids. Both rely on the cached DevDataDic and the screen values in
 * _itemValue.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Main画面のModel部分
    /// </summary>
    public partial class MainModel
    {
        #region パブリック関数

        /// <summary>
        /// ソフトウェア更新ファイル確認対象の情報一覧を作成する
        /// </summary>
        /// <param name="devInfos">対象情報一覧</param>
        /// <returns></returns>
        public List<ViewItemData> GetItemData_FirmConfirmViewForExtInstall(List<TargetDeviceInfo> devInfos)
        {
            // Holds the grid content made by DGDataManager first, then the fixed screen settings
            // appended after it; the whole list is returned as the view payload.
            List<ViewItemData> items = new List<ViewItemData>();
            ViewItemData data;

            // ソフトウェア更新ファイル確認
            List<int> visibleColumnIDs = new List<int>();
            // Column identifiers that DGDataManager shows for this grid, passed in this order to
            // MakeDgData at the end.
            visibleColumnIDs.Add(403);
            visibleColumnIDs.Add(508);
            visibleColumnIDs.Add(408);
            visibleColumnIDs.Add(519);
            visibleColumnIDs.Add(457);
            visibleColumnIDs.Add(455);
            visibleColumnIDs.Add(451);
            visibleColumnIDs.Add(445);
            visibleColumnIDs.Add(440);
            visibleColumnIDs.Add(520);
            visibleColumnIDs.Add(458);
            visibleColumnIDs.Add(459);

            #region チャンネル処理
            // チャンネル一覧
            Dictionary<int, bool> _ChkCamDic = new Dictionary<int, bool>();
            // Keys 1 to 4 are channel numbers taken from the screen's four channel checkboxes. The
            // channel loop below numbers each value by its position, so the values must stay in
            // channel order.
            _ChkCamDic.Add(1, this._itemValue.ChkCamera1);
            _ChkCamDic.Add(2, this._itemValue.ChkCamera2);
            _ChkCamDic.Add(3, this._itemValue.ChkCamera3);
            _ChkCamDic.Add(4, this._itemValue.ChkCamera4);

            // Ids of devices whose cached settings carry the AI app install relay flag. Used after
            // sorting, and only when there is no AI relay selection.
            List<int> inst_relay_devids = new List<int>();

            // Stays null unless the screen has AI relay selections, and null skips both the relay
            // tally and the relay pass after sorting. Keyed by grid row Id, each entry holds the
            // max app count, the current count and how many rows plan a fresh install.
            Dictionary<int, Dictionary<Define.ExtAppInstallNumFlag, int>> aiRelayOtherExceptDuplicateDic = null;

            if (_itemValue.AiRelaySelectedList != null && _itemValue.AiRelaySelectedList.Count > 0)
            {
                aiRelayOtherExceptDuplicateDic = new Dictionary<int, Dictionary<Define.ExtAppInstallNumFlag, int>>();
            }


            // devInfos is replaced by this expanded list, so every later step works on the rows
            // built here and not on the caller's entries.
            List<TargetDeviceInfo> newInfos = new List<TargetDeviceInfo>();
            foreach (var item in devInfos)
            {
                TargetDeviceInfo clone = item.Clone();
                int devId = item.Id;
                // The indexer throws KeyNotFoundException if the id is not cached, so every
                // incoming id must be a plain device id found in DevDataDic.
                DevSettingData dev = DevDataDic[devId];

                object aiAplInstallRelayFlag = false;
                // The flag is read as an object, and only a boxed true counts; null or any other
                // value leaves the device out of inst_relay_devids.
                dev.GetItemValue(DevSettingData.DeviceProperty.AiAplInstallRelayFlag, ref aiAplInstallRelayFlag);
                if (aiAplInstallRelayFlag != null && aiAplInstallRelayFlag.Equals(true))
                {
                    inst_relay_devids.Add(devId);
                }

                // Single-channel models get exactly one row, whose display name is the plain model
                // name.
                if (!DeviceInfoBasic.IsModelMultiChannel((SystemAdmin.ModelCamera)dev.ModelNo))
                {
                    // チャンネルを持たない
                    clone.ModelName_Multi = clone.ModelName;
                    newInfos.Add(clone);
                }
                else
                {
                    // チャンネルチェック
                    object data1 = null;
                    string targetModelName = string.Empty;

                    // ProductType picks one of three multi-channel groups (see the inline
                    // comments). A match makes one whole-device row whose name gets a group label,
                    // and no per-channel rows are made. Boxed Equals matches only when the stored
                    // value is an int.
                    dev.GetItemValue(DevSettingData.DeviceProperty.ProductType, ref data1);
                    if (data1 != null)
                    {
                        if (data1.Equals(135) || data1.Equals(136) || data1.Equals(139) || data1.Equals(140) || data1.Equals(143) || data1.Equals(144))
                        {
                            // 1台で4ch
                            targetModelName = SharedInstance.Wording.GetWord(13600130);
                        }

                        if (data1.Equals(137) || data1.Equals(138) || data1.Equals(141) || data1.Equals(142) || data1.Equals(145) || data1.Equals(146) || data1.Equals(151) || data1.Equals(152) || data1.Equals(155) || data1.Equals(156))
                        {
                            // 1台で4ch Nwカメラ
                            targetModelName = SharedInstance.Wording.GetWord(13600129);
                        }

                        if (data1.Equals(165) || data1.Equals(166) || data1.Equals(167) || data1.Equals(168))
                        {
                            // 1台で8ch
                            targetModelName = SharedInstance.Wording.GetWord(13600134);
                        }
                    }

                    // For example, model "X" with group label "L" is shown as "X(L)".
                    if (!string.IsNullOrEmpty(targetModelName))
                    {
                        // 機種チェックは機種毎に1行表示
                        string modelNameCh = string.Format("{0}{1}{2}{3}"
                                                        , clone.ModelName
                                                        , "("
                                                        , targetModelName
                                                        , ")");
                        clone.ModelName_Multi = modelNameCh;
                        newInfos.Add(clone);
                    }
                    else
                    {
                        // チャンネルチェック
                        if (_ChkCamDic[1] || _ChkCamDic[2] || _ChkCamDic[3] || _ChkCamDic[4])
                        {
                            // チャンネルごとにリストに保持する
                            int chNum = 0;
                            // chNum is the channel position from 1 to 4. The loop stops once it
                            // passes dev.ChannelNum, so on a 2-channel device checks on channels 3
                            // and 4 are ignored.
                            foreach (var ch in _ChkCamDic.Values)
                            {
                                chNum++;
                                if (chNum > dev.ChannelNum)
                                {
                                    break;
                                }
                                if (ch)
                                {
                                    // ch１～４
                                    clone = item.Clone();
                                    // The row Id encodes the channel in the ten-thousands place.
                                    // Device 12 on channel 3 becomes 30012, and later steps
                                    // recover 12 with Id % 10000 and 3 with (Id % 100000) / 10000.
                                    // This round trip holds only while device ids stay below
                                    // 10000.
                                    int newId = devId + (chNum * 10000);
                                    string newModelName = string.Format("{0}{1}{2}{3}{4}{5}"
                                                                    , clone.ModelName
                                                                    , "("
                                                                    , SharedInstance.Wording.GetWord(11130005)
                                                                    , SharedInstance.Wording.GetWord(11130008)
                                                                    , chNum
                                                                    , ")");
                                    clone.Id = newId;
                                    clone.ModelName_Multi = newModelName;

                                    // Channel 1 keeps the device-level app info copied with the
                                    // clone. Channels 2 to 4 read per-channel info indexed from 0,
                                    // so channel 2 maps to index 0, 3 to 1 and 4 to 2.
                                    if (chNum > 1)
                                    {
                                        // KMS機能IDと現在の適用バージョン取得
                                        int extKind = -1;
                                        extKind = _itemValue.ExtInstSelExtKind;
                                        // The ext kind number chosen on the screen becomes the
                                        // string key compared with each app entry's ExtKind.
                                        string _extKind = this._extAppData.GetExtKind(extKind);
                                        int chNo = 0;
                                        switch (chNum)
                                        {
                                            case 2:
                                                chNo = 0;
                                                break;

                                            case 3:
                                                chNo = 1;
                                                break;

                                            case 4:
                                                chNo = 2;
                                                break;
                                        }
                                        clone.ChNo = chNo;
                                        object extList = null;
                                        // If several entries share the selected kind, the last one
                                        // wins. AfterVersion set here is overwritten from the file
                                        // path in the next phase.
                                        dev.GetItemValue(DevSettingData.DevicePropertyCh.ExtensionApplicationInformation, ref extList, chNo);
                                        if (extList != null)
                                        {
                                            foreach (ExtensionAppInfo extInfo in (ExtensionAppInfo[])extList)
                                            {
                                                if (extInfo.ExtKind == _extKind)
                                                {
                                                    clone.KMS_FuncID = extInfo.FuncId;
                                                    clone.VersionExt = extInfo.AplVersion;
                                                    clone.AfterVersion = extInfo.AplVersion;
                                                    clone.RegKey = extInfo.RegistrationKey;
                                                }
                                            }
                                        }
                                    }
                                    newInfos.Add(clone);
                                }
                            }
                        }
                    }
                }
            }
            // From here on, devInfos holds the expanded rows, whose Ids may carry the channel
            // offset.
            devInfos = newInfos;
            #endregion

            #region ソフトウェアファイル確認
            // Remembers model names already seen, so that a later row of the same multi-channel
            // model can count one pending install (assistCh) on top of the installed apps.
            Dictionary<string, string> dupulicateModels = new Dictionary<string, string>();
            foreach (TargetDeviceInfo clone in devInfos)
            {
                int assistCh = 0;
                // AfterVersion comes from the file found at FirmwarePath1. An empty path means no
                // usable file and leads to the final else branch.
                clone.AfterVersion = this.GetVerFromExt(clone.FirmwarePath1);
                if (string.IsNullOrEmpty(clone.FirmwarePath1) == false)
                {
                    // An empty VersionExt means the app is not yet on this row, so the row is a
                    // fresh install (insFlag true). A non-empty one means an update or a
                    // reinstall.
                    bool insFlag = true;

                    if (clone.VersionExt.Length > 0)
                    {
                        insFlag = false;
                    }

                    clone.InstallFlg = insFlag;

                    // アップグレードかどうかチェック
                    VerClass nowVer = new VerClass();
                    nowVer.SetVerStr(clone.VersionExt);
                    VerClass newVer = new VerClass();
                    newVer.SetVerStr(clone.AfterVersion);

                    // 現在のファームよりファイルのファームが古いかチェック
                    if (nowVer < newVer)
                    {
                        // アップグレード
                        clone.CheckBox = true;
                        clone.State = Define.DataGridState.ENABLED;
                        clone.Message = string.Empty;
                    }
                    else if (nowVer == newVer)
                    {
                        // Same Version
                        clone.CheckBox = false;
                        clone.State = Define.DataGridState.SKIP;
                        clone.Message = this.WordCtrl.GetWord(13600353);
                        continue;
                    }
                    else
                    {
                        // ダウングレード
                        clone.CheckBox = false;
                        clone.State = Define.DataGridState.ENABLED;
                        clone.Message = string.Empty;
                    }

                    // AI対応のアプリがインストールされているか確認
                    bool result = false;
                    bool result2 = false;

                    // Live queries to the device: first whether it reports installed extension
                    // apps, then whether it is at its app limit. A failed limit query ends work on
                    // the row with the state set above.
                    DeviceCtrl.IsIncludeExtAppResponse(clone.IpAddress, clone.HttpPort, clone.UserName, clone.Password, ref result);
                    if (result)
                    {
                        if (!DeviceCtrl.IsSuccess(DeviceCtrl.IsInstalledMaxAppNumber(clone.IpAddress, clone.HttpPort, clone.UserName, clone.Password, ref result2)))
                        {
                            continue;
                        }
                        // A full device blocks only a fresh install; an update of an installed app
                        // goes on to the checks below.
                        if (result2)
                        {
                            if (insFlag == true)
                            {
                                clone.CheckBox = false;
                                clone.State = Define.DataGridState.SKIP;
                                clone.Message = this.WordCtrl.GetWord(13600304);
                                continue;
                            }
                        }
                    }

                    // アプリ機能一覧取得
                    List<ExtensionAppInfo> appInfoList = new List<ExtensionAppInfo>();
                    string extAppName = string.Empty;
                    int aplCnt = 0;
                    // Fills appInfoList from cached settings and counts the apps that have a
                    // version. extAppName becomes the ExtKind of the entry whose FuncId matches
                    // the row's KMS_FuncID.
                    bool finded = this.CountAppInstalledDevice(clone, ref appInfoList, ref aplCnt, ref extAppName);

                    // For multi-channel models the count covers every extra channel too. Channels
                    // 2..ChannelNum are read with indexes 0..ChannelNum-2 and summed into aplCnt.
                    // The channel whose index equals the row's ChNo supplies the app list and name
                    // used by the matching check.
                    if (DeviceInfoBasic.IsModelMultiChannel((SystemAdmin.ModelCamera)clone.ModelNo))
                    {
                        if (dupulicateModels.ContainsKey(clone.ModelName))
                        {
                            if (insFlag)
                            {
                                assistCh = 1;
                            }
                        }
                        else
                        {
                            dupulicateModels.Add(clone.ModelName, clone.ModelName);
                        }

                        int devId = clone.Id;
                        devId = devId % 10000;
                        // For example, a 4-channel device gives num 3, so indexes 0, 1 and 2 are
                        // read.
                        int num = DevDataDic[devId].ChannelNum - 1;
                        for (int i = 0; i < num; i++)
                        {
                            List<ExtensionAppInfo> appInfoListMulti = new List<ExtensionAppInfo>();
                            int aplCntMulti = 0;
                            string extAppNameMulti = string.Empty;

                            CountAppInstalledDeviceMulti(clone, ref appInfoListMulti, ref aplCntMulti, ref extAppNameMulti, i);

                            aplCnt += aplCntMulti;

                            if (clone.ChNo == i)
                            {
                                appInfoList = appInfoListMulti;
                                extAppName = extAppNameMulti;
                            }
                        }
                        // assistCh is 1 only for a repeated model-name row doing a fresh install,
                        // so the earlier row's planned install counts against the limit.
                        aplCnt += assistCh;
                    }

                    // 機能一覧に該当機種のアプリ最大数を照合 
                    string extKind = string.Empty;
                    int maxAplCount = 0;

                    // Looks up the model's ext kind and max app count. If the model is not in the
                    // match table, the row keeps the state set by the version check.
                    if (this._extAppMatchDeviceData.FindModelFromMatchDeviceData(clone.ModelNo, ref extKind, ref maxAplCount))
                    {
                        // 製品ごとにアプリ適用可能外か（アプリが適用されているか）
                        // 拠点1台で複数Chがある場合は、拠点1台で1Chあたりの最大アプリ適用数は00 or 01 or 02 なので、ここでもチェックする

                        if(DeviceInfoBasic.IsModelMultiChannel((SystemAdmin.ModelCamera)clone.ModelNo) )
                        {
                            int devId = clone.Id;
                            devId = devId % 10000;
                            DevSettingData dev = DevDataDic[devId];

                            object product = null;
                            // 複数chの機種はChanel当たりの 最大外部アプリ数が異なるため、ここで機種区分を変換

                            // proct Type による チャンネル数チェック
                            dev.GetItemValue(DevSettingData.DeviceProperty.ProductType, ref product);

                            if (product!=null)
                            {
                                if (product.Equals(137) || product.Equals(138) || product.Equals(141) || product.Equals(142) || product.Equals(145) || product.Equals(146) || product.Equals(151) || product.Equals(152) || product.Equals(155) || product.Equals(156))
                                {
                                    // 4chカメラ
                                    extKind = "11";
                                }
                                if (product.Equals(135) || product.Equals(136) || product.Equals(139) || product.Equals(140) || product.Equals(143) || product.Equals(144) )
                                {
                                    // 4chレコーダ
                                    extKind = "10";
                                }
                                if (product.Equals(165) || product.Equals(166) || product.Equals(167) || product.Equals(168))
                                {
                                    // 8chレコーダ
                                    extKind = "11";
                                }

                            }


                        }

                        // The device is at its limit once the counted apps reach the max. With a
                        // max of 2, a count of 1 goes on and a count of 2 gets the limit message
                        // below. result is reused here to hold that outcome.
                        if (aplCnt < maxAplCount)
                        {
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }

                        // Rows go on when they are below the limit, and updates of installed apps
                        // go on even at the limit.
                        if ((result == false) || (insFlag == false))
                        {
                            // マルチAIセレクトアプリのインストール数を集計
                            if (aiRelayOtherExceptDuplicateDic != null)
                            {
                                // Only fresh installs are tallied. The first row for an Id stores
                                // the max and current counts with one planned install, and each
                                // later row with the same Id adds one. This tally drives the relay
                                // limit check after sorting.
                                if (insFlag == true)
                                {
                                    if (!aiRelayOtherExceptDuplicateDic.ContainsKey(clone.Id))
                                    {
                                        aiRelayOtherExceptDuplicateDic[clone.Id] = new Dictionary<Define.ExtAppInstallNumFlag, int>
                                                                                        {
                                                                                        { Define.ExtAppInstallNumFlag.AplMaxNum, maxAplCount },
                                                                                        { Define.ExtAppInstallNumFlag.AplCurNum, aplCnt },
                                                                                        { Define.ExtAppInstallNumFlag.AplInsNum, 1 }
                                                                                        };
                                    }
                                    else
                                    {
                                        aiRelayOtherExceptDuplicateDic[clone.Id][Define.ExtAppInstallNumFlag.AplInsNum] += 1;
                                    }
                                }
                            }

                            // 現在適用数 < 最大アプリ適用数の場合は続行
                            int wording = 0;
                            int aplTiekiFlag = 0;
                            // The matching table decides from the installed apps, the ext kind and
                            // the app name. Its flag sets the row: 0 is skip and unchecked, 1 is
                            // enabled and checked, 2 is enabled and unchecked, and any other value
                            // leaves the row as it is. A positive wording id becomes the message;
                            // otherwise the message is cleared. If the check returns false, none
                            // of this runs.
                            if (this._extMatchData.AplMatchingCheck(appInfoList, extKind, extAppName, ref wording, ref aplTiekiFlag))
                            {
                                switch (aplTiekiFlag)
                                {
                                    case 0:
                                        clone.CheckBox = false;
                                        clone.State = Define.DataGridState.SKIP;
                                        break;

                                    case 1:
                                        clone.CheckBox = true;
                                        clone.State = Define.DataGridState.ENABLED;
                                        break;

                                    case 2:
                                        clone.CheckBox = false;
                                        clone.State = Define.DataGridState.ENABLED;
                                        break;
                                }
                                if (wording > 0)
                                {
                                    clone.Message = this.WordCtrl.GetWord(wording);
                                }
                                else
                                {
                                    clone.Message = string.Empty;
                                }

                                // プリインストールアプリ再インストール不可、ダウングレード制限判定
                                string infoStr = string.Empty;
                                // The restriction table runs second, so its flag and message
                                // override the matching result. It compares the file version with
                                // the device's Version.
                                if (_extAppRestrictData.AplRestrictMatchingCheck(extKind, clone.AfterVersion, clone.Version, extAppName, ref wording, ref infoStr, ref aplTiekiFlag))
                                {
                                    switch (aplTiekiFlag)
                                    {
                                        case 0:
                                            clone.CheckBox = false;
                                            clone.State = Define.DataGridState.SKIP;
                                            break;

                                        case 1:
                                            clone.CheckBox = true;
                                            clone.State = Define.DataGridState.ENABLED;
                                            break;

                                        case 2:
                                            clone.CheckBox = false;
                                            clone.State = Define.DataGridState.ENABLED;
                                            break;
                                    }
                                    if (wording > 0)
                                    {
                                        double dataTemp = 0;
                                        // If the extra info parses as a number, it fills the
                                        // message placeholder with two decimals, so "1.5" becomes
                                        // "1.50"; otherwise the message is shown as it is.
                                        if (double.TryParse(infoStr, out dataTemp))
                                        {
                                            clone.Message = string.Format(this.WordCtrl.GetWord(wording), dataTemp.ToString("0.00"));
                                        }
                                        else
                                        {
                                            clone.Message = this.WordCtrl.GetWord(wording);
                                        }
                                    }
                                    else
                                    {
                                        clone.Message = string.Empty;
                                    }
                                }

                                // The version outcome is applied last, so a row with a newer
                                // installed version stays unchecked whatever the tables set.
                                if (nowVer > newVer)
                                {
                                    clone.CheckBox = false;
                                }
                                else if (nowVer == newVer)
                                {
                                    clone.CheckBox = false;
                                    clone.State = Define.DataGridState.SKIP;
                                    clone.Message = this.WordCtrl.GetWord(13600353);
                                }
                            }
                        }
                        else
                        {
                            // 適用上限に達している
                            clone.CheckBox = false;
                            clone.State = Define.DataGridState.SKIP;
                            clone.Message = this.WordCtrl.GetWord(13600304);
                        }
                    }
                }
                else
                {
                    // ファイルが確認できない場合
                    if (clone.Result1 == true)
                    {
                        clone.CheckBox = false;
                        clone.State = Define.DataGridState.SKIP;
                        clone.Message = this.WordCtrl.GetWord(13600354);
                    }
                    else
                    {
                        // 通信エラー
                        clone.CheckBox = false;
                        clone.State = Define.DataGridState.SKIP;
                        clone.Message = this.WordCtrl.GetWord(13600355);
                    }
                }
            }

            // インストール対象があるもの、対象外はチェックボックス無しの順番で並び変える
            List<TargetDeviceInfo> sortedInfos = new List<TargetDeviceInfo>();

            // A stable three-way partition: checked rows first, then enabled unchecked rows, then
            // all others, each group keeping input order. Input S, C1, E1, C2 (skip, checked,
            // enabled, checked) gives C1, C2, E1, S. cntFlag1 and cntFlag2 are the sizes of the
            // first two groups, so their sum is where the next enabled row goes.
            int cntFlag1 = 0; //（対象) フラグの個数
            int cntFlag2 = 0; //（対象外);//フラグの個数

            foreach (var item in devInfos)
            {
                if (item.CheckBox == true) //対象
                {
                    if (cntFlag1 == sortedInfos.Count)
                    {
                        sortedInfos.Add(item);
                    }
                    else
                    {
                        sortedInfos.Insert(cntFlag1, item);
                    }
                    cntFlag1++;
                }
                else if (item.State == Define.DataGridState.ENABLED)
                {
                    int ind = cntFlag1 + cntFlag2;
                    if (ind == sortedInfos.Count)
                    {
                        sortedInfos.Add(item);
                    }
                    else
                    {
                        sortedInfos.Insert(ind, item);
                    }
                    cntFlag2++;
                }
                else
                {
                    sortedInfos.Add(item);
                }
            }

            // With AI relay selections present, each sorted row is cloned and checked again
            // against the tally. With none, only the message step for relay-flagged devices runs.
            if (aiRelayOtherExceptDuplicateDic != null)
            {
                int maxCnt = 0;
                int aplMax = 0;
                int aplCnt = 0;

                List<TargetDeviceInfo> newRelayInfos = new List<TargetDeviceInfo>();

                foreach (var item in sortedInfos)
                {
                    TargetDeviceInfo clone = item.Clone();

                    if (aiRelayOtherExceptDuplicateDic.ContainsKey(clone.Id))
                    {
                        aplMax = aiRelayOtherExceptDuplicateDic[clone.Id][Define.ExtAppInstallNumFlag.AplMaxNum];
                        int aplCur = aiRelayOtherExceptDuplicateDic[clone.Id][Define.ExtAppInstallNumFlag.AplCurNum];
                        aplCnt = aiRelayOtherExceptDuplicateDic[clone.Id][Define.ExtAppInstallNumFlag.AplInsNum];
                        // For example, a max of 3, a current count of 2 and two planned installs
                        // gives 4 > 3, so every row with this Id is skipped with the limit
                        // message.
                        if (aplCur + aplCnt > aplMax)
                        {
                            clone.CheckBox = false;
                            clone.State = Define.DataGridState.SKIP;
                            clone.Message = this.WordCtrl.GetWord(13600304);
                        }
                        else if (clone.CheckBox == true && clone.State == Define.DataGridState.ENABLED && _extAppData.GetExtAppSupportData(clone.ExtKind).IsAISceneChangeDetectionApp() && string.IsNullOrEmpty(clone.Message))
                        {
                            clone.Message = this.WordCtrl.GetWord(13602051);
                        }
                        else if (clone.CheckBox == true && clone.State == Define.DataGridState.ENABLED && _extAppData.GetExtAppSupportData(clone.ExtKind).IsRelayAppOnlyRelay())
                        {
                            // リレー転送のみ対象のもの　でインストール対象（チェックボックスあり）だったら、
                            // インストール対象から外して、アプリインストール上限で表示させる
                            clone.State = Define.DataGridState.NORMAL;
                        }
                    }

                    // Repeated Ids get a unique value by adding multiples of 100000 to the
                    // original. The second row with Id 30012 becomes 130012, and
                    // MakeExtInstallDevList strips this back with % 100000 and % 10000. maxCnt
                    // counts over the whole list, so the offset keeps growing across different
                    // Ids.
                    if (newRelayInfos.Any(v => v.Id == clone.Id))
                    {
                        maxCnt++;
                        clone.Id = item.Id + (maxCnt * 100000);
                    }

                    // Every sorted row is kept; only Ids, states and messages can change.
                    newRelayInfos.Add(clone);
                }

                sortedInfos = newRelayInfos;

            }
            else if (inst_relay_devids.Count > 0)
            {
                List<TargetDeviceInfo> newRelayInfos = new List<TargetDeviceInfo>();

                foreach (var item in sortedInfos)
                {
                    TargetDeviceInfo clone = item.Clone();

                    if (inst_relay_devids.Contains(clone.Id) && clone.CheckBox == true && clone.State == Define.DataGridState.ENABLED && _extAppData.GetExtAppSupportData(clone.ExtKind).IsAISceneChangeDetectionApp() && string.IsNullOrEmpty(clone.Message))
                    {
                        clone.Message = this.WordCtrl.GetWord(13602051);
                    }

                    newRelayInfos.Add(clone);

                }

                sortedInfos = newRelayInfos;
            }
            #endregion

            //AI BU/Failワーディング対応
            DGDataManager dgDataManager = new DGDataManager(false);
            // DGDataManager turns the sorted rows into grid items for the visible columns and
            // appends them to items. The fixed entries below follow them.
            dgDataManager.MakeDgData(visibleColumnIDs, sortedInfos, ref items);

            // Fixed screen settings follow. Each pairs an item id with a wording number, icon,
            // path, URL, list or value that the view reads.
            data = new ViewItemData();
            data.ItemID = 10413;
            data.Value = 13600351;
            items.Add(data);

            var modeIcon = new IconItemData("FirmExsists", null);
            data = new ViewItemData();
            data.ItemID = 10162;
            data.Value = modeIcon.Icon;
            items.Add(data);

            data = new ViewItemData();
            data.ItemID = 10119;
            data.Value = this._itemValue.ExtInstExtPath;
            items.Add(data);

            data = new ViewItemData();
            data.ItemID = 10120;
            data.Value = 13600352;
            items.Add(data);

            data = new ViewItemData();
            data.ItemID = 10164;
            data.Value = 13600356;
            items.Add(data);

            data = new ViewItemData();
            data.ItemID = 10165;
            data.Value = 3;
            items.Add(data);

            data = new ViewItemData();
            data.ItemID = 10166;
            data.Value = Visibility.Visible;
            items.Add(data);

            data = new ViewItemData();
            data.ItemID = 10167;
            data.Value = this._itemValue.ExtDownloadURL;
            items.Add(data);

            data = new ViewItemData();
            data.ItemID = 10168;
            data.Value = this._itemValue.FirmDownloadURL;
            items.Add(data);

            data = new ViewItemData();
            data.ItemID = 10169;
            data.Value = this._itemValue.FirmAiRelayURL;
            items.Add(data);

            data = new ViewItemData();
            data.ItemID = 10272;
            data.Value = this._itemValue.AiRelaySelectedList;
            items.Add(data);

            data = new ViewItemData();
            data.ItemID = 10271;
            data.Value = this._itemValue.AiRelayOtherExceptDuplicateList;
            items.Add(data);

            data = new ViewItemData();
            data.ItemID = 10289;
            data.Value = this._itemValue.AiRelaySelectedList;
            items.Add(data);

            return items;
        }

        /// <summary>
        /// 画面でチェックされた拡張アプリのインストール対象一覧を作成する
        /// </summary>
        /// <param name="devInfos"></param>
        /// <param name="dispDT"></param>
        /// <returns></returns>
        public List<TargetDeviceInfo> MakeExtInstallDevList(List<TargetDeviceInfo> devInfos, DataTable dispDT)
        {
            // Three maps keyed by plain device id: updateDic marks devices with any checked row,
            // chInstDic holds per-channel install flags for multi-channel models, and uniqueDev
            // holds the ext kinds checked for each device.
            Dictionary<int, bool> updateDic = new Dictionary<int, bool>();
            Dictionary<int, Dictionary<int, bool>> chInstDic = new Dictionary<int, Dictionary<int, bool>>();
            Dictionary<int, Dictionary<string, bool>> uniqueDev = new Dictionary<int, Dictionary<string, bool>>();

            foreach (DataRow row in dispDT.Rows)
            {
                //インストール(ｱﾌﾟﾘ・ﾌｧｰﾑ)対象　かつ　チェックが入っている情報を抽出する
                if ((bool)row[Define.DataGridColumnName.Check])
                {
                    int id = (int)row[Define.DataGridColumnName.Index];
                    string extStr = (string)row[Define.DataGridColumnName.AiRelayExtKindFlag];
                    // Index値が機器一覧に無い場合は AiRelayTargetIdFlag を使う
                    if(!DevDataDic.ContainsKey(id))
                    {
                        int aiRelayTargetIdFlag = (int)row[Define.DataGridColumnName.AiRelayTargetIdFlag];
                        if(aiRelayTargetIdFlag != id)
                            id = aiRelayTargetIdFlag;
                    }

                    // Strips the channel offset, so 30012 becomes 12. Ids of 100000 and above
                    // reduce the same way, since 100000 is a multiple of 10000.
                    if (id >= 10000)
                    {
                        id = id % 10000;
                    }
                    // Each checked ext kind is recorded once per device; a repeat of the same kind
                    // is ignored.
                    if(!uniqueDev.ContainsKey(id))
                    {
                        uniqueDev[id] = new Dictionary<string, bool> { { extStr, true } };
                    }
                    else if (!uniqueDev[id].ContainsKey(extStr))
                    {
                        uniqueDev[id].Add(extStr, true);
                    }

                    // DevDataDic[id] throws if the reduced id is not a cached device.
                    if (DeviceInfoBasic.IsModelMultiChannel((SystemAdmin.ModelCamera)DevDataDic[id].ModelNo))
                    {
                        // The channel comes from the original Index, not from the possibly
                        // replaced id: 130012 gives (130012 % 100000) / 10000 = 3. A whole-device
                        // row has no channel offset and gives 0, which is treated as channel 1.
                        int ch = ((int)row[Define.DataGridColumnName.Index] % 100000) / 10000;
                        if (ch == 0)
                        {
                            ch = 1;
                        }

                        Dictionary<int, bool> chDic = new Dictionary<int, bool>();
                        if (!chInstDic.ContainsKey(id))
                        {
                            // The channel's install flag is true only when the cell's value equals
                            // bool.TrueString.
                            chDic.Add(ch, row[Define.DataGridColumnName.InstallFlg].Equals(bool.TrueString));
                            chInstDic.Add(id, chDic);
                        }
                        else
                        {
                            chDic = chInstDic[id];
                            // A duplicate relay row names a channel already in the map.
                            chDic[ch] = row[Define.DataGridColumnName.InstallFlg].Equals(bool.TrueString);
                            chInstDic[id] = chDic;
                        }
                    }

                    if (!updateDic.ContainsKey(id))
                    {
                        updateDic.Add(id, true);
                    }
                }
            }

            List<TargetDeviceInfo> updInfos = new List<TargetDeviceInfo>();

            // Only caller entries whose Id is a plain device id can match, since the maps use
            // reduced ids. Matching entries are changed in place and returned.
            foreach (TargetDeviceInfo item in devInfos)
            {
                if (updateDic.ContainsKey(item.Id))
                {
                    if (chInstDic.ContainsKey(item.Id))
                    {
                        // TargetCh receives the per-channel map built above, for example {1: true,
                        // 3: false}.
                        item.TargetCh = chInstDic[item.Id];
                    }

                    // An entry whose own ExtKind was not checked for its device is left out, even
                    // if the device has other checked rows.
                    if(uniqueDev.ContainsKey(item.Id) && uniqueDev[item.Id].ContainsKey(item.ExtKind))
                    {
                        // チェックされた機器で、かつ対象のExtKindが選択されているもの
                        // 更新後のバージョンは確認画面と同じく見つかったファイル名から（確認画面が持つのは複製）
                        item.AfterVersion = this.GetVerFromExt(item.FirmwarePath1);
                        updInfos.Add(item);
                    }
                }
            }

            // The order follows devInfos, not the order of the grid.
            return updInfos;
        }
        #endregion

        #region プライベート関数

        /// <summary>
        /// 対象デバイスの拡張アプリインストール数を取得する
        /// </summary>
        /// <param name="devInfo"></param>
        /// <returns></returns>
        private bool CountAppInstalledDevice(TargetDeviceInfo devInfo, ref List<ExtensionAppInfo> appInfoList, ref int aplCount, ref string appName)
        {
            // Works only from cached settings and makes no device call. Returns false and leaves
            // the ref arguments unchanged when the device id is unknown.
            bool result = false;
            int devId = devInfo.Id;
            // Strips the channel offset, so channel rows read their device's cache.
            devId = devId % 10000;

            if (this.DevDataDic.ContainsKey(devId))
            {
                DevSettingData dev = this.DevDataDic[devId];
                object extInfo = null;
                dev.GetItemValue(DevSettingData.DeviceProperty.AplInstallNumAndETC, ref extInfo);
                // Appends to the caller's list rather than replacing it. Entries with an empty
                // AplVersion are listed but not counted. If several entries match the FuncId, the
                // last one sets appName.
                foreach (ExtensionAppInfo item in (ExtensionAppInfo[])extInfo)
                {
                    appInfoList.Add(item);

                    if (item.AplVersion.Length > 0)
                    {
                        aplCount++;
                    }

                    if (item.FuncId == devInfo.KMS_FuncID)
                    {
                        appName = item.ExtKind;
                    }
                }

                result = true;
            }

            return result;
        }
        #endregion

    }
}
