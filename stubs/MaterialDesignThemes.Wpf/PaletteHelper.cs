// Compile-only stand-in for the MaterialDesignThemes.Wpf package (not served by the registry here),
// written from its callers in TORVEZA (MainModel.ChangeTheme): new PaletteHelper().SetTheme(ITheme).
using System;
using System.Windows;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// Applies a scheme to the application's resources.
    /// The stand-in has no styles of its own; it only puts the primary and accent brushes in.
    /// </summary>
    public class PaletteHelper
    {
        /// <summary>
        /// Puts the scheme's primary and accent brushes into the application's resources.
        /// </summary>
        public void SetTheme(ITheme theme)
        {
            if (theme == null) throw new ArgumentNullException(nameof(theme));
            Application app = Application.Current;
            if (app == null) return;
            app.Resources["PrimaryHueMidBrush"] = new SolidColorBrush(theme.PrimaryMid);
            app.Resources["SecondaryHueMidBrush"] = new SolidColorBrush(theme.SecondaryMid);
        }
    }
}
