/*
 * Turns device and application data into display values and cell styles for a DataGrid backed by a
 * DataTable. The DevSettingData helpers read a property's input type and raw value, and turn coded
 * values into words through ItemWordCtrl. The style helpers combine changed and error flags into
 * one style number. The extension-app helpers map install, key and trial state to worded text.
 * PackDataTable adds one row per TargetDeviceInfo and relies on the shared _colIDList field, which
 * PackDataRow walks to decide which columns each row gets.
 */
using System.Data;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Resources;
using System.Diagnostics;
using System.Windows.Media.Animation;
using System.Net;
using MaterialDesignThemes.Wpf;
using System.Net.NetworkInformation;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// IP Setting Tools Converts data managed by PSSIPSetting into DataBind form to DataGrid.
    /// </summary>
    public partial class DGDataManagerOnvif
    {
        /// <summary>
        /// Gets a display object for one device property, based on the input type the device
        /// reports. For input type 0 the raw value is a code, which ItemWordCtrl turns into its
        /// word. Types 1, 2, 3 and 5 return the raw value as it is. Any other type, including the
        /// -1 left in place when no type is set, returns null.
        /// </summary>
        private object GetStrFromDevData(DevSettingData devData, DevSettingData.DeviceProperty type, ItemWordCtrl objItemWordCtrl)
        {
            object objStr = null;

            // -1 is the value kept if GetItemInputType does not set a type, and it matches no
            // case.
            int inputType = -1;
            devData.GetItemInputType(type, ref inputType);

            switch (inputType)
            {
                case 0:
                    devData.GetItemValue(type, ref objStr);
                    if (objStr != null)
                    {

                        // For type 0 the stored value must be a boxed int, because it is unboxed
                        // directly before the word lookup.
                        int temp = (int)objStr;
                        string strTmp = string.Empty;
                        objItemWordCtrl.GetItemStringValue(type, temp, ref strTmp);
                        objStr = strTmp;
                    }

                    break;
                case 1:
                    devData.GetItemValue(type, ref objStr);
                    break;

                case 5:
                    devData.GetItemValue(type, ref objStr);
                    break;
                case 2:
                    devData.GetItemValue(type, ref objStr);
                    break;
                case 3:
                    devData.GetItemValue(type, ref objStr);
                    break;
            }

            return objStr;
        }

        /// <summary>
        /// Replaces any non-empty value with a fixed mask, so the cell never shows the real text or
        /// its length. Null and the empty string are returned unchanged, so an unset password still
        /// shows as blank.
        /// </summary>
        private object PasswordToMask(object targetValue)
        {
            if (targetValue != null && targetValue.ToString() != "")
            {
                targetValue = "●●●●●";
            }
            return targetValue;
        }

        /// <summary>
        /// Builds a bit-style value for a device-level cell. A changed value sets bold, which
        /// replaces NORMAL because it is assigned rather than OR'ed. A property listed in
        /// DiffErrorDeviceProperty adds red on top. For example, a changed property that is also in
        /// the error list gives BOLD | RED.
        /// </summary>
        private int GetCellStyle(DevSettingData devData, DevSettingData.DeviceProperty devKind)
        {
            int ret = DataGridCustom.CELLSTYLE_NORMAL;
            if (devData.GetValueChangeFlag(devKind))
                ret = DataGridCustom.CELLSTYLE_BOLD;
            if (0 <= devData.DiffErrorDeviceProperty.IndexOf(devKind))
                ret |= DataGridCustom.CELLSTYLE_RED;
            return ret;
        }
        /// <summary>
        /// Same as the device-level version, but for one channel's property, using the per-channel
        /// change flag and error list.
        /// </summary>
        private int GetCellStyle(DevSettingData devData, int chNo, DevSettingData.DevicePropertyCh devKind)
        {
            int ret = DataGridCustom.CELLSTYLE_NORMAL;
            if (devData.GetValueChangeFlag(devKind, chNo))
                ret = DataGridCustom.CELLSTYLE_BOLD;
            // The count check keeps a channel with no entry in DiffErrorDevicePropertyCh from
            // indexing past the list, so such a channel is never marked red.
            if (chNo < devData.DiffErrorDevicePropertyCh.Count &&
                0 <= devData.DiffErrorDevicePropertyCh[chNo].IndexOf(devKind))
                ret |= DataGridCustom.CELLSTYLE_RED;
            return ret;
        }

        /// <summary>
        /// Picks between the property's display value and a fixed slot of the raw PropertyValue
        /// array. The display value comes from GetStrFromDevData, and the raw value of the same
        /// property is read again to decide which one to use.
        /// </summary>
        private object GetBandwidthValue(DevSettingData devData, ItemWordCtrl itemWord, DevSettingData.DeviceProperty devKind, DevSettingData.DeviceProperty devKindFree)
        {
            object objValue = null;
            object objStr = GetStrFromDevData(devData, devKind, itemWord);
            object type = -1;
            devData.GetItemValue(devKind, ref type);
            // A null raw value fails this test and falls through to the array slot, the same as a
            // raw value of 13.
            if (type != null && (int)type != 13)
            {
                objValue = objStr;
            }
            else
            {
                // PropertyValue must hold an object array with more than 334 elements, or this
                // cast or index throws.
                objValue = ((object[])devData.PropertyValue)[334];
            }
            return objValue;
        }

        /// <summary>
        /// Get install app state 
        /// </summary>
        /// <param name="devAppInfo">ExtensionAppInfo devAppInfo</param>
        /// <returns>name</returns>
        public string GetInstallAppState(ExtensionAppInfo devAppInfo, ref int appIndex)
        {
            string strAppState = string.Empty;

            if (!devAppInfo.IsSupport)
            {
                //--Do not support extend appli
                appIndex = 0;
                return string.Empty;
            }

            // Only an empty install ID counts here; any non-empty ID moves on to the key state.
            if (devAppInfo.InstallId.Length <= 0)
            {
                //KMS is not installed.
                appIndex = 1;
                strAppState = SharedInstance.Wording.GetWord(13600014);
                return strAppState;
            }

            // A key state other than 0, 1 or 2 matches no case, so the method returns an empty
            // string and leaves the caller's appIndex unchanged.
            switch (devAppInfo.RegKeyState)
            {
                case 1:
                    // Registered
                    appIndex = 2;
                    strAppState = SharedInstance.Wording.GetWord(13600212);
                    break;
                //Not Registered
                case 0:
                case 2:
                    if (devAppInfo.RemainTraialTime > 0)
                    {
                        // The remaining trial time is divided by 60 and then by 24 to give days,
                        // and any part of a day is rounded up. For example, 1500 gives 1500 / 1440
                        // = 1.04, which rounds up to 2 days.
                        double dRemainDays = Math.Ceiling(devAppInfo.RemainTraialTime / 60.0 / 24.0);
                        strAppState = string.Format(
                            SharedInstance.Wording.GetWord(13600012),
                            ((int)dRemainDays).ToString()
                        );
                        appIndex = 3;
                    }
                    else
                    {
                        // A trial time of zero or less is read as a code. -3 gives index 4, -1 is
                        // shown the same as a registered key, and zero or any other value gives
                        // index 5.
                        switch (devAppInfo.RemainTraialTime)
                        {
                            case -3:
                                appIndex = 4;
                                strAppState = SharedInstance.Wording.GetWord(13600023);
                                break;
                            case -1:
                                appIndex = 2;
                                strAppState = SharedInstance.Wording.GetWord(13600212);
                                break;
                            default:
                                appIndex = 5;
                                strAppState = SharedInstance.Wording.GetWord(13600013);
                                break;
                        }
                    }
                    break;
            }

            return strAppState;
        }

        /// <summary>
        /// Get registration key state
        /// </summary>
        /// <param name="devAppInfo">ExtensionAppInfo devAppInfo</param>
        /// <returns>name</returns>
        private string GetRegistrationKeyState(ExtensionAppInfo devAppInfo)
        {
            string strRegKeyState = string.Empty;

            if (!devAppInfo.IsSupport)
            {
                //--Do not set appli
                return strRegKeyState;
            }
            if (devAppInfo.RegKeyState == 0)
            {
                //No registered key
                strRegKeyState = SharedInstance.Wording.GetWord(13600211);
                return strRegKeyState;
            }
            if (devAppInfo.RegKeyState == 2)
            {
                //Registered key(Auth fail)
                strRegKeyState = SharedInstance.Wording.GetWord(13600210);
                return strRegKeyState;
            }
            if (devAppInfo.RegKeyState == 1)
            {
                //Registered key
                strRegKeyState = SharedInstance.Wording.GetWord(13600215);
                return strRegKeyState;
            }
            return strRegKeyState;
        }

        /// <summary>
        /// Adds one new row per device, in list order, using the column IDs in _colIDList. An empty
        /// list adds no rows. The table is filled in place; the ref parameter is never reassigned.
        /// </summary>
        private void PackDataTable(ref DataTable dt, List<TargetDeviceInfo> devInfos)
        {
            foreach (TargetDeviceInfo devInfo in devInfos)
            {
                DataRow newRW = dt.NewRow();
                PackDataRow(ref newRW, _colIDList, devInfo);
                dt.Rows.Add(newRW);
            }
        }

        /// <summary>
        /// Pack Data row
        /// </summary>
        /// <param name="rw">data row</param>
        /// <param name="colIDList">Column ID use list</param>
        /// <param name="devInfo">TargetDeviceInfo device info</param>
        public void PackDataRow(ref DataRow rw, List<int> colIDList, TargetDeviceInfo devInfo)
        {
            foreach (int colID in colIDList)
            {
                switch (colID)
                {
                    case 403:
                        rw[Define.DataGridColumnName.Index] = devInfo.Id;
                        break;
                    case 404:
                        rw[Define.DataGridColumnName.Check] = devInfo.CheckBox;
                        // The cell style goes in a companion column named after the data column
                        // plus "_CellStyleInfo".
                        string checkStyle = Define.DataGridColumnName.Check + "_CellStyleInfo";
                        rw[checkStyle] = DataGridCustom.CELLSTYLE_NORMAL;
                        break;
                    case 405:
                        // Unlike 404, this ID always checks the row, whatever the device's
                        // CheckBox value.
                        rw[Define.DataGridColumnName.Check] = true;
                        string checkNewEnableStyle = Define.DataGridColumnName.Check + "_CellStyleInfo";
                        rw[checkNewEnableStyle] = DataGridCustom.CELLSTYLE_NORMAL;
                        break;
                    case 406:
                        rw[Define.DataGridColumnName.Check] = devInfo.CheckBox;
                        string checkStateStyle = Define.DataGridColumnName.Check + "_CellStyleInfo";
                        // With 406 and 508, the check cell gets the normal style only when State
                        // is 2; any other state gives the disabled style.
                        if (devInfo.State == 2)
                        {
                            rw[checkStateStyle] = DataGridCustom.CELLSTYLE_NORMAL;
                        }
                        else
                        {
                            rw[checkStateStyle] = DataGridCustom.CELLSTYLE_DISABLE;
                        }
                        break;
                    case 508:
                        rw[Define.DataGridColumnName.Check] = devInfo.CheckBox;
                        string checkFWStateStyle = Define.DataGridColumnName.Check + "_CellStyleInfo";
                        if (devInfo.State == 2)
                        {
                            rw[checkFWStateStyle] = DataGridCustom.CELLSTYLE_NORMAL;
                        }
                        else
                        {
                            rw[checkFWStateStyle] = DataGridCustom.CELLSTYLE_DISABLE;
                        }
                        break;
                    case 435:
                        rw[Define.DataGridColumnName.State] = devInfo.State;
                        break;
                    case 445:
                        rw[Define.DataGridColumnName.FWState] = devInfo.State;
                        break;
                    case 408:
                        rw[Define.DataGridColumnName.IPAddr] = devInfo.IpAddress;
                        string ipSortName = Define.DataGridColumnName.IPAddr + "_Sort";
                        // The text address is kept as shown, and a companion _Sort column gets an
                        // integer made from it by ConvertIp.ToInt and NetworkToHostOrder, so the
                        // column can be ordered by number rather than as text.
                        rw[ipSortName] = IPAddress.NetworkToHostOrder(ConvertIp.ToInt(devInfo.IpAddress));
                        break;
                    case 410:
                        rw[Define.DataGridColumnName.ModelName] = devInfo.ModelName;
                        break;
                    case 519:
                        rw[Define.DataGridColumnName.ModelName_Multi] = devInfo.ModelName_Multi;
                        break;
                    case 520:
                        rw[Define.DataGridColumnName.InstallFlg] = devInfo.InstallFlg;
                        break;
                    case 412:
                    case 464:
                        // The MAC address is shown with "-" between its parts.
                        rw[Define.DataGridColumnName.MacAddr] = ConvertMAC.ToString(devInfo.MacAddr, "-");
                        break;
                    case 428:
                    case 465:
                        rw[Define.DataGridColumnName.SerialNo] = devInfo.SerialNo;
                        break;
                    case 429:
                    case 466:
                        rw[Define.DataGridColumnName.Version] = devInfo.Version;
                        break;
                    case 456:
                        // Shares the Version column with 429 and 466 but writes AfterVersion
                        // instead.
                        rw[Define.DataGridColumnName.Version] = devInfo.AfterVersion;
                        break;
                    case 438:
                        rw[Define.DataGridColumnName.Message] = devInfo.Message;
                        break;
                    case 439:
                        rw[Define.DataGridColumnName.Message] = devInfo.Message;
                        string messageStyle = Define.DataGridColumnName.Message + "_CellStyleInfo";
                        // This message ID marks the message cell red, while 438 and 440 write the
                        // same text with no style.
                        rw[messageStyle] = DataGridCustom.CELLSTYLE_RED;
                        break;
                    case 440:
                        rw[Define.DataGridColumnName.Message] = devInfo.Message;
                        break;
                    case 449:
                        rw[Define.DataGridColumnName.Quantity] = devInfo.Quantity;
                        break;
                    case 450:
                        rw[Define.DataGridColumnName.CurrentVersion] = devInfo.Version;
                        break;
                    case 451:
                        rw[Define.DataGridColumnName.LatestEdition] = devInfo.AfterVersion;
                        break;
                    case 454:
                        // The progress bar always starts at 0 when the row is built.
                        rw[Define.DataGridColumnName.ProgressBar] = 0;
                        break;
                    case 455:
                        rw[Define.DataGridColumnName.CurrentVersion] = devInfo.VersionExt;
                        break;
                    case 457:
                        rw[Define.DataGridColumnName.ExtAppName] = devInfo.KMS_AppName;
                        break;
                    case 463:
                        // The FileName column is filled from ModelName.
                        rw[Define.DataGridColumnName.FileName] = devInfo.ModelName;
                        break;
                    case 441:
                        rw[Define.DataGridColumnName.ModelNo] = devInfo.ModelNo;
                        break;
                    case 442:
                        rw[Define.DataGridColumnName.DevType] = devInfo.DevType;
                        break;
                    case 443:
                        rw[Define.DataGridColumnName.IntegrateModel] = devInfo.IntegrateModel;
                        break;
                    case 446:
                        // Process starts at 0 and is raised to 4 only when the device state is
                        // notSet.
                        rw[Define.DataGridColumnName.Process] = 0;
                        if (devInfo.DeviceState == SystemAdmin.eProgressDeviceStates.notSet)
                        {
                            rw[Define.DataGridColumnName.Process] = 4;
                        }
                        break;
                    case 436:
                        // DeviceState gets 16 for a device without Https and 32 for one with
                        // Https.
                        if (!devInfo.Https)
                        {
                            rw[Define.DataGridColumnName.DeviceState] = 16;
                        }
                        else
                        {
                            rw[Define.DataGridColumnName.DeviceState] = 32;
                        }
                        break;
                    // All five of these IDs write the same HttpPort value to the Http column.
                    case 420:
                    case 421:
                    case 422:
                    case 423:
                    case 467:
                        rw[Define.DataGridColumnName.Http] = devInfo.HttpPort;
                        break;

                }
            }
        }
    }
}
