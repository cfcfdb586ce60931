/*
 * Imports one tab-separated camera settings file into the in-memory device list held in
 * DevDataDic, writing a readable result log as it goes. The first line names DeviceProperty
 * members and decides which property each column feeds. The second line holds display names that
 * are only used to label log entries. Each following row either creates a new device (channel-set
 * number 0 or 1) or adds per-channel settings to a device already in DevDataDic (2 to 4), and
 * every cell passes a per-property check before it is stored. Some bad cells abort the whole
 * import by throwing, the rest only log an error, and both streams are closed on every exit.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.TORVEZA.CameraSetting;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// MainModelクラス
    /// </summary>
    public partial class MainModel
    {
        /// <summary>
        /// カメラ設定管理ファイルの取り込み
        /// </summary>
        /// <param name="sr">読込み</param>
        /// <param name="logSW">書込み</param>
        /// <returns>成功/失敗</returns>
        private bool LoadCameraList(StreamReader sr, StreamWriter logSW)
        {
            // line always holds the result of the last ReadLine. The do-while test at the bottom
            // of the loop reads it, so it must be the row just read whenever an iteration ends or
            // continues.
            string line = "";
            // Header names are turned into DeviceProperty values in two directions:
            // iD[(int)member] and (DeviceProperty)Array.IndexOf(iD, name). Both rely on each
            // member's name sitting at the index equal to its numeric value. Enum.GetNames orders
            // names by value, so this holds while the enum values run 0, 1, 2 and so on without
            // gaps.
            string[] iD = Enum.GetNames(typeof(DevSettingData.DeviceProperty));
            // Maps each container-mode enum member to its display text. Further down the
            // dictionary is searched by value, which turns the text in the file back into the enum
            // key.
            Dictionary<DevSettingData.eIotExtContainerMode, string> eContainerModeDic = Utility.GetIotEnumTxt<DevSettingData.eIotExtContainerMode>();
            // Same kind of map for the extension status. Further down it is used backwards to turn
            // the status text in the file into its enum key.
            Dictionary<DevSettingData.eIotExtStatus, string> eExtStatusDic = Utility.GetIotEnumTxt<DevSettingData.eIotExtStatus>();
            // These localized texts are fetched once and reused in every row's title line.
            // errTitleString and errPointString come before the IP address and the model name.
            // devSettingString is followed by the channel-set number in channel rows.
            string errTitleString = WordCtrl.GetWord(11130031);
            string errPointString = WordCtrl.GetWord(11140025);
            string devSettingString = WordCtrl.GetWord(11130005);
            // Everything below runs inside one try. Any exception becomes a false return. That
            // covers the AdminConsoleException thrown for an empty or too large ID, a bad HTTP
            // port or a bad IP address. Rows already added to DevDataDic before the exception stay
            // there.
            try
            {
                // ヘッダー入力
                line = sr.ReadLine();
                // The header row holds DeviceProperty member names separated by tabs. For an empty
                // file ReadLine returns null and Split throws, which the outer catch reports as
                // false.
                string[] headCsv = line.Split('\t');
                // カメラ設定管理ファイル：必須項目チェック
                if (!IsFileRequiredItem(headCsv))
                {
                    // A required column that is absent writes this one message and stops before
                    // any data row is read. The finally block still closes both streams and runs
                    // UserPassCheckChangeFlg.
                    logSW.Write(WordCtrl.GetWord(11150097));
                    // Returning here skips the row loop, so DevDataDic is left exactly as it was
                    // before the call.
                    return false;
                }
                // カメラ設定管理ファイル：「ID」が設定項目に存在するかどうか
                bool existsFileIDColumn = ExitsFileIDColumn(headCsv);
                // カメラ設定管理ファイル：「CH番号」が設定項目に存在するかどうか
                ExitsFileChNoColumn(headCsv);
                // Each index is -1 when the header lacks that column. Without ChSetNo every row
                // counts as channel set 0. Without ModelName the model text stays empty. Without
                // ID, channel rows cannot be matched and new devices get a generated ID after
                // their cells are read.
                int idColumn = Array.IndexOf(headCsv, iD[(int)DevSettingData.DeviceProperty.ID]);
                int modelNameColumn = Array.IndexOf(headCsv, iD[(int)DevSettingData.DeviceProperty.ModelName]);
                int extIdColumn = Array.IndexOf(headCsv, iD[(int)DevSettingData.DeviceProperty.ChSetNo]);
                // 文言変換
                ItemWordCtrl items = new ItemWordCtrl();
                // DBのWordsテーブルを作成する
                DBfromWordsTableCreate(ref items);
                // コラム入力
                line = sr.ReadLine();
                // The second line holds the display name of each column, at the same index as in
                // headCsv. It only labels error entries in the log and never decides which
                // property a cell feeds.
                string[] column = line.Split('\t');
                // カメラ設定管理ファイル：設定情報
                do
                {
                    // 1行入力
                    line = sr.ReadLine();
                    // A null line means end of file. The body is skipped and the do-while
                    // condition then ends the loop.
                    if (line != null)
                    {
                        // The per-column loops below run over this row's own field count. They
                        // read headCsv[i] and column[i] at the same index, so a row is expected to
                        // carry no more fields than the two header lines.
                        string[] csv = line.Split('\t');
                        // ログメッセージ
                        StringBuilder titleMessage = new StringBuilder();
                        // messageCashe collects this row's per-cell error entries. If it is still
                        // empty when the row is done, a success text is written in its place.
                        // messageCashe2 is only used at the end, for devices whose ModelType is 5.
                        StringBuilder messageCashe = new StringBuilder();
                        StringBuilder messageCashe2 = new StringBuilder();
                        // Every row's log block starts with this separator. The text that follows
                        // it depends on which branch handles the row, and it may stay bare if the
                        // row aborts early.
                        titleMessage.Append("-------------\n");
                        string modelValue = string.Empty;

                        // Without a ModelName column, modelValue stays empty and ModelIdentify
                        // gets an empty string.
                        if (modelNameColumn >= 0)
                        {
                            // The raw model text is kept for three uses: ModelIdentify, the
                            // ModelName property and the log title. It is also tested for a model
                            // suffix in the ErrorOutput cases.
                            modelValue = csv[modelNameColumn];
                        }
                        // The three model values start at -1 and are filled by ModelIdentify
                        // through the ref arguments. devDataMdelRecNoBackIp stays -1 unless the
                        // type is 0.
                        int devDataModelType = -1;
                        int devDataModelNo = -1;
                        int devDataMdelRecNoBackIp = -1;
                        // ModelIdentify returns a device object for the model text and reports its
                        // type and number through the two ref arguments. The second argument is
                        // always an empty string in this import.
                        DevSettingData devData = ModelIdentify(modelValue, String.Empty, ref devDataModelType, ref devDataModelNo);

                        if (0 == devDataModelType)
                        {
                            // For type 0 the real model number is copied into
                            // devDataMdelRecNoBackIp before devDataModelNo is replaced by 476. The
                            // PC-port cases further down need the original number for recorder and
                            // decoder tests.
                            devDataMdelRecNoBackIp = devDataModelNo;
                            devDataModelNo = 476;
                        }
                        else if (4 == devDataModelType)
                        {
                            // Type 4 gets the same replacement number. No backup is kept, because
                            // the PC-port cases only test type 0.
                            devDataModelNo = 476;
                        }
                        // 対応カメラID
                        int setId = 0;
                        // setId is the row's channel-set number. It stays 0 when there is no
                        // ChSetNo column or when the cell is empty, and the row is then loaded as
                        // a new device.
                        if (extIdColumn >= 0)
                        {
                            string setIdStr = csv[extIdColumn];
                            // An empty ChSetNo cell is not an error. It means a plain device row,
                            // exactly like 0.
                            if (setIdStr.Length <= 0)
                            {
                                // 値なし
                                setId = 0;
                            }
                            else if (!int.TryParse(setIdStr, out setId))
                            {
                                // 対応カメラIDに違う値の設定がある場合
                                titleMessage.Append(string.Format("{0}:\t{1}:\n\n", errTitleString, errPointString));
                                // A non-numeric ChSetNo gets a log block with this title and one
                                // error entry. Nothing from the row is stored.
                                messageCashe.Append(MakeFileLoadErrLog(column[extIdColumn], csv[extIdColumn], 11150101));
                                logSW.Write(titleMessage.ToString());
                                logSW.Write(messageCashe.ToString());
                                // Inside a do-while, continue jumps to the while test. line is
                                // non-null here, so reading goes on with the next row and this row
                                // is dropped.
                                continue;
                            }
                        }
                        // Valid channel-set numbers are 0 to 4. This branch can only be reached
                        // when a ChSetNo column exists, because setId stays 0 without one, so
                        // extIdColumn indexes a real field here. Example: "7" logs one error and
                        // the row is dropped without being registered.
                        if (setId < 0 || 4 < setId)
                        {
                            // 対応カメラIDが範囲外の場合
                            titleMessage.Append(string.Format("{0}:\t{1}:\n\n", errTitleString, errPointString));
                            // The error entry shows the ChSetNo display name and the raw cell, and
                            // the row adds nothing to DevDataDic.
                            messageCashe.Append(MakeFileLoadErrLog(column[extIdColumn], csv[extIdColumn], 11150101));
                            logSW.Write(titleMessage.ToString());
                            logSW.Write(messageCashe.ToString());
                        }
                        else if (setId >= 2)
                        {
                            // ID
                            if (idColumn < 0)
                            {
                                // 対応カメラが2以上でID列がない異常
                                titleMessage.Append(string.Format("{0}:\t{1}:[{2}{3}]\n\n", errTitleString, errPointString, devSettingString, setId));
                                // Rows with setId 2, 3 or 4 describe extra channels of a device
                                // loaded earlier. They are tied to that device only through the ID
                                // column, so a file without an ID column cannot use them. The
                                // entry shows "ID" with the ChSetNo cell as the value.
                                messageCashe.Append(MakeFileLoadErrLog("ID", csv[extIdColumn], 11150101));
                                logSW.Write(titleMessage.ToString());
                                logSW.Write(messageCashe.ToString());
                            }
                            else
                            {
                                // 対応カメラが2以上でIDが入っている場合IDから機種データを取得
                                string setDevIdStr = csv[idColumn];
                                // checkId stays -1 unless the ID cell parses as an int. The three
                                // error branches below share one title format and leave the row
                                // without effect.
                                int checkId = -1;
                                if (setDevIdStr.Length <= 0)
                                {
                                    // 値なし
                                    titleMessage.Append(string.Format("{0}:\t{1}:[{2}{3}]\n\n", errTitleString, errPointString, devSettingString, setId));
                                    // An empty ID cell in a channel row only logs an error, unlike
                                    // in a device row, where it aborts the import.
                                    messageCashe.Append(MakeFileLoadErrLog("ID", csv[idColumn], 11150101));
                                    logSW.Write(titleMessage.ToString());
                                    logSW.Write(messageCashe.ToString());
                                }
                                else if (!int.TryParse(setDevIdStr, out checkId))
                                {
                                    // int変換できない場合、エラー
                                    titleMessage.Append(string.Format("{0}:\t{1}:[{2}{3}]\n\n", errTitleString, errPointString, devSettingString, setId));
                                    messageCashe.Append(MakeFileLoadErrLog("ID", csv[idColumn], 11150101));
                                    logSW.Write(titleMessage.ToString());
                                    logSW.Write(messageCashe.ToString());
                                }
                                else if (!DevDataDic.ContainsKey(checkId))
                                {
                                    // 機器一覧に登録されていない場合、失敗
                                    titleMessage.Append(string.Format("{0}:\t{1}:[{2}{3}]\n\n", errTitleString, errPointString, devSettingString, setId));
                                    // The ID must already be a key of DevDataDic. It can come from
                                    // an earlier device row of this file or from data loaded
                                    // before this call. A channel row placed above its device row
                                    // fails here.
                                    messageCashe.Append(MakeFileLoadErrLog("ID", csv[idColumn], 11150101));
                                    logSW.Write(titleMessage.ToString());
                                    logSW.Write(messageCashe.ToString());
                                }
                                else
                                {
                                    // From here the channel values are written into the device
                                    // found by ID, and nothing new is added to DevDataDic. Its
                                    // model type and number replace the ones from this row's
                                    // ModelName, so the H.265 test below uses the stored device's
                                    // model.
                                    devData = DevDataDic[checkId];
                                    // 機器型式 + キーコード
                                    devDataModelNo = devData.ModelNo;
                                    // The local devDataModelType now follows the stored device,
                                    // including a ModelType of 5 set earlier by a MultiCore cell.
                                    devDataModelType = devData.ModelType;

                                    // 機種名を取得
                                    object setModel = null;
                                    devData.GetItemValue(DevSettingData.DeviceProperty.ModelName, ref setModel);
                                    // IPアドレスを取得
                                    object setIp = null;
                                    devData.GetItemValue(DevSettingData.DeviceProperty.IPAddr, ref setIp);
                                    // The stored device's IP address and model name fill the
                                    // title, not the row's cells, and the channel-set number
                                    // follows in brackets.
                                    titleMessage.Append(string.Format("{0}:{1}\t{2}:{3}[{4}{5}]\n\n", errTitleString, (string)setIp, errPointString, (string)setModel, devSettingString, setId));

                                    // カメラセッティングNO取得
                                    int logCnt = setId - 2;
                                    // logCnt, computed just above, turns the channel-set number
                                    // into the channel index passed to every setter below: setId 2
                                    // gives 0, 3 gives 1 and 4 gives 2.
                                    for (int i = 0; i < csv.GetLength(0); i++)
                                    {
                                        // ファイル項目名
                                        DevSettingData.DeviceProperty checkColumn = (DevSettingData.DeviceProperty)Array.IndexOf(iD, headCsv[i]);
                                        // チャンネル項目
                                        DevSettingData.DevicePropertyCh CH = (DevSettingData.DevicePropertyCh)DevSettingData.DevicePropertyChChange(checkColumn);
                                        // For a header that is not a DeviceProperty name,
                                        // checkColumn is -1 cast to the enum and goes to the
                                        // default case. CH is the per-channel counterpart computed
                                        // by DevicePropertyChChange. message is the column's
                                        // display name for error entries.
                                        string message = column[i];
                                        string chNo = string.Empty;

                                        // intObj receives the code that GetItemStringValue finds
                                        // for a display word.
                                        int intObj = 0;
                                        // Only a subset of properties can be set per channel.
                                        // Every other column, including ID, ModelName, IPAddr and
                                        // ChSetNo, reaches the default case and is ignored for
                                        // channel rows.
                                        switch (checkColumn)
                                        {
                                            case DevSettingData.DeviceProperty.RecConnect:
                                                // RecConnect accepts only the two words compared
                                                // below. An empty cell or any other text is skipped
                                                // without an error entry.
                                                chNo = csv[i].ToString();
                                                if (string.IsNullOrEmpty(chNo))
                                                {
                                                    // 値なし
                                                    break;
                                                }
                                                bool connState;
                                                // The comparison is ordinal through CompareTo
                                                // against the localized words, so the text must
                                                // match exactly after no trimming.
                                                if (chNo.CompareTo(GetWord(11130014)) == 0)
                                                {
                                                    connState = true;
                                                }
                                                else if (chNo.CompareTo(GetWord(11130015)) == 0)
                                                {
                                                    connState = false;
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                                // Unlike the other channel cases, this one uses
                                                // SetItemValue with the channel enum instead of
                                                // SetItemValueFlag.
                                                devData.SetItemValue(DevSettingData.DevicePropertyCh.RecConnect, connState, logCnt);
                                                break;
                                            case DevSettingData.DeviceProperty.TitlePosition:
                                            case DevSettingData.DeviceProperty.LiveMode:
                                            case DevSettingData.DeviceProperty.AudioMode:
                                            case DevSettingData.DeviceProperty.MicInput:
                                            case DevSettingData.DeviceProperty.AudioOutput:
                                            case DevSettingData.DeviceProperty.Stream1Compression:
                                            case DevSettingData.DeviceProperty.Stream2Compression:
                                            case DevSettingData.DeviceProperty.SuperDynamic:
                                            case DevSettingData.DeviceProperty.LightControl:
                                            case DevSettingData.DeviceProperty.BackLightCompensation:
                                            case DevSettingData.DeviceProperty.MaxShutter:
                                            case DevSettingData.DeviceProperty.SuperChroma:
                                            case DevSettingData.DeviceProperty.WhiteBalance:
                                            case DevSettingData.DeviceProperty.DayNight:
                                            case DevSettingData.DeviceProperty.ColorSwitch:
                                            case DevSettingData.DeviceProperty.DigitalZoom:
                                            case DevSettingData.DeviceProperty.Stabilizer:
                                            case DevSettingData.DeviceProperty.FogCompensation:
                                            case DevSettingData.DeviceProperty.HlcMode:
                                            case DevSettingData.DeviceProperty.PrivacyZone:
                                                chNo = csv[i].ToString();
                                                // AdjustWording normalizes the cell text in place.
                                                // GetItemStringValue then translates the display
                                                // word into the code allowed by the device's
                                                // ParamRange.
                                                WordingCtrl.AdjustWording(ref chNo);
                                                if (items.GetItemStringValue(checkColumn, chNo, devData.ParamRange, ref intObj))
                                                {
                                                    // The translated code, not the text, is stored for
                                                    // the channel given by logCnt.
                                                    devData.SetItemValueFlag(CH, intObj, logCnt);
                                                }
                                                else
                                                {
                                                    // A word not accepted for this device is logged with
                                                    // the column's display name and the raw cell. The
                                                    // channel value stays unchanged.
                                                    messageCashe.Append(MakeFileLoadErrLog(message, csv[i], 11150101));
                                                }
                                                break;
                                            case DevSettingData.DeviceProperty.DayNightLevel:
                                                chNo = csv[i].ToString();
                                                object checkObj = null;
                                                // A DayNightLevel cell is only taken when the device
                                                // already holds a non-null DayNightLevel value.
                                                // Otherwise it is skipped without an error entry.
                                                devData.GetItemValue(DevSettingData.DeviceProperty.DayNightLevel, ref checkObj);
                                                if (checkObj != null)
                                                {
                                                    // The level is checked by the device's own
                                                    // ImageDayNightLevelInputCheck and stored as the raw
                                                    // text when it passes.
                                                    if (devData.ImageDayNightLevelInputCheck(chNo))
                                                    {
                                                        devData.SetItemValueFlag(CH, csv[i], logCnt);
                                                    }
                                                    else
                                                    {
                                                        messageCashe.Append(MakeFileLoadErrLog(message, csv[i], 11150101));
                                                    }
                                                }
                                                break;
                                            case DevSettingData.DeviceProperty.CamTitle:
                                                // The channel camera title is stored as written,
                                                // with no check.
                                                devData.SetItemValueFlag(CH, csv[i], logCnt);
                                                break;
                                            case DevSettingData.DeviceProperty.Stream1UnicastPort1:
                                            case DevSettingData.DeviceProperty.Stream1UnicastPort2:
                                            case DevSettingData.DeviceProperty.Stream1MulticastPort:
                                            case DevSettingData.DeviceProperty.Stream2UnicastPort1:
                                            case DevSettingData.DeviceProperty.Stream2UnicastPort2:
                                            case DevSettingData.DeviceProperty.Stream2MulticastPort:
                                                // Each port cell must pass MultiUnicastPortCheck. A
                                                // failing value is logged and not stored.
                                                if (!MultiUnicastPortCheck(csv[i]))
                                                {
                                                    messageCashe.Append(MakeFileLoadErrLog(message, csv[i], 11150101));
                                                }
                                                else
                                                {
                                                    devData.SetItemValueFlag(CH, csv[i], logCnt);
                                                }
                                                break;
                                            case DevSettingData.DeviceProperty.Stream1MulticastAddr:
                                            case DevSettingData.DeviceProperty.Stream2MulticastAddr:
                                                // An empty multicast address is stored as empty. A
                                                // non-empty one must pass MultiAddrCheck, and on
                                                // failure the break leaves the switch before
                                                // anything is stored.
                                                if (!string.IsNullOrEmpty(csv[i]))
                                                {
                                                    if (!MultiAddrCheck(csv[i]))
                                                    {
                                                        messageCashe.Append(MakeFileLoadErrLog(message, csv[i], 11150101));
                                                        break;
                                                    }
                                                }

                                                devData.SetItemValueFlag(CH, csv[i], logCnt);
                                                break;
                                            case DevSettingData.DeviceProperty.AdaptiveBlackStretch:
                                            case DevSettingData.DeviceProperty.Agc:
                                            case DevSettingData.DeviceProperty.Dnr:
                                                chNo = csv[i].ToString();
                                                WordingCtrl.AdjustWording(ref chNo);
                                                // Only model type 1 with an H.265 model number reads
                                                // these three settings as numbers, each checked by
                                                // its own range function. All other devices take a
                                                // display word translated by GetItemStringValue. The
                                                // numeric checks read the raw cell, not the adjusted
                                                // text in chNo.
                                                if (1 == devDataModelType && DeviceInfoBasic.IsModelH265((ModelCamera)devDataModelNo))
                                                {
                                                    // H.265機種は数値で設定
                                                    bool isValidValue;
                                                    if (checkColumn == DevSettingData.DeviceProperty.AdaptiveBlackStretch)
                                                    {
                                                        isValidValue = ImageAdaptiveBlackStretchCheck(csv[i]);
                                                    }
                                                    else if (checkColumn == DevSettingData.DeviceProperty.Agc)
                                                    {
                                                        isValidValue = ImageAGCCheck(csv[i]);
                                                    }
                                                    else
                                                    {
                                                        isValidValue = ImageDNRCheck(csv[i]);
                                                    }
                                                    if (isValidValue)
                                                    {
                                                        // The numeric value is stored as the raw cell text,
                                                        // not as a parsed number.
                                                        devData.SetItemValueFlag(CH, csv[i], logCnt);
                                                    }
                                                    else
                                                    {
                                                        messageCashe.Append(MakeFileLoadErrLog(message, csv[i], 11150101));
                                                    }
                                                }
                                                else if (items.GetItemStringValue(checkColumn, chNo, devData.ParamRange, ref intObj))
                                                {
                                                    // Non-H.265 devices store the code found for the
                                                    // word, exactly like the settings in the large list
                                                    // above.
                                                    devData.SetItemValueFlag(CH, intObj, logCnt);
                                                }
                                                else
                                                {
                                                    messageCashe.Append(MakeFileLoadErrLog(message, csv[i], 11150101));
                                                }
                                                break;
                                            case DevSettingData.DeviceProperty.ChromaGainLevel:
                                                // Each level column has its own check function. A
                                                // failing value logs an error and leaves the channel
                                                // setting unchanged.
                                                if (!ImageChromaGainLevelCheck(csv[i]))
                                                {
                                                    messageCashe.Append(MakeFileLoadErrLog(message, csv[i], 11150101));
                                                }
                                                else
                                                {
                                                    devData.SetItemValueFlag(CH, csv[i], logCnt);
                                                }
                                                break;
                                            case DevSettingData.DeviceProperty.ApertureLevel:
                                                if (!ImageApertureLevelCheck(csv[i]))
                                                {
                                                    messageCashe.Append(MakeFileLoadErrLog(message, csv[i], 11150101));
                                                }
                                                else
                                                {
                                                    devData.SetItemValueFlag(CH, csv[i], logCnt);
                                                }
                                                break;
                                            case DevSettingData.DeviceProperty.PedestalLevel:
                                                if (!ImagePedestalLevelCheck(csv[i]))
                                                {
                                                    messageCashe.Append(MakeFileLoadErrLog(message, csv[i], 11150101));
                                                }
                                                else
                                                {
                                                    devData.SetItemValueFlag(CH, csv[i], logCnt);
                                                }
                                                break;
                                            case DevSettingData.DeviceProperty.FogCompensationLevel:
                                                if (!ImageFogCompensationLevelCheck(csv[i]))
                                                {
                                                    messageCashe.Append(MakeFileLoadErrLog(message, csv[i], 11150101));
                                                }
                                                else
                                                {
                                                    devData.SetItemValueFlag(CH, csv[i], logCnt);
                                                }
                                                break;
                                            case DevSettingData.DeviceProperty.HlcLevel:
                                                if (!ImageHLCLevelCheck(csv[i]))
                                                {
                                                    messageCashe.Append(MakeFileLoadErrLog(message, csv[i], 11150101));
                                                }
                                                else
                                                {
                                                    devData.SetItemValueFlag(CH, csv[i], logCnt);
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }

                                    // A channel row's log block is written only on this path. If
                                    // no cell produced an error, the success text and a newline
                                    // stand in for the empty error list.
                                    logSW.Write(titleMessage.ToString());
                                    if (messageCashe.Length == 0)
                                    {
                                        // The success text is written for a channel row even when
                                        // some columns were silently skipped, such as an unknown
                                        // RecConnect word or an unsupported DayNightLevel.
                                        messageCashe.Append(WordCtrl.GetWord(11150001));
                                        messageCashe.Append("\n");
                                    }
                                    logSW.Write(messageCashe.ToString());
                                }
                            }
                        }
                        else
                        {
                            // id receives the parsed ID cell. The value that is finally registered
                            // is read back from the device after the loop, so a file without an ID
                            // column still gets a key there.
                            int id = 0;

                            // Every field of a device row is handled in header order. A check that
                            // depends on a property already on the device, such as DayNightLevel
                            // or ExtApp, sees whatever ModelIdentify or the earlier columns
                            // stored.
                            for (int i = 0; i < csv.GetLength(0); i++)
                            {
                                // ファイル項目名
                                DevSettingData.DeviceProperty checkColumn = (DevSettingData.DeviceProperty)Array.IndexOf(iD, headCsv[i]);
                                // checkFileItem is the display name from the second line and
                                // labels this cell's error entry. change receives the code that
                                // GetItemStringValue finds for a word.
                                string checkFileItem = column[i];
                                string setData = string.Empty;
                                int change = 0;
                                string appName = string.Empty;

                                // 定義外の項目(extensionアプリ、IoTコンテナ)
                                if ((int)checkColumn == -1)
                                {
                                    // A header that is not a DeviceProperty name gets extra
                                    // handling here. Headers of the form EXT_kind_item are sent to
                                    // the ExtApp case further down.
                                    string[] headParts = headCsv[i].Split('_');
                                    if (headParts[0] == "EXT")
                                    {
                                        // checkColumn is reassigned so that the switch below
                                        // handles the EXT column in its ExtApp case.
                                        checkColumn = DevSettingData.DeviceProperty.ExtApp;
                                        ExtAppSupportData supportData = _extAppData.GetExtAppSupportData(headParts[1]);
                                        if (supportData != null)
                                        {
                                            // appName becomes the localized name of the extension
                                            // kind when support data exists for it, and stays
                                            // empty otherwise. The ExtApp case uses it to prefix
                                            // error labels.
                                            appName = WordCtrl.GetWord(supportData.WordId);
                                        }
                                    }
                                    // IoT container cells are recognized by their display name in
                                    // the second line, not by the header. Unless the header starts
                                    // with EXT, such a column keeps checkColumn -1 and then falls
                                    // to the default case of the switch.
                                    if (checkFileItem.Equals(WordCtrl.GetWord(13600751)))
                                    {
                                        // IoTコンテナ動作モード
                                        int containerMode;
                                        if (eContainerModeDic.ContainsValue(csv[i].ToString()))
                                        {
                                            // The cell text is looked up among the container-mode
                                            // display texts, and the matching enum key is stored
                                            // as an int.
                                            containerMode = (int)eContainerModeDic.FirstOrDefault(v => v.Value == csv[i].ToString()).Key;
                                        }
                                        else
                                        {
                                            containerMode = -1;
                                        }
                                        devData.IotExtContainerMode = containerMode;
                                        // Text that is not a known mode gives -1, which also sets
                                        // IsSupportEdgeContainer to false. No error entry is
                                        // written for it.
                                        devData.IsSupportEdgeContainer = containerMode != -1;
                                    }
                                    else if (checkFileItem.Equals(WordCtrl.GetWord(13600752)))
                                    {
                                        // The container name is stored as written, with no check.
                                        devData.IotExtName = csv[i].ToString();
                                    }
                                    else if (checkFileItem.Equals(WordCtrl.GetWord(13600753)))
                                    {
                                        int extStatus;
                                        if (eExtStatusDic.ContainsValue(csv[i].ToString()))
                                        {
                                            // The status text is mapped back to its enum key the
                                            // same way as the container mode.
                                            extStatus = (int)eExtStatusDic.FirstOrDefault(v => v.Value == csv[i].ToString()).Key;
                                        }
                                        else
                                        {
                                            // Text not found in the status dictionary stores 2,
                                            // again without an error entry.
                                            extStatus = 2;
                                        }
                                        devData.IotExtStatus = extStatus;
                                    }
                                }

                                // Each property family below has its own check. Unless a case says
                                // otherwise, a failed check appends an error entry and leaves the
                                // property unchanged, and the device is still registered.
                                switch (checkColumn)
                                {
                                    case DevSettingData.DeviceProperty.ID:
                                        // The ID cell decides the device's key in DevDataDic and
                                        // in the IP duplicate manager.
                                        setData = csv[i].ToString();
                                        if (string.IsNullOrEmpty(setData))
                                        {
                                            // ID 値なし
                                            messageCashe.Append(MakeFileLoadErrLog("ID", csv[i], 11150101));
                                            logSW.Write(titleMessage.ToString());
                                            logSW.Write(messageCashe.ToString());
                                            // An empty ID aborts the whole import. This row's log
                                            // block so far is written, and the thrown
                                            // AdminConsoleException becomes a false return in the
                                            // outer catch. Devices registered from earlier rows
                                            // stay in DevDataDic.
                                            throw new AdminConsoleException();
                                        }
                                        // int.Parse throws for a non-numeric cell. That also ends
                                        // the import through the outer catch, but writes no log
                                        // block for this row.
                                        id = int.Parse(setData);
                                        // Example: 1999 is accepted, while 2000 writes the log
                                        // block and aborts the import, the same as an empty ID.
                                        if (id >= 2000)
                                        {
                                            // ID最大値超過で取り込めません
                                            messageCashe.Append(MakeFileLoadErrLog("ID", csv[i], 11150101));
                                            logSW.Write(titleMessage.ToString());
                                            logSW.Write(messageCashe.ToString());
                                            throw new AdminConsoleException();
                                        }
                                        // The ID is stored with SetItemValue, and no before value
                                        // is set.
                                        devData.SetItemValue(checkColumn, id);
                                        break;
                                    // 2: SaveCameraList writes IsSend as the ON/OFF words (11130014/11130015) read here
                                    case DevSettingData.DeviceProperty.IsSend:
                                    case DevSettingData.DeviceProperty.RecConnect:
                                        // Only the exact ON and OFF words set a value. An empty
                                        // cell or any other text keeps the device's existing value
                                        // and logs nothing.
                                        setData = csv[i].ToString();
                                        if (String.IsNullOrEmpty(setData))
                                        {
                                            break;
                                        }
                                        bool connState;
                                        // The words are compared ordinally with CompareTo, so case
                                        // and spacing must match the localized text exactly.
                                        if (setData.CompareTo(GetWord(11130014)) == 0)
                                        {
                                            connState = true;
                                        }
                                        else if (setData.CompareTo(GetWord(11130015)) == 0)
                                        {
                                            connState = false;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                        devData.SetItemValue(checkColumn, connState);
                                        break;
                                    case DevSettingData.DeviceProperty.ModelName:
                                        // The raw model text read before the loop is stored, the
                                        // same text that ModelIdentify received.
                                        devData.SetItemValue(checkColumn, modelValue);
                                        break;
                                    case DevSettingData.DeviceProperty.ConnectState:
                                        // The connection state in the file is ignored. Both the
                                        // current and the before value always start at 0.
                                        devData.SetItemValue(checkColumn, 0);
                                        devData.SetItemBeforeValue(checkColumn, 0);
                                        break;
                                    case DevSettingData.DeviceProperty.Protocol:
                                    case DevSettingData.DeviceProperty.TimeZone:
                                        setData = csv[i].ToString();
                                        WordingCtrl.AdjustWording(ref setData);
                                        // Protocol and TimeZone set both the current and the
                                        // before value to the translated code. The large group
                                        // below only calls SetItemValueFlag.
                                        if (items.GetItemStringValue(checkColumn, setData, devData.ParamRange, ref change))
                                        {
                                            devData.SetItemValue(checkColumn, change);
                                            devData.SetItemBeforeValue(checkColumn, change);
                                        }
                                        else
                                        {
                                            // 値が無効
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.TitlePosition:
                                    case DevSettingData.DeviceProperty.LiveMode:
                                    case DevSettingData.DeviceProperty.AudioMode:
                                    case DevSettingData.DeviceProperty.AudioBitrate:
                                    case DevSettingData.DeviceProperty.MicInput:
                                    case DevSettingData.DeviceProperty.AudioOutput:
                                    case DevSettingData.DeviceProperty.AudioInterval:
                                    case DevSettingData.DeviceProperty.AudioVolume:
                                    case DevSettingData.DeviceProperty.MicGain:
                                    case DevSettingData.DeviceProperty.AlarmInput1:
                                    case DevSettingData.DeviceProperty.AlarmInput2:
                                    case DevSettingData.DeviceProperty.AlarmInput3:
                                    case DevSettingData.DeviceProperty.AlarmOutput:
                                    case DevSettingData.DeviceProperty.SdCardUse:
                                    case DevSettingData.DeviceProperty.SdRecFormat:
                                    case DevSettingData.DeviceProperty.SdRecTrigger:
                                    case DevSettingData.DeviceProperty.SdRecStream:
                                    case DevSettingData.DeviceProperty.SdOverwrite:
                                    case DevSettingData.DeviceProperty.SdPreAlarm:
                                    case DevSettingData.DeviceProperty.SdPostAlarm:
                                    case DevSettingData.DeviceProperty.SdDownload:
                                    case DevSettingData.DeviceProperty.LedMode:
                                    case DevSettingData.DeviceProperty.ImageCapture:
                                    case DevSettingData.DeviceProperty.AutoRestart:
                                    case DevSettingData.DeviceProperty.DstMode:
                                    case DevSettingData.DeviceProperty.NtpSync:
                                    case DevSettingData.DeviceProperty.Stream1Compression:
                                    case DevSettingData.DeviceProperty.Stream1Resolution:
                                    case DevSettingData.DeviceProperty.Stream1Transmission:
                                    case DevSettingData.DeviceProperty.Stream1FrameRate:
                                    case DevSettingData.DeviceProperty.Stream1ImageQuality:
                                    case DevSettingData.DeviceProperty.Stream1RefreshInterval:
                                    case DevSettingData.DeviceProperty.Stream1Priority:
                                    case DevSettingData.DeviceProperty.Stream1GovLength:
                                    case DevSettingData.DeviceProperty.Stream1SmartCoding:
                                    case DevSettingData.DeviceProperty.Stream1Profile:
                                    case DevSettingData.DeviceProperty.Stream1Delivery:
                                    case DevSettingData.DeviceProperty.Stream2Compression:
                                    case DevSettingData.DeviceProperty.Stream2Resolution:
                                    case DevSettingData.DeviceProperty.Stream2Transmission:
                                    case DevSettingData.DeviceProperty.Stream2FrameRate:
                                    case DevSettingData.DeviceProperty.Stream2ImageQuality:
                                    case DevSettingData.DeviceProperty.Stream2RefreshInterval:
                                    case DevSettingData.DeviceProperty.Stream2Priority:
                                    case DevSettingData.DeviceProperty.Stream2GovLength:
                                    case DevSettingData.DeviceProperty.Stream2SmartCoding:
                                    case DevSettingData.DeviceProperty.Stream2Profile:
                                    case DevSettingData.DeviceProperty.Stream2Delivery:
                                    case DevSettingData.DeviceProperty.Stream3Compression:
                                    case DevSettingData.DeviceProperty.Stream3Resolution:
                                    case DevSettingData.DeviceProperty.Stream3Transmission:
                                    case DevSettingData.DeviceProperty.Stream3FrameRate:
                                    case DevSettingData.DeviceProperty.Stream3ImageQuality:
                                    case DevSettingData.DeviceProperty.Stream3RefreshInterval:
                                    case DevSettingData.DeviceProperty.Stream3Priority:
                                    case DevSettingData.DeviceProperty.Stream3GovLength:
                                    case DevSettingData.DeviceProperty.Stream3SmartCoding:
                                    case DevSettingData.DeviceProperty.Stream3Profile:
                                    case DevSettingData.DeviceProperty.Stream3Delivery:
                                    case DevSettingData.DeviceProperty.Stream4Compression:
                                    case DevSettingData.DeviceProperty.Stream4Resolution:
                                    case DevSettingData.DeviceProperty.Stream4Transmission:
                                    case DevSettingData.DeviceProperty.Stream4FrameRate:
                                    case DevSettingData.DeviceProperty.Stream4ImageQuality:
                                    case DevSettingData.DeviceProperty.Stream4RefreshInterval:
                                    case DevSettingData.DeviceProperty.Stream4Priority:
                                    case DevSettingData.DeviceProperty.Stream4GovLength:
                                    case DevSettingData.DeviceProperty.Stream4SmartCoding:
                                    case DevSettingData.DeviceProperty.Stream4Profile:
                                    case DevSettingData.DeviceProperty.Stream4Delivery:
                                    case DevSettingData.DeviceProperty.SuperDynamic:
                                    case DevSettingData.DeviceProperty.BackLightCompensation:
                                    case DevSettingData.DeviceProperty.MaxShutter:
                                    case DevSettingData.DeviceProperty.SuperChroma:
                                    case DevSettingData.DeviceProperty.WhiteBalance:
                                    case DevSettingData.DeviceProperty.DayNight:
                                    case DevSettingData.DeviceProperty.ColorSwitch:
                                    case DevSettingData.DeviceProperty.DigitalZoom:
                                    case DevSettingData.DeviceProperty.Stabilizer:
                                    case DevSettingData.DeviceProperty.FogCompensation:
                                    case DevSettingData.DeviceProperty.HlcMode:
                                    case DevSettingData.DeviceProperty.PrivacyZone:
                                    case DevSettingData.DeviceProperty.PresetPosition:
                                    case DevSettingData.DeviceProperty.AutoMode:
                                    case DevSettingData.DeviceProperty.MapShot:
                                    case DevSettingData.DeviceProperty.ZoomMode:
                                    case DevSettingData.DeviceProperty.FocusMode:
                                    case DevSettingData.DeviceProperty.AutoFocus:
                                    case DevSettingData.DeviceProperty.ExtraOpticalZoom:
                                    case DevSettingData.DeviceProperty.SelfReturn:
                                    case DevSettingData.DeviceProperty.PowerOnPosition:
                                    case DevSettingData.DeviceProperty.AutoTracking:
                                    case DevSettingData.DeviceProperty.ErrorNotice:
                                    case DevSettingData.DeviceProperty.AlarmNotice:
                                    case DevSettingData.DeviceProperty.NoticeMode:
                                    case DevSettingData.DeviceProperty.NoticeAlarm1:
                                    case DevSettingData.DeviceProperty.NoticeDiag1:
                                    case DevSettingData.DeviceProperty.NoticeAlarm2:
                                    case DevSettingData.DeviceProperty.NoticeDiag2:
                                    case DevSettingData.DeviceProperty.NoticeAlarm3:
                                    case DevSettingData.DeviceProperty.NoticeDiag3:
                                    case DevSettingData.DeviceProperty.NoticeAlarm4:
                                    case DevSettingData.DeviceProperty.NoticeDiag4:
                                    case DevSettingData.DeviceProperty.NoticeAlarm5:
                                    case DevSettingData.DeviceProperty.NoticeDiag5:
                                    case DevSettingData.DeviceProperty.NoticeAlarm6:
                                    case DevSettingData.DeviceProperty.NoticeDiag6:
                                    case DevSettingData.DeviceProperty.NoticeAlarm7:
                                    case DevSettingData.DeviceProperty.NoticeDiag7:
                                    case DevSettingData.DeviceProperty.NoticeAlarm8:
                                    case DevSettingData.DeviceProperty.NoticeDiag8:
                                    case DevSettingData.DeviceProperty.NoticeLanguage:
                                    case DevSettingData.DeviceProperty.User01Level:
                                    case DevSettingData.DeviceProperty.User02Level:
                                    case DevSettingData.DeviceProperty.User03Level:
                                    case DevSettingData.DeviceProperty.User04Level:
                                    case DevSettingData.DeviceProperty.User05Level:
                                    case DevSettingData.DeviceProperty.User06Level:
                                    case DevSettingData.DeviceProperty.User07Level:
                                    case DevSettingData.DeviceProperty.User08Level:
                                    case DevSettingData.DeviceProperty.User09Level:
                                    case DevSettingData.DeviceProperty.User10Level:
                                    case DevSettingData.DeviceProperty.User11Level:
                                    case DevSettingData.DeviceProperty.User12Level:
                                    case DevSettingData.DeviceProperty.User13Level:
                                    case DevSettingData.DeviceProperty.User14Level:
                                    case DevSettingData.DeviceProperty.User15Level:
                                    case DevSettingData.DeviceProperty.User16Level:
                                    case DevSettingData.DeviceProperty.User17Level:
                                    case DevSettingData.DeviceProperty.User18Level:
                                    case DevSettingData.DeviceProperty.UserAuth:
                                    case DevSettingData.DeviceProperty.HostAuth:
                                    case DevSettingData.DeviceProperty.PriorityStream:
                                    case DevSettingData.DeviceProperty.SmtpAuth:
                                    case DevSettingData.DeviceProperty.SmtpAuthMethod:
                                    case DevSettingData.DeviceProperty.MqttEnable:
                                    case DevSettingData.DeviceProperty.Mqtt1Qos:
                                    case DevSettingData.DeviceProperty.Mqtt1Retain:
                                    case DevSettingData.DeviceProperty.Mqtt1Event:
                                    case DevSettingData.DeviceProperty.Mqtt2Qos:
                                    case DevSettingData.DeviceProperty.Mqtt2Retain:
                                    case DevSettingData.DeviceProperty.Mqtt2Event:
                                    case DevSettingData.DeviceProperty.Mqtt3Qos:
                                    case DevSettingData.DeviceProperty.Mqtt3Retain:
                                    case DevSettingData.DeviceProperty.Mqtt3Event:
                                    case DevSettingData.DeviceProperty.Mqtt4Qos:
                                    case DevSettingData.DeviceProperty.Mqtt4Retain:
                                    case DevSettingData.DeviceProperty.Mqtt4Event:
                                    case DevSettingData.DeviceProperty.Mqtt5Qos:
                                    case DevSettingData.DeviceProperty.Mqtt5Retain:
                                    case DevSettingData.DeviceProperty.Mqtt5Event:
                                    case DevSettingData.DeviceProperty.Mqtt6Qos:
                                    case DevSettingData.DeviceProperty.Mqtt6Retain:
                                    case DevSettingData.DeviceProperty.ScheduleMode:
                                    case DevSettingData.DeviceProperty.ScheduleAction:
                                    case DevSettingData.DeviceProperty.ScheduleRepeat:
                                    case DevSettingData.DeviceProperty.SyslogMode:
                                    case DevSettingData.DeviceProperty.SyslogLevel:
                                    case DevSettingData.DeviceProperty.SyslogFacility:
                                    case DevSettingData.DeviceProperty.SyslogProtocol:
                                    case DevSettingData.DeviceProperty.SyslogTimestamp:
                                        // All these settings appear in the file as display words.
                                        // AdjustWording normalizes the text, and
                                        // GetItemStringValue turns it into the code valid for the
                                        // device's ParamRange. A word not accepted for this model
                                        // is logged and not stored.
                                        setData = csv[i].ToString();
                                        WordingCtrl.AdjustWording(ref setData);
                                        if (items.GetItemStringValue(checkColumn, setData, devData.ParamRange, ref change))
                                        {
                                            devData.SetItemValueFlag(checkColumn, change);
                                        }
                                        else
                                        {
                                            // 値が無効
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.DayNightLevel:
                                        setData = csv[i].ToString();
                                        object objW = null;
                                        // As in the channel branch, the level is only taken when
                                        // the device already holds a non-null DayNightLevel value.
                                        // Otherwise the cell is skipped without an error entry.
                                        devData.GetItemValue(DevSettingData.DeviceProperty.DayNightLevel, ref objW);
                                        if (objW != null)
                                        {
                                            if (devData.ImageDayNightLevelInputCheck(setData))
                                            {
                                                devData.SetItemValueFlag(checkColumn, csv[i]);
                                            }
                                            else
                                            {
                                                // 値が無効
                                                messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                            }
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.Stream1Bitrate:
                                    case DevSettingData.DeviceProperty.Stream2Bitrate:
                                    case DevSettingData.DeviceProperty.Stream3Bitrate:
                                    case DevSettingData.DeviceProperty.Stream4Bitrate:
                                        setData = csv[i].ToString();
                                        WordingCtrl.AdjustWording(ref setData);
                                        // The word list is always tried first, for every model.
                                        if (items.GetItemStringValue(checkColumn, setData, devData.ParamRange, ref change))
                                        {
                                            devData.SetItemValueFlag(checkColumn, change);
                                        }
                                        else if (1 == devDataModelType && DeviceInfoBasic.IsModelH265((ModelCamera)devDataModelNo)
                                            && H264BandwidthFreeInputCheck(setData))
                                        {
                                            // ビットレート自由入力
                                            DevSettingData.DeviceProperty target2 = (DevSettingData.DeviceProperty)devData.ChangeBitrateProperty((int)checkColumn);
                                            // Free bitrate input applies to type 1 H.265 models
                                            // when the word is not in the list but passes
                                            // H264BandwidthFreeInputCheck. The text, with the unit
                                            // word removed, goes to the property paired by
                                            // ChangeBitrateProperty.
                                            devData.SetItemValueFlag(target2, setData.Replace(WordCtrl.GetWord(77000867), string.Empty));
                                            // The bitrate column itself is then set to 22, while
                                            // the free number lives in the paired property.
                                            devData.SetItemValueFlag(checkColumn, 22);
                                        }
                                        else
                                        {
                                            // 値が無効
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.ErrorOutput1:
                                    case DevSettingData.DeviceProperty.ErrorOutput2:
                                    case DevSettingData.DeviceProperty.ErrorOutput3:
                                    case DevSettingData.DeviceProperty.ErrorOutput4:
                                        setData = csv[i].ToString();
                                        WordingCtrl.AdjustWording(ref setData);
                                        // The model suffix is the text after the first '-'.
                                        // "AB-CD" gives "CD". A name without '-' gives IndexOf -1,
                                        // so Substring(0) compares the whole name. For the model
                                        // named here, the digits 0, 1, 5 and 9 are replaced by
                                        // words before the lookup.
                                        if (modelValue.Substring(modelValue.IndexOf("-") + 1) == "GXE100")
                                        {
                                            if (setData == "0")
                                            {
                                                setData = GetWord(11130060);
                                            }
                                            else if (setData == "1")
                                            {
                                                setData = GetWord(13210005);
                                            }
                                            else if (setData == "5")
                                            {
                                                setData = GetWord(13210006);
                                            }
                                            else if (setData == "9")
                                            {
                                                setData = GetWord(13210007);
                                            }
                                        }
                                        // Other digits, and every value for other models, go to
                                        // GetItemStringValue as they are after AdjustWording.
                                        if (items.GetItemStringValue(checkColumn, setData, devData.ParamRange, ref change))
                                        {
                                            devData.SetItemValueFlag(checkColumn, change);
                                        }
                                        else
                                        {
                                            // 値が無効
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.AdaptiveBlackStretch:
                                    case DevSettingData.DeviceProperty.Agc:
                                    case DevSettingData.DeviceProperty.Dnr:
                                        setData = csv[i].ToString();
                                        WordingCtrl.AdjustWording(ref setData);
                                        // The same split as in the channel branch: model type 1
                                        // with an H.265 number checks raw numbers, and every other
                                        // device translates a word.
                                        if (1 == devDataModelType && DeviceInfoBasic.IsModelH265((ModelCamera)devDataModelNo))
                                        {
                                            // H.265機種は数値で設定
                                            bool isValidValue;
                                            if (checkColumn == DevSettingData.DeviceProperty.AdaptiveBlackStretch)
                                            {
                                                isValidValue = ImageAdaptiveBlackStretchCheck(csv[i]);
                                            }
                                            else if (checkColumn == DevSettingData.DeviceProperty.Agc)
                                            {
                                                isValidValue = ImageAGCCheck(csv[i]);
                                            }
                                            else
                                            {
                                                isValidValue = ImageDNRCheck(csv[i]);
                                            }
                                            if (isValidValue)
                                            {
                                                // The number is stored as the raw cell text once its
                                                // range check passes.
                                                devData.SetItemValueFlag(checkColumn, csv[i]);
                                            }
                                            else
                                            {
                                                // 値が無効
                                                messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                            }
                                        }
                                        else if (items.GetItemStringValue(checkColumn, setData, devData.ParamRange, ref change))
                                        {
                                            // The translated code is stored through
                                            // SetItemValueFlag, like the large word group above.
                                            devData.SetItemValueFlag(checkColumn, change);
                                        }
                                        else
                                        {
                                            // 値が無効
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.DevName:
                                    case DevSettingData.DeviceProperty.Location:
                                    case DevSettingData.DeviceProperty.Remarks:
                                        // Device name, location and remarks are free text, stored
                                        // with SetItemValue and no check.
                                        devData.SetItemValue(checkColumn, csv[i]);
                                        break;
                                    // 13: SaveCameraList writes the HTTP port under HttpPort (DevSettingData.SameItems: PortNum)
                                    case DevSettingData.DeviceProperty.HttpPort:
                                    case DevSettingData.DeviceProperty.PortNum:
                                    case DevSettingData.DeviceProperty.HttpsPortNum:
                                        // An invalid port aborts the whole import through
                                        // AdminConsoleException, the same as an empty ID.
                                        if (!PortNoCheck2(csv[i]))
                                        {
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                            logSW.Write(titleMessage.ToString());
                                            logSW.Write(messageCashe.ToString());
                                            throw new AdminConsoleException();
                                        }
                                        // The port is kept as the original string in both the
                                        // current and the before value. The IP and port duplicate
                                        // entry later reads PortNum back as a string.
                                        devData.SetItemValue(checkColumn, csv[i]);
                                        devData.SetItemBeforeValue(checkColumn, csv[i]);
                                        break;
                                    case DevSettingData.DeviceProperty.IPAddr:
                                        // The title is only built when the IPAddr column is
                                        // reached. If an earlier column aborts the row, its log
                                        // block shows just the separator. An empty or invalid
                                        // address aborts the whole import.
                                        titleMessage.Append(string.Format("{0}:{1}\t{2}:{3}\n\n", errTitleString, csv[i], errPointString, modelValue));
                                        if (string.IsNullOrEmpty(csv[i]) || !IPAddrCheck(csv[i], string.Empty, string.Empty, 1))
                                        {
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                            logSW.Write(titleMessage.ToString());
                                            logSW.Write(messageCashe.ToString());
                                            throw new AdminConsoleException();
                                        }
                                        // The address goes into both the current and the before
                                        // value. After the loop it is also handed to the IP
                                        // duplicate manager.
                                        devData.SetItemValue(checkColumn, csv[i]);
                                        devData.SetItemBeforeValue(checkColumn, csv[i]);
                                        break;
                                    case DevSettingData.DeviceProperty.PcPortIPAddr:
                                        // PC-port models are type 0 recorders or decoders. They
                                        // are tested with devDataMdelRecNoBackIp because
                                        // devDataModelNo was replaced by 476 for type 0. For them
                                        // the address is required, and for every other device it
                                        // must be empty. A failure logs an error and the break
                                        // skips storing.
                                        if (devDataModelType == 0
                                            && (DeviceInfoBasic.IsModelRecorderNx((ModelRecorder)devDataMdelRecNoBackIp)
                                                || DeviceInfoBasic.IsModelDecoder((ModelRecorder)devDataMdelRecNoBackIp)))
                                        {
                                            // PCポート対応機種は必須
                                            if (string.IsNullOrEmpty(csv[i]) || !IPAddrCheck(csv[i], string.Empty, string.Empty, 1))
                                            {
                                                messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                                break;
                                            }
                                        }
                                        else if (!string.IsNullOrEmpty(csv[i]))
                                        {
                                            // PCポート非対応機種は設定不可
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                            break;
                                        }
                                        // Reached with a valid address on a PC-port model, or with
                                        // an empty cell on any other device.
                                        devData.SetItemValue(checkColumn, csv[i]);
                                        devData.SetItemBeforeValue(checkColumn, csv[i]);
                                        break;
                                    case DevSettingData.DeviceProperty.SubnetMask:
                                        // The subnet mask is required for every device. An empty
                                        // or invalid mask is logged and not stored, but unlike
                                        // IPAddr it does not abort the import.
                                        if (string.IsNullOrEmpty(csv[i]) || !IPAddrCheck(string.Empty, csv[i], string.Empty, 2))
                                        {
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValue(checkColumn, csv[i]);
                                            devData.SetItemBeforeValue(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.PcPortSubnetMask:
                                        // The same rule as PcPortIPAddr applies here, with
                                        // SubnetMaskPcPortCheck as the check.
                                        if (devDataModelType == 0
                                            && (DeviceInfoBasic.IsModelRecorderNx((ModelRecorder)devDataMdelRecNoBackIp)
                                                || DeviceInfoBasic.IsModelDecoder((ModelRecorder)devDataMdelRecNoBackIp)))
                                        {
                                            // PCポート対応機種は必須
                                            if (string.IsNullOrEmpty(csv[i]) || !SubnetMaskPcPortCheck(csv[i]))
                                            {
                                                messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                                break;
                                            }
                                        }
                                        else if (!string.IsNullOrEmpty(csv[i]))
                                        {
                                            // PCポート非対応機種は設定不可
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                            break;
                                        }
                                        // An empty mask is stored for devices without a PC port,
                                        // and a checked mask for those with one.
                                        devData.SetItemValue(checkColumn, csv[i]);
                                        devData.SetItemBeforeValue(checkColumn, csv[i]);
                                        break;
                                    case DevSettingData.DeviceProperty.DefaultGateway:
                                        // The default gateway is required for every device. It is
                                        // checked by IPAddrCheck with its own mode argument and is
                                        // not stored when it fails.
                                        if (string.IsNullOrEmpty(csv[i]) || !IPAddrCheck(string.Empty, string.Empty, csv[i], 4))
                                        {
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValue(checkColumn, csv[i]);
                                            devData.SetItemBeforeValue(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.Comment1:
                                    case DevSettingData.DeviceProperty.Comment2:
                                    case DevSettingData.DeviceProperty.Comment3:
                                    case DevSettingData.DeviceProperty.Comment4:
                                    case DevSettingData.DeviceProperty.Comment5:
                                        // Comment fields and camera titles are stored as written
                                        // through SetItemValueFlag, with no check.
                                        devData.SetItemValueFlag(checkColumn, csv[i]);
                                        break;
                                    case DevSettingData.DeviceProperty.CamTitle:
                                    case DevSettingData.DeviceProperty.CamTitle2:
                                    case DevSettingData.DeviceProperty.CamTitle3:
                                    case DevSettingData.DeviceProperty.CamTitle4:
                                    case DevSettingData.DeviceProperty.CamTitle5:
                                        devData.SetItemValueFlag(checkColumn, csv[i]);
                                        break;
                                    case DevSettingData.DeviceProperty.UserName:
                                    case DevSettingData.DeviceProperty.User01Name:
                                    case DevSettingData.DeviceProperty.User02Name:
                                    case DevSettingData.DeviceProperty.User03Name:
                                    case DevSettingData.DeviceProperty.User04Name:
                                    case DevSettingData.DeviceProperty.User05Name:
                                    case DevSettingData.DeviceProperty.User06Name:
                                    case DevSettingData.DeviceProperty.User07Name:
                                    case DevSettingData.DeviceProperty.User08Name:
                                    case DevSettingData.DeviceProperty.User09Name:
                                    case DevSettingData.DeviceProperty.User10Name:
                                    case DevSettingData.DeviceProperty.User11Name:
                                    case DevSettingData.DeviceProperty.User12Name:
                                    case DevSettingData.DeviceProperty.User13Name:
                                    case DevSettingData.DeviceProperty.User14Name:
                                    case DevSettingData.DeviceProperty.User15Name:
                                    case DevSettingData.DeviceProperty.User16Name:
                                    case DevSettingData.DeviceProperty.User17Name:
                                    case DevSettingData.DeviceProperty.User18Name:
                                    case DevSettingData.DeviceProperty.SmtpUserName:
                                        // 空白の時も空白で続きの処理をする
                                        setData = "";
                                        // An empty cell stores an empty name. A non-empty cell is
                                        // turned into the name by GetDecryptionUserCode before any
                                        // character check.
                                        if (!string.IsNullOrEmpty(csv[i]))
                                        {
                                            string WordConvert1 = csv[i];
                                            // A value that starts with a double quote is first
                                            // passed through AdjustWording.
                                            if (csv[i][0] == '"')
                                            {
                                                WordingCtrl.AdjustWording(ref WordConvert1);
                                            }
                                            // ユーザ名の解読
                                            if (!GetDecryptionUserCode(WordConvert1, ref setData))
                                            {
                                                // ユーザ名の文字列エラー
                                                messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                                // A failed conversion logs an error and leaves the
                                                // switch, so nothing is stored for this column.
                                                break;
                                            }

                                            // Each resulting character must be a letter, a digit
                                            // or one of ValidSpecialStringsDeviceAccessUserName2.
                                            // This break only leaves the foreach, so after the
                                            // error entry the name is still stored below.
                                            foreach (char check in setData)
                                            {
                                                // a-zA-Z0-9とユーザ名で利用可能なもの以外ならエラーとする
                                                if (('a' <= check && 'z' >= check)
                                                    || ('A' <= check && 'Z' >= check)
                                                    || ('0' <= check && '9' >= check)
                                                    || SaCommonDefine.ValidSpecialStringsDeviceAccessUserName2.Contains(check.ToString()))
                                                {
                                                    continue;
                                                }

                                                messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                                break;
                                            }
                                        }
                                        // The name goes in through SetItemValueFlag, and the
                                        // before value is set to an empty string.
                                        devData.SetItemValueFlag(checkColumn, setData);
                                        devData.SetItemBeforeValue(checkColumn, string.Empty);
                                        break;
                                    case DevSettingData.DeviceProperty.Stream1UnicastPort1:
                                    case DevSettingData.DeviceProperty.Stream1UnicastPort2:
                                    case DevSettingData.DeviceProperty.Stream1MulticastPort:
                                    case DevSettingData.DeviceProperty.Jpeg1UnicastPort1:
                                    case DevSettingData.DeviceProperty.Jpeg1UnicastPort2:
                                    case DevSettingData.DeviceProperty.Jpeg2UnicastPort1:
                                    case DevSettingData.DeviceProperty.Jpeg2UnicastPort2:
                                    case DevSettingData.DeviceProperty.Jpeg3UnicastPort1:
                                    case DevSettingData.DeviceProperty.Jpeg3UnicastPort2:
                                    case DevSettingData.DeviceProperty.AudioUnicastPort1:
                                    case DevSettingData.DeviceProperty.AudioUnicastPort2:
                                    case DevSettingData.DeviceProperty.AudioMulticastPort:
                                    case DevSettingData.DeviceProperty.Stream2UnicastPort1:
                                    case DevSettingData.DeviceProperty.Stream2UnicastPort2:
                                    case DevSettingData.DeviceProperty.Stream2MulticastPort:
                                    case DevSettingData.DeviceProperty.Stream3UnicastPort1:
                                    case DevSettingData.DeviceProperty.Stream3UnicastPort2:
                                    case DevSettingData.DeviceProperty.Stream3MulticastPort:
                                    case DevSettingData.DeviceProperty.Stream4UnicastPort1:
                                    case DevSettingData.DeviceProperty.Stream4UnicastPort2:
                                    case DevSettingData.DeviceProperty.Stream4MulticastPort:
                                        // Every stream, JPEG and audio port passes the same
                                        // MultiUnicastPortCheck.
                                        if (!MultiUnicastPortCheck(csv[i]))
                                        {
                                            // ユニキャスト/マルチキャストポート番号
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValueFlag(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.Stream1MulticastTtl:
                                    case DevSettingData.DeviceProperty.Stream2MulticastTtl:
                                    case DevSettingData.DeviceProperty.Stream3MulticastTtl:
                                    case DevSettingData.DeviceProperty.Stream4MulticastTtl:
                                        // The multicast TTL of each stream is checked by
                                        // H264MulticastTtlCheck and stored as the raw text.
                                        if (!H264MulticastTtlCheck(csv[i]))
                                        {
                                            // マルチキャスト有効時間
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValueFlag(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.NoticePortNum:
                                    case DevSettingData.DeviceProperty.SmtpPortNum:
                                    case DevSettingData.DeviceProperty.SyslogPortNum:
                                        // NoticePortNoCheck also receives the column, so the
                                        // notice, SMTP and syslog ports can each be checked by
                                        // their own rule.
                                        if (!NoticePortNoCheck(checkColumn, csv[i]))
                                        {
                                            // 受信ポート番号
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValueFlag(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.AlarmMask:
                                        // The alarm mask is stored as the raw text once
                                        // AlarmMaskCheck accepts it.
                                        if (!AlarmMaskCheck(csv[i]))
                                        {
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValueFlag(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.ApertureLevel:
                                        // These image level checks are the same functions the
                                        // channel branch uses, each guarding one property.
                                        if (!ImageApertureLevelCheck(csv[i]))
                                        {
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValueFlag(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.PedestalLevel:
                                        if (!ImagePedestalLevelCheck(csv[i]))
                                        {
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValueFlag(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.HlcLevel:
                                        if (!ImageHLCLevelCheck(csv[i]))
                                        {
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValueFlag(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.FogCompensationLevel:
                                        if (!ImageFogCompensationLevelCheck(csv[i]))
                                        {
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValueFlag(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.ChromaGainLevel:
                                        if (!ImageChromaGainLevelCheck(csv[i]))
                                        {
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValueFlag(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.NoticeAddr1:
                                    case DevSettingData.DeviceProperty.NoticeAddr2:
                                    case DevSettingData.DeviceProperty.NoticeAddr3:
                                    case DevSettingData.DeviceProperty.NoticeAddr4:
                                    case DevSettingData.DeviceProperty.NoticeAddr5:
                                    case DevSettingData.DeviceProperty.NoticeAddr6:
                                    case DevSettingData.DeviceProperty.NoticeAddr7:
                                    case DevSettingData.DeviceProperty.NoticeAddr8:
                                        // Every character must be a letter, a digit or one of ".",
                                        // "_" and "-". The first bad character logs one entry and
                                        // ends this loop.
                                        foreach (char check in csv[i])
                                        {
                                            // a-zA-Z0-9と「._-」以外ならエラーとする
                                            if (('a' <= check && 'z' >= check)
                                                || ('A' <= check && 'Z' >= check)
                                                || ('0' <= check && '9' >= check)
                                                || "._-".Contains(check.ToString()))
                                            {
                                                continue;
                                            }

                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                            break;
                                        }
                                        // NoticeAddressCheck runs even after a bad character was
                                        // logged, so one cell can produce two entries. Whether the
                                        // value is stored depends only on this check.
                                        if (!NoticeAddressCheck(csv[i]))
                                        {
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValueFlag(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.SmtpServer:
                                    case DevSettingData.DeviceProperty.SyslogServer:
                                        // Server names also allow ':' besides letters, digits,
                                        // '.', '_' and '-'. The same two-step check as for notice
                                        // addresses follows.
                                        foreach (char check in csv[i])
                                        {
                                            // a-zA-Z0-9と「:._-」以外ならエラーとする
                                            if (('a' <= check && 'z' >= check)
                                                || ('A' <= check && 'Z' >= check)
                                                || ('0' <= check && '9' >= check)
                                                || ":._-".Contains(check.ToString()))
                                            {
                                                continue;
                                            }

                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                            break;
                                        }
                                        if (!NoticeAddressCheck(csv[i]))
                                        {
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValueFlag(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.Stream1MulticastAddr:
                                    case DevSettingData.DeviceProperty.Jpeg1MulticastAddr:
                                    case DevSettingData.DeviceProperty.Jpeg2MulticastAddr:
                                    case DevSettingData.DeviceProperty.Jpeg3MulticastAddr:
                                    case DevSettingData.DeviceProperty.AudioMulticastAddr:
                                    case DevSettingData.DeviceProperty.Stream2MulticastAddr:
                                    case DevSettingData.DeviceProperty.Stream3MulticastAddr:
                                    case DevSettingData.DeviceProperty.Stream4MulticastAddr:
                                        // An empty multicast address is stored as empty. A
                                        // non-empty one must pass MultiAddrCheck.
                                        if (!string.IsNullOrEmpty(csv[i]) && !MultiAddrCheck(csv[i]))
                                        {
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValueFlag(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.Password:
                                    case DevSettingData.DeviceProperty.User01Password:
                                    case DevSettingData.DeviceProperty.User02Password:
                                    case DevSettingData.DeviceProperty.User03Password:
                                    case DevSettingData.DeviceProperty.User04Password:
                                    case DevSettingData.DeviceProperty.User05Password:
                                    case DevSettingData.DeviceProperty.User06Password:
                                    case DevSettingData.DeviceProperty.User07Password:
                                    case DevSettingData.DeviceProperty.User08Password:
                                    case DevSettingData.DeviceProperty.User09Password:
                                    case DevSettingData.DeviceProperty.User10Password:
                                    case DevSettingData.DeviceProperty.User11Password:
                                    case DevSettingData.DeviceProperty.User12Password:
                                    case DevSettingData.DeviceProperty.User13Password:
                                    case DevSettingData.DeviceProperty.User14Password:
                                    case DevSettingData.DeviceProperty.User15Password:
                                    case DevSettingData.DeviceProperty.User16Password:
                                    case DevSettingData.DeviceProperty.User17Password:
                                    case DevSettingData.DeviceProperty.User18Password:
                                    case DevSettingData.DeviceProperty.SmtpPassword:
                                        setData = "";
                                        if (!string.IsNullOrEmpty(csv[i]))
                                        {
                                            // Passwords follow the same path as user names. A
                                            // leading double quote triggers AdjustWording, and
                                            // GetDecryptionCode then turns the text into the
                                            // password.
                                            string WordConvert = csv[i];
                                            if (csv[i][0] == '"')
                                            {
                                                WordingCtrl.AdjustWording(ref WordConvert);
                                            }
                                            // パスワードの解読
                                            if (!GetDecryptionCode(WordConvert, ref setData))
                                            {
                                                // パスワードの文字列エラー
                                                messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                                // A failed conversion logs an error and leaves the
                                                // switch, so nothing is stored for this password
                                                // column.
                                                break;
                                            }

                                            // a-zA-Z0-9とパスワードで利用可能なもの以外ならエラーとする
                                            foreach (char check in setData)
                                            {
                                                // The same character rule as for user names applies,
                                                // with ValidSpecialStringsDeviceAccessPassword2. The
                                                // break ends only the foreach, so the password is
                                                // still stored after the error entry.
                                                if (('a' <= check && 'z' >= check)
                                                    || ('A' <= check && 'Z' >= check)
                                                    || ('0' <= check && '9' >= check)
                                                    || SaCommonDefine.ValidSpecialStringsDeviceAccessPassword2.Contains(check.ToString()))
                                                {
                                                    continue;
                                                }
                                                else
                                                {
                                                    messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                                    break;
                                                }
                                            }
                                        }

                                        // An empty cell stores an empty password. The before value
                                        // is always set to an empty string.
                                        devData.SetItemValueFlag(checkColumn, setData);
                                        devData.SetItemBeforeValue(checkColumn, string.Empty);
                                        break;
                                    case DevSettingData.DeviceProperty.RegistDateTime:
                                        string dateString = csv[i];
                                        if (!string.IsNullOrEmpty(dateString))
                                        {
                                            DateTime dateObj;
                                            try
                                            {
                                                CultureInfo customCulture = new CultureInfo("en-US");
                                                // The date is parsed with en-US rules, so a numeric
                                                // date reads month first, and a value without a zone
                                                // is taken as local time. Only FormatException is
                                                // caught here.
                                                dateObj = DateTime.Parse(dateString, customCulture, DateTimeStyles.AssumeLocal);
                                            }
                                            catch (System.FormatException)
                                            {
                                                messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                                break;
                                            }
                                            // A parsed date is stored as a DateTime through
                                            // SetItemValueFlag.
                                            devData.SetItemValueFlag(DevSettingData.DeviceProperty.RegistDateTime, dateObj);
                                        }
                                        else
                                        {
                                            // An empty cell clears the registration date with
                                            // SetItemValue(null) and is not an error.
                                            devData.SetItemValue(DevSettingData.DeviceProperty.RegistDateTime, null);
                                        }
                                        break;
                                    // 314/315: SaveCameraList's DayTimeInfo columns (StartDateTimeDispay/EndDateTimeDispay)
                                    case DevSettingData.DeviceProperty.CMN_L_SUMMER_TIME_START:
                                    case DevSettingData.DeviceProperty.CMN_L_SUMMER_TIME_END:
                                    case DevSettingData.DeviceProperty.ScheduleStart:
                                    case DevSettingData.DeviceProperty.ScheduleEnd:
                                        // ファイルから文字を取得
                                        string sMsg = csv[i];
                                        if (!string.IsNullOrEmpty(sMsg))
                                        {
                                            DayTimeInfo dayTime = new DayTimeInfo();
                                            // DateTimeFormatChange fills a DayTimeInfo from the
                                            // text using the same word table. A failing text is
                                            // logged and not stored.
                                            if (!DateTimeFormatChange(sMsg, items, ref dayTime))
                                            {
                                                // 値が無効
                                                messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                            }
                                            else
                                            {
                                                devData.SetItemValueFlag(checkColumn, dayTime);
                                            }
                                        }
                                        else
                                        {
                                            // An empty cell clears the summer-time or schedule
                                            // value with null.
                                            devData.SetItemValue(checkColumn, null);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.HttpsState:
                                        bool httpsFlag = false;
                                        // bool.TryParse accepts "True" or "false" in any letter
                                        // case, with surrounding spaces allowed. The result goes
                                        // straight to HttpsState instead of through the item
                                        // setters.
                                        if (bool.TryParse(csv[i], out httpsFlag))
                                        {
                                            devData.HttpsState = httpsFlag;
                                        }
                                        else
                                        {
                                            // 値が無効
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.MprId:
                                        if (!MPRIDCheck(csv[i]))
                                        {
                                            // 値が無効
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            string tmp_fingerpriont = csv[i];

                                            tmp_fingerpriont = tmp_fingerpriont.Replace("-", "");
                                            tmp_fingerpriont = tmp_fingerpriont.ToUpper();
                                            // A valid ID is stored without '-' and in upper case,
                                            // so "ab-12-cd" becomes "AB12CD".
                                            devData.SetItemValueFlag(checkColumn, tmp_fingerpriont);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.MprInfo:
                                        // MprInfo is stored as written, with no check.
                                        devData.SetItemValue(checkColumn, csv[i]);
                                        break;
                                    case DevSettingData.DeviceProperty.ExtApp:
                                        // 見出し EXT_[extKind]_[項目]
                                        string[] extParts = headCsv[i].Split('_');
                                        // Only headers with exactly three parts are handled. The
                                        // second part is matched against ExtKind, and the third
                                        // part names the item.
                                        if (extParts.Length == 3)
                                        {
                                            string extKind = extParts[1];
                                            string extItem = extParts[2];
                                            // Empty cells and the App item are skipped. appName is
                                            // put in front of the display name so that error
                                            // entries show which extension they concern.
                                            if (!string.IsNullOrEmpty(csv[i]) && extItem != "App")
                                            {
                                                checkFileItem = string.Format("{0} {1}", appName, checkFileItem);
                                                object obj = null;
                                                // The device's ExtApp value, an ExtensionAppInfo
                                                // array, is searched for the first entry whose
                                                // ExtKind matches. Without such an entry, or with no
                                                // array at all, the cell is ignored without an
                                                // error.
                                                devData.GetItemValue(DevSettingData.DeviceProperty.ExtApp, ref obj);
                                                if (obj != null)
                                                {
                                                    // 対応しているextensionアプリを検索する
                                                    ExtensionAppInfo get_ext = null;
                                                    foreach (ExtensionAppInfo item in (ExtensionAppInfo[])obj)
                                                    {
                                                        if (item.ExtKind == extKind)
                                                        {
                                                            get_ext = item;
                                                            break;
                                                        }
                                                    }

                                                    if (get_ext != null)
                                                    {
                                                        if (!get_ext.IsSupport)
                                                        {
                                                            // 非対応
                                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                                        }
                                                        else if (extItem == "Version")
                                                        {
                                                            double tmpDouble = 0;
                                                            // The version must parse as a double under the
                                                            // current culture. The text, not the number, is
                                                            // stored.
                                                            if (!double.TryParse(csv[i], out tmpDouble))
                                                            {
                                                                // 値が無効
                                                                messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                                            }
                                                            else
                                                            {
                                                                // A valid version is stored on the matching entry,
                                                                // and InstallId is set to a fixed value.
                                                                get_ext.AplVersion = csv[i];
                                                                get_ext.InstallId = "11111111";
                                                            }
                                                        }
                                                        else if (extItem == "RegKey")
                                                        {
                                                            // A valid registration key is stored without '-',
                                                            // and InstallId is set to the same fixed value as
                                                            // for Version. Item names other than Version and
                                                            // RegKey are ignored.
                                                            if (!RegistrationKeyCheck(csv[i]))
                                                            {
                                                                // 値が無効
                                                                messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                                            }
                                                            else
                                                            {
                                                                get_ext.RegistrationKey = csv[i].Replace("-", "");
                                                                get_ext.InstallId = "11111111";
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.QosDscpVideo:
                                    case DevSettingData.DeviceProperty.QosDscpAudio:
                                    case DevSettingData.DeviceProperty.QosDscpOther:
                                        // The DSCP value is checked by the device's own
                                        // QosDSCPCheck and stored as raw text.
                                        if (!devData.QosDSCPCheck(csv[i]))
                                        {
                                            // 値が無効
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValueFlag(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.QosMode:
                                        setData = csv[i].ToString();
                                        WordingCtrl.AdjustWording(ref setData);
                                        // QosMode is a display word translated by
                                        // GetItemStringValue, like the large group above.
                                        if (items.GetItemStringValue(checkColumn, setData, devData.ParamRange, ref change))
                                        {
                                            devData.SetItemValueFlag(checkColumn, change);
                                        }
                                        else
                                        {
                                            // 値が無効
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.Mqtt1Topic:
                                    case DevSettingData.DeviceProperty.Mqtt2Topic:
                                    case DevSettingData.DeviceProperty.Mqtt3Topic:
                                    case DevSettingData.DeviceProperty.Mqtt4Topic:
                                    case DevSettingData.DeviceProperty.Mqtt5Topic:
                                    case DevSettingData.DeviceProperty.Mqtt6Topic:
                                        // The topic is checked by the device's MqttTopicCheck and
                                        // stored as written.
                                        if (!devData.MqttTopicCheck(csv[i]))
                                        {
                                            // 値が無効
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValueFlag(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.Mqtt1Payload:
                                    case DevSettingData.DeviceProperty.Mqtt2Payload:
                                    case DevSettingData.DeviceProperty.Mqtt3Payload:
                                    case DevSettingData.DeviceProperty.Mqtt4Payload:
                                    case DevSettingData.DeviceProperty.Mqtt5Payload:
                                    case DevSettingData.DeviceProperty.Mqtt6Payload:
                                        // The payload is checked by the device's MqttPayloadCheck
                                        // and stored as written.
                                        if (!devData.MqttPayloadCheck(csv[i]))
                                        {
                                            // 値が無効
                                            messageCashe.Append(MakeFileLoadErrLog(checkFileItem, csv[i], 11150101));
                                        }
                                        else
                                        {
                                            devData.SetItemValueFlag(checkColumn, csv[i]);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.WirelessSupport:
                                        setData = csv[i].ToString();
                                        WordingCtrl.AdjustWording(ref setData);
                                        // Only "true" in any letter case, after AdjustWording,
                                        // sets wireless support. Any other text leaves the device
                                        // as it was and logs nothing.
                                        if (setData.ToLower() == "true")
                                        {
                                            devData.SetItemValue(checkColumn, true);
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.MultiCore:
                                        setData = csv[i].ToString();
                                        WordingCtrl.AdjustWording(ref setData);
                                        if (setData.ToLower() == "true")
                                        {
                                            // "true" switches the device's ModelType to 5. The
                                            // local devDataModelType used by the H.265 tests is
                                            // not changed. ModelType 5 later decides UserAuthState
                                            // and which log buffer is written.
                                            devData.ModelType = 5;
                                        }
                                        break;
                                    case DevSettingData.DeviceProperty.PlayerEncoding:
                                        setData = csv[i].ToString();
                                        WordingCtrl.AdjustWording(ref setData);
                                        // The player encoding text is stored after AdjustWording,
                                        // with no check.
                                        devData.SetItemValue(DevSettingData.DeviceProperty.PlayerEncoding, setData);
                                        break;
                                    default:
                                        break;
                                }
                            }

                            // Without an ID column, every new device gets its key from
                            // GetMaxNextIndex(false). With the column, the ID case above has
                            // already set it or aborted the import.
                            if (!existsFileIDColumn)
                            {
                                int nextIndex = GetMaxNextIndex(false);
                                // The ID is set after all other cells, so the checks above never
                                // see a generated ID.
                                devData.SetItemValueFlag(DevSettingData.DeviceProperty.ID, nextIndex);
                            }

                            object idIndex = null;
                            // idIndex is read back from the device and cast to int for the
                            // dictionary key and the duplicate manager.
                            devData.GetItemValue(DevSettingData.DeviceProperty.ID, ref idIndex);
                            if (devData.ModelType == 5)
                            {
                                // ModelType 5 devices start with UserAuthState 0.
                                devData.UserAuthState = 0;
                            }
                            else
                            {
                                // Every other device starts with UserAuthState 3.
                                devData.UserAuthState = 3;
                            }
                            // SetDevDataState runs on every device row, before the capacity check,
                            // whether or not the device is then registered.
                            SetDevDataState(devData);
                            // The capacity check runs only after all cells were read. Example:
                            // with CameraRegistMax 100 and 100 devices already listed, this row's
                            // error entries are replaced by the over-limit message and the device
                            // is not added, but the import goes on.
                            if (DevDataDic.Count >= _itemValue.CameraRegistMax)
                            {
                                // 登録最大数超過
                                messageCashe.Clear();
                                // The over-limit text replaces any per-cell errors, so the log
                                // shows only why the device was not registered.
                                messageCashe.Append(WordCtrl.GetWord(11150102));
                                messageCashe.Append("\n");
                                logSW.Write(titleMessage.ToString());
                                logSW.Write(messageCashe.ToString());
                            }
                            else
                            {
                                // Dictionary.Add throws on an ID that is already present. A
                                // repeated ID therefore ends the import with false through the
                                // outer catch, after earlier rows were added.
                                DevDataDic.Add((int)idIndex, devData);
                                // IPアドレスの重複確認
                                object IPset = null;
                                devData.GetItemValue(DevSettingData.DeviceProperty.IPAddr, ref IPset);
                                // The duplicate manager records the device's IP address, then its
                                // PC-port address, then its IP and port pair, all under the device
                                // ID.
                                _ipDuplicateMgr.AddIPData((string)IPset, (int)idIndex);
                                devData.GetItemValue(DevSettingData.DeviceProperty.PcPortIPAddr, ref IPset);
                                _ipDuplicateMgr.AddIPPCPprtData((string)IPset, (int)idIndex);
                                // ポート番号
                                devData.GetItemValue(DevSettingData.DeviceProperty.IPAddr, ref IPset);
                                object PortSet = null;
                                devData.GetItemValue(DevSettingData.DeviceProperty.PortNum, ref PortSet);
                                // IPset is read from IPAddr again before this call because it held
                                // the PC-port address.
                                _ipDuplicateMgr.AddIpAndPortData((string)IPset, (string)PortSet, (int)idIndex);

                                logSW.Write(titleMessage.ToString());
                                if (devData.ModelType != 5)
                                {
                                    if (messageCashe.Length == 0)
                                    {
                                        messageCashe.Append(WordCtrl.GetWord(11150001));
                                        messageCashe.Append("\n");
                                    }

                                    // If no cell produced an error, the success text and a newline
                                    // are written after the title.
                                    logSW.Write(messageCashe.ToString());
                                }
                                else
                                {
                                    // The ModelType 5 path copies the errors into messageCashe2
                                    // and writes it with the same success fallback, so both paths
                                    // produce the same log text.
                                    messageCashe2.Append(messageCashe.ToString());
                                    if (messageCashe2.Length == 0)
                                    {
                                        messageCashe2.Append(WordCtrl.GetWord(11150001));
                                        messageCashe2.Append("\n");
                                    }
                                    logSW.Write(messageCashe2.ToString());
                                }
                            }
                        }
                    }
                }
                while (line != null);
                // Reached once ReadLine returns null. Rows that only logged errors, or that were
                // turned away by the capacity limit, still count as a successful import.
                return true;
            }
            catch (Exception)
            {
                // Any exception is reported only as false. The log keeps what was written before
                // it, and DevDataDic keeps the devices already added.
                return false;
            }
            finally
            {
                // Both streams are closed on every exit, including the early return for absent
                // required columns, so the caller cannot use them afterwards.
                sr.Close();
                logSW.Close();
                // UserPassCheckChangeFlg runs after the streams are closed, on success, on failure
                // and after an aborted import alike.
                UserPassCheckChangeFlg();
            }
        }
    }
}
