/*
 * Behavior for a StepButtonBar that copies its ContinueToolTip and BackToolTip values onto the
 * btnContinue and btnBack buttons inside the bar's control template. Both properties share
 * ToolTipCallBack. It looks up the changed property's name in a static dictionary to get the
 * template part name, finds that part with Template.FindName and sets its ToolTip.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using MaterialDesignExtensions.Controls;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    ///  拡張ソフトインストール用ステップボタンバー動作
    /// </summary>
    public class ExtSoftInstallStepButtonBarBehavior : Behavior<StepButtonBar>
    {
        /// <summary>
        /// ボタン名を取得する用のディレクトリ
        /// </summary>
        private static Dictionary<string, string> ToolTipPropertyToBtnNameDic = new Dictionary<string, string>()
        {
            { nameof(ContinueToolTip), "btnContinue" },
            { nameof(BackToolTip), "btnBack" }
        };

        /// <summary>
        /// 次へアイコンのツールチップ
        /// </summary>
        public string ContinueToolTip
        {
            // The value reaches the button only through the change callback; nothing here copies
            // it again later, for example when the template is reapplied.
            get { return (string)GetValue(ContinueToolTipProperty); }
            set { SetValue(ContinueToolTipProperty, value); }
        }

        /// <summary>
        /// 戻るアイコンのツールチップ
        /// </summary>
        public string BackToolTip
        {
            get { return (string)GetValue(BackToolTipProperty); }
            set { SetValue(BackToolTipProperty, value); }
        }

        /// <summary>
        /// ツールチップコールバック
        /// </summary>
        private static void ToolTipCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExtSoftInstallStepButtonBarBehavior behavior = d as ExtSoftInstallStepButtonBarBehavior;
            if (behavior != null)
            {
                StepButtonBar stepButtonBar = behavior.AssociatedObject;
                // The callback needs the bar and its template, and ignores any property not listed
                // in ToolTipPropertyToBtnNameDic, so a new tooltip property needs its own entry
                // keyed by nameof.
                if ((stepButtonBar != null)
                        && (stepButtonBar.Template != null)
                        && (ToolTipPropertyToBtnNameDic.ContainsKey(e.Property.Name)))
                {
                    // A null or empty new value leaves the button's current tooltip in place
                    // rather than clearing it.
                    if (e.NewValue is string tooltip && (!string.IsNullOrEmpty(tooltip)))
                    {
                        // With the bar as templated parent, FindName returns null when the
                        // template has not been applied or the part is missing, and the type
                        // pattern then skips the assignment, as it also does for a part that is
                        // not a Button.
                        if (stepButtonBar.Template.FindName(ToolTipPropertyToBtnNameDic[e.Property.Name], behavior.AssociatedObject) is Button btn)
                        {
                            btn.ToolTip = tooltip;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ContinueTooltip用依存関係プロパティ
        /// </summary>
        private static readonly DependencyProperty ContinueToolTipProperty =
            DependencyProperty.Register("ContinueToolTip", typeof(string), typeof(ExtSoftInstallStepButtonBarBehavior), new PropertyMetadata(string.Empty, ToolTipCallBack));

        /// <summary>
        /// BackTooltip用依存関係プロパティ
        /// </summary>
        public static readonly DependencyProperty BackToolTipProperty =
            DependencyProperty.Register("BackToolTip", typeof(string), typeof(ExtSoftInstallStepButtonBarBehavior), new PropertyMetadata(string.Empty, ToolTipCallBack));
    }
}
