/*
 * Code-behind for the main window. It creates its own MainWindowViewModel, takes its starting size
 * from it, and turns the view model's open and close events into ShowDialog and a dispatched
 * Close. On the first ContentRendered it runs HomeCommand once. On Closing it asks the view
 * model's ConfirmExit and cancels the close when the answer is false.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Lorvolin.Bus.AdminConsole.IProSetting.Draw.OnsiteLearning.Data;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// MainWindowView.xaml の相互作用ロジック
    /// 画面は自分の ViewModel（MainWindowViewModel）を生成して DataContext にする。
    /// ViewModel の OpenWindow で表示し、画面が閉じるまで戻らない（MainController は
    /// 画面が閉じた後に、再表示するかどうかを判断する）。
    /// </summary>
    public partial class MainWindowView : Window
    {
        #region 変数宣言

        /// <summary>
        /// 画面のViewModel
        /// </summary>
        private readonly MainWindowViewModel _viewModel;

        /// <summary>
        /// ホーム表示を通知済みか
        /// </summary>
        private bool _isHomeNotified;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainWindowView()
        {
            this.InitializeComponent();

            this._viewModel = new MainWindowViewModel();
            // DataContext is set before the size is read, and the view model fixes its size values
            // in its own constructor.
            this.DataContext = this._viewModel;

            // 画面サイズは表示倍率に合わせた ViewModel の値から始める（以後はユーザーが変更できる）
            this.Width = this._viewModel.ViewWidth;
            this.Height = this._viewModel.ViewHeight;

            // The handlers are attached here and removed on Closed, so once the window has closed
            // the view model no longer holds a reference to it.
            this._viewModel.OpenSubWindowEvent += this.OpenSubWindowEvent;
            this._viewModel.CloseSubWindowEvent += this.CloseSubWindowEvent;
            this.Closed += (s, e) =>
            {
                this._viewModel.OpenSubWindowEvent -= this.OpenSubWindowEvent;
                this._viewModel.CloseSubWindowEvent -= this.CloseSubWindowEvent;
            };
        }

        #endregion

        #region イベント

        /// <summary>
        /// 画面表示：閉じられるまで戻らない
        /// </summary>
        private void OpenSubWindowEvent(object sender, EventArgs e)
        {
            Window owner = sender as Window;
            // Owner is set only when the sender is a different Window, because WPF refuses to make
            // a window its own owner.
            if (owner != null && owner != this)
            {
                this.Owner = owner;
            }
            // ShowDialog blocks the caller until this window closes.
            this.ShowDialog();
        }

        /// <summary>
        /// 画面を閉じる（別スレッドからの要求も受ける）
        /// </summary>
        private void CloseSubWindowEvent(object sender, EventArgs e)
        {
            // BeginInvoke queues Close on this window's dispatcher and returns at once, so a
            // caller on another thread never touches the window directly.
            this.Dispatcher.BeginInvoke(new Action(this.Close));
        }

        /// <summary>
        /// 初回表示後：ホーム表示（起動時のチェック、一覧・サムネイルの読込み）を通知する
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            if (this._isHomeNotified)
            {
                return;
            }
            // The flag is set before HomeCommand runs, so a later render can never start the home
            // sequence a second time.
            this._isHomeNotified = true;
            if (this._viewModel.HomeCommand.CanExecute(null))
            {
                this._viewModel.HomeCommand.Execute(null);
            }
        }

        /// <summary>
        /// 画面を閉じる前：アプリ終了をコンソールに問い合わせ、拒否されたら閉じない
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Cancelling keeps the window open, and the ShowDialog call in OpenSubWindowEvent
            // keeps blocking.
            if (!this._viewModel.ConfirmExit())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 設定メモ（フライアウト）のタブ押下：タブの処理を呼ぶ
        /// </summary>
        private void OnsiteTab_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The tab comes from the DataContext of the clicked element. A click on an element
            // without OnsiteFlyoutTabData does nothing.
            OnsiteFlyoutTabData tab = (sender as FrameworkElement)?.DataContext as OnsiteFlyoutTabData;
            tab?.TabClickCommand?.Invoke(sender, e);
        }

        #endregion
    }
}
