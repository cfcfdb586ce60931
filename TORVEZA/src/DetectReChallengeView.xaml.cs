/*
 * Code-behind for a WPF user control that sets up bindings in code, not in XAML, by calling
 * SetBindControl on each named element with a property path of DetectReChallengeViewModel. Label,
 * hint, tooltip and button texts come from paths under its WordModel object, while margins, sizes,
 * input limits, visibility and enabled states come from view-model properties of their own. Port
 * numbers, radio buttons, credentials and the option checkboxes bind two-way so edits flow back to
 * the view model. The camera and recorder icons are set once from an application resource.
 * Password masking is switched by an event handler rather than a binding.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

public partial class DetectReChallengeView : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DetectReChallengeView()
        {
            // InitializeComponent must run first because it assigns the named element fields used
            // below, such as pnlBaseLayer, lblMessage and btnStart.
            InitializeComponent();
            this.pnlBaseLayer.SetBindControl(MarginProperty, nameof(DetectReChallengeViewModel.Margin_pnlBaseLayer));

            // 対応状態
            this.lblMessage.SetBindControl(TextBlock.TextProperty, $"{nameof(DetectReChallengeViewModel.WordModel)}.{nameof(DetectReChallengeViewModel.WordModel.LblMessage)}");
            // Text paths are built as "WordModel.X" because nameof on a member access yields only
            // its last name, so nameof(DetectReChallengeViewModel.WordModel.LblMessage) alone
            // would give "LblMessage" and bind to the wrong property; nameof still makes a renamed
            // view-model member a compile error.
            this.lblMessage.SetBindControl(MarginProperty, nameof(DetectReChallengeViewModel.Margin_lblMessage));

            // ポート番号のラジオボタン
            this.rbPortNumHttp.SetBindControl(ToggleButton.IsCheckedProperty, nameof(DetectReChallengeViewModel.IsPortNumHttp), BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // The HTTP radio button's visibility comes from HttpOnlyVisible, the same property
            // bound on the HTTPS radio button and the HTTPS text box.
            this.rbPortNumHttp.SetBindControl(VisibilityProperty, nameof(DetectReChallengeViewModel.HttpOnlyVisible));

            // ポート番号
            this.lblPortNum.SetBindControl(TextBlock.TextProperty, $"{nameof(DetectReChallengeViewModel.WordModel)}.{nameof(DetectReChallengeViewModel.WordModel.PortNum)}");
            this.lblPortNum.SetBindControl(MarginProperty, nameof(DetectReChallengeViewModel.Margin_lblPortNum));
            this.txtPortNumHttp.SetBindControl(FontSizeProperty, nameof(DetectReChallengeViewModel.FontSize));
            // UpdateSourceTrigger.Default on TextBox.Text means LostFocus, so the HTTP port is
            // written to PortNumHttp only when the box loses focus, not on each keystroke as with
            // the user names.
            this.txtPortNumHttp.SetBindControl(TextBox.TextProperty, nameof(DetectReChallengeViewModel.PortNumHttp), BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // IsEnabled follows the HTTP radio button's view-model flag, so the port box can be
            // edited only while that option is checked.
            this.txtPortNumHttp.SetBindControl(IsEnabledProperty, nameof(DetectReChallengeViewModel.IsPortNumHttp));
            // Both port boxes share PortNum_InputLimit, so one view-model value governs the limit
            // for HTTP and HTTPS alike.
            this.txtPortNumHttp.SetBindControl(TextBoxCustom.InputLimitProperty, nameof(DetectReChallengeViewModel.PortNum_InputLimit));
            // Width comes from TextWidth, shared by both port boxes.
            this.txtPortNumHttp.SetBindControl(WidthProperty, nameof(DetectReChallengeViewModel.TextWidth));

            // ポート番号のラジオボタン
            this.rbPortNumHttps.SetBindControl(ToggleButton.IsCheckedProperty, nameof(DetectReChallengeViewModel.IsPortNumHttps), BindingMode.TwoWay, UpdateSourceTrigger.Default);
            this.rbPortNumHttps.SetBindControl(VisibilityProperty, nameof(DetectReChallengeViewModel.HttpOnlyVisible));

            // ポート番号
            this.txtPortNumHttps.SetBindControl(FontSizeProperty, nameof(DetectReChallengeViewModel.FontSize));
            // Like the HTTP port, the HTTPS port is written back to PortNumHttps only when the box
            // loses focus.
            this.txtPortNumHttps.SetBindControl(TextBox.TextProperty, nameof(DetectReChallengeViewModel.PortNumHttps), BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // The HTTPS box is enabled only while IsPortNumHttps is true, pairing it with its own
            // radio button.
            this.txtPortNumHttps.SetBindControl(IsEnabledProperty, nameof(DetectReChallengeViewModel.IsPortNumHttps));
            this.txtPortNumHttps.SetBindControl(TextBoxCustom.InputLimitProperty, nameof(DetectReChallengeViewModel.PortNum_InputLimit));
            this.txtPortNumHttps.SetBindControl(VisibilityProperty, nameof(DetectReChallengeViewModel.HttpOnlyVisible));
            this.txtPortNumHttps.SetBindControl(WidthProperty, nameof(DetectReChallengeViewModel.TextWidth));

            // カード コントロール
            this.cdPortNum.SetBindControl(MarginProperty, nameof(DetectReChallengeViewModel.Margin_cdPortNum));
            // Card and panel margins each have their own view-model property, so the layout can be
            // changed without touching this class.
            this.pnlCdPortNum.SetBindControl(MarginProperty, nameof(DetectReChallengeViewModel.Margin_pnlCdPortNum));
            this.pnlCamera.SetBindControl(MarginProperty, nameof(DetectReChallengeViewModel.Margin_pnlCamera));
            this.lblCamera.SetBindControl(TextBlock.TextProperty, $"{nameof(DetectReChallengeViewModel.WordModel)}.{nameof(DetectReChallengeViewModel.WordModel.Camera)}");
            // Width and height share IconSize, which keeps the camera icon square.
            this.iconCamera.SetBindControl(WidthProperty, nameof(DetectReChallengeViewModel.IconSize));
            this.iconCamera.SetBindControl(HeightProperty, nameof(DetectReChallengeViewModel.IconSize));
            this.pnlRecorder.SetBindControl(MarginProperty, nameof(DetectReChallengeViewModel.Margin_pnlRecorder));
            this.lblRecorder.SetBindControl(TextBlock.TextProperty, $"{nameof(DetectReChallengeViewModel.WordModel)}.{nameof(DetectReChallengeViewModel.WordModel.Recorder)}");
            // Like the camera icon, the recorder icon gets both dimensions from IconSize.
            this.iconRecorder.SetBindControl(WidthProperty, nameof(DetectReChallengeViewModel.IconSize));
            this.iconRecorder.SetBindControl(HeightProperty, nameof(DetectReChallengeViewModel.IconSize));
            this.cdPanel.SetBindControl(MarginProperty, nameof(DetectReChallengeViewModel.Margin_cdPanel));
            // PropertyChanged pushes each keystroke to CamUserName at once, unlike the port
            // fields.
            this.txtCamUserName.SetBindControl(TextBox.TextProperty, nameof(DetectReChallengeViewModel.CamUserName), BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            this.txtCamUserName.SetBindControl(FontSizeProperty, nameof(DetectReChallengeViewModel.FontSize));
            // The hint text is set through MaterialDesignThemes' HintAssist attached property.
            this.txtCamUserName.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, $"{nameof(DetectReChallengeViewModel.WordModel)}.{nameof(DetectReChallengeViewModel.WordModel.CamUserName_hint)}");
            this.txtCamUserName.SetBindControl(TextBoxCustom.InputLimitProperty, nameof(DetectReChallengeViewModel.UserName_InputLimit));
            this.txtCamUserName.SetBindControl(MarginProperty, nameof(DetectReChallengeViewModel.Margin_txtCamUserName));
            // The camera password box is a PasswordBoxCustom, so it binds SecureText, hint, font
            // size and input limit through that control's own properties instead of the standard
            // TextBox ones, updating CamPassword on each change.
            this.txtCamPassword.SetBindControl(PasswordBoxCustom.SecureTextProperty, nameof(DetectReChallengeViewModel.CamPassword), BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // The password font size comes from PasswordBoxFontSize, a property separate from the
            // FontSize used by the text boxes.
            this.txtCamPassword.SetBindControl(PasswordBoxCustom.FontSizeExProperty, nameof(DetectReChallengeViewModel.PasswordBoxFontSize));
            this.txtCamPassword.SetBindControl(PasswordBoxCustom.HintProperty, $"{nameof(DetectReChallengeViewModel.WordModel)}.{nameof(DetectReChallengeViewModel.WordModel.CamPassword_hint)}");
            // Both password boxes share Password_InputLimit.
            this.txtCamPassword.SetBindControl(PasswordBoxCustom.InputLimitExProperty, nameof(DetectReChallengeViewModel.Password_InputLimit));
            this.txtCamPassword.SetBindControl(MarginProperty, nameof(DetectReChallengeViewModel.Margin_txtCamPassword));
            // The recorder user name updates RecUserName on each keystroke, like the camera user
            // name.
            this.txtRecUserName.SetBindControl(TextBox.TextProperty, nameof(DetectReChallengeViewModel.RecUserName), BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            this.txtRecUserName.SetBindControl(FontSizeProperty, nameof(DetectReChallengeViewModel.FontSize));
            this.txtRecUserName.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, $"{nameof(DetectReChallengeViewModel.WordModel)}.{nameof(DetectReChallengeViewModel.WordModel.RecUserName_hint)}");
            this.txtRecUserName.SetBindControl(TextBoxCustom.InputLimitProperty, nameof(DetectReChallengeViewModel.UserName_InputLimit));
            this.txtRecUserName.SetBindControl(MarginProperty, nameof(DetectReChallengeViewModel.Margin_txtRecUserName));
            // The recorder password uses the same PasswordBoxCustom bindings as the camera
            // password, writing to RecPassword.
            this.txtRecPassword.SetBindControl(PasswordBoxCustom.SecureTextProperty, nameof(DetectReChallengeViewModel.RecPassword), BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            this.txtRecPassword.SetBindControl(PasswordBoxCustom.FontSizeExProperty, nameof(DetectReChallengeViewModel.PasswordBoxFontSize));
            this.txtRecPassword.SetBindControl(PasswordBoxCustom.HintProperty, $"{nameof(DetectReChallengeViewModel.WordModel)}.{nameof(DetectReChallengeViewModel.WordModel.RecPassword_hint)}");
            this.txtRecPassword.SetBindControl(PasswordBoxCustom.InputLimitExProperty, nameof(DetectReChallengeViewModel.Password_InputLimit));
            this.txtRecPassword.SetBindControl(MarginProperty, nameof(DetectReChallengeViewModel.Margin_txtRecPassword));
            
            // チェックボックス
            this.chkPasswordDraw.SetBindControl(CheckBoxCustom.DispTextProperty, $"{nameof(DetectReChallengeViewModel.WordModel)}.{nameof(DetectReChallengeViewModel.WordModel.ChkPasswordDraw)}");
            // Unlike the other checkboxes, this IsChecked binding passes no mode or trigger.
            // Masking does not depend on it, because the handlers attached below read the checkbox
            // itself.
            this.chkPasswordDraw.SetBindControl(ToggleButton.IsCheckedProperty, nameof(DetectReChallengeViewModel.PasswordDraw));
            this.chkPasswordDraw.SetBindControl(MarginProperty, nameof(DetectReChallengeViewModel.Margin_chkPasswordDraw));
            // パスワード表示のチェックボックス
            this.chkPasswordDraw.Checked += new RoutedEventHandler(this.chkPasswdDraw_Checkd);
            this.chkPasswordDraw.Unchecked += new RoutedEventHandler(this.chkPasswdDraw_Checkd);

            this.chkUseContent.SetBindControl(CheckBoxCustom.DispTextProperty, $"{nameof(DetectReChallengeViewModel.WordModel)}.{nameof(DetectReChallengeViewModel.WordModel.UseContent)}");
            // UseContent and NoFindTargetUsing are two-way, so ticking either box updates the view
            // model.
            this.chkUseContent.SetBindControl(ToggleButton.IsCheckedProperty, nameof(DetectReChallengeViewModel.UseContent), BindingMode.TwoWay, UpdateSourceTrigger.Default);
            this.chkUseContent.SetBindControl(MarginProperty, nameof(DetectReChallengeViewModel.Margin_chkUseContent));
            this.chkNoFindTarget.SetBindControl(CheckBoxCustom.DispTextProperty, $"{nameof(DetectReChallengeViewModel.WordModel)}.{nameof(DetectReChallengeViewModel.WordModel.ChkNoFindTarget)}");
            this.chkNoFindTarget.SetBindControl(ToggleButton.IsCheckedProperty, nameof(DetectReChallengeViewModel.NoFindTargetUsing), BindingMode.TwoWay, UpdateSourceTrigger.Default);
            this.chkNoFindTarget.SetBindControl(MarginProperty, nameof(DetectReChallengeViewModel.Margin_chkNoFindTarget));
            // The start button runs StartCommand. WPF also disables a button whose command's
            // CanExecute returns false, so it is enabled only while both that and BtnEnabled allow
            // it.
            this.btnStart.SetBindControl(ButtonBase.CommandProperty, nameof(DetectReChallengeViewModel.StartCommand));
            this.btnStart.SetBindControl(ContentProperty, $"{nameof(DetectReChallengeViewModel.WordModel)}.{nameof(DetectReChallengeViewModel.WordModel.BtnStart)}");
            this.btnStart.SetBindControl(MarginProperty, nameof(DetectReChallengeViewModel.Margin_btnStart));
            this.btnStart.SetBindControl(WidthProperty, nameof(DetectReChallengeViewModel.ButtonWidth));
            this.btnStart.SetBindControl(IsEnabledProperty, nameof(DetectReChallengeViewModel.BtnEnabled));
            // The tooltip text is taken from WordModel like the other displayed strings.
            this.btnStart.SetBindControl(ToolTipProperty, $"{nameof(DetectReChallengeViewModel.WordModel)}.{nameof(DetectReChallengeViewModel.WordModel.BtnStartTooltip)}");

            // カメラ/レコーダー のアイコン表示設定
            var colorBase = (SolidColorBrush)Application.Current.FindResource("IconColorBase");
            // Both icons share the same brush and differ only in the key passed to IconItemData.
            var camIconData = new IconItemData("camera", colorBase);
            var recIconData = new IconItemData("recorder", colorBase);
            // Icons are set directly on Content, not bound, so they stay fixed for the control's
            // lifetime.
            this.iconCamera.Content = camIconData.Icon;
            this.iconRecorder.Content = recIconData.Icon;
        }

        /// <summary>
        /// パスワード表示チェックボックスの処理
        /// </summary>
        /// <remarks>
        /// パスワードの表示をチェックボックスによるチェック処理
        /// </remarks>
        /// <param name="sender">オブジェクト情報</param>
        /// <param name="e">ルーティングイベント引数</param>
        private void chkPasswdDraw_Checkd(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so comparing with true treats the indeterminate state
            // (null) as unchecked and keeps the passwords masked.
            if (this.chkPasswordDraw.IsChecked == true)
            {
                // When the box is checked, both password boxes are unmasked together, so camera
                // and recorder passwords are always shown or hidden as a pair.
                this.txtCamPassword.IsMasked = false;
                this.txtRecPassword.IsMasked = false;
            }
            else
            {
                // Any state other than checked masks both passwords again.
                this.txtCamPassword.IsMasked = true;
                this.txtRecPassword.IsMasked = true;
            }
        }
    }
}
