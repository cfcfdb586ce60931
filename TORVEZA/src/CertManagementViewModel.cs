/*
 * Backs a certificate settings page that works in one of two modes, 802.1X or CA certificate, each
 * with its own group of option flags. Choosing a mode or an option changes which panels are
 * visible and stores the admin console event id that StartCommandProcess later raises through
 * GenerateAdminConsoleEvent. Field setters run validators that record errors with AddError and
 * RemoveError. CheckStartBtnEnable and CheckHaValue then combine HasErrors, option flags and
 * entered paths into the enabled state of the start and create buttons. SetItemData and
 * GetItemData move values in and out under numeric item ids, and SetWord reloads wording and combo
 * lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using MaterialDesignExtensions.Controls;
using Lorvolin.Bus.AdminConsole.AC2Common;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Windows.Forms;
using Lorvolin.Bus.AdminConsole.IProSetting.Expansion.ExpandCommon;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 認証設定::証明書設定 ViewModelクラス
    /// </summary>
    public class CertManagementViewModel : ViewModelBase_ParentPage
    {
        /// <summary>
        /// Base width passed once to SetViewWidth in the constructor.
        /// </summary>
        private const int VIEWWIDTHBASE = 240;
        #region フィールド
        /// <summary>
        /// Written by both CertificatHostNoValidate and CheckStartBtnEnable, so whichever of them
        /// ran last decides the button state.
        /// </summary>
        private bool _isEnableStartBtn;
        private TabControlStepper _stepper; // TabControl Stepper
        private WordModel_CertManagementView _wordModel;        // ワードモデルクラス
        private string _btnStartTooltip;
        /// <summary>
        /// Event id that StartCommandProcess raises. Option setters write it only when their flag
        /// turns true, and the stepper handler writes it for steps 1 and 2. Nothing resets it when
        /// a flag turns false.
        /// </summary>
        private int _torvezaEventId { get; set; }
        /// <summary>
        /// Mode flag read by ChangeDisplay, CheckStartBtnEnable and FileSelectCommandProcess. It is
        /// stored apart from _selectCaCert, and the two are kept opposite only by callers that set
        /// both.
        /// </summary>
        private bool _selectIEEE8021x { get; set; }
        /// <summary>
        /// Read only by GetItemData to write item 10190; ChangeDisplay picks the layout from
        /// _selectIEEE8021x alone.
        /// </summary>
        private bool _selectCaCert { get; set; }
        private Visibility _visibleIEEE8021x { get; set; }
        private Visibility _visibleCaCert { get; set; }

        /// <summary>
        /// These three flags and _selectIeeeDown are the 802.1X-mode options. CheckStartBtnEnable
        /// and FileSelectCommandProcess test them in a fixed order, so if several are true at once
        /// the earlier test wins.
        /// </summary>
        private bool _selectCaInstallByIeee { get; set; }
        private bool _selectIeee { get; set; }
        private bool _selectSecretCreatByIeee { get; set; }
        /// <summary>
        /// Certificate-authority fields. Each setter recomputes IsEnableCreat through CheckHaValue,
        /// which needs all five to be non-empty.
        /// </summary>
        private string _countryNm;
        private string _prefecturesNm;
        private string _cityNm;
        private string _organizationNm;
        private string _departmentNm;
        /// <summary>
        /// This flag and the CA flags below it (CSR confirm, CA install, delete, confirm, HTTPS)
        /// are the CA-mode options; their setters store the event id and the visible areas for that
        /// mode.
        /// </summary>
        private bool _selectCrtKeyCreat { get; set; }
        private bool _selectCsrKeyConfirm { get; set; }
        private bool _selectCaInstall { get; set; }
        private bool _selectDel { get; set; }
        private Visibility _areaDelVisibility { get; set; }
        private bool _selectConfirm { get; set; }
        private Visibility _areaConfirmVisibility { get; set; }
        private Visibility _areaHttpsVisibility { get; set; }
        private Visibility _setButtonVisibility { get; set; }
        private bool _selectHttps { get; set; }
        private bool _selectIeeeDown { get; set; }
        private Visibility _areaCsrVisibility { get; set; }
        private Visibility _areaInsatallCaVisbility { get; set; }
        private Visibility _certificateVisibility { get; set; }

        /// <summary>
        /// Folder path for the CA install option, and the only path that can block start in CA
        /// mode.
        /// </summary>
        private string _certSelectFilePath;
        private List<ComboItemInfo> _iEEE8021xItem { get; set; }
        /// <summary>
        /// Selected entry of the 802.1X on/off combo; CheckStartBtnEnable reads this field directly
        /// rather than through the property.
        /// </summary>
        private int _selectIEEE8021xId { get; set; }
        /// <summary>
        /// Enabled state of the 802.1X credential inputs, written only by the 802.1X branch of
        /// CheckStartBtnEnable.
        /// </summary>
        private bool _ieeeInfoEnabled { get; set; }

        /// <summary>
        /// Null until the constructor assigns string.Empty; while it is null, CheckStartBtnEnable
        /// returns at once and UserNameValidate does nothing.
        /// </summary>
        private string _userName { get; set; }
        private string _certSelectFilePathInstall;

        /// <summary>
        /// State of the create action, recomputed from CheckHaValue by each authority-field setter.
        /// </summary>
        private bool _isEnableCreat;
        private string _certSelectFilePathSecret;
        /// <summary>
        /// Port number kept as text so that any typed value can be stored and then checked by
        /// CertificatHostNoValidate.
        /// </summary>
        private string _certificatHostNo;
        /// <summary>
        /// Input limits handed to the view's text boxes. They are built once in the constructor,
        /// and their setters raise no change notification.
        /// </summary>
        private InputLimitSettings _inputLimitUserName;
        private InputLimitSettings _inputLimitCertificatHostNo;
        private InputLimitSettings _inputLimitCountryNm;
        private InputLimitSettings _inputLimitPrefecturesNm;
        private InputLimitSettings _inputLimitCityNm;
        private InputLimitSettings _inputLimitOrganizationNm;
        private InputLimitSettings _inputLimitDepartmentNm;
        private InputLimitSettings _inputLimitPassword;
        /// <summary>
        /// Both start null and are replaced by empty SecureString instances in the constructor; the
        /// password validators return early while they are null.
        /// </summary>
        private SecureString _password { get; set; }
        private SecureString _rePassword { get; set; }
        private List<ComboItemInfo> _eapMethodsItem { get; set; }
        private int _selectEAPMethodsId { get; set; }
        /// <summary>
        /// Written by PasswordValidate, PasswordSecretValidate and CheckStartBtnEnable, so the
        /// confirmation box follows whichever of them ran last.
        /// </summary>
        private bool _isEnableRePassword;

        private string _certSelectFilePathDown;

        /// <summary>
        /// 802.1X-mode panels. Each 802.1X option setter that receives true leaves one of them
        /// visible and the other three collapsed.
        /// </summary>
        private Visibility _areaInsatallVisbility { get; set; }
        private Visibility _areaSecretVisbility { get; set; }
        private Visibility _areaDownVisbility { get; set; }
        private Visibility _areaIeeeVisbility { get; set; }
        /// <summary>
        /// Combo lists reloaded by SetWord from ComboItemManager. The matching selected ids are
        /// separate fields and keep their values across the reload.
        /// </summary>
        private List<ComboItemInfo> _hostNmItem { get; set; }
        private List<ComboItemInfo> _httpsItem { get; set; }
        private int _selectHttpsItemId { get; set; }
        private List<ComboItemInfo> _certificateTypeItem { get; set; }
        private int _certificateTypeItemId { get; set; }

        private int _selectHostNmItemId { get; set; }
        /// <summary>
        /// Password for the secret-key option. It is saved as item 10208 by GetItemData but not
        /// restored by SetItemData.
        /// </summary>
        private SecureString _passwordSecret { get; set; }
        #endregion フィールド

        #region コマンド
        /// <summary>ファイル参照ボタンイベント処理用</summary>
        public DelegateCommand FileSelectCommand { get; private set; }
        /// <summary>データ送信ボタンイベント処理用</summary>
        public DelegateCommand StartCommand { get; set; }
        /// <summary>
        /// Bound to the stepper's continue navigation; its handler cancels the navigation and runs
        /// the start process instead.
        /// </summary>
        public ExpandDelegateCommand StepperContinueNavigationCommand { get; set; }
        #endregion コマンド

        #region プロパティ

        /// <summary>
        /// Raises PropertyChanged on every assignment, even when the value does not change.
        /// </summary>
        public bool IsEnableStartBtn
        {
            get { return _isEnableStartBtn; }
            set
            {
                _isEnableStartBtn = value;
                RaisePropertyChanged("IsEnableStartBtn");
            }
        }

        public TabControlStepper Stepper
        {
            get { return _stepper; }
            set { _stepper = value; }
        }

        /// <summary>
        /// The setter raises no PropertyChanged; SetWord raises it for "WordModel" by hand after
        /// refilling the model.
        /// </summary>
        public WordModel_CertManagementView WordModel
        {
            get { return _wordModel; }
            set { _wordModel = value; }
        }

        public bool SelectIEEE8021x
        {
            get { return _selectIEEE8021x; }
            set
            {
                // The field is stored before ChangeDisplay runs, so ChangeDisplay takes the branch
                // for the new value.
                _selectIEEE8021x = value;
                ChangeDisplay();
                // Selecting 802.1X makes the set button visible; the CA options change it again on
                // their own selection.
                if (value)
                {
                    SetButtonVisibility = Visibility.Visible;
                }
                RaisePropertyChanged("SelectIEEE8021x");
            }
        }

        public bool SelectCaCert
        {
            get { return _selectCaCert; }
            set
            {
                // ChangeDisplay still branches on SelectIEEE8021x, so setting this flag alone does
                // not switch modes; SetItemData sets both flags together.
                _selectCaCert = value;
                ChangeDisplay();
                RaisePropertyChanged("SelectCaCert");
            }
        }

        /// <summary>
        /// Set only by ChangeDisplay, which always gives it the opposite of VisibleCaCert.
        /// </summary>
        public Visibility VisibleIEEE8021x
        {
            get { return _visibleIEEE8021x; }
            set
            {
                _visibleIEEE8021x = value;
                RaisePropertyChanged("VisibleIEEE8021x");
            }
        }

        public Visibility VisibleCaCert
        {
            get { return _visibleCaCert; }
            set
            {
                _visibleCaCert = value;
                RaisePropertyChanged("VisibleCaCert");
            }
        }
        /// <summary>
        /// Filled from WordModel by ChangeDisplay. SetWord does not call ChangeDisplay, so reloaded
        /// wording reaches the tooltip only when the mode is set again.
        /// </summary>
        public string BtnStartTooltip
        {
            get { return _btnStartTooltip; }
            set
            {
                _btnStartTooltip = value;
                RaisePropertyChanged("BtnStartTooltip");
            }
        }
        #region EAP_Methods

        /// <summary>
        /// Default 802.1X option selected by ChangeDisplay, and the first option
        /// FileSelectCommandProcess checks when choosing where a folder path goes.
        /// </summary>
        public bool SelectCaInstallByIeee
        {
            get { return _selectCaInstallByIeee; }
            set
            {
                _selectCaInstallByIeee = value;
                RaisePropertyChanged("SelectCaInstallByIeee");
                if (value)
                {
                    // Each option setter stores the event id raised by Start and shows only its
                    // own area; clearing an option leaves the id and areas as the newly selected
                    // one set them.
                    _torvezaEventId = 1066;
                    AreaInsatallVisbility = Visibility.Visible;
                    AreaSecretVisbility = Visibility.Collapsed;
                    AreaDownVisbility = Visibility.Collapsed;
                    AreaIeeeVisbility = Visibility.Collapsed;
                }

                CheckStartBtnEnable();
            }
        }

        /// <summary>
        /// Stores event 1059. Unlike the other 802.1X options it needs no folder path in
        /// CheckStartBtnEnable, but it does need a user name and confirmation unless the on/off
        /// combo id is 0.
        /// </summary>
        public bool SelectIeee
        {
            get { return _selectIeee; }
            set
            {
                _selectIeee = value;
                RaisePropertyChanged("SelectIeee");
                if (value)
                {
                    _torvezaEventId = 1059;
                    AreaInsatallVisbility = Visibility.Collapsed;
                    AreaSecretVisbility = Visibility.Collapsed;
                    AreaDownVisbility = Visibility.Collapsed;
                    AreaIeeeVisbility = Visibility.Visible;
                }

                CheckStartBtnEnable();
            }
        }

        /// <summary>
        /// Stores event 1067 and shows the secret area; start then also requires
        /// CertSelectFilePathSecret to be non-empty.
        /// </summary>
        public bool SelectSecretCreatByIeee
        {
            get { return _selectSecretCreatByIeee; }
            set
            {
                _selectSecretCreatByIeee = value;
                RaisePropertyChanged("SelectSecretCreatByIeee");
                if (value)
                {
                    _torvezaEventId = 1067;
                    AreaInsatallVisbility = Visibility.Collapsed;
                    AreaSecretVisbility = Visibility.Visible;
                    AreaDownVisbility = Visibility.Collapsed;
                    AreaIeeeVisbility = Visibility.Collapsed;
                }

                CheckStartBtnEnable();
            }
        }

        public string CountryNm
        {
            get { return _countryNm; }
            set
            {
                _countryNm = value;
                // Validation runs before CheckHaValue so that HasErrors already includes any error
                // for the new country value when IsEnableCreat is recomputed.
                CountryNmValidate();
                RaisePropertyChanged("CountryNm");
                // nullの場合にActiveになるので、CheckHaValueを通してからBooleanをセットする
                IsEnableCreat = CheckHaValue();
            }
        }

        public string PrefecturesNm
        {
            get { return _prefecturesNm; }
            set
            {
                // Follows the same sequence as CountryNm: store, notify, validate, then recompute
                // IsEnableCreat.
                _prefecturesNm = value;
                RaisePropertyChanged("PrefecturesNm");
                PrefecturesNmValidate();
                // nullの場合にActiveになるので、CheckHaValueを通してからBooleanをセットする
                IsEnableCreat = CheckHaValue();
            }
        }

        public string CityNm
        {
            get { return _cityNm; }
            set
            {
                _cityNm = value;
                RaisePropertyChanged("CityNm");
                CityNmValidate();
                // nullの場合にActiveになるので、CheckHaValueを通してからBooleanをセットす
                IsEnableCreat = CheckHaValue();
            }
        }

        public string OrganizationNm
        {
            get { return _organizationNm; }
            set
            {
                _organizationNm = value;
                RaisePropertyChanged("OrganizationNm");
                OrganizationNmValidate();
                // nullの場合にActiveになるので、CheckHaValueを通してからBooleanをセットする
                IsEnableCreat = CheckHaValue();
            }
        }

        public string DepartmentNm
        {
            get { return _departmentNm; }
            set
            {
                _departmentNm = value;
                RaisePropertyChanged("DepartmentNm");
                DepartmentNmValidate();
                // nullの場合にActiveになるので、CheckHaValueを通してからBooleanをセットする
                IsEnableCreat = CheckHaValue();
            }
        }

        /// <summary>
        /// Default CA option selected by ChangeDisplay. It stores 1060 and is the only CA option
        /// that hides the set button.
        /// </summary>
        public bool SelectCrtKeyCreat
        {
            get { return _selectCrtKeyCreat; }
            set
            {
                _selectCrtKeyCreat = value;
                RaisePropertyChanged("SelectCrtKeyCreat");
                if (value == true)
                {
                    // The stepper handler stores this same id 1060 for step 1, so both routes
                    // raise one event.
                    _torvezaEventId = 1060;
                    CertificateVisibility = Visibility.Visible;
                    AreaDelVisibility = Visibility.Collapsed;
                    AreaHttpsVisibility = Visibility.Collapsed;
                    SetButtonVisibility = Visibility.Collapsed;
                    AreaCsrVisibility = Visibility.Collapsed;
                    AreaInsatallCaVisbility = Visibility.Collapsed;
                }
                CheckStartBtnEnable();
            }
        }
        #endregion ieee setting end

        #region 証明書設定
        /// <summary>
        /// Stores 1064 and shows the CSR area together with the set button.
        /// </summary>
        public bool SelectCsrKeyConfirm
        {
            get { return _selectCsrKeyConfirm; }
            set
            {
                _selectCsrKeyConfirm = value;
                RaisePropertyChanged("SelectCsrKeyConfirm");
                if (value == true)
                {
                    _torvezaEventId = 1064;
                    CertificateVisibility = Visibility.Collapsed;
                    AreaDelVisibility = Visibility.Collapsed;
                    AreaHttpsVisibility = Visibility.Collapsed;
                    SetButtonVisibility = Visibility.Visible;
                    AreaCsrVisibility = Visibility.Visible;
                    AreaInsatallCaVisbility = Visibility.Collapsed;
                }
                CheckStartBtnEnable();
            }
        }

        /// <summary>
        /// Stores 1062. It is the only CA option whose folder path FileSelectCommandProcess fills,
        /// and the only one CheckStartBtnEnable blocks on an empty path.
        /// </summary>
        public bool SelectCaInstall
        {
            get { return _selectCaInstall; }
            set
            {
                _selectCaInstall = value;
                RaisePropertyChanged("SelectCaInstall");
                if (value == true)
                {
                    _torvezaEventId = 1062;
                    CertificateVisibility = Visibility.Collapsed;
                    AreaDelVisibility = Visibility.Collapsed;
                    AreaHttpsVisibility = Visibility.Collapsed;
                    SetButtonVisibility = Visibility.Visible;
                    AreaCsrVisibility = Visibility.Collapsed;
                    AreaInsatallCaVisbility = Visibility.Visible;
                }
                CheckStartBtnEnable();
            }
        }

        /// <summary>
        /// Stores 1063 and shows the delete area as the only visible CA panel among those it sets.
        /// </summary>
        public bool SelectDel
        {
            get { return _selectDel; }
            set
            {
                _selectDel = value;
                RaisePropertyChanged("SelectDel");
                if (value == true)
                {
                    _torvezaEventId = 1063;
                    CertificateVisibility = Visibility.Collapsed;
                    AreaCsrVisibility = Visibility.Collapsed;
                    AreaInsatallCaVisbility = Visibility.Collapsed;
                    AreaDelVisibility = Visibility.Visible;
                    AreaHttpsVisibility = Visibility.Collapsed;
                    SetButtonVisibility = Visibility.Visible;
                }
                CheckStartBtnEnable();
            }
        }

        public Visibility AreaDelVisibility
        {
            get { return _areaDelVisibility; }
            set
            {
                _areaDelVisibility = value;
                RaisePropertyChanged("AreaDelVisibility");
            }
        }

        /// <summary>
        /// Shares id 1064 with SelectCsrKeyConfirm, so Start raises the same event for both. Unlike
        /// the other CA options it leaves SetButtonVisibility as it was.
        /// </summary>
        public bool SelectConfirm
        {
            get { return _selectConfirm; }
            set
            {
                _selectConfirm = value;
                RaisePropertyChanged("SelectConfirm");
                if (value == true)
                {
                    _torvezaEventId = 1064;
                    CertificateVisibility = Visibility.Collapsed;
                    AreaCsrVisibility = Visibility.Collapsed;
                    AreaInsatallCaVisbility = Visibility.Collapsed;
                    AreaDelVisibility = Visibility.Collapsed;
                    AreaHttpsVisibility = Visibility.Collapsed;
                    AreaConfirmVisibility = Visibility.Visible;
                }
                CheckStartBtnEnable();
            }
        }

        public Visibility AreaConfirmVisibility
        {
            get { return _areaConfirmVisibility; }
            set
            {
                _areaConfirmVisibility = value;
                RaisePropertyChanged("AreaConfirmVisibility");
            }
        }

        public Visibility AreaHttpsVisibility
        {
            get { return _areaHttpsVisibility; }
            set
            {
                _areaHttpsVisibility = value;
                RaisePropertyChanged("AreaHttpsVisibility");
            }
        }

        public Visibility SetButtonVisibility
        {
            get { return _setButtonVisibility; }
            set
            {
                _setButtonVisibility = value;
                RaisePropertyChanged("SetButtonVisibility");
            }
        }

        /// <summary>
        /// Stores 1065. It is the only CA option that shows the HTTPS area, and it also hides the
        /// confirm area.
        /// </summary>
        public bool SelectHttps
        {
            get { return _selectHttps; }
            set
            {
                _selectHttps = value;
                RaisePropertyChanged("SelectHttps");
                if (value == true)
                {
                    _torvezaEventId = 1065;
                    CertificateVisibility = Visibility.Collapsed;
                    AreaCsrVisibility = Visibility.Collapsed;
                    AreaInsatallCaVisbility = Visibility.Collapsed;
                    AreaDelVisibility = Visibility.Collapsed;
                    AreaConfirmVisibility = Visibility.Collapsed;
                    AreaHttpsVisibility = Visibility.Visible;
                    SetButtonVisibility = Visibility.Visible;
                }
                CheckStartBtnEnable();
            }
        }

        /// <summary>
        /// Stores 1068. Start then requires CertSelectFilePathDown, and this is the last option
        /// FileSelectCommandProcess checks.
        /// </summary>
        public bool SelectIeeeDown
        {
            get { return _selectIeeeDown; }
            set
            {
                _selectIeeeDown = value;
                RaisePropertyChanged("SelectIeeeDown");
                if (value)
                {
                    _torvezaEventId = 1068;
                    AreaInsatallVisbility = Visibility.Collapsed;
                    AreaSecretVisbility = Visibility.Collapsed;
                    AreaDownVisbility = Visibility.Visible;
                    AreaIeeeVisbility = Visibility.Collapsed;
                }

                CheckStartBtnEnable();
            }
        }

        public Visibility AreaCsrVisibility
        {
            get { return _areaCsrVisibility; }
            set
            {
                _areaCsrVisibility = value;
                RaisePropertyChanged("AreaCsrVisibility");
            }
        }

        public Visibility AreaInsatallCaVisbility
        {
            get { return _areaInsatallCaVisbility; }
            set
            {
                _areaInsatallCaVisbility = value;
                RaisePropertyChanged("AreaInsatallCaVisbility");
            }
        }

        public Visibility CertificateVisibility
        {
            get { return _certificateVisibility; }
            set
            {
                _certificateVisibility = value;
                RaisePropertyChanged("CertificateVisibility");
            }
        }
        #endregion 証明書設定

        /// <summary>
        /// Each path setter runs CheckStartBtnEnable after notifying, because an empty path can
        /// block start for its option.
        /// </summary>
        public string CertSelectFilePath
        {
            get { return _certSelectFilePath; }
            set
            {
                _certSelectFilePath = value;
                RaisePropertyChanged("CertSelectFilePath");
                CheckStartBtnEnable();
            }
        }

        public List<ComboItemInfo> IEEE8021xItem
        {
            get { return _iEEE8021xItem; }
            set
            {
                _iEEE8021xItem = value;
                RaisePropertyChanged("IEEE8021xItem");
            }
        }

        /// <summary>
        /// CheckStartBtnEnable runs before the notification and reads the field just stored. During
        /// SetWord's -1 round trip it runs once with -1 and once with the restored id.
        /// </summary>
        public int SelectIEEE8021xId
        {
            get { return _selectIEEE8021xId; }
            set
            {
                _selectIEEE8021xId = value;
                CheckStartBtnEnable();
                RaisePropertyChanged("SelectIEEE8021xId");
            }
        }

        /// <summary>
        /// Written by the 802.1X branch of CheckStartBtnEnable; the CA branch leaves it unchanged.
        /// </summary>
        public bool IeeeInfoEnabled
        {
            get { return _ieeeInfoEnabled; }
            set
            {
                _ieeeInfoEnabled = value;
                RaisePropertyChanged("IeeeInfoEnabled");
            }
        }

        #region local terminal == 無線LAN ▼==
        /// <summary>
        /// Validation runs before the notification, and UserNameValidate then calls
        /// CheckStartBtnEnable.
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                UserNameValidate();
                RaisePropertyChanged("UserName");
            }
        }

        public InputLimitSettings InputLimitUserName
        {
            get { return _inputLimitUserName; }
            set { _inputLimitUserName = value; }
        }

        public InputLimitSettings InputLimitCertificatHostNo
        {
            get { return _inputLimitCertificatHostNo; }
            set { _inputLimitCertificatHostNo = value; }
        }



        public InputLimitSettings InputLimitCountryNm
        {
            get { return _inputLimitCountryNm; }
            set { _inputLimitCountryNm = value; }
        }

        public InputLimitSettings InputLimitPrefecturesNm
        {
            get { return _inputLimitPrefecturesNm; }
            set { _inputLimitPrefecturesNm = value; }
        }

        public InputLimitSettings InputLimitCityNm
        {
            get { return _inputLimitCityNm; }
            set { _inputLimitCityNm = value; }
        }
        public InputLimitSettings InputLimitOrganizationNm
        {
            get { return _inputLimitOrganizationNm; }
            set { _inputLimitOrganizationNm = value; }
        }
        public InputLimitSettings InputLimitDepartmentNm
        {
            get { return _inputLimitDepartmentNm; }
            set { _inputLimitDepartmentNm = value; }
        }

        public SecureString Password
        {
            get { return _password; }
            set
            {
                // PasswordValidate also decides whether the confirmation box is enabled.
                _password = value;
                PasswordValidate();
                RaisePropertyChanged("Password");
            }
        }

        public InputLimitSettings InputLimitPassword
        {
            get { return _inputLimitPassword; }
            set { _inputLimitPassword = value; }
        }

        public SecureString RePassword
        {
            get { return _rePassword; }
            set
            {
                // RePasswordValidate compares this value with the current Password through
                // InputCheck.MatchCheck.
                _rePassword = value;
                RePasswordValidate();
                RaisePropertyChanged("RePassword");
            }
        }



        public bool IsEnableRePassword
        {
            get { return _isEnableRePassword; }
            set
            {
                _isEnableRePassword = value;
                RaisePropertyChanged("IsEnableRePassword");
            }
        }

        public List<ComboItemInfo> EAPMethodsItem
        {
            get { return _eapMethodsItem; }
            set
            {
                _eapMethodsItem = value;
                RaisePropertyChanged("EAPMethodsItem");
            }
        }

        /// <summary>
        /// Unlike SelectIEEE8021xId, changing this does not run CheckStartBtnEnable.
        /// </summary>
        public int SelectEAPMethodsId
        {
            get { return _selectEAPMethodsId; }
            set
            {
                _selectEAPMethodsId = value;

                RaisePropertyChanged("SelectEAPMethodsId");
            }
        }

        /// <summary>
        /// Set once in the constructor from SharedInstance.FontSize16px, and raises no change
        /// notification.
        /// </summary>
        public double PasswordBoxFontSize { get; set; }

        #endregion local terminal ▲==

        public string CertSelectFilePathInstall
        {
            get { return _certSelectFilePathInstall; }
            set
            {
                _certSelectFilePathInstall = value;
                RaisePropertyChanged("CertSelectFilePathInstall");
                CheckStartBtnEnable();
            }
        }
        public string CertSelectFilePathSecret
        {
            get { return _certSelectFilePathSecret; }
            set
            {
                _certSelectFilePathSecret = value;
                RaisePropertyChanged("CertSelectFilePathSecret");
                CheckStartBtnEnable();
            }
        }
        //PSS証明書設定
        public string CertificatHostNo
        {
            get { return _certificatHostNo; }
            set
            {
                // The setter calls only CertificatHostNoValidate, not CheckStartBtnEnable, so the
                // port check writes the start state on its own.
                _certificatHostNo = value;
                CertificatHostNoValidate();
                RaisePropertyChanged("CertificatHostNo");
            }
        }
        public string CertSelectFilePathDown
        {
            get { return _certSelectFilePathDown; }
            set
            {
                _certSelectFilePathDown = value;
                RaisePropertyChanged("CertSelectFilePathDown");
                CheckStartBtnEnable();
            }
        }



        #region IP Address ▼

        /// <summary>
        /// Written by the four 802.1X option setters when they receive true.
        /// </summary>
        public Visibility AreaInsatallVisbility
        {
            get { return _areaInsatallVisbility; }
            set
            {
                _areaInsatallVisbility = value;
                RaisePropertyChanged("AreaInsatallVisbility");
            }
        }

        public Visibility AreaSecretVisbility
        {
            get { return _areaSecretVisbility; }
            set
            {
                _areaSecretVisbility = value;
                RaisePropertyChanged("AreaSecretVisbility");
            }
        }

        public Visibility AreaDownVisbility
        {
            get { return _areaDownVisbility; }
            set
            {
                _areaDownVisbility = value;
                RaisePropertyChanged("AreaDownVisbility");
            }
        }

        public Visibility AreaIeeeVisbility
        {
            get { return _areaIeeeVisbility; }
            set
            {
                _areaIeeeVisbility = value;
                RaisePropertyChanged("AreaIeeeVisbility");
            }
        }

        public List<ComboItemInfo> HostNmItem
        {
            get { return _hostNmItem; }
            set
            {
                _hostNmItem = value;
                RaisePropertyChanged("HostNmItem");
            }
        }

        public List<ComboItemInfo> HttpsItem
        {
            get { return _httpsItem; }
            set
            {
                _httpsItem = value;
                RaisePropertyChanged("HttpsItem");
            }
        }

        /// <summary>
        /// Saved as item 10203 by GetItemData, but SetItemData has no case to restore it.
        /// </summary>
        public int SelectHttpsItemId
        {
            get { return _selectHttpsItemId; }
            set
            {
                _selectHttpsItemId = value;
                RaisePropertyChanged("SelectHttpsItemId");
            }
        }

        public List<ComboItemInfo> CertificateTypeItem
        {
            get { return _certificateTypeItem; }
            set
            {
                _certificateTypeItem = value;
                RaisePropertyChanged("CertificateTypeItem");
            }
        }

        /// <summary>
        /// Saved as item 10204 by GetItemData, but SetItemData has no case to restore it.
        /// </summary>
        public int CertificateTypeItemId
        {
            get { return _certificateTypeItemId; }
            set
            {
                _certificateTypeItemId = value;
                RaisePropertyChanged("CertificateTypeItemId");
            }
        }

        /// <summary>
        /// Neither GetItemData nor SetItemData handles this id; only SetWord's rebind assigns it
        /// here.
        /// </summary>
        public int SelectHostNmItemId
        {
            get { return _selectHostNmItemId; }
            set
            {
                _selectHostNmItemId = value;
                RaisePropertyChanged("SelectHostNmItemId");
            }
        }
        public SecureString PasswordSecret
        {
            get { return _passwordSecret; }
            set
            {
                _passwordSecret = value;
                // PasswordSecretValidate also writes IsEnableRePassword, so this setter can change
                // the confirmation box state.
                PasswordSecretValidate();
                RaisePropertyChanged("PasswordSecret");
            }
        }
        #endregion IP Address ▲

        /// <summary>
        /// Recomputed only by the authority-field setters. An error added or removed on another
        /// field does not change it until one of those fields is set again.
        /// </summary>
        public bool IsEnableCreat
        {
            get { return _isEnableCreat; }
            set
            {
                _isEnableCreat = value;
                RaisePropertyChanged("IsEnableCreat");
            }
        }

        /// <summary>
        /// Assigned by SetMargin from the base class's scaled margin values; these auto-properties
        /// raise no PropertyChanged.
        /// </summary>
        public Thickness Margin_PnlBaseLayer { get; set; }
        public Thickness Margin_RadioButton { get; set; }
        public Thickness Margin_lblAuthLAN { get; set; }
        public Thickness Margin_lblSelectCertCA { get; set; }
        public Thickness Margin_Card { get; set; }
        public Thickness Margin_control { get; set; }
        public Thickness Margin_chkVisiblePasswd { get; set; }
        public Thickness Margin_RadioButtonCrt { get; set; }
        public Thickness Margin_TextBox { get; set; }
        public Thickness Margin_CardArea { get; set; }
        #endregion プロパティ

        #region 入力チェック結果
        /// <summary>
        /// InputCheck.LengthCheck and MatchCheck return ints that are compared against these values
        /// after casting, so the comparisons depend on these exact numbers.
        /// </summary>
        public enum InputCheckResult
        {
            NoErr = 0,                                  //入力不正なし
            ErrMinLength = 1,                           //入力値最小桁数未満
            ErrMaxLength = 2,                           //入力値最大桁数超過
            ErrMatch = 3,                               //一致チェック不正
            ErrCharType = 4,                            //文字列チェック不正
            ErrNgWord = 5,                              //NGワード不正
        };
        #endregion


        #region 正常処理
        /// <summary>
        /// スタート処理
        /// </summary>
        public CertManagementViewModel()
        {
            // SetWord reads and fills WordModel, so the model is created before that call.
            WordModel = new WordModel_CertManagementView();
            SetWord();

            // Setting this runs ChangeDisplay, which needs WordModel already loaded for the
            // tooltip text, so SetWord must come first.
            SelectCaCert = true;
            StartCommand = new DelegateCommand(StartCommandProcess);
            FileSelectCommand = new DelegateCommand(FileSelectCommandProcess);
            StepperContinueNavigationCommand =
                new ExpandDelegateCommand(StepperContinueNavigationCommandProcess);
            // Applies the base width defined at the top of the class.
            SetViewWidth(VIEWWIDTHBASE);

            #region Local TerminalView
            // UserName is assigned first, but CheckStartBtnEnable keeps returning early until
            // RePassword is also non-null.
            UserName = string.Empty;
            InputLimitUserName = Utility.CreateInputLimit(10364, null);

            // An empty password passes PasswordValidate without error and leaves the confirmation
            // box disabled.
            Password = new SecureString();
            InputLimitPassword = Utility.CreateInputLimit(10365, null);
            // After this assignment UserName and RePassword are both non-null, so
            // RePasswordValidate's call to CheckStartBtnEnable is the first full evaluation. In CA
            // mode with the install option not selected, that evaluation enables start.
            RePassword = new SecureString();
            // PasswordSecretValidate runs here and writes IsEnableRePassword again, so the value
            // PasswordValidate left a moment earlier does not necessarily stand.
            PasswordSecret = new SecureString();
            // This replaces the password limit set two lines earlier, so InputLimitPassword ends
            // with the settings from id 10435.
            InputLimitPassword = Utility.CreateInputLimit(10435, null);
            PasswordBoxFontSize = SharedInstance.FontSize16px;
            #endregion Local TerminalView

            #region
            // The port starts at 443, which passes CertificatHostNoValidate and so also enables
            // the start button.
            CertificatHostNo = "443";
            // Five digits can still hold 65536 to 99999, which CertificatHostNoValidate then
            // rejects.
            InputLimitCertificatHostNo = new InputLimitSettings
            {
                InputMode = AcControlLibrary.AcTextBox.InputMode.Number,
                MaxLength = 5,
                LimitedMode = true,
            };
            #endregion
            #region 認証局情報

            // Besides letters and digits these symbols are allowed in the multi-word authority
            // fields below.
            const string validChars = @"-._""+/";
            InputLimitCountryNm = new InputLimitSettings
            {
                InputMode = AcControlLibrary.AcTextBox.InputMode.AlphaNumericNotHalfKatakana,
                MaxLength = 2,
                LimitedMode = true,
                EnableIme = false
            };
            // Only this limit and the country limit switch the IME off; the city, organization and
            // department limits leave EnableIme at its default.
            InputLimitPrefecturesNm = new InputLimitSettings
            {
                //複数の単語に対応出来る様にNotSpaceからOtherに変更
                InputMode = AcControlLibrary.AcTextBox.InputMode.OtherCharsMatched,
                MaxLength = 128,
                LimitedMode = true,
                ValidChars = validChars,
                EnableIme = false
            };
            InputLimitCityNm = new InputLimitSettings
            {
                //複数の単語に対応出来る様にNotSpaceからOtherに変更
                InputMode = AcControlLibrary.AcTextBox.InputMode.OtherCharsMatched,
                MaxLength = 128,
                LimitedMode = true,
                ValidChars = validChars,
            };
            // Length caps are 128 for prefecture and city and 64 for organization and department.
            InputLimitOrganizationNm = new InputLimitSettings
            {
                //複数の単語に対応出来る様にNotSpaceからOtherに変更
                InputMode = AcControlLibrary.AcTextBox.InputMode.OtherCharsMatched,
                MaxLength = 64,
                LimitedMode = true,
                ValidChars = validChars,
            };
            InputLimitDepartmentNm = new InputLimitSettings
            {
                //複数の単語に対応出来る様にNotSpaceからOtherに変更
                InputMode = AcControlLibrary.AcTextBox.InputMode.OtherCharsMatched,
                MaxLength = 64,
                LimitedMode = true,
                ValidChars = validChars,
            };
            #endregion
            // Runs last and reads the base class's scaled margin values.
            SetMargin();
        }

        /// <summary>垂直マージン設定</summary>
        public void SetMargin()
        {
            // Horizontal sides use the W-suffixed base margins and vertical sides the H-suffixed
            // ones.
            Margin_PnlBaseLayer = new Thickness(Margin8pxW, 0, Margin8pxW, Margin4pxH);
            Margin_RadioButton = new Thickness(0, 0, 0, Margin12pxH);
            Margin_lblAuthLAN = new Thickness(0, 0, 0, Margin30pxH);
            Margin_lblSelectCertCA = new Thickness(0, 0, 0, Margin10pxH);
            Margin_Card = new Thickness(Margin2pxW, 0, Margin2pxW, Margin2pxH);
            Margin_control = new Thickness(Margin5pxW, Margin5pxH, Margin5pxW, Margin5pxH);
            Margin_chkVisiblePasswd = new Thickness(0, Margin6pxH, 0, 0);
            Margin_RadioButtonCrt = new Thickness(0, Margin20pxH, 0, 0);
            // The only margin here built from a fixed -2 top offset rather than a scaled base
            // value.
            Margin_TextBox = new Thickness(0, -2, 0, 0);
            Margin_CardArea = new Thickness(0, Margin15pxH, 0, 0);
        }
        /// <summary>
        /// 表示項目をコントロールバインディング用のリストに設定する。
        /// </summary>
        /// <param name="itemDataList">表示用設定情報リスト</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // A null list leaves every current value as it is.
            if (itemDataList == null)
            {
                return;
            }

            // Items are applied in list order through the public setters, so each one runs its
            // validators and CheckStartBtnEnable. Ids without a case, such as the authority fields
            // and the port, are ignored.
            foreach (var viewItemData in itemDataList)
            {
                switch (viewItemData.ItemID)
                {
                    // Stored value 0 means 802.1X mode, any other value CA mode; GetItemData
                    // writes 1 for CA mode and 0 otherwise.
                    case 10190:
                        // The value is unboxed as int, so a stored value of any other type throws
                        // InvalidCastException.
                        if ((int)viewItemData.Value == 0)
                        {
                            // Both setters call ChangeDisplay, so the 802.1X default option is
                            // selected twice and the event id ends at 1066.
                            SelectIEEE8021x = true;
                            SelectCaCert = false;
                        }
                        else
                        {
                            // Any non-zero value, such as 1 or 2, selects CA mode, whose default
                            // option leaves the event id at 1060.
                            SelectIEEE8021x = false;
                            SelectCaCert = true;
                        }
                        break;
                    case 10191:
                        // Casting a null Value to string gives null, which the path setters
                        // accept; CheckStartBtnEnable treats null like an empty path.
                        CertSelectFilePath = (string)viewItemData.Value;
                        break;
                    case 10205:
                        CertSelectFilePathInstall = (string)viewItemData.Value;
                        break;
                    case 10206:
                        CertSelectFilePathSecret = (string)viewItemData.Value;
                        break;
                    case 10207:
                        CertSelectFilePathDown = (string)viewItemData.Value;
                        break;
                    case 10192:
                        // Runs CheckStartBtnEnable with the restored id, before or after the mode
                        // item depending on where each sits in the list.
                        SelectIEEE8021xId = (int)viewItemData.Value;
                        break;
                    case 10196:
                        SelectEAPMethodsId = (int)viewItemData.Value;
                        break;
                    // The user name and both passwords are saved by GetItemData but deliberately
                    // not restored here.
                    case 10193:
                        break;
                    case 10194:
                        break;
                    case 10195:
                        break;

                }
            }
        }

        /// <summary>
        /// 入力された設定情報を設定情報の型に合わせて変換し、設定保存用のリストに格納する。
        /// </summary>
        /// <returns>入力された設定情報リスト</returns>
        public override List<ViewItemData> GetItemData()
        {
            // A new list with 19 entries is built in fixed order on each call. Every value is
            // written whether or not it belongs to the current mode.
            List<ViewItemData> viewItemDataList = new List<ViewItemData>();

            ViewItemData viewItemData;

            // Written under item 10190: 1 when the CA page is selected, 0 for 802.1X.
            int tmpViewId = 0;
            if (SelectCaCert)
            {
                tmpViewId = 1;
            }
            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10190;
            viewItemData.Value = tmpViewId;
            viewItemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10192;
            viewItemData.Value = SelectIEEE8021xId;
            viewItemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10193;
            viewItemData.Value = UserName;
            viewItemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10194;
            // The password entries hold the SecureString objects themselves rather than text.
            viewItemData.Value = Password;
            viewItemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10195;
            viewItemData.Value = RePassword;
            viewItemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10196;
            viewItemData.Value = SelectEAPMethodsId;
            viewItemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10191;
            viewItemData.Value = CertSelectFilePath;
            viewItemDataList.Add(viewItemData);


            #region 認証局情報
            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10197;
            viewItemData.Value = CountryNm;
            viewItemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10198;
            viewItemData.Value = PrefecturesNm;
            viewItemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10199;
            viewItemData.Value = CityNm;
            viewItemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10200;
            viewItemData.Value = OrganizationNm;
            viewItemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10201;
            viewItemData.Value = DepartmentNm;
            viewItemDataList.Add(viewItemData);
            #endregion 認証局情報

            #region PSS証明書設定
            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10205;
            viewItemData.Value = CertSelectFilePathInstall;
            viewItemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10206;
            viewItemData.Value = CertSelectFilePathSecret;
            viewItemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10207;
            viewItemData.Value = CertSelectFilePathDown;
            viewItemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10208;
            viewItemData.Value = PasswordSecret;
            viewItemDataList.Add(viewItemData);
            #endregion
            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10202;
            // The port is saved as the typed text even when CertificatHostNoValidate rejected it.
            viewItemData.Value = CertificatHostNo;
            viewItemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10203;
            viewItemData.Value = SelectHttpsItemId;
            viewItemDataList.Add(viewItemData);

            viewItemData = new ViewItemData();
            viewItemData.ItemID = 10204;
            viewItemData.Value = CertificateTypeItemId;
            viewItemDataList.Add(viewItemData);

          
            return viewItemDataList;
        }

        /// <summary>
        /// 単語情報を取得し、ビューにバインディングする。
        /// </summary>
        public override void SetWord()
        {
            // The model is filled in place and WordModel's setter never notifies, so the name is
            // raised by hand for bindings to reread every word.
            WordModel.SetWord();
            RaisePropertyChanged("WordModel");

            // Each list is replaced with a freshly fetched one before its selected id is cycled
            // through -1.
            IEEE8021xItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.IEEE8021OnOff);
            // Setting the id to -1 and back forces a PropertyChanged with a real change, so a
            // combo box rebinds its selection after its item list was replaced. The same pattern
            // repeats for each list below.
            int tmpSelectNum = SelectIEEE8021xId;
            SelectIEEE8021xId = -1;
            SelectIEEE8021xId = tmpSelectNum;

            EAPMethodsItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.IEEE8021xEAP);
            tmpSelectNum = SelectEAPMethodsId;
            SelectEAPMethodsId = -1;
            SelectEAPMethodsId = tmpSelectNum;

            HostNmItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.HostNmList);
            tmpSelectNum = SelectHostNmItemId;
            SelectHostNmItemId = -1;
            SelectHostNmItemId = tmpSelectNum;

            HttpsItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.ConnectionMethod);
            tmpSelectNum = SelectHttpsItemId;
            SelectHttpsItemId = -1;
            SelectHttpsItemId = tmpSelectNum;

            CertificateTypeItem = ComboItemManager.GetComboItem(ComboItemManager.ItemID.CertificateType);
            tmpSelectNum = CertificateTypeItemId;
            CertificateTypeItemId = -1;
            CertificateTypeItemId = tmpSelectNum;
            // 設定前に空欄にしたためにエラーとなるためここで再度チェックする。
            UserNameValidate();
            PasswordValidate();
            RePasswordValidate();
        }

        /// <summary>
        /// 「ContinueNavigating」イベント発生時に呼ばれるメソッド
        /// </summary>
        /// <param name="obj"></param>
        private void StepperContinueNavigationCommandProcess(object obj)
        {
            // Both casts throw InvalidCastException if the command receives any other argument
            // type.
            StepperNavigationEventArgs eventArg = (StepperNavigationEventArgs)obj;
            TabControlStepper s = (TabControlStepper)eventArg.Source;
            // Steps other than 1 and 2 leave _torvezaEventId as last set by a radio button
            // selection.
            switch (s.Controller.ActiveStepViewModel.Number)
            {
                // Step 1 maps to 1060, the id SelectCrtKeyCreat also stores; step 2 maps to 1061,
                // which no option setter stores.
                case 1:
                    _torvezaEventId = 1060;
                    break;
                case 2:
                    _torvezaEventId = 1061;
                    break;
            }
            eventArg.Cancel = true;

            // Cancel is set before the start process runs so the stepper stays on its current
            // step; the step number only chooses which event id is raised.
            StartCommandProcess();
        }
        #endregion 正常処理

        #region 入力チェック

        /// <summary>
        /// Ports in this list are refused by CertificatHostNoValidate with the same message as the
        /// 59000–61000 range; a port must pass the range check and this list to be accepted.
        /// </summary>
        private static List<int> invailPortList = new List<int>() { 20, 21, 22, 23, 25, 42, 53, 67, 68, 69, 80, 110, 123, 161, 162, 554, 995, 8883, 1883, 10669 , 10670};
        #region CertificatHostNo
        /// <summary>
        /// 入力チェック
        /// </summary>
        private void CertificatHostNoValidate()
        {
            // Holds the parsed port for the range and list checks that follow.
            int portNo = 0;
            // TryParse rejects empty, null, non-numeric and values beyond int range; zero,
            // negatives and anything above 65535 are then rejected too. Example: "443" passes, "0"
            // and "70000" fail with the format message.
            if (!int.TryParse(CertificatHostNo, out portNo) || portNo <= 0 || portNo > 65535)
            {//フォーマットエラー
                // Each rejecting branch turns the start button off directly, without consulting
                // the selected option.
                AddError("CertificatHostNo", SharedInstance.Wording.GetWord(WordIds.MESSAGE_ID_11150055));
                IsEnableStartBtn = false;
            }
            else if (portNo >= 59000 &&  portNo <= 61000)
            {//送信非許可のポート番号
                AddError("CertificatHostNo", SharedInstance.Wording.GetWord(WordIds.MESSAGE_ID_11150054));
                IsEnableStartBtn = false;
            }
            else if (invailPortList.Contains(portNo))
            {
                AddError("CertificatHostNo", SharedInstance.Wording.GetWord(WordIds.MESSAGE_ID_11150054));
                IsEnableStartBtn = false;
            }
            else
            {
                RemoveError("CertificatHostNo");
                // This makes the start button enabled on any accepted port regardless of the
                // selected operation; a later CheckStartBtnEnable call can turn it off again.
                IsEnableStartBtn = true;
            }
        }
        #endregion
        #region 認証局情報
        /// <summary>国または地域名入力チェック</summary>
        private void CountryNmValidate()
        {
            // The country must be a name the ISO 3166 helper accepts; the input is also capped at
            // two alphanumeric characters by InputLimitCountryNm.
            if (Iso3166Helper.IsIos3166Name(CountryNm) == false)
            {//フォーマットエラー
                // Uses the same format message as the port format error.
                AddError("CountryNm", SharedInstance.Wording.GetWord(WordIds.MESSAGE_ID_11150055));
            }
            else
            {
                RemoveError("CountryNm");
            }
        }

        /// <summary>都道府県名入力チェック</summary>
        private void PrefecturesNmValidate()
        {

        }

        /// <summary>市区町村名入力チェック</summary>
        private void CityNmValidate()
        {

        }

        /// <summary>組織名/貴社名入力チェック</summary>
        private void OrganizationNmValidate()
        {

        }

        /// <summary>組織単位名/部署名入力チェック</summary>
        private void DepartmentNmValidate()
        {

        }

        /// <summary>各エリア、値が入力かチェックする</summary>
        private bool CheckHaValue()
        {
            // Returns true only when all five authority fields are non-empty and no error is
            // recorded on the page.
            bool result = false;

            // HasErrors covers every field's errors, not only the country, so an error on user
            // name or port also keeps creation disabled.
            if (string.IsNullOrEmpty(CountryNm) || HasErrors)
            {
                // result is never changed, so every early return gives false.
                return result;
            }
            // Example: with a valid country and prefecture, city and organization filled but
            // DepartmentNm empty, the result is false; once DepartmentNm is set and no error
            // exists, it is true.
            if (string.IsNullOrEmpty(PrefecturesNm))
            {
                return result;
            }
            if (string.IsNullOrEmpty(CityNm))
            {
                return result;
            }
            if (string.IsNullOrEmpty(OrganizationNm))
            {
                return result;
            }
            if (string.IsNullOrEmpty(DepartmentNm))
            {
                return result;
            }

            return true;
        }

        #endregion 認証局情報
        /// <summary>
        /// フォルダ参照ボタンイベント処理
        /// </summary>
        private void FileSelectCommandProcess()
        {
            // Stays empty unless the dialog returns OK.
            string dirPath = string.Empty;
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            // The dialog opens at a CSR folder under the path from GetEdgePoliciesInfo; if the
            // user cancels, dirPath stays empty and that empty string is still written to the
            // matching path property.
            folderDlg.SelectedPath = Path.Combine(AcWpfUtility.GetEdgePoliciesInfo(), "CSR");

            if (folderDlg.ShowDialog() == DialogResult.OK)
            {
                dirPath = folderDlg.SelectedPath;
            }

            // The path goes to the property of the first selected option only; in CA mode only the
            // install option takes a path, other options leave every path unchanged.
            if (SelectIEEE8021x)
            {
                // Each matching option writes its own path and returns, so at most one path
                // changes per call.
                if (SelectCaInstallByIeee)
                {
                    CertSelectFilePathInstall = dirPath;
                    return;
                }

                if (SelectSecretCreatByIeee)
                {
                    CertSelectFilePathSecret = dirPath;
                    return;
                }

                if (SelectIeeeDown)
                {
                    CertSelectFilePathDown = dirPath;
                    return;
                }
            }
            else
            {
                // In CA mode only the install option receives the folder; no other CA option has a
                // path field here.
                if (SelectCaInstall)
                {
                    CertSelectFilePath = dirPath;
                }
            }
        }

        private void UserNameValidate()
        {
            // While UserName is null, which is the case during construction until it is assigned,
            // nothing is validated and CheckStartBtnEnable is not called.
            if (UserName == null)
            {
                return;
            }
            // 未入力チェック
            if (UserName.Length == 0)
            {
                RemoveError("UserName");
            }
            // 入力桁数、文字種チェック
            else if (InputCheck.LengthCheck(UserName, 1, 32) == (int)InputCheckResult.ErrMinLength)
            {
                AddError("UserName", WordModel.ErrMsg_UserUnderLen);
            }
            else
            {
                RemoveError("UserName");
            }
            CheckStartBtnEnable();
        }

        private void PasswordValidate()
        {
            // While Password is null, neither the error state nor the confirmation box is touched.
            if (Password == null)
            {
                return;
            }
            // 未入力チェック
            if (Password.Length == 0)
            {
                RemoveError("Password");
                IsEnableRePassword = false;
            }
            // 入力桁数、文字種チェック
            else if (InputCheck.LengthCheck(Password, 4, 32) == (int)InputCheckResult.ErrMinLength)
            {
                AddError("Password", WordModel.ErrMsg_PasswdUnderLen);
                IsEnableRePassword = false;
            }
            else
            {
                RemoveError("Password");
                IsEnableRePassword = true;
            }
            CheckStartBtnEnable();
        }

        private void RePasswordValidate()
        {
            if (RePassword == null)
            {
                return;
            }
            // 入力チェック
            if (RePassword.Length == 0)
            {
                RemoveError("RePassword");
            }
            // パスワードチェック
            else if (InputCheck.MatchCheck(Password, RePassword) != (int)InputCheckResult.NoErr)
            {
                AddError("RePassword", WordModel.ErrMsg_MatchRePasswd);
            }
            else
            {
                RemoveError("RePassword");
            }
            CheckStartBtnEnable();
        }

        /// <summary>
        /// Shares IsEnableRePassword with PasswordValidate and CheckStartBtnEnable. Unlike the
        /// other validators it does not call CheckStartBtnEnable afterwards.
        /// </summary>
        private void PasswordSecretValidate()
        {
            // 入力文字数チェック……①
            if (InputCheck.LengthCheck(Password, 0, 30) == (int)InputCheckResult.ErrMinLength)
            {
                AddError("PasswordSecret", WordModel.ErrMsg_SecretPasswd);
                IsEnableRePassword = false;
            }
            else
            {
                RemoveError("PasswordSecret");
                IsEnableRePassword = true;
            }
        }

        /// <summary>
        /// Decides IsEnableStartBtn from the mode, the selected option, HasErrors and that option's
        /// path. Example in 802.1X mode with combo id 1, SelectCaInstallByIeee true and no errors:
        /// an empty CertSelectFilePathInstall gives false, and a chosen folder gives true.
        /// </summary>
        private void CheckStartBtnEnable()
        {
            // Before the constructor has assigned UserName and RePassword this returns without
            // touching the button; the property setters call this method during construction.
            if (UserName == null || RePassword == null) { return; }
            if (SelectIEEE8021x)
            {
                // Id 0 is treated as the disabled entry of the 802.1X on/off list; with the
                // configure option chosen, credentials are not needed and start is allowed at
                // once.
                if (_selectIEEE8021xId == 0 && SelectIeee)
                {//プルダウンで”無効”選択時かつIeee選択時
                    IeeeInfoEnabled = false;
                    IsEnableRePassword = false;
                    IsEnableStartBtn = true;
                    return;
                }
                IeeeInfoEnabled = true;
                // EDGE側のユーザ名とパスワードの仕様が異なるため、片方がエラーでも、必要な処理を行うために、ここで再度チェック結果を変更する。
                if (InputCheck.LengthCheck(Password, 4, 32) != (int)InputCheckResult.ErrMinLength)
                {
                    // This can remove a Password error that PasswordValidate added, and it does so
                    // before HasErrors is tested below.
                    RemoveError("Password");
                    IsEnableRePassword = true;
                }

                // Empty user name or confirmation only blocks start for the configure option; the
                // install, key and download options go on to their path checks.
                if (UserName.Length == 0 || RePassword.Length == 0)
                {
                    if (SelectIeee)
                    {
                        IsEnableStartBtn = false;
                        return;
                    }
                }
                // HasErrors covers every field, including the port and the country, so an error on
                // any of them blocks start in this mode.
                if (HasErrors)
                {
                    IsEnableStartBtn = false;
                    return;
                }

                // Start stays disabled unless one of the branches below finds its required value;
                // an option with an empty folder path falls through with the button off.
                IsEnableStartBtn = false;

                if (SelectIeee)
                {
                    IsEnableStartBtn = true;
                    return;
                }
                if (SelectCaInstallByIeee && !string.IsNullOrEmpty(CertSelectFilePathInstall))
                {
                    IsEnableStartBtn = true;
                    return;
                }
                if (SelectSecretCreatByIeee && !string.IsNullOrEmpty(CertSelectFilePathSecret))
                {
                    IsEnableStartBtn = true;
                    return;
                }
                if (SelectIeeeDown && !string.IsNullOrEmpty(CertSelectFilePathDown))
                {
                    IsEnableStartBtn = true;
                    return;
                }
            }else
            {
                // A null or empty path blocks install.
                if (string.IsNullOrEmpty(CertSelectFilePath) && SelectCaInstall)
                {
                    IsEnableStartBtn = false;
                    return;
                }
                // Every other CA case enables start; this branch does not consult HasErrors or the
                // credential fields.
                IsEnableStartBtn = true;
            }
        }

        /// <summary>
        /// Switching mode also selects a default option (CA install for 802.1X, key creation for
        /// CA), which sets the event id and area visibility through that option's setter.
        /// </summary>
        public void ChangeDisplay()
        {
            if (SelectIEEE8021x)
            {
                VisibleIEEE8021x = Visibility.Visible;
                VisibleCaCert = Visibility.Collapsed;
                BtnStartTooltip = WordModel.SendConfigStartTooltip;
                // The default option is set even if it is already true, so its setter stores the
                // event id again and reruns CheckStartBtnEnable. Other option flags keep their
                // values here.
                SelectCaInstallByIeee = true;
            }
            else
            {
                VisibleIEEE8021x = Visibility.Collapsed;
                VisibleCaCert = Visibility.Visible;
                BtnStartTooltip = WordModel.InstallCAStartTooltip;
                // Selecting the CA default also hides the set button through SelectCrtKeyCreat's
                // setter.
                SelectCrtKeyCreat = true;
            }
        }

        /// <summary>
        /// スタートボタンイベント処理
        /// </summary>
        public void StartCommandProcess()
        {
            // Raises whichever event id was last stored by the option setters or the stepper; no
            // field values are passed with it.
            GenerateAdminConsoleEvent(_torvezaEventId);
        }
        #endregion 入力チェック
    }
}
