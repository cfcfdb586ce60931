// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in TORVEZA: Flyout Position="Right".
namespace MahApps.Metro.Controls
{
    /// <summary>
    /// The side a flyout comes from.
    /// </summary>
    public enum Position
    {
        Left,
        Right,
        Top,
        Bottom
    }
}
