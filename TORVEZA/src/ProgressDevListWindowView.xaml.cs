/*
 * Code-behind for a progress window that shows either a progress ring or a five-frame animated
 * arrow, chosen by the constructor's iconType argument. The constructor hooks the data context's
 * open, close and stop-arrow events, binds labels, margins, buttons and the flyout to view-model
 * properties, then sets up the chosen icon. In arrow mode a DispatcherTimer moves a cached frame
 * index every 500 ms until the stop event sets _IsStopped; the next tick then halts the timer on
 * the last frame. Open and close requests from the view model show the window non-modally and
 * close it on the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using MahApps.Metro.Controls;

using Lorvolin.Bus.AdminConsole.AcWpfControl;

/// <summary>
/// 端末情報一覧進捗状況画面
/// </summary>
namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class ProgressDevListWindowView : MetroWindow
    {
        #region 定数/添字/選択肢列挙型

        /// <summary>
        /// 矢印画像アップデート
        /// </summary>
        private const int SPAN_UPDATE_ARROW = 500;

        /// <summary>
        /// 矢印方向
        /// </summary>
        public enum ArrowDir
        {
            /// <summary>
            /// 右方向
            /// </summary>
            Right = 0,

            /// <summary>
            /// 左方向
            /// </summary>
            Left = 1
        }

        /// <summary>
        /// プログレスアイコンタイプ
        /// </summary>
        public enum ProgressIconType
        {
            /// <summary>
            /// プログレスリング
            /// </summary>
            ProgressRing = 0,

            /// <summary>
            /// 矢印
            /// </summary>
            Arrow = 1
        }

        /// <summary>
        /// 配列矢印配列メンバー
        /// </summary>
        public enum ArrayArrowMember
        {
            /// <summary>
            /// 矢印タイプ
            /// </summary>
            ArrowType = 0,

            /// <summary>
            /// 矢印配列
            /// </summary>
            Arrows = 1
        }

        /// <summary>
        /// アイコンタイプ矢印の場合の矢印画像
        /// </summary>
        public static string[,] IconArrows
        {
            // Each get builds a new 2×5 array: row 0 holds the right-pointing frame keys and row 1
            // the left-pointing ones, matching the ArrowDir values. GetLength(1) is therefore 5,
            // the frame count used by the constructor and the timer.
            get
            {
                return new string[,]
                {
                    {"progress_RArrow1","progress_RArrow2","progress_RArrow3","progress_RArrow4","progress_RArrow5"},
                    {"progress_LArrow1","progress_LArrow2","progress_LArrow3","progress_LArrow4","progress_LArrow5"}
                };
            }
        }

        #endregion 定数/添字/選択肢列挙型

        #region メンバー

        /// <summary>
        /// プログレスアイコンの更新用のタイマー
        /// </summary>
        public DispatcherTimer _dispatcherTimer;

        /// <summary>
        /// 矢印方向
        /// </summary>
        private int _ArrowDir;

        /// <summary>
        /// 矢印画像index
        /// </summary>
        private int _CurArrowIndex;

        /// <summary>
        /// 矢印画像配列
        /// </summary>
        private object[] _arrowIcon;

        /// <summary>
        /// プログレスアイコンが矢印表示の場合はTrue
        /// </summary>
        private bool _IsIconTypeArrow;

        /// <summary>
        /// プログレスアイコンの表示が停止
        /// </summary>
        private bool _IsStopped;

        #endregion メンバー

        #region コンストラクタ

        /// <summary>
        /// 進捗画面を作成します
        /// </summary>
        /// <param name="iconType">プログレスアイコンタイプ(0:ProgressRing,1:矢印画像で動き)</param>
        /// <param name="arrowDir">矢印方向</param>
        public ProgressDevListWindowView(int iconType = (int)ProgressIconType.ProgressRing, int arrowDir = (int)ArrowDir.Right)
        {
            // Must run before anything below, since it creates the named controls and, if the
            // markup sets one, the DataContext read next.
            InitializeComponent();

            // イベントをセットする。
            ViewModelBase_Window tmpVmWin = (ViewModelBase_Window)this.DataContext;
            // A null DataContext skips the subscriptions. Both casts read the same object, so a
            // non-null DataContext has to be usable as both ViewModelBase_Window and
            // ProgressDevListWindowViewModel, or the direct cast throws InvalidCastException.
            if (tmpVmWin != null)
            {
                // ダイアログを開くイベントをセットする。
                tmpVmWin.OpenSubWindowEvent += this.OpenSubWindowEvent;
                // ダイアログを閉じるイベントをセットする。
                tmpVmWin.CloseSubWindowEvent += this.CloseSubWindowEvent;
            }

            ProgressDevListWindowViewModel tmpVmPD = (ProgressDevListWindowViewModel)this.DataContext;
            // Only this subscription lets the animation end. Without it the arrow timer keeps
            // cycling for as long as the window lives.
            if (tmpVmPD != null)
            {
                // 矢印アップデート停止イベント
                tmpVmPD.StopUpdateArrowEvent += this.StopProgressArrow;
            }

            #region データバインド

            // アイコンサイズのコントロール
            AcWpfUtility.SetBindControl(cntHost, WidthProperty, nameof(ProgressDevListWindowViewModel.IconSize));
            // cntHost and cntDev are kept square by binding width and height to the same IconSize
            // value.
            AcWpfUtility.SetBindControl(cntHost, HeightProperty, nameof(ProgressDevListWindowViewModel.IconSize));

            // The arrow frame is the only icon whose width is bound separately (ArrowIconWidth),
            // so it can be wider than it is tall.
            AcWpfUtility.SetBindControl(cntProgressArrow, WidthProperty, nameof(ProgressDevListWindowViewModel.ArrowIconWidth));
            AcWpfUtility.SetBindControl(cntProgressArrow, HeightProperty, nameof(ProgressDevListWindowViewModel.IconSize));

            AcWpfUtility.SetBindControl(cntDev, WidthProperty, nameof(ProgressDevListWindowViewModel.IconSize));
            AcWpfUtility.SetBindControl(cntDev, HeightProperty, nameof(ProgressDevListWindowViewModel.IconSize));

            // メッセージ・日時表示のコントロール
            AcWpfUtility.SetBindControl(lblMessage, TextBlock.TextProperty, nameof(ViewModelBase_Window.DispMessage));
            // Every label, area and button below gets its own margin property, so the view model
            // sets the layout spacing.
            AcWpfUtility.SetBindControl(lblMessage,  MarginProperty, nameof(ViewModelBase_Window.Margion_lblMessagee));

            AcWpfUtility.SetBindControl(cdTimeArea, MarginProperty, nameof(ProgressDevListWindowViewModel.Margion_cdTimeArea));


            // Title texts come from the nested WordModel object; the path string is built as
            // "WordModel.StartDateTitle", and nameof keeps each part in step if a property is
            // renamed.
            AcWpfUtility.SetBindControl(lblStartDateTitle, TextBlock.TextProperty, nameof(ProgressDevListWindowViewModel.WordModel) + "." + nameof(WordUIModel.StartDateTitle));
            AcWpfUtility.SetBindControl(lblStartDateTitle, MarginProperty, nameof(ProgressDevListWindowViewModel.Margion_lblStartDateTitle));

            AcWpfUtility.SetBindControl(lblStartDate, TextBlock.TextProperty, nameof(ProgressDevListWindowViewModel.StartDate));
            AcWpfUtility.SetBindControl(lblStartDate, MarginProperty, nameof(ProgressDevListWindowViewModel.Margion_lblStartDate));

            AcWpfUtility.SetBindControl(lblEndDateTitle, TextBlock.TextProperty, nameof(ProgressDevListWindowViewModel.WordModel) + "." + nameof(WordUIModel.EndDateTitle));
            AcWpfUtility.SetBindControl(lblEndDateTitle, MarginProperty, nameof(ProgressDevListWindowViewModel.Margion_lblEndDateTitle));

            AcWpfUtility.SetBindControl(lblEndDate, TextBlock.TextProperty, nameof(ProgressDevListWindowViewModel.EndDate));
            AcWpfUtility.SetBindControl(lblEndDate, MarginProperty, nameof(ProgressDevListWindowViewModel.Margion_lblEndDate));

            AcWpfUtility.SetBindControl(lblCompleteCntTitle, TextBlock.TextProperty, nameof(ProgressDevListWindowViewModel.WordModel) + "." + nameof(WordUIModel.CompleteCntTitle));
            AcWpfUtility.SetBindControl(lblCompleteCntTitle, MarginProperty, nameof(ProgressDevListWindowViewModel.Margion_lblCompleteCntTitle));

            // The completed count is bound through the string property CompleteCntStr, so its
            // formatting is done in the view model.
            AcWpfUtility.SetBindControl(lblCompleteCnt, TextBlock.TextProperty, nameof(ProgressDevListWindowViewModel.CompleteCntStr));
            AcWpfUtility.SetBindControl(lblCompleteCnt, MarginProperty, nameof(ProgressDevListWindowViewModel.Margion_lblCompleteCnt));

            AcWpfUtility.SetBindControl(cdDataGridArea, MarginProperty, nameof(ProgressDevListWindowViewModel.Margion_cdDataGridArea));

            // ボタン文字列のコントロール
            AcWpfUtility.SetBindControl(btnCancel, ContentProperty, nameof(ViewModelBase_Window.WordModel) + "." + nameof(WordUIModel.Cancel));
            AcWpfUtility.SetBindControl(btnCancel, MarginProperty, nameof(ViewModelBase_Window.Margion_btnCancel));

            AcWpfUtility.SetBindControl(btnComplete, ContentProperty, nameof(ViewModelBase_Window.WordModel) + "." + nameof(WordUIModel.Complete));
            AcWpfUtility.SetBindControl(btnComplete, MarginProperty, nameof(ViewModelBase_Window.Margion_btnComplete));

            // フライアウト表示
            AcWpfUtility.SetBindControl(flyMessagePanel, Flyout.IsOpenProperty, nameof(ViewModelBase_Window.IsFlyoutMessage));
            // The flyout's open state and width both come from the view model, which opens and
            // sizes the panel by setting IsFlyoutMessage and IsFlyoutWidth.
            AcWpfUtility.SetBindControl(flyMessagePanel, WidthProperty, nameof(ViewModelBase_Window.IsFlyoutWidth));

            AcWpfUtility.SetBindControl(lblFlyoutMessage, TextBlock.TextProperty, nameof(ViewModelBase_Window.FlyoutCompMsg));
            AcWpfUtility.SetBindControl(lblFlyoutMessage, MarginProperty, nameof(ViewModelBase_Window.Margion_lblFlyoutMessage));

            // スタートボタン
            AcWpfUtility.SetBindControl(btnFlyoutStart, ContentProperty, nameof(ViewModelBase_Window.WordModel) + "." + nameof(WordUIModel.Start));
            // The start button's visibility and command are both view-model driven, so the view
            // model decides when it appears and what clicking it runs.
            AcWpfUtility.SetBindControl(btnFlyoutStart, VisibilityProperty, nameof(ViewModelBase_Window.FlyoutButtonDraw));
            AcWpfUtility.SetBindControl(btnFlyoutStart, Button.CommandProperty, nameof(ViewModelBase_Window.FlyoutBtnCommand));
            AcWpfUtility.SetBindControl(btnFlyoutStart, MarginProperty, nameof(ViewModelBase_Window.Margion_btnFlyoutStart));

            #endregion データバインド

            // Cleared before the timer starts, so the first ticks advance the frames rather than
            // freezing them.
            _IsStopped = false;

            // プログレスアイコンに矢印が指定された場合
            if (iconType == (int)ProgressIconType.Arrow)
            {
                // Hidden rather than Collapsed, so the ring's layout space is kept.
                progressRing.Visibility = Visibility.Hidden;
                _CurArrowIndex = 0;
                // arrowDir must be 0 or 1: it is used as the row index into IconArrows, and any
                // other value throws IndexOutOfRangeException in the loop below.
                _ArrowDir = arrowDir;
                _IsIconTypeArrow = true;

                #region 矢印画像を作成
                // Frames are looked up once here and kept in _arrowIcon, so each tick only swaps
                // Content instead of calling FindResource again. A missing key makes FindResource
                // throw during construction.
                _arrowIcon = new object[IconArrows.GetLength((int)ArrayArrowMember.Arrows)];
                for (int i = 0; i < IconArrows.GetLength((int)ArrayArrowMember.Arrows); i++)
                {
                    _arrowIcon[i] = FindResource(IconArrows[_ArrowDir, i]);
                }
                #endregion

                // 矢印画像をセット
                cntProgressArrow.Content = FindResource(IconArrows[_ArrowDir, _CurArrowIndex]);

                #region プログレスアイコンタイマーの作成
                _dispatcherTimer = new DispatcherTimer(DispatcherPriority.Normal);
                // The interval is 500 ms, so with five frames the arrow runs a full cycle every
                // 2.5 seconds.
                _dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, SPAN_UPDATE_ARROW);
                _dispatcherTimer.Tick += this.dispatcherTimer_UpdateArrow;
                // The timer fires on this window's dispatcher thread, so the tick handler may
                // touch cntProgressArrow directly.
                _dispatcherTimer.Start();
                #endregion
            }
            // プログレスリングの場合
            else
            {
                // In ring mode all three icon hosts are hidden and no timer is created, so
                // _dispatcherTimer stays null. Any iconType other than 1 lands here, e.g. 5 also
                // shows the ring.
                cntHost.Visibility = Visibility.Hidden;
                cntProgressArrow.Visibility = Visibility.Hidden;
                cntDev.Visibility = Visibility.Hidden;
                _IsIconTypeArrow = false;
            }
        }

        #endregion コンストラクタ

        #region プライベートメソッド

        /// <summary>
        /// ダイアログを開くイベント
        /// </summary>
        /// <param name="sender">メッセージ</param>
        /// <param name="e">イベント</param>
        private void OpenSubWindowEvent(object sender, EventArgs e)
        {
            // 親画面情報取得
            Window tmpWin = sender as Window;

            // 存在した場合
            if (tmpWin != null)
            {
                // 自分側に親画面を再設定
                this.Owner = tmpWin;
            }

            // サブ画面を表示
            this.Show();
        }

        /// <summary>
        /// ダイアログを閉じるイベント
        /// </summary>
        /// <param name="sender">メッセージ</param>
        /// <param name="e">イベント</param>
        private void CloseSubWindowEvent(object sender, EventArgs e)
        {
            // Dispatcher.Invoke runs the close on the window's UI thread and blocks the caller
            // until it finishes, so CloseSubWindowEvent may be raised from a worker thread.
            Dispatcher.Invoke(new Action(() =>
            {
                // サブウィンドウを閉じる。
                this.Close();
            }));
        }

        /// <summary>
        /// プログレスアイコンタイマーイベント
        /// </summary>
        /// <param name="sender">メッセージ</param>
        /// <param name="e">イベント</param>
        private void dispatcherTimer_UpdateArrow(object sender, EventArgs e)
        {
            // 矢印表示停止(メインプロセス処理完了)時
            if (_IsStopped)
            {
                // タイマーストップ
                _dispatcherTimer.Stop();

                // 矢印MAXで矢印停止
                _CurArrowIndex = IconArrows.GetLength((int)ArrayArrowMember.Arrows) - 1;
            }
            // 通常
            else
            {
                // Wraps the index around the five frames. Example: from index 4, pre-increment
                // gives 5, and 5 % 5 = 0, so the right-arrow sequence restarts at
                // progress_RArrow1. When _IsStopped is set, the branch above instead pins the
                // index to 4, the last frame.
                _CurArrowIndex = ++_CurArrowIndex % IconArrows.GetLength((int)ArrayArrowMember.Arrows);
            }

            // 矢印画像を更新
            cntProgressArrow.Content = _arrowIcon[_CurArrowIndex];
        }

        /// <summary>
        /// 矢印アップデート停止イベント
        /// </summary>
        /// <param name="sender">メッセージ</param>
        /// <param name="e">イベント</param>
        private void StopProgressArrow(object sender, EventArgs e)
        {
            // プログレスアイコンが矢印の場合
            if (_IsIconTypeArrow)
            {
                // Only sets the flag; the running timer notices it on its next tick, up to 500 ms
                // later, and then stops. In ring mode there is no timer, so the flag is left
                // false.
                _IsStopped = true;
            }
        }

        /// <summary>
        /// 画面が表示された時
        /// </summary>
        /// <param name="sender">メッセージ</param>
        /// <param name="e">イベント</param>
        private void ProgressDevListWindowView_ContentRendered(object sender, EventArgs e)
        {
            // 画面の上が見えていないときは強引にずらす
            if (this.Top < 0)
            {
                // When the window is placed so its top edge is above the screen (Top < 0), it is
                // moved down to 0 once content has rendered, so the title bar stays reachable.
                this.Top = 0;
            }
        }
        #endregion プライベートメソッド
    }
}
