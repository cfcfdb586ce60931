/*
 * Connects the extension-software uninstall screen's controls to its data source, all inside the
 * constructor. Once InitializeComponent has created the named XAML elements, each element gets its
 * bindings through AcWpfUtility.SetBindControl, which takes a control, one of its dependency
 * properties, a string path and a BindingMode. Margins, font size, label and hint texts,
 * visibility and item lists are bound OneWay, so the source drives them. Radio buttons, check
 * boxes, the MPR ID text and combo box selections are bound TwoWay, so user input flows back. The
 * code here has no event handlers, so the screen's behaviour comes from the object that supplies
 * these paths.
 */
using MaterialDesignThemes.Wpf;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Threading;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 拡張ソフトアンインストール画面コードビハインド
    /// </summary>
    public partial class ExtSoftUnInstallView : UserControl
    {
        #region <<コンストラクタ>>
        /// <summary>
        /// Sets up only bindings: every later call registers one link between a control property
        /// and a source path, and nothing else runs here.
        /// </summary>
        public ExtSoftUnInstallView()
        {
            // Must come first, because the named fields used below (pnlBaseLayer, txtMprID,
            // btnStart and so on) are assigned by InitializeComponent; before it they are null,
            // and every SetBindControl call would receive a null control.
            InitializeComponent();

            #region <<コントロールとモデル間のBind>>

            // 全体のマージン
            AcWpfUtility.SetBindControl(this.pnlBaseLayer, Grid.MarginProperty, "Margin_pnlBaseLayer", BindingMode.OneWay);

            #region <<共通パーツ : ExtSoftwareDevCard>>

            // 製品画像
            AcWpfUtility.SetBindControl(this.ExtSoftwareDevCard, ExtSoftwareDevCard.ExtSoftDevDataProperty, "ExtSoftDevData", BindingMode.OneWay);
            // 製品名
            AcWpfUtility.SetBindControl(this.ExtSoftwareDevCard, ExtSoftwareDevCard.ExtSoftDispWordProperty, "ExtSoftDispWord", BindingMode.OneWay);
            // 左領域のCardの外側のマージン
            AcWpfUtility.SetBindControl(this.ExtSoftwareDevCard, Grid.MarginProperty, "Margin_extSoftDevCard", BindingMode.OneWay);
            // 製品IDとMACアドレス一式の、外枠におけるマージン
            AcWpfUtility.SetBindControl(this.ExtSoftwareDevCard, ExtSoftwareDevCard.InnerMarginProperty, "Margin_InnerCard", BindingMode.OneWay);
            #endregion

            #region <<アプリケーションMPRID>>
            // Card
            AcWpfUtility.SetBindControl(this.cdMprID, Grid.MarginProperty, "Margin_card", BindingMode.OneWay);
            // UserControl.VisibilityProperty is the inherited UIElement.VisibilityProperty, so it
            // applies whatever the control's own type is; Grid.MarginProperty above is likewise
            // just FrameworkElement.MarginProperty.
            AcWpfUtility.SetBindControl(this.cdMprID, UserControl.VisibilityProperty, "AppMprIdVisible", BindingMode.OneWay);

            // Textboxのヒント名
            AcWpfUtility.SetBindControl(this.txtMprID, HintAssist.HintProperty, "WordModel.MprID", BindingMode.OneWay);
            // Textboxのテキストサイズ
            AcWpfUtility.SetBindControl(this.txtMprID, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            // Textboxの入力値領域
            AcWpfUtility.SetBindControl(this.txtMprID, TextBox.MarginProperty, "Margin_txtMprId", BindingMode.OneWay);
            // Textboxの入力値
            AcWpfUtility.SetBindControl(this.txtMprID, TextBox.TextProperty, "AppMprId", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // The Text binding just above uses UpdateSourceTrigger.PropertyChanged, so AppMprId is
            // written on every keystroke rather than when focus leaves, which is WPF's default for
            // TextBox.Text; the input limit comes OneWay from ExtMprId_InputLimit, so the source
            // can change it at run time.
            AcWpfUtility.SetBindControl(this.txtMprID, TextBoxCustom.InputLimitProperty, "ExtMprId_InputLimit", BindingMode.OneWay);
            // Editability is decided by the source: when AppMprIdEnable is false the user cannot
            // type, but the TwoWay Text binding still shows any value the source sets.
            AcWpfUtility.SetBindControl(this.txtMprID, TextBox.IsEnabledProperty, "AppMprIdEnable", BindingMode.OneWay);
            // RAM、最大使用台数注意メッセージ
            AcWpfUtility.SetBindControl(this.lblRamErrorMsg, TextBlock.TextProperty, "WordModel.lblRamErrorMsg", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblRamErrorMsg, TextBlock.MarginProperty, "Margin_lblRamErrorMsg", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.lblRamErrorMsg, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            // The RAM warning's text, margin and size are always bound, but whether it shows at
            // all is left to AppRamErrorMessageVisible.
            AcWpfUtility.SetBindControl(this.lblRamErrorMsg, UserControl.VisibilityProperty, "AppRamErrorMessageVisible", BindingMode.OneWay);
            #endregion

            #region <<グリッドスプリッター>>
            // Only the splitter's margin is bound; the position the user drags it to is not
            // written back anywhere.
            AcWpfUtility.SetBindControl(this.grdSplitter, GridSplitter.MarginProperty, "Margin_grdSplitter", BindingMode.OneWay);
            #endregion

            #region <<親アプリ : アンインストール>>
            // 処理方法 : アンインストール
            AcWpfUtility.SetBindControl(this.rbUnInstall, RadioButton.MarginProperty, "Margin_rb", BindingMode.OneWay);
            // Each radio button on this screen writes its own flag TwoWay (SelectUninstall here,
            // then SelectAllAppUnInstall and SelectDeleteKey), so the source sees one boolean per
            // option rather than a single selected value.
            AcWpfUtility.SetBindControl(this.rbUnInstall, RadioButton.IsCheckedProperty, "SelectUninstall", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.txtUnInstall, TextBlock.TextProperty, "WordModel.txtUnInstall", BindingMode.OneWay);
            // The uninstall panel's visibility is driven by UnInstallVisible, so the source can
            // hide this whole group independently of the radio button's state.
            AcWpfUtility.SetBindControl(this.pnlUninstall, StackPanel.VisibilityProperty, "UnInstallVisible", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtDescUninstall, TextBlock.MarginProperty, "Margin_txtDesc", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtDescUninstall, TextBlock.TextProperty, "WordModel.txtDescUninstall", BindingMode.OneWay);
            // MaterialDesignThemes.Wpf.Card.MarginProperty resolves to
            // FrameworkElement.MarginProperty, the same identifier used for the other margins.
            AcWpfUtility.SetBindControl(this.cdExtSelect, MaterialDesignThemes.Wpf.Card.MarginProperty, "Margin_cdExtSelect", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cmbExtSelect, ComboBox.MarginProperty, "Margin_cmbExtSelect", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cmbExtSelect, HintAssist.HintProperty, "WordModel.cmbExtSelect", BindingMode.OneWay);
            // TextBlock.FontSizeProperty and Control.FontSizeProperty are both owners of
            // TextElement.FontSizeProperty, so this sets the combo box's own font size; every
            // control bound to "FontSize" scales together from one source value.
            AcWpfUtility.SetBindControl(this.cmbExtSelect, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cmbExtSelect, ComboBoxCustom.ItemListProperty, "ExtSelectItem", BindingMode.OneWay);
            // The list is fed OneWay from ExtSelectItem while the choice is exchanged TwoWay as an
            // ID through SelectExtKindId, so the source stores the selected kind's ID rather than
            // the item object.
            AcWpfUtility.SetBindControl(this.cmbExtSelect, ComboBoxCustom.SelectedIDProperty, "SelectExtKindId", BindingMode.TwoWay);
            #endregion

            #region <<親アプリ : Partner App アンインストール>>
            // 処理方法 : Partner App アンインストール
            AcWpfUtility.SetBindControl(this.txtPartnerAppUnInstall, TextBlock.MarginProperty, "Margin_txtDesc", BindingMode.OneWay);
            // Margin_txtDesc is shared by every description text block on the screen, so changing
            // that one source value moves all of them at once.
            AcWpfUtility.SetBindControl(this.txtPartnerAppUnInstall, TextBlock.TextProperty, "WordModel.txtPartnerAppUnInstall", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtDescPartnerAppUninstall, TextBlock.MarginProperty, "Margin_txtDesc", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtDescPartnerAppUninstall, TextBlock.TextProperty, "WordModel.txtDescPartnerAppUninstall", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cdPartnerAppExtSelect, MaterialDesignThemes.Wpf.Card.MarginProperty, "Margin_cdExtSelect", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cmbPartnerAppExtSelect, ComboBox.MarginProperty, "Margin_cmbExtSelect", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cmbPartnerAppExtSelect, HintAssist.HintProperty, "WordModel.cmbPartnerAppExtSelect", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cmbPartnerAppExtSelect, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cmbPartnerAppExtSelect, ComboBoxCustom.ItemListProperty, "PartnerAppExtSelectItem", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cmbPartnerAppExtSelect, ComboBoxCustom.SelectedIDProperty, "PartnerAppSelectExtKindId", BindingMode.TwoWay);
            // The Partner App uninstall group is shown or hidden through PnliPROAppVisible,
            // separate from the PnlPartnerAppVisible panel bound further down.
            AcWpfUtility.SetBindControl(this.pnliPROApp, StackPanel.VisibilityProperty, "PnliPROAppVisible", BindingMode.OneWay);
            #endregion

            #region <<AiRelay>>
            // AiRelay
            AcWpfUtility.SetBindControl(this.pnlAiRelay, StackPanel.VisibilityProperty, "PnlAiRelayVisible", BindingMode.OneWay);
            #endregion

            #region <<PartnerApp>>
            // PartnerApp
            AcWpfUtility.SetBindControl(this.pnlPartnerApp, StackPanel.VisibilityProperty, "PnlPartnerAppVisible", BindingMode.OneWay);
            #endregion

            #region <<アプリケーション一覧 : 全アプリアンインストール>>
            // UserControl.MarginProperty on a RadioButton is again the inherited
            // FrameworkElement.MarginProperty, so it sets the button's margin like Margin_rb does
            // for rbUnInstall.
            AcWpfUtility.SetBindControl(this.rbAllAppUnInstall, UserControl.MarginProperty, "Margin_rb", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.rbAllAppUnInstall, RadioButton.IsCheckedProperty, "SelectAllAppUnInstall", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.txtAllAppUnInstall, TextBlock.TextProperty, "WordModel.txtAllAppUnInstall", BindingMode.OneWay);
            #endregion

            #region <<アプリケーション一覧 : AiRelayアンインストール>>
            // Same text-card-combo pattern as the uninstall and Partner App groups, but with its
            // own source properties, so the three selections stay independent.
            AcWpfUtility.SetBindControl(this.txtAiRelayUnInstall, TextBlock.MarginProperty, "Margin_txtDesc", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtAiRelayUnInstall, TextBlock.TextProperty, "WordModel.txtAiRelayUnInstall", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cdAiRelayExtSelect, MaterialDesignThemes.Wpf.Card.MarginProperty, "Margin_cdExtSelect", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cmbAiRelayExtSelect, ComboBox.MarginProperty, "Margin_cmbExtSelect", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cmbAiRelayExtSelect, HintAssist.HintProperty, "WordModel.cmbAiRelayExtSelect", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cmbAiRelayExtSelect, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.cmbAiRelayExtSelect, ComboBoxCustom.ItemListProperty, "AiRelayExtSelectItem", BindingMode.OneWay);
            // AiRelaySelectExtKindId receives the ID of the kind picked from AiRelayExtSelectItem
            // and can also preset the selection from the source.
            AcWpfUtility.SetBindControl(this.cmbAiRelayExtSelect, ComboBoxCustom.SelectedIDProperty, "AiRelaySelectExtKindId", BindingMode.TwoWay);
            #endregion

            #region <<アプリケーション一覧 : アプリケーションライセンスキー削除>>
            AcWpfUtility.SetBindControl(this.rbDeleteKey, UserControl.MarginProperty, "Margin_rb", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.rbDeleteKey, RadioButton.IsCheckedProperty, "SelectDeleteKey", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.txtDeleteKey, TextBlock.TextProperty, "WordModel.txtDeleteKey", BindingMode.OneWay);
            // Only the description below the delete-key option is toggled by DeleteKeyVisible; the
            // radio button and its label stay visible either way.
            AcWpfUtility.SetBindControl(this.txtDescDeleteKey, TextBlock.VisibilityProperty, "DeleteKeyVisible", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtDescDeleteKey, TextBlock.MarginProperty, "Margin_txtDesc", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(this.txtDescDeleteKey, TextBlock.TextProperty, "WordModel.txtDescDeleteKey", BindingMode.OneWay);
            #endregion

            #region <<メインパネル : 開始ボタン>>
            // 開始ボタン
            AcWpfUtility.SetBindControl(this.btnStart, Button.ContentProperty, "WordModel.btnStart", BindingMode.OneWay);
            // The tooltip text comes from BtnStartTooltip rather than WordModel, so the source can
            // give a different hint depending on the current state.
            AcWpfUtility.SetBindControl(this.btnStart, Button.ToolTipProperty, "BtnStartTooltip", BindingMode.OneWay);
            // The click runs StartButtonCommand; with a WPF ICommand bound to Command, the button
            // is disabled whenever the command's CanExecute returns false.
            AcWpfUtility.SetBindControl(this.btnStart, Button.CommandProperty, "StartButtonCommand", BindingMode.OneWay);
            #endregion

            #region ★★★★★★★★★★★★★★★★★　アプリケーション一覧 : KMS Camera　★★★★★★★★★★★★★★★★★
            #region <<アプリケーション一覧 : KMS カメラ選択>>
            // TextBlock
            AcWpfUtility.SetBindControl(this.lblSelectKMSCamera, TextBlock.TextProperty, "WordModel.lblSelectKMSCamera", BindingMode.OneWay);
            #endregion

            #region <<アプリケーション一覧 : チェックボックスグループ>>
            // The KMS camera boxes come in pairs of bindings, a TwoWay check state and a OneWay
            // caption from WordModel, numbered 1 to 4, each with its own source property.
            AcWpfUtility.SetBindControl(this.chkAplCamera1, ToggleButton.IsCheckedProperty, "ChkAplCamera1Check", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.chkAplCamera1, CheckBoxCustom.DispTextProperty, "WordModel.chkAplCamera1", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.chkAplCamera2, ToggleButton.IsCheckedProperty, "ChkAplCamera2Check", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.chkAplCamera2, CheckBoxCustom.DispTextProperty, "WordModel.chkAplCamera2", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.chkAplCamera3, ToggleButton.IsCheckedProperty, "ChkAplCamera3Check", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.chkAplCamera3, CheckBoxCustom.DispTextProperty, "WordModel.chkAplCamera3", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.chkAplCamera4, ToggleButton.IsCheckedProperty, "ChkAplCamera4Check", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.chkAplCamera4, CheckBoxCustom.DispTextProperty, "WordModel.chkAplCamera4", BindingMode.OneWay);
            #endregion
            #endregion

            #region ★★★★★★★★★★★★★★★★★　アプリケーション一覧 : アプリケーション一覧 : Partner App　パートナーアプリ　★★★★★★★★★★★★★★★★★

            #region <<アプリケーション一覧 : Partner App>>
            // TextBlock
            AcWpfUtility.SetBindControl(this.lblSelectPtnCamera, TextBlock.TextProperty, "WordModel.lblSelectPtnCamera", BindingMode.OneWay);
            #endregion

            #region <<アプリケーション一覧 : Partner Appアプリケーション一覧 : チェックボックスグループ>>
            // The source paths here use the ChkPtnCamera prefix, while the controls are named
            // chkPartnerAplCamera; the paths are plain strings the compiler never checks, so a
            // mistyped or renamed property fails only at run time as a binding error, and the
            // control keeps its default value.
            AcWpfUtility.SetBindControl(this.chkPartnerAplCamera1, ToggleButton.IsCheckedProperty, "ChkPtnCamera1Check", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.chkPartnerAplCamera1, CheckBoxCustom.DispTextProperty, "WordModel.chkPartnerAplCamera1", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.chkPartnerAplCamera2, ToggleButton.IsCheckedProperty, "ChkPtnCamera2Check", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.chkPartnerAplCamera2, CheckBoxCustom.DispTextProperty, "WordModel.chkPartnerAplCamera2", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.chkPartnerAplCamera3, ToggleButton.IsCheckedProperty, "ChkPtnCamera3Check", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.chkPartnerAplCamera3, CheckBoxCustom.DispTextProperty, "WordModel.chkPartnerAplCamera3", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.chkPartnerAplCamera4, ToggleButton.IsCheckedProperty, "ChkPtnCamera4Check", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.chkPartnerAplCamera4, CheckBoxCustom.DispTextProperty, "WordModel.chkPartnerAplCamera4", BindingMode.OneWay);
            #endregion
            #endregion

            #region  ★★★★★★★★★★★★★★★★★　アプリケーション一覧 : AiRelay　★★★★★★★★★★★★★★★★★

            #region アプリケーション一覧 : AiRelay アプリリスト
            // The AiRelay list's heading text comes from WordModel like the KMS and Partner App
            // headings.
            AcWpfUtility.SetBindControl(this.lblSelectAiRelayCamera, TextBlock.TextProperty, "WordModel.lblSelectAiRelayCamera", BindingMode.OneWay);
            #endregion

            #region アプリケーション一覧 : AiRelayアプリケーション一覧 : チェックボックスグループ
            // This group binds camera boxes 2, 3 and 4 only; each pairs TwoWay check state with a
            // OneWay caption, as in the groups above.
            AcWpfUtility.SetBindControl(this.chkAiRelayAplCamera2, ToggleButton.IsCheckedProperty, "ChkAiRelayAplCamera2Check", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.chkAiRelayAplCamera2, CheckBoxCustom.DispTextProperty, "WordModel.chkAiRelayAplCamera2", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.chkAiRelayAplCamera3, ToggleButton.IsCheckedProperty, "ChkAiRelayAplCamera3Check", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.chkAiRelayAplCamera3, CheckBoxCustom.DispTextProperty, "WordModel.chkAiRelayAplCamera3", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(this.chkAiRelayAplCamera4, ToggleButton.IsCheckedProperty, "ChkAiRelayAplCamera4Check", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.chkAiRelayAplCamera4, CheckBoxCustom.DispTextProperty, "WordModel.chkAiRelayAplCamera4", BindingMode.OneWay);

            // The AiRelay uninstall box sits in the same group and is bound the same way, so its
            // check state reaches the source through ChkAiRelayUninstallCheck alongside the camera
            // flags.
            AcWpfUtility.SetBindControl(this.chkAiRelayUninstall, ToggleButton.IsCheckedProperty, "ChkAiRelayUninstallCheck", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.chkAiRelayUninstall, CheckBoxCustom.DispTextProperty, "WordModel.chkAiRelayUninstall", BindingMode.OneWay);
            #endregion
            #endregion

            #endregion
        }
        #endregion
    }
}
