/*
 * Builds a WPF user control with a version-information panel and an explanation panel. Its
 * constructor ties the text, font size and margin of named XAML elements to property paths such as
 * "WordModel.LvlVersionInfoTitle" through AcWpfUtility.SetBindControl. Its only event handler
 * opens a clicked hyperlink's address in a new process.
 */
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    using Lorvolin.Bus.AdminConsole.AcWpfControl;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Navigation;

    /// <summary>
    /// OptionVersionInfoView.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionVersionInfoView : UserControl
    {
        /// <summary>
        /// コンストラクタです
        /// </summary>
        public OptionVersionInfoView()
        {
            // Must run before any binding below, because it creates the named elements from the
            // XAML and their fields are null until then.
            InitializeComponent();

            //ViewとViewModelを接続
            AcWpfUtility.SetBindControl(cdVersionInfoArea, FrameworkElement.MarginProperty, "Margin_cdVersionInfoArea");
            // Each call passes an element, the dependency property to bind and a path string; both
            // title blocks use the "MiddleTitleFontSize" path, so one value sizes both.
            AcWpfUtility.SetBindControl(lvlVersionInfoTitle, TextBlock.TextProperty, "WordModel.LvlVersionInfoTitle");
            AcWpfUtility.SetBindControl(lvlVersionInfoTitle, TextBlock.FontSizeProperty, "MiddleTitleFontSize");
            AcWpfUtility.SetBindControl(lvlVersionInfoTitle, FrameworkElement.MarginProperty, "Margin_lvlVersionInfoTitle");
            AcWpfUtility.SetBindControl(lvlVersionInfoHeader, TextBlock.TextProperty, "WordModel.LvlVersionInfoHeader");
            AcWpfUtility.SetBindControl(lvlVersionInfoHeader, FrameworkElement.MarginProperty, "Margin_lvlVersionInfoHeader");
            // lvlVersionInfo, lvlExplanationJap and lvlExplanation get only a margin path here,
            // with no text path.
            AcWpfUtility.SetBindControl(lvlVersionInfo, FrameworkElement.MarginProperty, "Margin_lvlVersionInfo");

            AcWpfUtility.SetBindControl(cdExplanationArea, FrameworkElement.MarginProperty, "Margin_cdExplanationArea");
            AcWpfUtility.SetBindControl(lvlExplanationTitle, TextBlock.TextProperty, "WordModel.LvlExplanationTitle");
            AcWpfUtility.SetBindControl(lvlExplanationTitle, TextBlock.FontSizeProperty, "MiddleTitleFontSize");
            AcWpfUtility.SetBindControl(lvlExplanationTitle, FrameworkElement.MarginProperty, "Margin_lvlExplanationTitle");
            AcWpfUtility.SetBindControl(lvlGridExplanation, TextBlock.TextProperty, "WordModel.LvlGridExplanation");
            AcWpfUtility.SetBindControl(lvlGridExplanation, FrameworkElement.MarginProperty, "Margin_cdGridExplanation");
            AcWpfUtility.SetBindControl(lvlExplanationHeaderJap, TextBlock.TextProperty, "WordModel.LvlExplanationHeaderJap");
            // lvlExplanationHeaderJap and lvlExplanationHeader share the margin path
            // "Margin_lvlExplanationHeader", and lvlExplanationJap and lvlExplanation share
            // "Margin_lvlExplanation", so each pair keeps matching spacing.
            AcWpfUtility.SetBindControl(lvlExplanationHeaderJap, FrameworkElement.MarginProperty, "Margin_lvlExplanationHeader");
            AcWpfUtility.SetBindControl(lvlExplanationJap, FrameworkElement.MarginProperty, "Margin_lvlExplanation");
            AcWpfUtility.SetBindControl(lvlExplanationHeader, TextBlock.TextProperty, "WordModel.LvlExplanationHeader");
            AcWpfUtility.SetBindControl(lvlExplanationHeader, FrameworkElement.MarginProperty, "Margin_lvlExplanationHeader");
            AcWpfUtility.SetBindControl(lvlExplanation, FrameworkElement.MarginProperty, "Margin_lvlExplanation");
        }

        /// <summary>
        /// Hyperlink_RequestNavigate
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Hands the link's absolute URI to a new process instead of navigating inside the
            // control.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marks the routed event handled so no later handler acts on the same click.
            e.Handled = true;
        }
    }
}
