/*
 * Builds the rows of a device-settings grid table from a dictionary of per-device settings keyed
 * by device ID. For each device it creates a row from the table's schema and, when the error-only
 * view is on, drops devices that show no error. It then fills the row column by column, following
 * the IDs in _colIDList. Each ID selects a switch case that reads a property from the device's
 * DevSettingData, usually turns it into display text through the word control, and often writes a
 * companion '_CellStyleInfo' style column and a '_Sort' key column. A per-device flag from the
 * early-U-series extension check blanks some image and alive-mail cells. A row is added to the
 * table only when the column loop finishes with cellFlag still true.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    using Lorvolin.Bus.AdminConsole.AcCommon;
    using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
    using Lorvolin.Bus.AdminConsole.AcWpfControl;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Text;

    //-----------------------------------------------------------------------------------

    public partial class DGDataManagerOnvif
    {
        //-------------------------------------------------------------------------------

        private void PackDataTable(
            ref System.Data.DataTable dt,
            Dictionary<int, DevSettingData> devDataDic,
            ItemWordCtrl objItemWordCtrl = null)
        {
            // objVal is one scratch slot shared by every device and every column case. Cases fill
            // it through GetItemValue's ref argument or from GetStrFromDevData, then copy it into
            // the row. Each case must fill it before using it; the default case sets it to null
            // before its read so a value from an earlier column cannot carry over.
            object objVal = null;
            // objIndex holds the 0 or 1 written to the firmware-state column. It is declared as
            // object so the boxed int can go straight into the row.
            object objIndex = null;
            // val receives the word text from GetItemStringValue in the machine-state, DNS and
            // connection-mode cases. Like objVal, it is shared across all devices and columns.
            string val = string.Empty;
            //データクラスで保持しているパラメータの数だけ以下のループを繰り返す
            foreach (int key in devDataDic.Keys)
            {
                // The dictionary key is the device ID; the DevID case writes it into the row.
                // Devices are visited, and rows added, in the dictionary's enumeration order.
                DevSettingData readData = devDataDic[key];
                // NewRow returns a detached row carrying dt's columns and their default values. It
                // joins dt.Rows only at the very end, so a device dropped by the error filter or
                // by cellFlag leaves nothing in the table. Every column name written below must
                // exist in dt, or the DataRow indexer throws.
                System.Data.DataRow row = dt.NewRow();
                // flag starts true, and only the early-U-series check below can clear it. When it
                // is false, the emergency alive-mail level and the three information-image columns
                // get null instead of their value. For example, an early-U camera whose extension
                // list has no UH264ACT entry ends with flag false.
                var flag = true;
                // 初期Uシリーズの場合、UH264ACTが登録済みの時のみ表示する
                {
                    // The model name is read only to classify the device. It is cast to string, so
                    // DG_MODEL_NAME must hold a string or null.
                    object moObj = null;
                    readData.GetItemValue(DevSettingData.DeviceProperty.DG_MODEL_NAME, ref moObj);
                    string moStr = (string)moObj;
                    // ChangeModelNo turns the model name into a camera model number for the Camera
                    // device kind. The result is cast to ModelCamera so that IsModelEarlyUSeries
                    // can test it. Devices outside that series keep flag true and skip the
                    // extension scan entirely.
                    if (DeviceInfoBasic.IsModelEarlyUSeries((SystemAdmin.ModelCamera)DeviceInfoBasic.ChangeModelNo(SystemAdmin.eSaDeviceKinds.Camera, moStr)))
                    {
                        // For an early-U model the gated columns start hidden. A registered
                        // UH264ACT extension found below is the only thing that shows them again.
                        flag = false;
                        object expattmod = new object();
                        // EXT_APP_ATTRIBUTE is expected to hold an array of ExtensionAppInfo. The
                        // explicit cast below throws InvalidCastException for any other stored
                        // type.
                        readData.GetItemValue(DevSettingData.DeviceProperty.EXT_APP_ATTRIBUTE, ref expattmod);
                        ExtensionAppInfo[] eainfo = (ExtensionAppInfo[])expattmod;
                        // The scan walks the extension entries in array order and stops at the
                        // first UH264ACT entry it meets.
                        for (int i = 0; i < eainfo.Length; i++)
                        {
                            if (eainfo[i].ExtKind == Define.ExtKinds.UH264ACT)
                            {
                                // Only the first UH264ACT entry decides the result. RegKeyState 1
                                // sets flag true; any other state leaves it false. Either way the
                                // scan stops, so with entries [UH264ACT state 0, UH264ACT state 1]
                                // flag stays false. Other extension kinds are passed over.
                                if (eainfo[i].RegKeyState != 1)
                                {
                                    break;
                                }
                                else
                                {
                                    flag = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                #region エラーのみFilter

                // isError is also read later by the COL_STATE case. It stays false whenever the
                // error-only filter is off.
                var isError = false;
                // With _isErrOnly set, a device must meet at least one of the three conditions
                // below. Otherwise it is dropped before any column is filled. Without the filter,
                // every device gets a row unless cellFlag stops it.
                if (_isErrOnly == true)
                {

                    //## エラー判定条件 ##
                    //[0]処理状態=エラー
                    object objSt = null;
                    // DG_STATE is cast to int for the comparison, so it must hold a boxed int. A
                    // null or another type throws here.
                    readData.GetItemValue(DevSettingData.DeviceProperty.DG_STATE, ref objSt);
                    // Condition 0: the device's processing state equals DisplayMachineState.Error.
                    if ((int)objSt == (int)DevSettingData.DisplayMachineState.Error)
                    {
                        isError = true;
                    }

                    //[1]値変更(デバイスレベルフラグ)
                    if (readData.DiffErrorDeviceProperty.Count > 0)
                    {
                        // Condition 1: any entry in the device-level DiffErrorDeviceProperty
                        // collection marks the device as an error, whatever the property is.
                        isError = true;
                    }
                    //[2]値変更(チャンネルレベルフラグ)
                    if (readData.DiffErrorDevicePropertyCh.Count > 0)
                    {
                        // Condition 2: channel-level differences count only if some channel's list
                        // is non-empty. A dictionary that holds only empty lists leaves isError
                        // false. The loop keeps going after a hit, which does not change the
                        // result.
                        foreach (var chLst in readData.DiffErrorDevicePropertyCh.Values)
                        {
                            if (chLst.Count > 0)
                            {
                                isError = true;
                            }
                        }
                    }

                    if (!isError)
                    {
                        // continue skips both the column loop and the Rows.Add below, so the
                        // detached row is simply discarded.
                        continue;
                    }
                }
                #endregion
                // Only the COL_STATE case can clear cellFlag. Once it is false, the next pass of
                // the column loop breaks, and the final check does not add the row.
                bool cellFlag = true;
                // timeprop starts as -1, which is not a named property. The cases that swap to a
                // UC_3D property for model number 86 set it before every use, so a value left from
                // an earlier column or device never reaches their lookups.
                DevSettingData.DeviceProperty timeprop = (DevSettingData.DeviceProperty)(-1);
                //パラメータ項目内のデータの数だけ以下のループ
                foreach (int i in _colIDList)
                {
                    // This check runs before each column, so columns listed after the one that
                    // cleared cellFlag are never filled.
                    if (cellFlag == false)
                    {
                        break;
                    }
                    // Each column ID is a DeviceProperty value cast to int. The preAction cases
                    // name their columns after the property enum, while the DEFINE cases write to
                    // fixed names from Define.DataGridColumnName.
                    switch (i)
                    {
                        #region preAction
                        // カメラ設定画面の行：機器ID（一覧のキー）と選択
                        case (int)DevSettingData.DeviceProperty.DevID:
                            // i is an int here, so i.ToString() gives digits, not the enum name.
                            // The DevID and IsSelect columns are therefore keyed by the numeric
                            // value of their property. The key also goes into the column named
                            // after DeviceTreeColNumber, so dt needs both columns whenever DevID
                            // is listed.
                            row[i.ToString()] = key;
                            row[DevSettingData.DeviceProperty.DeviceTreeColNumber.ToString()] = key;
                            break;
                        case (int)DevSettingData.DeviceProperty.IsSelect:
                            // The selection value is copied as stored, with no conversion. The
                            // column's type must accept whatever GetItemValue returns.
                            readData.GetItemValue(DevSettingData.DeviceProperty.IsSelect, ref objVal);
                            row[i.ToString()] = objVal;
                            break;
                        case (int)DevSettingData.DeviceProperty.DG_INDEX:
                            {
                                // DG_INDEX is copied raw into the column named after the enum
                                // member. The COL_INDEX case further down reads the same property
                                // into the Define index column.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_INDEX, ref objVal);
                                row[DevSettingData.DeviceProperty.DG_INDEX.ToString()] = objVal;
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DG_CHECK:
                            {
                                // The check value is copied raw, and its style is always
                                // CELLSTYLE_NORMAL, whatever the device's state.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_CHECK, ref objVal);
                                row[DevSettingData.DeviceProperty.DG_CHECK.ToString()] = objVal;
                                // pre is a two-slot format. Joining the property name with the
                                // suffix gives the key, for example DG_CHECK plus _CellStyleInfo
                                // gives DG_CHECK_CellStyleInfo. The braces around each case scope
                                // pre and key1, which lets every case reuse those names.
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre,
                                                            DevSettingData.DeviceProperty.DG_CHECK.ToString(),
                                                            "_CellStyleInfo");
                                row[key1] = DataGridCustom.CELLSTYLE_NORMAL;
                                break;
                            }

                        case (int)DevSettingData.DeviceProperty.DG_IP:
                            {
                                // The IP is stored as read, so the cell shows the device's own
                                // text form of the address.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_IP, ref objVal);
                                row[DevSettingData.DeviceProperty.DG_IP.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre,
                                                            DevSettingData.DeviceProperty.DG_IP.ToString(),
                                                            "_Sort");
                                // The _Sort column gives the grid an integer key so addresses sort
                                // by number, not as text. NetworkToHostOrder reverses the four
                                // bytes of ToInt's result on a little-endian host. If ToInt packs
                                // the address in network byte order, a.b.c.d becomes a*16777216 +
                                // b*65536 + c*256 + d, so a larger first octet sorts later.
                                row[key1] =
                                    IPAddress.NetworkToHostOrder(ConvertIp.ToInt(objVal.ToString()));
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DG_DEVICE_STATE:
                            {
                                // The processing state is copied raw under the enum-named column.
                                // COL_DEVICE_STATE reads the same property but casts it to int
                                // first.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_DEVICE_STATE, ref objVal);
                                row[DevSettingData.DeviceProperty.DG_DEVICE_STATE.ToString()] = objVal;
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DG_MODEL_NAME:
                            {
                                // The model name is copied as stored; the COL_MODEL_NAME case
                                // writes the same value to the Define model-name column.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_MODEL_NAME, ref objVal);
                                row[DevSettingData.DeviceProperty.DG_MODEL_NAME.ToString()] = objVal;
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DG_CHANNEL:
                            {
                                // A device with more than one channel gets the fixed text "1" in
                                // the channel column.
                                if (readData.ChannelNum > 1)
                                {
                                    row[DevSettingData.DeviceProperty.DG_CHANNEL.ToString()] = "1";    // 暫定 編集時に選択しているｃｈ番号を渡す
                                }
                                else  //暫定
                                {
                                    // A single-channel device gets "1" only when its ModelNo is
                                    // 86. Any other single-channel device leaves the channel cell
                                    // at dt's default value.
                                    if (readData.ModelNo == 86)
                                    {
                                        row[DevSettingData.DeviceProperty.DG_CHANNEL.ToString()] = "1";
                                    }
                                }
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DG_INFO_ON_DISP:
                            {
                                // Model number 86 reads the UC_3D info-on-display property instead
                                // of the common one.
                                if (readData.ModelNo != 86)
                                {
                                    timeprop = DevSettingData.DeviceProperty.DG_INFO_ON_DISP;
                                }
                                else
                                {
                                    timeprop = DevSettingData.DeviceProperty.UC_3D_INFO_ON_DISP;
                                }
                                // timeprop feeds both the value lookup and GetCellStyle, but the
                                // column keeps the DG_INFO_ON_DISP name. A ModelNo 86 row
                                // therefore shows UC_3D data and styling under the common column.
                                objVal = GetStrFromDevData(readData, timeprop, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DG_INFO_ON_DISP.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DG_INFO_ON_DISP.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, timeprop);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DG_REC_ON_DISP:
                            {
                                // The recording-on-display value has no model swap: value, column
                                // and style all use DG_REC_ON_DISP.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DG_REC_ON_DISP, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DG_REC_ON_DISP.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DG_REC_ON_DISP.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DG_REC_ON_DISP);
                                break;
                            }
                        // Motion-detect info follows the same model 86 swap, here to
                        // UC_3D_MOTION_DETECT_INFO_ON_DISP, with the common column name kept.
                        case (int)DevSettingData.DeviceProperty.AA_MOTION_DETECT_INFO_ON_DISP:
                            {
                                if (readData.ModelNo != 86)
                                {
                                    timeprop = DevSettingData.DeviceProperty.AA_MOTION_DETECT_INFO_ON_DISP;
                                }
                                else
                                {
                                    timeprop = DevSettingData.DeviceProperty.UC_3D_MOTION_DETECT_INFO_ON_DISP;
                                }
                                objVal = GetStrFromDevData(readData, timeprop, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_MOTION_DETECT_INFO_ON_DISP.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_MOTION_DETECT_INFO_ON_DISP.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, timeprop);
                                break;
                            }
                        // Video-loss info has no UC_3D counterpart, so value, column and style all
                        // come from AA_VIDEO_LOSS_INFO_ON_DISP for every model. dt needs that
                        // column and its _CellStyleInfo partner.
                        case (int)DevSettingData.DeviceProperty.AA_VIDEO_LOSS_INFO_ON_DISP:
                            {
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_VIDEO_LOSS_INFO_ON_DISP, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_VIDEO_LOSS_INFO_ON_DISP.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_VIDEO_LOSS_INFO_ON_DISP.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_VIDEO_LOSS_INFO_ON_DISP);
                                break;
                            }
                        // SD-fault info is read straight from its own property. GetStrFromDevData
                        // receives the optional word control, which is null when the caller left
                        // out that argument.
                        case (int)DevSettingData.DeviceProperty.AA_SD_FAULT_INFO_ON_DISP:
                            {
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_SD_FAULT_INFO_ON_DISP, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_SD_FAULT_INFO_ON_DISP.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_SD_FAULT_INFO_ON_DISP.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_SD_FAULT_INFO_ON_DISP);
                                break;
                            }
                        // The emergency-recording info cell is not gated by flag. Only the
                        // emergency alive-mail level and the information-image columns depend on
                        // the extension check.
                        case (int)DevSettingData.DeviceProperty.AA_EMERGENCY_R_INFO_ON_DISP:
                            {
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_EMERGENCY_R_INFO_ON_DISP, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_EMERGENCY_R_INFO_ON_DISP.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_EMERGENCY_R_INFO_ON_DISP.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_EMERGENCY_R_INFO_ON_DISP);
                                break;
                            }
                        // The object GetStrFromDevData returns is stored as is, so the column
                        // receives whatever type that method produces. GetCellStyle supplies the
                        // style for the same property.
                        case (int)DevSettingData.DeviceProperty.AA_SD_REMAIN_TIME_INFO_ON_DISP:
                            {
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_SD_REMAIN_TIME_INFO_ON_DISP, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_SD_REMAIN_TIME_INFO_ON_DISP.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_SD_REMAIN_TIME_INFO_ON_DISP.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_SD_REMAIN_TIME_INFO_ON_DISP);
                                break;
                            }
                        // SD-state info writes the common pair of cells: a value cell named after
                        // the property, and a style cell named after it with the _CellStyleInfo
                        // suffix.
                        case (int)DevSettingData.DeviceProperty.AA_SD_STATE_INFO_ON_DISP:
                            {
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_SD_STATE_INFO_ON_DISP, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_SD_STATE_INFO_ON_DISP.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_SD_STATE_INFO_ON_DISP.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_SD_STATE_INFO_ON_DISP);
                                break;
                            }
                        // Motion-detect-record info has no model 86 swap, although plain
                        // motion-detect info above has one. A ModelNo 86 device still reads
                        // AA_MOTION_DETECT_RECORD_INFO_ON_DISP.
                        case (int)DevSettingData.DeviceProperty.AA_MOTION_DETECT_RECORD_INFO_ON_DISP:
                            {
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_MOTION_DETECT_RECORD_INFO_ON_DISP, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_MOTION_DETECT_RECORD_INFO_ON_DISP.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_MOTION_DETECT_RECORD_INFO_ON_DISP.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_MOTION_DETECT_RECORD_INFO_ON_DISP);
                                break;
                            }
                        // AA_MOTION_DETECT is the setting column, separate from the motion-detect
                        // info column above. Each has its own value and style columns in dt.
                        case (int)DevSettingData.DeviceProperty.AA_MOTION_DETECT:
                            {
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_MOTION_DETECT, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_MOTION_DETECT.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_MOTION_DETECT.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_MOTION_DETECT);
                                break;
                            }
                        // Value and style come from AA_VIDEO_LOSS for every model, since this case
                        // checks no model number.
                        case (int)DevSettingData.DeviceProperty.AA_VIDEO_LOSS:
                            {
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_VIDEO_LOSS, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_VIDEO_LOSS.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_VIDEO_LOSS.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_VIDEO_LOSS);
                                break;
                            }
                        // Renaming this enum member would rename both DataTable columns this case
                        // writes, because their names come from the member's ToString.
                        case (int)DevSettingData.DeviceProperty.AA_SD_FAULT:
                            {
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_SD_FAULT, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_SD_FAULT.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_SD_FAULT.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_SD_FAULT);
                                break;
                            }
                        // Unlike the other settings, the raw value comes straight from the
                        // PropertyValue array, indexed by the enum's integer value, not through
                        // GetItemValue or GetStrFromDevData. PropertyValue must therefore be an
                        // object array long enough for that index.
                        case (int)DevSettingData.DeviceProperty.CMN_L_SUMMER_TIME_START:
                            {
                                objVal = ((object[])readData.PropertyValue)[(int)DevSettingData.DeviceProperty.CMN_L_SUMMER_TIME_START];
                                // Only a non-null value whose ToString is non-empty is converted.
                                // Otherwise the raw value, possibly null, goes to the cell
                                // unchanged.
                                if (objVal != null && objVal.ToString() != string.Empty)
                                {
                                    // The explicit cast throws InvalidCastException if the slot
                                    // holds anything other than a DayTimeInfo. So whenever the
                                    // slot has non-empty content, it must be that type.
                                    DayTimeInfo tmpSummerTimeStart = (DayTimeInfo)objVal;
                                    if(tmpSummerTimeStart != null)
                                    {
                                        // GetSummerTimeWord receives the word control, which may
                                        // be null here as elsewhere. Its result replaces the
                                        // DayTimeInfo in objVal, so the cell gets the word text,
                                        // not the structure.
                                        objVal = Utility.GetSummerTimeWord(objItemWordCtrl, tmpSummerTimeStart);
                                    }
                                }
                                row[DevSettingData.DeviceProperty.CMN_L_SUMMER_TIME_START.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_L_SUMMER_TIME_START.ToString(), "_CellStyleInfo");
                                // The style comes from the property itself, not from the converted
                                // text, so the look does not depend on how the date was worded.
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_L_SUMMER_TIME_START);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_L_SUMMER_TIME_END:
                            {
                                // This mirrors the start case: the same direct array read,
                                // DayTimeInfo conversion and raw fallback, applied to the
                                // summer-time end property.
                                objVal = ((object[])readData.PropertyValue)[(int)DevSettingData.DeviceProperty.CMN_L_SUMMER_TIME_END];
                                if (objVal != null && objVal.ToString() != string.Empty)
                                {
                                    DayTimeInfo tmpSummerTimeEnd = (DayTimeInfo)objVal;
                                    if (tmpSummerTimeEnd != null)
                                    {
                                        objVal = Utility.GetSummerTimeWord(objItemWordCtrl, tmpSummerTimeEnd);
                                    }
                                }
                                row[DevSettingData.DeviceProperty.CMN_L_SUMMER_TIME_END.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_L_SUMMER_TIME_END.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_L_SUMMER_TIME_END);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_EMERGENCY_RECORDING:
                            {
                                // The emergency-recording setting is filled for every device,
                                // whatever flag says. Only its alive-mail level is gated.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_EMERGENCY_RECORDING, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_EMERGENCY_RECORDING.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_EMERGENCY_RECORDING.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_EMERGENCY_RECORDING);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_SD_REMAIN_TIME:
                            {
                                // The SD remaining-time cell gets the object GetStrFromDevData
                                // returns, not the raw value held in the device data.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_SD_REMAIN_TIME, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_SD_REMAIN_TIME.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_SD_REMAIN_TIME.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_SD_REMAIN_TIME);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_SD_STATE:
                            {
                                // The SD state setting is separate from AA_SD_STATE_INFO_ON_DISP
                                // above; each has its own value and style columns.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_SD_STATE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_SD_STATE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_SD_STATE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_SD_STATE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_VIDEO_AGING:
                            {
                                // Model number 86 reads UC_3D_VIDEO_AGING instead. timeprop
                                // carries that choice to both the value lookup and GetCellStyle,
                                // while the column keeps the AA_VIDEO_AGING name.
                                if (readData.ModelNo != 86)
                                {
                                    timeprop = DevSettingData.DeviceProperty.AA_VIDEO_AGING;
                                }
                                else
                                {
                                    timeprop = DevSettingData.DeviceProperty.UC_3D_VIDEO_AGING;
                                }
                                objVal = GetStrFromDevData(readData, timeprop, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_VIDEO_AGING.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_VIDEO_AGING.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, timeprop);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_AUDIO:
                            {
                                // The audio setting swaps the same way, here to UC_3D_AUDIO. Any
                                // ModelNo other than 86 reads AA_AUDIO.
                                if (readData.ModelNo != 86)
                                {
                                    timeprop = DevSettingData.DeviceProperty.AA_AUDIO;
                                }
                                else
                                {
                                    timeprop = DevSettingData.DeviceProperty.UC_3D_AUDIO;
                                }
                                objVal = GetStrFromDevData(readData, timeprop, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_AUDIO.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_AUDIO.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, timeprop);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_LIGHTING_LEVEL:
                            {
                                // The lighting level has no model swap; one property supplies both
                                // value and style.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_LIGHTING_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_LIGHTING_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_LIGHTING_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_LIGHTING_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_CONTACT_SIGNAL_ALIVE_MAIL_MESSAGE_LEVEL:
                            {
                                // This is the first of the alive-mail message-level columns, and
                                // each reads its own property. Among them only the battery level
                                // swaps for model 86, and only the emergency level is gated by
                                // flag.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_CONTACT_SIGNAL_ALIVE_MAIL_MESSAGE_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_CONTACT_SIGNAL_ALIVE_MAIL_MESSAGE_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_CONTACT_SIGNAL_ALIVE_MAIL_MESSAGE_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_CONTACT_SIGNAL_ALIVE_MAIL_MESSAGE_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BATTERY_ALIVE_MAIL_MESSAGE_LEVEL:
                            {
                                // The battery alive-mail level swaps to
                                // UC_3D_BATTERY_ALIVE_MAIL_MESSAGE_LEVEL for model 86. It is the
                                // only alive-mail level in this method with such a swap.
                                if (readData.ModelNo != 86)
                                {
                                    timeprop = DevSettingData.DeviceProperty.AA_BATTERY_ALIVE_MAIL_MESSAGE_LEVEL;
                                }
                                else
                                {
                                    timeprop = DevSettingData.DeviceProperty.UC_3D_BATTERY_ALIVE_MAIL_MESSAGE_LEVEL;
                                }
                                objVal = GetStrFromDevData(readData, timeprop, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_BATTERY_ALIVE_MAIL_MESSAGE_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BATTERY_ALIVE_MAIL_MESSAGE_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, timeprop);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_MOTION_DETECT_ALIVE_MAIL_MESSAGE_LEVEL:
                            {
                                // The motion-detect alive-mail level has neither a model swap nor
                                // flag gating; value and style both use its own property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_MOTION_DETECT_ALIVE_MAIL_MESSAGE_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_MOTION_DETECT_ALIVE_MAIL_MESSAGE_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_MOTION_DETECT_ALIVE_MAIL_MESSAGE_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_MOTION_DETECT_ALIVE_MAIL_MESSAGE_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_VIDEO_LOSS_ALIVE_MAIL_MESSAGE_LEVEL:
                            {
                                // The video-loss alive-mail level reads its value and its style
                                // from the same property, under columns named after it.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_VIDEO_LOSS_ALIVE_MAIL_MESSAGE_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_VIDEO_LOSS_ALIVE_MAIL_MESSAGE_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_VIDEO_LOSS_ALIVE_MAIL_MESSAGE_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_VIDEO_LOSS_ALIVE_MAIL_MESSAGE_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_SD_FAULT_ALIVE_MAIL_MESSAGE_LEVEL:
                            {
                                // The SD-fault alive-mail level is filled the same way as its
                                // neighbours. dt needs both its value and _CellStyleInfo columns.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_SD_FAULT_ALIVE_MAIL_MESSAGE_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_SD_FAULT_ALIVE_MAIL_MESSAGE_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_SD_FAULT_ALIVE_MAIL_MESSAGE_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_SD_FAULT_ALIVE_MAIL_MESSAGE_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_EMERGENCY_R_ALIVE_MAIL_MESSAGE_LEVEL:
                            {
                                // This is the one alive-mail column tied to flag. An
                                // early-U-series device without a registered UH264ACT gets null
                                // here instead of its stored level.
                                if (flag)
                                {
                                    objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_EMERGENCY_R_ALIVE_MAIL_MESSAGE_LEVEL, objItemWordCtrl);
                                }
                                else
                                {
                                    // The null still goes into the cell, and the style below is
                                    // still set from GetCellStyle. The cell is blank but styled.
                                    objVal = null;
                                }
                                row[DevSettingData.DeviceProperty.AA_EMERGENCY_R_ALIVE_MAIL_MESSAGE_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_EMERGENCY_R_ALIVE_MAIL_MESSAGE_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_EMERGENCY_R_ALIVE_MAIL_MESSAGE_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_SD_REMAIN_TIME_ALIVE_MAIL_MESSAGE_LEVEL:
                            {
                                // The SD remaining-time alive-mail level has no gating and no
                                // model swap.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_SD_REMAIN_TIME_ALIVE_MAIL_MESSAGE_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_SD_REMAIN_TIME_ALIVE_MAIL_MESSAGE_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_SD_REMAIN_TIME_ALIVE_MAIL_MESSAGE_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_SD_REMAIN_TIME_ALIVE_MAIL_MESSAGE_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_SD_STATE_ALIVE_MAIL_MESSAGE_LEVEL:
                            {
                                // The SD-state alive-mail level is read through GetStrFromDevData
                                // with the same word control as every other setting column.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_SD_STATE_ALIVE_MAIL_MESSAGE_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_SD_STATE_ALIVE_MAIL_MESSAGE_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_SD_STATE_ALIVE_MAIL_MESSAGE_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_SD_STATE_ALIVE_MAIL_MESSAGE_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_MOTION_DETECT_RECORD_ALIVE_MAIL_MESSAGE_LEVEL:
                            {
                                // The motion-detect-record alive-mail level takes both value and
                                // style from its own property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_MOTION_DETECT_RECORD_ALIVE_MAIL_MESSAGE_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_MOTION_DETECT_RECORD_ALIVE_MAIL_MESSAGE_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_MOTION_DETECT_RECORD_ALIVE_MAIL_MESSAGE_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_MOTION_DETECT_RECORD_ALIVE_MAIL_MESSAGE_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_VIDEO_AGING_ALIVE_MAIL_MESSAGE_LEVEL:
                            {
                                // The video-aging alive-mail level does not swap for model 86,
                                // even though the AA_VIDEO_AGING setting does.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_VIDEO_AGING_ALIVE_MAIL_MESSAGE_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_VIDEO_AGING_ALIVE_MAIL_MESSAGE_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_VIDEO_AGING_ALIVE_MAIL_MESSAGE_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_VIDEO_AGING_ALIVE_MAIL_MESSAGE_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_BW_MODE:
                            {
                                // Unlike most cases, the value comes from GetBandwidthValue, which
                                // also receives the channel-level property BW_BW_MODE_CH. The
                                // style still comes only from BW_BW_MODE.
                                objVal = GetBandwidthValue(readData, objItemWordCtrl, DevSettingData.DeviceProperty.BW_BW_MODE, DevSettingData.DeviceProperty.BW_BW_MODE_CH);
                                row[DevSettingData.DeviceProperty.BW_BW_MODE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_BW_MODE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_BW_MODE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_RESERVE_COMPENSATION:
                            {
                                // The base reserve-compensation value goes through
                                // GetStrFromDevData. Its X3 variant instead goes through
                                // GetBandwidthValue with a channel property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_RESERVE_COMPENSATION, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_RESERVE_COMPENSATION.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_RESERVE_COMPENSATION.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_RESERVE_COMPENSATION);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_THROUGHPUT_CONTROL:
                            {
                                // The throughput-control value and style both come from
                                // BW_THROUGHPUT_CONTROL; the X3 and S3 variants further down read
                                // their own properties.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_THROUGHPUT_CONTROL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_THROUGHPUT_CONTROL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_THROUGHPUT_CONTROL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_THROUGHPUT_CONTROL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_IMAGE_STORAGE:
                            {
                                // The image-storage setting follows the common pattern: a value
                                // from GetStrFromDevData and a style from GetCellStyle under the
                                // enum-named columns.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_IMAGE_STORAGE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_IMAGE_STORAGE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_IMAGE_STORAGE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_IMAGE_STORAGE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_BASE_STORAGE_PERIOD:
                            {
                                // The base storage period has no model swap. Only the sub storage
                                // period, a few cases below, switches to a UC_3D property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_BASE_STORAGE_PERIOD, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_BASE_STORAGE_PERIOD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_BASE_STORAGE_PERIOD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_BASE_STORAGE_PERIOD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_BASE_STORAGE_TRIGGER:
                            {
                                // The base storage trigger is read from its own property for every
                                // model.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_BASE_STORAGE_TRIGGER, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_BASE_STORAGE_TRIGGER.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_BASE_STORAGE_TRIGGER.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_BASE_STORAGE_TRIGGER);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_SUB_STORAGE_PERIOD:
                            {
                                // Model number 86 reads UC_3D_SUB_STORAGE_PERIOD instead, for both
                                // value and style. The column keeps the BW_SUB_STORAGE_PERIOD
                                // name.
                                if (readData.ModelNo != 86)
                                {
                                    timeprop = DevSettingData.DeviceProperty.BW_SUB_STORAGE_PERIOD;
                                }
                                else
                                {
                                    timeprop = DevSettingData.DeviceProperty.UC_3D_SUB_STORAGE_PERIOD;
                                }
                                objVal = GetStrFromDevData(readData, timeprop, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_SUB_STORAGE_PERIOD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_SUB_STORAGE_PERIOD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, timeprop);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_IMAGE_QUALITY:
                            {
                                // Image quality swaps to UC_3D_IMAGE_QUALITY for model 86. Other
                                // models read BW_IMAGE_QUALITY.
                                if (readData.ModelNo != 86)
                                {
                                    timeprop = DevSettingData.DeviceProperty.BW_IMAGE_QUALITY;
                                }
                                else
                                {
                                    timeprop = DevSettingData.DeviceProperty.UC_3D_IMAGE_QUALITY;
                                }
                                objVal = GetStrFromDevData(readData, timeprop, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_IMAGE_QUALITY.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_IMAGE_QUALITY.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, timeprop);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_IMAGE_SIZE:
                            {
                                // Image size swaps to UC_3D_IMAGE_SIZE for model 86, with the
                                // column named after BW_IMAGE_SIZE either way.
                                if (readData.ModelNo != 86)
                                {
                                    timeprop = DevSettingData.DeviceProperty.BW_IMAGE_SIZE;
                                }
                                else
                                {
                                    timeprop = DevSettingData.DeviceProperty.UC_3D_IMAGE_SIZE;
                                }
                                objVal = GetStrFromDevData(readData, timeprop, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_IMAGE_SIZE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_IMAGE_SIZE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, timeprop);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_FRAMERATE:
                            {
                                // The frame rate swaps to UC_3D_FRAMERATE for model 86. It is the
                                // last of the bandwidth settings that switch property by model.
                                if (readData.ModelNo != 86)
                                {
                                    timeprop = DevSettingData.DeviceProperty.BW_FRAMERATE;
                                }
                                else
                                {
                                    timeprop = DevSettingData.DeviceProperty.UC_3D_FRAMERATE;
                                }
                                objVal = GetStrFromDevData(readData, timeprop, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_FRAMERATE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_FRAMERATE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, timeprop);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_DNN_FILTER_MODE:
                            {
                                // The DNN filter mode has no model swap; value and style use
                                // BW_DNN_FILTER_MODE.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_DNN_FILTER_MODE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_DNN_FILTER_MODE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_DNN_FILTER_MODE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_DNN_FILTER_MODE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_AUDIO_ALIVE_MAIL_MESSAGE_LEVEL:
                            {
                                // The audio alive-mail level does not swap for model 86, even
                                // though the AA_AUDIO setting does.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_AUDIO_ALIVE_MAIL_MESSAGE_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_AUDIO_ALIVE_MAIL_MESSAGE_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_AUDIO_ALIVE_MAIL_MESSAGE_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_AUDIO_ALIVE_MAIL_MESSAGE_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_INFORMATION_IMAGE:
                            {
                                // The base information-image column is gated by flag: an
                                // early-U-series device without a registered UH264ACT gets null.
                                if (flag)
                                {
                                    objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_INFORMATION_IMAGE, objItemWordCtrl);
                                }
                                else
                                {
                                    objVal = null;
                                }
                                // Whatever flag decided, the value cell and the style cell are
                                // both written, so the columns exist for every row.
                                row[DevSettingData.DeviceProperty.BW_INFORMATION_IMAGE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_INFORMATION_IMAGE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_INFORMATION_IMAGE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_EMERGENCY_BANDWIDTH_LIMIT:
                            {
                                // The emergency bandwidth limit is read through GetStrFromDevData;
                                // its base-emergency bandwidth counterpart further down uses
                                // GetBandwidthValue instead.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_EMERGENCY_BANDWIDTH_LIMIT, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_EMERGENCY_BANDWIDTH_LIMIT.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_EMERGENCY_BANDWIDTH_LIMIT.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_EMERGENCY_BANDWIDTH_LIMIT);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_QUALITY:
                            {
                                // The base emergency quality has value and style from the same
                                // property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_QUALITY, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_QUALITY.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_QUALITY.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_QUALITY);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_SIZE:
                            {
                                // The base emergency size has the same layout as the quality
                                // column above, with its own pair of columns.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_SIZE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_SIZE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_SIZE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_SIZE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_FRAMERATE:
                            {
                                // The base emergency frame rate is the last of the base emergency
                                // trio; its X3 and S3 forms follow later.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_FRAMERATE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_FRAMERATE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_FRAMERATE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_FRAMERATE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_RESERVE_COMPENSATION_X3:
                            {
                                // The X3 reserve compensation uses GetBandwidthValue with its own
                                // channel property, BW_RESERVE_COMPENSATION_X3_CH. The style comes
                                // only from the non-channel property.
                                objVal = GetBandwidthValue(readData, objItemWordCtrl, DevSettingData.DeviceProperty.BW_RESERVE_COMPENSATION_X3, DevSettingData.DeviceProperty.BW_RESERVE_COMPENSATION_X3_CH);
                                row[DevSettingData.DeviceProperty.BW_RESERVE_COMPENSATION_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_RESERVE_COMPENSATION_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_RESERVE_COMPENSATION_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_THROUGHPUT_CONTROL_X3:
                            {
                                // The X3 throughput control reads BW_THROUGHPUT_CONTROL_X3
                                // directly, with no channel property and no model swap.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_THROUGHPUT_CONTROL_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_THROUGHPUT_CONTROL_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_THROUGHPUT_CONTROL_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_THROUGHPUT_CONTROL_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_IMAGE_STORAGE_X3:
                            {
                                // The X3 image storage follows the common pattern under its own
                                // enum-named columns.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_IMAGE_STORAGE_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_IMAGE_STORAGE_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_IMAGE_STORAGE_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_IMAGE_STORAGE_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_BASE_STORAGE_PERIOD_X3:
                            {
                                // The X3 base storage period is read from its own property and
                                // never from the base BW_BASE_STORAGE_PERIOD.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_BASE_STORAGE_PERIOD_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_BASE_STORAGE_PERIOD_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_BASE_STORAGE_PERIOD_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_BASE_STORAGE_PERIOD_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_BASE_STORAGE_TRIGGER_X3:
                            {
                                // The X3 base storage trigger has the same layout as the base
                                // trigger column.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_BASE_STORAGE_TRIGGER_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_BASE_STORAGE_TRIGGER_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_BASE_STORAGE_TRIGGER_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_BASE_STORAGE_TRIGGER_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_SUB_STORAGE_PERIOD_X3:
                            {
                                // The X3 sub storage period has no model 86 swap, unlike the base
                                // BW_SUB_STORAGE_PERIOD.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_SUB_STORAGE_PERIOD_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_SUB_STORAGE_PERIOD_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_SUB_STORAGE_PERIOD_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_SUB_STORAGE_PERIOD_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_IMAGE_QUALITY_X3:
                            {
                                // The X3 image quality is read straight from BW_IMAGE_QUALITY_X3
                                // for every model.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_IMAGE_QUALITY_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_IMAGE_QUALITY_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_IMAGE_QUALITY_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_IMAGE_QUALITY_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_IMAGE_SIZE_X3:
                            {
                                // The X3 image size has no UC_3D alternative; value and style
                                // share the property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_IMAGE_SIZE_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_IMAGE_SIZE_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_IMAGE_SIZE_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_IMAGE_SIZE_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_FRAMERATE_X3:
                            {
                                // The X3 frame rate is read from its own property; the model swap
                                // applies only to the base frame rate.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_FRAMERATE_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_FRAMERATE_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_FRAMERATE_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_FRAMERATE_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_DNN_FILTER_MODE_X3:
                            {
                                // The X3 DNN filter mode writes its value and style columns named
                                // after BW_DNN_FILTER_MODE_X3.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_DNN_FILTER_MODE_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_DNN_FILTER_MODE_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_DNN_FILTER_MODE_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_DNN_FILTER_MODE_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_EMERGENCY_BANDWIDTH_LIMIT_X3:
                            {
                                // The X3 emergency bandwidth limit goes through GetStrFromDevData
                                // like the base limit.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_EMERGENCY_BANDWIDTH_LIMIT_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_EMERGENCY_BANDWIDTH_LIMIT_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_EMERGENCY_BANDWIDTH_LIMIT_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_EMERGENCY_BANDWIDTH_LIMIT_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_QUALITY_X3:
                            {
                                // The X3 base emergency quality follows the base quality column's
                                // pattern under X3 names.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_QUALITY_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_QUALITY_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_QUALITY_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_QUALITY_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_INFORMATION_IMAGE_X3:
                            {
                                // The X3 information image is gated by the same flag as the base
                                // column. A blanked device gets null but is still styled.
                                if (flag)
                                {
                                    objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_INFORMATION_IMAGE_X3, objItemWordCtrl);
                                }
                                else
                                {
                                    objVal = null;
                                }
                                row[DevSettingData.DeviceProperty.BW_INFORMATION_IMAGE_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_INFORMATION_IMAGE_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_INFORMATION_IMAGE_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_SIZE_X3:
                            {
                                // The X3 base emergency size is read from its own property with no
                                // gating.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_SIZE_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_SIZE_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_SIZE_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_SIZE_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_FRAMERATE_X3:
                            {
                                // The X3 base emergency frame rate has value and style from the
                                // same property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_FRAMERATE_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_FRAMERATE_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_FRAMERATE_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_FRAMERATE_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BASE_STORAGE_PERIOD_EMG_X3:
                            {
                                // The emergency storage period for X3 is kept apart from the
                                // non-emergency X3 storage period above.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_BASE_STORAGE_PERIOD_EMG_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_BASE_STORAGE_PERIOD_EMG_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BASE_STORAGE_PERIOD_EMG_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_BASE_STORAGE_PERIOD_EMG_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BASE_STORAGE_TRIGGER_EMG_X3:
                            {
                                // The emergency storage trigger for X3 has the same layout as its
                                // period column.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_BASE_STORAGE_TRIGGER_EMG_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_BASE_STORAGE_TRIGGER_EMG_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BASE_STORAGE_TRIGGER_EMG_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_BASE_STORAGE_TRIGGER_EMG_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_IMAGE_QUALITY_S3:
                            {
                                // In the S3 family, image quality is the column that goes through
                                // GetBandwidthValue, together with BW_IMAGE_QUALITY_S3_CH. In the
                                // base and X3 families it is the mode and the reserve compensation
                                // that do.
                                objVal = GetBandwidthValue(readData, objItemWordCtrl, DevSettingData.DeviceProperty.BW_IMAGE_QUALITY_S3, DevSettingData.DeviceProperty.BW_IMAGE_QUALITY_S3_CH);
                                row[DevSettingData.DeviceProperty.BW_IMAGE_QUALITY_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_IMAGE_QUALITY_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_IMAGE_QUALITY_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_RESERVE_COMPENSATION_S3:
                            {
                                // The S3 reserve compensation uses GetStrFromDevData, unlike the
                                // X3 form, which uses GetBandwidthValue.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_RESERVE_COMPENSATION_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_RESERVE_COMPENSATION_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_RESERVE_COMPENSATION_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_RESERVE_COMPENSATION_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_THROUGHPUT_CONTROL_S3:
                            {
                                // The S3 throughput control is read from its own property for
                                // value and style.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_THROUGHPUT_CONTROL_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_THROUGHPUT_CONTROL_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_THROUGHPUT_CONTROL_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_THROUGHPUT_CONTROL_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_IMAGE_STORAGE_S3:
                            {
                                // The S3 image storage follows the common pattern with S3-named
                                // columns.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_IMAGE_STORAGE_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_IMAGE_STORAGE_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_IMAGE_STORAGE_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_IMAGE_STORAGE_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_BASE_STORAGE_PERIOD_S3:
                            {
                                // The S3 base storage period has no model swap.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_BASE_STORAGE_PERIOD_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_BASE_STORAGE_PERIOD_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_BASE_STORAGE_PERIOD_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_BASE_STORAGE_PERIOD_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_BASE_STORAGE_TRIGGER_S3:
                            {
                                // The S3 base storage trigger is read from
                                // BW_BASE_STORAGE_TRIGGER_S3.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_BASE_STORAGE_TRIGGER_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_BASE_STORAGE_TRIGGER_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_BASE_STORAGE_TRIGGER_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_BASE_STORAGE_TRIGGER_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_SUB_STORAGE_PERIOD_S3:
                            {
                                // The S3 sub storage period is read directly; only the base sub
                                // storage period swaps for model 86.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_SUB_STORAGE_PERIOD_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_SUB_STORAGE_PERIOD_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_SUB_STORAGE_PERIOD_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_SUB_STORAGE_PERIOD_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_IMAGE_SIZE_S3:
                            {
                                // The S3 image size has value and style from the same property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_IMAGE_SIZE_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_IMAGE_SIZE_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_IMAGE_SIZE_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_IMAGE_SIZE_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_FRAMERATE_S3:
                            {
                                // The S3 frame rate is read from its own property for every model.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_FRAMERATE_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_FRAMERATE_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_FRAMERATE_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_FRAMERATE_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_DNN_FILTER_MODE_S3:
                            {
                                // The S3 DNN filter mode writes the usual value and style pair.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_DNN_FILTER_MODE_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_DNN_FILTER_MODE_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_DNN_FILTER_MODE_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_DNN_FILTER_MODE_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_EMERGENCY_BANDWIDTH_LIMIT_S3:
                            {
                                // The S3 emergency bandwidth limit goes through GetStrFromDevData
                                // like the base and X3 limits.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_EMERGENCY_BANDWIDTH_LIMIT_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_EMERGENCY_BANDWIDTH_LIMIT_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_EMERGENCY_BANDWIDTH_LIMIT_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_EMERGENCY_BANDWIDTH_LIMIT_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_QUALITY_S3:
                            {
                                // The S3 base emergency quality is read directly and not through
                                // GetBandwidthValue.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_QUALITY_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_QUALITY_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_QUALITY_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_QUALITY_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_INFORMATION_IMAGE_S3:
                            {
                                // The S3 information image is the third flag-gated
                                // information-image column; the rule matches the base and X3
                                // forms.
                                if (flag)
                                {
                                    objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_INFORMATION_IMAGE_S3, objItemWordCtrl);
                                }
                                else
                                {
                                    objVal = null;
                                }
                                row[DevSettingData.DeviceProperty.BW_INFORMATION_IMAGE_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_INFORMATION_IMAGE_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_INFORMATION_IMAGE_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_SIZE_S3:
                            {
                                // The S3 base emergency size is read from its own property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_SIZE_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_SIZE_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_SIZE_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_SIZE_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_FRAMERATE_S3:
                            {
                                // The S3 base emergency frame rate has the same layout as the
                                // other emergency columns.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_FRAMERATE_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_FRAMERATE_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_FRAMERATE_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_FRAMERATE_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BASE_STORAGE_PERIOD_EMG_S3:
                            {
                                // The S3 emergency storage period is read from
                                // AA_BASE_STORAGE_PERIOD_EMG_S3.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_BASE_STORAGE_PERIOD_EMG_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_BASE_STORAGE_PERIOD_EMG_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BASE_STORAGE_PERIOD_EMG_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_BASE_STORAGE_PERIOD_EMG_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BASE_STORAGE_TRIGGER_EMG_S3:
                            {
                                // The S3 emergency storage trigger is the last column of the S3
                                // family.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_BASE_STORAGE_TRIGGER_EMG_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_BASE_STORAGE_TRIGGER_EMG_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BASE_STORAGE_TRIGGER_EMG_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_BASE_STORAGE_TRIGGER_EMG_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_BANDWIDTH:
                            {
                                // The base emergency bandwidth uses GetBandwidthValue with the
                                // channel property AA_BASE_EMERGENCY_BW_CH. The style comes from
                                // the non-channel property only.
                                objVal = GetBandwidthValue(readData, objItemWordCtrl, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_BANDWIDTH, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_BW_CH);
                                row[DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_BANDWIDTH.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_BANDWIDTH.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_BASE_EMERGENCY_BANDWIDTH);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BASE_STORAGE_PERIOD_EMG:
                            {
                                // The base emergency storage period goes through
                                // GetStrFromDevData; the X3 and S3 forms appear above.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_BASE_STORAGE_PERIOD_EMG, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_BASE_STORAGE_PERIOD_EMG.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BASE_STORAGE_PERIOD_EMG.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_BASE_STORAGE_PERIOD_EMG);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_BASE_STORAGE_TRIGGER_EMG:
                            {
                                // The base emergency storage trigger has value and style from the
                                // same property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_BASE_STORAGE_TRIGGER_EMG, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_BASE_STORAGE_TRIGGER_EMG.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_BASE_STORAGE_TRIGGER_EMG.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_BASE_STORAGE_TRIGGER_EMG);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_VIDEO_AGING_THRESHOLD:
                            {
                                // The video-aging threshold has no model swap, although the
                                // video-aging setting has one.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_VIDEO_AGING_THRESHOLD, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_VIDEO_AGING_THRESHOLD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_VIDEO_AGING_THRESHOLD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_VIDEO_AGING_THRESHOLD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_VIDEO_AGING_THRESHOLD_X3:
                            {
                                // The X3 video-aging threshold is read from its own property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_VIDEO_AGING_THRESHOLD_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_VIDEO_AGING_THRESHOLD_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_VIDEO_AGING_THRESHOLD_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_VIDEO_AGING_THRESHOLD_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_VIDEO_AGING_THRESHOLD_S3:
                            {
                                // The S3 video-aging threshold has the same layout as the base and
                                // X3 thresholds.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_VIDEO_AGING_THRESHOLD_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_VIDEO_AGING_THRESHOLD_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_VIDEO_AGING_THRESHOLD_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_VIDEO_AGING_THRESHOLD_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_CONTACT_CL_NAME:
                            {
                                // The contact name is read through GetStrFromDevData like the
                                // numeric settings, so the cell holds whatever that method returns
                                // for a text property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_CONTACT_CL_NAME, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_CONTACT_CL_NAME.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_CONTACT_CL_NAME.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_CONTACT_CL_NAME);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_EMAIL:
                            {
                                // The contact event e-mail column takes both its value and its
                                // style from AA_CONTACT_CL_EVENT_EMAIL.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_EMAIL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_EMAIL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_EMAIL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_EMAIL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_TARGET_EMAIL:
                            {
                                // The event target e-mail column is filled the same way under its
                                // own enum-named columns.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_TARGET_EMAIL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_TARGET_EMAIL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_TARGET_EMAIL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_TARGET_EMAIL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_EMAIL_TITLE:
                            {
                                // The event e-mail title is read from its property for value and
                                // style.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_EMAIL_TITLE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_EMAIL_TITLE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_EMAIL_TITLE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_EMAIL_TITLE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_EMAIL_BODY:
                            {
                                // The event e-mail body is the last of the contact e-mail columns
                                // for the base family.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_EMAIL_BODY, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_EMAIL_BODY.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_EMAIL_BODY.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_CONTACT_CL_EVENT_EMAIL_BODY);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_CONTACT_CL_NAME_X3:
                            {
                                // The X3 contact name is read from its own property and not from
                                // the base contact name.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_CONTACT_CL_NAME_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_CONTACT_CL_NAME_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_CONTACT_CL_NAME_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_CONTACT_CL_NAME_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_CONTACT_CL_NAME_S3:
                            {
                                // The S3 contact name has the same layout as the base and X3
                                // names.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_CONTACT_CL_NAME_S3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_CONTACT_CL_NAME_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_CONTACT_CL_NAME_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_CONTACT_CL_NAME_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_MOTION_DETECT_SNAP:
                            {
                                // The motion-detect snapshot column writes its value and style
                                // pair.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_MOTION_DETECT_SNAP, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_MOTION_DETECT_SNAP.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_MOTION_DETECT_SNAP.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_MOTION_DETECT_SNAP);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_AUDIO_DETECT_SNAP:
                            {
                                // The audio-detect snapshot column writes its value and style
                                // pair, independent of the motion snapshot.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_AUDIO_DETECT_SNAP, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.AA_AUDIO_DETECT_SNAP.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_AUDIO_DETECT_SNAP.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_AUDIO_DETECT_SNAP);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.BW_BW_MODE_X3:
                            {
                                // Unlike BW_BW_MODE, the X3 mode goes through GetStrFromDevData
                                // and passes no channel property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.BW_BW_MODE_X3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.BW_BW_MODE_X3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.BW_BW_MODE_X3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.BW_BW_MODE_X3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_HW_RESOLUTION:
                            {
                                // The hardware resolution setting has value and style from the
                                // same property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_HW_RESOLUTION, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_HW_RESOLUTION.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_HW_RESOLUTION.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_HW_RESOLUTION);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_BLC:
                            {
                                // The DC_BLC column is filled like the other image settings; dt
                                // needs DC_BLC and DC_BLC_CellStyleInfo.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_BLC, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_BLC.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_BLC.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_BLC);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_HW_GAIN:
                            {
                                // The HW_HW_GAIN value is read through the word control; its style
                                // comes from the same property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_HW_GAIN, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_HW_GAIN.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_HW_GAIN.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_HW_GAIN);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_2DMODE:
                            {
                                // The HW_2DMODE column writes the usual value and style pair.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_2DMODE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_2DMODE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_2DMODE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_2DMODE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_AES:
                            {
                                // The DC_AES value comes from GetStrFromDevData, the style from
                                // GetCellStyle.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_AES, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_AES.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_AES.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_AES);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_HW_CONT:
                            {
                                // HW_HW_CONT is read from its own property for both cells.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_HW_CONT, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_HW_CONT.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_HW_CONT.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_HW_CONT);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_IRCUT_ADJ:
                            {
                                // CL_IRCUT_ADJ follows the common pattern with enum-named columns.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_IRCUT_ADJ, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_IRCUT_ADJ.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_IRCUT_ADJ.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_IRCUT_ADJ);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_2DNR:
                            {
                                // HW_2DNR value and style; the related gain and boost columns
                                // follow separately.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_2DNR, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_2DNR.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_2DNR.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_2DNR);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_3DMODE:
                            {
                                // HW_3DMODE is filled like HW_2DMODE but from its own property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_3DMODE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_3DMODE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_3DMODE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_3DMODE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_CL_MODE:
                            {
                                // CL_CL_MODE writes the value and style pair named after the
                                // member.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_CL_MODE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_CL_MODE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_CL_MODE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_CL_MODE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_3DNR:
                            {
                                // HW_3DNR value and style; its gain column comes later.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_3DNR, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_3DNR.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_3DNR.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_3DNR);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR:
                            {
                                // HW_OBJECT_CONTOUR is the base column of the object-contour
                                // group. The level, colour, clip, range, gain and I-level columns
                                // each read their own property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_AGC_LOW:
                            {
                                // CL_AGC_LOW is read from its property; CL_AGC_HIGH is a separate
                                // case below.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_AGC_LOW, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_AGC_LOW.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_AGC_LOW.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_AGC_LOW);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_2DNR_GAIN:
                            {
                                // HW_2DNR_GAIN has value and style from the same property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_2DNR_GAIN, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_2DNR_GAIN.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_2DNR_GAIN.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_2DNR_GAIN);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_BOOST:
                            {
                                // HW_BOOST follows the common pattern.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_BOOST, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_BOOST.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_BOOST.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_BOOST);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_3DNR_GAIN:
                            {
                                // HW_3DNR_GAIN has value and style from its own property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_3DNR_GAIN, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_3DNR_GAIN.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_3DNR_GAIN.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_3DNR_GAIN);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_AGC_HIGH:
                            {
                                // CL_AGC_HIGH pairs with CL_AGC_LOW above; each column is
                                // independent.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_AGC_HIGH, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_AGC_HIGH.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_AGC_HIGH.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_AGC_HIGH);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_WB_MODE:
                            {
                                // CL_WB_MODE writes the usual pair. The manual R and B values are
                                // their own columns.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_WB_MODE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_WB_MODE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_WB_MODE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_WB_MODE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_WB_R_MANUAL:
                            {
                                // CL_WB_R_MANUAL is read through GetStrFromDevData like the mode
                                // column.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_WB_R_MANUAL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_WB_R_MANUAL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_WB_R_MANUAL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_WB_R_MANUAL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_WB_B_MANUAL:
                            {
                                // CL_WB_B_MANUAL has the same layout as the R manual value.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_WB_B_MANUAL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_WB_B_MANUAL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_WB_B_MANUAL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_WB_B_MANUAL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_2DNR_BOOST:
                            {
                                // HW_2DNR_BOOST has value and style from its own property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_2DNR_BOOST, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_2DNR_BOOST.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_2DNR_BOOST.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_2DNR_BOOST);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_IMPROVED:
                            {
                                // HW_OBJECT_CONTOUR_IMPROVED follows the common pattern.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_IMPROVED, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_IMPROVED.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_IMPROVED.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_IMPROVED);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_WB_SENSITIVITY:
                            {
                                // CL_WB_SENSITIVITY writes the value and style pair.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_WB_SENSITIVITY, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_WB_SENSITIVITY.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_WB_SENSITIVITY.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_WB_SENSITIVITY);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_WDR_ADJ:
                            {
                                // HW_WDR_ADJ is separate from the HW_WDR column below.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_WDR_ADJ, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_WDR_ADJ.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_WDR_ADJ.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_WDR_ADJ);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_LEVEL:
                            {
                                // HW_OBJECT_CONTOUR_LEVEL is read from its own property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_MCTF:
                            {
                                // DC_MCTF value and style; DC_MCTF_LEVEL is a separate case.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_MCTF,  objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_MCTF.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_MCTF.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_MCTF);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_WDR:
                            {
                                // HW_WDR writes the usual pair named after the member.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_WDR,  objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_WDR.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_WDR.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_WDR);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR:
                            {
                                // HW_OBJECT_CONTOUR_COLOR is the colour column; the per-colour
                                // columns further down are filled separately.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_CLIP_LEVEL:
                            {
                                // HW_OBJECT_CONTOUR_CLIP_LEVEL has value and style from the same
                                // property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_CLIP_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_CLIP_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_CLIP_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_CLIP_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_DIS:
                            {
                                // DC_DIS follows the common pattern.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_DIS,  objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_DIS.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_DIS.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_DIS);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_WEVA:
                            {
                                // DC_WEVA is read through GetStrFromDevData.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_WEVA,  objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_WEVA.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_WEVA.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_WEVA);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_FLK:
                            {
                                // DC_FLK is independent of the 12FLK and 467FLK groups below.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_FLK,  objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_FLK.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_FLK.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_FLK);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_VERTICAL_CONTOUR:
                            {
                                // HW_VERTICAL_CONTOUR pairs with HW_HORIZONTAL_CONTOUR further
                                // down.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_VERTICAL_CONTOUR,  objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_VERTICAL_CONTOUR.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_VERTICAL_CONTOUR.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_VERTICAL_CONTOUR);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_RANGE:
                            {
                                // HW_OBJECT_CONTOUR_RANGE writes its value and style pair.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_RANGE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_RANGE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_RANGE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_RANGE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_MDR:
                            {
                                // DC_MDR follows the common pattern.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_MDR, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_MDR.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_MDR.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_MDR);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_VI_MODE:
                            {
                                // DC_VI_MODE has value and style from the same property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_VI_MODE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_VI_MODE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_VI_MODE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_VI_MODE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_HORIZONTAL_CONTOUR:
                            {
                                // HW_HORIZONTAL_CONTOUR is filled like the vertical contour
                                // column.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_HORIZONTAL_CONTOUR, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_HORIZONTAL_CONTOUR.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_HORIZONTAL_CONTOUR.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_HORIZONTAL_CONTOUR);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_GAIN:
                            {
                                // HW_OBJECT_CONTOUR_GAIN is read from its own property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_GAIN, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_GAIN.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_GAIN.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_GAIN);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_MCTF_LEVEL:
                            {
                                // DC_MCTF_LEVEL is kept separate from DC_MCTF.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_MCTF_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_MCTF_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_MCTF_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_MCTF_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_I_LEVEL:
                            {
                                // HW_OBJECT_CONTOUR_I_LEVEL writes the usual pair.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_I_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_I_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_I_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_I_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_SELECT:
                            {
                                // HW_OBJECT_CONTOUR_COLOR_SELECT comes before the individual
                                // colour columns but is its own property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_SELECT, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_SELECT.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_SELECT.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_SELECT);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_WHITE:
                            {
                                // The white colour column is read from
                                // HW_OBJECT_CONTOUR_COLOR_WHITE.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_WHITE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_WHITE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_WHITE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_WHITE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_BLUE:
                            {
                                // The blue colour column has the same layout as white.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_BLUE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_BLUE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_BLUE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_BLUE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_RED:
                            {
                                // The red colour column follows the same pattern.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_RED, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_RED.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_RED.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_RED);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_LOW_ILLUMINATION:
                            {
                                // CL_LOW_ILLUMINATION sits between the colour columns in the
                                // switch, but the switch order does not affect output; _colIDList
                                // order does.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_LOW_ILLUMINATION, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_LOW_ILLUMINATION.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_LOW_ILLUMINATION.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_LOW_ILLUMINATION);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_YELLOW:
                            {
                                // The yellow colour column is read from its own property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_YELLOW, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_YELLOW.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_YELLOW.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_YELLOW);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_GREEN:
                            {
                                // The green colour column is the last of the object-contour
                                // colours.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_GREEN, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_GREEN.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_GREEN.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_OBJECT_CONTOUR_COLOR_GREEN);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_CDS_MAX_GAIN:
                            {
                                // CL_CDS_MAX_GAIN has value and style from the same property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_CDS_MAX_GAIN, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_CDS_MAX_GAIN.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_CDS_MAX_GAIN.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_CDS_MAX_GAIN);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_SHUTTER:
                            {
                                // CL_SHUTTER is separate from the min and max shutter columns.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_SHUTTER, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_SHUTTER.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_SHUTTER.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_SHUTTER);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_NIGHT_SD:
                            {
                                // CL_NIGHT_SD follows the common pattern.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_NIGHT_SD, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_NIGHT_SD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_NIGHT_SD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_NIGHT_SD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_SHARPNESS:
                            {
                                // CL_SHARPNESS is separate from HW_SHARPNESS and DC_SHARPNESS,
                                // which are their own cases.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_SHARPNESS, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_SHARPNESS.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_SHARPNESS.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_SHARPNESS);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_MIN_SHUTTER:
                            {
                                // CL_MIN_SHUTTER; the CL_MIN_SHUTTER2 column further down reads a
                                // different property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_MIN_SHUTTER, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_MIN_SHUTTER.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_MIN_SHUTTER.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_MIN_SHUTTER);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_MAX_SHUTTER:
                            {
                                // CL_MAX_SHUTTER; its second form, CL_MAX_SHUTTER2, is a separate
                                // case.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_MAX_SHUTTER, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_MAX_SHUTTER.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_MAX_SHUTTER.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_MAX_SHUTTER);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_12FLK_ENABLE:
                            {
                                // This is the first of the DC_12FLK group. Enable, ash, tilt and
                                // zoom each read their own property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_12FLK_ENABLE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_12FLK_ENABLE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_12FLK_ENABLE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_12FLK_ENABLE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_12FLK_ASH:
                            {
                                // DC_12FLK_ASH has value and style from the same property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_12FLK_ASH, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_12FLK_ASH.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_12FLK_ASH.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_12FLK_ASH);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_12FLK_TILT:
                            {
                                // DC_12FLK_TILT follows the group's layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_12FLK_TILT, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_12FLK_TILT.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_12FLK_TILT.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_12FLK_TILT);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_12FLK_ZOOM:
                            {
                                // DC_12FLK_ZOOM is the last of the 12FLK group.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_12FLK_ZOOM, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_12FLK_ZOOM.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_12FLK_ZOOM.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_12FLK_ZOOM);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_GAIN:
                            {
                                // DC_GAIN writes the usual pair.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_GAIN, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_GAIN.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_GAIN.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_GAIN);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_CONTRAST_WITH_ATMOSPHEREPERSPECTIVE:
                            {
                                // This contrast variant is read from its own long-named property;
                                // the enum name becomes the column name as written.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_CONTRAST_WITH_ATMOSPHEREPERSPECTIVE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_CONTRAST_WITH_ATMOSPHEREPERSPECTIVE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_CONTRAST_WITH_ATMOSPHEREPERSPECTIVE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_CONTRAST_WITH_ATMOSPHEREPERSPECTIVE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_ORG_FLK:
                            {
                                // DC_ORG_FLK is separate from DC_FLK above.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_ORG_FLK, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_ORG_FLK.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_ORG_FLK.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_ORG_FLK);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_CONTRAST_WITH_BARREL:
                            {
                                // The barrel contrast variant follows the common pattern.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_CONTRAST_WITH_BARREL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_CONTRAST_WITH_BARREL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_CONTRAST_WITH_BARREL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_CONTRAST_WITH_BARREL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_CONTRAST_WITH_HIGH_RESOLUTION:
                            {
                                // The high-resolution contrast variant has value and style from
                                // the same property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_CONTRAST_WITH_HIGH_RESOLUTION, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_CONTRAST_WITH_HIGH_RESOLUTION.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_CONTRAST_WITH_HIGH_RESOLUTION.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_CONTRAST_WITH_HIGH_RESOLUTION);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_CONTRAST_WITH_EXPANSION:
                            {
                                // The expansion contrast variant is the last of the contrast
                                // group.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_CONTRAST_WITH_EXPANSION, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_CONTRAST_WITH_EXPANSION.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_CONTRAST_WITH_EXPANSION.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_CONTRAST_WITH_EXPANSION);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.HW_SHARPNESS:
                            {
                                // HW_SHARPNESS is independent of CL_SHARPNESS and DC_SHARPNESS.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.HW_SHARPNESS, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.HW_SHARPNESS.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.HW_SHARPNESS.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.HW_SHARPNESS);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_MOVIE_BRIGHT:
                            {
                                // CL_MOVIE_BRIGHT writes its value and style pair.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_MOVIE_BRIGHT, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_MOVIE_BRIGHT.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_MOVIE_BRIGHT.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_MOVIE_BRIGHT);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_NIGHT_SENSE:
                            {
                                // CL_NIGHT_SENSE follows the common pattern.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_NIGHT_SENSE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_NIGHT_SENSE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_NIGHT_SENSE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_NIGHT_SENSE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_MIN_SHUTTER2:
                            {
                                // CL_MIN_SHUTTER2 is read from its own property, not from
                                // CL_MIN_SHUTTER.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_MIN_SHUTTER2, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_MIN_SHUTTER2.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_MIN_SHUTTER2.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_MIN_SHUTTER2);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CL_MAX_SHUTTER2:
                            {
                                // CL_MAX_SHUTTER2 has the same layout as the min form.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CL_MAX_SHUTTER2, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CL_MAX_SHUTTER2.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CL_MAX_SHUTTER2.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CL_MAX_SHUTTER2);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_PASSWORD:
                            {
                                // The text from GetStrFromDevData is replaced by PasswordToMask's
                                // result before it reaches the row, so the grid cell gets only the
                                // masked form. The style is still looked up on the password
                                // property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.AA_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_U_PASSWORD:
                            {
                                // CMN_U_PASSWORD goes through the same fetch-then-mask pair as
                                // AA_PASSWORD.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_U_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.CMN_U_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_U_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_U_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_R_PASSWORD:
                            {
                                // CMN_R_PASSWORD is masked the same way before storing.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_R_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.CMN_R_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_R_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_R_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.UC_3D_U_PASSWORD:
                            {
                                // UC_3D_U_PASSWORD is listed as its own column. It is masked like
                                // the common passwords and has no model swap.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.UC_3D_U_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.UC_3D_U_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.UC_3D_U_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.UC_3D_U_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.UC_3D_R_PASSWORD:
                            {
                                // UC_3D_R_PASSWORD follows the same mask step.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.UC_3D_R_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.UC_3D_R_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.UC_3D_R_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.UC_3D_R_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_EMG_PASSWORD:
                            {
                                // AA_EMG_PASSWORD is masked before it reaches the row.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_EMG_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.AA_EMG_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_EMG_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_EMG_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_SNAP_PASSWORD:
                            {
                                // AA_SNAP_PASSWORD goes through the same fetch-then-mask pair.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_SNAP_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.AA_SNAP_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_SNAP_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_SNAP_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_MRC_PASSWORD:
                            {
                                // AA_MRC_PASSWORD is masked before storing.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_MRC_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.AA_MRC_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_MRC_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_MRC_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.AA_ALT_PASSWORD:
                            {
                                // AA_ALT_PASSWORD is masked like the others.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.AA_ALT_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.AA_ALT_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.AA_ALT_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.AA_ALT_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.UC_S3_PASSWORD:
                            {
                                // UC_S3_PASSWORD goes through PasswordToMask too.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.UC_S3_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.UC_S3_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.UC_S3_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.UC_S3_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_3D_S3:
                            {
                                // Although its name does not say password, DC_3D_S3 is passed
                                // through PasswordToMask like the password columns around it.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_3D_S3, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.DC_3D_S3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_3D_S3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_3D_S3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER12_PASSWORD:
                            {
                                // User passwords 12 to 18 are masked one by one. The matching user
                                // level columns further down are not masked.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER12_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.CMN_USER12_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER12_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER12_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER13_PASSWORD:
                            {
                                // CMN_USER13_PASSWORD goes through the same mask step.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER13_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.CMN_USER13_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER13_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER13_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER14_PASSWORD:
                            {
                                // CMN_USER14_PASSWORD is masked before storing.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER14_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.CMN_USER14_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER14_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER14_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER15_PASSWORD:
                            {
                                // CMN_USER15_PASSWORD is masked before storing.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER15_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.CMN_USER15_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER15_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER15_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER16_PASSWORD:
                            {
                                // CMN_USER16_PASSWORD is masked before storing.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER16_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.CMN_USER16_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER16_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER16_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER17_PASSWORD:
                            {
                                // CMN_USER17_PASSWORD is masked before storing.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER17_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.CMN_USER17_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER17_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER17_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER18_PASSWORD:
                            {
                                // CMN_USER18_PASSWORD is the last masked user password.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER18_PASSWORD, objItemWordCtrl);
                                objVal = PasswordToMask(objVal);
                                row[DevSettingData.DeviceProperty.CMN_USER18_PASSWORD.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER18_PASSWORD.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER18_PASSWORD);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_467FLK_ENABLE:
                            {
                                // This is the first of the DC_467FLK group, parallel to the 12FLK
                                // group: enable, ash, tilt and zoom.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_467FLK_ENABLE, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_467FLK_ENABLE.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_467FLK_ENABLE.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_467FLK_ENABLE);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_467FLK_ASH:
                            {
                                // DC_467FLK_ASH has value and style from its own property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_467FLK_ASH, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_467FLK_ASH.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_467FLK_ASH.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_467FLK_ASH);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_467FLK_TILT:
                            {
                                // DC_467FLK_TILT follows the group's layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_467FLK_TILT, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_467FLK_TILT.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_467FLK_TILT.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_467FLK_TILT);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_467FLK_ZOOM:
                            {
                                // DC_467FLK_ZOOM is the last of the 467FLK group.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_467FLK_ZOOM, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_467FLK_ZOOM.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_467FLK_ZOOM.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_467FLK_ZOOM);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DC_SHARPNESS:
                            {
                                // DC_SHARPNESS is the third sharpness column, read from its own
                                // property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.DC_SHARPNESS, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.DC_SHARPNESS.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.DC_SHARPNESS.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.DC_SHARPNESS);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.ETC_UPLOAD_SETTINGS:
                            {
                                // ETC_UPLOAD_SETTINGS is filled through GetStrFromDevData with no
                                // special handling.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.ETC_UPLOAD_SETTINGS, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.ETC_UPLOAD_SETTINGS.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.ETC_UPLOAD_SETTINGS.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.ETC_UPLOAD_SETTINGS);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER7_LEVEL:
                            {
                                // User levels 7 to 18 are stored as GetStrFromDevData returns
                                // them, without masking.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER7_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CMN_USER7_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER7_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER7_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER8_LEVEL:
                            {
                                // CMN_USER8_LEVEL follows the user-level layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER8_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CMN_USER8_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER8_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER8_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER9_LEVEL:
                            {
                                // CMN_USER9_LEVEL has value and style from the same property.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER9_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CMN_USER9_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER9_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER9_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER10_LEVEL:
                            {
                                // CMN_USER10_LEVEL follows the user-level layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER10_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CMN_USER10_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER10_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER10_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER11_LEVEL:
                            {
                                // CMN_USER11_LEVEL follows the user-level layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER11_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CMN_USER11_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER11_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER11_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER12_LEVEL:
                            {
                                // CMN_USER12_LEVEL is kept apart from the masked
                                // CMN_USER12_PASSWORD column.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER12_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CMN_USER12_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER12_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER12_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER13_LEVEL:
                            {
                                // CMN_USER13_LEVEL follows the user-level layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER13_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CMN_USER13_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER13_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER13_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER14_LEVEL:
                            {
                                // CMN_USER14_LEVEL follows the user-level layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER14_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CMN_USER14_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER14_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER14_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER15_LEVEL:
                            {
                                // CMN_USER15_LEVEL follows the user-level layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER15_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CMN_USER15_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER15_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER15_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER16_LEVEL:
                            {
                                // CMN_USER16_LEVEL follows the user-level layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER16_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CMN_USER16_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER16_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER16_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER17_LEVEL:
                            {
                                // CMN_USER17_LEVEL follows the user-level layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER17_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CMN_USER17_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER17_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER17_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.CMN_USER18_LEVEL:
                            {
                                // CMN_USER18_LEVEL is the last user level.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.CMN_USER18_LEVEL, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.CMN_USER18_LEVEL.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.CMN_USER18_LEVEL.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.CMN_USER18_LEVEL);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.ETC_OPTION_1:
                            {
                                // The ETC_OPTION columns 1 to 12 each read their own property
                                // through GetStrFromDevData, with a style from GetCellStyle.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.ETC_OPTION_1, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.ETC_OPTION_1.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.ETC_OPTION_1.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.ETC_OPTION_1);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.ETC_OPTION_2:
                            {
                                // ETC_OPTION_2 follows the option layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.ETC_OPTION_2, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.ETC_OPTION_2.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.ETC_OPTION_2.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.ETC_OPTION_2);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.ETC_OPTION_3:
                            {
                                // ETC_OPTION_3 follows the option layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.ETC_OPTION_3, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.ETC_OPTION_3.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.ETC_OPTION_3.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.ETC_OPTION_3);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.ETC_OPTION_4:
                            {
                                // ETC_OPTION_4 follows the option layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.ETC_OPTION_4, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.ETC_OPTION_4.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.ETC_OPTION_4.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.ETC_OPTION_4);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.ETC_OPTION_5:
                            {
                                // ETC_OPTION_5 follows the option layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.ETC_OPTION_5, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.ETC_OPTION_5.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.ETC_OPTION_5.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.ETC_OPTION_5);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.ETC_OPTION_6:
                            {
                                // ETC_OPTION_6 follows the option layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.ETC_OPTION_6, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.ETC_OPTION_6.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.ETC_OPTION_6.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.ETC_OPTION_6);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.ETC_OPTION_7:
                            {
                                // ETC_OPTION_7 follows the option layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.ETC_OPTION_7, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.ETC_OPTION_7.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.ETC_OPTION_7.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.ETC_OPTION_7);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.ETC_OPTION_8:
                            {
                                // ETC_OPTION_8 follows the option layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.ETC_OPTION_8, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.ETC_OPTION_8.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.ETC_OPTION_8.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.ETC_OPTION_8);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.ETC_OPTION_9:
                            {
                                // ETC_OPTION_9 follows the option layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.ETC_OPTION_9, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.ETC_OPTION_9.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.ETC_OPTION_9.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.ETC_OPTION_9);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.ETC_OPTION_10:
                            {
                                // ETC_OPTION_10 follows the option layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.ETC_OPTION_10, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.ETC_OPTION_10.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.ETC_OPTION_10.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.ETC_OPTION_10);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.ETC_OPTION_11:
                            {
                                // ETC_OPTION_11 follows the option layout.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.ETC_OPTION_11, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.ETC_OPTION_11.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.ETC_OPTION_11.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.ETC_OPTION_11);
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.ETC_OPTION_12:
                            {
                                // ETC_OPTION_12 is the last explicit case before the fixed-name
                                // DEFINE columns.
                                objVal = GetStrFromDevData(readData, DevSettingData.DeviceProperty.ETC_OPTION_12, objItemWordCtrl);
                                row[DevSettingData.DeviceProperty.ETC_OPTION_12.ToString()] = objVal;
                                string pre = "{0}{1}";
                                string key1 = string.Format(pre, DevSettingData.DeviceProperty.ETC_OPTION_12.ToString(), "_CellStyleInfo");
                                row[key1] = GetCellStyle(readData, DevSettingData.DeviceProperty.ETC_OPTION_12);
                                break;
                            }
                        #endregion

                        #region DEFINE

                        //-----------------------行の識別名-----------------
                        //インデックス
                        case (int)DevSettingData.DeviceProperty.COL_INDEX:
                            {
                                // COL_INDEX reads DG_INDEX, the same property as the DG_INDEX
                                // case, but writes it to the Define index column.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_INDEX, ref objVal);
                                row[Define.DataGridColumnName.Index] = objVal;
                                break;
                            }
                        // All three check-column IDs share one body. Each copies DG_CHECK into the
                        // Define check column and sets its style to NORMAL.
                        case (int)DevSettingData.DeviceProperty.DG_ALL_CHECK:
                        case (int)DevSettingData.DeviceProperty.DG_ALL_CHECK_STATE:
                        case (int)DevSettingData.DeviceProperty.DG_ALL_CHECK_STATE_ON_VIEW:
                            {
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_CHECK, ref objVal);
                                row[Define.DataGridColumnName.Check] = objVal;                                
                                string key1 = string.Format("{0}{1}",
                                                            Define.DataGridColumnName.Check,
                                                            "_CellStyleInfo");
                                row[key1] = DataGridCustom.CELLSTYLE_NORMAL;
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DG_ALL_CHECK_TRUE:
                            {
                                // Unlike the shared check body above, this ID ignores the stored
                                // check and always writes true.
                                row[Define.DataGridColumnName.Check] = true;
                                string key1 = string.Format("{0}{1}",
                                                            Define.DataGridColumnName.Check,
                                                            "_CellStyleInfo");
                                row[key1] = DataGridCustom.CELLSTYLE_NORMAL;
                                break;
                            }
                        //IPアドレス
                        case (int)DevSettingData.DeviceProperty.COL_IP:
                            {
                                // This is the same IP as the DG_IP case, but it goes to the Define
                                // IP column, and its style reflects errors and changes.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_IP, ref objVal);
                                row[Define.DataGridColumnName.IPAddr] = objVal;
                                string key1 = string.Format("{0}{1}",
                                                            Define.DataGridColumnName.IPAddr,
                                                            "_CellStyleInfo");
                                // The style starts at NORMAL so the flags below can be ORed onto
                                // it.
                                row[key1] = DataGridCustom.CELLSTYLE_NORMAL;
                                if (readData.DeviceError == (int)DevSettingData.DeviceErrorState.IPDuplication)
                                {
                                    // The style cell is cast back to int, so the style column must
                                    // hold an int. RED is ORed in when the device reports an IP
                                    // duplication.
                                    row[key1] = (int)row[key1] | DataGridCustom.CELLSTYLE_RED;
                                }
                                if (readData.GetValueChangeFlag(DevSettingData.DeviceProperty.DG_IP) == true)
                                {
                                    // BOLD is ORed in when DG_IP has a pending change. A changed,
                                    // duplicated address ends with NORMAL | RED | BOLD.
                                    row[key1] = (int)row[key1] | DataGridCustom.CELLSTYLE_BOLD;
                                }
                                string key2 = string.Format("{0}{1}",
                                                            Define.DataGridColumnName.IPAddr,
                                                            "_Sort");
                                // The sort key is built exactly as in the DG_IP case, so both IP
                                // columns order the same way.
                                row[key2] =
                                    IPAddress.NetworkToHostOrder(ConvertIp.ToInt(objVal.ToString()));
                                break;
                            }
                        //機器状態
                        case (int)DevSettingData.DeviceProperty.COL_MACHINE_STATE:
                            {
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_MACHINE_STATE, ref objVal);
                                // objVal is cast to int as the index into the word table. This
                                // case calls objItemWordCtrl directly, so a caller listing
                                // COL_MACHINE_STATE must pass a word control.
                                objItemWordCtrl.GetItemStringValue(DevSettingData.DeviceProperty.DG_MACHINE_STATE, (int)objVal, ref val);
                                row[Define.DataGridColumnName.MachineState] = val;
                                break;
                            }
                        //型式
                        case (int)DevSettingData.DeviceProperty.COL_MODEL_NAME:
                            {
                                // The model name is copied raw to the Define model-name column.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_MODEL_NAME, ref objVal);
                                row[Define.DataGridColumnName.ModelName] = objVal;
                                break;
                            }
                        //MACアドレス
                        case (int)DevSettingData.DeviceProperty.COL_MAC_ADDR:
                        case (int)DevSettingData.DeviceProperty.COL_MAC_ADDR_PC_CONNECT:
                            {
                                // Both MAC column IDs read DG_MAC_ADDR into the same Define
                                // column.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_MAC_ADDR, ref objVal);
                                row[Define.DataGridColumnName.MacAddr] = objVal;
                                break;
                            }
                        //サブネットマスク
                        case (int)DevSettingData.DeviceProperty.COL_SUBNET_MASK:
                            {
                                // The plain subnet column copies DG_SUBNET_MASK with no style.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_SUBNET_MASK, ref objVal);
                                row[Define.DataGridColumnName.SubNet] = objVal;
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DG_SUBNET_MASK_AFTER:
                            {
                                // The AFTER form writes the same value but sets the style
                                // explicitly: BOLD when DG_SUBNET_MASK has a pending change,
                                // NORMAL otherwise.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_SUBNET_MASK, ref objVal);
                                row[Define.DataGridColumnName.SubNet] = objVal;
                                string keyFlg = string.Format("{0}{1}",
                                                              Define.DataGridColumnName.SubNet,
                                                              "_CellStyleInfo");
                                if (readData.GetValueChangeFlag(DevSettingData.DeviceProperty.DG_SUBNET_MASK) == true)
                                {
                                    row[keyFlg] = DataGridCustom.CELLSTYLE_BOLD;
                                }
                                else
                                {
                                    row[keyFlg] = DataGridCustom.CELLSTYLE_NORMAL;
                                }
                                break;
                            }
                        //ゲートウェイ
                        case (int)DevSettingData.DeviceProperty.COL_GATE_WAY:
                            {
                                // The plain gateway column copies DG_GATE_WAY with no style.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_GATE_WAY, ref objVal);
                                row[Define.DataGridColumnName.Gateway] = objVal;
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DG_GATE_WAY_AFTER:
                            {
                                // The AFTER form adds a BOLD or NORMAL style from the change flag
                                // of DG_GATE_WAY.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_GATE_WAY, ref objVal);
                                row[Define.DataGridColumnName.Gateway] = objVal;
                                string keyFlg = string.Format("{0}{1}",
                                                              Define.DataGridColumnName.Gateway,
                                                              "_CellStyleInfo");
                                if (readData.GetValueChangeFlag(DevSettingData.DeviceProperty.DG_GATE_WAY) == true)
                                {
                                    row[keyFlg] = DataGridCustom.CELLSTYLE_BOLD;
                                }
                                else
                                {
                                    row[keyFlg] = DataGridCustom.CELLSTYLE_NORMAL;
                                }
                                break;
                            }
                        //IPアドレス（ポート）
                        case (int)DevSettingData.DeviceProperty.COL_HTTP_ADDR:
                            {
                                // The IP-with-port column uses the same RED and BOLD rules as
                                // COL_IP, applied to DG_HTTP_ADDR and its change flag.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_HTTP_ADDR, ref objVal);
                                row[Define.DataGridColumnName.IPAddrPcPort] = objVal;
                                string key1 = string.Format("{0}{1}",
                                                            Define.DataGridColumnName.IPAddrPcPort,
                                                            "_CellStyleInfo");
                                row[key1] = DataGridCustom.CELLSTYLE_NORMAL;
                                if (readData.DeviceError == (int)DevSettingData.DeviceErrorState.IPDuplication)
                                {
                                    row[key1] = (int)row[key1] | DataGridCustom.CELLSTYLE_RED;
                                }
                                if (readData.GetValueChangeFlag(DevSettingData.DeviceProperty.DG_HTTP_ADDR) == true)
                                {
                                    row[key1] = (int)row[key1] | DataGridCustom.CELLSTYLE_BOLD;
                                }
                                string key2 = string.Format("{0}{1}",
                                                            Define.DataGridColumnName.IPAddrPcPort,
                                                            "_Sort");
                                // This sort key parses DG_HTTP_ADDR through ConvertIp.ToInt, so
                                // this column needs text ToInt accepts.
                                row[key2] =
                                    IPAddress.NetworkToHostOrder(ConvertIp.ToInt(objVal.ToString()));
                                break;
                            }
                        //サブネットマスク（ポート）
                        case (int)DevSettingData.DeviceProperty.COL_SUBNET_MASK_PC_CONNECT_WEB:
                            {
                                // The PC-connect subnet column copies its property with no style.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_SUBNET_MASK_PC_CONNECT_WEB, ref objVal);
                                row[Define.DataGridColumnName.SubNetPcPort] = objVal;
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DG_SUBNET_MASK_PC_CONNECT_WEB_AFTER:
                            {
                                // The AFTER form sets BOLD or NORMAL from the change flag of
                                // DG_SUBNET_MASK_PC_CONNECT_WEB.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_SUBNET_MASK_PC_CONNECT_WEB, ref objVal);
                                row[Define.DataGridColumnName.SubNetPcPort] = objVal;
                                string keyFlg = string.Format("{0}{1}",
                                                              Define.DataGridColumnName.SubNetPcPort,
                                                              "_CellStyleInfo");
                                if (readData.GetValueChangeFlag(DevSettingData.DeviceProperty.DG_SUBNET_MASK_PC_CONNECT_WEB) == true)
                                {
                                    row[keyFlg] = DataGridCustom.CELLSTYLE_BOLD;
                                }
                                else
                                {
                                    row[keyFlg] = DataGridCustom.CELLSTYLE_NORMAL;
                                }
                                break;
                            }
                        //HTTPポート
                        case (int)DevSettingData.DeviceProperty.COL_HTTP_PORT:
                        case (int)DevSettingData.DeviceProperty.DG_HTTP_PORT_PC_CONNECT:
                        case (int)DevSettingData.DeviceProperty.DG_HTTP_PORT_ONLY:
                            {
                                // All three port IDs read DG_HTTP_PORT into the Define HTTP column
                                // with no style.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_HTTP_PORT, ref objVal);
                                row[Define.DataGridColumnName.Http] = objVal;

                                string key2 = string.Format("{0}{1}",
                                                            Define.DataGridColumnName.Http,
                                                            "_Sort");
                                // Int32.Parse throws FormatException for text that is not a whole
                                // number, so this column needs DG_HTTP_PORT to hold digits such as
                                // 80. COL_HTTP_AFTER_CHANGE uses TryParse instead.
                                row[key2] = Int32.Parse(objVal.ToString());
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DG_HTTP_PORT_AFTER:
                        case (int)DevSettingData.DeviceProperty.DG_HTTP_PORT_AFTER_PC_CONNECT:
                            {
                                // The AFTER port forms decide the style first: BOLD when
                                // DG_HTTP_PORT has changed, NORMAL otherwise.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_HTTP_PORT, ref objVal);
                                row[Define.DataGridColumnName.Http] = objVal;
                                string key1 = string.Format("{0}{1}",
                                                            Define.DataGridColumnName.Http,
                                                            "_CellStyleInfo");
                                if (readData.GetValueChangeFlag(DevSettingData.DeviceProperty.DG_HTTP_PORT) == true)
                                {
                                    row[key1] = DataGridCustom.CELLSTYLE_BOLD;
                                }
                                else
                                {
                                    row[key1] = DataGridCustom.CELLSTYLE_NORMAL;
                                }
                                // RED is added only when the device has an IP duplication and
                                // IsPortCheck is set. A changed, duplicated port gets BOLD | RED,
                                // because the OR keeps the earlier value.
                                if (readData.DeviceError == (int)DevSettingData.DeviceErrorState.IPDuplication && readData.IsPortCheck == true)
                                {
                                    row[key1] = (int)row[key1] | DataGridCustom.CELLSTYLE_RED;
                                }
                                string key2 = string.Format("{0}{1}",
                                                            Define.DataGridColumnName.Http,
                                                            "_Sort");
                                // The sort key parses the port the same way as the plain port
                                // case, with the same digits-only requirement.
                                row[key2] = Int32.Parse(objVal.ToString());
                                break;
                            }
                        //ユーザー名
                        case (int)DevSettingData.DeviceProperty.COL_USER_NAME:
                            {
                                // The plain user-name column copies DG_USER_NAME with no style.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_USER_NAME, ref objVal);
                                row[Define.DataGridColumnName.UserName] = objVal;
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DG_USER_NAME_AFTER:
                            {
                                // The AFTER form sets BOLD or NORMAL from the change flag of
                                // DG_USER_NAME.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_USER_NAME, ref objVal);
                                row[Define.DataGridColumnName.UserName] = objVal;
                                string keyFlg = string.Format("{0}{1}",
                                                              Define.DataGridColumnName.UserName,
                                                              "_CellStyleInfo");
                                if (readData.GetValueChangeFlag(DevSettingData.DeviceProperty.DG_USER_NAME) == true)
                                {
                                    row[keyFlg] = DataGridCustom.CELLSTYLE_BOLD;
                                }
                                else
                                {
                                    row[keyFlg] = DataGridCustom.CELLSTYLE_NORMAL;
                                }
                                break;
                            }
                        //新しいパスワード
                        case (int)DevSettingData.DeviceProperty.DG_PASSWORD:
                            {
                                //マスク表示
                                row[Define.DataGridColumnName.Password] = "***********";
                                break;
                            }
                        //パスワード
                        case (int)DevSettingData.DeviceProperty.COL_PASSWORD_HIDDEN:
                            {
                                // The hidden password column gets DG_PASSWORD_HIDDEN exactly as
                                // stored, without PasswordToMask.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_PASSWORD_HIDDEN, ref objVal);
                                row[Define.DataGridColumnName.PasswordHidden] = objVal;
                                break;
                            }
                        //製造番号
                        case (int)DevSettingData.DeviceProperty.COL_SERIAL_NO:
                        case (int)DevSettingData.DeviceProperty.COL_SERIAL_NO_PC_CONNECT:
                            {
                                // Both serial-number IDs write DG_SERIAL_NO to the same Define
                                // column.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_SERIAL_NO, ref objVal);
                                row[Define.DataGridColumnName.SerialNo] = objVal;
                                break;
                            }
                        //ソフトウェアバージョン
                        case (int)DevSettingData.DeviceProperty.COL_SW_VERSION:
                        case (int)DevSettingData.DeviceProperty.DG_SW_VERSION_PC_CONNECT:
                            {
                                // Both version IDs read DG_SW_VERSION into the Define version
                                // column.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_SW_VERSION, ref objVal);
                                row[Define.DataGridColumnName.Version] = objVal;
                                break;
                            }
                        //ソフトバージョン（更新前）
                        case (int)DevSettingData.DeviceProperty.COL_SW_VERSION_BEFORE:
                            {
                                // The pre-update version comes from its own property,
                                // DG_SW_VERSION_BEFORE.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_SW_VERSION_BEFORE, ref objVal);
                                row[Define.DataGridColumnName.VersionBefore] = objVal;
                                break;
                            }
                        //ソフトウェアバージョンのクリア
                        case (int)DevSettingData.DeviceProperty.DG_SW_VERSION_CLEAR:
                            {
                                // The clear ID writes an empty string to the version column. If a
                                // version ID comes later in _colIDList it overwrites this, and if
                                // it came earlier this empties it.
                                row[Define.DataGridColumnName.Version] = string.Empty;
                                break;
                            }
                        //DNS
                        case (int)DevSettingData.DeviceProperty.COL_DNS_DISP_MODE:
                            {
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_DNS_DISP_MODE, ref objVal);
                                // The stored DNS mode is cast to int and mapped to word text
                                // through objItemWordCtrl, which must be non-null for this column.
                                objItemWordCtrl.GetItemStringValue(DevSettingData.DeviceProperty.DG_DNS_DISP_MODE, (int)objVal, ref val);
                                row[Define.DataGridColumnName.DNS] = val;
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DG_DNS_DISP_MODE_AFTER:
                            {
                                // The AFTER DNS form uses the same word mapping and adds BOLD when
                                // DG_DNS_DISP_MODE has changed.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_DNS_DISP_MODE, ref objVal);
                                objItemWordCtrl.GetItemStringValue(DevSettingData.DeviceProperty.DG_DNS_DISP_MODE, (int)objVal, ref val);
                                row[Define.DataGridColumnName.DNS] = val;
                                string keyFlg = string.Format("{0}{1}",
                                                              Define.DataGridColumnName.DNS,
                                                              "_CellStyleInfo");
                                if (readData.GetValueChangeFlag(DevSettingData.DeviceProperty.DG_DNS_DISP_MODE) == true)
                                {
                                    row[keyFlg] = DataGridCustom.CELLSTYLE_BOLD;
                                }
                                else
                                {
                                    row[keyFlg] = DataGridCustom.CELLSTYLE_NORMAL;
                                }
                                break;
                            }
                        //接続方式
                        case (int)DevSettingData.DeviceProperty.COL_IPV6_PREFER_DISP_MODE:
                            {
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_IPV6_PREFER_DISP_MODE, ref objVal);
                                // The connection mode is mapped from its stored int to word text
                                // like the DNS column, again needing a word control.
                                objItemWordCtrl.GetItemStringValue(DevSettingData.DeviceProperty.DG_IPV6_PREFER_DISP_MODE, (int)objVal, ref val);
                                row[Define.DataGridColumnName.ConnectMode] = val;
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DG_IPV6_PREFER_DISP_MODE_AFTER:
                            {
                                // The AFTER form adds BOLD or NORMAL from the change flag of
                                // DG_IPV6_PREFER_DISP_MODE.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_IPV6_PREFER_DISP_MODE, ref objVal);
                                objItemWordCtrl.GetItemStringValue(DevSettingData.DeviceProperty.DG_IPV6_PREFER_DISP_MODE, (int)objVal, ref val);
                                row[Define.DataGridColumnName.ConnectMode] = val;
                                string keyFlg = string.Format("{0}{1}",
                                                              Define.DataGridColumnName.ConnectMode,
                                                              "_CellStyleInfo");
                                if (readData.GetValueChangeFlag(DevSettingData.DeviceProperty.DG_IPV6_PREFER_DISP_MODE) == true)
                                {
                                    row[keyFlg] = DataGridCustom.CELLSTYLE_BOLD;
                                }
                                else
                                {
                                    row[keyFlg] = DataGridCustom.CELLSTYLE_NORMAL;
                                }
                                break;
                            }
                        //状態
                        case (int)DevSettingData.DeviceProperty.COL_STATE:
                            {
                                // DG_STATE is copied raw. Its int cast in the check below requires
                                // a boxed int when the error-only view is on.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_STATE, ref objVal);
                                row[Define.DataGridColumnName.State] = objVal;
                                // In error-only view, a state other than Error clears cellFlag only
                                // when the earlier filter did not keep the device as an error.
                                // That stops the column loop and drops the row.
                                if (_isErrOnly && !isError && (int)objVal != (int)DevSettingData.DisplayMachineState.Error)
                                {
                                    cellFlag = false;
                                }
                                break;
                            }
                        //処理状態
                        case (int)DevSettingData.DeviceProperty.COL_DEVICE_STATE:
                        case (int)DevSettingData.DeviceProperty.COL_DEVICE_STATE_PC_CONNECT:
                            {
                                // Both device-state IDs cast DG_DEVICE_STATE to int before
                                // storing, unlike the DG_DEVICE_STATE case, which stores it raw.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_DEVICE_STATE, ref objVal);
                                row[Define.DataGridColumnName.DeviceState] = (int)objVal;
                                break;
                            }
                        //設定
                        case (int)DevSettingData.DeviceProperty.COL_MESSAGE:
                        case (int)DevSettingData.DeviceProperty.DG_MESSAGE_CMN_R:
                            {
                                // Both message IDs copy DG_MESSAGE with no style.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_MESSAGE, ref objVal);
                                row[Define.DataGridColumnName.Message] = objVal;
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.DG_MESSAGE_ERR:
                            {
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_MESSAGE, ref objVal);
                                // The message is stored before objVal is reused for the state read
                                // below, so that reuse does not disturb the cell.
                                row[Define.DataGridColumnName.Message] = objVal;

                                string keyFlg = string.Format("{0}{1}",
                                                               Define.DataGridColumnName.Message,
                                                               "_CellStyleInfo");
                                // The error-message style defaults to RED.
                                row[keyFlg] = DataGridCustom.CELLSTYLE_RED;

                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_STATE, ref objVal);
                                // Only the Set state turns the style back to NORMAL. Every other
                                // state, Error included, keeps it red.
                                if ((int)objVal == (int)DevSettingData.DisplayMachineState.Set)
                                {
                                    row[keyFlg] = DataGridCustom.CELLSTYLE_NORMAL;
                                }

                                break;
                            }
                        //カメラタイプ
                        case (int)DevSettingData.DeviceProperty.DG_MODEL_NO:
                            {
                                // The model number comes from the ModelNo member, not through
                                // GetItemValue.
                                row[Define.DataGridColumnName.ModelNo] = readData.ModelNo;
                                break;
                            }
                        //モデルタイプ
                        case (int)DevSettingData.DeviceProperty.DG_DEV_TYPE:
                            {
                                // The device type is taken from ModelType directly.
                                row[Define.DataGridColumnName.DevType] = readData.ModelType;
                                break;
                            }
                        //一体型
                        case (int)DevSettingData.DeviceProperty.DG_INTEGRATE_MODEL:
                            {
                                // The integrate-model value is read from InfoIpAddress, so that
                                // member must be set for this column.
                                row[Define.DataGridColumnName.IntegrateModel] = readData.InfoIpAddress.IntegrateModel;
                                break;
                            }
                        //HTTP状態
                        case (int)DevSettingData.DeviceProperty.DG_HTTP_STATE:
                            {
                                // The HTTP state column takes HttpsState as it is.
                                row[Define.DataGridColumnName.HttpState] = readData.HttpsState;
                                break;
                            }
                        //FW更新中
                        case (int)DevSettingData.DeviceProperty.COL_FW_STATE:
                            {
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_FW_STATE, ref objVal);
                                // objIndex becomes 1 when DG_FW_STATE is true and 0 otherwise. The
                                // bool cast requires the stored value to be a bool.
                                objIndex = 0;
                                if ((bool)objVal)
                                {
                                    objIndex = 1;
                                }
                                row[Define.DataGridColumnName.FWState] = objIndex;
                                break;
                            }
                        //処理中
                        case (int)DevSettingData.DeviceProperty.DG_PROCESS:
                            {
                                // The process column starts at 0 for every row; nothing here reads
                                // device data for it.
                                row[Define.DataGridColumnName.Process] = 0;
                                break;
                            }
                        //カメラタイトル
                        case (int)DevSettingData.DeviceProperty.COL_INFO_ON_DISP:
                        case (int)DevSettingData.DeviceProperty.COL_REC_STATE_DISP:
                            {
                                // The camera-title and recording-state IDs both write
                                // DG_INFO_ON_DISP raw to the camera-title column, without the word
                                // lookup or model swap of the DG_INFO_ON_DISP case.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_INFO_ON_DISP, ref objVal);
                                row[Define.DataGridColumnName.CamTitle] = objVal;
                                break;
                            }
                        //台数
                        case (int)DevSettingData.DeviceProperty.DG_DEVICE_LIST_COL_QUANTITY:
                            {
                                // The quantity column is seeded with 0 for every device.
                                row[Define.DataGridColumnName.Quantity] = 0;
                                break;
                            }
                        //本体バージョン
                        case (int)DevSettingData.DeviceProperty.COL_CURRENT_VERSION:
                            {
                                // The current-version column reads DG_SW_VERSION, the same
                                // property as the version column.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_SW_VERSION, ref objVal);
                                row[Define.DataGridColumnName.CurrentVersion] = objVal;
                                break;
                            }
                        //最新版
                        case (int)DevSettingData.DeviceProperty.DG_LATEST_EDITION:
                            {
                                // The latest-edition column is seeded with 0.
                                row[Define.DataGridColumnName.LatestEdition] = 0;
                                break;
                            }
                        //日時（開始）
                        case (int)DevSettingData.DeviceProperty.DG_UPDATE_START_DATE:
                            {
                                // The start time is read from CMN_L_SUMMER_TIME_START through
                                // GetItemValue and stored raw, without the DayTimeInfo conversion
                                // of that property's own case.
                                readData.GetItemValue(DevSettingData.DeviceProperty.CMN_L_SUMMER_TIME_START, ref objVal);
                                row[Define.DataGridColumnName.StartTime] = objVal;
                                break;
                            }
                        //日時（完了）
                        case (int)DevSettingData.DeviceProperty.DG_UPDATE_COMPLETE_DATE:
                            {
                                // The finish time is read from CMN_L_SUMMER_TIME_END and stored
                                // raw in the same way.
                                readData.GetItemValue(DevSettingData.DeviceProperty.CMN_L_SUMMER_TIME_END, ref objVal);
                                row[Define.DataGridColumnName.FinishTime] = objVal;
                                break;
                            }
                        //進捗状況
                        case (int)DevSettingData.DeviceProperty.DG_PROGRESS_INFORMATION:
                            {
                                // The progress column is seeded with 0.
                                row[Define.DataGridColumnName.ProgressBar] = 0;
                                break;
                            }
                        //現在のVer.
                        case (int)DevSettingData.DeviceProperty.DG_SW_VERSION_PC_CONNECT_CLEAR:
                            {
                                // This clear ID empties the current-version column, with the same
                                // order rule as DG_SW_VERSION_CLEAR.
                                row[Define.DataGridColumnName.CurrentVersion] = string.Empty;
                                break;
                            }
                        //拡張
                        case (int)DevSettingData.DeviceProperty.DG_EXT_APP_NAME:
                            {
                                // The extension name column is seeded with an empty string.
                                row[Define.DataGridColumnName.ExtAppName] = string.Empty;
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.COL_VALID_STATE:
                            {
                                // DG_VALID_STATE is cast to bool below, so it must hold a bool.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_VALID_STATE, ref objVal);

                                string key1 = string.Format("{0}{1}", Define.DataGridColumnName.Check, "_CellStyleInfo");

                                // An invalid device gets a disabled style on the Check column; a
                                // valid one gets NORMAL. Only the style depends on validity.
                                if (!(bool)objVal)
                                {
                                    row[key1] = DataGridCustom.CELLSTYLE_DISABLE;
                                }
                                else
                                {
                                    row[key1] = DataGridCustom.CELLSTYLE_NORMAL;
                                }
                                // The check value is then copied from DG_CHECK as a bool. This
                                // case therefore writes the same Check cells as the DG_ALL_CHECK
                                // cases, and the later ID in _colIDList wins.
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_CHECK, ref objVal);
                                row[Define.DataGridColumnName.Check] = (bool)objVal;
                                break;
                            }
                        case (int)DevSettingData.DeviceProperty.COL_IP_ADDRESS_AFTER_CHANGE:
                            {
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_IP_ADDRESS_AFTER_CHANGE, ref objVal);
                                // The new IP goes to its own column and is always styled BOLD.
                                row[Define.DataGridColumnName.IPAddrAfterChange] = objVal;
                                string key1 = string.Format("{0}{1}",
                                                             Define.DataGridColumnName.IPAddrAfterChange,
                                                             "_CellStyleInfo");
                                row[key1] = DataGridCustom.CELLSTYLE_BOLD;
                                string key2 = string.Format("{0}{1}",
                                                             Define.DataGridColumnName.IPAddrAfterChange,
                                                             "_Sort");
                                // Its sort key uses the same ToInt and NetworkToHostOrder
                                // conversion as the current IP columns.
                                row[key2] =
                                    IPAddress.NetworkToHostOrder(ConvertIp.ToInt(objVal.ToString()));
                                break;
                            }

                        case (int)DevSettingData.DeviceProperty.COL_SUBNET_MASK_AFTER_CHANGE:
                            {
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_SUBNET_MASK_AFTER_CHANGE, ref objVal);
                                // The new subnet mask is always styled BOLD and has no sort key.
                                row[Define.DataGridColumnName.SubNetAfterChange] = objVal;
                                string key1 = string.Format("{0}{1}",
                                                             Define.DataGridColumnName.SubNetAfterChange,
                                                             "_CellStyleInfo");
                                row[key1] = DataGridCustom.CELLSTYLE_BOLD;

                                break;
                            }

                        case (int)DevSettingData.DeviceProperty.COL_GATEWAY_AFTER_CHANGE:
                            {
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_GATEWAY_AFTER_CHANGE, ref objVal);
                                // The new gateway is always styled BOLD, like the other
                                // after-change columns.
                                row[Define.DataGridColumnName.GatewayAfterChange] = objVal;
                                string key1 = string.Format("{0}{1}",
                                                             Define.DataGridColumnName.GatewayAfterChange,
                                                             "_CellStyleInfo");
                                row[key1] = DataGridCustom.CELLSTYLE_BOLD;

                                break;
                            }

                        case (int)DevSettingData.DeviceProperty.COL_HTTP_AFTER_CHANGE:
                            {
                                readData.GetItemValue(DevSettingData.DeviceProperty.DG_HTTP_AFTER_CHANGE, ref objVal);
                                // The new port is always styled BOLD.
                                row[Define.DataGridColumnName.HttpAfterChange] = objVal;
                                string key1 = string.Format("{0}{1}",
                                                             Define.DataGridColumnName.HttpAfterChange,
                                                             "_CellStyleInfo");
                                row[key1] = DataGridCustom.CELLSTYLE_BOLD;

                                string key2 = string.Format("{0}{1}",
                                                             Define.DataGridColumnName.HttpAfterChange,
                                                             "_Sort");
                                var outVal = -1;
                                // TryParse turns port text into the sort key, e.g. "8080" sorts as
                                // 8080.
                                if (int.TryParse(objVal.ToString(), out outVal))
                                {
                                    row[key2] = outVal;
                                }
                                else
                                {
                                    // Text that does not parse, such as an empty entry, gets
                                    // int.MaxValue, so it comes after every real port in an
                                    // ascending sort.
                                    row[key2] = int.MaxValue;
                                }


                                break;
                            }

                        case (int)DevSettingData.DeviceProperty.COL_CAM_STATUS_ACTIVE_TIME:
                            {
                                readData.GetItemValue(DevSettingData.DeviceProperty.CAM_STATUS_ACTIVE_TIME, ref objVal);
                                var objValSort = string.Format("{0}{1}",
                                                               Define.DataGridColumnName.CamStatusDispActiveTime,
                                                               "_Sort");
                                var isParseOk = false;
                                var intVal = 0;
                                // The active time must be non-null and parse as an int; anything
                                // else takes the empty branch.
                                if (objVal != null && int.TryParse(objVal.ToString(), out intVal) == true)
                                {
                                    isParseOk = true;
                                }


                                if (isParseOk)
                                {
                                    // The shown text is the raw value followed by the word whose
                                    // ID is 13700007 in the shared wording table. For example
                                    // "120" shows as "120" plus that word, with sort key 120.
                                    row[Define.DataGridColumnName.CamStatusDispActiveTime] = $"{objVal}{Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(13700007)}";
                                    row[objValSort] = intVal;
                                }
                                else
                                {
                                    row[Define.DataGridColumnName.CamStatusDispActiveTime] = string.Empty;
                                    // An unparsable or missing time shows empty and sorts as
                                    // int.MinValue, so it comes before every real time in
                                    // ascending order.
                                    row[objValSort] = int.MinValue;

                                }

                                break;

                            }
                        case (int)DevSettingData.DeviceProperty.COL_CAM_STATUS_CERT_EXPIRATION_DATE:
                            {

                                readData.GetItemValue(DevSettingData.DeviceProperty.CAM_STATUS_CERT_EXPIRATION_DATE, ref objVal);
                                var objValSort = string.Format("{0}{1}",
                                                               Define.DataGridColumnName.CamStatusDispCertExpiratDate,
                                                               "_Sort");
                                var isParseOk = false;
                                var intVal = 0;
                                if (objVal != null)
                                {
                                    // Any non-null value is cast to DateTime, so this property
                                    // must hold a DateTime or null.
                                    var expDate = (DateTime)objVal;
                                    // yyyyMMdd turns the date into eight digits, year*10000 +
                                    // month*100 + day. Parsing them as an int gives a key whose
                                    // numeric order matches date order.
                                    if (int.TryParse(expDate.ToString("yyyyMMdd"), out intVal) == true)
                                    {
                                        isParseOk = true;
                                    }
                                }


                                if (isParseOk)
                                {
                                    var expDate = (DateTime)objVal;
                                    // The shown date uses yyyy/MM/dd, where '/' in a .NET custom
                                    // format is replaced by the current culture's date separator.
                                    row[Define.DataGridColumnName.CamStatusDispCertExpiratDate] = expDate.ToString("yyyy/MM/dd");
                                    row[objValSort] = intVal;
                                }
                                else
                                {
                                    row[Define.DataGridColumnName.CamStatusDispCertExpiratDate] = string.Empty;
                                    // A missing date shows empty and sorts as int.MinValue, before
                                    // every real date.
                                    row[objValSort] = int.MinValue;

                                }
                                break;
                            }

                        //fileName
                        case (int)DevSettingData.DeviceProperty.DG_INI_FILE_PATH:
                            {
                                // The file-name column is seeded with an empty string.
                                row[Define.DataGridColumnName.FileName] = string.Empty;
                                break;
                            }

                        // カメラ設定画面の設定項目（上に case の無い項目）：項目名の列に表示の値（入力種別の無い項目は
                        // 値そのもの）、書式情報列に書式。それ以外で上に無い列IDのセルは DBNull のまま。
                        default:
                            // Outside multi mode, an ID with no case writes nothing, and its cells
                            // keep dt's defaults.
                            if (IsMultiMode)
                            {
                                // Casting back to DeviceProperty lets the enum name serve as the
                                // column name. An ID with no enum name would give its number as
                                // the name.
                                DevSettingData.DeviceProperty prop = (DevSettingData.DeviceProperty)i;
                                objVal = null;
                                readData.GetItemValue(prop, ref objVal);
                                // The raw value read just above is used only when
                                // GetStrFromDevData returns null, which is why it is read first.
                                row[prop.ToString()] = GetStrFromDevData(readData, prop, objItemWordCtrl) ?? objVal;
                                // prop + "_CellStyleInfo" calls the enum's ToString, which gives
                                // the same key form as the explicit cases.
                                row[prop + "_CellStyleInfo"] = GetCellStyle(readData, prop);
                            }
                            break;
                            #endregion

                    }
                }
                // A row reaches this point only if the error filter kept it, and it is added only
                // if cellFlag stayed true. Rows join dt in the order devDataDic enumerates its
                // devices.
                if (cellFlag)
                {
                    dt.Rows.Add(row);
                }
            }
        }
    }
}
