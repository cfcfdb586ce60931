/*
 * Turns device and extension-app data into grid content: wording text for an app's install and
 * registration-key state, and DataTable rows for a device grid. PackDataTable walks the device
 * list, creates one row per device from the table's schema and hands it to PackDataRow.
 * PackDataRow writes only the cells named by the column IDs it is given; PackDataTable supplies
 * those from _colIDList. GetInstallAppState and GetRegistrationKeyState map an ExtensionAppInfo's
 * support flag, install ID, key state and remaining trial time to words fetched by numeric ID.
 * PackDataRow can also change a device's State, so packing a row can alter the input object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// DataManager
    /// </summary>
    public partial class DGDataManagerCGI
    {
        #region Field
        #region Private
        /// <summary>
        /// PackDataTable passes this list for every row, so it must hold the column IDs before that
        /// call; a null list makes the foreach in PackDataRow throw.
        /// </summary>
        private List<int> _colIDList;
        #endregion
        #endregion

        #region Public Function
        /// <summary>
        /// インストール済みアプリ状態取得
        /// </summary>
        /// <param name="devAppInfo">登録アプリ情報</param>
        /// <param name="appIndex">アプリ状態Index格納対象</param>
        /// <return>アプリ情報のうち状態の文字列を返す</return>
        public string GetInstallAppState(ExtensionAppInfo devAppInfo, ref int appIndex)
        {
            // RegKeyState values other than 0, 1 and 2 fall to the default branch, which returns
            // this empty string and leaves the caller's appIndex unchanged.
            var state = string.Empty;

            // Unsupported apps give index 0 and no text; this check runs first, so InstallId is
            // not read for them.
            if (!devAppInfo.IsSupport)
            {
                appIndex = 0;
                return string.Empty;
            }

            // InstallId must not be null here. An empty install ID gives index 1 and word 13600014
            // before the key state is consulted.
            if (0 >= devAppInfo.InstallId.Length)
            {
                appIndex = 1;
                state = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(13600014);
                return state;
            }

            // Key state 1 gives index 2 directly; states 0 and 2 share the trial-time branch
            // below.
            int keyState = devAppInfo.RegKeyState;
            switch (keyState)
            {
                case 1:
                    appIndex = 2;
                    state = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(13600212);
                    break;
                case 0:
                case 2:
                    {
                        // A positive remaining time is shown as a day count, index 3.
                        var devInfoRemainTraialTime = devAppInfo.RemainTraialTime;
                        if (0 < devInfoRemainTraialTime)
                        {
                            // The value is divided by 60 and then by 24, that is by 1440, and
                            // rounded up. For example, 1500 gives 1.04 and shows 2; 1440 gives
                            // exactly 1; 1 gives 1.
                            double time = devInfoRemainTraialTime / 60d / 24d;
                            var day = (int)Math.Ceiling(time);
                            // The fetched word is used as the format string, with the day count
                            // passed as its first argument.
                            state = string.Format(Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(13600012), day.ToString());
                            appIndex = 3;
                        }
                        else
                        {
                            // Zero or negative times are read as codes. -3 gives index 4. -1 gives
                            // index 2 and the same word as key state 1. Any other value, including
                            // 0, gives index 5.
                            switch (devInfoRemainTraialTime)
                            {
                                case -3: // 規定時間経過
                                    appIndex = 4;
                                    state = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(13600023);
                                    break;

                                case -1: // 認証済み
                                    appIndex = 2;
                                    state = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(13600212);
                                    break;

                                default: // 試用期間終了
                                    appIndex = 5;
                                    state = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(13600013);
                                    break;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            return state;
        }

        /// <summary>
        /// アプリケーション状態取得
        /// </summary>
        /// <param name="devAppInfo">登録アプリ情報</param>
        /// <return>アプリ情報のうち状態の文字列を返す</return>
        private string GetRegistrationKeyState(ExtensionAppInfo devAppInfo)
        {
            // Only the support flag and RegKeyState are read; InstallId and trial time are
            // ignored. States 0 and 2 get different words here, although GetInstallAppState treats
            // them alike. Any other state returns an empty string.
            string state = string.Empty;
            if (!devAppInfo.IsSupport)
            {
                return state;
            }
            if (devAppInfo.RegKeyState == 0)
            {
                state = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(13600211);
                return state;
            }
            if (devAppInfo.RegKeyState == 2)
            {
                state = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(13600210);
                return state;
            }
            if (devAppInfo.RegKeyState == 1)
            {
                state = Lorvolin.Bus.AdminConsole.AcCommon.SharedInstance.Wording.GetWord(13600215);
                return state;
            }
            return state;
        }
        #endregion

        #region Private Function
        /// <summary>
        /// 読込んだデータをDataTableに移す
        /// </summary>
        private void PackDataTable(ref DataTable dt, List<TargetDeviceInfo> devInfos)
        {
            // Rows are appended in devInfos order. dt must already contain every column
            // PackDataRow writes, including the style and sort companion columns; a missing column
            // name makes the DataRow indexer throw.
            foreach (var devInfo in devInfos)
            {
                // The row takes dt's schema, is filled while detached, and is added only
                // afterwards. Columns not named in the ID list keep their defaults.
                DataRow rw = dt.NewRow();
                PackDataRow(ref rw, _colIDList, devInfo);
                dt.Rows.Add(rw);
            }
        }

        /// <summary>
        /// 読込んだデータをDataGrid表示データへ移す
        /// </summary>
        /// <param name="rw"></param>
        /// <param name="colIDList"></param>
        /// <param name="devInfo"></param>
        public void PackDataRow(ref DataRow rw, List<int> colIDList, TargetDeviceInfo devInfo)
        {
            // Several IDs write the same cell (Check, Version, CurrentVersion, Message, Http). If
            // the list holds more than one of them, the later ID's value is the one kept.
            foreach (int value in colIDList)
            {
                switch (value)
                {
                    case Define.DataGridColumnID.COLUMN_ID:
                        rw[Define.DataGridColumnName.Index] = devInfo.Id;
                        break;

                    case Define.DataGridColumnID.COLUMN_CHECK:
                        rw[Define.DataGridColumnName.Check] = devInfo.CheckBox;
                        // Each style companion column is named by appending CELLSTYLE_INFO to the
                        // data column's name.
                        var cellStyle1 = string.Format("{0}{1}", Define.DataGridColumnName.Check, Define.CELLSTYLE_INFO);
                        rw[cellStyle1] = DataGridCustom.CELLSTYLE_NORMAL;
                        break;

                    case Define.DataGridColumnID.COLUMN_ALLCHECK:
                        // The check is set regardless of devInfo.CheckBox.
                        rw[Define.DataGridColumnName.Check] = true;
                        var cellStyle2 = string.Format("{0}{1}", Define.DataGridColumnName.Check, Define.CELLSTYLE_INFO);
                        rw[cellStyle2] = DataGridCustom.CELLSTYLE_NORMAL;
                        break;

                    case Define.DataGridColumnID.COLUMN_STATECHECK:
                        {
                            rw[Define.DataGridColumnName.Check] = devInfo.CheckBox;
                            var cellStyle = string.Format("{0}{1}", Define.DataGridColumnName.Check, Define.CELLSTYLE_INFO);
                            // The checkbox gets the normal style only when State equals NORMAL;
                            // every other state shows it disabled.
                            if (devInfo.State == (int)SystemAdmin.eState.NORMAL)
                            {
                                rw[cellStyle] = DataGridCustom.CELLSTYLE_NORMAL;
                            }
                            else
                            {
                                rw[cellStyle] = DataGridCustom.CELLSTYLE_DISABLE;
                            }
                        }
                        break;
                    case Define.DataGridColumnID.COLUMN_STATECHECK_EXD:
                        {
                            rw[Define.DataGridColumnName.Check] = devInfo.CheckBox;
                            var cellStyle = string.Format("{0}{1}", Define.DataGridColumnName.Check, Define.CELLSTYLE_INFO);
                            if (devInfo.State == (int)SystemAdmin.eState.NORMAL)
                            {
                                rw[cellStyle] = DataGridCustom.CELLSTYLE_NORMAL;
                            }
                            else if (devInfo.State == -1 && devInfo.CheckBox == true)
                            {
                                rw[cellStyle] = DataGridCustom.CELLSTYLE_DISABLE;
                                devInfo.State = (int)SystemAdmin.eState.NORMAL;
                            }
                            else
                            {
                                rw[cellStyle] = DataGridCustom.CELLSTYLE_DISABLE;
                            }
                        }
                        break;

                    case Define.DataGridColumnID.COLUMN_STATE:
                        rw[Define.DataGridColumnName.State] = devInfo.State;
                        break;

                    case Define.DataGridColumnID.COLUMN_FWSTATE:
                        // The firmware-state cell takes the same State value as COLUMN_STATE.
                        rw[Define.DataGridColumnName.FWState] = devInfo.State;
                        break;

                    case Define.DataGridColumnID.COLUMN_IP:
                        rw[Define.DataGridColumnName.IPAddr] = devInfo.IpAddress;
                        var ipSort = string.Format("{0}{1}", Define.DataGridColumnName.IPAddr, Define.SORT_INFO);
                        // The integer from ConvertIp.ToInt passes through NetworkToHostOrder,
                        // which swaps its bytes on little-endian hosts. The result is stored in
                        // the IP column name plus SORT_INFO, as a numeric value beside the text
                        // address.
                        rw[ipSort] = IPAddress.NetworkToHostOrder(ConvertIp.ToInt(devInfo.IpAddress));
                        break;

                    case Define.DataGridColumnID.COLUMN_MODEL:
                        rw[Define.DataGridColumnName.ModelName] = devInfo.ModelName;
                        break;

                    case Define.DataGridColumnID.COLUMN_MODEL_MULTI:
                        rw[Define.DataGridColumnName.ModelName_Multi] = devInfo.ModelName_Multi;
                        break;
                    
                    case Define.DataGridColumnID.COLUMN_INSTALLFLG:
                        rw[Define.DataGridColumnName.InstallFlg] = devInfo.InstallFlg;
                        break;
                        
                    case Define.DataGridColumnID.COLUMN_AIRELAYTARGET:
                        // Ids of 100000 or more are reduced modulo 100000, so 100123 becomes 123
                        // and 250007 becomes 50007; smaller ids are written unchanged.
                        rw[Define.DataGridColumnName.AiRelayTargetIdFlag] = (devInfo.Id >= 100000 ? devInfo.Id % 100000 : devInfo.Id);                   
                        break;

                    case Define.DataGridColumnID.COLUMN_AIRELAYTARGET_EXTKIND:
                        rw[Define.DataGridColumnName.AiRelayExtKindFlag] = devInfo.ExtKind;
                        break;

                    case Define.DataGridColumnID.COLUMN_MAC:
                    // Both MAC IDs produce the same cell.
                    case Define.DataGridColumnID.COLUMN_MAC_EXD:
                        rw[Define.DataGridColumnName.MacAddr] = ConvertMAC.ToString(devInfo.MacAddr, "-");//メモリ上は : から - に変更
                        break;

                    case Define.DataGridColumnID.COLUMN_SERIALNO:
                    case Define.DataGridColumnID.COLUMN_SERIALNO_EXD:
                        rw[Define.DataGridColumnName.SerialNo] = devInfo.SerialNo;
                        break;
                    case Define.DataGridColumnID.COLUMN_VERSION:
                    case Define.DataGridColumnID.COLUMN_VERSION_EXD:
                        rw[Define.DataGridColumnName.Version] = devInfo.Version;
                        break;
                    case Define.DataGridColumnID.COLUMN_VERSIONTO_EXD:
                        // This writes AfterVersion into the same Version cell that COLUMN_VERSION
                        // fills, so the later of the two in the list wins.
                        rw[Define.DataGridColumnName.Version] = devInfo.AfterVersion;
                        break;
                    case Define.DataGridColumnID.COLUMN_MESSAGE:
                        rw[Define.DataGridColumnName.Message] = devInfo.Message;
                        break;
                    case Define.DataGridColumnID.COLUMN_MESSAGE_RED_EXD:
                        // Same text as COLUMN_MESSAGE, but the Message cell's companion style is
                        // set to red.
                        rw[Define.DataGridColumnName.Message] = devInfo.Message;
                        var cellStyleInfo = string.Format("{0}{1}", Define.DataGridColumnName.Message, Define.CELLSTYLE_INFO);
                        rw[cellStyleInfo] = DataGridCustom.CELLSTYLE_RED;
                        break;
                    case Define.DataGridColumnID.COLUMN_MESSAGE_EXD:
                        rw[Define.DataGridColumnName.Message] = devInfo.Message;
                        break;
                    case Define.DataGridColumnID.COLUMN_QUANTITY:
                        rw[Define.DataGridColumnName.Quantity] = devInfo.Quantity;
                        break;
                    case Define.DataGridColumnID.COLUMN_VERSIONFROM_EXD:
                        rw[Define.DataGridColumnName.CurrentVersion] = devInfo.Version;
                        break;
                    case Define.DataGridColumnID.COLUMN_VERSIONTO2_EXD:
                        rw[Define.DataGridColumnName.LatestEdition] = devInfo.AfterVersion;
                        break;
                    case Define.DataGridColumnID.COLUMN_PROGRESSBAR_EXTAPP:
                        // Progress starts at 0 for every packed row.
                        rw[Define.DataGridColumnName.ProgressBar] = 0;
                        break;
                    case Define.DataGridColumnID.COLUMN_VERSIONEXT_EXD:
                        rw[Define.DataGridColumnName.CurrentVersion] = devInfo.VersionExt;
                        break;
                    case Define.DataGridColumnID.COLUMN_APPNAME_EXD:
                        rw[Define.DataGridColumnName.ExtAppName] = devInfo.KMS_AppName;
                        break;
                    case Define.DataGridColumnID.COLUMN_FILENAME_EXD:
                        // The file-name cell is filled from ModelName, not from a separate field.
                        rw[Define.DataGridColumnName.FileName] = devInfo.ModelName;
                        break;
                    case Define.DataGridColumnID.COLUMN_MODELNO:
                        rw[Define.DataGridColumnName.ModelNo] = devInfo.ModelNo;
                        break;
                    case Define.DataGridColumnID.COLUMN_DEVTYPE:
                        rw[Define.DataGridColumnName.DevType] = devInfo.DevType;
                        break;
                    case Define.DataGridColumnID.COLUMN_INTEGRATEMODEL:
                        rw[Define.DataGridColumnName.IntegrateModel] = devInfo.IntegrateModel;
                        break;
                    case Define.DataGridColumnID.COLUMN_PROCESS:
                        // Process is 0 unless the device state is SendSetHttps, which gives 4.
                        rw[Define.DataGridColumnName.Process] = 0;
                        if( devInfo.DeviceState == SystemAdmin.eProgressDeviceStates.SendSetHttps ){
                            rw[Define.DataGridColumnName.Process] = 4;
                        }
                        break;
                    case Define.DataGridColumnID.COLUMN_DEVICESTATE:
                        // The Https flag is stored as the int of the policy enum's Valid or
                        // Invalid member, not as a bool.
                        if (!(devInfo).Https)
                        {
                            rw[Define.DataGridColumnName.DeviceState] = (int)DevicePolicyAccess.ePolicyDeviceHttps.Invalid;
                        }
                        else
                        {
                            rw[Define.DataGridColumnName.DeviceState] = (int)DevicePolicyAccess.ePolicyDeviceHttps.Valid;
                        }
                        break;
                    case Define.DataGridColumnID.COLUMN_HTTP:
                    case Define.DataGridColumnID.COLUMN_HTTP_HTTPS_POLICY:
                    case Define.DataGridColumnID.COLUMN_PORT_0:
                    case Define.DataGridColumnID.COLUMN_PORT_1:
                    case Define.DataGridColumnID.COLUMN_SET_HTTPS:
                        // Five different IDs all put HttpPort into the one Http column.
                        rw[Define.DataGridColumnName.Http] = devInfo.HttpPort;
                        break;

                    // Unrecognised IDs write nothing, so the row keeps its default values for
                    // them.
                    default:
                        break;
                }
            }
        }
        #endregion

    }
}
