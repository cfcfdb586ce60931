// Compile-only stand-in for the MaterialDesignExtensions package (not served by the registry here),
// written from its callers in TORVEZA: Controller.ActiveStepViewModel.Number (CertManagementViewModel.cs).
namespace MaterialDesignExtensions.Controls
{
    /// <summary>
    /// One step of a stepper.
    /// </summary>
    public class StepperStepViewModel
    {
        /// <summary>
        /// Makes the step with the given number.
        /// </summary>
        internal StepperStepViewModel(int number)
        {
            Number = number;
        }

        /// <summary>The step's number, counted from 1.</summary>
        public int Number { get; private set; }
    }
}
