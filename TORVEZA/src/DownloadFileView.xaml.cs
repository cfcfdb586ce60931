/*
 * Builds a WPF user control with two radio-button sections, Download and Reporting, each with its
 * own panel of check boxes, and a start button below them. The constructor first loads the markup
 * through InitializeComponent, during which Connect is called once per named element to fill the
 * internal fields. Only after that does it bind each control's text, margin, visibility, check
 * state and command to path strings through SetBindControl. The view holds no data of its own
 * beyond these element references and the load flag; everything it shows or changes goes through
 * those bindings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class DownloadFileView : UserControl, IComponentConnector
    {
        /// <summary>
        /// Element references are assigned by Connect while the markup loads and stay null until
        /// InitializeComponent has run.
        /// </summary>
        internal Grid pnlBaseLayer;
        internal RadioButton rbDownload;
        internal TextBlock lblDownload;
        internal StackPanel pnlDownload;
        internal TextBlock lblSelectInfoMessage;
        /// <summary>
        /// Card comes from MaterialDesignThemes.Wpf, so that library must be referenced for the
        /// markup and this cast in Connect to succeed.
        /// </summary>
        internal MaterialDesignThemes.Wpf.Card pnlCdDownloadLayer;
        internal StackPanel pnlCdDownload;
        /// <summary>
        /// CheckBoxCustom adds DispTextProperty, which the constructor binds for the label text,
        /// alongside the inherited ToggleButton.IsCheckedProperty.
        /// </summary>
        internal CheckBoxCustom chkConfigurationFiles;
        internal CheckBoxCustom chkSnapShot;
        internal CheckBoxCustom chkLogFiles;
        internal CheckBoxCustom chkSceneFiles;
        internal RadioButton rbReporting;
        internal TextBlock lblReporting;
        internal StackPanel pnlReporting;
        internal TextBlock lblReportDescript;
        internal TextBlock lblReportWarning;
        internal MaterialDesignThemes.Wpf.Card pnlCdReportLayer;
        internal StackPanel pnlCdReportEdit;
        internal TextBlock lblReportTitle;
        internal CheckBoxCustom chkReportXPS;
        internal CheckBoxCustom chkReportExcel;
        internal CheckBoxCustom chkMakeCover;
        internal Button btnStart;
        /// <summary>
        /// Set before the markup is loaded so that a repeated InitializeComponent call returns
        /// without loading it a second time.
        /// </summary>
        private bool _contentLoaded;

        public DownloadFileView()
        {
            // Must run before any SetBindControl call, because the fields used below are only
            // assigned during this load; calling them earlier would dereference null.
            InitializeComponent();
            // Each call pairs a control property with a path string, a BindingMode and an
            // UpdateSourceTrigger; the Margin_ paths let the source decide layout spacing per
            // control.
            pnlBaseLayer.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlBaseLayer", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // TwoWay here and on the check boxes lets a user click change the FileDownload source
            // value, while OneWay bindings only carry values from the source to the control.
            rbDownload.SetBindControl(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "FileDownload", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // Focus is driven OneWay from IsFocus, so the source can move focus to rbDownload but
            // focus changes made by the user are not written back.
            rbDownload.SetBindControl(FocusExtension.IsFocusedProperty, "IsFocus", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblDownload.SetBindControl(TextBlock.TextProperty, "WordModel.DownLoad", BindingMode.OneWay, UpdateSourceTrigger.Default);
            rbDownload.SetBindControl(FrameworkElement.MarginProperty, "Margin_rbDownload", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Visibility of the download panel comes from VisibilDownloadArea rather than from
            // rbDownload directly, so switching sections depends on the source updating that value
            // when FileDownload changes.
            pnlDownload.SetBindControl(UIElement.VisibilityProperty, "VisibilDownloadArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblSelectInfoMessage.SetBindControl(TextBlock.TextProperty, "SelectInfoMsg", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblSelectInfoMessage.SetBindControl(FrameworkElement.MarginProperty, "Margin_lblSelectInfoMessage", BindingMode.OneWay, UpdateSourceTrigger.Default);
            pnlCdDownloadLayer.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlCdDownloadLayer", BindingMode.OneWay, UpdateSourceTrigger.Default);
            pnlCdDownload.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlCdDownload", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Label text for each check box comes from WordModel subpaths, so the displayed
            // wording is replaced by changing the WordModel object, not this view.
            chkConfigurationFiles.SetBindControl(CheckBoxCustom.DispTextProperty, "WordModel.ConfigurationFiles", BindingMode.OneWay, UpdateSourceTrigger.Default);
            chkConfigurationFiles.SetBindControl(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "IsConfigurationFiles", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            chkConfigurationFiles.SetBindControl(FrameworkElement.MarginProperty, "Margin_chkConfigurationFiles", BindingMode.OneWay, UpdateSourceTrigger.Default);
            chkSnapShot.SetBindControl(CheckBoxCustom.DispTextProperty, "WordModel.SnapShot", BindingMode.OneWay, UpdateSourceTrigger.Default);
            chkSnapShot.SetBindControl(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "IsSnapShot", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            chkSnapShot.SetBindControl(FrameworkElement.MarginProperty, "Margin_chkSnapShot", BindingMode.OneWay, UpdateSourceTrigger.Default);
            chkLogFiles.SetBindControl(CheckBoxCustom.DispTextProperty, "WordModel.LogFiles", BindingMode.OneWay, UpdateSourceTrigger.Default);
            chkLogFiles.SetBindControl(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "IsLogFiles", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // VisibleLogFiles hides or shows this check box independently of the download panel as
            // a whole.
            chkLogFiles.SetBindControl(UIElement.VisibilityProperty, "VisibleLogFiles", BindingMode.OneWay, UpdateSourceTrigger.Default);
            chkLogFiles.SetBindControl(FrameworkElement.MarginProperty, "Margin_chkLogFiles", BindingMode.OneWay, UpdateSourceTrigger.Default);
            chkSceneFiles.SetBindControl(CheckBoxCustom.DispTextProperty, "WordModel.SceneFiles", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Path strings are matched literally, including IsSenceFiles and Margin_chkSenceFiles,
            // so renaming a source member means editing the matching string here as well.
            chkSceneFiles.SetBindControl(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "IsSenceFiles", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // chkSceneFiles shares VisibleLogFiles with chkLogFiles, so the two check boxes always
            // appear or disappear together.
            chkSceneFiles.SetBindControl(UIElement.VisibilityProperty, "VisibleLogFiles", BindingMode.OneWay, UpdateSourceTrigger.Default);
            chkSceneFiles.SetBindControl(FrameworkElement.MarginProperty, "Margin_chkSenceFiles", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The reporting section mirrors the download section: Reporting holds the radio state,
            // VisibilReportingArea drives pnlReporting, and WordModel supplies the texts.
            rbReporting.SetBindControl(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "Reporting", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            lblReporting.SetBindControl(TextBlock.TextProperty, "WordModel.Reporting", BindingMode.OneWay, UpdateSourceTrigger.Default);
            rbReporting.SetBindControl(FrameworkElement.MarginProperty, "Margin_rbReporting", BindingMode.OneWay, UpdateSourceTrigger.Default);
            pnlCdReportLayer.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlCdReportLayer", BindingMode.OneWay, UpdateSourceTrigger.Default);
            pnlCdReportEdit.SetBindControl(FrameworkElement.MarginProperty, "Margin_pnlCdReportEdit", BindingMode.OneWay, UpdateSourceTrigger.Default);
            pnlReporting.SetBindControl(UIElement.VisibilityProperty, "VisibilReportingArea", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblReportDescript.SetBindControl(TextBlock.TextProperty, "WordModel.ReportDescript", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblReportDescript.SetBindControl(FrameworkElement.MarginProperty, "Margin_lblReportDescript", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblReportWarning.SetBindControl(TextBlock.TextProperty, "WordModel.ReportWarning", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblReportWarning.SetBindControl(FrameworkElement.MarginProperty, "Margin_lblReportWarning", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblReportTitle.SetBindControl(TextBlock.TextProperty, "WordModel.ReportTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);
            lblReportTitle.SetBindControl(FrameworkElement.MarginProperty, "Margin_lblReportTitle", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Output format choices are separate TwoWay flags, ReportXPS and ReportExcel, so both
            // can be checked at the same time as far as this view is concerned.
            chkReportXPS.SetBindControl(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "ReportXPS", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            chkReportXPS.SetBindControl(CheckBoxCustom.DispTextProperty, "WordModel.ReportXPS", BindingMode.OneWay, UpdateSourceTrigger.Default);
            chkReportXPS.SetBindControl(FrameworkElement.MarginProperty, "Margin_chkReportXPS", BindingMode.OneWay, UpdateSourceTrigger.Default);
            chkReportExcel.SetBindControl(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "ReportExcel", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // chkReportExcel is the only check box here with an IsEnabled binding, so the source
            // can block the Excel choice while the other options stay usable.
            chkReportExcel.SetBindControl(UIElement.IsEnabledProperty, "ReportExcelEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);
            chkReportExcel.SetBindControl(CheckBoxCustom.DispTextProperty, "WordModel.ReportExcel", BindingMode.OneWay, UpdateSourceTrigger.Default);
            chkReportExcel.SetBindControl(FrameworkElement.MarginProperty, "Margin_chkReportExcel", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // chkMakeCover gets no Margin binding, so its spacing stays as set in the markup.
            chkMakeCover.SetBindControl(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, "MakeCover", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            chkMakeCover.SetBindControl(CheckBoxCustom.DispTextProperty, "WordModel.MakeCover", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The start button's caption, enabled state, width and tooltip all follow the source,
            // so the same button can change its label and width as the source updates them.
            btnStart.SetBindControl(ContentControl.ContentProperty, "BtnString", BindingMode.OneWay, UpdateSourceTrigger.Default);
            btnStart.SetBindControl(UIElement.IsEnabledProperty, "BtnEnabled", BindingMode.OneWay, UpdateSourceTrigger.Default);
            btnStart.SetBindControl(FrameworkElement.WidthProperty, "ButtonWidth", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // With a command bound, WPF also disables the button while the command's CanExecute
            // returns false, in addition to the BtnEnabled binding above.
            btnStart.SetBindControl(System.Windows.Controls.Primitives.ButtonBase.CommandProperty, "StartProcessButtonCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            btnStart.SetBindControl(FrameworkElement.ToolTipProperty, "BtnStartTooltip", BindingMode.OneWay, UpdateSourceTrigger.Default);
        }

        /// <summary>
        /// Public so callers can invoke it, but only the first call does work; later calls return
        /// at once because of _contentLoaded.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            Application.LoadComponent(this, new Uri("/TORVEZA;component/src/downloadfileview.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Called by WPF while LoadComponent parses the markup, once per named element, with
        /// connectionId telling which field to assign.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode, System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            // Identifiers 1 to 23 follow the order of the fields declared above; for example, id 8
            // casts target to CheckBoxCustom and stores it in chkConfigurationFiles.
            switch (connectionId)
            {
                // Each cast throws InvalidCastException if the markup element at that id has a
                // different type, so changing an element type in the markup requires changing the
                // matching field and cast here.
                case 1:
                    this.pnlBaseLayer = (Grid)target;
                    break;
                case 2:
                    this.rbDownload = (RadioButton)target;
                    break;
                case 3:
                    this.lblDownload = (TextBlock)target;
                    break;
                case 4:
                    this.pnlDownload = (StackPanel)target;
                    break;
                case 5:
                    this.lblSelectInfoMessage = (TextBlock)target;
                    break;
                case 6:
                    // Cards are cast to the MaterialDesignThemes type, not to a general WPF
                    // control type.
                    this.pnlCdDownloadLayer = (MaterialDesignThemes.Wpf.Card)target;
                    break;
                case 7:
                    this.pnlCdDownload = (StackPanel)target;
                    break;
                case 8:
                    this.chkConfigurationFiles = (CheckBoxCustom)target;
                    break;
                case 9:
                    this.chkSnapShot = (CheckBoxCustom)target;
                    break;
                case 10:
                    this.chkLogFiles = (CheckBoxCustom)target;
                    break;
                case 11:
                    this.chkSceneFiles = (CheckBoxCustom)target;
                    break;
                case 12:
                    this.rbReporting = (RadioButton)target;
                    break;
                case 13:
                    this.lblReporting = (TextBlock)target;
                    break;
                case 14:
                    this.pnlReporting = (StackPanel)target;
                    break;
                case 15:
                    this.lblReportDescript = (TextBlock)target;
                    break;
                case 16:
                    this.lblReportWarning = (TextBlock)target;
                    break;
                case 17:
                    this.pnlCdReportLayer = (MaterialDesignThemes.Wpf.Card)target;
                    break;
                case 18:
                    this.pnlCdReportEdit = (StackPanel)target;
                    break;
                case 19:
                    this.lblReportTitle = (TextBlock)target;
                    break;
                case 20:
                    this.chkReportXPS = (CheckBoxCustom)target;
                    break;
                case 21:
                    this.chkReportExcel = (CheckBoxCustom)target;
                    break;
                case 22:
                    this.chkMakeCover = (CheckBoxCustom)target;
                    break;
                case 23:
                    // id 23 is the last connection; btnStart must be assigned here before the
                    // constructor binds its caption, width and command.
                    this.btnStart = (Button)target;
                    break;
                default:
                    this._contentLoaded = true;
                    break;
            }
        }
    }
}
