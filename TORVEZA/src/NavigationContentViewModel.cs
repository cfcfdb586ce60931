/*
 * Holds the view models shown to the right of the navigation menu. Each is exposed as a property
 * that raises a change notice when it is replaced, so the bound views pick up a swapped child.
 * SetWord forwards a language change to whichever children are set, and the item-data overrides
 * carry no values of their own.
 */
using System.Collections.Generic;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ナビゲーションコンテンツのViewModel
    /// ナビゲーションメニューの右側に表示する内容（コマンドバー、タブページ、サムネイル、
    /// 設定メニューのページ、通知のフライアウト）をまとめて持つ。
    /// </summary>
    public class NavigationContentViewModel : ViewModelBase
    {
        #region 変数宣言

        private CommandBarViewModel _commandBarVM;

        private ThumbnailViewModel _thumbnailVM;

        private TabPageViewModel _tabPageBaseVM;

        private FlyoutMessageViewModel _flyoutMessageVM;

        private ParentPageViewModel _settingMenuBaseVM;

        /// <summary>
        /// Only stored and announced here; the views bound to SettingMenuOpenClose act on it.
        /// </summary>
        private bool _settingMenuOpenClose;

        #endregion

        #region プロパティ

        /// <summary>
        /// コマンドバー
        /// </summary>
        public CommandBarViewModel CommandBarVM
        {
            get { return this._commandBarVM; }
            set { this._commandBarVM = value; this.RaisePropertyChanged(nameof(CommandBarVM)); }
        }

        /// <summary>
        /// サムネイルビュー
        /// </summary>
        public ThumbnailViewModel ThumbnailVM
        {
            get { return this._thumbnailVM; }
            set { this._thumbnailVM = value; this.RaisePropertyChanged(nameof(ThumbnailVM)); }
        }

        /// <summary>
        /// タブページ（デバイスリストの各タブ）
        /// </summary>
        public TabPageViewModel TabPageBaseVM
        {
            get { return this._tabPageBaseVM; }
            set { this._tabPageBaseVM = value; this.RaisePropertyChanged(nameof(TabPageBaseVM)); }
        }

        /// <summary>
        /// 通知メッセージのフライアウト
        /// </summary>
        public FlyoutMessageViewModel FlyoutMessageVM
        {
            get { return this._flyoutMessageVM; }
            set { this._flyoutMessageVM = value; this.RaisePropertyChanged(nameof(FlyoutMessageVM)); }
        }

        /// <summary>
        /// 設定メニューのページ（メニューIDごとのページを DispView で切り替える）
        /// </summary>
        public ParentPageViewModel SettingMenuBaseVM
        {
            get { return this._settingMenuBaseVM; }
            set { this._settingMenuBaseVM = value; this.RaisePropertyChanged(nameof(SettingMenuBaseVM)); }
        }

        /// <summary>
        /// 設定メニューのページの開閉（True:開いている）
        /// </summary>
        public bool SettingMenuOpenClose
        {
            get { return this._settingMenuOpenClose; }
            set { this._settingMenuOpenClose = value; this.RaisePropertyChanged(nameof(SettingMenuOpenClose)); }
        }

        #endregion

        #region ViewModelBase

        /// <summary>
        /// 言語表示文字の設定（保持している各ViewModelの文言を更新する）
        /// </summary>
        public override void SetWord()
        {
            // Any child may still be null when the language changes, so every call is
            // null-conditional and an unset child is skipped.
            this._commandBarVM?.SetWord();
            this._thumbnailVM?.SetWord();
            this._tabPageBaseVM?.SetWord();
            // The flyout's refresh method is WordUpdate, not SetWord.
            this._flyoutMessageVM?.WordUpdate();
            this._settingMenuBaseVM?.SetWord();
        }

        /// <summary>
        /// 外部から設定したい値を設定する。
        /// ナビゲーションコンテンツ自体の項目はなく、null も受け付ける。
        /// </summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
        }

        /// <summary>
        /// 画面の値を返す（ナビゲーションコンテンツ自体の項目はない）
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // Returns a fresh empty list rather than null, so callers can iterate it without a
            // null check.
            return new List<ViewItemData>();
        }

        #endregion
    }
}
