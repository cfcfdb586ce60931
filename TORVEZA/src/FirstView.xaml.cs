/*
 * Code-behind for a WPF user control with two parts: a basic mode with six toggle-button menu
 * rows, and a pro mode that lays out twelve operation panels in a grid. It also holds a network
 * adapter picker, two check boxes and a Next button. The constructor does all the setup. It scales
 * button and icon sizes, passes each control, dependency property and view-model path string to
 * AcWpfUtility.SetBindControl, attaches handlers, fills icon hosts from IconItemData and places
 * the pro panels in grid cells. The handlers then react to the user: clicking a basic row flips
 * the toggle button found through btnDic by the row's Tag, each toggle repaints its parent
 * DockPanel, a NIC selection swaps the adapter icon by the view model's WiredFlg, and collapsing
 * pnlProIEEE8021x re-packs the pro grid. The only state shared between handlers is btnDic and the
 * two adapter icons, both built in the constructor.
 */
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// FirstView.xaml の相互作用ロジック
    /// </summary>
    public partial class FirstView : UserControl
    {

        /// <summary>
        /// 有線アイコンデータ
        /// </summary>
        private IconItemData _wiredIcon { get; set; }
        /// <summary>
        /// 無線アイコンデータ
        /// </summary>
        private IconItemData _wiressIcon { get; set; }

        /// <summary>
        /// ボタンコントロールリスト
        /// </summary>
        private Dictionary<int, ToggleButton> btnDic;

        /// トグルボタン横幅(36px)
        private int TOGGLEBTNSIZE = 36;
        /// アイコン横幅(24px)
        private int ICONSIZE = 24;
        /// トグルボタンサイズ
        public double ToggleBtnSize { get; set; }
        /// アイコンサイズ
        public double IconSize { get; set; }

        /// <summary>
        /// Everything here runs once per instance. Sizes, tags, handlers and grid positions set
        /// here are not recomputed later, so assigning ToggleBtnSize or IconSize after construction
        /// leaves the controls at their old size.
        /// </summary>
        public FirstView()
        {
            // Must run first: the named controls used below, such as btnIPChange and pnlBaseLayer,
            // come from the XAML loaded here and are not yet set before it.
            InitializeComponent();

            // Scales the 36 px design width by the ratio from AcWpfUtility. With a ratio of 1.5
            // this gives 54, and that value is used for both width and height, so the toggle
            // buttons stay square.
            this.ToggleBtnSize = this.TOGGLEBTNSIZE * AcWpfUtility.CalculationWidthScalingRatio();
            // Same scaling for icons: 24 times 1.5 gives 36. At any ratio an icon's side stays two
            // thirds of its button's side.
            this.IconSize = this.ICONSIZE * AcWpfUtility.CalculationWidthScalingRatio();

            // Maps each basic-mode menu value to its toggle button, so BasicMode_TextBlockClick
            // can find a button from the integer in a clicked row's Tag. Dictionary.Add throws if
            // two MenuItemPanel members share a value, so the six keys must stay distinct. The
            // same six values are written to the row panels' Tags further down.
            this.btnDic = new Dictionary<int, ToggleButton>();
            this.btnDic.Add((int)FirstViewModel.MenuItemPanel.IpSetting, this.btnIPChange);
            this.btnDic.Add((int)FirstViewModel.MenuItemPanel.AdminUser, this.btnAdminUser);
            this.btnDic.Add((int)FirstViewModel.MenuItemPanel.Download, this.btnDownload);
            this.btnDic.Add((int)FirstViewModel.MenuItemPanel.Upload, this.btnUpload);
            this.btnDic.Add((int)FirstViewModel.MenuItemPanel.FirmVerUp, this.btnFirmVerUp);
            this.btnDic.Add((int)FirstViewModel.MenuItemPanel.CamRestart, this.btnCamRestart);

            #region 全体
            /// ベースlayer マージン
            AcWpfUtility.SetBindControl(this.pnlBaseLayer, FrameworkElement.MarginProperty, "Margin_PnlBase");

            /// 再設定情報
            AcWpfUtility.SetBindControl(this.lblDescReSetting, TextBlock.TextProperty, "WordModel.NextNWConfig");
            // The same BtnNextVisible path also drives btnNext's visibility, so this re-setting
            // note appears and disappears together with the Next button.
            AcWpfUtility.SetBindControl(this.lblDescReSetting, FrameworkElement.MarginProperty, "Margin_DescReSetting");
            AcWpfUtility.SetBindControl(this.lblDescReSetting, Control.VisibilityProperty, "BtnNextVisible");


            // NW選択ラベル
            AcWpfUtility.SetBindControl(this.lblSelectNWAdpter, TextBlock.TextProperty, "WordModel.SelectNetwork");
            AcWpfUtility.SetBindControl(this.lblSelectNWAdpter, FrameworkElement.MarginProperty, "Margin_SelectNWAdapter");
            // This label and the NIC card below share NicSelectVisible, so both show or hide as
            // one.
            AcWpfUtility.SetBindControl(this.lblSelectNWAdpter, Control.VisibilityProperty, "NicSelectVisible");

            // 選択NWカード
            AcWpfUtility.SetBindControl(this.cdSelectNIC, FrameworkElement.MarginProperty, "Margin_CdSelectNic");
            AcWpfUtility.SetBindControl(this.cdSelectNIC, Control.VisibilityProperty, "NicSelectVisible");
            // When the card goes from visible to hidden, cdSelectNIC_IsVisibleChanged moves
            // keyboard focus to rbBasicMode.
            this.cdSelectNIC.IsVisibleChanged += cdSelectNIC_IsVisibleChanged;

            /// NIC選択プルダウン
            AcWpfUtility.SetBindControl(this.cmbNicAdapter, FrameworkElement.MarginProperty, "Margin_NicAdapter");
            AcWpfUtility.SetBindControl(this.cmbNicAdapter, FrameworkElement.WidthProperty, "ComboBoxWidth");
            // Every selection change reruns changeNetworkInterfaceCard, which swaps imgSelectNic's
            // icon between wired and wireless.
            this.cmbNicAdapter.SelectionChanged += changeNetworkInterfaceCard;
            /// NIC選択プルダウンアイコン
            AcWpfUtility.SetBindControl(this.imgSelectNic, FrameworkElement.MarginProperty, "Margin_SelectNicImg");
            // Depends on IconSize having been computed above; moving these lines before that
            // calculation would give a size of zero.
            this.imgSelectNic.Width = IconSize;
            this.imgSelectNic.Height = IconSize;

            // netlabel
            AcWpfUtility.SetBindControl(this.lvlNetWorkSetting, FrameworkElement.MarginProperty, "Margin_lvlNetWorkSetting");


            /// 初期モード
            AcWpfUtility.SetBindControl(this.lblInitialMode, TextBlock.TextProperty, "WordModel.InitialMode");
            AcWpfUtility.SetBindControl(this.lblInitialMode, FrameworkElement.MarginProperty, "Margin_InitialMode");
            AcWpfUtility.SetBindControl(this.rbBasicMode, ContentControl.ContentProperty, "WordModel.BasicMode");
            AcWpfUtility.SetBindControl(this.rbBasicMode, Control.FontSizeProperty, "FontSize18px");
            AcWpfUtility.SetBindControl(this.rbBasicMode, FrameworkElement.MarginProperty, "Margin_BasicMode");
            // TwoWay, so checking the radio button writes BasicModeFlg back, not only reads it.
            AcWpfUtility.SetBindControl(this.rbBasicMode, ToggleButton.IsCheckedProperty, "BasicModeFlg", BindingMode.TwoWay);

            /// 操作選択
            AcWpfUtility.SetBindControl(this.lblSelectOperation, TextBlock.TextProperty, "WordModel.BasicModeTxt");
            AcWpfUtility.SetBindControl(this.lblSelectOperation, FrameworkElement.MarginProperty, "Margin_SelectOperation");
            AcWpfUtility.SetBindControl(this.pnlSelectBasic, FrameworkElement.MarginProperty, "Margin_SelectBasic");


            /// 初期モード選択時
            /// 初期設定
            AcWpfUtility.SetBindControl(this.lblInitialSettings, TextBlock.TextProperty, "WordModel.InitialSetting");
            AcWpfUtility.SetBindControl(this.lblInitialSettings, FrameworkElement.MarginProperty, "Margin_BasicModeMenu");
            AcWpfUtility.SetBindControl(this.lblMaintenance, TextBlock.TextProperty, "WordModel.Maintenance");
            AcWpfUtility.SetBindControl(this.lblMaintenance, FrameworkElement.MarginProperty, "Margin_BasicModeMenu");

            /// IP変更メニュー
            AcWpfUtility.SetBindControl(this.lblIpSetting, TextBlock.TextProperty, "WordModel.IpSetting");

            // TwoWay binding to NavigationIpSetting. The row click handler flips IsChecked
            // directly in code, and that change also travels back to the view model through this
            // binding.
            AcWpfUtility.SetBindControl(this.btnIPChange, ToggleButton.IsCheckedProperty, "NavigationIpSetting", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.pnlIpChange, FrameworkElement.MarginProperty, "Margin_MenuBtn");
            // The tooltip is set on the row panel rather than on the button, so it shows when
            // hovering anywhere in the row.
            AcWpfUtility.SetBindControl(this.pnlIpChange, FrameworkElement.ToolTipProperty, "WordModel.IpSettingTooltip");
            AcWpfUtility.SetBindControl(this.btnIPChange, FrameworkElement.MarginProperty, "Margin_ToggleBtn");
            // Width and height are assigned once from the scaled size rather than bound, so they
            // do not follow any later change of the ratio.
            this.btnIPChange.Width = ToggleBtnSize;
            this.btnIPChange.Height = ToggleBtnSize;
            this.contentIPChange.Width = IconSize;
            this.contentIPChange.Height = IconSize;
            // The Tag carries the enum value as a boxed int. BasicMode_TextBlockClick reads it
            // back as the btnDic key, so the Tag here and the dictionary entry must name the same
            // member.
            this.pnlIpChange.Tag = (int)FirstViewModel.MenuItemPanel.IpSetting;
            // A mouse press anywhere on the row panel, including its text, toggles this row's
            // button.
            this.pnlIpChange.MouseDown += new MouseButtonEventHandler(this.BasicMode_TextBlockClick);
            // Checked and Unchecked both go to ToggleBtn_Checked, which picks the background from
            // the new IsChecked value, so the row is repainted in both directions.
            this.btnIPChange.Checked += new RoutedEventHandler(this.ToggleBtn_Checked);
            this.btnIPChange.Unchecked += new RoutedEventHandler(this.ToggleBtn_Checked);

            /// 管理者ユーザー作成メニュー
            AcWpfUtility.SetBindControl(this.lblAdminUser, TextBlock.TextProperty, "WordModel.AdminUser");

            // Same wiring as the IP row: TwoWay check state, row margin and tooltip, a scaled
            // size, a Tag from MenuItemPanel, a row click handler and both toggle events.
            AcWpfUtility.SetBindControl(this.btnAdminUser, ToggleButton.IsCheckedProperty, "NavigationAdminUser", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.pnlAdminUser, FrameworkElement.MarginProperty, "Margin_MenuBtn");
            AcWpfUtility.SetBindControl(this.pnlAdminUser, FrameworkElement.ToolTipProperty, "WordModel.AdminUserTooltip");
            AcWpfUtility.SetBindControl(this.btnAdminUser, FrameworkElement.MarginProperty, "Margin_ToggleBtn");
            this.btnAdminUser.Width = ToggleBtnSize;
            this.btnAdminUser.Height = ToggleBtnSize;
            this.contentAdminUser.Width = IconSize;
            this.contentAdminUser.Height = IconSize;
            this.pnlAdminUser.Tag = (int)FirstViewModel.MenuItemPanel.AdminUser;
            this.pnlAdminUser.MouseDown += new MouseButtonEventHandler(this.BasicMode_TextBlockClick);
            this.btnAdminUser.Checked += new RoutedEventHandler(this.ToggleBtn_Checked);
            this.btnAdminUser.Unchecked += new RoutedEventHandler(this.ToggleBtn_Checked);

            /// ダンプ情報取得メニュー
            AcWpfUtility.SetBindControl(this.lblDownload, TextBlock.TextProperty, "WordModel.Download");

            AcWpfUtility.SetBindControl(this.btnDownload, ToggleButton.IsCheckedProperty, "NavigationDownload", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.pnlDownload, FrameworkElement.ToolTipProperty, "WordModel.DownloadTooltip");
            AcWpfUtility.SetBindControl(this.pnlDownload, FrameworkElement.MarginProperty, "Margin_MenuBtn");
            AcWpfUtility.SetBindControl(this.btnDownload, FrameworkElement.MarginProperty, "Margin_ToggleBtn");
            this.btnDownload.Width = ToggleBtnSize;
            this.btnDownload.Height = ToggleBtnSize;
            this.contentDownload.Width = IconSize;
            this.contentDownload.Height = IconSize;
            this.pnlDownload.Tag = (int)FirstViewModel.MenuItemPanel.Download;
            this.pnlDownload.MouseDown += new MouseButtonEventHandler(this.BasicMode_TextBlockClick);
            this.btnDownload.Checked += new RoutedEventHandler(this.ToggleBtn_Checked);
            this.btnDownload.Unchecked += new RoutedEventHandler(this.ToggleBtn_Checked);

            /// データ転送メニュー
            AcWpfUtility.SetBindControl(this.lblUpload, TextBlock.TextProperty, "WordModel.Upload");

            AcWpfUtility.SetBindControl(this.btnUpload, ToggleButton.IsCheckedProperty, "NavigationUpload", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.pnlUpload, FrameworkElement.ToolTipProperty, "WordModel.UploadTooltip");
            AcWpfUtility.SetBindControl(this.pnlUpload, FrameworkElement.MarginProperty, "Margin_MenuBtn");
            AcWpfUtility.SetBindControl(this.btnUpload, FrameworkElement.MarginProperty, "Margin_ToggleBtn");
            this.btnUpload.Width = ToggleBtnSize;
            this.btnUpload.Height = ToggleBtnSize;
            this.contentUpload.Width = IconSize;
            this.contentUpload.Height = IconSize;
            this.pnlUpload.Tag = (int)FirstViewModel.MenuItemPanel.Upload;
            this.pnlUpload.MouseDown += new MouseButtonEventHandler(this.BasicMode_TextBlockClick);
            this.btnUpload.Checked += new RoutedEventHandler(this.ToggleBtn_Checked);
            this.btnUpload.Unchecked += new RoutedEventHandler(this.ToggleBtn_Checked);

            /// ファーム アップだメニュー
            AcWpfUtility.SetBindControl(this.lblFirmVerUp, TextBlock.TextProperty, "WordModel.FirmVerUp");

            AcWpfUtility.SetBindControl(this.btnFirmVerUp, ToggleButton.IsCheckedProperty, "NavigationFirmVerUp", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.pnlFirmVerUp, FrameworkElement.ToolTipProperty, "WordModel.FirmVerUpTooltip");
            AcWpfUtility.SetBindControl(this.pnlFirmVerUp, FrameworkElement.MarginProperty, "Margin_MenuBtn");
            AcWpfUtility.SetBindControl(this.btnFirmVerUp, FrameworkElement.MarginProperty, "Margin_ToggleBtn");
            this.btnFirmVerUp.Width = ToggleBtnSize;
            this.btnFirmVerUp.Height = ToggleBtnSize;
            this.contentFirmVerUp.Width = IconSize;
            this.contentFirmVerUp.Height = IconSize;
            this.pnlFirmVerUp.Tag = (int)FirstViewModel.MenuItemPanel.FirmVerUp;
            this.pnlFirmVerUp.MouseDown += new MouseButtonEventHandler(this.BasicMode_TextBlockClick);
            this.btnFirmVerUp.Checked += new RoutedEventHandler(this.ToggleBtn_Checked);
            this.btnFirmVerUp.Unchecked += new RoutedEventHandler(this.ToggleBtn_Checked);

            /// カメラ再起動メニュー
            AcWpfUtility.SetBindControl(this.lblCamRestart, TextBlock.TextProperty, "WordModel.CamRestart");

            // The view-model path for this button is NavigationInitialize, and its icon below is
            // navigation_Initialize, even though the controls are named CamRestart.
            AcWpfUtility.SetBindControl(this.btnCamRestart, ToggleButton.IsCheckedProperty, "NavigationInitialize", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(this.btnCamRestart, FrameworkElement.MarginProperty, "Margin_ToggleBtn");
            AcWpfUtility.SetBindControl(this.pnlCamRestart, FrameworkElement.MarginProperty, "Margin_MenuBtn");
            AcWpfUtility.SetBindControl(this.pnlCamRestart, FrameworkElement.ToolTipProperty, "WordModel.CamRestartTooltip");
            this.btnCamRestart.Width = ToggleBtnSize;
            this.btnCamRestart.Height = ToggleBtnSize;
            this.contentCamRestart.Width = IconSize;
            this.contentCamRestart.Height = IconSize;
            this.pnlCamRestart.Tag = (int)FirstViewModel.MenuItemPanel.CamRestart;
            this.pnlCamRestart.MouseDown += new MouseButtonEventHandler(this.BasicMode_TextBlockClick);
            this.btnCamRestart.Checked += new RoutedEventHandler(this.ToggleBtn_Checked);
            this.btnCamRestart.Unchecked += new RoutedEventHandler(this.ToggleBtn_Checked);

            #endregion


            #region プロモード選択時
            /// プロモード
            AcWpfUtility.SetBindControl(this.rbProMode, ContentControl.ContentProperty, "WordModel.ProMode");
            AcWpfUtility.SetBindControl(this.rbProMode, Control.FontSizeProperty, "FontSize18px");
            AcWpfUtility.SetBindControl(this.rbProMode, FrameworkElement.MarginProperty, "Margin_ProMode");
            // TwoWay like the basic-mode radio button; each radio button writes its own flag,
            // BasicModeFlg or ProModeFlg.
            AcWpfUtility.SetBindControl(this.rbProMode, ToggleButton.IsCheckedProperty, "ProModeFlg", BindingMode.TwoWay);


            /// 操作選択
            AcWpfUtility.SetBindControl(this.lblAllOperation, TextBlock.TextProperty, "WordModel.ProModeTxt");
            AcWpfUtility.SetBindControl(this.lblAllOperation, FrameworkElement.MarginProperty, "Margin_AllOperation");
            AcWpfUtility.SetBindControl(this.cdProDesctiption, FrameworkElement.MarginProperty, "Margin_ProDescription");


            // IP設定モード
            AcWpfUtility.SetBindControl(this.lblProIpSetting, TextBlock.TextProperty, "WordModel.IpSetting");
            // Pro-mode rows get only text, tooltip, margins and icon size here. They have no
            // toggle buttons and no click handlers attached in this code.
            AcWpfUtility.SetBindControl(this.pnlProIpSetting, FrameworkElement.ToolTipProperty, "WordModel.IpSettingTooltip");
            AcWpfUtility.SetBindControl(this.pnlProIpSetting, FrameworkElement.MarginProperty, "Margin_ProDescContent");
            AcWpfUtility.SetBindControl(this.contentProIpSetting, FrameworkElement.MarginProperty, "Margin_ProIcon");
            this.contentProIpSetting.Width = IconSize;
            this.contentProIpSetting.Height = IconSize;


            // 録画設定
            AcWpfUtility.SetBindControl(this.lblProRecSetting, TextBlock.TextProperty, "WordModel.RecSetting");
            AcWpfUtility.SetBindControl(this.pnlProRecSetting, FrameworkElement.ToolTipProperty, "WordModel.RecSettingTooltip");
            AcWpfUtility.SetBindControl(this.pnlProRecSetting, FrameworkElement.MarginProperty, "Margin_ProDescContent");
            AcWpfUtility.SetBindControl(this.contentProRecSetting, FrameworkElement.MarginProperty, "Margin_ProIcon");
            this.contentProRecSetting.Width = IconSize;
            this.contentProRecSetting.Height = IconSize;


            // ダンプ情報取得
            AcWpfUtility.SetBindControl(this.lblProDownload, TextBlock.TextProperty, "WordModel.Download");
            AcWpfUtility.SetBindControl(this.pnlProDownload, FrameworkElement.ToolTipProperty, "WordModel.DownloadTooltip");
            AcWpfUtility.SetBindControl(this.pnlProDownload, FrameworkElement.MarginProperty, "Margin_ProDescContent");
            AcWpfUtility.SetBindControl(this.contentProDonwload, FrameworkElement.MarginProperty, "Margin_ProIcon");
            this.contentProDonwload.Width = IconSize;
            this.contentProDonwload.Height = IconSize;


            // バスカメラ再起動 
            AcWpfUtility.SetBindControl(this.lblProInitialize, TextBlock.TextProperty, "WordModel.CamRestart_pro");
            AcWpfUtility.SetBindControl(this.pnlProInitialize, FrameworkElement.ToolTipProperty, "WordModel.CamRestartProTooltip");
            AcWpfUtility.SetBindControl(this.pnlProInitialize, FrameworkElement.MarginProperty, "Margin_ProDescContent");
            AcWpfUtility.SetBindControl(this.contentProInitialize, FrameworkElement.MarginProperty, "Margin_ProIcon");
            this.contentProInitialize.Width = IconSize;
            this.contentProInitialize.Height = IconSize;


            // 管理者ユーザー作成
            AcWpfUtility.SetBindControl(this.lblProAdminUser, TextBlock.TextProperty, "WordModel.AdminUser");
            AcWpfUtility.SetBindControl(this.pnlProAdminUser, FrameworkElement.ToolTipProperty, "WordModel.AdminUserTooltip");
            AcWpfUtility.SetBindControl(this.pnlProAdminUser, FrameworkElement.MarginProperty, "Margin_ProDescContent");
            AcWpfUtility.SetBindControl(this.contentProAdminUser, FrameworkElement.MarginProperty, "Margin_ProIcon");
            this.contentProAdminUser.Width = IconSize;
            this.contentProAdminUser.Height = IconSize;


            // CGIリスト送信
            AcWpfUtility.SetBindControl(this.lblProSendCgi, TextBlock.TextProperty, "WordModel.CgiListSend");
            AcWpfUtility.SetBindControl(this.pnlProSendCgi, FrameworkElement.ToolTipProperty, "WordModel.CgiListTooltip");
            AcWpfUtility.SetBindControl(this.pnlProSendCgi, FrameworkElement.MarginProperty, "Margin_ProDescContent");
            AcWpfUtility.SetBindControl(this.contentProSendCgi, FrameworkElement.MarginProperty, "Margin_ProIcon");
            this.contentProSendCgi.Width = IconSize;
            this.contentProSendCgi.Height = IconSize;


            // データ転送
            AcWpfUtility.SetBindControl(this.lblProUpload, TextBlock.TextProperty, "WordModel.Upload");
            AcWpfUtility.SetBindControl(this.pnlProUpload, FrameworkElement.ToolTipProperty, "WordModel.UploadTooltip");
            AcWpfUtility.SetBindControl(this.pnlProUpload, FrameworkElement.MarginProperty, "Margin_ProDescContent");
            AcWpfUtility.SetBindControl(this.contentProUpload, FrameworkElement.MarginProperty, "Margin_ProIcon");
            this.contentProUpload.Width = IconSize;
            this.contentProUpload.Height = IconSize;


            // カメラ設定
            AcWpfUtility.SetBindControl(this.lblProCamSetting, TextBlock.TextProperty, "WordModel.CamSetting");
            AcWpfUtility.SetBindControl(this.pnlProCamSetting, FrameworkElement.ToolTipProperty, "WordModel.CamSettingTooltip");
            AcWpfUtility.SetBindControl(this.pnlProCamSetting, FrameworkElement.MarginProperty, "Margin_ProDescContent");
            AcWpfUtility.SetBindControl(this.contentProCamSetting, FrameworkElement.MarginProperty, "Margin_ProIcon");
            this.contentProCamSetting.Width = IconSize;
            this.contentProCamSetting.Height = IconSize;


            // ルート証明書メニュー
            AcWpfUtility.SetBindControl(this.pnlProIEEE8021x, Control.VisibilityProperty, "HttpOnlyVisible");
            AcWpfUtility.SetBindControl(this.pnlProIEEE8021x, FrameworkElement.ToolTipProperty, "WordModel.IEEE8021xTooltip");
            // Attached to this panel only. pnlProExtSoftware has no handler of its own, so its gap
            // is closed solely by the re-layout triggered from this panel.
            pnlProIEEE8021x.IsVisibleChanged += IconPositionChange;
            AcWpfUtility.SetBindControl(this.lblProIEEE8021x, TextBlock.TextProperty, "WordModel.IEEE8021x");
            AcWpfUtility.SetBindControl(this.pnlProIEEE8021x, FrameworkElement.MarginProperty, "Margin_ProDescContent");
            AcWpfUtility.SetBindControl(this.contentProIEEE8021x, FrameworkElement.MarginProperty, "Margin_ProIcon");
            this.contentProIEEE8021x.Width = IconSize;
            this.contentProIEEE8021x.Height = IconSize;


            // 外部通信
            AcWpfUtility.SetBindControl(this.pnlProExtSoftware, TextBlock.TextProperty, "WordModel.ExtSoftwareTooltip");
            AcWpfUtility.SetBindControl(this.pnlProExtSoftware, FrameworkElement.ToolTipProperty, "WordModel.ExtSoftwareTooltip");
            AcWpfUtility.SetBindControl(this.pnlProExtSoftware, Control.VisibilityProperty, "HttpOnlyVisible");
            AcWpfUtility.SetBindControl(this.pnlProExtSoftware, FrameworkElement.MarginProperty, "Margin_ProDescContent");
            AcWpfUtility.SetBindControl(this.contentProExtSoftware, FrameworkElement.MarginProperty, "Margin_ProIcon");
            AcWpfUtility.SetBindControl(this.lblProExtSoftware, TextBlock.TextProperty, "WordModel.ExtSoftware");
            this.contentProExtSoftware.Width = IconSize;
            this.contentProExtSoftware.Height = IconSize;


            // ファーム アップデート
            AcWpfUtility.SetBindControl(this.lblProFirmVerUp, TextBlock.TextProperty, "WordModel.FirmVerUp");
            AcWpfUtility.SetBindControl(this.pnlProFirmVerUp, FrameworkElement.ToolTipProperty, "WordModel.FirmVerUpTooltip");
            AcWpfUtility.SetBindControl(this.pnlProFirmVerUp, FrameworkElement.MarginProperty, "Margin_ProDescContent");
            AcWpfUtility.SetBindControl(this.contentProFirmVerUp, FrameworkElement.MarginProperty, "Margin_ProIcon");
            this.contentProFirmVerUp.Width = IconSize;
            this.contentProFirmVerUp.Height = IconSize;


            // カメラ状態表示
            AcWpfUtility.SetBindControl(this.lblProCamStatusDisp, TextBlock.TextProperty, "WordModel.CamStatusDisp");
            AcWpfUtility.SetBindControl(this.pnlProCamStatusDisp, FrameworkElement.ToolTipProperty, "WordModel.CamStatusDispTooltip");
            AcWpfUtility.SetBindControl(this.pnlProCamStatusDisp, FrameworkElement.MarginProperty, "Margin_ProDescContent");
            AcWpfUtility.SetBindControl(this.contentProCamStatusDisp, FrameworkElement.MarginProperty, "Margin_ProIcon");
            this.contentProCamStatusDisp.Width = IconSize;
            this.contentProCamStatusDisp.Height = IconSize;
            #endregion


            /// カメラ機種情報取得チェックボックス
            AcWpfUtility.SetBindControl(this.chkGetDeviceInfo, CheckBoxCustom.DispTextProperty, "WordModel.DetectDevice");
            // TwoWay: toggling the box writes DetectFlag back to the view model.
            AcWpfUtility.SetBindControl(this.chkGetDeviceInfo, ToggleButton.IsCheckedProperty, "DetectFlag", BindingMode.TwoWay);

            /// 次回から表示しないチェックボックス
            AcWpfUtility.SetBindControl(this.chkNoDispry, CheckBoxCustom.DispTextProperty, "WordModel.NotDispry");
            // NoDispFirstViewFlag is likewise written back whenever this box is toggled.
            AcWpfUtility.SetBindControl(this.chkNoDispry, ToggleButton.IsCheckedProperty, "NoDispFirstViewFlag", BindingMode.TwoWay);

            #region 画面下部   ボタン
            /// 次へボタン
            AcWpfUtility.SetBindControl(this.btnNext, ContentControl.ContentProperty, "WordModel.Next");
            // Next runs StartCommand. IsEnabled is also bound to BtnNextEnable, and a WPF button
            // with a command is usable only when the command can execute and IsEnabled is true.
            AcWpfUtility.SetBindControl(this.btnNext, ButtonBase.CommandProperty, "StartCommand");
            AcWpfUtility.SetBindControl(this.btnNext, Control.VisibilityProperty, "BtnNextVisible");
            AcWpfUtility.SetBindControl(this.btnNext, Control.IsEnabledProperty, "BtnNextEnable");
            AcWpfUtility.SetBindControl(this.btnNext, FrameworkElement.WidthProperty, "ButtonWidth");
            AcWpfUtility.SetBindControl(this.btnNext, FrameworkElement.ToolTipProperty, "WordModel.NextTooltip");
            #endregion

            /// メニューアイコンデータ設定
            SolidColorBrush brush = (SolidColorBrush)System.Windows.Application.Current.FindResource("CardBaseBrush");

            // Basic-mode icons use the CardBaseBrush resource. FindResource throws if the key is
            // missing, and the cast throws if the resource is not a SolidColorBrush.
            var mIPChange = new IconItemData("navigation_IpSetting", brush);            // IP設定
            var mAdminUser = new IconItemData("navigation_AdminUser", brush);           // 管理者ユーザー作成
            var mDownload = new IconItemData("navigation_Download", brush);             // 情報取得
            var mUpload = new IconItemData("navigation_Upload", brush);                 // 情報転送
            var mFirmVerUp = new IconItemData("navigation_FirmVerUp", brush);           // ファームウェア更新

            // The restart icon uses the name navigation_Initialize, as the pro restart row does
            // below.
            var mRestart = new IconItemData("navigation_Initialize", brush);               // 初期化

            // Each icon goes into the ContentControl inside its toggle button, already sized to
            // IconSize above.
            contentIPChange.Content = mIPChange.Icon;
            contentAdminUser.Content = mAdminUser.Icon;
            contentDownload.Content = mDownload.Icon;
            contentUpload.Content = mUpload.Icon;
            contentFirmVerUp.Content = mFirmVerUp.Icon;
            contentCamRestart.Content = mRestart.Icon;

            // The brush variable is reused: every icon built from here on, the adapter icons and
            // all pro icons, takes IconColorBase. The basic icons must therefore be created before
            // this reassignment.
            brush = (SolidColorBrush)System.Windows.Application.Current.FindResource("IconColorBase");

            // NW選択アイコンデータ
            _wiredIcon = new IconItemData("wiredNetworkAdapter", brush);
            // Both adapter icons are created once and kept in properties;
            // changeNetworkInterfaceCard only chooses which one is shown.
            _wiressIcon = new IconItemData("wiressNetworkAdapter", brush);


            #region プロモード選択時
            /// IP設定モード
            var proIpSetting = new IconItemData("navigation_IpSetting", brush);          // IP設定
            /// 録画設定
            var proRecSetting = new IconItemData("navigation_RecSetting", brush);        // 録画設定
            /// ダンプ情報取得
            var proDownload = new IconItemData("navigation_Download", brush);            // ダンプ情報取得
            /// 管理者ユーザー作成
            var proAdminUser = new IconItemData("navigation_AdminUser", brush);          // 管理者ユーザー作成
            /// CGIリスト送信
            var proSendCgi = new IconItemData("navigation_CgiListSend", brush);          // CGIリスト送信
            /// データ転送
            var proUpload = new IconItemData("navigation_Upload", brush);                // データ転送
            /// カメラ設定
            var proCamSetting = new IconItemData("navigation_CamSetting", brush);        // カメラ設定
            /// ルート証明書メニュー
            var proIEEE8021x = new IconItemData("navigation_CaCertificate", brush);      // ルート証明書メニュー
            /// ファーウェア更新
            var proFirmVerUp = new IconItemData("navigation_FirmVerUp", brush);          // ファーム アップデート
            /// バスカメラ再起動 
            var proRestart = new IconItemData("navigation_Initialize", brush);               // バスカメラ再起動
            /// 外部通信
            var proExtSoftware = new IconItemData("navigation_ExtSoftware", brush);      // 外部通信
            /// カメラ状態表示
            var proCamStatus = new IconItemData("navigation_CamStatusDisp", brush);      // カメラ状態表示


            // Pro hosts are filled from their own IconItemData calls, not from the basic-mode ones
            // above, even where the icon name is the same.
            contentProIpSetting.Content = proIpSetting.Icon;
            contentProRecSetting.Content = proRecSetting.Icon;
            contentProDonwload.Content = proDownload.Icon;
            contentProAdminUser.Content = proAdminUser.Icon;
            contentProSendCgi.Content = proSendCgi.Icon;
            contentProUpload.Content = proUpload.Icon;
            contentProCamSetting.Content = proCamSetting.Icon;
            contentProIEEE8021x.Content = proIEEE8021x.Icon;
            contentProFirmVerUp.Content = proFirmVerUp.Icon;
            contentProInitialize.Content = proRestart.Icon;
            contentProExtSoftware.Content = proExtSoftware.Icon;
            contentProCamStatusDisp.Content = proCamStatus.Icon;

            // 行目：1行目
            this.SetPanelGrid(this.pnlProIpSetting, (int)SetRow.Row1, (int)SetColumn.Column1);             // IP設定モード
            // Default pro layout is four rows by three columns: IP setting, admin user, camera
            // setting; recording setting, CGI send, pnlProIEEE8021x; external software, download,
            // upload; firmware update, restart, camera status.
            this.SetPanelGrid(this.pnlProAdminUser, (int)SetRow.Row1, (int)SetColumn.Column2);             // 管理者ユーザー作成
            this.SetPanelGrid(this.pnlProCamSetting, (int)SetRow.Row1, (int)SetColumn.Column3);            // カメラ設定

            // 2行目
            this.SetPanelGrid(this.pnlProRecSetting, (int)SetRow.Row2, (int)SetColumn.Column1);            // 録画設定
            this.SetPanelGrid(this.pnlProSendCgi, (int)SetRow.Row2, (int)SetColumn.Column2);            // CGIリスト送信
            this.SetPanelGrid(this.pnlProIEEE8021x, (int)SetRow.Row2, (int)SetColumn.Column3);            // ルート証明書メニュー

            // 3行目
            this.SetPanelGrid(this.pnlProExtSoftware, (int)SetRow.Row3, (int)SetColumn.Column1);            // 外部通信
            // By default download sits in the third row at column index 2. IconPositionChange
            // moves it to the second row at index 4 when pnlProIEEE8021x is collapsed.
            this.SetPanelGrid(this.pnlProDownload, (int)SetRow.Row3, (int)SetColumn.Column2);            // ダンプ情報取得
            this.SetPanelGrid(this.pnlProUpload, (int)SetRow.Row3, (int)SetColumn.Column3);            // データ転送

            // 4行目
            this.SetPanelGrid(this.pnlProFirmVerUp, (int)SetRow.Row4, (int)SetColumn.Column1);            // ファーム アップデート
            this.SetPanelGrid(this.pnlProInitialize, (int)SetRow.Row4, (int)SetColumn.Column2);            // バスカメラ再起動
            this.SetPanelGrid(this.pnlProCamStatusDisp, (int)SetRow.Row4, (int)SetColumn.Column3);            // カメラ状態表示
            #endregion
        }

        /// <summary>
        /// Column values skip the odd indices, so panels go only into grid columns 0, 2 and 4. This
        /// code never places anything in columns 1 or 3.
        /// </summary>
        enum SetColumn : int
        {
            Column1 = 0,
            Column2 = 2,
            Column3 = 4
        }

        /// <summary>
        /// Plain zero-based row indices 0 to 3, one per pro grid row.
        /// </summary>
        enum SetRow : int
        {
            Row1 = 0,
            Row2 = 1,
            Row3 = 2,
            Row4 = 3
        }

        /// <summary>
        /// Chooses the icon from the view model's WiredFlg rather than from the combo box's
        /// selected item, so the icon shows whatever the model holds when this handler runs.
        /// </summary>
        private void changeNetworkInterfaceCard(object sender, RoutedEventArgs e)
        {
            // Hard cast: a DataContext of another type throws InvalidCastException here. Only a
            // null DataContext reaches the early return.
            FirstViewModel model = (FirstViewModel)this.DataContext;
            if (model == null)
            {
                return;
            }

            // True shows the wired adapter icon and false the wireless one; both were built once
            // in the constructor.
            if (model.WiredFlg)
            {
                imgSelectNic.Content = _wiredIcon.Icon;
            }
            else
            {
                imgSelectNic.Content = _wiressIcon.Icon;
            }
        }

        /// <summary>
        /// Handles both Checked and Unchecked for all six basic-mode toggle buttons.
        /// </summary>
        private void ToggleBtn_Checked(Object sender, RoutedEventArgs e)
        {
            // The direct cast throws if sender is not a ToggleButton; the null test only catches a
            // null sender.
            ToggleButton btn = (ToggleButton)sender;
            if (btn != null)
            {
                // Expects each toggle button to sit directly inside a DockPanel, which is the row
                // repainted below. Any other parent makes this cast throw.
                DockPanel dpl = (DockPanel)btn.Parent;
                // Comparing to true treats an indeterminate (null) IsChecked like unchecked, so
                // such a row gets CardBackground.
                if (btn.IsChecked == true)
                {
                    // Both brushes are looked up in application resources on every event rather
                    // than cached.
                    dpl.Background = (SolidColorBrush)System.Windows.Application.Current.FindResource("SelectionBackGroundBase");
                }
                else
                {
                    dpl.Background = (SolidColorBrush)System.Windows.Application.Current.FindResource("CardBackground");
                }
            }
        }


        /// <summary>
        /// 初期設定選択時   メニュー制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BasicMode_TextBlockClick(object sender, MouseButtonEventArgs e)
        {
            // With as, any sender that is not a DockPanel gives null, and the handler then does
            // nothing.
            DockPanel dpl = sender as DockPanel;

            if (dpl == null)
            {
                return;
            }

            /// 値変更
            int num = 0;
            // The Tag holds an int set in the constructor and is turned to text and parsed back.
            // If parsing fails, TryParse leaves num at 0, so the lookup below uses key 0.
            int.TryParse(dpl.Tag.ToString(), out num);

            // Values missing from btnDic are ignored, so a click on such a panel changes nothing.
            if (this.btnDic.ContainsKey(num))
            {
                // Negation flips true and false, while a null IsChecked stays null. The change
                // raises Checked or Unchecked, which repaints the row through ToggleBtn_Checked,
                // and goes back to the view model through the TwoWay Navigation binding.
                this.btnDic[num].IsChecked = !this.btnDic[num].IsChecked;
            }
        }


        /// <summary>
        /// NW選択トリガー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cdSelectNIC_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // 非表示の場合
            if (!(bool)e.NewValue)
            {
                // NewValue of IsVisibleChanged is a bool. Only the change to hidden moves focus;
                // becoming visible leaves focus where it is.
                this.rbBasicMode.Focus();
            }
        }

        /// <summary>
        /// アイコンの位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IconPositionChange(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Hard cast to Panel; the only control subscribed to this handler is pnlProIEEE8021x.
            System.Windows.Controls.Panel p = (System.Windows.Controls.Panel)sender;

            if (p != null)
            {
                // Tests the panel's own Visibility, not e.NewValue. IsVisible can turn false
                // because an ancestor was hidden, and then Visibility is not Collapsed and the
                // grid stays as it is. Hidden does not trigger the move either. No branch runs
                // when the panel becomes visible again, so the positions set here remain until
                // something else sets them.
                if (p.Visibility == Visibility.Collapsed)
                {
                    // 2行目
                    this.SetPanelGrid(this.pnlProDownload, (int)SetRow.Row2, (int)SetColumn.Column3);            // ダンプ情報取得
                                                                                                                 // 3行目
                    this.SetPanelGrid(this.pnlProUpload, (int)SetRow.Row3, (int)SetColumn.Column1);            // データ転送
                    // Trace with pnlProIEEE8021x (row 2, index 4) and pnlProExtSoftware (row 3,
                    // index 0) both collapsed by HttpOnlyVisible. Download fills row 2 index 4,
                    // upload row 3 index 0, firmware update row 3 index 2, restart row 3 index 4,
                    // and camera status row 4 index 0. Rows 1 to 3 are then full and row 4 holds
                    // one panel.
                    this.SetPanelGrid(this.pnlProFirmVerUp, (int)SetRow.Row3, (int)SetColumn.Column2);            // ファーム アップデート
                    // Restart moves up from row 4 into row 3's last column, leaving camera status
                    // as the only panel in row 4.
                    this.SetPanelGrid(this.pnlProInitialize, (int)SetRow.Row3, (int)SetColumn.Column3);            // バスカメラ再起動
                                                                                                                    // 4行目
                    this.SetPanelGrid(this.pnlProCamStatusDisp, (int)SetRow.Row4, (int)SetColumn.Column1);            // カメラ状態表示
                }
            }
        }

        /// <summary>
        /// Only sets the Grid attached row and column on the panel. It does not add the panel to a
        /// grid or check the indices, and WPF places an index past the grid's last row or column in
        /// that last row or column.
        /// </summary>
        private void SetPanelGrid(System.Windows.Controls.Panel panel, int row, int column)
        {
            System.Windows.Controls.Grid.SetRow(panel, row);
            System.Windows.Controls.Grid.SetColumn(panel, column);
        }

    }

}
