/*
 * View model for the main window. It exposes bindable state that raises PropertyChanged on every
 * set, the toolbar commands, and the state of the onsite flyout. Each toolbar command only raises
 * an AdminConsole event carrying a MessageEventID, and whoever handles that event does the work.
 * ConfirmExit sends an Exit event and reads its answer back from the same args object. SetWord
 * rebuilds the wording and passes it on to NavigationVM when one is set.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.IProSetting.Draw.OnsiteLearning.Data;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メイン画面のViewModel
    /// MainWindowView が自分で生成し(DataContext)、MainController が取り出して使う。
    /// 画面の表示は OpenWindow(owner) で行い、View が画面を閉じるまで戻らない。
    /// </summary>
    public class MainWindowViewModel : ViewModelBase_Window
    {
        #region 定数

        /// <summary>
        /// 画面の基準幅
        /// </summary>
        private const double VIEWWIDTHBASE = 1280;

        /// <summary>
        /// 画面の基準高さ
        /// </summary>
        private const double VIEWHEIGHTBASE = 800;

        #endregion

        #region 変数宣言

        private string _nicIPAddr = string.Empty;

        /// <summary>
        /// Starts as true, so the main view can be used before anything disables it.
        /// </summary>
        private bool _isEnable_MainView = true;

        /// <summary>
        /// Starts as true, so the toolbar is usable until a reset sets it to false.
        /// </summary>
        private bool _isCamSettingRestEnable = true;

        private NavigationViewModel _navigationVM;

        private WordModel_MainView _mainWordModel;

        /// <summary>
        /// The flyout starts closed.
        /// </summary>
        private Visibility _onsiteFlyoutMessageVisibility = Visibility.Collapsed;

        private OnsiteFlyoutMessageData _onsiteFlyoutMessageData;

        /// <summary>
        /// Kept only so the getter can return it; its contents are copied into
        /// _onsiteFlyoutMessageData.
        /// </summary>
        private OnsiteFlyoutMessageData _refreshTab;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainWindowViewModel()
        {
            // The base size is set in the constructor because MainWindowView reads ViewWidth and
            // ViewHeight straight after creating this object.
            this.SetViewWidth(VIEWWIDTHBASE);
            this.SetViewHeight(VIEWHEIGHTBASE);

            // A word model exists from construction on, so MainWordModel is never null, even
            // before SetWord runs.
            this._mainWordModel = new WordModel_MainView();

            // Each command only raises an event with its MessageEventID. The view runs HomeCommand
            // itself after the first render.
            this.HomeCommand = new DelegateCommand(() => this.GenerateAdminConsoleEvent((int)MessageEventID.OpenHomeOrRefresh));
            this.NewCommand = new DelegateCommand(() => this.GenerateAdminConsoleEvent((int)MessageEventID.OpenRefresh));
            this.OpenCommand = new DelegateCommand(() => this.GenerateAdminConsoleEvent((int)MessageEventID.OpenCameraSetFile));
            this.SaveCommand = new DelegateCommand(() => this.GenerateAdminConsoleEvent((int)MessageEventID.OpenSaveCameraSetFile));
            this.ManualCommand = new DelegateCommand(() => this.GenerateAdminConsoleEvent((int)MessageEventID.OpenManual));
            this.OptionCommand = new DelegateCommand(() => this.GenerateAdminConsoleEvent((int)MessageEventID.OpenOption));
            // Closing the flyout changes only its visibility; OnsiteFlyoutMessageData is kept, so
            // reopening shows the same content.
            this.OnsiteFlyoutCloseCommand = new DelegateCommand(() => this.OnsiteFlyoutMessageVisibility = Visibility.Collapsed);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 使用中のNICのIPアドレス表示（MainModel.GetNicIPSubString）
        /// </summary>
        public string NicIPAddr
        {
            get { return this._nicIPAddr; }
            // The notification is raised even when the new value equals the old one.
            set { this._nicIPAddr = value; this.RaisePropertyChanged(nameof(NicIPAddr)); }
        }

        /// <summary>
        /// メイン画面の操作可否（進捗画面の表示中は false）
        /// </summary>
        public bool IsEnable_MainView
        {
            get { return this._isEnable_MainView; }
            set { this._isEnable_MainView = value; this.RaisePropertyChanged(nameof(IsEnable_MainView)); }
        }

        /// <summary>
        /// メニュー削除連動（カメラ設定データのリセット中は false、ツールバーを操作不可にする）
        /// </summary>
        public bool IsCamSettingRestEnable
        {
            get { return this._isCamSettingRestEnable; }
            set { this._isCamSettingRestEnable = value; this.RaisePropertyChanged(nameof(IsCamSettingRestEnable)); }
        }

        /// <summary>
        /// ナビゲーション（左側のメニューとその内容）
        /// </summary>
        public NavigationViewModel NavigationVM
        {
            get { return this._navigationVM; }
            // NavigationVM may stay null until it is assigned from outside; SetWord checks for
            // that.
            set { this._navigationVM = value; this.RaisePropertyChanged(nameof(NavigationVM)); }
        }

        /// <summary>
        /// メイン画面の文言（ツール名、ツールバーのボタンとツールチップ）
        /// </summary>
        public WordModel_MainView MainWordModel
        {
            get { return this._mainWordModel; }
            // The private setter lets only SetWord replace the word model, and each replacement
            // raises one notification.
            private set { this._mainWordModel = value; this.RaisePropertyChanged(nameof(MainWordModel)); }
        }

        /// <summary>
        /// AIオンサイト学習の設定メモ（フライアウト）の表示状態
        /// </summary>
        public Visibility OnsiteFlyoutMessageVisibility
        {
            get { return this._onsiteFlyoutMessageVisibility; }
            set
            {
                this._onsiteFlyoutMessageVisibility = value;
                // Both properties are notified because IsOnsiteFlyoutMessageOpen has no field of
                // its own and is derived from this value.
                this.RaisePropertyChanged(nameof(OnsiteFlyoutMessageVisibility));
                this.RaisePropertyChanged(nameof(IsOnsiteFlyoutMessageOpen));
            }
        }

        /// <summary>
        /// 設定メモ（フライアウト）が開いているか（OnsiteFlyoutMessageVisibility の bool 表現）
        /// </summary>
        public bool IsOnsiteFlyoutMessageOpen
        {
            // Only Visible counts as open. Hidden and Collapsed both give false.
            get { return this._onsiteFlyoutMessageVisibility == Visibility.Visible; }
            // Setting goes through OnsiteFlyoutMessageVisibility so both notifications fire, and
            // false gives Collapsed, not Hidden.
            set { this.OnsiteFlyoutMessageVisibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// 設定メモ（フライアウト）に表示するデータ
        /// </summary>
        public OnsiteFlyoutMessageData OnsiteFlyoutMessageData
        {
            get { return this._onsiteFlyoutMessageData; }
            set { this._onsiteFlyoutMessageData = value; this.RaisePropertyChanged(nameof(OnsiteFlyoutMessageData)); }
        }

        /// <summary>
        /// 設定メモ（フライアウト）のタブ見出しの再作成用データ
        /// 設定すると、表示中のデータのタブ見出しをこのデータの内容に置き換える。
        /// </summary>
        public OnsiteFlyoutMessageData RefreshTab
        {
            get { return this._refreshTab; }
            set
            {
                this._refreshTab = value;
                // When either object is null, the value is only stored and nothing is copied.
                if (value != null && this._onsiteFlyoutMessageData != null)
                {
                    // The three members are copied into the existing data object rather than
                    // replacing it, so any other reference to that object sees the new tab
                    // headers.
                    this._onsiteFlyoutMessageData.MessageTitle = value.MessageTitle;
                    this._onsiteFlyoutMessageData.TabData = value.TabData;
                    this._onsiteFlyoutMessageData.FlyoutHeight = value.FlyoutHeight;
                    // Change is reported for OnsiteFlyoutMessageData so that bindings read the
                    // copied members again.
                    this.RaisePropertyChanged(nameof(OnsiteFlyoutMessageData));
                }
                // RefreshTab is notified in every case, including when nothing was copied.
                this.RaisePropertyChanged(nameof(RefreshTab));
            }
        }

        #endregion

        #region コマンド

        /// <summary>
        /// ホーム表示（画面表示時、起動時のチェックと一覧・サムネイルの読込み）
        /// </summary>
        public ICommand HomeCommand { get; private set; }

        /// <summary>
        /// 新規
        /// </summary>
        public ICommand NewCommand { get; private set; }

        /// <summary>
        /// 開く（カメラ設定ファイルの取込み）
        /// </summary>
        public ICommand OpenCommand { get; private set; }

        /// <summary>
        /// 保存（カメラ設定ファイルの保存）
        /// </summary>
        public ICommand SaveCommand { get; private set; }

        /// <summary>
        /// マニュアル
        /// </summary>
        public ICommand ManualCommand { get; private set; }

        /// <summary>
        /// オプション
        /// </summary>
        public ICommand OptionCommand { get; private set; }

        /// <summary>
        /// 設定メモ（フライアウト）を閉じる
        /// </summary>
        public ICommand OnsiteFlyoutCloseCommand { get; private set; }

        #endregion

        #region メソッド

        /// <summary>
        /// 画面を閉じてよいか、コントローラに問い合わせる（アプリ終了）
        /// </summary>
        /// <returns>True:閉じてよい False:閉じない</returns>
        public bool ConfirmExit()
        {
            // The args object is created here so its answer can be read after the event has been
            // raised.
            AdminConsoleEventArgs args = new AdminConsoleEventArgs { EventID = (int)MessageEventID.Exit };
            this.GenerateAdminConsoleEvent(args);
            // The result is read right after the call, so it reflects only what handlers set in
            // Result_Bool before GenerateAdminConsoleEvent returned.
            return args.Result_Bool;
        }

        #endregion

        #region ViewModelBase

        /// <summary>
        /// 言語表示文字の設定
        /// </summary>
        public override void SetWord()
        {
            // A new model is filled and then assigned, so all texts change with a single
            // MainWordModel notification instead of altering the bound instance.
            WordModel_MainView wordModel = new WordModel_MainView();
            wordModel.SetWord();
            // タイトルはツール名
            wordModel.WinTitle = wordModel.ToolName;
            // The window title is copied from ToolName after SetWord has run, so it follows the
            // current language.
            this.MainWordModel = wordModel;

            // The navigation wording is refreshed only when a navigation view model has been set.
            if (this._navigationVM != null)
            {
                this._navigationVM.SetWord();
            }
        }

        /// <summary>
        /// 外部から設定したい値を設定する（メイン画面には項目なし）
        /// </summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
        }

        /// <summary>
        /// 画面の値を返す（メイン画面には項目なし）
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // The main view has no items, so a new empty list is returned on each call, and
            // SetItemData ignores its input.
            return new List<ViewItemData>();
        }

        #endregion
    }
}
