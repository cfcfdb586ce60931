using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Lorvolin.Bus.AdminConsole.AcWpfControl.Enum;
using MaterialDesignThemes.Wpf;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Start button that becomes a stop button with a progress bar while the action runs
    /// (ActionStatus Running). The bar turns red on ProgressError; RunningInfo is shown beside it.
    /// </summary>
    public class StartStopButtonProgressControl : UserControl
    {
        #region Fields

        private readonly Button _startButton;
        private readonly Button _stopButton;
        private readonly ProgressBar _progressBar;
        private readonly TextBlock _runningInfo;
        private readonly StackPanel _runningPanel;

        #endregion

        #region Dependency properties

        /// <summary>Command of the start button.</summary>
        public static readonly DependencyProperty StartCommandProperty =
            DependencyProperty.Register(nameof(StartCommand), typeof(ICommand), typeof(StartStopButtonProgressControl),
                new PropertyMetadata(null, (d, e) => ((StartStopButtonProgressControl)d)._startButton.Command = (ICommand)e.NewValue));

        /// <summary>Command of the start button.</summary>
        public ICommand StartCommand
        {
            get { return (ICommand)GetValue(StartCommandProperty); }
            set { SetValue(StartCommandProperty, value); }
        }

        /// <summary>Command of the stop button.</summary>
        public static readonly DependencyProperty StopCommandProperty =
            DependencyProperty.Register(nameof(StopCommand), typeof(ICommand), typeof(StartStopButtonProgressControl),
                new PropertyMetadata(null, (d, e) => ((StartStopButtonProgressControl)d)._stopButton.Command = (ICommand)e.NewValue));

        /// <summary>Command of the stop button.</summary>
        public ICommand StopCommand
        {
            get { return (ICommand)GetValue(StopCommandProperty); }
            set { SetValue(StopCommandProperty, value); }
        }

        /// <summary>Light or dark base scheme (colour of the running text).</summary>
        public static readonly DependencyProperty ThemeTypeProperty =
            DependencyProperty.Register(nameof(ThemeType), typeof(IBaseTheme), typeof(StartStopButtonProgressControl),
                new PropertyMetadata(null, (d, e) => ((StartStopButtonProgressControl)d).UpdateColors()));

        /// <summary>Light or dark base scheme.</summary>
        public IBaseTheme ThemeType
        {
            get { return (IBaseTheme)GetValue(ThemeTypeProperty); }
            set { SetValue(ThemeTypeProperty, value); }
        }

        /// <summary>Font size of the buttons and the text.</summary>
        public static readonly DependencyProperty ControlFontSizeProperty =
            DependencyProperty.Register(nameof(ControlFontSize), typeof(double), typeof(StartStopButtonProgressControl),
                new PropertyMetadata(SystemFonts.MessageFontSize, (d, e) => ((StartStopButtonProgressControl)d).FontSize = (double)e.NewValue));

        /// <summary>Font size of the buttons and the text.</summary>
        public double ControlFontSize
        {
            get { return (double)GetValue(ControlFontSizeProperty); }
            set { SetValue(ControlFontSizeProperty, value); }
        }

        /// <summary>Text shown beside the progress bar while running.</summary>
        public static readonly DependencyProperty RunningInfoProperty =
            DependencyProperty.Register(nameof(RunningInfo), typeof(string), typeof(StartStopButtonProgressControl),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((StartStopButtonProgressControl)d)._runningInfo.Text = (string)e.NewValue));

        /// <summary>Text shown beside the progress bar while running.</summary>
        public string RunningInfo
        {
            get { return (string)GetValue(RunningInfoProperty); }
            set { SetValue(RunningInfoProperty, value); }
        }

        /// <summary>True: the action failed (the bar turns red).</summary>
        public static readonly DependencyProperty ProgressErrorProperty =
            DependencyProperty.Register(nameof(ProgressError), typeof(bool), typeof(StartStopButtonProgressControl),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((StartStopButtonProgressControl)d).UpdateColors()));

        /// <summary>True: the action failed.</summary>
        public bool ProgressError
        {
            get { return (bool)GetValue(ProgressErrorProperty); }
            set { SetValue(ProgressErrorProperty, value); }
        }

        /// <summary>Running: stop button and progress; Runed: start button.</summary>
        public static readonly DependencyProperty ActionStatusProperty =
            DependencyProperty.Register(nameof(ActionStatus), typeof(ActionStatusT), typeof(StartStopButtonProgressControl),
                new FrameworkPropertyMetadata(ActionStatusT.Runed, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((StartStopButtonProgressControl)d).UpdateState()));

        /// <summary>Running: stop button and progress; Runed: start button.</summary>
        public ActionStatusT ActionStatus
        {
            get { return (ActionStatusT)GetValue(ActionStatusProperty); }
            set { SetValue(ActionStatusProperty, value); }
        }

        /// <summary>Progress in percent (0-100).</summary>
        public static readonly DependencyProperty ProgressValueProperty =
            DependencyProperty.Register(nameof(ProgressValue), typeof(int), typeof(StartStopButtonProgressControl),
                new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((StartStopButtonProgressControl)d)._progressBar.Value = (int)e.NewValue));

        /// <summary>Progress in percent (0-100).</summary>
        public int ProgressValue
        {
            get { return (int)GetValue(ProgressValueProperty); }
            set { SetValue(ProgressValueProperty, value); }
        }

        /// <summary>Caption of the start button.</summary>
        public static readonly DependencyProperty StartBtnContentProperty =
            DependencyProperty.Register(nameof(StartBtnContent), typeof(string), typeof(StartStopButtonProgressControl),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((StartStopButtonProgressControl)d)._startButton.Content = e.NewValue));

        /// <summary>Caption of the start button.</summary>
        public string StartBtnContent
        {
            get { return (string)GetValue(StartBtnContentProperty); }
            set { SetValue(StartBtnContentProperty, value); }
        }

        /// <summary>Caption of the stop button.</summary>
        public static readonly DependencyProperty StoptBtnContentProperty =
            DependencyProperty.Register(nameof(StoptBtnContent), typeof(string), typeof(StartStopButtonProgressControl),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((StartStopButtonProgressControl)d)._stopButton.Content = e.NewValue));

        /// <summary>Caption of the stop button.</summary>
        public string StoptBtnContent
        {
            get { return (string)GetValue(StoptBtnContentProperty); }
            set { SetValue(StoptBtnContentProperty, value); }
        }

        /// <summary>Tool tip of the start button.</summary>
        public static readonly DependencyProperty StartButtonToolTipTextProperty =
            DependencyProperty.Register(nameof(StartButtonToolTipText), typeof(string), typeof(StartStopButtonProgressControl),
                new PropertyMetadata(null, (d, e) => ((StartStopButtonProgressControl)d)._startButton.ToolTip = e.NewValue));

        /// <summary>Tool tip of the start button.</summary>
        public string StartButtonToolTipText
        {
            get { return (string)GetValue(StartButtonToolTipTextProperty); }
            set { SetValue(StartButtonToolTipTextProperty, value); }
        }

        /// <summary>Toggled after a language change: the captions are laid out again.</summary>
        public static readonly DependencyProperty RefreshLanguageProperty =
            DependencyProperty.Register(nameof(RefreshLanguage), typeof(bool), typeof(StartStopButtonProgressControl),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((StartStopButtonProgressControl)d).RefreshCaptions()));

        /// <summary>Toggled after a language change.</summary>
        public bool RefreshLanguage
        {
            get { return (bool)GetValue(RefreshLanguageProperty); }
            set { SetValue(RefreshLanguageProperty, value); }
        }

        #endregion

        #region Constructor

        /// <summary>Builds the start button and the running panel (stop button, bar, text).</summary>
        public StartStopButtonProgressControl()
        {
            _startButton = new Button { MinWidth = 90 };
            _stopButton = new Button { MinWidth = 90 };
            _progressBar = new ProgressBar { Minimum = 0, Maximum = 100, Width = 120, Height = 8, Margin = new Thickness(8, 0, 0, 0), VerticalAlignment = VerticalAlignment.Center };
            _runningInfo = new TextBlock { Margin = new Thickness(8, 0, 0, 0), VerticalAlignment = VerticalAlignment.Center, TextWrapping = TextWrapping.Wrap };

            _runningPanel = new StackPanel { Orientation = Orientation.Horizontal };
            _runningPanel.Children.Add(_stopButton);
            _runningPanel.Children.Add(_progressBar);
            _runningPanel.Children.Add(_runningInfo);

            var grid = new Grid();
            grid.Children.Add(_startButton);
            grid.Children.Add(_runningPanel);
            this.Content = grid;

            this.UpdateState();
            this.UpdateColors();
        }

        #endregion

        #region Private

        /// <summary>Shows the start button or the running panel.</summary>
        private void UpdateState()
        {
            bool running = this.ActionStatus == ActionStatusT.Running;
            _startButton.Visibility = running ? Visibility.Collapsed : Visibility.Visible;
            _runningPanel.Visibility = running ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>Red bar on error; the text follows the base scheme.</summary>
        private void UpdateColors()
        {
            _progressBar.Foreground = this.ProgressError
                ? Brushes.Red
                : new SolidColorBrush(Color.FromRgb(0x4F, 0xC3, 0xF7));
            if (this.ThemeType != null)
            {
                _runningInfo.Foreground = ReferenceEquals(this.ThemeType, Theme.Dark) ? Brushes.White : Brushes.Black;
            }
            else
            {
                _runningInfo.ClearValue(TextBlock.ForegroundProperty);
            }
        }

        /// <summary>Takes the captions again from the bound values.</summary>
        private void RefreshCaptions()
        {
            BindingOperations.GetBindingExpression(this, StartBtnContentProperty)?.UpdateTarget();
            BindingOperations.GetBindingExpression(this, StoptBtnContentProperty)?.UpdateTarget();
            BindingOperations.GetBindingExpression(this, StartButtonToolTipTextProperty)?.UpdateTarget();
            BindingOperations.GetBindingExpression(this, RunningInfoProperty)?.UpdateTarget();
            this.InvalidateMeasure();
        }

        #endregion
    }
}
