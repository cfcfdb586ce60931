/*
 * Drives the extension setting pane for the edge container, where six radio options (user set,
 * install, specific setting, setting, key entry, uninstall) each own a panel. Clearing one
 * option's flag shows the panel of whichever flag is still true and raises an event so the message
 * area text changes. Data arrives through SetItemData as ViewItemData entries keyed by ID, and
 * leaves through GetItemData as the chosen option's value plus an eThreadCamIotSetType mode. The
 * start button is enabled only when the device-list flag given to CtrlBtnStart and the file-path
 * check both hold. MPR ID and key number edits are validated and, unless a load has cleared
 * _isInputMode, pushed to the device list as column/value events. The key number shown comes from
 * two lookups: support data by key-entry selection ID, then app info by ExtKind.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using System;
using System.Collections.Generic;
using System.Windows;
using static Lorvolin.Bus.AdminConsole.AcCommon.SystemAdmin.Define;
using eThreadCamIotSetType = Lorvolin.Bus.AdminConsole.AcRecCamCtrl.DeviceCtrl.eThreadCamIotSetType;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// エクステンション設定ービューモデルクラス
    /// </summary>
    public class ExtEdgeContainerViewModel : ViewModelBase
    {
        /// <summary>
        /// Base width and height handed to SetViewWidth and SetViewHeight; the card height and icon
        /// size below are instead multiplied by CalculationHeightScalingRatio.
        /// </summary>
        private const int VIEWWIDTHBASE = 320;
        private const int VIEWHEIGHTBASE = 770;
        private const int EXTCARDHEIGHTMAX = 220;
        private const int ICON_SIZE = 24;

        #region Privateメンバー定義

        /// <summary>
        /// True while a change comes from the user; loads set it false around an assignment so
        /// validation does not echo the loaded value back to the device list.
        /// </summary>
        private bool _isInputMode = true;                               // 入力モード
        /// <summary>
        /// Forced answer for IsCommonDisp, where null means derive it from the selected option;
        /// because it starts false, IsCommonDisp returns false until SetCommonDisp is called.
        /// </summary>
        private bool? _isCommonDisp = false;
        /// <summary>
        /// Start-button permission stored by CtrlBtnStart and combined with the file-path check in
        /// CheckStartBtnEnable.
        /// </summary>
        private bool _isEnableStartBtnByList;                           // 機器一覧から操作可否フラグ
        /// <summary>
        /// Keyed by the key-entry selection ID; each entry's ExtKind is then the key into
        /// _devAppInfoDic.
        /// </summary>
        private Dictionary<int, ExtAppSupportData> _supportDataDic;     // 対応保守データ
        /// <summary>
        /// Keyed by ExtKind and rebuilt by SetDevAppInfoDic, which keeps the first entry for a
        /// repeated kind.
        /// </summary>
        private Dictionary<string, ExtensionAppInfo> _devAppInfoDic;    // エクステンションアプリ情報

        private double _extCardHeight;
        private ExtSoftwareDispWord _extSoftDispWord;
        private ExtSoftwareDevData _extSoftDevData;
        private string _appMprId;
        private bool _appMprIdEnable;
        private Visibility _appMprIdVisible;
        private Visibility _appRamErrorMessageVisible;
        private WordModel_ExtensionEditView _wordModel;
        private Visibility _RbVisibleByJapan;
        private double _tipMsgIconSize;
        #endregion

        #region プロパティ定義
        /// <summary>
        /// Filled from the EXT_SEND_ONVIF_DEVICEID item in SetItemData; nothing else in this class
        /// writes it.
        /// </summary>
        public int SelectDevId { get; private set; }
        /// <summary>
        /// 開始ボタンのコマンド
        /// </summary>
        public DelegateCommand StartCommand { get; private set; }
        /// <summary>
        /// インストールファイル選択ボタンのコマンド
        /// </summary>
        public DelegateCommand InstallFileSelectCommand { get; private set; }
        /// <summary>
        /// 機器固有情報設定ファイル選択ボタンのコマンド
        /// </summary>
        public DelegateCommand SpecificSettingFileSelectCommand { get; private set; }
        /// <summary>
        /// Set once in the constructor as EXTCARDHEIGHTMAX scaled by the height ratio.
        /// </summary>
        public double ExtCardHeight
        {
            get { return _extCardHeight; }
            set
            {
                _extCardHeight = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// エクステンション詳細情報用表示文言
        /// </summary>
        public ExtSoftwareDispWord ExtSoftDispWord
        {
            get { return _extSoftDispWord; }
            set
            {
                _extSoftDispWord = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// エクステンション詳細情報データ
        /// </summary>
        public ExtSoftwareDevData ExtSoftDevData
        {
            get { return _extSoftDevData; }
            set
            {
                _extSoftDevData = value;
                RaisePropertyChanged();
                // Recomputes MPR ID versus RAM error visibility on every assignment, so a new
                // device's RAM text takes effect as soon as SetItemData loads it.
                ChangeMprIdVisibility();
            }
        }
        /// <summary>
        /// MPR ID
        /// </summary>
        public string AppMprId
        {
            get { return _appMprId; }
            set
            {
                _appMprId = value;
                // Validation runs before the change notice, so the error state is already set when
                // the view reads the new value.
                AppMprIdValidate();
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// MPR ID 有効
        /// </summary>
        public bool AppMprIdEnable
        {
            get { return _appMprIdEnable; }
            set
            {
                _appMprIdEnable = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// MPR IDの可視状態
        /// </summary>
        public Visibility AppMprIdVisible
        {
            get { return _appMprIdVisible; }
            set
            {
                _appMprIdVisible = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// RAMにエラー文字列表示の可視状態
        /// </summary>
        public Visibility AppRamErrorMessageVisible
        {
            get { return _appRamErrorMessageVisible; }
            set
            {
                _appRamErrorMessageVisible = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// 開始ボタンの実行可能／不可状態
        /// </summary>
        private bool _isEnableStartBtn { get; set; }
        /// <summary>
        /// Written by CheckStartBtnEnable; it starts false, so the button is off until CtrlBtnStart
        /// or a path setter enables it.
        /// </summary>
        public bool IsEnableStartBtn
        {
            get { return _isEnableStartBtn; }
            set
            {
                _isEnableStartBtn = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// エクステンション設定の語群
        /// </summary>
        public WordModel_ExtensionEditView WordModel
        {
            get { return _wordModel; }
            set
            {
                // This setter raises no change notice, so code that refills the word model raises
                // nameof(WordModel) itself, as SetWord and CtrlBtnStart do.
                _wordModel = value;
            }
        }
        /// <summary>
        /// RB(ユーザセット,インストール等)可視状態
        /// </summary>
        public Visibility RbVisibleByJapan
        {
            get { return _RbVisibleByJapan; }
            set
            {
                _RbVisibleByJapan = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// MPR ID の入力制限情報
        /// </summary>
        public InputLimitSettings ExtMprId_InputLimit { get; set; }
        /// <summary>
        /// KeyNumberの入力制限情報
        /// </summary>
        public InputLimitSettings ExtKeyNumber_InputLimit { get; set; }

        /// <summary>
        /// Radio Button
        /// </summary>
        private bool _selectUseSet { get; set; }
        public bool SelectUseSet
        {
            get { return _selectUseSet; }
            set
            {
                // Acts only on a real change, as do the other option setters, so assigning the
                // current value again neither reruns ViewDispUpdate nor raises a notice.
                if (_selectUseSet != value)
                {
                    _selectUseSet = value;
                    // ViewDispUpdate does work only when value is false, that is when this option
                    // is being cleared; checking an option does nothing there by itself.
                    ViewDispUpdate(value);
                    RaisePropertyChanged();
                }
            }
        }
        public double TipMsgIconSize
        {
            get { return _tipMsgIconSize; }
            set
            {
                _tipMsgIconSize = value;
                RaisePropertyChanged();;
            }
        }
        /// <summary>
        /// ユーザーセットパネル表示状態
        /// </summary>
        private Visibility _pnlUseSetVisible { get; set; }
        public Visibility PnlUseSetVisible
        {
            get { return _pnlUseSetVisible; }
            set
            {
                _pnlUseSetVisible = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// ユーザーセット選択ID
        /// </summary>
        private int _useSetSelectId { get; set; }
        public int UseSetSelectId
        {
            get { return _useSetSelectId; }
            set
            {
                // Holds a word ID rather than a list index: the use-set combo items use word IDs
                // as values, and GetItemData compares this against ExtUserSetxlblUserSet.
                _useSetSelectId = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// ユーザーセットコンボボックスアイテム
        /// </summary>
        private List<ComboItemInfo> _useSetSelectItem { get; set; }
        public List<ComboItemInfo> UseSetSelectItem
        {
            get { return _useSetSelectItem; }
            set
            {
                _useSetSelectItem = value;
                RaisePropertyChanged();
            }
        }


        /// <summary>
        /// Radio Button
        /// </summary>
        private bool _selectInstall { get; set; }
        public bool SelectInstall
        {
            get { return _selectInstall; }
            set
            {
                if (_selectInstall != value)
                {
                    _selectInstall = value;
                    ViewDispUpdate(value);
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// インストールパネル表示状態
        /// </summary>
        private Visibility _pnlInstallVisible { get; set; }
        public Visibility PnlInstallVisible
        {
            get { return _pnlInstallVisible; }
            set
            {
                _pnlInstallVisible = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// インストール選択ファイルパス
        /// </summary>
        string _installSelectFilePath;
        public string InstallSelectFilePath
        {
            get { return _installSelectFilePath; }
            set
            {
                _installSelectFilePath = value;
                RaisePropertyChanged();
                // 開始操作可否         
                if (SelectInstall)
                {
                    // インストール時の制御
                    CheckStartBtnEnable(!string.IsNullOrEmpty(InstallSelectFilePath));
                }
            }
        }

        /// <summary>
        /// Radio Button
        /// </summary>
        private bool _selectSpecificSetting { get; set; }
        public bool SelectSpecificSetting
        {
            get { return _selectSpecificSetting; }
            set
            {
                if (_selectSpecificSetting != value)
                {
                    _selectSpecificSetting = value;
                    ViewDispUpdate(value);
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// 機器固有情報設定配置パネル表示状態
        /// </summary>
        private Visibility _pnlSpecificSettingVisible { get; set; }
        public Visibility PnlSpecificSettingVisible
        {
            get { return _pnlSpecificSettingVisible; }
            set
            {
                _pnlSpecificSettingVisible = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// 機器固有情報ファイル選択ファイルパス
        /// </summary>
        string _SpecificSettingSelectFilePath;
        public string SpecificSettingSelectFilePath
        {
            get { return _SpecificSettingSelectFilePath; }
            set
            {
                _SpecificSettingSelectFilePath = value;
                RaisePropertyChanged();

                // Same rule as the install path, applied only while specific setting is selected.
                if (SelectSpecificSetting)
                {
                    CheckStartBtnEnable(!string.IsNullOrEmpty(SpecificSettingSelectFilePath));
                }
            }
        }

        /// <summary>
        /// Radio Button
        /// </summary>
        private bool _selectSetting { get; set; }
        public bool SelectSetting
        {
            get { return _selectSetting; }
            set
            {
                if (_selectSetting != value)
                {
                    _selectSetting = value;
                    ViewDispUpdate(value);
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// 設定選択パネル表示状態
        /// </summary>
        private Visibility _pnlSettingVisible { get; set; }
        public Visibility PnlSettingVisible
        {
            get { return _pnlSettingVisible; }
            set
            {
                _pnlSettingVisible = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// 選択ID
        /// </summary>
        private int _settingSelectId { get; set; }
        /// <summary>
        /// Sent back unchanged by GetItemData under EXT_CMBxSETTING_SELECTED_INDEX when setting is
        /// selected; SetItemData assigns it without checking it against SettingSelectItem.
        /// </summary>
        public int SettingSelectId
        {
            get { return _settingSelectId; }
            set
            {
                _settingSelectId = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// 設定選択コンボボックスアイテム
        /// </summary>
        private List<ComboItemInfo> _settingSelectItem { get; set; }
        public List<ComboItemInfo> SettingSelectItem
        {
            get { return _settingSelectItem; }
            set
            {
                _settingSelectItem = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Radio Button
        /// </summary>
        private bool _selectKeyEntry { get; set; }
        public bool SelectKeyEntry
        {
            get { return _selectKeyEntry; }
            set
            {
                if (_selectKeyEntry != value)
                {
                    _selectKeyEntry = value;
                    ViewDispUpdate(value);
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// キーエントリーパネル表示状態
        /// </summary>
        private Visibility _pnlKeyEntryVisible { get; set; }
        public Visibility PnlKeyEntryVisible
        {
            get { return _pnlKeyEntryVisible; }
            set
            {
                _pnlKeyEntryVisible = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// キーエントリー選択ID
        /// </summary>
        private int _keyEntrySelectId { get; set; }
        public int KeyEntrySelectId
        {
            get { return _keyEntrySelectId; }
            set
            {
                // Only a real change calls ReloacteScroll; the notice and the key number refresh
                // below run on every assignment, even when the value is the same.
                if (_keyEntrySelectId != value)
                {
                    _keyEntrySelectId = value;
                    ReloacteScroll();
                }
                else
                {
                    _keyEntrySelectId = value;
                }
                RaisePropertyChanged();

                // Rereads the dictionaries for the new selection; it returns early unless key
                // entry is selected and both dictionaries hold data.
                UpdateKeyNumberDisp();
            }
        }

        /// <summary>
        /// キーエントリー選択コンボボックスアイテム
        /// </summary>
        private List<ComboItemInfo> _KeyEntrySelectItem { get; set; }
        public List<ComboItemInfo> KeyEntrySelectItem
        {
            get { return _KeyEntrySelectItem; }
            set
            {
                _KeyEntrySelectItem = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// キーナンバー項目名
        /// </summary>
        private string _selectKeyNumColName { get; set; }

        /// <summary>
        /// キーナンバー編集可否
        /// </summary>
        private bool _isEnableKeyNumber { get; set; }
        public bool IsEnableKeyNumber
        {
            get { return _isEnableKeyNumber; }
            set
            {
                _isEnableKeyNumber = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// キーナンバー表示
        /// </summary>
        private string _keyNumber { get; set; }
        public string KeyNumber
        {
            get { return _keyNumber; }
            set
            {
                _keyNumber = value;
                // Validation runs on every assignment, including programmatic ones from
                // SetKeyNumber, so error marks stay current for loaded values too.
                KeyNumberValidate();
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Radio Button
        /// </summary>
        private bool _selectUnInstall { get; set; }
        public bool SelectUnInstall
        {
            get { return _selectUnInstall; }
            set
            {
                if (_selectUnInstall != value)
                {
                    _selectUnInstall = value;
                    ViewDispUpdate(value);
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// アンインストールパネル表示状態
        /// </summary>
        private Visibility _pnlUnInstallVisible { get; set; }
        public Visibility PnlUnInstallVisible
        {
            get { return _pnlUnInstallVisible; }
            set
            {
                _pnlUnInstallVisible = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// RadioButtonのマージン
        /// </summary>
        public Thickness Margin_rb { get; set; }
        /// <summary>
        /// pnlBaseLayerのマージン
        /// </summary>
        public Thickness Margin_pnlBaseLayer { get; set; }
        /// <summary>
        /// Cardのマージン
        /// </summary>
        public Thickness Margin_card { get; set; }
        /// <summary>
        /// RB Cardのマージン
        /// </summary>
        public Thickness Margin_rbCard { get; set; }
        /// <summary>
        /// ExtensionSoftDesc Cardのマージン
        /// </summary>
        public Thickness Margin_extSoftDevCard { get; set; }
        /// <summary>
        /// InnerCardのマージン
        /// </summary>
        public Thickness Margin_InnerCard { get; set; }
        /// <summary>
        /// splitterのマージン
        /// </summary>
        public Thickness Margin_grdSplitter { get; set; }
        /// <summary>
        /// txtMprIdのマージン
        /// </summary>
        public Thickness Margin_txtMprId { get; set; }
        /// <summary>
        /// lblExtDescのマージン
        /// </summary>
        public Thickness Margin_lblExtDesc { get; set; }
        /// <summary>
        /// txtDescのマージン
        /// </summary>
        public Thickness Margin_txtDesc { get; set; }
        /// <summary>
        /// txtKeyNumberのマージン
        /// </summary>
        public Thickness Margin_txtKeyNumber { get; set; }
        /// <summary>
        /// RAM容量エラーメッセージのマージン
        /// </summary>
        public Thickness Margin_lblRamErrorMsg { get; set; }
        /// <summary>
        /// ファイル選択ボタン周辺のマージン
        /// </summary>
        public Thickness Margin_selectFolder { get; set; }
        /// <summary>
        /// 選択ブロックのマージン
        /// </summary>
        public Thickness Margin_common { get; set; }
        /// <summary>
        /// ToolTipのマージン
        /// </summary>
        public Thickness Margin_ToolTip { get; set; }
        #endregion

        #region コンストラクタ
        public ExtEdgeContainerViewModel()
        {
            _isInputMode = true;
            _isCommonDisp = false;
            // Start empty, so UpdateKeyNumberDisp returns early until SetItemData supplies data.
            _supportDataDic = new Dictionary<int, ExtAppSupportData>();
            _devAppInfoDic = new Dictionary<string, ExtensionAppInfo>();

            // MPR IDの制限値取得
            ExtMprId_InputLimit = Utility.CreateInputLimit(10389);

            // KeyNumberの制限値取得
            ExtKeyNumber_InputLimit = Utility.CreateInputLimit(10392);

            // WordModel has to exist before SetWord writes into it. SetWord runs before any option
            // is selected, so GetWord falls through to its defaults: the plain start text and the
            // user-set tooltip.
            WordModel = new WordModel_ExtensionEditView();
            SetWord();

            // ボタン初期化 
            StartCommand = new DelegateCommand(StartCommandProcess);
            InstallFileSelectCommand = new DelegateCommand(InstallFileSelectCommandProcess);
            SpecificSettingFileSelectCommand = new DelegateCommand(SpecificSettingFileSelectCommandProcess);

            // 各種パネル高さ、幅初期化 
            ExtCardHeight = EXTCARDHEIGHTMAX * CalculationHeightScalingRatio();

            // ID直接入力不可時の文言、ID表示状態初期化
            AppMprIdVisible = Visibility.Visible;
            // The MPR ID starts shown and the RAM error hidden; ChangeMprIdVisibility swaps them
            // when device data arrives.
            AppRamErrorMessageVisible = Visibility.Collapsed;

            // RB初期設定
            SelectUseSet = true;
            // SelectUseSet = true just above calls ViewDispUpdate(true), which changes nothing, so
            // these lines set the starting panels: user set visible and the rest collapsed.
            PnlUseSetVisible = Visibility.Visible;
            PnlInstallVisible = Visibility.Collapsed;
            PnlSpecificSettingVisible = Visibility.Collapsed;
            PnlSettingVisible = Visibility.Collapsed;
            PnlKeyEntryVisible = Visibility.Collapsed;
            PnlUnInstallVisible = Visibility.Collapsed;

            // 日本仕様以外、Extension InstallとSpecific Settingを非表示にする
            RbVisibleByJapan = SharedInstance.CountryDestinationType == CountryDestinationTypes.Japan ? Visibility.Visible : Visibility.Collapsed;
            // ユーザーセット選択の初期値、アイコンのサイズ
            UseSetSelectId = (int)MainController.WordIds.ExtUserSetxlblUserSet;
            // Scaled like ExtCardHeight; with a ratio of 1.5, ICON_SIZE 24 becomes 36 and the card
            // height 220 becomes 330.
            TipMsgIconSize = ICON_SIZE * CalculationHeightScalingRatio();
            // パネルのサイズ
            SetViewWidth(VIEWWIDTHBASE);
            SetViewHeight(VIEWHEIGHTBASE);

            // The margin properties raise no change notice, so a later call to SetMargin does not
            // by itself refresh margins a view has already read.
            SetMargin();
        }
        #endregion

        #region Publicメソッド
        /// <summary>
        /// Text属性に使用する文字列を修正し、プロパティに入れなおす
        /// </summary>
        public override void SetWord()
        {
            // GetWord is passed so the start button text and tooltip follow the current option.
            WordModel.SetWord(GetWord);
            SetExtSoftDispWord();
            // Item values are word IDs, so UseSetSelectId, which starts at ExtUserSetxlblUserSet,
            // matches the first item.
            UseSetSelectItem = new List<ComboItemInfo>() { new ComboItemInfo((int)MainController.WordIds.ExtUserSetxlblUserSet, SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtUserSetxlblUserSet))
                                                            , new ComboItemInfo((int)MainController.WordIds.ExtUserSetInitializeRegCond, SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtUserSetInitializeRegCond)) };
            // Needed because neither the WordModel setter nor the word model's own properties
            // raise change notices.
            RaisePropertyChanged(nameof(WordModel));
        }

        /// <summary>
        /// 選択語群取得
        /// </summary>
        /// <param name="isStart"></param>
        /// <returns></returns>
        private MainController.WordIds GetWord(bool isStart)
        {
            // Options are tested in a fixed order and the first true one decides; isStart true
            // asks for the button text and false for its tooltip. Only setting and key entry
            // switch the button text to confirm-view wording; the others use BtnStartText.
            if (SelectUseSet)
            {
                if (isStart)
                {
                    return MainController.WordIds.BtnStartText;
                }
                return MainController.WordIds.ExtEdgeContainerBtnStartUserSetToolTip;
            }
            if (SelectInstall)
            {
                if (isStart)
                {
                    return MainController.WordIds.BtnStartText;
                }
                return MainController.WordIds.ExtEdgeContainerBtnStartInstallToolTip;
            }
            if (SelectSpecificSetting)
            {
                if (isStart)
                {
                    return MainController.WordIds.BtnStartText;
                }
                return MainController.WordIds.ExtEdgeContainerBtnStartSpecificSettingToolTip;
            }
            if (SelectSetting)
            {
                if (isStart)
                {
                    return MainController.WordIds.BtnToSettingConfirmViewText;
                }
                return MainController.WordIds.ExtEdgeContainerBtnStartSettingToolTip;
            }
            if (SelectKeyEntry)
            {
                if (isStart)
                {
                    return MainController.WordIds.BtnToConfirmViewText;
                }
                return MainController.WordIds.ExtEdgeContainerBtnStartKeyEntryToolTip;
            }
            if(SelectUnInstall)
            {
                if (isStart)
                {
                    return MainController.WordIds.BtnStartText;
                }
                return MainController.WordIds.ExtEdgeContainerBtnStartUninstallToolTip;
            }

            // With no option selected the result matches user set.
            if (isStart)
            {
                return MainController.WordIds.BtnStartText;
            }
            return MainController.WordIds.ExtEdgeContainerBtnStartUserSetToolTip;
        }

        /// <summary>
        /// ビューに設定する情報
        /// </summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // A null list changes nothing.
            if (itemDataList == null)
            {
                return;
            }

            // Set when device detail data arrives; the key number refresh waits until after the
            // loop so it sees dictionaries and a selection that come later in the same list.
            bool isInputKeyNumber = false;  // キーナンバー入力状態
            foreach (ViewItemData viewItem in itemDataList)
            {
                switch (viewItem.ItemID)
                {
                    // ExtensionSoftDesc
                    case ID.EXT_EXTSOFTxDESC:
                        ExtSoftDevData = (ExtSoftwareDevData)viewItem.Value;
                        isInputKeyNumber = true;
                        break;

                    // MPR ID
                    case ID.EXT_MPRIDxTEXTBOX:
                        // Clearing _isInputMode makes AppMprIdValidate skip the device-list
                        // update, so a loaded MPR ID is not sent back as a user edit; the format
                        // check still runs.
                        _isInputMode = false;
                        AppMprId = (string)viewItem.Value;
                        _isInputMode = true;
                        break;

                    // MPR IDの入力可否状態
                    case ID.EXT_MPRIDxTEXTBOXxENABLED:
                        AppMprIdEnable = (bool)viewItem.Value;
                        break;

                    // 設定時の制御
                    case ID.EXT_CMBxSETTING_SELECTED_INDEX:
                        SettingSelectId = (int)viewItem.Value;
                        break;
                    // 指令リストをだす
                    case ID.EXT_CMBxSETTING_SETOBJECTS:
                        SettingSelectItem = (List<ComboItemInfo>)viewItem.Value;
                        break;

                    // キーエントリー時の制御
                    case ID.EXT_CMBxKEYENTRY_SELECTED_INDEX:
                        // The setter refreshes the key number at once, using whatever dictionaries
                        // have been loaded at this point in the loop.
                        KeyEntrySelectId = (int)viewItem.Value;
                        break;
                    // 指令リストをだす
                    case ID.EXT_CMBxKEYENTRY_SETOBJECTS:
                        KeyEntrySelectItem = (List<ComboItemInfo>)viewItem.Value;
                        break;

                    // 対応保守データ設定
                    case ID.EXT_SUPPORT_APP_DIC:
                        // The as cast yields null for a value of another type, and
                        // SetSupportAppDic then keeps the old dictionary.
                        SetSupportAppDic(viewItem.Value as Dictionary<int, ExtAppSupportData>);
                        break;

                    // エクステンションアプリ情報設定
                    case ID.EXT_DEV_APPINFOS:
                        // Unlike support data, a null here leaves the app info dictionary empty.
                        SetDevAppInfoDic(viewItem.Value as List<ExtensionAppInfo>);
                        break;
                    case ID.EXT_SEND_ONVIF_DEVICEID:
                        SelectDevId = (int)viewItem.Value;
                        break;
                    // Unknown IDs are ignored.
                    default:
                        break;
                }
            }

            // キーナンバー入力状態時処理
            if (isInputKeyNumber)
            {
                UpdateKeyNumberDisp();
            }
        }

        /// <summary>
        /// 対応保守データセット処理
        /// </summary>
        /// <param name="supportAppDic">対応保守データ</param>
        public void SetSupportAppDic(Dictionary<int, ExtAppSupportData> supportAppDic)
        {
            // Null leaves the previous data in place; a non-null dictionary is stored by
            // reference, so later changes the caller makes to it are seen here.
            if (supportAppDic != null)
            {
                _supportDataDic = supportAppDic;
            }
        }

        /// <summary>
        /// エクステンションアプリ情報設定
        /// </summary>
        /// <param name="extensionAppInfos">エクステンションアプリ情報</param>
        public void SetDevAppInfoDic(List<ExtensionAppInfo> extensionAppInfos)
        {
            // Rebuilt from scratch on each call, so a null or empty list leaves no app info; for a
            // repeated ExtKind the first entry wins, so kinds A, B, A store the first A and B.
            _devAppInfoDic = new Dictionary<string, ExtensionAppInfo>();
            if (extensionAppInfos != null)
            {
                foreach (var data in extensionAppInfos)
                {
                    if (!_devAppInfoDic.ContainsKey(data.ExtKind))
                    {
                        _devAppInfoDic.Add(data.ExtKind, data);
                    }
                }
            }
        }

        /// <summary>
        /// ビューから取得する情報
        /// </summary>
        /// <returns></returns>
        public override List<ViewItemData> GetItemData()
        {
            // Builds at most two items: the selected option's value, then the mode under
            // EXT_CMBxEXTTYPE_SELECTED_INDEX. In the if/else chain below, the first true flag
            // wins.
            List<ViewItemData> itemDataList = new List<ViewItemData>();
            ViewItemData viewItemData;
            eThreadCamIotSetType? settingMode;

            // ユーザーセット
            if (SelectUseSet)
            {
                viewItemData = new ViewItemData();
                viewItemData.ItemID = ID.EXT_INIT_TYPECONDITION_TRUE;
                //ユーザーセット種別/登録条件ユーザーセットの初期化のみの場合False
                viewItemData.Value = Convert.ToInt32(UseSetSelectId == (int)MainController.WordIds.ExtUserSetxlblUserSet);
                // The value is 1 when the user-set entry is chosen and 0 for any other ID, such as
                // the registration-condition reset entry.
                itemDataList.Add(viewItemData);
                settingMode = eThreadCamIotSetType.UserSet;
            }
            // インストール設定
            else if (SelectInstall)
            {
                viewItemData = new ViewItemData();
                viewItemData.ItemID = ID.EXT_INSTALL_TEXTBOX;
                viewItemData.Value = InstallSelectFilePath;
                itemDataList.Add(viewItemData);
                settingMode = eThreadCamIotSetType.Install;
            }
            // 機器固有情報設定
            else if (SelectSpecificSetting)
            {
                viewItemData = new ViewItemData();
                viewItemData.ItemID = ID.EXT_SPECIFIC_SETTING_TEXTBOX;
                viewItemData.Value = SpecificSettingSelectFilePath;
                itemDataList.Add(viewItemData);
                settingMode = eThreadCamIotSetType.SpecificSetting;
            }
            // 設定変更
            else if (SelectSetting)
            {
                viewItemData = new ViewItemData();
                viewItemData.ItemID = ID.EXT_CMBxSETTING_SELECTED_INDEX;
                viewItemData.Value = SettingSelectId;
                itemDataList.Add(viewItemData);
                settingMode = eThreadCamIotSetType.AppSetting;
            }
            else if (SelectKeyEntry)
            {
                // キーエントリー
                viewItemData = new ViewItemData();
                viewItemData.ItemID = ID.EXT_CMBxKEYENTRY_SELECTED_INDEX;
                viewItemData.Value = KeyEntrySelectId;
                itemDataList.Add(viewItemData);
                settingMode = eThreadCamIotSetType.SerialAuth;
            }
            // アンインストール
            else if (SelectUnInstall)
            {
                // Uninstall carries no value of its own; only the mode item is added.
                settingMode = eThreadCamIotSetType.UnInstall;
            }
            else
            {
                // With no option selected the list comes back empty.
                settingMode = null;
            }

            // エクステンション設定種別
            if (settingMode.HasValue)
            {
                viewItemData = new ViewItemData();
                viewItemData.ItemID = ID.EXT_CMBxEXTTYPE_SELECTED_INDEX;
                viewItemData.Value = settingMode.Value;
                itemDataList.Add(viewItemData);
            }

            return itemDataList;
        }

        /// <summary>
        /// キーエントリーのコンボボックスにlistitemを割り当て
        /// </summary>
        /// <param name="comboItem"></param>
        public void SetComboItemData(List<ComboItemInfo> comboItem)
        {
            KeyEntrySelectItem = comboItem;
            int selectedIndex = KeyEntrySelectId;
            // Stepping through -1 and back makes the setter see a real change both times, so
            // notices go out and ReloacteScroll and UpdateKeyNumberDisp run against the new items.
            KeyEntrySelectId = -1;
            KeyEntrySelectId = selectedIndex;

            bool isFindExitItem = false;
            foreach (var item in comboItem)
            {
                if (selectedIndex == item.Value)
                {
                    isFindExitItem = true;
                    break;
                }
            }
            // 存在しないIDならインデックスの先頭を選択する
            if (!isFindExitItem && comboItem.Count > 0)
            {
                // Example: items with values 5 and 7 and a kept ID of 9 select 5; with an empty
                // list the kept ID stays even though no item matches it.
                KeyEntrySelectId = comboItem[0].Value;
            }

        }
        #endregion

        #region Privateメソッド

        /// <summary>
        /// MprId入力時の検証処理
        /// </summary>
        private void AppMprIdValidate()
        {
            // A null value returns without touching the error list, so an earlier error mark
            // stays.
            if (AppMprId == null)
            {
                return;
            }

            // 半角数字、小文字Aからf、大文字Aからf以外は入力不可
            if (!Utility.ExtTextBoxValidate(AppMprId, 16))
            {
                // On failure the text stays in the property but is not sent to the device list.
                AddError(nameof(AppMprId), WordModel.ErrMsg_NoMatchType);
                return;
            }
            RemoveError(nameof(AppMprId));
            // Only user edits reach the device list, and ChangeDataTable also drops empty text, so
            // clearing the box sends nothing.
            if (_isInputMode)
            {
                ChangeDataTable(Define.DataGridColumnName.MprId, AppMprId);
            }
        }

        /// <summary>
        /// KeyNumber入力時の検証処理
        /// </summary>
        private void KeyNumberValidate()
        {
            if (KeyNumber == null)
            {
                return;
            }

            // 半角数字、小文字Aからf、大文字Aからf以外は入力不可
            if (!Utility.ExtTextBoxValidate(KeyNumber, 16))
            {
                AddError(nameof(KeyNumber), WordModel.ErrMsg_NoMatchType);
                return;
            }
            RemoveError(nameof(KeyNumber));
            // Needs non-empty text, and uses the column name set by UpdateKeyNumberDisp, which
            // stays null until a key-entry app has been matched.
            if (_isInputMode && KeyNumber.Length > 0)
            {
                ChangeDataTableKeyNumber(_selectKeyNumColName, KeyNumber);
            }
        }

        /// <summary>
        /// 機器一覧の値を変更する
        /// </summary>
        /// <param name="colName">項目名</param>
        /// <param name="value">値</param>
        private void ChangeDataTable(string colName, object value)
        {
            // The check is on the value's ToString text; an empty string sends no event.
            if (value.ToString().Length == 0)
            {
                // 値がなければ、イベントを通知しない
                return;
            }

            DeviceListSubWindowViewEventArgs eventArgs = new DeviceListSubWindowViewEventArgs();
            eventArgs.DevListColName = colName;
            eventArgs.DevListColValue = value.ToString();
            // MPR ID changes go out through the base event helper, while key numbers use
            // ChangeDataTableKeyNumberEvent instead.
            GenerateDeviceListSubWindowViewEvent(eventArgs);
        }

        /// <summary>
        /// 共通部分を表示するか否か
        /// </summary>
        public bool IsCommonDisp()
        {
            // A value forced by SetCommonDisp takes precedence.
            if (_isCommonDisp != null)
            {
                return (bool)_isCommonDisp;
            }

            // In the derived case, setting and key entry count as not common and the other four
            // options as common.
            return SelectUseSet || SelectInstall || SelectSpecificSetting || SelectUnInstall;
        }

        /// <summary>
        /// 共通部分を表示するか否か、強制で設定する
        /// </summary>
        /// <param name="isForce"></param>
        public void SetCommonDisp(bool? isForce)
        {
            // Pass null to return to the derived answer.
            _isCommonDisp = isForce;
        }

        /// <summary>
        /// リストチェック関数取得
        /// </summary>
        /// <returns></returns>
        public (Func<int, bool>, bool?) GetLimitCheckDecCnt()
        {
            // Returns a check on a count (selected devices, going by the code's own comments) plus
            // a nullable flag. With install or specific setting selected, counts 1 and 3 pass and
            // 0 fails. With setting selected only 1 passes. The other options return no check.
            if (SelectInstall || SelectSpecificSetting)
            {
                // 選択端末台数判定を1台以上に変更
                return (i =>
                        {
                            return i >= 1;
                        }, true
                );
            }
            else if (SelectSetting)
            {
                // 選択端末台数判定を1台のみに変更
                return (i =>
                {
                    return i == 1;
                },
                null
                );
            }
            return (null, null);
        }

        /// <summary>
        /// 表示を切り替える
        /// </summary>
        private void ViewDispUpdate(bool selectValue)
        {
            // Only the clearing side acts. When options switch, the newly chosen flag must already
            // be true when the old one is cleared for its panel to show; if none is true, the
            // user-set panel is shown.
            if (!selectValue)
            {
                if (SelectUseSet)
                {
                    PnlUseSetVisible = Visibility.Visible;
                    PnlInstallVisible = Visibility.Collapsed;
                    PnlSpecificSettingVisible = Visibility.Collapsed;
                    PnlSettingVisible = Visibility.Collapsed;
                    PnlKeyEntryVisible = Visibility.Collapsed;
                    PnlUnInstallVisible = Visibility.Collapsed;
                }
                else if (SelectInstall)
                {
                    PnlUseSetVisible = Visibility.Collapsed;
                    PnlInstallVisible = Visibility.Visible;
                    PnlSpecificSettingVisible = Visibility.Collapsed;
                    PnlSettingVisible = Visibility.Collapsed;
                    PnlKeyEntryVisible = Visibility.Collapsed;
                    PnlUnInstallVisible = Visibility.Collapsed;
                }
                else if (SelectSpecificSetting)
                {
                    PnlUseSetVisible = Visibility.Collapsed;
                    PnlInstallVisible = Visibility.Collapsed;
                    PnlSpecificSettingVisible = Visibility.Visible;
                    PnlSettingVisible = Visibility.Collapsed;
                    PnlKeyEntryVisible = Visibility.Collapsed;
                    PnlUnInstallVisible = Visibility.Collapsed;
                }
                else if (SelectSetting)
                {
                    PnlUseSetVisible = Visibility.Collapsed;
                    PnlInstallVisible = Visibility.Collapsed;
                    PnlSpecificSettingVisible = Visibility.Collapsed;
                    PnlSettingVisible = Visibility.Visible;
                    PnlKeyEntryVisible = Visibility.Collapsed;
                    PnlUnInstallVisible = Visibility.Collapsed;
                }
                else if (SelectKeyEntry)
                {
                    PnlUseSetVisible = Visibility.Collapsed;
                    PnlInstallVisible = Visibility.Collapsed;
                    PnlSpecificSettingVisible = Visibility.Collapsed;
                    PnlSettingVisible = Visibility.Collapsed;
                    PnlKeyEntryVisible = Visibility.Visible;
                    PnlUnInstallVisible = Visibility.Collapsed;
                }
                else if(SelectUnInstall)
                {
                    PnlUseSetVisible = Visibility.Collapsed;
                    PnlInstallVisible = Visibility.Collapsed;
                    PnlSpecificSettingVisible = Visibility.Collapsed;
                    PnlSettingVisible = Visibility.Collapsed;
                    PnlKeyEntryVisible = Visibility.Collapsed;
                    PnlUnInstallVisible = Visibility.Visible;
                }
                else
                {
                    // デフォルトはユーザーセット
                    PnlUseSetVisible = Visibility.Visible;
                    PnlInstallVisible = Visibility.Collapsed;
                    PnlSpecificSettingVisible = Visibility.Collapsed;
                    PnlSettingVisible = Visibility.Collapsed;
                    PnlKeyEntryVisible = Visibility.Collapsed;
                    PnlUnInstallVisible = Visibility.Collapsed;
                }
                // 表示内容が変化したらメッセージエリアの表示文言を切り替え
                GenerateAdminConsoleEvent((Int32)MainController.AdminConsoleEvent.ChangeExtEdgeContainerDispMessage);
            }
        }

        /// <summary>
        /// 操作可否状態変更
        /// </summary>
        /// <param name="isEnable">操作可否状態</param>
        public void CtrlBtnStart(bool isEnable)
        {
            _isEnableStartBtnByList = isEnable;
            // Recomputes at once from the stored flag and the current path check; isEnable true
            // with install selected and no path still gives a disabled button.
            CheckStartBtnEnable(IsFilePathExists());
            // Text and tooltip are refreshed here, and the WordModel notice below makes the view
            // read them.
            WordModel.SetStartBtnText(GetWord);
            RaisePropertyChanged(nameof(WordModel));
        }

        /// <summary>
        /// 開始ボタンの操作可否状態を更新
        /// </summary>
        /// <param name="isEnable">開始ボタンの操作可否状態</param>
        private void CheckStartBtnEnable(bool isEnable)
        {
            // Both must be true; the non-short-circuit & evaluates both bools and gives the same
            // result as && here.
            IsEnableStartBtn = _isEnableStartBtnByList & isEnable;
        }

        /// <summary>
        /// 一覧から操作とファイル設定状態
        /// </summary>
        /// <returns></returns>
        private bool IsFilePathExists()
        {
            if (SelectInstall)
            {
                return !string.IsNullOrEmpty(InstallSelectFilePath);
            }
            // Outside install, only specific setting needs a path and every other option counts as
            // having one; with setting selected this returns true, so the start state follows the
            // list flag alone.
            return !SelectSpecificSetting || !string.IsNullOrEmpty(SpecificSettingSelectFilePath);
        }

        /// <summary>
        /// StartBtnをクリックした時
        /// </summary>
        private void StartCommandProcess()
        {
            // One event per option, tested in the same order as GetWord; with no option selected
            // nothing is raised.
            if (SelectUseSet)
            {
                GenerateAdminConsoleEvent((Int32)MainController.AdminConsoleEvent.ExtensionStartButton);
            }
            else if (SelectInstall)
            {
                GenerateAdminConsoleEvent((Int32)MainController.AdminConsoleEvent.InstallStartButton);
            }
            else if (SelectSpecificSetting)
            {
                GenerateAdminConsoleEvent((Int32)MainController.AdminConsoleEvent.SpecificSettingStartButton);
            }
            else if (SelectSetting)
            {
                GenerateAdminConsoleEvent((Int32)MainController.AdminConsoleEvent.SettingStartButton);
            }
            else if (SelectKeyEntry)
            {
                GenerateAdminConsoleEvent((Int32)MainController.AdminConsoleEvent.KeyEntryStartButton);
            }
            else if (SelectUnInstall)
            {
                GenerateAdminConsoleEvent((Int32)MainController.AdminConsoleEvent.UnInstallStartButton);
            }
        }

        /// <summary>
        /// エクステンション詳細情報用表示文言更新処理
        /// </summary>
        private void SetExtSoftDispWord()
        {
            // Rebuilds the detail card labels from the current wording, and assigns a new object
            // so the view is notified.
            ExtSoftwareDispWord data = new ExtSoftwareDispWord();

            data.Model = SharedInstance.Wording.GetWord((int)MainController.WordIds.CameraUnitInfoModel);
            data.IpAddr = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtMachineConfigIpAddr);
            data.MacAddr = SharedInstance.Wording.GetWord((int)MainController.WordIds.CameraUnitInfoMacAddr);
            data.SerialNo = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtMachineConfigSerialNo);
            data.CamTitle = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtCamTitle);
            data.Version = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtMachineConfigVer);
            data.SDK = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtSDKCardData);
            data.ROM = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtROMCardData);
            data.RAM = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtRAMCardData);
            ExtSoftDispWord = data;
        }

        /// <summary>
        /// RAMベースで表示状態を切り替えする処理
        /// </summary>
        private void ChangeMprIdVisibility()
        {
            // RAM容量にエラー文字列が入っているか否かで判定する
            if (ExtSoftDevData.RAM.StartsWith("-"))
            {
                // A RAM text starting with '-' swaps the MPR ID box for the RAM error message; any
                // other text restores the box.
                AppMprIdVisible = Visibility.Collapsed;
                AppRamErrorMessageVisible = Visibility.Visible;
            }
            else
            {
                AppMprIdVisible = Visibility.Visible;
                AppRamErrorMessageVisible = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// スクロール位置を変更
        /// </summary>
        private void ReloacteScroll()
        {
            
        }

        /// <summary>
        /// ExtensionSettingのViewでバインディングする
        /// マージンを動的に更新する
        /// </summary>
        public void SetMargin()
        {
            // Thickness arguments run left, top, right, bottom; throughout this method W values go
            // left and right and H values go top and bottom.
            Margin_rb = new Thickness(Margin8pxW, Margin12pxH, Margin8pxW, Margin8pxH);
            Margin_pnlBaseLayer = new Thickness(Margin8pxW, 0, Margin8pxW, Margin4pxH);
            Margin_card = new Thickness(Margin5pxW, Margin8pxH, Margin5pxW, Margin8pxH);
            Margin_extSoftDevCard = new Thickness(Margin5pxW, 0, Margin5pxW, Margin8pxH);
            Margin_InnerCard = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
            Margin_grdSplitter = new Thickness(Margin10pxW, Margin4pxH, Margin10pxW, Margin4pxH);
            Margin_lblRamErrorMsg = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin8pxH);
            Margin_txtMprId = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin16pxH);
            Margin_lblExtDesc = new Thickness(Margin8pxW, 0, Margin8pxW, Margin4pxH);
            Margin_common = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin8pxH);
            Margin_rbCard = new Thickness(Margin20pxW, Margin8pxH, Margin20pxW, Margin10pxH);
            Margin_txtDesc = new Thickness(Margin20pxW, 0, Margin20pxW, 0);
            // The negative top margin pulls the tooltip up by the three-pixel height unit.
            Margin_ToolTip = new Thickness(0, -Margin3pxH, Margin16pxW, 0);
            Margin_txtKeyNumber = new Thickness(0, Margin4pxH, 0, Margin8pxH);
            Margin_selectFolder = new Thickness(0, Margin8pxH, 0, 0);
        }

        /// <summary>
        /// インストールファイル取得ボタンクリック
        /// </summary>
        private void InstallFileSelectCommandProcess()
        {
            // ファイル指定する
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog
            {
                RestoreDirectory = true,
                Filter = WordModel.InstallFilter
            };

            // The dialog starts in the folder of the current file only if that file still exists;
            // otherwise it picks its own start folder.
            if (System.IO.File.Exists(InstallSelectFilePath))
            {
                openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(InstallSelectFilePath);
            }

            // ShowDialog returns true only on OK; cancel leaves the stored path, and so the start
            // state, unchanged.
            bool? result = openFileDialog.ShowDialog();

            if (result == true)
            {
                // Goes through the setter, so the start button is rechecked while install is
                // selected.
                InstallSelectFilePath = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// 機器固有情報設定ファイル取得ボタンクリック
        /// </summary>
        private void SpecificSettingFileSelectCommandProcess()
        {
            // ファイル指定する
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog
            {
                RestoreDirectory = true,
                Filter = WordModel.SpecificSettingFilter
            };

            // Same flow as the install picker, using the JSON filter and the specific-setting
            // path.
            if (System.IO.File.Exists(SpecificSettingSelectFilePath))
            {
                openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(SpecificSettingSelectFilePath);
            }

            bool? result = openFileDialog.ShowDialog();

            if (result == true)
            {
                SpecificSettingSelectFilePath = openFileDialog.FileName;
            }
        }
        /// <summary>
        /// キーナンバーの情報を更新する
        /// </summary>
        private void UpdateKeyNumberDisp()
        {
            // データがなければ何もしない
            if (_supportDataDic.Count == 0 || _devAppInfoDic.Count == 0 || !SelectKeyEntry)
            {
                // Key entry must also be the selected option, or nothing here changes.
                return;
            }
            // キーナンバー関係のインデックス情報取得
            if (_supportDataDic.ContainsKey(KeyEntrySelectId) && _devAppInfoDic.ContainsKey(_supportDataDic[KeyEntrySelectId].ExtKind))
            {
                // 現在表示情報のアプリ情報取得
                ExtensionAppInfo holdExtAppInfo = _devAppInfoDic[_supportDataDic[KeyEntrySelectId].ExtKind];
                // キーナンバー入力可否設定
                IsEnableKeyNumber = (holdExtAppInfo.RegKeyState == (int)ExtAppRegKeyState.InitState);
                // キーナンバー項目名
                _selectKeyNumColName = $"{holdExtAppInfo.ExtKind}{"_KeyNum"}";
                // キーナンバー
                SetKeyNumber(Utility.Delimit4digitInHyphen(holdExtAppInfo.RegistrationKey));
            }
            else
            {
                // No match for the selected ID clears the key; IsEnableKeyNumber and the column
                // name keep their previous values.
                SetKeyNumber(string.Empty);
            }
        }
        /// <summary>
        /// キーナンバー設定
        /// </summary>
        /// <param name="keyNumber">キーナンバー</param>
        private void SetKeyNumber(string keyNumber)
        {
            // Clearing _isInputMode around the assignment lets validation run without sending a
            // change event for a value that came from the device data.
            _isInputMode = false;
            KeyNumber = keyNumber;
            _isInputMode = true;
        }

        /// <summary>
        /// Raised by ChangeDataTableKeyNumber with the key number column and text, separately from
        /// the base device-list event used for MPR ID.
        /// </summary>
        public event DeviceListSubWindowViewEventHandler ChangeDataTableKeyNumberEvent;
        /// <summary>
        /// キーナンバーを変更する
        /// </summary>
        /// <param name="colName">項目名</param>
        /// <param name="value">値</param>
        private void ChangeDataTableKeyNumber(string colName, object value)
        {
            if (value.ToString().Length == 0)
            {
                // 値がなければ、イベントを通知しない
                return;
            }

            // KeyNumberを変更するEvent実施
            DeviceListSubWindowViewEventArgs eventArgs = new DeviceListSubWindowViewEventArgs();
            eventArgs.DevListColName = colName;
            eventArgs.DevListColValue = value.ToString();
            // Raised only when there is a subscriber; empty values were already dropped above.
            if (ChangeDataTableKeyNumberEvent != null)
            {
                ChangeDataTableKeyNumberEvent(this, eventArgs);
            }
        }
        #endregion

        #region ワーディング
        /// <summary>
        /// Plain holder for the pane's label texts, filled by SetWord; its properties raise no
        /// change notices, so the owner raises one for WordModel after each refill.
        /// </summary>
        public class WordModel_ExtensionEditView
        {
            public string MprID { get; set; }
            public string lblRamErrorMsg { get; set; }
            public string ErrMsg_NoMatchType { get; set; }
            public string btnStart { get; set; }
            public string btnStartTooltip { get; set; }
            public string lblDescEdgeContainer { get; set; }
            public string cmbExtSelect { get; set; }
            public string lblUseSet { get; set; }
            public string lblUseSetDesc { get; set; }
            public string cmbUseSetSelect { get; set; }
            public string lblUseSetTipMsg { get; set; }
            public string lblInstall { get; set; }
            public string lblInstallDesc { get; set; }
            public string InstallSavedFile { get; set; }
            public string InstallOpenFile { get; set; }
            public string InstallFilter { get; set; }

            public string lblSpecificSetting { get; set; }
            public string lblSpecificSettingDesc { get; set; }
            public string SpecificSettingSavedFile { get; set; }
            public string SpecificSettingOpenFile { get; set; }
            public string SpecificSettingFilter { get; set; }

            public string lblSetting { get; set; }
            public string lblSettingDesc { get; set; }
            public string lblKeyEntry { get; set; }
            public string lblKeyEntryDesc { get; set; }
            public string txtKeyNumber { get; set; }
            public string lblUnInstall { get; set; }
            public string lblUnInstallDesc { get; set; }

            /// <summary>
            /// Loads the labels from the shared wording; the start button text and tooltip come
            /// from func, so they follow the selected option.
            /// </summary>
            public void SetWord(Func<bool, MainController.WordIds> func)
            {
                MprID = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtMprId);
                lblRamErrorMsg = SharedInstance.Wording.GetWord((int)MainController.WordIds.lblRamErrorMsg);
                ErrMsg_NoMatchType = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtErrMsg_NoMatchType);
                SetStartBtnText(func);
                lblDescEdgeContainer = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtDesc);
                cmbExtSelect = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtCmbExtSelect);
                // lblUseSet and cmbUseSetSelect read the same numeric word ID.
                lblUseSet = SharedInstance.Wording.GetWord(13600766);
                lblUseSetTipMsg = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtUserSetxlblTipMsg);
                lblUseSetDesc = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtUserSetDesc);
                cmbUseSetSelect = SharedInstance.Wording.GetWord(13600766);
                lblInstall = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtInstallxlblInstall);
                // Two wording entries are joined with a line break into one label; the
                // specific-setting and setting descriptions are built the same way.
                lblInstallDesc = $"{SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtInstallDesc1)}{"\n"}{SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtInstallDesc2)}";
                InstallSavedFile = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtInstallxFilePath);
                InstallOpenFile = SharedInstance.Wording.GetWord((int)MainController.WordIds.MachineConfigLbBrowse);
                // File dialog filters use description|pattern pairs: install lists .bin files and
                // specific setting lists .json files.
                InstallFilter = "*.bin|*.bin";
                SpecificSettingFilter = "*.JSON,*.json|*.json";
                lblSpecificSetting = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtSpecificSettingxlblSetting);
                lblSpecificSettingDesc = $"{SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtSpecificSettingDesc1)}{"\n"}{SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtSpecificSettingDesc2)}";
                SpecificSettingSavedFile = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtSpecificSettingxFilePath);
                SpecificSettingOpenFile = SharedInstance.Wording.GetWord((int)MainController.WordIds.MachineConfigLbBrowse);
                lblSetting = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtSettingxlblSetting);
                lblSettingDesc = $"{SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtSettingDesc1)}{"\n"}{SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtSettingDesc2)}";
                lblKeyEntry = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtKeyEntryxlblKeyEntry);
                lblKeyEntryDesc = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtKeyEntryDesc);
                txtKeyNumber = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtKeyNumber);
                lblUnInstall = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtUnInstallxlblUnInstall);
                lblUnInstallDesc = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtUnInstallDesc);
            }

            public void SetStartBtnText(Func<bool, MainController.WordIds> func)
            {
                // Without func, the button shows the ChangeExtEdgeContainerDispMessage wording and
                // the user-set tooltip.
                if (func == null)
                {
                    // 語群情報更新のために現在選択されている情報でView更新
                    btnStart = SharedInstance.Wording.GetWord((int)MainController.WordIds.ChangeExtEdgeContainerDispMessage);
                    btnStartTooltip = SharedInstance.Wording.GetWord((int)MainController.WordIds.ExtEdgeContainerBtnStartUserSetToolTip);
                    return;
                }
                // func(true) gives the button text and func(false) its tooltip; with setting
                // selected, GetWord yields BtnToSettingConfirmViewText and
                // ExtEdgeContainerBtnStartSettingToolTip.
                btnStart = SharedInstance.Wording.GetWord((int)func(true));
                btnStartTooltip = SharedInstance.Wording.GetWord((int)func(false));
            }
        }
        #endregion
    }
}
