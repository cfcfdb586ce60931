/*
 * Exports the camera list as tab-separated UTF-16 text. The file has a signature and language
 * line, a row of DeviceProperty names, a row of localized labels, one row per device, and one
 * extra row for each additional channel of a multi-channel device. Columns come from fixed ranges
 * of property values (0–321 minus a skip list, 364–365, 349–350, 372–381), three columns per
 * extension app from _extAppData, and a few fixed trailing columns. The name, label and data
 * passes must walk these ranges in the same order with the same skips, or the columns shift.
 * Values come from DevDataDic, looked up by each _thumbnailDataList entry's ID, and are turned
 * into text through WordCtrl, DGDataManager and _objItemWordCtrl; FileEndCodeCheck runs on the
 * file once the writer is closed.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// アプリケーションのデータを保持するクラス
    /// </summary>
    public partial class MainModel
    {
        /// <summary>
        /// カメラ一覧CSVファイルを保存
        /// </summary>
        public bool SaveCameraList(string fileName, ref string message)
        {
            // Any exception below, from file I/O, a missing DevDataDic key or a failed cast, goes
            // to the catch at the end, which returns false and puts the error text in message.
            try
            {
                // The main block is indices 0 to 321. The name row, the label row, each device row
                // and each extra channel row all loop over this range with the same 22 skipped
                // indices, so each pass writes 300 columns.
                const int startIndex = 0;
                const int endIndex = 321;
                const int httpStart = 364;
                // The HTTP block is 364 alone when _itemValue.IsHttpOnly is true, and 364 to 365
                // otherwise. That gives one or two columns, and the header and data loops all end
                // at devEndIndex.
                int devEndIndex = 364;
                if (!(_itemValue.IsHttpOnly))
                {
                    devEndIndex = 365;
                }
                // Columns 349 and 350 come right after the HTTP block. In data rows 349 is
                // regrouped with hyphens and 350 is written unchanged.
                const int itemStart = 349;
                const int itemEnd = 350;
                // This unit text is appended only to frame-rate values that are resolved through
                // ChangeBitrateProperty in the device rows.
                string rateUnitText = SharedInstance.Wording.GetWord(77000867);
                // These dictionaries map IoT enum values to display text. A device value that is
                // not a key is written as an empty column.
                Dictionary<AcSettingCtrl.DevSettingData.eIotExtContainerMode, string> dicIotExtContainerMode = Utility.GetIotEnumTxt<AcSettingCtrl.DevSettingData.eIotExtContainerMode>();
                Dictionary<AcSettingCtrl.DevSettingData.eIotExtStatus, string> dicIotExtStatus = Utility.GetIotEnumTxt<AcSettingCtrl.DevSettingData.eIotExtStatus>();

                // The folder is created before the writer opens the file, so a missing directory
                // does not stop the save.
                var directory = Path.GetDirectoryName(fileName);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                // Append is false, so an existing file is overwritten. Encoding.Unicode is UTF-16
                // little-endian, and StreamWriter writes its byte-order mark at the start. Every
                // line in the file ends with a bare newline, not CR LF.
                using (var sw = new StreamWriter(fileName, false, Encoding.Unicode))
                {
                    // The first line is built whole and written once: CameraConfig2, a fixed 1,
                    // the word Language and the current SharedInstance.Language, separated by
                    // tabs.
                    var sb = new StringBuilder();
                    sb.Append("CameraConfig2");
                    sb.Append("\t");
                    sb.Append("1");
                    sb.Append("\t");
                    sb.Append("Language");
                    sb.Append("\t");
                    sb.Append(SharedInstance.Language.ToString());
                    sb.Append("\n");
                    sw.Write(sb.ToString());
                    // names is indexed by the member's declaration position in DeviceProperty. The
                    // second line lists these names as column keys.
                    string[] names = Enum.GetNames(typeof(DevSettingData.DeviceProperty));
                    // Of the 322 indices 0 to 321, 22 are skipped (index 1 plus the 21 listed with
                    // it), which leaves 300 names. Each name is followed by a tab, so the name of
                    // property 341 written after the loop needs no leading tab.
                    for (int ncnt = startIndex; ncnt <= endIndex; ncnt++)
                    {
                        string textnames = "";
                        switch (ncnt)
                        {
                            // Index 1 is skipped just as the indices below are; it is only listed
                            // as its own case.
                            case 1:
                                continue;
                            case 38:
                            case 41:
                            case 44:
                            case 47:
                            case 67:
                            case 68:
                            case 99:
                            case 100:
                            case 118:
                            case 119:
                            case 137:
                            case 138:
                            case 151:
                            case 190:
                            case 193:
                            case 196:
                            case 199:
                            case 202:
                            case 205:
                            case 208:
                            case 211:
                                continue;
                        }
                        // The tab after each name is the separator in front of the next column.
                        textnames = names[ncnt] + "\t";
                        sw.Write(textnames);
                    }
                    // This name heads the column that device rows fill from data.HttpsState.
                    sw.Write(Enum.GetName(typeof(DevSettingData.DeviceProperty), 341));
                    for (int ncnt = httpStart; ncnt <= devEndIndex; ncnt++)
                    {
                        // From here on every column starts with its own tab instead of ending with
                        // one.
                        string textnames = string.Format("\t{0}", names[ncnt]);
                        sw.Write(textnames);
                    }

                    for (int ncnt = itemStart; ncnt <= itemEnd; ncnt++)
                    {
                        string txt = string.Format("\t{0}", names[ncnt]);
                        sw.Write(txt);
                    }

                    // Each app with a non-empty ExtKind gets three key columns, EXT_<kind>_App,
                    // EXT_<kind>_Version and EXT_<kind>_RegKey. Apps with an empty ExtKind get
                    // none. The same appList is reused for the label row and for every device row,
                    // so all three walk the apps in the same order.
                    List<ExtensionAppInfo> appList = _extAppData.MakeExtAppInfoList();
                    foreach (ExtensionAppInfo extAppInfo in appList)
                    {
                        if (!string.IsNullOrEmpty(extAppInfo.ExtKind))
                        {
                            string apl = string.Format("\t{0}_{1}_{2}", new object[] { "EXT", extAppInfo.ExtKind, "App" });
                            sw.Write(apl);
                            apl = string.Format("\t{0}_{1}_{2}", new object[] { "EXT", extAppInfo.ExtKind, "Version" });
                            sw.Write(apl);
                            apl = string.Format("\t{0}_{1}_{2}", new object[] { "EXT", extAppInfo.ExtKind, "RegKey" });
                            sw.Write(apl);
                        }
                    }

                    // Ten columns, 372 to 381, hold up to five partner-app name and version pairs
                    // in the device rows.
                    int startIndex2 = 372;
                    int endIndex2 = 381;
                    for (int ncnt = startIndex2; ncnt <= endIndex2; ncnt++)
                    {
                        string ncntStr = string.Format("\t{0}", names[ncnt]);
                        sw.Write(ncntStr);
                    }
                    // The next three columns come in the order 371, 400, 399, followed by the
                    // three IoT columns. Device rows fill them in that order with the 371 value,
                    // the ModelType flag and the 399 value.
                    sw.Write(string.Format("\t{0}", ((DevSettingData.DeviceProperty)371).ToString()));
                    sw.Write(string.Format("\t{0}", ((DevSettingData.DeviceProperty)400).ToString()));
                    sw.Write(string.Format("\t{0}", ((DevSettingData.DeviceProperty)399).ToString()));
                    sw.Write(string.Format("\t{0}", "IotExtContainerMode"));
                    sw.Write(string.Format("\t{0}", "IotExtName"));
                    sw.Write(string.Format("\t{0}", "IotExtStatus"));

                    // The third line holds a localized label for each column above, in the same
                    // order.
                    sw.Write("\n");
                    // This loop uses the same range and skip list as the name row. Column 2 uses a
                    // fixed word and every other column uses DGDataManager's label for the
                    // property.
                    for (int ncnt = startIndex; ncnt <= endIndex; ncnt++)
                    {
                        string textnames = "";
                        switch (ncnt)
                        {
                            case 1:
                            case 38:
                            case 41:
                            case 44:
                            case 47:
                            case 67:
                            case 68:
                            case 99:
                            case 100:
                            case 118:
                            case 119:
                            case 137:
                            case 138:
                            case 151:
                            case 190:
                            case 193:
                            case 196:
                            case 199:
                            case 202:
                            case 205:
                            case 208:
                            case 211:
                                continue;
                            case 2:
                                // Column 2 has its own label word instead of the generic property
                                // label.
                                textnames = WordCtrl.GetWord(13290004);
                                break;
                            default:
                                textnames = DGDataManager.GetWordDevProp((DevSettingData.DeviceProperty)ncnt);
                                break;
                        }

                        // Each label except the one for index 321 gets a tab after it. Index 321
                        // is never skipped, so this line ends without a trailing tab, and the next
                        // block supplies its own.
                        if (ncnt < endIndex)
                        {
                            textnames = textnames + "\t";
                        }
                        sw.Write(textnames);
                    }
                    // Label for the HttpsState column headed by the name of property 341.
                    sw.Write(string.Format("\t{0}", WordCtrl.GetWord(11130053)));
                    // The range here only ever holds 364, or 364 and 365, and each has a label, so
                    // the label count matches the name row.
                    for (int Http = httpStart; Http <= devEndIndex; Http++)
                    {
                        string textHttp = "";
                        switch (Http)
                        {
                            case 364:
                                textHttp = string.Format("\t{0}", WordCtrl.GetWord(13700003));
                                break;
                            case 365:
                                textHttp = string.Format("\t{0}", WordCtrl.GetWord(13700009));
                                break;
                            default:
                                continue;
                        }
                        sw.Write(textHttp);
                    }

                    for (int ncnt = itemStart; ncnt <= itemEnd; ncnt++)
                    {
                        string ncntStr = "";
                        switch (ncnt)
                        {
                            case 349:
                                // Labels for the 349 and 350 columns, in the same order as their
                                // names.
                                ncntStr = string.Format("\t{0}", WordCtrl.GetWord(13600007));
                                break;
                            case 350:
                                ncntStr = string.Format("\t{0}", WordCtrl.GetWord(13600024));
                                break;
                        }
                        sw.Write(ncntStr);
                    }

                    // These two shared labels go over the Version and RegKey columns of every app.
                    // Only the App column label is specific to each app.
                    string aplName = WordCtrl.GetWord(11130039);
                    string registrationKeyName = WordCtrl.GetWord(13600209);
                    foreach (ExtensionAppInfo extAppInfo in appList)
                    {
                        if (!string.IsNullOrEmpty(extAppInfo.ExtKind))
                        {
                            // GetExtAppSupportData supplies the word ID used for the app's label.
                            ExtAppSupportData extAppData = _extAppData.GetExtAppSupportData(extAppInfo.ExtKind);

                            // Three labels per app, matching the three EXT_ name columns written
                            // for that app above.
                            string apl = string.Format("\t{0}\t{1}\t{2}", new object[] { WordCtrl.GetWord(extAppData.WordId), aplName, registrationKeyName });
                            sw.Write(apl);
                        }
                    }

                    for (int ncnt2 = startIndex2; ncnt2 <= endIndex2; ncnt2++)
                    {
                        // Labels for the ten partner-app columns, taken from DGDataManager like
                        // the main block.
                        string ncnt2Str = string.Format("\t{0}", new object[] { DGDataManager.GetWordDevProp((DevSettingData.DeviceProperty)ncnt2) });
                        sw.Write(ncnt2Str);
                    }
                    // Labels for 371, 400 and 399, then for the three IoT columns, in the same
                    // order as the name row.
                    sw.Write(string.Format("\t{0}", WordCtrl.GetWord(13290005)));
                    sw.Write(string.Format("\t{0}", WordCtrl.GetWord(20000000)));
                    sw.Write(string.Format("\t{0}", WordCtrl.GetWord(20000010)));
                    sw.Write(string.Format("\t{0}", WordCtrl.GetWord(13600751)));
                    sw.Write(string.Format("\t{0}", WordCtrl.GetWord(13600752)));
                    sw.Write(string.Format("\t{0}", WordCtrl.GetWord(13600753)));

                    sw.Write("\n");
                    // Device rows come in ascending No. Entries whose Channel is above 1 are
                    // skipped, so a multi-channel device gets one main row here, and its other
                    // channels are written as extra rows further down.
                    foreach (var item in _thumbnailDataList.OrderBy(sort => sort.Value.No))
                    {
                        if (item.Value.Channel > 1)
                        {
                            continue;
                        }

                        // The indexer throws if the ID is missing from DevDataDic, and the save
                        // then ends in the catch.
                        DevSettingData data = this.DevDataDic[item.Value.ID];
                        // The same 300-column walk as the header rows. Each case fills textnames,
                        // and any case that sets nothing leaves the column empty.
                        for (int ncnt = startIndex; ncnt <= endIndex; ncnt++)
                        {
                            string textnames = "";
                            switch (ncnt)
                            {
                                case 1:
                                case 38:
                                case 41:
                                case 44:
                                case 47:
                                case 67:
                                case 68:
                                case 99:
                                case 100:
                                case 118:
                                case 119:
                                case 137:
                                case 138:
                                case 151:
                                case 190:
                                case 193:
                                case 196:
                                case 199:
                                case 202:
                                case 205:
                                case 208:
                                case 211:
                                    continue;
                                case 2:
                                    object isNewDevice = null;
                                    // GetItemValue returns the value through its ref argument. The
                                    // boolean picks word 11130014 for true and 11130015 for false.
                                    data.GetItemValue((DevSettingData.DeviceProperty)ncnt, ref isNewDevice);
                                    if ((bool)isNewDevice)
                                    {
                                        textnames = WordCtrl.GetWord(11130014);
                                    }
                                    else
                                    {
                                        textnames = WordCtrl.GetWord(11130015);
                                    }
                                    break;
                                // Column 5 is 1 for a device with more than one channel and empty
                                // otherwise. The extra channel rows below write 2, 3 and so on.
                                case 5:
                                    if (data.ChannelNum > 1)
                                    {
                                        textnames = "1";
                                    }
                                    break;
                                case 16:
                                case 215:
                                case 218:
                                case 221:
                                case 224:
                                case 227:
                                case 230:
                                case 233:
                                case 236:
                                case 239:
                                case 242:
                                case 245:
                                case 248:
                                case 251:
                                case 254:
                                case 257:
                                case 260:
                                case 263:
                                case 266:
                                case 279:
                                    // Each password column (the label switch's MachinePassword,
                                    // SecurityPasswordN, MqttPassword) is exported as a hash, never
                                    // as plain text, with AESCryptographyManager mode 4; user names
                                    // use mode 3. An empty or null value stays an empty column.
                                    object objUserID = null;
                                    data.GetItemValue((DevSettingData.DeviceProperty)ncnt, ref objUserID);
                                    if (!string.IsNullOrEmpty((string)objUserID))
                                    {
                                        textnames = new AESCryptographyManager(4).EncodeHash((string)objUserID);
                                    }
                                    break;
                                case 15:
                                case 214:
                                case 217:
                                case 220:
                                case 223:
                                case 226:
                                case 229:
                                case 232:
                                case 235:
                                case 238:
                                case 241:
                                case 244:
                                case 247:
                                case 250:
                                case 253:
                                case 256:
                                case 259:
                                case 262:
                                case 265:
                                case 278:
                                    // User names (MachineUser, SecurityUserNameN, MqttUserName) use
                                    // mode 3, unlike passwords. Swapping the two modes would change
                                    // the hashes in exported files.
                                    object objPassword = null;
                                    data.GetItemValue((DevSettingData.DeviceProperty)ncnt, ref objPassword);
                                    if (!string.IsNullOrEmpty((string)objPassword))
                                    {
                                        textnames = new AESCryptographyManager(3).EncodeHash((string)objPassword);
                                    }
                                    break;
                                // The start and end date columns are filled only when the stored
                                // value's type is exactly DayTimeInfo. The display helpers write
                                // the text into textnames through ref. A null value or any other
                                // type leaves the column empty.
                                case 314:	//録画開始日時
                                    object objVal = null;
                                    data.GetItemValue((DevSettingData.DeviceProperty)ncnt, ref objVal);
                                    if (objVal != null && objVal.GetType() == typeof(Lorvolin.Bus.AdminConsole.AcSettingCtrl.DayTimeInfo))
                                    {
                                        StartDateTimeDispay((Lorvolin.Bus.AdminConsole.AcSettingCtrl.DayTimeInfo)objVal, ref textnames);
                                    }
                                    break;
                                case 315:	//録画終了日時
                                    object objVal1 = null;
                                    data.GetItemValue((DevSettingData.DeviceProperty)ncnt, ref objVal1);
                                    if (objVal1 != null && objVal1.GetType() == typeof(Lorvolin.Bus.AdminConsole.AcSettingCtrl.DayTimeInfo))
                                    {
                                        EndDateTimeDispay((Lorvolin.Bus.AdminConsole.AcSettingCtrl.DayTimeInfo)objVal1, ref textnames);
                                    }
                                    break;
                                // 毎秒フレーム数
                                case 69:
                                case 101:
                                case 120:
                                case 139:
                                    // The frame-rate columns 69, 101, 120 and 139 share this
                                    // branch.
                                    object objFlameRate = null;
                                    data.GetItemValue((DevSettingData.DeviceProperty)ncnt, ref objFlameRate);
                                    if (objFlameRate != null)
                                    {
                                        // A stored 22 is not looked up in the word table.
                                        // ChangeBitrateProperty gives another property instead,
                                        // and that property's value is written with the unit text.
                                        // For example, a 30 there is written as 30 followed by the
                                        // unit.
                                        if ((int)objFlameRate == 22)
                                        {
                                            DevSettingData.DeviceProperty devProp = (DevSettingData.DeviceProperty)data.ChangeBitrateProperty(ncnt);	//毎秒フレーム数MAX値取得
                                            data.GetItemValue(devProp, ref objFlameRate);
                                            textnames = objFlameRate.ToString() + rateUnitText;

                                        }
                                        else
                                        {
                                            string strFlameRateValue = string.Empty;   //文字列項目
                                            // Any other stored value is an index that
                                            // _objItemWordCtrl turns into its display string. A
                                            // null value gives an empty column.
                                            _objItemWordCtrl.GetItemStringValue((DevSettingData.DeviceProperty)ncnt, (int)objFlameRate, ref strFlameRateValue);
                                            textnames = strFlameRateValue;
                                        }
                                    }
                                    else
                                    {
                                        textnames = string.Empty;
                                    }
                                    break;
                                default:
                                    {
                                        // An input type of 0 marks a list item, whose stored int
                                        // is turned into display text by _objItemWordCtrl. Any
                                        // other input type is written through ToString, and a null
                                        // value gives an empty column.
                                        int inputType = -1;
                                        data.GetItemInputType((DevSettingData.DeviceProperty)ncnt, ref inputType);

                                        object objItemVal = null;
                                        data.GetItemValue((DevSettingData.DeviceProperty)ncnt, ref objItemVal);
                                        if (objItemVal != null)
                                        {
                                            if (inputType == 0)
                                            {
                                                string strItemValue = string.Empty;   //文字列項目
                                                _objItemWordCtrl.GetItemStringValue((DevSettingData.DeviceProperty)ncnt, (int)objItemVal, ref strItemValue);
                                                textnames = strItemValue;
                                            }
                                            else
                                            {
                                                textnames = objItemVal.ToString();
                                            }
                                        }
                                        else
                                        {
                                            textnames = string.Empty;
                                        }
                                    }
                                    break;
                            }

                            // The tab rule is the same as in the label row: index 321 gets no
                            // trailing tab, because each later block begins with its own.
                            if (ncnt < endIndex)
                            {
                                textnames = textnames + "\t";
                            }
                            sw.Write(textnames);
                        }
                        // HttpsState fills the column headed by the name of property 341.
                        sw.Write(string.Format("\t{0}", data.HttpsState));

                        int HttpStart = httpStart;
                        // A null value still writes a tab, so this block always has as many
                        // columns as its header. Property 364 is written with word 13700007
                        // appended, and 365 is cast to DateTime and written as four-digit year,
                        // month and day joined by slashes.
                        for (int Http = HttpStart; Http <= devEndIndex; Http++)
                        {
                            object objVal = null;
                            data.GetItemValue((DevSettingData.DeviceProperty)Http, ref objVal);

                            if (objVal != null)
                            {
                                switch (Http)
                                {
                                    case 364:
                                        sw.Write(string.Format("\t{0}{1}", objVal, SharedInstance.Wording.GetWord(13700007)));
                                        break;
                                    case 365:
                                        sw.Write(string.Format("\t{0}", ((System.DateTime)objVal).ToString("yyyy/MM/dd")));
                                        break;
                                }
                            }
                            else
                            {
                                sw.Write("\t");
                            }
                        }

                        // verStrBuilder collects distinct app versions from channels 2 to 4 in the
                        // multi-channel branch below. For a single-channel device nothing is added
                        // to it, so the version column holds only the app's own version.
                        StringBuilder verStrBuilder = new StringBuilder();
                        for (int ncnt = itemStart; ncnt <= itemEnd; ncnt++)
                        {
                            object objVal = null;
                            data.GetItemValue((DevSettingData.DeviceProperty)ncnt, ref objVal);
                            if (objVal != null)
                            {
                                switch(ncnt)
                                {
                                    case 349:
                                        // Property 349 is cast to string, and 350 is written
                                        // unchanged.
                                        string mprId = (string)objVal;
                                        // An empty MPR ID is written as is. Only a non-empty
                                        // one is split into groups of four with hyphens.
                                        if(mprId.Length > 0)
                                        {
                                            mprId = Utility.Delimit4digitInHyphen(mprId);
                                        }
                                        sw.Write(string.Format("\t{0}", mprId));
                                        break;
                                    case 350:
                                        string mprInfo = (string)objVal;
                                        sw.Write(string.Format("\t{0}", mprInfo));
                                        break;
                                }
                            }
                            else
                            {
                                sw.Write("\t");
                            }
                        }

                        // State codes that GetInstallAppState returns through ref: one for the
                        // device-level entry and one each for channels 2, 3 and 4. They decide
                        // which state text is shown and which channels are named in it.
                        int appFuncWord = 0;
                        int app1FuncWord = 0;
                        int app2FuncWord = 0;
                        int app3FuncWord = 0;
                        object objExtAppType = null;
                        object objExtApp1Type = null;
                        object objExtApp2Type = null;

                        object objExtAppApltPenForm = null;
                        // Property 353 holds the device-level ExtensionAppInfo array. When it is
                        // null, every app in appList gets three empty columns.
                        data.GetItemValue((DevSettingData.DeviceProperty)353, ref objExtAppApltPenForm);

                        // Per-channel app arrays are read with channel index 0, 1 and 2 (channels
                        // 2 to 4) only when the device has that many channels. Otherwise they stay
                        // null, and those channels add no state or version.
                        if (DeviceInfoBasic.IsModelMultiChannel((SystemAdmin.ModelCamera)data.ModelNo))
                        {
                            if (2 <= data.ChannelNum)
                            {
                                data.GetItemValue((DevSettingData.DevicePropertyCh)43, ref objExtAppType, 0);	// カメラ拡張機能アプリ
                            }
                            if (3 <= data.ChannelNum)
                            {
                                data.GetItemValue((DevSettingData.DevicePropertyCh)43, ref objExtApp1Type, 1);	// カメラ拡張機能アプリ
                            }
                            if (4 <= data.ChannelNum)
                            {
                                data.GetItemValue((DevSettingData.DevicePropertyCh)43, ref objExtApp2Type, 2);	// カメラ拡張機能アプリ
                            }
                        }

                        //拡張機能アプリリストをループ
                        AcSettingCtrl.ExtensionAppInfo[] extAppMultiCnlInfo = null;
                        if (objExtAppApltPenForm != null)
                        {
                            extAppMultiCnlInfo = (AcSettingCtrl.ExtensionAppInfo[])objExtAppApltPenForm;
                        }
                        // This DGDataManager, created with false, is used here only to call
                        // GetInstallAppState.
                        DGDataManager tmpDataManager = new DGDataManager(false);

                        // extInfoIndex counts every entry of appList, including those with an
                        // empty ExtKind. The per-channel arrays are read at this same position, so
                        // they are taken to list apps in appList's order.
                        int extInfoIndex = -1;
                        //拡張機能リスト分ループを行う
                        foreach (ExtensionAppInfo extAppInfo in appList)
                        {
                            extInfoIndex++;
                            //拡張機能アプリ未設定
                            if (extAppMultiCnlInfo == null && !string.IsNullOrEmpty(extAppInfo.ExtKind))
                            {
                                // Three tabs leave the App, Version and RegKey columns empty for
                                // this app.
                                sw.Write("\t\t\t");
                            }
                            else if (!string.IsNullOrEmpty(extAppInfo.ExtKind))
                            {
                                ExtensionAppInfo setExtAppInfo = null;
                                // Entries are matched by ExtKind. If several share a kind, the
                                // last one in the array is used.
                                foreach (ExtensionAppInfo extInfo in extAppMultiCnlInfo)
                                {
                                    //拡張機能に一致する
                                    if (extInfo.ExtKind == extAppInfo.ExtKind)
                                    {
                                        setExtAppInfo = extInfo;
                                    }
                                }

                                //拡張機能アプリ未設定
                                if (setExtAppInfo == null)
                                {
                                    // The device has no entry for this kind, so its three columns
                                    // stay empty.
                                    sw.Write("\t\t\t");
                                }
                                else
                                {
                                    //Ch毎の値取得
                                    string insAppInfoStr = string.Empty;
                                    if (!DeviceInfoBasic.IsModelMultiChannel((SystemAdmin.ModelCamera)data.ModelNo))
                                    {
                                        // A single-channel device shows the device-level install
                                        // state unchanged.
                                        insAppInfoStr = tmpDataManager.GetInstallAppState(setExtAppInfo, ref appFuncWord);
                                    }
                                    else
                                    {
                                        // checkDic holds the versions already collected, so each
                                        // version appears once in verStrBuilder. For example,
                                        // channels 2 to 4 reporting 1.0, 1.0 and 1.1 give
                                        // "1.0,1.1".
                                        Dictionary<string, string> checkDic = new Dictionary<string, string>();
                                        verStrBuilder = new StringBuilder();
                                        //拡張アプリ(ch1)
                                        string insAppStateCh1 = tmpDataManager.GetInstallAppState(setExtAppInfo, ref appFuncWord);
                                        //拡張アプリ(ch2)
                                        string insAppStateCh2 = string.Empty;
                                        if (objExtAppType != null)
                                        {
                                            AcSettingCtrl.ExtensionAppInfo[] extAppInfoArrCh1 = (AcSettingCtrl.ExtensionAppInfo[])objExtAppType;
                                            if (0 < extAppInfoArrCh1.Length)
                                            {
                                                // The channel's entry is taken at the same position
                                                // as the app in appList. An empty channel array
                                                // leaves that channel's state text empty and its
                                                // code unchanged.
                                                insAppStateCh2 = tmpDataManager.GetInstallAppState(extAppInfoArrCh1[extInfoIndex], ref app1FuncWord);
                                                if (0 < extAppInfoArrCh1[extInfoIndex].AplVersion.Length)
                                                {
                                                    verStrBuilder.Append(extAppInfoArrCh1[extInfoIndex].AplVersion);
                                                    checkDic.Add(extAppInfoArrCh1[extInfoIndex].AplVersion, extAppInfoArrCh1[extInfoIndex].AplVersion);
                                                }
                                            }
                                        }

                                        //拡張アプリ(ch3)
                                        string insAppStateCh3 = string.Empty;
                                        if (objExtApp1Type != null)
                                        {
                                            ExtensionAppInfo[] extAppInfoArrCh2 = (ExtensionAppInfo[])objExtApp1Type;
                                            if (0 < extAppInfoArrCh2.Length)
                                            {
                                                insAppStateCh3 = tmpDataManager.GetInstallAppState(extAppInfoArrCh2[extInfoIndex], ref app2FuncWord);
                                                // The version is added only if it is non-empty and
                                                // not seen yet, with a comma in front when the list
                                                // already has text.
                                                if (0 < extAppInfoArrCh2[extInfoIndex].AplVersion.Length && !checkDic.ContainsKey(extAppInfoArrCh2[extInfoIndex].AplVersion))
                                                {
                                                    if (0 < verStrBuilder.Length)
                                                    {
                                                        verStrBuilder.Append(",");
                                                    }
                                                    verStrBuilder.Append(extAppInfoArrCh2[extInfoIndex].AplVersion);
                                                    checkDic.Add(extAppInfoArrCh2[extInfoIndex].AplVersion, extAppInfoArrCh2[extInfoIndex].AplVersion);
                                                }
                                            }
                                        }

                                        //拡張アプリ(ch4)
                                        string insAppStateCh4 = string.Empty;
                                        if (objExtApp2Type != null)
                                        {
                                            ExtensionAppInfo[] extAppInfoArrCh3 = (ExtensionAppInfo[])objExtApp2Type;
                                            if (0 < extAppInfoArrCh3.Length)
                                            {
                                                insAppStateCh4 = tmpDataManager.GetInstallAppState(extAppInfoArrCh3[extInfoIndex], ref app3FuncWord);
                                                if (0 < extAppInfoArrCh3[extInfoIndex].AplVersion.Length && !checkDic.ContainsKey(extAppInfoArrCh3[extInfoIndex].AplVersion))
                                                {
                                                    if (0 < verStrBuilder.Length)
                                                    {
                                                        verStrBuilder.Append(",");
                                                    }
                                                    verStrBuilder.Append(extAppInfoArrCh3[extInfoIndex].AplVersion);
                                                    checkDic.Add(extAppInfoArrCh3[extInfoIndex].AplVersion, extAppInfoArrCh3[extInfoIndex].AplVersion);
                                                }
                                            }
                                        }

                                        //表示するステータス切り替え
                                        if (appFuncWord == 0)
                                        {
                                            // A device-level code of 0, or a code of 1 on the
                                            // device and all three channels, shows the
                                            // device-level state with no channel names.
                                            insAppInfoStr = insAppStateCh1;
                                        }
                                        else if (appFuncWord == 1 && app1FuncWord == 1 && app2FuncWord == 1 && app3FuncWord == 1)
                                        {
                                            insAppInfoStr = insAppStateCh1;
                                        }
                                        else
                                        {
                                            // The state text comes from the last channel that
                                            // overrides it, and each marked channel is named by
                                            // word 11130005 plus its number. Channel 2 is named
                                            // only for code 2, while channels 3 and 4 are named
                                            // for codes 2 to 5. Example: device 2, channel 2 code
                                            // 1, channel 3 code 4, channel 4 code 0 gives channel
                                            // 3's state with channels 1 and 3 named, if the state
                                            // texts are non-empty.
                                            string insFuncString = string.Empty;
                                            System.Text.StringBuilder chId = new System.Text.StringBuilder();
                                            if (appFuncWord == 2)
                                            {
                                                insFuncString = insAppStateCh1;
                                                chId.Append(SharedInstance.Wording.GetWord(11130005) + "1");
                                            }
                                            else
                                            {
                                                insFuncString = insAppStateCh1;
                                            }

                                            // Channel 2 also takes over the text without being
                                            // named when the current text is empty or its code is
                                            // 3, 4 or 5.
                                            if (app1FuncWord == 2)
                                            {
                                                insFuncString = insAppStateCh2;

                                                if (0 < chId.Length)
                                                {
                                                    chId.Append(",");
                                                }
                                                chId.Append(SharedInstance.Wording.GetWord(11130005) + "2");
                                            }
                                            else if (string.IsNullOrEmpty(insFuncString) || app1FuncWord == 3 || app1FuncWord == 4 || app1FuncWord == 5)
                                            {
                                                insFuncString = insAppStateCh2;
                                            }

                                            // Channels 3 and 4 replace an empty text even when
                                            // their code marks nothing.
                                            if (app2FuncWord == 2 || app2FuncWord == 3 || app2FuncWord == 4 || app2FuncWord == 5)
                                            {
                                                insFuncString = insAppStateCh3;

                                                if (0 < chId.Length)
                                                {
                                                    chId.Append(",");
                                                }
                                                chId.Append(SharedInstance.Wording.GetWord(11130005) + "3");
                                            }
                                            else if (string.IsNullOrEmpty(insFuncString))
                                            {
                                                insFuncString = insAppStateCh3;
                                            }

                                            if (app3FuncWord == 2 || app3FuncWord == 3 || app3FuncWord == 4 || app3FuncWord == 5)
                                            {
                                                insFuncString = insAppStateCh4;

                                                if (0 < chId.Length)
                                                {
                                                    chId.Append(",");
                                                }
                                                chId.Append(SharedInstance.Wording.GetWord(11130005) + "4");
                                            }
                                            else if (string.IsNullOrEmpty(insFuncString))
                                            {
                                                insFuncString = insAppStateCh4;
                                            }

                                            //id付与がある場合表示切り替え
                                            if (chId.Length > 0)
                                            {
                                                // When channels are named, the value of property 35
                                                // can replace the channel list with one fixed word.
                                                // Equals with an int literal matches only a boxed
                                                // int of that value.
                                                object formValatuype = null;
                                                string ChIndexStr = string.Empty;
                                                data.GetItemValue((DevSettingData.DeviceProperty)35, ref formValatuype);
                                                if (formValatuype != null)
                                                {
                                                    if (formValatuype.Equals(137)
                                                        || formValatuype.Equals(138)
                                                        || formValatuype.Equals(141)
                                                        || formValatuype.Equals(142)
                                                        || formValatuype.Equals(145)
                                                        || formValatuype.Equals(146)
                                                        || formValatuype.Equals(151)
                                                        || formValatuype.Equals(152)
                                                        || formValatuype.Equals(155)
                                                        || formValatuype.Equals(156)
                                                    )
                                                    {
                                                        // The three value sets do not overlap, so at most
                                                        // one of these words is chosen.
                                                        ChIndexStr = SharedInstance.Wording.GetWord(13600129);
                                                    }

                                                    if (
                                                        formValatuype.Equals(135)
                                                        || formValatuype.Equals(136)
                                                        || formValatuype.Equals(139)
                                                        || formValatuype.Equals(140)
                                                        || formValatuype.Equals(143)
                                                        || formValatuype.Equals(144)
                                                    )
                                                    {
                                                        ChIndexStr = SharedInstance.Wording.GetWord(13600130);
                                                    }

                                                    if (
                                                        formValatuype.Equals(165)
                                                        || formValatuype.Equals(166)
                                                        || formValatuype.Equals(167)
                                                        || formValatuype.Equals(168)
                                                    )
                                                    {
                                                        ChIndexStr = SharedInstance.Wording.GetWord(13600134);
                                                    }
                                                }

                                                if (string.IsNullOrEmpty(ChIndexStr))
                                                {
                                                    // With no fixed word, the result is the state text
                                                    // followed by the channel names in parentheses, for
                                                    // example the state text then (W1,W3), where W is
                                                    // word 11130005.
                                                    insAppInfoStr = string.Format("{0}{1}{2}{3}", insFuncString, "(", chId.ToString(), ")");
                                                }
                                                else
                                                {
                                                    insAppInfoStr = string.Format("{0}{1}{2}{3}", insFuncString, "(", ChIndexStr, ")");
                                                }

                                            }
                                            else
                                            {
                                                // No channel was marked, so the chosen state text is
                                                // written with no parentheses.
                                                insAppInfoStr = insFuncString;
                                            }

                                        }

                                    }
                                    // The first of the app's three columns holds the install state
                                    // text.
                                    string ncnt2Str = string.Format("\t{0}"
                                     , new object[] { insAppInfoStr });
                                    sw.Write(ncnt2Str);

                                    // For the version column, the device-level version goes first
                                    // unless a channel already reported it, and the channel
                                    // versions follow. Example: device 2.0 with channel versions
                                    // "1.0,1.1" gives "2.0,1.0,1.1", while device 1.0 gives
                                    // "1.0,1.1".
                                    StringBuilder appVersion = new StringBuilder();
                                    if (setExtAppInfo.AplVersion.Length > 0)
                                    {
                                        Dictionary<string, string> chVersionDic = new Dictionary<string, string>();
                                        if (verStrBuilder.Length > 0)
                                        {
                                            // The split only gives versions that checkDic kept
                                            // distinct, so Add sees no duplicate key here.
                                            foreach (string version in verStrBuilder.ToString().Split(new char[] { ',' }))
                                            {
                                                chVersionDic.Add(version, version);
                                            }
                                        }
                                        if (!chVersionDic.ContainsKey(setExtAppInfo.AplVersion))
                                        {
                                            appVersion.Append(setExtAppInfo.AplVersion);
                                        }
                                    }
                                    if (verStrBuilder.Length > 0)
                                    {
                                        if (appVersion.Length > 0)
                                        {
                                            appVersion.Append(",");
                                        }
                                        appVersion.Append(verStrBuilder.ToString());
                                    }
                                    ncnt2Str = string.Format("\t{0}", appVersion.ToString());
                                    sw.Write(ncnt2Str);

                                    // The registration key is split into hyphenated groups of four
                                    // when it is non-empty, and left empty otherwise.
                                    string registrationKey = string.Empty;
                                    if (setExtAppInfo.RegistrationKey.Length > 0)
                                    {
                                        registrationKey = Utility.Delimit4digitInHyphen(setExtAppInfo.RegistrationKey);
                                    }
                                    ncnt2Str = string.Format("\t{0}", registrationKey);
                                    sw.Write(ncnt2Str);
                                }
                            }
                        }

                        // Partner-app block: name and version pairs under the ten headers 372 to
                        // 381. Single-channel devices take them from property 353, and
                        // multi-channel devices from Utility.MakeChListByPartnerApp.
                        object objExtApp = null;
                        if (!DeviceInfoBasic.IsModelMultiChannel((SystemAdmin.ModelCamera)data.ModelNo))
                        {
                            data.GetItemValue((DevSettingData.DeviceProperty)353, ref objExtApp);

                            if (objExtApp != null)
                            {
                                AcSettingCtrl.ExtensionAppInfo[] extAppInfoArr = (AcSettingCtrl.ExtensionAppInfo[])objExtApp;

                                Dictionary<int, string> chDic = null;
                                string partnerAppName = string.Empty;
                                //サーバーの表示言語
                                int languageCode = Utility.ConvertLanguageCodeByPartnerApp(OptionData.Language);
                                int cameraChCnt = 0;
                                foreach (ExtensionAppInfo extInfo in extAppInfoArr)
                                {
                                    // Only entries whose FuncId parses to a number from 8192
                                    // through 65535 count as partner apps. A FuncId that is not a
                                    // number makes int.Parse throw, and the save ends in the
                                    // catch.
                                    if (!string.IsNullOrEmpty(extInfo.FuncId) && int.Parse(extInfo.FuncId) >= 8192
                                        && int.Parse(extInfo.FuncId) <= 65535)
                                    {
                                        // The name is the entry for the server's language code. If
                                        // there are no names it is empty; otherwise it is the
                                        // first name in the dictionary's enumeration order.
                                        chDic = extInfo.PartnerApplicationName;
                                        partnerAppName = string.Empty;
                                        if (chDic.ContainsKey(languageCode))
                                        {
                                            partnerAppName = chDic[languageCode];
                                        }
                                        else if (chDic.Count == 0)
                                        {
                                            partnerAppName = string.Empty;
                                        }
                                        else
                                        {
                                            partnerAppName = chDic[chDic.First().Key];
                                        }

                                        //拡張機能アプリ名
                                        sw.Write(string.Format("\t{0}", partnerAppName));
                                        sw.Write(string.Format("\t{0}", extInfo.AplVersion));
                                        // Only written pairs are counted, and the padding below
                                        // uses this count.
                                        cameraChCnt++;
                                    }
                                }

                                // The row is padded to five name/version pairs, matching the ten
                                // header columns from 372 to 381. For example, 2 apps get 3 empty
                                // pairs. If the device reports no extension array, all five pairs
                                // are left empty.
                                for (int i = 0; i < 5 - cameraChCnt; i++)
                                {
                                    sw.Write("\t\t");
                                }
                            }
                            else
                            {
                                sw.Write("\t\t\t\t\t\t\t\t\t\t");
                            }
                        }
                        else
                        {
                            //サーバーの表示言語
                            int languageCode = Utility.ConvertLanguageCodeByPartnerApp(OptionData.Language);
                            int cameraChCnt = 0;

                            // Each item groups one partner app's entries by channel number. The
                            // name is chosen per channel as in the single-channel branch, and a
                            // channel is added to the list only when it yields a name. Because
                            // partnerAppName and aplVersion are overwritten on each pass, the
                            // values written are those of the last channel entry.
                            foreach (var chItem in Utility.MakeChListByPartnerApp(data))
                            {
                                Dictionary<int, ExtensionAppInfo> chDic = chItem.Value;
                                Dictionary<int, string> partnerAppNameList = null;
                                string partnerAppName = string.Empty;
                                StringBuilder chIdStr = new StringBuilder();
                                string aplVersion = string.Empty;

                                foreach (KeyValuePair<int, ExtensionAppInfo> chInfo in chDic)
                                {
                                    var extInfo = chInfo.Value;
                                    int chId = chInfo.Key;
                                    partnerAppNameList = extInfo.PartnerApplicationName;
                                    partnerAppName = string.Empty;
                                    if (partnerAppNameList.ContainsKey(languageCode))
                                    {
                                        partnerAppName = partnerAppNameList[languageCode];
                                        if (0 < chIdStr.Length)
                                        {
                                            chIdStr.Append(",");
                                        }
                                        chIdStr.Append(string.Format("{0}{1}", SharedInstance.Wording.GetWord(11130005), chId.ToString()));
                                    }
                                    else if (partnerAppNameList.Count == 0)
                                    {
                                        partnerAppName = string.Empty;
                                    }
                                    else
                                    {
                                        partnerAppName = partnerAppNameList[partnerAppNameList.First().Key];
                                        if (0 < chIdStr.Length)
                                        {
                                            chIdStr.Append(",");
                                        }
                                        chIdStr.Append(string.Format("{0}{1}", SharedInstance.Wording.GetWord(11130005), chId.ToString()));
                                    }

                                    aplVersion = extInfo.AplVersion;
                                }

                                //拡張機能アプリ名
                                if (!string.IsNullOrEmpty(partnerAppName))
                                {
                                    // An app is written as its name, its channel list in
                                    // parentheses and its version, and only when the last
                                    // channel's name is non-empty. Only written apps count toward
                                    // the five padded pairs.
                                    cameraChCnt++;
                                    sw.Write(string.Format("\t{0}{1}{2}{3}", new object[] { partnerAppName, "(", chIdStr.ToString(), ")" }));
                                    sw.Write(string.Format("\t{0}", aplVersion));
                                }
                            }

                            // Padding works as in the single-channel branch. With five or more
                            // written apps, no padding is added.
                            for (int i = 0; i < 5 - cameraChCnt; i++)
                            {
                                sw.Write("\t\t");
                            }
                        }

                        // The 371 value is written as it is. A null value formats to an empty
                        // column.
                        object objDoubleFunctionError = null;
                        data.GetItemValue((DevSettingData.DeviceProperty)371, ref objDoubleFunctionError);
                        sw.Write(string.Format("\t{0}", objDoubleFunctionError));
                        // The column headed by property 400 holds true only when ModelType is 5.
                        // The stored value of property 400 is not used.
                        if (data.ModelType == 5)
                        {
                            sw.Write(string.Format("\t{0}", "true"));
                        }
                        else
                        {
                            sw.Write(string.Format("\t{0}", "false"));
                        }

                        // The 399 value is written the same way as 371.
                        object objSampleLiveState = null;
                        data.GetItemValue((DevSettingData.DeviceProperty)399, ref objSampleLiveState);
                        sw.Write(string.Format("\t{0}", objSampleLiveState));
                        // The container mode and status are written as display text, or empty when
                        // the lookups lack the value. IotExtName is written unchanged.
                        sw.Write(string.Format("\t{0}", dicIotExtContainerMode.ContainsKey((DevSettingData.eIotExtContainerMode)data.IotExtContainerMode) ? dicIotExtContainerMode[(DevSettingData.eIotExtContainerMode)data.IotExtContainerMode] : string.Empty));
                        sw.Write(string.Format("\t{0}", data.IotExtName));
                        sw.Write(string.Format("\t{0}", dicIotExtStatus.ContainsKey((DevSettingData.eIotExtStatus)data.IotExtStatus) ? dicIotExtStatus[(DevSettingData.eIotExtStatus)data.IotExtStatus] : string.Empty));

                        // This newline ends the device's main row.
                        sw.Write("\n");

                        // One extra row is written for each channel after the first. For example,
                        // ChannelNum 3 gives two rows with column 5 set to 2 and 3. These rows
                        // cover only the 300-column main block; the later blocks are not written
                        // for them.
                        if (data.ChannelNum > 1)
                        {
                            for (int i = 0; i < (data.ChannelNum - 1); i++)
                            {
                                for (int ncnt = startIndex; ncnt <= endIndex; ncnt++)
                                {
                                    string textnames = "";
                                    // devpropCh maps the property to its per-channel counterpart.
                                    // Only the per-channel cases below use it.
                                    DevSettingData.DevicePropertyCh devpropCh = (DevSettingData.DevicePropertyCh)DevSettingData.DevicePropertyChChange((DevSettingData.DeviceProperty)ncnt);
                                    switch (ncnt)
                                    {
                                        case 1:
                                        case 38:
                                        case 41:
                                        case 44:
                                        case 47:
                                        case 67:
                                        case 68:
                                        case 99:
                                        case 100:
                                        case 118:
                                        case 119:
                                        case 137:
                                        case 138:
                                        case 151:
                                        case 190:
                                        case 193:
                                        case 196:
                                        case 199:
                                        case 202:
                                        case 205:
                                        case 208:
                                        case 211:
                                            continue;
                                        // Column 0 repeats the device-level property 0 value in
                                        // every channel row.
                                        case 0:
                                            object objDevName = null;
                                            data.GetItemValue((DevSettingData.DeviceProperty)0, ref objDevName);
                                            textnames = objDevName.ToString();
                                            break;
                                        case 2:
                                            object objFine = null;
                                            // Column 2 reads the per-channel value at index i. A
                                            // null or false value gives word 11130015.
                                            data.GetItemValue((DevSettingData.DevicePropertyCh)0, ref objFine, i);

                                            if (objFine == null)
                                            {
                                                textnames = WordCtrl.GetWord(11130015);
                                            }
                                            else if ((bool)objFine)
                                            {
                                                textnames = WordCtrl.GetWord(11130014);
                                            }
                                            else
                                            {
                                                textnames = WordCtrl.GetWord(11130015);
                                            }
                                            break;
                                        case 5:
                                            // Channel numbers start at 2 because the main row is
                                            // channel 1.
                                            int chId = i + 2;
                                            textnames = chId.ToString();
                                            break;
                                        // Only these properties are read per channel, with the
                                        // same list and ToString handling as the main row. Every
                                        // other column in a channel row is written empty.
                                        case 24:
                                        case 25:
                                        case 30:
                                        case 31:
                                        case 33:
                                        case 34:
                                        case 61:
                                        case 75:
                                        case 76:
                                        case 77:
                                        case 78:
                                        case 93:
                                        case 107:
                                        case 108:
                                        case 109:
                                        case 110:
                                        case 150:
                                        case 152:
                                        case 153:
                                        case 154:
                                        case 155:
                                        case 156:
                                        case 157:
                                        case 158:
                                        case 159:
                                        case 160:
                                        case 161:
                                        case 162:
                                        case 163:
                                        case 164:
                                        case 165:
                                        case 166:
                                        case 167:
                                        case 168:
                                        case 169:
                                        case 170:
                                        case 171:
                                            int inputType = -1;
                                            data.GetItemInputType((DevSettingData.DeviceProperty)ncnt, ref inputType);

                                            object objItemVal = null;
                                            data.GetItemValue(devpropCh, ref objItemVal, i);
                                            if (objItemVal != null)
                                            {
                                                if (inputType == 0)
                                                {
                                                    string strItemValue = string.Empty;   //文字列項目
                                                    _objItemWordCtrl.GetItemStringValue((DevSettingData.DeviceProperty)ncnt, (int)objItemVal, ref strItemValue);
                                                    textnames = strItemValue;
                                                }
                                                else
                                                {
                                                    textnames = objItemVal.ToString();
                                                }
                                            }
                                            else
                                            {
                                                textnames = string.Empty;
                                            }
                                            break;
                                    }

                                    // Same tab rule as the main row: index 321 ends the line
                                    // without a trailing tab.
                                    if (ncnt < endIndex)
                                    {
                                        textnames = textnames + "\t";
                                    }
                                    sw.Write(textnames);
                                }
                                // This newline ends the channel row.
                                sw.Write("\n");
                            }
                        }

                    }

                    // Closing flushes and releases the file before FileEndCodeCheck opens it by
                    // name. The using block's later dispose then has nothing left to do.
                    sw.Close();
                    //ファイルの改行及びファイルの末尾を確認し、不正な場合修正する
                    FileEndCodeCheck(fileName);
                    //正常終了
                    message = WordCtrl.GetWord(11150001);
                    // The success word is set only after the post-check has run without throwing.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The using block has already disposed the writer by this point, so the file keeps
                // whatever rows were written before the exception.
                message = string.Format("{0}\n\n{1}", WordCtrl.GetWord(11150093), ex.Message);
                return false;
            }
        }
    }
}
