/*
 * Backs a WPF screen that collects connection settings for a re-challenge detection run: an HTTP
 * or HTTPS choice with a port for each, a user name and password for the camera and for the
 * recorder, and two option flags. The host loads saved values through SetItemData and reads them
 * back through GetItemData as ViewItemData lists keyed by ItConfig IDs. Each name or password
 * setter recomputes BtnEnabled, so the Start button tracks the credential pairs as they are typed
 * or loaded. StartCommand clears a controller flag and then hands off to ExecutOKCommand; the
 * nested WordModel_DetectResultView holds the screen's labels, read from the shared wording
 * control.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>再チャレンジ検出画面ViewModel</summary>
    public class DetectReChallengeViewModel : ViewModelBase
    {
        #region 定数定義 ***************************************************************
        /// <summary>
        /// Passed to SetViewWidth and SetViewHeight in the constructor; per the comments these are
        /// sizes at 96 DPI.
        /// </summary>
        private const int VIEWWIDTHBASE = 430;                                 // ビューの幅(96DPIの場合)
        private const int VIEWHEIGHTBASE = 770;                                // ビューの高さ(96DPIの場合)
        /// <summary>
        /// Base text-box width, multiplied by the width scaling ratio in the constructor to give
        /// TextWidth.
        /// </summary>
        private const int TEXTWIDTH = 100;
        #endregion ========================================================================
        #region メンバ変数 *************************************************************
        /// <summary>
        /// Holds the label strings; replaced only by the WordModel setter, and refreshed in place
        /// by SetWord.
        /// </summary>
        private WordModel_DetectResultView _wordModel;                         // Word用モデル
        //テキストボックス入力可能フラグ
        private bool _useContent;
        //発見対象使用フラグ
        private bool _noFindTargetUsing;
        //表示非表示
        private Visibility _rowChangeVisible;
        //ボタン活性
        private bool _btnEnabled;
        #endregion ========================================================================
        #region プロパティ *************************************************************
        /// <summary>全てのパラメータを初期化するコマンド</summary>
        public DelegateCommand AllPaseteCommand { get; private set; }
        /// <summary>再チャレンジ検出開始コマンド</summary>
        public DelegateCommand StartCommand { get; private set; }
        /// <summary>Word用モデル</summary>
        public WordModel_DetectResultView WordModel
        {
            get { return _wordModel; }
            set { _wordModel = value; }
        }
        // Http
        private bool _isPortNumHttp { get; set; }
        /// <summary>
        /// Http選択フラグ
        /// </summary>
        public bool IsPortNumHttp
        {
            get { return _isPortNumHttp; }
            set
            {
                _isPortNumHttp = value;
                // The setter does not clear IsPortNumHttps, so the two flags stay exclusive only
                // because SetItemData always assigns them as a pair.
                RaisePropertyChanged("IsPortNumHttp");
            }
        }
        private string _portNumHttp { get; set; }
        /// <summary>
        /// Httpポート番号
        /// </summary>
        public string PortNumHttp
        {
            get { return _portNumHttp; }
            set
            {
                _portNumHttp = value;
                RaisePropertyChanged("PortNumHttp");
            }
        }
        // Https
        private bool _isPortNumHttps { get; set; }
        /// <summary>
        /// Https選択フラグ
        /// </summary>
        public bool IsPortNumHttps
        {
            get { return _isPortNumHttps; }
            set
            {
                _isPortNumHttps = value;
                RaisePropertyChanged("IsPortNumHttps");
            }
        }
        private string _portNumHttps { get; set; }
        /// <summary>
        /// Httpsポート番号
        /// </summary>
        public string PortNumHttps
        {
            get { return _portNumHttps; }
            set
            {
                _portNumHttps = value;
                RaisePropertyChanged("PortNumHttps");
            }
        }
        //カメラ
        private string _camUserName { get; set; }
        /// <summary>
        /// カメラユーザ名
        /// </summary>
        public string CamUserName
        {
            get { return _camUserName; }
            set
            {
                _camUserName = value;
                RaisePropertyChanged("CamUserName");
                // Re-evaluates the Start button on every change, including the assignments made in
                // the constructor and in SetItemData.
                ChangeEnableBtnStart();
            }
        }
        /// <summary>
        /// Can hold null if SetItemData is given a null value; ChangeEnableBtnStart checks for null
        /// before reading the password.
        /// </summary>
        private System.Security.SecureString _camPassword { get; set; }
        /// <summary>
        /// カメラパスワード
        /// </summary>
        public System.Security.SecureString CamPassword
        {
            get { return _camPassword; }
            set
            {
                _camPassword = value;
                RaisePropertyChanged("CamPassword");
                ChangeEnableBtnStart();
            }
        }
        //レコーダー
        private string _recUserName { get; set; }
        /// <summary>
        /// レコーダーユーザー名
        /// </summary>
        public string RecUserName
        {
            get { return _recUserName; }
            set
            {
                _recUserName = value;
                RaisePropertyChanged("RecUserName");
                ChangeEnableBtnStart();
            }
        }
        private System.Security.SecureString _recPassword { get; set; }
        /// <summary>
        /// レコーダーパスワード
        /// </summary>
        public System.Security.SecureString RecPassword
        {
            get { return _recPassword; }
            set
            {
                _recPassword = value;
                RaisePropertyChanged("RecPassword");
                ChangeEnableBtnStart();
            }
        }
        private bool _passwordDraw { get; set; }
        /// <summary>
        /// パスワードを表示フラグ
        /// </summary>
        public bool PasswordDraw
        {
            get { return _passwordDraw; }
            set
            {
                _passwordDraw = value;
                RaisePropertyChanged("PasswordDraw");
            }
        }
        /// <summary>
        /// テキスト入力エリア活性フラグ
        /// </summary>
        public bool UseContent
        {
            get { return _useContent; }
            set
            {
                _useContent = value;
                RaisePropertyChanged("UseContent");
            }
        }
        /// <summary>
        /// 発見対象使用
        /// </summary>
        public bool NoFindTargetUsing
        {
            get { return _noFindTargetUsing; }
            set
            {
                _noFindTargetUsing = value;
                RaisePropertyChanged("NoFindTargetUsing");
                // Raises the change event on every assignment, whether it comes from the user or
                // from SetItemData while loading.
                ChangeNoFindTarget();
            }
        }
        /// <summary>
        /// 再描画状態
        /// </summary>
        public Visibility RowChangeVisible
        {
            get { return _rowChangeVisible; }
            set
            {
                _rowChangeVisible = value;
                RaisePropertyChanged("RowChangeVisible");
            }
        }
        /// <summary>
        /// ボタン活性
        /// </summary>
        public bool BtnEnabled
        {
            get { return _btnEnabled; }
            set
            {
                _btnEnabled = value;
                RaisePropertyChanged("BtnEnabled");
            }
        }
        /// <summary>ポートバインディング情報</summary>
        public InputLimitSettings PortNum_InputLimit { get; set; }
        /// <summary>ユーザー名バインディング情報</summary>
        public InputLimitSettings UserName_InputLimit { get; set; }
        /// <summary>パスワードバインディング情報</summary>
        public InputLimitSettings Password_InputLimit { get; set; }
        /// <summary>http表示非表示</summary>
        public Visibility HttpOnlyVisible { get; set; }
        // Text長
        /// <summary>Text長</summary>
        public double TextWidth { get; set; }
        /// <summary>Passwordbox文字サイズ</summary>
        public double PasswordBoxFontSize { get; set; }
        #region マージン
        /// <summary>マージン(pnlBaseLayer)</summary>
        public Thickness Margin_pnlBaseLayer { get; set; }
        /// <summary>マージン(lblMessage)</summary>
        public Thickness Margin_lblMessage { get; set; }
        /// <summary>マージン(cdAddDeviceIpRange)</summary>
        public Thickness Margin_cdAddDeviceIpRange { get; set; }
        /// <summary>マージン(pnlCdIpRange)</summary>
        public Thickness Margin_pnlCdIpRange { get; set; }
        /// <summary>マージン(cdPortNum)</summary>
        public Thickness Margin_cdPortNum { get; set; }
        /// <summary>マージン(pnlCdPortNum)</summary>
        public Thickness Margin_pnlCdPortNum { get; set; }
        /// <summary>マージン(lblPortNum)</summary>
        public Thickness Margin_lblPortNum { get; set; }
        /// <summary>マージン(cdPanel)</summary>
        public Thickness Margin_cdPanel { get; set; }
        /// <summary>マージン(pnlCamera)</summary>
        public Thickness Margin_pnlCamera { get; set; }
        /// <summary>マージン(txtCamUserName)</summary>
        public Thickness Margin_txtCamUserName { get; set; }
        /// <summary>マージン(txtCamPassword)</summary>
        public Thickness Margin_txtCamPassword { get; set; }
        /// <summary>マージン(pnlRecorder)</summary>
        public Thickness Margin_pnlRecorder { get; set; }
        /// <summary>マージン(txtRecUserName)</summary>
        public Thickness Margin_txtRecUserName { get; set; }
        /// <summary>マージン(txtRecPassword)</summary>
        public Thickness Margin_txtRecPassword { get; set; }
        /// <summary>マージン(chkPasswordDraw)</summary>
        public Thickness Margin_chkPasswordDraw { get; set; }
        /// <summary>マージン(chkUseContent)</summary>
        public Thickness Margin_chkUseContent { get; set; }
        /// <summary>マージン(chkNoFindTarget)</summary>
        public Thickness Margin_chkNoFindTarget { get; set; }
        /// <summary>マージン(btnStart)</summary>
        public Thickness Margin_btnStart { get; set; }
        #endregion
        #endregion ========================================================================
        #region コンストラクタ *********************************************************
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DetectReChallengeViewModel()
        {
            // Each of these four setters runs ChangeEnableBtnStart. When CamUserName is set, both
            // passwords are still null, which the null checks allow for. After all four, both
            // names are empty, so BtnEnabled starts as false.
            CamUserName = String.Empty;
            CamPassword = new System.Security.SecureString();
            RecUserName = String.Empty;
            RecPassword = new System.Security.SecureString();

            // Only the HTTP flag is set here; IsPortNumHttps stays false until SetItemData
            // supplies the saved choice.
            IsPortNumHttp = true;

            // AllPaseteCommand gets no assignment in this constructor, so it stays null.
            StartCommand = new DelegateCommand(StartCommandProcess);

            WordModel = new WordModel_DetectResultView();

            // Fills the label model before the margins and view size are set up.
            SetWord();

            SetMargin();



            SetViewWidth(VIEWWIDTHBASE);
            SetViewHeight(VIEWHEIGHTBASE);

            // The input-limit settings are built from ItCommWord IDs for the port, user-name and
            // password fields.
            this.PortNum_InputLimit = Utility.CreateInputLimit(ItCommWord.WID_PORT_NO);
            this.UserName_InputLimit = Utility.CreateInputLimit(ItCommWord.WID_USERNAME);
            this.Password_InputLimit = Utility.CreateInputLimit(ItCommWord.WID_PASSWORD);
            // Scales the base width by the value CalculationWidthScalingRatio returns; for
            // example, a ratio of 1.5 gives 100 × 1.5 = 150.
            this.TextWidth = TEXTWIDTH * AcWpfUtility.CalculationWidthScalingRatio();
            this.PasswordBoxFontSize = SharedInstance.FontSize16px;
            // Stays Visible unless SetItemData receives a true DECT_HTTPORHTTPS value.
            this.HttpOnlyVisible = Visibility.Visible;
        }
        #endregion ========================================================================
        #region メソッド ***************************************************************
        #region ViewModelBase Method ****************************************
        /// <summary>
        /// ワーディング設定
        /// </summary>
        public override void SetWord()
        {
            WordModel.SetWord();
            // The nested model's properties raise no change notification, so raising "WordModel"
            // makes bindings on paths under WordModel read the new strings again.
            RaisePropertyChanged("WordModel");
        }
        /// <summary>
        /// マージンを設定する
        /// </summary>
        public void SetMargin()
        {
            // Thickness takes left, top, right, bottom. These are plain properties with no change
            // notification, so values assigned by a later call reach a view only when the view
            // reads them again.
            this.Margin_pnlBaseLayer = new Thickness(this.Margin12pxW, this.Margin16pxH, this.Margin12pxH, this.Margin8pxH);
            this.Margin_lblMessage = new Thickness(this.Margin8pxW, 0, this.Margin8pxW, this.Margin20pxH);
            this.Margin_cdAddDeviceIpRange = new Thickness(0, 0, 0, this.Margin20pxH);
            this.Margin_pnlCdIpRange = new Thickness(this.Margin8pxW, this.Margin8pxH, this.Margin8pxH, this.Margin8pxW);
            this.Margin_cdPortNum = new Thickness(0, 0, 0, this.Margin20pxH);
            this.Margin_pnlCdPortNum = new Thickness(this.Margin8pxW, this.Margin8pxH, this.Margin2pxW, this.Margin8pxH);
            this.Margin_lblPortNum = new Thickness(0, 0, 0, this.Margin8pxH);
            this.Margin_cdPanel = new Thickness(Margin12pxW, this.Margin10pxH, Margin12pxW, Margin12pxH);
            this.Margin_pnlCamera = new Thickness(this.Margin2pxW, this.Margin8pxH, 0, this.Margin8pxH);
            this.Margin_txtCamUserName = new Thickness(this.Margin8pxW, 0, 0, this.Margin8pxH);
            this.Margin_txtCamPassword = new Thickness(this.Margin8pxW, 0, 0, this.Margin8pxH);
            this.Margin_pnlRecorder = new Thickness(this.Margin2pxW, this.Margin8pxH, 0, this.Margin8pxH);
            this.Margin_txtRecUserName = new Thickness(this.Margin8pxW, 0, 0, this.Margin8pxH);
            this.Margin_txtRecPassword = new Thickness(this.Margin8pxW, 0, 0, this.Margin8pxH);
            this.Margin_chkPasswordDraw = new Thickness(0, this.Margin8pxH, 0, 0);
            this.Margin_chkUseContent = new Thickness(0, this.Margin8pxH, 0, 0);
            this.Margin_chkNoFindTarget = new Thickness(0, this.Margin8pxH, 0, 0);
            this.Margin_btnStart = new Thickness(this.Margin8pxW,
                                                  this.Margin10pxH,
                                                  this.Margin8pxW,
                                                  0);
        }
        /// <summary>
        /// 表示パネル向けデータの設定
        /// </summary>
        /// <param name="itemDataList">アイテム情報リスト</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // IDs with no case here fall to default and are ignored; if an ID appears twice, the
            // later entry's value wins.
            foreach (ViewItemData f in itemDataList)
            {
                switch (f.ItemID)
                {
                    case ItConfig.DECT_SYSTEM_HTTPS_FLAG:
                        // Unboxes to bool, so a null Value or a value of another type throws here
                        // and stops the rest of the loop.
                        if (!(bool)f.Value)
                        {
                            // Sets both flags every time so that exactly one protocol is selected;
                            // the setters themselves do not enforce this.
                            IsPortNumHttp = true;
                            IsPortNumHttps = false;
                        }
                        else
                        {
                            IsPortNumHttp = false;
                            IsPortNumHttps = true;
                        }
                        break;
                    case ItConfig.DECT_HTTP_PORT:
                        // Ports arrive as strings here, while GetItemData sends them back through
                        // Utility.ToIntHttpPort, so the two lists differ in the type they carry
                        // for ports.
                        PortNumHttp = (string)f.Value;
                        break;
                    case ItConfig.DECT_HTTPS_PORT:
                        PortNumHttps = (string)f.Value;
                        break;
                    case ItConfig.DECT_CAMERA_USER_NAME:
                        CamUserName = (string)f.Value;
                        break;
                    case ItConfig.DECT_CAMERA_USER_PASS:
                        // Stores the same SecureString instance the caller passed in; GetItemData
                        // later returns that instance rather than a copy.
                        CamPassword = (System.Security.SecureString)f.Value;
                        break;
                    case ItConfig.DECT_RECORDER_USER_NAME:
                        RecUserName = (string)f.Value;
                        break;
                    case ItConfig.DECT_RECORDER_USER_PASS:
                        RecPassword = (System.Security.SecureString)f.Value;
                        break;
                    case ItConfig.DECT_CONTENT_USE:
                        UseContent = (bool)f.Value;
                        break;
                    case ItConfig.DECT_NOT_TARGETL_USE:
                        // Going through the property raises the ChangeNoFindTarget event while
                        // data is being loaded.
                        NoFindTargetUsing = (bool)f.Value;
                        break;
                    // Only affects whether the HTTP-related controls are shown. GetItemData does
                    // not return this ID, because it is an input from the host and not a setting
                    // edited on this screen.
                    case ItConfig.DECT_HTTPORHTTPS:
                        if ((bool)f.Value)
                        {
                            this.HttpOnlyVisible = Visibility.Collapsed;
                        }
                        else
                        {
                            this.HttpOnlyVisible = Visibility.Visible;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 表示パネルからデータを取得する
        /// </summary>
        /// <returns>アイテム情報リスト</returns>
        public override List<ViewItemData> GetItemData()
        {
            // Builds nine entries in a fixed order. Each entry is a new ViewItemData, so changes
            // the caller makes to the list items do not reach this view model's fields.
            List<ViewItemData> list = new List<ViewItemData>();
            ViewItemData vdata;

            vdata = new ViewItemData();
            vdata.ItemID = ItConfig.DECT_SYSTEM_HTTPS_FLAG;
            vdata.Value = this.IsPortNumHttps;
            list.Add(vdata);

            vdata = new ViewItemData();
            vdata.ItemID = ItConfig.DECT_HTTP_PORT;
            // The port text is converted by Utility.ToIntHttpPort, so the entry holds that
            // method's result and not the raw text from the box.
            vdata.Value = Utility.ToIntHttpPort(this.PortNumHttp);
            list.Add(vdata);

            vdata = new ViewItemData();
            vdata.ItemID = ItConfig.DECT_HTTPS_PORT;
            vdata.Value = Utility.ToIntHttpPort(this.PortNumHttps);
            list.Add(vdata);

            vdata = new ViewItemData();
            vdata.ItemID = ItConfig.DECT_CAMERA_USER_NAME;
            vdata.Value = this.CamUserName;
            list.Add(vdata);

            vdata = new ViewItemData();
            vdata.ItemID = ItConfig.DECT_CAMERA_USER_PASS;
            // Passes the live SecureString reference; if the caller disposes it, this view model's
            // CamPassword is disposed too.
            vdata.Value = this.CamPassword;
            list.Add(vdata);

            vdata = new ViewItemData();
            vdata.ItemID = ItConfig.DECT_RECORDER_USER_NAME;
            vdata.Value = this.RecUserName;
            list.Add(vdata);

            vdata = new ViewItemData();
            vdata.ItemID = ItConfig.DECT_RECORDER_USER_PASS;
            vdata.Value = this.RecPassword;
            list.Add(vdata);

            vdata = new ViewItemData();
            vdata.ItemID = ItConfig.DECT_CONTENT_USE;
            vdata.Value = this.UseContent;
            list.Add(vdata);

            vdata = new ViewItemData();
            vdata.ItemID = ItConfig.DECT_NOT_TARGETL_USE;
            vdata.Value = this.NoFindTargetUsing;
            list.Add(vdata);

            return list;
        }
        /// <summary>
        /// 発見対象使用のみのリスト
        /// </summary>
        /// <param name="isOnlyNoFindTarget">発見対象使用のみ取得フラグ（入力チェック用）</param>
        /// <returns></returns>
        public List<ViewItemData> GetItemData_NoFindTarget(bool isOnlyNoFindTarget = false)
        {
            // Returns one entry holding only the NoFindTargetUsing flag, in the same shape as the
            // matching entry in GetItemData.
            List<ViewItemData> list = new List<ViewItemData>();
            ViewItemData vdata;

            vdata = new ViewItemData();
            vdata.ItemID = ItConfig.DECT_NOT_TARGETL_USE;
            vdata.Value = this.NoFindTargetUsing;
            list.Add(vdata);

            return list;
        }

        #endregion


        #region 画面描画更新
        /// <summary>
        /// Hides the row at once and shows it again about 200 ms later, which forces the row's
        /// visual to be rebuilt. As an async void method, it gives callers nothing to await.
        /// </summary>
        public async void RowChangeSelectChange()
        {
            RowChangeVisible = Visibility.Hidden;
            // TransVisibleChange is async void, so this Task.Run finishes as soon as the delay
            // begins; the restore to Visible then runs on its own continuation.
            await Task.Run(() =>
            {
                TransVisibleChange();
            });
        }
        public async void TransVisibleChange()
        {
            // The 200 ms pause keeps the row in the Hidden state long enough for the view to
            // notice the change before it switches back.
            await Task.Delay(200);
            RowChangeVisible = Visibility.Visible;
        }
        #endregion
        #region コマンドプロセス

        /// <summary>
        /// 再チャレンジ設定開始ボタン  処理
        /// </summary>
        protected virtual void StartCommandProcess()
        {
            // カメラ追加の前処理でポートバインドの入力チェックを行っているかつ、
            // このフラグが立っている場合のみ、画面情報を更新するメッセージボックスが表示される為、
            // ここでは常にfalseとしておく
            App.Controller.NeedShowAddPositionRefreshMsgBox = false;

            // Runs only after the controller flag has been cleared, so the flag is false for the
            // whole of ExecutOKCommand.
            ExecutOKCommand();
        }

        #endregion
        #region PrivateMethod ***********************************************
        /// <summary>
        /// 再チャレンジ検出対象フラグ変更時の処理
        /// </summary>
        private void ChangeNoFindTarget()
        {
            // The event carries no value, so handlers must read NoFindTargetUsing (or
            // GetItemData_NoFindTarget) to learn the new state.
            this.GenerateAdminConsoleEvent(EvRecChallenge.eChangeNoFindTarget);
        }
        /// <summary>
        /// 開始ボタンの活性非活性切り替え
        /// </summary>
        private void ChangeEnableBtnStart()
        {
            // Starts enabled; each of the five checks below can only turn it off, so the button is
            // enabled only if it passes them all.
            bool btnEnable = true;

            // At least one user name must be present. For example, a camera name and password with
            // an empty recorder pair passes every check and enables the button.
            if (string.IsNullOrEmpty(CamUserName) && string.IsNullOrEmpty(RecUserName))
            {
                //どちらもユーザー名が空の場合は非活性
                btnEnable = false;
            }

            if (!string.IsNullOrEmpty(CamUserName))
            {
                // A name without a password disables the button. For example, CamUserName "admin"
                // with an empty CamPassword fails here even when the recorder pair is complete.
                if (((CamPassword == null) || (CamPassword.ConvertToString() == "")))
                {
                    //ユーザ名入力の場合は、パスワード入力あり
                    btnEnable = false;
                }
            }
            // The reverse case also disables the button: a password typed with no user name.
            // Together with the check above, each device's pair must be either fully filled in or
            // fully empty.
            if (((CamPassword != null) && (CamPassword.ConvertToString() != "")) && string.IsNullOrEmpty(CamUserName))
            {
                //パスワードのみの場合は非活性
                btnEnable = false;
            }

            if (!string.IsNullOrEmpty(RecUserName))
            {
                if (((RecPassword == null) || (RecPassword.ConvertToString() == "")))
                {
                    //ユーザ名入力の場合は、パスワード入力あり
                    btnEnable = false;
                }
            }
            if (((RecPassword != null) && (RecPassword.ConvertToString() != "")) && string.IsNullOrEmpty(RecUserName))
            {
                //パスワードのみの場合は非活性
                btnEnable = false;
            }

            // Assigned once at the end, so a single change notification reflects the combined
            // result of all the checks.
            BtnEnabled = btnEnable;
        }
        #endregion

        #endregion  ========================================================================
        #region ワーディングWord用クラス ***********************************************
        /// <summary>再チャレンジ検出画面ワーディング用クラス</summary>
        public class WordModel_DetectResultView
        {
            /// <summary>メッセージ</summary>
            public string LblMessage { get; set; }
            /// <summary>ポート番号</summary>
            public string PortNum { get; set; }
            /// <summary>http</summary>
            public string Http_hint { get; set; }
            /// <summary>https</summary>
            public string Https_hint { get; set; }
            /// <summary>カメラ</summary>
            public string Camera { get; set; }
            /// <summary>カメラユーザー</summary>
            public string CamUserName_hint { get; set; }
            /// <summary>カメラパスワード</summary>
            public string CamPassword_hint { get; set; }
            /// <summary>レコーダー</summary>
            public string Recorder { get; set; }
            /// <summary>レコーダーユーザー</summary>
            public string RecUserName_hint { get; set; }
            /// <summary>レコーダーパスワード</summary>
            public string RecPassword_hint { get; set; }
            /// <summary>パスワードを表示する</summary>
            public string ChkPasswordDraw { get; set; }
            /// <summary>カメラの情報を検出対象にする</summary>
            public string UseContent { get; set; }
            /// <summary>未設定カメラのみを検出対象にする</summary>
            public string ChkNoFindTarget { get; set; }
            /// <summary>開始ボタン</summary>
            public string BtnStart { get; set; }
            /// <summary>開始ボタンツールチップ</summary>
            public string BtnStartTooltip { get; set; }

            /// <summary>
            /// ワーディングをセットする
            /// </summary>
            public void SetWord()
            {
                // Every label is read from the shared wording control on each call, so calling
                // SetWord again picks up the current wording.
                WordingCtrl w = SharedInstance.Wording;
                this.LblMessage = w.GetWord(IctWord.WID_PORT_LIST_MESSAGE);
                this.PortNum = w.GetWord(IctWord.WID_PORT_NO);                                    // ポート番号
                this.Http_hint = w.GetWord(IctWord.WID_PORT_NAME_HTTP);                                     // http
                this.Https_hint = w.GetWord(IctWord.WID_PORT_NAME_HTTPS);                                     // https
                this.ChkPasswordDraw = w.GetWord(IctWord.WID_DETECT_RECHALLENGE_PASSWORD_DRAW);
                this.UseContent = w.GetWord(IctWord.WID_PSS_CONTENT);
                this.ChkNoFindTarget = w.GetWord(IctWord.WID_PSS_NOT_TARGET);
                this.Camera = w.GetWord(IctWord.WID_DEVICE);                                        // カメラ
                // The camera and recorder hints use the same word IDs, so both groups show
                // identical user-name and password hints.
                this.CamUserName_hint = w.GetWord(IctWord.WID_COMMON_USER_NAME);                               // ユーザー名
                this.CamPassword_hint = w.GetWord(IctWord.WID_ENCODE_PASSWORD);                               // パスワード
                this.Recorder = w.GetWord(IctWord.WID_RECORDER);                                     // レコーダー
                this.RecUserName_hint = w.GetWord(IctWord.WID_COMMON_USER_NAME);                               // ユーザー名
                this.RecPassword_hint = w.GetWord(IctWord.WID_ENCODE_PASSWORD);                               // パスワード
                this.BtnStart = w.GetWord(IctWord.WID_COMMON_START);                                // 開始
                this.BtnStartTooltip = w.GetWord(IctWord.WID_PSS_START);                               // 再チャレンジ検出開始ボタン説明
            }
        }
        #endregion ========================================================================
    }
}
