/*
 * Builds the DataGridCustomColumnData descriptions that DGDataManagerCGI uses for its grid
 * columns, and provides two lookups over a device's extension application list. Each Make...Column
 * method creates a new object on every call with a fixed Type, HeaderType, binding name and
 * optional header word. The _DevData variants name their column after the string form of a
 * DevSettingData.DeviceProperty value, and the others use Define.DataGridColumnName constants. The
 * two lookup methods match a numeric function ID against ExtensionAppInfo.FuncId by comparing its
 * decimal text.
 */
using System;
using System.Linq;
using System.Windows;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcOnvifDeviceControl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.IctuxCommon;
using static Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData;
using static Lorvolin.Bus.AdminConsole.AcWpfControl.DataGridCustomColumnData;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class DGDataManagerCGI
    {
        /// --------------------------------------------------------------------
        /// <summary>
        ///     抽出したファンクションIDが参加確認対象操作コード情報に属しているか確認する </summary>
        /// <param name="funcId">
        ///     int型のファンクションID</param>
        /// <param name="extAppInfo">
        ///     チェック対象の参加確認対象操作コード情報</param>
        /// <returns>
        ///     true:identical, false:not identical</returns>
        /// --------------------------------------------------------------------
        private bool ExtSoftAppFuncIdCheck(int funcId, ExtensionAppInfo extAppInfo)
        {
            // funcId is turned into its decimal text and compared with ==, which is an ordinal,
            // case-sensitive string comparison. funcId 12 matches FuncId "12" but not "012" or "12
            // ", and a null FuncId never matches.
            if (funcId.ToString() == extAppInfo.FuncId)
            {
                return true;
            }

            // Reached on any mismatch, including a null or empty FuncId.
            return false;
        }
        /// --------------------------------------------------------------------
        /// <summary>
        ///     抽出したファンクションIDと値が一致する参加確認対象操作コード情報を返却する</summary>
        /// <param name="devData">
        ///     DevSettingDataクラスのインスタンス</param>
        /// <param name="funcId">
        ///     int型のファンクションID</param>
        /// <returns>
        ///     成功：ファンクションIDと値が一致する参加確認対象操作コード情報
        ///     失敗：初期化されたExtensionAppInfo構造体は例外の在処を知り得なかったので、呼出し側で初期化された構
        ///           造体かチェックすることにした。下記のチェックを行う。
        ///           常設対象操作コードID = 0
        ///           操作コードDB表記名 = "" 
        /// --------------------------------------------------------------------
        private ExtensionAppInfo ExtSoftware_InstallCheck(DevSettingData devData, int funcId)
        {
            // 値の取得
            object obj = null;
            // The extension application list is read out of devData through the ref argument as an
            // untyped object, and obj starts as null before the call.
            devData.GetItemValue(DevSettingData.DeviceProperty.PROP_EXTENSION_APPLICATION, ref obj);
            // The explicit cast requires the property to hold an ExtensionAppInfo[]. Any other
            // type throws InvalidCastException, and a null value passes the cast but makes the
            // foreach below throw NullReferenceException.
            ExtensionAppInfo[] extAppInfo = (ExtensionAppInfo[])obj;

            // This default-constructed value is the not-found result, returned for an empty array
            // or when no entry matches.
            ExtensionAppInfo cmp = new ExtensionAppInfo();

            // Entries are scanned in array order, so with duplicate FuncId values the first one
            // wins. For example, with FuncIds "3", "7", "7" and funcId 7, the entry at index 1 is
            // returned.
            foreach (ExtensionAppInfo extParam in extAppInfo)
            {
                // Uses the same decimal-text comparison as ExtSoftAppFuncIdCheck, written inline
                // rather than calling it.
                if (funcId.ToString() == extParam.FuncId)
                {
                    cmp = extParam;
                    // Returning on the first hit ends the scan, so later entries are never
                    // inspected.
                    return cmp;
                }
            }
            // No entry matched, so callers receive the default value and must tell it apart from a
            // real match themselves.
            return cmp;
        }

        // 以下、DataGridのHeaderに表示する
        /// <summary>
        /// DataGridの"#"列を作成する(デバイスデータ)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeUniqIdColumn_DevData()
        {
            // Index column for the device-data grid. Only Type and ColumnName are set, so header
            // type and header text stay at the DataGridCustomColumnData defaults. The name is the
            // string form of DeviceProperty.PROP_INDEX rather than the Define.DataGridColumnName
            // constant that MakeUniqIdColumn uses.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Index,
                ColumnName = DevSettingData.DeviceProperty.PROP_INDEX.ToString()
            };
        }

        /// <summary>
        /// DataGridのCheckboxのみの列を作成(デバイスデータ)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeCheckBoxColumn_DevData()
        {
            // Checkbox column with a checkbox header, no header text, cell style information
            // requested and zero margin on all four sides. It matches MakeCheckBoxColumn except
            // that its name comes from DeviceProperty.PROP_CHECK.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.CheckBox,
                HeaderType = HeaderColumnType.CheckBox,
                ColumnName = DevSettingData.DeviceProperty.PROP_CHECK.ToString(),
                HeaderDispWord = string.Empty,
                IsNeedCellStyleInfo = true,
                ColumnTextMargin = new Thickness(0, 0, 0, 0)
            };
        }

        /// <summary>
        /// DataGridの「IPアドレス」列を作成(デバイスデータ)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeIPaddrColumn_DevData()
        {
            // Sortable IP address column named after DeviceProperty.PROP_IPADDR. The header word
            // is looked up in the shared wording table when this object is built, and the returned
            // text is what gets stored.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = DevSettingData.DeviceProperty.PROP_IPADDR.ToString(),
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.NW_SETTING_IP_ADDRESS),
                IsNeedSortCol = true
            };
        }

        /// <summary>
        /// DataGridの「wordId」列を作成(デバイスデータ)
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <param name="wordId"></param>
        /// <param name="isNeedCellStyle"></param>
        /// <returns></returns>
        private DataGridCustomColumnData MakeColumn_DevData(string ColumnName, int wordId, bool isNeedCellStyle = false)
        {
            // Generic column for device data: the caller supplies the binding name and the wording
            // ID. For example, passing a WORD_DEFINE_NO value cast to int gives a header showing
            // that word. Width is fixed at 100, and cell style information stays off unless
            // isNeedCellStyle is passed as true. No sorting is requested.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = ColumnName,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord(wordId),
                IsNeedCellStyleInfo = isNeedCellStyle,
                ColWidth = 100
            };
        }

        /// <summary>
        /// DataGridの「DEVICE STATE」列を作成（デバイスデータ）
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeDeviceStateColumn_DevData()
        {
            // State-type column bound to DeviceProperty.PROP_PARSE_STATE, with a blank header and
            // zero margin. Unlike MakeDeviceStateColumn, it shows no header word.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.State,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = DevSettingData.DeviceProperty.PROP_PARSE_STATE.ToString(),
                HeaderDispWord = string.Empty,
                ColumnTextMargin = new Thickness(0, 0, 0, 0)
            };
        }


        /// <summary>
        /// DataGridの"#"列を作成する
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeUniqIdColumn()
        {
            // Index column for the other grids, named by Define.DataGridColumnName.Index. As in
            // the device-data version, only Type and ColumnName are set.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Index,
                ColumnName = Define.DataGridColumnName.Index,
            };
        }
        /// <summary>
        /// DataGridのCheckboxのみの列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeCheckBoxColumn()
        {
            // Same settings as MakeCheckBoxColumn_DevData, but bound to
            // Define.DataGridColumnName.Check.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.CheckBox,
                HeaderType = HeaderColumnType.CheckBox,
                ColumnName = Define.DataGridColumnName.Check,
                HeaderDispWord = string.Empty,
                IsNeedCellStyleInfo = true,
                ColumnTextMargin = new Thickness(0, 0, 0, 0)
            };
        }
        /// <summary>
        /// DataGridの「IPアドレス」列を作成（書込み不可）
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeIPaddrExColumn()
        {
            // Sortable IP address column with cell style information requested. It shares
            // ColumnName and header with MakeIPaddrColumn and differs from it only in
            // IsNeedCellStyleInfo.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.IPAddr,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.NW_SETTING_IP_ADDRESS),
                IsNeedCellStyleInfo = true,
                IsNeedSortCol = true
            };
        }
        /// <summary>
        /// DataGridの「IPアドレス」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeIPaddrColumn()
        {
            // IsNeedCellStyleInfo is set to false explicitly here; it is the one setting that
            // separates this column from MakeIPaddrExColumn.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.IPAddr,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.NW_SETTING_IP_ADDRESS),
                IsNeedCellStyleInfo = false,
                IsNeedSortCol = true
            };
        }
        /// <summary>
        /// DataGridの「MachineState」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeMachineStateColumn()
        {
            // Normal-type column bound to MachineState with the DEV_SETTING_STATE word as header.
            // MakeDeviceStateColumn uses the same header word but the State type.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.MachineState,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.DEV_SETTING_STATE),
            };
        }
        /// <summary>
        /// DataGridの「DEVICE STATE」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeDeviceStateColumn()
        {
            // State-type column bound to DeviceState, headed by the DEV_SETTING_STATE word, with
            // zero margin. MakeDeviceStateNoColNameColumn, MakeStateIconColumn and
            // MakeStateIconNoColNameColumn bind the same name.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.State,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.DeviceState,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.DEV_SETTING_STATE),
                ColumnTextMargin = new Thickness(0, 0, 0, 0)
            };
        }
        /// <summary>
        /// DataGridの「DEVICE STATE」列を作成(列名なし)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeDeviceStateNoColNameColumn()
        {
            // Identical to MakeDeviceStateColumn except that the header text is blank instead of
            // showing the state word.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.State,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.DeviceState,
                HeaderDispWord = "",
                ColumnTextMargin = new Thickness(0, 0, 0, 0)
            };
        }

        /// <summary>
        /// DataGridの「FWStateStr」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeFWStateColumn()
        {
            // The only column of type FWState here; it is bound to FWState with a blank header and
            // zero margin.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.FWState,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.FWState,
                HeaderDispWord = string.Empty,
                ColumnTextMargin = new Thickness(0, 0, 0, 0)
            };
        }
        /// <summary>
        /// DataGridの「モデル名」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeModelNameColumn()
        {
            // Model name column with the MNT507_MODEL word as header; no sorting or cell style is
            // requested.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.ModelName,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.MNT507_MODEL),
            };
        }
        /// <summary>
        /// DataGridの「モデル名」列を作成(複数選択OKの場合に使用)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeModelNameMultiColumn()
        {
            // Same header and settings as MakeModelNameColumn; only the binding name differs,
            // being ModelName_Multi.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.ModelName_Multi,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.MNT507_MODEL),
            };
        }

        /// <summary>
        /// DataGridの「インストール」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeInstallFlgColumn()
        {
            // Checked-type column bound to InstallFlg. Only Type and ColumnName are set, so header
            // type and text stay at their defaults.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Checked,
                ColumnName = Define.DataGridColumnName.InstallFlg,
            };
        }

        /// <summary>
        /// DataGridの「MacAddr」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeMacAddrColumn()
        {
            // MAC address column with the DEV_SETTING_MAC_ADDRESS word as header.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.MacAddr,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.DEV_SETTING_MAC_ADDRESS),
            };
        }

        /// <summary>
        /// DataGridの「サブネットマスク」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeSubnetColumn()
        {
            // Subnet mask column. MakeSubnetExColumn uses the same name and header and only adds
            // cell style information.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.SubNet,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.NW_SETTING_SUBNET_MASK),
            };
        }

        /// <summary>
        /// DataGridの「サブネットマスク」列を作成(書込み不可)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeSubnetExColumn()
        {
            // Adds IsNeedCellStyleInfo = true to the MakeSubnetColumn settings; the name and
            // header are unchanged.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.SubNet,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.NW_SETTING_SUBNET_MASK),
                IsNeedCellStyleInfo = true
            };
        }
        /// <summary>
        /// DataGridの「デフォルトゲートウェイ」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeGatewayColumn()
        {
            // Default gateway column, paired with MakeGatewayExColumn, which differs only by
            // requesting cell style information.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.Gateway,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.NW_SETTING_DEFAULT_GATEWAY),
            };
        }
        /// <summary>
        /// DataGridの「デフォルトゲートウェイ」列を作成(書込み不可)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeGatewayExColumn()
        {
            // Gateway column with cell style information requested; otherwise identical to
            // MakeGatewayColumn.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.Gateway,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.NW_SETTING_DEFAULT_GATEWAY),
                IsNeedCellStyleInfo = true
            };
        }
        /// <summary>
        /// DataGridの「IPアドレス(PCポート用)」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeIpAddressPcPortColumn()
        {
            // PC-port IP address column headed by the FTP_SET_PC_IP_ADDRESS word. It is sortable
            // and also requests cell style information, and there is no version of it here without
            // cell style.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.IPAddrPcPort,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.FTP_SET_PC_IP_ADDRESS),
                IsNeedSortCol = true,
                IsNeedCellStyleInfo = true
            };
        }
        /// <summary>
        /// DataGridの「サブネットマスク(PCポート用)」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeSubnetPcPortColumn()
        {
            // PC-port subnet mask column with the FTP_SET_PC_SUBNET_MASK word; the Ex version
            // below adds cell style information.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.SubNetPcPort,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.FTP_SET_PC_SUBNET_MASK),
            };
        }
        /// <summary>
        /// DataGridの「サブネットマスク(PCポート用)」列を作成(書込み不可)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeSubnetPcPortExColumn()
        {
            // Same as MakeSubnetPcPortColumn, plus IsNeedCellStyleInfo = true.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.SubNetPcPort,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.FTP_SET_PC_SUBNET_MASK),
                IsNeedCellStyleInfo = true
            };
        }
        /// <summary>
        /// DataGridの「HTTP<番号>」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeHTTPColumn()
        {
            // Sortable HTTP port column. Four methods bind Define.DataGridColumnName.Http: this
            // one and MakeHTTPExColumn use the NW_SETTING_HTTP_PORT_NO word, the two CH variants
            // use NW_SETTING_HTTP_PORT_NO_CH, and the Ex variants add cell style information.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.Http,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.NW_SETTING_HTTP_PORT_NO),
                IsNeedSortCol = true
            };
        }

        /// <summary>
        /// DataGridの「HTTPチャンネル番号」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeHTTPCHColumn()
        {
            // Same binding and sorting as MakeHTTPColumn; only the header word changes to the _CH
            // entry.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.Http,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.NW_SETTING_HTTP_PORT_NO_CH),
                IsNeedSortCol = true
            };
        }
        /// <summary>
        /// DataGridの「HTTP<番号>(変更不可)」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeHTTPExColumn()
        {
            // MakeHTTPColumn settings with cell style information requested.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.Http,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.NW_SETTING_HTTP_PORT_NO),
                IsNeedCellStyleInfo = true,
                IsNeedSortCol = true
            };
        }
        /// <summary>
        /// DataGridの「HTTPチャンネル番号(変更不可)」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeHTTPExCHColumn()
        {
            // MakeHTTPCHColumn settings with cell style information requested, so the _CH header
            // word, sorting and cell style are all set together.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.Http,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.NW_SETTING_HTTP_PORT_NO_CH),
                IsNeedCellStyleInfo = true,
                IsNeedSortCol = true
            };
        }
        /// <summary>
        /// DataGridの「ユーザー名」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeUserNameColumn()
        {
            // User name column headed by the NW_SETTING_USER word; it is not sortable.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.UserName,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.NW_SETTING_USER)
            };
        }
        /// <summary>
        /// DataGridの「ユーザー名(変更不可)」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeUserNameExColumn()
        {
            // MakeUserNameColumn settings, plus IsNeedCellStyleInfo = true.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.UserName,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.NW_SETTING_USER),
                IsNeedCellStyleInfo = true
            };
        }
        /// <summary>
        /// DataGridの「パスワード」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakePasswordColumn()
        {
            // Normal-type password column bound to Password, with the PASSWORD word as header.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.Password,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.PASSWORD),
            };
        }
        /// <summary>
        /// DataGridの「パスワード(非表示)」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakePasswordHiddenColumn()
        {
            // Shares the PASSWORD header with MakePasswordColumn but is a Checked-type column
            // bound to PasswordHidden. The two are therefore separate columns under the same
            // header text.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Checked,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.PasswordHidden,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.PASSWORD),
            };
        }
        /// <summary>
        /// DataGridの「SerialNo」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeSerialNoColumn()
        {
            // Serial number column headed by the DEV_SETTING_SERIAL_NUMBER word.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.SerialNo,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.DEV_SETTING_SERIAL_NUMBER),
            };
        }
        /// <summary>
        /// DataGridの「VERSION」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeVersionColumn()
        {
            // Version column headed by the DEV_SETTING_VERSION word; MakeVersionBeforeColumn
            // builds its header from the same word.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.Version,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.DEV_SETTING_VERSION),
            };
        }
        /// <summary>
        /// DataGridの「VERSION(アップグレード前)」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeVersionBeforeColumn()
        {
            // The header is composed from two wording entries: the version word, then the
            // upgrade-before word in parentheses. For example, words "Version" and "Before" give
            // "Version(Before)" with no space. Both lookups run on every call.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.VersionBefore,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.DEV_SETTING_VERSION) + "(" + AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.AC_UPGRADE_BEFORE) + ")",
            };
        }
        /// <summary>
        /// DataGridの「VERSION_Icon」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeVersionIconColumn()
        {
            // Version-type column bound to Version_Icon with a blank header. The Version type is
            // also used by MakeStateColumn and the two StateIcon columns.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Version,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.Version_Icon,
                HeaderDispWord = "",
            };
        }
        /// <summary>
        /// DataGridの「DNS」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeDnsColumn()
        {
            // DNS column headed by the NW_SETTING_DNS word; the Ex variant adds cell style
            // information.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.DNS,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.NW_SETTING_DNS),
            };
        }
        /// <summary>
        /// DataGridの「DNS」列を作成(書込み不可)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeDnsExColumn()
        {
            // MakeDnsColumn settings, plus IsNeedCellStyleInfo = true.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.DNS,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.NW_SETTING_DNS),
                IsNeedCellStyleInfo = true
            };
        }
        /// <summary>
        /// DataGridの「ConnectMode」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeConnectModeColumn()
        {
            // Connect mode column headed by the PSSC_SETTING_CONNECT_MODE word.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.ConnectMode,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.PSSC_SETTING_CONNECT_MODE),
            };
        }
        /// <summary>
        /// DataGridの「ConnectMode」列を作成(書込み不可)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeConnectModeExColumn()
        {
            // MakeConnectModeColumn settings, plus IsNeedCellStyleInfo = true.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.ConnectMode,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.PSSC_SETTING_CONNECT_MODE),
                IsNeedCellStyleInfo = true
            };
        }
        /// <summary>
        /// DataGridの「UPGRADE STATE」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeStateColumn()
        {
            // Version-type column bound to State, with no header text set and a fixed width of 30.
            // It is the only fixed width here apart from the 100 used by MakeColumn_DevData.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Version,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.State,
                ColWidth = 30
            };
        }
        /// <summary>
        /// DataGridの「DEVICE STATE」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeStateIconColumn()
        {
            // Version-type column bound to DeviceState with the DEV_SETTING_STATE header. It
            // shares that name with MakeDeviceStateColumn but uses the Version type instead of
            // State and sets no margin.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Version,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.DeviceState,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.DEV_SETTING_STATE)
            };
        }
        /// <summary>
        /// DataGridの「DEVICE STATE」列を作成(列名なし)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeStateIconNoColNameColumn()
        {
            // Same as MakeStateIconColumn except that the header text is blank.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Version,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.DeviceState,
                HeaderDispWord = ""
            };
        }
        /// <summary>
        /// DataGridの「MESSAGE」列を作成
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeMessageColumn()
        {
            // Message column headed by the PSSC_SETTING_MESSAGE word, without cell style
            // information.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.Message,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.PSSC_SETTING_MESSAGE),
            };
        }
        /// <summary>
        /// DataGridの「MESSAGE」列を作成(改行コードを強制的に赤色で表示する)
        /// </summary>
        /// <returns></returns>
        private DataGridCustomColumnData MakeMessageRedColumn()
        {
            // Differs from MakeMessageColumn only by requesting cell style information. No colour
            // or line-break setting is placed on the object itself, so this flag is the only
            // difference.
            return new DataGridCustomColumnData
            {
                Type = ColumnType.Normal,
                HeaderType = HeaderColumnType.Normal,
                ColumnName = Define.DataGridColumnName.Message,
                HeaderDispWord = AcCommon.SharedInstance.Wording.GetWord((int)AcCommon.WORD_DEFINE_NO.PSSC_SETTING_MESSAGE),
                IsNeedCellStyleInfo = true
            };
        }
    }
}
