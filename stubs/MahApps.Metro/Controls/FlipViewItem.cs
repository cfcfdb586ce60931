// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in TORVEZA: the <mah:FlipViewItem> pages of a FlipView (ThumbnailView.xaml).
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// One page of a <see cref="FlipView"/>.
    /// </summary>
    public class FlipViewItem : ContentControl
    {
    }
}
