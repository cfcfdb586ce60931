/*
 * Backs a screen for entering registration keys for extension apps on a selected device. Two radio
 * choices choose between the GarsaVik key and the partner app key. Their setters clear each other,
 * and each change recomputes which edit areas show through ChangeEditVisibility. The base class
 * calls ShowNumbers to load one device's keys into five inputs and OnPanelsChanged when the panels
 * change. SetKeyNumber fills each input with the input-mode flag lowered and records a column name
 * per property. Start raises KeyEntry_Start only while HasErrors is false.
 */
#region "Using Directives"

using System.Windows;

using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
#endregion

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 拡張機能アプリの登録キー入力画面のデータモデルクラスです。
    /// 選択機器の登録キー番号（KeyNum）を機器一覧へ反映し、『開始』で機器への登録キー入力を要求します。
    /// </summary>
    public class ExtSoftKeyEntryViewModel : ExtSoftKeyViewModelBase
    {
        #region "フィールド"

        /// <summary>
        /// The backing visibilities and selection flags are raised by their own setters. The
        /// selection flags also drive ChangeEditVisibility.
        /// </summary>
        private Visibility _garsaVikExtEditVisible;
        private Visibility _buttonStartVisible;
        private bool _selectGarsaVikKeyEntry;
        private bool _selectPartnerAppKeyEntry;

        /// <summary>入力値（登録キー番号 1:iPRO、2～4:AIリレー、P:パートナー）</summary>
        private string _keyNumber;
        private string _keyNumber2;
        private string _keyNumber3;
        private string _keyNumber4;
        private string _partnerAppKeyNumber;

        /// <summary>
        /// One enable flag per key input. ShowNumbers sets each one from IsKeyInitState for the
        /// matching app info.
        /// </summary>
        private bool _isEnableKeyNumber;
        private bool _isEnableKeyNumber2;
        private bool _isEnableKeyNumber3;
        private bool _isEnableKeyNumber4;
        private bool _isEnablePartnerAppKeyNumber;

        #endregion

        #region "プロパティ"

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
                // Field first, then notify, then clear the other choice. Clearing passes false, so
                // the partner setter does not call back here, and the recursion stops after one
                // level.
                _selectGarsaVikKeyEntry = value;
                this.RaisePropertyChanged("SelectGarsaVikKeyEntry");
                // Setting false only clears this flag and never selects the partner choice, so
                // both choices can end up false.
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
                // A request for true becomes false while the partner panel is not Visible. For
                // example, with the panel Collapsed, assigning true leaves both choices as they
                // were, except that this one is false.
                _selectPartnerAppKeyEntry = value && (this.PnlPartnerAppVisible == Visibility.Visible);
                this.RaisePropertyChanged("SelectPartnerAppKeyEntry");
                // Uses the stored result, not the requested value, so a forced false never clears
                // the GarsaVik choice.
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
            // The negation of the partner choice, so it is true even when the GarsaVik radio is
            // also false.
            get { return !this.SelectPartnerAppKeyEntry; }
        }

        /// <summary>登録キー番号（iPRO）</summary>
        public string KeyNumber
        {
            get { return _keyNumber; }
            // Validation runs on every assignment, including the ones made by SetKeyNumber while
            // the input-mode flag is lowered.
            set { _keyNumber = value; NumberValidate("KeyNumber", value); this.RaisePropertyChanged("KeyNumber"); }
        }

        /// <summary>登録キー番号（AIリレー カメラ2）</summary>
        public string KeyNumber2
        {
            get { return _keyNumber2; }
            set { _keyNumber2 = value; NumberValidate("KeyNumber2", value); this.RaisePropertyChanged("KeyNumber2"); }
        }

        /// <summary>登録キー番号（AIリレー カメラ3）</summary>
        public string KeyNumber3
        {
            get { return _keyNumber3; }
            set { _keyNumber3 = value; NumberValidate("KeyNumber3", value); this.RaisePropertyChanged("KeyNumber3"); }
        }

        /// <summary>登録キー番号（AIリレー カメラ4）</summary>
        public string KeyNumber4
        {
            get { return _keyNumber4; }
            set { _keyNumber4 = value; NumberValidate("KeyNumber4", value); this.RaisePropertyChanged("KeyNumber4"); }
        }

        /// <summary>登録キー番号（パートナーアプリ）</summary>
        public string PartnerAppKeyNumber
        {
            get { return _partnerAppKeyNumber; }
            set { _partnerAppKeyNumber = value; NumberValidate("PartnerAppKeyNumber", value); this.RaisePropertyChanged("PartnerAppKeyNumber"); }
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

        /// <summary>登録キー番号の入力制限</summary>
        public InputLimitSettings ExtKeyNumber_InputLimit { get; set; }

        #endregion

        #region "マージン定義"

        public Thickness Margin_rbGarsaVikKeyEntry { get; set; }
        public Thickness Margin_rbPartnerAppKeyEntry { get; set; }
        public Thickness Margin_txtKeyNumber { get; set; }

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
            : base(new WordModel_ExtSoftKeyEntryView(), (int)Define.ItemID.ExtSoftKeyEntry_AiRelayAllList, (int)MessageEventID.ExtRowKeyEntryActive)
        {
            // The input limit is created before the constructor selects a radio choice.
            this.ExtKeyNumber_InputLimit = Utility.CreateInputLimit((int)Define.ItemID.ExtKeyNumber_InputLimit, null);
            this.StartCommand = new DelegateCommand(StartCommandProcess);
            this.ButtonStartVisible = Visibility.Visible;
            // Setting this runs ChangeEditVisibility, so the edit areas get their first visibility
            // here, after the start button is made visible.
            this.SelectGarsaVikKeyEntry = true;

            Margin_rbGarsaVikKeyEntry = new Thickness(Margin8pxW, Margin12pxH, Margin8pxW, Margin4pxH);
            Margin_rbPartnerAppKeyEntry = new Thickness(Margin8pxW, Margin12pxH, Margin8pxW, Margin4pxH);
            Margin_txtKeyNumber = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin12pxH);
        }

        #endregion

        #region "派生クラスの処理"

        /// <summary>
        /// 選択アプリの登録キー番号の値・入力可否・機器一覧の列名を設定します
        /// </summary>
        protected override void ShowNumbers(ExtensionAppInfo iproInfo, ExtensionAppInfo[] relayInfos, ExtensionAppInfo partnerInfo)
        {
            // relayInfos must hold at least three entries, read at indexes 0 to 2. A shorter array
            // throws IndexOutOfRangeException. Individual entries and iproInfo or partnerInfo may
            // be null, and SetKeyNumber then clears that input.
            SetKeyNumber("KeyNumber", iproInfo, false);
            SetKeyNumber("KeyNumber2", relayInfos[0], false);
            SetKeyNumber("KeyNumber3", relayInfos[1], false);
            SetKeyNumber("KeyNumber4", relayInfos[2], false);
            // Only the partner input passes true, which makes SetKeyNumber read
            // PartnerRegistrationKey instead of RegistrationKey.
            SetKeyNumber("PartnerAppKeyNumber", partnerInfo, true);
            // Enable flags are set after the values, each from IsKeyInitState with the same
            // partner switch as its value.
            this.IsEnableKeyNumber = IsKeyInitState(iproInfo, false);
            this.IsEnableKeyNumber2 = IsKeyInitState(relayInfos[0], false);
            this.IsEnableKeyNumber3 = IsKeyInitState(relayInfos[1], false);
            this.IsEnableKeyNumber4 = IsKeyInitState(relayInfos[2], false);
            this.IsEnablePartnerAppKeyNumber = IsKeyInitState(partnerInfo, true);
        }

        /// <summary>
        /// 選択したラジオボタンの入力エリアだけ表示します。RAM不足の機器では入力エリアを隠します
        /// </summary>
        protected override void ChangeEditVisibility()
        {
            // A visible RAM error hides all three edit areas regardless of which radio button is
            // chosen.
            bool ramError = (this.AppRamErrorMessageVisible == Visibility.Visible);
            this.GarsaVikExtEditVisible = (!ramError && this.SelectGarsaVikKeyEntry) ? Visibility.Visible : Visibility.Collapsed;
            this.PartnerAppExtEditVisible = (!ramError && this.SelectPartnerAppKeyEntry) ? Visibility.Visible : Visibility.Collapsed;
            // Without the RAM error, the relay area shows whichever radio button is chosen. For
            // example, no RAM error with the partner choice selected gives GarsaVik Collapsed,
            // partner Visible and relay Visible.
            this.CdAiRelayExtEditVisible = ramError ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// パートナーアプリのタブでは、iPROアプリとパートナーアプリのどちらのキーを入力するかをラジオボタンで選びます。
        /// </summary>
        protected override void OnPanelsChanged()
        {
            // With the partner panel shown, the GarsaVik panel is also shown, so both radio
            // choices are available, and the partner choice is preselected.
            if (this.PnlPartnerAppVisible == Visibility.Visible)
            {
                this.PnliPROAppVisible = Visibility.Visible;
                this.SelectPartnerAppKeyEntry = true;
            }
            else
            {
                // Otherwise the GarsaVik choice is selected. Its setter clears any leftover
                // partner selection.
                this.SelectGarsaVikKeyEntry = true;
            }
        }

        #endregion

        #region "プライベートメソッド"

        /// <summary>
        /// 『開始』：入力エラーが無ければ登録キー入力の開始を要求します
        /// </summary>
        private void StartCommandProcess()
        {
            // When validation errors are present, no event is raised and nothing tells the user
            // from here.
            if (this.HasErrors)
            {
                return;
            }
            this.GenerateAdminConsoleEvent((int)MessageEventID.KeyEntry_Start);
        }

        /// <summary>
        /// 1つの入力欄に機器の登録キーと列名を設定します（機器一覧へは書き戻さない）
        /// </summary>
        private void SetKeyNumber(string propertyName, ExtensionAppInfo info, bool isPartner)
        {
            // The column name is null when the device has no info for this app. Otherwise it
            // combines ExtKind with DGDataManager.KEYNUMCOL.
            _columnNames[propertyName] = (info == null) ? null : info.ExtKind + DGDataManager.KEYNUMCOL;

            // An empty string is shown when info is null.
            string value = string.Empty;
            if (info != null)
            {
                value = Utility.Delimit4digitInHyphen(isPartner ? info.PartnerRegistrationKey : info.RegistrationKey);
            }

            // The flag is lowered only around this programmatic assignment, so anything that
            // checks it while the setter and NumberValidate run sees false. It is set back to true
            // afterward.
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
                // The default branch takes PartnerAppKeyNumber and also any name not matched
                // above.
                default:
                    this.PartnerAppKeyNumber = value;
                    break;
            }
            _isInputMode = true;
        }

        #endregion

        #region "ネスト"

        /// <summary>
        /// 名称モデル
        /// </summary>
        public class WordModel_ExtSoftKeyEntryView : ExtSoftKeyWordModel
        {
            /// <summary>iPROアプリのキー入力（ラジオボタン）</summary>
            public string txtGarsaVikKeyEntry { get; set; }

            /// <summary>登録キー番号</summary>
            public string txtKeyNumber { get; set; }

            /// <summary>登録キー番号（カメラ2～4）</summary>
            public string txtKeyNumber2 { get; set; }
            public string txtKeyNumber3 { get; set; }
            public string txtKeyNumber4 { get; set; }

            /// <summary>パートナーアプリのキー入力（ラジオボタン）</summary>
            public string txtPartnerAppKeyEntry { get; set; }

            /// <summary>登録キー番号（パートナーアプリ）</summary>
            public string txtPartnerAppKeyNumber { get; set; }

            /// <summary>開始</summary>
            public string btnStart { get; set; }

            /// <summary>開始 ツールチップ</summary>
            public string btnStartTooltip { get; set; }

            /// <summary>
            /// 名称を更新します
            /// </summary>
            public override void SetWord()
            {
                // The base texts are set first, so the two description labels assigned below
                // replace any value the base gives them.
                base.SetWord();
                txtGarsaVikKeyEntry = GetWord(MainController.WordIds.ExtSoft_KeyEntry);
                lblExtDesc = GetWord(MainController.WordIds.LblKeyEntry);
                txtKeyNumber = GetWord(MainController.WordIds.TxtRegKeyNo);
                lblAiRelayExtDesc = GetWord(MainController.WordIds.LbltSoftKeyEntryAiRelayExtDesc);
                // The camera 2 to 4 labels are built from txtKeyNumber, so it must be assigned
                // before these lines.
                txtKeyNumber2 = WithCameraNo(txtKeyNumber, "2");
                txtKeyNumber3 = WithCameraNo(txtKeyNumber, "3");
                txtKeyNumber4 = WithCameraNo(txtKeyNumber, "4");
                txtPartnerAppKeyEntry = GetWord(MainController.WordIds.PartnerApplicationTabName);
                // The partner key label reuses the same registration-key text as the GarsaVik
                // input.
                txtPartnerAppKeyNumber = txtKeyNumber;
                btnStart = GetWord(MainController.WordIds.BtnStartText);
                btnStartTooltip = GetWord(MainController.WordIds.ExtEdgeContainerBtnStartKeyEntryToolTip);
            }
        }

        #endregion
    }
}
