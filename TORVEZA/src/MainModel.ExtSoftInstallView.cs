/*
 * Moves the extension-software install screen's state between the shared item-value store and the
 * view, and builds the column and device data for that window's progress list.
 * GetItemData_ExtSoftInstallView packs _itemValue fields, combo entries and fixed starting flags
 * into ViewItemData entries tagged by ItemID. SetItemData_ExtSoftInstallView reads such a list
 * back into _itemValue by switching on the same IDs. The progress-list method pairs a list of
 * column IDs with device rows merged by Id, and hands both to DGDataManager for formatting.
 * Entries are matched by ItemID, not by their position in the list.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    using Lorvolin.Bus.AdminConsole.AcCommon;
    using Lorvolin.Bus.AdminConsole.AcWpfControl;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// クラス:【メイン処理モデル】
    ///     (機 能):【メイン処理モデル】
    ///     (補 足):【機能概要】
    /// </summary>
    /// <remarks>
    /// 機能説明
    /// 作  成  日：2015/07/31
    /// </remarks>
    public partial class MainModel
    {
        /// <summary>
        /// 選択されている拡張アプリケーション情報からスクロール列名を取得
        /// </summary>
        /// <param name="selectExtKindId">選択している拡張アプリケーションID</param>
        /// <returns>拡張アプリケーション情報の文字列</returns>
        public string GetScrollColumnName(int selectExtKindId)
        {
            // The kind ID is passed straight to _extAppData.GetExtKind and its string is returned
            // unchanged, so an unknown ID behaves however that method handles it.
            return _extAppData.GetExtKind(selectExtKindId);
        }

        /// <summary>
        ///  ITEMDATAを選定に必要なものを取得使用する
        /// </summary>
        /// <returns>ITEMDATA</returns>
        public List<ViewItemData> GetItemData_ExtSoftInstallView()
        {
            // Each entry pairs an ItemID with a boxed value, and the view picks entries by ID, so
            // the order of the adds below only fixes the list order.
            List<ViewItemData> lstItemData = new List<ViewItemData>();
            ViewItemData itemData;

            // 拡張アプリケーション情報取得(拡張アプリコンボ用)
            List<ComboItemInfo> lstExtAppCombo = _extAppData.MakeExtAppComboList((int)ExtAppSupportDataClass.DgcType.TorveZa, (int)SharedInstance.CountryDestinationType, OptionData.Language);
            // The combo is built for the TorveZa type, the current destination country and the
            // option language. The stored selection is copied into a local so
            // SetSelectExtKindDefault can change it by ref, checked against that combo list.
            int bufExtAppKind = _itemValue.ExtInstSelExtKind;
            SetSelectExtKindDefault(ref bufExtAppKind, lstExtAppCombo);

            // 拡張アプリケーション選択値
            _itemValue.ExtInstSelExtKind = bufExtAppKind;
            // The possibly adjusted kind has already been written back to _itemValue, so the
            // stored selection and the value sent to the view match.
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstSelExtKind;
            itemData.Value = _itemValue.ExtInstSelExtKind;
            lstItemData.Add(itemData);

            // 拡張アプリケーション情報(拡張アプリコンボ用)
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstComboField;
            // The combo list object itself goes out as the value, so the view receives the same
            // list the selection was checked against above.
            itemData.Value = lstExtAppCombo;
            lstItemData.Add(itemData);

            // 拡張アプリパス
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstTxtExtPath;
            itemData.Value = _itemValue.ExtInstExtPath;
            lstItemData.Add(itemData);

            // EXT情報からExt選択ボタン切替
            Boolean extButtonEnable = false;
            // Only the NoAppInstall mode disables the select button; every other ExtInstallMode
            // value enables it. The preset false is always overwritten by one of the two branches.
            if (OptionData.ExtInstallMode == (int)ExtAppSupportDataClass.KonkaiExtInstallMode.NoAppInstall)
            {
                extButtonEnable = false;
            }
            else
            {
                extButtonEnable = true;
            }

            // 拡張アプリ選択ボタン
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstBtnExtSel;
            itemData.Value = extButtonEnable;
            lstItemData.Add(itemData);

            // カメラ1
            itemData = new ViewItemData();
            // All eight camera checkboxes start checked on every build; the stored ChkCamera
            // values are not read here.
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstChkCamera1;
            itemData.Value = true;
            lstItemData.Add(itemData);

            // カメラ2
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstChkCamera2;
            itemData.Value = true;
            lstItemData.Add(itemData);

            // カメラ3
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstChkCamera3;
            itemData.Value = true;
            lstItemData.Add(itemData);

            // カメラ4
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstChkCamera4;
            itemData.Value = true;
            lstItemData.Add(itemData);

            // カメラ5
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstChkCamera5;
            itemData.Value = true;
            lstItemData.Add(itemData);

            // カメラ6
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstChkCamera6;
            itemData.Value = true;
            lstItemData.Add(itemData);

            // カメラ7
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstChkCamera7;
            itemData.Value = true;
            lstItemData.Add(itemData);

            // カメラ8
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstChkCamera8;
            itemData.Value = true;
            lstItemData.Add(itemData);

            // AI拡張リレー一覧
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstAiRelayDurationList;
            // The full relay list comes from the values of the TorveZa dictionary; both selection
            // lists start empty each time the view is built.
            itemData.Value = GetExtAppDic((int)ExtAppSupportDataClass.DgcType.TorveZa).Values.ToList();
            lstItemData.Add(itemData);

            // AI選択済み拡張リレー一覧
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstAiRelaySelectedListValue;
            // Each call creates fresh empty lists for the selected and selectable relays, so relay
            // lists held in _itemValue are not sent back to the view here.
            itemData.Value = new List<ExtAppSupportData>();
            lstItemData.Add(itemData);

            // AI拡張リレー一覧
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstAiRelaySelectListValue;
            itemData.Value = new List<ExtAppSupportData>();
            lstItemData.Add(itemData);

            // 拡張アプリ一覧選択状態
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstCheckBoxCollapsed;
            // All three collapse flags are sent as true on every build.
            itemData.Value = true;
            lstItemData.Add(itemData);

            // 拡張アプリ一覧選択状態
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstCheckBoxExtValueCollapsed;
            itemData.Value = true;
            lstItemData.Add(itemData);

            // 拡張アプリ一覧選択状態 拡張Appの調整値
            itemData = new ViewItemData();
            itemData.ItemID = (int)ItemInitValue.ItemID.ExtInstCheckBoxNonExtValueCollapsed;
            itemData.Value = true;
            lstItemData.Add(itemData);

            // The list always holds the same eighteen entries, whatever the stored state.
            return lstItemData;
        }

        /// <summary>
        ///  ITEMDATAを選定に必要なものを取得使用する
        /// </summary>
        /// <param name="itemDataList">リストアイテムデータ　</param>
        public void SetItemData_ExtSoftInstallView(List<ViewItemData> itemDataList)
        {
            // Entries are applied one at a time in list order. If an ID appears twice, the later
            // value wins, and IDs without a case are skipped.
            foreach (ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    case (int)ItemInitValue.ItemID.ExtInstSelExtKind: // 拡張アプリケーションの選択値
                        // Each cast must match the boxed type. An int or Boolean value of another
                        // type throws InvalidCastException, and a null value in those cases throws
                        // NullReferenceException.
                        _itemValue.ExtInstSelExtKind = (int)itemData.Value;
                        break;
                    case (int)ItemInitValue.ItemID.ExtInstTxtExtPath: // 拡張アプリケーションのパス名
                        _itemValue.ExtInstExtPath = (string)itemData.Value;
                        break;
                    // Only the four ...Value IDs for cameras 1 to 4 are stored. These are
                    // different IDs from the ExtInstChkCamera IDs that
                    // GetItemData_ExtSoftInstallView sends, so the view must return the Value
                    // variants.
                    case (int)ItemInitValue.ItemID.ExtInstChkCamera1Value: // カメラ1のチェック値
                        _itemValue.ChkCamera1 = (Boolean)itemData.Value;
                        break;
                    case (int)ItemInitValue.ItemID.ExtInstChkCamera2Value: // カメラ2のチェック値
                        _itemValue.ChkCamera2 = (Boolean)itemData.Value;
                        break;
                    case (int)ItemInitValue.ItemID.ExtInstChkCamera3Value: // カメラ3のチェック値
                        _itemValue.ChkCamera3 = (Boolean)itemData.Value;
                        break;
                    case (int)ItemInitValue.ItemID.ExtInstChkCamera4Value: // カメラ4のチェック値
                        _itemValue.ChkCamera4 = (Boolean)itemData.Value;
                        break;

                    case (int)ItemInitValue.ItemID.ExtInstAiRelaySelectedListValue: // AI選択済み拡張リレー一覧
                        // The list reference from the view is stored as it is, so later changes
                        // made to that same list object are also visible through _itemValue.
                        _itemValue.AiRelaySelectedList = (List<ExtAppSupportData>)itemData.Value;
                        break;

                    case (int)ItemInitValue.ItemID.ExtInstAiRelaySelectListValue: // AI拡張リレー一覧
                        // The selectable list is stored in AiRelayOtherExceptDuplicateList, a
                        // field whose name differs from the item ID.
                        _itemValue.AiRelayOtherExceptDuplicateList = (List<ExtAppSupportData>)itemData.Value;
                        break;

                    // The full relay list is matched and ignored; GetItemData_ExtSoftInstallView
                    // rebuilds it from the TorveZa dictionary on each call.
                    case (int)ItemInitValue.ItemID.ExtInstAiRelayDurationList:
                        break;

                }
            }
        }

        /// <summary>
        /// DG処理中のデータを選定に必要なものを取得使用する
        /// </summary>
        /// <param name="devInfos">対象機種情報</param>
        /// <returns>データ情報クラス</returns>
        /// <history>
        /// 新規作成　2017.12.6
        /// </history>
        public List<ViewItemData> GetItemData_ProgressDevListExtSoftInstallWindowView(List<TargetDeviceInfo> devInfos)
        {
            //-----------------------------
            // ビューに渡すデータを指定
            //-----------------------------
            // 表示対象項目を指定
            List<int> tmpItemList = new List<int>();
            // The order of the adds sets the order of the column IDs passed on. That gives eight
            // IDs when IsPortCheck is false and nine when it is true.
            tmpItemList.Add((int)ItemInitValue.CommonProDgCheckColumnName.PRO_DG_EXT_KIND);
            tmpItemList.Add((int)ItemInitValue.CommonProDgCheckColumnName.PRO_DG_EXT_VERSION);
            tmpItemList.Add((int)ItemInitValue.CommonProDgCheckColumnName.PRO_DG_SOFTWARE_VERSION);

            if (IsPortCheck)
            {
                // The port column sits right after the software version, and only when IsPortCheck
                // is true.
                tmpItemList.Add((int)ItemInitValue.CommonProDgCheckColumnName.PRO_DG_SOFTWARE_PORT);
            }

            tmpItemList.Add((int)ItemInitValue.CommonProDgCheckColumnName.PRO_DG_CAMERA_TYPE);
            tmpItemList.Add((int)ItemInitValue.CommonProDgCheckColumnName.PRO_DG_CAMERA_VERSION);
            tmpItemList.Add((int)ItemInitValue.CommonProDgCheckColumnName.PRO_DG_GAIN_MODE);
            tmpItemList.Add((int)ItemInitValue.CommonProDgCheckColumnName.PRO_DG_EXT_H_264_PROFILE);
            tmpItemList.Add((int)ItemInitValue.CommonProDgCheckColumnName.PRO_DG_EXT_SETTING_VERSION);

            List<ViewItemData> lstItemData = new List<ViewItemData>();

            ViewItemData itemData = new ViewItemData();
            // The first entry, CmmnProDg, carries the column ID list, and the same list object is
            // also passed to MakeDgData below.
            itemData.ItemID = (int)ItemInitValue.ItemID.CmmnProDg;
            itemData.Value = tmpItemList;
            lstItemData.Add(itemData);

            // **********
            // DG表示用に対象機種情報をまとめる
            // **********
            DGDataManager dGDataManager = new DGDataManager(false);

            // ソフトウェア情報を集約化
            List<TargetDeviceInfo> targetDeviceInfos = new List<TargetDeviceInfo>();
            // Devices are merged by Id. The first device with a given Id is cloned into
            // targetDeviceInfos, and later devices with that Id are never added.
            foreach (TargetDeviceInfo targetDeviceInfo in devInfos)
            {
                if (targetDeviceInfos.Any(info => info.Id == targetDeviceInfo.Id))
                {
                    // On a duplicate Id, AfterVersion on the stored entry is set to String.Empty.
                    // Example: inputs A(Id 1), B(Id 1), C(Id 2) give two entries; the Id 1 entry
                    // has an empty AfterVersion and C keeps its own. Each check scans the list
                    // built so far, so the work grows quadratically with the device count.
                    targetDeviceInfos.FirstOrDefault(info => info.Id == targetDeviceInfo.Id).AfterVersion = String.Empty;
                    continue;
                }

                // Any later clearing of AfterVersion acts on whatever Clone() returned for the
                // first device with this Id.
                targetDeviceInfos.Add(targetDeviceInfo.Clone());
            }

            // **********
            // DG表示用に情報を整形
            // **********
            dGDataManager.MakeDgData(tmpItemList, targetDeviceInfos, ref lstItemData);

            // lstItemData is passed to MakeDgData by ref, so the list returned here is whatever
            // that call leaves in the variable, which was started with the CmmnProDg entry above.
            return lstItemData;
        }
    }
}
