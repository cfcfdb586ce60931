/*
 * A WPF view that shows a preview image kept at a 16:9 height-to-width ratio, with its content
 * bound to view model properties. Choosing an interval in the combo box starts a timer that runs
 * the view model's image update command on each tick. The timer stops one minute after the choice,
 * or when the view is unloaded, which also clears the image.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using MaterialDesignThemes.Wpf;

using AcWpfControl = Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ImagePreviewView.xaml の相互作用ロジック
    /// </summary>
    public partial class ImagePreviewView : UserControl
    {

        /// <summary>
        /// Replaced by a new timer on each interval choice, so only the latest timer ticks.
        /// </summary>
        private DispatcherTimer _timer;
        private DateTime        _terminatTime;

        public ImagePreviewView()
        {
            InitializeComponent();

            _timer = new DispatcherTimer();

            SizeChanged   += ImagePreviewView_WindowSizeChanged;
            Unloaded      += ImagePreviewView_Unloaded;

            cmbIntervalSec.SelectionChanged += cmb_SelectionChanged;

            AcWpfControl.AcWpfUtility.SetBindControl(lblDispInfo  , TextBlock.TextProperty    , "DispModelInfo"   );
            AcWpfControl.AcWpfUtility.SetBindControl(lblDispInfo  , Control.MarginProperty    , "ControlMargin"   );
            AcWpfControl.AcWpfUtility.SetBindControl(imgPreview   , Image.SourceProperty      , "DispImage"       );
            AcWpfControl.AcWpfUtility.SetBindControl(imgPreview   , Control.MarginProperty    , "ControlMargin"   );
            // The item list and selected ID are bound two-way, so the chosen interval also reaches
            // the view model.
            AcWpfControl.AcWpfUtility.SetBindControl(cmbIntervalSec, AcWpfControl.ComboBoxCustom.ItemListProperty , "IntervalSecItems"   , BindingMode.TwoWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbIntervalSec, AcWpfControl.ComboBoxCustom.SelectedIDProperty , "SelectedIntervalSecId"   , BindingMode.TwoWay);
            AcWpfControl.AcWpfUtility.SetBindControl(cmbIntervalSec, HintAssist.HintProperty  , "WordModel.ImgUpdateInterval");
        }

        /// <summary>
        /// ウインドウサイズ変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImagePreviewView_WindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var newWidth = e.NewSize.Width;

            // The height follows the control's new width, for example 1600 wide gives 900 high.
            imgPreview.Height = (newWidth * 9 / 16);
        }

        /// <summary>
        /// タブコントロールが格納されるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImagePreviewView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Stopping here keeps ticks from running update commands after the view has left the
            // tree.
            if (_timer.IsEnabled == true)
            {
                _timer.Stop();
            }
            imgPreview.Source = null;
        }

        private void cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_timer.IsEnabled == true)
                _timer.Stop();

            _timer = new DispatcherTimer();
            // SelectedID is read as whole seconds, so an ID of 5 gives a tick every 5 seconds.
            _timer.Interval = new TimeSpan(0, 0, cmbIntervalSec.SelectedID);
            _timer.Tick += ImageUpdateTimerWork;
            // Each new choice restarts the one-minute window from now.
            _terminatTime = DateTime.Now.AddMinutes(1);

            _timer.Start();
        }

        private void ImageUpdateTimerWork(object sender, EventArgs e)
        {
            //画像更新コマンドを実行する。
            var viewModel = (ImagePreviewViewModel)DataContext;
            if (viewModel != null)
            {
                viewModel.ImageUpdateCommand.Execute();
            }

            // The deadline is checked after the update, so the tick that passes it still refreshes
            // once.
            if (_terminatTime < DateTime.Now)
            {
                _timer.Stop();
            }
        }
    }
}
