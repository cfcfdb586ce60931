// Compile-only stand-in for the MaterialDesignThemes.Wpf package (not served by the registry here),
// written from its callers in TORVEZA: <materialDesign:Badged Badge BadgePlacementMode BadgeBackground
// BadgeForeground> (CommandBarView.xaml), its Content set and ControlzEx.BadgedEx.BadgeProperty bound on it.
using ControlzEx;

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// Content with a badge; all its properties come from <see cref="BadgedEx"/>.
    /// </summary>
    public class Badged : BadgedEx
    {
    }
}
