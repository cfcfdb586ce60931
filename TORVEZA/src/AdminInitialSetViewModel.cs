/*
 * Drives the initial administrator setup screen, where a camera account and a recorder account are
 * each entered as a user name, a password and a repeated password. Each of these setters re-runs
 * InputCheck-based validators, which record or clear per-property errors through AddError and
 * RemoveError; the user-name and re-entry paths then recompute whether Start is enabled from
 * HasErrors. SetItemData accepts a device table once, and CtrlSetting scans it to enable only the
 * sections whose device type is present. Disabling a section clears its fields and errors.
 * GetItemData returns the entered names and passwords, and the Start command forwards to the base
 * OK command.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcProtocol;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Windows;
using System.Data;
using System.Security;
using System.Windows.Controls;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    #region AdminInitialSetViewModel
    /// <summary>
    /// AdminInitialSetViewModel
    /// </summary>
    public class AdminInitialSetViewModel : ViewModelBase
    {
        #region Enum

        /// <summary>
        /// The result of input check
        /// </summary>
        public enum InputCheckResult
        {
            /// <summary>No error</summary>
            NoErr = 0,
            /// <summary>Below minimum char length</summary>
            ErrMinLength = 1,
            /// <summary>Below the maximum char length</summary>
            ErrMaxLength = 2,
            /// <summary>Not Match the Password</summary>
            ErrMatch = 3,
            /// <summary>Not Contain Alphabet</summary>
            ErrCharType = 4,
            /// <summary>Contain NG word</summary>
            ErrNgWord = 5,
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public AdminInitialSetViewModel()
        {
            // WordModelの生成
            WordModel = new WordModel_AdminInitialSetView();
            // SetWord fills the word model before anything binds to it, and the validators below
            // read their error messages from this model, so it has to run before the first setter.
            SetWord();

            // 変数初期化
            CamUserName = string.Empty;
            // The user names are assigned through their setters before any password exists, so the
            // setters' null checks on CamPassword and RecPassword skip the password re-validation
            // here; both sections are still disabled (bool fields default to false), so the
            // validators only remove errors.
            RecUserName = string.Empty;
            // Assigning empty SecureStrings through the setters runs PasswordValidate and
            // RePasswordValidate while CamEnable and RecEnable are still false, so each call
            // removes the error for its property instead of adding one.
            CamPassword = new SecureString();
            CamRePassword = new SecureString();
            RecPassword = new SecureString();
            RecRePassword = new SecureString();

            // Each of the four fields gets its own InputLimitSettings from
            // Utility.CreateInputLimit, keyed by a separate id per field.
            CamUserInputLimit = Utility.CreateInputLimit(10354, null);
            CamPasswdInputLimit = Utility.CreateInputLimit(10355, null);
            RecUserInputLimit = Utility.CreateInputLimit(10356, null);
            RecPasswdInputLimit = Utility.CreateInputLimit(10357, null);

            //各コマンドにデリゲートを定義
            StartCommand = new DelegateCommand(StartCommandProcess);

            // The margins are computed once here; SetMargin assigns plain auto-properties that
            // raise no change notification, so calling it again later would not update controls
            // that are already bound.
            SetMargin();

            SetViewWidth(AdminInitialSetViewModel.VIEWWIDTHBASE);
            SetViewHeight(AdminInitialSetViewModel.VIEWHEIGHTBASE);

            // Enabling both sections runs their validators against the empty fields, so any error
            // reported for an empty name or password becomes active; each RePasswordValidate call
            // in these setters also recomputes StartEnable.
            CamEnable = true;
            RecEnable = true;
            // StartEnable is forced off after the enable setters, overriding whatever
            // CheckStartButtonEnable computed while they ran; only a later validation path can
            // turn it on again.
            StartEnable = false;

            // A null table marks that no device data has arrived yet, and SetItemData relies on
            // this to take the device table only once.
            _deviceDataTable = null;
        }
        #endregion

        #region constant
        /// <summary>
        /// Base width and height handed to SetViewWidth and SetViewHeight in the constructor.
        /// </summary>
        private const int VIEWWIDTHBASE = 430;

        private const int VIEWHEIGHTBASE = 770;
        #endregion

        #region 種目

        private WordModel_AdminInitialSetView _wordModel;
        private string _camUserName;
        /// <summary>
        /// The password fields hold SecureString objects that GetItemData hands out as they are, so
        /// the receiver gets the same instances this view model holds.
        /// </summary>
        private SecureString _camPassword;
        private SecureString _camRePassword;
        private bool _camEnable;
        /// <summary>
        /// Set from the return value of PasswordValidate: true only while the camera section is
        /// enabled and its password passes the length and character checks.
        /// </summary>
        private bool _isEnableCamRePassword;
        private string _recUserName;
        private SecureString _recPassword;
        private SecureString _recRePassword;
        private bool _recEnable;
        /// <summary>
        /// Recorder counterpart of the flag above, set from PasswordValidate for RecPassword.
        /// </summary>
        private bool _isEnableRecRepassword;
        private bool _passwordDraw;
        private bool _startEnable;
        /// <summary>
        /// Stays null until SetItemData receives a device table; after that it is not replaced,
        /// because SetItemData only takes a table while this is null.
        /// </summary>
        private System.Data.DataTable _deviceDataTable;

        #endregion

        #region WordModel
        /// <summary>
        /// WordModel
        /// </summary>
        public WordModel_AdminInitialSetView WordModel
        {
            get { return _wordModel; }
            set { _wordModel = value; }
        }

        /// <summary>
        /// Width of the combbo box.
        /// </summary>
        public double ComboWidth { get; set; }

        #endregion

        #region UserName(Camera)
        /// <summary>
        /// UserName(Camera)
        /// </summary>
        public string CamUserName
        {
            get
            {
                return _camUserName;
            }
            set
            {
                _camUserName = value;
                // The property name string is both the error key and the selector for the camera
                // branch inside UserNameValidate, so it must match this property's name exactly.
                UserNameValidate(CamUserName, "CamUserName");

                // CharCheck inside PasswordValidate receives the user name and can report
                // ErrNgWord, so a name change re-validates the password; the null check matters
                // during construction, where the name is assigned before any password exists.
                if (CamPassword != null)
                {
                    IsEnableCamRePassword = PasswordValidate(CamPassword, CamUserName, "CamPassword");
                    // CamPassword is announced again so bindings re-read it after its error state
                    // may have changed.
                    RaisePropertyChanged("CamPassword");
                }
                RaisePropertyChanged("CamUserName");
                // Start availability is recomputed last, after both validators have updated the
                // recorded errors.
                CheckStartButtonEnable();
            }
        }
        #endregion

        #region Password(Camera)
        /// <summary>
        /// Password(Camera)
        /// </summary>
        public SecureString CamPassword
        {
            get
            {
                return _camPassword;
            }
            set
            {
                _camPassword = value;
                // Only the length and character checks run here, and their result decides whether
                // the re-entry field may be used; e.g. when LengthCheck reports ErrMinLength
                // against the minimum of 8, IsEnableCamRePassword becomes false.
                IsEnableCamRePassword = PasswordValidate(CamPassword, CamUserName, "CamPassword");
                RaisePropertyChanged("CamPassword");
            }
        }
        #endregion

        #region 再度入力［Password(Camera)］
        /// <summary>
        /// 再度入力［Password(Camera)］
        /// </summary>
        public SecureString CamRePassword
        {
            get
            {
                return _camRePassword;
            }
            set
            {
                _camRePassword = value;
                // The re-entry is compared with the current CamPassword; RePasswordValidate also
                // recomputes StartEnable.
                RePasswordValidate(CamPassword, CamRePassword, "CamRePassword");
                RaisePropertyChanged("CamRePassword");
            }
        }
        #endregion

        #region CamEnable
        /// <summary>
        /// CamEnable
        /// </summary>
        public bool CamEnable
        {
            get
            {
                return _camEnable;
            }
            set
            {
                // The flag is stored before validating because every validator reads CamEnable to
                // choose between adding and removing errors.
                _camEnable = value;
                RaisePropertyChanged("CamEnable");
                // Enabling re-runs all three camera checks against the current values, so errors
                // are rebuilt from the real field contents.
                if (_camEnable == true)
                {
                    UserNameValidate(CamUserName, "CamUserName");
                    IsEnableCamRePassword = PasswordValidate(CamPassword, CamUserName, "CamPassword");
                    RePasswordValidate(CamPassword, CamRePassword, "CamRePassword");
                }
                else
                {
                    // Disabling clears the fields through their setters; because CamEnable is
                    // already false, each triggered validator removes its error, so a disabled
                    // camera section leaves nothing that blocks Start.
                    CamUserName = string.Empty;
                    CamPassword = new SecureString();
                    CamRePassword = new SecureString();
                }
            }
        }
        #endregion

        #region CamUserInputLimit
        /// <summary>
        /// CamUserInputLimit
        /// </summary>
        public InputLimitSettings CamUserInputLimit { get; set; }
        #endregion

        #region CamPasswdInputLimit
        /// <summary>
        /// CamPasswdInputLimit
        /// </summary>
        public InputLimitSettings CamPasswdInputLimit { get; set; }
        #endregion

        #region IsEnableCamRePassword
        /// <summary>
        /// IsEnableCamRePassword
        /// </summary>
        public bool IsEnableCamRePassword
        {
            get { return _isEnableCamRePassword; }
            set
            {
                _isEnableCamRePassword = value;
                RaisePropertyChanged("IsEnableCamRePassword");
            }
        }
        #endregion

        #region UserName(Recorder)
        /// <summary>
        /// UserName(Recorder)
        /// </summary>
        public string RecUserName
        {
            get
            {
                return _recUserName;
            }
            set
            {
                _recUserName = value;
                // Any prop other than "CamUserName" is handled as the recorder branch inside
                // UserNameValidate.
                UserNameValidate(_recUserName, "RecUserName");

                // As in CamUserName, the recorder password check depends on the name, and
                // RecPassword is still null when the constructor assigns RecUserName.
                if (RecPassword != null)
                {
                    IsEnableRecRePassword = PasswordValidate(RecPassword, RecUserName, "RecPassword");
                    RaisePropertyChanged("RecPassword");
                }
                RaisePropertyChanged("RecUserName");
                CheckStartButtonEnable();
            }
        }
        #endregion

        #region Password(Recorder)
        /// <summary>
        /// Password(Recorder)
        /// </summary>
        public SecureString RecPassword
        {
            get
            {
                return _recPassword;
            }
            set
            {
                _recPassword = value;
                // Recorder counterpart of CamPassword: only length and character checks, with the
                // result gating the re-entry field.
                IsEnableRecRePassword = PasswordValidate(RecPassword, RecUserName, "RecPassword");
                RaisePropertyChanged("RecPassword");
            }
        }
        #endregion

        #region 再度入力［Password(Recorder)］
        /// <summary>
        /// 再度入力［Password(Recorder)］
        /// </summary>
        public SecureString RecRePassword
        {
            get
            {
                return _recRePassword;
            }
            set
            {
                _recRePassword = value;
                // Compared against RecPassword; RePasswordValidate also recomputes StartEnable.
                RePasswordValidate(RecPassword, RecRePassword, "RecRePassword");
                RaisePropertyChanged("RecRePassword");
            }
        }
        #endregion

        #region RecEnable
        /// <summary>
        /// RecEnable
        /// </summary>
        public bool RecEnable
        {
            get
            {
                return _recEnable;
            }
            set
            {
                // Stored first so the validators see the new state, as in CamEnable.
                _recEnable = value;
                RaisePropertyChanged("RecEnable");
                if (_recEnable == true)
                {
                    UserNameValidate(RecUserName, "RecUserName");
                    IsEnableRecRePassword = PasswordValidate(RecPassword, RecUserName, "RecPassword");
                    RePasswordValidate(RecPassword, RecRePassword, "RecRePassword");
                }
                else
                {
                    // Clearing through the setters removes every recorder error, because RecEnable
                    // is already false when the validators run.
                    RecUserName = string.Empty;
                    RecPassword = new SecureString();
                    RecRePassword = new SecureString();
                }
            }
        }
        #endregion

        #region RecUserInputLimit
        /// <summary>
        /// RecUserInputLimit
        /// </summary>
        public InputLimitSettings RecUserInputLimit { get; set; }
        #endregion

        #region RecPasswdInputLimit
        /// <summary>
        /// RecPasswdInputLimit
        /// </summary>
        public InputLimitSettings RecPasswdInputLimit { get; set; }
        #endregion

        #region IsEnableRecRePassword
        /// <summary>
        /// IsEnableRecRePassword
        /// </summary>
        public bool IsEnableRecRePassword
        {
            get { return _isEnableRecRepassword; }
            set
            {
                _isEnableRecRepassword = value;
                RaisePropertyChanged("IsEnableRecRePassword");
            }
        }
        #endregion

        #region PasswordDraw
        /// <summary>
        /// PasswordDraw
        /// </summary>
        public bool PasswordDraw
        {
            get
            {
                return _passwordDraw;
            }
            set
            {
                _passwordDraw = value;
                RaisePropertyChanged("PasswordDraw");
            }
        }
        #endregion

        #region VisibleSelectInitValue
        /// <summary>
        /// VisibleSelectInitValue
        /// </summary>
        private Visibility _visibleSelectInitValue { get; set; }

        /// <summary>
        /// VisibleSelectInitValue
        /// </summary>
        public Visibility VisibleSelectInitValue
        {
            get { return _visibleSelectInitValue; }
            set
            {
                _visibleSelectInitValue = value;
                RaisePropertyChanged("VisibleSelectInitValue");
            }
        }
        #endregion

        #region StartEnable
        /// <summary>
        /// StartEnable
        /// </summary>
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
        #endregion
        #region Margin
        /// <summary>
        /// Margin_lblMessage
        /// </summary>
        public Thickness Margin_lblMessage { get; set; }

        /// <summary>
        /// Margin_cdEditArea
        /// </summary>
        public Thickness Margin_cdEditArea { get; set; }

        /// <summary>
        /// Margin_cdPanel
        /// </summary>
        public Thickness Margin_cdPanel { get; set; }

        /// <summary>
        /// Margin_pnlCamera
        /// </summary>
        public Thickness Margin_pnlCamera { get; set; }

        /// <summary>
        /// Margin_txtCamUserName
        /// </summary>
        public Thickness Margin_txtCamUserName { get; set; }

        /// <summary>
        /// Margin_txtCamPassword
        /// </summary>
        public Thickness Margin_txtCamPassword { get; set; }

        /// <summary>
        /// Margin_txtCamRePassword
        /// </summary>
        public Thickness Margin_txtCamRePassword { get; set; }

        /// <summary>
        /// Margin_pnlRecorder
        /// </summary>
        public Thickness Margin_pnlRecorder { get; set; }

        /// <summary>
        /// Margin_txtRecUserName
        /// </summary>
        public Thickness Margin_txtRecUserName { get; set; }

        /// <summary>
        /// Margin_txtRecPassword
        /// </summary>
        public Thickness Margin_txtRecPassword { get; set; }

        /// <summary>
        /// Margin_txtRecRePassword
        /// </summary>
        public Thickness Margin_txtRecRePassword { get; set; }

        /// <summary>
        /// Margin_chkPasswordDraw
        /// </summary>
        public Thickness Margin_chkPasswordDraw { get; set; }

        /// <summary>
        /// Margin_lblPasswordMsg
        /// </summary>
        public Thickness Margin_lblPasswordMsg { get; set; }

        /// <summary>
        /// Margin_lblUserPassMsg
        /// </summary>
        public Thickness Margin_lblUserPassMsg { get; set; }

        /// <summary>
        /// Margin_btnStart
        /// </summary>
        public Thickness Margin_btnStart { get; set; }

        /// <summary>
        /// Margin_cdEditGrid
        /// </summary>
        public Thickness Margin_cdEditGrid { get; set; }

        #endregion

        #region DelegateCommand

        /// <summary>
        /// StartCommand用の Commandプロパティ
        /// </summary>
        public DelegateCommand StartCommand { get; private set; }

        #endregion

        #region SetWord
        /// <summary>
        /// SetWord
        /// </summary>
        public override void SetWord()
        {
            // The word model's properties are plain auto-properties with no change notification,
            // so raising WordModel is what makes bindings re-read the refreshed texts.
            WordModel.SetWord();
            //enableチェックで文言切り替え用
            RaisePropertyChanged("WordModel");
        }
        #endregion

         #region SetMargin
        /// <summary>
        /// SetMargin
        /// </summary>
        public void SetMargin()
        {
            #region lblMessage
            // Thickness arguments are left, top, right, bottom; the MarginNpx values are inherited
            // from the base view model.
            Margin_lblMessage = new Thickness(
                    Margin12pxW, Margin16pxH,
                    Margin12pxW, Margin20pxH
                );
            #endregion

            #region cdEditArea
            Margin_cdEditArea = new Thickness(
                    Margin12pxW, 0,
                    Margin12pxW, Margin20pxH
                );
            #endregion

            #region cdEditGrid
            Margin_cdEditGrid = new Thickness(
                    0, Margin16pxH,
                    0, 0
                );
            #endregion

            #region cdPanel
            Margin_cdPanel = new Thickness(
                    Margin2pxW, Margin2pxH,
                    Margin2pxW, Margin10pxH
                );
            #endregion

            #region pnlCamera
            Margin_pnlCamera = new Thickness(
                    Margin2pxW,Margin8pxH,
                    0,Margin8pxH
                );
            #endregion

            #region txtCamUserName
            Margin_txtCamUserName = new Thickness(
                    Margin12pxW, 0,
                    Margin8pxW, 0
                );
            #endregion

            #region txtCamPassword
            Margin_txtCamPassword = new Thickness(
                    Margin12pxW, Margin12pxH,
                    Margin8pxW, 0
                );
            #endregion

            #region txtCamRePassword
            Margin_txtCamRePassword = new Thickness(
                    Margin12pxW, Margin12pxH,
                    Margin8pxW, 0
                );
            #endregion

            #region pnlRecorder
            Margin_pnlRecorder = new Thickness(
                    Margin2pxW, Margin8pxH,
                    0, Margin8pxH
                );
            #endregion

            #region txtRecUserName
            Margin_txtRecUserName = new Thickness(
                    Margin12pxW, 0,
                    Margin8pxW, 0
                );
            #endregion

            #region txtRecPassword
            Margin_txtRecPassword = new Thickness(
                    Margin12pxW, Margin12pxH,
                    Margin8pxW, 0
                );
            #endregion

            #region txtRecRePassword
            Margin_txtRecRePassword = new Thickness(
                    Margin12pxW, Margin12pxH,
                    Margin8pxW, Margin16pxH
                );
            #endregion

            #region chkPasswordDraw
            Margin_chkPasswordDraw = new Thickness(
                    Margin24pxW, 0,
                    Margin12pxW, Margin20pxH
                );
            #endregion

            #region lblPasswordMsg
            Margin_lblPasswordMsg = new Thickness(
                    Margin12pxW, 0,
                    Margin12pxW, Margin16pxH
                );
            #endregion

            #region lblUserPassMsg
            Margin_lblUserPassMsg = new Thickness(
                    Margin12pxW, 0,
                    Margin12pxW, Margin20pxH
                );
            #endregion

            #region btnStart
            Margin_btnStart = new Thickness(
                    0, 0,
                    0, Margin8pxH
                );
            #endregion
        }
        #endregion

        #region SetItemData
        /// <summary>
        /// 各画面の初期化用データをセットする。
        /// </summary>
        /// <param name="itemDataList">初期データ一覧</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Items with other ids are ignored; only the device table is consumed.
            foreach (ViewItemData viewItemData in itemDataList)
            {
                switch (viewItemData.ItemID)
                {
                    case (int)Define.ViewItemDataID.DeviceDataTable://デバイス情報
                        // The table is taken only while none is held, so CtrlSetting runs once and
                        // later device tables leave the sections as first configured.
                        if (_deviceDataTable == null)
                        {
                            _deviceDataTable = new System.Data.DataTable();
                            _deviceDataTable = (System.Data.DataTable)viewItemData.Value;
                            CtrlSetting();
                        }
                        break;                         
                }
            }
        }
        #endregion

        #region GetItemData
        /// <summary>
        /// 各画面の更新データを返却する。
        /// </summary>
        /// <returns>初期データ一覧</returns>
        public override List<ViewItemData> GetItemData()
        {
            // Four items are returned in fixed order: camera name, camera password, recorder name,
            // recorder password; the re-entry values are not included. For a section disabled
            // through its enable setter, the values are the empty string and empty SecureString
            // that setter stored.
            List<ViewItemData> ret = new List<ViewItemData>();

            ViewItemData viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)Define.ViewItemDataID.UserName_Camera;
            viewItemData.Value = _camUserName;
            ret.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)Define.ViewItemDataID.Password_Camera;
            // The SecureString is added as the same object this view model holds, not a copy.
            viewItemData.Value = _camPassword;
            ret.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)Define.ViewItemDataID.UserName_Recorder;
            viewItemData.Value = _recUserName;
            ret.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = (int)Define.ViewItemDataID.Password_Recorder;
            viewItemData.Value = _recPassword;
            ret.Add(viewItemData);

            return ret;
        }
        #endregion

        #region CtrlSetting
        /// <summary>
        /// CtrlSetting
        /// </summary>
        private void CtrlSetting()
        {
            // Each flag becomes true once a row of the matching device type is seen; device types
            // other than 1 and 0 are ignored.
            bool bCam = false;
            bool bRec = false;

            foreach (DataRow dr in _deviceDataTable.Rows)
            {
                // The DevType cell must hold a boxed int; unboxing fails on any other type, DBNull
                // included.
                int _devnum = (int)dr[Define.DataGridColumnName.DevType];
                if (_devnum == 1)      // カメラ機器
                {
                    bCam = true;
                }
                else if (_devnum == 0)     // レコーダ機器
                {
                    bRec = true;
                }
                // 機器を確認したらループを抜ける
                if (bCam && bRec)
                {
                    // The scan stops early once both types are found; e.g. with rows of types 0,
                    // 1, 1 it ends after the second row.
                    break;
                }
            }
            // 初期表示
            CamEnable = bCam;
            // A section with no matching device is disabled, which clears its fields and errors; a
            // section with one is validated against its current values.
            RecEnable = bRec;

            // Recomputed after both sections are set, because the enable setters change the
            // recorded errors.
            CheckStartButtonEnable();
        }
        #endregion

        #region CheckStartButtonEnable
        /// <summary>
        /// CheckStartButtonEnable
        /// </summary>
        private void CheckStartButtonEnable()
        {
            // Any recorded error, from either section, turns Start off; with no errors it is
            // turned on as long as at least one section is enabled.
            if (HasErrors)
            {
                StartEnable = false;
            }
            else
            {
                if (CamEnable || RecEnable)
                {
                    StartEnable = true;
                }
            }
        }
        #endregion

        #region StartCommandProcess
        /// <summary>
        /// StartCommandProcess
        /// </summary>
        protected virtual void StartCommandProcess()
        {
            // Start only forwards to the base class's OK command; the method is virtual, so
            // derived view models can replace it.
            ExecutOKCommand();
        }
        #endregion

        #region UserNameValidate
        /// <summary>
        /// UserNameValidate
        /// </summary>
        /// <param name="username"></param>
        /// <param name="prop"></param>
        private void UserNameValidate(string username, string prop)
        {
            // User names must be 1 to 32 characters; these bounds must agree with the "1" and "32"
            // formatted into the user-name hints and the error text in the word model.
            int ret = InputCheck.LengthCheck(username, 1, 32);
            // The int from InputCheck is cast straight to InputCheckResult, so the enum values
            // must match InputCheck's return codes.
            TORVEZA.AdminInitialSetViewModel.InputCheckResult result = (TORVEZA.AdminInitialSetViewModel.InputCheckResult)ret;

            // The prop string selects the section: "CamUserName" uses the camera flag, and any
            // other value uses the recorder flag.
            if (prop == "CamUserName")
            {
                if (this.CamEnable == true)
                {
                    // Only ErrMinLength produces an error; any other result, ErrMaxLength
                    // included, clears it, and a disabled section always clears it.
                    if (result == InputCheckResult.ErrMinLength)
                    {
                        AddError(prop, WordModel.ErrMsg_UserUnderLen);
                    }
                    else
                    {
                        this.RemoveError(prop);
                    }
                }
                else
                {
                    this.RemoveError(prop);
                }
            }
            else
            {
                if (this.RecEnable == true)
                {
                    if (result == InputCheckResult.ErrMinLength)
                    {
                        AddError(prop, WordModel.ErrMsg_UserUnderLen);
                    }
                    else
                    {
                        this.RemoveError(prop);
                    }
                }
                else
                {
                    this.RemoveError(prop);
                }
            }
        }
        #endregion

        #region PasswordValidate
        /// <summary>
        /// PasswordValidate
        /// </summary>
        /// <param name="passwd"></param>
        /// <param name="username"></param>
        /// <param name="prop"></param>
        /// <returns></returns>
        private bool PasswordValidate(SecureString passwd, string username, string prop)
        {
            // Passwords must be 8 to 32 characters, matching the "8" and "32" in the password hint
            // and the "8" in ErrMsg_PasswdUnderLen.
            int retLen = InputCheck.LengthCheck(passwd, 8, 32);
            TORVEZA.AdminInitialSetViewModel.InputCheckResult resultLen = (TORVEZA.AdminInitialSetViewModel.InputCheckResult)retLen;

            // Returns true only when the section is enabled, LengthCheck does not report
            // ErrMinLength and CharCheck reports neither ErrCharType nor ErrNgWord; every false
            // result except the disabled one also records an error.
            if (prop == "CamPassword")
            {
                if (this.CamEnable == true)
                {
                    if (resultLen == InputCheckResult.ErrMinLength)
                    {
                        AddError(prop, WordModel.ErrMsg_PasswdUnderLen);
                        return false;
                    }
                    else
                    {
                        // The character check runs only once the length check has passed, so a
                        // short password shows only the length message; ErrNgWord from CharCheck
                        // is shown with ErrMsg_PasswdUserName.
                        int retCharNGUser = InputCheck.CharCheck(passwd, username, CheckParam.ePasswordType.CAMERA);
                        TORVEZA.AdminInitialSetViewModel.InputCheckResult resultCharNGUser = (TORVEZA.AdminInitialSetViewModel.InputCheckResult)retCharNGUser;
                        if (resultCharNGUser == InputCheckResult.ErrCharType) // 文字種別エラー
                        {
                            AddError(prop, WordModel.ErrMsg_PasswdCharType);
                            return false;
                        }
                        else if (resultCharNGUser == InputCheckResult.ErrNgWord) // ユーザ名文字列チェック
                        {
                            AddError(prop, WordModel.ErrMsg_PasswdUserName);
                            return false;
                        }
                        else 
                        {
                            this.RemoveError(prop);
                            return true;
                        }
                    }
                }
                else
                {
                    this.RemoveError(prop);
                    return false;
                }
            }
            else
            {
                // Recorder branch, with the same checks, messages and return values as the camera
                // branch above.
                if (this.RecEnable == true)
                {
                    if (resultLen == InputCheckResult.ErrMinLength)
                    {
                        AddError(prop, WordModel.ErrMsg_PasswdUnderLen);
                        return false;
                    }
                    else
                    {
                        int retCharNGUser = InputCheck.CharCheck(passwd, username, CheckParam.ePasswordType.CAMERA);
                        TORVEZA.AdminInitialSetViewModel.InputCheckResult resultCharNGUser = (TORVEZA.AdminInitialSetViewModel.InputCheckResult)retCharNGUser;
                        if (resultCharNGUser == InputCheckResult.ErrCharType) // 文字種別エラー
                        {
                            AddError(prop, WordModel.ErrMsg_PasswdCharType);
                            return false;
                        }
                        else if (resultCharNGUser == InputCheckResult.ErrNgWord) // ユーザ名文字列チェック
                        {
                            AddError(prop, WordModel.ErrMsg_PasswdUserName);
                            return false;
                        }
                        else 
                        {
                            this.RemoveError(prop);
                            return true;
                        }
                    }
                }
                else
                {
                    this.RemoveError(prop);
                    return false;
                }
            }
        }
        #endregion

        #region RePasswordValidate
        /// <summary>
        /// RePasswordValidate
        /// </summary>
        /// <param name="passwd"></param>
        /// <param name="repasswd"></param>
        /// <param name="prop"></param>
        private void RePasswordValidate(SecureString passwd, SecureString repasswd, string prop)
        {
            // MatchCheck runs before the section check, and any result other than NoErr is treated
            // as a mismatch.
            int retMatch = InputCheck.MatchCheck(passwd, repasswd);
            TORVEZA.AdminInitialSetViewModel.InputCheckResult resultMatch = (TORVEZA.AdminInitialSetViewModel.InputCheckResult)retMatch;
            
            if (prop == "CamRePassword")
            {
                if (this.CamEnable == true)
                {
                    if (resultMatch != InputCheckResult.NoErr) // 未一致
                    {
                        AddError(prop, WordModel.ErrMsg_MatchRePasswd);
                    }
                    else
                    {
                        this.RemoveError(prop);
                    }
                }
                else
                {
                    this.RemoveError(prop);
                }
            }
            else
            {
                if (this.RecEnable == true)
                {
                    if (resultMatch != InputCheckResult.NoErr) // 未一致
                    {
                        AddError(prop, WordModel.ErrMsg_MatchRePasswd);
                    }
                    else
                    {
                        this.RemoveError(prop);
                    }
                }
                else
                {
                    this.RemoveError(prop);
                }
            }
            // Every re-entry validation, in either branch and whether enabled or not, ends by
            // recomputing StartEnable.
            CheckStartButtonEnable();
        }
        #endregion

        #region WordModel_AdminInitialSetView
        /// <summary>
        /// WordModel_AdminInitialSetView
        /// </summary>
        public class WordModel_AdminInitialSetView
        {
            //使用単語（画面表示文言はコメント行に記載）

            #region Message
            /// <summary>
            /// Message
            /// </summary>
            public string Message { get; set; }
            #endregion

            #region Camera
            /// <summary>
            /// Camera
            /// </summary>
            public string Camera { get; set; }
            #endregion

            #region CamUserName_hint
            /// <summary>
            /// CamUserName_hint
            /// </summary>
            public string CamUserName_hint { get; set; }
            #endregion

            #region CamPassword_hint
            /// <summary>
            /// CamPassword_hint
            /// </summary>
            public string CamPassword_hint { get; set; }
            #endregion

            #region CamRePassword_hint
            /// <summary>
            /// CamRePassword_hint
            /// </summary>
            public string CamRePassword_hint { get; set; }
            #endregion

            #region Recorder
            /// <summary>
            /// Recorder
            /// </summary>
            public string Recorder { get; set; }
            #endregion

            #region RecUserName_hint
            /// <summary>
            /// RecUserName_hint
            /// </summary>
            public string RecUserName_hint { get; set; }
            #endregion

            #region RecPassword_hint
            /// <summary>
            /// RecPassword_hint
            /// </summary>
            public string RecPassword_hint { get; set; }
            #endregion

            #region RecRePassword_hint
            /// <summary>
            /// RecRePassword_hint
            /// </summary>
            public string RecRePassword_hint { get; set; }
            #endregion

            #region PasswordDraw
            /// <summary>
            /// PasswordDraw
            /// </summary>
            public string PasswordDraw { get; set; }
            #endregion

            #region PasswordMsg
            /// <summary>
            /// PasswordMsg
            /// </summary>
            public string PasswordMsg { get; set; }
            #endregion

            #region UserPassMsg
            /// <summary>
            /// UserPassMsg
            /// </summary>
            public string UserPassMsg { get; set; }
            #endregion

            #region Start
            /// <summary>
            /// Start
            /// </summary>
            public string Start { get; set; }
            #endregion

            #region AdminRegistStartTooltip
            /// <summary>
            /// AdminRegistStartTooltip
            /// </summary>
            public string AdminRegistStartTooltip { get; set; }
            #endregion

            #region ErrMsg_UserUnderLen
            /// <summary>
            /// ErrMsg_UserUnderLen
            /// </summary>
            public string ErrMsg_UserUnderLen { get; set; }
            #endregion

            #region ErrMsg_PasswdUnderLen
            /// <summary>
            /// ErrMsg_PasswdUnderLen
            /// </summary>
            public string ErrMsg_PasswdUnderLen { get; set; }
            #endregion

            #region ErrMsg_PasswdCharType
            /// <summary>
            /// ErrMsg_PasswdCharType
            /// </summary>
            public string ErrMsg_PasswdCharType { get; set; }
            #endregion

            #region ErrMsg_PasswdUserName
            /// <summary>
            /// ErrMsg_PasswdUserName
            /// </summary>
            public string ErrMsg_PasswdUserName { get; set; }
            #endregion

            #region ErrMsg_MatchRePasswd
            /// <summary>
            /// ErrMsg_MatchRePasswd
            /// </summary>
            public string ErrMsg_MatchRePasswd { get; set; }
            #endregion

            #region SetWord
            /// <summary>
            /// SetWord
            /// </summary>
            public void SetWord()
            {
                // All texts come from the shared wording table by numeric id; the trailing
                // comments give the display text each id yields.
                WordingCtrl wordMgr = SharedInstance.Wording;

                // 文言取得し、プロパティへ格納
                this.Message = wordMgr.GetWord(13080003); //[初期設定を開始します。]を押下してください。
                this.Camera = wordMgr.GetWord(11130005); //SoftPhotonPlusは、IPカメラアカウント設定が必要です。
                // The "1"/"32" and "8"/"32" arguments must agree with the LengthCheck bounds in
                // UserNameValidate and PasswordValidate; otherwise the hints describe limits other
                // than those enforced.
                string str = string.Format(wordMgr.GetWord(11150040), "1", "32"); // [1文字以上、32文字以内の半角英数と記号(使用可能文字は半角英数記号のみ))]
                this.CamUserName_hint = str;
                string str2 = string.Format(wordMgr.GetWord(11150047), "8", "32"); //Password_hint_Camera
                this.CamPassword_hint = str2;
                this.CamRePassword_hint = wordMgr.GetWord(11150048); //再度入力
                this.Recorder = wordMgr.GetWord(11130006); //SoftPhotonPlusは、レコーダーアカウント設定が必要です。
                this.RecUserName_hint = string.Format(wordMgr.GetWord(11150046), "1", "32"); //UserName_hint_Recorder
                // The recorder password hint reuses the camera hint string, so both show the same
                // text.
                this.RecPassword_hint = str2; //Password_hint_Recorder
                this.RecRePassword_hint = wordMgr.GetWord(11150048); //再度入力
                this.PasswordDraw = wordMgr.GetWord(11150049); //パスワードを表示する
                this.PasswordMsg = wordMgr.GetWord(13030002); //ネットワークカメラ設定はカメラ側にパスワードが必要な場合に、入力してください。
                this.UserPassMsg = wordMgr.GetWord(13030004); //入力されたアカウントは、SoftPhotonPlusカメラ、レコーダーで使う機器のアカウントとして登録されます。
                this.Start = wordMgr.GetWord(11140005); //初期設定を開始する
                this.AdminRegistStartTooltip = wordMgr.GetWord(13080014); //IPカメラアカウント設定とレコーダーアカウント設定の項目動作を有する値を入力した後に押下できます。
                this.ErrMsg_UserUnderLen = string.Format(wordMgr.GetWord(11150041), "1"); //以上で入力してください。
                this.ErrMsg_PasswdUnderLen = string.Format(wordMgr.GetWord(11150042), "8"); //以上で入力してください
                this.ErrMsg_PasswdCharType = wordMgr.GetWord(11150051); //半角英数と記号(使用可能文字は半角英数記号のみ))
                this.ErrMsg_PasswdUserName = wordMgr.GetWord(11150052); //使用できないパスワードで
                this.ErrMsg_MatchRePasswd = wordMgr.GetWord(11150050); //一致していません
            }
            #endregion

            #region WordModel_AdminInitialSetView
            /// <summary>
            /// WordModel_AdminInitialSetView
            /// </summary>
            public WordModel_AdminInitialSetView()
            {
            }
            #endregion
        }
        #endregion

    }
    #endregion
}
