/*
 * Builds and applies the data for the Kazool settings screen, gathers the cameras that Kazool
 * acquisition will target, and filters devices for the extension-software screens.
 * SetKazoolTargetDataToTmp rebuilds _tmpDevDataDic from DevDataDic. GetItemData_KazooLSettingView
 * turns that dictionary into grid rows. ReflectKazoolData merges grid edits and check marks back
 * into the dictionary and into _kazoolDevData. MakeKazoolTargetDeviceList then turns the remaining
 * IDs into TargetDeviceInfo entries. SetItemData_KazooLSettingView copies screen values into
 * _itemValue and into the stored _kazoolConfigData, whose folder is _kazoolStoragePath as assigned
 * by InitKazoolPath. The remaining methods create the search and management models and narrow
 * device lists for each extension-software menu.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.Generic;
using System.Windows.Interop;
using System.Threading;

using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// MainModel
    /// </summary>
    public partial class MainModel
    {
        #region カズール設定画面
        /// <summary>
        /// カズール設定画面のデータ取得処理
        /// </summary>
        /// <param name="onlyCmbItem">コンボボックス項目のみ取得する場合はtrue</param>
        /// <returns>コントロールに設定する表示項目データの一覧</returns>
        public List<ViewItemData> GetItemData_KazooLSettingView(bool onlyCmbItem = false)
        {
            // The list holds grid rows first, then one entry per screen control in a fixed order;
            // the screen code matches entries by ItemID, so the order only affects readability.
            List<ViewItemData> viewItemDataList = new List<ViewItemData>();

            #region アクション

            // These column IDs choose which grid columns MakeDgData fills, including the identify
            // ID, Kazool nickname, multiline and group name that SetKazoolTargetDataToTmp writes
            // onto each cloned device.
            List<int> targetItemIDList = new List<int>();
            targetItemIDList.Add((int)MainController.ItemIds.DG_CHECK);
            targetItemIDList.Add((int)MainController.ItemIds.DG_INDEX);
            targetItemIDList.Add((int)MainController.ItemIds.DG_MODEL_NAME);
            targetItemIDList.Add((int)MainController.ItemIds.DG_STATUS);
            targetItemIDList.Add((int)MainController.ItemIds.DG_IP_ADDRESS);
            targetItemIDList.Add((int)MainController.ItemIds.DG_NICK_NAME);
            targetItemIDList.Add((int)MainController.ItemIds.DG_KAZOOL_IDENTIFY_ID);
            targetItemIDList.Add((int)MainController.ItemIds.DG_KAZOOL_NICKNAME);
            targetItemIDList.Add((int)MainController.ItemIds.DG_KAZOOL_MULTILINE);
            targetItemIDList.Add((int)MainController.ItemIds.DG_KAZOOL_GROUPNAME);
            targetItemIDList.Add((int)MainController.ItemIds.DG_MAC_ADDRESS);
            targetItemIDList.Add((int)MainController.ItemIds.DG_GROUP_NAME);
            targetItemIDList.Add((int)MainController.ItemIds.DG_DEVICE_GROUP_NAME);
            targetItemIDList.Add((int)MainController.ItemIds.DG_FIRM_VERSION);
            DGDataManager objGetItemData = new DGDataManager(false);
            // Rows come from _tmpDevDataDic, not DevDataDic, so only devices kept by the last
            // SetKazoolTargetDataToTmp call appear; calling this earlier shows whatever the
            // dictionary last held.
            objGetItemData.MakeDgData(this._objItemWordCtrl, targetItemIDList, this._tmpDevDataDic, ref viewItemDataList, false, null, -1, null, 0, 0, Define.SelectedTabEnum.AllTab);

            // The target-type combo always starts with an empty value, and its visibility is
            // always set to Visible.
            ViewItemData targetTypeComboData = new ViewItemData();
            targetTypeComboData.ItemID = (int)MainController.ItemIds.KAZOOL_TARGET_TYPE_COMBO;
            targetTypeComboData.Value = string.Empty;
            viewItemDataList.Add(targetTypeComboData);

            ViewItemData targetTypeVisibleData = new ViewItemData();
            targetTypeVisibleData.ItemID = (int)MainController.ItemIds.KAZOOL_TARGET_TYPE_VISIBILITY;
            targetTypeVisibleData.Value = Visibility.Visible;
            viewItemDataList.Add(targetTypeVisibleData);

            // The option language is converted to the XmlLanguage form the WPF controls use for
            // date and number display.
            ViewItemData langData = new ViewItemData();
            langData.ItemID = (int)MainController.ItemIds.OPTION_LANGUAGE;
            langData.Value = AcWpfUtility.GetXmlLanguageFromOption(this._optionData.Language);
            viewItemDataList.Add(langData);

            // From here each entry copies one _itemValue field as it stands.
            // SetItemData_KazooLSettingView reads back every ID below except
            // KAZOOL_SEL_KAZ_REPORTING_ENABLED, which flows only to the screen.
            ViewItemData selKazData = new ViewItemData();
            selKazData.ItemID = (int)MainController.ItemIds.KAZOOL_SEL_KAZ_GET_DATA;
            selKazData.Value = this._itemValue.KazoolSelKazGetData;
            viewItemDataList.Add(selKazData);

            ViewItemData reportKazData = new ViewItemData();
            reportKazData.ItemID = (int)MainController.ItemIds.KAZOOL_SEL_KAZ_REPORTING;
            reportKazData.Value = this._itemValue.KazoolSelKazReporting;
            viewItemDataList.Add(reportKazData);

            ViewItemData reportKazEndData = new ViewItemData();
            reportKazEndData.ItemID = (int)MainController.ItemIds.KAZOOL_SEL_KAZ_REPORTING_ENABLED;
            reportKazEndData.Value = this._itemValue.KazoolSelKazReportingEnabled;
            viewItemDataList.Add(reportKazEndData);

            ViewItemData editKazData = new ViewItemData();
            editKazData.ItemID = (int)MainController.ItemIds.KAZOOL_SEL_KAZ_EDIT_DATA;
            editKazData.Value = this._itemValue.KazoolSelKazEditData;
            viewItemDataList.Add(editKazData);

            ViewItemData startData = new ViewItemData();
            startData.ItemID = (int)MainController.ItemIds.KAZOOL_START_DATE;
            startData.Value = this._itemValue.KazoolStartDate;
            viewItemDataList.Add(startData);

            ViewItemData endKazData = new ViewItemData();
            endKazData.ItemID = (int)MainController.ItemIds.KAZOOL_END_DATE;
            endKazData.Value = this._itemValue.KazoolEndDate;
            viewItemDataList.Add(endKazData);

            ViewItemData getKazData = new ViewItemData();
            getKazData.ItemID = (int)MainController.ItemIds.KAZOOL_IS_GET_AFTER_REPORT;
            getKazData.Value = this._itemValue.KazoolIsGetAfterReport;
            viewItemDataList.Add(getKazData);

            ViewItemData enterData = new ViewItemData();
            enterData.ItemID = (int)MainController.ItemIds.KAZOOL_ENTER_CNT_OUTPUT_ID;
            enterData.Value = this._itemValue.KazoolEnterCntOutputId;
            viewItemDataList.Add(enterData);

            ViewItemData radioButtonStayData = new ViewItemData();
            radioButtonStayData.ItemID = (int)MainController.ItemIds.KAZOOL_IS_STAY_CNT_OUTPUT;
            radioButtonStayData.Value = this._itemValue.KazoolIsStayCntOutput;
            viewItemDataList.Add(radioButtonStayData);

            ViewItemData tagertData = new ViewItemData();
            tagertData.ItemID = (int)MainController.ItemIds.KAZOOL_OUTPUT_TAGERT_ID;
            tagertData.Value = this._itemValue.KazoolOutputTagertId;
            viewItemDataList.Add(tagertData);

            ViewItemData dateTarget = new ViewItemData();
            dateTarget.ItemID = (int)MainController.ItemIds.KAZOOL_DATE_TARGET_DATA;
            dateTarget.Value = this._itemValue.KazoolDateTargetData;
            viewItemDataList.Add(dateTarget);

            ViewItemData startHour = new ViewItemData();
            startHour.ItemID = (int)MainController.ItemIds.KAZOOL_START_HOUR_ID;
            startHour.Value = this._itemValue.KazoolStartHourId;
            viewItemDataList.Add(startHour);

            ViewItemData endHour = new ViewItemData();
            endHour.ItemID = (int)MainController.ItemIds.KAZOOL_END_HOUR_ID;
            endHour.Value = this._itemValue.KazoolEndHourId;
            viewItemDataList.Add(endHour);

            ViewItemData isDiff = new ViewItemData();
            isDiff.ItemID = (int)MainController.ItemIds.KAZOOL_IS_DIFF_DATA;
            isDiff.Value = this._itemValue.KazoolIsDiffData;
            viewItemDataList.Add(isDiff);

            ViewItemData diffDate = new ViewItemData();
            diffDate.ItemID = (int)MainController.ItemIds.KAZOOL_DATE_DIFF_TARGET;
            diffDate.Value = this._itemValue.KazoolDateDiffTarget;
            viewItemDataList.Add(diffDate);

            // The combo, visibility, language and reporting-enabled entries are output only; the
            // setter's switch ignores them if they come back.
            return viewItemDataList;
            #endregion
        }

        /// <summary>
        /// カズール設定画面のデータ設定処理
        /// </summary>
        /// <param name="itemDataList">コントロールから取得した値の一覧</param>
        public void SetItemData_KazooLSettingView(List<ViewItemData> itemDataList)
        {
            // The stored config is loaded first, so every config field that this list does not
            // touch keeps its saved value when Save rewrites the file below.
            this._kazoolConfigData.Load(this._kazoolStoragePath);
            // 設定を反映
            DateTime _date;
            // Each value is cast directly, so an item whose Value has another type throws
            // InvalidCastException; IDs not named in the switch are skipped silently.
            foreach (ViewItemData itemInfo in itemDataList)
            {
                switch (itemInfo.ItemID)
                {
                    // The three mode radio flags, and KazoolIsDiffData further down, change only
                    // _itemValue and are never written to the config file.
                    case (int)MainController.ItemIds.KAZOOL_SEL_KAZ_GET_DATA:
                        this._itemValue.KazoolSelKazGetData = (bool)itemInfo.Value;
                        break;

                    case (int)MainController.ItemIds.KAZOOL_SEL_KAZ_REPORTING:
                        this._itemValue.KazoolSelKazReporting = (bool)itemInfo.Value;
                        break;

                    case (int)MainController.ItemIds.KAZOOL_SEL_KAZ_EDIT_DATA:
                        this._itemValue.KazoolSelKazEditData = (bool)itemInfo.Value;
                        break;

                    case (int)MainController.ItemIds.KAZOOL_START_DATE:
                        // The date is rebuilt from year, month and day, so any time of day on the
                        // picked value becomes midnight in both _itemValue and the config.
                        _date = (DateTime)itemInfo.Value;
                        this._itemValue.KazoolStartDate = new DateTime(_date.Year, _date.Month, _date.Day);
                        this._kazoolConfigData.MANUAL_START = new DateTime(_date.Year, _date.Month, _date.Day);
                        break;

                    case (int)MainController.ItemIds.KAZOOL_END_DATE:
                        _date = (DateTime)itemInfo.Value;
                        this._itemValue.KazoolEndDate = new DateTime(_date.Year, _date.Month, _date.Day);
                        this._kazoolConfigData.MANUAL_END = new DateTime(_date.Year, _date.Month, _date.Day);
                        break;

                    case (int)MainController.ItemIds.KAZOOL_IS_GET_AFTER_REPORT:
                        this._itemValue.KazoolIsGetAfterReport = (bool)itemInfo.Value;
                        this._kazoolConfigData.IsGetAfterReport = (bool)itemInfo.Value;
                        break;

                    case (int)MainController.ItemIds.KAZOOL_ENTER_CNT_OUTPUT_ID:
                        this._itemValue.KazoolEnterCntOutputId = (int)itemInfo.Value;
                        // The same integer goes to both places without a range check, so an
                        // out-of-range combo index is stored as is.
                        this._kazoolConfigData.IN_OUT_PARAM = (int)itemInfo.Value;
                        break;

                    case (int)MainController.ItemIds.KAZOOL_IS_STAY_CNT_OUTPUT:
                        this._itemValue.KazoolIsStayCntOutput = (bool)itemInfo.Value;
                        // The bool is mapped to an integer for the config: true stores
                        // VISITOR_MODE 1 and false stores 0.
                        if (this._itemValue.KazoolIsStayCntOutput == true)
                        {
                            this._kazoolConfigData.VISITOR_MODE = 1;
                        }
                        else
                        {
                            this._kazoolConfigData.VISITOR_MODE = 0;
                        }
                        break;

                    case (int)MainController.ItemIds.KAZOOL_OUTPUT_TAGERT_ID:
                        this._itemValue.KazoolOutputTagertId = (int)itemInfo.Value;
                        this._kazoolConfigData.OutputTagertId = (int)itemInfo.Value;
                        break;

                    case (int)MainController.ItemIds.KAZOOL_DATE_TARGET_DATA:
                        _date = (DateTime)itemInfo.Value;
                        this._itemValue.KazoolDateTargetData = new DateTime(_date.Year, _date.Month, _date.Day);
                        this._kazoolConfigData.OUTPUT = new DateTime(_date.Year, _date.Month, _date.Day);
                        break;

                    case (int)MainController.ItemIds.KAZOOL_START_HOUR_ID:
                        this._itemValue.KazoolStartHourId = (int)itemInfo.Value;
                        // OUTPUT_HH1 and OUTPUT_HH2 take the combo values as given; nothing here
                        // checks that the start hour is not after the end hour.
                        this._kazoolConfigData.OUTPUT_HH1 = (int)itemInfo.Value;
                        break;

                    case (int)MainController.ItemIds.KAZOOL_END_HOUR_ID:
                        this._itemValue.KazoolEndHourId = (int)itemInfo.Value;
                        this._kazoolConfigData.OUTPUT_HH2 = (int)itemInfo.Value;
                        break;

                    case (int)MainController.ItemIds.KAZOOL_IS_DIFF_DATA:
                        this._itemValue.KazoolIsDiffData = (bool)itemInfo.Value;
                        break;

                    case (int)MainController.ItemIds.KAZOOL_DATE_DIFF_TARGET:
                        _date = (DateTime)itemInfo.Value;
                        this._itemValue.KazoolDateDiffTarget = new DateTime(_date.Year, _date.Month, _date.Day);
                        this._kazoolConfigData.COMPARE = new DateTime(_date.Year, _date.Month, _date.Day);
                        break;
                }
            }

            // The save runs only after the whole loop, so a cast failure earlier leaves the
            // in-memory config partly updated and the file unchanged.
            this._kazoolConfigData.Save(this._kazoolStoragePath);

            // The Explorer target changes only when reporting is selected; with any other mode,
            // _explorerOpenPath keeps its previous value.
            if (this._itemValue.KazoolSelKazReporting == true)
            {
                this._explorerOpenPath = this._kazoolReportPath;
            }
        }


        /// <summary>
        /// 一時情報にカズール取得対象データを設定する処理
        /// </summary>
        /// <param name="targetIDList">画面のチェックの有無に関係なくカズール取得対象にしたいカメラIDの一覧</param>
        /// <param name="isIotMode">カズール設置アプリの情報が取得できないカメラIDは一時情報に含めていませんが、除外したものの中にiot device mode=ONのカメラがあれば、trueを返却します(falseではtrueに更新しない)。画面から直接実行される時のみ意味を持ちます。</param>
        public void SetKazoolTargetDataToTmp(List<int> targetIDList, ref bool isIotMode)
        {
            // A new dictionary replaces the old one, so devices from an earlier call never carry
            // over into this call.
            this._tmpDevDataDic = new Dictionary<int, DevSettingData>();

            // With a null list, every displayed device is tested and only checked rows pass. With
            // a non-null list, every listed ID passes the check test, because of the second
            // operand below.
            List<int> checkIDList = new List<int>();
            if (targetIDList == null)
            {
                checkIDList.AddRange(this._dispDevIDList.ToArray());
            }
            else
            {
                // The caller's list is used directly rather than copied; it is only read here.
                checkIDList = targetIDList;
            }

            // 画面のチェックがONの情報を取得
            foreach (int devID in checkIDList)
            {
                // The indexer raises KeyNotFoundException for an ID that is not in DevDataDic, so
                // every ID passed in must belong to a known device.
                DevSettingData tmpDevData = this.DevDataDic[devID];

                object IsCheck = false;
                tmpDevData.GetItemValue(DevSettingData.DeviceProperty.CheckDg, ref IsCheck);

                if ((bool)IsCheck || targetIDList != null)
                {
                    // These cameras are dropped and the flag is raised. isIotMode is only ever set
                    // to true here, so the caller must pass false to learn whether any camera was
                    // dropped this way.
                    if (tmpDevData.IsSupportEdgeContainerEqualsOn() == true)
                    {
                        isIotMode = true;
                        continue;
                    }

                    object extObj = null;
                    bool isInstallExtApp = false;
                    // A device whose EXTAPP value is null never enters the temporary set.
                    tmpDevData.GetItemValue(DevSettingData.DeviceProperty.EXTAPP, ref extObj);
                    if (extObj != null)
                    {
                        ExtensionAppInfo[] extAppArray = (ExtensionAppInfo[])extObj;
                        foreach (ExtensionAppInfo appData in extAppArray)
                        {
                            // Only these four extension kinds count, and only when an install ID
                            // is present; this test ignores the version check that
                            // MakeKazoolTargetDeviceList applies later, so a camera can be in the
                            // temporary set yet produce no target.
                            if (appData.ExtKind == Define.ExtKinds.XAE300W || appData.ExtKind == Define.ExtKinds.AIPeopleCount || appData.ExtKind == Define.ExtKinds.XAE200W || appData.ExtKind == Define.ExtKinds.XAE207W)
                            {
                                // ダウンロード対象となりえるものがあったので一時情報に追加
                                if(appData.InstallId.Length > 0)
                                {
                                    isInstallExtApp = true;
                                    break;
                                }
                            }
                        }

                        if(isInstallExtApp == true)
                        {
                            // A clone is stored so that the Kazool fields set below do not change
                            // the entry held in DevDataDic.
                            DevSettingData addTmpDevData = tmpDevData.Clone();

                            object camModelObj = null;
                            addTmpDevData.GetItemValue(DevSettingData.DeviceProperty.MODELNAME, ref camModelObj);
                            object macObj = null;
                            addTmpDevData.GetItemValue(DevSettingData.DeviceProperty.ETH_MAC_ADDRESS, ref macObj);
                            // The identify ID is built from model name and MAC address and keys
                            // the stored Kazool data; the saved nickname, group and multiline for
                            // that ID are copied onto the clone.
                            string funcID = Utility.GetKazoolIdentifyID(camModelObj.ToString(), macObj.ToString());
                            KazoolOneDevData oneKazoolData = this._kazoolDevData.GetDevData(funcID);

                            addTmpDevData.SetItemValue(DevSettingData.DeviceProperty.identifyID, funcID);
                            addTmpDevData.SetItemValue(DevSettingData.DeviceProperty.kazool_Nickname, oneKazoolData.Nickname);
                            addTmpDevData.SetItemValue(DevSettingData.DeviceProperty.kazool_GroupName, oneKazoolData.GroupName);
                            addTmpDevData.SetItemValue(DevSettingData.DeviceProperty.kazool_MultiLine, oneKazoolData.MultiLine);

                            // Add throws ArgumentException if the same device ID appears twice in
                            // targetIDList.
                            this._tmpDevDataDic.Add(devID, addTmpDevData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 表示データと一時情報を関連づけます
        /// </summary>
        /// <param name="drawDataTable">表示データ</param>
        /// <param name="idList">ソート済み表示順のデバイスID一覧</param>
        public void ReflectKazoolData(DataTable dt, string filterStr, List<int> filterIDList, System.Windows.Controls.ItemCollection drawDataTable, ref List<int> idList)
        {
            // Only rows whose device is still in the temporary set are handled. Each one has its
            // names saved, is then removed if unchecked, and otherwise is kept and listed when it
            // passes the filter.
            foreach (DataRow dr in dt.Rows)
            {
                int devId = (int)dr[Define.DataGridColumnName.Index];
                if (this._tmpDevDataDic.ContainsKey(devId))
                {
                    DevSettingData tmpDevData = this._tmpDevDataDic[devId];

                    KazoolOneDevData oneData = new KazoolOneDevData();

                    object camModelObj = null;
                    tmpDevData.GetItemValue(DevSettingData.DeviceProperty.MODELNAME, ref camModelObj);
                    object macObj = null;
                    tmpDevData.GetItemValue(DevSettingData.DeviceProperty.ETH_MAC_ADDRESS, ref macObj);
                    // The key is derived exactly as in SetKazoolTargetDataToTmp, so the saved
                    // record replaces the one read there for the same camera.
                    oneData.ModelID = Utility.GetKazoolIdentifyID(camModelObj.ToString(), macObj.ToString());
                    // Nickname and group name come from the editable grid columns and are written
                    // onto the temporary device as well as the stored record.
                    oneData.Nickname = (string)dr[Define.DataGridColumnName.Kazool_Nickname];
                    oneData.GroupName = (string)dr[Define.DataGridColumnName.Kazool_GroupName];
                    tmpDevData.SetItemValue(DevSettingData.DeviceProperty.kazool_Nickname, oneData.Nickname);
                    tmpDevData.SetItemValue(DevSettingData.DeviceProperty.kazool_GroupName, oneData.GroupName);

                    // The multiline value is not edited in the grid; it is read from the temporary
                    // device and passed through so the saved record keeps it.
                    object multiLine = null;
                    tmpDevData.GetItemValue(DevSettingData.DeviceProperty.kazool_MultiLine, ref multiLine);
                    tmpDevData.SetItemValue(DevSettingData.DeviceProperty.kazool_MultiLine, multiLine);
                    oneData.MultiLine = multiLine.ToString();

                    // The store is saved inside the loop, once for every matching row, and the
                    // save happens even for rows that are then unchecked.
                    this._kazoolDevData.SetDevData(oneData);
                    this._kazoolDevData.Save(this._kazoolStoragePath);

                    // An unchecked row drops its device from the temporary set, so
                    // MakeKazoolTargetDeviceList will later skip it.
                    bool isChecked = (bool)dr[Define.DataGridColumnName.Check];
                    if (isChecked == false)
                    {
                        this._tmpDevDataDic.Remove(devId);
                    }
                    else
                    {
                        this._tmpDevDataDic[devId].SetItemValue(DevSettingData.DeviceProperty.CheckDg, isChecked);

                        // A non-empty filter string keeps only devices listed in filterIDList. For
                        // example, with checked rows 3 and 5 and filterIDList {3}, device 3 is
                        // appended to idList and device 5 is removed. An empty filter string keeps
                        // every checked row.
                        if (filterStr.Length > 0 && filterIDList.IndexOf(devId) < 0)
                        {
                            this._tmpDevDataDic.Remove(devId);
                        }
                        else
                        {
                            // IDs are appended to the caller's list in DataTable row order, after
                            // anything the list already held.
                            idList.Add(devId);
                        }
                    }
                }
            }

            // ソートが変わった時は、表示データも考慮したいので、もう一度追加
            if (drawDataTable != null)
            {
                // When a view is given, idList is replaced by the view's row order, which covers
                // every drawn row. IDs that were removed above stay out of the final targets only
                // because MakeKazoolTargetDeviceList checks _tmpDevDataDic.
                idList = new List<int>();
                for (int n = 0; n < drawDataTable.Count; n++)
                {
                    // Each view item is cast to DataRowView, so this assumes the grid is bound to
                    // a DataView.
                    int devId = (int)((DataRowView)drawDataTable[n])[Define.DataGridColumnName.Index];
                    idList.Add(devId);
                }
            }
        }


        /// <summary>
        /// カズール取得対象を作る
        /// </summary>
        /// <returns></returns>
        public List<TargetDeviceInfo> MakeKazoolTargetDeviceList(List<int> idList)
        {
            // The output follows idList order, and IDs no longer in the temporary set are skipped.
            List<TargetDeviceInfo> devList = new List<TargetDeviceInfo>();

            object extObj = new object();
            foreach (int devID in idList)
            {
                if (this._tmpDevDataDic.ContainsKey(devID) == true)
                {
                    DevSettingData oneDevData = this._tmpDevDataDic[devID];

                    string targetKind = string.Empty;

                    // extObj is reused across devices; each GetItemValue call writes the current
                    // device's array into it through the ref argument.
                    oneDevData.GetItemValue(DevSettingData.DeviceProperty.EXTAPP, ref extObj);
                    if (extObj != null)
                    {
                        ExtensionAppInfo[] extAppArray = (ExtensionAppInfo[])extObj;
                        foreach (ExtensionAppInfo appData in extAppArray)
                        {
                            double ver = 0;
                            // An entry whose AplVersion does not parse as a double is ignored
                            // whatever its kind.
                            if (double.TryParse(appData.AplVersion, out ver) == true)
                            {
                                // ExtKindとバージョンチェック
                                if (appData.ExtKind == Define.ExtKinds.XAE300W || appData.ExtKind == Define.ExtKinds.AIPeopleCount ||
                                    (appData.ExtKind == Define.ExtKinds.XAE200W && ver >= 3) || (appData.ExtKind == Define.ExtKinds.XAE207W && ver >= 9.99))
                                {
                                    // With version text "2.5", an XAE200W entry fails and "3"
                                    // passes; XAE207W needs at least 9.99; XAE300W and
                                    // AIPeopleCount pass with any parsable version. targetKind
                                    // keeps the last matching InstallId, and scanning stops at the
                                    // first non-empty one.
                                    targetKind = appData.InstallId;
                                    if (string.IsNullOrEmpty(targetKind) == false)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        if (string.IsNullOrEmpty(targetKind) == false)
                        {
                            // Each device yields at most one target, however many of its entries
                            // qualify.
                            devList.Add(MakeTargetDeviceInfo(oneDevData));
                        }
                    }
                }
            }

            return devList;
        }

        /// <summary>
        /// カズールのパスを初期化
        /// </summary>
        public void InitKazoolPath()
        {
            // With an output folder Out, the paths become Out\#PeopleCount, then Report,
            // Storage\Project000, Tmp and System beneath it. Storage holds both the config and the
            // Kazool device store used above.
            this._kazoolTopPath = Path.Combine(this.OptionData.OutputDirPath, "#PeopleCount");
            this._kazoolReportPath = Path.Combine(this._kazoolTopPath, "Report");
            this._kazoolStoragePath = Path.Combine(this._kazoolTopPath, "Storage\\Project000");
            this._kazoolTmpPath = Path.Combine(this._kazoolTopPath, "Tmp");
            this._kazoolSystemPath = Path.Combine(this._kazoolTopPath, "System");
        }

        /// <summary>
        /// カズール設定画面で取得後集計までのラジオボタンが設定されているか判定
        /// </summary>
        /// <returns>設定されていればtrue</returns>
        public bool IsSelectKazoolGetData_AfterReport()
        {
            // True only when acquisition mode is selected and the after-report option is also on.
            return this._itemValue.KazoolSelKazGetData && this._itemValue.KazoolIsGetAfterReport;
        }

        /// <summary>
        /// カズール設定画面で取得後集計までのラジオボタンだった場合に、内容を変更します。
        /// </summary>
        public void ChangeSelectKazoolGetDataToReporting()
        {
            // The conversion happens only when the Excel feature is present. It switches the radio
            // to reporting and leaves KazoolIsGetAfterReport as it is, which is enough to make the
            // check above return false.
            if (IsSelectKazoolGetData_AfterReport() == true && this._itemValue.IsExistsExcel == true)
            {
                // Excel集計の機能を更新したので、保存されてたら直す対応
                this._itemValue.KazoolSelKazGetData = false;
                this._itemValue.KazoolSelKazReporting = true;
            }
        }

        /// <summary>
        /// カズール設定画面で集計のみのラジオボタンが設定されているか判定
        /// </summary>
        /// <returns>設定されていればtrue</returns>
        public bool IsSelectKazoolReporting()
        {
            return this._itemValue.KazoolSelKazReporting;
        }

        /// <summary>
        /// カズール設定画面で編集と集計のみのラジオボタンが設定されているか判定
        /// </summary>
        /// <returns>設定されていればtrue</returns>
        public bool IsSelectKazoolEditData()
        {
            return this._itemValue.KazoolSelKazEditData;
        }
        #endregion


        /// <summary>
        /// 拡張インストーラの存在確認
        /// </summary>
        /// <returns>存在していればtrue</returns>
        public bool ExistsExtDir()
        {
            // The same configured path is tested as a directory here and as a file below, so the
            // setting may name either one.
            return Directory.Exists(this._itemValue.ExtInstExtPath);
        }
        public bool ExistsExtFile()
        {
            return File.Exists(this._itemValue.ExtInstExtPath);
        }
        /// <summary>
        /// 計測位置調整モデルの作成処理
        /// </summary>
        /// <param name="devList">対象装置リスト</param>
        /// <param name="cancelTokenSrc">クローズ時のキャンセルトークンソース</param>
        /// <returns>計測位置調整モデル</returns>
        public ExtSoftSearchExtModel MakeExtSoftSearchExtModel(List<TargetDeviceInfo> devList, CancellationTokenSource cancelTokenSrc)
        {
            // The selected index is turned into the extension-kind string the search model works
            // with.
            string ExtKind = this._extAppData.GetExtKind(this._itemValue.ExtInstSelExtKind);

            ExtSoftSearchExtModel Model = new ExtSoftSearchExtModel();
            // Both factory methods set up the shared fields first (devices, parallel count from
            // options, cancel source) and then call the model-specific setup.
            Model.InitializeBasic(devList, this._optionData.ParallelCnt, cancelTokenSrc);
            Model.InitializeExtSoftSearchExt(this._itemValue.ExtInstExtPath, this._extKindData, ExtKind);

            return Model;
        }

        /// <summary>
        /// 拡張ソフト管理モデルの作成処理
        /// </summary>
        /// <param name="devList">対象装置リスト</param>
        /// <param name="cancelTokenSrc">クローズ時のキャンセルトークンソース</param>
        /// <returns>拡張ソフト管理モデル</returns>
        public ExtSoftManagementModel MakeExtSoftManagementModel(List<TargetDeviceInfo> devList, CancellationTokenSource cancelTokenSrc)
        {
            // 作業ログ出力用に、作業ログ出力パスを取得する。
            //  *作業ログ出力パスは「操作ログの出力パス」から取得する。また、操作ログの出力のチェック有無は考慮しない
            //  *ソフト管理画面を閉じるまで作業ログは作り続けるため(仕様)、ソフト管理起動時に取得したデータを利用する。
            string taskLogPath = System.IO.Path.Combine(OptionData.OutputDirPath, "WorkLog", DateTime.Now.ToString("yyyyMMdd"));

            ExtSoftManagementModel Model = new ExtSoftManagementModel();
            Model.InitializeBasic(devList, this._optionData.ParallelCnt, cancelTokenSrc);
            // The model receives DevDataDic itself, and both the primary and secondary server URLs
            // come from _itemValue.
            Model.InitializeExtSoftManagementModel(this._optionData.PingCheck, this.DevDataDic, this._itemValue.ExtSoftServerURL, taskLogPath, this._itemValue.ExtSoftServerURL_Secondary);

            return Model;
        }

        #region 拡張ソフト管理

        /// <summary>
        /// 拡張ソフト管理画面+計測位置調整アプリ追加対象になる装置一覧の作成処理
        /// </summary>
        /// <param name="devInfos">装置リスト</param>
        /// <returns>拡張ソフト管理画面+計測位置調整アプリ追加対象になる装置一覧</returns>
        public List<TargetDeviceInfo> FilterTargetExtSoftDevList(List<TargetDeviceInfo> devInfos)
        {
            // Only entries with DevType 1 whose model passes IsModelKMS are kept, in their input
            // order.
            List<TargetDeviceInfo> TargetDev = new List<TargetDeviceInfo>();
            foreach (TargetDeviceInfo DevInfo in devInfos)
            {
                if (DevInfo.DevType == 1)
                {
                    if ((DeviceInfoBasic.IsModelKMS((SystemAdmin.ModelCamera)DevInfo.ModelNo)))
                    {
                        TargetDev.Add(DevInfo);
                    }
                }
            }
            return TargetDev;
        }

        /// <summary>
        /// ◆IoT-コンテナ拡張モジュールへの拡張ソフトアドオン+設定追加対象になる装置一覧の作成処理
        /// </summary>
        /// <param name="devInfos">装置リスト</param>
        /// <param name="wordIds">返却用ワード</param>
        /// <returns>IoT-コンテナ拡張モジュールへの拡張ソフトアドオン+設定追加対象になる装置一覧</returns>
        public List<TargetDeviceInfo> FilterTargetExtModuleDevList(List<TargetDeviceInfo> devInfos, ref MainController.WordIds? wordIds)
        {
            // 対象開始
            bool isEdgeContainerOn = false;
            // The set type decides which filter rules apply below; a type not named in the switch
            // leaves every flag false and excludeSettingID empty.
            bool isAllOn = false;
            bool isRun = false;
            bool isKeyEntryAdd = false;
            bool isPartnerApp = false;
            string excludeSettingID = string.Empty;

            switch (this._itemValue.ExtEdgeContainer_IotSetType)
            {
                case AcRecCamCtrl.DeviceCtrl.eThreadCamIotSetType.EXTEDGE_CONTAINER_SETTING:
                    isEdgeContainerOn = true;
                    // Any non-zero selection counts as all-on, which later excludes devices whose
                    // edge container is already on.
                    isAllOn = _itemValue.ExtEdgeContainerUseSetSelectId != 0;
                    break;
                case AcRecCamCtrl.DeviceCtrl.eThreadCamIotSetType.REMOVE_UTILITY_APP:
                    isPartnerApp = true;
                    break;
                case AcRecCamCtrl.DeviceCtrl.eThreadCamIotSetType.AI_PERSON_DETECTION_STOP:
                    isRun = true;
                    break;
                case AcRecCamCtrl.DeviceCtrl.eThreadCamIotSetType.EXT_SOFT_SETTING:
                    // Here excludeSettingID names a kind that a device must already have
                    // installed; devices without it are skipped below.
                    excludeSettingID = this._extAppData.GetExtKindIncludeExtSoftSettingKind(this._itemValue.ExtEdgeContainerSettingSelExtKind);
                    break;
                case AcRecCamCtrl.DeviceCtrl.eThreadCamIotSetType.ADD_KEY_ENTRY:
                    isKeyEntryAdd = true;
                    // When adding a key entry, the same kind string instead switches on the
                    // IsAddKeyEntry test.
                    excludeSettingID = this._extAppData.GetExtKindIncludeExtSoftSettingKind(this._itemValue.ExtEdgeContainerKeyEntrySelExtKind);
                    break;
            }

            // 対象終了
            List<TargetDeviceInfo> TargetDev = new List<TargetDeviceInfo>();
            foreach (TargetDeviceInfo DevInfo in devInfos)
            {
                if (DevInfo.DevType == 1)
                {
                    if ((DeviceInfoBasic.IsModelKMS((SystemAdmin.ModelCamera)DevInfo.ModelNo)))
                    {
                        // Devices must also be in DevDataDic and support the edge container;
                        // anything else is dropped without setting wordIds.
                        if (this.DevDataDic.ContainsKey(DevInfo.Id))
                        {
                            DevSettingData devData = this.DevDataDic[DevInfo.Id];
                            if (devData.IsSupportEdgeContainer == true)
                            {
                                if (isEdgeContainerOn == false)
                                {
                                    // A device is skipped if its container is not on, or if no IoT
                                    // module is installed (this check is waived for utility-app
                                    // removal), or if an AI stop is requested while IotExtStatus
                                    // is 1.
                                    if (devData.IsSupportEdgeContainerEqualsOn() == false || (!isPartnerApp && devData.IsIotInstalled() == false) ||
                                        (isRun && devData.IotExtStatus == 1))
                                    {
                                        continue;
                                    }

                                    // For EXT_SOFT_SETTING, a device without the selected kind
                                    // installed is skipped.
                                    if (!string.IsNullOrEmpty(excludeSettingID) && !isKeyEntryAdd && !devData.IsExtKindInstall(excludeSettingID))
                                    {
                                        continue;
                                    }

                                    // For ADD_KEY_ENTRY, a device for which IsAddKeyEntry returns
                                    // false is skipped.
                                    if (isKeyEntryAdd && !string.IsNullOrEmpty(excludeSettingID) && devData.IsAddKeyEntry() == false)
                                    {
                                        continue;
                                    }

                                }
                                else
                                {
                                    // In container-setting mode, every supporting device is
                                    // included unless all-on is selected and its container is
                                    // already on.
                                    if (devData.IsSupportEdgeContainerEqualsOn())
                                    {
                                        // 一括ONが指定で、装置がEQ=ONの時は対象外
                                        if (isAllOn)
                                        {
                                            // wordIds is only ever set and never cleared, so the
                                            // caller sees a non-null value if at least one device
                                            // was excluded this way.
                                            wordIds = MainController.WordIds.ExtEdgeContainerCanNotSendByAllOn;
                                            continue;
                                        }
                                    }
                                }

                                TargetDev.Add(DevInfo);
                            }
                        }
                    }
                }
            }
            return TargetDev;
        }

        /// <summary>
        /// 拡張ソフト管理画面の対象装置のフィルタ処理
        /// </summary>
        /// <param name="devInfos">装置リスト</param>
        /// <param name="currentMenuID">現在のメニュー</param>
        /// <param name="mode">処理中モード</param>
        /// <param name="selectID">選択中のセレクトボックスのindex</param>
        /// <param name="isPartnerAppSelected">パートナーアプリの画面から操作しているか</param>
        /// <param name="selectIDPartnerApp">選択したパートナーアプリのindex</param>
        /// <param name="isAiRelayAppSelected">AI中継アプリを優先して入れたい(基本パートナーアプリは対象外だから)か</param>
        /// <returns>対象装置一覧</returns>
        public List<TargetDeviceInfo> FilterTargetExtSoftInfoChangegd(List<TargetDeviceInfo> devInfos, int currentMenuID, MainController.ProcessID mode = MainController.ProcessID.Unkown, int selectID = -1, bool isPartnerAppSelected = false, int selectIDPartnerApp = -1, bool isAiRelayAppSelected = false, bool isAllAppUnInstall = false)
        {
            // A device is kept when any of its extension entries, on the main unit or, for AI
            // multichannel models, on the extra channels, passes CheckExtAddibleDevice for the
            // current menu and mode.
            List<TargetDeviceInfo> TargetDev = new List<TargetDeviceInfo>();
            foreach (TargetDeviceInfo DevInfo in devInfos)
            {
                if (this.DevDataDic.ContainsKey(DevInfo.Id))
                {
                    bool AddFlag = false;
                    object extObj = null;
                    DevSettingData devData = this.DevDataDic[DevInfo.Id];

                    // 本体の情報
                    devData.GetItemValue(DevSettingData.DeviceProperty.EXTAPP, ref extObj);
                    ExtensionAppInfo[] extAppArray = (ExtensionAppInfo[])extObj;


                    foreach (ExtensionAppInfo appData in extAppArray)
                    {
                        if (AddFlag == true)
                        {
                            break;
                        }
                        // Uninstalling every app is handled on the partner-app path, and the
                        // device's KMS_FuncID is passed as the partner to uninstall.
                        CheckExtAddibleDevice(appData, currentMenuID, DevInfo.ExtKind, ref AddFlag, mode, isPartnerAppSelected || isAllAppUnInstall, DevInfo.KMS_FuncID);

                        // In AI-relay mode each matching entry adds the device at once and resets
                        // the flag. A device can therefore appear once per matching entry, and
                        // once more if a channel entry matches later.
                        if (isAiRelayAppSelected)
                        {
                            if (AddFlag == true)
                            {
                                TargetDev.Add(DevInfo);
                                AddFlag = false;
                            }
                        }
                    }

                    // AI対象でマルチチャンネル対象の装置でIndex=0で追加されない場合は、index1以上で対象条件
                    if (DeviceInfoBasic.IsModelAI((SystemAdmin.ModelCamera)DevInfo.ModelNo) == true && DeviceInfoBasic.IsModelMultiChannel((SystemAdmin.ModelCamera)DevInfo.ModelNo) == true)
                    {
                        // The loop runs ChannelNum - 1 times, with indexes starting at 0. For
                        // example, ChannelNum 4 reads channel indexes 0, 1 and 2, and the loop
                        // stops early once the flag is set.
                        for (int n = 0; n < devData.ChannelNum - 1; n++)
                        {
                            if (AddFlag == true)
                            {
                                break;
                            }

                            extObj = null;
                            devData.GetItemValue(DevSettingData.DevicePropertyCh.CH_EXTAPP, ref extObj, n);
                            ExtensionAppInfo[] chExtAppArray = (ExtensionAppInfo[])extObj;

                            foreach (ExtensionAppInfo appData in chExtAppArray)
                            {
                                if (AddFlag == true)
                                {
                                    break;
                                }
                                CheckExtAddibleDevice(appData, currentMenuID, DevInfo.ExtKind, ref AddFlag, mode, isPartnerAppSelected || isAllAppUnInstall, DevInfo.KMS_FuncID);
                            }
                        }
                    }

                    // Outside AI-relay mode the flag is set by the first match and the device is
                    // added once here.
                    if (AddFlag)
                    {
                        TargetDev.Add(DevInfo);
                    }
                }
            }
            return TargetDev;
        }

        /// <summary>
        /// 拡張ソフト管理画面の対象になるかの判断処理
        /// </summary>
        /// <param name="appData">仕向けリスト</param>
        /// <param name="currentMenuID">現在のメニュー番号</param>
        /// <param name="isAdd">対象テータなら、true</param>
        private void CheckExtAddibleDevice(ExtensionAppInfo appData, int currentMenuID, string selectExtKind, ref bool isAdd, MainController.ProcessID mode = MainController.ProcessID.Unkown, bool isPartnerAppSelected = false , string uninstTargetPartnerFuncID="")
        {
            // isAdd is only ever set to true, never cleared, so the caller's flag accumulates
            // across all entries it checks.
            bool isApplicationNameExists = false;
            Dictionary<int, string> PartnerAppName = appData.PartnerApplicationName;
            if (PartnerAppName != null)
            {
                if (PartnerAppName.Count > 0)
                {
                    isApplicationNameExists = true;
                }
            }

            switch (currentMenuID)
            {
                // Specification-key registration needs both AkNo and CryptNo to be non-empty. It
                // also needs registration state 0, read from RegKeyState for normal apps and from
                // PartnerRegKeyState for partner apps.
                case (int)MainFormID.ExtSpecificationKeyRegister:
                    if (isPartnerAppSelected == false)
                    {
                        if (appData.RegKeyState == 0 && (appData.AkNo != String.Empty && appData.CryptNo != String.Empty))
                        {
                            isAdd = true;

                        }
                    }
                    if (isPartnerAppSelected == true)
                    {
                        if (appData.PartnerRegKeyState == 0 && (appData.AkNo != String.Empty && appData.CryptNo != String.Empty))
                        {
                            isAdd = true;
                        }
                    }
                    break;
                case (int)MainFormID.ExtActivateKeyRegister:
                    if (isPartnerAppSelected == false)
                    {
                        // Because isPartnerAppSelected is false here, this also requires the entry
                        // to have no partner application names. It passes with a non-empty
                        // RegistrationKey and RegKeyState 0 or 2.
                        if ((appData.RegistrationKey != String.Empty && isApplicationNameExists == isPartnerAppSelected &&
                            (appData.RegKeyState == 2 || appData.RegKeyState == 0)))
                        {
                            isAdd = true;
                        }
                    }
                    if (isPartnerAppSelected == true)
                    {
                        // The partner branch checks the partner key and state and ignores whether
                        // partner application names exist.
                        if ((appData.PartnerRegistrationKey != String.Empty &&
                            (appData.PartnerRegKeyState == 2 || appData.PartnerRegKeyState == 0)))
                        {
                            isAdd = true;
                        }
                    }
                    break;

                case (int)MainFormID.ExtAppManager:
                    // For uninstall, an entry counts if its kind equals a non-empty selected kind,
                    // or, on the partner path, if its FuncId equals the target. In both cases it
                    // must have an install ID.
                    if (mode == MainController.ProcessID.ExtensionUnInstall)
                    {
                        if (appData.ExtKind == selectExtKind && string.IsNullOrEmpty(selectExtKind) == false &&
                             appData.InstallId != String.Empty)
                        {
                            isAdd = true;
                        }

                        if (isPartnerAppSelected == true && uninstTargetPartnerFuncID != string.Empty)
                        {
                            if (appData.FuncId == uninstTargetPartnerFuncID && appData.InstallId != String.Empty)
                            {
                                isAdd = true;
                            }
                        }
                    }
                    else if (mode == MainController.ProcessID.ExtensionKeyUnRegist)
                    {
                        // For key unregistration, state 1 in either the normal or the partner key
                        // state makes the entry count.
                        if (appData.RegKeyState == 1)
                        {
                            isAdd = true;
                        }
                        if(appData.PartnerRegKeyState == 1)
                        {
                            isAdd = true;
                        }
                    }
                    // Any other menu ID never sets isAdd, so those devices are filtered out by the
                    // caller.
                    break;
            }
        }
        #endregion
    }
}
