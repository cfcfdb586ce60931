/*
 * Holds the bindable state of an extension software install screen whose IProExt, PartnerAppExt
 * and AiRelay cards are shown one at a time by ChangeTabPageEditArea. The host pushes values in
 * through SetItemData and reads results back through GetItemData. In GetItemData the visible card
 * decides which path, camera flags and app lists are sent under shared item IDs. Property setters
 * keep dependent state in step: paths recompute the confirm and install buttons, new device data
 * toggles the Mpr_ID controls, a valid Mpr_ID assigned outside SetItemData is forwarded to the
 * device list, and a changed kind index requests a relayout. Commands open file or folder dialogs,
 * open a contract PDF, or raise admin console events for the host. The constructor builds labels,
 * commands, sizes and margins, and SetWord can be called again to relabel after a language change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

using Lorvolin.Bus.AdminConsole.AcOnvifProtocol;


using System.Diagnostics;
using System.Windows.Markup;
using Forms = System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Screen state for installing extension software. The host sends values in through SetItemData
    /// and reads the user's choices back through GetItemData, and the card that is visible decides
    /// which values go back.
    /// </summary>
    public class ExtSoftInstallViewModel : ViewModelBase
    {

        #region 定数の宣言

        /// <summary>横幅の基準値</summary>
        private const int VIEWWIDTHBASE = 320;

        /// <summary>縦幅の基準値</summary>
        private const int VIEWHEIGHTBASE = 770;

        /// <summary>
        /// Card height before scaling. The constructor multiplies it by
        /// CalculationHeightScalingRatio to get ExtCardHeight, and nothing else in this class reads
        /// it, so changing it changes only the initial card height.
        /// </summary>
        private const int EXTCARDHEIGHTMAX = 220;

        #endregion

        #region 変数の宣言

        /// <summary>
        /// Backing value for ExtCardHeight. It is written once in the constructor and no method
        /// here recomputes it, so the card keeps that height unless something outside assigns
        /// ExtCardHeight.
        /// </summary>
        private double _extCardHeight;

        /// <summary>選択デバイスの拡張ソフト表示名称</summary>
        private ExtSoftwareDispWord _extSoftDispWord;
        /// <summary>選択デバイスの拡張ソフトウェアデータ</summary>
        private ExtSoftwareDevData _extSoftDevData;
        /// <summary>インストール対象のデバイスのMpr_ID入力内容 </summary>
        private string _appMprId;
        /// <summary>拡張ソフト対応デバイスのMpr_IDに関するコントロール活性のON/OFF</summary>
        private bool _appMprIdEnable;
        /// <summary>拡張ソフト対応デバイスのMpr_IDに関するコントロールの表示状態</summary>
        private Visibility _appMprIdVisible;
        /// <summary>インストール対象のデバイスの未インストールの場合、エラーメッセージを表示状態</summary>
        private Visibility _appRamErrorMessageVisible;

        /// <summary>フォルダパスの入力内容</summary>
        private string _selectFolderPath;
        /// <summary>「選択」ボタン活性のON/OFF</summary>
        private bool _confirmEnable;
        /// <summary>フォルダを選択するコントロールの表示状態</summary>
        private Visibility _isFolderVisible;
        /// <summary>ファイルを選択するコントロールの表示状態</summary>
        private Visibility _isFileVisible;
        /// <summary>「インストール」ボタン活性のON/OFF</summary>
        private bool _startEnable;
        /// <summary>ファイルパスの入力内容</summary>
        private string _selectFilePath;

        /// <summary>
        /// Gate for forwarding Mpr_ID edits. While true, a valid AppMprId is sent to the device
        /// list through ChangeDataTable. SetItemData sets it false only around its own AppMprId
        /// assignment and back to true afterwards. The constructor sets it true, so any AppMprId
        /// assignment outside SetItemData is treated as user input.
        /// </summary>
        private bool _isInputMode;
        /// <summary>テキストボックスの制限</summary>
        private WordModel_ExtensionEditView _wordModel;
        /// <summary>
        /// Backing value for IsHiddenMode. False pairs with the folder controls and the open-folder
        /// event of the confirm button; true pairs with the file controls and the open-file event.
        /// </summary>
        private bool _isHiddenMode;

        /// <summary>チェックボックスaplカメラ1のチェックフラグ</summary>
        private bool _chkAplCamera1Check;
        /// <summary>チェックボックスaplカメラ2のチェックフラグ</summary>
        private bool _chkAplCamera2Check;
        /// <summary>チェックボックスaplカメラ3のチェックフラグ</summary>
        private bool _chkAplCamera3Check;
        /// <summary>チェックボックスaplカメラ4のチェックフラグ</summary>
        private bool _chkAplCamera4Check;
        /// <summary>チェックボックス制約テキストカメラ1のチェックフラグ</summary>
        private bool _chkPtnCamera1Check;
        /// <summary>チェックボックス制約テキストカメラ2のチェックフラグ</summary>
        private bool _chkPtnCamera2Check;
        /// <summary>チェックボックス制約テキストカメラ3のチェックフラグ</summary>
        private bool _chkPtnCamera3Check;
        /// <summary>チェックボックス制約テキストカメラ4のチェックフラグ</summary>
        private bool _chkPtnCamera4Check;

        /// <summary>
        /// Visibility of the AiRelay card. Like the IProExt and PartnerAppExt visibilities it
        /// starts as default(Visibility), which is Visible. Until ChangeTabPageEditArea handles a
        /// tab, all three cards therefore report Visible and GetItemData takes its IProExt branch.
        /// </summary>
        private Visibility _aiRelayExtEditVisible;
        /// <summary>チェックボックスAiRelayカメラ2のチェックフラグ</summary>
        private bool _chkAiRelayCamera2Check;
        /// <summary>チェックボックスAiRelayカメラ3のチェックフラグ</summary>
        private bool _chkAiRelayCamera3Check;
        /// <summary>チェックボックスAiRelayカメラ4のチェックフラグ</summary>
        private bool _chkAiRelayCamera4Check;
        /// <summary>フォルダパスの入力内容</summary>
        private string _aiRelaySelectFolderPath;
        /// <summary>選択された拡張アプリのリスト</summary>
        private List<ExtAppSupportData> _aiRelaySelectedList;
        /// <summary>重複を除いた他の拡張アプリのリスト</summary>
        private List<ExtAppSupportData> _aiRelayOtherExceptDuplicateList;
        /// <summary>拡張ソフトの以下の情報　AppIdRev、InstallType、AppId、Appcompatibility_ver_x</summary>
        private List<ExtAppSupportData> _extAppSupportDatas;

        /// <summary>
        /// Backing value for GetAiRelaySelectedListFlag. It starts false and is only ever inverted,
        /// by ConfirmContinueCommandProcess.
        /// </summary>
        private bool _getAiRelaySelectedListFlag;
        /// <summary>言語切替を通知する</summary>
        private bool _isLanguageFlag;

        #endregion 変数の宣言
        //--------------------------------------------------------------

        #region コマンドの宣言
        /// <summary>「フォルダ参照」ボタンのコマンド</summary>
        public DelegateCommand FolderSelectCommand { get; private set; }

        /// <summary>「ファイル参照」ボタンのコマンド</summary>
        public DelegateCommand FileSelectCommand { get; private set; }
        /// <summary>「選択」ボタンの押下時に活性</summary>
        public DelegateCommand ConfirmButtonCommand { get; private set; }
        /// <summary>パートナーアプリ参照ボタンの押下時にファイル選択画面を開く</summary>
        public DelegateCommand PartnerAppFileSelectCommand { get; private set; }
        /// <summary>「インストール」ボタンの押下時に活性</summary>
        public DelegateCommand StartButtonCommand { get; private set; }
        /// <summary>「拡張アプリ契約内容」リンクボタンの押下時</summary>
        public DelegateCommand HlUseContractCommand { get; private set; }

        /// <summary>押下された時の処理(OKに反映させるために実装)</summary>
        public DelegateCommand ConfirmContinueCommand { get; set; }
        #endregion コマンドの宣言

        #region プロパティの宣言

        /// <summary>拡張ソフトの情報拡張拡張カードの高さ</summary>
        public double ExtCardHeight
        {
            get { return _extCardHeight; }
            // Like most setters in this class, this one stores and notifies without comparing to
            // the old value, so assigning an equal value still raises a change notification.
            set
            {
                _extCardHeight = value;
                RaisePropertyChanged("ExtCardHeight");
            }
        }

        /// <summary>選択デバイスの拡張ソフト表示名称</summary>
        public ExtSoftwareDispWord ExtSoftDispWord
        {

            get
            {
                return _extSoftDispWord;
            }
            set
            {
                // SetExtSoftDispWord swaps in a whole new object, so this notification is what
                // makes bound labels pick up the new language.
                _extSoftDispWord = value;
                RaisePropertyChanged("ExtSoftDispWord");
            }
        }
        /// <summary>選択デバイスの拡張ソフトウェアデータ</summary>
        public ExtSoftwareDevData ExtSoftDevData
        {
            get
            {
                return _extSoftDevData;
            }
            set
            {
                // The visibility update that follows reads ExtSoftDevData.RAM, so the assigned
                // data and its RAM text must be non-null. Example: RAM text starting with "-"
                // hides the Mpr_ID controls and shows the RAM error message; any other text, such
                // as "1.0", shows the controls and hides the message.
                _extSoftDevData = value;
                RaisePropertyChanged("ExtSoftDevData");

                // Visibility of the Mpr_ID controls and the RAM error message follows each new
                // device data assignment.
                ChangeMprIdVisibility();
            }
        }
        /// <summary>インストール対象のデバイスのMpr_ID入力内容 </summary>
        public string AppMprId
        {
            get
            {
                return _appMprId;
            }
            set
            {
                _appMprId = value;
                // Validation runs before the notification, so the error state and the confirm
                // button state are already updated when the view re-reads AppMprId. Because of
                // this order, ChangeDataTable can notify the device list before this property's
                // own notification is raised.
                AppMprIdValidate();
                RaisePropertyChanged("AppMprId");
            }
        }

        /// <summary>拡張ソフト対応デバイスのMpr_IDに関するコントロール活性のON/OFF</summary>
        public bool AppMprIdEnable
        {
            get
            {
                return _appMprIdEnable;
            }
            set
            {
                _appMprIdEnable = value;
                RaisePropertyChanged("AppMprIdEnable");
            }
        }
        /// <summary>拡張ソフト対応デバイスのMpr_IDに関するコントロールの表示状態</summary>
        public Visibility AppMprIdVisible
        {
            get
            {
                return _appMprIdVisible;
            }
            set
            {
                _appMprIdVisible = value;
                RaisePropertyChanged("AppMprIdVisible");
            }
        }
        /// <summary>インストール対象のデバイスの未インストールの場合、エラーメッセージを表示状態</summary>
        public Visibility AppRamErrorMessageVisible
        {
            get
            {
                return _appRamErrorMessageVisible;
            }
            set
            {
                _appRamErrorMessageVisible = value;
                RaisePropertyChanged("AppRamErrorMessageVisible");
            }
        }

        /// <summary>iProExtランチャーのみカードの表示/非表示切替</summary>
        public Visibility IProExtEditVisible
        {
            get { return _iProExtEditVisible; }
            // The IProExt visibility is read by GetItemData and FolderSelectCommandProcess to
            // decide which card's path and flags are used. It is compared only with Visible, so
            // Hidden and Collapsed behave alike there.
            set { _iProExtEditVisible = value; RaisePropertyChanged("IProExtEditVisible"); }
        }
        /// <summary>
        /// Auto-property backing store. Because it is private, only the public property above
        /// writes it, and its initial value is default(Visibility), which is Visible.
        /// </summary>
        private Visibility _iProExtEditVisible
        { get; set; }

        /// <summary>拡張ソフトの種類の選択リストのインデックス値</summary>
        public int SelectExtKindId
        {
            get
            {
                return _selectExtKindId;
            }
            set
            {
                // A relayout is requested only when the index really changes; assigning the same
                // value still raises the change notification below.
                if (_selectExtKindId != value)
                {
                    _selectExtKindId = value;

                    // ReloacteScroll only raises the ExtensionEditViewReLayout admin console
                    // event; no layout change happens inside this class.
                    ReloacteScroll();
                }
                else
                {
                    _selectExtKindId = value;
                }
                RaisePropertyChanged("SelectExtKindId");
            }
        }
        /// <summary>
        /// Backing auto-property for SelectExtKindId, starting at 0. SetComboItemData compares it
        /// with ComboItemInfo.Value, so it holds an item value, which need not equal the item's row
        /// position.
        /// </summary>
        private int _selectExtKindId
        { get; set; }

        /// <summary>拡張ソフトの種類のリスト</summary>
        public List<ComboItemInfo> ExtKindItem
        {
            get
            {
                return _extKindItem;
            }
            set
            {
                // The list reference is kept as given. Replacing it here does not re-check
                // SelectExtKindId against the new items; SetComboItemData is the path that does.
                _extKindItem = value;
                RaisePropertyChanged("ExtKindItem");
            }
        }
        private List<ComboItemInfo> _extKindItem
        { get; set; }

        /// <summary>フォルダパスの入力内容</summary>
        public string SelectFolderPath
        {
            get
            {
                return _selectFolderPath;
            }
            set
            {
                _selectFolderPath = value;
                RaisePropertyChanged("SelectFolderPath");

                // Runs after the notification, so ConfirmEnable is recomputed from the new path.
                // Example: "" or null disables the confirm button, and "C:\x" enables it.
                CheckConfirmBtnEnable();
            }
        }

        /// <summary>文字入力制限</summary>
        public InputLimitSettings ExtMprId_InputLimit { get; set; }

        /// <summary>「選択」ボタン活性のON/OFF</summary>
        public bool ConfirmEnable
        {
            get
            {
                return _confirmEnable;
            }
            set
            {
                _confirmEnable = value;

                RaisePropertyChanged("ConfirmEnable");

            }
        }
        /// <summary>フォルダを選択するコントロールの表示状態</summary>
        public Visibility IsFolderVisible
        {
            get
            {
                return _isFolderVisible;
            }
            set
            {
                // Written in this class only by the IsHiddenMode setter; the constructor's
                // IsHiddenMode = false leaves it Visible.
                _isFolderVisible = value;
                RaisePropertyChanged("IsFolderVisible");
            }
        }

        /// <summary>ファイルを選択するコントロールの表示状態</summary>
        public Visibility IsFileVisible
        {
            get
            {
                return _isFileVisible;
            }
            set
            {
                // Visible only while IsHiddenMode is true; the constructor leaves it Collapsed.
                _isFileVisible = value;
                RaisePropertyChanged("IsFileVisible");
            }
        }

        /// <summary>PartnerAppExtカードの表示/非表示切替</summary>
        public Visibility PartnerAppExtEditVisible
        {
            get { return _partnerAppExtEditVisible; }
            // GetItemData checks the PartnerAppExt visibility only after the IProExt check fails,
            // so if both were Visible the IProExt values would be sent.
            set { _partnerAppExtEditVisible = value; RaisePropertyChanged("PartnerAppExtEditVisible"); }
        }
        private Visibility _partnerAppExtEditVisible
        { get; set; }

        /// <summary>「インストール」ボタン活性のON/OFF</summary>
        public bool StartEnable
        {
            get
            {
                return _startEnable;
            }
            set
            {
                _startEnable = value;

                RaisePropertyChanged("StartEnable");

            }
        }

        /// <summary>ファイルパスの入力内容</summary>
        public string SelectFilePath
        {
            get
            {
                return _selectFilePath;
            }
            set
            {
                _selectFilePath = value;
                RaisePropertyChanged("SelectFilePath");

                // StartEnable is recomputed from the new path after the notification. Example:
                // after a file is picked in PartnerAppFileSelectCommandProcess, StartEnable
                // becomes true.
                CheckStartBtnEnable();
            }
        }

        /// <summary>拡張ソフトの情報テキストボックスの表示ワード</summary>
        public WordModel_ExtensionEditView WordModel
        {
            get { return _wordModel; }
            // The setter raises no change notification, so replacing WordModel alone does not
            // refresh the view. SetWord raises "WordModel" itself after refilling the strings.
            set { _wordModel = value; }
        }
        /// <summary>.ext非表示モード</summary>
        public bool IsHiddenMode
        {
            get
            {
                return _isHiddenMode;
            }
            set
            {
                // IsHiddenMode raises no notification of its own; the view learns of a change only
                // through IsFolderVisible and IsFileVisible. ConfirmButtonCommandProcess also
                // reads it to pick the event it sends.
                _isHiddenMode = value;

                // Folder and file selection controls are kept mutually exclusive: exactly one is
                // Visible at any time.
                if (_isHiddenMode != true)
                {
                    IsFolderVisible = Visibility.Visible;
                    IsFileVisible = Visibility.Collapsed;
                }
                else
                {
                    IsFolderVisible = Visibility.Collapsed;
                    IsFileVisible = Visibility.Visible;
                }
            }
        }

        #region aplカメラ
        /// <summary>チェックボックスaplカメラ1のチェックフラグ</summary>
        public bool ChkAplCamera1Check
        {
            // Apl camera flags 1–4 come in from SetItemData under the IsAplCamera IDs. GetItemData
            // returns them under the IsExtCamera IDs, but only while the IProExt card is Visible.
            get { return _chkAplCamera1Check; }
            // The notification name matches the property name, so bindings that watch this
            // exact property name are notified by this call.
            set { _chkAplCamera1Check = value; RaisePropertyChanged("ChkAplCamera1Check"); }
        }
        /// <summary>チェックボックスaplカメラ2のチェックフラグ</summary>
        public bool ChkAplCamera2Check
        {
            get { return _chkAplCamera2Check; }
            set { _chkAplCamera2Check = value; RaisePropertyChanged("ChkAplCamera2Check"); }
        }
        /// <summary>チェックボックスaplカメラ3のチェックフラグ</summary>
        public bool ChkAplCamera3Check
        {
            get { return _chkAplCamera3Check; }
            set { _chkAplCamera3Check = value; RaisePropertyChanged("ChkAplCamera3Check"); }
        }
        /// <summary>チェックボックスaplカメラ4のチェックフラグ</summary>
        public bool ChkAplCamera4Check
        {
            get { return _chkAplCamera4Check; }
            set { _chkAplCamera4Check = value; RaisePropertyChanged("ChkAplCamera4Check"); }
        }
        #endregion

        #region 制約テキストカメラ
        /// <summary>チェックボックス制約テキストカメラ1のチェックフラグ</summary>
        public bool ChkPtnCamera1Check
        {
            // Ptn camera flags 1–4 come in under the IsPtnCamera IDs. GetItemData returns them
            // under the IsExtCamera IDs only when the PartnerAppExt card is Visible and the
            // IProExt card is not.
            get { return _chkPtnCamera1Check; }
            // The notification name matches the property name, so bindings that watch this
            // exact property name are notified by this call.
            set { _chkPtnCamera1Check = value; RaisePropertyChanged("ChkPtnCamera1Check"); }
        }
        /// <summary>チェックボックス制約テキストカメラ2のチェックフラグ</summary>
        public bool ChkPtnCamera2Check
        {
            get { return _chkPtnCamera2Check; }
            set { _chkPtnCamera2Check = value; RaisePropertyChanged("ChkPtnCamera2Check");  }
        }
        /// <summary>チェックボックス制約テキストカメラ3のチェックフラグ</summary>
        public bool ChkPtnCamera3Check
        {
            get { return _chkPtnCamera3Check; }
            set { _chkPtnCamera3Check = value; RaisePropertyChanged("ChkPtnCamera3Check"); }
        }
        /// <summary>チェックボックス制約テキストカメラ4のチェックフラグ</summary>
        public bool ChkPtnCamera4Check
        {
            get { return _chkPtnCamera4Check; }
            set { _chkPtnCamera4Check = value; RaisePropertyChanged("ChkPtnCamera4Check"); }
        }
        #endregion

        #region パートナーアプリ
        /// <summary>パートナーアプリの拡張処理部の表示/非表示切替</summary>
        public Visibility AiRelayExtEditVisible
        {
            get { return _aiRelayExtEditVisible; }
            // GetItemData and FolderSelectCommandProcess never read this visibility. They use the
            // AiRelay values whenever the cards they check first are not Visible.
            set { _aiRelayExtEditVisible = value; RaisePropertyChanged("AiRelayExtEditVisible"); }
        }

        #region パートナーアプリのカメラ
        /// <summary>チェックボックスAiRelayカメラ2のチェックフラグ</summary>
        public bool ChkAiRelayCamera2Check
        {
            // The AiRelay card has flags for cameras 2 to 4 only; SetItemData fills them from the
            // IsAiRelayCamera2–4 IDs.
            get { return _chkAiRelayCamera2Check; }
            set { _chkAiRelayCamera2Check = value; RaisePropertyChanged("ChkAiRelayCamera2Check"); }
        }
        /// <summary>チェックボックスAiRelayカメラ3のチェックフラグ</summary>
        public bool ChkAiRelayCamera3Check
        {
            get { return _chkAiRelayCamera3Check; }
            set { _chkAiRelayCamera3Check = value; RaisePropertyChanged("ChkAiRelayCamera3Check"); }
        }
        /// <summary>チェックボックスAiRelayカメラ4のチェックフラグ</summary>
        public bool ChkAiRelayCamera4Check
        {
            get { return _chkAiRelayCamera4Check; }
            set { _chkAiRelayCamera4Check = value; RaisePropertyChanged("ChkAiRelayCamera4Check"); }
        }
        #endregion

        #region パートナーアプリの選択フォルダパス

        /// <summary>フォルダパスの入力内容</summary>
        public string AiRelaySelectFolderPath
        {
            get { return _aiRelaySelectFolderPath; }
            // Unlike SelectFolderPath, this path drives no button state.
            // FolderSelectCommandProcess writes it when the IProExt card is not Visible.
            // SetItemData never writes it, so it stays null until a folder is chosen there.
            set { _aiRelaySelectFolderPath = value; RaisePropertyChanged("AiRelaySelectFolderPath"); }
        }
        #endregion
        #region パートナーアプリの拡張アプリのリスト
        /// <summary>選択された拡張アプリのリスト</summary>
        public List<ExtAppSupportData> AiRelaySelectedList
        {
            get { return _aiRelaySelectedList; }
            // Null until SetItemData supplies the AiRelaySelectedListWithExt item. GetItemData
            // returns this reference unchanged for the AiRelay card and new empty lists for the
            // other two cards.
            set { _aiRelaySelectedList = value; RaisePropertyChanged("AiRelaySelectedList"); }
        }
        /// <summary>重複を除いた他の拡張アプリのリスト</summary>
        public List<ExtAppSupportData> AiRelayOtherExceptDuplicateList
        {
            get { return _aiRelayOtherExceptDuplicateList; }
            set
            {
                // Filled and returned the same way as AiRelaySelectedList, under the
                // AiRelayOtherExceptDuplicateListWithExt ID.
                _aiRelayOtherExceptDuplicateList = value;
                RaisePropertyChanged("AiRelayOtherExceptDuplicateList");
            }
        }
        #region  拡張ソフトの以下の情報　AppIdRev、InstallType、AppId、Appcompatibility_ver_x
        /// <summary>拡張ソフトの以下の情報　AppIdRev、InstallType、AppId、Appcompatibility_ver_x</summary>
        public List<ExtAppSupportData> ExtAppSupportDatas
        {
            get { return _extAppSupportDatas; }
            set
            {
                // Written by SetItemData or SetAiRelayAppList. No method in this class reads it
                // back or returns it through GetItemData, so it is exposed only for binding.
                _extAppSupportDatas = value;
                RaisePropertyChanged("ExtAppSupportDatas");
            }
        }
        #endregion

        #region AiRelayダイアログのビューモデルから設定した値のビューモデルに渡す引数
        /// <summary>選択されたアプリの情報を反映する</summary>
        public bool GetAiRelaySelectedListFlag
        {
            get {return _getAiRelaySelectedListFlag; }
            set {_getAiRelaySelectedListFlag = value; RaisePropertyChanged("GetAiRelaySelectedListFlag");}
        }
        /// <summary>言語切替を通知する</summary>
        public bool IsLanguageFlag
        {
            get { return _isLanguageFlag; }
            // Its true or false value means nothing by itself. SetWord inverts it on each call, so
            // anything bound to it sees one change per language refresh.
            set { _isLanguageFlag = value; RaisePropertyChanged("IsLanguageFlag"); }
        }
        #endregion
        #endregion
        #endregion パートナーアプリ

        #region マージン


        /// <summary>拡張ソフトの情報初期白画面のマージン</summary>
        public Thickness Margin_pnlBaseLayer { get; set; }
        /// <summary>拡張ソフトのカードのマージン</summary>
        public Thickness Margin_card { get; set; }
        /// <summary>拡張ソフトのカードの中のマージン</summary>
        public Thickness Margin_InnerCard { get; set; }
        /// <summary>
        /// Eight units on every side, the same values as Margin_lblRamErrorMsg; like the other
        /// margins, it is set in SetMargin.
        /// </summary>
        public Thickness Margin_common { get; set; }
        /// <summary>選択デバイスの拡張ソフト情報do_ext_soft_info_ctl.xamlのマージン</summary>
        public Thickness Margin_extSoftDevCard { get; set; }

        /// <summary>選択デバイスの拡張ソフト情報do_ext_soft_info_ctl.xaml の txtMprId のマージン</summary>
        public Thickness Margin_txtMprId { get; set; }
        /// <summary>選択デバイスの拡張ソフト情報do_ext_soft_info_ctl.xaml の CmbExtKind のマージン</summary>
        public Thickness Margin_cmbExtKind { get; set; }
        /// <summary>拡張ソフトの情報do_ext_soft_install_ctl.xaml の lblExtDesc のマージン</summary>
        public Thickness Margin_lblExtDesc { get; set; }
        /// <summary>拡張ソフトの情報do_ext_soft_install_ctl.xaml の grdSplitter のマージン</summary>
        public Thickness Margin_grdSplitter { get; set; }
        /// <summary>拡張ソフトの情報do_ext_soft_install_ctl.xaml の雛形ファイルを選択するのマージン</summary>
        public Thickness Margin_selectFolder { get; set; }
        /// <summary>do_ext_soft_install_ctl.xaml の pnlPartnerAppSelectFile のマージン</summary>
        public Thickness Margin_pnlPartnerAppSelectFile { get; set; }
        /// <summary>拡張ソフトの情報do_ext_soft_install_ctl.xaml の lblRamErrorMsg のマージン</summary>
        public Thickness Margin_lblRamErrorMsg { get; set; }

        #endregion マージン

        #endregion プロパティの宣言

        #region ExtensionEditView用テキスト定義クラス
        /// <summary>
        /// ExtensionEditView用のテキスト定義クラス
        /// </summary>
        public class WordModel_ExtensionEditView
        {
            /// <summary>ExtensionEditViewのMpr_ID</summary>
            public string MprID { get; set; }
            /// <summary>ExtensionEditViewのインストール対象のデバイスの未インストールテキストボック</summary>
            public string lblRamErrorMsg { get; set; }
            /// <summary>ExtensionEditViewの拡張ソフトの情報期拡張昨日部分を説明テキストボックス</summary>
            public string lblExtDesc { get; set; }
            /// <summary>ExtensionEditViewの雛形ファイルを選択する</summary>
            public string SelectFolder { get; set; }
            /// <summary>ExtensionEditViewの拡張ソフトの種類のコンボボックス</summary>
            public string cmbExtKind { get; set; }
            /// <summary>ExtensionEditViewの保存先フォルダテキストボック</summary>
            public string SavedFolder { get; set; }
            /// <summary>ExtensionEditViewの選択するボタン</summary>
            public string btnConfirm { get; set; }
            /// <summary>ExtensionEditViewの選択するボタンツールチップ</summary>
            public string btnConfirmTooltip { get; set; }
            /// <summary>エラーメッセージ汎用（Mpr_ID）</summary>
            public string ErrMsg_NoMatchType { get; set; }

            /// <summary>ExtensionEditViewの.extファイル分岐における、フォルダ選択ボタンテキスト</summary>
            public string FolderSelect { get; set; }
            /// <summary>ExtensionEditViewの.extファイル分岐における、ファイル選択ボタンテキスト</summary>
            public string SelectFile { get; set; }
            /// <summary>ExtensionEditViewのファイルを開くボタンテキスト</summary>
            public string OpenFile { get; set; }
            /// <summary>ExtensionEditViewの制約ファイルのフィルター</summary>
            public string extFilter { get; set; }
            /// <summary>ExtensionEditViewのファイルを選択テキストボックス</summary>
            public string tbSelectFile { get; set; }
            /// <summary>ExtensionEditViewの保存先ファイルテキストボック</summary>
            public string SavedFile { get; set; }

            #region パートナーアプリの"PartnerAppExt"拡張子カードを選択した時のみ使用する
            /// <summary>1.拡張ソフトの情報期拡張昨日部分を説明テキストボックス パートナーアプリの説明テキストボックス</summary>
            public string lblPartnerAppExtDesc { get; set; }
            /// <summary>1.拡張ソフトの情報期拡張昨日部分を説明テキストボックス パートナーアプリの開始するボタン</summary>
            public string btnStart { get; set; }
            /// <summary>パートナーアプリの のテキストボックス</summary>
            public string lablPartnerAppContract { get; set; }
            /// <summary>パートナーアプリの の参照ボタン</summary>
            public string hlUseContractText { get; set; }
            /// <summary>1.拡張ソフトの情報期拡張昨日部分を説明テキストボックス パートナーアプリにおける対応カメラチェック状態</summary>
            public string lblSelectAplCamera { get; set; }
            /// <summary>制約テキストカメラの選択テキスト</summary>
            public string lblSelectPtnCamera { get; set; }
            /// <summary>カメラ1</summary>
            public string chkAplCamera1 { get; set; }
            /// <summary>カメラ2</summary>
            public string chkAplCamera2 { get; set; }
            /// <summary>カメラ3</summary>
            public string chkAplCamera3 { get; set; }
            /// <summary>カメラ4</summary>
            public string chkAplCamera4 { get; set; }
            #endregion

            #region パートナーアプリの"aiR"拡張子カードを選択した時のみ使用する
            /// <summary>1.拡張ソフトの情報期拡張昨日部分を説明テキストボックス パートナーアプリのカメラの再生対象のテキストボックス</summary>
            public string lblSelectAiRelayCamNo { get; set; }
            /// <summary>1.拡張ソフトの情報期拡張昨日部分を説明テキストボックス パートナーアプリにおける選択カメラチェック状態</summary>
            public string lblSelectAiRelayCamNoDisp { get; set; }
            /// <summary>1.拡張ソフトの情報期拡張昨日部分を説明テキストボックス パートナーアプリの再生対象カメラ選択ダイアログで「継続」押下時の文言</summary>
            public string lblContinue { get; set; }
            /// <summary>1.拡張ソフトの情報期拡張昨日部分を説明テキストボックス パートナーアプリの再生対象カメラ選択ダイアログで「継続」押下時の文言</summary>
            public string lblContinueToolTip { get; set; }
            /// <summary>1.拡張ソフトの情報期拡張昨日部分を説明テキストボックス パートナーアプリの再生対象カメラ選択ダイアログで「戻る」押押下時の文言</summary>
            public string lblBack { get; set; }
            /// <summary>1.拡張ソフトの情報期拡張昨日部分を説明テキストボックス パートナーアプリの再生対象カメラ選択ダイアログで「戻る」押押下時の文言</summary>
            public string lblBackToolTip { get; set; }
            /// <summary>1.拡張ソフトの情報期拡張昨日部分を説明テキストボックス パートナーアプリのチェックした対象のテキストボックス</summary>
            public string lblAplCheck { get; set; }
            /// <summary>1.拡張ソフトの情報期拡張昨日部分を説明テキストボックス パートナーアプリのチェックした対象の対応カメラ</summary>
            public string lblFilePathSelected { get; set; }
            /// <summary>1.拡張ソフトの情報期拡張昨日部分を説明テキストボックス パートナーアプリのチェックした対象表示部の対応カメラ</summary>
            public string lblFilePathSelectedDisp { get; set; }
            #endregion

            /// <summary>
            /// ワードモデルを設定する
            /// </summary>
            public void SetWord()
            {
                //ExtensionEditViewのMpr_ID
                MprID = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_TORVEZAMprId);

                //ExtensionEditViewのインストール対象のデバイスの未インストールテキストボック
                lblRamErrorMsg = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_LblRamErrorMsg);
                //ExtensionEditViewの拡張ソフトの情報期拡張昨日部分を説明テキストボックス
                lblExtDesc = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_LblExtDesc);
                //ExtensionEditViewの雛形ファイルを選択する
                SelectFolder = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_SelectFolder);
                //ExtensionEditViewの拡張ソフトの種類のコンボボックス
                cmbExtKind = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_cmbExtKind);
                //ExtensionEditViewの保存先フォルダテキストボック
                SavedFolder = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.DevAddition_LblRegisterFolder);
                //ExtensionEditViewの選択するボタン
                btnConfirm = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.Comm_BtnConfirm);
                //ExtensionEditViewの選択するボタンツールチップ
                btnConfirmTooltip= SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_IProExeTooltip);
                //エラーメッセージ汎用（Mpr_ID）
                ErrMsg_NoMatchType = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.IpSetting_ErrMsg_NoMatchType);

                //ExtensionEditViewの.extファイル分岐における、フォルダ選択ボタンテキスト
                FolderSelect = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.UiSetting_FolderSelect);
                //ExtensionEditViewのファイルを開くボタンテキスト
                OpenFile = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.WinSoft_SelectFile);
                //ExtensionEditViewの制約ファイルのフィルター
                extFilter = "Extension(*.ext)|*.ext";
                //ExtensionEditViewのファイルを選択テキストボックス
                tbSelectFile = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.WinSoft_slctFn);
                //ExtensionEditViewの雛形ファイルを選択する
                SelectFile = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_SelectFolder);
                //ExtensionEditViewの保存先ファイルテキストボック
                SavedFile = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.WinSoft_rGstrF_lbl);

                #region パートナーアプリの"PartnerAppExt"拡張子カードを選択した時のみ使用する
                //パートナーアプリの説明テキストボックス
                lblPartnerAppExtDesc = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_LblPartnerAppExtDesc);
                //パートナーアプリの開始するボタン
                btnStart = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_BtnStart);
                //上記2の のテキストボックス
                lablPartnerAppContract = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_LablPartnerAppContract);
                //上記2の の参照ボタン
                hlUseContractText = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_UseContractText);
                //1.拡張ソフトの情報期拡張昨日部分を説明テキストボックス
                lblSelectAplCamera = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_LblSelectAplCamera);
                //パートナーアプリにおける対応カメラチェック状態
                chkAplCamera1 = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.DevCamera_Camera) + "1";
                // Each camera label is the localized word for camera followed by its number, for
                // example the word plus "2".
                chkAplCamera2 = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.DevCamera_Camera) + "2";
                // The digit is appended outside the wording table, so it stays the same in every
                // language and only the word before it is translated.
                chkAplCamera3 = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.DevCamera_Camera) + "3";
                chkAplCamera4 = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.DevCamera_Camera) + "4";
                #endregion

                #region パートナーアプリの"aiR"拡張子カードを選択した時のみ使用する
                //上記3のの再生対象テキストボックス
                lblSelectAiRelayCamNo = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_LblSelectAiRelayCamNo);
                //パートナーアプリにおける選択カメラチェック状態
                lblSelectAiRelayCamNoDisp = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_LblSelectAiRelayCamNoDisp);
                //パートナーアプリの再生対象カメラ選択ダイアログで「継続」押下時の文言
                lblContinue = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_LblContinue);
                //パートナーアプリの再生対象カメラ選択ダイアログで「継続」押下時の文言
                lblContinueToolTip = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_LblContinueTooltip);
                //パートナーアプリのチェックした対象のテキストボックス
                lblAplCheck = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_LblAplCheck);
                //パートナーアプリの再生対象カメラ選択ダイアログで「戻る」押押下時の文言
                lblBack = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_LblBack);
                //パートナーアプリの再生対象カメラ選択ダイアログで「戻る」押押下時の文言
                lblBackToolTip = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_LblBackTooltip);
                //パートナーアプリのチェックした対象の対応カメラ
                lblFilePathSelected = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_LblFilePathSelected);
                //パートナーアプリのチェックした対象表示部の対応カメラ
                lblFilePathSelectedDisp = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_LblFilePathSelectedDisp);
                #endregion
            }
        }
        #endregion ExtensionEditView用テキスト定義クラス
        #region コンストラクタの宣言

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExtSoftInstallViewModel()
        {
            // Run first so exactly one of the folder and file controls is visible before any
            // binding reads them.
            IsHiddenMode = false;
            // Gives the property an empty object first; the SetWord call below replaces it with
            // one whose labels are filled.
            ExtSoftDispWord = new Lorvolin.Bus.AdminConsole.AcWpfControl.ExtSoftwareDispWord();

            //システム名称/実行者名のMpr_ID入力制限情報
            ExtMprId_InputLimit = Utility.CreateInputLimit((int)AcViewDefine.InputLimitKinds.EXT_SOFT, null);


            // 選択ボタンの活性 / 非活性の初期化
            _confirmEnable = false;
            // フォルダパスの入力モード
            _isInputMode = true;

            // Must exist before SetWord runs, because the override calls WordModel.SetWord.
            WordModel = new WordModel_ExtensionEditView();


            // This virtual call runs the override in this class, which fills WordModel and
            // ExtSoftDispWord and raises the language toggle.
            SetWord();

            // パートナーアプリの「フォルダ参照」ボタンのコマンドにpublic DelegateCommand型のプロパティFolderSelectCommandを指定
            FolderSelectCommand = new DelegateCommand(FolderSelectCommandProcess);

            // 「参照」ボタンのコマンドにpublic DelegateCommand型のプロパティFileSelectCommandを指定
            FileSelectCommand = new DelegateCommand(FileSelectCommandProcess);

            // パートナーアプリの「パートナーアプリ参照」ボタンのコマンドにpublic DelegateCommand型のプロパティPartnerAppFileSelectCommandを指定
            PartnerAppFileSelectCommand = new DelegateCommand(PartnerAppFileSelectCommandProcess);

            // 「選択」ボタンのコマンドにpublic DelegateCommand型のプロパティConfirmButtonCommandを指定
            ConfirmButtonCommand = new DelegateCommand(ConfirmButtonCommandProcess);

            // 「インストール」ボタンのコマンドにpublic DelegateCommand型のプロパティStartButtonCommandを指定
            StartButtonCommand = new DelegateCommand(StartButtonCommandProcess);
            
            // パートナーアプリの「拡張アプリ契約内容」ボタンのコマンドにpublic DelegateCommand型のプロパティHlUseContractCommandを指定
            HlUseContractCommand = new DelegateCommand(HlUseContractCommandProcess);

            // 拡張アプリでaiRファイルを選択したときの「継続」ボタンのコマンド
            ConfirmContinueCommand = new DelegateCommand(ConfirmContinueCommandProcess);

            // 画面サイズの初期化
            SetViewWidth(VIEWWIDTHBASE);
            // The base size of 320 by 770 goes to the base class before ExtCardHeight is computed
            // in the next statement.
            SetViewHeight(VIEWHEIGHTBASE);

            // The card height scales with the screen height ratio from the base class; for example
            // a ratio of 1.5 gives 220 × 1.5 = 330.
            ExtCardHeight = EXTCARDHEIGHTMAX * base.CalculationHeightScalingRatio();

            // Mpr_IDの表示状態の初期化
            AppMprIdVisible = Visibility.Visible;


            // エラーメッセージの表示状態の初期化
            AppRamErrorMessageVisible = Visibility.Collapsed;
            // マージンの初期化
            SetMargin();
        }
        #endregion コンストラクタの宣言
        //--------------------------------------------------------------
        #region メソッドの宣言(全般)

        /// <summary>
        /// 表示ワードの設定
        /// </summary>
        public override void SetWord()
        {
            // Fills every string of the word model from the shared wording table in the current
            // language. The .ext filter string is set there as a fixed literal.
            WordModel.SetWord();

            // Both label sets are rebuilt before IsLanguageFlag is inverted, so anything reacting
            // to the flag reads the new strings.
            SetExtSoftDispWord();
            //言語切替を通知し、RaisePropertyChangedで全体の文言を更新します
            IsLanguageFlag = !IsLanguageFlag;
            // WordModel's setter raises nothing, so this explicit notification is what makes
            // bindings through WordModel re-read its strings after a language change.
            RaisePropertyChanged("WordModel");
        }

        #endregion メソッドの宣言(全般)

        #region メソッドの宣言(アイテムデータの授受)

        /// <summary>
        /// アイテムデータの設定
        /// </summary>
        /// <param name="itemDataList">アイテムデータリスト</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Items are applied in list order, each through its property setter. Setter side
            // effects such as validation, button state, Mpr_ID visibility and relayout requests
            // therefore run once per item. IDs with no case are ignored, and when an ID appears
            // twice the later item wins.
            foreach (ViewItemData viewItemData in itemDataList)
            {
                // Each Value is cast to the type its ID implies. A value of another type, or null
                // for a bool or int item, makes the cast throw and leaves the remaining items
                // unapplied.
                switch (viewItemData.ItemID)
                {
                    case (int)AcWpfDefine.ViewItemData.ExtSoftDev:
                        // 選択デバイスの拡張ソフトウェアデータ
                        ExtSoftDevData = (ExtSoftwareDevData)viewItemData.Value;
                        break;
                    case (int)AcWpfDefine.ViewItemData.InstallAppMprID:
                        // インストール対象のデバイスのMpr_ID入力内容
                        // ビューモデル内部での処理(MprIDの更新)で再ロードされて2度処理されないように再ロード抑止フラグを戻す
                        _isInputMode = false;
                        // This assignment runs AppMprIdValidate; with _isInputMode false the
                        // validation skips ChangeDataTable, so a value pushed in by the host is
                        // not sent back to the device list as if the user had typed it.
                        AppMprId = (string)viewItemData.Value;
                        // MprIDの更新で再ロードされないはずなので入力モードのフラグを戻す
                        _isInputMode = true;
                        break;
                    case (int)AcWpfDefine.ViewItemData.ExtProgMprIdEnabled:
                        // 拡張ソフト対応デバイスのMpr_IDに関するコントロール活性のON/OFF
                        AppMprIdEnable = (bool)viewItemData.Value;
                        break;
                    // Goes through SelectExtKindId, so a value different from the current one also
                    // raises the relayout event.
                    case (int)AcWpfDefine.ViewItemData.SelectExtKindId:
                        // 拡張ソフトの種類の選択リストのインデックス値
                        SelectExtKindId = (int)viewItemData.Value;
                        break;
                    // Replaces the list without re-selecting an item; SetComboItemData is the
                    // method that also checks the selected value against the new list.
                    case (int)AcWpfDefine.ViewItemData.ExtKindItem:
                        // 拡張ソフトの種類のリスト
                        ExtKindItem = (List<ComboItemInfo>)viewItemData.Value;
                        break;
                    case (int)AcWpfDefine.ViewItemData.SelectFolderPath:
                        // フォルダパスの入力内容
                        SelectFolderPath = (string)viewItemData.Value;
                        // The same path feeds both the folder box and the file box, so whichever
                        // card is shown starts with the host's value, and both button states are
                        // recalculated.
                        SelectFilePath = (string)viewItemData.Value;
                        break;
                    case (int)AcWpfDefine.ViewItemData.IsHiddenMode:
                        // Switches between the folder and file controls and changes which event
                        // ConfirmButtonCommandProcess sends.
                        IsHiddenMode = (bool)viewItemData.Value;
                        break;
                    #region aplカメラ
                    case (int)AcWpfDefine.ViewItemData.IsAplCamera1Checked:
                        // aplカメラ1のチェックフラグ
                        ChkAplCamera1Check = (bool)viewItemData.Value;
                        break;
                    case (int)AcWpfDefine.ViewItemData.IsAplCamera2Checked:
                        // aplカメラ2のチェックフラグ
                        ChkAplCamera2Check = (bool)viewItemData.Value;
                        break;
                    case (int)AcWpfDefine.ViewItemData.IsAplCamera3Checked:
                        // aplカメラ3のチェックフラグ
                        ChkAplCamera3Check = (bool)viewItemData.Value;
                        break;
                    case (int)AcWpfDefine.ViewItemData.IsAplCamera4Checked:
                        // aplカメラ4のチェックフラグ
                        ChkAplCamera4Check = (bool)viewItemData.Value;
                        break;
                    #endregion

                    #region 制約テキストカメラ
                    // 制約テキストカメラ1のチェックフラグ
                    case (int)AcWpfDefine.ViewItemData.IsPtnCamera1Checked:
                        ChkPtnCamera1Check = (bool)viewItemData.Value;
                        break;
                    // 制約テキストカメラ2のチェックフラグ
                    case (int)AcWpfDefine.ViewItemData.IsPtnCamera2Checked:
                        ChkPtnCamera2Check = (bool)viewItemData.Value;
                        break;
                    // 制約テキストカメラ3のチェックフラグ
                    case (int)AcWpfDefine.ViewItemData.IsPtnCamera3Checked:
                        ChkPtnCamera3Check = (bool)viewItemData.Value;
                        break;
                    // 制約テキストカメラ4のチェックフラグ
                    case (int)AcWpfDefine.ViewItemData.IsPtnCamera4Checked:
                        ChkPtnCamera4Check = (bool)viewItemData.Value;
                        break;
                    #endregion

                    #region AiRelay拡張アプリに関わる処理↓↓↓↓
                    // 制約ファイルの内容のリスト
                    case (int)AcWpfDefine.ViewItemData.ExtAppSupportDatasList:
                        // Stored only; GetItemData does not send this list back.
                        ExtAppSupportDatas = (List<ExtAppSupportData>)viewItemData.Value;
                        break;
                    case (int)AcWpfDefine.ViewItemData.AiRelayOtherExceptDuplicateListWithExt:
                        // This list and the next are returned unchanged by GetItemData only while
                        // neither the IProExt nor the PartnerAppExt card is Visible.
                        AiRelayOtherExceptDuplicateList = (List<ExtAppSupportData>)viewItemData.Value;
                        break;
                    case (int)AcWpfDefine.ViewItemData.AiRelaySelectedListWithExt:
                        AiRelaySelectedList = (List<ExtAppSupportData>)viewItemData.Value;
                        break;
                    // リストから選択したカメラのチェックフラグ
                    case (int)AcWpfDefine.ViewItemData.IsAiRelayCamera2Checked:
                        // AiRelay camera flags 2–4 are returned under IsExtCamera2–4 in the last
                        // branch of GetItemData.
                        ChkAiRelayCamera2Check = (bool)viewItemData.Value;
                        break;
                    case (int)AcWpfDefine.ViewItemData.IsAiRelayCamera3Checked:
                        ChkAiRelayCamera3Check = (bool)viewItemData.Value;
                        break;
                    case (int)AcWpfDefine.ViewItemData.IsAiRelayCamera4Checked:
                        ChkAiRelayCamera4Check = (bool)viewItemData.Value;
                        break;
                        #endregion AiRelay拡張アプリに関わる処理↑↑↑↑
                }
            }
        }

        /// <summary>
        /// アイテムデータの取得
        /// </summary>
        /// <returns></returns>
        public override List<ViewItemData> GetItemData()
        {
            // A new list is built on every call. The single viewItemData variable is reused, but
            // each entry gets its own new ViewItemData, so no two entries share an instance.
            List<ViewItemData> viewItemDataList = new List<ViewItemData>();
            ViewItemData viewItemData;

            // 拡張ソフトの種類のコンボリストのIndex値
            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.SelectExtKindId;
            // Both branches return the same index; the card shown does not change this item.
            if (IProExtEditVisible == Visibility.Visible)//.exeファイル指定場合
                viewItemData.Value = SelectExtKindId;
            else//.extファイル指定場合
                viewItemData.Value = SelectExtKindId;
            viewItemDataList.Add(viewItemData);

            // フォルダパスの入力内容
            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.SelectFolderPath;
            // Which path is returned depends on the visible card: the launcher card returns
            // SelectFolderPath, the partner app card SelectFilePath, and the remaining card
            // AiRelaySelectFolderPath, all under the same item ID.
            if (IProExtEditVisible == Visibility.Visible)//.exeファイル指定場合
                viewItemData.Value = SelectFolderPath;
            else if (PartnerAppExtEditVisible == Visibility.Visible)//パートナーアプリ指定場合
                viewItemData.Value = SelectFilePath;
            else//.extファイル指定場合
                viewItemData.Value = AiRelaySelectFolderPath;
            viewItemDataList.Add(viewItemData);

            #region 拡張処理内部処理切り分けデータ
            // Every branch writes camera flags under the same IsExtCamera IDs, so the receiver
            // cannot tell which card's checkboxes they came from; the card shown decides which set
            // is sent. The last branch has no camera 1 entry.
            if (IProExtEditVisible == Visibility.Visible)//.exeファイル指定場合
            {
                #region aplカメラ
                // aplカメラのチェックフラグのチェックフラグ
                // aplカメラ1のチェックフラグ
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.IsExtCamera1Checked;
                viewItemData.Value = ChkAplCamera1Check;
                viewItemDataList.Add(viewItemData);
                // aplカメラ2のチェックフラグ
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.IsExtCamera2Checked;
                viewItemData.Value = ChkAplCamera2Check;
                viewItemDataList.Add(viewItemData);
                // aplカメラ3のチェックフラグ
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.IsExtCamera3Checked;
                viewItemData.Value = ChkAplCamera3Check;
                viewItemDataList.Add(viewItemData);
                // aplカメラ4のチェックフラグ
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.IsExtCamera4Checked;
                viewItemData.Value = ChkAplCamera4Check;
                viewItemDataList.Add(viewItemData);
                #endregion

                #region AiRelay拡張アプリCheck.欄
                // 初期化でデータ投げない場合は再生対象のリストがnullになるので空リストを渡す
                viewItemData = new ViewItemData();
                // New empty lists are sent rather than the stored ones. While the IProExt card is
                // in use, the receiver therefore gets no AiRelay selection even if SetItemData
                // supplied one.
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.AiRelaySelectedListWithExt;
                viewItemData.Value = new List<ExtAppSupportData>();
                viewItemDataList.Add(viewItemData);
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.AiRelayOtherExceptDuplicateListWithExt;
                viewItemData.Value = new List<ExtAppSupportData>();
                viewItemDataList.Add(viewItemData);
                #endregion
            }
            else if (PartnerAppExtEditVisible == Visibility.Visible)//パートナーアプリ指定場合
            {
                #region 制約テキストカメラ
                // 制約テキストカメラ1のチェックフラグ
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.IsExtCamera1Checked;
                viewItemData.Value = ChkPtnCamera1Check;
                viewItemDataList.Add(viewItemData);
                // 制約テキストカメラ2のチェックフラグ
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.IsExtCamera2Checked;
                viewItemData.Value = ChkPtnCamera2Check;
                viewItemDataList.Add(viewItemData);
                // 制約テキストカメラ3のチェックフラグ
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.IsExtCamera3Checked;
                viewItemData.Value = ChkPtnCamera3Check;
                viewItemDataList.Add(viewItemData);
                // 制約テキストカメラ4のチェックフラグ
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.IsExtCamera4Checked;
                viewItemData.Value = ChkPtnCamera4Check;
                viewItemDataList.Add(viewItemData);
                #endregion

                #region パートナーアプリ拡張アプリCheck.欄
                // 初期化でデータ投げない場合は再生対象のリストがnullになるので空リストを渡す
                viewItemData = new ViewItemData();
                // As in the IProExt branch, the stored AiRelay lists are not sent from this card.
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.AiRelaySelectedListWithExt;
                viewItemData.Value = new List<ExtAppSupportData>();
                viewItemDataList.Add(viewItemData);
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.AiRelayOtherExceptDuplicateListWithExt;
                viewItemData.Value = new List<ExtAppSupportData>();
                viewItemDataList.Add(viewItemData);
                #endregion
            }
            else//.extファイル指定場合
            {
                #region パートナーアプリ拡張アプリCheck.欄
                // パートナーアプリ リストから選択した拡張アプリのリスト
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.AiRelaySelectedListWithExt;
                // Passed as stored; these may be null if the host never supplied them through
                // SetItemData.
                viewItemData.Value = AiRelaySelectedList;
                viewItemDataList.Add(viewItemData);
                #endregion

                #region パートナーアプリの対象外拡張アプリ
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.AiRelayOtherExceptDuplicateListWithExt;
                viewItemData.Value = AiRelayOtherExceptDuplicateList;
                viewItemDataList.Add(viewItemData);
                #endregion

                #region パートナーアプリのカメラ
                // パートナーアプリのカメラのチェックフラグのチェックフラグ
                // カメラ2のチェックフラグ
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.IsExtCamera2Checked;
                viewItemData.Value = ChkAiRelayCamera2Check;
                viewItemDataList.Add(viewItemData);
                // カメラ3のチェックフラグ
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.IsExtCamera3Checked;
                viewItemData.Value = ChkAiRelayCamera3Check;
                viewItemDataList.Add(viewItemData);
                // カメラ4のチェックフラグ
                viewItemData = new ViewItemData();
                viewItemData.ItemID = (int)AcWpfDefine.ViewItemData.IsExtCamera4Checked;
                viewItemData.Value = ChkAiRelayCamera4Check;
                viewItemDataList.Add(viewItemData);
                #endregion
            }
            #endregion

            // Example: with the PartnerAppExt card visible, the list holds eight items: the kind
            // index, SelectFilePath, four Ptn camera flags and two empty lists. The IProExt branch
            // also gives eight. The last branch gives seven because it has no camera 1 flag.
            return viewItemDataList;
        }

        /// <summary>
        /// タブページによる編集エリアの切り替え(表示設定[Visibility])  
        /// </summary>
        /// <param name="wordID">表示するタブページに対応した文言コード</param>
        public override void ChangeTabPageEditArea(int wordID)
        {
            // Word IDs not listed leave all three card visibilities unchanged.
            switch (wordID)
            {
                //パートナーアプリ拡張処理部に変更(Visibility)
                case (int)AcConsoleWordIdList.ExtSoft_TabPartnerAppExt:
                    // Each handled case writes all three visibilities, so exactly one card is
                    // Visible afterwards regardless of the previous state.
                    IProExtEditVisible = Visibility.Collapsed;
                    PartnerAppExtEditVisible = Visibility.Visible;
                    AiRelayExtEditVisible = Visibility.Collapsed;
                    break;
                //拡張処理部に変更(Visibility)
                case (int)AcConsoleWordIdList.ExtSoft_TabAiRelayLauncherExt:
                    IProExtEditVisible = Visibility.Collapsed;
                    PartnerAppExtEditVisible = Visibility.Collapsed;
                    AiRelayExtEditVisible = Visibility.Visible;
                    break;
                //拡張処理部に変更(Visibility)
                case (int)AcConsoleWordIdList.ExtSoft_TabOutput:
                // All of these tabs share the launcher card layout.
                case (int)AcConsoleWordIdList.ExtSoft_TabMonitoringAIEngine:
                case (int)AcConsoleWordIdList.ExtSoft_TabEditLayout:
                case (int)AcConsoleWordIdList.Comm_SystemInformation:
                case (int)AcConsoleWordIdList.ExtSoft_TabOutput_V3:
                    IProExtEditVisible = Visibility.Visible;
                    PartnerAppExtEditVisible = Visibility.Collapsed;
                    AiRelayExtEditVisible = Visibility.Collapsed;
                    break;
            }
        }

        /// <summary>
        /// AiRelayカメラの再生対象ダイアログから戻ったときの処理
        /// </summary>
        /// <param name="extAppSupportDatas"></param>
        public void SetAiRelayAppList(List<ExtAppSupportData> extAppSupportDatas)
        {
            // Stores the reference as given. The selected and other lists and the camera flags are
            // left unchanged, and no button state is recomputed.
            ExtAppSupportDatas = extAppSupportDatas;
        }
        #endregion メソッドの宣言(アイテムデータの授受)

        #region メソッドの宣言(内部)

        #region AiRelay用のメソッド
        /// <summary>
        /// 「拡張アプリ契約入内容」リンクボタンの押下時
        /// </summary>
        private void HlUseContractCommandProcess()
        {
            // The empty catch below swallows any exception from loading the config, reading the
            // wording, building the path or starting the viewer, so a failure leaves the screen
            // unchanged.
            try
            {
                // 拡張アプリ契約内容pdfファイルパス
                int wordId = (int)WordIds.partnerFilename_en;
                string filePath = string.Empty;
                // Created for every destination type but used only in the Overseas case.
                XmlCtrl xmlCtrl = new XmlCtrl();
                // Picks the contract PDF's word ID. Jp selects the Japanese ID, and Overseas
                // selects the Chinese ID only when the config file says so. Every other case keeps
                // the English default set above.
                switch (SharedInstance.CountryDestinationType)
                {
                    // 海外向け
                    case SystemAdmin.CountryDestinationTypes.Overseas:
                        //xmlファイルロードをファイルの存在チェックとして利用
                        if (xmlCtrl.Load(Path.Combine(SharedInstance.DataPath, "AdminConsoleConfig.xml")))
                        {
                            string xmlText = string.Empty;
                            // GetXmlText fills xmlText through ref; its bool result is checked
                            // below before the text is used.
                            bool rtnValue = xmlCtrl.GetXmlText("CountryIsCh", ref xmlText);
                            // All three checks must pass for the Chinese file: the lookup returned
                            // true, the text is non-empty, and it is exactly "1". Example: "0" or
                            // " 1" keeps the English ID.
                            if (rtnValue && !string.IsNullOrEmpty(xmlText) && xmlText == "1")
                            {
                                wordId = (int)WordIds.partnerFilename_zh;
                            }
                        }
                        // When the config file does not load, this case ends with the English ID
                        // still set.
                        break;
                    // 国内向け
                    case SystemAdmin.CountryDestinationTypes.Jp:
                        wordId = (int)WordIds.partnerFilename_ja;
                        break;
                    default: break;
                }
                // The PDF file name comes from the wording table under the chosen ID with ".pdf"
                // appended, and is looked up in the Manual folder under DataPath.
                filePath = SharedInstance.Wording.GetWord(wordId) + ".pdf";
                // Example: if the wording for the chosen ID is Contract, the result is
                // DataPath\Manual\Contract.pdf. Path.Combine inserts the separators between the
                // parts.
                filePath = Path.Combine(Path.Combine(SharedInstance.DataPath, "Manual"), filePath);
                // If the file is missing, nothing is opened and the user gets no message.
                if (File.Exists(filePath))
                {
                    // Opens the PDF with whichever program the shell associates with the file
                    // type.
                    Process.Start(filePath);
                }
            }
            catch
            {
                // 失敗してもログも記録しない
            }
        }
        /// <summary>
        /// 押下された時の処理
        /// </summary>
        /// <param name="obj">ボタンのイベントの判別に使うものだが今回は使用していないので記入なし</param>
        private void ConfirmContinueCommandProcess(object obj)
        {
            // The flag is flipped rather than set so every press raises a change notification,
            // even when the previous press left it true; bindings that watch it react to the
            // change, not to the value.
            GetAiRelaySelectedListFlag = !GetAiRelaySelectedListFlag;
            // 選択内容を通知するイベントを送信
            GenerateAdminConsoleEvent((int)AdminConsoleFunctions.TransferOpenFolderToExtensionEditView);
        }
        /// <summary>AiRelay拡張ソフトの表示用データの設定</summary>
        /// <param name="comboItem">AiRelay拡張ソフトの表示用データ</param>
        public void SetComboItemData(List<ComboItemInfo> comboItem)
        {
            // AiRelay拡張ソフトの表示用データ
            ExtKindItem = comboItem;
            // 選択しているインデックスの値
            int index = SelectExtKindId;
            // 一旦未選択にする
            SelectExtKindId = -1;
            // もともと選択されていたインデックスを再度Viewに通知して選択状態を戻す
            SelectExtKindId = index;

            // 選択していた値がリストに存在するか確認する
            bool isFind = false;
            // The two assignments above each change the value unless the old one was already -1,
            // so each sends a relayout event. The search below then decides whether the old value
            // is still present.
            foreach (ComboItemInfo item in comboItem)
            {
                // Compares with each item's Value, not its position. Example: an old value of 3
                // matches an item whose Value is 3 even if that item is first in the list.
                if(index == item.Value)
                {
                    isFind = true;
                    break;
                }
            }

            // If the old index is not among the new items, the first item's Value is chosen; with
            // an empty list the old index is kept even though nothing matches it.
            if (!isFind)
            {
                // 存在しない場合は先頭の項目に変更する
                if (comboItem.Count > 0)
                {
                    // Example: an old value of 5 with new items whose Values are 2 and 3 selects
                    // 2. Because 2 differs from 5, this sends one more relayout event.
                    SelectExtKindId = comboItem[0].Value;
                }
            }

        }
        #endregion AiRelay用のメソッド

        /// <summary>
        /// 「フォルダ選択」ボタンの押下時
        /// </summary>
        private void FolderSelectCommandProcess()
        {
            // フォルダ選択ダイアログを開く
            Forms.FolderBrowserDialog FolderBrowserDialog = new Forms.FolderBrowserDialog();
            // 選択パスを登録
            string selectedFolderPath = (IProExtEditVisible == Visibility.Visible) ? SelectFolderPath : AiRelaySelectFolderPath;
            // プロパティに選択パスを代入
            FolderBrowserDialog.SelectedPath = selectedFolderPath;
            // ダイアログのOKボタンが押下されたとき
            if (FolderBrowserDialog.ShowDialog() == Forms.DialogResult.OK)
            {
                // An OK press with an empty selection leaves the current path unchanged.
                if (FolderBrowserDialog.SelectedPath.Length != 0)
                {
                    // ダイアログの参照先を，SelectFolderPathに代入．
                    if (IProExtEditVisible == Visibility.Visible)//.exeファイル指定場合
                        SelectFolderPath = FolderBrowserDialog.SelectedPath;
                    else
                        AiRelaySelectFolderPath = FolderBrowserDialog.SelectedPath;
                }
            }
        }
        /// <summary>
        /// 「ﾌｧｲﾙ選択」ボタンの押下時
        /// </summary>
        private void FileSelectCommandProcess()
        {
            // 参照ウインドウオープン
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            // RestoreDirectory makes the dialog put back the process's current directory when it
            // closes, so browsing does not change how relative paths resolve elsewhere.
            dlg.RestoreDirectory = true;
            // The filter is a fixed literal set in SetWord, so only .ext files are listed in every
            // language.
            dlg.Filter = WordModel.extFilter;
            // The previous path is used as the starting folder only if it points to an existing
            // file; otherwise the dialog opens at its default location.
            if (File.Exists(SelectFolderPath))//ファイルが存在する場合のみ、パスを初期値に設定する 
            {
                dlg.InitialDirectory = Path.GetDirectoryName(SelectFolderPath);//ファイルのパスを初期値に設定する
            }

            // ShowDialog returns a nullable bool and only true counts, so Cancel or closing the
            // dialog leaves SelectFolderPath as it was.
            if (dlg.ShowDialog() == true)
            {
                // The chosen .ext file is stored in SelectFolderPath, which also re-evaluates
                // ConfirmEnable.
                SelectFolderPath = dlg.FileName;
            }
        }
        /// <summary>
        /// 「パートナーアプリ参照」ボタンの押下時
        /// </summary>
        private void PartnerAppFileSelectCommandProcess()
        {
            // 参照ウインドウオープン
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.RestoreDirectory = true;
            dlg.Filter = WordModel.extFilter;
            // Mirrors FileSelectCommandProcess but reads and writes SelectFilePath, so the chosen
            // file drives StartEnable instead of ConfirmEnable.
            if (File.Exists(SelectFilePath))//ファイルが存在する場合のみ、パスを初期値に設定する 
            {
                dlg.InitialDirectory = Path.GetDirectoryName(SelectFilePath);//ファイルのパスを初期値に設定する
            }
            if (dlg.ShowDialog() == true)
            {
                // Assigning through the property re-evaluates StartEnable.
                SelectFilePath = dlg.FileName;
            }
        }

        /// <summary>
        /// Wizardウィンドウにファイル選択ボタンが押下されたイベントを実行する
        /// </summary>
        private void ConfirmButtonCommandProcess()
        {
            // The event sent depends on the mode: in folder mode it is the open-folder event, in
            // hidden mode the open-file event.
            if (IsHiddenMode != true)
            {
                //選択
                GenerateAdminConsoleEvent((int)AdminConsoleFunctions.TransferOpenFolderToExtensionEditView);
            }
            else
            {
                //選択
                GenerateAdminConsoleEvent((int)AdminConsoleFunctions.TransferOpenFileToExtensionEditView);
            }
        }

        /// <summary>
        /// オープンボタンを押下可能状態にする
        /// </summary>
        private void CheckConfirmBtnEnable()
        {
            //入力値があるか
            if (!string.IsNullOrEmpty(_selectFolderPath))
            {
                // Only emptiness is checked; the path is not tested for existence.
                ConfirmEnable = true;
            }
            else
            {
                ConfirmEnable = false;
            }
        }

        /// <summary>
        /// ビューモデルに「インストールするボタンを押下」されたイベントを実行する
        /// </summary>
        private void StartButtonCommandProcess()
        {
            // ファイル選択のイベントを送信
            GenerateAdminConsoleEvent((int)AdminConsoleFunctions.TransferOpenFileToExtensionEditView);
        }

        /// <summary>
        /// StartButton活性状態にする
        /// </summary>
        private void CheckStartBtnEnable()
        {
            //入力値があるか
            if (!string.IsNullOrEmpty(_selectFilePath))
            {
                // Only emptiness is checked; the file is not tested for existence.
                StartEnable = true;
            }
            else
            {
                StartEnable = false;
            }
        }

        /// <summary>
        /// インストール対象のデバイスのMpr_ID入力有効性チェック用メソッド
        /// </summary>
        private void AppMprIdValidate()
        {
            if (AppMprId == null)
            {
                return;
            }
            // A Mpr_ID of up to 16 characters passing ExtTextBoxValidate clears the error;
            // anything else records ErrMsg_NoMatchType against the property. A null value returns
            // above without touching the error state or the confirm button.
            if (Utility.ExtTextBoxValidate(AppMprId, 16) == false)
            {
                // The error key is the property name, matched by RemoveError below.
                // ChangeDataTable is not called for an entry that fails validation.
                AddError("AppMprId", WordModel.ErrMsg_NoMatchType);
            }
            else
            {
                RemoveError("AppMprId");
                // データリスト内容の変更指示
                if (_isInputMode)
                {
                    // Example: a valid ID raises one device list event whose column is
                    // Define.DataGridColumnName.MprId and whose value is the entered text. An
                    // empty string is still dropped inside ChangeDataTable.
                    ChangeDataTable(Define.DataGridColumnName.MprId, AppMprId);
                }
            }
            // ボタン活性状態の判定
            CheckConfirmBtnEnable();
        }

        /// <summary>
        /// 上位データリスト更新のイベント通知
        /// </summary>
        /// <param name="colName">対象の列名称</param>
        /// <param name="value">更新値</param>
        private void ChangeDataTable(string colName, object value)
        {
            // 更新値が空（長さが０）の場合は更新しない
            if (value.ToString().Length == 0)
            {
                return;
            }

            // The value must be non-null, since ToString is called on it above. The column name
            // and the text form of the value are packed into the event arguments.
            DeviceListSubWindowViewEventArgs tmpDevListEvent = new DeviceListSubWindowViewEventArgs();
            tmpDevListEvent.DevListColName = colName;
            tmpDevListEvent.DevListColValue = value.ToString();
            GenerateDeviceListSubWindowViewEvent(tmpDevListEvent);

        }
        #region ビューの再配置、色々を操作する
        /// <summary>
        /// ExtentionEditViewの表示状態の切り替え要求
        /// </summary>
        private void ReloacteScroll()
        {
            // 再レイアウト要求のイベントを送信
            GenerateAdminConsoleEvent((int)AdminConsoleFunctions.ExtensionEditViewReLayout);
        }
        #endregion ビューの再配置、色々を操作する

        /// <summary>拡張ソフトの表示用データの設定</summary>
        private void SetExtSoftDispWord()
        {
            // A new instance is built on each call rather than editing the current one. Assigning
            // it at the end therefore always raises ExtSoftDispWord's change notification, with
            // every label in the current language.
            ExtSoftwareDispWord disp = new ExtSoftwareDispWord();
            disp.Model = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.DevAddition_LblMdl);

            disp.IpAddr = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.DevAddition_LblIpAddr);

            disp.MacAddr = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.DevAddition_LblMacAddr);

            disp.SerialNo = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.DevAddition_LblSerialnum);

            disp.CamTitle = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.DevAddition_CamTitle);

            disp.Version = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.DevAddition_LblVersion);

            // SDK, ROM and RAM use ExtSoft word IDs, while the labels above reuse the DevAddition
            // wording.
            disp.SDK = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_TermSDK);

            disp.ROM = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_TermROM);

            disp.RAM = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_TermRAM);

            ExtSoftDispWord = disp;
        }

        /// <summary>
        /// Mpr_IDに関するコントロールの表示状態の切り替え
        /// </summary>
        private void ChangeMprIdVisibility()
        {
            //ExtSoftDevData.RAM のMPR登録情報が未インストール場合
            //                          "-------------"が表示されるので
            if (ExtSoftDevData.RAM.StartsWith("-"))
            {
                //Mpr_ID を表示しない
                AppMprIdVisible = Visibility.Collapsed;
                // 未インストールで拡張機能をインストールすることができない警告を表示する
                AppRamErrorMessageVisible = Visibility.Visible;
            }
            else
            {
                //Mpr_ID を表示する
                AppMprIdVisible = Visibility.Visible;
                //拡張機能のインストール警告を隠す
                AppRamErrorMessageVisible = Visibility.Collapsed;

            }
        }
        /// <summary>
        /// マージンの設定
        /// </summary>
        public void SetMargin()
        {
            // Each Thickness takes left, top, right and bottom. Every left and right side here
            // uses a value ending in W, and every top and bottom a value ending in H, so changing
            // a side means picking the value with the matching suffix.
            Margin_pnlBaseLayer = new Thickness(Margin8pxW, 0, Margin8pxW, Margin4pxH);
            Margin_extSoftDevCard = new Thickness(Margin5pxW, 0, Margin5pxW, Margin8pxH);
            Margin_card = new Thickness(Margin5pxW, Margin8pxH, Margin5pxW, Margin8pxH);
            Margin_InnerCard = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
            Margin_common = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin8pxH);

            Margin_txtMprId = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin16pxH);
            Margin_cmbExtKind = new Thickness(0, Margin8pxH, 0, Margin8pxH);
            Margin_lblExtDesc = new Thickness(Margin8pxW, 0, Margin8pxW, Margin4pxH);
            Margin_grdSplitter = new Thickness(Margin10pxW, Margin4pxH, Margin10pxW, Margin4pxH);
            Margin_selectFolder = new Thickness(0, Margin10pxH, 0, 0);
            Margin_pnlPartnerAppSelectFile = new Thickness(Margin8pxW, 0, Margin8pxW, Margin8pxH);
            // These margins are plain auto-properties without notification, so values assigned
            // after the view has bound are not pushed to it. The constructor calls SetMargin as
            // its last step, before the object can be bound.
            Margin_lblRamErrorMsg = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin8pxH);
        }
        #endregion メソッドの宣言(内部)

        /// <summary>
        /// 拡張アプリ契約内容PDFファイル名の文言ID
        /// </summary>
        public enum WordIds
        {
            /// <summary>
            /// Wording IDs whose text is the contract PDF file name for each language.
            /// HlUseContractCommandProcess starts from the _en value and switches to _ja or _zh by
            /// destination.
            /// </summary>
            partnerFilename_ja = 110000077,
            partnerFilename_zh = 110000078,
            partnerFilename_en = 110000079
        }
    }
}
