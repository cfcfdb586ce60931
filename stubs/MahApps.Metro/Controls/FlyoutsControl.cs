// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in TORVEZA: <mah:FlyoutsControl> holding a Flyout (CameraSettingMainView(.Onvif).xaml).
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// Holds flyouts.
    /// </summary>
    public class FlyoutsControl : ItemsControl
    {
    }
}
