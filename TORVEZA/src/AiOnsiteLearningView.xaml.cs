/*
 * Code-behind for a WPF page that wires its named controls to view-model values in code, through
 * AcWpfUtility.SetBindControl with string paths, instead of declaring those bindings in markup.
 * The constructor runs InitializeComponent and then BindControl. BindControl sets every binding,
 * builds the notification icons, hands this view to App.Controller.AiOnsiteLearningViewVM and
 * hooks the size, visibility and color events. The shared view model at
 * App.Controller.AiOnsiteLearningViewVM is the hub. Size changes push the page size into it and
 * rerun its demo page processing, while double-clicks on labels run notification commands on the
 * label's data context. The icons are rebuilt whenever the bound color flag changes or the view's
 * visibility changes.
 */
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.IProSetting.Draw.OnsiteLearning.Control;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// AiOnsiteLearningView.xaml 的互動邏輯
    /// </summary>
    public partial class AiOnsiteLearningView : UserControl
    {
        /// <summary>
        /// InitializeComponent must run before BindControl, because it creates the named control
        /// fields (pageHead, allProject, controlLearnDetBtn and the rest) that BindControl reads.
        /// In the opposite order those fields would still be null when they are used.
        /// </summary>
        public AiOnsiteLearningView()
        {
            InitializeComponent();
            BindControl();
        }

        /// <summary>
        /// Flag bound one-way to the view model's IsColorChange at the end of BindControl. Its
        /// value is never read here. Any change, in either direction, goes through CtrlColorChanged
        /// and rebuilds the icons with the current brush.
        /// </summary>
        public bool ColorChanged
        {
            get { return (bool)GetValue(ColorChangedProperty); }
            set { SetValue(ColorChangedProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ColorChanged.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ColorChangedProperty =
            DependencyProperty.Register("ColorChanged", typeof(bool), typeof(AiOnsiteLearningView), new PropertyMetadata(false, new PropertyChangedCallback(CtrlColorChanged)));

        /// <summary>
        /// Runs once per instance, from the constructor. Every path is a plain string, so renaming
        /// a view-model property is not caught by the compiler and must be matched here by hand.
        /// Most text elements take their size from the same "FontSize" path, so that one view-model
        /// value scales nearly the whole page.
        /// </summary>
        void BindControl()
        {
            // A plain += is enough here because BindControl runs only from the constructor. This
            // gives one SizeChanged subscription per instance.
            SizeChanged += AiOnsiteLearningView_SizeChanged;

            AcWpfUtility.SetBindControl(pageHead, TextBlock.TextProperty, "WordModel.PageHeadStr");
            AcWpfUtility.SetBindControl(pageHead, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(allProject, ContentControl.ContentProperty, "WordModel.AllProjectRatioBtnStr");
            AcWpfUtility.SetBindControl(allProject, FontSizeProperty, "FontSize", BindingMode.OneWay);
            // The allProject toggle stores its checked state in AllProjectIsChecked. Together with
            // the Section toggle below, it selects a mode. The rest of the page never reads these
            // checked states. Instead it follows the view-model values AllProjectVisibility and
            // SectionVisible.
            AcWpfUtility.SetBindControl(allProject, ToggleButton.IsCheckedProperty, "AllProjectIsChecked");

            AcWpfUtility.SetBindControl(allProjectMemo, TextBlock.TextProperty, "WordModel.AllProjectRatioBtnInfo");
            AcWpfUtility.SetBindControl(allProjectMemo, FontSizeProperty, "FontSize", BindingMode.OneWay);

            // The Section toggle takes its caption and its memo text (SectionMemo) from the
            // Unconnected* word entries, not from Section* entries. Its checked state, however,
            // goes to SectionIsChecked.
            AcWpfUtility.SetBindControl(Section, ContentControl.ContentProperty, "WordModel.UnconnectedRatioBtnStr");
            AcWpfUtility.SetBindControl(Section, FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(Section, ToggleButton.IsCheckedProperty, "SectionIsChecked");

            AcWpfUtility.SetBindControl(SectionMemo, TextBlock.TextProperty, "WordModel.UnconnectedRatioBtnInfo");
            AcWpfUtility.SetBindControl(SectionMemo, FontSizeProperty, "FontSize", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(memoConnectionTitle, TextBlock.TextProperty, "WordModel.MemoConnectionTitle");
            AcWpfUtility.SetBindControl(memoConnectionTitle, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(memoConnectionInfo, TextBlock.TextProperty, "WordModel.MemoConnectionTitleInfo");
            AcWpfUtility.SetBindControl(memoConnectionInfo, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            // Image sources are bound one-way. The view only shows whatever image the view model
            // currently exposes.
            AcWpfUtility.SetBindControl(memoConnectionImage, Image.SourceProperty, "ConnctionImage", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(step1Title, TextBlock.TextProperty, "WordModel.MemoConnectionStep1Title");
            // step1Title is the only element here sized from the "FontSize13px" path. Every other
            // element, including its own info line, uses "FontSize".
            AcWpfUtility.SetBindControl(step1Title, TextBlock.FontSizeProperty, "FontSize13px", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(step1TitleInfo, TextBlock.TextProperty, "WordModel.MemoConnectionStep1Info");
            AcWpfUtility.SetBindControl(step1TitleInfo, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(step1TitleImage, Image.SourceProperty, "ImageCollectionSrc", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(step2Title, TextBlock.TextProperty, "WordModel.MemoConnectionStep2Title");
            AcWpfUtility.SetBindControl(step2Title, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(step2TitleInfo, TextBlock.TextProperty, "WordModel.MemoConnectionStep2Info");
            AcWpfUtility.SetBindControl(step2TitleInfo, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(step2TitleImage, Image.SourceProperty, "AIOnsiteLearnSetSrc", BindingMode.OneWay);
            // step2Grid, step2Memo, arrowImage and, further down, controlGrid all share
            // AllProjectVisibility. One view-model value therefore shows or hides the whole
            // all-project group at once.
            AcWpfUtility.SetBindControl(step2Grid, UIElement.VisibilityProperty, "AllProjectVisibility");
            AcWpfUtility.SetBindControl(step2Memo, UIElement.VisibilityProperty, "AllProjectVisibility");
            AcWpfUtility.SetBindControl(arrowImage, UIElement.VisibilityProperty, "AllProjectVisibility");

            // The step2Rigth* elements repeat the step-2 title, info and image paths used just
            // above. Their grid is driven by SectionVisible instead of AllProjectVisibility, so
            // the same step-2 content appears in one of two places depending on the mode. Editing
            // a step-2 word entry changes both copies.
            AcWpfUtility.SetBindControl(step2RigthTitle, TextBlock.TextProperty, "WordModel.MemoConnectionStep2Title");
            AcWpfUtility.SetBindControl(step2RigthTitle, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(step2RigthTitleInfo, TextBlock.TextProperty, "WordModel.MemoConnectionStep2Info");
            AcWpfUtility.SetBindControl(step2RigthTitleInfo, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(step2RigthTitleImage, Image.SourceProperty, "AIOnsiteLearnSetSrc", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(step2RigthGrid, UIElement.VisibilityProperty, "SectionVisible");

            // leftImage and rightImage share SectionVisible with step2RigthGrid. They appear and
            // disappear together with the section layout.
            AcWpfUtility.SetBindControl(leftImage, UIElement.VisibilityProperty, "SectionVisible");
            AcWpfUtility.SetBindControl(leftImage, Image.SourceProperty, "LeftSrc", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(rightImage, UIElement.VisibilityProperty, "SectionVisible");
            AcWpfUtility.SetBindControl(rightImage, Image.SourceProperty, "RightSrc", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(step3Title, TextBlock.TextProperty, "WordModel.MemoConnectionStep3Title");
            AcWpfUtility.SetBindControl(step3Title, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(step3TitleInfo, TextBlock.TextProperty, "WordModel.MemoConnectionStep3Info");
            AcWpfUtility.SetBindControl(step3TitleInfo, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(step3TitleImage, Image.SourceProperty, "LearnDetSrc", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(memoUnconectionTitle, TextBlock.TextProperty, "WordModel.MemoUnconectionTitle");
            AcWpfUtility.SetBindControl(memoUnconectionTitle, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(memoUnconectionInfo, TextBlock.TextProperty, "WordModel.MemoUnconectionInfo");
            AcWpfUtility.SetBindControl(memoUnconectionInfo, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(memoUnconectionImage, Image.SourceProperty, "UnconnctionSrc", BindingMode.OneWay);
            // memoUnconectionStep1Grid has its own flag, UnconnectedStep1Visibility. It is
            // therefore independent of both mode flags.
            AcWpfUtility.SetBindControl(memoUnconectionStep1Grid, UIElement.VisibilityProperty, "UnconnectedStep1Visibility");
            // arrowImage and step2Memo were already bound above, for Visibility. These second
            // calls target other properties (Source and Text), so both bindings on each element
            // stay in effect.
            AcWpfUtility.SetBindControl(arrowImage, Image.SourceProperty, "ArrowSrc", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(step2Memo, TextBlock.TextProperty, "WordModel.MemoConnectionStep2Info_Detail");

            // The hiden* elements mirror the step-1 title, info and image paths exactly. A change
            // to a step-1 word entry or to ImageCollectionSrc shows up in both places.
            AcWpfUtility.SetBindControl(hidenTitle, TextBlock.TextProperty, "WordModel.MemoConnectionStep1Title");
            AcWpfUtility.SetBindControl(hidenTitle, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(hidenInfo, TextBlock.TextProperty, "WordModel.MemoConnectionStep1Info");
            AcWpfUtility.SetBindControl(hidenInfo, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(hidenImage, Image.SourceProperty, "ImageCollectionSrc", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(controlGrid, UIElement.VisibilityProperty, "AllProjectVisibility");
            AcWpfUtility.SetBindControl(controlBtnAiOnsiteLearnSet, ContentControl.ContentProperty, "WordModel.BtnShowStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlBtnAiOnsiteLearnSet, ButtonBase.CommandProperty, "ShowAiOnsiteLearnSetCommand", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlBtnAiOnsiteLearnSet, FontSizeProperty, "FontSize", BindingMode.OneWay);
            // AiOnsiteLearnSetEnabled gates this button, controlImageCollectionBtn, both show-demo
            // buttons and btnDownloadStartStop. Turning it off in the view model disables all five
            // together.
            AcWpfUtility.SetBindControl(controlBtnAiOnsiteLearnSet, UIElement.IsEnabledProperty, "AiOnsiteLearnSetEnabled");

            //All Project
            AcWpfUtility.SetBindControl(controlPM, OnistePlusMinusBox.TextProperty, "WordModel.AllProjectDetailsTitle", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlPM, OnistePlusMinusBox.FontSizeProperty, "FontSize", BindingMode.OneWay);

            // controlPM keeps its open state in IsPlusOpen, two-way through the default mode. The
            // expandable area controlMoreGrid follows a separate value, ShowMoreInfoVisibility.
            // The two are only aligned once, at the end of BindControl.
            AcWpfUtility.SetBindControl(controlPM, OnistePlusMinusBox.StyleBlackProperty, "StyleBlack");
            AcWpfUtility.SetBindControl(controlPM, OnistePlusMinusBox.ClickCommandProperty, "ShowMoreDetailCommand", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlPM, OnistePlusMinusBox.IsOpneProperty, "IsPlusOpen");

            AcWpfUtility.SetBindControl(controlMoreGrid, UIElement.VisibilityProperty, "ShowMoreInfoVisibility", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(controlPMInfo, TextBlock.TextProperty, "WordModel.AllProjectDetailsInfo", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlPMInfo, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(controlMoreDownloadTitle, TextBlock.TextProperty, "WordModel.AllProjectDownloadStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlMoreDownloadTitle, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(controlMoreUnconnectedTitle, TextBlock.TextProperty, "WordModel.AllProjectUnconnectedPageStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlMoreUnconnectedTitle, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(controlMoreUnconnectedBtn, ContentControl.ContentProperty, "WordModel.BtnShowStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlMoreUnconnectedBtn, ButtonBase.CommandProperty, "ShowUnconnectedCommand", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlMoreUnconnectedBtn, FontSizeProperty, "FontSize", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(controlMoreUploadTitleInfo, TextBlock.TextProperty, "WordModel.AllProjectUploadInfoStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlMoreUploadTitleInfo, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(controlMoreUploadTitle, TextBlock.TextProperty, "WordModel.AllProjectUploadStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlMoreUploadTitle, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);

            //Section
            AcWpfUtility.SetBindControl(controlUnconnectedGrid, UIElement.VisibilityProperty, "SectionVisible");
            // The section tools group below lives in controlUnconnectedGrid. That grid is shown
            // with SectionVisible, the same flag as step2RigthGrid and the side images.
            AcWpfUtility.SetBindControl(controlImageCollectionTitle, TextBlock.TextProperty, "WordModel.SectionImageCollectionStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlImageCollectionTitle, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlImageCollectionInfo, TextBlock.TextProperty, "WordModel.SectionImageCollectionInfoStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlImageCollectionInfo, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlImageCollectionBtn, ContentControl.ContentProperty, "WordModel.BtnShowStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlImageCollectionBtn, ButtonBase.CommandProperty, "ShowImageCollectionCommand", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlImageCollectionBtn, FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlImageCollectionBtn, IsEnabledProperty, "AiOnsiteLearnSetEnabled");

            AcWpfUtility.SetBindControl(controlAiLearnSetTitle, TextBlock.TextProperty, "WordModel.SectionAIOnsiteLearnSetStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlAiLearnSetTitle, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlAiLearnSetInfo, TextBlock.TextProperty, "WordModel.SectionAIOnsiteLearnSetInfoStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlAiLearnSetInfo, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlAiLearnSetBtn, ContentControl.ContentProperty, "WordModel.BtnShowStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlAiLearnSetBtn, ButtonBase.CommandProperty, "ShowAiLearnSetCommand", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlAiLearnSetBtn, FontSizeProperty, "FontSize", BindingMode.OneWay);

            AcWpfUtility.SetBindControl(controlLearnDetTitle, TextBlock.TextProperty, "WordModel.SectionLearnDetConfirmStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlLearnDetTitle, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlLearnDetInfo, TextBlock.TextProperty, "WordModel.SectionLearnDetConfirmInfoStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlLearnDetInfo, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            // controlLearnDetBtn and btnUploadStartStop further down are bound to the identical
            // set of upload paths: ready flag, start/stop commands, running info, error, status,
            // progress value and captions. Both controls therefore read and write the same
            // view-model properties and present one shared upload state. The two-way bindings with
            // the PropertyChanged trigger push each change the control makes straight back to the
            // view model, without waiting for focus loss.
            AcWpfUtility.SetBindControl(controlLearnDetBtn, UIElement.IsEnabledProperty, "AiOnsiteLearnRedayStatusEnabled", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            AcWpfUtility.SetBindControl(controlLearnDetBtn, StartStopButtonProgressControl.StartCommandProperty, "StartUploadCommand", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlLearnDetBtn, StartStopButtonProgressControl.StopCommandProperty, "StopUploadCommand", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlLearnDetBtn, StartStopButtonProgressControl.ThemeTypeProperty, "ThemeType");
            AcWpfUtility.SetBindControl(controlLearnDetBtn, StartStopButtonProgressControl.ControlFontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlLearnDetBtn, StartStopButtonProgressControl.RunningInfoProperty, "UploadRunningInfo", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(controlLearnDetBtn, StartStopButtonProgressControl.ProgressErrorProperty, "UploadProcessError", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(controlLearnDetBtn, StartStopButtonProgressControl.ActionStatusProperty, "UploadActionStatus", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(controlLearnDetBtn, StartStopButtonProgressControl.ProgressValueProperty, "UploadProcessValue", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // The start and stop captions are also bound two-way. If the control writes its
            // caption property, that write reaches the view-model word entry as well.
            AcWpfUtility.SetBindControl(controlLearnDetBtn, StartStopButtonProgressControl.StartBtnContentProperty, "WordModel.BtnStartStr", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(controlLearnDetBtn, StartStopButtonProgressControl.StoptBtnContentProperty, "WordModel.BtnStopStr", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(controlLearnDetBtn, StartStopButtonProgressControl.RefreshLanguageProperty, "RefreshLanguage", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            // The demo label/button pair here and the controlLearn* pair below use the same text,
            // command, enable and size paths. They always show the same caption, run the same
            // ShowDemoPageCommand and enable together.
            AcWpfUtility.SetBindControl(controlAiOnsiteLearnDemo, TextBlock.TextProperty, "WordModel.SectionLearnDetDemoPageStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlAiOnsiteLearnDemo, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlBtnAiOnsiteLearnShowDemo, ContentControl.ContentProperty, "WordModel.BtnShowStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlBtnAiOnsiteLearnShowDemo, ButtonBase.CommandProperty, "ShowDemoPageCommand", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlBtnAiOnsiteLearnShowDemo, FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlBtnAiOnsiteLearnShowDemo, IsEnabledProperty, "AiOnsiteLearnSetEnabled");

            AcWpfUtility.SetBindControl(controlLearnAiOnsiteLearnDemo, TextBlock.TextProperty, "WordModel.SectionLearnDetDemoPageStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlLearnAiOnsiteLearnDemo, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlLearnBtnAiOnsiteLearnShowDemo, ContentControl.ContentProperty, "WordModel.BtnShowStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlLearnBtnAiOnsiteLearnShowDemo, ButtonBase.CommandProperty, "ShowDemoPageCommand", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlLearnBtnAiOnsiteLearnShowDemo, FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlLearnBtnAiOnsiteLearnShowDemo, IsEnabledProperty, "AiOnsiteLearnSetEnabled");

            AcWpfUtility.SetBindControl(controlMoreDownloadInfo, TextBlock.TextProperty, "WordModel.AllProjectDownloadInfoStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlMoreDownloadInfo, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlMoreUnconnectedInfo, TextBlock.TextProperty, "WordModel.AllProjectUnconnectedPageInfoStr", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(controlMoreUnconnectedInfo, TextBlock.FontSizeProperty, "FontSize", BindingMode.OneWay);

            // This is the second upload control, bound like controlLearnDetBtn above. Its enable
            // state comes from AiOnsiteLearnRedayStatusEnabled, not from AiOnsiteLearnSetEnabled.
            AcWpfUtility.SetBindControl(btnUploadStartStop, UIElement.IsEnabledProperty, "AiOnsiteLearnRedayStatusEnabled", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(btnUploadStartStop, StartStopButtonProgressControl.StartCommandProperty, "StartUploadCommand", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnUploadStartStop, StartStopButtonProgressControl.ThemeTypeProperty, "ThemeType");
            AcWpfUtility.SetBindControl(btnUploadStartStop, StartStopButtonProgressControl.ControlFontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnUploadStartStop, StartStopButtonProgressControl.StopCommandProperty, "StopUploadCommand", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnUploadStartStop, StartStopButtonProgressControl.RunningInfoProperty, "UploadRunningInfo", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(btnUploadStartStop, StartStopButtonProgressControl.ProgressErrorProperty, "UploadProcessError", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(btnUploadStartStop, StartStopButtonProgressControl.ActionStatusProperty, "UploadActionStatus", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(btnUploadStartStop, StartStopButtonProgressControl.ProgressValueProperty, "UploadProcessValue", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(btnUploadStartStop, StartStopButtonProgressControl.StartBtnContentProperty, "WordModel.BtnStartStr", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(btnUploadStartStop, StartStopButtonProgressControl.StoptBtnContentProperty, "WordModel.BtnStopStr", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(btnUploadStartStop, StartStopButtonProgressControl.RefreshLanguageProperty, "RefreshLanguage", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            // The download control has its own Download* running, error, status and progress
            // paths, so upload and download progress are tracked separately. Only the theme, size
            // and caption paths are shared with the upload controls.
            AcWpfUtility.SetBindControl(btnDownloadStartStop, UIElement.IsEnabledProperty, "AiOnsiteLearnSetEnabled");
            AcWpfUtility.SetBindControl(btnDownloadStartStop, StartStopButtonProgressControl.StartCommandProperty, "StartDownloadCommand", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnDownloadStartStop, StartStopButtonProgressControl.StopCommandProperty, "StopDownloadCommand", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnDownloadStartStop, StartStopButtonProgressControl.ThemeTypeProperty, "ThemeType");
            AcWpfUtility.SetBindControl(btnDownloadStartStop, StartStopButtonProgressControl.ControlFontSizeProperty, "FontSize", BindingMode.OneWay);
            AcWpfUtility.SetBindControl(btnDownloadStartStop, StartStopButtonProgressControl.RunningInfoProperty, "DownloadRunningInfo", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(btnDownloadStartStop, StartStopButtonProgressControl.ProgressErrorProperty, "DownloadProcessError", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(btnDownloadStartStop, StartStopButtonProgressControl.ActionStatusProperty, "DownloadActionStatus", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(btnDownloadStartStop, StartStopButtonProgressControl.ProgressValueProperty, "DownloadProcessValue", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(btnDownloadStartStop, StartStopButtonProgressControl.StartBtnContentProperty, "WordModel.BtnStartStr", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(btnDownloadStartStop, StartStopButtonProgressControl.StoptBtnContentProperty, "WordModel.BtnStopStr", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(btnDownloadStartStop, StartStopButtonProgressControl.RefreshLanguageProperty, "RefreshLanguage", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            //2.2.0.1 SIT-BUGFIX-002
            AcWpfUtility.SetBindControl(controlBtnAiOnsiteLearnSet, ButtonBase.ToolTipProperty, "WordModel.OfflineNotCameraInfo", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // The tooltips follow the enable groups. OfflineNotCameraInfo goes on the set and
            // image-collection buttons and on the start-button tooltip of all three start/stop
            // controls. OfflineNotCameraInfoAll goes on the two buttons enabled by
            // AiOfflineToolsBtnEnabled.
            AcWpfUtility.SetBindControl(controlImageCollectionBtn, ButtonBase.ToolTipProperty, "WordModel.OfflineNotCameraInfo", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            AcWpfUtility.SetBindControl(btnUploadStartStop, StartStopButtonProgressControl.StartButtonToolTipTextProperty, "WordModel.OfflineNotCameraInfo", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(btnDownloadStartStop, StartStopButtonProgressControl.StartButtonToolTipTextProperty, "WordModel.OfflineNotCameraInfo", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(controlLearnDetBtn, StartStopButtonProgressControl.StartButtonToolTipTextProperty, "WordModel.OfflineNotCameraInfo", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);

            //2.2.0.1 SIT-BUGFIX-002
            AcWpfUtility.SetBindControl(controlMoreUnconnectedBtn, ButtonBase.ToolTipProperty, "WordModel.OfflineNotCameraInfoAll", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // controlMoreUnconnectedBtn and controlAiLearnSetBtn are the only buttons gated by
            // AiOfflineToolsBtnEnabled. The other show buttons use AiOnsiteLearnSetEnabled.
            AcWpfUtility.SetBindControl(controlAiLearnSetBtn, ButtonBase.ToolTipProperty, "WordModel.OfflineNotCameraInfoAll", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            AcWpfUtility.SetBindControl(controlMoreUnconnectedBtn, UIElement.IsEnabledProperty, "AiOfflineToolsBtnEnabled");
            AcWpfUtility.SetBindControl(controlAiLearnSetBtn, UIElement.IsEnabledProperty, "AiOfflineToolsBtnEnabled");

            // SectionMemo gets its visibility here from SectionVisible, while its text was bound
            // near the top. allProjectInfoGrid uses its own AllProjectMemoVisibility instead of
            // AllProjectVisibility.
            AcWpfUtility.SetBindControl(allProjectInfoGrid, UIElement.VisibilityProperty, "AllProjectMemoVisibility");
            AcWpfUtility.SetBindControl(SectionMemo, UIElement.VisibilityProperty, "SectionVisible");

            // The icons are built once here so they exist on first display. They are built again
            // on every visibility change and color flag change, because the brush is read only at
            // build time.
            IconItemSet();

            // Gives the view model a back-reference to this control. Both this link and the
            // initial open state below go through the static App.Controller, not through
            // DataContext.
            App.Controller.AiOnsiteLearningViewVM.View = this;
            // Starts the plus/minus box in the state that matches the details area. For example,
            // if ShowMoreInfoVisibility is Visible, IsPlusOpen becomes true. If it is Collapsed or
            // Hidden, IsPlusOpen becomes false.
            App.Controller.AiOnsiteLearningViewVM.IsPlusOpen = App.Controller.AiOnsiteLearningViewVM?.ShowMoreInfoVisibility == System.Windows.Visibility.Visible;

            // Removing the handler first keeps exactly one subscription even if this code runs
            // again. Removing a handler that was never attached does nothing.
            this.IsVisibleChanged -= AiOnsiteLearningView_IsVisibleChanged;
            this.IsVisibleChanged += AiOnsiteLearningView_IsVisibleChanged;

            // Bound last, after the first IconItemSet call. If IsColorChange is already true, the
            // value moves off its default of false and the callback rebuilds the icons right away.
            // If it is false, no callback runs yet.
            AcWpfUtility.SetBindControl(this, ColorChangedProperty, "IsColorChange", BindingMode.OneWay);
        }

        /// <summary>
        /// Tracks the rendered size of the page. Every resize, including the first layout pass,
        /// recomputes the demo page.
        /// </summary>
        private void AiOnsiteLearningView_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            // Without a view model there is nowhere to store the size and no processing to rerun,
            // so the handler stops here.
            if (App.Controller.AiOnsiteLearningViewVM == null)
            {
                return;
            }
            // PageSize is assigned before the call below. Anything that call reads from PageSize
            // already sees the new size.
            App.Controller.AiOnsiteLearningViewVM.PageSize = e.NewSize;
            // Reruns the demo page processing for the view model's current category, passing true
            // for both flags on every resize.
            App.Controller.AiOnsiteLearningViewVM?.ShowDemoPageProcess(App.Controller.AiOnsiteLearningViewVM.CategoryType.Value, true, true);
        }

        /// <summary>
        /// Rebuilds the four notification icons with the current foreground brush. Each host gets a
        /// freshly built IconItemData, so each rebuild replaces the previous icon content.
        /// </summary>
        void IconItemSet()
        {
            // FindResource throws if the "ForeColorBase" key is missing. The cast also throws
            // unless the resource is a SolidColorBrush. Reading it on each call picks up a
            // resource that was replaced since the last build.
            var iconForeColor = (SolidColorBrush)Application.Current.FindResource("ForeColorBase"); //icon font color
            controlSectionImageNotificate.Content = new IconItemData("displayInfo", iconForeColor).Icon;
            controlAiLearnSetNotificate.Content = new IconItemData("displayInfo", iconForeColor).Icon;
            controlLearnDetNotificate.Content = new IconItemData("displayInfo", iconForeColor).Icon;
            controlMoreDownloadNotificate.Content = new IconItemData("displayInfo", iconForeColor).Icon;
        }

        /// <summary>
        /// Runs only when the ColorChanged value actually changes, in either direction. The new
        /// value is ignored. For example, IsColorChange going false, true, false rebuilds the icons
        /// twice, while setting true twice in a row rebuilds them once.
        /// </summary>
        static void CtrlColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as AiOnsiteLearningView).IconItemSet();
        }

        /// <summary>
        /// IsVisibleChanged fires both when the view is shown and when it is hidden, so the icons
        /// are rebuilt on both transitions.
        /// </summary>
        private void AiOnsiteLearningView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IconItemSet();
        }

        /// <summary>
        /// Double-click on a label opens that label's learn detection notification. The view model
        /// is taken from the label's DataContext, not from App.Controller.
        /// </summary>
        private void LearnDet_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var lab = sender as Label;
            if (lab != null)
            {
                // If the sender is not a Label, or its DataContext is not an
                // AiOnsiteLearningViewModel (for example still null), the double-click does
                // nothing.
                var obj = lab.DataContext as AiOnsiteLearningViewModel;
                if (obj != null)
                {
                    // The parameterless Execute is called through ?., so a command that has not
                    // been created is skipped without an error.
                    obj.ShowLearnDetNotificateCommand?.Execute();
                }
            }
        }
        /// <summary>
        /// Same pattern as the handler above, but it runs ShowAiLearnSetNotificateCommand for the
        /// AI learn set entry.
        /// </summary>
        private void AiLearnSet_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var lab = sender as Label;
            if (lab != null)
            {
                var obj = lab.DataContext as AiOnsiteLearningViewModel;
                if (obj != null)
                {
                    obj.ShowAiLearnSetNotificateCommand?.Execute();
                }
            }
        }
        /// <summary>
        /// Like the other label handlers, it runs the info notification of its entry,
        /// SectionImageCollectionNotificateCommand.
        /// </summary>
        private void SectionImage_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var lab = sender as Label;
            if (lab != null)
            {
                // The same DataContext check applies here. A label whose DataContext is not an
                // AiOnsiteLearningViewModel is ignored.
                var obj = lab.DataContext as AiOnsiteLearningViewModel;
                if (obj != null)
                {
                    obj.SectionImageCollectionNotificateCommand?.Execute();
                }
            }
        }
        /// <summary>
        /// This handler runs ShowAiOnsiteLearnSetNotificateCommand, not a command with
        /// "Unconnected" in its name. Its sender and DataContext checks are the same as in the
        /// other label handlers.
        /// </summary>
        private void MoreUnconnected_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var lab = sender as Label;
            if (lab != null)
            {
                var obj = lab.DataContext as AiOnsiteLearningViewModel;
                if (obj != null)
                {
                    obj.ShowAiOnsiteLearnSetNotificateCommand?.Execute();
                }
            }
        }
    }
}
