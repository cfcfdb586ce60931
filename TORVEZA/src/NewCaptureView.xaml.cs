/*
 * Binds the new-capture screen's named controls to NewCaptureViewModel by property path, in code
 * rather than in XAML. The two inputs, the start/stop pair and the result/reset pair each take
 * their label from WordModel and their state from view-model properties. They share the FontSize,
 * ButtonWidth and ControlMargin values for layout.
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
    /// NewCaptureView.xaml の相互作用ロジック（ナンバーキャッチの新規キャプチャー画面）
    /// </summary>
    public partial class NewCaptureView : UserControl
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ：画面項目を NewCaptureViewModel のプロパティ・コマンドにバインドする
        /// </summary>
        public NewCaptureView()
        {
            // The named controls exist only after InitializeComponent.
            InitializeComponent();

            // Both layout panels use the same ControlMargin path as every control below, so one
            // view-model value spaces the whole screen.
            this.pnlBaseLayer.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");
            this.cdInputLayer.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");

            // 入力（プロジェクト名・最大検出時間）：キャプチャー中は入力できない。
            // Written back on each keystroke, so CanStart (the start button) follows the input at once.
            this.txtProjectName.SetBindControl(HintAssist.HintProperty, "WordModel.ProjectName");
            this.txtProjectName.SetBindControl(TextBox.TextProperty, "ProjectName", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // IsInputEnable is the negation of IsCapturing, so both text boxes lock as soon as
            // StartCommand runs.
            this.txtProjectName.SetBindControl(UIElement.IsEnabledProperty, "IsInputEnable");
            this.txtProjectName.SetBindControl(Control.FontSizeProperty, "FontSize");
            this.txtProjectName.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");

            this.txtMaxNumCatchTime.SetBindControl(HintAssist.HintProperty, "WordModel.MaxNumCatchTime");
            // MaxNumCatchTime is a long, so the binding converts the typed text. Text that does
            // not convert leaves the view-model value unchanged.
            this.txtMaxNumCatchTime.SetBindControl(TextBox.TextProperty, "MaxNumCatchTime", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            this.txtMaxNumCatchTime.SetBindControl(UIElement.IsEnabledProperty, "IsInputEnable");
            this.txtMaxNumCatchTime.SetBindControl(Control.FontSizeProperty, "FontSize");
            this.txtMaxNumCatchTime.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");

            // 開始／停止：キャプチャー中は開始ボタンが停止ボタンに替わる
            this.btnStart.SetBindControl(ContentControl.ContentProperty, "WordModel.BtnStart");
            this.btnStart.SetBindControl(ButtonBase.CommandProperty, "StartCommand");
            // CanStart raises a change notice whenever the name, the time or StartButtonIsEnable
            // changes, so this IsEnabled binding stays current.
            this.btnStart.SetBindControl(UIElement.IsEnabledProperty, "CanStart");
            // Start and stop share one slot: StartButtonVisible and StopButtonVisible are
            // opposites computed from IsCapturing, so exactly one of them is shown.
            this.btnStart.SetBindControl(UIElement.VisibilityProperty, "StartButtonVisible");
            this.btnStart.SetBindControl(FrameworkElement.WidthProperty, "ButtonWidth");
            this.btnStart.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");

            this.btnStop.SetBindControl(ContentControl.ContentProperty, "WordModel.BtnStop");
            this.btnStop.SetBindControl(ButtonBase.CommandProperty, "StopCommand");
            // The stop button has no IsEnabled binding, so it can be used whenever it is visible.
            this.btnStop.SetBindControl(UIElement.VisibilityProperty, "StopButtonVisible");
            this.btnStop.SetBindControl(FrameworkElement.WidthProperty, "ButtonWidth");
            this.btnStop.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");

            // 結果／リセット：認識結果が取れた後に表示する
            this.btnResult.SetBindControl(ContentControl.ContentProperty, "WordModel.BtnResult");
            this.btnResult.SetBindControl(ButtonBase.CommandProperty, "ResultCommand");
            this.btnResult.SetBindControl(UIElement.VisibilityProperty, "ResultButtonVisible");
            this.btnResult.SetBindControl(FrameworkElement.WidthProperty, "ButtonWidth");
            this.btnResult.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");

            this.btnReset.SetBindControl(ContentControl.ContentProperty, "WordModel.BtnReset");
            this.btnReset.SetBindControl(ButtonBase.CommandProperty, "ResetCommand");
            // Reset shares ResultButtonVisible with the result button, so the two appear and
            // disappear together.
            this.btnReset.SetBindControl(UIElement.VisibilityProperty, "ResultButtonVisible");
            this.btnReset.SetBindControl(FrameworkElement.WidthProperty, "ButtonWidth");
            this.btnReset.SetBindControl(FrameworkElement.MarginProperty, "ControlMargin");
        }

        #endregion
    }
}
