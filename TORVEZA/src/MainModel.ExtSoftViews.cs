/*
 * Builds the item lists that the extension-app screens exchange with this model, and reads back
 * the lists those screens return. Each GetItemData_ method packs ViewItemData entries keyed by
 * numeric item IDs, and the matching SetItemData_ method walks a returned list and copies only the
 * IDs it handles into _itemValue, _optionData or the device info. Combo lists come from
 * _extAppData.MakeExtAppComboList. The remembered selection is passed through
 * SetSelectExtKindDefault against that list and written back before it is sent. Device data is
 * read from DevDataDic, using the first entry of _dispDevIDList when no device is given. For the
 * edge-container flow, MekeParam_ExtEdgeContainerView fills each device's job parameters and
 * starts a progress count that GetExtModuleSpecificSettingTextSubMessage advances,
 * ExtModuleSpecificSetting_CompletedWork records each finished device, and
 * ResetErrDevCountExtModuleSpecificSettingProgress clears the counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;

using AcCommon = Lorvolin.Bus.AdminConsole.AcCommon;
using AcSettingCtrl = Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using AcWpfControl = Lorvolin.Bus.AdminConsole.AcWpfControl;
using AcProtocol = Lorvolin.Bus.AdminConsole.AcProtocol;
using Common = Lorvolin.Bus.AdminConsole.IProSetting.Common;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 中央処理部クラスです。
    /// </summary>
    public partial class MainModel
    {
        /// <summary>
        /// Looks up the device's settings under its Id reduced modulo 10000, so an Id of 20003 is
        /// looked up as 3. It reads the extension-app array for channel ch and appends every entry
        /// to appInfoList. aplCount grows once per entry with a non-empty AplVersion. appName takes
        /// the ExtKind of an entry whose FuncId equals devInfo.KMS_FuncID, and if several match,
        /// the last one wins. The ref values are only added to and never reset, so a caller can
        /// total them across several channels. Returns false, with all refs left as they were, when
        /// no settings exist under the reduced key.
        /// </summary>
        private bool CountAppInstalledDeviceMulti(AcCommon.TargetDeviceInfo devInfo, ref List<AcSettingCtrl.ExtensionAppInfo> appInfoList, ref int aplCount, ref string appName, int ch)
        {
            bool ret = false;
            int commonId = devInfo.Id % 10000;

            if (DevDataDic.ContainsKey(commonId))
            {
                AcSettingCtrl.DevSettingData devData = DevDataDic[commonId];

                object obj = null;
                devData.GetItemValue(AcSettingCtrl.DevSettingData.DevicePropertyCh.CH0_EXT_APP_INFO_BASICS, ref obj, ch);

                //個々のアプリを数える
                foreach (AcSettingCtrl.ExtensionAppInfo appInfo in ((AcSettingCtrl.ExtensionAppInfo[])obj))
                {
                    appInfoList.Add(appInfo);
                    if (0 < appInfo.AplVersion.Length)
                    {
                        aplCount++;
                    }
                    if (appInfo.FuncId == devInfo.KMS_FuncID)
                    {
                        appName = appInfo.ExtKind;
                    }
                }

                ret = true;
            }

            return ret;
        }

        /// <summary>設定項目データを取得（拡張ソフト等の取得）［拡張アプリソフト異常］</summary>
        /// <returns>取得したデータリスト</returns>
        /// <remarks>拡張アプリリスト取得処理で取得した情報を拡張アプリ異常の対象カメラに紐づけて展開</remarks>
        public List<AcWpfControl.ViewItemData> GetItemData_ExtSoftKeyIssueView()
        {
            List<AcWpfControl.ViewItemData> itemDataList = new List<AcWpfControl.ViewItemData>();

            AcWpfControl.ViewItemData itemData;

            /////////////////////////////////////////////////////////////////////
            // 拡張ソフト対応　拡張アプリコンボリスト取得
            /////////////////////////////////////////////////////////////////////
            List<AcWpfControl.ComboItemInfo> extAppList = _extAppData.MakeExtAppComboList((int)AcForms.Define.eExtAppEnableType.KeyIssue, (int)AcCommon.SharedInstance.CountryDestinationType, this.OptionData.Language);
            // The remembered key-issue selection is checked by SetSelectExtKindDefault against the
            // freshly built list, and the possibly adjusted value is stored back. This keeps item
            // 10247 below and later reads of ExtKeyIssueSelExtKind in agreement.
            int selExtKind = _itemValue.ExtKeyIssueSelExtKind;
            this.SetSelectExtKindDefault(ref selExtKind, extAppList);
            _itemValue.ExtKeyIssueSelExtKind = selExtKind;


            // 拡張APP選択状態の取得
            itemData = new AcWpfControl.ViewItemData();
            // 10247 carries the selected extension kind and 10248 the combo list.
            // SetItemData_ExtSoftKeyIssueView reads back only 10247.
            itemData.ItemID = 10247;
            itemData.Value = _itemValue.ExtKeyIssueSelExtKind;
            itemDataList.Add(itemData);

            // 拡張ソフト対応　拡張アプリコンボ設定
            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10248;
            itemData.Value = extAppList;
            itemDataList.Add(itemData);

            // 拡張アプリ影響機器取得
            itemData = new AcWpfControl.ViewItemData();
            // 10296 carries the table of affected devices for the key-issue app type. The other
            // screens send the same kind of table under 10297, 10288 and 10298.
            itemData.ItemID = 10296;
            itemData.Value = this.GetExtAppDic((int)AcForms.Define.eExtAppEnableType.KeyIssue);
            itemDataList.Add(itemData);


            return itemDataList;
        }

        /// <summary>設定項目データを設定（拡張ソフト等の設定）［拡張アプリソフト異常］</summary>
        /// <param name="itemDataList">設定よデータリスト</param>
        public void SetItemData_ExtSoftKeyIssueView(List<AcWpfControl.ViewItemData> itemDataList)
        {
            // Entries with other IDs, including the echoed combo list 10248, are passed over. The
            // 10247 value must be a boxed int, as the Get method supplies it.
            foreach (AcWpfControl.ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    // 拡張アプリ
                    case 10247:
                        _itemValue.ExtKeyIssueSelExtKind = (int)itemData.Value;
                        break;
                }
            }
        }

        /// <summary>設定項目データを取得（拡張ソフト等の取得）［拡張アプリ設定用認証情報認証情報］</summary>
        /// <returns>取得したデータリスト</returns>
        /// <remarks>拡張アプリリスト取得処理で取得した情報を拡張アプリ異常の対象カメラに紐づけて展開</remarks>
        public List<AcWpfControl.ViewItemData> GetItemData_ExtSoftKeyIssueLoginView()
        {
            List<AcWpfControl.ViewItemData> itemDataList = new List<AcWpfControl.ViewItemData>();

            AcWpfControl.ViewItemData itemData = new AcWpfControl.ViewItemData();

            itemData = new AcWpfControl.ViewItemData();
            // 10256 is always sent so the screen knows whether stored credentials are in use. The
            // user name (10254) and password (10255) follow only when that option is on.
            itemData.ItemID = 10256;
            itemData.Value = this.OptionData.ExtAuthUseContent;
            itemDataList.Add(itemData);

            if (this.OptionData.ExtAuthUseContent)
            {
                itemData = new AcWpfControl.ViewItemData();
                // ログイン屋名
                itemData.ItemID = 10254;
                // Stored credentials are kept encoded by _authMgr and are decoded here. The user
                // name goes to the view as a plain string.
                itemData.Value = _authMgr.DecodeUserPass(_authData.ExtKeyIssue.User);
                itemDataList.Add(itemData);

                // The decoded password is copied into a SecureString, so the view receives it in
                // that form. SetItemData_ExtSoftKeyIssueLoginView turns it back into a string with
                // ConvertToString.
                SecureString secureStr = new SecureString();
                SecureStringEx.AppendString(secureStr, _authMgr.DecodeUserPass(_authData.ExtKeyIssue.Password));

                itemData = new AcWpfControl.ViewItemData();
                // ログインパスワード
                itemData.ItemID = 10255;
                itemData.Value = secureStr;
                itemDataList.Add(itemData);
            }

            return itemDataList;
        }

        /// <summary>設定項目データを設定（拡張ソフト等の設定）［拡張アプリ設定用認証情報］</summary>
        /// <param name="devInfos">デバイス情報</param>
        /// <param name="itemDataList">設定よデータリスト</param>
        public void SetItemData_ExtSoftKeyIssueLoginView(ref List<AcCommon.TargetDeviceInfo> devInfos, List<AcWpfControl.ViewItemData> itemDataList)
        {
            // A null list leaves the devices, the option and the stored credentials unchanged.
            if (itemDataList == null)
            {
                return;
            }

            // Both start empty. A list without 10254 or 10255 therefore writes empty credentials
            // into the devices and, when the option is on, into the stored data.
            string user = string.Empty;
            string pass = string.Empty;

            foreach (AcWpfControl.ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    case 10254:
                        user = (string)itemData.Value;
                        break;
                    case 10255:
                        // 10255 must carry a SecureString. It is converted to a plain string here
                        // so it can be written to each device and encoded for storage below.
                        pass = SecureStringEx.ConvertToString((SecureString)itemData.Value);
                        break;
                    case 10256:
                        // _optionData is updated inside the loop, before the save decision further
                        // down is taken.
                        _optionData.ExtAuthUseContent = (bool)itemData.Value;
                        break;
                }
            }

            // Credentials go onto every passed device that has settings under its full Id,
            // whatever the option says. Devices without settings keep their previous values. The
            // list is passed by ref, but only its elements are changed.
            foreach (var devInfo in devInfos)
            {
                if (DevDataDic.ContainsKey(devInfo.Id))
                {
                    devInfo.UserName = user;
                    devInfo.Password = pass;
                }
            }

            // Only when the option is on are the values encoded through _authMgr and saved with
            // SaveAuthData. Otherwise the stored credentials keep their earlier contents.
            if (this.OptionData.ExtAuthUseContent)
            {
                _authData.ExtKeyIssue.User = _authMgr.EncodeUserPass(user);
                _authData.ExtKeyIssue.Password = _authMgr.EncodeUserPass(pass);
                SaveAuthData();
            }
        }

        /// <summary>設定項目データを取得（拡張ソフト等の取得）［拡張アプリ起動］</summary>
        /// <returns>取得したデータリスト</returns>
        /// <remarks>拡張アプリリスト取得処理で取得した情報を拡張アプリ異常の対象カメラに紐づけて展開</remarks>
        public List<AcWpfControl.ViewItemData> GetItemData_ExtSoftKeyEntryView()
        {
            List<AcWpfControl.ViewItemData> itemDataList = new List<AcWpfControl.ViewItemData>();

            AcWpfControl.ViewItemData itemData;

            /////////////////////////////////////////////////////////////////////
            // 拡張ソフト対応　拡張アプリコンボリスト取得
            /////////////////////////////////////////////////////////////////////
            List<AcWpfControl.ComboItemInfo> extAppList = _extAppData.MakeExtAppComboList((int)AcForms.Define.eExtAppEnableType.KeyEntry, (int)AcCommon.SharedInstance.CountryDestinationType, this.OptionData.Language);
            // Same reconciliation as the key-issue screen, but against the key-entry app list and
            // its own stored selection.
            int selExtKind = _itemValue.ExtKeyEntrySelExtKind;
            this.SetSelectExtKindDefault(ref selExtKind, extAppList);
            _itemValue.ExtKeyEntrySelExtKind = selExtKind;

            // 拡張APP選択状態の取得
            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10247;
            itemData.Value = _itemValue.ExtKeyEntrySelExtKind;
            itemDataList.Add(itemData);

            // 拡張ソフト対応　拡張アプリコンボ設定
            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10248;
            itemData.Value = extAppList;
            itemDataList.Add(itemData);

            // 拡張アプリ影響機器取得
            itemData = new AcWpfControl.ViewItemData();
            // The key-entry screen receives its affected-device table under 10297.
            itemData.ItemID = 10297;
            itemData.Value = this.GetExtAppDic((int)AcForms.Define.eExtAppEnableType.KeyEntry);
            itemDataList.Add(itemData);

            return itemDataList;
        }

        /// <summary>設定項目データを設定（拡張ソフト等の設定）［拡張アプリ起動］</summary>
        /// <param name="itemDataList">設定よデータリスト</param>
        public void SetItemData_ExtSoftKeyEntryView(List<AcWpfControl.ViewItemData> itemDataList)
        {
            foreach (AcWpfControl.ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    // 拡張アプリ
                    case 10247:
                        _itemValue.ExtKeyEntrySelExtKind = (int)itemData.Value;
                        break;

                }
            }
        }

        /// <summary>
        /// Builds a comma-joined list of display names for apps installed on device id whose FuncId
        /// appears in funcId. For funcId "1,2" with installed apps A (FuncId "2") and B (FuncId
        /// "3"), only A matches and the result is A's word alone. If both matched, the result would
        /// be "wordA,wordB" in the device's array order. IDs are compared exactly as split, so a
        /// space after a comma stays part of the ID. Returns an empty string when the device has no
        /// settings or nothing matches.
        /// </summary>
        private string GetAppNameByFuncId(int id, string funcId)
        {
            // funcIdは「1,2」の形で渡される。インストールされているアプリのFuncを見て一致したら影響機器に追加する。

            string split = ",";
            string[] funcIds = funcId.Split(char.Parse(split));

            string ret = string.Empty;
            if (DevDataDic.ContainsKey(id))
            {
                // Split always returns at least one element, so this test holds for any non-null
                // funcId.
                if (0 < funcIds.Length)
                {
                    // The name table is always taken from the key-entry app type, whichever screen
                    // calls this.
                    List<ExtAppSupportData> extApplist = this.GetExtAppDic((int)AcForms.Define.eExtAppEnableType.KeyEntry).Values.ToList();

                    AcSettingCtrl.DevSettingData devData = DevDataDic[id];

                    object obj = null;
                    // Reads the channel-less installed-app array, unlike
                    // CountAppInstalledDeviceMulti, which asks per channel.
                    devData.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.CH0_EXT_APP_INFO_BASICS, ref obj);

                    //個々のアプリを数える
                    foreach (AcSettingCtrl.ExtensionAppInfo appInfo in ((AcSettingCtrl.ExtensionAppInfo[])obj))
                    {
                        if (funcIds.Contains(appInfo.FuncId))
                        {
                            var extApp = extApplist.Where(x => x.ExtKind == appInfo.ExtKind).FirstOrDefault();
                            if (extApp == null)
                            {
                                // An installed app whose ExtKind is absent from the key-entry
                                // table adds nothing, not even a separator.
                                continue;
                            }
                            // AI処理中継アプリかどうかを判定する
                            if (extApp.IsAiProcessingRelayApp())
                            {
                                // AI relay apps get their name from GetAIRelayWord. All other apps
                                // use the shared wording table.
                                ret += extApp.GetAIRelayWord(extApp.WordId);
                            }
                            else
                            {
                                ret += AcCommon.SharedInstance.Wording.GetWord(extApp.WordId);
                            }
                            ret += split;
                        }
                    }
                    if (!string.IsNullOrEmpty(ret))
                    {
                        // Every name is followed by the separator, and the trailing one is cut off
                        // here, so "wordA,wordB," becomes "wordA,wordB".
                        ret = ret.Substring(0, ret.Length - split.Length);
                    }
                }
            }
            return ret;
        }

        /// <summary>設定項目データを取得（拡張ソフト等の取得）［拡張アプリ設定］</summary>
        /// <returns>取得したデータリスト</returns>
        /// <remarks>拡張アプリリスト取得処理で取得した情報を拡張アプリ異常の対象カメラに紐づけて展開</remarks>
        public List<AcWpfControl.ViewItemData> GetItemData_ExtSoftSettingView(bool onlyCmbItem = false)
        {
            List<AcWpfControl.ViewItemData> itemDataList = new List<AcWpfControl.ViewItemData>();

            AcWpfControl.ViewItemData itemData;

            /////////////////////////////////////////////////////////////////////
            // 拡張ソフト対応　拡張アプリコンボリスト取得
            /////////////////////////////////////////////////////////////////////
            List<AcWpfControl.ComboItemInfo> extAppList = _extAppData.MakeExtAppComboList((int)AcForms.Define.eExtAppEnableType.Setting, (int)AcCommon.SharedInstance.CountryDestinationType, this.OptionData.Language);
            int selExtKind = _itemValue.ExtSettingSelExtKind;
            this.SetSelectExtKindDefault(ref selExtKind, extAppList);
            _itemValue.ExtSettingSelExtKind = selExtKind;

            // With onlyCmbItem true, only the combo list 10248 is returned. The selection is still
            // reconciled and stored above.
            if (!onlyCmbItem)
            {
                // 拡張APP選択状態の取得
                itemData = new AcWpfControl.ViewItemData();
                itemData.ItemID = 10247;
                itemData.Value = _itemValue.ExtSettingSelExtKind;
                itemDataList.Add(itemData);
            }

            // 拡張ソフト対応　拡張アプリコンボ設定
            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10248;
            itemData.Value = extAppList;
            itemDataList.Add(itemData);

            return itemDataList;
        }

        /// <summary>設定項目データを設定（拡張ソフト等の設定）［拡張アプリ設定］</summary>
        /// <param name="itemDataList">設定よデータリスト</param>
        public void SetItemData_ExtSoftSettingView(List<AcWpfControl.ViewItemData> itemDataList)
        {
            foreach (AcWpfControl.ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    // 拡張アプリ
                    case 10247:
                        _itemValue.ExtSettingSelExtKind = (int)itemData.Value;
                        break;
                }
            }
        }


        /// <summary>
        /// Answers for the first displayed device only. A null or empty display list, a missing key
        /// or a null entry all give false.
        /// </summary>
        public bool IsSelectDevInfoSupportEdgeContainerEqualsOn()
        {
            if (this._dispDevIDList != null && this._dispDevIDList.Count > 0)
            {
                int devId = this._dispDevIDList[0];
                if (this.DevDataDic.ContainsKey(devId)
                    && this.DevDataDic[devId] != null)
                {
                    return this.DevDataDic[devId].IsSupportEdgeContainerEqualsOn();
                }
            }
            return false;
        }


        /// <summary>設定項目データを取得（拡張ソフト等の取得）［拡張アプリ削除］</summary>
        /// <returns>取得したデータリスト</returns>
        /// <remarks>拡張アプリリスト取得処理で取得した情報を拡張アプリ異常の対象カメラに紐づけて展開</remarks>
        public List<AcWpfControl.ViewItemData> GetItemData_ExtSoftUninstallView()
        {
            List<AcWpfControl.ViewItemData> itemDataList = new List<AcWpfControl.ViewItemData>();

            AcWpfControl.ViewItemData itemData;

            /////////////////////////////////////////////////////////////////////
            // 拡張ソフト対応　拡張アプリコンボリスト取得
            /////////////////////////////////////////////////////////////////////
            List<AcWpfControl.ComboItemInfo> extAppList = _extAppData.MakeExtAppComboList((int)AcForms.Define.eExtAppEnableType.UninstallAPP, (int)AcCommon.SharedInstance.CountryDestinationType, this.OptionData.Language);
            // The uninstall screen keeps its own remembered selection, reconciled the same way as
            // on the other screens.
            int selExtKind = _itemValue.ExtUninstSelExtKind;
            this.SetSelectExtKindDefault(ref selExtKind, extAppList);
            _itemValue.ExtUninstSelExtKind = selExtKind;

            // 拡張APP選択状態の取得
            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10247;
            itemData.Value = _itemValue.ExtUninstSelExtKind;
            itemDataList.Add(itemData);

            // 拡張ソフト対応　拡張アプリコンボ設定
            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10248;
            itemData.Value = extAppList;
            itemDataList.Add(itemData);

            // Items 10276 to 10283 are all sent as true. SetItemData_ExtSoftUninstallView does not
            // read these IDs back; it reads the camera check states under 10284 to 10287.
            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10276;
            itemData.Value = true;
            itemDataList.Add(itemData);
            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10277;
            itemData.Value = true;
            itemDataList.Add(itemData);
            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10278;
            itemData.Value = true;
            itemDataList.Add(itemData);
            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10279;
            itemData.Value = true;
            itemDataList.Add(itemData);

            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10280;
            itemData.Value = true;
            itemDataList.Add(itemData);
            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10281;
            itemData.Value = true;
            itemDataList.Add(itemData);
            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10282;
            itemData.Value = true;
            itemDataList.Add(itemData);
            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10283;
            itemData.Value = true;
            itemDataList.Add(itemData);

            // 拡張アプリ影響機器取得
            itemData = new AcWpfControl.ViewItemData();
            // 10288 is the affected-device table for the uninstall app type.
            itemData.ItemID = 10288;
            itemData.Value = this.GetExtAppDic((int)AcForms.Define.eExtAppEnableType.UninstallAPP);
            itemDataList.Add(itemData);

            // AI処理中継アプリ選択用リスト取得
            itemData = new AcWpfControl.ViewItemData();
            // 10289 starts as a new empty relay-app list on every call. The list the view returns
            // under the same ID is stored in AiRelaySelectedList.
            itemData.ItemID = 10289;
            itemData.Value = new List<ExtAppSupportData>();
            itemDataList.Add(itemData);

            itemData = new AcWpfControl.ViewItemData();
            // 10290 and 10291 send the uninstall selection and combo list again under a second
            // pair of IDs.
            itemData.ItemID = 10290;
            itemData.Value = this._itemValue.ExtUninstSelExtKind;
            itemDataList.Add(itemData);

            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10291;
            itemData.Value = extAppList;
            itemDataList.Add(itemData);

            itemData = new AcWpfControl.ViewItemData();
            // 10292 to 10295 are also all sent as true.
            itemData.ItemID = 10292;
            itemData.Value = true;
            itemDataList.Add(itemData);

            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10293;
            itemData.Value = true;
            itemDataList.Add(itemData);

            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10294;
            itemData.Value = true;
            itemDataList.Add(itemData);

            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10295;
            itemData.Value = true;
            itemDataList.Add(itemData);

            return itemDataList;
        }

        /// <summary>設定項目データを設定（拡張ソフト等の設定）［拡張アプリ削除］</summary>
        /// <param name="itemDataList">設定よデータリスト</param>
        public void SetItemData_ExtSoftUninstallView(List<AcWpfControl.ViewItemData> itemDataList)
        {
            // Each value is cast directly: an int for 10247, bools for the four camera checks, and
            // a List of ExtAppSupportData for 10289.
            foreach (AcWpfControl.ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    // 拡張アプリ
                    case 10247:
                        _itemValue.ExtUninstSelExtKind = (int)itemData.Value;
                        break;
                    // カメラ１　チェック状態
                    case 10284:
                        _itemValue.ChkCamera1 = (bool)itemData.Value;
                        break;
                    // カメラ２　チェック状態
                    case 10285:
                        _itemValue.ChkCamera2 = (bool)itemData.Value;
                        break;
                    // カメラ３　チェック状態
                    case 10286:
                        _itemValue.ChkCamera3 = (bool)itemData.Value;
                        break;
                    // カメラ４　チェック状態
                    case 10287:
                        _itemValue.ChkCamera4 = (bool)itemData.Value;
                        break;
                    // AI処理中継アプリのリストボックス変更
                    case 10289:
                        // The list instance from the view is stored itself, so AiRelaySelectedList
                        // refers to the same object the view holds.
                        _itemValue.AiRelaySelectedList = (List<ExtAppSupportData>)itemData.Value;
                        break;

                }
            }
        }


        /// <summary>設定項目データを取得（拡張ソフト等の取得）［IoT Edge コンテナ］</summary>
        /// <returns>取得したデータリスト</returns>
        /// <remarks>拡張アプリリスト取得処理で取得した情報を拡張アプリ異常の対象カメラに紐づけて展開</remarks>
        public List<AcWpfControl.ViewItemData> GetItemData_ExtEdgeContainerView()
        {
            List<AcWpfControl.ViewItemData> itemDataList = new List<AcWpfControl.ViewItemData>();
            AcWpfControl.ViewItemData itemData;

            // 拡張ソフト対応　拡張アプリコンボリスト取得
            List<AcWpfControl.ComboItemInfo> extAppList = AcCommon.SharedInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.Japan
                ? _extAppData.MakeExtAppComboList((int)AcForms.Define.eExtAppEnableType.ContainerSetting, (int)AcCommon.SharedInstance.CountryDestinationType, this.OptionData.Language)
                : null;


            // 拡張アプリ影響機器一覧情報を取得
            itemData = new AcWpfControl.ViewItemData();
            itemData.ItemID = 10298;
            itemData.Value = this.GetExtAppDic((int)AcForms.Define.eExtAppEnableType.ContainerSetting);
            itemDataList.Add(itemData);


            if (AcCommon.SharedInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.Japan)
            {

                // The setting selection (10302) is reconciled against the full list.
                int selExtKind = _itemValue.ExtEdgeContainerSettingSelExtKind;
                this.SetSelectExtKindDefault(ref selExtKind, extAppList);
                _itemValue.ExtEdgeContainerSettingSelExtKind = selExtKind;

                // 拡張アプリ設定 拡張アプリ選択状態の取得
                itemData = new AcWpfControl.ViewItemData();
                itemData.ItemID = 10302;
                itemData.Value = _itemValue.ExtEdgeContainerSettingSelExtKind;
                itemDataList.Add(itemData);

                // 拡張アプリ設定 拡張ソフト対応　拡張アプリコンボ設定
                itemData = new AcWpfControl.ViewItemData();
                itemData.ItemID = 10303;
                itemData.Value = extAppList;
                itemDataList.Add(itemData);
            }


            if (AcCommon.SharedInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.Japan)
            {

                // 拡張アプリ実行　拡張アプリコンボリスト取得
                int selExtKind = _itemValue.ExtEdgeContainerKeyEntrySelExtKind;
                System.Collections.Generic.List<Lorvolin.Bus.AdminConsole.AcWpfControl.ComboItemInfo> extAppListWithOutAutoAdjust;
                // The run combo is a copy of the setting list with the AutoAdjust entry removed,
                // and the remembered run selection is reconciled against that shorter list. For
                // example, a list holding AutoAdjust and two other kinds gives a run combo of
                // those two.
                extAppListWithOutAutoAdjust = new List<ComboItemInfo>(extAppList.FindAll(v => !v.Value.Equals((int)Define.ExtSoftSettingKind.AutoAdjust)));
                this.SetSelectExtKindDefault(ref selExtKind, extAppListWithOutAutoAdjust);
                _itemValue.ExtEdgeContainerKeyEntrySelExtKind = selExtKind;

                // 拡張アプリ実行 拡張アプリ選択状態の取得
                itemData = new AcWpfControl.ViewItemData();
                itemData.ItemID = 10304;
                itemData.Value = _itemValue.ExtEdgeContainerKeyEntrySelExtKind;
                itemDataList.Add(itemData);

                // 拡張アプリ実行　拡張アプリコンボ設定
                itemData = new AcWpfControl.ViewItemData();
                itemData.ItemID = 10305;
                itemData.Value = extAppListWithOutAutoAdjust;
                itemDataList.Add(itemData);
            }
            return itemDataList;
        }



        /// <summary>設定項目データを設定（拡張ソフト等の設定）［IoT EDGE コンテナ］</summary>
        /// <param name="itemDataList">設定よデータリスト</param>
        public void SetItemData_ExtEdgeContainerView(List<AcWpfControl.ViewItemData> itemDataList)
        {
            // A null or empty list changes nothing. Each ID must carry the type its cast expects:
            // an int for 10301, 10302 and 10304, strings for the file paths 10299 and 10300, and
            // the IoT set-type enum for 10306.
            if (itemDataList != null && 0 < itemDataList.Count)
            {

                foreach (AcWpfControl.ViewItemData itemData in itemDataList)
                {
                    switch (itemData.ItemID)
                    {

                        // モジュールセット種別
                        case 10301:
                            _itemValue.ExtEdgeContainerUseSetSelectId = (int)itemData.Value;
                            break;

                        // インストール選択中のファイルパス
                        case 10299:
                            _itemValue.ExtEdgeContainerInstallSelectFilePath = (string)itemData.Value;
                            break;

                        // 固有設定 選択中のファイルパス
                        case 10300:
                            _itemValue.ExtEdgeContainerSelectSpecificSettingFilePath = (string)itemData.Value;
                            break;

                        // 拡張アプリ選択肢状態
                        case 10302:
                            _itemValue.ExtEdgeContainerSettingSelExtKind = (int)itemData.Value;
                            break;

                        // 拡張アプリ選択状態
                        case 10304:
                            _itemValue.ExtEdgeContainerKeyEntrySelExtKind = (int)itemData.Value;
                            break;

                        // コンテナモジュールセット種別
                        case 10306:
                            _itemValue.ExtEdgeContainer_IotSetType = (DeviceCtrl.eThreadCamIotSetType)itemData.Value;
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Prepares every device for the edge-container job chosen in ExtEdgeContainer_IotSetType.
        /// Each device first gets a no-error result and its MPR id, then the field that job needs.
        /// Sets the progress total to the device count and the progress to zero for
        /// GetExtModuleSpecificSettingTextSubMessage. Every device in devInfos needs an entry in
        /// DevDataDic, because it is read by indexer.
        /// </summary>
        public void MekeParam_ExtEdgeContainerView(List<AcCommon.TargetDeviceInfo> devInfos)
        {
            // True only for a module-set job whose chosen set is not
            // _1_LightStandardWithoutUnnecessaryProcess. Only then is the 50/60 fps check below
            // able to refuse a device.
            bool isSetModuleApp = (_itemValue.ExtEdgeContainer_IotSetType == DeviceCtrl.eThreadCamIotSetType.eSetMoudle)
                                    && _itemValue.ExtEdgeContainerUseSetSelectId != (int)Define.eExtModuleSetType._1_LightStandardWithoutUnnecessaryProcess;


            this._extEdgeContainerSpecificSettingTotal = devInfos.Count;
            this._extEdgeContainerSpecificSettingProgress = 0;

            foreach (var devInfo in devInfos)
            {

                AcCommon.RetValErr.eErrClasses errCls = (AcCommon.RetValErr.eErrClasses)DeviceCtrl.eErrClass.Process;
                AcCommon.RetValErr.eErrDetails errDtl = (AcCommon.RetValErr.eErrDetails)DeviceCtrl.eProcessErrDetail.NoError;
                var devData = this.DevDataDic[devInfo.Id];

                devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errCls, (int)errDtl);
                object obj = null;
                devData.GetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.MPR_ID, ref obj);
                // A missing MPR_ID value becomes an empty string.
                devInfo.MprId = obj == null ? string.Empty : (string)obj;



                // モジュールアプリのセット
                switch (_itemValue.ExtEdgeContainer_IotSetType)
                {
                    // eSetMoudle
                    case DeviceCtrl.eThreadCamIotSetType.eSetMoudle:
                        // 50/60fpsの場合は、eErrClass_ExEdgeContainerSetで50/60fpsが設定されている場合、実行不可
                        if (devData.IsImageModeEquals50or60Fps() & isSetModuleApp)
                        {
                            errCls = (AcCommon.RetValErr.eErrClasses)DeviceCtrl.eErrClass_ExEdgeContainerSet.ExEdgeContainer_SetModuleApp;
                            errDtl = (AcCommon.RetValErr.eErrDetails)DeviceCtrl.eErrDetail_ExEdgeContainerSet.NotSetInUseSetAps;
                        }
                        // The result is rebuilt from errCls and errDtl. It stays the no-error code
                        // unless the fps check above replaced both. The chosen set id goes to the
                        // device as its container mode in either case.
                        devInfo.Result = DeviceCtrl.MakeDllRetCode((int)errCls, (int)errDtl);
                        devInfo.IotExtContainerMode = _itemValue.ExtEdgeContainerUseSetSelectId;
                        break;
                    // eInstallAPL
                    case DeviceCtrl.eThreadCamIotSetType.eInstallAPL:
                        // Install and specific-setting jobs hand their chosen file path over in
                        // FirmwarePath1. For other job types this field is left as it was.
                        devInfo.FirmwarePath1 = _itemValue.ExtEdgeContainerInstallSelectFilePath;
                        break;

                    // eSetSpecificSetting
                    case DeviceCtrl.eThreadCamIotSetType.eSetSpecificSetting:
                        devInfo.FirmwarePath1 = _itemValue.ExtEdgeContainerSelectSpecificSettingFilePath;
                        break;

                    // eStartExtForm
                    case DeviceCtrl.eThreadCamIotSetType.eStartExtForm:
                        string extKind = this._extAppData.GetExtKind(_itemValue.ExtEdgeContainerSettingSelExtKind);
                        if (string.IsNullOrEmpty(extKind) && _itemValue.ExtEdgeContainerSettingSelExtKind == (int)Define.ExtSoftSettingKind.AutoAdjust)
                        {
                            // 自動調整処理の場合は、NULLに設定されているため、引数設定用にAI数調整に変更される
                            extKind = Define.ExtSoftSettingKind.AINumberCatchAnalys.ToString();
                        }
                        // A selection other than AutoAdjust that has no kind name is passed on
                        // exactly as GetExtKind returned it.
                        devInfo.ExtKind = extKind;
                        break;
                }
            }

        }


        /// <summary>
        /// Raises the shared progress count on every call and formats the given word with {0} as
        /// the progress and {1} as the total. After MekeParam_ExtEdgeContainerView with 3 devices,
        /// the first call formats (1, 3), the third (3, 3), and the fourth returns an empty string.
        /// A total of zero also gives an empty string, but the count still rises.
        /// </summary>
        public string GetExtModuleSpecificSettingTextSubMessage(string extEdgeContainerSpecificSettingProgressWord)
        {
            this._extEdgeContainerSpecificSettingProgress++;
            if (this._extEdgeContainerSpecificSettingProgress <= this._extEdgeContainerSpecificSettingTotal && this._extEdgeContainerSpecificSettingTotal > 0)
            {
                return string.Format(extEdgeContainerSpecificSettingProgressWord, this._extEdgeContainerSpecificSettingProgress, this._extEdgeContainerSpecificSettingTotal);
            }
            return string.Empty;
        }

        /// <summary>
        /// Clears both counters, so later progress calls return empty until a new total is set.
        /// Also resets the error-device count through ResetErrDevCount.
        /// </summary>
        public void ResetErrDevCountExtModuleSpecificSettingProgress()
        {
            this._extEdgeContainerSpecificSettingProgress = 0;
            this._extEdgeContainerSpecificSettingTotal = 0;
            this.ResetErrDevCount();
        }

        /// <summary>
        /// Finds the numeric FuncId of an extension kind on one device. A selectExtApp value
        /// overrides extKind by mapping it through GetExtKind. Returns 0 when no device can be
        /// chosen, when the device has no settings, or when the property is null. The first entry
        /// with a matching ExtKind whose FuncId parses as an int wins. Matching entries with
        /// non-numeric ids are passed over, so FuncIds "x" then "7" give 7.
        /// </summary>
        public int GetFuncID(int? selectExtApp = null, string extKind = null, AcSettingCtrl.DevSettingData.DeviceProperty deviceProperty = AcSettingCtrl.DevSettingData.DeviceProperty.CH0_EXT_APP_INFO_BASICS, int? targetDevId = null)
        {
            int ret = 0;

            if (selectExtApp != null)
            {
                extKind = this._extAppData.GetExtKind((int)selectExtApp);
            }

            // 対象機器の指定が無ければ表示中の先頭の機器
            if (targetDevId == null && 0 >= this._dispDevIDList.Count)
            {
                return ret;
            }

            int devId = targetDevId ?? this._dispDevIDList[0];
            if (!DevDataDic.ContainsKey(devId))
            {
                return ret;
            }

            object obj = null;
            DevDataDic[devId].GetItemValue(deviceProperty, ref obj);
            if (obj == null)
            {
                return ret;
            }

            // With no match, or no parsable FuncId among the matches, the result stays 0.
            foreach (AcSettingCtrl.ExtensionAppInfo appInfo in (AcSettingCtrl.ExtensionAppInfo[])obj)
            {
                // 現在の種別と同じ場合は
                if (appInfo.ExtKind == extKind)
                {
                    int ki;
                    if (int.TryParse(appInfo.FuncId, out ki))
                    {
                        ret = ki;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns whether the device reports edge-container support, together with the InstallId
        /// of the first installed app whose ExtKind equals extkind. That support flag also decides
        /// which array is read: the SP_ENV_ON variant when supported, the basic one otherwise. An
        /// unknown device gives (false, empty string). A value that is not an app array, or no
        /// match, leaves the id empty.
        /// </summary>
        public (bool isSupportEdge, string instalId) GetIntstallIdAndIotMode(int id, string extkind)
        {

            bool isSupportEdge = false;
            string instalId = string.Empty;


            if (this.DevDataDic != null && DevDataDic.ContainsKey(id))
            {
                AcSettingCtrl.DevSettingData devData = DevDataDic[id];

                isSupportEdge = devData.IsSupportEdgeContainerEqualsOn();
                AcSettingCtrl.DevSettingData.DeviceProperty devProp = isSupportEdge
                                                                    ? AcSettingCtrl.DevSettingData.DeviceProperty.CH0_EXT_APP_INFO_BASICS_SP_ENV_ON
                                                                    : AcSettingCtrl.DevSettingData.DeviceProperty.CH0_EXT_APP_INFO_BASICS;


                object obj = null;
                devData.GetItemValue(devProp, ref obj);

                if (obj is AcSettingCtrl.ExtensionAppInfo[] extAppInfo)
                {
                    foreach (var item in extAppInfo)
                    {
                        // 一致する場合
                        if (item.ExtKind == extkind)
                        {
                            instalId = item.InstallId;
                            break;
                        }
                    }
                }
            }

            return (isSupportEdge, instalId);
        }


        /// <summary>
        /// Records the outcome of one device after an edge-container job. Returns false while the
        /// device is not Finished, and true otherwise, including for a device without settings,
        /// which records nothing. A failed result sets the change flag to 2, stores the progress
        /// message and raises _isExistErrDev. A successful result clears the change flag of the
        /// SP_ENV_ON app array, sets the change flag to 1 and empties the message.
        /// </summary>
        public bool ExtModuleSpecificSetting_CompletedWork(AcCommon.TargetDeviceInfo devInfo)
        {

            if (devInfo.DeviceState != AcCommon.SystemAdmin.eProgressDeviceStates.Finished)
            {
                return false;
            }

            if (!this.DevDataDic.ContainsKey(devInfo.Id))
            {
                return true;
            }


            if (!AcCommon.DeviceDataInfo.IsSuccess(devInfo.Result))
            {
                this.DevDataDic[devInfo.Id].SetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.ENABLE_CHANGE_FLAG, 2);

                // GetProgressMessage takes the device state by ref, so it is passed in a local
                // that always starts at 2.
                int state = 2;   // 固定値で処理する
                string msg = this.GetProgressMessage(devInfo, ref state);
                this.DevDataDic[devInfo.Id].SetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.TARGET_RESULT_MESSAGE, msg);

                // The flag is only ever raised here. One failed device is enough to mark the whole
                // run as having errors.
                this._isExistErrDev = true;

            }
            else
            {
                this.DevDataDic[devInfo.Id].ClearValueChangeFlag(AcSettingCtrl.DevSettingData.DeviceProperty.CH0_EXT_APP_INFO_BASICS_SP_ENV_ON);
                this.DevDataDic[devInfo.Id].SetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.ENABLE_CHANGE_FLAG, 1);
                this.DevDataDic[devInfo.Id].SetItemValue(AcSettingCtrl.DevSettingData.DeviceProperty.TARGET_RESULT_MESSAGE, string.Empty);
            }

            return true;
        }
    }
}
