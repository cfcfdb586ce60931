/*
 * Builds a certificate-management page whose code-behind mostly connects named controls to a
 * view-model and keeps the two login password boxes in step. The constructor loads the markup,
 * then calls AcWpfUtility.SetBindControl for each control property it wires, passing a property
 * path, a binding mode and an update trigger. OneWay paths carry wording, layout and visibility
 * from the view-model, and TwoWay paths carry typed text, radio choices and combo selections back.
 * Several key-request fields and both stepper bars take App.Controller.CertManagementVM as their
 * DataContext directly, and that view-model also receives the stepper control itself. Two handlers
 * stay local: the show-password check box switches masking on both login password boxes, and an
 * edit to the password clears its confirmation.
 */
using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using MaterialDesignExtensions.Controls;
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// CertManagementView.xaml の相互作用ロジック
    /// </summary>
    public partial class CertManagementView : UserControl
    {

        /// <summary>
        /// Wires every control on the certificate page to its view-model property by path. The
        /// paths name view-model members, so renaming one on the view-model side leaves that
        /// control unbound without a compile error.
        /// </summary>
        public CertManagementView()
        {
            // This must run first, because the named controls used below do not exist until the
            // markup is loaded.
            InitializeComponent();


            // Layout values such as margins, sizes and font sizes come from the view-model as
            // bindable properties rather than from fixed values in the markup. Spacing changes
            // therefore belong in the view-model.
            AcWpfUtility.SetBindControl(pnlBaseLayer, UserControl.MarginProperty, "Margin_PnlBaseLayer", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // The path WordModel.IEEE8021x is resolved in two steps: first WordModel on the
            // view-model, then IEEE8021x on that object. All page wording travels this way. If the
            // view-model swaps its WordModel object, the labels follow only when that change is
            // announced through property-change notification.
            AcWpfUtility.SetBindControl(lblIEEE8021x, TextBlock.TextProperty, "WordModel.IEEE8021x", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // Focus is pushed from the view-model to this radio button; its checked state binds
            // TwoWay to SelectIEEE8021x, which switches the page. The operation radio buttons below
            // bind the same way to the Select* property whose setter stores the id Start raises.
            AcWpfUtility.SetBindControl(rbIEEE8021x, FocusExtension.IsFocusedProperty, "IsFocus", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // UserControl.MarginProperty is FrameworkElement.MarginProperty reached through a
            // derived class, so it works on a radio button, panel or text block alike.
            // UserControl.VisibilityProperty and UserControl.IsEnabledProperty below work the same
            // way, as UIElement properties usable on any element.
            AcWpfUtility.SetBindControl(rbIEEE8021x, UserControl.MarginProperty, "Margin_RadioButton", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // IsChecked is a nullable bool whose default update trigger is PropertyChanged, so a
            // click reaches SelectIEEE8021x at once. If WPF unchecks this button because another
            // radio button in its group was checked, the TwoWay binding writes false back to
            // SelectIEEE8021x as well.
            AcWpfUtility.SetBindControl(rbIEEE8021x, RadioButton.IsCheckedProperty, "SelectIEEE8021x", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // VisibleIEEE8021x must yield a Visibility value, or one WPF can convert to it.
            // Collapsed removes the panel from the layout while Hidden keeps its space empty, so
            // the choice decides whether the content below moves up.
            AcWpfUtility.SetBindControl(pnlIEEE8021x, UserControl.VisibilityProperty, "VisibleIEEE8021x", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);


            // The CA-certificate label reads the Https wording. txtHttps further down reads the
            // same WordModel.Https entry, so one wording change alters both.
            AcWpfUtility.SetBindControl(lblCaCert, TextBlock.TextProperty, "WordModel.Https", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(rbCaCert, UserControl.MarginProperty, "Margin_RadioButton", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // Checking this button only writes SelectCaCert; the panel below appears through a
            // separate property, VisibleCaCert. Any link between the two has to be made by the
            // view-model, not by this view.
            AcWpfUtility.SetBindControl(rbCaCert, RadioButton.IsCheckedProperty, "SelectCaCert", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(pnlCaCert, UserControl.VisibilityProperty, "VisibleCaCert", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);


            // The password boxes start masked, so the check box has to start unchecked to match
            // the masked state.
            chkVisiblePasswd.IsChecked = false;
            // Checked and Unchecked share one handler, which reads the current IsChecked value
            // instead of relying on which event fired.
            chkVisiblePasswd.Checked += new RoutedEventHandler(chkVisiblePasswd_Checked);
            // Both subscriptions come after IsChecked is set to false, so that assignment calls no
            // handler. The password boxes therefore keep the masking the markup gave them until
            // the user first toggles the check box.
            chkVisiblePasswd.Unchecked += new RoutedEventHandler(chkVisiblePasswd_Checked);
            // When the password text changes, passwd_Changed may clear the confirmation box, so a
            // stale confirmation cannot stay paired with a new password.
            txtPassword.TextChanged = new TextChangedEventHandler(passwd_Changed);

            // This label has a margin property of its own, Margin_lblAuthLAN, so its spacing can
            // be tuned without moving the controls that share Margin_control.
            AcWpfUtility.SetBindControl(lblAuthLAN, TextBlock.TextProperty, "WordModel.AuthLANSwitch", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(lblAuthLAN, UserControl.MarginProperty, "Margin_lblAuthLAN", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // Only this card reads Margin_Card. The install, secret and download cards and the
            // login area read Margin_CardArea instead, so the two groups can be spaced
            // differently.
            AcWpfUtility.SetBindControl(pnlIEEE8021xCard, UserControl.MarginProperty, "Margin_Card", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // The item list binds before the selected ID, so the selected ID can be matched
            // against items that already exist. The selection is TwoWay, so the user's choice
            // flows back into the view-model.
            AcWpfUtility.SetBindControl(cmbIEEE8021x, ComboBoxCustom.ItemListProperty, "IEEE8021xItem", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // HintAssist.Hint is the Material Design attached property that shows placeholder or
            // floating label text inside the field. This combo reuses the IEEE8021x wording that
            // lblIEEE8021x shows.
            AcWpfUtility.SetBindControl(cmbIEEE8021x, HintAssist.HintProperty, "WordModel.IEEE8021x", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbIEEE8021x, ComboBoxCustom.SelectedIDProperty, "SelectIEEE8021xId", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // TextBoxCustom.FontSizeProperty reads the shared FontSize value, the same one the
            // text boxes, combos, option texts and stepper bars read, so one view-model value
            // scales them together.
            AcWpfUtility.SetBindControl(cmbIEEE8021x, TextBoxCustom.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
           
            // Margin_control is the common spacing for the input fields, combos, folder buttons
            // and key-request fields, so changing that one value moves all of them together.
            AcWpfUtility.SetBindControl(cmbIEEE8021x, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // PropertyChanged pushes each keystroke to the view-model at once, instead of waiting
            // for focus to leave. Anything in the view-model that depends on the user name can
            // then react while the user types.
            AcWpfUtility.SetBindControl(txtUserName, TextBox.TextProperty, "UserName", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            // The input limit is read from InputLimitUserName and set in the view-model rather
            // than here. The host number and the key-request fields each have their own InputLimit
            // property in the same way.
            AcWpfUtility.SetBindControl(txtUserName, TextBoxCustom.InputLimitProperty, "InputLimitUserName", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtUserName, HintAssist.HintProperty, "WordModel.UserName", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtUserName, TextBoxCustom.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtUserName, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // The user name, password, EAP method and show-password check box all share
            // IeeeInfoEnabled, so they are switched on and off together.
            AcWpfUtility.SetBindControl(txtUserName, UserControl.IsEnabledProperty, "IeeeInfoEnabled", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // The password travels through SecureText rather than plain Text, in both directions.
            AcWpfUtility.SetBindControl(txtPassword, PasswordBoxCustom.SecureTextProperty, "Password", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // The password, confirmation and secret-file password boxes all share the
            // InputLimitPassword limit.
            AcWpfUtility.SetBindControl(txtPassword, PasswordBoxCustom.InputLimitExProperty, "InputLimitPassword", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // Password boxes take their hint through PasswordBoxCustom.HintProperty, not through
            // HintAssist.Hint as the text boxes and combos do. A hint for them has to be bound
            // through that property.
            AcWpfUtility.SetBindControl(txtPassword, PasswordBoxCustom.HintProperty, "WordModel.Password", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // Font size goes through FontSizeExProperty and PasswordBoxFontSize, a value separate
            // from FontSize. The password boxes can therefore be sized apart from the plain text
            // fields.
            AcWpfUtility.SetBindControl(txtPassword, PasswordBoxCustom.FontSizeExProperty, "PasswordBoxFontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtPassword, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtPassword, UserControl.IsEnabledProperty, "IeeeInfoEnabled", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // The confirmation reaches the view-model as its own property, RePassword. This view
            // never compares it with Password, so any check that the two agree has to be made in
            // the view-model; this view only clears the confirmation after a password edit.
            AcWpfUtility.SetBindControl(txtRePassword, PasswordBoxCustom.SecureTextProperty, "RePassword", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtRePassword, PasswordBoxCustom.InputLimitExProperty, "InputLimitPassword", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtRePassword, PasswordBoxCustom.HintProperty, "WordModel.RePassword", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtRePassword, PasswordBoxCustom.FontSizeExProperty, "PasswordBoxFontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // The confirmation box has its own enable flag, IsEnableRePassword, instead of
            // IeeeInfoEnabled. It can therefore stay disabled while the other login fields are
            // enabled.
            AcWpfUtility.SetBindControl(txtRePassword, UserControl.IsEnabledProperty, "IsEnableRePassword", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtRePassword, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // The caption of the show-password check box is supplied through the custom
            // DispTextProperty and read from WordModel.VisiblePasswd.
            AcWpfUtility.SetBindControl(chkVisiblePasswd, CheckBoxCustom.DispTextProperty, "WordModel.VisiblePasswd", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(chkVisiblePasswd, UserControl.MarginProperty, "Margin_chkVisiblePasswd", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // When IeeeInfoEnabled is false the check box is disabled, so the user cannot toggle
            // masking. Both password boxes keep the masking they had when the fields were switched
            // off.
            AcWpfUtility.SetBindControl(chkVisiblePasswd, UserControl.IsEnabledProperty, "IeeeInfoEnabled", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // As with cmbIEEE8021x, the EAP item list is bound ahead of SelectEAPMethodsId, so the
            // selected ID meets a list that is already in place.
            AcWpfUtility.SetBindControl(cmbEAPMethods, ComboBoxCustom.ItemListProperty, "EAPMethodsItem", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbEAPMethods, HintAssist.HintProperty, "WordModel.EAPMethods", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // SelectEAPMethodsId binds TwoWay. Picking a method writes its ID to the view-model,
            // and an ID set by the view-model moves the combo's selection.
            AcWpfUtility.SetBindControl(cmbEAPMethods, ComboBoxCustom.SelectedIDProperty, "SelectEAPMethodsId", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbEAPMethods, TextBoxCustom.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbEAPMethods, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbEAPMethods, UserControl.IsEnabledProperty, "IeeeInfoEnabled", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(lblSelectCertCA, TextBlock.TextProperty, "WordModel.SelectCaCertFile", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // Like lblAuthLAN, this label has its own margin property, Margin_lblSelectCertCA,
            // separate from the shared control spacing.
            AcWpfUtility.SetBindControl(lblSelectCertCA, UserControl.MarginProperty, "Margin_lblSelectCertCA", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // Each file picker has its own path property: CertSelectFilePath,
            // CertSelectFilePathInstall, CertSelectFilePathSecret and CertSelectFilePathDown. The
            // four selections are therefore kept apart.
            AcWpfUtility.SetBindControl(txtSelectCaCertFile, TextBox.TextProperty, "CertSelectFilePath", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // The four file path boxes (CA file, install, secret and download) show the same
            // CaCertificate hint. txtCertificate further down reads this wording as its text.
            AcWpfUtility.SetBindControl(txtSelectCaCertFile, HintAssist.HintProperty, "WordModel.CaCertificate", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtSelectCaCertFile, TextBoxCustom.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtSelectCaCertFile, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // All four folder buttons bind the same FileSelectCommand. The command itself has to
            // tell which path property a chosen file belongs to.
            AcWpfUtility.SetBindControl(btnSelectFile, Button.CommandProperty, "FileSelectCommand", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // Button.ToolTipProperty is FrameworkElement.ToolTipProperty, and a string bound to it
            // is shown as the tooltip text. All four folder buttons read WordModel.OpenFile for
            // it.
            AcWpfUtility.SetBindControl(btnSelectFile, Button.ToolTipProperty, "WordModel.OpenFile", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // Width and Height both read FileIconSize, so the folder button stays square. For
            // example, a FileIconSize of 24 gives a button 24 by 24 units. The other three folder
            // buttons use the same pair.
            AcWpfUtility.SetBindControl(btnSelectFile, Button.WidthProperty, "FileIconSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelectFile, Button.HeightProperty, "FileIconSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelectFile, Button.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(btnStart, Button.ContentProperty, "WordModel.Start", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // The start button's enabled state, command and tooltip all come from the view-model.
            // Whether a start is allowed is decided there, not in this view.
            AcWpfUtility.SetBindControl(btnStart, Button.IsEnabledProperty, "IsEnableStartBtn", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnStart, Button.WidthProperty, "ButtonWidth", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // A Button with a Command is also disabled while that command's CanExecute returns
            // false. Combined with the IsEnableStartBtn binding, the start button is usable only
            // when both allow it.
            AcWpfUtility.SetBindControl(btnStart, Button.CommandProperty, "StartCommand", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // WPF shows no tooltip on a disabled control unless ToolTipService.ShowOnDisabled is
            // set. BtnStartTooltip may therefore not appear while IsEnableStartBtn is false.
            AcWpfUtility.SetBindControl(btnStart, Button.ToolTipProperty, "BtnStartTooltip", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtSelectCaCertFileInstall, HintAssist.HintProperty, "WordModel.CaCertificate", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // With UpdateSourceTrigger.Default, TextBox.Text updates its source on LostFocus, so a
            // path typed by hand reaches CertSelectFilePathInstall only when focus leaves the box.
            // A path the view-model sets still shows at once through the TwoWay binding.
            AcWpfUtility.SetBindControl(txtSelectCaCertFileInstall, TextBox.TextProperty, "CertSelectFilePathInstall", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtSelectCaCertFileInstall, TextBoxCustom.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtSelectCaCertFileInstall, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtHostNo, HintAssist.HintProperty, "WordModel.HostNo", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // The host number updates on each keystroke and has its own input limit,
            // InputLimitCertificatHostNo.
            AcWpfUtility.SetBindControl(txtHostNo, TextBox.TextProperty, "CertificatHostNo", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(txtHostNo, TextBoxCustom.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtHostNo, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // InputLimitCertificatHostNo sets this box's input limit, separate from the user name
            // and key-request limits.
            AcWpfUtility.SetBindControl(txtHostNo, TextBoxCustom.InputLimitProperty, "InputLimitCertificatHostNo", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtSelectCaCertFileSecret, HintAssist.HintProperty, "WordModel.CaCertificate", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // CertSelectFilePathSecret binds TwoWay with the default trigger, so a typed path is
            // written when focus leaves the box, as with the other path boxes.
            AcWpfUtility.SetBindControl(txtSelectCaCertFileSecret, TextBox.TextProperty, "CertSelectFilePathSecret", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtSelectCaCertFileSecret, TextBoxCustom.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtSelectCaCertFileSecret, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // This group binds the hint last, while the other path boxes bind it first. The order
            // makes no difference, because each call targets a different property of the box.
            AcWpfUtility.SetBindControl(txtSelectCaCertFileDown, TextBox.TextProperty, "CertSelectFilePathDown", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtSelectCaCertFileDown, TextBoxCustom.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtSelectCaCertFileDown, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtSelectCaCertFileDown, HintAssist.HintProperty, "WordModel.CaCertificate", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // The install, secret and download cards and the login area all share the
            // Margin_CardArea margin.
            AcWpfUtility.SetBindControl(CardAreaInsall, UserControl.MarginProperty, "Margin_CardArea", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(CardAreaInsallByIeeeSecret, UserControl.MarginProperty, "Margin_CardArea", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(CardAreaInsallByIeeeDown, UserControl.MarginProperty, "Margin_CardArea", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // CardAreaInsallByIeee, the card for rbCsrByIeee, gets a visibility binding below but
            // no margin binding here, unlike the four areas bound to Margin_CardArea.
            AcWpfUtility.SetBindControl(AreaIeee, UserControl.MarginProperty, "Margin_CardArea", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // All operation radio buttons share Margin_RadioButtonCrt; each option's card or
            // area shows only while that option is selected.
            AcWpfUtility.SetBindControl(rbCsrByIeee, UserControl.MarginProperty, "Margin_RadioButtonCrt", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(rbCrtByIeeeSecret, UserControl.MarginProperty, "Margin_RadioButtonCrt", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(rbIeeeDown, UserControl.MarginProperty, "Margin_RadioButtonCrt", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(rbIeee, UserControl.MarginProperty, "Margin_RadioButtonCrt", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(rbCrt, UserControl.MarginProperty, "Margin_RadioButtonCrt", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(rbCsr, UserControl.MarginProperty, "Margin_RadioButtonCrt", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(rbInstall, UserControl.MarginProperty, "Margin_RadioButtonCrt", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // rbCsrByIeee writes SelectCaInstallByIeee, and its card, CardAreaInsallByIeee,
            // follows AreaInsatallVisbility below. Button and card names differ, so follow the
            // property names when tracing an option.
            AcWpfUtility.SetBindControl(rbCsrByIeee, RadioButton.IsCheckedProperty, "SelectCaInstallByIeee", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // rbCrtByIeeeSecret writes SelectSecretCreatByIeee, and its card,
            // CardAreaInsallByIeeeSecret, follows AreaSecretVisbility.
            AcWpfUtility.SetBindControl(rbCrtByIeeeSecret, RadioButton.IsCheckedProperty, "SelectSecretCreatByIeee", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // rbIeeeDown writes SelectIeeeDown, and CardAreaInsallByIeeeDown follows
            // AreaDownVisbility.
            AcWpfUtility.SetBindControl(rbIeeeDown, RadioButton.IsCheckedProperty, "SelectIeeeDown", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // rbIeee writes SelectIeee, and the login area AreaIeee follows AreaIeeeVisbility.
            AcWpfUtility.SetBindControl(rbIeee, RadioButton.IsCheckedProperty, "SelectIeee", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // rbCrt writes SelectCrtKeyCreat. None of the visibility bindings here is paired with
            // this option.
            AcWpfUtility.SetBindControl(rbCrt, RadioButton.IsCheckedProperty, "SelectCrtKeyCreat", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // rbInstall writes SelectCaInstall, and CardAreaInsall follows
            // AreaInsatallCaVisbility. That property is distinct from AreaInsatallVisbility, which
            // serves the card of rbCsrByIeee.
            AcWpfUtility.SetBindControl(rbInstall, RadioButton.IsCheckedProperty, "SelectCaInstall", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // rbDel writes SelectDel, and CardAreaDel follows AreaDelVisibility. rbDel's margin is
            // bound further down, apart from the other radio buttons.
            AcWpfUtility.SetBindControl(rbDel, RadioButton.IsCheckedProperty, "SelectDel", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // rbCsr writes SelectCsrKeyConfirm, and txtConfirmationMsg follows AreaCsrVisibility.
            AcWpfUtility.SetBindControl(rbCsr, RadioButton.IsCheckedProperty, "SelectCsrKeyConfirm", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // rbHttps writes SelectHttps, and the HTTPS inputs below follow AreaHttpsVisibility.
            AcWpfUtility.SetBindControl(rbHttps, RadioButton.IsCheckedProperty, "SelectHttps", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(CardAreaInsallByIeee, UserControl.VisibilityProperty, "AreaInsatallVisbility", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(CardAreaInsallByIeeeSecret, UserControl.VisibilityProperty, "AreaSecretVisbility", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(CardAreaInsallByIeeeDown, UserControl.VisibilityProperty, "AreaDownVisbility", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(AreaIeee, UserControl.VisibilityProperty, "AreaIeeeVisbility", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // Hiding the tab control through CertificateVisibility hides every element inside it,
            // whatever their own visibility properties say, because WPF does not render the
            // children of a collapsed or hidden parent.
            AcWpfUtility.SetBindControl(TabControl, UserControl.VisibilityProperty, "CertificateVisibility", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(CardAreaInsall, UserControl.VisibilityProperty, "AreaInsatallCaVisbility", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(CardAreaDel, UserControl.VisibilityProperty, "AreaDelVisibility", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtConfirmationMsg, UserControl.VisibilityProperty, "AreaCsrVisibility", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // One shared property keeps the connection method, certificate type and host number
            // inputs visible or hidden together. Showing one of them alone would need a separate
            // property for it.
            AcWpfUtility.SetBindControl(cmbHttps, UserControl.VisibilityProperty, "AreaHttpsVisibility", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbCaCertificate, UserControl.VisibilityProperty, "AreaHttpsVisibility", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtHostNo, UserControl.VisibilityProperty, "AreaHttpsVisibility", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // The start button's visibility is a separate property from IsEnableStartBtn. It can
            // therefore be visible but disabled, or hidden whether or not a start is allowed.
            AcWpfUtility.SetBindControl(btnStart, UserControl.VisibilityProperty, "SetButtonVisibility", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // Margin_TextBox spaces the option description texts: txtCsrByIeee, txtCrtByIeee,
            // txtIeeeDown, txtIeee, txtCrt and txtInsatll here, and txtDel, txtConfirmation and
            // txtHttpsSet further down.
            AcWpfUtility.SetBindControl(txtCsrByIeee, UserControl.MarginProperty, "Margin_TextBox", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // TextBlock.FontSizeProperty is the same dependency property object as
            // Control.FontSizeProperty, since both are owners of TextElement.FontSizeProperty. The
            // key-request text boxes below can use it too.
            AcWpfUtility.SetBindControl(txtCsrByIeee, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // This text uses the WordModel.Install wording.
            AcWpfUtility.SetBindControl(txtCsrByIeee, TextBlock.TextProperty, "WordModel.Install", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
           
            AcWpfUtility.SetBindControl(txtCrtByIeee, UserControl.MarginProperty, "Margin_TextBox", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtCrtByIeee, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtCrtByIeee, TextBlock.TextProperty, "WordModel.IeeeSecret", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtIeeeDown, UserControl.MarginProperty, "Margin_TextBox", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtIeeeDown, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtIeeeDown, TextBlock.TextProperty, "WordModel.IeeeDown", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtIeee, UserControl.MarginProperty, "Margin_TextBox", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtIeee, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtIeee, TextBlock.TextProperty, "WordModel.Ieee", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtCrt, UserControl.MarginProperty, "Margin_TextBox", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtCrt, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // txtCrt's text is bound again further down, to WordModel.Creat.
            AcWpfUtility.SetBindControl(txtCrt, TextBlock.TextProperty, "WordModel.Crt", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtInsatll, UserControl.MarginProperty, "Margin_TextBox", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtInsatll, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // txtInsatll's text is bound again further down, to WordModel.CaInstall.
            AcWpfUtility.SetBindControl(txtInsatll, TextBlock.TextProperty, "WordModel.Install", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // btnSelectFileInsatll repeats btnSelectFile's command, tooltip, size and margin
            // bindings, and the secret and download folder buttons repeat the same five.
            AcWpfUtility.SetBindControl(btnSelectFileInsatll, Button.CommandProperty, "FileSelectCommand", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelectFileInsatll, Button.ToolTipProperty, "WordModel.OpenFile", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelectFileInsatll, Button.WidthProperty, "FileIconSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelectFileInsatll, Button.HeightProperty, "FileIconSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelectFileInsatll, Button.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(btnSelectFileSecret, Button.CommandProperty, "FileSelectCommand", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelectFileSecret, Button.ToolTipProperty, "WordModel.OpenFile", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelectFileSecret, Button.WidthProperty, "FileIconSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelectFileSecret, Button.HeightProperty, "FileIconSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelectFileSecret, Button.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);


            AcWpfUtility.SetBindControl(btnSelectFileDown, Button.CommandProperty, "FileSelectCommand", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelectFileDown, Button.ToolTipProperty, "WordModel.OpenFile", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelectFileDown, Button.WidthProperty, "FileIconSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelectFileDown, Button.HeightProperty, "FileIconSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(btnSelectFileDown, Button.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // HttpsItem supplies the connection-method items and is bound before
            // SelectHttpsItemId, as with the other combos.
            AcWpfUtility.SetBindControl(cmbHttps, ComboBoxCustom.ItemListProperty, "HttpsItem", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // cmbHttps's hint, font size and margin are bound again further down, with the same
            // paths.
            AcWpfUtility.SetBindControl(cmbHttps, HintAssist.HintProperty, "WordModel.ConnectionMethod", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbHttps, ComboBoxCustom.SelectedIDProperty, "SelectHttpsItemId", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbHttps, TextBoxCustom.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbHttps, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);


            // cmbCaCertificate takes its items from CertificateTypeItem and writes its TwoWay
            // selection to CertificateTypeItemId.
            AcWpfUtility.SetBindControl(cmbCaCertificate, ComboBoxCustom.ItemListProperty, "CertificateTypeItem", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbCaCertificate, HintAssist.HintProperty, "WordModel.CertificateType", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // cmbCaCertificate's hint is bound again further down, to
            // WordModel.CertificateSelection instead of WordModel.CertificateType.
            AcWpfUtility.SetBindControl(cmbCaCertificate, ComboBoxCustom.SelectedIDProperty, "CertificateTypeItemId", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // This font size and the margin after it are bound again further down with the same
            // paths.
            AcWpfUtility.SetBindControl(cmbCaCertificate, TextBoxCustom.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbCaCertificate, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // This control and the key-request fields below take App.Controller.CertManagementVM
            // as an explicit DataContext. Their bindings then resolve against that view-model even
            // inside the stepper's tab content, whatever DataContext they would otherwise inherit.
            cmbHostNm.DataContext = App.Controller.CertManagementVM;
            // The item list, hint, selection, font size and margin of cmbHostNm resolve against
            // the DataContext set just above, not against an inherited one.
            AcWpfUtility.SetBindControl(cmbHostNm, ComboBoxCustom.ItemListProperty, "HostNmItem", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbHostNm, HintAssist.HintProperty, "WordModel.HostNm", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // SelectHostNmItemId binds TwoWay, so choosing an entry writes its ID to the
            // view-model, and an ID set there moves the selection.
            AcWpfUtility.SetBindControl(cmbHostNm, ComboBoxCustom.SelectedIDProperty, "SelectHostNmItemId", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbHostNm, TextBoxCustom.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbHostNm, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);


            // The country, prefecture, city, organization and department fields update on every
            // keystroke. Each has its own input limit property.
            CountryNm.DataContext = App.Controller.CertManagementVM;
            // TextBox.TextProperty carries the value and binds TwoWay to CountryNm. The same
            // control's Text is also bound OneWay to WordModel.CountryNm below, so the two
            // bindings target the same property. The same pattern repeats for the other
            // key-request fields.
            AcWpfUtility.SetBindControl(CountryNm, TextBox.TextProperty, "CountryNm", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(CountryNm, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(CountryNm, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(CountryNm, TextBlock.TextProperty, "WordModel.CountryNm", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // Each key-request field has its own limit property, here InputLimitCountryNm, so the
            // limits can differ per field.
            AcWpfUtility.SetBindControl(CountryNm, TextBoxCustom.InputLimitProperty, "InputLimitCountryNm", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(CountryNm, HintAssist.HintProperty, "WordModel.CountryNm", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);


            // The DataContext gets the instance that App.Controller.CertManagementVM returns while
            // the constructor runs. If that property later returned another instance, these
            // controls would keep binding to the one read here.
            PrefecturesNm.DataContext = App.Controller.CertManagementVM;
            // With PropertyChanged, typing T and then o writes T and then To to PrefecturesNm, one
            // write per keystroke. A path box with the default trigger writes only once, when
            // focus leaves.
            AcWpfUtility.SetBindControl(PrefecturesNm, TextBox.TextProperty, "PrefecturesNm", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(PrefecturesNm, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(PrefecturesNm, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(PrefecturesNm, TextBlock.TextProperty, "WordModel.PrefecturesNm", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(PrefecturesNm, TextBoxCustom.InputLimitProperty, "InputLimitPrefecturesNm", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(PrefecturesNm, HintAssist.HintProperty, "WordModel.PrefecturesNm", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);


            CityNm.DataContext = App.Controller.CertManagementVM;
            AcWpfUtility.SetBindControl(CityNm, TextBox.TextProperty, "CityNm", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(CityNm, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(CityNm, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(CityNm, TextBlock.TextProperty, "WordModel.CityNm", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(CityNm, TextBoxCustom.InputLimitProperty, "InputLimitCityNm", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(CityNm, HintAssist.HintProperty, "WordModel.CityNm", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            OrganizationNm.DataContext = App.Controller.CertManagementVM;
            AcWpfUtility.SetBindControl(OrganizationNm, TextBox.TextProperty, "OrganizationNm", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(OrganizationNm, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(OrganizationNm, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(OrganizationNm, TextBlock.TextProperty, "WordModel.OrganizationNm", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(OrganizationNm, TextBoxCustom.InputLimitProperty, "InputLimitOrganizationNm", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(OrganizationNm, HintAssist.HintProperty, "WordModel.OrganizationNm", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            DepartmentNm.DataContext = App.Controller.CertManagementVM;
            AcWpfUtility.SetBindControl(DepartmentNm, TextBox.TextProperty, "DepartmentNm", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(DepartmentNm, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(DepartmentNm, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(DepartmentNm, TextBlock.TextProperty, "WordModel.DepartmentNm", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(DepartmentNm, TextBoxCustom.InputLimitProperty, "InputLimitDepartmentNm", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(DepartmentNm, HintAssist.HintProperty, "WordModel.DepartmentNm", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // The secret-file password has its own property, PasswordSecret, and no enable
            // binding. Its enabled state does not follow IeeeInfoEnabled.
            AcWpfUtility.SetBindControl(txtPasswordSecret, PasswordBoxCustom.SecureTextProperty, "PasswordSecret", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtPasswordSecret, PasswordBoxCustom.InputLimitExProperty, "InputLimitPassword", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // The hint wording, WordModel.PasswordSecret, differs from the login password's hint,
            // while the limit, size and margin follow the same properties.
            AcWpfUtility.SetBindControl(txtPasswordSecret, PasswordBoxCustom.HintProperty, "WordModel.PasswordSecret", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtPasswordSecret, PasswordBoxCustom.FontSizeExProperty, "PasswordBoxFontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtPasswordSecret, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);


            // The stepper bar's continue label comes from WordModel.Creat through the explicit
            // view-model context.
            steperNext1.DataContext = App.Controller.CertManagementVM;
            // The view-model gets a direct reference to the stepper control, and this happens
            // before the stepper's command binding. View-model code can then drive the stepper
            // itself, beyond what the bindings cover.
            App.Controller.CertManagementVM.Stepper = m_stepper;
            AcWpfUtility.SetBindControl(steperNext1, StepButtonBar.ContinueProperty, "WordModel.Creat", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // The stepper bar's font size reads the same FontSize value as the input fields.
            AcWpfUtility.SetBindControl(steperNext1, TextBoxCustom.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // steperNext2 also gets the explicit view-model context, so IsEnableCreat, its
            // continue label and its font size resolve against that instance.
            steperNext2.DataContext = App.Controller.CertManagementVM;
            // steperNext2's enabled state binds TwoWay on PropertyChanged. A change to IsEnabled
            // on the control is therefore written back to IsEnableCreat.
            AcWpfUtility.SetBindControl(steperNext2, UserControl.IsEnabledProperty, "IsEnableCreat", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            // Both stepper bars show WordModel.Creat as their continue label. Only steperNext2 has
            // an enabled binding.
            AcWpfUtility.SetBindControl(steperNext2, StepButtonBar.ContinueProperty, "WordModel.Creat", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(steperNext2, TextBoxCustom.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // The stepper's continue-navigation command binds TwoWay, so the stepper and
            // StepperContinueNavigationCommand can each replace the other's value.
            AcWpfUtility.SetBindControl(m_stepper, TabControlStepper.ContinueNavigationCommandProperty, "StepperContinueNavigationCommand", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // rbDel's margin is bound here, after the stepper, rather than next to the other radio
            // buttons, but it reads the same Margin_RadioButtonCrt.
            AcWpfUtility.SetBindControl(rbDel, UserControl.MarginProperty, "Margin_RadioButtonCrt", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtCertificate, TextBlock.TextProperty, "WordModel.CaCertificate", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(rbHttps, UserControl.MarginProperty, "Margin_RadioButtonCrt", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // This binds txtCrt's text again, this time to WordModel.Creat.
            AcWpfUtility.SetBindControl(txtCrt, TextBlock.TextProperty, "WordModel.Creat", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // The option panes pair a heading with a message: txtCaKeyCreat with txtCaKeyCreatMsg,
            // txtInsatll with txtInsatllMsg, txtDel with txtDelMsg and txtConfirmation with
            // txtConfirmationMsg.
            AcWpfUtility.SetBindControl(txtCaKeyCreat, TextBlock.TextProperty, "WordModel.CaKeyCreat", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtCaKeyCreatMsg, TextBlock.TextProperty, "WordModel.CaKeyCreatMsg", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtSigningRequestByCsr, TextBlock.TextProperty, "WordModel.SigningRequestByCsr", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
        

            // This binds txtInsatll's text again, this time to WordModel.CaInstall.
            AcWpfUtility.SetBindControl(txtInsatll, TextBlock.TextProperty, "WordModel.CaInstall", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // The install message reads CertificationBodyMsg, a path whose name does not match the
            // control's name.
            AcWpfUtility.SetBindControl(txtInsatllMsg, TextBlock.TextProperty, "WordModel.CertificationBodyMsg", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtDel, TextBlock.TextProperty, "WordModel.Delete", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtDelMsg, TextBlock.TextProperty, "WordModel.DeleteMsg", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtConfirmation, TextBlock.TextProperty, "WordModel.Confirmation", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // txtConfirmationMsg takes its text here and its visibility from AreaCsrVisibility,
            // bound earlier, so the message shows when that property is Visible.
            AcWpfUtility.SetBindControl(txtConfirmationMsg, TextBlock.TextProperty, "WordModel.ConfirmationMsg", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtHttps, TextBlock.TextProperty, "WordModel.Https", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbHttps, HintAssist.HintProperty, "WordModel.ConnectionMethod", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbHttps, TextBoxCustom.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbHttps, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // This binds cmbCaCertificate's hint again, this time to
            // WordModel.CertificateSelection.
            AcWpfUtility.SetBindControl(cmbCaCertificate, HintAssist.HintProperty, "WordModel.CertificateSelection", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbCaCertificate, TextBoxCustom.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(cmbCaCertificate, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            

            // These bind txtRePassword's font size and margin again. Its font size here uses
            // TextBoxCustom.FontSizeProperty and FontSize, while the earlier binding used
            // PasswordBoxFontSize.
            AcWpfUtility.SetBindControl(txtRePassword, TextBoxCustom.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtRePassword, UserControl.MarginProperty, "Margin_control", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(txtDel, UserControl.MarginProperty, "Margin_TextBox", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtDel, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtConfirmation, UserControl.MarginProperty, "Margin_TextBox", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtConfirmation, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtHttpsSet, UserControl.MarginProperty, "Margin_TextBox", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(txtHttpsSet, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            // txtHttpsSet's text comes from WordModel.HttpsSet, and its margin and font size
            // follow the shared option-text values.
            AcWpfUtility.SetBindControl(txtHttpsSet, TextBlock.TextProperty, "WordModel.HttpsSet", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // The three wrapped notes in the secret-file card get their text and font size from
            // the view-model.
            AcWpfUtility.SetBindControl(TopFrist, TextBlock.TextProperty, "WordModel.TopFrist", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(TopSecond, TextBlock.TextProperty, "WordModel.TopSecond", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(TopThird, TextBlock.TextProperty, "WordModel.TopThird", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

            // The three notes read FontSize, so they scale with the input fields.
            AcWpfUtility.SetBindControl(TopFrist, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(TopSecond, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(TopThird, TextBlock.FontSizeProperty, "FontSize", System.Windows.Data.BindingMode.OneWay, System.Windows.Data.UpdateSourceTrigger.Default);

        }



        /// <summary>
        /// Shows or masks both the password and the confirmation together, so the two boxes are
        /// never in different masking states. A null IsChecked counts as unchecked, so the boxes
        /// stay masked.
        /// </summary>
        void chkVisiblePasswd_Checked(object sender, RoutedEventArgs e)
        {
            // For example, ticking the box sets IsChecked to true and both boxes show their text.
            // Unticking sets it to false, and both go back to masked.
            if (chkVisiblePasswd.IsChecked == true)
            {
                this.txtPassword.IsMasked = false;
                this.txtRePassword.IsMasked = false;
            }
            else
            {
                this.txtPassword.IsMasked = true;
                this.txtRePassword.IsMasked = true;
            }
        }


        /// <summary>
        /// Clears the confirmation only when txtPassword reports IsEdit. Text changes that do not
        /// set IsEdit, such as values coming in through the binding, leave the confirmation as it
        /// is.
        /// </summary>
        void passwd_Changed(object sender, RoutedEventArgs e)
        {
            // The handler takes RoutedEventArgs although the constructor wraps it in a
            // TextChangedEventHandler. C# allows this because TextChangedEventArgs derives from
            // RoutedEventArgs. Neither argument is used, and the decision rests on
            // txtPassword.IsEdit alone.
            if(txtPassword.IsEdit)
            {
                // For example, with abc in the confirmation, typing one more character into the
                // password empties the confirmation, which then has to be typed again.
                this.txtRePassword.Clear();
            }           
            
        }

    }
}
