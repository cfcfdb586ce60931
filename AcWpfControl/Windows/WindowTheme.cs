using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MaterialDesignThemes.Wpf;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Colours of the library's windows: the application's theme brushes when they are loaded,
    /// otherwise the defaults of the light or dark base scheme.
    /// </summary>
    internal static class WindowTheme
    {
        #region Keys

        /// <summary>Background brush key of the content.</summary>
        internal const string BackgroundKey = "MainContentBackcolorBase";

        /// <summary>Foreground brush key of the content.</summary>
        internal const string ForegroundKey = "ForeColorBase";

        #endregion

        #region Methods

        /// <summary>Sets the window's background and foreground.</summary>
        internal static void Apply(Window window, IBaseTheme theme)
        {
            bool dark = theme != null && ReferenceEquals(theme, Theme.Dark);
            SetBrush(window, Control.BackgroundProperty, BackgroundKey, dark ? "#303030" : "#FAFAFA");
            SetBrush(window, Control.ForegroundProperty, ForegroundKey, dark ? "#FFFFFF" : "#000000");
        }

        /// <summary>Follows the application brush when it exists, else uses the fallback colour.</summary>
        private static void SetBrush(FrameworkElement element, DependencyProperty property, string key, string fallback)
        {
            if (Application.Current != null && Application.Current.TryFindResource(key) is Brush)
            {
                element.SetResourceReference(property, key);
            }
            else
            {
                element.SetValue(property, new SolidColorBrush((Color)ColorConverter.ConvertFromString(fallback)));
            }
        }

        #endregion
    }
}
