/*
 * Backs an extension-app uninstall screen that has three alternative settings panels: i-PRO apps,
 * AI Relay apps and partner apps. ChangeTabPageEditArea chooses which panel is visible. The data
 * model pushes values in through SetItemData and the Set*ComboItemData methods, and the view binds
 * to the properties, whose setters raise change notifications. The panel and radio-button setters
 * also recompute the visible areas and the start-button tooltip through ViewDispUpdate. The start
 * command raises either a delete event or an uninstall event, and GetItemData returns item entries
 * taken only from the first visible panel. The authentication-key text is validated on every set
 * and, outside SetItemData loading, passed to the device list grid through an event.
 */
#region "Using Directives"

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Text.RegularExpressions;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
#endregion


namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 拡張機能アプリアンインストールの画面データモデルクラスです
    /// </summary>
    public class ExtSoftUnInstallViewModel : ViewModelBase
    {

        #region "定数"

        /// <summary>
        /// Base view width and height in pixels, handed to SetViewWidth and SetViewHeight in the
        /// constructor before the key-entry area height is scaled.
        /// </summary>
        private const Int32 VIEWWIDTHBASE = 320;
        private const Int32 VIEWHEIGHTBASE = 770;
        /// <summary>
        /// Unscaled height of the key-entry area. The constructor multiplies it by
        /// CalculationHeightScalingRatio(), so a ratio of 1.25 gives ExtCardHeight = 220 × 1.25 =
        /// 275.
        /// </summary>
        private const Int32 EXTCARDHEIGHTMAX = 220;

        #endregion

        #region "プロパティ"

        private double _extCardHeight;              //AppMprId入力部分のデザインデータを格納するリストボックスの高さ
        private ExtSoftwareDispWord _extSoftDispWord;       //アプリ情報表示列の表示名称情報
        private ExtSoftwareDevData _extSoftDevData;         //アプリの情報
        private string _appMprId;            //認証キーテキストボックス Text
        private bool _appMprIdEnable;        //認証キーテキストボックス IsEnable
        private Visibility _appMprIdVisible;    //認証キーテキストボックス Visibility
        private Visibility _appRamErrorMessageVisible;    //RAM不足エラーメッセージテキスト　Visibility
        private string _btnStartTooltip;                  //『アンインストール開始』又は『削除開始』Button のToolTip
        /// <summary>
        /// True at all times except while SetItemData assigns AppMprId. AppMprIdValidate reads it,
        /// so a key loaded from the data model is still validated and shown but is not written back
        /// to the device list grid as if the user had typed it.
        /// </summary>
        private bool _isInputMode;

        /// <summary>
        /// Holds the localized display strings. Its own properties raise no notifications, so
        /// bindings to nested members refresh only when SetWord raises a notification for WordModel
        /// as a whole.
        /// </summary>
        private WordModel_ExtensionEditView _wordModel;

        /// <summary>
        /// 名称モデルクラスを取得/取得設定します
        /// </summary>
        public WordModel_ExtensionEditView WordModel
        {
            get
            {
                return _wordModel;
            }
            set
            {
                // Replacing the instance here raises no notification. Bindings see a new word
                // model only after a later RaisePropertyChanged("WordModel"), which SetWord
                // issues.
                _wordModel = value;
            }
        }

        /// <summary>
        /// チェックボックス[アプリケーションモジュール1]　Get/Setを取得します
        /// </summary>
        public bool ChkAplCamera1Check
        {
            get
            {
                return this._chkAplCamera1Check;
            }

            set
            {
                this._chkAplCamera1Check = value;
                // The event name matches the property name ChkAplCamera1Check, so WPF bindings to
                // this property refresh from this notification. The same applies to the other
                // seven module checkboxes.
                this.RaisePropertyChanged("ChkAplCamera1Check");
            }
        }

        /// <summary>
        /// チェックボックス[アプリケーションモジュール2]　Get/Setを取得します
        /// </summary>
        public bool ChkAplCamera2Check
        {
            get
            {
                return this._chkAplCamera2Check;
            }

            set
            {
                this._chkAplCamera2Check = value;
                this.RaisePropertyChanged("ChkAplCamera2Check");
            }
        }

        /// <summary>
        /// チェックボックス[アプリケーションモジュール3]　Get/Setを取得します
        /// </summary>
        public bool ChkAplCamera3Check
        {
            get
            {
                return this._chkAplCamera3Check;
            }

            set
            {
                this._chkAplCamera3Check = value;
                this.RaisePropertyChanged("ChkAplCamera3Check");
            }
        }

        /// <summary>
        /// チェックボックス[アプリケーションモジュール4]　Get/Setを取得します
        /// </summary>
        public bool ChkAplCamera4Check
        {
            get
            {
                return this._chkAplCamera4Check;
            }

            set
            {
                this._chkAplCamera4Check = value;
                this.RaisePropertyChanged("ChkAplCamera4Check");
            }
        }

        /// <summary>
        /// チェックボックス[パートナーホアプリケーションモジュール1]　Get/Setを取得します
        /// </summary>
        public bool ChkPtnCamera1Check
        {
            get
            {
                return this._chkPtnCamera1Check;
            }

            set
            {
                this._chkPtnCamera1Check = value;
                this.RaisePropertyChanged("ChkPtnCamera1Check");
            }
        }

        /// <summary>
        /// チェックボックス[パートナーアプリケーションモジュール2]　Get/Setを取得します
        /// </summary>
        public bool ChkPtnCamera2Check
        {
            get
            {
                return this._chkPtnCamera2Check;
            }

            set
            {
                this._chkPtnCamera2Check = value;
                this.RaisePropertyChanged("ChkPtnCamera2Check");
            }
        }

        /// <summary>
        /// チェックボックス[パートナーアプリケーションモジュール3]　Get/Setを取得します
        /// </summary>
        public bool ChkPtnCamera3Check
        {
            get
            {
                return this._chkPtnCamera3Check;
            }

            set
            {
                this._chkPtnCamera3Check = value;
                this.RaisePropertyChanged("ChkPtnCamera3Check");
            }
        }

        /// <summary>
        /// チェックボックス[パートナーアプリケーションモジュール4]　Get/Setを取得します
        /// </summary>
        public bool ChkPtnCamera4Check
        {
            get
            {
                return this._chkPtnCamera4Check;
            }

            set
            {
                this._chkPtnCamera4Check = value;
                this.RaisePropertyChanged("ChkPtnCamera4Check");
            }
        }

        /// <summary>
        /// AI Relayアプリ用の拡張機能アプリデータ辞書を取得/取得設定します
        /// </summary>
        public Dictionary<int, ExtAppSupportData> ExtAppSupportDataDic { get; set; }

        /// <summary>
        /// AI Relayアプリ用アンインストール選択済みのリストを取得/設定します
        /// </summary>
        public List<ExtAppSupportData> AiRelaySelectedList { get; set; }

        /// <summary>
        /// i-PROアプリ用設定パネルの表示するVisibilityを取得/取得設定します
        /// </summary>
        private Visibility _pnliPROAppVisible { get; set; }
        /// <summary>
        /// The setter stores the value and runs ViewDispUpdate, and only then notifies. By the time
        /// bindings react, UnInstallVisible, DeleteKeyVisible and BtnStartTooltip already match.
        /// The backing value starts as Visibility.Visible, the enum's zero value. Until
        /// ChangeTabPageEditArea runs, all three panels therefore count as visible, and the i-PRO
        /// branches take precedence in GetItemData, ViewDispUpdate and StartButtonCommandProcess.
        /// </summary>
        public Visibility PnliPROAppVisible
        {
            get
            {
                return this._pnliPROAppVisible;
            }
            set
            {
                this._pnliPROAppVisible = value;
                ViewDispUpdate();
                this.RaisePropertyChanged("PnliPROAppVisible");
            }
        }

        /// <summary>
        /// AI Relayアプリ用設定パネルの表示するVisibilityを取得/取得設定します
        /// </summary>
        private Visibility _pnlAiRelayVisible { get; set; }
        /// <summary>
        /// Setting the AI Relay panel visibility also re-runs ViewDispUpdate. While the i-PRO panel
        /// is hidden, that call only resets the tooltip to the selected-app uninstall text and
        /// leaves the area visibilities as they were.
        /// </summary>
        public Visibility PnlAiRelayVisible
        {
            get
            {
                return this._pnlAiRelayVisible;
            }
            set
            {
                this._pnlAiRelayVisible = value;
                ViewDispUpdate();
                this.RaisePropertyChanged("PnlAiRelayVisible");
            }
        }

        /// <summary>
        /// パートナーアプリ用設定パネルの表示するVisibilityを取得/設定します
        /// </summary>
        private Visibility _pnlPartnerAppVisible { get; set; }
        /// <summary>
        /// ChangeTabPageEditArea assigns all three panel visibilities in turn. ViewDispUpdate
        /// therefore runs three times per tab change and sees the intermediate combinations between
        /// the assignments.
        /// </summary>
        public Visibility PnlPartnerAppVisible
        {
            get
            {
                return this._pnlPartnerAppVisible;
            }
            set
            {
                this._pnlPartnerAppVisible = value;
                ViewDispUpdate();
                this.RaisePropertyChanged("PnlPartnerAppVisible");
            }
        }

        /// <summary>
        /// Items for the AI Relay extension combo. Each selected item's Value becomes
        /// AiRelaySelectExtKindId, which MakeAiRelaySelectedList looks up as a key in
        /// ExtAppSupportDataDic, so these values and the dictionary keys must line up.
        /// </summary>
        private List<ComboItemInfo> _aiRelayExtSelectItem;        //AI Relay拡張機能選択　ComboBoxのItemSource
        /// <summary>
        /// AI Relay拡張機能選択のコンボボックスの持つ情報を取得再設定します
        /// </summary>
        public List<ComboItemInfo> AiRelayExtSelectItem
        {
            get
            {
                return this._aiRelayExtSelectItem;
            }
            set
            {
                this._aiRelayExtSelectItem = value;
                this.RaisePropertyChanged("AiRelayExtSelectItem");
            }
        }

        /// <summary>
        /// The AI Relay panel has module checks for modules 2–4 only. MakeAiRelaySelectedList pairs
        /// each check with the digit Camera_No_Regex extracts from its property name ("2", "3",
        /// "4").
        /// </summary>
        private bool _chkAiRelayAplCamera2Check;
        /// <summary>
        /// チェックボックス[アプリケーションモジュール2]　Get/Setを取得します
        /// </summary>
        public bool ChkAiRelayAplCamera2Check
        {
            get
            {
                return this._chkAiRelayAplCamera2Check;
            }

            set
            {
                this._chkAiRelayAplCamera2Check = value;
                this.RaisePropertyChanged("ChkAiRelayAplCamera2Check");
            }
        }

        private bool _chkAiRelayAplCamera3Check;
        /// <summary>
        /// チェックボックス[アプリケーションモジュール3]　Get/Setを取得します
        /// </summary>
        public bool ChkAiRelayAplCamera3Check
        {
            get
            {
                return this._chkAiRelayAplCamera3Check;
            }

            set
            {
                this._chkAiRelayAplCamera3Check = value;
                this.RaisePropertyChanged("ChkAiRelayAplCamera3Check");
            }
        }

        private bool _chkAiRelayAplCamera4Check;
        /// <summary>
        /// チェックボックス[アプリケーションモジュール4]　Get/Setを取得します
        /// </summary>
        public bool ChkAiRelayAplCamera4Check
        {
            get
            {
                return this._chkAiRelayAplCamera4Check;
            }

            set
            {
                this._chkAiRelayAplCamera4Check = value;
                this.RaisePropertyChanged("ChkAiRelayAplCamera4Check");
            }
        }

        /// <summary>
        /// When true, MakeAiRelaySelectedList adds to the selected IDs the WordId of the first
        /// dictionary entry whose IsRelayAppOnlyRelay() returns true. This works even when the
        /// combo selection matches no key.
        /// </summary>
        private bool _chkAiRelayUninstallCheck;
        /// <summary>
        /// チェックボックス[AI Relayアプリ用設定]の「対象モジュールがアンインストール情報のみ」のチェック情報を取得/設定します
        /// </summary>
        public bool ChkAiRelayUninstallCheck
        {
            get
            {
                return this._chkAiRelayUninstallCheck;
            }

            set
            {
                this._chkAiRelayUninstallCheck = value;
                this.RaisePropertyChanged("ChkAiRelayUninstallCheck");
            }
        }

        /// <summary>
        /// AI Relay拡張機能の選択したIndexを取得/設定します
        /// </summary>
        private Int32 _aiRelaySelectExtKindId { get; set; }
        /// <summary>
        /// Follows the same rule as SelectExtKindId: a differing value raises the scroll-reset
        /// event, and the notification is raised every time. SetAiRelayComboItemData relies on this
        /// when it assigns -1 and then the old value.
        /// </summary>
        public Int32 AiRelaySelectExtKindId
        {
            get
            {
                return _aiRelaySelectExtKindId;
            }
            set
            {
                //値が保存されている値と変わっていた場合にスクロールを移動する
                if (_aiRelaySelectExtKindId != value)
                {
                    _aiRelaySelectExtKindId = value;
                    ReloacteScroll();
                }
                else
                {
                    _aiRelaySelectExtKindId = value;
                }

                // Raised even when the value is unchanged, so an explicit reassignment still
                // prompts a bound combo box to re-read its selection after its item list has been
                // replaced.
                this.RaisePropertyChanged("AiRelaySelectExtKindId");
            }
        }

        #endregion

        #region マージン定義

        // basic margin
        // 8x       4y         8x
        // 12x      8y        12x
        // 16x      12y        16x
        // 24x

        // modification 
        public Thickness Margin_pnlBaseLayer { get; set; }
        /// <summary>
        /// These margin properties are plain auto-properties with no change notification. Their
        /// values are whatever SetMargin assigned when the constructor ran, and bindings read them
        /// at that point. Each Thickness is given as left, top, right, bottom.
        /// </summary>
        public Thickness Margin_card { get; set; }		// 16 → 8
        public Thickness Margin_extSoftDevCard { get; set; }		// 16 → 8
        public Thickness Margin_InnerCard { get; set; }	// 24 → 16
        public Thickness Margin_grdSplitter { get; set; }	// 20 → 8
        public Thickness Margin_txtMprId { get; set; }		// 12 → 16
        public Thickness Margin_rb { get; set; }           // 12 → 16 → 8
        public Thickness Margin_txtUnInstall { get; set; }
        public Thickness Margin_txtDesc { get; set; }
        public Thickness Margin_cdExtSelect { get; set; }	// 32 → 24
        public Thickness Margin_cmbExtSelect { get; set; }    // 12 → 24
        public Thickness Margin_lblRamErrorMsg { get; set; }       // ※元画面にはRAM不足エラーメッセージテキストのマージンはなかったので　新規に追加

        #endregion


        #region "コマンド"

        /// <summary>
        /// 『アンインストール開始』ボタンにバインドされるコマンドです
        /// </summary>
        public DelegateCommand StartButtonCommand { get; private set; }

        #endregion



        #region "Prpperty"
        /// <summary>
        /// AppMprId入力部分のデザインデータを格納するリストボックスの高さを取得再設定します
        /// </summary>
        public double ExtCardHeight
        {
            get
            {
                return this._extCardHeight;
            }
            set
            {
                this._extCardHeight = value;
                this.RaisePropertyChanged("ExtCardHeight");
            }
        }

        /// <summary>
        /// アプリ情報表示列の表示名称情報を設定・取得を行います
        /// </summary>
        public ExtSoftwareDispWord ExtSoftDispWord
        {
            get
            {
                return this._extSoftDispWord;
            }
            set
            {
                this._extSoftDispWord = value;
                this.RaisePropertyChanged("ExtSoftDispWord");
            }
        }


        /// <summary>
        /// アプリの情報を設定・取得を行います
        /// </summary>
        public ExtSoftwareDevData ExtSoftDevData
        {
            get
            {
                return this._extSoftDevData;
            }
            // After notifying, the setter re-derives from the new data's RAM text which of the key
            // box and the RAM error message is shown. Every device-data load therefore updates
            // both visibilities.
            set
            {
                this._extSoftDevData = value;
                this.RaisePropertyChanged("ExtSoftDevData");

                // Fix-up RFC No.125-145
                ChangeMprIdVisibility();
            }
        }

        /// <summary>
        /// 認証キーテキストボックスの値を取得/設定します
        /// </summary>
        public string AppMprId
        {
            get
            {
                return this._appMprId;
            }
            set
            {
                // The value is stored before validation because AppMprIdValidate reads the
                // property, not the argument. The notification comes last, so the error has
                // already been added or removed when bindings re-read the value.
                this._appMprId = value;
                AppMprIdValidate();
                this.RaisePropertyChanged("AppMprId");
            }
        }

        /// <summary>
        /// 認証キーテキストボックスの入力可否を取得/設定します
        /// </summary>
        public bool AppMprIdEnable
        {
            get
            {
                return this._appMprIdEnable;
            }
            set
            {
                this._appMprIdEnable = value;
                this.RaisePropertyChanged("AppMprIdEnable");
            }
        }

        /// <summary>
        /// 認証キーテキストボックスの表示状態を取得/設定します
        /// </summary>
        public Visibility AppMprIdVisible
        {
            get
            {
                return this._appMprIdVisible;
            }
            set
            {
                // The code here sets this together with AppRamErrorMessageVisible, always to the
                // opposite state: the constructor and ChangeMprIdVisibility each show exactly one
                // of the two.
                this._appMprIdVisible = value;
                this.RaisePropertyChanged("AppMprIdVisible");
            }
        }

        /// <summary>
        /// RAM不足エラーメッセージテキストの表示状態を取得/設定します
        /// </summary>
        public Visibility AppRamErrorMessageVisible
        {
            get
            {
                return this._appRamErrorMessageVisible;
            }
            set
            {
                this._appRamErrorMessageVisible = value;
                this.RaisePropertyChanged("AppRamErrorMessageVisible");
            }
        }

        /// <summary>
        /// タブ中の拡張機能の選択したIndexを取得/設定します
        /// </summary>
        private Int32 _selectExtKindId { get; set; }
        public Int32 SelectExtKindId
        {
            get
            {
                return _selectExtKindId;
            }
            set
            {
                //値が保存されている値と変わっていた場合にスクロールを移動する（Selectionchage/LoadedイベントだとLoaded時も判断できてしまう）
                if (_selectExtKindId != value)
                {
                    _selectExtKindId = value;
                    // Raises ExtApp_Reset_Scroll. SetItemData and SetComboItemData also reach this
                    // path when they change the selection, so loading a different selection resets
                    // the scroll as well.
                    ReloacteScroll();
                }
                else
                {
                    _selectExtKindId = value;
                }

                this.RaisePropertyChanged("SelectExtKindId");
            }
        }

        /// <summary>
        /// 拡張機能選択コンボボックスの持つ情報を取得再設定します
        /// </summary>
        private List<ComboItemInfo> _extSelectItem { get; set; }
        public List<ComboItemInfo> ExtSelectItem
        {
            get
            {
                return this._extSelectItem;
            }
            set
            {
                // Replacing the list only notifies. SetComboItemData follows it with a selection
                // reassignment so that the combo matches the current id against the new items.
                this._extSelectItem = value;
                this.RaisePropertyChanged("ExtSelectItem");
            }
        }
        /// <summary>
        /// 「選択したアプリをアンインストール」ラジオボタンの取得取得設定をします
        /// </summary>
        private Boolean _selectUninstall { get; set; }
        public Boolean SelectUninstall
        {
            get
            {
                return this._selectUninstall;
            }
            set
            {
                // Radio-button flag for the selected-app option, and each set triggers
                // ViewDispUpdate. The constructor sets it to true, which makes the selected-app
                // area visible and the delete-key area collapsed from the start, because the i-PRO
                // panel begins as Visible.
                this._selectUninstall = value;
                ViewDispUpdate();
                this.RaisePropertyChanged("SelectUninstall");
            }
        }

        /// <summary>
        /// 「選択したアプリをアンインストール」表示エリアの取得取得設定をします
        /// </summary>
        private Visibility _unInstallVisible { get; set; }
        /// <summary>
        /// In this class only ViewDispUpdate writes this, and only while the i-PRO panel is
        /// visible. Switching to another panel leaves it at its last i-PRO value.
        /// </summary>
        public Visibility UnInstallVisible
        {
            get
            {
                return this._unInstallVisible;
            }
            set
            {
                this._unInstallVisible = value;
                this.RaisePropertyChanged("UnInstallVisible");
            }
        }

        /// <summary>
        /// タブ中の拡張機能の選択したIndexを取得/設定します
        /// </summary>
        private Int32 _partnerAppSelectExtKindId { get; set; }
        public Int32 PartnerAppSelectExtKindId
        {
            get
            {
                return _partnerAppSelectExtKindId;
            }
            set
            {
                //値が保存されている値と変わっていた場合にスクロールを移動する（Selectionchage/LoadedイベントだとLoaded時も判断できてしまう）
                if (_partnerAppSelectExtKindId != value)
                {
                    _partnerAppSelectExtKindId = value;
                    // Raises the scroll reset only when the partner selection actually changes.
                    // SetPartnerAppComboItemData's -1 round trip causes two such events unless the
                    // old value was already -1.
                    ReloacteScroll();
                }
                else
                {
                    _partnerAppSelectExtKindId = value;
                }

                this.RaisePropertyChanged("PartnerAppSelectExtKindId");
            }
        }

        /// <summary>
        /// パートナーアプリ用のコンボボックスの持つ情報を取得再設定します
        /// </summary>
        private List<ComboItemInfo> _partnerAppExtSelectItem { get; set; }
        public List<ComboItemInfo> PartnerAppExtSelectItem
        {
            get
            {
                return this._partnerAppExtSelectItem;
            }
            set
            {
                this._partnerAppExtSelectItem = value;
                this.RaisePropertyChanged("PartnerAppExtSelectItem");
            }
        }

        /// <summary>
        /// すべてのアプリの取得取得設定をします
        /// </summary>
        private Boolean _SelectAllAppUnInstall { get; set; }
        public Boolean SelectAllAppUnInstall
        {
            get
            {
                return this._SelectAllAppUnInstall;
            }
            set
            {
                // Second radio flag. ViewDispUpdate and GetItemData test it only after
                // SelectUninstall is false, so it takes effect only while the selected-app option
                // is off.
                this._SelectAllAppUnInstall = value;
                ViewDispUpdate();
                this.RaisePropertyChanged("SelectAllAppUnInstall");
            }
        }

        /// <summary>
        /// 「削除キー内のアプリを削除(再試行時用)」の取得取得設定をします
        /// </summary>
        private Boolean _SelectDeleteKey { get; set; }
        public Boolean SelectDeleteKey
        {
            get
            {
                return this._SelectDeleteKey;
            }
            set
            {
                // Third radio flag. ViewDispUpdate shows the delete-key area whenever the other
                // two flags are false, without reading this one. StartButtonCommandProcess,
                // however, reads this property directly to choose the delete event.
                this._SelectDeleteKey = value;
                ViewDispUpdate();
                this.RaisePropertyChanged("SelectDeleteKey");
            }
        }

        /// <summary>
        /// 「削除キー内のアプリを削除(再試行時用)」表示エリアの取得取得設定をします
        /// </summary>
        private Visibility _deleteKeyVisible { get; set; }
        /// <summary>
        /// Written by ViewDispUpdate when the i-PRO panel is visible: Visible only in its final
        /// branch, and Collapsed otherwise.
        /// </summary>
        public Visibility DeleteKeyVisible
        {
            get
            {
                return this._deleteKeyVisible;
            }
            set
            {
                this._deleteKeyVisible = value;
                this.RaisePropertyChanged("DeleteKeyVisible");
            }
        }



        /// <summary>
        /// 『アンインストール開始』又は『削除開始』Button のToolTipを取得取得設定をします
        /// </summary>  
        public string BtnStartTooltip
        {
            get
            {
                return _btnStartTooltip;
            }

            set
            {
                _btnStartTooltip = value;
                this.RaisePropertyChanged("BtnStartTooltip");
            }
        }

        /// <summary>
        /// 認証キー　入力可能文字チェックを行うためのクラスを取得設定します
        /// </summary>
        public InputLimitSettings ExtMprId_InputLimit { get; set; }
        #endregion /プロパティ

        #region コンストラクタ

        /// <summary>
        /// 初期化処理
        /// </summary>
        public ExtSoftUnInstallViewModel()
        {
            //初期化
            ExtSoftDispWord = new ExtSoftwareDispWord();
            // Starts empty. It is filled by the first ViewDispUpdate, which the SelectUninstall
            // assignment further down triggers.
            BtnStartTooltip = string.Empty;
            // Starts in input mode, so values the user types into the key box are forwarded to the
            // device list after validation.
            _isInputMode = true;

            // The order of the following steps matters. WordModel must exist and hold words before
            // SelectUninstall is set, because that setter runs ViewDispUpdate, which reads
            // WordModel tooltips. SetMargin comes last, after the base size has been set.
            ExtMprId_InputLimit = Utility.CreateInputLimit(InputlimitDataList.ExtAppUninstallMprId);

            //名称モデルクラスの生成
            this.WordModel = new WordModel_ExtensionEditView();

            //言語設定による表示名称変更
            SetWord();

            //初期化
            this.SelectUninstall = true;


            //コマンドに実行メソッドを追加
            this.StartButtonCommand = new DelegateCommand(StartButtonCommandProcess);

            //--------↓↓↓↓↓ _pnlBaceLayer DATA ↓↓↓↓↓-------
            //画面基本幅設定
            this.SetViewWidth(VIEWWIDTHBASE);

            //画面基本高さ設定
            this.SetViewHeight(VIEWHEIGHTBASE);

            //AppMprId部分の表示領域を基本状態にする
            ExtCardHeight = EXTCARDHEIGHTMAX * CalculationHeightScalingRatio();

            //認証キーのテキストボックスを見えるようにする
            AppMprIdVisible = Visibility.Visible;

            //RAM不足メッセージを消しておく
            AppRamErrorMessageVisible = Visibility.Collapsed;
            //--------↑↑↑↑↑ _pnlBaceLayer DATA ↑↑↑↑↑-------

            //マージンの指定
            SetMargin();
        }

        /// <summary>
        /// 表示項目名を現在の選択言語で取得し直すメソッドです
        /// </summary>
        public override void SetWord()
        {
            // The nested word model is refreshed first, so the display-word rebuild and the final
            // WordModel notification both see strings in the current language. The WordModel
            // notification is needed because the nested properties do not notify.
            WordModel.SetWord();
            SetExtSoftDispWord();
            RaisePropertyChanged("WordModel");
        }
        #endregion


        #region パブリックメソッド


        /// <summary>
        /// ViewModelの項目の値をセットします
        /// </summary>
        /// <param name="itemDataList">DataModelから通知を受け取った値</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            //値が設定されていなければ処理を抜ける
            if (itemDataList == null)
            {
                // A null list changes nothing. An empty list also changes nothing, because the
                // loop body never runs.
                return;
            }

            // Entries are applied in list order, each through its property setter, so the setters'
            // side effects happen per entry: validation, scroll reset, RAM check and
            // notifications. Each Value must have the type cast in its case, or the cast throws.
            foreach (ViewItemData data in itemDataList)
            {
                switch (data.ItemID)
                {
                    case Define.EditViewItemID.ExtSoftDevData:
                        // Going through the property setter makes ChangeMprIdVisibility
                        // re-evaluate the RAM text of the loaded device.
                        this.ExtSoftDevData = (ExtSoftwareDevData)data.Value;
                        break;
                    case Define.EditViewItemID.ExtAppMrpId:
                        // Input mode is cleared around the assignment so the loaded key is
                        // validated and shown but not sent to the device list grid. It is restored
                        // immediately afterwards.
                        this._isInputMode = false;
                        this.AppMprId = (string)data.Value;
                        this._isInputMode = true;
                        break;

                    case Define.EditViewItemID.ExtAppMrpIdEnable:
                        this.AppMprIdEnable = (bool)data.Value;
                        break;

                    case Define.EditViewItemID.ExtAppExtSelectItem:
                        this.ExtSelectItem = (List<ComboItemInfo>)data.Value;
                        break;

                    case Define.EditViewItemID.ExtAppExtSelectId:
                        // A value that differs from the current selection raises the scroll-reset
                        // event as a side effect of loading.
                        this.SelectExtKindId = (Int32)data.Value;
                        break;
                    case Define.EditViewItemID.ExtAppAplCamera1Check:
                        this.ChkAplCamera1Check = (bool)data.Value;
                        break;
                    case Define.EditViewItemID.ExtAppAplCamera2Check:
                        this.ChkAplCamera2Check = (bool)data.Value;
                        break;
                    case Define.EditViewItemID.ExtAppAplCamera3Check:
                        this.ChkAplCamera3Check = (bool)data.Value;
                        break;
                    case Define.EditViewItemID.ExtAppAplCamera4Check:
                        this.ChkAplCamera4Check = (bool)data.Value;
                        break;
                    case Define.EditViewItemID.ExtAppPtnCamera1Check:
                        this.ChkPtnCamera1Check = (bool)data.Value;
                        break;
                    case Define.EditViewItemID.ExtAppPtnCamera2Check:
                        this.ChkPtnCamera2Check = (bool)data.Value;
                        break;
                    case Define.EditViewItemID.ExtAppPtnCamera3Check:
                        this.ChkPtnCamera3Check = (bool)data.Value;
                        break;
                    case Define.EditViewItemID.ExtAppPtnCamera4Check:
                        this.ChkPtnCamera4Check = (bool)data.Value;
                        break;
                    // The dictionary reference is replaced. It is later read by
                    // MakeAiRelaySelectedList and by the all-apps branch of GetItemData.
                    case Define.EditViewItemID.AiRelayAppPrmDicEvent:
                        this.ExtAppSupportDataDic = (Dictionary<int, ExtAppSupportData>)data.Value;
                        break;
                    case Define.EditViewItemID.AiRelayAppPrmSelectedEvent:
                        // This list is rebuilt by MakeAiRelaySelectedList whenever GetItemData
                        // takes the AI Relay branch, so a list loaded here does not survive that
                        // call.
                        this.AiRelaySelectedList = (List<ExtAppSupportData>)data.Value;
                        break;
                    case Define.EditViewItemID.AiRelayAppComboBoxItems:
                        this.AiRelayExtSelectItem = (List<ComboItemInfo>)data.Value;
                        break;
                    case Define.EditViewItemID.AiRelayAppComboBoxSelectedId:
                        // Goes through the setter, so a changed AI Relay selection raises the
                        // scroll-reset event like the other two selections.
                        this.AiRelaySelectExtKindId = (int)data.Value;
                        break;
                    case Define.EditViewItemID.AiRelayAppAplCamera2Check:
                        this.ChkAiRelayAplCamera2Check = (bool)data.Value;
                        break;
                    case Define.EditViewItemID.AiRelayAppAplCamera3Check:
                        this.ChkAiRelayAplCamera3Check = (bool)data.Value;
                        break;
                    case Define.EditViewItemID.AiRelayAppAplCamera4Check:
                        this.ChkAiRelayAplCamera4Check = (bool)data.Value;
                        break;
                    case Define.EditViewItemID.AiRelayAppUninstallCheck:
                        this.ChkAiRelayUninstallCheck = (bool)data.Value;
                        break;
                    #region "Unused"
                    // These IDs are accepted and ignored on input. GetItemData emits them as
                    // outputs that carry the module checkbox states of the i-PRO and partner
                    // panels.
                    case Define.EditViewItemID.ExtAppOtherCame1Check:
                        break;
                    case Define.EditViewItemID.ExtAppOtherCame2Check:
                        break;
                    case Define.EditViewItemID.ExtAppOtherCame3Check:
                        break;
                    case Define.EditViewItemID.ExtAppOtherCame4Check:
                        break;
                    #endregion
                    // Any other ID is ignored, so an entry this view model does not handle is
                    // skipped without error.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// ViewのUIに表示されている値をViewModelからDataModelに受け渡します
        /// </summary>
        /// <returns></returns>
        public override List<ViewItemData> GetItemData()
        {

            // If no panel is Visible, this list comes back empty.
            List<ViewItemData> itemDataList = new List<ViewItemData>();

            ViewItemData itemData = null;
            // Panels are tested in a fixed order: i-PRO, then AI Relay, then partner. The first
            // visible one alone decides the content, so only one panel's entries are returned even
            // when several visibilities are Visible.
            if (this.PnliPROAppVisible == Visibility.Visible)
            {
                //i-PROアプリアンインストール
                if (SelectUninstall)
                {
                    // 拡張機能選択
                    itemData = new ViewItemData();
                    // Sends the current selection. The four module checks that follow use the
                    // ExtAppOtherCame IDs, the same IDs the partner branch uses, so the receiver
                    // cannot tell the two panels apart by ID.
                    itemData.ItemID = Define.EditViewItemID.ExtAppExtSelectId;
                    itemData.Value = this.SelectExtKindId;
                    itemDataList.Add(itemData);

                    // アプリケーションモジュール１～４にチェックされているか（アンインストールメッセージ用）
                    itemData = new ViewItemData();
                    itemData.ItemID = Define.EditViewItemID.ExtAppOtherCame1Check;
                    itemData.Value = ChkAplCamera1Check;
                    itemDataList.Add(itemData);

                    itemData = new ViewItemData();
                    itemData.ItemID = Define.EditViewItemID.ExtAppOtherCame2Check;
                    itemData.Value = ChkAplCamera2Check;
                    itemDataList.Add(itemData);

                    itemData = new ViewItemData();
                    itemData.ItemID = Define.EditViewItemID.ExtAppOtherCame3Check;
                    itemData.Value = ChkAplCamera3Check;
                    itemDataList.Add(itemData);

                    itemData = new ViewItemData();
                    itemData.ItemID = Define.EditViewItemID.ExtAppOtherCame4Check;
                    itemData.Value = ChkAplCamera4Check;
                    itemDataList.Add(itemData);

                    // アンインストール用対象アプリリスト（使わない）
                    itemData = new ViewItemData();
                    // Sends an empty list in the AI Relay list slot, so every i-PRO branch returns
                    // that entry.
                    itemData.ItemID = Define.EditViewItemID.AiRelayAppPrmSelectedEvent;
                    itemData.Value = new List<ExtAppSupportData>();
                    itemDataList.Add(itemData);
                }
                //すべてのアプリをアンインストール
                else if (SelectAllAppUnInstall)
                {
                    // 拡張機能選択
                    itemData = new ViewItemData();
                    itemData.ItemID = Define.EditViewItemID.ExtAppExtSelectId;
                    // Sends a fixed -1 instead of SelectExtKindId. The four module flags that
                    // follow are forced true regardless of the checkboxes.
                    itemData.Value = -1;
                    itemDataList.Add(itemData);

                    // アプリケーションモジュール１～４にチェックされているか（アンインストールメッセージ用）
                    itemData = new ViewItemData();
                    itemData.ItemID = Define.EditViewItemID.ExtAppOtherCame1Check;
                    itemData.Value = true;
                    itemDataList.Add(itemData);

                    itemData = new ViewItemData();
                    itemData.ItemID = Define.EditViewItemID.ExtAppOtherCame2Check;
                    itemData.Value = true;
                    itemDataList.Add(itemData);

                    itemData = new ViewItemData();
                    itemData.ItemID = Define.EditViewItemID.ExtAppOtherCame3Check;
                    itemData.Value = true;
                    itemDataList.Add(itemData);

                    itemData = new ViewItemData();
                    itemData.ItemID = Define.EditViewItemID.ExtAppOtherCame4Check;
                    itemData.Value = true;
                    itemDataList.Add(itemData);

                    // アンインストール用対象アプリリスト
                    itemData = new ViewItemData();
                    itemData.ItemID = Define.EditViewItemID.AiRelayAppPrmSelectedEvent;
                    // Sends every entry of ExtAppSupportDataDic in dictionary enumeration order.
                    // The dictionary must have been set earlier through SetItemData or
                    // SetAiRelayAppDic.
                    itemData.Value = this.ExtAppSupportDataDic.Values.ToList();
                    itemDataList.Add(itemData);
                }
                else
                {
                    // Covers the delete-key option, and the case where no radio flag is set. Only
                    // the empty list entry is returned; the selection and module checks are not
                    // sent.
                    itemData = new ViewItemData();
                    itemData.ItemID = Define.EditViewItemID.AiRelayAppPrmSelectedEvent;
                    itemData.Value = new List<ExtAppSupportData>();
                    itemDataList.Add(itemData);
                }
            }
            else if (this.PnlAiRelayVisible == Visibility.Visible)
            {
                //選択対象アンインストールリストを作成
                MakeAiRelaySelectedList();
                // アンインストール対象リストのセット
                itemData = new ViewItemData();
                // The list was rebuilt immediately before this, so it reflects the current combo
                // selection and checkboxes rather than any list SetItemData loaded.
                itemData.ItemID = Define.EditViewItemID.AiRelayAppPrmSelectedEvent;
                itemData.Value = this.AiRelaySelectedList;
                itemDataList.Add(itemData);

                // 修正No.9の対応（アンインストール時に必要となる情報を追加）
                // 拡張機能選択
                itemData = new ViewItemData();
                // Next come the selection id, the module 2–4 checks and the uninstall-only flag,
                // each under its own AI Relay ID, which is the same ID SetItemData accepts.
                itemData.ItemID = Define.EditViewItemID.AiRelayAppComboBoxSelectedId;
                itemData.Value = this.AiRelaySelectExtKindId;
                itemDataList.Add(itemData);

                // アプリケーションモジュール2～4にチェックされているか（アンインストールメッセージ用）
                itemData = new ViewItemData();
                itemData.ItemID = Define.EditViewItemID.AiRelayAppAplCamera2Check;
                itemData.Value = ChkAiRelayAplCamera2Check;
                itemDataList.Add(itemData);

                itemData = new ViewItemData();
                itemData.ItemID = Define.EditViewItemID.AiRelayAppAplCamera3Check;
                itemData.Value = ChkAiRelayAplCamera3Check;
                itemDataList.Add(itemData);

                itemData = new ViewItemData();
                itemData.ItemID = Define.EditViewItemID.AiRelayAppAplCamera4Check;
                itemData.Value = ChkAiRelayAplCamera4Check;
                itemDataList.Add(itemData);

                itemData = new ViewItemData();
                itemData.ItemID = Define.EditViewItemID.AiRelayAppUninstallCheck;
                itemData.Value = ChkAiRelayUninstallCheck;
                itemDataList.Add(itemData);
            }
            else if (this.PnlPartnerAppVisible == Visibility.Visible)
            {
                //拡張機能選択
                itemData = new ViewItemData();
                // Partner branch: its module checks reuse the ExtAppOtherCame IDs of the i-PRO
                // branch, and it closes with an empty AI Relay list entry.
                itemData.ItemID = Define.EditViewItemID.ExtAppExtSelectId;
                itemData.Value = this.SelectExtKindId;
                itemDataList.Add(itemData);

                // アプリケーションモジュール１～４にチェックされているか（アンインストールメッセージ用）
                itemData = new ViewItemData();
                itemData.ItemID = Define.EditViewItemID.ExtAppOtherCame1Check;
                itemData.Value = ChkPtnCamera1Check;
                itemDataList.Add(itemData);

                itemData = new ViewItemData();
                itemData.ItemID = Define.EditViewItemID.ExtAppOtherCame2Check;
                itemData.Value = ChkPtnCamera2Check;
                itemDataList.Add(itemData);

                itemData = new ViewItemData();
                itemData.ItemID = Define.EditViewItemID.ExtAppOtherCame3Check;
                itemData.Value = ChkPtnCamera3Check;
                itemDataList.Add(itemData);

                itemData = new ViewItemData();
                itemData.ItemID = Define.EditViewItemID.ExtAppOtherCame4Check;
                itemData.Value = ChkPtnCamera4Check;
                itemDataList.Add(itemData);

                // AI Relayアプリ用アンインストールリスト（使わない）
                itemData = new ViewItemData();
                itemData.ItemID = Define.EditViewItemID.AiRelayAppPrmSelectedEvent;
                itemData.Value = new List<ExtAppSupportData>();
                itemDataList.Add(itemData);
            }

            return itemDataList;
        }

        /// <summary>
        /// AI Relayアプリのアンインストールリストを作産成する
        /// </summary>
        private void MakeAiRelaySelectedList()
        {
            // The result starts empty and replaces AiRelaySelectedList at the end in every case.
            // With a null dictionary, the list becomes empty.
            List<ExtAppSupportData> retList = new List<ExtAppSupportData>();
            if (null != ExtAppSupportDataDic)
            {
                // Stays null when the combo selection matches no key and the uninstall-only check
                // is off. In that case no entry qualifies and the result is empty.
                List<int> selectedId = null;
                //選択拡張機能に含まれるIDの洗い出し
                if (ExtAppSupportDataDic.ContainsKey(this.AiRelaySelectExtKindId))
                {
                    // The combo value is used as a dictionary key. Only that entry's WordId is
                    // taken, and later every entry that shares the same WordId qualifies, not just
                    // this one.
                    ExtAppSupportData target = ExtAppSupportDataDic[this.AiRelaySelectExtKindId];
                    selectedId = new List<int>() { target.WordId };
                }
                //対象モジュールがアンインストール情報のみを対象にする（恒常条件）
                if (ChkAiRelayUninstallCheck)
                {
                    if (selectedId == null)
                    {
                        selectedId = new List<int>();
                    }
                    // Any guards FirstOrDefault, whose default pair would have a null Value. Only
                    // the first matching entry's WordId is added, in dictionary enumeration order.
                    if (ExtAppSupportDataDic.Any((c) => c.Value.IsRelayAppOnlyRelay()))
                    {
                        selectedId.Add(ExtAppSupportDataDic.FirstOrDefault((c) => c.Value.IsRelayAppOnlyRelay()).Value.WordId);
                    }
                }

                //チェックしたものだけを対象にする
                Dictionary<string, bool> chkedList = new Dictionary<string, bool>()
                {
                    { Camera_No_Regex.Match("ChkAiRelayAplCamera2Check").Groups[0].Value.ToString(), ChkAiRelayAplCamera2Check},
                    { Camera_No_Regex.Match("ChkAiRelayAplCamera3Check").Groups[0].Value.ToString(), ChkAiRelayAplCamera3Check},
                    { Camera_No_Regex.Match("ChkAiRelayAplCamera4Check").Groups[0].Value.ToString(), ChkAiRelayAplCamera4Check }
                };

                // chkedList maps a module digit to its checkbox. Camera_No_Regex matches one digit
                // preceded by "ChkAiRelayAplCamera", and the lookbehind is zero-width, so
                // Groups[0] is the digit alone: "ChkAiRelayAplCamera3Check" gives the key "3".
                foreach (var item in ExtAppSupportDataDic)
                {
                    ExtAppSupportData extAppSupportData = item.Value;
                    // Worked example: A (WordId 100, module "2"), B (WordId 100, module "3") and C
                    // (WordId 200, relay-only, module "2"). The combo selects A's key and
                    // uninstall-only is on, so selectedId = {100, 200}. With check 2 on and check
                    // 3 off, A and C are added and B is dropped.
                    if (selectedId != null && selectedId.Contains(extAppSupportData.WordId))
                    {
                        // GetCameraNo's string must equal a key exactly. A value other than "2",
                        // "3" or "4" finds no key and the entry is excluded.
                        string cameraNo = extAppSupportData.GetCameraNo();
                        if (chkedList.ContainsKey(cameraNo) && chkedList[cameraNo])
                        {
                            retList.Add(extAppSupportData);
                        }
                    }
                }

            }
            AiRelaySelectedList = retList;
        }

        /// <summary>
        /// Viewで持っている拡張機能ComboBoxの選択した情報を取得します
        /// </summary>
        public void SetComboItemData(List<ComboItemInfo> comboItem)
        {
            // ItemsSource is replaced first; the selection is then reassigned against the new
            // items.
            this.ExtSelectItem = comboItem;

            Int32 initialExtNameId = this.SelectExtKindId;
            // Assigning -1 and then the old value forces two notifications, so the combo
            // re-selects within the new list. Because the value changes twice, the scroll reset
            // fires twice unless the old value was already -1.
            this.SelectExtKindId = -1;
            this.SelectExtKindId = initialExtNameId;

            //拡張機能ComboBoxの値が全アプリとなるようにする
            Boolean isSame = false;
            // Expects a non-null list, since it is enumerated. If the old value is not among the
            // items, the first item is chosen: with old value 7 and items 0, 3, 5, the selection
            // becomes 0. An empty list keeps the old value.
            foreach (ComboItemInfo item in comboItem)
            {
                if (initialExtNameId == item.Value)
                {
                    isSame = true;
                    break;
                }
            }

            if (!isSame)
            {
                if (comboItem.Count > 0)
                {
                    this.SelectExtKindId = comboItem[0].Value;
                }
            }
        }


        /// <summary>
        /// Viewで持っている拡張機能ComboBoxの選択した情報を取得します
        /// </summary>
        public void SetPartnerAppComboItemData(List<ComboItemInfo> comboItem)
        {
            // Same procedure as SetComboItemData, applied to the partner item list and
            // PartnerAppSelectExtKindId.
            this.PartnerAppExtSelectItem = comboItem;

            // The -1 round trip forces the partner combo to re-match its selection in the new
            // items, with the scroll-reset side effects of the setter.
            Int32 initialExtNameId = this.PartnerAppSelectExtKindId;
            this.PartnerAppSelectExtKindId = -1;
            this.PartnerAppSelectExtKindId = initialExtNameId;

            //拡張機能ComboBoxの値が全アプリとなるようにする
            Boolean isSame = false;
            foreach (ComboItemInfo item in comboItem)
            {
                if (initialExtNameId == item.Value)
                {
                    isSame = true;
                    break;
                }
            }

            // Falls back to the first partner item only when the old value is absent and the list
            // is non-empty. Otherwise the old value stays.
            if (!isSame)
            {
                if (comboItem.Count > 0)
                {
                    this.PartnerAppSelectExtKindId = comboItem[0].Value;
                }
            }
        }

        /// <summary>
        /// Viewで持っている拡張機能ComboBoxの選択した情報を取得します
        /// </summary>
        public void SetAiRelayComboItemData(List<ComboItemInfo> comboItem)
        {
            // Same procedure for the AI Relay combo. The chosen value must also be a key of
            // ExtAppSupportDataDic for MakeAiRelaySelectedList to find its entry.
            this.AiRelayExtSelectItem = comboItem;

            Int32 initialExtNameId = this.AiRelaySelectExtKindId;
            this.AiRelaySelectExtKindId = -1;
            this.AiRelaySelectExtKindId = initialExtNameId;

            //拡張機能ComboBoxの値が全アプリとなるようにする
            Boolean isSame = false;
            foreach (ComboItemInfo item in comboItem)
            {
                if (initialExtNameId == item.Value)
                {
                    isSame = true;
                    break;
                }
            }

            // Falls back to the first AI Relay item when the old selection is absent and items
            // exist, so MakeAiRelaySelectedList then looks up that item's value.
            if (!isSame)
            {
                if (comboItem.Count > 0)
                {
                    this.AiRelaySelectExtKindId = comboItem[0].Value;
                }
            }
        }

        /// <summary>
        /// AI Relayアプリ用の拡張機能アプリデータ辞書情報を設定する
        /// </summary>
        public void SetAiRelayAppDic(Dictionary<int, ExtAppSupportData> extAppSupportDataDic)
        {
            // Stores the reference without raising a notification. It is read when GetItemData
            // next runs.
            this.ExtAppSupportDataDic = extAppSupportDataDic;
        }

        /// <summary>
        /// 選択タブに応じて表示する設定パネルを切り替えるメソッドです
        /// </summary>
        public override void ChangeTabPageEditArea(Int32 wordID)
        {
            // A word ID not listed leaves all three panels unchanged. Each assignment runs
            // ViewDispUpdate, so the last assignment in each case decides the final tooltip.
            switch (wordID)
            {
                case Define.TabPageWordId.EXT_APP_AICAM_TAB_PARTNERAPP:      // パートナーアプリ

                    this.PnliPROAppVisible = Visibility.Collapsed;
                    this.PnlAiRelayVisible = Visibility.Collapsed;
                    this.PnlPartnerAppVisible = Visibility.Visible;
                    break;
                case Define.TabPageWordId.EXT_APP_AICAM_AIRELAY:      // AI Relay

                    this.PnliPROAppVisible = Visibility.Collapsed;
                    this.PnlAiRelayVisible = Visibility.Visible;
                    this.PnlPartnerAppVisible = Visibility.Collapsed;
                    break;
                // Five tab IDs share the i-PRO panel. In this case the i-PRO panel is made visible
                // first, so the two later calls to ViewDispUpdate already take the i-PRO branch.
                case Define.TabPageWordId.PRO_APP_RECREATION:      // 復旧
                case Define.TabPageWordId.PRO_APP_PACKINSTALL:          // 一括インストール
                case Define.TabPageWordId.PRO_APP_APPINSTALL:           // アプリインストール
                case Define.TabPageWordId.PRO_APP_EXTSETTING:           // 拡張設定
                case Define.TabPageWordId.PRO_APP_APPLAUNCHERINSTALL:   // アプリランチャーインストール

                    this.PnliPROAppVisible = Visibility.Visible;
                    this.PnlAiRelayVisible = Visibility.Collapsed;
                    this.PnlPartnerAppVisible = Visibility.Collapsed;

                    break;
            }
        }

        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 制御ラジオボタン挙動における表示変更
        /// </summary>
        private void ViewDispUpdate()
        {
            // The selected-app tooltip is set first and overridden only for the i-PRO all-apps and
            // delete-key options. Outside the i-PRO panel, UnInstallVisible and DeleteKeyVisible
            // are left untouched.
            BtnStartTooltip = this.WordModel.btnStUninstTooltip;

            if (PnliPROAppVisible == Visibility.Visible)
            {
                // Precedence is SelectUninstall, then SelectAllAppUnInstall, and otherwise delete
                // key. The last branch therefore also covers the case where all three flags are
                // false.
                if (SelectUninstall == true)
                {
                    this.UnInstallVisible = Visibility.Visible;
                    this.DeleteKeyVisible = Visibility.Collapsed;
                }
                else if (SelectAllAppUnInstall == true)
                {
                    this.UnInstallVisible = Visibility.Collapsed;
                    this.DeleteKeyVisible = Visibility.Collapsed;
                    BtnStartTooltip = this.WordModel.btnStAllAppUninstTooltip;
                }
                else
                {
                    this.UnInstallVisible = Visibility.Collapsed;
                    this.DeleteKeyVisible = Visibility.Visible;
                    BtnStartTooltip = this.WordModel.btnStDelKeyTooltip;
                }
            }
        }

        /// <summary>
        /// 『アンインストール開始』又は『削除開始』　Button がクリックされたとき、コマンドにより呼ばれる
        /// </summary>
        private void StartButtonCommandProcess()
        {
            // While the i-PRO panel is hidden, the uninstall event is raised regardless of
            // SelectDeleteKey. The delete event needs both the i-PRO panel and that flag.
            if ((PnliPROAppVisible == Visibility.Visible) && SelectDeleteKey == true)
            {
                //削除を開始する
                this.GenerateAdminConsoleEvent(Define.AcEventId.ExtApp_StartDel_Click);
            }
            else
            {
                //アンインストールを開始する
                this.GenerateAdminConsoleEvent(Define.AcEventId.ExtApp_StartUninstall_Click);
            }
        }

        /// <summary>
        /// 認証キー入力チェックメソッド
        /// </summary>
        private void AppMprIdValidate()
        {
            // 未入力時は、入力エラー設定を行わない
            if (this.AppMprId == null)
            {
                // A null key neither adds nor removes an error, so an error from an earlier value
                // stays until a non-null value is validated.
                return;
            }

            // Validated with 16 as the second argument. A failing value adds the error message and
            // is not forwarded to the grid.
            if (!Utility.ExtTextBoxValidate(this.AppMprId, 16))
            {
                this.AddError("AppMprId", WordModel.ErrMsg_NoMatchType);
            }
            else
            {
                // A passing value clears the error. In input mode it is then forwarded under the
                // MprId column.
                RemoveError("AppMprId");

                if (_isInputMode)
                {
                    this.ChangeDataTable(Define.DataGridColumnName.MprId, this.AppMprId);
                }
            }
        }

        /// <summary>
        /// データテーブル(DataGrid)の情報を変更するメソッド
        /// </summary>
        /// <param name="colName">変更したい列名</param>
        /// <param name="value">変更したい値</param>
        private void ChangeDataTable(string colName, object value)
        {
            // An empty string is not forwarded, so clearing the box leaves the grid's previous
            // value in place.
            if (value.ToString().Length == 0)
            {
                return;
            }

            // The column name and string value travel in event args through
            // GenerateDeviceListSubWindowViewEvent. In this class, that is the only route to the
            // device list.
            DeviceListSubWindowViewEventArgs data = new DeviceListSubWindowViewEventArgs();
            data.DevListColName = colName;
            data.DevListColValue = value.ToString();
            this.GenerateDeviceListSubWindowViewEvent(data);
        }


        /// <summary>
        /// アプリ情報表示列の表示名称を言語情報検索で指定言語の表示名称に変えます
        /// </summary>
        private void SetExtSoftDispWord()
        {
            // A new instance is built and assigned whole, so a single ExtSoftDispWord notification
            // refreshes every column label at once.
            ExtSoftwareDispWord dispWord = new ExtSoftwareDispWord();

            dispWord.Model = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_MODEL);
            dispWord.IpAddr = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_DS_COL_IP_ADDR);
            dispWord.MacAddr = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_MAC_ADDRESS);
            dispWord.SerialNo = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_DS_COL_SERIAL_NO);
            dispWord.CamTitle = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_CAMERA_TITLE);
            dispWord.Version = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_DS_COL_VERSION);
            dispWord.SDK = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_EXT_INFO_01);
            dispWord.ROM = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_EXT_INFO_02);
            dispWord.RAM = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_EXT_INFO_03);

            ExtSoftDispWord = dispWord;
        }

        /// <summary>
        /// 認証キーのテキストボックスとエラー文を切り替えます
        /// </summary>
        private void ChangeMprIdVisibility()
        {
            //RAMが確保できていない場合、テキストボックスが表示されないようにする
            if (ExtSoftDevData.RAM.StartsWith("-"))
            {
                // RAM text beginning with "-", such as "-1", hides the key box and shows the RAM
                // error. Text such as "512" gives the opposite.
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
        /// eventResetスクロールのイベントを起動する
        /// </summary>
        private void ReloacteScroll()
        {
            // Raised only by the three selection setters, and only when their stored value
            // changes.
            this.GenerateAdminConsoleEvent(Define.AcEventId.ExtApp_Reset_Scroll);
        }

        /// <summary>
        /// マージンの設定を行っています
        /// </summary>
        public void SetMargin()
        {
            // basic margin
            // 8x       4y         8x
            // 12x      8y        12x
            // 16x      12y        16x
            // 24x

            // modification 
            Margin_pnlBaseLayer = new Thickness(Margin8pxW, 0, Margin8pxW, Margin4pxH);
            // Values come from the base class's scaled margin properties, in left, top, right,
            // bottom order. The method is public, but these properties do not notify, so bindings
            // keep the values assigned in the constructor.
            Margin_card = new Thickness(Margin5pxW, Margin8pxH, Margin5pxW, Margin8pxH);		// 16 → 8
            Margin_extSoftDevCard = new Thickness(Margin5pxW, 0, Margin5pxW, Margin8pxH);		// 16 → 8
            Margin_InnerCard = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);	// 24 → 16
            Margin_grdSplitter = new Thickness(Margin10pxW, Margin4pxH, Margin10pxW, Margin4pxH);	// 20 → 8
            Margin_txtMprId = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin16pxH);		// 12 → 16
            Margin_rb = new Thickness(Margin8pxW, Margin12pxH, Margin8pxW, Margin8pxH);           // 12 → 16 → 8

            // Horizontal indent only: 24 on the left, 16 on the right, no vertical space.
            Margin_txtDesc = new Thickness(Margin24pxW, 0, Margin16pxW, 0);
            Margin_cdExtSelect = new Thickness(Margin24pxW, Margin8pxH, Margin24pxW, Margin10pxW);	// 32 → 24
            Margin_cmbExtSelect = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin12pxH);    // 12 → 24
            Margin_lblRamErrorMsg = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin8pxH);       // ※元画面にはRAM不足エラーメッセージテキストのマージンはなかったので　新規に追加
        }
        #endregion /プライベートメソッド
        
        #region "Fields"

        /// <summary>
        /// チェックボックス[アプリケーションモジュール1]　のチェック情報を取得/取得設定します
        /// </summary>
        bool _chkAplCamera1Check;

        /// <summary>
        /// チェックボックス[アプリケーションモジュール2]　のチェック情報を取得/取得設定します
        /// </summary>
        bool _chkAplCamera2Check;

        /// <summary>
        /// チェックボックス[アプリケーションモジュール3]　のチェック情報を取得/取得設定します
        /// </summary>
        bool _chkAplCamera3Check;

        /// <summary>
        /// チェックボックス[アプリケーションモジュール4]　のチェック情報を取得/取得設定します
        /// </summary>
        bool _chkAplCamera4Check;

        /// <summary>
        /// チェックボックス[パートナーアプリケーションモジュール1]　のチェック情報を取得/再設定します
        /// </summary>
        bool _chkPtnCamera1Check;

        /// <summary>
        /// チェックボックス[パートナーアプリケーションモジュール2]　のチェック情報を取得/再設定します
        /// </summary>
        bool _chkPtnCamera2Check;

        /// <summary>
        /// チェックボックス[パートナーアプリケーションモジュール3]　のチェック情報を取得/再設定します
        /// </summary>
        bool _chkPtnCamera3Check;

        /// <summary>
        /// チェックボックス[パートナーアプリケーションモジュール4]　のチェック情報を取得/再設定します
        /// </summary>
        bool _chkPtnCamera4Check;

        /// <summary>
        /// Cht：「アプリケーションモジュール」番号部分を抽出するための正規表現情報
        /// </summary>
        private static readonly Regex Camera_No_Regex = new Regex("(?<=(ChkAiRelayAplCamera))\\d{1}");
        #endregion

        #region "ネスト"
        /// <summary>
        /// 名称モデル
        /// </summary>
        public class WordModel_ExtensionEditView
        {
            /// <summary>
            ///認証キー
            /// </summary>
            public string MprID { get; set; }

            /// <summary>
            ///eMMCの空き容量がありません
            /// </summary>
            public string lblRamErrorMsg { get; set; }

            /// <summary>
            ///選択したアプリをアンインストール
            /// </summary>
            public string txtUnInstall { get; set; }

            /// <summary>
            ///i-PROアプリ用設定を削除（失敗時リトライで使用）
            /// </summary>
            public string txtDescUninstall { get; set; }

            /// <summary>
            ///拡張機能選択
            /// </summary>
            public string cmbExtSelect { get; set; }

            /// <summary>
            ///選択したアプリをアンインストール
            /// </summary>
            public string txtPartnerAppUnInstall { get; set; }

            /// <summary>
            ///i-PROアプリ用設定を削除（失敗時リトライで使用）
            /// </summary>
            public string txtDescPartnerAppUninstall { get; set; }

            /// <summary>
            ///拡張機能選択
            /// </summary>
            public string cmbPartnerAppExtSelect { get; set; }

            /// <summary>
            ///選択したアプリを削除キーから削除
            /// </summary>
            public string txtDeleteKey { get; set; }

            /// <summary>
            ///アンインストール開始
            /// </summary>
            public string btnStart { get; set; }

            /// <summary>
            ///選択した拡張機能アプリのアンインストールを開始します
            /// </summary>
            public string btnStUninstTooltip { get; set; }
            
            /// <summary>
            ///すべての拡張機能アプリのアンインストールを開始します
            /// </summary>
            public string btnStAllAppUninstTooltip { get; set; }

            /// <summary>
            ///削除キー内のアプリを削除を開始します
            /// </summary>
            public string btnStDelKeyTooltip { get; set; }

            /// <summary>
            ///削除中に通信障害等が発生してアプリ削除が失敗した場合...
            /// </summary>
            public string txtDescDeleteKey { get; set; }

            /// <summary>
            /// 許可しない文字が含まれています
            /// </summary>
            public string ErrMsg_NoMatchType { get; set; }

            /// <summary>
            /// 選択カメラ
            /// </summary>
            public string lblSelectKMSCamera { get; set; }

            /// <summary>
            ///アプリケーションモジュール1
            /// </summary>
            public string chkAplCamera1 { get; set; }

            /// <summary>
            ///アプリケーションモジュール2
            /// </summary>
            public string chkAplCamera2 { get; set; }

            /// <summary>
            ///アプリケーションモジュール3
            /// </summary>
            public string chkAplCamera3 { get; set; }

            /// <summary>
            ///アプリケーションモジュール4
            /// </summary>
            public string chkAplCamera4 { get; set; }

            /// <summary>
            /// 選択カメラ
            /// </summary>
            public string lblSelectPtnCamera { get; set; }

            /// <summary>
            ///パートナーアプリケーションモジュール1
            /// </summary>
            public string chkPartnerAplCamera1 { get; set; }

            /// <summary>
            ///パートナーアプリケーションモジュール2
            /// </summary>
            public string chkPartnerAplCamera2 { get; set; }

            /// <summary>
            ///パートナーアプリケーションモジュール3
            /// </summary>
            public string chkPartnerAplCamera3 { get; set; }

            /// <summary>
            ///パートナーアプリケーションモジュール4
            /// </summary>
            public string chkPartnerAplCamera4 { get; set; }

            /// <summary>
            ///すべてのアプリをアンインストール
            /// </summary>
            public string txtAllAppUnInstall { get; set; }

            /// <summary>
            ///選択したアプリをアンインストール
            /// </summary>
            public string txtAiRelayUnInstall { get; set; }

            /// <summary>
            ///拡張機能選択
            /// </summary>
            public string cmbAiRelayExtSelect { get; set; }

            /// <summary>
            /// 選択カメラ
            /// </summary>
            public string lblSelectAiRelayCamera { get; set; }

            /// <summary>
            ///アプリケーションモジュール2
            /// </summary>
            public string chkAiRelayAplCamera2 { get; set; }

            /// <summary>
            ///アプリケーションモジュール3
            /// </summary>
            public string chkAiRelayAplCamera3 { get; set; }

            /// <summary>
            ///アプリケーションモジュール4
            /// </summary>
            public string chkAiRelayAplCamera4 { get; set; }

            /// <summary>
            /// Filled in SetWord from WD_APP_ONLY_UNINST_MODULE. Like the other strings here, it
            /// raises no notification of its own.
            /// </summary>
            public string chkAiRelayUninstall { get; set; }

            /// <summary>
            /// 名称を更新するメソッドです
            /// </summary>
            public void SetWord()
            {
                // Each string is read from the shared wording service in its current language.
                // Several properties share one word ID: txtUnInstall and txtAiRelayUnInstall both
                // use WD_SELECT_APP_ID, and the three extension-select labels use WD_EXT_APP_ID.
                this.MprID = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_HAND_OVER_KEY);
                this.lblRamErrorMsg = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_LACK_EMMC);
                this.txtUnInstall = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_SELECT_APP_ID);
                this.txtDescUninstall = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_SELECT_APP_EXP);
                this.cmbExtSelect = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_EXT_APP_ID);
                this.txtPartnerAppUnInstall = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_DAMAGED_APP_ID);
                this.txtDescPartnerAppUninstall = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_SELECT_APP_EXP);
                this.cmbPartnerAppExtSelect = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_EXT_APP_ID);
                this.txtDeleteKey = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_CURE_APP_KEY);
                this.txtDescDeleteKey = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_DEV_APP_KEY);
                this.btnStart = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_UNINSTALL);
                this.btnStUninstTooltip = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_UNINSTALL_DESC);
                this.btnStDelKeyTooltip = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_DEL_DESC);
                this.ErrMsg_NoMatchType = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_CHECK_VALUE_ERRORMSG_09);
                this.lblSelectKMSCamera = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_SELECTED_KMS_CAM);
                this.lblSelectPtnCamera = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_SELECTED_KMS_CAM);
                // Module labels append a digit to the module word: if the word were "Module ", the
                // label would be "Module 1". Partner labels are built the same way, and AI Relay
                // labels exist only for 2–4.
                this.chkAplCamera1 = string.Format("{0}{1}", AcCommon.SharedInstance.Wording.GetWord(WordID.WD_APP_MODULE), "1");
                this.chkAplCamera2 = string.Format("{0}{1}", AcCommon.SharedInstance.Wording.GetWord(WordID.WD_APP_MODULE), "2");
                this.chkAplCamera3 = string.Format("{0}{1}", AcCommon.SharedInstance.Wording.GetWord(WordID.WD_APP_MODULE), "3");
                this.chkAplCamera4 = string.Format("{0}{1}", AcCommon.SharedInstance.Wording.GetWord(WordID.WD_APP_MODULE), "4");
                this.chkPartnerAplCamera1 = string.Format("{0}{1}", AcCommon.SharedInstance.Wording.GetWord(WordID.WD_APP_MODULE), "1");
                this.chkPartnerAplCamera2 = string.Format("{0}{1}", AcCommon.SharedInstance.Wording.GetWord(WordID.WD_APP_MODULE), "2");
                this.chkPartnerAplCamera3 = string.Format("{0}{1}", AcCommon.SharedInstance.Wording.GetWord(WordID.WD_APP_MODULE), "3");
                this.chkPartnerAplCamera4 = string.Format("{0}{1}", AcCommon.SharedInstance.Wording.GetWord(WordID.WD_APP_MODULE), "4");
                this.txtAllAppUnInstall = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_ALL_APP_ID);
                this.txtAiRelayUnInstall = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_SELECT_APP_ID);
                this.cmbAiRelayExtSelect = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_EXT_APP_ID);
                this.lblSelectAiRelayCamera = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_SELECTED_AI_CAM);
                this.chkAiRelayAplCamera2 = string.Format("{0}{1}", AcCommon.SharedInstance.Wording.GetWord(WordID.WD_APP_MODULE), "2");
                this.chkAiRelayAplCamera3 = string.Format("{0}{1}", AcCommon.SharedInstance.Wording.GetWord(WordID.WD_APP_MODULE), "3");
                this.chkAiRelayAplCamera4 = string.Format("{0}{1}", AcCommon.SharedInstance.Wording.GetWord(WordID.WD_APP_MODULE), "4");
                this.chkAiRelayUninstall = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_APP_ONLY_UNINST_MODULE);
                this.btnStAllAppUninstTooltip = AcCommon.SharedInstance.Wording.GetWord(WordID.WD_ALL_UNINSTALL_DESC);
            }
        }
        #endregion

    }
}
