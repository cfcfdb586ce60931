using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using Lorvolin.Bus.AdminConsole.AcForms;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

using System.Threading;
using Lorvolin.Bus.AdminConsole.AcRecCamCtrl;
using System.Threading.Tasks;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class MainController
    {
        /// <summary>
        /// タブ要素から任意の機器一覧ビューモデルを解放する
        /// </summary>
        /// <param name="tabWordIdsList">処理対象選択機器が無い機器一覧ビューモデルのタブ表記ワードIDリスト</param>
        private void ClearTabItem(List<MainController.WordIds> tabWordIdsList)
        {
            // A null or empty list means there is nothing to remove, so the tab collection is left
            // untouched.
            if (tabWordIdsList == null || tabWordIdsList.Count == 0)
            {
                return;
            }

            // Count is read again on every pass because tabs are removed inside the loop.
            for (int i = 0; i < _tabPageVM.TabPageItems.Count; i++)
            {
                // HeaderWordID is an int, so it is cast to WordIds to match both the list passed
                // in and the switch below.
                MainController.WordIds WordId = (MainController.WordIds)_tabPageVM.TabPageItems[i].HeaderWordID;

                if (tabWordIdsList.Contains(WordId))
                {
                    // Selecting the first tab before the removal keeps the selected index inside
                    // the collection when a later tab is the one removed.
                    _tabPageVM.SelectTabIndex = 0;
                    _tabPageVM.TabPageItems.RemoveAt(i);

                    // The removed tab's view model still has its rows rebuilt from
                    // GetDevListDispData. Each case passes the arguments matching that list: the
                    // error-only flag, the camera-support flag, a modelTypeOnly of 1 (models other
                    // than the designated ones) or 0 (all models), and the tab kind.
                    switch (WordId)
                    {
                        #region

                        case WordIds.AllTabName: // 全機器
                            List<ViewItemData> itemDataSetA = GetDevListDispData(false, false, 1, Define.SelectedTabEnum.AllTab);
                            _deviceListVM.SetItemData(itemDataSetA);
                            break;

                        case WordIds.ErrTabName: // 異常
                            // This is the same query as the all-devices case, but with getErrItem
                            // true, so only devices flagged as abnormal are requested.
                            List<ViewItemData> itemDataSetE = GetDevListDispData(true, false, 1, Define.SelectedTabEnum.AllTab);
                            _deviceListVM_Err.SetItemData(itemDataSetE);
                            break;

                        case WordIds.ExtsoftTabName: // 機器拡張ソフト
                            // getSupportCam is true here with ExtsoftTab; in an extension menu
                            // this reaches GetDeviceListData_ExtApp with the tab passed through.
                            List<ViewItemData> itemDataSetAppl = GetDevListDispData(false, true, 1, Define.SelectedTabEnum.ExtsoftTab);
                            _deviceListVM_Ext.SetItemData(itemDataSetAppl);
                            break;

                        case WordIds.PartnerApplicationTabName: // パートナーアプリタブ
                            // With PartnerApplicationTab, an extension menu routes to
                            // GetDeviceListData_ExtPartnerApp, which receives neither the error
                            // flag nor the camera flag from this call.
                            List<ViewItemData> itemDataSet = GetDevListDispData(false, true, 1, Define.SelectedTabEnum.PartnerApplicationTab);
                            _deviceListVM_ExtPa.SetItemData(itemDataSet);
                            break;

                        case WordIds.AiRelayTabName: // AIリレー

                            List<ViewItemData> itemDataSetAiRelay = GetDevListDispData(false, true, 1, Define.SelectedTabEnum.AI_RelayTab);
                            _deviceListVM_AiRelay.SetItemData(itemDataSetAiRelay);
                            break;

                        case WordIds.ExtensionEdgeContainerTabName: // エッジコンテナタブ

                            //エッジコンテナ(共通)
                            _extEdgeContainerVM.SetCommonDisp(true);
                            // Forcing the common display makes GetDevListDispData call the
                            // common-list query when the current menu is the edge container one;
                            // modelTypeOnly 0 requests all models.
                            List<ViewItemData> itemDataExtEdgeContainerCommon = GetDevListDispData(false, false, 0, Define.SelectedTabEnum.AllTab);
                            _deviceListVM_ExtensionEdgeContainer_Common.SetItemData(itemDataExtEdgeContainerCommon);

                            //エッジコンテナ(キーエントリ)
                            _extEdgeContainerVM.SetCommonDisp(false);
                            // Switching to the key-entry display makes the same call fetch the
                            // key-entry list instead.
                            List<ViewItemData> itemDataExtEdgeContainerKeyEntry = GetDevListDispData(false, false, 0, Define.SelectedTabEnum.AllTab);
                            _deviceListVM_ExtensionEdgeContainer_Entry.SetItemData(itemDataExtEdgeContainerKeyEntry);

                            // Once both lists are refilled, the forced display state is reset with
                            // null.
                            _extEdgeContainerVM.SetCommonDisp(null);
                            break;


                        case WordIds.ExtensionEdgeContainerErrTabName: // エッジコンテナ「異常」タブ

                            //エッジコンテナ[異常](共通)
                            _extEdgeContainerVM.SetCommonDisp(true);
                            // Same sequence as the previous case but with getErrItem true, filling
                            // the error variants of the common and key-entry lists in turn.
                            List<ViewItemData> itemDataExtEdgeContainerErrCommon = GetDevListDispData(true, false, 0, Define.SelectedTabEnum.AllTab);
                            _deviceListVM_ExtensionEdgeContainer_Err_Common.SetItemData(itemDataExtEdgeContainerErrCommon);

                            //エッジコンテナ[異常](キーエントリ)
                            _extEdgeContainerVM.SetCommonDisp(false);
                            List<ViewItemData> itemDataExtEdgeContainerErrKeyEntry = GetDevListDispData(true, false, 0, Define.SelectedTabEnum.AllTab);
                            _deviceListVM_ExtensionEdgeContainer_Err_Entry.SetItemData(itemDataExtEdgeContainerErrKeyEntry);

                            _extEdgeContainerVM.SetCommonDisp(null);
                            break;

                            #endregion
                    }
                    // Steps back so the next iteration examines index i again, which now holds the
                    // tab that followed the removed one; without it, two adjacent matching tabs
                    // would leave the second one in place.
                    i--;
                }
            }
        }

        /// <summary>
        /// 機器一覧に表示する内容を取得する
        /// </summary>
        /// <param name="getErrItem">[IN]異常対象のみの取得か(True:異常対象のみ取得、False:全て取得)</param>
        /// <param name="getSupportCam">[IN]カメラ対応機種を取得するか(True:カメラ対応機種機器を取得、False:カメラ非対応機種機器を取得)</param>
        /// <param name="modelTypeOnly">[IN]指定のモデルタイプのみ取得か(0:全部取得、1:指定機種以外のみ取得、2:指定(onvif)のみ取得、3:指定(フレーム加工)のみ取得)</param>
        /// <param name="selectedTab">[IN]選択しているタブ(「パートナーアプリ」なのか、「機器拡張ソフト」なのか) パートナーアプリタブのみ取得か</param>
        /// <returns>機器一覧表示用データ</returns>
        private List<ViewItemData> GetDevListDispData(bool getErrItem = false, bool getSupportCam = false, int modelTypeOnly = 0, Define.SelectedTabEnum selectedTab = Define.SelectedTabEnum.AllTab)
        {
            // Every branch below assigns this, so the result is whatever the chosen main-model
            // query returns.
            List<ViewItemData> itemDataSet = null;

            // The query depends first on the current menu and then on modelTypeOnly; the value 2
            // sends every menu except the edge container one to the ONVIF query. Example: IPSet
            // with modelTypeOnly 1 calls GetDeviceListData_IPSetting, while IPSet with 2 calls
            // GetDeviceListData_ONVIF.
            switch (_currentMenuID)
            {
                case (int)Define.MenuIDs.IPSet:
                    if (modelTypeOnly == 2)
                    {
                        itemDataSet = _mainModel.GetDeviceListData_ONVIF(getErrItem, modelTypeOnly);
                    }
                    else
                    {
                        itemDataSet = _mainModel.GetDeviceListData_IPSetting(getErrItem, modelTypeOnly);
                    }
                    break;

                case (int)Define.MenuIDs.CertDriverUpdate:
                    if (modelTypeOnly == 2)
                    {
                        itemDataSet = _mainModel.GetDeviceListData_ONVIF(getErrItem, modelTypeOnly);
                    }
                    else
                    {
                        itemDataSet = _mainModel.GetDeviceListData_FirmVerup(getErrItem, modelTypeOnly);
                    }
                    break;

                case (int)Define.MenuIDs.CamStatusDisp:
                    if (modelTypeOnly == 2)
                    {
                        itemDataSet = _mainModel.GetDeviceListData_ONVIF(getErrItem, modelTypeOnly);
                    }
                    else
                    {
                        itemDataSet = _mainModel.GetDeviceListData_CamStatusDisp(getErrItem, modelTypeOnly);
                    }
                    break;

                case (int)Define.MenuIDs.ExtensionInstall:
                case (int)Define.MenuIDs.ExtensionKeyIssue:
                case (int)Define.MenuIDs.ExtensionKeyEntry:
                case (int)Define.MenuIDs.ExtensionSetting:
                case (int)Define.MenuIDs.ExtensionUnInstall:
                    // The five extension menus share one order of rules: ONVIF first, then the
                    // partner-application tab, then the general extension query, which receives
                    // the menu ID and all filter arguments.
                    if (modelTypeOnly == 2)
                    {
                        itemDataSet = _mainModel.GetDeviceListData_ONVIF(getErrItem, modelTypeOnly);
                    }
                    else if (selectedTab == Define.SelectedTabEnum.PartnerApplicationTab)
                    {
                        /*
                        * 機器拡張ソフト＞アプリインストール＞「パートナーアプリ」タブ
                        * 機器拡張ソフト＞シリアル番号発行
                        * 機器拡張ソフト＞キーエントリ
                        * 機器拡張ソフト＞設定 ※こちらは、未対応と思われるが、念のため、selectTab = パートナーアプリタブであるとき、パートナーアプリと判定する。
                        * 機器拡張ソフト＞アンインストール ※こちらは、未対応と思われるが、念のため、selectTab = パートナーアプリタブであるとき、パートナーアプリと判定する。
                        *
                        * _currentMenuIDが何であっても、選択しているタブがパートナーアプリだった場合は、機器拡張ソフト非表示で検索する。
                         */
                        itemDataSet = _mainModel.GetDeviceListData_ExtPartnerApp(_currentMenuID, _mainModel.OptionData.Language, false, false);
                    }
                    else
                    {
                        itemDataSet = _mainModel.GetDeviceListData_ExtApp(_currentMenuID, getErrItem, getSupportCam, modelTypeOnly, selectedTab);
                    }
                    break;
                case (int)Define.MenuIDs.ExtensionEdgeContainer: // 機器拡張エッジコンテナ時
                    // The edge container menu ignores modelTypeOnly, getSupportCam and
                    // selectedTab; only the common/key-entry state of _extEdgeContainerVM picks
                    // the query, which is why ClearTabItem sets that state before each call.
                    if (_extEdgeContainerVM.IsCommonDisp())
                    {//「共通」タブ
                        itemDataSet = _mainModel.GetDeviceListData_ExtEdgeContainerCommon(getErrItem);
                    }
                    else
                    {//「キーエントリ」タブ
                        itemDataSet = _mainModel.GetDeviceListData_ExtEdgeContainerEntry(getErrItem);
                    }
                    break;

                default:
                    if (modelTypeOnly == 2)
                    {
                        itemDataSet = _mainModel.GetDeviceListData_ONVIF(getErrItem, modelTypeOnly);
                    }
                    else
                    {
                        // Menus without their own case use the general query, with the same ONVIF
                        // rule.
                        itemDataSet = _mainModel.GetDeviceListData(getErrItem, modelTypeOnly);
                    }
                    break;
            }

            return itemDataSet;
        }

        /// <summary>
        /// Adds a tab page for the given list view model unless a tab with the same header word ID
        /// already exists. Returns true only when a tab was added, so repeated calls for the same
        /// title leave a single tab.
        /// </summary>
        private bool AddTabDeviceList(DeviceListViewModel vm, int titleWordNo)
        {
            bool added = true;
            // The duplicate check compares header word IDs only, not view models.
            foreach (TabPageItem tab in _tabPageVM.TabPageItems)
            {
                if (tab.HeaderWordID == titleWordNo)
                {
                    added = false;
                    break;
                }
            }
            if (added)
            {
                string iconId = string.Empty;
                // The header word ID picks the icon: all-device tabs get one icon, error tabs
                // another, and extension-software style tabs a third. Any other ID leaves iconId
                // empty and falls into the smaller size below.
                switch (titleWordNo)
                {
                    case (int)WordIds.AllTabName:
                    case (int)WordIds.ExtensionEdgeContainerTabName:
                    case (int)WordIds.OnvifTabName: // 全機器(ONVIF)
                        iconId = "entire";
                        break;
                    case (int)WordIds.ErrTabName:
                    case (int)WordIds.ExtensionEdgeContainerErrTabName:
                    case (int)WordIds.OnvifErrTabName: // 異常(ONVIF)
                        iconId = "statusNG";
                        break;
                    case (int)WordIds.ExtsoftTabName:
                    case (int)WordIds.PartnerApplicationTabName:
                    case (int)WordIds.AiRelayTabName:
                        iconId = "navigation_ExtSoftware";
                        break;
                }
                TabPageItem tpi = new TabPageItem();
                tpi.HeaderWordID = titleWordNo;
                IconItemData iid = new IconItemData(iconId);
                tpi.HeaderIcon = iid.Icon;

                // 機器一覧「すべて」のアイコンは大きめに表示する
                if (iconId == "entire")
                {
                    // The all-devices icon is 30 units and every other icon 18, each multiplied by
                    // the width scaling ratio; with a ratio of 1.5 these become 45 and 27.
                    tpi.HeaderIcon.Width = 30 * AcWpfUtility.CalculationWidthScalingRatio();
                    tpi.HeaderIcon.Height = 30 * AcWpfUtility.CalculationWidthScalingRatio();
                }
                // 機器一覧：機器一覧「ステータス異常」「機器一覧「機器拡張ソフト」等
                else
                {
                    tpi.HeaderIcon.Width = 18 * AcWpfUtility.CalculationWidthScalingRatio();
                    tpi.HeaderIcon.Height = 18 * AcWpfUtility.CalculationWidthScalingRatio();
                }
                // The view model is attached as the page content before the page is handed to
                // AddTabPage.
                tpi.PageViewModel = vm;
                _tabPageVM.AddTabPage(tpi);
            }
            return added;
        }

        /// <summary>
        /// 表示中のタブ表示名ワードIDを取得する
        /// </summary>
        /// <returns>選択中のタブ表示名ワードID</returns>
        private int? GetChangedTabPage()
        {
            // Returns null when there are no tabs, which ChangeTabPageDeviceList treats as nothing
            // to switch to.
            if (_tabPageVM.TabPageItems.Count <= 0)
                return null;

            int selectTabIndex = _tabPageVM.SelectTabIndex;
            // A negative selected index, for example -1 when nothing is selected, is read as the
            // first tab, so the method returns the first tab's word ID instead of indexing out of
            // range.
            if (selectTabIndex < 0)
            {
                selectTabIndex = 0;
            }
            return _tabPageVM.TabPageItems[selectTabIndex].HeaderWordID;
        }

        /// <summary>
        /// プルダウン選択と編集エリアの表示同期
        /// </summary>
        /// <param name="wordID">選択中のタブ表示名ワードID</param>
        private void ChangeTabPageEditArea(int wordID)
        {
            // Only extension-software menus have an edit area tied to the selected tab; for any
            // other menu this returns without doing anything.
            if (!_mainModel.IsExtSoftMenu(_currentMenuID))
            {
                return;
            }

            ViewModelBase targetEditVM = null;
            // Menus not listed leave targetEditVM null, so nothing is forwarded for them.
            switch (_currentMenuID)
            {
                case (int)Define.MenuIDs.ExtensionInstall:
                    targetEditVM = _extSoftInstallVM;
                    break;
                case (int)Define.MenuIDs.ExtensionKeyIssue:
                    targetEditVM = _extSoftKeyIssueVM;
                    break;
                case (int)Define.MenuIDs.ExtensionKeyEntry:
                    targetEditVM = _extSoftKeyEntryVM;
                    break;
                case (int)Define.MenuIDs.ExtensionSetting:
                    targetEditVM = _extSoftSettingVM;
                    break;
                case (int)Define.MenuIDs.ExtensionUnInstall:
                    targetEditVM = _extSoftUnInstallVM;
                    break;
                default:
                    break;
            }

            if (targetEditVM != null)
            {
                targetEditVM.ChangeTabPageEditArea(wordID);
            }
        }

        /// <summary>
        /// 「機器拡張エッジコンテナ」表示時の機器情報テーブルを設定する
        /// </summary>
        /// <param name="devListVMExtEdgeContainerCommon">機器一覧ビューモデル エッジコンテナ(共通設定)</param>
        /// <param name="devListVMExtEdgeContainerKeyEntry">機器一覧ビューモデル エッジコンテナ(キーエントリ)</param>
        /// <param name="selectModelListID">機器一覧選択行DB_ID</param>
        private void TabChangeByEdgeContainer(DeviceListViewModel devListVMExtEdgeContainerCommon, DeviceListViewModel devListVMExtEdgeContainerKeyEntry, ref int selectModelListID)
        {
            ReflectDevListStatus();//ページ遷移前のタブの「機器一覧のチェックボックス」の選択状態を保存しておく

            // The target list is chosen by the common/key-entry state, so the same tab header can
            // show either of two view models.
            DeviceListViewModel devListVmBefore = _currentDevListVM;//切り替え前
            DeviceListViewModel devListVmAfter = _extEdgeContainerVM.IsCommonDisp() ? devListVMExtEdgeContainerCommon : devListVMExtEdgeContainerKeyEntry;// 切り替え先
            // Outside the edge container menu nothing is swapped, and selectModelListID keeps the
            // caller's value.
            if (_currentMenuID == (int)Define.MenuIDs.ExtensionEdgeContainer)
            {//「機器拡張エッジコンテナ」メニュー
                if (devListVmBefore != devListVmAfter)
                {
                    _currentDevListVM = devListVmAfter;
                    // The edge container tabs reuse the first tab page, so only that page's
                    // content is replaced when the target list differs.
                    _tabPageVM.TabPageItems[0].PageViewModel = _currentDevListVM;
                    // 「機器拡張エッジコンテナ」メニューのタブ名高さを変更しない対策
                    _isTabChangingInExtensionEdgeContainer = true;        // 表示切替中フラグ On
                    // While the flag is set, ChangeTabPageDeviceList returns at once, so any
                    // tab-change handling raised during Refresh does not start a second switch on
                    // top of this one. The flag is cleared right after.
                    _tabPageVM.Refresh();
                    _isTabChangingInExtensionEdgeContainer = false;       // 表示切替中フラグ Off
                }
                //「表示切り替え前のタブの機器一覧」と「表示切り替え後のタブの機器一覧」が存在したら
                if (0 <= _currentDevListVM.RowSelectedIndex
                 && _currentDevListVM.RowSelectedIndex < _currentDevListVM.DeviceDataTable.Rows.Count)
                {
                    // The device ID held by _extEdgeContainerVM is used only when the current list
                    // has a valid selected row and the previous list was one of this edge
                    // container pair. Otherwise the ID stays as passed in: -1 from
                    // ChangeTabPageDeviceList, which then selects the first row.
                    if (devListVmBefore == devListVMExtEdgeContainerCommon || devListVmBefore == devListVMExtEdgeContainerKeyEntry) //切り替え前がエッジコンテナ
                    {
                        selectModelListID = _extEdgeContainerVM.SelectDevId;
                    }
                }
            }
        }

        /// <summary>
        /// 機器一覧ページへタブを切替える
        /// </summary>
        private void ChangeTabPageDeviceList()
        {
            int selectModelListID = 0;
            // 選択中のタブのワードＩＤを取得する
            int? targetHeaderWordID = GetChangedTabPage();
            // No tabs means there is nothing to switch to.
            if (targetHeaderWordID == null)
            {
                return;
            }
            // This flag is set by TabChangeByEdgeContainer around its Refresh; returning here
            // keeps that inner refresh from running this method again.
            if (_isTabChangingInExtensionEdgeContainer)
            {
                return;
            }
            int rowSelectIndex;
            int index;

            // -1 means no row to restore; only TabChangeByEdgeContainer can replace it, through
            // the ref argument.
            --selectModelListID;

            // Clamped the same way as in GetChangedTabPage, so selectedHeaderId matches
            // targetHeaderWordID.
            int selectTab = _tabPageVM.SelectTabIndex;
            if (selectTab < 0)
            {
                selectTab = 0;
            }
            int selectedHeaderId = _tabPageVM.TabPageItems[selectTab].HeaderWordID;
            // The edit area is synced to the tab before the list view model changes.
            ChangeTabPageEditArea(selectedHeaderId);

            // Captured before the switch, so the ONVIF state before and after the change can be
            // compared at the end.
            bool isOnvifTarget = (_currentDevListVM == _deviceListVM_Onvif) || (_currentDevListVM == _deviceListVM_Err_Onvif);
            // Header word IDs not listed keep the current list view model as it is.
            switch (selectedHeaderId)
            {
                case (int)WordIds.AllTabName:
                    _currentDevListVM = _deviceListVM;
                    break;
                case (int)WordIds.OnvifTabName: // 全機器(ONVIF)
                    _currentDevListVM = _deviceListVM_Onvif;
                    break;
                case (int)WordIds.ErrTabName:
                    _currentDevListVM = _deviceListVM_Err;
                    break;
                case (int)WordIds.OnvifErrTabName: // 異常(ONVIF)
                    _currentDevListVM = _deviceListVM_Err_Onvif;
                    break;
                case (int)WordIds.ExtsoftTabName:
                    _currentDevListVM = _deviceListVM_Ext;
                    break;
                case (int)WordIds.PartnerApplicationTabName:
                    _currentDevListVM = _deviceListVM_ExtPa;
                    break;
                case (int)WordIds.AiRelayTabName:
                    _currentDevListVM = _deviceListVM_AiRelay;
                    break;

                case (int)WordIds.ExtensionEdgeContainerTabName:

                    #region 機器拡張エッジコンテナ「すべて」タブを押下した時の挙動を定義

                    // Both edge container tabs use TabChangeByEdgeContainer, which may set
                    // selectModelListID to the device to reselect.
                    TabChangeByEdgeContainer(_deviceListVM_ExtensionEdgeContainer_Common, _deviceListVM_ExtensionEdgeContainer_Entry, ref selectModelListID);

                    #endregion
                    break;

                case (int)WordIds.ExtensionEdgeContainerErrTabName:

                    #region 機器拡張エッジコンテナ「異常」タブを押下した時の挙動を定義

                    TabChangeByEdgeContainer(_deviceListVM_ExtensionEdgeContainer_Err_Common, _deviceListVM_ExtensionEdgeContainer_Err_Entry, ref selectModelListID);

                    #endregion
                    break;
            }

            DataTable dt = _currentDevListVM.DeviceDataTable;
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    // 行選択対象がある場合
                    if (selectModelListID >= 0)
                    {
                        // 機器一覧との整合性をとるために保持データからチェック状態を再設定する
                        rowSelectIndex = 0;
                        // For every row whose Index key exists in DevDataDic, the Check column is
                        // overwritten with the model's stored value when the two differ. Rows
                        // without a key, or whose stored value is not a bool, are left alone.
                        // rowSelectIndex is counted here but reset before its next use.
                        object obj = null;
                        foreach (DataRow r in dt.Rows)
                        {
                            index = (int)r[Define.DataGridColumnName.Index];
                            if (_mainModel.DevDataDic.ContainsKey(index))
                            {
                                _mainModel.DevDataDic[index].GetItemValue(DevSettingData.DeviceProperty.Check, ref obj);
                                if (obj is bool)
                                {
                                    bool bVal = (bool)obj;
                                    if (!bVal.Equals(r[Define.DataGridColumnName.Check]))
                                    {
                                        r[Define.DataGridColumnName.Check] = bVal;
                                    }
                                }
                            }
                            ++rowSelectIndex;
                        }

                        // Row selection is deferred to the dispatcher at Background priority, so
                        // it runs after the work already queued on the UI thread. Because it walks
                        // DefaultView, RowSelectedIndex is the position in the sorted and filtered
                        // view, not in dt.Rows.
                        System.Windows.Application.Current.Dispatcher.BeginInvoke((System.Threading.ThreadStart)delegate ()
                        {
                            rowSelectIndex = 0;
                            // The callback reads _currentDevListVM when it runs, not when it was
                            // queued. Example: if the device with Index 12 is third in the view,
                            // RowSelectedIndex becomes 2 and SelectModelListID 12; if no row
                            // matches, nothing changes.
                            foreach (DataRowView rView in _currentDevListVM.DeviceDataTable.DefaultView)
                            {
                                index = (int)rView.Row[Define.DataGridColumnName.Index];
                                if (selectModelListID == index)
                                {
                                    _currentDevListVM.RowSelectedIndex = rowSelectIndex;
                                    _currentDevListVM.SelectModelListID = selectModelListID;
                                    _currentDevListVM.CurrentItem = null;

                                    // 編集エリアの更新
                                    UpdateExtSoftDevData();
                                    break;
                                }
                                ++rowSelectIndex;
                            }
                        }, System.Windows.Threading.DispatcherPriority.Background);
                    }
                    else
                    {
                        // 先頭行を自動選択
                        DataRow dr = dt.Rows[0];
                        // With no row to restore, the first row of dt.Rows (not of the view) is
                        // selected, by its Index value and by position 0.
                        _currentDevListVM.SelectModelListID = (int)dr[Define.DataGridColumnName.Index];
                        _currentDevListVM.RowSelectedIndex = 0;
                    }

                }
                else
                {
                    // 行選択対象がない場合
                    _currentDevListVM.SelectModelListID = -1;
                }
            }
            else
            {
                // nullの場合
                _currentDevListVM.SelectModelListID = -1;
            }

            //チェック数更新
            ChangeCheckDevCnt(_currentDevListVM.CheckNum);
            // 編集エリアの更新
            UpdateExtSoftDevData();

            // The command-bar filter is reapplied to the newly active lists, then the thumbnail
            // view is updated.
            SetDeviceListFilter();
            DeviceListChangeToThumbnailUpdate();

            // メニュー表示更新(ONVIF <-> IP)
            bool onvifCheckAfterChange = (_currentDevListVM == _deviceListVM_Onvif) || (_currentDevListVM == _deviceListVM_Err_Onvif);
            // The navigation menu is rebuilt only when the change crosses between ONVIF and
            // non-ONVIF lists. For example, All to Errors keeps the menu, while All to the ONVIF
            // tab rebuilds it with the ONVIF menu set.
            if (_mainModel != null && _navigationVM != null && isOnvifTarget != onvifCheckAfterChange)
            {
                if ((_currentDevListVM == _deviceListVM_Onvif) || (_currentDevListVM == _deviceListVM_Err_Onvif))
                {
                    _mainModel.Initialize_NaviMenu_onvif();
                }
                else
                {
                    _mainModel.Initialize_NaviMenu();
                }

                // After the model rebuilds its menu data, the navigation view model is refilled
                // from it.
                _navigationVM.SetItemData(_mainModel.GetItemData_NavigationView());
            }
        }

        /// <summary>
        /// Chooses which list view models receive the current filter. With an ONVIF list active,
        /// both ONVIF lists are filtered; with an edge container list active, only that list.
        /// Otherwise, the active extension list or the all-devices list is filtered, and then the
        /// error and extension lists.
        /// </summary>
        private void SetDeviceListFilter()
        {
            if ((_currentDevListVM == _deviceListVM_Onvif) || (_currentDevListVM == _deviceListVM_Err_Onvif))
            {
                // Lists with no rows are skipped.
                if (_deviceListVM_Onvif.DeviceDataTable != null && _deviceListVM_Onvif.DeviceDataTable.Rows.Count > 0)
                {
                    SetDeviceListFilter(_deviceListVM_Onvif);
                }

                if (_deviceListVM_Err_Onvif.DeviceDataTable != null && _deviceListVM_Err_Onvif.DeviceDataTable.Rows.Count > 0)
                {
                    SetDeviceListFilter(_deviceListVM_Err_Onvif);
                }
            }
            else if (IsCurrentDevListVmContainEdgeContainer())
            {
                SetDeviceListFilter(_currentDevListVM);
            }
            else
            {
                if (_currentDevListVM == _deviceListVM_ExtPa || _currentDevListVM == _deviceListVM_AiRelay || _currentDevListVM == _deviceListVM_Ext)
                {
                    SetDeviceListFilter(_currentDevListVM);
                }
                else
                {
                    // For any other active list, such as the error list, the filter is applied to
                    // the all-devices list here. The error list gets its own filter in the step
                    // below when it has rows.
                    SetDeviceListFilter(_deviceListVM);
                }

                if (_deviceListVM_Err.DeviceDataTable != null && _deviceListVM_Err.DeviceDataTable.Rows.Count > 0)
                {
                    SetDeviceListFilter(_deviceListVM_Err);
                }

                if (_deviceListVM_Ext.DeviceDataTable != null && _deviceListVM_Ext.DeviceDataTable.Rows.Count > 0)
                {
                    SetDeviceListFilter(_deviceListVM_Ext);
                }
            }
            DeviceListChangeToThumbnailUpdate();
        }

        /// <summary>
        /// 現在の機器一覧ビューモデルがエッジコンテナ関連かどうか
        /// </summary>
        /// <returns>現在の機器一覧ビューモデルがエッジコンテナ関連</returns>
        private bool IsCurrentDevListVmContainEdgeContainer()
        {
            // A reference comparison against the four edge container view models: common and
            // key-entry, each in an all and an error form.
            return _currentDevListVM == _deviceListVM_ExtensionEdgeContainer_Common
             || _currentDevListVM == _deviceListVM_ExtensionEdgeContainer_Err_Common
             || _currentDevListVM == _deviceListVM_ExtensionEdgeContainer_Entry
             || _currentDevListVM == _deviceListVM_ExtensionEdgeContainer_Err_Entry;
        }

        private void SetDeviceListFilter(DeviceListViewModel targetDevListVM)
        {
            // An empty filter string clears the filter by setting FilterSet to null, instead of
            // building an empty setting.
            if (_commandBarVM.FilterString.Length <= 0)
            {
                targetDevListVM.FilterSet = null;
                return;
            }
            else
            {
                if ((targetDevListVM == _deviceListVM_Onvif) || (targetDevListVM == _deviceListVM_Err_Onvif))
                {
                    // ONVIF lists use their own filter manager and a column ID remapped by
                    // convertFilterColId.
                    int chkId = convertFilterColId(_commandBarVM.FilterColId);
                    targetDevListVM.FilterSet = _mainModel.FilterMgr_ONVIF.MakeFilterSetting(chkId, _commandBarVM.FilterString);
                    return;
                }
                else
                {
                    // AI relay, partner application and edge container key-entry lists use their
                    // own filter managers when the main model provides them. When that manager is
                    // null, the code falls through to the general FilterMgr at the end.
                    if (targetDevListVM == _deviceListVM_AiRelay)
                    {
                        if (_mainModel.FilterMgrAiRelay != null)
                        {
                            targetDevListVM.FilterSet = _mainModel.FilterMgrAiRelay.MakeFilterSetting(_commandBarVM.FilterColId, _commandBarVM.FilterString);
                            return;
                        }
                    }
                    else if (targetDevListVM == _deviceListVM_ExtPa)
                    {
                        if (_mainModel.FilterMgrPartner != null)
                        {
                            targetDevListVM.FilterSet = _mainModel.FilterMgrPartner.MakeFilterSetting(_commandBarVM.FilterColId, _commandBarVM.FilterString);
                            return;
                        }
                    }
                    else if (targetDevListVM == _deviceListVM_ExtensionEdgeContainer_Entry || targetDevListVM == _deviceListVM_ExtensionEdgeContainer_Err_Entry)
                    {//エッジコンテナ[異常]，エッジコンテナのキーエントリ
                        if (_mainModel.FilterMgrExtEdgeContainerEntry != null)
                        {
                            targetDevListVM.FilterSet = _mainModel.FilterMgrExtEdgeContainerEntry.MakeFilterSetting(_commandBarVM.FilterColId, _commandBarVM.FilterString);
                            return;
                        }
                    }
                }
            }
            // This line is reached by the common edge container lists, the all, error and
            // extension lists, and any specialised list whose own manager is null.
            targetDevListVM.FilterSet = _mainModel.FilterMgr.MakeFilterSetting(_commandBarVM.FilterColId, _commandBarVM.FilterString);
        }
        /// <summary>
        /// フィルタ列IDをONVIF用の列IDにコンバートする。
        /// </summary>
        /// <param name="colId">フィルタ列ID</param>
        private int convertFilterColId(int colId)
        {
            // Only column IDs 0 to 11 are mapped; anything else returns -1.
            if (colId < 0 || colId >= 12)
            {
                //異常のため、置換なし
                return -1;
            }
            // IDs 0 to 5 stay as they are, 6 to 9 shift down by one, and 10 and 11 shift down by
            // two. Example: 7 becomes 6, 10 becomes 8, and 3 stays 3.
            int converted = colId;
            if (6 <= colId && colId <= 9)
            {
                converted = colId - 1;
            }
            else if (colId >= 10)
            {
                converted = colId - 2;
            }

            return converted;
        }


        /// <summary>
        /// ブラウザ起動
        /// </summary>
        /// <param name="sender"></param>
        private void DeviceListOpenBrowser(object sender)
        {
            // The sender is the list view model raising the request; its selected device ID and
            // the main window are handed to the main model.
            DeviceListViewModel vm = sender as DeviceListViewModel;
            _mainModel.OpenBrowser(vm.GetSelectModelListID(), _mainWindow);
        }

        /// <summary>
        /// Asks the main model which correction action fits the selected device and which device
        /// IDs it applies to, then runs that action.
        /// </summary>
        private void DeviceListErrModif(object sender, bool selectOnly)
        {
            DeviceListViewModel vm = sender as DeviceListViewModel;
            int errCorrectionId = 0;
            List<int> targetErrIds = new List<int>();

            // 現在の選択中のタブ
            int tabSelect = _tabPageVM.SelectTabIndex;
            // The selected tab index becomes the tab number passed to the model: index 0 gives 1,
            // index 1 gives 2, and any other index gives 0.
            int tabSelectNum = 0;
            if (tabSelect == 0)
            {
                tabSelectNum = 1;
            }
            else if (tabSelect == 1)
            {
                tabSelectNum = 2;
            }
            // errCorrectionId and targetErrIds are filled through ref; an errCorrectionId left at
            // 0, or any unlisted value, falls to default and does nothing.
            _mainModel.ErrCorrectionDeviceListData(vm.GetSelectModelListID(), selectOnly, ref errCorrectionId, ref targetErrIds, tabSelectNum);

            switch (errCorrectionId)
            {
                case 1:
                    // IPアドレス設定要求
                    OpenIpSettingEdit(targetErrIds);
                    break;
                case 3:
                    // 解像度調整結果詳細
                    OpenSubwindowDetectResult(false, targetErrIds);
                    break;
                case 2:
                    //ステータス情報要求
                    StartSetDataRequest(false, targetErrIds);
                    break;
                case 4:
                    // 管理者初期設定
                    OpenSubwindowAdminInitialSet(targetErrIds);
                    break;
                case 5:
                    // カメラ一括設定
                    OpenSubwindowCamCollectiveSet(false, targetErrIds);
                    break;
                // 証明書管理 指定要求 パスなし
                case 6:
                    // Codes 6 and 7 both go to ErrModifCertErr, which receives the code itself.
                    ErrModifCertErr(errCorrectionId);
                    break;
                // 証明書管理 指定要求 パスあり
                case 7:
                    ErrModifCertErr(errCorrectionId);
                    break;
                // 直前の処理の再実行
                case 8:
                    // 直前のプロセス種別
                    switch (_lastTimeProcess)
                    {
                        // Code 8 repeats whichever process last set _lastTimeProcess. For example,
                        // StartSetDataRequest sets it to SetDataRequest, so this branch calls
                        // StartSetDataRequest again with the correction target IDs.
                        case ProcessID.SetDataRequest:
                            // ステータス情報要求
                            StartSetDataRequest(false, targetErrIds);
                            break;
                        case ProcessID.IPAddrSetting:
                            // IPアドレス設定
                            OpenIpSettingEdit(targetErrIds);
                            break;
                        case ProcessID.SendCameraCGI:
                            // カメラ設定一括
                            OpenSubwindowCamCollectiveSet(false, targetErrIds);
                            break;
                        case ProcessID.SendCGIList:
                            // カメラ通信ツール
                            StartSendCGIList(targetErrIds);
                            break;
                        case ProcessID.DownloadLog:
                            // ログ情報収集
                            StartDownloadLog(targetErrIds);
                            break;
                        case ProcessID.Reporting:
                            // 状態情報一括レポート
                            StartReporting(targetErrIds);
                            break;
                        case ProcessID.UploadFile:
                            // 管理データ初期化
                            StartUploadFile(targetErrIds);
                            break;
                        case ProcessID.FirmVerup:
                            // ファーム・証明書更新
                            FirmVersionupConfirm(targetErrIds);
                            break;
                        case ProcessID.Certificate:
                            // 証明書管理
                            StartCertificateMngModel(targetErrIds);
                            break;
                        // The initialization-type processes share StartInitializeSetting and are
                        // told apart by the BtnReqID value passed in.
                        case ProcessID.InitialData:
                            // 設定データ初期化
                            StartInitializeSetting((int)BtnReqID.InitialData, targetErrIds);
                            break;
                        case ProcessID.InitialHtml:
                            // HTML版機器初期化
                            StartInitializeSetting((int)BtnReqID.InitialHtml, targetErrIds);
                            break;
                        case ProcessID.InitialAll:
                            // 全て初期化
                            StartInitializeSetting((int)BtnReqID.InitialAll, targetErrIds);
                            break;
                        case ProcessID.BackFocus:
                            // フォーカス復元
                            StartInitializeSetting((int)BtnReqID.BackFocus, targetErrIds);
                            break;
                        case ProcessID.InitialRestart:
                            // 再起動(故障診断)
                            StartInitializeSetting((int)BtnReqID.InitialRestart, targetErrIds);
                            break;
                        case ProcessID.InitialReset:
                            // リセット(故障診断)
                            StartInitializeSetting((int)BtnReqID.InitialReset, targetErrIds);
                            break;
                        case ProcessID.LprResultGet:
                            // 解像度確認
                            StartLprResult(targetErrIds);
                            break;
                        case ProcessID.CamStatusDisp:
                            // カメラステータス表示
                            StartCamStatusDisp(targetErrIds);
                            break;
                        case ProcessID.ExtensionInstall:
                            // アプリインストール
                            ExtInstall_StartFileSarch(targetErrIds);
                            break;
                        case ProcessID.ExtensionInstallDirect:
                            // 直接配布モード
                            ExtInstall_StartDirectInstall(targetErrIds);
                            break;
                        case ProcessID.ExtensionKeyIssue:
                            // シリアル番号発行
                            ExtSoftOpenLoginWindow(targetErrIds);
                            break;
                        case ProcessID.ExtensionKeyEntry:
                            // キーエントリ
                            ExtKeyEntry_StartKeyEntry(targetErrIds);
                            break;
                        // Uninstall and key unregistration share one method, distinguished by the
                        // process ID passed in.
                        case ProcessID.ExtensionUnInstall:
                            // アンインストール
                            ExtUninstall_UninsOrDeleteKey(ProcessID.ExtensionUnInstall, targetErrIds);
                            break;
                        case ProcessID.ExtensionKeyUnRegist:
                            // キー登録解除
                            ExtUninstall_UninsOrDeleteKey(ProcessID.ExtensionKeyUnRegist, targetErrIds);
                            break;
                        case ProcessID.KazoolSetting:
                            // 「パッケージセットアップ設定」起動
                            OpenKazoolSetting(targetErrIds);
                            break;
                        case ProcessID.ExtModuleSet:
                            // 拡張モジュールセット
                            ExtEdgeContainer_ExtModuleSet(targetErrIds);
                            break;
                        case ProcessID.ExtModuleInstall:
                            // 拡張モジュールインストール
                            ExtEdgeContainer_ExtModuleInstall(targetErrIds);
                            break;
                        case ProcessID.ExtModuleSpecificSetting:
                            // 拡張モジュール個別設定
                            ExtEdgeContainer_ExtModuleSpecificSetting(targetErrIds);
                            break;
                        case ProcessID.ExtModuleKeyEntry:
                            // キーエントリ
                            ExtEdgeContainer_ExtModuleKeyEntry(targetErrIds);
                            break;
                        case ProcessID.ExtModuleUninstall:
                            // アンインストール
                            ExtEdgeContainer_ExtModuleUninstall(targetErrIds);
                            break;
                        // These process IDs share the default branch and trigger nothing.
                        case ProcessID.InitialAllWithSyslog:
                            // syslog情報削除付き全て初期化
                        case ProcessID.ExtensionSetting:
                            // 機器拡張ソフト＞「設定」
                        case ProcessID.ExtModuleSoftwareSetting:
                            // エッジコンテナ設定

                        default:
                            //OK以外ダイアログは出さないようにしているため、ここに到達することはない
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 機器一覧選択行削除
        /// </summary>
        private void DeleteDeviceData()
        {
            // 機器一覧の状態を反映
            if (!ReflectDevListStatus())
            {
                // ReflectDevListStatus returning false is treated as having no device to act on,
                // so the user is told and nothing is deleted.
                MsgDeviceNone("");
                return;
            }

            // チェックが入っている行を削除
            MessageBoxResult msgboxResult;
            // Deletion goes ahead only after Yes in a Yes/No box themed like the main model; its
            // title and message come from the word table.
            MessageBoxManager via = new MessageBoxManager();
            via.ThemeType = _mainModel.ThemeLorD;
            via.WindowTitle = _mainModel.GetWord(11130047);
            via.TextMessage = _mainModel.GetWord(11150149);
            via.MsgBoxButton = MessageBoxButton.YesNo;
            via.MsgBoxImage = MessageBoxImage.Asterisk;
            msgboxResult = via.OpenMessageBox();

            if (msgboxResult == MessageBoxResult.Yes)
            {
                // After the model deletes, both the device list and the thumbnail view are
                // rebuilt.
                _mainModel.DeleteDeviceData();
                DispDeviceListData();
                _thumbnailVM.SetItemData(_mainModel.GetItemData_ThumbnailView());
            }
        }

        /// <summary>
        /// 機器一覧からの新規登録
        /// </summary>
        private async System.Threading.Tasks.Task<bool> NewDataDeviceList()
        {
            // 機器情報に変更がある場合
            if (_mainModel.IsChangeDevSettingData())
            {
                // ファイル保存確認ダイヤログ
                MessageBoxResult msgboxResult;
                // When device data has unsaved changes, the user chooses Yes (save first), No
                // (discard) or Cancel.
                MessageBoxManager via = new MessageBoxManager();
                via.ThemeType = _mainModel.ThemeLorD;
                via.WindowTitle = _mainModel.GetWord(11130047);
                via.TextMessage = _mainModel.GetWord(11150091);
                via.MsgBoxButton = MessageBoxButton.YesNoCancel;
                via.MsgBoxImage = MessageBoxImage.Asterisk;
                msgboxResult = via.OpenMessageBox();

                // Cancel, or a save that does not succeed, returns false and keeps the current
                // device data. No, or Yes followed by a successful save, falls through to
                // clearing.
                if (msgboxResult == MessageBoxResult.Cancel)
                {
                    return false;
                }
                else if (msgboxResult == MessageBoxResult.Yes)
                {
                    if (!await StartFileSave())
                    {
                        return false;
                    }
                }
            }
            //デバイスリストクリア
            _mainModel.DeleteAllDeviceData();
            // After every device is removed, NewFirmCheck runs before the list, edit area and
            // thumbnails are redrawn.
            NewFirmCheck();

            DispDeviceListData();
            // 編集エリアの更新
            UpdateExtSoftDevData();
            _thumbnailVM.SetItemData(_mainModel.GetItemData_ThumbnailView());

            // true tells the caller that the device list was reset.
            return true;
        }

        /// <summary>
        /// チェックON-OFFに伴い機器拡張ソフトチェックボタンを更新
        /// </summary>
        /// <param name="chkCnt">チェック状態の機器数</param>
        private void ChangeCheckDevCnt(int chkCnt)
        {
            // The checked count is pushed to the extension setting view model whenever that view
            // model exists, whatever the menu.
            if (_extSoftSettingVM != null)
            {
                _extSoftSettingVM.DevCheckCnt = chkCnt;
            }

            // The edge container buttons are updated only in the edge container menu while an edge
            // container list is active.
            if (_extEdgeContainerVM != null && IsCurrentDevListVmContainEdgeContainer() && _currentMenuID == (int)Define.MenuIDs.ExtensionEdgeContainer)
            {//エッジコンテナ操作部
                // The tuple holds an optional check delegate and an optional mode. With a mode,
                // the count is narrowed to checked rows in that start mode before the delegate
                // judges it. Example: with 4 checked rows, 3 of them in the common mode, and Item2
                // true, the delegate receives 3.
                var ext = _extEdgeContainerVM.GetLimitCheckDecCnt();
                // With no delegate, CtrlBtnStart receives true.
                bool ExistMode = true;
                if (ext.Item1 != null)
                {
                    if (ext.Item2.HasValue)
                    {//共通(ON)?
                        chkCnt = this.GetIotModeEqualsOn(chkCnt, ext.Item2.Value);
                    }
                    ExistMode = ext.Item1(chkCnt);
                }
                _extEdgeContainerVM.CtrlBtnStart(ExistMode);
            }
            //onsite用
            SetAiOnsiteStartParameter();
        }

        /// <summary>
        /// エッジコンテナ機器一覧_コンテナ動作モード欄が指定の起動モードの機器数を返却
        /// </summary>
        /// <param name="chkCnt">チェック状態の機器数</param>
        /// <param name="isCheckedOn">共通起動の機器を数えるか(True:共通起動、False:個別起動)</param>
        /// <returns>エッジコンテナ機器一覧_コンテナ動作モード欄が指定の起動モードの機器数</returns>
        public int GetIotModeEqualsOn(int chkCnt, bool isCheckedOn)
        {
            // A count of zero or less is returned as it is, without reading the table.
            if (chkCnt > 0)
            {
                if (_currentDevListVM.DeviceDataTable != null)
                {//現在表示中のタブ上の機器一覧テーブル取得(消える前の最新を取得していることを確認)
                    // DefaultView.ToTable copies only the rows the view currently shows, so rows
                    // hidden by the filter are not counted.
                    DataTable table = _currentDevListVM.DeviceDataTable.DefaultView.ToTable();

                    if (table != null)
                    {//機器一覧があるとき

                        //エラー回避
                        if (!table.Columns.Contains(Define.DataGridColumnName.IotExtContainerMode)
                         || !table.Columns.Contains(Define.DataGridColumnName.Check))
                        {
                            // Without the mode column or the check column, the count is 0.
                            chkCnt = 0;
                        }
                        else
                        {
                            // The mode column holds wording text, so the value to compare against
                            // is fetched from the word table for the requested mode.
                            string strEquals = SharedInstance.Wording.GetWord(isCheckedOn ? (int)MainController.WordIds.IotExtContainerModeCommon : (int)MainController.WordIds.IotExtContainerModeIndividual);
                            var rows = table.AsEnumerable().ToList();//Linq使用用にRowの配列をリスト化

                            if (rows.Count() > 0)
                            {
                                // Counts rows that are checked and whose mode text equals that
                                // wording; the incoming chkCnt is replaced by this count, not
                                // reduced.
                                chkCnt = rows.FindAll(rw =>
                                                            ((bool)rw[Define.DataGridColumnName.Check])//チェックありでフィルタ
                                                        &&  (strEquals.Equals(rw[Define.DataGridColumnName.IotExtContainerMode]))
                                                ).Count;
                            }
                            else
                            {
                                chkCnt = 0;
                            }
                        }
                    }
                }
                else
                {//機器一覧が無い (削除していることもあるが、表示上該当する機種が無いともありうる)
                    // A null table gives 0.
                    chkCnt = 0;
                }
            }
            return chkCnt;
        }

        /// <summary>
        /// ステータス情報要求開始
        /// </summary>
        /// <param name="isTmp">カメラ状態表示一括の 再送処理か</param>
        /// <param name="targetIDList">異常修正から要求するときの処理対象機器のIDリスト</param>
        private void StartSetDataRequest(bool isTmp = false, List<int> targetIDList = null)
        {
            // プロセス処理が動作しているときは何もしない
            if (_isProcessing)
            {
                return;
            }
            // The flag guards against starting a second process; each early return below clears it
            // again.
            _isProcessing = true;

            // メモリー上のDictionaryの値を正しいものに更新する
            _needShowAddPositionRefreshMsgBox = false;
            // Check states from the list are written back to the model before the target list is
            // built from them.
            ReflectDevListStatus();

            // 処理対象の機器情報を作成
            List<TargetDeviceInfo> devInfoList = null;
            // A normal request builds targets from the model's checked devices or, when called
            // from error correction, from the given IDs. The resend path skips the empty-target
            // check.
            if (isTmp == false)
            {
                if (targetIDList == null)
                {
                    // モデル取得、ステータス対象、IP自動取得対象
                    devInfoList = _mainModel.MakeTargetDeviceList(false, true, true);
                }
                else
                {
                    devInfoList = _mainModel.MakeTargetDeviceList(targetIDList);
                }

                // With no targets, the user is told, the flag is released and nothing starts.
                if (devInfoList.Count <= 0)
                {
                    // 処理対象機器がない
                    MsgDeviceNone("");
                    _isProcessing = false;
                    return;
                }
            }
            else
            {
                // 再送時のステータス情報要求
                // モデル取得、ステータス対象、IP自動取得対象
                devInfoList = _mainModel.MakeTargetDeviceListForTmp(true, true, true);
            }

            // トークンソースを作成する
            _cancelTokenSrc = new CancellationTokenSource();

            // モデルを作成
            SetDataRequestModel model = _mainModel.MakeSetDataRequestModel(devInfoList, _cancelTokenSrc, isTmp);
            // コールバックを指定
            model.CallbackChangedExecuteState = new DeviceCtrl.DelegateCallbackChangedExecuteState(SetDataRequestStateCallBack);   // 進行状態変更時コールバック
            // All three callbacks are attached before ProcessStart, so the model has them from its
            // first state change.
            model.CallbackEndProcess = new ProcessBaseModel.DelegateCallbackEndProcess(SetDataRequestEndCallBack);   // プロセス終了時コールバック
            // _lastTimeProcess is then set to SetDataRequest, which lets error-correction code 8
            // run this request again.
            model.CallbackOnvifBinding = new SetDataRequestModel.DelegateCallbackOnvifBinding(OnvifBindingCallBack);   // ONVIF バインド時コールバック

            // 進捗表示ダイアログを表示
            OpenProgressDevListWindow(11130013, _mainModel.GetItemData_ProgressDevListWindowView(devInfoList), 11150001
                                    , Visibility.Collapsed, 0, 0, 0, 100, null);
            // プロセス実施中に更新
            _lastTimeProcess = ProcessID.SetDataRequest;
            // プロセス制御開始
            model.ProcessStart();
        }
    }
}
