/*
 * Backs a window for entering a model, a start/end IP address, http/https ports and camera or
 * recorder credentials, then passing them back to the view. Initial values arrive through
 * SetItemData, and the entered values leave through GetItemData. Each IP, port and credential
 * setter reruns validation: the IP setters first call InputCheckIp to add or clear errors under
 * the StartIpErrTxt/EndIpErrTxt keys, and then ChangeEnableBtnAdd combines HasErrors with the port
 * and credential rules to set BtnEnabled. Selecting a model decides, through its product category,
 * whether camera or recorder credentials are required. The Add command only forwards to the base
 * OK command.
 */
using System.Collections.Generic;
using System.Windows;
using System.Security;

using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcCommon;
using System.Net.NetworkInformation;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 共通クラス｜共通｜共通部品｜マニュアル追加ViewModel（ベース）
    /// </summary>
    public class ManualAddViewModel :  ViewModelBase_Window
    {
        /// <summary>
        /// 共通クラス｜共通｜共通部品｜単語クラス（ベース）
        /// </summary>
        public class WordModel_ManualAddView
        {
            /// <summary>
            /// Message
            /// </summary>
            public string Message { get; set; }
            /// <summary>
            /// モデル_hint
            /// </summary>
            public string Model_hint { get; set; }
            /// <summary>
            /// 開始IPアドレス_hint
            /// </summary>
            public string StartIpAddr_hint { get; set; }
            /// <summary>
            /// 終了IPアドレス
            /// </summary>
            public string EndIpAddr_hint { get; set; }
            /// <summary>
            /// ポート
            /// </summary>
            public string PortNum { get; set; }
            /// <summary>
            /// http_hint
            /// </summary>
            public string Http_hint { get; set; }
            /// <summary>
            /// https_hint
            /// </summary>
            public string Https_hint { get; set; }
            /// <summary>
            /// パスワード表示
            /// </summary>
            public string ChkPasswordDraw { get; set; }
            /// <summary>
            /// カメラ
            /// </summary>
            public string Camera { get; set; }
            /// <summary>
            /// ユーザー名
            /// </summary>
            public string CamUserName_hint { get; set; }
            /// <summary>
            /// パスワード
            /// </summary>
            public string CamPassword_hint { get; set; }
            /// <summary>
            /// レコーダー
            /// </summary>
            public string Recorder { get; set; }
            /// <summary>
            /// recユーザー名
            /// </summary>
            public string RecUserName_hint { get; set; }
            /// <summary>
            /// recパスワード
            /// </summary>
            public string RecPassword_hint { get; set; }
            /// <summary>
            /// 映像を使用
            /// </summary>
            public string UseContent { get; set; }
            /// <summary>
            /// 追加ボタン
            /// </summary>
            public string Add { get; set; }
            /// <summary>
            /// 確認機能未対応機器警告メッセージ
            /// </summary>
            public string BtnAddTooltip { get; set; }
            /// <summary>
            /// IPアドレス フォーマットエラー
            /// </summary>
            public string ErrMes_FormatErr { get; set; }
            /// <summary>
            /// IPアドレス重複エラー
            /// </summary>
            public string ErrMes_DuplDevIP { get; set; }

            /// <summary>
            /// 単語を設定する
            /// </summary>
            public void SetWord()
            {
                // Each label is looked up by a numeric word ID in the shared wording table. The
                // results are plain property values with no change notification, so bindings see
                // new text only after the outer SetWord announces WordModel.
                Message = SharedInstance.Wording.GetWord(13191001);
                Model_hint = SharedInstance.Wording.GetWord(11140025);
                StartIpAddr_hint = SharedInstance.Wording.GetWord(13191002);
                EndIpAddr_hint = SharedInstance.Wording.GetWord(13191003);
                PortNum = SharedInstance.Wording.GetWord(11130037);
                Http_hint = SharedInstance.Wording.GetWord(11130035);
                Https_hint = SharedInstance.Wording.GetWord(11130036);
                Camera = SharedInstance.Wording.GetWord(11130005);
                CamUserName_hint = SharedInstance.Wording.GetWord(11130001);
                CamPassword_hint = SharedInstance.Wording.GetWord(11130002);
                Recorder = SharedInstance.Wording.GetWord(11130006);
                // The recorder user-name and password hints reuse the same word IDs as the camera
                // hints, so changing one of those IDs changes both fields' text.
                RecUserName_hint = SharedInstance.Wording.GetWord(11130001);
                RecPassword_hint = SharedInstance.Wording.GetWord(11130002);
                ChkPasswordDraw = SharedInstance.Wording.GetWord(13020001);
                UseContent = SharedInstance.Wording.GetWord(13020004);
                Add = SharedInstance.Wording.GetWord(13191000);
                BtnAddTooltip = SharedInstance.Wording.GetWord(13191004);
                // These two messages are what InputCheckIp attaches to the IP fields. They must be
                // loaded before any IP value is validated, which the constructor ensures by
                // calling SetWord first.
                ErrMes_FormatErr = SharedInstance.Wording.GetWord(11150055);
                ErrMes_DuplDevIP = SharedInstance.Wording.GetWord(13070010);
            }
        }

        #region 定数

        /// <summary>
        /// Base window size in pixels, handed to SetViewWidth/SetViewHeight in the constructor.
        /// </summary>
        private const int VIEWWIDTHBASE  = 650;
        private const int VIEWHEIGHTBASE = 580;
        /// <summary>
        /// Base widths for the model combo and the port boxes. The constructor multiplies each by
        /// the width scaling ratio; for example, 160 at a ratio of 1.5 gives 240.
        /// </summary>
        private const int COMBOWIDTHBASE = 160;
        private const int TEXTBOXPORTWIDTHBASE = 100;

        /// <summary>
        /// Error keys passed to AddError/RemoveError. They spell the StartIpErrTxt and EndIpErrTxt
        /// property names, so renaming either side separates the error from its property.
        /// </summary>
        private const string PROPNAME_STARTIP = "StartIpErrTxt";
        private const string PROPNAME_ENDIP = "EndIpErrTxt";

        #endregion

        #region メンバー
        private WordModel_ManualAddView _wordModel;

        /// <summary>
        /// GetSelectModelName scans this list, so it must be set before SelectModelId is assigned.
        /// </summary>
        private List<ComboItemInfo> _modelItem;
        private int _selectModelId;
        /// <summary>
        /// Format flags are written through IpFormatChk/IpEndFormatChk and read by InputCheckIp.
        /// Setting them alone does not rerun the check.
        /// </summary>
        private bool _ipFormatChk;
        private bool _ipEndFormatChk;
        private bool _useContent;
        private bool _btnEnabled;

        /// <summary>
        /// Source of the duplicate-address test in InputCheckIp. It is set only through SetItemData
        /// and is needed once a well-formed single start address is checked.
        /// </summary>
        private IPDuplicateManager _ipDuplicateMgr;
        #endregion

        #region プロパティ

        /// <summary>
        /// BtnAdd
        /// </summary>
        public DelegateCommand AddCommand { get; private set; }

        /// <summary>
        /// 単語モデル
        /// </summary>
        public WordModel_ManualAddView WordModel
        {
            get { return _wordModel; }
            set { _wordModel = value; }
        }

        /// <summary>
        /// 枠の横幅
        /// </summary>
        public double ComboWidth { get; set; }

        /// <summary>
        /// モデルリスト
        /// </summary>
        public List<ComboItemInfo> ModelItem
        {
            get { return _modelItem; }
            // Replacing the list does not recompute the auth flags or the button. Those update
            // only when SelectModelId is set.
            set { _modelItem = value; RaisePropertyChanged("ModelItem"); }
        }

        /// <summary>
        /// 選択されているモデル
        /// </summary>
        public int SelectModelId
        {
            get { return _selectModelId; }
            set {
                // Order matters: the auth flags must be updated before ChangeEnableBtnAdd reads
                // them. Otherwise the button would be judged against the previous model's
                // credential rule.
                _selectModelId = value; RaisePropertyChanged("SelectModelId");
                ChangeAuthInputEnabel();
                ChangeEnableBtnAdd();
            }
        }

        /// <summary>
        /// 開始IPアドレス
        /// </summary>
        public string StartIpAddr
        {
            get { return _startIpAddr; }
            set {
                // The value is stored and announced first, then InputCheckIp settles the error
                // state before ChangeEnableBtnAdd reads HasErrors.
                _startIpAddr = value;
                RaisePropertyChanged("StartIpAddr");
                InputCheckIp();
                ChangeEnableBtnAdd();
            }
        }
        private string _startIpAddr { get; set; }

        /// <summary>
        /// Tells whether the start address text is well formed. There is no notification and no
        /// revalidation here, so it takes effect at the next StartIpAddr or EndIpAddr assignment.
        /// </summary>
        public bool IpFormatChk
        {
            get{ return _ipFormatChk; }
            set{ _ipFormatChk = value; }
        }

        /// <summary>
        /// 終了IPアドレス
        /// </summary>
        public string EndIpAddr
        {
            get { return _endIpAddr; }
            set {
                _endIpAddr = value;
                RaisePropertyChanged("EndIpAddr");
                // Changing the end address rechecks both ends, because the range order and the
                // single-address duplicate test depend on it.
                InputCheckIp();
                ChangeEnableBtnAdd();
            }
        }
        private string _endIpAddr { get; set; }

        public bool IpEndFormatChk
        {
            get{ return _ipEndFormatChk; }
            set{ _ipEndFormatChk = value; }
        }

        /// <summary>
        /// ポート番号枠の横幅
        /// </summary>
        public double TextBoxPortNumWidth { get; set; }

        /// <summary>
        /// ポート番号http
        /// </summary>
        public string PortNumHttp
        {
            get { return _portNumHttp; }
            set {
                // An empty port blocks the Add button only while its matching
                // IsPortNumHttp/IsPortNumHttps flag is on.
                _portNumHttp = value; RaisePropertyChanged("PortNumHttp");
                ChangeEnableBtnAdd();
            }
        }
        private string _portNumHttp { get; set; }

        /// <summary>
        /// Http有効
        /// </summary>
        public bool IsPortNumHttp
        {
            get { return _isPortNumHttp; }
            set {
                // Toggling the flag rechecks the button, because the flag decides whether an empty
                // http port counts against it.
                _isPortNumHttp = value;
                RaisePropertyChanged("IsPortNumHttp");
                ChangeEnableBtnAdd();
            }
        }
        private bool _isPortNumHttp { get; set; }

        /// <summary>
        /// ポート番号https
        /// </summary>
        public string PortNumHttps
        {
            get { return _portNumHttps; }
            set {
                _portNumHttps = value; RaisePropertyChanged("PortNumHttps");
                ChangeEnableBtnAdd();
            }
        }
        private string _portNumHttps { get; set; }

        /// <summary>
        /// Https有効
        /// </summary>
        public bool IsPortNumHttps
        {
            get { return _isPortNumHttps; }
            set {
                _isPortNumHttps = value;
                RaisePropertyChanged("IsPortNumHttps");
                ChangeEnableBtnAdd();
            }
        }
        private bool _isPortNumHttps { get; set; }

        /// <summary>
        /// カメラ使用ユーザ名
        /// </summary>
        public string CamUserName
        {
            get { return _camUserName; }
            set { 
                // Credential setters rerun the button check. The camera user name only matters
                // while EnableCamAuth is true.
                _camUserName = value;
                RaisePropertyChanged("CamUserName");
                ChangeEnableBtnAdd();
            }
        }
        private string _camUserName { get; set; }

        /// <summary>
        /// カメラ使用パスワード
        /// </summary>
        public SecureString CamPassword
        {
            get { return _camPassword; }
            set { 
                // The reference is replaced, not edited. ChangeEnableBtnAdd later tests emptiness
                // by converting it to a string.
                _camPassword = value;
                RaisePropertyChanged("CamPassword");
                ChangeEnableBtnAdd();
            }
        }
        private SecureString _camPassword { get; set; }

        /// <summary>
        /// カメラユーザー、パスワード変更可能
        /// </summary>
        public bool EnableCamAuth
        {
            get { return _enableCamAuth; }
            set { 
                // This does not recheck the button itself. It is set from ChangeAuthInputEnabel
                // inside the SelectModelId setter, which calls ChangeEnableBtnAdd afterwards.
                _enableCamAuth = value;
                RaisePropertyChanged("EnableCamAuth");
            }
        }
        private bool _enableCamAuth { get; set; }

        /// <summary>
        /// 録画機使用ユーザー名
        /// </summary>
        public string RecUserName
        {
            get { return _recUserName; }
            set { 
                // The recorder user name only matters while EnableRecAuth is true.
                _recUserName = value;
                RaisePropertyChanged("RecUserName");
                ChangeEnableBtnAdd();
            }
        }
        private string _recUserName { get; set; }

        /// <summary>
        /// 録画機使用パスワード
        /// </summary>
        public SecureString RecPassword
        {
            get { return _recPassword; }
            set {
                _recPassword = value;
                RaisePropertyChanged("RecPassword");
                ChangeEnableBtnAdd();
            }
        }
        private SecureString _recPassword { get; set; }

        /// <summary>
        /// 録画機ユーザー、パスワード変更可能
        /// </summary>
        public bool EnableRecAuth
        {
            get { return _enableRecAuth; }
            set { 
                // Like EnableCamAuth, this relies on the SelectModelId setter to refresh the
                // button afterwards.
                _enableRecAuth = value;
                RaisePropertyChanged("EnableRecAuth");
            }
        }
        private bool _enableRecAuth { get; set; }

        /// <summary>
        /// パスワード表示
        /// </summary>
        public bool PasswordDraw
        {
            get { return _passwordDraw; }
            set {
                // Only affects how passwords are shown; it plays no part in validation.
                _passwordDraw = value;
                RaisePropertyChanged("PasswordDraw");
            }
        }
        private bool _passwordDraw { get; set; }

        /// <summary>
        /// 映像を使用
        /// </summary>
        public bool UseContent
        {
            get { return _useContent; }
            set {
                // Returned to the view through GetItemData and not used in validation.
                _useContent = value;
                RaisePropertyChanged("UseContent");
            }
        }

        /// <summary>
        /// 追加ボタン有効無効
        /// </summary>
        public bool BtnEnabled
        {
            get { return _btnEnabled; }
            set{
                // Written by ChangeEnableBtnAdd and once by the constructor.
                _btnEnabled = value;
                RaisePropertyChanged("BtnEnabled");
            }
        }

        /// <summary>
        /// ポート番号文字数設定
        /// </summary>
        public InputLimitSettings PortNum_InputLimit { get; set; }

        /// <summary>
        /// ユーザ名文字数設定
        /// </summary>
        public InputLimitSettings UserName_InputLimit { get; set; }        

        /// <summary>
        /// パスワード文字数設定
        /// </summary>
        public InputLimitSettings Password_InputLimit { get; set; }

        /// <summary>
        /// 開始IPアドレス 
        /// </summary>
        public string StartIpErrTxt { get; set; }

        /// <summary>
        /// 終了IPアドレス 
        /// </summary>
        public string EndIpErrTxt { get; set; }

        /// <summary>
        /// HttpPortのみ設定に使用 
        /// </summary>
        public Visibility HttpOnlyVisible
        {
            // Set in the constructor and in SetItemData. The setter raises no change notification,
            // so the view sees whatever value is held when it binds.
            get;
            set;
        }

        /// <summary>
        /// パスワードのフォントサイズ
        /// </summary>
        public double PasswordBoxFontSize { get; set; }

        /// <summary>
        /// 景色レイアウト用
        /// </summary>
		public Thickness Margin_pnlBaseLayer { get; set; }
        /// <summary>
        /// メッセージ用
        /// </summary>
        public Thickness Margin_lblMessage { get; set; }
        /// <summary>
        /// カード用
        /// </summary>
		public Thickness Margin_cdAddDevice { get; set; }
        /// <summary>
        /// 台座レイアウト用
        /// </summary>
		public Thickness Margin_pnlCdAddDevice { get; set; }
        /// <summary>
        /// 機種選択コンボボックス用
        /// </summary>
		public Thickness Margin_cmbModel { get; set; }
        /// <summary>
        /// 開始IPアドレス入力ボックス用
        /// </summary>
		public Thickness Margin_txtStartIpAddr { get; set; }
        /// <summary>
        /// ~用
        /// </summary>
		public Thickness Margin_lblTilde { get; set; }
        /// <summary>
        /// カード用
        /// </summary>
		public Thickness Margin_cdPortNum { get; set; }
        /// <summary>
        /// 台座レイアウト用
        /// </summary>
		public Thickness Margin_pnlCdPortNum { get; set; }
        /// <summary>
        /// ポートテキスト用
        /// </summary>
		public Thickness Margin_lblPortNum { get; set; }
        /// <summary>
        /// カード用
        /// </summary>
		public Thickness Margin_cdPanel { get; set; }
        /// <summary>
        /// カメラ台座レイアウト用
        /// </summary>
		public Thickness Margin_pnlCamera { get; set; }
        /// <summary>
        /// カメラユーザー名入力ボックス用
        /// </summary>
		public Thickness Margin_txtCamUserName { get; set; }
        /// <summary>
        /// カメラパスワード入力ボックス用
        /// </summary>
		public Thickness Margin_txtCamPassword { get; set; }
        /// <summary>
        /// レコーダ台座レイアウト用
        /// </summary>
		public Thickness Margin_pnlRecorder { get; set; }
        /// <summary>
        /// レコーダユーザー名入力ボックス用
        /// </summary>
		public Thickness Margin_txtRecUserName { get; set; }
        /// <summary>
        /// レコーダパスワード入力ボックス用
        /// </summary>
		public Thickness Margin_txtRecPassword { get; set; }
        /// <summary>
        /// パスワード表示入力ボックス用
        /// </summary>
		public Thickness Margin_chkPasswordDraw { get; set; }
        /// <summary>
        /// 映像を使用入力ボックス用
        /// </summary>
		public Thickness Margin_chkUseContent { get; set; }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ManualAddViewModel()
        {
            // WordModel must exist before SetWord runs, because SetWord dereferences it and loads
            // the error texts InputCheckIp needs.
            WordModel = new WordModel_ManualAddView();
            SetWord();

            // These setters already run ChangeEnableBtnAdd. Both auth flags and IsPortNumHttp are
            // still false here, so no rule fails yet.
            CamUserName = string.Empty;
            CamPassword = new SecureString();
            RecUserName = string.Empty;
            RecPassword = new SecureString();
            // http starts selected, so an http port must be entered before the button can enable.
            IsPortNumHttp = true;

            // Widths scale with the display ratio; for example, a ratio of 1.25 makes the port box
            // 125 wide.
            ComboWidth = COMBOWIDTHBASE * AcWpfUtility.CalculationWidthScalingRatio();
            TextBoxPortNumWidth = TEXTBOXPORTWIDTHBASE * AcWpfUtility.CalculationWidthScalingRatio();
            // The button starts disabled whatever the checks above produced.
            BtnEnabled = false;
            _ipFormatChk = false;
            _ipEndFormatChk = false;
            // The IP fields are written directly, bypassing their setters. With _ipFormatChk still
            // false, InputCheckIp would otherwise flag a format error on an untouched form.
            _endIpAddr = ConvertIp.ToString(0);
            _startIpAddr = ConvertIp.ToString(0);

            PortNum_InputLimit = Utility.CreateInputLimit(Defines.USER_AUTH_COMMON_CMB_PORTNUM, null);
            UserName_InputLimit = Utility.CreateInputLimit(Defines.USER_AUTH_COMMON_TXT_USERNAME, null);
            Password_InputLimit = Utility.CreateInputLimit(Defines.USER_AUTH_COMMON_TXT_PASSWORD, null);
            
            // Add runs AddCommandProcess, which a derived class may override.
            AddCommand = new DelegateCommand(AddCommandProcess);

            // Margins are computed once here from the base class's margin values.
            SetMargin();

            SetViewWidth(VIEWWIDTHBASE);
            SetViewHeight(VIEWHEIGHTBASE);
            PasswordBoxFontSize = SharedInstance.FontSize16px;

            // The https controls start visible; SetItemData can collapse them.
            HttpOnlyVisible = Visibility.Visible;
        }
        #endregion

        #region WordModel設定
        /// <summary>
        /// 単語データを設定
        /// </summary>
        public override void SetWord()
        {
            // The word model's properties raise no notification of their own, so WordModel as a
            // whole is announced to make bindings reread every label.
            WordModel.SetWord();
            base.RaisePropertyChanged("WordModel");
        }
        #endregion

        #region 表示位置設定
        /// <summary>
        /// 表示位置を設定
        /// </summary>
        public void SetMargin()
        {
            // Each Thickness is (left, top, right, bottom). Width-based values fill the sides and
            // height-based values the top and bottom.
            Margin_pnlBaseLayer    = new Thickness(Margin20pxW, Margin12pxH, Margin20pxW, Margin4pxH);
            Margin_lblMessage      = new Thickness(0            , 0        , 0            , Margin12pxH);
            Margin_cdAddDevice     = new Thickness(0            , 0        , 0            , Margin12pxH);
            Margin_pnlCdAddDevice  = new Thickness(Margin14pxW  , Margin10pxH, Margin14pxW  , Margin10pxH);
            Margin_cmbModel        = new Thickness(0            , 0        , Margin40pxW  , 0         );
            Margin_txtStartIpAddr  = new Thickness(0            , 0        , Margin8pxW   , 0         );
            Margin_lblTilde        = new Thickness(0            , 0        , Margin8pxW   , 0         );
            Margin_cdPortNum       = new Thickness(0            , 0        , 0            , Margin12pxH);
            Margin_pnlCdPortNum    = new Thickness(Margin16pxW  , Margin12pxH, 0            , Margin12pxH);
            Margin_lblPortNum      = new Thickness(0            , 0        , 0            , Margin8pxH );
            Margin_cdPanel         = new Thickness(Margin12pxW  , Margin10pxH, Margin12pxW  , Margin12pxH);
            Margin_pnlCamera       = new Thickness(Margin2pxW   , Margin8pxH , 0            , Margin8pxH );
            Margin_txtCamUserName  = new Thickness(Margin8pxW   , 0          , 0            , Margin8pxH );
            Margin_txtCamPassword  = new Thickness(Margin8pxW   , 0          , 0            , Margin8pxH );
            Margin_pnlRecorder     = new Thickness(Margin2pxW   , Margin8pxH , 0            , Margin8pxH );
            Margin_txtRecUserName  = new Thickness(Margin8pxW   , 0          , 0            , Margin8pxH );
            Margin_txtRecPassword  = new Thickness(Margin8pxW   , 0          , 0            , Margin8pxH );
            Margin_chkPasswordDraw = new Thickness(0            , Margin8pxH , 0            , 0          );
            Margin_chkUseContent   = new Thickness(0            , Margin8pxH , 0            , 0          );
        }
        #endregion

        #region アイテムデータ受け渡し

        /// <summary>
        /// Viewからの初期化データを設定する（VIewクラスからコールされるもの）
        /// 実装クラスではItemIDを参照して、適切なプロパティにデータを適用する
        /// ベースクラスは、基本処理のみ記述
        /// </summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Items are applied in list order. ModelItem must come before MANUALADD_CMB_MODEL_SEL,
            // because the selection setter scans the list and a foreach over a null list throws.
            foreach (var item in itemDataList) 
            {
                switch(item.ItemID)
                {
                    case Defines.MANUALADD_CMB_MODEL:
                        // Each Value is cast to its target's type, and a mismatched type throws
                        // InvalidCastException.
                        ModelItem = (List<ComboItemInfo>)item.Value;
                        break;

                    case Defines.MANUALADD_CMB_MODEL_SEL:
                        // Going through the property updates the auth flags and then the button
                        // state.
                        SelectModelId = (int)item.Value;
                        break;

                    case Defines.MANUALADD_TXT_STARTIPADDR:
                        // Both IP addresses are stored without their setters, so there is no
                        // validation, notification or button update here. That happens only when
                        // StartIpAddr or EndIpAddr is next set.
                        _startIpAddr = (string)item.Value;
                        break;

                    case Defines.MANUALADD_TXT_ENDIPADDR :
                        _endIpAddr = (string)item.Value;
                        break;

                    case Defines.MANUALADD_CMB_PORTNUMHTTP:
                        // Ports and credentials use their setters, so each reruns the button check
                        // with whichever auth flags are current at that point in the list.
                        PortNumHttp = (string)item.Value;
                        break;

                    case Defines.MANUALADD_CMB_PORTNUMHTTPS:
                        PortNumHttps = (string)item.Value;
                        break;

                    case Defines.MANUALADD_TXT_USERNAME :
                        CamUserName = (string)item.Value;
                        break;

                    case Defines.MANUALADD_TXT_PASSWORD :
                        CamPassword = (SecureString)item.Value;
                        break;

                    case Defines.MANUALADD_TXT_REC_USERNAME :
                        RecUserName = (string)item.Value;
                        break;

                    case Defines.MANUALADD_TXT_REC_PASSWORD :
                        RecPassword = (SecureString)item.Value;
                        break;

                    case Defines.MANUALADD_CHK_USECONTENT :
                        UseContent = (bool)item.Value;
                        break;

                    case Defines.MANUALADD_IPDUPLICATE :
                        // Must be supplied before InputCheckIp reaches its single-address
                        // duplicate test.
                        _ipDuplicateMgr = (IPDuplicateManager)item.Value;
                        break;

                    //ＢＦでは、httpポートのみ使用設定。
                    case Defines.MANUALADD_DEVICE_TYPE :

                        // A value of true collapses the https-related controls; false shows them.
                        bool value = (bool)item.Value;
                        if ( true == value )
                        { 
                            HttpOnlyVisible = Visibility.Collapsed; 
                        }
                        else
                        {
                            HttpOnlyVisible = Visibility.Visible;
                        }
                        break;

                    // The https selection flag is ignored on input, so IsPortNumHttps keeps its
                    // default of false unless the view sets it. Unknown IDs are skipped as well.
                    case Defines.MANUALADD_CMB_PORTNUMHTTPS_SEL:
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Viewに返却するアイテムデータ（VIewクラスからコールされるもの）
        /// 実装クラスではItemIDを参照して、適切なプロパティからデータを取得しViewに返却する
        /// ベースクラスは、基本処理のみ記述
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // Builds a fresh list in a fixed order each call, one entry per ItemID.
            List<ViewItemData> itemData = new List<ViewItemData>();

            ViewItemData item;

            item = new ViewItemData(); 
            item.ItemID = Defines.MANUALADD_CMB_MODEL_SEL;
            item.Value = SelectModelId;
            itemData.Add(item);

            item = new ViewItemData(); 
            item.ItemID = Defines.MANUALADD_CMB_MODEL;
            // On input, MANUALADD_CMB_MODEL carried the model list; here it carries the selected
            // model's name, or an empty string when no entry matches.
            item.Value = GetSelectModelName();
            itemData.Add(item);

            item = new ViewItemData(); 
            item.ItemID = Defines.MANUALADD_TXT_STARTIPADDR;
            item.Value = StartIpAddr;
            itemData.Add(item);

            item = new ViewItemData(); 
            item.ItemID = Defines.MANUALADD_TXT_ENDIPADDR;
            item.Value = EndIpAddr;
            itemData.Add(item);

            item = new ViewItemData(); 
            item.ItemID = Defines.MANUALADD_CMB_PORTNUMHTTPS_SEL;
            // Only the https flag is returned; the http flag has no entry.
            item.Value = IsPortNumHttps;
            itemData.Add(item);

            item = new ViewItemData(); 
            item.ItemID = Defines.MANUALADD_CMB_PORTNUMHTTP;
            // Both ports are converted to numbers by Utility.ToIntHttpPort and returned whether or
            // not their flag is on.
            item.Value = Utility.ToIntHttpPort(PortNumHttp);
            itemData.Add(item);

            item = new ViewItemData(); 
            item.ItemID = Defines.MANUALADD_CMB_PORTNUMHTTPS;
            item.Value = Utility.ToIntHttpPort(PortNumHttps);
            itemData.Add(item);

            item = new ViewItemData(); 
            item.ItemID = Defines.MANUALADD_TXT_USERNAME;
            item.Value = CamUserName;
            itemData.Add(item);

            item = new ViewItemData(); 
            item.ItemID = Defines.MANUALADD_TXT_PASSWORD;
            // The SecureString objects themselves are handed over, not copies. Both the camera and
            // recorder pairs are returned, whichever one the model required.
            item.Value = CamPassword;
            itemData.Add(item);

            item = new ViewItemData(); 
            item.ItemID = Defines.MANUALADD_TXT_REC_USERNAME;
            item.Value = RecUserName;
            itemData.Add(item);

            item = new ViewItemData(); 
            item.ItemID = Defines.MANUALADD_TXT_REC_PASSWORD;
            item.Value = RecPassword;
            itemData.Add(item);

            item = new ViewItemData(); 
            item.ItemID = Defines.MANUALADD_CHK_USECONTENT;
            item.Value = UseContent;
            itemData.Add(item);

            return itemData;

        }
        #endregion

        #region コマンドの実装

        /// <summary>
        /// 追加ボタン押下時の処理
        /// </summary>
        protected virtual void AddCommandProcess()
        {
            // No checks are repeated here before the base OK command runs.
            ExecutOKCommand();
        }
        #endregion

        #region 画面独自の処理
        #region 汎用
        #region 入力確認
        /// <summary>
        /// 追加ボタン有責設定
        /// </summary>
        private void ChangeEnableBtnAdd()
        {
            //入力規制確認
             bool recVailData = true;
             // Starts from the base HasErrors state. Each rule below can only turn the result to
             // false, never back to true.
             if (HasErrors)
             {
                 recVailData = false;
             }

            //ポート番号が空文字の場合は有効とみなさない。
            if (IsPortNumHttp)
            {
                if(string.IsNullOrEmpty(PortNumHttp))
                {
                    recVailData = false;
                }
            }
            // With both flags on, both ports must be non-empty; with both off, no port is
            // required.
            if (IsPortNumHttps)
            {
                if(string.IsNullOrEmpty(PortNumHttps))
                {
                    recVailData = false;
                }
            }

            //カメラ認証設定が有効の場合、以下の場合に無効とみなす。
            if(true == _enableCamAuth )
            {
                //ユーザ名、パスワードが空文字の場合に無効とみなす。
                if (string.IsNullOrEmpty(CamUserName))
                {
                    recVailData = false;
                }
                // The password is converted to plain text only to test for emptiness, and a null
                // password also counts as missing.
                if (null == CamPassword || SecureStringEx.ConvertToString(CamPassword) == "")
                {
                    recVailData = false;
                }
            }

            // Recorder credentials follow the same rule under _enableRecAuth. Once a model is
            // selected, ChangeAuthInputEnabel keeps exactly one of the two flags on; before that,
            // both are off.
            if(true == _enableRecAuth )
            {
                if (string.IsNullOrEmpty(RecUserName))
                {
                    recVailData = false;
                }
                if (null == RecPassword || SecureStringEx.ConvertToString(RecPassword) == "")
                {
                    recVailData = false;
                }
            }

            // BtnEnabled is set and announced on every call, even when the value is unchanged.
            BtnEnabled = recVailData;
        }

        /// <summary>
        /// IPアドレスの入力規制確認
        /// </summary>
        /// <returns></returns>
        private bool InputCheckIp()
        {
            // Checks run in this order and stop at the first failure. Errors are cleared only when
            // every check passes, so a key can keep a message from an earlier run while a
            // different check fails.
            if(!_ipFormatChk)
            { 
                AddError(PROPNAME_STARTIP, WordModel.ErrMes_FormatErr);
                return false;
            }

            if( ( !_ipEndFormatChk ) && ( _endIpAddr != "0.0.0.0" ) )
            { 
                AddError(PROPNAME_ENDIP, WordModel.ErrMes_FormatErr);
                return false;
            }

            // A match on either address is reported under the end-address key.
            if ((_startIpAddr == "1.1.1.1") || (_endIpAddr == "1.1.1.1"))
            {
                // スペースを全部入力した場合
                AddError(PROPNAME_ENDIP, WordModel.ErrMes_FormatErr);
                return false;
            }

            // An end value of 0 selects single-address mode; any other value is treated as a
            // range.
            int startIp = ConvertIp.ToInt(_startIpAddr);
            int endIp = ConvertIp.ToInt(_endIpAddr);
            // 0.0.0.0の場合
            if (endIp == 0)
            {
                // Only a single start address is tested for duplicates, with -1 as the second
                // argument; ranges skip this test. The test dereferences _ipDuplicateMgr, which
                // only SetItemData supplies.
                if (_ipDuplicateMgr.IsUserIPAddr( _startIpAddr, -1 ))
                {
                    AddError(PROPNAME_STARTIP, WordModel.ErrMes_DuplDevIP);
                    return false;
                }
            }
            else
            {
                // あり得ない数値かどうかチェックするために計算用変数でホストバイトオーダーに変換
                int hostStartIp = System.Net.IPAddress.HostToNetworkOrder( startIp );
                uint hostEndIp = (uint)System.Net.IPAddress.HostToNetworkOrder( endIp );
                // 開始IPが終了IPより大きい場合、エラー
                if ((uint)hostStartIp > hostEndIp)
                {
                    // A reversed range marks both fields. Equal start and end addresses pass.
                    AddError(PROPNAME_STARTIP, WordModel.ErrMes_FormatErr);
                    AddError(PROPNAME_ENDIP, WordModel.ErrMes_FormatErr);
                    return false;
                }
            }

            // Reached only when every check passed, so both fields are cleared together.
            RemoveError(PROPNAME_STARTIP);
            RemoveError(PROPNAME_ENDIP);

            return true;
        }

        /// <summary>
        /// 認証入力枠の有効/無効を変更する
        /// </summary>
        private void ChangeAuthInputEnabel()
        {
            //recorder/cameraの入力枠を切り替える。

            string productName = GetSelectModelName();
            // Both values start as UNDEFINED and are filled by ChangeModelNo from the model name.
            // An empty name from an unmatched selection is passed through as is.
            int productCategory = (int)AcProtocol.eProductCategoryXml.UNDEFINED;
            int productType = (int)AcProtocol.eProductTypeXml.UNDEFINED;

            DeviceInfoBasic.ChangeModelNo(productName, ref productCategory, ref productType);

            //カメラの場合はカメラ認証を入力可能
            if((int)AcProtocol.eProductCategoryXml.CAM == productCategory)
            {
                EnableCamAuth = true;
                EnableRecAuth = false;
            }
            else
            {
                EnableCamAuth = false;
                EnableRecAuth = true;
            }
        }

        /// <summary>
        /// 選択されているモデル名を取得する。
        /// </summary>
        /// <returns></returns>
        private string GetSelectModelName()
        {
            string productName = string.Empty;
            // Linear scan of the model list. With duplicate values the last match wins, with no
            // match the result is an empty string, and a null list throws.
            foreach( ComboItemInfo item in _modelItem)
            {
                if (item.Value == _selectModelId)
                {
                    productName = (string)item.ValueString;
                }
            }

            return productName;
        }

        #endregion

        #endregion

        #endregion
    }
}
