/*
 * Holds the state of the admin console's command bar and turns its buttons and filter input into
 * console events. Each command handler only raises one EventCode through
 * GenerateAdminConsoleEvent, so the real work happens in whatever listens to those events, and
 * typing into FilterString raises the filtering event as well. Data arrives through SetItemData,
 * which fills the filter column list, wires the two drop-down menus to their commands and sets the
 * evaluation notice visibility. Sizes and margins are computed once in the constructor from
 * base-class scaling helpers and raise no notification, so they must be in place before a view
 * binds to them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// コマンドバーエリアのViewModelクラス
    /// </summary>
    public class CommandBarViewModel : ViewModelBase
    {
        #region definition
        /// <summary>
        /// 基準縦幅
        /// </summary>
        private const double VIEWHEIGHTBASE = 64.0;

        /// <summary>
        /// ボタンサイズ
        /// </summary>
        private const int BUTTON_SIZE = 50;

        /// <summary>
        /// コンボボックス幅
        /// </summary>
        private const double COMBOWIDTH = 100.0;

        /// <summary>
        /// テキストボックス幅
        /// </summary>
        private const double SEARCH_TXTWIDTH = 140.0;

        #endregion

        /// <summary>
        /// Each command is created in the constructor and wraps a private handler that raises one
        /// event code with no payload; the private setters keep bindings from replacing them.
        /// </summary>
        public DelegateCommand FilteringCommand { get; private set; }
        public DelegateCommand DetectCommand { get; private set; }
        public DelegateCommand IPRangeCommand { get; private set; }        //IPRangeデバイス検索
        public DelegateCommand DeviceAddCommand { get; private set; }
        public DelegateCommand UpdateDevDataCommand { get; private set; }
        public DelegateCommand UpdateJpegCommand { get; private set; }
        public DelegateCommand UserMngCommand { get; private set; }
        public DelegateCommand DeleteDataCommand { get; private set; }
        public DelegateCommand NotificateCommand { get; private set; }

        // 背景色の変更用
        private bool _isColorChange;
        /// <summary>
        /// Raises a notification on every assignment, even when the value is unchanged, like most
        /// setters in this class.
        /// </summary>
        public bool IsColorChange { get { return _isColorChange; } set { _isColorChange = value; RaisePropertyChanged("IsColorChange"); } }

        private WordModel_CommandBarView _wordModel;
        /// <summary>
        /// Plain property without notification; bindings only see a replaced instance after SetWord
        /// raises WordModel.
        /// </summary>
        public WordModel_CommandBarView WordModel { get { return this._wordModel; } set { this._wordModel = value; } }

        private string _selectTitleWord;
        public string SelectTitleWord { get { return _selectTitleWord; } set { _selectTitleWord = value; RaisePropertyChanged("SelectTitleWord"); } }

        private List<ComboItemInfo> _filterColItems;
        /// <summary>
        /// フィルター項目リスト
        /// </summary>
        public List<ComboItemInfo> FilterColItems
        {
            get { return _filterColItems; }
            // A new list raises FilterColItems and then pushes FilterColId through 0 to -1, so two
            // FilterColId notifications follow and the selection always ends at -1 after the list
            // changes, whatever it was before.
            set
            {
                _filterColItems = value;
                RaisePropertyChanged("FilterColItems");
                FilterColId = 0;
                FilterColId = -1;
            }
        }

        private int _filterColId;
        /// <summary>
        /// フィルター項目ID
        /// </summary>
        public int FilterColId
        {
            get { return _filterColId; }
            set
            {
                _filterColId = value;
                RaisePropertyChanged("FilterColId");
            }
        }

        private string _filterString;

        /// <summary>
        /// フィルター文字列
        /// </summary>
        public string FilterString
        { 
            get { return _filterString; }
            // Every assignment, including the empty string set in the constructor, raises the
            // filtering event at once, so filtering follows each text change without
            // FilteringCommand being executed; assigning the same text again raises it again.
            set { _filterString = value; RaisePropertyChanged("FilterString");
                FilteringCommandProcess();
            }
        }

        /// <summary>
        /// カメラ設定fWリセットボタンのIsEnabled値
        /// </summary>
        private bool _isCamSettingRestEnable;
        /// <summary>
        /// Starts true in the constructor; nothing in this class changes it afterwards.
        /// </summary>
        public bool IsCamSettingRestEnable
        {
            get { return _isCamSettingRestEnable; }
            set { _isCamSettingRestEnable = value; RaisePropertyChanged("IsCamSettingRestEnable"); }
        }

        private List<MenuItem> _selectListItemDetectDevice;
        /// <summary>
        /// デバイス検知用ボタン
        /// </summary>
        public List<MenuItem> SelectListItemDetectDevice
        {
            get { return this._selectListItemDetectDevice; }
            set { this._selectListItemDetectDevice = value; RaisePropertyChanged("SelectListItemDetectDevice"); }
        }

        private List<MenuItem> _selectListItemUpdate;
        /// <summary>
        /// データ更新用ボタン
        /// </summary>
        public List<MenuItem> SelectListItemUpdate
        {
            get { return this._selectListItemUpdate; }
            set { this._selectListItemUpdate = value; RaisePropertyChanged("SelectListItemUpdate"); }
        }

        private string _notificateNum;
        /// <summary>
        /// 通知件数
        /// </summary>
        public string NotificateNum
        {
            get { return this._notificateNum; }
            set
            {
                this._notificateNum = value;
                RaisePropertyChanged("NotificateNum");
            }
        }

       

        /// <summary>
        /// AITrend機能改良アップグレード通知の表示状態
        /// </summary>
        private Visibility _visibleForEvaluat;
        /// <summary>
        /// Set only from the CommandBar_EvalutionNotification item in SetItemData; until then it
        /// keeps the default Visibility value, which is Visible.
        /// </summary>
        public Visibility VisibleForEvaluat
        {
            get { return this._visibleForEvaluat; }
            set
            {
                this._visibleForEvaluat = value;
                RaisePropertyChanged("VisibleForEvaluat");
            }
        }
        
        #region 表示調整サイズ
        /// <summary>
        /// ボタンサイズ
        /// </summary>
        public double BtnSize { get; set; }

        /// <summary>
        /// コンボボックス幅
        /// </summary>
        public double ComboWidth { get; set; }

        /// <summary>
        /// テキストボックス幅
        /// </summary>
        public double SearchTxtWidth { get; set; }

        /// <summary>
        /// ボタンのバッヂサイズ
        /// </summary>
        public double BadgeSize { get; set; }
        #endregion

        #region マージン
        /// <summary>
        /// pss管理者用コンソールのタイトル（ビジネス対応完了）
        /// </summary>
        public Thickness Margin_TitleWord { get; set; }

        /// <summary>
        /// 「設定タイトル」、「カスタム」、「COUNT」（ビジネス対応完了）
        /// </summary>
        public Thickness Margin_FilterCtrl { get; set; }

        /// <summary>
        /// 通知テーブル
        /// </summary>
        public Thickness Margin_Notificate { get; set; }

        /// <summary>
        /// 通知バッヂ
        /// </summary>
        public Thickness Margin_NotificateBadge { get; set; }

        /// <summary>
        /// 通知アイコン
        /// </summary>
        public Thickness Margin_NotificateIcon { get; set; }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommandBarViewModel()
        {
            WordModel = new WordModel_CommandBarView();
            SelectTitleWord = string.Empty;
            // Widths are scaled by CalculationWidthScalingRatio from the base class: for example a
            // ratio of 1.5 gives a search box of 140 × 1.5 = 210 and a combo box of 150.
            SearchTxtWidth = SEARCH_TXTWIDTH * CalculationWidthScalingRatio();
            ComboWidth = COMBOWIDTH * CalculationWidthScalingRatio();
            this.SelectListItemDetectDevice = new List<MenuItem>();
            this.SelectListItemUpdate = new List<MenuItem>();

            // Assigning FilterString here already calls FilteringCommandProcess, so one filtering
            // event is raised during construction, before the commands below exist.
            this.FilterString = string.Empty;
            IsCamSettingRestEnable = true;

            //コマンド生成
            FilteringCommand = new DelegateCommand(FilteringCommandProcess);
            DetectCommand = new DelegateCommand(DetectCommandProcess);
            IPRangeCommand = new DelegateCommand(IPRangeCommandProcess);
            DeviceAddCommand = new DelegateCommand(DeviceAddCommandProcess);
            UpdateDevDataCommand = new DelegateCommand(UpdateDevDataCommandProcess);
            UpdateJpegCommand = new DelegateCommand(UpdateJpegCommandProcess);
            UserMngCommand = new DelegateCommand(UserMngCommandProcess);
            DeleteDataCommand = new DelegateCommand(DeleteDataCommandProcess);
            NotificateCommand = new DelegateCommand(NotificateCommandProcess);

            // SetWord has to run after this assignment, since it fills the texts of whatever
            // WordModel currently holds; BtnSize then uses the same ratio as the widths, so 50 ×
            // 1.5 gives 75.
            WordModel = new WordModel_CommandBarView();
            SetWord();
            BtnSize = BUTTON_SIZE * CalculationWidthScalingRatio();

            //基準縦幅の設定
            SetViewHeight(VIEWHEIGHTBASE);

            NotificateNum = string.Empty;

            //マージン設定
            SetMargin();

            return;
        }

        /// <summary>
        /// ワードを設定する
        /// </summary>
        public override void SetWord()
        {
            // Re-reads every text from the wording source and then raises WordModel once, because
            // the individual text properties of the word class do not notify.
            WordModel.SetWord();

            RaisePropertyChanged("WordModel");
        }

        /// <summary>
        /// View⇔ViewModel間のデータのやり取りを行う
        /// </summary>
        /// <param name="itemDataList"></param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Entries are handled in list order, so a later entry with the same ItemID overwrites
            // an earlier one; each Value is cast directly, so a value of the wrong type throws
            // InvalidCastException.
            foreach (var item in itemDataList)
            {
                switch (item.ItemID)
                {
                    case ViewItemID.Category_FilterList:
                        FilterColItems = (List<ComboItemInfo>)item.Value;
                        break;
                    case ViewItemID.CommandBar_DetectDevice:
                        // The menu list must hold at least two items: the first runs DetectCommand
                        // and the second IPRangeCommand; with fewer items the index access throws
                        // ArgumentOutOfRangeException, and any further items keep whatever Command
                        // they already had.
                        List<MenuItem> _selectListItem = (List<MenuItem>)item.Value;
                        _selectListItem[0].Command = DetectCommand;
                        _selectListItem[1].Command = IPRangeCommand;
                        SelectListItemDetectDevice = _selectListItem;
                        break;
                    case ViewItemID.CommandBar_UpdateDeviceData:
                        // Same layout as the detect menu: item 0 gets UpdateDevDataCommand and
                        // item 1 gets UpdateJpegCommand.
                        List<MenuItem> _selectListItem2 = (List<MenuItem>)item.Value;
                        _selectListItem2[0].Command = UpdateDevDataCommand;
                        _selectListItem2[1].Command = UpdateJpegCommand;
                        SelectListItemUpdate = _selectListItem2;
                        break;
                    case ViewItemID.CommandBar_EvalutionNotification:
                        VisibleForEvaluat = (Visibility)item.Value;
                        break;

                    default:
                        //同期処理のため何もしない
                        break;
                }
            }
        }

        /// <summary>
        /// ViewModelのデータを提供する
        /// </summary>
        /// <returns></returns>
        public override List<ViewItemData> GetItemData()
        {
            // Nothing flows back from the command bar; each call returns a new empty list.
            List<ViewItemData> itemList = new List<ViewItemData>();
            return (itemList);
        }
        #region 各コマンド
        /// <summary>
        /// フィルタ実行
        /// </summary>
        private void FilteringCommandProcess()
        {
            // Reached both from FilteringCommand and from every FilterString assignment.
            GenerateAdminConsoleEvent(EventCode.CommandBar_FilteringCommandProcess);
            return;
        }

        /// <summary>
        /// デバイス検索
        /// </summary>
        private void DetectCommandProcess()
        {
            GenerateAdminConsoleEvent(EventCode.CommandBar_DetectCommandProcess);
            return;
        }

        /// <summary>
        /// IPRangeデバイス検索
        /// </summary>
        private void IPRangeCommandProcess()
        {
            // Reached from the second item of the detect drop-down menu wired in SetItemData.
            GenerateAdminConsoleEvent(EventCode.CommandBar_IPRangeCommandProcess);
            return;
        }

        /// <summary>
        /// カメラ登録
        /// </summary>
        private void DeviceAddCommandProcess()
        {
            GenerateAdminConsoleEvent(EventCode.CommandBar_DeviceAddCommandProcess);
            return;
        }

        /// <summary>
        /// カメライメージ・映像情報取得
        /// </summary>
        private void UpdateDevDataCommandProcess()
        {
            // This handler and the JPEG handler below are reached from the update drop-down items
            // wired in SetItemData, not from fixed buttons.
            GenerateAdminConsoleEvent(EventCode.CommandBar_UpdateDevDataCommandProcess);
            return;
        }

        /// <summary>
        /// jpegイメージ再取得
        /// </summary>
        private void UpdateJpegCommandProcess()
        {
            GenerateAdminConsoleEvent(EventCode.CommandBar_UpdateJpegCommandProcess);

            return;
        }

        /// <summary>
        /// ユーザ管理
        /// </summary>
        private void UserMngCommandProcess()
        {
            GenerateAdminConsoleEvent(EventCode.CommandBar_UserMngCommandProcess);
            return;
        }

        /// <summary>
        /// デバイス削除
        /// </summary>
        private void DeleteDataCommandProcess()
        {
            GenerateAdminConsoleEvent(EventCode.CommandBar_DeleteDataCommandProcess);
            return;
        }

        /// <summary>
        /// 通知機能
        /// </summary>
        private void NotificateCommandProcess()
        {
            GenerateAdminConsoleEvent(EventCode.CommandBar_NotificateCommandProcess);

            return;
        }
        #endregion

        /// <summary>
        /// サイズ設定
        /// </summary>
        public void SetMargin()
        {
            // Thickness takes left, top, right, bottom, and the Margin…px values come from the
            // base class; these properties raise no notification, so bindings do not see a later
            // call to SetMargin unless they re-read the properties.
            Margin_TitleWord = new Thickness(Margin12pxW, Margin2pxH, 0, 0);
            Margin_FilterCtrl = new Thickness(Margin13pxW, Margin2pxH, Margin80pxW, 0);
            Margin_Notificate = new Thickness(Margin10pxW, 0, 0, 0);
            Margin_NotificateBadge = new Thickness(0, Margin10pxH, Margin10pxW, 0);
            Margin_NotificateIcon = new Thickness(Margin10pxW, Margin10pxH, Margin10pxW, Margin10pxH);
        }

        /// <summary>
        /// Holds the tooltip and label texts of the command bar; its properties stay null until
        /// SetWord runs.
        /// </summary>
        public class WordModel_CommandBarView
        {
            /// <summary>
            /// フィルター条件検索表示訳
            /// </summary>
            public string SearchFilter { get; set; }

            /// <summary>
            /// デバイス検索
            /// </summary>
            public string DetectTip { get; set; }

            /// <summary>
            /// デバイス登録
            /// </summary>
            public string AddTip { get; set; }

            /// <summary>
            /// データ更新
            /// </summary>
            public string UpdateTip { get; set; }

            /// <summary>
            /// ユーザ登録
            /// </summary>
            public string UserTip { get; set; }

            /// <summary>
            /// デバイス削除
            /// </summary>
            public string DeleteTip { get; set; }

            /// <summary>
            /// 通知
            /// </summary>
            public string NotifyTip { get; set; }

            /// <summary>
            /// ワード設定
            /// </summary>
            public void SetWord()
            {
                // Each text is looked up by a fixed numeric word ID in the shared wording table,
                // so calling SetWord again picks up whatever that table returns at the time.
                SearchFilter = SharedInstance.Wording.GetWord(11140009);
                DetectTip = SharedInstance.Wording.GetWord(13050023);
                AddTip = SharedInstance.Wording.GetWord(13050024);
                UpdateTip = SharedInstance.Wording.GetWord(13050025);
                UserTip = SharedInstance.Wording.GetWord(13050026);
                DeleteTip = SharedInstance.Wording.GetWord(13050027);
                NotifyTip = SharedInstance.Wording.GetWord(13050028);
            }
        }
    }
}
