/*
 * Builds a credentials form with three groups (camera, recorder and other), each with a title, an
 * icon, a user-name box and a password box, plus two check boxes and a Next button. The
 * constructor makes every setting through AcWpfUtility.SetBindControl, passing a named control, a
 * dependency property, a path string and a binding mode. Captions and hints come from paths under
 * WordModel. Layout values such as margins, icon size and button width come from separate paths,
 * while credentials and options are bound so that edits flow back. After the bindings, the
 * constructor loads three icons with one shared brush. A single handler then keeps the masking of
 * all three password boxes in step with the show-password check box.
 */
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// DetectResultView.xaml の相互作用ロジック
    /// </summary>
    public partial class DetectResultView : UserControl
    {
        /// <summary>
        /// All bindings are set in code rather than in XAML. A typo in any path string therefore
        /// compiles cleanly and only shows up at run time, when the bound value stays empty or at
        /// its default.
        /// </summary>
        public DetectResultView()
        {
            // This call must come first, because it creates the named controls (lblMessage,
            // txtCamPassword and the rest) used below. Before it returns, those fields are still
            // null.
            InitializeComponent();

            // 文言のバインド設定
            AcWpfUtility.SetBindControl(
                this.lblMessage,
                TextBlock.TextProperty,
                "WordModel.Message",
                BindingMode.OneWay);

            // マージンのバインド設定
            AcWpfUtility.SetBindControl(
                this.lblMessage,
                MarginProperty,
                "Margin_lblMessage",
                BindingMode.OneWay);

            // マージンのバインド設定（編集エリア[トランジション付きのコントロール]）
            AcWpfUtility.SetBindControl(
                this.cdEditArea,
                MarginProperty,
                "Margin_cdEditArea",
                BindingMode.OneWay);

            // マージンのバインド設定（リストエリア等[編集エリア内のパネル]）
            AcWpfUtility.SetBindControl(
                this.cdPanel,
                MarginProperty,
                "Margin_cdPanel",
                BindingMode.OneWay);

            // カメラ取得パネルのマージン
            AcWpfUtility.SetBindControl(
                this.pnCamera,
                MarginProperty,
                "Margin_pnCamera",
                BindingMode.OneWay);

            // カメラタイトルのバインド設定
            AcWpfUtility.SetBindControl(
                this.lblCamera,
                TextBlock.TextProperty,
                "WordModel.Camera",
                BindingMode.OneWay);
            // サイズのバインド設定（アイコン専用の共通サイズ）
            AcWpfUtility.SetBindControl(
                this.IconCamera,
                WidthProperty,
                "IconSize",
                BindingMode.OneWay);
            // Width and Height both read the same IconSize path, so the camera icon stays square
            // and changes size together with the other two icons.
            AcWpfUtility.SetBindControl(
                this.IconCamera,
                HeightProperty,
                "IconSize",
                BindingMode.OneWay);
            // マージンのバインド設定（共通コントロールのマージン）
            AcWpfUtility.SetBindControl(
                this.lblCamera,
                MarginProperty,
                "ControlMargin",
                BindingMode.OneWay);

            // カメラユーザ名テキストボックスのバインド設定
            AcWpfUtility.SetBindControl(
                this.txtCamUserName,
                TextBox.TextProperty,
                "CamUserName",
                BindingMode.TwoWay,
                UpdateSourceTrigger.PropertyChanged);
            // カメラユーザ名テキストボックスのヒントのバインド設定
            AcWpfUtility.SetBindControl(
                this.txtCamUserName,
                global::MaterialDesignThemes.Wpf.HintAssist.HintProperty,
                "WordModel.CamUserName_hint",
                BindingMode.OneWay);
            // カメラユーザ名テキストボックスのマージンバインド設定
            AcWpfUtility.SetBindControl(
                this.txtCamUserName,
                MarginProperty,
                "Margin_txtCamUserName",
                BindingMode.OneWay);
            // カメラユーザ名テキストボックスの入力制御バインド設定
            AcWpfUtility.SetBindControl(
                this.txtCamUserName,
                TextBoxCustom.InputLimitProperty,
                "CamUserNameInputLimit",
                BindingMode.OneWay);
            // カメラパスワードテキストボックスのバインド設定
            AcWpfUtility.SetBindControl(
                this.txtCamPassword,
                PasswordBoxCustom.SecureTextProperty,
                "CamPassword",
                BindingMode.TwoWay,
                UpdateSourceTrigger.PropertyChanged);
            // カメラパスワードテキストボックスのヒントのバインド設定
            AcWpfUtility.SetBindControl(
                this.txtCamPassword,
                PasswordBoxCustom.HintProperty,
                "WordModel.CamPassword_hint",
                BindingMode.OneWay);
            // カメラパスワードテキストボックスのマージンバインド設定
            AcWpfUtility.SetBindControl(
                this.txtCamPassword,
                MarginProperty,
                "Margin_txtCamPassword",
                BindingMode.OneWay);
            // カメラパスワードテキストボックスの入力制御バインド設定
            AcWpfUtility.SetBindControl(
                this.txtCamPassword,
                PasswordBoxCustom.InputLimitExProperty,
                "CamPasswordInputLimit",
                BindingMode.OneWay);

            // レコーダ取得パネルのマージン
            AcWpfUtility.SetBindControl(
                this.pnRecorder,
                MarginProperty,
                "Margin_pnRecorder",
                BindingMode.OneWay);

            // レコーダタイトルのバインド設定
            AcWpfUtility.SetBindControl(
                this.lblRecorder,
                TextBlock.TextProperty,
                "WordModel.Recorder",
                BindingMode.TwoWay);
            // サイズのバインド設定（アイコン専用の共通サイズ）
            AcWpfUtility.SetBindControl(
                this.IconRecorder,
                WidthProperty,
                "IconSize",
                BindingMode.OneWay);
            // This is the height half of the recorder icon's size pair. It uses the shared
            // IconSize path, so it keeps the same square size as the camera and other icons.
            AcWpfUtility.SetBindControl(
                this.IconRecorder,
                HeightProperty,
                "IconSize",
                BindingMode.OneWay);
            // マージンのバインド設定（共通コントロールのマージン）
            AcWpfUtility.SetBindControl(
                this.lblRecorder,
                MarginProperty,
                "ControlMargin",
                BindingMode.OneWay);

            // レコーダユーザ名テキストボックスのバインド設定
            AcWpfUtility.SetBindControl(
                this.txtRecUserName,
                TextBox.TextProperty,
                "RecUserName",
                BindingMode.TwoWay,
                UpdateSourceTrigger.PropertyChanged);
            // レコーダユーザ名テキストボックスのヒントのバインド設定
            AcWpfUtility.SetBindControl(
                this.txtRecUserName,
                global::MaterialDesignThemes.Wpf.HintAssist.HintProperty,
                "WordModel.RecUserName_hint",
                BindingMode.OneWay);
            // レコーダユーザ名テキストボックスのマージンバインド設定
            AcWpfUtility.SetBindControl(
                this.txtRecUserName,
                MarginProperty,
                "Margin_txtRecUserName",
                BindingMode.OneWay);
            // レコーダユーザ名テキストボックスの入力制御バインド設定
            AcWpfUtility.SetBindControl(
                this.txtRecUserName,
                TextBoxCustom.InputLimitProperty,
                "RecUserNameInputLimit",
                BindingMode.OneWay);
            // レコーダパスワードテキストボックスのバインド設定
            AcWpfUtility.SetBindControl(
                this.txtRecPassword,
                PasswordBoxCustom.SecureTextProperty,
                "RecPassword",
                BindingMode.TwoWay,
                UpdateSourceTrigger.PropertyChanged);
            // レコーダパスワードテキストボックスのヒントのバインド設定
            AcWpfUtility.SetBindControl(
                this.txtRecPassword,
                PasswordBoxCustom.HintProperty,
                "WordModel.RecPassword_hint",
                BindingMode.OneWay);
            // レコーダパスワードテキストボックスのマージンバインド設定
            AcWpfUtility.SetBindControl(
                this.txtRecPassword,
                MarginProperty,
                "Margin_txtRecPassword",
                BindingMode.OneWay);
            // レコーダパスワードテキストボックスの入力制御バインド設定
            AcWpfUtility.SetBindControl(
                this.txtRecPassword,
                PasswordBoxCustom.InputLimitExProperty,
                "RecPasswordInputLimit",
                BindingMode.OneWay);

            // その他取得パネルのマージン
            AcWpfUtility.SetBindControl(
                this.pnOther,
                MarginProperty,
                "Margin_pnOther",
                BindingMode.OneWay);

            // その他タイトルのバインド設定
            AcWpfUtility.SetBindControl(
                this.lblOther,
                TextBlock.TextProperty,
                "WordModel.Other",
                BindingMode.OneWay);
            // サイズのバインド設定（アイコン専用の共通サイズ）
            AcWpfUtility.SetBindControl(
                this.iconOther,
                WidthProperty,
                "IconSize",
                BindingMode.OneWay);
            // This is the height half of the other-group icon's size pair. Changing IconSize
            // resizes all three icons at once, because each is bound to it for both dimensions.
            AcWpfUtility.SetBindControl(
                this.iconOther,
                HeightProperty,
                "IconSize",
                BindingMode.OneWay);
            // マージンのバインド設定（共通コントロールのマージン）
            AcWpfUtility.SetBindControl(
                this.lblOther,
                MarginProperty,
                "ControlMargin",
                BindingMode.OneWay);

            // その他ユーザ名テキストボックスのバインド設定
            AcWpfUtility.SetBindControl(
                this.txtOtherUserName,
                TextBox.TextProperty,
                "OtherUserName",
                BindingMode.TwoWay,
                UpdateSourceTrigger.PropertyChanged);
            // その他ユーザ名テキストボックスのヒントのバインド設定
            AcWpfUtility.SetBindControl(
                this.txtOtherUserName,
                global::MaterialDesignThemes.Wpf.HintAssist.HintProperty,
                "WordModel.OtherUserName_hint",
                BindingMode.OneWay);
            // その他ユーザ名テキストボックスのマージンバインド設定
            AcWpfUtility.SetBindControl(
                this.txtOtherUserName,
                MarginProperty,
                "Margin_txtOtherUserName",
                BindingMode.OneWay);
            // その他ユーザ名テキストボックスの入力制御バインド設定
            AcWpfUtility.SetBindControl(
                this.txtOtherUserName,
                TextBoxCustom.InputLimitProperty,
                "OtherUserNameInputLimit",
                BindingMode.OneWay);
            // その他パスワードテキストボックスのバインド設定
            AcWpfUtility.SetBindControl(
                this.txtOtherPassword,
                PasswordBoxCustom.SecureTextProperty,
                "OtherPassword",
                BindingMode.TwoWay,
                UpdateSourceTrigger.PropertyChanged);
            // その他パスワードテキストボックスのヒントのバインド設定
            AcWpfUtility.SetBindControl(
                this.txtOtherPassword,
                PasswordBoxCustom.HintProperty,
                "WordModel.OtherPassword_hint",
                BindingMode.OneWay);
            // その他パスワードテキストボックスのマージンバインド設定
            AcWpfUtility.SetBindControl(
                this.txtOtherPassword,
                MarginProperty,
                "Margin_txtOtherPassword",
                BindingMode.OneWay);
            // その他パスワードテキストボックスの入力制御バインド設定
            AcWpfUtility.SetBindControl(
                this.txtOtherPassword,
                PasswordBoxCustom.InputLimitExProperty,
                "OtherPasswordInputLimit",
                BindingMode.OneWay);
            
            //*************
            // チェック欄
            //*************

            // パスワード表示
            AcWpfUtility.SetBindControl(
                this.chkPasswordDraw,
                CheckBoxCustom.DispTextProperty,
                "WordModel.PasswordDraw",
                BindingMode.OneWay);
            // The checked state is bound OneWay, so a user click changes masking through the
            // handler below but is not pushed back to PasswordDraw. Because the handler is
            // subscribed to both Checked and Unchecked, a value arriving through this binding also
            // re-runs the masking logic, not only a click.
            AcWpfUtility.SetBindControl(
                this.chkPasswordDraw,
                ToggleButton.IsCheckedProperty,
                "PasswordDraw",
                BindingMode.OneWay);
            // マージンのバインド設定
            AcWpfUtility.SetBindControl(
                this.chkPasswordDraw,
                MarginProperty,
                "Margin_chkPasswordDraw",
                BindingMode.OneWay);
            // パスワード表示チェックがオンの時
            this.chkPasswordDraw.Checked += chkPasswdDraw_Checkd;
            // パスワード表示チェックがオフの時
            this.chkPasswordDraw.Unchecked += chkPasswdDraw_Checkd;

            // コンテンツ利用
            AcWpfUtility.SetBindControl(
                this.chkUseContent,
                CheckBoxCustom.DispTextProperty,
                "WordModel.UseContent",
                BindingMode.OneWay);
            // Unlike the password check box, this binding is TwoWay. Toggling the box writes
            // straight back to UseContent, and no handler is attached here.
            AcWpfUtility.SetBindControl(
                this.chkUseContent,
                ToggleButton.IsCheckedProperty,
                "UseContent",
                BindingMode.TwoWay);
            // マージンのバインド設定
            AcWpfUtility.SetBindControl(
                this.chkUseContent,
                MarginProperty,
                "Margin_chkUseContent",
                BindingMode.OneWay);

            //*************
            // 次へボタン
            //*************
            // コマンドバインド
            AcWpfUtility.SetBindControl(
                this.btnNext,
                ButtonBase.CommandProperty,
                "NextCommand",
                BindingMode.OneWay);
            // ボタン文字バインド
            AcWpfUtility.SetBindControl(
                this.btnNext,
                ContentControl.ContentProperty,
                "WordModel.Next",
                BindingMode.OneWay);

            // マージンのバインド設定
            AcWpfUtility.SetBindControl(
                this.btnNext,
                MarginProperty,
                "Margin_btnNext",
                BindingMode.OneWay);
            // 有効・無効バインド（ロジックで制御）
            AcWpfUtility.SetBindControl(
                this.btnNext,
                IsEnabledProperty,
                "BtnEnabled",
                BindingMode.OneWay);
            // 横幅バインド
            AcWpfUtility.SetBindControl(
                this.btnNext,
                WidthProperty,
                "ButtonWidth",
                BindingMode.OneWay);
            // The tooltip text comes from the word model like the other captions, so it follows
            // the same wording source as the button text.
            AcWpfUtility.SetBindControl(
                this.btnNext,
                ToolTipProperty,
                "WordModel.GetInfoStartTooltip",
                BindingMode.OneWay);

            // アイコン取得
            var acBasePurpleColor = (System.Windows.Media.SolidColorBrush)Application.Current.FindResource("IconColorBase");
            // These three locals exist only to produce icon content. Only their Icon property is
            // read, and nothing keeps them after the constructor. The brush they share was fetched
            // just above with FindResource and a direct cast. That call throws if the
            // IconColorBase key is absent, and the cast throws if the resource is not a
            // SolidColorBrush.
            Lorvolin.Bus.AdminConsole.AcWpfControl.IconItemData iconCamera;
            // This is the recorder counterpart of the camera icon data above. It is declared
            // separately so that each group can carry a different icon key.
            Lorvolin.Bus.AdminConsole.AcWpfControl.IconItemData iconRecorder;
            // This is the holder for the other-group icon. The name matches the iconOther control
            // field, so the control is reached through this.iconOther further down.
            Lorvolin.Bus.AdminConsole.AcWpfControl.IconItemData iconOther;
            // Each IconItemData receives a string key and the shared brush. The key picks which
            // icon is built, and all three icons are drawn in the same IconColorBase colour.
            iconCamera = new IconItemData("camera", acBasePurpleColor);
            // This uses the same brush as the camera icon and differs only in its key, so any
            // change to the shared colour resource affects all three icons together.
            iconRecorder = new IconItemData("recorder", acBasePurpleColor);
            // This is the last of the three icons, also drawn with the shared brush.
            iconOther = new IconItemData("other", acBasePurpleColor);

            //アイコンセット
            this.IconCamera.Content = iconCamera.Icon;
            // The icon is assigned as content directly, not through a binding. Its image therefore
            // does not follow any data-context change after construction, while its size still
            // does through IconSize.
            this.IconRecorder.Content = iconRecorder.Icon;
            // The other-group control field is iconOther in lower camel case, unlike IconCamera
            // and IconRecorder. Both the binding calls and this assignment must use that exact
            // name.
            this.iconOther.Content = iconOther.Icon;
        }

        /// <summary>
        /// パスワードを出力するかどうかを変更する（カメラ・レコーダー・その他を一括で変更する）
        /// </summary>
        private void chkPasswdDraw_Checkd(object sender, RoutedEventArgs e)
        {
            // チェックオンの場合
            if (this.chkPasswordDraw.IsChecked == true)
            {
                // This branch runs only when IsChecked is exactly true. All three boxes are
                // unmasked together whatever group has focus, so one check box controls every
                // password shown.
                txtCamPassword.IsMasked = false;       // マスクオフ
                // The recorder password box is unmasked in the same step as the camera box.
                // Masking does not change the SecureText value bound to RecPassword, only how it
                // is displayed.
                txtRecPassword.IsMasked = false;       // マスクオフ
                // The other-group box completes the set. Leaving out any of these three lines
                // would leave that one field masked while the rest are shown.
                txtOtherPassword.IsMasked = false;     // マスクオフ
            }
            else
            {
                // IsChecked is a nullable bool, so both false and null (an indeterminate check
                // box) reach this branch. Passwords therefore stay hidden in any state other than
                // an explicit tick.
                txtCamPassword.IsMasked = true;        // マスクオン
                // This re-masks the recorder box. The handler writes IsMasked directly instead of
                // binding it, so these assignments are the only path that links the check box to
                // the masking.
                txtRecPassword.IsMasked = true;        // マスクオン
                // This re-masks the other-group box. The handler serves both events and reads the
                // check box state, not the event type, so it gives the same result whichever event
                // triggered it.
                txtOtherPassword.IsMasked = true;      // マスクオン
            }
        }
    }
}
