// Compile-only stand-in for the MaterialDesignExtensions package (not served by the registry here),
// written from its callers in TORVEZA: <mde:StepButtonBar> in the steppers' steps, with the Continue, Back,
// ContinueCommand and IsContinueEnabled properties bound from code, and Behavior<StepButtonBar>.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MaterialDesignExtensions.Controls
{
    /// <summary>
    /// The back/continue bar of a step. The stand-in has no template, so it shows nothing and
    /// Template.FindName finds no buttons.
    /// </summary>
    public class StepButtonBar : Control
    {
        #region Continue / Back

        /// <summary>The continue button's content.</summary>
        public static readonly DependencyProperty ContinueProperty =
            DependencyProperty.Register("Continue", typeof(object), typeof(StepButtonBar), new PropertyMetadata(null));

        /// <summary>The continue button's content.</summary>
        public object Continue
        {
            get { return GetValue(ContinueProperty); }
            set { SetValue(ContinueProperty, value); }
        }

        /// <summary>The back button's content.</summary>
        public static readonly DependencyProperty BackProperty =
            DependencyProperty.Register("Back", typeof(object), typeof(StepButtonBar), new PropertyMetadata(null));

        /// <summary>The back button's content.</summary>
        public object Back
        {
            get { return GetValue(BackProperty); }
            set { SetValue(BackProperty, value); }
        }

        #endregion

        #region ContinueCommand / IsContinueEnabled

        /// <summary>The command of the continue button.</summary>
        public static readonly DependencyProperty ContinueCommandProperty =
            DependencyProperty.Register("ContinueCommand", typeof(ICommand), typeof(StepButtonBar), new PropertyMetadata(null));

        /// <summary>The command of the continue button.</summary>
        public ICommand ContinueCommand
        {
            get { return (ICommand)GetValue(ContinueCommandProperty); }
            set { SetValue(ContinueCommandProperty, value); }
        }

        /// <summary>Whether the continue button is enabled.</summary>
        public static readonly DependencyProperty IsContinueEnabledProperty =
            DependencyProperty.Register("IsContinueEnabled", typeof(bool), typeof(StepButtonBar), new PropertyMetadata(true));

        /// <summary>Whether the continue button is enabled.</summary>
        public bool IsContinueEnabled
        {
            get { return (bool)GetValue(IsContinueEnabledProperty); }
            set { SetValue(IsContinueEnabledProperty, value); }
        }

        #endregion
    }
}
