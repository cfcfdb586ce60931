// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in TORVEZA: new HamburgerMenuItemCollection(), Add, foreach, and its use as
// HamburgerMenu.ItemsSource (navigationview.xaml.cs).
using System.Collections.ObjectModel;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A list of menu items.
    /// </summary>
    public class HamburgerMenuItemCollection : ObservableCollection<HamburgerMenuIconItem>
    {
    }
}
