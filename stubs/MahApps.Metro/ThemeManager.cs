// Compile-only stand-in for the MahApps.Metro package (not served by the registry here),
// written from its callers in TORVEZA: ThemeManager.ChangeAppTheme(Application.Current, "BaseDark"|"BaseLight") (MainModel.cs).
using System;
using System.Windows;

namespace MahApps.Metro
{
    /// <summary>
    /// Switches the application's base theme. The stand-in has no theme dictionaries, so the look does not change.
    /// </summary>
    public static class ThemeManager
    {
        /// <summary>
        /// Switches the application to the named base theme ("BaseLight" or "BaseDark").
        /// </summary>
        public static void ChangeAppTheme(Application app, string themeName)
        {
            if (app == null) throw new ArgumentNullException(nameof(app));
            if (themeName == null) throw new ArgumentNullException(nameof(themeName));
        }
    }
}
