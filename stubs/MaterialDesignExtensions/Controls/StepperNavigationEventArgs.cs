// Compile-only stand-in for the MaterialDesignExtensions package (not served by the registry here),
// written from its callers in TORVEZA: the argument of the stepper's continue-navigation command
// (CertManagementViewModel.cs reads Source and sets Cancel).
using System.Windows;

namespace MaterialDesignExtensions.Controls
{
    /// <summary>
    /// Data of a navigation between steps; Source is the stepper.
    /// </summary>
    public class StepperNavigationEventArgs : RoutedEventArgs
    {
        /// <summary>True stops the navigation, so the stepper stays on its step.</summary>
        public bool Cancel { get; set; }
    }
}
