// Compile-only stand-in for the MaterialDesignThemes.Wpf package (not served by the registry here),
// written from its callers in TORVEZA: <materialDesign:Card> panels, Card.MarginProperty/VisibilityProperty
// (inherited) and fields typed Card (DownloadFileView.xaml.cs).
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// A panel that holds one piece of content. The stand-in looks like a plain ContentControl.
    /// </summary>
    public class Card : ContentControl
    {
    }
}
