// Compile-only stand-in for the MaterialDesignExtensions package (not served by the registry here),
// written from its callers in TORVEZA: TabControlStepper.Controller with Continue() and ActiveStepViewModel.
namespace MaterialDesignExtensions.Controls
{
    /// <summary>
    /// Moves a <see cref="TabControlStepper"/> through its steps (its tabs).
    /// </summary>
    public class StepperController
    {
        #region Fields

        /// <summary>The stepper this controller moves.</summary>
        private readonly TabControlStepper _stepper;

        #endregion

        #region Constructor

        /// <summary>
        /// Makes the controller of the given stepper.
        /// </summary>
        internal StepperController(TabControlStepper stepper)
        {
            _stepper = stepper;
        }

        #endregion

        #region Members

        /// <summary>
        /// The active step, or null while no step is selected.
        /// </summary>
        public StepperStepViewModel ActiveStepViewModel
        {
            get
            {
                int index = _stepper.SelectedIndex;
                return (index < 0) ? null : new StepperStepViewModel(index + 1);
            }
        }

        /// <summary>
        /// Goes on to the next step; on the last step nothing changes.
        /// </summary>
        public void Continue()
        {
            int next = _stepper.SelectedIndex + 1;
            if (next < _stepper.Items.Count)
            {
                _stepper.SelectedIndex = next;
            }
        }

        #endregion
    }
}
