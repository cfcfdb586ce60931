// Compile-only stand-in for the MaterialDesignThemes.Wpf package (not served by the registry here),
// written from its callers in TORVEZA: the light or dark base scheme that views and windows are given.
namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// The light or dark base scheme (<see cref="Theme.Light"/>, <see cref="Theme.Dark"/>).
    /// </summary>
    public interface IBaseTheme
    {
    }
}
