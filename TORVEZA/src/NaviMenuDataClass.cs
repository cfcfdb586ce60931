/*
 * Maps each navigation menu ID to its display name, tooltip, icon and parent. A static table holds
 * the word IDs, icon kind and parent ID for every menu. Each instance turns that table into
 * localized name and tooltip dictionaries through SetWord. GetWord, GetToolTipWord and GetIcon
 * look up by menu ID and return an empty string or null for IDs not in the table. IsMenuParent and
 * IsMenuChild read the parent IDs so the menu can be drawn as a tree under MENU_EXT_PARENT.
 */
using System.Collections.Generic;
using System.Windows.Media;
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ナビゲーションメニューの表示内容（メニューIDごとの表示名・ツールチップ・アイコンと、親子関係）。
    /// メニューIDは Define.MenuId の値。1 は空白行、25 は機器拡張ソフトのメニューをまとめる親メニュー。
    /// </summary>
    public class NaviMenuDataClass
    {
        #region 定数

        /// <summary>空白行</summary>
        public const int MENU_BLANK_LINE = 1;

        /// <summary>機器拡張ソフトの親メニュー</summary>
        public const int MENU_EXT_PARENT = 25;

        #endregion

        #region class宣言

        /// <summary>
        /// 1メニューの表示内容
        /// </summary>
        private class MenuInfo
        {
            /// <summary>表示名の文言ID</summary>
            public int NameWordID;

            /// <summary>ツールチップの文言ID（0 は表示名と同じ）</summary>
            public int ToolTipWordID;

            /// <summary>アイコン</summary>
            public PackIconKind Icon;

            /// <summary>親メニューのID（0 は親なし）</summary>
            public int ParentID;

            /// <summary>
            /// parentID defaults to 0, so only the six extension entries that pass MENU_EXT_PARENT
            /// become children and every other entry is top level.
            /// </summary>
            public MenuInfo(int nameWordID, int toolTipWordID, PackIconKind icon, int parentID = 0)
            {
                NameWordID = nameWordID;
                ToolTipWordID = toolTipWordID;
                Icon = icon;
                ParentID = parentID;
            }
        }

        #endregion

        #region フィールド

        /// <summary>メニューIDごとの表示内容</summary>
        private static readonly Dictionary<int, MenuInfo> _menuInfoDic = new Dictionary<int, MenuInfo>()
        {
            { (int)Define.MenuId.DeviceList,             new MenuInfo(13050006, 0,        PackIconKind.Home) },
            { (int)Define.MenuId.IPSet,                  new MenuInfo(13070001, 13050008, PackIconKind.Lan) },
            { (int)Define.MenuId.AdminInitial,           new MenuInfo(13080001, 13050009, PackIconKind.AccountKey) },
            { (int)Define.MenuId.CamGroupingAdmin,       new MenuInfo(13100001, 13050010, PackIconKind.Cctv) },
            { (int)Define.MenuId.RecoderSettingsSetting, new MenuInfo(13110001, 13050011, PackIconKind.Harddisk) },
            { (int)Define.MenuId.AdvancedFunc,           new MenuInfo(13120001, 13050012, PackIconKind.Console) },
            { (int)Define.MenuId.CertificateSet,         new MenuInfo(13130001, 13050013, PackIconKind.Certificate) },
            { (int)Define.MenuId.DownloadData,           new MenuInfo(13150001, 13050014, PackIconKind.Download) },
            { (int)Define.MenuId.UploadData,             new MenuInfo(13140001, 13050015, PackIconKind.Upload) },
            { (int)Define.MenuId.FirmVerUp,              new MenuInfo(13160001, 13050016, PackIconKind.Update) },
            { (int)Define.MenuId.CameraInitialSet,       new MenuInfo(13170011, 13050029, PackIconKind.Restore) },
            { (int)Define.MenuId.LogCollect,             new MenuInfo(13170002, 13050017, PackIconKind.FileDocument) },
            { (int)Define.MenuId.ReWorkWizard,           new MenuInfo((int)MainController.WordIds.Rework_Title, 0, PackIconKind.AutoFix) },
            { (int)Define.MenuId.ExtensionSoftware,      new MenuInfo((int)MainController.WordIds.ExtSoftware_Title, 13600002, PackIconKind.Puzzle) },
            { (int)Define.MenuId.CAM_STATUS_DISP,        new MenuInfo((int)MainController.WordIds.CamStatusDisp_Title, 13700002, PackIconKind.Monitor) },
            { (int)Define.MenuId.Onvif,                  new MenuInfo((int)MainController.WordIds.ONVIFMainte_Title, 0, PackIconKind.Wrench) },
            { (int)Define.MenuId.OnvifIpSet,             new MenuInfo((int)MainController.WordIds.ONVIFIPSetting_Title, 0, PackIconKind.IpNetwork) },
            { MENU_EXT_PARENT,                           new MenuInfo((int)MainController.WordIds.ExtsoftTabName, 0, PackIconKind.Puzzle) },
            { (int)Define.MenuId.ExtensionInstall,       new MenuInfo((int)MainController.WordIds.ExtSoft_Install, 0, PackIconKind.PackageDown, MENU_EXT_PARENT) },
            { (int)Define.MenuId.ExtensionIssue,         new MenuInfo(13600202, 0, PackIconKind.Key, MENU_EXT_PARENT) },
            { (int)Define.MenuId.ExtensionKeyEntry,      new MenuInfo((int)MainController.WordIds.ExtSoft_KeyEntry, 0, PackIconKind.KeyPlus, MENU_EXT_PARENT) },
            { (int)Define.MenuId.ExtensionSetting,       new MenuInfo((int)MainController.WordIds.LblSetting, 0, PackIconKind.Cog, MENU_EXT_PARENT) },
            { (int)Define.MenuId.ExtensionUninstall,     new MenuInfo((int)MainController.WordIds.ExtSoft_Uninstall, 0, PackIconKind.Delete, MENU_EXT_PARENT) },
            { (int)Define.MenuId.ExtensionContainerSetting, new MenuInfo((int)MainController.WordIds.ExtensionEdgeContainerTabName, 0, PackIconKind.Cube, MENU_EXT_PARENT) },
            { (int)Define.MenuId.AI_ONSITE_LEARNING,     new MenuInfo(WordId.WID_90001_01, 0, PackIconKind.Brain) },
        };

        /// <summary>メニューIDごとの表示名（SetWord で現在の言語から作る）</summary>
        private readonly Dictionary<int, string> _nameDic = new Dictionary<int, string>();

        /// <summary>メニューIDごとのツールチップ（SetWord で現在の言語から作る）</summary>
        private readonly Dictionary<int, string> _toolTipDic = new Dictionary<int, string>();

        #endregion

        #region コンストラクター

        /// <summary>
        /// 現在の言語の表示名で作成する
        /// </summary>
        public NaviMenuDataClass()
        {
            // Building the strings here lets every lookup answer right after construction, using
            // whatever language SharedInstance.Wording holds at that moment.
            SetWord();
        }

        #endregion

        #region Method

        /// <summary>
        /// 表示名・ツールチップを現在の言語で作り直す（言語の変更後に呼ぶ）
        /// </summary>
        public void SetWord()
        {
            // Both dictionaries are cleared first so that a rebuild starts from the static table
            // alone. The loop then writes one name and one tooltip per table entry, which keeps
            // the two dictionaries' keys identical.
            _nameDic.Clear();
            _toolTipDic.Clear();
            foreach (KeyValuePair<int, MenuInfo> pair in _menuInfoDic)
            {
                string name = SharedInstance.Wording.GetWord(pair.Value.NameWordID);
                _nameDic[pair.Key] = name;
                // A tooltip word ID of 0 reuses the name. DeviceList (13050006, 0) gets its
                // display name as its tooltip, while IPSet (13070001, 13050008) looks up a second
                // word.
                _toolTipDic[pair.Key] = (pair.Value.ToolTipWordID == 0) ? name : SharedInstance.Wording.GetWord(pair.Value.ToolTipWordID);
            }
        }

        /// <summary>
        /// メニューの表示名（未知のIDと空白行は空文字）
        /// </summary>
        /// <param name="menuID">メニューID</param>
        public string GetWord(int menuID)
        {
            string name;
            // TryGetValue keeps an ID that is not in the table from throwing, and the caller gets
            // an empty string instead.
            return _nameDic.TryGetValue(menuID, out name) ? name : string.Empty;
        }

        /// <summary>
        /// メニューのツールチップ（未知のIDと空白行は空文字）
        /// </summary>
        /// <param name="menuID">メニューID</param>
        public string GetToolTipWord(int menuID)
        {
            string toolTip;
            // Same fallback as GetWord, reading the tooltip dictionary that SetWord builds
            // alongside the names.
            return _toolTipDic.TryGetValue(menuID, out toolTip) ? toolTip : string.Empty;
        }

        /// <summary>
        /// メニューのアイコン（空白行・未知のIDは null）
        /// </summary>
        /// <param name="menuID">メニューID</param>
        /// <param name="brush">アイコンの色</param>
        public object GetIcon(int menuID, SolidColorBrush brush)
        {
            MenuInfo info;
            // Reads the static table directly rather than the localized dictionaries, since the
            // icon does not depend on language.
            if (!_menuInfoDic.TryGetValue(menuID, out info))
            {
                return null;
            }
            // A new PackIcon is built on every call because a WPF element can sit in only one
            // parent. The caller's brush sets the colour of each copy.
            return new PackIcon() { Kind = info.Icon, Foreground = brush };
        }

        /// <summary>
        /// 子メニューを持つ親メニューか
        /// </summary>
        /// <param name="menuID">メニューID</param>
        public bool IsMenuParent(int menuID)
        {
            // Scans every entry's parent ID. Any entry naming menuID as its parent makes menuID a
            // parent, so 25 returns true through the extension entries.
            foreach (MenuInfo info in _menuInfoDic.Values)
            {
                if (info.ParentID == menuID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定した親メニューの子メニューか
        /// </summary>
        /// <param name="menuID">メニューID</param>
        /// <param name="parentID">親メニューのID</param>
        public bool IsMenuChild(int menuID, int parentID)
        {
            MenuInfo info;
            // Three conditions: the ID must be in the table, it must have a parent at all (0 means
            // top level, so parentID 0 never matches), and that parent must equal parentID.
            // ExtensionIssue with 25 gives true, and DeviceList with 0 gives false.
            return _menuInfoDic.TryGetValue(menuID, out info) && info.ParentID != 0 && info.ParentID == parentID;
        }

        #endregion
    }
}
