/*
 * Drives the extension-app key-issue screen for one device. It fills five pairs of number fields
 * (iPRO, AI relay cameras 2 to 4, partner app) with the device's activation key number and
 * registration ID. A pair can be edited only while that app's key is still in its initial state.
 * The base class decides which app feeds each pair and calls ShowNumbers, which routes every pair
 * through SetNumbers. Each property setter then runs the base NumberValidate, which records or
 * clears errors and, while the user is typing, reports the value to the matching device-list
 * column. The Next command raises its event only when no error is recorded.
 */
#region "Using Directives"

using System.Windows;

using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
#endregion

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 拡張機能アプリのアクティベーションキー・登録キー発行画面のデータモデルクラスです。
    /// 選択機器のアクティベーションキー番号（AkID）と登録ID（CryptID）を機器一覧へ反映し、
    /// 『次へ』でキー発行（ライセンスサーバへのログイン画面）を要求します。キーは作りません。
    /// </summary>
    public class ExtSoftKeyIssueViewModel : ExtSoftKeyViewModelBase
    {
        #region "フィールド"

        /// <summary>
        /// Visibility of the iPRO input card, set by ChangeEditVisibility together with the AI
        /// relay and partner cards.
        /// </summary>
        private Visibility _iProExtEditVisible;
        private Visibility _buttonNextVisible;

        /// <summary>入力値（ID番号/パスワード 1:iPRO、2～4:AIリレー、P:パートナー）</summary>
        private string _idNumber;
        /// <summary>
        /// In the code shown, each backing field is written only through its property, so
        /// NumberValidate runs on every change, including values loaded from the device.
        /// </summary>
        private string _passNumber;
        private string _idNumber2;
        private string _passNumber2;
        private string _idNumber3;
        private string _passNumber3;
        private string _idNumber4;
        private string _passNumber4;
        private string _partnerAppIdNumber;
        private string _partnerAppPassNumber;

        /// <summary>
        /// ShowNumbers sets these flags from IsKeyInitState, so a pair is editable only for a
        /// supported app whose key state is the initial state.
        /// </summary>
        private bool _isEnableNumberTextBox;
        private bool _isEnableNumber2TextBox;
        private bool _isEnableNumber3TextBox;
        private bool _isEnableNumber4TextBox;
        private bool _isEnablePartnerAppNumberTextBox;

        #endregion

        #region "プロパティ"

        /// <summary>iPROアプリ用入力カードの表示状態</summary>
        public Visibility IProExtEditVisible
        {
            get { return _iProExtEditVisible; }
            set
            {
                _iProExtEditVisible = value;
                this.RaisePropertyChanged("IProExtEditVisible");
            }
        }

        /// <summary>『次へ』ボタンの表示状態</summary>
        public Visibility ButtonNextVisible
        {
            get { return _buttonNextVisible; }
            set
            {
                _buttonNextVisible = value;
                this.RaisePropertyChanged("ButtonNextVisible");
            }
        }

        /// <summary>
        /// iPROアプリ（AIリレー含む）のキーを発行するか。パートナーアプリのパネル表示中は false。
        /// </summary>
        public bool SelectIProKeyEntry
        {
            // Complement of SelectPartnerAppKeyEntry, so exactly one of the two is true. It
            // depends only on whether the partner panel is visible, so the AI relay panel counts
            // as iPRO here.
            get { return this.PnlPartnerAppVisible != Visibility.Visible; }
        }

        /// <summary>
        /// パートナーアプリのキーを発行するか。パートナーアプリのパネル表示中は true。
        /// </summary>
        public bool SelectPartnerAppKeyEntry
        {
            get { return this.PnlPartnerAppVisible == Visibility.Visible; }
        }

        /// <summary>アクティベーションキー番号（iPRO）</summary>
        public string IdNumber
        {
            get { return _idNumber; }
            // Setter order matters. The field is stored first, then NumberValidate records or
            // clears the error under this property name and may report the value to the device
            // list, and only then is the change raised. Every number property below follows the
            // same pattern.
            set { _idNumber = value; NumberValidate("IdNumber", value); this.RaisePropertyChanged("IdNumber"); }
        }

        /// <summary>登録ID（iPRO）</summary>
        public string PassNumber
        {
            get { return _passNumber; }
            set { _passNumber = value; NumberValidate("PassNumber", value); this.RaisePropertyChanged("PassNumber"); }
        }

        /// <summary>アクティベーションキー番号（AIリレー カメラ2）</summary>
        public string IdNumber2
        {
            get { return _idNumber2; }
            set { _idNumber2 = value; NumberValidate("IdNumber2", value); this.RaisePropertyChanged("IdNumber2"); }
        }

        /// <summary>登録ID（AIリレー カメラ2）</summary>
        public string PassNumber2
        {
            get { return _passNumber2; }
            set { _passNumber2 = value; NumberValidate("PassNumber2", value); this.RaisePropertyChanged("PassNumber2"); }
        }

        /// <summary>アクティベーションキー番号（AIリレー カメラ3）</summary>
        public string IdNumber3
        {
            get { return _idNumber3; }
            set { _idNumber3 = value; NumberValidate("IdNumber3", value); this.RaisePropertyChanged("IdNumber3"); }
        }

        /// <summary>登録ID（AIリレー カメラ3）</summary>
        public string PassNumber3
        {
            get { return _passNumber3; }
            set { _passNumber3 = value; NumberValidate("PassNumber3", value); this.RaisePropertyChanged("PassNumber3"); }
        }

        /// <summary>アクティベーションキー番号（AIリレー カメラ4）</summary>
        public string IdNumber4
        {
            get { return _idNumber4; }
            set { _idNumber4 = value; NumberValidate("IdNumber4", value); this.RaisePropertyChanged("IdNumber4"); }
        }

        /// <summary>登録ID（AIリレー カメラ4）</summary>
        public string PassNumber4
        {
            get { return _passNumber4; }
            set { _passNumber4 = value; NumberValidate("PassNumber4", value); this.RaisePropertyChanged("PassNumber4"); }
        }

        /// <summary>アクティベーションキー番号（パートナーアプリ）</summary>
        public string PartnerAppIdNumber
        {
            get { return _partnerAppIdNumber; }
            set { _partnerAppIdNumber = value; NumberValidate("PartnerAppIdNumber", value); this.RaisePropertyChanged("PartnerAppIdNumber"); }
        }

        /// <summary>登録ID（パートナーアプリ）</summary>
        public string PartnerAppPassNumber
        {
            get { return _partnerAppPassNumber; }
            set { _partnerAppPassNumber = value; NumberValidate("PartnerAppPassNumber", value); this.RaisePropertyChanged("PartnerAppPassNumber"); }
        }

        /// <summary>iPROのID番号・パスワード入力可否</summary>
        public bool IsEnableNumberTextBox
        {
            get { return _isEnableNumberTextBox; }
            set { _isEnableNumberTextBox = value; this.RaisePropertyChanged("IsEnableNumberTextBox"); }
        }

        /// <summary>AIリレー カメラ2のID番号・パスワード入力可否</summary>
        public bool IsEnableNumber2TextBox
        {
            get { return _isEnableNumber2TextBox; }
            set { _isEnableNumber2TextBox = value; this.RaisePropertyChanged("IsEnableNumber2TextBox"); }
        }

        /// <summary>AIリレー カメラ3のID番号・パスワード入力可否</summary>
        public bool IsEnableNumber3TextBox
        {
            get { return _isEnableNumber3TextBox; }
            set { _isEnableNumber3TextBox = value; this.RaisePropertyChanged("IsEnableNumber3TextBox"); }
        }

        /// <summary>AIリレー カメラ4のID番号・パスワード入力可否</summary>
        public bool IsEnableNumber4TextBox
        {
            get { return _isEnableNumber4TextBox; }
            set { _isEnableNumber4TextBox = value; this.RaisePropertyChanged("IsEnableNumber4TextBox"); }
        }

        /// <summary>パートナーアプリのID番号・パスワード入力可否</summary>
        public bool IsEnablePartnerAppNumberTextBox
        {
            get { return _isEnablePartnerAppNumberTextBox; }
            set { _isEnablePartnerAppNumberTextBox = value; this.RaisePropertyChanged("IsEnablePartnerAppNumberTextBox"); }
        }

        /// <summary>アクティベーションキー番号の入力制限</summary>
        public InputLimitSettings ExtIdNum_InputLimit { get; set; }

        /// <summary>登録IDの入力制限</summary>
        public InputLimitSettings ExtPassNum_InputLimit { get; set; }

        #endregion

        #region "マージン定義"

        public Thickness Margin_txtIdNumber { get; set; }
        public Thickness Margin_txtPassNumber { get; set; }

        #endregion

        #region "コマンド"

        /// <summary>『次へ』ボタン（キー発行のログイン画面へ）</summary>
        public DelegateCommand NextCommand { get; private set; }

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// 初期化処理
        /// </summary>
        public ExtSoftKeyIssueViewModel()
            : base(new WordModel_ExtSoftKeyIssueView(), (int)Define.ItemID.ExtSoftKeyIssue_AiRelayAllList, (int)MessageEventID.ExtRowKeyIssueActive)
        {
            // The limits are created before the view binds. The base constructor has already set
            // WordModel, which NumberValidate needs for its error text.
            this.ExtIdNum_InputLimit = Utility.CreateInputLimit((int)Define.ItemID.ExtBootID_InputLimit, null);
            this.ExtPassNum_InputLimit = Utility.CreateInputLimit((int)Define.ItemID.ExtPassID_InputLimit, null);
            this.NextCommand = new DelegateCommand(NextCommandProcess);
            this.ButtonNextVisible = Visibility.Visible;
            // The base constructor leaves the RAM error message collapsed, so this call starts all
            // three input cards visible.
            ChangeEditVisibility();

            // The ID box gets an 8px bottom gap and the registration box 12px, which visually
            // separates one pair from the next.
            Margin_txtIdNumber = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin8pxH);
            Margin_txtPassNumber = new Thickness(Margin6pxW, Margin4pxH, Margin6pxW, Margin12pxH);
        }

        #endregion

        #region "派生クラスの処理"

        /// <summary>
        /// 選択アプリのアクティベーションキー番号・登録IDの値・入力可否・機器一覧の列名を設定します
        /// </summary>
        protected override void ShowNumbers(ExtensionAppInfo iproInfo, ExtensionAppInfo[] relayInfos, ExtensionAppInfo partnerInfo)
        {
            // The suffix selects the property pair. relayInfos indexes 0, 1 and 2 map to cameras
            // 2, 3 and 4, matching the order in which the base class builds the array. A null
            // entry clears the pair and its column mapping.
            SetNumbers("", iproInfo, false);
            SetNumbers("2", relayInfos[0], false);
            SetNumbers("3", relayInfos[1], false);
            SetNumbers("4", relayInfos[2], false);
            SetNumbers("PartnerApp", partnerInfo, true);
            // Enable flags are set after the values. The partner pair is checked against
            // PartnerRegKeyState instead of RegKeyState.
            this.IsEnableNumberTextBox = IsKeyInitState(iproInfo, false);
            this.IsEnableNumber2TextBox = IsKeyInitState(relayInfos[0], false);
            this.IsEnableNumber3TextBox = IsKeyInitState(relayInfos[1], false);
            this.IsEnableNumber4TextBox = IsKeyInitState(relayInfos[2], false);
            this.IsEnablePartnerAppNumberTextBox = IsKeyInitState(partnerInfo, true);
        }

        /// <summary>
        /// RAM不足の機器ではキーの入力カードを隠します
        /// </summary>
        protected override void ChangeEditVisibility()
        {
            // One flag drives all three cards: when the RAM error message is visible, every card
            // collapses whichever panel is active, otherwise all show.
            Visibility edit = (this.AppRamErrorMessageVisible == Visibility.Visible) ? Visibility.Collapsed : Visibility.Visible;
            this.IProExtEditVisible = edit;
            this.CdAiRelayExtEditVisible = edit;
            this.PartnerAppExtEditVisible = edit;
        }

        #endregion

        #region "プライベートメソッド"

        /// <summary>
        /// 『次へ』：入力エラーが無ければキー発行（ログイン画面）を要求します。
        /// 発行の可否はライセンスサーバが決めます。この画面はキーを作りません。
        /// </summary>
        private void NextCommandProcess()
        {
            // Any recorded input error stops here without raising the event. NumberValidate and
            // AppMprIdValidate are where this code adds and removes those errors.
            if (this.HasErrors)
            {
                return;
            }
            this.GenerateAdminConsoleEvent((int)MessageEventID.ReleaseNoticestart);
        }

        /// <summary>
        /// 1組の入力欄（ID番号・パスワード）に機器の値と列名を設定します（機器一覧へは書き戻さない）
        /// </summary>
        /// <param name="suffix">"":iPRO、"2"～"4":AIリレー、"PartnerApp":パートナー</param>
        private void SetNumbers(string suffix, ExtensionAppInfo info, bool isPartner)
        {
            // For the partner pair the suffix is ignored, giving PartnerAppIdNumber and
            // PartnerAppPassNumber. The empty suffix gives IdNumber and PassNumber, and "3" gives
            // IdNumber3 and PassNumber3. These strings must equal the names the setters pass to
            // NumberValidate, because they are the lookup keys in _columnNames.
            string idProp = isPartner ? "PartnerAppIdNumber" : "IdNumber" + suffix;
            string passProp = isPartner ? "PartnerAppPassNumber" : "PassNumber" + suffix;

            // Columns are mapped before the values are assigned, so NumberValidate sees the
            // current app's columns. The name is the app's ExtKind followed by the shared suffix
            // constant, giving each app its own column. Null means nothing is written back.
            _columnNames[idProp] = (info == null) ? null : info.ExtKind + DGDataManager.AKIDCOL;
            _columnNames[passProp] = (info == null) ? null : info.ExtKind + DGDataManager.CRYPTIDCOL;

            // A missing app shows empty fields. An empty value passes NumberValidate and clears
            // its error, and ChangeDataTable ignores it.
            string idValue = (info == null) ? string.Empty : Utility.Delimit4digitInHyphen(info.AkNo);
            string passValue = (info == null) ? string.Empty : Utility.Delimit4digitInHyphen(info.CryptNo);

            // With input mode off, NumberValidate still checks the loaded values and marks errors
            // but reports nothing to the device list. Input mode is switched back on after the
            // assignments.
            _isInputMode = false;
            switch (suffix)
            {
                case "":
                    this.IdNumber = idValue;
                    this.PassNumber = passValue;
                    break;
                case "2":
                    this.IdNumber2 = idValue;
                    this.PassNumber2 = passValue;
                    break;
                case "3":
                    this.IdNumber3 = idValue;
                    this.PassNumber3 = passValue;
                    break;
                case "4":
                    this.IdNumber4 = idValue;
                    this.PassNumber4 = passValue;
                    break;
                // The default branch fills the partner pair, so any suffix other than the four
                // listed ends up here.
                default:
                    this.PartnerAppIdNumber = idValue;
                    this.PartnerAppPassNumber = passValue;
                    break;
            }
            _isInputMode = true;
        }

        #endregion

        #region "ネスト"

        /// <summary>
        /// 名称モデル
        /// </summary>
        public class WordModel_ExtSoftKeyIssueView : ExtSoftKeyWordModel
        {
            /// <summary>iPROアプリのキー発行 見出し</summary>
            public string txtIProKeyEntry { get; set; }

            /// <summary>アクティベーションキー番号</summary>
            public string txtIdNumber { get; set; }

            /// <summary>登録ID</summary>
            public string txtPassNumber { get; set; }

            /// <summary>アクティベーションキー番号（カメラ2～4）</summary>
            public string txtIdNumber2 { get; set; }
            public string txtIdNumber3 { get; set; }
            public string txtIdNumber4 { get; set; }

            /// <summary>登録ID（カメラ2～4）</summary>
            public string txtPassNumber2 { get; set; }
            public string txtPassNumber3 { get; set; }
            public string txtPassNumber4 { get; set; }

            /// <summary>アクティベーションキー番号（パートナーアプリ）</summary>
            public string txtPartnerAppIdNumber { get; set; }

            /// <summary>登録ID（パートナーアプリ）</summary>
            public string txtPartnerAppPassNumber { get; set; }

            /// <summary>次へ</summary>
            public string btnNext { get; set; }

            /// <summary>次へ ツールチップ</summary>
            public string btnNextToolTip { get; set; }

            /// <summary>
            /// 名称を更新します
            /// </summary>
            public override void SetWord()
            {
                // The base words load first. This override fills lblExtDesc and lblAiRelayExtDesc,
                // which the base leaves unset. The camera labels must come after txtIdNumber and
                // txtPassNumber because they are built from them.
                base.SetWord();
                txtIProKeyEntry = GetWord(MainController.WordIds.ExtSoft_KeyIssueLoginTitle);
                lblExtDesc = GetWord(MainController.WordIds.ExtSoft_KeyIssueConfirm);
                txtIdNumber = GetWord(MainController.WordIds.TxtActivationKeyNo);
                txtPassNumber = GetWord(MainController.WordIds.TxtRegistrationID);
                lblAiRelayExtDesc = GetWord(MainController.WordIds.LblSoftKeyIssueAiRelayExtDesc);
                // Example: txtIdNumber2 becomes txtIdNumber, a space, then the CameraNo word
                // formatted with "2".
                txtIdNumber2 = WithCameraNo(txtIdNumber, "2");
                txtIdNumber3 = WithCameraNo(txtIdNumber, "3");
                txtIdNumber4 = WithCameraNo(txtIdNumber, "4");
                txtPassNumber2 = WithCameraNo(txtPassNumber, "2");
                txtPassNumber3 = WithCameraNo(txtPassNumber, "3");
                txtPassNumber4 = WithCameraNo(txtPassNumber, "4");
                // The partner fields reuse the plain labels without a camera number.
                txtPartnerAppIdNumber = txtIdNumber;
                txtPartnerAppPassNumber = txtPassNumber;
                btnNext = GetWord(MainController.WordIds.BtnNext);
                btnNextToolTip = GetWord(MainController.WordIds.BtnNextTooltip);
            }
        }

        #endregion
    }
}
