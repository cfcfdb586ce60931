/*
 * Clickable heading that shows a plus or minus sign followed by wrapping text, built entirely in
 * code as a horizontal panel of two text blocks. Each dependency property has a change callback
 * that writes into those two blocks, so the blocks always mirror the property values. A
 * left-button release on an enabled control flips IsOpne, which swaps the sign. It then runs
 * ClickCommand with the heading and the new state. Because IsOpne binds two-way by default, the
 * flipped state reaches a bound source before the command runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Lorvolin.Bus.AdminConsole.IProSetting.Draw.OnsiteLearning.Control
{
    /// <summary>
    /// 「＋／－」付きの開閉見出し
    /// クリックで開閉状態(IsOpne)を切り替え、ClickCommand を
    /// パラメーター object[]{ この見出し, 開閉状態(bool) } で実行する。
    /// </summary>
    public class OnistePlusMinusBox : UserControl
    {
        #region Const
        /// <summary>
        /// Sign shown while IsOpne is false (closed).
        /// </summary>
        private const string SIGN_PLUS = "+";
        /// <summary>
        /// Sign shown while IsOpne is true; U+2212 MINUS SIGN rather than the ASCII hyphen.
        /// </summary>
        private const string SIGN_MINUS = "\u2212";
        #endregion

        #region DependencyProperty
        /// <summary>見出しの文言</summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            nameof(Text), typeof(string), typeof(OnistePlusMinusBox),
            new PropertyMetadata(string.Empty, OnTextChanged));

        /// <summary>true のとき黒テーマ用の配色(明るい文字色)にする</summary>
        public static readonly DependencyProperty StyleBlackProperty = DependencyProperty.Register(
            nameof(StyleBlack), typeof(bool), typeof(OnistePlusMinusBox),
            new PropertyMetadata(false, OnStyleBlackChanged));

        /// <summary>クリック時に実行するコマンド</summary>
        public static readonly DependencyProperty ClickCommandProperty = DependencyProperty.Register(
            nameof(ClickCommand), typeof(ICommand), typeof(OnistePlusMinusBox),
            new PropertyMetadata(null));

        /// <summary>開閉状態(true:開いている)。既定で双方向にバインドする</summary>
        public static readonly DependencyProperty IsOpneProperty = DependencyProperty.Register(
            nameof(IsOpne), typeof(bool), typeof(OnistePlusMinusBox),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsOpneChanged));
        #endregion

        #region Field
        /// <summary>
        /// Created once in the constructor; the static change callbacks write into these blocks, so
        /// they must exist before any property is set.
        /// </summary>
        private readonly TextBlock _signBlock;
        private readonly TextBlock _textBlock;
        #endregion

        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        public OnistePlusMinusBox()
        {
            // Starts at the plus sign because OnIsOpneChanged does not fire for the default value
            // false, so nothing else would set the initial sign.
            _signBlock = new TextBlock { Text = SIGN_PLUS, Margin = new Thickness(0, 0, 6, 0), FontWeight = FontWeights.Bold };
            _textBlock = new TextBlock { TextWrapping = TextWrapping.Wrap };

            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(_signBlock);
            panel.Children.Add(_textBlock);

            Content = panel;
            Cursor = Cursors.Hand;
            // A transparent brush, unlike a null background, is hit-testable, so clicks on the
            // empty area around the sign and text still reach the control.
            Background = Brushes.Transparent;
            // Needed because OnStyleBlackChanged does not fire for the default false, so the
            // initial black foreground is applied here.
            ApplyStyle();
        }
        #endregion

        #region Property
        /// <summary>見出しの文言</summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>黒テーマ用の配色にするか</summary>
        public bool StyleBlack
        {
            get { return (bool)GetValue(StyleBlackProperty); }
            set { SetValue(StyleBlackProperty, value); }
        }

        /// <summary>クリック時に実行するコマンド</summary>
        public ICommand ClickCommand
        {
            get { return (ICommand)GetValue(ClickCommandProperty); }
            set { SetValue(ClickCommandProperty, value); }
        }

        /// <summary>開閉状態</summary>
        public bool IsOpne
        {
            get { return (bool)GetValue(IsOpneProperty); }
            set { SetValue(IsOpneProperty, value); }
        }
        #endregion

        #region Method
        /// <summary>
        /// クリックで開閉を切り替え、コマンドを実行する
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            // When disabled the method returns before setting Handled, so the event is left for
            // ancestors.
            if (!IsEnabled)
            {
                return;
            }

            // Setting the property runs OnIsOpneChanged synchronously, so the sign is already
            // updated when the command below runs.
            IsOpne = !IsOpne;

            // Built after the toggle, so the second element is the new state; for example, a
            // closed heading clicked once gives IsOpne true, sign "−", and parameter { this, true
            // }.
            object[] parameter = new object[] { this, IsOpne };
            ICommand command = ClickCommand;
            // A null command or a false CanExecute skips execution, but the toggle above is kept
            // either way.
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
            // Marked handled even when no command ran, so a parent that also reacts to this event
            // does not see the click.
            e.Handled = true;
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((OnistePlusMinusBox)d)._textBlock.Text = (string)e.NewValue;
        }

        private static void OnStyleBlackChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((OnistePlusMinusBox)d).ApplyStyle();
        }

        private static void OnIsOpneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((OnistePlusMinusBox)d)._signBlock.Text = (bool)e.NewValue ? SIGN_MINUS : SIGN_PLUS;
        }

        /// <summary>
        /// テーマに合わせて文字色を設定する
        /// </summary>
        private void ApplyStyle()
        {
            // White text for the black theme, black otherwise; both blocks always share the same
            // brush.
            Brush foreground = StyleBlack ? Brushes.White : Brushes.Black;
            _signBlock.Foreground = foreground;
            _textBlock.Foreground = foreground;
        }
        #endregion
    }
}
