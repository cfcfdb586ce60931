/*
 * Builds the navigation menu for the main window as an ordered list of integer menu IDs. It holds
 * that list in `_naviMenuIDList`. Either `Initialize_NaviMenu` or `Initialize_NaviMenu_onvif`
 * replaces the whole list. `GetItemData_NavigationView` then hands a copy of it to the view. Until
 * one of the initializers runs, the field is an empty list, so the navigation view receives no
 * menus. `GetNaviMenuName` turns a single ID into its display text through `_naviMenuData`.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メインモデル（ナビゲーションメニュー）
    /// </summary>
    public partial class MainModel
    {
        #region フィールド

        /// <summary>
        /// ナビゲーションメニューに表示するメニューIDの一覧（表示順）
        /// </summary>
        private List<int> _naviMenuIDList = new List<int>();

        #endregion

        #region メソッド

        /// <summary>
        /// ナビゲーションメニュー（通常の機器一覧用）を作成する。
        /// 基本モード（OptionData.ActionMode 0）は先頭画面で「利用する」にしたメニューだけ、
        /// それ以外のモードは全メニューを載せる。再設定ウィザードはデスクトップに Rework.txt がある場合だけ載せる。
        /// </summary>
        public void Initialize_NaviMenu()
        {
            // Every menu starts with the device list, followed by the blank-line marker entry, so
            // the device list always sits first in both modes.
            List<int> menuList = new List<int>();
            menuList.Add((int)Define.MenuId.DeviceList);
            menuList.Add(NaviMenuDataClass.MENU_BLANK_LINE);

            if (_optionData.ActionMode == 0)
            {
                // 基本モード：利用するメニューを先頭画面の順で
                foreach (MenuUsedOneData menu in _optionData.MenuUsedList)
                {
                    // The `Contains` check drops duplicates while keeping the order of
                    // `MenuUsedList`. For example, a used `DeviceList` entry is not added a second
                    // time because it is already at the head.
                    if (menu.IsUsed && !menuList.Contains(menu.MenuID))
                    {
                        menuList.Add(menu.MenuID);
                    }
                }
            }
            else
            {
                // プロモード：全メニュー
                menuList.Add((int)Define.MenuId.IPSet);
                menuList.Add((int)Define.MenuId.AdminInitial);
                menuList.Add((int)Define.MenuId.CamGroupingAdmin);
                menuList.Add((int)Define.MenuId.RecoderSettingsSetting);
                menuList.Add((int)Define.MenuId.AdvancedFunc);
                menuList.Add((int)Define.MenuId.CertificateSet);
                menuList.Add((int)Define.MenuId.DownloadData);
                menuList.Add((int)Define.MenuId.UploadData);
                menuList.Add((int)Define.MenuId.FirmVerUp);
                menuList.Add((int)Define.MenuId.CameraInitialSet);
                menuList.Add((int)Define.MenuId.LogCollect);
                menuList.Add((int)Define.MenuId.CAM_STATUS_DISP);
                menuList.Add((int)Define.MenuId.ExtensionSoftware);

                // 機器拡張ソフト（親メニューと子メニュー）
                menuList.Add(NaviMenuDataClass.MENU_EXT_PARENT);
                menuList.Add((int)Define.MenuId.ExtensionInstall);
                menuList.Add((int)Define.MenuId.ExtensionIssue);
                menuList.Add((int)Define.MenuId.ExtensionKeyEntry);
                menuList.Add((int)Define.MenuId.ExtensionSetting);
                menuList.Add((int)Define.MenuId.ExtensionUninstall);
                menuList.Add((int)Define.MenuId.ExtensionContainerSetting);

                menuList.Add((int)Define.MenuId.AI_ONSITE_LEARNING);
            }

            // This check runs after either branch, so the rework wizard, when enabled, is always
            // the last menu in the normal list. The ONVIF menu never gets it.
            if (IsUseReworkWizard())
            {
                menuList.Add((int)Define.MenuId.ReWorkWizard);
            }

            // The field is swapped for the new list rather than appended to, so calling an
            // initializer again fully replaces the previous menu.
            _naviMenuIDList = menuList;
        }

        /// <summary>
        /// ナビゲーションメニュー（ONVIF機器一覧用）を作成する。
        /// ONVIF機器で使えるメニュー（ONVIF IPアドレス設定・カメラ一括設定・ONVIF保守）だけを載せる。
        /// </summary>
        public void Initialize_NaviMenu_onvif()
        {
            // The ONVIF menu is fixed and ignores `ActionMode` and `MenuUsedList`.
            List<int> menuList = new List<int>();
            menuList.Add((int)Define.MenuId.DeviceList);
            menuList.Add(NaviMenuDataClass.MENU_BLANK_LINE);
            menuList.Add((int)Define.MenuId.OnvifIpSet);
            menuList.Add((int)Define.MenuId.CamGroupingAdmin);
            menuList.Add((int)Define.MenuId.Onvif);

            _naviMenuIDList = menuList;
        }

        /// <summary>
        /// ナビゲーション画面の表示データ（メニューIDの一覧）を作成する
        /// </summary>
        /// <returns>表示データ</returns>
        public List<ViewItemData> GetItemData_NavigationView()
        {
            // The view gets a new `ObservableCollection` filled from the field's items, so changes
            // to that collection do not alter `_naviMenuIDList`.
            List<ViewItemData> list = new List<ViewItemData>();
            list.Add(new ViewItemData()
            {
                ItemID = (int)AdminConsoleItems.NaviMenu_MenuItemList,
                Value = new ObservableCollection<int>(_naviMenuIDList),
            });
            return list;
        }

        /// <summary>
        /// メニューの表示名を取得する（コマンドバーのタイトル・画面の開閉ログに使う）
        /// </summary>
        /// <param name="menuID">メニューID</param>
        /// <returns>表示名</returns>
        public string GetNaviMenuName(int menuID)
        {
            // The text comes entirely from `_naviMenuData`, keyed by the same integer IDs that the
            // menu list holds.
            return _naviMenuData.GetWord(menuID);
        }

        #endregion
    }
}
