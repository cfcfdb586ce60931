// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in TORVEZA: SplitView DisplayMode="Inline" (CameraSettingMainViewOnvif.xaml).
namespace MahApps.Metro.Controls
{
    /// <summary>
    /// How a split view's pane sits beside its content.
    /// </summary>
    public enum SplitViewDisplayMode
    {
        Overlay,
        Inline,
        CompactOverlay,
        CompactInline
    }
}
