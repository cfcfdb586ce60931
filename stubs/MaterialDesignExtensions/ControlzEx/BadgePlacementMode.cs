// Compile-only stand-in for the ControlzEx namespace of the MaterialDesignExtensions package (not served by
// the registry here), written from its callers in TORVEZA: BadgePlacementMode="BottomRight" (CommandBarView.xaml).
namespace ControlzEx
{
    /// <summary>
    /// Where a badge sits on its content.
    /// </summary>
    public enum BadgePlacementMode
    {
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        BottomLeft,
        Left
    }
}
