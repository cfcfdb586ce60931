/*
 * Builds column descriptors (DataGridCustomColumnData) for the data grids of DGDataManagerOnvif,
 * and looks up extension application info by function id. Each Make method returns a new
 * descriptor, so there is no shared state and no required call order. The descriptor sets the
 * column type, the header type, the name the column binds to and the header text, which is fetched
 * from SharedInstance.Wording by a numeric word id. The _DevData methods take the column name from
 * a DevSettingData.DeviceProperty member name, and the others take it from
 * Define.DataGridColumnName. Most "Ex" variants differ from their plain twin only by setting
 * IsNeedCellStyleInfo to true.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Windows;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class DGDataManagerOnvif
    {
        /// <summary>
        /// Returns true only when the decimal text of funcId equals extAppInfo.FuncId exactly,
        /// using an ordinal string comparison. For example, funcId 12 matches "12" but not "012" or
        /// " 12", and a null FuncId never matches.
        /// </summary>
        private bool ExtSoftAppFuncIdCheck(int funcId, ExtensionAppInfo extAppInfo)
        {
            // FuncIdの一致チェック
            if (funcId.ToString() == extAppInfo.FuncId)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the extension application entry whose FuncId equals funcId, in the array stored on
        /// the device under ExtSoftWareAppInfo. When nothing matches, it returns a new, default
        /// ExtensionAppInfo instead of null, so callers always get an object and must check its
        /// fields to tell "not installed" apart from a real entry.
        /// </summary>
        private ExtensionAppInfo ExtSoftware_InstallCheck(DevSettingData devData, int funcId)
        {
            #region 拡張ソフトアプリ情報チェック


            object appInfo = null;
            // GetItemValue writes the stored property into appInfo through the ref parameter.
            // appInfo starts as null so that it holds only what the device data supplies.
            devData.GetItemValue(DevSettingData.DeviceProperty.ExtSoftWareAppInfo, ref appInfo);

            // The property is expected to hold an ExtensionAppInfo array. A value of any other
            // type makes this cast throw InvalidCastException, and a null value fails once the
            // loop below runs.
            ExtensionAppInfo[] extAppInfos = (ExtensionAppInfo[])appInfo;

            // This default instance is the "not found" result. It is built before the search so
            // that the method can return it unchanged when no entry matches.
            ExtensionAppInfo extAppInfo = new ExtensionAppInfo();

            // The search goes in array order and stops at the first hit. With duplicate FuncId
            // values, the earliest entry wins and later ones are never seen.
            foreach (ExtensionAppInfo extParam in extAppInfos)
            {
                // FuncIdの一致チェック
                if (funcId.ToString() == extParam.FuncId)
                {
                    extAppInfo = extParam;
                    return extAppInfo;
                }
            }
            #endregion
            // This is reached only when no entry matched, including when the array is empty. The
            // result is then the default instance created above.
            return extAppInfo;
        }

        /// <summary>
        /// DataGridCustomColumnData作成メソッド(デバイス検索用)
        /// </summary>
        /// <returns>生成列情報</returns>
        private DataGridCustomColumnData MakeUniqIdColumn_DevData()
        {
            // The column name is the enum member name. For example, DeviceProperty.UniqueID gives
            // "UniqueID". No header word or header type is set for this id column.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.UniqID,
                ColumnName = DevSettingData.DeviceProperty.UniqueID.ToString()
            };
        }

        /// <summary>
        /// This checkbox column binds to the ConnectState member name. It has an empty header text
        /// and a zero text margin, and it asks for per-cell style info.
        /// </summary>
        private DataGridCustomColumnData MakeCheckBoxColumn_DevData()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.CheckBox,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.CheckBox,
                ColumnName = DevSettingData.DeviceProperty.ConnectState.ToString(),
                HeaderDispWord = string.Empty,
                IsNeedCellStyleInfo = true,
                ColumnTextMargin = new Thickness(0, 0, 0, 0)
            };
        }
        /// <summary>
        /// This IP address column binds to the LocalIpAddress member name. It uses header word
        /// 11130031 and is sortable, but it does not ask for per-cell style info, unlike
        /// MakeIPaddrExColumn.
        /// </summary>
        private DataGridCustomColumnData MakeIPaddrColumn_DevData()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = DevSettingData.DeviceProperty.LocalIpAddress.ToString(),
                HeaderDispWord = SharedInstance.Wording.GetWord(11130031),
                IsNeedSortCol = true
            };
        }

       
        /// <summary>
        /// This is a generic text column for device data. The caller passes the bound name and the
        /// header word id. It is the only _DevData builder that sets a fixed width of 100. When
        /// isNeedCellStyle is left out, no per-cell style info is requested.
        /// </summary>
        private DataGridCustomColumnData MakeColumn_DevData(string ColumnName, int wordId, bool isNeedCellStyle = false)
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = ColumnName,
                HeaderDispWord = SharedInstance.Wording.GetWord(wordId),
                IsNeedCellStyleInfo = isNeedCellStyle,
                ColWidth = 100
            };
        }
       
        /// <summary>
        /// This column binds to the DeviceConnectState member name and uses the StateImage column
        /// type. Its header text is empty.
        /// </summary>
        private DataGridCustomColumnData MakeDeviceStateColumn_DevData()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.StateImage,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = DevSettingData.DeviceProperty.DeviceConnectState.ToString(),
                HeaderDispWord = string.Empty,
                ColumnTextMargin = new Thickness(0, 0, 0, 0)
            };
        }

        /// <summary>
        /// DataGridCustomColumnData作成メソッド
        /// </summary>
        /// <returns>生成列情報</returns>
        private DataGridCustomColumnData MakeUniqIdColumn()
        {
            // The grid id column is named by Define.DataGridColumnName.Index. Like its _DevData
            // twin, it sets no header settings.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.UniqID,
                ColumnName = Define.DataGridColumnName.Index
            };
        }

        /// <summary>
        /// This has the same layout as MakeCheckBoxColumn_DevData, but it binds to
        /// Define.DataGridColumnName.Check instead of a device property name.
        /// </summary>
        private DataGridCustomColumnData MakeCheckBoxColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.CheckBox,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.CheckBox,
                ColumnName = Define.DataGridColumnName.Check,
                HeaderDispWord = string.Empty,
                IsNeedCellStyleInfo = true,
                ColumnTextMargin = new Thickness(0, 0, 0, 0)
            };
        }

        /// <summary>
        /// This IP address column asks for per-cell style info. Otherwise it matches
        /// MakeIPaddrColumn: same bound name, header word 11130031, and sortable.
        /// </summary>
        private DataGridCustomColumnData MakeIPaddrExColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.IPAddr,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130031),
                IsNeedCellStyleInfo = true,
                IsNeedSortCol = true
            };
        }

        /// <summary>
        /// This is the plain IP address column. IsNeedCellStyleInfo is set to false explicitly,
        /// which is the only difference from MakeIPaddrExColumn.
        /// </summary>
        private DataGridCustomColumnData MakeIPaddrColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.IPAddr,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130031),
                IsNeedCellStyleInfo = false,
                IsNeedSortCol = true
            };
        }

        /// <summary>
        /// This is a text column bound to MachineState. It uses header word 11140027, the same word
        /// as the DeviceState columns.
        /// </summary>
        private DataGridCustomColumnData MakeMachineStateColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.MachineState,
                HeaderDispWord = SharedInstance.Wording.GetWord(11140027)
            };
        }

        /// <summary>
        /// This is a StateImage column bound to DeviceState, with header word 11140027 and a zero
        /// margin.
        /// </summary>
        private DataGridCustomColumnData MakeDeviceStateColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.StateImage,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.DeviceState,
                HeaderDispWord = SharedInstance.Wording.GetWord(11140027),
                ColumnTextMargin = new Thickness(0, 0, 0, 0)
            };
        }

        /// <summary>
        /// This is the same as MakeDeviceStateColumn except that the header text is empty.
        /// </summary>
        private DataGridCustomColumnData MakeDeviceStateNoColNameColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.StateImage,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.DeviceState,
                HeaderDispWord = "",
                ColumnTextMargin = new Thickness(0, 0, 0, 0)
            };
        }

        /// <summary>
        /// This column uses the FWImage column type and binds to FWState. It has an empty header
        /// and a zero margin.
        /// </summary>
        private DataGridCustomColumnData MakeFWStateColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.FWImage,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.FWState,
                HeaderDispWord = string.Empty,
                ColumnTextMargin = new Thickness(0, 0, 0, 0)
            };
        }

        /// <summary>
        /// This is a text column bound to ModelName with header word 11140025.
        /// </summary>
        private DataGridCustomColumnData MakeModelNameColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.ModelName,
                HeaderDispWord = SharedInstance.Wording.GetWord(11140025)
            };
        }

        /// <summary>
        /// This uses the same header word as MakeModelNameColumn, but it binds to ModelName_Multi,
        /// so each grid picks the variant that matches its row data.
        /// </summary>
        private DataGridCustomColumnData MakeModelNameMultiColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.ModelName_Multi,
                HeaderDispWord = SharedInstance.Wording.GetWord(11140025)
            };
        }

        /// <summary>
        /// DataGridCustomColumnData作成メソッド（インストールフラグ用）
        /// </summary>
        private DataGridCustomColumnData MakeInstallFlgColumn()
        {
            // A Visiblity-type column bound to InstallFlg. It sets no header type and no header
            // text.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Visiblity,
                ColumnName = Define.DataGridColumnName.InstallFlg
            };
        }

        /// <summary>
        /// This is a text column bound to MacAddr with header word 11140026.
        /// </summary>
        private DataGridCustomColumnData MakeMacAddrColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.MacAddr,
                HeaderDispWord = SharedInstance.Wording.GetWord(11140026)
            };
        }

        /// <summary>
        /// This is a plain subnet text column with header word 11130032, and it has no per-cell
        /// styling.
        /// </summary>
        private DataGridCustomColumnData MakeSubnetColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.SubNet,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130032)
            };
        }

        /// <summary>
        /// This is the subnet column with per-cell style info turned on. Its bound name and header
        /// word are the same as in MakeSubnetColumn.
        /// </summary>
        private DataGridCustomColumnData MakeSubnetExColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.SubNet,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130032),
                IsNeedCellStyleInfo = true
            };
        }

        /// <summary>
        /// This is a plain gateway text column with header word 11130033.
        /// </summary>
        private DataGridCustomColumnData MakeGatewayColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Gateway,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130033)
            };
        }

        /// <summary>
        /// This is the gateway column with per-cell style info. It is otherwise identical to
        /// MakeGatewayColumn.
        /// </summary>
        private DataGridCustomColumnData MakeGatewayExColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Gateway,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130033),
                IsNeedCellStyleInfo = true
            };
        }

        /// <summary>
        /// This column binds to IPAddrPcPort with header word 13070007. It is sortable and also
        /// asks for per-cell style info. Unlike other pairs, there is no plain variant of it here.
        /// </summary>
        private DataGridCustomColumnData MakeIpAddressPcPortColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.IPAddrPcPort,
                HeaderDispWord = SharedInstance.Wording.GetWord(13070007),
                IsNeedSortCol = true,
                IsNeedCellStyleInfo = true
            };
        }

        /// <summary>
        /// This is a plain column bound to SubNetPcPort with header word 13070008.
        /// </summary>
        private DataGridCustomColumnData MakeSubnetPcPortColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.SubNetPcPort,
                HeaderDispWord = SharedInstance.Wording.GetWord(13070008)
            };
        }

        /// <summary>
        /// This is the SubNetPcPort column with per-cell style info. Otherwise it matches
        /// MakeSubnetPcPortColumn.
        /// </summary>
        private DataGridCustomColumnData MakeSubnetPcPortExColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.SubNetPcPort,
                HeaderDispWord = SharedInstance.Wording.GetWord(13070008),
                IsNeedCellStyleInfo = true
            };
        }

        /// <summary>
        /// This is a sortable column bound to Http with header word 11130034.
        /// </summary>
        private DataGridCustomColumnData MakeHTTPColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Http,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130034),
                IsNeedSortCol = true
            };
        }

        /// <summary>
        /// This binds to the same Http column as MakeHTTPColumn but takes header word 11130035. The
        /// bound data is the same, and only the header text differs.
        /// </summary>
        private DataGridCustomColumnData MakeHTTPCHColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Http,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130035),
                IsNeedSortCol = true
            };
        }

        /// <summary>
        /// This is MakeHTTPColumn with per-cell style info added. It keeps header word 11130034 and
        /// stays sortable.
        /// </summary>
        private DataGridCustomColumnData MakeHTTPExColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Http,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130034),
                IsNeedCellStyleInfo = true,
                IsNeedSortCol = true
            };
        }

        /// <summary>
        /// This is MakeHTTPCHColumn with per-cell style info added. It keeps header word 11130035.
        /// </summary>
        private DataGridCustomColumnData MakeHTTPExCHColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Http,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130035),
                IsNeedCellStyleInfo = true,
                IsNeedSortCol = true
            };
        }

        /// <summary>
        /// This is a plain text column bound to UserName with header word 11130001.
        /// </summary>
        private DataGridCustomColumnData MakeUserNameColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.UserName,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130001)
            };
        }

        /// <summary>
        /// This is the UserName column with per-cell style info. Its header word and bound name are
        /// the same as in the plain version.
        /// </summary>
        private DataGridCustomColumnData MakeUserNameExColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.UserName,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130001),
                IsNeedCellStyleInfo = true
            };
        }

        /// <summary>
        /// This is a plain text column bound to Password. It uses header word 11130002, the same as
        /// MakePasswordHiddenColumn.
        /// </summary>
        private DataGridCustomColumnData MakePasswordColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Password,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130002)
            };
        }

        /// <summary>
        /// DataGridCustomColumnData作成メソッド（パスワード内容非表示用）
        /// </summary>
        private DataGridCustomColumnData MakePasswordHiddenColumn()
        {
            // This is a Visiblity-type column bound to PasswordHidden. It keeps the same header
            // word as MakePasswordColumn, so both variants show the same header.
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Visiblity,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.PasswordHidden,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130002)
            };
        }

        /// <summary>
        /// This is a text column bound to SerialNo with header word 11130038.
        /// </summary>
        private DataGridCustomColumnData MakeSerialNoColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.SerialNo,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130038)
            };
        }

        /// <summary>
        /// This is a text column bound to Version with header word 11130039.
        /// </summary>
        private DataGridCustomColumnData MakeVersionColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Version,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130039)
            };
        }

        /// <summary>
        /// The header joins two words with the second one in parentheses. If the words were X and
        /// Y, the header would read "X(Y)". The column binds to VersionBefore, not Version.
        /// </summary>
        private DataGridCustomColumnData MakeVersionBeforeColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.VersionBefore,
                HeaderDispWord = $"{SharedInstance.Wording.GetWord(11130039)}({SharedInstance.Wording.GetWord(11130051)})"
            };
        }

        /// <summary>
        /// This is an UpdateIcon column bound to Version_Icon, with an empty header text.
        /// </summary>
        private DataGridCustomColumnData MakeVersionIconColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.UpdateIcon,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Version_Icon,
                HeaderDispWord = ""
            };
        }

        /// <summary>
        /// This is a plain text column bound to DNS with header word 11130040.
        /// </summary>
        private DataGridCustomColumnData MakeDnsColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.DNS,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130040)
            };
        }

        /// <summary>
        /// This is the DNS column with per-cell style info. It is otherwise identical to
        /// MakeDnsColumn.
        /// </summary>
        private DataGridCustomColumnData MakeDnsExColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.DNS,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130040),
                IsNeedCellStyleInfo = true
            };
        }

        /// <summary>
        /// This is a plain text column bound to ConnectMode with header word 11130041.
        /// </summary>
        private DataGridCustomColumnData MakeConnectModeColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.ConnectMode,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130041)
            };
        }

        /// <summary>
        /// This is the ConnectMode column with per-cell style info. Its header word and bound name
        /// are the same as in the plain version.
        /// </summary>
        private DataGridCustomColumnData MakeConnectModeExColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.ConnectMode,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130041),
                IsNeedCellStyleInfo = true
            };
        }

        /// <summary>
        /// This is an UpdateIcon column bound to State with a fixed width of 30. No header text is
        /// set here.
        /// </summary>
        private DataGridCustomColumnData MakeStateColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.UpdateIcon,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.State,
                ColWidth = 30
            };
        }

        /// <summary>
        /// This binds to DeviceState like MakeDeviceStateColumn, but with the UpdateIcon type
        /// instead of StateImage. Both use header word 11140027.
        /// </summary>
        private DataGridCustomColumnData MakeStateIconColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.UpdateIcon,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.DeviceState,
                HeaderDispWord = SharedInstance.Wording.GetWord(11140027)
            };
        }

        /// <summary>
        /// This is the same as MakeStateIconColumn except that the header text is empty.
        /// </summary>
        private DataGridCustomColumnData MakeStateIconNoColNameColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.UpdateIcon,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.DeviceState,
                HeaderDispWord = ""
            };
        }

        /// <summary>
        /// This is a plain text column bound to Message with header word 11130042.
        /// </summary>
        private DataGridCustomColumnData MakeMessageColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Message,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130042)
            };
        }

        /// <summary>
        /// This is the Message column with per-cell style info turned on. The bound name and header
        /// word are the same as in MakeMessageColumn.
        /// </summary>
        private DataGridCustomColumnData MakeMessageRedColumn()
        {
            return new DataGridCustomColumnData
            {
                Type = DataGridCustomColumnData.ColumnType.Text,
                HeaderType = DataGridCustomColumnData.HeaderColumnType.Text,
                ColumnName = Define.DataGridColumnName.Message,
                HeaderDispWord = SharedInstance.Wording.GetWord(11130042),
                IsNeedCellStyleInfo = true
            };
        }


    }
}
