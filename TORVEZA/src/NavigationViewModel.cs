/*
 * Drives the navigation pane. It scales the pane's fixed layout sizes by the base class's width
 * and height ratios, maps the list index the View selects to a screen ID taken from
 * MenuItemCollection, and reports menu clicks as admin console events. The View sets
 * NaviSelectedIndex, which records the previous and new screen IDs and marks a change.
 * NaviSelectedEvent then raises the click event only while IsMouseDown is true, and it uses the
 * change flag to decide what BeforeNaviMenuID holds. Opening or closing the pane, or changing
 * either pane length, recomputes ViewWidth from the open or compact length. SetItemData supplies
 * the screen-ID list, and SetWord passes label reloads on to the menu data and the content view
 * model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class NavigationViewModel : ViewModelBase
    {
        #region 定数
        /// <summary>
        ///  ハンバーガアイコンの高さ調整値
        /// </summary>
        private const double HAM_HEIGHT = 75;
        /// <summary>
        /// アイコン高さ調整値
        /// </summary>
        private const int ICON_SIZE = 30;
        /// <summary>
        /// コンパクトパネルの幅調整値
        /// </summary>
        private const double COMPACT_PANELENGTH = 47;
        /// <summary>
        /// オープンパネルの幅調整値
        /// </summary>
        private const double OPEN_PANELENGTH = 300;
        /// <summary>
        /// オプションの高さ調整値
        /// </summary>
        private const double OPTION_HEIGHT = 40;
        /// <summary>
        /// 選択アイコン表示の横幅調整値
        /// </summary>
        private const double RECTANGLEWIDTH = 24;
        /// <summary>
        /// 選択アイコン表示の高さ調整値
        /// </summary>
        private const double RECTANGLEHEIGHT = 24;
        /// <summary>
        /// メニューインデント調整値
        /// </summary>
        private const double MENUINDENT = 10;
        #endregion

        private NavigationContentViewModel _navigationContentVM;
        private WordModel_NavigationView _wordModel;

        /// <summary>
        /// ナビメニューViewModel
        /// </summary>
        public NavigationContentViewModel NavigationContentVM
        {
            get => this._navigationContentVM;
            set
            {
                this._navigationContentVM = value;
                this.RaisePropertyChanged(nameof(this.NavigationContentVM));
            }
        }

        /// <summary>
        /// 表示文字群(Word)
        /// </summary>
        public WordModel_NavigationView WordModel
        {
            get => this._wordModel;
            // Setting WordModel raises no notification; SetWord raises the change by name after
            // reloading the labels.
            set => this._wordModel = value;
        }

        int _naviSelectedIndex;
        /// <summary>
        /// ナビ選択位置
        /// 
        /// Viewから設定される
        /// </summary>
        public int NaviSelectedIndex
        {
            get
            {
                return _naviSelectedIndex;
            }
            set
            {
                // BeforeNaviMenuID is captured before NaviSelectedMenuID is overwritten. Reversing
                // these two steps would leave both holding the new ID.
                _naviSelectedIndex = value;
                BeforeNaviMenuID = NaviSelectedMenuID;
                // 画面IDに変換した値を保持
                NaviSelectedMenuID = ConvertIndexToMenuID(_naviSelectedIndex);
                // This flag tells NaviSelectedEvent that the selection moved, so it keeps
                // BeforeNaviMenuID as set here. No change notification is raised for any of these
                // values.
                _isMenuChange = true;
            }
        }

        /// <summary>
        /// メニュー削除連動（カメラ設定データのリセットボタン活性状態）
        /// </summary>
        public bool _isCamSettingRestEnable = false;
        public bool IsCamSettingRestEnable
        {
            get
            {
                return _isCamSettingRestEnable;
            }
            set
            {
                _isCamSettingRestEnable = value;
                RaisePropertyChanged("IsCamSettingRestEnable");
            }
        }

        /// <summary>
        /// 選択しているメニューのID（Viewから呼び出される側が使用する)
        /// </summary>
        public int NaviSelectedMenuID { get; set; }

        /// <summary>
        /// 選択前のメニューのID
        /// </summary>
        public int BeforeNaviMenuID { get; set; }

        /// <summary>
        /// ナビメニューの中身
        /// </summary>
        public NaviMenuDataClass NaviMenuData { get; private set; }

        /// <summary>
        /// _isMenuChange is set by NaviSelectedIndex and cleared by NaviSelectedEvent. IsMouseDown
        /// gates NaviSelectedEvent and goes back to false after each handled click.
        /// </summary>
        private bool _isMenuChange = false;
        public bool IsMouseDown = false;

        /// <summary>
        /// 画面IDのリスト
        /// </summary>
        public ObservableCollection<int> _menuItemCollection;

        /// <summary>
        /// メニューのプロパティ
        /// </summary>
        public ObservableCollection<int> MenuItemCollection
        {
            get => this._menuItemCollection;
            set
            {
                this._menuItemCollection = value;
                this.RaisePropertyChanged(nameof(this.MenuItemCollection));
            }
        }

        /// <summary>
        /// メニュー選択連動（メニューがひろがりみであるか。Trueならメニューが開かれている）
        /// </summary>
        private bool _isPanelOpen = false;
        public bool IsPanelOpen
        {
            get
            {
                return _isPanelOpen;
            }
            set
            {
                // Every open or close collapses the hidden-content element and then recomputes
                // ViewWidth from the matching pane length.
                _isPanelOpen = value;
                IsContentHideVisible = Visibility.Collapsed;
                SetNavigationViewViewWidth();
                RaisePropertyChanged("IsPanelOpen");
            }
        }

        /// <summary>
        /// オープンパネルとコンパクトパネルの状態を決定する
        /// </summary>
        private Visibility _isContentHideVisible;
        public Visibility IsContentHideVisible
        {
            get => this._isContentHideVisible;
            set
            {
                this._isContentHideVisible = value;
                this.RaisePropertyChanged(nameof(this.IsContentHideVisible));
            }
        }

        /// <summary>
        /// 矢印スペースの高さ
        /// </summary>
        private double _hamHeight;
        public double HamHeight
        {
            get => this._hamHeight;
            set
            {
                this._hamHeight = value;
                this.RaisePropertyChanged(nameof(this.HamHeight));
            }
        }

        /// <summary>
        /// コンパクトパネルの横幅
        /// </summary>
        private double _compactPaneLength;
        public double CompactPaneLength
        {
            get => this._compactPaneLength;
            set
            {
                // No change is raised for CompactPaneLength itself; only ViewWidth is announced
                // again.
                this._compactPaneLength = value;
                // Mドラ自体の表示幅 ワイプのアイコンが途中で切れないように幅を調整
                SetNavigationViewViewWidth();
            }
        }

        /// <summary>
        /// オープンパネルの横幅
        /// </summary>
        private double _openPaneLength;
        public double OpenPaneLength
        {
            get => this._openPaneLength;
            set
            {
                // As with the compact length, only ViewWidth is announced; OpenPaneLength raises
                // no change of its own.
                this._openPaneLength = value;
                // Mドラ自体の表示幅 ワイプのアイコンが途中で切れないように幅を調整
                SetNavigationViewViewWidth();
            }
        }

        /// <summary>
        /// コンパクトパネルの表示（未使用）
        /// </summary>
        private double _blankLineCloseLength;
        public double BlankLineCloseLength
        {
            get => this._blankLineCloseLength;
            set
            {
                this._blankLineCloseLength = value;
                this.RaisePropertyChanged(nameof(this.BlankLineCloseLength));
            }
        }

        /// <summary>
        /// オープンパネルの表示（未使用）
        /// </summary>
        private double _blankLineOpenLength;
        public double BlankLineOpenLength
        {
            get => this._blankLineOpenLength;
            set
            {
                this._blankLineOpenLength = value;
                this.RaisePropertyChanged(nameof(this.BlankLineOpenLength));
            }
        }

        /// <summary>
        /// オプション選択の高さ
        /// </summary>
        private double _optionHeight;
        public double OptionHeight
        {
            get => this._optionHeight;
            set
            {
                this._optionHeight = value;
                this.RaisePropertyChanged(nameof(this.OptionHeight));
            }
        }

        /// <summary>
        /// 録画リスト表示の切り替え
        /// </summary>
        private bool _resultListButtonChecked;
        public bool ResultListButtonChecked
        {
            get => this._resultListButtonChecked;
            set
            {
                this._resultListButtonChecked = value;
                RaisePropertyChanged("ResultListButtonChecked");
                // The event is raised on every assignment, including one that sets the same value
                // again.
                base.GenerateAdminConsoleEvent((int)AdminConsoleEvents.NaviMenu_ResultListBtn_Clicked);
            }
        }

        /// <summary>
        /// ナビメニュー間スペースの幅横
        /// </summary>
        private double _rectAngleWidth;
        public double RectAngleWidth
        {
            get => this._rectAngleWidth;
            set
            {
                this._rectAngleWidth = value;
                this.RaisePropertyChanged(nameof(this.RectAngleWidth));
            }
        }

        /// <summary>
        /// ナビメニュー間スペースの縦
        /// </summary>
        private double _rectAngleHeight;
        public double RectAngleHeight
        {
            get => this._rectAngleHeight;
            set
            {
                this._rectAngleHeight = value;
                this.RaisePropertyChanged(nameof(this.RectAngleHeight));
            }
        }

        /// <summary>
        /// メニュー選択アイコンのインデント
        /// </summary>
        private double _menuIndent;
        public double MenuIndent
        {
            get => this._menuIndent;
            set
            {
                this._menuIndent = value;
                this.RaisePropertyChanged(nameof(this.MenuIndent));
            }
        }

        public NavigationViewModel() : base()
        {
            // The menu list exists before any index is set. Until SetItemData supplies the real
            // list, ConvertIndexToMenuID sees an empty collection and returns ViewID_None.
            NaviMenuData = new NaviMenuDataClass();
            _menuItemCollection = new ObservableCollection<int>();

            this.IsCamSettingRestEnable = true;

            // インスタンス化した直後は画面ID（未設定）を指すように
            NaviSelectedMenuID = (int)ViewItemDefine.ViewID_None;
            BeforeNaviMenuID = (int)ViewItemDefine.ViewID_None;
            _isMenuChange = false;
            // IsPanelOpen is set before the pane lengths, so its width recalculation sees lengths
            // of zero. The later CompactPaneLength and OpenPaneLength setters recompute ViewWidth,
            // which ends equal to the scaled open length because the pane is open.
            IsPanelOpen = true;
            // Only HamHeight and RectAngleHeight use the height ratio; every other size here uses
            // the width ratio. With a width ratio of 1.5, the compact pane becomes 70.5 and the
            // open pane 450.
            this.HamHeight = HAM_HEIGHT * CalculationHeightScalingRatio();
            this.CompactPaneLength = COMPACT_PANELENGTH * CalculationWidthScalingRatio();
            this.OptionHeight = OPTION_HEIGHT * CalculationWidthScalingRatio();
            this.OpenPaneLength = OPEN_PANELENGTH * CalculationWidthScalingRatio();
            IconSize = ICON_SIZE * CalculationWidthScalingRatio();
            this.RectAngleHeight = RECTANGLEHEIGHT * CalculationHeightScalingRatio();
            this.RectAngleWidth = RECTANGLEWIDTH * CalculationWidthScalingRatio();
            this.MenuIndent = MENUINDENT * CalculationWidthScalingRatio();
            IsMouseDown = false;

            WordModel_NavigationView wordModel = new WordModel_NavigationView();
            // Labels are loaded once here; later language changes go through SetWord.
            wordModel.SetWord();
            WordModel = wordModel;

            //BlankLineが存在する場合の計算で使われる
            BlankLineOpenLength = this._openPaneLength - ICON_SIZE;
            // Both blank lengths subtract the unscaled ICON_SIZE of 30 from pane lengths that are
            // already scaled. With a width ratio of 2, the open value is 600 - 30 = 570 and the
            // compact value is 94 - 30 = 64.
            BlankLineCloseLength = this._compactPaneLength - ICON_SIZE;

        }

        /// <summary>
        /// 言語表示文字の設定
        /// </summary>
        public override void SetWord()
        {
            WordModel.SetWord();
            // The word model raises nothing itself, so its change is raised here by name.
            RaisePropertyChanged("WordModel");

            NaviMenuData.SetWord();
            // MenuItemCollection is announced again after NaviMenuData reloads, so the bound menu
            // redraws its labels.
            RaisePropertyChanged("MenuItemCollection");

            // NavigationContentVM is dereferenced without a check, so it has to be assigned before
            // SetWord runs.
            NavigationContentVM.SetWord();
        }

        /// <summary>
        /// 外部から設定したい値を設定する。
        /// </summary>
        /// <param name="itemDataList"></param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            foreach (ViewItemData itemData in itemDataList)
            {
                switch (itemData.ItemID)
                {
                    case (int)AdminConsoleItems.NaviMenu_MenuItemList:
                        // The value must be an ObservableCollection<int> of screen IDs, and it
                        // replaces the list by reference. NaviSelectedMenuID is not recomputed
                        // here, so it keeps the ID from the last index change.
                        MenuItemCollection = (ObservableCollection<int>)itemData.Value;
                        break;
                }
            }
        }

        public override List<ViewItemData> GetItemData()
        {
            // Nothing is exported; callers always get an empty list.
            List<ViewItemData> result = new List<ViewItemData>();

            return result;
        }

        /// <summary>
        /// 選択しているメニューの更新イベント
        /// NaviSelectedMenuIDをViewから
        /// </summary>
        public void NaviSelectedEvent()
        {
            // Calls made while IsMouseDown is false are ignored and raise nothing.
            if (!IsMouseDown)
            {
                return;
            }
            // If the index setter ran since the last event, BeforeNaviMenuID already holds the
            // previous screen. Otherwise the selection did not change, and BeforeNaviMenuID is set
            // equal to the current ID, so the two IDs match.
            if (_isMenuChange == true)
            {
                _isMenuChange = false;
            }
            else
            {
                BeforeNaviMenuID = NaviSelectedMenuID;
            }
            base.GenerateAdminConsoleEvent((int)AdminConsoleEvents.NaviMenu_ClickIcon);
            // Cleared only after the event is raised, so the next call needs IsMouseDown set to
            // true again.
            IsMouseDown = false;
        }

        /// <summary>
        /// ナビゲーションペインの状態によって幅を調整する
        /// </summary>
        protected void SetNavigationViewViewWidth()
        {
            // Mドラ自体の表示幅 アイコンが途中で切れないように幅を調整
            if (_isPanelOpen)
            {
                _viewWidth = _openPaneLength;
            }
            else
            {
                _viewWidth = _compactPaneLength;
            }
            RaisePropertyChanged("ViewWidth");
        }

        /// <summary>
        /// 画面リスト上のインデックスから画面IDに変換する
        /// </summary>
        private int ConvertIndexToMenuID(int index)
        {
            int result = (int)ViewItemDefine.ViewID_None;

            // Index -1, which a WPF list reports when nothing is selected, and any index past the
            // end both map to ViewID_None. For a list of 5, 8 and 2, index 1 gives 8.
            if ( 0 <= index && index < this._menuItemCollection.Count )
            {
                result = this._menuItemCollection[index];
            }

            return result;
        }

        /// <summary>
        /// 表示文字群定義
        /// </summary>
        public class WordModel_NavigationView
        {
            /// <summary>
            /// 表示文字群セット
            /// </summary>
            public void SetWord()
            {
            }
        }
    }
}
