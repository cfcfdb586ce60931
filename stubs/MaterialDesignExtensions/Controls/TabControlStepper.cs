// Compile-only stand-in for the MaterialDesignExtensions package (not served by the registry here),
// written from its callers in TORVEZA: <mde:TabControlStepper> with TabItem steps (CertManagementView.xaml,
// ExtSoftInstallAiRelayEditArea.xaml), ContinueNavigationCommandProperty and Controller.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MaterialDesignExtensions.Controls
{
    /// <summary>
    /// A stepper whose steps are its tabs. The stand-in has no template of its own: it looks like a TabControl.
    /// </summary>
    public class TabControlStepper : TabControl
    {
        #region Constructor

        /// <summary>
        /// Makes the stepper and its controller.
        /// </summary>
        public TabControlStepper()
        {
            Controller = new StepperController(this);
        }

        #endregion

        #region Controller

        /// <summary>Moves the stepper through its steps.</summary>
        public StepperController Controller { get; private set; }

        #endregion

        #region ContinueNavigationCommand

        /// <summary>The command run with a <see cref="StepperNavigationEventArgs"/> before the stepper continues.</summary>
        public static readonly DependencyProperty ContinueNavigationCommandProperty =
            DependencyProperty.Register("ContinueNavigationCommand", typeof(ICommand), typeof(TabControlStepper), new PropertyMetadata(null));

        /// <summary>The command run with a <see cref="StepperNavigationEventArgs"/> before the stepper continues.</summary>
        public ICommand ContinueNavigationCommand
        {
            get { return (ICommand)GetValue(ContinueNavigationCommandProperty); }
            set { SetValue(ContinueNavigationCommandProperty, value); }
        }

        #endregion
    }
}
