/*
 * Builds the per-device job records (TargetDeviceInfo) for extension-application operations:
 * install, uninstall, key issue, key entry and partner key issue. It also writes the results of
 * those operations back into the main device data. The preparation methods read each device's
 * stored settings from DevDataDic and the user's selections from _itemValue, then fill, clone or
 * replace entries of the caller's list by reference. After the background tasks finish,
 * CopyExtSoft_TmpToMain moves the working copies from _tmpDevDataDic into DevDataDic, and
 * ExtKeyIssue_CompletedWork records the error state and sets the _isExistErrDev flag. The
 * remaining helpers map menu IDs to tab visibility and sync grid edits between DataTable rows and
 * device settings.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainModel
    {
        /// <summary>
        /// 拡張アプリ情報を対象機器情報に設定
        /// </summary>
        /// <param name="devInfos">対処機器情報</param>
        public void SetDevInfoFromExtAppInfo(ref List<TargetDeviceInfo> devInfos, int ExtMenuID)
        {
            //機器情報に再設定する必要がある情報【拡張アプリ種別、アプリ名称】のリスト
            var listExtkindInfo = new List<KeyValuePair<string, string>>();

            // Stays -1 when ExtMenuID matches none of the four cases, for example
            // EXT_PARTNER_KEY_ISSUE; -1 is then passed unchanged to GetExtKind and GetExtAppName
            // below.
            var selIndexExtApp = -1;
            switch (ExtMenuID)
            {
                // For install, each selected AI relay app contributes one pair of extension kind
                // and relay wording. Each pair later becomes one target entry per device.
                case ((int)ProcessExtSoftType.EXT_SOFT_INSTALL):
                    if (_itemValue.AiRelaySelectedList != null && _itemValue.AiRelaySelectedList.Count > 0)
                    {
                        foreach (ExtAppSupportData item in _itemValue.AiRelaySelectedList)
                        {
                            listExtkindInfo.Add(new KeyValuePair<string, string>(item.ExtKind, item.GetAIRelayWord(item.WordId)));
                        }
                    }
                    // Read even when the relay list produced pairs; the combo selection only
                    // matters as the fallback used when listExtkindInfo is empty.
                    selIndexExtApp = _itemValue.ExtInstSelExtKind;
                    break;

                case ((int)ProcessExtSoftType.EXT_KEY_ISSUE):
                    selIndexExtApp = _itemValue.ExtKeyIssueSelExtKind;
                    break;

                case ((int)ProcessExtSoftType.EXT_KEY_ENTRY):
                    selIndexExtApp = _itemValue.ExtKeyEntrySelExtKind;
                    break;

                // Uninstall differs from install in one way: selected items that are not
                // AI-processing relay apps take their name from the shared wording table instead
                // of GetAIRelayWord.
                case ((int)ProcessExtSoftType.EXT_SOFT_UNINSTALL):
                    if (_itemValue.AiRelaySelectedList != null && _itemValue.AiRelaySelectedList.Count > 0)
                    {
                        foreach (ExtAppSupportData item in _itemValue.AiRelaySelectedList)
                        {
                            if (item.IsAiProcessingRelayApp())
                            {
                                listExtkindInfo.Add(new KeyValuePair<string, string>(item.ExtKind, item.GetAIRelayWord(item.WordId)));
                            }
                            else
                            {
                                listExtkindInfo.Add(new KeyValuePair<string, string>(item.ExtKind, SharedInstance.Wording.GetWord(item.WordId)));
                            }
                        }

                    }
                    selIndexExtApp = _itemValue.ExtUninstSelExtKind;
                    break;
            }
            // Looked up for every menu, but used only when no relay pairs were collected above.
            var extKind = _extAppData.GetExtKind(selIndexExtApp);
            var extAppName = _extAppData.GetExtAppName(selIndexExtApp);

            // Guarantees at least one pair, so every device that is kept below produces at least
            // one entry.
            if(listExtkindInfo.Count == 0)
            {
                listExtkindInfo.Add(new KeyValuePair<string, string>(extKind, extAppName));
            }

            // The result is rebuilt from scratch, so devices whose Id is missing from DevDataDic
            // are dropped from the caller's list.
            List<TargetDeviceInfo> newDevInfos = new List<TargetDeviceInfo>();

            foreach (var info in devInfos)
            {
                if (DevDataDic.ContainsKey(info.Id))
                {
                    int infoCount = 0;

                    // The first pair updates the original object and each further pair updates a
                    // clone. For example, three selected relay apps turn one device into three
                    // entries. Because each clone is taken after the first pair was applied, any
                    // field MakeTargetDeviceInfo does not overwrite, such as the extension fields
                    // when no stored kind matches, keeps the first pair's value.
                    foreach (var listitem in listExtkindInfo)
                    {
                        if (infoCount != 0)
                        {
                            var nextInfo = info.Clone();
                            MakeTargetDeviceInfo(nextInfo, listitem.Key, listitem.Value);
                            newDevInfos.Add(nextInfo);
                        }
                        else
                        {
                            MakeTargetDeviceInfo(info, listitem.Key, listitem.Value);
                            newDevInfos.Add(info);
                        }

                        infoCount++;
                    }
                }
            }

            // Replaces the caller's list through the ref parameter; the original list object is
            // left as the loop found it.
            devInfos = newDevInfos;
        }

        /// <summary>
        /// TargetDeviceInfo作成前処理
        /// </summary>
        /// <param name="devInfo"></param>
        /// <param name="extKind"></param>
        /// <param name="appName"></param>
        private void MakeTargetDeviceInfo(TargetDeviceInfo devInfo, string extKind, string appName)
        {
            // The app name is always overwritten, even when no stored extension entry matches
            // extKind.
            devInfo.KMS_AppName = appName;

            object value = null;
            // MprId changes only when the device holds a value for it; otherwise the entry keeps
            // its previous or cloned MprId.
            DevDataDic[devInfo.Id].GetItemValue(DevSettingData.DeviceProperty.MPR_ID, ref value);
            if (value != null)
            {
                devInfo.MprId = (string)value;
            }

            value = null;
            DevDataDic[devInfo.Id].GetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST, ref value);
            if (value != null)
            {
                // The loop does not stop at the first match, so if several stored entries share
                // extKind, the last one's values remain.
                foreach (var extInfo in (ExtensionAppInfo[])value)
                {
                    if (extInfo.ExtKind == extKind)
                    {
                        devInfo.KMS_FuncID = extInfo.FuncId;
                        devInfo.VersionExt = extInfo.AplVersion;
                        devInfo.AfterVersion = extInfo.AplVersion;
                        devInfo.RegKey = extInfo.RegistrationKey;
                        devInfo.ExtKind = extInfo.ExtKind;
                    }
                }
            }
        }

        /// <summary>
        /// パートナーアプリ拡張機能があるかどうか
        /// </summary>
        /// <returns></returns>
        public List<int> GetExistExtPartnerAppCount(List<TargetDeviceInfo> devInfos)
        {
            // Returns one count per input device, in input order. A device missing from DevDataDic
            // counts 0, and otherwise the count is the number of stored extension entries with a
            // non-empty PartnerApplicationName map.
            List<int> countList = new List<int>();
            foreach (var info in devInfos)
            {
                int count = 0;
                if (!DevDataDic.ContainsKey(info.Id))
                {
                    countList.Add(count);
                    continue;
                }

                object value = null;
                DevDataDic[info.Id].GetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST, ref value);
                if (value != null)
                {
                    foreach (var item in (ExtensionAppInfo[])value)
                    {
                        var targetDicList = item.PartnerApplicationName;
                        if (targetDicList != null && targetDicList.Count > 0)
                        {
                            count++;
                        }
                    }
                }
                countList.Add(count);
            }
            return countList;
        }

        /// <summary>
        /// 対象デバイスリストに対して、パートナーアプリ拡張機能情報を設定する（パートナーアプリ用）
        /// </summary>
        /// <param name="devInfo"></param>
        public void SetDevInfoFromExtPartnerAppInfo(ref List<TargetDeviceInfo> devInfos, int ExtMenuID, int selectIDPartnerApp, bool isAllAppUnInstall = false)
        {
            // Only the uninstall menu changes behaviour here. The other listed cases, and any
            // unlisted ID, leave the flag false and take the in-place update path.
            bool partnerAppUnInstFlag = false;
            switch (ExtMenuID)
            {
                case ((int)ProcessExtSoftType.EXT_SOFT_UNINSTALL):
                    partnerAppUnInstFlag = true;
                    break;
                case ((int)ProcessExtSoftType.EXT_SOFT_INSTALL):
                    break;
                case ((int)ProcessExtSoftType.EXT_KEY_ISSUE):
                    break;
                case ((int)ProcessExtSoftType.EXT_KEY_ENTRY):
                    break;
                case ((int)ProcessExtSoftType.EXT_PARTNER_KEY_ISSUE):
                    break;
            }

            List<TargetDeviceInfo> addDevInfos = new List<TargetDeviceInfo>();
            foreach (var info in devInfos)
            {
                if (!DevDataDic.ContainsKey(info.Id))
                {
                    continue;
                }
                // Clones keep the source Id, so a device that appears twice in devInfos is
                // expanded only once. Outside uninstall, addDevInfos stays empty and this check
                // never skips.
                if (addDevInfos.Any(v => v.Id == info.Id))
                {
                    continue;
                }
                
                object value = null;
                DevDataDic[info.Id].GetItemValue(DevSettingData.DeviceProperty.MPR_ID, ref value);
                if (value != null)
                {
                    info.MprId = (string)value;
                }

                // Recreated on every call so channels chosen in an earlier run are not carried
                // over.
                info.TargetCh = new Dictionary<int, bool>();     // 常に初期化する

                // Multi-channel models get one key per checked camera box, with channel 1 when no
                // box is checked. Every other model always gets channel 1 alone.
                if (DeviceInfoBasic.IsModelMultiChannel((ModelCamera)info.ModelNo))
                {
                    if (_itemValue.ChkCamera1)
                    {
                        info.TargetCh.Add(1, true);
                    }
                    if (_itemValue.ChkCamera2)
                    {
                        info.TargetCh.Add(2, true);
                    }
                    if (_itemValue.ChkCamera3)
                    {
                        info.TargetCh.Add(3, true);
                    }
                    if (_itemValue.ChkCamera4)
                    {
                        info.TargetCh.Add(4, true);
                    }
                    if (!_itemValue.ChkCamera1 && !_itemValue.ChkCamera2 && !_itemValue.ChkCamera3 && !_itemValue.ChkCamera4)
                    {
                        info.TargetCh.Add(1, true);
                    }
                }
                else
                {
                    info.TargetCh.Add(1, true);
                }

                //チャンネル毎の拡張アプリ情報を共通化したリストを作成する
                Dictionary<string, Dictionary<int, ExtensionAppInfo>> commonList = Utility.MakeChListByPartnerApp(DevDataDic[info.Id]);

                // selectIDPartnerApp is a position in the key order of commonList. For example,
                // with keys A, B and C, a value of 1 selects B. An out-of-range value leaves
                // selectTargetFunc empty, and that empty string is still passed to the overload.
                int listCount = 0;
                List<TargetDeviceInfo> tmpNewDevInfos = new List<TargetDeviceInfo>();
                if (!partnerAppUnInstFlag)
                {
                    string selectTargetFunc = string.Empty;
                    foreach (var func in commonList.Keys)
                    {
                        if (listCount == selectIDPartnerApp)
                        {
                            selectTargetFunc = func;
                            break;
                        }
                        listCount++;
                    }

                    SetDevInfoFromExtPartnerAppInfo(info, selectTargetFunc);
                }
                else
                {
                    // Uninstall leaves the original info untouched and produces clones: one for
                    // the selected position, or one for every key when isAllAppUnInstall is set.
                    foreach(var func in commonList.Keys)
                    {
                        if ((isAllAppUnInstall) || (listCount == selectIDPartnerApp))
                        {
                            var cloneInfo = info.Clone();
                            SetDevInfoFromExtPartnerAppInfo(cloneInfo, func);
                            tmpNewDevInfos.Add(cloneInfo);
                        }
                        listCount++;
                    }
                    addDevInfos.AddRange(tmpNewDevInfos);
                }
            }

            // All-app uninstall appends the clones after the original entries, so the originals
            // stay in the list. A single uninstall replaces the list only when at least one clone
            // was made. Other menus keep the list and rely on the in-place edits above.
            if (isAllAppUnInstall)
            {
                devInfos.AddRange(addDevInfos);
            }else if (partnerAppUnInstFlag)
            {
                if ((addDevInfos.Count > 0))
                {
                    devInfos = addDevInfos;
                }
            }
        }

        /// <summary>
        /// Copies the partner app matching uninstTargetPartnerFuncId into devInfo. It searches the
        /// device-level extension list first and then falls back to the per-channel lists, stopping
        /// at the first entry whose partner name map is non-empty.
        /// </summary>
        public void SetDevInfoFromExtPartnerAppInfo(TargetDeviceInfo devInfo, string uninstTargetPartnerFuncId)
        {
            bool updateFuncIDflag = false;

            object value = null;
            DevDataDic[devInfo.Id].GetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST, ref value);
            if (value != null)
            {
                foreach (var list in (ExtensionAppInfo[])value)
                {
                    // RegKey is filled from the first entry visited while it is still empty,
                    // before the FuncId filter. It can therefore come from an entry other than the
                    // matched one.
                    if (string.IsNullOrEmpty(devInfo.RegKey))
                    {
                        devInfo.RegKey = list.PartnerRegistrationKey;
                    }
                    if (list.FuncId != uninstTargetPartnerFuncId)
                    {
                        continue;
                    }
                    var targetDicList = list.PartnerApplicationName;

                    if (targetDicList != null && targetDicList.Count > 0)
                    {
                        updateFuncIDflag = true;

                        string appName = string.Empty;
                        // The name is taken from the current option language when the map has that
                        // code; otherwise from whichever key the dictionary enumerates first.
                        var currentLangCode = Utility.ConvertLanguageCodeByPartnerApp(OptionData.Language);
                        if (targetDicList.ContainsKey(currentLangCode))
                        {
                            appName = targetDicList[currentLangCode];
                        }
                        else
                        {
                            appName = targetDicList[targetDicList.First().Key];
                        }

                        devInfo.KMS_AppName = appName;
                        devInfo.KMS_FuncID = list.FuncId;
                        devInfo.VersionExt = list.AplVersion;
                        devInfo.AfterVersion = list.AplVersion;
                        // Only the first matching entry is applied. A match sets updateFuncIDflag,
                        // so the per-channel search below is skipped.
                        break;
                    }
                }
            }

            //KMS上のパートナーアプリ名称を取得できなかった場合は、カメラに設定されているパートナーアプリを適用
            for (int i = 0; i < DevDataDic[devInfo.Id].ChannelNum - 1; i++)
            {               
                // The enclosing loop visits channel indices 0 to ChannelNum - 2; for example,
                // ChannelNum 4 gives indices 0, 1 and 2. It ends as soon as a match has been
                // applied.
                if (updateFuncIDflag) { break; }
                value = null;
                // Same rules as the device-level search: RegKey fill-in before the FuncId filter,
                // language lookup with first-key fallback, and the inner loop ending on the first
                // match.
                DevDataDic[devInfo.Id].GetItemValue(DevSettingData.DevicePropertyCh.EXTENSION_APP_INFO_LIST, ref value, i);
                if (value != null)
                {
                    foreach (var list in (ExtensionAppInfo[])value)
                    {
                        if (updateFuncIDflag) { break; }
                        if (string.IsNullOrEmpty(devInfo.RegKey))
                        {
                            devInfo.RegKey = list.PartnerRegistrationKey;
                        }
                        if (list.FuncId != uninstTargetPartnerFuncId)
                        {
                            continue;
                        }
                        var targetDicList = list.PartnerApplicationName;

                        if (targetDicList != null && targetDicList.Count > 0)
                        {

                            updateFuncIDflag = true;

                            string appName = string.Empty;
                            var currentLangCode = Utility.ConvertLanguageCodeByPartnerApp(OptionData.Language);
                            if (targetDicList.ContainsKey(currentLangCode))
                            {
                                appName = targetDicList[currentLangCode];
                            }
                            else
                            {
                                appName = targetDicList[targetDicList.First().Key];
                            }

                            devInfo.KMS_AppName = appName;
                            devInfo.KMS_FuncID = list.FuncId;
                            devInfo.VersionExt = list.AplVersion;
                            devInfo.AfterVersion = list.AplVersion;
                        }

                    }
                }
            }
        }


        /// <summary>
        /// 拡張アプリケーションのインストールパス法を設定する（更新後のバージョンはフォルダ指定と同じくファイル名から）
        /// </summary>
        /// <param name="devInfos">対象機器情報</param>
        public void SetDirectInstallPath(ref List<TargetDeviceInfo> devInfos)
        {
            foreach (var info in devInfos)
            {
                // Every entry gets the same path from the install-path setting, and its
                // post-update version is derived from that file's name.
                info.FirmwarePath1 = _itemValue.ExtInstExtPath;
                info.AfterVersion = this.GetVerFromExt(info.FirmwarePath1);
            }
        }

        /// <summary>
        /// 拡張ファームのファイルパスからバージョン番号を取得する。
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private string GetVerFromExt(string filePath)
        {
            // Returns an empty string whenever the path is empty, the file is missing, or the name
            // does not fit the expected pattern.
            if (string.IsNullOrEmpty(filePath))
            {
                return string.Empty;
            }
            if (!System.IO.File.Exists(filePath))
            {
                return string.Empty;
            }

            // Expects the second underscore-separated field of the file name to hold the version.
            // For example, "app_v105.bin" gives the field "v105".
            var splitStrs = System.IO.Path.GetFileNameWithoutExtension(filePath).Split('_');
            if (splitStrs.Length < 2)
            {
                return string.Empty;
            }
            string verStr = splitStrs[1];

            if (verStr.Length < 4)
            {
                return string.Empty;
            }

            int num = 0;
            // Everything after the first character must parse as an integer. For "v105" that is
            // "105", so a field like "vA05" is rejected.
            if (!Int32.TryParse(verStr.Substring(1), out num))
            {
                return string.Empty;
            }
            // Uses only characters 1 to 3 of the field. "v105" gives "1.05", and extra digits, as
            // in "v1052", are ignored, still giving "1.05".
            return string.Format("{0}.{1}", verStr.Substring(1, 1), verStr.Substring(2, 2));
        }

        /// <summary>
        /// カメラ情報取得時の情報を抑止
        /// </summary>
        /// <param name="data">カメラから取得した情報</param>
        private void SetExtAppDataToDevSetting(DevSettingData data)
        {
            // 拡張アプリケーション情報をデバイス設定に設定

            object getObj = null;
            // Fills the device-level extension list with partner app name data before storing it
            // back. An empty list is first replaced by the default list.
            data.GetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST, ref getObj);
            if (getObj != null)
            {
                ExtensionAppInfo[] appDataArray = (ExtensionAppInfo[])getObj;

                // When the device reported no entries, two default lists are built from two
                // separate calls. One goes to the CH1 property and the other to the device-level
                // property, each given the partner names.
                if (appDataArray.Length == 0)
                {
                    appDataArray = _extAppData.MakeExtAppInfoList().ToArray();
                    var tmpAppDataArray = _extAppData.MakeExtAppInfoList().ToArray();
                    _extKindData.SetExtAppInfoList(data.ModelNo, ref tmpAppDataArray);
                    data.SetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST_CH1, tmpAppDataArray);
                }
                //パートナーアプリ名称情報を設定する
                _extKindData.SetExtAppInfoList(data.ModelNo, ref appDataArray);
                data.SetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST, appDataArray);
            }

            // Only AI models that are also multi-channel get per-channel processing, over channel
            // indices 0 to ChannelNum - 2. The CH1 copy is not repeated here.
            if (DeviceInfoBasic.IsModelAI((ModelCamera)data.ModelNo) && DeviceInfoBasic.IsModelMultiChannel((ModelCamera)data.ModelNo))
            {
                // マルチチャンネルカメラの場合
                for (int ch = 0; ch < data.ChannelNum - 1; ch++)
                {
                    getObj = null;
                    data.GetItemValue(DevSettingData.DevicePropertyCh.EXTENSION_APP_INFO_LIST, ref getObj, ch);
                    if (getObj != null)
                    {
                        ExtensionAppInfo[] appDataArray = (ExtensionAppInfo[])getObj;

                        if (appDataArray.Length == 0)
                        {
                            appDataArray = _extAppData.MakeExtAppInfoList().ToArray();
                        }
                        //パートナーアプリ名称情報を設定する
                        _extKindData.SetExtAppInfoList(data.ModelNo, ref appDataArray);
                        data.SetItemValue(DevSettingData.DevicePropertyCh.EXTENSION_APP_INFO_LIST, appDataArray, ch);
                    }
                }
            }
        }

        /// <summary>
        /// 拡張アプリ選択番号を決定する
        /// </summary>
        /// <param name="selID"></param>
        /// <param name="cmbItems"></param>
        private void SetSelectExtKindDefault(ref int selID, List<ComboItemInfo> cmbItems)
        {
            // A non-negative selection is kept. A negative one becomes the first combo item's
            // Value, or stays unchanged when the combo list is empty.
            if (selID >= 0)
            {
                return;
            }
            if (cmbItems.Count <= 0)
            {
                return;
            }
            selID = cmbItems[0].Value;
        }

        /// <summary>
        /// ONVIF初期化・ファーム書き込みでONVIFタブが存在するかを返す
        /// </summary>
        /// <param name="menuID"></param>
        /// <returns></returns>
        public bool IsOnvifTabExists(int menuID)
        {
            // True for every menu except the six extension and partner menus listed below.
            bool isExists = true;
            switch(menuID)
            {
                case ((int)ProcessExtSoftType.EXT_SOFT_INSTALL):
                case ((int)ProcessExtSoftType.EXT_SOFT_UNINSTALL):
                case ((int)ProcessExtSoftType.EXT_KEY_ISSUE):
                case ((int)ProcessExtSoftType.EXT_PARTNER_KEY_ISSUE):
                case ((int)ProcessExtSoftType.PARTNER_APP_INSTALL):
                case ((int)ProcessExtSoftType.EXT_KEY_ENTRY):
                    isExists = false;
                    break;
            }
            return isExists;
        }

        /// <summary>
        /// ONVIF初期化・ファーム書き込みでIPROタブが存在するかを返す
        /// </summary>
        /// <param name="menuID"></param>
        /// <returns></returns>
        public bool IsIProTabExists(int menuID)
        {
            // True only for the five extension menus. PARTNER_APP_INSTALL, which hides the ONVIF
            // tab above, does not show this one.
            bool isExists = false;
            switch (menuID)
            {
                case ((int)ProcessExtSoftType.EXT_SOFT_INSTALL):
                case ((int)ProcessExtSoftType.EXT_SOFT_UNINSTALL):
                case ((int)ProcessExtSoftType.EXT_KEY_ISSUE):
                case ((int)ProcessExtSoftType.EXT_PARTNER_KEY_ISSUE):
                case ((int)ProcessExtSoftType.EXT_KEY_ENTRY):
                    isExists = true;
                    break;
            }
            return isExists;
        }

        /// <summary>
        /// Returns true for the same five menu IDs as IsIProTabExists.
        /// </summary>
        public bool IsExtSoftMenu(int menuID)
        {
            bool isExt = false;
            switch (menuID)
            {
                case ((int)ProcessExtSoftType.EXT_SOFT_INSTALL):
                case ((int)ProcessExtSoftType.EXT_SOFT_UNINSTALL):
                case ((int)ProcessExtSoftType.EXT_KEY_ISSUE):
                case ((int)ProcessExtSoftType.EXT_PARTNER_KEY_ISSUE):
                case ((int)ProcessExtSoftType.EXT_KEY_ENTRY):
                    isExt = true;
                    break;
            }
            return isExt;
        }

        /// <summary>
        /// Resolves the selected app's FuncId from the first displayed device only. It returns 0
        /// when there is no displayed device, that device has no data or no extension list, no
        /// entry matches, or the matching FuncId is not numeric.
        /// </summary>
        public int GetFuncID(int selectExtApp)
        {
            int funcId = 0;
            var extKind = _extAppData.GetExtKind(selectExtApp);
            if (_dispDevIDList.Count <= 0)
            {
                return funcId;
            }
            var devID = _dispDevIDList[0];
            if (!DevDataDic.ContainsKey(devID))
            {
                return funcId;
            }

            object value = null;
            DevDataDic[devID].GetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST, ref value);
            if (value == null)
            {
                return funcId;
            }

            foreach (var item in (ExtensionAppInfo[])value)
            {
                if (item.ExtKind == extKind)
                {
                    int num = 0;
                    // A non-numeric FuncId does not end the search; a later entry with the same
                    // kind can still supply the value.
                    if (Int32.TryParse(item.FuncId, out num))
                    {
                        funcId = num;
                        break;
                    }
                }
            }
            return funcId;
        }

        /// <summary>
        /// 詳細ダイアログからの表示チェックの変更をオプション情報に同期
        /// </summary>
        public void SetOptionDataKmsDialogView(bool kmsDialogView)
        {
            // The option is saved to disk right away, not held for a later save.
            OptionData.IsKmsDialogViewCheck = kmsDialogView;
            OptionData.Save(SharedInstance.AppDataPath);
        }

        /// <summary>
        /// Initialization order matters: InitializeBasic comes first, then the extension setup. The
        /// model receives _tmpDevDataDic, the working dictionary that CopyExtSoft_TmpToMain later
        /// merges into DevDataDic.
        /// </summary>
        public ExtensionSoftwareModel MakeExtensionSoftwareModel(List<TargetDeviceInfo> devList,
             CancellationTokenSource cancelTokenSrc)
        {
            var model = new ExtensionSoftwareModel();
            model.InitializeBasic(devList, _optionData.ParallelCnt, cancelTokenSrc);
            model.InitializeExtensionSoftwareModel(_optionData.PingCheck, _tmpDevDataDic);
            return model;
        }

        /// <summary>
        /// Collects the Index values of checked rows whose device exists in DevDataDic. When
        /// filterStr is non-empty, a row is also kept only if its ID is in filterIDList; the filter
        /// text itself is used only for its length.
        /// </summary>
        public List<int> GetTargetExtSoft( DataTable dt, string filterStr, List<int> filterIDList )
        {
            var devIdList = new List<int>();
            foreach (var row in dt.Rows)
            {
                var id = (int)((DataRow)row)[Define.DataGridColumnName.Index];
                if (DevDataDic.ContainsKey(id) && (bool)((DataRow)row)[Define.DataGridColumnName.Check])
                {
                    if (filterStr.Length > 0 && filterIDList.IndexOf(id) < 0)
                    {
                        continue;
                    }
                    devIdList.Add(id);
                }
            }
            return devIdList;
        }

        /// <summary>
        /// 一時情報をメインデータに設定する
        /// </summary>
        /// <param name="devInfo">対象機器情報</param>
        public void CopyExtSoft_TmpToMain(TargetDeviceInfo devInfo)
        {
            // Only devices whose task reached COMPLETED are merged; any other state leaves the
            // main data unchanged.
            if (devInfo.DeviceState != SystemAdmin.eProgressDeviceStates.COMPLETED)
            {
                return;
            }

            // 機器ごとのタスクから同時に呼ばれるため、1台ずつ反映する
            lock (_devCallbackLock)
            {
                if (!DevDataDic.ContainsKey(devInfo.Id))
                {
                    return;
                }
                // ワーク用をメインデータに反映
                if (!_tmpDevDataDic.ContainsKey(devInfo.Id))
                {
                    return;
                }
                // Success, or the detailed error code 5007, swaps in the whole working
                // DevSettingData object for this device. Any other failure keeps the previous main
                // entry.
                if (DeviceDataInfo.IsSuccess(devInfo.Result) ||
                    Utility.GetDllErrDetail(devInfo.Result) == 5007)  // ライセンスエラーの場合はアプリ情報を更新する
                {
                    DevDataDic.Remove(devInfo.Id);
                    DevDataDic.Add(devInfo.Id, _tmpDevDataDic[devInfo.Id]);
                }
            }
        }

        /// <summary>
        ///  選択対象カメラ情報の更新
        /// </summary>
        /// <param name="dt">カメラ情報DataTable</param>
        /// <param name="selectModelID">更新対象のモデルID</param>
        /// <param name="colName">更新対象のカラム名</param>
        /// <param name="value">更新対象のアドレス</param>
        public void ChangedSelectDeviceData(DataTable dt, int selectModelID, string colName, string value)
        {
            if (dt == null)
            {
                return;
            }

            // Rows are matched on the Index column against selectModelID, and only the first match
            // is updated.
            var rows = dt.AsEnumerable().Where(data =>
            {
                return (int)data[Define.DataGridColumnName.Index] == selectModelID;
            }).ToArray();

            if (rows.Count() > 0)
            {
                if (!dt.Columns.Contains(colName))
                {
                    return;
                }
                // 文字列を比較し変更があった場合のみ更新する
                if ((string)rows[0][colName] != value)
                {
                    // The AkID, CryptID and KeyNum columns are stored through
                    // Utility.Delimit4digitInHyphen; every other column stores the value as given.
                    if (colName.Contains("_AkID"))
                    {
                        rows[0][colName] = Utility.Delimit4digitInHyphen(value);
                    }
                    else if (colName.Contains("_CryptID"))
                    {
                        rows[0][colName] = Utility.Delimit4digitInHyphen(value);
                    }
                    else if (colName.Contains("_KeyNum"))
                    {
                        rows[0][colName] = Utility.Delimit4digitInHyphen(value);
                    }
                    else
                    {
                        rows[0][colName] = value;
                    }

                    // ダイアログにて値を変更した場合は、赤文字とする
                    var id = string.Format("{0}{1}", colName, "_CellStyleInfo");
                    // The style column is named after the edited column plus "_CellStyleInfo". It
                    // is set to DataGridCustom.CELLSTYLE_BOLD only when the table has that column.
                    if (rows[0].Table.Columns.Contains(id))
                    {
                        rows[0][id] = DataGridCustom.CELLSTYLE_BOLD;
                    }
                }
            }
        }

        /// <summary>
        /// 拡張アプリケーション変更情報を機器情報変数に反映させる
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="colName">カラム名</param>
        /// <param name="changeValue">変更後情報</param>
        public void ExtReflectChangeToDevData(int index, string colName, string changeValue)
        {
            // index is the DevDataDic key of the edited device; edits for unknown keys are
            // ignored.
            if ((DevDataDic.ContainsKey(index) == false))
            {
                return;
            }
            if (colName.Contains(Define.DataGridColumnName.MprId))
            {
                // Hyphens are stripped before storing, so "1234-5678" is saved as "12345678".
                // SetItemValueFlag is used for the store.
                DevDataDic[index].SetItemValueFlag(DevSettingData.DeviceProperty.MPR_ID, changeValue.Replace("-", ""));
            }
            else
            {
                object value = null;
                DevDataDic[index].GetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST, ref value);
                // The stored entries are edited in place. Only entries whose support data reports
                // colName as theirs, and whose ExtKind is non-empty, receive the value with
                // hyphens removed.
                foreach (var info in (ExtensionAppInfo[])value)
                {
                    // DataGridColumnName系カラム名比較
                    if (_extAppData.GetExtAppSupportData(info.ExtKind).IsEqualsColumnName(colName))
                    {
                        // "サーバIP"、"AkID"、"CryptID","KeyNum"はここで同期済み
                        if (info.ExtKind == String.Empty)
                        {
                            continue;
                        }
                        if (colName.Contains("_AkID"))
                        {
                            info.AkNo = changeValue.Replace("-", "");
                        }
                        else if (colName.Contains("_CryptID"))
                        {
                            info.CryptNo = changeValue.Replace("-", "");
                        }
                        else if (colName.Contains("_KeyNum"))
                        {
                            info.RegistrationKey = changeValue.Replace("-", "");
                        }
                    }
                }

                // Writes the same array back through SetItemValueFlag so the edited list goes
                // through that setter.
                DevDataDic[index].SetItemValueFlag(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST, value);
            }
        }

        /// <summary>
        /// Same flow as ExtReflectChangeToDevData, but it targets the CH1 properties and updates
        /// only the registration key for KeyNum columns.
        /// </summary>
        public void ExtIotEdgeContainerReflectChangeToDevData(int index, string colName, string changeValue)
        {
            if ((DevDataDic.ContainsKey(index) == false))
            {
                return;
            }
            if (colName.Contains(Define.DataGridColumnName.MprId))
            {
                DevDataDic[index].SetItemValueFlag(DevSettingData.DeviceProperty.MPR_ID_CH1, changeValue.Replace("-", ""));
            }
            else
            {
                object value = null;
                DevDataDic[index].GetItemValue(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST_CH1, ref value);
                foreach (var info in (ExtensionAppInfo[])value)
                {
                    // DataGridColumnName系カラム名比較
                    if (_extAppData.GetExtAppSupportData(info.ExtKind).IsEqualsColumnName(colName))
                    {
                        // "KeyNum"はここで同期
                        if (info.ExtKind == String.Empty)
                        {
                            continue;
                        }
                        if (colName.Contains("_KeyNum"))
                        {
                            info.RegistrationKey = changeValue.Replace("-", "");
                        }
                    }
                }

                DevDataDic[index].SetItemValueFlag(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST_CH1, value);
            }
        }

        /// <summary>
        /// Runs only for completed devices that exist in DevDataDic. A failure stores an error flag
        /// and a progress message and raises _isExistErrDev. A success clears the extension list's
        /// change flag and resets the error fields.
        /// </summary>
        public void ExtKeyIssue_CompletedWork(TargetDeviceInfo devInfo)
        {
            if (devInfo.DeviceState != SystemAdmin.eProgressDeviceStates.COMPLETED)
            {
                return;
            }
            if (!DevDataDic.ContainsKey(devInfo.Id))
            {
                return;
            }
            if (!DeviceDataInfo.IsSuccess(devInfo.Result))
            {
                DevDataDic[devInfo.Id].SetItemValue(DevSettingData.DeviceProperty.ERROR_FLAG, (int)DeviceErrorStatus.Error);

                // エラー状態で赤色のステータス
                int myProgress = (int)SystemAdmin.eProgressBarColor.RED;
                // myProgress starts as red and is passed by reference; only the returned message
                // is stored here.
                string message = GetProgressMessage(devInfo, ref myProgress);
                DevDataDic[devInfo.Id].SetItemValue(DevSettingData.DeviceProperty.ERROR_INFORMATION, message);
                _isExistErrDev = true;
            }
            else
            {
                DevDataDic[devInfo.Id].ClearValueChangeFlag(DevSettingData.DeviceProperty.EXTENSION_APP_INFO_LIST);
                DevDataDic[devInfo.Id].SetItemValue(DevSettingData.DeviceProperty.ERROR_FLAG, (int)DeviceErrorStatus.Normal);
                DevDataDic[devInfo.Id].SetItemValue(DevSettingData.DeviceProperty.ERROR_INFORMATION, string.Empty);
            }
        }

        /// <summary>
        /// The flag stays true once any device fails, until ResetErrDevCount clears it.
        /// </summary>
        public bool IsExistErrDev()
        {
            return _isExistErrDev;
        }

        public void ResetErrDevCount()
        {
            _isExistErrDev = false;
        }

        /// <summary>
        /// selectExtApp is used directly as an index into GetInfoList(), and the entry's
        /// SettingDisplay value is returned as an int.
        /// </summary>
        public int GetExtSoftSettingDisplay(int selectExtApp)
        {
            return (int)_extAppData.GetInfoList()[selectExtApp].SettingDisplay;
        } 

    }
}
