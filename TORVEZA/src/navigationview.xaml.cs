/*
 * Builds a MahApps hamburger menu from a list of integer menu ids held in the MenuItemCollection
 * dependency property, which is bound one-way to the view model. Each time that property is
 * replaced, ChangedMenuItemCollection turns every id into a HamburgerMenuIconItemCustom, taking
 * label, icon, font, size, indent and tooltip from the view model. It stores the full list in
 * MenuItemList but shows only the parent-level items. HamburgerMenuControl_ItemClick reads
 * MenuItemList again: clicking a parent toggles its IsOpen flag and rebuilds the shown list, while
 * clicking any other item reports its id to the view model. Both handlers need DataContext to be a
 * NavigationViewModel.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcCommon;
using MahApps.Metro.Controls;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Interaction logic for NavigationView.xaml
    /// </summary>
    public partial class NavigationView : UserControl
    {
        // -------------------------------------------
        // メンバー宣言
        // -------------------------------------------

        private const double RECTANGLEWIDTH = 24;                           // ハンバーガーメニュー上の各メニューの|_ = [その値]の幅
        private const double RECTANGLEHEIGHT = 24;                          // ハンバーガーメニュー上の各メニューの|_ = [その値]の高さ

        // ハンバーガーメニューのメニュー
        public HamburgerMenuItemCollection MenuItemList;

        /// <summary>
        /// メニューアイテムのプロパティ宣言
        /// </summary>
        public readonly static DependencyProperty MenuItemCollectionProperty =
            DependencyProperty.Register("MenuItemCollection", typeof(ObservableCollection<int>), typeof(NavigationView), new PropertyMetadata(new ObservableCollection<int>(), new PropertyChangedCallback(ChangedMenuItemCollection)));

        /// <summary>
        /// メニューリスト
        /// </summary>
        public ObservableCollection<int> MenuItemCollection
        {
            // The menu is rebuilt only when this property's value is replaced. The change callback
            // is tied to the property, not to CollectionChanged, so adding or removing ids in the
            // same collection does not refresh the menu.
            get { return (ObservableCollection<int>)GetValue(MenuItemCollectionProperty); }
            set { SetValue(MenuItemCollectionProperty, value); }
        }

        // ------------------------------------------
        // コンストラクタ
        // ------------------------------------------
        public NavigationView()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so HamburgerMenuControl exists before the binding
            // can fire the change callback that assigns its ItemsSource.
            ControlBindSetting();
        }

        // -------------------------------------------
        // privateメソッド
        // -------------------------------------------

        /// <summary>
        /// メニューで表示するアイテムのリスト
        /// ※ハンバーガーメニューはMenuItemのリストしか受け付けないため、プロパティで生成したリストからハンバーガーメニュー表示用のリストに詰める
        /// </summary>
        private static void ChangedMenuItemCollection(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // 自分自身
            NavigationView own = (NavigationView)d;
         
     
            // バインドしたメニューリスト
            var itemCollection = e.NewValue as ObservableCollection<int>;

            // ViewModel
            NavigationViewModel viewModel = (NavigationViewModel)own.DataContext;


            // ハンバーガーメニューの初期化
            own.MenuItemList = new HamburgerMenuItemCollection();

            // HamburgerMenuIconItemクラス専用メソッド
            // フォントサイズの設定
            double setFontSize = (double)(AcCommon.SharedInstance.FontSize14px) + 1;

            // フォントの設定
            FontFamily setFontName = new FontFamily(AcCommon.SharedInstance.StdFontFaceName);

            //  横幅の初期化
            double setRectWidth = (double)viewModel.RectAngleWidth;

            //  高さの初期化
            double setRectHeight = (double)viewModel.RectAngleHeight;

            // 表示用アイテムのリスト

            HamburgerMenuIconItemCustom dispItemCustom = null;

            // バインドしたリストから表示用のリストに転記
            foreach (int menuID in itemCollection)
            {
                // Creates one item per id, in the bound order. ID 1 becomes a blank spacer row: it
                // has no label, its icon flag is off and its indent is zero. Every other id gets
                // its label, an icon tinted with the IconColorBase resource, the font, and, for
                // child ids, the view model's MenuIndent. No item gets a command, since clicks are
                // handled in HamburgerMenuControl_ItemClick. Every item starts with IsOpen false,
                // so open states from an earlier list are not kept.
                dispItemCustom = new HamburgerMenuIconItemCustom();

                // ディスプレイ用の空白を格納するための条件
                if (menuID != 1)
                {
                    // 表示用リストにメニューIDを格納
                    dispItemCustom.MenuID = menuID;

                    // アイコン表示ユーザー定義Flag
                    dispItemCustom.isIconUse = true;

                    // メニューラベルを登録
                    dispItemCustom.Label = viewModel.NaviMenuData.GetWord(menuID);

                    // アイコンを登録
                    dispItemCustom.Icon = viewModel.NaviMenuData.GetIcon(menuID, (SolidColorBrush)(Application.Current.FindResource("IconColorBase")));

                    // コマンドは登録しない
                    dispItemCustom.Command = null;

                    // フォントサイズセット
                    dispItemCustom.FontSize = setFontSize;

                    // フォントセット
                    dispItemCustom.FontName = setFontName;

                    // 横幅セット
                    dispItemCustom.RectAngleWidth = setRectWidth;

                    // 高さセット
                    dispItemCustom.RectAngleHeight = setRectHeight;

                    // 開閉状態の登録
                    dispItemCustom.IsOpen = false;

                    // 子供でなかったとき
                    if (!viewModel.NaviMenuData.IsMenuChild(menuID, NaviMenuDataClass.MENU_EXT_PARENT))
                    {
                        // 子供でないなら横のバーは0
                        dispItemCustom.MenuIndent = 0;

                    }
                    // 子供であったとき
                    else
                    {
                        // 子供は横のバーをMenuIndent分表示させる
                        dispItemCustom.MenuIndent = viewModel.MenuIndent;
                    }

                }
                // 空白行のとき
                else
                {
                    // 表示用リストにメニューIDを格納
                    dispItemCustom.MenuID = menuID;

                    // アイコン表示ユーザー定義Flag
                    dispItemCustom.isIconUse = false;

                    // メニューラベルを空にする
                    dispItemCustom.Label = string.Empty;

                    // アイコンを登録
                    dispItemCustom.Icon = viewModel.NaviMenuData.GetIcon(menuID, (SolidColorBrush)(Application.Current.FindResource("IconColorBase")));

                    // フォントサイズセット
                    dispItemCustom.FontSize = setFontSize;

                    // 空白行ではコマンドは登録しない
                    dispItemCustom.Command = null;

                    // 横幅セット
                    dispItemCustom.RectAngleWidth = setRectWidth;

                    // 高さセット
                    dispItemCustom.RectAngleHeight = setRectHeight;

                    // 開閉状態の登録
                    dispItemCustom.IsOpen = false;

                    // 空白行は横のバーを0表示させる
                    dispItemCustom.MenuIndent = 0;
                }

                // ToolTip生成時の|_距離
                int rectwidth = (int)dispItemCustom.RectAngleWidth;

                // ToolTipを作成
                ToolTip tt = new ToolTip();
                tt.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;          // 表示位置を右側とする
                // Both the placement rectangle and HorizontalOffset use the item width truncated
                // to int. With a width of 24, the rectangle's right edge sits at x 24 and the
                // tooltip is shifted a further 24 to the right.
                tt.PlacementRectangle = new Rect(rectwidth, 0, 0, 0);                           // 配置矩形領域の設定※ヒットテスト位置を参照に指定した位置に表示する
                tt.HorizontalOffset = rectwidth;                                                // ToolTip表示位置と配置矩形の左端とのオフセットを設定
                tt.VerticalOffset = 0;                                                          // ToolTip表示位置と配置矩形の上端とのオフセットを設定
                tt.FontFamily = new System.Windows.Media.FontFamily(AcCommon.SharedInstance.StdFontFaceName);  // Toolチップのフォント
                // The tooltip text is looked up for every id, including the spacer id 1.
                tt.Content = viewModel.NaviMenuData.GetToolTipWord(menuID);

                // ToolTipをメニューにセットする
                dispItemCustom.ToolTip = tt;

                // 表示用のリストの生成
                own.MenuItemList.Add(dispItemCustom);
            }

            // 初期生成時に子供の項目も生成しているため、一時的に親要素を格納するリストを初期化して下記ループにて本物のリストを格納し、常に親要素だけ表示させる※子供フラグの表示はメニューで行う
            HamburgerMenuItemCollection parentItemList = new HamburgerMenuItemCollection();

            // 親要素だけのリストを、元のリストの親要素をみて判別
            foreach (HamburgerMenuIconItemCustom item in own.MenuItemList)
            {
                // 親要素の項目なら
                if (!viewModel.NaviMenuData.IsMenuChild(item.MenuID, NaviMenuDataClass.MENU_EXT_PARENT))
                {
                    // リストに親要素の項目のみを格納
                    parentItemList.Add(item);
                }
            }
            // ハンバーガーメニューのItemSourceに親要素だけのリストを入れて表示
            own.HamburgerMenuControl.ItemsSource = parentItemList;
        }

        // ------------------------
        // 通常のメソッド
        // ------------------------
        private void ControlBindSetting()
        {
            // Binds one-way to the MenuItemCollection path. The view only reads the list, and
            // replacing it rebuilds the whole menu through ChangedMenuItemCollection.
            this.SetBindControl(MenuItemCollectionProperty, "MenuItemCollection", BindingMode.OneWay, UpdateSourceTrigger.Default);
        }

        /// <summary>
        /// メニューイベント
        /// </summary>
        private void HamburgerMenuControl_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Viewから取得したViewModelへの参照
            NavigationViewModel viewModel = (NavigationViewModel)this.DataContext;

            // ハンバーガーメニュー内で選択されたものをhamburgerMenuIconItem型にキャストして変数に格納
            HamburgerMenuIconItemCustom selectItem = e.ClickedItem as HamburgerMenuIconItemCustom;

            // キャストに成功していた場合※非nullであるかどうか
            if (!(selectItem == null))
            {
                // 親要素ならリストをつくってそこに格納して毎回表示を更新する
                if (viewModel.NaviMenuData.IsMenuParent(selectItem.MenuID))
                {
                    // 表示用のアイテム表を生成
                    HamburgerMenuItemCollection dispItemList = new HamburgerMenuItemCollection();

                    // 開閉状態を反転させることで毎回表示を更新してリッチUI化を図る
                    selectItem.IsOpen = !(selectItem.IsOpen);

                    // Items are taken from the full MenuItemList, so the shown order follows the
                    // bound ids. An item is kept when the clicked parent is now open (every item
                    // is kept) or when it is not a child of that parent. For example, with P1, c1,
                    // P2, c2: opening P1 shows all four, and closing P1 again shows P1, P2 and c2.
                    foreach (HamburgerMenuIconItemCustom item in MenuItemList)
                    {
                        // 子要素でない または 開いた親要素が対象の場合に格納
                        if (selectItem.IsOpen || !viewModel.NaviMenuData.IsMenuChild(item.MenuID, selectItem.MenuID))
                        {
                            // A fresh collection is assigned to ItemsSource instead of editing the
                            // shown one. IsOpen is a plain property with no change notification,
                            // so reassigning the list is what updates the display.
                            dispItemList.Add(item);
                        }
                    }

                    // 表示用のリストに置き換え
                    this.HamburgerMenuControl.ItemsSource = dispItemList;
                }
                else
                {
                    // ViewModel（NavigationViewModel）のメニュー選択変更実行メソッド呼び出し
                    if (viewModel != null)
                    {
                        // メニューが切り替わったことを通知
                        viewModel.NaviSelectedMenuID = selectItem.MenuID;
                        // The id is set before NaviSelectedEvent is called, so the view model sees
                        // the new selection when it handles the event. Parent items never reach
                        // this path.
                        viewModel.NaviSelectedEvent();                      // 引数なし
                    }
                }
            }
        }

        /// <summary>
        /// マウス押下イベント
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Viewから取得したViewModelへの参照
            NavigationViewModel viewModel = (NavigationViewModel)this.DataContext;

            if (viewModel != null)
            {
                // Only records that a mouse button was pressed on the grid. The view model decides
                // what the flag means, and nothing here clears it.
                viewModel.IsMouseDown = true;
            }

        }
    }

    /// <summary>
    /// Hamburgerメニューのアイテム・カスタムクラス
    /// </summary>
    public class HamburgerMenuIconItemCustom : HamburgerMenuIconItem
    {
        /// <summary>
        ///  メニューID格納用 int
        /// </summary>
        public int MenuID { get; set; }

        /// <summary>
        /// アイコン表示フラグユーザー定義
        /// </summary>
        public bool isIconUse { get; set; }

        /// <summary>
        /// フォントサイズ
        /// </summary>
        public double FontSize { get; set; }

        /// <summary>
        /// フォント
        /// </summary>
        public System.Windows.Media.FontFamily FontName { get; set; }

        /// <summary>
        ///  横幅セット double
        /// </summary>
        public double RectAngleWidth { get; set; }

        /// <summary>
        ///  高さセット double
        /// </summary>
        public double RectAngleHeight { get; set; }

        /// <summary>
        ///  縦バーの左右間距離 double
        /// </summary>
        public double MenuIndent { get; set; }

        /// <summary>
        ///  開閉状態の登録 bool
        /// </summary>
        public bool IsOpen { get; set; }
    }
}
