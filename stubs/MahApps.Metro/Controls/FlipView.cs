// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in TORVEZA: <mah:FlipView SelectionChanged> with FlipViewItem pages, SelectedIndex
// and ActualWidth (ThumbnailView.xaml/.xaml.cs).
using System.Windows.Controls.Primitives;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// Pages of which one is selected. The stand-in has no template of its own: it lays out all pages like an ItemsControl.
    /// </summary>
    public class FlipView : Selector
    {
    }
}
