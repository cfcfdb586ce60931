// Compile-only stand-in for the MaterialDesignThemes.Wpf package (not served by the registry here),
// written from its callers in TORVEZA: a base scheme with its primary and accent colours.
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// A complete scheme, made by <see cref="Theme.Create"/> and applied by <see cref="PaletteHelper.SetTheme"/>.
    /// </summary>
    public interface ITheme
    {
        /// <summary>The primary colour.</summary>
        Color PrimaryMid { get; }

        /// <summary>The accent colour.</summary>
        Color SecondaryMid { get; }
    }
}
