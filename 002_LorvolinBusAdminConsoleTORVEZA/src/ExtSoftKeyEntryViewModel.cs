#region "Using Directives"

using System;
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
    /// 拡張機能アプリの登録キー入力画面のデータモデルクラスです。
    /// 選択機器の登録キー番号（KeyNum）を機器一覧へ反映し、『開始』で機器への登録キー入力を要求します。
    /// </summary>
    public class ExtSoftKeyEntryViewModel : ViewModelBase
    {
        #region "定数"

        /// <summary>画面の基本幅（px）</summary>
        private const int VIEWWIDTHBASE = 320;

        /// <summary>画面の基本高さ（px）</summary>
        private const int VIEWHEIGHTBASE = 770;

        /// <summary>登録キー番号の桁数（16進）</summary>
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
        private int _selectExtKindId = -1;
        private List<ComboItemInfo> _extSelectItem;
        private int _aiRelaySelectExtKindId = -1;
        private List<ComboItemInfo> _aiRelayExtSelectItem;
        private Visibility _pnliPROAppVisible;
        private Visibility _pnlAiRelayVisible;
        private Visibility _pnlPartnerAppVisible;
        private Visibility _garsaVikExtEditVisible;
        private Visibility _cdAiRelayExtEditVisible;
        private Visibility _partnerAppExtEditVisible;
        private Visibility _buttonStartVisible;
        private bool _selectGarsaVikKeyEntry;
        private bool _selectPartnerAppKeyEntry;

        /// <summary>入力値（登録キー番号 1:iPRO、2～4:AIリレー、P:パートナー）</summary>
        private string _keyNumber;
        private string _keyNumber2;
        private string _keyNumber3;
        private string _keyNumber4;
        private string _partnerAppKeyNumber;

        private bool _isEnableKeyNumber;
        private bool _isEnableKeyNumber2;
        private bool _isEnableKeyNumber3;
        private bool _isEnableKeyNumber4;
        private bool _isEnablePartnerAppKeyNumber;

        /// <summary>
        /// 入力中フラグ。機器データからの値設定中は false にして、機器一覧へ書き戻さないようにします。
        /// </summary>
        private bool _isInputMode = true;

        /// <summary>選択機器の拡張アプリ情報（ExtKind → 情報）</summary>
        private Dictionary<string, ExtensionAppInfo> _devAppInfoDic = new Dictionary<string, ExtensionAppInfo>();

        /// <summary>入力欄ごとの機器一覧の列名（KeyNum）。対象アプリが無いときは null</summary>
        private readonly Dictionary<string, string> _columnNames = new Dictionary<string, string>();

        private WordModel_ExtSoftKeyEntryView _wordModel;

        #endregion

        #region "プロパティ"

        /// <summary>名称モデル</summary>
        public WordModel_ExtSoftKeyEntryView WordModel
        {
            get { return _wordModel; }
            set { _wordModel = value; }
        }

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
                this.RaisePropertyChanged("SelectExtKindId");
                UpdateKeyNumberDisp();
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
                if (_aiRelaySelectExtKindId != value)
                {
                    _aiRelaySelectExtKindId = value;
                    ReloacteScroll();
                }
                this.RaisePropertyChanged("AiRelaySelectExtKindId");
                UpdateKeyNumberDisp();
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

        /// <summary>iPROアプリ用入力エリアの表示状態</summary>
        public Visibility GarsaVikExtEditVisible
        {
            get { return _garsaVikExtEditVisible; }
            set
            {
                _garsaVikExtEditVisible = value;
                this.RaisePropertyChanged("GarsaVikExtEditVisible");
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

        /// <summary>パートナーアプリ用入力エリアの表示状態</summary>
        public Visibility PartnerAppExtEditVisible
        {
            get { return _partnerAppExtEditVisible; }
            set
            {
                _partnerAppExtEditVisible = value;
                this.RaisePropertyChanged("PartnerAppExtEditVisible");
            }
        }

        /// <summary>『開始』ボタンの表示状態</summary>
        public Visibility ButtonStartVisible
        {
            get { return _buttonStartVisible; }
            set
            {
                _buttonStartVisible = value;
                this.RaisePropertyChanged("ButtonStartVisible");
            }
        }

        /// <summary>
        /// 「iPROアプリのキー入力」ラジオボタン。選ぶとパートナーアプリ側の選択は外れます。
        /// </summary>
        public bool SelectGarsaVikKeyEntry
        {
            get { return _selectGarsaVikKeyEntry; }
            set
            {
                _selectGarsaVikKeyEntry = value;
                this.RaisePropertyChanged("SelectGarsaVikKeyEntry");
                if (value && _selectPartnerAppKeyEntry)
                {
                    this.SelectPartnerAppKeyEntry = false;
                }
                ChangeEditVisibility();
            }
        }

        /// <summary>
        /// 「パートナーアプリのキー入力」ラジオボタン。選ぶとiPROアプリ側の選択は外れます。
        /// パートナーアプリのパネルが表示されていないときは false のままです。
        /// </summary>
        public bool SelectPartnerAppKeyEntry
        {
            get { return _selectPartnerAppKeyEntry; }
            set
            {
                _selectPartnerAppKeyEntry = value && (this.PnlPartnerAppVisible == Visibility.Visible);
                this.RaisePropertyChanged("SelectPartnerAppKeyEntry");
                if (_selectPartnerAppKeyEntry && _selectGarsaVikKeyEntry)
                {
                    this.SelectGarsaVikKeyEntry = false;
                }
                ChangeEditVisibility();
            }
        }

        /// <summary>
        /// iPROアプリ（AIリレー含む）の登録キーを入力するか。パートナーアプリ選択時は false。
        /// </summary>
        public bool SelectIProKeyEntry
        {
            get { return !this.SelectPartnerAppKeyEntry; }
        }

        /// <summary>登録キー番号（iPRO）</summary>
        public string KeyNumber
        {
            get { return _keyNumber; }
            set { _keyNumber = value; KeyNumberValidate("KeyNumber", value); this.RaisePropertyChanged("KeyNumber"); }
        }

        /// <summary>登録キー番号（AIリレー カメラ2）</summary>
        public string KeyNumber2
        {
            get { return _keyNumber2; }
            set { _keyNumber2 = value; KeyNumberValidate("KeyNumber2", value); this.RaisePropertyChanged("KeyNumber2"); }
        }

        /// <summary>登録キー番号（AIリレー カメラ3）</summary>
        public string KeyNumber3
        {
            get { return _keyNumber3; }
            set { _keyNumber3 = value; KeyNumberValidate("KeyNumber3", value); this.RaisePropertyChanged("KeyNumber3"); }
        }

        /// <summary>登録キー番号（AIリレー カメラ4）</summary>
        public string KeyNumber4
        {
            get { return _keyNumber4; }
            set { _keyNumber4 = value; KeyNumberValidate("KeyNumber4", value); this.RaisePropertyChanged("KeyNumber4"); }
        }

        /// <summary>登録キー番号（パートナーアプリ）</summary>
        public string PartnerAppKeyNumber
        {
            get { return _partnerAppKeyNumber; }
            set { _partnerAppKeyNumber = value; KeyNumberValidate("PartnerAppKeyNumber", value); this.RaisePropertyChanged("PartnerAppKeyNumber"); }
        }

        /// <summary>登録キー番号（iPRO）の入力可否</summary>
        public bool IsEnableKeyNumber
        {
            get { return _isEnableKeyNumber; }
            set { _isEnableKeyNumber = value; this.RaisePropertyChanged("IsEnableKeyNumber"); }
        }

        /// <summary>登録キー番号（カメラ2）の入力可否</summary>
        public bool IsEnableKeyNumber2
        {
            get { return _isEnableKeyNumber2; }
            set { _isEnableKeyNumber2 = value; this.RaisePropertyChanged("IsEnableKeyNumber2"); }
        }

        /// <summary>登録キー番号（カメラ3）の入力可否</summary>
        public bool IsEnableKeyNumber3
        {
            get { return _isEnableKeyNumber3; }
            set { _isEnableKeyNumber3 = value; this.RaisePropertyChanged("IsEnableKeyNumber3"); }
        }

        /// <summary>登録キー番号（カメラ4）の入力可否</summary>
        public bool IsEnableKeyNumber4
        {
            get { return _isEnableKeyNumber4; }
            set { _isEnableKeyNumber4 = value; this.RaisePropertyChanged("IsEnableKeyNumber4"); }
        }

        /// <summary>登録キー番号（パートナーアプリ）の入力可否</summary>
        public bool IsEnablePartnerAppKeyNumber
        {
            get { return _isEnablePartnerAppKeyNumber; }
            set { _isEnablePartnerAppKeyNumber = value; this.RaisePropertyChanged("IsEnablePartnerAppKeyNumber"); }
        }

        /// <summary>認証キーの入力制限</summary>
        public InputLimitSettings ExtMprId_InputLimit { get; set; }

        /// <summary>登録キー番号の入力制限</summary>
        public InputLimitSettings ExtKeyNumber_InputLimit { get; set; }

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
        public Thickness Margin_rbGarsaVikKeyEntry { get; set; }
        public Thickness Margin_rbPartnerAppKeyEntry { get; set; }
        public Thickness Margin_lblExtDesc { get; set; }
        public Thickness Margin_cdExtSelect { get; set; }
        public Thickness Margin_cmbExtSelect { get; set; }
        public Thickness Margin_txtKeyNumber { get; set; }
        public Thickness Margin_lblPartnerAppWVXLED001W { get; set; }

        #endregion

        #region "コマンド"

        /// <summary>『開始』ボタン（登録キー入力の開始）</summary>
        public DelegateCommand StartCommand { get; private set; }

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// 初期化処理
        /// </summary>
        public ExtSoftKeyEntryViewModel()
        {
            this.ExtSoftDispWord = new ExtSoftwareDispWord();
            this.ExtAppSupportDataDic = new Dictionary<int, ExtAppSupportData>();

            // 入力制限はビューがバインドする前に作る
            this.ExtMprId_InputLimit = Utility.CreateInputLimit((int)Define.ItemID.ExtMPRID_InpuLimit, null);
            this.ExtKeyNumber_InputLimit = Utility.CreateInputLimit((int)Define.ItemID.ExtKeyNumber_InputLimit, null);

            // SetWord は WordModel に書き込むので先に生成する
            this.WordModel = new WordModel_ExtSoftKeyEntryView();
            this.SetWord();

            this.StartCommand = new DelegateCommand(StartCommandProcess);

            this.SetViewWidth(VIEWWIDTHBASE);
            this.SetViewHeight(VIEWHEIGHTBASE);

            this.AppMprIdVisible = Visibility.Visible;
            this.AppRamErrorMessageVisible = Visibility.Collapsed;
            this.PnliPROAppVisible = Visibility.Visible;
            this.PnlAiRelayVisible = Visibility.Collapsed;
            this.PnlPartnerAppVisible = Visibility.Collapsed;
            this.ButtonStartVisible = Visibility.Visible;
            this.SelectGarsaVikKeyEntry = true;

            SetMargin();
        }

        #endregion

        #region "パブリックメソッド"

        /// <summary>
        /// 表示項目名を現在の選択言語で取得し直します
        /// </summary>
        public override void SetWord()
        {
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
            if (itemDataList == null)
            {
                return;
            }

            // 機器のアプリ情報が届いたら、項目の反映後に入力欄を更新する
            bool isUpdateKeyNumber = false;
            foreach (ViewItemData data in itemDataList)
            {
                switch (data.ItemID)
                {
                    case (int)Define.ItemID.ExtSoftCommon_DevData:
                        this.ExtSoftDevData = (ExtSoftwareDevData)data.Value;
                        break;
                    case (int)Define.ItemID.ExtSoftCommon_MPRID:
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
                        SetDevAppInfoDic(data.Value as List<ExtensionAppInfo>);
                        isUpdateKeyNumber = true;
                        break;
                    case (int)Define.ItemID.ExtSoftKeyEntry_AiRelayAllList:
                        SetAiRelayAppDic(data.Value as Dictionary<int, ExtAppSupportData>);
                        break;
                }
            }

            if (isUpdateKeyNumber)
            {
                UpdateKeyNumberDisp();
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
            if (extAppSupportDataDic != null)
            {
                this.ExtAppSupportDataDic = extAppSupportDataDic;
            }
        }

        /// <summary>
        /// 選択タブに応じて表示するパネルを切り替えます。
        /// パートナーアプリのタブでは、iPROアプリとパートナーアプリのどちらのキーを入力するかをラジオボタンで選びます。
        /// </summary>
        public override void ChangeTabPageEditArea(int wordID)
        {
            switch (wordID)
            {
                case (int)MainController.WordIds.PartnerApplicationTabName:
                    this.PnliPROAppVisible = Visibility.Visible;
                    this.PnlAiRelayVisible = Visibility.Collapsed;
                    this.PnlPartnerAppVisible = Visibility.Visible;
                    this.SelectPartnerAppKeyEntry = true;
                    break;
                case (int)MainController.WordIds.AiRelayTabName:
                    this.PnliPROAppVisible = Visibility.Collapsed;
                    this.PnlAiRelayVisible = Visibility.Visible;
                    this.PnlPartnerAppVisible = Visibility.Collapsed;
                    this.SelectGarsaVikKeyEntry = true;
                    break;
                case (int)MainController.WordIds.AllTabName:
                case (int)MainController.WordIds.ErrTabName:
                case (int)MainController.WordIds.ExtsoftTabName:
                case (int)MainController.WordIds.OnvifTabName:
                case (int)MainController.WordIds.OnvifErrTabName:
                    this.PnliPROAppVisible = Visibility.Visible;
                    this.PnlAiRelayVisible = Visibility.Collapsed;
                    this.PnlPartnerAppVisible = Visibility.Collapsed;
                    this.SelectGarsaVikKeyEntry = true;
                    break;
                default:
                    return;
            }
            UpdateKeyNumberDisp();
        }

        #endregion

        #region "プライベートメソッド"

        /// <summary>
        /// 『開始』：入力エラーが無ければ登録キー入力の開始を要求します
        /// </summary>
        private void StartCommandProcess()
        {
            if (this.HasErrors)
            {
                return;
            }
            this.GenerateAdminConsoleEvent((int)MessageEventID.KeyEntry_Start);
        }

        /// <summary>
        /// 拡張機能の選択変更時、機器一覧の表示位置を合わせる要求を出します
        /// </summary>
        private void ReloacteScroll()
        {
            this.GenerateAdminConsoleEvent((int)MessageEventID.ExtRowKeyEntryActive);
        }

        /// <summary>
        /// 機器のアプリ情報を ExtKind ごとに保持します（同じ種類は先頭を採用）
        /// </summary>
        private void SetDevAppInfoDic(List<ExtensionAppInfo> extensionAppInfos)
        {
            _devAppInfoDic = new Dictionary<string, ExtensionAppInfo>();
            if (extensionAppInfos == null)
            {
                return;
            }
            foreach (ExtensionAppInfo info in extensionAppInfos)
            {
                if (info.ExtKind != null && !_devAppInfoDic.ContainsKey(info.ExtKind))
                {
                    _devAppInfoDic.Add(info.ExtKind, info);
                }
            }
        }

        /// <summary>
        /// 選択アプリに合わせて、登録キー番号の値・入力可否・機器一覧の列名を更新します
        /// </summary>
        private void UpdateKeyNumberDisp()
        {
            // iPRO：コンボで選択したアプリ
            ExtensionAppInfo iproInfo = null;
            if (this.ExtAppSupportDataDic != null && this.ExtAppSupportDataDic.ContainsKey(this.SelectExtKindId))
            {
                iproInfo = FindDevAppInfo(this.ExtAppSupportDataDic[this.SelectExtKindId].ExtKind);
            }
            SetKeyNumber("KeyNumber", iproInfo, false);
            this.IsEnableKeyNumber = IsEnterable(iproInfo, false);

            // AIリレー：選択アプリと同じ名称で、カメラ2～4に接続するアプリ
            ExtensionAppInfo[] relayInfos = new ExtensionAppInfo[AiRelayCameraNos.Length];
            if (this.ExtAppSupportDataDic != null && this.ExtAppSupportDataDic.ContainsKey(this.AiRelaySelectExtKindId))
            {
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
            SetKeyNumber("KeyNumber2", relayInfos[0], false);
            SetKeyNumber("KeyNumber3", relayInfos[1], false);
            SetKeyNumber("KeyNumber4", relayInfos[2], false);
            this.IsEnableKeyNumber2 = IsEnterable(relayInfos[0], false);
            this.IsEnableKeyNumber3 = IsEnterable(relayInfos[1], false);
            this.IsEnableKeyNumber4 = IsEnterable(relayInfos[2], false);

            // パートナーアプリ：パートナーアプリ名を持つアプリ
            ExtensionAppInfo partnerInfo = _devAppInfoDic.Values.FirstOrDefault(
                a => a.PartnerApplicationName != null && a.PartnerApplicationName.Count > 0);
            SetKeyNumber("PartnerAppKeyNumber", partnerInfo, true);
            this.IsEnablePartnerAppKeyNumber = IsEnterable(partnerInfo, true);
        }

        /// <summary>
        /// 機器のアプリ情報を種類で探します
        /// </summary>
        private ExtensionAppInfo FindDevAppInfo(string extKind)
        {
            ExtensionAppInfo info;
            if (extKind != null && _devAppInfoDic.TryGetValue(extKind, out info))
            {
                return info;
            }
            return null;
        }

        /// <summary>
        /// キー未登録の対応アプリだけ入力できます
        /// </summary>
        private static bool IsEnterable(ExtensionAppInfo info, bool isPartner)
        {
            if (info == null || !info.IsSupport)
            {
                return false;
            }
            int state = isPartner ? info.PartnerRegKeyState : info.RegKeyState;
            return state == (int)SystemAdmin.Define.ExtAppRegKeyState.InitState;
        }

        /// <summary>
        /// 1つの入力欄に機器の登録キーと列名を設定します（機器一覧へは書き戻さない）
        /// </summary>
        private void SetKeyNumber(string propertyName, ExtensionAppInfo info, bool isPartner)
        {
            _columnNames[propertyName] = (info == null) ? null : info.ExtKind + DGDataManager.KEYNUMCOL;

            string value = string.Empty;
            if (info != null)
            {
                value = Utility.Delimit4digitInHyphen(isPartner ? info.PartnerRegistrationKey : info.RegistrationKey);
            }

            _isInputMode = false;
            switch (propertyName)
            {
                case "KeyNumber":
                    this.KeyNumber = value;
                    break;
                case "KeyNumber2":
                    this.KeyNumber2 = value;
                    break;
                case "KeyNumber3":
                    this.KeyNumber3 = value;
                    break;
                case "KeyNumber4":
                    this.KeyNumber4 = value;
                    break;
                default:
                    this.PartnerAppKeyNumber = value;
                    break;
            }
            _isInputMode = true;
        }

        /// <summary>
        /// 登録キー番号の入力チェック。正しい入力だけ機器一覧へ反映します
        /// </summary>
        private void KeyNumberValidate(string propertyName, string value)
        {
            if (value == null)
            {
                return;
            }

            // 区切りのハイフンを除いて、16桁までの16進数字だけ許可する
            string digits = value.Replace("-", "");
            if (digits.Length > 0 && !Utility.ExtTextBoxValidate(digits, KEYDIGITS))
            {
                this.AddError(propertyName, this.WordModel.ErrMsg_NoMatchType);
                return;
            }
            this.RemoveError(propertyName);

            string colName;
            if (_isInputMode && _columnNames.TryGetValue(propertyName, out colName) && colName != null)
            {
                ChangeDataTable(colName, value);
            }
        }

        /// <summary>
        /// 認証キー入力チェック
        /// </summary>
        private void AppMprIdValidate()
        {
            if (this.AppMprId == null)
            {
                return;
            }

            // 表示用の4桁区切りのハイフンを除いて判定する（機器へはハイフンを除いて保存される）
            if (!Utility.ExtTextBoxValidate(this.AppMprId.Replace("-", ""), KEYDIGITS))
            {
                this.AddError("AppMprId", this.WordModel.ErrMsg_NoMatchType);
            }
            else
            {
                this.RemoveError("AppMprId");
                if (_isInputMode)
                {
                    ChangeDataTable(Define.DataGridColumnName.MprId, this.AppMprId);
                }
            }
        }

        /// <summary>
        /// 機器一覧の値の変更を通知します（空の値は通知しない）
        /// </summary>
        private void ChangeDataTable(string colName, object value)
        {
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
        /// 認証キー欄とRAM不足メッセージ、入力エリアの表示を切り替えます
        /// </summary>
        private void ChangeMprIdVisibility()
        {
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
            ChangeEditVisibility();
        }

        /// <summary>
        /// 選択したラジオボタンの入力エリアだけ表示します。RAM不足の機器では入力エリアを隠します
        /// </summary>
        private void ChangeEditVisibility()
        {
            bool ramError = (this.AppRamErrorMessageVisible == Visibility.Visible);
            this.GarsaVikExtEditVisible = (!ramError && this.SelectGarsaVikKeyEntry) ? Visibility.Visible : Visibility.Collapsed;
            this.PartnerAppExtEditVisible = (!ramError && this.SelectPartnerAppKeyEntry) ? Visibility.Visible : Visibility.Collapsed;
            this.CdAiRelayExtEditVisible = ramError ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// アプリ情報表示列の表示名称を現在の言語で作ります
        /// </summary>
        private void SetExtSoftDispWord()
        {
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
            Margin_pnlBaseLayer = new Thickness(Margin8pxW, 0, Margin8pxW, Margin4pxH);
            Margin_card = new Thickness(Margin5pxW, Margin8pxH, Margin5pxW, Margin8pxH);
            Margin_extSoftDevCard = new Thickness(Margin5pxW, 0, Margin5pxW, Margin8pxH);
            Margin_InnerCard = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
            Margin_grdSplitter = new Thickness(Margin10pxW, Margin4pxH, Margin10pxW, Margin4pxH);
            Margin_txtMprId = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin16pxH);
            Margin_lblRamErrorMsg = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin8pxH);
            Margin_rb = new Thickness(Margin8pxW, Margin12pxH, Margin8pxW, Margin8pxH);
            Margin_rbGarsaVikKeyEntry = new Thickness(Margin8pxW, Margin12pxH, Margin8pxW, Margin4pxH);
            Margin_rbPartnerAppKeyEntry = new Thickness(Margin8pxW, Margin12pxH, Margin8pxW, Margin4pxH);
            Margin_lblExtDesc = new Thickness(Margin8pxW, Margin8pxH, Margin8pxW, Margin4pxH);
            Margin_cdExtSelect = new Thickness(Margin5pxW, Margin8pxH, Margin8pxW, Margin8pxH);
            Margin_cmbExtSelect = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin12pxH);
            Margin_txtKeyNumber = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin12pxH);
            Margin_lblPartnerAppWVXLED001W = new Thickness(Margin6pxW, Margin8pxH, Margin6pxW, Margin4pxH);
        }

        #endregion

        #region "ネスト"

        /// <summary>
        /// 名称モデル
        /// </summary>
        public class WordModel_ExtSoftKeyEntryView
        {
            /// <summary>認証キー</summary>
            public string MprID { get; set; }

            /// <summary>RAM不足メッセージ</summary>
            public string lblRamErrorMsg { get; set; }

            /// <summary>iPROアプリのキー入力（ラジオボタン）</summary>
            public string txtGarsaVikKeyEntry { get; set; }

            /// <summary>iPROアプリのキー入力 説明</summary>
            public string lblExtDesc { get; set; }

            /// <summary>拡張機能選択</summary>
            public string cmbExtSelect { get; set; }

            /// <summary>登録キー番号</summary>
            public string txtKeyNumber { get; set; }

            /// <summary>AIリレーのキー入力 説明</summary>
            public string lblAiRelayExtDesc { get; set; }

            /// <summary>AIリレー 拡張機能選択</summary>
            public string cmbAiRelayExtSelect { get; set; }

            /// <summary>登録キー番号（カメラ2～4）</summary>
            public string txtKeyNumber2 { get; set; }
            public string txtKeyNumber3 { get; set; }
            public string txtKeyNumber4 { get; set; }

            /// <summary>パートナーアプリのキー入力（ラジオボタン）</summary>
            public string txtPartnerAppKeyEntry { get; set; }

            /// <summary>パートナーアプリのキー入力 説明</summary>
            public string lblPartnerAppExtDesc { get; set; }

            /// <summary>パートナーアプリ 名称</summary>
            public string lblPartnerAppWVXLED001W { get; set; }

            /// <summary>登録キー番号（パートナーアプリ）</summary>
            public string txtPartnerAppKeyNumber { get; set; }

            /// <summary>開始</summary>
            public string btnStart { get; set; }

            /// <summary>開始 ツールチップ</summary>
            public string btnStartTooltip { get; set; }

            /// <summary>許可しない文字が含まれています</summary>
            public string ErrMsg_NoMatchType { get; set; }

            /// <summary>
            /// 名称を更新します
            /// </summary>
            public void SetWord()
            {
                MprID = GetWord(MainController.WordIds.MprID);
                lblRamErrorMsg = GetWord(MainController.WordIds.LblRamErrorMsg);
                txtGarsaVikKeyEntry = GetWord(MainController.WordIds.ExtSoft_KeyEntry);
                lblExtDesc = GetWord(MainController.WordIds.LblKeyEntry);
                cmbExtSelect = GetWord(MainController.WordIds.CmbExtSelect);
                txtKeyNumber = GetWord(MainController.WordIds.TxtRegKeyNo);
                lblAiRelayExtDesc = GetWord(MainController.WordIds.LbltSoftKeyEntryAiRelayExtDesc);
                cmbAiRelayExtSelect = GetWord(MainController.WordIds.CmbExtSelect);
                txtKeyNumber2 = WithCameraNo(txtKeyNumber, "2");
                txtKeyNumber3 = WithCameraNo(txtKeyNumber, "3");
                txtKeyNumber4 = WithCameraNo(txtKeyNumber, "4");
                txtPartnerAppKeyEntry = GetWord(MainController.WordIds.PartnerApplicationTabName);
                lblPartnerAppExtDesc = SharedInstance.Wording.GetWord((int)AcConsoleWordIdList.ExtSoft_LblPartnerAppExtDesc);
                lblPartnerAppWVXLED001W = GetWord(MainController.WordIds.PartnerApplicationTabName);
                txtPartnerAppKeyNumber = txtKeyNumber;
                btnStart = GetWord(MainController.WordIds.BtnStartText);
                btnStartTooltip = GetWord(MainController.WordIds.ExtEdgeContainerBtnStartKeyEntryToolTip);
                ErrMsg_NoMatchType = GetWord(MainController.WordIds.ErrMsg_NoMatchType);
            }

            private static string GetWord(MainController.WordIds id)
            {
                return SharedInstance.Wording.GetWord((int)id);
            }

            /// <summary>
            /// 語句の後にカメラ番号の語句を付けます（例：「登録キー番号 カメラ2」）
            /// </summary>
            private static string WithCameraNo(string word, string cameraNo)
            {
                return word + " " + string.Format(GetWord(MainController.WordIds.CameraNo), cameraNo);
            }
        }

        #endregion
    }
}
