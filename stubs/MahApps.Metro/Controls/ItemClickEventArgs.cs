// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in TORVEZA: HamburgerMenu ItemClick handler reading e.ClickedItem (navigationview.xaml.cs).
using System.Windows;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// Data of a click on a menu item.
    /// </summary>
    public class ItemClickEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Makes the data of a click on the given item.
        /// </summary>
        public ItemClickEventArgs(object clickedItem)
        {
            ClickedItem = clickedItem;
        }

        /// <summary>The item that was clicked.</summary>
        public object ClickedItem { get; private set; }
    }
}
