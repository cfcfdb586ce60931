// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in TORVEZA: the type of HamburgerMenu.ItemClick (handler (object, ItemClickEventArgs)).
namespace MahApps.Metro.Controls
{
    /// <summary>
    /// Handles a click on a menu item.
    /// </summary>
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs args);
}
