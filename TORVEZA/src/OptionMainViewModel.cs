/*
 * Drives the options screen. It has a left menu of selection flags, and setting a flag true shows
 * one child view model from a shared string-keyed dictionary and copies that entry's caption into
 * the menu title. SetItemData installs the dictionary and the theme, then selects the first page;
 * GetItemData hands the same dictionary back. The OK command first checks the first page's view
 * model: pro mode passes, otherwise at least one navigation flag must be set, or an error dialog
 * appears and the menu returns to the first page. ExecutOKCommand runs only after that check
 * passes.
 */
using System.Collections.Generic;
using System.Windows;
using Lorvolin.Bus.AdminConsole;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using MaterialDesignThemes.Wpf;

using MessageBox = System.Windows.MessageBox;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 設定のViewModelクラス
    /// </summary>
    public class OptionMainViewModel : ViewModelBase
    {
        #region  定数
        /// <summary>サイズ基準値</summary>
        private const int VIEWWIDTHBASE = 1130;
        /// <summary>
        /// Base size for SetViewWidth and SetViewHeight: 1130 wide and 770 high before scaling.
        /// </summary>
        private const int VIEWHEIGHTBASE = 770;
        /// <summary>
        /// Unscaled left-menu width and per-item height. The constructor multiplies both by
        /// CalculationHeightScalingRatio.
        /// </summary>
        private const int LEFTMENU_WIDTHBASE = 240;
        private const int LEFTMENUITEM_HEIGHTBASE = 32;
        private WordModel_OptionMainView _wordModel;
        #endregion

        #region 内部パラメータ
        #region 設定ビュー関連
        /// <summary>
        /// Keys into TargetVmList. The dictionary given to SetItemData must hold an entry under
        /// each key whose menu flag gets set, because the flag setters use the indexer and a
        /// missing key throws KeyNotFoundException.
        /// </summary>
        public struct OptionViewModelItem
        {
            public static string Login = "LoginVM";
            public static string First = "FirstVM";
            public static string Trans = "TransVM";
            public static string Save = "SaveVM";
            public static string General = "GeneralVM";//全般
            public static string NumberCatch = "NumberCatchVM";//号数採番
            public static string Version = "VersionVM";
        }
        #endregion
        #endregion

        #region フィールド
        private double _menuWidth;
        private double _menuItemHeight;
        /// <summary>
        /// The child view model currently shown. Only the selection flag setters change it.
        /// </summary>
        private ViewModelBase _targetVM;
        /// <summary>
        /// Child view models keyed by OptionViewModelItem. It starts empty from the constructor and
        /// is replaced by the dictionary passed to SetItemData.
        /// </summary>
        private Dictionary<string, ViewModelBase> _targetVmList;
        private string _selectMenuName;
        /// <summary>
        /// One flag per menu entry. Setting a flag true swaps TargetVM; setting it false only
        /// stores the value and leaves TargetVM as it was.
        /// </summary>
        private bool _isLoginSelect;
        private bool _isFirstSelect;
        private bool _isTransInfoSelect;
        private bool _isSavePathSelect;
        private bool _isGeneralSelect;
        private bool _isVersionSelect;
        private bool _isNumberCatchSelect;
        #endregion
        #region 外部パラメータ
        /// <summary>
        /// Wired to OkCommandProcess in the constructor. The private setter keeps the command fixed
        /// once it is created.
        /// </summary>
        public DelegateCommand OkCommand { get; private set; }
        #endregion

        #region 外部プロパティ
        public WordModel_OptionMainView WordModel
        {
            get
            {
                return this._wordModel;
            }
            set
            {
                this._wordModel = value;
            }
        }
        public double MenuWidth
        {
            get { return _menuWidth; }
            set
            {
                _menuWidth = value;
                RaisePropertyChanged("MenuWidth");
            }
        }
        public double MenuItemHeight
        {
            get { return _menuItemHeight; }
            set
            {
                _menuItemHeight = value;
                RaisePropertyChanged("MenuItemHeight");
            }
        }
        /// <summary>
        /// Raises PropertyChanged so a binding to it picks up the newly selected page.
        /// </summary>
        public ViewModelBase TargetVM
        {
            get { return _targetVM; }
            set
            {
                _targetVM = value;
                RaisePropertyChanged("TargetVM");
            }
        }
        /// <summary>
        /// No change notification. Replacing the dictionary does not by itself change TargetVM,
        /// which keeps pointing at the page chosen earlier.
        /// </summary>
        public Dictionary<string, ViewModelBase> TargetVmList
        {
            get
            {
                return _targetVmList;
            }
            set
            {
                _targetVmList = value;
            }
        }
        /// <summary>
        /// Holds a copy of the caption taken when a menu entry is selected. A later SetWord does
        /// not change it until another selection is made.
        /// </summary>
        public string SelectMenuName
        {
            get { return _selectMenuName; }
            set
            {
                _selectMenuName = value;
                RaisePropertyChanged("SelectMenuName");
            }
        }
        public bool IsLoginSelect
        {
            get { return _isLoginSelect; }
            set
            {
                _isLoginSelect = value;
                // Reads the value just assigned, so the branch runs only for true. The lookup
                // happens before PropertyChanged is raised, so TargetVM and SelectMenuName are
                // already updated when listeners see the flag change.
                if (IsLoginSelect)
                {
                    //負荷をかけないように遅延ロード
                    TargetVM = TargetVmList[OptionViewModelItem.Login];
                    SelectMenuName = WordModel.LviLoginInfo;
                }
                RaisePropertyChanged("IsLoginSelect");
            }
        }
        public bool IsFirstSelect
        {
            get { return _isFirstSelect; }
            set
            {
                _isFirstSelect = value;
                // Same pattern as the login flag. This is also the entry that SetItemData and a
                // failed OK check select.
                if (IsFirstSelect)
                {
                    //負荷をかけないように遅延ロード
                    TargetVM = TargetVmList[OptionViewModelItem.First];
                    SelectMenuName = WordModel.LviFirstInfo;
                }
                RaisePropertyChanged("IsFirstSelect");
            }
        }
        public bool IsTransInfoSelect
        {
            get { return _isTransInfoSelect; }
            set
            {
                _isTransInfoSelect = value;
                if (IsTransInfoSelect)
                {
                    //負荷をかけないように遅延ロード
                    TargetVM = TargetVmList[OptionViewModelItem.Trans];
                    SelectMenuName = WordModel.LviConnectInfo;
                }
                RaisePropertyChanged("IsTransInfoSelect");
            }
        }
        public bool IsSavePathSelect
        {
            get { return _isSavePathSelect; }
            set
            {
                _isSavePathSelect = value;
                if (IsSavePathSelect)
                {
                    //負荷をかけないように遅延ロード
                    TargetVM = TargetVmList[OptionViewModelItem.Save];
                    SelectMenuName = WordModel.LviSavePathInfo;
                }
                RaisePropertyChanged("IsSavePathSelect");
            }
        }
        public bool IsGeneralSelect
        {
            get { return _isGeneralSelect; }
            set
            {
                _isGeneralSelect = value;
                if (IsGeneralSelect)
                {
                    //負荷をかけないように遅延ロード
                    TargetVM = TargetVmList[OptionViewModelItem.General];
                    SelectMenuName = WordModel.LviGeneralInfo;
                }
                RaisePropertyChanged("IsGeneralSelect");
            }
        }
        public bool IsVersionSelect
        {
            get { return _isVersionSelect; }
            set
            {
                _isVersionSelect = value;
                if (IsVersionSelect)
                {
                    //負荷をかけないように遅延ロード
                    TargetVM = TargetVmList[OptionViewModelItem.Version];
                    SelectMenuName = WordModel.LviVersionInfo;
                }
                RaisePropertyChanged("IsVersionSelect");
            }
        }
        public bool IsNumberCatchSelect
        {
            get { return _isNumberCatchSelect; }
            set
            {
                _isNumberCatchSelect = value;
                if (IsNumberCatchSelect)
                {
                    //負荷をかけないように遅延ロード
                    TargetVM = TargetVmList[OptionViewModelItem.NumberCatch];
                    SelectMenuName = WordModel.LviNumberCatchInfo;
                }
                RaisePropertyChanged("IsNumberCatchSelect");
            }
        }

        /// <summary>
        /// Theme handed in through SetItemData and passed on to the error dialog. It is null until
        /// SetItemData supplies it.
        /// </summary>
        private IBaseTheme _themeLorD { get; set; }

        public Thickness Margin_cdMenuArea { get; set; }
        public Thickness Margin_lvMenu { get; set; }
        public Thickness Margin_cdItemArea { get; set; }
        public Thickness Margin_lblMenuTitle { get; set; }
        public Thickness Margin_cdSelectMenuItem { get; set; }
        public Thickness Margin_btnOK { get; set; }
        #endregion

        #region publicメソッド
        /// <summary>コンストラクタ</summary>
        public OptionMainViewModel()
        {
            //コマンドをセットする
            OkCommand = new DelegateCommand(this.OkCommandProcess);

            //コレクションの初期化
            TargetVmList = new Dictionary<string, ViewModelBase>();

            // 共通メッセージ
            WordModel = new WordModel_OptionMainView();
            // SetWord needs WordModel, and the flag setters read its captions. The word model is
            // therefore created and filled here, before any selection can happen.
            SetWord();
            // マージンセット
            SetMargin();
            // サイズをセットする(親画面の基準サイズを渡す)
            SetViewWidth(VIEWWIDTHBASE);
            SetViewHeight(VIEWHEIGHTBASE);

            /* 左メニューのサイズをセットする */
            MenuWidth = LEFTMENU_WIDTHBASE * CalculationHeightScalingRatio();
            // Both menu sizes use the height ratio. With a ratio of 1.25 the menu becomes 240
            // times 1.25 = 300 wide and each item 32 times 1.25 = 40 high.
            MenuItemHeight = LEFTMENUITEM_HEIGHTBASE * CalculationHeightScalingRatio();
        }
        /// <summary>単語の修正処理</summary>
        public override void SetWord()
        {
            //(共通通知)
            WordModel.SetWord();
            RaisePropertyChanged("WordModel");
        }
        /// <summary>マージンセット処理</summary>
        public void SetMargin()
        {
            // The menu card gets 12 on all sides. The item card has a left margin of 0, and the
            // menu list has 0 on both left and right.
            Margin_cdMenuArea = new Thickness(Margin12pxW, Margin12pxH, Margin12pxW, Margin12pxH);
            Margin_lvMenu = new Thickness(0, Margin4pxH, 0, Margin2pxH);
            Margin_cdItemArea = new Thickness(0, Margin12pxH, Margin12pxW, Margin12pxH);
            Margin_lblMenuTitle = new Thickness(Margin4pxW, Margin8pxH, 0, Margin12pxH);
            Margin_cdSelectMenuItem = new Thickness(Margin8pxW, 0, Margin8pxW, 0);
            Margin_btnOK = new Thickness(Margin10pxW, Margin12pxH, Margin10pxW, Margin10pxH);
        }
        #endregion

        #region 初期化関連
        /// <summary>UIからデータを取得し、設定する</summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Entries other than the dictionary and the theme are ignored. The first page is
            // selected only after this loop, so the new dictionary is in place before its First
            // entry is looked up. Without a viewmodelList entry, the empty dictionary from the
            // constructor makes that lookup throw KeyNotFoundException.
            foreach (ViewItemData item in itemDataList)
            {
                switch (item.ItemID)
                {
                    case (int)DatasetItem.ItemOption.viewmodelList:
                        // Stores the caller's dictionary reference rather than a copy, so entries
                        // the caller adds to it later are visible here.
                        TargetVmList = (Dictionary<string, ViewModelBase>)item.Value;
                        break;
                    case (int)DatasetItem.ItemOption.ThemeLorD:
                        _themeLorD = (IBaseTheme)item.Value;
                        break;
                }
            }
            //初期値セット
            IsFirstSelect = true;
        }
        /// <summary>データ取得</summary>
        /// <returns>取得データリスト</returns>
        public override List<ViewItemData> GetItemData()
        {
            // Returns only the dictionary, as the same reference held here, so the caller gets the
            // live child view models with whatever the user changed.
            var dataList = new List<ViewItemData>();
            var tmpdata = new ViewItemData();

            tmpdata.ItemID = (int)DatasetItem.ItemOption.viewmodelList;
            tmpdata.Value = TargetVmList;
            dataList.Add(tmpdata);

            return dataList;
        }
        #endregion

        #region コマンド
        /// <summary>
        /// Protected virtual so a derived view model can replace the OK handling. Here
        /// ExecutOKCommand runs only when CheckSelectMenuState returns true.
        /// </summary>
        protected virtual void OkCommandProcess()
        {
            if (CheckSelectMenuState())
            {
                ExecutOKCommand();
            }
        }
        #endregion
        #region privateメソッド
        /// <summary>プルダウン項目チェック</summary>
        private bool CheckSelectMenuState()
        {
            //チェック用フラグ
            bool select = false;

            #region チェック
            // The First entry must exist and be either a FirstViewModel or null. A missing key
            // throws KeyNotFoundException, and any other type throws InvalidCastException.
            var device = (FirstViewModel)TargetVmList[OptionViewModelItem.First];
            // With a null entry the check is skipped and select stays false, so OK does nothing.
            if (device != null)//nullだと設定していない場合となります。
            {
                //PROモードの場合は何もせずにOKボタンとする
                if (device.ProModeFlg)
                {
                    select = true;//OK
                }
                else
                {
                    // Any one of the six navigation flags is enough. Outside pro mode, all six
                    // being false is the only case that fails.
                    if (device.NavigationIpSetting ||
                        device.NavigationAdminUser ||
                        device.NavigationDownload ||
                        device.NavigationUpload ||
                        device.NavigationFirmVerUp ||
                        device.NavigationInitialize)
                    {
                        select = true;//OK
                    }
                    else
                    {
                        //いずれも選択がなければエラー表示
                        MsgSelectOneFunc();
                        //↓プルダウン選択（最初)に戻ります。
                        IsFirstSelect = true;
                        // Setting IsFirstSelect true above shows the page whose flags just failed.
                        // The other flags are then cleared, and these false assignments leave
                        // TargetVM untouched.
                        IsLoginSelect = false;
                        IsTransInfoSelect = false;
                        IsSavePathSelect = false;
                        IsGeneralSelect = false;
                        IsVersionSelect = false;

                    }
                }
            }
            #endregion
            // True in pro mode or when a navigation flag is set. False when the entry is null or
            // no function is chosen.
            return select;
        }
        /// <summary>設定ﾁｪｯｸ</summary>
        private bool CheckOptionValue()
        {
            #region VMの取得
            //【号数採番】
            var viewmodel = (OptionNumberCatchViewModel)TargetVmList[OptionViewModelItem.NumberCatch];
            #endregion
            if (viewmodel != null)//nullだと設定していない場合となります。
            {
                //設定ﾁｪｯｸ
                if (!viewmodel.CheckOptionValue())
                {
                    //エラー通知（共通メッセージ)
                    GenerateAdminConsoleEvent(CMN_MSG_ID.MSGID_1120);
                    return false;
                }
            }
            return true;
        }
        /// <summary>機能選択エラー表示</summary>
        private void MsgSelectOneFunc()
        {
            // Uses the theme from SetItemData plus the error title and message captions from
            // WordModel, with a single OK button and an exclamation icon.
            MessageBoxManager msgDialog = new MessageBoxManager();
            msgDialog.ThemeType = _themeLorD;
            msgDialog.WindowTitle = WordModel.MessageTitleError;
            msgDialog.TextMessage = WordModel.MessageSelectOneFunc;
            msgDialog.MsgBoxButton = MessageBoxButton.OK;
            msgDialog.MsgBoxImage = MessageBoxImage.Exclamation;
            msgDialog.OpenMessageBox();
        }
        #endregion
        #region 単語クラス
        /// <summary>画面単語クラス</summary>
        public class WordModel_OptionMainView
        {
            #region プロパティ
            /// <summary>
            /// Captions for the menu entries and the error dialog. These are plain properties,
            /// refreshed together by SetWord and signaled through the owner's WordModel
            /// notification.
            /// </summary>
            public string LviLoginInfo { get; set; }
            public string LviFirstInfo { get; set; }
            public string LviConnectInfo { get; set; }
            public string LviSavePathInfo { get; set; }
            public string LviGeneralInfo { get; set; }
            public string LviVersionInfo { get; set; }
            public string LviNumberCatchInfo { get; set; }
            public string BtnOk { get; set; }
            public string MessageTitleError { get; set; }
            public string MessageSelectOneFunc { get; set; }
            public string SaveSettingTooltip { get; set; }
            #endregion
            /// <summary>共通通知から単語をセットする</summary>
            public void SetWord()
            {
                // Each string is fetched by WORD.ID from the shared wording instance, so a
                // repeated call picks up whatever that source returns at the time.
                LviLoginInfo = SharedInstance.Wording.GetWord(WORD.ID.WO_11140_019);
                LviFirstInfo = SharedInstance.Wording.GetWord(WORD.ID.WO_13040_001);
                LviConnectInfo = SharedInstance.Wording.GetWord(WORD.ID.WO_13200_003);
                LviSavePathInfo = SharedInstance.Wording.GetWord(WORD.ID.WO_13200_016);
                LviGeneralInfo = SharedInstance.Wording.GetWord(WORD.ID.WO_13200_019);
                LviVersionInfo = SharedInstance.Wording.GetWord(WORD.ID.WO_13200_035);
                LviNumberCatchInfo = SharedInstance.Wording.GetWord(WORD.ID.WO_5012_1);
                BtnOk = SharedInstance.Wording.GetWord(WORD.ID.WO_11140_001);
                MessageTitleError = SharedInstance.Wording.GetWord(WORD.ID.WO_11130_050);
                MessageSelectOneFunc = SharedInstance.Wording.GetWord(WORD.ID.WO_13200_028);
                SaveSettingTooltip = SharedInstance.Wording.GetWord(WORD.ID.WO_13200_029);
            }
        }
        #endregion
    }
}
