/*
 * Builds a login panel with a registration ID box, a masked password box, a show-password toggle,
 * a "use again" checkbox with a confirmation note, and a start button. The view binds each
 * control's text, hint, margin, visibility, enablement and command to view model properties by
 * path string in code. The view model turns the start button on only while both ID and password
 * are non-empty, and shows the confirmation note only while "use again" is checked. Values go in
 * and out as ViewItemData lists keyed by item ID, and the start command defers to the base class
 * OK command.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Security;
using Lorvolin.Bus.AdminConsole.AcForms.DB;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using AcSC = Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using Lorvolin.Bus.AdminConsole.AcFileIO;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ExtSoftLoginWindowView.xaml の相互作用ロジック
    /// </summary>
    public partial class ExtSoftLoginWindowView : UserControl
    {
        public ExtSoftLoginWindowView()
        {
            InitializeComponent();

            // IsChecked is set before the handlers are attached, so this assignment runs no
            // handler and the password box keeps whatever masking it already has.
            chkVisiblePasswd.IsChecked = false;
            this.chkVisiblePasswd.Checked += new System.Windows.RoutedEventHandler(this.chkVisiblePasswd_Checked);
            // Checked and Unchecked share one handler, which reads IsChecked instead of the event
            // kind to decide the masking.
            this.chkVisiblePasswd.Unchecked += new System.Windows.RoutedEventHandler(this.chkVisiblePasswd_Checked);

            // Binding paths are plain strings resolved against the DataContext at run time, so
            // renaming a view model property breaks its binding without any compile error.
            AcWpfUtility.SetBindControl(this.pnlBaseLayer, FrameworkElement.MarginProperty, "Margin_pnlBase");
            AcWpfUtility.SetBindControl(this.txtTop, TextBlock.TextProperty, "WordModel.TopText");
            AcWpfUtility.SetBindControl(this.txtTop, FrameworkElement.MarginProperty, "Margin_topText");
            AcWpfUtility.SetBindControl(this.cdAuth, FrameworkElement.MarginProperty, "Margin_cdAuth");
            // The ID and password use two-way bindings that update on PropertyChanged, so every
            // keystroke reaches the view model setter and re-evaluates whether the start button is
            // enabled.
            AcWpfUtility.SetBindControl(this.txtRegID, TextBox.TextProperty, "RegID", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(this.txtRegID, TextBoxCustom.InputLimitProperty, "InputLimitUserName");
            AcWpfUtility.SetBindControl(this.txtRegID, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.RegID");
            AcWpfUtility.SetBindControl(this.txtRegID, FrameworkElement.MarginProperty, "Margin_txtRegID");
            AcWpfUtility.SetBindControl(this.txtPass, PasswordBoxCustom.SecureTextProperty, "Password", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(this.txtPass, PasswordBoxCustom.InputLimitExProperty, "InputLimitPassword");
            AcWpfUtility.SetBindControl(this.txtPass, PasswordBoxCustom.HintProperty, "WordModel.Password");
            AcWpfUtility.SetBindControl(this.txtPass, FrameworkElement.MarginProperty, "Margin_txtPass");
            AcWpfUtility.SetBindControl(this.chkVisiblePasswd, CheckBoxCustom.DispTextProperty, "WordModel.VisiblePasswd");
            AcWpfUtility.SetBindControl(this.chkVisiblePasswd, FrameworkElement.MarginProperty, "Margin_chkVisiblePasswd");
            // Toggling this box writes UseAgainCheck, whose setter recomputes
            // VisibleUseAgainConfirm, which the visibility binding below applies to the
            // confirmation text.
            AcWpfUtility.SetBindControl(this.chkUseAgain, System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "UseAgainCheck", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.chkUseAgain, CheckBoxCustom.DispTextProperty, "WordModel.UseAgain");
            AcWpfUtility.SetBindControl(this.chkUseAgain, FrameworkElement.MarginProperty, "Margin_chkUseAgain");
            AcWpfUtility.SetBindControl(this.txtUseAgainConfirm, TextBlock.TextProperty, "WordModel.UseAgainConfirm");
            AcWpfUtility.SetBindControl(this.txtUseAgainConfirm, FrameworkElement.MarginProperty, "Margin_txtUseAgainConfirm");
            AcWpfUtility.SetBindControl(this.txtUseAgainConfirm, VisibilityProperty, "VisibleUseAgainConfirm");
            AcWpfUtility.SetBindControl(this.btnStart, System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "StartCommand");
            AcWpfUtility.SetBindControl(this.btnStart, IsEnabledProperty, "IsEnableStartBtn");
            AcWpfUtility.SetBindControl(this.btnStart, ContentControl.ContentProperty, "WordModel.Start");
            AcWpfUtility.SetBindControl(this.btnStart, WidthProperty, "ButtonWidth");
            AcWpfUtility.SetBindControl(this.btnStart, ToolTipProperty, "WordModel.StartTooltip");
            AcWpfUtility.SetBindControl(this.btnStart, FrameworkElement.MarginProperty, "Margin_btnStart");
        }

        private void chkVisiblePasswd_Checked(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate (null) state falls into the else
            // branch and keeps the password masked.
            if (chkVisiblePasswd.IsChecked == true)
            {
                txtPass.IsMasked = false;
            }
            else
            {
                txtPass.IsMasked = true;
            }
        }
    }

    public class ExtSoftLoginWindowViewModel : ViewModelBase
    {
        public DelegateCommand StartCommand { get; private set; }

        ExtSoftLoginWindowViewModel.WordModel_ExtSoftLoginWindowView _wordModel;
        public ExtSoftLoginWindowViewModel.WordModel_ExtSoftLoginWindowView WordModel
        {
            set { _wordModel = value; }
            get { return _wordModel; }
        }
        /// <summary>
        /// Holds display strings fetched by numeric word IDs. Its properties raise no change
        /// notifications, so the outer SetWord raises one for the whole WordModel after refilling
        /// them.
        /// </summary>
        public class WordModel_ExtSoftLoginWindowView
        {
            public string TopText { get; set; }
            public string RegID { get; set; }
            public string Password { get; set; }
            public string VisiblePasswd { get; set; }
            public string UseAgain { get; set; }
            public string UseAgainConfirm { get; set; }
            public string Start { get; set; }
            public string StartTooltip { get; set; }

            public void SetWord()
            {
                this.TopText = AcCommon.SharedInstance.Wording.GetWord(13600425);
                this.RegID = AcCommon.SharedInstance.Wording.GetWord(13600422);
                this.Password = AcCommon.SharedInstance.Wording.GetWord(11130002);
                this.VisiblePasswd = AcCommon.SharedInstance.Wording.GetWord(13020001);
                this.UseAgain = AcCommon.SharedInstance.Wording.GetWord(13020004);
                this.UseAgainConfirm = AcCommon.SharedInstance.Wording.GetWord(13600423);
                this.Start = AcCommon.SharedInstance.Wording.GetWord(11140005);
                this.StartTooltip = AcCommon.SharedInstance.Wording.GetWord(13600424);
            }
        }
        /// <summary>
        /// The setter calls UpdateEnableStartButton, which reads both _regID and _password. This is
        /// why the assignment order in the constructor matters.
        /// </summary>
        private string _regID;
        public string RegID
        {
            get { return _regID; }
            set
            {
                _regID = value;
                RaisePropertyChanged("RegID");
                UpdateEnableStartButton();
            }
        }
        /// <summary>
        /// UpdateEnableStartButton uses SecureString.Length, so an empty but non-null SecureString
        /// counts as "no password".
        /// </summary>
        private SecureString _password;
        public SecureString Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged("Password");
                UpdateEnableStartButton();
            }
        }
        /// <summary>
        /// Neither input limit setter raises a change notification, so a value assigned after the
        /// view has bound is not pushed to the text box.
        /// </summary>
        private InputLimitSettings _inputLimitUserName;
        public InputLimitSettings InputLimitUserName
        {
            set { _inputLimitUserName = value; }
            get { return _inputLimitUserName; }
        }
        private InputLimitSettings _inputLimitPassword;
        public InputLimitSettings InputLimitPassword
        {
            set { _inputLimitPassword = value; }
            get { return _inputLimitPassword; }
        }
        public bool _dispPasswdChecked = false;
        public bool DispPasswdChecked
        {
            get { return _dispPasswdChecked; }
            set
            {
                _dispPasswdChecked = value;
                RaisePropertyChanged("DispPasswdChecked");
            }
        }
        /// <summary>
        /// The setter always calls UpdateVisibleConfirm, so the note's visibility follows this flag
        /// whatever path sets it: binding, constructor or SetItemData.
        /// </summary>
        private bool _useAgainCheck = false;
        public bool UseAgainCheck
        {
            get { return _useAgainCheck; }
            set
            {
                _useAgainCheck = value;
                RaisePropertyChanged("UseAgainCheck");
                UpdateVisibleConfirm();
            }
        }
        /// <summary>
        /// The default enum value is Visibility.Visible. The note only starts collapsed because the
        /// constructor assigns UseAgainCheck = false, which routes through UpdateVisibleConfirm.
        /// </summary>
        private Visibility _visibleUseAgainConfirm;
        public Visibility VisibleUseAgainConfirm
        {
            get { return _visibleUseAgainConfirm; }
            set
            {
                _visibleUseAgainConfirm = value;
                RaisePropertyChanged("VisibleUseAgainConfirm");
            }
        }
        private bool _isEnableStartBtn;
        public bool IsEnableStartBtn
        {
            get { return _isEnableStartBtn; }
            set
            {
                _isEnableStartBtn = value;
                RaisePropertyChanged("IsEnableStartBtn");
            }
        }
        /// <summary>
        /// These margins are plain auto-properties without notifications. The bound controls only
        /// see the values present when their bindings first read them.
        /// </summary>
        public Thickness Margin_pnlBase { get; set; }
        public Thickness Margin_topText { get; set; }
        public Thickness Margin_cdAuth { get; set; }
        public Thickness Margin_txtRegID { get; set; }
        public Thickness Margin_txtPass { get; set; }
        public Thickness Margin_chkVisiblePasswd { get; set; }
        public Thickness Margin_chkUseAgain { get; set; }
        public Thickness Margin_txtUseAgainConfirm { get; set; }
        public Thickness Margin_btnStart { get; set; }

        public ExtSoftLoginWindowViewModel(int ViewWidth, int ViewHeight,
                                           double pnlBaseWidth, double pnlBaseHeight)
        {
            // WordModel must exist before SetWord runs, because SetWord dereferences it.
            StartCommand = new DelegateCommand(StartCommandProcess);
            WordModel = new ExtSoftLoginWindowViewModel.WordModel_ExtSoftLoginWindowView();
            SetWord();

            SetMargin(pnlBaseWidth, pnlBaseHeight);

            base.SetViewWidth(ViewWidth);
            base.SetViewHeight(ViewHeight);
            // RegID is set while _password is still null. UpdateEnableStartButton sees
            // _regID.Length == 0, and && short-circuits before _password is read.
            this.RegID = String.Empty;
            this.InputLimitUserName = Utility.CreateInputLimit((int)InputLimitSet.CTRL.USER_NAME, null);
            // Once this runs, both fields are non-null, and both lengths of 0 leave the start
            // button disabled.
            this.Password = new SecureString();
            this.InputLimitPassword = Utility.CreateInputLimit((int)InputLimitSet.CTRL.PASSWORD, null);
            this.UseAgainCheck = false;
            this.IsEnableStartBtn = false;
        }

        /// <summary>
        /// Entries are applied through the property setters, so the enabled state and confirmation
        /// visibility refresh too. Unknown item IDs are ignored, and a later duplicate ID
        /// overwrites an earlier one. The casts are direct, so a Value of the wrong type throws.
        /// </summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            foreach (var item in itemDataList)
            {
                switch (item.ItemID)
                {
                    case (int)ViewItemDataID.REG_ID:
                        this.RegID = (string)item.Value;
                        break;
                    case (int)ViewItemDataID.PASSWORD:
                        this.Password = (SecureString)item.Value;
                        break;
                    case (int)ViewItemDataID.USE_AGAIN_CHK:
                        this.UseAgainCheck = (bool)item.Value;
                        break;
                }
            }
        }
        /// <summary>
        /// Always returns exactly three entries, in the order REG_ID, PASSWORD, USE_AGAIN_CHK,
        /// matching the IDs that SetItemData accepts.
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            List<ViewItemData> listItem = new List<ViewItemData>();
            ViewItemData item;

            item = new ViewItemData();
            item.ItemID = (int)ViewItemDataID.REG_ID;
            item.Value = this.RegID;
            listItem.Add(item);

            item = new ViewItemData();
            item.ItemID = (int)ViewItemDataID.PASSWORD;
            item.Value = this.Password;
            listItem.Add(item);

            item = new ViewItemData();
            item.ItemID = (int)ViewItemDataID.USE_AGAIN_CHK;
            item.Value = this.UseAgainCheck;
            listItem.Add(item);

            return listItem;
        }
        /// <summary>
        /// Raising "WordModel" makes every binding whose path starts with WordModel re-read its
        /// text.
        /// </summary>
        public override void SetWord()
        {
            WordModel.SetWord();
            this.RaisePropertyChanged("WordModel");
        }

        /// <summary>
        /// The base panel gets equal left and right insets from pnlBaseWidth and a bottom inset of
        /// pnlBaseHeight. For example, SetMargin(40, 20) gives Thickness(40, Margin12pxH, 40, 20).
        /// </summary>
        public void SetMargin(double pnlBaseWidth, double pnlBaseHeight)
        {
            Margin_pnlBase = new Thickness(pnlBaseWidth, Margin12pxH, pnlBaseWidth, pnlBaseHeight);
            Margin_topText = new Thickness(0, 0, 0, 0);
            Margin_cdAuth = new Thickness(0, Margin20pxH, 0, Margin10pxH);
            Margin_txtRegID = new Thickness(Margin15pxW, Margin13pxH, Margin15pxW, Margin10pxH);
            Margin_txtPass = new Thickness(Margin15pxW, 0, Margin15pxW, Margin12pxH);
            Margin_chkVisiblePasswd = new Thickness(0, 0, 0, Margin8pxH);
            Margin_chkUseAgain = new Thickness(0, 0, 0, Margin8pxH);
            Margin_txtUseAgainConfirm = new Thickness(Margin15pxW, 0, 0, Margin8pxH);
            Margin_btnStart = new Thickness(0, 0, 0, Margin8pxH);
        }
        /// <summary>
        /// Checked shows the note; unchecked collapses it, so it takes no layout space.
        /// </summary>
        private void UpdateVisibleConfirm()
        {
            if (UseAgainCheck)
            {
                VisibleUseAgainConfirm = Visibility.Visible;
            }
            else
            {
                VisibleUseAgainConfirm = Visibility.Collapsed;
            }
        }
        private void UpdateEnableStartButton()
        {
            // Example: RegID "abc" with an empty password gives false. Typing one character into
            // the password fires the Password setter, which re-evaluates this and gives true.
            if (_regID.Length > 0 && _password.Length > 0)
            {
                IsEnableStartBtn = true;
            }
            else
            {
                IsEnableStartBtn = false;
            }
        }

        /// <summary>
        /// Protected virtual, so a subclass can change what Start does. By default it only calls
        /// the base OK command.
        /// </summary>
        protected virtual void StartCommandProcess()
        {
            base.ExecutOKCommand();
        }
    }
}
