/*
 * Builds the same two grid items as the CGI manager, for ONVIF devices. The column-ID list goes
 * into _colIDList. MakeDataTable and PackDataTable build and fill the table, MakeColumnList builds
 * definitions from the same list, and AddGridItems adds both under the device-list column-list and
 * data-table item IDs. The two internal static helpers are shared with DGDataManagerCGI, which
 * hands its output to AddGridItems, so both managers add their items in the same order.
 */
using System.Collections.Generic;
using System.Data;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 結果表示テーブルデータマネージャクラス(ONVIF機器版)：表示する列の状態と、DGDataManager が呼ぶ
    /// DataGrid 用データ作成の入口。列定義（MakeColumnList）・表（MakeDataTable）・行（PackDataTable）を
    /// 同じ列ID一覧で作り、列定義と表を画面のデータID（機器一覧の列リスト・データテーブル）で返す。
    /// </summary>
    public partial class DGDataManagerOnvif
    {
        #region Field

        /// <summary>
        /// 表示する列IDの一覧（表示順）。MakeDgData が設定し、MakeDataTable・PackDataTable・MakeColumnList が使う。
        /// </summary>
        private List<int> _colIDList = new List<int>();

        /// <summary>
        /// 異常のある機器（処理状態がエラー、または値の比較エラーがある機器）だけを表に載せるか
        /// </summary>
        private bool _isErrOnly;

        #endregion

        #region Property

        /// <summary>
        /// 複数機器をまとめて扱う画面（カメラ設定）用のデータか。true のとき、列IDに case の無い設定項目も
        /// 項目名の列（表・行・列定義）になる。
        /// </summary>
        public bool IsMultiMode { get; set; }

        #endregion

        #region Public Function

        /// <summary>
        /// 機器の設定データから DataGrid 用データ（列定義と表）を作る。
        /// ONVIF機器の表には拡張アプリの列が無いので、supAppList・naviMenuID・expansionList・language は使わない。
        /// </summary>
        /// <param name="objItemWordCtrl">アイテム値/文言変換管理</param>
        /// <param name="colList">表示する列IDの一覧（表示順）</param>
        /// <param name="camDataDic">機器の設定データ</param>
        /// <param name="itemDataList">作ったデータを加える一覧</param>
        /// <param name="getErrItem">異常のある機器だけを載せるか</param>
        public void MakeDgData(ItemWordCtrl objItemWordCtrl, List<int> colList,
            Dictionary<int, DevSettingData> camDataDic, ref List<ViewItemData> itemDataList, bool getErrItem = false,
            List<ExtAppSupportData> supAppList = null, int naviMenuID = -1, List<int> expansionList = null, int language = 0)
        {
            // Both fields are set before building because every later step reads them; the
            // caller's list is stored, not copied.
            _colIDList = colList;
            _isErrOnly = getErrItem;

            DataTable dt = null;
            MakeDataTable(ref dt);
            // No model-type filtering happens in this path; camDataDic goes to PackDataTable as
            // given.
            PackDataTable(ref dt, camDataDic, objItemWordCtrl);

            List<DataGridCustomColumnData> colDataList = null;
            MakeColumnList(ref colDataList);
            AddGridItems(itemDataList, colDataList, dt);
        }

        /// <summary>
        /// 対象機器の一覧から DataGrid 用データ（列定義と表）を作る（一括設定・処理中画面）
        /// </summary>
        /// <param name="colList">表示する列IDの一覧（表示順）</param>
        /// <param name="devInfos">対象機器の一覧（行の順）</param>
        /// <param name="itemDataList">作ったデータを加える一覧</param>
        public void MakeDgData(List<int> colList, List<TargetDeviceInfo> devInfos, ref List<ViewItemData> itemDataList)
        {
            _colIDList = colList;

            DataTable dt = null;
            MakeDataTable(ref dt);
            PackDataTable(ref dt, devInfos);

            List<DataGridCustomColumnData> colDataList = null;
            MakeColumnList(ref colDataList);
            AddGridItems(itemDataList, colDataList, dt);
        }

        /// <summary>
        /// カメラ設定画面の DataGrid 用データを作る（設定項目IDの列、機器ごとの行）
        /// </summary>
        public void MakeDgData_CamSetting(ItemWordCtrl objItemWordCtrl, List<int> colList,
            Dictionary<int, DevSettingData> camDataDic, ref List<ViewItemData> itemDataList, bool getErrItem = false)
        {
            // Forwards with the defaults for the app, menu, expansion and language parameters.
            MakeDgData(objItemWordCtrl, colList, camDataDic, ref itemDataList, getErrItem);
        }

        #endregion

        #region Internal Function (DGDataManagerCGI と共用)

        /// <summary>
        /// 列ID 1つ分の列定義を、この管理クラスの列定義（MakeColumnList の列IDごとの作成）で作る。
        /// 同じ列IDの列を CGI 版も同じ定義で作るので、DGDataManagerCGI はこの作成を呼ぶ。
        /// </summary>
        /// <param name="colID">列ID（Define.DataGridColumnID）</param>
        /// <returns>新しい列定義</returns>
        internal static DataGridCustomColumnData MakeColumnByID(int colID)
        {
            // A fresh instance runs the column-definition code on a one-ID list without touching
            // any caller's _colIDList; IsMultiMode is false on it, so an item without a case makes
            // no name column.
            DGDataManagerOnvif manager = new DGDataManagerOnvif();
            manager._colIDList = new List<int> { colID };
            List<DataGridCustomColumnData> colDataList = null;
            manager.MakeColumnList(ref colDataList);
            // Index 0 requires MakeColumnList to produce at least one definition for colID; if it
            // produces none this throws ArgumentOutOfRangeException.
            return colDataList[0];
        }

        /// <summary>
        /// 列定義と表を、機器一覧の列リスト・データテーブルのデータIDで一覧に加える（この順）
        /// </summary>
        internal static void AddGridItems(List<ViewItemData> itemDataList, List<DataGridCustomColumnData> colDataList, DataTable dt)
        {
            // The column list goes in before the table. Define.eItemID and
            // CAMERA_SETTING_DEV_LIST_DATA_ID map onto the same two item IDs, so those screens
            // read these items.
            itemDataList.Add(new ViewItemData { ItemID = (int)Define.ItemID.DeviceListView_ColumnList, Value = colDataList });
            itemDataList.Add(new ViewItemData { ItemID = (int)Define.ItemID.DeviceListView_DataTable, Value = dt });
        }

        #endregion
    }
}
