// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in TORVEZA: <mah:MetroWindow> roots (ProgressDevListWindowView, ONVIFIPSettingSub,
// ONVIFMainteSub) and the MetroWindow.Flyouts property element.
using System.Windows;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A window that can hold flyouts. The stand-in looks like a plain Window and does not show its flyouts.
    /// </summary>
    public class MetroWindow : Window
    {
        #region Flyouts

        /// <summary>The flyouts of the window.</summary>
        public static readonly DependencyProperty FlyoutsProperty =
            DependencyProperty.Register("Flyouts", typeof(FlyoutsControl), typeof(MetroWindow), new PropertyMetadata(null));

        /// <summary>The flyouts of the window.</summary>
        public FlyoutsControl Flyouts
        {
            get { return (FlyoutsControl)GetValue(FlyoutsProperty); }
            set { SetValue(FlyoutsProperty, value); }
        }

        #endregion
    }
}
