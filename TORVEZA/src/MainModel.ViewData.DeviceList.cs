/*
 * Builds the device-list grid data for several menus and works out how to fix devices that are in
 * error. Each GetDeviceListData_ method assembles a column list and picks the devices to show,
 * optionally only extension-capable ones. It has DGDataManager fill the rows. From the same
 * manager it rebuilds one of the shared FilterManager properties, so each property reflects the
 * list built most recently for it. The error-correction part maps each device's state to a single
 * correction kind. It uses a fixed priority order and then collects every displayed device that
 * needs the same kind of correction.
 */
using System.Collections.Generic;
using System.Linq;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メインモデル（メニュー別の機器一覧データ・エラー機器の修正）
    /// </summary>
    public partial class MainModel
    {
        #region エラー修正種別

        /// <summary>
        /// エラー機器の修正方法（MainController.DeviceListErrModif が分岐する番号）
        /// </summary>
        private static class ErrCorrectionKind
        {
            /// <summary>修正不要・修正方法なし</summary>
            public const int None = 0;
            /// <summary>IPアドレス設定（IPアドレス重複）</summary>
            public const int IPAddress = 1;
            /// <summary>ステータス情報要求（機器情報の登録失敗）</summary>
            public const int SetDataRequest = 2;
            /// <summary>検出結果の詳細（ログイン認証エラー）</summary>
            public const int DetectResult = 3;
            /// <summary>管理者初期設定（管理者の登録前）</summary>
            public const int AdminInitialSet = 4;
            /// <summary>カメラ一括設定（設定値の差異）</summary>
            public const int CamCollectiveSet = 5;
            /// <summary>証明書エラー（サーバ証明書の検証が有効）</summary>
            public const int CertificateEnabled = (int)StartupEvent.ErrDef.ID.CertificateEnabled;
            /// <summary>証明書エラー（サーバ証明書の検証が無効）</summary>
            public const int NotCertificateEnabled = (int)StartupEvent.ErrDef.ID.NotCertificateEnabled;
            /// <summary>直前の処理の再実行（処理エラー）</summary>
            public const int LastProcess = 8;
        }

        #endregion

        #region メニュー別の機器一覧

        /// <summary>
        /// カメラ状態一括表示メニューの機器一覧データを取得する（通常の一覧に稼働時間・証明書有効期限の列を加える）
        /// </summary>
        /// <param name="getErrItem">エラー機器のみ取得するか</param>
        /// <param name="modelTypeOnly">指定した機種のみ表示　0：すべて　1：加工解析カメラ以外　2：加工解析カメラのみ</param>
        /// <returns>機器一覧の表示データ</returns>
        public List<ViewItemData> GetDeviceListData_CamStatusDisp(bool getErrItem = false, int modelTypeOnly = 0)
        {
            // The base columns come first and the menu-specific ones are appended, so this list's
            // order is the column order handed to the grid builder.
            List<int> viewColumnList = MakeBaseColumnList();
            viewColumnList.Add(Define.DataGridColumnID.CamStatusDispActiveTime);
            viewColumnList.Add(Define.DataGridColumnID.CamStatusDispCertExpiratDate);
            viewColumnList.Add(GetColIDHTTP());
            viewColumnList.Add(Define.DataGridColumnID.UserName);

            List<ViewItemData> viewItemList = new List<ViewItemData>();
            DGDataManager dataManager = new DGDataManager(false);
            // The rows are written into viewItemList through ref; the last argument AllTab and the
            // CamStatusDisp menu ID pick which data the builder shows.
            dataManager.MakeDgData(_objItemWordCtrl, viewColumnList, DevDataDic, ref viewItemList, getErrItem, null, (int)Define.MenuIDs.CamStatusDisp, null, _optionData.Language, modelTypeOnly, Define.SelectedTabEnum.AllTab);

            // FilterMgr is shared with the edge-container common list and the non-AI-relay
            // extension list, so whichever of those lists was built last owns it.
            FilterMgr = MakeFilterManager(dataManager);
            return viewItemList;
        }

        /// <summary>
        /// 機器拡張ソフトのメニュー（「パートナーアプリ」タブ）の機器一覧データを取得する。
        /// 機器拡張ソフトの列は出さず、パートナーアプリの情報を表示言語で出す。
        /// </summary>
        /// <param name="menuID">現在のメニューID</param>
        /// <param name="language">表示言語（OptionData.Language）</param>
        /// <param name="getErrItem">エラー機器のみ取得するか</param>
        /// <param name="getSupportCam">拡張ソフト対応機器のみ取得するか</param>
        /// <returns>機器一覧の表示データ</returns>
        public List<ViewItemData> GetDeviceListData_ExtPartnerApp(int menuID, int language, bool getErrItem, bool getSupportCam)
        {
            // The partner-app tab uses the same column set as the extension-app list.
            List<int> viewColumnList = MakeExtColumnList();

            // Passing null means any device with at least one supported app is kept, regardless of
            // app kind.
            Dictionary<int, DevSettingData> devDataDic = getSupportCam ? FilterExtSupportDevice(null) : DevDataDic;

            List<ViewItemData> viewItemList = new List<ViewItemData>();
            DGDataManager dataManager = new DGDataManager(false);
            // modelTypeOnly is fixed at 1 here (excluding the processing-analysis cameras, as the
            // parameter is documented elsewhere), and no support-app list is passed.
            dataManager.MakeDgData(_objItemWordCtrl, viewColumnList, devDataDic, ref viewItemList, getErrItem, null, menuID, null, language, 1, Define.SelectedTabEnum.PartnerApplicationTab);

            FilterMgrPartner = MakeFilterManager(dataManager);
            return viewItemList;
        }

        /// <summary>
        /// 機器拡張ソフトのメニューの機器一覧データを取得する（メニューで使える拡張アプリの列を加える）
        /// </summary>
        /// <param name="menuID">現在のメニューID</param>
        /// <param name="getErrItem">エラー機器のみ取得するか</param>
        /// <param name="getSupportCam">拡張ソフト対応機器のみ取得するか</param>
        /// <param name="modelTypeOnly">指定した機種のみ表示　0：すべて　1：加工解析カメラ以外　2：加工解析カメラのみ</param>
        /// <param name="selectedTab">選択しているタブ</param>
        /// <returns>機器一覧の表示データ</returns>
        public List<ViewItemData> GetDeviceListData_ExtApp(int menuID, bool getErrItem, bool getSupportCam, int modelTypeOnly, Define.SelectedTabEnum selectedTab)
        {
            // The menu's app dictionary is copied to a list, so the filtering below does not
            // change the dictionary.
            List<ExtAppSupportData> supportAppList = GetExtAppDic(menuID).Values.ToList();
            List<int> viewColumnList = MakeExtColumnList();

            if (selectedTab == Define.SelectedTabEnum.AI_RelayTab)
            {
                // AIリレー：リレー対象のアプリだけ
                supportAppList = supportAppList.Where(a => a.IsRelayAppOnlyOthers() || a.IsAiProcessingRelayApp()).ToList();
                // The two relay flag columns are added only for the AI relay tab, after the base
                // and extension columns.
                viewColumnList.Add(Define.DataGridColumnID.AiRelayTargetIdFlag);
                viewColumnList.Add(Define.DataGridColumnID.AiRelayExtKindFlag);
            }

            // The app list used here is already narrowed for the AI relay tab, so on that tab only
            // devices supporting a relay app remain when getSupportCam is true.
            Dictionary<int, DevSettingData> devDataDic = getSupportCam ? FilterExtSupportDevice(supportAppList) : DevDataDic;

            List<ViewItemData> viewItemList = new List<ViewItemData>();
            DGDataManager dataManager = new DGDataManager(false);
            dataManager.MakeDgData(_objItemWordCtrl, viewColumnList, devDataDic, ref viewItemList, getErrItem, supportAppList, menuID, null, _optionData.Language, modelTypeOnly, selectedTab);

            FilterManager filterMgr = MakeFilterManager(dataManager);
            // The AI relay tab has its own filter manager, so building it does not replace the one
            // used by the other extension tabs.
            if (selectedTab == Define.SelectedTabEnum.AI_RelayTab)
            {
                FilterMgrAiRelay = filterMgr;
            }
            else
            {
                FilterMgr = filterMgr;
            }
            return viewItemList;
        }

        /// <summary>
        /// 機器拡張エッジコンテナのメニュー（「共通」タブ）の機器一覧データを取得する（コンテナの状態列を加える）
        /// </summary>
        /// <param name="getErrItem">エラー機器のみ取得するか</param>
        /// <returns>機器一覧の表示データ</returns>
        public List<ViewItemData> GetDeviceListData_ExtEdgeContainerCommon(bool getErrItem)
        {
            // The device filter is not applied here: every registered device is listed, with
            // modelTypeOnly 0 (all models).
            List<int> viewColumnList = MakeEdgeContainerColumnList();

            List<ViewItemData> viewItemList = new List<ViewItemData>();
            DGDataManager dataManager = new DGDataManager(false);
            dataManager.MakeDgData(_objItemWordCtrl, viewColumnList, DevDataDic, ref viewItemList, getErrItem, null, (int)Define.MenuIDs.ExtensionEdgeContainer, null, _optionData.Language, 0, Define.SelectedTabEnum.AllTab);

            FilterMgr = MakeFilterManager(dataManager);
            return viewItemList;
        }

        /// <summary>
        /// 機器拡張エッジコンテナのメニュー（「キーエントリ」タブ）の機器一覧データを取得する
        /// （コンテナで使える拡張アプリの列を加える）
        /// </summary>
        /// <param name="getErrItem">エラー機器のみ取得するか</param>
        /// <returns>機器一覧の表示データ</returns>
        public List<ViewItemData> GetDeviceListData_ExtEdgeContainerEntry(bool getErrItem)
        {
            int menuID = (int)Define.MenuIDs.ExtensionEdgeContainer;
            // Only apps flagged for the edge container feed the key-entry columns; every
            // registered device is still listed.
            List<ExtAppSupportData> supportAppList = GetExtAppDic(menuID).Values.Where(a => a.FuncEdgeContainer).ToList();
            List<int> viewColumnList = MakeEdgeContainerColumnList();

            List<ViewItemData> viewItemList = new List<ViewItemData>();
            DGDataManager dataManager = new DGDataManager(false);
            dataManager.MakeDgData(_objItemWordCtrl, viewColumnList, DevDataDic, ref viewItemList, getErrItem, supportAppList, menuID, null, _optionData.Language, 0, Define.SelectedTabEnum.AllTab);

            // This tab keeps its own filter manager, separate from FilterMgr used by the common
            // tab.
            FilterMgrExtEdgeContainerEntry = MakeFilterManager(dataManager);
            return viewItemList;
        }

        /// <summary>
        /// 機器一覧の共通の列（No・選択・状態・メッセージ・IPアドレス・機器状態・機種・カメラタイトル・MAC・シリアル・バージョン）
        /// </summary>
        private static List<int> MakeBaseColumnList()
        {
            return new List<int>()
            {
                Define.DataGridColumnID.Index,
                Define.DataGridColumnID.Check,
                Define.DataGridColumnID.State,
                Define.DataGridColumnID.MessageCell,
                Define.DataGridColumnID.IPAddr,
                Define.DataGridColumnID.DeviceState_ForImageAndMessage,
                Define.DataGridColumnID.ModelName,
                Define.DataGridColumnID.CamTitle,
                Define.DataGridColumnID.MacAddr,
                Define.DataGridColumnID.SerialNo,
                Define.DataGridColumnID.Version,
            };
        }

        /// <summary>
        /// 機器拡張ソフトの一覧の列（共通の列に MPR ID・ROM/RAM の残り容量を加える）
        /// </summary>
        private List<int> MakeExtColumnList()
        {
            List<int> viewColumnList = MakeBaseColumnList();
            viewColumnList.Add(Define.DataGridColumnID.MprId);
            viewColumnList.Add(Define.DataGridColumnID.RomRemainSize);
            viewColumnList.Add(Define.DataGridColumnID.RamRemainSize);
            viewColumnList.Add(GetColIDHTTP());
            return viewColumnList;
        }

        /// <summary>
        /// エッジコンテナの一覧の列（共通の列にコンテナのモード・名前・状態を加える）
        /// </summary>
        private List<int> MakeEdgeContainerColumnList()
        {
            List<int> viewColumnList = MakeBaseColumnList();
            viewColumnList.Add(Define.DataGridColumnID.IotExtContainerMode);
            viewColumnList.Add(Define.DataGridColumnID.IotExtName);
            viewColumnList.Add(Define.DataGridColumnID.IotExtStatus);
            viewColumnList.Add(GetColIDHTTP());
            return viewColumnList;
        }

        /// <summary>
        /// 作成した一覧の列からフィルタ管理を作る
        /// </summary>
        private static FilterManager MakeFilterManager(DGDataManager dataManager)
        {
            List<DataGridCustomColumnData> viewColumnListItem = new List<DataGridCustomColumnData>();
            // The column definitions are read back from the manager that built the rows, so the
            // filter matches exactly the columns just produced.
            dataManager.MakeColumnList(ref viewColumnListItem);
            return new FilterManager(viewColumnListItem);
        }

        /// <summary>
        /// 拡張ソフトに対応している機器（機器のアプリ情報に対応 IsSupport のものがある機器）だけを返す。
        /// supportAppList を渡した場合は、その中の種類のアプリに対応している機器に限る。
        /// </summary>
        private Dictionary<int, DevSettingData> FilterExtSupportDevice(List<ExtAppSupportData> supportAppList)
        {
            // A null kinds set means no restriction on app kind; otherwise kinds are compared as
            // exact strings.
            HashSet<string> kinds = (supportAppList == null) ? null : new HashSet<string>(supportAppList.Select(a => a.ExtKind));
            Dictionary<int, DevSettingData> result = new Dictionary<int, DevSettingData>();
            foreach (KeyValuePair<int, DevSettingData> pair in DevDataDic)
            {
                object value = null;
                pair.Value.GetItemValue(DevSettingData.DeviceProperty.ExtAppInfoList, ref value);
                ExtensionAppInfo[] apps = value as ExtensionAppInfo[];
                // Example: a device whose apps are one unsupported app and one supported app of
                // kind K passes when kinds is null or contains K, and fails when kinds holds only
                // other kinds.
                if (apps != null && apps.Any(a => a != null && a.IsSupport && (kinds == null || kinds.Contains(a.ExtKind))))
                {
                    // The result holds the same device objects as DevDataDic, not copies, so
                    // changes made through the filtered view reach the registered devices.
                    result.Add(pair.Key, pair.Value);
                }
            }
            return result;
        }

        #endregion

        #region エラー機器の修正

        /// <summary>
        /// エラー機器の修正方法と対象機器を決める。
        /// 選択機器のみの場合は選択機器のエラーで、一括の場合は最初に見つかったエラー機器のエラーで修正方法を決め、
        /// 同じ修正方法のエラー機器を対象にする。
        /// </summary>
        /// <param name="selectId">機器一覧で選択している機器ID</param>
        /// <param name="selectOnly">選択機器のみ修正するか（false は一括修正）</param>
        /// <param name="errCorrectionId">修正方法（ErrCorrectionKind。修正できるものが無ければ 0）</param>
        /// <param name="targetErrIds">修正対象の機器ID</param>
        /// <param name="tabSelectNum">選択中のタブ（1:全機器 2:接続不可機器 0:その他のタブ＝修正対象なし）</param>
        public void ErrCorrectionDeviceListData(int selectId, bool selectOnly, ref int errCorrectionId, ref List<int> targetErrIds, int tabSelectNum)
        {
            // Both outputs are reset first, so every early return leaves None and an empty list; a
            // null list passed in is replaced by a new one.
            errCorrectionId = ErrCorrectionKind.None;
            if (targetErrIds == null)
            {
                targetErrIds = new List<int>();
            }
            targetErrIds.Clear();

            // Only the all-devices tab (1) and the unconnectable-devices tab (2) allow correction;
            // any other tab returns with nothing to fix.
            if (tabSelectNum != 1 && tabSelectNum != 2)
            {
                return;
            }

            // With selectOnly the result is at most the one selected device; an unregistered ID or
            // a device with no fixable error gives None.
            if (selectOnly)
            {
                DevSettingData devData;
                if (!DevDataDic.TryGetValue(selectId, out devData))
                {
                    return;
                }
                errCorrectionId = GetErrCorrectionKind(devData);
                if (errCorrectionId != ErrCorrectionKind.None)
                {
                    targetErrIds.Add(selectId);
                }
                return;
            }

            // The displayed order is used when there is a display list; otherwise device IDs in
            // ascending order, so the first error found, and with it the correction kind, follows
            // what the user sees.
            List<int> ids = (_dispDevIDList != null && _dispDevIDList.Count > 0) ? new List<int>(_dispDevIDList) : DevDataDic.Keys.OrderBy(k => k).ToList();
            foreach (int id in ids)
            {
                DevSettingData devData;
                if (!DevDataDic.TryGetValue(id, out devData))
                {
                    continue;
                }
                int kind = GetErrCorrectionKind(devData);
                if (kind == ErrCorrectionKind.None)
                {
                    continue;
                }
                // The first fixable device sets the kind for the whole batch. Example: devices 3
                // (IP duplicate), 5 (auth NG), 7 (IP duplicate) give IPAddress with targets 3 and
                // 7; device 5 is left for a later pass.
                if (errCorrectionId == ErrCorrectionKind.None)
                {
                    errCorrectionId = kind;
                }
                if (kind == errCorrectionId)
                {
                    targetErrIds.Add(id);
                }
            }
        }

        /// <summary>
        /// 機器のエラーから修正方法を決める
        /// </summary>
        private int GetErrCorrectionKind(DevSettingData devData)
        {
            // IPアドレス重複
            if (devData.DeviceError == (int)DevSettingData.DeviceErr.IP_ADDR_DUPLI_ERR)
            {
                return ErrCorrectionKind.IPAddress;
            }

            // ログイン認証エラー
            if (devData.UserAuthState == (int)ConstSetCommon.UserAuthState.AuthNg)
            {
                return ErrCorrectionKind.DetectResult;
            }

            // Error codes not listed in this switch fall through to the setting-difference and
            // last-process checks instead of returning None at once.
            switch (devData.DeviceError)
            {
                case ConstSetCommon.DeviceErrKind.E_REGIST_UNKNOWN:
                    // 管理者の登録前
                    return ErrCorrectionKind.AdminInitialSet;
                case ConstSetCommon.DeviceErrKind.E_DEVATTR:
                    // 機器情報の登録失敗
                    return ErrCorrectionKind.SetDataRequest;
                case ConstSetCommon.DeviceErrKind.E_NG_Certification:
                case ConstSetCommon.DeviceErrKind.E_Certification:
                    // 証明書エラー（サーバ証明書の検証設定で案内を変える）
                    return _optionData.CertificateValid ? ErrCorrectionKind.CertificateEnabled : ErrCorrectionKind.NotCertificateEnabled;
            }

            // 設定値の差異
            if (devData.DiffErrorDeviceProperty.Count > 0 || devData.DiffErrorDevicePropertyCh.Values.Any(list => list != null && list.Count > 0))
            {
                return ErrCorrectionKind.CamCollectiveSet;
            }

            // 直前の処理のエラー
            object errorDetailNo = null;
            devData.GetItemValue(DevSettingData.DeviceProperty.ErrorDetailNo, ref errorDetailNo);
            // Only a boxed non-zero int counts as a last-process error; a missing or non-int value
            // means no correction.
            if (errorDetailNo is int && (int)errorDetailNo != 0)
            {
                return ErrCorrectionKind.LastProcess;
            }

            return ErrCorrectionKind.None;
        }

        #endregion
    }
}
