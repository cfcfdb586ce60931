// ****************************************************************************
//  ExtSoftKeyIssueView.cs
// ****************************************************************************
using System.Windows.Controls;
using System.Web;
using System.Windows;
using System.Windows.Data;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ExtSoftKeyIssueView.xaml の相互作用ロジック
    /// </summary>
    public partial class ExtSoftKeyIssueView : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExtSoftKeyIssueView()
        {
            // Builds the whole panel in code instead of in XAML, so every binding here uses a path
            // relative to the DataContext. The path strings are never checked at compile time, so
            // renaming a view-model property silently drops its binding. Nothing here sets the
            // DataContext, so these bindings only resolve once a view model is assigned from
            // outside.
            InitializeComponent();

            // InitializeComponent must run first, because every field used below (pnlBaseLayer,
            // txtMprID and the rest) is created by it. Calling SetBindControl earlier would hit
            // null fields.
            AcWpfUtility.SetBindControl(this.pnlBaseLayer, FrameworkElement.MarginProperty, "Margin_pnlBaseLayer", BindingMode.OneWay, UpdateSourceTrigger.Default);

            //拡張ソフト全体
            AcWpfUtility.SetBindControl(this.ExtSoftwareDevCard,
                                          ExtSoftwareDevCard.ExtSoftDevDataProperty, "ExtSoftDevData", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // ExtSoftDispWord is a second OneWay input on the same card, bound apart from
            // ExtSoftDevData. The card's display wording can therefore change while the data
            // object stays the same, and the other way round.
            AcWpfUtility.SetBindControl(this.ExtSoftwareDevCard,
                                          ExtSoftwareDevCard.ExtSoftDispWordProperty, "ExtSoftDispWord", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Margin_extSoftDevCard sets the card's outer spacing within the panel. The binding is
            // OneWay from the source, so the view model can move the card at run time and the
            // control never writes a margin back.
            AcWpfUtility.SetBindControl(this.ExtSoftwareDevCard,
                                          FrameworkElement.MarginProperty, "Margin_extSoftDevCard", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // InnerMargin is the card's own dependency property, bound to Margin_InnerCard.
            // Spacing inside the card can therefore be tuned separately from the outer Margin
            // bound just above.
            AcWpfUtility.SetBindControl(this.ExtSoftwareDevCard,
                                          ExtSoftwareDevCard.InnerMarginProperty, "Margin_InnerCard", BindingMode.OneWay, UpdateSourceTrigger.Default);

            //拡張ソフト：MprID
            AcWpfUtility.SetBindControl(this.cdMprID,
                                          FrameworkElement.MarginProperty, "Margin_card", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // cdMprID shares Margin_card with the iPRO and partner-app edit cards, so changing
            // that one value moves all three cards together. No converter argument is passed in
            // this call, so AppMprIdVisible reaches Visibility as the view model supplies it.
            AcWpfUtility.SetBindControl(this.cdMprID,
                                          UIElement.VisibilityProperty, "AppMprIdVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // TwoWay with PropertyChanged writes AppMprId on every keystroke, where the
            // TextBox.Text default would write only when focus is lost. Any check the view model
            // runs in that property's setter therefore runs once per character typed.
            AcWpfUtility.SetBindControl(this.txtMprID,
                                          TextBox.TextProperty, "AppMprId", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // The input limit for the machine ID comes from ExtMprId_InputLimit, a source of its
            // own. It is not shared with ExtIdNum_InputLimit or ExtPassNum_InputLimit, which the
            // ID and password boxes further down use.
            AcWpfUtility.SetBindControl(this.txtMprID,
                                          TextBoxCustom.InputLimitProperty, "ExtMprId_InputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Hint, label and button texts are bound through the WordModel sub-path, so any
            // display wording change made by the view model reaches this view. WordModel has to
            // raise change notification for those updates to reach the screen.
            AcWpfUtility.SetBindControl(this.txtMprID,
                                          MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.MprID", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Every text control binds FontSize to the same source, so one view-model value scales
            // the font across the whole page.
            AcWpfUtility.SetBindControl(this.txtMprID,
                                          Control.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Margin_txtMprId is bound only on this box, so its spacing can be adjusted without
            // moving any other text box on the page.
            AcWpfUtility.SetBindControl(this.txtMprID,
                                          FrameworkElement.MarginProperty, "Margin_txtMprId", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Enabled state and visibility are bound separately. The machine ID card can therefore
            // be visible but read-only (AppMprIdEnable false) while AppMprIdVisible stays true.
            AcWpfUtility.SetBindControl(this.txtMprID,
                                          UIElement.IsEnabledProperty, "AppMprIdEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The RAM error text is read from WordModel like the hints and labels. It therefore
            // follows the same display wording as the rest of the page, and changes whenever
            // WordModel reports a change.
            AcWpfUtility.SetBindControl(this.lblRamErrorMsg,
                                          TextBlock.TextProperty, "WordModel.lblRamErrorMsg", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Margin_lblRamErrorMsg is bound only here, which gives the error message spacing of
            // its own that no other control shares.
            AcWpfUtility.SetBindControl(this.lblRamErrorMsg,
                                          FrameworkElement.MarginProperty, "Margin_lblRamErrorMsg", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // TextBlock.FontSizeProperty and Control.FontSizeProperty are the same WPF dependency
            // property, which both owners add from TextElement. This label therefore follows the
            // same FontSize value as the text boxes, even though the call names a different owner.
            AcWpfUtility.SetBindControl(this.lblRamErrorMsg,
                                          TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The RAM error text is always bound. It only shows when AppRamErrorMessageVisible
            // allows it, so the message wording and when it appears are controlled independently.
            AcWpfUtility.SetBindControl(this.lblRamErrorMsg,
                                          UIElement.VisibilityProperty, "AppRamErrorMessageVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // The margin is the splitter's only binding in this constructor. Every other splitter
            // setting stays as InitializeComponent created it.
            AcWpfUtility.SetBindControl(this.grdSplitter,
                                          FrameworkElement.MarginProperty, "Margin_grdSplitter", BindingMode.OneWay, UpdateSourceTrigger.Default);

            #region iPROextensions用
            //iPROextensions：Issue
            AcWpfUtility.SetBindControl(this.pnlIProExtEdit,
                                          UIElement.VisibilityProperty, "IProExtEditVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // テキスト（上段）
            AcWpfUtility.SetBindControl(this.txtExtTitle,
                                          FrameworkElement.MarginProperty, "Margin_rb", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The heading is bound through TextBlock.TextProperty with OneWay. It only displays
            // WordModel.txtIProKeyEntry and never writes text back to the view model.
            AcWpfUtility.SetBindControl(this.txtExtTitle,
                                          TextBlock.TextProperty, "WordModel.txtIProKeyEntry", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // テキスト（下段）
            AcWpfUtility.SetBindControl(this.lblExtDesc,
                                          FrameworkElement.MarginProperty, "Margin_lblExtDesc", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The description under the heading has its own margin source, Margin_lblExtDesc. The
            // heading above it shares Margin_rb with the AiRelay and partner-app headings.
            AcWpfUtility.SetBindControl(this.lblExtDesc,
                                          TextBlock.TextProperty, "WordModel.lblExtDesc", BindingMode.OneWay, UpdateSourceTrigger.Default);


            // カード（設定）
            AcWpfUtility.SetBindControl(this.cdExtEdit,
                                          FrameworkElement.MarginProperty, "Margin_card", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // iPROキー
            AcWpfUtility.SetBindControl(this.cmbExtSelect,
                                          FrameworkElement.MarginProperty, "Margin_cmbExtSelect", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // HintAssist.Hint is the MaterialDesign attached property that holds a control's hint
            // text. The combo's prompt therefore comes from WordModel.cmbExtSelect rather than
            // from a fixed string.
            AcWpfUtility.SetBindControl(this.cmbExtSelect,
                                          MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.cmbExtSelect", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The combo box takes the same FontSize source as the text boxes, so a single
            // view-model value scales it along with them.
            AcWpfUtility.SetBindControl(this.cmbExtSelect,
                                          Control.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // ItemList is a OneWay ComboBoxCustom property fed from ExtSelectItem. When the view
            // model supplies a new collection, the entries shown follow it. The current choice is
            // bound separately through SelectedID, just below.
            AcWpfUtility.SetBindControl(this.cmbExtSelect,
                                          ComboBoxCustom.ItemListProperty, "ExtSelectItem", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // SelectedID is bound TwoWay, so picking a key type writes SelectExtKindId back to the
            // view model. The item list must supply an entry with the same ID, or the combo box
            // shows no selection.
            AcWpfUtility.SetBindControl(this.cmbExtSelect,
                                          ComboBoxCustom.SelectedIDProperty, "SelectExtKindId", BindingMode.TwoWay, UpdateSourceTrigger.Default);

            // ID番号
            AcWpfUtility.SetBindControl(this.txtIdNumber,
                                          TextBox.TextProperty, "IdNumber", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // Margin_txtIdNumber is shared by the ID box of every group: iPRO, AiRelay cameras 2
            // to 4, and partner app. One value keeps all of them aligned.
            AcWpfUtility.SetBindControl(this.txtIdNumber,
                                          FrameworkElement.MarginProperty, "Margin_txtIdNumber", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The hint key WordModel.txtIdNumber belongs to this box alone. The AiRelay boxes use
            // numbered keys such as WordModel.txtIdNumber2, and the partner-app box uses
            // WordModel.txtPartnerAppIdNumber.
            AcWpfUtility.SetBindControl(this.txtIdNumber,
                                          MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.txtIdNumber", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // FontSize is bound after Text, Margin and Hint. WPF does not care about the order of
            // these calls, because each sets a different property on the box.
            AcWpfUtility.SetBindControl(this.txtIdNumber,
                                          Control.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // Input limits are bound OneWay, so the view model can change the limit while the page
            // is open and the box picks up the new value.
            AcWpfUtility.SetBindControl(this.txtIdNumber,
                                          TextBoxCustom.InputLimitProperty, "ExtIdNum_InputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The ID and password boxes share IsEnableNumberTextBox, so they are always enabled or
            // disabled as a pair.
            AcWpfUtility.SetBindControl(this.txtIdNumber,
                                          IsEnabledProperty, "IsEnableNumberTextBox", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // パスワード
            AcWpfUtility.SetBindControl(this.txtPassNumber,
                                          TextBox.TextProperty, "PassNumber", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // PassNumber is written back on every keystroke, as IdNumber is, because its Text
            // binding just above also uses TwoWay with PropertyChanged.
            AcWpfUtility.SetBindControl(this.txtPassNumber,
                                          FrameworkElement.MarginProperty, "Margin_txtPassNumber", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The password hint has its own key, WordModel.txtPassNumber, so the two boxes of the
            // pair can show different prompts.
            AcWpfUtility.SetBindControl(this.txtPassNumber,
                                          MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.txtPassNumber", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtPassNumber,
                                          Control.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // ExtPassNum_InputLimit is a separate source from ExtIdNum_InputLimit, so ID and
            // password boxes can follow different input rules.
            AcWpfUtility.SetBindControl(this.txtPassNumber,
                                          TextBoxCustom.InputLimitProperty, "ExtPassNum_InputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // IsEnabledProperty without a type name resolves through the UserControl's base
            // classes to UIElement.IsEnabledProperty. That is the same property bound on txtMprID
            // under its full name.
            AcWpfUtility.SetBindControl(this.txtPassNumber,
                                          IsEnabledProperty, "IsEnableNumberTextBox", BindingMode.OneWay, UpdateSourceTrigger.Default);

            //iPROapp：Issue
            AcWpfUtility.SetBindControl(this.pnliPROApp,
                                          UIElement.VisibilityProperty, "PnliPROAppVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);

            #endregion

            #region AiRelay 2～4カメラ用
            //AiRelay 2～4カメラ用
            AcWpfUtility.SetBindControl(this.pnlAiRelay,
                                          UIElement.VisibilityProperty, "PnlAiRelayVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // テキスト（上段）
            AcWpfUtility.SetBindControl(this.lblAiRelayExtDesc,
                                          FrameworkElement.MarginProperty, "Margin_rb", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The AiRelay description shares the heading margin Margin_rb with the other groups
            // and takes its wording from its own key, WordModel.lblAiRelayExtDesc.
            AcWpfUtility.SetBindControl(this.lblAiRelayExtDesc,
                                          TextBlock.TextProperty, "WordModel.lblAiRelayExtDesc", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // カード（設定）
            AcWpfUtility.SetBindControl(this.cdAiRelayExtEdit,
                                          FrameworkElement.MarginProperty, "Margin_cdExtSelect", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Only the editing card is hidden by CdAiRelayExtEditVisible. The description text
            // above it stays visible while PnlAiRelayVisible is on.
            AcWpfUtility.SetBindControl(this.cdAiRelayExtEdit,
                                          UIElement.VisibilityProperty, "CdAiRelayExtEditVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // iPROキー
            AcWpfUtility.SetBindControl(this.cmbAiRelayExtSelect,
                                          FrameworkElement.MarginProperty, "Margin_cmbExtSelect", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // This combo reuses Margin_cmbExtSelect from the iPRO combo but has a hint key of its
            // own. The two combos therefore line up the same way while showing different prompts.
            AcWpfUtility.SetBindControl(this.cmbAiRelayExtSelect,
                                          MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.cmbAiRelayExtSelect", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The combo takes the same FontSize source as every other text control, so the AiRelay
            // group scales with the rest of the page.
            AcWpfUtility.SetBindControl(this.cmbAiRelayExtSelect,
                                          Control.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.cmbAiRelayExtSelect,
                                          ComboBoxCustom.ItemListProperty, "AiRelayExtSelectItem", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // This group uses its own item list and selected ID (AiRelayExtSelectItem,
            // AiRelaySelectExtKindId). A key type chosen here never changes SelectExtKindId in the
            // iPRO group.
            AcWpfUtility.SetBindControl(this.cmbAiRelayExtSelect,
                                          ComboBoxCustom.SelectedIDProperty, "AiRelaySelectExtKindId", BindingMode.TwoWay, UpdateSourceTrigger.Default);

            // ID番号２
            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber2,
                                          TextBox.TextProperty, "IdNumber2", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // ID box 2 reuses the iPRO ID margin, Margin_txtIdNumber, rather than a margin of its
            // own. Boxes 3 and 4 below do the same.
            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber2,
                                          FrameworkElement.MarginProperty, "Margin_txtIdNumber", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Each numbered ID box looks up its own hint, here WordModel.txtIdNumber2. The prompt
            // for camera 2 can therefore differ from the prompts for cameras 3 and 4.
            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber2,
                                          MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.txtIdNumber2", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber2,
                                          Control.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // All ID boxes in every group share ExtIdNum_InputLimit, and all password boxes share
            // ExtPassNum_InputLimit. Changing one of these limits affects all the groups at once.
            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber2,
                                          TextBoxCustom.InputLimitProperty, "ExtIdNum_InputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Each camera number has its own enable flag for its ID and password pair. For
            // example, selecting a type for three cameras would leave pairs 2 and 3 enabled and
            // pair 4 disabled, if the view model sets the flags that way. Pair 1 has no box in
            // this group.
            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber2,
                                          IsEnabledProperty, "IsEnableNumber2TextBox", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // パスワード２
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber2,
                                          TextBox.TextProperty, "PassNumber2", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // Password box 2 reuses Margin_txtPassNumber, which it shares with the iPRO and
            // partner-app password boxes.
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber2,
                                          FrameworkElement.MarginProperty, "Margin_txtPassNumber", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The hint comes from the numbered key WordModel.txtPassNumber2. It is separate from
            // the key for ID box 2, so each box of the pair has its own prompt.
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber2,
                                          MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.txtPassNumber2", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber2,
                                          Control.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber2,
                                          TextBoxCustom.InputLimitProperty, "ExtPassNum_InputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // ID box 2 and password box 2 both bind IsEnableNumber2TextBox, so the camera 2 pair
            // is enabled or disabled together.
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber2,
                                          IsEnabledProperty, "IsEnableNumber2TextBox", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ID番号３
            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber3,
                                          TextBox.TextProperty, "IdNumber3", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // Box 3 repeats the box 2 wiring with the number changed. It uses IdNumber3 for the
            // text, WordModel.txtIdNumber3 for the hint and IsEnableNumber3TextBox for the enabled
            // state. Margin, font size and input limit stay shared.
            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber3,
                                          FrameworkElement.MarginProperty, "Margin_txtIdNumber", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber3,
                                          MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.txtIdNumber3", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber3,
                                          Control.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber3,
                                          TextBoxCustom.InputLimitProperty, "ExtIdNum_InputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // IsEnableNumber3TextBox is read by this box and by password box 3, and by no other
            // control in this constructor.
            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber3,
                                          IsEnabledProperty, "IsEnableNumber3TextBox", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // パスワード３
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber3,
                                          TextBox.TextProperty, "PassNumber3", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // Password box 3 writes PassNumber3 on every keystroke through the TwoWay Text binding
            // just above.
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber3,
                                          FrameworkElement.MarginProperty, "Margin_txtPassNumber", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber3,
                                          MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.txtPassNumber3", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber3,
                                          Control.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber3,
                                          TextBoxCustom.InputLimitProperty, "ExtPassNum_InputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Disabling pair 3 leaves pairs 2 and 4 unchanged, because each pair reads a different
            // flag.
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber3,
                                          IsEnabledProperty, "IsEnableNumber3TextBox", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ID番号４
            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber4,
                                          TextBox.TextProperty, "IdNumber4", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // Box 4 has the same bindings as boxes 2 and 3. A new camera block copied from this
            // one needs the new number in its text, hint and enable paths, while the margin,
            // FontSize and input-limit paths stay as they are.
            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber4,
                                          FrameworkElement.MarginProperty, "Margin_txtIdNumber", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber4,
                                          MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.txtIdNumber4", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber4,
                                          Control.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber4,
                                          TextBoxCustom.InputLimitProperty, "ExtIdNum_InputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // IsEnableNumber4TextBox is bound again on password box 4 below, which makes the two
            // boxes a pair.
            AcWpfUtility.SetBindControl(this.txtAiRelayIdNumber4,
                                          IsEnabledProperty, "IsEnableNumber4TextBox", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // パスワード４
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber4,
                                          TextBox.TextProperty, "PassNumber4", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // Password box 4 takes the shared Margin_txtPassNumber, like every other password box
            // on the page.
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber4,
                                          FrameworkElement.MarginProperty, "Margin_txtPassNumber", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber4,
                                          MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.txtPassNumber4", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber4,
                                          Control.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber4,
                                          TextBoxCustom.InputLimitProperty, "ExtPassNum_InputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // After this line, each of the six AiRelay text boxes has six bindings: Text, Margin,
            // hint, FontSize, InputLimit and IsEnabled.
            AcWpfUtility.SetBindControl(this.txtAiRelayPassNumber4,
                                          IsEnabledProperty, "IsEnableNumber4TextBox", BindingMode.OneWay, UpdateSourceTrigger.Default);

            #endregion

            #region パートナーアプリ自動連携用
            // パートナーアプリ自動連携用
            AcWpfUtility.SetBindControl(this.pnlPartnerApp,
                                          UIElement.VisibilityProperty, "PnlPartnerAppVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // テキスト（上段）
            AcWpfUtility.SetBindControl(this.lblPartnerAppExtDesc,
                                          FrameworkElement.MarginProperty, "Margin_rb", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The partner-app heading uses Margin_rb like the two other group headings, and reads
            // its wording from WordModel.lblPartnerAppExtDesc.
            AcWpfUtility.SetBindControl(this.lblPartnerAppExtDesc,
                                          TextBlock.TextProperty, "WordModel.lblPartnerAppExtDesc", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // カード（設定）
            AcWpfUtility.SetBindControl(this.cdPartnerAppExtEdit,
                                          FrameworkElement.MarginProperty, "Margin_card", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Visibility is bound on the outer panel pnlPartnerAppExtEdit, not on the card
            // cdPartnerAppExtEdit. The card's margin binding therefore only matters while that
            // panel is shown.
            AcWpfUtility.SetBindControl(this.pnlPartnerAppExtEdit,
                                          UIElement.VisibilityProperty, "PartnerAppExtEditVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // スライド + wv-xled001w
            AcWpfUtility.SetBindControl(this.lblPartnerAppWVXLED001W,
                                          TextBlock.TextProperty, "WordModel.lblPartnerAppWVXLED001W", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // This label gets its text and margin from the view model. It has no visibility
            // binding of its own in this constructor.
            AcWpfUtility.SetBindControl(this.lblPartnerAppWVXLED001W,
                                          FrameworkElement.MarginProperty, "Margin_lblPartnerAppWVXLED001W", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ID番号
            AcWpfUtility.SetBindControl(this.txtPartnerAppIdNumber,
                                          TextBox.TextProperty, "PartnerAppIdNumber", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // The partner-app ID box also uses Margin_txtIdNumber, which keeps it aligned with the
            // iPRO and AiRelay ID boxes.
            AcWpfUtility.SetBindControl(this.txtPartnerAppIdNumber,
                                          FrameworkElement.MarginProperty, "Margin_txtIdNumber", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The hint key WordModel.txtPartnerAppIdNumber is used only by this box.
            AcWpfUtility.SetBindControl(this.txtPartnerAppIdNumber,
                                          MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.txtPartnerAppIdNumber", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtPartnerAppIdNumber,
                                          Control.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);

            AcWpfUtility.SetBindControl(this.txtPartnerAppIdNumber,
                                          TextBoxCustom.InputLimitProperty, "ExtIdNum_InputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The partner-app ID and password share their own enable flag, separate from
            // IsEnableNumberTextBox, so this pair can be locked without affecting the iPRO boxes.
            AcWpfUtility.SetBindControl(this.txtPartnerAppIdNumber,
                                          IsEnabledProperty, "IsEnablePartnerAppNumberTextBox", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // パスワード
            AcWpfUtility.SetBindControl(this.txtPartnerAppPassNumber,
                                          TextBox.TextProperty, "PartnerAppPassNumber", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // The partner-app password box shares Margin_txtPassNumber with the other password
            // boxes, so one spacing change moves all of them.
            AcWpfUtility.SetBindControl(this.txtPartnerAppPassNumber,
                                          FrameworkElement.MarginProperty, "Margin_txtPassNumber", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The hint comes from WordModel.txtPartnerAppPassNumber, which no other box reads.
            AcWpfUtility.SetBindControl(this.txtPartnerAppPassNumber,
                                          MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.txtPartnerAppPassNumber", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtPartnerAppPassNumber,
                                          Control.FontSizeProperty, "FontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtPartnerAppPassNumber,
                                          TextBoxCustom.InputLimitProperty, "ExtPassNum_InputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtPartnerAppPassNumber,
                                          IsEnabledProperty, "IsEnablePartnerAppNumberTextBox", BindingMode.OneWay, UpdateSourceTrigger.Default);

            #endregion

            //次へ（共通）
            AcWpfUtility.SetBindControl(this.btnNext,
                                          Button.ContentProperty, "WordModel.btnNext", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The tooltip comes from WordModel.btnNextToolTip and the button text from
            // WordModel.btnNext, so both follow the page's display wording.
            AcWpfUtility.SetBindControl(this.btnNext,
                                          Control.ToolTipProperty, "WordModel.btnNextToolTip", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The Next button only runs the bound NextCommand. Whether it can be pressed depends
            // on that command's CanExecute, and whether it is shown depends on ButtonNextVisible.
            // The button is outside the edit grid, so it stays in place whichever group is
            // visible.
            AcWpfUtility.SetBindControl(this.btnNext,
                                          Button.CommandProperty, "NextCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Here btnNext's visibility reads only ButtonNextVisible and none of the group flags.
            // Hiding a group therefore does not hide the button; ButtonNextVisible has to change
            // for that.
            AcWpfUtility.SetBindControl(this.btnNext,
                                            UIElement.VisibilityProperty, "ButtonNextVisible", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // Explicit return at the end of the constructor, following the file's own style. It
            // has no effect on the control flow.
            return;
        }
    }
}
