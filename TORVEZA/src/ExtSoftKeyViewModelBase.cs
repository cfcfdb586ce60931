/*
 * Holds the state shared by the extension-app key screens. Device info and the authentication key
 * (MPR-ID) arrive through SetItemData, and the device's apps are indexed by ExtKind. Every change
 * of combo selection, tab or device app list ends in UpdateNumberDisp, which resolves the iPRO
 * app, the AI relay apps for cameras 2 to 4 and the partner app, then passes them to the derived
 * ShowNumbers. User edits that pass validation are reported to the device list as column/value
 * events, while values loaded from the device are applied with _isInputMode off so they are not
 * echoed back. A RAM value starting with a minus sign hides the key entry and, through the derived
 * ChangeEditVisibility, the input cards.
 */
#region "Using Directives"

using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
#endregion

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 拡張機能アプリのキー画面（登録キー入力・キー発行）の共通部分です。
    /// 選択機器のアプリ情報・認証キー（MPR-ID）・アプリの選択とパネル表示を扱い、
    /// 選択アプリの入力欄の表示は派生クラスが行います（<see cref="ShowNumbers"/>）。
    /// </summary>
    public abstract class ExtSoftKeyViewModelBase : ViewModelBase
    {
        #region "定数"

        /// <summary>画面の基本幅（px）</summary>
        private const int VIEWWIDTHBASE = 320;

        /// <summary>画面の基本高さ（px）</summary>
        private const int VIEWHEIGHTBASE = 770;

        /// <summary>キー番号・認証キーの桁数（16進）</summary>
        private const int KEYDIGITS = 16;

        /// <summary>AIリレーの対象カメラ番号（カメラ2～4）</summary>
        private static readonly string[] AiRelayCameraNos = { "2", "3", "4" };

        #endregion

        #region "フィールド"

        private ExtSoftwareDispWord _extSoftDispWord;
        private ExtSoftwareDevData _extSoftDevData;
        private string _appMprId;
        private bool _appMprIdEnable;
        private Visibility _appMprIdVisible;
        private Visibility _appRamErrorMessageVisible;
        /// <summary>
        /// -1 means no selection. UpdateNumberDisp finds nothing for it unless ExtAppSupportDataDic
        /// has a -1 key, and SetComboItemData passes through -1 to force change handling.
        /// </summary>
        private int _selectExtKindId = -1;
        private List<ComboItemInfo> _extSelectItem;
        /// <summary>
        /// The AI relay selection is kept apart from the iPRO one. GetItemData reports whichever
        /// belongs to the visible panel.
        /// </summary>
        private int _aiRelaySelectExtKindId = -1;
        private List<ComboItemInfo> _aiRelayExtSelectItem;
        private Visibility _pnliPROAppVisible;
        private Visibility _pnlAiRelayVisible;
        private Visibility _pnlPartnerAppVisible;
        private Visibility _cdAiRelayExtEditVisible;
        private Visibility _partnerAppExtEditVisible;

        /// <summary>AIリレーアプリ一覧の項目ID</summary>
        private readonly int _aiRelayListItemId;

        /// <summary>機器一覧の表示位置を合わせる要求のイベントID</summary>
        private readonly int _rowActiveEventId;

        /// <summary>
        /// 入力中フラグ。機器データからの値設定中は false にして、機器一覧へ書き戻さないようにします。
        /// </summary>
        protected bool _isInputMode = true;

        /// <summary>選択機器の拡張アプリ情報（ExtKind → 情報）</summary>
        private Dictionary<string, ExtensionAppInfo> _devAppInfoDic = new Dictionary<string, ExtensionAppInfo>();

        /// <summary>入力欄ごとの機器一覧の列名。対象アプリが無いときは null</summary>
        protected readonly Dictionary<string, string> _columnNames = new Dictionary<string, string>();

        #endregion

        #region "プロパティ"

        /// <summary>名称モデル</summary>
        public ExtSoftKeyWordModel WordModel { get; private set; }

        /// <summary>AIリレーアプリ用の拡張機能アプリデータ辞書</summary>
        public Dictionary<int, ExtAppSupportData> ExtAppSupportDataDic { get; set; }

        /// <summary>アプリ情報表示列の表示名称</summary>
        public ExtSoftwareDispWord ExtSoftDispWord
        {
            get { return _extSoftDispWord; }
            set
            {
                _extSoftDispWord = value;
                this.RaisePropertyChanged("ExtSoftDispWord");
            }
        }

        /// <summary>選択機器のアプリ情報</summary>
        public ExtSoftwareDevData ExtSoftDevData
        {
            get { return _extSoftDevData; }
            set
            {
                _extSoftDevData = value;
                this.RaisePropertyChanged("ExtSoftDevData");
                // Changing device data re-runs the RAM check at once, so the MPR-ID field, RAM
                // message and input cards follow each new device.
                ChangeMprIdVisibility();
            }
        }

        /// <summary>認証キー（MPR-ID）</summary>
        public string AppMprId
        {
            get { return _appMprId; }
            set
            {
                _appMprId = value;
                // Validation runs before the change is raised, so the error state is already
                // current when the view re-reads the value.
                AppMprIdValidate();
                this.RaisePropertyChanged("AppMprId");
            }
        }

        /// <summary>認証キーの入力可否</summary>
        public bool AppMprIdEnable
        {
            get { return _appMprIdEnable; }
            set
            {
                _appMprIdEnable = value;
                this.RaisePropertyChanged("AppMprIdEnable");
            }
        }

        /// <summary>認証キーの表示状態</summary>
        public Visibility AppMprIdVisible
        {
            get { return _appMprIdVisible; }
            set
            {
                _appMprIdVisible = value;
                this.RaisePropertyChanged("AppMprIdVisible");
            }
        }

        /// <summary>RAM不足エラーメッセージの表示状態</summary>
        public Visibility AppRamErrorMessageVisible
        {
            get { return _appRamErrorMessageVisible; }
            set
            {
                _appRamErrorMessageVisible = value;
                this.RaisePropertyChanged("AppRamErrorMessageVisible");
            }
        }

        /// <summary>iPROアプリの拡張機能選択ID</summary>
        public int SelectExtKindId
        {
            get { return _selectExtKindId; }
            set
            {
                // 値が変わったときだけ機器一覧のスクロールを移動する
                if (_selectExtKindId != value)
                {
                    _selectExtKindId = value;
                    ReloacteScroll();
                }
                // The change is raised and the fields are refreshed even when the value is
                // unchanged; only the scroll request needs a real change. This is what lets
                // SetComboItemData refresh the fields by reassigning the same ID.
                this.RaisePropertyChanged("SelectExtKindId");
                UpdateNumberDisp();
            }
        }

        /// <summary>iPROアプリの拡張機能選択コンボの項目</summary>
        public List<ComboItemInfo> ExtSelectItem
        {
            get { return _extSelectItem; }
            set
            {
                _extSelectItem = value;
                this.RaisePropertyChanged("ExtSelectItem");
            }
        }

        /// <summary>AIリレーアプリの拡張機能選択ID</summary>
        public int AiRelaySelectExtKindId
        {
            get { return _aiRelaySelectExtKindId; }
            set
            {
                // Same rule as SelectExtKindId: a scroll request only on a real change, a field
                // refresh every time.
                if (_aiRelaySelectExtKindId != value)
                {
                    _aiRelaySelectExtKindId = value;
                    ReloacteScroll();
                }
                this.RaisePropertyChanged("AiRelaySelectExtKindId");
                UpdateNumberDisp();
            }
        }

        /// <summary>AIリレーアプリの拡張機能選択コンボの項目</summary>
        public List<ComboItemInfo> AiRelayExtSelectItem
        {
            get { return _aiRelayExtSelectItem; }
            set
            {
                _aiRelayExtSelectItem = value;
                this.RaisePropertyChanged("AiRelayExtSelectItem");
            }
        }

        /// <summary>iPROアプリ用パネルの表示状態</summary>
        public Visibility PnliPROAppVisible
        {
            get { return _pnliPROAppVisible; }
            set
            {
                _pnliPROAppVisible = value;
                this.RaisePropertyChanged("PnliPROAppVisible");
            }
        }

        /// <summary>AIリレーアプリ用パネルの表示状態</summary>
        public Visibility PnlAiRelayVisible
        {
            get { return _pnlAiRelayVisible; }
            set
            {
                _pnlAiRelayVisible = value;
                this.RaisePropertyChanged("PnlAiRelayVisible");
            }
        }

        /// <summary>パートナーアプリ用パネルの表示状態</summary>
        public Visibility PnlPartnerAppVisible
        {
            get { return _pnlPartnerAppVisible; }
            set
            {
                _pnlPartnerAppVisible = value;
                this.RaisePropertyChanged("PnlPartnerAppVisible");
            }
        }

        /// <summary>AIリレーアプリ用入力カードの表示状態</summary>
        public Visibility CdAiRelayExtEditVisible
        {
            get { return _cdAiRelayExtEditVisible; }
            set
            {
                _cdAiRelayExtEditVisible = value;
                this.RaisePropertyChanged("CdAiRelayExtEditVisible");
            }
        }

        /// <summary>パートナーアプリ用入力カードの表示状態</summary>
        public Visibility PartnerAppExtEditVisible
        {
            get { return _partnerAppExtEditVisible; }
            set
            {
                _partnerAppExtEditVisible = value;
                this.RaisePropertyChanged("PartnerAppExtEditVisible");
            }
        }

        /// <summary>認証キーの入力制限</summary>
        public InputLimitSettings ExtMprId_InputLimit { get; set; }

        #endregion

        #region "マージン定義"

        public Thickness Margin_pnlBaseLayer { get; set; }
        public Thickness Margin_card { get; set; }
        public Thickness Margin_extSoftDevCard { get; set; }
        public Thickness Margin_InnerCard { get; set; }
        public Thickness Margin_grdSplitter { get; set; }
        public Thickness Margin_txtMprId { get; set; }
        public Thickness Margin_lblRamErrorMsg { get; set; }
        public Thickness Margin_rb { get; set; }
        public Thickness Margin_lblExtDesc { get; set; }
        public Thickness Margin_cdExtSelect { get; set; }
        public Thickness Margin_cmbExtSelect { get; set; }
        public Thickness Margin_lblPartnerAppWVXLED001W { get; set; }

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="wordModel">画面の名称モデル</param>
        /// <param name="aiRelayListItemId">AIリレーアプリ一覧の項目ID</param>
        /// <param name="rowActiveEventId">機器一覧の表示位置を合わせる要求のイベントID</param>
        protected ExtSoftKeyViewModelBase(ExtSoftKeyWordModel wordModel, int aiRelayListItemId, int rowActiveEventId)
        {
            // These IDs let each derived screen choose which list item fills ExtAppSupportDataDic
            // and which event moves the device list.
            _aiRelayListItemId = aiRelayListItemId;
            _rowActiveEventId = rowActiveEventId;
            this.ExtSoftDispWord = new ExtSoftwareDispWord();
            // The dictionary starts empty rather than null, so UpdateNumberDisp can run before any
            // AI relay list arrives.
            this.ExtAppSupportDataDic = new Dictionary<int, ExtAppSupportData>();

            // 入力制限はビューがバインドする前に作る
            this.ExtMprId_InputLimit = Utility.CreateInputLimit((int)Define.ItemID.ExtMPRID_InpuLimit, null);

            // SetWord は WordModel に書き込むので先に設定する
            this.WordModel = wordModel;
            this.SetWord();

            // Base view size is 320 by 770 px.
            this.SetViewWidth(VIEWWIDTHBASE);
            this.SetViewHeight(VIEWHEIGHTBASE);

            // Initial layout: MPR-ID shown, RAM message hidden, and only the iPRO panel visible,
            // matching the iPRO-style tabs in ChangeTabPageEditArea.
            this.AppMprIdVisible = Visibility.Visible;
            this.AppRamErrorMessageVisible = Visibility.Collapsed;
            this.PnliPROAppVisible = Visibility.Visible;
            this.PnlAiRelayVisible = Visibility.Collapsed;
            this.PnlPartnerAppVisible = Visibility.Collapsed;

            SetMargin();
        }

        #endregion

        #region "パブリックメソッド"

        /// <summary>
        /// 表示項目名を現在の選択言語で取得し直します
        /// </summary>
        public override void SetWord()
        {
            // The word model refreshes first and the display words second. Raising the change on
            // WordModel last makes bindings re-read all refreshed strings at once.
            // SetExtSoftDispWord replaces its object, so that setter raises its own change.
            this.WordModel.SetWord();
            SetExtSoftDispWord();
            this.RaisePropertyChanged("WordModel");
        }

        /// <summary>
        /// ViewModelの項目の値をセットします
        /// </summary>
        /// <param name="itemDataList">DataModelから通知を受け取った値</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // A null list is ignored. Items are applied in list order.
            if (itemDataList == null)
            {
                return;
            }

            // 機器のアプリ情報が届いたら、項目の反映後に入力欄を更新する
            bool isUpdateNumber = false;
            foreach (ViewItemData data in itemDataList)
            {
                switch (data.ItemID)
                {
                    // The direct casts expect the exact value type for each ID, and a mismatched
                    // type throws.
                    case (int)Define.ItemID.ExtSoftCommon_DevData:
                        this.ExtSoftDevData = (ExtSoftwareDevData)data.Value;
                        break;
                    case (int)Define.ItemID.ExtSoftCommon_MPRID:
                        // The device's key is applied with input mode off, so validation marks
                        // errors but does not write the value back to the device list.
                        _isInputMode = false;
                        this.AppMprId = (string)data.Value;
                        _isInputMode = true;
                        break;
                    case (int)Define.ItemID.ExtSoftCommon_MPRIDEnable:
                        this.AppMprIdEnable = (bool)data.Value;
                        break;
                    case (int)Define.ItemID.ExtSoftCommon_SelectExtKindID:
                        this.SelectExtKindId = (int)data.Value;
                        break;
                    case (int)Define.ItemID.ExtSoftCommon_ExtKindItem:
                        this.ExtSelectItem = (List<ComboItemInfo>)data.Value;
                        break;
                    case (int)Define.ItemID.ExtSoftCommon_ExtDevApp:
                        // A value that is not a List<ExtensionAppInfo> becomes null through the as
                        // cast, which leaves the app dictionary empty.
                        SetDevAppInfoDic(data.Value as List<ExtensionAppInfo>);
                        isUpdateNumber = true;
                        break;
                    default:
                        // The AI relay list ID is a constructor argument, not a constant, so it
                        // cannot be a case label and is matched here instead. A null or mistyped
                        // value is dropped by SetAiRelayAppDic.
                        if (data.ItemID == _aiRelayListItemId)
                        {
                            SetAiRelayAppDic(data.Value as Dictionary<int, ExtAppSupportData>);
                        }
                        break;
                }
            }

            // A single refresh after the loop covers a batch that carries both the selection and
            // the app list. The selection setter's own refresh may run before the new list is
            // applied.
            if (isUpdateNumber)
            {
                UpdateNumberDisp();
            }
        }

        /// <summary>
        /// 選択中の拡張アプリ（表示中パネルの選択）を返します
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            List<ViewItemData> itemDataList = new List<ViewItemData>();

            ViewItemData itemData = new ViewItemData();
            itemData.ItemID = (int)Define.ItemID.ExtSoftCommon_SelectExtKindID;
            // With the AI relay panel shown, its selection is returned; on the iPRO and partner
            // panels, the iPRO selection is returned.
            itemData.Value = (this.PnlAiRelayVisible == Visibility.Visible) ? this.AiRelaySelectExtKindId : this.SelectExtKindId;
            itemDataList.Add(itemData);

            return itemDataList;
        }

        /// <summary>
        /// 拡張機能コンボの項目を設定し、選択を項目に合わせます
        /// </summary>
        public void SetComboItemData(List<ComboItemInfo> comboItem)
        {
            this.ExtSelectItem = comboItem;

            // 同じIDでも変更通知を出すため、一度 -1 を経由して戻す
            int oldId = this.SelectExtKindId;
            // Example: with oldId 5 the selection goes 5, -1, 5, giving two scroll requests and
            // two field refreshes. With oldId -1 neither step is a change, so only the refreshes
            // happen.
            this.SelectExtKindId = -1;
            this.SelectExtKindId = oldId;

            // 無ければ先頭を選択する
            if (comboItem != null && comboItem.Count > 0 && !comboItem.Any(c => c.Value == oldId))
            {
                this.SelectExtKindId = comboItem[0].Value;
            }
        }

        /// <summary>
        /// AIリレーアプリのコンボの項目を設定し、選択を項目に合わせます
        /// </summary>
        public void SetAiRelayComboItemData(List<ComboItemInfo> comboItem)
        {
            this.AiRelayExtSelectItem = comboItem;

            // Same sequence as SetComboItemData, applied to the AI relay selection.
            int oldId = this.AiRelaySelectExtKindId;
            this.AiRelaySelectExtKindId = -1;
            this.AiRelaySelectExtKindId = oldId;

            if (comboItem != null && comboItem.Count > 0 && !comboItem.Any(c => c.Value == oldId))
            {
                this.AiRelaySelectExtKindId = comboItem[0].Value;
            }
        }

        /// <summary>
        /// AIリレーアプリ用の拡張機能アプリデータ辞書を設定します（null は無視）
        /// </summary>
        public void SetAiRelayAppDic(Dictionary<int, ExtAppSupportData> extAppSupportDataDic)
        {
            // A null dictionary keeps the previous one, so this method never sets
            // ExtAppSupportDataDic to null.
            if (extAppSupportDataDic != null)
            {
                this.ExtAppSupportDataDic = extAppSupportDataDic;
            }
        }

        /// <summary>
        /// 選択タブに応じて表示するパネルを切り替えます
        /// </summary>
        public override void ChangeTabPageEditArea(int wordID)
        {
            // Each handled tab leaves exactly one panel visible: partner, AI relay, or iPRO for
            // the all, error, extension and ONVIF tabs.
            switch (wordID)
            {
                case (int)MainController.WordIds.PartnerApplicationTabName:
                    this.PnliPROAppVisible = Visibility.Collapsed;
                    this.PnlAiRelayVisible = Visibility.Collapsed;
                    this.PnlPartnerAppVisible = Visibility.Visible;
                    break;
                case (int)MainController.WordIds.AiRelayTabName:
                    this.PnliPROAppVisible = Visibility.Collapsed;
                    this.PnlAiRelayVisible = Visibility.Visible;
                    this.PnlPartnerAppVisible = Visibility.Collapsed;
                    break;
                case (int)MainController.WordIds.AllTabName:
                case (int)MainController.WordIds.ErrTabName:
                case (int)MainController.WordIds.ExtsoftTabName:
                case (int)MainController.WordIds.OnvifTabName:
                case (int)MainController.WordIds.OnvifErrTabName:
                    this.PnliPROAppVisible = Visibility.Visible;
                    this.PnlAiRelayVisible = Visibility.Collapsed;
                    this.PnlPartnerAppVisible = Visibility.Collapsed;
                    break;
                default:
                    // Any other tab ID leaves the panels as they are and skips the hook and
                    // refresh below.
                    return;
            }
            // OnPanelsChanged runs before the refresh so a derived class can adjust its state
            // first. The base implementation is empty.
            OnPanelsChanged();
            UpdateNumberDisp();
        }

        #endregion

        #region "派生クラスの処理"

        /// <summary>
        /// 選択アプリ（iPRO、AIリレーのカメラ2～4、パートナー）の値・入力可否・機器一覧の列名を入力欄に設定します
        /// </summary>
        protected abstract void ShowNumbers(ExtensionAppInfo iproInfo, ExtensionAppInfo[] relayInfos, ExtensionAppInfo partnerInfo);

        /// <summary>
        /// 入力カードの表示を切り替えます（RAM不足の機器では隠します）
        /// </summary>
        protected abstract void ChangeEditVisibility();

        /// <summary>
        /// タブに応じてパネルを切り替えた後の処理
        /// </summary>
        protected virtual void OnPanelsChanged()
        {
        }

        /// <summary>
        /// キー未登録（初期状態）の対応アプリだけ入力できます
        /// </summary>
        protected static bool IsKeyInitState(ExtensionAppInfo info, bool isPartner)
        {
            // No app, or an unsupported app, is never editable.
            if (info == null || !info.IsSupport)
            {
                return false;
            }
            // The partner pair reads PartnerRegKeyState and the others read RegKeyState. Only the
            // initial state allows input.
            int state = isPartner ? info.PartnerRegKeyState : info.RegKeyState;
            return state == (int)SystemAdmin.Define.ExtAppRegKeyState.InitState;
        }

        /// <summary>
        /// キー番号の入力チェック。正しい入力だけ機器一覧へ反映します
        /// </summary>
        protected void NumberValidate(string propertyName, string value)
        {
            // A null value neither adds nor clears an error, so any earlier error on this property
            // stays.
            if (value == null)
            {
                return;
            }

            // 区切りのハイフンを除いて、16桁までの16進数字だけ許可する
            string digits = value.Replace("-", "");
            // Example: "0123-4567" is checked as "01234567". An empty string, or one made only of
            // hyphens, skips the check and clears the error.
            if (digits.Length > 0 && !Utility.ExtTextBoxValidate(digits, KEYDIGITS))
            {
                // On error, nothing is reported to the device list.
                this.AddError(propertyName, this.WordModel.ErrMsg_NoMatchType);
                return;
            }
            this.RemoveError(propertyName);

            string colName;
            // The value, hyphens included, is reported only when the user is typing, the property
            // has an entry in _columnNames, and that entry is not null (null means no app for the
            // pair).
            if (_isInputMode && _columnNames.TryGetValue(propertyName, out colName) && colName != null)
            {
                ChangeDataTable(colName, value);
            }
        }

        #endregion

        #region "プライベートメソッド"

        /// <summary>
        /// 拡張機能の選択変更時、機器一覧の表示位置を合わせる要求を出します
        /// </summary>
        private void ReloacteScroll()
        {
            // The event ID is chosen by the derived class through the constructor.
            this.GenerateAdminConsoleEvent(_rowActiveEventId);
        }

        /// <summary>
        /// 機器のアプリ情報を ExtKind ごとに保持します（同じ種類は先頭を採用）
        /// </summary>
        private void SetDevAppInfoDic(List<ExtensionAppInfo> extensionAppInfos)
        {
            // A fresh dictionary is built on every call, so apps from the previous device do not
            // linger. A null list leaves it empty.
            _devAppInfoDic = new Dictionary<string, ExtensionAppInfo>();
            if (extensionAppInfos == null)
            {
                return;
            }
            foreach (ExtensionAppInfo info in extensionAppInfos)
            {
                // Entries with a null ExtKind are skipped, and for a duplicate kind the first one
                // wins.
                if (info.ExtKind != null && !_devAppInfoDic.ContainsKey(info.ExtKind))
                {
                    _devAppInfoDic.Add(info.ExtKind, info);
                }
            }
        }

        /// <summary>
        /// 選択アプリを探して、入力欄の値・入力可否・機器一覧の列名を更新します
        /// </summary>
        private void UpdateNumberDisp()
        {
            // iPRO：コンボで選択したアプリ
            ExtensionAppInfo iproInfo = null;
            // The iPRO selection maps to a support entry whose ExtKind is then looked up among the
            // device's apps. A selection missing from the dictionary leaves iproInfo null.
            if (this.ExtAppSupportDataDic != null && this.ExtAppSupportDataDic.ContainsKey(this.SelectExtKindId))
            {
                iproInfo = FindDevAppInfo(this.ExtAppSupportDataDic[this.SelectExtKindId].ExtKind);
            }

            // AIリレー：選択アプリと同じ名称で、カメラ2～4に接続するアプリ
            ExtensionAppInfo[] relayInfos = new ExtensionAppInfo[AiRelayCameraNos.Length];
            if (this.ExtAppSupportDataDic != null && this.ExtAppSupportDataDic.ContainsKey(this.AiRelaySelectExtKindId))
            {
                // Relay apps are matched by word ID. Example: if the selected entry has word ID W,
                // index 0 takes the first relay entry with word ID W and camera "2", index 1
                // camera "3", and index 2 camera "4". A camera with no entry, or whose kind the
                // device lacks, stays null.
                int wordId = this.ExtAppSupportDataDic[this.AiRelaySelectExtKindId].WordId;
                for (int i = 0; i < AiRelayCameraNos.Length; i++)
                {
                    ExtAppSupportData support = this.ExtAppSupportDataDic.Values.FirstOrDefault(
                        s => s.WordId == wordId && s.IsAiProcessingRelayApp() && s.GetCameraNo() == AiRelayCameraNos[i]);
                    if (support != null)
                    {
                        relayInfos[i] = FindDevAppInfo(support.ExtKind);
                    }
                }
            }

            // パートナーアプリ：パートナーアプリ名を持つアプリ
            ExtensionAppInfo partnerInfo = _devAppInfoDic.Values.FirstOrDefault(
                a => a.PartnerApplicationName != null && a.PartnerApplicationName.Count > 0);
            // The partner app above is the first device app, in dictionary order, with a non-empty
            // PartnerApplicationName; it does not depend on any combo selection. ShowNumbers
            // always receives a three-element relay array.
            ShowNumbers(iproInfo, relayInfos, partnerInfo);
        }

        /// <summary>
        /// 機器のアプリ情報を種類で探します
        /// </summary>
        private ExtensionAppInfo FindDevAppInfo(string extKind)
        {
            ExtensionAppInfo info;
            // A null kind returns null without a lookup, because Dictionary keys cannot be null.
            if (extKind != null && _devAppInfoDic.TryGetValue(extKind, out info))
            {
                return info;
            }
            return null;
        }

        /// <summary>
        /// 認証キー入力チェック
        /// </summary>
        private void AppMprIdValidate()
        {
            // A null key neither adds nor clears an error.
            if (this.AppMprId == null)
            {
                return;
            }

            // 表示用の4桁区切りのハイフンを除いて判定する（機器へはハイフンを除いて保存される）
            if (!Utility.ExtTextBoxValidate(this.AppMprId.Replace("-", ""), KEYDIGITS))
            {
                // Unlike NumberValidate, an empty key gets no exemption and goes through the same
                // check. A failure records the error and reports nothing.
                this.AddError("AppMprId", this.WordModel.ErrMsg_NoMatchType);
            }
            else
            {
                this.RemoveError("AppMprId");
                if (_isInputMode)
                {
                    // The reported value still contains its hyphens. Only values typed by the user
                    // are reported.
                    ChangeDataTable(Define.DataGridColumnName.MprId, this.AppMprId);
                }
            }
        }

        /// <summary>
        /// 機器一覧の値の変更を通知します（空の値は通知しない）
        /// </summary>
        private void ChangeDataTable(string colName, object value)
        {
            // Empty values are not reported, so clearing a field does not blank the device-list
            // cell. ToString is called on value, so it must not be null; both callers return early
            // on null.
            if (value.ToString().Length == 0)
            {
                return;
            }

            DeviceListSubWindowViewEventArgs data = new DeviceListSubWindowViewEventArgs();
            data.DevListColName = colName;
            data.DevListColValue = value.ToString();
            this.GenerateDeviceListSubWindowViewEvent(data);
        }

        /// <summary>
        /// 認証キー欄とRAM不足メッセージ、入力カードの表示を切り替えます
        /// </summary>
        private void ChangeMprIdVisibility()
        {
            // A RAM value starting with '-' counts as a shortage. With no device data or no RAM
            // value, the key entry stays visible.
            if (this.ExtSoftDevData != null && this.ExtSoftDevData.RAM != null && this.ExtSoftDevData.RAM.StartsWith("-"))
            {
                this.AppMprIdVisible = Visibility.Collapsed;
                this.AppRamErrorMessageVisible = Visibility.Visible;
            }
            else
            {
                this.AppMprIdVisible = Visibility.Visible;
                this.AppRamErrorMessageVisible = Visibility.Collapsed;
            }
            // This is called last so the override sees the updated RAM message flag. The base
            // constructor never sets ExtSoftDevData, so this call is not reached during
            // construction.
            ChangeEditVisibility();
        }

        /// <summary>
        /// アプリ情報表示列の表示名称を現在の言語で作ります
        /// </summary>
        private void SetExtSoftDispWord()
        {
            // A new object each time makes the ExtSoftDispWord setter raise a change, so every
            // column header re-reads its word.
            ExtSoftwareDispWord word = new ExtSoftwareDispWord();
            word.Model = SharedInstance.Wording.GetWord(WordID.WD_MODEL);
            word.IpAddr = SharedInstance.Wording.GetWord(WordID.WD_DS_COL_IP_ADDR);
            word.MacAddr = SharedInstance.Wording.GetWord(WordID.WD_MAC_ADDRESS);
            word.SerialNo = SharedInstance.Wording.GetWord(WordID.WD_DS_COL_SERIAL_NO);
            word.CamTitle = SharedInstance.Wording.GetWord(WordID.WD_CAMERA_TITLE);
            word.Version = SharedInstance.Wording.GetWord(WordID.WD_DS_COL_VERSION);
            word.SDK = SharedInstance.Wording.GetWord(WordID.WD_EXT_INFO_01);
            word.ROM = SharedInstance.Wording.GetWord(WordID.WD_EXT_INFO_02);
            word.RAM = SharedInstance.Wording.GetWord(WordID.WD_EXT_INFO_03);
            this.ExtSoftDispWord = word;
        }

        /// <summary>
        /// マージンの設定
        /// </summary>
        private void SetMargin()
        {
            // Called at the end of the constructor. The values come from the inherited
            // Margin...pxW and Margin...pxH members.
            Margin_pnlBaseLayer = new Thickness(Margin8pxW, 0, Margin8pxW, Margin4pxH);
            Margin_card = new Thickness(Margin5pxW, Margin8pxH, Margin5pxW, Margin8pxH);
            Margin_extSoftDevCard = new Thickness(Margin5pxW, 0, Margin5pxW, Margin8pxH);
            Margin_InnerCard = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
            Margin_grdSplitter = new Thickness(Margin10pxW, Margin4pxH, Margin10pxW, Margin4pxH);
            Margin_txtMprId = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin16pxH);
            Margin_lblRamErrorMsg = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin8pxH);
            Margin_rb = new Thickness(Margin8pxW, Margin12pxH, Margin8pxW, Margin8pxH);
            Margin_lblExtDesc = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
            Margin_cdExtSelect = new Thickness(Margin5pxW, Margin8pxH, Margin8pxW, Margin8pxH);
            Margin_cmbExtSelect = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin12pxH);
            Margin_lblPartnerAppWVXLED001W = new Thickness(Margin6pxW, Margin8pxH, Margin6pxW, Margin4pxH);
        }

        #endregion

        #region "ネスト"

        /// <summary>
        /// 名称モデル（キー画面の共通の語句）
        /// </summary>
        public class ExtSoftKeyWordModel
        {
            /// <summary>認証キー</summary>
            public string MprID { get; set; }

            /// <summary>RAM不足メッセージ</summary>
            public string lblRamErrorMsg { get; set; }

            /// <summary>iPROアプリ 説明</summary>
            public string lblExtDesc { get; set; }

            /// <summary>拡張機能選択</summary>
            public string cmbExtSelect { get; set; }

            /// <summary>AIリレー 説明</summary>
            public string lblAiRelayExtDesc { get; set; }

            /// <summary>AIリレー 拡張機能選択</summary>
            public string cmbAiRelayExtSelect { get; set; }

            /// <summary>パートナーアプリ 説明</summary>
            public string lblPartnerAppExtDesc { get; set; }

            /// <summary>パートナーアプリ 名称</summary>
            public string lblPartnerAppWVXLED001W { get; set; }

            /// <summary>許可しない文字が含まれています</summary>
            public string ErrMsg_NoMatchType { get; set; }

            /// <summary>
            /// 名称を更新します
            /// </summary>
            public virtual void SetWord()
            {
                // lblExtDesc and lblAiRelayExtDesc are not set here; the derived word model fills
                // them after calling this.
                MprID = GetWord(MainController.WordIds.MprID);
                lblRamErrorMsg = GetWord(MainController.WordIds.LblRamErrorMsg);
                cmbExtSelect = GetWord(MainController.WordIds.CmbExtSelect);
                // The AI relay combo label reuses the iPRO combo word.
                cmbAiRelayExtSelect = GetWord(MainController.WordIds.CmbExtSelect);
                // This word is looked up directly by its AcConsoleWordIdList ID instead of through
                // GetWord.
                lblPartnerAppExtDesc = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_LblPartnerAppExtDesc);
                // The partner app name label shows the partner tab's name.
                lblPartnerAppWVXLED001W = GetWord(MainController.WordIds.PartnerApplicationTabName);
                ErrMsg_NoMatchType = GetWord(MainController.WordIds.ErrMsg_NoMatchType);
            }

            /// <summary>
            /// Converts the enum to its int ID for SharedInstance.Wording.
            /// </summary>
            protected static string GetWord(MainController.WordIds id)
            {
                return SharedInstance.Wording.GetWord((int)id);
            }

            /// <summary>
            /// 語句の後にカメラ番号の語句を付けます（例：「登録キー番号 カメラ2」）
            /// </summary>
            protected static string WithCameraNo(string word, string cameraNo)
            {
                // The CameraNo word is used as a format string with the camera number as its
                // argument, and the result is appended after one space.
                return word + " " + string.Format(GetWord(MainController.WordIds.CameraNo), cameraNo);
            }
        }

        #endregion
    }
}
