// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in 002: <metro:DropDownButton> with a ContentControl as content (CommandBarView.xaml).
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A button that drops down a list. The stand-in has no list: it shows its content only.
    /// </summary>
    public class DropDownButton : ContentControl
    {
    }
}
