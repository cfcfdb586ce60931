/*
 * Code-behind for the camera status screen that ties each named control to its view model in code
 * rather than in XAML. The constructor first builds the visual tree, then binds sizes, margins,
 * captions, commands and visibility to view-model paths through SetBindControl. All captions come
 * from paths under WordModel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// CamStatusDispView.xaml の相互作用ロジック（ネットワークカメラ状態一括表示画面）
    /// </summary>
    public partial class CamStatusDispView : UserControl
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ：画面項目を CamStatusDispViewModel のプロパティ・コマンドにバインドする
        /// </summary>
        public CamStatusDispView()
        {
            // The named controls exist only after InitializeComponent.
            InitializeComponent();

            // ViewWidth and ControlMargin size the outer panel. ControlMargin is shared by every
            // control bound here, so one view-model value sets the spacing of the whole screen.
            this.pnlBaseLayer.SetBindControl(FrameworkElement.WidthProperty, "ViewWidth");
            this.pnlBaseLayer.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");
            this.lblTitle.SetBindControl(TextBlock.TextProperty, "WordModel.Title");
            // The title and the folder text box both bind FontSize, so they scale together.
            this.lblTitle.SetBindControl(TextBlock.FontSizeProperty, "FontSize");
            this.lblTitle.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");

            // オフライン解析（ログ解析モードのときだけ表示）
            this.cdLogAnalysis.SetBindControl(UIElement.VisibilityProperty, "VisibleLogAnalysis");
            this.cdLogAnalysis.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");
            this.lblLogAnalysisFolder.SetBindControl(TextBlock.TextProperty, "WordModel.LogAnalysisFolder");
            this.lblLogAnalysisFolder.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");
            // TwoWay so a typed folder reaches the view model as well as one chosen by FolderSelectCommand.
            this.txtLogAnalysisFolder.SetBindControl(TextBox.TextProperty, "LogAnalysisSelectFolder", BindingMode.TwoWay);
            // The same WordModel.LogAnalysisFolder text serves as the label and as the Material
            // Design hint shown in the empty text box.
            this.txtLogAnalysisFolder.SetBindControl(HintAssist.HintProperty, "WordModel.LogAnalysisFolder");
            this.txtLogAnalysisFolder.SetBindControl(Control.FontSizeProperty, "FontSize");
            this.txtLogAnalysisFolder.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");
            this.btnFolderSelect.SetBindControl(ContentControl.ContentProperty, "WordModel.BtnFolderSelect");
            // The folder, offline recorder and offline camera buttons each run a view-model
            // command and take their caption from WordModel; no click handlers are attached here.
            this.btnFolderSelect.SetBindControl(ButtonBase.CommandProperty, "FolderSelectCommand");
            this.btnFolderSelect.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");
            this.btnOfflineRecorder.SetBindControl(ContentControl.ContentProperty, "WordModel.BtnOfflineRecorder");
            this.btnOfflineRecorder.SetBindControl(ButtonBase.CommandProperty, "OfflineRecorderCommand");
            this.btnOfflineRecorder.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");
            this.btnOfflineCamera.SetBindControl(ContentControl.ContentProperty, "WordModel.BtnOfflineCamera");
            this.btnOfflineCamera.SetBindControl(ButtonBase.CommandProperty, "OfflineCameraCommand");
            this.btnOfflineCamera.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");

            // 開始（機器の状態表示・ログ解析）
            this.btnStart.SetBindControl(ContentControl.ContentProperty, "WordModel.BtnStart");
            this.btnStart.SetBindControl(ButtonBase.CommandProperty, "StartCommand");
            // Start also takes its tooltip and its width from the view model, through
            // WordModel.StartTooltip and ButtonWidth.
            this.btnStart.SetBindControl(FrameworkElement.ToolTipProperty, "WordModel.StartTooltip");
            this.btnStart.SetBindControl(FrameworkElement.WidthProperty, "ButtonWidth");
            this.btnStart.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");
        }

        #endregion
    }
}
