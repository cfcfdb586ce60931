/*
 * Refuses text made only of digits when it is typed while a Shift key is held and the static
 * ShiftCheck is set; all other input goes on to the base TextBox. ShiftCheck is static, so one
 * setting covers every TextBoxExt at once.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Shift キーの扱いを設定できるテキストボックス（設定は <see cref="TextBoxCustom"/> と同じく
    /// 共通の静的プロパティで持つ）
    /// </summary>
    public class TextBoxExt : TextBox
    {
        #region Static

        /// <summary>
        /// True: Shift キーを押しながら打った数字を受け付けない
        /// </summary>
        public static bool ShiftCheck { get; set; }

        #endregion

        #region Overrides

        /// <summary>
        /// ShiftCheck が有効で Shift キーが押されているとき、数字の入力を取り消す
        /// </summary>
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (ShiftCheck && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift) && IsDigits(e.Text))
            {
                e.Handled = true;
                return;
            }
            base.OnPreviewTextInput(e);
        }

        #endregion

        #region Private

        /// <summary>数字だけの文字列か</summary>
        private static bool IsDigits(string text)
        {
            // Null or empty text is never treated as digits, so an empty composition is never
            // refused.
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            foreach (char c in text)
            {
                // Only ASCII '0' to '9' count: "12" is refused under Shift, but "1a" or full-width
                // digits pass.
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
