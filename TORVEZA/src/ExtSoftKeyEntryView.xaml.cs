/*
 * Sets up the view's controls with InitializeComponent, then connects each named control to a
 * property path through AcWpfUtility.SetBindControl, all in code rather than in markup. The calls
 * must come after InitializeComponent, because that call assigns the named control fields they
 * use. Most bindings are one way: margins, font sizes, hint and label texts under WordModel, input
 * limits, and the visibility and enabled flags. The two-way bindings send user input back: the MPR
 * ID and key number text boxes update on each keystroke through PropertyChanged, and the combo box
 * IDs and radio button states use the default trigger. The view keeps no state of its own, so
 * which panels and inputs appear or accept input depends only on the bound source values.
 */
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Windows;
using System.Windows.Controls;
using MaterialDesign = MaterialDesignThemes.Wpf;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ExtSoftKeyEntryView.xaml の相互作用ロジック
    /// </summary>
    public partial class ExtSoftKeyEntryView : UserControl
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExtSoftKeyEntryView()
        {
            // InitializeComponent
            InitializeComponent();

            #region 外枠Panelの表示制御

            // 基本レイヤーマージン
            AcWpfUtility.SetBindControl(pnlBaseLayer,
                                         Grid.MarginProperty,
                                         "Margin_pnlBaseLayer",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 基本情報エリア--------------------------------------Start
            // 上側のカード部分
            AcWpfUtility.SetBindControl(ExtSoftwareDevCard,
                                         ExtSoftwareDevCard.ExtSoftDevDataProperty,
                                         "ExtSoftDevData",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 拡張ソフト開発側の表示文字列
            AcWpfUtility.SetBindControl(ExtSoftwareDevCard,
                                         ExtSoftwareDevCard.ExtSoftDispWordProperty,
                                         "ExtSoftDispWord",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 拡張ソフト開発側カードマージン
            AcWpfUtility.SetBindControl(ExtSoftwareDevCard,
                                         Grid.MarginProperty,
                                         "Margin_extSoftDevCard",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 拡張ソフト開発側カード内側マージン
            AcWpfUtility.SetBindControl(ExtSoftwareDevCard,
                                         ExtSoftwareDevCard.InnerMarginProperty,
                                         "Margin_InnerCard",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // MPRID
            // MPRID用カード マージン
            AcWpfUtility.SetBindControl(cdMprID,
                                         Grid.MarginProperty,
                                         "Margin_card",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // Visible
            AcWpfUtility.SetBindControl(cdMprID,
                                         Grid.VisibilityProperty,
                                         "AppMprIdVisible",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // MprID[MPRIDテキストボックス ヒント]
            AcWpfUtility.SetBindControl(txtMprID,
                                         MaterialDesign.HintAssist.HintProperty,
                                         "WordModel.MprID",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // MprID[MPRIDテキストボックス ヒント]サイズ
            AcWpfUtility.SetBindControl(txtMprID,
                                         TextBlock.FontSizeProperty,
                                         "FontSize",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // マージン
            AcWpfUtility.SetBindControl(txtMprID,
                                         Grid.MarginProperty,
                                         "Margin_txtMprId",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // テキスト MPRID入力値
            AcWpfUtility.SetBindControl(txtMprID,
                                         TextBox.TextProperty,
                                         "AppMprId",
                                         System.Windows.Data.BindingMode.TwoWay,
                                         System.Windows.Data.UpdateSourceTrigger.PropertyChanged);

            // MprID[MPRIDテキストボックス バインド]InputLimit
            AcWpfUtility.SetBindControl(txtMprID,
                                         TextBoxCustom.InputLimitProperty,
                                         "ExtMprId_InputLimit",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 有効無効
            AcWpfUtility.SetBindControl(txtMprID,
                                         Grid.IsEnabledProperty,
                                         "AppMprIdEnable",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // エラー時表示
            // エラーメッセージ[テキストブロック]
            AcWpfUtility.SetBindControl(lblRamErrorMsg,
                                         TextBlock.TextProperty,
                                         "WordModel.lblRamErrorMsg",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // マージン[テキストブロック]
            AcWpfUtility.SetBindControl(lblRamErrorMsg,
                                         Grid.MarginProperty,
                                         "Margin_lblRamErrorMsg",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // サイズ[テキストブロック]
            AcWpfUtility.SetBindControl(lblRamErrorMsg,
                                         TextBlock.FontSizeProperty,
                                         "FontSize",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // エラーメッセージ 表示・非表示
            AcWpfUtility.SetBindControl(lblRamErrorMsg,
                                        TextBlock.VisibilityProperty,
                                         "AppRamErrorMessageVisible",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 基本情報エリア--------------------------------------End

            // 水平スプリッターマージン
            AcWpfUtility.SetBindControl(grdSplitter,
                                         Grid.MarginProperty,
                                         "Margin_grdSplitter",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // iPROアプリ----------------------------------Start
            // iPROアプリ用の項目設定部全体-------------------Start

            // iPRO機能転送 マージン
            AcWpfUtility.SetBindControl(rbGarsaVikKeyEntry,
                                         Grid.MarginProperty,
                                         "Margin_rbGarsaVikKeyEntry",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // iPRO機能転送 の選択[ラジオボタン]
            AcWpfUtility.SetBindControl(rbGarsaVikKeyEntry,
                                         RadioButton.IsCheckedProperty,
                                         "SelectGarsaVikKeyEntry",
                                         System.Windows.Data.BindingMode.TwoWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // iPRO機能転送 ラジオボタン マージン
            AcWpfUtility.SetBindControl(rbGarsaVikKeyEntry,
                                         RadioButton.MarginProperty,
                                         "Margin_rb",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // iPRO機能転送 [テキストブロック]
            AcWpfUtility.SetBindControl(txtGarsaVikKeyEntry,
                                         TextBlock.TextProperty,
                                         "WordModel.txtGarsaVikKeyEntry",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 編集エリア
            AcWpfUtility.SetBindControl(pnlGarsaVikExtEdit,
                                         Grid.VisibilityProperty,
                                         "GarsaVikExtEditVisible",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // iPRO機能向けの項目設定部　見出し
            AcWpfUtility.SetBindControl(txtExtTitle,
                                         TextBlock.MarginProperty,
                                         "Margin_rb",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // iPRO機能向けの項目設定部　見出し
            AcWpfUtility.SetBindControl(txtExtTitle,
                                         TextBlock.TextProperty,
                                         "WordModel.txtGarsaVikKeyEntry",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // iPRO機能向けの項目設定部　説明文
            AcWpfUtility.SetBindControl(lblExtDesc,
                                         TextBlock.MarginProperty,
                                         "Margin_lblExtDesc",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // iPRO機能向けの項目設定部　説明文
            AcWpfUtility.SetBindControl(lblExtDesc,
                                         TextBlock.TextProperty,
                                         "WordModel.lblExtDesc",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // カード Margin
            AcWpfUtility.SetBindControl(cdExtEdit,
                                         Grid.MarginProperty,
                                         "Margin_card",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 拡張種別選択 マージン
            AcWpfUtility.SetBindControl(cmbExtSelect,
                                         ComboBox.MarginProperty,
                                         "Margin_cmbExtSelect",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 拡張種別選択 背景[コンボボックス ヒント]
            AcWpfUtility.SetBindControl(cmbExtSelect,
                                         MaterialDesign.HintAssist.HintProperty,
                                         "WordModel.cmbExtSelect",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 拡張種別選択 サイズ[コンボボックス ヒント]
            AcWpfUtility.SetBindControl(cmbExtSelect,
                                         ComboBox.FontSizeProperty,
                                         "FontSize",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 拡張種別選択 ItemList[コンボボックス]
            AcWpfUtility.SetBindControl(cmbExtSelect,
                                         ComboBoxCustom.ItemListProperty,
                                         "ExtSelectItem",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 拡張種別選択 ID
            AcWpfUtility.SetBindControl(cmbExtSelect,
                                         ComboBoxCustom.SelectedIDProperty,
                                         "SelectExtKindId",
                                         System.Windows.Data.BindingMode.TwoWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 拡張キー入力KeyNumber 背景[テキストボックス ヒント]
            AcWpfUtility.SetBindControl(txtKeyNumber,
                                         MaterialDesign.HintAssist.HintProperty,
                                         "WordModel.txtKeyNumber",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 拡張キー入力KeyNumber サイズ[テキストボックス ヒント]
            AcWpfUtility.SetBindControl(txtKeyNumber,
                                         TextBlock.FontSizeProperty,
                                         "FontSize",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 拡張キー入力KeyNumber マージン
            AcWpfUtility.SetBindControl(txtKeyNumber,
                                         TextBlock.MarginProperty,
                                         "Margin_txtKeyNumber",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 拡張キー入力KeyNumber 最大文字数[テキストボックス ヒント]
            AcWpfUtility.SetBindControl(txtKeyNumber,
                                         TextBoxCustom.InputLimitProperty,
                                         "ExtKeyNumber_InputLimit",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 拡張キー入力KeyNumber [テキストボックス バインド]
            AcWpfUtility.SetBindControl(txtKeyNumber,
                                        TextBox.TextProperty,
                                         "KeyNumber",
                                         System.Windows.Data.BindingMode.TwoWay,
                                         System.Windows.Data.UpdateSourceTrigger.PropertyChanged);

            // enable or not
            AcWpfUtility.SetBindControl(txtKeyNumber,
                                        TextBox.IsEnabledProperty,
                                         "IsEnableKeyNumber",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);
            
            // Visibility of the whole in-house function block: the radio button, the heading and
            // the edit panel. pnlGarsaVikExtEdit inside it has its own visibility binding, so the
            // extension combo box and key number box show only when both this panel and that inner
            // panel are visible. Hiding this outer panel does not reset SelectGarsaVikKeyEntry,
            // SelectExtKindId or KeyNumber. Collapsing a control leaves its bound source values as
            // they were, so any value typed before stays in the view model.
            AcWpfUtility.SetBindControl(pnliPROApp,
                                         StackPanel.VisibilityProperty,
                                         "PnliPROAppVisible",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            /* iPRO機能連携アプリ  Start */
            // 機能連携配下項目     Set
            // 表示・非表示
            AcWpfUtility.SetBindControl(pnlAiRelay,
                         StackPanel.VisibilityProperty,
                         "PnlAiRelayVisible",
                         System.Windows.Data.BindingMode.OneWay,
                         System.Windows.Data.UpdateSourceTrigger.Default);

            /* iPRO機能連携アプリ  End   */

            /* パートナーアプリ     Start */
            // PartnerApp配下項目   Set
            // 表示・非表示
            AcWpfUtility.SetBindControl(pnlPartnerApp,
                         StackPanel.VisibilityProperty,
                         "PnlPartnerAppVisible",
                         System.Windows.Data.BindingMode.OneWay,
                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携項目説明文  Set
            // 機能連携項目説明文      マージン
            AcWpfUtility.SetBindControl(lblAiRelayExtDesc,
                                         TextBlock.MarginProperty,
                                         "Margin_rb",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携項目説明文      表示文字列
            AcWpfUtility.SetBindControl(lblAiRelayExtDesc,
                                         TextBlock.TextProperty,
                                         "WordModel.lblAiRelayExtDesc",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携項目設定カード  Set
            // 機能連携項目設定カード  Margin
            AcWpfUtility.SetBindControl(cdAiRelayExtEdit,
                                         Grid.MarginProperty,
                                         "Margin_cdExtSelect",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携項目設定カード  表示・非表示
            AcWpfUtility.SetBindControl(cdAiRelayExtEdit,
                                         Grid.VisibilityProperty,
                                         "CdAiRelayExtEditVisible",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携項目入力  Set
            // 機能連携キー選択    マージン
            AcWpfUtility.SetBindControl(cmbAiRelayExtSelect,
                                         ComboBox.MarginProperty,
                                         "Margin_cmbExtSelect",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携キー選択    背景文字  機能連携キー選択
            AcWpfUtility.SetBindControl(cmbAiRelayExtSelect,
                                         MaterialDesign.HintAssist.HintProperty,
                                         "WordModel.cmbAiRelayExtSelect",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携キー選択    文字サイズ
            AcWpfUtility.SetBindControl(cmbAiRelayExtSelect,
                                         ComboBox.FontSizeProperty,
                                         "FontSize",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携キー選択    コンボボックス リスト
            AcWpfUtility.SetBindControl(cmbAiRelayExtSelect,
                                         ComboBoxCustom.ItemListProperty,
                                         "AiRelayExtSelectItem",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携キー選択    コンボボックス 選択ID
            AcWpfUtility.SetBindControl(cmbAiRelayExtSelect,
                                         ComboBoxCustom.SelectedIDProperty,
                                         "AiRelaySelectExtKindId",
                                         System.Windows.Data.BindingMode.TwoWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // CallInitiateKey入力      背景文字
            AcWpfUtility.SetBindControl(txtKeyNumber2,
                            MaterialDesign.HintAssist.HintProperty,
                             "WordModel.txtKeyNumber2",
                             System.Windows.Data.BindingMode.OneWay,
                             System.Windows.Data.UpdateSourceTrigger.Default);

            // CallInitiateKey入力      背景文字サイズ
            AcWpfUtility.SetBindControl(txtKeyNumber2,
                                        TextBlock.FontSizeProperty,
                                         "FontSize",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // CallInitiateKey入力      マージン
            AcWpfUtility.SetBindControl(txtKeyNumber2,
                                        TextBlock.MarginProperty,
                                         "Margin_txtKeyNumber",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // CallInitiateKey入力      最大文字数
            AcWpfUtility.SetBindControl(txtKeyNumber2,
                                        TextBoxCustom.InputLimitProperty,
                                         "ExtKeyNumber_InputLimit",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // CallInitiateKey入力      KeyNumber入力値
            AcWpfUtility.SetBindControl(txtKeyNumber2,
                                        TextBox.TextProperty,
                                         "KeyNumber2",
                                         System.Windows.Data.BindingMode.TwoWay,
                                         System.Windows.Data.UpdateSourceTrigger.PropertyChanged);

            // CallInitiateKey入力      enable or not
            AcWpfUtility.SetBindControl(txtKeyNumber2,
                                        TextBox.IsEnabledProperty,
                                         "IsEnableKeyNumber2",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // TalkingParticipateKey入力[テキストボックス]
            // 機能連携  TalkingParticipateKey入力  （テキストボックス ヒント[背景文字] ）
            AcWpfUtility.SetBindControl(txtKeyNumber3,
                                        MaterialDesign.HintAssist.HintProperty,
                                         "WordModel.txtKeyNumber3",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携  TalkingParticipateKey入力  （テキストボックス ヒント[背景文字]  サイズ ）
            AcWpfUtility.SetBindControl(txtKeyNumber3,
                                        TextBlock.FontSizeProperty,
                                         "FontSize",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携  TalkingParticipateKey入力    （マージン）
            AcWpfUtility.SetBindControl(txtKeyNumber3,
                                        TextBlock.MarginProperty,
                                         "Margin_txtKeyNumber",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携  TalkingParticipateKey入力  （テキストボックス バインド InputLimit [最大文字数]）
            AcWpfUtility.SetBindControl(txtKeyNumber3,
                                        TextBoxCustom.InputLimitProperty,
                                         "ExtKeyNumber_InputLimit",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携  TalkingParticipateKey入力    （テキストボックス バインド TextKeyNumber [入力値]）
            AcWpfUtility.SetBindControl(txtKeyNumber3,
                                        TextBox.TextProperty,
                                         "KeyNumber3",
                                         System.Windows.Data.BindingMode.TwoWay,
                                         System.Windows.Data.UpdateSourceTrigger.PropertyChanged);

            // 機能連携  TalkingParticipateKey入力  （テキストボックス バインド 有効無効[IsEnableKeyNumber]）
            AcWpfUtility.SetBindControl(txtKeyNumber3,
                                        TextBox.IsEnabledProperty,
                                         "IsEnableKeyNumber3",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // TalkInvokeKey入力[テキストボックス]
            // 機能連携  TalkInvokeKey入力（ヒント[背景文字]）
            AcWpfUtility.SetBindControl(txtKeyNumber4,
                                        MaterialDesign.HintAssist.HintProperty,
                                         "WordModel.txtKeyNumber4",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携  TalkInvokeKey入力（ヒント[背景文字]サイズ）
            AcWpfUtility.SetBindControl(txtKeyNumber4,
                                        TextBlock.FontSizeProperty,
                                         "FontSize",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携  TalkInvokeKey入力（マージン）
            AcWpfUtility.SetBindControl(txtKeyNumber4,
                                        TextBlock.MarginProperty,
                                         "Margin_txtKeyNumber",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携  TalkInvokeKey入力（最大文字数）
            AcWpfUtility.SetBindControl(txtKeyNumber4,
                                        TextBoxCustom.InputLimitProperty,
                                         "ExtKeyNumber_InputLimit",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 機能連携  TalkInvokeKey入力（TextKeyNumber［入力値］）
            AcWpfUtility.SetBindControl(txtKeyNumber4,
                                        TextBox.TextProperty,
                                         "KeyNumber4",
                                         System.Windows.Data.BindingMode.TwoWay,
                                         System.Windows.Data.UpdateSourceTrigger.PropertyChanged);

            // 機能連携  TalkInvokeKey入力（enable or not）
            AcWpfUtility.SetBindControl(txtKeyNumber4,
                                        TextBox.IsEnabledProperty,
                                         "IsEnableKeyNumber4",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);
            /* 機能連携  End   */

            // パートナーアプリ転送フラグ
            AcWpfUtility.SetBindControl(rbPartnerAppKeyEntry,
                                         RadioButton.MarginProperty,
                                         "Margin_rbPartnerAppKeyEntry",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // Checked state of the partner app radio button, bound two way so that clicking it
            // writes SelectPartnerAppKeyEntry back to the view model. This button and
            // rbGarsaVikKeyEntry sit under different parent panels and set no GroupName, so WPF
            // does not group them as one set. Whether selecting one clears the other depends on
            // how the view model sets SelectGarsaVikKeyEntry and SelectPartnerAppKeyEntry. A
            // RadioButton's IsChecked is a nullable bool, so the bound property must accept true
            // and false.
            AcWpfUtility.SetBindControl(rbPartnerAppKeyEntry,
                                         RadioButton.IsCheckedProperty,
                                         "SelectPartnerAppKeyEntry",
                                         System.Windows.Data.BindingMode.TwoWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // パートナーアプリ転送フラグマージン
            AcWpfUtility.SetBindControl(rbPartnerAppKeyEntry,
                                         RadioButton.MarginProperty,
                                         "Margin_rb",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // パートナーアプリ転送フラグ表示文字
            AcWpfUtility.SetBindControl(txtPartnerAppKeyEntry,
                                         TextBlock.TextProperty,
                                         "WordModel.txtPartnerAppKeyEntry",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // Shows or hides the partner app edit panel from PartnerAppExtEditVisible, in the same
            // way that pnlGarsaVikExtEdit follows GarsaVikExtEditVisible.
            // StackPanel.VisibilityProperty is the UIElement.VisibilityProperty that StackPanel
            // inherits, so naming StackPanel instead of Grid or UIElement binds the same
            // dependency property. The same holds for the Grid.MarginProperty,
            // TextBlock.FontSizeProperty and similar owners used in this file. The label, card and
            // key number bindings below stay in place while the panel is collapsed, so they still
            // update their controls.
            AcWpfUtility.SetBindControl(pnlPartnerAppExtEdit,
                                         StackPanel.VisibilityProperty,
                                         "PartnerAppExtEditVisible",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // パートナーアプリ項目説明文マージン
            AcWpfUtility.SetBindControl(lblPartnerAppExtDesc,
                                         TextBlock.MarginProperty,
                                         "Margin_rb",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);
            // パートナーアプリ項目説明文表示文字列
            AcWpfUtility.SetBindControl(lblPartnerAppExtDesc,
                                         TextBlock.TextProperty,
                                         "WordModel.lblPartnerAppExtDesc",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);
            // パートナーアプリ項目設定カード
            // カードMargin
            AcWpfUtility.SetBindControl(cdPartnerAppExtEdit,
                                         Grid.MarginProperty,
                                         "Margin_card",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // パートナーアプリ項目入力
            // 種別/KeyNumber 表示文字
            AcWpfUtility.SetBindControl(lblPartnerAppWVXLED001W,
                                         TextBlock.TextProperty,
                                         "WordModel.lblPartnerAppWVXLED001W",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // 種別/KeyNumber Margin
            AcWpfUtility.SetBindControl(lblPartnerAppWVXLED001W,
                                         FrameworkElement.MarginProperty,
                                         "Margin_lblPartnerAppWVXLED001W",
                                         System.Windows.Data.BindingMode.OneWay,
                                        System.Windows.Data.UpdateSourceTrigger.Default);

            // KeyNumber背景文字
            AcWpfUtility.SetBindControl(txtPartnerAppKeyNumber,
                                         MaterialDesign.HintAssist.HintProperty,
                                         "WordModel.txtPartnerAppKeyNumber",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // KeyNumber背景文字サイズ
            AcWpfUtility.SetBindControl(txtPartnerAppKeyNumber,
                                        TextBox.FontSizeProperty,
                                         "FontSize",
                                         System.Windows.Data.BindingMode.OneWay,
                                        System.Windows.Data.UpdateSourceTrigger.Default);

            // KeyNumber Margin
            AcWpfUtility.SetBindControl(txtPartnerAppKeyNumber,
                                         TextBox.MarginProperty,
                                         "Margin_txtKeyNumber",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // KeyNumber最大文字数
            AcWpfUtility.SetBindControl(txtPartnerAppKeyNumber,
                                         TextBoxCustom.InputLimitProperty,
                                         "ExtKeyNumber_InputLimit",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // KeyNumber入力値
            AcWpfUtility.SetBindControl(txtPartnerAppKeyNumber,
                                         TextBox.TextProperty,
                                         "PartnerAppKeyNumber",
                                         System.Windows.Data.BindingMode.TwoWay,
                                         System.Windows.Data.UpdateSourceTrigger.PropertyChanged);

            // 有効無効
            AcWpfUtility.SetBindControl(txtPartnerAppKeyNumber,
                                         TextBox.IsEnabledProperty,
                                         "IsEnablePartnerAppKeyNumber",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // The start button's caption comes from WordModel.btnStart. Content is typed as
            // object, so a string from the word model shows as plain text. The binding is one way,
            // so the caption changes only when the source property changes.
            AcWpfUtility.SetBindControl(btnStart,
                                         ContentControl.ContentProperty,
                                         "WordModel.btnStart",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // ToolTipService.ToolTipProperty is an attached property, so it can be bound on the
            // button even though Button does not declare it. Its text comes from
            // WordModel.btnStartTooltip, like the other texts in this view.
            AcWpfUtility.SetBindControl(btnStart,
                                        ToolTipService.ToolTipProperty,
                                         "WordModel.btnStartTooltip",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // Clicking btnStart runs StartCommand. In WPF, a button that has a command is enabled
            // only while that command's CanExecute returns true, so any rule for enabling the
            // start button belongs in the command. If the path does not resolve, Command stays
            // null, and the button stays clickable but a click does nothing.
            AcWpfUtility.SetBindControl(btnStart,
                                         Button.CommandProperty,
                                         "StartCommand",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // ButtonStartVisible controls whether the start button appears. This is the last
            // binding in the constructor, so once it is set every control is wired before the view
            // is first shown. A button that is not visible cannot be clicked, but StartCommand can
            // still be run from any other place that holds it.
            AcWpfUtility.SetBindControl(btnStart,
                                         Button.VisibilityProperty,
                                         "ButtonStartVisible",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);
            /* パートナーアプリ     End */
            #endregion
        }


        #endregion
    }
}
