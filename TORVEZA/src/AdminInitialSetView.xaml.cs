/*
 * Code-behind for a WPF UserControl where an administrator enters user names and passwords for a
 * camera and a recorder before pressing a start button. The constructor binds each named control's
 * text, hint, input limit, enabled flag, margin and size to paths on the control's DataContext
 * through AcWpfUtility.SetBindControl. The start button gets its command from the same context.
 * The remaining handlers act on the controls directly: a checkbox switches masking on all four
 * password boxes, and editing a main password empties its confirmation box. The Loaded handler
 * writes a value into every input field and then clears it.
 */
using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary> 管理者初期登録画面クラス </summary>
    public partial class AdminInitialSetView : UserControl
    {
        /// <summary> コンストラクタ </summary>
        public AdminInitialSetView()
        {
            // Must run before the bindings below, because it creates the named control fields they
            // use; before this call those fields are still null.
            InitializeComponent();

            // Viewで編集されるモデルのプロパティをバインド
            // 一般
            AcWpfUtility.SetBindControl(this.lblMessage, TextBlock.TextProperty, "WordModel.Message", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblMessage, Control.MarginProperty, "Margin_lblMessage", System.Windows.Data.BindingMode.OneWay);
            
            // カード
            AcWpfUtility.SetBindControl(this.cdEditArea, Control.MarginProperty, "Margin_cdEditArea", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cdPanel, Control.MarginProperty, "Margin_cdPanel", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.pnlCamera, StackPanel.MarginProperty, "Margin_pnlCamera", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblCamera, TextBlock.TextProperty, "WordModel.Camera", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblCamera, Control.MarginProperty, "ControlMargin", System.Windows.Data.BindingMode.OneWay);
            // Width and Height share the IconSize path, so the camera icon stays square at
            // whatever size the context supplies.
            AcWpfUtility.SetBindControl(this.iconCamera, Control.WidthProperty, "IconSize", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.iconCamera, Control.HeightProperty, "IconSize", System.Windows.Data.BindingMode.OneWay);
            // PropertyChanged pushes each keystroke to CamUserName at once, instead of waiting for
            // TextBox.Text's default of updating when focus is lost.
            AcWpfUtility.SetBindControl(this.txtCamUserName, TextBox.TextProperty, "CamUserName", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(this.txtCamUserName, HintAssist.HintProperty, "WordModel.CamUserName_hint", System.Windows.Data.BindingMode.OneWay);
            // The maximum input length comes from the context, so it can vary without changing
            // this view.
            AcWpfUtility.SetBindControl(this.txtCamUserName, TextBoxCustom.InputLimitProperty, "CamUserInputLimit", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtCamUserName, Control.IsEnabledProperty, "CamEnable", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtCamUserName, Control.MarginProperty, "Margin_txtCamUserName", System.Windows.Data.BindingMode.OneWay);
            // No trigger argument is passed here, unlike the user name, so updates follow whatever
            // default the SecureText property defines.
            AcWpfUtility.SetBindControl(this.txtCamPassword, PasswordBoxCustom.SecureTextProperty, "CamPassword", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.txtCamPassword, PasswordBoxCustom.HintProperty, "WordModel.CamPassword_hint", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtCamPassword, PasswordBoxCustom.InputLimitExProperty, "CamPasswdInputLimit", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtCamPassword, Control.IsEnabledProperty, "CamEnable", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtCamPassword, Control.MarginProperty, "Margin_txtCamPassword", System.Windows.Data.BindingMode.OneWay);
            // This is an assignment, not a += subscription, so it replaces any handler already
            // held in that member.
            this.txtCamPassword.TextChanged = CameraPasswordChanged;
            AcWpfUtility.SetBindControl(this.txtCamRePassword, PasswordBoxCustom.SecureTextProperty, "CamRePassword", System.Windows.Data.BindingMode.TwoWay);
            // The confirmation box has its own enable flag instead of CamEnable, so it can be
            // disabled while the main password box is enabled.
            AcWpfUtility.SetBindControl(this.txtCamRePassword, Control.IsEnabledProperty, "IsEnableCamRePassword", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtCamRePassword, PasswordBoxCustom.HintProperty, "WordModel.CamRePassword_hint", System.Windows.Data.BindingMode.OneWay);
            // The main and confirmation boxes share CamPasswdInputLimit, so both accept the same
            // maximum length.
            AcWpfUtility.SetBindControl(this.txtCamRePassword, PasswordBoxCustom.InputLimitExProperty, "CamPasswdInputLimit", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtCamRePassword, Control.MarginProperty, "Margin_txtCamRePassword", System.Windows.Data.BindingMode.OneWay);

            // レコーダ
            AcWpfUtility.SetBindControl(this.pnlRecorder, StackPanel.MarginProperty, "Margin_pnlRecorder", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblRecorder, TextBlock.TextProperty, "WordModel.Recorder", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.lblRecorder, Control.MarginProperty, "ControlMargin", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.iconRecorder, Control.WidthProperty, "IconSize", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.iconRecorder, Control.HeightProperty, "IconSize", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtRecUserName, TextBox.TextProperty, "RecUserName", System.Windows.Data.BindingMode.TwoWay, System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(this.txtRecUserName, HintAssist.HintProperty, "WordModel.RecUserName_hint", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtRecUserName, TextBoxCustom.InputLimitProperty, "RecUserInputLimit", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtRecUserName, Control.IsEnabledProperty, "RecEnable", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtRecUserName, Control.MarginProperty, "Margin_txtRecUserName", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtRecPassword, PasswordBoxCustom.SecureTextProperty, "RecPassword", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.txtRecPassword, PasswordBoxCustom.HintProperty, "WordModel.RecPassword_hint", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtRecPassword, PasswordBoxCustom.InputLimitExProperty, "RecPasswdInputLimit", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtRecPassword, Control.IsEnabledProperty, "RecEnable", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtRecPassword, Control.MarginProperty, "Margin_txtRecPassword", System.Windows.Data.BindingMode.OneWay);
            // This assignment replaces the member's handler in the same way as the camera password
            // box.
            this.txtRecPassword.TextChanged = RecorderPasswordChanged;
            AcWpfUtility.SetBindControl(this.txtRecRePassword, PasswordBoxCustom.SecureTextProperty, "RecRePassword", System.Windows.Data.BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.txtRecRePassword, Control.IsEnabledProperty, "IsEnableRecRePassword", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtRecRePassword, PasswordBoxCustom.InputLimitExProperty, "RecPasswdInputLimit", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtRecRePassword, PasswordBoxCustom.HintProperty, "WordModel.RecRePassword_hint", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtRecRePassword, Control.MarginProperty, "Margin_txtRecRePassword", System.Windows.Data.BindingMode.OneWay);

            // 管理者アカウントのCheckBoxCustom
            AcWpfUtility.SetBindControl(this.chkPasswordDraw, CheckBoxCustom.DispTextProperty, "WordModel.PasswordDraw", System.Windows.Data.BindingMode.OneWay);
            // OneWay means a click does not write back to PasswordDraw; the click's effect on the
            // password boxes comes from the handler wired below.
            AcWpfUtility.SetBindControl(this.chkPasswordDraw, System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "PasswordDraw", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.chkPasswordDraw, Control.MarginProperty, "Margin_chkPasswordDraw", System.Windows.Data.BindingMode.OneWay);
            // Both events go to one handler, which reads IsChecked itself instead of depending on
            // which event fired.
            this.chkPasswordDraw.Checked += new RoutedEventHandler(chkPasswdDraw_Checkd);
            this.chkPasswordDraw.Unchecked += new RoutedEventHandler(chkPasswdDraw_Checkd);

            // パスワードメッセージ
            AcWpfUtility.SetBindControl(this.lblPasswordMsg, TextBlock.TextProperty, "WordModel.PasswordMsg", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblPasswordMsg, Control.MarginProperty, "Margin_lblPasswordMsg", System.Windows.Data.BindingMode.OneWay);

            // ユーザ／パスワードメッセージ
            AcWpfUtility.SetBindControl(this.lblUserPassMsg, TextBlock.TextProperty, "WordModel.UserPassMsg", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblUserPassMsg, Control.MarginProperty, "Margin_lblUserPassMsg", System.Windows.Data.BindingMode.OneWay);

            // 開始ボタン
            AcWpfUtility.SetBindControl(this.btnStart, Button.CommandProperty, "StartCommand", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.btnStart, ContentControl.ContentProperty, "WordModel.Start", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.btnStart, UIElement.IsEnabledProperty, "StartEnable", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.btnStart, Control.MarginProperty, "Margin_btnStart", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.btnStart, Control.WidthProperty, "ButtonWidth", System.Windows.Data.BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.btnStart, Control.ToolTipProperty, "WordModel.AdminRegistStartTooltip", System.Windows.Data.BindingMode.OneWay);

            // アイコン色リソースを取得しアイコンを設定する
            var resource = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("IconColorBase");
            // Both icons receive the same brush instance, so they share one color.
            IconItemData itemData1 = new IconItemData("camera", resource);
            IconItemData itemData2 = new IconItemData("recorder", resource);

            // Only each IconItemData's Icon is kept; the item objects themselves are not stored
            // anywhere.
            this.iconCamera.Content = itemData1.Icon;
            this.iconRecorder.Content = itemData2.Icon;
        }

        /// <summary>
        /// チェック状態変更時イベントハンドラ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">ルーティングイベント情報</param>
        private void chkPasswdDraw_Checkd(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate (null) state falls to the else
            // branch and masks the passwords.
            if (chkPasswordDraw.IsChecked == true)
            {
                // One checkbox drives all four boxes, so they always share the same masking state.
                this.txtCamPassword.IsMasked = false;
                this.txtCamRePassword.IsMasked = false;
                this.txtRecPassword.IsMasked = false;
                this.txtRecRePassword.IsMasked = false;
            }
            else
            {
                this.txtCamPassword.IsMasked = true;
                this.txtCamRePassword.IsMasked = true;
                this.txtRecPassword.IsMasked = true;
                this.txtRecRePassword.IsMasked = true;
            }
        }

        /// <summary>
        /// カメラパスワードのテキスト変更イベント
        /// </summary>
        /// <param name="sender">センダ―</param>
        /// <param name="e">イベント引数</param>
        private void CameraPasswordChanged(object sender, RoutedEventArgs e)
        {
            // The confirmation box is emptied only when IsEdit is true. A text change while IsEdit
            // is false leaves the confirmation as it was.
            if (this.txtCamPassword.IsEdit)
            {
                // Clearing the confirmation means the user must retype it after changing the
                // password, so an older confirmation is not kept next to the new value.
                this.txtCamRePassword.Clear();
            }
        }

        /// <summary>
        /// レコーダーパスワードのテキスト変更イベント
        /// </summary>
        /// <param name="sender">センダ―</param>
        /// <param name="e">イベント引数</param>
        private void RecorderPasswordChanged(object sender, RoutedEventArgs e)
        {
            // This mirrors the camera handler: a change on the recorder password box with IsEdit
            // set empties the recorder confirmation box.
            if (this.txtRecPassword.IsEdit)
            {
                this.txtRecRePassword.Clear();
            }
        }

        /// <summary>
        /// Each input field is set to a non-empty string and then to empty, so it ends blank. For
        /// the TwoWay user-name bindings with the PropertyChanged trigger, the empty string is the
        /// last value pushed to the context.
        /// </summary>
        private void ucMain_Loaded(object sender, RoutedEventArgs e)
        {
            // ユーザー名入力欄の直前入力補正
            this.txtCamUserName.Text = "layoutUpdate";
            this.txtCamUserName.Text = string.Empty;

            // パスワード入力欄の直前入力補正
            this.txtCamPassword.TextEx = "LayoutUpdate1";
            this.txtCamPassword.TextEx = string.Empty;

            // 確認用パスワード入力欄の直前入力補正
            this.txtCamRePassword.TextEx = "LayoutUpdate1";
            this.txtCamRePassword.TextEx = string.Empty;

            // ユーザー名入力欄の直前入力補正
            this.txtRecUserName.Text = "layoutUpdate";
            this.txtRecUserName.Text = string.Empty;

            // パスワード入力欄の直前入力補正
            this.txtRecPassword.TextEx = "LayoutUpdate1";
            this.txtRecPassword.TextEx = string.Empty;

            // 確認用パスワード入力欄の直前入力補正
            this.txtRecRePassword.TextEx = "Layout123";
            this.txtRecRePassword.TextEx = string.Empty;
        }
    }
}
