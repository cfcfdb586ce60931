/*
 * Turns device setting data into the two items a device-list grid needs: a list of column
 * definitions and a DataTable with one row per device. Each MakeDgData entry stores the column-ID
 * list in _colIDList, builds the empty table, can add per-extension-app columns, fills the rows,
 * then builds column definitions from the same list and passes both to
 * DGDataManagerOnvif.AddGridItems. Filling resolves each column ID to the first table column made
 * for it. It then writes the value through a switch of special IDs, through _devListSource for IDs
 * of 403 and up, or by reading the ID itself as a DeviceProperty below 403. _colIDList and
 * _isErrOnly are instance state read by every step of one call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using static Lorvolin.Bus.AdminConsole.AcSettingCtrl.DevSettingData;
using static Lorvolin.Bus.AdminConsole.TORVEZA.DGDataManager;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// DGDataManagerCGI の DataGrid 用データ作成の入口と、機器の設定データから行を詰める処理。
    /// 列定義（MakeColumnList）・表（MakeDataTable）・行を同じ列ID一覧（_colIDList）で作り、列定義と表を
    /// 画面のデータID（機器一覧の列リスト・データテーブル）で返す。拡張アプリ・AIアプリの列は
    /// PackDataTable の拡張アプリ版・AIアプリ版が、ここで詰めた行（Index 列 = 管理UnitID）に書く。
    /// </summary>
    public partial class DGDataManagerCGI
    {
        #region Field

        /// <summary>
        /// 異常のある機器（エラーの文言、または値の比較エラーがある機器）だけを表に載せるか
        /// </summary>
        private bool _isErrOnly;

        /// <summary>
        /// 機器一覧の列ID（Define.DataGridColumnID）ごとの値の元になる設定項目。番号の項目は
        /// 機器の登録（MainModel）が番号で書く項目（3:IPアドレス 4:機種 6:MAC 13:HTTP 15/16:ユーザー/パスワード
        /// 17:バージョン 18:シリアル 19:カメラタイトル）。
        /// </summary>
        private static readonly Dictionary<int, DeviceProperty> _devListSource = new Dictionary<int, DeviceProperty>
        {
            { Define.DataGridColumnID.IPAddr, (DeviceProperty)3 },
            { Define.DataGridColumnID.IPAddrAidb, (DeviceProperty)3 },
            { Define.DataGridColumnID.MachineState, DeviceProperty.DeviceStatus },
            { Define.DataGridColumnID.ModelName, (DeviceProperty)4 },
            { Define.DataGridColumnID.ModelName_Multi, (DeviceProperty)4 },
            { Define.DataGridColumnID.MacAddr, (DeviceProperty)6 },
            { Define.DataGridColumnID.MacAddrFw, (DeviceProperty)6 },
            { Define.DataGridColumnID.SubNetAidb, DeviceProperty.SubnetMask },
            { Define.DataGridColumnID.SubNet, DeviceProperty.SubnetMask },
            { Define.DataGridColumnID.GatewayAidb, DeviceProperty.Gateway },
            { Define.DataGridColumnID.Gateway, DeviceProperty.Gateway },
            { Define.DataGridColumnID.IPAddrPcPort, DeviceProperty.IpAddrRecPc },
            { Define.DataGridColumnID.SubNetPcPort, DeviceProperty.SubnetMaskRecPc },
            { Define.DataGridColumnID.SubNetPcPortAidb, DeviceProperty.SubnetMaskRecPc },
            { Define.DataGridColumnID.Http, (DeviceProperty)13 },
            { Define.DataGridColumnID.HttpIntegrateManage, (DeviceProperty)13 },
            { Define.DataGridColumnID.HttpAidb, (DeviceProperty)13 },
            { Define.DataGridColumnID.HttpIntegrateMain, (DeviceProperty)13 },
            { Define.DataGridColumnID.HttpFw, (DeviceProperty)13 },
            { Define.DataGridColumnID.UserName, (DeviceProperty)15 },
            { Define.DataGridColumnID.UserNameAidb, (DeviceProperty)15 },
            { Define.DataGridColumnID.Password, (DeviceProperty)16 },
            { Define.DataGridColumnID.PasswordHidden, (DeviceProperty)16 },
            { Define.DataGridColumnID.SerialNo, (DeviceProperty)18 },
            { Define.DataGridColumnID.SerialNoFw, (DeviceProperty)18 },
            { Define.DataGridColumnID.Version, (DeviceProperty)17 },
            { Define.DataGridColumnID.VersionFw, (DeviceProperty)17 },
            { Define.DataGridColumnID.VersionFwReg, (DeviceProperty)17 },
            { Define.DataGridColumnID.DNS, DeviceProperty.DNSIpAddr },
            { Define.DataGridColumnID.DNSAidb, DeviceProperty.DNSIpAddr },
            { Define.DataGridColumnID.ConnectMode, DeviceProperty.SET_IP_MODE },
            { Define.DataGridColumnID.ConnectModeAidb, DeviceProperty.SET_IP_MODE },
            { Define.DataGridColumnID.State, DeviceProperty.State },
            { Define.DataGridColumnID.FWState, DeviceProperty.State },
            { Define.DataGridColumnID.DeviceState, DeviceProperty.DeviceState },
            { Define.DataGridColumnID.DeviceState_ForImageAndMessage, DeviceProperty.DeviceState },
            { Define.DataGridColumnID.Message, DeviceProperty.DeviceStatus },
            { Define.DataGridColumnID.MessageCell, DeviceProperty.DeviceStatus },
            { Define.DataGridColumnID.MessageDetail, DeviceProperty.DeviceStatus },
            { Define.DataGridColumnID.CamTitle, (DeviceProperty)19 },
            { Define.DataGridColumnID.CamTitleAidb, (DeviceProperty)19 },
            { Define.DataGridColumnID.IPAddrAfterChange, DeviceProperty.IPAddressAfterChange },
            { Define.DataGridColumnID.SubNetAfterChange, DeviceProperty.Netmask },
            { Define.DataGridColumnID.GatewayAfterChange, DeviceProperty.DG_GATEWAY_AFTER_CHANGE },
            { Define.DataGridColumnID.HttpAfterChange, DeviceProperty.HTTPPort },
            { Define.DataGridColumnID.MprId, DeviceProperty.MPR_ID },
            { Define.DataGridColumnID.CamStatusDispActiveTime, DeviceProperty.CAM_STATUS_ACTIVE_TIME },
            { Define.DataGridColumnID.CamStatusDispCertExpiratDate, DeviceProperty.CAM_STATUS_CERT_EXPIRATION_DATE },
            { Define.DataGridColumnID.Kazool_Nickname, DeviceProperty.kazool_Nickname },
            { Define.DataGridColumnID.Kazool_GroupName, DeviceProperty.kazool_GroupName },
        };

        /// <summary>
        /// 拡張アプリ1つ分の列（製品型番 ExtKind の後ろに付ける）。値の列と、書式情報列を持つ列。
        /// </summary>
        private static readonly string[] _extAppColSuffixes = { string.Empty, VERSIONCOL, KEYSTATECOL, KEYNUMCOL, AKIDCOL, CRYPTIDCOL };
        /// <summary>
        /// AddExtAppColumns and MakeColumnList walk _extAppColSuffixes in the same order, so an
        /// app's table columns and column definitions line up. Only the suffixes listed here get an
        /// int style column, so the value column (empty suffix) and the VERSIONCOL column have
        /// none.
        /// </summary>
        private static readonly string[] _extAppStyleColSuffixes = { KEYSTATECOL, KEYNUMCOL, AKIDCOL, CRYPTIDCOL };

        #endregion

        #region Property

        /// <summary>
        /// 複数機器をまとめて扱う画面（カメラ設定）用のデータか
        /// </summary>
        public bool IsMultiMode { get; set; }

        #endregion

        #region Public Function

        /// <summary>
        /// 機器の設定データから DataGrid 用データ（列定義と表）を作る
        /// </summary>
        /// <param name="objItemWordCtrl">アイテム値/文言変換管理</param>
        /// <param name="colList">表示する列IDの一覧（表示順）</param>
        /// <param name="camDataDic">機器の設定データ（キーは機器のIndex）</param>
        /// <param name="itemDataList">作ったデータを加える一覧</param>
        /// <param name="getErrItem">異常のある機器だけを載せるか</param>
        /// <param name="supAppList">列を加える対応拡張アプリ（null は無し）</param>
        /// <param name="naviMenuID">ナビメニューのID（負の値は拡張アプリ・AIアプリの値を詰めない）</param>
        /// <param name="expansionList">（CGI 版では使わない）</param>
        /// <param name="language">表示言語（AIアプリ名の言語）</param>
        /// <param name="ModelTypeOnly">載せる機種 0:すべて 1:ONVIF機器以外 2:ONVIF機器のみ</param>
        /// <param name="selectedTab">選択しているタブ</param>
        public void MakeDgData(ItemWordCtrl objItemWordCtrl, List<int> colList,
            Dictionary<int, DevSettingData> camDataDic, ref List<ViewItemData> itemDataList, bool getErrItem = false,
            List<ExtAppSupportData> supAppList = null, int naviMenuID = -1, List<int> expansionList = null, int language = 0,
            int ModelTypeOnly = 0, Define.SelectedTabEnum selectedTab = Define.SelectedTabEnum.AllTab)
        {
            // Every later step reads _colIDList, so it is set before MakeDataTable; the caller's
            // list object itself is stored, not a copy.
            _colIDList = colList;
            _isErrOnly = getErrItem;
            // With ModelTypeOnly 1 or 2 this is a filtered new dictionary; any other value hands
            // camDataDic on unchanged.
            Dictionary<int, DevSettingData> devDataDic = SelectModelType(camDataDic, ModelTypeOnly);

            DataTable dt = null;
            MakeDataTable(ref dt);
            // App columns are added after the base columns and before any row exists, so every row
            // made by NewRow already has them; a null supAppList adds nothing.
            AddExtAppColumns(dt, supAppList);
            // Runs before the two overloads below, since those write into the rows this pass adds
            // and find them by the Index column.
            PackDataTable(ref dt, devDataDic, objItemWordCtrl);
            PackDataTable(ref dt, devDataDic, supAppList, naviMenuID);
            PackDataTable(ref dt, devDataDic, naviMenuID, language);

            List<DataGridCustomColumnData> colDataList = null;
            // Built after the table; with a non-null supAppList the list ends with six definitions
            // per app, in the order AddExtAppColumns made the value columns.
            MakeColumnList(ref colDataList, supAppList, naviMenuID, selectedTab);
            // Appends the column list and then the table to itemDataList without clearing it, so a
            // reused list keeps earlier items.
            DGDataManagerOnvif.AddGridItems(itemDataList, colDataList, dt);
        }

        /// <summary>
        /// 対象機器の一覧から DataGrid 用データ（列定義と表）を作る（一括設定・処理中画面）
        /// </summary>
        public void MakeDgData(List<int> colList, List<TargetDeviceInfo> devInfos, ref List<ViewItemData> itemDataList)
        {
            _colIDList = colList;

            DataTable dt = null;
            MakeDataTable(ref dt);
            // Rows come from the TargetDeviceInfo list; this path does no model-type filtering and
            // adds no extension-app columns.
            PackDataTable(ref dt, devInfos);

            List<DataGridCustomColumnData> colDataList = null;
            MakeColumnList(ref colDataList);
            DGDataManagerOnvif.AddGridItems(itemDataList, colDataList, dt);
        }

        /// <summary>
        /// 1台の機器の単位データ（ナンバープレート認識結果）から DataGrid 用データを作る
        /// </summary>
        public void MakeDgDataUnit(ItemWordCtrl objItemWordCtrl, List<int> colList,
            DevSettingData camData, ref List<ViewItemData> itemDataList, bool getErrItem = false)
        {
            _colIDList = colList;
            _isErrOnly = getErrItem;

            DataTable dt = null;
            MakeDataTable(ref dt);
            // Packs the single device's unit data; the base MakeColumnList below adds no
            // extension-app definitions.
            PackDataTableUnit(ref dt, camData, objItemWordCtrl);

            List<DataGridCustomColumnData> colDataList = null;
            MakeColumnList(ref colDataList);
            DGDataManagerOnvif.AddGridItems(itemDataList, colDataList, dt);
        }

        /// <summary>
        /// カメラ設定画面の DataGrid 用データを作る（設定項目IDの列、機器ごとの行）
        /// </summary>
        /// <param name="modelTypeOnly">載せる機種（MakeDgData の ModelTypeOnly）</param>
        public void MakeDgData_CamSetting(ItemWordCtrl objItemWordCtrl, List<int> colList,
            Dictionary<int, DevSettingData> camDataDic, ref List<ViewItemData> itemDataList, bool getErrItem, int modelTypeOnly)
        {
            // Forwards with supAppList null and naviMenuID -1, so no app columns are added and the
            // app and AI passes are told not to fill values; selectedTab keeps its AllTab default.
            MakeDgData(objItemWordCtrl, colList, camDataDic, ref itemDataList, getErrItem, null, -1, null, 0, modelTypeOnly);
        }

        /// <summary>
        /// 列ID一覧の列定義に、対応拡張アプリごとの列を加えた列定義を作る。アプリの状態の列（列名は製品型番、
        /// 見出しは拡張アプリ名）を表示し、バージョン・登録鍵の列は値を読むための非表示列にする。
        /// どのタブでも同じ列になる。
        /// </summary>
        public void MakeColumnList(ref List<DataGridCustomColumnData> colDataList,
            List<ExtAppSupportData> supportAppList, int naviMenuID, Define.SelectedTabEnum selectedTab)
        {
            // The base list depends only on _colIDList; a null supportAppList returns it without
            // app columns.
            MakeColumnList(ref colDataList);
            if (supportAppList == null)
            {
                return;
            }
            foreach (ExtAppSupportData app in supportAppList)
            {
                foreach (string suffix in _extAppColSuffixes)
                {
                    // Example: two apps add 12 definitions. Per app, the visible Text column named
                    // ExtKind is headed by KindName, followed by five HIDDEN_TEXT columns with
                    // empty headers named ExtKind plus VERSIONCOL, KEYSTATECOL, KEYNUMCOL, AKIDCOL
                    // and CRYPTIDCOL.
                    colDataList.Add(new DataGridCustomColumnData
                    {
                        Type = suffix.Length == 0 ? DataGridCustomColumnData.ColumnType.Text : DataGridCustomColumnData.ColumnType.HIDDEN_TEXT,
                        HeaderType = DataGridCustomColumnData.HeaderColumnType.SIMPLE,
                        ColumnName = app.ExtKind + suffix,
                        HeaderDispWord = suffix.Length == 0 ? app.KindName : string.Empty
                    });
                }
            }
        }

        #endregion

        #region Private Function

        /// <summary>
        /// 指定の機種の機器だけを返す（ONVIF機器は ONVIF のアクセスURIを持つ機器）
        /// </summary>
        private static Dictionary<int, DevSettingData> SelectModelType(Dictionary<int, DevSettingData> devDataDic, int modelTypeOnly)
        {
            // Any value other than 1 or 2, including 0, returns the same dictionary instance.
            if (modelTypeOnly != 1 && modelTypeOnly != 2)
            {
                return devDataDic;
            }
            // modelTypeOnly 2 keeps devices that have a URI; 1 sets onvifOnly to false and keeps
            // devices that lack one.
            bool onvifOnly = modelTypeOnly == 2;
            // ToDictionary keeps the original keys, so the keys later used as fallback unit IDs
            // are unchanged.
            return devDataDic.Where(pair =>
            {
                object uri = null;
                pair.Value.GetItemValue(DeviceProperty.ONVIF_SERVICE_URI, ref uri);
                // A missing item leaves uri null, and a non-string value makes the as-cast null,
                // so either counts as having no URI.
                return !string.IsNullOrEmpty(uri as string) == onvifOnly;
            }).ToDictionary(pair => pair.Key, pair => pair.Value);
        }

        /// <summary>
        /// 対応拡張アプリごとの列（値は文字列、書式情報は int）を表に加える
        /// </summary>
        private static void AddExtAppColumns(DataTable dt, List<ExtAppSupportData> supportAppList)
        {
            // A null list leaves the table with only the columns MakeDataTable created.
            if (supportAppList == null)
            {
                return;
            }
            foreach (ExtAppSupportData app in supportAppList)
            {
                foreach (string suffix in _extAppColSuffixes)
                {
                    // DataColumnCollection.Add throws on a name the table already has, so each Add
                    // is guarded; a repeated ExtKind, or a name MakeDataTable already made, is
                    // skipped instead of failing.
                    if (!dt.Columns.Contains(app.ExtKind + suffix))
                    {
                        dt.Columns.Add(new DataColumn(app.ExtKind + suffix, typeof(string)));
                    }
                }
                foreach (string suffix in _extAppStyleColSuffixes)
                {
                    // Example: ExtKind K with KEYSTATECOL gives the int column K + KEYSTATECOL +
                    // "_CellStyleInfo", holding that cell's style per row.
                    string styleCol = app.ExtKind + suffix + Define.CELLSTYLE_INFO;
                    if (!dt.Columns.Contains(styleCol))
                    {
                        dt.Columns.Add(new DataColumn(styleCol, typeof(int)));
                    }
                }
            }
        }

        /// <summary>
        /// 機器ごとに1行を作り、列ID一覧の各列に機器の設定データの値を詰める。Index 列は機器の管理UnitID
        /// （無い機器には一覧のキーを管理UnitIDとして持たせる）。設定項目の列（403 未満の列ID）は
        /// 項目の表示文字列（パスワードは伏せ字。一覧項目は列IDによらず項目の文言）と変更・比較エラーの書式、
        /// _Sort 列は数値の並べ替えキー。
        /// </summary>
        private void PackDataTable(ref DataTable dt, Dictionary<int, DevSettingData> devDataDic, ItemWordCtrl objItemWordCtrl)
        {
            // 列IDごとの値の列名（MakeDataTable が列IDごとに最初に加える列）
            List<int> colIDList = _colIDList;
            // colNames[i] is the table column that receives the value for _colIDList[i]; it is
            // worked out once per call, not per device.
            string[] colNames = new string[colIDList.Count];
            for (int i = 0; i < colIDList.Count; i++)
            {
                DataTable oneColTable = null;
                // MakeDataTable reads only the field, so the field is swapped for a one-ID list to
                // learn the first column name that ID creates; an ID that creates no column gets
                // null.
                _colIDList = new List<int> { colIDList[i] };
                MakeDataTable(ref oneColTable);
                colNames[i] = oneColTable.Columns.Count > 0 ? oneColTable.Columns[0].ColumnName : null;
            }
            // Restored before rows are filled, because PackDevDataCell checks _colIDList for
            // CheckFwRegDelete and the row loop indexes it alongside colNames.
            _colIDList = colIDList;

            foreach (KeyValuePair<int, DevSettingData> pair in devDataDic)
            {
                DevSettingData devData = pair.Value;
                // With the errors-only flag, a device that fails IsErrDevice gets no row at all.
                if (_isErrOnly && !IsErrDevice(devData))
                {
                    continue;
                }

                object unitID = null;
                // A device without ManageUnitID gets its dictionary key stored as both before and
                // current value, so the same number is in devData for the Index column and for
                // later passes.
                if (!devData.GetItemValue(DeviceProperty.ManageUnitID, ref unitID))
                {
                    unitID = pair.Key;
                    devData.SetItemBeforeValue(DeviceProperty.ManageUnitID, unitID);
                    devData.SetItemValue(DeviceProperty.ManageUnitID, unitID);
                }

                DataRow row = dt.NewRow();
                for (int i = 0; i < _colIDList.Count; i++)
                {
                    // (int)unitID unboxes, so a stored ManageUnitID must be a boxed int; the
                    // fallback key always is.
                    PackDevDataCell(row, _colIDList[i], colNames[i], (int)unitID, devData, objItemWordCtrl);
                }
                dt.Rows.Add(row);
            }
        }

        /// <summary>
        /// 1つの列IDの値（と書式情報列・並べ替え列）を行に詰める
        /// </summary>
        private void PackDevDataCell(DataRow row, int colID, string name, int unitID, DevSettingData devData, ItemWordCtrl objItemWordCtrl)
        {
            DataColumnCollection cols = row.Table.Columns;
            switch (colID)
            {
                case 0:
                case Define.DataGridColumnID.Index:
                    // ID 0 writes to the column named after DeviceProperty value 0, and Index
                    // (403) writes to the Index column; both get the unit ID.
                    row[colID == 0 ? ((DeviceProperty)0).ToString() : Define.DataGridColumnName.Index] = unitID;
                    return;
                case Define.DataGridColumnID.Check:
                case Define.DataGridColumnID.CheckFwAssign:
                case Define.DataGridColumnID.CheckFWUpdateAssign:
                case Define.DataGridColumnID.CheckFwRegDelete:
                case Define.DataGridColumnID.CheckPswChange:
                    object check = false;
                    // The MAC-IP confirm grid (CheckFwRegDelete) shows the check of its CSV's rows (SetMacIpCsvDataToTable).
                    devData.GetItemValue(colID == Define.DataGridColumnID.CheckFwRegDelete ? DeviceProperty.CheckBox : (DeviceProperty)2, ref check);
                    // All five check IDs write the one Check column. Convert.ToBoolean turns a
                    // null read into false and throws on a value it can't convert.
                    row[Define.DataGridColumnName.Check] = Convert.ToBoolean(check);
                    // A MAC-IP row that the check left unchecked (no new address, an error message, a duplicate) can't be a target: its check is disabled.
                    row[Define.DataGridColumnName.Check + Define.CELLSTYLE_INFO] = colID == Define.DataGridColumnID.CheckFwRegDelete && !Convert.ToBoolean(check)
                        ? DataGridCustom.CELLSTYLE_DISABLE : DataGridCustom.CELLSTYLE_NORMAL;
                    return;
                case Define.DataGridColumnID.ModelNo:
                    row[Define.DataGridColumnName.ModelNo] = devData.ModelNo;
                    return;
                case Define.DataGridColumnID.DevType:
                    row[Define.DataGridColumnName.DevType] = devData.ModelType;
                    return;
                case Define.DataGridColumnID.HttpState:
                    row[Define.DataGridColumnName.HttpState] = devData.HttpsState;
                    return;
                case Define.DataGridColumnID.Process:
                    // Every row starts at 0, the Wait state of Define.eProgressState.
                    row[Define.DataGridColumnName.Process] = 0;
                    return;
                case Define.DataGridColumnID.AiRelayTargetIdFlag:
                    // Unit IDs of 100000 and up are reduced modulo 100000: 100023 gives 23 and
                    // 250007 gives 50007, while 42 stays 42.
                    row[Define.DataGridColumnName.AiRelayTargetIdFlag] = unitID >= 100000 ? unitID % 100000 : unitID;
                    return;
                case Define.DataGridColumnID.IotExtContainerMode:
                    string mode;
                    // A mode value with no entry in Utility's text table shows as an empty string
                    // instead of throwing; status below works the same way.
                    row[Define.DataGridColumnName.IotExtContainerMode] = Utility.GetIotEnumTxt<eIotExtContainerMode>()
                        .TryGetValue((eIotExtContainerMode)devData.IotExtContainerMode, out mode) ? mode : string.Empty;
                    return;
                case Define.DataGridColumnID.IotExtName:
                    row[Define.DataGridColumnName.IotExtName] = devData.IotExtName;
                    return;
                case Define.DataGridColumnID.IotExtStatus:
                    string status;
                    row[Define.DataGridColumnName.IotExtStatus] = Utility.GetIotEnumTxt<eIotExtStatus>()
                        .TryGetValue((eIotExtStatus)devData.IotExtStatus, out status) ? status : string.Empty;
                    return;
            }

            // Below COLUMN_ID (403) the column ID is itself the DeviceProperty. From 403 up it
            // needs an entry in _devListSource, e.g. IPAddr (407) reads DeviceProperty value 3;
            // without one the cell keeps its NewRow default.
            DeviceProperty prop = (DeviceProperty)colID;
            if (colID >= Define.DataGridColumnID.COLUMN_ID && !_devListSource.TryGetValue(colID, out prop))
            {
                return;
            }
            // The MAC-IP confirm grid (CheckFwRegDelete) shows in its message cell the text its check gave the row (MacIpCheckError, CheckIpDuplication).
            if (colID == Define.DataGridColumnID.MessageCell && _colIDList.Contains(Define.DataGridColumnID.CheckFwRegDelete))
            {
                prop = DeviceProperty.AllErrorMessage;
            }
            // A null name means MakeDataTable creates no column for this ID, so there is nowhere
            // to write.
            if (name == null || !cols.Contains(name))
            {
                return;
            }

            object raw = null;
            // The return value of GetItemValue is not checked; if raw stays null the cell becomes
            // DBNull.
            devData.GetItemValue(prop, ref raw);
            // Conversion follows the DataType MakeDataTable declared for the column, so an int
            // column gets Convert.ToInt32 of the raw value and throws if it doesn't convert.
            Type type = cols[name].DataType;
            if (raw == null)
            {
                row[name] = DBNull.Value;
            }
            else if (type == typeof(int))
            {
                row[name] = Convert.ToInt32(raw);
            }
            else if (type == typeof(bool))
            {
                row[name] = Convert.ToBoolean(raw);
            }
            else
            {
                // Without an ItemWordCtrl the raw value is shown; with one, GetStrFromDevData's
                // text is used and raw is the fallback when it returns null.
                object text = objItemWordCtrl != null ? GetStrFromDevData(devData, prop, objItemWordCtrl) ?? raw : raw;
                // Masking applies to Password and PasswordHidden and to any property whose enum
                // name contains PASSWORD in any case; an unnamed enum value turns into digits and
                // so never matches the name test.
                bool isPassword = colID == Define.DataGridColumnID.Password || colID == Define.DataGridColumnID.PasswordHidden
                    || prop.ToString().IndexOf("PASSWORD", StringComparison.OrdinalIgnoreCase) >= 0;
                row[name] = (isPassword ? PasswordToMask(text) : text).ToString();
            }

            // Style is written whenever the name + _CellStyleInfo column exists, even for a null
            // raw; MessageCell (439) is always red.
            string styleCol = name + Define.CELLSTYLE_INFO;
            if (cols.Contains(styleCol))
            {
                row[styleCol] = colID == Define.DataGridColumnID.MessageCell ? DataGridCustom.CELLSTYLE_RED : GetCellStyle(devData, prop);
            }
            string sortCol = name + Define.SORT_INFO;
            if (cols.Contains(sortCol))
            {
                // Only a string raw value gives a key; any other type, including a boxed int,
                // sorts as 0.
                row[sortCol] = SortKey(raw as string);
            }
        }

        /// <summary>
        /// 並べ替えキー：数字はその値、IPアドレスはホストのバイト順の整数、その他は 0
        /// </summary>
        private static int SortKey(string value)
        {
            int number;
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }
            // int.TryParse gives "80" → 80 and "-5" → -5; digits too large for an int fail here
            // and fall through to the address path.
            if (int.TryParse(value, out number))
            {
                return number;
            }
            // Anything else goes through ConvertIp.ToInt and a network-to-host byte swap, so the
            // key for a non-address string depends on what ToInt returns.
            return IPAddress.NetworkToHostOrder(ConvertIp.ToInt(value));
        }

        /// <summary>
        /// 異常のある機器か（エラーの文言がある、または設定値の比較エラーがある）
        /// </summary>
        private static bool IsErrDevice(DevSettingData devData)
        {
            object message = null;
            devData.GetItemValue(DeviceProperty.DeviceStatus, ref message);
            // Any one of the three is enough: a non-empty DeviceStatus string, an entry in the
            // whole-device diff list, or an entry in any per-channel diff list.
            return !string.IsNullOrEmpty(message as string)
                || devData.DiffErrorDeviceProperty.Count > 0
                || devData.DiffErrorDevicePropertyCh.Values.Any(list => list.Count > 0);
        }

        #endregion
    }
}
