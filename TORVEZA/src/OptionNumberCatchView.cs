/*
 * Builds the number-catch options panel of the option screen and connects every control on it to a
 * data source, all in the constructor. After InitializeComponent creates the named controls, each
 * setting is wired in the same way: its card gets a margin and a visibility, its title and
 * description get text, font size and margin, and its text box gets a two-way value, font size,
 * margin and input limit. Wording comes from paths under WordModel. Layout comes from one Margin_
 * path per element and the single MiddleTitleFontSize path. The source object therefore decides
 * which settings appear, where they sit and what they say. The panel ends with an OK button bound
 * to OkCommand.
 */
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    ///  option画面の項目ポジ閾値設定クラス
    /// </summary>
    public partial class OptionNumberCatchView : UserControl
    {
        /// <summary>
        ///  option画面の項目ポジ閾値設定画面の初期化メソッド
        /// </summary>
        public OptionNumberCatchView()
        {
            // InitializeComponent must stay first. It builds the controls declared in this
            // control's XAML and assigns the named fields such as cdPixelPositiveRateBest and
            // tbPixelPositiveRateBest. Until it runs those fields are null, so any SetBindControl
            // call placed above it would throw a NullReferenceException. New controls added to the
            // XAML must likewise be wired only after this call.
            InitializeComponent();

            // ポジ閾値領域表示バインド設定
            this.cdPixelPositiveRateBest.SetBindControl(Card.MarginProperty, "Margin_pixelPositiveRateBestArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The card's Visibility comes from IsPixelPositiveRateBestShow, so the source can hide
            // this one setting without touching the others. Each later section has its own
            // visibility path in the same place. The binding is one-way, so a value the view sets
            // on the card is never written back. The bound value must end up as a Visibility for
            // the card to react.
            this.cdPixelPositiveRateBest.SetBindControl(Card.VisibilityProperty, "IsPixelPositiveRateBestShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジ閾値領域タイトルバインド設定
            this.lvlPixelPositiveRateBestTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlPixelPositiveRateBestTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // Every title, text box and description on the panel takes its size from the one
            // MiddleTitleFontSize path. Changing that single source property therefore resizes the
            // whole panel at once. To give one element a different size, bind it to a new path
            // here rather than changing the shared one.
            this.lvlPixelPositiveRateBestTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Card.MarginProperty, TextBlock.MarginProperty, TextBoxCustom.MarginProperty,
            // Border.MarginProperty and Button.MarginProperty are all the same
            // FrameworkElement.MarginProperty reached through a derived class. The class prefix
            // therefore does not change what is bound. Only the path string differs, and each
            // element has its own Margin_ path, so the source positions each piece separately.
            this.lvlPixelPositiveRateBestTitle.SetBindControl(TextBlock.MarginProperty, "Margin_pixelPositiveRateBestTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジ閾値領域内容バインド設定
            this.tbPixelPositiveRateBest.SetBindControl(TextBox.TextProperty, "PixelPositiveRateBest", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            // The Text binding just above is TwoWay with UpdateSourceTrigger.PropertyChanged. Each
            // keystroke is pushed to PixelPositiveRateBest at once, rather than when the box loses
            // focus. Whatever checking happens between a keystroke and the stored value lives in
            // TextBoxCustom or in the source property, not in this view.
            this.tbPixelPositiveRateBest.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The text box has a Margin_ path of its own, separate from its card, title and
            // description. Moving the input inside its card needs only this one source value to
            // change.
            this.tbPixelPositiveRateBest.SetBindControl(TextBoxCustom.MarginProperty, "Margin_pixelPositiveRateBest", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // InputLimit is a dependency property of TextBoxCustom rather than of the standard
            // TextBox. Its value comes from OptionNumberCatchRateInputLimit, the same path used by
            // the Better positive rate, the two tilt Best/Better boxes, the brightness difference,
            // detection area, recognition count and agreement rate pairs, data loss rate and
            // transmittance. Changing that one source property changes the limit of all fourteen
            // boxes together.
            this.tbPixelPositiveRateBest.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchRateInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジ閾値領域補足バインド設定
            this.lvlPixelPositiveRateBestDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlRateDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // The description text comes from WordModel.LvlRateDescription, which many sections
            // share as their note: Better positive rate, tilt Best and Better, brightness,
            // detection area and agreement rate pairs, data loss rate and transmittance. Editing
            // that one word entry changes the note under all of them.
            this.lvlPixelPositiveRateBestDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The description gets its own margin path, so the source can move the note under the
            // text box without shifting the title or the input.
            this.lvlPixelPositiveRateBestDescription.SetBindControl(TextBlock.MarginProperty, "Margin_pixelPositiveRateBestDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジ閾値領域表示バインド設定
            this.cdPixelPositiveRateBetter.SetBindControl(Card.MarginProperty, "Margin_pixelPositiveRateBetterArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The Better card has its own visibility path, separate from the Best card. Each card
            // can be shown or hidden alone, and hiding one does not hide the other.
            this.cdPixelPositiveRateBetter.SetBindControl(Card.VisibilityProperty, "IsPixelPositiveRateBetterShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジ閾値領域タイトルバインド設定
            this.lvlPixelPositiveRateBetterTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlPixelPositiveRateBetterTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // The title size again follows the shared MiddleTitleFontSize, so the Best and Better
            // titles always match.
            this.lvlPixelPositiveRateBetterTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The margin path differs from the Best title only by the Better part of its name. A
            // typo in this string still compiles, because binding paths are plain strings checked
            // only at run time.
            this.lvlPixelPositiveRateBetterTitle.SetBindControl(TextBlock.MarginProperty, "Margin_pixelPositiveRateBetterTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジ閾値領域内容バインド設定
            this.tbPixelPositiveRateBetter.SetBindControl(TextBox.TextProperty, "PixelPositiveRateBetter", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            // The Text binding above writes each keystroke to PixelPositiveRateBetter,
            // independently of the Best value. The view itself does not compare the two values.
            this.tbPixelPositiveRateBetter.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbPixelPositiveRateBetter.SetBindControl(TextBoxCustom.MarginProperty, "Margin_pixelPositiveRateBetter", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Best and Better share the same OptionNumberCatchRateInputLimit, so both boxes accept
            // input under one limit.
            this.tbPixelPositiveRateBetter.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchRateInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジ閾値領域補足バインド設定
            this.lvlPixelPositiveRateBetterDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlRateDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlPixelPositiveRateBetterDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // This ends the positive-rate pair. Every element in both sections follows the card,
            // title, text box, description order, which the plate tilt sections below repeat.
            this.lvlPixelPositiveRateBetterDescription.SetBindControl(TextBlock.MarginProperty, "Margin_pixelPositiveRateBetterDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレートの傾き閾値表示バインド設定
            this.cdPlateTiltLimit.SetBindControl(Card.MarginProperty, "Margin_plateTiltLimitArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The single plate tilt card is shown or hidden through IsPlateTiltLimitShow. This
            // path is separate from the Best and Better tilt cards that follow.
            this.cdPlateTiltLimit.SetBindControl(Card.VisibilityProperty, "IsPlateTiltLimitShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレートの傾き閾値タイトルバインド設定
            this.lvlPlateTiltLimitTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlPlateTiltLimitTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlPlateTiltLimitTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The title margin for the plain tilt setting uses the Margin_plateTiltLimitTitle
            // path, without a Best or Better suffix.
            this.lvlPlateTiltLimitTitle.SetBindControl(TextBlock.MarginProperty, "Margin_plateTiltLimitTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレートの傾き閾値内容バインド設定
            this.tbPlateTiltLimit.SetBindControl(TextBox.TextProperty, "PlateTiltLimit", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbPlateTiltLimit.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbPlateTiltLimit.SetBindControl(TextBoxCustom.MarginProperty, "Margin_plateTiltLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // This box's limit comes from OptionNumberCatchLineAngleInputLimit, not from the rate
            // limit. The tilt Best and Better boxes below are bound to
            // OptionNumberCatchRateInputLimit instead. Editing either limit on the source affects
            // only the boxes that name that path.
            this.tbPlateTiltLimit.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchLineAngleInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレートの傾き閾値補足バインド設定
            this.lvlPlateTiltLimitDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlAngleRateDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // The description above uses WordModel.LvlAngleRateDescription, a different note from
            // the shared LvlRateDescription. Only this section shows it, while its font size still
            // follows the shared path.
            this.lvlPlateTiltLimitDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlPlateTiltLimitDescription.SetBindControl(TextBlock.MarginProperty, "Margin_plateTiltLimitDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレートの傾き閾値表示バインド設定
            this.cdPlateTiltLimitBest.SetBindControl(Card.MarginProperty, "Margin_plateTiltLimitBestArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The Best tilt card has its own visibility path, so it can appear even when the plain
            // tilt card is hidden.
            this.cdPlateTiltLimitBest.SetBindControl(Card.VisibilityProperty, "IsPlateTiltLimitBestShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレートの傾き閾値タイトルバインド設定
            this.lvlPlateTiltLimitBestTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlPlateTiltLimitBestTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlPlateTiltLimitBestTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlPlateTiltLimitBestTitle.SetBindControl(TextBlock.MarginProperty, "Margin_plateTiltLimitBestTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレートの傾き閾値内容バインド設定
            this.tbPlateTiltLimitBest.SetBindControl(TextBox.TextProperty, "PlateTiltLimitBest", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbPlateTiltLimitBest.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbPlateTiltLimitBest.SetBindControl(TextBoxCustom.MarginProperty, "Margin_plateTiltLimitBest", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The Best tilt value uses the shared rate limit rather than the line-angle limit used
            // by PlateTiltLimit above.
            this.tbPlateTiltLimitBest.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchRateInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレートの傾き閾値補足バインド設定
            this.lvlPlateTiltLimitBestDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlRateDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlPlateTiltLimitBestDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlPlateTiltLimitBestDescription.SetBindControl(TextBlock.MarginProperty, "Margin_plateTiltLimitBestDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレートの傾き閾値表示バインド設定
            this.cdPlateTiltLimitBetter.SetBindControl(Card.MarginProperty, "Margin_plateTiltLimitBetterArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The Better tilt card is shown or hidden through IsPlateTiltLimitBetterShow,
            // independently of the plain and Best tilt cards.
            this.cdPlateTiltLimitBetter.SetBindControl(Card.VisibilityProperty, "IsPlateTiltLimitBetterShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレートの傾き閾値タイトルバインド設定
            this.lvlPlateTiltLimitBetterTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlPlateTiltLimitBetterTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlPlateTiltLimitBetterTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlPlateTiltLimitBetterTitle.SetBindControl(TextBlock.MarginProperty, "Margin_plateTiltLimitBetterTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレートの傾き閾値内容バインド設定
            this.tbPlateTiltLimitBetter.SetBindControl(TextBox.TextProperty, "PlateTiltLimitBetter", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbPlateTiltLimitBetter.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbPlateTiltLimitBetter.SetBindControl(TextBoxCustom.MarginProperty, "Margin_plateTiltLimitBetter", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The Better tilt box shares OptionNumberCatchRateInputLimit with the Best tilt box,
            // so the two accept input under the same limit.
            this.tbPlateTiltLimitBetter.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchRateInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレートの傾き閾値補足バインド設定
            this.lvlPlateTiltLimitBetterDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlRateDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlPlateTiltLimitBetterDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlPlateTiltLimitBetterDescription.SetBindControl(TextBlock.MarginProperty, "Margin_plateTiltLimitBetterDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 輝度差比率最優先表示バインド設定
            this.cdBrightnessDifferenceRatioBest.SetBindControl(Card.MarginProperty, "Margin_brightnessDifferenceRatioBestArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The brightness difference ratio Best card follows the same visibility pattern as the
            // earlier cards, through IsBrightnessDifferenceRatioBestShow.
            this.cdBrightnessDifferenceRatioBest.SetBindControl(Card.VisibilityProperty, "IsBrightnessDifferenceRatioBestShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 輝度差比率最優先タイトルバインド設定
            this.lvlBrightnessDifferenceRatioBestTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlBrightnessDifferenceRatioBestTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlBrightnessDifferenceRatioBestTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlBrightnessDifferenceRatioBestTitle.SetBindControl(TextBlock.MarginProperty, "Margin_brightnessDifferenceRatioBestTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 輝度差比率最優先内容バインド設定
            this.tbBrightnessDifferenceRatioBest.SetBindControl(TextBox.TextProperty, "BrightnessDifferenceRatioBest", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbBrightnessDifferenceRatioBest.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbBrightnessDifferenceRatioBest.SetBindControl(TextBoxCustom.MarginProperty, "Margin_brightnessDifferenceRatioBest", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Every keystroke in this box goes to BrightnessDifferenceRatioBest under the shared
            // rate limit. Its note below is the shared LvlRateDescription.
            this.tbBrightnessDifferenceRatioBest.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchRateInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 輝度差比率最優先補足バインド設定
            this.lvlBrightnessDifferenceRatioBestDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlRateDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlBrightnessDifferenceRatioBestDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlBrightnessDifferenceRatioBestDescription.SetBindControl(TextBlock.MarginProperty, "Margin_brightnessDifferenceRatioBestDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 輝度差比率より優先表示バインド設定
            this.cdBrightnessDifferenceRatioBetter.SetBindControl(Card.MarginProperty, "Margin_brightnessDifferenceRatioBetterArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The Better brightness card has its own visibility path, so the Best and Better ratio
            // settings can be shown separately.
            this.cdBrightnessDifferenceRatioBetter.SetBindControl(Card.VisibilityProperty, "IsBrightnessDifferenceRatioBetterShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 輝度差比率より優先タイトルバインド設定
            this.lvlBrightnessDifferenceRatioBetterTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlBrightnessDifferenceRatioBetterTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlBrightnessDifferenceRatioBetterTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlBrightnessDifferenceRatioBetterTitle.SetBindControl(TextBlock.MarginProperty, "Margin_brightnessDifferenceRatioBetterTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 輝度差比率より優先内容バインド設定
            this.tbBrightnessDifferenceRatioBetter.SetBindControl(TextBox.TextProperty, "BrightnessDifferenceRatioBetter", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbBrightnessDifferenceRatioBetter.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbBrightnessDifferenceRatioBetter.SetBindControl(TextBoxCustom.MarginProperty, "Margin_brightnessDifferenceRatioBetter", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The Better brightness box also uses the rate limit, keeping both ratio boxes under
            // one shared limit.
            this.tbBrightnessDifferenceRatioBetter.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchRateInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 輝度差比率より優先補足バインド設定
            this.lvlBrightnessDifferenceRatioBetterDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlRateDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlBrightnessDifferenceRatioBetterDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlBrightnessDifferenceRatioBetterDescription.SetBindControl(TextBlock.MarginProperty, "Margin_brightnessDifferenceRatioBetterDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 検出範囲率最優先表示バインド設定
            this.cdDetectionAreaRateBest.SetBindControl(Card.MarginProperty, "Margin_detectionAreaRateBestArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The detection area rate Best card is controlled by IsDetectionAreaRateBestShow. This
            // path is separate from the IsDetectionAreaRateShow path that the horizontal detection
            // area card uses further down.
            this.cdDetectionAreaRateBest.SetBindControl(Card.VisibilityProperty, "IsDetectionAreaRateBestShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 検出範囲率最優先タイトルバインド設定
            this.lvlDetectionAreaRateBestTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlDetectionAreaRateBestTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlDetectionAreaRateBestTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlDetectionAreaRateBestTitle.SetBindControl(TextBlock.MarginProperty, "Margin_detectionAreaRateBestTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 検出範囲率最優先内容バインド設定
            this.tbDetectionAreaRateBest.SetBindControl(TextBox.TextProperty, "DetectionAreaRateBest", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbDetectionAreaRateBest.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbDetectionAreaRateBest.SetBindControl(TextBoxCustom.MarginProperty, "Margin_detectionAreaRateBest", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // DetectionAreaRateBest uses the shared rate limit. The horizontal detection area box
            // below uses OptionNumberCatchAreaRateInputLimit instead.
            this.tbDetectionAreaRateBest.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchRateInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 検出範囲率最優先補足バインド設定
            this.lvlDetectionAreaRateBestDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlRateDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlDetectionAreaRateBestDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlDetectionAreaRateBestDescription.SetBindControl(TextBlock.MarginProperty, "Margin_detectionAreaRateBestDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 検出範囲率より優先表示バインド設定
            this.cdDetectionAreaRateBetter.SetBindControl(Card.MarginProperty, "Margin_detectionAreaRateBetterArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The Better detection area card is shown or hidden through
            // IsDetectionAreaRateBetterShow.
            this.cdDetectionAreaRateBetter.SetBindControl(Card.VisibilityProperty, "IsDetectionAreaRateBetterShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 検出範囲率より優先タイトルバインド設定
            this.lvlDetectionAreaRateBetterTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlDetectionAreaRateBetterTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlDetectionAreaRateBetterTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlDetectionAreaRateBetterTitle.SetBindControl(TextBlock.MarginProperty, "Margin_detectionAreaRateBetterTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 検出範囲率より優先内容バインド設定
            this.tbDetectionAreaRateBetter.SetBindControl(TextBox.TextProperty, "DetectionAreaRateBetter", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbDetectionAreaRateBetter.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbDetectionAreaRateBetter.SetBindControl(TextBoxCustom.MarginProperty, "Margin_detectionAreaRateBetter", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The Better detection area box writes to DetectionAreaRateBetter on every keystroke
            // under the shared rate limit.
            this.tbDetectionAreaRateBetter.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchRateInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 検出範囲率より優先補足バインド設定
            this.lvlDetectionAreaRateBetterDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlRateDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlDetectionAreaRateBetterDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlDetectionAreaRateBetterDescription.SetBindControl(TextBlock.MarginProperty, "Margin_detectionAreaRateBetterDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果数最優先表示バインド設定
            this.cdNumberOfRecognitionResultsBest.SetBindControl(Card.MarginProperty, "Margin_numberOfRecognitionResultsBestArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The recognition result count Best card follows the usual visibility pattern. Unlike
            // most sections, it has a title and a text box but no description binding.
            this.cdNumberOfRecognitionResultsBest.SetBindControl(Card.VisibilityProperty, "IsNumberOfRecognitionResultsBestShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果数最優先タイトルバインド設定
            this.lvlNumberOfRecognitionResultsBestTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlNumberOfRecognitionResultsBestTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlNumberOfRecognitionResultsBestTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlNumberOfRecognitionResultsBestTitle.SetBindControl(TextBlock.MarginProperty, "Margin_numberOfRecognitionResultsBestTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果数最優先内容バインド設定
            this.tbNumberOfRecognitionResultsBest.SetBindControl(TextBox.TextProperty, "NumberOfRecognitionResultsBest", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbNumberOfRecognitionResultsBest.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbNumberOfRecognitionResultsBest.SetBindControl(TextBoxCustom.MarginProperty, "Margin_numberOfRecognitionResultsBest", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // After this limit the recognition count Best section ends with no description. Any
            // description element in the XAML for it would keep whatever text the XAML gives it.
            this.tbNumberOfRecognitionResultsBest.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchRateInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果数より優先表示バインド設定
            this.cdNumberOfRecognitionResultsBetter.SetBindControl(Card.MarginProperty, "Margin_numberOfRecognitionResultsBetterArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The Better recognition count card is shown or hidden through its own path,
            // IsNumberOfRecognitionResultsBetterShow.
            this.cdNumberOfRecognitionResultsBetter.SetBindControl(Card.VisibilityProperty, "IsNumberOfRecognitionResultsBetterShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果数より優先タイトルバインド設定
            this.lvlNumberOfRecognitionResultsBetterTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlNumberOfRecognitionResultsBetterTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlNumberOfRecognitionResultsBetterTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlNumberOfRecognitionResultsBetterTitle.SetBindControl(TextBlock.MarginProperty, "Margin_numberOfRecognitionResultsBetterTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果数より優先内容バインド設定
            this.tbNumberOfRecognitionResultsBetter.SetBindControl(TextBox.TextProperty, "NumberOfRecognitionResultsBetter", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbNumberOfRecognitionResultsBetter.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbNumberOfRecognitionResultsBetter.SetBindControl(TextBoxCustom.MarginProperty, "Margin_numberOfRecognitionResultsBetter", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The Better recognition count also ends without a description binding. It still uses
            // the shared rate limit, like its Best partner.
            this.tbNumberOfRecognitionResultsBetter.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchRateInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果一致率最優先表示バインド設定
            this.cdRecognitionResultAgreementRateBest.SetBindControl(Card.MarginProperty, "Margin_recognitionResultAgreementRateBestArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The recognition result agreement rate Best card is controlled by
            // IsRecognitionResultAgreementRateBestShow. From here the description element returns
            // to the section pattern.
            this.cdRecognitionResultAgreementRateBest.SetBindControl(Card.VisibilityProperty, "IsRecognitionResultAgreementRateBestShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果一致率最優先タイトルバインド設定
            this.lvlRecognitionResultAgreementRateBestTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlRecognitionResultAgreementRateBestTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlRecognitionResultAgreementRateBestTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlRecognitionResultAgreementRateBestTitle.SetBindControl(TextBlock.MarginProperty, "Margin_recognitionResultAgreementRateBestTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果一致率最優先内容バインド設定
            this.tbRecognitionResultAgreementRateBest.SetBindControl(TextBox.TextProperty, "RecognitionResultAgreementRateBest", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbRecognitionResultAgreementRateBest.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbRecognitionResultAgreementRateBest.SetBindControl(TextBoxCustom.MarginProperty, "Margin_recognitionResultAgreementRateBest", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The agreement rate Best box uses the shared rate limit, and its note below is the
            // shared LvlRateDescription.
            this.tbRecognitionResultAgreementRateBest.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchRateInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果一致率最優先補足バインド設定
            this.lvlRecognitionResultAgreementRateBestDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlRateDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlRecognitionResultAgreementRateBestDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlRecognitionResultAgreementRateBestDescription.SetBindControl(TextBlock.MarginProperty, "Margin_recognitionResultAgreementRateBestDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果一致率より優先表示バインド設定
            this.cdRecognitionResultAgreementRateBetter.SetBindControl(Card.MarginProperty, "Margin_recognitionResultAgreementRateBetterArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The Better agreement rate card has its own visibility path, independent of the Best
            // card.
            this.cdRecognitionResultAgreementRateBetter.SetBindControl(Card.VisibilityProperty, "IsRecognitionResultAgreementRateBetterShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果一致率より優先タイトルバインド設定
            this.lvlRecognitionResultAgreementRateBetterTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlRecognitionResultAgreementRateBetterTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlRecognitionResultAgreementRateBetterTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlRecognitionResultAgreementRateBetterTitle.SetBindControl(TextBlock.MarginProperty, "Margin_recognitionResultAgreementRateBetterTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果一致率より優先内容バインド設定
            this.tbRecognitionResultAgreementRateBetter.SetBindControl(TextBox.TextProperty, "RecognitionResultAgreementRateBetter", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbRecognitionResultAgreementRateBetter.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbRecognitionResultAgreementRateBetter.SetBindControl(TextBoxCustom.MarginProperty, "Margin_recognitionResultAgreementRateBetter", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The Better agreement rate box uses the same limit path as the Best box.
            this.tbRecognitionResultAgreementRateBetter.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchRateInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果一致率より優先補足バインド設定
            this.lvlRecognitionResultAgreementRateBetterDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlRateDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlRecognitionResultAgreementRateBetterDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlRecognitionResultAgreementRateBetterDescription.SetBindControl(TextBlock.MarginProperty, "Margin_recognitionResultAgreementRateBetterDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレート幅判定条件表示バインド設定
            this.cdPlateWidthJudgmentConditions.SetBindControl(Card.MarginProperty, "Margin_plateWidthJudgmentConditionsArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The plate width judgment card is shown or hidden through
            // IsPlateWidthJudgmentConditionsShow. This section has a title and a text box but no
            // description binding.
            this.cdPlateWidthJudgmentConditions.SetBindControl(Card.VisibilityProperty, "IsPlateWidthJudgmentConditionsShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレート幅判定条件タイトルバインド設定
            this.lvlPlateWidthJudgmentConditionsTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlPlateWidthJudgmentConditionsTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlPlateWidthJudgmentConditionsTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlPlateWidthJudgmentConditionsTitle.SetBindControl(TextBlock.MarginProperty, "Margin_plateWidthJudgmentConditionsTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレート幅判定条件内容バインド設定
            this.tbPlateWidthJudgmentConditions.SetBindControl(TextBox.TextProperty, "PlateWidthJudgmentConditions", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbPlateWidthJudgmentConditions.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbPlateWidthJudgmentConditions.SetBindControl(TextBoxCustom.MarginProperty, "Margin_plateWidthJudgmentConditions", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The plate width input has its own limit path, OptionNumberCatchPlateWidthInputLimit,
            // used by no other box on the panel.
            this.tbPlateWidthJudgmentConditions.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchPlateWidthInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレートの傾き判定条件表示バインド設定
            this.cdPlateTiltJudgmentConditions.SetBindControl(Card.MarginProperty, "Margin_plateTiltJudgmentConditionsArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The plate tilt judgment card follows the same pattern as the plate width card: card,
            // title and text box, with no description binding.
            this.cdPlateTiltJudgmentConditions.SetBindControl(Card.VisibilityProperty, "IsPlateTiltJudgmentConditionsShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレートの傾き判定条件タイトルバインド設定
            this.lvlPlateTiltJudgmentConditionsTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlPlateTiltJudgmentConditionsTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlPlateTiltJudgmentConditionsTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlPlateTiltJudgmentConditionsTitle.SetBindControl(TextBlock.MarginProperty, "Margin_plateTiltJudgmentConditionsTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ナンバープレートの傾き判定条件内容バインド設定
            this.tbPlateTiltJudgmentConditions.SetBindControl(TextBox.TextProperty, "PlateTiltJudgmentConditions", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbPlateTiltJudgmentConditions.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbPlateTiltJudgmentConditions.SetBindControl(TextBoxCustom.MarginProperty, "Margin_plateTiltJudgmentConditions", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The tilt judgment input takes its limit from OptionNumberCatchPlateTiltInputLimit.
            // This path is distinct from the line-angle limit used by PlateTiltLimit.
            this.tbPlateTiltJudgmentConditions.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchPlateTiltInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 輝度（Brightness）差判定条件(閾値)表示バインド設定
            this.cdLuminanceDifferenceJudgmentCondition.SetBindControl(Card.MarginProperty, "Margin_luminanceDifferenceJudgmentConditionArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The brightness difference judgment card is shown or hidden through
            // IsLuminanceDifferenceJudgmentConditionShow. Like the two judgment sections before
            // it, it has no description binding.
            this.cdLuminanceDifferenceJudgmentCondition.SetBindControl(Card.VisibilityProperty, "IsLuminanceDifferenceJudgmentConditionShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 輝度（Brightness）差判定条件(閾値)タイトルバインド設定
            this.lvlLuminanceDifferenceJudgmentConditionTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlLuminanceDifferenceJudgmentConditionTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlLuminanceDifferenceJudgmentConditionTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlLuminanceDifferenceJudgmentConditionTitle.SetBindControl(TextBlock.MarginProperty, "Margin_luminanceDifferenceJudgmentConditionTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 輝度（Brightness）差判定条件(閾値)内容バインド設定
            this.tbLuminanceDifferenceJudgmentCondition.SetBindControl(TextBox.TextProperty, "LuminanceDifferenceJudgmentCondition", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbLuminanceDifferenceJudgmentCondition.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbLuminanceDifferenceJudgmentCondition.SetBindControl(TextBoxCustom.MarginProperty, "Margin_luminanceDifferenceJudgmentCondition", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // This box's limit comes from OptionNumberCatchColorInputLimit, a path no other text
            // box here uses.
            this.tbLuminanceDifferenceJudgmentCondition.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchColorInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 検出範囲率の（水平）表示バインド設定
            this.cdDetectionAreaRateHorizontal.SetBindControl(Card.MarginProperty, "Margin_detectionAreaRateHorizontalArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The horizontal detection area card is tied to IsDetectionAreaRateShow, without
            // Horizontal in the name. Every other card's visibility path carries its full section
            // name, so search for this exact string when changing the flag on the source.
            this.cdDetectionAreaRateHorizontal.SetBindControl(Card.VisibilityProperty, "IsDetectionAreaRateShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 検出範囲率の（水平）タイトルバインド設定
            this.lvlDetectionAreaRateHorizontalTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlDetectionAreaRateHorizontalTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlDetectionAreaRateHorizontalTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlDetectionAreaRateHorizontalTitle.SetBindControl(TextBlock.MarginProperty, "Margin_detectionAreaRateHorizontalTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 検出範囲率の（水平）内容バインド設定
            this.tbDetectionAreaRateHorizontal.SetBindControl(TextBox.TextProperty, "DetectionAreaRateHorizontal", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbDetectionAreaRateHorizontal.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbDetectionAreaRateHorizontal.SetBindControl(TextBoxCustom.MarginProperty, "Margin_detectionAreaRateHorizontal", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The horizontal detection area input takes its limit from
            // OptionNumberCatchAreaRateInputLimit, separate from the rate limit used by the Best
            // and Better detection area boxes.
            this.tbDetectionAreaRateHorizontal.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchAreaRateInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 検出範囲率の（水平）補足バインド設定
            this.lvlDetectionAreaRateHorizontalDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlDetectionAreaRateDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // The note above comes from WordModel.LvlDetectionAreaRateDescription, which is used
            // only by this section.
            this.lvlDetectionAreaRateHorizontalDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlDetectionAreaRateHorizontalDescription.SetBindControl(TextBlock.MarginProperty, "Margin_detectionAreaRateHorizontalDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 検出範囲の状態のラインの堤防表示バインド設定
            this.cdLineTheTedianOfTheDetectionAreaStates.SetBindControl(Card.MarginProperty, "Margin_lineTheTedianOfTheDetectionAreaStatesArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The LineTheTedianOfTheDetectionAreaStates card is shown or hidden through its
            // matching Is...Show path. Its margin paths carry the same name, so a rename on the
            // source has to be made in every string in this section.
            this.cdLineTheTedianOfTheDetectionAreaStates.SetBindControl(Card.VisibilityProperty, "IsLineTheTedianOfTheDetectionAreaStatesShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 検出範囲の状態のラインの堤防タイトルバインド設定
            this.lvlLineTheTedianOfTheDetectionAreaStatesTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlLineTheTedianOfTheDetectionAreaStatesTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlLineTheTedianOfTheDetectionAreaStatesTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlLineTheTedianOfTheDetectionAreaStatesTitle.SetBindControl(TextBlock.MarginProperty, "Margin_lineTheTedianOfTheDetectionAreaStatesTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 検出範囲の状態のラインの堤防内容バインド設定
            this.tbLineTheTedianOfTheDetectionAreaStates.SetBindControl(TextBox.TextProperty, "LineTheTedianOfTheDetectionAreaStates", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbLineTheTedianOfTheDetectionAreaStates.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbLineTheTedianOfTheDetectionAreaStates.SetBindControl(TextBoxCustom.MarginProperty, "Margin_lineTheTedianOfTheDetectionAreaStates", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // OptionNumberCatchBoolInputLimit is shared by this box and the
            // DataDeDetectedDisplayedStates box below. Changing that source property affects both
            // inputs.
            this.tbLineTheTedianOfTheDetectionAreaStates.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchBoolInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 検出範囲の状態のラインの堤防補足バインド設定
            this.lvlLineTheTedianOfTheDetectionAreaStatesDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlAreaStatesDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // The note for this section comes from WordModel.LvlAreaStatesDescription rather than
            // from the shared rate description.
            this.lvlLineTheTedianOfTheDetectionAreaStatesDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlLineTheTedianOfTheDetectionAreaStatesDescription.SetBindControl(TextBlock.MarginProperty, "Margin_lineTheTedianOfTheDetectionAreaStatesDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 不検知の状態のデータを表示する表示バインド設定
            this.cdDataDeDetectedDisplayedStates.SetBindControl(Card.MarginProperty, "Margin_dataDeDetectedDisplayedStatesArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The DataDeDetectedDisplayedStates card is shown or hidden through
            // IsDataDeDetectedDisplayedStatesShow.
            this.cdDataDeDetectedDisplayedStates.SetBindControl(Card.VisibilityProperty, "IsDataDeDetectedDisplayedStatesShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 不検知の状態のデータを表示するタイトルバインド設定
            this.lvlDataDeDetectedDisplayedStatesTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlDataDeDetectedDisplayedStatesTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlDataDeDetectedDisplayedStatesTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlDataDeDetectedDisplayedStatesTitle.SetBindControl(TextBlock.MarginProperty, "Margin_dataDeDetectedDisplayedStatesTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 不検知の状態のデータを表示する内容バインド設定
            this.tbDataDeDetectedDisplayedStates.SetBindControl(TextBox.TextProperty, "DataDeDetectedDisplayedStates", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbDataDeDetectedDisplayedStates.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbDataDeDetectedDisplayedStates.SetBindControl(TextBoxCustom.MarginProperty, "Margin_dataDeDetectedDisplayedStates", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // This box uses the same OptionNumberCatchBoolInputLimit as the
            // LineTheTedianOfTheDetectionAreaStates box above.
            this.tbDataDeDetectedDisplayedStates.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchBoolInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 不検知の状態のデータを表示する補足バインド設定
            this.lvlDataDeDetectedDisplayedStatesDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlResultStatusDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // The note above comes from WordModel.LvlResultStatusDescription, which is used only
            // here.
            this.lvlDataDeDetectedDisplayedStatesDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlDataDeDetectedDisplayedStatesDescription.SetBindControl(TextBlock.MarginProperty, "Margin_dataDeDetectedDisplayedStatesDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 保存されたプロジェクト名表示バインド設定
            this.cdSavedProjectName.SetBindControl(Card.MarginProperty, "Margin_savedProjectNameArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The saved project name card is controlled by IsSavedProjectNameShow. This is the one
            // text value on the panel whose name is not a rate, limit or state.
            this.cdSavedProjectName.SetBindControl(Card.VisibilityProperty, "IsSavedProjectNameShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 保存されたプロジェクト名タイトルバインド設定
            this.lvlSavedProjectNameTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlSavedProjectNameTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlSavedProjectNameTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlSavedProjectNameTitle.SetBindControl(TextBlock.MarginProperty, "Margin_savedProjectNameTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 保存されたプロジェクト名内容バインド設定
            this.tbSavedProjectName.SetBindControl(TextBox.TextProperty, "SavedProjectName", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbSavedProjectName.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbSavedProjectName.SetBindControl(TextBoxCustom.MarginProperty, "Margin_savedProjectName", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The project name box takes its limit from OptionNumberCatchProjectNameInputLimit.
            // The text is pushed on every keystroke like the numeric fields.
            this.tbSavedProjectName.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchProjectNameInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 保存されたプロジェクト名補足バインド設定
            this.lvlSavedProjectNameDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlSavedProjectNameDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // The project name has its own description text,
            // WordModel.LvlSavedProjectNameDescription.
            this.lvlSavedProjectNameDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlSavedProjectNameDescription.SetBindControl(TextBlock.MarginProperty, "Margin_savedProjectNameDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果の検出時間の最大値表示バインド設定
            this.cdMaximumNumberatchDetectionTime.SetBindControl(Card.MarginProperty, "Margin_maximumNumberatchDetectionTimeArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The MaximumNumberatchDetectionTime card uses that odd name consistently across its
            // visibility, margin, value and limit paths. All of them must match the source
            // exactly.
            this.cdMaximumNumberatchDetectionTime.SetBindControl(Card.VisibilityProperty, "IsMaximumNumberatchDetectionTimeShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果の検出時間の最大値タイトルバインド設定
            this.lvlMaximumNumberatchDetectionTimeTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlMaximumNumberatchDetectionTimeTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlMaximumNumberatchDetectionTimeTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlMaximumNumberatchDetectionTimeTitle.SetBindControl(TextBlock.MarginProperty, "Margin_maximumNumberatchDetectionTimeTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果の検出時間の最大値内容バインド設定
            this.tbMaximumNumberatchDetectionTime.SetBindControl(TextBox.TextProperty, "MaximumNumberatchDetectionTime", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbMaximumNumberatchDetectionTime.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbMaximumNumberatchDetectionTime.SetBindControl(TextBoxCustom.MarginProperty, "Margin_maximumNumberatchDetectionTime", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The detection time box has its own limit path, whose name also carries
            // MaximumNumberatchDetectionTime.
            this.tbMaximumNumberatchDetectionTime.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchMaximumNumberatchDetectionTimeInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // 認識結果の検出時間の最大値補足バインド設定
            this.lvlMaximumNumberatchDetectionTimeDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlDetectionTimeDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // The note above comes from WordModel.LvlDetectionTimeDescription, used only by this
            // section.
            this.lvlMaximumNumberatchDetectionTimeDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlMaximumNumberatchDetectionTimeDescription.SetBindControl(TextBlock.MarginProperty, "Margin_maximumNumberatchDetectionTimeDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // デ（Data）ロス率表示バインド設定
            this.cdDataLossRate.SetBindControl(Card.MarginProperty, "Margin_dataLossRateArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The data loss rate card is shown or hidden through IsDataLossRateShow.
            this.cdDataLossRate.SetBindControl(Card.VisibilityProperty, "IsDataLossRateShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // デ（Data）ロス率タイトルバインド設定
            this.lvlDataLossRateTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlDataLossRateTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlDataLossRateTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlDataLossRateTitle.SetBindControl(TextBlock.MarginProperty, "Margin_dataLossRateTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // デ（Data）ロス率内容バインド設定
            this.tbDataLossRate.SetBindControl(TextBox.TextProperty, "DataLossRate", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbDataLossRate.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbDataLossRate.SetBindControl(TextBoxCustom.MarginProperty, "Margin_dataLossRate", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Data loss rate returns to the shared rate limit and, below, the shared
            // LvlRateDescription note.
            this.tbDataLossRate.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchRateInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // デ（Data）ロス率補足バインド設定
            this.lvlDataLossRateDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlRateDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlDataLossRateDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlDataLossRateDescription.SetBindControl(TextBlock.MarginProperty, "Margin_dataLossRateDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー色（認識完了）表示バインド設定
            this.cdColorAccomplish.SetBindControl(Card.MarginProperty, "Margin_colorAccomplishArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The three colour sections use visibility paths that start with IsPlatePositionView,
            // unlike the shorter card names. Each has a card and a title but no text box or
            // description binding.
            this.cdColorAccomplish.SetBindControl(Card.VisibilityProperty, "IsPlatePositionViewColorAccomplishShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー色（認識完了）タイトルバインド設定
            this.lvlColorAccomplishTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlColorAccomplishTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlColorAccomplishTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlColorAccomplishTitle.SetBindControl(TextBlock.MarginProperty, "Margin_colorAccomplishTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー色（認識完了）内容バインド設定
            this.AccomplishColorDisplayBorder.SetBindControl(Border.MarginProperty, "Margin_colorAccomplish", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー色（未認識）表示バインド設定
            this.cdColorUnaccomplish.SetBindControl(Card.MarginProperty, "Margin_colorUnaccomplishArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The Unaccomplish colour card has its own visibility path, so it can be hidden apart
            // from the Accomplish colour card.
            this.cdColorUnaccomplish.SetBindControl(Card.VisibilityProperty, "IsPlatePositionViewColorUnaccomplishShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー色（未認識）タイトルバインド設定
            this.lvlColorUnaccomplishTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlColorUnaccomplishTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlColorUnaccomplishTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // This title margin sits before UnaccomplishColorDisplayBorder, which again gets only
            // a margin binding.
            this.lvlColorUnaccomplishTitle.SetBindControl(TextBlock.MarginProperty, "Margin_colorUnaccomplishTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー色（未認識）内容バインド設定
            this.UnaccomplishColorDisplayBorder.SetBindControl(Border.MarginProperty, "Margin_colorUnaccomplish", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー色（背景）表示バインド設定
            this.cdBackground.SetBindControl(Card.MarginProperty, "Margin_backgroundArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The background colour card is the third colour section, controlled by
            // IsPlatePositionViewBackgroundShow.
            this.cdBackground.SetBindControl(Card.VisibilityProperty, "IsPlatePositionViewBackgroundShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー色（背景）タイトルバインド設定
            this.lvlBackgroundTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlBackgroundTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlBackgroundTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The title margin is set here, and after it BackgroundColorDisplayBorder receives
            // only its margin, as the other two colour borders do.
            this.lvlBackgroundTitle.SetBindControl(TextBlock.MarginProperty, "Margin_backgroundTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー色（背景）内容バインド設定
            this.BackgroundColorDisplayBorder.SetBindControl(Border.MarginProperty, "Margin_background", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー線の太さ表示バインド設定
            this.cdLineThickness.SetBindControl(Card.MarginProperty, "Margin_lineThicknessArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The line thickness card uses IsPlatePositionViewLineThicknessShow, and from here the
            // full card, title, box and description pattern resumes.
            this.cdLineThickness.SetBindControl(Card.VisibilityProperty, "IsPlatePositionViewLineThicknessShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー線の太さタイトルバインド設定
            this.lvlLineThicknessTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlLineThicknessTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlLineThicknessTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlLineThicknessTitle.SetBindControl(TextBlock.MarginProperty, "Margin_lineThicknessTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー線の太さ内容バインド設定
            this.tbLineThickness.SetBindControl(TextBox.TextProperty, "LineThickness", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbLineThickness.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbLineThickness.SetBindControl(TextBoxCustom.MarginProperty, "Margin_lineThickness", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Line thickness has its own limit path, OptionNumberCatchLineThicknessInputLimit.
            this.tbLineThickness.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchLineThicknessInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー線の太さ補足バインド設定
            this.lvlLineThicknessDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlLineThicknessDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // The note above comes from WordModel.LvlLineThicknessDescription, used only by this
            // section.
            this.lvlLineThicknessDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlLineThicknessDescription.SetBindControl(TextBlock.MarginProperty, "Margin_lineThicknessDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー透過度表示バインド設定
            this.cdTransmittance.SetBindControl(Card.MarginProperty, "Margin_transmittanceArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The transmittance card is shown or hidden through
            // IsPlatePositionViewTransmittanceShow.
            this.cdTransmittance.SetBindControl(Card.VisibilityProperty, "IsPlatePositionViewTransmittanceShow", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー透過度タイトルバインド設定
            this.lvlTransmittanceTitle.SetBindControl(TextBlock.TextProperty, "WordModel.LvlTransmittanceTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            this.lvlTransmittanceTitle.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlTransmittanceTitle.SetBindControl(TextBlock.MarginProperty, "Margin_transmittanceTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー透過度内容バインド設定
            this.tbTransmittance.SetBindControl(TextBox.TextProperty, "Transmittance", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            this.tbTransmittance.SetBindControl(TextBoxCustom.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.tbTransmittance.SetBindControl(TextBoxCustom.MarginProperty, "Margin_transmittance", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Transmittance uses the shared rate limit, so it is bounded in the same way as the
            // other rate boxes.
            this.tbTransmittance.SetBindControl(TextBoxCustom.InputLimitProperty, "OptionNumberCatchRateInputLimit", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ポジションビュー透過度補足バインド設定
            this.lvlTransmittanceDescription.SetBindControl(TextBlock.TextProperty, "WordModel.LvlRateDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // This is the last section's description. It uses the shared LvlRateDescription text
            // and the shared font size.
            this.lvlTransmittanceDescription.SetBindControl(TextBlock.FontSizeProperty, "MiddleTitleFontSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            this.lvlTransmittanceDescription.SetBindControl(TextBlock.MarginProperty, "Margin_transmittanceDescription", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // ボタンバインド設定
            this.btnOK.SetBindControl(Button.ContentProperty, "WordModel.BtnOk", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // If the source returns an ICommand for OkCommand, WPF runs it on click and enables
            // the button only while its CanExecute returns true. Because every text box pushes on
            // each keystroke, any value the bindings can convert is already on the source when the
            // command runs.
            this.btnOK.SetBindControl(Button.CommandProperty, "OkCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The button gets its own margin path like every other element, so the source also
            // positions it.
            this.btnOK.SetBindControl(Button.MarginProperty, "Margin_btnOK", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The tooltip text comes from WordModel.SaveSettingTooltip. All button wording is
            // bound one-way from the same WordModel as the section titles.
            this.btnOK.SetBindControl(Button.ToolTipProperty, "WordModel.SaveSettingTooltip", BindingMode.OneWay, UpdateSourceTrigger.Default);
        }
    }
}
