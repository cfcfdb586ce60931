/*
 * Fills the DataTable behind a DataGrid from device setting data. The two PackDataTable overloads
 * walk the rows already in the table and match each row to the devices whose ManageUnitID equals
 * the row's Index cell. They then write application names, versions, channel states and key fields
 * into columns found by name, and skip most columns the table lacks. PackDataTableUnit instead
 * appends one new row per recognition result, filling columns in the order of the _colIDList
 * field. The remaining helpers turn stored values into display text or cell style flags: key
 * hyphenation, choice of name by language, conversion by input type, masking, change and error
 * styling, and bandwidth text.
 */
#region ==================== using ====================

#region using SystemNameSpace
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
#endregion using SystemNameSpace

#region using ACNameSpace
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
#endregion using ACNameSpace

#region using UserNameSpace
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.TORVEZA.ViewForms;
using static Lorvolin.Bus.AdminConsole.TORVEZA.DGDataManager;
#endregion using UserNameSpace

#endregion

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// DataGrid内表示DataのManage
    /// </summary>
    public partial class DGDataManagerCGI
    {
        /// <summary>
        /// DataGridを内容を作成する <br />
        /// テーブルデータにClass内の配布設定データから内容を作成し、DataGridのItemSourceに代入して反映させる
        /// </summary>
        /// <param name="dt">テーブルデータ</param>
        /// <param name="devDataDic">Cndetifierで検索した接続台帳のデバイスデータ格納DIC</param>
        /// <param name="naviMenuID">ナビメニューのID</param>
        /// <param name="language">システムの言語</param>
        private void PackDataTable(
            ref DataTable dt,
            Dictionary<int, DevSettingData> devDataDic,
            int naviMenuID, int language)
        {
            // A negative menu ID returns before any row is read or written. This overload reads
            // naviMenuID nowhere else, so every non-negative value gives the same output.
            if (naviMenuID < 0)
            {
                return;
            }

            // This is the shared out slot for GetItemValue. It is overwritten with each device's
            // ManageUnitID just before the comparison, so no value carries over from one device to
            // the next.
            object tmpVal = null;
            string colName = string.Empty;
            int cntColID = 0;

            // 外部対応済みアプリケーションのSettingはConsoleSettingのLanguageは内部用のため、カメラ向け言語コードに変換
            language = Utility.ConvertLanguageCodeByPartnerApp(language);

            // DataGridのレコードに設定値をセットする
            foreach (DataRow tmpRow in dt.Rows)
            {
                // DataGridレコードと共通接続台帳レコードの取得
                // 表示装置個別部分を行う
                foreach (int tmpUnitID in devDataDic.Keys)
                {
                    // DataGridレコードと共通接続台帳レコードが取れているか？
                    DevSettingData tmpDevData = devDataDic[tmpUnitID];

                    // Index列に管理UnitIDを使っているために昇順になっていないので、ここで一致するものを探す
                    tmpDevData.GetItemValue(DevSettingData.DeviceProperty.ManageUnitID, ref tmpVal);
                    // The Index cell and the fetched ManageUnitID are both unboxed as int, so a
                    // value of any other type throws InvalidCastException. The loop does not stop
                    // at a match: every device whose ManageUnitID equals the row's Index writes
                    // into the same row, and the last one enumerated wins.
                    if ((int)tmpRow[Define.DataGridColumnName.Index] != (int)tmpVal)
                    {
                        continue;
                    }

                    // AppName=、AppSubName=で対象装置のアプリケーション名リストを取得
                    Dictionary<string, Dictionary<int, ExtensionAppInfo>> chList =
                        Utility.MakeChListByPartnerApp(tmpDevData);

                    // cntColID picks which of the five AiApplication column pairs receives the
                    // next named group. It restarts for each matched device, so every row starts
                    // filling at AiApplication1, and groups are taken in chList's enumeration
                    // order.
                    cntColID = 0;
                    foreach (KeyValuePair<string, Dictionary<int, ExtensionAppInfo>> appTypeList in chList)
                    {
                        string appSubName = appTypeList.Key;
                        Dictionary<int, ExtensionAppInfo> extAppInfoList = appTypeList.Value;

                        // appName ends up holding the name resolved for the last item of the
                        // group, even when that name is empty. That final value decides both the
                        // displayed name and whether cntColID advances at the end of the group.
                        string appName = string.Empty;
                        string appNameSetList = string.Empty;
                        StringBuilder channelNoList = new StringBuilder();
                        StringBuilder appVersionList = new StringBuilder();
                        string registrationKey = string.Empty;
                        bool isSameVersion = true;              // 外部アプリが選択設定可能な場合、チャンネル情報を伏せてバージョン情報指定表示させるためのフラグ
                        // checkVer takes the version of the first item whose name resolved. Later
                        // named items only clear isSameVersion when their version differs from it,
                        // and items with an empty name never touch either variable.
                        string checkVer = string.Empty;

                        // The keys of a group are channel numbers and are used only for the
                        // channel list. The dictionary's enumeration order sets the order in which
                        // channels and versions are shown.
                        foreach (KeyValuePair<int, ExtensionAppInfo> extAppInfo in extAppInfoList)
                        {
                            int channelNo = extAppInfo.Key;
                            ExtensionAppInfo appListItem = extAppInfo.Value;

                            // 外部アプリ名表示名(アプリケーション名)
                            appName = GetTargetLangAppNameByList(appListItem.PartnerApplicationName, language);

                            // Only items whose name resolved for the language add to the channel
                            // list, the processor key and the version check. Unnamed items are
                            // skipped here but still appear in the version list built later when
                            // versions differ.
                            if (!string.IsNullOrEmpty(appName))
                            {
                                // Ch表示(チャンネルリスト)
                                if (DeviceInfoBasic.IsModelMultiChannel((ModelCamera)tmpDevData.ModelNo))
                                {
                                    // Builds a comma list of channel numbers, each preceded by the
                                    // word with id 11130005. With that word shown as W and
                                    // channels 1 and 3 named, the result is W1,W3.
                                    if (channelNoList.ToString() == string.Empty)
                                    {
                                        channelNoList.AppendFormat("{0}{1}", SharedInstance.Wording.GetWord(11130005), channelNo.ToString());
                                    }
                                    else
                                    {
                                        channelNoList.AppendFormat(",{0}{1}", SharedInstance.Wording.GetWord(11130005), channelNo.ToString());
                                    }
                                }

                                // プロセッサーキー
                                registrationKey = FormatRegistrationKey(appListItem.PartnerRegistrationKey);

                                // アプリバージョン
                                if (checkVer == string.Empty)
                                {
                                    checkVer = appListItem.AplVersion;
                                }
                                else
                                {
                                    if (checkVer != appListItem.AplVersion)
                                    {
                                        isSameVersion = false;
                                    }
                                }
                            }
                        }

                        // AIアプリケーション名称
                        if (DeviceInfoBasic.IsModelMultiChannel((ModelCamera)tmpDevData.ModelNo))
                        {
                            // A multi-channel model shows the name followed by the channel list in
                            // parentheses; name App with channels W1,W3 gives App(W1,W3). The name
                            // is the one left by the last item, so the parentheses appear even
                            // when that name is empty.
                            appNameSetList = string.Format("{0}({1})", appName, channelNoList.ToString());
                        }
                        else
                        {
                            appNameSetList = appName;
                        }

                        // Named items with versions 1.0 and 1.0 show 1.0. Versions 1.0, 1.1, 1.0
                        // show 1.0,1.1,1.0, because the list is rebuilt from every item of the
                        // group, named or not, and repeats are kept. With no named item, checkVer
                        // stays empty and an empty version is shown.
                        if (isSameVersion)
                        {
                            // [1] 全てが同じバージョンの場合はそのアプリバージョンを表示する
                            appVersionList.Append(checkVer);
                        }
                        else
                        {
                            // [2] チャンネル毎で異なる場合はバージョンのリストを表示する
                            foreach (ExtensionAppInfo valItem in extAppInfoList.Values)
                            {
                                if (appVersionList.ToString() == string.Empty)
                                {
                                    appVersionList.Append(valItem.AplVersion);
                                }
                                else
                                {
                                    appVersionList.AppendFormat(",{0}", valItem.AplVersion);
                                }
                            }
                        }

                        // The processor key column is written once per group, so after the loop it
                        // holds the key from the last group in chList. A group with no named item
                        // writes an empty string there, and within a group the key of the last
                        // named item wins.
                        if (dt.Columns.Contains(Define.DataGridColumnName.AiProcessorKey))
                        {
                            tmpRow[Define.DataGridColumnName.AiProcessorKey] = registrationKey;
                        }

                        // Only the first five named groups get a name and version column; a sixth
                        // or later group still writes the processor key. Each branch writes the
                        // name column and the column formed by appending VERSIONCOL to that name,
                        // each only if the table has it.
                        if (cntColID == 0)
                        {
                            if (dt.Columns.Contains(Define.DataGridColumnName.AiApplication1))
                            {
                                tmpRow[Define.DataGridColumnName.AiApplication1] = appNameSetList;
                            }

                            colName = string.Format("{0}{1}",
                                Define.DataGridColumnName.AiApplication1,
                                VERSIONCOL
                                );

                            if (dt.Columns.Contains(colName))
                            {
                                tmpRow[colName] = appVersionList.ToString();
                            }
                        }
                        else if (cntColID == 1)
                        {
                            if (dt.Columns.Contains(Define.DataGridColumnName.AiApplication2))
                            {
                                tmpRow[Define.DataGridColumnName.AiApplication2] = appNameSetList;
                            }

                            colName = string.Format("{0}{1}",
                                Define.DataGridColumnName.AiApplication2,
                                VERSIONCOL
                                );

                            if (dt.Columns.Contains(colName))
                            {
                                tmpRow[colName] = appVersionList.ToString();
                            }
                        }
                        else if (cntColID == 2)
                        {
                            if (dt.Columns.Contains(Define.DataGridColumnName.AiApplication3))
                            {
                                tmpRow[Define.DataGridColumnName.AiApplication3] = appNameSetList;
                            }

                            colName = string.Format("{0}{1}",
                                Define.DataGridColumnName.AiApplication3,
                                VERSIONCOL
                                );

                            if (dt.Columns.Contains(colName))
                            {
                                tmpRow[colName] = appVersionList.ToString();
                            }
                        }
                        else if (cntColID == 3)
                        {
                            if (dt.Columns.Contains(Define.DataGridColumnName.AiApplication4))
                            {
                                tmpRow[Define.DataGridColumnName.AiApplication4] = appNameSetList;
                            }

                            colName = string.Format("{0}{1}",
                                Define.DataGridColumnName.AiApplication4,
                                VERSIONCOL
                                );

                            if (dt.Columns.Contains(colName))
                            {
                                tmpRow[colName] = appVersionList.ToString();
                            }
                        }
                        else if (cntColID == 4)
                        {
                            if (dt.Columns.Contains(Define.DataGridColumnName.AiApplication5))
                            {
                                tmpRow[Define.DataGridColumnName.AiApplication5] = appNameSetList;
                            }

                            colName = string.Format("{0}{1}",
                                Define.DataGridColumnName.AiApplication5,
                                VERSIONCOL
                                );

                            if (dt.Columns.Contains(colName))
                            {
                                tmpRow[colName] = appVersionList.ToString();
                            }
                        }

                        // The counter advances only for a group whose final appName is non-empty.
                        // A group without a resolved name leaves its slot to the next group, which
                        // then overwrites whatever this group wrote into that slot's columns.
                        if (!string.IsNullOrEmpty(appName))
                        {
                            cntColID++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// プロセッサーキーを整形する
        /// </summary>
        /// <param name="val">プロセッサーキー番号</param>
        /// <returns>整形プロセッサーキー（未入力は[未入力]と出力）</returns>
        private string FormatRegistrationKey(string val)
        {
            // Inserts a hyphen before every fourth character after the first group, so ABCDEFGHIJ
            // becomes ABCD-EFGH-IJ and a 4-character key gets none. A null or empty key yields the
            // word with id 13600211 instead of any hyphenated text.
            StringBuilder resultProcessorKey = new StringBuilder();
            if (!string.IsNullOrEmpty(val))
            {
                char[] charArray = val.ToCharArray();
                for (int index = 0; index < charArray.Length; index++)
                {
                    // The test index % 4 == 0 with index != 0 places hyphens before positions 4,
                    // 8, 12 and so on. A hyphen therefore never leads the result and never trails
                    // it.
                    if (index % 4 == 0 && index != 0)
                    {
                        resultProcessorKey.Append("-");
                    }

                    resultProcessorKey.Append(charArray[index]);
                }
            }
            else
            {
                resultProcessorKey.Append(SharedInstance.Wording.GetWord(13600211));
            }

            return resultProcessorKey.ToString();
        }

        /// <summary>
        /// 対象言語のアプリケーション名(アプリケーション名リスト)
        /// 対象言語がない場合は使用可能な英語表記の名称を表示
        /// </summary>
        /// <param name="appNameDic">アプリケーション名リスト</param>
        /// <param name="langId">言語コード</param>
        /// <returns>アプリケーション名</returns>
        private string GetTargetLangAppNameByList(Dictionary<int, string> appNameDic, int langId)
        {
            // Returns the name stored under the exact language code, or an empty string for an
            // empty dictionary. Otherwise it returns the value of whichever key the dictionary
            // enumerates first.
            string resultStr = string.Empty;
            if (appNameDic.ContainsKey(langId))
            {
                resultStr = appNameDic[langId];
            }
            else if (appNameDic.Count == 0)
            {
                resultStr = string.Empty;
            }
            else
            {
                // First() takes the first entry in enumeration order, which for a Dictionary does
                // not follow key order. The fallback is therefore whichever entry comes first, not
                // one picked by language.
                resultStr = appNameDic[appNameDic.First().Key];
            }

            return resultStr;
        }

        /// <summary>
        /// DataGridを内容を作成する <br />
        /// テーブルデータにClass内の配布設定データから内容を作成し、DataGridのItemSourceに代入して反映させる
        /// </summary>
        /// <param name="dt">テーブルデータ</param>
        /// <param name="devDataDic">Cndetifierで検索した接続台帳のデバイスデータ格納DIC</param>
        /// <param name="supportAppList">対応外部アプリリスト情報</param>
        /// <param name="naviMenuID">ナビメニューのID</param>
        private void PackDataTable(
            ref DataTable dt,
            Dictionary<int, DevSettingData> devDataDic,
            List<ExtAppSupportData> supportAppList,
            int naviMenuID)
        {
            // Both guards return before the table is touched: a null supported-app list or a
            // negative menu ID. Past this point the menu ID only decides which app list the device
            // supplies.
            if (supportAppList == null)
            {
                return;
            }

            if (naviMenuID < 0)
            {
                return;
            }
            // tmpVal first receives the device's ManageUnitID and is then overwritten with the
            // channel-1 app list. The cast in the supported-app loop depends on that second
            // GetItemValue call made after the match.
            object tmpVal = null;

            // DataGridのレコードに設定値をセットする
            foreach (DataRow tmpRow in dt.Rows)
            {
                // DataGridレコードと共通接続台帳レコードの取得
                // 表示装置個別部分を行う
                foreach (int tmpUnitID in devDataDic.Keys)
                {
                    // DataGridレコードと共通接続台帳レコードが取れているか？
                    DevSettingData tmpDevData = devDataDic[tmpUnitID];

                    // Index列に管理UnitIDを使っているために昇順になっていないので、ここで一致するものを探す
                    tmpDevData.GetItemValue(DevSettingData.DeviceProperty.ManageUnitID, ref tmpVal);
                    // Uses the same row-to-device match as the other overload. The loop keeps
                    // going after a match, so each device with a matching ManageUnitID rewrites
                    // the row in turn.
                    if ((int)tmpRow[Define.DataGridColumnName.Index] != (int)tmpVal)
                    {
                        continue;
                    }

                    // There is one counter per channel, passed by ref to GetInstallAppState and
                    // read afterwards to choose the cell text. The counters are declared once per
                    // matched device rather than per app, so whatever GetInstallAppState leaves in
                    // them carries into later items and later supported apps of the same row.
                    int cnt1ch = 0;
                    int cnt2ch = 0;
                    int cnt3ch = 0;
                    int cnt4ch = 0;
                    // These hold the app lists of the channels labelled ch2 to ch4. Each stays
                    // null for a single-channel model or when ChannelNum is below 2, 3 or 4
                    // respectively, and a null list leaves that channel's state empty.
                    object appNo1ch = null;
                    object appNo2ch = null;
                    object appNo3ch = null;

                    bool isApp = (naviMenuID == (int)MenuCategory.ConfigEdgeAiApps) && tmpDevData.IsSupportEdgeContainerEqualsOn() && tmpDevData.IsIotInstalled();

                    // The app list kept for the edge container is read only on the edge AI
                    // application menu for a device with edge container support on and IoT
                    // installed. Any other menu or device reads the plain app list.
                    tmpDevData.GetItemValue(isApp ? DevSettingData.DeviceProperty.CH0_EXT_APP_INFO_BASICS_SP_ENV_ON : DevSettingData.DeviceProperty.CH0_EXT_APP_INFO_BASICS, ref tmpVal);

                    // マルチカメラch2-4用の要素を取得
                    if (DeviceInfoBasic.IsModelMultiChannel((ModelCamera)tmpDevData.ModelNo))
                    {
                        // Channel-level lists are read with channel index 0, 1 and 2, which the
                        // code labels ch2, ch3 and ch4. For example, ChannelNum 3 fills appNo1ch
                        // and appNo2ch and leaves appNo3ch null.
                        if (2 <= tmpDevData.ChannelNum)
                        {
                            tmpDevData.GetItemValue(DevSettingData.DevicePropertyCh.EXTENSION_APP_INFO_LIST, ref appNo1ch, 0);
                        }
                        if (3 <= tmpDevData.ChannelNum)
                        {
                            tmpDevData.GetItemValue(DevSettingData.DevicePropertyCh.EXTENSION_APP_INFO_LIST, ref appNo2ch, 1);
                        }
                        if (4 <= tmpDevData.ChannelNum)
                        {
                            tmpDevData.GetItemValue(DevSettingData.DevicePropertyCh.EXTENSION_APP_INFO_LIST, ref appNo3ch, 2);
                        }
                    }

                    // 対応外部アプリリストをループ処理
                    foreach (ExtAppSupportData supportAppAcc in supportAppList)
                    {
                        // idx is the position of item in the channel-1 list and is reused to index
                        // the channel 2-4 lists. Those lists must therefore hold the matching app
                        // at the same position and be long enough wherever they are non-empty.
                        int idx = -1;
                        // tmpVal must hold an ExtensionAppInfo[] here; a value of another type
                        // fails the cast. Every supported app walks the whole channel-1 list, so
                        // several items with the same ExtKind each write the same columns, and the
                        // last one wins.
                        foreach (ExtensionAppInfo item in (ExtensionAppInfo[])tmpVal)
                        {
                            idx++;

                            // 外部アプリ種類が一致する場合
                            if (supportAppAcc.ExtKind == item.ExtKind)
                            {
                                // appVerDic and appVerSb gather the distinct non-empty versions of
                                // channels 2-4 in channel order. They are filled only for a
                                // multi-channel model when the ExtKind column is present;
                                // otherwise they stay empty and the version column shows the
                                // channel-1 version alone.
                                Dictionary<string, string> appVerDic = new Dictionary<string, string>();
                                StringBuilder appVerSb = new StringBuilder();

                                // ExtKind doubles as the name of the install-state column. The
                                // version, key-state, key-number, AK and crypt columns below are
                                // found by appending a suffix to it, and they are filled even when
                                // this column is absent.
                                if (dt.Columns.Contains(supportAppAcc.ExtKind))
                                {
                                    if (!DeviceInfoBasic.IsModelMultiChannel((ModelCamera)tmpDevData.ModelNo))
                                    {
                                        // 単一カメラ
                                        tmpRow[supportAppAcc.ExtKind] = GetInstallAppState(item, ref cnt1ch);
                                    }
                                    else
                                    {
                                        // マルチカメラ対応
                                        // ch1
                                        string state1 = GetInstallAppState(item, ref cnt1ch);

                                        // ch2-4はマルチカメラ、シングル用CustomVisionの場合、外部アプリ情報が存在しないため、NotNullチェック
                                        string state2 = string.Empty;
                                        if (appNo1ch != null)
                                        {
                                            // ch2
                                            ExtensionAppInfo[] appList = (ExtensionAppInfo[])appNo1ch;
                                            // An empty list is treated like a missing one. The
                                            // state stays empty and that channel's counter is not
                                            // passed to GetInstallAppState, so it keeps its
                                            // earlier value.
                                            if (appList.Length > 0)
                                            {
                                                state2 = GetInstallAppState(appList[idx], ref cnt2ch);
                                                if (appList[idx].AplVersion.Length > 0)
                                                {
                                                    appVerSb.Append(appList[idx].AplVersion);
                                                    // ch2 is the first channel to add a version and
                                                    // appVerDic is still empty at this point, so this
                                                    // Add cannot meet an existing key.
                                                    appVerDic.Add(appList[idx].AplVersion, appList[idx].AplVersion);
                                                }
                                            }
                                        }

                                        // ch3
                                        string state3 = string.Empty;
                                        if (appNo2ch != null)
                                        {
                                            ExtensionAppInfo[] appList = (ExtensionAppInfo[])appNo2ch;
                                            if (appList.Length > 0)
                                            {
                                                state3 = GetInstallAppState(appList[idx], ref cnt3ch);
                                                // A version already collected from an earlier
                                                // channel is skipped. So ch2 1.2, ch3 1.2 and ch4
                                                // 1.3 give 1.2,1.3, with commas only between
                                                // entries.
                                                if (appList[idx].AplVersion.Length > 0 && !appVerDic.ContainsKey(appList[idx].AplVersion))
                                                {
                                                    if (appVerSb.Length > 0)
                                                    {
                                                        appVerSb.Append(",");
                                                    }

                                                    appVerSb.Append(appList[idx].AplVersion);
                                                    appVerDic.Add(appList[idx].AplVersion, appList[idx].AplVersion);
                                                }
                                            }
                                        }

                                        // ch4
                                        string state4 = string.Empty;
                                        if (appNo3ch != null)
                                        {
                                            ExtensionAppInfo[] appList = (ExtensionAppInfo[])appNo3ch;
                                            if (appList.Length > 0)
                                            {
                                                state4 = GetInstallAppState(appList[idx], ref cnt4ch);
                                                if (appList[idx].AplVersion.Length > 0 && !appVerDic.ContainsKey(appList[idx].AplVersion))
                                                {
                                                    if (appVerSb.Length > 0)
                                                    {
                                                        appVerSb.Append(",");
                                                    }

                                                    appVerSb.Append(appList[idx].AplVersion);
                                                    appVerDic.Add(appList[idx].AplVersion, appList[idx].AplVersion);
                                                }
                                            }
                                        }

                                        // マルチカメラ対応
                                        if (cnt1ch == 0)
                                        {
                                            // ch1対象外
                                            tmpRow[supportAppAcc.ExtKind] = state1;
                                        }
                                        else if (cnt1ch == 1 && cnt2ch == 1 && cnt3ch == 1 && cnt4ch == 1)
                                        {
                                            // ch1-4すべて未サポート(ch2-4のどこかが空)
                                            tmpRow[supportAppAcc.ExtKind] = state1;
                                        }
                                        else
                                        {
                                            // チャンネル表示(ch1-4)
                                            string showState = string.Empty;
                                            // showState starts as the channel-1 state. Each later
                                            // channel replaces it when its counter is 2, or when
                                            // showState is still empty, or when its counter is 3,
                                            // 4 or 5, so the last such channel wins. Only channels
                                            // whose counter is 2 add their number to chList.
                                            // Example with a non-empty state1: counters 2, 1, 2, 0
                                            // give showState state3 and chList W1,W3.
                                            StringBuilder chList = new StringBuilder();
                                            // Both branches assign state1, so showState starts
                                            // from the channel-1 state either way. cnt1ch only
                                            // decides whether channel 1 is listed.
                                            if (cnt1ch == 2)
                                            {
                                                showState = state1;
                                                chList.Append(string.Format("{0}{1}", SharedInstance.Wording.GetWord(11130005), "1"));
                                            }
                                            else
                                            {
                                                showState = state1;
                                            }

                                            if (cnt2ch == 2)
                                            {
                                                showState = state2;
                                                if (chList.Length > 0)
                                                {
                                                    chList.Append(",");
                                                }

                                                chList.Append(string.Format("{0}{1}", SharedInstance.Wording.GetWord(11130005), "2"));
                                            }
                                            else if (string.IsNullOrEmpty(showState) || cnt2ch == 3 || cnt2ch == 4 || cnt2ch == 5)
                                            {
                                                showState = state2;
                                            }

                                            if (cnt3ch == 2)
                                            {
                                                showState = state3;
                                                if (chList.Length > 0)
                                                {
                                                    chList.Append(",");
                                                }

                                                chList.Append(string.Format("{0}{1}", SharedInstance.Wording.GetWord(11130005), "3"));
                                            }
                                            else if (string.IsNullOrEmpty(showState) || cnt3ch == 3 || cnt3ch == 4 || cnt3ch == 5)
                                            {
                                                showState = state3;
                                            }

                                            if (cnt4ch == 2)
                                            {
                                                showState = state4;
                                                if (chList.Length > 0)
                                                {
                                                    chList.Append(",");
                                                }

                                                chList.Append(string.Format("{0}{1}", SharedInstance.Wording.GetWord(11130005), "4"));
                                            }
                                            else if (string.IsNullOrEmpty(showState) || cnt4ch == 3 || cnt4ch == 4 || cnt4ch == 5)
                                            {
                                                showState = state4;
                                            }

                                            // チャンネル情報
                                            if (chList.Length > 0)
                                            {
                                                // 注意喚起状態
                                                object attendFlag = null;
                                                string tmpVal2 = string.Empty;
                                                // The value read from SoftVerMainCommon is compared
                                                // with boxed ints through Equals, which matches only
                                                // an int of that exact value. Any other type, or a
                                                // number outside the three sets, leaves tmpVal2
                                                // empty, and the channel list is shown instead.
                                                tmpDevData.GetItemValue(DevSettingData.DeviceProperty.SoftVerMainCommon, ref attendFlag);
                                                if (attendFlag != null)
                                                {
                                                    // The three sets share no value, so at most one of
                                                    // the three assignments runs and the order of the
                                                    // checks does not change the result.
                                                    if (attendFlag.Equals(137) ||
                                                        attendFlag.Equals(138) ||
                                                        attendFlag.Equals(141) ||
                                                        attendFlag.Equals(142) ||
                                                        attendFlag.Equals(145) ||
                                                        attendFlag.Equals(146) ||
                                                        attendFlag.Equals(151) ||
                                                        attendFlag.Equals(152) ||
                                                        attendFlag.Equals(155) ||
                                                        attendFlag.Equals(156))
                                                    {
                                                        tmpVal2 = SharedInstance.Wording.GetWord(13600129);
                                                    }

                                                    if (attendFlag.Equals(135) ||
                                                        attendFlag.Equals(136) ||
                                                        attendFlag.Equals(139) ||
                                                        attendFlag.Equals(140) ||
                                                        attendFlag.Equals(143) ||
                                                        attendFlag.Equals(144))
                                                    {
                                                        tmpVal2 = SharedInstance.Wording.GetWord(13600130);
                                                    }

                                                    if (attendFlag.Equals(165) ||
                                                        attendFlag.Equals(166) ||
                                                        attendFlag.Equals(167) ||
                                                        attendFlag.Equals(168))
                                                    {
                                                        tmpVal2 = SharedInstance.Wording.GetWord(13600134);
                                                    }
                                                }

                                                if (!string.IsNullOrEmpty(tmpVal2))
                                                {
                                                    // A chosen word replaces the channel list inside the
                                                    // parentheses: showState S with word X gives S(X).
                                                    // Without a word, the cell reads S followed by the
                                                    // channel list in parentheses, for example S(W1,W3).
                                                    tmpRow[supportAppAcc.ExtKind] = string.Format("{0}{1}{2}{3}", showState, "(", tmpVal2, ")");
                                                }
                                                else
                                                {
                                                    tmpRow[supportAppAcc.ExtKind] = string.Format("{0}{1}{2}{3}", showState, "(", chList.ToString(), ")");
                                                }
                                            }
                                            else
                                            {
                                                // When no channel has a counter of 2, the cell holds
                                                // only showState, with no parentheses.
                                                tmpRow[supportAppAcc.ExtKind] = showState;
                                            }
                                        }
                                    }
                                }

                                // バージョン列に指定外部アプリバージョンを表示
                                string colName = string.Format("{0}{1}", supportAppAcc.ExtKind, VERSIONCOL);
                                // The version cell lists the channel-1 version first unless it
                                // already appears among the channel 2-4 versions, then those
                                // versions. ch1 1.0 with appVerSb 1.2,1.3 gives 1.0,1.2,1.3, and
                                // ch1 1.2 with the same list gives 1.2,1.3. A single-channel model
                                // shows just the ch1 version, and empty inputs give an empty cell.
                                if (dt.Columns.Contains(colName))
                                {
                                    StringBuilder showVersion = new StringBuilder();
                                    if (item.AplVersion.Length > 0)
                                    {
                                        // バージョン重複なしの一覧を作成
                                        Dictionary<string, string> chkVer = new Dictionary<string, string>();
                                        if (appVerSb.Length > 0)
                                        {
                                            // Splitting appVerSb on commas recovers the distinct
                                            // versions joined above. appVerDic already kept
                                            // repeats out, so each piece is added once.
                                            foreach (string str in appVerSb.ToString().Split(new[] { ',' }))
                                            {
                                                chkVer.Add(str, str);
                                            }
                                        }

                                        if (!chkVer.ContainsKey(item.AplVersion))
                                        {
                                            showVersion.Append(item.AplVersion);
                                        }
                                    }

                                    if (appVerSb.Length > 0)
                                    {
                                        if (showVersion.Length > 0)
                                        {
                                            showVersion.Append(",");
                                        }

                                        showVersion.Append(appVerSb.ToString());
                                    }

                                    tmpRow[colName] = showVersion.ToString();
                                }

                                // 登録鍵状態
                                colName = string.Format("{0}{1}", supportAppAcc.ExtKind, KEYSTATECOL);
                                if (dt.Columns.Contains(colName))
                                {
                                    // GetRegistrationKeyState turns the item into the key-state
                                    // text. The matching style column right after is always set to
                                    // normal, with no bold case.
                                    tmpRow[colName] = GetRegistrationKeyState(item);
                                }

                                // 登録鍵状態列のセルにスタイルを指定
                                colName = string.Format("{0}{1}{2}",
                                    supportAppAcc.ExtKind,
                                    KEYSTATECOL,
                                    "_CellStyleInfo");
                                if (dt.Columns.Contains(colName))
                                {
                                    tmpRow[colName] = DataGridCustom.CELLSTYLE_NORMAL;
                                }

                                // 外部API登録鍵番号
                                colName = string.Format("{0}{1}", supportAppAcc.ExtKind, KEYNUMCOL);
                                if (dt.Columns.Contains(colName))
                                {
                                    // A non-empty key is split into groups of four by
                                    // Delimit4digitInHyphen and made bold when RegKeyState is 0 or
                                    // 2. An empty key shows blank for an unsupported item and a
                                    // hyphen for a supported one.
                                    if (item.RegistrationKey != string.Empty)
                                    {
                                        // 登録鍵が存在する場合（最新、要更新のいずれか、別バージョン登録中）
                                        tmpRow[colName] = Utility.Delimit4digitInHyphen(item.RegistrationKey);

                                        // 外部API登録鍵を太文字に変更する可能性がある場合
                                        // 「未取得」時は設定不要（スタイル情報はDBから取得しているのでInitialのまま）
                                        if (item.RegKeyState == 0 || item.RegKeyState == 2)
                                        {
                                            string colName2 = string.Format("{0}{1}{2}",
                                                supportAppAcc.ExtKind,
                                                KEYNUMCOL,
                                                "_CellStyleInfo");
                                            // The key-number style column is written without a
                                            // Contains check and is not reset to normal in this
                                            // method. A table that has the key-number column must
                                            // also have this style column, and when bold does not
                                            // apply the cell keeps the style it already held.
                                            tmpRow[colName2] = DataGridCustom.CELLSTYLE_BOLD;
                                        }
                                    }
                                    else if (!item.IsSupport)
                                    {
                                        // 対象外時は空欄とする
                                        tmpRow[colName] = string.Empty;
                                    }
                                    else
                                    {
                                        // 登録鍵がない場合
                                        tmpRow[colName] = "-";
                                    }
                                }

                                // 外部API AKのスタイル情報
                                colName = string.Format("{0}{1}{2}",
                                    supportAppAcc.ExtKind,
                                    AKIDCOL,
                                    "_CellStyleInfo");
                                // The AK style cell is reset to normal before the value block.
                                // That order lets the bold set below for RegKeyState 0 be the only
                                // way the cell ends up bold in this pass; the crypt ID columns
                                // follow the same order.
                                if (dt.Columns.Contains(colName))
                                {
                                    tmpRow[colName] = DataGridCustom.CELLSTYLE_NORMAL;
                                }

                                // 外部API AK 値
                                colName = string.Format("{0}{1}", supportAppAcc.ExtKind, AKIDCOL);
                                if (dt.Columns.Contains(colName))
                                {
                                    // Checks run in this order: an unsupported item goes blank
                                    // before RegKeyState is looked at, state 1 shows a hyphen, and
                                    // any other state shows the hyphen-grouped AkNo, or blank when
                                    // AkNo is empty. Unlike the key number, bold here needs
                                    // RegKeyState 0, so state 2 stays normal.
                                    if (!item.IsSupport)
                                    {
                                        // 対象外時は空欄とする
                                        tmpRow[colName] = string.Empty;
                                    }
                                    else if (item.RegKeyState == 1)
                                    {
                                        // 未登録は[-]表示
                                        tmpRow[colName] = "-";
                                    }
                                    else
                                    {
                                        // 外部API AK 値設定
                                        if (item.AkNo != string.Empty)
                                        {
                                            tmpRow[colName] = Utility.Delimit4digitInHyphen(item.AkNo);

                                            // 外部API登録鍵を太文字に変更する可能性がある場合
                                            // 「未取得」時は設定不要（スタイル情報はDBから取得しているのでInitialのまま）
                                            if (item.RegKeyState == 0)
                                            {
                                                string colName2 = string.Format("{0}{1}{2}",
                                                    supportAppAcc.ExtKind,
                                                    AKIDCOL,
                                                    "_CellStyleInfo");
                                                tmpRow[colName2] = DataGridCustom.CELLSTYLE_BOLD;
                                            }
                                        }
                                        else
                                        {
                                            // 空ならば空白設定
                                            tmpRow[colName] = string.Empty;
                                        }
                                    }
                                }

                                // 暗号ID スタイル情報
                                colName = string.Format("{0}{1}{2}",
                                    supportAppAcc.ExtKind,
                                    CRYPTIDCOL,
                                    "_CellStyleInfo");
                                if (dt.Columns.Contains(colName))
                                {
                                    tmpRow[colName] = DataGridCustom.CELLSTYLE_NORMAL;
                                }

                                // 暗号ID 値
                                colName = string.Format("{0}{1}", supportAppAcc.ExtKind, CRYPTIDCOL);
                                if (dt.Columns.Contains(colName))
                                {
                                    // Mirrors the AK column: blank for an unsupported item, a
                                    // hyphen for RegKeyState 1, and otherwise the hyphen-grouped
                                    // CryptNo or blank. It is bold only for state 0.
                                    if (!item.IsSupport)
                                    {
                                        // 対象外時は空欄とする
                                        tmpRow[colName] = string.Empty;
                                    }
                                    else if (item.RegKeyState == 1)
                                    {
                                        // 未登録は[-]表示
                                        tmpRow[colName] = "-";
                                    }
                                    else
                                    {
                                        // 暗号ID 値設定
                                        if (item.CryptNo != string.Empty)
                                        {
                                            tmpRow[colName] = Utility.Delimit4digitInHyphen(item.CryptNo);

                                            // 外部API登録鍵を太文字に変更する可能性がある場合
                                            // 「未取得」時は設定不要（スタイル情報はDBから取得しているのでInitialのまま）
                                            if (item.RegKeyState == 0)
                                            {
                                                string colName2 = string.Format("{0}{1}{2}",
                                                    supportAppAcc.ExtKind,
                                                    CRYPTIDCOL,
                                                    "_CellStyleInfo");
                                                tmpRow[colName2] = DataGridCustom.CELLSTYLE_BOLD;
                                            }
                                        }
                                        else
                                        {
                                            // 空ならば空白設定
                                            tmpRow[colName] = string.Empty;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// DataGridを内容を作成する <br />
        /// テーブルデータにClass内の単位データから内容を作成し、DataGridのItemSourceに代入して反映させる
        /// </summary>
        /// <param name="dt">テーブルデータ</param>
        /// <param name="devData">ナンバープレート認識情報</param>
        /// <param name="objItemWordCtrl">アイテム文字列取得クラス</param>
        private void PackDataTableUnit(
            ref DataTable dt,
            DevSettingData devData,
            ItemWordCtrl objItemWordCtrl = null)
        {
            // Appends one new row per recognition result in ListLprResultInfo instead of filling
            // existing rows as the PackDataTable overloads do. Each ID in _colIDList picks one
            // column and the result property written to it.
            object tmpVal = string.Empty;

            // count gives the Index column a 1-based running number taken from the position in the
            // list, not from the result itself; the third result gets 3.
            int count = 0;
            foreach (LprResultInfo recognizeResultItem in devData.ListLprResultInfo)
            {
                count++;

                // データテーブルから列情報を取得し、その情報を基に新規レコードを作成する
                DataRow tmpRow = dt.NewRow();

                // 表示順に登録情報を取得するため、表示順リストをループさせて表示順に必要な情報を登録していく
                foreach (int item in _colIDList)
                {
                    // 装置成否を含める場合は数を合わせる必要がある
                    StringBuilder regRes = new StringBuilder();
                    ExtensionAppInfo extAppItem = new ExtensionAppInfo();

                    // Each ID selects one assignment. IDs 494 to 501 write nothing. An unlisted ID
                    // trips Debug.Assert, which acts only in debug builds, and is otherwise
                    // skipped. An ID listed twice writes the same value to the same column again.
                    switch (item)
                    {
                        case 403:
                            // Index
                            tmpRow[Define.DataGridColumnName.Index] = count;
                            break;
                        // The image cell holds JpegSavePath joined to SharedInstance.DataPath with
                        // Path.Combine. If JpegSavePath is already rooted, Path.Combine returns it
                        // unchanged.
                        case 479:
                            // 認識画像
                            tmpRow[Define.DataGridColumnName.NumberPlateImg] = Path.Combine(SharedInstance.DataPath, recognizeResultItem.JpegSavePath);
                            break;
                        case 480:
                            // 認識結果
                            regRes = new StringBuilder();
                            // The text is built only when all four parts are non-empty, on two
                            // lines: Pref and ThreeNumber, then TypeHiragana and FourNumber, each
                            // pair separated by a space. Any empty part shows the word with id
                            // 50026 instead. AppendLine inserts Environment.NewLine as the break.
                            if (recognizeResultItem.Pref != string.Empty &&
                                recognizeResultItem.ThreeNumber != string.Empty &&
                                recognizeResultItem.TypeHiragana != string.Empty &&
                                recognizeResultItem.FourNumber != string.Empty)
                            {
                                regRes.Append(recognizeResultItem.Pref);
                                regRes.Append(" ");
                                regRes.Append(recognizeResultItem.ThreeNumber);
                                regRes.AppendLine();
                                regRes.Append(recognizeResultItem.TypeHiragana);
                                regRes.Append(" ");
                                regRes.Append(recognizeResultItem.FourNumber);
                            }
                            else
                            {
                                regRes.Append(SharedInstance.Wording.GetWord(50026));
                            }

                            tmpRow[Define.DataGridColumnName.RecognitionResult] = regRes.ToString();
                            break;
                        case 481:
                            // ナンバー
                            tmpRow[Define.DataGridColumnName.PlateType] = recognizeResultItem.PlateType;
                            break;
                        case 482:
                            // 確率
                            tmpRow[Define.DataGridColumnName.Reliability] = recognizeResultItem.Score;
                            break;
                        case 483:
                            // 認識時間
                            tmpRow[Define.DataGridColumnName.Time] = recognizeResultItem.RecogTime;
                            break;
                        case 484:
                            // 認識エリア
                            tmpRow[Define.DataGridColumnName.Area] = recognizeResultItem.Area.ToString();
                            break;
                        case 485:
                            // 入退出
                            tmpRow[Define.DataGridColumnName.Division] = recognizeResultItem.InOut.ToString();
                            break;
                        case 486:
                            // ナンバープレート位置-左中心
                            tmpRow[Define.DataGridColumnName.PlatePositionLeftCenter] = recognizeResultItem.Plate_Lpoint;
                            break;
                        case 487:
                            // ナンバープレート位置-右中心
                            tmpRow[Define.DataGridColumnName.PlatePositionRightCenter] = recognizeResultItem.Plate_Rpoint;
                            break;
                        case 488:
                            // 暗部白レベル画素数
                            tmpRow[Define.DataGridColumnName.LowBrightnessPixel] = recognizeResultItem.Level_Lo;
                            break;
                        case 489:
                            // 白部白レベル画素数
                            tmpRow[Define.DataGridColumnName.HighBrightnessPixel] = recognizeResultItem.Level_Hi;
                            break;
                        case 490:
                            // ナンバープレート自体の幅
                            tmpRow[Define.DataGridColumnName.PlateWidth] = recognizeResultItem.Plate_Width;
                            break;
                        case 491:
                            // ppm
                            tmpRow[Define.DataGridColumnName.PPM] = recognizeResultItem.Ppm;
                            break;
                        case 492:
                            // 認識時と認識直後のxxカウントの輝度差
                            tmpRow[Define.DataGridColumnName.BrightnessDifference] = recognizeResultItem.BrightDiff;
                            break;
                        case 493:
                            // Vehicle-ID
                            tmpRow[Define.DataGridColumnName.VehicleID] = recognizeResultItem.PlateCountID;
                            break;
                        case 502:
                            // 陸運支局
                            tmpRow[Define.DataGridColumnName.LandTransportBranch] = recognizeResultItem.Pref;
                            break;
                        case 503:
                            // 車種
                            tmpRow[Define.DataGridColumnName.CarType] = recognizeResultItem.ThreeNumber;
                            break;
                        case 504:
                            // 字
                            tmpRow[Define.DataGridColumnName.Type] = recognizeResultItem.TypeHiragana;
                            break;
                        case 505:
                            // ４けたの数字
                            tmpRow[Define.DataGridColumnName.SequenceNumber] = recognizeResultItem.FourNumber;
                            break;
                        case 506:
                            // ナンバー傾き
                            tmpRow[Define.DataGridColumnName.PlateTilt] = recognizeResultItem.Ppm;
                            break;
                        case 507:
                            // 位置領域
                            tmpRow[Define.DataGridColumnName.PositionArea] = recognizeResultItem.AreaIn;
                            break;
                        case 494:
                            // 認識単位
                            /* 固有項目無し */
                            break;
                        case 495:
                            // 記録画質
                            /* 固有項目無し */
                            break;
                        case 496:
                            // 撮影場所
                            /* 固有項目無し */
                            break;
                        case 497:
                            // 位置制限
                            /* 固有項目無し */
                            break;
                        case 498:
                            // 認可文字
                            /* 固有項目無し */
                            break;
                        case 499:
                            // 不可文字
                            /* 固有項目無し */
                            break;
                        case 500:
                            // 他車種
                            /* 固有項目無し */
                            break;
                        case 501:
                            // OCR信頼度
                            /* 固有項目無し */
                            break;
                        default:
                            // 不正な値
                            Debug.Assert(false, "不正な値");
                            break;
                    }
                }

                // The row is added only after every ID in _colIDList has been handled. Columns not
                // reached through the list keep their default value in the new row.
                dt.Rows.Add(tmpRow);
            }

            return;
        }

        #region --- 各アイテムの文字列を取得します ---

        /// <summary>
        /// GetStr Common共通
        /// 単位ごとに取得するデータのSetの呼出しを行う
        /// </summary>
        /// <param name="devData">装置の設定データ</param>
        /// <param name="type">アイテム名</param>
        /// <param name="objItemWordCtrl">アイテム文字列取得クラス</param>
        /// <returns>アイテムの文字列</returns>
        private object GetStrFromDevData(
            DevSettingData devData,
            DevSettingData.DeviceProperty type,
            ItemWordCtrl objItemWordCtrl)
        {
            // The item's input type, read from devData, decides the conversion. Type 0 reads an
            // int and replaces it with the text ItemWordCtrl gives for it, and types 1, 2, 3 and 5
            // return the stored value as it is. Any other type returns null, including -1 when
            // GetItemInputType leaves inputType unchanged.
            object value = null;
            int inputType = -1;
            devData.GetItemInputType(type, ref inputType);

            switch (inputType)
            {
                case 0: // Value
                    devData.GetItemValue(type, ref value);
                    if (value != null)
                    {
                        // The stored value must be a boxed int for this cast. objItemWordCtrl must
                        // be non-null for type 0, and the other input types never touch it.
                        int val = (int)value;
                        string str = string.Empty;
                        objItemWordCtrl.GetItemStringValue(type, val, ref str);
                        value = str;
                    }

                    break;
                case 1: // TextBox
                    devData.GetItemValue(type, ref value);
                    break;

                case 5: // TimeZone
                    // 処理なし：とりあえずそのまま加える
                    devData.GetItemValue(type, ref value);
                    break;

                case 2: // いらない
                    devData.GetItemValue(type, ref value);
                    break;

                case 3: // ありえない
                    devData.GetItemValue(type, ref value);
                    break;
            }

            return value;
        }

        /// <summary>
        /// GetStr Common共通
        /// 単位ごとに取得するデータのSetの呼出し(チャンネル単位で存在するデータ)を行う
        /// </summary>
        /// <param name="devData">装置の設定データ</param>
        /// <param name="chNo">チャンネル番号</param>
        /// <param name="type">アイテム名</param>
        /// <param name="typeCh">アイテム種類</param>
        /// <param name="objItemWordCtrl">アイテム文字列取得クラス</param>
        /// <returns>アイテムの文字列</returns>
        private object GetStrFromDevData(
            DevSettingData devData,
            int chNo,
            DevSettingData.DeviceProperty type,
            DevSettingData.DevicePropertyCh typeCh,
            ItemWordCtrl objItemWordCtrl)
        {
            object value = null;
            int inputType = -1;
            // The input type comes from the device-wide item type, while the value is read from
            // the channel item typeCh at chNo. The word lookup for type 0 also uses type, so type
            // and typeCh have to describe the same setting.
            devData.GetItemInputType(type, ref inputType);

            switch (inputType)
            {
                case 0: // Value
                    devData.GetItemValue(typeCh, ref value, chNo);
                    if (value != null)
                    {
                        int val = (int)value;
                        string str = string.Empty;
                        objItemWordCtrl.GetItemStringValue(type, val, ref str);
                        value = str;
                    }

                    break;
                case 1: // TextBox
                    devData.GetItemValue(typeCh, ref value, chNo);
                    break;

                case 5: // TimeZone
                    // 処理なし：とりあえずそのまま加える
                    devData.GetItemValue(typeCh, ref value, chNo);
                    break;

                case 2: // いらない
                    devData.GetItemValue(typeCh, ref value, chNo);
                    break;

                case 3: // ありえない
                    devData.GetItemValue(typeCh, ref value, chNo);
                    break;
            }

            return value;
        }

        #endregion ここまで -------------------------------------

        #region --- 文字置換え処理群 ---

        /// <summary>
        /// GetPasswordMask 文字（設定値）の隠匿化処理
        /// パスワード文字列を渡して、隠匿化文字列を戻り値とするメソッド
        /// 隠匿化文字列は、[●●●●●]，[-]，空文字
        /// </summary>
        /// <param name="targetValue">文字列</param>
        /// <returns>隠匿化した文字列</returns>
        private object PasswordToMask(object targetValue)
        {
            // Any non-null value whose text is non-empty becomes the fixed mask, whatever its
            // length. Null and empty strings pass through unchanged, so the caller gets back null,
            // empty or the mask.
            if (targetValue != null && targetValue.ToString() != string.Empty)
            {
                targetValue = "●●●●●";
            }

            return targetValue;
        }

        #endregion ここまで ----------------------------------

        /// <summary>
        /// 項目が変更しているか調べる <br />
        /// DevSettingData型が持つデータ群の中で、devKindに対応する値が、変更してる場合はCELLSTYLE_BOLDを返す
        /// </summary>
        /// <param name="devData">変更状況を調べる対象のデバイスデータ</param>
        /// <param name="devKind">調べる項目</param>
        /// <returns>CELLSTYLE_NORMAL || CELLSTYLE_BOLD</returns>
        private int GetCellStyle(DevSettingData devData, DevSettingData.DeviceProperty devKind)
        {
            // The style starts at NORMAL. A changed item turns it into BOLD, and an item listed in
            // DiffErrorDeviceProperty has RED combined with OR. A changed item with a comparison
            // error therefore gives BOLD | RED, and an unchanged one with an error gives NORMAL |
            // RED.
            int retValue = DataGridCustom.CELLSTYLE_NORMAL;

            // 変更してる場合
            if (devData.GetValueChangeFlag(devKind) == true)
            {
                retValue = DataGridCustom.CELLSTYLE_BOLD;
            }

            // 比較結果がエラーの場合
            if (devData.DiffErrorDeviceProperty.IndexOf(devKind) >= 0)
            {
                retValue = retValue | DataGridCustom.CELLSTYLE_RED;
            }

            return retValue;
        }

        /// <summary>
        /// 項目が変更しているか調べる <br />
        /// DevSettingData型が持つデータ群の中で、devKindとchNoに対応する値が、変更してる場合はCELLSTYLE_BOLDを返す
        /// </summary>
        /// <param name="devData">変更状況を調べる対象のデバイスデータ</param>
        /// <param name="chNo">調べるチャンネル値</param>
        /// <param name="devKind">調べる項目</param>
        /// <returns>CELLSTYLE_NORMAL || CELLSTYLE_BOLD</returns>
        private int GetCellStyle(DevSettingData devData, int chNo, DevSettingData.DevicePropertyCh devKind)
        {
            // Follows the same rules as the device-wide overload, using the change flag for chNo.
            // The Count check keeps a channel with no error list from being indexed, and then only
            // the change flag counts.
            int retValue = DataGridCustom.CELLSTYLE_NORMAL;

            // 変更してる場合
            if (devData.GetValueChangeFlag(devKind, chNo) == true)
            {
                retValue = DataGridCustom.CELLSTYLE_BOLD;
            }

            // 比較結果がエラーの場合
            if (devData.DiffErrorDevicePropertyCh.Count > chNo
                && devData.DiffErrorDevicePropertyCh[chNo].IndexOf(devKind) >= 0)
            {
                retValue = retValue | DataGridCustom.CELLSTYLE_RED;
            }

            return retValue;
        }

        #region --- 回線帯域値を取得します ---

        /// <summary>
        /// GetBandwidthValue
        /// 選択肢以外「任意」かを判断し、各機能そして動作モードに応じて回線帯域値を取得する
        /// </summary>
        /// <param name="devData">装置の設定データ</param>
        /// <param name="itemWord">回線帯域値を取得するためのClass</param>
        /// <param name="devKind">回線帯域値を取得する項目</param>
        /// <param name="devKindFree">回線帯域値(任意)を取得する項目</param>
        /// <returns>回線帯域値</returns>
        private object GetBandwidthValue(
            DevSettingData devData,
            ItemWordCtrl itemWord,
            DevSettingData.DeviceProperty devKind,
            DevSettingData.DeviceProperty devKindFree)
        {
            object value = null;

            object str = GetStrFromDevData(devData, devKind, itemWord);
            // strVal starts at -1, so if GetItemValue leaves it unchanged the mapped-text branch
            // is taken. The int cast needs the stored value to be a boxed int.
            object strVal = -1;
            devData.GetItemValue(devKind, ref strVal);
            // A non-null stored value other than 22 shows the mapped text of devKind. Value 22, or
            // a null stored value, switches to devKindFree: its text followed by the word with id
            // 13100021, but only when the stored value is non-null and that text is non-empty;
            // otherwise the result is an empty string. Stored 22 with free text 5 gives 5 plus
            // that word.
            if (strVal != null && (int)strVal != 22)
            {
                value = str;
            }
            else
            {
                object strFree = GetStrFromDevData(devData, devKindFree, itemWord);
                if (strVal != null && strFree != null && strFree.ToString().Length > 0)
                {
                    value = strFree.ToString() + SharedInstance.Wording.GetWord(13100021);
                }
                else
                {
                    value = string.Empty;
                }
            }

            return value;
        }

        #endregion ここまで --------------------------------------------------
    }
}
