// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in 002: <mah:FlyoutsContainer> as the value of MetroWindow.Flyouts
// (ProgressDevListWindowView.xaml). Only that XAML names this type.
namespace MahApps.Metro.Controls
{
    /// <summary>
    /// Holds the flyouts of a <see cref="MetroWindow"/>.
    /// </summary>
    public class FlyoutsContainer : FlyoutsControl
    {
    }
}
